/*
 * Checks ExportToHCD, which writes a database as text lines where each table sits between an
 * ID_TAB=<number> line and its _END line, and checks that importing an export gives back the same
 * database. Block cuts one table out by those two markers, and the asserts then match rows by the
 * code that starts each line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using Zenravo.HydroMaster;

namespace HydroMaster.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Returns the lines strictly between the markers; if a table is absent, its start gives
        /// index 0 and its end index -1, so GetRange throws.
        /// </summary>
        private static List<string> Block(List<string> Lines, string Table)
        {
            int start = Lines.IndexOf("ID_TAB=" + Table) + 1;
            return Lines.GetRange(start, Lines.IndexOf("ID_TAB=" + Table + "_END") - start);
        }

        [Fact]
        public void ExportWritesOnlyWhatItsOptionsChoose()
        {
            var db = new HydroDataBase();
            db.Rivers.Add(new River("100000001", "Волга", string.Empty) { Selected = true });
            db.Rivers.Add(new River("100000002", "Кострома", "100000001"));
            db.Rivers.Add(new River("100000003", "Дон", string.Empty));
            var selected = new HydroPost("10001", "Буй", "100000002") { Selected = true };
            for (int year = 2000; year <= 2002; year++)
                selected.ObservedData.Add(new HydroDataSerie(year) { QYearAverage = year - 1900 });
            var prolonged = new HydroDataSerieProlonged(1999);
            prolonged.Set(301, 95.5, 7);
            selected.ProlongedData.Add(prolonged);
            var other = new HydroPost("10002", "Калач", "100000003");
            other.ObservedData.Add(new HydroDataSerie(2000) { QYearAverage = 50 });
            db.Posts.Add(selected);
            db.Posts.Add(other);

            // These arguments export only the selected post, the selected river plus that post's
            // river, the years 2000 to 2001 inclusive, and no prolonged rows.
            List<string> lines = db.ExportToHCD(true, false, true, false, 2000, 2001);
            Assert.Equal("$MTF_HYDROCALC_V1.00", lines[0]);
            Assert.StartsWith("10001;Буй;100000002;", Assert.Single(Block(lines, "1101")));
            List<string> rivers = Block(lines, "1001");
            Assert.Equal(2, rivers.Count);
            Assert.Contains(rivers, line => line.StartsWith("100000001;0;Волга;"));
            Assert.Contains(rivers, line => line.StartsWith("100000002;0;Кострома;100000001;"));
            // Each year row is post code, year and QYearAverage (here year - 1900), then empty
            // fields.
            Assert.Equal(new[] { "10001;2000;100;;", "10001;2001;101;;" }, Block(lines, "3001"));
            Assert.Empty(Block(lines, "4000"));

            // Now only the selected river goes out but every post does, all four years fall inside
            // 1990–2010, and the prolonged row appears as post code, key 301, year, value and
            // error.
            lines = db.ExportToHCD(false, true, false, true, 1990, 2010);
            Assert.StartsWith("100000001;", Assert.Single(Block(lines, "1001")));
            Assert.Equal(2, Block(lines, "1101").Count);
            Assert.Equal(4, Block(lines, "3001").Count);
            Assert.Equal("10001;301;1999;95.5;7;", Assert.Single(Block(lines, "4000")));
        }

        [Fact]
        public void ExportedDatabaseImportsBackUnchanged()
        {
            var db = new HydroDataBase();
            db.ImportFromHCD(new List<string>(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "all_tables.hcd"))), false, false, false, true, true);
            HydroDataSerie year = Assert.Single(Assert.Single(db.Posts).ObservedData);
            Assert.Equal((50.0, 355.0, "s1"), (year.QDay[0], year.LevelYearMax, year.UserString1));
            Assert.Single(db.Posts[0].ProlongedData);

            var copy = new HydroDataBase();
            // A 1900–2100 range keeps every year of the sample.
            copy.ImportFromHCD(db.ExportToHCD(false, false, false, true, 1900, 2100), false, false, false, true, true);

            Same.Fields(db, copy);
        }
    }
}
