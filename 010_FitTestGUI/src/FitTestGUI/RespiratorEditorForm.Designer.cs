namespace FitTestGUI
{
    partial class RespiratorEditorForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RespiratorEditorForm));
            this.FDRspTbl_BtnNew = new System.Windows.Forms.Button();
            this.FDRspTbl_BtnDelete = new System.Windows.Forms.Button();
            this.FDRspTbl_BtnSave = new System.Windows.Forms.Button();
            this.FDRspTbl_BtnExit = new System.Windows.Forms.Button();
            this.FDRspTbl_CbxRespList = new System.Windows.Forms.ComboBox();
            this.FDRspTbl_ChkBAuto = new System.Windows.Forms.CheckBox();
            this.FDRspTbl_ChkN95 = new System.Windows.Forms.CheckBox();
            this.FDRspTbl_LblList = new System.Windows.Forms.Label();
            this.FDRspTbl_Manu = new System.Windows.Forms.Label();
            this.FDRspTbl_Model = new System.Windows.Forms.Label();
            this.FDRspTbl_Style = new System.Windows.Forms.Label();
            this.FDRspTbl_Fit = new System.Windows.Forms.Label();
            this.FDRspTbl_Pass = new System.Windows.Forms.Label();
            this.FDRspTbl_Approve = new System.Windows.Forms.Label();
            this.FDRspTbl_Desc = new System.Windows.Forms.Label();
            this.FDRspTbl_TbxManufac = new System.Windows.Forms.TextBox();
            this.FDRspTbl_TbxModel = new System.Windows.Forms.TextBox();
            this.FDRspTbl_TbxStyle = new System.Windows.Forms.TextBox();
            this.FDRspTbl_TbxFFpassLvl = new System.Windows.Forms.TextBox();
            this.FDRspTbl_TbxApproval = new System.Windows.Forms.TextBox();
            this.FDRspTbl_TbxDescrip = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // FDRspTbl_BtnNew
            // 
            this.FDRspTbl_BtnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FDRspTbl_BtnNew.Location = new System.Drawing.Point(526, 92);
            this.FDRspTbl_BtnNew.Name = "FDRspTbl_BtnNew";
            this.FDRspTbl_BtnNew.Size = new System.Drawing.Size(86, 23);
            this.FDRspTbl_BtnNew.TabIndex = 24;
            this.FDRspTbl_BtnNew.Text = "&New";
            this.FDRspTbl_BtnNew.UseVisualStyleBackColor = true;
            this.FDRspTbl_BtnNew.Click += new System.EventHandler(this.FDRspTbl_BtnNew_Click);
            // 
            // FDRspTbl_BtnDelete
            // 
            this.FDRspTbl_BtnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FDRspTbl_BtnDelete.Location = new System.Drawing.Point(526, 129);
            this.FDRspTbl_BtnDelete.Name = "FDRspTbl_BtnDelete";
            this.FDRspTbl_BtnDelete.Size = new System.Drawing.Size(86, 23);
            this.FDRspTbl_BtnDelete.TabIndex = 26;
            this.FDRspTbl_BtnDelete.Text = "&Delete";
            this.FDRspTbl_BtnDelete.UseVisualStyleBackColor = true;
            this.FDRspTbl_BtnDelete.Click += new System.EventHandler(this.FDRspTbl_BtnDelete_Click);
            // 
            // FDRspTbl_BtnSave
            // 
            this.FDRspTbl_BtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FDRspTbl_BtnSave.Location = new System.Drawing.Point(526, 329);
            this.FDRspTbl_BtnSave.Name = "FDRspTbl_BtnSave";
            this.FDRspTbl_BtnSave.Size = new System.Drawing.Size(86, 23);
            this.FDRspTbl_BtnSave.TabIndex = 28;
            this.FDRspTbl_BtnSave.Text = "&Save";
            this.FDRspTbl_BtnSave.UseVisualStyleBackColor = true;
            this.FDRspTbl_BtnSave.Click += new System.EventHandler(this.FDRspTbl_BtnSave_Click);
            // 
            // FDRspTbl_BtnExit
            // 
            this.FDRspTbl_BtnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FDRspTbl_BtnExit.Location = new System.Drawing.Point(526, 361);
            this.FDRspTbl_BtnExit.Name = "FDRspTbl_BtnExit";
            this.FDRspTbl_BtnExit.Size = new System.Drawing.Size(86, 23);
            this.FDRspTbl_BtnExit.TabIndex = 30;
            this.FDRspTbl_BtnExit.Text = "&Exit";
            this.FDRspTbl_BtnExit.UseVisualStyleBackColor = true;
            this.FDRspTbl_BtnExit.Click += new System.EventHandler(this.FDRspTbl_BtnExit_Click);
            // 
            // FDRspTbl_CbxRespList
            // 
            this.FDRspTbl_CbxRespList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.FDRspTbl_CbxRespList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FDRspTbl_CbxRespList.DisplayMember = "Description";
            this.FDRspTbl_CbxRespList.FormattingEnabled = true;
            this.FDRspTbl_CbxRespList.Location = new System.Drawing.Point(134, 13);
            this.FDRspTbl_CbxRespList.MaxLength = 60;
            this.FDRspTbl_CbxRespList.Name = "FDRspTbl_CbxRespList";
            this.FDRspTbl_CbxRespList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.FDRspTbl_CbxRespList.Size = new System.Drawing.Size(477, 21);
            this.FDRspTbl_CbxRespList.TabIndex = 4;
            // 
            // FDRspTbl_ChkBAuto
            // 
            this.FDRspTbl_ChkBAuto.AutoSize = true;
            this.FDRspTbl_ChkBAuto.Location = new System.Drawing.Point(71, 277);
            this.FDRspTbl_ChkBAuto.Name = "FDRspTbl_ChkBAuto";
            this.FDRspTbl_ChkBAuto.Size = new System.Drawing.Size(104, 17);
            this.FDRspTbl_ChkBAuto.TabIndex = 21;
            this.FDRspTbl_ChkBAuto.Text = "Auto Description";
            this.FDRspTbl_ChkBAuto.UseVisualStyleBackColor = true;
            this.FDRspTbl_ChkBAuto.CheckedChanged += new System.EventHandler(this.FDRspTbl_ChkBAuto_CheckedChanged);
            this.FDRspTbl_ChkBAuto.CheckStateChanged += new System.EventHandler(this.FDRspTbl_ChkBAuto_CheckStateChanged);
            // 
            // FDRspTbl_ChkN95
            // 
            this.FDRspTbl_ChkN95.AutoSize = true;
            this.FDRspTbl_ChkN95.Location = new System.Drawing.Point(71, 300);
            this.FDRspTbl_ChkN95.Name = "FDRspTbl_ChkN95";
            this.FDRspTbl_ChkN95.Size = new System.Drawing.Size(242, 17);
            this.FDRspTbl_ChkN95.TabIndex = 22;
            this.FDRspTbl_ChkN95.Text = "Filter efficiency less than 99% (*N95* required)";
            this.FDRspTbl_ChkN95.UseVisualStyleBackColor = true;
            this.FDRspTbl_ChkN95.CheckedChanged += new System.EventHandler(this.FDRspTbl_ChkN95_CheckedChanged);
            // 
            // FDRspTbl_LblList
            // 
            this.FDRspTbl_LblList.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FDRspTbl_LblList.Location = new System.Drawing.Point(4, 16);
            this.FDRspTbl_LblList.Name = "FDRspTbl_LblList";
            this.FDRspTbl_LblList.Size = new System.Drawing.Size(124, 13);
            this.FDRspTbl_LblList.TabIndex = 5;
            this.FDRspTbl_LblList.Text = "Respirator List";
            this.FDRspTbl_LblList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDRspTbl_Manu
            // 
            this.FDRspTbl_Manu.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FDRspTbl_Manu.Location = new System.Drawing.Point(4, 54);
            this.FDRspTbl_Manu.Name = "FDRspTbl_Manu";
            this.FDRspTbl_Manu.Size = new System.Drawing.Size(124, 13);
            this.FDRspTbl_Manu.TabIndex = 6;
            this.FDRspTbl_Manu.Text = "Manufacturer *";
            this.FDRspTbl_Manu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDRspTbl_Model
            // 
            this.FDRspTbl_Model.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FDRspTbl_Model.Location = new System.Drawing.Point(4, 91);
            this.FDRspTbl_Model.Name = "FDRspTbl_Model";
            this.FDRspTbl_Model.Size = new System.Drawing.Size(124, 13);
            this.FDRspTbl_Model.TabIndex = 7;
            this.FDRspTbl_Model.Text = "Model *";
            this.FDRspTbl_Model.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDRspTbl_Style
            // 
            this.FDRspTbl_Style.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FDRspTbl_Style.Location = new System.Drawing.Point(4, 128);
            this.FDRspTbl_Style.Name = "FDRspTbl_Style";
            this.FDRspTbl_Style.Size = new System.Drawing.Size(124, 13);
            this.FDRspTbl_Style.TabIndex = 8;
            this.FDRspTbl_Style.Text = "Style *";
            this.FDRspTbl_Style.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDRspTbl_Fit
            // 
            this.FDRspTbl_Fit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FDRspTbl_Fit.Location = new System.Drawing.Point(4, 163);
            this.FDRspTbl_Fit.Name = "FDRspTbl_Fit";
            this.FDRspTbl_Fit.Size = new System.Drawing.Size(124, 13);
            this.FDRspTbl_Fit.TabIndex = 9;
            this.FDRspTbl_Fit.Text = "Fit Factor *";
            this.FDRspTbl_Fit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDRspTbl_Pass
            // 
            this.FDRspTbl_Pass.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FDRspTbl_Pass.Location = new System.Drawing.Point(4, 175);
            this.FDRspTbl_Pass.Name = "FDRspTbl_Pass";
            this.FDRspTbl_Pass.Size = new System.Drawing.Size(124, 13);
            this.FDRspTbl_Pass.TabIndex = 10;
            this.FDRspTbl_Pass.Text = "Pass Level";
            this.FDRspTbl_Pass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDRspTbl_Approve
            // 
            this.FDRspTbl_Approve.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FDRspTbl_Approve.Location = new System.Drawing.Point(4, 204);
            this.FDRspTbl_Approve.Name = "FDRspTbl_Approve";
            this.FDRspTbl_Approve.Size = new System.Drawing.Size(124, 13);
            this.FDRspTbl_Approve.TabIndex = 11;
            this.FDRspTbl_Approve.Text = "Approval";
            this.FDRspTbl_Approve.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDRspTbl_Desc
            // 
            this.FDRspTbl_Desc.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.FDRspTbl_Desc.Location = new System.Drawing.Point(4, 237);
            this.FDRspTbl_Desc.Name = "FDRspTbl_Desc";
            this.FDRspTbl_Desc.Size = new System.Drawing.Size(124, 13);
            this.FDRspTbl_Desc.TabIndex = 12;
            this.FDRspTbl_Desc.Text = "Description";
            this.FDRspTbl_Desc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FDRspTbl_TbxManufac
            // 
            this.FDRspTbl_TbxManufac.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDRspTbl_TbxManufac.Location = new System.Drawing.Point(134, 50);
            this.FDRspTbl_TbxManufac.MaxLength = 25;
            this.FDRspTbl_TbxManufac.Name = "FDRspTbl_TbxManufac";
            this.FDRspTbl_TbxManufac.Size = new System.Drawing.Size(214, 20);
            this.FDRspTbl_TbxManufac.TabIndex = 15;
            this.FDRspTbl_TbxManufac.TextChanged += new System.EventHandler(this.FieldTextChanged);
            this.FDRspTbl_TbxManufac.Validated += new System.EventHandler(this.TextField_Validated);
            // 
            // FDRspTbl_TbxModel
            // 
            this.FDRspTbl_TbxModel.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDRspTbl_TbxModel.Location = new System.Drawing.Point(134, 88);
            this.FDRspTbl_TbxModel.MaxLength = 25;
            this.FDRspTbl_TbxModel.Name = "FDRspTbl_TbxModel";
            this.FDRspTbl_TbxModel.Size = new System.Drawing.Size(214, 20);
            this.FDRspTbl_TbxModel.TabIndex = 16;
            this.FDRspTbl_TbxModel.TextChanged += new System.EventHandler(this.FieldTextChanged);
            this.FDRspTbl_TbxModel.Validated += new System.EventHandler(this.TextField_Validated);
            // 
            // FDRspTbl_TbxStyle
            // 
            this.FDRspTbl_TbxStyle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDRspTbl_TbxStyle.Location = new System.Drawing.Point(134, 125);
            this.FDRspTbl_TbxStyle.MaxLength = 25;
            this.FDRspTbl_TbxStyle.Name = "FDRspTbl_TbxStyle";
            this.FDRspTbl_TbxStyle.Size = new System.Drawing.Size(214, 20);
            this.FDRspTbl_TbxStyle.TabIndex = 17;
            this.FDRspTbl_TbxStyle.TextChanged += new System.EventHandler(this.FieldTextChanged);
            this.FDRspTbl_TbxStyle.Validated += new System.EventHandler(this.TextField_Validated);
            // 
            // FDRspTbl_TbxFFpassLvl
            // 
            this.FDRspTbl_TbxFFpassLvl.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDRspTbl_TbxFFpassLvl.Location = new System.Drawing.Point(134, 163);
            this.FDRspTbl_TbxFFpassLvl.MaxLength = 6;
            this.FDRspTbl_TbxFFpassLvl.Name = "FDRspTbl_TbxFFpassLvl";
            this.FDRspTbl_TbxFFpassLvl.Size = new System.Drawing.Size(214, 20);
            this.FDRspTbl_TbxFFpassLvl.TabIndex = 18;
            this.FDRspTbl_TbxFFpassLvl.TextChanged += new System.EventHandler(this.FieldTextChanged);
            this.FDRspTbl_TbxFFpassLvl.Validating += new System.ComponentModel.CancelEventHandler(this.FDRspTbl_TbxFFpassLvl_Validating);
            this.FDRspTbl_TbxFFpassLvl.Validated += new System.EventHandler(this.TextField_Validated);
            // 
            // FDRspTbl_TbxApproval
            // 
            this.FDRspTbl_TbxApproval.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDRspTbl_TbxApproval.Location = new System.Drawing.Point(134, 201);
            this.FDRspTbl_TbxApproval.MaxLength = 15;
            this.FDRspTbl_TbxApproval.Name = "FDRspTbl_TbxApproval";
            this.FDRspTbl_TbxApproval.Size = new System.Drawing.Size(214, 20);
            this.FDRspTbl_TbxApproval.TabIndex = 19;
            this.FDRspTbl_TbxApproval.TextChanged += new System.EventHandler(this.FieldTextChanged);
            // 
            // FDRspTbl_TbxDescrip
            // 
            this.FDRspTbl_TbxDescrip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FDRspTbl_TbxDescrip.Location = new System.Drawing.Point(134, 234);
            this.FDRspTbl_TbxDescrip.MaxLength = 60;
            this.FDRspTbl_TbxDescrip.Name = "FDRspTbl_TbxDescrip";
            this.FDRspTbl_TbxDescrip.Size = new System.Drawing.Size(477, 20);
            this.FDRspTbl_TbxDescrip.TabIndex = 20;
            this.FDRspTbl_TbxDescrip.TextChanged += new System.EventHandler(this.FieldTextChanged);
            // 
            // RespiratorEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(634, 400);
            this.ControlBox = false;
            this.Controls.Add(this.FDRspTbl_TbxDescrip);
            this.Controls.Add(this.FDRspTbl_TbxApproval);
            this.Controls.Add(this.FDRspTbl_TbxFFpassLvl);
            this.Controls.Add(this.FDRspTbl_TbxStyle);
            this.Controls.Add(this.FDRspTbl_TbxModel);
            this.Controls.Add(this.FDRspTbl_TbxManufac);
            this.Controls.Add(this.FDRspTbl_ChkN95);
            this.Controls.Add(this.FDRspTbl_ChkBAuto);
            this.Controls.Add(this.FDRspTbl_Desc);
            this.Controls.Add(this.FDRspTbl_Approve);
            this.Controls.Add(this.FDRspTbl_Pass);
            this.Controls.Add(this.FDRspTbl_Fit);
            this.Controls.Add(this.FDRspTbl_Style);
            this.Controls.Add(this.FDRspTbl_Model);
            this.Controls.Add(this.FDRspTbl_Manu);
            this.Controls.Add(this.FDRspTbl_LblList);
            this.Controls.Add(this.FDRspTbl_CbxRespList);
            this.Controls.Add(this.FDRspTbl_BtnExit);
            this.Controls.Add(this.FDRspTbl_BtnSave);
            this.Controls.Add(this.FDRspTbl_BtnDelete);
            this.Controls.Add(this.FDRspTbl_BtnNew);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RespiratorEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Respirator Table";
            this.Load += new System.EventHandler(this.RespiratorEditorForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button FDRspTbl_BtnNew;
        private System.Windows.Forms.Button FDRspTbl_BtnDelete;
        private System.Windows.Forms.Button FDRspTbl_BtnSave;
        private System.Windows.Forms.Button FDRspTbl_BtnExit;
        private System.Windows.Forms.ComboBox FDRspTbl_CbxRespList;
        private System.Windows.Forms.Label FDRspTbl_LblList;
        private System.Windows.Forms.Label FDRspTbl_Manu;
        private System.Windows.Forms.Label FDRspTbl_Model;
        private System.Windows.Forms.Label FDRspTbl_Style;
        private System.Windows.Forms.Label FDRspTbl_Fit;
        private System.Windows.Forms.Label FDRspTbl_Pass;
        private System.Windows.Forms.Label FDRspTbl_Approve;
        private System.Windows.Forms.Label FDRspTbl_Desc;
        private System.Windows.Forms.CheckBox FDRspTbl_ChkBAuto;
        private System.Windows.Forms.CheckBox FDRspTbl_ChkN95;
        private System.Windows.Forms.TextBox FDRspTbl_TbxManufac;
        private System.Windows.Forms.TextBox FDRspTbl_TbxModel;
        private System.Windows.Forms.TextBox FDRspTbl_TbxStyle;
        private System.Windows.Forms.TextBox FDRspTbl_TbxFFpassLvl;
        private System.Windows.Forms.TextBox FDRspTbl_TbxApproval;
        private System.Windows.Forms.TextBox FDRspTbl_TbxDescrip;
    }
}
