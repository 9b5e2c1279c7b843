using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using FitTestData;

namespace SqlDatabaseModule
{
    public class SqlDatabase : IFitTestDatabase
    {
        private const string moduleType      = "SQL";
        /// <summary>
        /// Table names that must all exist for the database to count as valid.
        /// checkForValidSqlDatabase tests each found table name with string.Contains against this
        /// comma-joined text, so a name passes if it appears anywhere inside it.
        /// </summary>
        private const string targetTableList = "Respirator,FTrespirator,Protocol,FTprotocol,Daily,FTresults,Custom,People,FTfittest"; 
        private string settingsFolder;
        private string dataFolder;
        private string databaseBackingFile;
        private string serverName;
        private string catalogName;
        private bool useLoginPassword;
        /// <summary>
        /// Set only by checkForValidSqlDatabase in the constructor. It stays false unless exactly
        /// nine tables are found and each one matches targetTableList.
        /// </summary>
        private bool validSqlDatabase = false;
        /// <summary>
        /// Holds the number of FTfittest/FTresults rows that have no partner on the other side,
        /// counted once at construction. It stays 0 when that query fails.
        /// </summary>
        private int unmatchedResultsID = 0;
        private string login;
        private string password;
        /// <summary>
        /// 1 only when both the Protocol/FTprotocol ALGORITHM columns and the People PERSONINVALID
        /// column are known to exist. Otherwise it is 0. The table-list and orphan helpers set it
        /// to -1 when their query fails.
        /// </summary>
        private int databaseVersion      = 0;
        /// <summary>
        /// Becomes true only after the PERSONINVALID column has been confirmed or added. It is
        /// never reset to false once set.
        /// </summary>
        private bool supportsInactiveFlag= false;
        /// <summary>
        /// Becomes true only after ALGORITHM has been confirmed or added on both protocol tables.
        /// It is never reset to false once set.
        /// </summary>
        private bool supportsFastFitProtocolFlag = false;

        // Note: The fitTestTable MUST be created before people table since the fitTestTable is neccessary if they are doing a databse UTF update.
        private FitTestTable fitTestTable;
        private PeopleTable peopleTable;
        private MaskTable maskTable;
        private ProtocolTable protocolTable;
        private DailyCheckTable dailyCheckTable;
        private CustomTable customTable;
        private string selectedProtocolName;
        private int selectedProtocolNumber;
        private string databaseName = "FitTestDefault";
        private string lastError = "No Error.";
        private bool isFitProDatabase = true;

        public bool ValidSqlDatabase
        {
            get { return validSqlDatabase; }
            set { validSqlDatabase = value; }
        }

        public int UnmatchedResultsID
        {
            get { return unmatchedResultsID; }
            set { unmatchedResultsID = value; }
        }

        public bool SupportsInactiveFlag
        {
            get { return supportsInactiveFlag; }
        }

        public bool SupportsFastFitProtocolFlag
        {
            get { return supportsFastFitProtocolFlag; }
        }

        public event EventHandler DatabaseChanged;

        /// <summary>
        /// Constructs a NewSqlDatabase object
        /// </summary>
        /// <param name="settingsFolder">The settings folder</param>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="serverName">The name of the SQL server</param>
        /// <param name="useLoginPassword">To use the login or password</param>
        /// <param name="login">The login</param>
        /// <param name="password">The password</param>
        /// <param name="catalogName">The catalog name</param>
        public SqlDatabase(string settingsFolder, string dataFolder, string databaseName, string serverName, string catalogName, bool useLoginPassword, string login, string password)
        {
            this.serverName      = serverName;
            this.catalogName     = catalogName;
            this.useLoginPassword= useLoginPassword;
            this.login           = login;
            this.password        = password;
            this.settingsFolder  = settingsFolder;
            this.dataFolder = dataFolder;

            this.databaseName = databaseName;

            //Set up all of the tables we for the database module 
			fitTestTable    = new FitTestTable  (ConnectionString);
			// Each table object gets the connection string as it is built here. serverName,
			// catalogName and the credentials must therefore be assigned above these lines, or the
			// tables would connect with empty values.
			peopleTable     = new PeopleTable   (ConnectionString);
			maskTable       = new MaskTable     (ConnectionString, "Respirator");
            protocolTable   = new ProtocolTable (ConnectionString, "Protocol");
			dailyCheckTable = new DailyCheckTable(ConnectionString);
			customTable     = new CustomTable(ConnectionString);
            
            // Check that all of the database tables are there and none are missing.
            checkForValidSqlDatabase(catalogName);

            // Check for unmatched records.
            checkForUnmatchedResultsID(catalogName);

            // Call this on startup to determine target.
            updateDatabaseVersion(0);
        }

        /// <summary>
        /// Called on startup. Also need to be called just before a fit test to set the databaseVersion
        /// field based on if the current database target version has been applied to the current database.
        /// 
        /// Determine database version (needed for database upgrades).
        /// 1: A bit was added to the people and maskfit tables referencing if they are active or not.
        /// 2: A bit added to protocol and fastfit_protocol to identify if this is single or grouped exercise.
        /// </summary>
        private bool updateDatabaseVersion(int currentVersion)
        {
            OleDbCommand cmd = null;
            bool success = false;

            try
            {
                cmd = new OleDbCommand();
                cmd.Connection = new OleDbConnection(ConnectionString);
                cmd.Connection.Open();

                // Check if the algorithm exists and apply newer database patch for protocol.
                cmd.CommandText = "SELECT COUNT(*) FROM sys.columns WHERE [name] = N'ALGORITHM' AND [object_id] = OBJECT_ID(N'Protocol')";
                // COUNT(*) comes back from SQL Server as an int, which is why this cast holds. A
                // result of 0 means the column is missing.
                if (((int)cmd.ExecuteScalar()) == 0)
                {
                    // NOT NULL needs a default so the ALTER succeeds on a table that already has
                    // rows. Every existing protocol gets ALGORITHM = 0.
                    cmd.CommandText = "ALTER TABLE Protocol ADD ALGORITHM int NOT NULL default 0"; // Everything beginning in 2001.
                    cmd.ExecuteNonQuery();
                }

                // Check if the algorithm exists and applynewer database patch for fast fit protocol.
                cmd.CommandText = "SELECT COUNT(*) FROM sys.columns WHERE [name] = N'ALGORITHM' AND [object_id] = OBJECT_ID(N'FTprotocol')";
                if (((int)cmd.ExecuteScalar()) == 0)
                {
                    cmd.CommandText = "ALTER TABLE FTprotocol ADD ALGORITHM int NOT NULL default 0"; // Everything beginning in 2001.
                    cmd.ExecuteNonQuery();
                }

                // This line is reached only after both ALGORITHM checks have passed without an
                // exception. A failure on either one leaves the flag false.
                supportsFastFitProtocolFlag = true;

                // Check if the person table has an invalid flag 
                cmd.CommandText = "SELECT COUNT(*) FROM sys.columns WHERE [name] = N'PERSONINVALID' AND [object_id] = OBJECT_ID(N'People')";
                if (((int)cmd.ExecuteScalar()) == 0)
                {
                    // This will create the new column for everyone, with a value of zero.
                    cmd.CommandText = "ALTER TABLE People ADD PERSONINVALID int NOT NULL default 0";
                    cmd.ExecuteNonQuery();
                }

                // Set only after PERSONINVALID is present. An exception in any earlier step skips
                // this line and the version stays 0.
                supportsInactiveFlag = true;

                success = true;
            }
            catch (InvalidOperationException ex)
            {
                this.lastError = ex.Message;
                success = false;
            }
            catch (OleDbException ex)
            {
                this.lastError = ex.Message;
                success = false;
            }
            finally
            {
                // The connection is closed on success and on both caught failure types. The flags
                // are then read below, whichever path ran.
                cmd.Connection.Close();
            }

            // Only two versions are produced here. Both features present gives 1; anything else
            // gives 0. With the current code both flags are set together or the run has failed.
            if (SupportsFastFitProtocolFlag && SupportsInactiveFlag)
            {
                databaseVersion = 1;
            }
            else
            {
                databaseVersion = 0;
            }

            return success;

        }

        /// <summary>
        /// Returns a connection string for this database
        /// </summary>
        private string ConnectionString
        {
            get
            {
                // The string is rebuilt on every read. For example, server "SRV", catalog "Fit"
                // and Windows login give "Provider=SQLOLEDB;Data Source=SRV;Initial
                // Catalog=Fit;Trusted_connection=Yes;Connect Timeout=10;".
                StringBuilder connectionString = new StringBuilder();
                connectionString.Append("Provider=SQLOLEDB;");
                connectionString.AppendFormat("Data Source={0};", serverName  );                
                connectionString.AppendFormat("Initial Catalog={0};", catalogName  );

                // Trusted authentication
                if (useLoginPassword)
                {
                    // SQL Server authentication is used only when useLoginPassword is true.
                    // Otherwise the current Windows account is used through Trusted_connection.
                    connectionString.AppendFormat("User Id={0};Password={1};", this.login, this.password);
                }
                else
                {
                    connectionString.Append("Trusted_connection=Yes;");
                }

                // So we don't lock forever
                connectionString.Append("Connect Timeout=10;"); 

                return connectionString.ToString();
            }
        }

		public int DatabaseVersion
        {
			get { return databaseVersion; }
			set { databaseVersion = value; }
		}

        public string DatabaseBackingFile
        {
            get { return databaseBackingFile; }
            set { databaseBackingFile = value; }
        }

        /// <summary>
        /// Add a new test result
        /// </summary>
        /// <param name="resultData"></param>
        ///<param name="skipDuplicate">Option to skip the addition of a record if it already exists</param> 
        /// <returns></returns>
        public bool AddNewTestResultRecord(FitTestDataRecord resultData, bool skipDuplicate = false)
        {
            // When skipDuplicate is set, an existing record counts as success and nothing is
            // written. lastError is left unchanged in that case.
            if (skipDuplicate && fitTestTable.RecordExists(resultData))
            {
                return true;
            }

            if (!fitTestTable.AddNewRecord(resultData))
            {
                this.lastError = fitTestTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool AddFitTestRecords(List<FitTestDataRecord> records)
        {
            bool success = true;
            // The && short-circuits. After the first failed add, the remaining records are not
            // attempted at all, and lastError keeps that first failure. An empty list returns
            // true.
            foreach (FitTestDataRecord r in records)
            {
                success = success && this.AddNewTestResultRecord(r);
            }

            return success;
        }

        public bool AddFitTestRecords(DataTable data)
        {
            return false;
        }
      
        /// <summary>
        /// Add a new test subject record.
        /// </summary>
        /// <param name="subjectData"></param>
        ///<param name="skipDuplicate">Option to skip the addition of a record if it already exists</param> 
        /// <returns></returns>
        public bool AddNewTestSubjectRecord(PersonRecord subjectData, bool skipDuplicate = false)
        {
            if (skipDuplicate && peopleTable.RecordExists(subjectData))
            {
                return true;
            }

            if (!peopleTable.AddNewRecord(subjectData))
            {
                this.lastError = peopleTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Add a new mask record
        /// </summary>
        /// <param name="maskRecord"></param>
        ///<param name="skipDuplicate">Option to skip the addition of a record if it already exists</param> 
        /// <returns></returns>
        public bool AddNewMaskRecord(MaskRecord maskRecord, bool skipDuplicate = false)
        {
            if (skipDuplicate && maskTable.RecordExists(maskRecord))
            {
                return true;
            }

            if (!maskTable.AddNewRecord(maskRecord))
            {
                this.lastError = maskTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Add a new protocol record
        /// </summary>
        /// <param name="protocolRecord"></param>
        ///<param name="skipDuplicate">Option to skip the addition of a record if it already exists</param> 
        /// <returns></returns>
        public bool AddNewProtocolRecord(ProtocolRecord protocolRecord, bool skipDuplicate = false)
        {
            if (skipDuplicate && protocolTable.RecordExists(protocolRecord))
            {
                return true;
            }

            if (!protocolTable.AddNewRecord(protocolRecord))
            {
                this.lastError = protocolTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Check if daily checks are current for list of serial numbers
        /// </summary>
        /// <param name="serialNumbers"></param>
        /// <returns></returns>
        public bool DailyChecksAreCurrent(string[] serialNumbers)
        {
            bool currentChecks = true;

            return currentChecks;
        }

        /// <summary>
        /// Export the selected records
        /// </summary>
        /// <param name="path"></param>
        /// <param name="outLines"></param>
        /// <param name="fileList"></param>
        /// <param name="ExportMultipleFiles"></param>
        /// <param name="UpdateLastExportTime"></param>
        /// <returns></returns>
        public bool ExportRecords(string path, string[] outLines, ref string fileList, bool ExportMultipleFiles, bool UpdateLastExportTime)
        {
            return false;
        }

        /// <summary>
        /// Get the last daily check for the specified serial number
        /// </summary>
        /// <param name="SN"></param>
        ///<returns></returns>
		public DailyCheckRecord GetLastDailyCheck(string SN)
		{
            DailyCheckRecord dailyCheckRecord = new DailyCheckRecord();
            
            // The two-element sort array gives the column name and then the direction. Descending
            // order puts the newest check at index 0.
            string[]     sortOrder = new string[] { "TestDateTime", "DESC" };
            List<DailyCheckRecord> recordList = null;
            SearchExpression searchExpression = new SearchExpression("SN", SearchCriteria.Comparer.EqualTo, SN);

            if (dailyCheckTable.Search(searchExpression, out recordList, sortOrder) && recordList.Count > 0)
            {
                // When the search fails or finds nothing, the caller gets a new, empty
                // DailyCheckRecord instead of null.
                dailyCheckRecord = recordList[0];
            }

            return dailyCheckRecord;
        }

        /// <summary>
        /// Save the daily check record to the database
        /// </summary>
        /// <param name="record"></param>
        ///<param name="skipDuplicate">Option to skip the addition of a record if it already exists</param> 
        /// <returns></returns>
        public bool SaveDailyCheckRecord(DailyCheckRecord record, bool skipDuplicate = false)
        {
            if (skipDuplicate && dailyCheckTable.RecordExists(record))
            {
                return true;
            }

            if (!dailyCheckTable.AddNewRecord(record))
            {
                this.lastError = dailyCheckTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        public string DatabaseName
        {
            get { return this.databaseName; }
        }

        public string DateTimeFormatString
        {
            get {return SqlTools.SqlDateTimeFormat;}
        }

		public string LastError
        {
            get {return this.lastError;}
        }

        public int MaskCount
        {
            get {return this.maskTable.RecordCount;}
        }

        public int ProtocolCount
        {
            get { return this.protocolTable.RecordCount; }
        }

        public string SelectedProtocolName
        {
            get { return selectedProtocolName; }
            set { selectedProtocolName = value; }
        }

		public int FitTestCount
        {
            get {return this.fitTestTable.RecordCount;}
        }

        public int PeopleCount
        {
            get { return this.peopleTable.RecordCount; }
        }

		public bool PersonRecordExists(PersonRecord personRecord)
		{
			return peopleTable.RecordExists(personRecord);
		}

		public bool MaskRecordExists(MaskRecord maskRecord)
		{
			return maskTable.RecordExists(maskRecord);
		}

		public bool ProtocolRecordExists(ProtocolRecord protocolRecord)
		{
			return protocolTable.RecordExists(protocolRecord);
		}

		public bool FitTestRecordExists(FitTestDataRecord fitTestRecord)
		{
			return fitTestTable.RecordExists(fitTestRecord);
		}

		public bool DailyCheckRecordExists(DailyCheckRecord dailyCheckRecord)
		{
			return dailyCheckTable.RecordExists(dailyCheckRecord);
		}



        /// <summary>
        /// Search people matching the criteria and return as list.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="recordList"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchPeople(SearchExpression searchExpression, out List<PersonRecord> recordList, string[] sortOrder)
        {
            if (!this.peopleTable.Search(searchExpression, out recordList, sortOrder))
            {
                this.lastError = peopleTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search people matching the criteria and return as data set.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="dataSet"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchPeople(SearchExpression searchExpression, out System.Data.DataSet dataSet, string[] columns, string[] sortOrder)
        {
            if (!this.peopleTable.Search(searchExpression, out dataSet, columns, sortOrder))
            {
                this.lastError = peopleTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search mask records matching the criteria and return as list.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="recordList"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchMask(SearchExpression searchExpression, out List<MaskRecord> recordList, string[] sortOrder)
        {
            if (!this.maskTable.Search(searchExpression, out recordList, sortOrder))
            {
                this.lastError = maskTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search mask records matching the criteria and return as data set.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="dataSet"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchMask(SearchExpression searchExpression, out System.Data.DataSet dataSet, string[] columns, string[] sortOrder)
        {
            if (!this.maskTable.Search(searchExpression, out dataSet, columns, sortOrder))
            {
                this.lastError = maskTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search protocol records matching the criteria and return as list.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="recordList"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchProtocol(SearchExpression searchExpression, out List<ProtocolRecord> recordList, string[] sortOrder)
        {
            if (!this.protocolTable.Search(searchExpression, out recordList, sortOrder))
            {
                this.lastError = protocolTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search protocol records matching the criteria and return as data set.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="dataSet"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchProtocol(SearchExpression searchExpression, out System.Data.DataSet dataSet, string[] columns, string[] sortOrder)
        {
            if (!this.protocolTable.Search(searchExpression, out dataSet, columns, sortOrder))
            {
                this.lastError = protocolTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search fit test data records matching the criteria and return as list
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="recordList"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchFitTestData(SearchExpression searchExpression, out List<FitTestDataRecord> recordList, string[] sortOrder)
        {
            if (!this.fitTestTable.Search(searchExpression, out recordList, sortOrder))
            {
                this.lastError = fitTestTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search fit test data records matching the criteria and return as data set.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="dataSet"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchFitTestData(SearchExpression searchExpression, out System.Data.DataSet dataSet, string[] columns, string[] sortOrder)
        {
            if (!this.fitTestTable.Search(searchExpression, out dataSet, columns, sortOrder))
            {
                this.lastError = fitTestTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search daily check records matching the criteria and return as list
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="recordList"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchDailyCheck(SearchExpression searchExpression, out List<DailyCheckRecord> recordList, string[] sortOrder)
        {
            if (!this.dailyCheckTable.Search(searchExpression, out recordList, sortOrder))
            {
                this.lastError = dailyCheckTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Search daily check records matching the criteria and return as data set.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="dataSet"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public bool SearchDailyCheck(SearchExpression searchExpression, out System.Data.DataSet dataSet, string[] columns, string[] sortOrder)
        {
            if (!this.dailyCheckTable.Search(searchExpression, out dataSet, columns, sortOrder))
            {
                this.lastError = dailyCheckTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Update a person record
        /// </summary>
        /// <param name="originalRecord"></param>
        /// <param name="newRecord"></param>
        /// <returns></returns>
		public bool UpdatePersonRecord(PersonRecord originalRecord, PersonRecord newRecord)
		{
            //True if success
            bool success = true;

            //Create a OleDbCommand object
            OleDbCommand cmd = new OleDbCommand();
            // The people update and any fit test key updates share this one connection and
            // transaction, so a failure on either side rolls back both.
            cmd.Connection = new OleDbConnection(ConnectionString);
            cmd.Connection.Open();
            cmd.Transaction = cmd.Connection.BeginTransaction();

            // Last name, first name and ID number together form the key that links a person to
            // their fit tests. Changing any of the three requires rewriting the fit test rows too.
            bool hasKeyChanged = ((originalRecord.LastName  != newRecord.LastName ||
                                   originalRecord.FirstName != newRecord.FirstName ||
                                   originalRecord.IdNumber  != newRecord.IdNumber));

            // Update the record primary key row
            if (!peopleTable.UpdateRecord(originalRecord, newRecord, cmd))
            {
                this.lastError = peopleTable.LastError;
                success = false;
            }

            // Update the FT keys
            if (success)
            {
                // Fit test keys are rewritten only when the key changed and the person, under the
                // old key, has at least one fit test.
                if (hasKeyChanged && fitTestTable.NumberOfRecordsForPerson(originalRecord.LastName, originalRecord.FirstName, originalRecord.IdNumber) > 0)
                {
                    if (!fitTestTable.UpdateRelatedPersonKeys(originalRecord, newRecord, cmd))
                    {
                        this.lastError = fitTestTable.LastError;
                        success = false;
                    }
                }
            }

            // The connection is closed on both the commit path and the rollback path. An exception
            // thrown by a table call would bypass both.
            if (!success)
            {
                cmd.Transaction.Rollback();
                cmd.Connection.Close();
            }
            else
            {
                cmd.Transaction.Commit();
                cmd.Connection.Close();
            }

            return success;
		}

        /// <summary>
        /// Update a mask record
        /// </summary>
        /// <param name="originalRecord"></param>
        /// <param name="newRecord"></param>
        /// <returns></returns>
		public bool UpdateMaskRecord(MaskRecord originalRecord, MaskRecord newRecord)
		{
			if (!maskTable.UpdateRecord(originalRecord, newRecord))
			{
                this.lastError = maskTable.LastError;
				return false;
			}
            else
            {
                return true;
            }
		}

		public bool UpdateProtocolRecord(ProtocolRecord originalRecord, ProtocolRecord newRecord)
		{
			if (!protocolTable.UpdateRecord(originalRecord, newRecord))
			{
                this.lastError = protocolTable.LastError;
				return false;
			}
			else
            {
                return true;
            }
		}

        /// <summary>
        /// Update the fit test record and related person record for that fit test record.
        /// 
        /// The person record can be changed and then the fit test associate with that person, needs to be updated with new keys. This function takes care of all this.
        /// 
        /// </summary>
        /// <param name="originalRecord"></param>
        /// <param name="newRecord"></param>
        /// <returns></returns>
        public bool UpdateFitTestRecord(FitTestDataRecord originalRecord, FitTestDataRecord newRecord)
		{
            //True if success
            bool success = true;

            // The key is compared before any update runs, so it reflects the caller's original and
            // new records rather than the database state.
            bool hasKeyChanged = ((originalRecord.Person.LastName  != newRecord.Person.LastName ||
                                   originalRecord.Person.FirstName != newRecord.Person.FirstName ||
                                   originalRecord.Person.IdNumber  != newRecord.Person.IdNumber));

            //Create a OleDbCommand object
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = new OleDbConnection(ConnectionString);
            cmd.Connection.Open();
            cmd.Transaction = cmd.Connection.BeginTransaction();
            
            // Update fittest table
            if (!fitTestTable.UpdateRecord(originalRecord, newRecord, cmd))
            {
                this.lastError = fitTestTable.LastError;
                success = false;
            }

            // Update the associated fit test keys
            if (success)
            {
                if (hasKeyChanged)
                {
                    // All fit tests stored under the old person key are moved to the new key, not
                    // just this one record.
                    if (!fitTestTable.UpdateRelatedPersonKeys(originalRecord.Person, newRecord.Person, cmd))
                    {
                        success = false;
                        this.lastError = fitTestTable.LastError;
                    }
                }
            }

            // Update the people record if the person record exists in the database.
            if (success)
            {
                if (hasKeyChanged)
                {
                    // A fit test may refer to a person who has no People row. In that case only
                    // the fit test keys change and no person row is created.
                    if (peopleTable.RecordExists(originalRecord.Person))
                    {
                        if  (!peopleTable.UpdateRelatedPersonKeys(originalRecord.Person, newRecord.Person, cmd))
                        {
                            success = false;
                            this.lastError = peopleTable.LastError;
                        }
                    }
                }
            }

            if (!success)
            {
                cmd.Transaction.Rollback();
                cmd.Connection.Close();
            }
            else
            {
                cmd.Transaction.Commit();
                cmd.Connection.Close();
            }

            return success;
		}

        /// <summary>
        /// Delete the specified person record
        /// </summary>
        /// <param name="personRecord"></param>
        /// <returns></returns>
		public bool DeletePersonRecord(PersonRecord personRecord)
		{
			if (!peopleTable.DeleteRecord(personRecord))
			{
                this.lastError = peopleTable.LastError;
                return false;
			}
            else
            {
                return true;
            }
		}

        /// <summary>
        /// Delete the specified mask record
        /// </summary>
        /// <param name="maskRecord"></param>
        /// <returns></returns>
		public bool DeleteMaskRecord(MaskRecord maskRecord)
		{
			if (!maskTable.DeleteRecord(maskRecord))
			{
                this.lastError = maskTable.LastError;
                return false;
			}
            else
            {
                return true;
            }
		}

        /// <summary>
        /// Delete the specified protocol record
        /// </summary>
        /// <param name="protocolRecord"></param>
        /// <returns></returns>
		public bool DeleteProtocolRecord(ProtocolRecord protocolRecord)
		{
			if (!protocolTable.DeleteRecord(protocolRecord))
			{
                this.lastError = protocolTable.LastError;
				return false;
			}
            else
            {
                return true;
            }
		}

        /// <summary>
        /// Delete the specified fit test data record
        /// </summary>
        /// <param name="fitTestDataRecord"></param>
        /// <returns></returns>
        public bool DeleteFitTestRecord(FitTestDataRecord fitTestDataRecord)
        {
            if (!fitTestTable.DeleteRecord(fitTestDataRecord))
            {
                this.lastError = fitTestTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

		public bool DeleteDailyCheckRecord(DailyCheckRecord dailyCheckRecord)
		{
			if (!dailyCheckTable.DeleteRecord(dailyCheckRecord))
			{
                this.lastError = dailyCheckTable.LastError;
				return false;
			}
            else
            {
                return true;
            }
		}

        /// <summary>
        /// Delete records matching whereText
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <returns></returns>
		public bool DeletePersonRecords(SearchExpression searchExpression)
        {
			if (!peopleTable.DeleteRecords(searchExpression))
			{
                this.lastError = peopleTable.LastError;
				return false;
			}
            else
            {
                return true;
            }
		}

		/// <summary>
		/// Delete records matching whereText
		/// </summary>
		/// <param name="whereText"></param>
		/// <returns></returns>
		public bool DeleteMaskRecords(SearchExpression searchExpression)
		{
			if (!maskTable.DeleteRecords(searchExpression))
			{
                this.lastError = maskTable.LastError;
				return false;
			}
            else
            {
                return true;
            }
		}

        /// <summary>
        /// Delete records matching whereText
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <returns></returns>
        public bool DeleteProtocolRecords(SearchExpression searchExpression)
        {
            if (!protocolTable.DeleteRecords(searchExpression))
            {
                this.lastError = protocolTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Delete records matching whereText
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <returns></returns>
        public bool DeleteFitTestRecords(SearchExpression searchExpression)
        {
            if (!fitTestTable.DeleteRecords(searchExpression))
            {
                this.lastError = fitTestTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool DeleteDailyCheckRecords(SearchExpression searchExpression)
        {
            if (!dailyCheckTable.DeleteRecords(searchExpression))
            {
                this.lastError = dailyCheckTable.LastError;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Get the database patchlevel version of this database. This allows applications to distinguish between different
        /// database versions and apply neccessary changes as needed before selecting or updating any records.
        /// </summary>

        private int getDatabaseVersion()
        {
            // TOP 1 without ORDER BY picks an arbitrary row when Information holds more than one.
            // The loop keeps whatever the last row read was.
            string query = "SELECT TOP 1 DBVERSION FROM Information";
            OleDbConnection conn = new OleDbConnection(this.ConnectionString);
            // -1 means the version could not be read: the query failed, or Information returned no
            // rows.
            int versionID = -1;

            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(query, conn);
                OleDbDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        versionID = DbTools.GetDbInt(reader["DBVERSION"]);
                    }
                }
            }
            catch (InvalidOperationException ex) // No SQL Server Installed
            {
                this.lastError = ex.Message;
                versionID = -1;
            }
            catch (OleDbException ex)
            {
                this.lastError = ex.Message;
                versionID = -1;
            }
            finally
            {
                conn.Close();
            }
            return versionID;
        }

        /// <summary>
        /// Get the table list from the selected databasename, and set the valid sql server flag if all targettable list items are there.
        /// </summary>
        /// <param name="databaseName"></param>
        private void checkForValidSqlDatabase(string databaseName)
        {
            string[] tableList = getDatabaseTableList(databaseName);
            // Fewer than nine user tables means some expected table is missing. An empty list, as
            // returned when the query fails, also lands here.
            if (tableList.Length < 9)
            {
                this.validSqlDatabase = false;
                return;
            }

            int validTables = 0;
            foreach(string table in tableList)
            {
                // This is a substring test on the comma-joined list. Any table whose name is not
                // part of that text marks the database invalid immediately.
                if (!targetTableList.Contains(table))
                {
                    validSqlDatabase = false;
                    return;
                }
                validTables++;
            }

            // More than nine matching tables also ends here as invalid, because the count must
            // equal exactly nine.
            if (validTables == 9)
            {
                this.validSqlDatabase = true;
                return;
            }

            this.validSqlDatabase = false;
        }

        /// <summary>
        /// Check For Unmatched ID in Fit Test and Results
        /// </summary>
        private void checkForUnmatchedResultsID(string databaseName)
        {
            // Only the number of unmatched rows is kept. It becomes 0 when the query fails,
            // because the helper then returns an empty array.
            this.unmatchedResultsID = getUnmatchedResultsIDList(databaseName).Length;

        }

        /// <summary>
        /// Get the table list for the selected database
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        private string[] getDatabaseTableList(string databaseName)
        {
            // Doubling ']' keeps the name inside the [..] quoting, so a catalog name cannot end
            // the identifier early. A null name becomes an empty identifier. xtype 'U' limits the
            // result to user tables.
            string query = string.Format("USE [{0}]; SELECT obj.name FROM sysobjects obj WHERE obj.xtype='U'", (databaseName ?? string.Empty).Replace("]", "]]"));
            OleDbConnection conn = new OleDbConnection(this.ConnectionString);
            List<string> contractList = new List<string>();

            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(query, conn);
                OleDbDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        contractList.Add(DbTools.ParseDbString(reader["name"]));
                    }
                }
            }
            catch (InvalidOperationException ex) // No SQL Server Installed
            {
                this.lastError = ex.Message;
                // A failure here leaves the list empty, which makes checkForValidSqlDatabase
                // report the database as invalid. databaseVersion is marked -1 at the same time.
                this.databaseVersion = -1;
            }
            catch (OleDbException ex)
            {
                this.lastError = ex.Message;
                this.databaseVersion = -1;
            }
            finally
            {
                conn.Close();
            }
            return contractList.ToArray();
        }

        private string[] getUnmatchedResultsIDList(string databaseName)
        {
            // The full outer join returns fit tests with no result and results with no fit test,
            // both in one set. Both columns are named ID, so reader["ID"] returns the first of
            // them; the count of rows is what callers use.
            string query = string.Format("USE [{0}]; SELECT A.RESULTID AS ID, B.ResultsID AS ID FROM FTfittest A FULL OUTER JOIN FTresults B ON A.RESULTID = B.ResultsID WHERE A.RESULTID IS NULL OR B.ResultsID IS NULL", (databaseName ?? string.Empty).Replace("]", "]]")); 
            OleDbConnection conn = new OleDbConnection(this.ConnectionString);
            List<string> contractList = new List<string>();

            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(query, conn);
                OleDbDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        contractList.Add(DbTools.ParseDbString(reader["ID"]));
                    }
                }
            }
            catch (InvalidOperationException ex) // No SQL Server Installed
            {
                this.lastError = ex.Message;
                this.databaseVersion = -1;
            }
            catch (OleDbException ex)
            {
                this.lastError = ex.Message;
                this.databaseVersion = -1;
            }
            finally
            {
                conn.Close();
            }
            return contractList.ToArray();
        }
 
    	/// <summary>
        /// Get the testID list for the selected database table join
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        private int[] getDamagedFitTests(string databaseName)
        {
            // Returns fit tests whose RESULTID has no FTresults row. ID comes from the results
            // side of the join, so for these rows it is always NULL.
            string query = "SELECT FTR.ResultsID as ID, FT.FittestID FROM FTfittest AS FT LEFT OUTER JOIN             FTresults AS FTR ON FTR.ResultsID = FT.RESULTID WHERE     (FTR.ResultsID IS NULL)";
            OleDbConnection conn = new OleDbConnection(this.ConnectionString);
            List<int> resultList = new List<int>();

            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(query, conn);
                OleDbDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        resultList.Add(DbTools.ParseDbInt(reader["ID"]));
                    }
                }
            }
            catch (InvalidOperationException ex) // No SQL Server Installed
            {
                this.lastError = ex.Message;
                this.databaseVersion = -1;
            }
            catch (OleDbException ex)
            {
                this.lastError = ex.Message;
                this.databaseVersion = -1;
            }
            finally
            {
                conn.Close();
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// Get the testID list for the selected database table join
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        private int[] getOrphanedFitTestResults(string databaseName)
        {
            // Returns FTresults rows that no FTfittest row points to. These are identified by
            // their ResultsID.
            string query = "SELECT     FTR.ResultsID as ID FROM         FTresults as FTR LEFT OUTER JOIN FTfittest as FT ON FTR.RESULTSID = FT.RESULTID WHERE FT.FittestID is NULL ";
            OleDbConnection conn = new OleDbConnection(this.ConnectionString);
            List<int> resultList = new List<int>();

            try
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(query, conn);
                OleDbDataReader reader = cmd.ExecuteReader();

                // Add ID's to the list
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                       resultList.Add(DbTools.ParseDbInt(reader["ID"]));
                    }
                }
            }
            catch (InvalidOperationException ex) // No SQL Server Installed
            {
                this.lastError = ex.Message;
                this.databaseVersion = -1;
            }
            catch (OleDbException ex)
            {
                this.lastError = ex.Message;
                this.databaseVersion = -1;
            }
            finally
            {
                conn.Close();
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// Get the custom label configuration from this database
        /// </summary>
        /// <param name="customFieldRecord"></param>
        /// <returns></returns>
        public bool GetCustomLabelConfig(out CustomFieldRecord customFieldRecord)
        {
            // lastError is cleared first, so after a successful read it is empty rather than
            // holding an earlier message.
            this.lastError = string.Empty;
            if (customTable.GetCustomLabelConfig(out customFieldRecord))
            {
                return true;
            }
            else
            {
                this.lastError = customTable.LastError;
                return false;
            }
        }

        /// <summary>
        /// Set the custom label configuration to this database
        /// </summary>
        /// <param name="customFieldRecord"></param>
        /// <returns></returns>
        public bool SetCustomLabelConfig(CustomFieldRecord customFieldRecord)
        {
            // lastError is cleared first, so after a successful write it is empty rather than
            // holding an earlier message.
            this.lastError = string.Empty;
            if (customTable.SetCustomLabelConfig(customFieldRecord))
            {
                return true;
            }
            else
            {
                this.lastError = customTable.LastError;
                return false;
            }
        }
	}
}
