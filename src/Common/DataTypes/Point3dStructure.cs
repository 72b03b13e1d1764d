/*
 * Holds three read-only coordinates that only the constructor sets; each read of Origin returns a
 * new zero point.
 */
namespace Zenravo.Common.DataTypes
{
	/// <summary>
	/// Трёхмерные точки
	/// </summary>
	public struct Point3d
	{
		public double X {get;}
		public double Y {get;}
		public double Z {get;}

		public Point3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
		public static Point3d Origin
		{
			get
			{
				return new Point3d(0,0,0);
			}
		}
	}
}
