/*
 * Defines two parallel tables for ten observed data types: integer positions 0 to 9, and string
 * names that spell the same identifiers.
 */
namespace Zenravo.HydroMaster.WPF.ViewModels
{
	public static class ObservedDataTypeIndex
	{
		public const int QYear              = 0;
		public const int QMonth             = 1;
		public const int QMinFullForm       = 2;
		public const int QSpringFloodMax    = 3;
		public const int QRainFloodMax      = 4;
		public const int QDay               = 5;
		public const int FloodAndRain       = 6;
		public const int LevelsYear         = 7;
		public const int LevelsIce          = 8;
		public const int Custom             = 9;
	}

	/// <summary>
	/// Each name matches the index constant of the same identifier, but nothing links the two, so
	/// adding a type means adding it to both classes. Unlike HydroDataTypeIndex, there is no Count
	/// constant.
	/// </summary>
	public static class ObservedDataTypeName
	{
		public const string QYear              = "QYear";
		public const string QMonth             = "QMonth";
		public const string QMinFullForm       = "QMinFullForm";
		public const string QSpringFloodMax    = "QSpringFloodMax";
		public const string QRainFloodMax      = "QRainFloodMax";
		public const string QDay               = "QDay";
		public const string FloodAndRain       = "FloodAndRain";
		public const string LevelsYear         = "LevelsYear";
		public const string LevelsIce          = "LevelsIce";
		public const string Custom             = "Custom";
	}
}
