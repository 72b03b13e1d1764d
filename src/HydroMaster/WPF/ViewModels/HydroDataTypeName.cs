/*
 * Holds the localized display names of 50 hydrological data types, addressed by a zero-based index
 * from 0 to 49. The static constructor fills the name table once, before the first member is used.
 * The index lookups read only that table: in-range indexes return a stored name, and out-of-range
 * ones return the "data not defined" message instead of throwing. The grid header lookup does not
 * read the table; it maps the same indexes to a separate family of resource keys. A new data type
 * therefore needs an entry in both places, at the same index.
 */
namespace Zenravo.HydroMaster.WPF.ViewModels
{
    public static class HydroDataTypeName
    {
        /// <summary>
        /// Each slot holds the string Resource.Text returned when the type was initialized, so
        /// lookups of valid indexes do not call Resource.Text again. Its length, fixed at 50, is
        /// the upper bound that every range check compares against.
        /// </summary>
        static string[] Names;
        /// <summary>
        /// Returns the array itself, not a copy, so a caller that writes into it changes what
        /// GetByIndex and GetGroupByIndex return afterwards.
        /// </summary>
        public static string[] GetAll => Names;

        /// <summary>
        /// Any index outside 0..Names.Length-1, such as -1 or 50, yields the localized "data not
        /// defined" text instead of an IndexOutOfRangeException.
        /// </summary>
        public static string GetByIndex(int Index)
        {
            // The fallback text is looked up on every call, even when a valid index then replaces
            // it.
            string Result = Resource.Text(Resource.Key.Message_DataNotDefined);
            if (Index >= 0 && Index < Names.Length)
            {
                Result = Names[Index];
            }
            return Result;
        }

        /// <summary>
        /// Returns exactly Count entries, starting at StartIndex, with the "data not defined" text
        /// in every slot that falls outside the table. For example, StartIndex 48 and Count 4 gives
        /// Names[48], Names[49] and two fallback texts. A Count of 0 gives an empty array, and a
        /// negative Count makes the array allocation throw.
        /// </summary>
        public static string[] GetGroupByIndex(int StartIndex, int Count)
        {
            string[] Result = new string[Count];
            // Two counters advance together: Index walks through the source table, and i walks
            // through the result, which always starts at 0.
            for (int Index = StartIndex, i = 0; i < Count; i++, Index ++)
            {
                // The fallback is resolved separately for each slot, so a run that lies entirely
                // out of range costs one resource lookup per element.
                string Name = Resource.Text(Resource.Key.Message_DataNotDefined);
                if (Index >= 0 && Index < Names.Length)
                {
                    Name = Names[Index];
                }
                Result[i] = Name;
            }
            return Result;
        }

        /// <summary>
        /// The slot order here defines what each data type index means, and every index 0..49 is
        /// assigned once. The resource keys fall into contiguous blocks: 0–10 are yearly and
        /// seasonal Q values, 11–22 are the twelve QMonth keys, 23–30 are flood keys, 31–43 are
        /// Level keys, 44 is the ice thickness key, and 45–49 are the five user values.
        /// </summary>
        static HydroDataTypeName()
        {
            // Growing the table means changing this size, and the bounds checks in both index
            // lookups follow Names.Length automatically.
            Names = new string[50];
            Names[0] = Resource.Text(Resource.Key.RadioButton_QYearAverage);
            Names[1] = Resource.Text(Resource.Key.RadioButton_QMomentYearMax);
            Names[2] = Resource.Text(Resource.Key.RadioButton_QMomentYearMin);
            Names[3] = Resource.Text(Resource.Key.RadioButton_QMomentSummerMin);
            Names[4] = Resource.Text(Resource.Key.RadioButton_QMomentWinterMin);
            Names[5] = Resource.Text(Resource.Key.RadioButton_QMonthYearMinAverage);
            Names[6] = Resource.Text(Resource.Key.RadioButton_QMonthSummerMinAverage);
            Names[7] = Resource.Text(Resource.Key.RadioButton_QMonthWinterMinAverage);
            Names[8] = Resource.Text(Resource.Key.RadioButton_Q30DaysYearMin);
            Names[9] = Resource.Text(Resource.Key.RadioButton_Q30DaysSummerMin);
            Names[10] = Resource.Text(Resource.Key.RadioButton_Q30DaysWinterMin);
            // Month keys 01..12 occupy indexes 11..22 in order, so month m sits at index 10 + m;
            // for example, month 3 is index 13.
            Names[11] = Resource.Text(Resource.Key.RadioButton_QMonth_01);
            Names[12] = Resource.Text(Resource.Key.RadioButton_QMonth_02);
            Names[13] = Resource.Text(Resource.Key.RadioButton_QMonth_03);
            Names[14] = Resource.Text(Resource.Key.RadioButton_QMonth_04);
            Names[15] = Resource.Text(Resource.Key.RadioButton_QMonth_05);
            Names[16] = Resource.Text(Resource.Key.RadioButton_QMonth_06);
            Names[17] = Resource.Text(Resource.Key.RadioButton_QMonth_07);
            Names[18] = Resource.Text(Resource.Key.RadioButton_QMonth_08);
            Names[19] = Resource.Text(Resource.Key.RadioButton_QMonth_09);
            Names[20] = Resource.Text(Resource.Key.RadioButton_QMonth_10);
            Names[21] = Resource.Text(Resource.Key.RadioButton_QMonth_11);
            Names[22] = Resource.Text(Resource.Key.RadioButton_QMonth_12);
            Names[23] = Resource.Text(Resource.Key.RadioButton_QRainFloodMomentMax);
            Names[24] = Resource.Text(Resource.Key.RadioButton_QRainFloodMaxAveragePerDay);
            Names[25] = Resource.Text(Resource.Key.RadioButton_QRainFloodBefore);
            Names[26] = Resource.Text(Resource.Key.RadioButton_RainFloodRunoffDepth);
            Names[27] = Resource.Text(Resource.Key.RadioButton_RainFloodRunoffDepthBefore);
            Names[28] = Resource.Text(Resource.Key.RadioButton_QSpringFloodMomentMax);
            Names[29] = Resource.Text(Resource.Key.RadioButton_QSpringFloodMaxAveragePerDay);
            Names[30] = Resource.Text(Resource.Key.RadioButton_SpringFloodRunoffDepth);
            Names[31] = Resource.Text(Resource.Key.RadioButton_LevelYearAverage);
            Names[32] = Resource.Text(Resource.Key.RadioButton_LevelYearMax);
            Names[33] = Resource.Text(Resource.Key.RadioButton_LevelYearMin);
            Names[34] = Resource.Text(Resource.Key.RadioButton_LevelSpringIceDriftMax);
            Names[35] = Resource.Text(Resource.Key.RadioButton_LevelSpringIceDriftMin);
            Names[36] = Resource.Text(Resource.Key.RadioButton_LevelOpenWaterMax);
            Names[37] = Resource.Text(Resource.Key.RadioButton_LevelOpenWaterMin);
            Names[38] = Resource.Text(Resource.Key.RadioButton_LevelIceHigh);
            Names[39] = Resource.Text(Resource.Key.RadioButton_LevelIceLow);
            Names[40] = Resource.Text(Resource.Key.RadioButton_LevelGlaciationMax);
            Names[41] = Resource.Text(Resource.Key.RadioButton_LevelGlaciationMin);
            Names[42] = Resource.Text(Resource.Key.RadioButton_LevelAutumnIceDriftMax);
            Names[43] = Resource.Text(Resource.Key.RadioButton_LevelAutumnIceDriftMin);
            Names[44] = Resource.Text(Resource.Key.RadioButton_IceThicknessMax);
            // User values 1..5 occupy indexes 45..49, so user value k sits at index 44 + k.
            Names[45] = Resource.Text(Resource.Key.RadioButton_UserValue_1);
            Names[46] = Resource.Text(Resource.Key.RadioButton_UserValue_2);
            Names[47] = Resource.Text(Resource.Key.RadioButton_UserValue_3);
            Names[48] = Resource.Text(Resource.Key.RadioButton_UserValue_4);
            Names[49] = Resource.Text(Resource.Key.RadioButton_UserValue_5);
        }

        /// <summary>
        /// Walks an if/else chain until a number equals DataTypeIndex, then returns the text of the
        /// DataGrid_Title key that has the same suffix as the Names key at that index. The tests
        /// are not in numeric order, but each index 0..49 appears exactly once, so the order does
        /// not affect the result. Any other value falls through every branch.
        /// </summary>
        public static string GetDataGridTableHeader(int DataTypeIndex)
        {
            // Unlike GetByIndex, an unmatched index returns an empty string here rather than the
            // "data not defined" message.
            string Result = string.Empty;
            // For example, DataTypeIndex 44 matches on the first test and returns the
            // IceThicknessMax title, paired with Names[44].
            if (44 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_IceThicknessMax);
            }
            else
            if (42 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelAutumnIceDriftMax);
            }
            else
            if (43 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelAutumnIceDriftMin);
            }
            else
            if (40 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelGlaciationMax);
            }
            else
            if (41 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelGlaciationMin);
            }
            else
            if (38 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelIceHigh);
            }
            else
            if (39 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelIceLow);
            }
            else
            if (36 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelOpenWaterMax);
            }
            else
            if (37 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelOpenWaterMin);
            }
            else
            if (34 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelSpringIceDriftMax);
            }
            else
            if (35 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelSpringIceDriftMin);
            }
            else
            if (31 == DataTypeIndex)
            {
                // Indexes 31, 32 and 33 map to the yearly level average, maximum and minimum
                // titles, matching Names[31..33].
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelYearAverage);
            }
            else
            if (32 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelYearMax);
            }
            else
            if (33 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_LevelYearMin);
            }
            else
            if (9 == DataTypeIndex)
            {
                // The three 30-day minimum titles are tested in the order 9, 10, 8, but each is
                // still paired with its own index: 8 is yearly, 9 is summer and 10 is winter.
                Result = Resource.Text(Resource.Key.DataGrid_Title_Q30DaysSummerMin);
            }
            else
            if (10 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_Q30DaysWinterMin);
            }
            else
            if (8 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_Q30DaysYearMin);
            }
            else
            if (3 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMomentSummerMin);
            }
            else
            if (4 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMomentWinterMin);
            }
            else
            if (1 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMomentYearMax);
            }
            else
            if (2 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMomentYearMin);
            }
            else
            if (6 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonthSummerMinAverage);
            }
            else
            if (7 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonthWinterMinAverage);
            }
            else
            if (5 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonthYearMinAverage);
            }
            else
            if (11 == DataTypeIndex)
            {
                // Indexes 11..22 map to QMonth_01..QMonth_12, using the same 10 + m rule as in the
                // constructor; for example, index 20 gives the title for month 10.
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_01);
            }
            else
            if (12 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_02);
            }
            else
            if (13 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_03);
            }
            else
            if (14 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_04);
            }
            else
            if (15 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_05);
            }
            else
            if (16 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_06);
            }
            else
            if (17 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_07);
            }
            else
            if (18 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_08);
            }
            else
            if (19 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_09);
            }
            else
            if (20 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_10);
            }
            else
            if (21 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_11);
            }
            else
            if (22 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QMonth_12);
            }
            else
            if (25 == DataTypeIndex)
            {
                // The rain flood titles appear here in the order 25, 24, 23, which is the reverse
                // of their index order. They are still matched by equality, so index 23 returns
                // the RainFloodMomentMax title.
                Result = Resource.Text(Resource.Key.DataGrid_Title_QRainFloodBefore);
            }
            else
            if (24 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QRainFloodMaxAveragePerDay);
            }
            else
            if (23 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QRainFloodMomentMax);
            }
            else
            if (29 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QSpringFloodMaxAveragePerDay);
            }
            else
            if (28 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_QSpringFloodMomentMax);
            }
            else
            if (0 == DataTypeIndex)
            {
                // Index 0, the yearly average discharge, is tested near the end of the chain, so
                // it is reached only after every earlier comparison has failed.
                Result = Resource.Text(Resource.Key.DataGrid_Title_QYearAverage);
            }
            else
            if (26 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_RainFloodRunoffDepth);
            }
            else
            if (27 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_RainFloodRunoffDepthBefore);
            }
            else
            if (30 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_SpringFloodRunoffDepth);
            }
            else
            if (45 == DataTypeIndex)
            {
                // The user value titles for indexes 45..49 follow the same 44 + k rule as in the
                // constructor.
                Result = Resource.Text(Resource.Key.DataGrid_Title_UserValue_1);
            }
            else
            if (46 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_UserValue_2);
            }
            else
            if (47== DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_UserValue_3);
            }
            else
            if (48 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_UserValue_4);
            }
            else
            if (49 == DataTypeIndex)
            {
                Result = Resource.Text(Resource.Key.DataGrid_Title_UserValue_5);
            }
            // This holds either the matched title or string.Empty when DataTypeIndex lies outside
            // 0..49.
            return Result;
        }
    }
}
