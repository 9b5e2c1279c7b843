/*
 * Lets the user view, create, edit, save and delete protocol records (up to twelve exercise names
 * with exclude flags, months until the next test and a stop-on-failure flag) for a chosen model,
 * and offers to make the chosen protocol the default. Three records are kept: selectedProtocol is
 * the version as last read from or written to the database, currentProtocol is a working copy, and
 * editedRecord rebuilds a record from currentProtocol plus whatever the controls hold right now.
 * Change detection, the Save button state and the save itself all compare editedRecord against
 * selectedProtocol. Whenever code fills the controls itself, it first detaches the text and
 * combo-box handlers and reattaches them afterwards, so those changes are not treated as user
 * edits and do not cause nested reloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FitTestData;
using PortaCountIF;

namespace FitPro
{
    public partial class FrmDbProtocolTable : Form
    {
        /// <summary>
        /// Working copy that editedRecord starts from; replaced on every load, save, clear and
        /// sample-timing edit.
        /// </summary>
        private ProtocolRecord currentProtocol = new ProtocolRecord();
        /// <summary>
        /// Baseline record as held in the database; recordHasChanged compares against it, Save and
        /// Delete act on it, and an empty Name marks an unsaved new record.
        /// </summary>
        private ProtocolRecord selectedProtocol = new ProtocolRecord(); 
        /// <summary>
        /// Set only by the view-only constructor; when it is non-null, Load shows this one record
        /// and skips the database list.
        /// </summary>
        private ProtocolRecord initialProtocol;
        FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();

        private IFitTestDatabase database;
        private bool viewOnly;
        private String initialModel = String.Empty;
        private String initialProtocolName = String.Empty;
        /// <summary>
        /// Protocol name as typed in the protocol combo box with &lt;, &gt; and &amp; removed;
        /// editedRecord uses it as the record's name instead of the combo text.
        /// </summary>
        private String CurrentProtName1 = String.Empty;
        /// <summary>
        /// Character class matching any one of &lt;, &gt; or &amp;, used both to detect and to
        /// strip these characters from names.
        /// </summary>
        private const string filter = @"[\<\>\&]";

        /// <summary>
        /// Create the Edit dialog for database protocol and initialize the model
        /// and initial protocol name fields.  The control will attempt to select
        /// the initial model and then select the protocol in the list that
        /// corresponds to the initial protocol name.
        /// </summary>
        /// <param name="protocolName">The name of the protocol to initially be selected
        /// in the protocol record list box.</param>
        /// <param name="modelName">The name of the model to initially be selected in the
        /// model name list box.</param>
        public FrmDbProtocolTable(String protocolName, String modelName, bool viewOnly)
        {
            // Only stored here; the controls are filled in FDPrTbl_Load once the form is shown.
            initialModel = modelName;
            initialProtocolName = protocolName;
            this.viewOnly = viewOnly;
            InitializeComponent();
        }

        /// <summary>
        /// Creates a "View Only" protocol dialog for the specified protocol.
        /// </summary>
        /// <param name="viewProtocol">The protocol record to view.</param>
        public FrmDbProtocolTable(ProtocolRecord viewProtocol)
        {
            // Forces view-only mode and keeps the supplied record so Load takes the single-record
            // path and does not query the database list.
            viewOnly = true;
            initialProtocol = viewProtocol;
            initialModel = viewProtocol.Model;
            initialProtocolName = viewProtocol.Name;

            InitializeComponent();
        }

        /// <summary>
        /// Both arrays are built in FDPrTbl_Load and map exercise index 0..11 to its row of
        /// controls; a protocol's Exercise array must not be longer than twelve entries.
        /// </summary>
        private CheckBox[] exerciseExcludeField;
        private TextBox[] exerciseNameField;
        public bool ViewOnly
        {
            get { return viewOnly; }
            set 
            {
                // Re-applies the enabled state at once through editedRecord, so it must only be
                // set after Load has built the control arrays.
                viewOnly = value;
                this.setFieldsEnabled(this.editedRecord);
            }
        }

        private void FDPrTbl_Load(object sender, EventArgs e)
        {
            // Built here rather than in the constructor because InitializeComponent must have
            // created the controls first.
            exerciseNameField = new TextBox[] 
            {
                 FDPrTbl_TbxEx1Name,
                 FDPrTbl_TbxEx2Name,
                 FDPrTbl_TbxEx3Name,
                 FDPrTbl_TbxEx4Name,
                 FDPrTbl_TbxEx5Name,
                 FDPrTbl_TbxEx6Name,
                 FDPrTbl_TbxEx7Name,
                 FDPrTbl_TbxEx8Name,
                 FDPrTbl_TbxEx9Name,
                 FDPrTbl_TbxEx10Name,
                 FDPrTbl_TbxEx11Name,
                 FDPrTbl_TbxEx12Name 
            };
            exerciseExcludeField = new CheckBox[] 
            {
                 FDPrTbl_ChkEx1Exclude,
                 FDPrTbl_ChkEx2Exclude,
                 FDPrTbl_ChkEx3Exclude,
                 FDPrTbl_ChkEx4Exclude,
                 FDPrTbl_ChkEx5Exclude,
                 FDPrTbl_ChkEx6Exclude,
                 FDPrTbl_ChkEx7Exclude,
                 FDPrTbl_ChkEx8Exclude,
                 FDPrTbl_ChkEx9Exclude,
                 FDPrTbl_ChkEx10Exclude,
                 FDPrTbl_ChkEx11Exclude,
                 FDPrTbl_ChkEx12Exclude 
            };

            // Kept disabled until a protocol has been loaded below.
            SelectProtocolButton.Enabled = false;
            database = DatabaseManager.GetCurrentDatabase();
            // Stays None unless the protocol list cannot be read, in which case it is set to Abort
            // just before closing.
            this.DialogResult = DialogResult.None;

            // Replaces control texts with translations for the configured language before any
            // values are filled in.
            stringDBManager1.AddAndUpdateStrings(this, true, FPsetMgr.set.LanguageCode);
            if (initialProtocol == null)
            {
                // Selects the first supported model; the requested model then overrides it only if
                // FindString finds a match.
                FillModelComboBox();
                int i = -1;
                if (initialModel != String.Empty)
                {
                    i = FDPrTbl_CbxModelName.FindString(initialModel);
                    if (i >= 0)
                        FDPrTbl_CbxModelName.SelectedIndex = i;
                }
                // QueryProtList returns false when no model is selected or the search fails; the
                // dialog then closes with Abort.
                if (this.QueryProtList() == false)
                {
                    this.DialogResult = DialogResult.Abort;
                    this.Close();
                }
                // QueryProtList has already selected index 0 when the list is not empty, so a
                // match at index 0 needs no change and only j > 0 is applied.
                int j = -1;
                if (initialProtocolName != String.Empty)
                {
                    j = FDPrTbl_CbxProtList.FindString(initialProtocolName);
                    if (j > 0)
                        FDPrTbl_CbxProtList.SelectedIndex = j; 
                }
                getSelectedProtocol();

                // Handlers are attached only now, after the initial fill, so the loading steps
                // above do not count as edits or start nested reloads.
                enableFieldHandlers(true);
                enableIndexChangeHandlers(true);

                FDPrTbl_BtnDelete.Enabled = okToEnableDelete;
                FDPrTbl_CbxModelName.Enabled = true;
                SelectProtocolButton.Enabled = currentProtocol != null;
            }
            else
            {
                // View-only path: the model and protocol name are fixed to the supplied record and
                // both combo boxes are disabled.
                FDPrTbl_CbxModelName.Items.Add(initialProtocol.Model.ToString());
                FDPrTbl_CbxModelName.SelectedIndex = 0;
                FDPrTbl_CbxModelName.Enabled = false;

                FDPrTbl_CbxProtList.Text = initialProtocol.Name;
                FDPrTbl_CbxProtList.Enabled = false;

                // The index-change and text-change handlers are never attached on this path, so
                // nothing here reloads from the database.
                currentProtocol = new ProtocolRecord(initialProtocol);
                populateFields(currentProtocol);
                SelectProtocolButton.Enabled = currentProtocol != null;
            }
        }

        /// <summary>
        /// Make sure there are no illegal characters anywhere on the form
        /// </summary>
        private bool IsAnyIllegalChr()
        {
            // Each exercise name is trimmed and then tested against filter; for example
            // "PUSH&PULL" matches and the method returns true.
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx1Name.Text.Trim(), filter)) 
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx2Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx3Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx4Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx5Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx6Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx7Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx8Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx9Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx10Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx11Name.Text.Trim(), filter))
                return true;
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_TbxEx12Name.Text.Trim(), filter))
                return true;
            // The protocol combo text is tested as well, even though TextUpdate already strips
            // these characters from CurrentProtName1.
            if (System.Text.RegularExpressions.Regex.IsMatch(FDPrTbl_CbxProtList.Text.Trim(), filter))
                return true;
           return false;
        }


        private void RemoveIllegalChr()
        {
            // Trims each field and deletes every <, > or & character, e.g. "  BEND<OVER " becomes
            // "BENDOVER"; the new text raises TextChanged, which refreshes the button states.
            String str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx1Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx1Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx2Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx2Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx3Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx3Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx4Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx4Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx5Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx5Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx6Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx6Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx7Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx7Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx8Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx8Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx9Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx9Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx10Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx10Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx11Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx11Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_TbxEx12Name.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_TbxEx12Name.Text = str;
            str = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_CbxProtList.Text.Trim(), filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_CbxProtList.Text = str;
            return;
        }
        private void FDPrTbl_BtnSave_Click(object sender, EventArgs e)
        {
            // The checks are exclusive: a click that finds illegal characters only offers to
            // remove them and does not save, so the user has to click Save again.
            if (editedRecord.Name == String.Empty)
            {
                MessageBox.Show(this, stringDBManager1.GetString("MBX_PROT_NAME_EMPTY_MSG"),
                    stringDBManager1.GetString("MBX_EDIT_PROT_CAPTION"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (IsAnyIllegalChr())
            {
                if (MessageBox.Show(this, stringDBManager1.GetString("ILLEGAL_CHAR_REMOVE"),
                    stringDBManager1.GetString("MBX_EDIT_PROT_CAPTION"), MessageBoxButtons.YesNo,
			        MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    RemoveIllegalChr();
                }
            }
            else
            {
                if (MessageBox.Show(this, stringDBManager1.GetString("CONFIRM_RECORD_SAVE"),
                    stringDBManager1.GetString("Confirm"), MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Both handler sets are detached so that populateFields, the list query and the
                // reselection below do not trigger discard prompts or reloads midway.
                enableIndexChangeHandlers(false);
                enableFieldHandlers(false);

                ProtocolRecord rec = editedRecord;

                // The normalized record is written back into the controls before saving, so the
                // form shows exactly what gets stored.
                rec.NormalizeExercises();
                populateFields(rec);
                if (SaveProtocolRecord())
                {
                    FDPrTbl_CbxProtList.SuspendLayout();

                    // After a successful save the list is read again so that a new or renamed
                    // protocol appears, and the saved record is then reloaded from the database.
                    QueryProtList();
                    reselectFromProtocolList(rec.Name);

                    getSelectedProtocol();

                    enableFieldHandlers(true);
                    enableIndexChangeHandlers(true);

                    // Save stays off until the next edit makes editedRecord differ from the
                    // freshly loaded baseline.
                    FDPrTbl_BtnSave.Enabled = false;
                    FDPrTbl_BtnDelete.Enabled = okToEnableDelete;

                    FDPrTbl_CbxProtList.ResumeLayout();
                    FDPrTbl_CbxProtList.Enabled = true;
                    SelectProtocolButton.Enabled = currentProtocol != null;
                }
                else
                {
                    // On failure the handlers are reattached and the edited values stay on screen
                    // so the user can correct them and retry.
                    enableFieldHandlers(true);
                    enableIndexChangeHandlers(true);
                }
           }

        }

        private bool SaveProtocolRecord()
        {
            bool rv = true;
            ProtocolRecord record = editedRecord;

            // If the baseline already exists in the database it is replaced by the edited record,
            // so a changed name renames the loaded protocol; otherwise the edited record is added
            // as new.
            if (selectedProtocol != null && database.ProtocolRecordExists(selectedProtocol))
            {
                if (!database.UpdateProtocolRecord(selectedProtocol, record))
                {
                    MessageBox.Show(this, stringDBManager1.GetString(database.LastError),  stringDBManager1.GetString("MBX_EDIT_PROT_CAPTION"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    rv = false;
                }
                else
                {
                    // The saved record becomes the new baseline and a fresh working copy is made
                    // from it, so the form counts as unchanged after saving.
                    selectedProtocol = record;
                    currentProtocol = new ProtocolRecord(selectedProtocol);
                    CurrentProtName1 = currentProtocol.Name;
                    FDPrTbl_CbxModelName.Enabled = true;
                }
            }
            else if (!database.AddNewProtocolRecord(record, false))
            {
                // When the add fails, the message depends on whether a record matching it already
                // exists, so a duplicate name gets a specific message instead of the database's
                // last error.
                string er = string.Empty;
                if (database.ProtocolRecordExists(record))
                    er = stringDBManager1.GetString("DUP_PROT");
                else
                    er = stringDBManager1.GetString(database.LastError);
                MessageBox.Show(this, er,
                    stringDBManager1.GetString("MBX_EDIT_PROT_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                rv = false;
            }
            else
            {
                selectedProtocol = record;
                currentProtocol = new ProtocolRecord(selectedProtocol);
                CurrentProtName1 = currentProtocol.Name;
                FDPrTbl_CbxModelName.Enabled = true;
            }
            return rv;
        }

        private void FDPrTbl_BtnDelete_Click(object sender, EventArgs e)
        {
            // An unsaved new record (empty baseline name) is never in the database, so it is only
            // discarded and the list is reloaded.
            if (okToDiscardRecord())
            {
                if (!isNewRecord)
                {
                    if (MessageBox.Show(this, stringDBManager1.GetString("CONFIRM_DELETE_RECORD"),
                        stringDBManager1.GetString("MBX_EDIT_PROT_CAPTION"), MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Question) == DialogResult.No) 
                    {
                        return;
                    }
                    // A failed delete only shows the database error; the list is still queried
                    // again below.
                    if (!this.database.DeleteProtocolRecord(this.selectedProtocol))
                    {
                        MessageBox.Show(this, stringDBManager1.GetString(this.database.LastError), 
                            stringDBManager1.GetString("MBX_EDIT_PROT_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                enableIndexChangeHandlers(false);

                // Reloading the list selects the first remaining protocol, which
                // getSelectedProtocol then loads; an empty list leads to a cleared, unsaved record
                // instead.
                QueryProtList();
                enableIndexChangeHandlers(true);
                getSelectedProtocol();
                FDPrTbl_CbxModelName.Enabled = true;
                FDPrTbl_CbxProtList.Enabled = true;
                SelectProtocolButton.Enabled = currentProtocol != null;
            }
        }

        private void FDPrTbl_BtnNew_Click(object sender, EventArgs e)
        {
            if (okToDiscardRecord())
            {
                // Starts an empty protocol for the current model; the protocol list is emptied and
                // the model is locked until a save, a delete or a list reload enables it again.
                clearProtocol(String.Empty);
                FDPrTbl_CbxModelName.Enabled = false;
                FDPrTbl_CbxProtList.Items.Clear();
                SelectProtocolButton.Enabled = false;
            }
        }

        private void clearProtocol(String name)
        {
            // Fills the controls with a blank record and makes a matching blank baseline, so
            // nothing counts as changed until the user types.
            ClearDialog();
            FDPrTbl_CbxProtList.Text = name;
            this.selectedProtocol = new ProtocolRecord();
            // The new record takes its model from the combo box and its name from the argument; an
            // empty name makes isNewRecord true.
            this.selectedProtocol.Model = FDPrTbl_CbxModelName.Text;
            this.selectedProtocol.Name = name;
            this.currentProtocol = new ProtocolRecord(selectedProtocol);
            CurrentProtName1 = currentProtocol.Name;
            populateFields(currentProtocol);
            FDPrTbl_BtnEditSampleTiming.Enabled = (this.editedRecord.NumberOfExercises) > 0;
        }

        private void ClearDialog()
        {
            foreach (TextBox tb in exerciseNameField)
                tb.Text = String.Empty;
            foreach (CheckBox cb in exerciseExcludeField)
                cb.Checked = false;
            FDPrTbl_ChkTerminate.Checked = false;
            // Cleared here, but populateFields at the end of clearProtocol then sets it from the
            // new record's MonthsBetweenTests.
            FDPrTbl_TbxDueMonths.Text = String.Empty;
        }

        private void FDPrTbl_BtnExit_Click(object sender, EventArgs e)
        {
            if (okToDiscardRecord())
            {
                // Asks about the default protocol only after any unsaved changes have been either
                // kept or discarded.
                this.PromptForDefaultProtocol();
                this.Close();
            }
        }

        /// <summary>
        /// Built again on every read from currentProtocol plus the live control values, so each
        /// recordHasChanged check rereads every control.
        /// </summary>
        private ProtocolRecord editedRecord
        {
            get
            {
                ProtocolRecord rec = new ProtocolRecord(currentProtocol);
                rec.Name = CurrentProtName1;
                // Reading this property unchecks the hidden first exclude box before the loop, so
                // exercise 1 is always returned with Exclude false.
                FDPrTbl_ChkEx1Exclude.Checked = false;
                for (int i = 0; i < rec.Exercise.Length; i++)
                {
                    rec.Exercise[i].Name = exerciseNameField[i].Text.Trim();
                    rec.Exercise[i].Exclude = exerciseExcludeField[i].Checked;
                }
                // The numeric control keeps the value between 1 and 99, so MonthsBetweenTests
                // always falls in that range.
                rec.MonthsBetweenTests = (int)FDPrTbl_TbxDueMonths.Value;
                rec.EndOnExerciseFFFail = FDPrTbl_ChkTerminate.Checked;
                return rec;
            }
        }

        private bool okToDiscardRecord()
        {
            // Prompts only when editing is allowed and the controls differ from the baseline; in
            // view-only mode a record can always be left without asking.
            if (!viewOnly && recordHasChanged)
            {
                DialogResult dr =  MessageBox.Show(this, stringDBManager1.GetString("MBX_DISCARD_CHANGES"), 
                    stringDBManager1.GetString("MBX_EDIT_PROT_CAPTION"), MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question);
                // Answering No keeps the edits, moves focus to Save and tells the caller to cancel
                // its action.
                if (dr == DialogResult.No)
                {
                    FDPrTbl_BtnSave.Focus();
                    return false;
                }
            }
            return true;
        }

        private bool recordHasChanged
        {
            get
            {
                return !editedRecord.IsEqualTo(selectedProtocol);
            }
        }

        private bool okToEnableDelete
        {
            get
            {
                // Enabled whenever editing is allowed and a baseline object exists, which also
                // includes an unsaved new record.
                return !viewOnly && (selectedProtocol != null);
            }
        }

        private bool isNewRecord
        {
            get
            {
                return selectedProtocol.Name == String.Empty;
            }
        }



        private bool QueryProtList()
        {
            // The search is limited to the selected model and reads only the Name column;
            // duplicate names are dropped before filling the list.
            bool rv = true;
            String model = FDPrTbl_CbxModelName.Text;
            if (model == String.Empty)
                return false;

            SearchExpression se = new SearchExpression("Model", SearchCriteria.Comparer.EqualTo, model);
            DataSet results;
            if (database.SearchProtocol(se, out results, new String[] { "Name" }, null))
            {
                DataTable dataTable = results.Tables[0];
                IEnumerable<String> names = dataTable.Rows.Cast<DataRow>().Select(row=> (String) row["Name"]);
                String[] distinctNames = names.Distinct().ToArray();
                FDPrTbl_CbxProtList.SuspendLayout();
                FDPrTbl_CbxProtList.Items.Clear();
                FDPrTbl_CbxProtList.Items.AddRange(distinctNames);
                FDPrTbl_CbxProtList.ResumeLayout();
                // Because the combo box is sorted, index 0 is the name that sorts first; this also
                // raises SelectedIndexChanged if that handler is attached.
                FDPrTbl_CbxProtList.SelectedIndex = distinctNames.Length > 0 ? 0 : -1;
                FDPrTbl_BtnDelete.Enabled = okToEnableDelete;
                rv = true;
            }
            else
            {
                MessageBox.Show(this, stringDBManager1.GetString(database.LastError),  stringDBManager1.GetString("MBX_EDIT_PROT_CAPTION"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                rv = false;
            }
            return rv;
        }

        private void FDPrTbl_CbxProtList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the user agrees to discard changes, the newly chosen protocol is loaded with
            // the text handlers detached so the loading does not count as an edit.
            if (okToDiscardRecord())
            {
                enableFieldHandlers(false);
                getSelectedProtocol();
                enableFieldHandlers(true);
            }
            else 
            {
                // Otherwise the previous name is put back with the index handler detached, so
                // restoring it does not ask the same question again.
                enableIndexChangeHandlers(false);
                FDPrTbl_CbxProtList.Text = CurrentProtName1;
                enableIndexChangeHandlers(true);
            }
        }

        private void FDPrTbl_CbxModelName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (okToDiscardRecord())
            {
                enableFieldHandlers(false);
                enableIndexChangeHandlers(false);

                // The protocol list is refilled for the new model and getSelectedProtocol then
                // loads the selected name under that model, or clears the form if none matches.
                QueryProtList();
                reselectFromProtocolList(currentProtocol.Name);

                getSelectedProtocol();

                enableIndexChangeHandlers(true);
                enableFieldHandlers(true);
            }
            else
            {
                enableIndexChangeHandlers(false);
                // When the user keeps the edits, the model combo goes back to the working record's
                // model by exact match.
                FDPrTbl_CbxModelName.SelectedIndex = FDPrTbl_CbxModelName.FindStringExact(currentProtocol.Model);
                enableIndexChangeHandlers(true);
            }
        }

        private void reselectFromProtocolList(String name)
        {
            // The lookup uses the baseline's name by prefix match; when nothing matches it falls
            // back to the first entry, or to no selection when the list is empty.
            int protIndex = FDPrTbl_CbxProtList.FindString(selectedProtocol.Name);
            if (protIndex < 0 && FDPrTbl_CbxProtList.Items.Count > 0)
                FDPrTbl_CbxProtList.SelectedIndex = 0;
            else if (protIndex >= 0)
                FDPrTbl_CbxProtList.SelectedIndex = protIndex;
            else
                FDPrTbl_CbxProtList.SelectedIndex = -1;
        }

        private void getSelectedProtocol()
        {
            // Looks up the record whose name and model equal the two combo texts; the first hit
            // becomes the baseline.
            SearchExpression se = new SearchExpression("Name", SearchCriteria.Comparer.EqualTo, FDPrTbl_CbxProtList.Text);
            se.Add("Model", SearchCriteria.Comparer.EqualTo, FDPrTbl_CbxModelName.Text);
            List<ProtocolRecord> recList;
            if (database.SearchProtocol(se, out recList, null) && recList.Count > 0)
            {
                selectedProtocol = recList[0];
                currentProtocol = new ProtocolRecord(selectedProtocol);
                CurrentProtName1 = currentProtocol.Name;
                populateFields(currentProtocol);
            } 
            else
            {
                // No stored match (such as a newly typed name) leaves a blank, unsaved record
                // carrying that name.
                clearProtocol(FDPrTbl_CbxProtList.Text);
            }
            // Sample timing can be edited only once the record has at least one exercise.
            FDPrTbl_BtnEditSampleTiming.Enabled = (this.editedRecord.NumberOfExercises) > 0;
        }


        private void populateFields(ProtocolRecord protocolRecord)
        {
            for (int i = 0; i < protocolRecord.Exercise.Length; ++i)
            {
                // Rows whose exercise has no name are shown blank with their exclude box
                // unchecked, whatever Exclude value the record holds.
                if (protocolRecord.Exercise[i].Name != String.Empty)
                {
                    exerciseNameField[i].Text = protocolRecord.Exercise[i].Name;
                    exerciseExcludeField[i].Checked = protocolRecord.Exercise[i].Exclude;

                }
                else
                {
                    exerciseNameField[i].Text = String.Empty;
                    exerciseExcludeField[i].Checked = false;
                }
            }
            FDPrTbl_TbxDueMonths.Value = protocolRecord.MonthsBetweenTests;
            FDPrTbl_ChkTerminate.Checked = protocolRecord.EndOnExerciseFFFail;
            setFieldsEnabled(protocolRecord);
        }


        private void setFieldsEnabled(ProtocolRecord protocolRecord)
        {

            // Rows up to the last filled one plus the next empty row are editable; for example,
            // when LastNonEmptyExercise is 2, rows 0 to 3 are enabled and rows 4 to 11 are
            // disabled and unchecked.
            int lastNonEmpty =  protocolRecord.LastNonEmptyExercise;
            for (int i = 0; i < protocolRecord.Exercise.Length; ++i)
            {
                if (i <= lastNonEmpty)
                {
                    exerciseNameField[i].Enabled = !viewOnly;
                    exerciseExcludeField[i].Enabled = !viewOnly;
                }
                else if (i == lastNonEmpty + 1)
                {
                    exerciseNameField[i].Enabled = !viewOnly;
                    exerciseExcludeField[i].Enabled = !viewOnly; 
                    // The first empty row can be typed into, but its exclude box starts unchecked.
                    exerciseExcludeField[i].Checked = false;
                }
                else
                {
                    exerciseNameField[i].Enabled = false;
                    exerciseExcludeField[i].Enabled = false;
                    exerciseExcludeField[i].Checked = false;
                }
            }
            FDPrTbl_TbxDueMonths.Enabled = !viewOnly;
            FDPrTbl_ChkTerminate.Enabled = !viewOnly;
        }

        private void FDPrTbl_BtnEditSampleTiming_Click(object sender, EventArgs e)
        {
            ProtocolRecord protocolRecord = editedRecord;
            // The sample-timing dialog gets the edited record by reference, and the record that
            // comes back (including changes to the name fields) becomes the new working copy.
            FrmFtProtocolSampleTime fpst = new FrmFtProtocolSampleTime(ref protocolRecord, viewOnly);
            fpst.ShowDialog();
            currentProtocol = protocolRecord;
            // Save is enabled only when editing is allowed and the result differs from the
            // baseline.
            this.FDPrTbl_BtnSave.Enabled = !viewOnly & recordHasChanged;
        }

        private void FillModelComboBox()
        {
            FDPrTbl_CbxModelName.SuspendLayout();
            FDPrTbl_CbxModelName.Items.Clear();
            FDPrTbl_CbxModelName.Items.AddRange(PortaCountManager.Instance.SupportedModels);
            FDPrTbl_CbxModelName.ResumeLayout();
            // The first supported model is selected by default; no model is selected when the list
            // is empty.
            FDPrTbl_CbxModelName.SelectedIndex = PortaCountManager.Instance.SupportedModels.Length > 0 ? 0 : -1;
        }

        /// <summary>
        /// Runs for every user edit: exercise names through enableFieldHandlers, and the exclude
        /// boxes, months and terminate box through the designer wiring; it rechecks the button
        /// states and unlocks the next row once a row gains text.
        /// </summary>
        private void FormDataChangedEventHandler(object sender, EventArgs e)
        {
            FDPrTbl_BtnEditSampleTiming.Enabled = (this.editedRecord.NumberOfExercises) > 0;
            FDPrTbl_BtnSave.Enabled = recordHasChanged;
            this.setFieldsEnabled(this.editedRecord);
        }

        /// <summary>
        /// Only the twelve name boxes are switched on and off here; calls must alternate between
        /// enable and disable, because enabling twice would attach the handler twice.
        /// </summary>
        private void enableFieldHandlers(bool enable)
        {
            if (enable)
            {
                FDPrTbl_TbxEx1Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx2Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx3Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx4Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx5Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx6Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx7Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx8Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx9Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx10Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx11Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx12Name.TextChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            }
            else
            {
                FDPrTbl_TbxEx1Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx2Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx3Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx4Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx5Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx6Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx7Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx8Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx9Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx10Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx11Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
                FDPrTbl_TbxEx12Name.TextChanged -= new System.EventHandler(this.FormDataChangedEventHandler);
            }
        }

   
        /// <summary>
        /// Detach these handlers around any code that sets SelectedIndex itself; otherwise every
        /// such change would prompt to discard and reload the record.
        /// </summary>
        private void enableIndexChangeHandlers(bool enable)
        {
            if (enable)
            {
                FDPrTbl_CbxProtList.SelectedIndexChanged += new System.EventHandler(this.FDPrTbl_CbxProtList_SelectedIndexChanged);
                FDPrTbl_CbxModelName.SelectedIndexChanged += new System.EventHandler(this.FDPrTbl_CbxModelName_SelectedIndexChanged);
            }
            else
            {
                FDPrTbl_CbxProtList.SelectedIndexChanged -= new System.EventHandler(this.FDPrTbl_CbxProtList_SelectedIndexChanged);
                FDPrTbl_CbxModelName.SelectedIndexChanged -= new System.EventHandler(this.FDPrTbl_CbxModelName_SelectedIndexChanged);
            }
        }

        private void FDPrTbl_CbxProtList_TextUpdate(object sender, EventArgs e)
        {
            // Only the stored name is cleaned; the combo text still shows any <, > or & that was
            // typed, until RemoveIllegalChr is run.
            CurrentProtName1 = System.Text.RegularExpressions.Regex.Replace(FDPrTbl_CbxProtList.Text.Trim(), FrmDbProtocolTable.filter, String.Empty, System.Text.RegularExpressions.RegexOptions.None);
            FDPrTbl_BtnSave.Enabled = recordHasChanged;
        }

        private void SelectProtocolButton_Click(object sender, EventArgs e)
        {
            this.PromptForDefaultProtocol();
        }

        private void PromptForDefaultProtocol()
        {
            // Does nothing in view-only mode, for an unsaved record, or when this protocol is
            // already the default.
            if (! viewOnly)
            {
                String name = selectedProtocol.Name;
                if (name != String.Empty && FPsetMgr.set.DefaultProtName != name)
                {
                    String mesg = name + "\r\n" + stringDBManager1.GetString("MBX_MAKE_DEF_PROT");
                    DialogResult dr = MessageBox.Show(this, mesg, stringDBManager1.GetString("MBX_CHANGE_DEFPROT_CAPTION"), 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        // Saves the current model together with the protocol name, updates the
                        // database's selected protocol name, and writes the settings to the INI
                        // file right away.
                        FPsetMgr.set.PortaCountModelName = FDPrTbl_CbxModelName.Text;
                        database.SelectedProtocolName =  FPsetMgr.set.DefaultProtName = name;
                        FPsetMgr.StoreAllValuesToINIfile();
                    }
                }
            }
        }
    }
}
