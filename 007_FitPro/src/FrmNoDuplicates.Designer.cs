namespace FitPro
{
    partial class FrmNoDuplicates
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNoDuplicates));
            this.FND_btnOK = new System.Windows.Forms.Button();
            this.FND_txtBx1 = new System.Windows.Forms.TextBox();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.SuspendLayout();
            // 
            // FND_btnOK
            // 
            this.FND_btnOK.Location = new System.Drawing.Point(134, 92);
            this.FND_btnOK.Name = "FND_btnOK";
            this.FND_btnOK.Size = new System.Drawing.Size(75, 23);
            this.FND_btnOK.TabIndex = 1;
            this.FND_btnOK.Text = "&OK";
            this.FND_btnOK.UseVisualStyleBackColor = true;
            this.FND_btnOK.Click += new System.EventHandler(this.FND_btnOK_Click);
            // 
            // FND_txtBx1
            // 
            this.FND_txtBx1.BackColor = System.Drawing.SystemColors.Control;
            this.FND_txtBx1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FND_txtBx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FND_txtBx1.Location = new System.Drawing.Point(34, 23);
            this.FND_txtBx1.Multiline = true;
            this.FND_txtBx1.Name = "FND_txtBx1";
            this.FND_txtBx1.Size = new System.Drawing.Size(296, 63);
            this.FND_txtBx1.TabIndex = 2;
            this.FND_txtBx1.Text = "Duplicate selections of columns are not permitted. Please re-select the report column order wihout any duplicate column data.";
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmNoDuplicates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(342, 138);
            this.ControlBox = false;
            this.Controls.Add(this.FND_txtBx1);
            this.Controls.Add(this.FND_btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNoDuplicates";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FitPlus";
            this.Load += new System.EventHandler(this.FrmNoDuplicates_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button FND_btnOK;
        private System.Windows.Forms.TextBox FND_txtBx1;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;
    }
}
