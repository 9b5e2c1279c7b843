/*
 * Edits the respirator table: the combo box lists every MaskRecord returned by the database, the
 * text boxes and check boxes hold one record, and the New, Delete, Save and Exit buttons act on it
 * through IFitTestDatabase. currentMask is the baseline the fields are compared against;
 * editedRecord builds a fresh record from the fields, and the Save button is enabled only while
 * the two differ and the form is not view-only. The combo's SelectedIndexChanged handler is
 * attached in code, not in the designer, and is detached around every programmatic reload or
 * reselection so those changes don't prompt the user or reload the fields. setFormMode must run
 * after fields are filled, because filling them fires FieldTextChanged, which turns Save on
 * unconditionally.
 */
using System;
using System.Collections.Generic;
using FitTestData;
using System.Windows.Forms;
using FitTestSettings;
using TranslationConnector;

namespace FitTestGUI
{
    using System.Text.RegularExpressions;

    public partial class RespiratorEditorForm : Form
    {
        /// <summary>
        /// Normal loads the full list; AddNew opens on a blank record with the list empty; ViewOnly
        /// shows the record passed to the constructor with editing controls disabled.
        /// </summary>
        public enum StartState { Normal, AddNew, ViewOnly };
        /// <summary>
        /// Regex character class matching any of the three characters &lt;, &gt; or &amp;; for
        /// example "A&amp;B&lt;1&gt;" becomes "AB1" when RemoveIllegalChr applies it.
        /// </summary>
        private const string filter = @"[\<\>\&]";

        private bool viewOnly;
        /// <summary>
        /// Baseline for change detection: the record loaded from the list, or a snapshot of the
        /// fields taken when no list item is selected.
        /// </summary>
        private MaskRecord currentMask;
        /// <summary>
        /// Record handed to the second constructor; when set, it keeps getSelectedRecord from
        /// blanking the fields while nothing is selected in the list.
        /// </summary>
        private MaskRecord initialMask;
        private IFitTestDatabase database;
        private bool defaultSaveState;
        private string FTrespSelName;
        private int savedIndex;
        private StartState startState;
        /// <summary>
        /// Net count of attach minus detach calls for the SelectedIndexChanged handler. Removing a
        /// handler that is not attached does nothing to the event, so in the AddNew and ViewOnly
        /// paths, which never subscribe on load, a detach and re-attach pair leaves the handler
        /// attached once and the count at zero.
        /// </summary>
        private int subscription;

        /// <summary>
        /// Returns the baseline record, which after a reload is the record selected in the list,
        /// not necessarily what was saved.
        /// </summary>
        public MaskRecord SelectedMask { get { return currentMask; } }
        public RespiratorEditorForm(IFitTestDatabase database)
        {
            viewOnly = false;
            InitializeComponent();
            
            this.database = database;
            startState = StartState.Normal;
        }

        /// <summary>
        /// viewOnly is derived only from startState here; the ViewOnly property can change it
        /// later, but controls update only on the next setFormMode call.
        /// </summary>
        public RespiratorEditorForm(IFitTestDatabase database, MaskRecord viewMask, StartState startState = StartState.Normal)
        {
            initialMask = viewMask;
            InitializeComponent();

            this.database = database;
            this.startState = startState;
            viewOnly = (startState == StartState.ViewOnly);
        }

        #region Form Properties

        /// <summary>
        /// The setter updates only the flag; enabled and read-only states are not refreshed until
        /// setFormMode or the description handlers run again.
        /// </summary>
        public bool ViewOnly
        {
            get
            {
                return viewOnly;
            }
            set
            {
                viewOnly = value;
            }
        }

        /// <summary>
        /// Counts combo items, not database rows, so it is also true after setNewRecordMode has
        /// cleared the list.
        /// </summary>
        private bool EmptyDatabase
        {
            get
            {
                return (FDRspTbl_CbxRespList.Items.Count < 1);
            }
        }

        #endregion // properties

        #region Form Handlers

        // translation for other controls than main form controls
        string GetString(string toTranslate)
        {
            // Passes the key to the Translate extension from TranslationConnector; every message
            // box title and text in this form is looked up this way.
            return toTranslate.Translate();
        }

        /// <summary>
        /// Loads the form according to startState and then sets the description box's read-only
        /// state from the record that ended up current.
        /// </summary>
        private void RespiratorEditorForm_Load(object sender, EventArgs e)
        {
            this.TranslateForm();
            if (startState == StartState.Normal)
            {
                // The list is loaded before the handler is attached, so the selection
                // QueryRespList makes does not trigger UpdateRecord.
                QueryRespList();
                manageIndexChangeSubscription(SubscriptionSetting.Subscribe);

                if (!EmptyDatabase)
                {
                    // With the handler attached, this can fire UpdateRecord if the index actually
                    // changes; the explicit UpdateRecord call below covers the case where it does
                    // not.
                    FDRspTbl_CbxRespList.SelectedIndex = 0;

                    if (FTrespSelName != string.Empty)
                    {
                        int respIndex = FDRspTbl_CbxRespList.FindStringExact(FTrespSelName);

                        if (respIndex != -1)
                        {
                            FDRspTbl_CbxRespList.SelectedIndex = respIndex;
                            setFormMode(formMode.ViewEdit);
                        }

                    }
                    FDRspTbl_BtnSave.Enabled = (!viewOnly && defaultSaveState);
                    // currentMask is still null on first load, so recordHasChanged is false and
                    // UpdateRecord loads the selected record without asking to discard.
                    UpdateRecord();
                }
                else
                {
                    setFormMode(formMode.NoSelection);
                }
            }
            else if (startState == StartState.AddNew)
            {
                setNewRecordMode();
            }
            else if (initialMask != null)
            {
                currentMask = initialMask;
                populateFields(initialMask);
                // The list is not loaded on this path, so the record is shown only as combo text;
                // SelectedItem stays null and isNewRecord is true.
                FDRspTbl_CbxRespList.Text = initialMask.Description;
                setFormMode(formMode.ViewEdit);
                // Because nothing is selected and initialMask is set, getSelectedRecord keeps the
                // filled fields and makes a snapshot of them the new baseline.
                UpdateRecord();
            }
            else
            {
                setFormMode(formMode.Disabled);
            }

            FDRspTbl_TbxDescrip.ReadOnly = viewOnly || ((currentMask != null) && (currentMask.AutoDescription));           
        }

        /// <summary>
        /// Makes the selected list item the baseline and shows it; with no selection the baseline
        /// becomes a snapshot of the current fields, so recordHasChanged reads false right
        /// afterwards.
        /// </summary>
        private void getSelectedRecord()
        {
            currentMask = FDRspTbl_CbxRespList.SelectedItem as MaskRecord;

            if (currentMask != null)
            {
                populateFields(currentMask);
            }
            else
            {
                if (initialMask == null)
                {
                    clearFormData();
                }
                currentMask = editedRecord;
            }

        }

        /// <summary>
        /// Setting the check boxes and text here fires their change handlers; setFormMode is called
        /// last so the Save button is recomputed after those handlers ran.
        /// </summary>
        private void populateFields(MaskRecord mask)
        {
            if (mask != null)
            {
                FDRspTbl_ChkBAuto.Checked = mask.AutoDescription;
                FDRspTbl_ChkN95.Checked = mask.N95Class;
                FDRspTbl_TbxManufac.Text = mask.Manufacturer;
                FDRspTbl_TbxModel.Text = mask.Model;
                FDRspTbl_TbxStyle.Text = mask.Style;
                FDRspTbl_TbxFFpassLvl.Text = mask.PassLevel.ToString();
                FDRspTbl_TbxApproval.Text = mask.Approval;
                FDRspTbl_TbxDescrip.Text = mask.Description;

                FDRspTbl_TbxDescrip.ReadOnly = viewOnly || mask.AutoDescription;
                setFormMode(formMode.ViewEdit);
            }
            else
            {
                setFormMode(formMode.NoSelection);
            }
        }

        /// <summary>
        /// Builds a new record from the fields, trimmed and upper-cased, without touching
        /// currentMask. Pass level text that Convert.ToInt32 rejects with a FormatException, such
        /// as "" or "12A", gives -1, which editedRecordIsValid treats as missing.
        /// </summary>
        private MaskRecord editedRecord
        {
            get
            {
                MaskRecord newRecord = new MaskRecord();

                newRecord.AutoDescription = FDRspTbl_ChkBAuto.Checked;
                newRecord.N95Class = FDRspTbl_ChkN95.Checked;
                newRecord.Manufacturer = FDRspTbl_TbxManufac.Text.Trim().ToUpper();
                newRecord.Model = FDRspTbl_TbxModel.Text.Trim().ToUpper();
                newRecord.Style = FDRspTbl_TbxStyle.Text.Trim().ToUpper();
                newRecord.Approval = FDRspTbl_TbxApproval.Text.Trim().ToUpper();
                newRecord.Description = FDRspTbl_TbxDescrip.Text.Trim().ToUpper();

                try
                {
                    newRecord.PassLevel = Convert.ToInt32(FDRspTbl_TbxFFpassLvl.Text);
                }
                catch (FormatException)
                {
                    newRecord.PassLevel = -1;
                }

                return newRecord;
            }
        }

        /// <summary>
        /// Manufacturer, model, style, description and a pass level of zero or more are required;
        /// approval may be blank.
        /// </summary>
        private bool editedRecordIsValid
        {
            get
            {
                bool isValid = true;
                MaskRecord recordToSave = editedRecord;

                if (recordToSave.Manufacturer == string.Empty ||
                    recordToSave.Model == string.Empty ||
                    recordToSave.Style == string.Empty ||
                    recordToSave.Description == string.Empty ||
                    recordToSave.PassLevel < 0)
                {
                    isValid = false;
                }
                return isValid;
            }
        }

        private bool recordHasChanged
        {
            get
            {
                // Compares with MaskRecord.IsEqualTo; with no baseline yet it reports no change.
                return (currentMask != null && !editedRecord.IsEqualTo(currentMask));
            }
        }

        /// <summary>
        /// Returns true when nothing changed or the user agrees to discard; on No it focuses Save
        /// so the user can store the edits.
        /// </summary>
        private bool okToDiscardRecord()
        {
            if (this.recordHasChanged)
            {
                DialogResult result = MessageBox.Show(this, GetString("MBX_DISCARD_CHANGES"),
                                                            GetString("MBX_EDIT_RESP_CAPTION"),
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    FDRspTbl_BtnSave.Focus();
                    return false;
                }
            }
            return true;
        }

        private void FDRspTbl_BtnNew_Click(object sender, EventArgs e)
        {
            if (!okToDiscardRecord())
            {
                return;
            }
            setNewRecordMode();
        }

        /// <summary>
        /// Clearing the list leaves SelectedItem null, which isNewRecord relies on, and the blank
        /// snapshot becomes the baseline so Save stays off until a field changes.
        /// </summary>
        private void setNewRecordMode()
        {
            clearFormData();
            FDRspTbl_CbxRespList.Items.Clear();

            currentMask = editedRecord;

            setFormMode(formMode.NewRecord);
            // NewRecord mode disables the list, so the user must Save or Delete to leave the new
            // entry.
            FDRspTbl_TbxManufac.Focus();
        }

        private bool isNewRecord
        {
            get
            {
                return (FDRspTbl_CbxRespList.SelectedItem == null);
            }
        }

        /// <summary>
        /// For a new, unsaved entry the database is not touched and the list is reloaded,
        /// abandoning the entry; otherwise the selected record is deleted after confirmation.
        /// </summary>
        private void FDRspTbl_BtnDelete_Click(object sender, EventArgs e)
        {
            if (!okToDiscardRecord())
            {
                return;
            }

            if (!isNewRecord)
            {
                if (MessageBox.Show(this, GetString("CONFIRM_DELETE_RECORD"),
                                          GetString("MBX_EDIT_RESP_CAPTION"),
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // Remembered so the selection can stay near the deleted row; it keeps its previous
                // value when the delete is skipped for a new entry.
                savedIndex = FDRspTbl_CbxRespList.SelectedIndex;
                if (!database.DeleteMaskRecord(currentMask))
                {
                    MessageBox.Show(this, GetString(database.LastError), GetString("MBX_EDIT_RESP_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            
            }
            
            manageIndexChangeSubscription(SubscriptionSetting.Unsubscribe);
            QueryRespList();

            // Clamps the remembered index to the reloaded list: with savedIndex 5 and five items
            // left, index 4 is selected; 0 or below selects the first item.
            if (!EmptyDatabase)
            {
                if (savedIndex <= 0)
                {
                    FDRspTbl_CbxRespList.SelectedIndex = 0;
                }
                else if (savedIndex >= FDRspTbl_CbxRespList.Items.Count)
                {
                    FDRspTbl_CbxRespList.SelectedIndex = FDRspTbl_CbxRespList.Items.Count - 1;
                }
                else
                {
                    FDRspTbl_CbxRespList.SelectedIndex = savedIndex;
                }
            }

            // Run with the handler detached so the reselection above does not prompt; this call
            // alone sets the new baseline.
            getSelectedRecord();
            manageIndexChangeSubscription(SubscriptionSetting.Subscribe);
            setFormMode(FDRspTbl_CbxRespList.SelectedItem == null ? (formMode.Disabled) : (formMode.ViewEdit));
            
        }

        private enum SubscriptionSetting { Subscribe, Unsubscribe };
        private void manageIndexChangeSubscription(SubscriptionSetting subscribe)
        {
            if (subscribe == SubscriptionSetting.Subscribe)
            {
                FDRspTbl_CbxRespList.SelectedIndexChanged += new EventHandler(FDRspTbl_CbxRespList_SelectedIndexChanged);
                ++subscription;
            }
            else
            {
                FDRspTbl_CbxRespList.SelectedIndexChanged -= new EventHandler(FDRspTbl_CbxRespList_SelectedIndexChanged);
                --subscription;
            }
        }

        /// <summary>
        /// Called when the list selection changes; if the user refuses to discard edits, the
        /// selection is put back on currentMask with the handler detached so this method is not
        /// re-entered and the prompt does not repeat.
        /// </summary>
        private void UpdateRecord()
        {
            if (okToDiscardRecord())
            {
                getSelectedRecord();
                setFormMode(formMode.ViewEdit);
            }
            else
            {
                manageIndexChangeSubscription(SubscriptionSetting.Unsubscribe);
                FDRspTbl_CbxRespList.SelectedItem = currentMask;
                manageIndexChangeSubscription(SubscriptionSetting.Subscribe);
            }
        }

        private void FDRspTbl_CbxRespList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRecord();
        }

        private void QueryRespList()
        {
            List<MaskRecord> respList = null;

            // Both filter arguments are null, and the whole result replaces the combo items.
            database.SearchMask(null, out respList, null);
            
            FDRspTbl_CbxRespList.SuspendLayout();
            FDRspTbl_CbxRespList.Items.Clear();
            FDRspTbl_CbxRespList.Items.AddRange(respList.ToArray());
            FDRspTbl_CbxRespList.ResumeLayout();

            // FindString does a prefix match on the display text and gives -1 when nothing
            // matches, which leaves no item selected.
            FDRspTbl_CbxRespList.SelectedIndex = FDRspTbl_CbxRespList.FindString(FTrespSelName);
        }


        private bool okToEnableSave
        {
            get
            {
                return (recordHasChanged && !this.viewOnly);
            }
        }

        private void FDRspTbl_BtnExit_Click(object sender, EventArgs e)
        {
            // Stores the combo text so QueryRespList and the Normal load path can reselect a
            // record by this name.
            FTrespSelName = FDRspTbl_CbxRespList.Text.Trim();
            if (!this.okToDiscardRecord())
            {
                return;
            }
            // Returns Cancel whether or not anything was saved; saved changes are already in the
            // database.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Checks the list text and every field, trimmed, against the same pattern that
        /// RemoveIllegalChr strips.
        /// </summary>
        private bool IsAnyIllegalChr()
        {
            if (Regex.IsMatch(FDRspTbl_CbxRespList.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDRspTbl_TbxManufac.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDRspTbl_TbxModel.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDRspTbl_TbxStyle.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDRspTbl_TbxFFpassLvl.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDRspTbl_TbxApproval.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FDRspTbl_TbxDescrip.Text.Trim(), filter)) return true;

            return false;
        }

        private void RemoveIllegalChr()
        {
            string toModifiedString = Regex.Replace(FDRspTbl_CbxRespList.Text.Trim(), filter, string.Empty);
            FDRspTbl_CbxRespList.Text = toModifiedString;
            toModifiedString = Regex.Replace(FDRspTbl_TbxManufac.Text.Trim(), filter, string.Empty);
            FDRspTbl_TbxManufac.Text = toModifiedString;
            toModifiedString = Regex.Replace(FDRspTbl_TbxModel.Text.Trim(), filter, string.Empty);
            FDRspTbl_TbxModel.Text = toModifiedString;
            toModifiedString = Regex.Replace(FDRspTbl_TbxStyle.Text.Trim(), filter, string.Empty);
            FDRspTbl_TbxStyle.Text = toModifiedString;
            toModifiedString = Regex.Replace(FDRspTbl_TbxFFpassLvl.Text.Trim(), filter, string.Empty);
            FDRspTbl_TbxFFpassLvl.Text = toModifiedString;
            toModifiedString = Regex.Replace(FDRspTbl_TbxApproval.Text.Trim(), filter, string.Empty);
            FDRspTbl_TbxApproval.Text = toModifiedString;
            toModifiedString = Regex.Replace(FDRspTbl_TbxDescrip.Text.Trim(), filter, string.Empty);
            FDRspTbl_TbxDescrip.Text = toModifiedString;
        }

        /// <summary>
        /// Order of checks: required fields, then disallowed characters, then user confirmation,
        /// then the database write.
        /// </summary>
        private void FDRspTbl_BtnSave_Click(object sender, EventArgs e)
        {
            if (!this.editedRecordIsValid)
            {
                MessageBox.Show(this, GetString("MBX_RESP_REQEMPTY_CAPTION"),
                                      GetString("MBX_EDIT_RESP_CAPTION"),
                                      MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // When characters are removed, the method still returns; the user reviews the cleaned
            // fields and presses Save again.
            if (IsAnyIllegalChr()){
                if (MessageBox.Show(this, GetString("ILLEGAL_CHAR_REMOVE"),
                                      GetString("MBX_EDIT_RESP_CAPTION"),
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes){
                    RemoveIllegalChr();
                }
                return;
            }
            if (MessageBox.Show(this, GetString("CONFIRM_RECORD_SAVE"),
                                      GetString("MBX_EDIT_RESP_CAPTION"),
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            MaskRecord newRecord = editedRecord;
            bool updateOK = false;

            // currentMask is the record as it was loaded, or the snapshot taken for a new entry;
            // if the database holds it, it is replaced by the edited values, otherwise the edited
            // values are added as a new record.
            if (database.MaskRecordExists(currentMask))
            {
                updateOK = database.UpdateMaskRecord(currentMask, newRecord);
            }
            else if(!database.MaskRecordExists(currentMask))
            {
                updateOK = database.AddNewMaskRecord(newRecord, false);
            }

            // A failed write whose edited record already exists in the database is reported as a
            // duplicate rather than with LastError.
            if (!updateOK && database.MaskRecordExists(newRecord))
            {
                MessageBox.Show(this, GetString("DUPLICATE_RESPIRATOR_FOUND"), GetString("MBX_EDIT_RESP_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                updateOK = false;
                return;
            }
            if (!updateOK)
            {
                MessageBox.Show(this, GetString(database.LastError), GetString("MBX_EDIT_RESP_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            manageIndexChangeSubscription(SubscriptionSetting.Unsubscribe);
            
            // Re-enables the list, which NewRecord mode had disabled.
            FDRspTbl_CbxRespList.Enabled = true;
            QueryRespList();
            int newRecordIndex = -1;

            // Selects the first item whose description starts with the saved description; if none
            // matches, the selection QueryRespList made is kept.
            if ((newRecordIndex = FDRspTbl_CbxRespList.FindString(newRecord.Description)) >= 0)
            {
                FDRspTbl_CbxRespList.SelectedIndex = newRecordIndex;
            }
            // Makes the stored record the baseline, so recordHasChanged is false after a
            // successful save.
            getSelectedRecord();
            manageIndexChangeSubscription(SubscriptionSetting.Subscribe);
        }

        private void FieldTextChanged(object sender, EventArgs e)
        {
            // Wired to every text box; it turns Save on without checking for changes, so callers
            // that fill fields afterwards call setFormMode or reset Save explicitly.
            FDRspTbl_BtnSave.Enabled = true;
        }

        private void clearFormData()
        {
            FDRspTbl_CbxRespList.Text = string.Empty;
            // A cleared form defaults to an automatic description, which also fires the
            // check-state handler.
            FDRspTbl_ChkBAuto.Checked = true;
            FDRspTbl_ChkN95.Checked = false;
            FDRspTbl_TbxManufac.Text = string.Empty;
            FDRspTbl_TbxModel.Text = string.Empty;
            FDRspTbl_TbxStyle.Text = string.Empty;
            FDRspTbl_TbxFFpassLvl.Text = string.Empty;
            FDRspTbl_TbxApproval.Text = string.Empty;
            FDRspTbl_TbxDescrip.Text = string.Empty;
        }

        private enum formMode { Disabled, ViewEdit, NewRecord, NoSelection };
        /// <summary>
        /// ViewEdit and NewRecord take Save's state from okToEnableSave; NewRecord also disables
        /// the list and New while keeping Delete available to abandon the entry.
        /// </summary>
        private void setFormMode(formMode mode)
        {
            switch (mode)
            {
                case formMode.Disabled:
                    EnableFields(false);
                    FDRspTbl_BtnNew.Enabled = false;
                    FDRspTbl_BtnExit.Enabled = true;
                    FDRspTbl_BtnDelete.Enabled = false;
                    FDRspTbl_BtnSave.Enabled = false;
                    FDRspTbl_CbxRespList.Enabled = true;
                    break;
                case formMode.NoSelection:
                    EnableFields(false);
                    FDRspTbl_BtnNew.Enabled = true;
                    FDRspTbl_BtnExit.Enabled = true;
                    FDRspTbl_BtnDelete.Enabled = false;
                    FDRspTbl_BtnSave.Enabled = false;
                    FDRspTbl_CbxRespList.Enabled = true;
                    break;
                case formMode.ViewEdit:
                    EnableFields(!viewOnly);
                    FDRspTbl_BtnNew.Enabled = !viewOnly;
                    FDRspTbl_BtnExit.Enabled = true;
                    FDRspTbl_BtnDelete.Enabled = !viewOnly;
                    FDRspTbl_BtnSave.Enabled = okToEnableSave;
                    FDRspTbl_CbxRespList.Enabled = true;
                    break;
                case formMode.NewRecord:
                    EnableFields(!viewOnly);
                    FDRspTbl_BtnNew.Enabled = false;
                    FDRspTbl_BtnExit.Enabled = true;
                    FDRspTbl_BtnDelete.Enabled = true;
                    FDRspTbl_BtnSave.Enabled = okToEnableSave;
                    FDRspTbl_CbxRespList.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Enables or disables only the editing controls; the list and buttons are set by
        /// setFormMode.
        /// </summary>
        private void EnableFields(bool enable)
        {
            FDRspTbl_ChkBAuto.Enabled = enable;
            FDRspTbl_ChkN95.Enabled = enable;
            FDRspTbl_TbxManufac.Enabled = enable;
            FDRspTbl_TbxModel.Enabled = enable;
            FDRspTbl_TbxStyle.Enabled = enable;
            FDRspTbl_TbxFFpassLvl.Enabled = enable;
            FDRspTbl_TbxApproval.Enabled = enable;
            FDRspTbl_TbxDescrip.Enabled = enable;
        }


        private void FDRspTbl_ChkBAuto_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checked makes the description read-only and rebuilds it from the current fields via
        /// GenerateAutoDescription. Unchecked makes it editable unless view-only, and restores the
        /// baseline's ManualDescription when that is not blank.
        /// </summary>
        private void FDRspTbl_ChkBAuto_CheckStateChanged(object sender, EventArgs e)
        {
            MaskRecord newRecord = editedRecord;

            if (FDRspTbl_ChkBAuto.Checked)
            {
                FDRspTbl_TbxDescrip.ReadOnly = true;
                FDRspTbl_TbxDescrip.Text = newRecord.GenerateAutoDescription();
            }
            else
            {
                FDRspTbl_TbxDescrip.ReadOnly = this.viewOnly;

                if (!string.IsNullOrEmpty(currentMask.ManualDescription.Trim()))
                {
                    FDRspTbl_TbxDescrip.Text = currentMask.ManualDescription;
                }
            }

            FDRspTbl_BtnSave.Enabled = okToEnableSave;
        }

        /// <summary>
        /// Runs after manufacturer, model, style or pass level loses focus, so an automatic
        /// description follows each completed edit.
        /// </summary>
        private void TextField_Validated(object sender, EventArgs e)
        {
            if (FDRspTbl_ChkBAuto.Checked)
            {
                MaskRecord newRecord = editedRecord;

                FDRspTbl_TbxDescrip.ReadOnly = !viewOnly;
                FDRspTbl_TbxDescrip.Text = newRecord.GenerateAutoDescription();
            }

            FDRspTbl_BtnSave.Enabled = okToEnableSave;
        }

        /// <summary>
        /// Any text Int32.TryParse rejects, including an empty box, shows an error and cancels
        /// validation, which keeps focus in the pass level box.
        /// </summary>
        private void FDRspTbl_TbxFFpassLvl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int x = 0;
            if (!Int32.TryParse(FDRspTbl_TbxFFpassLvl.Text, out x))
            {
                MessageBox.Show(this, GetString("EDIT_RESP_FFPLVL_NUM"),
                                      GetString("MBX_EDIT_RESP_CAPTION"),
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        private void FDRspTbl_TbxDescrip_TextChanged(object sender, EventArgs e)
        {
            FDRspTbl_BtnSave.Enabled = okToEnableSave;
        }

        /// <summary>
        /// Recomputes Save from the comparison with the baseline, so toggling the box back to its
        /// loaded value disables Save again.
        /// </summary>
        private void FDRspTbl_ChkN95_CheckedChanged(object sender, EventArgs e)
        {
            FDRspTbl_BtnSave.Enabled = okToEnableSave;
        }

        #endregion // handlers

    }
}
