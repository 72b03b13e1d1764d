/*
 * Static lookup data and small helpers for HCD data. It holds Russian labels for database tables
 * and data series, code-to-label and index-to-code dictionaries, code-to-resource-key maps for
 * dialog choices, and HCD text markers. GetHCDTableKey and GetProlongedDataCode invert
 * DataBaseTables and ProlongedSerieCodes by exact label. GetHCDDateTime parses dd.MM.yyyy dates,
 * and HydroPostCodeIsValid pads and length-checks a post code. The label constants repeat the
 * dictionary values character for character, so a constant can be passed straight to the reverse
 * lookups.
 */
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Xml.Serialization;

namespace Zenravo.HydroMaster
{
    public static class HydroDictionaries
    {
        public const int RIVER_CODE_LENGTH = 9;
        /// <summary>
        /// HydroPostCodeIsValid accepts exactly this many characters after padding.
        /// </summary>
        public const int HYDROPOST_CODE_LENGTH = 5;

        /// <summary>
        /// Each table label equals the DataBaseTables value stored under the code in its name; for
        /// example, TAB_3001 sits under "3001". TAB_3001 has the same text as Q_YEAR_AVERAGE, so
        /// the chosen lookup decides whether the text names a table or a series.
        /// </summary>
        public const String TAB_1001 = "Таблица водотоков";
        public const String TAB_1101 = "Таблица постов";
        public const String TAB_1002 = "Неизвестная таблица";
        public const String TAB_3001 = "Среднегодовые расходы воды";
        public const String TAB_3002 = "Среднемесячные расходы воды";
        public const String TAB_3003 = "Максимальные в году расходы воды";
        public const String TAB_3004 = "Максимальный сток весеннего половодья";
        public const String TAB_3005 = "Максимальный сток дождевых паводков";
        public const String TAB_3006 = "Максимальные в году уровни воды";
        public const String TAB_3007 = "Минимальный сток полная форма";
        public const String TAB_3008 = "Минимальный сток сокращенная форма";
        public const String TAB_3009 = "Суточные расходы воды";
        public const String TAB_3010 = "Половодья и паводки";
        public const String TAB_3020 = "Уровни";
        public const String TAB_4000 = "Продленные ряды";

        /// <summary>
        /// The date separator matches the dd.MM.yyyy pattern used in GetHCDDateTime.
        /// </summary>
        public const String HCD_HEADER = "$MTF_HYDROCALC_V1.00";
        public const char HCD_DELIMITER = ';';
        public const char HCD_DATE_DELIMITER = '.';
        public const String TABLE_START = "ID_TAB=";
        public const String TABLE_END = "_END";
        /// <summary>
        /// Every label from here to USER_VALUE_5 matches exactly one ProlongedSerieCodes value, so
        /// GetProlongedDataCode turns it into its code; for example, Q_YEAR_AVERAGE gives 301.
        /// </summary>
        public const String ICE_THICKNESS_MAX = "Наибольшая толщина льда, см";
        public const String LEVEL_AUTUMN_ICE_DRIFT_MAX = "Максимальный уровень периода осеннего ледохода, см";
        public const String LEVEL_AUTUMN_ICE_DRIFT_MIN = "Минимальный уровень периода осеннего ледохода, см";
        public const String LEVEL_GLACIATION_MAX = "Максимальный уровень периода ледостава, см";
        public const String LEVEL_GLACIATION_MIN = "Минимальный уровень периода ледостава, см";
        public const String LEVEL_ICE_HIGH = "Уровень высокой подвижки льда";
        public const String LEVEL_ICE_LOW = "Уровень низкой подвижки льда";
        public const String LEVEL_OPEN_WATER_MAX = "Максимальный уровень периода открытого русла, см";
        public const String LEVEL_OPEN_WATER_MIN = "Минимальный уровень периода открытого русла, см";
        public const String LEVEL_SPRING_ICE_DRIFT_MAX = "Максимальный уровень периода весеннего ледохода, см";
        public const String LEVEL_SPRING_ICE_DRIFT_MIN = "Минимальный уровень периода весеннего ледохода, см";
        public const String LEVEL_YEAR_AVERAGE = "Среднегодовые уровни";
        public const String LEVEL_YEAR_MAX = "Максимальные в году уровни";
        /// <summary>
        /// The suffix keeps this label distinct from LEVEL_YEAR_MAX, so the two resolve to
        /// different codes, 437 and 350. The other suffixed labels resolve to 403, 404 and 405.
        /// </summary>
        public const String LEVEL_YEAR_MAX_DUPLICATE = "Максимальные в году уровни (дубликат)";
        public const String LEVEL_YEAR_MIN = "Минимальные в году уровни";
        public const String Q_30DAYS_SUMMER_MIN = "Наименьший 30-суточный расход за летнюю межень";
        public const String Q_30DAYS_WINTER_MIN = "Наименьший 30-суточный расход за зимнюю межень";
        public const String Q_30DAYS_YEAR_MIN = "Наименьший 30-суточный расход за год";
        public const String Q_MOMENT_SUMMER_MIN = "Наименьший срочный расход за летнюю межень";
        public const String Q_MOMENT_SUMMER_MIN_DUPLICATE = "Наименьший срочный расход за летнюю межень (дубликат)";
        public const String Q_MOMENT_WINTER_MIN = "Наименьший срочный расход за зимнюю межень";
        public const String Q_MOMENT_WINTER_MIN_DUPLICATE = "Наименьший срочный расход за зимнюю межень (дубликат)";
        public const String Q_MOMENT_YEAR_MAX = "Максимальные срочные расходы воды";
        public const String Q_MOMENT_YEAR_MIN = "Наименьший срочный расход воды за год";
        public const String Q_MOMENT_YEAR_MIN_DUPLICATE = "Наименьший срочный расход воды за год (дубликат)";
        /// <summary>
        /// Q_MONTH_01 to Q_MONTH_12 map to the consecutive codes 306 to 317.
        /// </summary>
        public const String Q_MONTH_01 = "Среднемесячные расходы воды за январь";
        public const String Q_MONTH_02 = "Среднемесячные расходы воды за февраль";
        public const String Q_MONTH_03 = "Среднемесячные расходы воды за март";
        public const String Q_MONTH_04 = "Среднемесячные расходы воды за апрель";
        public const String Q_MONTH_05 = "Среднемесячные расходы воды за май";
        public const String Q_MONTH_06 = "Среднемесячные расходы воды за июнь";
        public const String Q_MONTH_07 = "Среднемесячные расходы воды за июль";
        public const String Q_MONTH_08 = "Среднемесячные расходы воды за август";
        public const String Q_MONTH_09 = "Среднемесячные расходы воды за сентябрь";
        public const String Q_MONTH_10 = "Среднемесячные расходы воды за октябрь";
        public const String Q_MONTH_11 = "Среднемесячные расходы воды за ноябрь";
        public const String Q_MONTH_12 = "Среднемесячные расходы воды за декабрь";
        public const String Q_MONTH_SUMMER_MIN_AVERAGE = "Наименьший среднемесячный расход за летнюю межень";
        public const String Q_MONTH_WINTER_MIN_AVERAGE = "Наименьший среднемесячный расход за зимнюю межень";
        public const String Q_MONTH_YEAR_MIN_AVERAGE = "Наименьший в году среднемесячный расход";
        public const String Q_RAIN_FLOOD_BEFORE = "Предпаводковый расход воды";
        public const String Q_RAIN_FLOOD_MOMENT_MAX = "Максимальные срочные расходы воды дождевых паводков";
        public const String Q_RAIN_FLOOD_MAX_AVERAGE_PER_DAY = "Максимальные расходы воды дождевых паводков среднесуточные";
        public const String Q_SPRING_FLOOD_MOMENT_MAX = "Максимальные срочные расходы воды весеннего половодья";
        public const String Q_SPRING_FLOOD_MAX_AVERAGE_PER_DAY = "Максимальные среднесуточные расходы весеннего половодья";
        public const String Q_YEAR_AVERAGE = "Среднегодовые расходы воды";
        public const String RAIN_FLOOD_RUNOFF_DEPTH = "Слой стока за дождевой паводок";
        public const String RAIN_FLOOD_RUNOFF_DEPTH_BEFORE = "Слой стока до пика паводка";
        public const String SPRING_FLOOD_RUNOFF_DEPTH = "Слой стока весеннего половодья";
        /// <summary>
        /// USER_VALUE_1 to USER_VALUE_5 map to codes 450 to 454.
        /// </summary>
        public const String USER_VALUE_1 = "Пользовательская характеристика 1";
        public const String USER_VALUE_2 = "Пользовательская характеристика 2";
        public const String USER_VALUE_3 = "Пользовательская характеристика 3";
        public const String USER_VALUE_4 = "Пользовательская характеристика 4";
        public const String USER_VALUE_5 = "Пользовательская характеристика 5";
        /// <summary>
        /// Inclusive bounds, 1 to 89.
        /// </summary>
        public const int ADM_CODE_MIN = 1;
        public const int ADM_CODE_MAX = 89;

        /// <summary>
        /// Maps each index from 0 to 49 exactly once to a ProlongedSerieCodes key. The indexes do
        /// not follow code order; for example, 1 maps to 321 and 2 maps to 365. Codes 403, 404, 405
        /// and 437 have labels but no index, so no index reaches them.
        /// </summary>
        public static readonly Dictionary<int, int> HCD_DataTypeIndex = new Dictionary<int, int>()
        {
            {0, 301},
            {11, 306},
            {12, 307},
            {13, 308},
            {14, 309},
            {15, 310},
            {16, 311},
            {17, 312},
            {18, 313},
            {19, 314},
            {20, 315},
            {21, 316},
            {22, 317},
            {1, 321},
            {28, 326},
            {29, 328},
            {30, 330},
            {23, 337},
            {24, 339},
            {26, 340},
            {27, 341},
            {25, 342},
            {32, 350},
            {3, 355},
            {6, 357},
            {9, 359},
            {4, 360},
            {7, 362},
            {10, 364},
            {2, 365},
            {5, 368},
            {8, 371},
            {31, 436},
            {33, 438},
            {34, 439},
            {35, 440},
            {38, 441},
            {39, 442},
            {36, 443},
            {37, 444},
            {42, 445},
            {43, 446},
            {40, 447},
            {41, 448},
            {44, 449},
            {45, 450},
            {46, 451},
            {47, 452},
            {48, 453},
            {49, 454}
        };
        /// <summary>
        /// Keys are sparse, so a code must be checked with ContainsKey or TryGetValue before
        /// indexing, or KeyNotFoundException is thrown. The values are unique, so a label maps back
        /// to at most one code.
        /// </summary>
        public static readonly Dictionary<int, string> ProlongedSerieCodes = new Dictionary<int, string>()
        {
            {301, "Среднегодовые расходы воды"},
            {306, "Среднемесячные расходы воды за январь"},
            {307, "Среднемесячные расходы воды за февраль"},
            {308, "Среднемесячные расходы воды за март"},
            {309, "Среднемесячные расходы воды за апрель"},
            {310, "Среднемесячные расходы воды за май"},
            {311, "Среднемесячные расходы воды за июнь"},
            {312, "Среднемесячные расходы воды за июль"},
            {313, "Среднемесячные расходы воды за август"},
            {314, "Среднемесячные расходы воды за сентябрь"},
            {315, "Среднемесячные расходы воды за октябрь"},
            {316, "Среднемесячные расходы воды за ноябрь"},
            {317, "Среднемесячные расходы воды за декабрь"},
            {321, "Максимальные срочные расходы воды"},
            {326, "Максимальные срочные расходы воды весеннего половодья"},
            {328, "Максимальные среднесуточные расходы весеннего половодья"},
            {330, "Слой стока весеннего половодья"},
            {337, "Максимальные срочные расходы воды дождевых паводков"},
            {339, "Максимальные расходы воды дождевых паводков среднесуточные"},
            {340, "Слой стока за дождевой паводок"},
            {341, "Слой стока до пика паводка"},
            {342, "Предпаводковый расход воды"},
            {350, "Максимальные в году уровни"},
            {355, "Наименьший срочный расход за летнюю межень"},
            {357, "Наименьший среднемесячный расход за летнюю межень"},
            {359, "Наименьший 30-суточный расход за летнюю межень"},
            {360, "Наименьший срочный расход за зимнюю межень"},
            {362, "Наименьший среднемесячный расход за зимнюю межень"},
            {364, "Наименьший 30-суточный расход за зимнюю межень"},
            {365, "Наименьший срочный расход воды за год"},
            {368, "Наименьший в году среднемесячный расход"},
            {371, "Наименьший 30-суточный расход за год"},
            {403, "Наименьший срочный расход воды за год (дубликат)"},
            {404, "Наименьший срочный расход за летнюю межень (дубликат)"},
            {405, "Наименьший срочный расход за зимнюю межень (дубликат)"},
            {436, "Среднегодовые уровни"},
            {437, "Максимальные в году уровни (дубликат)"},
            {438, "Минимальные в году уровни"},
            {439, "Максимальный уровень периода весеннего ледохода, см"},
            {440, "Минимальный уровень периода весеннего ледохода, см"},
            {441, "Уровень высокой подвижки льда"},
            {442, "Уровень низкой подвижки льда"},
            {443, "Максимальный уровень периода открытого русла, см"},
            {444, "Минимальный уровень периода открытого русла, см"},
            {445, "Максимальный уровень периода осеннего ледохода, см"},
            {446, "Минимальный уровень периода осеннего ледохода, см"},
            {447, "Максимальный уровень периода ледостава, см"},
            {448, "Минимальный уровень периода ледостава, см"},
            {449, "Наибольшая толщина льда, см"},
            {450, "Пользовательская характеристика 1"},
            {451, "Пользовательская характеристика 2"},
            {452, "Пользовательская характеристика 3"},
            {453, "Пользовательская характеристика 4"},
            {454, "Пользовательская характеристика 5"},
        };

        /// <summary>
        /// Table codes are string keys, so lookups must pass digit text such as "3001", not an
        /// integer.
        /// </summary>
        public static Dictionary<string, string> DataBaseTables = new Dictionary<string, string>()
        {
            {"1001", "Таблица водотоков"},
            {"1101", "Таблица постов"},
            {"1002", "Неизвестная таблица"},
            {"3001", "Среднегодовые расходы воды"},
            {"3002", "Среднемесячные расходы воды"},
            {"3003", "Максимальные в году расходы воды"},
            {"3004", "Максимальный сток весеннего половодья"},
            {"3005", "Максимальный сток дождевых паводков"},
            {"3006", "Максимальные в году уровни воды"},
            {"3007", "Минимальный сток полная форма"},
            {"3008", "Минимальный сток сокращенная форма"},
            {"3009", "Суточные расходы воды"},
            {"3010", "Половодья и паводки"},
            {"3020", "Уровни"},
            {"4000", "Продленные ряды"},
        };
        /// <summary>
        /// Holds one byte per table code under the same keys as DataBaseTables, except that "1002"
        /// has no entry here, so indexing it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, byte> DataBaseTableLength = new Dictionary<string, byte>()
        {
            {"1001", 19},
            {"1101", 40},
            {"3001", 4},
            {"3002", 14},
            {"3003", 4},
            {"3004", 10},
            {"3005", 12},
            {"3006", 4},
            {"3007", 20},
            {"3008", 5},
            {"3009", 15},
            {"3010", 6},
            {"3020", 26},
            {"4000", 5},
        };
        /// <summary>
        /// Keys run from 0 to 47 with gaps, so unknown codes need TryGetValue or ContainsKey
        /// because the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, Resource.Key> UGMSCode = new Dictionary<int, Resource.Key>()
        {
            {0, Resource.Key.Dialog_SelectUGMSCode_None},
            {1, Resource.Key.Dialog_SelectUGMSCode_1},
            {2, Resource.Key.Dialog_SelectUGMSCode_2},
            {3, Resource.Key.Dialog_SelectUGMSCode_3},
            {8, Resource.Key.Dialog_SelectUGMSCode_8},
            {9, Resource.Key.Dialog_SelectUGMSCode_9},
            {12, Resource.Key.Dialog_SelectUGMSCode_12},
            {13, Resource.Key.Dialog_SelectUGMSCode_13},
            {17, Resource.Key.Dialog_SelectUGMSCode_17},
            {20, Resource.Key.Dialog_SelectUGMSCode_20},
            {21, Resource.Key.Dialog_SelectUGMSCode_21},
            {22, Resource.Key.Dialog_SelectUGMSCode_22},
            {23, Resource.Key.Dialog_SelectUGMSCode_23},
            {24, Resource.Key.Dialog_SelectUGMSCode_24},
            {25, Resource.Key.Dialog_SelectUGMSCode_25},
            {26, Resource.Key.Dialog_SelectUGMSCode_26},
            {27, Resource.Key.Dialog_SelectUGMSCode_27},
            {28, Resource.Key.Dialog_SelectUGMSCode_28},
            {29, Resource.Key.Dialog_SelectUGMSCode_29},
            {33, Resource.Key.Dialog_SelectUGMSCode_33},
            {34, Resource.Key.Dialog_SelectUGMSCode_34},
            {38, Resource.Key.Dialog_SelectUGMSCode_38},
            {41, Resource.Key.Dialog_SelectUGMSCode_41},
            {42, Resource.Key.Dialog_SelectUGMSCode_42},
            {47, Resource.Key.Dialog_SelectUGMSCode_47},
        };
        /// <summary>
        /// Holds only keys 0 to 3 and 100 to 103.
        /// </summary>
        public static Dictionary<int, Resource.Key> HydroDataNote = new Dictionary<int, Resource.Key>()
        {
            {0, Resource.Key.Dialog_SelectNote_NoteNone},
            {1, Resource.Key.Dialog_SelectNote_NoteObservedValue},
            {2, Resource.Key.Dialog_SelectNote_NoteCalculatedValue},
            {3, Resource.Key.Dialog_SelectNote_NoteProlongedValue},
            {100, Resource.Key.Dialog_SelectNote_NotePublishedValue},
            {101, Resource.Key.Dialog_SelectNote_NoteMonthlyAverage},
            {102, Resource.Key.Dialog_SelectNote_NoteDecadeAverage},
            {103, Resource.Key.Dialog_SelectNote_NoteDailyAverage},
        };
        /// <summary>
        /// Keys are 1 to 6, with no entry for 0.
        /// </summary>
        public static Dictionary<int, Resource.Key> RiverType = new Dictionary<int, Resource.Key>()
        {
            {1, Resource.Key.Dialog_SelectRiverType_River},
            {2, Resource.Key.Dialog_SelectRiverType_Canal},
            {3, Resource.Key.Dialog_SelectRiverType_Lake},
            {4, Resource.Key.Dialog_SelectRiverType_Reservoir},
            {5, Resource.Key.Dialog_SelectRiverType_Sea},
            {6, Resource.Key.Dialog_SelectRiverType_Ocean},
        };
        /// <summary>
        /// Holds only keys 0 to 3 and 12.
        /// </summary>
        public static Dictionary<int, Resource.Key> HeightSystemCode = new Dictionary<int, Resource.Key>()
        {
            {0, Resource.Key.Dialog_SelectHeightSystemCode_None},
            {1, Resource.Key.Dialog_SelectHeightSystemCode_Baltic},
            {2, Resource.Key.Dialog_SelectHeightSystemCode_Relative},
            {3, Resource.Key.Dialog_SelectHeightSystemCode_Absolute},
            {12, Resource.Key.Dialog_SelectHeightSystemCode_BalticNoAccuracy},
        };

        /// <summary>
        /// Reverse lookup by linear scan with ordinal, case-sensitive == matching. It returns the
        /// code of the matching label, for example "Уровни" gives "3020", or an empty string when
        /// nothing matches. Because the values are unique, at most one entry can match, even though
        /// the loop keeps the last match and does not break.
        /// </summary>
        public static string GetHCDTableKey(string TableValue)
        {
            string Result = String.Empty;

            foreach (KeyValuePair<string, string> KVP in DataBaseTables)
            {
                if (KVP.Value == TableValue)
                {
                    Result = KVP.Key;
                }
            }
            return Result;
        }

        /// <summary>
        /// Scans ProlongedSerieCodes the same way and returns -1 for an unknown label.
        /// </summary>
        public static int GetProlongedDataCode(string DataTypeName)
        {
            int Result = -1;

            foreach (KeyValuePair<int, string> KVP in ProlongedSerieCodes)
            {
                if (KVP.Value == DataTypeName)
                {
                    Result = KVP.Key;
                }
            }
            return Result;
        }

        /// <summary>
        /// TryParseExact with "dd" and "MM" needs two-digit day and month, so "05.03.1998" parses
        /// and "5.3.1998" does not. The null provider means the current culture's format info. A
        /// failed parse returns DateManipulator.FakeDate instead of throwing, so callers detect bad
        /// input by comparing against that value.
        /// </summary>
        public static DateTime GetHCDDateTime(string DateTimeHCDFormat)
        {
            string DateFormatString = "dd.MM.yyyy";
            DateTime Result;
            if (!DateTime.TryParseExact(DateTimeHCDFormat, DateFormatString, null, DateTimeStyles.None, out Result))
            {
                Result = DateManipulator.FakeDate;
            }
            return Result;
        }

        /// <summary>
        /// Only the length is checked: a four-character code gets a leading zero, and then exactly
        /// five characters passes. "1234" gives "01234" and true, while "123" stays "123" and gives
        /// false. Characters are not inspected, so "12a4" passes as "012a4". ValidCode is assigned
        /// on both outcomes, and a null GivenCode throws NullReferenceException.
        /// </summary>
        public static bool HydroPostCodeIsValid(string GivenCode, out string ValidCode)
        {
            if (GivenCode.Length == 4) { ValidCode = "0" + GivenCode; } else { ValidCode = GivenCode; }
            if (ValidCode.Length == 5) { return true; }
            return false;
        }
    }
}
