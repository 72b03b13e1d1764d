using System.Collections.Generic;
using Xunit;
using Zenravo.HydroMaster;

namespace HydroMaster.Tests
{
    public class ImportTests
    {
        private const string PostTable = "ID_TAB=1101\n10001;Верхний;100000001;900;600;;55.1;37.2;;;12000;150.5;1;01.01.1930;;;50;1;;;;;;;;;;;;;;;;;;;;;1;\nID_TAB=1101_END";

        private static List<string> Lines(params string[] Tables)
        {
            return new List<string>(("$MTF_HYDROCALC_V1.00\n" + string.Join("\n", Tables)).Split('\n'));
        }

        [Fact]
        public void ProlongedValuesFillEmptySlotsAndOverwriteOnlyWithTheFlag()
        {
            var db = new HydroDataBase();
            db.ImportFromHCD(Lines(PostTable, "ID_TAB=4000\n10001;301;2000;24.9;2.1;\n10001;321;2000;61.5;4.0;\nID_TAB=4000_END"), false, false, false, true, true);
            HydroDataSerieProlonged year = Assert.Single(db.Posts[0].ProlongedData);
            Assert.Equal(24.9, year.GetSpecifiedValue(HydroDataTypeIndex.QYearAverage).Value);
            Assert.Equal(61.5, year.GetSpecifiedValue(HydroDataTypeIndex.QMomentYearMax).Value);

            List<string> changed = Lines("ID_TAB=4000\n10001;301;2000;30.0;3.0;\nID_TAB=4000_END");
            db.ImportFromHCD(changed, false, false, false, true, true);
            Assert.Equal(24.9, db.Posts[0].ProlongedData[0].GetSpecifiedValue(HydroDataTypeIndex.QYearAverage).Value);
            db.ImportFromHCD(changed, false, true, false, true, true);
            Assert.Equal(30.0, db.Posts[0].ProlongedData[0].GetSpecifiedValue(HydroDataTypeIndex.QYearAverage).Value);
        }
    }
}
