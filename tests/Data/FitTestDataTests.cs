/*
 * Tests of the data layer, each built on records in memory or in a fresh temporary folder from
 * TempFolder, checking what the library writes, stores or finds. TempFolder gives a unique folder
 * path ending with a separator, so callers add file names with plain string concatenation, and it
 * deletes the folder on Dispose. Most tests write a record to one delimited line and read that
 * line into a second record of the same type, which must be set to the same delimiter. The export
 * test runs its body through ProgramStart.Run with two such folders and initialises the database
 * manager inside that run. The tests share no state beyond their own folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FitTestData;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>A fresh folder ending with a separator, as the settings and data folders of the program do.</summary>
    public sealed class TempFolder : IDisposable
    {
        /// <summary>
        /// The GUID keeps parallel tests apart, and the trailing separator is needed because
        /// callers write Path + "FTDbCatalog.fts" rather than using Path.Combine.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fitpro-" + Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar;

        /// <summary>
        /// The folder exists from construction, so code under test can write into it at once.
        /// </summary>
        public TempFolder() { Directory.CreateDirectory(Path); }

        public void Dispose()
        {
            // An IOException while deleting is swallowed and leaves the folder behind, so cleanup
            // never replaces the test's own outcome; other exceptions still propagate.
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }

    public class FitTestDataTests
    {
        [Fact]
        public void CatalogKeepsEntriesPerModule()
        {
            using (TempFolder settings = new TempFolder())
            {
                // Constructing the catalog alone creates FTDbCatalog.fts in the folder, and
                // "ModuleA" limits which entries this instance sees.
                DatabasePersistentSettings catalog = new DatabasePersistentSettings(settings.Path, "ModuleA");
                Assert.True(File.Exists(settings.Path + "FTDbCatalog.fts"));

                // The string array fills the entry's parameters in order: its second element comes
                // back as Parameter2 below.
                Assert.True(catalog.AddNewDatabaseRecord("Plant 1", "first", new[] { "server", "catalog" }));
                List<string> names;
                Assert.True(catalog.GetDatabaseList(out names));
                Assert.Equal(new[] { "Plant 1" }, names);

                DatabasePersistentSettings.DbCatalogEntry entry;
                // Looked up as "plant 1" after being added as "Plant 1", so a passing lookup shows
                // names match without regard to case.
                Assert.True(catalog.GetDatabaseEntry("plant 1", out entry));
                Assert.Equal("first", entry.DatabaseDescription);
                Assert.Equal("catalog", entry.Parameter2);

                // Another module shares the file but not the entries.
                DatabasePersistentSettings other = new DatabasePersistentSettings(settings.Path, "ModuleB");
                Assert.False(other.DatabaseExists("Plant 1"));
                // An unknown name gives false rather than throwing.
                Assert.False(catalog.GetDatabaseEntry("Unknown", out entry));

                Assert.True(catalog.DeleteDatabaseRecord("Plant 1"));
                Assert.False(catalog.DatabaseExists("Plant 1"));
            }
        }

        [Fact]
        public void SearchExpressionRunsAsParameterisedQuery()
        {
            using (TempFolder folder = new TempFolder())
            {
                // The database file lies inside the temp folder, so disposing the folder removes
                // it.
                string connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + folder.Path + "people.mdb";
                new ADOX.Catalog().Create(connection);
                string error;
                // ExecuteNonQueryCommand gives false for this CREATE TABLE while leaving error
                // empty, so success is told by the empty error text, not by the return value.
                Assert.False(SqlTools.ExecuteNonQueryCommand(connection, "CREATE TABLE People (LASTNAME nvarchar(25), TESTDATE datetime)", null, out error));
                Assert.Equal(string.Empty, error);
                // Values go in as positional ? parameters; the apostrophe in the name is stored as
                // it is, and the time carries hours, minutes and seconds for the search below to
                // match.
                Assert.True(SqlTools.ExecuteNonQueryCommand(connection, "INSERT INTO People VALUES (?, ?)", new object[] { "O'Hara", new DateTime(2020, 12, 25, 8, 30, 15) }, out error));
                Assert.True(SqlTools.ExecuteNonQueryCommand(connection, "INSERT INTO People VALUES (?, ?)", new object[] { "Smith", new DateTime(2021, 1, 2) }, out error));

                // Maps the search expression's field names to the table's column names for
                // CreateSearchQueryCommand.
                Dictionary<string, string> map = new Dictionary<string, string> { { "LastName", "LASTNAME" }, { "TestDate", "TESTDATE" } };
                // Quotes travel as values, text compares without regard to case, and a date written as SqlTools' text matches the stored date.
                SearchExpression expression = new SearchExpression("LastName", SearchCriteria.Comparer.EqualTo, "o'hara");
                // Add puts a second condition on the same expression; the date goes in as text in
                // SqlDateTimeFormat, not as a DateTime.
                expression.Add("TestDate", SearchCriteria.Comparer.EqualTo, new DateTime(2020, 12, 25, 8, 30, 15).ToString(SqlTools.SqlDateTimeFormat));
                // The command comes back with its connection closed, so the test opens it here and
                // closes it after reading.
                OleDbStandIn.OleDbCommand command = SqlTools.CreateSearchQueryCommand(connection, expression, "People", map);
                command.Connection.Open();
                OleDbStandIn.OleDbDataReader reader = command.ExecuteReader();
                // One row comes back: this Read finds it, and the Read after the checks reports no
                // more.
                Assert.True(reader.Read());
                Assert.Equal("O'Hara", reader["LASTNAME"]);
                Assert.Equal(new DateTime(2020, 12, 25, 8, 30, 15), DbTools.ParseDateTimeObject(reader["TESTDATE"]));
                Assert.False(reader.Read());
                command.Connection.Close();
            }
        }

        [Fact]
        public void DailyCheckIsCurrentOnlyWhenPassedWithinTwelveHours()
        {
            // IsCurrent needs both a pass and a test time within twelve hours: 11 hours back
            // counts, 13 hours back does not.
            DailyCheckRecord record = new DailyCheckRecord { DailyCheckPassed = true, TestDateTime = DateTime.Now.AddHours(-11) };
            Assert.True(record.IsCurrent);
            record.TestDateTime = DateTime.Now.AddHours(-13);
            Assert.False(record.IsCurrent);
            // The time is set to now first, so the failed check alone decides this last case.
            record.TestDateTime = DateTime.Now;
            record.DailyCheckPassed = false;
            Assert.False(record.IsCurrent);
        }

        [Fact]
        public void FitTestRecordReadsBackItsOwnExportLine()
        {
            // The first default protocol is parsed with ',' and its algorithm then set to
            // FAST_FIT, so the round trip carries a value other than the ORIGINAL every default
            // has.
            ProtocolRecord protocol = new ProtocolRecord { Delimiter = ',' };
            protocol.FromDelimitedString(DefaultProtocolSettings.Protocols[0]);
            protocol.ProtocolAlgorithm = (int)ProtocolRecord.Algorithm.FAST_FIT;
            // Written with a tab delimiter; the restored record must be given the same tab to read
            // the line.
            FitTestDataRecord record = new FitTestDataRecord { Protocol = protocol, Delimiter = '\t', OverallFitFactor = 150 };
            record.Person.LastName = "LEE";

            // A backup line holds every block, the protocol's algorithm included (DatabaseBackup / DatabaseRestore).
            FitTestDataRecord restored = new FitTestDataRecord { Delimiter = '\t' };
            restored.FromDelimitedString(record.ToDelimitedString());
            Assert.Equal("LEE", restored.Person.LastName);
            Assert.Equal(150, restored.OverallFitFactor);
            Assert.Equal((int)ProtocolRecord.Algorithm.FAST_FIT, restored.Protocol.ProtocolAlgorithm);
        }

        [Fact]
        public void DailyCheckReadsBackItsOwnExportLine()
        {
            // A backup line of a passed N95 check (DatabaseBackup / DatabaseRestore), its fit factor written as "200+".
            DailyCheckRecord record = new DailyCheckRecord { Delimiter = ',', SN = "8030", TestDateTime = new DateTime(2024, 5, 20, 7, 8, 9), N95Enabled = true, MaxFFResult = 350 };
            // With MaxFFResult 350 written as "200+", only a value above 200 can come back, so the
            // test asserts > 200 and not 350.
            DailyCheckRecord restored = new DailyCheckRecord { Delimiter = ',' };
            restored.FromDelimitedString(record.ToDelimitedString());
            // The restored time keeps its seconds.
            Assert.Equal(new DateTime(2024, 5, 20, 7, 8, 9), restored.TestDateTime);
            Assert.True(restored.MaxFFResult > 200);
        }

        [Fact]
        public void PersonReadsBackValuesHoldingTheDelimiter()
        {
            // Company holds the delimiter itself, so the written line must keep that comma from
            // splitting the field; Location after it shows that fields do not shift.
            PersonRecord person = new PersonRecord { Delimiter = ',', LastName = "LEE", Company = "ACME, INC.", Location = "PLANT 2" };
            PersonRecord restored = new PersonRecord { Delimiter = ',' };
            restored.FromDelimitedString(person.ToDelimitedString());
            Assert.Equal("ACME, INC.", restored.Company);
            Assert.Equal("PLANT 2", restored.Location);
        }

        [Fact]
        public void DefaultProtocolsAreParsableRecords()
        {
            // Each entry is a pair: element 0 the protocol's name, element 1 its description.
            List<string[]> names = DefaultProtocolSettings.GetNamesAndDescriptionsOfDefaultProtocols();
            Assert.Contains(names, n => n[0] == "OSHA 29CFR1910.134" && n[1] == "PROT_OSHA");
            // Every default protocol parses as the module's seeding reads it, with its exercises and algorithm.
            foreach (string protocol in DefaultProtocolSettings.Protocols)
            {
                ProtocolRecord record = new ProtocolRecord { Delimiter = ',' };
                record.FromDelimitedString(protocol);
                // Every default protocol has seven or eight exercises.
                Assert.InRange(record.NumberOfExercises, 7, 8);
                Assert.Equal((int)ProtocolRecord.Algorithm.ORIGINAL, record.ProtocolAlgorithm);
            }
        }
    }
}

namespace FitPro.Tests
{
    public class DbToolsExportTests
    {
        [Fact]
        public void PeopleExportWritesHeaderAndOneLinePerRecord()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                // The class and the method's name are passed with both folders; export takes the
                // two folder paths as strings.
                ProgramStart.Run(typeof(DbToolsExportTests), nameof(export), settings, data);
            }
        }

        private static void export(string settings, string data)
        {
            // Initialize gets the settings folder, the data folder, a module name and the database
            // name, and gives true on success.
            Assert.True(DatabaseManager.Initialize(settings, data, "FitTestAccessModule", "Default"));
            IFitTestDatabase db = DatabaseManager.GetCurrentDatabase();
            // Two people, and only the first has the last name the search below looks for.
            Assert.True(db.AddNewTestSubjectRecord(new PersonRecord { FirstName = "ANN", LastName = "LEE", IdNumber = "7", Company = "ACME" }));
            Assert.True(db.AddNewTestSubjectRecord(new PersonRecord { FirstName = "BO", LastName = "KIM", IdNumber = "8" }));

            string file = data + "people.txt";
            string status;
            // The search value "lee" is lower case while the stored name is "LEE"; the file is
            // written as Unicode and must be read back with that encoding.
            Assert.True(DbTools.ExportPeopleRecords(db, file, new SearchExpression("LastName", SearchCriteria.Comparer.EqualTo, "lee"), '\t', System.Text.Encoding.Unicode, out status, null));
            string[] lines = File.ReadAllLines(file, System.Text.Encoding.Unicode);
            // Two lines, the header plus the single matching record, so the second person is left
            // out.
            Assert.Equal(2, lines.Length);
            Assert.Equal(PersonRecord.DelimitedHeaderString('\t'), lines[0]);
            // Only the record the search expression finds, with its fields quoted.
            Assert.Contains("\"LEE\"", lines[1]);
            Assert.Contains("\"ACME\"", lines[1]);
        }
    }
}
