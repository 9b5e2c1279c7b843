namespace FitTestGUI
{
    partial class CustomFieldConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFieldConfig));
            this.FuserConfg_LblCompany = new System.Windows.Forms.Label();
            this.FuserConfg_LblLocation = new System.Windows.Forms.Label();
            this.FuserConfg_LblLabelCustomSec = new System.Windows.Forms.Label();
            this.FuserConfg_LblDataCustomSec = new System.Windows.Forms.Label();
            this.FuserConfg_lblCustom1 = new System.Windows.Forms.Label();
            this.FuserConfg_CbxCustom1 = new System.Windows.Forms.Label();
            this.FuserConfg_CbxCustom2 = new System.Windows.Forms.Label();
            this.FuserConfg_LblInstructions = new System.Windows.Forms.Label();
            this.FuserConfg_CbxCustom3 = new System.Windows.Forms.Label();
            this.FuserConfg_CbxCustom4 = new System.Windows.Forms.Label();
            this.FuserConfg_lblCustom4 = new System.Windows.Forms.Label();
            this.FuserConfg_lblCustom3 = new System.Windows.Forms.Label();
            this.FuserConfg_lblCustom2 = new System.Windows.Forms.Label();
            this.FuserConfg_BtnSave = new System.Windows.Forms.Button();
            this.FuserConfg_BtnExit = new System.Windows.Forms.Button();
            this.FuserConfg_BtnCSDat1Edit = new System.Windows.Forms.Button();
            this.FuserConfg_BtnCSDat2Edit = new System.Windows.Forms.Button();
            this.FuserConfg_BtnCSDat3Edit = new System.Windows.Forms.Button();
            this.FuserConfg_BtnCSDat4Edit = new System.Windows.Forms.Button();
            this.FuserConfg_BtnCompanyEdit = new System.Windows.Forms.Button();
            this.FuserConfg_BtnLocationEdit = new System.Windows.Forms.Button();
            this.FuserConfg_grpBx5 = new System.Windows.Forms.GroupBox();
            this.FuserConfg_txtBxCustFieldName4 = new System.Windows.Forms.TextBox();
            this.FuserConfg_txtBxCustFieldName3 = new System.Windows.Forms.TextBox();
            this.FuserConfg_txtBxCustFieldName2 = new System.Windows.Forms.TextBox();
            this.FuserConfg_txtBxCustFieldName1 = new System.Windows.Forms.TextBox();
            this.FuserConfg_CbxLocation = new FitTestGUI.ReadOnlyComboBox();
            this.FuserConfg_CbxCompany = new FitTestGUI.ReadOnlyComboBox();
            this.FuserConfg_CbxCustomData1 = new FitTestGUI.ReadOnlyComboBox();
            this.FuserConfg_CbxCustomData2 = new FitTestGUI.ReadOnlyComboBox();
            this.FuserConfg_CbxCustomData3 = new FitTestGUI.ReadOnlyComboBox();
            this.FuserConfg_CbxCustomData4 = new FitTestGUI.ReadOnlyComboBox();
            this.FuserConfg_grpBx5.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCompany
            // 
            this.FuserConfg_LblCompany.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_LblCompany.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_LblCompany.Location = new System.Drawing.Point(288, 204);
            this.FuserConfg_LblCompany.Name = "FuserConfg_LblCompany";
            this.FuserConfg_LblCompany.Size = new System.Drawing.Size(116, 13);
            this.FuserConfg_LblCompany.TabIndex = 6;
            this.FuserConfg_LblCompany.Text = "Company";
            this.FuserConfg_LblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLocation
            // 
            this.FuserConfg_LblLocation.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_LblLocation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_LblLocation.Location = new System.Drawing.Point(288, 234);
            this.FuserConfg_LblLocation.Name = "FuserConfg_LblLocation";
            this.FuserConfg_LblLocation.Size = new System.Drawing.Size(116, 13);
            this.FuserConfg_LblLocation.TabIndex = 7;
            this.FuserConfg_LblLocation.Text = "Location";
            this.FuserConfg_LblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLabelCustomSec
            // 
            this.FuserConfg_LblLabelCustomSec.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_LblLabelCustomSec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_LblLabelCustomSec.Location = new System.Drawing.Point(312, 52);
            this.FuserConfg_LblLabelCustomSec.Name = "FuserConfg_LblLabelCustomSec";
            this.FuserConfg_LblLabelCustomSec.Size = new System.Drawing.Size(77, 13);
            this.FuserConfg_LblLabelCustomSec.TabIndex = 10;
            this.FuserConfg_LblLabelCustomSec.Text = "Label";
            this.FuserConfg_LblLabelCustomSec.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDataCustomSec
            // 
            this.FuserConfg_LblDataCustomSec.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_LblDataCustomSec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_LblDataCustomSec.Location = new System.Drawing.Point(446, 52);
            this.FuserConfg_LblDataCustomSec.Name = "FuserConfg_LblDataCustomSec";
            this.FuserConfg_LblDataCustomSec.Size = new System.Drawing.Size(98, 13);
            this.FuserConfg_LblDataCustomSec.TabIndex = 14;
            this.FuserConfg_LblDataCustomSec.Text = "Data";
            this.FuserConfg_LblDataCustomSec.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCustom1
            // 
            this.FuserConfg_lblCustom1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_lblCustom1.Location = new System.Drawing.Point(12, 54);
            this.FuserConfg_lblCustom1.Name = "FuserConfg_lblCustom1";
            this.FuserConfg_lblCustom1.Size = new System.Drawing.Size(104, 13);
            this.FuserConfg_lblCustom1.TabIndex = 0;
            this.FuserConfg_lblCustom1.Text = "Custom1";
            this.FuserConfg_lblCustom1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FuserConfg_CbxCustom1
            // 
            this.FuserConfg_CbxCustom1.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCustom1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCustom1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FuserConfg_CbxCustom1.Location = new System.Drawing.Point(288, 79);
            this.FuserConfg_CbxCustom1.Name = "FuserConfg_CbxCustom1";
            this.FuserConfg_CbxCustom1.Size = new System.Drawing.Size(116, 13);
            this.FuserConfg_CbxCustom1.TabIndex = 20;
            this.FuserConfg_CbxCustom1.Text = "CUSTOM1";
            this.FuserConfg_CbxCustom1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FuserConfg_CbxCustom2
            // 
            this.FuserConfg_CbxCustom2.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCustom2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCustom2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FuserConfg_CbxCustom2.Location = new System.Drawing.Point(288, 110);
            this.FuserConfg_CbxCustom2.Name = "FuserConfg_CbxCustom2";
            this.FuserConfg_CbxCustom2.Size = new System.Drawing.Size(116, 13);
            this.FuserConfg_CbxCustom2.TabIndex = 21;
            this.FuserConfg_CbxCustom2.Text = "CUSTOM2";
            this.FuserConfg_CbxCustom2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInstructions
            // 
            this.FuserConfg_LblInstructions.AutoSize = true;
            this.FuserConfg_LblInstructions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_LblInstructions.Location = new System.Drawing.Point(334, 27);
            this.FuserConfg_LblInstructions.Name = "FuserConfg_LblInstructions";
            this.FuserConfg_LblInstructions.Size = new System.Drawing.Size(345, 13);
            this.FuserConfg_LblInstructions.TabIndex = 22;
            this.FuserConfg_LblInstructions.Text = "Define up to 10 custom data choices (25 character limit) for People data";
            // 
            // FuserConfg_CbxCustom3
            // 
            this.FuserConfg_CbxCustom3.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCustom3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCustom3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FuserConfg_CbxCustom3.Location = new System.Drawing.Point(288, 141);
            this.FuserConfg_CbxCustom3.Name = "FuserConfg_CbxCustom3";
            this.FuserConfg_CbxCustom3.Size = new System.Drawing.Size(116, 13);
            this.FuserConfg_CbxCustom3.TabIndex = 12;
            this.FuserConfg_CbxCustom3.Text = "CUSTOM3";
            this.FuserConfg_CbxCustom3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FuserConfg_CbxCustom4
            // 
            this.FuserConfg_CbxCustom4.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCustom4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCustom4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FuserConfg_CbxCustom4.Location = new System.Drawing.Point(288, 172);
            this.FuserConfg_CbxCustom4.Name = "FuserConfg_CbxCustom4";
            this.FuserConfg_CbxCustom4.Size = new System.Drawing.Size(116, 13);
            this.FuserConfg_CbxCustom4.TabIndex = 13;
            this.FuserConfg_CbxCustom4.Text = "CUSTOM4";
            this.FuserConfg_CbxCustom4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCustom4
            // 
            this.FuserConfg_lblCustom4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_lblCustom4.Location = new System.Drawing.Point(12, 147);
            this.FuserConfg_lblCustom4.Name = "FuserConfg_lblCustom4";
            this.FuserConfg_lblCustom4.Size = new System.Drawing.Size(104, 13);
            this.FuserConfg_lblCustom4.TabIndex = 3;
            this.FuserConfg_lblCustom4.Text = "Custom4";
            this.FuserConfg_lblCustom4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCustom3
            // 
            this.FuserConfg_lblCustom3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_lblCustom3.Location = new System.Drawing.Point(12, 116);
            this.FuserConfg_lblCustom3.Name = "FuserConfg_lblCustom3";
            this.FuserConfg_lblCustom3.Size = new System.Drawing.Size(104, 13);
            this.FuserConfg_lblCustom3.TabIndex = 2;
            this.FuserConfg_lblCustom3.Text = "Custom3";
            this.FuserConfg_lblCustom3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCustom2
            // 
            this.FuserConfg_lblCustom2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_lblCustom2.Location = new System.Drawing.Point(12, 85);
            this.FuserConfg_lblCustom2.Name = "FuserConfg_lblCustom2";
            this.FuserConfg_lblCustom2.Size = new System.Drawing.Size(104, 13);
            this.FuserConfg_lblCustom2.TabIndex = 1;
            this.FuserConfg_lblCustom2.Text = "Custom2";
            this.FuserConfg_lblCustom2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSave
            // 
            this.FuserConfg_BtnSave.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_BtnSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_BtnSave.Location = new System.Drawing.Point(500, 279);
            this.FuserConfg_BtnSave.Name = "FuserConfg_BtnSave";
            this.FuserConfg_BtnSave.Size = new System.Drawing.Size(106, 23);
            this.FuserConfg_BtnSave.TabIndex = 8;
            this.FuserConfg_BtnSave.Text = "S&ave";
            this.FuserConfg_BtnSave.UseVisualStyleBackColor = true;
            this.FuserConfg_BtnSave.Click += new System.EventHandler(this.FuserConfg_BtnSave_Click);
            // 
            // btnExit
            // 
            this.FuserConfg_BtnExit.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_BtnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FuserConfg_BtnExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_BtnExit.Location = new System.Drawing.Point(627, 279);
            this.FuserConfg_BtnExit.Name = "FuserConfg_BtnExit";
            this.FuserConfg_BtnExit.Size = new System.Drawing.Size(106, 23);
            this.FuserConfg_BtnExit.TabIndex = 0;
            this.FuserConfg_BtnExit.Text = "&Exit";
            this.FuserConfg_BtnExit.UseVisualStyleBackColor = true;
            this.FuserConfg_BtnExit.Click += new System.EventHandler(this.FuserConfg_BtnExit_Click);
            // 
            // btnCSDat1Edit
            // 
            this.FuserConfg_BtnCSDat1Edit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.FuserConfg_BtnCSDat1Edit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_BtnCSDat1Edit.Location = new System.Drawing.Point(627, 74);
            this.FuserConfg_BtnCSDat1Edit.Name = "FuserConfg_BtnCSDat1Edit";
            this.FuserConfg_BtnCSDat1Edit.Size = new System.Drawing.Size(106, 23);
            this.FuserConfg_BtnCSDat1Edit.TabIndex = 2;
            this.FuserConfg_BtnCSDat1Edit.Text = "Edit...";
            this.FuserConfg_BtnCSDat1Edit.UseVisualStyleBackColor = true;
            this.FuserConfg_BtnCSDat1Edit.Click += new System.EventHandler(this.FuserConfg_BtnCSDat1Edit_Click);
            // 
            // btnCSDat2Edit
            // 
            this.FuserConfg_BtnCSDat2Edit.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_BtnCSDat2Edit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_BtnCSDat2Edit.Location = new System.Drawing.Point(627, 105);
            this.FuserConfg_BtnCSDat2Edit.Name = "FuserConfg_BtnCSDat2Edit";
            this.FuserConfg_BtnCSDat2Edit.Size = new System.Drawing.Size(106, 23);
            this.FuserConfg_BtnCSDat2Edit.TabIndex = 3;
            this.FuserConfg_BtnCSDat2Edit.Text = "Edit...";
            this.FuserConfg_BtnCSDat2Edit.UseVisualStyleBackColor = true;
            this.FuserConfg_BtnCSDat2Edit.Click += new System.EventHandler(this.FuserConfg_BtnCSDat1Edit_Click);
            // 
            // btnCSDat3Edit
            // 
            this.FuserConfg_BtnCSDat3Edit.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_BtnCSDat3Edit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_BtnCSDat3Edit.Location = new System.Drawing.Point(627, 136);
            this.FuserConfg_BtnCSDat3Edit.Name = "FuserConfg_BtnCSDat3Edit";
            this.FuserConfg_BtnCSDat3Edit.Size = new System.Drawing.Size(106, 23);
            this.FuserConfg_BtnCSDat3Edit.TabIndex = 4;
            this.FuserConfg_BtnCSDat3Edit.Text = "Edit...";
            this.FuserConfg_BtnCSDat3Edit.UseVisualStyleBackColor = true;
            this.FuserConfg_BtnCSDat3Edit.Click += new System.EventHandler(this.FuserConfg_BtnCSDat1Edit_Click);
            // 
            // btnCSDat4Edit
            // 
            this.FuserConfg_BtnCSDat4Edit.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_BtnCSDat4Edit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_BtnCSDat4Edit.Location = new System.Drawing.Point(627, 167);
            this.FuserConfg_BtnCSDat4Edit.Name = "FuserConfg_BtnCSDat4Edit";
            this.FuserConfg_BtnCSDat4Edit.Size = new System.Drawing.Size(106, 23);
            this.FuserConfg_BtnCSDat4Edit.TabIndex = 5;
            this.FuserConfg_BtnCSDat4Edit.Text = "Edit...";
            this.FuserConfg_BtnCSDat4Edit.UseVisualStyleBackColor = true;
            this.FuserConfg_BtnCSDat4Edit.Click += new System.EventHandler(this.FuserConfg_BtnCSDat1Edit_Click);
            // 
            // btnCompanyEdit
            // 
            this.FuserConfg_BtnCompanyEdit.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_BtnCompanyEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_BtnCompanyEdit.Location = new System.Drawing.Point(627, 199);
            this.FuserConfg_BtnCompanyEdit.Name = "FuserConfg_BtnCompanyEdit";
            this.FuserConfg_BtnCompanyEdit.Size = new System.Drawing.Size(106, 23);
            this.FuserConfg_BtnCompanyEdit.TabIndex = 6;
            this.FuserConfg_BtnCompanyEdit.Text = "Edit...";
            this.FuserConfg_BtnCompanyEdit.UseVisualStyleBackColor = true;
            this.FuserConfg_BtnCompanyEdit.Click += new System.EventHandler(this.FuserConfg_BtnCSDat1Edit_Click);
            // 
            // btnLocationEdit
            // 
            this.FuserConfg_BtnLocationEdit.BackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_BtnLocationEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_BtnLocationEdit.Location = new System.Drawing.Point(627, 229);
            this.FuserConfg_BtnLocationEdit.Name = "FuserConfg_BtnLocationEdit";
            this.FuserConfg_BtnLocationEdit.Size = new System.Drawing.Size(106, 23);
            this.FuserConfg_BtnLocationEdit.TabIndex = 7;
            this.FuserConfg_BtnLocationEdit.Text = "Edit...";
            this.FuserConfg_BtnLocationEdit.UseVisualStyleBackColor = true;
            this.FuserConfg_BtnLocationEdit.Click += new System.EventHandler(this.FuserConfg_BtnCSDat1Edit_Click);
            // 
            // FuserConfg_grpBx5
            // 
            this.FuserConfg_grpBx5.Controls.Add(this.FuserConfg_txtBxCustFieldName4);
            this.FuserConfg_grpBx5.Controls.Add(this.FuserConfg_txtBxCustFieldName3);
            this.FuserConfg_grpBx5.Controls.Add(this.FuserConfg_txtBxCustFieldName2);
            this.FuserConfg_grpBx5.Controls.Add(this.FuserConfg_txtBxCustFieldName1);
            this.FuserConfg_grpBx5.Controls.Add(this.FuserConfg_lblCustom4);
            this.FuserConfg_grpBx5.Controls.Add(this.FuserConfg_lblCustom3);
            this.FuserConfg_grpBx5.Controls.Add(this.FuserConfg_lblCustom2);
            this.FuserConfg_grpBx5.Controls.Add(this.FuserConfg_lblCustom1);
            this.FuserConfg_grpBx5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_grpBx5.Location = new System.Drawing.Point(12, 27);
            this.FuserConfg_grpBx5.Name = "FuserConfg_grpBx5";
            this.FuserConfg_grpBx5.Size = new System.Drawing.Size(262, 224);
            this.FuserConfg_grpBx5.TabIndex = 1;
            this.FuserConfg_grpBx5.TabStop = false;
            this.FuserConfg_grpBx5.Text = "Custom field names (10 character limit)";
            // 
            // txtBxCustFieldName4
            // 
            this.FuserConfg_txtBxCustFieldName4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FuserConfg_txtBxCustFieldName4.Location = new System.Drawing.Point(122, 143);
            this.FuserConfg_txtBxCustFieldName4.MaxLength = 10;
            this.FuserConfg_txtBxCustFieldName4.Name = "FuserConfg_txtBxCustFieldName4";
            this.FuserConfg_txtBxCustFieldName4.Size = new System.Drawing.Size(121, 20);
            this.FuserConfg_txtBxCustFieldName4.TabIndex = 3;
            this.FuserConfg_txtBxCustFieldName4.Text = "CUSTOM4";
            this.FuserConfg_txtBxCustFieldName4.TextChanged += new System.EventHandler(this.FuserConfg_txtBxCustFieldName4_TextChanged);
            this.FuserConfg_txtBxCustFieldName4.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            // 
            // txtBxCustFieldName3
            // 
            this.FuserConfg_txtBxCustFieldName3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FuserConfg_txtBxCustFieldName3.Location = new System.Drawing.Point(122, 112);
            this.FuserConfg_txtBxCustFieldName3.MaxLength = 10;
            this.FuserConfg_txtBxCustFieldName3.Name = "FuserConfg_txtBxCustFieldName3";
            this.FuserConfg_txtBxCustFieldName3.Size = new System.Drawing.Size(121, 20);
            this.FuserConfg_txtBxCustFieldName3.TabIndex = 2;
            this.FuserConfg_txtBxCustFieldName3.Text = "CUSTOM3";
            this.FuserConfg_txtBxCustFieldName3.TextChanged += new System.EventHandler(this.FuserConfg_txtBxCustFieldName3_TextChanged);
            this.FuserConfg_txtBxCustFieldName3.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            // 
            // txtBxCustFieldName2
            // 
            this.FuserConfg_txtBxCustFieldName2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FuserConfg_txtBxCustFieldName2.Location = new System.Drawing.Point(122, 81);
            this.FuserConfg_txtBxCustFieldName2.MaxLength = 10;
            this.FuserConfg_txtBxCustFieldName2.Name = "FuserConfg_txtBxCustFieldName2";
            this.FuserConfg_txtBxCustFieldName2.Size = new System.Drawing.Size(121, 20);
            this.FuserConfg_txtBxCustFieldName2.TabIndex = 1;
            this.FuserConfg_txtBxCustFieldName2.Text = "CUSTOM2";
            this.FuserConfg_txtBxCustFieldName2.TextChanged += new System.EventHandler(this.FuserConfg_txtBxCustFieldName2_TextChanged);
            this.FuserConfg_txtBxCustFieldName2.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            // 
            // txtBxCustFieldName1
            // 
            this.FuserConfg_txtBxCustFieldName1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FuserConfg_txtBxCustFieldName1.Location = new System.Drawing.Point(122, 50);
            this.FuserConfg_txtBxCustFieldName1.MaxLength = 10;
            this.FuserConfg_txtBxCustFieldName1.Name = "FuserConfg_txtBxCustFieldName1";
            this.FuserConfg_txtBxCustFieldName1.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.FuserConfg_txtBxCustFieldName1.Size = new System.Drawing.Size(121, 20);
            this.FuserConfg_txtBxCustFieldName1.TabIndex = 0;
            this.FuserConfg_txtBxCustFieldName1.Text = "CUSTOM1";
            this.FuserConfg_txtBxCustFieldName1.TextChanged += new System.EventHandler(this.FuserConfg_txtBxCustFieldName1_TextChanged);
            this.FuserConfg_txtBxCustFieldName1.Validating += new System.ComponentModel.CancelEventHandler(this.InputField_Validating);
            // 
            // FuserConfg_CbxLocation
            // 
            this.FuserConfg_CbxLocation.BackColor = System.Drawing.SystemColors.Window;
            this.FuserConfg_CbxLocation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxLocation.FormattingEnabled = true;
            this.FuserConfg_CbxLocation.Location = new System.Drawing.Point(410, 230);
            this.FuserConfg_CbxLocation.MaxDropDownItems = 11;
            this.FuserConfg_CbxLocation.MaxLength = 25;
            this.FuserConfg_CbxLocation.Name = "FuserConfg_CbxLocation";
            this.FuserConfg_CbxLocation.ReadOnly = false;
            this.FuserConfg_CbxLocation.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxLocation.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.FuserConfg_CbxLocation.Size = new System.Drawing.Size(196, 21);
            this.FuserConfg_CbxLocation.TabIndex = 11;
            this.FuserConfg_CbxLocation.TabStop = false;
            // 
            // FuserConfg_CbxCompany
            // 
            this.FuserConfg_CbxCompany.BackColor = System.Drawing.SystemColors.Window;
            this.FuserConfg_CbxCompany.DropDownHeight = 150;
            this.FuserConfg_CbxCompany.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCompany.FormattingEnabled = true;
            this.FuserConfg_CbxCompany.IntegralHeight = false;
            this.FuserConfg_CbxCompany.Location = new System.Drawing.Point(410, 200);
            this.FuserConfg_CbxCompany.MaxDropDownItems = 11;
            this.FuserConfg_CbxCompany.MaxLength = 25;
            this.FuserConfg_CbxCompany.Name = "FuserConfg_CbxCompany";
            this.FuserConfg_CbxCompany.ReadOnly = false;
            this.FuserConfg_CbxCompany.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCompany.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.FuserConfg_CbxCompany.Size = new System.Drawing.Size(196, 21);
            this.FuserConfg_CbxCompany.TabIndex = 10;
            this.FuserConfg_CbxCompany.TabStop = false;
            // 
            // FuserConfg_CbxCustomData1
            // 
            this.FuserConfg_CbxCustomData1.BackColor = System.Drawing.SystemColors.Window;
            this.FuserConfg_CbxCustomData1.DropDownHeight = 150;
            this.FuserConfg_CbxCustomData1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCustomData1.FormattingEnabled = true;
            this.FuserConfg_CbxCustomData1.IntegralHeight = false;
            this.FuserConfg_CbxCustomData1.Location = new System.Drawing.Point(410, 75);
            this.FuserConfg_CbxCustomData1.MaxDropDownItems = 11;
            this.FuserConfg_CbxCustomData1.MaxLength = 25;
            this.FuserConfg_CbxCustomData1.Name = "FuserConfg_CbxCustomData1";
            this.FuserConfg_CbxCustomData1.ReadOnly = false;
            this.FuserConfg_CbxCustomData1.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCustomData1.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.FuserConfg_CbxCustomData1.Size = new System.Drawing.Size(196, 21);
            this.FuserConfg_CbxCustomData1.TabIndex = 12;
            this.FuserConfg_CbxCustomData1.TabStop = false;
            // 
            // FuserConfg_CbxCustomData2
            // 
            this.FuserConfg_CbxCustomData2.BackColor = System.Drawing.SystemColors.Window;
            this.FuserConfg_CbxCustomData2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCustomData2.FormattingEnabled = true;
            this.FuserConfg_CbxCustomData2.Location = new System.Drawing.Point(410, 106);
            this.FuserConfg_CbxCustomData2.MaxDropDownItems = 11;
            this.FuserConfg_CbxCustomData2.MaxLength = 25;
            this.FuserConfg_CbxCustomData2.Name = "FuserConfg_CbxCustomData2";
            this.FuserConfg_CbxCustomData2.ReadOnly = false;
            this.FuserConfg_CbxCustomData2.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCustomData2.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.FuserConfg_CbxCustomData2.Size = new System.Drawing.Size(196, 21);
            this.FuserConfg_CbxCustomData2.TabIndex = 13;
            this.FuserConfg_CbxCustomData2.TabStop = false;
            // 
            // FuserConfg_CbxCustomData3
            // 
            this.FuserConfg_CbxCustomData3.BackColor = System.Drawing.SystemColors.Window;
            this.FuserConfg_CbxCustomData3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCustomData3.FormattingEnabled = true;
            this.FuserConfg_CbxCustomData3.Location = new System.Drawing.Point(410, 137);
            this.FuserConfg_CbxCustomData3.MaxDropDownItems = 11;
            this.FuserConfg_CbxCustomData3.MaxLength = 25;
            this.FuserConfg_CbxCustomData3.Name = "FuserConfg_CbxCustomData3";
            this.FuserConfg_CbxCustomData3.ReadOnly = false;
            this.FuserConfg_CbxCustomData3.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCustomData3.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.FuserConfg_CbxCustomData3.Size = new System.Drawing.Size(196, 21);
            this.FuserConfg_CbxCustomData3.TabIndex = 14;
            this.FuserConfg_CbxCustomData3.TabStop = false;
            // 
            // FuserConfg_CbxCustomData4
            // 
            this.FuserConfg_CbxCustomData4.BackColor = System.Drawing.SystemColors.Window;
            this.FuserConfg_CbxCustomData4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FuserConfg_CbxCustomData4.FormattingEnabled = true;
            this.FuserConfg_CbxCustomData4.Location = new System.Drawing.Point(410, 168);
            this.FuserConfg_CbxCustomData4.MaxDropDownItems = 11;
            this.FuserConfg_CbxCustomData4.MaxLength = 25;
            this.FuserConfg_CbxCustomData4.Name = "FuserConfg_CbxCustomData4";
            this.FuserConfg_CbxCustomData4.ReadOnly = false;
            this.FuserConfg_CbxCustomData4.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.FuserConfg_CbxCustomData4.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.FuserConfg_CbxCustomData4.Size = new System.Drawing.Size(196, 21);
            this.FuserConfg_CbxCustomData4.TabIndex = 15;
            this.FuserConfg_CbxCustomData4.TabStop = false;
            // 
            // CustomFieldConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(768, 332);
            this.ControlBox = false;
            this.Controls.Add(this.FuserConfg_BtnLocationEdit);
            this.Controls.Add(this.FuserConfg_BtnCompanyEdit);
            this.Controls.Add(this.FuserConfg_BtnCSDat4Edit);
            this.Controls.Add(this.FuserConfg_BtnCSDat3Edit);
            this.Controls.Add(this.FuserConfg_BtnCSDat2Edit);
            this.Controls.Add(this.FuserConfg_BtnCSDat1Edit);
            this.Controls.Add(this.FuserConfg_LblInstructions);
            this.Controls.Add(this.FuserConfg_CbxCustom2);
            this.Controls.Add(this.FuserConfg_CbxCustom1);
            this.Controls.Add(this.FuserConfg_grpBx5);
            this.Controls.Add(this.FuserConfg_CbxLocation);
            this.Controls.Add(this.FuserConfg_CbxCompany);
            this.Controls.Add(this.FuserConfg_CbxCustomData1);
            this.Controls.Add(this.FuserConfg_CbxCustomData2);
            this.Controls.Add(this.FuserConfg_CbxCustomData3);
            this.Controls.Add(this.FuserConfg_CbxCustomData4);
            this.Controls.Add(this.FuserConfg_BtnExit);
            this.Controls.Add(this.FuserConfg_BtnSave);
            this.Controls.Add(this.FuserConfg_LblDataCustomSec);
            this.Controls.Add(this.FuserConfg_CbxCustom4);
            this.Controls.Add(this.FuserConfg_CbxCustom3);
            this.Controls.Add(this.FuserConfg_LblLabelCustomSec);
            this.Controls.Add(this.FuserConfg_LblLocation);
            this.Controls.Add(this.FuserConfg_LblCompany);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFieldConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Configuration";
            this.Load += new System.EventHandler(this.FrmUserConfig_Load);
            this.FuserConfg_grpBx5.ResumeLayout(false);
            this.FuserConfg_grpBx5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label FuserConfg_LblCompany;
        protected System.Windows.Forms.Label FuserConfg_LblLocation;
        protected System.Windows.Forms.Label FuserConfg_LblLabelCustomSec;
        protected System.Windows.Forms.Label FuserConfg_CbxCustom3;
        protected System.Windows.Forms.Label FuserConfg_CbxCustom4;
        protected System.Windows.Forms.Label FuserConfg_LblDataCustomSec;
        protected System.Windows.Forms.Button FuserConfg_BtnSave;
        protected System.Windows.Forms.Button FuserConfg_BtnExit;
        protected ReadOnlyComboBox FuserConfg_CbxCustomData4;
        protected ReadOnlyComboBox FuserConfg_CbxCustomData3;
        protected ReadOnlyComboBox FuserConfg_CbxCustomData2;
        protected ReadOnlyComboBox FuserConfg_CbxCustomData1;
        protected ReadOnlyComboBox FuserConfg_CbxCompany;
        protected ReadOnlyComboBox FuserConfg_CbxLocation;
        private System.Windows.Forms.TextBox FuserConfg_txtBxCustFieldName4;
        private System.Windows.Forms.TextBox FuserConfg_txtBxCustFieldName3;
        private System.Windows.Forms.Label FuserConfg_lblCustom4;
        private System.Windows.Forms.Label FuserConfg_lblCustom3;
        private System.Windows.Forms.Label FuserConfg_lblCustom2;
        private System.Windows.Forms.GroupBox FuserConfg_grpBx5;
        private System.Windows.Forms.TextBox FuserConfg_txtBxCustFieldName2;
        private System.Windows.Forms.TextBox FuserConfg_txtBxCustFieldName1;
        private System.Windows.Forms.Label FuserConfg_lblCustom1;
        protected System.Windows.Forms.Label FuserConfg_CbxCustom1;
        protected System.Windows.Forms.Label FuserConfg_CbxCustom2;
        private System.Windows.Forms.Label FuserConfg_LblInstructions;
        protected System.Windows.Forms.Button FuserConfg_BtnCSDat1Edit;
        protected System.Windows.Forms.Button FuserConfg_BtnCSDat2Edit;
        protected System.Windows.Forms.Button FuserConfg_BtnCSDat3Edit;
        protected System.Windows.Forms.Button FuserConfg_BtnCSDat4Edit;
        protected System.Windows.Forms.Button FuserConfg_BtnCompanyEdit;
        protected System.Windows.Forms.Button FuserConfg_BtnLocationEdit;
    }
}
