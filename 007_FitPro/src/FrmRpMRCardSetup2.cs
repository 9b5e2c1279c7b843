/*
 * A dialog for building a multi-respirator card: it lists people found in the fit-test database,
 * shows the chosen person's fit-test records as text lines, and lets the user move up to five of
 * those lines into a second list. On load, the people combo box and peopleDictionary are filled.
 * Choosing a person rebuilds the left list and itemDictionary from a database search. Add and
 * Remove move the same strings between the two list boxes. OK maps each string in the right list
 * back through itemDictionary to its record and exposes the records through SelectedMasks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FitTestData;


namespace FitPro
{
    public class FrmRpMRCardSetup2 : Form
    {
        /// <summary>
        /// Structure containing Respirator names and IDs (for the database)
        /// </summary>
        public struct RespObj
        {
            private int nRespiratorID;
            /// <summary>
            /// ID for the respirator (from the SQL database)
            /// </summary>
            public int RespiratorID
            {
                get { return nRespiratorID; }
                set { nRespiratorID = value; }
            }

            private string strRespName;
            /// <summary>
            /// Name of the respirator
            /// </summary>
            public string RespName
            {
                get { return strRespName; }
                set { strRespName = value; }
            }
        } // End of struct RespObj

        public int m_nRespCount;           // Number of respirators in card (1 to 5)

        /// <summary>
        /// A list of the selected masks (filled when the user confirms the dialog)
        /// </summary>
        [CLSCompliant(false)]
        public List<FitTestDataRecord> SelectedMasks { get { return selectedMasks; } }

        /// <summary>
        /// Maps each display string in the left list to its record; it is cleared and refilled
        /// together with that list, so its keys and the list's items stay in step.
        /// </summary>
        private Dictionary<string, FitTestDataRecord> itemDictionary = new Dictionary<string, FitTestDataRecord>();
        private List<FitTestDataRecord> selectedMasks = new List<FitTestDataRecord>();
        /// <summary>
        /// Maps each combo box entry ("Last, First, Id") to its three original field values, so the
        /// person search does not have to split the displayed text.
        /// </summary>
        private Dictionary<string, string[]> peopleDictionary = new Dictionary<string, string[]>();

        private FitTestData.IFitTestDatabase database;

        /// <summary>
        /// Settings source whose LanguageCode picks the string table language on load.
        /// </summary>
        private FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();

        private System.ComponentModel.IContainer components = null;
        private Label FMRCS_lbl1;
        private ComboBox FMRCS_cmboBxPeople;
        private Button FMRCS_btnCancel;
        private Button FMRCS_btnOK;
        private Label FMRCS_lbl2;
        private ListBox FMRCS_lbxRespirators;
        private ListBox FMRCS_lbxSelResp;
        private TextBox FMRCS_txtBxSelPerson;
        private Button FMRCS_btnAdd;
        private Button FMRCS_btnRemove;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;

        /////////////////////////
        // Public Methods
        /////////////////////////

        public FrmRpMRCardSetup2(FitTestData.IFitTestDatabase database)
        {
            InitializeComponent();

            this.database = database;
        }

        private void FrmRpMRCardSetup_OnLoad(object sender, EventArgs e)
        {
            stringDBManager1.CaseSensitive = true;
            stringDBManager1.Add(this);

            // Get data for the current language
            stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
            // Update the strings
            stringDBManager1.UpdateStrings();

            // Replaces the designer's title text with the translated string.
            this.Text = stringDBManager1.GetString(1627);

            DataSet peopleData = new DataSet();

            // The column list fixes the order of ItemArray below (last name, first name, ID
            // number), and the last name is passed as the ordering column.
            if (database.SearchFitTestData(null, out peopleData, new string[] { "Person.LastName", "Person.FirstName", "Person.IdNumber" }, new string[] { "Person.LastName" }))
            {
                //fetch from db and fill in the combo box
                DataTable newTable = peopleData.Tables[0];
                string name;

                foreach (DataRow record in newTable.Rows)
                {
                    // SelIndexChanged looks up this text in peopleDictionary to rebuild the person
                    // search from the original field values.
                    name = string.Format("{0}, {1}, {2}", record.ItemArray[0], record.ItemArray[1], record.ItemArray[2]);

                    // People with identical last name, first name and ID produce the same entry
                    // and are listed once; peopleDictionary keeps the values of the first such
                    // row.
                    if (FMRCS_cmboBxPeople.Items.Contains(name) == false)
                    {
                        FMRCS_cmboBxPeople.Items.Add(name);
                        peopleDictionary[name] = new string[] { record.ItemArray[0].ToString(), record.ItemArray[1].ToString(), record.ItemArray[2].ToString() };
                    }
                } // End of foreach()
            } // End of if()

        } // End of FrmRpMRCardSetup_OnLoad()


        private void FMRCS_cmboBxPeople_SelIndexChanged(object sender, EventArgs e)
        {
            ComboBox cboBox = sender as ComboBox;
            if (cboBox == null || cboBox.SelectedItem == null) return;

            // Both the list and its lookup are reset so that records from an earlier person cannot
            // be resolved under the new one.
            FMRCS_lbxRespirators.Items.Clear();
            itemDictionary.Clear();

            FMRCS_lbxRespirators.DisplayMember = "record.Mask.Description";

            // For example, "Last, First, 42" maps to the stored "Last", "First" and "42", which
            // are then trimmed.
            string[] store = peopleDictionary[cboBox.SelectedItem.ToString()];
            string lastName = store[0].Trim();
            string firstName = store[1].Trim();
            string idstring = store[2].Trim();

            SearchExpression expression = new SearchExpression("Person.LastName", SearchCriteria.Comparer.EqualTo, lastName);
            expression.Add("Person.FirstName", SearchCriteria.Comparer.EqualTo, firstName);
            expression.Add("Person.IdNumber", SearchCriteria.Comparer.EqualTo, idstring);

            // All three fields must match, so only the exact person chosen is searched.
            expression.JoinOperator = SearchExpression.Joiner.And;

            List<FitTestDataRecord> results;

            if (database.SearchFitTestData(expression, out results, new string[] { "TestDateTime", "DESC" }))
            {
                string itemString;

                foreach (FitTestDataRecord record in results)
                {
                    // A record shows as "description, size, retest date", for example "Mask A, M,
                    // 1/2/2030" in a US short-date culture.
                    itemString = string.Format("{0}, {1}, {2}", record.Mask.Description, record.MaskSize, record.RetestDueDate.ToShortDateString());

                    // Records that format to the same string are shown once and only the first one
                    // returned is kept, which also keeps itemDictionary.Add from throwing on a
                    // repeated key.
                    if (FMRCS_lbxRespirators.Items.Contains(itemString) == false)
                    {
                        itemDictionary.Add(itemString, record);
                        FMRCS_lbxRespirators.Items.Add(itemString);
                    }
                } // End of foreach()

                if (FMRCS_lbxRespirators.Items.Count > 0)
                {
                    // Preselects the first record so Add works without a click.
                    FMRCS_lbxRespirators.SelectedIndex = 0;
                }
            } // End if()
            FMRCS_txtBxSelPerson.Text = cboBox.Text;
        } // End of FMRCS_cmboBxPeople_SelIndexChanged();

        private void FMRCS_btnOK_Click(object sender, EventArgs e)
        {
            // Rebuilt on every OK so the result reflects only the right list at close time.
            selectedMasks.Clear();

            FitTestDataRecord selObject;
            foreach (string s in FMRCS_lbxSelResp.Items)
            {
                // Strings with no entry in the current itemDictionary, for example ones added
                // before the person was changed, are skipped rather than throwing.
                if (itemDictionary.TryGetValue(s, out selObject))
                {
                    selectedMasks.Add(selObject);
                }
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FMRCS_btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FMRCS_btnAdd_Click(object sender, EventArgs e)
        {
            int index = FMRCS_lbxRespirators.SelectedIndex;
            // -1 means nothing is selected in the left list.
            if (index == -1) return;

            string strText = (string)FMRCS_lbxRespirators.Items[index];
            
            // Option to limit to 2 respirators or 5 respirators. Currently set for 5.
            if (FMRCS_lbxSelResp.Items.Count < 5)
            {
                FMRCS_lbxSelResp.Items.Add(strText);
                // Moving rather than copying keeps each string in only one list, so it cannot be
                // chosen twice.
                FMRCS_lbxRespirators.Items.RemoveAt(index);
            }
        }

        private void FMRCS_btnRemove_Click(object sender, EventArgs e)
        {
            int index = FMRCS_lbxSelResp.SelectedIndex;
            if (index == -1) return;

            string strText = (string)FMRCS_lbxSelResp.Items[index];

            // The string goes back to the end of the left list, not to its earlier position.
            FMRCS_lbxRespirators.Items.Add(strText);
            FMRCS_lbxSelResp.Items.RemoveAt(index);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRpMRCardSetup2));
            this.FMRCS_lbl1 = new System.Windows.Forms.Label();
            this.FMRCS_cmboBxPeople = new System.Windows.Forms.ComboBox();
            this.FMRCS_btnCancel = new System.Windows.Forms.Button();
            this.FMRCS_btnOK = new System.Windows.Forms.Button();
            this.FMRCS_lbl2 = new System.Windows.Forms.Label();
            this.FMRCS_lbxRespirators = new System.Windows.Forms.ListBox();
            this.FMRCS_lbxSelResp = new System.Windows.Forms.ListBox();
            this.FMRCS_txtBxSelPerson = new System.Windows.Forms.TextBox();
            this.FMRCS_btnAdd = new System.Windows.Forms.Button();
            this.FMRCS_btnRemove = new System.Windows.Forms.Button();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.SuspendLayout();
            // 
            // FMRCS_lbl1
            // 
            this.FMRCS_lbl1.AutoSize = true;
            this.FMRCS_lbl1.Location = new System.Drawing.Point(12, 9);
            this.FMRCS_lbl1.Name = "FMRCS_lbl1";
            this.FMRCS_lbl1.Size = new System.Drawing.Size(84, 13);
            this.FMRCS_lbl1.TabIndex = 0;
            this.FMRCS_lbl1.Text = "Select a person:";
            // 
            // FMRCS_cmboBxPeople
            // 
            this.FMRCS_cmboBxPeople.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.FMRCS_cmboBxPeople.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FMRCS_cmboBxPeople.FormattingEnabled = true;
            this.FMRCS_cmboBxPeople.Location = new System.Drawing.Point(12, 25);
            this.FMRCS_cmboBxPeople.Name = "FMRCS_cmboBxPeople";
            this.FMRCS_cmboBxPeople.Size = new System.Drawing.Size(289, 21);
            this.FMRCS_cmboBxPeople.TabIndex = 0;
            this.FMRCS_cmboBxPeople.SelectedIndexChanged += new System.EventHandler(this.FMRCS_cmboBxPeople_SelIndexChanged);
            // 
            // FMRCS_btnCancel
            // 
            this.FMRCS_btnCancel.Location = new System.Drawing.Point(267, 220);
            this.FMRCS_btnCancel.Name = "FMRCS_btnCancel";
            this.FMRCS_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.FMRCS_btnCancel.TabIndex = 5;
            this.FMRCS_btnCancel.Text = "Cancel";
            this.FMRCS_btnCancel.UseVisualStyleBackColor = true;
            this.FMRCS_btnCancel.Click += new System.EventHandler(this.FMRCS_btnCancel_Click);
            // 
            // FMRCS_btnOK
            // 
            this.FMRCS_btnOK.Location = new System.Drawing.Point(348, 220);
            this.FMRCS_btnOK.Name = "FMRCS_btnOK";
            this.FMRCS_btnOK.Size = new System.Drawing.Size(75, 23);
            this.FMRCS_btnOK.TabIndex = 6;
            this.FMRCS_btnOK.Text = "OK";
            this.FMRCS_btnOK.UseVisualStyleBackColor = true;
            this.FMRCS_btnOK.Click += new System.EventHandler(this.FMRCS_btnOK_Click);
            // 
            // FMRCS_lbl2
            // 
            this.FMRCS_lbl2.AutoSize = true;
            this.FMRCS_lbl2.Location = new System.Drawing.Point(12, 68);
            this.FMRCS_lbl2.Name = "FMRCS_lbl2";
            this.FMRCS_lbl2.Size = new System.Drawing.Size(121, 13);
            this.FMRCS_lbl2.TabIndex = 4;
            this.FMRCS_lbl2.Text = "Select 1 to 5 respirators:";
            // 
            // FMRCS_lbxRespirators
            // 
            this.FMRCS_lbxRespirators.FormattingEnabled = true;
            this.FMRCS_lbxRespirators.HorizontalScrollbar = true;
            this.FMRCS_lbxRespirators.Location = new System.Drawing.Point(12, 84);
            this.FMRCS_lbxRespirators.Name = "FMRCS_lbxRespirators";
            this.FMRCS_lbxRespirators.Size = new System.Drawing.Size(289, 121);
            this.FMRCS_lbxRespirators.TabIndex = 1;
            // 
            // FMRCS_lbxSelResp
            // 
            this.FMRCS_lbxSelResp.FormattingEnabled = true;
            this.FMRCS_lbxSelResp.HorizontalScrollbar = true;
            this.FMRCS_lbxSelResp.Location = new System.Drawing.Point(389, 84);
            this.FMRCS_lbxSelResp.Name = "FMRCS_lbxSelResp";
            this.FMRCS_lbxSelResp.Size = new System.Drawing.Size(289, 121);
            this.FMRCS_lbxSelResp.TabIndex = 4;
            // 
            // FMRCS_txtBxSelPerson
            // 
            this.FMRCS_txtBxSelPerson.Location = new System.Drawing.Point(389, 25);
            this.FMRCS_txtBxSelPerson.Name = "FMRCS_txtBxSelPerson";
            this.FMRCS_txtBxSelPerson.Size = new System.Drawing.Size(289, 20);
            this.FMRCS_txtBxSelPerson.TabIndex = 7;
            // 
            // FMRCS_btnAdd
            // 
            this.FMRCS_btnAdd.Location = new System.Drawing.Point(307, 99);
            this.FMRCS_btnAdd.Name = "FMRCS_btnAdd";
            this.FMRCS_btnAdd.Size = new System.Drawing.Size(76, 23);
            this.FMRCS_btnAdd.TabIndex = 2;
            this.FMRCS_btnAdd.Text = "Add >>";
            this.FMRCS_btnAdd.UseVisualStyleBackColor = true;
            this.FMRCS_btnAdd.Click += new System.EventHandler(this.FMRCS_btnAdd_Click);
            // 
            // FMRCS_btnRemove
            // 
            this.FMRCS_btnRemove.Location = new System.Drawing.Point(307, 128);
            this.FMRCS_btnRemove.Name = "FMRCS_btnRemove";
            this.FMRCS_btnRemove.Size = new System.Drawing.Size(76, 23);
            this.FMRCS_btnRemove.TabIndex = 3;
            this.FMRCS_btnRemove.Text = "<< Remove";
            this.FMRCS_btnRemove.UseVisualStyleBackColor = true;
            this.FMRCS_btnRemove.Click += new System.EventHandler(this.FMRCS_btnRemove_Click);
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmRpMRCardSetup2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(690, 275);
            this.Controls.Add(this.FMRCS_btnRemove);
            this.Controls.Add(this.FMRCS_btnAdd);
            this.Controls.Add(this.FMRCS_txtBxSelPerson);
            this.Controls.Add(this.FMRCS_lbxSelResp);
            this.Controls.Add(this.FMRCS_lbxRespirators);
            this.Controls.Add(this.FMRCS_lbl2);
            this.Controls.Add(this.FMRCS_btnOK);
            this.Controls.Add(this.FMRCS_btnCancel);
            this.Controls.Add(this.FMRCS_cmboBxPeople);
            this.Controls.Add(this.FMRCS_lbl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRpMRCardSetup2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multi-Respirator Card";
            this.Load += new System.EventHandler(this.FrmRpMRCardSetup_OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
