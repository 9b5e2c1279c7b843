/*
 * Holds the shared constants, lookup arrays, enums and plain record types for a respirator
 * fit-test program: timing limits and defaults for test stages, daily-check limits, database
 * column names, report names, status text pairs, settings records, and per-test records for a
 * person, respirator, protocol, results and daily check. Several arrays line up element by element
 * with an enum of the same layout, such as DB_FITTEST_COLNAMES with FITTEST_TABLE_COLUMNS and
 * ReportName with REPORT_INDEX, so each pair must keep the same order. The record classes start
 * with empty strings and fixed-size arrays, and their Copy methods overwrite the target field by
 * field. TY_FITTEST bundles one of each record so a whole test travels as one object.
 */
using System.Collections.Generic;
using System;

namespace FitTestData
{   
    /// <summary>
    /// Used only as a container: every member is a const, a static field or a nested type, so no
    /// instance of this class is ever needed to reach any of them.
    /// </summary>
    public class FitProConstants
    {
		public const Int16 CUSTOM_DATA_LEN = 25;
        public const string translationFileName = "xlation.data.tbl";
        public const string DbSchemaVersion = "1.0";
        public const string ApplicationVersion = "3.0.0.7";
        public const string ApplicationName = "FitPro+";
        public const string ApplicationNameText = "Fit Test Software";
        public const string DEFAULT_DB_INSTANCE = "TSIFITPRO";
        public const string DEFAULT_DB_ADMIN_PWD = "YOUR_DB_ADMIN_PASSWORD";
        public const string DEFAULT_DB_USER_PWD = "YOUR_DB_USER_PASSWORD";
        /// <summary>
        /// The C# literal "\\" is a single backslash, so the value starts with a path separator;
        /// appended straight onto a folder such as C:\Data it gives C:\Data\FitProData.mdf, while a
        /// folder that already ends in a separator would get a doubled one.
        /// </summary>
        public const string DEFAULT_DB = "\\FitProData.mdf";
        /// <summary>
        /// Starts with a single backslash like DEFAULT_DB, so it is built to follow a folder path
        /// directly rather than to stand alone as a relative file name.
        /// </summary>
        public const string HELP_FILE_NAME = "\\FitPro-Software-Users-Manual.pdf";

        public const string DEFAULT_DB_MODULE = "FitTestAccessModule";
        /// <summary>
        /// Also supplies the display text of the DEFAULT entry in PCR_STATUS_STR, so renaming the
        /// default database changes that status text too.
        /// </summary>
        public const string DEFAULT_DB_NAME = "Default";
        

        /* Defines in place of #define constants */
        public const short MAX_EXERCISE_NUM = 13;
        /// <summary>
        /// Exercise counts run 1..12, matching the twelve
        /// EXERCISEn/MASKSAMPLEn/EXCLUDEn/FITFACTn/PASSn groups in DB_FITTEST_COLNAMES.
        /// MAX_EXERCISE_NUM just above is 13, one more, and sizes every per-exercise array in
        /// TY_PROTOCOL and TY_RESULTS, so those arrays have one slot beyond the twelve exercise
        /// columns.
        /// </summary>
        public const short MIN_NUM_OF_EX = 1;
        public const short MAX_NUM_OF_EX = 12;
        public const string FW_Version = "2.1.0";

        /* protocol constant*/
        public const short MST = 300;
        public const short N95MST = 300;

        /* protocol set limits Test Stage Mask Sampling Time (seconds) */
        public const short MIN_MASK_SAMPTIME = 10;
        /// <summary>
        /// Mask sample time runs 10..99 seconds; both factory defaults of 40 lie inside that range,
        /// so either limit can move by up to 30 seconds before a default would fall outside it.
        /// </summary>
        public const short MAX_MASK_SAMPTIME = 99;
        public const short FAC_DEFAULT_MST = 40;
	    public const short FAC_DEFAULT_MST_N95 = 40;

        /* protocol set limits Test Stage Mask Purge Time (seconds) */
        public const short MIN_MASK_PURGETIME = 11;
        /// <summary>
        /// Mask purge time runs 11..25 seconds. Both factory defaults equal the minimum of 11, so
        /// raising MIN_MASK_PURGETIME without raising the defaults would leave the defaults below
        /// their own range.
        /// </summary>
        public const short MAX_MASK_PURGETIME = 25;
        public const short FAC_DEFAULT_MPT = 11;
        public const short FAC_DEFAULT_MPT_N95 = 11;

        /* protocol set limits Test Stage Ambient Sampling Time (seconds) */ 
        public const short MIN_AMBIENT_SAMPTIME = 5;
        /// <summary>
        /// Ambient sample time runs 5..99 seconds, and both factory defaults sit on the minimum of
        /// 5, the same pattern as the purge limits.
        /// </summary>
        public const short MAX_AMBIENT_SAMPTIME = 99;
        public const short FAC_DEFAULT_AST = 5;
        public const short FAC_DEFAULT_AST_N95 = 5;

        /* protocol set limits Test Stage Ambient Purge Time (seconds) */
        public const short MIN_AMBIENT_PURGETIME = 4;
        /// <summary>
        /// Ambient purge time runs 4..25 seconds; both defaults again equal the minimum, 4.
        /// </summary>
        public const short MAX_AMBIENT_PURGETIME = 25;
        public const short FAC_DEFAULT_APT = 4;
        public const short FAC_DEFAULT_APT_N95 = 4;

        /* Units for Limits below  "Particles/cc for N95 models, else Fit Factor*/
        public const int MAX_FF_N95_VALUE = 200;

        /* instrument limits overall Min and Max Particle level - Fit Factor */
        public const int MAX_DISP_FF_PASSLVL = 999000;
        public const double MAX_DISP_FF = 999000.875;

        // These values will be enforced in FitPro.
        public const string PCDEFAULT = "1000";
        /// <summary>
        /// These limits are text, so a numeric range check has to parse them first; compared as
        /// strings, "1000" sorts before "30" because the first characters '1' and '3' decide the
        /// order. ZCDEFAULT equals ZCMAXIMUM, both 30.
        /// </summary>
        public const string ZCDEFAULT = "30";
        public const string MFFDEFAULT = "25000";
        /// <summary>
        /// Minimum and maximum for the defaults above: PCDEFAULT equals PCMINIMUM at 1000 with
        /// PCMAXIMUM at 1000000, ZC runs 1..30, and MFFDEFAULT 25000 lies between MFFMINIMUM 10000
        /// and MFFMAXIMUM 1000000.
        /// </summary>
        public const string PCMINIMUM = "1000";
        public const string ZCMINIMUM = "1";
        public const string ZCMAXIMUM = "30";
        public const string MFFMINIMUM = "10000";
        public const string PCMAXIMUM = "1000000";
        public const string MFFMAXIMUM = "1000000";
        /// <summary>
        /// Same value as the decimal MIN_N95_VC_MAXFF (1.20M) further down, but the two are
        /// separate constants, so changing one leaves the other as it was.
        /// </summary>
        public const string MINVCMAXIMUM = "1.2";
        /// <summary>
        /// The N95 string defaults match numeric constants below: N95PCDEFAULT "30" equals
        /// MIN_N95_PC_FF, N95ZCDEFAULT "30" equals MAX_N95_ZC_FF, N95MFFDEFAULT "200" equals
        /// MAX_N95_FF_DEF and MAX_FF_N95_VALUE, and N95MINVCDEFAULT "0.8" equals MAX_N95_VC_MINFF.
        /// Text such as "0.8" uses a dot as decimal point, so parsing it under a culture whose
        /// decimal separator is a comma does not give 0.8; US_ENGLISH_CI names a culture that reads
        /// it as written.
        /// </summary>
        public const string N95PCDEFAULT = "30";
        public const string N95ZCDEFAULT = "30";
        public const string N95MFFDEFAULT = "200";
        public const string N95MINVCDEFAULT = "0.8";

        /* reference SysPara.h defines */
        public const double MIN_N95_PC_FF = 30;
        /// <summary>
        /// The N95 zero-count range 1..30 matches the ZCMINIMUM/ZCMAXIMUM strings above. This block
        /// mixes double, Int16, int and decimal; the decimal limits carry the M suffix (0.5M) and
        /// hold their decimal values exactly, whereas a double such as 0.1 is stored only
        /// approximately.
        /// </summary>
        public const Int16 MIN_N95_ZC_FF = 1;
        public const Int16 MAX_N95_ZC_FF = 30;
        public const double MAX_N95_FF_DEF = 200;
        /// <summary>
        /// The N95 minimum-valve-check limit runs 0.5..0.8, and the string default N95MINVCDEFAULT
        /// sits at its top, 0.8.
        /// </summary>
        public const decimal MIN_N95_VC_MINFF = 0.5M;
        public const decimal MAX_N95_VC_MINFF = 0.8M;
        /// <summary>
        /// Numeric twins of the string defaults: 1000 equals PCDEFAULT, 30 equals ZCDEFAULT and
        /// MAX_FF_CHK 25000 equals MFFDEFAULT. Nothing ties each pair together, so a change to one
        /// value has to be made to its twin by hand.
        /// </summary>
        public const double MIN_AMBIENT_PARTICLE_DEFAULT = 1000;
        public const int MAX_PARTICLE_ZC_DEFAULT = 30;
        public const int MAX_FF_CHK = 25000;		
        public const double MAX_N95CLASSIFIER_DEFAULT = 0.1;
        public const short MAX_DC_TIME = 120;
        /// <summary>
        /// Equals PCMAXIMUM "1000000"; with MIN_N95_PC_FF it gives the N95 particle range
        /// 30..1000000.
        /// </summary>
        public const double MAX_N95_PC_FF = 1000000;
        /// <summary>
        /// The N95 maximum-valve-check limit runs 1.20..2.0; the string MINVCMAXIMUM "1.2" above
        /// equals its low end.
        /// </summary>
        public const decimal MIN_N95_VC_MAXFF = 1.20M;
        public const decimal MAX_N95_VC_MAXFF = 2.0M;

        /* reference FitRspManagerModel.h defines: Respirator Manager when called from FitTest*/
        public const Int16 RESP_MAX_DESC_LEN = 60;
        /// <summary>
        /// RESP_MAX_DESC_LEN above is the length of the space-filled description that the
        /// TY_RESPIRATOR default constructor builds, 60 spaces; this shorter value of 15 is a
        /// separate Int32 constant.
        /// </summary>
        public const Int32 RESP_DESC_LEN = 15;

        /*FitTestCtl.h DEFINES */
        public const string EXCLUDED = "X";
        public const string EMPTY = "";
        public const string FF_PASSED = "YES";	/* FF passed */
        public const string FF_FAILED = "NO";		/* FF did not pass */
        public const string NO_FF_CALC = "--";	/* FF calculations not accomplished, probably did not get any particle counts*/
        /// <summary>
        /// Each extension includes its leading dot, so simple concatenation works: "report" +
        /// CSV_FILE_EXT gives "report.csv". SQL_FILE_EXT matches the extension at the end of
        /// DEFAULT_DB.
        /// </summary>
        public const string CSV_FILE_EXT = ".csv";
        public const string EXCEL_FILE_EXT = ".xls";
        public const string SQL_FILE_EXT = ".mdf";
        public const string SQL_LOGFILE_EXT = ".ldf";
        public const string XML_EXTENSION = ".xml";
		public const string BACKUP_FILE_EXT = ".bak";

        /// <summary>
        /// Default text for the four custom labels; the TY_PERSON, TY_CUSTOM and TY_NEW_CUSTOM
        /// constructors start their label fields as empty strings, not as these values.
        /// </summary>
        public const string DEFAULT_CUSTOMLABEL1 = "CUSTOM1";
        public const string DEFAULT_CUSTOMLABEL2 = "CUSTOM2";
        public const string DEFAULT_CUSTOMLABEL3 = "CUSTOM3";
        public const string DEFAULT_CUSTOMLABEL4 = "CUSTOM4";

        /// <summary>
        /// The f suffix makes 1.67 a float literal that is then widened to double, so the stored
        /// value is the nearest float, about 1.6699999571, not the double closest to 1.67;
        /// arithmetic with it carries that small difference.
        /// </summary>
        public const double CONC_FACTOR = 1.67f; 	/* particle volume conversion factor*/

        /* Mask Test Setup*/
        public const string BOGUS_STRING = "CUSTOMDATA";

        /* Maintenance Settings constants */
        public const short MAX_STARTUP_DBS = 10;
        public const short MAX_BACKUPS = 3; // we will keep 4 total; current backup generation or highest and then a new one; three prior

        /* database strings */
        public const string YES_STR = "Y";
        /// <summary>
        /// One-letter database flags; EXCLUDE_STR and the display-level EXCLUDED above share the
        /// value "X", while FF_EXCLUDE_STR below is the longer display form.
        /// </summary>
        public const string NO_STR = "N";
        public const string EXCLUDE_STR = "X";
        public const string FF_EXCLUDE_STR = "Excl.";

        public const string DEFAULT_COMPANY_LABEL = "Company";
        public const string DEFAULT_LOCATION_LABEL = "Location";
        public const string DASH = "-";

        // constant for number of configurable sizes on the App settings UI
        public const short USER_CONFIG_NUM = 11;

        /* Default service intervals */
        public const short DEFAULT_SERVICE_INTERVAL = 12;
        public const short DEFAULT_SERVICE_REMINDER_INTERVAL = 4;

        //Added constants to set headers for the display columns.
        public static string[] PEOPLE_DISPLAY_COL = new string[] 
        {"Last Name", "First Name", "ID Number", DEFAULT_COMPANY_LABEL, DEFAULT_LOCATION_LABEL, "Note", "Custom1", "Custom2", "Custom3", "Custom4"};
        /// <summary>
        /// Same headers as PEOPLE_DISPLAY_COL plus "Inactive" at index 10, so it has 11 entries
        /// against 10. Like every array in this class it is a public static field, not readonly:
        /// any code can replace the array or overwrite an element, and every reader sees the change
        /// for the rest of the run.
        /// </summary>
        public static string[] CUSTOM_PEOPLE_DISPLAY_COL = new string[] 
        {"Last Name", "First Name", "ID Number", DEFAULT_COMPANY_LABEL, DEFAULT_LOCATION_LABEL, "Note", "Custom1", "Custom2", "Custom3", "Custom4", "Inactive"};
        /// <summary>
        /// Seven headers with no mask-size column, although DB_RESP_COLNAMES carries MASKSIZE, so
        /// header positions do not map one to one onto database columns.
        /// </summary>
        public static string[] RESPIRATOR_DISPLAY_COL = new string[] 
        {"Manufacturer", "Model", "Style", "Approval", "Pass Level", "Description", "N95"};
        /// <summary>
        /// Nine headers whose order differs from DB_DAILY_COLNAMES (13 names): the classifier
        /// result comes before Ambient here but after it there, and the id, change-date and
        /// revision columns have no header.
        /// </summary>
        public static string[] DAILY_DISPLAY_COL = new string[] 
        {"PortaCount S/N", "Test Date", "Min. Particle Result", "Zero Count Result", "Max FF Result", "Classifier Result (N95)", "Ambient", "Sample", "N95"};
        public static string[] PROTOCOL_DISPLAY_COL = new string[] 
        {"Protocol", "Model Name"};
        /// <summary>
        /// 21 headers. The company and location headers come from DEFAULT_COMPANY_LABEL and
        /// DEFAULT_LOCATION_LABEL, so changing either constant renames that column in this array
        /// and in both people header arrays at once.
        /// </summary>
        public static string[] FITTEST_DISPLAY_COL = new string[] 
        {"Test Date", "Due Date", "Overall Pass", "Last Name", "First Name", "ID Number", DEFAULT_COMPANY_LABEL, DEFAULT_LOCATION_LABEL, "Note", "Custom1", "Custom2", "Custom3", "Custom4", "Respirator", "Mask Size", 
            "Overall Fit Factor", "Operator", "Pass Level", "Protocol", "Approval", "PortaCount Serial Number"};

        /*Database column names*/
        public static string[] DB_PEOPLE_COLNAMES = new string[] 
        {
            "PEOPLEID", "FIRSTNAME", "LASTNAME", "IDNUMBER", "COMPANY", "LOCATION", "PEOPLENOTE", "CUSTOM1LABEL", "CUSTOM1DATA", "CUSTOM2LABEL", "CUSTOM2DATA",
            "CUSTOM3LABEL", "CUSTOM3DATA", "CUSTOM4LABEL", "CUSTOM4DATA"
        };

        /// <summary>
        /// DB_PEOPLE_COLNAMES without PEOPLEID, so an index here is one less than the
        /// PEOPLE_TABLE_COLUMNS value: LASTNAME (2) sits at index 1. Its 14 names follow the same
        /// order as the TY_PERSON(string[]) constructor reads them, FIRSTNAME at 0 through
        /// CUSTOM4DATA at 13.
        /// </summary>
        public static string[] DB_PEOPLE_DISPLAY_COLNAMES = new string[] 
        {
            "FIRSTNAME", "LASTNAME", "IDNUMBER", "COMPANY", "LOCATION", "PEOPLENOTE", "CUSTOM1LABEL", "CUSTOM1DATA", "CUSTOM2LABEL", "CUSTOM2DATA",
            "CUSTOM3LABEL", "CUSTOM3DATA", "CUSTOM4LABEL", "CUSTOM4DATA"
        };

        /// <summary>
        /// Twelve names including MASKSIZE at index 4. RESP_TABLE_COLUMNS has no MASKSIZE member,
        /// so from APPROVAL onward an enum value is one less than the array index:
        /// RESP_TABLE_COLUMNS.APPROVAL is 4, but "APPROVAL" is at index 5.
        /// </summary>
        public static string[] DB_RESP_COLNAMES = new string[] 
        {
            "RESPIRATORID", "MANUFACTURER", "MASKMODEL", "MASKSTYLE", "MASKSIZE", "APPROVAL", "FFPASSLEVEL", "DESCRIPTION", "N95ENABLE", "AUTODESC", "CHANGEDATE",
            "ROWREVISION"//Was UPDATESTAMP
        };

        /// <summary>
        /// Nine names, MANUFACTURER through AUTODESC, with MASKSIZE at index 3. The
        /// TY_RESPIRATOR(string[]) constructor reads eight values with APPROVAL at index 3, so a
        /// row in this layout does not match that constructor's positions from index 3 on.
        /// </summary>
        public static string[] DB_RESP_DISPLAY_COLNAMES = new string[] 
        {
            "MANUFACTURER", "MASKMODEL", "MASKSTYLE", "MASKSIZE", "APPROVAL", "FFPASSLEVEL", "DESCRIPTION", "N95ENABLE", "AUTODESC"
        };

        /// <summary>
        /// 99 names in exactly the order of FITTEST_TABLE_COLUMNS. Exercise n occupies five entries
        /// starting at 30 + 5*(n-1) in the order EXERCISE, MASKSAMPLE, EXCLUDE, FITFACT, PASS; for
        /// n = 3 that gives EXERCISE3 at 40 and FITFACT3 at 43. PERIOD follows PASS12 at 90, and
        /// ROWREVISION ends the array at 98.
        /// </summary>
        public static string[] DB_FITTEST_COLNAMES = new string[] {"FITTESTID", "TESTDATE", "DUEDATE", "OPERATOR", "FIRSTNAME", "LASTNAME", "IDNUMBER", "COMPANY", "LOCATION", 
        "PEOPLENOTE", "CUSTOM1LABEL", "CUSTOM1DATA", "CUSTOM2LABEL", "CUSTOM2DATA", "CUSTOM3LABEL", "CUSTOM3DATA", "CUSTOM4LABEL", "CUSTOM4DATA", "MANUFACTURER", "MASKMODEL", 
        "MASKSTYLE", "MASKSIZE", "APPROVAL", "FFPASSLEVEL", "DESCRIPTION", "CLASS", "PROTOCOLNAME", "AMBIENTPURGE", "AMBIENTSAMPLE", "MASKPURGE", "EXERCISE1", "MASKSAMPLE1", 
        "EXCLUDE1", "FITFACT1", "PASS1", "EXERCISE2", "MASKSAMPLE2", "EXCLUDE2", "FITFACT2", "PASS2", "EXERCISE3", "MASKSAMPLE3", "EXCLUDE3", "FITFACT3", "PASS3", "EXERCISE4", 
        "MASKSAMPLE4", "EXCLUDE4", "FITFACT4", "PASS4", "EXERCISE5", "MASKSAMPLE5", "EXCLUDE5", "FITFACT5", "PASS5", "EXERCISE6", "MASKSAMPLE6", "EXCLUDE6", "FITFACT6", "PASS6", 
        "EXERCISE7", "MASKSAMPLE7", "EXCLUDE7", "FITFACT7", "PASS7", "EXERCISE8", "MASKSAMPLE8", "EXCLUDE8", "FITFACT8", "PASS8", "EXERCISE9", "MASKSAMPLE9", "EXCLUDE9", 
        "FITFACT9", "PASS9", "EXERCISE10", "MASKSAMPLE10", "EXCLUDE10", "FITFACT10", "PASS10", "EXERCISE11", "MASKSAMPLE11", "EXCLUDE11", "FITFACT11", "PASS11", "EXERCISE12", 
        "MASKSAMPLE12", "EXCLUDE12", "FITFACT12", "PASS12", "PERIOD", "ENDONEXFFFAIL", "AVGAMBIENT", "OVERALLFF", "OVERALLPASS", "SERIALNO", "COMPANION", "CHANGEDATE", 
        "ROWREVISION" //Was UPDATESTAMP
        };

        // Array of table names
        public static string[] DB_TABLE_NAMES = new string[] { "Daily", "People", "Protocol", "Respirator", "Fittest", "Custom" };
        /// <summary>
        /// Four names in FT_TBLNAME_IDX order, so FT_TBLNAME_IDX.FTresultsIDX (3) picks
        /// "FTresults". DB_TABLE_NAMES above follows DB_TABLE_NAME_INDEX the same way, Daily 0
        /// through Custom 5.
        /// </summary>
        public static string[] FT_TBLNAME = new string[] { "FTfittest", "FTrespirator", "FTprotocol", "FTresults", };
        /// <summary>
        /// Nine names with no "Fittest" and Custom at index 4, where DB_TABLE_NAMES has Fittest;
        /// indexing this array with DB_TABLE_NAME_INDEX.FITTEST_TBNAME (4) yields "Custom", so the
        /// two arrays are not interchangeable.
        /// </summary>
        public static string[] DB_TABLES = { "Daily", "People", "Protocol", "Respirator", "Custom",
                                             "FTfittest", "FTrespirator", "FTprotocol", "FTresults" };

        /// <summary>
        /// Nine display names in REPORT_INDEX order, parallel to XML_ReportName: the same index
        /// names the same report in both, such as 7 for "Multi-Respirator Fit Test Card" and
        /// "MRFittestCard".
        /// </summary>
        public static string[] ReportName = 
        {
            "People Report", "Respirator Report", "Next Due Report", "Past Due Report", "Daily Checks Report", "Fit Test Report", "Fit Test Card", "Multi-Respirator Fit Test Card", "Custom Report", 
        };

        /// <summary>
        /// Thirteen names in exactly the order of DAILY_TABLE_COLUMNS, so casting a member to int
        /// indexes its name directly; CLASSRATIO is 9 in both.
        /// </summary>
        public static string[] DB_DAILY_COLNAMES = new string[] 
        {
            "DAILYID", "SERIALNO", "TESTDATE", "PARTICLE", "ZERO", "MAXFF", "AMBIENT", "SAMPLE", "MINFF", "CLASSRATIO", "N95ENABLE",
            "CHANGEDATE", "ROWREVISION"
        };

        /// <summary>
        /// Follows XML_REPORT_INDEX one to one; its names contain no spaces, while ReportName at
        /// the same index holds the spaced display form.
        /// </summary>
        public static string[] XML_ReportName = 
        {
            "PeopleReport", "RespiratorReport", "NextDueReport", "PastDueReport", "DailyChecksReport", "FittestReport", "FittestCard", "MRFittestCard",  
            "CustomReport"
        };

        /* bogus strings for Portacount modes*/
        public static string[] PORTACOUNT_MODEL_NAME = new string[] { "undefined", "8030", "8038", "8038" };	/* no user selection until database opened*/
        /// <summary>
        /// Both model-name arrays have four entries indexed by PORTACOUNT_MODEL_TYPE (UNDEFINED 0
        /// to UNIV_N99 3). In PORTACOUNT_MODEL_NAME, indexes 2 and 3 both hold "8038", so a reverse
        /// lookup such as Array.IndexOf(PORTACOUNT_MODEL_NAME, "8038") always returns 2; only
        /// DISPLAY_MODEL_NAME tells the two models apart.
        /// </summary>
        public static string[] DISPLAY_MODEL_NAME = new string[] { "undefined", "8030", "8038_N95", "8038_N99" };	/* no user selection until database opened*/

        /// <summary>
        /// Lower-case text, whereas the TY_RESPIRATOR(string[]) constructor tests its flags against
        /// "TRUE" with a case-sensitive ==; given STR_TRUE, that constructor sets the flag false.
        /// Both are static fields, not const, so they can be reassigned.
        /// </summary>
        public static string STR_FALSE = "false";
        public static string STR_TRUE = "true";

        /// <summary>
        /// Holds the first two octets of the IPv4 link-local block followed by a dot, so a
        /// StartsWith test against it matches any address inside that block.
        /// </summary>
        public static string PortaCountIPaddressStart = "169.254."; // make variable optional to user 
        /// <summary>
        /// Declared Int16, so this field can hold ports only up to 32767; Settings.Port holds a
        /// port as a string instead.
        /// </summary>
        public static Int16 PortaCountIPaddressPort = 3603; 

        public static string strUnknown = "Unknown";

        // PortaCount status names and their display text
        public static TY_DUAL_STR[] PCR_STATUS_STR = new TY_DUAL_STR[]
        {
            new TY_DUAL_STR("UNSET", ""),
            new TY_DUAL_STR("IDLE", "Idle"),
            new TY_DUAL_STR("PENDING", "Pending"),
            new TY_DUAL_STR("TESTING", "Testing"),
            new TY_DUAL_STR("AMBIENT_PURGE", "Ambient Purge"),
            new TY_DUAL_STR("AMBIENT_SAMPLE", "Ambient Sample"),
            new TY_DUAL_STR("MASK_PURGE", "Mask Purge"),
            new TY_DUAL_STR("MASK_SAMPLE", "Mask Sample"),
            new TY_DUAL_STR("EXCLUDE", "Exclude"),
            new TY_DUAL_STR("PASS", "Pass"),
            new TY_DUAL_STR("FAIL", "Fail"),
            new TY_DUAL_STR("NONE", "None"),
            new TY_DUAL_STR("AMBIENT", "Ambient"),
            new TY_DUAL_STR("MASK", "Mask"),
            new TY_DUAL_STR("LPF_ENABLE", "N95 Enable"),
            new TY_DUAL_STR("LPF_DISABLE", "N95 Disable"),
            new TY_DUAL_STR("PUMP_ENABLE", "Pump Enable"),
            new TY_DUAL_STR("PUMP_DISABLE", "Pump Disable"),
            new TY_DUAL_STR("TEMP_ENABLE", "Temp Enable"),
            new TY_DUAL_STR("TEMP_DISABLE", "Temp Disable"),
            new TY_DUAL_STR("DMA_ENABLE", "N95 Enable"),
            new TY_DUAL_STR("DMA_DISABLE", "N95 Disable"),
            new TY_DUAL_STR("UNLOCK", "Unlock"),
            new TY_DUAL_STR("REMOTE", "Remote"),
            new TY_DUAL_STR("IDLE", "Idle"),
            new TY_DUAL_STR("TESTING", "Testing"),
            new TY_DUAL_STR("ATTACH_HEPA", "Attach HEPA Filter"),
            new TY_DUAL_STR("REMOVE_HEPA", "Remove HEPA Filter"),
            new TY_DUAL_STR("DONE", "Done"),
            new TY_DUAL_STR("DEFAULT", DEFAULT_DB_NAME),
            new TY_DUAL_STR("PARTICLE_AMB_PURGE", "Ambient Purge"),
            new TY_DUAL_STR("PARTICLE_AMB_SAMPLE", "Ambient Sample"),
            new TY_DUAL_STR("PARTICLE_MASK_PURGE", "Mask Purge"),
            new TY_DUAL_STR("PARTICLE_MASK_SAMPLE", "Mask Sample"),
            new TY_DUAL_STR("ZERO_MASK_PURGE", "Mask Purge"),
            new TY_DUAL_STR("ZERO_MASK_SAMPLE", "Mask Sample"),
            new TY_DUAL_STR("MAXFF_AMB_PURGE", "Ambient Purge"),
            new TY_DUAL_STR("MAXFF_AMB_SAMPLE", "Ambient Sample"),
            new TY_DUAL_STR("MAXFF_MASK_PURGE", "Mask Purge"),
            new TY_DUAL_STR("MAXFF_MASK_SAMPLE", "Mask Sample"),
            new TY_DUAL_STR("VALVE_AMB_PURGE", "Ambient Purge"),
            new TY_DUAL_STR("VALVE_AMB_SAMPLE", "Ambient Sample"),
            new TY_DUAL_STR("VALVE_MASK_PURGE", "Mask Purge"),
            new TY_DUAL_STR("VALVE_MASK_SAMPLE", "Mask Sample"),
            new TY_DUAL_STR("CLASSIFIER_AMB_PURGE_HV_ON", "Ambient Purge"),
            new TY_DUAL_STR("CLASSIFIER_AMB_SAMPLE_HV_ON", "Ambient Sample"),
            new TY_DUAL_STR("CLASSIFIER_AMB_PURGE_HV_OFF", "Ambient Purge"),
            new TY_DUAL_STR("CLASSIFIER_AMB_SAMPLE_HV_OFF", "Ambient Sample"),
            new TY_DUAL_STR("CLASSIFIER_MSK_PURGE_HV_ON", "Mask Purge"),
            new TY_DUAL_STR("CLASSIFIER_MSK_SAMPLE_HV_ON", "Mask Sample"),
            new TY_DUAL_STR("CLASSIFIER_MSK_PURGE_HV_OFF", "Mask Sample"),
            new TY_DUAL_STR("CLASSIFIER_MSK_SAMPLE_HV_OFF", "Mask Sample"),
            new TY_DUAL_STR("PARTICLE_FAIL", "Particle Test Failed! "),
            new TY_DUAL_STR("ZERO_FAIL", "Zero test Failed! "),
            new TY_DUAL_STR("MAXFF_FAIL", "Max Fit Factor Test Failed! "),
            new TY_DUAL_STR("VALVE_FAIL", "Valve Test Failed! "),
            new TY_DUAL_STR("CLASSIFIER_FAIL", "Classifier Test Failed! "),
            new TY_DUAL_STR("COUNT_MODE", "Ambient Concentration")
        };

        /// <summary>
        /// A culture name for CultureInfo; parsing the dotted numeric strings above, such as "0.8"
        /// or "1.2", under this culture reads the dot as the decimal point.
        /// </summary>
        public static string US_ENGLISH_CI = "en-US";
        
        public enum TY_REPORT : int
        {
            FIRST,
            NEXT,
            BACK,
        }

        /// <summary>
        /// Values 0..8 follow ReportName and, with a different type, XML_REPORT_INDEX; the TE_
        /// constants below are the same numbers as plain ints.
        /// </summary>
        public enum REPORT_INDEX : int
        {
            PEOPLE_RPT_INDEX,
            RESPIR_RPT_INDEX,
            NEXTDUE_RPT_INDEX,
            PASTDUE_RPT_INDEX,
            DAILYCHK_RPT_INDEX,
            FITTEST_RPT_INDEX,
            FITTEST_CARD_INDEX,
            FITTEST_MRCARD_INDEX,
            CUSTOM_RPT_INDEX,
        }

        // Report list positions by the names the report forms use (the same as REPORT_INDEX).
        public const int TE_PEOPLE = (int)REPORT_INDEX.PEOPLE_RPT_INDEX, TE_RESP = (int)REPORT_INDEX.RESPIR_RPT_INDEX,
            TE_NEXTDUE = (int)REPORT_INDEX.NEXTDUE_RPT_INDEX, TE_PASTDUE = (int)REPORT_INDEX.PASTDUE_RPT_INDEX,
            TE_DAILYCHECK = (int)REPORT_INDEX.DAILYCHK_RPT_INDEX, TE_FITTEST = (int)REPORT_INDEX.FITTEST_RPT_INDEX,
            TE_INDIVIDUALFITTEST = (int)REPORT_INDEX.FITTEST_CARD_INDEX, TE_MRFITTEST = (int)REPORT_INDEX.FITTEST_MRCARD_INDEX,
            TE_SAMPLECUSTOM = (int)REPORT_INDEX.CUSTOM_RPT_INDEX,
            FitTestReport = TE_FITTEST, PassCard = TE_INDIVIDUALFITTEST, MRCardReport = TE_MRFITTEST;

        /// <summary>
        /// Same numbering as REPORT_INDEX, but a separate enum type, so converting between the two
        /// takes a cast through int: (XML_REPORT_INDEX)(int)REPORT_INDEX.FITTEST_CARD_INDEX is
        /// XML_FITTEST_CARD_INDEX, value 6.
        /// </summary>
        public enum XML_REPORT_INDEX : int
        {
            XML_PEOPLE_RPT_INDEX,
            XML_RESPIR_RPT_INDEX,
            XML_NEXTDUE_RPT_INDEX,
            XML_PASTDUE_RPT_INDEX,
            XML_DAILYCHK_RPT_INDEX,
            XML_FITTEST_RPT_INDEX,
            XML_FITTEST_CARD_INDEX,
            XML_MRFITTEST_CARD_INDEX,
            XML_CUSTOM_RPT_INDEX,
        }

        /*FIT_TEST.H  Typedef definitions */
	
        public enum TY_EXPORT_STATE : int
        {
            EXCEL,
            CSV,
            PDF,
        }
        /// <summary>
        /// Positions into DB_TABLE_NAMES (Daily 0 through Custom 5); DB_TABLES has a different
        /// order, so these values do not index it.
        /// </summary>
        public enum DB_TABLE_NAME_INDEX : int
        {
            DAILY_TBNAME,
            PEOPLE_TBNAME,
            PROTO_TBNAME,
            RESP_TBNAME,
            FITTEST_TBNAME,
            CUSTOM_TBNAME
        }

        public enum DEF_PROT_INDEX : int
        {
            UNDEFINED_INDEX,
            OSHA_INDEX,
            ANSI_INDEX,
            HSE_INDEX,
            CSA_INDEX,
        }

        /* generic return states*/
        public enum RETURN_STATE : int
        {
            NEXT,
            PREVIOUS,
            EXIT,
            NONE
        }

        /* application area currently in use */
        public enum CURRENT_STATE : int
        {
            FITTEST,
            DATABASE,
            REPORT,
        }

        /*FitTestCtl.h DEFINES */
        public enum FITEST_STATE : int
        {
            UNDEFINED,
            START,
            PEOPLE,
            RESPIRATOR,
            STEP3,
            STEP4,
            FTRECORD
        }

        /// <summary>
        /// Layout of the results table: RESULTSID 0, then FITFACTn = 2n - 1 and PASSn = 2n, so
        /// FITFACT3 is 5 and PASS12 is 24, followed by CHANGEDATE 25 and ROWREVISION 26. It has no
        /// exercise, sample or exclude columns, unlike FITTEST_TABLE_COLUMNS.
        /// </summary>
        public enum FT_RESULTS_TABLE_COLUMNS : int
        {
            RESULTSID,
            FITFACT1,			// individual fit factor
            PASS1,			// individual pass result
            FITFACT2,
            PASS2,
            FITFACT3,
            PASS3,
            FITFACT4,
            PASS4,
            FITFACT5,
            PASS5,
            FITFACT6,
            PASS6,
            FITFACT7,
            PASS7,
            FITFACT8,
            PASS8,
            FITFACT9,
            PASS9,
            FITFACT10,
            PASS10,
            FITFACT11,
            PASS11,
            FITFACT12,
            PASS12,
            CHANGEDATE,
            ROWREVISION	
        }

        /// <summary>
        /// A different layout from FITTEST_TABLE_COLUMNS with the same member names: MASKSIZE is 4
        /// here and FIRSTNAME is 13, whereas FIRSTNAME is 4 there, so members of the two enums
        /// cannot stand in for each other.
        /// </summary>
        public enum FT_FITTEST_TABLE_COLUMNS : int
        {
            FITTESTID,		//	int
            TESTDATE,		// (string) documents the date of the test
            DUEDATE,		// (string) documents the date this test expires
            OPERATOR,		// (string) fit test attendant
            MASKSIZE,		// (string) e.g. "S", "M", "L", "XL", so, m, lg, xl
            AVGAMBIENT,	// (double) Average Ambient Lev,testLev comparison for accuracy
            OVERALLFF,		// (double) Overall fit factor
            OVERALLPASS,	// (bool) Overall Pass or fail of test (managed in FitTest)
            SERIALNO,		// New for v2 PortaCount Serial # using Daily Check
            RESPIRATORID,	//	Begin relations here: 
            RESPNAME,
            PROTID,		//	Begin relations here: 
            RESULTSID,		//	Results share the same id as their test
            FIRSTNAME,	// (string) first name of the individual
            LASTNAME,		// (string) last name of the individual
            IDNUMBER,		// (string) employee number of the same
            COMPANY,		// (string) employer name
            LOCATION,		// (string) location of work
            PEOPLENOTE,	// (string) free notes
            CUSTOM1LABEL,
            CUSTOM1DATA,
            CUSTOM2LABEL,
            CUSTOM2DATA,
            CUSTOM3LABEL,
            CUSTOM3DATA,
            CUSTOM4LABEL,
            CUSTOM4DATA,
            CHANGEDATE,
            ROWREVISION	//TIMESTAMP
        }
        /* custom table definition */
        public enum CUSTOM_TABLE_COLUMNS : int
        {
            /// <summary>
            /// Labels take values 0..3 and CHANGEDATE 4. NEW_CUSTOM_TABLE_COLUMNS further down also
            /// keeps labels at 0..3 but continues with data columns at 4, so the two enums diverge
            /// from index 4 on.
            /// </summary>
            CUSTOM1LABEL,
            CUSTOM2LABEL,
            CUSTOM3LABEL,
            CUSTOM4LABEL,
            CHANGEDATE,
            ROWREVISION //TIMESTAMP
        };
        
        /* daily check table*/
        public enum DAILY_TABLE_COLUMNS : int
        {
            /// <summary>
            /// Matches DB_DAILY_COLNAMES entry for entry, all 13, so
            /// (int)DAILY_TABLE_COLUMNS.N95ENABLE, 10, indexes "N95ENABLE".
            /// </summary>
            DAILYID,
            SERIALNO,
            TESTDATE,
            PARTICLE,
            ZERO,
            MAXFF,
            AMBIENT,
            SAMPLE,
            MINFF,
            CLASSRATIO,
            N95ENABLE,
            CHANGEDATE,
            ROWREVISION     //TIMESTAMP
        };
                    
        /* people table */
        /* people information*/
        public enum PEOPLE_TABLE_COLUMNS : int
        {
            /// <summary>
            /// The first 15 members match DB_PEOPLE_COLNAMES position for position. CHANGEDATE (15)
            /// and ROWREVISION (16) lie past that array's last index, 14, so using either to index
            /// it throws IndexOutOfRangeException.
            /// </summary>
            PEOPLEID,
            FIRSTNAME,
            LASTNAME,
            IDNUMBER,
            COMPANY,
            LOCATION,
            PEOPLENOTE,
            CUSTOM1LABEL,
            CUSTOM1DATA,
            CUSTOM2LABEL,
            CUSTOM2DATA,
            CUSTOM3LABEL,
            CUSTOM3DATA,
            CUSTOM4LABEL,
            CUSTOM4DATA,
            CHANGEDATE,
            ROWREVISION    ///TIMESTAMP
        };        
        
        /* respirator information */
        public enum RESP_TABLE_COLUMNS : int
        {
            /// <summary>
            /// No MASKSIZE member, unlike DB_RESP_COLNAMES: the first four values (0..3) line up
            /// with that array, and from APPROVAL (4) on each value is one below the array position
            /// of its name.
            /// </summary>
            RESPIRATORID,
            MANUFACTURER,
            MASKMODEL,
            MASKSTYLE,
            APPROVAL,
            FFPASSLEVEL,
            DESCRIPTION,
            N95ENABLE,
            AUTODESC,
            CHANGEDATE,
            ROWREVISION     //TIMESTAMP
        };

        /// <summary>
        /// Position for position with DB_FITTEST_COLNAMES, so (int) of any member indexes its
        /// column name; for example PROTOCOLNAME is 26 and COMPANION is 96 in both.
        /// </summary>
        public enum FITTEST_TABLE_COLUMNS : int
        {
            FITTESTID,
            /*fittest related data start*/
            TESTDATE,
            DUEDATE,
            OPERATOR,
            FIRSTNAME,
            LASTNAME,
            IDNUMBER,
            COMPANY,
            LOCATION,
            PEOPLENOTE,
            CUSTOM1LABEL,
            CUSTOM1DATA,
            CUSTOM2LABEL,
            CUSTOM2DATA,
            CUSTOM3LABEL,
            CUSTOM3DATA,
            CUSTOM4LABEL,
            CUSTOM4DATA,
            //FT_RESPIRATOR data
            MANUFACTURER,
            MASKMODEL,
            MASKSTYLE,
            MASKSIZE,
            APPROVAL,
            FFPASSLEVEL,
            DESCRIPTION,
            CLASS,
            //FT_PROTOCOL data
            PROTOCOLNAME,
            AMBIENTPURGE,
            AMBIENTSAMPLE,
            MASKPURGE,
            EXERCISE1,
            MASKSAMPLE1,
            EXCLUDE1,
            // FT_RESULTS data
            FITFACT1,
            PASS1,
            EXERCISE2,
            MASKSAMPLE2,
            EXCLUDE2,
            FITFACT2,
            PASS2,
            EXERCISE3,
            MASKSAMPLE3,
            EXCLUDE3,
            FITFACT3,
            PASS3,
            EXERCISE4,
            MASKSAMPLE4,
            EXCLUDE4,
            FITFACT4,
            PASS4,
            EXERCISE5,
            MASKSAMPLE5,
            EXCLUDE5,
            FITFACT5,
            PASS5,
            EXERCISE6,
            MASKSAMPLE6,
            EXCLUDE6,
            FITFACT6,
            PASS6,
            EXERCISE7,
            MASKSAMPLE7,
            EXCLUDE7,
            FITFACT7,
            PASS7,
            EXERCISE8,
            MASKSAMPLE8,
            EXCLUDE8,
            FITFACT8,
            PASS8,
            EXERCISE9,
            MASKSAMPLE9,
            EXCLUDE9,
            FITFACT9,
            PASS9,
            EXERCISE10,
            MASKSAMPLE10,
            EXCLUDE10,
            FITFACT10,
            PASS10,
            EXERCISE11,
            MASKSAMPLE11,
            EXCLUDE11,
            FITFACT11,
            PASS11,
            EXERCISE12,
            MASKSAMPLE12,
            EXCLUDE12,
            FITFACT12,
            PASS12,
            PERIOD,
            ENDONEXFFFAIL,
            AVGAMBIENT,
            OVERALLFF,
            OVERALLPASS,
            //PORTACOUNT SN
            SERIALNO,

            //N95 Version Information - Added extra data to provide additional information to the Fit Test PDF Report.
            COMPANION,         // N95 companion test flag added for 8038N95 v2.0 firmware

            CHANGEDATE,
            ROWREVISION, //Was UPDATESTAMP
        };

        /// <summary>
        /// Indexes FT_TBLNAME in the same order, FTfittest 0 through FTresults 3.
        /// </summary>
        public enum FT_TBLNAME_IDX : int
        {
            FTfittestIDX,
            FTrespiratIDX,
            FTprotocolIDX,
            FTresultsIDX,
        };
	/*
	================================================================================
				PORTACOUNT MODE
	================================================================================ 
	*/
        public enum TY_REALTIME_STATE : int
        {
            /// <summary>
            /// Numbering starts at 1, so AMBIENT is 2 and PAUSED is 8; a field left at its default
            /// holds 0, which matches no named state.
            /// </summary>
            INIT = 1,
            AMBIENT,
            MASK,
            AMBIENTPURGE,
            MASKPURGE,
            SETTINGS,
            SERIALNUMBER,
            PAUSED
        }

        /* fit test state - operational results */
        public enum TY_PRINT_OPTIONS : int
        {
            /// <summary>
            /// PRINT_ALL is 0, so a TY_PRINT_OPTIONS field in a default Settings or
            /// TY_FT_OPTIONS_DATA reads as PRINT_ALL until something sets it.
            /// </summary>
            PRINT_ALL,
            PRINT_PASSED,
            PRINT_NONE
        }
        public enum TY_SAVE_OPTIONS : int
        {
            /// <summary>
            /// SAVE_ALL is 0 and is likewise what an unset TY_SAVE_OPTIONS field holds.
            /// </summary>
            SAVE_ALL,
            SAVE_PASSED,
            SAVE_NONE
        }

        // PortaCount Software Type
        public enum PORTACOUNT_MODEL_TYPE : int
        {
            UNDEFINED = 0,          //  Note: BL/FF Factor - selection screens assume 0 is the 1st item of the combo box list
            PCR_ONLY,
            UNIV_N95,       // N95 model (8038) is type universal
            UNIV_N99,       // N99 model is also type universal but different than the N95
        }

        // PortaCount Operational Function
        public enum PORTACOUNT_FUNCTION : int
        {
            /// <summary>
            /// UNDEFINED is 0 and therefore the value of any unset PORTACOUNT_FUNCTION field.
            /// </summary>
            UNDEFINED,
            FITTEST,
            DAILYCHECK,
            REALTIME,
        }

        /* user configuration structure */
        /// <summary>
        /// FitPro language and ID settings structure.
        /// </summary>
        public struct Settings
        {
            /// <summary>
            /// Settings is a struct: assigning it copies each field, but the List and array fields
            /// are references, so two copies share the same lists and arrays and an Add through one
            /// shows in the other. default(Settings) leaves every list, array and string null.
            /// </summary>
            public List<string> peopleCol;	// people fields
            public List<string> respiratorCol;	// respirator fields
            public List<string> dailyCol; //Daily fields
            public List<string> protocolCol; // protocol fields
            public List<string> fittestCol; //fittest fields
            /// <summary>
            /// An Int16 count; TY_FT_OPTIONS_DATA holds the same kind of value in a short, the same
            /// type under another name.
            /// </summary>
            public Int16 AutoPrintCopies;
            /// <summary>
            /// Starts as PRINT_ALL (0) in a default Settings.
            /// </summary>
            public TY_PRINT_OPTIONS AutoRPPrintOption;
            public bool AutoCardPrintOption;
            public bool ShowRPSignatureLine;
            public bool ShowRPCard;
            public bool HideIDnumber;
            public bool UseHorizontalFitTestLayout;
            /* fit factor option data */
            public bool TerminateOnFailOvFF;
            /* Check Exercise Exclusion */
            public bool AutoTerminateEx;
            public bool SuspectFF;  // Display Low Alcohol Suspect warning in live test stage
            public int SuspectFFlevel;  // Low Alcohol Suspect test level
            public int HighConcentrationLimitN99;   // Mask Test High Alcohol Suspect limit N99 fixed resolution
            public int HighConcentrationLimitN95;   // Mask Test High Alcohol Suspect limit N95 floating resolution
            /* option save on last test */
            public TY_SAVE_OPTIONS AutoSaveOption;
            /// <summary>
            /// Null in a default Settings, unlike the DEFAULT_CUSTOMLABEL constants, so string
            /// methods on them fail until they are assigned.
            /// </summary>
            public String CustomLabel1;
            public String CustomLabel2;
            public String CustomLabel3;
            public String CustomLabel4;
            /* database name */
            public String ActiveDbName;
            public String ActiveDbModuleName;
            public String ActiveDbPath;
            public String ActiveDbFolderPath;
            public String ActiveDbConnStr;
            public String ActiveDbInstance;
            public String ActiveDbServer;
            public String CreateNewDbName;
            public bool FirstTimeDbConn;
            public String DbUserName;
            public String DbPassword;
            public String DbAdminUserName;
            public String DbAdminPassword;
            public String CopyDBsrcDbName;
            public String CopyDBdstDbName;
            /// <summary>
            /// Three separate flags; nothing in the struct keeps exactly one of them true, so any
            /// combination, including none, can be stored.
            /// </summary>
            public Boolean CopyDBCopyNOdata;
            public Boolean CopyDBCopySOMEdata;
            public Boolean CopyDBCopyALLdata;
            /// <summary>
            /// Per-table selections, one flag for each of five tables; like the copy flags above,
            /// each is independent.
            /// </summary>
            public Boolean CopyDBfittestSel;
            public Boolean CopyDBpeopleSel;
            public Boolean CopyDBrespiratorSel;
            public Boolean CopyDBprotocolSel;
            public Boolean CopyDBdailySel;
            /* CSV export: */
            public String ExportCSVsrcName;
            public String ExportCSVdstFileName;
            public String ExportCSVtableName;
            /* XLS export: */
            public String ExportXLSsrcName;
            public String ExportXLStableName;
            public String ExportXLSdstFileName;
            /* PDF export: */
            public String ExportPDFsrcName;
            public String ExportPDFdstFileName;
            public String ExportPDFtable;
            /* Move Dialog database selection: */
            public Int16 MoveDBNumOfFilesInDstList;
            /// <summary>
            /// Each dialog group pairs a count field with source and destination names; the struct
            /// itself keeps no link between a count and any list length.
            /// </summary>
            public String MoveDBsrcName;
            public String MoveDBdstName;
            /* Backup Dialog database selection: */
            public String BackupDBsrcName;
            public String BackupDBdstName;
            public String BackupDBdefaultDstPathName;
            public bool BackupDBdefaultUseFlag;
            /* Merge Dialog database selection: */
            public Int16 MergeDBNumOfFilesInDstList;
            public String MergeDBsrcName;
            public String MergeDBdstName;
            public bool MergeDBmoveFlag;
            /* Restore Dialog database selection */
            public Int16 RestoreDBNumOfFilesInDstList;
            public String RestoreDBsrcName;
            public String RestoreDBdstName;    // absolute path and filename to restore
            /* Split Dialog database selection: */
            public Int16 SplitDBNumOfFilesInDstList;
            public String SplitDBsrcName;
            public String SplitDBdstName;
            /* Delete Duplicates Dialog: */
            public Int16 DelDupsDBNumOfFilesInDstList;
            public String DelDupsDBsrcName;
            /// <summary>
            /// An Int16 limit with no unit set here; as a struct field it starts at 0.
            /// </summary>
            public Int16 DelDupsRunTimeLimit;
            /*Setting dialog - Start-Up Databases: list of databases */
            public Int16 StartUpDBNumOfFilesInDstList;
            public String[] StartUpDBsrcName;	//array has to be expanded before it can be used
            public String StartUpDBinstallFolderName;	// install folder maintains most recent when the program is closed.
            public String StartUpDBconvertName;
            //saved exit choice of whether to hide the dialog or not
            public bool StartUpHideDialog;
            //FitTest startup defaults from the last test
            public String FTpersonLastName;
            public String FTpersonFirstName;
            public String FTpersonIDnumber;
            public String DefaultProtName;
            public String PortaCountModelName;
            public Boolean DefaultProtSet;
            public String SavedVersionInformation;
            //Variables to hold selections of the last test
            public Boolean FTrespAutoDespFlag;	//Flag indicates whether to auto-despliege the selected respirator info given a single selected
            public String FTrespSelName;
            public String FTrecordLastName;
            public String FTrecordFirstName;
            public String FTrecordIDnumber;
            public String FTrecordTestDate;
            public String FTrecordRespirator;
            //Daily Check test pass levels: user/installer selectable through Setup dialog
            public String DCMaxValveChkPassLevel;
            /// <summary>
            /// Daily-check pass levels are held as strings, like the PC, ZC and MFF constants, so
            /// any comparison with them needs a parse first.
            /// </summary>
            public String DCMinValveChkPassLevel;
            public String DCMinAmbientParticleLevel;
            public String DCMaxParticlesZeroChk;
            public String DCMaxFitFactorChk;
            public String DCN95MaxValveChkPassLevel;
            public String DCN95MinValveChkPassLevel;
            public String DCN95MinAmbientParticleLevel;
            public String DCN95MaxClassifierLevel;
            public String DCN95MaxParticlesZeroChk;
            public String DCN95MaxFitFactorChk;
            /// <summary>
            /// A plain flag next to the valve pass levels; it starts false in a default Settings.
            /// </summary>
            public Boolean DCvalveCheckEnable;

            public String RPreportINIfile;
            /// <summary>
            /// Stored as int, while the message numbers in Mbx are a separate enum; nothing in the
            /// struct relates the two.
            /// </summary>
            public int LanguageCode;
            //Setting dialog - IP setup - (removed from setup)
            public String Host;
            /// <summary>
            /// Text here, while PortaCountIPaddressPort is an Int16, so moving a value between them
            /// needs a parse or a conversion.
            /// </summary>
            public String Port;

            // Database Exchange
            /* DBexchImportSrcList: list of databases to add at the database import */
            public Int16 DBexchNumOfFilesInImportSrcList;
            /// <summary>
            /// Each of the four exchange lists pairs an Int16 count with a string array, source and
            /// destination folder, and database name; nothing in the struct keeps the count equal
            /// to the array length.
            /// </summary>
            public String[] DBexchImportSrcNameList;   //array has to be expanded before it can be used
            public String DBexchImportSrcFolder;
            public String DBexchImportSrcDbName;
            /* DBexchImportDstList: list of databases to import into */
            public Int16 DBexchNumOfFilesInImportDstList;
            public String[] DBexchImportDstNameList;    //array has to be expanded before it can be used
            public String DBexchImportDstFolder;
            public String DBexchImportDstDbName;
            /* DBexchExportSrcList: list of databases to export */
            public Int16 DBexchNumOfFilesInExportSrcList;
            public String[] DBexchExportSrcNameList;    //array has to be expanded before it can be used
            public String DBexchExportSrcFolder;
            public String DBexchExportSrcDbName;
            /* DBexchExportDstList: list of databases to export to */
            public Int16 DBexchNumOfFilesInExportDstList;
            public String[] DBexchExportDstNameList;    //array has to be expanded before it can be used
            public String DBexchExportDstFolder;
            public String DBexchExportDstDbName;
        };
        /* FitTest Table-state control variable*/
        public enum PROT_TABLE_STATE
        {
            UNDEFINED,
            FITTEST_STEP3,
            VIEW_RECORD,
            DATABASE_EDIT_PROT
        }
        
        /// <summary>
        /// Holds a subset of the options in Settings under different names (autoTerminateEx,
        /// suspectFF, saveOption, printOption, autoPrintCopies, the custom labels); no code in this
        /// class copies between the two.
        /// </summary>
        public struct TY_FT_OPTIONS_DATA
        {
            public Boolean autoTerminateEx;
            public Boolean signLines;
            public Boolean autoTerminateOverallFF;
            public Boolean suspectFF;  // Display Low Alcohol Suspect warning in live test stage
            public Int32 suspectFFlevel;  // Low Alcohol Suspect test level
            public TY_SAVE_OPTIONS saveOption;
            public TY_PRINT_OPTIONS printOption;
            public short autoPrintCopies;
            public String m_Custom1Label;
            public String m_Custom2Label;
            public String m_Custom3Label;
            public String m_Custom4Label;
            public bool m_autoPrintCard;
            /* preferences setting: show the Service Reminder alarm at startup and dailycheck end*/
            public bool ShowServiceReminder;
        }

        /// <summary>
        /// Contact information of each individual performing the exercises.
        /// </summary>
        public class TY_PERSON
        {
            /// <summary>
            /// Fourteen string fields in the order FIRSTNAME through CUSTOM4DATA, the same order as
            /// DB_PEOPLE_DISPLAY_COLNAMES and the array constructor.
            /// </summary>
            public string m_FIRSTNAME;
            public string m_LASTNAME;
            public string m_IDNUMBER;
            public string m_COMPANY;
            public string m_LOCATION;
            public string m_PEOPNOTE;
            public string m_CUSTOM1LABEL;
            public string m_CUSTOM1DATA;
            public string m_CUSTOM2LABEL;
            public string m_CUSTOM2DATA;
            public string m_CUSTOM3LABEL;
            public string m_CUSTOM3DATA;
            public string m_CUSTOM4LABEL;
            public string m_CUSTOM4DATA;

            /// <summary>
            /// Sets all fourteen fields to empty strings, so a new person never holds null text.
            /// </summary>
            public TY_PERSON()
            {
                m_FIRSTNAME = string.Empty;
                m_LASTNAME = string.Empty;
                m_IDNUMBER = string.Empty;
                m_COMPANY = string.Empty;
                m_LOCATION = string.Empty;
                m_PEOPNOTE = string.Empty;
                m_CUSTOM1LABEL = string.Empty;
                m_CUSTOM1DATA = string.Empty;
                m_CUSTOM2LABEL = string.Empty;
                m_CUSTOM2DATA = string.Empty;
                m_CUSTOM3LABEL = string.Empty;
                m_CUSTOM3DATA = string.Empty;
                m_CUSTOM4LABEL = string.Empty;
                m_CUSTOM4DATA = string.Empty;
            }

            /// <summary>
            /// Needs at least 14 elements: strArray[0] becomes the first name and strArray[13] the
            /// custom 4 data; a shorter array throws IndexOutOfRangeException and a null array
            /// throws NullReferenceException. Elements are taken as they are, so a null element
            /// leaves that field null.
            /// </summary>
            public TY_PERSON(string[] strArray)
            {
                m_FIRSTNAME = strArray[0];
                m_LASTNAME = strArray[1];
                m_IDNUMBER = strArray[2];
                m_COMPANY = strArray[3];
                m_LOCATION = strArray[4];
                m_PEOPNOTE = strArray[5];
                m_CUSTOM1LABEL = strArray[6];
                m_CUSTOM1DATA = strArray[7];
                m_CUSTOM2LABEL = strArray[8];
                m_CUSTOM2DATA = strArray[9];
                m_CUSTOM3LABEL = strArray[10];
                m_CUSTOM3DATA = strArray[11];
                m_CUSTOM4LABEL = strArray[12];
                m_CUSTOM4DATA = strArray[13];
            }

            /// <summary>
            /// Overwrites all fourteen fields from the source; a null source throws
            /// NullReferenceException. Strings are immutable, so sharing them between the two
            /// objects leaves later edits to either one independent.
            /// </summary>
            public void Copy(TY_PERSON person)
            {
                m_FIRSTNAME = person.m_FIRSTNAME;
                m_LASTNAME = person.m_LASTNAME;
                m_IDNUMBER = person.m_IDNUMBER;
                m_COMPANY = person.m_COMPANY;
                m_LOCATION = person.m_LOCATION;
                m_PEOPNOTE = person.m_PEOPNOTE;
                m_CUSTOM1LABEL = person.m_CUSTOM1LABEL;
                m_CUSTOM2LABEL = person.m_CUSTOM2LABEL;
                m_CUSTOM3LABEL = person.m_CUSTOM3LABEL;
                m_CUSTOM4LABEL = person.m_CUSTOM4LABEL;
                m_CUSTOM1DATA = person.m_CUSTOM1DATA;
                m_CUSTOM2DATA = person.m_CUSTOM2DATA;
                m_CUSTOM3DATA = person.m_CUSTOM3DATA;
                m_CUSTOM4DATA = person.m_CUSTOM4DATA;
            }

        };
        /// <summary>
        /// Fit Test protocol Data
        /// </summary>
        public class TY_PROTOCOL
        {
            /// <summary>
            /// An int id, while the protocol arrays below are sized by MAX_EXERCISE_NUM (13).
            /// </summary>
            public int m_PROTID;
            public string m_PROTO_NAME;
            public string m_MODEL_NAME;
            public Int16 m_PROTO_APT;	/* ambient purge time */
            public Int16 m_PROTO_AST;	/* ambient sample time */
            public Int16 m_PROTO_MPT;	/* mask test sample time purge */
            public Int16 m_PROTO_ALGORITM;
            public string[] m_PROTO_EX_NAME;	/* name of each exercise */
            public Int16[] m_PROTO_MST;	/* mask sample time (seconds) */
            public bool[] m_PROTO_EXCLD;	/* exclude this exercise */
            public Int16 m_PROTO_PERIOD;	/* exercise period (minutes) */

            /// <summary>
            /// Copy does not transfer this flag, so a protocol filled by Copy keeps its own value.
            /// </summary>
            public Boolean UpdateFlag;
            public Boolean m_terminate;
            public Boolean m_N95present;
            
                
            /// <summary>
            /// Allocates the three per-exercise arrays at 13 slots and fills the names with empty
            /// strings; the numeric and bool entries start at 0 and false.
            /// </summary>
            public TY_PROTOCOL()
            {
                m_PROTID = 0;
                m_PROTO_NAME = string.Empty;
                m_MODEL_NAME = string.Empty;
                m_PROTO_APT = 0;
                m_PROTO_AST = 0;
                m_PROTO_MPT = 0;
                m_PROTO_EX_NAME = new string[FitProConstants.MAX_EXERCISE_NUM];
                m_PROTO_MST = new Int16[FitProConstants.MAX_EXERCISE_NUM];
                m_PROTO_EXCLD = new bool[FitProConstants.MAX_EXERCISE_NUM];
                m_PROTO_ALGORITM = 0;

                for (Int16 li = 0; li < FitProConstants.MAX_EXERCISE_NUM; li++)
                {
                    m_PROTO_EX_NAME[li] = string.Empty;
                    m_PROTO_MST[li] = 0;
                    m_PROTO_EXCLD[li] = false;
                }
                m_PROTO_PERIOD = 0;
                UpdateFlag = false;
                m_terminate = false;
                m_N95present = false;
            }

            /// <summary>
            /// Copies every field except UpdateFlag. The name and exclude arrays are filled element
            /// by element into this object's own arrays, and the sample-time array is replaced by a
            /// clone, so afterwards the two protocols share no array and editing one leaves the
            /// other unchanged.
            /// </summary>
            public void Copy(TY_PROTOCOL prot)
            {
                m_MODEL_NAME = prot.m_MODEL_NAME;
                m_N95present = prot.m_N95present;
                m_PROTID = prot.m_PROTID;
                m_PROTO_APT = prot.m_PROTO_APT;
                m_PROTO_AST = prot.m_PROTO_AST;

                // The loop runs to the source array's length, so a source longer than this array
                // throws IndexOutOfRangeException, and a shorter one leaves the trailing entries
                // here with their old values.
                for (int li = 0; li < prot.m_PROTO_EX_NAME.Length; li++)
                {
                    m_PROTO_EX_NAME[li] = prot.m_PROTO_EX_NAME[li];
                }
                for (int lj = 0; lj < prot.m_PROTO_EXCLD.Length; lj++)
                {
                    m_PROTO_EXCLD[lj] = prot.m_PROTO_EXCLD[lj];
                }
                m_PROTO_ALGORITM = prot.m_PROTO_ALGORITM;
                m_PROTO_MPT = prot.m_PROTO_MPT;
                // Unlike the two loops above, this swaps in a new array whose length is the
                // source's, so the result always has the source's length.
                m_PROTO_MST = (Int16[])prot.m_PROTO_MST.Clone();
                m_PROTO_NAME = prot.m_PROTO_NAME;
                m_PROTO_PERIOD = prot.m_PROTO_PERIOD;
                m_terminate = prot.m_terminate;
            }
        };
        /// <summary>
        /// Mask Test Respirator Data
        /// </summary>
        public class TY_RESPIRATOR
        {
            /// <summary>
            /// Nine fields; the constructors differ in what they set: the default one sets all
            /// nine, the array one leaves the id at 0.
            /// </summary>
            public int m_RespiratorID;
            /* Respirator Information */
            public string m_MANUFACTUR;
            public string m_MASKMODEL;
            public string m_MASKSTYLE;
            /* Approval Information */
            public string m_APPROVAL;
            public string m_FFPASSLEV;
            public string m_DESCRIPT;
            public bool m_N95ENABLE;
            public bool m_AUTODESC;

            public TY_RESPIRATOR()
            {
                m_RespiratorID = 0;
                m_MANUFACTUR = string.Empty;
                m_MASKMODEL = string.Empty;
                m_MASKSTYLE = string.Empty;
                m_APPROVAL = string.Empty;
                m_FFPASSLEV = string.Empty;
                // A fresh respirator holds 60 spaces rather than an empty description, so a test
                // for an empty string is false until it is trimmed or reassigned.
                m_DESCRIPT = new string(' ', RESP_MAX_DESC_LEN);
                m_N95ENABLE = false;
                m_AUTODESC = true;
            }

            /// <summary>
            /// Reads eight elements in the order manufacturer, model, style, approval, pass level,
            /// description, N95 flag, auto-description flag; a shorter array throws
            /// IndexOutOfRangeException and m_RespiratorID stays 0.
            /// </summary>
            public TY_RESPIRATOR(string[] strArray)
            {
                /* Respirator Information */
                m_MANUFACTUR = strArray[0];
                m_MASKMODEL = strArray[1];
                m_MASKSTYLE = strArray[2];
                /* Approval Information */
                m_APPROVAL = strArray[3];
                m_FFPASSLEV = strArray[4];
                m_DESCRIPT = strArray[5];
                // A case-sensitive == comparison: only the exact text "TRUE" sets the flag, so
                // "True", "true" or STR_TRUE give false, and a null element also gives false.
                if (strArray[6] == "TRUE")
                {
                    m_N95ENABLE = true;
                }
                else
                {
                    m_N95ENABLE = false;
                }
                if (strArray[7] == "TRUE")
                {
                    m_AUTODESC = true;
                }
                else
                {
                    m_AUTODESC = false;
                }
            }

            /// <summary>
            /// Overwrites all nine fields, including the id, from the source; a null source throws
            /// NullReferenceException.
            /// </summary>
            public void Copy(TY_RESPIRATOR resp)
            {
                m_APPROVAL = resp.m_APPROVAL;
                m_AUTODESC = resp.m_AUTODESC;
                m_DESCRIPT = resp.m_DESCRIPT;
                m_FFPASSLEV = resp.m_FFPASSLEV;
                m_MANUFACTUR = resp.m_MANUFACTUR;
                m_MASKMODEL = resp.m_MASKMODEL;
                m_MASKSTYLE = resp.m_MASKSTYLE;
                m_N95ENABLE = resp.m_N95ENABLE;
                m_RespiratorID = resp.m_RespiratorID;

            }
        };
        /// <summary>
        /// Test Results Data.
        /// </summary>
        public class TY_RESULTS
        {
            /// <summary>
            /// Starts at -1, not 0, and is an Int16, while TY_FITTEST keeps its own m_RESULTSID as
            /// an Int32.
            /// </summary>
            public Int16 resultsID;
            /// <summary>
            /// The field initializers allocate both 13-slot arrays before the constructor body
            /// runs, so every new results object has them.
            /// </summary>
            public string[] m_FITFACT = new string[FitProConstants.MAX_EXERCISE_NUM];	/* individual fit factor */
            public Boolean[] m_PASS = new Boolean[FitProConstants.MAX_EXERCISE_NUM];	/* pass=rspManag.ffPassLev if fitfact > rspManag.ffPassLev */

            public TY_RESULTS()
            {
                resultsID = -1;

                for (Int16 li = 0; li < FitProConstants.MAX_EXERCISE_NUM; li++)
                {
                    m_FITFACT[li] = string.Empty;
                    m_PASS[li] = false;
                }
            }

            /// <summary>
            /// Copies element by element into this object's own arrays, bounded by the source
            /// lengths; a longer source array throws IndexOutOfRangeException and a shorter one
            /// leaves trailing entries unchanged.
            /// </summary>
            public void Copy(TY_RESULTS res)
            {
                resultsID = res.resultsID;

                for (int li = 0; li < res.m_FITFACT.Length; li++)
                {
                    m_FITFACT[li] = res.m_FITFACT[li];
                }
                for (int lj = 0; lj < res.m_PASS.Length; lj++)
                {
                    m_PASS[lj] = res.m_PASS[lj];
                }

            }
        };
        /// <summary>
        /// Fit Test starts here.
        /// </summary>
        public class TY_FITTEST
        {
            /* FitTest Record Information: use when reading the record */
            public Int32 m_FITTESTID;
            /// <summary>
            /// Dates, the average ambient and the overall fit factor are kept as text in this
            /// record, not as DateTime or double.
            /// </summary>
            public string m_TESTDATE;
            public string m_DUEDATE;
            public string m_OPERATOR;
            public string m_MASKSIZE;

            public string m_AVGAMBIENT;
            public string m_OVERALLFF;
            public Boolean m_OVERALLPAS;

            public string m_SERIALNO;		// v2

            /* Each of the following TY_ structures can be used for their own data */
            /* but the are also accessed by FitTestCtl to access all the data*/
            public TY_RESPIRATOR m_resp;
            /// <summary>
            /// The four sub-records are references; assigning them from another test shares the
            /// objects, while their Copy methods give independent values.
            /// </summary>
            public TY_PROTOCOL m_prot;
            public TY_PERSON m_person;
            public TY_RESULTS m_results;

            /// <summary>
            /// These ids are separate from the ids inside the sub-records (m_resp.m_RespiratorID,
            /// m_prot.m_PROTID, m_results.resultsID); nothing in this class keeps each pair in
            /// step.
            /// </summary>
            public Int32 m_RESULTSID;
            public Int32 m_RespiratorID;
            public Int32 m_PROTID;
            public string m_RESPNAME;

            /// <summary>
            /// Creates a fresh instance of every sub-record, so none of them is null after
            /// construction; the three ids stay 0 and m_RESPNAME stays null because the constructor
            /// does not set it.
            /// </summary>
            public TY_FITTEST()
            {
                m_TESTDATE = string.Empty;
                m_DUEDATE = string.Empty;
                m_OPERATOR = string.Empty;
                m_MASKSIZE = string.Empty;
                m_AVGAMBIENT = string.Empty;
                m_OVERALLFF = string.Empty;
                m_OVERALLPAS = false;
                m_SERIALNO = string.Empty;
                m_resp = new TY_RESPIRATOR();
                m_prot = new TY_PROTOCOL();
                m_person = new TY_PERSON();
                m_results = new TY_RESULTS();
            }
        }
        /// <summary>
        /// Name and display text pair.
        /// </summary>
        public struct TY_DUAL_STR
        {
            /// <summary>
            /// In PCR_STATUS_STR the names IDLE and TESTING each appear twice, so a search by name
            /// that stops at the first match returns the earlier entry; both carry the same text,
            /// so the result reads the same either way.
            /// </summary>
            public string name;
            public string symbol;

            /// <summary>
            /// Stores both strings as given, without checks; the several failure texts in
            /// PCR_STATUS_STR end with a trailing space that is part of the stored symbol.
            /// </summary>
            public TY_DUAL_STR(string strName, string strSymbol)
            {
                name = strName;
                symbol = strSymbol;
            }
        };
        /// <summary>
        /// Daily check record data.
        /// </summary>
        public class TY_DAILYCHECK
        {
            /// <summary>
            /// All readings are strings; only the N95 flag is a bool.
            /// </summary>
            public string m_SERIALNO; //v2
            public string m_TESTDATE;
            public string m_PARTICLE;
            public string m_ZERO;
            public string m_MAXFF;
            public string m_AMBIENT;
            public string m_SAMPLE;
            public string m_MINFF;
            public bool m_N95ENABLE; //v2
            public string m_CLASSRATIO; //v2

            /// <summary>
            /// Starts every text field as an empty string and the N95 flag as false.
            /// </summary>
            public TY_DAILYCHECK()
            {
                m_SERIALNO = string.Empty;
                m_TESTDATE = string.Empty;
                m_PARTICLE = string.Empty;
                m_ZERO = string.Empty;
                m_MAXFF = string.Empty;
                m_AMBIENT = string.Empty;
                m_SAMPLE = string.Empty;
                m_MINFF = string.Empty;
                m_N95ENABLE = false;
                m_CLASSRATIO = string.Empty;
            }

            /// <summary>
            /// Overwrites all ten fields from the source; a null source throws
            /// NullReferenceException.
            /// </summary>
            public void Copy(TY_DAILYCHECK daily)
            {
                m_AMBIENT = daily.m_AMBIENT;
                m_CLASSRATIO = daily.m_CLASSRATIO;
                m_MAXFF = daily.m_MAXFF;
                m_MINFF = daily.m_MINFF;
                m_N95ENABLE = daily.m_N95ENABLE;
                m_PARTICLE = daily.m_PARTICLE;
                m_SAMPLE = daily.m_SAMPLE;
                m_SERIALNO = daily.m_SERIALNO;
                m_TESTDATE = daily.m_TESTDATE;
                m_ZERO = daily.m_ZERO;
            }
        };
        /* custom data label for custom data table */
        public class TY_CUSTOM
        {
            /// <summary>
            /// Four label strings that start empty; the same labels appear in Settings,
            /// TY_FT_OPTIONS_DATA and TY_NEW_CUSTOM as separate copies.
            /// </summary>
            public string m_Custom1Label;
            public string m_Custom2Label;
            public string m_Custom3Label;
            public string m_Custom4Label;
            public TY_CUSTOM()
            {
                m_Custom1Label = string.Empty;
                m_Custom2Label = string.Empty;
                m_Custom3Label = string.Empty;
                m_Custom4Label = string.Empty;
            }
        };

        /// <summary>
        /// Holds the source, destination and default path text in the same form as the backup
        /// fields in Settings, without the default-use flag.
        /// </summary>
        public class TY_DB_BACKUP
        {
            public String BackupDBsrcName;
            public String BackupDBdstName;
            public String BackupDBdefaultDstPathName;
            public TY_DB_BACKUP()
            {
                BackupDBsrcName = string.Empty;
                BackupDBdstName = string.Empty;
                BackupDBdefaultDstPathName = string.Empty;
            }
        }

        public class TY_NEW_CUSTOM
        {
            public String m_Custom1Label;
            public String m_Custom2Label;
            public String m_Custom3Label;
            public String m_Custom4Label;

            public String m_Custom1Data;
            public String m_Custom2Data;
            public String m_Custom3Data;
            public String m_Custom4Data;

            public String m_LocationData;
            public String m_CompanyData;

            /// <summary>
            /// Set to an empty string by the constructor but not transferred by Copy, so a copy
            /// keeps its own previous selection.
            /// </summary>
            public String m_previousSel;

            public TY_NEW_CUSTOM()
            {
                m_Custom1Label = string.Empty;
                m_Custom2Label = string.Empty;
                m_Custom3Label = string.Empty;
                m_Custom4Label = string.Empty;

                m_Custom1Data = string.Empty;
                m_Custom2Data = string.Empty;
                m_Custom3Data = string.Empty;
                m_Custom4Data = string.Empty;

                m_LocationData = string.Empty;
                m_CompanyData = string.Empty;

                m_previousSel = string.Empty;
            }

            /// <summary>
            /// Copies the four labels, four data values, location and company, ten fields in all; a
            /// null source throws NullReferenceException.
            /// </summary>
            public void Copy(TY_NEW_CUSTOM cust)
            {
                m_Custom1Label = cust.m_Custom1Label;
                m_Custom2Label = cust.m_Custom2Label;
                m_Custom3Label = cust.m_Custom3Label;
                m_Custom4Label = cust.m_Custom4Label;

                m_Custom1Data = cust.m_Custom1Data;
                m_Custom2Data = cust.m_Custom2Data;
                m_Custom3Data = cust.m_Custom3Data;
                m_Custom4Data = cust.m_Custom4Data;

                m_LocationData = cust.m_LocationData;
                m_CompanyData = cust.m_CompanyData;
            }

        };

        /* database creation parameters */
        public struct DatabaseParam
        {
            /// <summary>
            /// Every database parameter, sizes and growth included, is text; a default
            /// DatabaseParam leaves all eleven null.
            /// </summary>
            public string ServerName;
            public string InstanceName;
            public string DatabaseName;
            public string DataFileName;
            public string DataPathName;
            public string DataFileSize;
            public string DataFileGrowth;
            public string LogName;
            public string LogFileName;
            public string LogFileSize;
            public string LogFileGrowth;
        }

        public enum NEW_CUSTOM_TABLE_COLUMNS : int
        {
            /// <summary>
            /// Labels 0..3, data 4..7, then LOCATIONDATA 8 and COMPANYDATA 9, in the same grouping
            /// as the TY_NEW_CUSTOM fields, with location before company.
            /// </summary>
            CUSTOM1LABEL,
            CUSTOM2LABEL,
            CUSTOM3LABEL,
            CUSTOM4LABEL,
            CUSTOM1DATA,
            CUSTOM2DATA,
            CUSTOM3DATA,
            CUSTOM4DATA,
            LOCATIONDATA,
            COMPANYDATA
        }

        public struct ReportSettings
        {
            /// <summary>
            /// The two lists are non-generic ArrayList, so each element comes back as object and
            /// needs a cast; nothing here ties RPnumOfReports to either list's Count.
            /// </summary>
            public Int32 RPnumOfReports;
            public System.Collections.ArrayList RPreportNames;
            public System.Collections.ArrayList RPdbTables;
            public Int32 RPreportSelIndex;
            public String RPreportDB;
        }

        // used for reading past due fittest
        public struct TY_FITTEST_PASTDUE
        {
            /// <summary>
            /// A struct of nine fields for one past-due row; default values are null strings and
            /// false.
            /// </summary>
            public string m_TESTDATE;
            public string m_DUEDATE;
            public string m_DESCRIPT;
            public bool m_OVERALLPAS;
            public string m_FIRSTNAME;
            public string m_LASTNAME;
            public string m_IDNUMBER;
            public string m_COMPANY;
            public string m_LOCATION;
        }

        public enum TY_N95_RESPONSE : int
        {
            N_IGNORE,		/* ignore N95 companion test results */
            N_CHANGE,		/* change back to N95 test mode */
            N_CONTINUE,	/* continue with N95 companion test results */
        }

        public enum TY_DISPLAY_DUP_MSG : int
        {
            DONOT_DISPLAY_DUP_MSG,
            DISPLAY_DUP_MSG,
        }

        /* Daily Check State Machine defines */
        public enum DAILY_CHECK_TEST_STATES : int
        {
            /// <summary>
            /// PARTICLE_CHECK is 0 and CLASS_CHECK 1, ahead of ZERO_CHECK (2); the enum order alone
            /// fixes each state's number, so reordering the members renumbers every later state.
            /// </summary>
            PARTICLE_CHECK,
            CLASS_CHECK,
            ZERO_CHECK,
            MAXFF_CHECK,
            VALVE_CHECK,
            DONE,
            RECORD,
            TEST_COMPLETE,
        }

        public struct TY_EX_DATA
        {
            /// <summary>
            /// One exercise's five values, in the same order as each
            /// EXERCISE/MASKSAMPLE/EXCLUDE/FITFACT/PASS group of FITTEST_TABLE_COLUMNS.
            /// </summary>
            public string m_EXERCISE;
            public string m_MASKSAMP;
            public bool m_EXCLUDE;
            public string m_FITFACT;
            public bool m_PASS;
        }

        public struct TY_DCS_VAL
        {
            /// <summary>
            /// Five daily-check readings, all held as strings.
            /// </summary>
            public string ParticleCheck;
            public string ZeroCheck;
            public string MaxFFCheck;
            public string MinValveCheck;
            public string MaxValveCheck;
        }

        /* message indexes in the language translation table */
        public enum Mbx : int
        {
            /// <summary>
            /// Members without an explicit value count up from the member before, starting here at
            /// 0; inserting a member inside a run renumbers every member after it up to the next
            /// explicit value and so changes which translation entry each one names.
            /// </summary>
            ADVANCED_CAPTIONS,
            ADVANCED_MSG,
            AMBIENT_PURGE_CFL,	/* controlfonts */
            AMBIENT_PURGE_N_CFL,	/* controlfonts */
            AMBIENT_SAMPLE_CFL,	/* control fonts */
            AMBIENT_SAMPLE_N_CFL,	/* control fonts */
            APPROVAL,
            ARE_YOU_SURE,
            ONE_COL,
            BEND_TOES,
            BENDING_OVER,
            CHANGE_DEFPROT_CAPTION,
            CLASS,
            NO_COMMA,
            COMPANY,
            CONFIRM,
            DAILY_CHECKS_REPORT,
            DATE,
            DEEP_BREATHING,
            DELETE_REPORT,
            DESCRIPTION,
            DISCARD_CHANGES,
            DUE_DATE,
            DUPLICATE_REPORT,
            DURATION,
            EDIT_FITTEST_CAPTION,
            EDIT_PEOP_CAPTION,
            EDIT_PERSONS,
            EDIT_PROT_CAPTION,
            EDIT_RESP_CAPTION,
            EFF,				/* (Abbr) Efficiency */
            EFFICIENCY,
            END_ON_EX_FAIL,
            ERROR_ACCESSING_DB,
            ERROR_ADD_REPORT,
            EQUAL_TO,
            EXCLUDE1,
            EXCLUDE12,
            EXCLUDE5,
            EXERCISE,
            EXERCISE1,
            EXERCISE12,
            EXERCISE5,
            EXIT_FITPRO,
            EXP,
            FAILED_TO_SAVE,
            FF_PASS,
            FF_PASS_LEVEL,
            FIRST_NAME,
            FIT_FACTOR,
            FIT_OPERATOR,
            FIT_PRO,
            FIT_TEST_METHOD,
            FIT_TEST_REPORT,
            FIT_REQEMPTY,
            FITPRO_APP,
            GREATER_THAN,
            GREATER_THAN_OR_EQUAL_TO,
            GRIMACE,
            HEAD_SIDE_TO_SIDE,
            HEAD_UP_AND_DOWN,
            ID,
            ID_NUMBER,
            LAST_NAME,
            LESS_THAN,
            LESS_THAN_OR_EQUAL_TO,
            LOCATION,
            MAKE_DEF_PROT,
            MANUFACTURER,
            MASK_PURGE,
            MASK_PURGEN,
            MASK_SAMPLE1,
            MASK_SAMPLE10N,
            MASK_SAMPLE112N,
            MASK_SAMPLE11N,
            MASK_SAMPLE12,
            MASK_SAMPLE1N,
            MASK_SAMPLE2N,
            MASK_SAMPLE3N,
            MASK_SAMPLE4N,
            MASK_SAMPLE5,
            MASK_SAMPLE5N,
            MASK_SAMPLE6N,
            MASK_SAMPLE7N,
            MASK_SAMPLE8N,
            MASK_SAMPLE9N,
            MASK_SIZE,
            MASK_STYLE,
            MAX_FF,
            METHOD,
            MFG,
            MFG_CAPS,
            MIN_FF,
            MODEL_CAPS,
            MODEL,
            N95_COMPANION,
            N95ENABLE,
            NAME,
            NAME_CAPS,
            NEXT_DUE_REPORT,
            NEXT_TEST_DATE,
            NORMAL_BREATHING,
            NO,
            NOTE,				/* fit test */
            OPERATOR,				/* attendant conducting test */
            OVERALL_FF,
            PARTICLE,
            PASS,
            PASS_LEVEL,
            PAST_DUE_REPORT,
            PEOPLE_REPORT,
            PERIOD,
            SELECT_PERSON,
            PLEASE_INTEGER,
            PLEASE_1_99,
            PLEASE_1,
            PLEASE_2,
            PLEASE_F1,
            PLEASE_F2,
            PLEASE_COMPARISON1,
            PLEASE_COMPARISON2,
            PLEASE_TITLE,
            PORTACOUNT_SN,
            PROT_NAME_EMPTY_MSG,
            PROT_SAMP_CAPTION,
            PROTOCOL,			/* FitPro Daily Check: protocol = PortaCount Host Software protocol */
            PROTOCOL_CAPS,
            PROTOCOL_NAME,
            PEOP_REQEMPTY,
            RESP_REQEMPTY_CAPTION,
            RESPIRATOR,
            RESPIRATOR_CAPS,
            RESPIRATOR_FT,
            RESPIRATOR_REPORT,
            RESULTS,				/* results */
            SAMPLE,
            SELECT_RESP,
            SERIAL_NUMBER,
            SIZE,				/* size */
            SIZE_CAPS,
            STYLE,
            STYLE_CAPS,
            TABLE_SRCH_CAPTION,
            TALKING,
            TEST_DATE,			/* testDate */
            TEST_DATE_CAPS,
            TEST_TIME,
            TEXT_NOTFOUND,
            TYPE,
            VALVE,
            YES,
            ZERO,				/* zero check sample */

            /// <summary>
            /// An explicit value restarts the count, and explicit values need not rise in source
            /// order: SRC_DST_DB_CANNOT_BE_SAME (1139) comes after NOT_VALID_DB_NAME (1345).
            /// </summary>
            LOSE_DATA_QUERY = 300,
            BACKUP_DATABASE = 336,
            CHANGE_ACTIVE_DB_CAPTION = 353,
            DST_FILE_EXISTS_OVERWRITE = 561,
            EDIT_PROTOCOL_TABLE = 591,
            COPY_DB_CAPTION = 610,
            FT_COMPLETE_FAILED = 694,
            FT_COMPLETE_PASSED = 695,
            FITTEST_FAILED = 697,
            FT_STOPPED = 704,
            PORTACOUNT_COMM_CABLE = 763,
            PORTACOUNT_ON_WARM = 764,
            OVERALL_FF_FAILED = 871,
            OPERATOR_NAME = 905,
            RESPIRATOR_SIZE = 906,
            PORTACOUNT_NOT_FOUND = 929,
            FITTEST_START = 938,
            RUN_FITTEST_2_4 = 1043,
            SELECT_PROTOCOL = 1044,
            FF_TERMINATE = 1191,
            FF_TERMINATED = 1192,
            NOT_VALID_DB_NAME = 1345,
            SRC_DST_DB_CANNOT_BE_SAME = 1139,
            DEST_DATABASE = 1152,
            DEST_FILE = 1153,
            SRC_DATABASE = 1154,
            DB_SPLIT_CAPTION = 1158,
            VALUE_ONE_TO_TEN = 1299,
            VALUE_ONE_TO_TWENTY = 1300,
            DISPLAY_N95_VALUE1 = 1383,
            /// <summary>
            /// Continues from DISPLAY_N95_VALUE1 = 1383, so this is 1384 and DAILY_CHECK_CAPTION is
            /// 1385; the run ends with BROWSE_RESTORE_DB_BACKUP at 1411.
            /// </summary>
            PROT_EX1NAME_EMPTY_MSG,
            DAILY_CHECK_CAPTION,
            DAILY_CHECK_INCORRECT_MODELNUM,
            PORTACOUNT_IS_LOCKED,
            REAL_TIME_CAPTION,
            FITTEST_CAPTION,
            PROVIDE_DEST_DATABASE,
            SELECT_SRC_DATABASE,
            SELECT_DATABASE_FORBKUP,
            SRC_DATABASE_NOTEXIST,
            SELECT_DATABASE,
            TEXT_NOTFND_COL,
            SEARCH_COMPLETE,
            SEARCH_COMPLETE_COL,
            USER_CFG_EDIT_CAPTION,
            USER_CFG_EDIT_SELONE,
            USER_CFG_EDIT_MAXNUM,
            CONVERT_CAPTION,
            CUSTOM_DATA_ERR,
            FITPRO_SETTINGS_MANAGER_CAPTION,
            NBR_CARDS,
            DB_MOVECOPY_CAPTION,
            DB_MOVECOPY_ERROR,
            DB_DELETE_ERROR,
            PRINTER_SETUP_FAILURE_MSG,
            PRINTER_SETUP_FAILURE_TITLE,
            BROWSE_BACKUP_DB,
            BROWSE_RESTORE_DB_BACKUP,
            /// <summary>
            /// Set explicitly to 1415 after the previous run ended at 1411, so 1412 to 1414 carry
            /// no name.
            /// </summary>
            FRM_PEOPLE_FT1_4 = 1415,
            VIEW_PROTOCOL = 1419,
            ENTER_PROTOCOL_NAME,
            CHECK_PROTOCOL,
            INVALID_DATE,
            REQUIRED_FIELD,
            IP_ADDRESS,
            NOT_CONNECTED,
            NO_PORTACOUNT,
            CONNECTION_FAILED,
            NO_PROTOCOL_FOUND,
            NO_PROTOCOL_FOUND_TITLE,
            NO_PROTOCOL_MODEL,
            ERROR_EXPORT_CSV,
            ERROR_EXPORT_CSV_TITLE,
            ERROR_EXPORT_EXCEL,
            ERROR_EXPORT_EXCEL_TITLE,
            EXPORT_CSV_OK,
            NO_SRCE_DATABASE,
            EXPORT_XLS_OK,
            ACTIVE_DB_NOT_SELECTABLE,
            RESTORE_DATABASE,
            SELECT_RESTORE_FILE,
            NO_SRC_FILE,
            RESTORE_COMPLETE,
            RESTORE_FAILED,
            PROCESSING,
            BACKUP_COMPLETE,
            BACKUP_FAILED,
            COPY_FAILED,
            CREATE_DATABASE_FAILED,
            FINISHED,
            SELECT_DEST_DB,
            SELECT_DATE,
            CHECK_TABLE,
            SELECT_SRC_DATABASE_FILE,
            SELECT_DEST_DATABASE,
            CONVERSION_COMPLETE,
            CONVERSION_FAILED,
            ERRORS_OCCURRED,
            UNABLE_TO_SAVE,
            SELECT,
            /// <summary>
            /// The run from VIEW_PROTOCOL (1419) ends with SELECT at 1459, so this explicit 1462
            /// leaves 1460 and 1461 unnamed; SELECT_COMPARISON follows at 1463.
            /// </summary>
            NO_DEST_DB = 1462,
            SELECT_COMPARISON,
            SELECT_VALUE,
            CONNECT_FAILED,
            OPEN_FAILED,
            DISCONNECTED,
            CONNECTED,
            DB_EXCHANGE_CAPTION,
            DB_EXCHANGE_IMPORT_SUCCESS,
            DB_EXCHANGE_IMPORT_FAILURE,
            DB_EXCHANGE_EXPORT_SUCCESS,
            DB_EXCHANGE_EXPORT_FAILURE,
            PCR_LOW_ALCOHOL_WARN,
            PCR_LOW_PARTICLECOUNT_WARN,
            FFABORT_PROTEXFAIL,
            PORTACOUNT_RECONNECT,
            PORTACOUNT_CMD_FAIL,
            PORTACOUNT_SEARCH,
            DB_MOVECOPY_SELROW,
            DB_MOVECOPY_ADDDST_DELSRC,
            DB_MOVECOPY_DELSRC,
            DB_MOVECOPY_ADDDST,
            EDIT_RESP_FFPLVL_NUM,
            DB_SPLIT_NO_DAILY_RECS,
            DB_SPLIT_NO_FT_RECS,
            DB_MERGE_MOVING_DATA,
            DB_MERGE_COPYING_DATA,
            DB_MERGE_COMPLETE,
            NO_REC_FRM_SRC,
            DEST_CONN_FAILED,
            DEST_OPEN_FAILED,
            RECORDS_COPIED,
            OF,
            DB_MERGE_ERROR,
            NO_REC_DELETED_SRC,
            DEL_REC_FAIL_SRC,
            INVAL_TBL_NAME,
            DB_COPY_ERROR,      // 'Database Copy Error'
            DB_NOT_EXIST,
            SELECT_TABLE,
            DB_ATTACH_FAILED,
            DB_SERVER_DIFF,
            DB_CREATE_FAIL,         // 'Unable to Create Database Selected'
            DB_UNABLE_TO_COPY,
            DB_CREATE_NEW,
            DB_DEL_CUSTOM_ERR,      // 'Error in deleting the following Custom'
            SAVE_CHANGES,
            EDIT_RECORDS,
            NO_ADDN_FT_TBL,
            FT_CARD_CREATE_FAIL,
            FT_REP_CREATE_FAIL,      // 'Failed to create the following report'
            FT_REC_DEL_FAIL,
            SET_CUSTOM_LABELS,
            SEL_TABLE,
            FF_PASS_LEV_IS_NBR,
            SEL_RESP_LOW_EFF,
            LOW_AMB_CONC_WARN,
            STOP_TEST,
            EX_FF_BELOW_PASS,
            OA_FF_BELOW_PASS,
            PROT_DATA_FAIL,
            PORTACNT_COMM_ERR,
            SUSPECT_FF_WARN,
            LOAD_FT_ARRAY_FAIL,
            UNABLE_SAVE_DATA,
            DAILY_REC_NOT_AVAIL,
            DAILY_ADD_DB_FAIL,
            MST_RANGE,
            MPT_RANGE,
            AST_RANGE,
            APT_RANGE,
            SAVE_SETTINGS_FAIL,
            UNABLE_PRNT_SETUP_DLG,
            INSTALL_PRNT_DRIVER,
            UNABLE_PRINT_REPORT,
            NO_REP_PRNT,
            NO_REP_SEL_PRNT,
            CSV_PEOPLE_FAILED,
            CSV_RESP_FAILED,
            SELECT_RESPIRATORS,
            NO_FT_RECS_AVAIL,
            PROVIDE_FILENAME,
            FILE_EXISTS,
            PORTACNT_UNLOCK_FAIL,
            PORTACNT_LOCK_FAIL,
            TELDEVIA_WEB_CONNECT_FAIL,
            NO_PORTACOUNT_FND,
            UNDEFINED_FCN,
            MEMORY_STICK_ERROR,
            PROTOCOL_NOCOLON,
            FITTEST,
            PEOPLE,
            DAILY,
            INVALID_PRNTR,
            INSTALL_PRNT_DRIVERS,
            DUP_PROT,
            CHNG_UNIQUE_PROT,
            LABELS_PEOPLE,
            LABELS_FITTEST,
            SUCCEEDED,
            FAILED,
            UPDATE_FTTBL_FAILED,
            ROW,
            COLUMN,
            INVALID_RESP,
            INVALID_PROT,
            FT_CANNOT_ADD_ROWS,
            DUP_PERSON,
            CHG_UNIQUE_PERSON,
            DUP_RESP,
            CHG_UNIQUE_RESP,
            CREATE_DB_SUCCESS,
            FITPRO_DATABASE,
            TABLE,
            NO_REC_FROM_SRC,
            OPEN_DB_FAILED,
            ERROR,
            REPAIR_COMPACT_FAIL,
            REPAIR_COMPACT_DONE,
            VIEW_RESPIRATOR,
            MASK_SZ_MXCASE,
            STOP,
            EXIT,
            FT_DATA,
            SECONDS,
            TEST_IN_PROG,
            MASK_SAMP,
            WARNING_CAPS,
            FAILED_CAPS,
            OVERALL_FF_PASSED,
            INIT_TEST,
            SAVING_TEST,
            GETTING_FT_DATA_PCNT,
            PRINTING_TEST,
            FT_STOP_LOW_AMBIENT,
            FT_CANCELED,
            FT_COMPLETED,
            TERMINATE_CAPS,
            EX_FF_FAILED_CAPS,
            LOW_AMB_CONC_CAPS,
            OA_FF_UNACHIEVABLE,
            SOMETHING_FAILED,
            NO_DATA,
            PLEASE_WAIT,
            REPORT_DB,
            NBR_RECS,
            DATABASE,
            UNABLE_PRNT_DLG,
            ENSURE_PRNT_DRVR,
            PARTICLE_CHECK,
            PASS_NC,
            FAIL,			/* abbreviated "Fail" used in results, reports */
            IN_PROGRESS,
            CLASSIFIER_CHECK,
            ZERO_CHECK,
            MAX_FF_CHECK,
            MAX_FITFACT,
            VALVE_CHECK,
            DATABASE_PEOPLE_EMPTY,
            DATABASE_PROTOCOL_EMPTY,
            DATABASE_RESPIRATOR_EMPTY,
            DATABASE_DAILY_EMPTY,
            DATABASE_FITTEST_EMPTY,
            TIME,
            CHANGE_REPORT_DB,
            MULTI_RESP_CARD,
            SCREEN_CAPTURE,
            DB_EXCH_FORM_LBL,
            DB_EXCH_FORM_CAPTION,
            DB_EXCH_FORM_HEADING,
            DB_EXCH_IMPORT_TXT,
            DB_EXCH_EXPORT_TXT,
            DB_EXCH_IMPORT_SRC_TXT,
            DB_EXCH_EXPORT_SRC_TXT,
            DB_EXCH_IMPORT_DST_TXT,
            DB_EXCH_EXPORT_DST_TXT,
            DB_EXCH_IMPORT_BTN_TXT,
            DB_EXCH_EXPORT_BTN_TXT,
            DB_EXCH_IMPORT_GBX_TXT,
            DB_EXCH_EXPORT_GBX_TXT,
            /// <summary>
            /// CANNOT_BE_USED through INVALID_ZERO_CHECK take 1646 to 1649; FTSTEP3_CAPTION then
            /// jumps back to 1021, and HELPFILE_NOTFOUND sets 1650 explicitly, so DC_TEST_DONE is
            /// 1651.
            /// </summary>
            RESERVED = 1645,
            CANNOT_BE_USED,
            READ_ONLY,
            UNABLE_TO_OPEN,
            INVALID_ZERO_CHECK,
            FTSTEP3_CAPTION = 1021,
            HELPFILE_NOTFOUND = 1650,
            DC_TEST_DONE,
            PERFORM_DAILY_REPORT,
            PAST_DUE_MONTHS,
            ENTER_NEXT_DUE_MONTHS,
            MONTHS,
            MISSING_FILE,
            NO_PRINT_PREVIEW,
            PRINT,
            NEXT_DUE_MONTHS_CAPTION,
            VALUE_ONE_TO_THIRTY,
            CONFIRM_DELETE_RECORD,
            SELECT_MDF_DATABASE_FILE,
            AMB_CONC,
            FIT_TEST_TABLE,
        }
    }
}
