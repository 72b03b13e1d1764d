/*
 * Feeds exchange text to ImportFromHCD and checks what lands in the database, along with the
 * counters of new, wrong, skipped and overwritten rows. This covers rivers, posts, observed years,
 * monthly values and prolonged values. Texts are built in memory, and one test first writes them
 * to a code-page-1251 file read through CSVFile. Repeated imports into the same database show
 * which arguments skip existing rows and which overwrite them.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;
using Zenravo.Common;
using Zenravo.HydroMaster;

namespace HydroMaster.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// A single post 10001 with no river table, enough for prolonged rows to attach to.
        /// </summary>
        private const string PostTable = "ID_TAB=1101\n10001;Верхний;100000001;900;600;;55.1;37.2;;;12000;150.5;1;01.01.1930;;;50;1;;;;;;;;;;;;;;;;;;;;;1;\nID_TAB=1101_END";

        // A river and a post with codes of the wrong length, rows of an unknown post, and an empty
        // line at the end.
        private const string Exchange = "$MTF_HYDROCALC_V1.00\n" +
            "ID_TAB=1001\n100000001;1;Волга;;3530;;1360000;1360000;3530;3530;151000;;;;;;1;;;\n10000002;1;Унжа;;;;;;;;;;;;;;;;;\nID_TAB=1001_END\n" +
            "ID_TAB=1101\n1234;Ярославль;100000001;520;;;57.6;39.9;;;153000;;1;;;;;;;;;;;;;;;;;;;;;;;;;;1;\n10002;Кострома;10000002;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;;\nID_TAB=1101_END\n" +
            "ID_TAB=3001\n1234;2000;1120.5;1;\n1234;2001;980;1;\n99999;2000;5;1;\nID_TAB=3001_END\n" +
            "ID_TAB=3002\n1234;2000;300;280;600;2900;4300;1500;900;700;650;800;500;350;\nID_TAB=3002_END\n" +
            "ID_TAB=4000\n1234;301;1999;1050.5;40;\nID_TAB=4000_END\n;;;";

        /// <summary>
        /// Adds the header line and splits the tables back into separate lines.
        /// </summary>
        private static List<string> Lines(params string[] Tables)
        {
            return new List<string>(("$MTF_HYDROCALC_V1.00\n" + string.Join("\n", Tables)).Split('\n'));
        }

        [Fact]
        public void ImportReadsAnHcdFileIntoTheDatabase()
        {
            // Needed before Encoding.GetEncoding(1251) on .NET, which has no legacy code pages
            // built in.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            string name = DatabaseFileTests.TempFile(".hcd");
            File.WriteAllText(name, Exchange, Encoding.GetEncoding(1251));
            var file = new CSVFile(Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HCD));
            file.Read(name, true, ';');
            File.Delete(name);
            Assert.True(file.IsRead);

            var db = new HydroDataBase();
            db.ImportFromHCD(file.Contents, false, false, false, true, true);

            River river = Assert.Single(db.Rivers);
            Assert.Equal("Волга", river.Name);
            // The eight-digit river is counted wrong and dropped.
            Assert.Equal((1, 1), (db.RiverImportCounter.NewlyImported, db.RiverImportCounter.Wrong));
            HydroPost post = Assert.Single(db.Posts);
            // Code 1234 is kept and padded to five digits; the Кострома post, on the dropped
            // river, is the one counted wrong.
            Assert.Equal(("01234", "Ярославль", 153000.0), (post.Code, post.PostName, post.DrainageArea));
            Assert.Equal((1, 1), (db.PostImportCounter.NewlyImported, db.PostImportCounter.Wrong));
            // Rows for the unknown post 99999 add nothing.
            Assert.Equal(2, post.ObservedData.Count);
            // The note comes from the fourth field of the 3001 row, and 4300, the fifth monthly
            // value of the 3002 row, lands in QMonth_05.
            Assert.Equal((2000, 1120.5, 1, 4300.0), (post.ObservedData[0].Year, post.ObservedData[0].QYearAverage, post.ObservedData[0].QYearAverage_Note, post.ObservedData[0].QMonth_05));
            Assert.Equal((2001, 980.0), (post.ObservedData[1].Year, post.ObservedData[1].QYearAverage));
            // Prolonged key 301 holds the annual mean with its error.
            ProlongedData prolonged = Assert.Single(post.ProlongedData).GetSpecifiedValue(HydroDataTypeIndex.QYearAverage);
            Assert.Equal((1050.5, 40.0), (prolonged.Value, prolonged.Error));
            Assert.False(db.IsSaved);
        }

        [Fact]
        public void ImportOptionsDecideWhatIsAddedSkippedAndOverwritten()
        {
            var db = new HydroDataBase();
            // Unlike the first test, these arguments admit the river and post it counted wrong and
            // leave the prolonged table out.
            db.ImportFromHCD(new List<string>(Exchange.Split('\n')), true, false, false, false, true);
            Assert.Equal(2, db.Rivers.Count);
            Assert.Equal(2, db.Posts.Count);
            Assert.Empty(db.Posts[0].ProlongedData);

            List<string> changed = new List<string>(Exchange.Replace("Волга", "Волга-река").Replace("1120.5", "1200").Split('\n'));
            // Importing again with the same arguments skips every existing river and post, so
            // neither change is applied.
            db.ImportFromHCD(changed, true, false, false, false, true);
            Assert.Equal((0, 2), (db.RiverImportCounter.Overwrited, db.RiverImportCounter.Skipped));
            Assert.Equal((0, 2), (db.PostImportCounter.Overwrited, db.PostImportCounter.Skipped));
            Assert.Equal(("Волга", 1120.5), (db.Rivers[0].Name, db.Posts[0].ObservedData[0].QYearAverage));

            // Setting the second argument to true turns those skips into overwrites.
            db.ImportFromHCD(changed, true, true, false, false, true);
            Assert.Equal((2, 0), (db.RiverImportCounter.Overwrited, db.RiverImportCounter.Skipped));
            Assert.Equal(2, db.PostImportCounter.Overwrited);
            Assert.Equal(("Волга-река", 1200.0), (db.Rivers[0].Name, db.Posts[0].ObservedData[0].QYearAverage));
        }

        [Fact]
        public void ProlongedValuesFillEmptySlotsAndOverwriteOnlyWithTheFlag()
        {
            var db = new HydroDataBase();
            // Keys 301 and 321 for the same year fill two values of one prolonged year.
            db.ImportFromHCD(Lines(PostTable, "ID_TAB=4000\n10001;301;2000;24.9;2.1;\n10001;321;2000;61.5;4.0;\nID_TAB=4000_END"), false, false, false, true, true);
            HydroDataSerieProlonged year = Assert.Single(db.Posts[0].ProlongedData);
            Assert.Equal(24.9, year.GetSpecifiedValue(HydroDataTypeIndex.QYearAverage).Value);
            Assert.Equal(61.5, year.GetSpecifiedValue(HydroDataTypeIndex.QMomentYearMax).Value);

            List<string> changed = Lines("ID_TAB=4000\n10001;301;2000;30.0;3.0;\nID_TAB=4000_END");
            // Without the overwrite argument the filled QYearAverage slot keeps 24.9; with it,
            // 30.0 replaces it.
            db.ImportFromHCD(changed, false, false, false, true, true);
            Assert.Equal(24.9, db.Posts[0].ProlongedData[0].GetSpecifiedValue(HydroDataTypeIndex.QYearAverage).Value);
            db.ImportFromHCD(changed, false, true, false, true, true);
            Assert.Equal(30.0, db.Posts[0].ProlongedData[0].GetSpecifiedValue(HydroDataTypeIndex.QYearAverage).Value);
        }
    }
}
