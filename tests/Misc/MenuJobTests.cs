/*
 * Tests that drive the program's menu jobs through the real main window and check what the user
 * would see or what gets saved. MainWindowKit builds the window without its start-up and shows it.
 * Its Click presses a menu item while a WinForms timer repeatedly hands the newest visible
 * non-main form to a test callback. Each callback finds controls by name through GuiKit, reads or
 * sets them, and closes the dialogs so the click can return; the test then asserts on what the
 * callback captured. The options test snapshots the two settings files first and restores both
 * files and both settings managers in its finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FitTestGUI;
using FitTestData;
using PortaCountIF;
using Xunit;

namespace FitPro.Tests
{
    /// <summary>
    /// The main window as the jobs of its menus need it, with the string table beside the process's
    /// executable (the test runner), where every form of the program reads it. The program's
    /// start-up (Load) is not run.
    /// </summary>
    internal sealed class MainWindowKit : IDisposable
    {
        public readonly FrmMainWindow Main;

        public MainWindowKit()
        {
            // Forms left open by an earlier test are closed first, so the Application.OpenForms
            // scan in Click sees only this kit's windows.
            GuiKit.CloseOpenForms();
            Main = new FrmMainWindow();
            // CreateDelegate binds the handler named FrmMainWindow_Load to Main; since delegates
            // with the same target and method compare equal, the -= detaches the one the
            // constructor attached, and Show no longer runs start-up.
            Main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Main, "FrmMainWindow_Load");
            // The string table lies beside the runner (tests/run.sh), where the program looks for it.
            Main.translationManager.SetCurrentLanguageByIndex(0);
            // Shown and pumped so the handle and menu items exist before any click.
            Main.Show();
            GuiKit.Pump();
        }

        /// <summary>
        /// Clicks a menu item of the main window; while its modal job runs, user(form) is called
        /// every 100 ms with the newest open form until it returns true.
        /// </summary>
        public void Click(string menuItem, Func<Form, bool> user)
        {
            // Once user returns true, done stops further calls, although the timer keeps ticking
            // until it is disposed.
            bool done = false;
            // A Forms timer ticks on the UI thread through whatever message loop is running,
            // including a modal dialog's loop entered by PerformClick, so the callback can touch
            // the dialog directly.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // LastOrDefault takes the most recently opened visible form, such as a message box
                // over a dialog; null before anything opens, and then the tick does nothing.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f != Main);
                if (!done && top != null)
                    done = user(top);
            };
            timer.Start();
            try
            {
                // PerformClick returns only after the job's modal forms close, so the callback
                // must close them itself.
                GuiKit.Get<ToolStripMenuItem>(Main, menuItem).PerformClick();
            }
            finally
            {
                // Disposing in finally stops the ticks even when the click throws.
                timer.Dispose();
            }
        }

        public void Dispose()
        {
            // Disposed, not closed: closing is the program's exit (confirmation, backup).
            Main.Dispose();
        }
    }

    public class RealtimeViewTests : IClassFixture<Instrument803xFixture>
    {
        /// <summary>
        /// Built once by xUnit and shared by both tests of the class.
        /// </summary>
        readonly Instrument803xFixture fx;

        public RealtimeViewTests(Instrument803xFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>
        /// Opens the real-time view from the menu as the user does, runs start(form) once, and returns
        /// the first subset of the chart once three readings are plotted, with the unit 1 column's
        /// ambient, mask and fit factor texts.
        /// </summary>
        float[] Watch(Action<Form> start, out string[] column)
        {
            // Set up before the window exists, so the view opened by the menu finds the fixture's
            // module selected.
            fx.Hosts(fx.Main);
            PortaCountManager.Instance.SelectedModule = fx.Module;
            float[] plotted = null;
            string[] texts = null;
            // The callback runs every 100 ms; started keeps start(form) to a single call.
            bool started = false;
            using (MainWindowKit kit = new MainWindowKit())
            {
                kit.Click("MenuPortaCountRealTime", form =>
                {
                    if (!started)
                    {
                        start(form);
                        started = true;
                    }
                    Gigasoft.ProEssentials.Pego chart = GuiKit.Get<Gigasoft.ProEssentials.Pego>(form, "Pego1");
                    // Reads every Y value of subset 0 and keeps those above 1, so empty points
                    // drop out; e.g. 0, 0, 398, 405, 410 leaves three values, enough to stop.
                    float[] points = Enumerable.Range(0, chart.PeData.Points).Select(p => chart.PeData.Y[0, p]).Where(y => y > 1).ToArray();
                    // Too few plotted yet: false makes Click call again on the next tick.
                    if (points.Length < 3)
                        return false;
                    plotted = points;
                    // The label texts are read before the view closes: ambient, mask, fit factor,
                    // in the order the asserts index them.
                    texts = new[] { "Status1", "mask1", "fitfactor1" }.Select(l => GuiKit.Get<Label>(form, l).Text).ToArray();
                    // Closing the view ends its modal loop and lets the menu click return.
                    GuiKit.Get<Button>(form, "CloseBtn").PerformClick();
                    return true;
                });
            }
            // The out value is assigned after the using, from what the callback captured.
            column = texts;
            return plotted;
        }

        [Fact]
        public void RealTimeMenu_ShowsAndPlotsTheFitFactor()
        {
            string[] column;
            // A no-op start leaves the view in the mode it opens with.
            float[] plotted = Watch(form => { }, out column);

            // The stand-in's subject seals at 400 (+-15 %); its mask sample reads 5000 / 400.
            Assert.All(plotted, y => Assert.InRange(y, 340, 470));
            Assert.InRange(float.Parse(column[2]), 340, 470);
            Assert.InRange(float.Parse(column[1]), 10, 16);
        }

        [Fact]
        public void ConcentrationMode_ShowsAndPlotsTheAmbientCount()
        {
            string[] column;
            // OnClick is protected, so reflection calls it on the check box, taking the path of a
            // user click.
            float[] plotted = Watch(form => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(GuiKit.Get<CheckBox>(form, "ConcentrationModeCheck"), new object[] { EventArgs.Empty }), out column);

            Assert.All(plotted, y => Assert.InRange(y, 4700, 5300));
            Assert.InRange(int.Parse(column[0]), 4700, 5300);
            // In concentration mode the mask and fit factor labels are empty.
            Assert.Equal(new[] { "", "" }, column.Skip(1));
        }
    }

    public class OptionsTests
    {
        [Fact]
        public void OptionsSaved_AreReadBackAtTheNextStart()
        {
            GuiKit.NewDatabase();
            string file = FitProSettingsManager.instance.INIfileName, reportFile = ReportSettingsManager.instance.ReportINIfileName;
            // A null snapshot means the file did not exist, so the finally block deletes it
            // instead of rewriting it.
            byte[] before = File.Exists(file) ? File.ReadAllBytes(file) : null, reportBefore = File.Exists(reportFile) ? File.ReadAllBytes(reportFile) : null;
            string[] boxes = { "FFGlbOpt_ChkFailedOverall", "FFGlbOpt_ChkShowSign", "FFGlbOpt_ChkShowCard", "FFGlbOpt_ChkHideIDnumber", "FFGlbOpt_ChkHorizontalLayout", "FFGlbOpt_ChkWarnFitFactorAbove" };
            bool[] chosen = null;
            bool saveAll = false, printNone = false;
            try
            {
                using (MainWindowKit kit = new MainWindowKit())
                {
                    kit.Click("MenuSetupGlobalFitTestOptions", form =>
                    {
                        // The user turns every option to another value than the one shown, saves and leaves.
                        chosen = boxes.Select(b => GuiKit.Get<CheckBox>(form, b)).Select(b => b.Checked = !b.Checked).ToArray();
                        // saveAll is true only if the save-all button wasn't checked; either way
                        // the button checked differs from the shown one.
                        saveAll = !GuiKit.Get<RadioButton>(form, "FFGlbOpt_RbtSaveAllFitTests").Checked;
                        GuiKit.Get<RadioButton>(form, saveAll ? "FFGlbOpt_RbtSaveAllFitTests" : "FFGlbOpt_RbtSavePassedFittestsOnly").Checked = true;
                        printNone = !GuiKit.Get<RadioButton>(form, "FFGlbOpt_RbtPrintDoNotPrint").Checked;
                        GuiKit.Get<RadioButton>(form, printNone ? "FFGlbOpt_RbtPrintDoNotPrint" : "FFGlbOpt_RbtPrintPassedFitTestsOnly").Checked = true;
                        // The values 7, 4321, 12345 and 1234 are compared in the same order
                        // against the settings read back below.
                        GuiKit.Get<NumericUpDown>(form, "FFGlbOpt_PrintCopyNum").Value = 7;
                        GuiKit.Get<TextBox>(form, "FFGlbOpt_TbxFFValWarn").Text = "4321";
                        GuiKit.Get<TextBox>(form, "FFGlbOpt_TbxHighConcLimit").Text = "12345";
                        GuiKit.Get<TextBox>(form, "FFGlbOpt_TbxHighConcLimitN95").Text = "1234";
                        GuiKit.Get<Button>(form, "FFGlbOpt_btnSave").PerformClick();
                        // Exit closes the dialog, which lets the menu click return.
                        GuiKit.Get<Button>(form, "FFGlbOpt_btnExit").PerformClick();
                        return true;
                    });
                }
                // Closing the dialog reloads the report settings, which follow the signature option.
                Assert.Equal(chosen[1], ReportSettingsManager.instance.m_bShowSig);

                // The next start reads the settings file anew.
                FitProConstants.Settings read = ((FitProSettingsManager)Activator.CreateInstance(typeof(FitProSettingsManager), true)).set;
                // The array order follows the boxes array, one setting per check box.
                Assert.Equal(chosen, new[] { read.TerminateOnFailOvFF, read.ShowRPSignatureLine, read.ShowRPCard, read.HideIDnumber, read.UseHorizontalFitTestLayout, read.SuspectFF });
                Assert.Equal(saveAll ? FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL : FitProConstants.TY_SAVE_OPTIONS.SAVE_PASSED, read.AutoSaveOption);
                Assert.Equal(printNone ? FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE : FitProConstants.TY_PRINT_OPTIONS.PRINT_PASSED, read.AutoRPPrintOption);
                Assert.Equal(new[] { 7, 4321, 12345, 1234 }, new[] { read.AutoPrintCopies, read.SuspectFFlevel, read.HighConcentrationLimitN99, read.HighConcentrationLimitN95 });
            }
            finally
            {
                if (before == null) File.Delete(file); else File.WriteAllBytes(file, before);
                if (reportBefore == null) File.Delete(reportFile); else File.WriteAllBytes(reportFile, reportBefore);
                // Both managers are reloaded from the restored files so later tests see the
                // earlier settings.
                ReportSettingsManager.instance.LoadAllValuesFromReportINIfile();
                FitProSettingsManager.instance.set = ((FitProSettingsManager)Activator.CreateInstance(typeof(FitProSettingsManager), true)).set;
            }
        }

        [Fact]
        public void CardOptions_OpensBothCardPagesInTurn()
        {
            List<string> seen = new List<string>();
            using (MainWindowKit kit = new MainWindowKit())
            {
                kit.Click("MenuSetupGlobalFitTestOptions", form =>
                {
                    // The button press is posted with BeginInvoke so this tick returns first; the
                    // card dialogs then open from the message queue and later ticks reach them.
                    if (form is FrmFitProGlobalOptions && seen.Count == 0)
                        form.BeginInvoke((MethodInvoker)GuiKit.Get<Button>(form, "FFGlbOpt_btnFTCardOptions").PerformClick);
                    else if (form is FrmRpCardFirstTime || form is FrmRpCardSettings)
                        form.DialogResult = DialogResult.Cancel;
                    else if (form is FrmFitProGlobalOptions)
                        GuiKit.Get<Button>(form, "FFGlbOpt_btnExit").PerformClick();
                    // A form type is added only when it differs from the last one, so repeated
                    // ticks on the same form count once.
                    if (seen.LastOrDefault() != form.GetType().Name)
                        seen.Add(form.GetType().Name);
                    // Trace: options (1), first-time page (2), settings page (3), options again
                    // (4); at that tick exit is pressed and true ends the calls.
                    return seen.Count == 4 && form is FrmFitProGlobalOptions;
                });
            }

            Assert.Equal(new[] { "FrmFitProGlobalOptions", "FrmRpCardFirstTime", "FrmRpCardSettings", "FrmFitProGlobalOptions" }, seen);
        }

        [Fact]
        public void DailyCheckSettings_StayOpenWhenTheChangesToKeepAreRefused()
        {
            // Opened directly with Show rather than from the menu, so the test keeps the form
            // after the exit click.
            using (MainWindowKit kit = new MainWindowKit())
            using (FrmFtDailyCheckTestSettings form = new FrmFtDailyCheckTestSettings())
            {
                form.Show();
                GuiKit.Pump();
                GuiKit.Get<TextBox>(form, "FFDlySet_txtBx1").Text = "5";
                // Not discarded: the entry is checked, refused, and left in the dialog to correct.
                List<string> asked = GuiKit.Answering(text => text == "Discard the changes?" ? DialogResult.No : DialogResult.OK,
                    () => GuiKit.Click(form, "FFDlySet_btnExit"));
                // Two messages: the discard question and the refusal of the entry.
                Assert.Equal(2, asked.Count);
                Assert.True(form.Visible);
                Assert.Equal("5", GuiKit.Get<TextBox>(form, "FFDlySet_txtBx1").Text);
            }
        }
    }

    public class AboutBoxTests
    {
        [Fact]
        public void Modules_ListsTheProgramsOwnFiles()
        {
            string modules = null;
            // Saved so the finally block can restore the runner's directory.
            string cwd = Environment.CurrentDirectory;
            // The program runs in its own folder (its Main sets it), where the list is read.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(FrmMainWindow).Assembly.Location);
            try
            {
                using (MainWindowKit kit = new MainWindowKit())
                {
                    kit.Click("MenuHelpAboutFitPro", form =>
                    {
                        // Setting modules to "" marks that the detail click has been posted, so it
                        // is posted only once.
                        if (form is FrmFitProAboutBox && modules == null)
                        {
                            modules = "";
                            form.BeginInvoke((MethodInvoker)GuiKit.Get<Button>(form, "ModuleDetailBtn").PerformClick);
                        }
                        else if (form.GetType().Name == "MessageBoxForm")
                        {
                            // The message box's text is read from its msgbox_text field and the
                            // box is closed with OK.
                            modules = GuiKit.Get<string>(form, "msgbox_text");
                            form.DialogResult = DialogResult.OK;
                        }
                        else if (form is FrmFitProAboutBox && modules != "")
                        {
                            GuiKit.Get<Button>(form, "FFAbout_BtnOK").PerformClick();
                            return true;
                        }
                        return false;
                    });
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }

            // Each listed module takes the form of four spaces, file name, comma, version,
            // newline.
            Assert.Contains("    FitPro.exe, 3.0.0.0\n", modules);
            Assert.Contains("    FitTestData.dll, 3.0.0.0\n", modules);
            Assert.Contains("    803xFTDriver.dll, 3.0.0.0\n", modules);
            Assert.DoesNotContain("VersionIdModule.dll", modules);
            Assert.DoesNotContain("xunit", modules);
        }
    }

    public class DatabaseMenuTests
    {
        [Theory]
        [InlineData("MenuDatabaseBackup", "Database &Backup...", typeof(DatabaseBackup))]
        [InlineData("MenuDatabaseRestore", "Database R&estore...", typeof(DatabaseRestore))]
        public void MenuItem_OpensItsDialog(string item, string text, Type dialog)
        {
            GuiKit.NewDatabase();
            Type opened = null;
            using (MainWindowKit kit = new MainWindowKit())
            {
                // Applies the strings of language 0 to the window's controls, which the skipped
                // start-up would otherwise do; the menu text check depends on it.
                kit.Main.translationManager.AddAndUpdateStrings(kit.Main, true, 0);
                Assert.Equal(text, GuiKit.Get<ToolStripMenuItem>(kit.Main, item).Text);
                kit.Click(item, form =>
                {
                    opened = form.GetType();
                    // Pressing button1 closes the dialog so the menu click returns.
                    GuiKit.Get<Button>(form, "button1").PerformClick();
                    return true;
                });
            }

            Assert.Equal(dialog, opened);
        }

        [Fact]
        public void FitTestEditor_ShowsTheSavedRecordWhenARenameMovesItInTheList()
        {
            DatabaseManager.DbInfo info;
            GuiKit.NewDatabase(out info);
            // The editor works on the current database, which an earlier test may have left elsewhere.
            Assert.True(DatabaseManager.SelectDatabase(info.Module, info.Name));
            IFitTestDatabase db = DatabaseManager.GetCurrentDatabase();
            List<ProtocolRecord> protocols;
            Assert.True(db.SearchProtocol(null, out protocols, null));
            // Two subjects, each with one fit test, so the editor list holds Adams and Brown.
            foreach (string last in new[] { "Adams", "Brown" })
            {
                Assert.True(db.AddNewTestSubjectRecord(GuiKit.Person(last, "Ann", last)));
                Assert.True(db.AddNewTestResultRecord(new FitTestDataRecord { TestDateTime = DateTime.Today, RetestDueDate = DateTime.Today.AddYears(1), TestOperator = "Op", MaskSize = "M",
                    Person = GuiKit.Person(last, "Ann", last), Mask = new MaskRecord { Manufacturer = "Acme", Model = "M1", Style = "Half", Description = "Acme M1", PassLevel = 100 }, Protocol = protocols[0] }));
            }
            using (MainWindowKit kit = new MainWindowKit())
            using (FrmDbFitTestTable form = new FrmDbFitTestTable())
            {
                form.Show();
                GuiKit.Pump();
                // Index 0 is Adams, first by last name.
                GuiKit.Get<ComboBox>(form, "FDFTtbl_CbxFittestList").SelectedIndex = 0;
                GuiKit.Get<TextBox>(form, "FDFTtbl_TbxLastName").Text = "Young";
                // AnsweringYes answers the save confirmation so the save goes through.
                GuiKit.AnsweringYes(() => GuiKit.Click(form, "FDFTtbl_BtnSave"));
                // The list is sorted by last name: Adams, now Young, moves behind Brown and stays shown.
                Assert.Equal("Young", GuiKit.Get<TextBox>(form, "FDFTtbl_TbxLastName").Text);
            }
        }
    }
}
