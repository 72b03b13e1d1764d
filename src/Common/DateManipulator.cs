/*
 * Converts dates to and from delimited, zero-padded text, using the sentinel date 1 January 3000
 * to mean "no date". Every formatter returns an empty string when the date's year equals the
 * sentinel year. Every parser returns the sentinel on empty input or when DateTime construction
 * throws, and the month-based parsers also do so when the year argument is the sentinel year.
 * Parsers split text on the shared Delimiter with Strings.String2Array and turn each part into a
 * number through Evaluations.GetLogicInteger and its Value. Delimiter is a writable static, so
 * changing it affects formatting and parsing alike.
 */
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using System;
using Strings = Zenravo.Common.StringHandle.Strings;

namespace Zenravo.Common {
    public static class DateManipulator {
        public const int Days = 31;
        public const int Months = 12;
        public const int FakeDay = 1;
        public const int FakeMonth = 1;
        /// <summary>
        /// Sentinel year meaning no date: only the year is compared, so any date in year 3000
        /// formats as an empty string.
        /// </summary>
        public const int FakeYear = 3000;
        public static char Delimiter = '.';

        public static DateTime FakeDate {
            get {
                return new DateTime(FakeYear, FakeMonth, FakeDay);
            }
        }

        public static string GetMonthFromDate(DateTime dateTime) {
            var Result = string.Empty;
            // Example: 5 March 2021 gives "03", and 1 January 3000 gives an empty string.
            if (dateTime.Year != FakeDate.Year) {
                Result = dateTime.Month.ToString("00");
            }
            return Result;
        }

        public static string GetMonthAndDayFromDate(DateTime dateTime) {
            var Result = string.Empty;
            if (dateTime.Year != FakeDate.Year) {
                // With the default '.' delimiter, 5 March 2021 gives "03.05".
                Result = $"{dateTime.Month.ToString("00")}{Delimiter.ToString()}{dateTime.Day.ToString("00")}";
            }
            return Result;
        }

        public static string GetDayAndMonthFromDate(DateTime dateTime) {
            var Result = string.Empty;
            if (dateTime.Year != FakeDate.Year) {
                Result = $"{dateTime.Day.ToString("00")}{Delimiter.ToString()}{dateTime.Month.ToString("00")}";
            }
            return Result;
        }

        public static string GetYearAndMonthAndDayFromDate(DateTime dateTime) {
            var Result = string.Empty;
            if (dateTime.Year != FakeDate.Year) {
                Result = $"{dateTime.Year.ToString("0000")}{Delimiter.ToString()}{dateTime.Month.ToString("00")}{Delimiter.ToString()}{dateTime.Day.ToString("00")}";
            }
            return Result;
        }

        public static string GetDayAndMonthAndYearFromDate(DateTime dateTime) {
            var Result = string.Empty;
            if (dateTime.Year != FakeDate.Year) {
                Result = $"{dateTime.Day.ToString("00")}{Delimiter.ToString()}{dateTime.Month.ToString("00")}{Delimiter.ToString()}{dateTime.Year.ToString("0000")}";
            }
            return Result;
        }

        /// <summary>
        /// Year and Day come as integers and only the month as text. A combination DateTime
        /// rejects, such as month "02" with Day 31, yields FakeDate.
        /// </summary>
        public static DateTime GetDateFromMonth(string Month, int Year, int Day) {
            var Result = FakeDate;
            if (Year != FakeDate.Year && Month != string.Empty) {
                LogicInteger LI = Evaluations.GetLogicInteger(Month);
                try {
                    Result = new DateTime(Year, LI.Value, Day);
                } catch {
                    Result = FakeDate;
                }                
            }
            return Result;
        }

        public static DateTime GetDateFromMonthAndDay(string MonthAndDay, int Year) {
            var Result = FakeDate;
            if (Year != FakeDate.Year && MonthAndDay != string.Empty) {
                // Parts are read month first, then day, the same order GetMonthAndDayFromDate
                // writes.
                var Arr = Strings.String2Array(MonthAndDay, Delimiter, 2);
                LogicInteger LI_Month = Evaluations.GetLogicInteger(Arr[0]);
                LogicInteger LI_Day = Evaluations.GetLogicInteger(Arr[1]);
                try {
                    Result = new DateTime(Year, LI_Month.Value, LI_Day.Value);
                } catch {
                    Result = FakeDate;
                }                   
            }
            return Result;
        }

        public static DateTime GetDateFromYearAndMonthAndDay(string YYYYMMDD) {
            var Result = FakeDate;
            // This parser has no sentinel-year check, so "3000.01.01" parses to FakeDate itself,
            // and "2021.03.05" gives 5 March 2021.
            if (YYYYMMDD != string.Empty) {
                var Arr = Strings.String2Array(YYYYMMDD, Delimiter, 3);
                LogicInteger LI_Year = Evaluations.GetLogicInteger(Arr[0]);
                LogicInteger LI_Month = Evaluations.GetLogicInteger(Arr[1]);
                LogicInteger LI_Day = Evaluations.GetLogicInteger(Arr[2]);
                try {
                    Result = new DateTime(LI_Year.Value, LI_Month.Value, LI_Day.Value);
                } catch {
                    Result = FakeDate;
                }
            }
            return Result;
        }
    }
}
