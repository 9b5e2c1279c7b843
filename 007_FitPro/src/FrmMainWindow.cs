/*
 * Runs the application's main window: at load it sets up logging, translation and culture, opens
 * or creates a fit-test database, and may ask for an exercise protocol, then hands PortaCount
 * discovery to a one-shot timer while the form stays disabled. Menu and toolbar handlers open
 * modal editors, report and setup dialogs; the PortaCount ones first call connectToPortaCounts,
 * which refreshes the connect button, and then check the manager's support and lock state.
 * Database choices flow through SelectDatabase into the static FPsetMgr settings, and
 * populateDatabaseLinks rebuilds the Change Active submenu from the manager's list. Refresh
 * triggers the Paint handler, which rewrites the window title from the active database name. On a
 * user close without DbError, settings are saved, the database is backed up and the user confirms
 * exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FitTestData;
using FitTestGUI;
using VersionIdModule;
using TranslationConnector;
using FitTestSettings;
using QuabeLix;

namespace FitPro
{
    public partial class FrmMainWindow : Form
    {
        #region CLASS ADDITIONS
        /// <summary>
        /// Serves two roles: its translated form is the text of the last Change Active entry, and
        /// the raw string is that entry's Tag. databaseLinksList_SelectedIndexChanged spots the
        /// entry by comparing the Tag against this same string.
        /// </summary>
        private static string connectCommandString = "New Link";
        private string newLinkCommandText = connectCommandString;

        private static short Port = FitTestData.FitProConstants.PortaCountIPaddressPort;
        /// <summary>
        /// Starts as the unknown marker; FrmMainWindow_Load replaces it with the host stored in the
        /// settings.
        /// </summary>
        public static string Host = FitTestData.FitProConstants.strUnknown;

        // select the database module to be used during database creation
        private string defaultDatabaseModule = "FitTestAccessModule";
        private string defaultDatabaseName = "Default";

        /// <summary>
        /// Used only in the connected tooltip built by SetToolStripButtonConnect. Each stays at the
        /// unknown marker until something assigns it.
        /// </summary>
        public string strPortaCountSerialNumber = FitTestData.FitProConstants.strUnknown;
        public string strPortaCountModelNumber = FitTestData.FitProConstants.strUnknown;
        public string strPortaCountVersion = FitTestData.FitProConstants.strUnknown;
        public string strPortaCountServiceInterval = FitTestData.FitProConstants.strUnknown;
        public string strPortaCountManufacturingDate = FitTestData.FitProConstants.strUnknown;
        public string strPortaCountLastServiceDate = FitTestData.FitProConstants.strUnknown;

        /// <summary>
        /// Shared settings object that the whole form reads and writes: language code, active
        /// database name and module, host, port and default protocol. FrmMainWindow_FormClosing
        /// writes it out to the INI file.
        /// </summary>
        public static FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();
        PersistentSettings programSettings = PersistentSettings.Instance;


        public static bool firstTime = true;
        /// <summary>
        /// Set on any fatal start-up failure and by SetDbError. When true,
        /// FrmMainWindow_FormClosing skips saving settings, the backup and the exit prompt.
        /// </summary>
        public static bool DbError = false;


        private static Comparison<FitTestData.DatabaseManager.DbInfo> br;

        #region SetDbError
        public static void SetDbError(bool st)
        {
            DbError = st;
        }
        #endregion

        #region compareVersions
        /// <summary>
        /// Checks three places in turn: the first character, the character at index 2, and the
        /// integer after the last dot, which is read only when VersionToCheck has five or more
        /// characters. The first difference decides; if none is found the result is true. Example:
        /// "2.1.5" against "2.1.3" matches '2' and '1', then 5 &gt; 3 gives true. "2.0.1" against
        /// "2.1.0" gives false at index 2. "2.1" gives true once both characters match.
        /// </summary>
        public bool CheckVersionGreaterThan(String VersionToCheck, String VersionComparison)
        {
            // -1.M.m  - at least one character
            // x.0.b   - at least three characters
            // x.y.m.b - at least five characters

            int VersionRelease;
            // Holds the text after the last dot, first of VersionToCheck and then of
            // VersionComparison.
            string VersionPieces;

            // An empty VersionToCheck returns false. VersionComparison must have a character at
            // each index read here.
            if (VersionToCheck.Length >= 1)
            {
                if (VersionToCheck[0] > VersionComparison[0])
                    return true;
                if (VersionToCheck[0] < VersionComparison[0])
                    return false;
            }
            else
            {
                return false;
            }

            // Strings of one or two characters whose first character matches return false.
            if (VersionToCheck.Length >= 3)
            {
                if (VersionToCheck[2] > VersionComparison[2])
                    return true;
                if (VersionToCheck[2] < VersionComparison[2])
                    return false;
            }
            else
            {
                return false;
            }

            // The integer step needs five characters. A segment that is not a number makes
            // int.Parse throw FormatException.
            if (VersionToCheck.Length >= 5)
            {
                // get version with the bug fixes
                int End = VersionToCheck.LastIndexOf('.');
                int length = VersionToCheck.Length;
                VersionPieces = VersionToCheck.Substring(End + 1, length - (End + 1));
                VersionRelease = int.Parse(VersionPieces);

                End = VersionComparison.LastIndexOf('.');
                length = VersionComparison.Length;
                VersionPieces = VersionComparison.Substring(End + 1, length - (End + 1));

                int ReleaseCompair = int.Parse(VersionPieces);
                if (VersionRelease > ReleaseCompair)
                    return true;
                if (VersionRelease < ReleaseCompair)
                    return false;
            }
            else
            {
                // Three or four characters with equal first and third characters count as
                // greater-than-or-equal.
                return true;
            }
            return true;
        }
        #endregion

        #endregion

        public FrmMainWindow()
        {
            // Builds the controls, menus, toolbar, timer and translationManager.
            // FrmMainWindow_Load then sets their translated text.
            InitializeComponent();
        }

        #region FrmMainWindow-LOAD
        /// <summary>
        /// The order matters here. The log file and translation must exist before
        /// InitializeDatabase, whose error dialogs use Translate, and the translation delegate must
        /// be in place before the first Translate call. Database set-up must finish before the
        /// protocol prompt reads the current database.
        /// </summary>
        private void FrmMainWindow_Load(object sender, EventArgs e)
        {
            // Stores the log in the settings directory. BackupCurrentDatabase writes errors to it,
            // so lf must be created before any backup.
            lf = new LogFile(System.IO.Path.Combine(programSettings.SettingsDirectory, "FitPro.log"));

            // load resource text
            int lang = FPsetMgr.set.LanguageCode;
            // Translates every control on this form into the saved language. Any failure is
            // ignored, so the form keeps its designer text.
            try { translationManager.AddAndUpdateStrings(this, true, lang); } catch (Exception exc) { }
            // The thread culture follows the locale that translationManager gives for the
            // language, so later date and number formatting use it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(translationManager.GetLocaleString(lang));

            Utils utils = new Utils();
            try { utils.CreateEnglish24HourCulture(); }
            catch (Exception excGenerated) { }

            // tag the static delegate in TranslationConnector so applications not using Multilanguage
            // are OK with missing TranslationDelegate method
            TranslationConnector.TranslationExtentions.TranslationDelegate = new TranslationConnector.TranslationExtentions.TranslationMethod(StaticTranslationDelegate);

            // When the stored version text differs from the running one, DefaultProtSet is
            // cleared. That forces the protocol selection dialog further down in this method.
            string VI = VersionIdModule.FitProVersion.VersionInformation(false);
            if (FPsetMgr.set.SavedVersionInformation != VI)
            {
                FPsetMgr.set.DefaultProtSet = false;
                FPsetMgr.set.SavedVersionInformation = VI;
            }

            // Opens the saved database or falls back to a default one. It can itself set DbError
            // and request Close.
            InitializeDatabase();


            // Tells the PortaCount manager where to find its settings before any connection
            // attempt.
            PortaCountIF.PortaCountManager.SettingsFolder = programSettings.SettingsDirectory;

            List<FitTestData.DatabaseManager.FTDbPlugInInfo> plugins = FitTestData.DatabaseManager.GetSupportedDatabaseTypes();
            // With no database plug-ins found, the load is fatal: DbError stops the close handler
            // from saving anything.
            if (plugins.Count <= 0)
            {
                string title = TranslationConnector.TranslationExtentions.Translate("Fatal Error");
                DialogResult result = MessageBox.Show(this,
                    TranslationConnector.TranslationExtentions.Translate("No database plug-in modules found"),
                    title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                FrmMainWindow.DbError = true;
                this.Close();
            }

            // The page setup dialog needs printer settings, page settings and a document assigned
            // before it can be shown.
            StringBuilder sb = new StringBuilder();
            pageSetupDialog1.PrinterSettings = new PrinterSettings();
            pageSetupDialog1.PageSettings = new PageSettings();
            pageSetupDialog1.Document = new PrintDocument();
            toolStripLabel1.Text = "";
            Host = FitPro.FrmMainWindow.FPsetMgr.set.Host;
            // Flag 1 shows the not-connected icon until the post-load timer tries to connect.
            SetToolStripButtonConnect(1); // Not Connected
            // Read once here, before the protocol prompt. It is used both to apply the chosen
            // protocol and for the no-database check below.
            FitTestData.IFitTestDatabase current = FitTestData.DatabaseManager.GetCurrentDatabase();
            if (FitPro.FrmMainWindow.FPsetMgr.set.DefaultProtSet == false)
            {
                FrmSelectExerciseProtocol selectProtocol = new FrmSelectExerciseProtocol();
                selectProtocol.TranslateForm();

                DialogResult result = selectProtocol.ShowDialog();
                // Cancelling the protocol dialog is treated like a database failure: DbError is
                // set and the form is closed.
                if (result == DialogResult.Cancel)
                {
                    FrmMainWindow.DbError = true;
                }

                if (FrmMainWindow.DbError)
                {
                    Close();
                }
                // in case the language changed - refresh the labels
                lang = FitPro.FrmMainWindow.FPsetMgr.set.LanguageCode;
                // The protocol dialog can change the language, so the form's strings and the
                // thread culture are applied again.
                try { translationManager.AddAndUpdateStrings(this, true, lang); }
                catch (Exception exc) { }
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(translationManager.GetLocaleString(lang));
                if (current != null)
                {
                    // Stores the protocol chosen in the dialog, read back from the settings, on
                    // the open database.
                    current.SelectedProtocolName = FPsetMgr.set.DefaultProtName;
                }
            }

            // Builds the Change Active submenu before the no-database check, so it reflects
            // whatever the manager has even on failure.
            populateDatabaseLinks();
            if (current == null)
            {
                string title = TranslationConnector.TranslationExtentions.Translate("Fatal Error");
                DialogResult result = MessageBox.Show(this,
                    TranslationConnector.TranslationExtentions.Translate("No databases"),
                    title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                FrmMainWindow.DbError = true;
                this.Close();
                return;
            }

            // Saves the name the database reports for itself, which the Paint handler then shows
            // in the title.
            FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbName = current.DatabaseName;
            this.Text = "FitPro+: " + FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbName;

            InitializeReports();
            // The timer fires once after its 1000 ms interval, once the form is showing. Until
            // then the form is disabled with a wait cursor, and timerPostLoad_Tick undoes both.
            this.timerPostLoad.Enabled = true;
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;
        }
        #endregion




        #region Initialize Reports
        private void InitializeReports()
        {
            // Takes the shared report settings instance and reloads its values from the report INI
            // file. FrmMainWindow_FormClosing later saves them through m_ReportSettingsMgr.
            m_ReportSettingsMgr = ReportSettingsManager.instance;
            m_ReportSettingsMgr.LoadAllValuesFromReportINIfile();
        }
        #endregion




        #region Database operations - UPDATED
        /// <summary>
        /// Always returns true. Callers such as CreateDefaultDatabase therefore rely on
        /// GetCurrentDatabase to see whether a database was actually chosen. The menu is rebuilt
        /// whether or not the dialog was confirmed.
        /// </summary>
        private bool CreateNewDatabaseLink()
        {
            bool result = true;
            FitTestGUI.DatabaseConnector dc = new DatabaseConnector();
            DialogResult d = DialogResult.None;
            d = dc.ShowDialog();
            if (d == DialogResult.OK)
            {
                // Only an OK result selects the database picked in the connector dialog; Refresh
                // then repaints the title.
                SelectDatabase(dc.SelectedDatabase);
                Refresh();
            }
            populateDatabaseLinks();
            return result;
        }

        /// <summary>
        /// Uses the saved module and name from FPsetMgr. A blank name is replaced by
        /// defaultDatabaseName before DatabaseManager.Initialize is called.
        /// </summary>
        private void InitializeDatabase()
        {
            PersistentSettings programSettings = PersistentSettings.Instance;
            if (FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbName.Trim() == String.Empty)
            {
                FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbName = defaultDatabaseName;
            }

            bool OkInitialized = false;

            try
            {
                OkInitialized = FitTestData.DatabaseManager.Initialize(
                    programSettings.SettingsDirectory,
                    programSettings.DataDirectory,
                    FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbModuleName,
                    FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbName);
            }

            catch (FitTestData.IFitTestDatabaseLinkException exc)
            {
                // The database associated with the link cannot be accessed for some reason.  This could be due to
                // the database, or simply not being able to find it at the specified location.
                string s = String.Format("{0} \"{1}\"...\n\"{2}\"",
                    TranslationConnector.TranslationExtentions.Translate("Database Link error"),
                    FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbName,
                    TranslationConnector.TranslationExtentions.Translate(exc.Message));
                // A link failure only warns here. The false result then sends start-up to
                // CreateDefaultDatabase.
                MessageBox.Show(this, s, TranslationConnector.TranslationExtentions.Translate("Database Link error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                OkInitialized = false;
            }

            if (!OkInitialized)
            {
                // Handle no valid database
                // 1.) Check for a default database, and select it
                // 2.) If not found, attempt to create the default database
                // 3.) If not created, then show message box, and close program
                CreateDefaultDatabase();
            }
        }

        /// <summary>
        /// Falls back in three steps: first the default database; if that fails or no database is
        /// current, the link dialog; and if still none, a fatal message, DbError and Close. The
        /// information message appears only when the default step succeeded.
        /// </summary>
        private void CreateDefaultDatabase()
        {
            bool createDefaultDatabaseSucceeded = TryCreateDefaultDatabase();
            if ((!createDefaultDatabaseSucceeded) || (FitTestData.DatabaseManager.GetCurrentDatabase() == null))
            {
                bool createDefaultDatabaseLink = CreateNewDatabaseLink();
                if ((!createDefaultDatabaseLink) || (FitTestData.DatabaseManager.GetCurrentDatabase() == null))
                {
                    string s1 = TranslationConnector.TranslationExtentions.Translate("DB_CREATE_FAIL") + ": " + defaultDatabaseName;
                    string s2 = TranslationConnector.TranslationExtentions.Translate("Fatal Error");
                    MessageBox.Show(this, s1, s2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    FrmMainWindow.DbError = true;
                    Close();
                }
            }
            else
            {
                string s1 = TranslationConnector.TranslationExtentions.Translate("Default Database selected");
                string s2 = String.Format("{0}...\"{1}\"", s1, FitTestData.DatabaseManager.GetCurrentDatabase().DatabaseName);
                MessageBox.Show(this, s2, s1, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Makes up to three attempts. The first uses defaultDatabaseName; after each failure the
        /// name becomes that name, an underscore and the current time formatted "dMyy.hms", which
        /// is day, month, two-digit year, then hour, minute and second without padding. A link
        /// exception counts as a failed attempt.
        /// </summary>
        private bool TryCreateDefaultDatabase()
        {
            bool ok = false;

            string module = defaultDatabaseModule;
            string name = defaultDatabaseName;

            for (int i = 0; i < 3; i++)
            {
                try
                {
                    ok = FitTestData.DatabaseManager.SelectDatabase(module, name);
                }

                catch (FitTestData.IFitTestDatabaseLinkException excIgnored)
                {
                    ok = false;
                }

                if (ok)
                {
                    break;
                }

                name = String.Format("{0}_{1}", defaultDatabaseName, (DateTime.Now.ToString("dMyy.hms")));
                // Waits 10 ms between attempts before the next try.
                System.Threading.Thread.Sleep(10);

            }

            return ok;
        }


        #region BackupCurrentDatabase
        /// <summary>
        /// Returns the manager's backup result. On failure the text returned through ch is logged
        /// with a translated prefix; nothing is shown to the user.
        /// </summary>
        public bool BackupCurrentDatabase()
        {
            string ch = String.Empty;
            bool flag = FitTestData.DatabaseManager.BackupDatabase(ref ch);

            if (!flag)
            {
                string s = String.Format("{0}:\n{1}", TranslationConnector.TranslationExtentions.Translate("UDX_209"), ch);
                lf.ErrorLog(s);
            }
            return flag;
        }
        #endregion

        /// <summary>
        /// Turning the timer off first makes this a one-shot continuation of the load. It connects
        /// to PortaCounts, re-enables and activates the form, and checks that the database can be
        /// written. It then either warns that no unit was found or offers to run daily checks.
        /// </summary>
        private void timerPostLoad_Tick(object sender, EventArgs e)
        {
            timerPostLoad.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            int ncount = connectToPortaCounts();

            System.Threading.Thread.Sleep(10);
            Cursor.Current = Cursors.Default;
            this.Enabled = true;
            this.BringToFront();

            Activate();
            Cursor.Current = Cursors.Default;
            CheckDatabaseIsWritable();

            // put together a message indicating number of PortaCounts found, with
            // encouragement to run daily check if there are any PortaCounts
            if (ncount == 0)
            {
                string msg = String.Format("{0}", TranslationConnector.TranslationExtentions.Translate("UDX_411"));
                MessageBox.Show(this, msg,
                    TranslationConnector.TranslationExtentions.Translate("PROGRAM_DISPLAY_NAME"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string msg = String.Format("{0}?", translationManager.GetString("DAILY_CHECK_CAPTION"));
                DialogResult result = MessageBox.Show(this, msg,
                    translationManager.GetString("MBX_CONFIRM"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Answering Yes runs the same handler as the Daily Checks menu. That handler
                    // connects again and checks support and locking.
                    MenuPortaCountDailyChecks_Click(sender, e);
                }
            }
        }
        #endregion

        #region Multi-language Support
        // THIS IS A STATIC DELEGATE METHOD DESIGNED TO EXPOSE ITS METHOD TO THE CALLER
        private string StaticTranslationDelegate(string translationPhrase, Control translationControl, bool caseSensitive)
        {
            string translatedString = translationPhrase;
            if (translationControl != null)
            {
                translationManager.UpdateStringsOneTime(translationControl, caseSensitive, FPsetMgr.set.LanguageCode);
            }

            if (translationPhrase != null)
            {
                translatedString = translationManager.GetString(translationPhrase);
            }

            return translatedString;
        }
        #endregion

        //------------------------------------------------------------------------
        // Methods to support database selection in toolStripDropDownButton1
        //------------------------------------------------------------------------
        #region SELECT DATABASES
        void populateDatabaseLinks()
        {
            // The submenu is rebuilt from scratch on every call, so the items never pile up across
            // refreshes.
            MenuDatabaseChangeActive.DropDownItems.Clear();
            DatabaseManager.DbInfo[] dbs = FitTestData.DatabaseManager.GetAvailableDatabases().ToArray();

            try
            {
                // Sorts by name with culture-aware comparison. If sorting throws, the manager's
                // order is kept.
                Array.Sort(dbs, (x, y) => string.Compare(x.Name, y.Name));
            }
            catch (Exception exc)
            {
            }

            foreach (DatabaseManager.DbInfo dbInfo in dbs)
            {
                // Every entry, including the final "New Link" one, uses
                // databaseLinksList_SelectedIndexChanged; the Tag tells them apart. CheckOnClick
                // is off, so the handler alone moves the check mark.
                ToolStripMenuItem item = new ToolStripMenuItem(dbInfo.ToString(), null, databaseLinksList_SelectedIndexChanged);
                item.CheckOnClick = false;
                item.Tag = dbInfo;
                item.ToolTipText = summarizeDatabase(dbInfo);
                // Entries are matched to the current database by their ToString text. The matching
                // one is checked and remembered so a later choice can uncheck it.
                if (DatabaseManager.CurrentDatabaseInfo.ToString() == dbInfo.ToString())
                {
                    checkedDatabaseLink = item;
                    item.CheckState = CheckState.Checked;
                }
                MenuDatabaseChangeActive.DropDownItems.Add(item);
            }
            {
                // The trailing entry carries the raw connectCommandString as its Tag, not a
                // DbInfo.
                ToolStripMenuItem item = new ToolStripMenuItem(
                    String.Format("<{0}...>", TranslationConnector.TranslationExtentions.Translate(connectCommandString)),
                    null, databaseLinksList_SelectedIndexChanged);
                item.CheckOnClick = false;
                item.Tag = connectCommandString;
                MenuDatabaseChangeActive.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Builds a tooltip and message text: a header line with the database's display text, then
        /// one indented "key: value" line per property with the key translated. Returns an empty
        /// string when the properties cannot be read. values is indexed in step with keys.
        /// </summary>
        string summarizeDatabase(DatabaseManager.DbInfo dbInfo)
        {
            string[] keys, values;
            if (DatabaseManager.GetDatabaseProperties(dbInfo.Module, dbInfo.Name, out keys, out values))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(String.Format("{0}...", dbInfo.ToString()));
                for (int j = 0; j < keys.Length; j++)
                {
                    sb.AppendLine(String.Format("    {0}: {1}", TranslationConnector.TranslationExtentions.Translate(keys[j]), values[j]));
                }
                return sb.ToString();
            }
            else return "";
        }

        /// <summary>
        /// Tags are told apart by their exact type: a DbInfo selects that database, and the
        /// connectCommandString tag opens the link dialog. The check marks change only when
        /// SelectDatabase reports success. Refresh at the end repaints the title through the Paint
        /// handler.
        /// </summary>
        void databaseLinksList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ToolStripMenuItem item = (sender as ToolStripMenuItem);
            if (item.Tag != null && item.Tag.GetType() == typeof(DatabaseManager.DbInfo))
            {
                DatabaseManager.DbInfo dbInfo = item.Tag as DatabaseManager.DbInfo;
                bool ok = SelectDatabase(dbInfo);
                if (ok)
                {
                    if (checkedDatabaseLink != null)
                    {
                        checkedDatabaseLink.CheckState = CheckState.Unchecked;
                    }
                    item.CheckState = CheckState.Checked;
                    checkedDatabaseLink = item;
                    MessageBox.Show(this,
                        summarizeDatabase(dbInfo),
                        TranslationConnector.TranslationExtentions.Translate("ACTIVE_DATABASE"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CheckDatabaseIsWritable();
                }
            }
            else if (item.Tag != null && object.Equals(item.Tag, connectCommandString))
            {
                CreateNewDatabaseLink();
            }
            Refresh();
        }
        /// <summary>
        /// Only warns; a read-only database stays selected.
        /// </summary>
        void CheckDatabaseIsWritable()
        {
            if (!FitTestData.DatabaseManager.TestDatabaseIsWritable(FitTestData.DatabaseManager.GetCurrentDatabase()))
            {
                MessageBox.Show(this, TranslationConnector.TranslationExtentions.Translate("DATABASE_IS_READONLY"),
                    TranslationConnector.TranslationExtentions.Translate("Warning"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region SelectDatabase
        /// <summary>
        /// Returns true only when the manager accepted dbInfo. Whenever a current database exists
        /// afterwards, its name and dbInfo's module are saved to the settings. A null dbInfo, or no
        /// current database, shows a message and runs CreateDefaultDatabase.
        /// </summary>
        private bool SelectDatabase(DatabaseManager.DbInfo dbInfo)
        {
            bool ok = false;

            if (dbInfo != null)
            {
                try
                {
                    ok = FitTestData.DatabaseManager.SelectDatabase(dbInfo.Module, dbInfo.Name);
                }
                catch (FitTestData.IFitTestDatabaseLinkException exc)
                {
                    ok = false;
                    string msg = String.Format("{0} \"{1}\"...\n\"{2}\"",
                        TranslationConnector.TranslationExtentions.Translate("DATABASE_LINK_ERROR"),
                        dbInfo.Name,
                        TranslationConnector.TranslationExtentions.Translate(exc.Message));
                    MessageBox.Show(this, msg, TranslationConnector.TranslationExtentions.Translate("DATABASE_LINK_ERROR"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if ((dbInfo != null) && (FitTestData.DatabaseManager.GetCurrentDatabase() != null))
            {
                FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbName = FitTestData.DatabaseManager.GetCurrentDatabase().DatabaseName;
                FitPro.FrmMainWindow.FPsetMgr.set.ActiveDbModuleName = dbInfo.Module;
            }
            else
            {
                string msg1 = TranslationConnector.TranslationExtentions.Translate("NO_VALID_DATABASE");
                string msg2 = TranslationConnector.TranslationExtentions.Translate("RECREATE_DEFAULT_DATABASE");
                string msg = String.Format("{0}.  {1}", msg1, msg2);
                MessageBox.Show(this, msg, TranslationConnector.TranslationExtentions.Translate("Error"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Can open the link dialog or end with a fatal Close, as described for
                // CreateDefaultDatabase.
                CreateDefaultDatabase();
            }

            Refresh();
            
            return ok;
        }
        #endregion

        private void dataRecordToolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Table names come from DB_TABLE_NAMES entries 1, 3 and 2 for people, respirators and
            // protocols. The export destination and the import source share the same shell folder
            // string.
            var flashParameters = new ExportFlashParameters
            {
                PeopleTable = FitProConstants.DB_TABLE_NAMES[1],
                RespTable = FitProConstants.DB_TABLE_NAMES[3],
                ProtoTable = FitProConstants.DB_TABLE_NAMES[2],
                FlashDriveDstFolder = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}",
                DBexchImportSrcFolder = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}",
                XmlExtension = ".xml",
                ApplicationName = "FitPro+",
                DbSchemaVersion = "1.0"
            };
            var dataRecordTools = new FitTestData.DataRecordToolsForm(FitTestSettings.PersistentSettings.Instance.SettingsDirectory, flashParameters, programSettings);
            dataRecordTools.ShowDialog();
            // The tools dialog can add or change databases, so the link menu is rebuilt
            // afterwards.
            populateDatabaseLinks();
        }

        private void createNewLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewDatabaseLink();
        }

        private void removeLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the delete dialog, the manager's current database is selected again. This
            // saves its name and module, or falls back to a default database if none remains, and
            // the menu is then rebuilt.
            FitTestGUI.DeleteDatabaseLink linkDb = new DeleteDatabaseLink();
            linkDb.ShowDialog();
            SelectDatabase(FitTestData.DatabaseManager.CurrentDatabaseInfo);
            populateDatabaseLinks();
        }

        //------------------------------------------------------------------------
        // Methods to support operation of ToolStripDropDownButton1 
        //------------------------------------------------------------------------
        #region Streamlined Menu Handlers
        private void MenuDatabaseEditRespirator_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;    // method call takes a while
            // The respirator editor works on whatever database is current at click time.
            FitTestGUI.RespiratorEditorForm RespiratorForm = new FitTestGUI.RespiratorEditorForm(FitTestData.DatabaseManager.GetCurrentDatabase());
            RespiratorForm.ShowDialog();
        }

        private void MenuDatabaseEditFitTest_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;    // method call takes a while
            FrmDbFitTestTable fitTestTable = new FrmDbFitTestTable();
            fitTestTable.ShowDialog();
        }

        private void MenuDatabaseEditPeople_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;    // method call takes a while
            // Opens the people editor on the current database with no preset person and all three
            // flags false.
            FitTestGUI.PeopleEditorForm PeopleForm = new FitTestGUI.PeopleEditorForm(FitTestData.DatabaseManager.GetCurrentDatabase(), (FitTestData.PersonRecord)null, false, false, false);
            PeopleForm.ShowDialog();
        }

        private void MenuDatabaseEditProtocol_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            String saveProtocolName = FPsetMgr.set.DefaultProtName;
            string modelName = FPsetMgr.set.PortaCountModelName;
            // The protocol table opens on the saved default protocol and PortaCount model name,
            // with the flag false.
            FrmDbProtocolTable dbpt = new FrmDbProtocolTable(saveProtocolName, modelName, false);
            dbpt.ShowDialog();
        }

        private void MenuReportSelectReport_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;    // method call takes a while
            FrmRpDesigner DlgReport = new FrmRpDesigner();
            // The handler is attached only while the dialog is open. The removal below works with
            // a new delegate because delegates compare equal by target and method.
            DlgReport.DatabaseSelectionChanged += new EventHandler<EventArgs>(dlgRp_DatabaseSelectionChanged);
            DlgReport.ShowDialog();
            // Clean up after DlgReport is used
            DlgReport.DatabaseSelectionChanged -= new EventHandler<EventArgs>(dlgRp_DatabaseSelectionChanged);
        }

        /// <summary>
        /// Repaints so the title shows the newly active database.
        /// </summary>
        void dlgRp_DatabaseSelectionChanged(object sender, EventArgs e)
        {
            Refresh();
        }


        private void MenuReportSingleFitTest_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;    // method call takes a while
            FrmDbFitTestTable fitTestTable = new FrmDbFitTestTable();
            fitTestTable.ShowDialog();
        }

        private void MenuSetupGlobalFitTestOptions_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;    // method call takes a while
            FrmFitProGlobalOptions globalSettings = new FrmFitProGlobalOptions();
            globalSettings.DatabaseSelectionChanged += new EventHandler<EventArgs>(dlg_DatabaseSelectionChanged);
            // The options dialog gets the current language index and may change it. Afterwards the
            // language is switched, the menu rebuilt, all strings re-translated, the report
            // settings reloaded and the window repainted.
            globalSettings.LanguageIdx = this.translationManager.LanguageIdx;
            globalSettings.ShowDialog();
            // Clean up after DbOpts is used
            globalSettings.DatabaseSelectionChanged -= new EventHandler<EventArgs>(dlg_DatabaseSelectionChanged);

            translationManager.SetCurrentLanguageByIndex(globalSettings.LanguageIdx);
            populateDatabaseLinks();
            translationManager.UpdateStrings();
            InitializeReports();
            Refresh();
        }

        /// <summary>
        /// Raised by the options dialog while it is open; it keeps the link menu and title in step
        /// with the database it selects.
        /// </summary>
        void dlg_DatabaseSelectionChanged(object sender, EventArgs e)
        {
            populateDatabaseLinks();
            Refresh();
        }

        private void MenuSetupCommunicationPorts_Click(object sender, EventArgs e)
        {
            PortaCountIF.IPortaCountModule SelectedModule = PortaCountIF.PortaCountManager.Instance.SelectedModule;
            PortaCountIF.SelectPortaCountModule module = new PortaCountIF.SelectPortaCountModule();

            // Only a confirmed module choice leads on. The module is configured, units are
            // connected, post-connection configuration runs, and a status summary lists every
            // connected unit.
            if (module.ShowDialog() == DialogResult.OK)
            {
                PortaCountIF.PortaCountManager.Instance.ModuleConfiguration();
                Cursor.Current = Cursors.WaitCursor;

                connectToPortaCounts();
                PortaCountIF.PortaCountManager.Instance.PostConnectionConfiguration();
                
                this.BringToFront();
                Activate();
                summarizePortaCountConnections();
            }
        }

        private void MenuHelpHelpFileContents_Click(object sender, EventArgs e)
        {
            string startupFolder = System.Windows.Forms.Application.StartupPath;
            string helpFile = "\\FitPro-Software-Users-Manual.pdf";
            // Trim removes the leading backslash, so Path.Combine appends the name to the startup
            // folder instead of treating it as a rooted path.
            string fileName = System.IO.Path.Combine(startupFolder, helpFile.Trim('\\'));
            try
            {
                if (!System.IO.File.Exists(fileName))
                {
                    string msg = string.Format("File not found\r\n{0}", fileName);
                    string title = translationManager.GetString(1650);  // Error
                    string caption = "FitPro+";
                    System.Windows.Forms.MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Opens the PDF with whatever program the shell associates with it. Launch
                    // failures are reported with the full exception text.
                    System.Diagnostics.Process.Start(fileName);
                }
            }    // end try
            catch (Exception exc)
            {
                string msg = string.Format(
                    "Error Launching {0}:\n\n    {1}",
                    fileName, exc.ToString());
                MessageBox.Show(msg, "FitPro+", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MenuHelpAboutFitPro_Click(object sender, EventArgs e)
        {
            FrmFitProAboutBox fitproAbout = new FrmFitProAboutBox();
            fitproAbout.ShowDialog();
        }
        #endregion

        #region add methods to handle database backup and restore
        /// <summary>
        /// The backup dialog does its work itself; nothing here changes the active database.
        /// </summary>
        private void MenuDatabaseBackup_Click(object sender, EventArgs e)
        {

            FitTestGUI.DatabaseBackup BackupDialog = new FitTestGUI.DatabaseBackup();
            BackupDialog.ShowDialog();
        }

        private void MenuDatabaseRestore_Click(object sender, EventArgs e)
        {
            FitTestGUI.DatabaseRestore RestoreDialog = new FitTestGUI.DatabaseRestore();
            RestoreDialog.ShowDialog();
        }

        
        #endregion

        #region PortaCount connectivity and  RealTime, Daily Check and Fit test handlers

        /// <summary>
        /// Follows the same steps as the real-time and fit-test handlers: connect, stop with a
        /// message if no unit is found, stop if the selected module lacks the feature, and open the
        /// dialog only when LockUnits(true) succeeds, otherwise report the lock.
        /// </summary>
        private void MenuPortaCountDailyChecks_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Connecting again each time picks up units plugged in since start-up and refreshes
            // the connect button.
            int ncount = connectToPortaCounts();

            if (ncount == 0)
            {
                string msg;
                msg = string.Format("{0}", TranslationConnector.TranslationExtentions.Translate("PORTACOUNT_NOT_FOUND"));
                string title = TranslationConnector.TranslationExtentions.Translate("PROGRAM_DISPLAY_NAME");
                System.Windows.Forms.MessageBox.Show(this,
                    msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (PortaCountIF.PortaCountManager.Instance.SupportsDailyCheck == false)
            {
                string s2 = TranslationConnector.TranslationExtentions.Translate("FUNCTION_NOT_SUPPORTED_BY_MODULE");
                string s1 = string.Format("{0} {1}",
                    s2,
                    PortaCountIF.PortaCountManager.Instance.SelectedModule.GetPlugInDisplayName());
                System.Windows.Forms.MessageBox.Show(this,
                    s1,
                    TranslationConnector.TranslationExtentions.Translate("Daily Check"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (PortaCountIF.PortaCountManager.Instance.LockUnits(true))
            {
                Cursor.Current = Cursors.WaitCursor; ;
                // Opened as owned by this window, with false as its constructor argument.
                FrmFtDailyCheckMultiple DlgFt = new FrmFtDailyCheckMultiple(false);
                DlgFt.Owner = this;
                DlgFt.ShowDialog();
            }
            else
            {
                MessageBox.Show(this,
                    TranslationConnector.TranslationExtentions.Translate("PORTACOUNT_IS_LOCKED"),
                    TranslationConnector.TranslationExtentions.Translate("PROGRAM_DISPLAY_NAME"));
            }
        }

        private void MenuPortaCountRealTime_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int ncount = connectToPortaCounts();

            if (ncount == 0)
            {
                string msg;
                msg = string.Format("{0}", TranslationConnector.TranslationExtentions.Translate("PORTACOUNT_NOT_FOUND"));
                string title = TranslationConnector.TranslationExtentions.Translate("PROGRAM_DISPLAY_NAME");
                System.Windows.Forms.MessageBox.Show(this,
                    msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (PortaCountIF.PortaCountManager.Instance.SupportsRealtime == false)
            {
                string s2 = TranslationConnector.TranslationExtentions.Translate("FUNCTION_NOT_SUPPORTED_BY_MODULE");
                string s1 = string.Format("{0} {1}",
                    s2,
                    PortaCountIF.PortaCountManager.Instance.SelectedModule.GetPlugInDisplayName());
                System.Windows.Forms.MessageBox.Show(this,
                    s1,
                    TranslationConnector.TranslationExtentions.Translate("PortaCount RealTime"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (PortaCountIF.PortaCountManager.Instance.LockUnits(true))
            {
                Cursor.Current = Cursors.WaitCursor; ;
                // Owned by this window so it stays above it while modal.
                FitTestGUI.RealtimeForm realtimeForm = new RealtimeForm();
                realtimeForm.Owner = this;
                realtimeForm.ShowDialog();
            }
            else
            {
                MessageBox.Show(this,
                    TranslationConnector.TranslationExtentions.Translate("PORTACOUNT_IS_LOCKED"),
                    TranslationConnector.TranslationExtentions.Translate("PROGRAM_DISPLAY_NAME"));
            }
        }

        private void MenuPortaCountFitTest_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int ncount = connectToPortaCounts();
            // Brings the main window back to the front after the connection attempt, before any
            // message is shown.
            Activate();
            if (ncount == 0)
            {
                string msg;
                msg = string.Format("{0}", TranslationConnector.TranslationExtentions.Translate("PORTACOUNT_NOT_FOUND"));
                string title = TranslationConnector.TranslationExtentions.Translate("PROGRAM_DISPLAY_NAME");
                System.Windows.Forms.MessageBox.Show(this,
                    msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (PortaCountIF.PortaCountManager.Instance.SupportsFitTest == false)
            {
                string s2 = TranslationConnector.TranslationExtentions.Translate("FUNCTION_NOT_SUPPORTED_BY_MODULE");
                string s1 = string.Format("{0} {1}",
                    s2,
                    PortaCountIF.PortaCountManager.Instance.SelectedModule.GetPlugInDisplayName());
                System.Windows.Forms.MessageBox.Show(this,
                    s1,
                    TranslationConnector.TranslationExtentions.Translate("Fit Test"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            if (PortaCountIF.PortaCountManager.Instance.LockUnits(true))
            {
                Cursor.Current = Cursors.WaitCursor; ;
                FitTestData.IFitTestDatabase PersCurrentDB = FitTestData.DatabaseManager.GetCurrentDatabase();

                // Applies today's default protocol to the current database just before the fit
                // test form reads it.
                PersCurrentDB.SelectedProtocolName = FPsetMgr.set.DefaultProtName;    // today's selected protocol

                FrmFtMultiple FitTest = new FrmFtMultiple(); ;
                FitTest.Owner = this;

                System.Windows.Forms.DialogResult dr = FitTest.ShowDialog();
                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    // do nothing
                }

                else if (dr == DialogResult.Abort)
                {
                    MessageBox.Show(this, TranslationConnector.TranslationExtentions.Translate("UDX_399"),
                        TranslationConnector.TranslationExtentions.Translate("SELECT_PROTOCOL"));
                    MenuDatabaseEditProtocol_Click(this, new EventArgs());
                    return;
                }
            }
            else
            {
                MessageBox.Show(this,
                    TranslationConnector.TranslationExtentions.Translate("PORTACOUNT_IS_LOCKED"),
                    TranslationConnector.TranslationExtentions.Translate("PROGRAM_DISPLAY_NAME"));
            }
        }
        #endregion

        #region OnToolbarButtonClick
        private void toolStripButtonPeopleTable_Click(object sender, EventArgs e)
        {
            MenuDatabaseEditPeople_Click(sender, e);
        }

        private void MenuFileReportPrintSetup_Click(object sender, EventArgs e)
        {
            ReportPrintingAndSetup.SetupReportPrinter(this);
        }

        private void MenuFileCardPrintSetup_Click(object sender, EventArgs e)
        {
            ReportPrintingAndSetup.SetupCardPrinter(this);
        }

        private void toolStripButtonRespTable_Click(object sender, EventArgs e)
        {
            MenuDatabaseEditRespirator_Click(sender, e);
        }

        private void toolStripButtonProtocolTable_Click(object sender, EventArgs e)
        {
            MenuDatabaseEditProtocol_Click(sender, e);
        }

        private void toolStripButtonFitTable_Click(object sender, EventArgs e)
        {
            // The Fit Table toolbar button opens the fit-test table through the Single Fit Test
            // report handler.
            MenuReportSingleFitTest_Click(sender, e);
        }

        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            MenuPortaCountFitTest_Click(sender, e);
        }

        private void toolStripButtonRT_Click(object sender, EventArgs e)
        {
            MenuPortaCountRealTime_Click(sender, e);
        }

        private void toolStripButtonDaily_Click(object sender, EventArgs e)
        {
            MenuPortaCountDailyChecks_Click(sender, e);
        }

        private void toolStripButtonSelReport_Click(object sender, EventArgs e)
        {
            MenuReportSelectReport_Click(sender, e);
        }

        private void toolStripButtonFTReport_Click(object sender, EventArgs e)
        {
            MenuReportSingleFitTest_Click(sender, e);
        }

        private void toolStripButtonCom_Click(object sender, EventArgs e)
        {
            MenuSetupCommunicationPorts_Click(sender, e);
        }

        private void toolStripButtonOptions_Click(object sender, EventArgs e)
        {
            // Holding exactly Shift, Ctrl and Alt opens the settings folder in the shell, and any
            // failure is ignored. Any other modifier state opens the global options.
            if (ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt))
            {
                try
                {
                    System.Diagnostics.Process.Start(FitTestSettings.PersistentSettings.Instance.SettingsDirectory);
                }
                catch (Exception exc)
                {

                }
            }
            else
            {
                MenuSetupGlobalFitTestOptions_Click(sender, e);
            }
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            // The Help toolbar button opens the About box, not the PDF manual.
            MenuHelpAboutFitPro_Click(sender, e);
        }

        /// <summary>
        /// Works only for a user-initiated close without DbError. It saves the language and
        /// database folder to the INI file and backs up the database, then asks to confirm. No
        /// cancels the close; Yes releases the PortaCount units and stores report settings.
        /// </summary>
        private void FrmMainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {   
            if (FrmMainWindow.DbError == false)
            {
                // Save the selected database name
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // This local shadows the static field and is fetched again from the settings
                    // factory.
                    FitProSettingsManager FPsetMgr = FitProSettingsManager.GetFitProSettingsManager();
                    FPsetMgr.set.LanguageCode = this.translationManager.LanguageIdx;

                    if (!string.IsNullOrEmpty(FPsetMgr.set.ActiveDbName))
                    {
                        // FileInfo resolves the stored name; a bare name such as "Default"
                        // resolves against the current working directory, whose path is saved.
                        System.IO.FileInfo finfo = new System.IO.FileInfo(FPsetMgr.set.ActiveDbName);
                        FPsetMgr.set.ActiveDbFolderPath = finfo.DirectoryName;
                    }

                    // Settings and the backup are written before the question. They therefore
                    // happen even if the user then answers No.
                    FPsetMgr.StoreAllValuesToINIfile();
                    this.BackupCurrentDatabase();
                    String msg = this.translationManager.GetString(43);
                    string caption = this.translationManager.GetString(15);
                    DialogResult result = MessageBox.Show(
                        msg,
                        caption,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        PortaCountIF.PortaCountManager.Instance.LockUnits(false);
                        // m_ReportSettingsMgr is set by InitializeReports at the end of a
                        // successful load.
                        m_ReportSettingsMgr.StoreAllValuesToReportINIfile();
                    }
                }
            }
        }

        private void toolStripButtonConnect_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The unit count is not used here; the summary dialog below reads the connected units
            // directly.
            int ncount = connectToPortaCounts();
            System.Threading.Thread.Sleep(10);
            this.BringToFront();
            Activate();
            // put together a message about all of the PortaCounts
            summarizePortaCountConnections();
        }

        /// <summary>
        /// Walks every unit slot the manager reports and lists only the connected ones. Each gets
        /// serial, model, firmware and N95/N99 support as Yes/No, followed by a blank line. With
        /// none connected the text is only the not-found message.
        /// </summary>
        private void summarizePortaCountConnections()
        {
            PortaCountIF.PortaCountManager Manager = PortaCountIF.PortaCountManager.Instance;
            StringBuilder sb = new StringBuilder();
            int ncount = 0;
            for (int index = 0; index < Manager.Units; index++)
            {
                PortaCountIF.IPortaCount PortaCount = Manager.unit(index);
                if (PortaCount.IsConnected)
                {
                    sb.AppendFormat("{0} {1},\n{2} {3},\n{4} {5},\nN95:{6}, N99:{7}\n",
                        TranslationConnector.TranslationExtentions.Translate("SERIAL_NUMBER"), PortaCount.SN,
                        TranslationConnector.TranslationExtentions.Translate("MODEL_NUMBER"), PortaCount.Model,
                        TranslationConnector.TranslationExtentions.Translate("FIRMWARE_VERSION"), PortaCount.FirmwareVersion,
                        PortaCount.SupportsN95 ? TranslationConnector.TranslationExtentions.Translate("MBX_YES") : TranslationConnector.TranslationExtentions.Translate("MBX_NO"),
                        PortaCount.SupportsN99 ? TranslationConnector.TranslationExtentions.Translate("MBX_YES") : TranslationConnector.TranslationExtentions.Translate("MBX_NO"));
                    sb.AppendLine();
                    ncount++;
                }
            }

            if (ncount == 0)
            {
                sb.Append(TranslationConnector.TranslationExtentions.Translate("PORTACOUNT_NOT_FOUND"));
            }

            string msg = sb.ToString();
            string title = TranslationConnector.TranslationExtentions.Translate("PORTACOUNT_STATUS");
            MessageBox.Show(this,
                msg, title, MessageBoxButtons.OK,	MessageBoxIcon.Information);

        }

        /// <summary>
        /// Returns how many serial numbers the manager reports as connected and sets the connect
        /// button to match. Example: a list of two serials gives flag 0, a tooltip listing both,
        /// and a result of 2. A null or empty list gives flag 1 and 0. Units are locked only when
        /// Connect succeeds.
        /// </summary>
        private int connectToPortaCounts()
        {
            if (PortaCountIF.PortaCountManager.Instance.Connect()) // modifed for multiple pc support
            {
                PortaCountIF.PortaCountManager.Instance.LockUnits(true);    // modifed for multiple pc support
            }

            int ncount = 0;

            string[] snList = PortaCountIF.PortaCountManager.Instance.GetConnectedSerialNumberList();
            if ((snList == null) || (snList.Length == 0))
            {
                SetToolStripButtonConnectMulti(1, snList);
            }
            else
            {
                SetToolStripButtonConnectMulti(0, snList);
                ncount = snList.Length;
            }
            return ncount;
        }

        /// <summary>
        /// The flag picks image 0, 1 or 2 from imageList_Buttons, whose keys are Connected,
        /// Not_Connected and QConnect. Any other value leaves the button unchanged. The tooltip
        /// text comes from string ids 1468 and 1467.
        /// </summary>
        public void SetToolStripButtonConnect(int connectFlag)
        {
            // is the PortaCount allocated?
            if (connectFlag == 0)
            {
                // PortaCount is connected
                toolStripButtonConnect.Image = imageList_Buttons.Images[0];
                string msg = translationManager.GetString(1468);
                // Built from the settings host and the strPortaCount fields, which hold the
                // unknown marker unless they have been set.
                toolStripButtonConnect.ToolTipText = msg + " "
                                + FitPro.FrmMainWindow.FPsetMgr.set.Host + "   "
                                + strPortaCountModelNumber + " - " + strPortaCountSerialNumber
                                + " - " + strPortaCountVersion;
                return;
            }

            if (connectFlag == 1)
            {
                // PortaCount is NOT connected
                toolStripButtonConnect.Image = imageList_Buttons.Images[1];
                toolStripButtonConnect.ToolTipText = translationManager.GetString(1467);
                return;
            }

            if (connectFlag == 2)
            {
                // NOT an IP interface - PortaCountPro
                toolStripButtonConnect.Image = imageList_Buttons.Images[2];
                translationManager.GetString(1467);
                toolStripButtonConnect.ToolTipText = translationManager.GetString(1467) + " - "
                                + FitPro.FrmMainWindow.FPsetMgr.set.Host + " : "
                                + FitPro.FrmMainWindow.FPsetMgr.set.Port;
            }
        }

        /// <summary>
        /// Follows the same flag-to-image mapping as SetToolStripButtonConnect. For flag 0, the
        /// tooltip lists each serial in snList on its own line under the id 1468 text.
        /// connectToPortaCounts passes only flags 0 and 1.
        /// </summary>
        public void SetToolStripButtonConnectMulti(int connectFlag, String[] snList)
        {
            // is the PortaCount allocated?
            if (connectFlag == 0)
            {
                // PortaCount is connected
                toolStripButtonConnect.Image = imageList_Buttons.Images[0];
                string msg = translationManager.GetString(1468);
                StringBuilder msgString = new StringBuilder(msg);
                msgString.AppendLine();
                foreach (string s in snList)
                {
                    msgString.AppendLine(s);
                }
                toolStripButtonConnect.ToolTipText = msgString.ToString();
                return;
            }

            if (connectFlag == 1)
            {
                // PortaCount is NOT connected
                toolStripButtonConnect.Image = imageList_Buttons.Images[1];
                toolStripButtonConnect.ToolTipText = translationManager.GetString(1467);
                return;
            }

            if (connectFlag == 2)
                {
                    // NOT an IP interface - PortaCountPro
                    toolStripButtonConnect.Image = imageList_Buttons.Images[2];
                    translationManager.GetString(1467);
                    toolStripButtonConnect.ToolTipText = translationManager.GetString(1467) + " - "
                                    + FitPro.FrmMainWindow.FPsetMgr.set.Host + " : "
                                    + FitPro.FrmMainWindow.FPsetMgr.set.Port;
            }
        }

        #endregion

        private void MenuPortaCountDailyCheckSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;    // method call takes a while
            // Opens the daily check settings as a modal dialog; nothing here reads its result.
            FrmFtDailyCheckTestSettings fitTestSettings = new FrmFtDailyCheckTestSettings();
            fitTestSettings.ShowDialog();
        }

        /// <summary>
        /// Every repaint rebuilds the title from ActiveDbName. This is why handlers call Refresh
        /// after a database change.
        /// </summary>
        private void FrmMainWindow_Paint(object sender, PaintEventArgs e)
        {
            this.Text = "FitPro+: " + FPsetMgr.set.ActiveDbName;
        }

        private void MenuFileExit_Click(object sender, EventArgs e)
        {
            // Closing this way goes through FrmMainWindow_FormClosing like the window's close box.
            Close();
        }
    }
}
