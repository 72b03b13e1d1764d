/*
 * Gives fixed integer positions to fifty hydrological quantities, numbered 0 to 49 with no gaps.
 * Count is one past the last index, so it fits as the length of an array indexed by these
 * constants. Only constants are declared: there is no state and no call order.
 */
namespace Zenravo.HydroMaster
{
	public static class HydroDataTypeIndex
	{
		public const int QYearAverage                  = 0;
		public const int QMomentYearMax                = 1;
		public const int QMomentYearMin                = 2;
		public const int QMomentSummerMin              = 3;
		public const int QMomentWinterMin              = 4;
		public const int QMonthYearMinAverage          = 5;
		public const int QMonthSummerMinAverage        = 6;
		public const int QMonthWinterMinAverage        = 7;
		public const int Q30DaysYearMin                = 8;
		public const int Q30DaysSummerMin              = 9;
		public const int Q30DaysWinterMin              = 10;
		/// <summary>
		/// The twelve monthly entries run consecutively from 11 to 22, so month m sits at 10 + m.
		/// For example, QMonth_05 is 10 + 5 = 15 and QMonth_12 is 22.
		/// </summary>
		public const int QMonth_01                     = 11;
		public const int QMonth_02                     = 12;
		public const int QMonth_03                     = 13;
		public const int QMonth_04                     = 14;
		public const int QMonth_05                     = 15;
		public const int QMonth_06                     = 16;
		public const int QMonth_07                     = 17;
		public const int QMonth_08                     = 18;
		public const int QMonth_09                     = 19;
		public const int QMonth_10                     = 20;
		public const int QMonth_11                     = 21;
		public const int QMonth_12                     = 22;
		/// <summary>
		/// Flood quantities fill 23 to 30, rain flood first (23 to 27) and then spring flood (28 to
		/// 30). Water levels follow from 31 to 43, with ice thickness at 44.
		/// </summary>
		public const int QRainFloodMomentMax           = 23;
		public const int QRainFloodMaxAveragePerDay    = 24;
		public const int QRainFloodBefore              = 25;
		public const int RainFloodRunoffDepth          = 26;
		public const int RainFloodRunoffDepthBefore    = 27;
		public const int QSpringFloodMomentMax         = 28;
		public const int QSpringFloodMaxAveragePerDay  = 29;
		public const int SpringFloodRunoffDepth        = 30;
		public const int LevelYearAverage              = 31;
		public const int LevelYearMax                  = 32;
		public const int LevelYearMin                  = 33;
		public const int LevelSpringIceDriftMax        = 34;
		public const int LevelSpringIceDriftMin        = 35;
		public const int LevelOpenWaterMax             = 36;
		public const int LevelOpenWaterMin             = 37;
		public const int LevelIceHigh                  = 38;
		public const int LevelIceLow                   = 39;
		public const int LevelGlaciationMax            = 40;
		public const int LevelGlaciationMin            = 41;
		public const int LevelAutumnIceDriftMax        = 42;
		public const int LevelAutumnIceDriftMin        = 43;
		public const int IceThicknessMax               = 44;
		/// <summary>
		/// The five user slots close the sequence at 45 to 49.
		/// </summary>
		public const int UserValue_1                   = 45;
		public const int UserValue_2                   = 46;
		public const int UserValue_3                   = 47;
		public const int UserValue_4                   = 48;
		public const int UserValue_5                   = 49;
		/// <summary>
		/// Count equals the last index plus one (49 + 1 = 50). Appending a constant means raising
		/// Count, and inserting one mid-list shifts every index after it by one.
		/// </summary>
		public const int Count                         = 50;
	}
}
