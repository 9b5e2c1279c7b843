/*
 * Shows and edits the program-wide FitPro settings: when fit tests are saved and printed
 * automatically, auto-termination, report and layout check boxes, warning and concentration
 * limits, and the UI language. The Load handler copies values from FPsetMgr.set into the controls
 * while LoadProcess is true, so the change handlers do not mark the form dirty. Any later user
 * edit sets AnyEntryChanged and enables Save. Save validates the three numeric boxes, then writes
 * everything back to FPsetMgr.set and ReportSettingsManager and stores both to their INI files.
 * Choosing a language updates the form's strings, the thread culture and a date and number format
 * preview at once; Exit puts the thread culture back to the stored language.
 */
using System;
using System.Text;
using System.Data;

using System.ComponentModel;
using System.Windows.Forms;

using FitTestData;
using FitTestReportModule;
using FitTestGUI;
using FitTestCommon;

using FitTestSettings;

using System.Threading;

namespace FitPro
{
    public partial class FrmFitProGlobalOptions : Form
    {
        /// <summary>
        /// Index of the language chosen in the combo box; Save writes it to LanguageCode, and Exit
        /// resets it to the stored code.
        /// </summary>
        public int LanguageIdx;
        /// <summary>
        /// Shared settings manager; its set object is read on load, written on Save and persisted
        /// by StoreAllValuesToINIfile.
        /// </summary>
        private FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();

        // Non-Localizable Constants
        private const int highConcentrationLowN99 = 8000;
        /// <summary>
        /// Inclusive upper bound for the N99 limit; the range check rejects only values strictly
        /// outside 8000..200000.
        /// </summary>
        private const int highConcentrationHighN99 = 200000;
        /// <summary>
        /// N95 bounds are one tenth of the N99 bounds: 800..20000 inclusive.
        /// </summary>
        private const int highConcentrationLowN95 = 800;
        /// <summary>
        /// The N95 text box has MaxLength 6 and the N99 box 7, so typed digits always fit in an
        /// Int32 before these bounds are checked.
        /// </summary>
        private const int highConcentrationHighN95 = 20000;

        // Localizable Constants
        private const string NumberRangeError = "NUMBER_RANGE_ERROR";

        // Private members
        private bool AnyEntryChanged = false;
        /// <summary>
        /// True while Load fills the controls; every change handler checks it so programmatic
        /// changes never enable Save.
        /// </summary>
        private bool LoadProcess = false;
        /// <summary>
        /// Culture of the stored language, built once in Load and used only to parse the two
        /// concentration limits.
        /// </summary>
        private IFormatProvider ciNumFormat;	// For Numeric Format

        /// <summary>
        /// Raised after the user confirms a different database, so that listeners can react to the
        /// new selection.
        /// </summary>
        public event EventHandler<EventArgs> DatabaseSelectionChanged;

        public FrmFitProGlobalOptions()
        {
            // The check boxes are seeded from the report settings here, but Load later overwrites
            // them from FPsetMgr.set.
            InitializeComponent();

            ReportSettingsManager rp = ReportSettingsManager.instance;
            FFGlbOpt_ChkShowSign.Checked = rp.m_bShowSig;
            FFGlbOpt_ChkShowCard.Checked = rp.m_bShowCard;

            // These check box changes fire the change handlers while LoadProcess is still false,
            // so the dirty flag and Save button are cleared again afterwards.
            AnyEntryChanged = false;
            FFGlbOpt_btnSave.Enabled = false;
        }
        // Control Load Events
		/// <summary>
        /// Populate control values from the settings and apply localized resource strings to controls
        /// </summary>
        private void FrmFitProGlobalOptions_Load(object sender, EventArgs e)
        {
            // Must be set before any control value changes below, or each change would mark the
            // form as edited.
            LoadProcess = true;
            stringDBManager1.CaseSensitive = true;
            // Registers this form's controls with the string manager so that UpdateStrings can
            // translate their text later.
            stringDBManager1.Add(this);

            LanguageIdx = FPsetMgr.set.LanguageCode;
            string culture = stringDBManager1.GetLocaleString(LanguageIdx);
            // Culture of the stored language, kept for parsing the concentration limits in the
            // validators.
            ciNumFormat = new System.Globalization.CultureInfo(culture);

            // Fills the combo box in index order, so a combo index and a language index always
            // match.
            for (int index = 0; index < stringDBManager1.GetNumLanguages(); index++)
            {
                FFGlbOpt_CbxLangChoice.Items.Add(stringDBManager1.GetLanguageNameByIndex(index));
            }

            FFGlbOpt_grpBx3.Text = stringDBManager1.GetString("Format");

            ReportSettingsManager rp = ReportSettingsManager.instance;
            FFGlbOpt_ChkShowSign.Checked = rp.m_bShowSig;
            FFGlbOpt_ChkShowCard.Checked = rp.m_bShowCard;
            // Any value other than SAVE_ALL or SAVE_NONE falls through to the passed-only radio
            // button.
            if (FPsetMgr.set.AutoSaveOption == FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL)
            {
                FFGlbOpt_RbtSaveAllFitTests.Checked = true;
            }
            else if (FPsetMgr.set.AutoSaveOption == FitProConstants.TY_SAVE_OPTIONS.SAVE_NONE)
            {
                FFGlbOpt_RbtSaveDoNotSave.Checked = true;
            }
            else
            {
                FFGlbOpt_RbtSavePassedFittestsOnly.Checked = true;
            }

            // Any value other than PRINT_NONE or PRINT_ALL selects the passed-only print button.
            if (FPsetMgr.set.AutoRPPrintOption == FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE)
            {
                FFGlbOpt_RbtPrintDoNotPrint.Checked = true;
            }
            else if (FPsetMgr.set.AutoRPPrintOption == FitProConstants.TY_PRINT_OPTIONS.PRINT_ALL)
            {
                // This radio button is hidden and disabled in the designer, but it can still be
                // checked here when the stored option is PRINT_ALL.
                FFGlbOpt_RbtPrintAllFitTests.Checked = true;
            }
            else
            {
                FFGlbOpt_RbtPrintPassedFitTestsOnly.Checked = true;
            }

            // Set directly, because the do-not-print handler runs only when that button's state
            // actually changes, which does not happen when another button is selected.
            if (FFGlbOpt_RbtPrintDoNotPrint.Checked == true)
                FFGlbOpt_PrintCopyNum.Enabled = false;
            else
                FFGlbOpt_PrintCopyNum.Enabled = true;

            FFGlbOpt_ChkFailedOverall.Checked = FPsetMgr.set.TerminateOnFailOvFF;
            // These settings values replace the report-settings values assigned a few lines above,
            // so FPsetMgr.set decides the final state of both check boxes.
            FFGlbOpt_ChkShowSign.Checked = FPsetMgr.set.ShowRPSignatureLine;
            FFGlbOpt_ChkShowCard.Checked = FPsetMgr.set.ShowRPCard;
            FFGlbOpt_ChkHideIDnumber.Checked = FPsetMgr.set.HideIDnumber;
            FFGlbOpt_ChkHorizontalLayout.Checked = FPsetMgr.set.UseHorizontalFitTestLayout;
            FFGlbOpt_ChkWarnFitFactorAbove.Checked = FPsetMgr.set.SuspectFF;
            FFGlbOpt_TbxFFValWarn.Text = FPsetMgr.set.SuspectFFlevel.ToString();
            FFGlbOpt_TbxHighConcLimit.Text = FPsetMgr.set.HighConcentrationLimitN99.ToString();
            FFGlbOpt_TbxHighConcLimitN95.Text = FPsetMgr.set.HighConcentrationLimitN95.ToString();
            
            // The control's range is 1..9, so a stored copy count outside that range would throw
            // when assigned here.
            FFGlbOpt_PrintCopyNum.Value = Convert.ToDecimal(FPsetMgr.set.AutoPrintCopies);

            // Clears any dirty state left by the constructor or events before the user has touched
            // anything.
            AnyEntryChanged = false;
            FFGlbOpt_btnSave.Enabled = false;

            // Setting SelectedIndex fires the combo handler while LoadProcess is still true, which
            // translates the form and fills the format preview without enabling Save; an
            // out-of-range stored index leaves nothing selected.
            if (LanguageIdx >= 0 &&
                LanguageIdx < FFGlbOpt_CbxLangChoice.Items.Count)
                FFGlbOpt_CbxLangChoice.SelectedIndex = LanguageIdx;

            this.LoadProcess = false;
        }
        // Control Events
        private void FFGlbOpt_btnChangeDB_Click(object sender, EventArgs e)
        {
            // The selector dialog makes the change itself; on OK the current database from
            // DatabaseManager is copied into the in-memory settings.
            DatabaseSelector dbSelector = new DatabaseSelector(true);
            if (dbSelector.ShowDialog() == DialogResult.OK)
            {
                FPsetMgr.set.ActiveDbName = FitTestData.DatabaseManager.CurrentDatabaseInfo.Name;
                FPsetMgr.set.ActiveDbModuleName = FitTestData.DatabaseManager.CurrentDatabaseInfo.Module;

                // Only subscribers are notified; the form's dirty flag is left unchanged.
                if (this.DatabaseSelectionChanged != null)
                {
                    this.DatabaseSelectionChanged(this, new EventArgs());
                }
                // Display confirmation message
                MessageBox.Show(this, String.Format("{0} {1}", FPsetMgr.set.ActiveDbName, stringDBManager1.GetString("Selected")),
                            " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Shows the two card dialogs one after the other, each modal, with the second opening only
        /// after the first is closed.
        /// </summary>
        private void FFGlbOpt_btnFTCardOptions_Click(object sender, EventArgs e)
        {
            FrmRpCardFirstTime frpCardSet = new FrmRpCardFirstTime();
            frpCardSet.ShowDialog();

            // and allow user to change card later
            FrmRpCardSettings frpCardSet2 = new FrmRpCardSettings();
            frpCardSet2.ShowDialog();
        }
        private void FFGlbOpt_btnUserConfig_Click(object sender, EventArgs e)
        {
            // The configuration dialog works on whichever database is current at the time of the
            // click.
            CustomFieldConfig universalConfig = new CustomFieldConfig(DatabaseManager.GetCurrentDatabase());
            universalConfig.ShowDialog();
        }
        /// <summary>
        /// Same dirty-flag pattern used by the other change handlers.
        /// </summary>
        private void FFGlbOpt_chkBx2_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }
        /// <summary>
        /// Validators run in this order and stop at the first failure, putting focus on the
        /// offending box; nothing is written unless all three pass.
        /// </summary>
        private void FFGlbOpt_btnSave_Click(object sender, EventArgs e)
        {
            if (ValidateFitFactorWarningLevel() == false)
            {
                FFGlbOpt_TbxFFValWarn.Focus();
                return;
            }
            if (ValidateHighConcLimit() == false)
            {
                FFGlbOpt_TbxHighConcLimit.Focus();
                return;
            }
            if (ValidateHighConcLimitN95() == false)
            {
                FFGlbOpt_TbxHighConcLimitN95.Focus();
                return;
            }

            // Report settings are written and stored to their own INI file before the main
            // settings are updated.
            ReportSettingsManager rp = ReportSettingsManager.instance;
            rp.m_bShowSig = FFGlbOpt_ChkShowSign.Checked;
            rp.m_bShowCard = FFGlbOpt_ChkShowCard.Checked;
            rp.StoreAllValuesToReportINIfile();

            // LanguageIdx holds the combo box's last selection, which may differ from the language
            // stored at load.
            FPsetMgr.set.LanguageCode = LanguageIdx;

            // Mirrors Load: when neither all nor none is checked, the passed-only option is saved.
            if (FFGlbOpt_RbtSaveAllFitTests.Checked)
            {
                FPsetMgr.set.AutoSaveOption = FitProConstants.TY_SAVE_OPTIONS.SAVE_ALL;
            }
            else if (FFGlbOpt_RbtSaveDoNotSave.Checked)
            {
                FPsetMgr.set.AutoSaveOption = FitProConstants.TY_SAVE_OPTIONS.SAVE_NONE;
            }
            else
            {
                FPsetMgr.set.AutoSaveOption = FitProConstants.TY_SAVE_OPTIONS.SAVE_PASSED;
            }

            // When neither passed-only nor all is checked, PRINT_NONE is saved.
            if (FFGlbOpt_RbtPrintPassedFitTestsOnly.Checked)
            {
                FPsetMgr.set.AutoRPPrintOption = FitProConstants.TY_PRINT_OPTIONS.PRINT_PASSED;
            }
            else if (FFGlbOpt_RbtPrintAllFitTests.Checked)
            {
                FPsetMgr.set.AutoRPPrintOption = FitProConstants.TY_PRINT_OPTIONS.PRINT_ALL;
            }
            else
            {
                FPsetMgr.set.AutoRPPrintOption = FitProConstants.TY_PRINT_OPTIONS.PRINT_NONE;
            }

            // The copy count control's range of 1..9 keeps this Int16 conversion in range.
            FPsetMgr.set.AutoPrintCopies = Convert.ToInt16(FFGlbOpt_PrintCopyNum.Value);
            FPsetMgr.set.TerminateOnFailOvFF = FFGlbOpt_ChkFailedOverall.Checked;
            FPsetMgr.set.SuspectFF = FFGlbOpt_ChkWarnFitFactorAbove.Checked;
            // These three texts have already passed the range checks above.
            FPsetMgr.set.SuspectFFlevel = Convert.ToInt32(FFGlbOpt_TbxFFValWarn.Text);
            FPsetMgr.set.HighConcentrationLimitN99 = Convert.ToInt32(FFGlbOpt_TbxHighConcLimit.Text);
            FPsetMgr.set.HighConcentrationLimitN95 = Convert.ToInt32(FFGlbOpt_TbxHighConcLimitN95.Text);
            FPsetMgr.set.ShowRPSignatureLine = FFGlbOpt_ChkShowSign.Checked;
            FPsetMgr.set.ShowRPCard = FFGlbOpt_ChkShowCard.Checked;
            FPsetMgr.set.HideIDnumber = FFGlbOpt_ChkHideIDnumber.Checked;
            FPsetMgr.set.UseHorizontalFitTestLayout = FFGlbOpt_ChkHorizontalLayout.Checked;

            // Persists every field of FPsetMgr.set, including the database name and module set by
            // the database button.
            FPsetMgr.StoreAllValuesToINIfile();

            // After a successful save, Exit closes without asking for confirmation.
            AnyEntryChanged = false;
            FFGlbOpt_btnSave.Enabled = false;
        }
        private void FFGlbOpt_RbtSaveAllFitTests_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }
        private void FFGlbOpt_RbtSavePassedFittestsOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }
        private void FFGlbOpt_RbtSaveDoNotSave_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }

        private void FFGlbOpt_RbtPrintAllFitTests_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }

        private void FFGlbOpt_RbtPrintPassedFitTestsOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }
        /// <summary>
        /// Unlike the other handlers, this one updates the copy count enable state even during
        /// load, since the copy count only matters when printing is on.
        /// </summary>
        private void FFGlbOpt_RbtPrintDoNotPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (FFGlbOpt_RbtPrintDoNotPrint.Checked == true)
                FFGlbOpt_PrintCopyNum.Enabled = false;
            else
                FFGlbOpt_PrintCopyNum.Enabled = true;

            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }
        /// <summary>
        /// Shared by the horizontal-layout check box.
        /// </summary>
        private void GlobalOptionChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }
        private void FFGlbOpt_PrintCopyNum_ValueChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Shared by the signature-line and show-card check boxes.
        /// </summary>
        private void FFGlbOpt_ChkShowSign_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }

        private void FFGlbOpt_ChkWarnFitFactorAbove_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }

        private void FFGlbOpt_ChkHideIDnumber_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }

        private void FFGlbOpt_ChkFailedOverall_CheckedChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }

        private void FFGlbOpt_TbxFFValWarn_TextChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }
        /// <summary>
        /// Runs both for user choices and for the SelectedIndex set in Load; only the dirty flag
        /// depends on LoadProcess, and the language switch always happens.
        /// </summary>
        private void FFGlbOpt_CbxLangChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }

            // SelectedIndex is -1 when nothing is selected; the next check then falls back to
            // language index 0 in the string manager.
            LanguageIdx = FFGlbOpt_CbxLangChoice.SelectedIndex;

            if (LanguageIdx >= 0 && LanguageIdx < stringDBManager1.GetNumLanguages())
                stringDBManager1.SetCurrentLanguageByIndex(LanguageIdx);
            else
                stringDBManager1.SetCurrentLanguageByIndex(0);

            // Re-translates every control registered in Load into the chosen language.
            stringDBManager1.UpdateStrings();
            // Changing the thread culture makes the time and number preview below follow the
            // chosen locale; Exit restores it from the stored settings.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(stringDBManager1.GetLocaleString(LanguageIdx));

            labelTime.Text = DateTime.Now.ToString();
            System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.CultureInfo(stringDBManager1.GetLocaleString(LanguageIdx), false).DateTimeFormat;
            // Shows the chosen culture's short date pattern followed by its long time pattern,
            // next to the sample time.
            label3.Text = dtfi.ShortDatePattern + " " + dtfi.LongTimePattern;

            Double d = 123456789.1234;
            // The "n" format uses the culture just set, e.g. under en-US it gives 123,456,789.12
            // with two decimals.
            labelNumber.Text = d.ToString("n"); //test number 

            // Fixed pattern strings for indexes 0 to 4 describing the group and decimal
            // separators; any other index uses the comma-grouped, dot-decimal pattern.
            if (LanguageIdx == 0)
            {
                label4.Text = "xxx,xxx,xxx.xxx";
            }
            else if (LanguageIdx == 1)
            {
                label4.Text = "xxx.xxx.xxx,xxx";
            }
            else if (LanguageIdx == 2)
            {
                label4.Text = "xxx xxx xxx,xxx";
            }
            else if (LanguageIdx == 3)
            {
                label4.Text = "xxx.xxx.xxx,xxx";
            }
            else if (LanguageIdx == 4)
            {
                label4.Text = "xxx xxx xxx,xxx";
            }
            else
            {
                label4.Text = "xxx,xxx,xxx.xxx";
            }

        }

        private void FFGlbOpt_btnExit_Click(object sender, EventArgs e)
        {
            // Answering No keeps the form open with the unsaved edits intact.
            if (AnyEntryChanged == true)
            {
                DialogResult dlgRes;
                dlgRes = MessageBox.Show(stringDBManager1.GetString(21),
                                        "FitPro",
                                        MessageBoxButtons.YesNo);
                if (dlgRes == DialogResult.No)
                    return;
            }

            // Discards any language preview and returns the thread culture to the stored language
            // before closing.
            LanguageIdx = FPsetMgr.set.LanguageCode;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(
                                                stringDBManager1.GetLocaleString(FPsetMgr.set.LanguageCode));

            this.Close();
        }

        private void FFGlbOpt_TbxHighConcLimit_TextChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }


        /////
        // Validate range of HighConcentrationLimit.
        private bool ValidateHighConcLimit()
        {
            bool valid = true;

            // Convert.ToInt32 throws FormatException for empty or non-numeric text, which is
            // treated as invalid; e.g. "7999" fails the low check and "200001" the high check.
            try
            {
                if (Convert.ToInt32(FFGlbOpt_TbxHighConcLimit.Text, ciNumFormat) < highConcentrationLowN99)
                {
                    valid = false;
                }
                if (Convert.ToInt32(FFGlbOpt_TbxHighConcLimit.Text, ciNumFormat) > highConcentrationHighN99)
                {
                    valid = false;
                }
            }
            catch (FormatException)   // Non-Numeric Character
            {
                valid = false;
            }

            if (!valid)
            {
                // Message format is quoted "N99" plus the label text, a newline, the translated
                // range error, then "8000~200000".
                string msg = string.Format("\"N99 {0}\"\n{1} {2}~{3}",
                                            this.N99HighConcntrationLabel.Text,
                                            stringDBManager1.GetString(NumberRangeError),
                                            highConcentrationLowN99,
                                            highConcentrationHighN99);
                MessageBox.Show(
                    msg,
                    stringDBManager1.GetString("Error"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            // Returns false after the user has been shown the error, so callers only need to move
            // the focus.
            return valid;
        }

        private void FFGlbOpt_TbxHighConcLimitN95_TextChanged(object sender, EventArgs e)
        {
            if (LoadProcess == false)
            {
                AnyEntryChanged = true;
                FFGlbOpt_btnSave.Enabled = true;
            }
        }


        ////Validate range of HighConcentrationLimit.
        private bool ValidateHighConcLimitN95()
        {
            bool valid = true;

            try
            {
                // Same rules as the N99 check with 800..20000; empty text also throws
                // FormatException and is reported as invalid.
                if (Convert.ToInt32(FFGlbOpt_TbxHighConcLimitN95.Text, ciNumFormat) < highConcentrationLowN95)
                {
                    valid = false;
                }
                if (Convert.ToInt32(FFGlbOpt_TbxHighConcLimitN95.Text, ciNumFormat) > highConcentrationHighN95)
                {
                    valid = false;
                }
            }
            catch (FormatException)   // Non-Numeric Character
            {
                valid = false;
            }

            if (!valid)
            {
                // The message has the same layout as the N99 message, with the N95 label and
                // bounds.
                string msg = string.Format("\"N95 {0}\"\n{1} {2}~{3}",
                                            this.N95HighConcntrationLabel.Text,
                                            stringDBManager1.GetString(NumberRangeError),
                                            highConcentrationLowN95,
                                            highConcentrationHighN95);
                MessageBox.Show(
                    msg,
                    stringDBManager1.GetString("Error"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return valid;
        }

        private void FFGlbOpt_TbxHighConcLimit_KeyDown(object sender, KeyEventArgs e)
        {
            // Return only validates and reports; it does not save.
            if (!LoadProcess && e.KeyCode == Keys.Return)    // if not loading and Return key 
            {
                if (ValidateHighConcLimit() == false)
                {
                    FFGlbOpt_TbxHighConcLimit.Focus();
                }
            }
        }

        private void FFGlbOpt_TbxHighConcLimitN95_KeyDown(object sender, KeyEventArgs e)
        {
            if (!LoadProcess && e.KeyCode == Keys.Return)    // if not loading and Return key 
            {
                if (ValidateHighConcLimitN95() == false)
                {
                    FFGlbOpt_TbxHighConcLimitN95.Focus();
                }
            }
        }

        private bool ValidateFitFactorWarningLevel()
        {
            // Inclusive range: 100 up to the maximum displayable pass level.
            int MIN = 100;
            int MAX = FitProConstants.MAX_DISP_FF_PASSLVL;
            int num = 0;

            bool isValid = true;

            // TryParse uses the current thread culture and fails on empty, non-numeric or
            // overflowing text; e.g. "50" parses but fails the minimum.
            if (int.TryParse(FFGlbOpt_TbxFFValWarn.Text, out num) == false
                || num < MIN || num > MAX)
            {
                isValid = false;
                // The message shows the warning check box text with "...", then the translated
                // range error and the MIN~MAX range.
                var msg = string.Format("\"{0}...\"\n{2} {3}~{4}",
                                        FFGlbOpt_ChkWarnFitFactorAbove.Text,
                                        FFGlbOpt_TbxFFValWarn.Text,
                                        stringDBManager1.GetString(NumberRangeError),
                                        MIN, MAX);
                MessageBox.Show(
                    msg,
                    stringDBManager1.GetString("Error"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return isValid;
        }

    }
}
