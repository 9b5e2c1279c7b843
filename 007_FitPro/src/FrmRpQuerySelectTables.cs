/*
 * Lets the user pick the database table that a report draws on. On load it localizes the form's
 * text and lists the translated names from FitProConstants.DB_TABLE_NAMES, leaving out any entry
 * equal to "Custom" (case is ignored). Next stores the untranslated table name in TableName and
 * returns OK. Exit returns Cancel without setting TableName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using FitTestData;
using TranslationConnector;


namespace FitPro
{
	/// <summary>
	/// Summary description for RpQuerySelectTables.
	/// </summary>
	public class FrmRpQuerySelectTables : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		// global variables
		private System.Windows.Forms.Button FRSelTbl_Btn_Next;
		private System.Windows.Forms.Button FRSelTbl_Btn_Exit;
		private System.Windows.Forms.Label FRSelTbl_Label1;
		private System.Windows.Forms.ListBox FRSelTbl_ListBox;
        private string m_strTableName;

#region Use with the new language manager
		private QuabeLix.TeldeviaStringDBManager stringDBManager1;
#endregion

        // settings manager for localization.
        FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;

		public FrmRpQuerySelectTables()
		{
			InitializeComponent();
#region Use with the new language manager
			stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
#endregion
		}

		/// <summary>
		/// This is null until Next has been clicked, so callers should read it only after an OK
		/// result.
		/// </summary>
		public string TableName
		{ get { return m_strTableName; }
		}
		
		private void FRSelTbl_Btn_Next_Click(object sender, System.EventArgs e)
		{
			int idx = FRSelTbl_ListBox.SelectedIndex;
            // The list index goes straight into DB_TABLE_NAMES, so the caller gets the stored
            // table name rather than the translated text shown in the list. An index past the end
            // of the array falls back to the item's display text.
            if (idx < FitProConstants.DB_TABLE_NAMES.GetLength(0))
            {
                m_strTableName = FitProConstants.DB_TABLE_NAMES[idx];
            }
            else
            {
                m_strTableName = FRSelTbl_ListBox.SelectedItem.ToString();
            }
			
			// Setting DialogResult closes the form when it was shown with ShowDialog.
			this.DialogResult = DialogResult.OK;
		}

		private void FRSelTbl_Btn_Exit_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void FrmRpQuerySelectTables_Load(object sender, System.EventArgs e)
		{
#region Use with the new language manager
			stringDBManager1.CaseSensitive = true;
			stringDBManager1.Add(this);
			// The language must be set before UpdateStrings so that the controls registered by Add
			// get that language's text.
			stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
			stringDBManager1.UpdateStrings();
#endregion
			for (int idx=0; idx < FitProConstants.DB_TABLE_NAMES.GetLength(0); idx++)
			{
                if (String.Compare(FitProConstants.DB_TABLE_NAMES[idx],
                    "Custom", true) != 0)
                {
                    FRSelTbl_ListBox.Items.Add(FitProConstants.DB_TABLE_NAMES[idx].Translate());
                }
			}
            if (FRSelTbl_ListBox.Items.Count > 0)
            {
                // Preselecting the first row gives Next a valid index to read.
                FRSelTbl_ListBox.SelectedIndex = 0;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRpQuerySelectTables));
            this.FRSelTbl_Btn_Next = new System.Windows.Forms.Button();
            this.FRSelTbl_Btn_Exit = new System.Windows.Forms.Button();
            this.FRSelTbl_Label1 = new System.Windows.Forms.Label();
            this.FRSelTbl_ListBox = new System.Windows.Forms.ListBox();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.SuspendLayout();
            // 
            // FRSelTbl_Btn_Next
            // 
            this.FRSelTbl_Btn_Next.Location = new System.Drawing.Point(51, 175);
            this.FRSelTbl_Btn_Next.Name = "FRSelTbl_Btn_Next";
            this.FRSelTbl_Btn_Next.Size = new System.Drawing.Size(81, 23);
            this.FRSelTbl_Btn_Next.TabIndex = 0;
            this.FRSelTbl_Btn_Next.Text = "&Next>>";
            this.FRSelTbl_Btn_Next.UseVisualStyleBackColor = true;
            this.FRSelTbl_Btn_Next.Click += new System.EventHandler(this.FRSelTbl_Btn_Next_Click);
            // 
            // FRSelTbl_Btn_Exit
            // 
            this.FRSelTbl_Btn_Exit.Location = new System.Drawing.Point(151, 175);
            this.FRSelTbl_Btn_Exit.Name = "FRSelTbl_Btn_Exit";
            this.FRSelTbl_Btn_Exit.Size = new System.Drawing.Size(81, 23);
            this.FRSelTbl_Btn_Exit.TabIndex = 1;
            this.FRSelTbl_Btn_Exit.Text = "&Exit";
            this.FRSelTbl_Btn_Exit.UseVisualStyleBackColor = true;
            this.FRSelTbl_Btn_Exit.Click += new System.EventHandler(this.FRSelTbl_Btn_Exit_Click);
            // 
            // FRSelTbl_Label1
            // 
            this.FRSelTbl_Label1.AutoSize = true;
            this.FRSelTbl_Label1.Location = new System.Drawing.Point(75, 25);
            this.FRSelTbl_Label1.Name = "FRSelTbl_Label1";
            this.FRSelTbl_Label1.Size = new System.Drawing.Size(132, 13);
            this.FRSelTbl_Label1.TabIndex = 2;
            this.FRSelTbl_Label1.Text = "Select table for report data";
            // 
            // FRSelTbl_ListBox
            // 
            this.FRSelTbl_ListBox.FormattingEnabled = true;
            this.FRSelTbl_ListBox.Location = new System.Drawing.Point(80, 41);
            this.FRSelTbl_ListBox.Name = "FRSelTbl_ListBox";
            this.FRSelTbl_ListBox.Size = new System.Drawing.Size(122, 108);
            this.FRSelTbl_ListBox.TabIndex = 3;
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmRpQuerySelectTables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(282, 223);
            this.ControlBox = false;
            this.Controls.Add(this.FRSelTbl_ListBox);
            this.Controls.Add(this.FRSelTbl_Label1);
            this.Controls.Add(this.FRSelTbl_Btn_Exit);
            this.Controls.Add(this.FRSelTbl_Btn_Next);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRpQuerySelectTables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select database table";
            this.Load += new System.EventHandler(this.FrmRpQuerySelectTables_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
