/*
 * Loads the application's settings from an XML profile into one shared FitProConstants.Settings
 * object, and writes them back. A single instance is built on first use. Its constructor puts the
 * profile path in the persistent settings directory, seeds a missing profile from the copy beside
 * the executable, opens it, and fills set. Callers read and change the fields of set through
 * instance, then call StoreAllValuesToINIfile. That method writes the fields to the profile and
 * reloads them all, so set afterwards holds what the profile yields. A key renamed in one of the
 * two methods must be renamed in the other too, or the value will not round-trip.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using System.IO;
using AMS.Profile;
using FitTestSettings;
using FitTestData;

namespace FitPro
{
    /// <summary>
    /// Sealed, with only a private constructor, so the object in privateInstance is the only one.
    /// It owns the open profile and the settings object for the whole application domain.
    /// </summary>
    public sealed class FitProSettingsManager                                             
    {
        /// <summary>
        /// The attribute marks the public set field as outside CLS compliance. set is the one
        /// settings object every caller shares. The loader overwrites its fields in place, but it
        /// allocates new arrays for the file-name lists on every load, so a caller still holding an
        /// old array reference keeps the old contents.
        /// </summary>
        [CLSCompliantAttribute(false)]

        public FitProConstants.Settings set = new FitProConstants.Settings();

        /// <summary>
        /// Holds the file name only. The constructor joins it with the settings directory for the
        /// working copy and with the executable's directory for the seed copy.
        /// </summary>
        public const String MainSettingsFile = "FitPro.xml";
        /// <summary>
        /// Full path of the working profile. It is set once in the constructor and exposed
        /// read-only through INIfileName.
        /// </summary>
        private String iniFileName;
        /// <summary>
        /// Profile reader and writer over iniFileName; every GetValue and SetValue call in the
        /// class goes through this one object.
        /// </summary>
        private AMS.Profile.Profile m_INIfile;

        /// <summary>
        /// Read-only view of the path, so other code can find the file without being able to
        /// redirect where settings are saved.
        /// </summary>
        public String INIfileName
        {
            get { return iniFileName; }
        }

        // This is the private singleton instance that is initialized automatically thanks to
        // the fact that we initialize it at the declaration
        static readonly FitProSettingsManager privateInstance = new FitProSettingsManager();

        /// <summary>
        /// This is the public accessor to this singleton
        /// </summary>
        public static FitProSettingsManager instance
        {
            // Returns the same static object as GetFitProSettingsManager. The static readonly
            // initializer runs the constructor, and with it the whole profile load, once per
            // application domain before first use. An exception thrown during that load makes the
            // first access here fail.
            get
            {
                return GetFitProSettingsManager();
            }
        }

        /// <summary>
        /// We make the constructor a private method to prevent the caller from
        /// invoking the constructor directly in the normal Singleton fashion
        /// </summary>
        FitProSettingsManager()
        {
            // settings file lives in the persistent settings directory
            string settingsDir = PersistentSettings.Instance.SettingsDirectory;
            // The working file lives in the persistent settings directory. The profile object is
            // created before the seed step below, and values are first read only at the end of the
            // constructor, after any copy has been made.
            iniFileName = Path.Combine(settingsDir, FitProSettingsManager.MainSettingsFile);
            m_INIfile = new AMS.Profile.Xml(iniFileName);

            // See if we need to copy in a new version of the file
            string applicationSettingsFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), FitProSettingsManager.MainSettingsFile);

            // Seeding is best-effort. If the directory can't be written or the copy fails, the
            // exception is swallowed and loading continues with whatever the profile yields,
            // falling back to the coded defaults.
            try
            {
                // If there's no file in the documents folder
                // Copy over the one from the application directory
                if (!File.Exists(iniFileName) && File.Exists(applicationSettingsFile))
                {
                    // An existing working file is never replaced, so saved user changes survive. A
                    // file is copied in only when the working one is missing and a seed file
                    // exists beside the executable.
                    File.Copy(applicationSettingsFile, iniFileName);
                    // Turn off the read only flag
                    FileAttributes attributes = File.GetAttributes(iniFileName);
                    // Clears only the ReadOnly bit and keeps the other attributes. A seed copied
                    // from a read-only install folder can carry that flag, which would stop later
                    // saves from writing to the file.
                    attributes = attributes & ~(FileAttributes.ReadOnly);
                    File.SetAttributes(iniFileName, attributes);
                }
            }
            catch (System.Exception)
            {

            }

            // Filling set is the last constructor step, so the singleton is fully loaded before
            // instance can hand it out.
            LoadAllValuesFromINIfile();
        }

        /// <summary>
        /// Only returns the object built by the static initializer and never creates one. Repeated
        /// calls are cheap and all see the same settings.
        /// </summary>
        public static FitProSettingsManager GetFitProSettingsManager()
        {
            return privateInstance;
        }

        /// <summary>
        /// Reads each setting into set, passing as the third GetValue argument the default used
        /// when an entry is absent. The four name lists and the start-up list are rebuilt as fresh
        /// ten-slot arrays, with their counts capped at 10. It is called from the constructor and
        /// again after each store, and its bool result is always false.
        /// </summary>
        bool LoadAllValuesFromINIfile()
        {
            // i16 is both the 1-based index for numbered list keys and scratch space for
            // converting stored enum numbers.
            short i16;
            int i;
            string IniSsctionName;

            // Version Information
            string format = "3.0";
            set.DefaultProtName = m_INIfile.GetValue("Protocol", "DefaultProtName", string.Empty);
            set.PortaCountModelName = m_INIfile.GetValue("Protocol", "FitProModelName", string.Empty);
            set.DefaultProtSet = m_INIfile.GetValue("Protocol", "DefaultProtSet", false);
            // When the profile has no version entry, the value falls back to "3.0", held in format
            // above.
            set.SavedVersionInformation = m_INIfile.GetValue("Protocol", "SavedVersionInformation", format);
            
            // active DB to screen
            set.ActiveDbName = m_INIfile.GetValue("ActiveDb", "ActiveDbName", "Default");
            set.ActiveDbModuleName = m_INIfile.GetValue("ActiveDb", "ActiveDbModuleName", "FitTestAccessModule");
            set.ActiveDbConnStr = m_INIfile.GetValue("ActiveDb", "ActiveDbConnStr", string.Empty);
            // ActiveDbInstance is not read from the profile. It is set to a fixed value on every
            // load, so whatever StoreAllValuesToINIfile writes for it is replaced on the next
            // reload.
            set.ActiveDbInstance = "TSIFITPRO";
            set.ActiveDbServer = m_INIfile.GetValue("ActiveDb", "ActiveDbServer", string.Empty);
            set.ActiveDbFolderPath = m_INIfile.GetValue("ActiveDb", "ActiveDbFolderPath", string.Empty);
            set.FirstTimeDbConn = m_INIfile.GetValue("ActiveDb", "FirstTimeDbConn", true);
            set.DbUserName = m_INIfile.GetValue("ActiveDb", "DbUserName", "FitProUser");
            set.DbPassword = m_INIfile.GetValue("ActiveDb", "DbPassword", "YOUR_DB_PASSWORD");
            set.DbAdminUserName = m_INIfile.GetValue("ActiveDb", "DbAdminUserName", "sa");
            set.DbAdminPassword = m_INIfile.GetValue("ActiveDb", "DbAdminPassword", "YOUR_DB_PASSWORD");

            // StartUp DB selection
            set.StartUpDBinstallFolderName = m_INIfile.GetValue("StartDbSel", "InstallDir", string.Empty);
            set.StartUpHideDialog = m_INIfile.GetValue("StartDbSel", "HideDialog", false);
            // Convert.ToInt16 throws on non-numeric text or a value outside the short range.
            // Nothing in this method catches that, so a corrupt count stops the load; during
            // construction that means the first access to instance fails.
            set.StartUpDBNumOfFilesInDstList = Convert.ToInt16(m_INIfile.GetValue("StartDbSel", "NUMofFILES", 0));
            set.StartUpDBconvertName = m_INIfile.GetValue("StartDbSel", "StartUpDBconvertName", string.Empty);
            // Caps the count at the array length of 10; a stored 15, for example, reads only
            // entries 1 to 10. A negative count is left as is, and the loop below then reads
            // nothing.
            if (set.StartUpDBNumOfFilesInDstList > 10) set.StartUpDBNumOfFilesInDstList = 10;
            // A new array is made on each load, so slots beyond the count stay empty instead of
            // keeping names from an earlier load.
            set.StartUpDBsrcName = new string[10];
            IniSsctionName = "StartDbSel";
            for (i = 0; i < 10; i++)
                set.StartUpDBsrcName[i] = string.Empty;
            // Keys are numbered from 1 while slots are numbered from 0. With a count of 3,
            // StartDbFileName1 to StartDbFileName3 fill slots 0 to 2.
            for (i16 = 1; i16 <= set.StartUpDBNumOfFilesInDstList; i16++)
            {
                if (i16 <= 10)
                {
                    string StartDbFileName = "StartDbFileName" + i16.ToString();
                    set.StartUpDBsrcName[i16 - 1] = m_INIfile.GetValue(IniSsctionName, StartDbFileName, string.Empty);
                }
            }

            // Options formated info
            set.CustomLabel1 = m_INIfile.GetValue("FitProOptions", "CUSTOM1LABEL", string.Empty);
            set.CustomLabel2 = m_INIfile.GetValue("FitProOptions", "CUSTOM2LABEL", string.Empty);
            set.CustomLabel3 = m_INIfile.GetValue("FitProOptions", "CUSTOM3LABEL", string.Empty);
            set.CustomLabel4 = m_INIfile.GetValue("FitProOptions", "CUSTOM4LABEL", string.Empty);

            // Test Person Info
            set.FTpersonLastName = m_INIfile.GetValue("FitTestPerson", "LastName", string.Empty);
            set.FTpersonFirstName = m_INIfile.GetValue("FitTestPerson", "FirstName", string.Empty);
            set.FTpersonIDnumber = m_INIfile.GetValue("FitTestPerson", "IDNumber", string.Empty);
            // Person record test selections
            set.FTrecordLastName = m_INIfile.GetValue("FitTestRecord", "LastName", string.Empty);
            set.FTrecordFirstName = m_INIfile.GetValue("FitTestRecord", "FirstName", string.Empty);
            set.FTrecordIDnumber = m_INIfile.GetValue("FitTestRecord", "IDNumber", string.Empty);
            set.FTrecordTestDate = m_INIfile.GetValue("FitTestRecord", "TestDate", string.Empty);
            set.FTrecordRespirator = m_INIfile.GetValue("FitTestRecord", "Respirator", string.Empty);
            // Fit Test Respirator selection
            set.FTrespSelName = m_INIfile.GetValue("FitTestResp", "FTrespSelName", string.Empty);

            // Copy dialogue
            set.CopyDBsrcDbName = m_INIfile.GetValue("Copy", "CopyDBsrcDbName", string.Empty);
            set.CopyDBdstDbName = m_INIfile.GetValue("Copy", "CopyDBdstDbName", string.Empty);
            set.CopyDBCopyNOdata = m_INIfile.GetValue("Copy", "CopyDBCopyNOdata", false);
            set.CopyDBCopySOMEdata = m_INIfile.GetValue("Copy", "CopyDBCopySOMEdata", false);
            set.CopyDBCopyALLdata = m_INIfile.GetValue("Copy", "CopyDBCopyALLdata", false);
            set.CopyDBfittestSel = m_INIfile.GetValue("Copy", "CopyDBfittestSel", false);
            set.CopyDBpeopleSel = m_INIfile.GetValue("Copy", "CopyDBpeopleSel", false);
            set.CopyDBrespiratorSel = m_INIfile.GetValue("Copy", "CopyDBrespiratorSel", false);
            set.CopyDBprotocolSel = m_INIfile.GetValue("Copy", "CopyDBprotocolSel", false);
            set.CopyDBdailySel = m_INIfile.GetValue("Copy", "CopyDBdailySel", false);

            // Options dialogue
            set.AutoPrintCopies = Convert.ToInt16(m_INIfile.GetValue("FitProOptions", "AutoPrintCopies","1"));
            // The print option is kept in the profile as its number and cast to TY_PRINT_OPTIONS.
            // A C# cast also accepts numbers with no matching member, so a stored 7 yields an enum
            // value of 7 rather than an error.
            i16 = Convert.ToInt16(m_INIfile.GetValue("FitProOptions", "AutoRPPrintOption", "2"));
            set.AutoRPPrintOption = (FitProConstants.TY_PRINT_OPTIONS)i16;
            set.AutoCardPrintOption = m_INIfile.GetValue("FitProOptions", "AutoCardPrintOption", false);
            set.ShowRPSignatureLine = m_INIfile.GetValue("FitProOptions", "ShowRPSignatureLine", true);
            set.ShowRPCard = m_INIfile.GetValue("FitProOptions", "ShowRPCard", true);
            set.HideIDnumber = m_INIfile.GetValue("FitProOptions", "HideIDnumber", false);
            set.UseHorizontalFitTestLayout = m_INIfile.GetValue("FitProOptions", "UseHorizontalFitTestLayout", false);
            set.TerminateOnFailOvFF = m_INIfile.GetValue("FitProOptions", "TerminateOnFailOvFF", false);
            set.AutoTerminateEx = m_INIfile.GetValue("FitProOptions", "AutoTerminateEx", false);
            set.SuspectFF = m_INIfile.GetValue("FitProOptions", "SuspectFF", true);
            // These thresholds are kept as text and parsed with Convert.ToInt32, which throws on
            // non-numeric text. The string defaults 100000, 30000 and 1500 go through the same
            // conversion as stored values.
            set.SuspectFFlevel = Convert.ToInt32(m_INIfile.GetValue("FitProOptions", "SuspectFFLevel", "100000"));
            set.HighConcentrationLimitN99 = Convert.ToInt32(m_INIfile.GetValue("FitProOptions", "HighConcentrationLimitN99", "30000"));
            set.HighConcentrationLimitN95 = Convert.ToInt32(m_INIfile.GetValue("FitProOptions", "HighConcentrationLimitN95", "1500"));
            // The auto-save option follows the same path as the print option: text, then short,
            // then a cast to TY_SAVE_OPTIONS. The default is "1".
            string StrConvert = m_INIfile.GetValue("FitProOptions", "AutoSaveOption", "1");
            i16 = Convert.ToInt16(StrConvert);
            set.AutoSaveOption = (FitProConstants.TY_SAVE_OPTIONS)i16;

            // Daily check dialogue
            set.DCMaxValveChkPassLevel = m_INIfile.GetValue("DailyChecks", "MaxValveChkPassLevel", 1.20m.ToString("F2"));
            set.DCMinValveChkPassLevel = m_INIfile.GetValue("DailyChecks", "MinValveChkPassLevel", 0.8m.ToString("F2"));
            set.DCMinAmbientParticleLevel = m_INIfile.GetValue("DailyChecks", "MinAmbientParticleLevel", 1000d.ToString());
            set.DCMaxParticlesZeroChk = m_INIfile.GetValue("DailyChecks", "MaxParticlesZeroChk", 30.ToString());
            set.DCMaxFitFactorChk = m_INIfile.GetValue("DailyChecks", "MaxFitFactorChk", 25000.ToString());
            // The double 0.1 is formatted with the current culture as well, giving "0.1" or "0,1"
            // depending on the machine.
            set.DCN95MaxClassifierLevel = m_INIfile.GetValue("DailyChecks", "N95MaxClassifierLevel", 0.1.ToString());
            set.DCN95MaxValveChkPassLevel = m_INIfile.GetValue("DailyChecks", "N95MaxValveChkPassLevel", 1.20m.ToString("F2"));
            set.DCN95MinValveChkPassLevel = m_INIfile.GetValue("DailyChecks", "N95MinValveChkPassLevel", 0.8m.ToString("F2"));
            set.DCN95MinAmbientParticleLevel = m_INIfile.GetValue("DailyChecks", "N95MinAmbientParticleLevel", 30d.ToString());
            set.DCN95MaxParticlesZeroChk = m_INIfile.GetValue("DailyChecks", "N95MaxParticlesZeroChk", "30");
            set.DCN95MaxFitFactorChk = m_INIfile.GetValue("DailyChecks", "N95MaxFitFactorChk", 200d.ToString());
            // This flag is read from section DailyCheck rather than DailyChecks. The store method
            // writes it to the same section, so it round-trips.
            set.DCvalveCheckEnable = m_INIfile.GetValue("DailyCheck", "ValveCheckEnableFlag", false);

            // Export dialogue
            set.ExportCSVsrcName = m_INIfile.GetValue("Export", "ExportCSVsrcName", string.Empty);
            set.ExportCSVdstFileName = m_INIfile.GetValue("Export", "ExportCSVdstFileName", string.Empty);
            set.ExportCSVtableName = m_INIfile.GetValue("Export", "ExportCSVtableName", string.Empty);
            set.ExportXLSsrcName = m_INIfile.GetValue("Export", "ExportXLSsrcName", string.Empty);
            set.ExportXLSdstFileName = m_INIfile.GetValue("Export", "ExportXLSdstFileName", string.Empty);
            set.ExportXLStableName = m_INIfile.GetValue("Export", "ExportXLStableName", string.Empty);
            set.ExportPDFsrcName = m_INIfile.GetValue("Export", "ExportPDFsrcName", string.Empty);
            set.ExportPDFdstFileName = m_INIfile.GetValue("Export", "ExportPDFdstFileName", string.Empty);
            set.ExportPDFtable = m_INIfile.GetValue("Export", "ExportPDFtable", string.Empty);

            // DB Move
            set.MoveDBNumOfFilesInDstList = Convert.ToInt16(m_INIfile.GetValue("Move", "", 0));
            set.MoveDBsrcName = m_INIfile.GetValue("Move", "MoveDBsrcName", string.Empty);
            set.MoveDBdstName = m_INIfile.GetValue("Move", "MoveDBdstName", string.Empty);

            // DB Backup
            set.BackupDBsrcName = m_INIfile.GetValue("Backup", "BackupDBsrcName", string.Empty);
            set.BackupDBdstName = m_INIfile.GetValue("Backup", "BackupDBdstName", string.Empty);
            set.BackupDBdefaultDstPathName = m_INIfile.GetValue("Backup", "BackupDBdefaultDstPathName", string.Empty);
            set.BackupDBdefaultUseFlag = m_INIfile.GetValue("Backup", "BackupDBdefaultUseFlag", false);

            // DB Merge
            set.MergeDBNumOfFilesInDstList = Convert.ToInt16(m_INIfile.GetValue("Merge", "MergeDBNumOfFilesInDstList", 0));
            set.MergeDBsrcName = m_INIfile.GetValue("Merge", "MergeDBsrcName", string.Empty);
            set.MergeDBdstName = m_INIfile.GetValue("Merge", "MergeDBdstName", string.Empty);
            set.MergeDBmoveFlag = m_INIfile.GetValue("Merge", "MergeDBmoveFlag", false);

            // DB Restore
            set.RestoreDBNumOfFilesInDstList = Convert.ToInt16(m_INIfile.GetValue("Restore", "RestoreDBNumOfFilesInDstList", 0));
            set.RestoreDBsrcName = m_INIfile.GetValue("Restore", "RestoreDBsrcName", string.Empty);
            set.RestoreDBdstName = m_INIfile.GetValue("Restore", "RestoreDBdstName", string.Empty);

            // DB Split 
            set.SplitDBNumOfFilesInDstList = Convert.ToInt16(m_INIfile.GetValue("Split", "SplitDBNumOfFilesInDstList", 0));
            set.SplitDBsrcName = m_INIfile.GetValue("Split", "SplitDBsrcName", string.Empty);
            set.SplitDBdstName = m_INIfile.GetValue("Split", "SplitDBdstName", string.Empty);


            set.RPreportINIfile = m_INIfile.GetValue("Report", "RPreportINIfile", string.Empty);
            set.LanguageCode = m_INIfile.GetValue("FitProOptions", "LanguageCode", 0);

            // PortaCount network address
            set.Host = m_INIfile.GetValue("FitProOptions", "Host", string.Empty);
            // Port is kept as text. Its default is a numeric port constant from FitProConstants
            // turned into a string.
            set.Port = m_INIfile.GetValue("FitProOptions", "Port", FitProConstants.PortaCountIPaddressPort.ToString());

            // DB exchange Import
            set.DBexchNumOfFilesInImportSrcList = Convert.ToInt16(m_INIfile.GetValue("DbExchangeImport", "NUMofSrcFILES", 0));

            // Repeats the capped-list pattern four times for the exchange lists. Each pass reads
            // the count, caps it at 10, allocates and blanks ten slots, then reads entries
            // numbered 1 up to the count.
            if (set.DBexchNumOfFilesInImportSrcList > 10) set.DBexchNumOfFilesInImportSrcList = 10;

            set.DBexchImportSrcNameList = new string[10];
            IniSsctionName = "DbExchangeImport";
            for (i = 0; i < 10; i++)
                set.DBexchImportSrcNameList[i] = string.Empty;
            // There is no bound check inside this loop; the cap above keeps i16 - 1 within 0 to 9.
            for (i16 = 1; i16 <= set.DBexchNumOfFilesInImportSrcList; i16++)
            {
                string DbExchangeImportSrcFileName = "DbExchangeImportSrcFileName" + i16.ToString();
                set.DBexchImportSrcNameList[i16 - 1] = m_INIfile.GetValue(IniSsctionName, DbExchangeImportSrcFileName, string.Empty);
            }
            set.DBexchImportSrcFolder = m_INIfile.GetValue("DbExchangeImport", "SrcFolderName", string.Empty);
            set.DBexchImportSrcDbName = m_INIfile.GetValue("DbExchangeImport", "SrcDbName", string.Empty);


            // The destination list has its own count, under key NUMofDstFILES, independent of the
            // source count read above.
            set.DBexchNumOfFilesInImportDstList = Convert.ToInt16(m_INIfile.GetValue("DbExchangeImport", "NUMofDstFILES", 0));

            if (set.DBexchNumOfFilesInImportDstList > 10) set.DBexchNumOfFilesInImportDstList = 10;

            set.DBexchImportDstNameList = new string[10];
            IniSsctionName = "DbExchangeImport";
            for (i = 0; i < 10; i++)
                set.DBexchImportDstNameList[i] = string.Empty;
            for (i16 = 1; i16 <= set.DBexchNumOfFilesInImportDstList; i16++)
            {
                string DbExchangeImportDstFileName = "DbExchangeImportDstFileName" + i16.ToString();
                set.DBexchImportDstNameList[i16 - 1] = m_INIfile.GetValue(IniSsctionName, DbExchangeImportDstFileName, string.Empty); ;
            }
            set.DBexchImportDstDbName = m_INIfile.GetValue("DbExchangeImport", "DstDbName", string.Empty);
            set.DBexchImportDstFolder = m_INIfile.GetValue("DbExchangeImport", "DstFolder", string.Empty);

            // DB exchange export
            set.DBexchNumOfFilesInExportSrcList = Convert.ToInt16(m_INIfile.GetValue("DbExchangeExport", "NUMofSrcFILES", 0));

            if (set.DBexchNumOfFilesInExportSrcList > 10) set.DBexchNumOfFilesInExportSrcList = 10;

            set.DBexchExportSrcNameList = new string[10];
            IniSsctionName = "DbExchangeExport";
            for (i = 0; i < 10; i++)
                set.DBexchExportSrcNameList[i] = string.Empty;
            for (i16 = 1; i16 <= set.DBexchNumOfFilesInExportSrcList; i16++)
            {
                string DbExchangeExportSrcFileName = "DbExchangeExportSrcFileName" + i16.ToString();
                set.DBexchExportSrcNameList[i16 - 1] = m_INIfile.GetValue(IniSsctionName, DbExchangeExportSrcFileName, string.Empty);
            }
            set.DBexchExportSrcFolder = m_INIfile.GetValue("DbExchangeExport", "SrcFolderName", string.Empty);
            set.DBexchExportSrcDbName = m_INIfile.GetValue("DbExchangeExport", "SrcDbName", string.Empty);


            set.DBexchNumOfFilesInExportDstList = Convert.ToInt16(m_INIfile.GetValue("DbExchangeExport", "NUMofDstFILES", 0));

            if (set.DBexchNumOfFilesInExportDstList > 10) set.DBexchNumOfFilesInExportDstList = 10;

            set.DBexchExportDstNameList = new string[10];
            IniSsctionName = "DbExchangeExport";
            for (i = 0; i < 10; i++)
                set.DBexchExportDstNameList[i] = string.Empty;
            for (i16 = 1; i16 <= set.DBexchNumOfFilesInExportDstList; i16++)
            {
                string DbExchangeExportDstFileName = "DbExchangeExportDstFileName" + i16.ToString();
                set.DBexchExportDstNameList[i16 - 1] = m_INIfile.GetValue(IniSsctionName, DbExchangeExportDstFileName, string.Empty);
            }
            set.DBexchExportDstDbName = m_INIfile.GetValue("DbExchangeExport", "DstDbName", string.Empty);
            set.DBexchExportDstFolder = m_INIfile.GetValue("DbExchangeExport", "DstFolder", string.Empty);
            // Returns false whether or not anything was read, and neither caller in the class
            // looks at the result.
            return false;
        }

        /// <summary>
        /// Writes the fields of set to the profile section by section, then reloads everything so
        /// set matches what the profile now holds. If any write or index throws, the method returns
        /// false at once and skips the reload, so set keeps the caller's values. Entries written
        /// before the failure are not undone by this method. It returns false on both paths.
        /// </summary>
        public bool StoreAllValuesToINIfile()
        {
            try
            {
                // Here i16 is an int, unlike the short in the loader; it only indexes the name
                // lists and holds the enum numbers.
                int i16;
                string IniSsctionName;

                #region Startup
                m_INIfile.SetValue("StartDbSel", "InstallDir", set.StartUpDBinstallFolderName);
                m_INIfile.SetValue("StartDbSel", "HideDialog", set.StartUpHideDialog);
                m_INIfile.SetValue("StartDbSel", "NUMofFILES", set.StartUpDBNumOfFilesInDstList);
                //active DB to screen
                m_INIfile.SetValue("ActiveDb", "ActiveDbModuleName", set.ActiveDbModuleName);
                m_INIfile.SetValue("ActiveDb", "ActiveDbName", set.ActiveDbName);
                m_INIfile.SetValue("ActiveDb", "ActiveDbConnStr", set.ActiveDbConnStr);
                m_INIfile.SetValue("ActiveDb", "ActiveDbInstance", set.ActiveDbInstance);
                m_INIfile.SetValue("ActiveDb", "ActiveDbServer", set.ActiveDbServer);
                m_INIfile.SetValue("ActiveDb", "ActiveDbFolderPath", set.ActiveDbFolderPath);
                m_INIfile.SetValue("ActiveDb", "FirstTimeDbConn", set.FirstTimeDbConn);
                m_INIfile.SetValue("ActiveDb", "DbUserName", set.DbUserName);
                m_INIfile.SetValue("ActiveDb", "DbPassword", set.DbPassword);
                m_INIfile.SetValue("ActiveDb", "DbAdminUserName", set.DbAdminUserName);
                m_INIfile.SetValue("ActiveDb", "DbAdminPassword", set.DbAdminPassword);
                m_INIfile.SetValue("StartDbSel", "StartUpDBconvertName", set.StartUpDBconvertName);
                IniSsctionName = "StartDbSel";
                // Precondition: StartUpDBNumOfFilesInDstList must not exceed the length of
                // StartUpDBsrcName (10 after a load), because this loop indexes the array without
                // a cap. A larger count ends the save through the catch below. Numbered keys
                // beyond the count stay in the file, but the loader ignores them.
                for (i16 = 1; i16 <= set.StartUpDBNumOfFilesInDstList; i16++)
                {
                    string StartDbFileName = "StartDbFileName" + i16.ToString();
                    m_INIfile.SetValue(IniSsctionName, StartDbFileName, set.StartUpDBsrcName[i16 - 1]);
                }
                #endregion

                #region SaveOptions Dialogue
                // Options formated info
                m_INIfile.SetValue("FitProOptions", "CUSTOM1LABEL", set.CustomLabel1);
                m_INIfile.SetValue("FitProOptions", "CUSTOM2LABEL", set.CustomLabel2);
                m_INIfile.SetValue("FitProOptions", "CUSTOM3LABEL", set.CustomLabel3);
                m_INIfile.SetValue("FitProOptions", "CUSTOM4LABEL", set.CustomLabel4);

                // Person record test selections
                m_INIfile.SetValue("FitTestRecord", "LastName", set.FTrecordLastName);
                m_INIfile.SetValue("FitTestRecord", "FirstName", set.FTrecordFirstName);
                m_INIfile.SetValue("FitTestRecord", "IDNumber", set.FTrecordIDnumber);
                m_INIfile.SetValue("FitTestRecord", "TestDate", set.FTrecordTestDate);
                m_INIfile.SetValue("FitTestRecord", "Respirator", set.FTrecordRespirator);

                // Test Person Info
                m_INIfile.SetValue("FitTestPerson", "LastName", set.FTpersonLastName);
                m_INIfile.SetValue("FitTestPerson", "FirstName", set.FTpersonFirstName);
                m_INIfile.SetValue("FitTestPerson", "IDNumber", set.FTpersonIDnumber);
                m_INIfile.SetValue("Protocol", "DefaultProtName", set.DefaultProtName);
                m_INIfile.SetValue("Protocol", "FitProModelName", set.PortaCountModelName);
                m_INIfile.SetValue("Protocol", "DefaultProtSet", set.DefaultProtSet);
                m_INIfile.SetValue("Protocol", "SavedVersionInformation", set.SavedVersionInformation);

                // Fit Test Respirator selection
                m_INIfile.SetValue("FitTestResp", "FTrespSelName", set.FTrespSelName);

                // Copy dialogue
                m_INIfile.SetValue("Copy", "CopyDBsrcDbName", set.CopyDBsrcDbName);
                m_INIfile.SetValue("Copy", "CopyDBdstDbName", set.CopyDBdstDbName);
                m_INIfile.SetValue("Copy", "CopyDBCopyNOdata", set.CopyDBCopyNOdata);
                m_INIfile.SetValue("Copy", "CopyDBCopySOMEdata", set.CopyDBCopySOMEdata);
                m_INIfile.SetValue("Copy", "CopyDBCopyALLdata", set.CopyDBCopyALLdata);
                m_INIfile.SetValue("Copy", "CopyDBfittestSel", set.CopyDBfittestSel);
                m_INIfile.SetValue("Copy", "CopyDBpeopleSel", set.CopyDBpeopleSel);
                m_INIfile.SetValue("Copy", "CopyDBrespiratorSel", set.CopyDBrespiratorSel);
                m_INIfile.SetValue("Copy", "CopyDBprotocolSel", set.CopyDBprotocolSel);
                m_INIfile.SetValue("Copy", "CopyDBdailySel", set.CopyDBdailySel);

                // Options dialogue
                if (set.AutoPrintCopies != 0)
                    m_INIfile.SetValue("FitProOptions", "AutoPrintCopies", set.AutoPrintCopies.ToString());
                else
                    m_INIfile.SetValue("FitProOptions", "AutoPrintCopies", "1");
                // Just above, a copy count of 0 is saved as "1", so after the reload
                // AutoPrintCopies is 1. Enums are saved as their numbers through Convert.ToInt16,
                // so a print option of value 2 is written as "2", the form the loader parses back.
                i16 = Convert.ToInt16(set.AutoRPPrintOption);
                m_INIfile.SetValue("FitProOptions", "AutoRPPrintOption", i16.ToString());
                m_INIfile.SetValue("FitProOptions", "AutoCardPrintOption", set.AutoCardPrintOption);
                m_INIfile.SetValue("FitProOptions", "ShowRPSignatureLine", set.ShowRPSignatureLine);
                m_INIfile.SetValue("FitProOptions", "ShowRPCard", set.ShowRPCard);
                m_INIfile.SetValue("FitProOptions", "HideIDnumber", set.HideIDnumber);
                m_INIfile.SetValue("FitProOptions", "UseHorizontalFitTestLayout", set.UseHorizontalFitTestLayout);
                m_INIfile.SetValue("FitProOptions", "TerminateOnFailOvFF", set.TerminateOnFailOvFF);
                m_INIfile.SetValue("FitProOptions", "AutoTerminateEx", set.AutoTerminateEx);
                m_INIfile.SetValue("FitProOptions", "SuspectFF", set.SuspectFF);
                m_INIfile.SetValue("FitProOptions", "SuspectFFLevel", set.SuspectFFlevel);
                m_INIfile.SetValue("FitProOptions", "HighConcentrationLimitN99",set.HighConcentrationLimitN99);
                m_INIfile.SetValue("FitProOptions", "HighConcentrationLimitN95",set.HighConcentrationLimitN95);
                i16 = Convert.ToInt16(set.AutoSaveOption);
                m_INIfile.SetValue("FitProOptions", "AutoSaveOption", i16.ToString());

                // Daily check dialogue
                m_INIfile.SetValue("DailyChecks", "MaxValveChkPassLevel", set.DCMaxValveChkPassLevel);
                m_INIfile.SetValue("DailyChecks", "MinValveChkPassLevel", set.DCMinValveChkPassLevel);
                m_INIfile.SetValue("DailyChecks", "MinAmbientParticleLevel", set.DCMinAmbientParticleLevel);
                m_INIfile.SetValue("DailyChecks", "MaxParticlesZeroChk", set.DCMaxParticlesZeroChk);
                m_INIfile.SetValue("DailyChecks", "MaxFitFactorChk", set.DCMaxFitFactorChk);

                // N95 Daily check dialogue
                m_INIfile.SetValue("DailyChecks", "N95MaxValveChkPassLevel", set.DCN95MaxValveChkPassLevel);
                m_INIfile.SetValue("DailyChecks", "N95MinValveChkPassLevel", set.DCN95MinValveChkPassLevel);
                m_INIfile.SetValue("DailyChecks", "N95MinAmbientParticleLevel", set.DCN95MinAmbientParticleLevel);
                m_INIfile.SetValue("DailyChecks", "N95MaxParticlesZeroChk", set.DCN95MaxParticlesZeroChk);
                m_INIfile.SetValue("DailyChecks", "N95MaxFitFactorChk", set.DCN95MaxFitFactorChk);
                m_INIfile.SetValue("DailyChecks", "N95MaxClassifierLevel", set.DCN95MaxClassifierLevel);

                m_INIfile.SetValue("DailyCheck", "ValveCheckEnableFlag", set.DCvalveCheckEnable);

                // Export dialogue
                m_INIfile.SetValue("Export", "ExportCSVsrcName", set.ExportCSVsrcName);
                m_INIfile.SetValue("Export", "ExportCSVdstFileName", set.ExportCSVdstFileName);
                m_INIfile.SetValue("Export", "ExportCSVtableName", set.ExportCSVtableName);

                // The XLS keys are written in a different order than they are read. Order within a
                // section does not matter because each value is looked up by key.
                m_INIfile.SetValue("Export", "ExportXLSsrcName", set.ExportXLSsrcName);
                m_INIfile.SetValue("Export", "ExportXLStableName", set.ExportXLStableName);
                m_INIfile.SetValue("Export", "ExportXLSdstFileName", set.ExportXLSdstFileName);

                m_INIfile.SetValue("Export", "ExportPDFsrcName", set.ExportPDFsrcName);
                m_INIfile.SetValue("Export", "ExportPDFdstFileName", set.ExportPDFdstFileName);
                m_INIfile.SetValue("Export", "ExportPDFtable", set.ExportPDFtable);

                // DB Move
                m_INIfile.SetValue("Move", "", set.MoveDBNumOfFilesInDstList);
                m_INIfile.SetValue("Move", "MoveDBsrcName", set.MoveDBsrcName);
                m_INIfile.SetValue("Move", "MoveDBdstName", set.MoveDBdstName);

                // DB Backup
                m_INIfile.SetValue("Backup", "BackupDBsrcName", set.BackupDBsrcName);
                m_INIfile.SetValue("Backup", "BackupDBdstName", set.BackupDBdstName);
                m_INIfile.SetValue("Backup", "BackupDBdefaultDstPathName", set.BackupDBdefaultDstPathName);
                m_INIfile.SetValue("Backup", "BackupDBdefaultUseFlag", set.BackupDBdefaultUseFlag);

                // DB Merge
                m_INIfile.SetValue("Merge", "MergeDBNumOfFilesInDstList", set.MergeDBNumOfFilesInDstList);
                m_INIfile.SetValue("Merge", "MergeDBsrcName", set.MergeDBsrcName);
                m_INIfile.SetValue("Merge", "MergeDBdstName", set.MergeDBdstName);
                m_INIfile.SetValue("Merge", "MergeDBmoveFlag", set.MergeDBmoveFlag);

                // DB Restore
                m_INIfile.SetValue("Restore", "RestoreDBNumOfFilesInDstList", set.RestoreDBNumOfFilesInDstList);
                m_INIfile.SetValue("Restore", "RestoreDBsrcName", set.RestoreDBsrcName);
                m_INIfile.SetValue("Restore", "RestoreDBdstName", set.RestoreDBdstName);

                // DB Split
                m_INIfile.SetValue("Split", "SplitDBNumOfFilesInDstList", set.SplitDBNumOfFilesInDstList);
                m_INIfile.SetValue("Split", "SplitDBsrcName", set.SplitDBsrcName);
                m_INIfile.SetValue("Split", "SplitDBdstName", set.SplitDBdstName);

                // Report Files
                m_INIfile.SetValue("Report", "RPreportINIfile", set.RPreportINIfile);
                m_INIfile.SetValue("FitProOptions", "LanguageCode", set.LanguageCode);

                // PortaCount network address
                m_INIfile.SetValue("FitProOptions", "Host", set.Host);
                m_INIfile.SetValue("FitProOptions", "Port", set.Port);

                // DB exchange Import
                m_INIfile.SetValue("DbExchangeImport", "NUMofSrcFILES", set.DBexchNumOfFilesInImportSrcList);
                if (set.DBexchNumOfFilesInImportSrcList > 10) set.DBexchNumOfFilesInImportSrcList = 10;
                IniSsctionName = "DbExchangeImport";
                for (i16 = 1; i16 <= set.DBexchNumOfFilesInImportSrcList; i16++)
                {
                    string DbExchangeImportSrcFileName = "DbExchangeImportSrcFileName" + i16.ToString();
                    m_INIfile.SetValue(IniSsctionName, DbExchangeImportSrcFileName, set.DBexchImportSrcNameList[i16 - 1]);
                }
                m_INIfile.SetValue("DbExchangeImport", "SrcDbName", set.DBexchImportSrcDbName);
                m_INIfile.SetValue("DbExchangeImport", "SrcFolderName", set.DBexchImportSrcFolder);

                // Each of the four exchange lists repeats this sequence: write the count, cap it,
                // write the names. Each list uses its own count and key prefix.
                m_INIfile.SetValue("DbExchangeImport", "NUMofDstFILES", set.DBexchNumOfFilesInImportDstList);
                if (set.DBexchNumOfFilesInImportDstList > 10) set.DBexchNumOfFilesInImportDstList = 10;
                IniSsctionName = "DbExchangeImport";
                for (i16 = 1; i16 <= set.DBexchNumOfFilesInImportDstList; i16++)
                {
                    string DbExchangeImportDstFileName = "DbExchangeImportDstFileName" + i16.ToString();
                    m_INIfile.SetValue(IniSsctionName, DbExchangeImportDstFileName, set.DBexchImportDstNameList[i16 - 1]);
                }
                m_INIfile.SetValue("DbExchangeImport", "DstDbName", set.DBexchImportDstDbName);
                m_INIfile.SetValue("DbExchangeImport", "DstFolder", set.DBexchImportDstFolder);

                // DB exchange export
                m_INIfile.SetValue("DbExchangeExport", "NUMofSrcFILES", set.DBexchNumOfFilesInExportSrcList);
                // Export counts take the same cap, which keeps indexing into the ten-slot export
                // arrays in range.
                if (set.DBexchNumOfFilesInExportSrcList > 10) set.DBexchNumOfFilesInExportSrcList = 10;
                IniSsctionName = "DbExchangeExport";
                for (i16 = 1; i16 <= set.DBexchNumOfFilesInExportSrcList; i16++)
                {
                    string DbExchangeExportSrcFileName = "DbExchangeExportSrcFileName" + i16.ToString();
                    m_INIfile.SetValue(IniSsctionName, DbExchangeExportSrcFileName, set.DBexchExportSrcNameList[i16 - 1]);
                }
                m_INIfile.SetValue("DbExchangeExport", "SrcDbName", set.DBexchExportSrcDbName);
                m_INIfile.SetValue("DbExchangeExport", "SrcFolderName", set.DBexchExportSrcFolder);

                m_INIfile.SetValue("DbExchangeExport", "NUMofDstFILES", set.DBexchNumOfFilesInExportDstList);
                if (set.DBexchNumOfFilesInExportDstList > 10) set.DBexchNumOfFilesInExportDstList = 10;
                IniSsctionName = "DbExchangeExport";
                for (i16 = 1; i16 <= set.DBexchNumOfFilesInExportDstList; i16++)
                {
                    string DbExchangeExportDstFileName = "DbExchangeExportDstFileName" + i16.ToString();
                    m_INIfile.SetValue(IniSsctionName, DbExchangeExportDstFileName, set.DBexchExportDstNameList[i16 - 1]);
                }
                m_INIfile.SetValue("DbExchangeExport", "DstDbName", set.DBexchExportDstDbName);
                m_INIfile.SetValue("DbExchangeExport", "DstFolder", set.DBexchExportDstFolder);
                #endregion
            }
            catch (Exception)
            {
                // Any exception from a write or an index lands here and ends the save; the reload
                // below does not run.
                return false;
            }
            // After the reload, set holds what the profile now yields. For example,
            // ActiveDbInstance reverts to its fixed value and an AutoPrintCopies of 0 comes back
            // as 1.
            LoadAllValuesFromINIfile();
            // False is returned after a completed save as well, the same value as on the catch
            // path.
            return false;
        }
    }
}
