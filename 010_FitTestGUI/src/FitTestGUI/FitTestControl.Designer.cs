namespace FitTestGUI
{
    partial class FitTestControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sortMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // sortMenuStrip
            // 
            this.sortMenuStrip.Name = "sortMenuStrip";
            this.sortMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // FitTestControl
            // 
            this.Name = "FitTestControl";
            this.Size = new System.Drawing.Size(644, 316);
            this.ResumeLayout(false);
        }

        #endregion

        protected SmoothProgressBar.SmoothProgressBar ProgressBarControl;
        protected System.Windows.Forms.Label AmbientConcLabel;
        protected System.Windows.Forms.Label AmbientConcValue;
        protected System.Windows.Forms.Label MaskConcLabel;
        protected System.Windows.Forms.Label MaskConcValue;
        protected BetterComboBox PeopleRecordList;
        protected System.Windows.Forms.ComboBox PeopleSortSelection;
        protected System.Windows.Forms.Label LastNameField;
        protected System.Windows.Forms.Label FirstNameField;
        protected System.Windows.Forms.Label IdNumberField;
        protected BetterComboBox MaskTypeCombo;
        protected System.Windows.Forms.ComboBox MaskSizeCombo;
        protected System.Windows.Forms.ComboBox CompanyCombo;
        protected System.Windows.Forms.ComboBox LocationCombo;
        protected System.Windows.Forms.TextBox PeopleNoteTextBox;
        protected System.Windows.Forms.Label Custom1Label;
        protected System.Windows.Forms.Label Custom2Label;
        protected System.Windows.Forms.Label Custom3Label;
        protected System.Windows.Forms.Label Custom4Label;
        protected System.Windows.Forms.ComboBox Custom1Combo;
        protected System.Windows.Forms.ComboBox Custom2Combo;
        protected System.Windows.Forms.ComboBox Custom3Combo;
        protected System.Windows.Forms.ComboBox Custom4Combo;
        protected System.Windows.Forms.GroupBox MainGroupBox;
        protected System.Windows.Forms.DateTimePicker DueDatePicker;
        protected System.Windows.Forms.Label OverallStatus;
        protected System.Windows.Forms.Label PortaCountStatus;
        private System.Windows.Forms.ContextMenuStrip sortMenuStrip;
        protected System.Windows.Forms.Panel ExercisePanel;
    }
}
