namespace FitPro
{
    partial class FrmPastDueMonths
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPastDueMonths));
            this.FPDmon_months = new System.Windows.Forms.Label();
            this.FPDmon_txtBox = new System.Windows.Forms.TextBox();
            this.FPDmon_btnOK = new System.Windows.Forms.Button();
            this.FPDmon_btnCancel = new System.Windows.Forms.Button();
            this.FPDmon_label = new System.Windows.Forms.Label();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.SuspendLayout();
            // 
            // FPDmon_months
            // 
            this.FPDmon_months.AutoSize = true;
            this.FPDmon_months.Location = new System.Drawing.Point(118, 76);
            this.FPDmon_months.Name = "FPDmon_months";
            this.FPDmon_months.Size = new System.Drawing.Size(41, 13);
            this.FPDmon_months.TabIndex = 5;
            this.FPDmon_months.Text = "months";
            // 
            // FPDmon_txtBox
            // 
            this.FPDmon_txtBox.Location = new System.Drawing.Point(56, 69);
            this.FPDmon_txtBox.Name = "FPDmon_txtBox";
            this.FPDmon_txtBox.Size = new System.Drawing.Size(56, 20);
            this.FPDmon_txtBox.TabIndex = 1;
            this.FPDmon_txtBox.TextChanged += new System.EventHandler(this.FPDmon_txtBox_TextChanged);
            // 
            // FPDmon_btnOK
            // 
            this.FPDmon_btnOK.Location = new System.Drawing.Point(56, 113);
            this.FPDmon_btnOK.Name = "FPDmon_btnOK";
            this.FPDmon_btnOK.Size = new System.Drawing.Size(75, 23);
            this.FPDmon_btnOK.TabIndex = 2;
            this.FPDmon_btnOK.Text = "&OK";
            this.FPDmon_btnOK.UseVisualStyleBackColor = true;
            this.FPDmon_btnOK.Click += new System.EventHandler(this.FPDmon_btnOK_Click);
            // 
            // FPDmon_btnCancel
            // 
            this.FPDmon_btnCancel.Location = new System.Drawing.Point(171, 113);
            this.FPDmon_btnCancel.Name = "FPDmon_btnCancel";
            this.FPDmon_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.FPDmon_btnCancel.TabIndex = 3;
            this.FPDmon_btnCancel.Text = "&Cancel";
            this.FPDmon_btnCancel.UseVisualStyleBackColor = true;
            this.FPDmon_btnCancel.Click += new System.EventHandler(this.FPDmon_btnCancel_Click);
            // 
            // FPDmon_label
            // 
            this.FPDmon_label.Location = new System.Drawing.Point(41, 21);
            this.FPDmon_label.Name = "FPDmon_label";
            this.FPDmon_label.Size = new System.Drawing.Size(220, 34);
            this.FPDmon_label.TabIndex = 4;
            this.FPDmon_label.Text = "Enter the number of months to search for Past Due records.";
            this.FPDmon_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmPastDueMonths
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(303, 160);
            this.ControlBox = false;
            this.Controls.Add(this.FPDmon_months);
            this.Controls.Add(this.FPDmon_label);
            this.Controls.Add(this.FPDmon_btnCancel);
            this.Controls.Add(this.FPDmon_btnOK);
            this.Controls.Add(this.FPDmon_txtBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPastDueMonths";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Past due months";
            this.Load += new System.EventHandler(this.FrmPastDueMonths_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox FPDmon_txtBox;
        private System.Windows.Forms.Button FPDmon_btnOK;
        private System.Windows.Forms.Button FPDmon_btnCancel;
        private System.Windows.Forms.Label FPDmon_label;
        private System.Windows.Forms.Label FPDmon_months;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;
    }
}
