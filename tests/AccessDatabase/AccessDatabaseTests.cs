/*
 * Integration tests of the Access database module, run through DatabaseManager against database
 * files in temporary settings and data folders. Each test method hands the name of a private
 * static step to ProgramStart.Run, which creates a new application domain based in bin/ and calls
 * the step there by reflection through a proxy. A step that fails comes back as the text of its
 * exception, and Run turns that text into a failed assertion. Tests that call Run twice with the
 * same two TempFolder objects act as two starts of the program over the same files, and the using
 * blocks delete the folders only after every run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using FitTestData;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// Runs a step as one start of the program: in a fresh application domain, so DatabaseManager's
    /// static state is empty, with the current folder set to bin/, where the loader finds the plug-ins.
    /// </summary>
    public class ProgramStart : MarshalByRefObject
    {
        /// <summary>
        /// The step name must match a private static method of AccessDatabaseTests that takes the
        /// settings and data paths.
        /// </summary>
        public static void Run(string step, TempFolder settings, TempFolder data)
        {
            Run(typeof(AccessDatabaseTests), step, settings, data);
        }

        /// <summary>Runs the private static step(settings, data) of the given test class.</summary>
        public static void Run(Type tests, string step, TempFolder settings, TempFolder data)
        {
            // bin is the folder of the test assembly; it serves both as the new domain's
            // ApplicationBase, where that domain resolves assemblies, and as the current directory
            // while the step runs.
            string bin = Path.GetDirectoryName(typeof(ProgramStart).Assembly.Location);
            AppDomain domain = AppDomain.CreateDomain(step, null, new AppDomainSetup { ApplicationBase = bin });
            // The current directory belongs to the whole process, not to one domain, so it is
            // saved here and put back in finally for the tests that run after this one.
            string folder = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = bin;
                // ProgramStart derives from MarshalByRefObject, so start is a proxy and the Invoke
                // call below runs inside the new domain, not the test's own domain.
                ProgramStart start = (ProgramStart)domain.CreateInstanceAndUnwrap(typeof(ProgramStart).Assembly.FullName, typeof(ProgramStart).FullName);
                // Only strings cross the domain boundary: the test class's full name, the step
                // name and the two folder paths.
                string failure = start.Invoke(tests.FullName, step, settings.Path, data.Path);
                // The failure text becomes the assertion message, so the step's exception type,
                // message and stack trace appear in the test output.
                Assert.True(failure == null, failure);
            }
            finally
            {
                // The domain is left loaded: Mono 6.8 corrupts its own state now and then when
                // domains are unloaded (native crashes later in the run).
                Environment.CurrentDirectory = folder;
            }
        }

        /// <summary>Returns null, or the step's failure as text (exceptions of this assembly do not cross domains).</summary>
        public string Invoke(string tests, string step, string settings, string data)
        {
            try
            {
                // GetMethod with NonPublic and Static finds the private static step; a failed
                // xUnit assertion inside the step is an exception too, which reflection wraps in
                // TargetInvocationException.
                typeof(ProgramStart).Assembly.GetType(tests).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { settings, data });
                return null;
            }
            catch (TargetInvocationException e)
            {
                // ToString of the inner exception holds its type, message and stack trace, all as
                // plain text.
                return e.InnerException.ToString();
            }
        }
    }

    public class AccessDatabaseTests
    {
        /// <summary>
        /// The module name is passed to each DatabaseManager call and stored with the database
        /// link, as secondStart and the settings record in olderLayout show.
        /// </summary>
        private const string Module = "FitTestAccessModule";

        /// <summary>
        /// Each step calls this first: it initializes DatabaseManager on the two folders and the
        /// database named "Default", fails the step if Initialize returns false, and returns the
        /// database then current.
        /// </summary>
        private static IFitTestDatabase start(string settings, string data)
        {
            Assert.True(DatabaseManager.Initialize(settings, data, Module, "Default"));
            return DatabaseManager.GetCurrentDatabase();
        }

        /// <summary>
        /// Only the last name varies between calls, so person("Lea") later stands for the record
        /// that was added as "Lee" and then renamed.
        /// </summary>
        private static PersonRecord person(string lastName)
        {
            return new PersonRecord { FirstName = "Ann", LastName = lastName, IdNumber = "7" };
        }

        private static void firstStart(string settings, string data)
        {
            IFitTestDatabase db = start(settings, data);
            Assert.Equal("Default", db.DatabaseName);
            // The file name is appended straight onto the data path, so Default.mdb must sit
            // directly in the data folder.
            Assert.True(File.Exists(data + "Default.mdb"));
            // A new database gets the default protocols and the custom labels.
            Assert.True(db.ProtocolCount > 0);
            Assert.True(db.SupportsFastFitProtocolFlag);
            CustomFieldRecord labels;
            Assert.True(db.GetCustomLabelConfig(out labels));
            Assert.Equal(CustomFieldRecord.DEFAULT_CUSTOMLABEL1, labels.CustomLabel1);
            // This person is left in the file for secondStart, which runs in another domain.
            Assert.True(db.AddNewTestSubjectRecord(person("Lee")));
        }

        private static void secondStart(string settings, string data)
        {
            IFitTestDatabase db = start(settings, data);
            Assert.Contains(DatabaseManager.GetAvailableDatabases(), info => info.Name == "Default" && info.Module == Module);
            // Finding the person added in firstStart shows that the existing file was opened
            // through the saved link rather than created again empty.
            Assert.True(db.PersonRecordExists(person("Lee")));
        }

        [Fact]
        public void DefaultDatabaseIsCreatedOnFirstStartAndFoundAfterRestart()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("firstStart", settings, data);
                ProgramStart.Run("secondStart", settings, data);
            }
        }

        private static void peopleAndFitTests(string settings, string data)
        {
            IFitTestDatabase db = start(settings, data);
            PersonRecord lee = person("Lee");
            Assert.True(db.AddNewTestSubjectRecord(lee));

            List<ProtocolRecord> protocols;
            // A null expression returns all protocols; a new database has at least one, as
            // firstStart asserts, so protocols[0] exists.
            Assert.True(db.SearchProtocol(null, out protocols, null));
            FitTestDataRecord test = new FitTestDataRecord
            {
                TestDateTime = new DateTime(2024, 5, 6, 7, 8, 9),
                RetestDueDate = new DateTime(2025, 5, 6),
                OverallFitFactor = 150,
                TestPassed = true,
                Person = new PersonRecord(lee),
                Mask = new MaskRecord { Manufacturer = "Acme", Description = "Acme half mask" },
                Protocol = protocols[0]
            };
            test.Result[0].FitFactor = 180;
            Assert.True(db.AddNewTestResultRecord(test));
            // Adding the same fit test a second time is refused and returns false.
            Assert.False(db.AddNewTestResultRecord(test));
            Assert.True(db.FitTestRecordExists(test));

            // The person's due date comes from the latest fit test.
            System.Data.DataSet people;
            Assert.True(db.SearchPeople(null, out people, new[] { "LastName", "DueDate" }, null));
            Assert.Equal(test.RetestDueDate, people.Tables[0].Rows[0]["DueDate"]);

            // A new name is carried into the person's fit tests.
            Assert.True(db.UpdatePersonRecord(lee, person("Lea")));
            List<FitTestDataRecord> tests;
            // The search value "lea" is lower case but still finds "Lea", so this equality search
            // does not depend on letter case.
            Assert.True(db.SearchFitTestData(new SearchExpression("Person.LastName", SearchCriteria.Comparer.EqualTo, "lea"), out tests, null));
            Assert.Single(tests);
            Assert.Equal(protocols[0].Name, tests[0].Protocol.Name);
            Assert.Equal(180, tests[0].Result[0].FitFactor);

            FitTestDataRecord changed = new FitTestDataRecord(tests[0]) { OverallFitFactor = 90, TestPassed = false };
            Assert.True(db.UpdateFitTestRecord(tests[0], changed));
            // Only one fit test exists, so tests[0] of the unfiltered search is the one just
            // updated.
            Assert.True(db.SearchFitTestData(null, out tests, null));
            Assert.Equal(90, tests[0].OverallFitFactor);
            Assert.False(tests[0].TestPassed);

            Assert.True(db.DeleteFitTestRecord(changed));
            Assert.Equal(0, db.FitTestCount);
            // The person is deleted through a new record with the renamed last name and the same
            // first name and id, not through the lee object.
            Assert.True(db.DeletePersonRecord(person("Lea")));
            Assert.Equal(0, db.PeopleCount);
        }

        [Fact]
        public void PeopleAndFitTestsAreAddedFoundUpdatedAndDeleted()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("peopleAndFitTests", settings, data);
            }
        }

        private static void peopleSortedWithDueDate(string settings, string data)
        {
            IFitTestDatabase db = start(settings, data);
            Assert.True(db.AddNewTestSubjectRecord(person("Lee")));
            Assert.True(db.AddNewTestSubjectRecord(person("Ash")));
            System.Data.DataSet people;
            // "Ash" was added after "Lee" but must come first, so the rows follow the sort column,
            // not the order of insertion; LastError is the message if the search fails.
            Assert.True(db.SearchPeople(null, out people, new[] { "LastName", "DueDate" }, new[] { "LastName" }), db.LastError);
            Assert.Equal("Ash", people.Tables[0].Rows[0]["LastName"]);
        }

        [Fact]
        public void PeopleWithDueDateAreSortedByName()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("peopleSortedWithDueDate", settings, data);
            }
        }

        private static void peopleFoundByGroupAndCriterion(string settings, string data)
        {
            IFitTestDatabase db = start(settings, data);
            Assert.True(db.AddNewTestSubjectRecord(person("Lee")));
            // A group and a criterion on one level, as the record selection grid joins a date row to the next row.
            SearchExpression names = new SearchExpression("LastName", SearchCriteria.Comparer.EqualTo, "Lee");
            names.Add("LastName", SearchCriteria.Comparer.EqualTo, "Ash");
            names.JoinOperator = SearchExpression.Joiner.Or;
            // The query reads (LastName Lee or LastName Ash) and FirstName Ann; only Ann Lee is
            // stored, so exactly one person must come back.
            SearchExpression query = new SearchExpression(names, SearchExpression.Joiner.And);
            query.Add("FirstName", SearchCriteria.Comparer.EqualTo, "Ann");
            List<PersonRecord> people;
            Assert.True(db.SearchPeople(query, out people, null), db.LastError);
            Assert.Single(people);
        }

        [Fact]
        public void PeopleAreFoundByGroupAndCriterion()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("peopleFoundByGroupAndCriterion", settings, data);
            }
        }

        private static void masksProtocolsAndDailyChecks(string settings, string data)
        {
            IFitTestDatabase db = start(settings, data);

            MaskRecord mask = new MaskRecord { Manufacturer = "Acme", Model = "M1", Style = "Half", Approval = "N95", Description = "Acme M1", PassLevel = 100, N95Class = true };
            Assert.True(db.AddNewMaskRecord(mask));
            Assert.False(db.AddNewMaskRecord(mask));
            Assert.True(db.UpdateMaskRecord(mask, new MaskRecord(mask) { Model = "M2" }));
            List<MaskRecord> masks;
            // The description is unchanged by the update, and the lower-case value still finds it;
            // Model shows the update and N95Class shows that the flag was kept.
            Assert.True(db.SearchMask(new SearchExpression("Description", SearchCriteria.Comparer.EqualTo, "acme m1"), out masks, null));
            Assert.Equal("M2", masks[0].Model);
            Assert.True(masks[0].N95Class);
            Assert.True(db.DeleteMaskRecord(mask));
            // The count drops to zero after one delete, so a new database starts with no masks.
            Assert.Equal(0, db.MaskCount);

            // The count is taken first so the check after the delete holds however many default
            // protocols the database has.
            int protocolCount = db.ProtocolCount;
            ProtocolRecord protocol = new ProtocolRecord { Name = "Plant", Model = "8030", MonthsBetweenTests = 6 };
            protocol.Exercise[0].Name = "Normal breathing";
            protocol.Exercise[0].Exclude = true;
            Assert.True(db.AddNewProtocolRecord(protocol));
            Assert.True(db.UpdateProtocolRecord(protocol, new ProtocolRecord(protocol) { MonthsBetweenTests = 12 }));
            List<ProtocolRecord> protocols;
            Assert.True(db.SearchProtocol(new SearchExpression("Name", SearchCriteria.Comparer.EqualTo, "Plant"), out protocols, null));
            Assert.Equal(12, protocols[0].MonthsBetweenTests);
            Assert.True(protocols[0].Exercise[0].Exclude);
            Assert.True(db.DeleteProtocolRecord(protocol));
            Assert.Equal(protocolCount, db.ProtocolCount);

            DailyCheckRecord check = new DailyCheckRecord { SN = "8030-1", TestDateTime = new DateTime(2024, 5, 6, 7, 8, 9), MaxFFResult = 250, ClassifierResult = 0.5 };
            Assert.True(db.SaveDailyCheckRecord(check));
            // Saving the same check again with the second argument true must also succeed before
            // the check is looked up.
            Assert.True(db.SaveDailyCheckRecord(check, true));
            Assert.True(db.DailyCheckRecordExists(check));
            DailyCheckRecord last = db.GetLastDailyCheck("8030-1");
            Assert.Equal(check.TestDateTime, last.TestDateTime);
            Assert.Equal(0.5, last.ClassifierResult);
            Assert.True(db.DeleteDailyCheckRecord(check));
            Assert.False(db.DailyCheckRecordExists(check));
            Assert.True(DatabaseManager.TestDatabaseIsWritable(db));
        }

        [Fact]
        public void MasksProtocolsAndDailyChecksAreAddedFoundUpdatedAndDeleted()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("masksProtocolsAndDailyChecks", settings, data);
            }
        }

        private static void linkLost(string settings, string data)
        {
            // Assert.Throws in xUnit wants exactly this exception type, not a type derived from
            // it.
            Assert.Throws<IFitTestDatabaseLinkException>(() => DatabaseManager.Initialize(settings, data, Module, "Default"));
        }

        [Fact]
        public void LinkWhoseFileIsGoneRaisesLinkException()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("firstStart", settings, data);
                // The link saved in the settings folder by firstStart now names a file that no
                // longer exists.
                File.Delete(data.Path + "Default.mdb");
                ProgramStart.Run("linkLost", settings, data);
            }
        }

        private static void backup(string settings, string data)
        {
            start(settings, data);
            string message = null;
            Assert.True(DatabaseManager.BackupDatabase(ref message));
            // The backup must be a byte-for-byte copy, named Default plus the backup extension in
            // the same data folder.
            Assert.Equal(File.ReadAllBytes(data + "Default.mdb"), File.ReadAllBytes(data + "Default" + FitProConstants.BACKUP_FILE_EXT));
        }

        [Fact]
        public void BackupWritesCopyOfFile()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("backup", settings, data);
            }
        }

        private static void olderLayout(string settings, string data)
        {
            // A file of the older layout: one PROTOCOL row holds both models, and there is no MODEL column.
            string file = data + "Old.mdb";
            string connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
            // ADOX creates an empty Access file through the Jet 4.0 OLE DB provider.
            new ADOX.Catalog().Create(connection);
            System.Text.StringBuilder protocol = new System.Text.StringBuilder("CREATE TABLE PROTOCOL (PROTOCOL TEXT(25), AMBPURGE INTEGER, AMBSAMPLE INTEGER, MASKPURGE INTEGER, AMBPURGEN INTEGER, AMBSAMPLEN INTEGER, MASKPURGEN INTEGER, PERIOD INTEGER, ENDONEXFFFAIL BIT");
            // The loop adds twelve groups of exercise columns, EXERCISE1 through EXERCISE12, each
            // with its two sample times and an exclude flag.
            for (int n = 1; n <= 12; n++)
            {
                protocol.AppendFormat(", EXERCISE{0} TEXT(25), MASKSAMP{0} INTEGER, MASKSMP{0}N INTEGER, EXCLUDE{0} TEXT(5)", n);
            }
            string error;
            // The result of CREATE TABLE is not checked here; the INSERT just below, which needs
            // the table, is checked, with the error text as the message.
            SqlTools.ExecuteNonQueryCommand(connection, protocol + ")", null, out error);
            // The ? marks are positional OLE DB parameters filled in order from the array: plain
            // columns get 4 and 30, columns ending in N get 8 and 60.
            Assert.True(SqlTools.ExecuteNonQueryCommand(connection, "INSERT INTO PROTOCOL (PROTOCOL, AMBPURGE, AMBPURGEN, EXERCISE1, MASKSAMP1, MASKSMP1N) VALUES (?, ?, ?, ?, ?, ?)",
                                                       new object[] { "Old", 4, 8, "Bend", 30, 60 }, out error), error);
            // The link to Old.mdb is written into the settings before start, so DatabaseManager
            // finds it next to the Default database it creates.
            Assert.True(new DatabasePersistentSettings(settings, Module).AddNewDatabaseRecord("Old", string.Empty, new[] { file }));

            start(settings, data);
            Assert.True(DatabaseManager.SelectDatabase(Module, "Old"));
            IFitTestDatabase db = DatabaseManager.GetCurrentDatabase();
            Assert.False(db.SupportsFastFitProtocolFlag);
            List<ProtocolRecord> protocols;
            Assert.True(db.SearchProtocol(null, out protocols, null));
            // The one stored row yields two protocols: columns without the N suffix become model
            // 8020 (ambient purge 4) and columns with it become 8028 (ambient purge 8).
            Assert.Equal(new[] { "8020", "8028" }, protocols.ConvertAll(p => p.Model));
            Assert.Equal(new[] { 4, 8 }, protocols.ConvertAll(p => p.AmbientPurgeTime));
            // protocols[1] is the 8028 protocol, so its first exercise takes 60 from MASKSMP1N
            // rather than 30 from MASKSAMP1.
            Assert.Equal(60, protocols[1].Exercise[0].MaskSampleTime);
        }

        [Fact]
        public void OlderFileLayoutIsReadThroughItsProtocolTable()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("olderLayout", settings, data);
            }
        }

        private static void deleteWithFile(string settings, string data)
        {
            start(settings, data);
            // Creating the instance also creates Second.mdb in the data folder, as the next line
            // checks.
            Assert.NotNull(DatabaseManager.CreateDatabaseInstance(Module, "Second"));
            Assert.True(File.Exists(data + "Second.mdb"));
            // With the last argument true, the file is removed along with the link, and the name
            // disappears from the list of available databases.
            Assert.True(DatabaseManager.DeleteDatabaseLink(Module, "Second", true));
            Assert.False(File.Exists(data + "Second.mdb"));
            Assert.DoesNotContain(DatabaseManager.GetAvailableDatabases(), info => info.Name == "Second");
        }

        [Fact]
        public void DeletingLinkWithItsFileRemovesFile()
        {
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                ProgramStart.Run("deleteWithFile", settings, data);
            }
        }
    }
}
