namespace FitTestData
{
	partial class DataRecordToolsForm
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataRecordToolsForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.recordSelectorsTabControl = new System.Windows.Forms.TabControl();
			this.peopleTabPage = new System.Windows.Forms.TabPage();
			this.peopleRecordSelector1 = new FitTestSelectionControls.PeopleRecordSelector();
			this.maskTabPage = new System.Windows.Forms.TabPage();
			this.maskRecordSelector1 = new FitTestSelectionControls.MaskRecordSelector();
			this.protocolTabPage = new System.Windows.Forms.TabPage();
			this.protocolRecordSelector1 = new FitTestSelectionControls.ProtocolRecordSelector();
			this.fitTestTabPage = new System.Windows.Forms.TabPage();
			this.fitTestRecordSelector1 = new FitTestSelectionControls.FitTestRecordSelector();
			this.dailyCheckTabPage = new System.Windows.Forms.TabPage();
			this.dailyCheckRecordSelector1 = new FitTestSelectionControls.DailyCheckRecordSelector();
			this.includePeopleRecords = new System.Windows.Forms.CheckBox();
			this.includeMaskRecords = new System.Windows.Forms.CheckBox();
			this.includeProtocolRecords = new System.Windows.Forms.CheckBox();
			this.includeFitTestRecords = new System.Windows.Forms.CheckBox();
			this.includeDailyCheckRecords = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.sourceTabControl = new System.Windows.Forms.TabControl();
			this.sourceDatabasePage = new System.Windows.Forms.TabPage();
			this.InactiveSupportLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.databaseList = new System.Windows.Forms.ComboBox();
			this.panelFilterControls = new System.Windows.Forms.Panel();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.recordNameLabel = new System.Windows.Forms.Label();
			this.recordTypeIcon = new System.Windows.Forms.PictureBox();
			this.selectionPreviewGrid = new System.Windows.Forms.DataGridView();
			this.btnPreviewSelection = new System.Windows.Forms.Button();
			this.CopyCustomConfiguration = new System.Windows.Forms.CheckBox();
			this.sourceTextPage = new System.Windows.Forms.TabPage();
			this.panelImportControls = new System.Windows.Forms.Panel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.BtnDataSourceBrowse = new System.Windows.Forms.Button();
			this.sourceFlashDrive = new System.Windows.Forms.TabPage();
			this.BtnFlashDriveImportBrowse = new System.Windows.Forms.Button();
			this.BtnGetOneDb = new System.Windows.Forms.Button();
			this.FpcDbExh_LblSelectImportDstDb = new System.Windows.Forms.Label();
			this.FpcDbExh_LblSelectImportSrcXML = new System.Windows.Forms.Label();
			this.CbxSelectImportDstDb = new System.Windows.Forms.ComboBox();
			this.CbxSelectImportSrcXML = new System.Windows.Forms.ComboBox();
			this.BtnExit = new System.Windows.Forms.Button();
			this.destinationList = new System.Windows.Forms.ComboBox();
			this.BtnCopy = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.recordIconList = new System.Windows.Forms.ImageList(this.components);
			this.BtnExport = new System.Windows.Forms.Button();
			this.destinationTabControl = new System.Windows.Forms.TabControl();
			this.destinationCopyPage = new System.Windows.Forms.TabPage();
			this.overwriteDuplicates = new System.Windows.Forms.CheckBox();
			this.copyStatusBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.destinationExportPage = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.exportFilePathField = new System.Windows.Forms.TextBox();
			this.BtnExportBrowse = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.radioEncodingAscii = new System.Windows.Forms.RadioButton();
			this.radioEncodingUTF8 = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.delimiterField = new System.Windows.Forms.TextBox();
			this.radioCommaDelimited = new System.Windows.Forms.RadioButton();
			this.radioCustomDelimited = new System.Windows.Forms.RadioButton();
			this.radioTabDelimited = new System.Windows.Forms.RadioButton();
			this.recordTypeGroup = new System.Windows.Forms.GroupBox();
			this.radioExportPeople = new System.Windows.Forms.RadioButton();
			this.radioExportDailyCheck = new System.Windows.Forms.RadioButton();
			this.radioExportMask = new System.Windows.Forms.RadioButton();
			this.radioExportProtocol = new System.Windows.Forms.RadioButton();
			this.radioExportFitTest = new System.Windows.Forms.RadioButton();
			this.destinationFlashDrive = new System.Windows.Forms.TabPage();
			this.selectTableNote = new System.Windows.Forms.Label();
			this.FpcDbExh_CbxSelectExportDstXMLfile = new System.Windows.Forms.Label();
			this.BtnFlashDriveBrowse = new System.Windows.Forms.Button();
			this.CbxSelectFlashDriveDstXML = new System.Windows.Forms.ComboBox();
			this.BtnSendOneDb = new System.Windows.Forms.Button();
			this.destinationDeletePage = new System.Windows.Forms.TabPage();
			this.DeleteWarningLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.exportSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.recordSelectorsTabControl.SuspendLayout();
			this.peopleTabPage.SuspendLayout();
			this.maskTabPage.SuspendLayout();
			this.protocolTabPage.SuspendLayout();
			this.fitTestTabPage.SuspendLayout();
			this.dailyCheckTabPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.sourceTabControl.SuspendLayout();
			this.sourceDatabasePage.SuspendLayout();
			this.panelFilterControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recordTypeIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectionPreviewGrid)).BeginInit();
			this.sourceTextPage.SuspendLayout();
			this.panelImportControls.SuspendLayout();
			this.sourceFlashDrive.SuspendLayout();
			this.destinationTabControl.SuspendLayout();
			this.destinationCopyPage.SuspendLayout();
			this.destinationExportPage.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.recordTypeGroup.SuspendLayout();
			this.destinationFlashDrive.SuspendLayout();
			this.destinationDeletePage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// recordSelectorsTabControl
			// 
			this.recordSelectorsTabControl.Controls.Add(this.peopleTabPage);
			this.recordSelectorsTabControl.Controls.Add(this.maskTabPage);
			this.recordSelectorsTabControl.Controls.Add(this.protocolTabPage);
			this.recordSelectorsTabControl.Controls.Add(this.fitTestTabPage);
			this.recordSelectorsTabControl.Controls.Add(this.dailyCheckTabPage);
			this.recordSelectorsTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.recordSelectorsTabControl.HotTrack = true;
			this.recordSelectorsTabControl.ItemSize = new System.Drawing.Size(114, 28);
			this.recordSelectorsTabControl.Location = new System.Drawing.Point(149, 2);
			this.recordSelectorsTabControl.Multiline = true;
			this.recordSelectorsTabControl.Name = "recordSelectorsTabControl";
			this.recordSelectorsTabControl.SelectedIndex = 0;
			this.recordSelectorsTabControl.Size = new System.Drawing.Size(581, 161);
			this.recordSelectorsTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.recordSelectorsTabControl.TabIndex = 4;
			this.recordSelectorsTabControl.SelectedIndexChanged += new System.EventHandler(this.recordSelectorsTabControl_SelectedIndexChanged);
			// 
			// peopleTabPage
			// 
			this.peopleTabPage.Controls.Add(this.peopleRecordSelector1);
			this.peopleTabPage.Location = new System.Drawing.Point(4, 32);
			this.peopleTabPage.Name = "peopleTabPage";
			this.peopleTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.peopleTabPage.Size = new System.Drawing.Size(573, 125);
			this.peopleTabPage.TabIndex = 0;
			this.peopleTabPage.Text = "People";
			this.peopleTabPage.UseVisualStyleBackColor = true;
			// 
			// peopleRecordSelector1
			// 
			this.peopleRecordSelector1.BackColor = System.Drawing.Color.Transparent;
			this.peopleRecordSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.peopleRecordSelector1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.peopleRecordSelector1.Location = new System.Drawing.Point(3, 3);
			this.peopleRecordSelector1.MinimumSize = new System.Drawing.Size(492, 120);
			this.peopleRecordSelector1.Name = "peopleRecordSelector1";
			this.peopleRecordSelector1.SettingsFolder = null;
			this.peopleRecordSelector1.Size = new System.Drawing.Size(567, 120);
			this.peopleRecordSelector1.TabIndex = 0;
			// 
			// maskTabPage
			// 
			this.maskTabPage.Controls.Add(this.maskRecordSelector1);
			this.maskTabPage.Location = new System.Drawing.Point(4, 32);
			this.maskTabPage.Name = "maskTabPage";
			this.maskTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.maskTabPage.Size = new System.Drawing.Size(573, 125);
			this.maskTabPage.TabIndex = 1;
			this.maskTabPage.Text = "Respirator";
			this.maskTabPage.UseVisualStyleBackColor = true;
			// 
			// maskRecordSelector1
			// 
			this.maskRecordSelector1.BackColor = System.Drawing.Color.Transparent;
			this.maskRecordSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.maskRecordSelector1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.maskRecordSelector1.Location = new System.Drawing.Point(3, 3);
			this.maskRecordSelector1.MinimumSize = new System.Drawing.Size(492, 120);
			this.maskRecordSelector1.Name = "maskRecordSelector1";
			this.maskRecordSelector1.SettingsFolder = null;
			this.maskRecordSelector1.Size = new System.Drawing.Size(567, 120);
			this.maskRecordSelector1.TabIndex = 2;
			// 
			// protocolTabPage
			// 
			this.protocolTabPage.Controls.Add(this.protocolRecordSelector1);
			this.protocolTabPage.Location = new System.Drawing.Point(4, 32);
			this.protocolTabPage.Name = "protocolTabPage";
			this.protocolTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.protocolTabPage.Size = new System.Drawing.Size(573, 125);
			this.protocolTabPage.TabIndex = 2;
			this.protocolTabPage.Text = "Protocol";
			this.protocolTabPage.UseVisualStyleBackColor = true;
			// 
			// protocolRecordSelector1
			// 
			this.protocolRecordSelector1.BackColor = System.Drawing.Color.Transparent;
			this.protocolRecordSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.protocolRecordSelector1.Location = new System.Drawing.Point(3, 3);
			this.protocolRecordSelector1.MinimumSize = new System.Drawing.Size(492, 120);
			this.protocolRecordSelector1.Name = "protocolRecordSelector1";
			this.protocolRecordSelector1.SettingsFolder = null;
			this.protocolRecordSelector1.Size = new System.Drawing.Size(567, 120);
			this.protocolRecordSelector1.TabIndex = 3;
			// 
			// fitTestTabPage
			// 
			this.fitTestTabPage.Controls.Add(this.fitTestRecordSelector1);
			this.fitTestTabPage.Location = new System.Drawing.Point(4, 32);
			this.fitTestTabPage.Name = "fitTestTabPage";
			this.fitTestTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.fitTestTabPage.Size = new System.Drawing.Size(573, 125);
			this.fitTestTabPage.TabIndex = 3;
			this.fitTestTabPage.Text = "Fit Test";
			this.fitTestTabPage.UseVisualStyleBackColor = true;
			// 
			// fitTestRecordSelector1
			// 
			this.fitTestRecordSelector1.BackColor = System.Drawing.Color.Transparent;
			this.fitTestRecordSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fitTestRecordSelector1.Location = new System.Drawing.Point(3, 3);
			this.fitTestRecordSelector1.MinimumSize = new System.Drawing.Size(492, 120);
			this.fitTestRecordSelector1.Name = "fitTestRecordSelector1";
			this.fitTestRecordSelector1.SettingsFolder = null;
			this.fitTestRecordSelector1.Size = new System.Drawing.Size(567, 120);
			this.fitTestRecordSelector1.TabIndex = 1;
			// 
			// dailyCheckTabPage
			// 
			this.dailyCheckTabPage.BackColor = System.Drawing.Color.White;
			this.dailyCheckTabPage.Controls.Add(this.dailyCheckRecordSelector1);
			this.dailyCheckTabPage.Location = new System.Drawing.Point(4, 32);
			this.dailyCheckTabPage.Name = "dailyCheckTabPage";
			this.dailyCheckTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.dailyCheckTabPage.Size = new System.Drawing.Size(573, 125);
			this.dailyCheckTabPage.TabIndex = 4;
			this.dailyCheckTabPage.Text = "Daily Check";
			// 
			// dailyCheckRecordSelector1
			// 
			this.dailyCheckRecordSelector1.BackColor = System.Drawing.Color.Transparent;
			this.dailyCheckRecordSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dailyCheckRecordSelector1.Location = new System.Drawing.Point(3, 3);
			this.dailyCheckRecordSelector1.MinimumSize = new System.Drawing.Size(532, 108);
			this.dailyCheckRecordSelector1.Name = "dailyCheckRecordSelector1";
			this.dailyCheckRecordSelector1.SettingsFolder = null;
			this.dailyCheckRecordSelector1.Size = new System.Drawing.Size(567, 119);
			this.dailyCheckRecordSelector1.TabIndex = 0;
			// 
			// includePeopleRecords
			// 
			this.includePeopleRecords.AutoSize = true;
			this.includePeopleRecords.Checked = true;
			this.includePeopleRecords.CheckState = System.Windows.Forms.CheckState.Checked;
			this.includePeopleRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.includePeopleRecords.Location = new System.Drawing.Point(7, 23);
			this.includePeopleRecords.Name = "includePeopleRecords";
			this.includePeopleRecords.Size = new System.Drawing.Size(59, 17);
			this.includePeopleRecords.TabIndex = 5;
			this.includePeopleRecords.Text = "People";
			this.includePeopleRecords.UseVisualStyleBackColor = true;
			this.includePeopleRecords.CheckedChanged += new System.EventHandler(this.recordTypeSelection_CheckedChanged);
			// 
			// includeMaskRecords
			// 
			this.includeMaskRecords.AutoSize = true;
			this.includeMaskRecords.Checked = true;
			this.includeMaskRecords.CheckState = System.Windows.Forms.CheckState.Checked;
			this.includeMaskRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.includeMaskRecords.Location = new System.Drawing.Point(7, 44);
			this.includeMaskRecords.Name = "includeMaskRecords";
			this.includeMaskRecords.Size = new System.Drawing.Size(74, 17);
			this.includeMaskRecords.TabIndex = 5;
			this.includeMaskRecords.Text = "Respirator";
			this.includeMaskRecords.UseVisualStyleBackColor = true;
			this.includeMaskRecords.CheckedChanged += new System.EventHandler(this.recordTypeSelection_CheckedChanged);
			// 
			// includeProtocolRecords
			// 
			this.includeProtocolRecords.AutoSize = true;
			this.includeProtocolRecords.Checked = true;
			this.includeProtocolRecords.CheckState = System.Windows.Forms.CheckState.Checked;
			this.includeProtocolRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.includeProtocolRecords.Location = new System.Drawing.Point(7, 65);
			this.includeProtocolRecords.Name = "includeProtocolRecords";
			this.includeProtocolRecords.Size = new System.Drawing.Size(65, 17);
			this.includeProtocolRecords.TabIndex = 5;
			this.includeProtocolRecords.Text = "Protocol";
			this.includeProtocolRecords.UseVisualStyleBackColor = true;
			this.includeProtocolRecords.CheckedChanged += new System.EventHandler(this.recordTypeSelection_CheckedChanged);
			// 
			// includeFitTestRecords
			// 
			this.includeFitTestRecords.AutoSize = true;
			this.includeFitTestRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.includeFitTestRecords.Location = new System.Drawing.Point(7, 86);
			this.includeFitTestRecords.Name = "includeFitTestRecords";
			this.includeFitTestRecords.Size = new System.Drawing.Size(61, 17);
			this.includeFitTestRecords.TabIndex = 5;
			this.includeFitTestRecords.Text = "Fit Test";
			this.includeFitTestRecords.UseVisualStyleBackColor = true;
			this.includeFitTestRecords.CheckedChanged += new System.EventHandler(this.recordTypeSelection_CheckedChanged);
			// 
			// includeDailyCheckRecords
			// 
			this.includeDailyCheckRecords.AutoSize = true;
			this.includeDailyCheckRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.includeDailyCheckRecords.Location = new System.Drawing.Point(7, 107);
			this.includeDailyCheckRecords.Name = "includeDailyCheckRecords";
			this.includeDailyCheckRecords.Size = new System.Drawing.Size(83, 17);
			this.includeDailyCheckRecords.TabIndex = 5;
			this.includeDailyCheckRecords.Text = "Daily Check";
			this.includeDailyCheckRecords.UseVisualStyleBackColor = true;
			this.includeDailyCheckRecords.CheckedChanged += new System.EventHandler(this.recordTypeSelection_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button4);
			this.groupBox1.Controls.Add(this.button5);
			this.groupBox1.Controls.Add(this.sourceTabControl);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.groupBox1.Location = new System.Drawing.Point(11, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(754, 389);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Record Source";
			// 
			// button4
			// 
			this.button4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button4.Location = new System.Drawing.Point(452, 14);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(75, 23);
			this.button4.TabIndex = 53;
			this.button4.Text = "Test Database";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Visible = false;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button5.Location = new System.Drawing.Point(361, 14);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(75, 23);
			this.button5.TabIndex = 54;
			this.button5.Text = "button5";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Visible = false;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// sourceTabControl
			// 
			this.sourceTabControl.Controls.Add(this.sourceDatabasePage);
			this.sourceTabControl.Controls.Add(this.sourceTextPage);
			this.sourceTabControl.Controls.Add(this.sourceFlashDrive);
			this.sourceTabControl.ItemSize = new System.Drawing.Size(110, 28);
			this.sourceTabControl.Location = new System.Drawing.Point(6, 19);
			this.sourceTabControl.Name = "sourceTabControl";
			this.sourceTabControl.SelectedIndex = 0;
			this.sourceTabControl.Size = new System.Drawing.Size(743, 363);
			this.sourceTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.sourceTabControl.TabIndex = 0;
			this.sourceTabControl.SelectedIndexChanged += new System.EventHandler(this.sourceTabControl_SelectedIndexChanged);
			// 
			// sourceDatabasePage
			// 
			this.sourceDatabasePage.Controls.Add(this.InactiveSupportLabel);
			this.sourceDatabasePage.Controls.Add(this.label2);
			this.sourceDatabasePage.Controls.Add(this.databaseList);
			this.sourceDatabasePage.Controls.Add(this.panelFilterControls);
			this.sourceDatabasePage.Location = new System.Drawing.Point(4, 32);
			this.sourceDatabasePage.Name = "sourceDatabasePage";
			this.sourceDatabasePage.Padding = new System.Windows.Forms.Padding(3);
			this.sourceDatabasePage.Size = new System.Drawing.Size(735, 327);
			this.sourceDatabasePage.TabIndex = 0;
			this.sourceDatabasePage.Text = "Database";
			this.sourceDatabasePage.UseVisualStyleBackColor = true;
			// 
			// InactiveSupportLabel
			// 
			this.InactiveSupportLabel.AutoSize = true;
			this.InactiveSupportLabel.Location = new System.Drawing.Point(311, 29);
			this.InactiveSupportLabel.Name = "InactiveSupportLabel";
			this.InactiveSupportLabel.Size = new System.Drawing.Size(158, 13);
			this.InactiveSupportLabel.TabIndex = 60;
			this.InactiveSupportLabel.Text = "INACTIVE_NOT_SUPPORTED";
			this.InactiveSupportLabel.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.label2.Location = new System.Drawing.Point(6, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 13);
			this.label2.TabIndex = 59;
			this.label2.Text = "Source database";
			// 
			// databaseList
			// 
			this.databaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.databaseList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.databaseList.FormattingEnabled = true;
			this.databaseList.Location = new System.Drawing.Point(9, 26);
			this.databaseList.Name = "databaseList";
			this.databaseList.Size = new System.Drawing.Size(278, 21);
			this.databaseList.TabIndex = 51;
			this.databaseList.SelectedIndexChanged += new System.EventHandler(this.databaseList_SelectedIndexChanged);
			// 
			// panelFilterControls
			// 
			this.panelFilterControls.Controls.Add(this.checkBox1);
			this.panelFilterControls.Controls.Add(this.label1);
			this.panelFilterControls.Controls.Add(this.includeProtocolRecords);
			this.panelFilterControls.Controls.Add(this.recordNameLabel);
			this.panelFilterControls.Controls.Add(this.includeDailyCheckRecords);
			this.panelFilterControls.Controls.Add(this.recordSelectorsTabControl);
			this.panelFilterControls.Controls.Add(this.recordTypeIcon);
			this.panelFilterControls.Controls.Add(this.selectionPreviewGrid);
			this.panelFilterControls.Controls.Add(this.btnPreviewSelection);
			this.panelFilterControls.Controls.Add(this.includePeopleRecords);
			this.panelFilterControls.Controls.Add(this.includeFitTestRecords);
			this.panelFilterControls.Controls.Add(this.includeMaskRecords);
			this.panelFilterControls.Controls.Add(this.CopyCustomConfiguration);
			this.panelFilterControls.Location = new System.Drawing.Point(1, 51);
			this.panelFilterControls.Name = "panelFilterControls";
			this.panelFilterControls.Size = new System.Drawing.Size(732, 274);
			this.panelFilterControls.TabIndex = 58;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(18, 252);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(89, 17);
			this.checkBox1.TabIndex = 53;
			this.checkBox1.Text = "AUTOMATIC";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(134, 13);
			this.label1.TabIndex = 50;
			this.label1.Text = "RECORDS_TO_INCLUDE";
			// 
			// recordNameLabel
			// 
			this.recordNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.recordNameLabel.ForeColor = System.Drawing.Color.Blue;
			this.recordNameLabel.Location = new System.Drawing.Point(147, 256);
			this.recordNameLabel.Name = "recordNameLabel";
			this.recordNameLabel.Size = new System.Drawing.Size(583, 13);
			this.recordNameLabel.TabIndex = 50;
			this.recordNameLabel.Text = "Record selection preview";
			// 
			// recordTypeIcon
			// 
			this.recordTypeIcon.Image = ((System.Drawing.Image)(resources.GetObject("recordTypeIcon.Image")));
			this.recordTypeIcon.Location = new System.Drawing.Point(42, 166);
			this.recordTypeIcon.Name = "recordTypeIcon";
			this.recordTypeIcon.Size = new System.Drawing.Size(48, 48);
			this.recordTypeIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.recordTypeIcon.TabIndex = 52;
			this.recordTypeIcon.TabStop = false;
			// 
			// selectionPreviewGrid
			// 
			this.selectionPreviewGrid.AllowUserToAddRows = false;
			this.selectionPreviewGrid.AllowUserToDeleteRows = false;
			this.selectionPreviewGrid.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.selectionPreviewGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.selectionPreviewGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.selectionPreviewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.selectionPreviewGrid.Location = new System.Drawing.Point(149, 165);
			this.selectionPreviewGrid.Name = "selectionPreviewGrid";
			this.selectionPreviewGrid.ReadOnly = true;
			this.selectionPreviewGrid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.selectionPreviewGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.selectionPreviewGrid.RowHeadersWidth = 20;
			this.selectionPreviewGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.selectionPreviewGrid.ShowCellToolTips = false;
			this.selectionPreviewGrid.Size = new System.Drawing.Size(581, 86);
			this.selectionPreviewGrid.TabIndex = 48;
			// 
			// btnPreviewSelection
			// 
			this.btnPreviewSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnPreviewSelection.Location = new System.Drawing.Point(10, 215);
			this.btnPreviewSelection.Name = "btnPreviewSelection";
			this.btnPreviewSelection.Size = new System.Drawing.Size(113, 36);
			this.btnPreviewSelection.TabIndex = 49;
			this.btnPreviewSelection.Text = "PREVIEW_SELECTION";
			this.btnPreviewSelection.UseVisualStyleBackColor = true;
			this.btnPreviewSelection.Click += new System.EventHandler(this.btnPreviewSelection_Click);
			// 
			// CopyCustomConfiguration
			// 
			this.CopyCustomConfiguration.AutoEllipsis = true;
			this.CopyCustomConfiguration.Checked = true;
			this.CopyCustomConfiguration.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CopyCustomConfiguration.Location = new System.Drawing.Point(7, 132);
			this.CopyCustomConfiguration.Name = "CopyCustomConfiguration";
			this.CopyCustomConfiguration.Size = new System.Drawing.Size(138, 34);
			this.CopyCustomConfiguration.TabIndex = 5;
			this.CopyCustomConfiguration.Text = "User Configuration";
			this.CopyCustomConfiguration.UseVisualStyleBackColor = true;
			this.CopyCustomConfiguration.CheckedChanged += new System.EventHandler(this.recordTypeSelection_CheckedChanged);
			// 
			// sourceTextPage
			// 
			this.sourceTextPage.Controls.Add(this.panelImportControls);
			this.sourceTextPage.Location = new System.Drawing.Point(4, 32);
			this.sourceTextPage.Name = "sourceTextPage";
			this.sourceTextPage.Padding = new System.Windows.Forms.Padding(3);
			this.sourceTextPage.Size = new System.Drawing.Size(735, 327);
			this.sourceTextPage.TabIndex = 1;
			this.sourceTextPage.Text = "TEXT_FILE";
			this.sourceTextPage.UseVisualStyleBackColor = true;
			// 
			// panelImportControls
			// 
			this.panelImportControls.Controls.Add(this.textBox1);
			this.panelImportControls.Controls.Add(this.BtnDataSourceBrowse);
			this.panelImportControls.Location = new System.Drawing.Point(26, 33);
			this.panelImportControls.Name = "panelImportControls";
			this.panelImportControls.Size = new System.Drawing.Size(528, 34);
			this.panelImportControls.TabIndex = 55;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(2, 8);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(444, 20);
			this.textBox1.TabIndex = 57;
			// 
			// BtnDataSourceBrowse
			// 
			this.BtnDataSourceBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.BtnDataSourceBrowse.Location = new System.Drawing.Point(448, 6);
			this.BtnDataSourceBrowse.Name = "BtnDataSourceBrowse";
			this.BtnDataSourceBrowse.Size = new System.Drawing.Size(71, 24);
			this.BtnDataSourceBrowse.TabIndex = 55;
			this.BtnDataSourceBrowse.Text = "Browse...";
			this.BtnDataSourceBrowse.UseVisualStyleBackColor = true;
			this.BtnDataSourceBrowse.Click += new System.EventHandler(this.BtnDataSourceBrowse_Click);
			// 
			// sourceFlashDrive
			// 
			this.sourceFlashDrive.Controls.Add(this.BtnFlashDriveImportBrowse);
			this.sourceFlashDrive.Controls.Add(this.BtnGetOneDb);
			this.sourceFlashDrive.Controls.Add(this.FpcDbExh_LblSelectImportDstDb);
			this.sourceFlashDrive.Controls.Add(this.FpcDbExh_LblSelectImportSrcXML);
			this.sourceFlashDrive.Controls.Add(this.CbxSelectImportDstDb);
			this.sourceFlashDrive.Controls.Add(this.CbxSelectImportSrcXML);
			this.sourceFlashDrive.Location = new System.Drawing.Point(4, 32);
			this.sourceFlashDrive.Name = "sourceFlashDrive";
			this.sourceFlashDrive.Size = new System.Drawing.Size(735, 327);
			this.sourceFlashDrive.TabIndex = 2;
			this.sourceFlashDrive.Text = "FLASH_DRIVE";
			this.sourceFlashDrive.UseVisualStyleBackColor = true;
			// 
			// BtnFlashDriveImportBrowse
			// 
			this.BtnFlashDriveImportBrowse.Location = new System.Drawing.Point(427, 53);
			this.BtnFlashDriveImportBrowse.Name = "BtnFlashDriveImportBrowse";
			this.BtnFlashDriveImportBrowse.Size = new System.Drawing.Size(90, 23);
			this.BtnFlashDriveImportBrowse.TabIndex = 18;
			this.BtnFlashDriveImportBrowse.Text = "&Browse...";
			this.BtnFlashDriveImportBrowse.UseVisualStyleBackColor = true;
			this.BtnFlashDriveImportBrowse.Click += new System.EventHandler(this.BtnFlashDriveImportBrowse_Click);
			// 
			// BtnGetOneDb
			// 
			this.BtnGetOneDb.Enabled = false;
			this.BtnGetOneDb.Location = new System.Drawing.Point(593, 261);
			this.BtnGetOneDb.Name = "BtnGetOneDb";
			this.BtnGetOneDb.Size = new System.Drawing.Size(114, 29);
			this.BtnGetOneDb.TabIndex = 17;
			this.BtnGetOneDb.Text = "&Import";
			this.BtnGetOneDb.UseVisualStyleBackColor = true;
			this.BtnGetOneDb.Click += new System.EventHandler(this.BtnGetOneDb_Click);
			// 
			// FpcDbExh_LblSelectImportDstDb
			// 
			this.FpcDbExh_LblSelectImportDstDb.AutoSize = true;
			this.FpcDbExh_LblSelectImportDstDb.Location = new System.Drawing.Point(30, 111);
			this.FpcDbExh_LblSelectImportDstDb.Name = "FpcDbExh_LblSelectImportDstDb";
			this.FpcDbExh_LblSelectImportDstDb.Size = new System.Drawing.Size(160, 13);
			this.FpcDbExh_LblSelectImportDstDb.TabIndex = 20;
			this.FpcDbExh_LblSelectImportDstDb.Text = "DB_EXCH_IMPORT_DST_TXT";
			// 
			// FpcDbExh_LblSelectImportSrcXML
			// 
			this.FpcDbExh_LblSelectImportSrcXML.AutoSize = true;
			this.FpcDbExh_LblSelectImportSrcXML.Location = new System.Drawing.Point(30, 31);
			this.FpcDbExh_LblSelectImportSrcXML.Name = "FpcDbExh_LblSelectImportSrcXML";
			this.FpcDbExh_LblSelectImportSrcXML.Size = new System.Drawing.Size(115, 13);
			this.FpcDbExh_LblSelectImportSrcXML.TabIndex = 16;
			this.FpcDbExh_LblSelectImportSrcXML.Text = "DB_EXCH_IMPORT_SRC_TXT";
			// 
			// CbxSelectImportDstDb
			// 
			this.CbxSelectImportDstDb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CbxSelectImportDstDb.FormattingEnabled = true;
			this.CbxSelectImportDstDb.Location = new System.Drawing.Point(33, 135);
			this.CbxSelectImportDstDb.Name = "CbxSelectImportDstDb";
			this.CbxSelectImportDstDb.Size = new System.Drawing.Size(393, 21);
			this.CbxSelectImportDstDb.TabIndex = 19;
			this.CbxSelectImportDstDb.SelectedIndexChanged += new System.EventHandler(this.CbxSelectImportDstDb_SelectedIndexChanged);
			// 
			// CbxSelectImportSrcXML
			// 
			this.CbxSelectImportSrcXML.BackColor = System.Drawing.SystemColors.Window;
			this.CbxSelectImportSrcXML.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CbxSelectImportSrcXML.FormattingEnabled = true;
			this.CbxSelectImportSrcXML.Location = new System.Drawing.Point(33, 54);
			this.CbxSelectImportSrcXML.Name = "CbxSelectImportSrcXML";
			this.CbxSelectImportSrcXML.Size = new System.Drawing.Size(393, 21);
			this.CbxSelectImportSrcXML.TabIndex = 15;
			// 
			// BtnExit
			// 
			this.BtnExit.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.BtnExit.Location = new System.Drawing.Point(653, 646);
			this.BtnExit.Name = "BtnExit";
			this.BtnExit.Size = new System.Drawing.Size(114, 29);
			this.BtnExit.TabIndex = 7;
			this.BtnExit.Text = "E&xit";
			this.BtnExit.UseVisualStyleBackColor = true;
			this.BtnExit.Click += new System.EventHandler(this.BtnExit_Click);
			// 
			// destinationList
			// 
			this.destinationList.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.destinationList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.destinationList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.destinationList.FormattingEnabled = true;
			this.destinationList.Location = new System.Drawing.Point(43, 37);
			this.destinationList.Name = "destinationList";
			this.destinationList.Size = new System.Drawing.Size(320, 21);
			this.destinationList.TabIndex = 51;
			this.destinationList.SelectedIndexChanged += new System.EventHandler(this.destinationList_SelectedIndexChanged);
			// 
			// BtnCopy
			// 
			this.BtnCopy.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.BtnCopy.Location = new System.Drawing.Point(612, 122);
			this.BtnCopy.Name = "BtnCopy";
			this.BtnCopy.Size = new System.Drawing.Size(114, 29);
			this.BtnCopy.TabIndex = 7;
			this.BtnCopy.Text = "&Copy";
			this.BtnCopy.UseVisualStyleBackColor = true;
			this.BtnCopy.Click += new System.EventHandler(this.CopyButton_Click);
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.button1.Location = new System.Drawing.Point(327, 122);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(114, 29);
			this.button1.TabIndex = 7;
			this.button1.Text = "&Delete";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// recordIconList
			// 
			this.recordIconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("recordIconList.ImageStream")));
			this.recordIconList.TransparentColor = System.Drawing.Color.Transparent;
			this.recordIconList.Images.SetKeyName(0, "toolStripButtonPeopleTable.Image.png");
			this.recordIconList.Images.SetKeyName(1, "toolStripButtonRespTable.Image.png");
			this.recordIconList.Images.SetKeyName(2, "toolStripButtonProtocolTable.Image.png");
			this.recordIconList.Images.SetKeyName(3, "toolStripButtonFitTable.Image.png");
			this.recordIconList.Images.SetKeyName(4, "toolStripButtonDaily.Image.png");
			// 
			// BtnExport
			// 
			this.BtnExport.Location = new System.Drawing.Point(612, 122);
			this.BtnExport.Name = "BtnExport";
			this.BtnExport.Size = new System.Drawing.Size(114, 29);
			this.BtnExport.TabIndex = 52;
			this.BtnExport.Text = "&Export";
			this.BtnExport.UseVisualStyleBackColor = true;
			this.BtnExport.Click += new System.EventHandler(this.BtnExport_Click);
			// 
			// destinationTabControl
			// 
			this.destinationTabControl.Controls.Add(this.destinationCopyPage);
			this.destinationTabControl.Controls.Add(this.destinationExportPage);
			this.destinationTabControl.Controls.Add(this.destinationFlashDrive);
			this.destinationTabControl.Controls.Add(this.destinationDeletePage);
			this.destinationTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.destinationTabControl.HotTrack = true;
			this.destinationTabControl.ItemSize = new System.Drawing.Size(110, 28);
			this.destinationTabControl.Location = new System.Drawing.Point(6, 19);
			this.destinationTabControl.Multiline = true;
			this.destinationTabControl.Name = "destinationTabControl";
			this.destinationTabControl.SelectedIndex = 0;
			this.destinationTabControl.Size = new System.Drawing.Size(743, 204);
			this.destinationTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.destinationTabControl.TabIndex = 55;
			// 
			// destinationCopyPage
			// 
			this.destinationCopyPage.Controls.Add(this.overwriteDuplicates);
			this.destinationCopyPage.Controls.Add(this.copyStatusBox);
			this.destinationCopyPage.Controls.Add(this.label3);
			this.destinationCopyPage.Controls.Add(this.destinationList);
			this.destinationCopyPage.Controls.Add(this.BtnCopy);
			this.destinationCopyPage.Location = new System.Drawing.Point(4, 32);
			this.destinationCopyPage.Name = "destinationCopyPage";
			this.destinationCopyPage.Padding = new System.Windows.Forms.Padding(3);
			this.destinationCopyPage.Size = new System.Drawing.Size(735, 168);
			this.destinationCopyPage.TabIndex = 0;
			this.destinationCopyPage.Text = "DATABASE";
			this.destinationCopyPage.UseVisualStyleBackColor = true;
			// 
			// overwriteDuplicates
			// 
			this.overwriteDuplicates.AutoSize = true;
			this.overwriteDuplicates.Location = new System.Drawing.Point(43, 77);
			this.overwriteDuplicates.Name = "overwriteDuplicates";
			this.overwriteDuplicates.Size = new System.Drawing.Size(267, 17);
			this.overwriteDuplicates.TabIndex = 62;
			this.overwriteDuplicates.Text = "Overwrite duplicate records in destination database";
			this.overwriteDuplicates.UseVisualStyleBackColor = true;
			// 
			// copyStatusBox
			// 
			this.copyStatusBox.BackColor = System.Drawing.Color.White;
			this.copyStatusBox.Location = new System.Drawing.Point(576, 20);
			this.copyStatusBox.Multiline = true;
			this.copyStatusBox.Name = "copyStatusBox";
			this.copyStatusBox.ReadOnly = true;
			this.copyStatusBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.copyStatusBox.Size = new System.Drawing.Size(151, 38);
			this.copyStatusBox.TabIndex = 61;
			this.copyStatusBox.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.label3.Location = new System.Drawing.Point(40, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(143, 13);
			this.label3.TabIndex = 60;
			this.label3.Text = "DESTINATION_DATABASE";
			// 
			// destinationExportPage
			// 
			this.destinationExportPage.Controls.Add(this.groupBox5);
			this.destinationExportPage.Controls.Add(this.groupBox4);
			this.destinationExportPage.Controls.Add(this.groupBox3);
			this.destinationExportPage.Controls.Add(this.recordTypeGroup);
			this.destinationExportPage.Controls.Add(this.BtnExport);
			this.destinationExportPage.Location = new System.Drawing.Point(4, 32);
			this.destinationExportPage.Name = "destinationExportPage";
			this.destinationExportPage.Padding = new System.Windows.Forms.Padding(3);
			this.destinationExportPage.Size = new System.Drawing.Size(735, 168);
			this.destinationExportPage.TabIndex = 1;
			this.destinationExportPage.Text = "TEXT_FILE";
			this.destinationExportPage.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.exportFilePathField);
			this.groupBox5.Controls.Add(this.BtnExportBrowse);
			this.groupBox5.Location = new System.Drawing.Point(6, 6);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(440, 57);
			this.groupBox5.TabIndex = 66;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Destination File";
			// 
			// exportFilePathField
			// 
			this.exportFilePathField.Location = new System.Drawing.Point(6, 21);
			this.exportFilePathField.Name = "exportFilePathField";
			this.exportFilePathField.Size = new System.Drawing.Size(338, 20);
			this.exportFilePathField.TabIndex = 57;
			// 
			// BtnExportBrowse
			// 
			this.BtnExportBrowse.Location = new System.Drawing.Point(345, 20);
			this.BtnExportBrowse.Name = "BtnExportBrowse";
			this.BtnExportBrowse.Size = new System.Drawing.Size(90, 23);
			this.BtnExportBrowse.TabIndex = 55;
			this.BtnExportBrowse.Text = "Browse...";
			this.BtnExportBrowse.UseVisualStyleBackColor = true;
			this.BtnExportBrowse.Click += new System.EventHandler(this.BtnExportBrowse_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.radioEncodingAscii);
			this.groupBox4.Controls.Add(this.radioEncodingUTF8);
			this.groupBox4.Location = new System.Drawing.Point(229, 69);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Padding = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.groupBox4.Size = new System.Drawing.Size(218, 93);
			this.groupBox4.TabIndex = 65;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Text encoding";
			// 
			// radioEncodingAscii
			// 
			this.radioEncodingAscii.AutoSize = true;
			this.radioEncodingAscii.Location = new System.Drawing.Point(9, 42);
			this.radioEncodingAscii.Name = "radioEncodingAscii";
			this.radioEncodingAscii.Size = new System.Drawing.Size(52, 17);
			this.radioEncodingAscii.TabIndex = 0;
			this.radioEncodingAscii.Text = "ASCII";
			this.radioEncodingAscii.UseVisualStyleBackColor = true;
			// 
			// radioEncodingUTF8
			// 
			this.radioEncodingUTF8.AutoSize = true;
			this.radioEncodingUTF8.Checked = true;
			this.radioEncodingUTF8.Location = new System.Drawing.Point(9, 19);
			this.radioEncodingUTF8.Name = "radioEncodingUTF8";
			this.radioEncodingUTF8.Size = new System.Drawing.Size(55, 17);
			this.radioEncodingUTF8.TabIndex = 0;
			this.radioEncodingUTF8.TabStop = true;
			this.radioEncodingUTF8.Text = "UTF-8";
			this.radioEncodingUTF8.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.delimiterField);
			this.groupBox3.Controls.Add(this.radioCommaDelimited);
			this.groupBox3.Controls.Add(this.radioCustomDelimited);
			this.groupBox3.Controls.Add(this.radioTabDelimited);
			this.groupBox3.Location = new System.Drawing.Point(6, 69);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Padding = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.groupBox3.Size = new System.Drawing.Size(217, 93);
			this.groupBox3.TabIndex = 64;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Column delimiter";
			// 
			// delimiterField
			// 
			this.delimiterField.Enabled = false;
			this.delimiterField.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.delimiterField.Location = new System.Drawing.Point(146, 64);
			this.delimiterField.MaxLength = 1;
			this.delimiterField.Name = "delimiterField";
			this.delimiterField.Size = new System.Drawing.Size(41, 20);
			this.delimiterField.TabIndex = 59;
			this.delimiterField.Text = ":";
			this.delimiterField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// radioCommaDelimited
			// 
			this.radioCommaDelimited.AutoSize = true;
			this.radioCommaDelimited.Checked = true;
			this.radioCommaDelimited.Location = new System.Drawing.Point(9, 19);
			this.radioCommaDelimited.Name = "radioCommaDelimited";
			this.radioCommaDelimited.Size = new System.Drawing.Size(90, 17);
			this.radioCommaDelimited.TabIndex = 58;
			this.radioCommaDelimited.TabStop = true;
			this.radioCommaDelimited.Text = "Comma (CSV)";
			this.radioCommaDelimited.UseVisualStyleBackColor = true;
			this.radioCommaDelimited.CheckedChanged += new System.EventHandler(this.radioDelimiterSelect_CheckedChanged);
			// 
			// radioCustomDelimited
			// 
			this.radioCustomDelimited.AutoSize = true;
			this.radioCustomDelimited.Location = new System.Drawing.Point(9, 65);
			this.radioCustomDelimited.Name = "radioCustomDelimited";
			this.radioCustomDelimited.Size = new System.Drawing.Size(60, 17);
			this.radioCustomDelimited.TabIndex = 58;
			this.radioCustomDelimited.Text = "Custom";
			this.radioCustomDelimited.UseVisualStyleBackColor = true;
			this.radioCustomDelimited.CheckedChanged += new System.EventHandler(this.radioDelimiterSelect_CheckedChanged);
			// 
			// radioTabDelimited
			// 
			this.radioTabDelimited.AutoSize = true;
			this.radioTabDelimited.Location = new System.Drawing.Point(9, 42);
			this.radioTabDelimited.Name = "radioTabDelimited";
			this.radioTabDelimited.Size = new System.Drawing.Size(44, 17);
			this.radioTabDelimited.TabIndex = 58;
			this.radioTabDelimited.Text = "Tab";
			this.radioTabDelimited.UseVisualStyleBackColor = true;
			this.radioTabDelimited.CheckedChanged += new System.EventHandler(this.radioDelimiterSelect_CheckedChanged);
			// 
			// recordTypeGroup
			// 
			this.recordTypeGroup.Controls.Add(this.radioExportPeople);
			this.recordTypeGroup.Controls.Add(this.radioExportDailyCheck);
			this.recordTypeGroup.Controls.Add(this.radioExportMask);
			this.recordTypeGroup.Controls.Add(this.radioExportProtocol);
			this.recordTypeGroup.Controls.Add(this.radioExportFitTest);
			this.recordTypeGroup.Location = new System.Drawing.Point(453, 6);
			this.recordTypeGroup.Name = "recordTypeGroup";
			this.recordTypeGroup.Padding = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.recordTypeGroup.Size = new System.Drawing.Size(150, 156);
			this.recordTypeGroup.TabIndex = 63;
			this.recordTypeGroup.TabStop = false;
			this.recordTypeGroup.Text = "Record type to export";
			// 
			// radioExportPeople
			// 
			this.radioExportPeople.AutoSize = true;
			this.radioExportPeople.Checked = true;
			this.radioExportPeople.Location = new System.Drawing.Point(9, 36);
			this.radioExportPeople.Name = "radioExportPeople";
			this.radioExportPeople.Size = new System.Drawing.Size(58, 17);
			this.radioExportPeople.TabIndex = 0;
			this.radioExportPeople.TabStop = true;
			this.radioExportPeople.Text = "People";
			this.radioExportPeople.UseVisualStyleBackColor = true;
			this.radioExportPeople.CheckedChanged += new System.EventHandler(this.radioExportPeople_CheckedChanged);
			// 
			// radioExportDailyCheck
			// 
			this.radioExportDailyCheck.AutoSize = true;
			this.radioExportDailyCheck.Location = new System.Drawing.Point(9, 128);
			this.radioExportDailyCheck.Name = "radioExportDailyCheck";
			this.radioExportDailyCheck.Size = new System.Drawing.Size(82, 17);
			this.radioExportDailyCheck.TabIndex = 0;
			this.radioExportDailyCheck.Text = "Daily Check";
			this.radioExportDailyCheck.UseVisualStyleBackColor = true;
			this.radioExportDailyCheck.CheckedChanged += new System.EventHandler(this.radioExportPeople_CheckedChanged);
			// 
			// radioExportMask
			// 
			this.radioExportMask.AutoSize = true;
			this.radioExportMask.Location = new System.Drawing.Point(9, 59);
			this.radioExportMask.Name = "radioExportMask";
			this.radioExportMask.Size = new System.Drawing.Size(73, 17);
			this.radioExportMask.TabIndex = 0;
			this.radioExportMask.Text = "Respirator";
			this.radioExportMask.UseVisualStyleBackColor = true;
			this.radioExportMask.CheckedChanged += new System.EventHandler(this.radioExportPeople_CheckedChanged);
			// 
			// radioExportProtocol
			// 
			this.radioExportProtocol.AutoSize = true;
			this.radioExportProtocol.Location = new System.Drawing.Point(9, 82);
			this.radioExportProtocol.Name = "radioExportProtocol";
			this.radioExportProtocol.Size = new System.Drawing.Size(64, 17);
			this.radioExportProtocol.TabIndex = 0;
			this.radioExportProtocol.Text = "Protocol";
			this.radioExportProtocol.UseVisualStyleBackColor = true;
			this.radioExportProtocol.CheckedChanged += new System.EventHandler(this.radioExportPeople_CheckedChanged);
			// 
			// radioExportFitTest
			// 
			this.radioExportFitTest.AutoSize = true;
			this.radioExportFitTest.Location = new System.Drawing.Point(9, 105);
			this.radioExportFitTest.Name = "radioExportFitTest";
			this.radioExportFitTest.Size = new System.Drawing.Size(56, 17);
			this.radioExportFitTest.TabIndex = 0;
			this.radioExportFitTest.Text = "Fit test";
			this.radioExportFitTest.UseVisualStyleBackColor = true;
			this.radioExportFitTest.CheckedChanged += new System.EventHandler(this.radioExportPeople_CheckedChanged);
			// 
			// destinationFlashDrive
			// 
			this.destinationFlashDrive.Controls.Add(this.selectTableNote);
			this.destinationFlashDrive.Controls.Add(this.FpcDbExh_CbxSelectExportDstXMLfile);
			this.destinationFlashDrive.Controls.Add(this.BtnFlashDriveBrowse);
			this.destinationFlashDrive.Controls.Add(this.CbxSelectFlashDriveDstXML);
			this.destinationFlashDrive.Controls.Add(this.BtnSendOneDb);
			this.destinationFlashDrive.Location = new System.Drawing.Point(4, 32);
			this.destinationFlashDrive.Name = "destinationFlashDrive";
			this.destinationFlashDrive.Size = new System.Drawing.Size(735, 168);
			this.destinationFlashDrive.TabIndex = 3;
			this.destinationFlashDrive.Text = "FLASH_DRIVE";
			this.destinationFlashDrive.UseVisualStyleBackColor = true;
			// 
			// selectTableNote
			// 
			this.selectTableNote.Location = new System.Drawing.Point(467, 32);
			this.selectTableNote.Name = "selectTableNote";
			this.selectTableNote.Size = new System.Drawing.Size(257, 65);
			this.selectTableNote.TabIndex = 66;
			this.selectTableNote.Text = "EXPORT_INSTRUCTIONS";
			// 
			// FpcDbExh_CbxSelectExportDstXMLfile
			// 
			this.FpcDbExh_CbxSelectExportDstXMLfile.AutoSize = true;
			this.FpcDbExh_CbxSelectExportDstXMLfile.Location = new System.Drawing.Point(30, 32);
			this.FpcDbExh_CbxSelectExportDstXMLfile.Name = "FpcDbExh_CbxSelectExportDstXMLfile";
			this.FpcDbExh_CbxSelectExportDstXMLfile.Size = new System.Drawing.Size(162, 13);
			this.FpcDbExh_CbxSelectExportDstXMLfile.TabIndex = 23;
			this.FpcDbExh_CbxSelectExportDstXMLfile.Text = "DB_EXCH_EXPORT_DST_TXT";
			// 
			// BtnFlashDriveBrowse
			// 
			this.BtnFlashDriveBrowse.Location = new System.Drawing.Point(354, 55);
			this.BtnFlashDriveBrowse.Name = "BtnFlashDriveBrowse";
			this.BtnFlashDriveBrowse.Size = new System.Drawing.Size(90, 23);
			this.BtnFlashDriveBrowse.TabIndex = 21;
			this.BtnFlashDriveBrowse.Text = "&Browse...";
			this.BtnFlashDriveBrowse.UseVisualStyleBackColor = true;
			this.BtnFlashDriveBrowse.Click += new System.EventHandler(this.BtnFlashDriveBrowse_Click);
			// 
			// CbxSelectFlashDriveDstXML
			// 
			this.CbxSelectFlashDriveDstXML.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CbxSelectFlashDriveDstXML.FormattingEnabled = true;
			this.CbxSelectFlashDriveDstXML.Location = new System.Drawing.Point(33, 56);
			this.CbxSelectFlashDriveDstXML.Name = "CbxSelectFlashDriveDstXML";
			this.CbxSelectFlashDriveDstXML.Size = new System.Drawing.Size(320, 21);
			this.CbxSelectFlashDriveDstXML.TabIndex = 22;
			// 
			// BtnSendOneDb
			// 
			this.BtnSendOneDb.Enabled = false;
			this.BtnSendOneDb.Location = new System.Drawing.Point(612, 122);
			this.BtnSendOneDb.Name = "BtnSendOneDb";
			this.BtnSendOneDb.Size = new System.Drawing.Size(114, 29);
			this.BtnSendOneDb.TabIndex = 20;
			this.BtnSendOneDb.Text = "&Export";
			this.BtnSendOneDb.UseVisualStyleBackColor = true;
			this.BtnSendOneDb.Click += new System.EventHandler(this.FpcDbExh_BtnSendOneDb_Click);
			// 
			// destinationDeletePage
			// 
			this.destinationDeletePage.Controls.Add(this.DeleteWarningLabel);
			this.destinationDeletePage.Controls.Add(this.pictureBox1);
			this.destinationDeletePage.Controls.Add(this.button1);
			this.destinationDeletePage.Location = new System.Drawing.Point(4, 32);
			this.destinationDeletePage.Name = "destinationDeletePage";
			this.destinationDeletePage.Padding = new System.Windows.Forms.Padding(3);
			this.destinationDeletePage.Size = new System.Drawing.Size(735, 168);
			this.destinationDeletePage.TabIndex = 2;
			this.destinationDeletePage.Text = "DELETE";
			this.destinationDeletePage.UseVisualStyleBackColor = true;
			// 
			// DeleteWarningLabel
			// 
			this.DeleteWarningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.DeleteWarningLabel.ForeColor = System.Drawing.Color.Red;
			this.DeleteWarningLabel.Location = new System.Drawing.Point(133, 32);
			this.DeleteWarningLabel.Name = "DeleteWarningLabel";
			this.DeleteWarningLabel.Size = new System.Drawing.Size(591, 87);
			this.DeleteWarningLabel.TabIndex = 9;
			this.DeleteWarningLabel.Text = resources.GetString("DeleteWarningLabel.Text");
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(17, 19);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(110, 109);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.destinationTabControl);
			this.groupBox2.Location = new System.Drawing.Point(11, 411);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(754, 229);
			this.groupBox2.TabIndex = 55;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Record Destination";
			// 
			// exportSaveFileDialog
			// 
			this.exportSaveFileDialog.DefaultExt = "txt";
			this.exportSaveFileDialog.Filter = "Text files|*.txt|CSV files|*.csv|All fiels|*.*";
			this.exportSaveFileDialog.Title = "Export to file";
			// 
			// DataRecordToolsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(777, 684);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.BtnExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DataRecordToolsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DATA_RECORD_TOOLS";
			this.recordSelectorsTabControl.ResumeLayout(false);
			this.peopleTabPage.ResumeLayout(false);
			this.maskTabPage.ResumeLayout(false);
			this.protocolTabPage.ResumeLayout(false);
			this.fitTestTabPage.ResumeLayout(false);
			this.dailyCheckTabPage.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.sourceTabControl.ResumeLayout(false);
			this.sourceDatabasePage.ResumeLayout(false);
			this.sourceDatabasePage.PerformLayout();
			this.panelFilterControls.ResumeLayout(false);
			this.panelFilterControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.recordTypeIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectionPreviewGrid)).EndInit();
			this.sourceTextPage.ResumeLayout(false);
			this.panelImportControls.ResumeLayout(false);
			this.panelImportControls.PerformLayout();
			this.sourceFlashDrive.ResumeLayout(false);
			this.sourceFlashDrive.PerformLayout();
			this.destinationTabControl.ResumeLayout(false);
			this.destinationCopyPage.ResumeLayout(false);
			this.destinationCopyPage.PerformLayout();
			this.destinationExportPage.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.recordTypeGroup.ResumeLayout(false);
			this.recordTypeGroup.PerformLayout();
			this.destinationFlashDrive.ResumeLayout(false);
			this.destinationFlashDrive.PerformLayout();
			this.destinationDeletePage.ResumeLayout(false);
			this.destinationDeletePage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private FitTestSelectionControls.PeopleRecordSelector peopleRecordSelector1;
		private FitTestSelectionControls.FitTestRecordSelector fitTestRecordSelector1;
		private FitTestSelectionControls.MaskRecordSelector maskRecordSelector1;
		private FitTestSelectionControls.ProtocolRecordSelector protocolRecordSelector1;
		private System.Windows.Forms.TabControl recordSelectorsTabControl;
		private System.Windows.Forms.TabPage peopleTabPage;
		private System.Windows.Forms.TabPage maskTabPage;
		private System.Windows.Forms.TabPage protocolTabPage;
		private System.Windows.Forms.TabPage fitTestTabPage;
		private System.Windows.Forms.TabPage dailyCheckTabPage;
		private System.Windows.Forms.CheckBox includePeopleRecords;
		private System.Windows.Forms.CheckBox includeMaskRecords;
		private System.Windows.Forms.CheckBox includeProtocolRecords;
		private System.Windows.Forms.CheckBox includeFitTestRecords;
		private System.Windows.Forms.CheckBox includeDailyCheckRecords;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button BtnExit;
		private System.Windows.Forms.Label recordNameLabel;
		private System.Windows.Forms.Button btnPreviewSelection;
		private System.Windows.Forms.ComboBox databaseList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox destinationList;
		private System.Windows.Forms.Button BtnCopy;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.PictureBox recordTypeIcon;
		private System.Windows.Forms.ImageList recordIconList;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button BtnDataSourceBrowse;
		private System.Windows.Forms.Panel panelFilterControls;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button BtnExport;
		private System.Windows.Forms.Panel panelImportControls;
		private System.Windows.Forms.TabControl destinationTabControl;
		private System.Windows.Forms.TabPage destinationCopyPage;
		private System.Windows.Forms.TabPage destinationExportPage;
		private System.Windows.Forms.TabPage destinationDeletePage;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox exportFilePathField;
		private System.Windows.Forms.Button BtnExportBrowse;
		private System.Windows.Forms.SaveFileDialog exportSaveFileDialog;
		private System.Windows.Forms.RadioButton radioExportDailyCheck;
		private System.Windows.Forms.RadioButton radioExportFitTest;
		private System.Windows.Forms.RadioButton radioExportProtocol;
		private System.Windows.Forms.RadioButton radioExportMask;
		private System.Windows.Forms.RadioButton radioExportPeople;
		private System.Windows.Forms.RadioButton radioCommaDelimited;
		private System.Windows.Forms.TextBox delimiterField;
		private System.Windows.Forms.RadioButton radioTabDelimited;
		private System.Windows.Forms.RadioButton radioCustomDelimited;
		private System.Windows.Forms.RadioButton radioEncodingAscii;
		private System.Windows.Forms.RadioButton radioEncodingUTF8;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox recordTypeGroup;
		private System.Windows.Forms.TabControl sourceTabControl;
		private System.Windows.Forms.TabPage sourceDatabasePage;
		private System.Windows.Forms.TabPage sourceTextPage;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox copyStatusBox;
		private System.Windows.Forms.CheckBox overwriteDuplicates;
		private FitTestSelectionControls.DailyCheckRecordSelector dailyCheckRecordSelector1;
		private System.Windows.Forms.Label DeleteWarningLabel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox CopyCustomConfiguration;
		private System.Windows.Forms.TabPage destinationFlashDrive;
		private System.Windows.Forms.Label FpcDbExh_CbxSelectExportDstXMLfile;
		private System.Windows.Forms.Button BtnFlashDriveBrowse;
		private System.Windows.Forms.ComboBox CbxSelectFlashDriveDstXML;
		private System.Windows.Forms.Button BtnSendOneDb;
		private System.Windows.Forms.TabPage sourceFlashDrive;
		private System.Windows.Forms.Button BtnFlashDriveImportBrowse;
		private System.Windows.Forms.Button BtnGetOneDb;
		private System.Windows.Forms.Label FpcDbExh_LblSelectImportDstDb;
		private System.Windows.Forms.Label FpcDbExh_LblSelectImportSrcXML;
		private System.Windows.Forms.ComboBox CbxSelectImportDstDb;
		private System.Windows.Forms.ComboBox CbxSelectImportSrcXML;
		private System.Windows.Forms.Label InactiveSupportLabel;
		private System.Windows.Forms.Label selectTableNote;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.DataGridView selectionPreviewGrid;
	}
}
