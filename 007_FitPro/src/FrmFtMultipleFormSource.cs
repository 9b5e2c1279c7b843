/*
 * Hosts a FitTestGlobalControl that fills the fit test dashboard window. The constructor turns the
 * stored save and print settings into FitProGlobalOptionParameters and creates the control with
 * them and the two high-concentration limits. Load subscribes to the control's events, activates
 * it and sizes the window to it. Closing is a handshake: while doNotAllowClose is true,
 * OnFormClosing cancels the close and asks the control to exit. The control answers with
 * CloseRequested or ProtocolError, whose handlers clear the flag, detach from the control and
 * close again. Print requests from the control are passed to ReportPrintingAndSetup.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FitTestSettings;
using FitTestGUI;
using FitTestData;
using PortaCountModule;
using PortaCountIF;
using TranslationConnector;

namespace FitPro
{
    public partial class FrmFtMultiple : Form
    {
        FitTestGlobalControl fitTestGlobalCtl = null;
        /// <summary>
        /// Set from AutoPrintCopies in the constructor, the same value given to the control's
        /// options.
        /// </summary>
        private short _printCopies;

        public short PrintCopies
        {
            get { return _printCopies; }
            set { _printCopies = value; }
        }
        public  FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();

        /// <summary>
        /// Stays true until one of the control's exit events clears it; while true, every close
        /// attempt is cancelled and turned into an exit request to the control.
        /// </summary>
        bool doNotAllowClose = true;

        public FrmFtMultiple()
        {
            InitializeComponent();

            FitProSettingsManager fitProSettingsManager = FitProSettingsManager.instance;
            // X holds the N95 limit and Y the N99 limit; the same two values also go into option
            // below.
            Point ptHiConcentrationLimit = new Point(fitProSettingsManager.set.HighConcentrationLimitN95,
                                                     fitProSettingsManager.set.HighConcentrationLimitN99);
            FitProGlobalOptionParameters option = new FitProGlobalOptionParameters();

            // Each save mode sets exactly one of the three flags and clears the other two; an
            // unrecognised value falls back to saving passed tests only.
            switch (FPsetMgr.set.AutoSaveOption)
            {
                case FitTestData.FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL:
                    option.SaveAll = true;
                    option.SavePassed = !option.SaveAll;
                    option.SaveNone = !option.SaveAll;
                    break;

                case FitTestData.FitProConstants.TY_SAVE_OPTIONS.SAVE_PASSED:
                    option.SavePassed = true;
                    option.SaveAll = !option.SavePassed;
                    option.SaveNone = !option.SavePassed;
                    break;

                case FitTestData.FitProConstants.TY_SAVE_OPTIONS.SAVE_NONE:
                    option.SaveNone = true;
                    option.SavePassed = !option.SaveNone;
                    option.SaveAll = !option.SaveNone;
                    break;

                default:
                    // Make a valid assumption if there is a problem
                    option.SavePassed = true;
                    option.SaveAll = !option.SavePassed;
                    option.SaveNone = !option.SavePassed;
                    break;
            }

            // Same scheme for printing, but an unrecognised value falls back to printing nothing.
            switch (FPsetMgr.set.AutoRPPrintOption)
            {
                case FitTestData.FitProConstants.TY_PRINT_OPTIONS.PRINT_ALL:
                    option.PrintAll = true;
                    option.PrintPassed = !option.PrintAll;
                    option.PrintNone = !option.PrintAll;
                    break;

                case FitTestData.FitProConstants.TY_PRINT_OPTIONS.PRINT_PASSED:
                    option.PrintPassed = true;
                    option.PrintAll = !option.PrintPassed;
                    option.PrintNone = !option.PrintPassed;
                    break;

                case FitTestData.FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE:
                    option.PrintNone = true;
                    option.PrintPassed = !option.PrintNone;
                    option.PrintAll = !option.PrintNone;
                    break;

                default:
                    // Make a valid assumption if there is a problem
                    option.PrintNone = true;
                    option.PrintPassed = !option.PrintNone;
                    option.PrintAll = !option.PrintNone;
                    break;
            }

            option.PrintCopies = FPsetMgr.set.AutoPrintCopies;
            _printCopies = option.PrintCopies; 
            
            option.TerminateOnFailOvFF = FPsetMgr.set.TerminateOnFailOvFF;
            option.SuspectFF = FPsetMgr.set.SuspectFF;
            option.SuspectFFlevel = FPsetMgr.set.SuspectFFlevel;
            option.ShowRPSignatureLine = FPsetMgr.set.ShowRPSignatureLine;
            option.ShowRPCard = FPsetMgr.set.ShowRPCard;
            option.HideIDnumber = FPsetMgr.set.HideIDnumber;
            option.UseHorizontalFitTestLayout = FPsetMgr.set.UseHorizontalFitTestLayout;
            option.HighConcLimit = FPsetMgr.set.HighConcentrationLimitN99;
            option.HighConcLimitN95 = FPsetMgr.set.HighConcentrationLimitN95;
            option.PrintOneCard = FPsetMgr.set.AutoCardPrintOption;

            // Protocol changes are switched off for this dashboard.
            option.AllowProtocolChange = false; 

            fitTestGlobalCtl = new FitTestGlobalControl(PortaCountManager.Instance,
                                                        DatabaseManager.GetCurrentDatabase(),
                                                        ptHiConcentrationLimit, false, option);

            fitTestGlobalCtl.Parent = this;
            Controls.Add(fitTestGlobalCtl);
            fitTestGlobalCtl.Dock = DockStyle.Fill;

            // The title comes from translating the key, replacing the designer's text.
            this.Text = "FIT_TEST_DASHBOARD".Translate();
        }


        private void FrmFtMultiple_Load(object sender, EventArgs e)
        {
            fitTestGlobalCtl.TranslateForm();
            fitTestGlobalCtl.ProtocolError += new EventHandler<EventArgs>(fitTestGlobalCtl_ProtocolError);
            fitTestGlobalCtl.Activate();
            fitTestGlobalCtl.FitTestReportPrintEvent += new EventHandler<PrintFitTestReportEventArgs>(fitTestGlobalCtl_FitTestReportPrintEvent);
            fitTestGlobalCtl.CloseRequested += new EventHandler<EventArgs>(fitTestGlobalCtl_CloseRequested);

            // Size form to fit control.
            this.SuspendLayout();
            // Outer minus client height is the title bar and borders, added so the control's
            // heights fit the client area. Example: Height 700 with client height 661 gives 39; an
            // OptimalHeight of 800 on a 1040-pixel working area gives Height min(839, 1040) = 839
            // and Top (1040 - 839) / 2 = 100.
            int formDiffHeight = this.Height - ClientRectangle.Height;
            // The minimum width is the width at load, so the window can grow wider but never
            // narrower.
            this.MinimumSize = new Size(this.Size.Width, fitTestGlobalCtl.MinimumHeight + formDiffHeight);

            int screenHeight = Screen.FromControl(this).WorkingArea.Height;
            // Capped at the working-area height; at the cap, Top becomes 0 and the scrolling set
            // up below covers the rest of the control.
            this.Height = Math.Min(fitTestGlobalCtl.OptimalHeight + formDiffHeight, screenHeight);
            this.Top = Math.Max(0, (screenHeight - this.Height) / 2);
                       
            this.AutoScroll = true;
            this.AutoScrollMargin = new Size(0, 0);
            // Scrollbars appear once the client area is smaller than the control's minimum width
            // or minimum height.
            this.AutoScrollMinSize = new Size(fitTestGlobalCtl.MinimumSize.Width, fitTestGlobalCtl.MinimumHeight);
            this.ResumeLayout();
            this.Activate();
        }

        void fitTestGlobalCtl_ProtocolError(object sender, EventArgs e)
        {
            // The flag is cleared before Close so that OnFormClosing lets this close through; a
            // caller showing the form modally gets Abort.
            doNotAllowClose = false;
            DialogResult = DialogResult.Abort;

            // The control is deactivated and all three handlers are removed before closing, so the
            // control raises no further events into this form.
            fitTestGlobalCtl.Deactivate();
            fitTestGlobalCtl.FitTestReportPrintEvent -= fitTestGlobalCtl_FitTestReportPrintEvent;
            fitTestGlobalCtl.CloseRequested -= fitTestGlobalCtl_CloseRequested;
            fitTestGlobalCtl.ProtocolError -= fitTestGlobalCtl_ProtocolError;

            Close();
        }


        void fitTestGlobalCtl_CloseRequested(object sender, EventArgs e)
        {
            // Normal end with result OK. Unlike the protocol error path, this saves the selected
            // protocol name as the default and writes all settings to the INI file before closing.
            doNotAllowClose = false;
            DialogResult = DialogResult.OK;
         
            fitTestGlobalCtl.Deactivate();
            fitTestGlobalCtl.FitTestReportPrintEvent -= fitTestGlobalCtl_FitTestReportPrintEvent;
            fitTestGlobalCtl.CloseRequested -= fitTestGlobalCtl_CloseRequested;
            fitTestGlobalCtl.ProtocolError -= fitTestGlobalCtl_ProtocolError;

            FPsetMgr.set.DefaultProtName = DatabaseManager.GetCurrentDatabase().SelectedProtocolName;
            FPsetMgr.StoreAllValuesToINIfile();

            Close();
        }


        void fitTestGlobalCtl_FitTestReportPrintEvent(object sender, PrintFitTestReportEventArgs e)
        {
            FitProSettingsManager fpMgr = FitProSettingsManager.instance;
            // PrintOneCard prints the record card; otherwise the full report is printed, with the
            // last argument true when the print was not started manually.
            if (e.PrintOneCard)
                 ReportPrintingAndSetup.PrintFitTestRecordRecordCard(e.FitTest, false);
            else
                ReportPrintingAndSetup.PrintFitTestRecordReport(e.FitTest, false, !e.ManualPrint);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Cancelling each close while the flag is set sends the window's close button through
            // the control's own exit path instead.
            e.Cancel = doNotAllowClose;

            if (doNotAllowClose)
            {
                // BeginInvoke queues RequestExit to run after this closing event has returned, so
                // the control's answer, which calls Close again, does not run inside
                // OnFormClosing.
                fitTestGlobalCtl.BeginInvoke((MethodInvoker)(() =>
                    {
                        fitTestGlobalCtl.RequestExit();
                    }));
            }
                        
            base.OnFormClosing(e);
        }
    }
}
