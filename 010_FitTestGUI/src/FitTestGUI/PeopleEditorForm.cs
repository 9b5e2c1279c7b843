/*
 * Runs the dialog for browsing, adding, duplicating, editing and deleting person records stored
 * through an IFitTestDatabase. The list box is filled by QueryPeopleList, whose items wrap each
 * record for display and sorting, and choosing an entry copies that record into the input fields.
 * The field currentPerson holds the baseline record; editedRecord builds a fresh record from the
 * fields, and comparing the two decides whether Save is enabled and whether leaving the record
 * needs a discard prompt. The list's SelectedIndexChanged handler is attached and detached through
 * a counter, so that refilling or re-sorting the list never loads a record or prompts by accident.
 * Load must run first, because it builds the sort choices, fills the list and attaches the field
 * handlers.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlClient;
using FitTestData;
using TranslationConnector;

namespace FitTestGUI
{
    public partial class PeopleEditorForm : Form
    {
        /// <summary>
        /// selectedPerson (from defaultPerson) is only a hint for which entry to preselect once the
        /// list is filled in Load. addNewRecord opens a blank new record if that person is not
        /// found, hidePersonID masks ID numbers, and viewOnly blocks all editing.
        /// </summary>
        public PeopleEditorForm( IFitTestDatabase database, PersonRecord defaultPerson, bool addNewRecord, bool hidePersonID, bool viewOnly )
        {
            // viewOnly is stored before InitializeComponent, so it is already set when the
            // designer code runs.
            this.viewOnly = viewOnly;
            InitializeComponent();
            this.database = database;
            // Index 0 is "Last Name" in the designer's item list. Load clears and rebuilds these
            // items later.
            peopleSortSelection.SelectedIndex = 0;
            // With no database the inactive flag stays false, so both inactive checkboxes remain
            // disabled.
            if (database != null)
            {
                this.supportsInactiveFlag = database.SupportsInactiveFlag;
            }
            ShowInactiveRecords.Enabled = supportsInactiveFlag;
            selectedPerson = defaultPerson;
            this.hidePersonID = hidePersonID;
            this.addNewRecord = addNewRecord;
        }
        
        /// <summary>
        /// Returns the baseline record rather than the field contents. After a successful save this
        /// is the saved record. After New or Duplicate it is the snapshot of the fields taken when
        /// that mode began.
        /// </summary>
        public PersonRecord SelectedPerson { get { return currentPerson; } }

        /// <summary>
        /// Regex character class matching any of &lt;, &gt; or &amp;. It is used when a field loses
        /// focus and again when saving.
        /// </summary>
        const string filter = @"[\<\>\&]"; 
        private enum formMode { Disabled, ViewEdit, NewRecord };
        private FitTestData.IFitTestDatabase database;
        private bool viewOnly;
        /// <summary>
        /// Counts attachments of the list's SelectedIndexChanged handler, and is kept at 0 or 1 by
        /// manageIndexChangeSubscription.
        /// </summary>
        private int subscription = 0;
        private bool supportsInactiveFlag = false;
        /// <summary>
        /// Person whose entry SelectedRecordsIndex searches for after each refill. It is replaced
        /// by the saved record after a save.
        /// </summary>
        private PersonRecord selectedPerson = null;
        /// <summary>
        /// Baseline for change detection. A null value makes recordHasChanged false and marks that
        /// no record is loaded.
        /// </summary>
        private PersonRecord currentPerson = new PersonRecord();
        private bool addNewRecord = false;
        private bool hidePersonID = false;
        /// <summary>
        /// Previous sort index, used to tell which direction the user moved when an option has to
        /// be skipped.
        /// </summary>
        private int lastSortSelection = 0;
        private SqlDataReader reader;
        private String PeopleListLastName;
        private String PeopleListFirstName;
        private String PeopleListIDnumber;
        /// <summary>
        /// Written before a delete, but never read anywhere in this class.
        /// </summary>
        private int savedIndex;
        private bool SaveProcess = false;

        /// <summary>
        /// True when the list has no entries, which includes the moment after NewRecordEditMode
        /// clears it.
        /// </summary>
        private bool EmptyDatabase { get { return PeopleRecordList.Items.Count == 0; } }

        /// <summary>
        /// Passes the key through the Translate extension, so message keys and database error texts
        /// are shown in the UI language.
        /// </summary>
        private string GetString(string stringToTranslate) { return stringToTranslate.Translate(); }

        void FrmEditPerson_Load(object sender, EventArgs e)
        {            
            //Translate Form
            this.TranslateForm();

            // Rebuilds the sort choices with translated names. The order must match the indexes
            // handled in setPeopleListSort and SelectedRecordsIndex: 0 last name, 1 first name, 2
            // ID, 3 company, 4 location, 5 to 8 custom fields.
            peopleSortSelection.Items.Clear();
            peopleSortSelection.Items.Add(GetString("Last Name"));
            peopleSortSelection.Items.Add(GetString("First Name"));
            peopleSortSelection.Items.Add(GetString("ID Number"));
            peopleSortSelection.Items.Add(GetString("Company"));
            peopleSortSelection.Items.Add(GetString("Location"));
            
            // The four custom sort choices are added only when the label configuration can be
            // read. Otherwise indexes 5 to 8 do not exist.
            CustomFieldRecord config;
            if( database != null && database.GetCustomLabelConfig(out config) )
            {
                peopleSortSelection.Items.Add( config.CustomLabel1 );
                peopleSortSelection.Items.Add( config.CustomLabel2 );
                peopleSortSelection.Items.Add( config.CustomLabel3 );
                peopleSortSelection.Items.Add( config.CustomLabel4 );
            }
            peopleSortSelection.SelectedIndex = 0;
            
            FEditPer_BtnNext.Visible = false;
            
            // Masks the ID number for display. NewRecordEditMode unmasks it so a new ID can be
            // typed, and a save masks it again.
            if (hidePersonID)
            {
                FEditPer_TbxIDnumber.PasswordChar = '*';
            }
            else
            {
                FEditPer_TbxIDnumber.PasswordChar = '\0';
            }

            // Steps run in this order for a reason. The fields are cleared and labelled first, and
            // the list is filled (with the default person preselected) while no selection handler
            // is attached, so nothing loads early.
            clearFormData();
            setCustomLabels();
            setFormMode( formMode.Disabled );
            QueryPeopleList();
            // Sets the baseline to the blank form so recordHasChanged is false. Because of this,
            // the UpdateRecord call below loads the preselected entry without a discard prompt.
            currentPerson = editedRecord;
            manageIndexChangeSubscription( true );
            subscribeToEvents();
            // Loads whatever QueryPeopleList preselected and switches to ViewEdit.
            UpdateRecord();
            // A result of -1 means the default person was not found, or no default was given.
            int index = SelectedRecordsIndex();
            if( index == -1 && addNewRecord )
            {
                clearFormData();
                NewRecordEditMode();                
            }
            else if( currentPerson == null )
            {
                // Nothing is selected, so getSelectedRecord left currentPerson null. The fields
                // stay locked until the user picks an entry or presses New.
                setFormMode( formMode.Disabled ); 
            }
        }

        /// <summary>
        /// Every edit to a field re-evaluates the Save button. Combo boxes listen to three events
        /// because they can change by typing or by picking from the drop-down. Sort and
        /// inactive-filter changes are also attached here, after the list has been filled.
        /// </summary>
        void subscribeToEvents()
        {
            FEditPer_TbxNote.TextChanged += RecordFieldChanged;
            FEditPer_CbxCustomData4.SelectedIndexChanged += RecordFieldChanged;
            FEditPer_CbxCustomData4.SelectedValueChanged += RecordFieldChanged;
            FEditPer_CbxCustomData4.TextChanged += RecordFieldChanged;
            FEditPer_CbxCustomData3.SelectedIndexChanged += RecordFieldChanged;
            FEditPer_CbxCustomData3.SelectedValueChanged += RecordFieldChanged;
            FEditPer_CbxCustomData3.TextChanged += RecordFieldChanged;
            FEditPer_CbxCustomData2.SelectedIndexChanged += RecordFieldChanged;
            FEditPer_CbxCustomData2.SelectedValueChanged += RecordFieldChanged;
            FEditPer_CbxCustomData2.TextChanged += RecordFieldChanged;
            FEditPer_CbxCustomData1.SelectedIndexChanged += RecordFieldChanged;
            FEditPer_CbxCustomData1.SelectedValueChanged += RecordFieldChanged;
            FEditPer_CbxCustomData1.TextChanged += RecordFieldChanged;
            FEditPer_CbxCompany.SelectedIndexChanged += RecordFieldChanged;
            FEditPer_CbxCompany.SelectedValueChanged += RecordFieldChanged;
            FEditPer_CbxCompany.TextChanged += RecordFieldChanged;
            FEditPer_CbxLocation.SelectedIndexChanged += RecordFieldChanged;
            FEditPer_CbxLocation.SelectedValueChanged += RecordFieldChanged;
            FEditPer_CbxLocation.TextChanged += RecordFieldChanged;
            FEditPer_TbxLastName.TextChanged += RecordFieldChanged;
            // Attached only to the three required text boxes, which reject commas. Company,
            // location and note get InputField_Validating in the designer instead.
            FEditPer_TbxLastName.Validating += RequiredTextbox_Validating;
            FEditPer_TbxFirstName.TextChanged += RecordFieldChanged;
            FEditPer_TbxFirstName.Validating += RequiredTextbox_Validating;
            FEditPer_TbxIDnumber.TextChanged += RecordFieldChanged;
            FEditPer_TbxIDnumber.Validating += RequiredTextbox_Validating;
            peopleSortSelection.SelectedIndexChanged += peopleSortSelection_SelectedIndexChanged;
            // Click is used rather than CheckedChanged. A CheckBox click toggles Checked before
            // Click fires, so the handler sees the new state.
            ShowInactiveRecords.Click += ShowInactiveRecords_CheckedChanged;
            InactiveRecord.Click += InactiveRecord_CheckedChanged;
        }

        private void FEditPer_BtnNew_Click(object sender, EventArgs e)
        {
            // Unsaved edits must be confirmed as discardable before the form is wiped.
            if (!okToDiscardRecord()) { return; }
            clearFormData();
            NewRecordEditMode();
        }

        private void FEditPer_BtnDuplicate_Click(object sender, EventArgs e)
        {
            if (!okToDiscardRecord()) { return; }
            // Duplicate keeps company, location, custom data, note and the inactive flag. It
            // blanks only the list text and the three required identity fields, which the user
            // must fill in again.
            PeopleRecordList.Text = String.Empty;
            FEditPer_TbxLastName.Text = "";
            FEditPer_TbxFirstName.Text = "";
            FEditPer_TbxIDnumber.Text = "";
            NewRecordEditMode();
        }

        /// <summary>
        /// Clearing the list items makes SelectedItem null, so isNewRecord is true until the list
        /// is refilled. Taking the current fields as the baseline keeps Save disabled until the
        /// user changes something.
        /// </summary>
        private void NewRecordEditMode()
        {
            // Clearing the items also fires SelectedIndexChanged if something was selected. That
            // runs UpdateRecord, which may show a discard prompt that the caller has already
            // answered.
            PeopleRecordList.Items.Clear();
            setCustomLabels();
            currentPerson = editedRecord;
            if( hidePersonID )
            {
                FEditPer_TbxIDnumber.PasswordChar = '\0';
            }
            setFormMode(formMode.NewRecord);
        }

        /// <summary>
        /// A record counts as new whenever the list has no selection, whether because it was
        /// cleared for New/Duplicate or because nothing was picked.
        /// </summary>
        private bool isNewRecord
        {
            get { return PeopleRecordList.SelectedItem == null; }
        }

        /// <summary>
        /// For a new, unsaved record nothing is sent to the database, so Delete acts as a cancel.
        /// In every case where discarding is allowed, the list is refilled and the form returns to
        /// the Disabled state.
        /// </summary>
        private void FEditPer_BtnDelete_Click(object sender, System.EventArgs e)
        {
            if (okToDiscardRecord())
            {
                if (!isNewRecord)
                {
                    if (MessageBox.Show(this, GetString("CONFIRM_DELETE_RECORD"), GetString("MBX_EDIT_PERSONS"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
                    savedIndex = PeopleRecordList.SelectedIndex;
                    // The record is deleted using the baseline currentPerson, not the edited
                    // fields. A failure only shows the database's error text and then falls
                    // through to the refresh below.
                    if( !database.DeletePersonRecord( currentPerson ) )
                    {
                        MessageBox.Show(this, GetString(database.LastError), GetString("MBX_EDIT_PERSONS"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else { return; }
            // The selection handler is detached while the list is rebuilt, so the refill cannot
            // trigger UpdateRecord and its discard prompt.
            manageIndexChangeSubscription( false );
            QueryPeopleList();
            manageIndexChangeSubscription( true );
            clearFormData();
            setCustomLabels();
            // Resets the baseline to the empty form, so no changes are reported after the delete.
            currentPerson = editedRecord;
            setFormMode(formMode.Disabled);
        }

        /// <summary>
        /// Returns true when there are no changes, or when the user agrees to discard them.
        /// Answering No leaves the record as it is and moves focus to Save.
        /// </summary>
        private bool okToDiscardRecord()
        {
            if (recordHasChanged)
            {
                DialogResult result = MessageBox.Show(this, GetString("MBX_DISCARD_CHANGES"), GetString("MBX_EDIT_PERSONS"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    FEditPer_BtnSave.Focus();       //Set the focus back to the Save Button
                    return (false);
                }
            }
            return (true);
        }
        
        private void FEditPer_BtnExit_Click(object sender, System.EventArgs e)
        {
            if (okToDiscardRecord())
            {
                // Cancel tells the caller that the dialog was closed through Exit.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Checks each field in turn after trimming, stopping at the first match. The custom data
        /// combos have no Validating handler, so this is the only check for them.
        /// </summary>
        private bool IsAnyIllegalChr()
        {
            if (Regex.IsMatch(FEditPer_TbxLastName.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_TbxFirstName.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_TbxIDnumber.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_CbxCompany.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_CbxLocation.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_CbxCustomData1.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_CbxCustomData2.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_CbxCustomData3.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_CbxCustomData4.Text.Trim(), filter)) return true;
            if (Regex.IsMatch(FEditPer_TbxNote.Text.Trim(), filter)) return true;
            return false;
        }

        /// <summary>
        /// Also trims every field, because the trimmed text is what is written back even when
        /// nothing is removed.
        /// </summary>
        private void RemoveIllegalChr()
        {
            string regReplaceString = Regex.Replace(FEditPer_TbxLastName.Text.Trim(), filter, String.Empty);
            FEditPer_TbxLastName.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_TbxFirstName.Text.Trim(), filter, String.Empty);
            FEditPer_TbxFirstName.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_TbxIDnumber.Text.Trim(), filter, String.Empty);
            FEditPer_TbxIDnumber.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_CbxCompany.Text.Trim(), filter, String.Empty);
            FEditPer_CbxCompany.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_CbxLocation.Text.Trim(), filter, String.Empty);
            FEditPer_CbxLocation.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_CbxCustomData1.Text.Trim(), filter, String.Empty);
            FEditPer_CbxCustomData1.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_CbxCustomData2.Text.Trim(), filter, String.Empty);
            FEditPer_CbxCustomData2.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_CbxCustomData3.Text.Trim(), filter, String.Empty);
            FEditPer_CbxCustomData3.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_CbxCustomData4.Text.Trim(), filter, String.Empty);
            FEditPer_CbxCustomData4.Text = regReplaceString;
            regReplaceString = Regex.Replace(FEditPer_TbxNote.Text.Trim(), filter, String.Empty);
            FEditPer_TbxNote.Text = regReplaceString;
        }

        /// <summary>
        /// Finds the list entry for selectedPerson by building its summary string for the current
        /// sort and searching with FindString, which is a prefix match. For example, with sort
        /// index 0 it searches for RecordSummaryByLastName. Sort choices 3 to 8 fall through to
        /// RecordSummary, even though setPeopleListSort displays those entries with their own
        /// summaries.
        /// </summary>
        private int SelectedRecordsIndex()
        {
            if( selectedPerson == null )
            {
                return -1;
            }
            int result;
            int sortIndex = peopleSortSelection.SelectedIndex;
            PersonRecordFormatter sortMatchRecord = new PersonRecordFormatter();
            sortMatchRecord.FirstName = selectedPerson.FirstName;
            sortMatchRecord.LastName = selectedPerson.LastName;
            sortMatchRecord.IdNumber = selectedPerson.IdNumber;
            // The ID is built unmasked for this search string.
            sortMatchRecord.HideIdNumber = false;
            switch( sortIndex )
            {
                default:
                    result = PeopleRecordList.FindString( sortMatchRecord.RecordSummary );
                break;
                case 0:
                    result = PeopleRecordList.FindString( sortMatchRecord.RecordSummaryByLastName );
                break;
                case 1:
                    result = PeopleRecordList.FindString( sortMatchRecord.RecordSummaryByFirstName );
                break;
                case 2:
                    result = PeopleRecordList.FindString( sortMatchRecord.RecordSummaryByIdNumber );
                break;
            }
            return result;
        }

        private void FEditPer_BtnSave_Click(object sender, System.EventArgs e)
        {
            //Set the Text of the three required fields to return the proper Editted Record Status when the save button is pushed.
            FEditPer_TbxLastName.Text = FEditPer_TbxLastName.Text.Trim();
            // The trimmed text is written back so the length checks below and editedRecord both
            // see the same values. This write also triggers RecordFieldChanged.
            FEditPer_TbxFirstName.Text = FEditPer_TbxFirstName.Text.Trim();
            FEditPer_TbxIDnumber.Text = FEditPer_TbxIDnumber.Text.Trim();

            //Check if the necessary data is put in and if not prompt the user.
            if (FEditPer_TbxLastName.Text.Length == 0 || FEditPer_TbxFirstName.Text.Length == 0 || FEditPer_TbxIDnumber.Text.Length == 0)
            {
                MessageBox.Show(this, GetString("MBX_REQUIRED_PEOPLE"), GetString("MBX_EDIT_PERSONS"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // When illegal characters are found, the save stops whether or not the user lets them
            // be removed. After a removal the user reviews the cleaned fields and presses Save
            // again.
            if (IsAnyIllegalChr() == true)
            {
                DialogResult dialogResult = MessageBox.Show(this, GetString("ILLEGAL_CHAR_REMOVE"), GetString("MBX_EDIT_PERSONS"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    RemoveIllegalChr();
                }
                return;
            }

            //Ask the user if they really want to save the record. 
            if (MessageBox.Show(this, GetString("CONFIRM_RECORD_SAVE"), GetString("MBX_EDIT_PERSONS"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            { return; }
            
            // The list is refilled with the selection handler detached. Then the saved record is
            // reselected, which fires UpdateRecord, and since the fields already match the saved
            // record it loads without a prompt.
            if (SaveRecordToDatabase())
            {
                manageIndexChangeSubscription( false );
                QueryPeopleList();
                manageIndexChangeSubscription( true );
                if( currentPerson != null )
                {
                    selectedPerson = currentPerson;
                    PersonRecordFormatter record = new PersonRecordFormatter( currentPerson );
                    string indexSearchString = String.Empty;
                    try
                    {
                        // Reads the property named by DisplayMember from the wrapper, so the
                        // search uses exactly the text the list shows under the current sort. If
                        // DisplayMember names no property, GetProperty returns null, the call
                        // throws NullReferenceException, and the search string stays empty.
                        indexSearchString = typeof( PersonRecordFormatter ).GetProperty( PeopleRecordList.DisplayMember ).GetValue( record, null ) as string;
                    }
                    catch( NullReferenceException ) { }
                    int newIndex = PeopleRecordList.FindStringExact( indexSearchString );
                    PeopleRecordList.SelectedIndex = newIndex;
                }
            }

            // Re-applies the ViewEdit button states without calling setFormMode, which also covers
            // the case where the save failed and the list was not reloaded.
            FEditPer_BtnNew.Enabled = !viewOnly;
            FEditPer_BtnDelete.Enabled = !viewOnly;
            FEditPer_BtnDuplicate.Enabled = !viewOnly;
            FEditPer_BtnSave.Enabled = okToEnableSave;
            FEditPer_BtnNext.Enabled = false;
            FEditPer_BtnConfig.Enabled = true;
            PeopleRecordList.Enabled = true;
        }

        /// <summary>
        /// Returns false without saving if there is no baseline. If the baseline exists in the
        /// database, that record is replaced using the old record as the key, so renaming a person
        /// updates the existing row rather than adding a new one. Otherwise the edited record is
        /// added. Only on success does the new record become the baseline.
        /// </summary>
        private bool SaveRecordToDatabase()
        {
            if( currentPerson == null )
            {
                //If no records exist, the save button is locked out.  This scenario should never happen.
                return false;
            }
            // Wraps the edited fields together with the ID-hiding setting, so the stored baseline
            // matches the type and masking used for list items.
            PersonRecord newRecord = new PersonRecordFormatter( editedRecord, hidePersonID );

            bool success = false;
            if( database.PersonRecordExists(currentPerson) )
            {
                success = database.UpdatePersonRecord( currentPerson, newRecord );
            }
            else
            {
                success = database.AddNewTestSubjectRecord(newRecord, false);
            }

            if( success )
            {
                currentPerson = newRecord;
            }
            else
            {
                MessageBox.Show(this, GetString(database.LastError), GetString("MBX_EDIT_PERSONS"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            // The ID mask is restored here even when the save failed, because NewRecordEditMode
            // had removed it.
            if( hidePersonID )
            {
                FEditPer_TbxIDnumber.PasswordChar = '*';
            }
            return success;
        }

        /// <summary>
        /// Builds a new record from the fields every time it is read, so it is never a cached
        /// value. All text is uppercased and trimmed. Commas are stripped only from the three
        /// identity fields, matching what RequiredTextbox_Validating enforces. The custom labels
        /// are copied from the label controls.
        /// </summary>
        private PersonRecord editedRecord
        {
            get
            {
                PersonRecord record = new PersonRecord
                {
                    FirstName = FEditPer_TbxFirstName.Text.ToUpper().Trim().Replace( ",", String.Empty ),
                    LastName = FEditPer_TbxLastName.Text.ToUpper().Trim().Replace( ",", String.Empty ),
                    IdNumber = FEditPer_TbxIDnumber.Text.ToUpper().Trim().Replace( ",", String.Empty ),
                    Company = FEditPer_CbxCompany.Text.ToUpper().Trim(),
                    Location = FEditPer_CbxLocation.Text.ToUpper().Trim(),
                    Note = FEditPer_TbxNote.Text.ToUpper().Trim(),
                    Custom1Label = FEditPer_CbxCustom1.Text.ToUpper().Trim(),
                    Custom1 = FEditPer_CbxCustomData1.Text.ToUpper().Trim(),
                    Custom2Label = FEditPer_CbxCustom2.Text.ToUpper().Trim(),
                    Custom2 = FEditPer_CbxCustomData2.Text.ToUpper().Trim(),
                    Custom3Label = FEditPer_CbxCustom3.Text.ToUpper().Trim(),
                    Custom3 = FEditPer_CbxCustomData3.Text.ToUpper().Trim(),
                    Custom4Label = FEditPer_CbxCustom4.Text.ToUpper().Trim(),
                    Custom4 = FEditPer_CbxCustomData4.Text.ToUpper().Trim(),
                    PersonInactive = InactiveRecord.Checked
                };
                return record;
            }
        }

        /// <summary>
        /// False when no baseline exists. Otherwise it reports whether the fields differ from the
        /// baseline, as judged by IsEqualTo.
        /// </summary>
        private bool recordHasChanged
        {
            get
            {
                bool recordChanged = currentPerson != null && !editedRecord.IsEqualTo(currentPerson);
                return recordChanged;
            }
        }

        /// <summary>
        /// Called when the list selection changes. If the user agrees to discard (or there are no
        /// changes), the chosen record is loaded into the fields. If not, the selection is moved
        /// back to the record being edited without re-entering this handler.
        /// </summary>
        private void UpdateRecord()
        {
            string selectedText = PeopleRecordList.Text;
            // The list text is blanked while the prompt is open and put back only if the new
            // selection is accepted.
            PeopleRecordList.Text = String.Empty;
            if (okToDiscardRecord())
            {
                PeopleRecordList.Text = selectedText;
                getSelectedRecord();
                setFormMode(formMode.ViewEdit);
            }
            else
            {
                manageIndexChangeSubscription(false);
                PeopleRecordList.SelectedItem = currentPerson;
                // If the baseline object is not one of the list items, assigning it does not
                // select it, so the selection is cleared instead.
                if(PeopleRecordList.SelectedItem != currentPerson)
                {
                    PeopleRecordList.SelectedIndex = -1;
                }
                manageIndexChangeSubscription(true);
            }
        }

        private void FEditPer_CbxPopleList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRecord();
        }

        private void getSelectedRecord()
        {
            // If nothing is selected, currentPerson becomes null, and SetDialogData then clears
            // the form.
            currentPerson = PeopleRecordList.SelectedItem as PersonRecord;
            // Fill the Dialog with the data for the selected user
            SetDialogData();
        }

        private void SetDialogData()
        {
            // The custom label controls are left as they are here, so they keep the labels from
            // configuration.
            if (currentPerson != null)
            {
                FEditPer_TbxFirstName.Text = currentPerson.FirstName;
                FEditPer_TbxLastName.Text = currentPerson.LastName;
                FEditPer_TbxIDnumber.Text = currentPerson.IdNumber;
                FEditPer_CbxCompany.Text = currentPerson.Company;
                FEditPer_CbxLocation.Text = currentPerson.Location;
                FEditPer_CbxCustomData1.Text = currentPerson.Custom1;
                FEditPer_CbxCustomData2.Text = currentPerson.Custom2;
                FEditPer_CbxCustomData3.Text = currentPerson.Custom3;
                FEditPer_CbxCustomData4.Text = currentPerson.Custom4;
                FEditPer_TbxNote.Text = currentPerson.Note;
                InactiveRecord.Checked = currentPerson.PersonInactive;
            }
            else
            {
                clearFormData();
                setCustomLabels();
            }
        }

        /// <summary>
        /// Disabled locks all fields and allows only New, Config, Exit and the list. ViewEdit
        /// unlocks fields unless viewOnly is set. NewRecord unlocks fields and locks the list and
        /// sort choice, leaving Delete as the way to abandon the entry. In every mode, Save follows
        /// okToEnableSave or is off.
        /// </summary>
        private void setFormMode(formMode mode)
        {
            switch (mode)
            {
                case formMode.Disabled:
                    EnableFields( false );
                    FEditPer_BtnNew.Enabled = !viewOnly;
                    FEditPer_BtnDelete.Enabled = false;
                    FEditPer_BtnDuplicate.Enabled = false;
                    FEditPer_BtnSave.Enabled = false;
                    FEditPer_BtnNext.Enabled = false;
                    FEditPer_BtnConfig.Enabled = true;
                    FEditPer_BtnExit.Enabled = true;
                    PeopleRecordList.Enabled = true;
                    peopleSortSelection.Enabled = true;
                    break;
                case formMode.ViewEdit:
                    EnableFields( !viewOnly );
                    FEditPer_BtnNew.Enabled = !viewOnly;
                    FEditPer_BtnDelete.Enabled = !viewOnly;
                    FEditPer_BtnDuplicate.Enabled = !viewOnly;
                    FEditPer_BtnSave.Enabled = okToEnableSave;
                    FEditPer_BtnNext.Enabled = false;
                    FEditPer_BtnConfig.Enabled = !viewOnly;
                    FEditPer_BtnExit.Enabled = true;
                    PeopleRecordList.Enabled = true;
                    peopleSortSelection.Enabled = true;
                    break;
                case formMode.NewRecord:
                    EnableFields( !viewOnly );
                    FEditPer_BtnNew.Enabled = false;
                    // In NewRecord mode Delete is enabled even when viewOnly is set, because here
                    // it only discards the unsaved entry.
                    FEditPer_BtnDelete.Enabled = true;
                    FEditPer_BtnDuplicate.Enabled = false;
                    FEditPer_BtnSave.Enabled = okToEnableSave;
                    FEditPer_BtnNext.Enabled = false;
                    FEditPer_BtnConfig.Enabled = true;
                    FEditPer_BtnExit.Enabled = true;
                    PeopleRecordList.Enabled = false;
                    peopleSortSelection.Enabled = false;
                    break;
            }
        }

        private void EnableFields( bool enable )
        {
            FEditPer_TbxFirstName.Enabled = enable;
            FEditPer_TbxLastName.Enabled = enable;
            FEditPer_TbxIDnumber.Enabled = enable;
            FEditPer_CbxCompany.Enabled = enable;
            FEditPer_CbxLocation.Enabled = enable;
            FEditPer_CbxCustomData1.Enabled = enable;
            FEditPer_CbxCustomData2.Enabled = enable;
            FEditPer_CbxCustomData3.Enabled = enable;
            FEditPer_CbxCustomData4.Enabled = enable;
            FEditPer_TbxNote.Enabled = enable;
            // The inactive checkbox can be changed only when the database supports the flag.
            InactiveRecord.Enabled = enable && supportsInactiveFlag;
        }

        /// <summary>
        /// Keeps at most one attachment of the handler. Repeated subscribe calls do nothing, and an
        /// unsubscribe with nothing attached does nothing.
        /// </summary>
        private void manageIndexChangeSubscription( bool subscribe )
        {
            if( subscribe && ( subscription == 0 ) )
            {
                PeopleRecordList.SelectedIndexChanged += new EventHandler( FEditPer_CbxPopleList_SelectedIndexChanged );
                ++subscription;
            }
            else if( !subscribe && ( subscription > 0 ) )
            {
                PeopleRecordList.SelectedIndexChanged -= new EventHandler( FEditPer_CbxPopleList_SelectedIndexChanged );
                --subscription;
            }
        }

        /// <summary>
        /// Fetches the people whose PersonInactive equals the state of the "show inactive" box, so
        /// the list shows either active or inactive people, never both. The display sort is set
        /// before the items are added, and the default person is reselected at the end.
        /// </summary>
        private void QueryPeopleList()
        {
            if (database == null) 
            {
                MessageBox.Show(this, GetString("UDX_553"), GetString("MBX_EDIT_PERSONS"));
                return;
            }

            List<PersonRecord> testSubjectRecords = null;

            // This default expression is always replaced by one of the two filters below.
            SearchExpression searchExpression = new SearchExpression();
            
            if (!ShowInactiveRecords.Checked)
            {
                searchExpression = new SearchExpression("PersonInactive", SearchCriteria.Comparer.EqualTo, false);
            }
            else
            {
                searchExpression = new SearchExpression("PersonInactive", SearchCriteria.Comparer.EqualTo, true);
            }

            database.SearchPeople(searchExpression, out testSubjectRecords, null);

            List<PersonRecordFormatter> formattedList = new List<PersonRecordFormatter>();

            foreach( PersonRecord record in testSubjectRecords)
            {
                // Each record is wrapped so the list can show sortable summary strings, with the
                // ID masked when hidePersonID is set.
                formattedList.Add(new PersonRecordFormatter(record,hidePersonID));
            }

            PeopleRecordList.SuspendLayout();
            PeopleRecordList.Items.Clear();
            
            setPeopleListSort();
            PeopleRecordList.Items.AddRange( formattedList.ToArray() );
            // When the person is not found, SelectedRecordsIndex returns -1 and the list has no
            // selection.
            PeopleRecordList.SelectedIndex = SelectedRecordsIndex();
            PeopleRecordList.ResumeLayout();
        }

        /// <summary>
        /// Re-applies the current sort. No attachment of this handler appears in this class.
        /// </summary>
        private void FEditPer_CbxCustomData1_SelectedValueChanged(object sender, EventArgs e)
        {
            setPeopleListSort();
        }

        /// <summary>
        /// Switches the list's display text to the summary for the chosen sort key, then resorts
        /// the list and reselects the item that was selected before.
        /// </summary>
        private void setPeopleListSort()
        {
            PersonRecord selectedListItem = PeopleRecordList.SelectedItem as PersonRecord;
            int sortedBy = peopleSortSelection.SelectedIndex;
            // When IDs are hidden, sort index 2 is skipped in the direction the user moved. For
            // example, going from 1 to 2 selects 3, and going from 3 to 2 selects 1. Setting
            // SelectedIndex raises SelectedIndexChanged again, which reruns this method with the
            // new index once the handler is attached.
            if( hidePersonID && ( sortedBy == 2 ) )
            {
                //If the ID Number is hidden then we can't sort by it
                if( sortedBy < lastSortSelection )
                {
                    peopleSortSelection.SelectedIndex -= 1;
                    return;
                }
                peopleSortSelection.SelectedIndex += 1;
                return;
            }
            
            // Turning Sorted off and on again makes the combo box re-sort its items by the newly
            // chosen display text.
            PeopleRecordList.Sorted = false;
            switch( sortedBy )
            {
                default:
                    PeopleRecordList.DisplayMember = "RecordSummary";
                break;
                case 0:
                    PeopleRecordList.DisplayMember = "RecordSummaryByLastName";
                break;
                case 1:
                    PeopleRecordList.DisplayMember = "RecordSummaryByFirstName";
                break;
                case 2:
                    PeopleRecordList.DisplayMember = "RecordSummaryByIdNumber";
                break;
                case 3:
                    PeopleRecordList.DisplayMember = "RecordSummaryByCompany";
                break;
                case 4:
                    PeopleRecordList.DisplayMember = "RecordSummaryByLocation";
                break;
                case 5:
                    PeopleRecordList.DisplayMember = "RecordSummaryByCustom1";
                break;
                case 6:
                    PeopleRecordList.DisplayMember = "RecordSummaryByCustom2";
                break;
                case 7:
                    PeopleRecordList.DisplayMember = "RecordSummaryByCustom3";
                break;
                case 8:
                    PeopleRecordList.DisplayMember = "RecordSummaryByCustom4";                    
                break;
            }

            PeopleRecordList.Sorted = true;
            PeopleRecordList.SelectedItem = selectedListItem;
            // Recorded after the change so that the skip logic above knows the direction of the
            // next move.
            lastSortSelection = peopleSortSelection.SelectedIndex;

            //Translate message instructions to the user
            string message = GetString("SEARCH_INSTRUCTIONS");
            // The translated instruction is a format string that receives the lowercase name of
            // the sort choice as its first argument.
            string result = string.Format(message, peopleSortSelection.Text.ToLower());
            InstructionLabel.Text = result;


        }

        /// <summary>
        /// Shared handler for every field edit. It only recomputes whether Save may be enabled.
        /// </summary>
        private void RecordFieldChanged(object sender, EventArgs e)
        {
            FEditPer_BtnSave.Enabled = okToEnableSave;
        }

        /// <summary>
        /// Save is allowed only when the fields differ from the baseline and the form is not
        /// view-only.
        /// </summary>
        private bool okToEnableSave
        {
            get { return recordHasChanged && !viewOnly; }
        }
        
        private void FEditPer_BtnNext_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The configuration dialog is modal. Afterwards the field labels and drop-down choices are
        /// reloaded, but the custom entries in the sort list are not.
        /// </summary>
        private void FEditPer_BtnConfig_Click(object sender, EventArgs e)
        {
            CustomFieldConfig fieldForm = new CustomFieldConfig(database);
            fieldForm.ShowDialog();
            setCustomLabels();
        }

        /// <summary>
        /// The custom label texts are also cleared, so callers follow this with setCustomLabels to
        /// restore them.
        /// </summary>
        private void clearFormData()
        {
            PeopleRecordList.Text = String.Empty;
            FEditPer_TbxFirstName.Text = String.Empty;
            FEditPer_TbxLastName.Text = String.Empty;
            FEditPer_TbxIDnumber.Text = String.Empty;
            FEditPer_CbxCompany.Text = String.Empty;
            FEditPer_CbxLocation.Text = String.Empty;
            FEditPer_TbxNote.Text = String.Empty;
            FEditPer_CbxCustom1.Text = String.Empty;
            FEditPer_CbxCustom2.Text = String.Empty;
            FEditPer_CbxCustom3.Text = String.Empty;
            FEditPer_CbxCustom4.Text = String.Empty;
            FEditPer_CbxCustomData1.Text = String.Empty;
            FEditPer_CbxCustomData2.Text = String.Empty;
            FEditPer_CbxCustomData3.Text = String.Empty;
            FEditPer_CbxCustomData4.Text = String.Empty;
            InactiveRecord.Checked = false;
        }

        /// <summary>
        /// Reloads the custom labels and the choice lists for custom data, company and location
        /// from configuration. Items are replaced, not merged. If the configuration cannot be read,
        /// the current labels and lists are left unchanged.
        /// </summary>
        private void setCustomLabels()
        {
            CustomFieldRecord config;
            if (database != null && database.GetCustomLabelConfig(out config))
            {
                FEditPer_CbxCustom1.Text = config.CustomLabel1;
                FEditPer_CbxCustom2.Text = config.CustomLabel2;
                FEditPer_CbxCustom3.Text = config.CustomLabel3;
                FEditPer_CbxCustom4.Text = config.CustomLabel4;
                    
                FEditPer_CbxCustomData1.SuspendLayout();
                FEditPer_CbxCustomData1.Items.Clear();
                FEditPer_CbxCustomData1.Items.AddRange(config.CustomData1.ToArray());
                FEditPer_CbxCustomData1.ResumeLayout();

                FEditPer_CbxCustomData2.SuspendLayout();
                FEditPer_CbxCustomData2.Items.Clear();
                FEditPer_CbxCustomData2.Items.AddRange(config.CustomData2.ToArray());
                FEditPer_CbxCustomData2.ResumeLayout();

                FEditPer_CbxCustomData3.SuspendLayout();
                FEditPer_CbxCustomData3.Items.Clear();
                FEditPer_CbxCustomData3.Items.AddRange(config.CustomData3.ToArray());
                FEditPer_CbxCustomData3.ResumeLayout();

                FEditPer_CbxCustomData4.SuspendLayout();
                FEditPer_CbxCustomData4.Items.Clear();
                FEditPer_CbxCustomData4.Items.AddRange(config.CustomData4.ToArray());
                FEditPer_CbxCustomData4.ResumeLayout();

                FEditPer_CbxCompany.SuspendLayout();
                FEditPer_CbxCompany.Items.Clear();
                FEditPer_CbxCompany.Items.AddRange(config.Companies.ToArray());
                FEditPer_CbxCompany.ResumeLayout();

                FEditPer_CbxLocation.SuspendLayout();
                FEditPer_CbxLocation.Items.Clear();
                FEditPer_CbxLocation.Items.AddRange(config.Locations.ToArray());
                FEditPer_CbxLocation.ResumeLayout();
            }
        }
        /// <summary>
        /// The selection handler is detached while re-sorting, since resorting the items and
        /// reselecting the previous entry would otherwise reach UpdateRecord.
        /// </summary>
        private void peopleSortSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            manageIndexChangeSubscription( false );
            setPeopleListSort();
            manageIndexChangeSubscription( true );
        }

        //The void InputField_Validating sets the illegal characters to a cancel command.
        //So if an illegal character like < > & is in an input field an error occurs.

        void InputField_Validating(object sender, CancelEventArgs e)
        {
            // Shared by the note, company and location controls. Cancelling Validating keeps focus
            // in the control until the characters are removed.
            var ctrl = sender as Control;
            if (Regex.IsMatch(ctrl.Text, filter))
            {
                MessageBox.Show(this, GetString("ILLEGAL_CHAR_WARNING"), GetString("WARNING_NORMAL"));
                e.Cancel = true;
            }
        }

        //The void RequiredTextbox_Validating sets the illegal character comma (,) to a cancel command if the user tries to leave the LastName/FirstName/ID/ textbox
        //When storing data to the XML this character causes possible import file errors.
        void RequiredTextbox_Validating(object sender, CancelEventArgs e)
        {
            // Attached only to TextBox controls in subscribeToEvents, so the cast always succeeds
            // for them.
            var ctrl = sender as TextBox;
            if (ctrl.Text.Contains(","))
            {
                MessageBox.Show(this, GetString("MBX_NO_COMMA"), GetString("MBX_EDIT_PERSONS"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Refills the list for the other inactive state, then reselects the entry whose display
        /// text exactly matches the old one. The reselect usually finds nothing, because each list
        /// contains only active or only inactive people.
        /// </summary>
        private void ShowInactiveRecords_CheckedChanged(object sender, EventArgs e)
        {
            string selectedText = PeopleRecordList.Text;
            manageIndexChangeSubscription( false );
            QueryPeopleList();
            int reselectIndex = PeopleRecordList.FindStringExact( selectedText );
            PeopleRecordList.SelectedIndex = reselectIndex;
            manageIndexChangeSubscription( true );
        }

        /// <summary>
        /// Runs after the checkbox has toggled, so editedRecord already carries the new inactive
        /// value when Save is re-evaluated.
        /// </summary>
        private void InactiveRecord_CheckedChanged(object sender, EventArgs e)
        {
            FEditPer_BtnSave.Enabled = okToEnableSave;
        }
    }
}
