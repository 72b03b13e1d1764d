/*
 * Pairs a char Value with a bool Flag in one mutable struct.
 */
namespace Zenravo.Common.DataTypes
{
	public struct LogicChar
	{
		public bool Flag;
		public char Value;
		public LogicChar(bool Flag, char Value)
		{
			this.Flag = Flag;
			this.Value = Value;
		}
	}
}
