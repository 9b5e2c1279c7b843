/*
 * Provides a dialog for browsing, editing, printing and deleting saved fit test records held by
 * the current fit test database. All records are loaded into the top combo box, whose display text
 * and sort order follow the sort selector. Picking an entry routes through UpdateRecord, which
 * asks before discarding unsaved edits and then fills the form and the exercise grid from the
 * chosen record. The LoadProcess flag makes selection changes made by the code itself bypass that
 * routine, and AnyEntryChanged, set by every edit handler, decides when to ask. Save, print and
 * report all build their record with GetUpdatedRecord, a copy of the selection with the on-screen
 * values laid over it. On exit the identity of the shown record is written to the settings so the
 * list can open on it again next time.
 */
namespace FitPro
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using System.Text.RegularExpressions;
    using TranslationConnector;
    using System.Globalization;



    public partial class FrmDbFitTestTable : Form
    {

        /// <summary>
        /// Shared settings object; it supplies the language code for translation and the saved
        /// record identity that Exit writes and SelectedRecordsIndex reads back.
        /// </summary>
        public FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();
        /// <summary>
        /// Regular expression character class matching any one of &lt;, &gt; or &amp;;
        /// IsAnyIllegalChr and RemoveIllegalChr both use it on the editable fields.
        /// </summary>
        private const string filter = @"[\<\>\&]";
        /// <summary>
        /// Read when the form is constructed, so the first form in the application's open-forms
        /// list must be a FrmMainWindow or the cast throws.
        /// </summary>
        private FrmMainWindow refPtr = (FrmMainWindow)System.Windows.Forms.Application.OpenForms[0];
        private bool m_bPrintingCard = false;
        /// <summary>
        /// Default printer name read from the report settings during Load.
        /// </summary>
        private string m_strPrevPrinter;
        private int RespiratorID = -1;
        private int protID = -1;
        private System.Windows.Forms.PrintDialog m_PrintDlg;
        private string m_strIEVersion;
        private string OriginalFtListName = string.Empty;
        private string FITTEST_TBL_NAME = FitTestData.FitProConstants.FT_TBLNAME[0];
        private string FT_FITTEST_TBL_NAME = FitTestData.FitProConstants.FT_TBLNAME[0];
        /// <summary>
        /// Grid height taken right after InitializeComponent, before any code resizes the grid.
        /// </summary>
        private int gridOriginalHeight;
        /// <summary>
        /// Set by the apply-labels button and cleared whenever a record is loaded, saved or
        /// deleted.
        /// </summary>
        private bool LabelsUpdated = false;
        /// <summary>
        /// The four current custom label names come from the database's label configuration during
        /// Load; they stay null if that read fails, and the apply-labels button copies them onto
        /// the labels.
        /// </summary>
        private string currentCustomLabel1;
        private string currentCustomLabel2;
        private string currentCustomLabel3;
        private string currentCustomLabel4;
        private FitTestData.IFitTestDatabase database;
        /// <summary>
        /// True once any field has been edited since the last load, save or delete;
        /// ConfirmDiscardChanges asks before dropping edits only when it is set.
        /// </summary>
        private bool AnyEntryChanged;
        /// <summary>
        /// While true, UpdateRecord and RemoveComma return at once, so selection and text changes
        /// made by the code itself do not prompt or alter fields.
        /// </summary>
        private bool LoadProcess;
        /// <summary>
        /// Record the form is showing and that Save replaces in the database; null when nothing is
        /// selected, and every action button checks it first.
        /// </summary>
        private FitTestData.FitTestDataRecord selectedFitTestDataRecord;
        private string FTperLN;
        private string FTperFN;
        private string FTperID;
        private string FTtestdate;
        private string FTrespName;



        /// <summary>
        /// Captures the designer height of the grid, translates the designer sort items in place
        /// and selects the first one, then gets the database that every later query, update and
        /// delete goes through.
        /// </summary>
        public FrmDbFitTestTable()
        {
            InitializeComponent();
            gridOriginalHeight = ExerciseResults.Height;
            ExerciseResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;

            for (int i = 0; i < fitTestSortSelection.Items.Count; i++)
            {
                fitTestSortSelection.Items[i] = stringDBManager1.GetString(fitTestSortSelection.Items[i].ToString());
            }

            // Setting the index fires the sort handler, which sets the list's display member
            // before any records are added.
            fitTestSortSelection.SelectedIndex = 0;
            database = FitTestData.DatabaseManager.GetCurrentDatabase();
        }

        #region getter/setter
        /// <summary>
        /// Used when the form only shows results: delete, report and card printing are hidden as
        /// well as disabled. EnableButtons can enable them again later but does not show them.
        /// </summary>
        public void HideButtonsForViewResults()
        {
            FDFTtbl_BtnDelete.Hide();
            FDFTtbl_BtnDelete.Enabled = false;
            FDFTtbl_BtnReport.Hide();
            FDFTtbl_BtnReport.Enabled = false;
            FDFTtbl_LbPrint.Hide();
            FDFTtbl_LbPrint.Enabled = false;
        }

        /// <summary>
        /// Turns the record action buttons and both date pickers on or off together; called with
        /// false when no record is selected and with true after a record is loaded.
        /// </summary>
        public void EnableButtons(bool enTrue)
        {
            FDFTtbl_BtnDelete.Enabled = enTrue;
            FDFTtbl_BtnSave.Enabled = enTrue;
            UpdateLabelsButton.Enabled = enTrue;
            FDFTtbl_BtnReport.Enabled = enTrue;
            FDFTtbl_LbPrint.Enabled = enTrue;
            FDFTtbl_BtnProtocol.Enabled = enTrue;
            FDFTtbl_BtnResp.Enabled = enTrue;

            TestDatePicker.Enabled = enTrue;
            DueDatePicker.Enabled = enTrue;
        }
        #endregion

        /// <summary>
        /// Runs the load in a fixed order: translate the form, rebuild the sort items, read the
        /// label and list configuration, fill the record list with LoadProcess set, set the date
        /// formats, then populate once with UpdateRecord.
        /// </summary>
        private void FrmDbFitTestTable_Load(object sender, EventArgs e)
        {
            stringDBManager1.AddAndUpdateStrings(this, true, FPsetMgr.set.LanguageCode);
            // The sort items are rebuilt here after the form strings are translated for the
            // current language code, replacing the items translated in the constructor.
            fitTestSortSelection.Items.Clear();
            fitTestSortSelection.Items.Add(stringDBManager1.GetString("Last Name"));
            fitTestSortSelection.Items.Add(stringDBManager1.GetString("First Name"));
            fitTestSortSelection.Items.Add(stringDBManager1.GetString("ID Number"));
            fitTestSortSelection.Items.Add(stringDBManager1.GetString("Company"));
            fitTestSortSelection.Items.Add(stringDBManager1.GetString("Location"));
            fitTestSortSelection.Items.Add(stringDBManager1.GetString("Test Date"));
            fitTestSortSelection.Items.Add(stringDBManager1.GetString("Due Date"));
            fitTestSortSelection.SelectedIndex = 0;

            FitTestData.CustomFieldRecord currentCustomFields;
            // The label names are read only when the configuration read succeeds; otherwise the
            // four stored names keep their previous value.
            if (database.GetCustomLabelConfig(out currentCustomFields))
            {
                currentCustomLabel1 = currentCustomFields.CustomLabel1;
                currentCustomLabel2 = currentCustomFields.CustomLabel2;
                currentCustomLabel3 = currentCustomFields.CustomLabel3;
                currentCustomLabel4 = currentCustomFields.CustomLabel4;
            }
            setCustomLabels();

            ReportSettingsManager Mgr = ReportSettingsManager.instance;
            m_strPrevPrinter = Mgr.GetDefaultPrinterName();

            // LoadProcess stays set while the list is filled, so the selection that
            // QueryFTFittestList makes does not reach UpdateRecord; the explicit UpdateRecord call
            // below loads the form once the flag is clear.
            LoadProcess = true;
            QueryFTFittestList(true);
            AnyEntryChanged = false;
            LoadProcess = false;

            FDFTtbl_BtnSave.Enabled = false;

            // Date layouts follow the locale mapped from the language code. The test date picker
            // shows date and long time, the due date picker only the date, and both format labels
            // show the short date pattern.
            DateTimeFormatInfo DateTimeInfo = new CultureInfo(stringDBManager1.GetLocaleString(FPsetMgr.set.LanguageCode), false).DateTimeFormat;
            FDFTtbl_LbTDF.Text = DateTimeInfo.ShortDatePattern;
            FDFTtbl_LbDDF.Text = DateTimeInfo.ShortDatePattern;
            TestDatePicker.CustomFormat = string.Format("{0} {1}", DateTimeInfo.ShortDatePattern, DateTimeInfo.LongTimePattern);
            DueDatePicker.CustomFormat = DateTimeInfo.ShortDatePattern;
            UpdateRecord();

            // With an empty list or no selection after loading, every edit box and action button
            // stays disabled.
            if ((FDFTtbl_CbxFittestList.Items.Count == 0) || (selectedFitTestDataRecord == null))
            {
                EnableButtons(false);
                EnableAllEditBoxes(false);
            }

        }


        /// <summary>
        /// Fills the drop-down choices of the four custom data boxes and the company and location
        /// boxes from the database's label configuration; each list is cleared before the new items
        /// are added so repeated calls leave no duplicates. If the configuration cannot be read,
        /// the lists are left unchanged.
        /// </summary>
        private void setCustomLabels()
        {
            FitTestData.CustomFieldRecord currentCustomFields;
            if (database.GetCustomLabelConfig(out currentCustomFields))
            {
                FDFTtbl_CbxCustomData1.SuspendLayout();
                FDFTtbl_CbxCustomData1.Items.Clear();
                FDFTtbl_CbxCustomData1.Items.AddRange(currentCustomFields.CustomData1.ToArray());
                FDFTtbl_CbxCustomData1.ResumeLayout();

                FDFTtbl_CbxCustomData2.SuspendLayout();
                FDFTtbl_CbxCustomData2.Items.Clear();
                FDFTtbl_CbxCustomData2.Items.AddRange(currentCustomFields.CustomData2.ToArray());
                FDFTtbl_CbxCustomData2.ResumeLayout();

                FDFTtbl_CbxCustomData3.SuspendLayout();
                FDFTtbl_CbxCustomData3.Items.Clear();
                FDFTtbl_CbxCustomData3.Items.AddRange(currentCustomFields.CustomData3.ToArray());
                FDFTtbl_CbxCustomData3.ResumeLayout();

                FDFTtbl_CbxCustomData4.SuspendLayout();
                FDFTtbl_CbxCustomData4.Items.Clear();
                FDFTtbl_CbxCustomData4.Items.AddRange(currentCustomFields.CustomData4.ToArray());
                FDFTtbl_CbxCustomData4.ResumeLayout();

                FDFTtbl_CbxCompany.SuspendLayout();
                FDFTtbl_CbxCompany.Items.Clear();
                FDFTtbl_CbxCompany.Items.AddRange(currentCustomFields.Companies.ToArray());
                FDFTtbl_CbxCompany.ResumeLayout();

                FDFTtbl_CbxLocation.SuspendLayout();
                FDFTtbl_CbxLocation.Items.Clear();
                FDFTtbl_CbxLocation.Items.AddRange(currentCustomFields.Locations.ToArray());
                FDFTtbl_CbxLocation.ResumeLayout();
            }
        }

        #region Protocol, Respirator, Print, Exit and Save
        /// <summary>
        /// Opens the protocol table form on the selected record's protocol; does nothing when no
        /// record is selected.
        /// </summary>
        private void FDFTtbl_BtnProtocol_Click(object sender, EventArgs e)
        {
            if (selectedFitTestDataRecord != null)
            {
                FrmDbProtocolTable dbProtTable = new FrmDbProtocolTable(selectedFitTestDataRecord.Protocol);
                dbProtTable.ShowDialog();
            }
        }

        private void FDFTtbl_BtnResp_Click(object sender, EventArgs e)
        {
            if (selectedFitTestDataRecord != null)
            {
                // The respirator editor opens in view-only state on the selected record's mask.
                FitTestGUI.RespiratorEditorForm respMgr = new FitTestGUI.RespiratorEditorForm(database, selectedFitTestDataRecord.Mask, FitTestGUI.RespiratorEditorForm.StartState.ViewOnly);
                respMgr.ShowDialog();
            }
        }

        /// <summary>
        /// The card and report handlers print from GetUpdatedRecord, so unsaved edits on screen
        /// appear in the printout without being written to the database.
        /// </summary>
        private void FDFTtbl_LbPrint_Click(object sender, EventArgs e)
        {
            if (selectedFitTestDataRecord != null)
            {
                ReportPrintingAndSetup.PrintFitTestRecordRecordCard(GetUpdatedRecord(), true);
            }
        }

        private void FDFTtbl_BtnReport_Click(object sender, EventArgs e)
        {
            if (selectedFitTestDataRecord != null)
            {
                ReportPrintingAndSetup.PrintFitTestRecordReport(GetUpdatedRecord(), true, false);
            }
        }

        /// <summary>
        /// Finds the list position of the record remembered in the settings at the last exit. It
        /// rebuilds a search record from the saved name, ID, test date and respirator and looks for
        /// its summary text as a prefix with FindString. It returns 0 when no first name or test
        /// date was saved, and -1 when nothing matches, which the caller treats as no selection.
        /// </summary>
        private int SelectedRecordsIndex(FitProSettingsManager Mgr)
        {
            // The en-US culture matches the culture Exit uses to write the test date, so the saved
            // text parses back to the same value.
            CultureInfo culturInfo = new CultureInfo("en-US");
            FitTestData.FitTestDataRecord srchRecord = new FitTestData.FitTestDataRecord();
            int Indx, order = fitTestSortSelection.SelectedIndex;

            if (Mgr.set.FTrecordFirstName.CompareTo("") == 0)
            {
                return 0;
            }
            srchRecord.Person.FirstName = Mgr.set.FTrecordFirstName;
            srchRecord.Person.LastName = Mgr.set.FTrecordLastName;
            srchRecord.Person.IdNumber = Mgr.set.FTrecordIDnumber;
            DateTime testDate;
            if (Mgr.set.FTrecordTestDate.CompareTo("") != 0)
            {
                if (DateTime.TryParse(Mgr.set.FTrecordTestDate, culturInfo, DateTimeStyles.None, out testDate))
                {
                    srchRecord.TestDateTime = testDate;
                }
            }
            else
            {
                return 0;
            }
            srchRecord.Mask.Description = Mgr.set.FTrecordRespirator;

            // Sort orders 0 to 2 search on the matching summary; every other order searches on the
            // plain RecordSummary text.
            switch (order)
            {
                case 0:
                    Indx = FDFTtbl_CbxFittestList.FindString(srchRecord.RecordSummaryByLastName);
                    break;
                case 1:
                    Indx = FDFTtbl_CbxFittestList.FindString(srchRecord.RecordSummaryByFirstName);
                    break;
                case 2:
                    Indx = FDFTtbl_CbxFittestList.FindString(srchRecord.RecordSummaryByIdNumber);
                    break;
                default:
                    Indx = FDFTtbl_CbxFittestList.FindString(srchRecord.RecordSummary);
                    break;
            }
            return Indx;
        }

        /// <summary>
        /// Stores the identity of the shown record in the settings before asking about unsaved
        /// changes, so it is kept even when the user declines and the form stays open.
        /// </summary>
        private void FDFTtbl_BtnExit_Click(object sender, EventArgs e)
        {
            CultureInfo culturInfo = new CultureInfo("en-US");

            FPsetMgr.set.FTrecordLastName = FDFTtbl_TbxLastName.Text.Trim();
            FPsetMgr.set.FTrecordFirstName = FDFTtbl_TbxFirstName.Text.Trim();
            FPsetMgr.set.FTrecordIDnumber = FDFTtbl_TbxIDnumber.Text.Trim();
            FPsetMgr.set.FTrecordRespirator = FDFTtbl_TbxRespirator.Text.Trim();
            FPsetMgr.set.FTrecordTestDate = TestDatePicker.Value.ToString(culturInfo);

            if (ConfirmDiscardChanges())
            {
                Close();
            }
        }

        /// <summary>
        /// Returns true when there are no unsaved edits or the user answers Yes to discarding them;
        /// any other answer returns false and the caller keeps the current record.
        /// </summary>
        private bool ConfirmDiscardChanges()
        {
            if (AnyEntryChanged)
            {
                if (MessageBox.Show(this, stringDBManager1.GetString("MBX_DISCARD_CHANGES"),
                    stringDBManager1.GetString("MBX_EDIT_FITTEST_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                {
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Checks the list text and the twelve editable fields, each trimmed, and returns true at
        /// the first field containing &lt;, &gt; or &amp;.
        /// </summary>
        private bool IsAnyIllegalChr()
        {
            if (Regex.IsMatch(FDFTtbl_CbxFittestList.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_TbxLastName.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_TbxFirstName.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_TbxIDnumber.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_TbxOperator.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_TbxMaskSize.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_CbxCompany.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_CbxLocation.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_CbxCustomData1.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_CbxCustomData2.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_CbxCustomData3.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_CbxCustomData4.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDFTtbl_TbxPeopleNote.Text.Trim(), filter)) return true;

            return false;
        }

        /// <summary>
        /// Writes each field back trimmed with every &lt;, &gt; and &amp; removed; for example an
        /// ID typed as "A&amp;B " becomes "AB". Setting the text fires the TextChanged handlers,
        /// which mark the form as changed.
        /// </summary>
        private void RemoveIllegalChr()
        {
            string txt = Regex.Replace(FDFTtbl_CbxFittestList.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_CbxFittestList.Text = txt;

            txt = Regex.Replace(FDFTtbl_TbxLastName.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_TbxLastName.Text = txt;

            txt = Regex.Replace(FDFTtbl_TbxFirstName.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_TbxFirstName.Text = txt;

            txt = Regex.Replace(FDFTtbl_TbxIDnumber.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_TbxIDnumber.Text = txt;

            txt = Regex.Replace(FDFTtbl_TbxOperator.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_TbxOperator.Text = txt;

            txt = Regex.Replace(FDFTtbl_TbxMaskSize.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_TbxMaskSize.Text = txt;

            txt = Regex.Replace(FDFTtbl_CbxCompany.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_CbxCompany.Text = txt;

            txt = Regex.Replace(FDFTtbl_CbxLocation.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_CbxLocation.Text = txt;

            txt = Regex.Replace(FDFTtbl_CbxCustomData1.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_CbxCustomData1.Text = txt;

            txt = Regex.Replace(FDFTtbl_CbxCustomData2.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_CbxCustomData2.Text = txt;

            txt = Regex.Replace(FDFTtbl_CbxCustomData3.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_CbxCustomData3.Text = txt;

            txt = Regex.Replace(FDFTtbl_CbxCustomData4.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_CbxCustomData4.Text = txt;

            txt = Regex.Replace(FDFTtbl_TbxPeopleNote.Text.Trim(), filter, string.Empty, RegexOptions.None);
            FDFTtbl_TbxPeopleNote.Text = txt;
        }

        /// <summary>
        /// Save runs in order: require a selection, reject illegal characters, require the
        /// mandatory fields, confirm, then update the database and refresh the list.
        /// </summary>
        private void FDFTtbl_BtnSave_Click(object sender, EventArgs e)
        {
            if (selectedFitTestDataRecord == null)
            {
                FDFTtbl_BtnSave.Enabled = false;
                return;
            }

            if (IsAnyIllegalChr())
            {
                if (MessageBox.Show(this, stringDBManager1.GetString("ILLEGAL_CHAR_REMOVE"),
                    stringDBManager1.GetString("MBX_EDIT_FITTEST_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // After stripping, Save returns without writing, so the user sees the cleaned
                    // values and must press Save again; answering No also leaves the record
                    // unsaved.
                    RemoveIllegalChr();
                    return;
                }
                return;
            }

            FitTestData.FitTestDataRecord updatedFitTestDataRecord = GetUpdatedRecord();

            // Last name, first name, ID number, operator and mask size must each be non-empty
            // after trimming.
            if ((updatedFitTestDataRecord.Person.LastName == string.Empty) ||
                  (updatedFitTestDataRecord.Person.FirstName == string.Empty) ||
                    (updatedFitTestDataRecord.Person.IdNumber == string.Empty) ||
                      (updatedFitTestDataRecord.TestOperator == string.Empty) ||
                       (updatedFitTestDataRecord.MaskSize == string.Empty))
            {
                MessageBox.Show(this, stringDBManager1.GetString("MBX_FIT_REQEMPTY"), stringDBManager1.GetString("MBX_EDIT_FITTEST_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show(this, stringDBManager1.GetString("CONFIRM_RECORD_SAVE"), stringDBManager1.GetString("SAVE_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }


            // The database receives both the old and the new record; on failure its LastError text
            // is shown and the list is left as it was.
            if (!database.UpdateFitTestRecord(selectedFitTestDataRecord, updatedFitTestDataRecord))
            {
                UpdateFitTestRecordsErrorMessage(database);
                return;
            }
            else
            {
                UpdateSelectedList(selectedFitTestDataRecord, updatedFitTestDataRecord);
            }
        }

        /// <summary>
        /// Resets the change tracking, then puts the updated record in the list slot the old record
        /// held so the list shows the new values.
        /// </summary>
        private void UpdateSelectedList(FitTestData.FitTestDataRecord selected, FitTestData.FitTestDataRecord updated)
        {
            FDFTtbl_BtnSave.Enabled = false;
            AnyEntryChanged = false;
            LabelsUpdated = false;

            // IndexOf uses the list's equality check on the record object; the old record must
            // still be in the list for the replacement to find its slot.
            int selectedIndex = FDFTtbl_CbxFittestList.Items.IndexOf(selected);
            FDFTtbl_CbxFittestList.Items[selectedIndex] = updated;

            // Name and ID make up the summary text the list sorts on. A change to either rebuilds
            // the list from the database and then selects the saved record again.
            if ((updated.Person.LastName != selected.Person.LastName) ||
                 (updated.Person.FirstName != selected.Person.FirstName) ||
                  (updated.Person.IdNumber != selected.Person.IdNumber))
            {
                // For example, changing the last name of the shown record reloads all records and
                // then selects the entry whose display text exactly equals the updated record's
                // text.
                Cursor.Current = Cursors.WaitCursor;
                QueryFTFittestList(false);
                FDFTtbl_CbxFittestList.SelectedIndex = FDFTtbl_CbxFittestList.FindStringExact(FDFTtbl_CbxFittestList.GetItemText(updated));
            }
        }

        /// <summary>
        /// Joins the translated failure text and the translated database error on two lines in one
        /// error box.
        /// </summary>
        private void UpdateFitTestRecordsErrorMessage(FitTestData.IFitTestDatabase db)
        {
            string msg = string.Format("{0}:\n{1}", stringDBManager1.GetString("UPDATE_FTTBL_FAILED"), stringDBManager1.GetString(db.LastError));
            System.Windows.Forms.MessageBox.Show(this, msg, stringDBManager1.GetString("MBX_EDIT_FITTEST_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Builds the record to save or print by copying the selected record and overwriting the
        /// editable values from the form. Company, location and the custom values are upper-cased
        /// here because those combo boxes, unlike the text boxes, do not force upper case while
        /// typing. The custom labels come from the label texts, so labels applied with the
        /// apply-labels button are saved with the record.
        /// </summary>
        private FitTestData.FitTestDataRecord GetUpdatedRecord()
        {
            var result = new FitTestData.FitTestDataRecord(selectedFitTestDataRecord);
            result.Person.LastName = FDFTtbl_TbxLastName.Text.Trim();
            result.Person.FirstName = FDFTtbl_TbxFirstName.Text.Trim();
            result.Person.IdNumber = FDFTtbl_TbxIDnumber.Text.Trim();
            result.TestOperator = FDFTtbl_TbxOperator.Text.Trim();
            result.MaskSize = FDFTtbl_TbxMaskSize.Text.Trim();
            result.Person.Company = FDFTtbl_CbxCompany.Text.Trim().ToUpper();
            result.Person.Location = FDFTtbl_CbxLocation.Text.Trim().ToUpper();
            result.Person.Note = FDFTtbl_TbxPeopleNote.Text.Trim();
            result.Person.Custom1 = FDFTtbl_CbxCustomData1.Text.Trim().ToUpper();
            result.Person.Custom2 = FDFTtbl_CbxCustomData2.Text.Trim().ToUpper();
            result.Person.Custom3 = FDFTtbl_CbxCustomData3.Text.Trim().ToUpper();
            result.Person.Custom4 = FDFTtbl_CbxCustomData4.Text.Trim().ToUpper();
            result.Person.Custom1Label = FDFTtbl_LblCustomLbl1.Text;
            result.Person.Custom2Label = FDFTtbl_LblCustomLbl2.Text;
            result.Person.Custom3Label = FDFTtbl_LblCustomLbl3.Text;
            result.Person.Custom4Label = FDFTtbl_LblCustomLbl4.Text;

            // Both dates come from the pickers, so a date shown but not changed is stored as
            // shown.
            result.TestDateTime = TestDatePicker.Value;
            result.RetestDueDate = DueDatePicker.Value;
            return (result);
        }

        /// <summary>
        /// Each edit handler marks the form changed and enables Save; PopulateForm and the list
        /// reload reset both afterwards because filling fields fires these same handlers.
        /// </summary>
        private void FDFTtbl_TbxCustomData2_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxCustomData3_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxCustomData4_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        /// <summary>
        /// The name and ID handlers also remove commas from those fields.
        /// </summary>
        private void FDFTtbl_TbxIDnumber_TextChanged(object sender, EventArgs e)
        {
            RemoveComma();
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxLastName_TextChanged(object sender, EventArgs e)
        {
            RemoveComma();
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxFirstName_TextChanged(object sender, EventArgs e)
        {
            RemoveComma();
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxDueDate_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxMaskSize_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxPeopleNote_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxOperator_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxCustomData1_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxLocation_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        private void FDFTtbl_TbxCompany_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        /// <summary>
        /// Strips every comma from the name, ID and hidden test date boxes, shows one error message
        /// if any was found, and marks the form changed. It is skipped while LoadProcess is set.
        /// The loop body runs exactly once because its step sets the index to -1. Setting a box's
        /// text here fires its TextChanged handler again, which finds no comma left.
        /// </summary>
        private void RemoveComma()
        {
            if (LoadProcess)
            {
                return;
            }

            int Indx = 0;
            bool comfound = false;

            string Comma = ",";
            char[] charsToTrim = Comma.ToCharArray();
            for (; Indx != -1; Indx = -1)
            {
                Indx = FDFTtbl_TbxLastName.Text.IndexOfAny(charsToTrim);
                if (Indx != -1)
                {
                    FDFTtbl_TbxLastName.Text = FDFTtbl_TbxLastName.Text.Replace(Comma, string.Empty);
                    comfound = true;
                }
                Indx = -1;
                Indx = FDFTtbl_TbxFirstName.Text.IndexOfAny(charsToTrim);
                if (Indx != -1)
                {
                    FDFTtbl_TbxFirstName.Text = FDFTtbl_TbxFirstName.Text.Replace(Comma, string.Empty);
                    comfound = true;
                }
                Indx = -1;
                Indx = FDFTtbl_TbxIDnumber.Text.IndexOfAny(charsToTrim);
                if (Indx != -1)
                {
                    FDFTtbl_TbxIDnumber.Text = FDFTtbl_TbxIDnumber.Text.Replace(Comma, string.Empty);
                    comfound = true;
                }
                Indx = -1;
                Indx = FDFTtbl_TbxTestDate.Text.IndexOfAny(charsToTrim);
                if (Indx != -1)
                {
                    FDFTtbl_TbxTestDate.Text = FDFTtbl_TbxTestDate.Text.Replace(Comma, string.Empty);
                    comfound = true;
                }
            }
            if (comfound)
            {
                MessageBox.Show(this, stringDBManager1.GetString("MBX_NO_COMMA"), stringDBManager1.GetString("MBX_EDIT_FITTEST_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                comfound = false;

                AnyEntryChanged = true;
                FDFTtbl_BtnSave.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Reloads every record from the database into the list in the current sort, then tries to
        /// select the record remembered in the settings. The corruption warning appears only when
        /// asked for and the database reports a positive count of unmatched result IDs. A failed
        /// search shows the translated database error and leaves the list empty.
        /// </summary>
        private bool QueryFTFittestList(bool reportCorruption)
        {
            FDFTtbl_CbxFittestList.Items.Clear();

            List<FitTestData.FitTestDataRecord> records = null;
            AnyEntryChanged = false;
            FDFTtbl_BtnSave.Enabled = false;

            if (reportCorruption && database.UnmatchedResultsID > 0)
                System.Windows.Forms.MessageBox.Show(this, string.Format("Corrupted FitTest data records found ! Total : {0}.", database.UnmatchedResultsID));

            if (database.SearchFitTestData(null, out records, null))
            {
                FDFTtbl_CbxFittestList.SuspendLayout();
                // This display member lasts only when the sort index is outside 0 to 6, because
                // setFitTestListSort replaces it for every listed order.
                FDFTtbl_CbxFittestList.DisplayMember = "RecordSummary";
                setFitTestListSort();
                FDFTtbl_CbxFittestList.Items.AddRange(records.ToArray());
                FDFTtbl_CbxFittestList.ResumeLayout();

                int Indx = SelectedRecordsIndex(FPsetMgr);
                // The bounds check skips the -1 that SelectedRecordsIndex returns when no entry
                // matches, leaving nothing selected.
                if ((Indx >= 0) && (Indx < FDFTtbl_CbxFittestList.Items.Count))
                {
                    FDFTtbl_CbxFittestList.SelectedIndex = Indx;
                }
            }
            else
            {
                MessageBox.Show(this, stringDBManager1.GetString(database.LastError), stringDBManager1.GetString("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return (true);
        }

        /// <summary>
        /// Loads whatever entry is now selected, after asking about unsaved edits; it does nothing
        /// while LoadProcess is set. A null selection clears and disables the form, a record fills
        /// and enables it.
        /// </summary>
        private void UpdateRecord()
        {
            if (!LoadProcess)
            {
                if (ConfirmDiscardChanges())
                {
                    selectedFitTestDataRecord = FDFTtbl_CbxFittestList.SelectedItem as FitTestData.FitTestDataRecord;

                    if (selectedFitTestDataRecord == null)
                    {
                        ClearFields();
                        EnableButtons(false);
                        EnableAllEditBoxes(false);
                    }
                    else
                    {
                        PopulateForm();
                        EnableButtons(true);
                        EnableAllEditBoxes(true);
                    }

                    AnyEntryChanged = false;
                    FDFTtbl_BtnSave.Enabled = false;
                }
                else
                {
                    // When the user refuses to discard, the previous record is selected again with
                    // LoadProcess set, so the selection change this causes does not ask a second
                    // time; DoEvents lets the pending events run before the flag is cleared.
                    LoadProcess = true;
                    FDFTtbl_CbxFittestList.SelectedItem = selectedFitTestDataRecord;
                    Application.DoEvents();
                    LoadProcess = false;
                }
            }
        }

        private void FDFTtbl_CbxFittestList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRecord();
        }

        /// <summary>
        /// Joins last name, first name, ID, short test date and mask description with ", " into the
        /// list's edit text.
        /// </summary>
        private void MakeFittestListEntry()
        {
            FDFTtbl_CbxFittestList.Text = selectedFitTestDataRecord.Person.LastName + ", " + selectedFitTestDataRecord.Person.FirstName + ", " + selectedFitTestDataRecord.Person.IdNumber
                + ", " + selectedFitTestDataRecord.TestDateTime.ToShortDateString() + ", " + selectedFitTestDataRecord.Mask.Description;
        }

        /// <summary>
        /// Copies every field of the selected record into the form and rebuilds the exercise grid.
        /// </summary>
        private void PopulateForm()
        {
            if (selectedFitTestDataRecord == null)
                return;

            FDFTtbl_TbxOperator.Text = selectedFitTestDataRecord.TestOperator;
            // For N95 class masks, a fit factor above 200 is shown as "200+": an overall factor of
            // 350 shows "200+", while 150 shows "150".
            if (selectedFitTestDataRecord.Mask.N95Class && (selectedFitTestDataRecord.OverallFitFactor > 200))
                FDFTtbl_TbxOverallFF.Text = "200+";
            else
                FDFTtbl_TbxOverallFF.Text = selectedFitTestDataRecord.OverallFitFactor.ToString();
            FDFTtbl_TbxSerialNumber.Text = selectedFitTestDataRecord.PortaCountSN;

            // Only the part of the protocol model before the first underscore is shown; a model of
            // "ABC_1" shows "ABC", and a model with no underscore shows whole.
            string[] DBmodel = selectedFitTestDataRecord.Protocol.Model.Split('_');
            FDFTtbl_TbxModelNumValue.Text = DBmodel[0];

            TestDatePicker.Value = selectedFitTestDataRecord.TestDateTime;
            DueDatePicker.Value = selectedFitTestDataRecord.RetestDueDate;
            FDFTtbl_TbxMaskSize.Text = selectedFitTestDataRecord.MaskSize;

            // The overall result box shows translated string 150 when TestPassed is true and
            // string 102 otherwise.
            if (selectedFitTestDataRecord.TestPassed)
            {
                FDFTtbl_TbxOverallPass.Text = stringDBManager1.GetString(150);
            }
            else
            {
                FDFTtbl_TbxOverallPass.Text = stringDBManager1.GetString(102);
            }

            FDFTtbl_TbxLastName.Text = selectedFitTestDataRecord.Person.LastName;
            FDFTtbl_TbxFirstName.Text = selectedFitTestDataRecord.Person.FirstName;
            FDFTtbl_TbxIDnumber.Text = selectedFitTestDataRecord.Person.IdNumber;
            FDFTtbl_CbxCompany.Text = selectedFitTestDataRecord.Person.Company;
            FDFTtbl_CbxLocation.Text = selectedFitTestDataRecord.Person.Location;
            FDFTtbl_TbxPeopleNote.Text = selectedFitTestDataRecord.Person.Note;

            FDFTtbl_CbxCustomData1.Text = selectedFitTestDataRecord.Person.Custom1;
            FDFTtbl_CbxCustomData2.Text = selectedFitTestDataRecord.Person.Custom2;
            FDFTtbl_CbxCustomData3.Text = selectedFitTestDataRecord.Person.Custom3;
            FDFTtbl_CbxCustomData4.Text = selectedFitTestDataRecord.Person.Custom4;

            FDFTtbl_LblCustomLbl1.Text = selectedFitTestDataRecord.Person.Custom1Label;
            FDFTtbl_LblCustomLbl2.Text = selectedFitTestDataRecord.Person.Custom2Label;
            FDFTtbl_LblCustomLbl3.Text = selectedFitTestDataRecord.Person.Custom3Label;
            FDFTtbl_LblCustomLbl4.Text = selectedFitTestDataRecord.Person.Custom4Label;
            // The labels now hold the record's own saved names, so any earlier apply is undone.
            LabelsUpdated = false;

            FDFTtbl_TbxRespirator.Text = selectedFitTestDataRecord.Mask.Description;
            FDFTtbl_TbxPassLevel.Text = selectedFitTestDataRecord.Mask.PassLevel.ToString();
            FDFTtbl_TbxProtocol.Text = selectedFitTestDataRecord.Protocol.Name;

            //Populate the Fit Test Grid with the new values
            var datatable = new DataTable();
            // The grid columns are exercise name, fit factor and pass result, with translated
            // headers.
            datatable.Columns.Add(stringDBManager1.GetString("Exercise name"));
            datatable.Columns.Add(stringDBManager1.GetString("Fit Factor"));
            datatable.Columns.Add(stringDBManager1.GetString("Pass"));

            int exerciseIndex = 0;
            // Results are matched to protocol exercises by position, so the protocol needs at
            // least as many exercises as the record has results.
            foreach (var EResult in selectedFitTestDataRecord.Result)
            {
                string FF_display = "";

                //if exercise is excluded, show excluded
                if (selectedFitTestDataRecord.Protocol.Exercise[exerciseIndex].Exclude)
                {
                    // An excluded exercise shows "Excl." in place of a factor and leaves the
                    // result column empty.
                    FF_display = "Excl.";
                }
                else
                {
                    if (selectedFitTestDataRecord.Mask.N95Class && (EResult.FitFactor > 200))
                        FF_display = "200+";
                    else
                        FF_display = EResult.FitFactor.ToString();
                }

                string result = "";

                //If exercise is excluded, no pass/fail status needed
                if (selectedFitTestDataRecord.Protocol.Exercise[exerciseIndex].Exclude) result = "";
                else result = (EResult.Passed) ? stringDBManager1.GetString(150) : stringDBManager1.GetString(102);

                // Exercises with an empty name get no row, but the counter still advances, so
                // numbers keep their protocol positions: if the second name is empty the rows read
                // "1." then "3.".
                if (!string.IsNullOrEmpty(selectedFitTestDataRecord.Protocol.Exercise[exerciseIndex].Name))
                {
                    string exerciseName = string.Format("{0}. {1}", exerciseIndex + 1, selectedFitTestDataRecord.Protocol.Exercise[exerciseIndex].Name.Translate());
                    datatable.Rows.Add(new object[] { exerciseName, FF_display, result });
                }

                exerciseIndex++;
            }
            ExerciseResults.DataSource = datatable;
            ExerciseResults.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ExerciseResults.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ExerciseResults.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // The factor and result columns never shrink below an eighth of the grid width; the
            // 450-pixel designer width gives 56 pixels each.
            ExerciseResults.Columns[1].MinimumWidth = ExerciseResults.Width / 8;
            ExerciseResults.Columns[2].MinimumWidth = ExerciseResults.Width / 8;

            ExerciseResults.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ExerciseResults.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ExerciseResults.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ExerciseResults.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ExerciseResults.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ExerciseResults.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Sorting is switched off so the rows stay in protocol order.
            ExerciseResults.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            ExerciseResults.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            ExerciseResults.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            ExerciseResults.AutoResizeColumns();

            ExerciseResults.RowHeadersVisible = false;
            ExerciseResults.AllowUserToResizeRows = false;
            ExerciseResults.AllowUserToResizeColumns = false;
            // The grid selects its first cell when bound; clearing it leaves nothing highlighted.
            if (ExerciseResults.CurrentCell != null)
                ExerciseResults.CurrentCell.Selected = false;

            // Filling the fields above fired their TextChanged handlers, so the change flag and
            // Save button are reset last.
            AnyEntryChanged = false;
            FDFTtbl_BtnSave.Enabled = false;
        }
        #region Delete

        /// <summary>
        /// After confirmation, deletes the selected record from the database and then from the
        /// list, and selects the record that moved into its place.
        /// </summary>
        private void FDFTtbl_BtnDelete_Click(object sender, EventArgs e)
        {
            if (selectedFitTestDataRecord == null)
            {
                return;
            }
            if (MessageBox.Show(this, stringDBManager1.GetString("CONFIRM_DELETE_RECORD"), stringDBManager1.GetString("MBX_EDIT_FITTEST_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            if (!database.DeleteFitTestRecord(selectedFitTestDataRecord))
            {
                // On failure the translated database error is shown and the list and form are left
                // untouched.
                System.Windows.Forms.MessageBox.Show(this, database.LastError.Translate());
                return;
            }

            int index = FDFTtbl_CbxFittestList.SelectedIndex;
            // ClearFields fires the TextChanged handlers, which is why the change flag is cleared
            // after it; with the flag false and no record held, the following selection does not
            // prompt.
            ClearFields();
            FDFTtbl_CbxFittestList.SuspendLayout();
            FDFTtbl_CbxFittestList.Items.Remove(FDFTtbl_CbxFittestList.SelectedItem);
            selectedFitTestDataRecord = null;
            AnyEntryChanged = false;
            LabelsUpdated = false;

            // The same position is selected again when a record now occupies it, otherwise the
            // last one: deleting index 4 of 5 leaves 4 entries, so index 3 is selected. Emptying
            // the list selects -1, and UpdateRecord then disables the form.
            if (FDFTtbl_CbxFittestList.Items.Count > index)
            {
                FDFTtbl_CbxFittestList.SelectedIndex = index;
            }
            else
            {
                FDFTtbl_CbxFittestList.SelectedIndex = FDFTtbl_CbxFittestList.Items.Count - 1;
            }
            FDFTtbl_CbxFittestList.ResumeLayout(true);
        }

        /// <summary>
        /// Empties every text field, both date pickers and the four custom boxes; the custom labels
        /// and the grid keep their contents.
        /// </summary>
        private void ClearFields()
        {
            FDFTtbl_TbxIDnumber.Text = "";
            FDFTtbl_TbxLastName.Text = "";
            FDFTtbl_TbxFirstName.Text = "";
            FDFTtbl_CbxCompany.Text = "";
            FDFTtbl_CbxLocation.Text = "";
            FDFTtbl_TbxTestDate.Text = "";
            FDFTtbl_TbxDueDate.Text = "";
            TestDatePicker.Text = "";
            DueDatePicker.Text = "";
            FDFTtbl_TbxMaskSize.Text = "";
            FDFTtbl_TbxPeopleNote.Text = "";
            FDFTtbl_TbxSerialNumber.Text = "";
            FDFTtbl_TbxModelNumValue.Text = "";
            FDFTtbl_TbxOperator.Text = "";
            FDFTtbl_TbxPassLevel.Text = "";
            FDFTtbl_TbxOverallFF.Text = "";
            FDFTtbl_TbxOverallPass.Text = "";
            FDFTtbl_TbxProtocol.Text = "";
            FDFTtbl_TbxRespirator.Text = "";

            FDFTtbl_CbxCustomData1.Text = "";
            FDFTtbl_CbxCustomData2.Text = "";
            FDFTtbl_CbxCustomData3.Text = "";
            FDFTtbl_CbxCustomData4.Text = "";
        }


        /// <summary>
        /// Enables or disables every editable field and both date pickers together, then stores the
        /// current list text in OriginalFtListName.
        /// </summary>
        private void EnableAllEditBoxes(bool enTrue)
        {
            FDFTtbl_TbxPeopleNote.Enabled = enTrue;
            FDFTtbl_TbxIDnumber.Enabled = enTrue;
            FDFTtbl_TbxLastName.Enabled = enTrue;
            FDFTtbl_TbxFirstName.Enabled = enTrue;
            FDFTtbl_CbxCompany.Enabled = enTrue;
            FDFTtbl_CbxLocation.Enabled = enTrue;
            FDFTtbl_CbxCustomData1.Enabled = enTrue;
            FDFTtbl_CbxCustomData2.Enabled = enTrue;
            FDFTtbl_CbxCustomData3.Enabled = enTrue;
            FDFTtbl_CbxCustomData4.Enabled = enTrue;
            FDFTtbl_TbxMaskSize.Enabled = enTrue;
            FDFTtbl_TbxOperator.Enabled = enTrue;
            FDFTtbl_TbxDueDate.Enabled = enTrue;
            DueDatePicker.Enabled = enTrue;
            TestDatePicker.Enabled = enTrue;
            FDFTtbl_TbxOverallPass.Enabled = enTrue;
            OriginalFtListName = FDFTtbl_CbxFittestList.Text;
        }
        #endregion

        private void peopleSortSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            setFitTestListSort();
        }

        /// <summary>
        /// Switches the list's display text to the summary for the chosen sort and re-sorts it,
        /// keeping the current record selected. Sorted is turned off before the display member
        /// changes and back on after, so the items are sorted again by their new text.
        /// </summary>
        private void setFitTestListSort()
        {
            Cursor.Current = Cursors.WaitCursor;
            var saveRecord = selectedFitTestDataRecord;

            int order = fitTestSortSelection.SelectedIndex;
            FDFTtbl_CbxFittestList.Sorted = false;

            switch (order)
            {
                case 0:
                    FDFTtbl_CbxFittestList.DisplayMember = "RecordSummaryByLastName";
                    break;
            case 1:
                    FDFTtbl_CbxFittestList.DisplayMember = "RecordSummaryByFirstName";
                    break;
            case 2:
                    FDFTtbl_CbxFittestList.DisplayMember = "RecordSummaryByIdNumber";
                    break;
            case 3:
                    FDFTtbl_CbxFittestList.DisplayMember = "RecordSummaryByCompany";
                    break;
            case 4:
                    FDFTtbl_CbxFittestList.DisplayMember = "RecordSummaryByLocation";
                    break;
            case 5:
                    FDFTtbl_CbxFittestList.DisplayMember = "RecordSummaryByTestDate";
                    break;
            case 6:
                    FDFTtbl_CbxFittestList.DisplayMember = "RecordSummaryByDueDate";
                    break;
            }
            FDFTtbl_CbxFittestList.Sorted = true;
            // Reselecting the saved record, or nothing when it is null, restores the selection
            // that re-sorting could move.
            FDFTtbl_CbxFittestList.SelectedItem = saveRecord;

            // The search instructions are filled with the lower-cased name of the chosen sort
            // order.
            string labelText = string.Format(stringDBManager1.GetString("SEARCH_INSTRUCTIONS"), fitTestSortSelection.Text.ToLower());
            InstructionLabel.Text = labelText;
        }

        /// <summary>
        /// Both date pickers share this handler; any date change marks the form changed and enables
        /// Save.
        /// </summary>
        private void DatePicker_ValueChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FDFTtbl_BtnSave.Enabled = true;
        }

        /// <summary>
        /// Replaces the record's own custom label names with the names from the current label
        /// configuration. It is one-shot per record: the button is disabled until EnableButtons
        /// turns it on again, and the labels are stored only when the record is saved.
        /// </summary>
        private void UpdateLabelsButton_Click(object sender, EventArgs e)
        {
            FDFTtbl_LblCustomLbl1.Text = currentCustomLabel1;
            FDFTtbl_LblCustomLbl2.Text = currentCustomLabel2;
            FDFTtbl_LblCustomLbl3.Text = currentCustomLabel3;
            FDFTtbl_LblCustomLbl4.Text = currentCustomLabel4;

            LabelsUpdated = true;
            UpdateLabelsButton.Enabled = false;
            FDFTtbl_BtnSave.Enabled = true;
            this.AnyEntryChanged = true;
        }
    }
}
