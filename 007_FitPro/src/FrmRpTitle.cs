/*
 * Asks for a report title and checks it before accepting it. Next rejects a title that is empty or
 * that the owning FrmRpDesigner already lists; it shows a message and keeps the dialog open.
 * Otherwise Next returns OK and ReportTitle gives the text. Exit returns Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace FitPro
{
	/// <summary>
	/// Summary description for RpTitle.
	/// </summary>
	public class FrmRpTitle : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		// global variables
		private System.Windows.Forms.Button FRTitle_btnNext;
		private System.Windows.Forms.Button FRTitle_btnExit;
		private System.Windows.Forms.TextBox FRTitle_txtBxTitle;
		private System.Windows.Forms.Label FRTitle_lbl1;

		/// <summary>
		/// This reads the text box directly, so it starts as "User Defined Report" from
		/// InitializeComponent until the user edits it.
		/// </summary>
		public string ReportTitle
		{
			get { return this.FRTitle_txtBxTitle.Text; }
		}

#region Use with the new language manager
		private QuabeLix.TeldeviaStringDBManager stringDBManager1;
#endregion
        // settings manager for localization.
        FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;

		public FrmRpTitle()
		{
			InitializeComponent();
#region Use with the new language manager
			// InitializeComponent already creates the manager, so the null check normally keeps it
			// as it is. Localization runs here and again on Load.
			if (stringDBManager1 == null) stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
			stringDBManager1.CaseSensitive = true;
			stringDBManager1.Add(this);
			stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
			stringDBManager1.UpdateStrings();
#endregion
		}
		
		private void FRTitle_btnNext_Click(object sender, System.EventArgs e)
		{
			// Returning without setting DialogResult keeps the form open so the user can correct
			// the title.
			if (this.FRTitle_txtBxTitle.Text.Length < 1)
			{
				// The message and caption texts come from the string manager by index, in the
				// language set during localization.
				MessageBox.Show(this.stringDBManager1.GetString(121),
					this.stringDBManager1.GetString(25),
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				// NO DIALOG SET HERE!!!!!
			    return;
			}

			// check for a duplicate - which is not allowed for titles!
			string strTitle = this.FRTitle_txtBxTitle.Text;

			// The owner must be a FrmRpDesigner: any other owner type makes this cast throw, and a
			// missing owner gives a null reference on the next line.
			FrmRpDesigner frmDesigner = (FrmRpDesigner)this.Owner;
			if (frmDesigner.IsInList(strTitle) == true)
			{
				MessageBox.Show(
					this.stringDBManager1.GetString(23),
					this.stringDBManager1.GetString(25),
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				// NO DIALOG SET HERE!!!!!
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void FRTitle_btnExit_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void FrmRpTitle_Load(object sender, System.EventArgs e)
		{
#region Use with the new language manager
			stringDBManager1.CaseSensitive = true;
			stringDBManager1.Add(this);
			stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
			stringDBManager1.UpdateStrings();
#endregion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRpTitle));
            this.FRTitle_btnNext = new System.Windows.Forms.Button();
            this.FRTitle_btnExit = new System.Windows.Forms.Button();
            this.FRTitle_txtBxTitle = new System.Windows.Forms.TextBox();
            this.FRTitle_lbl1 = new System.Windows.Forms.Label();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.SuspendLayout();
            // 
            // FRTitle_btnNext
            // 
            this.FRTitle_btnNext.Location = new System.Drawing.Point(153, 109);
            this.FRTitle_btnNext.Name = "FRTitle_btnNext";
            this.FRTitle_btnNext.Size = new System.Drawing.Size(100, 23);
            this.FRTitle_btnNext.TabIndex = 1;
            this.FRTitle_btnNext.Text = "&Next >>";
            this.FRTitle_btnNext.UseVisualStyleBackColor = true;
            this.FRTitle_btnNext.Click += new System.EventHandler(this.FRTitle_btnNext_Click);
            // 
            // FRTitle_btnExit
            // 
            this.FRTitle_btnExit.Location = new System.Drawing.Point(281, 109);
            this.FRTitle_btnExit.Name = "FRTitle_btnExit";
            this.FRTitle_btnExit.Size = new System.Drawing.Size(100, 23);
            this.FRTitle_btnExit.TabIndex = 2;
            this.FRTitle_btnExit.Text = "&Exit";
            this.FRTitle_btnExit.UseVisualStyleBackColor = true;
            this.FRTitle_btnExit.Click += new System.EventHandler(this.FRTitle_btnExit_Click);
            // 
            // FRTitle_txtBxTitle
            // 
            this.FRTitle_txtBxTitle.Location = new System.Drawing.Point(42, 62);
            this.FRTitle_txtBxTitle.Name = "FRTitle_txtBxTitle";
            this.FRTitle_txtBxTitle.Size = new System.Drawing.Size(339, 20);
            this.FRTitle_txtBxTitle.TabIndex = 0;
            this.FRTitle_txtBxTitle.Text = "User Defined Report";
            // 
            // FRTitle_lbl1
            // 
            this.FRTitle_lbl1.AutoSize = true;
            this.FRTitle_lbl1.Location = new System.Drawing.Point(39, 34);
            this.FRTitle_lbl1.Name = "FRTitle_lbl1";
            this.FRTitle_lbl1.Size = new System.Drawing.Size(226, 13);
            this.FRTitle_lbl1.TabIndex = 3;
            this.FRTitle_lbl1.Text = "Select a title for this report (limit 60 characters).";
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmRpTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(413, 161);
            this.ControlBox = false;
            this.Controls.Add(this.FRTitle_lbl1);
            this.Controls.Add(this.FRTitle_txtBxTitle);
            this.Controls.Add(this.FRTitle_btnExit);
            this.Controls.Add(this.FRTitle_btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRpTitle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Title";
            this.Load += new System.EventHandler(this.FrmRpTitle_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
