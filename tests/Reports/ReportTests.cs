/*
 * Tests of the report generators of the program's DBreportManager, called through reflection
 * against a fresh database. Each test adds people, masks, fit tests or daily checks, then calls a
 * Generate method; the row count passed by reference comes back in the args array. Page renders
 * the XML the generator leaves in the temp folder through the matching English XSL and returns the
 * table cells for comparison. Later tests drive the custom report steps: column selection, record
 * selection under another culture, and refusal of a duplicated column. xUnit builds a new instance
 * for each test, so each test gets its own kit, database and manager, and Dispose closes the kit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using FitTestData;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// The reports as the report designer makes them from an Access database: DBreportManager writes
    /// the report XML to the temp folder, and the XSL of the language folder beside the program turns
    /// it into the viewer's page (FrmRpView.DisplayReport).
    /// </summary>
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// The folder of the test assembly, under which the English XSL files are read.
        /// </summary>
        static readonly string BinDir = Path.GetDirectoryName(typeof(ReportTests).Assembly.Location);
        // DBreportManager takes the translation manager of the main window, Application.OpenForms[0];
        // the kit opens it without the program's start-up (Load).
        readonly MainWindowKit kit = new MainWindowKit();
        /// <summary>
        /// Field initializers run before the constructor body: the kit, then the database the
        /// manager is given.
        /// </summary>
        readonly IFitTestDatabase db = GuiKit.NewDatabase();
        readonly object manager;

        public ReportTests()
        {
            // Found by name in the program's assembly; true lets a nonpublic constructor be used.
            Type type = typeof(FrmMainWindow).Assembly.GetType("FitPro.DBreportManager");
            manager = Activator.CreateInstance(type, true);
            type.GetProperty("Database").SetValue(manager, db);
            // Reloaded from the report settings file so FixedReport returns the stored reports.
            ReportSettingsManager.instance.LoadAllValuesFromReportINIfile();
        }

        public void Dispose()
        {
            kit.Dispose();
        }

        bool Generate(string method, params object[] args)
        {
            // Invoke copies ref and out values back into args, which is how callers read the row
            // counts after the call.
            return (bool)manager.GetType().GetMethod(method).Invoke(manager, args);
        }

        static Report FixedReport(int index)
        {
            // Each test picks the stored report by index for the generator it calls.
            return ReportSettingsManager.instance.GetReportByIndex(index);
        }

        /// <summary>The table rows of the viewer's page, as cell texts.</summary>
        static List<string[]> Page(string xmlName, string xslName)
        {
            XPathDocument xml;
            // Ignore keeps a DOCTYPE in the report XML from making the reader throw.
            using (XmlReader reader = XmlReader.Create(Path.Combine(Path.GetTempPath(), xmlName + ".xml"), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                xml = new XPathDocument(reader);
            XslCompiledTransform xslt = new XslCompiledTransform();
            using (XmlReader xsl = XmlReader.Create(Path.Combine(BinDir, "English", xslName + ".xsl")))
                xslt.Load(xsl);
            StringWriter html = new StringWriter();
            xslt.Transform(xml, new XsltArgumentList(), html);
            // Each tr row becomes an array of its td or th cells, with inner tags removed,
            // entities decoded and whitespace trimmed; e.g. <td><b>Fox</b> &amp; Co</td> gives
            // "Fox & Co".
            return Regex.Matches(html.ToString(), @"<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(row => Regex.Matches(row.Groups[1].Value, @"<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.Singleline).Cast<Match>()
                    .Select(cell => WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray())
                .ToList();
        }

        PersonRecord AddPerson(string last, string first, string company = "ACME", bool inactive = false)
        {
            // The ID number is the upper-cased last name, e.g. FOX, as the report pages show it.
            PersonRecord person = new PersonRecord { LastName = last, FirstName = first, IdNumber = last.ToUpper(), Company = company, Location = "Plant 1", PersonInactive = inactive };
            Assert.True(db.AddNewTestSubjectRecord(person));
            return person;
        }

        void AddFitTest(PersonRecord person, DateTime due, bool passed, string mask = "Acme half mask")
        {
            List<ProtocolRecord> protocols;
            Assert.True(db.SearchProtocol(null, out protocols, null));
            FitTestDataRecord test = new FitTestDataRecord
            {
                TestDateTime = due.AddYears(-1),
                RetestDueDate = due,
                OverallFitFactor = passed ? 150 : 40,
                TestPassed = passed,
                TestOperator = "Op",
                Person = new PersonRecord(person),
                Mask = new MaskRecord { Manufacturer = "Acme", Model = "M1", Style = "Half", Description = mask, PassLevel = 100 },
                Protocol = protocols[0]
            };
            // The first exercise result, 180 and passed, is the exercise row the fit test report
            // check looks for.
            test.Result[0].FitFactor = 180;
            test.Result[0].Passed = true;
            Assert.True(db.AddNewTestResultRecord(test));
        }

        [Fact]
        public void PeopleReportListsTheActivePeopleByName()
        {
            AddPerson("Lee", "Ann");
            AddPerson("Fox", "Bo");
            AddPerson("Ek", "Cy", inactive: true);
            Report rep = FixedReport(0);
            int rows = 0;
            // rows is boxed into the array; the count comes back in args[1], not in rows.
            object[] args = { rep, rows };
            Assert.True(Generate("GeneratePeopleReport", args));
            // The inactive person is left out: two rows.
            Assert.Equal(2, (int)args[1]);

            List<string[]> page = Page("PeopleReport", "PeopleReport");
            Assert.Equal(new[] { "Last Name", "First Name", "ID Number", "Company", "Location" }, page[0]);
            Assert.Equal(new[] { "Fox", "Bo", "FOX", "ACME", "Plant 1" }, page[1]);
            Assert.Equal("Lee", page[2][0]);
            // Header plus two rows, Fox before Lee by last name.
            Assert.Equal(3, page.Count);
        }

        [Fact]
        public void RespiratorReportListsTheRespirators()
        {
            Assert.True(db.AddNewMaskRecord(new MaskRecord { Manufacturer = "Acme", Model = "M1", Style = "Half", Description = "Acme M1", PassLevel = 100, N95Class = true }));
            object[] args = { FixedReport(1), 0 };
            Assert.True(Generate("GenerateRespiratorReport", args));

            List<string[]> page = Page("RespiratorReport", "RespiratorReport");
            Assert.Contains(page, row => row.SequenceEqual(new[] { "Acme M1", "Acme", "M1", "Half", "100", "True" }));
        }

        [Fact]
        public void NextDueReportListsPassedTestsDueWithinTheMonths()
        {
            AddFitTest(AddPerson("Lee", "Ann"), DateTime.Today.AddMonths(1), true);
            AddFitTest(AddPerson("Fox", "Bo"), DateTime.Today.AddMonths(2), false);
            AddFitTest(AddPerson("Ng", "Di"), DateTime.Today.AddMonths(5), true);
            // As the designer asks for 3 months: today to the end of the day 3 months ahead.
            DateTime start = DateTime.Today, end = DateTime.Today.AddMonths(3).AddMinutes(1439).AddSeconds(59);
            object[] args = { start, end, FixedReport(2), 0 };
            Assert.True(Generate("GenerateNextDueReport", args));
            // Only Lee counts: Fox's test failed and Ng is due five months ahead.
            Assert.Equal(1, (int)args[3]);

            List<string[]> page = Page("NextDueReport", "NextDueReport");
            Assert.Equal(new[] { "Lee", "Ann", "LEE", "ACME", "Acme half mask", DateTime.Today.AddMonths(1).ToShortDateString() }, page[1]);
            Assert.Equal(2, page.Count);
        }

        [Fact]
        public void PastDueReportKeepsTheLatestDueDateOfEachPersonAndRespirator()
        {
            PersonRecord lee = AddPerson("Lee", "Ann");
            AddFitTest(lee, DateTime.Today.AddMonths(-4), true);
            AddFitTest(lee, DateTime.Today.AddMonths(-2), true);
            AddFitTest(lee, DateTime.Today.AddMonths(-3), true, "Other mask");
            DateTime start = DateTime.Today.AddMonths(-6), end = DateTime.Today.AddMinutes(1439).AddSeconds(59);
            object[] args = { start, end, FixedReport(3), 0 };
            Assert.True(Generate("GeneratePastDueReport", args));

            List<string[]> page = Page("PastDueReport", "PastDueReport");
            // Header plus one row per respirator.
            Assert.Equal(3, page.Count);
            Assert.Contains(page, row => row[4] == "Acme half mask" && row[5] == DateTime.Today.AddMonths(-2).ToShortDateString());
            Assert.Contains(page, row => row[4] == "Other mask");
        }

        [Fact]
        public void DailyChecksReportListsTheChecks()
        {
            Assert.True(db.SaveDailyCheckRecord(new DailyCheckRecord { SN = "8030-1", TestDateTime = DateTime.Now.AddHours(-1), MinParticleResult = 1200, ZeroCountResult = 0, MaxFFResult = 250, N95Enabled = true, DailyCheckPassed = true }));
            object[] args = { FixedReport(4), 0 };
            Assert.True(Generate("GenerateDailyCheckReport", args));

            List<string[]> page = Page("DailyChecksReport", "DailyChecksReport");
            Assert.Equal(new[] { "Serial Number", "Date", "Particle", "Zero", "Max FF", "N95" }, page[0]);
            // With N95 a max fit factor above 200 is shown as 200+.
            Assert.Equal(new[] { "8030-1", "1200", "0", "200+", "Y" }, page[1].Where((cell, i) => i != 1).ToArray());
        }

        [Fact]
        public void FitTestReportShowsTheFirstRecord()
        {
            AddFitTest(AddPerson("Lee", "Ann"), DateTime.Today.AddMonths(6), true);
            DataSet data = null;
            // The DataSet is an out argument and starts as null.
            object[] args = { FixedReport(5), data, 0 };
            Assert.True(Generate("GenerateFittestReportSet", args));

            List<string[]> page = Page("FittestReport", "FittestReport");
            Assert.Contains(page, row => row.SequenceEqual(new[] { "Name", "Ann Lee" }));
            Assert.Contains(page, row => row.SequenceEqual(new[] { "Overall Pass", "Y" }));
            Assert.Contains(page, row => row.Length == 4 && row[2] == "180" && row[3] == "Y");
        }

        /// <summary>Shows the column step for rep, picks the fields in order and presses Next.</summary>
        static DialogResult SelectColumns(Report rep, params string[] fields)
        {
            using (FrmRpQuerySelectColumns form = new FrmRpQuerySelectColumns(ref rep))
            {
                form.Show();
                GuiKit.Pump();
                for (int i = 0; i < fields.Length; i++)
                    GuiKit.Get<ComboBox[]>(form, "FRSelCol_cmbColumns")[i].SelectedItem = fields[i];
                GuiKit.Click(form, "FRSelCol_btnNext");
                // A form still visible means Next was refused, reported as None.
                return form.Visible ? DialogResult.None : form.DialogResult;
            }
        }

        [Fact]
        public void CustomReportIsMadeShownModifiedAndShownAgain()
        {
            AddPerson("Lee", "Ann");
            AddPerson("Fox", "Bo");
            AddPerson("Ng", "Di", "Other");
            Report rep = new Report { m_strReportName = "Acme people", m_nReportIndex = 9, m_strTable = "People" };
            Assert.Equal(DialogResult.OK, SelectColumns(rep, "First Name", "Company"));
            // The displayed names are stored as the field names.
            Assert.Equal(new[] { "FirstName", "Company" }, rep.m_Columns.Select(c => c.m_strColName));
            rep.m_bSelAllRecords = false;
            rep.m_strFilter0 = "Company";
            rep.m_strCondition0 = "=";
            rep.m_strValue0 = "ACME";
            // One sort column, by first name, with nbrSorts matching the list.
            rep.m_SortColNames.Add("FirstName");
            rep.m_nbrSorts = 1;
            int rows = 0;
            object[] args = { rep, rows };
            Assert.True(Generate("GenerateCustomReport", args));

            // The report name without its space names the XML file, e.g. "Acme people" to
            // Acmepeople.
            List<string[]> page = Page("Acmepeople", "CustomReport");
            // Ng of company Other is filtered out; Ann comes before Bo by first name.
            Assert.Equal(new[] { new[] { "First Name", "Company" }, new[] { "Ann", "ACME" }, new[] { "Bo", "ACME" } }, page);

            // Modified: other columns, every record, sorted by last name.
            Assert.Equal(DialogResult.OK, SelectColumns(rep, "Last Name", ""));
            rep.bSelAllRecords = true;
            rep.m_SortColNames[0] = "LastName";
            // args still holds the same rep, so the changes made to it reach the generator.
            Assert.True(Generate("GenerateCustomReport", args));
            page = Page("Acmepeople", "CustomReport");
            Assert.Equal(new[] { new[] { "Last Name" }, new[] { "Fox" }, new[] { "Lee" }, new[] { "Ng" } }, page);
        }

        /// <summary>Runs the record selection step with the conditions the report holds, as a modify does.</summary>
        DialogResult SelectRecords(Report rep, string culture = null)
        {
            // The previous culture is put back in finally even if the step throws.
            System.Globalization.CultureInfo previous = System.Threading.Thread.CurrentThread.CurrentCulture;
            if (culture != null)
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
            try
            {
                using (FrmRecordSelectionCriteria form = new FrmRecordSelectionCriteria(ref rep, db))
                {
                    form.Show();
                    GuiKit.Pump();
                    GuiKit.Click(form, "FRSC_btnNext");
                    return form.DialogResult;
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void DateConditionsAreStoredAsMonthDayYearInABalancedFilter()
        {
            AddFitTest(AddPerson("Lee", "Ann"), new DateTime(2026, 12, 17), true);
            Report rep = new Report
            {
                m_strReportName = "Due", m_nReportIndex = 9, m_strTable = "FTfittest", m_strSQLBase = "SELECT * FROM FTfittest",
                m_strFilter0 = "RetestDueDate", m_strFilter0DataType = "System.DateTime", m_strCondition0 = "=", m_strValue0 = "12/17/2026",
                m_strFilterUnion = "AND",
                m_strFilter1 = "TestDateTime", m_strFilter1DataType = "System.DateTime", m_strCondition1 = "<", m_strValue1 = "12/17/2025"
            };
            // A culture whose dates the step shows with dashes.
            Assert.Equal(DialogResult.OK, SelectRecords(rep, "sv-SE"));
            // Though the step shows dates with dashes, the stored values keep month/day/year.
            Assert.Equal("12/17/2026", rep.m_strValue0);
            Assert.Equal("12/17/2025", rep.m_strValue1);
            // Each condition is wrapped in parentheses and the two are joined by the union AND.
            Assert.Equal("SELECT * FROM FTfittest WHERE (CONVERT(datetime,CONVERT(varchar,RetestDueDate,101)) = '12/17/2026')"
                + " AND (convert(datetime,convert(varchar,TestDateTime,101)) < '12/17/2025')", rep.GetFullQuery());
        }

        [Fact]
        public void PeopleReportConditionIsPickedAmongTheActivePeople()
        {
            AddPerson("Ek", "Cy", inactive: true);
            AddPerson("Lee", "Ann");
            Report rep = new Report { m_strReportName = "People", m_nReportIndex = 0, m_strTable = "People", m_strFilter0 = "LastName", m_strCondition0 = "=", m_strValue0 = "Lee" };
            Assert.Equal(DialogResult.OK, SelectRecords(rep));
            // Lee is active, so the stored value stays as picked.
            Assert.Equal("Lee", rep.m_strValue0);
        }

        [Fact]
        public void ColumnStepRefusesAFieldPickedTwice()
        {
            Report rep = new Report { m_strReportName = "Twice", m_nReportIndex = 9, m_strTable = "People" };
            bool warned = false;
            // Every 50 ms this timer closes any visible duplicate warning and records that one
            // appeared.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // ToArray takes a snapshot first, since closing a form changes OpenForms during
                // the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is FrmNoDuplicates && f.Visible).ToArray())
                {
                    warned = true;
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                // The third field repeats the first, so Next is refused.
                Assert.Equal(DialogResult.None, SelectColumns(rep, "Last Name", "Company", "Last Name"));
            }
            finally
            {
                timer.Stop();
            }
            Assert.True(warned);
            // No column is stored in the report after the refusal.
            Assert.Equal(0, rep.nbrColumns);
        }
    }
}
