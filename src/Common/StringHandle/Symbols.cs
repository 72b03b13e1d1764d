namespace Zenravo.Common.StringHandle
{
	/// <summary>
	/// Character sets the string parsers test with Contains.
	/// </summary>
	public static class Symbols
	{
		/// <summary>
		/// Digits that form the number runs of SubstringNumbers, ConvertAngleDescription2Degrees and
		/// ConvertPK2Double.
		/// </summary>
		public static readonly string Numbers = "0123456789";
		/// <summary>
		/// Word separators at which DivideString cuts the text.
		/// </summary>
		public static readonly string Delimiters = " \t";
	}
}
