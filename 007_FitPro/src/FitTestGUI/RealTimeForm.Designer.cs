namespace FitTestGUI
{
    partial class RealtimeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealtimeForm));
            this.PortaCountEnable1 = new System.Windows.Forms.CheckBox();
            this.PortaCountEnable2 = new System.Windows.Forms.CheckBox();
            this.Status1 = new System.Windows.Forms.Label();
            this.Status2 = new System.Windows.Forms.Label();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.PortaCountEnable3 = new System.Windows.Forms.CheckBox();
            this.Status3 = new System.Windows.Forms.Label();
            this.PortaCountEnable4 = new System.Windows.Forms.CheckBox();
            this.Status4 = new System.Windows.Forms.Label();
            this.N95Enabled = new System.Windows.Forms.CheckBox();
            this.Pego1 = new Gigasoft.ProEssentials.Pego();
            this.ConcentrationModeCheck = new System.Windows.Forms.CheckBox();
            this.mask4 = new System.Windows.Forms.Label();
            this.mask3 = new System.Windows.Forms.Label();
            this.mask2 = new System.Windows.Forms.Label();
            this.mask1 = new System.Windows.Forms.Label();
            this.fitfactor4 = new System.Windows.Forms.Label();
            this.fitfactor3 = new System.Windows.Forms.Label();
            this.fitfactor2 = new System.Windows.Forms.Label();
            this.fitfactor1 = new System.Windows.Forms.Label();
            this.Ambient = new System.Windows.Forms.Label();
            this.Mask = new System.Windows.Forms.Label();
            this.FitFactor = new System.Windows.Forms.Label();
            this.refresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.FFRealTm_grpBx1 = new System.Windows.Forms.GroupBox();
            this.FFRealTm_txtBxStatus = new System.Windows.Forms.TextBox();
            this.translationManager = new QuabeLix.TeldeviaStringDBManager();
            this.FFRealTm_lblNoteText = new System.Windows.Forms.Label();
            this.LowAlcoholLabel1 = new System.Windows.Forms.Label();
            this.LowAlcoholLabel2 = new System.Windows.Forms.Label();
            this.LowAlcoholLabel3 = new System.Windows.Forms.Label();
            this.LowAlcoholLabel4 = new System.Windows.Forms.Label();
            this.FFRealTm_grpBx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PortaCountEnable1
            // 
            this.PortaCountEnable1.AutoSize = true;
            this.PortaCountEnable1.Enabled = false;
            this.PortaCountEnable1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PortaCountEnable1.Location = new System.Drawing.Point(426, 20);
            this.PortaCountEnable1.Name = "PortaCountEnable1";
            this.PortaCountEnable1.Size = new System.Drawing.Size(110, 21);
            this.PortaCountEnable1.TabIndex = 0;
            this.PortaCountEnable1.Text = "PortaCount 1";
            this.PortaCountEnable1.UseVisualStyleBackColor = true;
            this.PortaCountEnable1.CheckedChanged += new System.EventHandler(this.PortaCountEnable_CheckedChanged);
            // 
            // PortaCountEnable2
            // 
            this.PortaCountEnable2.AutoSize = true;
            this.PortaCountEnable2.Enabled = false;
            this.PortaCountEnable2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PortaCountEnable2.Location = new System.Drawing.Point(551, 20);
            this.PortaCountEnable2.Name = "PortaCountEnable2";
            this.PortaCountEnable2.Size = new System.Drawing.Size(110, 21);
            this.PortaCountEnable2.TabIndex = 0;
            this.PortaCountEnable2.Text = "PortaCount 2";
            this.PortaCountEnable2.UseVisualStyleBackColor = true;
            this.PortaCountEnable2.CheckedChanged += new System.EventHandler(this.PortaCountEnable_CheckedChanged);
            // 
            // Status1
            // 
            this.Status1.BackColor = System.Drawing.Color.White;
            this.Status1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Status1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status1.ForeColor = System.Drawing.Color.Black;
            this.Status1.Location = new System.Drawing.Point(426, 50);
            this.Status1.Name = "Status1";
            this.Status1.Size = new System.Drawing.Size(110, 28);
            this.Status1.TabIndex = 1;
            this.Status1.Text = "0";
            this.Status1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Status2
            // 
            this.Status2.BackColor = System.Drawing.Color.White;
            this.Status2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Status2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status2.ForeColor = System.Drawing.Color.Black;
            this.Status2.Location = new System.Drawing.Point(551, 50);
            this.Status2.Name = "Status2";
            this.Status2.Size = new System.Drawing.Size(110, 28);
            this.Status2.TabIndex = 1;
            this.Status2.Text = "0";
            this.Status2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CloseBtn
            // 
            this.CloseBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseBtn.Location = new System.Drawing.Point(796, 652);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(115, 28);
            this.CloseBtn.TabIndex = 0;
            this.CloseBtn.Text = "&Exit";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Interval = 1000;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // PortaCountEnable3
            // 
            this.PortaCountEnable3.AutoSize = true;
            this.PortaCountEnable3.Enabled = false;
            this.PortaCountEnable3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PortaCountEnable3.Location = new System.Drawing.Point(676, 20);
            this.PortaCountEnable3.Name = "PortaCountEnable3";
            this.PortaCountEnable3.Size = new System.Drawing.Size(110, 21);
            this.PortaCountEnable3.TabIndex = 0;
            this.PortaCountEnable3.Text = "PortaCount 3";
            this.PortaCountEnable3.UseVisualStyleBackColor = true;
            this.PortaCountEnable3.CheckedChanged += new System.EventHandler(this.PortaCountEnable_CheckedChanged);
            // 
            // Status3
            // 
            this.Status3.BackColor = System.Drawing.Color.White;
            this.Status3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Status3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status3.ForeColor = System.Drawing.Color.Black;
            this.Status3.Location = new System.Drawing.Point(676, 50);
            this.Status3.Name = "Status3";
            this.Status3.Size = new System.Drawing.Size(110, 28);
            this.Status3.TabIndex = 1;
            this.Status3.Text = "0";
            this.Status3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PortaCountEnable4
            // 
            this.PortaCountEnable4.AutoSize = true;
            this.PortaCountEnable4.Enabled = false;
            this.PortaCountEnable4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PortaCountEnable4.Location = new System.Drawing.Point(801, 20);
            this.PortaCountEnable4.Name = "PortaCountEnable4";
            this.PortaCountEnable4.Size = new System.Drawing.Size(110, 21);
            this.PortaCountEnable4.TabIndex = 0;
            this.PortaCountEnable4.Text = "PortaCount 4";
            this.PortaCountEnable4.UseVisualStyleBackColor = true;
            this.PortaCountEnable4.CheckedChanged += new System.EventHandler(this.PortaCountEnable_CheckedChanged);
            // 
            // Status4
            // 
            this.Status4.BackColor = System.Drawing.Color.White;
            this.Status4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Status4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Status4.ForeColor = System.Drawing.Color.Black;
            this.Status4.Location = new System.Drawing.Point(801, 50);
            this.Status4.Name = "Status4";
            this.Status4.Size = new System.Drawing.Size(110, 28);
            this.Status4.TabIndex = 1;
            this.Status4.Text = "0";
            this.Status4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // N95Enabled
            // 
            this.N95Enabled.AutoSize = true;
            this.N95Enabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.N95Enabled.Location = new System.Drawing.Point(30, 92);
            this.N95Enabled.Name = "N95Enabled";
            this.N95Enabled.Size = new System.Drawing.Size(117, 19);
            this.N95Enabled.TabIndex = 1;
            this.N95Enabled.Text = "N95-Companion";
            this.N95Enabled.UseVisualStyleBackColor = true;
            this.N95Enabled.Click += new System.EventHandler(this.CheckedChanged);
            // 
            // Pego1
            // 
            this.Pego1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Pego1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Pego1.Location = new System.Drawing.Point(27, 204);
            this.Pego1.Name = "Pego1";
            this.Pego1.Size = new System.Drawing.Size(885, 405);
            this.Pego1.TabIndex = 10;
            this.Pego1.Text = "Fit Factor";
            // 
            // ConcentrationModeCheck
            // 
            this.ConcentrationModeCheck.AutoSize = true;
            this.ConcentrationModeCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.ConcentrationModeCheck.Location = new System.Drawing.Point(30, 67);
            this.ConcentrationModeCheck.Name = "ConcentrationModeCheck";
            this.ConcentrationModeCheck.Size = new System.Drawing.Size(102, 19);
            this.ConcentrationModeCheck.TabIndex = 0;
            this.ConcentrationModeCheck.Text = "Concentration";
            this.ConcentrationModeCheck.UseVisualStyleBackColor = true;
            this.ConcentrationModeCheck.Click += new System.EventHandler(this.CheckedChanged);
            // 
            // mask4
            // 
            this.mask4.BackColor = System.Drawing.Color.White;
            this.mask4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mask4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mask4.ForeColor = System.Drawing.Color.Black;
            this.mask4.Location = new System.Drawing.Point(801, 88);
            this.mask4.Name = "mask4";
            this.mask4.Size = new System.Drawing.Size(110, 28);
            this.mask4.TabIndex = 13;
            this.mask4.Text = "0";
            this.mask4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mask3
            // 
            this.mask3.BackColor = System.Drawing.Color.White;
            this.mask3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mask3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mask3.ForeColor = System.Drawing.Color.Black;
            this.mask3.Location = new System.Drawing.Point(676, 88);
            this.mask3.Name = "mask3";
            this.mask3.Size = new System.Drawing.Size(110, 28);
            this.mask3.TabIndex = 14;
            this.mask3.Text = "0";
            this.mask3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mask2
            // 
            this.mask2.BackColor = System.Drawing.Color.White;
            this.mask2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mask2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mask2.ForeColor = System.Drawing.Color.Black;
            this.mask2.Location = new System.Drawing.Point(551, 88);
            this.mask2.Name = "mask2";
            this.mask2.Size = new System.Drawing.Size(110, 28);
            this.mask2.TabIndex = 11;
            this.mask2.Text = "0";
            this.mask2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mask1
            // 
            this.mask1.BackColor = System.Drawing.Color.White;
            this.mask1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mask1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mask1.ForeColor = System.Drawing.Color.Black;
            this.mask1.Location = new System.Drawing.Point(426, 88);
            this.mask1.Name = "mask1";
            this.mask1.Size = new System.Drawing.Size(110, 28);
            this.mask1.TabIndex = 12;
            this.mask1.Text = "0";
            this.mask1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fitfactor4
            // 
            this.fitfactor4.BackColor = System.Drawing.Color.White;
            this.fitfactor4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fitfactor4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fitfactor4.ForeColor = System.Drawing.Color.Black;
            this.fitfactor4.Location = new System.Drawing.Point(801, 126);
            this.fitfactor4.Name = "fitfactor4";
            this.fitfactor4.Size = new System.Drawing.Size(110, 28);
            this.fitfactor4.TabIndex = 17;
            this.fitfactor4.Text = "0";
            this.fitfactor4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fitfactor3
            // 
            this.fitfactor3.BackColor = System.Drawing.Color.White;
            this.fitfactor3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fitfactor3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fitfactor3.ForeColor = System.Drawing.Color.Black;
            this.fitfactor3.Location = new System.Drawing.Point(676, 126);
            this.fitfactor3.Name = "fitfactor3";
            this.fitfactor3.Size = new System.Drawing.Size(110, 28);
            this.fitfactor3.TabIndex = 18;
            this.fitfactor3.Text = "0";
            this.fitfactor3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fitfactor2
            // 
            this.fitfactor2.BackColor = System.Drawing.Color.White;
            this.fitfactor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fitfactor2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fitfactor2.ForeColor = System.Drawing.Color.Black;
            this.fitfactor2.Location = new System.Drawing.Point(551, 126);
            this.fitfactor2.Name = "fitfactor2";
            this.fitfactor2.Size = new System.Drawing.Size(110, 28);
            this.fitfactor2.TabIndex = 15;
            this.fitfactor2.Text = "0";
            this.fitfactor2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fitfactor1
            // 
            this.fitfactor1.BackColor = System.Drawing.Color.White;
            this.fitfactor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fitfactor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fitfactor1.ForeColor = System.Drawing.Color.Black;
            this.fitfactor1.Location = new System.Drawing.Point(426, 126);
            this.fitfactor1.Name = "fitfactor1";
            this.fitfactor1.Size = new System.Drawing.Size(110, 28);
            this.fitfactor1.TabIndex = 16;
            this.fitfactor1.Text = "0";
            this.fitfactor1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Ambient
            // 
            this.Ambient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ambient.Location = new System.Drawing.Point(283, 50);
            this.Ambient.Name = "Ambient";
            this.Ambient.Size = new System.Drawing.Size(138, 28);
            this.Ambient.TabIndex = 19;
            this.Ambient.Text = "Ambient";
            this.Ambient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Mask
            // 
            this.Mask.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Mask.Location = new System.Drawing.Point(283, 88);
            this.Mask.Name = "Mask";
            this.Mask.Size = new System.Drawing.Size(138, 28);
            this.Mask.TabIndex = 20;
            this.Mask.Text = "Mask";
            this.Mask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FitFactor
            // 
            this.FitFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FitFactor.Location = new System.Drawing.Point(283, 126);
            this.FitFactor.Name = "FitFactor";
            this.FitFactor.Size = new System.Drawing.Size(138, 28);
            this.FitFactor.TabIndex = 21;
            this.FitFactor.Text = "Fit Factor";
            this.FitFactor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // refresh
            // 
            this.refresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.refresh.Location = new System.Drawing.Point(650, 652);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(115, 28);
            this.refresh.TabIndex = 2;
            this.refresh.Text = "&Refresh";
            this.refresh.UseVisualStyleBackColor = true;
            this.refresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 682);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Press 'Alt-PrintScreen' to capture the Display.";
            // 
            // FFRealTm_grpBx1
            // 
            this.FFRealTm_grpBx1.Controls.Add(this.FFRealTm_txtBxStatus);
            this.FFRealTm_grpBx1.Controls.Add(this.ConcentrationModeCheck);
            this.FFRealTm_grpBx1.Controls.Add(this.N95Enabled);
            this.FFRealTm_grpBx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FFRealTm_grpBx1.Location = new System.Drawing.Point(26, 21);
            this.FFRealTm_grpBx1.Name = "FFRealTm_grpBx1";
            this.FFRealTm_grpBx1.Size = new System.Drawing.Size(250, 133);
            this.FFRealTm_grpBx1.TabIndex = 1;
            this.FFRealTm_grpBx1.TabStop = false;
            this.FFRealTm_grpBx1.Text = "Status";
            // 
            // FFRealTm_txtBxStatus
            // 
            this.FFRealTm_txtBxStatus.BackColor = System.Drawing.SystemColors.Control;
            this.FFRealTm_txtBxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FFRealTm_txtBxStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FFRealTm_txtBxStatus.Location = new System.Drawing.Point(18, 33);
            this.FFRealTm_txtBxStatus.Name = "FFRealTm_txtBxStatus";
            this.FFRealTm_txtBxStatus.Size = new System.Drawing.Size(214, 14);
            this.FFRealTm_txtBxStatus.TabIndex = 0;
            this.FFRealTm_txtBxStatus.TabStop = false;
            this.FFRealTm_txtBxStatus.Text = "Real  Time";
            this.FFRealTm_txtBxStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // translationManager
            // 
            this.translationManager.CaseSensitive = true;
            this.translationManager.LanguageIdx = 0;
            this.translationManager.SkipWhiteSpace = true;
            this.translationManager.TranslationFileName = "xlation.data.tbl";
            // 
            // FFRealTm_lblNoteText
            // 
            this.FFRealTm_lblNoteText.AutoSize = true;
            this.FFRealTm_lblNoteText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FFRealTm_lblNoteText.Location = new System.Drawing.Point(24, 176);
            this.FFRealTm_lblNoteText.Name = "FFRealTm_lblNoteText";
            this.FFRealTm_lblNoteText.Size = new System.Drawing.Size(194, 13);
            this.FFRealTm_lblNoteText.TabIndex = 25;
            this.FFRealTm_lblNoteText.Text = "This feature is intended only for training.";
            // 
            // LowAlcoholLabel1
            // 
            this.LowAlcoholLabel1.BackColor = System.Drawing.Color.Yellow;
            this.LowAlcoholLabel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LowAlcoholLabel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.LowAlcoholLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LowAlcoholLabel1.ForeColor = System.Drawing.Color.Black;
            this.LowAlcoholLabel1.Location = new System.Drawing.Point(426, 162);
            this.LowAlcoholLabel1.Name = "LowAlcoholLabel1";
            this.LowAlcoholLabel1.Size = new System.Drawing.Size(110, 33);
            this.LowAlcoholLabel1.TabIndex = 26;
            this.LowAlcoholLabel1.Text = "LOW_ALCOHOL";
            this.LowAlcoholLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LowAlcoholLabel1.Visible = false;
            // 
            // LowAlcoholLabel2
            // 
            this.LowAlcoholLabel2.BackColor = System.Drawing.Color.Yellow;
            this.LowAlcoholLabel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LowAlcoholLabel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.LowAlcoholLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LowAlcoholLabel2.ForeColor = System.Drawing.Color.Black;
            this.LowAlcoholLabel2.Location = new System.Drawing.Point(551, 162);
            this.LowAlcoholLabel2.Name = "LowAlcoholLabel2";
            this.LowAlcoholLabel2.Size = new System.Drawing.Size(110, 33);
            this.LowAlcoholLabel2.TabIndex = 27;
            this.LowAlcoholLabel2.Text = "LOW_ALCOHOL";
            this.LowAlcoholLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LowAlcoholLabel2.Visible = false;
            // 
            // LowAlcoholLabel3
            // 
            this.LowAlcoholLabel3.BackColor = System.Drawing.Color.Yellow;
            this.LowAlcoholLabel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LowAlcoholLabel3.Cursor = System.Windows.Forms.Cursors.Default;
            this.LowAlcoholLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LowAlcoholLabel3.ForeColor = System.Drawing.Color.Black;
            this.LowAlcoholLabel3.Location = new System.Drawing.Point(676, 162);
            this.LowAlcoholLabel3.Name = "LowAlcoholLabel3";
            this.LowAlcoholLabel3.Size = new System.Drawing.Size(110, 33);
            this.LowAlcoholLabel3.TabIndex = 28;
            this.LowAlcoholLabel3.Text = "LOW_ALCOHOL";
            this.LowAlcoholLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LowAlcoholLabel3.Visible = false;
            // 
            // LowAlcoholLabel4
            // 
            this.LowAlcoholLabel4.BackColor = System.Drawing.Color.Yellow;
            this.LowAlcoholLabel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LowAlcoholLabel4.Cursor = System.Windows.Forms.Cursors.Default;
            this.LowAlcoholLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LowAlcoholLabel4.ForeColor = System.Drawing.Color.Black;
            this.LowAlcoholLabel4.Location = new System.Drawing.Point(801, 162);
            this.LowAlcoholLabel4.Name = "LowAlcoholLabel4";
            this.LowAlcoholLabel4.Size = new System.Drawing.Size(110, 33);
            this.LowAlcoholLabel4.TabIndex = 29;
            this.LowAlcoholLabel4.Text = "LOW_ALCOHOL";
            this.LowAlcoholLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LowAlcoholLabel4.Visible = false;
            // 
            // RealtimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(938, 730);
            this.ControlBox = false;
            this.Controls.Add(this.LowAlcoholLabel4);
            this.Controls.Add(this.LowAlcoholLabel3);
            this.Controls.Add(this.LowAlcoholLabel2);
            this.Controls.Add(this.LowAlcoholLabel1);
            this.Controls.Add(this.FFRealTm_lblNoteText);
            this.Controls.Add(this.FFRealTm_grpBx1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.refresh);
            this.Controls.Add(this.FitFactor);
            this.Controls.Add(this.Mask);
            this.Controls.Add(this.Ambient);
            this.Controls.Add(this.fitfactor4);
            this.Controls.Add(this.fitfactor3);
            this.Controls.Add(this.fitfactor2);
            this.Controls.Add(this.fitfactor1);
            this.Controls.Add(this.mask4);
            this.Controls.Add(this.mask3);
            this.Controls.Add(this.mask2);
            this.Controls.Add(this.mask1);
            this.Controls.Add(this.Pego1);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.Status4);
            this.Controls.Add(this.Status3);
            this.Controls.Add(this.Status2);
            this.Controls.Add(this.Status1);
            this.Controls.Add(this.PortaCountEnable4);
            this.Controls.Add(this.PortaCountEnable3);
            this.Controls.Add(this.PortaCountEnable2);
            this.Controls.Add(this.PortaCountEnable1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(944, 736);
            this.Name = "RealtimeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Real Time Fit Factor Display";
            this.Load += new System.EventHandler(this.RealtimeForm_Load);
            this.FFRealTm_grpBx1.ResumeLayout(false);
            this.FFRealTm_grpBx1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox PortaCountEnable1;
        private System.Windows.Forms.CheckBox PortaCountEnable2;
        private System.Windows.Forms.Label Status1;
        private System.Windows.Forms.Label Status2;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Timer UpdateTimer;
        private System.Windows.Forms.CheckBox PortaCountEnable3;
        private System.Windows.Forms.Label Status3;
        private System.Windows.Forms.CheckBox PortaCountEnable4;
        private System.Windows.Forms.Label Status4;
        private QuabeLix.TeldeviaStringDBManager translationManager;
        private Gigasoft.ProEssentials.Pego Pego1;
        private System.Windows.Forms.CheckBox N95Enabled;
        private System.Windows.Forms.CheckBox ConcentrationModeCheck;
        private System.Windows.Forms.Label mask4;
        private System.Windows.Forms.Label mask3;
        private System.Windows.Forms.Label mask2;
        private System.Windows.Forms.Label mask1;
        private System.Windows.Forms.Label fitfactor4;
        private System.Windows.Forms.Label fitfactor3;
        private System.Windows.Forms.Label fitfactor2;
        private System.Windows.Forms.Label fitfactor1;
        private System.Windows.Forms.Label Ambient;
        private System.Windows.Forms.Label Mask;
        private System.Windows.Forms.Label FitFactor;
        private System.Windows.Forms.Button refresh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox FFRealTm_grpBx1;
        private System.Windows.Forms.TextBox FFRealTm_txtBxStatus;
        private System.Windows.Forms.Label FFRealTm_lblNoteText;
        private System.Windows.Forms.Label LowAlcoholLabel1;
        private System.Windows.Forms.Label LowAlcoholLabel2;
        private System.Windows.Forms.Label LowAlcoholLabel3;
        private System.Windows.Forms.Label LowAlcoholLabel4;
    }
}
