namespace FitTestGUI {
	partial class DatabaseBackup {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.selectDatabaseBtn = new System.Windows.Forms.Button();
			this.fileBrowseBtn = new System.Windows.Forms.Button();
			this.exportFilePathField = new System.Windows.Forms.TextBox();
			this.databaseList = new System.Windows.Forms.ComboBox();
			this.exportSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// selectDatabaseBtn
			// 
			this.selectDatabaseBtn.Location = new System.Drawing.Point(362, 178);
			this.selectDatabaseBtn.Name = "selectDatabaseBtn";
			this.selectDatabaseBtn.Size = new System.Drawing.Size(126, 27);
			this.selectDatabaseBtn.TabIndex = 0;
			this.selectDatabaseBtn.Text = "button1";
			this.selectDatabaseBtn.UseVisualStyleBackColor = true;
			this.selectDatabaseBtn.Click += new System.EventHandler(this.selectDatabaseBtn_Click);
			// 
			// fileBrowseBtn
			// 
			this.fileBrowseBtn.Location = new System.Drawing.Point(413, 85);
			this.fileBrowseBtn.Name = "fileBrowseBtn";
			this.fileBrowseBtn.Size = new System.Drawing.Size(75, 23);
			this.fileBrowseBtn.TabIndex = 0;
			this.fileBrowseBtn.Text = "button1";
			this.fileBrowseBtn.UseVisualStyleBackColor = true;
			this.fileBrowseBtn.Click += new System.EventHandler(this.fileBrowseBtn_Click);
			// 
			// exportFilePathField
			// 
			this.exportFilePathField.Location = new System.Drawing.Point(12, 88);
			this.exportFilePathField.Name = "exportFilePathField";
			this.exportFilePathField.Size = new System.Drawing.Size(395, 20);
			this.exportFilePathField.TabIndex = 1;
			// 
			// databaseList
			// 
			this.databaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.databaseList.FormattingEnabled = true;
			this.databaseList.Location = new System.Drawing.Point(13, 35);
			this.databaseList.Name = "databaseList";
			this.databaseList.Size = new System.Drawing.Size(285, 21);
			this.databaseList.TabIndex = 2;
			this.databaseList.SelectedIndexChanged += new System.EventHandler(this.databaseList_SelectedIndexChanged);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(362, 223);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(126, 27);
			this.button1.TabIndex = 3;
			this.button1.Text = "E&xit";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// DatabaseBackup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(500, 262);
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.databaseList);
			this.Controls.Add(this.exportFilePathField);
			this.Controls.Add(this.fileBrowseBtn);
			this.Controls.Add(this.selectDatabaseBtn);
			this.Name = "DatabaseBackup";
			this.Text = "DatabaseBackup";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button selectDatabaseBtn;
		private System.Windows.Forms.Button fileBrowseBtn;
		private System.Windows.Forms.TextBox exportFilePathField;
		private System.Windows.Forms.ComboBox databaseList;
		private System.Windows.Forms.SaveFileDialog exportSaveFileDialog;
		private System.Windows.Forms.Button button1;
	}
}
