using System;
using System.Collections.Generic;
using System.Data;

namespace FitTestData
{
    /// <summary>
    /// Progress callback taking a status message and a completion figure, presumably 0 to 100.
    /// </summary>
    public delegate void ProgressBarDelegate(String text, Int32 percentDone);
    /// <summary>
    /// Same shape as ProgressBarDelegate but a distinct type, so a handler for one cannot be passed
    /// where the other is expected.
    /// </summary>
    public delegate void DbToolsProgressDelegate(String text, Int32 percentDone);
    /// <summary>
    /// Storage contract for people, masks, protocols, fit test results and daily equipment checks;
    /// methods report failure by returning false rather than throwing, with details in LastError.
    /// </summary>
    public interface IFitTestDatabase
    {
        /// <summary>
        /// Raised when the stored data changes, so views built from earlier searches know to
        /// refresh.
        /// </summary>
        event EventHandler DatabaseChanged;
        /// <summary>
        /// Schema version of the open database; feature flags below let callers avoid columns an
        /// older schema lacks.
        /// </summary>
        int DatabaseVersion { get; }
        /// <summary>
        /// False when the schema has no inactive flag, in which case callers should not filter or
        /// set it.
        /// </summary>
        bool SupportsInactiveFlag { get; }
        /// <summary>
        /// False when the protocol table cannot mark a protocol as a fast-fit protocol.
        /// </summary>
        bool SupportsFastFitProtocolFlag { get; }

        // Methods to add data:
        bool AddNewTestResultRecord(FitTestDataRecord resultData, bool skipDuplicate = false);
        /// <summary>
        /// Adds a batch of fit test results; returns a single success flag for the whole list.
        /// </summary>
        bool AddFitTestRecords(List<FitTestDataRecord> records);
        /// <summary>
        /// Table-based overload of the batch add, for results already loaded into a DataTable.
        /// </summary>
        bool AddFitTestRecords(DataTable data);
        /// <summary>
        /// With skipDuplicate set, a person already present is not added again.
        /// </summary>
        bool AddNewTestSubjectRecord(PersonRecord subjectData, bool skipDuplicate = false);
        /// <summary>
        /// With skipDuplicate set, a mask already present is not added again.
        /// </summary>
        bool AddNewMaskRecord(MaskRecord maskRecord, bool skipDuplicate = false);
        /// <summary>
        /// With skipDuplicate set, a protocol already present is not added again.
        /// </summary>
        bool AddNewProtocolRecord(ProtocolRecord protocolRecord, bool skipDuplicate = false);
        /// <summary>
        /// Named Save rather than Add but follows the same duplicate-skipping rule as the other add
        /// methods.
        /// </summary>
        bool SaveDailyCheckRecord(DailyCheckRecord record, bool skipDuplicate = false);

        // Reporting for Daily Checks - test to see if a list of Daily Check Equipment Serial Numbers' daily checks
        // have been completed:
        bool DailyChecksAreCurrent(String[] serialNumbers);
        /// <summary>
        /// Most recent daily check for one equipment serial number, used when DailyChecksAreCurrent
        /// reports otherwise.
        /// </summary>
        DailyCheckRecord GetLastDailyCheck(String SN);

        /// <summary>
        /// Text describing the last failure; read it after any method returns false.
        /// </summary>
        string LastError { get; }


        // Property accessors to determine how many records are currently in the Database:
        int MaskCount { get; }
        /// <summary>
        /// Counts reflect the records currently stored and change after adds and deletes.
        /// </summary>
        int ProtocolCount { get; }
        /// <summary>
        /// Number of fit test result records.
        /// </summary>
        int FitTestCount { get; }
        /// <summary>
        /// Number of person records.
        /// </summary>
        int PeopleCount { get; }

        /// <summary>
        /// The name of the selected protocol.
        /// </summary>
        String SelectedProtocolName { get; set; }


        // Methods to check if a person, mask or protocol is already present in the database:
        bool PersonRecordExists(PersonRecord personRecord);
        /// <summary>
        /// Existence checks let callers decide between adding and updating before writing.
        /// </summary>
        bool MaskRecordExists(MaskRecord maskRecord);
        /// <summary>
        /// Reports whether a matching protocol is already stored.
        /// </summary>
        bool ProtocolRecordExists(ProtocolRecord protocolRecord);
        /// <summary>
        /// Reports whether a matching fit test result is already stored.
        /// </summary>
        bool FitTestRecordExists(FitTestDataRecord fitTestRecord);
        /// <summary>
        /// Reports whether a matching daily check is already stored.
        /// </summary>
        bool DailyCheckRecordExists(DailyCheckRecord dailyCheckRecord);

        // Property for returning the database name:
        String DatabaseName { get; }

        /// <summary>
        /// Format used to write and parse stored date-time values; use it when building date
        /// criteria so they match the stored text.
        /// </summary>
        string DateTimeFormatString { get; }

        /// <summary>
        /// Identifier that fit test results carry when they are not matched to a person.
        /// </summary>
        int UnmatchedResultsID { get; }

        //
        // SEARCHING DATABASE BEGINS HERE ===============================================================================
        //

        /// <summary>Accesses a dataset of subject records from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="dataSet">A DataSet object that will be populated with the columns that fulfill the criteria</param>
        /// <param name="columns">A string array of the column names of the fields in the database</param>
        /// <param name="sortOrder">A string array containing the column names by which the dataset is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchPeople(SearchExpression searchExpression, out DataSet dataSet, string[] columns = null, string[] sortOrder = null);

        /// <summary>Accesses a subject record list from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="recordList">A List of PersonRecord records that fulfill the criteria</param>
        /// <param name="sortOrder">A string array containing the column names by which the list is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchPeople(SearchExpression searchExpression, out List<PersonRecord> recordList, string[] sortOrder = null);

        /// <summary>Accesses a dataset of mask records from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="dataSet">A DataSet object that will be populated with the columns that fulfill the criteria</param>
        /// <param name="columns">A string array of the column names of the fields in the database</param>
        /// <param name="sortOrder">A string array containing the column names by which the dataset is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchMask(SearchExpression searchExpression, out DataSet dataSet, string[] columns = null, string[] sortOrder = null);

        /// <summary>Accesses a mask record list from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="recordList">A List of MaskRecord records that fulfill the criteria</param>
        /// <param name="sortOrder">A string array containing the column names by which the list is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchMask(SearchExpression searchExpression, out List<MaskRecord> recordList, string[] sortOrder = null);

        /// <summary>Accesses a dataset of protocol records from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="dataSet">A DataSet object that will be populated with the columns that fulfill the criteria</param>
        /// <param name="columns">A string array of the column names of the fields in the database</param>
        /// <param name="sortOrder">A string array containing the column names by which the dataset is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchProtocol(SearchExpression searchExpression, out DataSet dataSet, string[] columns = null, string[] sortOrder = null);

        /// <summary>Accesses a protocol record list from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="recordList">A List of ProtocolRecord records that fulfill the criteria</param>
        /// <param name="sortOrder">A string array containing the column names by which the list is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchProtocol(SearchExpression searchExpression, out List<ProtocolRecord> recordList, string[] sortOrder = null);

        /// <summary>Accesses a dataset of fit test records from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="dataSet">A DataSet object that will be populated with the columns that fulfill the criteria</param>
        /// <param name="columns">A string array of the column names of the fields in the database</param>
        /// <param name="sortOrder">A string array containing the column names by which the dataset is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchFitTestData(SearchExpression searchExpression, out DataSet dataSet, string[] columns = null, string[] sortOrder = null);

        /// <summary>Accesses a fit test record list from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="recordList">A List of FitTestDataRecord records that fulfill the criteria</param>
        /// <param name="sortOrder">A string array containing the column names by which the list is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchFitTestData(SearchExpression searchExpression, out List<FitTestDataRecord> recordList, string[] sortOrder = null);

        /// <summary>Accesses a dataset of Daily Check records from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="dataSet">A DataSet object that will be populated with the columns that fulfill the criteria</param>
        /// <param name="columns">A string array of the column names of the fields in the database</param>
        /// <param name="sortOrder">A string array containing the column names by which the dataset is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchDailyCheck(SearchExpression searchExpression, out DataSet dataSet, string[] columns = null, string[] sortOrder = null);

        /// <summary>Accesses a Daily Check record list from the database.</summary>
        /// <param name="searchExpression">The search terms to be processed when the WHERE clause of the SQL is constructed</param>
        /// <param name="recordList">A List of DailyCheckRecord records that fulfill the criteria</param>
        /// <param name="sortOrder">A string array containing the column names by which the list is to be sorted</param>
        /// <returns>true if accesses worked, false otherwise</returns>
        bool SearchDailyCheck(SearchExpression searchExpression, out List<DailyCheckRecord> recordList, string[] sortOrder = null);

        //
        // UPDATES TO DB ===========================================================================================
        //
        bool UpdatePersonRecord(PersonRecord originalRecord, PersonRecord newRecord);
        /// <summary>
        /// The original record locates the stored row and newRecord supplies the replacement
        /// values, so pass the record as it was read, not one already edited.
        /// </summary>
        bool UpdateMaskRecord(MaskRecord originalRecord, MaskRecord newRecord);
        /// <summary>
        /// Same original-then-replacement rule as UpdateMaskRecord.
        /// </summary>
        bool UpdateProtocolRecord(ProtocolRecord originalRecord, ProtocolRecord newRecord);
        /// <summary>
        /// Same original-then-replacement rule as UpdateMaskRecord.
        /// </summary>
        bool UpdateFitTestRecord(FitTestDataRecord originalRecord, FitTestDataRecord newRecord);

        /// <summary>
        /// Single-record deletes identify the row from the record's values.
        /// </summary>
        bool DeletePersonRecord(PersonRecord personRecord);
        /// <summary>
        /// Deletes the stored mask that matches maskRecord.
        /// </summary>
        bool DeleteMaskRecord(MaskRecord maskRecord);
        /// <summary>
        /// Deletes the stored protocol that matches protocolRecord.
        /// </summary>
        bool DeleteProtocolRecord(ProtocolRecord protocolRecord);
        /// <summary>
        /// Deletes the stored fit test result that matches fitTestDataRecord.
        /// </summary>
        bool DeleteFitTestRecord(FitTestDataRecord fitTestDataRecord);
        /// <summary>
        /// Deletes the stored daily check that matches dailyCheckRecord.
        /// </summary>
        bool DeleteDailyCheckRecord(DailyCheckRecord dailyCheckRecord);

        /// <summary>
        /// Bulk delete of every person matching the expression; a broad expression can remove many
        /// rows at once.
        /// </summary>
        bool DeletePersonRecords(SearchExpression searchExpression);
        /// <summary>
        /// Bulk delete of every mask matching the expression.
        /// </summary>
        bool DeleteMaskRecords(SearchExpression searchExpression);
        /// <summary>
        /// Bulk delete of every protocol matching the expression.
        /// </summary>
        bool DeleteProtocolRecords(SearchExpression searchExpression);
        /// <summary>
        /// Bulk delete of every fit test result matching the expression.
        /// </summary>
        bool DeleteFitTestRecords(SearchExpression searchExpression);
        /// <summary>
        /// Bulk delete of every daily check matching the expression.
        /// </summary>
        bool DeleteDailyCheckRecords(SearchExpression searchExpression);

        //
        // FUNCTIONS TO MANAGE CUSTOM SUBJECT RECORD LABELS COME HERE ================================================
        //

        bool GetCustomLabelConfig(out CustomFieldRecord customFieldRecord);
        /// <summary>
        /// Stores the custom subject field labels that GetCustomLabelConfig reads back.
        /// </summary>
        bool SetCustomLabelConfig(CustomFieldRecord customFieldRecord);
    }
    /// <summary>
    /// This interface wraps up the access methods required to create and/or open a
    /// database for storing fit test data.
    /// </summary>
    public interface IFitTestDatabaseModule
    {
        /// <summary>
        /// Instantiates a database.
        /// </summary>
        /// <param name="databaseName">The name, and path if required, of the database to instantiate.</param>
        /// <returns>An instantiated database</returns>
        IFitTestDatabase InstantiateDatabase(String databaseName);

        /// <summary>
        /// Removes the connection information regarding a database, optionally deleting the database as well.
        /// </summary>
        /// <param name="databaseName">The database pathname to be removed.</param>
        /// <param name="deletePermanently">When true, the database will also be deleted.</param>
        /// <returns>true if the operation succeeded, false otherwise</returns>
        bool DeleteDatabaseConnection(String databaseName, bool deletePermanently);

        /// <summary>Provides a list of database properties in the form of name/value pairs.</summary>
        /// <param name="databaseName">The specific database for which the properties are to be queried</param>
        /// <param name="names">The names of the properties.</param>
        /// <param name="values">The values corresponding to each of the properties named in the names array.</param>
        /// <returns>True if the information could be returned, false otherwise.</returns>
        bool GetDatabaseProperties(String databaseName, out String[] names, out String[] values);

        /// <summary>
        /// Used to determine if the derived object can browse for database files.
        /// </summary>
        Boolean CanBrowseForNew { get; }

        /// <summary>
        /// Used to determine if the derived object can delete the file backing a database.
        /// </summary>
        Boolean CanDeleteBackingFile { get; }

        /// <summary>
        /// The folder holding the settings used when instantiating a database.
        /// </summary>
        string SettingsFolder { get; set; }

        /// <summary>
        /// The folder holding the database files.
        /// </summary>
        string DataFolder { get; set; }

        /// <summary>
        /// Used to return a list of databases available for instantiation.
        /// </summary>
        List<String> AvailableDatabases { get; }

        /// <summary>
        /// Used to determine the path of a database by browsing for it.
        /// </summary>
        Boolean BrowseForDatabase(out String dataSource, System.Object ownerWindow);

        /// <summary>
        /// A description of the plug-in.
        /// </summary>
        string PlugInDescription { get; }

        /// <summary>
        /// The name of the plug-in.
        /// </summary>
        string PlugInName { get; }

        /// <summary>
        /// The display name of the plug-in.
        /// </summary>
        string PlugInDisplayName { get; }

        /// <summary>
        /// Requests that the database be backed up to a new pathname.
        /// </summary>
        /// <param name="name">The current database pathname of which a backup copy is required.</param>
        /// <param name="path">The new path to which the backup copy is to be stored.</param>
        /// <param name="resultMessage">A message describing the error condition if false is returned.</param>
        /// <returns>true if the backup succeeded, false otherwise</returns>
        bool BackupDatabase(String name, String path, ref String resultMessage);
    }

}
