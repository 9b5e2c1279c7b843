/*
 * Plugs the SQL Server storage backend into the fit test application through
 * IFitTestDatabaseModule. The module's name, description and display name come from attributes on
 * the class, read by reflection in both constructors. A DatabasePersistentSettings catalog,
 * created only by the two-argument constructor, maps each database name to five connection
 * parameters: server instance, catalog name, login flag, login and password. BrowseForDatabase
 * lets the user pick a server database, registers it and seeds new entries with default protocols
 * and custom labels, and InstantiateDatabase turns a catalog entry into a SqlDatabase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FitTestData;
using System.Security.Cryptography;

namespace SqlDatabaseModule
{
    [FTDbNameAttribute("FitTestSqlModule")]
    [FTDbDescriptionAttribute("Fit Test MS SQL Database Module - This module uses MS SQL Server to persist data.") ]
    [FTDbDisplayName("MS SQL Database")]
    class ModuleManager : IFitTestDatabaseModule
    {
        #region private variables
        /// <summary>
        /// Left null by the parameterless constructor; members that read the catalog need the
        /// two-argument one.
        /// </summary>
        private DatabasePersistentSettings catalog;
        private string settingsFolder = string.Empty;
        private string dataFolder = string.Empty;
        /// <summary>
        /// Keeps "unknown" when the class lacks FTDbNameAttribute.
        /// </summary>
        private string plugInName = "unknown";
        private string plugInDescription = "unknown";
        private string plugInDisplayName = "unknown";

        #endregion
        #region Constructor
        public ModuleManager() //this constructor is needed as some modules need to be able to provide detail information 
                               //about their plug in without actually creating a working plugin that may rely on supplemental information
        {
            getAttributeValues();
        }

        public bool BackupDatabase(string name, string path, ref string resultMessage) {
            return true;
        }

        public ModuleManager(string settingsFolder, string dataFolder)
        {
            this.settingsFolder = settingsFolder;
            this.dataFolder = dataFolder;
            // Attributes are read before the catalog is created because the catalog is constructed
            // with the plug-in name.
            getAttributeValues();
            catalog = new DatabasePersistentSettings(settingsFolder, plugInName);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns null when either folder is unset or the name is not in the catalog.
        /// </summary>
        public IFitTestDatabase InstantiateDatabase(string databaseName)
        {
            if (string.IsNullOrEmpty(settingsFolder) || string.IsNullOrEmpty(dataFolder))
            {
                return null;
            }
            DatabasePersistentSettings.DbCatalogEntry record;
            SqlDatabase fitTestDatabase=null;
            if (catalog.GetDatabaseEntry(databaseName, out record))
            {
                string serverInstance = record.Parameter1;
                string catalogName = record.Parameter2;
                // Parameter3 holds the text of a bool, e.g. "True" as written by BrowseForDatabase
                // from UseLoginPassword.ToString(); bool.Parse throws FormatException for any
                // other text.
                bool useLoginPassword = bool.Parse(record.Parameter3);
                string Login = record.Parameter4;
                string Password = record.Parameter5;
                fitTestDatabase = new SqlDatabase(settingsFolder, dataFolder, databaseName, serverInstance,
                    catalogName, useLoginPassword, Login, Password);
                
            }
            return fitTestDatabase;
        }

        /// <summary>
        /// Deletes a database from the module's list.
        /// </summary>
        /// <param name="databaseName">Database name</param>
        /// <param name="deletePermanently">Set to true to physically delete a file backed database (must manually be implemented).</param>
        /// <returns>Returns true if successful.</returns>
        public bool DeleteDatabaseConnection(string databaseName, bool deletePermanently)
        {
            // Success depends solely on removing the entry from the catalog.
            if (!catalog.DeleteDatabaseRecord(databaseName))
                return false;
            return true;

        }

        /// <summary>
        /// Copies all database properties for a given database name.
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public bool GetDatabaseProperties(string databaseName, out string[] names, out string[] values)
        {
            // Only the server instance and catalog name are reported, and the login settings stay
            // out of the lists. When the name is unknown, both arrays are empty and the method
            // returns false.
            bool result = false;
            DatabasePersistentSettings.DbCatalogEntry record;
            List<string> nameList = new List<string>();
            List<string> valueList = new List<string>();
            if (catalog.GetDatabaseEntry(databaseName, out record))
            {
                result = true;

                nameList.Add("Server\\Instance");
                valueList.Add(record.Parameter1);

                nameList.Add("Database Name");
                valueList.Add(record.Parameter2);


            }
            names = nameList.ToArray();
            values = valueList.ToArray();
            return result;
        }
        /// <summary>
        /// This is the module's name for the app config file
        /// </summary>
        public string PlugInName
        {
            get { return plugInName; }
            set { plugInName = value; }
        }
        /// <summary>
        /// This is the module's description
        /// </summary>
        public string PlugInDescription
        {
            get { return plugInDescription; }
            set { plugInDescription = value; }
        }
        
        public string PlugInDisplayName
        {
            get { return plugInDisplayName; }
            set { plugInDisplayName = value; }
        }

        public string DataFolder
        {
            get { return dataFolder; }
            set { dataFolder = value; }
        }
        public string SettingsFolder
        {
            get { return settingsFolder; }
            set { settingsFolder = value; }
        }
        public List<string> AvailableDatabases
        {
            get
            {
                List<string> dbStringList;
                List<string> result = new List<string>();
                // Each catalog name is copied unchanged, since formatting with "{0}" yields the
                // string itself.
                catalog.GetDatabaseList(out dbStringList);
                foreach (string item in dbStringList)
                {
                    result.Add(string.Format("{0}", item));
                }
                return result;
            }
        }
        /// <summary>
        /// Browses for an existing fit test database
        /// </summary>
        /// <param name="databaseName">Output of selected database name</param>
        /// <returns></returns>
        public bool BrowseForDatabase(out string databaseName,object ownerWindow)
        {
            databaseName = string.Empty;
            SelectSqlDatabase selectSql = new SelectSqlDatabase(catalog,dataFolder);
            // An owner of any type other than Form becomes null through the as cast, and the
            // dialog then opens without an owner.
            selectSql.ShowDialog(ownerWindow as System.Windows.Forms.Form);
            if (selectSql.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                databaseName = selectSql.SelectedDB.DatabaseName;
                // Only a name not yet in the catalog is registered and seeded; picking an existing
                // one just returns true.
                if (!catalog.DatabaseExists(databaseName))
                {
                    // The order of this array defines Parameter1 to Parameter5 as read back by
                    // InstantiateDatabase and GetDatabaseProperties.
                    catalog.AddNewDatabaseRecord(databaseName, string.Empty, new string[] { selectSql.SelectedDB.Server, selectSql.SelectedDB.CatalogName,
                                                                                       selectSql.SelectedDB.UseLoginPassword.ToString(),selectSql.SelectedDB.Login,selectSql.SelectedDB.Password});
                    IFitTestDatabase fitTestDb = InstantiateDatabase(databaseName);
                    //here we need to populate the default protocol settings for this database if it was actually created.
                    if (fitTestDb != null)
                    {
                        string[] defaultProtocolStrings = DefaultProtocolSettings.Protocols;
                        foreach (string protocolString in defaultProtocolStrings)   //add default protocols
                        {
                            ProtocolRecord newRecord = new ProtocolRecord();
                            // The delimiter must be set before FromDelimitedString parses the
                            // comma-separated default protocol string.
                            newRecord.Delimiter = ',';
                            // A default protocol that fails with ArgumentException is skipped, so
                            // the remaining ones are still added.
                            try
                            {
                                newRecord.FromDelimitedString(protocolString);
                                fitTestDb.AddNewProtocolRecord(newRecord, false);
                            }
                            catch(ArgumentException)
                            {
                                //this shouldn't happen
                            }
                            
                        }

                        CustomFieldRecord labels = new CustomFieldRecord();
                        labels.InitializeLabels();
                        // Any exception while saving the labels is swallowed, so a failed label
                        // setup still returns true.
                        try
                        {
                            fitTestDb.SetCustomLabelConfig(labels);
                        }
                        catch (Exception)
                        {
                            //this shouldn't happen
                        }

                    }
                    return true;
                }
            }
            // Reached when the dialog was cancelled or the chosen name was already registered.
            return (selectSql.DialogResult == System.Windows.Forms.DialogResult.OK);
        }

        #region private methods

        /// <summary>
        /// Always true, so callers are allowed to open the browse dialog for a new database.
        /// </summary>
        public bool CanBrowseForNew
        {
            get { return true; }
        }

        /// <summary>
        /// Always false, telling callers this module cannot remove a backing store.
        /// </summary>
        public bool CanDeleteBackingFile
        {
            get { return false; }
        }

        /// <summary>
        /// Reads the plug-in attributes declared on this class itself, with inherit set to false,
        /// and takes each attribute's ToString() as the stored value.
        /// </summary>
        private void getAttributeValues()
        {
            object[] temp1 = this.GetType().GetCustomAttributes(typeof(FTDbNameAttribute), false);
            if (temp1.Length > 0)
                plugInName = (temp1[0]).ToString();
            object[] temp2 = this.GetType().GetCustomAttributes(typeof(FTDbDescriptionAttribute), false);
            if (temp1.Length > 0)
                plugInDescription = (temp2[0]).ToString();
            object[] temp3 = this.GetType().GetCustomAttributes(typeof(FTDbDisplayNameAttribute), false);
            if (temp1.Length > 0)
                plugInDisplayName = (temp3[0]).ToString();
        }
        #endregion

        #endregion
    }
}
