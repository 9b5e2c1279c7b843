namespace FitPro
{
    partial class FrmDbFitTestTable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed 
        /// resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - 
        /// do not modify the contents with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDbFitTestTable));
            this.FDFTtbl_LbSorted = new System.Windows.Forms.Label();
            this.FDFTtbl_LbID = new System.Windows.Forms.Label();
            this.FDFTtbl_LbLast = new System.Windows.Forms.Label();
            this.FDFTtbl_LbFirst = new System.Windows.Forms.Label();
            this.FDFTtbl_LbCompany = new System.Windows.Forms.Label();
            this.FDFTtbl_LbLoc = new System.Windows.Forms.Label();
            this.FDFTtbl_LbTestDate = new System.Windows.Forms.Label();
            this.FDFTtbl_LbTDF = new System.Windows.Forms.Label();
            this.FDFTtbl_LbDueDate = new System.Windows.Forms.Label();
            this.FDFTtbl_LbDDF = new System.Windows.Forms.Label();
            this.FDFTtbl_LbMaskSize = new System.Windows.Forms.Label();
            this.FDFTtbl_LbNote = new System.Windows.Forms.Label();
            this.FDFTtbl_LbSN = new System.Windows.Forms.Label();
            this.FDFTtbl_LbOperator = new System.Windows.Forms.Label();
            this.FDFTtbl_LbPassL = new System.Windows.Forms.Label();
            this.FDFTtbl_LbFit = new System.Windows.Forms.Label();
            this.FDFTtbl_LblCustomLbl1 = new System.Windows.Forms.Label();
            this.FDFTtbl_LblCustomLbl4 = new System.Windows.Forms.Label();
            this.FDFTtbl_LblCustomLbl3 = new System.Windows.Forms.Label();
            this.FDFTtbl_LblCustomLbl2 = new System.Windows.Forms.Label();
            this.FDFTtbl_LbPass = new System.Windows.Forms.Label();
            this.FDFTtbl_TbxIDnumber = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxLastName = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxFirstName = new System.Windows.Forms.TextBox();
            this.FDFTtbl_CbxCompany = new System.Windows.Forms.ComboBox();
            this.FDFTtbl_CbxLocation = new System.Windows.Forms.ComboBox();
            this.FDFTtbl_TbxTestDate = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxDueDate = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxMaskSize = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxPeopleNote = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxSerialNumber = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxOperator = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxPassLevel = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxOverallFF = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxOverallPass = new System.Windows.Forms.TextBox();
            this.FDFTtbl_CbxCustomData1 = new System.Windows.Forms.ComboBox();
            this.FDFTtbl_CbxCustomData2 = new System.Windows.Forms.ComboBox();
            this.FDFTtbl_CbxCustomData3 = new System.Windows.Forms.ComboBox();
            this.FDFTtbl_CbxCustomData4 = new System.Windows.Forms.ComboBox();
            this.FDFTtbl_TbxProtocol = new System.Windows.Forms.TextBox();
            this.FDFTtbl_TbxRespirator = new System.Windows.Forms.TextBox();
            this.FDFTtbl_BtnProtocol = new System.Windows.Forms.Button();
            this.FDFTtbl_BtnResp = new System.Windows.Forms.Button();
            this.FDFTtbl_LbPrint = new System.Windows.Forms.Button();
            this.FDFTtbl_BtnReport = new System.Windows.Forms.Button();
            this.FDFTtbl_BtnSave = new System.Windows.Forms.Button();
            this.FDFTtbl_BtnExit = new System.Windows.Forms.Button();
            this.FDFTtbl_BtnDelete = new System.Windows.Forms.Button();
            this.FDFTtbl_CbxFittestList = new System.Windows.Forms.ComboBox();
            this.FDFTtbl_LblModelNum = new System.Windows.Forms.Label();
            this.FDFTtbl_TbxModelNumValue = new System.Windows.Forms.TextBox();
            this.fitTestSortSelection = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.InstructionLabel = new System.Windows.Forms.Label();
            this.ExerciseResults = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DueDatePicker = new System.Windows.Forms.DateTimePicker();
            this.TestDatePicker = new System.Windows.Forms.DateTimePicker();
            this.UpdateLabelsButton = new System.Windows.Forms.Button();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            ((System.ComponentModel.ISupportInitialize)(this.ExerciseResults)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // FDFTtbl_LbSorted
            // 
            this.FDFTtbl_LbSorted.Location = new System.Drawing.Point(18, 32);
            this.FDFTtbl_LbSorted.Name = "FDFTtbl_LbSorted";
            this.FDFTtbl_LbSorted.Size = new System.Drawing.Size(124, 13);
            this.FDFTtbl_LbSorted.TabIndex = 0;
            this.FDFTtbl_LbSorted.Text = "Sorted Records";
            this.FDFTtbl_LbSorted.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDFTtbl_LbID
            // 
            this.FDFTtbl_LbID.Location = new System.Drawing.Point(451, 94);
            this.FDFTtbl_LbID.Name = "FDFTtbl_LbID";
            this.FDFTtbl_LbID.Size = new System.Drawing.Size(200, 13);
            this.FDFTtbl_LbID.TabIndex = 2;
            this.FDFTtbl_LbID.Text = "ID Number";
            this.FDFTtbl_LbID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbLast
            // 
            this.FDFTtbl_LbLast.Location = new System.Drawing.Point(15, 94);
            this.FDFTtbl_LbLast.Name = "FDFTtbl_LbLast";
            this.FDFTtbl_LbLast.Size = new System.Drawing.Size(200, 13);
            this.FDFTtbl_LbLast.TabIndex = 3;
            this.FDFTtbl_LbLast.Text = "Last Name";
            this.FDFTtbl_LbLast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbFirst
            // 
            this.FDFTtbl_LbFirst.Location = new System.Drawing.Point(233, 94);
            this.FDFTtbl_LbFirst.Name = "FDFTtbl_LbFirst";
            this.FDFTtbl_LbFirst.Size = new System.Drawing.Size(200, 13);
            this.FDFTtbl_LbFirst.TabIndex = 4;
            this.FDFTtbl_LbFirst.Text = "First Name";
            this.FDFTtbl_LbFirst.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbCompany
            // 
            this.FDFTtbl_LbCompany.Location = new System.Drawing.Point(233, 187);
            this.FDFTtbl_LbCompany.Name = "FDFTtbl_LbCompany";
            this.FDFTtbl_LbCompany.Size = new System.Drawing.Size(200, 13);
            this.FDFTtbl_LbCompany.TabIndex = 5;
            this.FDFTtbl_LbCompany.Text = "Company";
            this.FDFTtbl_LbCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbLoc
            // 
            this.FDFTtbl_LbLoc.Location = new System.Drawing.Point(451, 187);
            this.FDFTtbl_LbLoc.Name = "FDFTtbl_LbLoc";
            this.FDFTtbl_LbLoc.Size = new System.Drawing.Size(200, 13);
            this.FDFTtbl_LbLoc.TabIndex = 6;
            this.FDFTtbl_LbLoc.Text = "Location";
            this.FDFTtbl_LbLoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FDFTtbl_LbLoc.UseMnemonic = false;
            // 
            // FDFTtbl_LbTestDate
            // 
            this.FDFTtbl_LbTestDate.Location = new System.Drawing.Point(15, 141);
            this.FDFTtbl_LbTestDate.Name = "FDFTtbl_LbTestDate";
            this.FDFTtbl_LbTestDate.Size = new System.Drawing.Size(136, 13);
            this.FDFTtbl_LbTestDate.TabIndex = 7;
            this.FDFTtbl_LbTestDate.Text = "Test Date";
            this.FDFTtbl_LbTestDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbTDF
            // 
            this.FDFTtbl_LbTDF.Location = new System.Drawing.Point(143, 141);
            this.FDFTtbl_LbTDF.Name = "FDFTtbl_LbTDF";
            this.FDFTtbl_LbTDF.Size = new System.Drawing.Size(73, 13);
            this.FDFTtbl_LbTDF.TabIndex = 8;
            this.FDFTtbl_LbTDF.Text = "date format";
            this.FDFTtbl_LbTDF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDFTtbl_LbDueDate
            // 
            this.FDFTtbl_LbDueDate.Location = new System.Drawing.Point(233, 140);
            this.FDFTtbl_LbDueDate.Name = "FDFTtbl_LbDueDate";
            this.FDFTtbl_LbDueDate.Size = new System.Drawing.Size(136, 13);
            this.FDFTtbl_LbDueDate.TabIndex = 10;
            this.FDFTtbl_LbDueDate.Text = "Due Date";
            this.FDFTtbl_LbDueDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbDDF
            // 
            this.FDFTtbl_LbDDF.Location = new System.Drawing.Point(360, 141);
            this.FDFTtbl_LbDDF.Name = "FDFTtbl_LbDDF";
            this.FDFTtbl_LbDDF.Size = new System.Drawing.Size(73, 13);
            this.FDFTtbl_LbDDF.TabIndex = 11;
            this.FDFTtbl_LbDDF.Text = "date format";
            this.FDFTtbl_LbDDF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDFTtbl_LbMaskSize
            // 
            this.FDFTtbl_LbMaskSize.Location = new System.Drawing.Point(15, 187);
            this.FDFTtbl_LbMaskSize.Name = "FDFTtbl_LbMaskSize";
            this.FDFTtbl_LbMaskSize.Size = new System.Drawing.Size(200, 13);
            this.FDFTtbl_LbMaskSize.TabIndex = 12;
            this.FDFTtbl_LbMaskSize.Text = "Mask Size";
            this.FDFTtbl_LbMaskSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbNote
            // 
            this.FDFTtbl_LbNote.Location = new System.Drawing.Point(15, 281);
            this.FDFTtbl_LbNote.Name = "FDFTtbl_LbNote";
            this.FDFTtbl_LbNote.Size = new System.Drawing.Size(466, 13);
            this.FDFTtbl_LbNote.TabIndex = 22;
            this.FDFTtbl_LbNote.Text = "Note (Limit 128 Characters)";
            // 
            // FDFTtbl_LbSN
            // 
            this.FDFTtbl_LbSN.Location = new System.Drawing.Point(507, 350);
            this.FDFTtbl_LbSN.Name = "FDFTtbl_LbSN";
            this.FDFTtbl_LbSN.Size = new System.Drawing.Size(144, 13);
            this.FDFTtbl_LbSN.TabIndex = 24;
            this.FDFTtbl_LbSN.Text = "PortaCount S/N";
            this.FDFTtbl_LbSN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbOperator
            // 
            this.FDFTtbl_LbOperator.Location = new System.Drawing.Point(451, 140);
            this.FDFTtbl_LbOperator.Name = "FDFTtbl_LbOperator";
            this.FDFTtbl_LbOperator.Size = new System.Drawing.Size(200, 13);
            this.FDFTtbl_LbOperator.TabIndex = 25;
            this.FDFTtbl_LbOperator.Text = "Operator";
            this.FDFTtbl_LbOperator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbPassL
            // 
            this.FDFTtbl_LbPassL.Location = new System.Drawing.Point(11, 18);
            this.FDFTtbl_LbPassL.Name = "FDFTtbl_LbPassL";
            this.FDFTtbl_LbPassL.Size = new System.Drawing.Size(140, 27);
            this.FDFTtbl_LbPassL.TabIndex = 26;
            this.FDFTtbl_LbPassL.Text = "Pass Level";
            this.FDFTtbl_LbPassL.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // FDFTtbl_LbFit
            // 
            this.FDFTtbl_LbFit.Location = new System.Drawing.Point(166, 18);
            this.FDFTtbl_LbFit.Name = "FDFTtbl_LbFit";
            this.FDFTtbl_LbFit.Size = new System.Drawing.Size(140, 27);
            this.FDFTtbl_LbFit.TabIndex = 27;
            this.FDFTtbl_LbFit.Text = "Overall Fit Factor";
            this.FDFTtbl_LbFit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // FDFTtbl_LblCustomLbl1
            // 
            this.FDFTtbl_LblCustomLbl1.Location = new System.Drawing.Point(15, 234);
            this.FDFTtbl_LblCustomLbl1.Name = "FDFTtbl_LblCustomLbl1";
            this.FDFTtbl_LblCustomLbl1.Size = new System.Drawing.Size(147, 13);
            this.FDFTtbl_LblCustomLbl1.TabIndex = 51;
            this.FDFTtbl_LblCustomLbl1.Text = "CustomLbl1";
            this.FDFTtbl_LblCustomLbl1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LblCustomLbl4
            // 
            this.FDFTtbl_LblCustomLbl4.Location = new System.Drawing.Point(507, 234);
            this.FDFTtbl_LblCustomLbl4.Name = "FDFTtbl_LblCustomLbl4";
            this.FDFTtbl_LblCustomLbl4.Size = new System.Drawing.Size(144, 13);
            this.FDFTtbl_LblCustomLbl4.TabIndex = 52;
            this.FDFTtbl_LblCustomLbl4.Text = "CustomLbl4";
            this.FDFTtbl_LblCustomLbl4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LblCustomLbl3
            // 
            this.FDFTtbl_LblCustomLbl3.Location = new System.Drawing.Point(344, 235);
            this.FDFTtbl_LblCustomLbl3.Name = "FDFTtbl_LblCustomLbl3";
            this.FDFTtbl_LblCustomLbl3.Size = new System.Drawing.Size(147, 13);
            this.FDFTtbl_LblCustomLbl3.TabIndex = 53;
            this.FDFTtbl_LblCustomLbl3.Text = "CustomLbl3";
            this.FDFTtbl_LblCustomLbl3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LblCustomLbl2
            // 
            this.FDFTtbl_LblCustomLbl2.Location = new System.Drawing.Point(181, 235);
            this.FDFTtbl_LblCustomLbl2.Name = "FDFTtbl_LblCustomLbl2";
            this.FDFTtbl_LblCustomLbl2.Size = new System.Drawing.Size(145, 13);
            this.FDFTtbl_LblCustomLbl2.TabIndex = 54;
            this.FDFTtbl_LblCustomLbl2.Text = "CustomLbl2";
            this.FDFTtbl_LblCustomLbl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_LbPass
            // 
            this.FDFTtbl_LbPass.Location = new System.Drawing.Point(321, 18);
            this.FDFTtbl_LbPass.Name = "FDFTtbl_LbPass";
            this.FDFTtbl_LbPass.Size = new System.Drawing.Size(140, 27);
            this.FDFTtbl_LbPass.TabIndex = 28;
            this.FDFTtbl_LbPass.Text = "Overall Pass";
            this.FDFTtbl_LbPass.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // FDFTtbl_TbxIDnumber
            // 
            this.FDFTtbl_TbxIDnumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxIDnumber.Location = new System.Drawing.Point(451, 110);
            this.FDFTtbl_TbxIDnumber.MaxLength = 11;
            this.FDFTtbl_TbxIDnumber.Name = "FDFTtbl_TbxIDnumber";
            this.FDFTtbl_TbxIDnumber.Size = new System.Drawing.Size(200, 20);
            this.FDFTtbl_TbxIDnumber.TabIndex = 4;
            this.FDFTtbl_TbxIDnumber.TextChanged += new System.EventHandler(this.FDFTtbl_TbxIDnumber_TextChanged);
            // 
            // FDFTtbl_TbxLastName
            // 
            this.FDFTtbl_TbxLastName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxLastName.Location = new System.Drawing.Point(15, 110);
            this.FDFTtbl_TbxLastName.MaxLength = 25;
            this.FDFTtbl_TbxLastName.Name = "FDFTtbl_TbxLastName";
            this.FDFTtbl_TbxLastName.Size = new System.Drawing.Size(200, 20);
            this.FDFTtbl_TbxLastName.TabIndex = 2;
            this.FDFTtbl_TbxLastName.TextChanged += new System.EventHandler(this.FDFTtbl_TbxLastName_TextChanged);
            // 
            // FDFTtbl_TbxFirstName
            // 
            this.FDFTtbl_TbxFirstName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxFirstName.Location = new System.Drawing.Point(233, 110);
            this.FDFTtbl_TbxFirstName.MaxLength = 25;
            this.FDFTtbl_TbxFirstName.Name = "FDFTtbl_TbxFirstName";
            this.FDFTtbl_TbxFirstName.Size = new System.Drawing.Size(200, 20);
            this.FDFTtbl_TbxFirstName.TabIndex = 3;
            this.FDFTtbl_TbxFirstName.TextChanged += new System.EventHandler(this.FDFTtbl_TbxFirstName_TextChanged);
            // 
            // FDFTtbl_CbxCompany
            // 
            this.FDFTtbl_CbxCompany.Location = new System.Drawing.Point(233, 203);
            this.FDFTtbl_CbxCompany.MaxLength = 25;
            this.FDFTtbl_CbxCompany.Name = "FDFTtbl_CbxCompany";
            this.FDFTtbl_CbxCompany.Size = new System.Drawing.Size(200, 21);
            this.FDFTtbl_CbxCompany.TabIndex = 9;
            this.FDFTtbl_CbxCompany.TextChanged += new System.EventHandler(this.FDFTtbl_TbxCompany_TextChanged);
            // 
            // FDFTtbl_CbxLocation
            // 
            this.FDFTtbl_CbxLocation.Location = new System.Drawing.Point(451, 203);
            this.FDFTtbl_CbxLocation.MaxLength = 25;
            this.FDFTtbl_CbxLocation.Name = "FDFTtbl_CbxLocation";
            this.FDFTtbl_CbxLocation.Size = new System.Drawing.Size(200, 21);
            this.FDFTtbl_CbxLocation.TabIndex = 10;
            this.FDFTtbl_CbxLocation.TextChanged += new System.EventHandler(this.FDFTtbl_TbxLocation_TextChanged);
            // 
            // FDFTtbl_TbxTestDate
            // 
            this.FDFTtbl_TbxTestDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxTestDate.Location = new System.Drawing.Point(438, 56);
            this.FDFTtbl_TbxTestDate.MaxLength = 25;
            this.FDFTtbl_TbxTestDate.Name = "FDFTtbl_TbxTestDate";
            this.FDFTtbl_TbxTestDate.ReadOnly = true;
            this.FDFTtbl_TbxTestDate.Size = new System.Drawing.Size(200, 20);
            this.FDFTtbl_TbxTestDate.TabIndex = 18;
            this.FDFTtbl_TbxTestDate.Visible = false;
            // 
            // FDFTtbl_TbxDueDate
            // 
            this.FDFTtbl_TbxDueDate.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxDueDate.Location = new System.Drawing.Point(336, 53);
            this.FDFTtbl_TbxDueDate.MaxLength = 25;
            this.FDFTtbl_TbxDueDate.Name = "FDFTtbl_TbxDueDate";
            this.FDFTtbl_TbxDueDate.ReadOnly = true;
            this.FDFTtbl_TbxDueDate.Size = new System.Drawing.Size(200, 20);
            this.FDFTtbl_TbxDueDate.TabIndex = 20;
            this.FDFTtbl_TbxDueDate.Visible = false;
            this.FDFTtbl_TbxDueDate.TextChanged += new System.EventHandler(this.FDFTtbl_TbxDueDate_TextChanged);
            // 
            // FDFTtbl_TbxMaskSize
            // 
            this.FDFTtbl_TbxMaskSize.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxMaskSize.Location = new System.Drawing.Point(15, 203);
            this.FDFTtbl_TbxMaskSize.MaxLength = 25;
            this.FDFTtbl_TbxMaskSize.Name = "FDFTtbl_TbxMaskSize";
            this.FDFTtbl_TbxMaskSize.Size = new System.Drawing.Size(200, 20);
            this.FDFTtbl_TbxMaskSize.TabIndex = 8;
            this.FDFTtbl_TbxMaskSize.TextChanged += new System.EventHandler(this.FDFTtbl_TbxMaskSize_TextChanged);
            // 
            // FDFTtbl_TbxPeopleNote
            // 
            this.FDFTtbl_TbxPeopleNote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxPeopleNote.Location = new System.Drawing.Point(15, 297);
            this.FDFTtbl_TbxPeopleNote.MaxLength = 128;
            this.FDFTtbl_TbxPeopleNote.Multiline = true;
            this.FDFTtbl_TbxPeopleNote.Name = "FDFTtbl_TbxPeopleNote";
            this.FDFTtbl_TbxPeopleNote.Size = new System.Drawing.Size(473, 33);
            this.FDFTtbl_TbxPeopleNote.TabIndex = 15;
            this.FDFTtbl_TbxPeopleNote.TextChanged += new System.EventHandler(this.FDFTtbl_TbxPeopleNote_TextChanged);
            // 
            // FDFTtbl_TbxSerialNumber
            // 
            this.FDFTtbl_TbxSerialNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxSerialNumber.Location = new System.Drawing.Point(507, 366);
            this.FDFTtbl_TbxSerialNumber.Name = "FDFTtbl_TbxSerialNumber";
            this.FDFTtbl_TbxSerialNumber.ReadOnly = true;
            this.FDFTtbl_TbxSerialNumber.Size = new System.Drawing.Size(144, 20);
            this.FDFTtbl_TbxSerialNumber.TabIndex = 30;
            // 
            // FDFTtbl_TbxOperator
            // 
            this.FDFTtbl_TbxOperator.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxOperator.Location = new System.Drawing.Point(451, 156);
            this.FDFTtbl_TbxOperator.Name = "FDFTtbl_TbxOperator";
            this.FDFTtbl_TbxOperator.Size = new System.Drawing.Size(200, 20);
            this.FDFTtbl_TbxOperator.TabIndex = 7;
            this.FDFTtbl_TbxOperator.TextChanged += new System.EventHandler(this.FDFTtbl_TbxOperator_TextChanged);
            // 
            // FDFTtbl_TbxPassLevel
            // 
            this.FDFTtbl_TbxPassLevel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxPassLevel.Location = new System.Drawing.Point(11, 48);
            this.FDFTtbl_TbxPassLevel.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.FDFTtbl_TbxPassLevel.Name = "FDFTtbl_TbxPassLevel";
            this.FDFTtbl_TbxPassLevel.ReadOnly = true;
            this.FDFTtbl_TbxPassLevel.Size = new System.Drawing.Size(140, 20);
            this.FDFTtbl_TbxPassLevel.TabIndex = 32;
            // 
            // FDFTtbl_TbxOverallFF
            // 
            this.FDFTtbl_TbxOverallFF.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxOverallFF.Location = new System.Drawing.Point(166, 48);
            this.FDFTtbl_TbxOverallFF.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.FDFTtbl_TbxOverallFF.Name = "FDFTtbl_TbxOverallFF";
            this.FDFTtbl_TbxOverallFF.ReadOnly = true;
            this.FDFTtbl_TbxOverallFF.Size = new System.Drawing.Size(140, 20);
            this.FDFTtbl_TbxOverallFF.TabIndex = 33;
            // 
            // FDFTtbl_TbxOverallPass
            // 
            this.FDFTtbl_TbxOverallPass.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxOverallPass.Location = new System.Drawing.Point(321, 48);
            this.FDFTtbl_TbxOverallPass.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.FDFTtbl_TbxOverallPass.Name = "FDFTtbl_TbxOverallPass";
            this.FDFTtbl_TbxOverallPass.ReadOnly = true;
            this.FDFTtbl_TbxOverallPass.Size = new System.Drawing.Size(140, 20);
            this.FDFTtbl_TbxOverallPass.TabIndex = 34;
            // 
            // FDFTtbl_CbxCustomData1
            // 
            this.FDFTtbl_CbxCustomData1.Location = new System.Drawing.Point(15, 250);
            this.FDFTtbl_CbxCustomData1.MaxLength = 25;
            this.FDFTtbl_CbxCustomData1.Name = "FDFTtbl_CbxCustomData1";
            this.FDFTtbl_CbxCustomData1.Size = new System.Drawing.Size(144, 21);
            this.FDFTtbl_CbxCustomData1.TabIndex = 11;
            this.FDFTtbl_CbxCustomData1.TextChanged += new System.EventHandler(this.FDFTtbl_TbxCustomData1_TextChanged);
            // 
            // FDFTtbl_CbxCustomData2
            // 
            this.FDFTtbl_CbxCustomData2.Location = new System.Drawing.Point(181, 250);
            this.FDFTtbl_CbxCustomData2.MaxLength = 25;
            this.FDFTtbl_CbxCustomData2.Name = "FDFTtbl_CbxCustomData2";
            this.FDFTtbl_CbxCustomData2.Size = new System.Drawing.Size(144, 21);
            this.FDFTtbl_CbxCustomData2.TabIndex = 12;
            this.FDFTtbl_CbxCustomData2.TextChanged += new System.EventHandler(this.FDFTtbl_TbxCustomData2_TextChanged);
            // 
            // FDFTtbl_CbxCustomData3
            // 
            this.FDFTtbl_CbxCustomData3.Location = new System.Drawing.Point(344, 250);
            this.FDFTtbl_CbxCustomData3.MaxLength = 25;
            this.FDFTtbl_CbxCustomData3.Name = "FDFTtbl_CbxCustomData3";
            this.FDFTtbl_CbxCustomData3.Size = new System.Drawing.Size(144, 21);
            this.FDFTtbl_CbxCustomData3.TabIndex = 13;
            this.FDFTtbl_CbxCustomData3.TextChanged += new System.EventHandler(this.FDFTtbl_TbxCustomData3_TextChanged);
            // 
            // FDFTtbl_CbxCustomData4
            // 
            this.FDFTtbl_CbxCustomData4.Location = new System.Drawing.Point(507, 250);
            this.FDFTtbl_CbxCustomData4.MaxLength = 25;
            this.FDFTtbl_CbxCustomData4.Name = "FDFTtbl_CbxCustomData4";
            this.FDFTtbl_CbxCustomData4.Size = new System.Drawing.Size(144, 21);
            this.FDFTtbl_CbxCustomData4.TabIndex = 14;
            this.FDFTtbl_CbxCustomData4.TextChanged += new System.EventHandler(this.FDFTtbl_TbxCustomData4_TextChanged);
            // 
            // FDFTtbl_TbxProtocol
            // 
            this.FDFTtbl_TbxProtocol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxProtocol.Location = new System.Drawing.Point(148, 340);
            this.FDFTtbl_TbxProtocol.Name = "FDFTtbl_TbxProtocol";
            this.FDFTtbl_TbxProtocol.ReadOnly = true;
            this.FDFTtbl_TbxProtocol.Size = new System.Drawing.Size(340, 20);
            this.FDFTtbl_TbxProtocol.TabIndex = 44;
            // 
            // FDFTtbl_TbxRespirator
            // 
            this.FDFTtbl_TbxRespirator.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxRespirator.Location = new System.Drawing.Point(148, 367);
            this.FDFTtbl_TbxRespirator.Name = "FDFTtbl_TbxRespirator";
            this.FDFTtbl_TbxRespirator.ReadOnly = true;
            this.FDFTtbl_TbxRespirator.Size = new System.Drawing.Size(340, 20);
            this.FDFTtbl_TbxRespirator.TabIndex = 45;
            // 
            // FDFTtbl_BtnProtocol
            // 
            this.FDFTtbl_BtnProtocol.Location = new System.Drawing.Point(15, 337);
            this.FDFTtbl_BtnProtocol.Name = "FDFTtbl_BtnProtocol";
            this.FDFTtbl_BtnProtocol.Size = new System.Drawing.Size(129, 25);
            this.FDFTtbl_BtnProtocol.TabIndex = 17;
            this.FDFTtbl_BtnProtocol.Text = "&Protocol";
            this.FDFTtbl_BtnProtocol.UseVisualStyleBackColor = true;
            this.FDFTtbl_BtnProtocol.Click += new System.EventHandler(this.FDFTtbl_BtnProtocol_Click);
            // 
            // FDFTtbl_BtnResp
            // 
            this.FDFTtbl_BtnResp.Location = new System.Drawing.Point(15, 364);
            this.FDFTtbl_BtnResp.Name = "FDFTtbl_BtnResp";
            this.FDFTtbl_BtnResp.Size = new System.Drawing.Size(129, 25);
            this.FDFTtbl_BtnResp.TabIndex = 18;
            this.FDFTtbl_BtnResp.Text = "&Respirator";
            this.FDFTtbl_BtnResp.UseVisualStyleBackColor = true;
            this.FDFTtbl_BtnResp.Click += new System.EventHandler(this.FDFTtbl_BtnResp_Click);
            // 
            // FDFTtbl_LbPrint
            // 
            this.FDFTtbl_LbPrint.Location = new System.Drawing.Point(507, 505);
            this.FDFTtbl_LbPrint.Name = "FDFTtbl_LbPrint";
            this.FDFTtbl_LbPrint.Size = new System.Drawing.Size(144, 25);
            this.FDFTtbl_LbPrint.TabIndex = 20;
            this.FDFTtbl_LbPrint.Text = "Print &Card";
            this.FDFTtbl_LbPrint.UseVisualStyleBackColor = true;
            this.FDFTtbl_LbPrint.Click += new System.EventHandler(this.FDFTtbl_LbPrint_Click);
            // 
            // FDFTtbl_BtnReport
            // 
            this.FDFTtbl_BtnReport.Location = new System.Drawing.Point(507, 474);
            this.FDFTtbl_BtnReport.Name = "FDFTtbl_BtnReport";
            this.FDFTtbl_BtnReport.Size = new System.Drawing.Size(144, 25);
            this.FDFTtbl_BtnReport.TabIndex = 19;
            this.FDFTtbl_BtnReport.Text = "&Print Report";
            this.FDFTtbl_BtnReport.UseVisualStyleBackColor = true;
            this.FDFTtbl_BtnReport.Click += new System.EventHandler(this.FDFTtbl_BtnReport_Click);
            // 
            // FDFTtbl_BtnSave
            // 
            this.FDFTtbl_BtnSave.Location = new System.Drawing.Point(507, 616);
            this.FDFTtbl_BtnSave.Name = "FDFTtbl_BtnSave";
            this.FDFTtbl_BtnSave.Size = new System.Drawing.Size(144, 25);
            this.FDFTtbl_BtnSave.TabIndex = 22;
            this.FDFTtbl_BtnSave.Text = "&Save";
            this.FDFTtbl_BtnSave.UseVisualStyleBackColor = true;
            this.FDFTtbl_BtnSave.Click += new System.EventHandler(this.FDFTtbl_BtnSave_Click);
            // 
            // FDFTtbl_BtnExit
            // 
            this.FDFTtbl_BtnExit.Location = new System.Drawing.Point(507, 648);
            this.FDFTtbl_BtnExit.Name = "FDFTtbl_BtnExit";
            this.FDFTtbl_BtnExit.Size = new System.Drawing.Size(144, 25);
            this.FDFTtbl_BtnExit.TabIndex = 23;
            this.FDFTtbl_BtnExit.Text = "&Exit";
            this.FDFTtbl_BtnExit.UseVisualStyleBackColor = true;
            this.FDFTtbl_BtnExit.Click += new System.EventHandler(this.FDFTtbl_BtnExit_Click);
            // 
            // FDFTtbl_BtnDelete
            // 
            this.FDFTtbl_BtnDelete.Location = new System.Drawing.Point(507, 584);
            this.FDFTtbl_BtnDelete.Name = "FDFTtbl_BtnDelete";
            this.FDFTtbl_BtnDelete.Size = new System.Drawing.Size(144, 25);
            this.FDFTtbl_BtnDelete.TabIndex = 21;
            this.FDFTtbl_BtnDelete.Text = "&Delete";
            this.FDFTtbl_BtnDelete.UseVisualStyleBackColor = true;
            this.FDFTtbl_BtnDelete.Click += new System.EventHandler(this.FDFTtbl_BtnDelete_Click);
            // 
            // FDFTtbl_CbxFittestList
            // 
            this.FDFTtbl_CbxFittestList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.FDFTtbl_CbxFittestList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FDFTtbl_CbxFittestList.CausesValidation = false;
            this.FDFTtbl_CbxFittestList.Location = new System.Drawing.Point(148, 29);
            this.FDFTtbl_CbxFittestList.Name = "FDFTtbl_CbxFittestList";
            this.FDFTtbl_CbxFittestList.Size = new System.Drawing.Size(503, 21);
            this.FDFTtbl_CbxFittestList.Sorted = true;
            this.FDFTtbl_CbxFittestList.TabIndex = 0;
            this.FDFTtbl_CbxFittestList.SelectedIndexChanged += new System.EventHandler(this.FDFTtbl_CbxFittestList_SelectedIndexChanged);
            // 
            // FDFTtbl_LblModelNum
            // 
            this.FDFTtbl_LblModelNum.Location = new System.Drawing.Point(507, 391);
            this.FDFTtbl_LblModelNum.Name = "FDFTtbl_LblModelNum";
            this.FDFTtbl_LblModelNum.Size = new System.Drawing.Size(144, 13);
            this.FDFTtbl_LblModelNum.TabIndex = 57;
            this.FDFTtbl_LblModelNum.Text = "PortaCount M/N";
            this.FDFTtbl_LblModelNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FDFTtbl_TbxModelNumValue
            // 
            this.FDFTtbl_TbxModelNumValue.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDFTtbl_TbxModelNumValue.Location = new System.Drawing.Point(507, 407);
            this.FDFTtbl_TbxModelNumValue.Name = "FDFTtbl_TbxModelNumValue";
            this.FDFTtbl_TbxModelNumValue.ReadOnly = true;
            this.FDFTtbl_TbxModelNumValue.Size = new System.Drawing.Size(144, 20);
            this.FDFTtbl_TbxModelNumValue.TabIndex = 58;
            // 
            // fitTestSortSelection
            // 
            this.fitTestSortSelection.BackColor = System.Drawing.SystemColors.Window;
            this.fitTestSortSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fitTestSortSelection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fitTestSortSelection.FormattingEnabled = true;
            this.fitTestSortSelection.Items.AddRange(new object[] {
            "Last Name",
            "First Name",
            "ID Number",
            "Company",
            "Location",
            "Test Date",
            "Due Date"});
            this.fitTestSortSelection.Location = new System.Drawing.Point(148, 52);
            this.fitTestSortSelection.MaxLength = 25;
            this.fitTestSortSelection.Name = "fitTestSortSelection";
            this.fitTestSortSelection.Size = new System.Drawing.Size(156, 21);
            this.fitTestSortSelection.TabIndex = 1;
            this.fitTestSortSelection.SelectedIndexChanged += new System.EventHandler(this.peopleSortSelection_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(18, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 59;
            this.label1.Text = "Sort by";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InstructionLabel
            // 
            this.InstructionLabel.BackColor = System.Drawing.SystemColors.Control;
            this.InstructionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.InstructionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.InstructionLabel.Location = new System.Drawing.Point(15, 9);
            this.InstructionLabel.Name = "InstructionLabel";
            this.InstructionLabel.Size = new System.Drawing.Size(636, 13);
            this.InstructionLabel.TabIndex = 61;
            this.InstructionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExerciseResults
            // 
            this.ExerciseResults.AllowUserToAddRows = false;
            this.ExerciseResults.AllowUserToDeleteRows = false;
            this.ExerciseResults.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ExerciseResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ExerciseResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ExerciseResults.DefaultCellStyle = dataGridViewCellStyle2;
            this.ExerciseResults.Location = new System.Drawing.Point(11, 74);
            this.ExerciseResults.Name = "ExerciseResults";
            this.ExerciseResults.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ExerciseResults.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.ExerciseResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ExerciseResults.Size = new System.Drawing.Size(450, 199);
            this.ExerciseResults.TabIndex = 62;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ExerciseResults);
            this.groupBox1.Controls.Add(this.FDFTtbl_LbPassL);
            this.groupBox1.Controls.Add(this.FDFTtbl_LbFit);
            this.groupBox1.Controls.Add(this.FDFTtbl_LbPass);
            this.groupBox1.Controls.Add(this.FDFTtbl_TbxPassLevel);
            this.groupBox1.Controls.Add(this.FDFTtbl_TbxOverallFF);
            this.groupBox1.Controls.Add(this.FDFTtbl_TbxOverallPass);
            this.groupBox1.Location = new System.Drawing.Point(15, 400);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(473, 283);
            this.groupBox1.TabIndex = 63;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Fit test results";
            // 
            // DueDatePicker
            // 
            this.DueDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DueDatePicker.Location = new System.Drawing.Point(233, 156);
            this.DueDatePicker.Name = "DueDatePicker";
            this.DueDatePicker.Size = new System.Drawing.Size(200, 20);
            this.DueDatePicker.TabIndex = 6;
            this.DueDatePicker.ValueChanged += new System.EventHandler(this.DatePicker_ValueChanged);
            // 
            // TestDatePicker
            // 
            this.TestDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TestDatePicker.Location = new System.Drawing.Point(15, 156);
            this.TestDatePicker.Name = "TestDatePicker";
            this.TestDatePicker.Size = new System.Drawing.Size(200, 20);
            this.TestDatePicker.TabIndex = 5;
            this.TestDatePicker.ValueChanged += new System.EventHandler(this.DatePicker_ValueChanged);
            // 
            // UpdateLabelsButton
            // 
            this.UpdateLabelsButton.Location = new System.Drawing.Point(507, 297);
            this.UpdateLabelsButton.Name = "UpdateLabelsButton";
            this.UpdateLabelsButton.Size = new System.Drawing.Size(144, 33);
            this.UpdateLabelsButton.TabIndex = 16;
            this.UpdateLabelsButton.Text = "APPLY_CUSTOM_NAMES_BUTTON";
            this.UpdateLabelsButton.UseVisualStyleBackColor = true;
            this.UpdateLabelsButton.Click += new System.EventHandler(this.UpdateLabelsButton_Click);
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmDbFitTestTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(668, 692);
            this.ControlBox = false;
            this.Controls.Add(this.TestDatePicker);
            this.Controls.Add(this.DueDatePicker);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.InstructionLabel);
            this.Controls.Add(this.fitTestSortSelection);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FDFTtbl_TbxModelNumValue);
            this.Controls.Add(this.FDFTtbl_LblModelNum);
            this.Controls.Add(this.FDFTtbl_BtnDelete);
            this.Controls.Add(this.FDFTtbl_LblCustomLbl2);
            this.Controls.Add(this.FDFTtbl_LblCustomLbl3);
            this.Controls.Add(this.FDFTtbl_LblCustomLbl4);
            this.Controls.Add(this.FDFTtbl_LblCustomLbl1);
            this.Controls.Add(this.FDFTtbl_BtnExit);
            this.Controls.Add(this.FDFTtbl_BtnSave);
            this.Controls.Add(this.UpdateLabelsButton);
            this.Controls.Add(this.FDFTtbl_BtnReport);
            this.Controls.Add(this.FDFTtbl_LbPrint);
            this.Controls.Add(this.FDFTtbl_TbxRespirator);
            this.Controls.Add(this.FDFTtbl_TbxProtocol);
            this.Controls.Add(this.FDFTtbl_BtnResp);
            this.Controls.Add(this.FDFTtbl_BtnProtocol);
            this.Controls.Add(this.FDFTtbl_CbxCustomData4);
            this.Controls.Add(this.FDFTtbl_CbxCustomData3);
            this.Controls.Add(this.FDFTtbl_CbxCustomData2);
            this.Controls.Add(this.FDFTtbl_CbxCustomData1);
            this.Controls.Add(this.FDFTtbl_TbxOperator);
            this.Controls.Add(this.FDFTtbl_TbxSerialNumber);
            this.Controls.Add(this.FDFTtbl_LbOperator);
            this.Controls.Add(this.FDFTtbl_LbSN);
            this.Controls.Add(this.FDFTtbl_TbxPeopleNote);
            this.Controls.Add(this.FDFTtbl_LbNote);
            this.Controls.Add(this.FDFTtbl_TbxMaskSize);
            this.Controls.Add(this.FDFTtbl_TbxDueDate);
            this.Controls.Add(this.FDFTtbl_TbxTestDate);
            this.Controls.Add(this.FDFTtbl_CbxLocation);
            this.Controls.Add(this.FDFTtbl_CbxCompany);
            this.Controls.Add(this.FDFTtbl_TbxFirstName);
            this.Controls.Add(this.FDFTtbl_TbxLastName);
            this.Controls.Add(this.FDFTtbl_TbxIDnumber);
            this.Controls.Add(this.FDFTtbl_LbMaskSize);
            this.Controls.Add(this.FDFTtbl_LbDDF);
            this.Controls.Add(this.FDFTtbl_LbDueDate);
            this.Controls.Add(this.FDFTtbl_LbTDF);
            this.Controls.Add(this.FDFTtbl_LbTestDate);
            this.Controls.Add(this.FDFTtbl_LbLoc);
            this.Controls.Add(this.FDFTtbl_LbCompany);
            this.Controls.Add(this.FDFTtbl_LbFirst);
            this.Controls.Add(this.FDFTtbl_LbLast);
            this.Controls.Add(this.FDFTtbl_LbID);
            this.Controls.Add(this.FDFTtbl_CbxFittestList);
            this.Controls.Add(this.FDFTtbl_LbSorted);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDbFitTestTable";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Fit Test Table";
            this.Load += new System.EventHandler(this.FrmDbFitTestTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ExerciseResults)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox FDFTtbl_CbxFittestList;

        private System.Windows.Forms.Label FDFTtbl_LbSorted;
        private System.Windows.Forms.Label FDFTtbl_LbID;
        private System.Windows.Forms.Label FDFTtbl_LbLast;
        private System.Windows.Forms.Label FDFTtbl_LbFirst;
        private System.Windows.Forms.Label FDFTtbl_LbCompany;
        private System.Windows.Forms.Label FDFTtbl_LbLoc;
        private System.Windows.Forms.Label FDFTtbl_LbTestDate;
        private System.Windows.Forms.Label FDFTtbl_LbTDF;
        private System.Windows.Forms.Label FDFTtbl_LbDueDate;
        private System.Windows.Forms.Label FDFTtbl_LbDDF;
        private System.Windows.Forms.Label FDFTtbl_LbMaskSize;
        private System.Windows.Forms.Label FDFTtbl_LbNote;
        private System.Windows.Forms.Label FDFTtbl_LbSN;
        private System.Windows.Forms.Label FDFTtbl_LbOperator;
        private System.Windows.Forms.Label FDFTtbl_LbPassL;
        private System.Windows.Forms.Label FDFTtbl_LbFit;
        private System.Windows.Forms.Label FDFTtbl_LblCustomLbl1;
        private System.Windows.Forms.Label FDFTtbl_LblCustomLbl2;
        private System.Windows.Forms.Label FDFTtbl_LblCustomLbl3;
        private System.Windows.Forms.Label FDFTtbl_LblCustomLbl4;
        private System.Windows.Forms.Label FDFTtbl_LbPass;

        private System.Windows.Forms.TextBox FDFTtbl_TbxPeopleNote;
        private System.Windows.Forms.TextBox FDFTtbl_TbxIDnumber;
        private System.Windows.Forms.TextBox FDFTtbl_TbxLastName;
        private System.Windows.Forms.TextBox FDFTtbl_TbxFirstName;
        private System.Windows.Forms.ComboBox FDFTtbl_CbxCompany;
        private System.Windows.Forms.ComboBox FDFTtbl_CbxLocation;
        private System.Windows.Forms.TextBox FDFTtbl_TbxTestDate;
        private System.Windows.Forms.TextBox FDFTtbl_TbxDueDate;
        private System.Windows.Forms.TextBox FDFTtbl_TbxMaskSize;
        private System.Windows.Forms.TextBox FDFTtbl_TbxSerialNumber;
        private System.Windows.Forms.TextBox FDFTtbl_TbxOperator;
        private System.Windows.Forms.TextBox FDFTtbl_TbxPassLevel;
        private System.Windows.Forms.TextBox FDFTtbl_TbxOverallFF;
        private System.Windows.Forms.TextBox FDFTtbl_TbxOverallPass;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;
        private System.Windows.Forms.ComboBox FDFTtbl_CbxCustomData1;
        private System.Windows.Forms.ComboBox FDFTtbl_CbxCustomData2;
        private System.Windows.Forms.ComboBox FDFTtbl_CbxCustomData3;
        private System.Windows.Forms.ComboBox FDFTtbl_CbxCustomData4;
        private System.Windows.Forms.TextBox FDFTtbl_TbxProtocol;
        private System.Windows.Forms.TextBox FDFTtbl_TbxRespirator;
        private System.Windows.Forms.Button FDFTtbl_BtnProtocol;
        private System.Windows.Forms.Button FDFTtbl_BtnResp;
        private System.Windows.Forms.Button FDFTtbl_LbPrint;
        private System.Windows.Forms.Button FDFTtbl_BtnReport;
        private System.Windows.Forms.Button FDFTtbl_BtnSave;
        private System.Windows.Forms.Button FDFTtbl_BtnExit;
        private System.Windows.Forms.Button FDFTtbl_BtnDelete;
        private System.Windows.Forms.Label FDFTtbl_LblModelNum;
        private System.Windows.Forms.TextBox FDFTtbl_TbxModelNumValue;
        protected System.Windows.Forms.ComboBox fitTestSortSelection;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label InstructionLabel;
        private System.Windows.Forms.DataGridView ExerciseResults;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker DueDatePicker;
        private System.Windows.Forms.DateTimePicker TestDatePicker;
        private System.Windows.Forms.Button UpdateLabelsButton;

    }
}
