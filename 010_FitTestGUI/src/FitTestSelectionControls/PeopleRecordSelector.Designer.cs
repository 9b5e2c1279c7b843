namespace FitTestSelectionControls
{
    partial class PeopleRecordSelector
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleRecordSelector));
            this.peopleSelectGridControl1 = new FitTestSelectionControls.PeopleSelectGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.userFilterDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // peopleSelectGridControl1
            // 
            this.peopleSelectGridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.peopleSelectGridControl1.Location = new System.Drawing.Point(3, 31);
            this.peopleSelectGridControl1.Name = "peopleSelectGridControl1";
            this.peopleSelectGridControl1.Size = new System.Drawing.Size(526, 74);
            this.peopleSelectGridControl1.TabIndex = 4;
            // 
            // PeopleRecordSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.peopleSelectGridControl1);
            this.Name = "PeopleRecordSelector";
            this.Size = new System.Drawing.Size(532, 108);
            this.Controls.SetChildIndex(this.peopleSelectGridControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.userFilterDataSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PeopleSelectGridControl peopleSelectGridControl1;
    }
}
