/*
 * One wizard step in which the user picks up to six report columns from the fields of the report's
 * table. Load fills each of the six drop-downs with a blank item plus the translated display names
 * of the table's fields, then preselects the columns already on the report. Next turns each
 * non-blank choice into a property name and rejects duplicates. It then writes the list into the
 * Report passed to the constructor and closes with OK, while Back and Exit close with Ignore and
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FitTestData;
using TranslationConnector;

namespace FitPro
{
	/// <summary>
	/// Column step of the custom report wizard: up to six report columns, in order, each picked from
	/// the fields of the report's table. Next stores them on the caller's Report as property names
	/// (the names the custom query and the sort step use) and returns OK; Back returns Ignore and
	/// Exit returns Cancel, leaving the columns unchanged. A field picked twice shows FrmNoDuplicates
	/// and keeps the dialog open.
	/// </summary>
	public class FrmRpQuerySelectColumns : System.Windows.Forms.Form
	{
		// CustomReport.xsl and FrmRpView lay out at most six custom columns.
		private const int MaxColumns = 6;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label FRSelCol_lbl1;
		private System.Windows.Forms.Label[] FRSelCol_lblColumns;
		private System.Windows.Forms.ComboBox[] FRSelCol_cmbColumns;
		private System.Windows.Forms.Button FRSelCol_btnBack;
		private System.Windows.Forms.Button FRSelCol_btnNext;
		private System.Windows.Forms.Button FRSelCol_btnExit;

		public Report theReport;

		private QuabeLix.TeldeviaStringDBManager stringDBManager1;
		// settings manager for localization.
		FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;

		public FrmRpQuerySelectColumns(ref Report rep)
		{
			this.theReport = rep;
			InitializeComponent();
		}

		/// <summary>
		/// Display names of the fields of the report's table, as the criteria step lists them.
		/// </summary>
		private string[] GetTableFields()
		{
			switch (theReport.m_strTable)
			{
				case "Daily":
					return FitProConstants.DAILY_DISPLAY_COL;
				case "People":
					// The People table offers the custom people columns only when the current
					// database supports the inactive flag.
					return DatabaseManager.GetCurrentDatabase().SupportsInactiveFlag ?
						FitProConstants.CUSTOM_PEOPLE_DISPLAY_COL : FitProConstants.PEOPLE_DISPLAY_COL;
				case "Protocol":
					return FitProConstants.PROTOCOL_DISPLAY_COL;
				case "Respirator":
					return FitProConstants.RESPIRATOR_DISPLAY_COL;
				case "Fittest":
				case "FTfittest":
				case "fittest":
					return FitProConstants.FITTEST_DISPLAY_COL;
			}
			// An unknown table name gives an empty list, so each drop-down then holds only the
			// blank item.
			return new string[0];
		}

		private void FrmRpQuerySelectColumns_Load(object sender, System.EventArgs e)
		{
			stringDBManager1.CaseSensitive = true;
			stringDBManager1.Add(this);
			stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
			stringDBManager1.UpdateStrings();

			string[] fields = GetTableFields();
			for (int i = 0; i < MaxColumns; i++)
			{
				// The empty first item leaves the column out.
				FRSelCol_cmbColumns[i].Items.Add("");
				foreach (string field in fields)
				{
					FRSelCol_cmbColumns[i].Items.Add(field.Translate());
				}
				FRSelCol_cmbColumns[i].SelectedIndex = 0;
			}
			// Coming back from a later step shows the columns chosen before.
			for (int i = 0; i < theReport.nbrColumns && i < MaxColumns; i++)
			{
				// Stored names are property names, so they are turned back into display names to
				// find the matching item. Index 0 is the blank item and -1 means not found, and
				// either one leaves the blank selected.
				int idx = FRSelCol_cmbColumns[i].FindStringExact(theReport.ChangeToDisplayName(theReport.m_Columns[i].m_strColName));
				if (idx > 0)
				{
					FRSelCol_cmbColumns[i].SelectedIndex = idx;
				}
			}
		}

		private void FRSelCol_btnNext_Click(object sender, System.EventArgs e)
		{
			List<string> columns = new List<string>();
			foreach (ComboBox combo in FRSelCol_cmbColumns)
			{
				// Blank boxes are skipped, so picks in boxes 1, 3 and 5 become columns 1 to 3 with
				// no gaps.
				if (string.IsNullOrEmpty(combo.Text))
				{
					continue;
				}
				string propertyName = theReport.ChangeToPropertyName(combo.Text);
				// Duplicates are checked on the property name. The first repeat shows the warning
				// and returns before the report is changed.
				if (columns.Contains(propertyName))
				{
					new FrmNoDuplicates().ShowDialog(this);
					return;
				}
				columns.Add(propertyName);
			}
			// A report needs at least one column.
			if (columns.Count == 0)
			{
				return;
			}
			// Only the first nbrColumns entries of m_Columns are overwritten; later entries keep
			// their old values.
			theReport.nbrColumns = columns.Count;
			for (int i = 0; i < columns.Count; i++)
			{
				theReport.m_Columns[i].m_strColName = columns[i];
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void FRSelCol_btnBack_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Ignore;
			Close();
		}

		private void FRSelCol_btnExit_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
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

		private void InitializeComponent()
		{
			this.FRSelCol_lbl1 = new System.Windows.Forms.Label();
			this.FRSelCol_lblColumns = new System.Windows.Forms.Label[MaxColumns];
			this.FRSelCol_cmbColumns = new System.Windows.Forms.ComboBox[MaxColumns];
			this.FRSelCol_btnBack = new System.Windows.Forms.Button();
			this.FRSelCol_btnNext = new System.Windows.Forms.Button();
			this.FRSelCol_btnExit = new System.Windows.Forms.Button();
			this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
			this.SuspendLayout();
			// 
			// FRSelCol_lbl1
			// 
			this.FRSelCol_lbl1.AutoSize = true;
			this.FRSelCol_lbl1.Location = new System.Drawing.Point(12, 18);
			this.FRSelCol_lbl1.Name = "FRSelCol_lbl1";
			this.FRSelCol_lbl1.Text = "Select the report columns in order";
			this.Controls.Add(this.FRSelCol_lbl1);
			for (int i = 0; i < MaxColumns; i++)
			{
				this.FRSelCol_lblColumns[i] = new System.Windows.Forms.Label();
				this.FRSelCol_lblColumns[i].AutoSize = true;
				this.FRSelCol_lblColumns[i].Location = new System.Drawing.Point(12, 55 + 30 * i);
				this.FRSelCol_lblColumns[i].Name = "FRSelCol_lblColumn" + (i + 1);
				this.FRSelCol_lblColumns[i].Text = "Column " + (i + 1);
				this.FRSelCol_cmbColumns[i] = new System.Windows.Forms.ComboBox();
				this.FRSelCol_cmbColumns[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.FRSelCol_cmbColumns[i].Location = new System.Drawing.Point(100, 52 + 30 * i);
				this.FRSelCol_cmbColumns[i].Name = "FRSelCol_cmbColumn" + (i + 1);
				this.FRSelCol_cmbColumns[i].Size = new System.Drawing.Size(220, 21);
				this.FRSelCol_cmbColumns[i].TabIndex = i;
				this.Controls.Add(this.FRSelCol_lblColumns[i]);
				this.Controls.Add(this.FRSelCol_cmbColumns[i]);
			}
			// 
			// FRSelCol_btnBack
			// 
			this.FRSelCol_btnBack.Location = new System.Drawing.Point(12, 245);
			this.FRSelCol_btnBack.Name = "FRSelCol_btnBack";
			this.FRSelCol_btnBack.Size = new System.Drawing.Size(97, 23);
			this.FRSelCol_btnBack.TabIndex = 6;
			this.FRSelCol_btnBack.Text = "<<&Back";
			this.FRSelCol_btnBack.UseVisualStyleBackColor = true;
			this.FRSelCol_btnBack.Click += new System.EventHandler(this.FRSelCol_btnBack_Click);
			// 
			// FRSelCol_btnNext
			// 
			this.FRSelCol_btnNext.Location = new System.Drawing.Point(117, 245);
			this.FRSelCol_btnNext.Name = "FRSelCol_btnNext";
			this.FRSelCol_btnNext.Size = new System.Drawing.Size(97, 23);
			this.FRSelCol_btnNext.TabIndex = 7;
			this.FRSelCol_btnNext.Text = "&Next>>";
			this.FRSelCol_btnNext.UseVisualStyleBackColor = true;
			this.FRSelCol_btnNext.Click += new System.EventHandler(this.FRSelCol_btnNext_Click);
			// 
			// FRSelCol_btnExit
			// 
			this.FRSelCol_btnExit.Location = new System.Drawing.Point(222, 245);
			this.FRSelCol_btnExit.Name = "FRSelCol_btnExit";
			this.FRSelCol_btnExit.Size = new System.Drawing.Size(97, 23);
			this.FRSelCol_btnExit.TabIndex = 8;
			this.FRSelCol_btnExit.Text = "&Exit";
			this.FRSelCol_btnExit.UseVisualStyleBackColor = true;
			this.FRSelCol_btnExit.Click += new System.EventHandler(this.FRSelCol_btnExit_Click);
			// 
			// stringDBManager1
			// 
			this.stringDBManager1.CaseSensitive = true;
			this.stringDBManager1.LanguageIdx = 0;
			this.stringDBManager1.SkipWhiteSpace = true;
			this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
			// 
			// FrmRpQuerySelectColumns
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(334, 283);
			this.ControlBox = false;
			this.Controls.Add(this.FRSelCol_btnExit);
			this.Controls.Add(this.FRSelCol_btnNext);
			this.Controls.Add(this.FRSelCol_btnBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmRpQuerySelectColumns";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select report columns";
			this.Load += new System.EventHandler(this.FrmRpQuerySelectColumns_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
