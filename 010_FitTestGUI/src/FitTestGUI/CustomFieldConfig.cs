/*
 * Lets the user edit four custom field names and six pick lists (four custom data lists, companies
 * and locations), stored in the database as one CustomFieldRecord. On load, the record is read
 * from the database into customFieldRecord and copied onto the controls by FillFormWithFreshData.
 * Typing a name, or confirming an edit dialog, sets AnyEntryChanged and enables Save. Saving
 * rebuilds a new record from the controls with UpdateCustomFieldRecordFromForm, writes it, and
 * then refills the form. Exit runs SaveCurrentChanges first, so unsaved edits get a yes/no prompt
 * before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FitTestData;
using TranslationConnector;

namespace FitTestGUI
{
    public partial class CustomFieldConfig : Form
    {
        // Filter text from form
        const string filter = @"[\<\>\&]";

        #region Global Variables
        /// <summary>
        /// Working copy of the configuration. It is replaced after a successful save and after each
        /// confirmed edit dialog, so the Edit dialogs always start from the latest lists.
        /// </summary>
        private CustomFieldRecord customFieldRecord = new CustomFieldRecord();

        /// <summary>
        /// Source of the configuration: GetCustomLabelConfig fills it on load and
        /// SetCustomLabelConfig writes it on save.
        /// </summary>
        private IFitTestDatabase database;
        private System.Data.SqlClient.SqlDataReader reader;
        private int NUM_ELEM = 11;
        /// <summary>
        /// True once a name has been typed or a list edited since the last fill or save. It decides
        /// whether Save writes anything and whether Exit prompts.
        /// </summary>
        bool AnyEntryChanged;
        /// <summary>
        /// Set only while the Save handler runs, so SaveCurrentChanges does not prompt during a
        /// save.
        /// </summary>
        bool SaveProcess;
        bool LoadProcess;
        #endregion
       
        #region Public
        /// <summary>
        /// The database must be supplied before Load fires, because the Load handler reads from it
        /// straight away.
        /// </summary>
        public CustomFieldConfig(IFitTestDatabase database)
        {
            InitializeComponent();
            this.database = database;
        }

        #endregion

        #region Form Event(s)
        /// <summary>
        /// Translation is applied before the data is loaded, so the loaded values are not
        /// overwritten by it.
        /// </summary>
        private void FrmUserConfig_Load(object sender, EventArgs e)
        {
            this.TranslateForm(); // Apply any translation definitions for the form.

            database.GetCustomLabelConfig(out customFieldRecord);
            LoadProcess = true;
            FillFormWithFreshData();
            // Filling the text boxes raises TextChanged, which marks the form dirty. The flag and
            // the Save button are reset after the fill so that a freshly opened form counts as
            // unchanged.
            AnyEntryChanged = false;
            FuserConfg_BtnSave.Enabled = false;
            LoadProcess = false;

            // The combo boxes are made read-only, so list entries can only be changed through the
            // Edit dialogs.
            FuserConfg_CbxCompany.ReadOnly = true;
            FuserConfg_CbxCustomData1.ReadOnly = true;
            FuserConfg_CbxCustomData2.ReadOnly = true;
            FuserConfg_CbxCustomData3.ReadOnly = true;
            FuserConfg_CbxCustomData4.ReadOnly = true;
            FuserConfg_CbxLocation.ReadOnly = true;
        }
        #endregion

        /// <summary>
        /// Wired to the Validating event of the four name text boxes. It rejects any text
        /// containing &lt;, &gt; or &amp;; for example "A&amp;B" matches. Setting Cancel keeps the
        /// focus in the box until the text is corrected.
        /// </summary>
        private void InputField_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Control control = sender as Control;
            if (System.Text.RegularExpressions.Regex.IsMatch(control.Text, filter))
            {
                MessageBox.Show(this, GetString("ILLEGAL_CHAR_WARNING"), GetString("WARNING_NORMAL"));
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Copies customFieldRecord onto every control. Each text box assignment raises
        /// TextChanged, which also updates the matching label, so the dirty flags are cleared at
        /// the end of the method.
        /// </summary>
        private void FillFormWithFreshData()
        {
            FuserConfg_txtBxCustFieldName1.Text = string.Empty;
            FuserConfg_txtBxCustFieldName2.Text = string.Empty;
            FuserConfg_txtBxCustFieldName3.Text = string.Empty;
            FuserConfg_txtBxCustFieldName4.Text = string.Empty;

            FuserConfg_txtBxCustFieldName1.Text = customFieldRecord.CustomLabel1;
            FuserConfg_txtBxCustFieldName2.Text = customFieldRecord.CustomLabel2;
            FuserConfg_txtBxCustFieldName3.Text = customFieldRecord.CustomLabel3;
            FuserConfg_txtBxCustFieldName4.Text = customFieldRecord.CustomLabel4;



            // These controls are Labels, despite their names. UpdateCustomFieldRecordFromForm
            // reads the field names from them, not from the text boxes.
            FuserConfg_CbxCustom1.Text = customFieldRecord.CustomLabel1;
            FuserConfg_CbxCustom2.Text = customFieldRecord.CustomLabel2;
            FuserConfg_CbxCustom3.Text = customFieldRecord.CustomLabel3;
            FuserConfg_CbxCustom4.Text = customFieldRecord.CustomLabel4;

            // Each list combo is emptied and refilled from the matching record list. Layout is
            // suspended while this happens.
            FuserConfg_CbxCustomData1.SuspendLayout();
            FuserConfg_CbxCustomData1.Items.Clear();
            FuserConfg_CbxCustomData1.Items.AddRange
                (customFieldRecord.CustomData1.ToArray());
            FuserConfg_CbxCustomData1.ResumeLayout();

            FuserConfg_CbxCustomData2.SuspendLayout();
            FuserConfg_CbxCustomData2.Items.Clear();
            FuserConfg_CbxCustomData2.Items.AddRange
                (customFieldRecord.CustomData2.ToArray());
            FuserConfg_CbxCustomData2.ResumeLayout();

            FuserConfg_CbxCustomData3.SuspendLayout();
            FuserConfg_CbxCustomData3.Items.Clear();
            FuserConfg_CbxCustomData3.Items.AddRange
                (customFieldRecord.CustomData3.ToArray());
            FuserConfg_CbxCustomData3.ResumeLayout();

            FuserConfg_CbxCustomData4.SuspendLayout();
            FuserConfg_CbxCustomData4.Items.Clear();
            FuserConfg_CbxCustomData4.Items.AddRange
                (customFieldRecord.CustomData4.ToArray());
            FuserConfg_CbxCustomData4.ResumeLayout();

            FuserConfg_CbxCompany.SuspendLayout();
            FuserConfg_CbxCompany.Items.Clear();
            FuserConfg_CbxCompany.Items.AddRange
                (customFieldRecord.Companies.ToArray());
            FuserConfg_CbxCompany.ResumeLayout();

            FuserConfg_CbxLocation.SuspendLayout();
            FuserConfg_CbxLocation.Items.Clear();
            FuserConfg_CbxLocation.Items.AddRange
                (customFieldRecord.Locations.ToArray());
            FuserConfg_CbxLocation.ResumeLayout();

            // The first entry is selected so that each non-empty combo shows a value. An empty
            // list leaves the combo with no selection.
            if (FuserConfg_CbxCompany.Items.Count > 0)
            {
                FuserConfg_CbxCompany.SelectedIndex = 0;
            }
            if (FuserConfg_CbxLocation.Items.Count > 0)
            {
                FuserConfg_CbxLocation.SelectedIndex = 0;
            }
            if (FuserConfg_CbxCustomData1.Items.Count > 0)
            {
                FuserConfg_CbxCustomData1.SelectedIndex = 0;
            }
            if (FuserConfg_CbxCustomData2.Items.Count > 0)
            {
                FuserConfg_CbxCustomData2.SelectedIndex = 0;
            }
            if (FuserConfg_CbxCustomData3.Items.Count > 0)
            {
                FuserConfg_CbxCustomData3.SelectedIndex = 0;
            }
            if (FuserConfg_CbxCustomData4.Items.Count > 0)
            {
                FuserConfg_CbxCustomData4.SelectedIndex = 0;
            }
            AnyEntryChanged = false;
            FuserConfg_BtnSave.Enabled = false;
            LoadProcess=false;
            SaveProcess = false;
        }

        /// <summary>
        /// Builds a new record entirely from the controls: the names come from the mirror labels
        /// and the lists from the combo items. customFieldRecord itself is not modified here. Items
        /// are cast to string, which matches how they were added.
        /// </summary>
        private CustomFieldRecord UpdateCustomFieldRecordFromForm()
        {
            CustomFieldRecord newCustomFieldRecord = new CustomFieldRecord();
            newCustomFieldRecord.CustomLabel1 = FuserConfg_CbxCustom1.Text;
            newCustomFieldRecord.CustomLabel2 = FuserConfg_CbxCustom2.Text;
            newCustomFieldRecord.CustomLabel3 = FuserConfg_CbxCustom3.Text;
            newCustomFieldRecord.CustomLabel4 = FuserConfg_CbxCustom4.Text;
            newCustomFieldRecord.CustomData1.AddRange(FuserConfg_CbxCustomData1.Items.Cast<string>());
            newCustomFieldRecord.CustomData2.AddRange(FuserConfg_CbxCustomData2.Items.Cast<string>());
            newCustomFieldRecord.CustomData3.AddRange(FuserConfg_CbxCustomData3.Items.Cast<string>());
            newCustomFieldRecord.CustomData4.AddRange(FuserConfg_CbxCustomData4.Items.Cast<string>());
            newCustomFieldRecord.Companies.AddRange(FuserConfg_CbxCompany.Items.Cast<string>());
            newCustomFieldRecord.Locations.AddRange(FuserConfg_CbxLocation.Items.Cast<string>());
            return newCustomFieldRecord;
        }

        /// <summary>
        /// Looks up display text by passing the key through the TranslationConnector Translate
        /// extension.
        /// </summary>
        private string GetString(string toTranslate)
        {
            return toTranslate.Translate();
        }

        /// <summary>
        /// When there are unsaved edits and no save is running, the user is asked a yes/no
        /// question. Answering No calls the Save handler with null arguments. Answering Yes leaves
        /// the database untouched. Either way, the form is marked clean afterwards.
        /// </summary>
        private void SaveCurrentChanges()
        {
            if (AnyEntryChanged && !SaveProcess)
            {
                DialogResult dlgResult = MessageBox.Show(GetString("MBX_DISCARD_CHANGES"),
                        GetString("USER_CFG_EDIT_CAPTION"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dlgResult == DialogResult.No)
                {
                    FuserConfg_BtnSave_Click(null, null);
                }               
            }
            
            AnyEntryChanged = false;
            FuserConfg_BtnSave.Enabled = false;
        }

        /// <summary>
        /// The prompt must run before Close, while the controls still hold the edits.
        /// </summary>
        private void FuserConfg_BtnExit_Click(object sender, EventArgs e)
        {
            SaveCurrentChanges();
            this.Close();
        }

        /// <summary>
        /// The record is written only if something changed. The form is then refilled from the
        /// current record in either case, and SaveProcess brackets the whole sequence.
        /// </summary>
        private void FuserConfg_BtnSave_Click(object sender, EventArgs e)
        {
            SaveProcess = true;
            CustomFieldRecord newCustomFieldRecord;
            newCustomFieldRecord = UpdateCustomFieldRecordFromForm();
            
            if (AnyEntryChanged)
            {
                database.SetCustomLabelConfig(newCustomFieldRecord);
                // The saved record becomes the working copy, so the following fill shows exactly
                // what was written.
                customFieldRecord = newCustomFieldRecord;
            }
            FillFormWithFreshData();
            AnyEntryChanged = false;
            FuserConfg_BtnSave.Enabled = false;
            SaveProcess = false;
        }

        /// <summary>
        /// Empties the name boxes and all six combos. It does not touch customFieldRecord or the
        /// dirty flags.
        /// </summary>
        private void ClearDisplay()
        {
            this.FuserConfg_txtBxCustFieldName1.Text = String.Empty;
            this.FuserConfg_txtBxCustFieldName2.Text = String.Empty;
            this.FuserConfg_txtBxCustFieldName3.Text = String.Empty;
            this.FuserConfg_txtBxCustFieldName4.Text = String.Empty;


            this.FuserConfg_CbxCustomData1.Items.Clear();
            this.FuserConfg_CbxCustomData2.Items.Clear();
            this.FuserConfg_CbxCustomData3.Items.Clear();
            this.FuserConfg_CbxCustomData4.Items.Clear();

            this.FuserConfg_CbxLocation.Items.Clear();
            this.FuserConfg_CbxCompany.Items.Clear();

        }

        /// <summary>
        /// Each of the four name handlers marks the form dirty, enables Save and mirrors the typed
        /// text into its label. The label is what gets saved.
        /// </summary>
        private void FuserConfg_txtBxCustFieldName1_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FuserConfg_BtnSave.Enabled = true;
            FuserConfg_CbxCustom1.Text = FuserConfg_txtBxCustFieldName1.Text;
        }

        private void FuserConfg_txtBxCustFieldName2_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FuserConfg_BtnSave.Enabled = true;
            FuserConfg_CbxCustom2.Text = FuserConfg_txtBxCustFieldName2.Text;
        }

        private void FuserConfg_txtBxCustFieldName3_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FuserConfg_BtnSave.Enabled = true;
            FuserConfg_CbxCustom3.Text = FuserConfg_txtBxCustFieldName3.Text;
        }

        private void FuserConfg_txtBxCustFieldName4_TextChanged(object sender, EventArgs e)
        {
            AnyEntryChanged = true;
            FuserConfg_BtnSave.Enabled = true;
            FuserConfg_CbxCustom4.Text = FuserConfg_txtBxCustFieldName4.Text;
        }

        /// <summary>
        /// One shared click handler for all six Edit buttons. The sender chooses which record list,
        /// which dialog title and which combo to use. For the custom lists the title is the current
        /// field name; for company and location it is a translated fixed key.
        /// </summary>
        private void FuserConfg_BtnCSDat1Edit_Click(object sender, EventArgs e)
        {
            string LIST_NAME = String.Empty;
            List<string> array = null;
            ComboBox newCombo = null;

            if (Object.Equals(sender, FuserConfg_BtnCSDat1Edit))
            {
                array = this.customFieldRecord.CustomData1;
                LIST_NAME = this.FuserConfg_CbxCustom1.Text;
                newCombo = FuserConfg_CbxCustomData1;
            }
            else if (Object.Equals(sender, FuserConfg_BtnCSDat2Edit))
            {
                array = this.customFieldRecord.CustomData2;
                LIST_NAME = this.FuserConfg_CbxCustom2.Text;
                newCombo = FuserConfg_CbxCustomData2;
            }
            else if (Object.Equals(sender, FuserConfg_BtnCSDat3Edit))
            {
                array = this.customFieldRecord.CustomData3;
                LIST_NAME = this.FuserConfg_CbxCustom3.Text;
                newCombo = FuserConfg_CbxCustomData3;
            }
            else if (Object.Equals(sender, FuserConfg_BtnCSDat4Edit))
            {
                array = this.customFieldRecord.CustomData4;
                LIST_NAME = this.FuserConfg_CbxCustom4.Text;
                newCombo = FuserConfg_CbxCustomData4;
            }
            else if (Object.Equals(sender, FuserConfg_BtnCompanyEdit))
            {
                array = this.customFieldRecord.Companies;
                LIST_NAME = GetString("Company");
                newCombo = FuserConfg_CbxCompany;
            }
            else if (Object.Equals(sender, FuserConfg_BtnLocationEdit))
            {
                array = this.customFieldRecord.Locations;
                LIST_NAME = GetString("Location");
                newCombo = FuserConfg_CbxLocation;
            }
            // The current selection is remembered before the dialog opens, so it can be restored
            // afterwards.
            string currentComboText = newCombo.Text;
            CustomFieldConfigEdit cstmdf = new CustomFieldConfigEdit();
            // The dialog receives the entries of the current list, and the chosen title is passed
            // to it through LIST_NAME.
            cstmdf.csLedit.AddRange(array);

            cstmdf.LIST_NAME = LIST_NAME;


            if (cstmdf.ShowDialog() == DialogResult.OK)
            {
                // Update the customFieldRecord:
                newCombo.Items.Clear();
                // On OK, the combo takes the dialog's list. The whole record is then rebuilt from
                // the controls, so it also picks up any name changes that have not been saved yet.
                newCombo.Items.AddRange(cstmdf.csLedit.ToArray());
                customFieldRecord = UpdateCustomFieldRecordFromForm();
                AnyEntryChanged = true;
                FuserConfg_BtnSave.Enabled = true;
            }

            // Runs whether the dialog was confirmed or cancelled. Example: "North" was selected
            // and is now at index 2, so index 2 is selected. If "North" was removed,
            // FindStringExact returns -1 and index 0 stays selected.
            if (newCombo.Items.Count != 0)
            {
                newCombo.SelectedIndex = 0;
                // Attempt to keep the same item selected if it was in there, otherwise keep 0
                int index = -1;
                if (currentComboText != String.Empty)
                {
                    index = newCombo.FindStringExact(currentComboText);
                    if (index != -1)
                        newCombo.SelectedIndex = index;
                }
            }
            else
            {
                // When the list is empty, the text and the selection are cleared, so no stale
                // value is shown.
                newCombo.Text = string.Empty;
                newCombo.SelectedIndex = -1;
            }

        }
    }
}
