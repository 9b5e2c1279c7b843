/*
 * Keeps one shared set of report, card and MRCard page settings, plus a list of report
 * definitions, and moves them between public fields and a per-user XML profile file. The private
 * constructor runs once through the static instance. It places the file in the user's settings
 * folder and seeds it from a copy beside the executable when the file is missing.
 * LoadAllValuesFromReportINIfile must run before the list methods, because it builds m_ReportList
 * from numbered Report sections; GetReportByIndex, AddCustomReport and RemoveReportByIndex then
 * edit that array, and StoreAllValuesToReportINIfile writes everything back. Three registry
 * helpers read or swap the current user's printer Device value and read the Internet Explorer
 * version.
 */
using System;
using System.Windows.Forms;    // MessageBox
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.Win32;

using FitTestData;
using AMS.Profile;

namespace FitPro
{
    /// <summary>
    /// This class manages the report settings in the report XML file
    /// and holds variables for other classes to access during program execution.
    /// </summary>
	public sealed class ReportSettingsManager		// Singleton
    {
        #region Class Data
        /// <summary>
        /// Shared counters and selections. RPnumOfReports sets how many Report sections the load
        /// reads, and AddCustomReport and RemoveReportByIndex keep it equal to m_ReportList's
        /// length. RPdbTables and RPreportNames start as empty lists in the constructor.
        /// </summary>
        public FitProConstants.ReportSettings ReportSet;

        // these are settings handled in the report XML file in the user's settings directory
        public const string ReportSettingsFile = "FitPro3Report.xml";	// name of FitPro Report "ini" file
        /// <summary>
        /// Full path of the per-user settings file, fixed once in the constructor as the settings
        /// directory joined with ReportSettingsFile; both the XML profile and the seeding copy use
        /// it.
        /// </summary>
        private string reportINIfileName;
        public string ReportINIfileName { get { return reportINIfileName; } }

        /// <summary>
        /// Built by the static initializer the first time the class is touched, so the constructor,
        /// including its file copy, runs once per process; every caller shares the same fields
        /// through instance.
        /// </summary>
        private static readonly ReportSettingsManager privateInstance = new ReportSettingsManager();
        public static ReportSettingsManager instance
        {
            get { return privateInstance; }
        }

        // Report Page sizing variables
        public int m_nReportMarginBottom;
        /// <summary>
        /// Report page margins and size come from the Report section, with 100 for each margin and
        /// 850 by 1100 for the page when the keys are absent.
        /// </summary>
        public int m_nReportMarginTop;
        public int m_nReportMarginLeft;
        public int m_nReportMarginRight;
        public String m_strReportPaperName;
        public String m_strReportPaperKind;		// type of paper from the dialog
        public int m_nReportPageWidth;
        public int m_nReportPageHeight;
        public String m_strReportPrinterName;
        /// <summary>
        /// LoadAllValuesFromReportINIfile does not read this flag; it resets it to false on every
        /// load, even though StoreAllValuesToReportINIfile writes it under Report/Landscape.
        /// </summary>
        public bool m_bReportLandscape;
        /// <summary>
        /// Both flags default to true on load and are kept under ShowSignature and ShowCard in the
        /// Report section.
        /// </summary>
        public bool m_bShowSig;
        public bool m_bShowCard;

        // Card Page sizing variables
        public int m_nCardMarginBottom;
        /// <summary>
        /// Card margins, paper and printer come from the Card section with the same defaults as the
        /// report page, except that Landscape is read from the file here and defaults to false.
        /// </summary>
        public int m_nCardMarginTop;
        public int m_nCardMarginLeft;
        public int m_nCardMarginRight;
        public String m_strCardPaperName;
        public String m_strCardPaperKind;		// type of paper from the dialog
        public int m_nCardPageWidth;
        public int m_nCardPageHeight;
        public bool m_bCardLandscape;
        public String m_strCardPrinterName;
        // MR Card Data
        public int m_nMRCardMarginBottom;
        /// <summary>
        /// MRCard has no paper kind field, and its Landscape defaults to true on load, unlike the
        /// Card and Report pages.
        /// </summary>
        public int m_nMRCardMarginTop;
        public int m_nMRCardMarginLeft;
        public int m_nMRCardMarginRight;
        public String m_strMRCardPaperName;
        public int m_nMRCardPageWidth;
        public int m_nMRCardPageHeight;
        public bool m_bMRCardLandscape;
        public String m_strMRCardPrinterName;

        /// <summary>
        /// Both lines are stored in the Card section of the file, not in a section of their own.
        /// </summary>
        public String m_strCompanyLine;
        public String m_strMethodLine;

        // Report Definition Variables
        public Report[] m_ReportList;
        public String m_strRepDBName;
        public String m_strRepDBConnStr;

        // non-persistent
        private AMS.Profile.Profile m_ReportINIfile;
    	#endregion

        #region Class Methods

        /// <summary>
        /// Resolves the per-user file path, opens the XML profile on it, seeds the file if needed,
        /// then readies the empty report lists. m_ReportList stays null until
        /// LoadAllValuesFromReportINIfile runs, so GetReportByIndex and RemoveReportByIndex called
        /// earlier treat the list as empty.
        /// </summary>
        private ReportSettingsManager()		// "Singleton"
        {
            // for each user to have their own and not replace program files
            reportINIfileName = Path.Combine(FitTestSettings.PersistentSettings.Instance.SettingsDirectory, ReportSettingsFile);
            // The profile object is created against the user path before the copy below, so it
            // refers to the user's file even when that file only appears afterwards.
            m_ReportINIfile = new AMS.Profile.Xml(ReportINIfileName);

            // cerate new report file from exe location if not exist
            string exeLoc = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), ReportSettingsFile);
            // Any copy or attribute failure is swallowed so construction still completes; the
            // profile keeps pointing at reportINIfileName whether or not the file now exists.
            try
            {
                // Seeds only when the user has no file yet and a copy sits beside the executing
                // assembly, so an existing user file and its edits are not replaced here.
                if (!File.Exists(reportINIfileName) && File.Exists(exeLoc))
                {
                    File.Copy(exeLoc, reportINIfileName);
                    // clear read-only flag "0x00000001"
                    FileAttributes attributes = File.GetAttributes(reportINIfileName);
                    // The copy can carry the source's read-only attribute. Clearing only that flag
                    // lets StoreAllValuesToReportINIfile write to the user's copy and leaves the
                    // other attributes as they were.
                    attributes = attributes & ~FileAttributes.ReadOnly;
                    File.SetAttributes(reportINIfileName, attributes);
                }
            }
            catch (Exception) { }

            // Fresh lists replace whatever ReportSet held; nothing in this class adds to them
            // afterwards.
            ReportSet.RPdbTables = new System.Collections.ArrayList();
            ReportSet.RPreportNames = new System.Collections.ArrayList();

            // User report definitions loaded in from REPORT ini & add arr
            m_ReportList = null;
        }		// private constructor for singleton

        // pass the desired index to get, returns null or Report
        public Report GetReportByIndex(int index)
        {
            // Matches on each report's stored m_nReportIndex rather than its array position and
            // returns the first match; a null or empty list, or no match, gives null. Example:
            // with reports indexed 0 to 8 and a custom one indexed 12 at position 9, asking for 12
            // returns the report at position 9.
            if (m_ReportList == null || m_ReportList.Length < 1) return null;
            for (int k = 0, s = m_ReportList.Length; k < s; k++)
                if (m_ReportList[k].m_nReportIndex == index)
                    return m_ReportList[k];
            return null;
        }

        // false means there is already a report with the index of ReportIndex
        public bool AddCustomReport(int ReportIndex, String strReportName)
        {
            // Expects LoadAllValuesFromReportINIfile to have built m_ReportList first. If a report
            // already uses ReportIndex, the call returns false and nothing changes.
            for (int k = 0, s = m_ReportList.Length; k < s; k++)
                if (m_ReportList[k].m_nReportIndex == ReportIndex)
                    return false;

            try
            {
                // Array.Resize copies into a new array one slot longer, so the new Report lands in
                // the last slot. RPnumOfReports is raised with it so the next store and load agree
                // on the count.
                Array.Resize(ref this.m_ReportList, this.m_ReportList.Length + 1);
                this.m_ReportList[this.m_ReportList.Length - 1] = new Report();
                this.m_ReportList[this.m_ReportList.Length - 1].m_strReportName = strReportName;
                this.m_ReportList[this.m_ReportList.Length - 1].m_nReportIndex = ReportIndex; 
                ReportSet.RPnumOfReports++;
            }
            catch { return false; }
            return true;
        }

        public void RemoveReportByIndex(int index)
        {
            // Finds the first report whose m_nReportIndex equals index. It removes that report by
            // shifting later entries down one slot and shrinking the array, then lowers
            // RPnumOfReports to match. An absent index leaves everything unchanged.
            if (m_ReportList == null || m_ReportList.Length < 1) return;
            int ptr = 0;
            // When nothing matches, the linear search leaves ptr equal to the length, which the
            // check below uses as the not-found marker.
            for (int ci = m_ReportList.Length; ptr < ci; ptr++)
                if (m_ReportList[ptr].m_nReportIndex == index) break;
            try
            {
                // only if the report was found
                if (ptr != m_ReportList.Length)
                {
                    // Shifting starts just after the found slot and moves each later report down
                    // by one, so the removed entry is overwritten first.
                    for (int cw = ptr + 1; cw < m_ReportList.Length; cw++)   // "shift" reports over
                    {
                        m_ReportList[cw - 1] = m_ReportList[cw];
                        // Each shifted report takes its new position as its index. Example:
                        // indices 0,1,2,3 with index 1 removed become 0,1,2, where the old 2 and 3
                        // now carry 1 and 2. Reports before the removed one keep their indices,
                        // and GetReportByIndex finds the shifted ones by their new numbers.
                        m_ReportList[cw - 1].m_nReportIndex = cw - 1;
                    }
                    // Resizing after the shift drops the last slot, which by then duplicates the
                    // entry moved into the slot before it.
                    Array.Resize(ref this.m_ReportList, this.m_ReportList.Length - 1);
                    ReportSet.RPnumOfReports--;
                }
            }
            catch (Exception exc)
            {
                exc.Message.ToString();
            }
        }

        // after INI constructor, load in values, create copmany if not exist
        public bool LoadAllValuesFromReportINIfile()
        {
            // Reads every setting through the profile, passing a default for each key, and
            // rebuilds m_ReportList from scratch as new Report objects. Any report edits held only
            // in memory are therefore replaced by what the file holds.
            try
            {
                ReportSet.RPreportDB = "";
                ReportSet.RPreportSelIndex = 0;
                // The stored count decides how many Report sections are read, with 9 used when the
                // key is absent. It must match the number of sections
                // StoreAllValuesToReportINIfile wrote.
                ReportSet.RPnumOfReports = m_ReportINIfile.GetValue("Report", "RPnumOfReports", 9);
                ReportSet.RPreportSelIndex = m_ReportINIfile.GetValue("Report", "RPreportSelIndex", 0);
                ReportSet.RPreportDB = m_ReportINIfile.GetValue("Report", "RPreportDB", @"\FitProData.mdf");
                m_bShowSig = m_ReportINIfile.GetValue("Report", "ShowSignature", true);
                m_bShowCard = m_ReportINIfile.GetValue("Report", "ShowCard", true);

                m_nReportMarginTop = m_ReportINIfile.GetValue("Report", "MarginTop", 100);
                m_nReportMarginLeft = m_ReportINIfile.GetValue("Report", "MarginLeft", 100);
                m_nReportMarginRight = m_ReportINIfile.GetValue("Report", "MarginRight", 100);
                m_nReportMarginBottom = m_ReportINIfile.GetValue("Report", "MarginBottom", 100);
                m_strReportPaperName = m_ReportINIfile.GetValue("Report", "PaperName", "Letter");
                m_strReportPaperKind = m_ReportINIfile.GetValue("Report", "PaperKind", "Letter");
                m_nReportPageWidth = m_ReportINIfile.GetValue("Report", "PageWidth", 850);
                m_nReportPageHeight = m_ReportINIfile.GetValue("Report", "PageHeight", 1100);
                m_strReportPrinterName = m_ReportINIfile.GetValue("Report", "PrinterName", "");
                // Landscape for the report page is not taken from the file; it starts as false on
                // every load.
                m_bReportLandscape = false;     // default

                m_nCardMarginTop = m_ReportINIfile.GetValue("Card", "MarginTop", 100);
                m_nCardMarginLeft = m_ReportINIfile.GetValue("Card", "MarginLeft", 100);
                m_nCardMarginRight = m_ReportINIfile.GetValue("Card", "MarginRight", 100);
                m_nCardMarginBottom = m_ReportINIfile.GetValue("Card", "MarginBottom", 100);
                m_strCardPaperName = m_ReportINIfile.GetValue("Card", "PaperName", "Letter");
                m_strCardPaperKind = m_ReportINIfile.GetValue("Card", "PaperKind", "Letter");
                m_nCardPageWidth = m_ReportINIfile.GetValue("Card", "PageWidth", 850);
                m_nCardPageHeight = m_ReportINIfile.GetValue("Card", "PageHeight", 1100);
                m_bCardLandscape = m_ReportINIfile.GetValue("Card", "Landscape", false);
                m_strCardPrinterName = m_ReportINIfile.GetValue("Card", "PrinterName", "");

                m_nMRCardMarginBottom = m_ReportINIfile.GetValue("MRCard", "MarginBottom", 100);
                m_nMRCardMarginTop = m_ReportINIfile.GetValue("MRCard", "MarginTop", 100);
                m_nMRCardMarginLeft = m_ReportINIfile.GetValue("MRCard", "MarginLeft", 100);
                m_nMRCardMarginRight = m_ReportINIfile.GetValue("MRCard", "MarginRight", 100);
                m_strMRCardPaperName = m_ReportINIfile.GetValue("MRCard", "PaperName", "Letter");
                m_nMRCardPageWidth = m_ReportINIfile.GetValue("MRCard", "PageWidth", 850);
                m_nMRCardPageHeight = m_ReportINIfile.GetValue("MRCard", "PageHeight", 1100);
                m_bMRCardLandscape = m_ReportINIfile.GetValue("MRCard", "Landscape", true);
                m_strMRCardPrinterName = m_ReportINIfile.GetValue("MRCard", "PrinterName", "");

                m_strCompanyLine = m_ReportINIfile.GetValue("Card", "CompanyLine", "*** Your company contact information here ***");
                m_strMethodLine = m_ReportINIfile.GetValue("Card", "MethodLine", "QNFT using TELDEVIA PortaCount");

                // Every slot is filled with a new Report first, so each branch below writes into
                // an existing object; the array length equals RPnumOfReports.
                m_ReportList = new Report[ReportSet.RPnumOfReports];
                for (int ci = 0; ci < m_ReportList.Length; ci++) m_ReportList[ci] = new Report();
                for (int ci = 0; ci < ReportSet.RPnumOfReports; ci++)
                {
                    String strSect;
                    // Sections are named by array position (Report0, Report1 and so on), the same
                    // naming StoreAllValuesToReportINIfile uses for each position.
                    strSect = String.Format("Report{0}", ci.ToString());
                    // Positions covered by FitProConstants.ReportName fall back to that built-in
                    // name when ReportName is absent; later positions fall back to an empty name.
                    if (ci < FitProConstants.ReportName.Length)
                        m_ReportList[ci].m_strReportName = m_ReportINIfile.GetValue(strSect, "ReportName", FitProConstants.ReportName[ci]);
                    else
                        m_ReportList[ci].m_strReportName = m_ReportINIfile.GetValue(strSect, "ReportName", "");
                    // The stored index, not the position, picks the branch below. When the key is
                    // absent it defaults to the position, so a Report3 section without ReportIndex
                    // is treated as index 3.
                    m_ReportList[ci].m_nReportIndex = m_ReportINIfile.GetValue(strSect, "ReportIndex", ci);
                    m_ReportList[ci].m_bLandscape = m_ReportINIfile.GetValue(strSect, "Landscape", false);
                    String strColName, strWidth;

                    // special reporting cases for constant reports, those we know field names, widths
                    if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.ALLPEO)
                    {		// Report 0 : All People List
                        m_ReportList[ci].nbrColumns = 5;
                        // This branch and those through DQNFT take their table, column names and
                        // base SQL from FitProConstants on each load and ignore any Table, SQLBase
                        // or ColumnName keys in the section. Only their column widths come from
                        // the file, each defaulting to 1.5in.
                        m_ReportList[ci].m_strTable = FitProConstants.DB_TABLE_NAMES[1];
                        m_ReportList[ci].m_bSelAllCols = false;
                        String strCol1 = FitProConstants.DB_PEOPLE_DISPLAY_COLNAMES[2];
                        String strCol2 = FitProConstants.DB_PEOPLE_DISPLAY_COLNAMES[1];
                        String strCol3 = FitProConstants.DB_PEOPLE_DISPLAY_COLNAMES[3];
                        String strCol4 = FitProConstants.DB_PEOPLE_DISPLAY_COLNAMES[4];
                        String strCol5 = FitProConstants.DB_PEOPLE_DISPLAY_COLNAMES[5];

                        // Columns are taken from the people display names in the order 2,1,3,4,5,
                        // and the same names fill m_Columns, so the SELECT list and the columns
                        // line up by position. Example: the result reads SELECT n2,n1,n3,n4,n5
                        // FROM the table, where nK is the name in slot K.
                        StringBuilder sql1 = new StringBuilder("SELECT ");

                        sql1.AppendFormat("{0},{1},{2},", strCol1, strCol2, strCol3);
                        sql1.AppendFormat("{0},{1} FROM {2}", strCol4, strCol5, m_ReportList[ci].m_strTable);
                        m_ReportList[ci].m_strSQLBase = sql1.ToString();   // save SQL in class member variable

                        // m_Columns must already hold at least five entries here; otherwise the
                        // assignment throws and the load returns false.
                        m_ReportList[ci].m_Columns[0].m_strColName = strCol1;
                        m_ReportList[ci].m_Columns[1].m_strColName = strCol2;
                        m_ReportList[ci].m_Columns[2].m_strColName = strCol3;
                        m_ReportList[ci].m_Columns[3].m_strColName = strCol4;
                        m_ReportList[ci].m_Columns[4].m_strColName = strCol5;

                        m_ReportList[ci].m_Columns[0].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth0", "1.5in");
                        m_ReportList[ci].m_Columns[1].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth1", "1.5in");
                        m_ReportList[ci].m_Columns[2].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth2", "1.5in");
                        m_ReportList[ci].m_Columns[3].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth3", "1.5in");
                        m_ReportList[ci].m_Columns[4].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth4", "1.5in");
                    }
                    else if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.ALLRESP)
                    {		// Report 1 : All Respirators List
                        m_ReportList[ci].nbrColumns = 6;
                        m_ReportList[ci].m_strTable = FitProConstants.DB_TABLE_NAMES[3];
                        m_ReportList[ci].m_bSelAllCols = false;
                        String strCol1 = FitProConstants.DB_RESP_DISPLAY_COLNAMES[6];
                        String strCol2 = FitProConstants.DB_RESP_DISPLAY_COLNAMES[1];
                        String strCol3 = FitProConstants.DB_RESP_DISPLAY_COLNAMES[2];
                        String strCol4 = FitProConstants.DB_RESP_DISPLAY_COLNAMES[3];
                        String strCol5 = FitProConstants.DB_RESP_DISPLAY_COLNAMES[5];
                        String strCol6 = FitProConstants.DB_RESP_DISPLAY_COLNAMES[7];

                        StringBuilder sql2 = new StringBuilder("SELECT ");
                        // Unlike the other fixed reports, this SELECT list puts a space after each
                        // comma. The column order is 6,1,2,3,5,7 of the respirator display names,
                        // and m_Columns needs at least six entries.
                        sql2.AppendFormat("{0}, {1}, {2}, {3},", strCol1, strCol2, strCol3, strCol4);
                        sql2.AppendFormat(" {0}, {1} FROM {2}", strCol5, strCol6, m_ReportList[ci].m_strTable);
                        m_ReportList[ci].m_strSQLBase = sql2.ToString();   // save SQL in class member variable

                        m_ReportList[ci].m_Columns[0].m_strColName = strCol1;
                        m_ReportList[ci].m_Columns[1].m_strColName = strCol2;
                        m_ReportList[ci].m_Columns[2].m_strColName = strCol3;
                        m_ReportList[ci].m_Columns[3].m_strColName = strCol4;
                        m_ReportList[ci].m_Columns[4].m_strColName = strCol5;
                        m_ReportList[ci].m_Columns[5].m_strColName = strCol6;

                        m_ReportList[ci].m_Columns[0].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth0", "1.5in");
                        m_ReportList[ci].m_Columns[1].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth1", "1.5in");
                        m_ReportList[ci].m_Columns[2].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth2", "1.5in");
                        m_ReportList[ci].m_Columns[3].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth3", "1.5in");
                        m_ReportList[ci].m_Columns[4].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth4", "1.5in");
                        m_ReportList[ci].m_Columns[5].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth5", "1.5in");
                    }
                    else if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.BPASS)
                    {		// Report 2 : Build Pass Details
                        m_ReportList[ci].nbrColumns = 6;
                        // BPASS and FTEST build identical SQL and columns from the same six fit
                        // test names in the order 5,4,6,7,19,2; only their stored names and
                        // indices tell them apart.
                        m_ReportList[ci].m_strTable = "FTfittest";
                        m_ReportList[ci].m_bSelAllCols = false;
                        String strCol1 = FitProConstants.DB_FITTEST_COLNAMES[5];
                        String strCol2 = FitProConstants.DB_FITTEST_COLNAMES[4];
                        String strCol3 = FitProConstants.DB_FITTEST_COLNAMES[6];
                        String strCol4 = FitProConstants.DB_FITTEST_COLNAMES[7];
                        String strCol5 = FitProConstants.DB_FITTEST_COLNAMES[19];
                        String strCol6 = FitProConstants.DB_FITTEST_COLNAMES[2];
                        StringBuilder sql2 = new StringBuilder("SELECT ");

                        sql2.AppendFormat("{0},{1},{2},{3},", strCol1, strCol2, strCol3, strCol4);
                        sql2.AppendFormat("{0},{1} FROM {2}", strCol5, strCol6, m_ReportList[ci].m_strTable);
                        m_ReportList[ci].m_strSQLBase = sql2.ToString();   // save SQL in class member variable

                        m_ReportList[ci].m_Columns[0].m_strColName = strCol1;
                        m_ReportList[ci].m_Columns[1].m_strColName = strCol2;
                        m_ReportList[ci].m_Columns[2].m_strColName = strCol3;
                        m_ReportList[ci].m_Columns[3].m_strColName = strCol4;
                        m_ReportList[ci].m_Columns[4].m_strColName = strCol5;
                        m_ReportList[ci].m_Columns[5].m_strColName = strCol6;

                        m_ReportList[ci].m_Columns[0].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth0", "1.5in");
                        m_ReportList[ci].m_Columns[1].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth1", "1.5in");
                        m_ReportList[ci].m_Columns[2].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth2", "1.5in");
                        m_ReportList[ci].m_Columns[3].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth3", "1.5in");
                        m_ReportList[ci].m_Columns[4].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth4", "1.5in");
                        m_ReportList[ci].m_Columns[5].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth5", "1.5in");
                    }
                    else if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.FTEST)
                    {		// Report 3 : Fit Test Details
                        m_ReportList[ci].nbrColumns = 6;
                        m_ReportList[ci].m_strTable = "FTfittest";
                        m_ReportList[ci].m_bSelAllCols = false;
                        String strCol1 = FitProConstants.DB_FITTEST_COLNAMES[5];
                        String strCol2 = FitProConstants.DB_FITTEST_COLNAMES[4];
                        String strCol3 = FitProConstants.DB_FITTEST_COLNAMES[6];
                        String strCol4 = FitProConstants.DB_FITTEST_COLNAMES[7];
                        String strCol5 = FitProConstants.DB_FITTEST_COLNAMES[19];
                        String strCol6 = FitProConstants.DB_FITTEST_COLNAMES[2];

                        StringBuilder sql2 = new StringBuilder("SELECT ");

                        sql2.AppendFormat("{0},{1},{2},{3},", strCol1, strCol2, strCol3, strCol4);
                        sql2.AppendFormat("{0},{1} FROM {2}", strCol5, strCol6, m_ReportList[ci].m_strTable);
                        m_ReportList[ci].m_strSQLBase = sql2.ToString();   // save SQL in class member variable

                        m_ReportList[ci].m_Columns[0].m_strColName = strCol1;
                        m_ReportList[ci].m_Columns[1].m_strColName = strCol2;
                        m_ReportList[ci].m_Columns[2].m_strColName = strCol3;
                        m_ReportList[ci].m_Columns[3].m_strColName = strCol4;
                        m_ReportList[ci].m_Columns[4].m_strColName = strCol5;
                        m_ReportList[ci].m_Columns[5].m_strColName = strCol6;

                        m_ReportList[ci].m_Columns[0].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth0", "1.5in");
                        m_ReportList[ci].m_Columns[1].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth1", "1.5in");
                        m_ReportList[ci].m_Columns[2].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth2", "1.5in");
                        m_ReportList[ci].m_Columns[3].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth3", "1.5in");
                        m_ReportList[ci].m_Columns[4].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth4", "1.5in");
                        m_ReportList[ci].m_Columns[5].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth5", "1.5in");
                    }
                    else if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.DQNFT)
                    {		// Report 4 : Daily QNFT Report
                        m_ReportList[ci].nbrColumns = 5;
                        // The daily report selects display names 1 to 5 in order from the first
                        // entry of DB_TABLE_NAMES, giving five columns.
                        m_ReportList[ci].m_strTable = FitProConstants.DB_TABLE_NAMES[0];
                        m_ReportList[ci].m_bSelAllCols = false;
                        String strCol1 = FitProConstants.DB_DAILY_COLNAMES[1];
                        String strCol2 = FitProConstants.DB_DAILY_COLNAMES[2];
                        String strCol3 = FitProConstants.DB_DAILY_COLNAMES[3];
                        String strCol4 = FitProConstants.DB_DAILY_COLNAMES[4];
                        String strCol5 = FitProConstants.DB_DAILY_COLNAMES[5];

                        StringBuilder sql2 = new StringBuilder("SELECT ");

                        sql2.AppendFormat("{0},{1},{2},{3},", strCol1, strCol2, strCol3, strCol4);
                        sql2.AppendFormat("{0} FROM {1}", strCol5, m_ReportList[ci].m_strTable);
                        m_ReportList[ci].m_strSQLBase = sql2.ToString();   // save SQL in class member variable

                        m_ReportList[ci].m_Columns[0].m_strColName = strCol1;
                        m_ReportList[ci].m_Columns[1].m_strColName = strCol2;
                        m_ReportList[ci].m_Columns[2].m_strColName = strCol3;
                        m_ReportList[ci].m_Columns[3].m_strColName = strCol4;
                        m_ReportList[ci].m_Columns[4].m_strColName = strCol5;

                        m_ReportList[ci].m_Columns[0].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth0", "1.5in");
                        m_ReportList[ci].m_Columns[1].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth1", "1.5in");
                        m_ReportList[ci].m_Columns[2].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth2", "1.5in");
                        m_ReportList[ci].m_Columns[3].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth3", "1.5in");
                        m_ReportList[ci].m_Columns[4].m_strWidth = m_ReportINIfile.GetValue(strSect, "ColumnWidth4", "1.5in");
                    }
                    else if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.FFT)
                    {		// Report 5 : Whole Database Dump
                        m_ReportList[ci].nbrColumns = 0;
                        m_ReportList[ci].m_strTable = "FTfittest";
                        m_ReportList[ci].m_bSelAllCols = false;
                        // Keeps a stored SQLBase when one exists. m_bSelAllCols turns true only
                        // when that text equals the default ignoring case, so a stored select *
                        // from ftfittest still counts as all columns, while any narrower query
                        // leaves it false. No columns are set, so the store writes none for this
                        // report.
                        m_ReportList[ci].m_strSQLBase = m_ReportINIfile.GetValue(strSect, "SQLBase", "SELECT * FROM FTfittest");
                        if (String.Compare(m_ReportList[ci].m_strSQLBase, "SELECT * FROM FTfittest", true) == 0)
                            m_ReportList[ci].m_bSelAllCols = true;
                    }
                    else if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.FMATCH)
                    {		// Report 6 : Fit Test Match Report -- expect no values, can't show in Report Manager "combo"
                        m_ReportList[ci].nbrColumns = 0;
                        // FMATCH and RTFIT read only an optional SQLBase, keep zero columns and
                        // set no table here.
                        m_ReportList[ci].m_strSQLBase = m_ReportINIfile.GetValue(strSect, "SQLBase", "");
                    }
                    else if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.RTFIT)
                    {		// Report 7 : Respirtor Assigned Per Person Report -- expect no values, can't show in Report Manager "combo"
                        m_ReportList[ci].nbrColumns = 0;
                        m_ReportList[ci].m_strSQLBase = m_ReportINIfile.GetValue(strSect, "SQLBase", "");
                    }
                    else if (m_ReportList[ci].m_nReportIndex == (int)Report.ReportType.COMBTEST)
                    {		// Report 8 : Combined Test Report
                        // Sets six column widths that default to 1.25in rather than 1.5in; no
                        // column names, table or SQL are read for this report.
                        m_ReportList[ci].nbrColumns = 6;
                        for (int ck = 0; ck < m_ReportList[ci].nbrColumns; ck++)
                        {
                            strColName = String.Format("ColumnWidth{0}", ck);
                            strWidth = m_ReportINIfile.GetValue(strSect, strColName, "1.25in");
                            m_ReportList[ci].m_Columns[ck].m_strWidth = strWidth;
                        }
                    }
                    else if (m_ReportList[ci].m_nReportIndex > (int)Report.ReportType.COMBTEST)
                    {		// Reports 9+ : User Defined new report
                        // Any index above COMBTEST is a user-defined report whose shape is read
                        // entirely from its section, and m_Columns must hold at least NbrColumns
                        // entries.
                        m_ReportList[ci].nbrColumns = m_ReportINIfile.GetValue(strSect, "NbrColumns", 0);
                        m_ReportList[ci].m_strTable = m_ReportINIfile.GetValue(strSect, "Table", "");
                        // The default SQL is built from the stored table, so Table=Orders with no
                        // SQLBase gives SELECT * FROM Orders. A missing Table leaves the text
                        // ending at FROM.
                        String strDefaultSQL = String.Format("SELECT * FROM {0}", m_ReportList[ci].m_strTable);
                        m_ReportList[ci].m_strSQLBase = m_ReportINIfile.GetValue(strSect, "SQLBase", strDefaultSQL);
                        m_ReportList[ci].m_bSelAllCols = m_ReportINIfile.GetValue(strSect, "SelAllColumns", true);
                        for (int ck = 0; ck < m_ReportList[ci].nbrColumns; ck++)
                        {
                            strColName = String.Format("ColumnName{0}", ck);
                            // A missing column name defaults to its own key, so column 2 without a
                            // ColumnName2 entry is named ColumnName2; missing widths default to
                            // 1.5in.
                            String strColDefault = m_ReportINIfile.GetValue(strSect, strColName, strColName);
                            m_ReportList[ci].m_Columns[ck].m_strColName = strColDefault;
                            strColName = String.Format("ColumnWidth{0}", ck);
                            strWidth = m_ReportINIfile.GetValue(strSect, strColName, "1.5in");
                            m_ReportList[ci].m_Columns[ck].m_strWidth = strWidth;
                        }
                    }

                    // check for custom sorts, will be set to 0 if none
                    m_ReportList[ci].m_nbrSorts = m_ReportINIfile.GetValue(strSect, "NbrSorts", 0);
                    // Any report, fixed or user-defined, may carry sorts. NbrSorts sets how many
                    // SortCol keys are read, and each is inserted at its own position so the list
                    // follows the key numbers. An absent SortCol key puts an empty string in its
                    // place.
                    for (int ck = 0; ck < m_ReportList[ci].m_nbrSorts; ck++)
                    {
                        String tempName = String.Format("SortCol{0}", ck);
                        String strSortColQuery = m_ReportINIfile.GetValue(strSect, tempName, "");
                        m_ReportList[ci].m_SortColNames.Insert(ck, strSortColQuery);
                    }

                    // check if user defiend subset of report
                    m_ReportList[ci].m_bSelAllRecords = m_ReportINIfile.GetValue(strSect, "SelAllRecords", true);
                    // Filter 0 is read only when SelAllRecords is false. If its column, condition
                    // or value is empty, the report falls back to all records; only the data type
                    // may be empty.
                    if (!m_ReportList[ci].m_bSelAllRecords)
                    {
                        m_ReportList[ci].m_strFilter0 = m_ReportINIfile.GetValue(strSect, "Filter0", "");
                        m_ReportList[ci].m_strCondition0 = m_ReportINIfile.GetValue(strSect, "Condition0", "");
                        m_ReportList[ci].m_strValue0 = m_ReportINIfile.GetValue(strSect, "Value0", "");
                        m_ReportList[ci].m_strFilter0DataType = m_ReportINIfile.GetValue(strSect, "Filter0DataType", "");
                        // minimize chance of falty values
                        if ((String.IsNullOrEmpty(m_ReportList[ci].m_strFilter0)) ||
                            (String.IsNullOrEmpty(m_ReportList[ci].m_strCondition0)) ||
                            (String.IsNullOrEmpty(m_ReportList[ci].m_strValue0)))
                            m_ReportList[ci].m_bSelAllRecords = true;
                    }

                    // maybe user design filter, maybe not
                    String strUnion = m_ReportINIfile.GetValue(strSect, "FilterUnion", "NONE");
                    // The second filter is read only when the report still selects a subset after
                    // the check above and FilterUnion is not NONE. Example: Filter1 present but
                    // Value1 empty resets the union to NONE while Filter0 stays set.
                    if (!m_ReportList[ci].m_bSelAllRecords && strUnion.CompareTo("NONE") != 0)
                    {
                        m_ReportList[ci].m_strFilterUnion = strUnion;
                        m_ReportList[ci].m_strFilter1 = m_ReportINIfile.GetValue(strSect, "Filter1", "");
                        m_ReportList[ci].m_strCondition1 = m_ReportINIfile.GetValue(strSect, "Condition1", "");
                        m_ReportList[ci].m_strValue1 = m_ReportINIfile.GetValue(strSect, "Value1", "");
                        m_ReportList[ci].m_strFilter1DataType = m_ReportINIfile.GetValue(strSect, "Filter1DataType", "");
                        // minimize chance of faulty filter values
                        if ((String.IsNullOrEmpty(m_ReportList[ci].m_strFilter1)) ||
                            (String.IsNullOrEmpty(m_ReportList[ci].m_strCondition1)) ||
                            (String.IsNullOrEmpty(m_ReportList[ci].m_strValue1)))
                            m_ReportList[ci].m_strFilterUnion = "NONE";
                    }
                }	// end of for-loop to get report defs from report ini file
            }	// end main try block
            catch (Exception exc)
            {
                // Any failure during the read is shown as its message and returns false; fields
                // and reports already read keep their new values.
                MessageBox.Show(exc.Message.ToString());
                return false;
            }
            return true;
        }	// end of LoadAllValues() method

        public String GetDefaultPrinterName()
        {
            // Reads the Device value under the current user's Windows NT CurrentVersion\Windows
            // key without write access, returning an empty string when the value is absent.
            // ChangeIEPrinter reads and replaces this same value.
            String subKey = @"Software\Microsoft\Windows NT\CurrentVersion\Windows";
            bool rw = false;    // read only
            RegistryKey rKeyIEPrinter = Registry.CurrentUser.OpenSubKey(subKey, rw);    // winreg!
            String sCurr = (String)rKeyIEPrinter.GetValue("Device", "", RegistryValueOptions.None);
            return sCurr;
        }

        // called in ACTIVATE to allow for IE version 6/7 support
        public String GetIEVersion()
        {
            // look for IE in winreg, get these values else return empty string
            String subKey = @"Software\Microsoft\Internet Explorer";
            // Reads the Version value from the machine-wide Internet Explorer key without write
            // access. An absent value yields an empty string, and the result is returned as text
            // for the caller to interpret.
            RegistryKey rKeyIE;     // winreg!
            String sVersion;
            bool rw = false;    // read only
            rKeyIE = Registry.LocalMachine.OpenSubKey(subKey, rw);
            sVersion = (String)rKeyIE.GetValue("Version", "", RegistryValueOptions.None);
            return (sVersion);      // ex: "7.0.6000.16430"
        }

        public String ChangeIEPrinter(String strNewPrinter, bool bNameIsIncomplete)
        {
            // Swaps the current user's Device value to strNewPrinter and returns the value it
            // replaced. The returned text is already in stored form, so a caller can restore the
            // earlier printer by passing it back with bNameIsIncomplete false.
            String sPreviousPrinter;
            String subKey = @"Software\Microsoft\Windows NT\CurrentVersion\Windows";
            bool rw = true;    // writable
            RegistryKey rKeyIEPrinter = Registry.CurrentUser.OpenSubKey(subKey, rw);    // winreg!
            
            // get the previous printer name so it can be reset
            sPreviousPrinter = (String)rKeyIEPrinter.GetValue("Device", "", RegistryValueOptions.None);

            // When only a printer name is given, the rest of the entry comes from the Devices key,
            // where that name is the value name, and is joined on with a comma. Example: if
            // Devices maps P1 to X, the written value is P1,X; a name with no Devices entry gives
            // P1 followed by a lone comma.
            if (bNameIsIncomplete)
            {
                subKey = @"Software\Microsoft\Windows NT\CurrentVersion\Devices";
                rw = false;
                RegistryKey rKeyDevice = Registry.CurrentUser.OpenSubKey(subKey, rw);    // winreg!
                String shortPrinterName = (String)rKeyDevice.GetValue(strNewPrinter, "");
                strNewPrinter = strNewPrinter + string.Format(",{0}", shortPrinterName);
            }
            // Written as a plain string value, replacing whatever was there; the key was opened
            // writable above for this step.
            rKeyIEPrinter.SetValue("Device", strNewPrinter, RegistryValueKind.String);

            return (sPreviousPrinter);
        }

        // saves all values to the report INI file
        public bool StoreAllValuesToReportINIfile()
        {
            // Writes every field and each report in m_ReportList back through the profile, using
            // the same sections and keys the load reads. Report sections are numbered by array
            // position, and nothing here removes an old higher section; once RPnumOfReports is
            // lowered, the load simply no longer reads it.
            try
            {
                // RPnumOfReports is written as ReportSet holds it. Load, AddCustomReport and
                // RemoveReportByIndex keep it equal to the array length that the loop below
                // writes.
                m_ReportINIfile.SetValue("Report", "RPnumOfReports", ReportSet.RPnumOfReports);
                m_ReportINIfile.SetValue("Report", "RPreportSelIndex", ReportSet.RPreportSelIndex);
                m_ReportINIfile.SetValue("Report", "RPreportDB", ReportSet.RPreportDB.ToString());
                m_ReportINIfile.SetValue("Report", "ShowSignature", m_bShowSig);
                m_ReportINIfile.SetValue("Report", "ShowCard", m_bShowCard);

                m_ReportINIfile.SetValue("Report", "MarginBottom", m_nReportMarginBottom);
                m_ReportINIfile.SetValue("Report", "MarginTop", m_nReportMarginTop);
                m_ReportINIfile.SetValue("Report", "MarginLeft", m_nReportMarginLeft);
                m_ReportINIfile.SetValue("Report", "MarginRight", m_nReportMarginRight);
                m_ReportINIfile.SetValue("Report", "PaperName", m_strReportPaperName);
                m_ReportINIfile.SetValue("Report", "PaperKind", m_strReportPaperKind);
                m_ReportINIfile.SetValue("Report", "PageWidth", m_nReportPageWidth);
                m_ReportINIfile.SetValue("Report", "PageHeight", m_nReportPageHeight);
                m_ReportINIfile.SetValue("Report", "PrinterName", m_strReportPrinterName);
                m_ReportINIfile.SetValue("Report", "Landscape", m_bReportLandscape);

                m_ReportINIfile.SetValue("Card", "MarginBottom", m_nCardMarginBottom);
                m_ReportINIfile.SetValue("Card", "MarginTop", m_nCardMarginTop);
                m_ReportINIfile.SetValue("Card", "MarginLeft", m_nCardMarginLeft);
                m_ReportINIfile.SetValue("Card", "MarginRight", m_nCardMarginRight);
                m_ReportINIfile.SetValue("Card", "PaperName", m_strCardPaperName);
                m_ReportINIfile.SetValue("Card", "PaperKind", m_strCardPaperKind);
                m_ReportINIfile.SetValue("Card", "PageWidth", m_nCardPageWidth);
                m_ReportINIfile.SetValue("Card", "PageHeight", m_nCardPageHeight);
                m_ReportINIfile.SetValue("Card", "Landscape", m_bCardLandscape);
                m_ReportINIfile.SetValue("Card", "PrinterName", m_strCardPrinterName);

                m_ReportINIfile.SetValue("MRCard", "MarginBottom", m_nMRCardMarginBottom);
                m_ReportINIfile.SetValue("MRCard", "MarginTop", m_nMRCardMarginTop);
                m_ReportINIfile.SetValue("MRCard", "MarginLeft", m_nMRCardMarginLeft);
                m_ReportINIfile.SetValue("MRCard", "MarginRight", m_nMRCardMarginRight);
                m_ReportINIfile.SetValue("MRCard", "PaperName", m_strMRCardPaperName);
                m_ReportINIfile.SetValue("MRCard", "PageWidth", m_nMRCardPageWidth);
                m_ReportINIfile.SetValue("MRCard", "PageHeight", m_nMRCardPageHeight);
                m_ReportINIfile.SetValue("MRCard", "Landscape", m_bMRCardLandscape);
                m_ReportINIfile.SetValue("MRCard", "PrinterName", m_strMRCardPrinterName);

                m_ReportINIfile.SetValue("Card", "CompanyLine", m_strCompanyLine);
                m_ReportINIfile.SetValue("Card", "MethodLine", m_strMethodLine);

                // Save each Report we have
                if (m_ReportList != null)
                    for (int c = 0; c < m_ReportList.Length; c++)	// for each report in list, save
                    {
                        String subBlock;
                        subBlock = String.Format("Report{0}", c.ToString());
                        m_ReportINIfile.SetValue(subBlock, "ReportName", m_ReportList[c].m_strReportName);
                        m_ReportINIfile.SetValue(subBlock, "ReportIndex", m_ReportList[c].m_nReportIndex);
                        m_ReportINIfile.SetValue(subBlock, "Landscape", m_ReportList[c].m_bLandscape);
                        // Table and SQLBase are written for every report, but the load reads
                        // SQLBase back only for FFT, FMATCH, RTFIT and user-defined reports, and
                        // Table only for user-defined ones.
                        m_ReportINIfile.SetValue(subBlock, "Table", m_ReportList[c].m_strTable);
                        m_ReportINIfile.SetValue(subBlock, "SQLBase", m_ReportList[c].m_strSQLBase);
                        m_ReportINIfile.SetValue(subBlock, "SelAllColumns", m_ReportList[c].m_bSelAllCols);
                        m_ReportINIfile.SetValue(subBlock, "NbrColumns", m_ReportList[c].nbrColumns);
                        m_ReportINIfile.SetValue(subBlock, "NbrSorts", m_ReportList[c].m_nbrSorts);
                        m_ReportINIfile.SetValue(subBlock, "SelAllRecords", m_ReportList[c].m_bSelAllRecords);
                        // Names and widths are written for the first nbrColumns entries only, so
                        // reports with zero columns, such as the dump, write none.
                        if (m_ReportList[c].m_Columns != null)
                            for (int ck = 0; ck < m_ReportList[c].nbrColumns; ck++)
                            {
                                String tempName = String.Format("ColumnName{0}", ck);
                                m_ReportINIfile.SetValue(subBlock, tempName, m_ReportList[c].m_Columns[ck].m_strColName);
                                tempName = String.Format("ColumnWidth{0}", ck);
                                m_ReportINIfile.SetValue(subBlock, tempName, m_ReportList[c].m_Columns[ck].m_strWidth);
                            }
                        // custom sort pass through
                        if (m_ReportList[c].m_SortColNames != null)
                            for (int ck = 0; ck < m_ReportList[c].m_SortColNames.Count; ck++)
                            {
                                // NbrSorts comes from m_nbrSorts while the SortCol keys come from
                                // the list's Count, so the two must stay equal for the load to
                                // read back every sort column.
                                String tempSort = String.Format("SortCol{0}", ck);
                                m_ReportINIfile.SetValue(subBlock, tempSort, m_ReportList[c].m_SortColNames[ck]);
                            }
                        // design filter of report
                        if (!m_ReportList[c].m_bSelAllRecords)
                        {
                            // Filter keys are written only when the report selects a subset.
                            // Otherwise earlier Filter entries stay in the file, and the load
                            // skips them because SelAllRecords is true.
                            m_ReportINIfile.SetValue(subBlock, "Filter0", m_ReportList[c].m_strFilter0);
                            m_ReportINIfile.SetValue(subBlock, "Condition0", m_ReportList[c].m_strCondition0);
                            m_ReportINIfile.SetValue(subBlock, "Value0", m_ReportList[c].m_strValue0);
                            m_ReportINIfile.SetValue(subBlock, "Filter0DataType", m_ReportList[c].m_strFilter0DataType);
                            m_ReportINIfile.SetValue(subBlock, "FilterUnion", m_ReportList[c].m_strFilterUnion);
                            // Filter1 keys are written only when the union is set and not NONE,
                            // matching the condition the load checks before reading them.
                            if (!String.IsNullOrEmpty(m_ReportList[c].m_strFilterUnion) && m_ReportList[c].m_strFilterUnion.CompareTo("NONE") != 0)
                            {
                                m_ReportINIfile.SetValue(subBlock, "Filter1", m_ReportList[c].m_strFilter1);
                                m_ReportINIfile.SetValue(subBlock, "Condition1", m_ReportList[c].m_strCondition1);
                                m_ReportINIfile.SetValue(subBlock, "Value1", m_ReportList[c].m_strValue1);
                                m_ReportINIfile.SetValue(subBlock, "Filter1DataType", m_ReportList[c].m_strFilter1DataType);
                            }
                        }
                    }	// end for-loop for each report
            }	// end main try block
            catch (XmlException)
            {
                // An XmlException is treated as an unreadable file. A translated message is shown
                // and the user's file is deleted, so the constructor's copy step can seed it again
                // from the executable's folder the next time the class is built in a new process;
                // this store returns false.
                MessageBox.Show(TranslationConnector.TranslationExtentions.Translate( "REPORT_INI_CORRUPT" ));
                
                // kill file in user folder and replace with installed FitPro "default" version
                File.Delete(m_ReportINIfile.Name);
                return false;
            }
			catch (Exception exc)
            {
				// Any other failure shows its raw message and returns false without deleting the
				// file.
				MessageBox.Show(exc.Message);
                return false;
            }
            return true;
        }	// end of SaveAll() method

        # endregion
    }	// end of ReportSettingsManager class
}
