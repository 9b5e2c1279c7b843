namespace FitPro
{
    partial class FrmFtProtocolSampleTime
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFtProtocolSampleTime));
            this.FFProtSt_GBExercises = new System.Windows.Forms.GroupBox();
            this.FFProtSt_ChkEx12Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx11Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx10Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx9Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx8Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx7Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx6Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx5Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx4Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx3Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx2Exclude = new System.Windows.Forms.CheckBox();
            this.FFProtSt_ChkEx1Exclude = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FFProtSt_TxtT12 = new System.Windows.Forms.TextBox();
            this.FFProtSt_LblInclExRange = new System.Windows.Forms.Label();
            this.FFProtSt_TxtT11 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT10 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT9 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT8 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT7 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT6 = new System.Windows.Forms.TextBox();
            this.MaskSampleTime_1 = new System.Windows.Forms.NumericUpDown();
            this.FFProtSt_TxtT5 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT4 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT3 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT2 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtT1 = new System.Windows.Forms.TextBox();
            this.MaskSampleTime_12 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_11 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_10 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_9 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_8 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_7 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_6 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_5 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_4 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_3 = new System.Windows.Forms.NumericUpDown();
            this.MaskSampleTime_2 = new System.Windows.Forms.NumericUpDown();
            this.FFProtSt_TxtN12 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN11 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN10 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN9 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN8 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN7 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN6 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN5 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN4 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN3 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN2 = new System.Windows.Forms.TextBox();
            this.FFProtSt_TxtN1 = new System.Windows.Forms.TextBox();
            this.FFProtSt_LblTotal = new System.Windows.Forms.Label();
            this.FFProtSt_LblMask = new System.Windows.Forms.Label();
            this.FFProtSt_LblExName = new System.Windows.Forms.Label();
            this.FFProtSt_LblTotTTime = new System.Windows.Forms.Label();
            this.FFProtSt_TxtTTT = new System.Windows.Forms.TextBox();
            this.FFProtSt_Lblmmss = new System.Windows.Forms.Label();
            this.FFProtSt_BtnSave = new System.Windows.Forms.Button();
            this.FFProtSt_BtnExit = new System.Windows.Forms.Button();
            this.FFProtSt_LblMPT = new System.Windows.Forms.Label();
            this.AmbientPurgeTimeField = new System.Windows.Forms.NumericUpDown();
            this.FFProtSt_LblAmbientPT = new System.Windows.Forms.Label();
            this.FFProtSt_LblAPT = new System.Windows.Forms.Label();
            this.AmbientSampleTimeField = new System.Windows.Forms.NumericUpDown();
            this.FFProtSt_LblSampleT = new System.Windows.Forms.Label();
            this.MaskPurgeTimeField = new System.Windows.Forms.NumericUpDown();
            this.FFProtSt_LblPurge = new System.Windows.Forms.Label();
            this.FFProtSt_LblAST = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.useFastFitCheckbox = new System.Windows.Forms.CheckBox();
            this.stringDBManager1 = new QuabeLix.TeldeviaStringDBManager();
            this.FFProtSt_GBExercises.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AmbientPurgeTimeField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AmbientSampleTimeField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskPurgeTimeField)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // FFProtSt_GBExercises
            // 
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx12Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx11Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx10Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx9Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx8Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx7Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx6Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx5Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx4Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx3Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx2Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_ChkEx1Exclude);
            this.FFProtSt_GBExercises.Controls.Add(this.label1);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT12);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_LblInclExRange);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT11);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT10);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT9);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT8);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT7);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT6);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_1);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT5);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT4);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT3);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT2);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtT1);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_12);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_11);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_10);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_9);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_8);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_7);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_6);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_5);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_4);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_3);
            this.FFProtSt_GBExercises.Controls.Add(this.MaskSampleTime_2);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN12);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN11);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN10);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN9);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN8);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN7);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN6);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN5);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN4);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN3);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN2);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_TxtN1);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_LblTotal);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_LblMask);
            this.FFProtSt_GBExercises.Controls.Add(this.FFProtSt_LblExName);
            this.FFProtSt_GBExercises.Location = new System.Drawing.Point(13, 12);
            this.FFProtSt_GBExercises.Name = "FFProtSt_GBExercises";
            this.FFProtSt_GBExercises.Size = new System.Drawing.Size(551, 426);
            this.FFProtSt_GBExercises.TabIndex = 5;
            this.FFProtSt_GBExercises.TabStop = false;
            this.FFProtSt_GBExercises.Text = "Exercises";
            // 
            // FFProtSt_ChkEx12Exclude
            // 
            this.FFProtSt_ChkEx12Exclude.AutoSize = true;
            this.FFProtSt_ChkEx12Exclude.Enabled = false;
            this.FFProtSt_ChkEx12Exclude.Location = new System.Drawing.Point(220, 393);
            this.FFProtSt_ChkEx12Exclude.Name = "FFProtSt_ChkEx12Exclude";
            this.FFProtSt_ChkEx12Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx12Exclude.TabIndex = 121;
            this.FFProtSt_ChkEx12Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx11Exclude
            // 
            this.FFProtSt_ChkEx11Exclude.AutoSize = true;
            this.FFProtSt_ChkEx11Exclude.Enabled = false;
            this.FFProtSt_ChkEx11Exclude.Location = new System.Drawing.Point(220, 363);
            this.FFProtSt_ChkEx11Exclude.Name = "FFProtSt_ChkEx11Exclude";
            this.FFProtSt_ChkEx11Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx11Exclude.TabIndex = 120;
            this.FFProtSt_ChkEx11Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx10Exclude
            // 
            this.FFProtSt_ChkEx10Exclude.AutoSize = true;
            this.FFProtSt_ChkEx10Exclude.Enabled = false;
            this.FFProtSt_ChkEx10Exclude.Location = new System.Drawing.Point(220, 333);
            this.FFProtSt_ChkEx10Exclude.Name = "FFProtSt_ChkEx10Exclude";
            this.FFProtSt_ChkEx10Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx10Exclude.TabIndex = 119;
            this.FFProtSt_ChkEx10Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx9Exclude
            // 
            this.FFProtSt_ChkEx9Exclude.AutoSize = true;
            this.FFProtSt_ChkEx9Exclude.Enabled = false;
            this.FFProtSt_ChkEx9Exclude.Location = new System.Drawing.Point(220, 303);
            this.FFProtSt_ChkEx9Exclude.Name = "FFProtSt_ChkEx9Exclude";
            this.FFProtSt_ChkEx9Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx9Exclude.TabIndex = 118;
            this.FFProtSt_ChkEx9Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx8Exclude
            // 
            this.FFProtSt_ChkEx8Exclude.AutoSize = true;
            this.FFProtSt_ChkEx8Exclude.Enabled = false;
            this.FFProtSt_ChkEx8Exclude.Location = new System.Drawing.Point(220, 273);
            this.FFProtSt_ChkEx8Exclude.Name = "FFProtSt_ChkEx8Exclude";
            this.FFProtSt_ChkEx8Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx8Exclude.TabIndex = 117;
            this.FFProtSt_ChkEx8Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx7Exclude
            // 
            this.FFProtSt_ChkEx7Exclude.AutoSize = true;
            this.FFProtSt_ChkEx7Exclude.Enabled = false;
            this.FFProtSt_ChkEx7Exclude.Location = new System.Drawing.Point(220, 243);
            this.FFProtSt_ChkEx7Exclude.Name = "FFProtSt_ChkEx7Exclude";
            this.FFProtSt_ChkEx7Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx7Exclude.TabIndex = 116;
            this.FFProtSt_ChkEx7Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx6Exclude
            // 
            this.FFProtSt_ChkEx6Exclude.AutoSize = true;
            this.FFProtSt_ChkEx6Exclude.Enabled = false;
            this.FFProtSt_ChkEx6Exclude.Location = new System.Drawing.Point(220, 213);
            this.FFProtSt_ChkEx6Exclude.Name = "FFProtSt_ChkEx6Exclude";
            this.FFProtSt_ChkEx6Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx6Exclude.TabIndex = 115;
            this.FFProtSt_ChkEx6Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx5Exclude
            // 
            this.FFProtSt_ChkEx5Exclude.AutoSize = true;
            this.FFProtSt_ChkEx5Exclude.Enabled = false;
            this.FFProtSt_ChkEx5Exclude.Location = new System.Drawing.Point(220, 183);
            this.FFProtSt_ChkEx5Exclude.Name = "FFProtSt_ChkEx5Exclude";
            this.FFProtSt_ChkEx5Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx5Exclude.TabIndex = 114;
            this.FFProtSt_ChkEx5Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx4Exclude
            // 
            this.FFProtSt_ChkEx4Exclude.AutoSize = true;
            this.FFProtSt_ChkEx4Exclude.Enabled = false;
            this.FFProtSt_ChkEx4Exclude.Location = new System.Drawing.Point(220, 153);
            this.FFProtSt_ChkEx4Exclude.Name = "FFProtSt_ChkEx4Exclude";
            this.FFProtSt_ChkEx4Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx4Exclude.TabIndex = 113;
            this.FFProtSt_ChkEx4Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx3Exclude
            // 
            this.FFProtSt_ChkEx3Exclude.AutoSize = true;
            this.FFProtSt_ChkEx3Exclude.Enabled = false;
            this.FFProtSt_ChkEx3Exclude.Location = new System.Drawing.Point(220, 123);
            this.FFProtSt_ChkEx3Exclude.Name = "FFProtSt_ChkEx3Exclude";
            this.FFProtSt_ChkEx3Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx3Exclude.TabIndex = 112;
            this.FFProtSt_ChkEx3Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx2Exclude
            // 
            this.FFProtSt_ChkEx2Exclude.AutoSize = true;
            this.FFProtSt_ChkEx2Exclude.Enabled = false;
            this.FFProtSt_ChkEx2Exclude.Location = new System.Drawing.Point(220, 93);
            this.FFProtSt_ChkEx2Exclude.Name = "FFProtSt_ChkEx2Exclude";
            this.FFProtSt_ChkEx2Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx2Exclude.TabIndex = 111;
            this.FFProtSt_ChkEx2Exclude.UseVisualStyleBackColor = true;
            // 
            // FFProtSt_ChkEx1Exclude
            // 
            this.FFProtSt_ChkEx1Exclude.AutoSize = true;
            this.FFProtSt_ChkEx1Exclude.Enabled = false;
            this.FFProtSt_ChkEx1Exclude.Location = new System.Drawing.Point(220, 63);
            this.FFProtSt_ChkEx1Exclude.Name = "FFProtSt_ChkEx1Exclude";
            this.FFProtSt_ChkEx1Exclude.Size = new System.Drawing.Size(15, 14);
            this.FFProtSt_ChkEx1Exclude.TabIndex = 110;
            this.FFProtSt_ChkEx1Exclude.UseVisualStyleBackColor = true;
            this.FFProtSt_ChkEx1Exclude.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(207, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 23);
            this.label1.TabIndex = 109;
            this.label1.Text = "Exclude";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FFProtSt_TxtT12
            // 
            this.FFProtSt_TxtT12.Location = new System.Drawing.Point(449, 390);
            this.FFProtSt_TxtT12.Name = "FFProtSt_TxtT12";
            this.FFProtSt_TxtT12.ReadOnly = true;
            this.FFProtSt_TxtT12.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT12.TabIndex = 38;
            this.FFProtSt_TxtT12.TabStop = false;
            this.FFProtSt_TxtT12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_LblInclExRange
            // 
            this.FFProtSt_LblInclExRange.AutoSize = true;
            this.FFProtSt_LblInclExRange.Location = new System.Drawing.Point(318, 43);
            this.FFProtSt_LblInclExRange.Name = "FFProtSt_LblInclExRange";
            this.FFProtSt_LblInclExRange.Size = new System.Drawing.Size(40, 13);
            this.FFProtSt_LblInclExRange.TabIndex = 108;
            this.FFProtSt_LblInclExRange.Text = "(10-99)";
            // 
            // FFProtSt_TxtT11
            // 
            this.FFProtSt_TxtT11.Location = new System.Drawing.Point(449, 360);
            this.FFProtSt_TxtT11.Name = "FFProtSt_TxtT11";
            this.FFProtSt_TxtT11.ReadOnly = true;
            this.FFProtSt_TxtT11.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT11.TabIndex = 37;
            this.FFProtSt_TxtT11.TabStop = false;
            this.FFProtSt_TxtT11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT10
            // 
            this.FFProtSt_TxtT10.Location = new System.Drawing.Point(449, 330);
            this.FFProtSt_TxtT10.Name = "FFProtSt_TxtT10";
            this.FFProtSt_TxtT10.ReadOnly = true;
            this.FFProtSt_TxtT10.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT10.TabIndex = 36;
            this.FFProtSt_TxtT10.TabStop = false;
            this.FFProtSt_TxtT10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT9
            // 
            this.FFProtSt_TxtT9.Location = new System.Drawing.Point(449, 300);
            this.FFProtSt_TxtT9.Name = "FFProtSt_TxtT9";
            this.FFProtSt_TxtT9.ReadOnly = true;
            this.FFProtSt_TxtT9.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT9.TabIndex = 35;
            this.FFProtSt_TxtT9.TabStop = false;
            this.FFProtSt_TxtT9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT8
            // 
            this.FFProtSt_TxtT8.Location = new System.Drawing.Point(449, 270);
            this.FFProtSt_TxtT8.Name = "FFProtSt_TxtT8";
            this.FFProtSt_TxtT8.ReadOnly = true;
            this.FFProtSt_TxtT8.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT8.TabIndex = 34;
            this.FFProtSt_TxtT8.TabStop = false;
            this.FFProtSt_TxtT8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT7
            // 
            this.FFProtSt_TxtT7.Location = new System.Drawing.Point(449, 240);
            this.FFProtSt_TxtT7.Name = "FFProtSt_TxtT7";
            this.FFProtSt_TxtT7.ReadOnly = true;
            this.FFProtSt_TxtT7.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT7.TabIndex = 33;
            this.FFProtSt_TxtT7.TabStop = false;
            this.FFProtSt_TxtT7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT6
            // 
            this.FFProtSt_TxtT6.Location = new System.Drawing.Point(449, 210);
            this.FFProtSt_TxtT6.Name = "FFProtSt_TxtT6";
            this.FFProtSt_TxtT6.ReadOnly = true;
            this.FFProtSt_TxtT6.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT6.TabIndex = 32;
            this.FFProtSt_TxtT6.TabStop = false;
            this.FFProtSt_TxtT6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // MaskSampleTime_1
            // 
            this.MaskSampleTime_1.Location = new System.Drawing.Point(308, 60);
            this.MaskSampleTime_1.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_1.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_1.Name = "MaskSampleTime_1";
            this.MaskSampleTime_1.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_1.TabIndex = 1;
            this.MaskSampleTime_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_1.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_1.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_1.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            // 
            // FFProtSt_TxtT5
            // 
            this.FFProtSt_TxtT5.Location = new System.Drawing.Point(449, 180);
            this.FFProtSt_TxtT5.Name = "FFProtSt_TxtT5";
            this.FFProtSt_TxtT5.ReadOnly = true;
            this.FFProtSt_TxtT5.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT5.TabIndex = 31;
            this.FFProtSt_TxtT5.TabStop = false;
            this.FFProtSt_TxtT5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT4
            // 
            this.FFProtSt_TxtT4.Location = new System.Drawing.Point(449, 150);
            this.FFProtSt_TxtT4.Name = "FFProtSt_TxtT4";
            this.FFProtSt_TxtT4.ReadOnly = true;
            this.FFProtSt_TxtT4.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT4.TabIndex = 30;
            this.FFProtSt_TxtT4.TabStop = false;
            this.FFProtSt_TxtT4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT3
            // 
            this.FFProtSt_TxtT3.Location = new System.Drawing.Point(449, 120);
            this.FFProtSt_TxtT3.Name = "FFProtSt_TxtT3";
            this.FFProtSt_TxtT3.ReadOnly = true;
            this.FFProtSt_TxtT3.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT3.TabIndex = 29;
            this.FFProtSt_TxtT3.TabStop = false;
            this.FFProtSt_TxtT3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT2
            // 
            this.FFProtSt_TxtT2.Location = new System.Drawing.Point(449, 90);
            this.FFProtSt_TxtT2.Name = "FFProtSt_TxtT2";
            this.FFProtSt_TxtT2.ReadOnly = true;
            this.FFProtSt_TxtT2.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT2.TabIndex = 28;
            this.FFProtSt_TxtT2.TabStop = false;
            this.FFProtSt_TxtT2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_TxtT1
            // 
            this.FFProtSt_TxtT1.Location = new System.Drawing.Point(449, 60);
            this.FFProtSt_TxtT1.Name = "FFProtSt_TxtT1";
            this.FFProtSt_TxtT1.ReadOnly = true;
            this.FFProtSt_TxtT1.Size = new System.Drawing.Size(55, 20);
            this.FFProtSt_TxtT1.TabIndex = 27;
            this.FFProtSt_TxtT1.TabStop = false;
            this.FFProtSt_TxtT1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // MaskSampleTime_12
            // 
            this.MaskSampleTime_12.Location = new System.Drawing.Point(308, 390);
            this.MaskSampleTime_12.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_12.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_12.Name = "MaskSampleTime_12";
            this.MaskSampleTime_12.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_12.TabIndex = 12;
            this.MaskSampleTime_12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_12.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_12.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_12.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_12.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_11
            // 
            this.MaskSampleTime_11.Location = new System.Drawing.Point(308, 360);
            this.MaskSampleTime_11.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_11.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_11.Name = "MaskSampleTime_11";
            this.MaskSampleTime_11.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_11.TabIndex = 11;
            this.MaskSampleTime_11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_11.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_11.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_11.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_11.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_10
            // 
            this.MaskSampleTime_10.Location = new System.Drawing.Point(308, 330);
            this.MaskSampleTime_10.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_10.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_10.Name = "MaskSampleTime_10";
            this.MaskSampleTime_10.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_10.TabIndex = 10;
            this.MaskSampleTime_10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_10.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_10.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_10.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_10.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_9
            // 
            this.MaskSampleTime_9.Location = new System.Drawing.Point(308, 300);
            this.MaskSampleTime_9.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_9.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_9.Name = "MaskSampleTime_9";
            this.MaskSampleTime_9.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_9.TabIndex = 9;
            this.MaskSampleTime_9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_9.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_9.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_9.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_9.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_8
            // 
            this.MaskSampleTime_8.Location = new System.Drawing.Point(308, 270);
            this.MaskSampleTime_8.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_8.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_8.Name = "MaskSampleTime_8";
            this.MaskSampleTime_8.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_8.TabIndex = 8;
            this.MaskSampleTime_8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_8.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_8.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_8.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_8.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_7
            // 
            this.MaskSampleTime_7.Location = new System.Drawing.Point(308, 240);
            this.MaskSampleTime_7.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_7.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_7.Name = "MaskSampleTime_7";
            this.MaskSampleTime_7.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_7.TabIndex = 7;
            this.MaskSampleTime_7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_7.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_7.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_7.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_7.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_6
            // 
            this.MaskSampleTime_6.Location = new System.Drawing.Point(308, 210);
            this.MaskSampleTime_6.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_6.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_6.Name = "MaskSampleTime_6";
            this.MaskSampleTime_6.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_6.TabIndex = 6;
            this.MaskSampleTime_6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_6.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_6.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_6.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_6.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_5
            // 
            this.MaskSampleTime_5.Location = new System.Drawing.Point(308, 180);
            this.MaskSampleTime_5.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_5.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_5.Name = "MaskSampleTime_5";
            this.MaskSampleTime_5.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_5.TabIndex = 5;
            this.MaskSampleTime_5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_5.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_5.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_5.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_5.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_4
            // 
            this.MaskSampleTime_4.Location = new System.Drawing.Point(308, 150);
            this.MaskSampleTime_4.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_4.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_4.Name = "MaskSampleTime_4";
            this.MaskSampleTime_4.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_4.TabIndex = 4;
            this.MaskSampleTime_4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_4.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_4.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_4.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_4.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_3
            // 
            this.MaskSampleTime_3.Location = new System.Drawing.Point(308, 120);
            this.MaskSampleTime_3.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_3.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_3.Name = "MaskSampleTime_3";
            this.MaskSampleTime_3.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_3.TabIndex = 3;
            this.MaskSampleTime_3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_3.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_3.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_3.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_3.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // MaskSampleTime_2
            // 
            this.MaskSampleTime_2.Location = new System.Drawing.Point(308, 90);
            this.MaskSampleTime_2.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.MaskSampleTime_2.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_2.Name = "MaskSampleTime_2";
            this.MaskSampleTime_2.Size = new System.Drawing.Size(55, 20);
            this.MaskSampleTime_2.TabIndex = 2;
            this.MaskSampleTime_2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskSampleTime_2.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.MaskSampleTime_2.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskSampleTime_2.Validating += new System.ComponentModel.CancelEventHandler(this.MaskSampleTime_Validating);
            this.MaskSampleTime_2.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // FFProtSt_TxtN12
            // 
            this.FFProtSt_TxtN12.Location = new System.Drawing.Point(15, 390);
            this.FFProtSt_TxtN12.Name = "FFProtSt_TxtN12";
            this.FFProtSt_TxtN12.ReadOnly = true;
            this.FFProtSt_TxtN12.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN12.TabIndex = 25;
            this.FFProtSt_TxtN12.TabStop = false;
            // 
            // FFProtSt_TxtN11
            // 
            this.FFProtSt_TxtN11.Location = new System.Drawing.Point(15, 360);
            this.FFProtSt_TxtN11.Name = "FFProtSt_TxtN11";
            this.FFProtSt_TxtN11.ReadOnly = true;
            this.FFProtSt_TxtN11.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN11.TabIndex = 24;
            this.FFProtSt_TxtN11.TabStop = false;
            // 
            // FFProtSt_TxtN10
            // 
            this.FFProtSt_TxtN10.Location = new System.Drawing.Point(15, 330);
            this.FFProtSt_TxtN10.Name = "FFProtSt_TxtN10";
            this.FFProtSt_TxtN10.ReadOnly = true;
            this.FFProtSt_TxtN10.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN10.TabIndex = 23;
            this.FFProtSt_TxtN10.TabStop = false;
            // 
            // FFProtSt_TxtN9
            // 
            this.FFProtSt_TxtN9.Location = new System.Drawing.Point(15, 300);
            this.FFProtSt_TxtN9.Name = "FFProtSt_TxtN9";
            this.FFProtSt_TxtN9.ReadOnly = true;
            this.FFProtSt_TxtN9.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN9.TabIndex = 22;
            this.FFProtSt_TxtN9.TabStop = false;
            // 
            // FFProtSt_TxtN8
            // 
            this.FFProtSt_TxtN8.Location = new System.Drawing.Point(15, 270);
            this.FFProtSt_TxtN8.Name = "FFProtSt_TxtN8";
            this.FFProtSt_TxtN8.ReadOnly = true;
            this.FFProtSt_TxtN8.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN8.TabIndex = 21;
            this.FFProtSt_TxtN8.TabStop = false;
            // 
            // FFProtSt_TxtN7
            // 
            this.FFProtSt_TxtN7.Location = new System.Drawing.Point(15, 240);
            this.FFProtSt_TxtN7.Name = "FFProtSt_TxtN7";
            this.FFProtSt_TxtN7.ReadOnly = true;
            this.FFProtSt_TxtN7.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN7.TabIndex = 20;
            this.FFProtSt_TxtN7.TabStop = false;
            // 
            // FFProtSt_TxtN6
            // 
            this.FFProtSt_TxtN6.Location = new System.Drawing.Point(15, 210);
            this.FFProtSt_TxtN6.Name = "FFProtSt_TxtN6";
            this.FFProtSt_TxtN6.ReadOnly = true;
            this.FFProtSt_TxtN6.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN6.TabIndex = 19;
            this.FFProtSt_TxtN6.TabStop = false;
            // 
            // FFProtSt_TxtN5
            // 
            this.FFProtSt_TxtN5.Location = new System.Drawing.Point(15, 180);
            this.FFProtSt_TxtN5.Name = "FFProtSt_TxtN5";
            this.FFProtSt_TxtN5.ReadOnly = true;
            this.FFProtSt_TxtN5.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN5.TabIndex = 18;
            this.FFProtSt_TxtN5.TabStop = false;
            // 
            // FFProtSt_TxtN4
            // 
            this.FFProtSt_TxtN4.Location = new System.Drawing.Point(15, 150);
            this.FFProtSt_TxtN4.Name = "FFProtSt_TxtN4";
            this.FFProtSt_TxtN4.ReadOnly = true;
            this.FFProtSt_TxtN4.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN4.TabIndex = 17;
            this.FFProtSt_TxtN4.TabStop = false;
            // 
            // FFProtSt_TxtN3
            // 
            this.FFProtSt_TxtN3.Location = new System.Drawing.Point(15, 120);
            this.FFProtSt_TxtN3.Name = "FFProtSt_TxtN3";
            this.FFProtSt_TxtN3.ReadOnly = true;
            this.FFProtSt_TxtN3.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN3.TabIndex = 16;
            this.FFProtSt_TxtN3.TabStop = false;
            // 
            // FFProtSt_TxtN2
            // 
            this.FFProtSt_TxtN2.Location = new System.Drawing.Point(15, 90);
            this.FFProtSt_TxtN2.Name = "FFProtSt_TxtN2";
            this.FFProtSt_TxtN2.ReadOnly = true;
            this.FFProtSt_TxtN2.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN2.TabIndex = 15;
            this.FFProtSt_TxtN2.TabStop = false;
            // 
            // FFProtSt_TxtN1
            // 
            this.FFProtSt_TxtN1.Location = new System.Drawing.Point(15, 60);
            this.FFProtSt_TxtN1.Name = "FFProtSt_TxtN1";
            this.FFProtSt_TxtN1.ReadOnly = true;
            this.FFProtSt_TxtN1.Size = new System.Drawing.Size(183, 20);
            this.FFProtSt_TxtN1.TabIndex = 13;
            this.FFProtSt_TxtN1.TabStop = false;
            // 
            // FFProtSt_LblTotal
            // 
            this.FFProtSt_LblTotal.Location = new System.Drawing.Point(409, 10);
            this.FFProtSt_LblTotal.Name = "FFProtSt_LblTotal";
            this.FFProtSt_LblTotal.Size = new System.Drawing.Size(135, 27);
            this.FFProtSt_LblTotal.TabIndex = 26;
            this.FFProtSt_LblTotal.Text = "Total exercise time";
            this.FFProtSt_LblTotal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // FFProtSt_LblMask
            // 
            this.FFProtSt_LblMask.Location = new System.Drawing.Point(261, 10);
            this.FFProtSt_LblMask.Name = "FFProtSt_LblMask";
            this.FFProtSt_LblMask.Size = new System.Drawing.Size(148, 27);
            this.FFProtSt_LblMask.TabIndex = 0;
            this.FFProtSt_LblMask.Text = "Mask sample time";
            this.FFProtSt_LblMask.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // FFProtSt_LblExName
            // 
            this.FFProtSt_LblExName.Location = new System.Drawing.Point(17, 35);
            this.FFProtSt_LblExName.Name = "FFProtSt_LblExName";
            this.FFProtSt_LblExName.Size = new System.Drawing.Size(183, 23);
            this.FFProtSt_LblExName.TabIndex = 14;
            this.FFProtSt_LblExName.Text = "Exercise Name";
            this.FFProtSt_LblExName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FFProtSt_LblTotTTime
            // 
            this.FFProtSt_LblTotTTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FFProtSt_LblTotTTime.Location = new System.Drawing.Point(88, 461);
            this.FFProtSt_LblTotTTime.Name = "FFProtSt_LblTotTTime";
            this.FFProtSt_LblTotTTime.Size = new System.Drawing.Size(159, 23);
            this.FFProtSt_LblTotTTime.TabIndex = 70;
            this.FFProtSt_LblTotTTime.Text = "Total test time";
            this.FFProtSt_LblTotTTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FFProtSt_TxtTTT
            // 
            this.FFProtSt_TxtTTT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FFProtSt_TxtTTT.Location = new System.Drawing.Point(253, 462);
            this.FFProtSt_TxtTTT.Name = "FFProtSt_TxtTTT";
            this.FFProtSt_TxtTTT.ReadOnly = true;
            this.FFProtSt_TxtTTT.Size = new System.Drawing.Size(63, 20);
            this.FFProtSt_TxtTTT.TabIndex = 71;
            this.FFProtSt_TxtTTT.TabStop = false;
            this.FFProtSt_TxtTTT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FFProtSt_Lblmmss
            // 
            this.FFProtSt_Lblmmss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FFProtSt_Lblmmss.Location = new System.Drawing.Point(330, 461);
            this.FFProtSt_Lblmmss.Name = "FFProtSt_Lblmmss";
            this.FFProtSt_Lblmmss.Size = new System.Drawing.Size(100, 23);
            this.FFProtSt_Lblmmss.TabIndex = 69;
            this.FFProtSt_Lblmmss.Text = "mm:ss";
            this.FFProtSt_Lblmmss.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FFProtSt_BtnSave
            // 
            this.FFProtSt_BtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FFProtSt_BtnSave.Location = new System.Drawing.Point(576, 459);
            this.FFProtSt_BtnSave.Name = "FFProtSt_BtnSave";
            this.FFProtSt_BtnSave.Size = new System.Drawing.Size(96, 23);
            this.FFProtSt_BtnSave.TabIndex = 4;
            this.FFProtSt_BtnSave.Text = "&Save";
            this.FFProtSt_BtnSave.UseVisualStyleBackColor = true;
            this.FFProtSt_BtnSave.Click += new System.EventHandler(this.FFProtSt_BtnSave_Click);
            // 
            // FFProtSt_BtnExit
            // 
            this.FFProtSt_BtnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FFProtSt_BtnExit.Location = new System.Drawing.Point(678, 459);
            this.FFProtSt_BtnExit.Name = "FFProtSt_BtnExit";
            this.FFProtSt_BtnExit.Size = new System.Drawing.Size(96, 23);
            this.FFProtSt_BtnExit.TabIndex = 0;
            this.FFProtSt_BtnExit.Text = "&Exit";
            this.FFProtSt_BtnExit.UseVisualStyleBackColor = true;
            this.FFProtSt_BtnExit.Click += new System.EventHandler(this.FFProtSt_BtnExit_Click);
            // 
            // FFProtSt_LblMPT
            // 
            this.FFProtSt_LblMPT.AutoSize = true;
            this.FFProtSt_LblMPT.Location = new System.Drawing.Point(74, 59);
            this.FFProtSt_LblMPT.Name = "FFProtSt_LblMPT";
            this.FFProtSt_LblMPT.Size = new System.Drawing.Size(34, 13);
            this.FFProtSt_LblMPT.TabIndex = 102;
            this.FFProtSt_LblMPT.Text = "range";
            // 
            // AmbientPurgeTimeField
            // 
            this.AmbientPurgeTimeField.Location = new System.Drawing.Point(12, 241);
            this.AmbientPurgeTimeField.Name = "AmbientPurgeTimeField";
            this.AmbientPurgeTimeField.Size = new System.Drawing.Size(53, 20);
            this.AmbientPurgeTimeField.TabIndex = 3;
            this.AmbientPurgeTimeField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AmbientPurgeTimeField.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.AmbientPurgeTimeField.Leave += new System.EventHandler(this.FFProtSt_TxtAPT_OnLeave);
            this.AmbientPurgeTimeField.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // FFProtSt_LblAmbientPT
            // 
            this.FFProtSt_LblAmbientPT.Location = new System.Drawing.Point(12, 199);
            this.FFProtSt_LblAmbientPT.Name = "FFProtSt_LblAmbientPT";
            this.FFProtSt_LblAmbientPT.Size = new System.Drawing.Size(172, 39);
            this.FFProtSt_LblAmbientPT.TabIndex = 68;
            this.FFProtSt_LblAmbientPT.Text = "Ambient purge time";
            this.FFProtSt_LblAmbientPT.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // FFProtSt_LblAPT
            // 
            this.FFProtSt_LblAPT.AutoSize = true;
            this.FFProtSt_LblAPT.Location = new System.Drawing.Point(74, 239);
            this.FFProtSt_LblAPT.Name = "FFProtSt_LblAPT";
            this.FFProtSt_LblAPT.Size = new System.Drawing.Size(34, 13);
            this.FFProtSt_LblAPT.TabIndex = 104;
            this.FFProtSt_LblAPT.Text = "(4-25)";
            // 
            // AmbientSampleTimeField
            // 
            this.AmbientSampleTimeField.Location = new System.Drawing.Point(12, 151);
            this.AmbientSampleTimeField.Name = "AmbientSampleTimeField";
            this.AmbientSampleTimeField.Size = new System.Drawing.Size(53, 20);
            this.AmbientSampleTimeField.TabIndex = 2;
            this.AmbientSampleTimeField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AmbientSampleTimeField.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.AmbientSampleTimeField.Leave += new System.EventHandler(this.FFProtSt_TxtAST_OnLeave);
            this.AmbientSampleTimeField.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // FFProtSt_LblSampleT
            // 
            this.FFProtSt_LblSampleT.Location = new System.Drawing.Point(12, 109);
            this.FFProtSt_LblSampleT.Name = "FFProtSt_LblSampleT";
            this.FFProtSt_LblSampleT.Size = new System.Drawing.Size(172, 39);
            this.FFProtSt_LblSampleT.TabIndex = 67;
            this.FFProtSt_LblSampleT.Text = "Ambient sample time";
            this.FFProtSt_LblSampleT.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // MaskPurgeTimeField
            // 
            this.MaskPurgeTimeField.Location = new System.Drawing.Point(12, 61);
            this.MaskPurgeTimeField.Name = "MaskPurgeTimeField";
            this.MaskPurgeTimeField.Size = new System.Drawing.Size(53, 20);
            this.MaskPurgeTimeField.TabIndex = 1;
            this.MaskPurgeTimeField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskPurgeTimeField.ValueChanged += new System.EventHandler(this.TimingField_ValueChanged);
            this.MaskPurgeTimeField.Leave += new System.EventHandler(this.FFProtSt_TxtMPT_OnLeave);
            this.MaskPurgeTimeField.Validated += new System.EventHandler(this.MaskSampleTime_Validated);
            // 
            // FFProtSt_LblPurge
            // 
            this.FFProtSt_LblPurge.Location = new System.Drawing.Point(12, 19);
            this.FFProtSt_LblPurge.Name = "FFProtSt_LblPurge";
            this.FFProtSt_LblPurge.Size = new System.Drawing.Size(172, 39);
            this.FFProtSt_LblPurge.TabIndex = 66;
            this.FFProtSt_LblPurge.Text = "Mask purge time";
            this.FFProtSt_LblPurge.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // FFProtSt_LblAST
            // 
            this.FFProtSt_LblAST.AutoSize = true;
            this.FFProtSt_LblAST.Location = new System.Drawing.Point(74, 149);
            this.FFProtSt_LblAST.Name = "FFProtSt_LblAST";
            this.FFProtSt_LblAST.Size = new System.Drawing.Size(34, 13);
            this.FFProtSt_LblAST.TabIndex = 103;
            this.FFProtSt_LblAST.Text = "(5-99)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.useFastFitCheckbox);
            this.groupBox1.Controls.Add(this.FFProtSt_LblAST);
            this.groupBox1.Controls.Add(this.FFProtSt_LblPurge);
            this.groupBox1.Controls.Add(this.MaskPurgeTimeField);
            this.groupBox1.Controls.Add(this.FFProtSt_LblSampleT);
            this.groupBox1.Controls.Add(this.AmbientSampleTimeField);
            this.groupBox1.Controls.Add(this.FFProtSt_LblAPT);
            this.groupBox1.Controls.Add(this.FFProtSt_LblAmbientPT);
            this.groupBox1.Controls.Add(this.AmbientPurgeTimeField);
            this.groupBox1.Controls.Add(this.FFProtSt_LblMPT);
            this.groupBox1.Location = new System.Drawing.Point(574, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(196, 427);
            this.groupBox1.TabIndex = 110;
            this.groupBox1.TabStop = false;
            // 
            // useFastFitCheckbox
            // 
            this.useFastFitCheckbox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.useFastFitCheckbox.Location = new System.Drawing.Point(12, 319);
            this.useFastFitCheckbox.Name = "useFastFitCheckbox";
            this.useFastFitCheckbox.Size = new System.Drawing.Size(172, 80);
            this.useFastFitCheckbox.TabIndex = 111;
            this.useFastFitCheckbox.Text = "USE_FAST_FIT";
            this.useFastFitCheckbox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.useFastFitCheckbox.UseVisualStyleBackColor = true;
            this.useFastFitCheckbox.CheckedChanged += new System.EventHandler(this.TimingField_ValueChanged);
            // 
            // stringDBManager1
            // 
            this.stringDBManager1.CaseSensitive = true;
            this.stringDBManager1.LanguageIdx = 0;
            this.stringDBManager1.SkipWhiteSpace = true;
            this.stringDBManager1.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmFtProtocolSampleTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(790, 498);
            this.ControlBox = false;
            this.Controls.Add(this.FFProtSt_BtnExit);
            this.Controls.Add(this.FFProtSt_BtnSave);
            this.Controls.Add(this.FFProtSt_Lblmmss);
            this.Controls.Add(this.FFProtSt_TxtTTT);
            this.Controls.Add(this.FFProtSt_LblTotTTime);
            this.Controls.Add(this.FFProtSt_GBExercises);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFtProtocolSampleTime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmFtProtocolSampleTime";
            this.Load += new System.EventHandler(this.FrmFtProtocolSampleTime_Load);
            this.FFProtSt_GBExercises.ResumeLayout(false);
            this.FFProtSt_GBExercises.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskSampleTime_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AmbientPurgeTimeField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AmbientSampleTimeField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaskPurgeTimeField)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox FFProtSt_GBExercises;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_12;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_11;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_10;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_9;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_8;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_7;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_6;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_5;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_4;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_3;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_2;
        private System.Windows.Forms.NumericUpDown MaskSampleTime_1;
        private System.Windows.Forms.TextBox FFProtSt_TxtN12;
        private System.Windows.Forms.TextBox FFProtSt_TxtN11;
        private System.Windows.Forms.TextBox FFProtSt_TxtN10;
        private System.Windows.Forms.TextBox FFProtSt_TxtN9;
        private System.Windows.Forms.TextBox FFProtSt_TxtN8;
        private System.Windows.Forms.TextBox FFProtSt_TxtN7;
        private System.Windows.Forms.TextBox FFProtSt_TxtN6;
        private System.Windows.Forms.TextBox FFProtSt_TxtN5;
        private System.Windows.Forms.TextBox FFProtSt_TxtN4;
        private System.Windows.Forms.TextBox FFProtSt_TxtN3;
        private System.Windows.Forms.TextBox FFProtSt_TxtN2;
        private System.Windows.Forms.TextBox FFProtSt_TxtN1;
        private System.Windows.Forms.TextBox FFProtSt_TxtT12;
        private System.Windows.Forms.TextBox FFProtSt_TxtT11;
        private System.Windows.Forms.TextBox FFProtSt_TxtT10;
        private System.Windows.Forms.TextBox FFProtSt_TxtT9;
        private System.Windows.Forms.TextBox FFProtSt_TxtT8;
        private System.Windows.Forms.TextBox FFProtSt_TxtT7;
        private System.Windows.Forms.TextBox FFProtSt_TxtT6;
        private System.Windows.Forms.TextBox FFProtSt_TxtT5;
        private System.Windows.Forms.TextBox FFProtSt_TxtT4;
        private System.Windows.Forms.TextBox FFProtSt_TxtT3;
        private System.Windows.Forms.TextBox FFProtSt_TxtT2;
        private System.Windows.Forms.TextBox FFProtSt_TxtT1;
        private System.Windows.Forms.TextBox FFProtSt_TxtTTT;
        private System.Windows.Forms.Label FFProtSt_LblTotTTime;
        private System.Windows.Forms.Label FFProtSt_Lblmmss;
        private System.Windows.Forms.Label FFProtSt_LblTotal;
        private System.Windows.Forms.Label FFProtSt_LblMask;
        private System.Windows.Forms.Label FFProtSt_LblExName;
        private System.Windows.Forms.Button FFProtSt_BtnSave;
        private System.Windows.Forms.Button FFProtSt_BtnExit;
        private QuabeLix.TeldeviaStringDBManager stringDBManager1;
        private System.Windows.Forms.Label FFProtSt_LblInclExRange;
        private System.Windows.Forms.Label FFProtSt_LblMPT;
        private System.Windows.Forms.NumericUpDown AmbientPurgeTimeField;
        private System.Windows.Forms.Label FFProtSt_LblAmbientPT;
        private System.Windows.Forms.Label FFProtSt_LblAPT;
        private System.Windows.Forms.NumericUpDown AmbientSampleTimeField;
        private System.Windows.Forms.Label FFProtSt_LblSampleT;
        private System.Windows.Forms.NumericUpDown MaskPurgeTimeField;
        private System.Windows.Forms.Label FFProtSt_LblPurge;
        private System.Windows.Forms.Label FFProtSt_LblAST;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx12Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx11Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx10Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx9Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx8Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx7Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx6Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx5Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx4Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx3Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx2Exclude;
        private System.Windows.Forms.CheckBox FFProtSt_ChkEx1Exclude;
        private System.Windows.Forms.CheckBox useFastFitCheckbox;
    }
}
