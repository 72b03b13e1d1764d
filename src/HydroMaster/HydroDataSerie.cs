/*
 * Holds one year of hydrological statistics for a gauging series. The parameterless constructor
 * marks every value as missing: NaN for doubles, -1 for notes and durations, and
 * DateManipulator.FakeDate for dates. The fields can be reached three ways: GetSpecifiedValue
 * reads one of fifty numeric fields by integer index, Serialize and Deserialize write and read one
 * fixed binary layout through BinaryWriter and BinaryReader, and the HCDRecord properties render
 * groups of fields as semicolon-separated text lines. The writer and the reader must walk the
 * fields in exactly the same order. The binary presence flags and the HCDRecord getters both
 * decide that a group is empty by testing those same sentinel values, so changing a default means
 * revisiting every test that compares against it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenravo.Common.StringHandle;
using Zenravo.Common;

namespace Zenravo.HydroMaster
{
    /// <summary>
    /// Each instance stands for one year of one series. IComparable&lt;HydroDataSerie&gt; lets a
    /// List&lt;HydroDataSerie&gt; be sorted by Year with List.Sort.
    /// </summary>
    public class HydroDataSerie : IComparable<HydroDataSerie>
    {
        /// <summary>
        /// The only key used by CompareTo and the first field of every HCDRecord line. It starts at
        /// 3000 unless the HydroDataSerie(int) constructor sets it, and Deserialize_Version1
        /// replaces it with the stored value.
        /// </summary>
        public int Year;

        /// <summary>
        /// Annual average with its note. NaN means unset, and HCDRecord3001 produces a line only
        /// when this is a number; the note starts at -1 and travels with the value in both the
        /// binary and the text forms.
        /// </summary>
        public double QYearAverage;
        public int QYearAverage_Note;

        /// <summary>
        /// The twelve monthly values are handled as one block. Serialize_Version1 writes them only
        /// if at least one is a number, HCDRecord3002 does the same, and GetSpecifiedValue reaches
        /// them through indices 11 to 22, with month n at index 10 + n.
        /// </summary>
        public double QMonth_01;
        public double QMonth_02;
        public double QMonth_03;
        public double QMonth_04;
        public double QMonth_05;
        public double QMonth_06;
        public double QMonth_07;
        public double QMonth_08;
        public double QMonth_09;
        public double QMonth_10;
        public double QMonth_11;
        public double QMonth_12;

        /// <summary>
        /// Annual maximum with its note. It is always written in binary, and in text only through
        /// HCDRecord3003 when the value is a number.
        /// </summary>
        public double QMomentYearMax;
        public int QMomentYearMax_Note;

        /// <summary>
        /// Spring flood block: peak, peak daily average, runoff depth, duration, and start and end
        /// dates, each _Date pairing with the value above it. SpringFloodDuration uses -1 for
        /// unset, which is why HCDRecord3004 tests it with &gt;= 0; a stored duration of 0
        /// therefore counts as present.
        /// </summary>
        public double QSpringFloodMomentMax;
        public DateTime QSpringFloodMomentMax_Date;

        public double QSpringFloodMaxAveragePerDay;
        public DateTime QSpringFloodMaxAveragePerDay_Date;

        public Double SpringFloodRunoffDepth;
        public int SpringFloodDuration;
        public DateTime SpringFloodStart_Date;
        public DateTime SpringFloodEnd_Date;

        /// <summary>
        /// Rain flood block. RainFloodRaiseDuration and RainFloodFadingDuration use -1 for unset,
        /// like SpringFloodDuration. QRainFlood_Before_Date and QRainFlood_End_Date are carried in
        /// binary and in text (HCDRecord3005 and HCDRecord3010) but have no index in
        /// GetSpecifiedValue, which returns only doubles.
        /// </summary>
        public double QRainFloodMomentMax;
        public DateTime QRainFloodMomentMax_Date;
        public double QRainFloodMaxAveragePerDay;
        public double RainFloodRunoffDepth;
        public double RainFloodRunoffDepth_Before;
        public double QRainFlood_Before;
        public DateTime QRainFlood_Before_Date;
        public DateTime QRainFlood_End_Date;
        public int RainFloodRaiseDuration;
        public int RainFloodFadingDuration;

        /// <summary>
        /// The date for this value is declared separately as LevelYearMax_Date. Binary writes
        /// value, note and date together in one flagged group, while text splits them: value and
        /// note go to HCDRecord3006, value and date to HCDRecord3020.
        /// </summary>
        public double LevelYearMax;
        public int LevelYearMax_Note;

        /// <summary>
        /// Summer, winter and year minima each come as an instantaneous value with a date, a
        /// monthly average with a date, and a 30-day value. The monthly-average dates reach text
        /// through GetMonthFromDate, so only their month matters there, whereas binary stores full
        /// day, month and year.
        /// </summary>
        public double QMomentSummerMin;
        public DateTime QMomentSummerMin_Date;
        public double QMonthSummerMinAverage;
        public DateTime QMonthSummerMinAverage_Date;
        public double Q30DaysSummerMin;

        public double QMomentWinterMin;
        public DateTime QMomentWinterMin_Date;
        public double QMonthWinterMinAverage;
        public DateTime QMonthWinterMinAverage_Date;
        public double Q30DaysWinterMin;

        /// <summary>
        /// Only the year minima carry notes. Both the binary layout and HCDRecord3007 put each note
        /// right after its value and date.
        /// </summary>
        public double QMomentYearMin;
        public DateTime QMomentYearMin_Date;
        public int QMomentYearMin_Note;
        public double QMonthYearMinAverage;
        public DateTime QMonthYearMinAverage_Date;
        public int QMonthYearMinAverage_Note;
        public double Q30DaysYearMin;
        public int Q30DaysYearMin_Note;

        /// <summary>
        /// Daily values laid out as 12 blocks of 31 slots; day d of month m (both 1-based) sits at
        /// (d - 1) + (m - 1) * 31, so 15 March is 14 + 62 = 76. Slots for days a month lacks, such
        /// as 31 April, still exist and stay NaN unless assigned. It is null after KillEmptyQDay
        /// empties it or after reading a stored length of 0.
        /// </summary>
        public double[] QDay;

        /// <summary>
        /// Ice and water level block. Serialize_Version1 writes these thirteen doubles plus
        /// LevelSpringIceDriftMax_Date as one flagged group. GetSpecifiedValue serves them at
        /// indices 31 to 44, where index 32 is LevelYearMax from the separate group above.
        /// </summary>
        public double LevelYearAverage;
        public double LevelYearMin;
        public double LevelSpringIceDriftMax;
        public double LevelSpringIceDriftMin;
        public double LevelIceHigh;
        public double LevelIceLow;
        public double LevelOpenWaterMax;
        public double LevelOpenWaterMin;
        public double LevelAutumnIceDriftMax;
        public double LevelAutumnIceDriftMin;
        public double LevelGlaciationMax;
        public double LevelGlaciationMin;
        public double IceThicknessMax;

        /// <summary>
        /// Five free numbers and three free strings; the numbers are indices 45 to 49 in
        /// GetSpecifiedValue. The strings start as string.Empty, and both the binary flag and
        /// HCDRecord3020 treat null and empty alike as absent.
        /// </summary>
        public double UserValue1;
        public double UserValue2;
        public double UserValue3;
        public double UserValue4;
        public double UserValue5;
        public string UserString1;
        public string UserString2;
        public string UserString3;
        /// <summary>
        /// These two dates are declared after the user fields but belong to other groups.
        /// LevelYearMax_Date is serialized with LevelYearMax and LevelSpringIceDriftMax_Date with
        /// the level block, and each is tested against the fake year to decide whether its group is
        /// present.
        /// </summary>
        public DateTime LevelYearMax_Date;
        public DateTime LevelSpringIceDriftMax_Date;
        ///--------------------------------------------///
        public HydroDataSerie()
        {
            // Year starts at 3000. Use the Year overload or assign Year afterwards, because
            // CompareTo and every text record depend on it.
            Year = 3000;

            // From here on, every double starts as NaN, every note and duration as -1 and every
            // date as DateManipulator.FakeDate. These are exactly the values the serializer flags
            // and the HCDRecord getters test to decide that a group is empty.
            QYearAverage = double.NaN;
            QYearAverage_Note = -1;

            QMonth_01 = double.NaN;
            QMonth_02 = double.NaN;
            QMonth_03 = double.NaN;
            QMonth_04 = double.NaN;
            QMonth_05 = double.NaN;
            QMonth_06 = double.NaN;
            QMonth_07 = double.NaN;
            QMonth_08 = double.NaN;
            QMonth_09 = double.NaN;
            QMonth_10 = double.NaN;
            QMonth_11 = double.NaN;
            QMonth_12 = double.NaN;

            QMomentYearMax = double.NaN;
            QMomentYearMax_Note = -1;

            QSpringFloodMomentMax = double.NaN;
            QSpringFloodMomentMax_Date = DateManipulator.FakeDate;

            QSpringFloodMaxAveragePerDay = double.NaN;
            QSpringFloodMaxAveragePerDay_Date = DateManipulator.FakeDate;

            SpringFloodRunoffDepth = double.NaN;
            SpringFloodStart_Date = DateManipulator.FakeDate;
            SpringFloodEnd_Date = DateManipulator.FakeDate;
            SpringFloodDuration = -1;

            QRainFloodMomentMax = double.NaN;
            QRainFloodMomentMax_Date = DateManipulator.FakeDate;
            QRainFloodMaxAveragePerDay = double.NaN;
            RainFloodRunoffDepth = double.NaN;
            RainFloodRunoffDepth_Before = double.NaN;
            QRainFlood_Before = double.NaN;
            QRainFlood_Before_Date = DateManipulator.FakeDate;
            QRainFlood_End_Date = DateManipulator.FakeDate;
            RainFloodRaiseDuration = -1;
            RainFloodFadingDuration = -1;

            LevelYearMax = double.NaN;
            LevelYearMax_Note = -1;

            QMomentSummerMin = double.NaN;
            QMomentSummerMin_Date = DateManipulator.FakeDate;
            QMonthSummerMinAverage = double.NaN;
            QMonthSummerMinAverage_Date = DateManipulator.FakeDate;
            Q30DaysSummerMin = double.NaN;

            QMomentWinterMin = double.NaN;
            QMomentWinterMin_Date = DateManipulator.FakeDate;
            QMonthWinterMinAverage = double.NaN;
            QMonthWinterMinAverage_Date = DateManipulator.FakeDate;
            Q30DaysWinterMin = double.NaN;

            QMomentYearMin = double.NaN;
            QMomentYearMin_Date = DateManipulator.FakeDate;
            QMomentYearMin_Note = -1;
            QMonthYearMinAverage = double.NaN;
            QMonthYearMinAverage_Date = DateManipulator.FakeDate;
            QMonthYearMinAverage_Note = -1;
            Q30DaysYearMin = double.NaN;
            Q30DaysYearMin_Note = -1;

            // RestoreEmptyQDay allocates only while QDay is null, which it is at this point. A new
            // instance therefore always starts with a 372-slot array of NaN rather than null.
            RestoreEmptyQDay();

            LevelYearAverage = double.NaN;
            LevelYearMin = double.NaN;
            LevelSpringIceDriftMax = double.NaN;
            LevelSpringIceDriftMin = double.NaN;
            LevelIceHigh = double.NaN;
            LevelIceLow = double.NaN;
            LevelOpenWaterMax = double.NaN;
            LevelOpenWaterMin = double.NaN;
            LevelAutumnIceDriftMax = double.NaN;
            LevelAutumnIceDriftMin = double.NaN;
            LevelGlaciationMax = double.NaN;
            LevelGlaciationMin = double.NaN;
            IceThicknessMax = double.NaN;

            UserValue1 = double.NaN;
            UserValue2 = double.NaN;
            UserValue3 = double.NaN;
            UserValue4 = double.NaN;
            UserValue5 = double.NaN;
            // Empty rather than null, so the user strings are valid arguments for
            // BinaryWriter.Write(string) whenever the user group gets written.
            UserString1 = string.Empty;
            UserString2 = string.Empty;
            UserString3 = string.Empty;

            // Set last but tested like the other dates. Their year against the fake year decides
            // whether the LevelYearMax group and the level group count as present.
            LevelYearMax_Date = DateManipulator.FakeDate;
            LevelSpringIceDriftMax_Date = DateManipulator.FakeDate;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so every sentinel is in place before Year
        /// is overwritten.
        /// </summary>
        public HydroDataSerie(int Year) : this()
        {
            this.Year = Year;
        }
        ///--------------------------------------------///
        public double GetSpecifiedValue(int DataTypeIndex)
        {
            // Starts as NaN, so an index with no case, such as -1 or 50, returns NaN. Callers
            // cannot tell that result from a field that is simply unset.
            double result = double.NaN;

            // Indices do not follow field order. 0 is QYearAverage; 1 to 10 are the year maximum
            // and the minima; 11 to 22 are the months (15 returns QMonth_05); 23 to 30 are the
            // rain and spring flood values; 31 to 44 are levels and ice; 45 to 49 are the user
            // values. Every integer from 0 to 49 has exactly one case, and dates, notes and
            // durations have none.
            switch (DataTypeIndex)
            {
                case 44:
                    result = IceThicknessMax;
                    break;
                case 42:
                    result = LevelAutumnIceDriftMax;
                    break;
                case 43:
                    result = LevelAutumnIceDriftMin;
                    break;
                case 40:
                    result = LevelGlaciationMax;
                    break;
                case 41:
                    result = LevelGlaciationMin;
                    break;
                case 38:
                    result = LevelIceHigh;
                    break;
                case 39:
                    result = LevelIceLow;
                    break;
                case 36:
                    result = LevelOpenWaterMax;
                    break;
                case 37:
                    result = LevelOpenWaterMin;
                    break;
                case 34:
                    result = LevelSpringIceDriftMax;
                    break;
                case 35:
                    result = LevelSpringIceDriftMin;
                    break;
                case 31:
                    result = LevelYearAverage;
                    break;
                case 32:
                    result = LevelYearMax;
                    break;
                case 33:
                    result = LevelYearMin;
                    break;
                case 9:
                    result = Q30DaysSummerMin;
                    break;
                case 10:
                    result = Q30DaysWinterMin;
                    break;
                case 8:
                    result = Q30DaysYearMin;
                    break;
                case 3:
                    result = QMomentSummerMin;
                    break;
                case 4:
                    result = QMomentWinterMin;
                    break;
                case 1:
                    result = QMomentYearMax;
                    break;
                case 2:
                    result = QMomentYearMin;
                    break;
                case 6:
                    result = QMonthSummerMinAverage;
                    break;
                case 7:
                    result = QMonthWinterMinAverage;
                    break;
                case 5:
                    result = QMonthYearMinAverage;
                    break;
                case 11:
                    result = QMonth_01;
                    break;
                case 12:
                    result = QMonth_02;
                    break;
                case 13:
                    result = QMonth_03;
                    break;
                case 14:
                    result = QMonth_04;
                    break;
                case 15:
                    result = QMonth_05;
                    break;
                case 16:
                    result = QMonth_06;
                    break;
                case 17:
                    result = QMonth_07;
                    break;
                case 18:
                    result = QMonth_08;
                    break;
                case 19:
                    result = QMonth_09;
                    break;
                case 20:
                    result = QMonth_10;
                    break;
                case 21:
                    result = QMonth_11;
                    break;
                case 22:
                    result = QMonth_12;
                    break;
                case 25:
                    result = QRainFlood_Before;
                    break;
                case 24:
                    result = QRainFloodMaxAveragePerDay;
                    break;
                case 23:
                    result = QRainFloodMomentMax;
                    break;
                case 29:
                    result = QSpringFloodMaxAveragePerDay;
                    break;
                case 28:
                    result = QSpringFloodMomentMax;
                    break;
                case 0:
                    result = QYearAverage;
                    break;
                case 26:
                    result = RainFloodRunoffDepth;
                    break;
                case 27:
                    result = RainFloodRunoffDepth_Before;
                    break;
                case 30:
                    result = SpringFloodRunoffDepth;
                    break;
                case 45:
                    result = UserValue1;
                    break;
                case 46:
                    result = UserValue2;
                    break;
                case 47:
                    result = UserValue3;
                    break;
                case 48:
                    result = UserValue4;
                    break;
                case 49:
                    result = UserValue5;
                    break;
                default:
                    break;
            }

            return result;
        }
        ///--------------------------------------------///
        public void KillEmptyQDay()
        {
            // Scans the whole array, even after a number is found. Only an array made entirely of
            // NaN, or one of length zero, is dropped.
            bool hasValue = false;

            // A null QDay is left as it is, so calling this twice is harmless.
            if (QDay != null)
            {
                foreach (double v in QDay)
                {
                    if (!double.IsNaN(v))
                    {
                        hasValue = true;
                    }
                }

                if (hasValue == false)
                {
                    // After this, Serialize_Version1 writes a length of 0 and no values, and
                    // HCDRecord3009 returns null. RestoreEmptyQDay brings back a full 372-slot
                    // array.
                    QDay = null;
                }
            }
        }
        /// <summary>
        /// Leaves an existing array untouched whatever its length, so a QDay read back with a
        /// length other than 372 stays that way.
        /// </summary>
        public void RestoreEmptyQDay()
        {
            if (QDay == null)
            {
                // 372 is 12 months times 31 slots, matching the index arithmetic in HCDRecord3009
                // and its length check.
                QDay = new double[372];

                for (int i = 0; i < QDay.Length; i++)
                {
                    // A new double[] starts at 0.0, which would read as a measured zero, so each
                    // slot is set to NaN explicitly.
                    QDay[i] = double.NaN;
                }
            }
        }
        ///--------------------------------------------///
        public int CompareTo(HydroDataSerie other)
        {
            // Any instance compares greater than null, so nulls sort first, as IComparable<T>
            // expects.
            if (other == null)
            {
                return 1;
            }

            // Only Year is compared. For series of 1990 and 2001, the first returns -1 and the
            // second 1, and two series with the same year compare as 0 whatever else they hold.
            if (this.Year > other.Year)
            {
                return 1;
            }
            else if (this.Year == other.Year)
            {
                return 0;
            }

            return -1;
        }
        ///--------------------------------------------///
        public void Serialize_Version1(BinaryWriter TargetWriter)
        {
            // Int32 : Year
            TargetWriter.Write(this.Year);

            // Year average
            // Double : QYearAverage
            // Int32 : QYearAverage_Note
            TargetWriter.Write(this.QYearAverage);
            // Every Write here is read back at the same position by Deserialize_Version1.
            // Inserting, removing or reordering a Write without the same change there shifts every
            // later value. Year (4 bytes), this double (8) and this Int32 (4) open every record.
            TargetWriter.Write(this.QYearAverage_Note);

            // Monthly average
            // Boolean : QMonth 01;02;03;04;05;06;07;08;09;10;11;12
            if ((double.IsNaN(this.QMonth_01)) && (double.IsNaN(this.QMonth_02)) && (double.IsNaN(this.QMonth_03)) && (double.IsNaN(this.QMonth_04)) && (double.IsNaN(this.QMonth_05)) && (double.IsNaN(this.QMonth_06)) && (double.IsNaN(this.QMonth_07)) && (double.IsNaN(this.QMonth_08)) && (double.IsNaN(this.QMonth_09)) && (double.IsNaN(this.QMonth_10)) && (double.IsNaN(this.QMonth_11)) && (double.IsNaN(this.QMonth_12)))
            {
                // A single false byte stands for all twelve months being NaN, saving 96 bytes. On
                // reading, the months then keep whatever the target object already held.
                TargetWriter.Write(false);

            }
            else
            {
                // True means at least one month is a number. All twelve are then written, NaN ones
                // included, so the reader can take them positionally.
                TargetWriter.Write(true);

                // The months go out in January-to-December order, matching the twelve ReadDouble
                // calls in Deserialize_Version1.
                TargetWriter.Write(this.QMonth_01);
                TargetWriter.Write(this.QMonth_02);
                TargetWriter.Write(this.QMonth_03);
                TargetWriter.Write(this.QMonth_04);
                TargetWriter.Write(this.QMonth_05);
                TargetWriter.Write(this.QMonth_06);
                TargetWriter.Write(this.QMonth_07);
                TargetWriter.Write(this.QMonth_08);
                TargetWriter.Write(this.QMonth_09);
                TargetWriter.Write(this.QMonth_10);
                TargetWriter.Write(this.QMonth_11);
                TargetWriter.Write(this.QMonth_12);
            }

            // Maximum per year
            // Double : QMomentYearMax
            // Int32 : QMomentYearMax_Note
            TargetWriter.Write(this.QMomentYearMax);
            // Written without a presence flag, so an unset maximum travels as NaN and an unset
            // note as -1.
            TargetWriter.Write(this.QMomentYearMax_Note);

            // Spring flood
            // Double : QSpringFloodMomentMax
            // Int32 : QSpringFloodMomentMax_Date.Day
            // Int32 : QSpringFloodMomentMax_Date.Month
            // Int32 : QSpringFloodMomentMax_Date.Year
            TargetWriter.Write(this.QSpringFloodMomentMax);
            // Each date is stored as three Int32 in the order Day, Month, Year and rebuilt by new
            // DateTime(year, month, day). Only the date part survives; any time of day is lost.
            TargetWriter.Write(this.QSpringFloodMomentMax_Date.Day);
            TargetWriter.Write(this.QSpringFloodMomentMax_Date.Month);
            TargetWriter.Write(this.QSpringFloodMomentMax_Date.Year);

            // Double : QSpringFloodMaxAveragePerDay
            // Int32 : QSpringFloodMaxAveragePerDay_Date.Day
            // Int32 : QSpringFloodMaxAveragePerDay_Date.Month
            // Int32 : QSpringFloodMaxAveragePerDay_Date.Year
            TargetWriter.Write(this.QSpringFloodMaxAveragePerDay);
            TargetWriter.Write(this.QSpringFloodMaxAveragePerDay_Date.Day);
            TargetWriter.Write(this.QSpringFloodMaxAveragePerDay_Date.Month);
            TargetWriter.Write(this.QSpringFloodMaxAveragePerDay_Date.Year);

            // Double : SpringFloodRunoffDepth
            // Int32 : SpringFloodDuration
            TargetWriter.Write(this.SpringFloodRunoffDepth);
            // SpringFloodDuration follows the depth directly, before the start-date triple; the
            // reader expects exactly this order.
            TargetWriter.Write(this.SpringFloodDuration);

            // Int32 : SpringFloodStart_Date.Day
            // Int32 : SpringFloodStart_Date.Month
            // Int32 : SpringFloodStart_Date.Year
            TargetWriter.Write(this.SpringFloodStart_Date.Day);
            TargetWriter.Write(this.SpringFloodStart_Date.Month);
            TargetWriter.Write(this.SpringFloodStart_Date.Year);

            // Int32 : SpringFloodEnd_Date.Day
            // Int32 : SpringFloodEnd_Date.Month
            // Int32 : SpringFloodEnd_Date.Year
            TargetWriter.Write(this.SpringFloodEnd_Date.Day);
            TargetWriter.Write(this.SpringFloodEnd_Date.Month);
            TargetWriter.Write(this.SpringFloodEnd_Date.Year);

            // Rain floods
            // Double : QRainFloodMomentMax
            // Int32 : QRainFloodMomentMax_Date.Day
            // Int32 : QRainFloodMomentMax_Date.Month
            // Int32 : QRainFloodMomentMax_Date.Year
            TargetWriter.Write(this.QRainFloodMomentMax);
            TargetWriter.Write(this.QRainFloodMomentMax_Date.Day);
            TargetWriter.Write(this.QRainFloodMomentMax_Date.Month);
            TargetWriter.Write(this.QRainFloodMomentMax_Date.Year);

            // Double : QRainFloodMaxAveragePerDay
            // Double : RainFloodRunoffDepth
            // Double : RainFloodRunoffDepth_Before
            // Double : QRainFlood_Before
            // Int32 : QRainFlood_Before_Date.Day
            // Int32 : QRainFlood_Before_Date.Month
            // Int32 : QRainFlood_Before_Date.Year
            // Int32 : QRainFlood_End_Date.Day
            // Int32 : QRainFlood_End_Date.Month
            // Int32 : QRainFlood_End_Date.Year
            // Int32 : RainFloodRaiseDuration
            // Int32 : RainFloodFadingDuration
            TargetWriter.Write(this.QRainFloodMaxAveragePerDay);
            // These four doubles are unflagged, so unset ones are stored as NaN and come back as
            // NaN.
            TargetWriter.Write(this.RainFloodRunoffDepth);
            TargetWriter.Write(this.RainFloodRunoffDepth_Before);
            TargetWriter.Write(this.QRainFlood_Before);
            TargetWriter.Write(this.QRainFlood_Before_Date.Day);
            TargetWriter.Write(this.QRainFlood_Before_Date.Month);
            TargetWriter.Write(this.QRainFlood_Before_Date.Year);
            TargetWriter.Write(this.QRainFlood_End_Date.Day);
            TargetWriter.Write(this.QRainFlood_End_Date.Month);
            TargetWriter.Write(this.QRainFlood_End_Date.Year);

            // The two rain durations close the rain block; unset ones are stored as -1.
            TargetWriter.Write(this.RainFloodRaiseDuration);
            TargetWriter.Write(this.RainFloodFadingDuration);

            // Level year max
            // Boolean
            // Double : LevelYearMax
            // Int32 : LevelYearMax_Note
            // Int32 : LevelYearMax_Date.Day
            // Int32 : LevelYearMax_Date.Month
            // Int32 : LevelYearMax_Date.Year
            if ((double.IsNaN(this.LevelYearMax)) && (this.LevelYearMax_Date.Year == DateManipulator.FakeYear))
            {
                // The group is skipped only when the value is NaN and the date's year equals
                // DateManipulator.FakeYear. LevelYearMax_Note is not part of the test, so a note
                // alone does not cause the group to be written.
                TargetWriter.Write(false);

            }
            else
            {
                TargetWriter.Write(true);

                // Once the group is present, value, note and date are all written, even if only
                // one of value or date is set.
                TargetWriter.Write(this.LevelYearMax);
                TargetWriter.Write(this.LevelYearMax_Note);
                TargetWriter.Write(this.LevelYearMax_Date.Day);
                TargetWriter.Write(this.LevelYearMax_Date.Month);
                TargetWriter.Write(this.LevelYearMax_Date.Year);
            }

            // Summer min
            // Double : QMomentSummerMin;
            // Int32 : QMomentSummerMin_Date.Day
            // Int32 : QMomentSummerMin_Date.Month
            // Int32 : QMomentSummerMin_Date.Year
            // Double : QMonthSummerMinAverage;
            // Int32 : QMonthSummerMinAverage_Date.Day
            // Int32 : QMonthSummerMinAverage_Date.Month
            // Int32 : QMonthSummerMinAverage_Date.Year
            // Double : Q30DaysSummerMin;
            TargetWriter.Write(this.QMomentSummerMin);
            // The summer, winter and year-minimum groups are unflagged and always take their full
            // size, with NaN and FakeDate standing in for missing parts.
            TargetWriter.Write(this.QMomentSummerMin_Date.Day);
            TargetWriter.Write(this.QMomentSummerMin_Date.Month);
            TargetWriter.Write(this.QMomentSummerMin_Date.Year);
            TargetWriter.Write(this.QMonthSummerMinAverage);
            TargetWriter.Write(this.QMonthSummerMinAverage_Date.Day);
            TargetWriter.Write(this.QMonthSummerMinAverage_Date.Month);
            TargetWriter.Write(this.QMonthSummerMinAverage_Date.Year);
            TargetWriter.Write(this.Q30DaysSummerMin);

            // Winter min
            // Double : QMomentWinterMin;
            // Int32 : QMomentWinterMin_Date.Day
            // Int32 : QMomentWinterMin_Date.Month
            // Int32 : QMomentWinterMin_Date.Year
            // Double : QMonthWinterMinAverage;
            // Int32 : QMonthWinterMinAverage_Date.Day
            // Int32 : QMonthWinterMinAverage_Date.Month
            // Int32 : QMonthWinterMinAverage_Date.Year
            // Double : Q30DaysWinterMin;
            TargetWriter.Write(this.QMomentWinterMin);
            TargetWriter.Write(this.QMomentWinterMin_Date.Day);
            TargetWriter.Write(this.QMomentWinterMin_Date.Month);
            TargetWriter.Write(this.QMomentWinterMin_Date.Year);
            TargetWriter.Write(this.QMonthWinterMinAverage);
            TargetWriter.Write(this.QMonthWinterMinAverage_Date.Day);
            TargetWriter.Write(this.QMonthWinterMinAverage_Date.Month);
            TargetWriter.Write(this.QMonthWinterMinAverage_Date.Year);
            TargetWriter.Write(this.Q30DaysWinterMin);

            // Year min
            // Double : QMomentYearMin
            // Int32 : QMomentYearMin_Date.Day
            // Int32 : QMomentYearMin_Date.Month
            // Int32 : QMomentYearMin_Date.Year
            // Int32 : QMomentYearMin_Note
            // Double : QMonthYearMinAverage
            // Int32 : QMonthYearMinAverage_Date.Day
            // Int32 : QMonthYearMinAverage_Date.Month
            // Int32 : QMonthYearMinAverage_Date.Year
            // Int32 : QMonthYearMinAverage_Note
            // Double : Q30DaysYearMin
            // Int32 : Q30DaysYearMin_Note
            TargetWriter.Write(this.QMomentYearMin);
            // In this group each note follows its value's date triple, not the value itself. The
            // reader mirrors that placement.
            TargetWriter.Write(this.QMomentYearMin_Date.Day);
            TargetWriter.Write(this.QMomentYearMin_Date.Month);
            TargetWriter.Write(this.QMomentYearMin_Date.Year);
            TargetWriter.Write(this.QMomentYearMin_Note);
            TargetWriter.Write(this.QMonthYearMinAverage);
            TargetWriter.Write(this.QMonthYearMinAverage_Date.Day);
            TargetWriter.Write(this.QMonthYearMinAverage_Date.Month);
            TargetWriter.Write(this.QMonthYearMinAverage_Date.Year);
            TargetWriter.Write(this.QMonthYearMinAverage_Note);
            TargetWriter.Write(this.Q30DaysYearMin);
            TargetWriter.Write(this.Q30DaysYearMin_Note);


            // Int32 : QDay.Length
            if (QDay == null)
            {
                // A length of 0 stands for null. Since Deserialize_Version1 turns 0 back into
                // null, an empty array and null cannot be told apart after a round trip.
                TargetWriter.Write(0);
            }
            else
            {
                // The actual length is stored, not 372, so whatever size QDay has is kept. A full
                // array costs 4 + 372 × 8 = 2980 bytes.
                TargetWriter.Write(QDay.Length);

                // Every slot is written, NaN ones included, so day positions survive the round
                // trip.
                foreach (double v in this.QDay)
                {
                    TargetWriter.Write(v);
                }
            }

            // Boolean
            // Double : LevelYearAverage;
            // Double : LevelYearMin;
            // Double : LevelSpringIceDriftMax;
            // Double : LevelSpringIceDriftMin;
            // Double : LevelIceHigh;
            // Double : LevelIceLow;
            // Double : LevelOpenWaterMax;
            // Double : LevelOpenWaterMin;
            // Double : LevelAutumnIceDriftMax;
            // Double : LevelAutumnIceDriftMin;
            // Double : LevelGlaciationMax;
            // Double : LevelGlaciationMin;
            // Double : IceThicknessMax;

            // Int32 : LevelSpringIceDriftMax_Date.Day
            // Int32 : LevelSpringIceDriftMax_Date.Month
            // Int32 : LevelSpringIceDriftMax_Date.Year
            if ((double.IsNaN(this.LevelYearAverage)) &&
                (double.IsNaN(this.LevelYearMin)) &&
                (double.IsNaN(this.LevelSpringIceDriftMax)) &&
                (double.IsNaN(this.LevelSpringIceDriftMin)) &&
                (double.IsNaN(this.LevelIceHigh)) &&
                (double.IsNaN(this.LevelIceLow)) &&
                (double.IsNaN(this.LevelOpenWaterMax)) &&
                (double.IsNaN(this.LevelOpenWaterMin)) &&
                (double.IsNaN(this.LevelAutumnIceDriftMax)) &&
                (double.IsNaN(this.LevelAutumnIceDriftMin)) &&
                (double.IsNaN(this.LevelGlaciationMax)) &&
                (double.IsNaN(this.LevelGlaciationMin)) &&
                (double.IsNaN(this.IceThicknessMax)) &&
                this.LevelSpringIceDriftMax_Date.Year == DateManipulator.FakeYear)
            {
                // The level group is absent only when all thirteen doubles are NaN and
                // LevelSpringIceDriftMax_Date has the fake year. Then one false byte replaces 13 ×
                // 8 + 12 = 116 bytes.
                TargetWriter.Write(false);

            }
            else
            {
                TargetWriter.Write(true);

                // The order here must match the reads in Deserialize_Version1 one to one, ending
                // with the LevelSpringIceDriftMax_Date triple.
                TargetWriter.Write(this.LevelYearAverage);
                TargetWriter.Write(this.LevelYearMin);
                TargetWriter.Write(this.LevelSpringIceDriftMax);
                TargetWriter.Write(this.LevelSpringIceDriftMin);
                TargetWriter.Write(this.LevelIceHigh);
                TargetWriter.Write(this.LevelIceLow);
                TargetWriter.Write(this.LevelOpenWaterMax);
                TargetWriter.Write(this.LevelOpenWaterMin);
                TargetWriter.Write(this.LevelAutumnIceDriftMax);
                TargetWriter.Write(this.LevelAutumnIceDriftMin);
                TargetWriter.Write(this.LevelGlaciationMax);
                TargetWriter.Write(this.LevelGlaciationMin);
                TargetWriter.Write(this.IceThicknessMax);

                // This date is written as part of the level group, so it is kept only when the
                // group is present.
                TargetWriter.Write(this.LevelSpringIceDriftMax_Date.Day);
                TargetWriter.Write(this.LevelSpringIceDriftMax_Date.Month);
                TargetWriter.Write(this.LevelSpringIceDriftMax_Date.Year);
            }

            // Boolean
            // Double : UserValue1;
            // Double : UserValue2;
            // Double : UserValue3;
            // Double : UserValue4;
            // Double : UserValue5;
            // String : UserString1;
            // String : UserString2;
            // String : UserString3;
            if ((double.IsNaN(this.UserValue1)) &&
                (double.IsNaN(this.UserValue2)) &&
                (double.IsNaN(this.UserValue3)) &&
                (double.IsNaN(this.UserValue4)) &&
                (double.IsNaN(this.UserValue5)) &&
                (string.IsNullOrEmpty(UserString1)) &&
                (string.IsNullOrEmpty(UserString2)) &&
                (string.IsNullOrEmpty(UserString3))
                )
            {
                // The user group is treated as absent only when all five numbers are NaN and all
                // three strings are null or empty.
                TargetWriter.Write(false);

            }
            else
            {
                // True means at least one user number or string is set. All eight are then
                // written.
                TargetWriter.Write(true);

                TargetWriter.Write(this.UserValue1);
                TargetWriter.Write(this.UserValue2);
                TargetWriter.Write(this.UserValue3);
                TargetWriter.Write(this.UserValue4);
                TargetWriter.Write(this.UserValue5);
                // BinaryWriter prefixes each string with its length, so ReadString in
                // Deserialize_Version1 knows where it ends and the three strings need no
                // separator.
                TargetWriter.Write(this.UserString1);
                TargetWriter.Write(this.UserString2);
                TargetWriter.Write(this.UserString3);
            }
        }
        /// <summary>
        /// Reads the layout of Serialize_Version1 into this instance, field by field in the same
        /// order. Groups whose flag byte is false are not assigned, so their fields keep their
        /// current values: a freshly constructed object keeps its sentinels, but a reused one keeps
        /// old data. A stored day, month and year that do not form a valid date make new DateTime
        /// throw ArgumentOutOfRangeException, and a stream that ends early makes BinaryReader throw
        /// EndOfStreamException.
        /// </summary>
        public void Deserialize_Version1(BinaryReader SourceReader)
        {
            this.Year = SourceReader.ReadInt32();

            this.QYearAverage = SourceReader.ReadDouble();
            this.QYearAverage_Note = SourceReader.ReadInt32();

            // Each ReadBoolean consumes the flag byte written before an optional group and must
            // stay at the same place as its Write(bool).
            if (SourceReader.ReadBoolean())
            {
                this.QMonth_01 = SourceReader.ReadDouble();
                this.QMonth_02 = SourceReader.ReadDouble();
                this.QMonth_03 = SourceReader.ReadDouble();
                this.QMonth_04 = SourceReader.ReadDouble();
                this.QMonth_05 = SourceReader.ReadDouble();
                this.QMonth_06 = SourceReader.ReadDouble();
                this.QMonth_07 = SourceReader.ReadDouble();
                this.QMonth_08 = SourceReader.ReadDouble();
                this.QMonth_09 = SourceReader.ReadDouble();
                this.QMonth_10 = SourceReader.ReadDouble();
                this.QMonth_11 = SourceReader.ReadDouble();
                this.QMonth_12 = SourceReader.ReadDouble();
            }

            this.QMomentYearMax = SourceReader.ReadDouble();
            this.QMomentYearMax_Note = SourceReader.ReadInt32();

            this.QSpringFloodMomentMax = SourceReader.ReadDouble();
            // day, Month and year are reused for every date below. Each triple is read in the
            // stored order Day, Month, Year.
            int day = SourceReader.ReadInt32();
            int Month = SourceReader.ReadInt32();
            int year = SourceReader.ReadInt32();
            // The DateTime constructor takes year, month, day, the reverse of the order just read.
            this.QSpringFloodMomentMax_Date = new DateTime(year, Month, day);

            this.QSpringFloodMaxAveragePerDay = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QSpringFloodMaxAveragePerDay_Date = new DateTime(year, Month, day);

            this.SpringFloodRunoffDepth = SourceReader.ReadDouble();
            // The duration is read before the start and end triples, as the writer placed it.
            this.SpringFloodDuration = SourceReader.ReadInt32();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.SpringFloodStart_Date = new DateTime(year, Month, day);
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.SpringFloodEnd_Date = new DateTime(year, Month, day);
            

            this.QRainFloodMomentMax = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QRainFloodMomentMax_Date = new DateTime(year, Month, day);

            this.QRainFloodMaxAveragePerDay = SourceReader.ReadDouble();
            this.RainFloodRunoffDepth = SourceReader.ReadDouble();
            this.RainFloodRunoffDepth_Before = SourceReader.ReadDouble();
            this.QRainFlood_Before = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QRainFlood_Before_Date = new DateTime(year, Month, day);
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QRainFlood_End_Date = new DateTime(year, Month, day);
            this.RainFloodRaiseDuration = SourceReader.ReadInt32();
            this.RainFloodFadingDuration = SourceReader.ReadInt32();

            // Flagged LevelYearMax group. When the flag is false, LevelYearMax, its note and
            // LevelYearMax_Date are not touched.
            if (SourceReader.ReadBoolean())
            {
                this.LevelYearMax = SourceReader.ReadDouble();
                this.LevelYearMax_Note = SourceReader.ReadInt32();
                day = SourceReader.ReadInt32();
                Month = SourceReader.ReadInt32();
                year = SourceReader.ReadInt32();
                this.LevelYearMax_Date = new DateTime(year, Month, day);
            }

            this.QMomentSummerMin = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QMomentSummerMin_Date = new DateTime(year, Month, day);
            this.QMonthSummerMinAverage = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QMonthSummerMinAverage_Date = new DateTime(year, Month, day);
            this.Q30DaysSummerMin = SourceReader.ReadDouble();

            this.QMomentWinterMin = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QMomentWinterMin_Date = new DateTime(year, Month, day);
            this.QMonthWinterMinAverage = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QMonthWinterMinAverage_Date = new DateTime(year, Month, day);
            this.Q30DaysWinterMin = SourceReader.ReadDouble();

            this.QMomentYearMin = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QMomentYearMin_Date = new DateTime(year, Month, day);
            // The note is read after the date triple, matching where Serialize_Version1 put it.
            this.QMomentYearMin_Note = SourceReader.ReadInt32();
            this.QMonthYearMinAverage = SourceReader.ReadDouble();
            day = SourceReader.ReadInt32();
            Month = SourceReader.ReadInt32();
            year = SourceReader.ReadInt32();
            this.QMonthYearMinAverage_Date = new DateTime(year, Month, day);
            this.QMonthYearMinAverage_Note = SourceReader.ReadInt32();
            this.Q30DaysYearMin = SourceReader.ReadDouble();
            this.Q30DaysYearMin_Note = SourceReader.ReadInt32();

            // QDay is always replaced, unlike the flagged groups. A count of 0 gives null, any
            // other count allocates that many slots, and a negative count makes the array
            // allocation throw OverflowException.
            int QDayLength = SourceReader.ReadInt32();

            if (QDayLength == 0)
            {
                QDay = null;

            }
            else
            {
                // The stored length is taken as it is, so an array of other than 372 can come
                // back, and HCDRecord3009 then returns null.
                QDay = new double[QDayLength];

                for(int i = 0; i < QDayLength; i++)
                {
                    QDay[i] = SourceReader.ReadDouble();
                }
            }

            // Flagged level group; LevelSpringIceDriftMax_Date is read only inside it.
            if (SourceReader.ReadBoolean())
            {
                this.LevelYearAverage = SourceReader.ReadDouble();
                this.LevelYearMin = SourceReader.ReadDouble();
                this.LevelSpringIceDriftMax = SourceReader.ReadDouble();
                this.LevelSpringIceDriftMin = SourceReader.ReadDouble();
                this.LevelIceHigh = SourceReader.ReadDouble();
                this.LevelIceLow = SourceReader.ReadDouble();
                this.LevelOpenWaterMax = SourceReader.ReadDouble();
                this.LevelOpenWaterMin = SourceReader.ReadDouble();
                this.LevelAutumnIceDriftMax = SourceReader.ReadDouble();
                this.LevelAutumnIceDriftMin = SourceReader.ReadDouble();
                this.LevelGlaciationMax = SourceReader.ReadDouble();
                this.LevelGlaciationMin = SourceReader.ReadDouble();
                this.IceThicknessMax = SourceReader.ReadDouble();
                
                day = SourceReader.ReadInt32();
                Month = SourceReader.ReadInt32();
                year = SourceReader.ReadInt32();
                this.LevelSpringIceDriftMax_Date = new DateTime(year, Month, day);
            }

            // Flagged user group. The strings are read with ReadString, the counterpart of the
            // length-prefixed Write(string).
            if (SourceReader.ReadBoolean())
            {
                this.UserValue1 = SourceReader.ReadDouble();
                this.UserValue2 = SourceReader.ReadDouble();
                this.UserValue3 = SourceReader.ReadDouble();
                this.UserValue4 = SourceReader.ReadDouble();
                this.UserValue5 = SourceReader.ReadDouble();
                this.UserString1 = SourceReader.ReadString();
                this.UserString2 = SourceReader.ReadString();
                this.UserString3 = SourceReader.ReadString();
            }
        }
        /// <summary>
        /// Dispatches by format version. Only 1 is handled; any other value writes nothing and
        /// leaves the stream unchanged.
        /// </summary>
        public void Serialize(BinaryWriter TargetWriter, int Version)
        {
            switch (Version)
            {
                case 1:
                    this.Serialize_Version1(TargetWriter);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Any version other than 1 reads nothing and leaves this instance and the reader's
        /// position as they were.
        /// </summary>
        public void Deserialize(BinaryReader SourceReader, int Version)
        {
            switch (Version)
            {
                case 1:
                    this.Deserialize_Version1(SourceReader);
                    break;
                default:
                    break;
            }
        }
        ///--------------------------------------------///

        internal string HCDRecord3001
        {
            // Produces "year;average;note;" when the average is a number and an empty string
            // otherwise. Like every HCDRecord line, it starts with Year and ends with a trailing
            // semicolon, so three fields give three semicolons.
            get
            {
                string HCDRecord = string.Empty;

                if (!double.IsNaN(this.QYearAverage))
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(this.QYearAverage) + ";" +
                        Strings.GetStringFromInteger(this.QYearAverage_Note, true) + ";";
                }

                return HCDRecord;
            }
        }
        internal string HCDRecord3002
        {
            // Produces the year and all twelve months when any month is a number. NaN months still
            // pass through GetStringFromDouble, so the line keeps 13 fields in fixed positions.
            get
            {
                string HCDRecord = string.Empty;

                if ((!double.IsNaN(this.QMonth_01)) ||
                    (!double.IsNaN(this.QMonth_02)) ||
                    (!double.IsNaN(this.QMonth_03)) ||
                    (!double.IsNaN(this.QMonth_04)) ||
                    (!double.IsNaN(this.QMonth_05)) ||
                    (!double.IsNaN(this.QMonth_06)) ||
                    (!double.IsNaN(this.QMonth_07)) ||
                    (!double.IsNaN(this.QMonth_08)) ||
                    (!double.IsNaN(this.QMonth_09)) ||
                    (!double.IsNaN(this.QMonth_10)) ||
                    (!double.IsNaN(this.QMonth_11)) ||
                    (!double.IsNaN(this.QMonth_12)))
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_01) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_02) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_03) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_04) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_05) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_06) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_07) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_08) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_09) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_10) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_11) + ";" +
                        Strings.GetStringFromDouble(this.QMonth_12) + ";";
                }

                return HCDRecord;
            }
        }
        internal string HCDRecord3003
        {
            // Same shape as HCDRecord3001, for the annual maximum and its note.
            get
            {
                string HCDRecord = string.Empty;

                if (!double.IsNaN(this.QMomentYearMax))
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(this.QMomentYearMax) + ";" +
                        Strings.GetStringFromInteger(this.QMomentYearMax_Note, true) + ";";
                }

                return HCDRecord;
            }
        }
        internal string HCDRecord3004
        {
            // The presence test covers the three spring values, SpringFloodDuration >= 0, and the
            // start and end dates compared by year with FakeDate, but not the two peak dates. The
            // line has 9 fields: year, peak and its date, daily peak and its date, depth,
            // duration, start and end.
            get
            {
                string HCDRecord = string.Empty;

                if ((!double.IsNaN(this.QSpringFloodMomentMax)) ||
                    (!double.IsNaN(this.QSpringFloodMaxAveragePerDay)) ||
                    (!double.IsNaN(this.SpringFloodRunoffDepth)) ||
                    (this.SpringFloodDuration >= 0) ||
                    (this.SpringFloodStart_Date.Year != DateManipulator.FakeDate.Year) ||
                    this.SpringFloodEnd_Date.Year != DateManipulator.FakeDate.Year)
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(this.QSpringFloodMomentMax) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.QSpringFloodMomentMax_Date) + ";" +
                        Strings.GetStringFromDouble(this.QSpringFloodMaxAveragePerDay) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.QSpringFloodMaxAveragePerDay_Date) + ";" +
                        Strings.GetStringFromDouble(this.SpringFloodRunoffDepth) + ";" +
                        Strings.GetStringFromInteger(this.SpringFloodDuration, true) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.SpringFloodStart_Date) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.SpringFloodEnd_Date) + ";";
                }

                return HCDRecord;
            }
        }
        internal string HCDRecord3005
        {
            // The presence test counts the five rain doubles and the two durations when >= 0; none
            // of the three rain dates makes the line on its own. The line has 11 fields, with the
            // dates in full day-month-year form.
            get
            {
                string HCDRecord = string.Empty;

                if (
                    (!double.IsNaN(this.QRainFloodMomentMax)) ||
                    (!double.IsNaN(this.QRainFloodMaxAveragePerDay)) ||
                    (!double.IsNaN(this.RainFloodRunoffDepth)) ||
                    (!double.IsNaN(this.RainFloodRunoffDepth_Before)) ||
                    (!double.IsNaN(this.QRainFlood_Before)) ||
                    (this.RainFloodRaiseDuration >= 0) ||
                    (this.RainFloodFadingDuration >= 0)
                    )
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(this.QRainFloodMomentMax) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.QRainFloodMomentMax_Date) + ";" +
                        Strings.GetStringFromDouble(this.QRainFloodMaxAveragePerDay) + ";" +
                        Strings.GetStringFromDouble(this.RainFloodRunoffDepth) + ";" +
                        Strings.GetStringFromDouble(this.RainFloodRunoffDepth_Before) + ";" +
                        Strings.GetStringFromDouble(this.QRainFlood_Before) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.QRainFlood_Before_Date) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.QRainFlood_End_Date) + ";" +
                        Strings.GetStringFromInteger(this.RainFloodRaiseDuration, true) + ";" +
                        Strings.GetStringFromInteger(this.RainFloodFadingDuration, true) + ";";
                }

                return HCDRecord;
            }
        }
        internal string HCDRecord3006
        {
            // Only value and note; LevelYearMax_Date is emitted by HCDRecord3020 instead.
            get
            {
                string HCDRecord = string.Empty;

                if (!double.IsNaN(this.LevelYearMax))
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(this.LevelYearMax) + ";" +
                        Strings.GetStringFromInteger(this.LevelYearMax_Note, true) + ";";
                }

                return HCDRecord;
            }
        }
        internal string HCDRecord3007
        {
            // Any of the nine minima being a number makes the line, which then has 19 fields. The
            // instantaneous dates go out in full, the monthly-average dates as a month only
            // through GetMonthFromDate, and the three year-minimum notes follow their values.
            get
            {
                string HCDRecord = string.Empty;

                if ((!double.IsNaN(this.QMomentSummerMin)) ||
                    !double.IsNaN(this.QMonthSummerMinAverage) ||
                    !double.IsNaN(this.Q30DaysSummerMin) ||
                    !double.IsNaN(this.QMomentWinterMin) ||
                    !double.IsNaN(this.QMonthWinterMinAverage) ||
                    !double.IsNaN(this.Q30DaysWinterMin) ||
                    !double.IsNaN(this.QMomentYearMin) ||
                    !double.IsNaN(this.QMonthYearMinAverage) ||
                    !double.IsNaN(this.Q30DaysYearMin))
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(this.QMomentSummerMin) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.QMomentSummerMin_Date) + ";" +
                        Strings.GetStringFromDouble(this.QMonthSummerMinAverage) + ";" +
                        DateManipulator.GetMonthFromDate(this.QMonthSummerMinAverage_Date) + ";" +
                        Strings.GetStringFromDouble(this.Q30DaysSummerMin) + ";" +
                        Strings.GetStringFromDouble(this.QMomentWinterMin) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.QMomentWinterMin_Date) + ";" +
                        Strings.GetStringFromDouble(this.QMonthWinterMinAverage) + ";" +
                        DateManipulator.GetMonthFromDate(this.QMonthWinterMinAverage_Date) + ";" +
                        Strings.GetStringFromDouble(this.Q30DaysWinterMin) + ";" +
                        Strings.GetStringFromDouble(this.QMomentYearMin) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(this.QMomentYearMin_Date) + ";" +
                        Strings.GetStringFromInteger(this.QMomentYearMin_Note, true) + ";" +
                        Strings.GetStringFromDouble(this.QMonthYearMinAverage) + ";" +
                        DateManipulator.GetMonthFromDate(this.QMonthYearMinAverage_Date) + ";" +
                        Strings.GetStringFromInteger(this.QMonthYearMinAverage_Note, true) + ";" +
                        Strings.GetStringFromDouble(this.Q30DaysYearMin) + ";" +
                        Strings.GetStringFromInteger(this.Q30DaysYearMin_Note, true) + ";";
                }



                return HCDRecord;
            }
        }
        internal string HCDRecord3008
        {
            // Only the three instantaneous minima, without dates, in the order year minimum,
            // summer, winter; a line appears when any of them is a number.
            get
            {
                string HCDRecord = string.Empty;

                if (!double.IsNaN(this.QMomentYearMin) || !double.IsNaN(this.QMomentSummerMin) || !double.IsNaN(this.QMomentWinterMin))
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(this.QMomentYearMin) + ";" +
                        Strings.GetStringFromDouble(this.QMomentSummerMin) + ";" +
                        Strings.GetStringFromDouble(this.QMomentWinterMin) + ";";
                }

                return HCDRecord;
            }
        }
        internal List<string> HCDRecord3009
        {
            // Returns 31 lines, one per day of the month, each holding Year, the 1-based day
            // number and that day's value for each of the 12 months, 14 fields in all.
            get
            {
                bool hasValue = false;
                List<string> HCDRecords = null;

                // Only an array of exactly 372 slots is rendered; null or any other length falls
                // through to the null result below.
                if ((this.QDay != null) && (this.QDay.Length == 372))
                {
                    HCDRecords = new List<string>();

                    for (int d = 0; d < 31; d++)
                    {
                        string HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                            Strings.GetStringFromInteger(d + 1, true) + ";";

                        for (int m = 0; m < 12; m++)
                        {
                            // d is the zero-based day and m the zero-based month. The row for day
                            // 31 (d = 30) picks slots 30, 61 and so on up to 371, the last slot.
                            int i = d + (m * 31);

                            string value = Strings.GetStringFromDouble(this.QDay[i]);

                            // hasValue depends only on GetStringFromDouble returning non-empty
                            // text for some slot, so presence is judged on the formatted output
                            // rather than by testing NaN directly.
                            if(string.IsNullOrEmpty(value) == false)
                            {
                                hasValue = true;
                            }

                            HCDRecord += value + ";";
                        }

                        HCDRecords.Add(HCDRecord);
                    }
                }

                // When no slot produced text, or QDay was null or not 372 long, the result is null
                // rather than an empty list.
                if(!hasValue)
                {
                    HCDRecords = null;
                }

                return HCDRecords;
            }
        }
        internal string HCDRecord3010
        {
            get
            {
                // Uses only the day and month of the four flood boundary dates, via
                // GetDayAndMonthFromDate; the year is carried by the leading Year field.
                string HCDRecord = string.Empty;

                // Any one of the four dates whose year differs from FakeDate's year makes the
                // line.
                if ((this.SpringFloodStart_Date.Year != DateManipulator.FakeDate.Year) ||
                    (this.SpringFloodEnd_Date.Year != DateManipulator.FakeDate.Year) ||
                    (this.QRainFlood_Before_Date.Year != DateManipulator.FakeDate.Year) ||
                    (this.QRainFlood_End_Date.Year != DateManipulator.FakeDate.Year))
                {
                    HCDRecord = Strings.GetStringFromInteger(this.Year, true) + ";" +
                        DateManipulator.GetDayAndMonthFromDate(this.SpringFloodStart_Date) + ";" +
                        DateManipulator.GetDayAndMonthFromDate(this.SpringFloodEnd_Date) + ";" +
                        DateManipulator.GetDayAndMonthFromDate(this.QRainFlood_Before_Date) + ";" +
                        DateManipulator.GetDayAndMonthFromDate(this.QRainFlood_End_Date) + ";";
                }

                return HCDRecord;
            }
        }
        internal string HCDRecord3020
        {
            // Covers the level block, LevelYearMax, the user numbers and strings, and the two
            // level dates in one 25-field line. It is emitted when any of them is set.
            get
            {
                string HCDRecord = string.Empty;

                if ((!double.IsNaN(LevelYearAverage)) ||
                (!double.IsNaN(LevelYearMax)) ||
                (!double.IsNaN(LevelYearMin)) ||
                (!double.IsNaN(LevelSpringIceDriftMax)) ||
                (!double.IsNaN(LevelSpringIceDriftMin)) ||
                (!double.IsNaN(LevelIceHigh)) ||
                (!double.IsNaN(LevelIceLow)) ||
                (!double.IsNaN(LevelOpenWaterMax)) ||
                (!double.IsNaN(LevelOpenWaterMin)) ||
                (!double.IsNaN(LevelAutumnIceDriftMax)) ||
                (!double.IsNaN(LevelAutumnIceDriftMin)) ||
                (!double.IsNaN(LevelGlaciationMax)) ||
                (!double.IsNaN(LevelGlaciationMin)) ||
                (!double.IsNaN(IceThicknessMax)) ||
                (!double.IsNaN(UserValue1)) ||
                (!double.IsNaN(UserValue2)) ||
                (!double.IsNaN(UserValue3)) ||
                (!double.IsNaN(UserValue4)) ||
                (!double.IsNaN(UserValue5)) ||
                (!string.IsNullOrEmpty(UserString1)) ||
                (!string.IsNullOrEmpty(UserString2)) ||
                (!string.IsNullOrEmpty(UserString3)) ||
                (LevelYearMax_Date.Year != DateManipulator.FakeDate.Year) ||
                (LevelSpringIceDriftMax_Date.Year != DateManipulator.FakeDate.Year))
                {
                    // The user strings are appended as stored, without a formatting call, while
                    // every number goes through GetStringFromDouble. The two dates close the line
                    // in full day-month-year form.
                    HCDRecord += Strings.GetStringFromInteger(this.Year, true) + ";" +
                        Strings.GetStringFromDouble(LevelYearAverage) + ";" +
                        Strings.GetStringFromDouble(LevelYearMax) + ";" +
                        Strings.GetStringFromDouble(LevelYearMin) + ";" +
                        Strings.GetStringFromDouble(LevelSpringIceDriftMax) + ";" +
                        Strings.GetStringFromDouble(LevelSpringIceDriftMin) + ";" +
                        Strings.GetStringFromDouble(LevelIceHigh) + ";" +
                        Strings.GetStringFromDouble(LevelIceLow) + ";" +
                        Strings.GetStringFromDouble(LevelOpenWaterMax) + ";" +
                        Strings.GetStringFromDouble(LevelOpenWaterMin) + ";" +
                        Strings.GetStringFromDouble(LevelAutumnIceDriftMax) + ";" +
                        Strings.GetStringFromDouble(LevelAutumnIceDriftMin) + ";" +
                        Strings.GetStringFromDouble(LevelGlaciationMax) + ";" +
                        Strings.GetStringFromDouble(LevelGlaciationMin) + ";" +
                        Strings.GetStringFromDouble(IceThicknessMax) + ";" +

                        Strings.GetStringFromDouble(UserValue1) + ";" +
                        Strings.GetStringFromDouble(UserValue2) + ";" +
                        Strings.GetStringFromDouble(UserValue3) + ";" +
                        Strings.GetStringFromDouble(UserValue4) + ";" +
                        Strings.GetStringFromDouble(UserValue5) + ";" +
                        UserString1 + ";" +
                        UserString2 + ";" +
                        UserString3 + ";" +

                        DateManipulator.GetDayAndMonthAndYearFromDate(LevelYearMax_Date) + ";" +
                        DateManipulator.GetDayAndMonthAndYearFromDate(LevelSpringIceDriftMax_Date) + ";";
                }
                return HCDRecord;
            }
        }
    }
}
