using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FitPro
{
    public partial class FrmDbProtocolTable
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
            System.Windows.Forms.Label FDPrTbl_LBProto;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDbProtocolTable));
            this.FDPrTbl_CbxProtList = new System.Windows.Forms.ComboBox();
            this.FDPrTbl_LBNumber = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.FDPrTbl_TbxEx1Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx2Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx3Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx4Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx5Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx6Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx7Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx8Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx9Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx10Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx11Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_TbxEx12Name = new System.Windows.Forms.TextBox();
            this.FDPrTbl_ExName = new System.Windows.Forms.Label();
            this.FDPrTbl_LBEx = new System.Windows.Forms.Label();
            this.FDPrTbl_ChkEx2Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx3Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx4Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx5Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx6Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx7Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx8Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx9Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx10Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx11Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkEx12Exclude = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_ChkTerminate = new System.Windows.Forms.CheckBox();
            this.FDPrTbl_GbxNextDue = new System.Windows.Forms.GroupBox();
            this.FDPrTbl_LBMonth = new System.Windows.Forms.Label();
            this.FDPrTbl_TbxDueMonths = new System.Windows.Forms.NumericUpDown();
            this.FDPrTbl_BtnNew = new System.Windows.Forms.Button();
            this.FDPrTbl_BtnDelete = new System.Windows.Forms.Button();
            this.FDPrTbl_BtnSave = new System.Windows.Forms.Button();
            this.FDPrTbl_BtnExit = new System.Windows.Forms.Button();
            this.FDPrTbl_GbxSampleTiming = new System.Windows.Forms.GroupBox();
            this.FDPrTbl_BtnEditSampleTiming = new System.Windows.Forms.Button();
            this.FDPrTbl_LblModelName = new System.Windows.Forms.Label();
            this.FDPrTbl_CbxModelName = new System.Windows.Forms.ComboBox();
            this.SelectProtocolButton = new System.Windows.Forms.Button();
            this.FDPrTbl_ChkEx1Exclude = new System.Windows.Forms.CheckBox();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            FDPrTbl_LBProto = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.FDPrTbl_TbxDueMonths)).BeginInit();
            this.FDPrTbl_GbxSampleTiming.SuspendLayout();
            this.SuspendLayout();
            // 
            // FDPrTbl_LBProto
            // 
            FDPrTbl_LBProto.Location = new System.Drawing.Point(15, 15);
            FDPrTbl_LBProto.MaximumSize = new System.Drawing.Size(250, 13);
            FDPrTbl_LBProto.MinimumSize = new System.Drawing.Size(232, 13);
            FDPrTbl_LBProto.Name = "FDPrTbl_LBProto";
            FDPrTbl_LBProto.Size = new System.Drawing.Size(250, 13);
            FDPrTbl_LBProto.TabIndex = 1;
            FDPrTbl_LBProto.Text = "Protocol Name (limit 25 characters)";
            // 
            // FDPrTbl_CbxProtList
            // 
            this.FDPrTbl_CbxProtList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.FDPrTbl_CbxProtList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FDPrTbl_CbxProtList.FormattingEnabled = true;
            this.FDPrTbl_CbxProtList.Location = new System.Drawing.Point(18, 34);
            this.FDPrTbl_CbxProtList.MaxLength = 25;
            this.FDPrTbl_CbxProtList.Name = "FDPrTbl_CbxProtList";
            this.FDPrTbl_CbxProtList.Size = new System.Drawing.Size(251, 21);
            this.FDPrTbl_CbxProtList.Sorted = true;
            this.FDPrTbl_CbxProtList.TabIndex = 1;
            this.FDPrTbl_CbxProtList.TextUpdate += new System.EventHandler(this.FDPrTbl_CbxProtList_TextUpdate);
            // 
            // FDPrTbl_LBNumber
            // 
            this.FDPrTbl_LBNumber.AutoSize = true;
            this.FDPrTbl_LBNumber.Location = new System.Drawing.Point(15, 74);
            this.FDPrTbl_LBNumber.Name = "FDPrTbl_LBNumber";
            this.FDPrTbl_LBNumber.Size = new System.Drawing.Size(24, 13);
            this.FDPrTbl_LBNumber.TabIndex = 2;
            this.FDPrTbl_LBNumber.Text = "No.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 130);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 161);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 192);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "4";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 223);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 254);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "6";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(305, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(13, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "7";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(305, 130);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(13, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "8";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(305, 161);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(13, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "9";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(302, 192);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "10";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(302, 223);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(19, 13);
            this.label11.TabIndex = 13;
            this.label11.Text = "11";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(302, 254);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(19, 13);
            this.label12.TabIndex = 14;
            this.label12.Text = "12";
            // 
            // FDPrTbl_TbxEx1Name
            // 
            this.FDPrTbl_TbxEx1Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx1Name.Location = new System.Drawing.Point(45, 95);
            this.FDPrTbl_TbxEx1Name.MaxLength = 25;
            this.FDPrTbl_TbxEx1Name.Name = "FDPrTbl_TbxEx1Name";
            this.FDPrTbl_TbxEx1Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx1Name.TabIndex = 2;
            // 
            // FDPrTbl_TbxEx2Name
            // 
            this.FDPrTbl_TbxEx2Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx2Name.Location = new System.Drawing.Point(45, 126);
            this.FDPrTbl_TbxEx2Name.MaxLength = 25;
            this.FDPrTbl_TbxEx2Name.Name = "FDPrTbl_TbxEx2Name";
            this.FDPrTbl_TbxEx2Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx2Name.TabIndex = 4;
            // 
            // FDPrTbl_TbxEx3Name
            // 
            this.FDPrTbl_TbxEx3Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx3Name.Location = new System.Drawing.Point(45, 157);
            this.FDPrTbl_TbxEx3Name.MaxLength = 25;
            this.FDPrTbl_TbxEx3Name.Name = "FDPrTbl_TbxEx3Name";
            this.FDPrTbl_TbxEx3Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx3Name.TabIndex = 6;
            // 
            // FDPrTbl_TbxEx4Name
            // 
            this.FDPrTbl_TbxEx4Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx4Name.Location = new System.Drawing.Point(45, 188);
            this.FDPrTbl_TbxEx4Name.MaxLength = 25;
            this.FDPrTbl_TbxEx4Name.Name = "FDPrTbl_TbxEx4Name";
            this.FDPrTbl_TbxEx4Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx4Name.TabIndex = 8;
            // 
            // FDPrTbl_TbxEx5Name
            // 
            this.FDPrTbl_TbxEx5Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx5Name.Location = new System.Drawing.Point(45, 219);
            this.FDPrTbl_TbxEx5Name.MaxLength = 25;
            this.FDPrTbl_TbxEx5Name.Name = "FDPrTbl_TbxEx5Name";
            this.FDPrTbl_TbxEx5Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx5Name.TabIndex = 10;
            // 
            // FDPrTbl_TbxEx6Name
            // 
            this.FDPrTbl_TbxEx6Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx6Name.Location = new System.Drawing.Point(45, 250);
            this.FDPrTbl_TbxEx6Name.MaxLength = 25;
            this.FDPrTbl_TbxEx6Name.Name = "FDPrTbl_TbxEx6Name";
            this.FDPrTbl_TbxEx6Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx6Name.TabIndex = 12;
            // 
            // FDPrTbl_TbxEx7Name
            // 
            this.FDPrTbl_TbxEx7Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx7Name.Location = new System.Drawing.Point(324, 95);
            this.FDPrTbl_TbxEx7Name.MaxLength = 25;
            this.FDPrTbl_TbxEx7Name.Name = "FDPrTbl_TbxEx7Name";
            this.FDPrTbl_TbxEx7Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx7Name.TabIndex = 14;
            // 
            // FDPrTbl_TbxEx8Name
            // 
            this.FDPrTbl_TbxEx8Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx8Name.Location = new System.Drawing.Point(324, 126);
            this.FDPrTbl_TbxEx8Name.MaxLength = 25;
            this.FDPrTbl_TbxEx8Name.Name = "FDPrTbl_TbxEx8Name";
            this.FDPrTbl_TbxEx8Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx8Name.TabIndex = 16;
            // 
            // FDPrTbl_TbxEx9Name
            // 
            this.FDPrTbl_TbxEx9Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx9Name.Location = new System.Drawing.Point(324, 157);
            this.FDPrTbl_TbxEx9Name.MaxLength = 25;
            this.FDPrTbl_TbxEx9Name.Name = "FDPrTbl_TbxEx9Name";
            this.FDPrTbl_TbxEx9Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx9Name.TabIndex = 18;
            // 
            // FDPrTbl_TbxEx10Name
            // 
            this.FDPrTbl_TbxEx10Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx10Name.Location = new System.Drawing.Point(324, 188);
            this.FDPrTbl_TbxEx10Name.MaxLength = 25;
            this.FDPrTbl_TbxEx10Name.Name = "FDPrTbl_TbxEx10Name";
            this.FDPrTbl_TbxEx10Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx10Name.TabIndex = 20;
            // 
            // FDPrTbl_TbxEx11Name
            // 
            this.FDPrTbl_TbxEx11Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx11Name.Location = new System.Drawing.Point(324, 219);
            this.FDPrTbl_TbxEx11Name.MaxLength = 25;
            this.FDPrTbl_TbxEx11Name.Name = "FDPrTbl_TbxEx11Name";
            this.FDPrTbl_TbxEx11Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx11Name.TabIndex = 22;
            // 
            // FDPrTbl_TbxEx12Name
            // 
            this.FDPrTbl_TbxEx12Name.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDPrTbl_TbxEx12Name.Location = new System.Drawing.Point(324, 250);
            this.FDPrTbl_TbxEx12Name.MaxLength = 25;
            this.FDPrTbl_TbxEx12Name.Name = "FDPrTbl_TbxEx12Name";
            this.FDPrTbl_TbxEx12Name.Size = new System.Drawing.Size(186, 20);
            this.FDPrTbl_TbxEx12Name.TabIndex = 24;
            // 
            // FDPrTbl_ExName
            // 
            this.FDPrTbl_ExName.AutoSize = true;
            this.FDPrTbl_ExName.Location = new System.Drawing.Point(99, 74);
            this.FDPrTbl_ExName.Name = "FDPrTbl_ExName";
            this.FDPrTbl_ExName.Size = new System.Drawing.Size(78, 13);
            this.FDPrTbl_ExName.TabIndex = 27;
            this.FDPrTbl_ExName.Text = "Exercise Name";
            // 
            // FDPrTbl_LBEx
            // 
            this.FDPrTbl_LBEx.AutoSize = true;
            this.FDPrTbl_LBEx.Location = new System.Drawing.Point(224, 74);
            this.FDPrTbl_LBEx.Name = "FDPrTbl_LBEx";
            this.FDPrTbl_LBEx.Size = new System.Drawing.Size(45, 13);
            this.FDPrTbl_LBEx.TabIndex = 28;
            this.FDPrTbl_LBEx.Text = "Exclude";
            // 
            // FDPrTbl_ChkEx2Exclude
            // 
            this.FDPrTbl_ChkEx2Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx2Exclude.Enabled = false;
            this.FDPrTbl_ChkEx2Exclude.Location = new System.Drawing.Point(239, 129);
            this.FDPrTbl_ChkEx2Exclude.Name = "FDPrTbl_ChkEx2Exclude";
            this.FDPrTbl_ChkEx2Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx2Exclude.TabIndex = 5;
            this.FDPrTbl_ChkEx2Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx2Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx3Exclude
            // 
            this.FDPrTbl_ChkEx3Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx3Exclude.Enabled = false;
            this.FDPrTbl_ChkEx3Exclude.Location = new System.Drawing.Point(239, 160);
            this.FDPrTbl_ChkEx3Exclude.Name = "FDPrTbl_ChkEx3Exclude";
            this.FDPrTbl_ChkEx3Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx3Exclude.TabIndex = 7;
            this.FDPrTbl_ChkEx3Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx3Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx4Exclude
            // 
            this.FDPrTbl_ChkEx4Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx4Exclude.Enabled = false;
            this.FDPrTbl_ChkEx4Exclude.Location = new System.Drawing.Point(239, 191);
            this.FDPrTbl_ChkEx4Exclude.Name = "FDPrTbl_ChkEx4Exclude";
            this.FDPrTbl_ChkEx4Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx4Exclude.TabIndex = 9;
            this.FDPrTbl_ChkEx4Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx4Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx5Exclude
            // 
            this.FDPrTbl_ChkEx5Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx5Exclude.Enabled = false;
            this.FDPrTbl_ChkEx5Exclude.Location = new System.Drawing.Point(239, 222);
            this.FDPrTbl_ChkEx5Exclude.Name = "FDPrTbl_ChkEx5Exclude";
            this.FDPrTbl_ChkEx5Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx5Exclude.TabIndex = 11;
            this.FDPrTbl_ChkEx5Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx5Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx6Exclude
            // 
            this.FDPrTbl_ChkEx6Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx6Exclude.Enabled = false;
            this.FDPrTbl_ChkEx6Exclude.Location = new System.Drawing.Point(239, 253);
            this.FDPrTbl_ChkEx6Exclude.Name = "FDPrTbl_ChkEx6Exclude";
            this.FDPrTbl_ChkEx6Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx6Exclude.TabIndex = 13;
            this.FDPrTbl_ChkEx6Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx6Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx7Exclude
            // 
            this.FDPrTbl_ChkEx7Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx7Exclude.Enabled = false;
            this.FDPrTbl_ChkEx7Exclude.Location = new System.Drawing.Point(516, 98);
            this.FDPrTbl_ChkEx7Exclude.Name = "FDPrTbl_ChkEx7Exclude";
            this.FDPrTbl_ChkEx7Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx7Exclude.TabIndex = 15;
            this.FDPrTbl_ChkEx7Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx7Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx8Exclude
            // 
            this.FDPrTbl_ChkEx8Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx8Exclude.Enabled = false;
            this.FDPrTbl_ChkEx8Exclude.Location = new System.Drawing.Point(516, 129);
            this.FDPrTbl_ChkEx8Exclude.Name = "FDPrTbl_ChkEx8Exclude";
            this.FDPrTbl_ChkEx8Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx8Exclude.TabIndex = 17;
            this.FDPrTbl_ChkEx8Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx8Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx9Exclude
            // 
            this.FDPrTbl_ChkEx9Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx9Exclude.Enabled = false;
            this.FDPrTbl_ChkEx9Exclude.Location = new System.Drawing.Point(516, 160);
            this.FDPrTbl_ChkEx9Exclude.Name = "FDPrTbl_ChkEx9Exclude";
            this.FDPrTbl_ChkEx9Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx9Exclude.TabIndex = 19;
            this.FDPrTbl_ChkEx9Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx9Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx10Exclude
            // 
            this.FDPrTbl_ChkEx10Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx10Exclude.Enabled = false;
            this.FDPrTbl_ChkEx10Exclude.Location = new System.Drawing.Point(516, 191);
            this.FDPrTbl_ChkEx10Exclude.Name = "FDPrTbl_ChkEx10Exclude";
            this.FDPrTbl_ChkEx10Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx10Exclude.TabIndex = 21;
            this.FDPrTbl_ChkEx10Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx10Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx11Exclude
            // 
            this.FDPrTbl_ChkEx11Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx11Exclude.Enabled = false;
            this.FDPrTbl_ChkEx11Exclude.Location = new System.Drawing.Point(516, 222);
            this.FDPrTbl_ChkEx11Exclude.Name = "FDPrTbl_ChkEx11Exclude";
            this.FDPrTbl_ChkEx11Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx11Exclude.TabIndex = 23;
            this.FDPrTbl_ChkEx11Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx11Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkEx12Exclude
            // 
            this.FDPrTbl_ChkEx12Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx12Exclude.Enabled = false;
            this.FDPrTbl_ChkEx12Exclude.Location = new System.Drawing.Point(516, 253);
            this.FDPrTbl_ChkEx12Exclude.Name = "FDPrTbl_ChkEx12Exclude";
            this.FDPrTbl_ChkEx12Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx12Exclude.TabIndex = 25;
            this.FDPrTbl_ChkEx12Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx12Exclude.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_ChkTerminate
            // 
            this.FDPrTbl_ChkTerminate.AutoSize = true;
            this.FDPrTbl_ChkTerminate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.FDPrTbl_ChkTerminate.Location = new System.Drawing.Point(555, 24);
            this.FDPrTbl_ChkTerminate.MinimumSize = new System.Drawing.Size(0, 40);
            this.FDPrTbl_ChkTerminate.Name = "FDPrTbl_ChkTerminate";
            this.FDPrTbl_ChkTerminate.Size = new System.Drawing.Size(170, 40);
            this.FDPrTbl_ChkTerminate.TabIndex = 26;
            this.FDPrTbl_ChkTerminate.Text = "Terminate fit test when fit factor for any exercise fails.";
            this.FDPrTbl_ChkTerminate.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkTerminate.CheckStateChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_GbxNextDue
            // 
            this.FDPrTbl_GbxNextDue.Location = new System.Drawing.Point(554, 95);
            this.FDPrTbl_GbxNextDue.Name = "FDPrTbl_GbxNextDue";
            this.FDPrTbl_GbxNextDue.Size = new System.Drawing.Size(200, 62);
            this.FDPrTbl_GbxNextDue.TabIndex = 42;
            this.FDPrTbl_GbxNextDue.TabStop = false;
            this.FDPrTbl_GbxNextDue.Text = "Next Test Due in";
            // 
            // FDPrTbl_LBMonth
            // 
            this.FDPrTbl_LBMonth.AutoSize = true;
            this.FDPrTbl_LBMonth.Location = new System.Drawing.Point(628, 126);
            this.FDPrTbl_LBMonth.Name = "FDPrTbl_LBMonth";
            this.FDPrTbl_LBMonth.Size = new System.Drawing.Size(42, 13);
            this.FDPrTbl_LBMonth.TabIndex = 1;
            this.FDPrTbl_LBMonth.Text = "Months";
            // 
            // FDPrTbl_TbxDueMonths
            // 
            this.FDPrTbl_TbxDueMonths.Location = new System.Drawing.Point(560, 123);
            this.FDPrTbl_TbxDueMonths.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.FDPrTbl_TbxDueMonths.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FDPrTbl_TbxDueMonths.Name = "FDPrTbl_TbxDueMonths";
            this.FDPrTbl_TbxDueMonths.Size = new System.Drawing.Size(62, 20);
            this.FDPrTbl_TbxDueMonths.TabIndex = 28;
            this.FDPrTbl_TbxDueMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FDPrTbl_TbxDueMonths.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FDPrTbl_TbxDueMonths.ValueChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // FDPrTbl_BtnNew
            // 
            this.FDPrTbl_BtnNew.Location = new System.Drawing.Point(768, 102);
            this.FDPrTbl_BtnNew.Name = "FDPrTbl_BtnNew";
            this.FDPrTbl_BtnNew.Size = new System.Drawing.Size(90, 23);
            this.FDPrTbl_BtnNew.TabIndex = 30;
            this.FDPrTbl_BtnNew.Text = "&New";
            this.FDPrTbl_BtnNew.UseVisualStyleBackColor = true;
            this.FDPrTbl_BtnNew.Click += new System.EventHandler(this.FDPrTbl_BtnNew_Click);
            // 
            // FDPrTbl_BtnDelete
            // 
            this.FDPrTbl_BtnDelete.Location = new System.Drawing.Point(768, 134);
            this.FDPrTbl_BtnDelete.Name = "FDPrTbl_BtnDelete";
            this.FDPrTbl_BtnDelete.Size = new System.Drawing.Size(90, 23);
            this.FDPrTbl_BtnDelete.TabIndex = 31;
            this.FDPrTbl_BtnDelete.Text = "&Delete";
            this.FDPrTbl_BtnDelete.UseVisualStyleBackColor = true;
            this.FDPrTbl_BtnDelete.Click += new System.EventHandler(this.FDPrTbl_BtnDelete_Click);
            // 
            // FDPrTbl_BtnSave
            // 
            this.FDPrTbl_BtnSave.Location = new System.Drawing.Point(768, 213);
            this.FDPrTbl_BtnSave.Name = "FDPrTbl_BtnSave";
            this.FDPrTbl_BtnSave.Size = new System.Drawing.Size(90, 23);
            this.FDPrTbl_BtnSave.TabIndex = 33;
            this.FDPrTbl_BtnSave.Text = "&Save";
            this.FDPrTbl_BtnSave.UseVisualStyleBackColor = true;
            this.FDPrTbl_BtnSave.Click += new System.EventHandler(this.FDPrTbl_BtnSave_Click);
            // 
            // FDPrTbl_BtnExit
            // 
            this.FDPrTbl_BtnExit.Location = new System.Drawing.Point(768, 247);
            this.FDPrTbl_BtnExit.Name = "FDPrTbl_BtnExit";
            this.FDPrTbl_BtnExit.Size = new System.Drawing.Size(90, 23);
            this.FDPrTbl_BtnExit.TabIndex = 34;
            this.FDPrTbl_BtnExit.Text = "&Exit";
            this.FDPrTbl_BtnExit.UseVisualStyleBackColor = true;
            this.FDPrTbl_BtnExit.Click += new System.EventHandler(this.FDPrTbl_BtnExit_Click);
            // 
            // FDPrTbl_GbxSampleTiming
            // 
            this.FDPrTbl_GbxSampleTiming.Controls.Add(this.FDPrTbl_BtnEditSampleTiming);
            this.FDPrTbl_GbxSampleTiming.Location = new System.Drawing.Point(554, 192);
            this.FDPrTbl_GbxSampleTiming.Name = "FDPrTbl_GbxSampleTiming";
            this.FDPrTbl_GbxSampleTiming.Size = new System.Drawing.Size(200, 62);
            this.FDPrTbl_GbxSampleTiming.TabIndex = 29;
            this.FDPrTbl_GbxSampleTiming.TabStop = false;
            this.FDPrTbl_GbxSampleTiming.Text = "Sample Timing";
            // 
            // FDPrTbl_BtnEditSampleTiming
            // 
            this.FDPrTbl_BtnEditSampleTiming.Location = new System.Drawing.Point(26, 21);
            this.FDPrTbl_BtnEditSampleTiming.Name = "FDPrTbl_BtnEditSampleTiming";
            this.FDPrTbl_BtnEditSampleTiming.Size = new System.Drawing.Size(151, 23);
            this.FDPrTbl_BtnEditSampleTiming.TabIndex = 29;
            this.FDPrTbl_BtnEditSampleTiming.Text = "&View/Edit";
            this.FDPrTbl_BtnEditSampleTiming.UseVisualStyleBackColor = true;
            this.FDPrTbl_BtnEditSampleTiming.Click += new System.EventHandler(this.FDPrTbl_BtnEditSampleTiming_Click);
            // 
            // FDPrTbl_LblModelName
            // 
            this.FDPrTbl_LblModelName.AutoSize = true;
            this.FDPrTbl_LblModelName.Location = new System.Drawing.Point(321, 15);
            this.FDPrTbl_LblModelName.Name = "FDPrTbl_LblModelName";
            this.FDPrTbl_LblModelName.Size = new System.Drawing.Size(67, 13);
            this.FDPrTbl_LblModelName.TabIndex = 48;
            this.FDPrTbl_LblModelName.Text = "Model Name";
            // 
            // FDPrTbl_CbxModelName
            // 
            this.FDPrTbl_CbxModelName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FDPrTbl_CbxModelName.FormattingEnabled = true;
            this.FDPrTbl_CbxModelName.Location = new System.Drawing.Point(324, 34);
            this.FDPrTbl_CbxModelName.Name = "FDPrTbl_CbxModelName";
            this.FDPrTbl_CbxModelName.Size = new System.Drawing.Size(134, 21);
            this.FDPrTbl_CbxModelName.TabIndex = 0;
            // 
            // SelectProtocolButton
            // 
            this.SelectProtocolButton.Location = new System.Drawing.Point(768, 166);
            this.SelectProtocolButton.Name = "SelectProtocolButton";
            this.SelectProtocolButton.Size = new System.Drawing.Size(90, 23);
            this.SelectProtocolButton.TabIndex = 32;
            this.SelectProtocolButton.Text = "SELECT_BTN";
            this.SelectProtocolButton.UseVisualStyleBackColor = true;
            this.SelectProtocolButton.Click += new System.EventHandler(this.SelectProtocolButton_Click);
            // 
            // FDPrTbl_ChkEx1Exclude
            // 
            this.FDPrTbl_ChkEx1Exclude.AutoSize = true;
            this.FDPrTbl_ChkEx1Exclude.Enabled = false;
            this.FDPrTbl_ChkEx1Exclude.Location = new System.Drawing.Point(239, 99);
            this.FDPrTbl_ChkEx1Exclude.Name = "FDPrTbl_ChkEx1Exclude";
            this.FDPrTbl_ChkEx1Exclude.Size = new System.Drawing.Size(15, 14);
            this.FDPrTbl_ChkEx1Exclude.TabIndex = 3;
            this.FDPrTbl_ChkEx1Exclude.UseVisualStyleBackColor = true;
            this.FDPrTbl_ChkEx1Exclude.Visible = false;
            this.FDPrTbl_ChkEx1Exclude.CheckedChanged += new System.EventHandler(this.FormDataChangedEventHandler);
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmDbProtocolTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(872, 314);
            this.ControlBox = false;
            this.Controls.Add(this.FDPrTbl_CbxModelName);
            this.Controls.Add(this.FDPrTbl_LblModelName);
            this.Controls.Add(this.FDPrTbl_GbxSampleTiming);
            this.Controls.Add(this.FDPrTbl_LBMonth);
            this.Controls.Add(this.FDPrTbl_TbxDueMonths);
            this.Controls.Add(this.FDPrTbl_BtnExit);
            this.Controls.Add(this.FDPrTbl_BtnSave);
            this.Controls.Add(this.SelectProtocolButton);
            this.Controls.Add(this.FDPrTbl_BtnDelete);
            this.Controls.Add(this.FDPrTbl_BtnNew);
            this.Controls.Add(this.FDPrTbl_GbxNextDue);
            this.Controls.Add(this.FDPrTbl_ChkTerminate);
            this.Controls.Add(this.FDPrTbl_ChkEx12Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx11Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx10Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx9Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx8Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx7Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx6Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx5Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx4Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx3Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx1Exclude);
            this.Controls.Add(this.FDPrTbl_ChkEx2Exclude);
            this.Controls.Add(this.FDPrTbl_LBEx);
            this.Controls.Add(this.FDPrTbl_ExName);
            this.Controls.Add(this.FDPrTbl_TbxEx12Name);
            this.Controls.Add(this.FDPrTbl_TbxEx11Name);
            this.Controls.Add(this.FDPrTbl_TbxEx10Name);
            this.Controls.Add(this.FDPrTbl_TbxEx9Name);
            this.Controls.Add(this.FDPrTbl_TbxEx8Name);
            this.Controls.Add(this.FDPrTbl_TbxEx7Name);
            this.Controls.Add(this.FDPrTbl_TbxEx6Name);
            this.Controls.Add(this.FDPrTbl_TbxEx5Name);
            this.Controls.Add(this.FDPrTbl_TbxEx4Name);
            this.Controls.Add(this.FDPrTbl_TbxEx3Name);
            this.Controls.Add(this.FDPrTbl_TbxEx2Name);
            this.Controls.Add(this.FDPrTbl_TbxEx1Name);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FDPrTbl_LBNumber);
            this.Controls.Add(FDPrTbl_LBProto);
            this.Controls.Add(this.FDPrTbl_CbxProtList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(878, 320);
            this.Name = "FrmDbProtocolTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Protocol Table";
            this.Load += new System.EventHandler(this.FDPrTbl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.FDPrTbl_TbxDueMonths)).EndInit();
            this.FDPrTbl_GbxSampleTiming.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Member Variables
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;
        private ComboBox FDPrTbl_CbxProtList;
        private Label FDPrTbl_LBNumber;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private TextBox FDPrTbl_TbxEx1Name;
        private TextBox FDPrTbl_TbxEx2Name;
        private TextBox FDPrTbl_TbxEx3Name;
        private TextBox FDPrTbl_TbxEx4Name;
        private TextBox FDPrTbl_TbxEx5Name;
        private TextBox FDPrTbl_TbxEx6Name;
        private TextBox FDPrTbl_TbxEx7Name;
        private TextBox FDPrTbl_TbxEx8Name;
        private TextBox FDPrTbl_TbxEx9Name;
        private TextBox FDPrTbl_TbxEx10Name;
        private TextBox FDPrTbl_TbxEx11Name;
        private TextBox FDPrTbl_TbxEx12Name;
        private Label FDPrTbl_ExName;
        private Label FDPrTbl_LBEx;
        private CheckBox FDPrTbl_ChkEx2Exclude;
        private CheckBox FDPrTbl_ChkEx3Exclude;
        private CheckBox FDPrTbl_ChkEx4Exclude;
        private CheckBox FDPrTbl_ChkEx5Exclude;
        private CheckBox FDPrTbl_ChkEx6Exclude;
        private CheckBox FDPrTbl_ChkEx7Exclude;
        private CheckBox FDPrTbl_ChkEx8Exclude;
        private CheckBox FDPrTbl_ChkEx9Exclude;
        private CheckBox FDPrTbl_ChkEx10Exclude;
        private CheckBox FDPrTbl_ChkEx11Exclude;
        private CheckBox FDPrTbl_ChkEx12Exclude;
        private CheckBox FDPrTbl_ChkTerminate;
        private GroupBox FDPrTbl_GbxNextDue;
        private Label FDPrTbl_LBMonth;
        private NumericUpDown FDPrTbl_TbxDueMonths;
        private Button FDPrTbl_BtnNew;
        private Button FDPrTbl_BtnDelete;
        private Button FDPrTbl_BtnSave;
        private Button FDPrTbl_BtnExit;
        private GroupBox FDPrTbl_GbxSampleTiming;
        private Button FDPrTbl_BtnEditSampleTiming;
        private Label FDPrTbl_LblModelName;
        private ComboBox FDPrTbl_CbxModelName;
        private Button SelectProtocolButton;
        private CheckBox FDPrTbl_ChkEx1Exclude;
        #endregion

    }
}
