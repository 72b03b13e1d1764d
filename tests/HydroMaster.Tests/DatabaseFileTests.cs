using System.IO;
using Xunit;
using Zenravo.Common;
using Zenravo.HydroMaster;

namespace HydroMaster.Tests
{
    public class DatabaseFileTests
    {
        private static HydroDataBase SampleDataBase()
        {
            var db = new HydroDataBase("Бассейн Волги");
            db.Rivers.Add(new River("100000001", "Волга", string.Empty) { Type = 1, AreaTotal = 1360000, LenghtTotal = 3530 });
            var post = new HydroPost("10001", "Ярославль", "100000001") { DrainageArea = 153000, Latitude = 57.6 };
            var year = new HydroDataSerie(2000) { QYearAverage = 1120.5, QYearAverage_Note = 1, QMonth_05 = 4300, QMomentYearMax = 9100 };
            year.QDay[4 + 2 * 31] = 870;
            post.ObservedData.Add(year);
            var prolonged = new HydroDataSerieProlonged(1999);
            prolonged.Set(301, 1050.25, 40.5);
            post.ProlongedData.Add(prolonged);
            db.Posts.Add(post);
            return db;
        }

        [Fact]
        public void BinarySaveAndOpenGiveBackTheDatabase()
        {
            HydroDataBase db = SampleDataBase();
            string name = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".hmdb");
            var file = new BinaryFile(Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HMDB));
            file.WriteAs(name, db, db.GetSerializationVersion);
            Assert.True(file.IsSaved);

            object read = file.Read(name, typeof(HydroDataBase));
            string bytes = System.Convert.ToHexString(File.ReadAllBytes(name));
            File.Delete(name);

            Assert.True(file.IsRead);
            Same.Fields(db, read);
            // "Волга" is written in code page 1251, one byte a letter after its length.
            Assert.Contains("05C2EEEBE3E0", bytes);
        }
    }
}
