/*
 * Round-trips a sample HydroDataBase through the binary and XML file classes and checks that
 * broken files are refused. Each test builds the database, writes it to a random temp file, reads
 * it back and compares it with Same.Fields, which only matches once both sides have their daily
 * arrays rebuilt. The failure tests check the returned null, IsRead, the Error exception, and that
 * the file can afterwards be opened exclusively.
 */
using System.IO;
using Xunit;
using Zenravo.Common;
using Zenravo.HydroMaster;

namespace HydroMaster.Tests
{
    public class DatabaseFileTests
    {
        /// <summary>
        /// One river and one post holding two observed years and one prolonged year; the second
        /// year has no daily values, so its QDay is the one stripped on write.
        /// </summary>
        private static HydroDataBase SampleDataBase()
        {
            var db = new HydroDataBase("Бассейн Волги");
            db.Rivers.Add(new River("100000001", "Волга", string.Empty) { Type = 1, AreaTotal = 1360000, LenghtTotal = 3530 });
            var post = new HydroPost("10001", "Ярославль", "100000001") { DrainageArea = 153000, Latitude = 57.6 };
            var year = new HydroDataSerie(2000) { QYearAverage = 1120.5, QYearAverage_Note = 1, QMonth_05 = 4300, QMomentYearMax = 9100 };
            // The daily array holds 372 slots, twelve blocks of 31, so 4 + 2 * 31 = 66 is slot 5
            // of the third block.
            year.QDay[4 + 2 * 31] = 870;
            post.ObservedData.Add(year);
            post.ObservedData.Add(new HydroDataSerie(2001) { QYearAverage = 980, UserString1 = "лёд" });
            var prolonged = new HydroDataSerieProlonged(1999);
            prolonged.Set(301, 1050.25, 40.5);
            post.ProlongedData.Add(prolonged);
            db.Posts.Add(post);
            return db;
        }

        /// <summary>
        /// Random name in the temp folder; internal so ImportTests can use it too.
        /// </summary>
        internal static string TempFile(string Extension)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + Extension);
        }

        private static BinaryFile HmdbFile()
        {
            // The binary layout comes from the HMDB pattern text resource.
            return new BinaryFile(Zenravo.Common.Resource.Text(Zenravo.Common.Resource.Key.Pattern_HMDB));
        }

        [Fact]
        public void BinarySaveAndOpenGiveBackTheDatabase()
        {
            HydroDataBase db = SampleDataBase();
            string name = TempFile(".hmdb");
            BinaryFile file = HmdbFile();
            // Save_Execute strips the empty daily arrays before the write and puts them back after.
            db.KillEmptyQDay();
            file.WriteAs(name, db, db.GetSerializationVersion);
            db.RestoreEmptyQDay();
            Assert.True(file.IsSaved);

            var read = (HydroDataBase)file.Read(name, typeof(HydroDataBase));
            // The bytes are read before the file is deleted so the encoding check below can still
            // run.
            string bytes = System.Convert.ToHexString(File.ReadAllBytes(name));
            File.Delete(name);

            Assert.True(file.IsRead);
            // Still null after the read, so the stripped array was not written and Read does not
            // rebuild it.
            Assert.Null(read.Posts[0].ObservedData[1].QDay);
            // Open_Execute rebuilds them.
            read.RestoreEmptyQDay();
            Assert.Equal(372, read.Posts[0].ObservedData[1].QDay.Length);
            Same.Fields(db, read);
            // "Волга" is written in code page 1251, one byte a letter after its length.
            Assert.Contains("05C2EEEBE3E0", bytes);
        }

        [Fact]
        public void BinaryFileWithAWrongEndMarkerOrCutShortIsNotRead()
        {
            HydroDataBase db = SampleDataBase();
            string name = TempFile(".hmdb");
            BinaryFile file = HmdbFile();
            file.WriteAs(name, db, db.GetSerializationVersion);
            byte[] bytes = File.ReadAllBytes(name);

            // Flipping one bit of the final byte spoils the end marker but keeps the length.
            bytes[bytes.Length - 1] ^= 1;
            File.WriteAllBytes(name, bytes);
            file.Read(name, typeof(HydroDataBase));
            Assert.False(file.IsRead);

            // With only half the file the read runs out of bytes, and Read reports this as null
            // with an EndOfStreamException in Error.
            File.WriteAllBytes(name, bytes[..(bytes.Length / 2)]);
            Assert.Null(file.Read(name, typeof(HydroDataBase)));
            // The failed read has let the file go, so it can be opened alone.
            new FileStream(name, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            File.Delete(name);
            Assert.False(file.IsRead);
            Assert.IsType<EndOfStreamException>(file.Error);
        }

        [Fact]
        public void XmlSaveAndOpenGiveBackTheDatabase()
        {
            HydroDataBase db = SampleDataBase();
            string name = TempFile(".xml");
            var file = new XMLFile();
            db.KillEmptyQDay();
            file.WriteAs(name, true, db);
            db.RestoreEmptyQDay();
            Assert.True(file.IsSaved);

            var read = (HydroDataBase)file.Read(name, typeof(HydroDataBase));
            // The first line is the XML declaration, which names the encoding.
            string head = File.ReadAllLines(name)[0];
            File.Delete(name);

            Assert.True(file.IsRead);
            read.RestoreEmptyQDay();
            Same.Fields(db, read);
            Assert.Contains("windows-1251", head);
        }

        [Fact]
        public void XmlFileThatDoesNotParseIsNotReadAndIsLetGo()
        {
            string name = TempFile(".xml");
            // Both elements are left open, so parsing fails at the end of the text.
            File.WriteAllText(name, "<HydroDataBase><Rivers>");
            var file = new XMLFile();

            Assert.Null(file.Read(name, typeof(HydroDataBase)));
            Assert.False(file.IsRead);
            Assert.IsType<System.InvalidOperationException>(file.Error);
            // Opening with FileShare.None succeeds only if Read closed its handle despite the
            // failure.
            new FileStream(name, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            File.Delete(name);
        }
    }
}
