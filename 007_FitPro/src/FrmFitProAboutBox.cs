namespace FitPro
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using QuabeLix;
    using VersionIdModule;

    public class FrmFitProAboutBox : Form
    {
        /// <summary>
        /// Dispose frees this container only when it is non-null.
        /// </summary>
        private IContainer components;
        private Label FFAbout_LblAppNameVersion;
        private TeldeviaStringDBManager stringDBManager1;
        private Button FFAbout_BtnOK;
        private Label FFAbout_Lbl3;
        private GroupBox FFAbout_GrBx1;
        private Label FFAbout_Lbl7;
        private Label FFAbout_Lbl6;
        private LinkLabel FFAbout_LinkLb11;
        private Label FFAbout_Lbl5;
        private LinkLabel FFAbout_LinkLb12;
        private PictureBox FFAbout_pictureBoxTELDEVIA;
        private LinkLabel FFAbout_LinkLb13;
        private Label label1;
        private Label CopyrightNoticeLabel;
        private Button ModuleDetailBtn;

        // Base settings manager object
        private FitProSettingsManager FPsetMgr = FitProSettingsManager.instance;

        public FrmFitProAboutBox()
        {
            // Also wires the Load handler, so the form's setup depends on this call.
            this.InitializeComponent();
        }

        private void FrmFitProAboutBox_Load(object sender, EventArgs e)
        {
            this.stringDBManager1.CaseSensitive = true;
            // The form is added before the language is set and UpdateStrings runs, so the update
            // can reach this form's controls.
            this.stringDBManager1.Add(this); // Add this form
            stringDBManager1.SetCurrentLanguageByIndex(FPsetMgr.set.LanguageCode);
            stringDBManager1.UpdateStrings();
            // Set after UpdateStrings so the string refresh does not overwrite the built version
            // text; VersionInformation(false) here differs from the true used by the module
            // button.
            this.FFAbout_LblAppNameVersion.Text =
                "FitPro+:  Fit Test Software Version " + FitProVersion.VersionInformation(false) + " (x86) built on: " + FitProVersion.BuildDateTime();

            // {1} takes the localized ALL_RIGHTS_RESERVED text, so only that part of the notice
            // follows the language.
            string CopyrightNoticeText = string.Format("Copyright © {0}, TELDEVIA Incorporated 100 Example Road, " +
                " Springfield, ST 00000  USA {1}", "2015",
                stringDBManager1.GetString("ALL_RIGHTS_RESERVED"));
            CopyrightNoticeLabel.Text = CopyrightNoticeText;
        }

        private void FFAbout_BtnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FFAbout_LinkLb11_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string LinkLabelText = FFAbout_LinkLb11.Text;
            // The null test short-circuits before StartsWith; any text not beginning with "www",
            // such as a translated label, leads to the warning instead of Process.Start.
            if ((LinkLabelText != null) && LinkLabelText.StartsWith("www"))
            {
                Process.Start(LinkLabelText);
            }
            else
            {
                // String IDs 1547 and 51 give the warning's message and caption.
                string s1 = stringDBManager1.GetString(1547);
                string s2 = stringDBManager1.GetString(51);
                {
                    MessageBox.Show(s1, s2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Same logic as the first link handler, applied to this link's text.
        /// </summary>
        private void FFAbout_LinkLb12_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string LinkLabelText = FFAbout_LinkLb12.Text;
            if ((LinkLabelText != null) && LinkLabelText.StartsWith("www"))
            {
                Process.Start(LinkLabelText);
            }
            else
            {
                string s1 = stringDBManager1.GetString(1547);
                string s2 = stringDBManager1.GetString(51);
                {
                    MessageBox.Show(s1, s2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Same logic again for the link beside the logo.
        /// </summary>
        private void FFAbout_LinkLb13_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string LinkLabelText = FFAbout_LinkLb13.Text;
            if ((LinkLabelText != null) && LinkLabelText.StartsWith("www"))
            {
                Process.Start(LinkLabelText);
            }
            else
            {
                string s1 = stringDBManager1.GetString(1547);
                string s2 = stringDBManager1.GetString(51);
                {
                    MessageBox.Show(s1, s2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void ModuleDetailBtn_Click(object sender, EventArgs e)
        {
            // Result reads: localized prefix, a space, VersionInformation(true), a colon, a blank
            // line, then the DLL list.
            string
              moduleInformation = stringDBManager1.GetString("FITPRO_VERSION") + " "
              + FitProVersion.VersionInformation(true) + ":\n\n"
              + FitProVersion.DllInformation();

            // Passing this as owner keeps the box on top of the About form.
            MessageBox.Show(this, moduleInformation, stringDBManager1.GetString("MODULES_CAPTION"));
        }
 
        #region Component Designer generated code
 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout and BeginInit at the top pair with ResumeLayout and EndInit at the end, so
        /// layout runs once after all properties are set; ControlBox is false, leaving the OK
        /// button as the dialog's close control.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmFitProAboutBox));
            this.FFAbout_LblAppNameVersion = new Label();
            this.FFAbout_BtnOK = new Button();
            this.FFAbout_Lbl3 = new Label();
            this.FFAbout_GrBx1 = new GroupBox();
            this.FFAbout_LinkLb12 = new LinkLabel();
            this.FFAbout_LinkLb11 = new LinkLabel();
            this.FFAbout_Lbl7 = new Label();
            this.FFAbout_Lbl6 = new Label();
            this.FFAbout_Lbl5 = new Label();
            this.label1 = new Label();
            this.FFAbout_LinkLb13 = new LinkLabel();
            this.FFAbout_pictureBoxTELDEVIA = new PictureBox();
            this.CopyrightNoticeLabel = new Label();
            this.ModuleDetailBtn = new Button();
            this.stringDBManager1 = new TeldeviaStringDBManager();
            this.FFAbout_GrBx1.SuspendLayout();
            ((ISupportInitialize)this.FFAbout_pictureBoxTELDEVIA).BeginInit();
            base.SuspendLayout();
            this.FFAbout_LblAppNameVersion.AutoSize = true;
            this.FFAbout_LblAppNameVersion.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_LblAppNameVersion.Location = new Point(0x6f, 0x4e);
            this.FFAbout_LblAppNameVersion.Margin = new Padding(4, 0, 4, 0);
            this.FFAbout_LblAppNameVersion.Name = "FFAbout_LblAppNameVersion";
            this.FFAbout_LblAppNameVersion.Size = new Size(0xb7, 0x11);
            this.FFAbout_LblAppNameVersion.TabIndex = 5;
            this.FFAbout_LblAppNameVersion.Text = "FitPro+: Version Information";
            this.FFAbout_BtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.FFAbout_BtnOK.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_BtnOK.Location = new Point(540, 399);
            this.FFAbout_BtnOK.Margin = new Padding(4);
            this.FFAbout_BtnOK.Name = "FFAbout_BtnOK";
            this.FFAbout_BtnOK.Size = new Size(0x6a, 0x1d);
            this.FFAbout_BtnOK.TabIndex = 0;
            this.FFAbout_BtnOK.Text = "&OK";
            this.FFAbout_BtnOK.UseVisualStyleBackColor = true;
            this.FFAbout_BtnOK.Click += new EventHandler(this.FFAbout_BtnOK_Click);
            this.FFAbout_Lbl3.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_Lbl3.Location = new Point(8, 0x19);
            this.FFAbout_Lbl3.Margin = new Padding(4, 0, 4, 0);
            this.FFAbout_Lbl3.Name = "FFAbout_Lbl3";
            this.FFAbout_Lbl3.Size = new Size(0x259, 0x22);
            this.FFAbout_Lbl3.TabIndex = 4;
            this.FFAbout_Lbl3.Text = "This software was designed to be used with TELDEVIA PortaCount® Pro Respirator Fit Testers.";
            this.FFAbout_GrBx1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.FFAbout_GrBx1.Controls.Add(this.FFAbout_LinkLb12);
            this.FFAbout_GrBx1.Controls.Add(this.FFAbout_LinkLb11);
            this.FFAbout_GrBx1.Controls.Add(this.FFAbout_Lbl7);
            this.FFAbout_GrBx1.Controls.Add(this.FFAbout_Lbl6);
            this.FFAbout_GrBx1.Controls.Add(this.FFAbout_Lbl5);
            this.FFAbout_GrBx1.Controls.Add(this.label1);
            this.FFAbout_GrBx1.Controls.Add(this.FFAbout_Lbl3);
            this.FFAbout_GrBx1.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_GrBx1.Location = new Point(30, 0x72);
            this.FFAbout_GrBx1.Margin = new Padding(4);
            this.FFAbout_GrBx1.Name = "FFAbout_GrBx1";
            this.FFAbout_GrBx1.Padding = new Padding(4);
            this.FFAbout_GrBx1.Size = new Size(0x268, 0x116);
            this.FFAbout_GrBx1.TabIndex = 8;
            this.FFAbout_GrBx1.TabStop = false;
            this.FFAbout_GrBx1.Text = "TELDEVIA License Agreement";
            this.FFAbout_LinkLb12.AutoSize = true;
            this.FFAbout_LinkLb12.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_LinkLb12.Location = new Point(8, 0xef);
            this.FFAbout_LinkLb12.Margin = new Padding(4, 0, 4, 0);
            this.FFAbout_LinkLb12.Name = "FFAbout_LinkLb12";
            this.FFAbout_LinkLb12.Size = new Size(0x84, 0x11);
            this.FFAbout_LinkLb12.TabIndex = 0x10;
            this.FFAbout_LinkLb12.TabStop = true;
            this.FFAbout_LinkLb12.Text = "www.vendor.example/service";
            this.FFAbout_LinkLb12.LinkClicked += new LinkLabelLinkClickedEventHandler(this.FFAbout_LinkLb12_LinkClicked);
            this.FFAbout_LinkLb11.AutoSize = true;
            this.FFAbout_LinkLb11.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_LinkLb11.Location = new Point(8, 0x95);
            this.FFAbout_LinkLb11.Margin = new Padding(4, 0, 4, 0);
            this.FFAbout_LinkLb11.Name = "FFAbout_LinkLb11";
            this.FFAbout_LinkLb11.Size = new Size(0x8c, 0x11);
            this.FFAbout_LinkLb11.TabIndex = 9;
            this.FFAbout_LinkLb11.TabStop = true;
            this.FFAbout_LinkLb11.Text = "www.vendor.example/software";
            this.FFAbout_LinkLb11.LinkClicked += new LinkLabelLinkClickedEventHandler(this.FFAbout_LinkLb11_LinkClicked);
            this.FFAbout_Lbl7.AutoSize = true;
            this.FFAbout_Lbl7.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_Lbl7.Location = new Point(8, 0xb5);
            this.FFAbout_Lbl7.Margin = new Padding(4, 0, 4, 0);
            this.FFAbout_Lbl7.Name = "FFAbout_Lbl7";
            this.FFAbout_Lbl7.Size = new Size(0x1dc, 0x11);
            this.FFAbout_Lbl7.TabIndex = 2;
            this.FFAbout_Lbl7.Text = "The user may freely copy this software and install it on multiple computers.";
            this.FFAbout_Lbl6.AutoSize = true;
            this.FFAbout_Lbl6.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_Lbl6.Location = new Point(8, 0x81);
            this.FFAbout_Lbl6.Margin = new Padding(4, 0, 4, 0);
            this.FFAbout_Lbl6.Name = "FFAbout_Lbl6";
            this.FFAbout_Lbl6.Size = new Size(0x1b4, 0x11);
            this.FFAbout_Lbl6.TabIndex = 3;
            this.FFAbout_Lbl6.Text = "This software is available for free download from the TELDEVIA web site at:";
            this.FFAbout_Lbl5.AutoSize = true;
            this.FFAbout_Lbl5.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_Lbl5.Location = new Point(8, 0xda);
            this.FFAbout_Lbl5.Margin = new Padding(4, 0, 4, 0);
            this.FFAbout_Lbl5.Name = "FFAbout_Lbl5";
            this.FFAbout_Lbl5.Size = new Size(0x136, 0x11);
            this.FFAbout_Lbl5.TabIndex = 1;
            this.FFAbout_Lbl5.Text = "For service information visit the TELDEVIA Web Site at:";
            this.label1.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(8, 0x46);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x259, 0x22);
            this.label1.TabIndex = 4;
            this.label1.Text = "ABOUT_SOFTWARE_LICENSE_IN_MANUAL";
            this.FFAbout_LinkLb13.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FFAbout_LinkLb13.Location = new Point(0x6f, 0x1a);
            this.FFAbout_LinkLb13.Margin = new Padding(4, 0, 4, 0);
            this.FFAbout_LinkLb13.Name = "FFAbout_LinkLb13";
            this.FFAbout_LinkLb13.Size = new Size(0x68, 0x15);
            this.FFAbout_LinkLb13.TabIndex = 0x12;
            this.FFAbout_LinkLb13.TabStop = true;
            this.FFAbout_LinkLb13.Text = "www.vendor.example";
            this.FFAbout_LinkLb13.LinkClicked += new LinkLabelLinkClickedEventHandler(this.FFAbout_LinkLb13_LinkClicked);
            this.FFAbout_pictureBoxTELDEVIA.BackColor = Color.White;
            this.FFAbout_pictureBoxTELDEVIA.Image = FitPro.Properties.Resources.BlackLogo_40;
            this.FFAbout_pictureBoxTELDEVIA.Location = new Point(30, 0x1a);
            this.FFAbout_pictureBoxTELDEVIA.Margin = new Padding(4);
            this.FFAbout_pictureBoxTELDEVIA.Name = "FFAbout_pictureBoxTELDEVIA";
            this.FFAbout_pictureBoxTELDEVIA.Size = new Size(0x4a, 0x44);
            this.FFAbout_pictureBoxTELDEVIA.SizeMode = PictureBoxSizeMode.CenterImage;
            this.FFAbout_pictureBoxTELDEVIA.TabIndex = 0x11;
            this.FFAbout_pictureBoxTELDEVIA.TabStop = false;
            this.CopyrightNoticeLabel.AutoSize = true;
            this.CopyrightNoticeLabel.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CopyrightNoticeLabel.Location = new Point(0x6f, 0x36);
            this.CopyrightNoticeLabel.Margin = new Padding(4, 0, 4, 0);
            this.CopyrightNoticeLabel.Name = "CopyrightNoticeLabel";
            this.CopyrightNoticeLabel.Size = new Size(0x140, 0x11);
            this.CopyrightNoticeLabel.TabIndex = 5;
            this.CopyrightNoticeLabel.Text = "Copright © TELDEVIA Incorporated  All Rights Reserved.";
            this.ModuleDetailBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ModuleDetailBtn.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ModuleDetailBtn.Location = new Point(30, 399);
            this.ModuleDetailBtn.Margin = new Padding(4);
            this.ModuleDetailBtn.Name = "ModuleDetailBtn";
            this.ModuleDetailBtn.Size = new Size(0x6a, 0x1d);
            this.ModuleDetailBtn.TabIndex = 0;
            this.ModuleDetailBtn.Text = "MODULES_CAPTION";
            this.ModuleDetailBtn.UseVisualStyleBackColor = true;
            this.ModuleDetailBtn.Click += new EventHandler(this.ModuleDetailBtn_Click);
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = @"xlation.data.tbl";
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x2a4, 0x1bb);
            base.ControlBox = false;
            base.Controls.Add(this.FFAbout_LinkLb13);
            base.Controls.Add(this.FFAbout_pictureBoxTELDEVIA);
            base.Controls.Add(this.FFAbout_GrBx1);
            base.Controls.Add(this.ModuleDetailBtn);
            base.Controls.Add(this.FFAbout_BtnOK);
            base.Controls.Add(this.CopyrightNoticeLabel);
            base.Controls.Add(this.FFAbout_LblAppNameVersion);
            base.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Margin = new Padding(4);
            base.Name = "FrmFitProAboutBox";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About FitPro+";
            base.Load += new EventHandler(this.FrmFitProAboutBox_Load);
            this.FFAbout_GrBx1.ResumeLayout(false);
            this.FFAbout_GrBx1.PerformLayout();
            ((ISupportInitialize)this.FFAbout_pictureBoxTELDEVIA).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        #endregion


    }
}
