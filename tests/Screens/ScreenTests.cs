/*
 * Runs the fit test dashboard and the daily check form end to end, with each xUnit fact handing
 * the name of one static step method below to Run. Run creates temporary settings and data folders
 * and passes them to ProgramStart. Each step first calls Start, which points the settings at the
 * temporary folder, opens the database and names the driver. It then connects a unit through
 * Emulator, Connect803x or the driver directly, drives the screens through FitTest or the daily
 * check form, and reads the results back through Saved. The steps share the XDG_CONFIG_HOME
 * variable and the FitProSettingsManager and PortaCountManager singletons, and Run restores the
 * variable afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FitTestData;
using FitTestGUI;
using PortaCountIF;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// The fit test dashboard (FrmFtMultiple) and the daily check form (FrmFtDailyCheckMultiple),
    /// opened as the main window opens them: each test is one program start in a fresh domain
    /// (ProgramStart), with an Access database, the program's settings in a temporary folder and a
    /// driver connected and locked. Fields are filled and buttons clicked as a user would.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Keeps the caller's XDG_CONFIG_HOME so it can be put back after Start overwrites it. If
        /// the variable was unset, config is null, and restoring null removes the variable again.
        /// </summary>
        static void Run(string step)
        {
            // The settings folder of the program (PersistentSettings) follows XDG_CONFIG_HOME, which the step sets.
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Both folders are disposed after the finally block has restored the variable, so no
            // later step reads settings from a deleted folder.
            using (TempFolder settings = new TempFolder())
            using (TempFolder data = new TempFolder())
            {
                try
                {
                    // The step string must match the name of one of the static step methods below,
                    // which take the settings and data folders.
                    ProgramStart.Run(typeof(ScreenTests), step, settings, data);
                }
                finally
                {
                    // This runs even when the step throws, so a failing test leaves the variable
                    // as it found it for the next test.
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                }
            }
        }

        /// <summary>
        /// Each fact gets fresh folders and a fresh database, so the facts do not depend on each
        /// other's records or settings.
        /// </summary>
        [Fact] public void EmulatorFitTestOnTwoUnitsIsSaved() { Run("emulatorFitTestOnTwoUnits"); }
        [Fact] public void PassedOnlyOptionsSaveAndPrintOnlyThePassedTest() { Run("passedOnlyOptions"); }
        [Fact] public void EmulatorWithoutSavingEnabledSavesNothing() { Run("emulatorCannotSave"); }
        [Fact] public void DailyCheckOn803xIsSavedAndOpensTheFitTest() { Run("dailyCheckThenFitTest"); }
        [Fact] public void UnitWithExpiredDailyCheckCannotTest() { Run("expiredDailyCheck"); }
        [Fact] public void ProtocolWithoutRecordForTheUnitModelAbortsTheDashboard() { Run("protocolForOtherModel"); }
        [Fact] public void DailyCheckOn8020MAsksForTheHepaFilter() { Run("dailyCheckOn8020M"); }
        [Fact] public void FitTestOn8020MIsSavedWithItsFitFactor() { Run("fitTestOn8020M"); }

        // ---- steps, run inside the program's domain ----

        static void emulatorFitTestOnTwoUnits(string settings, string data)
        {
            // SAVE_ALL with PRINT_NONE means every finished test should be saved and none printed,
            // so the assertions below only look at the database.
            IFitTestDatabase db = Start(settings, data, "FTDriverModule_803xEmulator", FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL, FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE);
            PortaCountManager manager = Emulator(2, true);
            // The serials are read before the test runs so they can be compared with the serial
            // stored on each saved record.
            string[] serialNumbers = manager.GetConnectedSerialNumberList();
            FitTest(db, manager, "ONE", "TWO");
            // Disconnects before the database is read, so no unit is still reporting while the
            // records are checked.
            manager.SelectedModule.Disconnect();

            List<FitTestDataRecord> saved = Saved(db);
            // Last names are sorted because the order in which Saved returns records is not relied
            // on.
            Assert.Equal(new[] { "ONE", "TWO" }, saved.Select(r => r.Person.LastName).OrderBy(n => n));
            // A fit factor of 100 is the PassLevel of the respirator added in AddTestData.
            Assert.All(saved, r => Assert.True(r.TestPassed && r.OverallFitFactor >= 100));
            // The list is compared as returned, so it must already be in the ascending order the
            // saved serials are sorted into.
            Assert.Equal(serialNumbers, saved.Select(r => r.PortaCountSN).OrderBy(s => s));
        }

        static void passedOnlyOptions(string settings, string data)
        {
            // SAVE_PASSED and PRINT_PASSED should keep only the passing test, in the database and
            // in print.
            IFitTestDatabase db = Start(settings, data, "FTDriverModule_803xEmulator", FitProConstants.TY_SAVE_OPTIONS.SAVE_PASSED, FitProConstants.TY_PRINT_OPTIONS.PRINT_PASSED);
            FitProSettingsManager.instance.set.AutoCardPrintOption = true;
            // Unit 1 gets the poor fit, and FitTest fills units[i] with people[i], so "GOOD" runs
            // on unit 0 and "POOR" fails on unit 1.
            PortaCountManager manager = Emulator(2, true, 1);
            string pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Takes a snapshot of the PDFs already in the folder, so only files created by this
            // test are counted.
            string[] before = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder) : new string[0];

            FitTest(db, manager, "GOOD", "POOR");
            manager.SelectedModule.Disconnect();

            Assert.Equal(new[] { "GOOD" }, Saved(db).Select(r => r.Person.LastName));
            string[] printed = new string[0];
            // Polls for up to 100 × 200 ms = 20 s until the first new PDF appears.
            for (int i = 0; i < 100 && printed.Length == 0; i++)
            {
                Thread.Sleep(200);
                printed = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder).Except(before).ToArray() : printed;
            }
            // Waits a further 2 s so that any extra file, such as one printed for the failed test,
            // would show up before exactly one is asserted.
            Thread.Sleep(2000);
            Assert.Single(Directory.GetFiles(pdfFolder).Except(before));
        }

        static void emulatorCannotSave(string settings, string data)
        {
            IFitTestDatabase db = Start(settings, data, "FTDriverModule_803xEmulator", FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL, FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE);
            // With saving disabled in the emulator's configuration, even SAVE_ALL should leave no
            // fit test records.
            PortaCountManager manager = Emulator(1, false);
            FitTest(db, manager, "ONE");
            manager.SelectedModule.Disconnect();

            Assert.Empty(Saved(db));
        }

        static void dailyCheckThenFitTest(string settings, string data)
        {
            IFitTestDatabase db = Start(settings, data, "FTDriverModule_803x", FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL, FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE);
            using (StandIn803x unit = new StandIn803x("--serial 8030444 --model 8030 --firmware 3.2.1"))
            {
                PortaCountManager manager = Connect803x(settings, unit);
                try
                {
                    using (FrmFtDailyCheckMultiple form = new FrmFtDailyCheckMultiple(false))
                    {
                        form.Show();
                        GuiKit.Pump();
                        DailyCheckControl check = GuiKit.Get<DailyCheckControl>(form, "dailyCheckCtl");
                        GuiKit.Get<Button>(check, "startButton").PerformClick();
                        Button continueButton = GuiKit.Get<Button>(check, "continueButton");
                        // The continue button becomes enabled at the ATTACH_HEPA step. Up to 60 s
                        // is allowed for the check to reach it.
                        Assert.True(PumpUntil(() => continueButton.Enabled, 60), "no ATTACH_HEPA");
                        continueButton.PerformClick();
                        // GetLastDailyCheck is polled until it returns a record carrying this
                        // serial, which means the check was saved.
                        Assert.True(PumpUntil(() => db.GetLastDailyCheck("8030444").SN == "8030444", 60), "no daily check saved");
                        GuiKit.Get<Button>(check, "exitButton").PerformClick();
                        GuiKit.Pump();
                        Assert.False(form.Visible);
                    }
                    DailyCheckRecord record = db.GetLastDailyCheck("8030444");
                    Assert.InRange(record.MinParticleResult, 4700, 5300);
                    Assert.True(record.MaxFFResult >= 25000);
                    // The record must have been written within the last five minutes, which rules
                    // out an older record.
                    Assert.InRange(record.TestDateTime, DateTime.Now.AddMinutes(-5), DateTime.Now);

                    // The same connection then runs a fit test, which is allowed now that a passed
                    // daily check is stored.
                    FitTest(db, manager, "ONE");
                    Assert.True(Saved(db).Single().TestPassed);
                }
                finally
                {
                    manager.LockUnits(false);
                    manager.SelectedModule.Disconnect();
                }
            }
        }

        static void expiredDailyCheck(string settings, string data)
        {
            IFitTestDatabase db = Start(settings, data, "FTDriverModule_803x", FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL, FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE);
            using (StandIn803x unit = new StandIn803x("--serial 8030555 --model 8030 --firmware 3.2.1"))
            {
                PortaCountManager manager = Connect803x(settings, unit);
                try
                {
                    // Stores a passed daily check dated 13 hours back, which the dashboard is
                    // expected to treat as out of date.
                    db.SaveDailyCheckRecord(new DailyCheckRecord { SN = "8030555", DailyCheckPassed = true, TestDateTime = DateTime.Now.AddHours(-13) });
                    AddTestData(db, manager, "ONE");
                    using (FrmFtMultiple form = new FrmFtMultiple())
                    {
                        form.Show();
                        GuiKit.Pump();
                        FitTestGlobalControl dashboard = GuiKit.Get<FitTestGlobalControl>(form, "fitTestGlobalCtl");
                        FitTestControl ctl = GuiKit.Get<List<FitTestControl>>(dashboard, "unitControls").Single();
                        Fill(ctl, "ONE");
                        // The unit stays Disabled and flagged as needing a daily check even with
                        // every field filled.
                        Assert.Equal(FTReadyStatus.Disabled, ctl.ReadyStatus);
                        Assert.Equal(PCStatus.PCStatusNeedsDailyCheck, ctl.PortaCountStatusFlag);
                        GuiKit.Get<Button>(dashboard, "startButton").PerformClick();
                        // Clicking start must not start a test on a unit that is blocked.
                        Assert.False(manager.unit(0).TestIsRunning);
                        GuiKit.Get<Button>(dashboard, "exitButton").PerformClick();
                    }
                }
                finally
                {
                    manager.LockUnits(false);
                    manager.SelectedModule.Disconnect();
                }
            }
        }

        static void protocolForOtherModel(string settings, string data)
        {
            IFitTestDatabase db = Start(settings, data, "FTDriverModule_803xEmulator", FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL, FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE);
            PortaCountManager manager = Emulator(1, true);
            AddTestData(db, manager, "ONE");
            List<ProtocolRecord> protocols;
            db.SearchProtocol(new SearchExpression("Name", SearchCriteria.Comparer.EqualTo, "QUICK"), out protocols, null);
            // Copies the protocol and changes only its model, so no protocol matches the
            // emulator's model any more.
            ProtocolRecord other = new ProtocolRecord(protocols.Single());
            other.Model = "8020M";
            Assert.True(db.UpdateProtocolRecord(protocols.Single(), other));
            using (FrmFtMultiple form = new FrmFtMultiple())
            {
                form.Show();
                GuiKit.Pump();
                // Showing the dashboard should make it close itself with Abort.
                Assert.Equal(DialogResult.Abort, form.DialogResult);
                Assert.False(form.Visible);
            }
            manager.SelectedModule.Disconnect();
        }

        static void dailyCheckOn8020M(string settings, string data)
        {
            IFitTestDatabase db = Start(settings, data, "FTDriverModule_8020M", FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL, FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE);
            using (Instrument8020MFixture unit = new Instrument8020MFixture())
            {
                unit.Simulate("ratio 1"); // nothing on the mask tube yet: it samples room air
                PortaCountManager manager = PortaCountManager.Instance;
                Assert.True(manager.Connect());
                Assert.True(manager.LockUnits(true));
                using (FrmFtDailyCheckMultiple form = new FrmFtDailyCheckMultiple(false))
                {
                    form.Show();
                    GuiKit.Pump();
                    DailyCheckControl check = GuiKit.Get<DailyCheckControl>(form, "dailyCheckCtl");
                    GuiKit.Get<Button>(check, "startButton").PerformClick();
                    // The test only checks that the ATTACH_HEPA step is reached on the 8020M, then
                    // exits without continuing. Nothing is saved or asserted in the database.
                    Assert.True(PumpUntil(() => GuiKit.Get<Button>(check, "continueButton").Enabled, 60), "no ATTACH_HEPA");
                    GuiKit.Get<Button>(check, "exitButton").PerformClick();
                    GuiKit.Pump();
                    Assert.False(form.Visible);
                }
            }
        }

        static void fitTestOn8020M(string settings, string data)
        {
            IFitTestDatabase db = Start(settings, data, "FTDriverModule_8020M", FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL, FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE);
            using (Instrument8020MFixture unit = new Instrument8020MFixture())
            {
                // Going by the room-air note above, a ratio of 0.002 should give a fit factor near
                // 1/0.002 = 500, which the range 420 to 600 below brackets.
                unit.Simulate("ratio 0.002");
                PortaCountManager manager = PortaCountManager.Instance;
                Assert.True(manager.Connect());
                Assert.True(manager.LockUnits(true));
                // A passed daily check dated now, under the unit's own serial, keeps the unit from
                // being blocked as in expiredDailyCheck.
                db.SaveDailyCheckRecord(new DailyCheckRecord { SN = manager.unit(0).SN, DailyCheckPassed = true, TestDateTime = DateTime.Now });
                FitTest(db, manager, "ONE");
                FitTestDataRecord saved = Saved(db).Single();
                Assert.True(saved.TestPassed);
                Assert.InRange(saved.OverallFitFactor, 420, 600);
            }
        }

        // ---- the program's set-up, as FrmMainWindow does it ----

        /// <summary>
        /// Settings (PersistentSettings under XDG_CONFIG_HOME), the Access database, the driver
        /// named in PortaCountManager.cfg, and the save and print options.
        /// </summary>
        static IFitTestDatabase Start(string settings, string data, string module, FitProConstants.TY_SAVE_OPTIONS save, FitProConstants.TY_PRINT_OPTIONS print)
        {
            // Must be set before FitProSettingsManager.instance is first used, so the singleton
            // loads its settings from the temporary folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", settings);
            FitProSettingsManager fp = FitProSettingsManager.instance;
            fp.set.AutoSaveOption = save;
            fp.set.AutoRPPrintOption = print;
            // Initialize reports failure as false, and the assertion turns that into a test
            // failure.
            Assert.True(DatabaseManager.Initialize(settings, data, GuiKit.AccessModule, "Default"));
            // The file name is appended with no separator, so settings must already end with one.
            File.WriteAllText(settings + "PortaCountManager.cfg", module);
            PortaCountManager.SettingsFolder = settings;
            // The main window's string table and its translation hook, which every screen's TranslateForm goes through.
            FrmMainWindow main = new FrmMainWindow();
            // Binds the main window's instance method by name. CreateDelegate throws if no method
            // with that name and signature exists.
            TranslationConnector.TranslationExtentions.TranslationDelegate = (TranslationConnector.TranslationExtentions.TranslationMethod)Delegate.CreateDelegate(
                typeof(TranslationConnector.TranslationExtentions.TranslationMethod), main, "StaticTranslationDelegate");
            return DatabaseManager.GetCurrentDatabase();
        }

        /// <summary>
        /// Connects the emulator, answering its configuration dialog, sets a poor fit on one unit's
        /// console if asked, then closes the consoles: each runs on its own UI thread, and Mono's
        /// libgdiplus hangs when text is drawn on several threads at once.
        /// </summary>
        static PortaCountManager Emulator(int units, bool enableSave, int poorFitUnit = -1)
        {
            PortaCountManager manager = PortaCountManager.Instance;
            // The answer is registered before Connect, which opens the emulator's configuration
            // dialog.
            EmulatorTests.Answer(EmulatorTests.OfType("PortaCountEmulatorConfig"), f => EmulatorTests.AcceptConfig(f, units, enableSave));
            Assert.True(manager.Connect());
            Assert.True(manager.LockUnits(true));
            // The poor fit is set while the unit's console is still open, before the consoles are
            // closed below.
            if (poorFitUnit >= 0)
            {
                EmulatorTests.SetFault(manager.unit(poorFitUnit), "radioPoorFit");
            }
            // The query is re-run on every call, so it sees consoles that appear or close between
            // polls.
            Func<Form[]> consoles = () => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "PortaCountEmulatorConsole" && f.IsHandleCreated).ToArray();
            // Waits up to 20 s until one console per unit has a window handle.
            Assert.True(PumpUntil(() => consoles().Length == units, 20));
            foreach (Form console in consoles())
            {
                // Each console is closed through Invoke on its own UI thread, since it is owned by
                // that thread and not by the test's thread.
                console.Invoke(new MethodInvoker(console.Close));
            }
            Assert.True(PumpUntil(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "PortaCountEmulatorConsole" && f.Visible), 20), "consoles stay open");
            return manager;
        }

        static PortaCountManager Connect803x(string settings, StandIn803x unit)
        {
            File.WriteAllText(settings + "FTDriverModule_803x.hosts", unit.Address);
            PortaCountManager manager = PortaCountManager.Instance;
            Assert.True(manager.Connect());
            Assert.True(manager.LockUnits(true));
            return manager;
        }

        /// <summary>One person per unit, a respirator, and the selected protocol with short samples for the units' model.</summary>
        static void AddTestData(IFitTestDatabase db, PortaCountManager manager, params string[] people)
        {
            foreach (string name in people)
            {
                // Each person gets the id "ID" plus the last name, so names must be unique within
                // one database.
                Assert.True(db.AddNewTestSubjectRecord(new PersonRecord { LastName = name, FirstName = "ANN", IdNumber = "ID" + name }));
            }
            // Exactly one respirator is added. Fill relies on this with Single, so calling
            // AddTestData twice on one database would break Fill.
            Assert.True(db.AddNewMaskRecord(new MaskRecord { Manufacturer = "MK", Model = "M1", Style = "HALF", Description = "MK M1 HALF", PassLevel = 100 }));
            // The protocol's model is taken from unit 0 so that it matches the connected units.
            // Every purge and sample time is 1 s to keep tests short.
            ProtocolRecord protocol = new ProtocolRecord { Name = "QUICK", Model = manager.unit(0).N99ModelNumber, AmbientPurgeTime = 1, AmbientSampleTime = 1, MaskPurgeTime = 1, MonthsBetweenTests = 12 };
            protocol.Exercise[0].Name = "Normal breathing";
            protocol.Exercise[0].MaskSampleTime = 1;
            Assert.True(db.AddNewProtocolRecord(protocol));
            // FrmMainWindow sets the default protocol on the database before opening the dashboard.
            db.SelectedProtocolName = "QUICK";
        }

        /// <summary>Picks the person, the respirator and a size in a unit's fields.</summary>
        static void Fill(FitTestControl ctl, string lastName)
        {
            ComboBox people = Field<ComboBox>(ctl, "PeopleRecordList");
            // Single throws if no person, or more than one person, has this last name.
            people.SelectedIndex = people.Items.IndexOf(people.Items.OfType<PersonRecord>().Single(p => p.LastName == lastName));
            ComboBox masks = Field<ComboBox>(ctl, "MaskTypeCombo");
            masks.SelectedIndex = masks.Items.IndexOf(masks.Items.OfType<MaskRecord>().Single());
            Field<ComboBox>(ctl, "MaskSizeCombo").Text = "M";
            // Pumps messages so the control can react to the selections and update its
            // ReadyStatus.
            GuiKit.Pump(100);
        }

        /// <summary>Runs one fit test per named person on the dashboard, unit by unit, and exits it.</summary>
        static void FitTest(IFitTestDatabase db, PortaCountManager manager, params string[] people)
        {
            AddTestData(db, manager, people);
            using (FrmFtMultiple form = new FrmFtMultiple())
            {
                form.Show();
                GuiKit.Pump();
                FitTestGlobalControl dashboard = GuiKit.Get<FitTestGlobalControl>(form, "fitTestGlobalCtl");
                List<FitTestControl> units = GuiKit.Get<List<FitTestControl>>(dashboard, "unitControls");
                // One person is filled into each unit control, so the number of people must equal
                // the number of units shown.
                Assert.Equal(people.Length, units.Count);
                for (int i = 0; i < units.Count; i++)
                {
                    Fill(units[i], people[i]);
                    Assert.Equal(FTReadyStatus.Ready, units[i].ReadyStatus);
                }
                GuiKit.Get<Button>(dashboard, "startButton").PerformClick();
                // Starting should move every unit to Running straight away, before any message is
                // pumped.
                Assert.True(units.All(u => u.ReadyStatus == FTReadyStatus.Running));
                // Waits up to 90 s for every unit to finish. On timeout the message lists each
                // unit's status labels and the open forms.
                Assert.True(PumpUntil(() => units.All(u => u.TestDone && u.ReadyStatus == FTReadyStatus.Stopped), 90), "fit tests did not end: " + string.Join("|", units.Select(u => u.ReadyStatus + " " + u.TestDone + " " + Field<Label>(u, "OverallStatus").Text + " " + Field<Label>(u, "PortaCountStatus").Text)) + " forms " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + f.Visible)));
                GuiKit.Get<Button>(dashboard, "exitButton").PerformClick();
                GuiKit.Pump();
                // A normal exit should close the dashboard with OK, unlike the Abort in
                // protocolForOtherModel.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // After the form is closed, waits up to 50 × 100 ms = 5 s for the manager to report
            // that no test is running.
            for (int i = 0; i < 50 && manager.TestIsRunning; i++)
            {
                Thread.Sleep(100);
            }
        }

        static List<FitTestDataRecord> Saved(IFitTestDatabase db)
        {
            List<FitTestDataRecord> records;
            // A search with no criteria is used to read back every saved fit test record.
            Assert.True(db.SearchFitTestData(new SearchExpression(), out records, null));
            return records;
        }

        static T Field<T>(FitTestControl ctl, string name)
        {
            // Reads a private field of the control by reflection. A wrong name makes GetField
            // return null and the call throw.
            return (T)typeof(FitTestControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ctl);
        }

        static bool PumpUntil(Func<bool> done, int seconds)
        {
            // The deadline is taken from the wall clock, and messages are pumped in 100 ms slices
            // until it passes.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                GuiKit.Pump(100);
            }
            // The condition is checked once more after the deadline, so a late change still
            // counts. Callers assert the false result.
            return done();
        }
    }
}
