/*
 * Builds a fixed dialog with a message label, a check box and an OK button that closes it with
 * DialogResult.OK. The caller passes the text in and reads DoNotShowAgain after the dialog closes.
 */
using System;
using System.Windows.Forms;

using TranslationConnector;

namespace _803xFTDriver
{
    /// <summary>
    /// Tells the user which connected units need newer firmware; the box lets the user hide the
    /// warning from now on.
    /// </summary>
    public class FirmwareWarningForm : Form
    {
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.CheckBox doNotShowAgainCheckBox;
        private System.Windows.Forms.Button okButton;

        public FirmwareWarningForm(string message)
        {
            InitializeComponent();
            messageLabel.Text = message;
        }

        public bool DoNotShowAgain
        {
            get { return doNotShowAgainCheckBox.Checked; }
        }

        private void FirmwareWarningForm_Load(object sender, EventArgs e)
        {
            // Runs on Load, after InitializeComponent has built and labelled the controls, so
            // every control exists when the form is translated.
            this.TranslateForm();
        }

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.doNotShowAgainCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(400, 160);
            // 
            // doNotShowAgainCheckBox
            // 
            this.doNotShowAgainCheckBox.Location = new System.Drawing.Point(12, 180);
            this.doNotShowAgainCheckBox.Name = "doNotShowAgainCheckBox";
            this.doNotShowAgainCheckBox.Size = new System.Drawing.Size(300, 24);
            this.doNotShowAgainCheckBox.Text = "Do not show this message again";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(337, 180);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 24);
            this.okButton.Text = "OK";
            // 
            // FirmwareWarningForm
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(424, 216);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.doNotShowAgainCheckBox);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareWarningForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Firmware";
            this.Load += new System.EventHandler(this.FirmwareWarningForm_Load);
            this.ResumeLayout(false);
        }
    }
}
