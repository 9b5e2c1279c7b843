/*
 * Shows a message dialog listing XML file names the application keeps for its own use; the names
 * are added to the list box on Load. The window's control box is hidden, and the OK button closes
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FitTestGUI
{
	/// <summary>
	/// Summary description for FrmXMLFileNameMsg.
	/// </summary>
	public class FrmXMLFileNameMsg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox FrmXLFNM_Tbx1;
		private System.Windows.Forms.ListBox FrmXMLFNM_lbx1;
		private System.Windows.Forms.Button FrmXMLFNM_btnOK;     

		public FrmXMLFileNameMsg()
		{
		InitializeComponent();
		}

		private void FrmXMLFNM_btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void FrmXMLFileNameMsg_Load(object sender, System.EventArgs e)
		{
			// The names are fixed here; the dialog only displays them and checks no file names
			// itself.
			FrmXMLFNM_lbx1.Items.Add("FitPro.xml");
			FrmXMLFNM_lbx1.Items.Add("FitPro3Report.xml");
			FrmXMLFNM_lbx1.Items.Add("FittestCard.xml");
			FrmXMLFNM_lbx1.Items.Add("MRFittestCard.xml");
			FrmXMLFNM_lbx1.Items.Add("FittestReport.xml");
			FrmXMLFNM_lbx1.Items.Add("NextDueReport.xml");
			FrmXMLFNM_lbx1.Items.Add("PastDueReport.xml");
			FrmXMLFNM_lbx1.Items.Add("PeopleReport.xml");
			FrmXMLFNM_lbx1.Items.Add("RespiratorReport.xml");
			FrmXMLFNM_lbx1.Items.Add("DailyChecksReport.xml");
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Dispose any resources in use.
		/// </summary>
		/// <param name="disposing">true if the form should dispose resources, false if not.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmXMLFileNameMsg));
            this.FrmXLFNM_Tbx1 = new System.Windows.Forms.TextBox();
            this.FrmXMLFNM_lbx1 = new System.Windows.Forms.ListBox();
            this.FrmXMLFNM_btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FrmXLFNM_Tbx1
            // 
            this.FrmXLFNM_Tbx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FrmXLFNM_Tbx1.Location = new System.Drawing.Point(40, 21);
            this.FrmXLFNM_Tbx1.Multiline = true;
            this.FrmXLFNM_Tbx1.Name = "FrmXLFNM_Tbx1";
            this.FrmXLFNM_Tbx1.ReadOnly = true;
            this.FrmXLFNM_Tbx1.Size = new System.Drawing.Size(283, 40);
            this.FrmXLFNM_Tbx1.TabIndex = 1;
            this.FrmXLFNM_Tbx1.TabStop = false;
            this.FrmXLFNM_Tbx1.Text = "The following XML file names are used by the application and cannot be used for e" +
                "xporting or importing data:";
            // 
            // FrmXMLFNM_lbx1
            // 
            this.FrmXMLFNM_lbx1.FormattingEnabled = true;
            this.FrmXMLFNM_lbx1.Location = new System.Drawing.Point(78, 67);
            this.FrmXMLFNM_lbx1.Name = "FrmXMLFNM_lbx1";
            this.FrmXMLFNM_lbx1.Size = new System.Drawing.Size(206, 173);
            this.FrmXMLFNM_lbx1.TabIndex = 2;
            // 
            // FrmXMLFNM_btnOK
            // 
            this.FrmXMLFNM_btnOK.Location = new System.Drawing.Point(144, 265);
            this.FrmXMLFNM_btnOK.Name = "FrmXMLFNM_btnOK";
            this.FrmXMLFNM_btnOK.Size = new System.Drawing.Size(75, 23);
            this.FrmXMLFNM_btnOK.TabIndex = 3;
            this.FrmXMLFNM_btnOK.Text = "OK";
            this.FrmXMLFNM_btnOK.UseVisualStyleBackColor = true;
            this.FrmXMLFNM_btnOK.Click += new System.EventHandler(this.FrmXMLFNM_btnOK_Click);
            // 
            // FrmXMLFileNameMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 317);
            this.ControlBox = false;
            this.Controls.Add(this.FrmXMLFNM_btnOK);
            this.Controls.Add(this.FrmXMLFNM_lbx1);
            this.Controls.Add(this.FrmXLFNM_Tbx1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmXMLFileNameMsg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reserved File Names";
            this.Load += new System.EventHandler(this.FrmXMLFileNameMsg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
