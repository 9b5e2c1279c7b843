namespace FitTestGUI {
	partial class DatabaseRestore {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseRestore));
			this.button1 = new System.Windows.Forms.Button();
			this.restoreBtn = new System.Windows.Forms.Button();
			this.databaseList = new System.Windows.Forms.ComboBox();
			this.restoreFilePathField = new System.Windows.Forms.TextBox();
			this.fileBrowseBtn = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(377, 196);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(126, 27);
			this.button1.TabIndex = 5;
			this.button1.Text = "E&xit";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// restoreBtn
			// 
			this.restoreBtn.Location = new System.Drawing.Point(377, 151);
			this.restoreBtn.Name = "restoreBtn";
			this.restoreBtn.Size = new System.Drawing.Size(126, 27);
			this.restoreBtn.TabIndex = 4;
			this.restoreBtn.Text = "Restore";
			this.restoreBtn.UseVisualStyleBackColor = true;
			this.restoreBtn.Click += new System.EventHandler(this.RestoreBtn_Click);
			// 
			// databaseList
			// 
			this.databaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.databaseList.FormattingEnabled = true;
			this.databaseList.Location = new System.Drawing.Point(12, 12);
			this.databaseList.Name = "databaseList";
			this.databaseList.Size = new System.Drawing.Size(285, 21);
			this.databaseList.TabIndex = 8;
			this.databaseList.SelectedIndexChanged += new System.EventHandler(this.databaseList_SelectedIndexChanged);
			// 
			// restoreFilePathField
			// 
			this.restoreFilePathField.Location = new System.Drawing.Point(11, 65);
			this.restoreFilePathField.Name = "restoreFilePathField";
			this.restoreFilePathField.Size = new System.Drawing.Size(395, 20);
			this.restoreFilePathField.TabIndex = 7;
			// 
			// fileBrowseBtn
			// 
			this.fileBrowseBtn.Location = new System.Drawing.Point(412, 62);
			this.fileBrowseBtn.Name = "fileBrowseBtn";
			this.fileBrowseBtn.Size = new System.Drawing.Size(75, 23);
			this.fileBrowseBtn.TabIndex = 6;
			this.fileBrowseBtn.Text = "button1";
			this.fileBrowseBtn.UseVisualStyleBackColor = true;
			this.fileBrowseBtn.Click += new System.EventHandler(this.fileBrowseBtn_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// DatabaseRestore
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(533, 255);
			this.ControlBox = false;
			this.Controls.Add(this.databaseList);
			this.Controls.Add(this.restoreFilePathField);
			this.Controls.Add(this.fileBrowseBtn);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.restoreBtn);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DatabaseRestore";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DatabaseRestore";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button restoreBtn;
		private System.Windows.Forms.ComboBox databaseList;
		private System.Windows.Forms.TextBox restoreFilePathField;
		private System.Windows.Forms.Button fileBrowseBtn;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
	}
}
