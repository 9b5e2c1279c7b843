namespace FitTestGUI {
	partial class DatabaseConnector {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.button1 = new System.Windows.Forms.Button();
			this.ModuleList = new System.Windows.Forms.ComboBox();
			this.ModuleDescriptionLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(254, 91);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(122, 25);
			this.button1.TabIndex = 2;
			this.button1.Text = "E&xit";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// ModuleList
			// 
			this.ModuleList.DisplayMember = "PlugInDisplayName";
			this.ModuleList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ModuleList.Location = new System.Drawing.Point(13, 27);
			this.ModuleList.Name = "ModuleList";
			this.ModuleList.Size = new System.Drawing.Size(363, 21);
			this.ModuleList.TabIndex = 0;
			this.ModuleList.SelectedIndexChanged += new System.EventHandler(this.ModuleList_SelectedIndexChanged);
			// 
			// ModuleDescriptionLabel
			// 
			this.ModuleDescriptionLabel.Location = new System.Drawing.Point(15, 60);
			this.ModuleDescriptionLabel.Name = "ModuleDescriptionLabel";
			this.ModuleDescriptionLabel.Size = new System.Drawing.Size(233, 56);
			this.ModuleDescriptionLabel.TabIndex = 8;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "DATABASE_MODULE";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(254, 60);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(122, 25);
			this.button2.TabIndex = 1;
			this.button2.Text = "NEW_LINK_BTN";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.NewDbBtn_Click);
			// 
			// DatabaseConnector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(388, 129);
			this.ControlBox = false;
			this.Controls.Add(this.ModuleDescriptionLabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.ModuleList);
			this.Controls.Add(this.button2);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DatabaseConnector";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CREATE_NEW_LINK";
			this.Load += new System.EventHandler(this.DatabaseSelection_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox ModuleList;
		private System.Windows.Forms.Label ModuleDescriptionLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button2;
	}
}
