/*
 * Lets the user choose records from a source database, then copy them to another database, export
 * one record type to a delimited text file, write the people, respirator and protocol tables to an
 * XML file, read such an XML file into a chosen database, or delete the chosen records from the
 * source. Five record-selector controls supply a search expression per record type, and the
 * include checkboxes decide which of them take part. OnLoad restores checkbox states from an ini
 * file, fills the database combo boxes and routes selector events to the preview grid. Copy, text
 * export, XML write and XML read each run on a background thread while a modal progress form is
 * shown. The worker reports through CopyProgress and finishes through SetThreadTaskStatus, which
 * stores the outcome in ThreadTaskMessage and ThreadTaskResult and closes the form so the UI
 * thread can display the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using TranslationConnector;
using FitTestGUI;
using FitTestSettings;
using FitTestSelectionControls;

namespace FitTestData
{
	public partial class DataRecordToolsForm : Form
	{
		/// <summary>
		/// Untranslated text for the extra combo-box entry that opens the connection dialog. OnLoad
		/// translates it and wraps it in angle brackets to build newLinkCommandText.
		/// </summary>
		private static string connectCommandString = "New Link";
		private static string deleteConfirm = "Are you sure you want to delete records?";
		private static string deleteConfirmCaption = "CONFIRM_DELETE";
		/// <summary>
		/// Translation key used as the plain copy confirmation prompt. When overwrite is on, it is
		/// also appended to the end of the overwrite warning.
		/// </summary>
		private static string dbCopyConfirm = "DB_COPY_CONFIRM";
		/// <summary>
		/// Translation key that starts every copy failure message. It is used when a database is
		/// missing and when an exception escapes CopyRecords.
		/// </summary>
		private static string dbCopyError = "DB_COPY_ERROR_2";
        /// <summary>
        /// File extensions for suggested export names. Comma gives csv. Tab gives txt. Custom falls
        /// through to textExtention, which is also txt.
        /// </summary>
        private static string csvExtention = "csv";
        private static string tabExtention = "txt";
        private static string textExtention = "txt";
		/// <summary>
		/// Mirrors checkBox1 and is restored from the ini file. When true, every change to the
		/// criteria, tabs or source reruns the database search for the preview. When false, only
		/// the preview label is replaced with a prompt to press the preview button, and the grid
		/// keeps its old rows.
		/// </summary>
		private bool autoPreviewUpdate = true;

		/// <summary>
		/// OnLoad replaces this before any combo box is filled, so each list holds the translated
		/// string. The SelectedIndexChanged handlers compare the selected item against it to
		/// recognise the command entry.
		/// </summary>
		private string newLinkCommandText = connectCommandString;
        /// <summary>
        /// Folder used to build suggested export file names. It starts as the user's documents
        /// folder and is replaced by the ini value, by the export browse dialog and by each
        /// successful text export.
        /// </summary>
        private string exportStartFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        private string lastSuggestedExportFile = string.Empty;

        /// <summary>
        /// Set on the UI thread before the XML writer thread starts and read by WriteOneDatabase.
        /// FlashDriveSourceFile plays the same role for BtnGetOneDb_Click and ReadFlashDatabase.
        /// </summary>
        private string FlashDriveDestinationFile = string.Empty;
        private string FlashDriveSourceFile = string.Empty;
        /// <summary>
        /// Shared between a worker thread and the UI thread. Each click handler resets them before
        /// starting its thread, the worker sets them through SetThreadTaskStatus, and the handler
        /// reads them after ShowDialog returns. An empty message with a true result shows no
        /// message box.
        /// </summary>
        private string ThreadTaskMessage = string.Empty;
        private bool ThreadTaskResult = true;
        /// <summary>
        /// Created in OnLoad with the same location and size as recordSelectorsTabControl, so it
        /// covers that area. It is visible only while no record type and no user configuration is
        /// included.
        /// </summary>
        Label noRecordsSelectedLabel;
		/// <summary>
		/// Taken from the current database in the constructor, so a preview can run before the user
		/// picks a source. databaseList_SelectedIndexChanged replaces it, or sets it to null when
		/// no real database is selected.
		/// </summary>
		private IFitTestDatabase sourceDB;
		private IFitTestDatabase destinationDB;
        /// <summary>
        /// Target database for XML import. It is set by CbxSelectImportDstDb_SelectedIndexChanged
        /// and is independent of destinationDB.
        /// </summary>
        private IFitTestDatabase destinationDBFlash;
        private string settingsFolder;
        /// <summary>
        /// Supplies the table names, the XML extension, the schema version and the start folders
        /// used by the XML export and import paths.
        /// </summary>
        private ExportFlashParameters exportFlash;
        private PersistentSettings programSettings;
		/// <summary>
		/// Captured from overwriteDuplicates when Copy is clicked. CopyRecords passes it to every
		/// DbTools copy call. It also decides whether an existing user configuration in the
		/// destination is replaced.
		/// </summary>
		private bool dbCopyOverwrite = false;
		/// <summary>
		/// The DbInfo behind the selected combo item. It is null when nothing or the new-link entry
		/// is selected. okToCopy compares the Name and Module of source and destination.
		/// </summary>
		private DatabaseManager.DbInfo sourceDbInfo;
		private DatabaseManager.DbInfo destinationDbInfo;
        /// <summary>
        /// A new instance is created for each background operation. CopyProgress posts status
        /// updates to it, and SetThreadTaskStatus closes it to end the modal wait.
        /// </summary>
        private ReusableProgressForm.ProgressForm ReusableProgressForm;
        private DatabaseManager.DbInfo destinationDbFlashInfo;
        /// <summary>
        /// Key/value store filled by readSettings. Current control states act as defaults, and
        /// lines from the ini file override them.
        /// </summary>
        Dictionary<string, string> settings = new Dictionary<string, string>();
        /// <summary>
        /// Each key below is written by saveSettings as a "key=value" line in this file inside
        /// settingsFolder, and read back by readSettings.
        /// </summary>
        readonly string settingsFileName = "dataRecordTools.ini";
        readonly string autoRefreshKey = "autoRefresh";
        readonly string includePeopleKey = "includePeople";
        readonly string includeProtocolsKey = "includeProtocols";
        readonly string includeMasksKey = "includeMasks";
        readonly string includeFitTestsKey = "includeFitTests";
        readonly string includeDailyChecksKey = "includeDailyChecks";
        readonly string customConfigKey = "copyCustomConfig";
        readonly string exportStartFolderKey = "exportFolder";
        /// <summary>
        /// Passed, together with culture, to DataRecordTools.CopyFittestDatasetToDstDb during XML
        /// import.
        /// </summary>
        private System.Collections.ArrayList FTrespArray = new System.Collections.ArrayList();
        private System.Collections.ArrayList FTprotArray = new System.Collections.ArrayList();
        private CultureInfo culture = new CultureInfo("en-US");

		/// <summary>
		/// Stores the settings folder, the exchange parameters and the program settings. It takes
		/// the current database as the source before the controls exist. The preview grid font can
		/// only be set after InitializeComponent has created the grid.
		/// </summary>
		public DataRecordToolsForm(string settingsFolder, ExportFlashParameters exportFlash, PersistentSettings programSettings)
		{
			this.settingsFolder = settingsFolder;
            this.exportFlash = exportFlash;
            this.programSettings = programSettings;
            this.sourceDB = DatabaseManager.GetCurrentDatabase();
			InitializeComponent();
			this.selectionPreviewGrid.Font = this.Font;
		}
		/// <summary>
		/// The designer leaves each selector's SettingsFolder null, so the real folder is assigned
		/// here, before any selector is used for a search.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.peopleRecordSelector1.SettingsFolder = settingsFolder;
			this.maskRecordSelector1.SettingsFolder = settingsFolder;
			this.protocolRecordSelector1.SettingsFolder = settingsFolder;
			this.fitTestRecordSelector1.SettingsFolder = settingsFolder;
			this.dailyCheckRecordSelector1.SettingsFolder = settingsFolder;

			// The label must exist before readSettings runs. Setting the checkboxes there fires
			// recordTypeSelection_CheckedChanged, which reaches showSelectedTabPages, and that
			// method sets the label's visibility.
			this.noRecordsSelectedLabel = new Label();
			this.noRecordsSelectedLabel.BackColor = Color.Transparent;
			this.noRecordsSelectedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.noRecordsSelectedLabel.ForeColor = System.Drawing.Color.Red;
			this.noRecordsSelectedLabel.Location = recordSelectorsTabControl.Location;
			this.noRecordsSelectedLabel.Name = "noRecordsSelectedLabel";
			this.noRecordsSelectedLabel.Size = recordSelectorsTabControl.Size;
			this.noRecordsSelectedLabel.TabIndex = 6;
			this.noRecordsSelectedLabel.Text = "No Records Selected";
			this.noRecordsSelectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.noRecordsSelectedLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Added to panelFilterControls, the same parent as the tab control. Its copied
			// Location therefore lines up with the tabs.
			this.panelFilterControls.Controls.Add(this.noRecordsSelectedLabel);

			// Global call
			this.TranslateForm();
			// The connect button label must be appended with <> after translation for presentation to user.
			this.newLinkCommandText = string.Format("<{0}...>", connectCommandString.Translate());

			// Once the text-file page is removed, sourceTabControl holds only the database page at
			// index 0 and the flash drive page at index 1. sourceTabControl_SelectedIndexChanged
			// depends on these indices.
			this.sourceTabControl.TabPages.Remove(sourceTextPage);
			// Restores the include checkboxes first, so that showSelectedTabPages builds the tabs
			// from the saved choices rather than from the designer defaults.
			this.readSettings();
			this.recordSelectorsTabControl.TabPages.Clear();
			this.recordSelectorsTabControl.BringToFront();
			// Rebuilds the tab pages from the include checkboxes in a fixed order and runs or
			// invalidates the preview.
			this.showSelectedTabPages();
			this.populateDatabaseList();
			// Selecting the current database by its display text fires
			// databaseList_SelectedIndexChanged. That handler creates sourceDB and refreshes the
			// preview. If the text is not found, the index is -1 and no source is selected.
			this.databaseList.SelectedIndex = this.databaseList.FindStringExact(DatabaseManager.CurrentDatabaseInfo.ToString());

			this.populateDestinationList();
			// The destination starts empty, so the user must pick one. Until then okToCopy is
			// false and Copy stays disabled.
			this.destinationList.SelectedIndex = -1;

			// Only preview based on search critaria changes
			this.peopleRecordSelector1.ExpressionChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			// ExpressionChanged and PresetChanged of all five selectors share one handler. Either
			// a criteria edit or a preset load reruns the preview or marks it stale.
			this.peopleRecordSelector1.PresetChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			this.maskRecordSelector1.ExpressionChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			this.maskRecordSelector1.PresetChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			this.protocolRecordSelector1.ExpressionChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			this.protocolRecordSelector1.PresetChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			this.fitTestRecordSelector1.ExpressionChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			this.fitTestRecordSelector1.PresetChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			this.dailyCheckRecordSelector1.ExpressionChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
			this.dailyCheckRecordSelector1.PresetChanged += new EventHandler<EventArgs>(this.RecordSelector1_ExpressionChanged);
		}

		/// <summary>
		/// Uses the same two-way branch as several other handlers: either search again now, or only
		/// replace the label text with a stale-results prompt.
		/// </summary>
		private void RecordSelector1_ExpressionChanged(object sender, EventArgs e)
		{
			if (this.autoPreviewUpdate)
				this.previewSelection();
			else
				this.ClearPreviewGrid();
		}

		/// <summary>
		/// Items are DbInfo objects sorted by name, followed by one string. Because the list mixes
		/// types, the selection handler uses "as DbInfo" to tell a database from the command entry.
		/// populateDestinationList fills its list the same way.
		/// </summary>
		private void populateDatabaseList()
		{
			databaseList.Items.Clear();
			DatabaseManager.DbInfo[] dbInfoArray = DataRecordTools.sortDbInfoByName();
			this.databaseList.SuspendLayout();
			databaseList.Items.AddRange(dbInfoArray);
			// Must add the "new link" text as the last item on the list / combobox.
			this.databaseList.Items.Add(this.newLinkCommandText);
			this.databaseList.ResumeLayout();
		}
		/// <summary>
		/// A real database creates sourceDB and shows InactiveSupportLabel when that database lacks
		/// an inactive flag. The new-link entry opens the connection dialog. Every path ends by
		/// refreshing the preview and the destination-side fields.
		/// </summary>
		private void databaseList_SelectedIndexChanged(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			this.copyStatusBox.Clear();
			this.sourceDbInfo = this.databaseList.SelectedItem as DatabaseManager.DbInfo;
			if (this.sourceDbInfo != null)
			{
				try
				{
					this.sourceDB = DatabaseManager.CreateDatabaseInstance(this.sourceDbInfo.Module, this.sourceDbInfo.Name);
					// The label warns that the selected source cannot store an inactive flag.
					this.InactiveSupportLabel.Visible = !this.sourceDB.SupportsInactiveFlag;
				}
				catch (IFitTestDatabaseLinkException ex)
				{
					// Use the the main failure title for all failures.  Verbose instructions are in the body.
					string bodyText = string.Format("{0}...\n\"{1}\"", "Database Link error".Translate(), ex.Message);
					MessageBox.Show(this, bodyText, "Database Link error".Translate());
					// return to before we attempted to connect
					this.sourceDB = null;
					this.sourceDbInfo = null;
					// Setting the index to -1 raises this event again. The nested call finds no
					// DbInfo and no command item, so it only clears state and hides the label.
					this.databaseList.SelectedIndex = -1;
				}
			}
			else
			{
				// Also reached while ConnectToDataSource repopulates the list. Clearing Items
				// drops the selection before the new index is set.
				this.sourceDB = null;
				this.sourceDbInfo = null;
				object o = this.databaseList.SelectedItem;
				if (o != null)
				{
					// The selected item is a string here, and object.Equals compares string
					// contents, so the translated command text matches.
					if (object.Equals(o, newLinkCommandText))
						ConnectToDataSource(true);
				}
				this.InactiveSupportLabel.Visible = false;
			}

			// With sourceDB null, previewSelection calls ClearPreview, which unchecks every
			// include checkbox. Leaving the source empty therefore also clears the record-type
			// choices.
			if (this.autoPreviewUpdate)
				this.previewSelection();
			else
				this.ClearPreviewGrid();

			// Refreshes the export radio buttons, the suggested export file name and the Copy
			// button state.
			this.updateDestinationFields();
		}
		/// <summary>
		/// Shows the connection dialog. fromSource selects which list gets the new database. If the
		/// dialog fails or is cancelled, the originating list moves to index 0, its first sorted
		/// entry.
		/// </summary>
		private void ConnectToDataSource(bool fromSource)
		{
			FitTestGUI.DatabaseConnector dbConnectDialog = new FitTestGUI.DatabaseConnector();
			DialogResult result = DialogResult.None;
			try
			{
				result = dbConnectDialog.ShowDialog();
			}
			catch (IFitTestDatabaseLinkException e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message.Translate());
				result = DialogResult.Abort;
			}
			if (result != DialogResult.OK)
			{
				if (fromSource)
					this.databaseList.SelectedIndex = 0;
				else
					this.destinationList.SelectedIndex = 0;
				return;
			}
            DatabaseManager.DbInfo newDbInfo = dbConnectDialog.SelectedDatabase;
			// Both texts are read before repopulation, because clearing Items empties the
			// selection and the Text.
			string oldDbLoc = this.databaseList.Text;
			string oldDestDbLoc = this.destinationList.Text;

			// Both lists are rebuilt from the same sorted array plus the same trailing command
			// item. An index found in one list therefore addresses the same entry in the other.
			this.populateDatabaseList();
			this.populateDestinationList();
			if (fromSource)
			{
				// Each assignment raises that list's SelectedIndexChanged, which opens the
				// database instance for the restored or new selection.
				this.databaseList.SelectedIndex = this.databaseList.FindStringExact(newDbInfo.ToString());
				this.destinationList.SelectedIndex = this.destinationList.FindStringExact(oldDestDbLoc);
			}
			else
			{
				this.databaseList.SelectedIndex = this.destinationList.FindStringExact(oldDbLoc);
				this.destinationList.SelectedIndex = this.databaseList.FindStringExact(newDbInfo.ToString());
			}
		}
		/// <summary>
		/// Shared by the five include checkboxes and CopyCustomConfiguration. After the tabs are
		/// rebuilt, a checkbox that has just been checked brings its own tab to the front.
		/// Unchecking selects no particular tab.
		/// </summary>
		private void recordTypeSelection_CheckedChanged(object sender, EventArgs e)
		{
			showSelectedTabPages();
			if (object.ReferenceEquals(sender, this.includePeopleRecords) && includePeopleRecords.Checked)
				recordSelectorsTabControl.SelectedTab = peopleTabPage;
			else if (object.ReferenceEquals(sender, this.includeMaskRecords) && includeMaskRecords.Checked)
				recordSelectorsTabControl.SelectedTab = maskTabPage;
			else if (object.ReferenceEquals(sender, this.includeProtocolRecords) && includeProtocolRecords.Checked)
				recordSelectorsTabControl.SelectedTab = protocolTabPage;
			else if (object.ReferenceEquals(sender, this.includeFitTestRecords) && includeFitTestRecords.Checked)
				recordSelectorsTabControl.SelectedTab = fitTestTabPage;
			else if (object.ReferenceEquals(sender, this.includeDailyCheckRecords) && includeDailyCheckRecords.Checked)
				recordSelectorsTabControl.SelectedTab = dailyCheckTabPage;

			this.updateDestinationFields();
            // The XML export needs the people, respirator and protocol types all included, so its
            // button state is recomputed on every checkbox change.
            this.BtnSendOneDb.Enabled = this.ReadyForFlashExport();

		}
		/// <summary>
		/// Clears the tab control and re-adds pages in a fixed order: people, respirator, protocol,
		/// fit test, daily check. The order does not depend on the order of clicks. For example,
		/// with only respirator and fit test checked, the control is visible with those two tabs.
		/// </summary>
		private void showSelectedTabPages()
		{
			// Deselecting before the pages are cleared means the tab control holds no selection
			// while the pages are rebuilt.
			this.recordSelectorsTabControl.SelectedIndex = -1;
			this.recordSelectorsTabControl.TabPages.Clear();
			this.recordSelectorsTabControl.Visible = false;
			if (this.includePeopleRecords.Checked)
			{
				recordSelectorsTabControl.TabPages.Add(this.peopleTabPage);
				this.recordSelectorsTabControl.Visible = true;
			}
			if (this.includeMaskRecords.Checked)
			{
				recordSelectorsTabControl.TabPages.Add(this.maskTabPage);
				this.recordSelectorsTabControl.Visible = true;
			}
			if (this.includeProtocolRecords.Checked)
			{
				recordSelectorsTabControl.TabPages.Add(this.protocolTabPage);
				this.recordSelectorsTabControl.Visible = true;
			}
			if (this.includeFitTestRecords.Checked)
			{
				recordSelectorsTabControl.TabPages.Add(this.fitTestTabPage);
				this.recordSelectorsTabControl.Visible = true;
			}
			if (this.includeDailyCheckRecords.Checked)
			{
				recordSelectorsTabControl.TabPages.Add(this.dailyCheckTabPage);
				this.recordSelectorsTabControl.Visible = true;
			}
			// set the covering label visible based on wether the no records selectoin state is the chosen state
			noRecordsSelectedLabel.Visible = !this.recordSelectorsTabControl.Visible && !this.CopyCustomConfiguration.Checked;
			noRecordsSelectedLabel.BringToFront();
			if (this.autoPreviewUpdate)
				this.previewSelection();
			else
				this.ClearPreviewGrid();
		}
		// Also do this when selection changes the focused page
		private void recordSelectorsTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.autoPreviewUpdate)
				this.previewSelection();
			else
				this.ClearPreviewGrid();
		}

		/// <summary>
		/// Lets the user refresh the preview by hand when autoPreviewUpdate is off.
		/// </summary>
		private void btnPreviewSelection_Click(object sender, EventArgs e)
		{
			this.previewSelection();
		}
		/// <summary>
		/// Runs a search for the record type on the front tab only and binds the first result table
		/// to the grid. It then writes a count such as "3 People records selected" to
		/// recordNameLabel. The grid is unbound first, so a stale result disappears even when no
		/// tab is shown.
		/// </summary>
		private void previewSelection()
		{
			// With no source, ClearPreview also unchecks all include checkboxes, and each uncheck
			// re-enters showSelectedTabPages.
			if (this.sourceDB == null)
			{
				this.ClearPreview();
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			RecordSelectorControl rsc;
			SearchExpression tempExpress;
			string[] tempProper;
			DataSet dbDataSet = null;
			int rowCount = 0;
			bool searchSuccess = true;

			selectionPreviewGrid.DataSource = dbDataSet;
			if (!recordSelectorsTabControl.Visible || recordSelectorsTabControl.SelectedTab == null)
			{
				if (!CopyCustomConfiguration.Checked)
					this.recordNameLabel.Text = DataRecordTools.getString("No records selected");
				else
					this.recordNameLabel.Text = DataRecordTools.getString("User configuration selected");
				return;
			}

			string recordName = string.Empty;
			// The case labels must match the page Name values set in the designer. A renamed page
			// falls into default and returns with the icon, label and empty grid unchanged.
			switch (recordSelectorsTabControl.SelectedTab.Name)
			{
				case "peopleTabPage":
					rsc = peopleRecordSelector1;
					// Each branch asks its selector for a search expression and display columns,
					// then runs the matching search on sourceDB. The icon index follows the order
					// of recordIconList keys: people 0, respirator 1, protocol 2, fit test 3,
					// daily check 4.
					rsc.GetSearchExpressionAndDisplayColumns(out tempExpress, out tempProper);
					searchSuccess = this.sourceDB.SearchPeople(tempExpress, out dbDataSet, tempProper, null);
					recordName = DataRecordTools.getString("People record");
					this.recordTypeIcon.Image = recordIconList.Images[0];
					break;
				case "maskTabPage":
					rsc = maskRecordSelector1;
					rsc.GetSearchExpressionAndDisplayColumns(out tempExpress, out tempProper);
					searchSuccess = this.sourceDB.SearchMask(tempExpress, out dbDataSet, tempProper, null);
					recordName = DataRecordTools.getString("Respirator record");
					this.recordTypeIcon.Image = recordIconList.Images[1];
					break;
				case "protocolTabPage":
					rsc = protocolRecordSelector1;
					rsc.GetSearchExpressionAndDisplayColumns(out tempExpress, out tempProper);
					searchSuccess = this.sourceDB.SearchProtocol(tempExpress, out dbDataSet, tempProper, null);
					recordName = DataRecordTools.getString("Protocol record");
					this.recordTypeIcon.Image = recordIconList.Images[2];
					break;
				case "fitTestTabPage":
					rsc = fitTestRecordSelector1;
					rsc.GetSearchExpressionAndDisplayColumns(out tempExpress, out tempProper);
					searchSuccess = this.sourceDB.SearchFitTestData(tempExpress, out dbDataSet, tempProper, null);
					recordName = DataRecordTools.getString("Fit test record");
					this.recordTypeIcon.Image = recordIconList.Images[3];
					break;
				case "dailyCheckTabPage":
					rsc = dailyCheckRecordSelector1;
					rsc.GetSearchExpressionAndDisplayColumns(out tempExpress, out tempProper);
					searchSuccess = this.sourceDB.SearchDailyCheck(tempExpress, out dbDataSet, tempProper, null);
					recordName = DataRecordTools.getString("Daily Check record");
					this.recordTypeIcon.Image = recordIconList.Images[4];
					break;
				default:
					return;
			}

			if (searchSuccess)
			{
				// A successful search with no tables leaves rowCount at 0, and the label then
				// reports zero records.
				if (dbDataSet.Tables.Count > 0)
				{
					DataTable dt = dbDataSet.Tables[0];

					// Read before the padding column is added, so colCount is also the new
					// column's index. For example, a search returning 4 columns (indices 0–3) puts
					// the filler at index 4, and Fill makes it take the remaining grid width.
					int colCount = dt.Columns.Count;
					rowCount = dt.Rows.Count;

					// Add a column for the padding
					dt.Columns.Add(" ");
					selectionPreviewGrid.DataSource = dt;

					// Make first column small
					selectionPreviewGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

					// Make filler column 'invisible'
					selectionPreviewGrid.Columns[colCount].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					selectionPreviewGrid.Columns[colCount].ReadOnly = true;
					selectionPreviewGrid.Columns[colCount].DefaultCellStyle.Font = this.Font;
					selectionPreviewGrid.Columns[colCount].SortMode = DataGridViewColumnSortMode.NotSortable;

                    // Display order is reset to the order in which columns were created. Column
                    // names found in the selector's PropertyNameMap get its header text. The
                    // filler column, named " ", keeps its blank header unless the map contains
                    // that key.
                    int i = 0;
                    foreach (DataGridViewColumn c in selectionPreviewGrid.Columns)
                    {
                        c.DisplayIndex = i++;
                        string mapString;
                        if (rsc.PropertyNameMap.TryGetValue(c.Name, out mapString))
                        {
                            c.HeaderText = mapString;
                        }
                    }
				}
				// The "s" is added only when rowCount exceeds 1. 5 gives "5 … records selected", 1
				// gives "1 … record selected", and 0 also gives the singular form.
				this.recordNameLabel.Text = string.Format("{0} {1}{2} selected", rowCount, recordName, rowCount > 1 ? "s" : "");
			}
			else
				this.recordNameLabel.Text = "SEARCH_EXPRESSION_ERROR".Translate();
		}
		/// <summary>
		/// Changes only the label. The grid keeps showing the last search result until the next
		/// preview.
		/// </summary>
		private void ClearPreviewGrid()
		{
			this.recordNameLabel.Text = "Search criteria has changed.  Click preview button to update search results".Translate();
		}
		/// <summary>
		/// Unbinds the grid and unchecks every include checkbox. Each change raises
		/// recordTypeSelection_CheckedChanged, which rebuilds the tabs.
		/// </summary>
		private void ClearPreview()
		{
			this.selectionPreviewGrid.DataSource = null;
			this.includeDailyCheckRecords.Checked = false;
			this.includeFitTestRecords.Checked = false;
			this.includeMaskRecords.Checked = false;
			this.includePeopleRecords.Checked = false;
			this.includeProtocolRecords.Checked = false;
		}
		/// <summary>
		/// Must produce the same items in the same order as populateDatabaseList, because
		/// ConnectToDataSource reuses an index from one list in the other.
		/// </summary>
		private void populateDestinationList()
		{
			destinationList.Items.Clear();
            DatabaseManager.DbInfo[] dbInfoArray = DataRecordTools.sortDbInfoByName();
			this.destinationList.SuspendLayout();
			destinationList.Items.AddRange(dbInfoArray);
			// Must add the "new link" text as the last item on the list / combobox.
			this.destinationList.Items.Add(this.newLinkCommandText);
			this.destinationList.ResumeLayout();
		}

		/// <summary>
		/// Works like the source handler but sets destinationDB. It shows no wait cursor and runs
		/// no preview. The new-link entry opens the connection dialog with fromSource false. Copy
		/// is re-evaluated at the end.
		/// </summary>
		private void destinationList_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.copyStatusBox.Clear();
			this.destinationDbInfo = this.destinationList.SelectedItem as DatabaseManager.DbInfo;
			if (this.destinationDbInfo != null)
			{
				try
				{
					this.destinationDB = DatabaseManager.CreateDatabaseInstance(this.destinationDbInfo.Module, this.destinationDbInfo.Name);
				}
				catch (IFitTestDatabaseLinkException ex)
				{
					this.destinationDbInfo = null;
					this.destinationDB = null;
					// Use the the main failure title for all failures.  Verbose instructions are in the body.
					string bodyText = string.Format("{0}...\n\"{1}\"", "Database Link error".Translate(), ex.Message);
					System.Windows.Forms.MessageBox.Show(this, bodyText, "Database Link error".Translate());
					// Return to the blank page
					this.destinationList.SelectedIndex = -1;

				}
			}
			else
			{
				this.destinationDbInfo = null;
				this.destinationDB = null;
				// If it's not a regular dataSource they selected, maybe it's the command button FindStringExact
				object o = this.destinationList.SelectedItem;
				if (o != null)
				{
					if (object.Equals(o, newLinkCommandText))
					{
						this.ConnectToDataSource(false);
					}
				}
			}

			this.BtnCopy.Enabled = this.okToCopy();
		}

		/// <summary>
		/// True only when both databases are open and they differ in Name or Module. For example,
		/// the same name under a different module is allowed, while the same name and module is
		/// refused.
		/// </summary>
		private bool okToCopy()
		{
			return this.destinationDB != null && this.sourceDB != null
				&& this.destinationDbInfo != null && this.sourceDbInfo != null
				&& (this.destinationDbInfo.Name != this.sourceDbInfo.Name || this.destinationDbInfo.Module != sourceDbInfo.Module);
		}
		private void updateDestinationFields()
		{
			this.manageExportRadioButtons();
			this.suggestExportFileName();
			this.BtnCopy.Enabled = this.okToCopy();
		}

		/// <summary>
		/// Enables an export radio button only when its record type is included. It then checks the
		/// first enabled button in recordTypeGroup.Controls and enables Export. If none is enabled,
		/// Export stays disabled.
		/// </summary>
		private void manageExportRadioButtons()
		{
			// Turn on/off acording to condition
			this.radioExportPeople.Enabled = this.includePeopleRecords.Checked;
			this.radioExportMask.Enabled = this.includeMaskRecords.Checked;
			this.radioExportProtocol.Enabled = this.includeProtocolRecords.Checked;
			this.radioExportFitTest.Enabled = this.includeFitTestRecords.Checked;
			this.radioExportDailyCheck.Enabled = this.includeDailyCheckRecords.Checked;

			// Reset any error or export state
			this.BtnExport.Enabled = false;

			// Make sure a valid selection is made
			foreach (RadioButton p in this.recordTypeGroup.Controls)
			{
				if (p.Enabled)
				{
					this.BtnExport.Enabled = p.Checked = true;
					break;
				}
			}
		}

		/// <summary>
		/// Suggests an export file in the export folder, named from the selected
		/// database name, the record type and the delimiter's file extension.
		/// </summary>
		private void suggestExportFileName()
		{
			// For example, database name "Main" with people and comma selected gives
			// exportStartFolder\Main_People.csv, assuming getString returns "People". The
			// suggestion replaces whatever the user typed. Without a source database, the field is
			// left unchanged.
			if (this.sourceDB != null)
			{
                string defaultPath = Path.Combine(this.exportStartFolder, string.Format("{0}_{1}.{2}", this.sourceDB.DatabaseName, this.selectedExportRecordType(), this.suggestedExportFileExtention()));
                // Now save and display
                this.lastSuggestedExportFile = this.exportFilePathField.Text = defaultPath;
			}
		}
		/// <summary>
		/// Spaces become underscores, so a record type of "Fit test" gives "Fit_test". If no radio
		/// button is checked, the result is empty and the suggested name becomes
		/// "&lt;db&gt;_.&lt;ext&gt;".
		/// </summary>
		private string selectedExportRecordType()
		{
			string returnValue = string.Empty;
			if (this.radioExportPeople.Checked) returnValue = DataRecordTools.getString("People").Replace(' ', '_');
			else if (this.radioExportMask.Checked) returnValue = DataRecordTools.getString("Respirator").Replace(' ', '_');
			else if (this.radioExportProtocol.Checked) returnValue = DataRecordTools.getString("PROTOCOL").Replace(' ', '_');
			else if (this.radioExportFitTest.Checked) returnValue = DataRecordTools.getString("Fit test").Replace(' ', '_');
			else if (this.radioExportDailyCheck.Checked) returnValue = DataRecordTools.getString("Daily Check").Replace(' ', '_');
			return returnValue;
		}
		/// <summary>
		/// Defaults to textExtention, so a custom delimiter also suggests a txt file.
		/// </summary>
		private string suggestedExportFileExtention()
		{
			string returnValue = textExtention;
			if (this.radioCommaDelimited.Checked) returnValue = csvExtention;
			else if (this.radioTabDelimited.Checked) returnValue = tabExtention;
			return returnValue;
		}
		/// <summary>
		/// Exit button event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnExit_Click(object sender, EventArgs e)
		{
            // The designer hides the form's control box, so this button is the form's own close
            // path, and settings are saved before closing.
            saveSettings();
			this.Close();
		}

		/// <summary>
		/// CopyButton button event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CopyButton_Click(object sender, EventArgs e)
		{
			// Record overwrite selection once to avoid more complexity in multithreading
			this.dbCopyOverwrite = this.overwriteDuplicates.Checked;
			// The overwrite case gets a warning-icon prompt that names the overwrite option.
			// Either prompt cancels the copy on any answer other than Yes.
			if (this.dbCopyOverwrite)
			{
				string warnMessage = string.Format("\"{0}\" {1}. {2}", "OVERWRITE_DUPLICATE_RECORDS".Translate(), ("IS_CURRENTLY_SELECTED").Translate(), dbCopyConfirm.Translate());
				if (MessageBox.Show(this, warnMessage, "Confirm".Translate(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
					return;
			}
			else
			{
				if (MessageBox.Show(this, dbCopyConfirm.Translate(), "Confirm".Translate(), MessageBoxButtons.YesNo) != DialogResult.Yes)
					return;
			}
            // Called from the main thread, so results are ready before showing the form as modal
            ThreadTaskMessage = string.Empty;
            ThreadTaskResult = true;
            // The progress form is created on the UI thread, so the worker must not touch it
            // directly. CopyProgress and SetThreadTaskStatus marshal their calls onto the UI
            // thread.
            ReusableProgressForm = new ReusableProgressForm.ProgressForm();
            this.ReusableProgressForm.Text = "COPY_STATUS".Translate();
            this.ReusableProgressForm.Status = "PLEASE_WAIT".Translate();
	
			// A background thread does not keep the process alive on exit. The thread starts
			// before ShowDialog, and ShowDialog then blocks this handler until SetThreadTaskStatus
			// closes the form.
			Thread copyThread = new Thread(new ThreadStart(this.CopyRecords)) { IsBackground = true };
			copyThread.Start();

            ReusableProgressForm.ShowDialog();
            // The worker's message is passed through Translate again before display. A success
            // with an empty message shows nothing, and any failure shows an error box.
            if ((ThreadTaskMessage != string.Empty) && (ThreadTaskResult))
            {
                MessageBox.Show(this, ThreadTaskMessage.Translate(), "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!ThreadTaskResult)
            {
                MessageBox.Show(this, ThreadTaskMessage.Translate(), "ERROR".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
		/// <summary>
		/// Updates the progress form, called by the worker thread
		/// </summary>
		private void CopyProgress(string text, int percentDone)
		{
            // Updates are dropped until the progress form has a window handle. BeginInvoke queues
            // the change on the UI thread without blocking the worker. A negative percent switches
            // to marquee style with plain text. For example, ("PEOPLE_RECORDS", 40) shows the
            // translated text followed by " 40%".
            if (ReusableProgressForm.IsHandleCreated)
            {
                ReusableProgressForm.BeginInvoke((Action)(() =>
                    {
                        if (percentDone < 0)
                        {
                            this.ReusableProgressForm.MarqueeStyle = true;
                            this.ReusableProgressForm.Status = text.Translate();
                        }
                        else
                        {
                            this.ReusableProgressForm.MarqueeStyle = false;
                            this.ReusableProgressForm.Percent = percentDone;
                            this.ReusableProgressForm.Status = $"{text.Translate()} {percentDone}%";
                        }
                    })
                );
            }
		}
		/// <summary>
		/// Runs on the copy thread. It copies each included record type in a fixed order and
		/// appends one line of statistics per type, then optionally copies the user label
		/// configuration. The finally block reports the result on every path, including the early
		/// return and exceptions.
		/// </summary>
		private void CopyRecords()
		{
			StringBuilder resultMessage = new StringBuilder();
			// Holds the overwrite choice. It is passed to each DbTools copy and also controls
			// replacement of an existing user configuration.
			bool copiedOK = this.dbCopyOverwrite;
            bool success = true;
			// This one-second pause gives the UI thread time to open the progress dialog.
			// CopyProgress drops any update sent before its handle exists.
			Thread.Sleep(1000);
			try
			{
				// This return still runs the finally block, so the progress form closes and the
				// error is reported.
				if (this.sourceDB == null || this.destinationDB == null)
				{
					success = false;
					resultMessage.Clear();
					resultMessage.Append(dbCopyError.Translate());
					return;
				}

				DbToolsProgressDelegate recordProgressReportDelegate = new DbToolsProgressDelegate(this.CopyProgress);
				Cursor.Current = Cursors.WaitCursor;
				SearchExpression sx;
				string[] strings;
				// Copy specified table records
				if (includePeopleRecords.Checked && peopleRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				{
					DbTools.RecordCopyStats stats = DbTools.CopyPeopleRecords(sourceDB, destinationDB, sx, copiedOK, recordProgressReportDelegate);
					resultMessage.AppendLine(DataRecordTools.RecordCopyStatsToText("PEOPLE_RECORDS".Translate(), stats));
				}
				if (includeMaskRecords.Checked && maskRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				{
					DbTools.RecordCopyStats stats = DbTools.CopyMaskRecords(sourceDB, destinationDB, sx, copiedOK, new DbToolsProgressDelegate(CopyProgress));
					resultMessage.AppendLine(DataRecordTools.RecordCopyStatsToText("RESPIRATOR_RECORDS".Translate(), stats));
				}
				if (includeProtocolRecords.Checked && protocolRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				{
					DbTools.RecordCopyStats stats = DbTools.CopyProtocolRecords(sourceDB, destinationDB, sx, copiedOK, new DbToolsProgressDelegate(CopyProgress));
					resultMessage.AppendLine(DataRecordTools.RecordCopyStatsToText("PROTOCOL_RECORDS".Translate(), stats));
                }
				if (includeFitTestRecords.Checked && fitTestRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				{
					DbTools.RecordCopyStats stats = DbTools.CopyFitTestRecords(sourceDB, destinationDB, sx, copiedOK, new DbToolsProgressDelegate(CopyProgress));
					resultMessage.AppendLine(DataRecordTools.RecordCopyStatsToText("FIT_TEST_RECORDS".Translate(), stats));
				}
				if (includeDailyCheckRecords.Checked && dailyCheckRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				{
					DbTools.RecordCopyStats stats = DbTools.CopyDailyCheckRecords(sourceDB, destinationDB, sx, copiedOK, new DbToolsProgressDelegate(CopyProgress));
					resultMessage.AppendLine(DataRecordTools.RecordCopyStatsToText("DAILY_CHECK_RECORDS".Translate(), stats));
				}
                // Appends one line shaped "-<label>: <result>". The result is copied, failed to
                // save, or duplicates skipped.
                if (this.CopyCustomConfiguration.Checked)
                {
                    CopyProgress("FrmUserConfig".Translate(), 1);
                    resultMessage.Append(string.Format("-{0}: ", "FrmUserConfig".Translate()));
                    CustomFieldRecord srcLabelRecord = null;
                    bool copyRecords = true;
                    // The out variable first receives the destination's configuration. The copy is
                    // skipped when that configuration already has data and overwrite is off.
                    // Otherwise the same variable is refilled from the source and written to the
                    // destination.
                    if (this.destinationDB.GetCustomLabelConfig(out srcLabelRecord) && srcLabelRecord.HasData && !copiedOK)
                    {
                        copyRecords = false;
                    }
                    if (copyRecords)
                    {
                        if (this.sourceDB.GetCustomLabelConfig(out srcLabelRecord) && this.destinationDB.SetCustomLabelConfig(srcLabelRecord))
                        {
                            resultMessage.Append("RECORDS_COPIED".Translate());
                        }
                        else
                        {
                            resultMessage.Append("MBX_FAILED_TO_SAVE".Translate());
                        }
                    }
                    else
                    {
                        resultMessage.Append("DUPLICATES_SKIPPED".Translate());
                    }
                    CopyProgress("FrmUserConfig".Translate(), 100);
                    resultMessage.AppendLine();
                }
			}
			catch (Exception e)
			{
                // An exception discards the statistics gathered so far and leaves a single error
                // line.
                resultMessage.Clear();
                resultMessage.AppendFormat("{0}: {1}", dbCopyError.Translate(), e.Message);
				success = false;
			}
			finally
			{
                SetThreadTaskStatus(resultMessage.ToString(), success);
			}
		}
		/// <summary>
		/// DeleteButton button event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			if ( this.sourceDB == null)
				return;
			if (MessageBox.Show("DELETE_WARNING".Translate(), "WARNING_NORMAL".Translate(), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
				return;

			if (MessageBox.Show("CONFIRM_DELETE".Translate(), "CONFIRM_DELETE".Translate(), MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			Cursor.Current = Cursors.WaitCursor;
			SearchExpression sx;
			string[] strings;
			// Delete specified table records
			if (includePeopleRecords.Checked && peopleRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				sourceDB.DeletePersonRecords(sx);
			if (includeMaskRecords.Checked && maskRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				sourceDB.DeleteMaskRecords(sx);
			if (includeProtocolRecords.Checked && protocolRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				sourceDB.DeleteProtocolRecords(sx);
			if (includeFitTestRecords.Checked && fitTestRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				sourceDB.DeleteFitTestRecords(sx);
			if (includeDailyCheckRecords.Checked && this.dailyCheckRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
				sourceDB.DeleteDailyCheckRecords(sx);

			if (this.autoPreviewUpdate)
				this.previewSelection();
			else
				this.ClearPreviewGrid();
		}

		private void button4_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			DatabaseTest dbTest = new DatabaseTest(sourceDB);
			if (dbTest.RunTest())
			{
				MessageBox.Show("All Tests Passed.");
				return;
			}
			MessageBox.Show(dbTest.ErrorReport);
		}

		private void button5_Click(object sender, EventArgs e)
		{
			DataSet ds;
			sourceDB.SearchPeople(new SearchExpression("LastName", SearchCriteria.Comparer.EqualTo, "!@#$%"), out ds, null, null);
			StringWriter sw = new StringWriter();
			ds.Tables[0].WriteXml(sw, XmlWriteMode.WriteSchema);
			sw.ToString();
		}

		private void BtnDataSourceBrowse_Click(object sender, EventArgs e)
		{

        }

		/// <summary>
		/// Seeds the save dialog from the path field. A path Path cannot parse throws
		/// ArgumentException or PathTooLongException, which are ignored, so the dialog keeps its
		/// previous folder and name.
		/// </summary>
		private void BtnExportBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				exportSaveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.exportFilePathField.Text);
				exportSaveFileDialog.FileName = System.IO.Path.GetFileName(this.exportFilePathField.Text);
			}
			catch (ArgumentException)
			{
			}
			catch (PathTooLongException)
			{
			}

			if (this.exportSaveFileDialog.ShowDialog() == DialogResult.Cancel)
				return;

			// A chosen file becomes the field text and its folder becomes exportStartFolder, which
			// later suggestions use.
			this.exportFilePathField.Text = this.exportSaveFileDialog.FileName;
            this.exportStartFolder = System.IO.Path.GetDirectoryName(this.exportFilePathField.Text);
		}

		private void BtnExport_Click(object sender, EventArgs e)
		{
			// Make a copy so that it can't be borked mid-operation
			string tempPath = this.ExportPath;
			// The save dialog has already confirmed the file, but a typed path has not, so an
			// existing file is confirmed here before the export thread starts.
			if (System.IO.File.Exists(tempPath))
			{
				if (MessageBox.Show(this, "DST_FILE_EXISTS_OVERWRITE".Translate(), "Confirm".Translate(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return;
			}

            // Called from the main thread, so results are ready before showing the modal progressbar
            ThreadTaskMessage = string.Empty;
            ThreadTaskResult = true;
            ReusableProgressForm = new ReusableProgressForm.ProgressForm();
            this.ReusableProgressForm.Text = "COPY_STATUS".Translate();
            this.ReusableProgressForm.Status = "PLEASE_WAIT".Translate();

            Thread exportThread = new Thread(new ThreadStart(this.ExportRecords)) { IsBackground = true };
			exportThread.Start();

            ReusableProgressForm.ShowDialog();
            if ((ThreadTaskMessage != string.Empty) && (ThreadTaskResult))
            {
                MessageBox.Show(this, ThreadTaskMessage.Translate(), "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!ThreadTaskResult)
            {
                MessageBox.Show(this, ThreadTaskMessage.Translate(), "ERROR".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Only set the global path if it worked
            if (ThreadTaskResult)
            {
                this.exportStartFolder = Path.GetDirectoryName(tempPath); ;
            }
		}
		/// <summary>
		/// Returnes what's in the box missing or not, not guaranteed to be a vlaid path or file name
		/// </summary>
		private string ExportPath { get { return this.exportFilePathField.Text; } }

		/// <summary>
		/// Runs on the export thread. It reads the encoding, the delimiter and one checked record
		/// type, then calls the matching DbTools export with the current path field. The outcome is
		/// reported through SetThreadTaskStatus.
		/// </summary>
		private void ExportRecords()
		{
            bool success = true;
			Cursor.Current = Cursors.WaitCursor;
			string statusMessage = string.Empty;
			// A missing source database and an empty path produce the same failure message.
			if (this.sourceDB != null && !string.IsNullOrEmpty(this.ExportPath))
			{
				try
				{
					System.Text.Encoding textEncoding;
					if (this.radioEncodingUTF8.Checked) textEncoding = Encoding.UTF8;
					else textEncoding = Encoding.ASCII;

					// Tab is the starting value. The designer limits the custom field to one
					// character, so for example "|" gives '|'.
					char delimiter = '\t';
					if (this.radioCommaDelimited.Checked) delimiter = ',';
					else if (this.radioTabDelimited.Checked) delimiter = '\t';
					else if (this.radioCustomDelimited.Checked)
					{
						// If deleting the text box sets a zero length string we still need an exception
						if (this.delimiterField.Text.Length > 0)
							delimiter = this.delimiterField.Text[0];
						else
							throw new Exception("Select delimiting character".Translate());
					}

					// Only the first checked radio branch whose selector yields an expression
					// runs. manageExportRadioButtons keeps exactly one enabled button checked.
					string[] strings;
					SearchExpression sx;
					DbToolsProgressDelegate recordProgressReportDelegate = new DbToolsProgressDelegate(CopyProgress);
					// Export specified table records
					if (this.radioExportPeople.Checked && peopleRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
					{
						if (!DbTools.ExportPeopleRecords(sourceDB, this.ExportPath, sx, delimiter, textEncoding, out statusMessage, recordProgressReportDelegate, false))
							success = false;
					}
					else if (this.radioExportMask.Checked && maskRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
					{
						if (!DbTools.ExportMaskRecords(sourceDB, this.ExportPath, sx, delimiter, textEncoding, out statusMessage, recordProgressReportDelegate, false))
							success = false;
					}
					else if (this.radioExportProtocol.Checked && protocolRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
					{
						if (!DbTools.ExportProtocolRecords(sourceDB, this.ExportPath, sx, delimiter, textEncoding, out statusMessage, recordProgressReportDelegate, false))
							success = false;
					}
					else if (this.radioExportFitTest.Checked && fitTestRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
					{
						// Fit test export passes the date format ID YyyyMmDd.
						if (!DbTools.ExportFitTestRecords(DbTools.FitTestExportDateFormatID.YyyyMmDd, sourceDB, this.ExportPath, sx, delimiter, textEncoding, out statusMessage, recordProgressReportDelegate, false))
							success = false;
					}
					else if (this.radioExportDailyCheck.Checked && this.dailyCheckRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
					{
						if (!DbTools.ExportDailyCheckRecords(sourceDB, this.ExportPath, sx, delimiter, textEncoding, out statusMessage, recordProgressReportDelegate, false))
							success = false;
					}
				}
				catch (Exception ex)
				{
                    success = false;
                    statusMessage = ex.Message;
				}
			}
			else
			{
                success = false;
				statusMessage = "No Database selected".Translate();
			}
			// Tell the user what happened
            if (success)
            {
                string successMessage = string.Format("{0} {1}", "DB_EXCHANGE_EXPORT_SUCCESS".Translate(), this.ExportPath);
                SetThreadTaskStatus(successMessage, true);
            }
            else
            {
                SetThreadTaskStatus(string.Format("{0}: {1}", "DB_EXCHANGE_EXPORT_FAILURE".Translate(), statusMessage), false);
            }

		}

		private void radioCustomDelimited_CheckedChanged(object sender, EventArgs e)
		{
			this.delimiterField.Enabled = this.radioCustomDelimited.Checked;
		}

		private void radioExportType_CheckedChanged(object sender, EventArgs e)
		{
			this.updateDestinationFields();
		}

		/// <summary>
		/// Wired to all five export radio buttons, so the suggested file name follows the chosen
		/// record type.
		/// </summary>
		private void radioExportPeople_CheckedChanged(object sender, EventArgs e)
		{
			this.suggestExportFileName();
		}

		/// <summary>
		/// Wired to all three delimiter buttons. It updates the suggested extension and enables the
		/// custom character field only for Custom.
		/// </summary>
		private void radioDelimiterSelect_CheckedChanged(object sender, EventArgs e)
		{
			this.suggestExportFileName();
			this.delimiterField.Enabled = this.radioCustomDelimited.Checked;
		}

		private void btnDestinationLink_Click(object sender, EventArgs e)
		{
			this.ConnectToDataSource(false);
			if (this.autoPreviewUpdate)
				this.previewSelection();
			this.updateDestinationFields();
		}

		private void btnSourceLink_Click(object sender, EventArgs e)
		{
			this.ConnectToDataSource(true);
			if (this.autoPreviewUpdate)
				this.previewSelection();
			else
				this.ClearPreviewGrid();
			this.updateDestinationFields();
		}

        /// <summary>
        /// Chooses the XML destination file. File names on a fixed list of report names are refused
        /// in any folder, using a case-insensitive name comparison, with an explanatory dialog.
        /// OverwritePrompt is off because FpcDbExh_BtnSendOneDb_Click asks about existing files
        /// itself.
        /// </summary>
        private void BtnFlashDriveBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog xmldialog = new SaveFileDialog();
            if (this.exportFlash.FlashDriveDstFolder != string.Empty)
            {
                xmldialog.InitialDirectory = this.exportFlash.FlashDriveDstFolder;
            }
            else
            {
                xmldialog.InitialDirectory = Environment.CurrentDirectory;
            }
            xmldialog.DefaultExt = "xml";
            xmldialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            xmldialog.FilterIndex = 1;
            xmldialog.RestoreDirectory = true;
            xmldialog.OverwritePrompt = false;
            if (xmldialog.ShowDialog() == DialogResult.OK)
            {
                if (xmldialog.FileName == string.Empty)
                {
                    return;
                }
                string filechoice = xmldialog.FileName;
                FileInfo xmlfileinfo = new FileInfo(filechoice);
                string xmlfilename = xmlfileinfo.Name;
                if (
                    (string.Compare(xmlfilename, "DailyChecksReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "FittestCard.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "MRFittestCard.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "FittestReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "NextDueReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "PastDueReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "PeopleReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "RespiratorReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "FitPro3Report.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "FitPro.xml", true) == 0)
                    )
                {
                    FrmXMLFileNameMsg xmldlg = new FrmXMLFileNameMsg();
                    xmldlg.ShowDialog();
                    this.BtnSendOneDb.Enabled = this.ReadyForFlashExport();
                    return;
                }
                // The chosen path moves to the top of the list without duplicates and becomes the
                // selection. Every exit path re-evaluates the export button.
                if (this.CbxSelectFlashDriveDstXML.Items.Contains(xmldialog.FileName))
                {
                    this.CbxSelectFlashDriveDstXML.Items.Remove(xmldialog.FileName);
                }
                this.CbxSelectFlashDriveDstXML.Items.Insert(0, xmldialog.FileName);
                this.CbxSelectFlashDriveDstXML.SelectedIndex = 0;
                this.BtnSendOneDb.Enabled = this.ReadyForFlashExport();
                return;
            }
            this.BtnSendOneDb.Enabled = this.ReadyForFlashExport();
        }
        /// <summary>
        /// Requires at least one destination entry and all of people, respirator and protocol to be
        /// included. WriteOneDatabase fails if any of those three tables comes back null.
        /// </summary>
        private bool ReadyForFlashExport()
        {
            return
                (this.CbxSelectFlashDriveDstXML.Items.Count > 0) &&
                (this.includePeopleRecords.Checked) &&
                (this.includeMaskRecords.Checked) &&
                (this.includeProtocolRecords.Checked);
        }
        private void FpcDbExh_BtnSendOneDb_Click(object sender, EventArgs e)
        {
            CultureInfo culture = new CultureInfo("en-US");
            string filenametext = this.CbxSelectFlashDriveDstXML.Text;
            FileInfo tempInfo = new FileInfo(filenametext);
            // The extension is appended only when it appears nowhere in the text. For example,
            // "D:\data" becomes "D:\data" plus the extension, while a path that already contains
            // it anywhere is left as is.
            int filedotlocation = filenametext.LastIndexOf(this.exportFlash.XmlExtension);
            if (filedotlocation == -1)
            {
                filenametext += this.exportFlash.XmlExtension;
                this.CbxSelectFlashDriveDstXML.Text = filenametext;
            }
            this.FlashDriveDestinationFile = this.CbxSelectFlashDriveDstXML.Text;
            string destinationdirectory = Path.GetDirectoryName(this.FlashDriveDestinationFile);
            // The target folder must already exist. Otherwise a translated message is shown and
            // nothing is written.
            if (!Directory.Exists(destinationdirectory))
            {
                MessageBox.Show("UDX_609".Translate(), "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            FileInfo fileinfo = new FileInfo(this.FlashDriveDestinationFile);
            // On Yes, execution continues. The StreamWriter opened in WriteOneDatabase replaces
            // the old file contents.
            if (fileinfo.Exists)
            {
                if (MessageBox.Show("DST_FILE_EXISTS_OVERWRITE".Translate(), "MBX_CONFIRM".Translate(),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    this.FlashDriveDestinationFile.Remove(0);
                }
                else
                {
                    return;
                }
            }
            // Counts the people matching the current selector and asks for confirmation when there
            // are more than 420. A No answer aborts before any file is opened.
            int countPeopleTableEntries = this.CountSelectedPeopleTableEntries();
            if (countPeopleTableEntries > 420)
            {
                    DialogResult dialogResult = DialogResult.OK;
                    dialogResult = MessageBox.Show("FLASH_EXPORT_WARNING".Translate(), "FitPro+", MessageBoxButtons.YesNo);
                    if (dialogResult != DialogResult.Yes)
                    {
                        return;
                    }
            }
            // Called from the main thread, so results are ready before showing the modal progressbar
            ThreadTaskMessage = string.Empty;
            ThreadTaskResult = true;
            ReusableProgressForm = new ReusableProgressForm.ProgressForm();
            this.ReusableProgressForm.Text = "COPY_STATUS".Translate();
            this.ReusableProgressForm.Status = "PLEASE_WAIT".Translate();
            
            Thread writeOneDatabaseThread = new Thread(new ThreadStart(this.WriteOneDatabase)) { IsBackground = true };
            writeOneDatabaseThread.Start();
            
            ReusableProgressForm.ShowDialog();
            if ((ThreadTaskMessage != string.Empty) && (ThreadTaskResult))
            {
                MessageBox.Show(this, ThreadTaskMessage.Translate(), "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!ThreadTaskResult)
            {
                MessageBox.Show(this, ThreadTaskMessage.Translate(), "ERROR".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets the worker thread signal the end of its work
        /// </summary>
        private void SetThreadTaskStatus(string message, bool success)
        {
            ThreadTaskMessage = message;
            ThreadTaskResult = success;
			// Cross-thread call, must not call Close() directly.
            this.Invoke((Action)(() => ReusableProgressForm.Close()));
        }
		
        /// <summary>
        /// Runs on the XML export thread. It builds a DataSet named from the schema version
        /// containing the people, respirator and protocol tables in that order. The DataSet is
        /// written with its schema, followed by an XML comment holding the destination path. A null
        /// table closes the writer and reports failure.
        /// </summary>
        private void WriteOneDatabase()
        {
            string toolstext = string.Empty;
            string separator = string.Empty;
            ThreadTaskMessage = string.Empty;
            ThreadTaskResult = true;
            CultureInfo culture = new CultureInfo("en-US");
            Cursor WaitCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The writer is opened before the tables are built, so each failure path below closes
            // it explicitly.
            StreamWriter flashstreamwriter = new StreamWriter(FlashDriveDestinationFile);
            string schemaVersion = "FitPro_" + exportFlash.DbSchemaVersion;
            DataSet exportSet = new DataSet(schemaVersion);
            try
            {
                string temptablename = this.exportFlash.PeopleTable;
                ProgressBarDelegate recordProgressReportDelegate = new ProgressBarDelegate(CopyProgress);
                int peoplerecordcount = 0;
                // The new table is only a placeholder. The out parameter replaces it with the
                // table GetPeopleTable builds, or with null.
                DataTable peopletable = new DataTable(temptablename);
                this.GetPeopleTable(out peoplerecordcount, out peopletable, recordProgressReportDelegate);
                if (peopletable == null)
                {
                    if (flashstreamwriter != null)
                    {
                        flashstreamwriter.Close();
                    }
                    SetThreadTaskStatus("DB_EXCHANGE_EXPORT_FAILURE", false);
                    return;
                }
                exportSet.Tables.Add(peopletable);
                temptablename = this.exportFlash.RespTable;
                DataTable resptable = new DataTable(temptablename);
                this.GetMaskTable(out peoplerecordcount, out resptable, recordProgressReportDelegate);
                if (resptable == null)
                {
                    if (flashstreamwriter != null)
                    {
                        flashstreamwriter.Close();
                    }
                    SetThreadTaskStatus("DB_EXCHANGE_EXPORT_FAILURE", false);
                    return;
                }
                exportSet.Tables.Add(resptable);
                temptablename = this.exportFlash.ProtoTable;
                DataTable prototable = new DataTable(temptablename);
                this.GetProtocolTable(out peoplerecordcount, out prototable, recordProgressReportDelegate);
                if (prototable == null)
                {
                    if (flashstreamwriter != null)
                    {
                        flashstreamwriter.Close();
                    }
                    SetThreadTaskStatus("DB_EXCHANGE_EXPORT_FAILURE", false);
                    return;
                }
                exportSet.Tables.Add(prototable);
                string message2 = $"{"UDX_246".Translate()}: {"PLEASE_WAIT".Translate()}";
                // A negative percent switches the progress form to marquee style while the XML is
                // written.
                recordProgressReportDelegate(message2, -1);
                // WriteSchema stores column types such as int, bool and Int16 with the data, so a
                // reader can rebuild typed tables.
                exportSet.WriteXml(flashstreamwriter, XmlWriteMode.WriteSchema);
                // The comment follows the root element, which XML allows after the document
                // element.
                flashstreamwriter.Write("\n<!-- ");
                flashstreamwriter.Write(this.FlashDriveDestinationFile);
                flashstreamwriter.Write(" -->");
                flashstreamwriter.Close();
                recordProgressReportDelegate(message2, 100);
            }
            catch (Exception ex)
            {
                if (flashstreamwriter != null)
                {
                    flashstreamwriter.Close();
                }
                SetThreadTaskStatus(ex.Message, false);
                return;
            }
            Cursor.Current = WaitCursor;
            toolstext = string.Empty;
            separator = string.Empty;
            separator = "DB_EXCHANGE_EXPORT_SUCCESS".Translate();
            toolstext += separator;
            // The final message is the translated success text, then "\n\r\n", then the
            // destination path.
            separator = string.Format("\n\r\n{0}", this.FlashDriveDestinationFile);
            toolstext += separator;
            SetThreadTaskStatus(toolstext, true);
        }

        /// <summary>
        /// Returns 0 when the selector yields no expression or the search fails. Only the LastName
        /// column is requested. Inactive people are counted here even though GetPeopleTable leaves
        /// them out.
        /// </summary>
        private int CountSelectedPeopleTableEntries()
        {
            SearchExpression sx;
            string[] strings;
            DataSet peopleDataSet;
            int numberSelected = 0;

            if (this.peopleRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
            {
                if (this.sourceDB.SearchPeople(sx, out peopleDataSet, new string[1] { "LastName" }, null))
                {
                    numberSelected = peopleDataSet.Tables[0].Rows.Count;
                }
            }
            return numberSelected;
        }

        /// <summary>
        /// Returns a null table when people are not included, when the selector yields no
        /// expression, or when building fails. A failure is shown in a message box from the worker
        /// thread. Only active people become rows, and PeopleID is a new 1-based sequence over the
        /// written rows.
        /// </summary>
        private void GetPeopleTable(out int recordCount, out DataTable table, ProgressBarDelegate progressReport)
        {
            SearchExpression sx = null;
            string[] strings = null;

            if (this.includePeopleRecords.Checked)
            {
                if (progressReport != null)
                    progressReport("PEOPLE_RECORDS".Translate(), 0);
                // Copy specified table records
                if (this.peopleRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
                {
                    int recordsprocessed = 0;
                    try
                    {
                        List<PersonRecord> recordList;
                        this.sourceDB.SearchPeople(sx, out recordList, null);
                        string temptablename = this.exportFlash.PeopleTable;
                        DataTable temptable = new DataTable(temptablename);
                        temptable.Columns.Add("PeopleID", typeof(int));
                        temptable.Columns.Add("FIRSTNAME", typeof(string));
                        temptable.Columns.Add("LASTNAME", typeof(string));
                        temptable.Columns.Add("IDNUMBER", typeof(string));
                        temptable.Columns.Add("COMPANY", typeof(string));
                        temptable.Columns.Add("LOCATION", typeof(string));
                        temptable.Columns.Add("PEOPLENOTE", typeof(string));
                        temptable.Columns.Add("CUSTOM1LABEL", typeof(string));
                        temptable.Columns.Add("CUSTOM1DATA", typeof(string));
                        temptable.Columns.Add("CUSTOM2LABEL", typeof(string));
                        temptable.Columns.Add("CUSTOM2DATA", typeof(string));
                        temptable.Columns.Add("CUSTOM3LABEL", typeof(string));
                        temptable.Columns.Add("CUSTOM3DATA", typeof(string));
                        temptable.Columns.Add("CUSTOM4LABEL", typeof(string));
                        temptable.Columns.Add("CUSTOM4DATA", typeof(string));

                        foreach (PersonRecord r in recordList)
                        {
                            if (!r.PersonInactive)
                            {
                                recordsprocessed++;
                                temptable.Rows.Add(new object[] {
                                    recordsprocessed, r.FirstName, r.LastName, r.IdNumber, r.Company,
                                    r.Location, r.Note, r.Custom1Label, r.Custom1, r.Custom2Label,
                                    r.Custom2, r.Custom3Label, r.Custom3, r.Custom4Label, r.Custom4});
                            }

                            // The percentage counts written rows against all fetched records. For
                            // example, 10 records with 2 inactive end at 80%. An empty list never
                            // enters the loop, so there is no division by zero.
                            if (progressReport != null)
                                    progressReport("PEOPLE_RECORDS", (int)((float)recordsprocessed / (float)recordList.Count * 100.0f));

                        }
                        recordCount = recordsprocessed;
                        // The filled table is returned as a copy.
                        table = temptable.Copy();
                    }
                    catch (Exception e)
                    {
                        recordCount = 0;
                        table = null;
                        MessageBox.Show(e.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    recordCount = 0;
                    table = null;
                    return;
                }
            }
            else
            {
                recordCount = 0;
                table = null;
            }
        }

        /// <summary>
        /// Same contract as GetPeopleTable for respirator records, but every fetched record is
        /// written. RESPIRATORID is a new 1-based sequence.
        /// </summary>
        private void GetMaskTable(out int recordCount, out DataTable table, ProgressBarDelegate progressReport)
        {
            SearchExpression sx = null;
            string[] strings = null;

            if (this.includeMaskRecords.Checked)
            {
                if (progressReport != null)
                    progressReport("RESPIRATOR_RECORDS".Translate(), 0);
                // Copy specified table records
                if (this.maskRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
                {
                    List<MaskRecord> recordList;
                    // The search runs outside the try block, so an exception here propagates to
                    // WriteOneDatabase's catch instead of producing a null table.
                    this.sourceDB.SearchMask(sx, out recordList, null);

                    int recordsprocessed = 0;
                    try
                    {
                        // The returned table carries this fixed name, not the exportFlash table
                        // name the caller gave its placeholder. ReadFlashDatabase later looks it
                        // up as "RESPIRATOR", and DataTableCollection name lookup ignores case
                        // when the name is unique.
                        DataTable temptable = new DataTable("Respirator");
                        temptable.Columns.Add("RESPIRATORID", typeof(int));
                        temptable.Columns.Add("MANUFACTURER", typeof(string));
                        temptable.Columns.Add("MASKMODEL", typeof(string));
                        temptable.Columns.Add("MASKSTYLE", typeof(string));
                        temptable.Columns.Add("APPROVAL", typeof(string));
                        temptable.Columns.Add("FFPASSLEVEL", typeof(string));
                        temptable.Columns.Add("DESCRIPTION", typeof(string));
                        temptable.Columns.Add("N95ENABLE", typeof(bool));
                        temptable.Columns.Add("AUTODESC", typeof(bool));

                        foreach (MaskRecord r in recordList)
                        {
                            recordsprocessed++;
                            temptable.Rows.Add(new object[] { recordsprocessed, r.Manufacturer, r.Model, r.Style, r.Approval, r.PassLevel, r.Description, r.N95Class, r.AutoDescription });

                            if (progressReport != null)
                                progressReport("RESPIRATOR_RECORDS", (int)((float)recordsprocessed / (float)recordList.Count * 100.0f));
                        }
                        recordCount = recordsprocessed;
                        table = temptable.Copy();
                    }
                    catch (Exception e)
                    {
                        recordCount = 0;
                        table = null;
                        MessageBox.Show(e.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    recordCount = 0;
                    table = null;
                    return;
                }
            }
            else
            {
                recordCount = 0;
                table = null;
            }
        }

        /// <summary>
        /// Same contract for protocols. Each row flattens twelve exercises into name, sample-time
        /// and exclude column triples, followed by PERIOD and ENDONEXFFFAIL.
        /// </summary>
        private void GetProtocolTable(out int recordCount, out DataTable table, ProgressBarDelegate progressReport)
        {
            SearchExpression sx = null;
            string[] strings = null;

            if (this.includeProtocolRecords.Checked)
            {
                if (progressReport != null)
                    progressReport("PROTOCOL_RECORDS".Translate(), 0);
                // Copy specified table records
                if (this.protocolRecordSelector1.GetSearchExpressionAndDisplayColumns(out sx, out strings))
                {
                    List<ProtocolRecord> recordList;
                    this.sourceDB.SearchProtocol(sx, out recordList, null);


                    int recordsProcessed = 0;
                    try
                    {
                        DataTable temptable = new DataTable("Protocol");
                        temptable.Columns.Add("PROTOCOLID", typeof(int));
                        temptable.Columns.Add("PROTOCOLNAME", typeof(string));
                        temptable.Columns.Add("MODEL", typeof(string));
                        temptable.Columns.Add("AMBIENTPURGE", typeof(Int16));
                        temptable.Columns.Add("AMBIENTSAMPLE", typeof(Int16));
                        temptable.Columns.Add("MASKPURGE", typeof(Int16));
                        temptable.Columns.Add("EXERCISE1", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE1", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE1", typeof(bool));
                        temptable.Columns.Add("EXERCISE2", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE2", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE2", typeof(bool));
                        temptable.Columns.Add("EXERCISE3", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE3", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE3", typeof(bool));
                        temptable.Columns.Add("EXERCISE4", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE4", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE4", typeof(bool));
                        temptable.Columns.Add("EXERCISE5", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE5", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE5", typeof(bool));
                        temptable.Columns.Add("EXERCISE6", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE6", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE6", typeof(bool));
                        temptable.Columns.Add("EXERCISE7", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE7", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE7", typeof(bool));
                        temptable.Columns.Add("EXERCISE8", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE8", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE8", typeof(bool));
                        temptable.Columns.Add("EXERCISE9", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE9", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE9", typeof(bool));
                        temptable.Columns.Add("EXERCISE10", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE10", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE10", typeof(bool));
                        temptable.Columns.Add("EXERCISE11", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE11", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE11", typeof(bool));
                        temptable.Columns.Add("EXERCISE12", typeof(string));
                        temptable.Columns.Add("MASKSAMPLE12", typeof(Int16));
                        temptable.Columns.Add("EXCLUDE12", typeof(bool));
                        temptable.Columns.Add("PERIOD", typeof(Int16));
                        temptable.Columns.Add("ENDONEXFFFAIL", typeof(bool));

                        foreach (ProtocolRecord r in recordList)
                        {
                            recordsProcessed++;
                            string tempModel = r.Model;
                            // A non-zero algorithm is appended to the model as "_A" plus two
                            // digits. For example, model "X" with algorithm 3 becomes "X_A03", and
                            // algorithm 0 leaves "X".
                            if (r.ProtocolAlgorithm != 0) tempModel += string.Format("_A{0}", r.ProtocolAlgorithm.ToString("D2"));
                            // Each record must expose at least twelve exercises. A shorter array
                            // throws, and the catch then returns a null table.
                            temptable.Rows.Add(new object[] {
                                recordsProcessed, r.Name, tempModel, r.AmbientPurgeTime, r.AmbientSampleTime, r.MaskPurgeTime,
                                r.Exercise[0].Name, r.Exercise[0].MaskSampleTime, r.Exercise[0].Exclude,
                                r.Exercise[1].Name, r.Exercise[1].MaskSampleTime, r.Exercise[1].Exclude,
                                r.Exercise[2].Name, r.Exercise[2].MaskSampleTime, r.Exercise[2].Exclude,
                                r.Exercise[3].Name, r.Exercise[3].MaskSampleTime, r.Exercise[3].Exclude,
                                r.Exercise[4].Name, r.Exercise[4].MaskSampleTime, r.Exercise[4].Exclude,
                                r.Exercise[5].Name, r.Exercise[5].MaskSampleTime, r.Exercise[5].Exclude,
                                r.Exercise[6].Name, r.Exercise[6].MaskSampleTime, r.Exercise[6].Exclude,
                                r.Exercise[7].Name, r.Exercise[7].MaskSampleTime, r.Exercise[7].Exclude,
                                r.Exercise[8].Name, r.Exercise[8].MaskSampleTime, r.Exercise[8].Exclude,
                                r.Exercise[9].Name, r.Exercise[9].MaskSampleTime, r.Exercise[9].Exclude,
                                r.Exercise[10].Name, r.Exercise[10].MaskSampleTime, r.Exercise[10].Exclude,
                                r.Exercise[11].Name, r.Exercise[11].MaskSampleTime, r.Exercise[11].Exclude,
                                r.MonthsBetweenTests, r.EndOnExerciseFFFail });

                            if (progressReport != null)
                                progressReport("PROTOCOL_RECORDS", (int)((float)recordsProcessed / (float)recordList.Count * 100.0f));
                        }
                        recordCount = recordsProcessed;
                        table = temptable.Copy();
                    }
                    catch (Exception e)
                    {
                        recordCount = 0;
                        table = null;
                        MessageBox.Show(e.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    recordCount = 0;
                    table = null;
                    return;
                }
            }
            else
            {
                recordCount = 0;
                table = null;
            }
        }

        /// <summary>
        /// Runs when the flash drive source tab is selected. It refills the import target list,
        /// which opens the current database as destinationDBFlash, and then sets the Import button.
        /// </summary>
        private void InitializeFlashDriveExchange()
        {
            this.populateFlashDriveDatabaseList();
            this.BtnGetOneDb.Enabled = this.readyForFlashExchange;
        }
        /// <summary>
        /// Import needs a source file name in the combo box and an open target database.
        /// </summary>
        private bool readyForFlashExchange
        {
            get
            {
                return !string.IsNullOrEmpty(this.CbxSelectImportSrcXML.Text) && this.destinationDBFlash != null;
            }
        }
        /// <summary>
        /// Builds the same sorted list plus command entry as the other database lists, then selects
        /// the current database.
        /// </summary>
        private void populateFlashDriveDatabaseList()
        {
            CbxSelectImportDstDb.Items.Clear();
            DatabaseManager.DbInfo[] dbInfoArray = DataRecordTools.sortDbInfoByName();
            CbxSelectImportDstDb.SuspendLayout();
            CbxSelectImportDstDb.Items.AddRange(dbInfoArray);
            // Must add the "new link" text as the last item on the list / combobox.
            CbxSelectImportDstDb.Items.Add(this.newLinkCommandText);
            this.CbxSelectImportDstDb.ResumeLayout();
			// From the next line of code, CbxSelectImportDstDb.IndexChanged event will execute
            this.CbxSelectImportDstDb.SelectedIndex = this.CbxSelectImportDstDb.FindStringExact(DatabaseManager.CurrentDatabaseInfo.ToString());
        }

        /// <summary>
        /// Picks an existing XML file to import and puts it at the top of the source list without
        /// duplicates. Reserved report names are refused with an explanatory dialog. The final line
        /// overrides the button state set in the reserved-name branch.
        /// </summary>
        private void BtnFlashDriveImportBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog opendialog = new OpenFileDialog();
            opendialog.CheckFileExists = true;
            if (!string.IsNullOrEmpty(this.exportFlash.DBexchImportSrcFolder))
            {
                opendialog.InitialDirectory = this.exportFlash.DBexchImportSrcFolder;
            }
            else
            {
                opendialog.InitialDirectory = Application.StartupPath;
            }
            opendialog.DefaultExt = "xml";
            opendialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            opendialog.FilterIndex = 1;
            opendialog.RestoreDirectory = true;
            if (opendialog.ShowDialog() == DialogResult.OK)
            {
                if (opendialog.FileName == string.Empty)
                {
                    BtnGetOneDb.Enabled = this.readyForFlashExchange;
                    return;
                }
                string filechoice = opendialog.FileName;
                FileInfo xmlfileinfo = new FileInfo(filechoice);
                string xmlfilename = xmlfileinfo.Name;
                if (
                    (string.Compare(xmlfilename, "DailyChecksReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "FittestCard.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "MRFittestCard.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "FittestReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "NextDueReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "PastDueReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "PeopleReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "RespiratorReport.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "FitPro3Report.xml", true) == 0) ||
                    (string.Compare(xmlfilename, "FitPro.xml", true) == 0)
                    )
                {
                    FrmXMLFileNameMsg xmldlg = new FrmXMLFileNameMsg();
                    xmldlg.ShowDialog();
                    if (this.CbxSelectImportSrcXML.Items.Count > 0)
                    {
                        this.BtnGetOneDb.Enabled = true;
                    }
                    else
                    {
                        this.BtnGetOneDb.Enabled = false;
                    }
                }
                else
                {
                    if (this.CbxSelectImportSrcXML.Items.Contains(opendialog.FileName))
                    {
                        this.CbxSelectImportSrcXML.Items.Remove(opendialog.FileName);
                    }
                    this.CbxSelectImportSrcXML.Items.Insert(0, opendialog.FileName);
                    this.CbxSelectImportSrcXML.SelectedIndex = 0;
                }
            }
            BtnGetOneDb.Enabled = this.readyForFlashExchange;
        }

        /// <summary>
        /// Opens the selected import target. On a link error it clears state and deselects. The
        /// new-link entry opens the connection dialog for this list only.
        /// </summary>
        private void CbxSelectImportDstDb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.destinationDbFlashInfo = this.CbxSelectImportDstDb.SelectedItem as DatabaseManager.DbInfo;
            if (this.destinationDbFlashInfo != null)
            {
                try
                {
                    this.destinationDBFlash = DatabaseManager.CreateDatabaseInstance(this.destinationDbFlashInfo.Module, this.destinationDbFlashInfo.Name);
                }
                catch (IFitTestDatabaseLinkException ex)
                {
                    this.destinationDbFlashInfo = null;
                    this.destinationDBFlash = null;
                    string bodyText = string.Format("{0}...\n\"{1}\"", "Database Link error".Translate(), ex.Message);
                    System.Windows.Forms.MessageBox.Show(this, bodyText, "Database Link error".Translate());
                    this.CbxSelectImportDstDb.SelectedIndex = -1;
                }
            }
            else
            {
                this.destinationDbFlashInfo = null;
                this.destinationDBFlash = null;
                object o = this.CbxSelectImportDstDb.SelectedItem;
                if (o != null)
                {
                    if (object.Equals(o, newLinkCommandText))
                    {
                        this.ConnectToDbFlashDestination();
                    }
                }
            }
			BtnGetOneDb.Enabled = this.readyForFlashExchange;
        }
        /// <summary>
        /// A failed or cancelled dialog moves the list to index 0. After OK, the list is rebuilt,
        /// and selecting the new database fires the handler that opens it.
        /// </summary>
        private void ConnectToDbFlashDestination()
        {
            FitTestGUI.DatabaseConnector dbConnectDialog = new FitTestGUI.DatabaseConnector();
            DialogResult result = DialogResult.None;
            try
            {
                result = dbConnectDialog.ShowDialog();
            }
            catch (IFitTestDatabaseLinkException e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message.Translate());
                result = DialogResult.Abort;
            }
            if (result != DialogResult.OK)
            {
                this.CbxSelectImportDstDb.SelectedIndex = 0;
                return;
            }
            DatabaseManager.DbInfo newDbInfo = dbConnectDialog.SelectedDatabase ;
            string oldDbLoc = this.databaseList.Text;
            string oldDestDbLoc = this.destinationList.Text;

            this.populateFlashDriveDatabaseList ();
            this.CbxSelectImportDstDb.SelectedIndex = this.CbxSelectImportDstDb.FindStringExact(newDbInfo.ToString());
        }
		/// <summary>
		/// The trimmed path must exist before the import thread starts. Otherwise a translated
		/// warning is shown.
		/// </summary>
		private void BtnGetOneDb_Click(object sender, EventArgs e)
        {
            this.FlashDriveSourceFile = this.CbxSelectImportSrcXML.Text.Trim();
            FileInfo flashsourcefile = new FileInfo(this.FlashDriveSourceFile);
            if (!flashsourcefile.Exists)
            {
                MessageBox.Show(this, "UDX_557".Translate(), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Called from the main thread, so results are ready before showing the modal progressbar
            ThreadTaskMessage = string.Empty;
            ThreadTaskResult = true;
            ReusableProgressForm = new ReusableProgressForm.ProgressForm();
            this.ReusableProgressForm.Text = "COPY_STATUS".Translate();
            this.ReusableProgressForm.Status = "PLEASE_WAIT".Translate();
            
            Thread readFlashDatabaseThread = new Thread(new ThreadStart(this.ReadFlashDatabase)) { IsBackground = true };
            readFlashDatabaseThread.Start();
            
            ReusableProgressForm.ShowDialog();
            if ((ThreadTaskMessage != string.Empty) && (ThreadTaskResult))
            {
                MessageBox.Show(this, ThreadTaskMessage.Translate(), "PROGRAM_DISPLAY_NAME".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!ThreadTaskResult)
            {
                MessageBox.Show(this, ThreadTaskMessage.Translate(), "ERROR".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs on the import thread. It loads the XML into a DataSet, imports the PEOPLE,
        /// PROTOCOL, RESPIRATOR and DAILY tables when present, and always attempts the fit-test
        /// import. Failures are collected into one message, so a failure in one type does not stop
        /// the others.
        /// </summary>
        private void ReadFlashDatabase()
        {
            bool somethingwrong = false;
            ThreadTaskMessage = string.Empty;
            ThreadTaskResult = true;
            ProgressBarDelegate recordProgressReportDelegate = new ProgressBarDelegate(CopyProgress);
            Cursor.Current = Cursors.WaitCursor;

            string message = "UDX_246".Translate() + ": " + "PLEASE_WAIT".Translate();
            recordProgressReportDelegate(message, -1);

            DataSet flashdataset = new DataSet();
            try
            {
                try
                {
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // DTDs are rejected with an exception and no external resources are resolved
                    // while reading. Any read error ends the import before anything is written.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(this.FlashDriveSourceFile, readerSettings))
                    {
                        flashdataset.ReadXml(reader);
                    }
                }
                catch (Exception ex)
                {
                    SetThreadTaskStatus(ex.Message, false);
                    return;
                }
                StringBuilder importMessages = new StringBuilder();
                DataTable tempTable = flashdataset.Tables["PEOPLE"];
                if (tempTable != null)
                {
                    if (!DataRecordTools.CopyPeopleDatasetToDstDb(tempTable, recordProgressReportDelegate, this.destinationDBFlash))
                    {
                        // Each failure entry gives the record type, a translated error text and
                        // the target database's LastError.
                        importMessages.AppendLine(string.Format("{0}\n{1}\n{2}", "People".Translate(), "MEMORY_STICK_ERROR".Translate(), this.destinationDBFlash.LastError.Translate()));
                        somethingwrong = true;
                    }
                }

                tempTable = flashdataset.Tables["PROTOCOL"];
                if (tempTable != null)
                {
                    if (!DataRecordTools.CopyProtDatasetToDstDb(tempTable, recordProgressReportDelegate, this.destinationDBFlash))
                    {
                        importMessages.AppendLine(string.Format("{0}\n{1}\n{2}", "Protocol".Translate(), "MEMORY_STICK_ERROR".Translate(), this.destinationDBFlash.LastError.Translate()));
                        somethingwrong = true;
                    }
                }
                tempTable = flashdataset.Tables["RESPIRATOR"];
                if (tempTable != null)
                {
                    if (!DataRecordTools.CopyRespDatasetToDstDb(tempTable, recordProgressReportDelegate, this.destinationDBFlash))
                    {
                        importMessages.AppendLine(string.Format("{0}\n{1}\n{2}", "Respirator".Translate(), "MEMORY_STICK_ERROR".Translate(), this.destinationDBFlash.LastError.Translate()));
                        somethingwrong = true;
                    }
                }
                tempTable = flashdataset.Tables["DAILY"];
                if (tempTable != null)
                {
                    if (!DataRecordTools.CopyDailyDatasetToDstDb(tempTable, recordProgressReportDelegate, this.destinationDBFlash))
                    {
                        importMessages.AppendLine(string.Format("{0}\n{1}\n{2}", "DAILY_CHECK".Translate(), "MEMORY_STICK_ERROR".Translate(), this.destinationDBFlash.LastError.Translate()));
                        somethingwrong = true;
                    }
                }
                // The fit-test import receives the whole DataSet rather than one table, plus the
                // two arrays and the en-US culture.
                if (!DataRecordTools.CopyFittestDatasetToDstDb(flashdataset, recordProgressReportDelegate, this.destinationDBFlash, this.FTrespArray, this.FTprotArray, this.culture))
                {
                    importMessages.AppendLine(string.Format("{0}\n{1}\n{2}", "FITTEST".Translate(), "MEMORY_STICK_ERROR".Translate(), this.destinationDBFlash.LastError.Translate()));
                    somethingwrong = true;
                }

                if (!somethingwrong)
                {
                    string toolstext = string.Empty;
                    string separator = string.Empty;
                    // The success text is the source path, then the translated success message,
                    // then the target database name, separated by line breaks.
                    separator = string.Format("{0}\r\n\n", this.FlashDriveSourceFile);
                    toolstext += separator;

                    separator = "DB_EXCHANGE_IMPORT_SUCCESS".Translate();
                    toolstext += separator;
                    separator = string.Format("\n\r\n{0}", this.destinationDBFlash.DatabaseName);
                    toolstext += separator;
                    SetThreadTaskStatus(toolstext, true);
                }
                else
                {
                    SetThreadTaskStatus(importMessages.ToString(), false);
                }
            }
            catch (Exception ex)
            {
                SetThreadTaskStatus(ex.Message, false);
            }
        }

        /// <summary>
        /// Index 0 is the database page. It shows the destination group and rebuilds both lists,
        /// restoring the selections by text, which reopens the database instances. Index 1 is the
        /// flash drive page, since OnLoad removed the text page. It hides the destination group and
        /// prepares the XML import.
        /// </summary>
        private void sourceTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.sourceTabControl.SelectedIndex == 0)
            {
                this.groupBox2.Visible = true;
				string destinationdb = this.destinationList.Text;
				string sourcedb = this.databaseList.Text;
                this.populateDatabaseList();
                this.populateDestinationList();
                // The destination is restored before the source, and each assignment fires its own
                // SelectedIndexChanged handler.
                this.destinationList.SelectedIndex = this.destinationList.FindStringExact(destinationdb);
                this.databaseList.SelectedIndex = this.databaseList.FindStringExact(sourcedb);
            }
            else if (this.sourceTabControl.SelectedIndex == 1)
            {
                this.groupBox2.Visible = false;
                this.InitializeFlashDriveExchange();
            }
        }

        /// <summary>
        /// Wired to CheckStateChanged. Turning auto-preview on searches immediately. Turning it off
        /// leaves the grid and label as they are.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.autoPreviewUpdate = this.checkBox1.Checked;
            if (this.autoPreviewUpdate)
            {
                this.previewSelection();
            }
        }
        /// <summary>
        /// WriteAllText truncates the file, and each following line is appended. bool.ToString
        /// writes "True" or "False", which bool.Parse in readSettings accepts.
        /// </summary>
        private void saveSettings()
        {
            string iniPath = Path.Combine(settingsFolder, settingsFileName);
            File.WriteAllText(iniPath, this.autoRefreshKey + "=" + this.autoPreviewUpdate.ToString() + "\r\n");
            File.AppendAllText(iniPath, this.includePeopleKey + "=" + this.includePeopleRecords.Checked.ToString() + "\r\n");
            File.AppendAllText(iniPath, this.includeProtocolsKey + "=" + this.includeProtocolRecords.Checked.ToString() + "\r\n");
            File.AppendAllText(iniPath, this.includeMasksKey + "=" + this.includeMaskRecords.Checked.ToString() + "\r\n");
            File.AppendAllText(iniPath, this.includeFitTestsKey + "=" + this.includeFitTestRecords.Checked.ToString() + "\r\n");
            File.AppendAllText(iniPath, this.includeDailyChecksKey + "=" + this.includeDailyCheckRecords.Checked.ToString() + "\r\n");
            File.AppendAllText(iniPath, this.customConfigKey + "=" + this.CopyCustomConfiguration.Checked.ToString() + "\r\n");
            File.AppendAllText(iniPath, this.exportStartFolderKey + "=" + this.exportStartFolder + "\r\n");
        }
        /// <summary>
        /// Seeds each key with the current control value, then lets ini lines override it. A line
        /// is used only when splitting on '=' gives exactly two parts, so a value containing '='
        /// keeps the default. Any parse failure ends the method silently, and earlier assignments
        /// stay in effect.
        /// </summary>
        private void readSettings()
        {

            try
            {
                settings.Add(autoRefreshKey, this.checkBox1.Checked.ToString());
                settings.Add(includePeopleKey, this.includePeopleRecords.Checked.ToString());
                settings.Add(includeProtocolsKey, this.includeProtocolRecords.Checked.ToString());
                settings.Add(includeMasksKey, this.includeMaskRecords.Checked.ToString());
                settings.Add(includeFitTestsKey, this.includeFitTestRecords.Checked.ToString());
                settings.Add(includeDailyChecksKey, this.includeDailyCheckRecords.Checked.ToString());
                settings.Add(this.customConfigKey, this.CopyCustomConfiguration.Checked.ToString());
                settings.Add(this.exportStartFolderKey, exportStartFolder);
                string iniPath = Path.Combine(settingsFolder, settingsFileName);
                if (File.Exists(iniPath))
                {
                    string[] lines = File.ReadAllLines(iniPath);
                    foreach (string line in lines)
                    {
                        string[] keyValue = line.Split(new char[] { '=' });
                        if (keyValue.Length == 2)
                        {
                            string temp;
                            // A key already present is removed before being added again, so a
                            // later line for the same key wins. Keys not listed above are stored
                            // but never read.
                            if (settings.TryGetValue(keyValue[0], out temp))
                            {
                                settings.Remove(keyValue[0]);
                            }
                            settings.Add(keyValue[0], keyValue[1]);
                        }
                    }
                }

                // Sets both the field and the checkbox. For example, a line "includeMasks=False"
                // unchecks includeMaskRecords, which rebuilds the tabs through
                // recordTypeSelection_CheckedChanged.
                this.checkBox1.Checked = this.autoPreviewUpdate = bool.Parse(settings[autoRefreshKey]);
                this.includePeopleRecords.Checked = bool.Parse(settings[includePeopleKey]);
                this.includeProtocolRecords.Checked = bool.Parse(settings[includeProtocolsKey]);
                this.includeMaskRecords.Checked = bool.Parse(settings[includeMasksKey]);
                this.includeFitTestRecords.Checked = bool.Parse(settings[includeFitTestsKey]);
                this.includeDailyCheckRecords.Checked = bool.Parse(settings[includeDailyChecksKey]);
                this.CopyCustomConfiguration.Checked = bool.Parse(settings[customConfigKey]);
                this.exportStartFolder = settings[exportStartFolderKey];

            }
            catch (Exception)
            {
            }
        }
    }
}
