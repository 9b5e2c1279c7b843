/*
 * Drives the emulator driver through the manager singleton and answers its dialogs from a
 * background thread by working their controls. The constructor moves the working directory to the
 * manager's assembly folder, and Dispose moves it back. The constructor also gives the manager a
 * temp settings folder whose cfg names the emulator, but only if none is set yet. Emulator selects
 * that module, queues an answer for the config dialog, then runs ModuleConfiguration and Connect.
 * Tests run short fit tests through RunFitTest and set console faults with SetFault, then
 * disconnect the selected module before asserting. Every Answer must be queued before the blocking
 * call that shows its dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FitTestData;
using PortaCountIF;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// The emulator driver loaded by PortaCountManager from bin/. Its dialogs are answered from
    /// another thread by working their controls, as a user would.
    /// </summary>
    public class EmulatorTests : IDisposable
    {
        /// <summary>
        /// Plug-in name written into the cfg file and compared with GetPlugInName to find the
        /// emulator among the loaded modules.
        /// </summary>
        const string EmulatorName = "FTDriverModule_803xEmulator";
        /// <summary>
        /// A field initializer runs before the constructor body, so this captures the directory
        /// before the constructor changes it, and Dispose can restore it.
        /// </summary>
        readonly string oldDirectory = Environment.CurrentDirectory;

        public EmulatorTests()
        {
            // The class summary says the driver loads from bin/, so the working directory is moved
            // to the folder holding the manager's assembly before the manager is used.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(PortaCountManager).Assembly.Location);
            // Set only while null, so one folder is shared by every later test in the process. The
            // first-connect test swaps in its own folder and restores this one.
            if (PortaCountManager.SettingsFolder == null)
                PortaCountManager.SettingsFolder = NewSettingsFolder();
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
        }

        static string NewSettingsFolder()
        {
            // A GUID in "N" format gives a unique name of 32 hex digits per call. The trailing
            // separator lets callers append file names directly, as the next lines do.
            string folder = Path.Combine(Path.GetTempPath(), "EmulatorTests" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            // The cfg holds only the emulator's plug-in name. The first-connect test checks that a
            // manager built on this folder selects that module.
            File.WriteAllText(folder + "PortaCountManager.cfg", EmulatorName);
            return folder;
        }

        /// <summary>
        /// Waits for an open form that matches and runs the action on the form's own thread.
        /// </summary>
        internal static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            // Polls every 100 ms for up to 300 tries, about 30 s. If nothing matches in that time
            // the thread just ends and the action never runs.
            Thread t = new Thread(() =>
            {
                for (int i = 0; i < 300; i++)
                {
                    Thread.Sleep(100);
                    Form form = null;
                    // OpenForms can change while the test thread opens or closes forms. The
                    // ToArray snapshot and the swallowed InvalidOperationException let the next
                    // poll retry instead of failing. LastOrDefault takes the most recently opened
                    // match, and IsHandleCreated ensures Invoke has a handle to marshal to.
                    try
                    {
                        form = Application.OpenForms.Cast<Form>().ToArray().LastOrDefault(f => f.Visible && f.IsHandleCreated && match(f));
                    }
                    catch (InvalidOperationException) { }
                    if (form != null)
                    {
                        // Invoke runs the action on the form's UI thread and blocks this thread
                        // until it finishes. The return means each Answer acts at most once.
                        form.Invoke(new MethodInvoker(() => act(form)));
                        return;
                    }
                }
            });
            // A background thread, so a dialog that never appears does not keep the test process
            // alive.
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Compares the short type name only, so the test can match forms whose types it does not
        /// reference.
        /// </summary>
        internal static Func<Form, bool> OfType(string typeName)
        {
            return f => f.GetType().Name == typeName;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too and takes the first hit. A missing name throws
            // IndexOutOfRangeException, and a control of another type fails the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        internal static void AcceptConfig(Form form, int units, bool enableSave)
        {
            // The combo is zero-based, so a request for 2 units selects index 1.
            Find<ComboBox>(form, "comboCount").SelectedIndex = units - 1;
            Find<CheckBox>(form, "checkSave").Checked = enableSave;
            Find<Button>(form, "buttonOK").PerformClick();
        }

        /// <summary>
        /// Reuses the singleton and switches module only when the current one is not the emulator.
        /// First throws if no loaded module has that name.
        /// </summary>
        static PortaCountManager Emulator(int units, bool enableSave = false)
        {
            PortaCountManager manager = PortaCountManager.Instance;
            if (manager.SelectedModule.GetPlugInName() != EmulatorName)
                manager.SelectedModule = manager.PortaCountModules.First(m => m.GetPlugInName() == EmulatorName);
            // Queued before ModuleConfiguration because that call shows the config dialog and does
            // not return until the answer has closed it.
            Answer(OfType("PortaCountEmulatorConfig"), f => AcceptConfig(f, units, enableSave));
            manager.ModuleConfiguration();
            Assert.True(manager.Connect());
            return manager;
        }

        /// <summary>
        /// Sets (or clears) a fault on the console of the given unit, found by the serial number
        /// it shows. A fault stays with the unit until it is cleared.
        /// </summary>
        internal static void SetFault(IPortaCount unit, string control, bool on = true)
        {
            // The action signals this once the control is changed, so the caller knows the fault
            // is in place before it continues.
            ManualResetEvent set = new ManualResetEvent(false);
            // Matches on both type and the shown serial number, because with two units there are
            // two consoles of the same type.
            Answer(f => f.GetType().Name == "PortaCountEmulatorConsole" && Find<Label>(f, "labelSN").Text == unit.SN, f =>
            {
                Control c = Find<Control>(f, control);
                // Only a CheckBox or a RadioButton works here; any other control fails the cast on
                // the UI thread. Passing false to a radio leaves the group without a checked
                // choice, so the tests clear a radio fault by checking its sibling instead.
                if (c is CheckBox) ((CheckBox)c).Checked = on; else ((RadioButton)c).Checked = on;
                set.Set();
            });
            // The 20 s wait ends before Answer's 30 s of polling would.
            Assert.True(set.WaitOne(20000));
        }

        /// <summary>
        /// Exercises with 1 s samples and no purges, so a test takes ten to fifteen seconds.
        /// </summary>
        static FitTestStatus RunFitTest(IPortaCount unit, ProtocolRecord.Algorithm algorithm, List<string> seen, int exercises = 1)
        {
            ProtocolRecord protocol = new ProtocolRecord();
            protocol.Name = "Short";
            protocol.AmbientPurgeTime = 0;
            protocol.AmbientSampleTime = 1;
            protocol.MaskPurgeTime = 0;
            // Only the first `exercises` entries get a name and a 1 s sample time; the rest keep
            // what ProtocolRecord gives them.
            for (int i = 0; i < exercises; i++)
            {
                protocol.Exercise[i].Name = "EX" + i;
                protocol.Exercise[i].MaskSampleTime = 1;
            }
            protocol.ProtocolAlgorithm = (int)algorithm;
            FitTestDataRecord record = new FitTestDataRecord();
            // With a pass level of 100, the tests expect fit factors of 150–250 to give PASS and
            // 0–5 to give FAIL.
            record.Mask.PassLevel = 100;

            FitTestStatus last = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            // Records every status string in order into seen. IDLE and DATA_ERROR end the test:
            // that status becomes the result and finished is set.
            EventHandler<FitTestStatusEventArgs> handler = (s, e) =>
            {
                seen.Add(e.FitTestStatus.fitTestStatus);
                if (e.FitTestStatus.fitTestStatus == "IDLE" || e.FitTestStatus.fitTestStatus == "DATA_ERROR")
                {
                    last = e.FitTestStatus;
                    finished.Set();
                }
            };
            // Subscribed before InitiateFitTest so no early status is missed. The finally removes
            // the handler, so a failed assert leaves nothing attached to the shared unit.
            unit.ftStatusChanged += handler;
            try
            {
                Assert.True(unit.InitiateFitTest(protocol, record));
                Assert.True(unit.StartFitTest(record, false));
                // 40 s is well above the ten to fifteen seconds the summary gives for a test.
                Assert.True(finished.WaitOne(40000));
            }
            finally
            {
                unit.ftStatusChanged -= handler;
            }
            return last;
        }

        [Fact]
        public void ModuleNamedInCfgIsSelectedAndFirstConnectAsksForSettings()
        {
            // The shared folder is saved so the finally can put it back for the other tests.
            string saved = PortaCountManager.SettingsFolder;
            PortaCountManager.SettingsFolder = NewSettingsFolder();
            try
            {
                // Creates a new manager through its non-public constructor (nonPublic true), so it
                // reads the new folder's cfg instead of reusing the singleton.
                PortaCountManager manager = (PortaCountManager)Activator.CreateInstance(typeof(PortaCountManager), true);
                Assert.Equal(EmulatorName, manager.SelectedModule.GetPlugInName());

                bool asked = false;
                // The config dialog is shown inside Connect, so asked is set before Connect
                // returns. That makes it proof that the first connect asks for settings.
                Answer(OfType("PortaCountEmulatorConfig"), f => { asked = true; AcceptConfig(f, 1, false); });
                Assert.True(manager.Connect());
                Assert.True(asked);
                // One serial number, matching the single unit chosen in the dialog.
                Assert.Single(manager.GetConnectedSerialNumberList());
                manager.SelectedModule.Disconnect();
            }
            finally
            {
                PortaCountManager.SettingsFolder = saved;
            }
        }

        [Fact]
        public void ModuleChosenInSelectDialogBecomesSelected()
        {
            PortaCountManager manager = PortaCountManager.Instance;
            // The module's index in PortaCountModules is used as the ListView row, so the list
            // must show modules in that order.
            int index = manager.PortaCountModules.FindIndex(m => m.GetPlugInName() == EmulatorName);
            Answer(OfType("SelectPortaCountModule"), f =>
            {
                Find<ListView>(f, "listModules").Items[index].Selected = true;
                Find<Button>(f, "buttonOK").PerformClick();
            });
            // ShowDialog blocks the test thread and runs the message loop while the answer thread
            // selects the row and clicks OK.
            Assert.Equal(DialogResult.OK, new SelectPortaCountModule().ShowDialog());
            Assert.Equal(EmulatorName, manager.SelectedModule.GetPlugInName());
        }

        [Fact]
        public void SavingFitTestsNeedsTheEmulatorConfigToEnableIt()
        {
            // Each call shows the config dialog again, and the save setting follows the latest
            // answer: off, on, then off again.
            Assert.False(Emulator(1).CanSaveFitTests);
            Assert.True(Emulator(1, true).CanSaveFitTests);
            Assert.False(Emulator(1).CanSaveFitTests);
            PortaCountManager.Instance.SelectedModule.Disconnect();
        }

        [Fact]
        public void FitTestReportsExerciseAndOverallFitFactors()
        {
            IPortaCount unit = Emulator(1).unit(0);
            List<string> seen = new List<string>();
            FitTestStatus result = RunFitTest(unit, ProtocolRecord.Algorithm.ORIGINAL, seen);
            PortaCountManager.Instance.SelectedModule.Disconnect();

            Assert.Contains("AMBIENT_SAMPLE", seen);
            Assert.Contains("MASK_SAMPLE", seen);
            Assert.True(result.fitTestDoneFlag);
            Assert.Equal("PASS", result.ExerciseStatus[0].Status);
            // The emulator's fit factor must fall in 150–250, above the pass level of 100 set in
            // RunFitTest.
            Assert.InRange(int.Parse(result.ExerciseStatus[0].FitFactor), 150, 250);
            Assert.InRange(int.Parse(result.fitTestOverallFitFactor), 150, 250);
            Assert.Equal("PASS", result.fitTestOverallStatus);
        }

        [Fact]
        public void FitTestStartedRightAfterAStopRuns()
        {
            IPortaCount unit = Emulator(1).unit(0);
            // The dashboard is subscribed all along; without a subscriber no test runs.
            EventHandler<FitTestStatusEventArgs> dashboard = (s, e) => { };
            unit.ftStatusChanged += dashboard;
            FitTestDataRecord first = new FitTestDataRecord();
            // A first test with only a protocol name is started and stopped at once. The second
            // test must still reach MASK_SAMPLE and finish.
            Assert.True(unit.InitiateFitTest(new ProtocolRecord { Name = "First" }, first) && unit.StartFitTest(first, false));
            unit.StopFitTest();
            List<string> seen = new List<string>();
            FitTestStatus result = RunFitTest(unit, ProtocolRecord.Algorithm.ORIGINAL, seen);
            unit.ftStatusChanged -= dashboard;
            PortaCountManager.Instance.SelectedModule.Disconnect();

            Assert.Contains("MASK_SAMPLE", seen);
            Assert.True(result.fitTestDoneFlag);
        }

        [Fact]
        public void PoorFitSetOnConsoleFailsFastFitTest()
        {
            IPortaCount unit = Emulator(1).unit(0);
            SetFault(unit, "radioPoorFit");
            // The program reconnects before each fit test; the fault stays set.
            Assert.True(PortaCountManager.Instance.Connect());
            List<string> seen = new List<string>();
            // Two fast-fit exercises, so both exercise results and the purge count can be checked.
            FitTestStatus result = RunFitTest(unit, ProtocolRecord.Algorithm.FAST_FIT, seen, 2);
            // The fault stays with the unit, so the good-fit radio is checked again before the
            // next test uses the unit.
            SetFault(unit, "radioGoodFit");
            PortaCountManager.Instance.SelectedModule.Disconnect();

            // Fast fit purges the mask line once and goes from one mask sample to the next.
            Assert.Single(seen.Where(s => s == "MASK_PURGE"));
            Assert.Equal("FAIL", result.ExerciseStatus[1].Status);
            Assert.Equal("FAIL", result.ExerciseStatus[0].Status);
            // An overall fit factor of 0–5 is far below the pass level of 100.
            Assert.InRange(int.Parse(result.fitTestOverallFitFactor), 0, 5);
            Assert.Equal("FAIL", result.fitTestOverallStatus);
        }

        [Fact]
        public void LowAmbientSetOnConsoleEndsTestWithLowParticleError()
        {
            IPortaCount unit = Emulator(1).unit(0);
            SetFault(unit, "checkLowAmbient");
            List<string> seen = new List<string>();
            FitTestStatus result = RunFitTest(unit, ProtocolRecord.Algorithm.ORIGINAL, seen);
            // Cleared so the next test does not inherit the low-ambient fault.
            SetFault(unit, "checkLowAmbient", false);
            PortaCountManager.Instance.SelectedModule.Disconnect();

            // With low ambient, the test stops before any mask sample.
            Assert.DoesNotContain("MASK_SAMPLE", seen);
            Assert.True(result.lowParticleWarning);
            Assert.Equal("ERROR_LOW_PARTICLE", result.fitTestError);
        }

        [Fact]
        public void ConsolesLeaveOtherWindowsUsableAndCloseWhenAnotherDriverIsChosen()
        {
            PortaCountManager manager = Emulator(2);
            Func<Form[]> open = () => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "PortaCountEmulatorConsole" && f.Visible).ToArray();
            // The consoles may appear after Connect returns, so this polls up to 100 times at 100
            // ms for one console per unit.
            for (int i = 0; i < 100 && open().Length < 2; i++)
                Thread.Sleep(100);
            Form[] consoles = open();
            Assert.Equal(2, consoles.Length);
            // Modal being false shows the consoles are modeless, leaving other windows usable.
            Assert.All(consoles, c => Assert.False(c.Modal));

            // Choosing another driver disconnects the emulator while the dialog is still modal.
            int other = manager.PortaCountModules.FindIndex(m => m.GetPlugInName() != EmulatorName);
            // The loop sleeps on the UI thread, which pumps no messages. The consoles therefore
            // count as disposed only if the OK click itself disposed them while the dialog was
            // modal.
            bool closedWhileModal = false;
            Answer(OfType("SelectPortaCountModule"), f =>
            {
                Find<ListView>(f, "listModules").Items[other].Selected = true;
                Find<Button>(f, "buttonOK").PerformClick();
                for (int i = 0; i < 50 && !consoles.All(c => c.IsDisposed); i++)
                    Thread.Sleep(100);
                closedWhileModal = consoles.All(c => c.IsDisposed);
            });
            // The dialog result is not checked; only closedWhileModal matters.
            new SelectPortaCountModule().ShowDialog();
            Assert.True(closedWhileModal);
        }

        [Fact]
        public void NewUnitOrderIsApplied()
        {
            PortaCountManager manager = Emulator(2);
            string[] before = manager.GetConnectedSerialNumberList();
            Assert.Equal(2, before.Length);

            // Selecting the second unit and pressing Up swaps the two entries.
            Answer(OfType("UnitOrderForm"), f =>
            {
                Find<ListBox>(f, "listUnits").SelectedIndex = 1;
                Find<Button>(f, "buttonUp").PerformClick();
                Find<Button>(f, "buttonOK").PerformClick();
            });
            // The answer is aimed at UnitOrderForm, which this call shows.
            Assert.True(manager.PostConnectionConfiguration());
            string[] after = manager.GetConnectedSerialNumberList();
            manager.SelectedModule.Disconnect();

            // The swapped order is applied: the former second serial comes first.
            Assert.Equal(new[] { before[1], before[0] }, after);
            // Unit numbers follow the new order, so the moved unit becomes unit 0.
            Assert.Equal(0, manager.unit(0).UnitNumber);
            Assert.Equal(before[1], manager.unit(0).SN);
        }
    }
}
