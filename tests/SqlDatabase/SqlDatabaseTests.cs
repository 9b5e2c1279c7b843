/*
 * Tests the database module through DatabaseManager. Each test links a catalog by answering the
 * module's SelectSqlDatabase dialog from Application.Idle. Module sets the manager up once per
 * process under a lock, with a temp root folder, and caches the browsable module. Link calls
 * BrowseForDatabase, which shows the dialog, and its Idle handler fills the fields and presses OK.
 * NewDatabase opens a catalog created that way. Person, Mask, Protocol and FitTest build records
 * with fixed values that the tests search for and compare. Found asserts a search's return value
 * and hands back its out list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FitTestData;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// The SQL Server module (013) as DatabaseManager loads it from the working folder, on the OLE DB stand-in.
    /// Each test links a fresh catalog through the module's SelectSqlDatabase dialog.
    /// </summary>
    public class SqlDatabaseTests
    {
        /// <summary>
        /// Passed to Initialize and matched against PlugInName to pick the module.
        /// </summary>
        private const string ModuleName = "FitTestSqlModule";
        /// <summary>The stand-in's folder of SQL Server catalogs (stubs/OleDbStandIn).</summary>
        private const string SqlServerFolderVariable = "FITPRO_SQLSERVER_DIR";
        /// <summary>
        /// Locks the lazy setup so concurrent first uses create the module only once.
        /// </summary>
        private static readonly object gate = new object();
        private static IFitTestDatabaseModule module;

        private static IFitTestDatabaseModule Module
        {
            get
            {
                lock (gate)
                {
                    if (module == null)
                    {
                        // Root folder made unique per process by a GUID. The same path with a
                        // trailing separator goes to both folder arguments of Initialize.
                        string root = Path.Combine(Path.GetTempPath(), "FitProSqlTests-" + Guid.NewGuid().ToString("N"));
                        Directory.CreateDirectory(root);
                        // An existing value of the variable is kept; only when it is unset or
                        // empty is the catalog folder pointed at this root.
                        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(SqlServerFolderVariable)))
                        {
                            Environment.SetEnvironmentVariable(SqlServerFolderVariable, root);
                        }
                        string previous = Environment.CurrentDirectory;
                        // The class summary says modules load from the working folder, so it is
                        // moved to the test assembly's folder. The finally restores it even if
                        // Initialize throws.
                        Environment.CurrentDirectory = Path.GetDirectoryName(typeof(SqlDatabaseTests).Assembly.Location);
                        try
                        {
                            DatabaseManager.Initialize(root + Path.DirectorySeparatorChar, root + Path.DirectorySeparatorChar, ModuleName, "none");
                        }
                        finally
                        {
                            Environment.CurrentDirectory = previous;
                        }
                        // Single throws unless exactly one browsable module has this name.
                        module = DatabaseManager.GetBrowsableModules().Single(m => m.PlugInName == ModuleName);
                    }
                    return module;
                }
            }
        }

        /// <summary>Fills the dialog as a user would and presses OK; returns the new link's name.</summary>
        private static string Link(bool createCatalog)
        {
            // The link name is "Sql " plus the first 8 hex digits of a GUID, while the catalog
            // uses a full 32-digit GUID, so every call makes new names.
            string name = "Sql " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string catalog = "Cat" + Guid.NewGuid().ToString("N");
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            EventHandler fill = null;
            fill = (sender, e) =>
            {
                // Idle fires whenever the message loop goes idle, including before the dialog
                // exists. Until a form named SelectSqlDatabase is open, the handler does nothing.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "SelectSqlDatabase");
                if (dialog == null)
                {
                    return;
                }
                // Unsubscribing before filling stops later Idle events, such as while the dialog
                // closes, from filling it or clicking OK again.
                Application.Idle -= fill;
                // Controls[name] looks only at direct children of the dialog. A missing name gives
                // null and a NullReferenceException.
                dialog.Controls["nameTextBox"].Text = name;
                dialog.Controls["serverTextBox"].Text = "TESTSERVER";
                dialog.Controls["catalogTextBox"].Text = catalog;
                ((CheckBox)dialog.Controls["createCheckBox"]).Checked = createCatalog;
                ((Button)dialog.Controls["okButton"]).PerformClick();
            };
            IFitTestDatabaseModule sqlModule = Module;
            // Subscribed before BrowseForDatabase because that call shows the dialog and blocks.
            // The finally removes the handler if the dialog never showed.
            Application.Idle += fill;
            string linked;
            try
            {
                Assert.True(sqlModule.BrowseForDatabase(out linked, null));
            }
            finally
            {
                Application.Idle -= fill;
            }
            // The name reported back must be the one typed into the dialog.
            Assert.Equal(name, linked);
            return name;
        }

        private static IFitTestDatabase NewDatabase()
        {
            // Passes true, so the dialog creates the catalog before it is opened.
            return DatabaseManager.CreateDatabaseInstance(ModuleName, Link(true));
        }

        private static PersonRecord Person(string last)
        {
            // The IdNumber comes from the last name: Person("Smith") gives "ID-Smith", which the
            // people test searches on.
            return new PersonRecord { LastName = last, FirstName = "Ann", IdNumber = "ID-" + last, Company = "Acme", Location = "Plant 1" };
        }

        private static MaskRecord Mask(string description)
        {
            return new MaskRecord { Manufacturer = "Maker", Model = "M1", Style = "Half", Approval = "N95", PassLevel = 100, Description = description };
        }

        private static ProtocolRecord Protocol(string name)
        {
            // Two exercises are filled in; tests read Exercise[1].Name back after storing it.
            ProtocolRecord protocol = new ProtocolRecord { Name = name, Model = "8030", AmbientPurgeTime = 4, AmbientSampleTime = 5, MaskPurgeTime = 11, MonthsBetweenTests = 12 };
            protocol.Exercise[0].Name = "Normal breathing";
            protocol.Exercise[0].MaskSampleTime = 60;
            protocol.Exercise[1].Name = "Deep breathing";
            protocol.Exercise[1].MaskSampleTime = 60;
            return protocol;
        }

        private static FitTestDataRecord FitTest(string last)
        {
            FitTestDataRecord record = new FitTestDataRecord();
            record.TestDateTime = new DateTime(2020, 12, 25, 8, 30, 15);
            record.RetestDueDate = new DateTime(2021, 12, 25, 8, 30, 15);
            record.TestOperator = "Op";
            record.PortaCountSN = "SN1";
            // Each part is named from last: FitTest("Jones") gives mask description "Mask Jones"
            // and protocol "FT Jones".
            record.Person = Person(last);
            record.Mask = Mask("Mask " + last);
            record.Protocol = Protocol("FT " + last);
            // Exercise 0 passes at 150 and exercise 1 fails at 80. The update test later raises
            // exercise 1 to 220.
            record.Result[0].FitFactor = 150;
            record.Result[0].Passed = true;
            record.Result[1].FitFactor = 80;
            record.Result[1].Passed = false;
            record.OverallFitFactor = 105;
            return record;
        }

        /// <summary>
        /// Arguments are evaluated left to right, so the search call assigns its out list before
        /// list is read as the second argument. This lets a search and its results sit in one
        /// expression.
        /// </summary>
        private static List<T> Found<T>(bool ok, List<T> list)
        {
            Assert.True(ok);
            return list;
        }

        [Fact]
        public void NewCatalogIsCreatedThroughTheDialogAndSeeded()
        {
            string name = Link(true);
            // The new link name is listed among the module's available databases.
            Assert.Contains(name, Module.AvailableDatabases);
            Assert.True(DatabaseManager.SelectDatabase(ModuleName, name));
            IFitTestDatabase db = DatabaseManager.GetCurrentDatabase();
            // A freshly created catalog is expected at version 1, holding the default protocols
            // and the default custom labels.
            Assert.Equal(1, db.DatabaseVersion);
            Assert.Equal(DefaultProtocolSettings.Protocols.Length, db.ProtocolCount);
            CustomFieldRecord labels;
            Assert.True(db.GetCustomLabelConfig(out labels));
            Assert.Equal(CustomFieldRecord.DEFAULT_CUSTOMLABEL1, labels.CustomLabel1);
            Assert.True(DatabaseManager.TestDatabaseIsWritable(db));
        }

        [Fact]
        public void LinkToMissingCatalogIsReportedAsFailure()
        {
            // Passing false links to a catalog that was never created. An instance can still be
            // made, but writes fail and LastError changes from "No Error.".
            string name = Link(false);
            IFitTestDatabase db = DatabaseManager.CreateDatabaseInstance(ModuleName, name);
            Assert.False(DatabaseManager.TestDatabaseIsWritable(db));
            Assert.False(db.AddNewTestSubjectRecord(Person("Nobody")));
            Assert.NotEqual("No Error.", db.LastError);
        }

        [Fact]
        public void PeopleAreAddedFoundUpdatedAndDeleted()
        {
            IFitTestDatabase db = NewDatabase();
            PersonRecord person = Person("Smith");
            Assert.True(db.AddNewTestSubjectRecord(person));
            List<PersonRecord> list;
            // Single also asserts there is exactly one Smith.
            PersonRecord found = Found(db.SearchPeople(new SearchExpression("LastName", SearchCriteria.Comparer.EqualTo, "Smith"), out list, null), list).Single();
            Assert.Equal("Plant 1", found.Location);

            PersonRecord changed = Person("Smith");
            changed.Company = "Other";
            // The old record is passed first and the new one second. The IdNumber is unchanged, so
            // searching by it finds the updated company.
            Assert.True(db.UpdatePersonRecord(found, changed));
            Assert.Equal("Other", Found(db.SearchPeople(new SearchExpression("IdNumber", SearchCriteria.Comparer.EqualTo, "ID-Smith"), out list, null), list).Single().Company);

            Assert.True(db.DeletePersonRecord(changed));
            Assert.False(db.PersonRecordExists(changed));
        }

        [Fact]
        public void RespiratorsAreAddedFoundUpdatedAndDeleted()
        {
            IFitTestDatabase db = NewDatabase();
            MaskRecord mask = Mask("Mask A");
            Assert.True(db.AddNewMaskRecord(mask));
            Assert.True(db.MaskRecordExists(mask));
            List<MaskRecord> list;
            MaskRecord found = Found(db.SearchMask(new SearchExpression("Description", SearchCriteria.Comparer.EqualTo, "Mask A"), out list, null), list).Single();
            Assert.Equal("M1", found.Model);

            MaskRecord changed = Mask("Mask A");
            changed.Model = "M2";
            Assert.True(db.UpdateMaskRecord(found, changed));
            Assert.Equal("M2", Found(db.SearchMask(new SearchExpression("Description", SearchCriteria.Comparer.EqualTo, "Mask A"), out list, null), list).Single().Model);

            Assert.True(db.DeleteMaskRecord(changed));
            // A new catalog holds no masks, so the count drops back to 0 after the delete.
            Assert.Equal(0, db.MaskCount);
        }

        [Fact]
        public void ProtocolsAreAddedFoundUpdatedAndDeleted()
        {
            IFitTestDatabase db = NewDatabase();
            ProtocolRecord protocol = Protocol("Test protocol");
            Assert.True(db.AddNewProtocolRecord(protocol));
            List<ProtocolRecord> list;
            SearchExpression byName = new SearchExpression("Name", SearchCriteria.Comparer.EqualTo, "Test protocol");
            ProtocolRecord found = Found(db.SearchProtocol(byName, out list, null), list).Single();
            Assert.Equal("Deep breathing", found.Exercise[1].Name);

            ProtocolRecord changed = Protocol("Test protocol");
            changed.MonthsBetweenTests = 6;
            Assert.True(db.UpdateProtocolRecord(found, changed));
            Assert.Equal(6, Found(db.SearchProtocol(byName, out list, null), list).Single().MonthsBetweenTests);

            Assert.True(db.DeleteProtocolRecord(changed));
            Assert.False(db.ProtocolRecordExists(changed));
        }

        [Fact]
        public void FitTestsWithExerciseResultsAreAddedFoundUpdatedAndDeleted()
        {
            IFitTestDatabase db = NewDatabase();
            // LastError serves as the assertion message when the add fails.
            Assert.True(db.AddNewTestResultRecord(FitTest("Jones")), db.LastError);
            List<FitTestDataRecord> list;
            // Fit tests are searched through a nested path into the person record.
            SearchExpression byName = new SearchExpression("Person.LastName", SearchCriteria.Comparer.EqualTo, "Jones");
            FitTestDataRecord found = Found(db.SearchFitTestData(byName, out list, null), list).Single();
            Assert.Equal(150, found.Result[0].FitFactor);
            Assert.False(found.Result[1].Passed);
            Assert.Equal("Deep breathing", found.Protocol.Exercise[1].Name);

            // Copies the found record so it can be changed while found stays as the old value for
            // the update.
            FitTestDataRecord changed = new FitTestDataRecord(found);
            changed.Result[1].FitFactor = 220;
            changed.TestOperator = "Op2";
            Assert.True(db.UpdateFitTestRecord(found, changed), db.LastError);
            found = Found(db.SearchFitTestData(byName, out list, null), list).Single();
            Assert.Equal(220, found.Result[1].FitFactor);
            Assert.Equal("Op2", found.TestOperator);

            Assert.True(db.DeleteFitTestRecord(found));
            Assert.Equal(0, db.FitTestCount);
        }

        [Fact]
        public void DailyChecksAreSavedFoundAndDeleted()
        {
            IFitTestDatabase db = NewDatabase();
            DailyCheckRecord check = new DailyCheckRecord { SN = "8030-1", TestDateTime = new DateTime(2021, 3, 4, 5, 6, 7), MaxFFResult = 250, ZeroCountResult = 0, MinParticleResult = 1500 };
            Assert.True(db.SaveDailyCheckRecord(check));
            Assert.True(db.DailyCheckRecordExists(check));
            // The check read back as the newest for its serial must equal the one saved.
            Assert.True(check.IsEqualTo(db.GetLastDailyCheck("8030-1")));

            Assert.True(db.DeleteDailyCheckRecord(check));
            Assert.False(db.DailyCheckRecordExists(check));
        }

        [Fact]
        public void CustomFieldLabelsAreReplaced()
        {
            IFitTestDatabase db = NewDatabase();
            CustomFieldRecord labels = new CustomFieldRecord();
            labels.CustomLabel1 = "Shift";
            labels.CustomLabel4 = "Badge";
            labels.Companies.Add("Acme");
            Assert.True(db.SetCustomLabelConfig(labels));
            CustomFieldRecord read;
            Assert.True(db.GetCustomLabelConfig(out read));
            Assert.Equal("Shift", read.CustomLabel1);
            Assert.Equal("Badge", read.CustomLabel4);
            Assert.Equal(new[] { "Acme" }, read.Companies);
        }

        [Fact]
        public void DuplicateIsNotAddedWhenSkipDuplicateIsSet()
        {
            IFitTestDatabase db = NewDatabase();
            Assert.True(db.AddNewTestSubjectRecord(Person("Brown")));
            // With the second argument true, the duplicate is skipped and the call still reports
            // success. Without it, the add fails, and the count stays 1 either way.
            Assert.True(db.AddNewTestSubjectRecord(Person("Brown"), true));
            Assert.Equal(1, db.PeopleCount);
            Assert.False(db.AddNewTestSubjectRecord(Person("Brown")));
            Assert.Equal(1, db.PeopleCount);
        }

        [Fact]
        public void RenamingAPersonMovesTheirFitTests()
        {
            IFitTestDatabase db = NewDatabase();
            FitTestDataRecord test = FitTest("Old");
            // The person is stored on its own before the fit test that refers to it.
            Assert.True(db.AddNewTestSubjectRecord(test.Person));
            Assert.True(db.AddNewTestResultRecord(test));
            PersonRecord renamed = Person("Old");
            renamed.LastName = "New";
            // Renaming the person must carry the stored fit test over to the new last name.
            Assert.True(db.UpdatePersonRecord(test.Person, renamed), db.LastError);
            List<FitTestDataRecord> list;
            Assert.Single(Found(db.SearchFitTestData(new SearchExpression("Person.LastName", SearchCriteria.Comparer.EqualTo, "New"), out list, null), list));
        }

        [Fact]
        public void FailedFitTestEditLeavesTheTestUnchanged()
        {
            IFitTestDatabase db = NewDatabase();
            FitTestDataRecord test = FitTest("Smith");
            Assert.True(db.AddNewTestSubjectRecord(test.Person));
            Assert.True(db.AddNewTestSubjectRecord(Person("Jones")));
            Assert.True(db.AddNewTestResultRecord(test));
            List<FitTestDataRecord> list;
            // A null search expression returns every fit test, here just the one.
            FitTestDataRecord found = Found(db.SearchFitTestData(null, out list, null), list).Single();
            // Moving the test to a person already stored fails on the people key, after the fit test rows were written.
            FitTestDataRecord changed = new FitTestDataRecord(found) { TestOperator = "Op2", Person = Person("Jones") };
            Assert.False(db.UpdateFitTestRecord(found, changed));
            // The operator is still "Op", so the rows written before the failure did not stay.
            Assert.Equal("Op", Found(db.SearchFitTestData(null, out list, null), list).Single().TestOperator);
        }

        [Fact]
        public void LastDailyCheckIsTheNewest()
        {
            IFitTestDatabase db = NewDatabase();
            Assert.True(db.SaveDailyCheckRecord(new DailyCheckRecord { SN = "A", TestDateTime = new DateTime(2021, 1, 2, 3, 4, 5), MaxFFResult = 1 }));
            Assert.True(db.SaveDailyCheckRecord(new DailyCheckRecord { SN = "A", TestDateTime = new DateTime(2021, 6, 2, 3, 4, 5), MaxFFResult = 2 }));
            Assert.True(db.SaveDailyCheckRecord(new DailyCheckRecord { SN = "B", TestDateTime = new DateTime(2022, 1, 1), MaxFFResult = 3 }));
            // Of serial A's two checks the newer one, with MaxFFResult 2, is returned. B's later
            // check has another serial and is ignored.
            Assert.Equal(2, db.GetLastDailyCheck("A").MaxFFResult);
        }

        [Fact]
        public void OnlyDeletingASingleFitTestRemovesItsResults()
        {
            // Link is called directly so the name can be reused to open a second instance below.
            string name = Link(true);
            IFitTestDatabase db = DatabaseManager.CreateDatabaseInstance(ModuleName, name);
            Assert.True(db.AddNewTestResultRecord(FitTest("One")));
            Assert.True(db.AddNewTestResultRecord(FitTest("Two")));
            List<FitTestDataRecord> list;
            // One test is deleted as a single record, the other through the search-based bulk
            // delete.
            Assert.True(db.DeleteFitTestRecord(Found(db.SearchFitTestData(new SearchExpression("Person.LastName", SearchCriteria.Comparer.EqualTo, "One"), out list, null), list).Single()));
            Assert.True(db.DeleteFitTestRecords(new SearchExpression("Person.LastName", SearchCriteria.Comparer.EqualTo, "Two")));
            Assert.Equal(0, db.FitTestCount);
            // A new instance opened on the same catalog is asserted to report UnmatchedResultsID 1
            // after both deletes.
            Assert.Equal(1, DatabaseManager.CreateDatabaseInstance(ModuleName, name).UnmatchedResultsID);
        }
    }
}
