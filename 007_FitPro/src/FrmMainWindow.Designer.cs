namespace FitPro
{
    partial class FrmMainWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainWindow));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileReportPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileCardPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDatabaseEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDatabaseEditPeople = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDatabaseEditRespirator = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDatabaseEditFitTest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuDatabaseEditProtocol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuDatabaseChangeActive = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDatabaseNewLink = new System.Windows.Forms.ToolStripMenuItem();
            this.createNewLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDatabaseBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDatabaseRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPortaCount = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPortaCountFitTest = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPortaCountRealTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuPortaCountDailyChecks = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPortaCountDailyCheckSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuReport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuReportSelectReport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuReportSingleFitTest = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetupGlobalFitTestOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetupCommunicationPorts = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelpHelpFileContents = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelpAboutFitPro = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButtonPeopleTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRespTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFitTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRT = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDaily = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSelReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFTReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCom = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripPCVersionCheck = new System.Windows.Forms.ToolStripButton();
            this.imageList_Buttons = new System.Windows.Forms.ImageList(this.components);
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.timerPostLoad = new System.Windows.Forms.Timer(this.components);
            this.translationManager = new QuabeLix.TeldeviaStringDBManager();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.MenuDatabase,
            this.MenuPortaCount,
            this.MenuReport,
            this.MenuSetup,
            this.MenuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(794, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuFile
            // 
            this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFileReportPrintSetup,
            this.MenuFileCardPrintSetup,
            this.MenuFileExit});
            this.MenuFile.Name = "MenuFile";
            this.MenuFile.Size = new System.Drawing.Size(37, 20);
            this.MenuFile.Text = "&File";
            // 
            // MenuFileReportPrintSetup
            // 
            this.MenuFileReportPrintSetup.Name = "MenuFileReportPrintSetup";
            this.MenuFileReportPrintSetup.Size = new System.Drawing.Size(191, 22);
            this.MenuFileReportPrintSetup.Text = "Rep&ort Print Settings...";
            this.MenuFileReportPrintSetup.Click += new System.EventHandler(this.MenuFileReportPrintSetup_Click);
            // 
            // MenuFileCardPrintSetup
            // 
            this.MenuFileCardPrintSetup.Name = "MenuFileCardPrintSetup";
            this.MenuFileCardPrintSetup.Size = new System.Drawing.Size(191, 22);
            this.MenuFileCardPrintSetup.Text = "&Card Print Settings...";
            this.MenuFileCardPrintSetup.Click += new System.EventHandler(this.MenuFileCardPrintSetup_Click);
            // 
            // MenuFileExit
            // 
            this.MenuFileExit.Name = "MenuFileExit";
            this.MenuFileExit.Size = new System.Drawing.Size(191, 22);
            this.MenuFileExit.Text = "&Exit";
            this.MenuFileExit.Click += new System.EventHandler(this.MenuFileExit_Click);
            // 
            // MenuDatabase
            // 
            this.MenuDatabase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDatabaseEdit,
            this.toolStripSeparator5,
            this.MenuDatabaseChangeActive,
            this.MenuDatabaseNewLink,
            this.toolStripMenuItem2,
            this.MenuDatabaseBackup,
            this.MenuDatabaseRestore});
            this.MenuDatabase.Name = "MenuDatabase";
            this.MenuDatabase.Size = new System.Drawing.Size(67, 20);
            this.MenuDatabase.Text = "&Database";
            // 
            // MenuDatabaseEdit
            // 
            this.MenuDatabaseEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDatabaseEditPeople,
            this.MenuDatabaseEditRespirator,
            this.MenuDatabaseEditFitTest,
            this.toolStripSeparator7,
            this.MenuDatabaseEditProtocol});
            this.MenuDatabaseEdit.Name = "MenuDatabaseEdit";
            this.MenuDatabaseEdit.Size = new System.Drawing.Size(262, 22);
            this.MenuDatabaseEdit.Text = "&Edit";
            // 
            // MenuDatabaseEditPeople
            // 
            this.MenuDatabaseEditPeople.Name = "MenuDatabaseEditPeople";
            this.MenuDatabaseEditPeople.Size = new System.Drawing.Size(199, 22);
            this.MenuDatabaseEditPeople.Text = "&People Table...";
            this.MenuDatabaseEditPeople.Click += new System.EventHandler(this.MenuDatabaseEditPeople_Click);
            // 
            // MenuDatabaseEditRespirator
            // 
            this.MenuDatabaseEditRespirator.Name = "MenuDatabaseEditRespirator";
            this.MenuDatabaseEditRespirator.Size = new System.Drawing.Size(199, 22);
            this.MenuDatabaseEditRespirator.Text = "&Respirator Table...";
            this.MenuDatabaseEditRespirator.Click += new System.EventHandler(this.MenuDatabaseEditRespirator_Click);
            // 
            // MenuDatabaseEditFitTest
            // 
            this.MenuDatabaseEditFitTest.Name = "MenuDatabaseEditFitTest";
            this.MenuDatabaseEditFitTest.Size = new System.Drawing.Size(199, 22);
            this.MenuDatabaseEditFitTest.Text = "FIT_TEST_TABLE_MENU";
            this.MenuDatabaseEditFitTest.Click += new System.EventHandler(this.MenuDatabaseEditFitTest_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(196, 6);
            // 
            // MenuDatabaseEditProtocol
            // 
            this.MenuDatabaseEditProtocol.Name = "MenuDatabaseEditProtocol";
            this.MenuDatabaseEditProtocol.Size = new System.Drawing.Size(199, 22);
            this.MenuDatabaseEditProtocol.Text = "P&rotocol Table...";
            this.MenuDatabaseEditProtocol.Click += new System.EventHandler(this.MenuDatabaseEditProtocol_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(259, 6);
            // 
            // MenuDatabaseChangeActive
            // 
            this.MenuDatabaseChangeActive.Name = "MenuDatabaseChangeActive";
            this.MenuDatabaseChangeActive.Size = new System.Drawing.Size(262, 22);
            this.MenuDatabaseChangeActive.Text = "Change &Active...";
            // 
            // MenuDatabaseNewLink
            // 
            this.MenuDatabaseNewLink.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewLinkToolStripMenuItem,
            this.removeLinkToolStripMenuItem});
            this.MenuDatabaseNewLink.Name = "MenuDatabaseNewLink";
            this.MenuDatabaseNewLink.Size = new System.Drawing.Size(262, 22);
            this.MenuDatabaseNewLink.Text = "MANAGE_DATABASE_LINKS_MENU";
            // 
            // createNewLinkToolStripMenuItem
            // 
            this.createNewLinkToolStripMenuItem.Name = "createNewLinkToolStripMenuItem";
            this.createNewLinkToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.createNewLinkToolStripMenuItem.Text = "CREATE_NEW_LINK_MENU";
            this.createNewLinkToolStripMenuItem.Click += new System.EventHandler(this.createNewLinkToolStripMenuItem_Click);
            // 
            // removeLinkToolStripMenuItem
            // 
            this.removeLinkToolStripMenuItem.Name = "removeLinkToolStripMenuItem";
            this.removeLinkToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.removeLinkToolStripMenuItem.Text = "REMOVE_LINK_MENU";
            this.removeLinkToolStripMenuItem.Click += new System.EventHandler(this.removeLinkToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(262, 22);
            this.toolStripMenuItem2.Text = "Data &Record Tools...";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.dataRecordToolsToolStripMenuItem_Click);
            // 
            // MenuDatabaseBackup
            // 
            this.MenuDatabaseBackup.Name = "MenuDatabaseBackup";
            this.MenuDatabaseBackup.Size = new System.Drawing.Size(262, 22);
            this.MenuDatabaseBackup.Text = "DATABASE_BACKUP_MENU";
            this.MenuDatabaseBackup.Click += new System.EventHandler(this.MenuDatabaseBackup_Click);
            // 
            // MenuDatabaseRestore
            // 
            this.MenuDatabaseRestore.Name = "MenuDatabaseRestore";
            this.MenuDatabaseRestore.Size = new System.Drawing.Size(262, 22);
            this.MenuDatabaseRestore.Text = "DATABASE_RESTORE_MENU";
            this.MenuDatabaseRestore.Click += new System.EventHandler(this.MenuDatabaseRestore_Click);
            // 
            // MenuPortaCount
            // 
            this.MenuPortaCount.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPortaCountFitTest,
            this.MenuPortaCountRealTime,
            this.toolStripSeparator6,
            this.MenuPortaCountDailyChecks,
            this.MenuPortaCountDailyCheckSettingsToolStripMenuItem});
            this.MenuPortaCount.Name = "MenuPortaCount";
            this.MenuPortaCount.Size = new System.Drawing.Size(80, 20);
            this.MenuPortaCount.Text = "&PortaCount";
            // 
            // MenuPortaCountFitTest
            // 
            this.MenuPortaCountFitTest.Name = "MenuPortaCountFitTest";
            this.MenuPortaCountFitTest.Size = new System.Drawing.Size(190, 22);
            this.MenuPortaCountFitTest.Text = "&Fit Test...";
            this.MenuPortaCountFitTest.Click += new System.EventHandler(this.MenuPortaCountFitTest_Click);
            // 
            // MenuPortaCountRealTime
            // 
            this.MenuPortaCountRealTime.Name = "MenuPortaCountRealTime";
            this.MenuPortaCountRealTime.Size = new System.Drawing.Size(190, 22);
            this.MenuPortaCountRealTime.Text = "&Real Time...";
            this.MenuPortaCountRealTime.Click += new System.EventHandler(this.MenuPortaCountRealTime_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(187, 6);
            // 
            // MenuPortaCountDailyChecks
            // 
            this.MenuPortaCountDailyChecks.Name = "MenuPortaCountDailyChecks";
            this.MenuPortaCountDailyChecks.Size = new System.Drawing.Size(190, 22);
            this.MenuPortaCountDailyChecks.Text = "&Daily Checks...";
            this.MenuPortaCountDailyChecks.Click += new System.EventHandler(this.MenuPortaCountDailyChecks_Click);
            // 
            // MenuPortaCountDailyCheckSettingsToolStripMenuItem
            // 
            this.MenuPortaCountDailyCheckSettingsToolStripMenuItem.Name = "MenuPortaCountDailyCheckSettingsToolStripMenuItem";
            this.MenuPortaCountDailyCheckSettingsToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.MenuPortaCountDailyCheckSettingsToolStripMenuItem.Text = "Daily Check &Settings...";
            this.MenuPortaCountDailyCheckSettingsToolStripMenuItem.Click += new System.EventHandler(this.MenuPortaCountDailyCheckSettingsToolStripMenuItem_Click);
            // 
            // MenuReport
            // 
            this.MenuReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuReportSelectReport,
            this.MenuReportSingleFitTest});
            this.MenuReport.Name = "MenuReport";
            this.MenuReport.Size = new System.Drawing.Size(54, 20);
            this.MenuReport.Text = "&Report";
            // 
            // MenuReportSelectReport
            // 
            this.MenuReportSelectReport.Name = "MenuReportSelectReport";
            this.MenuReportSelectReport.Size = new System.Drawing.Size(156, 22);
            this.MenuReportSelectReport.Text = "&Select Report...";
            this.MenuReportSelectReport.Click += new System.EventHandler(this.MenuReportSelectReport_Click);
            // 
            // MenuReportSingleFitTest
            // 
            this.MenuReportSingleFitTest.Name = "MenuReportSingleFitTest";
            this.MenuReportSingleFitTest.Size = new System.Drawing.Size(156, 22);
            this.MenuReportSingleFitTest.Text = "Single &Fit Test...";
            this.MenuReportSingleFitTest.Click += new System.EventHandler(this.MenuReportSingleFitTest_Click);
            // 
            // MenuSetup
            // 
            this.MenuSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSetupGlobalFitTestOptions,
            this.MenuSetupCommunicationPorts});
            this.MenuSetup.Name = "MenuSetup";
            this.MenuSetup.Size = new System.Drawing.Size(49, 20);
            this.MenuSetup.Text = "&Setup";
            // 
            // MenuSetupGlobalFitTestOptions
            // 
            this.MenuSetupGlobalFitTestOptions.Name = "MenuSetupGlobalFitTestOptions";
            this.MenuSetupGlobalFitTestOptions.Size = new System.Drawing.Size(234, 22);
            this.MenuSetupGlobalFitTestOptions.Text = "MenuSetupGlobalFitTestOptions";
            this.MenuSetupGlobalFitTestOptions.Click += new System.EventHandler(this.MenuSetupGlobalFitTestOptions_Click);
            // 
            // MenuSetupCommunicationPorts
            // 
            this.MenuSetupCommunicationPorts.Name = "MenuSetupCommunicationPorts";
            this.MenuSetupCommunicationPorts.Size = new System.Drawing.Size(234, 22);
            this.MenuSetupCommunicationPorts.Text = "PortaCount &Communication…";
            this.MenuSetupCommunicationPorts.Click += new System.EventHandler(this.MenuSetupCommunicationPorts_Click);
            // 
            // MenuHelp
            // 
            this.MenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuHelpHelpFileContents,
            this.MenuHelpAboutFitPro});
            this.MenuHelp.Name = "MenuHelp";
            this.MenuHelp.Size = new System.Drawing.Size(44, 20);
            this.MenuHelp.Text = "&Help";
            // 
            // MenuHelpHelpFileContents
            // 
            this.MenuHelpHelpFileContents.Name = "MenuHelpHelpFileContents";
            this.MenuHelpHelpFileContents.Size = new System.Drawing.Size(180, 22);
            this.MenuHelpHelpFileContents.Text = "Help &File Contents...";
            this.MenuHelpHelpFileContents.Click += new System.EventHandler(this.MenuHelpHelpFileContents_Click);
            // 
            // MenuHelpAboutFitPro
            // 
            this.MenuHelpAboutFitPro.Name = "MenuHelpAboutFitPro";
            this.MenuHelpAboutFitPro.Size = new System.Drawing.Size(180, 22);
            this.MenuHelpAboutFitPro.Text = "&About FitPro+";
            this.MenuHelpAboutFitPro.Click += new System.EventHandler(this.MenuHelpAboutFitPro_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButtonPeopleTable,
            this.toolStripButtonRespTable,
            this.toolStripButtonFitTable,
            this.toolStripSeparator1,
            this.toolStripButtonStart,
            this.toolStripButtonRT,
            this.toolStripButtonDaily,
            this.toolStripSeparator2,
            this.toolStripButtonSelReport,
            this.toolStripButtonFTReport,
            this.toolStripSeparator3,
            this.toolStripButtonCom,
            this.toolStripButtonOptions,
            this.toolStripButtonHelp,
            this.toolStripSeparator4,
            this.toolStripButtonConnect,
            this.toolStripPCVersionCheck});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(794, 56);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(18, 53);
            this.toolStripLabel1.Text = " ";
            // 
            // toolStripButtonPeopleTable
            // 
            this.toolStripButtonPeopleTable.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButtonPeopleTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStripButtonPeopleTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPeopleTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPeopleTable.Image")));
            this.toolStripButtonPeopleTable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonPeopleTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPeopleTable.MergeIndex = 10;
            this.toolStripButtonPeopleTable.Name = "toolStripButtonPeopleTable";
            this.toolStripButtonPeopleTable.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonPeopleTable.Text = "Edit People Table";
            this.toolStripButtonPeopleTable.ToolTipText = "Edit People Table";
            this.toolStripButtonPeopleTable.Click += new System.EventHandler(this.toolStripButtonPeopleTable_Click);
            // 
            // toolStripButtonRespTable
            // 
            this.toolStripButtonRespTable.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButtonRespTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRespTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRespTable.Image")));
            this.toolStripButtonRespTable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonRespTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRespTable.Name = "toolStripButtonRespTable";
            this.toolStripButtonRespTable.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonRespTable.Text = "Edit Respirator Table";
            this.toolStripButtonRespTable.ToolTipText = "Edit Respirator Table";
            this.toolStripButtonRespTable.Click += new System.EventHandler(this.toolStripButtonRespTable_Click);
            // 
            // toolStripButtonFitTable
            // 
            this.toolStripButtonFitTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFitTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFitTable.Image")));
            this.toolStripButtonFitTable.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonFitTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFitTable.Name = "toolStripButtonFitTable";
            this.toolStripButtonFitTable.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonFitTable.Text = "toolStripButton4";
            this.toolStripButtonFitTable.ToolTipText = "Edit Fit Test Table";
            this.toolStripButtonFitTable.Click += new System.EventHandler(this.toolStripButtonFitTable_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 56);
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStart.Image")));
            this.toolStripButtonStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonStart.Text = "Start a Fit Test";
            this.toolStripButtonStart.ToolTipText = "Start a Fit test";
            this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
            // 
            // toolStripButtonRT
            // 
            this.toolStripButtonRT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRT.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRT.Image")));
            this.toolStripButtonRT.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonRT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRT.Name = "toolStripButtonRT";
            this.toolStripButtonRT.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonRT.Text = "toolStripButton6";
            this.toolStripButtonRT.ToolTipText = "Show real time changes in Fit Factor";
            this.toolStripButtonRT.Click += new System.EventHandler(this.toolStripButtonRT_Click);
            // 
            // toolStripButtonDaily
            // 
            this.toolStripButtonDaily.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDaily.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDaily.Image")));
            this.toolStripButtonDaily.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonDaily.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDaily.Name = "toolStripButtonDaily";
            this.toolStripButtonDaily.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonDaily.Text = "Daily Check";
            this.toolStripButtonDaily.ToolTipText = "Daily Check";
            this.toolStripButtonDaily.Click += new System.EventHandler(this.toolStripButtonDaily_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 56);
            // 
            // toolStripButtonSelReport
            // 
            this.toolStripButtonSelReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelReport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSelReport.Image")));
            this.toolStripButtonSelReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonSelReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelReport.Name = "toolStripButtonSelReport";
            this.toolStripButtonSelReport.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonSelReport.Text = "Select Report";
            this.toolStripButtonSelReport.ToolTipText = "Select Report";
            this.toolStripButtonSelReport.Click += new System.EventHandler(this.toolStripButtonSelReport_Click);
            // 
            // toolStripButtonFTReport
            // 
            this.toolStripButtonFTReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFTReport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFTReport.Image")));
            this.toolStripButtonFTReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonFTReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFTReport.Name = "toolStripButtonFTReport";
            this.toolStripButtonFTReport.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonFTReport.Text = "Fit Test Report";
            this.toolStripButtonFTReport.ToolTipText = "Fit Test Report";
            this.toolStripButtonFTReport.Click += new System.EventHandler(this.toolStripButtonFTReport_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 56);
            // 
            // toolStripButtonCom
            // 
            this.toolStripButtonCom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCom.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCom.Image")));
            this.toolStripButtonCom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonCom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCom.Name = "toolStripButtonCom";
            this.toolStripButtonCom.Size = new System.Drawing.Size(51, 53);
            this.toolStripButtonCom.Text = "PortaCount Communication";
            this.toolStripButtonCom.ToolTipText = "PortaCount Communication";
            this.toolStripButtonCom.Click += new System.EventHandler(this.toolStripButtonCom_Click);
            // 
            // toolStripButtonOptions
            // 
            this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOptions.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOptions.Image")));
            this.toolStripButtonOptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonOptions.Text = "Configure Com Port";
            this.toolStripButtonOptions.ToolTipText = "IDS_GLOBAL_FITPRO_OPTIONS";
            this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHelp.Image")));
            this.toolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonHelp.Text = "toolStripButton11";
            this.toolStripButtonHelp.ToolTipText = "Help";
            this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 56);
            // 
            // toolStripButtonConnect
            // 
            this.toolStripButtonConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConnect.Image")));
            this.toolStripButtonConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            this.toolStripButtonConnect.Size = new System.Drawing.Size(52, 53);
            this.toolStripButtonConnect.Text = "Disconnected. Press to connect.";
            this.toolStripButtonConnect.Click += new System.EventHandler(this.toolStripButtonConnect_Click);
            // 
            // toolStripPCVersionCheck
            // 
            this.toolStripPCVersionCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPCVersionCheck.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPCVersionCheck.Image")));
            this.toolStripPCVersionCheck.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripPCVersionCheck.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripPCVersionCheck.Name = "toolStripPCVersionCheck";
            this.toolStripPCVersionCheck.Size = new System.Drawing.Size(52, 53);
            this.toolStripPCVersionCheck.Text = "PortaCount FW Version < 2.1";
            this.toolStripPCVersionCheck.ToolTipText = "The connected Portacount has an older Firmware version.\r\nUpgrade the firmware to " +
    "version 2.1 or greater. Fit test Communication\r\nwill fail.";
            this.toolStripPCVersionCheck.Visible = false;
            // 
            // imageList_Buttons
            // 
            this.imageList_Buttons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Buttons.ImageStream")));
            this.imageList_Buttons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_Buttons.Images.SetKeyName(0, "Connected.ico");
            this.imageList_Buttons.Images.SetKeyName(1, "Not_Connected.ico");
            this.imageList_Buttons.Images.SetKeyName(2, "QConnect.ico");
            // 
            // timerPostLoad
            // 
            this.timerPostLoad.Interval = 1000;
            this.timerPostLoad.Tick += new System.EventHandler(this.timerPostLoad_Tick);
            // 
            // translationManager
            // 
            this.translationManager.CaseSensitive = true;
            this.translationManager.LanguageIdx = 0;
            this.translationManager.SkipWhiteSpace = true;
            this.translationManager.TranslationFileName = "xlation.data.tbl";
            // 
            // FrmMainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(794, 504);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Red;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmMainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FitPro";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainWindow_FormClosing);
            this.Load += new System.EventHandler(this.FrmMainWindow_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmMainWindow_Paint);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem checkedDatabaseLink;
        public QuabeLix.TeldeviaStringDBManager translationManager;
        public ReportSettingsManager m_ReportSettingsMgr;
        private LogFile lf;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuFile;
        private System.Windows.Forms.ToolStripMenuItem MenuFileReportPrintSetup;
        private System.Windows.Forms.ToolStripMenuItem MenuFileCardPrintSetup;
        private System.Windows.Forms.ToolStripMenuItem MenuFileExit;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabase;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseEdit;
        private System.Windows.Forms.ToolStripMenuItem MenuPortaCount;
        private System.Windows.Forms.ToolStripMenuItem MenuReport;
        private System.Windows.Forms.ToolStripMenuItem MenuSetup;
        private System.Windows.Forms.ToolStripMenuItem MenuHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseEditProtocol;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseEditRespirator;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseEditFitTest;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseChangeActive;
        private System.Windows.Forms.ToolStripMenuItem MenuPortaCountFitTest;
        private System.Windows.Forms.ToolStripMenuItem MenuPortaCountRealTime;
        private System.Windows.Forms.ToolStripMenuItem MenuPortaCountDailyChecks;
        private System.Windows.Forms.ToolStripMenuItem MenuReportSelectReport;
        private System.Windows.Forms.ToolStripMenuItem MenuReportSingleFitTest;
        private System.Windows.Forms.ToolStripMenuItem MenuSetupGlobalFitTestOptions;
        private System.Windows.Forms.ToolStripMenuItem MenuSetupCommunicationPorts;
        private System.Windows.Forms.ToolStripMenuItem MenuHelpHelpFileContents;
        private System.Windows.Forms.ToolStripMenuItem MenuHelpAboutFitPro;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonPeopleTable;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseEditPeople;
        public int connectFlag;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ImageList imageList_Buttons;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.ToolStripButton toolStripButtonRespTable;
        private System.Windows.Forms.ToolStripButton toolStripButtonFitTable;
        private System.Windows.Forms.ToolStripButton toolStripButtonStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonRT;
        private System.Windows.Forms.ToolStripButton toolStripButtonDaily;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelReport;
        private System.Windows.Forms.ToolStripButton toolStripButtonFTReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonOptions;
        private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonCom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
        private System.Windows.Forms.ToolStripMenuItem MenuPortaCountDailyCheckSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Timer timerPostLoad;
        private System.Windows.Forms.ToolStripButton toolStripPCVersionCheck;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseNewLink;
        private System.Windows.Forms.ToolStripMenuItem createNewLinkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeLinkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseBackup;
        private System.Windows.Forms.ToolStripMenuItem MenuDatabaseRestore;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    }
}
