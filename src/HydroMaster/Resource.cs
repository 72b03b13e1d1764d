/*
 * Supplies user-interface text and nine icon images through one static lookup keyed by the nested
 * Key enum. The static constructor runs once, at the first access to any static member of
 * Resource. It fills one image dictionary and two language dictionaries, Russian and English, and
 * stores them in read-only static fields. Text scans the language list for the entry whose code
 * equals the mutable CurrentLanguage field and asks that entry for the key. Picture goes straight
 * to the image dictionary and ignores the language. No other state is shared, so changing
 * CurrentLanguage affects only strings fetched after the change.
 */
using Zenravo.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace Zenravo.HydroMaster
{
    /// <summary> Локализация словаря текста </summary>
    public class Resource
    {
        // Типы ключей для текста и иконок
        public enum Key
        {
            /// <summary>
            /// Members carry no explicit values, so C# numbers them from zero in declaration order:
            /// Application_Name is 0, Button_Conditions is 1, and so on down the list. The same
            /// enum indexes the text dictionaries and the icon dictionary, so one key type serves
            /// both Text and Picture. Inserting or removing a member anywhere but at the end
            /// renumbers every member after it. That matters only to code that stores or compares
            /// the numeric value rather than the member itself.
            /// </summary>
            Application_Name,
            /// <summary>
            /// Button_Conditions and Button_SaveProlongedValues each pair a label key with a
            /// _ToolTip key. Button_Select_ToolTipActive stands alone, with no label key. Both
            /// language dictionaries add all five, so a new button label and its tooltip need two
            /// members here and two Add calls per language.
            /// </summary>
            Button_Conditions,
            Button_Conditions_ToolTip,
            Button_SaveProlongedValues,
            Button_SaveProlongedValues_ToolTip,
            Button_Select_ToolTipActive,
            /// <summary>
            /// DataGrid_Title keys name column headers. Their texts in both dictionaries embed \n,
            /// so a header spans one to four lines. For example, Date is a single line, while
            /// TargetPostValue splits into four lines in both languages.
            /// </summary>
            DataGrid_Title_Date,
            DataGrid_Title_DateMonthOnly,
            DataGrid_Title_Day,
            DataGrid_Title_Error,
            DataGrid_Title_ErrorPercent,
            DataGrid_Title_IceThicknessMax,
            DataGrid_Title_LevelAutumnIceDriftMax,
            DataGrid_Title_LevelAutumnIceDriftMin,
            DataGrid_Title_LevelGlaciationMax,
            DataGrid_Title_LevelGlaciationMin,
            DataGrid_Title_LevelIceHigh,
            DataGrid_Title_LevelIceLow,
            DataGrid_Title_LevelOpenWaterMax,
            DataGrid_Title_LevelOpenWaterMin,
            DataGrid_Title_LevelSpringIceDriftMax,
            /// <summary>
            /// Keys ending in _Date sit directly after the value key they belong to and give the
            /// date column its own header text. They are separate members, so
            /// LevelSpringIceDriftMax is 20 and its _Date partner is 21.
            /// </summary>
            DataGrid_Title_LevelSpringIceDriftMax_Date,
            DataGrid_Title_LevelSpringIceDriftMin,
            DataGrid_Title_LevelYearAverage,
            DataGrid_Title_LevelYearMax,
            DataGrid_Title_LevelYearMax_Date,
            DataGrid_Title_LevelYearMin,
            DataGrid_Title_QDaysCount,
            DataGrid_Title_QMonth_01,
            DataGrid_Title_QMonth_02,
            DataGrid_Title_QMonth_03,
            DataGrid_Title_QMonth_04,
            DataGrid_Title_QMonth_05,
            DataGrid_Title_QMonth_06,
            DataGrid_Title_QMonth_07,
            DataGrid_Title_QMonth_08,
            DataGrid_Title_QMonth_09,
            DataGrid_Title_QMonth_10,
            DataGrid_Title_QMonth_11,
            DataGrid_Title_QMonth_12,
            DataGrid_Title_Note,
            /// <summary>
            /// The minimum-discharge titles come in summer, winter and year variants for three
            /// kinds of value: 30-day, moment and month average. Each variant is its own member,
            /// and the RadioButton block further down repeats the same nine suffixes with different
            /// values.
            /// </summary>
            DataGrid_Title_Q30DaysSummerMin,
            DataGrid_Title_Q30DaysWinterMin,
            DataGrid_Title_Q30DaysYearMin,
            DataGrid_Title_QMomentSummerMin,
            DataGrid_Title_QMomentWinterMin,
            DataGrid_Title_QMomentYearMax,
            DataGrid_Title_QMomentYearMin,
            DataGrid_Title_QMonthSummerMinAverage,
            DataGrid_Title_QMonthWinterMinAverage,
            DataGrid_Title_QMonthYearMinAverage,
            /// <summary>
            /// The rain-flood keys mix value titles with date titles (QRainFloodBefore_Date,
            /// QRainFlood_End_Date). The underscore placement differs between these two names, and
            /// callers must use each name exactly as declared.
            /// </summary>
            DataGrid_Title_QRainFloodBefore,
            DataGrid_Title_QRainFloodBefore_Date,
            DataGrid_Title_QRainFlood_End_Date,
            DataGrid_Title_QRainFloodMomentMax,
            DataGrid_Title_QRainFloodMaxAveragePerDay,
            DataGrid_Title_QSpringFloodMomentMax,
            DataGrid_Title_QSpringFloodMaxAveragePerDay,
            DataGrid_Title_QYearAverage,
            /// <summary>
            /// The duration and runoff-depth titles carry their unit, days or millimetres, inside
            /// the text of both languages. No key encodes the unit, so changing a unit means
            /// editing both strings.
            /// </summary>
            DataGrid_Title_RainFloodFadingDuration,
            DataGrid_Title_RainFloodRaiseDuration,
            DataGrid_Title_RainFloodRunoffDepth,
            DataGrid_Title_RainFloodRunoffDepthBefore,
            DataGrid_Title_SpringFloodDuration,
            DataGrid_Title_SpringFloodEnd_Date,
            DataGrid_Title_SpringFloodStart_Date,
            DataGrid_Title_SpringFloodRunoffDepth,
            /// <summary>
            /// The three UserString keys label text columns and the five UserValue keys label
            /// numeric columns. The dictionaries show the difference in the header itself: the
            /// Russian texts say 'строка' or 'число', and the English texts say 'string' or
            /// 'double'.
            /// </summary>
            DataGrid_Title_UserString_1,
            DataGrid_Title_UserString_2,
            DataGrid_Title_UserString_3,
            DataGrid_Title_UserValue_1,
            DataGrid_Title_UserValue_2,
            DataGrid_Title_UserValue_3,
            DataGrid_Title_UserValue_4,
            DataGrid_Title_UserValue_5,
            DataGrid_Title_Year,
            /// <summary>
            /// The two DataGrid_Tooltip keys close the first block at 76 and 77. Their texts in
            /// both languages state that a flood duration does not match the gap between its start
            /// and end dates. They are text keys only and have no image.
            /// </summary>
            DataGrid_Tooltip_RainFloodDurationWrong,
            DataGrid_Tooltip_SpringFloodDurationWrong,

            /// <summary>
            /// The blank line above has no effect on numbering. DataGrid_Title_Selected follows
            /// DataGrid_Tooltip_SpringFloodDurationWrong (77) and therefore gets 78. The Russian
            /// texts in this block describe water objects, catchment area, lengths, tributaries and
            /// lakes.
            /// </summary>
            DataGrid_Title_Selected,
            DataGrid_Title_ChildrenPostCount,
            DataGrid_Title_ChildrenRiverCount,
            DataGrid_Title_Code,
            DataGrid_Title_RiverName,
            DataGrid_Title_Type,
            DataGrid_Title_AreaTotal,
            DataGrid_Title_LengthTotal,
            DataGrid_Title_OwnerCode,
            DataGrid_Title_MouthDistance,
            DataGrid_Title_ParentRiverCount,
            DataGrid_Title_ParentRiverLength,
            DataGrid_Title_LakeCount,
            DataGrid_Title_LakeArea,

            /// <summary>
            /// Post-table column titles start here at 92 and run to ObservationPeriod at 104.
            /// DrainageArea here and AreaTotal in the block above have near-identical Russian
            /// texts, but they remain distinct keys with their own entries in each dictionary.
            /// </summary>
            DataGrid_Title_PostCode,
            DataGrid_Title_PostName,
            DataGrid_Title_RiverOwnerCode,
            DataGrid_Title_MouthDistanceToPost,
            DataGrid_Title_SourceDistanceToPost,
            DataGrid_Title_DrainageArea,
            DataGrid_Title_OpenDate,
            DataGrid_Title_CloseDate,
            DataGrid_Title_ObservedDataRecordCount,
            DataGrid_Title_NullHeight,
            DataGrid_Title_AverageWatershedHeight,
            DataGrid_Title_AverageWatershedSlope,
            DataGrid_Title_ObservationPeriod,

            /// <summary>
            /// Evaluation keys start at 105. The two DataGrid_ToolTip texts end in ': ' in both
            /// languages, so a number appended to them stays separated from the label. For example,
            /// 'Correlation coefficient: ' followed by 0.85 reads 'Correlation coefficient: 0.85'.
            /// </summary>
            DataGrid_Title_DataLineCount,
            DataGrid_ToolTip_CorrelationCoefficient,
            DataGrid_ToolTip_CommonObservationPeriod,
            /// <summary>
            /// The Ki titles are formulas written with a literal Σ character. They are identical in
            /// both dictionaries, except that the Russian Ki text adds a descriptive word and a
            /// line break before the symbol.
            /// </summary>
            DataGrid_Title_Ki,
            DataGrid_Title_KiMinus1,
            DataGrid_Title_SumKiMinus1,
            DataGrid_Title_SumKiMinus1Cv,
            DataGrid_Title_PropertyName,
            DataGrid_Title_SimpleValue,

            /// <summary>
            /// DataGrid_PropertyName keys are row captions. The statistics they name (R, σR, a, σa,
            /// b, and the Fisher and Student criteria) keep their Greek letters as ordinary
            /// characters inside the C# string literals. Some captions contain \n and others do
            /// not, so row heights in a grid showing them can differ.
            /// </summary>
            DataGrid_PropertyName_TotalCount,
            DataGrid_PropertyName_EvaluationCount,
            DataGrid_PropertyName_ExtraPeriod,
            DataGrid_PropertyName_Average,
            DataGrid_PropertyName_Cv,
            DataGrid_PropertyName_CommonObservationPeriod,
            DataGrid_PropertyName_TargetValueCount,
            DataGrid_PropertyName_ProlongedValueCount,
            DataGrid_PropertyName_R,
            DataGrid_PropertyName_Sigma_R,
            /// <summary>
            /// The lowercase a and b in these member names match the symbols in the texts. C# names
            /// are case-sensitive, so DataGrid_PropertyName_a could not be reached under a
            /// capitalised spelling.
            /// </summary>
            DataGrid_PropertyName_a,
            DataGrid_PropertyName_Sigma_a,
            DataGrid_PropertyName_b,
            DataGrid_PropertyName_RegressionEquation,
            DataGrid_PropertyName_TargetObservedAverage,
            DataGrid_PropertyName_TargetProlongedAverage,
            DataGrid_PropertyName_FisherCoefficient,
            DataGrid_PropertyName_StudentCoefficient,
            /// <summary>
            /// These six column keys end the evaluation block. DataGrid_Title_ProlongedValue is
            /// 138, the last value before the dialog keys begin.
            /// </summary>
            DataGrid_Title_AnalogPostCode,
            DataGrid_Title_AnalogPostValue,
            DataGrid_Title_TargetPostValue,
            DataGrid_Title_ComparsionYearSelected,
            DataGrid_Title_ProlongSelected,
            DataGrid_Title_ProlongedValue,

            /// <summary>
            /// Dialog keys start at 139 and end at Dialog_WriteAs_Title, 352, which makes this the
            /// largest unbroken run. Numbered _Content suffixes mark fragments of one message
            /// rather than alternatives. Many of their texts begin or end with a space or \n, so
            /// they join cleanly with values placed between them.
            /// </summary>
            Dialog_About_Title,
            Dialog_About_Content1,
            Dialog_About_Content2,
            /// <summary>
            /// Read in order with a database name between the first two, the Confirm fragments form
            /// a save prompt. For a database named rivers, the Russian texts give 'База данных
            /// rivers была изменена.' followed by the question in Content3. The separating spaces
            /// live inside Content1 and Content2.
            /// </summary>
            Dialog_Confirm_Content1,
            Dialog_Confirm_Content2,
            Dialog_Confirm_Content3,
            Dialog_CorrelationMatrix_Title,
            Dialog_CreateNewDatabase_Title,
            Dialog_CreateNewDatabase_Content,
            Dialog_DataTolerance_Title,
            Dialog_DataTolerance_Content,
            Dialog_DeleteAllProlongedData_Title,
            Dialog_DeleteAllProlongedData_Content1,
            Dialog_DifferenceIntegralCurve_Title,
            /// <summary>
            /// The seven EraseObservedDataRecords fragments cover distinct cases, as their texts
            /// show. Content1 asks about one record. Content2 and Content3 ask about a counted
            /// selection. Content4 and Content5 report one erased record. Content6 reports a count,
            /// and Content7 reports failure.
            /// </summary>
            Dialog_EraseObservedDataRecords_Title,
            Dialog_EraseObservedDataRecords_Content1,
            Dialog_EraseObservedDataRecords_Content2,
            Dialog_EraseObservedDataRecords_Content3,
            Dialog_EraseObservedDataRecords_Content4,
            Dialog_EraseObservedDataRecords_Content5,
            Dialog_EraseObservedDataRecords_Content6,
            Dialog_EraseObservedDataRecords_Content7,
            /// <summary>
            /// ErasePosts follows the same seven-part pattern as the observed-data keys. With the
            /// Russian texts, Content4 + '12345' + Content5 reads 'Пост наблюдения 12345 удален',
            /// and Content6 + 3 reads 'Количество удаленных постов наблюдения: 3'.
            /// </summary>
            Dialog_ErasePosts_Title,
            Dialog_ErasePosts_Content1,
            Dialog_ErasePosts_Content2,
            Dialog_ErasePosts_Content3,
            Dialog_ErasePosts_Content4,
            Dialog_ErasePosts_Content5,
            Dialog_ErasePosts_Content6,
            Dialog_ErasePosts_Content7,
            /// <summary>
            /// EraseRivers has nine fragments, not seven. Content4 and Content5 cover a selection
            /// from which only some rivers can be erased: the texts say that only some can be
            /// removed and ask about the single remaining one. The numbering of the result and
            /// failure fragments therefore shifts by two compared with the post keys.
            /// </summary>
            Dialog_EraseRivers_Title,
            Dialog_EraseRivers_Content1,
            Dialog_EraseRivers_Content2,
            Dialog_EraseRivers_Content3,
            Dialog_EraseRivers_Content4,
            Dialog_EraseRivers_Content5,
            Dialog_EraseRivers_Content6,
            Dialog_EraseRivers_Content7,
            Dialog_EraseRivers_Content8,
            Dialog_EraseRivers_Content9,
            /// <summary>
            /// The export dialog keys group three independent choices: posts (all or selected),
            /// rivers (all, selected or dependent) and years (all, or a range with start and finish
            /// labels). IncludeProlongedData is a separate flag. Start and finish labels end in ':
            /// ' so an entry field can follow them.
            /// </summary>
            Dialog_ExportHCDSettings_Title,
            Dialog_ExportHCDSettings_PostHeader,
            Dialog_ExportHCDSettings_AllPosts,
            Dialog_ExportHCDSettings_SelectedPosts,
            Dialog_ExportHCDSettings_RiverHeader,
            Dialog_ExportHCDSettings_AllRivers,
            Dialog_ExportHCDSettings_SelectedRivers,
            Dialog_ExportHCDSettings_DependentRivers,
            Dialog_ExportHCDSettings_YearHeader,
            Dialog_ExportHCDSettings_AllYears,
            Dialog_ExportHCDSettings_SelectedYears,
            Dialog_ExportHCDSettings_StartYear,
            Dialog_ExportHCDSettings_FinishYear,
            Dialog_ExportHCDSettings_IncludeProlongedData,
            Dialog_FindDataType_Title,
            /// <summary>
            /// The database-settings labels name three thresholds: minimum correlation coefficient,
            /// minimum common period and maximum relative error in percent. The Message keys
            /// CorrelationCoefficientIsTooLow and CommonObservationPeriodIsTooShort carry the
            /// matching complaints.
            /// </summary>
            Dialog_HydroDataBaseSettings_Title,
            Dialog_HydroDataBaseSettings_MinR,
            Dialog_HydroDataBaseSettings_MinCommonPeriod,
            Dialog_HydroDataBaseSettings_MaxRelativeError,
            Dialog_HydroDataBaseSettings_DataBaseName,
            Dialog_HydroDataBaseSettings_GroupBoxHeader,
            /// <summary>
            /// InvalidCodeAdd and InvalidCodeSkip are the two alternatives under InvalidCodeHeader.
            /// The three Overwrite/Import keys after them are independent options.
            /// </summary>
            Dialog_ImportHCDSettings_Title,
            Dialog_ImportHCDSettings_Header,
            Dialog_ImportHCDSettings_InvalidCodeHeader,
            Dialog_ImportHCDSettings_InvalidCodeAdd,
            Dialog_ImportHCDSettings_InvalidCodeSkip,
            Dialog_ImportHCDSettings_OverwriteImportData,
            Dialog_ImportHCDSettings_OverwriteAdditionalTables,
            Dialog_ImportHCDSettings_ImportProlongedData,
            Dialog_NewObservedData_Title,
            Dialog_NewObservedData_Content,
            Dialog_Open_Title,
            Dialog_Open_Content_UnableToRead,
            /// <summary>
            /// PostProperties field labels all end in ': ', and several embed their unit. The three
            /// date labels state the expected YYYY.MM.DD pattern, but only as text: nothing in this
            /// class parses dates.
            /// </summary>
            Dialog_PostProperties_Title,
            Dialog_PostProperties_Code,
            Dialog_PostProperties_PostName,
            Dialog_PostProperties_OwnerCode,
            Dialog_PostProperties_MouthDistance,
            Dialog_PostProperties_SourceDistance,
            Dialog_PostProperties_Latitude,
            Dialog_PostProperties_Longitude,
            Dialog_PostProperties_TerritoryCode,
            Dialog_PostProperties_LandscapeZoneCode,
            Dialog_PostProperties_DrainageArea,
            Dialog_PostProperties_NullHeight,
            Dialog_PostProperties_HeightSystemCode,
            Dialog_PostProperties_OpenDate,
            Dialog_PostProperties_CloseDate,
            Dialog_PostProperties_ReopeningDate,
            Dialog_PostProperties_AdmCode,
            Dialog_PostProperties_UGMSCode,
            Dialog_PostProperties_CategoryCode,
            Dialog_PostProperties_TypeCode,
            Dialog_PostProperties_DepartmentCode,
            Dialog_PostProperties_DepartmentName,
            Dialog_PostProperties_AverageWatershedHeight,
            Dialog_PostProperties_AverageWatershedSlope,
            Dialog_PostProperties_RiverBedNetworkDensity,
            Dialog_PostProperties_LakeDensity,
            Dialog_PostProperties_WetlandDensity,
            Dialog_PostProperties_ForestDensity,
            Dialog_PostProperties_ArableDensity,
            Dialog_PostProperties_GlaciationDensity,
            Dialog_PostProperties_DrainLandArea,
            Dialog_PostProperties_DrainForestArea,
            Dialog_PostProperties_TundraDensity,
            Dialog_PostProperties_ArableDetectYear,
            Dialog_PostProperties_AverageRiverSlope,
            Dialog_PostProperties_WeightedRiverSlope,
            /// <summary>
            /// The four Tab keys are the captions of tabs that group the post fields above. They
            /// are declared after the fields, which has no effect on how either is looked up.
            /// </summary>
            Dialog_PostProperties_Tab_Common,
            Dialog_PostProperties_Tab_Adm,
            Dialog_PostProperties_Tab_NatureProperties,
            Dialog_PostProperties_Tab_AreaDistribution,
            Dialog_ProlongData_Title,
            Dialog_QDayDataGrid_Title,
            /// <summary>
            /// The six RewriteProlongedData fragments join with a post code, two period bounds and
            /// a count between them. With code 12345, bounds A and B and count 20, the Russian
            /// texts read 'Пост наблюдения 12345' on one line, then 'уже содержит восстановленные
            /// значения', then '(c A по B, количество значений: 20)' and finally the question. The
            /// line breaks come from the \n at the start of Content2, Content3 and Content6.
            /// </summary>
            Dialog_RewriteProlongedData_Title,
            Dialog_RewriteProlongedData_Content1,
            Dialog_RewriteProlongedData_Content2,
            Dialog_RewriteProlongedData_Content3,
            Dialog_RewriteProlongedData_Content4,
            Dialog_RewriteProlongedData_Content5,
            Dialog_RewriteProlongedData_Content6,
            /// <summary>
            /// RiverLinks pairs an empty-case message (NoChildrenRivers, NoChildrenPosts) with a
            /// count label ending in ': ' (ChildrenRiversCount, ChildrenPostsCount). Which of the
            /// two is shown depends on whether the count is zero.
            /// </summary>
            Dialog_RiverLinks_Title,
            Dialog_RiverLinks_ChildrenRiversHeader,
            Dialog_RiverLinks_ChildrenPostsHeader,
            Dialog_RiverLinks_NoChildrenRivers,
            Dialog_RiverLinks_ChildrenRiversCount,
            Dialog_RiverLinks_NoChildrenPosts,
            Dialog_RiverLinks_ChildrenPostsCount,
            Dialog_RiverLinks_RiverName,
            /// <summary>
            /// RiverProperties keeps the total area and length beside separate AreaUSSR and
            /// LengthUSSR keys. They are four distinct members, each with its own label text in
            /// both languages.
            /// </summary>
            Dialog_RiverProperties_Title,
            Dialog_RiverProperties_ChildrenPostCount,
            Dialog_RiverProperties_Code,
            Dialog_RiverProperties_RiverName,
            Dialog_RiverProperties_Type,
            Dialog_RiverProperties_OwnerCode,
            Dialog_RiverProperties_MouthDistance,
            Dialog_RiverProperties_AreaTotal,
            Dialog_RiverProperties_AreaUSSR,
            Dialog_RiverProperties_LengthTotal,
            Dialog_RiverProperties_LengthUSSR,
            Dialog_RiverProperties_ParentRiverCount,
            Dialog_RiverProperties_ParentRiverLength,
            Dialog_RiverProperties_LakeCount,
            Dialog_RiverProperties_LakeArea,
            Dialog_RiverProperties_ExtendedProperty,
            Dialog_RiverProperties_NaturalResourceMinistryName,
            Dialog_Save_Content_SuccessfullySaved,
            Dialog_Save_Content_UnableToSave,
            /// <summary>
            /// Dialog_SelectAnalogPost_Auto is the text of an automatic-choice option in the
            /// analog-post selector. Its neighbour Dialog_SelectPost_Title belongs to a different
            /// selector.
            /// </summary>
            Dialog_SelectAnalogPost_Title,
            Dialog_SelectAnalogPost_Auto,
            Dialog_SelectPost_Title,
            Dialog_SelectPost_Header,
            Dialog_SelectPost_AllPosts,
            Dialog_SelectPost_SelectedPosts,
            /// <summary>
            /// TotalStart and TotalEnd bracket a number. For 12 posts, the Russian texts give '
            /// (всего: 12)' and the English texts give ' (total: 12)'. The leading space in
            /// TotalStart separates the bracket from whatever precedes it.
            /// </summary>
            Dialog_SelectPost_TotalStart,
            Dialog_SelectPost_TotalEnd,
            Dialog_SelectHydroDataType_Title,
            /// <summary>
            /// SelectNote has a title, a header, a NoteNone entry and seven origin kinds. The
            /// Russian texts spell out how each value was obtained, while the English texts are
            /// shorter.
            /// </summary>
            Dialog_SelectNote_Title,
            Dialog_SelectNote_Header,
            Dialog_SelectNote_NoteNone,
            Dialog_SelectNote_NoteObservedValue,
            Dialog_SelectNote_NoteCalculatedValue,
            Dialog_SelectNote_NoteProlongedValue,
            Dialog_SelectNote_NotePublishedValue,
            Dialog_SelectNote_NoteMonthlyAverage,
            Dialog_SelectNote_NoteDecadeAverage,
            Dialog_SelectNote_NoteDailyAverage,
            Dialog_SelectOwnerRiver_Title,
            Dialog_SelectOwnerRiver_Header,
            Dialog_SelectOwnerRiver_NoOwner,
            /// <summary>
            /// Height-system choices are a None entry plus four systems. Like the river types
            /// below, the options exist only as separate keys with their own text: no list of them
            /// is built here.
            /// </summary>
            Dialog_SelectHeightSystemCode_Title,
            Dialog_SelectHeightSystemCode_Header,
            Dialog_SelectHeightSystemCode_None,
            Dialog_SelectHeightSystemCode_Baltic,
            Dialog_SelectHeightSystemCode_Relative,
            Dialog_SelectHeightSystemCode_Absolute,
            Dialog_SelectHeightSystemCode_BalticNoAccuracy,
            Dialog_SelectRiverType_Title,
            Dialog_SelectRiverType_Header,
            Dialog_SelectRiverType_River,
            Dialog_SelectRiverType_Canal,
            Dialog_SelectRiverType_Lake,
            Dialog_SelectRiverType_Reservoir,
            Dialog_SelectRiverType_Sea,
            Dialog_SelectRiverType_Ocean,
            /// <summary>
            /// The UGMS keys pair a title, a header and a None entry with numbered entries. The
            /// numbers in the names skip values and are labels only: Dialog_SelectUGMSCode_1 is 328
            /// and Dialog_SelectUGMSCode_47 is 351.
            /// </summary>
            Dialog_SelectUGMSCode_Title,
            Dialog_SelectUGMSCode_Header,
            Dialog_SelectUGMSCode_None,
            Dialog_SelectUGMSCode_1,
            Dialog_SelectUGMSCode_2,
            Dialog_SelectUGMSCode_3,
            Dialog_SelectUGMSCode_8,
            Dialog_SelectUGMSCode_9,
            Dialog_SelectUGMSCode_12,
            Dialog_SelectUGMSCode_13,
            Dialog_SelectUGMSCode_17,
            Dialog_SelectUGMSCode_20,
            Dialog_SelectUGMSCode_21,
            Dialog_SelectUGMSCode_22,
            Dialog_SelectUGMSCode_23,
            Dialog_SelectUGMSCode_24,
            Dialog_SelectUGMSCode_25,
            Dialog_SelectUGMSCode_26,
            Dialog_SelectUGMSCode_27,
            Dialog_SelectUGMSCode_28,
            Dialog_SelectUGMSCode_29,
            Dialog_SelectUGMSCode_33,
            Dialog_SelectUGMSCode_34,
            Dialog_SelectUGMSCode_38,
            Dialog_SelectUGMSCode_41,
            Dialog_SelectUGMSCode_42,
            Dialog_SelectUGMSCode_47,
            /// <summary>
            /// Dialog_WriteAs_Title, at 352, closes the dialog block; the icon keys below continue
            /// from 353.
            /// </summary>
            Dialog_WriteAs_Title,

            /// <summary>
            /// The nine Icon keys, from 353 to 361, are the only keys the static constructor adds
            /// to the image dictionary. No language dictionary adds text for them. What Text
            /// returns for one of them is decided inside LanguageDictionary, not here.
            /// </summary>
            Icon_AddRecord,
            Icon_Collapse,
            Icon_Delete,
            Icon_Erase,
            Icon_Expand,
            Icon_Import,
            Icon_Link,
            Icon_Properties,
            Icon_Tolerance,

            /// <summary>
            /// Each Icon key has a _ToolTip twin in the same order that goes into the language
            /// dictionaries instead. Each twin sits exactly nine values after its icon
            /// (Icon_AddRecord is 353, Icon_AddRecord_ToolTip is 362). That relation holds only
            /// while both blocks keep the same length and order.
            /// </summary>
            Icon_AddRecord_ToolTip,
            Icon_Collapse_ToolTip,
            Icon_Delete_ToolTip,
            Icon_Erase_ToolTip,
            Icon_Expand_ToolTip,
            Icon_Import_ToolTip,
            Icon_Link_ToolTip,
            Icon_Properties_ToolTip,
            Icon_Tolerance_ToolTip,

            /// <summary>
            /// GroupBox keys start at 371, and the Menu keys follow with no blank line, so the
            /// numbering runs through both groups. The ObservedDataSelector sub-keys name data
            /// categories such as yearly, monthly, flood, level and user values.
            /// </summary>
            GroupBox_AnalogPostSelector_Title,
            GroupBox_TargetPostSelector_Title,
            GroupBox_PostSelector_Title,
            GroupBox_ObservedDataSelector_Title,
            GroupBox_ObservedDataSelector_QYear,
            GroupBox_ObservedDataSelector_QMonth,
            GroupBox_ObservedDataSelector_QSpringFloodMax,
            GroupBox_ObservedDataSelector_QRainFloodMax,
            GroupBox_ObservedDataSelector_QMinFullForm,
            GroupBox_ObservedDataSelector_QDay,
            GroupBox_ObservedDataSelector_FloodAndRain,
            GroupBox_ObservedDataSelector_LevelsIce,
            GroupBox_ObservedDataSelector_LevelsYear,
            GroupBox_ObservedDataSelector_Custom,
            GroupBox_ProlongedDataSelector_Title,
            /// <summary>
            /// The menu hierarchy exists only in the names: Menu_Data, then Menu_Data_Rivers, then
            /// Menu_Data_Rivers_Add. The enum itself is flat, and Menu_Help_About ends the group at
            /// 420.
            /// </summary>
            Menu_File,
            Menu_File_Create,
            Menu_File_Open,
            Menu_File_Close,
            Menu_File_Import,
            Menu_File_Save,
            Menu_File_WriteAs,
            Menu_File_Export,
            Menu_File_Exit,
            Menu_Data,
            Menu_Data_Rivers,
            Menu_Data_Rivers_Add,
            Menu_Data_Rivers_Erase,
            Menu_Data_Rivers_ShowLinks,
            Menu_Data_Rivers_Properties,
            Menu_Data_HydroPosts,
            Menu_Data_HydroPosts_Add,
            Menu_Data_HydroPosts_Erase,
            Menu_Data_HydroPosts_Properties,
            Menu_Data_ObservedData,
            Menu_Data_ObservedData_Add,
            Menu_Data_ObservedData_Erase,
            Menu_Data_ProlongedData,
            Menu_Data_ProlongedData_DeleteAll,
            Menu_Evaluations,
            Menu_Evaluations_DataLineCount,
            Menu_Evaluations_CorrelationMatrix,
            Menu_Evaluations_DifferenceIntegralCurve,
            Menu_Evaluations_ProlongData,
            Menu_View,
            Menu_View_DataTolerance,
            Menu_View_Collapse,
            Menu_View_Expand,
            Menu_Help,
            Menu_Help_About,

            /// <summary>
            /// Message keys start at 421. Most messages built from a count end in ': ' in both
            /// languages, for example PostLoaded, RiverSkipped and ProlongedValueSavedCount.
            /// </summary>
            Message_CodeAlreadyExists,
            Message_CommonObservationPeriodIsTooShort,
            Message_CorrelationCoefficientIsTooLow,
            Message_PostCodeAlreadyExists,
            Message_DataNotDefined,
            Message_IncorrectPostCode,
            Message_IncorrectRiverCode,
            Message_IncorrectTerritoryCode,
            Message_IncorrectLandscapeZoneCode,
            Message_IncorrectAdmCode,
            Message_IncorrectDate,
            Message_IncorrectDateArableDetect,
            Message_IncorrectDateClose,
            Message_IncorrectDateOpen,
            Message_IncorrectDateReopening,
            /// <summary>
            /// The three ImpossibleEraseRiver keys separate three refusals: posts only, child
            /// rivers only, or both (Combo). Each has its own sentence, so a caller can report
            /// which condition blocked the erase.
            /// </summary>
            Message_ImpossibleEraseRiverCombo,
            Message_ImpossibleEraseRiverWithChildrenRiver,
            Message_ImpossibleEraseRiverWithPost,
            Message_NoCommonObservationPeriod,
            Message_NoExtraPeriod,
            Message_OneRecord,
            Message_PostIsTargetPost,
            Message_PostLoaded,
            Message_PostNewlyImported,
            Message_PostOverwrited,
            Message_PostSkipped,
            Message_PostWrong,
            Message_ProlongedValueSavedCount,
            Message_ProlongedValueFailedCount,
            Message_RiverHasGotNoLinks,
            Message_RiverLoaded,
            Message_RiverNewlyImported,
            Message_RiverOverwrited,
            Message_RiverSkipped,
            Message_RiverWrong,
            Message_TargetValueIsEmpty_Date,
            Message_TargetValueIsEmpty_Note,
            /// <summary>
            /// Message_UnableConvertValue is the generic parse failure. The _Suffix variants after
            /// it name the specific field, so one property dialog can report which entry could not
            /// be read as a number.
            /// </summary>
            Message_UnableConvertValue,
            Message_UnableConvertValue_ArableDensity,
            Message_UnableConvertValue_AreaTotal,
            Message_UnableConvertValue_AreaUSSR,
            Message_UnableConvertValue_AverageRiverSlope,
            Message_UnableConvertValue_AverageWatershedHeight,
            Message_UnableConvertValue_AverageWatershedSlope,
            Message_UnableConvertValue_DrainLandArea,
            Message_UnableConvertValue_DrainForestArea,
            Message_UnableConvertValue_GlaciationDensity,
            Message_UnableConvertValue_ForestDensity,
            Message_UnableConvertValue_LakeArea,
            Message_UnableConvertValue_LakeCount,
            Message_UnableConvertValue_LakeDensity,
            Message_UnableConvertValue_Latitude,
            Message_UnableConvertValue_Longitude,
            Message_UnableConvertValue_LengthTotal,
            Message_UnableConvertValue_LengthUSSR,
            Message_UnableConvertValue_MouthDistance,
            Message_UnableConvertValue_NullHeight,
            Message_UnableConvertValue_ParentRiverCount,
            Message_UnableConvertValue_ParentRiverLength,
            Message_UnableConvertValue_RiverBedNetworkDensity,
            Message_UnableConvertValue_SourceDistance,
            Message_UnableConvertValue_TundraDensity,
            Message_UnableConvertValue_WeightedRiverSlope,
            Message_UnableConvertValue_WetlandDensity,
            Message_SameOwnerCode,
            Message_YearAlreadyExists,

            /// <summary>
            /// RadioButton keys, from 487, reuse many DataGrid_Title suffixes (LevelYearMax,
            /// QMonth_01 and so on) but are separate members with different values. Their texts are
            /// the single-line forms of the column titles.
            /// </summary>
            RadioButton_IceThicknessMax,
            RadioButton_LevelAutumnIceDriftMax,
            RadioButton_LevelAutumnIceDriftMin,
            RadioButton_LevelGlaciationMax,
            RadioButton_LevelGlaciationMin,
            RadioButton_LevelIceHigh,
            RadioButton_LevelIceLow,
            RadioButton_LevelOpenWaterMax,
            RadioButton_LevelOpenWaterMin,
            RadioButton_LevelSpringIceDriftMax,
            RadioButton_LevelSpringIceDriftMin,
            RadioButton_LevelYearAverage,
            RadioButton_LevelYearMax,
            RadioButton_LevelYearMin,
            RadioButton_Q30DaysSummerMin,
            RadioButton_Q30DaysWinterMin,
            RadioButton_Q30DaysYearMin,
            RadioButton_QMomentSummerMin,
            RadioButton_QMomentWinterMin,
            RadioButton_QMomentYearMax,
            RadioButton_QMomentYearMin,
            RadioButton_QMonthSummerMinAverage,
            RadioButton_QMonthWinterMinAverage,
            RadioButton_QMonthYearMinAverage,
            RadioButton_QYearAverage,
            RadioButton_QMonth_01,
            RadioButton_QMonth_02,
            RadioButton_QMonth_03,
            RadioButton_QMonth_04,
            RadioButton_QMonth_05,
            RadioButton_QMonth_06,
            RadioButton_QMonth_07,
            RadioButton_QMonth_08,
            RadioButton_QMonth_09,
            RadioButton_QMonth_10,
            RadioButton_QMonth_11,
            RadioButton_QMonth_12,
            RadioButton_QRainFloodBefore,
            RadioButton_QRainFloodMomentMax,
            RadioButton_QRainFloodMaxAveragePerDay,
            RadioButton_QSpringFloodMomentMax,
            RadioButton_QSpringFloodMaxAveragePerDay,
            RadioButton_RainFloodRunoffDepth,
            RadioButton_RainFloodRunoffDepthBefore,
            RadioButton_SpringFloodRunoffDepth,
            RadioButton_UserValue_1,
            RadioButton_UserValue_2,
            RadioButton_UserValue_3,
            RadioButton_UserValue_4,
            RadioButton_UserValue_5,

            /// <summary>
            /// Tab_Header keys end the enum, from 537 to 547. A member appended after
            /// Tab_Header_AnalogPostList renumbers nothing.
            /// </summary>
            Tab_Header_UserValue,
            Tab_Header_QYear,
            Tab_Header_QMonth,
            Tab_Header_Flood,
            Tab_Header_Levels,
            Tab_Header_Rivers,
            Tab_Header_Posts,
            Tab_Header_ObservedData,
            Tab_Header_ProlongedData,
            Tab_Header_ProlongAction,
            Tab_Header_AnalogPostList
        }

        /// <summary>
        /// DesiredCapacity is public and not readonly, so any code can reassign it at run time. Its
        /// initializer runs before the static constructor body, so it already holds 3 while the
        /// dictionaries are being built.
        /// </summary>
        public static int DesiredCapacity = 3;

        // Текст и иконки для отображения на форме
        public static string CurrentLanguage = "ru";
        /// <summary>
        /// _dictionaries keeps the language dictionaries in the order ru, then en, and is assigned
        /// once at the end of the static constructor. readonly fixes the list reference but not its
        /// contents. Text takes the first entry whose Language matches, so if two dictionaries
        /// shared a code, the later one would never be reached.
        /// </summary>
        private static readonly List<LanguageDictionary> _dictionaries;
        /// <summary>
        /// _icons is filled before any text dictionary is built. If an image conversion throws, the
        /// constructor stops before either language exists.
        /// </summary>
        private static readonly ImageDictionary _icons;

        /// <summary> Возвращает текст, соответствующий текущему языку </summary>
        /// <param name="Key">Ключ типа словаря</param>
        public static string Text(Key Key)
        {
            // string.Empty is the fallback. When CurrentLanguage matches no dictionary, the loop
            // finds nothing and the caller gets an empty string rather than an exception. That
            // happens for 'de', and also for 'RU', because == on strings compares ordinally and
            // case-sensitively.
            var result = string.Empty;
            // The scan is linear over the two entries and reads CurrentLanguage on every
            // iteration. A change to that field therefore takes effect on the next call, while
            // strings already handed out keep the old language.
            foreach (var d in _dictionaries)
                if (d.Language == CurrentLanguage)
                {
                    // Only the matching dictionary is asked, and Text tries no other language.
                    // Trace for CurrentLanguage 'en': the first entry (ru) fails the test, the
                    // second matches, and en.Text(Key) becomes the result. What comes back for a
                    // key that dictionary never received is decided inside LanguageDictionary.
                    result = d.Text(Key);
                    break;
                }
            return result;
        }

        /// <summary> Возвращает рисунок, соответствующий заданному ключу </summary>
        /// <param name="Key">Ключ типа словаря</param>
        public static BitmapImage Picture(Key Key)
        {
            // The image lookup does not depend on CurrentLanguage, so every language gets the same
            // image for a key. For any key outside the nine Icon members, the result is whatever
            // ImageDictionary.Picture yields for an absent key.
            return _icons.Picture(Key);
        }

        /// <summary>
        /// Runs once per application domain, at the first access to any static member of Resource,
        /// after the two field initializers above. The readonly fields can be assigned only here.
        /// If anything in the body throws, such as an image conversion, the runtime wraps the error
        /// in TypeInitializationException, and every later access to Resource fails the same way.
        /// </summary>
        static Resource()
        {
            // Создать словарь иконок
                  // 1. Получить bitmap из ресурсов
                  // 2. Отформатировать для WPF
                  // 3. Найти в словаре в соответствии с ключом
                  // 4. Задать для него нужное изображение
                  BitmapImage img_addrecord = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.addrecord256, ImageConverter.Format.Png);
            // Each line reads one generated resource property and converts it with the same Png
            // format argument. All nine conversions run eagerly here, before any icon is
            // requested, so the first access to Resource pays for every image even if some are
            // never displayed.
            BitmapImage img_collapse = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.collapse256, ImageConverter.Format.Png);
            BitmapImage img_delete = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.delete256, ImageConverter.Format.Png);
            BitmapImage img_erase = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.erase256, ImageConverter.Format.Png);
            BitmapImage img_expand = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.expand256, ImageConverter.Format.Png);
            BitmapImage img_import = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.import256, ImageConverter.Format.Png);
            BitmapImage img_link = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.link256, ImageConverter.Format.Png);
            BitmapImage img_properties = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.properties256, ImageConverter.Format.Png);
            BitmapImage img_tolerance = ImageConverter.GetImageFromBitmap(HydroMasterWPF.Properties.Resources.tolerance256, ImageConverter.Format.Png);

            // The image dictionary is created only after all nine conversions have succeeded. Each
            // Icon key is then added exactly once, so behaviour on a repeated key never arises
            // here.
            _icons = new ImageDictionary();
            // Each image goes under the Icon key of the matching name. Every value has the same
            // BitmapImage type, so swapping two variables between these lines would compile and
            // silently swap the icons on screen.
            _icons.Add(Key.Icon_AddRecord, img_addrecord);
            _icons.Add(Key.Icon_Collapse, img_collapse);
            _icons.Add(Key.Icon_Delete, img_delete);
            _icons.Add(Key.Icon_Erase, img_erase);
            _icons.Add(Key.Icon_Expand, img_expand);
            _icons.Add(Key.Icon_Import, img_import);
            _icons.Add(Key.Icon_Link, img_link);
            _icons.Add(Key.Icon_Properties, img_properties);
            _icons.Add(Key.Icon_Tolerance, img_tolerance);

            // Создать словари текста для разных языков
            var ru = new LanguageDictionary("ru");
            // Application_Name has the identical literal in both language dictionaries, so the
            // value does not change when CurrentLanguage changes.
            ru.Add(Key.Application_Name, "HydroMaster");
            ru.Add(Key.Button_Conditions, "Условия подбора аналогов");
            ru.Add(Key.Button_Conditions_ToolTip, "Задать новые пороговые значения для подбора постов-аналогов");
            ru.Add(Key.Button_SaveProlongedValues, "Сохранить");
            // The \n in this tooltip splits it over two lines in Russian. The English text for the
            // same key has no break, so the tooltip shape can differ between languages.
            ru.Add(Key.Button_SaveProlongedValues_ToolTip, "Сохранить восстановленные значения\nв базе данных");
            ru.Add(Key.Button_Select_ToolTipActive, "Выбрать тип\nвосстановленных данных");
            // From here the column titles embed \n at chosen points, so the number of line breaks
            // sets how many lines a header uses. For example, IceThicknessMax spans three lines in
            // Russian and two in English.
            ru.Add(Key.DataGrid_Title_Date, "Дата");
            ru.Add(Key.DataGrid_Title_DateMonthOnly, "Дата,\nтолько месяц");
            ru.Add(Key.DataGrid_Title_Day, "День");
            ru.Add(Key.DataGrid_Title_Error, "Погрешность,\nабс.ед.");
            ru.Add(Key.DataGrid_Title_ErrorPercent, "Погрешность, %");
            ru.Add(Key.DataGrid_Title_IceThicknessMax, "Наибольшая\nтолщина\nльда, см");
            ru.Add(Key.DataGrid_Title_LevelAutumnIceDriftMax, "Максимальный\nуровень периода\nосеннего ледохода, см");
            ru.Add(Key.DataGrid_Title_LevelAutumnIceDriftMin, "Минимальный\nуровень периода\nосеннего ледохода, см");
            ru.Add(Key.DataGrid_Title_LevelGlaciationMax, "Максимальный\nуровень периода\nледостава, см");
            ru.Add(Key.DataGrid_Title_LevelGlaciationMin, "Минимальный\nуровень периода\nледостава, см");
            ru.Add(Key.DataGrid_Title_LevelIceHigh, "Уровень\nвысокой подвижки\nльда, см");
            ru.Add(Key.DataGrid_Title_LevelIceLow, "Уровень\nнизкой подвижки\nльда, см");
            ru.Add(Key.DataGrid_Title_LevelOpenWaterMax, "Максимальный\nуровень периода\nоткрытого русла, см");
            ru.Add(Key.DataGrid_Title_LevelOpenWaterMin, "Минимальный\nуровень периола\nоткрытого русла, см");
            ru.Add(Key.DataGrid_Title_LevelSpringIceDriftMax, "Максимальный\nуровень периода\nвесеннего ледохода, см");
            ru.Add(Key.DataGrid_Title_LevelSpringIceDriftMax_Date, "Дата максимального\nуровня периода\nвесеннего ледохода");
            ru.Add(Key.DataGrid_Title_LevelSpringIceDriftMin, "Минимальный\nуровень периода\nвесеннего ледохода, см");
            ru.Add(Key.DataGrid_Title_LevelYearAverage, "Среднегодовой\nуровень, см");
            ru.Add(Key.DataGrid_Title_LevelYearMax, "Максимальный\nуровень в году, см");
            ru.Add(Key.DataGrid_Title_LevelYearMax_Date, "Дата\nмаксимального\nуровня в году");
            ru.Add(Key.DataGrid_Title_LevelYearMin, "Минимальный\nуровень в году, см");
            ru.Add(Key.DataGrid_Title_QDaysCount, "Количество дней в году\nс наблюдениями");
            // The month titles are Roman numerals and read the same in the English block below.
            // Each month still needs its own Add per language, because nothing derives the numeral
            // from the key.
            ru.Add(Key.DataGrid_Title_QMonth_01, "I");
            ru.Add(Key.DataGrid_Title_QMonth_02, "II");
            ru.Add(Key.DataGrid_Title_QMonth_03, "III");
            ru.Add(Key.DataGrid_Title_QMonth_04, "IV");
            ru.Add(Key.DataGrid_Title_QMonth_05, "V");
            ru.Add(Key.DataGrid_Title_QMonth_06, "VI");
            ru.Add(Key.DataGrid_Title_QMonth_07, "VII");
            ru.Add(Key.DataGrid_Title_QMonth_08, "VIII");
            ru.Add(Key.DataGrid_Title_QMonth_09, "IX");
            ru.Add(Key.DataGrid_Title_QMonth_10, "X");
            ru.Add(Key.DataGrid_Title_QMonth_11, "XI");
            ru.Add(Key.DataGrid_Title_QMonth_12, "XII");
            ru.Add(Key.DataGrid_Title_Note, "Примечание");
            // The discharge titles carry their unit in the text itself. Changing the unit
            // therefore means editing every language's string; there is no unit key to change
            // instead.
            ru.Add(Key.DataGrid_Title_Q30DaysSummerMin, "Наименьший 30-суточный\nрасход за летнюю межень,\nкуб.м/с");
            ru.Add(Key.DataGrid_Title_Q30DaysWinterMin, "Наименьший 30-суточный\nрасход за зимнюю межень,\nкуб.м/с");
            ru.Add(Key.DataGrid_Title_Q30DaysYearMin, "Наименьший в году\n30-суточный расход,\nкуб.м/с");
            ru.Add(Key.DataGrid_Title_QMomentSummerMin, "Наименьший срочный\nрасход за летнюю межень,\nкуб.м/с");
            ru.Add(Key.DataGrid_Title_QMomentWinterMin, "Наименьший срочный\nрасход за зимнюю межень,\nкуб.м/с");
            ru.Add(Key.DataGrid_Title_QMomentYearMax, "Максимальный в году\nсрочный расход,\nкуб.м/сек");
            ru.Add(Key.DataGrid_Title_QMomentYearMin, "Минимальный в году\nсрочный расход,\nкуб.м/сек");
            ru.Add(Key.DataGrid_Title_QMonthSummerMinAverage, "Наименьший среднемесячный\nрасход за летнюю межень,\nкуб.м/с");
            ru.Add(Key.DataGrid_Title_QMonthWinterMinAverage, "Наименьший среднемесячный\nрасход за зимнюю межень,\nкуб.м/с");
            ru.Add(Key.DataGrid_Title_QMonthYearMinAverage, "Наименьший среднемесячный\nрасход за год,\nкуб.м/с");
            ru.Add(Key.DataGrid_Title_QRainFloodBefore, "Предпаводковый\nрасход, куб.м/с");
            ru.Add(Key.DataGrid_Title_QRainFloodBefore_Date, "Дата\nпредпаводкового\nрасхода");
            ru.Add(Key.DataGrid_Title_QRainFlood_End_Date, "Дата\nокончания\nпаводка");
            ru.Add(Key.DataGrid_Title_QRainFloodMomentMax, "Максимальный срочный\nрасход дождевых\nпаводков, куб.м/сек");
            ru.Add(Key.DataGrid_Title_QRainFloodMaxAveragePerDay, "Максимальный расход\nдождевых паводков среднесуточный,\nкуб.м/сек");
            ru.Add(Key.DataGrid_Title_QSpringFloodMomentMax, "Максимальный срочный\nрасход в весеннее\nполоводье, куб.м/сек");
            ru.Add(Key.DataGrid_Title_QSpringFloodMaxAveragePerDay, "Максимальный расход\nвесеннего половодья\nсреднесуточный, куб.м/сек");
            ru.Add(Key.DataGrid_Title_QYearAverage, "Среднегодовой расход,\nкуб.м/сек");
            ru.Add(Key.DataGrid_Title_RainFloodFadingDuration, "Спад\nпаводка,\nдни");
            ru.Add(Key.DataGrid_Title_RainFloodRaiseDuration, "Подъем\nпаводка,\nдни");
            ru.Add(Key.DataGrid_Title_RainFloodRunoffDepth, "Слой стока за\nдождевой паводок,\nмм");
            ru.Add(Key.DataGrid_Title_RainFloodRunoffDepthBefore, "Слой стока\nдо пика\nпаводка, мм");
            ru.Add(Key.DataGrid_Title_SpringFloodEnd_Date, "Дата окончания\nвесеннего\nполоводья");
            ru.Add(Key.DataGrid_Title_SpringFloodStart_Date, "Дата начала\nвесеннего\nполоводья");
            ru.Add(Key.DataGrid_Title_SpringFloodDuration, "Продолжительность\nполоводья, дни");
            ru.Add(Key.DataGrid_Title_SpringFloodRunoffDepth, "Слой стока\nвесеннего\nполоводья, мм");
            // Both strings and numbers show their type in the header text, so a header alone tells
            // the user which of the eight user columns accepts free text.
            ru.Add(Key.DataGrid_Title_UserString_1, "Пользовательское\nзначение 1, строка");
            ru.Add(Key.DataGrid_Title_UserString_2, "Пользовательское\nзначение 2, строка");
            ru.Add(Key.DataGrid_Title_UserString_3, "Пользовательское\nзначение 3, строка");
            ru.Add(Key.DataGrid_Title_UserValue_1, "Пользовательское\nзначение 1, число");
            ru.Add(Key.DataGrid_Title_UserValue_2, "Пользовательское\nзначение 2, число");
            ru.Add(Key.DataGrid_Title_UserValue_3, "Пользовательское\nзначение 3, число");
            ru.Add(Key.DataGrid_Title_UserValue_4, "Пользовательское\nзначение 4, число");
            ru.Add(Key.DataGrid_Title_UserValue_5, "Пользовательское\nзначение 5, число");
            ru.Add(Key.DataGrid_Title_Year, "Год");
            // These two texts are sentences over three lines rather than titles. Each has an
            // English counterpart over two lines.
            ru.Add(Key.DataGrid_Tooltip_RainFloodDurationWrong, "Длительность паводка\nне совпадает с разницей\nдат его начала-конца");
            ru.Add(Key.DataGrid_Tooltip_SpringFloodDurationWrong, "Длительность половодья\nне совпадает с разницей\nдат его начала-конца");

            // The second group of column titles starts here. The order of Add calls follows the
            // enum only roughly, and it has no effect on any Key's numeric value.
            ru.Add(Key.DataGrid_Title_Selected, "Выбор");
            ru.Add(Key.DataGrid_Title_ChildrenPostCount, "Количество постов\nна водном объекте");
            ru.Add(Key.DataGrid_Title_ChildrenRiverCount, "Количество дочерних\nводных объектов");
            ru.Add(Key.DataGrid_Title_Code, "Код ГВК");
            ru.Add(Key.DataGrid_Title_RiverName, "Наименование\nводного объекта");
            ru.Add(Key.DataGrid_Title_Type, "Тип");
            ru.Add(Key.DataGrid_Title_AreaTotal, "Площадь\nводосбора, кв.км");
            ru.Add(Key.DataGrid_Title_LengthTotal, "Длина, км");
            ru.Add(Key.DataGrid_Title_OwnerCode, "Код ГВК\nприемника");
            ru.Add(Key.DataGrid_Title_MouthDistance, "Расстояние от\nустья приемника, км");
            ru.Add(Key.DataGrid_Title_ParentRiverCount, "Количество\nпритоков");
            ru.Add(Key.DataGrid_Title_ParentRiverLength, "Длина\nпритоков, км");
            ru.Add(Key.DataGrid_Title_LakeCount, "Количество\nозер");
            ru.Add(Key.DataGrid_Title_LakeArea, "Площадь\nозер, кв.км");


            // Post-table titles. RiverOwnerCode and OwnerCode in the river group above have
            // different Russian texts although both refer to a code, and each key keeps its own
            // entry.
            ru.Add(Key.DataGrid_Title_PostCode, "Код поста\nнаблюдения");
            ru.Add(Key.DataGrid_Title_PostName, "Наименование\nпоста наблюдения");
            ru.Add(Key.DataGrid_Title_RiverOwnerCode, "Код ГВК\nводного\nобъекта");
            ru.Add(Key.DataGrid_Title_MouthDistanceToPost, "Расстояние от\nустья до поста,\nкм");
            ru.Add(Key.DataGrid_Title_SourceDistanceToPost, "Расстояние от\nистока до поста,\nкм");
            ru.Add(Key.DataGrid_Title_DrainageArea, "Площадь\nводосбора,\nкв.км");
            ru.Add(Key.DataGrid_Title_OpenDate, "Дата\nоткрытия");
            ru.Add(Key.DataGrid_Title_CloseDate, "Дата\nзакрытия");
            ru.Add(Key.DataGrid_Title_ObservedDataRecordCount, "Количество лет\nнаблюдения");
            ru.Add(Key.DataGrid_Title_NullHeight, "Высота <0>\nпоста, м");
            ru.Add(Key.DataGrid_Title_AverageWatershedHeight, "Средняя высота\nводосбора,\nм");
            ru.Add(Key.DataGrid_Title_AverageWatershedSlope, "Средний уклон\nводосбора,\nпромилле");
            ru.Add(Key.DataGrid_Title_ObservationPeriod, "Период\nнаблюдений");

            // DataGrid_ToolTip texts here end in ': ', so a value appended to them reads, for
            // example, 'Совместный период наблюдений (лет): 15'.
            ru.Add(Key.DataGrid_Title_DataLineCount, "Длина ряда");
            ru.Add(Key.DataGrid_ToolTip_CorrelationCoefficient, "Коэффициент корреляции: ");
            ru.Add(Key.DataGrid_ToolTip_CommonObservationPeriod, "Совместный период наблюдений (лет): ");
            ru.Add(Key.DataGrid_Title_Ki, "Модульный\nкоэффициент, Ki");
            ru.Add(Key.DataGrid_Title_KiMinus1, "Ki - 1");
            // The Σ and σ symbols in these texts are ordinary characters in the compiled strings.
            // The source file's encoding must preserve them for the displayed text to stay intact.
            ru.Add(Key.DataGrid_Title_SumKiMinus1, "Σ(Ki -1)");
            ru.Add(Key.DataGrid_Title_SumKiMinus1Cv, "Σ(Ki -1)/Cv");
            ru.Add(Key.DataGrid_Title_PropertyName, "Характеристика");
            ru.Add(Key.DataGrid_Title_SimpleValue, "Значение");
            ru.Add(Key.DataGrid_PropertyName_TotalCount, "Общее количество значений");
            ru.Add(Key.DataGrid_PropertyName_EvaluationCount, "Количество значений для вычислений");
            // ExtraPeriod, CommonObservationPeriod and the count captions contain \n, while
            // Average and Cv do not. Rows captioned with them therefore span different numbers of
            // lines.
            ru.Add(Key.DataGrid_PropertyName_ExtraPeriod, "Можно\nвосстановить,\nлет");
            ru.Add(Key.DataGrid_PropertyName_Average, "Среднее значение характеристики");
            ru.Add(Key.DataGrid_PropertyName_Cv, "Коэффициент вариации ряда данных");
            ru.Add(Key.DataGrid_PropertyName_CommonObservationPeriod, "Совместный\nпериод\nнаблюдения, лет");
            ru.Add(Key.DataGrid_PropertyName_TargetValueCount, "Количество значений\nисходного ряда");
            ru.Add(Key.DataGrid_PropertyName_ProlongedValueCount, "Количество\nвосстановленных значений");
            ru.Add(Key.DataGrid_PropertyName_R, "Коэффициент\nкорреляции, R");
            ru.Add(Key.DataGrid_PropertyName_Sigma_R, "Погрешность коэффициента\nкорреляции, σR");
            ru.Add(Key.DataGrid_PropertyName_a, "Коэффициент регрессии, a");
            ru.Add(Key.DataGrid_PropertyName_Sigma_a, "Погрешность коэффициента\nрегрессии, σa");
            ru.Add(Key.DataGrid_PropertyName_b, "Свободный член, b");
            ru.Add(Key.DataGrid_PropertyName_RegressionEquation, "Уравнение\nрегресcии");
            ru.Add(Key.DataGrid_PropertyName_TargetObservedAverage, "Среднее значение\nисходного ряда");
            ru.Add(Key.DataGrid_PropertyName_TargetProlongedAverage, "Среднее значение\nвосстановленного ряда");
            ru.Add(Key.DataGrid_PropertyName_FisherCoefficient, "Критерий Фишера");
            ru.Add(Key.DataGrid_PropertyName_StudentCoefficient, "Критерий Стьюдента");
            ru.Add(Key.DataGrid_Title_AnalogPostCode, "Код\nпоста-\nаналога");
            ru.Add(Key.DataGrid_Title_AnalogPostValue, "Значение\nпоста-\nаналога");
            ru.Add(Key.DataGrid_Title_TargetPostValue, "Наблюденное\nзначение\nцелевого\nпоста");
            ru.Add(Key.DataGrid_Title_ComparsionYearSelected, "Выбор\nсовместного\nпериода\nнаблюдений");
            ru.Add(Key.DataGrid_Title_ProlongSelected, "Необходимость\nвосстанавления");
            ru.Add(Key.DataGrid_Title_ProlongedValue, "Восстановленное\nзначение\nс учетом\nпоправки");


            ru.Add(Key.Dialog_About_Content1, "HydroMaster, (c) Иванов И.И., 2025.");
            // The About dialog text is split into two content keys and a title. Each is a fixed
            // literal with no value appended.
            ru.Add(Key.Dialog_About_Content2, "База гидрологических данных");
            ru.Add(Key.Dialog_About_Title, "О программе...");
            // Trace with the name rivers: Content1 'База данных ' + 'rivers' + Content2 ' была
            // изменена.' gives 'База данных rivers была изменена.'. Content3 holds the question as
            // a separate string.
            ru.Add(Key.Dialog_Confirm_Content1, "База данных ");
            ru.Add(Key.Dialog_Confirm_Content2, " была изменена.");
            ru.Add(Key.Dialog_Confirm_Content3, "Вы хотите сохранить изменения?");
            ru.Add(Key.Dialog_CorrelationMatrix_Title, "Матрица корреляции");
            ru.Add(Key.Dialog_CreateNewDatabase_Title, "Создание новой базы данных");
            ru.Add(Key.Dialog_CreateNewDatabase_Content, "Название новой базы данных:");
            ru.Add(Key.Dialog_DataTolerance_Title, "Точность отображения данных");
            ru.Add(Key.Dialog_DataTolerance_Content, "Разрядность вещественных чисел:");
            ru.Add(Key.Dialog_DeleteAllProlongedData_Title, "Удаление восстановленных рядов данных");
            ru.Add(Key.Dialog_DeleteAllProlongedData_Content1, "Вы действительно хотите удалить восстановленные ряды данных?");
            ru.Add(Key.Dialog_DifferenceIntegralCurve_Title, "Разностная интегральная кривая");
            ru.Add(Key.Dialog_EraseObservedDataRecords_Title, "Удаление наблюденных данных");
            // Content1 and Content4 end with 'за ' and Content5 begins with a space. A value
            // placed between Content4 and Content5 therefore yields one sentence with single
            // spaces on both sides.
            ru.Add(Key.Dialog_EraseObservedDataRecords_Content1, "Вы действительно хотите удалить все наблюденные данные за ");
            ru.Add(Key.Dialog_EraseObservedDataRecords_Content2, "Количество выбранных лет наблюденных данных: ");
            ru.Add(Key.Dialog_EraseObservedDataRecords_Content3, "Вы действительно хотите удалить их?");
            ru.Add(Key.Dialog_EraseObservedDataRecords_Content4, "Наблюденные данные за ");
            ru.Add(Key.Dialog_EraseObservedDataRecords_Content5, " год удалены");
            ru.Add(Key.Dialog_EraseObservedDataRecords_Content6, "Количество удаленных лет наблюденных данных: ");
            ru.Add(Key.Dialog_EraseObservedDataRecords_Content7, "Не удалось удалить наблюденные данные");
            ru.Add(Key.Dialog_ErasePosts_Title, "Удаление поста наблюдения");
            // Post erase texts: Content1 ends in a space before the post, Content2 and Content6
            // end in ': ' before a count, and Content5 starts with a space after the post.
            ru.Add(Key.Dialog_ErasePosts_Content1, "Вы действительно хотите удалить пост наблюдения ");
            ru.Add(Key.Dialog_ErasePosts_Content2, "Количество выбранных постов наблюдения: ");
            ru.Add(Key.Dialog_ErasePosts_Content3, "Вы действительно хотите удалить их?");
            ru.Add(Key.Dialog_ErasePosts_Content4, "Пост наблюдения ");
            ru.Add(Key.Dialog_ErasePosts_Content5, " удален");
            ru.Add(Key.Dialog_ErasePosts_Content6, "Количество удаленных постов наблюдения: ");
            ru.Add(Key.Dialog_ErasePosts_Content7, "Не удалось удалить посты наблюдения");
            ru.Add(Key.Dialog_EraseRivers_Title, "Удаление водного объекта");
            ru.Add(Key.Dialog_EraseRivers_Content1, "Вы действительно хотите удалить водный объект ");
            ru.Add(Key.Dialog_EraseRivers_Content2, "Количество выбранных водных объектов: ");
            ru.Add(Key.Dialog_EraseRivers_Content3, "Вы действительно хотите удалить их?");
            // Content4 ends with 'только ', leaving room for the number of erasable rivers.
            // Content5 asks about a single river ('его'), the case where one river remains.
            ru.Add(Key.Dialog_EraseRivers_Content4, "Из выбранных водных объектов можно удалить только ");
            ru.Add(Key.Dialog_EraseRivers_Content5, "Вы действительно хотите удалить его?");
            ru.Add(Key.Dialog_EraseRivers_Content6, "Водный объект ");
            ru.Add(Key.Dialog_EraseRivers_Content7, " удален");
            ru.Add(Key.Dialog_EraseRivers_Content8, "Количество удаленных водных объектов: ");
            ru.Add(Key.Dialog_EraseRivers_Content9, "Не удалось удалить водные объекты");
            // The export texts in Russian repeat the full verb phrase for each option, so each
            // radio choice reads as a full sentence on its own.
            ru.Add(Key.Dialog_ExportHCDSettings_Title, "Настройки экспорта в формат HCD");
            ru.Add(Key.Dialog_ExportHCDSettings_PostHeader, "Посты наблюдения");
            ru.Add(Key.Dialog_ExportHCDSettings_AllPosts, "Экспортировать все посты наблюдения");
            ru.Add(Key.Dialog_ExportHCDSettings_SelectedPosts, "Экспортировать только выбранные посты наблюдения");
            ru.Add(Key.Dialog_ExportHCDSettings_RiverHeader, "Водные объекты");
            ru.Add(Key.Dialog_ExportHCDSettings_AllRivers, "Экспортировать все водные объекты");
            ru.Add(Key.Dialog_ExportHCDSettings_SelectedRivers, "Экспортировать только выбранные водные объекты");
            ru.Add(Key.Dialog_ExportHCDSettings_DependentRivers, "Экспортировать только зависимые водные объекты");
            ru.Add(Key.Dialog_ExportHCDSettings_YearHeader, "Ряды данных");
            ru.Add(Key.Dialog_ExportHCDSettings_AllYears, "Все ряды данных");
            ru.Add(Key.Dialog_ExportHCDSettings_SelectedYears, "Выбранный диапазон");
            ru.Add(Key.Dialog_ExportHCDSettings_StartYear, "Начальный год диапазона: ");
            ru.Add(Key.Dialog_ExportHCDSettings_FinishYear, "Конечный год диапазона: ");
            ru.Add(Key.Dialog_ExportHCDSettings_IncludeProlongedData, "Экспортировать восстановленные ряды данных");
            ru.Add(Key.Dialog_FindDataType_Title, "Длина ряда по выбранной характеристике");
            ru.Add(Key.Dialog_HydroDataBaseSettings_Title, "Свойства базы данных");
            // These three threshold labels end in ':' with no trailing space, unlike the
            // PostProperties labels, which end in ': '.
            ru.Add(Key.Dialog_HydroDataBaseSettings_MinR, "Минимальный коэффициент корреляции:");
            ru.Add(Key.Dialog_HydroDataBaseSettings_MinCommonPeriod, "Минимальный период совместных наблюдений:");
            ru.Add(Key.Dialog_HydroDataBaseSettings_MaxRelativeError, "Максимальная относительная погрешность, %:");
            ru.Add(Key.Dialog_HydroDataBaseSettings_DataBaseName, "Название базы данных:");
            ru.Add(Key.Dialog_HydroDataBaseSettings_GroupBoxHeader, "Условия восстановления рядов данных");
            ru.Add(Key.Dialog_ImportHCDSettings_Title, "Настройки импорта из формата HCD");
            ru.Add(Key.Dialog_ImportHCDSettings_Header, "Настройки");
            ru.Add(Key.Dialog_ImportHCDSettings_InvalidCodeHeader, "Объекты с неправильным кодом ГВК");
            ru.Add(Key.Dialog_ImportHCDSettings_InvalidCodeAdd, "Все равно добавлять");
            ru.Add(Key.Dialog_ImportHCDSettings_InvalidCodeSkip, "Игнорировать");
            ru.Add(Key.Dialog_ImportHCDSettings_OverwriteImportData, "Перезаписывать существующие данные");
            ru.Add(Key.Dialog_ImportHCDSettings_OverwriteAdditionalTables, "Перезаписывать данные из кратких форм в полные");
            ru.Add(Key.Dialog_ImportHCDSettings_ImportProlongedData, "Импортировать восстановленные ряды данных");
            ru.Add(Key.Dialog_NewObservedData_Title, "Новый ряд наблюденных данных");
            ru.Add(Key.Dialog_NewObservedData_Content, "Год наблюдения:");
            // Dialog_Open_Content_UnableToRead ends in ': ', so the file name appended after it
            // reads as 'Не удалось прочитать файл: ' followed by the name.
            ru.Add(Key.Dialog_Open_Title, "Открыть файл с базой данных");
            ru.Add(Key.Dialog_Open_Content_UnableToRead, "Не удалось прочитать файл: ");
            ru.Add(Key.Dialog_PostProperties_Title, "Свойства поста наблюдения");
            // PostProperties labels end in ': ' and often include a unit. The three date labels
            // spell the pattern as ГГГГ.ММ.ДД, the Russian letters for year, month and day.
            ru.Add(Key.Dialog_PostProperties_Code, "Код поста наблюдения: ");
            ru.Add(Key.Dialog_PostProperties_PostName, "Наименование поста наблюдения: ");
            ru.Add(Key.Dialog_PostProperties_OwnerCode, "Код водного объекта: ");
            ru.Add(Key.Dialog_PostProperties_MouthDistance, "Расстояние до устья, км: ");
            ru.Add(Key.Dialog_PostProperties_SourceDistance, "Расстояние до истока, км: ");
            ru.Add(Key.Dialog_PostProperties_Latitude, "Широта, десятичные гр.: ");
            ru.Add(Key.Dialog_PostProperties_Longitude, "Долгота, десятичные гр.: ");
            ru.Add(Key.Dialog_PostProperties_TerritoryCode, "Код территории: ");
            ru.Add(Key.Dialog_PostProperties_LandscapeZoneCode, "Код ландшафтной зоны: ");
            ru.Add(Key.Dialog_PostProperties_DrainageArea, "Площадь водосбора, кв.км: ");
            ru.Add(Key.Dialog_PostProperties_NullHeight, "Высота <нуля> поста, м: ");
            ru.Add(Key.Dialog_PostProperties_HeightSystemCode, "Код системы высот: ");
            ru.Add(Key.Dialog_PostProperties_OpenDate, "Дата открытия ГГГГ.ММ.ДД: ");
            ru.Add(Key.Dialog_PostProperties_CloseDate, "Дата закрытия ГГГГ.ММ.ДД: ");
            ru.Add(Key.Dialog_PostProperties_ReopeningDate, "Дата повторного открытия ГГГГ.ММ.ДД: ");
            ru.Add(Key.Dialog_PostProperties_AdmCode, "Административный код: ");
            ru.Add(Key.Dialog_PostProperties_UGMSCode, "Код УГМС: ");
            ru.Add(Key.Dialog_PostProperties_CategoryCode, "Код разряда поста наблюдения: ");
            ru.Add(Key.Dialog_PostProperties_TypeCode, "Код типа поста наблюдения: ");
            ru.Add(Key.Dialog_PostProperties_DepartmentCode, "Код вида наблюдательного подразделения: ");
            ru.Add(Key.Dialog_PostProperties_DepartmentName, "Наименование наблюдательного подразделения: ");
            ru.Add(Key.Dialog_PostProperties_AverageWatershedHeight, "Средняя высота водосбора, м: ");
            ru.Add(Key.Dialog_PostProperties_AverageWatershedSlope, "Средний уклон водосбора, промилле: ");
            ru.Add(Key.Dialog_PostProperties_RiverBedNetworkDensity, "Густота русловой сети, км/кв.км: ");
            ru.Add(Key.Dialog_PostProperties_LakeDensity, "Озерность, %: ");
            ru.Add(Key.Dialog_PostProperties_WetlandDensity, "Заболоченность, %: ");
            ru.Add(Key.Dialog_PostProperties_ForestDensity, "Залесенность, %: ");
            ru.Add(Key.Dialog_PostProperties_ArableDensity, "Распаханность, %: ");
            ru.Add(Key.Dialog_PostProperties_GlaciationDensity, "Оледенение, %: ");
            ru.Add(Key.Dialog_PostProperties_DrainLandArea, "Площадь осушенных земель, кв.км: ");
            ru.Add(Key.Dialog_PostProperties_DrainForestArea, "Площадь осушенных лесов, кв.км: ");
            ru.Add(Key.Dialog_PostProperties_TundraDensity, "Площадь тундры, %: ");
            ru.Add(Key.Dialog_PostProperties_ArableDetectYear, "Год определения распаханности: ");
            ru.Add(Key.Dialog_PostProperties_AverageRiverSlope, "Средний уклон водотока, промилле: ");
            ru.Add(Key.Dialog_PostProperties_WeightedRiverSlope, "Средневзвешенный уклон водотока, промилле: ");
            ru.Add(Key.Dialog_PostProperties_Tab_Common, "Наименование");
            ru.Add(Key.Dialog_PostProperties_Tab_Adm, "Административная принадлежность");
            ru.Add(Key.Dialog_PostProperties_Tab_NatureProperties, "Физические характеристики");
            ru.Add(Key.Dialog_PostProperties_Tab_AreaDistribution, "Распределение земель");
            ru.Add(Key.Dialog_ProlongData_Title, "Восстановление ряда данных");
            // The daily-discharge dialog title ends with 'за ', so the value appended after it
            // completes the phrase.
            ru.Add(Key.Dialog_QDayDataGrid_Title, "Суточные расходы воды за ");
            ru.Add(Key.Dialog_RewriteProlongedData_Title, "Восстановленные значения");
            // Joined in order with code 12345, bounds A and B and count 20, the six Rewrite
            // fragments give a three-line message. The lines are 'Пост наблюдения 12345', then
            // 'уже содержит восстановленные значения', then '(c A по B, количество значений: 20)'
            // followed by a final line with the question.
            ru.Add(Key.Dialog_RewriteProlongedData_Content1, "Пост наблюдения ");
            ru.Add(Key.Dialog_RewriteProlongedData_Content2, "\nуже содержит восстановленные значения");
            ru.Add(Key.Dialog_RewriteProlongedData_Content3, "\n(c ");
            ru.Add(Key.Dialog_RewriteProlongedData_Content4, " по ");
            ru.Add(Key.Dialog_RewriteProlongedData_Content5, ", количество значений: ");
            ru.Add(Key.Dialog_RewriteProlongedData_Content6, ")\nВы хотите перезаписать их?");
            ru.Add(Key.Dialog_RiverLinks_Title, "Зависимости водного объекта");
            ru.Add(Key.Dialog_RiverLinks_ChildrenRiversHeader, "Дочерние водные объекты");
            ru.Add(Key.Dialog_RiverLinks_ChildrenPostsHeader, "Посты наблюдения");
            // The RiverLinks texts are added in a different order from the enum (NoChildrenPosts
            // before NoChildrenRivers). The order of Add calls does not affect any Key value.
            ru.Add(Key.Dialog_RiverLinks_NoChildrenPosts, "На водном объекте нет постов наблюдения");
            ru.Add(Key.Dialog_RiverLinks_ChildrenPostsCount, "Количество зависимых постов наблюдения: ");
            ru.Add(Key.Dialog_RiverLinks_NoChildrenRivers, "У водного объекта нет дочерних водных объектов");
            ru.Add(Key.Dialog_RiverLinks_ChildrenRiversCount, "Количество зависимых водных объектов: ");
            ru.Add(Key.Dialog_RiverLinks_RiverName, "Водный объект: ");
            ru.Add(Key.Dialog_RiverProperties_Title, "Свойства водного объекта");
            ru.Add(Key.Dialog_RiverProperties_ChildrenPostCount, "Количество водных постов: ");
            ru.Add(Key.Dialog_RiverProperties_Code, "Код ГВК: ");
            ru.Add(Key.Dialog_RiverProperties_RiverName, "Наименование: ");
            ru.Add(Key.Dialog_RiverProperties_Type, "Тип: ");
            ru.Add(Key.Dialog_RiverProperties_OwnerCode, "Код ГВК объекта-приемника: ");
            ru.Add(Key.Dialog_RiverProperties_MouthDistance, "Расстояние от устья объекта-приемника, км: ");
            ru.Add(Key.Dialog_RiverProperties_AreaTotal, "Общая площадь водосбора, кв.км: ");
            ru.Add(Key.Dialog_RiverProperties_AreaUSSR, "Площадь водосбора в пределах СССР, кв.км: ");
            ru.Add(Key.Dialog_RiverProperties_LengthTotal, "Общая длина, км: ");
            ru.Add(Key.Dialog_RiverProperties_LengthUSSR, "Длина в пределах СССР, км: ");
            ru.Add(Key.Dialog_RiverProperties_ParentRiverCount, "Количество притоков: ");
            ru.Add(Key.Dialog_RiverProperties_ParentRiverLength, "Общая длина притоков: ");
            ru.Add(Key.Dialog_RiverProperties_LakeCount, "Количество озер: ");
            ru.Add(Key.Dialog_RiverProperties_LakeArea, "Общая площадь озер, кв.км: ");
            ru.Add(Key.Dialog_RiverProperties_ExtendedProperty, "Произвольная характеристика: ");
            ru.Add(Key.Dialog_RiverProperties_NaturalResourceMinistryName, "Наименование по классификации МПР: ");
            // SuccessfullySaved ends in ':' with no space, while UnableToSave is a complete
            // sentence ending in a full stop.
            ru.Add(Key.Dialog_Save_Content_SuccessfullySaved, "Файл базы данных успешно сохранен:");
            ru.Add(Key.Dialog_Save_Content_UnableToSave, "Не удалось сохранить файл базы данных.");
            ru.Add(Key.Dialog_SelectAnalogPost_Title, "Выбор поста наблюдения");
            ru.Add(Key.Dialog_SelectAnalogPost_Auto, "Автоподбор");
            ru.Add(Key.Dialog_SelectPost_Title, "Выбор постов наблюдения");
            ru.Add(Key.Dialog_SelectPost_Header, "Посты наблюдения для расчетов");
            ru.Add(Key.Dialog_SelectPost_AllPosts, "Все посты наблюдения");
            ru.Add(Key.Dialog_SelectPost_SelectedPosts, "Выбранные посты наблюдения");
            // With 12 posts, TotalStart + 12 + TotalEnd gives ' (всего: 12)'. The closing bracket
            // is its own entry, so translations can reorder text around the number.
            ru.Add(Key.Dialog_SelectPost_TotalStart, " (всего: ");
            ru.Add(Key.Dialog_SelectPost_TotalEnd, ")");
            ru.Add(Key.Dialog_SelectHydroDataType_Title, "Выбор типа гидрологических данных");
            ru.Add(Key.Dialog_SelectNote_Header, "Тип происхождения данных");
            ru.Add(Key.Dialog_SelectNote_Title, "Примечание");
            // The SelectNote texts describe eight origins including 'none'. Each is a separate
            // key, so adding an origin needs a new member and an Add in both dictionaries.
            ru.Add(Key.Dialog_SelectNote_NoteNone, "Без примечаний");
            ru.Add(Key.Dialog_SelectNote_NoteObservedValue, "Наблюденное значение");
            ru.Add(Key.Dialog_SelectNote_NoteCalculatedValue, "Значение вычислено при отсутствии наблюдений");
            ru.Add(Key.Dialog_SelectNote_NoteProlongedValue, "Значение восстановлено с учетом хозяйственной деятельности");
            ru.Add(Key.Dialog_SelectNote_NotePublishedValue, "Значение взято из опубликованных источников");
            ru.Add(Key.Dialog_SelectNote_NoteMonthlyAverage, "Значение вычислено по месячным данным");
            ru.Add(Key.Dialog_SelectNote_NoteDecadeAverage, "Значение вычислено по декадным данным");
            ru.Add(Key.Dialog_SelectNote_NoteDailyAverage, "Значение вычислено по ежедневным данным");
            ru.Add(Key.Dialog_SelectOwnerRiver_Title, "Выбор водного объекта - приемника");
            ru.Add(Key.Dialog_SelectOwnerRiver_Header, "Водные объекты");
            ru.Add(Key.Dialog_SelectOwnerRiver_NoOwner, "Не определен");
            // The height-system and river-type selectors follow one shape: a title, a header, then
            // one entry per choice. In the height-system group, None is the first choice.
            ru.Add(Key.Dialog_SelectHeightSystemCode_Title, "Выбор типа системы высот");
            ru.Add(Key.Dialog_SelectHeightSystemCode_Header, "Типы систем высот");
            ru.Add(Key.Dialog_SelectHeightSystemCode_None, "Не определена");
            ru.Add(Key.Dialog_SelectHeightSystemCode_Baltic, "Балтийская система высот");
            ru.Add(Key.Dialog_SelectHeightSystemCode_Relative, "Условная система высот");
            ru.Add(Key.Dialog_SelectHeightSystemCode_Absolute, "Абсолютная система высот");
            ru.Add(Key.Dialog_SelectHeightSystemCode_BalticNoAccuracy, "Балтийская СВ не уравненная ГУГК");
            ru.Add(Key.Dialog_SelectRiverType_Title, "Выбор типа водного объекта");
            ru.Add(Key.Dialog_SelectRiverType_Header, "Типы водных объектов");
            ru.Add(Key.Dialog_SelectRiverType_Canal, "Канал");
            ru.Add(Key.Dialog_SelectRiverType_Lake, "Озеро");
            ru.Add(Key.Dialog_SelectRiverType_Ocean, "Океан");
            ru.Add(Key.Dialog_SelectRiverType_Reservoir, "Водохранилище");
            ru.Add(Key.Dialog_SelectRiverType_River, "Река/ручей");
            ru.Add(Key.Dialog_SelectRiverType_Sea, "Море");
            // Each numbered UGMS key gets its own literal. Nothing here derives text from the
            // number in the key name.
            ru.Add(Key.Dialog_SelectUGMSCode_Title, "Выбор УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_Header, "Список УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_None, "Неопределено");
            ru.Add(Key.Dialog_SelectUGMSCode_1, "ФГБУ Северное УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_2, "ФГБУ Мурманское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_3, "ФГБУ Северо-Западное УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_8, "ФГБУ Центральное УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_9, "ФГБУ Уральское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_12, "ФГБУ Приволжское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_13, "ФГБУ Северо-Кавказское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_17, "ФГБУ Обь-Иртышское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_20, "ФГБУ Западно-Сибирское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_21, "ФГБУ Среднесибирское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_22, "ФГБУ Иркутское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_23, "ФГБУ Забайкальское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_24, "ФГБУ Якутское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_25, "ФГБУ Дальневосточное УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_26, "ФГБУ Приморское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_27, "ФГБУ Камчатское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_28, "ФГБУ Центрально-Черноземное УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_29, "ФГБУ Верхне-Волжское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_33, "ФГБУ Колымское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_34, "ФГБУ Сахалинское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_38, "ФГБУ Чукотское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_41, "ФГБУ Башкирское УГМС");
            ru.Add(Key.Dialog_SelectUGMSCode_42, "ФГБУ УГМС Республики Татарстан");
            ru.Add(Key.Dialog_SelectUGMSCode_47, "ФГБУ Крымское УГМС");
            ru.Add(Key.Dialog_WriteAs_Title, "Сохранить файл с базой данных");
            // The GroupBox texts for the analog, target and plain post selectors differ in one
            // word. ObservedDataSelector_Title and ProlongedDataSelector_Title share the same
            // Russian text but are separate keys.
            ru.Add(Key.GroupBox_AnalogPostSelector_Title, "Пост наблюдений - аналог");
            ru.Add(Key.GroupBox_TargetPostSelector_Title, "Целевой пост наблюдений");
            ru.Add(Key.GroupBox_PostSelector_Title, "Пост наблюдений");
            ru.Add(Key.GroupBox_ObservedDataSelector_Title, "Тип данных");
            ru.Add(Key.GroupBox_ObservedDataSelector_QYear, "Годовые расходы");
            ru.Add(Key.GroupBox_ObservedDataSelector_QMonth, "Среднемесячные расходы");
            ru.Add(Key.GroupBox_ObservedDataSelector_QMinFullForm, "Минимальные сезонные расходы");
            ru.Add(Key.GroupBox_ObservedDataSelector_QSpringFloodMax, "Максимальный сток весеннего половодья");
            ru.Add(Key.GroupBox_ObservedDataSelector_QRainFloodMax, "Максимальный сток дождевых паводков");
            ru.Add(Key.GroupBox_ObservedDataSelector_QDay, "Суточные расходы воды");
            ru.Add(Key.GroupBox_ObservedDataSelector_FloodAndRain, "Половодья и паводки");
            ru.Add(Key.GroupBox_ObservedDataSelector_LevelsYear, "Годовые уровни");
            ru.Add(Key.GroupBox_ObservedDataSelector_LevelsIce, "Уровни периода ледостава/ледохода");
            ru.Add(Key.GroupBox_ObservedDataSelector_Custom, "Пользовательские значения");
            ru.Add(Key.GroupBox_ProlongedDataSelector_Title, "Тип данных");
            // Only the _ToolTip icon keys receive text; the plain Icon keys stay image-only.
            // Tolerance's tooltip repeats the wording of the DataTolerance dialog title.
            ru.Add(Key.Icon_AddRecord_ToolTip, "Добавить запись");
            ru.Add(Key.Icon_Collapse_ToolTip, "Минимизировать колонки");
            ru.Add(Key.Icon_Delete_ToolTip, "Удалить все");
            ru.Add(Key.Icon_Erase_ToolTip, "Удалить запись");
            ru.Add(Key.Icon_Expand_ToolTip, "Расширить колонки");
            ru.Add(Key.Icon_Import_ToolTip, "Импорт данных из файла *.HCD");
            ru.Add(Key.Icon_Link_ToolTip, "Зависимости");
            ru.Add(Key.Icon_Properties_ToolTip, "Свойства...");
            ru.Add(Key.Icon_Tolerance_ToolTip, "Точность отображения данных");
            // Menu texts. Several leaf items share the same word (Добавить, Удалить, Свойства)
            // under different parents, but each is a separate key with its own entry.
            ru.Add(Key.Menu_File, "Файл");
            ru.Add(Key.Menu_File_Create, "Создать базу данных...");
            ru.Add(Key.Menu_File_Open, "Открыть базу данных из файла");
            ru.Add(Key.Menu_File_Close, "Закрыть");
            ru.Add(Key.Menu_File_Save, "Сохранить");
            ru.Add(Key.Menu_File_WriteAs, "Сохранить как...");
            ru.Add(Key.Menu_File_Import, "Импорт данных из файла *.HCD");
            ru.Add(Key.Menu_File_Export, "Экспорт в формат *.HCD");
            ru.Add(Key.Menu_File_Exit, "Выход");
            ru.Add(Key.Menu_Data, "Данные");
            ru.Add(Key.Menu_Data_Rivers, "Водные объекты");
            ru.Add(Key.Menu_Data_Rivers_Add, "Добавить");
            ru.Add(Key.Menu_Data_Rivers_Erase, "Удалить");
            ru.Add(Key.Menu_Data_Rivers_ShowLinks, "Зависимости");
            ru.Add(Key.Menu_Data_Rivers_Properties, "Свойства");
            ru.Add(Key.Menu_Data_HydroPosts, "Посты наблюдения");
            ru.Add(Key.Menu_Data_HydroPosts_Add, "Добавить");
            ru.Add(Key.Menu_Data_HydroPosts_Erase, "Удалить");
            ru.Add(Key.Menu_Data_HydroPosts_Properties, "Свойства");
            ru.Add(Key.Menu_Data_ObservedData, "Наблюденные данные");
            ru.Add(Key.Menu_Data_ObservedData_Add, "Добавить");
            ru.Add(Key.Menu_Data_ObservedData_Erase, "Удалить");
            ru.Add(Key.Menu_Data_ProlongedData, "Восстановленные ряды данных");
            ru.Add(Key.Menu_Data_ProlongedData_DeleteAll, "Удалить все");
            ru.Add(Key.Menu_Evaluations, "Вычисления");
            ru.Add(Key.Menu_Evaluations_DataLineCount, "Длины рядов данных");
            ru.Add(Key.Menu_Evaluations_CorrelationMatrix, "Матрица корреляции");
            ru.Add(Key.Menu_Evaluations_DifferenceIntegralCurve, "Разностная интегральная кривая");
            ru.Add(Key.Menu_Evaluations_ProlongData, "Восстановление рядов данных");
            ru.Add(Key.Menu_View, "Вид");
            ru.Add(Key.Menu_View_Collapse, "Минимизировать колонки");
            ru.Add(Key.Menu_View_Expand, "Расширить колонки");
            ru.Add(Key.Menu_View_DataTolerance, "Точность отображения данных");
            ru.Add(Key.Menu_Help, "Помощь");
            ru.Add(Key.Menu_Help_About, "О программе...");
            // Message_PostCodeAlreadyExists is added before Message_CodeAlreadyExists, the reverse
            // of the enum order. The order of Add calls does not change either value.
            ru.Add(Key.Message_PostCodeAlreadyExists, "Пост наблюдения с таким кодом уже существует");
            ru.Add(Key.Message_CodeAlreadyExists, "Водный объект с таким кодом уже существует");
            ru.Add(Key.Message_CommonObservationPeriodIsTooShort, "Недостаточная длительность совместного периода наблюдений");
            ru.Add(Key.Message_CorrelationCoefficientIsTooLow, "Коэффициент корреляции ниже порогового уровня");
            ru.Add(Key.Message_DataNotDefined, "Данные не выбраны");
            ru.Add(Key.Message_OneRecord, "Для редактирования должна быть выбрана только одна запись");
            ru.Add(Key.Message_NoCommonObservationPeriod, "Отсутствует совместный период наблюдений");
            ru.Add(Key.Message_NoExtraPeriod, "Ряд целевого поста длиннее ряда поста-аналога");
            ru.Add(Key.Message_PostIsTargetPost, "Целевой пост не может быть выбран\nв качестве поста-аналога");
            // Loaded, imported, overwritten, skipped and unread counts each end in ': '. Appending
            // 7 to Message_PostLoaded reads 'Постов наблюдения успешно загружено: 7'.
            ru.Add(Key.Message_PostLoaded, "Постов наблюдения успешно загружено: ");
            ru.Add(Key.Message_PostNewlyImported, "Постов наблюдения успешно импортировано: ");
            ru.Add(Key.Message_PostOverwrited, "Постов наблюдения перезаписано: ");
            ru.Add(Key.Message_PostSkipped, "Постов наблюдения пропущено: ");
            ru.Add(Key.Message_PostWrong, "Постов наблюдения не прочитано: ");
            ru.Add(Key.Message_ProlongedValueSavedCount, "Количество сохраненных восстановленных значений: ");
            ru.Add(Key.Message_ProlongedValueFailedCount, "Количество восстановленных значений, которые не удалось сохранить: ");
            ru.Add(Key.Message_RiverHasGotNoLinks, "Выбранный водный объект не имеет связей (зависимостей)");
            ru.Add(Key.Message_RiverLoaded, "Водных объектов успешно загружено: ");
            ru.Add(Key.Message_RiverNewlyImported, "Водных объектов успешно импортировано: ");
            ru.Add(Key.Message_RiverOverwrited, "Водных объектов перезаписано: ");
            ru.Add(Key.Message_RiverSkipped, "Водных объектов пропущено: ");
            ru.Add(Key.Message_RiverWrong, "Водных объектов не прочитано: ");
            ru.Add(Key.Message_TargetValueIsEmpty_Date, "Предметное значение не задано, поэтому\nневозможно задать значение даты");
            ru.Add(Key.Message_TargetValueIsEmpty_Note, "Предметное значение не задано, поэтому\nневозможно задать значение примечанию");

            // The digit counts are joined at run time: 5.ToString() yields '5', so the message
            // reads 'Код поста наблюдения должен быть цифрой из 5 знаков'. The river and territory
            // messages below use 9 the same way.
            ru.Add(Key.Message_IncorrectPostCode, "Код поста наблюдения должен быть цифрой из " + 5.ToString() + " знаков");
            ru.Add(Key.Message_IncorrectRiverCode, "Код ГВК должен быть цифрой из " + 9.ToString() + " знаков");
            ru.Add(Key.Message_IncorrectTerritoryCode, "Код территории должен быть цифрой из " + 9.ToString() + " знаков");
            ru.Add(Key.Message_IncorrectLandscapeZoneCode, "Код ландшафтной зоны должен быть цифрой из одного знака");
            // The range 1 to 89 here and the 1800 bound in the date messages below are plain text.
            // Nothing in this class checks values against them, so the wording must be kept in
            // step by hand with whatever check raises these messages.
            ru.Add(Key.Message_IncorrectAdmCode, "Административный код должен быть цифрой от 1 до 89");
            ru.Add(Key.Message_IncorrectDate, "Дата должна быть в диапазоне от 1800 до текущей даты");
            ru.Add(Key.Message_IncorrectDateArableDetect, "Год определения распаханности должен быть в\nдиапазоне от 1800 до текущего года");
            ru.Add(Key.Message_IncorrectDateClose, "Дата закрытия поста должна быть в\nдиапазоне от 1800 до текущей даты");
            ru.Add(Key.Message_IncorrectDateOpen, "Дата открытия поста должна быть в\nдиапазоне от 1800 до текущей даты");
            ru.Add(Key.Message_IncorrectDateReopening, "Дата повторного открытия поста должна\nбыть в диапазоне от 1800 до текущей даты");
            // The three erase refusals use \n to break over two or three lines in Russian, while
            // their English counterparts are single lines.
            ru.Add(Key.Message_ImpossibleEraseRiverCombo, "Невозможно удалить водные объекты,\nк которым привязаны посты наблюдения или\nявляющиеся приемником для других водных объектов");
            ru.Add(Key.Message_ImpossibleEraseRiverWithChildrenRiver, "Невозможно удалить водные объекты,\nявляющиеся приемником для других водных объектов");
            ru.Add(Key.Message_ImpossibleEraseRiverWithPost, "Невозможно удалить водные объекты,\nк которым привязаны посты наблюдения");
            // The specific UnableConvertValue texts put the field name on a second line after \n.
            // Latitude and Longitude are single lines.
            ru.Add(Key.Message_UnableConvertValue, "Не удается сконвертировать введенное значение в число");
            ru.Add(Key.Message_UnableConvertValue_ArableDensity, "Не удается сконвертировать введенное значение\nраспаханности в число");
            ru.Add(Key.Message_UnableConvertValue_AreaTotal, "Не удается сконвертировать введенное значение\nобщей площади водосбора в число");
            ru.Add(Key.Message_UnableConvertValue_AreaUSSR, "Не удается сконвертировать введенное значение\nплощади водосбора в пределах СССР в число");
            ru.Add(Key.Message_UnableConvertValue_AverageRiverSlope, "Не удается сконвертировать введенное значение\nсреднего уклона водотока в число");
            ru.Add(Key.Message_UnableConvertValue_AverageWatershedHeight, "Не удается сконвертировать введенное значение\nсредней высоты водосбора в число");
            ru.Add(Key.Message_UnableConvertValue_AverageWatershedSlope, "Не удается сконвертировать введенное значение\nсреднего уклона водосбора в число");
            ru.Add(Key.Message_UnableConvertValue_DrainLandArea, "Не удается сконвертировать введенное значение\nплощади осушенных земель в число");
            ru.Add(Key.Message_UnableConvertValue_DrainForestArea, "Не удается сконвертировать введенное значение\nплощади осушенных лесов в число");
            ru.Add(Key.Message_UnableConvertValue_GlaciationDensity, "Не удается сконвертировать введенное значение\nплощади оледенения в число");
            ru.Add(Key.Message_UnableConvertValue_ForestDensity, "Не удается сконвертировать введенное значение\nзалесенности в число");
            ru.Add(Key.Message_UnableConvertValue_LakeArea, "Не удается сконвертировать введенное значение\nплощади озер в пределах водосбора водного объекта в число");
            ru.Add(Key.Message_UnableConvertValue_LakeCount, "Не удается сконвертировать введенное значение\nколичества озер в пределах водосбора водного объекта в число");
            ru.Add(Key.Message_UnableConvertValue_LakeDensity, "Не удается сконвертировать введенное значение\nзаозеренности в число");
            ru.Add(Key.Message_UnableConvertValue_LengthTotal, "Не удается сконвертировать введенное значение\nобщей длины водного объекта в число");
            ru.Add(Key.Message_UnableConvertValue_LengthUSSR, "Не удается сконвертировать введенное значение\nдлины водного объекта в пределах СССР в число");
            ru.Add(Key.Message_UnableConvertValue_Latitude, "Не удается сконвертировать введенное значение широты в число");
            ru.Add(Key.Message_UnableConvertValue_Longitude, "Не удается сконвертировать введенное значение долготы в число");
            ru.Add(Key.Message_UnableConvertValue_ParentRiverCount, "Не удается сконвертировать введенное значение\nколичества притоков водного объекта в число");
            ru.Add(Key.Message_UnableConvertValue_ParentRiverLength, "Не удается сконвертировать введенное значение\nсуммарной длины притоков водного объекта в число");
            ru.Add(Key.Message_UnableConvertValue_RiverBedNetworkDensity, "Не удается сконвертировать введенное значение\nгустоты речной сети в число");
            ru.Add(Key.Message_UnableConvertValue_MouthDistance, "Не удается сконвертировать введенное значение\nрасстояния до устья приемника в число");
            ru.Add(Key.Message_UnableConvertValue_NullHeight, "Не удается сконвертировать введенное значение\n<нуля> высоты поста наблюдения в число");
            ru.Add(Key.Message_UnableConvertValue_SourceDistance, "Не удается сконвертировать введенное значение\nрасстояния до истока водного объекта в число");
            ru.Add(Key.Message_UnableConvertValue_TundraDensity, "Не удается сконвертировать введенное значение\nплощади тундры в число");
            ru.Add(Key.Message_UnableConvertValue_WeightedRiverSlope, "Не удается сконвертировать введенное значение\nсредневзвешенного уклона водотока в число");
            ru.Add(Key.Message_UnableConvertValue_WetlandDensity, "Не удается сконвертировать введенное значение\nзаболоченности в число");
            ru.Add(Key.Message_SameOwnerCode, "Код водного объекта-приемника должен отличаться\nот кода ГВК самого объекта");
            ru.Add(Key.Message_YearAlreadyExists, "Такое значение года уже существует");

            // RadioButton texts are single-line forms of the column titles and keep the units in
            // the text.
            ru.Add(Key.RadioButton_IceThicknessMax, "Наибольшая толщина льда, см");
            ru.Add(Key.RadioButton_LevelAutumnIceDriftMax, "Максимальный уровень периода осеннего ледохода, см");
            ru.Add(Key.RadioButton_LevelAutumnIceDriftMin, "Минимальный уровень периода осеннего ледохода, см");
            ru.Add(Key.RadioButton_LevelGlaciationMax, "Максимальный уровень периода ледостава, см");
            ru.Add(Key.RadioButton_LevelGlaciationMin, "Минимальный уровень периода ледостава, см");
            ru.Add(Key.RadioButton_LevelIceHigh, "Уровень высокой подвижки льда, см");
            ru.Add(Key.RadioButton_LevelIceLow, "Уровень низкой подвижки льда, см");
            ru.Add(Key.RadioButton_LevelOpenWaterMax, "Максимальный уровень периода открытого русла, см");
            ru.Add(Key.RadioButton_LevelOpenWaterMin, "Минимальный уровень периода открытого русла, см");
            ru.Add(Key.RadioButton_LevelSpringIceDriftMax, "Максимальный уровень периода весеннего ледохода, см");
            ru.Add(Key.RadioButton_LevelSpringIceDriftMin, "Минимальный уровень периода весеннего ледохода, см");
            ru.Add(Key.RadioButton_LevelYearAverage, "Среднегодовой уровень, см");
            ru.Add(Key.RadioButton_LevelYearMax, "Максимальный уровень в году, см");
            ru.Add(Key.RadioButton_LevelYearMin, "Минимальный уровень в году, см");
            ru.Add(Key.RadioButton_Q30DaysSummerMin, "Наименьший 30-суточный расход за летнюю межень, куб.м/с");
            ru.Add(Key.RadioButton_Q30DaysWinterMin, "Наименьший 30-суточный расход за зимнюю межень, куб.м/с");
            ru.Add(Key.RadioButton_Q30DaysYearMin, "Наименьший в году 30-суточный расход, куб.м/с");
            ru.Add(Key.RadioButton_QMomentSummerMin, "Наименьший срочный расход за летнюю межень, куб.м/с");
            ru.Add(Key.RadioButton_QMomentWinterMin, "Наименьший срочный расход за зимнюю межень, куб.м/с");
            ru.Add(Key.RadioButton_QMomentYearMax, "Максимальный в году срочный расход, куб.м/сек");
            ru.Add(Key.RadioButton_QMomentYearMin, "Минимальный в году срочный расход, куб.м/сек");
            ru.Add(Key.RadioButton_QMonthSummerMinAverage, "Наименьший среднемесячный расход за летнюю межень, куб.м/с");
            ru.Add(Key.RadioButton_QMonthWinterMinAverage, "Наименьший среднемесячный расход за зимнюю межень, куб.м/с");
            ru.Add(Key.RadioButton_QMonthYearMinAverage, "Наименьший среднемесячный расход за год, куб.м/с");
            ru.Add(Key.RadioButton_QYearAverage, "Среднегодовой расход, куб.м/сек");
            ru.Add(Key.RadioButton_QMonth_01, "Среднемесячный расход за январь, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_02, "Среднемесячный расход за февраль, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_03, "Среднемесячный расход за март, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_04, "Среднемесячный расход за апрель, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_05, "Среднемесячный расход за май, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_06, "Среднемесячный расход за июнь, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_07, "Среднемесячный расход за июль, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_08, "Среднемесячный расход за август, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_09, "Среднемесячный расход за сентябрь, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_10, "Среднемесячный расход за октябрь, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_11, "Среднемесячный расход за ноябрь, куб.м/с");
            ru.Add(Key.RadioButton_QMonth_12, "Среднемесячный расход за декабрь, куб.м/с");
            ru.Add(Key.RadioButton_QRainFloodBefore, "Предпаводковый расход, куб.м/с");
            ru.Add(Key.RadioButton_QRainFloodMomentMax, "Максимальный срочный расход дождевых паводков, куб.м/сек");
            ru.Add(Key.RadioButton_QRainFloodMaxAveragePerDay, "Максимальный расход дождевых паводков среднесуточный, куб.м/сек");
            ru.Add(Key.RadioButton_QSpringFloodMomentMax, "Максимальный срочный расход в весеннее половодье, куб.м/сек");
            ru.Add(Key.RadioButton_QSpringFloodMaxAveragePerDay, "Максимальный расход весеннего половодья среднесуточный, куб.м/сек");
            ru.Add(Key.RadioButton_RainFloodRunoffDepth, "Слой стока за дождевой паводок, мм");
            ru.Add(Key.RadioButton_RainFloodRunoffDepthBefore, "Слой стока до пика паводка, мм");
            ru.Add(Key.RadioButton_SpringFloodRunoffDepth, "Слой стока весеннего половодья, мм");
            ru.Add(Key.RadioButton_UserValue_1, "Пользовательское значение 1");
            ru.Add(Key.RadioButton_UserValue_2, "Пользовательское значение 2");
            ru.Add(Key.RadioButton_UserValue_3, "Пользовательское значение 3");
            ru.Add(Key.RadioButton_UserValue_4, "Пользовательское значение 4");
            ru.Add(Key.RadioButton_UserValue_5, "Пользовательское значение 5");

            // Tab headers close the ru dictionary. Tab_Header_QYear and Tab_Header_QMonth have
            // Russian texts of their own, separate from the GroupBox texts with similar wording.
            ru.Add(Key.Tab_Header_UserValue, "Пользовательские данные");
            ru.Add(Key.Tab_Header_QYear, "Сезонные расходы");
            ru.Add(Key.Tab_Header_QMonth, "Среднемесячные расходы");
            ru.Add(Key.Tab_Header_Flood, "Паводки и половодья");
            ru.Add(Key.Tab_Header_Levels, "Уровни");
            ru.Add(Key.Tab_Header_Rivers, "Водные объекты");
            ru.Add(Key.Tab_Header_Posts, "Посты наблюдений");
            ru.Add(Key.Tab_Header_ObservedData, "Наблюденные данные");
            ru.Add(Key.Tab_Header_ProlongedData, "Восстановленные ряды данных");
            ru.Add(Key.Tab_Header_ProlongAction, "Восстановление ряда данных");
            ru.Add(Key.Tab_Header_AnalogPostList, "Список постов-аналогов");

            // The en dictionary is built the same way. Each key needs its own Add here, since
            // nothing copies entries from ru, and a key absent here gets whatever
            // LanguageDictionary.Text returns for an absent key when CurrentLanguage is 'en'.
            var en = new LanguageDictionary("en");
            en.Add(Key.Application_Name, "HydroMaster");
            // English labels are often shorter than their Russian counterparts, for example
            // 'Rules' against a three-word Russian label. Controls sized for one language may look
            // different in the other.
            en.Add(Key.Button_Conditions, "Rules");
            en.Add(Key.Button_Conditions_ToolTip, "Set up new rules for analog post");
            en.Add(Key.Button_SaveProlongedValues, "Save");
            // This tooltip has no \n, unlike the Russian text for the same key, so it shows on one
            // line.
            en.Add(Key.Button_SaveProlongedValues_ToolTip, "Save prolonged values into data base");
            en.Add(Key.Button_Select_ToolTipActive, "Select prolonged\ndata type");
            en.Add(Key.DataGrid_Title_Date, "Date");
            en.Add(Key.DataGrid_Title_DateMonthOnly, "Date,\nmonth only");
            en.Add(Key.DataGrid_Title_Day, "Day");
            en.Add(Key.DataGrid_Title_Error, "Tolerance,\nabs.");
            en.Add(Key.DataGrid_Title_ErrorPercent, "Tolerance, %");
            en.Add(Key.DataGrid_Title_IceThicknessMax, "Max ice\nthickness, cm");
            en.Add(Key.DataGrid_Title_LevelAutumnIceDriftMax, "Autumn ice\ndrift max\nlevel, cm");
            en.Add(Key.DataGrid_Title_LevelAutumnIceDriftMin, "Autumn ice\ndrift min\nlevel, cm");
            en.Add(Key.DataGrid_Title_LevelGlaciationMax, "Glaciation\nmax level, cm");
            en.Add(Key.DataGrid_Title_LevelGlaciationMin, "Glaciation\nmin level, cm");
            en.Add(Key.DataGrid_Title_LevelIceHigh, "High ice\nlevel, cm");
            en.Add(Key.DataGrid_Title_LevelIceLow, "Low ice\nlevel, cm");
            en.Add(Key.DataGrid_Title_LevelOpenWaterMax, "Max open\nwater level, cm");
            en.Add(Key.DataGrid_Title_LevelOpenWaterMin, "Min open\nwater level, cm");
            en.Add(Key.DataGrid_Title_LevelSpringIceDriftMax, "Max spring\nlevel, cm");
            en.Add(Key.DataGrid_Title_LevelSpringIceDriftMax_Date, "Max spring\nice drift\nlevel date");
            en.Add(Key.DataGrid_Title_LevelSpringIceDriftMin, "Min spring\nice drift\nlevel, cm");
            en.Add(Key.DataGrid_Title_LevelYearAverage, "Average year\nlevel, cm");
            en.Add(Key.DataGrid_Title_LevelYearMax, "Max year\nlevel, cm");
            en.Add(Key.DataGrid_Title_LevelYearMax_Date, "Max year\nlevel\ndate, cm");
            en.Add(Key.DataGrid_Title_LevelYearMin, "Min year\nlevel, cm");
            en.Add(Key.DataGrid_Title_QDaysCount, "Number of values\nin the year");
            // The Roman numerals repeat the ru entries exactly.
            en.Add(Key.DataGrid_Title_QMonth_01, "I");
            en.Add(Key.DataGrid_Title_QMonth_02, "II");
            en.Add(Key.DataGrid_Title_QMonth_03, "III");
            en.Add(Key.DataGrid_Title_QMonth_04, "IV");
            en.Add(Key.DataGrid_Title_QMonth_05, "V");
            en.Add(Key.DataGrid_Title_QMonth_06, "VI");
            en.Add(Key.DataGrid_Title_QMonth_07, "VII");
            en.Add(Key.DataGrid_Title_QMonth_08, "VIII");
            en.Add(Key.DataGrid_Title_QMonth_09, "IX");
            en.Add(Key.DataGrid_Title_QMonth_10, "X");
            en.Add(Key.DataGrid_Title_QMonth_11, "XI");
            en.Add(Key.DataGrid_Title_QMonth_12, "XII");
            en.Add(Key.DataGrid_Title_Note, "Note");
            // The English discharge titles omit the unit that the Russian texts carry, so the unit
            // is visible only when CurrentLanguage is 'ru'.
            en.Add(Key.DataGrid_Title_Q30DaysSummerMin, "Min 30 summer\nday deposit");
            en.Add(Key.DataGrid_Title_Q30DaysWinterMin, "Min 30 winter\nday deposit");
            en.Add(Key.DataGrid_Title_Q30DaysYearMin, "Min 30 year\nday deposit");
            en.Add(Key.DataGrid_Title_QMomentSummerMin, "Min moment\nsummer deposit");
            en.Add(Key.DataGrid_Title_QMomentWinterMin, "Min moment\nwinter deposit");
            en.Add(Key.DataGrid_Title_QMomentYearMax, "Max moment\nyear deposit");
            en.Add(Key.DataGrid_Title_QMomentYearMin, "Min moment\nyear deposit");
            en.Add(Key.DataGrid_Title_QMonthSummerMinAverage, "Min summer month\naverage deposit");
            en.Add(Key.DataGrid_Title_QMonthWinterMinAverage, "Min winter month\naverage deposit");
            en.Add(Key.DataGrid_Title_QMonthYearMinAverage, "Min year month\naverage deposit");
            en.Add(Key.DataGrid_Title_QRainFloodBefore, "Deposit before\nrain flood");
            en.Add(Key.DataGrid_Title_QRainFloodBefore_Date, "Deposit before\nrain flood date");
            en.Add(Key.DataGrid_Title_QRainFlood_End_Date, "Rain flood\nend date");
            en.Add(Key.DataGrid_Title_QRainFloodMomentMax, "Rain flood\nmoment max\ndeposit");
            en.Add(Key.DataGrid_Title_QRainFloodMaxAveragePerDay, "Rain flood\nday average\nmax deposit");
            en.Add(Key.DataGrid_Title_QSpringFloodMomentMax, "Spring flood\nmoment max\ndeposit");
            en.Add(Key.DataGrid_Title_QSpringFloodMaxAveragePerDay, "Spring flood\nday average\nmax deposit");
            en.Add(Key.DataGrid_Title_QYearAverage, "Year average\ndeposit");
            en.Add(Key.DataGrid_Title_RainFloodFadingDuration, "Rain flood\nfading duration, days");
            en.Add(Key.DataGrid_Title_RainFloodRaiseDuration, "Rain flood\nraise duration, days");
            en.Add(Key.DataGrid_Title_RainFloodRunoffDepth, "Rain flood\nrunoff depth, mm");
            en.Add(Key.DataGrid_Title_RainFloodRunoffDepthBefore, "Runoff depth before\nrain flood, mm");
            en.Add(Key.DataGrid_Title_SpringFloodEnd_Date, "Spring flood\nend date");
            en.Add(Key.DataGrid_Title_SpringFloodStart_Date, "Spring flood\nstart date");
            en.Add(Key.DataGrid_Title_SpringFloodDuration, "Spring flood\nduration, days");
            en.Add(Key.DataGrid_Title_SpringFloodRunoffDepth, "Spring flood\nrunoff depth, mm");
            en.Add(Key.DataGrid_Title_UserString_1, "User value 1,\nstring");
            en.Add(Key.DataGrid_Title_UserString_2, "User value 2,\nstring");
            en.Add(Key.DataGrid_Title_UserString_3, "User value 3,\nstring");
            // 'double' in these headers names the numeric kind shown, matching 'число' in the
            // Russian text.
            en.Add(Key.DataGrid_Title_UserValue_1, "User value 1,\ndouble");
            en.Add(Key.DataGrid_Title_UserValue_2, "User value 2,\ndouble");
            en.Add(Key.DataGrid_Title_UserValue_3, "User value 3,\ndouble");
            en.Add(Key.DataGrid_Title_UserValue_4, "User value 4,\ndouble");
            en.Add(Key.DataGrid_Title_UserValue_5, "User value 5,\ndouble");
            en.Add(Key.DataGrid_Title_Year, "Year");
            en.Add(Key.DataGrid_Tooltip_RainFloodDurationWrong, "Rain flood duration is wrong\n(mismatches dates)");
            en.Add(Key.DataGrid_Tooltip_SpringFloodDurationWrong, "Spring flood duration is wrong\n(mismatches dates)");


            // The second group of English column titles mirrors the ru group key for key in the
            // same order.
            en.Add(Key.DataGrid_Title_Selected, "Selected");
            en.Add(Key.DataGrid_Title_ChildrenPostCount, "Children\npost count");
            en.Add(Key.DataGrid_Title_ChildrenRiverCount, "Children\nriver count");
            en.Add(Key.DataGrid_Title_Code, "Code");
            en.Add(Key.DataGrid_Title_RiverName, "River name");
            en.Add(Key.DataGrid_Title_Type, "Type");
            en.Add(Key.DataGrid_Title_AreaTotal, "Total\narea, sq.km");
            en.Add(Key.DataGrid_Title_LengthTotal, "Length, km");
            en.Add(Key.DataGrid_Title_OwnerCode, "Owner code");
            en.Add(Key.DataGrid_Title_MouthDistance, "Moutn\ndistance, km");
            en.Add(Key.DataGrid_Title_ParentRiverCount, "Tributaries\ncount");
            en.Add(Key.DataGrid_Title_ParentRiverLength, "Tributaries\nlength, km");
            en.Add(Key.DataGrid_Title_LakeCount, "Lakes\ncount");
            en.Add(Key.DataGrid_Title_LakeArea, "Lakes\narea, sq.km");


            en.Add(Key.DataGrid_Title_PostCode, "Post code");
            en.Add(Key.DataGrid_Title_PostName, "Post name");
            en.Add(Key.DataGrid_Title_RiverOwnerCode, "River code");
            en.Add(Key.DataGrid_Title_MouthDistanceToPost, "Mouth\ndistance, km");
            en.Add(Key.DataGrid_Title_SourceDistanceToPost, "Source\ndistance, km");
            en.Add(Key.DataGrid_Title_DrainageArea, "Drainage\narea, sq.km");
            en.Add(Key.DataGrid_Title_OpenDate, "Open\ndate");
            en.Add(Key.DataGrid_Title_CloseDate, "Close\ndate");
            en.Add(Key.DataGrid_Title_ObservedDataRecordCount, "Observed\ndata record\ncount");
            en.Add(Key.DataGrid_Title_NullHeight, "Null height, m");
            en.Add(Key.DataGrid_Title_AverageWatershedHeight, "Average watershed\nheight, м");
            en.Add(Key.DataGrid_Title_AverageWatershedSlope, "Average watershed\nslope, prom.");
            en.Add(Key.DataGrid_Title_ObservationPeriod, "Observation\nperiod");

            en.Add(Key.DataGrid_Title_DataLineCount, "Value count");
            // Both English tooltip prefixes end in ': ', like their Russian counterparts, so an
            // appended number formats the same way in either language.
            en.Add(Key.DataGrid_ToolTip_CorrelationCoefficient, "Correlation coefficient: ");
            en.Add(Key.DataGrid_ToolTip_CommonObservationPeriod, "Common observation period (years): ");
            en.Add(Key.DataGrid_Title_Ki, "Ki");
            en.Add(Key.DataGrid_Title_KiMinus1, "Ki - 1");
            // The Σ formulas are identical to the ru entries. In this group, only the Ki caption
            // differs between languages.
            en.Add(Key.DataGrid_Title_SumKiMinus1, "Σ(Ki -1)");
            en.Add(Key.DataGrid_Title_SumKiMinus1Cv, "Σ(Ki -1)/Cv");
            en.Add(Key.DataGrid_Title_PropertyName, "Property name");
            en.Add(Key.DataGrid_Title_SimpleValue, "Value");
            en.Add(Key.DataGrid_PropertyName_TotalCount, "Total count");
            en.Add(Key.DataGrid_PropertyName_EvaluationCount, "Evaluation count");
            en.Add(Key.DataGrid_PropertyName_ExtraPeriod, "Extra\nperiod, years");
            en.Add(Key.DataGrid_PropertyName_Average, "Average");
            en.Add(Key.DataGrid_PropertyName_Cv, "Variation coefficient");
            en.Add(Key.DataGrid_PropertyName_CommonObservationPeriod, "Common observation\nperiod, years");
            en.Add(Key.DataGrid_PropertyName_TargetValueCount, "Observed\nvalue count");
            en.Add(Key.DataGrid_PropertyName_ProlongedValueCount, "Prolonged\nvalue count");
            en.Add(Key.DataGrid_PropertyName_R, "Correlation coefficient, R");
            en.Add(Key.DataGrid_PropertyName_Sigma_R, "Correlation coefficient\ntolerance, σR");
            en.Add(Key.DataGrid_PropertyName_a, "Regression coefficient, a");
            en.Add(Key.DataGrid_PropertyName_Sigma_a, "Regression coefficient\ntolerance, σa");
            en.Add(Key.DataGrid_PropertyName_b, "Free term, b");
            en.Add(Key.DataGrid_PropertyName_RegressionEquation, "Regression\nequation");
            en.Add(Key.DataGrid_PropertyName_TargetObservedAverage, "Average\nsource dataline");
            en.Add(Key.DataGrid_PropertyName_TargetProlongedAverage, "Average\nprolonged dataline");
            en.Add(Key.DataGrid_PropertyName_FisherCoefficient, "Fisher coefficient");
            en.Add(Key.DataGrid_PropertyName_StudentCoefficient, "Student coefficient");
            en.Add(Key.DataGrid_Title_AnalogPostCode, "Analog\npost\ncode");
            en.Add(Key.DataGrid_Title_AnalogPostValue, "Analog\npost\nvalue");
            en.Add(Key.DataGrid_Title_TargetPostValue, "Observed\ntarget\npost\nvalue");
            en.Add(Key.DataGrid_Title_ComparsionYearSelected, "Select\ncommom\nobservation\nperiod");
            en.Add(Key.DataGrid_Title_ProlongSelected, "Restore\nvalue");
            en.Add(Key.DataGrid_Title_ProlongedValue, "Prolonged\nvalue");


            en.Add(Key.Dialog_About_Content1, "HydroMaster, (c) Zenravo A.N., 2025.");
            en.Add(Key.Dialog_About_Content2, "Hydrology database");
            en.Add(Key.Dialog_About_Title, "About...");
            // Trace with the name rivers: 'Database ' + 'rivers' + ' is changed.' gives 'Database
            // rivers is changed.', followed by Content3 as a separate question.
            en.Add(Key.Dialog_Confirm_Content1, "Database ");
            en.Add(Key.Dialog_Confirm_Content2, " is changed.");
            en.Add(Key.Dialog_Confirm_Content3, "Do you want to save it?");
            en.Add(Key.Dialog_CorrelationMatrix_Title, "Correlation matrix");
            en.Add(Key.Dialog_CreateNewDatabase_Title, "Create new database");
            en.Add(Key.Dialog_CreateNewDatabase_Content, "New database name:");
            en.Add(Key.Dialog_DataTolerance_Title, "Data tolerance");
            en.Add(Key.Dialog_DataTolerance_Content, "Float digits tolerance:");
            en.Add(Key.Dialog_DeleteAllProlongedData_Title, "Delete prolonged data");
            en.Add(Key.Dialog_DeleteAllProlongedData_Content1, "Do you really want to delete prolonged data?");
            en.Add(Key.Dialog_DifferenceIntegralCurve_Title, "Difference integral curve");
            en.Add(Key.Dialog_EraseObservedDataRecords_Title, "Erase observed data record(s)");
            en.Add(Key.Dialog_EraseObservedDataRecords_Content1, "Do you really want to erase observed data for ");
            en.Add(Key.Dialog_EraseObservedDataRecords_Content2, "Count of selected observed data records: ");
            en.Add(Key.Dialog_EraseObservedDataRecords_Content3, "Do you really want to erase them?");
            en.Add(Key.Dialog_EraseObservedDataRecords_Content4, "Observed data for ");
            en.Add(Key.Dialog_EraseObservedDataRecords_Content5, " has been erased");
            en.Add(Key.Dialog_EraseObservedDataRecords_Content6, "Number of erased observed data records: ");
            en.Add(Key.Dialog_EraseObservedDataRecords_Content7, "Couldn't erase observed data records(s)");
            en.Add(Key.Dialog_ErasePosts_Title, "Erase hydropost(s)");
            en.Add(Key.Dialog_ErasePosts_Content1, "Do you really want to erase hydropost ");
            en.Add(Key.Dialog_ErasePosts_Content2, "Count of selected hydroposts: ");
            en.Add(Key.Dialog_ErasePosts_Content3, "Do you really want to erase them?");
            // English result fragments: Content4 + '12345' + Content5 gives 'Hydropost 12345 has
            // been erased', and Content6 + 3 gives 'Number of erased hydroposts: 3'.
            en.Add(Key.Dialog_ErasePosts_Content4, "Hydropost ");
            en.Add(Key.Dialog_ErasePosts_Content5, " has been erased");
            en.Add(Key.Dialog_ErasePosts_Content6, "Number of erased hydroposts: ");
            en.Add(Key.Dialog_ErasePosts_Content7, "Couldn't erase hydropost(s)");
            en.Add(Key.Dialog_EraseRivers_Title, "Erase river(s)");
            // In English, EraseRivers_Content1 drops the noun that the Russian text carries and
            // ends with 'erase '. Whatever is appended directly follows the verb.
            en.Add(Key.Dialog_EraseRivers_Content1, "Do you really want to erase ");
            en.Add(Key.Dialog_EraseRivers_Content2, "Count of selected rivers: ");
            en.Add(Key.Dialog_EraseRivers_Content3, "Do you really want to erase them?");
            en.Add(Key.Dialog_EraseRivers_Content4, "From selected rivers you can erase only ");
            en.Add(Key.Dialog_EraseRivers_Content5, "Do you really want to erase it?");
            en.Add(Key.Dialog_EraseRivers_Content6, "River ");
            en.Add(Key.Dialog_EraseRivers_Content7, " has been erased");
            en.Add(Key.Dialog_EraseRivers_Content8, "Number of erased rivers: ");
            en.Add(Key.Dialog_EraseRivers_Content9, "Couldn't erase river(s)");
            // The export and import dialog titles share one English text, while their Russian
            // texts differ.
            en.Add(Key.Dialog_ExportHCDSettings_Title, "HCD file format settings");
            en.Add(Key.Dialog_ExportHCDSettings_PostHeader, "Hydroposts");
            en.Add(Key.Dialog_ExportHCDSettings_AllPosts, "Export all posts");
            en.Add(Key.Dialog_ExportHCDSettings_SelectedPosts, "Export only selected posts");
            en.Add(Key.Dialog_ExportHCDSettings_RiverHeader, "Rivers");
            en.Add(Key.Dialog_ExportHCDSettings_AllRivers, "Export all rivers");
            en.Add(Key.Dialog_ExportHCDSettings_SelectedRivers, "Export only selected rivers");
            en.Add(Key.Dialog_ExportHCDSettings_DependentRivers, "Export only dependent rivers");
            en.Add(Key.Dialog_ExportHCDSettings_YearHeader, "Year filter");
            en.Add(Key.Dialog_ExportHCDSettings_AllYears, "Export all years");
            en.Add(Key.Dialog_ExportHCDSettings_SelectedYears, "Export selected years");
            en.Add(Key.Dialog_ExportHCDSettings_StartYear, "Start year: ");
            en.Add(Key.Dialog_ExportHCDSettings_FinishYear, "Finish year: ");
            en.Add(Key.Dialog_ExportHCDSettings_IncludeProlongedData, "Export prolonged data");
            en.Add(Key.Dialog_FindDataType_Title, "Dataline count");
            en.Add(Key.Dialog_HydroDataBaseSettings_Title, "Data base settings");
            en.Add(Key.Dialog_HydroDataBaseSettings_MinR, "Min correlation coefficient:");
            en.Add(Key.Dialog_HydroDataBaseSettings_MinCommonPeriod, "Min common observation period:");
            en.Add(Key.Dialog_HydroDataBaseSettings_MaxRelativeError, "Max relative tolerance, %:");
            en.Add(Key.Dialog_HydroDataBaseSettings_DataBaseName, "Data base name:");
            en.Add(Key.Dialog_HydroDataBaseSettings_GroupBoxHeader, "Restore dataline conditions");
            en.Add(Key.Dialog_ImportHCDSettings_Title, "HCD file format settings");
            en.Add(Key.Dialog_ImportHCDSettings_Header, "Settings");
            en.Add(Key.Dialog_ImportHCDSettings_InvalidCodeHeader, "Invalid code objects");
            en.Add(Key.Dialog_ImportHCDSettings_InvalidCodeAdd, "Import anyway");
            en.Add(Key.Dialog_ImportHCDSettings_InvalidCodeSkip, "Skip");
            en.Add(Key.Dialog_ImportHCDSettings_OverwriteImportData, "Overwrite existing data");
            en.Add(Key.Dialog_ImportHCDSettings_OverwriteAdditionalTables, "Overwrite data from short form to full form");
            en.Add(Key.Dialog_ImportHCDSettings_ImportProlongedData, "Import prolonged data");
            en.Add(Key.Dialog_NewObservedData_Title, "New observed data record");
            en.Add(Key.Dialog_NewObservedData_Content, "Year of observation:");
            en.Add(Key.Dialog_Open_Title, "Open database file");
            // The English text also ends in ': ', so a file name appended after it formats like
            // the Russian version.
            en.Add(Key.Dialog_Open_Content_UnableToRead, "Unable to read file: ");
            en.Add(Key.Dialog_PostProperties_Title, "Hydropost properties");
            en.Add(Key.Dialog_PostProperties_Code, "Hydropost code: ");
            en.Add(Key.Dialog_PostProperties_PostName, "Hydropost name: ");
            en.Add(Key.Dialog_PostProperties_OwnerCode, "Owner river code: ");
            en.Add(Key.Dialog_PostProperties_MouthDistance, "Mouth distance, km: ");
            en.Add(Key.Dialog_PostProperties_SourceDistance, "Source distance, km: ");
            en.Add(Key.Dialog_PostProperties_Latitude, "Latitude, deg.: ");
            en.Add(Key.Dialog_PostProperties_Longitude, "Longitude, deg.: ");
            en.Add(Key.Dialog_PostProperties_TerritoryCode, "Territory code: ");
            en.Add(Key.Dialog_PostProperties_LandscapeZoneCode, "Landscape zone code: ");
            en.Add(Key.Dialog_PostProperties_DrainageArea, "Drainage area, sq.km: ");
            en.Add(Key.Dialog_PostProperties_NullHeight, "Null post height, m: ");
            en.Add(Key.Dialog_PostProperties_HeightSystemCode, "Height system code: ");
            // The English date labels state YYYY.MM.DD, the same pattern as the ГГГГ.ММ.ДД in the
            // Russian labels.
            en.Add(Key.Dialog_PostProperties_OpenDate, "Open date, YYYY.MM.DD: ");
            en.Add(Key.Dialog_PostProperties_CloseDate, "Close date, YYYY.MM.DD: ");
            en.Add(Key.Dialog_PostProperties_ReopeningDate, "Reopening date, YYYY.MM.DD: ");
            en.Add(Key.Dialog_PostProperties_AdmCode, "Adm code: ");
            en.Add(Key.Dialog_PostProperties_UGMSCode, "UGMS code: ");
            en.Add(Key.Dialog_PostProperties_CategoryCode, "Hydropost category code: ");
            en.Add(Key.Dialog_PostProperties_TypeCode, "Hydropost type code: ");
            en.Add(Key.Dialog_PostProperties_DepartmentCode, "Department code: ");
            en.Add(Key.Dialog_PostProperties_DepartmentName, "Department name: ");
            en.Add(Key.Dialog_PostProperties_AverageWatershedHeight, "Average watershed height, m: ");
            en.Add(Key.Dialog_PostProperties_AverageWatershedSlope, "Average watershed slope, promille: ");
            en.Add(Key.Dialog_PostProperties_RiverBedNetworkDensity, "River bed network density, km/sq.km: ");
            en.Add(Key.Dialog_PostProperties_LakeDensity, "Lake density, %: ");
            en.Add(Key.Dialog_PostProperties_WetlandDensity, "Wetland density, %: ");
            en.Add(Key.Dialog_PostProperties_ForestDensity, "Forest density, %: ");
            en.Add(Key.Dialog_PostProperties_ArableDensity, "Arable density, %: ");
            en.Add(Key.Dialog_PostProperties_GlaciationDensity, "Glaciation density, %: ");
            en.Add(Key.Dialog_PostProperties_DrainLandArea, "Drain land area, sq.km: ");
            en.Add(Key.Dialog_PostProperties_DrainForestArea, "Drain forest area, sq.km: ");
            en.Add(Key.Dialog_PostProperties_TundraDensity, "Tundra density, %: ");
            en.Add(Key.Dialog_PostProperties_ArableDetectYear, "Arable detect year: ");
            en.Add(Key.Dialog_PostProperties_AverageRiverSlope, "Average river slope, promille: ");
            en.Add(Key.Dialog_PostProperties_WeightedRiverSlope, "Weighted river slope, promille: ");
            en.Add(Key.Dialog_PostProperties_Tab_Common, "Common");
            en.Add(Key.Dialog_PostProperties_Tab_Adm, "Adm");
            en.Add(Key.Dialog_PostProperties_Tab_NatureProperties, "Nature properties");
            en.Add(Key.Dialog_PostProperties_Tab_AreaDistribution, "Area distribution");
            en.Add(Key.Dialog_ProlongData_Title, "Prolong data");
            en.Add(Key.Dialog_QDayDataGrid_Title, "Day's deposit for ");
            en.Add(Key.Dialog_RewriteProlongedData_Title, "Prolonged values");
            // Joined with code 12345, bounds A and B and count 20, the English fragments read
            // 'Hydro post 12345', then 'already has got prolonged values', then '(from A to B,
            // value count: 20)' and the overwrite question.
            en.Add(Key.Dialog_RewriteProlongedData_Content1, "Hydro post ");
            en.Add(Key.Dialog_RewriteProlongedData_Content2, "\nalready has got prolonged values");
            en.Add(Key.Dialog_RewriteProlongedData_Content3, "\n(from ");
            en.Add(Key.Dialog_RewriteProlongedData_Content4, " to ");
            en.Add(Key.Dialog_RewriteProlongedData_Content5, ", value count: ");
            en.Add(Key.Dialog_RewriteProlongedData_Content6, ")\nDo you want to overwrite them?");
            en.Add(Key.Dialog_RiverLinks_Title, "River dependencies");
            en.Add(Key.Dialog_RiverLinks_ChildrenRiversHeader, "Children rivers");
            en.Add(Key.Dialog_RiverLinks_ChildrenPostsHeader, "Children hydroposts");
            // The English NoChildren texts are short phrases, while the count labels end in ': '
            // as in Russian.
            en.Add(Key.Dialog_RiverLinks_NoChildrenPosts, "No children hydroposts");
            en.Add(Key.Dialog_RiverLinks_ChildrenPostsCount, "Count of dependency hydroposts: ");
            en.Add(Key.Dialog_RiverLinks_NoChildrenRivers, "No children rivers");
            en.Add(Key.Dialog_RiverLinks_ChildrenRiversCount, "Count of dependency rivers: ");
            en.Add(Key.Dialog_RiverLinks_RiverName, "River name: ");
            en.Add(Key.Dialog_RiverProperties_Title, "Water object properties");
            en.Add(Key.Dialog_RiverProperties_ChildrenPostCount, "Children post count: ");
            en.Add(Key.Dialog_RiverProperties_Code, "Code: ");
            en.Add(Key.Dialog_RiverProperties_RiverName, "Name: ");
            en.Add(Key.Dialog_RiverProperties_Type, "Type: ");
            en.Add(Key.Dialog_RiverProperties_OwnerCode, "Owner code: ");
            en.Add(Key.Dialog_RiverProperties_MouthDistance, "Mouth distance, km: ");
            en.Add(Key.Dialog_RiverProperties_AreaTotal, "Total area, sq.km: ");
            // The USSR area and length labels keep 'USSR' in English as well.
            en.Add(Key.Dialog_RiverProperties_AreaUSSR, "USSR territory area, sq.km: ");
            en.Add(Key.Dialog_RiverProperties_LengthTotal, "Total length, km: ");
            en.Add(Key.Dialog_RiverProperties_LengthUSSR, "USSR territory length, km: ");
            en.Add(Key.Dialog_RiverProperties_ParentRiverCount, "Parent river count: ");
            en.Add(Key.Dialog_RiverProperties_ParentRiverLength, "Parent river length: ");
            en.Add(Key.Dialog_RiverProperties_LakeCount, "Lake count: ");
            en.Add(Key.Dialog_RiverProperties_LakeArea, "Lake total area, sq.km: ");
            en.Add(Key.Dialog_RiverProperties_ExtendedProperty, "Extended property: ");
            en.Add(Key.Dialog_RiverProperties_NaturalResourceMinistryName, "Natural resource ministry name: ");
            en.Add(Key.Dialog_Save_Content_SuccessfullySaved, "Database file is successfully saved:");
            en.Add(Key.Dialog_Save_Content_UnableToSave, "Unable to save database file.");
            en.Add(Key.Dialog_SelectAnalogPost_Title, "Select analog post");
            en.Add(Key.Dialog_SelectAnalogPost_Auto, "Auto");
            en.Add(Key.Dialog_SelectPost_Title, "Select hydropost type");
            en.Add(Key.Dialog_SelectPost_Header, "Hydroposts for evaluations");
            en.Add(Key.Dialog_SelectPost_AllPosts, "All posts");
            en.Add(Key.Dialog_SelectPost_SelectedPosts, "Selected posts");
            // With 12 posts, TotalStart + 12 + TotalEnd gives ' (total: 12)'.
            en.Add(Key.Dialog_SelectPost_TotalStart, " (total: ");
            en.Add(Key.Dialog_SelectPost_TotalEnd, ")");
            en.Add(Key.Dialog_SelectHydroDataType_Title, "Select hydro data type");
            en.Add(Key.Dialog_SelectNote_Header, "Type of data origin");
            en.Add(Key.Dialog_SelectNote_Title, "Note type");
            // The English note kinds are shorter than the Russian ones. The eight entries match
            // the eight SelectNote keys one to one.
            en.Add(Key.Dialog_SelectNote_NoteNone, "None");
            en.Add(Key.Dialog_SelectNote_NoteObservedValue, "Observed value");
            en.Add(Key.Dialog_SelectNote_NoteCalculatedValue, "Calculated value without observe");
            en.Add(Key.Dialog_SelectNote_NoteProlongedValue, "Prolonged value");
            en.Add(Key.Dialog_SelectNote_NotePublishedValue, "Published value");
            en.Add(Key.Dialog_SelectNote_NoteMonthlyAverage, "Monthly average value");
            en.Add(Key.Dialog_SelectNote_NoteDecadeAverage, "Decade average value");
            en.Add(Key.Dialog_SelectNote_NoteDailyAverage, "Daily average value");
            en.Add(Key.Dialog_SelectOwnerRiver_Title, "Select owner river");
            en.Add(Key.Dialog_SelectOwnerRiver_Header, "Rivers");
            en.Add(Key.Dialog_SelectOwnerRiver_NoOwner, "No owner");
            en.Add(Key.Dialog_SelectHeightSystemCode_Title, "Select height system type");
            en.Add(Key.Dialog_SelectHeightSystemCode_Header, "Height system types");
            en.Add(Key.Dialog_SelectHeightSystemCode_None, "Unknown");
            en.Add(Key.Dialog_SelectHeightSystemCode_Baltic, "Baltic height system");
            en.Add(Key.Dialog_SelectHeightSystemCode_Relative, "Relative height system");
            en.Add(Key.Dialog_SelectHeightSystemCode_Absolute, "Absolute height system");
            en.Add(Key.Dialog_SelectHeightSystemCode_BalticNoAccuracy, "No accuracy Baltic height system");
            en.Add(Key.Dialog_SelectRiverType_Title, "Select river type");
            en.Add(Key.Dialog_SelectRiverType_Header, "River types");
            en.Add(Key.Dialog_SelectRiverType_Canal, "Canal");
            en.Add(Key.Dialog_SelectRiverType_Lake, "Lake");
            en.Add(Key.Dialog_SelectRiverType_Ocean, "Ocean");
            en.Add(Key.Dialog_SelectRiverType_Reservoir, "Reservoir");
            en.Add(Key.Dialog_SelectRiverType_River, "River");
            en.Add(Key.Dialog_SelectRiverType_Sea, "Sea");
            en.Add(Key.Dialog_SelectUGMSCode_Title, "Выбор УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_Header, "Список УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_None, "Неопределено");
            en.Add(Key.Dialog_SelectUGMSCode_1, "ФГБУ Северное УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_2, "ФГБУ Мурманское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_3, "ФГБУ Северо-Западное УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_8, "ФГБУ Центральное УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_9, "ФГБУ Уральское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_12, "ФГБУ Приволжское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_13, "ФГБУ Северо-Кавказское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_17, "ФГБУ Обь-Иртышское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_20, "ФГБУ Западно-Сибирское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_21, "ФГБУ Среднесибирское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_22, "ФГБУ Иркутское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_23, "ФГБУ Забайкальское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_24, "ФГБУ Якутское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_25, "ФГБУ Дальневосточное УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_26, "ФГБУ Приморское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_27, "ФГБУ Камчатское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_28, "ФГБУ Центрально-Черноземное УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_29, "ФГБУ Верхне-Волжское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_33, "ФГБУ Колымское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_34, "ФГБУ Сахалинское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_38, "ФГБУ Чукотское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_41, "ФГБУ Башкирское УГМС");
            en.Add(Key.Dialog_SelectUGMSCode_42, "ФГБУ УГМС Республики Татарстан");
            en.Add(Key.Dialog_SelectUGMSCode_47, "ФГБУ Крымское УГМС");
            // The English WriteAs title closes the dialog entries. All Dialog keys from the ru
            // block have an English Add above this point, though not always in the same order.
            en.Add(Key.Dialog_WriteAs_Title, "Write as database file");
            en.Add(Key.GroupBox_AnalogPostSelector_Title, "Analog observation post");
            en.Add(Key.GroupBox_TargetPostSelector_Title, "Target observation post");
            en.Add(Key.GroupBox_PostSelector_Title, "Observation post");
            en.Add(Key.GroupBox_ObservedDataSelector_Title, "Data type");
            en.Add(Key.GroupBox_ObservedDataSelector_QYear, "Year deposit");
            en.Add(Key.GroupBox_ObservedDataSelector_QMonth, "Month average deposit");
            en.Add(Key.GroupBox_ObservedDataSelector_QMinFullForm, "Min seasonal deposit");
            en.Add(Key.GroupBox_ObservedDataSelector_QSpringFloodMax, "Spring flood max deposit");
            en.Add(Key.GroupBox_ObservedDataSelector_QRainFloodMax, "Rain flood max deposit");
            en.Add(Key.GroupBox_ObservedDataSelector_QDay, "Each day deposit");
            en.Add(Key.GroupBox_ObservedDataSelector_FloodAndRain, "Spring and rain flood");
            en.Add(Key.GroupBox_ObservedDataSelector_LevelsYear, "Year levels");
            en.Add(Key.GroupBox_ObservedDataSelector_LevelsIce, "Ice levels");
            en.Add(Key.GroupBox_ObservedDataSelector_Custom, "User values");
            en.Add(Key.GroupBox_ProlongedDataSelector_Title, "Data type");
            // The English icon tooltips mirror the ru set, one text per _ToolTip key, and again
            // none for the plain Icon keys.
            en.Add(Key.Icon_AddRecord_ToolTip, "Add record");
            en.Add(Key.Icon_Collapse_ToolTip, "Minimize columns");
            en.Add(Key.Icon_Delete_ToolTip, "Delete all");
            en.Add(Key.Icon_Erase_ToolTip, "Erase record");
            en.Add(Key.Icon_Expand_ToolTip, "Expand columns");
            en.Add(Key.Icon_Import_ToolTip, "Import data from *.HCD");
            en.Add(Key.Icon_Link_ToolTip, "Links");
            en.Add(Key.Icon_Properties_ToolTip, "Properties...");
            en.Add(Key.Icon_Tolerance_ToolTip, "Data tolerance");
            // The English menu texts are generally shorter than the Russian ones, for example
            // 'Create...' and 'Open'.
            en.Add(Key.Menu_File, "File");
            en.Add(Key.Menu_File_Create, "Create...");
            en.Add(Key.Menu_File_Open, "Open");
            en.Add(Key.Menu_File_Close, "Close");
            en.Add(Key.Menu_File_Save, "Save");
            en.Add(Key.Menu_File_WriteAs, "Write as...");
            en.Add(Key.Menu_File_Import, "Import data from *.HCD");
            en.Add(Key.Menu_File_Export, "Export to *.HCD");
            en.Add(Key.Menu_File_Exit, "Exit");
            en.Add(Key.Menu_Data, "Data");
            en.Add(Key.Menu_Data_Rivers, "Rivers");
            en.Add(Key.Menu_Data_Rivers_Add, "Add");
            en.Add(Key.Menu_Data_Rivers_Erase, "Erase");
            en.Add(Key.Menu_Data_Rivers_ShowLinks, "Show links");
            en.Add(Key.Menu_Data_Rivers_Properties, "Properties");
            en.Add(Key.Menu_Data_HydroPosts, "Hydro posts");
            en.Add(Key.Menu_Data_HydroPosts_Add, "Add");
            en.Add(Key.Menu_Data_HydroPosts_Erase, "Erase");
            en.Add(Key.Menu_Data_HydroPosts_Properties, "Properties");
            en.Add(Key.Menu_Data_ObservedData, "Observed data");
            en.Add(Key.Menu_Data_ObservedData_Add, "Add");
            en.Add(Key.Menu_Data_ObservedData_Erase, "Erase");
            en.Add(Key.Menu_Data_ProlongedData, "Prolonged data");
            en.Add(Key.Menu_Data_ProlongedData_DeleteAll, "Delete all");
            en.Add(Key.Menu_Evaluations, "Evaluations");
            en.Add(Key.Menu_Evaluations_DataLineCount, "Dataline count");
            en.Add(Key.Menu_Evaluations_CorrelationMatrix, "Correlation matrix");
            en.Add(Key.Menu_Evaluations_DifferenceIntegralCurve, "Difference integral curve");
            en.Add(Key.Menu_Evaluations_ProlongData, "Prolong data");
            en.Add(Key.Menu_View, "View");
            en.Add(Key.Menu_View_Collapse, "Minimize columns");
            en.Add(Key.Menu_View_Expand, "Expand columns");
            en.Add(Key.Menu_View_DataTolerance, "Data tolerance");
            en.Add(Key.Menu_Help, "Help");
            en.Add(Key.Menu_Help_About, "About...");
            // The English Message entries are also added in a different order from the enum.
            // Lookup by key is unaffected.
            en.Add(Key.Message_PostCodeAlreadyExists, "Hydropost with same code already exists");
            en.Add(Key.Message_CommonObservationPeriodIsTooShort, "Common observation period is too short");
            en.Add(Key.Message_CorrelationCoefficientIsTooLow, "Correlation coefficient is too low");
            en.Add(Key.Message_CodeAlreadyExists, "Water object with same code already exists");
            en.Add(Key.Message_DataNotDefined, "No selected data type");
            en.Add(Key.Message_NoCommonObservationPeriod, "No common observation period");
            en.Add(Key.Message_NoExtraPeriod, "No extra-period data in analog post");
            en.Add(Key.Message_OneRecord, "One record should be selected");
            // The English count messages end in ': '. 'Loaded post count: ' followed by 7 reads
            // 'Loaded post count: 7'.
            en.Add(Key.Message_PostLoaded, "Loaded post count: ");
            en.Add(Key.Message_PostIsTargetPost, "No possible select target post");
            en.Add(Key.Message_PostNewlyImported, "Newly imported post count: ");
            en.Add(Key.Message_PostOverwrited, "Overwrited post count: ");
            en.Add(Key.Message_PostSkipped, "Skipped post count: ");
            en.Add(Key.Message_PostWrong, "Wrong post count: ");
            en.Add(Key.Message_ProlongedValueSavedCount, "Count of saved prolonged values: ");
            en.Add(Key.Message_ProlongedValueFailedCount, "Count of failed prolonged values: ");
            en.Add(Key.Message_RiverHasGotNoLinks, "Selected river has got no dependencies");
            en.Add(Key.Message_RiverLoaded, "Loaded river count: ");
            en.Add(Key.Message_RiverNewlyImported, "Newly imported river count: ");
            en.Add(Key.Message_RiverOverwrited, "Overwrited river count: ");
            en.Add(Key.Message_RiverSkipped, "Skipped river count: ");
            en.Add(Key.Message_RiverWrong, "Wrong river count: ");
            en.Add(Key.Message_TargetValueIsEmpty_Date, "Impossible set date because target value is empty");
            en.Add(Key.Message_TargetValueIsEmpty_Note, "Impossible set note because target value is empty");

            // The same run-time concatenation as in ru: 9.ToString() gives '9', so the text reads
            // 'River code must be digit from 9 symbols'.
            en.Add(Key.Message_IncorrectRiverCode, "River code must be digit from " + 9.ToString() + " symbols");
            en.Add(Key.Message_IncorrectPostCode, "Post code must be digit from " + 5.ToString() + " symbols");
            en.Add(Key.Message_IncorrectTerritoryCode, "Territory code must be digit from " + 9.ToString() + " symbols");
            en.Add(Key.Message_IncorrectLandscapeZoneCode, "Landscape zone code must be digit from one symbol");
            // The range 1 to 89 and the 1800 date bound repeat the ru wording. Both languages must
            // change together if the accepted range changes.
            en.Add(Key.Message_IncorrectAdmCode, "Adm code must be from 1 to 89");
            en.Add(Key.Message_IncorrectDate, "Date must be from 1800 to current date");
            en.Add(Key.Message_IncorrectDateArableDetect, "Arable detect year must be from 1800 to current year");
            en.Add(Key.Message_IncorrectDateClose, "Close date must be from 1800 to current date");
            en.Add(Key.Message_IncorrectDateOpen, "Open date must be from 1800 to current date");
            en.Add(Key.Message_IncorrectDateReopening, "Reopening date must be from 1800 to current date");
            en.Add(Key.Message_ImpossibleEraseRiverCombo, "Impossible erase river with posts or children rivers");
            en.Add(Key.Message_ImpossibleEraseRiverWithChildrenRiver, "Impossible erase river with children rivers");
            en.Add(Key.Message_ImpossibleEraseRiverWithPost, "Impossible erase river with posts");
            // The English conversion messages are single lines, unlike the two-line Russian
            // versions.
            en.Add(Key.Message_UnableConvertValue, "Unable convert new value to number");
            en.Add(Key.Message_UnableConvertValue_ArableDensity, "Unable convert arable density to number");
            en.Add(Key.Message_UnableConvertValue_AreaTotal, "Unable convert total area to number");
            en.Add(Key.Message_UnableConvertValue_AreaUSSR, "Unable convert USSR area to number");
            en.Add(Key.Message_UnableConvertValue_AverageRiverSlope, "Unable convert average river slope to number");
            en.Add(Key.Message_UnableConvertValue_AverageWatershedHeight, "Unable convert average watershed height to number");
            en.Add(Key.Message_UnableConvertValue_AverageWatershedSlope, "Unable convert average watershed slope to number");
            en.Add(Key.Message_UnableConvertValue_DrainLandArea, "Unable convert drain land area to number");
            en.Add(Key.Message_UnableConvertValue_DrainForestArea, "Unable convert drain forest area to number");
            en.Add(Key.Message_UnableConvertValue_GlaciationDensity, "Unable convert glaciation density to number");
            en.Add(Key.Message_UnableConvertValue_ForestDensity, "Unable convert forest density to number");
            en.Add(Key.Message_UnableConvertValue_LakeArea, "Unable convert lake area to number");
            en.Add(Key.Message_UnableConvertValue_LakeCount, "Unable convert lake count to number");
            en.Add(Key.Message_UnableConvertValue_LakeDensity, "Unable convert lake density to number");
            en.Add(Key.Message_UnableConvertValue_Latitude, "Unable convert latitude to number");
            en.Add(Key.Message_UnableConvertValue_Longitude, "Unable convert longitude to number");
            en.Add(Key.Message_UnableConvertValue_LengthTotal, "Unable convert total length to number");
            en.Add(Key.Message_UnableConvertValue_LengthUSSR, "Unable convert USSR length to number");
            en.Add(Key.Message_UnableConvertValue_MouthDistance, "Unable convert mouth distance to number");
            en.Add(Key.Message_UnableConvertValue_NullHeight, "Unable convert null height to number");
            en.Add(Key.Message_UnableConvertValue_ParentRiverCount, "Unable convert parent river count to number");
            en.Add(Key.Message_UnableConvertValue_ParentRiverLength, "Unable convert parent river length to number");
            en.Add(Key.Message_UnableConvertValue_RiverBedNetworkDensity, "Unable convert riverbed network density to number");
            en.Add(Key.Message_UnableConvertValue_SourceDistance, "Unable convert source distance to number");
            en.Add(Key.Message_UnableConvertValue_TundraDensity, "Unable convert tundra density to number");
            en.Add(Key.Message_UnableConvertValue_WeightedRiverSlope, "Unable convert weighted river slope to number");
            en.Add(Key.Message_UnableConvertValue_WetlandDensity, "Unable convert wetland density to number");
            en.Add(Key.Message_SameOwnerCode, "Owner river code must differ from itself river code");
            en.Add(Key.Message_YearAlreadyExists, "Such a year value already exists");

            // The English RadioButton texts are single-line counterparts of the English column
            // titles.
            en.Add(Key.RadioButton_IceThicknessMax, "Max ice thickness");
            en.Add(Key.RadioButton_LevelAutumnIceDriftMax, "Autumn ice drift max level, cm");
            en.Add(Key.RadioButton_LevelAutumnIceDriftMin, "Autumn ice drift min level, cm");
            en.Add(Key.RadioButton_LevelGlaciationMax, "Glaciation max level, cm");
            en.Add(Key.RadioButton_LevelGlaciationMin, "Glaciation min level, cm");
            en.Add(Key.RadioButton_LevelIceHigh, "Ice movement high level, cm");
            en.Add(Key.RadioButton_LevelIceLow, "Ice movement low level, cm");
            en.Add(Key.RadioButton_LevelOpenWaterMax, "Open water max level, cm");
            en.Add(Key.RadioButton_LevelOpenWaterMin, "Open water min level, cm");
            en.Add(Key.RadioButton_LevelSpringIceDriftMax, "Spring ice drift max level, cm");
            en.Add(Key.RadioButton_LevelSpringIceDriftMin, "Spring ice drift min level, cm");
            en.Add(Key.RadioButton_LevelYearAverage, "Average year level, cm");
            en.Add(Key.RadioButton_LevelYearMax, "Max year level, cm");
            en.Add(Key.RadioButton_LevelYearMin, "Min year level, cm");
            en.Add(Key.RadioButton_Q30DaysSummerMin, "30 days summer min deposit");
            en.Add(Key.RadioButton_Q30DaysWinterMin, "30 days winter min deposit");
            en.Add(Key.RadioButton_Q30DaysYearMin, "30 days year min deposit");
            en.Add(Key.RadioButton_QMomentSummerMin, "Moment summer min deposit");
            en.Add(Key.RadioButton_QMomentWinterMin, "Moment winter min deposit");
            en.Add(Key.RadioButton_QMomentYearMax, "Moment year max deposit");
            en.Add(Key.RadioButton_QMomentYearMin, "Moment year min deposit");
            en.Add(Key.RadioButton_QMonthSummerMinAverage, "Monthly summer min average deposit");
            en.Add(Key.RadioButton_QMonthWinterMinAverage, "Monthly winter min average deposit");
            en.Add(Key.RadioButton_QMonthYearMinAverage, "Monthly year min average deposit");
            en.Add(Key.RadioButton_QYearAverage, "Average year deposit");
            en.Add(Key.RadioButton_QMonth_01, "Monthly average January deposit");
            en.Add(Key.RadioButton_QMonth_02, "Monthly average February deposit");
            en.Add(Key.RadioButton_QMonth_03, "Monthly average March deposit");
            en.Add(Key.RadioButton_QMonth_04, "Monthly average April deposit");
            en.Add(Key.RadioButton_QMonth_05, "Monthly average May deposit");
            en.Add(Key.RadioButton_QMonth_06, "Monthly average June deposit");
            en.Add(Key.RadioButton_QMonth_07, "Monthly average July deposit");
            en.Add(Key.RadioButton_QMonth_08, "Monthly average August deposit");
            en.Add(Key.RadioButton_QMonth_09, "Monthly average September deposit");
            en.Add(Key.RadioButton_QMonth_10, "Monthly average October deposit");
            en.Add(Key.RadioButton_QMonth_11, "Monthly average November deposit");
            en.Add(Key.RadioButton_QMonth_12, "Monthly average December deposit");
            en.Add(Key.RadioButton_QRainFloodBefore, "Pre-rainflood deposit");
            en.Add(Key.RadioButton_QRainFloodMomentMax, "Rainflood max moment deposit");
            en.Add(Key.RadioButton_QRainFloodMaxAveragePerDay, "Rainflood max deposit per day");
            en.Add(Key.RadioButton_QSpringFloodMomentMax, "Springflood max moment deposit");
            en.Add(Key.RadioButton_QSpringFloodMaxAveragePerDay, "Springflood max deposit per day");
            en.Add(Key.RadioButton_RainFloodRunoffDepth, "Rainflood runoff depth, mm");
            en.Add(Key.RadioButton_RainFloodRunoffDepthBefore, "Pre-rainflood runoff depth, mm");
            en.Add(Key.RadioButton_SpringFloodRunoffDepth, "Springflood runoff depth, mm");
            en.Add(Key.RadioButton_UserValue_1, "User value 1");
            en.Add(Key.RadioButton_UserValue_2, "User value 2");
            en.Add(Key.RadioButton_UserValue_3, "User value 3");
            en.Add(Key.RadioButton_UserValue_4, "User value 4");
            en.Add(Key.RadioButton_UserValue_5, "User value 5");

            // The English tab headers close the en dictionary. Here Tab_Header_ProlongedData reads
            // 'Restored data', while the menu entry for the same data reads 'Prolonged data'.
            en.Add(Key.Tab_Header_UserValue, "User data");
            en.Add(Key.Tab_Header_QYear, "Year deposit");
            en.Add(Key.Tab_Header_QMonth, "Month deposit");
            en.Add(Key.Tab_Header_Flood, "Spring and rain flood");
            en.Add(Key.Tab_Header_Levels, "Levels");
            en.Add(Key.Tab_Header_Rivers, "Rivers");
            en.Add(Key.Tab_Header_Posts, "Posts");
            en.Add(Key.Tab_Header_ObservedData, "Observed data");
            en.Add(Key.Tab_Header_ProlongedData, "Restored data");
            en.Add(Key.Tab_Header_ProlongAction, "Prolong data action");
            en.Add(Key.Tab_Header_AnalogPostList, "Analog post list");

            // Assigning the list last means _dictionaries holds no list until every Add above has
            // run. The order in the initializer, ru then en, is the order Text scans. Adding a
            // language means building its dictionary above and listing it here, with
            // CurrentLanguage set to exactly the code passed to its constructor.
            _dictionaries = new List<LanguageDictionary>() { ru, en };
        }
    }
}
