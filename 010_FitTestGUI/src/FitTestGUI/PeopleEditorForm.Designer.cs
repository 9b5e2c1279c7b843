namespace FitTestGUI
{
    partial class PeopleEditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Label FEditPer_LblPeopleList;
        protected System.Windows.Forms.Label FEditPer_LblLastName;
        protected System.Windows.Forms.Label FEditPer_LblFirstName;
        protected System.Windows.Forms.Label FEditPer_LblIDNumber;
        protected System.Windows.Forms.Label FEditPer_LblCompany;
        protected System.Windows.Forms.Label FEditPer_LblLocation;
        protected System.Windows.Forms.Label FEditPer_LblNote;
        protected System.Windows.Forms.Label FEditPer_LblLabelCustomSec;
        protected System.Windows.Forms.Label FEditPer_CbxCustom1;
        protected System.Windows.Forms.Label FEditPer_CbxCustom2;
        protected System.Windows.Forms.Label FEditPer_CbxCustom3;
        protected System.Windows.Forms.Label FEditPer_CbxCustom4;
        protected System.Windows.Forms.Label FEditPer_LblDataCustomSec;
        protected System.Windows.Forms.ComboBox FEditPer_CbxCustomData4;
        protected System.Windows.Forms.ComboBox FEditPer_CbxCustomData3;
        protected System.Windows.Forms.ComboBox FEditPer_CbxCustomData2;
        protected System.Windows.Forms.ComboBox FEditPer_CbxCustomData1;
        protected System.Windows.Forms.ComboBox FEditPer_CbxCompany;
        protected System.Windows.Forms.ComboBox FEditPer_CbxLocation;
        protected System.Windows.Forms.ComboBox PeopleRecordList;
        protected System.Windows.Forms.Button FEditPer_BtnNew;
        protected System.Windows.Forms.Button FEditPer_BtnDelete;
        protected System.Windows.Forms.Button FEditPer_BtnDuplicate;
        protected System.Windows.Forms.Button FEditPer_BtnSearch;
        protected System.Windows.Forms.Button FEditPer_BtnSave;
        protected System.Windows.Forms.Button FEditPer_BtnExit;
        protected System.Windows.Forms.Button FEditPer_BtnNext;
        protected System.Windows.Forms.Button FEditPer_BtnConfig;
        protected System.Windows.Forms.TextBox FEditPer_TbxNote;
        protected System.Windows.Forms.TextBox FEditPer_TbxLastName;
        protected System.Windows.Forms.TextBox FEditPer_TbxFirstName;
        protected System.Windows.Forms.TextBox FEditPer_TbxIDnumber;
        protected System.Windows.Forms.ComboBox peopleSortSelection;
        protected System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ShowInactiveRecords;
        private System.Windows.Forms.CheckBox InactiveRecord;
        protected System.Windows.Forms.Label InstructionLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PeopleEditorForm ) );
            this.FEditPer_BtnNew = new System.Windows.Forms.Button();
            this.PeopleRecordList = new System.Windows.Forms.ComboBox();
            this.FEditPer_LblPeopleList = new System.Windows.Forms.Label();
            this.FEditPer_LblLastName = new System.Windows.Forms.Label();
            this.FEditPer_LblFirstName = new System.Windows.Forms.Label();
            this.FEditPer_LblIDNumber = new System.Windows.Forms.Label();
            this.FEditPer_LblCompany = new System.Windows.Forms.Label();
            this.FEditPer_LblLocation = new System.Windows.Forms.Label();
            this.FEditPer_LblNote = new System.Windows.Forms.Label();
            this.FEditPer_CbxCustom1 = new System.Windows.Forms.Label();
            this.FEditPer_LblLabelCustomSec = new System.Windows.Forms.Label();
            this.FEditPer_CbxCustom2 = new System.Windows.Forms.Label();
            this.FEditPer_LblDataCustomSec = new System.Windows.Forms.Label();
            this.FEditPer_BtnDelete = new System.Windows.Forms.Button();
            this.FEditPer_BtnDuplicate = new System.Windows.Forms.Button();
            this.FEditPer_BtnSearch = new System.Windows.Forms.Button();
            this.FEditPer_BtnSave = new System.Windows.Forms.Button();
            this.FEditPer_BtnExit = new System.Windows.Forms.Button();
            this.FEditPer_TbxNote = new System.Windows.Forms.TextBox();
            this.FEditPer_CbxCustom3 = new System.Windows.Forms.Label();
            this.FEditPer_CbxCustom4 = new System.Windows.Forms.Label();
            this.FEditPer_CbxCustomData4 = new System.Windows.Forms.ComboBox();
            this.FEditPer_CbxCustomData3 = new System.Windows.Forms.ComboBox();
            this.FEditPer_CbxCustomData2 = new System.Windows.Forms.ComboBox();
            this.FEditPer_CbxCustomData1 = new System.Windows.Forms.ComboBox();
            this.FEditPer_CbxCompany = new System.Windows.Forms.ComboBox();
            this.FEditPer_CbxLocation = new System.Windows.Forms.ComboBox();
            this.FEditPer_TbxLastName = new System.Windows.Forms.TextBox();
            this.FEditPer_TbxFirstName = new System.Windows.Forms.TextBox();
            this.FEditPer_TbxIDnumber = new System.Windows.Forms.TextBox();
            this.FEditPer_BtnNext = new System.Windows.Forms.Button();
            this.FEditPer_BtnConfig = new System.Windows.Forms.Button();
            this.peopleSortSelection = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ShowInactiveRecords = new System.Windows.Forms.CheckBox();
            this.InactiveRecord = new System.Windows.Forms.CheckBox();
            this.InstructionLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // FEditPer_BtnNew
            // 
            this.FEditPer_BtnNew.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.FEditPer_BtnNew.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_BtnNew.Location = new System.Drawing.Point(485, 113);
            this.FEditPer_BtnNew.Name = "FEditPer_BtnNew";
            this.FEditPer_BtnNew.Size = new System.Drawing.Size(86, 23);
            this.FEditPer_BtnNew.TabIndex = 14;
            this.FEditPer_BtnNew.Text = "&New";
            this.FEditPer_BtnNew.UseVisualStyleBackColor = true;
            this.FEditPer_BtnNew.Click += new System.EventHandler(this.FEditPer_BtnNew_Click);
            // 
            // PeopleRecordList
            // 
            this.PeopleRecordList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.PeopleRecordList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.PeopleRecordList.BackColor = System.Drawing.SystemColors.Window;
            this.PeopleRecordList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PeopleRecordList.FormattingEnabled = true;
            this.PeopleRecordList.Location = new System.Drawing.Point(95, 37);
            this.PeopleRecordList.Name = "PeopleRecordList";
            this.PeopleRecordList.Size = new System.Drawing.Size(483, 21);
            this.PeopleRecordList.Sorted = true;
            this.PeopleRecordList.TabIndex = 0;
            // 
            // FEditPer_LblPeopleList
            // 
            this.FEditPer_LblPeopleList.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblPeopleList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblPeopleList.Location = new System.Drawing.Point(1, 35);
            this.FEditPer_LblPeopleList.Name = "FEditPer_LblPeopleList";
            this.FEditPer_LblPeopleList.Size = new System.Drawing.Size(93, 26);
            this.FEditPer_LblPeopleList.TabIndex = 2;
            this.FEditPer_LblPeopleList.Text = "People List";
            this.FEditPer_LblPeopleList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_LblLastName
            // 
            this.FEditPer_LblLastName.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblLastName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblLastName.Location = new System.Drawing.Point( 6, 113 );
            this.FEditPer_LblLastName.Name = "FEditPer_LblLastName";
            this.FEditPer_LblLastName.Size = new System.Drawing.Size( 88, 13 );
            this.FEditPer_LblLastName.TabIndex = 3;
            this.FEditPer_LblLastName.Text = "Last Name *";
            this.FEditPer_LblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_LblFirstName
            // 
            this.FEditPer_LblFirstName.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblFirstName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblFirstName.Location = new System.Drawing.Point( 6, 145 );
            this.FEditPer_LblFirstName.Name = "FEditPer_LblFirstName";
            this.FEditPer_LblFirstName.Size = new System.Drawing.Size( 88, 13 );
            this.FEditPer_LblFirstName.TabIndex = 4;
            this.FEditPer_LblFirstName.Text = "First Name *";
            this.FEditPer_LblFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_LblIDNumber
            // 
            this.FEditPer_LblIDNumber.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblIDNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblIDNumber.Location = new System.Drawing.Point( 6, 176 );
            this.FEditPer_LblIDNumber.Name = "FEditPer_LblIDNumber";
            this.FEditPer_LblIDNumber.Size = new System.Drawing.Size( 88, 13 );
            this.FEditPer_LblIDNumber.TabIndex = 5;
            this.FEditPer_LblIDNumber.Text = "ID Number *";
            this.FEditPer_LblIDNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_LblCompany
            // 
            this.FEditPer_LblCompany.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblCompany.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblCompany.Location = new System.Drawing.Point( 6, 207 );
            this.FEditPer_LblCompany.Name = "FEditPer_LblCompany";
            this.FEditPer_LblCompany.Size = new System.Drawing.Size( 88, 13 );
            this.FEditPer_LblCompany.TabIndex = 6;
            this.FEditPer_LblCompany.Text = "Company";
            this.FEditPer_LblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_LblLocation
            // 
            this.FEditPer_LblLocation.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblLocation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblLocation.Location = new System.Drawing.Point( 6, 238 );
            this.FEditPer_LblLocation.Name = "FEditPer_LblLocation";
            this.FEditPer_LblLocation.Size = new System.Drawing.Size( 88, 13 );
            this.FEditPer_LblLocation.TabIndex = 7;
            this.FEditPer_LblLocation.Text = "Location";
            this.FEditPer_LblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_LblNote
            // 
            this.FEditPer_LblNote.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblNote.Location = new System.Drawing.Point( 19, 299 );
            this.FEditPer_LblNote.Name = "FEditPer_LblNote";
            this.FEditPer_LblNote.Size = new System.Drawing.Size( 213, 13 );
            this.FEditPer_LblNote.TabIndex = 8;
            this.FEditPer_LblNote.Text = "FEditPer_LblNote";
            // 
            // FEditPer_CbxCustom1
            // 
            this.FEditPer_CbxCustom1.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_CbxCustom1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCustom1.Location = new System.Drawing.Point( 238, 144 );
            this.FEditPer_CbxCustom1.Name = "FEditPer_CbxCustom1";
            this.FEditPer_CbxCustom1.Size = new System.Drawing.Size( 103, 13 );
            this.FEditPer_CbxCustom1.TabIndex = 9;
            this.FEditPer_CbxCustom1.Text = "CUSTOM1";
            this.FEditPer_CbxCustom1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_LblLabelCustomSec
            // 
            this.FEditPer_LblLabelCustomSec.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblLabelCustomSec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblLabelCustomSec.Location = new System.Drawing.Point( 264, 112 );
            this.FEditPer_LblLabelCustomSec.Name = "FEditPer_LblLabelCustomSec";
            this.FEditPer_LblLabelCustomSec.Size = new System.Drawing.Size( 77, 13 );
            this.FEditPer_LblLabelCustomSec.TabIndex = 10;
            this.FEditPer_LblLabelCustomSec.Text = "Label";
            this.FEditPer_LblLabelCustomSec.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FEditPer_CbxCustom2
            // 
            this.FEditPer_CbxCustom2.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_CbxCustom2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCustom2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FEditPer_CbxCustom2.Location = new System.Drawing.Point( 238, 176 );
            this.FEditPer_CbxCustom2.Name = "FEditPer_CbxCustom2";
            this.FEditPer_CbxCustom2.Size = new System.Drawing.Size( 103, 13 );
            this.FEditPer_CbxCustom2.TabIndex = 11;
            this.FEditPer_CbxCustom2.Text = "CUSTOM2";
            this.FEditPer_CbxCustom2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_LblDataCustomSec
            // 
            this.FEditPer_LblDataCustomSec.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_LblDataCustomSec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_LblDataCustomSec.Location = new System.Drawing.Point( 347, 112 );
            this.FEditPer_LblDataCustomSec.Name = "FEditPer_LblDataCustomSec";
            this.FEditPer_LblDataCustomSec.Size = new System.Drawing.Size( 98, 13 );
            this.FEditPer_LblDataCustomSec.TabIndex = 14;
            this.FEditPer_LblDataCustomSec.Text = "Data";
            this.FEditPer_LblDataCustomSec.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FEditPer_BtnDelete
            // 
            this.FEditPer_BtnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_BtnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_BtnDelete.Location = new System.Drawing.Point( 485, 150 );
            this.FEditPer_BtnDelete.Name = "FEditPer_BtnDelete";
            this.FEditPer_BtnDelete.Size = new System.Drawing.Size( 86, 23 );
            this.FEditPer_BtnDelete.TabIndex = 15;
            this.FEditPer_BtnDelete.Text = "&Delete";
            this.FEditPer_BtnDelete.UseVisualStyleBackColor = true;
            this.FEditPer_BtnDelete.Click += new System.EventHandler( this.FEditPer_BtnDelete_Click );
            // 
            // FEditPer_BtnDuplicate
            // 
            this.FEditPer_BtnDuplicate.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_BtnDuplicate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_BtnDuplicate.Location = new System.Drawing.Point( 485, 187 );
            this.FEditPer_BtnDuplicate.Name = "FEditPer_BtnDuplicate";
            this.FEditPer_BtnDuplicate.Size = new System.Drawing.Size( 86, 23 );
            this.FEditPer_BtnDuplicate.TabIndex = 16;
            this.FEditPer_BtnDuplicate.Text = "D&uplicate";
            this.FEditPer_BtnDuplicate.UseVisualStyleBackColor = true;
            this.FEditPer_BtnDuplicate.Click += new System.EventHandler( this.FEditPer_BtnDuplicate_Click );
            // 
            // FEditPer_BtnSearch
            // 
            this.FEditPer_BtnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_BtnSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_BtnSearch.Location = new System.Drawing.Point( 485, 223 );
            this.FEditPer_BtnSearch.Name = "FEditPer_BtnSearch";
            this.FEditPer_BtnSearch.Size = new System.Drawing.Size( 86, 23 );
            this.FEditPer_BtnSearch.TabIndex = 17;
            this.FEditPer_BtnSearch.Text = "&Search";
            this.FEditPer_BtnSearch.UseVisualStyleBackColor = true;
            this.FEditPer_BtnSearch.Visible = false;
            // 
            // FEditPer_BtnSave
            // 
            this.FEditPer_BtnSave.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_BtnSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_BtnSave.Location = new System.Drawing.Point( 485, 353 );
            this.FEditPer_BtnSave.Name = "FEditPer_BtnSave";
            this.FEditPer_BtnSave.Size = new System.Drawing.Size( 86, 23 );
            this.FEditPer_BtnSave.TabIndex = 19;
            this.FEditPer_BtnSave.Text = "S&ave";
            this.FEditPer_BtnSave.UseVisualStyleBackColor = true;
            this.FEditPer_BtnSave.Click += new System.EventHandler( this.FEditPer_BtnSave_Click );
            // 
            // FEditPer_BtnExit
            // 
            this.FEditPer_BtnExit.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_BtnExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_BtnExit.Location = new System.Drawing.Point( 485, 385 );
            this.FEditPer_BtnExit.Name = "FEditPer_BtnExit";
            this.FEditPer_BtnExit.Size = new System.Drawing.Size( 86, 23 );
            this.FEditPer_BtnExit.TabIndex = 20;
            this.FEditPer_BtnExit.Text = "&Exit";
            this.FEditPer_BtnExit.UseVisualStyleBackColor = true;
            this.FEditPer_BtnExit.Click += new System.EventHandler( this.FEditPer_BtnExit_Click );
            // 
            // FEditPer_TbxNote
            // 
            this.FEditPer_TbxNote.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_TbxNote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FEditPer_TbxNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_TbxNote.Location = new System.Drawing.Point( 17, 315 );
            this.FEditPer_TbxNote.MaxLength = 128;
            this.FEditPer_TbxNote.Multiline = true;
            this.FEditPer_TbxNote.Name = "FEditPer_TbxNote";
            this.FEditPer_TbxNote.Size = new System.Drawing.Size( 446, 61 );
            this.FEditPer_TbxNote.TabIndex = 12;
            this.FEditPer_TbxNote.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            // 
            // FEditPer_CbxCustom3
            // 
            this.FEditPer_CbxCustom3.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_CbxCustom3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCustom3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FEditPer_CbxCustom3.Location = new System.Drawing.Point( 238, 207 );
            this.FEditPer_CbxCustom3.Name = "FEditPer_CbxCustom3";
            this.FEditPer_CbxCustom3.Size = new System.Drawing.Size( 103, 13 );
            this.FEditPer_CbxCustom3.TabIndex = 12;
            this.FEditPer_CbxCustom3.Text = "CUSTOM3";
            this.FEditPer_CbxCustom3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_CbxCustom4
            // 
            this.FEditPer_CbxCustom4.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_CbxCustom4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCustom4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FEditPer_CbxCustom4.Location = new System.Drawing.Point( 238, 238 );
            this.FEditPer_CbxCustom4.Name = "FEditPer_CbxCustom4";
            this.FEditPer_CbxCustom4.Size = new System.Drawing.Size( 103, 13 );
            this.FEditPer_CbxCustom4.TabIndex = 13;
            this.FEditPer_CbxCustom4.Text = "CUSTOM4";
            this.FEditPer_CbxCustom4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FEditPer_CbxCustomData4
            // 
            this.FEditPer_CbxCustomData4.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_CbxCustomData4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCustomData4.FormattingEnabled = true;
            this.FEditPer_CbxCustomData4.Location = new System.Drawing.Point( 342, 234 );
            this.FEditPer_CbxCustomData4.MaxLength = 25;
            this.FEditPer_CbxCustomData4.Name = "FEditPer_CbxCustomData4";
            this.FEditPer_CbxCustomData4.Size = new System.Drawing.Size( 121, 21 );
            this.FEditPer_CbxCustomData4.TabIndex = 11;
            // 
            // FEditPer_CbxCustomData3
            // 
            this.FEditPer_CbxCustomData3.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_CbxCustomData3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCustomData3.FormattingEnabled = true;
            this.FEditPer_CbxCustomData3.Location = new System.Drawing.Point( 342, 203 );
            this.FEditPer_CbxCustomData3.MaxLength = 25;
            this.FEditPer_CbxCustomData3.Name = "FEditPer_CbxCustomData3";
            this.FEditPer_CbxCustomData3.Size = new System.Drawing.Size( 121, 21 );
            this.FEditPer_CbxCustomData3.TabIndex = 10;
            // 
            // FEditPer_CbxCustomData2
            // 
            this.FEditPer_CbxCustomData2.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_CbxCustomData2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCustomData2.FormattingEnabled = true;
            this.FEditPer_CbxCustomData2.Location = new System.Drawing.Point( 342, 172 );
            this.FEditPer_CbxCustomData2.MaxLength = 25;
            this.FEditPer_CbxCustomData2.Name = "FEditPer_CbxCustomData2";
            this.FEditPer_CbxCustomData2.Size = new System.Drawing.Size( 121, 21 );
            this.FEditPer_CbxCustomData2.TabIndex = 9;
            // 
            // FEditPer_CbxCustomData1
            // 
            this.FEditPer_CbxCustomData1.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_CbxCustomData1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCustomData1.FormattingEnabled = true;
            this.FEditPer_CbxCustomData1.Location = new System.Drawing.Point( 342, 141 );
            this.FEditPer_CbxCustomData1.MaxLength = 25;
            this.FEditPer_CbxCustomData1.Name = "FEditPer_CbxCustomData1";
            this.FEditPer_CbxCustomData1.Size = new System.Drawing.Size( 121, 21 );
            this.FEditPer_CbxCustomData1.TabIndex = 8;
            // 
            // FEditPer_CbxCompany
            // 
            this.FEditPer_CbxCompany.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_CbxCompany.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxCompany.FormattingEnabled = true;
            this.FEditPer_CbxCompany.Location = new System.Drawing.Point( 100, 203 );
            this.FEditPer_CbxCompany.MaxLength = 25;
            this.FEditPer_CbxCompany.Name = "FEditPer_CbxCompany";
            this.FEditPer_CbxCompany.Size = new System.Drawing.Size( 132, 21 );
            this.FEditPer_CbxCompany.TabIndex = 5;
            this.FEditPer_CbxCompany.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            // 
            // FEditPer_CbxLocation
            // 
            this.FEditPer_CbxLocation.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_CbxLocation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_CbxLocation.FormattingEnabled = true;
            this.FEditPer_CbxLocation.Location = new System.Drawing.Point( 100, 235 );
            this.FEditPer_CbxLocation.MaxLength = 25;
            this.FEditPer_CbxLocation.Name = "FEditPer_CbxLocation";
            this.FEditPer_CbxLocation.Size = new System.Drawing.Size( 132, 21 );
            this.FEditPer_CbxLocation.TabIndex = 6;
            this.FEditPer_CbxLocation.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            // 
            // FEditPer_TbxLastName
            // 
            this.FEditPer_TbxLastName.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_TbxLastName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FEditPer_TbxLastName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_TbxLastName.Location = new System.Drawing.Point( 100, 110 );
            this.FEditPer_TbxLastName.MaxLength = 25;
            this.FEditPer_TbxLastName.Name = "FEditPer_TbxLastName";
            this.FEditPer_TbxLastName.Size = new System.Drawing.Size( 132, 20 );
            this.FEditPer_TbxLastName.TabIndex = 2;
            // 
            // FEditPer_TbxFirstName
            // 
            this.FEditPer_TbxFirstName.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_TbxFirstName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FEditPer_TbxFirstName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_TbxFirstName.Location = new System.Drawing.Point( 100, 142 );
            this.FEditPer_TbxFirstName.MaxLength = 25;
            this.FEditPer_TbxFirstName.Name = "FEditPer_TbxFirstName";
            this.FEditPer_TbxFirstName.Size = new System.Drawing.Size( 132, 20 );
            this.FEditPer_TbxFirstName.TabIndex = 3;
            // 
            // FEditPer_TbxIDnumber
            // 
            this.FEditPer_TbxIDnumber.BackColor = System.Drawing.SystemColors.Window;
            this.FEditPer_TbxIDnumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FEditPer_TbxIDnumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_TbxIDnumber.Location = new System.Drawing.Point( 100, 172 );
            this.FEditPer_TbxIDnumber.MaxLength = 11;
            this.FEditPer_TbxIDnumber.Name = "FEditPer_TbxIDnumber";
            this.FEditPer_TbxIDnumber.Size = new System.Drawing.Size( 132, 20 );
            this.FEditPer_TbxIDnumber.TabIndex = 4;
            // 
            // FEditPer_BtnNext
            // 
            this.FEditPer_BtnNext.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_BtnNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.FEditPer_BtnNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_BtnNext.Location = new System.Drawing.Point( 377, 390 );
            this.FEditPer_BtnNext.Name = "FEditPer_BtnNext";
            this.FEditPer_BtnNext.Size = new System.Drawing.Size( 86, 23 );
            this.FEditPer_BtnNext.TabIndex = 0;
            this.FEditPer_BtnNext.Text = "Ne&xt >>";
            this.FEditPer_BtnNext.UseVisualStyleBackColor = true;
            this.FEditPer_BtnNext.Click += new System.EventHandler( this.FEditPer_BtnNext_Click );
            // 
            // FEditPer_BtnConfig
            // 
            this.FEditPer_BtnConfig.BackColor = System.Drawing.SystemColors.Control;
            this.FEditPer_BtnConfig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FEditPer_BtnConfig.Location = new System.Drawing.Point( 485, 262 );
            this.FEditPer_BtnConfig.Name = "FEditPer_BtnConfig";
            this.FEditPer_BtnConfig.Size = new System.Drawing.Size( 86, 23 );
            this.FEditPer_BtnConfig.TabIndex = 18;
            this.FEditPer_BtnConfig.Text = "&Configuration";
            this.FEditPer_BtnConfig.UseVisualStyleBackColor = true;
            this.FEditPer_BtnConfig.Click += new System.EventHandler( this.FEditPer_BtnConfig_Click );
            // 
            // peopleSortSelection
            // 
            this.peopleSortSelection.BackColor = System.Drawing.SystemColors.Window;
            this.peopleSortSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.peopleSortSelection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.peopleSortSelection.FormattingEnabled = true;
            this.peopleSortSelection.Items.AddRange(new object[] {
            "Last Name",
            "First Name",
            "ID Number",
            "Company",
            "Location",
            "Custom 1",
            "Custom 2",
            "Custom 3",
            "Custom 4"});
            this.peopleSortSelection.Location = new System.Drawing.Point( 95, 66 );
            this.peopleSortSelection.MaxLength = 25;
            this.peopleSortSelection.Name = "peopleSortSelection";
            this.peopleSortSelection.Size = new System.Drawing.Size( 137, 21 );
            this.peopleSortSelection.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point( 1, 69 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 88, 13 );
            this.label1.TabIndex = 2;
            this.label1.Text = "Sort by";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ShowInactiveRecords
            // 
            this.ShowInactiveRecords.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ShowInactiveRecords.Location = new System.Drawing.Point( 17, 387 );
            this.ShowInactiveRecords.Name = "ShowInactiveRecords";
            this.ShowInactiveRecords.Size = new System.Drawing.Size( 354, 26 );
            this.ShowInactiveRecords.TabIndex = 13;
            this.ShowInactiveRecords.Text = "SHOW_INACTIVE_RECORDS_ONLY";
            this.ShowInactiveRecords.UseVisualStyleBackColor = true;
            // 
            // InactiveRecord
            // 
            this.InactiveRecord.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.InactiveRecord.Location = new System.Drawing.Point( 100, 261 );
            this.InactiveRecord.Name = "InactiveRecord";
            this.InactiveRecord.Size = new System.Drawing.Size( 311, 26 );
            this.InactiveRecord.TabIndex = 7;
            this.InactiveRecord.Text = "Record &Inactive";
            this.InactiveRecord.UseVisualStyleBackColor = true;
            // 
            // InstructionLabel
            // 
            this.InstructionLabel.BackColor = System.Drawing.SystemColors.Control;
            this.InstructionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.InstructionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.InstructionLabel.Location = new System.Drawing.Point(8, 9);
            this.InstructionLabel.Name = "InstructionLabel";
            this.InstructionLabel.Size = new System.Drawing.Size(573, 19);
            this.InstructionLabel.TabIndex = 2;
            this.InstructionLabel.Text = "...";
            this.InstructionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PeopleEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size( 592, 446 );
            this.ControlBox = false;
            this.Controls.Add(this.InactiveRecord);
            this.Controls.Add(this.ShowInactiveRecords);
            this.Controls.Add( this.FEditPer_BtnConfig );
            this.Controls.Add( this.FEditPer_BtnNext );
            this.Controls.Add( this.FEditPer_TbxIDnumber );
            this.Controls.Add( this.FEditPer_TbxFirstName );
            this.Controls.Add( this.FEditPer_TbxLastName );
            this.Controls.Add( this.FEditPer_CbxLocation );
            this.Controls.Add( this.FEditPer_CbxCompany );
            this.Controls.Add( this.peopleSortSelection );
            this.Controls.Add( this.FEditPer_CbxCustomData1 );
            this.Controls.Add( this.FEditPer_CbxCustomData2 );
            this.Controls.Add( this.FEditPer_CbxCustomData3 );
            this.Controls.Add( this.FEditPer_CbxCustomData4 );
            this.Controls.Add( this.FEditPer_TbxNote );
            this.Controls.Add( this.FEditPer_BtnExit );
            this.Controls.Add( this.FEditPer_BtnSave );
            this.Controls.Add( this.FEditPer_BtnSearch );
            this.Controls.Add( this.FEditPer_BtnDuplicate );
            this.Controls.Add( this.FEditPer_BtnDelete );
            this.Controls.Add( this.FEditPer_LblDataCustomSec );
            this.Controls.Add( this.FEditPer_CbxCustom4 );
            this.Controls.Add( this.FEditPer_CbxCustom3 );
            this.Controls.Add( this.FEditPer_CbxCustom2 );
            this.Controls.Add( this.FEditPer_LblLabelCustomSec );
            this.Controls.Add( this.FEditPer_CbxCustom1 );
            this.Controls.Add( this.FEditPer_LblNote );
            this.Controls.Add( this.FEditPer_LblLocation );
            this.Controls.Add( this.FEditPer_LblCompany );
            this.Controls.Add( this.FEditPer_LblIDNumber );
            this.Controls.Add( this.FEditPer_LblFirstName );
            this.Controls.Add( this.FEditPer_LblLastName );
            this.Controls.Add( this.label1 );
            this.Controls.Add(this.InstructionLabel);
            this.Controls.Add( this.FEditPer_LblPeopleList );
            this.Controls.Add( this.PeopleRecordList );
            this.Controls.Add( this.FEditPer_BtnNew );
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size( 598, 452 );
            this.Name = "PeopleEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit People Table";
            this.Load += new System.EventHandler( this.FrmEditPerson_Load );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
