using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FitTestData;

namespace AccessDatabaseModule
{
    /// <summary>
    /// The module behind the program's default database. Each database is an Access file; the
    /// catalog of the settings folder links its name to the file (Parameter1). A name that is not
    /// in the catalog gets a new file in the data folder, which is how the "Default" database is
    /// made on the first start.
    /// </summary>
    [FTDbName("FitTestAccessModule")]
    [FTDbDescription("Fit Test Access Database Module - This module uses Microsoft Access database files to persist data.")]
    [FTDbDisplayName("Access Database")]
    public class ModuleManager : IFitTestDatabaseModule
    {
        private const string databaseFileExtension = ".mdb";
        private readonly DatabasePersistentSettings catalog;
        private string settingsFolder;
        private string dataFolder;

        public ModuleManager(string settingsFolder, string dataFolder)
        {
            this.settingsFolder = settingsFolder;
            this.dataFolder = dataFolder;
            catalog = new DatabasePersistentSettings(settingsFolder, PlugInName);
        }

        #region Properties

        public string PlugInName
        {
            get { return GetType().GetCustomAttributes(typeof(FTDbNameAttribute), false)[0].ToString(); }
        }

        public string PlugInDescription
        {
            get { return GetType().GetCustomAttributes(typeof(FTDbDescriptionAttribute), false)[0].ToString(); }
        }

        public string PlugInDisplayName
        {
            get { return GetType().GetCustomAttributes(typeof(FTDbDisplayNameAttribute), false)[0].ToString(); }
        }

        public string SettingsFolder
        {
            get { return settingsFolder; }
            set { settingsFolder = value; }
        }

        public string DataFolder
        {
            get { return dataFolder; }
            set { dataFolder = value; }
        }

        public bool CanBrowseForNew
        {
            get { return true; }
        }

        public bool CanDeleteBackingFile
        {
            get { return true; }
        }

        public List<string> AvailableDatabases
        {
            get
            {
                List<string> databaseList;
                catalog.GetDatabaseList(out databaseList);
                return databaseList;
            }
        }

        #endregion

        /// <summary>
        /// Opens the database linked to the name. An unknown name is created as a new file in the
        /// data folder and linked. A link whose file is gone raises IFitTestDatabaseLinkException.
        /// </summary>
        public IFitTestDatabase InstantiateDatabase(string databaseName)
        {
            DatabasePersistentSettings.DbCatalogEntry record;
            if (!catalog.GetDatabaseEntry(databaseName, out record))
            {
                if (!addDatabase(databaseName, Path.Combine(dataFolder, databaseName + databaseFileExtension)) ||
                    !catalog.GetDatabaseEntry(databaseName, out record))
                {
                    return null;
                }
            }

            if (!File.Exists(record.Parameter1))
            {
                throw new IFitTestDatabaseLinkException(string.Format("Database file not found: {0}", record.Parameter1));
            }

            return new AccessDatabase(databaseName, record.Parameter1);
        }

        /// <summary>
        /// Links the name to the file. A file that does not exist yet is created and gets the
        /// default protocols and custom labels.
        /// </summary>
        private bool addDatabase(string databaseName, string databaseFile)
        {
            var isNewFile = !File.Exists(databaseFile);
            string error;
            if (isNewFile && !DatabaseSchema.CreateDatabaseFile(databaseFile, out error))
            {
                return false;
            }

            if (!catalog.AddNewDatabaseRecord(databaseName, string.Empty, new[] { databaseFile }))
            {
                return false;
            }

            if (isNewFile)
            {
                var fitTestDb = new AccessDatabase(databaseName, databaseFile);
                foreach (var protocolString in DefaultProtocolSettings.Protocols)
                {
                    // Protocol strings are comma-delimited, so the delimiter must be set before
                    // parsing.
                    var newRecord = new ProtocolRecord();
                    newRecord.Delimiter = ',';
                    newRecord.FromDelimitedString(protocolString);
                    fitTestDb.AddNewProtocolRecord(newRecord, false);
                }

                var labels = new CustomFieldRecord();
                labels.InitializeLabels();
                fitTestDb.SetCustomLabelConfig(labels);
            }

            return true;
        }

        /// <summary>
        /// Lets the user pick an existing database file or name a new one. The file name without
        /// its extension becomes the database name; a name already in the catalog keeps its link.
        /// </summary>
        public bool BrowseForDatabase(out string dataSource, object ownerWindow)
        {
            dataSource = string.Empty;
            var dialog = new OpenFileDialog
                {
                    Filter = "Access Database (*.mdb)|*.mdb|All files (*.*)|*.*",
                    InitialDirectory = dataFolder,
                    CheckFileExists = false
                };

            if (dialog.ShowDialog(ownerWindow as IWin32Window) != DialogResult.OK)
            {
                return false;
            }

            dataSource = Path.GetFileNameWithoutExtension(dialog.FileName);
            return catalog.DatabaseExists(dataSource) || addDatabase(dataSource, dialog.FileName);
        }

        public bool DeleteDatabaseConnection(string databaseName, bool deletePermanently)
        {
            DatabasePersistentSettings.DbCatalogEntry record;
            if (!catalog.GetDatabaseEntry(databaseName, out record) || !catalog.DeleteDatabaseRecord(databaseName))
            {
                return false;
            }

            if (deletePermanently && File.Exists(record.Parameter1))
            {
                try
                {
                    File.Delete(record.Parameter1);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        public bool GetDatabaseProperties(string databaseName, out string[] names, out string[] values)
        {
            DatabasePersistentSettings.DbCatalogEntry record;
            var result = catalog.GetDatabaseEntry(databaseName, out record);
            names = result ? new[] { "Database File" } : new string[0];
            values = result ? new[] { record.Parameter1 } : new string[0];
            return result;
        }

        /// <summary>
        /// Copies the database file into the folder given by path, as its file name with the backup
        /// extension, replacing an earlier backup.
        /// </summary>
        public bool BackupDatabase(string name, string path, ref string resultMessage)
        {
            DatabasePersistentSettings.DbCatalogEntry record;
            if (!catalog.GetDatabaseEntry(name, out record))
            {
                resultMessage = string.Format("Database not found: {0}", name);
                return false;
            }

            try
            {
                File.Copy(record.Parameter1, Path.Combine(path, Path.GetFileNameWithoutExtension(record.Parameter1) + FitProConstants.BACKUP_FILE_EXT), true);
            }
            catch (Exception e)
            {
                resultMessage = e.Message;
                return false;
            }

            return true;
        }
    }
}
