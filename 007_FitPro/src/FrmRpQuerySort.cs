/*
 * Lets the user choose the columns a report is sorted by, and their order, working on the Report
 * passed in. Load fills the available list from column lists picked by the report's name, or from
 * the report's own query columns. It then moves any columns already in m_SortColNames into the
 * selected list. Add and Remove shift items between the two lists. Next maps each selected display
 * name back to a property name and rewrites the report's sort columns and count. Back and Exit
 * close without touching the report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using FitTestData;
using TranslationConnector;


namespace FitPro
{
	/// <summary>
	/// Summary description for FrmRpQuerySort.
	/// </summary>
	/// 

	public class FrmRpQuerySort : System.Windows.Forms.Form
	{
		//---------------------------------------------------------------------------
		// global variables
		private IFitTestDatabase database;

		private System.ComponentModel.IContainer components;

		// global variables
		private System.Windows.Forms.Label FRSort_lbl1;
		private System.Windows.Forms.ListBox FRSort_listBxAvailFields;
		private System.Windows.Forms.ListBox FRSort_listBxSelectFields;
		private System.Windows.Forms.Button FRSort_btnAdd;
		private System.Windows.Forms.Button FRSort_btnRemove;
		private System.Windows.Forms.Button FRSort_btnBack;
		private System.Windows.Forms.Button FRSort_btnNext;
		private System.Windows.Forms.Button FRSort_btnExit;
		private System.Windows.Forms.Label FRSort_lbl2;
		private System.Windows.Forms.Label FRSort_lbl3;

		/// <summary>
		/// Holds the same property names that Next writes to theReport.m_SortColNames, in the same
		/// order. Exit empties it.
		/// </summary>
		public ArrayList m_SortFieldArray;

		private string m_strTableName;
		private string m_strCriteria="";

        /// <summary>
        /// Next (when any field is selected) and Exit reset this to an empty string. No code here
        /// gives it any other value.
        /// </summary>
        public string strCriteria { get { return m_strCriteria; } }
		public Report theReport;

#region Use with the new language manager
		private QuabeLix.TeldeviaStringDBManager stringDBManager1;
#endregion
        // settings manager for localization.
        FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;

		public FrmRpQuerySort(ref Report rep)
		{
			this.theReport = rep;

			InitializeComponent();
			database = DatabaseManager.GetCurrentDatabase();
#region Use with the new language manager
			stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
#endregion

			m_strTableName = rep.m_strTable;
			m_SortFieldArray = new ArrayList();

            // Each construction replaces the shared settings object's column lists with fresh
            // copies of the FitProConstants defaults. FillAvailListBox therefore reads those
            // defaults rather than any earlier changes.
            FPsetMgr.set.peopleCol = new List<string>(FitProConstants.PEOPLE_DISPLAY_COL);
            FPsetMgr.set.dailyCol = new List<string>(FitProConstants.DAILY_DISPLAY_COL);
            FPsetMgr.set.respiratorCol = new List<string>(FitProConstants.RESPIRATOR_DISPLAY_COL);
            FPsetMgr.set.protocolCol = new List<string>(FitProConstants.PROTOCOL_DISPLAY_COL);
            FPsetMgr.set.fittestCol = new List<string>(FitProConstants.FITTEST_DISPLAY_COL);
		}
		
        // event handler for btnBack
		private void FRSort_btnBack_Click(object sender, System.EventArgs e)
		{
            // Ignore lets the caller tell Back apart from Next (OK) and Exit (Cancel).
            DialogResult = DialogResult.Ignore;
            Close();
		}

		// event handler for btnNext
		private void FRSort_btnNext_Click(object sender, System.EventArgs e)
		{
			// Both lists are rebuilt from scratch. If the user empties the selected list and
			// clicks Next, the report ends up with no sort columns and an m_nbrSorts of 0.
			m_SortFieldArray.Clear();
			theReport.m_SortColNames.Clear();

			// create sort columns.  Create criteria column.
			int nbrFields = FRSort_listBxSelectFields.Items.Count;
			theReport.m_nbrSorts = nbrFields;

            if (nbrFields > 0)
            {
                theReport.m_nbrSorts = nbrFields;
                // Items are read top to bottom, so the order in which the user added fields
                // becomes the sort order. For example, adding B and then A stores B's property
                // name first.
                for (int i = 0; i < nbrFields; i++)
                {
                    // map display name into the property name
                    string propertyName;
                    string displayName = 
						(string)FRSort_listBxSelectFields.Items[i];

                    if (displayName != null &&
                        ChangeToPropertyName(m_strTableName, displayName,
                                    out propertyName))
                    {
                        theReport.m_SortColNames.Add(propertyName);
                        m_SortFieldArray.Add((object)propertyName);
                    }
                }
                
                // in case any are invalid.
                theReport.m_nbrSorts = theReport.m_SortColNames.Count;

                m_strCriteria = "";
            }

            DialogResult = DialogResult.OK;
            Close();     
		} 

        // maps a display name into a property name
        private bool ChangeToPropertyName(string tableName, string displayName,
                                           out string propertyName)
        {
            // The mapping belongs to theReport. With no report, the out value is String.Empty and
            // false is returned, so the caller skips that field.
            bool retVal = false;

            if (theReport != null)
            {
                retVal = theReport.ChangeToPropertyName(displayName, out propertyName);
            }
            else
            {
                propertyName = String.Empty;
            }
            return retVal;

        } 
        
        // event handler for btnExit
		private void FRSort_btnExit_Click(object sender, System.EventArgs e)
		{
			// Only the local list and the criteria are reset; theReport keeps the sort columns it
			// had when the form opened.
			m_SortFieldArray.Clear();
            m_strCriteria = "";
            DialogResult = DialogResult.Cancel;
            Close();
		}

		// event handler for btnAdd
		private void FRSort_btnAdd_Click(object sender, System.EventArgs e)
		{
			string strItem;

			int idx = FRSort_listBxAvailFields.SelectedIndex;
			if (idx != -1)
			{
				// Text is the selected item's text. It is appended to the end of the selected
				// list, which fixes its place in the sort order.
				strItem = FRSort_listBxAvailFields.Text;
                FRSort_listBxSelectFields.Items.Add(strItem);
				FRSort_listBxAvailFields.Items.RemoveAt(idx);
			}
		}

		// event handler for btnRemove
		private void FRSort_btnRemove_Click(object sender, System.EventArgs e)
		{
			string strItem;

			int idx = FRSort_listBxSelectFields.SelectedIndex;
			if (idx != -1)
			{
				strItem = FRSort_listBxSelectFields.Text;
				// A removed field goes to the end of the available list, not back to its earlier
				// position.
				FRSort_listBxAvailFields.Items.Add(strItem);
				FRSort_listBxSelectFields.Items.RemoveAt(idx);
			}
		}

		/// <summary>
		/// This must run after FillAvailListBox. It removes each field already chosen as a sort
		/// column from the available list, so no field shows in both lists.
		/// </summary>
		private void FillSelectedListBox() 
		{
			FRSort_listBxSelectFields.Items.Clear();
			// NOTE: the display items are created from the sort columns
			int nbrSelCols = theReport.m_SortColNames.Count;
			for (int i = 0; i < nbrSelCols; i++)
			{
				// map the property name into a display name
				string displayName = (string)theReport.m_SortColNames[i];

				// check and see if translation needed
				if (displayName != string.Empty && 
                    this.ChangeToDisplayName(m_strTableName,
                                  (string)theReport.m_SortColNames[i],
                                   out displayName))
				{
					// FindStringExact returns -1 when there is no whole-text match, for example
					// when the available list was left empty for a due report. The field is still
					// added to the selected list.
					int idx = FRSort_listBxAvailFields.FindStringExact(displayName);
					if (idx != -1)
					{
						FRSort_listBxAvailFields.Items.RemoveAt(idx);
					}
					FRSort_listBxSelectFields.Items.Add(displayName);
				}
			}
		}	

		// map the given name into another name
        private bool ChangeToDisplayName(string tableName, string propertyName,
                                          out string displayName)
		{
			// This is ChangeToPropertyName in reverse: the report maps a stored property name to
			// its display text. With no report, the result is false and String.Empty.
			bool retVal = false;

			if (theReport != null)
			{
                retVal =
                    theReport.ChangeToDisplayName(propertyName, out displayName);
			}
            else
            {
                displayName = string.Empty;
            }
            return retVal;
		}

        private void FillAvailListBox()
        {
            FRSort_listBxAvailFields.Items.Clear();

            // Report names are compared ignoring case, and each built-in report name selects one
            // settings column list whose entries are translated for display. Next Due and Past Due
            // reports return with the list empty, so no field can be added for them.
            if (string.Compare(theReport.m_strReportName, "People Report", true) == 0)
            {
                foreach (string column in FPsetMgr.set.peopleCol)
                {
                    FRSort_listBxAvailFields.Items.Add(column.Translate());
                }
            }
            else if (String.Compare(theReport.m_strReportName,
                        "Respirator Report", true) == 0)
            {
                foreach (string column in FPsetMgr.set.respiratorCol)
                {
                    FRSort_listBxAvailFields.Items.Add(column.Translate());
                }
            }
            else if (String.Compare(theReport.m_strReportName,
                    "Daily Checks Report", true) == 0)
            {
                foreach (string column in FPsetMgr.set.dailyCol)
                {
                    FRSort_listBxAvailFields.Items.Add(column.Translate());
                }
            }   
            else if (String.Compare(theReport.m_strReportName,
                   "Next Due Report", true) == 0)
            {
                //Hide for next & Past Due reports.
                return;
            }
            else if (String.Compare(theReport.m_strReportName,
                  "Past Due Report", true) == 0)
            {
                //Hide for next & Past Due reports.
                return;
            }
            else if (String.Compare(theReport.m_strReportName,
                   "Fit test Report", true) == 0 || 
                   String.Compare(theReport.m_strReportName,
                   "Fittest Report", true) == 0)
            {
                foreach (string column in FPsetMgr.set.fittestCol)
                {
                    FRSort_listBxAvailFields.Items.Add(column.Translate());
                }
            }    
            else if (theReport.nbrColumns > 0)
            {
                string translatedColumn;
                // go get available fields by the query
                for (int index = 0; index < theReport.nbrColumns; index++)
                {
                    // Any other report with columns offers the columns of its own query, each
                    // turned into display text by the report's mapping. The list takes whatever
                    // text that mapping writes out. With no columns, the list stays empty.
                    translatedColumn = theReport.m_Columns[index].m_strColName;

                    // need to translate?
                    if (!string.IsNullOrEmpty(translatedColumn))
                    {
                        this.ChangeToDisplayName(m_strTableName,
                                                      theReport.m_Columns[index].m_strColName,
                                                       out translatedColumn);
                        FRSort_listBxAvailFields.Items.Add(translatedColumn);
                    }
                }
            }
        }
       

		private void FrmRpQuerySort_Load(object sender, System.EventArgs e)
		{
#region Use with the new language manager
			stringDBManager1.CaseSensitive = true;
			stringDBManager1.Add(this);
			stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
			stringDBManager1.UpdateStrings();
#endregion

			// display fields for custom table are the columns that were selected in the query
			FillAvailListBox();
			FillSelectedListBox();
		}

		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRpQuerySort));
            this.FRSort_lbl1 = new System.Windows.Forms.Label();
            this.FRSort_listBxAvailFields = new System.Windows.Forms.ListBox();
            this.FRSort_listBxSelectFields = new System.Windows.Forms.ListBox();
            this.FRSort_btnAdd = new System.Windows.Forms.Button();
            this.FRSort_btnRemove = new System.Windows.Forms.Button();
            this.FRSort_btnBack = new System.Windows.Forms.Button();
            this.FRSort_btnNext = new System.Windows.Forms.Button();
            this.FRSort_btnExit = new System.Windows.Forms.Button();
            this.FRSort_lbl2 = new System.Windows.Forms.Label();
            this.FRSort_lbl3 = new System.Windows.Forms.Label();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.SuspendLayout();
            // 
            // FRSort_lbl1
            // 
            this.FRSort_lbl1.AutoSize = true;
            this.FRSort_lbl1.Location = new System.Drawing.Point(12, 18);
            this.FRSort_lbl1.Name = "FRSort_lbl1";
            this.FRSort_lbl1.Size = new System.Drawing.Size(62, 13);
            this.FRSort_lbl1.TabIndex = 0;
            this.FRSort_lbl1.Text = "FRSort_lbl1";
            // 
            // FRSort_listBxAvailFields
            // 
            this.FRSort_listBxAvailFields.FormattingEnabled = true;
            this.FRSort_listBxAvailFields.Location = new System.Drawing.Point(12, 82);
            this.FRSort_listBxAvailFields.Name = "FRSort_listBxAvailFields";
            this.FRSort_listBxAvailFields.Size = new System.Drawing.Size(217, 186);
            this.FRSort_listBxAvailFields.TabIndex = 1;
            // 
            // FRSort_listBxSelectFields
            // 
            this.FRSort_listBxSelectFields.FormattingEnabled = true;
            this.FRSort_listBxSelectFields.Location = new System.Drawing.Point(338, 82);
            this.FRSort_listBxSelectFields.Name = "FRSort_listBxSelectFields";
            this.FRSort_listBxSelectFields.Size = new System.Drawing.Size(211, 186);
            this.FRSort_listBxSelectFields.TabIndex = 2;
            // 
            // FRSort_btnAdd
            // 
            this.FRSort_btnAdd.Location = new System.Drawing.Point(235, 136);
            this.FRSort_btnAdd.Name = "FRSort_btnAdd";
            this.FRSort_btnAdd.Size = new System.Drawing.Size(97, 23);
            this.FRSort_btnAdd.TabIndex = 3;
            this.FRSort_btnAdd.Text = "Add >>";
            this.FRSort_btnAdd.UseVisualStyleBackColor = true;
            this.FRSort_btnAdd.Click += new System.EventHandler(this.FRSort_btnAdd_Click);
            // 
            // FRSort_btnRemove
            // 
            this.FRSort_btnRemove.Location = new System.Drawing.Point(235, 179);
            this.FRSort_btnRemove.Name = "FRSort_btnRemove";
            this.FRSort_btnRemove.Size = new System.Drawing.Size(97, 23);
            this.FRSort_btnRemove.TabIndex = 4;
            this.FRSort_btnRemove.Text = "<< Remove";
            this.FRSort_btnRemove.UseVisualStyleBackColor = true;
            this.FRSort_btnRemove.Click += new System.EventHandler(this.FRSort_btnRemove_Click);
            // 
            // FRSort_btnBack
            // 
            this.FRSort_btnBack.Location = new System.Drawing.Point(122, 295);
            this.FRSort_btnBack.Name = "FRSort_btnBack";
            this.FRSort_btnBack.Size = new System.Drawing.Size(97, 23);
            this.FRSort_btnBack.TabIndex = 5;
            this.FRSort_btnBack.Text = "<<&Back";
            this.FRSort_btnBack.UseVisualStyleBackColor = true;
            this.FRSort_btnBack.Click += new System.EventHandler(this.FRSort_btnBack_Click);
            // 
            // FRSort_btnNext
            // 
            this.FRSort_btnNext.Location = new System.Drawing.Point(237, 295);
            this.FRSort_btnNext.Name = "FRSort_btnNext";
            this.FRSort_btnNext.Size = new System.Drawing.Size(97, 23);
            this.FRSort_btnNext.TabIndex = 6;
            this.FRSort_btnNext.Text = "&Next>>";
            this.FRSort_btnNext.UseVisualStyleBackColor = true;
            this.FRSort_btnNext.Click += new System.EventHandler(this.FRSort_btnNext_Click);
            // 
            // FRSort_btnExit
            // 
            this.FRSort_btnExit.Location = new System.Drawing.Point(350, 295);
            this.FRSort_btnExit.Name = "FRSort_btnExit";
            this.FRSort_btnExit.Size = new System.Drawing.Size(97, 23);
            this.FRSort_btnExit.TabIndex = 7;
            this.FRSort_btnExit.Text = "&Exit";
            this.FRSort_btnExit.UseVisualStyleBackColor = true;
            this.FRSort_btnExit.Click += new System.EventHandler(this.FRSort_btnExit_Click);
            // 
            // FRSort_lbl2
            // 
            this.FRSort_lbl2.AutoSize = true;
            this.FRSort_lbl2.Location = new System.Drawing.Point(9, 57);
            this.FRSort_lbl2.Name = "FRSort_lbl2";
            this.FRSort_lbl2.Size = new System.Drawing.Size(77, 13);
            this.FRSort_lbl2.TabIndex = 8;
            this.FRSort_lbl2.Text = "Available fields";
            // 
            // FRSort_lbl3
            // 
            this.FRSort_lbl3.AutoSize = true;
            this.FRSort_lbl3.Location = new System.Drawing.Point(335, 57);
            this.FRSort_lbl3.Name = "FRSort_lbl3";
            this.FRSort_lbl3.Size = new System.Drawing.Size(76, 13);
            this.FRSort_lbl3.TabIndex = 9;
            this.FRSort_lbl3.Text = "Selected fields";
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmRpQuerySort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(561, 339);
            this.ControlBox = false;
            this.Controls.Add(this.FRSort_lbl3);
            this.Controls.Add(this.FRSort_lbl2);
            this.Controls.Add(this.FRSort_btnExit);
            this.Controls.Add(this.FRSort_btnNext);
            this.Controls.Add(this.FRSort_btnBack);
            this.Controls.Add(this.FRSort_btnRemove);
            this.Controls.Add(this.FRSort_btnAdd);
            this.Controls.Add(this.FRSort_listBxSelectFields);
            this.Controls.Add(this.FRSort_listBxAvailFields);
            this.Controls.Add(this.FRSort_lbl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRpQuerySort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select fields to use for sorting";
            this.Load += new System.EventHandler(this.FrmRpQuerySort_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion	
	}
}
