namespace FitPro
{
    partial class FrmFitProGlobalOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFitProGlobalOptions));
            this.FFGlbOpt_btnExit = new System.Windows.Forms.Button();
            this.FFGlbOpt_grpBx1 = new System.Windows.Forms.GroupBox();
            this.FFGlbOpt_RbtSaveDoNotSave = new System.Windows.Forms.RadioButton();
            this.FFGlbOpt_RbtSavePassedFittestsOnly = new System.Windows.Forms.RadioButton();
            this.FFGlbOpt_RbtSaveAllFitTests = new System.Windows.Forms.RadioButton();
            this.FFGlbOpt_grpBx2 = new System.Windows.Forms.GroupBox();
            this.FFGlbOpt_lblCopies = new System.Windows.Forms.Label();
            this.FFGlbOpt_PrintCopyNum = new System.Windows.Forms.NumericUpDown();
            this.FFGlbOpt_RbtPrintDoNotPrint = new System.Windows.Forms.RadioButton();
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly = new System.Windows.Forms.RadioButton();
            this.FFGlbOpt_RbtPrintAllFitTests = new System.Windows.Forms.RadioButton();
            this.FFGlbOpt_grpBx3 = new System.Windows.Forms.GroupBox();
            this.labelNumber = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.FFGlbOpt_btnChangeDB = new System.Windows.Forms.Button();
            this.FFGlbOpt_btnFTCardOptions = new System.Windows.Forms.Button();
            this.FFGlbOpt_grpBx4 = new System.Windows.Forms.GroupBox();
            this.FFGlbOpt_txtBxAutoTermNote = new System.Windows.Forms.TextBox();
            this.FFGlbOpt_ChkFailedOverall = new System.Windows.Forms.CheckBox();
            this.FFGlbOpt_ChkShowSign = new System.Windows.Forms.CheckBox();
            this.FFGlbOpt_ChkWarnFitFactorAbove = new System.Windows.Forms.CheckBox();
            this.FFGlbOpt_btnSave = new System.Windows.Forms.Button();
            this.FFGlbOpt_TbxFFValWarn = new System.Windows.Forms.TextBox();
            this.FFGlbOpt_ChkHideIDnumber = new System.Windows.Forms.CheckBox();
            this.FFGlbOpt_btnUserConfig = new System.Windows.Forms.Button();
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.FFGlbOpt_CbxLangChoice = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.FFGlbOpt_TbxHighConcLimit = new System.Windows.Forms.TextBox();
            this.N99HighConcntrationLabel = new System.Windows.Forms.Label();
            this.N95HighConcntrationLabel = new System.Windows.Forms.Label();
            this.FFGlbOpt_TbxHighConcLimitN95 = new System.Windows.Forms.TextBox();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.FFGlbOpt_ChkHorizontalLayout = new System.Windows.Forms.CheckBox();
            this.FFGlbOpt_ChkShowCard = new System.Windows.Forms.CheckBox();
            this.FFGlbOpt_grpBx1.SuspendLayout();
            this.FFGlbOpt_grpBx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FFGlbOpt_PrintCopyNum)).BeginInit();
            this.FFGlbOpt_grpBx3.SuspendLayout();
            this.FFGlbOpt_grpBx4.SuspendLayout();
            this.groupBoxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // FFGlbOpt_btnExit
            // 
            this.FFGlbOpt_btnExit.Location = new System.Drawing.Point(586, 501);
            this.FFGlbOpt_btnExit.Name = "FFGlbOpt_btnExit";
            this.FFGlbOpt_btnExit.Size = new System.Drawing.Size(86, 23);
            this.FFGlbOpt_btnExit.TabIndex = 15;
            this.FFGlbOpt_btnExit.Text = "&Exit";
            this.FFGlbOpt_btnExit.UseVisualStyleBackColor = true;
            this.FFGlbOpt_btnExit.Click += new System.EventHandler(this.FFGlbOpt_btnExit_Click);
            // 
            // FFGlbOpt_grpBx1
            // 
            this.FFGlbOpt_grpBx1.Controls.Add(this.FFGlbOpt_RbtSaveDoNotSave);
            this.FFGlbOpt_grpBx1.Controls.Add(this.FFGlbOpt_RbtSavePassedFittestsOnly);
            this.FFGlbOpt_grpBx1.Controls.Add(this.FFGlbOpt_RbtSaveAllFitTests);
            this.FFGlbOpt_grpBx1.Location = new System.Drawing.Point(27, 12);
            this.FFGlbOpt_grpBx1.Name = "FFGlbOpt_grpBx1";
            this.FFGlbOpt_grpBx1.Size = new System.Drawing.Size(275, 100);
            this.FFGlbOpt_grpBx1.TabIndex = 0;
            this.FFGlbOpt_grpBx1.TabStop = false;
            this.FFGlbOpt_grpBx1.Text = "Automatic save";
            // 
            // FFGlbOpt_RbtSaveDoNotSave
            // 
            this.FFGlbOpt_RbtSaveDoNotSave.AutoSize = true;
            this.FFGlbOpt_RbtSaveDoNotSave.Enabled = false;
            this.FFGlbOpt_RbtSaveDoNotSave.Location = new System.Drawing.Point(30, 70);
            this.FFGlbOpt_RbtSaveDoNotSave.Name = "FFGlbOpt_RbtSaveDoNotSave";
            this.FFGlbOpt_RbtSaveDoNotSave.Size = new System.Drawing.Size(83, 17);
            this.FFGlbOpt_RbtSaveDoNotSave.TabIndex = 2;
            this.FFGlbOpt_RbtSaveDoNotSave.TabStop = true;
            this.FFGlbOpt_RbtSaveDoNotSave.Text = "Do not save";
            this.FFGlbOpt_RbtSaveDoNotSave.UseVisualStyleBackColor = true;
            this.FFGlbOpt_RbtSaveDoNotSave.Visible = false;
            this.FFGlbOpt_RbtSaveDoNotSave.CheckedChanged += new System.EventHandler(this.FFGlbOpt_RbtSaveDoNotSave_CheckedChanged);
            // 
            // FFGlbOpt_RbtSavePassedFittestsOnly
            // 
            this.FFGlbOpt_RbtSavePassedFittestsOnly.AutoSize = true;
            this.FFGlbOpt_RbtSavePassedFittestsOnly.Location = new System.Drawing.Point(30, 47);
            this.FFGlbOpt_RbtSavePassedFittestsOnly.Name = "FFGlbOpt_RbtSavePassedFittestsOnly";
            this.FFGlbOpt_RbtSavePassedFittestsOnly.Size = new System.Drawing.Size(118, 17);
            this.FFGlbOpt_RbtSavePassedFittestsOnly.TabIndex = 1;
            this.FFGlbOpt_RbtSavePassedFittestsOnly.TabStop = true;
            this.FFGlbOpt_RbtSavePassedFittestsOnly.Text = "Passed fit tests only";
            this.FFGlbOpt_RbtSavePassedFittestsOnly.UseVisualStyleBackColor = true;
            this.FFGlbOpt_RbtSavePassedFittestsOnly.CheckedChanged += new System.EventHandler(this.FFGlbOpt_RbtSavePassedFittestsOnly_CheckedChanged);
            // 
            // FFGlbOpt_RbtSaveAllFitTests
            // 
            this.FFGlbOpt_RbtSaveAllFitTests.AutoSize = true;
            this.FFGlbOpt_RbtSaveAllFitTests.Location = new System.Drawing.Point(30, 24);
            this.FFGlbOpt_RbtSaveAllFitTests.Name = "FFGlbOpt_RbtSaveAllFitTests";
            this.FFGlbOpt_RbtSaveAllFitTests.Size = new System.Drawing.Size(72, 17);
            this.FFGlbOpt_RbtSaveAllFitTests.TabIndex = 0;
            this.FFGlbOpt_RbtSaveAllFitTests.TabStop = true;
            this.FFGlbOpt_RbtSaveAllFitTests.Text = "All fit tests";
            this.FFGlbOpt_RbtSaveAllFitTests.UseVisualStyleBackColor = true;
            this.FFGlbOpt_RbtSaveAllFitTests.CheckedChanged += new System.EventHandler(this.FFGlbOpt_RbtSaveAllFitTests_CheckedChanged);
            // 
            // FFGlbOpt_grpBx2
            // 
            this.FFGlbOpt_grpBx2.Controls.Add(this.FFGlbOpt_lblCopies);
            this.FFGlbOpt_grpBx2.Controls.Add(this.FFGlbOpt_PrintCopyNum);
            this.FFGlbOpt_grpBx2.Controls.Add(this.FFGlbOpt_RbtPrintDoNotPrint);
            this.FFGlbOpt_grpBx2.Controls.Add(this.FFGlbOpt_RbtPrintPassedFitTestsOnly);
            this.FFGlbOpt_grpBx2.Controls.Add(this.FFGlbOpt_RbtPrintAllFitTests);
            this.FFGlbOpt_grpBx2.Location = new System.Drawing.Point(27, 127);
            this.FFGlbOpt_grpBx2.Name = "FFGlbOpt_grpBx2";
            this.FFGlbOpt_grpBx2.Size = new System.Drawing.Size(275, 128);
            this.FFGlbOpt_grpBx2.TabIndex = 3;
            this.FFGlbOpt_grpBx2.TabStop = false;
            this.FFGlbOpt_grpBx2.Text = "Automatic print Fit Test report";
            // 
            // FFGlbOpt_lblCopies
            // 
            this.FFGlbOpt_lblCopies.AutoSize = true;
            this.FFGlbOpt_lblCopies.Location = new System.Drawing.Point(76, 78);
            this.FFGlbOpt_lblCopies.Name = "FFGlbOpt_lblCopies";
            this.FFGlbOpt_lblCopies.Size = new System.Drawing.Size(39, 13);
            this.FFGlbOpt_lblCopies.TabIndex = 5;
            this.FFGlbOpt_lblCopies.Text = "Copies";
            // 
            // FFGlbOpt_PrintCopyNum
            // 
            this.FFGlbOpt_PrintCopyNum.Location = new System.Drawing.Point(30, 76);
            this.FFGlbOpt_PrintCopyNum.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.FFGlbOpt_PrintCopyNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FFGlbOpt_PrintCopyNum.Name = "FFGlbOpt_PrintCopyNum";
            this.FFGlbOpt_PrintCopyNum.Size = new System.Drawing.Size(45, 20);
            this.FFGlbOpt_PrintCopyNum.TabIndex = 2;
            this.FFGlbOpt_PrintCopyNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FFGlbOpt_PrintCopyNum.ValueChanged += new System.EventHandler(this.FFGlbOpt_PrintCopyNum_ValueChanged);
            // 
            // FFGlbOpt_RbtPrintDoNotPrint
            // 
            this.FFGlbOpt_RbtPrintDoNotPrint.AutoSize = true;
            this.FFGlbOpt_RbtPrintDoNotPrint.Location = new System.Drawing.Point(30, 51);
            this.FFGlbOpt_RbtPrintDoNotPrint.Name = "FFGlbOpt_RbtPrintDoNotPrint";
            this.FFGlbOpt_RbtPrintDoNotPrint.Size = new System.Drawing.Size(80, 17);
            this.FFGlbOpt_RbtPrintDoNotPrint.TabIndex = 1;
            this.FFGlbOpt_RbtPrintDoNotPrint.TabStop = true;
            this.FFGlbOpt_RbtPrintDoNotPrint.Text = "Do not print";
            this.FFGlbOpt_RbtPrintDoNotPrint.UseVisualStyleBackColor = true;
            this.FFGlbOpt_RbtPrintDoNotPrint.CheckedChanged += new System.EventHandler(this.FFGlbOpt_RbtPrintDoNotPrint_CheckedChanged);
            // 
            // FFGlbOpt_RbtPrintPassedFitTestsOnly
            // 
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.AutoSize = true;
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.Location = new System.Drawing.Point(30, 28);
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.Name = "FFGlbOpt_RbtPrintPassedFitTestsOnly";
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.Size = new System.Drawing.Size(116, 17);
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.TabIndex = 0;
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.TabStop = true;
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.Text = "SAVE_FIT_TESTS";
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.UseVisualStyleBackColor = true;
            this.FFGlbOpt_RbtPrintPassedFitTestsOnly.CheckedChanged += new System.EventHandler(this.FFGlbOpt_RbtPrintPassedFitTestsOnly_CheckedChanged);
            // 
            // FFGlbOpt_RbtPrintAllFitTests
            // 
            this.FFGlbOpt_RbtPrintAllFitTests.AutoSize = true;
            this.FFGlbOpt_RbtPrintAllFitTests.Enabled = false;
            this.FFGlbOpt_RbtPrintAllFitTests.Location = new System.Drawing.Point(187, 10);
            this.FFGlbOpt_RbtPrintAllFitTests.Name = "FFGlbOpt_RbtPrintAllFitTests";
            this.FFGlbOpt_RbtPrintAllFitTests.Size = new System.Drawing.Size(72, 17);
            this.FFGlbOpt_RbtPrintAllFitTests.TabIndex = 1;
            this.FFGlbOpt_RbtPrintAllFitTests.TabStop = true;
            this.FFGlbOpt_RbtPrintAllFitTests.Text = "All fit tests";
            this.FFGlbOpt_RbtPrintAllFitTests.UseVisualStyleBackColor = true;
            this.FFGlbOpt_RbtPrintAllFitTests.Visible = false;
            this.FFGlbOpt_RbtPrintAllFitTests.CheckedChanged += new System.EventHandler(this.FFGlbOpt_RbtPrintAllFitTests_CheckedChanged);
            // 
            // FFGlbOpt_grpBx3
            // 
            this.FFGlbOpt_grpBx3.Controls.Add(this.labelNumber);
            this.FFGlbOpt_grpBx3.Controls.Add(this.labelTime);
            this.FFGlbOpt_grpBx3.Controls.Add(this.label4);
            this.FFGlbOpt_grpBx3.Controls.Add(this.label3);
            this.FFGlbOpt_grpBx3.Controls.Add(this.label2);
            this.FFGlbOpt_grpBx3.Controls.Add(this.label1);
            this.FFGlbOpt_grpBx3.Location = new System.Drawing.Point(308, 127);
            this.FFGlbOpt_grpBx3.Name = "FFGlbOpt_grpBx3";
            this.FFGlbOpt_grpBx3.Size = new System.Drawing.Size(364, 128);
            this.FFGlbOpt_grpBx3.TabIndex = 4;
            this.FFGlbOpt_grpBx3.TabStop = false;
            this.FFGlbOpt_grpBx3.Text = "Format";
            // 
            // labelNumber
            // 
            this.labelNumber.AutoSize = true;
            this.labelNumber.Location = new System.Drawing.Point(193, 78);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(42, 13);
            this.labelNumber.TabIndex = 5;
            this.labelNumber.Text = "number";
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new System.Drawing.Point(193, 32);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(30, 13);
            this.labelTime.TabIndex = 4;
            this.labelTime.Text = "Time";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "label4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "label3";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(167, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = " : ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(167, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = " : ";
            // 
            // FFGlbOpt_btnChangeDB
            // 
            this.FFGlbOpt_btnChangeDB.Location = new System.Drawing.Point(45, 277);
            this.FFGlbOpt_btnChangeDB.Name = "FFGlbOpt_btnChangeDB";
            this.FFGlbOpt_btnChangeDB.Size = new System.Drawing.Size(172, 40);
            this.FFGlbOpt_btnChangeDB.TabIndex = 5;
            this.FFGlbOpt_btnChangeDB.Text = "&Change Database";
            this.FFGlbOpt_btnChangeDB.UseVisualStyleBackColor = true;
            this.FFGlbOpt_btnChangeDB.Click += new System.EventHandler(this.FFGlbOpt_btnChangeDB_Click);
            // 
            // FFGlbOpt_btnFTCardOptions
            // 
            this.FFGlbOpt_btnFTCardOptions.Location = new System.Drawing.Point(45, 353);
            this.FFGlbOpt_btnFTCardOptions.Name = "FFGlbOpt_btnFTCardOptions";
            this.FFGlbOpt_btnFTCardOptions.Size = new System.Drawing.Size(172, 40);
            this.FFGlbOpt_btnFTCardOptions.TabIndex = 6;
            this.FFGlbOpt_btnFTCardOptions.Text = "&Fit Test Card Options";
            this.FFGlbOpt_btnFTCardOptions.UseVisualStyleBackColor = true;
            this.FFGlbOpt_btnFTCardOptions.Click += new System.EventHandler(this.FFGlbOpt_btnFTCardOptions_Click);
            // 
            // FFGlbOpt_grpBx4
            // 
            this.FFGlbOpt_grpBx4.Controls.Add(this.FFGlbOpt_txtBxAutoTermNote);
            this.FFGlbOpt_grpBx4.Controls.Add(this.FFGlbOpt_ChkFailedOverall);
            this.FFGlbOpt_grpBx4.Location = new System.Drawing.Point(308, 12);
            this.FFGlbOpt_grpBx4.Name = "FFGlbOpt_grpBx4";
            this.FFGlbOpt_grpBx4.Size = new System.Drawing.Size(220, 100);
            this.FFGlbOpt_grpBx4.TabIndex = 1;
            this.FFGlbOpt_grpBx4.TabStop = false;
            this.FFGlbOpt_grpBx4.Text = "Automatic termination";
            // 
            // FFGlbOpt_txtBxAutoTermNote
            // 
            this.FFGlbOpt_txtBxAutoTermNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FFGlbOpt_txtBxAutoTermNote.Location = new System.Drawing.Point(6, 47);
            this.FFGlbOpt_txtBxAutoTermNote.Multiline = true;
            this.FFGlbOpt_txtBxAutoTermNote.Name = "FFGlbOpt_txtBxAutoTermNote";
            this.FFGlbOpt_txtBxAutoTermNote.ReadOnly = true;
            this.FFGlbOpt_txtBxAutoTermNote.Size = new System.Drawing.Size(208, 47);
            this.FFGlbOpt_txtBxAutoTermNote.TabIndex = 1;
            this.FFGlbOpt_txtBxAutoTermNote.Text = "Terminate fit test when overall fit factor becomes impossible to achieve.";
            // 
            // FFGlbOpt_ChkFailedOverall
            // 
            this.FFGlbOpt_ChkFailedOverall.AutoSize = true;
            this.FFGlbOpt_ChkFailedOverall.Location = new System.Drawing.Point(30, 25);
            this.FFGlbOpt_ChkFailedOverall.Name = "FFGlbOpt_ChkFailedOverall";
            this.FFGlbOpt_ChkFailedOverall.Size = new System.Drawing.Size(88, 17);
            this.FFGlbOpt_ChkFailedOverall.TabIndex = 0;
            this.FFGlbOpt_ChkFailedOverall.Text = "Failed overall";
            this.FFGlbOpt_ChkFailedOverall.UseVisualStyleBackColor = true;
            this.FFGlbOpt_ChkFailedOverall.CheckedChanged += new System.EventHandler(this.FFGlbOpt_ChkFailedOverall_CheckedChanged);
            // 
            // FFGlbOpt_ChkShowSign
            // 
            this.FFGlbOpt_ChkShowSign.AutoSize = true;
            this.FFGlbOpt_ChkShowSign.Location = new System.Drawing.Point(262, 273);
            this.FFGlbOpt_ChkShowSign.Name = "FFGlbOpt_ChkShowSign";
            this.FFGlbOpt_ChkShowSign.Size = new System.Drawing.Size(199, 17);
            this.FFGlbOpt_ChkShowSign.TabIndex = 8;
            this.FFGlbOpt_ChkShowSign.Text = "Show signature lines on fit test report";
            this.FFGlbOpt_ChkShowSign.UseVisualStyleBackColor = true;
            this.FFGlbOpt_ChkShowSign.CheckedChanged += new System.EventHandler(this.FFGlbOpt_ChkShowSign_CheckedChanged);
            // 
            // FFGlbOpt_ChkWarnFitFactorAbove
            // 
            this.FFGlbOpt_ChkWarnFitFactorAbove.AutoSize = true;
            this.FFGlbOpt_ChkWarnFitFactorAbove.Location = new System.Drawing.Point(262, 365);
            this.FFGlbOpt_ChkWarnFitFactorAbove.Name = "FFGlbOpt_ChkWarnFitFactorAbove";
            this.FFGlbOpt_ChkWarnFitFactorAbove.Size = new System.Drawing.Size(171, 17);
            this.FFGlbOpt_ChkWarnFitFactorAbove.TabIndex = 10;
            this.FFGlbOpt_ChkWarnFitFactorAbove.Text = "Warn when Fit Factor is above";
            this.FFGlbOpt_ChkWarnFitFactorAbove.UseVisualStyleBackColor = true;
            this.FFGlbOpt_ChkWarnFitFactorAbove.CheckedChanged += new System.EventHandler(this.FFGlbOpt_ChkWarnFitFactorAbove_CheckedChanged);
            // 
            // FFGlbOpt_btnSave
            // 
            this.FFGlbOpt_btnSave.Enabled = false;
            this.FFGlbOpt_btnSave.Location = new System.Drawing.Point(484, 501);
            this.FFGlbOpt_btnSave.Name = "FFGlbOpt_btnSave";
            this.FFGlbOpt_btnSave.Size = new System.Drawing.Size(86, 23);
            this.FFGlbOpt_btnSave.TabIndex = 14;
            this.FFGlbOpt_btnSave.Text = "&Save";
            this.FFGlbOpt_btnSave.UseVisualStyleBackColor = true;
            this.FFGlbOpt_btnSave.Click += new System.EventHandler(this.FFGlbOpt_btnSave_Click);
            // 
            // FFGlbOpt_TbxFFValWarn
            // 
            this.FFGlbOpt_TbxFFValWarn.Location = new System.Drawing.Point(281, 384);
            this.FFGlbOpt_TbxFFValWarn.Name = "FFGlbOpt_TbxFFValWarn";
            this.FFGlbOpt_TbxFFValWarn.Size = new System.Drawing.Size(69, 20);
            this.FFGlbOpt_TbxFFValWarn.TabIndex = 11;
            this.FFGlbOpt_TbxFFValWarn.TextChanged += new System.EventHandler(this.FFGlbOpt_TbxFFValWarn_TextChanged);
            // 
            // FFGlbOpt_ChkHideIDnumber
            // 
            this.FFGlbOpt_ChkHideIDnumber.AutoSize = true;
            this.FFGlbOpt_ChkHideIDnumber.Location = new System.Drawing.Point(262, 319);
            this.FFGlbOpt_ChkHideIDnumber.Name = "FFGlbOpt_ChkHideIDnumber";
            this.FFGlbOpt_ChkHideIDnumber.Size = new System.Drawing.Size(184, 17);
            this.FFGlbOpt_ChkHideIDnumber.TabIndex = 9;
            this.FFGlbOpt_ChkHideIDnumber.Text = "Hide ID number during fit test (***)";
            this.FFGlbOpt_ChkHideIDnumber.UseVisualStyleBackColor = true;
            this.FFGlbOpt_ChkHideIDnumber.CheckedChanged += new System.EventHandler(this.FFGlbOpt_ChkHideIDnumber_CheckedChanged);
            // 
            // FFGlbOpt_btnUserConfig
            // 
            this.FFGlbOpt_btnUserConfig.Location = new System.Drawing.Point(45, 429);
            this.FFGlbOpt_btnUserConfig.Name = "FFGlbOpt_btnUserConfig";
            this.FFGlbOpt_btnUserConfig.Size = new System.Drawing.Size(172, 40);
            this.FFGlbOpt_btnUserConfig.TabIndex = 7;
            this.FFGlbOpt_btnUserConfig.Text = "Confi&guration";
            this.FFGlbOpt_btnUserConfig.UseVisualStyleBackColor = true;
            this.FFGlbOpt_btnUserConfig.Click += new System.EventHandler(this.FFGlbOpt_btnUserConfig_Click);
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.FFGlbOpt_CbxLangChoice);
            this.groupBoxLanguage.Location = new System.Drawing.Point(534, 12);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new System.Drawing.Size(138, 100);
            this.groupBoxLanguage.TabIndex = 2;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "Language";
            // 
            // FFGlbOpt_CbxLangChoice
            // 
            this.FFGlbOpt_CbxLangChoice.FormattingEnabled = true;
            this.FFGlbOpt_CbxLangChoice.Location = new System.Drawing.Point(6, 43);
            this.FFGlbOpt_CbxLangChoice.Name = "FFGlbOpt_CbxLangChoice";
            this.FFGlbOpt_CbxLangChoice.Size = new System.Drawing.Size(121, 21);
            this.FFGlbOpt_CbxLangChoice.TabIndex = 0;
            this.FFGlbOpt_CbxLangChoice.SelectedIndexChanged += new System.EventHandler(this.FFGlbOpt_CbxLangChoice_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 535);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(341, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "GLOBAL_OPTIONS_STATEMENT";
            // 
            // FFGlbOpt_TbxHighConcLimit
            // 
            this.FFGlbOpt_TbxHighConcLimit.Location = new System.Drawing.Point(281, 424);
            this.FFGlbOpt_TbxHighConcLimit.MaxLength = 7;
            this.FFGlbOpt_TbxHighConcLimit.Name = "FFGlbOpt_TbxHighConcLimit";
            this.FFGlbOpt_TbxHighConcLimit.Size = new System.Drawing.Size(97, 20);
            this.FFGlbOpt_TbxHighConcLimit.TabIndex = 12;
            this.FFGlbOpt_TbxHighConcLimit.TextChanged += new System.EventHandler(this.FFGlbOpt_TbxHighConcLimit_TextChanged);
            this.FFGlbOpt_TbxHighConcLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FFGlbOpt_TbxHighConcLimit_KeyDown);
            // 
            // N99HighConcntrationLabel
            // 
            this.N99HighConcntrationLabel.AutoSize = true;
            this.N99HighConcntrationLabel.Location = new System.Drawing.Point(305, 407);
            this.N99HighConcntrationLabel.Name = "N99HighConcntrationLabel";
            this.N99HighConcntrationLabel.Size = new System.Drawing.Size(163, 13);
            this.N99HighConcntrationLabel.TabIndex = 19;
            this.N99HighConcntrationLabel.Text = "HIGH_AMBIENT_CONC_LABEL";
            // 
            // N95HighConcntrationLabel
            // 
            this.N95HighConcntrationLabel.AutoSize = true;
            this.N95HighConcntrationLabel.Location = new System.Drawing.Point(305, 447);
            this.N95HighConcntrationLabel.Name = "N95HighConcntrationLabel";
            this.N95HighConcntrationLabel.Size = new System.Drawing.Size(163, 13);
            this.N95HighConcntrationLabel.TabIndex = 21;
            this.N95HighConcntrationLabel.Text = "HIGH_AMBIENT_CONC_LABEL";
            // 
            // FFGlbOpt_TbxHighConcLimitN95
            // 
            this.FFGlbOpt_TbxHighConcLimitN95.Location = new System.Drawing.Point(281, 464);
            this.FFGlbOpt_TbxHighConcLimitN95.MaxLength = 6;
            this.FFGlbOpt_TbxHighConcLimitN95.Name = "FFGlbOpt_TbxHighConcLimitN95";
            this.FFGlbOpt_TbxHighConcLimitN95.Size = new System.Drawing.Size(97, 20);
            this.FFGlbOpt_TbxHighConcLimitN95.TabIndex = 13;
            this.FFGlbOpt_TbxHighConcLimitN95.TextChanged += new System.EventHandler(this.FFGlbOpt_TbxHighConcLimitN95_TextChanged);
            this.FFGlbOpt_TbxHighConcLimitN95.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FFGlbOpt_TbxHighConcLimitN95_KeyDown);
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(278, 407);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "N99";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(278, 447);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(27, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "N95";
            // 
            // FFGlbOpt_ChkHorizontalLayout
            // 
            this.FFGlbOpt_ChkHorizontalLayout.AutoSize = true;
            this.FFGlbOpt_ChkHorizontalLayout.Location = new System.Drawing.Point(262, 342);
            this.FFGlbOpt_ChkHorizontalLayout.Name = "FFGlbOpt_ChkHorizontalLayout";
            this.FFGlbOpt_ChkHorizontalLayout.Size = new System.Drawing.Size(229, 17);
            this.FFGlbOpt_ChkHorizontalLayout.TabIndex = 9;
            this.FFGlbOpt_ChkHorizontalLayout.Text = "USE_HORIZONTAL_FIT_TEST_LAYOUT";
            this.FFGlbOpt_ChkHorizontalLayout.UseVisualStyleBackColor = true;
            this.FFGlbOpt_ChkHorizontalLayout.CheckedChanged += new System.EventHandler(this.GlobalOptionChanged);
            // 
            // FFGlbOpt_ChkShowCard
            // 
            this.FFGlbOpt_ChkShowCard.AutoSize = true;
            this.FFGlbOpt_ChkShowCard.Location = new System.Drawing.Point(262, 296);
            this.FFGlbOpt_ChkShowCard.Name = "FFGlbOpt_ChkShowCard";
            this.FFGlbOpt_ChkShowCard.Size = new System.Drawing.Size(225, 17);
            this.FFGlbOpt_ChkShowCard.TabIndex = 8;
            this.FFGlbOpt_ChkShowCard.Text = "SHOW_CARD_ON_FIT_TEST_REPORT";
            this.FFGlbOpt_ChkShowCard.UseVisualStyleBackColor = true;
            this.FFGlbOpt_ChkShowCard.CheckedChanged += new System.EventHandler(this.FFGlbOpt_ChkShowSign_CheckedChanged);
            // 
            // FrmFitProGlobalOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(694, 557);
            this.ControlBox = false;
            this.Controls.Add(this.N95HighConcntrationLabel);
            this.Controls.Add(this.N99HighConcntrationLabel);
            this.Controls.Add(this.FFGlbOpt_TbxHighConcLimitN95);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.FFGlbOpt_TbxHighConcLimit);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBoxLanguage);
            this.Controls.Add(this.FFGlbOpt_btnUserConfig);
            this.Controls.Add(this.FFGlbOpt_ChkHorizontalLayout);
            this.Controls.Add(this.FFGlbOpt_ChkHideIDnumber);
            this.Controls.Add(this.FFGlbOpt_TbxFFValWarn);
            this.Controls.Add(this.FFGlbOpt_btnSave);
            this.Controls.Add(this.FFGlbOpt_ChkWarnFitFactorAbove);
            this.Controls.Add(this.FFGlbOpt_ChkShowCard);
            this.Controls.Add(this.FFGlbOpt_ChkShowSign);
            this.Controls.Add(this.FFGlbOpt_grpBx4);
            this.Controls.Add(this.FFGlbOpt_btnFTCardOptions);
            this.Controls.Add(this.FFGlbOpt_btnChangeDB);
            this.Controls.Add(this.FFGlbOpt_grpBx3);
            this.Controls.Add(this.FFGlbOpt_grpBx2);
            this.Controls.Add(this.FFGlbOpt_grpBx1);
            this.Controls.Add(this.FFGlbOpt_btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmFitProGlobalOptions";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IDS_GLOBAL_FITPRO_OPTIONS";
            this.Load += new System.EventHandler(this.FrmFitProGlobalOptions_Load);
            this.FFGlbOpt_grpBx1.ResumeLayout(false);
            this.FFGlbOpt_grpBx1.PerformLayout();
            this.FFGlbOpt_grpBx2.ResumeLayout(false);
            this.FFGlbOpt_grpBx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FFGlbOpt_PrintCopyNum)).EndInit();
            this.FFGlbOpt_grpBx3.ResumeLayout(false);
            this.FFGlbOpt_grpBx3.PerformLayout();
            this.FFGlbOpt_grpBx4.ResumeLayout(false);
            this.FFGlbOpt_grpBx4.PerformLayout();
            this.groupBoxLanguage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox FFGlbOpt_grpBx1;
        private System.Windows.Forms.GroupBox FFGlbOpt_grpBx2;
        private System.Windows.Forms.GroupBox FFGlbOpt_grpBx3;
        private System.Windows.Forms.GroupBox FFGlbOpt_grpBx4;
        private System.Windows.Forms.GroupBox groupBoxLanguage;
        private System.Windows.Forms.RadioButton FFGlbOpt_RbtSaveDoNotSave;
        private System.Windows.Forms.RadioButton FFGlbOpt_RbtSavePassedFittestsOnly;
        private System.Windows.Forms.RadioButton FFGlbOpt_RbtSaveAllFitTests;
        private System.Windows.Forms.RadioButton FFGlbOpt_RbtPrintDoNotPrint;
        private System.Windows.Forms.RadioButton FFGlbOpt_RbtPrintPassedFitTestsOnly;
        private System.Windows.Forms.RadioButton FFGlbOpt_RbtPrintAllFitTests;
        private System.Windows.Forms.Button FFGlbOpt_btnChangeDB;
        private System.Windows.Forms.Button FFGlbOpt_btnFTCardOptions;
        private System.Windows.Forms.Button FFGlbOpt_btnSave;
        private System.Windows.Forms.Button FFGlbOpt_btnUserConfig;
        private System.Windows.Forms.Button FFGlbOpt_btnExit;
        private System.Windows.Forms.NumericUpDown FFGlbOpt_PrintCopyNum;
        private System.Windows.Forms.CheckBox FFGlbOpt_ChkFailedOverall;
        private System.Windows.Forms.CheckBox FFGlbOpt_ChkShowSign;
        private System.Windows.Forms.CheckBox FFGlbOpt_ChkWarnFitFactorAbove;
        private System.Windows.Forms.CheckBox FFGlbOpt_ChkHideIDnumber;
        private System.Windows.Forms.TextBox FFGlbOpt_txtBxAutoTermNote;
        private System.Windows.Forms.TextBox FFGlbOpt_TbxFFValWarn;
        private System.Windows.Forms.Label FFGlbOpt_lblCopies;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;
        private System.Windows.Forms.ComboBox FFGlbOpt_CbxLangChoice;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox FFGlbOpt_TbxHighConcLimit;
        private System.Windows.Forms.Label N99HighConcntrationLabel;
        private System.Windows.Forms.Label N95HighConcntrationLabel;
        private System.Windows.Forms.TextBox FFGlbOpt_TbxHighConcLimitN95;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox FFGlbOpt_ChkHorizontalLayout;
        private System.Windows.Forms.CheckBox FFGlbOpt_ChkShowCard;
    }
}
