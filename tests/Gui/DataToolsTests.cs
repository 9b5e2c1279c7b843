/*
 * Drives the data tools' forms the way a user would, against databases that GuiKit makes, and
 * checks the records that arrive. The copy tests open DataRecordToolsForm through OpenCopy, which
 * picks the source, the destination and one record kind before the copy button is clicked with
 * every question answered yes. The backup test writes a text file from one database and then
 * restores it into a second one through the restore form. The last test skips the forms and hands
 * DataRecordTools a hand-built DataSet laid out in exchange-file tables and columns. Each check
 * reads the target database back through its own search methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FitTestData;
using FitTestGUI;
using FitTestSelectionControls;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>Copying between databases (DataRecordToolsForm) and backup and restore through a text file.</summary>
    public class DataToolsTests
    {
        /// <summary>
        /// Selects the entry whose text equals the database's ToString exactly. When none matches,
        /// FindStringExact gives -1, which leaves the list with no selection instead of failing
        /// here.
        /// </summary>
        private static void Choose(ComboBox list, DatabaseManager.DbInfo info)
        {
            list.SelectedIndex = list.FindStringExact(info.ToString());
            GuiKit.Pump();
        }

        /// <summary>Opens Data Record Tools copying the records that include checks from source to destination.</summary>
        private static DataRecordToolsForm OpenCopy(string settings, DatabaseManager.DbInfo sourceInfo, DatabaseManager.DbInfo destinationInfo, string include)
        {
            // The form is shown and pumped before any list is set, and the source is chosen before
            // the destination. The include argument names the check box for one record kind, such
            // as includePeopleRecords.
            DataRecordToolsForm form = new DataRecordToolsForm(settings, new ExportFlashParameters(), FitTestSettings.PersistentSettings.Instance);
            form.Show();
            GuiKit.Pump();
            Choose(GuiKit.Get<ComboBox>(form, "databaseList"), sourceInfo);
            Choose(GuiKit.Get<ComboBox>(form, "destinationList"), destinationInfo);
            GuiKit.Get<CheckBox>(form, include).Checked = true;
            GuiKit.Pump();
            return form;
        }

        [Fact]
        public void DataRecordToolsCopiesPeopleIntoAnotherDatabase()
        {
            DatabaseManager.DbInfo sourceInfo, destinationInfo;
            IFitTestDatabase source = GuiKit.NewDatabase(out sourceInfo);
            IFitTestDatabase destination = GuiKit.NewDatabase(out destinationInfo);
            Assert.True(source.AddNewTestSubjectRecord(GuiKit.Person("ONE", "ANN", "1")));
            Assert.True(source.AddNewTestSubjectRecord(GuiKit.Person("TWO", "BOB", "2")));

            using (TempFolder settings = new TempFolder())
            using (DataRecordToolsForm form = OpenCopy(settings.Path, sourceInfo, destinationInfo, "includePeopleRecords"))
            {
                // The list holds the messages raised during the click: exactly two are expected,
                // and the first is the copy's confirmation key.
                List<string> messages = GuiKit.AnsweringYes(() => GuiKit.Click(form, "BtnCopy"));
                Assert.Equal(2, messages.Count);
                Assert.Equal("DB_COPY_CONFIRM", messages[0]);
            }
            // The destination gets both people, while the source still holds its two, so copying
            // does not move them.
            Assert.Equal(new[] { "ONE", "TWO" }, GuiKit.People(destination).Select(p => p.LastName).OrderBy(n => n));
            Assert.Equal(2, GuiKit.People(source).Count);
        }

        [Fact]
        public void DataRecordToolsKeepsADateRowAsOneTermOfTheSearch()
        {
            DatabaseManager.DbInfo sourceInfo, destinationInfo;
            IFitTestDatabase source = GuiKit.NewDatabase(out sourceInfo);
            IFitTestDatabase destination = GuiKit.NewDatabase(out destinationInfo);
            List<ProtocolRecord> protocols;
            // An empty expression returns every protocol of the new database. protocols[0] serves
            // both tests, so each new database must already hold at least one protocol.
            Assert.True(source.SearchProtocol(new SearchExpression(), out protocols, null));
            MaskRecord mask = new MaskRecord { Manufacturer = "MK", Model = "M1", Style = "HALF", Description = "MK M1 HALF" };
            // LEE's test is in 2030 and KIM's is on 6 May 2024 at 10:00. So LEE can match only
            // through the name row, and KIM only through the date row.
            Assert.True(source.AddNewTestResultRecord(new FitTestDataRecord { Person = GuiKit.Person("LEE", "ANN", "1"), Mask = mask, Protocol = protocols[0], TestDateTime = new DateTime(2030, 1, 2, 9, 0, 0) }));
            Assert.True(source.AddNewTestResultRecord(new FitTestDataRecord { Person = GuiKit.Person("KIM", "BO", "2"), Mask = mask, Protocol = protocols[0], TestDateTime = new DateTime(2024, 5, 6, 10, 0, 0) }));

            using (TempFolder settings = new TempFolder())
            using (DataRecordToolsForm form = OpenCopy(settings.Path, sourceInfo, destinationInfo, "includeFitTestRecords"))
            {
                // Last name is LEE, OR test date is 6 May 2024: both tests.
                RecordSelectorControl selector = GuiKit.Get<RecordSelectorControl>(form, "fitTestRecordSelector1");
                RecordSelectGridControl grid = GuiKit.Get<RecordSelectGridControl>(selector, "fitTestSelectGridControl1");
                grid.ExpressionParameterTable.Rows.Add("Person.LastName", grid.ComparerMap[SearchCriteria.Comparer.EqualTo], "LEE", grid.JoinerMap[SearchExpression.Joiner.Or]);
                // The date row carries midnight while KIM's test is at 10:00. For KIM to be
                // copied, as asserted below, this one term must match a test later that day. The
                // None joiner ends the expression after the second row.
                grid.ExpressionParameterTable.Rows.Add("TestDateTime", grid.ComparerMap[SearchCriteria.Comparer.EqualTo], new DateTime(2024, 5, 6), grid.JoinerMap[SearchExpression.Joiner.None]);
                GuiKit.AnsweringYes(() => GuiKit.Click(form, "BtnCopy"));
            }
            List<FitTestDataRecord> copied;
            // An empty expression reads every fit test in the destination, so the two names also
            // show that nothing else was copied.
            Assert.True(destination.SearchFitTestData(new SearchExpression(), out copied, null));
            Assert.Equal(new[] { "KIM", "LEE" }, copied.Select(t => t.Person.LastName).OrderBy(n => n));
        }

        [Fact]
        public void BackupWritesTextFileAndRestoreFillsAnotherDatabase()
        {
            DatabaseManager.DbInfo sourceInfo, destinationInfo;
            IFitTestDatabase source = GuiKit.NewDatabase(out sourceInfo);
            IFitTestDatabase destination = GuiKit.NewDatabase(out destinationInfo);
            PersonRecord person = GuiKit.Person("BACK", "UP", "B1");
            Assert.True(source.AddNewTestSubjectRecord(person));
            // A non-zero pass level, checked after the restore, shows that this mask field
            // survives the round trip through the text file.
            MaskRecord mask = new MaskRecord { Manufacturer = "MK", Model = "M2", Style = "FULL", Description = "MK M2 FULL", PassLevel = 500 };
            Assert.True(source.AddNewMaskRecord(mask));
            List<ProtocolRecord> protocols;
            Assert.True(source.SearchProtocol(new SearchExpression(), out protocols, null));
            FitTestDataRecord fitTest = new FitTestDataRecord { Person = person, Mask = mask, Protocol = protocols[0], TestDateTime = new DateTime(2024, 5, 6, 7, 8, 9), PortaCountSN = "12345" };
            Assert.True(source.AddNewTestResultRecord(fitTest));

            using (TempFolder folder = new TempFolder())
            {
                // The file name is appended to folder.Path with no separator, so this relies on
                // that path ending in one.
                string file = folder.Path + "backup.txt";
                using (DatabaseBackup form = new DatabaseBackup())
                {
                    form.Show();
                    GuiKit.Pump();
                    Choose(GuiKit.Get<ComboBox>(form, "databaseList"), sourceInfo);
                    GuiKit.Get<TextBox>(form, "exportFilePathField").Text = file;
                    // Single demands exactly one message during the backup, and it must start with
                    // the success key.
                    List<string> messages = GuiKit.AnsweringYes(() => GuiKit.Click(form, "selectDatabaseBtn"));
                    Assert.StartsWith("DB_EXCHANGE_EXPORT_SUCCESS", messages.Single());
                }
                string[] lines = File.ReadAllLines(file);
                // The file opens with a version line and quotes its values. So the person's row
                // begins with "BACK", and the fit test's row holds the serial "12345".
                Assert.Equal("FitProV3.0.0", lines[0]);
                Assert.Contains(lines, l => l.StartsWith("\"BACK\""));
                Assert.Contains(lines, l => l.Contains("\"12345\""));

                using (DatabaseRestore form = new DatabaseRestore())
                {
                    form.Show();
                    GuiKit.Pump();
                    Choose(GuiKit.Get<ComboBox>(form, "databaseList"), destinationInfo);
                    GuiKit.Get<TextBox>(form, "restoreFilePathField").Text = file;
                    GuiKit.Click(form, "restoreBtn");
                }
            }
            // Single requires the destination to hold exactly one person after the restore.
            Assert.Equal("BACK", GuiKit.People(destination).Single().LastName);
            Assert.Contains(GuiKit.Masks(destination), m => m.Manufacturer == "MK" && m.PassLevel == 500);
        }

        [Fact]
        public void ImportedFitTestKeepsAnExerciseWithoutExcludeFlagIncluded()
        {
            // An older exchange file: EXCLUDE1 is empty, as the protocol import reads it too.
            DataSet flash = new DataSet();
            // Columns added by name alone are string columns, so every value in these tables, the
            // numbers and the date included, is held as text.
            DataTable respirator = flash.Tables.Add("RESPIRATOR");
            foreach (string column in new[] { "RESPIRATORID", "MANUFACTURER", "MASKMODEL", "MASKSTYLE", "FFPASSLEVEL", "DESCRIPTION" })
                respirator.Columns.Add(column);
            respirator.Rows.Add("1", "MK", "M1", "HALF", "100", "MK M1 HALF");
            DataTable protocol = flash.Tables.Add("PROTOCOL");
            foreach (string column in new[] { "PROTOCOLID", "PROTOCOLNAME", "EXERCISE1", "MASKSAMPLE1", "EXCLUDE1" })
                protocol.Columns.Add(column);
            // EXCLUDE1 is DBNull, the case under test, beside a filled exercise name and
            // mask-sample column.
            protocol.Rows.Add("1", "OLD", "NORMAL BREATHING", "60", DBNull.Value);
            DataTable fitTest = flash.Tables.Add("FITTEST");
            foreach (string column in new[] { "TESTDATE", "LASTNAME", "FIRSTNAME", "IDNUMBER", "MASKID", "PROTOCOLID" })
                fitTest.Columns.Add(column);
            // MASKID 1 and PROTOCOLID 1 tie this fit test to the respirator row and the protocol
            // row above.
            fitTest.Rows.Add("2024-05-06 07:08:09", "LEE", "ANN", "1", "1", "1");

            IFitTestDatabase destination = GuiKit.NewDatabase();
            // The second argument is null and both lists are empty. The call must return true
            // before the destination is read back.
            Assert.True(DataRecordTools.CopyFittestDatasetToDstDb(flash, null, destination, new ArrayList(), new ArrayList(), CultureInfo.InvariantCulture));
            List<FitTestDataRecord> copied;
            Assert.True(destination.SearchFitTestData(new SearchExpression(), out copied, null));
            Assert.Equal("NORMAL BREATHING", copied.Single().Protocol.Exercise[0].Name);
            // An exclude flag that was never set must read as false, so the imported exercise
            // stays included.
            Assert.False(copied.Single().Protocol.Exercise[0].Exclude);
        }
    }
}
