/*
 * Declares string constants for property names, most of whose values spell the constant's own
 * identifier, so code can refer to a property through a compile-checked name rather than a loose
 * literal. The constants fall into groups separated by blank lines. The longest group lists
 * per-year quantities together with companion names formed by suffixes such as _Date and _Note.
 * Because they are const, each value is copied into the using code at compile time, so a changed
 * value reaches another assembly only once that assembly is rebuilt.
 */
namespace Zenravo.HydroMaster.WPF.ViewModels
{
	/// <summary>
	/// Nothing here checks that a property with any of these names exists.
	/// </summary>
	public static class DataGridPropertyName
	{
		/// <summary>
		/// The first group holds ActualValue and the short names R and Ki. It also holds the
		/// Ki-based forms KiMinus1, SumKiMinus1 and SumKiMinus1Cv, along with the period and
		/// regression entries.
		/// </summary>
		public const string ActualValue = "ActualValue";
		public const string R = "R";
		public const string Ki = "Ki";
		public const string CommonObservationPeriod = "CommonObservationPeriod";
		public const string ExtraPeriod = "ExtraPeriod";
		public const string RegressionEquation = "RegressionEquation";
		public const string KiMinus1 = "KiMinus1";
		public const string SumKiMinus1 = "SumKiMinus1";
		public const string SumKiMinus1Cv = "SumKiMinus1Cv";

		/// <summary>
		/// PropertyName stands beside three value names, SimpleValue, AnalogValue and TargetValue,
		/// as a group of four.
		/// </summary>
		public const string PropertyName = "PropertyName";
		public const string SimpleValue = "SimpleValue";
		public const string AnalogValue = "AnalogValue";
		public const string TargetValue = "TargetValue";

		public const string ProlongSelected = "ProlongSelected";
		public const string Selected = "Selected";
		public const string FontWeight = "FontWeight";

		/// <summary>
		/// This group covers record attributes: counts, codes, names, distances, areas, lake
		/// figures, dates and heights. AnalogPostCode sits beside Code as a second code field.
		/// </summary>
		public const string ChildrenPostCount = "ChildrenPostCount";
		public const string ChildrenRiverCount = "ChildrenRiverCount";
		public const string Code = "Code";
		public const string AnalogPostCode = "AnalogPostCode";
		public const string PostName = "PostName";
		public const string RiverName = "RiverName";
		public const string Type = "Type";
		public const string OwnerCode = "OwnerCode";
		public const string MouthDistance = "MouthDistance";
		public const string SourceDistance = "SourceDistance";
		public const string DrainageArea = "DrainageArea";
		public const string AreaTotal = "AreaTotal";
		public const string LengthTotal = "LengthTotal";
		public const string ParentRiverCount = "ParentRiverCount";
		public const string ParentRiverLength = "ParentRiverLength";
		public const string LakeCount = "LakeCount";
		public const string LakeArea = "LakeArea";
		public const string OpenDate = "OpenDate";
		public const string CloseDate = "CloseDate";
		public const string ReopeningDate = "ReopeningDate";
		public const string ObservedDataRecordCount = "ObservedDataRecordCount";
		public const string ObservationPeriod = "ObservationPeriod";
		public const string DataLineCount = "DataLineCount";
		public const string NullHeight = "NullHeight";
		public const string AverageWatershedHeight = "AverageWatershedHeight";
		public const string AverageWatershedSlope = "AverageWatershedSlope";

		/// <summary>
		/// ProlongedValue is followed by its absolute and percent error names.
		/// CellColorErrorPercentForeground adds a colour name for the percent column, a CellColor
		/// prefix that recurs in the group below.
		/// </summary>
		public const string ProlongedValue = "ProlongedValue";
		public const string ErrorAbs = "ErrorAbs";
		public const string ErrorPercent = "ErrorPercent";
		public const string CellColorErrorPercentForeground = "CellColorErrorPercentForeground";

		/// <summary>
		/// The _Note suffix adds a note name beside a quantity name. These three lead the list, and
		/// further _Note names appear among the minimum-flow entries.
		/// </summary>
		public const string QYearAverage_Note = "QYearAverage_Note";
		public const string QMomentYearMax_Note = "QYearMax_Note";
		public const string LevelYearMax_Note = "LevelYearMax_Note";

		/// <summary>
		/// From here on, many names reuse identifiers of HydroDataTypeIndex constants, such as
		/// QYearAverage or QMonth_01. Nothing in the code ties the two together, so renaming one
		/// side leaves the other unchanged.
		/// </summary>
		public const string QYearAverage = "QYearAverage";
		public const string QMomentYearMax = "QMomentYearMax";
		public const string QMonth_01 = "QMonth_01";
		public const string QMonth_02 = "QMonth_02";
		public const string QMonth_03 = "QMonth_03";
		public const string QMonth_04 = "QMonth_04";
		public const string QMonth_05 = "QMonth_05";
		public const string QMonth_06 = "QMonth_06";
		public const string QMonth_07 = "QMonth_07";
		public const string QMonth_08 = "QMonth_08";
		public const string QMonth_09 = "QMonth_09";
		public const string QMonth_10 = "QMonth_10";
		public const string QMonth_11 = "QMonth_11";
		public const string QMonth_12 = "QMonth_12";
		public const string Year = "Year";
		public const string Day = "Day";
		public const string QSpringFloodMomentMax = "QSpringFloodMomentMax";
		/// <summary>
		/// A _Date name follows its base quantity, as QSpringFloodMomentMax_Date follows
		/// QSpringFloodMomentMax. A new dated quantity therefore takes both a base name and a _Date
		/// name.
		/// </summary>
		public const string QSpringFloodMomentMax_Date = "QSpringFloodMomentMax_Date";
		public const string QSpringFloodMaxAveragePerDay = "QSpringFloodMaxAveragePerDay";
		public const string QSpringFloodMaxAveragePerDay_Date = "QSpringFloodMaxAveragePerDay_Date";
		public const string SpringFloodRunoffDepth = "SpringFloodRunoffDepth";
		/// <summary>
		/// The spring flood duration has three cell names: Foreground, Background and Tooltip. The
		/// rain flood duration below has only Foreground and Tooltip.
		/// </summary>
		public const string CellColorSpringFloodDurationForeground = "CellColorSpringFloodDurationForeground";
		public const string CellColorSpringFloodDurationBackground = "CellColorSpringFloodDurationBackground";
		public const string CellColorSpringFloodDurationTooltip = "CellColorSpringFloodDurationTooltip";
		public const string SpringFloodDuration = "SpringFloodDuration";
		public const string SpringFloodStart_Date = "SpringFloodStart_Date";
		public const string SpringFloodEnd_Date = "SpringFloodEnd_Date";
		public const string QRainFloodMomentMax = "QRainFloodMomentMax";
		public const string QRainFloodMomentMax_Date = "QRainFloodMomentMax_Date";
		public const string QRainFloodMaxAveragePerDay = "QRainFloodMaxAveragePerDay";
		public const string RainFloodRunoffDepth = "RainFloodRunoffDepth";
		public const string RainFloodRunoffDepthBefore = "RainFloodRunoffDepthBefore";
		public const string QRainFloodBefore = "QRainFloodBefore";
		/// <summary>
		/// These two names put an underscore between QRainFlood and Before or End, and the value
		/// keeps that underscore exactly.
		/// </summary>
		public const string QRainFlood_Before_Date = "QRainFlood_Before_Date";
		public const string QRainFlood_End_Date = "QRainFlood_End_Date";
		public const string RainFloodRaiseDuration = "RainFloodRaiseDuration";
		public const string RainFloodFadingDuration = "RainFloodFadingDuration";
		public const string CellColorRainFloodDurationForeground = "CellColorRainFloodDurationForeground";
		public const string CellColorRainFloodDurationTooltip = "CellColorRainFloodDurationTooltip";
		public const string QDaysCount = "QDaysCount";
		public const string LevelYearAverage = "LevelYearAverage";
		public const string LevelYearMax = "LevelYearMax";
		public const string LevelYearMax_Date = "LevelYearMax_Date";
		public const string LevelYearMin = "LevelYearMin";
		public const string LevelSpringIceDriftMax = "LevelSpringIceDriftMax";
		public const string LevelSpringIceDriftMax_Date = "LevelSpringIceDriftMax_Date";
		public const string LevelSpringIceDriftMin = "LevelSpringIceDriftMin";
		public const string LevelIceHigh = "LevelIceHigh";
		public const string LevelIceLow = "LevelIceLow";
		public const string LevelOpenWaterMax = "LevelOpenWaterMax";
		public const string LevelOpenWaterMin = "LevelOpenWaterMin";
		public const string LevelAutumnIceDriftMax = "LevelAutumnIceDriftMax";
		public const string LevelAutumnIceDriftMin = "LevelAutumnIceDriftMin";
		public const string LevelGlaciationMax = "LevelGlaciationMax";
		public const string LevelGlaciationMin = "LevelGlaciationMin";
		public const string IceThicknessMax = "IceThicknessMax";
		public const string QMomentSummerMin = "QMomentSummerMin";
		public const string QMomentSummerMin_Date = "QMomentSummerMin_Date";
		public const string QMonthSummerMinAverage = "QMonthSummerMinAverage";
		public const string QMonthSummerMinAverage_Date = "QMonthSummerMinAverage_Date";
		public const string Q30DaysSummerMin = "Q30DaysSummerMin";
		public const string QMomentWinterMin = "QMomentWinterMin";
		public const string QMomentWinterMin_Date = "QMomentWinterMin_Date";
		public const string QMonthWinterMinAverage = "QMonthWinterMinAverage";
		public const string QMonthWinterMinAverage_Date = "QMonthWinterMinAverage_Date";
		public const string Q30DaysWinterMin = "Q30DaysWinterMin";
		public const string QMomentYearMin = "QMomentYearMin";
		public const string QMomentYearMin_Date = "QMomentYearMin_Date";
		public const string QMomentYearMin_Note = "QMomentYearMin_Note";
		public const string QMonthYearMinAverage = "QMonthYearMinAverage";
		public const string QMonthYearMinAverage_Date = "QMonthYearMinAverage_Date";
		public const string QMonthYearMinAverage_Note = "QMonthYearMinAverage_Note";
		public const string Q30DaysYearMin = "Q30DaysYearMin";
		public const string Q30DaysYearMin_Note = "Q30DaysYearMin_Note";
		/// <summary>
		/// UserValue_1 to UserValue_5 match the five user slots of HydroDataTypeIndex by name.
		/// UserString_1 to UserString_3 add three text slots that have no counterpart there.
		/// </summary>
		public const string UserValue_1 = "UserValue_1";
		public const string UserValue_2 = "UserValue_2";
		public const string UserValue_3 = "UserValue_3";
		public const string UserValue_4 = "UserValue_4";
		public const string UserValue_5 = "UserValue_5";
		public const string UserString_1 = "UserString_1";
		public const string UserString_2 = "UserString_2";
		public const string UserString_3 = "UserString_3";
	}
}
