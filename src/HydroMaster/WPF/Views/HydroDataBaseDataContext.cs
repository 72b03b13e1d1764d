#pragma warning disable 0108 // суппрессируем warning о сокрытии (скрытии) наследованного члена

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Zenravo.HydroMaster.WPF.ViewModels;

namespace Zenravo.HydroMaster.WPF.Views {
    /// <summary>
    /// Deriving from UserControl gives the class dependency-property storage, a DataContext and
    /// SetBinding. The shown code gives it no visual content, so here it only holds the bindings
    /// and answers GetFlag. None of the bindings names an explicit Source, so assigning a different
    /// DataContext later points every flag at the new object.
    /// </summary>
    public class HydroDataBaseDataContext : UserControl {

        /// <summary>
        /// These are get-only wrappers: each reads its stored value with GetValue and unboxes it to
        /// bool. Each property is registered as bool with no metadata, so an unbound or unresolved
        /// flag reads as false instead of failing the cast. The order of declaration fixes
        /// GetFlag's numbering: the n-th wrapper, counting from zero, is the flag returned for
        /// index n. For example, QYearAverageFlag is 0 and UserValue_5Flag is 49.
        /// </summary>
        public bool QYearAverageFlag { get { return (bool)this.GetValue(QYearAverageFlagProperty); } }
        public bool QMomentYearMaxFlag { get { return (bool)this.GetValue(QMomentYearMaxFlagProperty); } }
        public bool QMomentYearMinFlag { get { return (bool)this.GetValue(QMomentYearMinFlagProperty); } }
        public bool QMomentSummerMinFlag { get { return (bool)this.GetValue(QMomentSummerMinFlagProperty); } }
        public bool QMomentWinterMinFlag { get { return (bool)this.GetValue(QMomentWinterMinFlagProperty); } }
        /// <summary>
        /// The three MinAverage flags take indices 5, 6 and 7 in Year, Summer, Winter order. The
        /// QMoment minimum flags at 2, 3 and 4 and the Q30Days flags at 8, 9 and 10 repeat that
        /// order.
        /// </summary>
        public bool QMonthYearMinAverageFlag { get { return (bool)this.GetValue(QMonthYearMinAverageFlagProperty); } }
        public bool QMonthSummerMinAverageFlag { get { return (bool)this.GetValue(QMonthSummerMinAverageFlagProperty); } }
        public bool QMonthWinterMinAverageFlag { get { return (bool)this.GetValue(QMonthWinterMinAverageFlagProperty); } }
        /// <summary>
        /// The Q30Days flags are the last of the first eleven indices (0 to 10). Index 10,
        /// Q30DaysWinterMinFlag, is the highest index before the numbered QMonth run starts.
        /// </summary>
        public bool Q30DaysYearMinFlag { get { return (bool)this.GetValue(Q30DaysYearMinFlagProperty); } }
        public bool Q30DaysSummerMinFlag { get { return (bool)this.GetValue(Q30DaysSummerMinFlagProperty); } }
        public bool Q30DaysWinterMinFlag { get { return (bool)this.GetValue(Q30DaysWinterMinFlagProperty); } }
        /// <summary>
        /// The twelve QMonth flags have two-digit suffixes 01 to 12 and take GetFlag indices 11 to
        /// 22, so index = 10 + suffix. For example, QMonth_07Flag is index 17.
        /// </summary>
        public bool QMonth_01Flag { get { return (bool)this.GetValue(QMonth_01FlagProperty); } }
        public bool QMonth_02Flag { get { return (bool)this.GetValue(QMonth_02FlagProperty); } }
        public bool QMonth_03Flag { get { return (bool)this.GetValue(QMonth_03FlagProperty); } }
        public bool QMonth_04Flag { get { return (bool)this.GetValue(QMonth_04FlagProperty); } }
        public bool QMonth_05Flag { get { return (bool)this.GetValue(QMonth_05FlagProperty); } }
        public bool QMonth_06Flag { get { return (bool)this.GetValue(QMonth_06FlagProperty); } }
        public bool QMonth_07Flag { get { return (bool)this.GetValue(QMonth_07FlagProperty); } }
        public bool QMonth_08Flag { get { return (bool)this.GetValue(QMonth_08FlagProperty); } }
        public bool QMonth_09Flag { get { return (bool)this.GetValue(QMonth_09FlagProperty); } }
        public bool QMonth_10Flag { get { return (bool)this.GetValue(QMonth_10FlagProperty); } }
        public bool QMonth_11Flag { get { return (bool)this.GetValue(QMonth_11FlagProperty); } }
        public bool QMonth_12Flag { get { return (bool)this.GetValue(QMonth_12FlagProperty); } }
        /// <summary>
        /// The eight flags from QRainFloodMomentMaxFlag to SpringFloodRunoffDepthFlag take indices
        /// 23 to 30 in the order written. Here QRainFloodMomentMax is 23, QRainFloodBefore is 25,
        /// RainFloodRunoffDepthBefore is 27 and SpringFloodRunoffDepth is 30.
        /// </summary>
        public bool QRainFloodMomentMaxFlag { get { return (bool)this.GetValue(QRainFloodMomentMaxFlagProperty); } }
        public bool QRainFloodMaxAveragePerDayFlag { get { return (bool)this.GetValue(QRainFloodMaxAveragePerDayFlagProperty); } }
        public bool QRainFloodBeforeFlag { get { return (bool)this.GetValue(QRainFloodBeforeFlagProperty); } }
        public bool RainFloodRunoffDepthFlag { get { return (bool)this.GetValue(RainFloodRunoffDepthFlagProperty); } }
        public bool RainFloodRunoffDepthBeforeFlag { get { return (bool)this.GetValue(RainFloodRunoffDepthBeforeFlagProperty); } }
        public bool QSpringFloodMomentMaxFlag { get { return (bool)this.GetValue(QSpringFloodMomentMaxFlagProperty); } }
        public bool QSpringFloodMaxAveragePerDayFlag { get { return (bool)this.GetValue(QSpringFloodMaxAveragePerDayFlagProperty); } }
        public bool SpringFloodRunoffDepthFlag { get { return (bool)this.GetValue(SpringFloodRunoffDepthFlagProperty); } }
        /// <summary>
        /// The thirteen Level flags take indices 31 to 43. The three Year flags are at 31, 32 and
        /// 33. After them each Max/Min or High/Low pair gets two consecutive indices, first member
        /// even: SpringIceDrift 34/35, OpenWater 36/37, Ice 38/39, Glaciation 40/41, AutumnIceDrift
        /// 42/43.
        /// </summary>
        public bool LevelYearAverageFlag { get { return (bool)this.GetValue(LevelYearAverageFlagProperty); } }
        public bool LevelYearMaxFlag { get { return (bool)this.GetValue(LevelYearMaxFlagProperty); } }
        public bool LevelYearMinFlag { get { return (bool)this.GetValue(LevelYearMinFlagProperty); } }
        public bool LevelSpringIceDriftMaxFlag { get { return (bool)this.GetValue(LevelSpringIceDriftMaxFlagProperty); } }
        public bool LevelSpringIceDriftMinFlag { get { return (bool)this.GetValue(LevelSpringIceDriftMinFlagProperty); } }
        public bool LevelOpenWaterMaxFlag { get { return (bool)this.GetValue(LevelOpenWaterMaxFlagProperty); } }
        public bool LevelOpenWaterMinFlag { get { return (bool)this.GetValue(LevelOpenWaterMinFlagProperty); } }
        public bool LevelIceHighFlag { get { return (bool)this.GetValue(LevelIceHighFlagProperty); } }
        public bool LevelIceLowFlag { get { return (bool)this.GetValue(LevelIceLowFlagProperty); } }
        public bool LevelGlaciationMaxFlag { get { return (bool)this.GetValue(LevelGlaciationMaxFlagProperty); } }
        public bool LevelGlaciationMinFlag { get { return (bool)this.GetValue(LevelGlaciationMinFlagProperty); } }
        public bool LevelAutumnIceDriftMaxFlag { get { return (bool)this.GetValue(LevelAutumnIceDriftMaxFlagProperty); } }
        public bool LevelAutumnIceDriftMinFlag { get { return (bool)this.GetValue(LevelAutumnIceDriftMinFlagProperty); } }
        /// <summary>
        /// IceThicknessMaxFlag is index 44 and stands alone between the Level flags and the
        /// UserValue flags. The constructor binds it first, which shows that the order of the
        /// bindings has no link to the index order.
        /// </summary>
        public bool IceThicknessMaxFlag { get { return (bool)this.GetValue(IceThicknessMaxFlagProperty); } }
        /// <summary>
        /// The five UserValue flags take indices 45 to 49, so index = 44 + suffix. For example,
        /// UserValue_3Flag is 47.
        /// </summary>
        public bool UserValue_1Flag { get { return (bool)this.GetValue(UserValue_1FlagProperty); } }
        public bool UserValue_2Flag { get { return (bool)this.GetValue(UserValue_2FlagProperty); } }
        public bool UserValue_3Flag { get { return (bool)this.GetValue(UserValue_3FlagProperty); } }
        public bool UserValue_4Flag { get { return (bool)this.GetValue(UserValue_4FlagProperty); } }
        public bool UserValue_5Flag { get { return (bool)this.GetValue(UserValue_5FlagProperty); } }

        /// <summary>
        /// Each registration uses HydroDataBaseDataContext as the owner type and passes no
        /// PropertyMetadata. The default value is therefore false and no change callback runs, so
        /// code that must react to a flag change has to watch the property itself. The name string
        /// must match the wrapper's name. Registering the same name twice for this owner throws
        /// when the type is initialised, so every new flag needs a unique name.
        /// </summary>
        public static readonly DependencyProperty QYearAverageFlagProperty = DependencyProperty.Register("QYearAverageFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMomentYearMaxFlagProperty = DependencyProperty.Register("QMomentYearMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMomentYearMinFlagProperty = DependencyProperty.Register("QMomentYearMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMomentSummerMinFlagProperty = DependencyProperty.Register("QMomentSummerMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMomentWinterMinFlagProperty = DependencyProperty.Register("QMomentWinterMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonthYearMinAverageFlagProperty = DependencyProperty.Register("QMonthYearMinAverageFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonthSummerMinAverageFlagProperty = DependencyProperty.Register("QMonthSummerMinAverageFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonthWinterMinAverageFlagProperty = DependencyProperty.Register("QMonthWinterMinAverageFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty Q30DaysYearMinFlagProperty = DependencyProperty.Register("Q30DaysYearMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty Q30DaysSummerMinFlagProperty = DependencyProperty.Register("Q30DaysSummerMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty Q30DaysWinterMinFlagProperty = DependencyProperty.Register("Q30DaysWinterMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        /// <summary>
        /// These are twelve month registrations, one per QMonth suffix. The constructor's
        /// SetBinding calls refer to these static fields rather than to the name strings, so a
        /// wrong field there would still compile.
        /// </summary>
        public static readonly DependencyProperty QMonth_01FlagProperty = DependencyProperty.Register("QMonth_01Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_02FlagProperty = DependencyProperty.Register("QMonth_02Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_03FlagProperty = DependencyProperty.Register("QMonth_03Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_04FlagProperty = DependencyProperty.Register("QMonth_04Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_05FlagProperty = DependencyProperty.Register("QMonth_05Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_06FlagProperty = DependencyProperty.Register("QMonth_06Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_07FlagProperty = DependencyProperty.Register("QMonth_07Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_08FlagProperty = DependencyProperty.Register("QMonth_08Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_09FlagProperty = DependencyProperty.Register("QMonth_09Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_10FlagProperty = DependencyProperty.Register("QMonth_10Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_11FlagProperty = DependencyProperty.Register("QMonth_11Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QMonth_12FlagProperty = DependencyProperty.Register("QMonth_12Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        /// <summary>
        /// Registration order carries no meaning for WPF. GetFlag's numbers come from its own case
        /// labels, which happen to follow the order of the wrapper declarations rather than the
        /// order of these fields.
        /// </summary>
        public static readonly DependencyProperty QRainFloodMomentMaxFlagProperty = DependencyProperty.Register("QRainFloodMomentMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QRainFloodMaxAveragePerDayFlagProperty = DependencyProperty.Register("QRainFloodMaxAveragePerDayFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QRainFloodBeforeFlagProperty = DependencyProperty.Register("QRainFloodBeforeFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty RainFloodRunoffDepthFlagProperty = DependencyProperty.Register("RainFloodRunoffDepthFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty RainFloodRunoffDepthBeforeFlagProperty = DependencyProperty.Register("RainFloodRunoffDepthBeforeFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QSpringFloodMomentMaxFlagProperty = DependencyProperty.Register("QSpringFloodMomentMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty QSpringFloodMaxAveragePerDayFlagProperty = DependencyProperty.Register("QSpringFloodMaxAveragePerDayFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty SpringFloodRunoffDepthFlagProperty = DependencyProperty.Register("SpringFloodRunoffDepthFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        /// <summary>
        /// The Level registrations follow the same pattern as the Q flags. Each field is public and
        /// writable through SetValue, because Register was used rather than a read-only
        /// registration. Code outside the class can therefore override a bound value.
        /// </summary>
        public static readonly DependencyProperty LevelYearAverageFlagProperty = DependencyProperty.Register("LevelYearAverageFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelYearMaxFlagProperty = DependencyProperty.Register("LevelYearMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelYearMinFlagProperty = DependencyProperty.Register("LevelYearMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelSpringIceDriftMaxFlagProperty = DependencyProperty.Register("LevelSpringIceDriftMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelSpringIceDriftMinFlagProperty = DependencyProperty.Register("LevelSpringIceDriftMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelOpenWaterMaxFlagProperty = DependencyProperty.Register("LevelOpenWaterMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelOpenWaterMinFlagProperty = DependencyProperty.Register("LevelOpenWaterMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelIceHighFlagProperty = DependencyProperty.Register("LevelIceHighFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelIceLowFlagProperty = DependencyProperty.Register("LevelIceLowFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelGlaciationMaxFlagProperty = DependencyProperty.Register("LevelGlaciationMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelGlaciationMinFlagProperty = DependencyProperty.Register("LevelGlaciationMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelAutumnIceDriftMaxFlagProperty = DependencyProperty.Register("LevelAutumnIceDriftMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty LevelAutumnIceDriftMinFlagProperty = DependencyProperty.Register("LevelAutumnIceDriftMinFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty IceThicknessMaxFlagProperty = DependencyProperty.Register("IceThicknessMaxFlag", typeof(bool), typeof(HydroDataBaseDataContext));
        /// <summary>
        /// The five UserValue registrations finish the set of fifty. UserValue_5FlagProperty is the
        /// highest index, 49, that GetFlag can report.
        /// </summary>
        public static readonly DependencyProperty UserValue_1FlagProperty = DependencyProperty.Register("UserValue_1Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty UserValue_2FlagProperty = DependencyProperty.Register("UserValue_2Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty UserValue_3FlagProperty = DependencyProperty.Register("UserValue_3Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty UserValue_4FlagProperty = DependencyProperty.Register("UserValue_4Flag", typeof(bool), typeof(HydroDataBaseDataContext));
        public static readonly DependencyProperty UserValue_5FlagProperty = DependencyProperty.Register("UserValue_5Flag", typeof(bool), typeof(HydroDataBaseDataContext));

        /// <summary>
        /// The constructor needs a view-model instance, and the shown code does not check it. All
        /// fifty bindings are made here, so a flag whose binding block is missing below would
        /// always read false.
        /// </summary>
        public HydroDataBaseDataContext(HydroDataBaseViewModel hydroDataBaseViewModel) {            
            // None of the bindings below names a Source, ElementName or RelativeSource. Each path
            // is therefore resolved against this DataContext, and assigning the view model here is
            // what gives all fifty flags their values.
            this.DataContext = hydroDataBaseViewModel;

            // Each flag gets the same three-step block: build a Binding whose path is
            // 'ProlongedDataTypeFlag_' plus the flag stem, make it OneWay, and attach it with
            // SetBinding. The path is a plain string, so a misspelt or renamed view-model property
            // is not a compile error. WPF reports a binding error at run time and the flag stays
            // at false.
            var ProlongedDataTypeFlag_IceThicknessMax_Binding = new Binding("ProlongedDataTypeFlag_IceThicknessMax");
            // OneWay means values flow only from the view model into this control and never back,
            // so the source property needs only a getter. Changes after construction reach the
            // flag only if the view model raises a property-change notification for that property
            // name.
            ProlongedDataTypeFlag_IceThicknessMax_Binding.Mode = BindingMode.OneWay;
            // SetBinding replaces any earlier local value or binding on the target property.
            // Pairing a path with the wrong static field would silently feed one flag from another
            // flag's source.
            this.SetBinding(IceThicknessMaxFlagProperty, ProlongedDataTypeFlag_IceThicknessMax_Binding);
            var ProlongedDataTypeFlag_LevelAutumnIceDriftMax_Binding = new Binding("ProlongedDataTypeFlag_LevelAutumnIceDriftMax");
            ProlongedDataTypeFlag_LevelAutumnIceDriftMax_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelAutumnIceDriftMaxFlagProperty, ProlongedDataTypeFlag_LevelAutumnIceDriftMax_Binding);
            var ProlongedDataTypeFlag_LevelAutumnIceDriftMin_Binding = new Binding("ProlongedDataTypeFlag_LevelAutumnIceDriftMin");
            ProlongedDataTypeFlag_LevelAutumnIceDriftMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelAutumnIceDriftMinFlagProperty, ProlongedDataTypeFlag_LevelAutumnIceDriftMin_Binding);
            // The Glaciation pair is bound here in alphabetical order, though GetFlag lists it as
            // 40 and 41. The blocks are independent, so reordering them changes nothing.
            var ProlongedDataTypeFlag_LevelGlaciationMax_Binding = new Binding("ProlongedDataTypeFlag_LevelGlaciationMax");
            ProlongedDataTypeFlag_LevelGlaciationMax_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelGlaciationMaxFlagProperty, ProlongedDataTypeFlag_LevelGlaciationMax_Binding);
            var ProlongedDataTypeFlag_LevelGlaciationMin_Binding = new Binding("ProlongedDataTypeFlag_LevelGlaciationMin");
            ProlongedDataTypeFlag_LevelGlaciationMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelGlaciationMinFlagProperty, ProlongedDataTypeFlag_LevelGlaciationMin_Binding);
            var ProlongedDataTypeFlag_LevelIceHigh_Binding = new Binding("ProlongedDataTypeFlag_LevelIceHigh");
            ProlongedDataTypeFlag_LevelIceHigh_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelIceHighFlagProperty, ProlongedDataTypeFlag_LevelIceHigh_Binding);
            var ProlongedDataTypeFlag_LevelIceLow_Binding = new Binding("ProlongedDataTypeFlag_LevelIceLow");
            ProlongedDataTypeFlag_LevelIceLow_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelIceLowFlagProperty, ProlongedDataTypeFlag_LevelIceLow_Binding);
            var ProlongedDataTypeFlag_LevelOpenWaterMax_Binding = new Binding("ProlongedDataTypeFlag_LevelOpenWaterMax");
            ProlongedDataTypeFlag_LevelOpenWaterMax_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelOpenWaterMaxFlagProperty, ProlongedDataTypeFlag_LevelOpenWaterMax_Binding);
            var ProlongedDataTypeFlag_LevelOpenWaterMin_Binding = new Binding("ProlongedDataTypeFlag_LevelOpenWaterMin");
            ProlongedDataTypeFlag_LevelOpenWaterMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelOpenWaterMinFlagProperty, ProlongedDataTypeFlag_LevelOpenWaterMin_Binding);
            // Each Max and Min source is a separate view-model property, so LevelSpringIceDriftMax
            // and LevelSpringIceDriftMin can be true or false independently.
            var ProlongedDataTypeFlag_LevelSpringIceDriftMax_Binding = new Binding("ProlongedDataTypeFlag_LevelSpringIceDriftMax");
            ProlongedDataTypeFlag_LevelSpringIceDriftMax_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelSpringIceDriftMaxFlagProperty, ProlongedDataTypeFlag_LevelSpringIceDriftMax_Binding);
            var ProlongedDataTypeFlag_LevelSpringIceDriftMin_Binding = new Binding("ProlongedDataTypeFlag_LevelSpringIceDriftMin");
            ProlongedDataTypeFlag_LevelSpringIceDriftMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelSpringIceDriftMinFlagProperty, ProlongedDataTypeFlag_LevelSpringIceDriftMin_Binding);
            var ProlongedDataTypeFlag_LevelYearAverage_Binding = new Binding("ProlongedDataTypeFlag_LevelYearAverage");
            ProlongedDataTypeFlag_LevelYearAverage_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelYearAverageFlagProperty, ProlongedDataTypeFlag_LevelYearAverage_Binding);
            var ProlongedDataTypeFlag_LevelYearMax_Binding = new Binding("ProlongedDataTypeFlag_LevelYearMax");
            ProlongedDataTypeFlag_LevelYearMax_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelYearMaxFlagProperty, ProlongedDataTypeFlag_LevelYearMax_Binding);
            var ProlongedDataTypeFlag_LevelYearMin_Binding = new Binding("ProlongedDataTypeFlag_LevelYearMin");
            ProlongedDataTypeFlag_LevelYearMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(LevelYearMinFlagProperty, ProlongedDataTypeFlag_LevelYearMin_Binding);
            // The Q30Days bindings run SummerMin, WinterMin, YearMin here, while their GetFlag
            // indices are 9, 10 and 8. This confirms that binding order does not follow index
            // order.
            var ProlongedDataTypeFlag_Q30DaysSummerMin_Binding = new Binding("ProlongedDataTypeFlag_Q30DaysSummerMin");
            ProlongedDataTypeFlag_Q30DaysSummerMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(Q30DaysSummerMinFlagProperty, ProlongedDataTypeFlag_Q30DaysSummerMin_Binding);
            var ProlongedDataTypeFlag_Q30DaysWinterMin_Binding = new Binding("ProlongedDataTypeFlag_Q30DaysWinterMin");
            ProlongedDataTypeFlag_Q30DaysWinterMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(Q30DaysWinterMinFlagProperty, ProlongedDataTypeFlag_Q30DaysWinterMin_Binding);
            var ProlongedDataTypeFlag_Q30DaysYearMin_Binding = new Binding("ProlongedDataTypeFlag_Q30DaysYearMin");
            ProlongedDataTypeFlag_Q30DaysYearMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(Q30DaysYearMinFlagProperty, ProlongedDataTypeFlag_Q30DaysYearMin_Binding);
            // The four QMoment bindings cover indices 1 to 4. Only QMomentYearMax is a maximum
            // among indices 0 to 10; every other flag in that range is an average or a minimum.
            var ProlongedDataTypeFlag_QMomentSummerMin_Binding = new Binding("ProlongedDataTypeFlag_QMomentSummerMin");
            ProlongedDataTypeFlag_QMomentSummerMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMomentSummerMinFlagProperty, ProlongedDataTypeFlag_QMomentSummerMin_Binding);
            var ProlongedDataTypeFlag_QMomentWinterMin_Binding = new Binding("ProlongedDataTypeFlag_QMomentWinterMin");
            ProlongedDataTypeFlag_QMomentWinterMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMomentWinterMinFlagProperty, ProlongedDataTypeFlag_QMomentWinterMin_Binding);
            var ProlongedDataTypeFlag_QMomentYearMax_Binding = new Binding("ProlongedDataTypeFlag_QMomentYearMax");
            ProlongedDataTypeFlag_QMomentYearMax_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMomentYearMaxFlagProperty, ProlongedDataTypeFlag_QMomentYearMax_Binding);
            var ProlongedDataTypeFlag_QMomentYearMin_Binding = new Binding("ProlongedDataTypeFlag_QMomentYearMin");
            ProlongedDataTypeFlag_QMomentYearMin_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMomentYearMinFlagProperty, ProlongedDataTypeFlag_QMomentYearMin_Binding);
            // The three MinAverage bindings match indices 5 to 7. Their path stems keep the word
            // order of the wrapper names exactly, for example QMonthSummerMinAverage.
            var ProlongedDataTypeFlag_QMonthSummerMinAverage_Binding = new Binding("ProlongedDataTypeFlag_QMonthSummerMinAverage");
            ProlongedDataTypeFlag_QMonthSummerMinAverage_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonthSummerMinAverageFlagProperty, ProlongedDataTypeFlag_QMonthSummerMinAverage_Binding);
            var ProlongedDataTypeFlag_QMonthWinterMinAverage_Binding = new Binding("ProlongedDataTypeFlag_QMonthWinterMinAverage");
            ProlongedDataTypeFlag_QMonthWinterMinAverage_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonthWinterMinAverageFlagProperty, ProlongedDataTypeFlag_QMonthWinterMinAverage_Binding);
            var ProlongedDataTypeFlag_QMonthYearMinAverage_Binding = new Binding("ProlongedDataTypeFlag_QMonthYearMinAverage");
            ProlongedDataTypeFlag_QMonthYearMinAverage_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonthYearMinAverageFlagProperty, ProlongedDataTypeFlag_QMonthYearMinAverage_Binding);
            // The twelve QMonth bindings pair each suffix with the field of the same suffix. For
            // example, the path ProlongedDataTypeFlag_QMonth_01 feeds QMonth_01FlagProperty, and
            // the zero padding must match on both sides.
            var ProlongedDataTypeFlag_QMonth_01_Binding = new Binding("ProlongedDataTypeFlag_QMonth_01");
            ProlongedDataTypeFlag_QMonth_01_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_01FlagProperty, ProlongedDataTypeFlag_QMonth_01_Binding);
            var ProlongedDataTypeFlag_QMonth_02_Binding = new Binding("ProlongedDataTypeFlag_QMonth_02");
            ProlongedDataTypeFlag_QMonth_02_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_02FlagProperty, ProlongedDataTypeFlag_QMonth_02_Binding);
            var ProlongedDataTypeFlag_QMonth_03_Binding = new Binding("ProlongedDataTypeFlag_QMonth_03");
            ProlongedDataTypeFlag_QMonth_03_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_03FlagProperty, ProlongedDataTypeFlag_QMonth_03_Binding);
            var ProlongedDataTypeFlag_QMonth_04_Binding = new Binding("ProlongedDataTypeFlag_QMonth_04");
            ProlongedDataTypeFlag_QMonth_04_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_04FlagProperty, ProlongedDataTypeFlag_QMonth_04_Binding);
            var ProlongedDataTypeFlag_QMonth_05_Binding = new Binding("ProlongedDataTypeFlag_QMonth_05");
            ProlongedDataTypeFlag_QMonth_05_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_05FlagProperty, ProlongedDataTypeFlag_QMonth_05_Binding);
            var ProlongedDataTypeFlag_QMonth_06_Binding = new Binding("ProlongedDataTypeFlag_QMonth_06");
            ProlongedDataTypeFlag_QMonth_06_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_06FlagProperty, ProlongedDataTypeFlag_QMonth_06_Binding);
            var ProlongedDataTypeFlag_QMonth_07_Binding = new Binding("ProlongedDataTypeFlag_QMonth_07");
            ProlongedDataTypeFlag_QMonth_07_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_07FlagProperty, ProlongedDataTypeFlag_QMonth_07_Binding);
            var ProlongedDataTypeFlag_QMonth_08_Binding = new Binding("ProlongedDataTypeFlag_QMonth_08");
            ProlongedDataTypeFlag_QMonth_08_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_08FlagProperty, ProlongedDataTypeFlag_QMonth_08_Binding);
            var ProlongedDataTypeFlag_QMonth_09_Binding = new Binding("ProlongedDataTypeFlag_QMonth_09");
            ProlongedDataTypeFlag_QMonth_09_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_09FlagProperty, ProlongedDataTypeFlag_QMonth_09_Binding);
            var ProlongedDataTypeFlag_QMonth_10_Binding = new Binding("ProlongedDataTypeFlag_QMonth_10");
            ProlongedDataTypeFlag_QMonth_10_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_10FlagProperty, ProlongedDataTypeFlag_QMonth_10_Binding);
            var ProlongedDataTypeFlag_QMonth_11_Binding = new Binding("ProlongedDataTypeFlag_QMonth_11");
            ProlongedDataTypeFlag_QMonth_11_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_11FlagProperty, ProlongedDataTypeFlag_QMonth_11_Binding);
            var ProlongedDataTypeFlag_QMonth_12_Binding = new Binding("ProlongedDataTypeFlag_QMonth_12");
            ProlongedDataTypeFlag_QMonth_12_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QMonth_12FlagProperty, ProlongedDataTypeFlag_QMonth_12_Binding);
            // The rain-flood bindings appear as Before, MaxAveragePerDay, MomentMax, which is the
            // reverse of their GetFlag indices 25, 24 and 23.
            var ProlongedDataTypeFlag_QRainFloodBefore_Binding = new Binding("ProlongedDataTypeFlag_QRainFloodBefore");
            ProlongedDataTypeFlag_QRainFloodBefore_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QRainFloodBeforeFlagProperty, ProlongedDataTypeFlag_QRainFloodBefore_Binding);
            var ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay_Binding = new Binding("ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay");
            ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QRainFloodMaxAveragePerDayFlagProperty, ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay_Binding);
            var ProlongedDataTypeFlag_QRainFloodMomentMax_Binding = new Binding("ProlongedDataTypeFlag_QRainFloodMomentMax");
            ProlongedDataTypeFlag_QRainFloodMomentMax_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QRainFloodMomentMaxFlagProperty, ProlongedDataTypeFlag_QRainFloodMomentMax_Binding);
            // The spring-flood pair binds here. Its runoff-depth partner, SpringFloodRunoffDepth,
            // is bound separately further down because the blocks are sorted by name.
            var ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay_Binding = new Binding("ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay");
            ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QSpringFloodMaxAveragePerDayFlagProperty, ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay_Binding);
            var ProlongedDataTypeFlag_QSpringFloodMomentMax_Binding = new Binding("ProlongedDataTypeFlag_QSpringFloodMomentMax");
            ProlongedDataTypeFlag_QSpringFloodMomentMax_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QSpringFloodMomentMaxFlagProperty, ProlongedDataTypeFlag_QSpringFloodMomentMax_Binding);
            // QYearAverage, GetFlag index 0, is bound near the end because the blocks follow
            // alphabetical name order rather than index order.
            var ProlongedDataTypeFlag_QYearAverage_Binding = new Binding("ProlongedDataTypeFlag_QYearAverage");
            ProlongedDataTypeFlag_QYearAverage_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(QYearAverageFlagProperty, ProlongedDataTypeFlag_QYearAverage_Binding);
            // RainFloodRunoffDepthBefore is bound before RainFloodRunoffDepth, but GetFlag gives
            // it the higher index, 27, with RainFloodRunoffDepth at 26.
            var ProlongedDataTypeFlag_RainFloodRunoffDepthBefore_Binding = new Binding("ProlongedDataTypeFlag_RainFloodRunoffDepthBefore");
            ProlongedDataTypeFlag_RainFloodRunoffDepthBefore_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(RainFloodRunoffDepthBeforeFlagProperty, ProlongedDataTypeFlag_RainFloodRunoffDepthBefore_Binding);
            var ProlongedDataTypeFlag_RainFloodRunoffDepth_Binding = new Binding("ProlongedDataTypeFlag_RainFloodRunoffDepth");
            ProlongedDataTypeFlag_RainFloodRunoffDepth_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(RainFloodRunoffDepthFlagProperty, ProlongedDataTypeFlag_RainFloodRunoffDepth_Binding);
            var ProlongedDataTypeFlag_SpringFloodRunoffDepth_Binding = new Binding("ProlongedDataTypeFlag_SpringFloodRunoffDepth");
            ProlongedDataTypeFlag_SpringFloodRunoffDepth_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(SpringFloodRunoffDepthFlagProperty, ProlongedDataTypeFlag_SpringFloodRunoffDepth_Binding);
            // The UserValue paths end in the single digits 1 to 5 without zero padding, unlike the
            // QMonth suffixes. Their targets are read by GetFlag as indices 45 to 49.
            var ProlongedDataTypeFlag_UserValue_1_Binding = new Binding("ProlongedDataTypeFlag_UserValue_1");
            ProlongedDataTypeFlag_UserValue_1_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(UserValue_1FlagProperty, ProlongedDataTypeFlag_UserValue_1_Binding);
            var ProlongedDataTypeFlag_UserValue_2_Binding = new Binding("ProlongedDataTypeFlag_UserValue_2");
            ProlongedDataTypeFlag_UserValue_2_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(UserValue_2FlagProperty, ProlongedDataTypeFlag_UserValue_2_Binding);
            var ProlongedDataTypeFlag_UserValue_3_Binding = new Binding("ProlongedDataTypeFlag_UserValue_3");
            ProlongedDataTypeFlag_UserValue_3_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(UserValue_3FlagProperty, ProlongedDataTypeFlag_UserValue_3_Binding);
            var ProlongedDataTypeFlag_UserValue_4_Binding = new Binding("ProlongedDataTypeFlag_UserValue_4");
            ProlongedDataTypeFlag_UserValue_4_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(UserValue_4FlagProperty, ProlongedDataTypeFlag_UserValue_4_Binding);
            // After this last SetBinding, each of the fifty registered properties has exactly one
            // binding.
            var ProlongedDataTypeFlag_UserValue_5_Binding = new Binding("ProlongedDataTypeFlag_UserValue_5");
            ProlongedDataTypeFlag_UserValue_5_Binding.Mode = BindingMode.OneWay;
            this.SetBinding(UserValue_5FlagProperty, ProlongedDataTypeFlag_UserValue_5_Binding);
        }

        /// <summary>
        /// Метод получения флага по индексу элемента
        /// </summary>
        /// <param name="ProlongedDataIndex">Индекс элемента</param>
        public bool GetFlag(int ProlongedDataIndex) {
            // Maps an index from 0 to 49 to the flag declared at that position among the wrappers.
            // The cases are written in alphabetical flag order, so the numbers look shuffled, but
            // together they cover each value from 0 to 49 exactly once. Each case reads through
            // its wrapper, so the result is the latest value the binding delivered, not a snapshot
            // taken at construction.
            switch (ProlongedDataIndex) {
                // Index 44 is IceThicknessMaxFlag, which sits between the Level range (31 to 43)
                // and the UserValue range (45 to 49).
                case 44: return IceThicknessMaxFlag;
                case 42: return LevelAutumnIceDriftMaxFlag;
                case 43: return LevelAutumnIceDriftMinFlag;
                case 40: return LevelGlaciationMaxFlag;
                case 41: return LevelGlaciationMinFlag;
                case 38: return LevelIceHighFlag;
                case 39: return LevelIceLowFlag;
                case 36: return LevelOpenWaterMaxFlag;
                case 37: return LevelOpenWaterMinFlag;
                // The Level cases give each Max the even index and each Min the following odd one,
                // so for example 34 is SpringIceDrift Max and 35 is SpringIceDrift Min.
                case 34: return LevelSpringIceDriftMaxFlag;
                case 35: return LevelSpringIceDriftMinFlag;
                case 31: return LevelYearAverageFlag;
                case 32: return LevelYearMaxFlag;
                case 33: return LevelYearMinFlag;
                // The Q30Days cases come out as 9, 10, 8 because they are sorted by name:
                // SummerMin, WinterMin, YearMin.
                case 9: return Q30DaysSummerMinFlag;
                case 10: return Q30DaysWinterMinFlag;
                case 8: return Q30DaysYearMinFlag;
                case 3: return QMomentSummerMinFlag;
                case 4: return QMomentWinterMinFlag;
                case 1: return QMomentYearMaxFlag;
                case 2: return QMomentYearMinFlag;
                // MinAverage indices follow the pattern Year 5, Summer 6, Winter 7, matching the
                // QMoment minimums at 2, 3 and 4.
                case 6: return QMonthSummerMinAverageFlag;
                case 7: return QMonthWinterMinAverageFlag;
                case 5: return QMonthYearMinAverageFlag;
                // A QMonth suffix nn maps to index 10 + nn, so 01 gives 11 and 12 gives 22.
                case 11: return QMonth_01Flag;
                case 12: return QMonth_02Flag;
                case 13: return QMonth_03Flag;
                case 14: return QMonth_04Flag;
                case 15: return QMonth_05Flag;
                case 16: return QMonth_06Flag;
                case 17: return QMonth_07Flag;
                case 18: return QMonth_08Flag;
                case 19: return QMonth_09Flag;
                case 20: return QMonth_10Flag;
                case 21: return QMonth_11Flag;
                case 22: return QMonth_12Flag;
                // The rain-flood cases are 23 QRainFloodMomentMax, 24 QRainFloodMaxAveragePerDay
                // and 25 QRainFloodBefore. The runoff-depth pair follows at 26 and 27, then the
                // spring-flood flags at 28 to 30.
                case 25: return QRainFloodBeforeFlag;
                case 24: return QRainFloodMaxAveragePerDayFlag;
                case 23: return QRainFloodMomentMaxFlag;
                case 29: return QSpringFloodMaxAveragePerDayFlag;
                case 28: return QSpringFloodMomentMaxFlag;
                // Zero is a valid index here and does not mean 'no flag': passing 0 returns
                // QYearAverageFlag's bound value.
                case 0: return QYearAverageFlag;
                case 26: return RainFloodRunoffDepthFlag;
                case 27: return RainFloodRunoffDepthBeforeFlag;
                case 30: return SpringFloodRunoffDepthFlag;
                // UserValue_n maps to 44 + n, so the five cases cover 45 to 49. Index 49 is the
                // largest index that has a case.
                case 45: return UserValue_1Flag;
                case 46: return UserValue_2Flag;
                case 47: return UserValue_3Flag;
                case 48: return UserValue_4Flag;
                case 49: return UserValue_5Flag;
                // Any other index, whether negative or 50 and above, returns false without
                // throwing. That is the same result as a bound flag that is false, so the return
                // value alone cannot show whether an index was out of range.
                default:
                    return false;
            }
        }
    }
}
