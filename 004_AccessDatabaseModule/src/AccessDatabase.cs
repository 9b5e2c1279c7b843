/*
 * Serves one Access file as a fit test database by handing each call to the table object that owns
 * the rows. The constructor probes the file's columns once to pick the protocol table and the two
 * feature flags, and all of these stay fixed for the object's life. Most methods pass the table's
 * outcome through result(), which copies the table's message only when the call fails. Person key
 * changes are the only writes that span two tables. UpdatePersonRecord and UpdateFitTestRecord
 * share one OleDbCommand and transaction across the people and fit test tables, and both finish
 * through endTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using FitTestData;

namespace AccessDatabaseModule
{
    /// <summary>
    /// A fit test database held in one Access file. Files of the older layout, whose PROTOCOL table
    /// has no MODEL column, are read through ProtocolTable; all others through ProtocolTableV1.
    /// Methods return false on failure and leave the reason in LastError.
    /// </summary>
    public class AccessDatabase : IFitTestDatabase
    {
        /// <summary>
        /// Display name given by the caller. It is not the file path, which only goes into
        /// connectionString.
        /// </summary>
        private readonly string databaseName;
        /// <summary>
        /// Built once from the file path and passed to every table object, so all of them open the
        /// same file.
        /// </summary>
        private readonly string connectionString;
        private readonly PeopleTable peopleTable;
        private readonly MaskTable maskTable;
        /// <summary>
        /// Holds a ProtocolTable or a ProtocolTableV1, picked by the constructor from whether
        /// PROTOCOL.MODEL exists.
        /// </summary>
        private readonly IProtocolTable protocolTable;
        private readonly FitTestTable fitTestTable;
        private readonly DailyCheckTable dailyCheckTable;
        private readonly CustomTable customTable;
        /// <summary>
        /// Both flags come from column probes in the constructor and together decide
        /// DatabaseVersion.
        /// </summary>
        private readonly bool supportsInactiveFlag;
        private readonly bool supportsFastFitProtocolFlag;
        /// <summary>
        /// Held for callers only; nothing in this class reads it.
        /// </summary>
        private string selectedProtocolName;
        /// <summary>
        /// Overwritten only when something fails, so after a later success it can still hold an
        /// older message. On a file of the older layout, the constructor's column probe has already
        /// written its error here.
        /// </summary>
        private string lastError = "No Error.";

        public event EventHandler DatabaseChanged;

        public AccessDatabase(string databaseName, string databaseFile)
        {
            this.databaseName = databaseName;
            connectionString = GetConnectionString(databaseFile);

            // These five tables are built the same way for every layout; only the protocol table
            // depends on the probes below.
            peopleTable = new PeopleTable(connectionString);
            maskTable = new MaskTable(connectionString);
            fitTestTable = new FitTestTable(connectionString);
            dailyCheckTable = new DailyCheckTable(connectionString);
            customTable = new CustomTable(connectionString);

            // The older PROTOCOL layout has neither MODEL nor ALGORITHM; PEOPLE.INACTIVE was
            // added after the first layout.
            supportsFastFitProtocolFlag = columnExists("PROTOCOL", "MODEL");
            supportsInactiveFlag = columnExists("PEOPLE", "INACTIVE");
            // The protocol table is built after the probes because its class depends on the MODEL
            // flag.
            if (supportsFastFitProtocolFlag)
            {
                protocolTable = new ProtocolTableV1(connectionString);
            }
            else
            {
                protocolTable = new ProtocolTable(connectionString);
            }
        }

        /// <summary>
        /// Jet 4.0 is the OLE DB provider for .mdb files. It has no 64-bit build, so the host
        /// process has to run as 32-bit.
        /// </summary>
        internal static string GetConnectionString(string databaseFile)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + databaseFile;
        }

        /// <summary>
        /// Probes for a column by selecting it under a condition that is never true. The query
        /// returns no rows, but it still fails when the table or the column is missing. Any
        /// OleDbException, including one thrown by Open, reads as false and leaves its message in
        /// lastError; other exceptions pass to the caller.
        /// </summary>
        private bool columnExists(string tableName, string columnName)
        {
            var oleDbConnection = new OleDbConnection(connectionString);
            try
            {
                oleDbConnection.Open();
                new OleDbCommand(string.Format("SELECT {0} FROM {1} WHERE 1 = 0", columnName, tableName), oleDbConnection).ExecuteScalar();
                return true;
            }
            catch (OleDbException e)
            {
                lastError = e.Message;
                return false;
            }
            finally
            {
                // Runs on both paths, so the probe never leaves its connection open.
                oleDbConnection.Close();
            }
        }

        /// <summary>
        /// Passes ok through; on failure copies the table's error into LastError.
        /// </summary>
        private bool result(bool ok, string tableError)
        {
            if (!ok)
            {
                lastError = tableError;
            }
            return ok;
        }

        #region Properties

        /// <summary>
        /// Returns 1 only when both later columns exist. A file that has PEOPLE.INACTIVE but no
        /// PROTOCOL.MODEL reports 0.
        /// </summary>
        public int DatabaseVersion
        {
            get { return (supportsInactiveFlag && supportsFastFitProtocolFlag) ? 1 : 0; }
        }

        public bool SupportsInactiveFlag
        {
            get { return supportsInactiveFlag; }
        }

        public bool SupportsFastFitProtocolFlag
        {
            get { return supportsFastFitProtocolFlag; }
        }

        public string LastError
        {
            get { return lastError; }
        }

        /// <summary>
        /// The counts come straight from the tables and bypass result, so a failed count never
        /// reaches LastError here.
        /// </summary>
        public int MaskCount
        {
            get { return maskTable.RecordCount; }
        }

        public int ProtocolCount
        {
            get { return protocolTable.RecordCount; }
        }

        public int FitTestCount
        {
            get { return fitTestTable.RecordCount; }
        }

        public int PeopleCount
        {
            get { return peopleTable.RecordCount; }
        }

        public string SelectedProtocolName
        {
            get { return selectedProtocolName; }
            set { selectedProtocolName = value; }
        }

        public string DatabaseName
        {
            get { return databaseName; }
        }

        public string DateTimeFormatString
        {
            get { return SqlTools.SqlDateTimeFormat; }
        }

        /// <summary>
        /// Each fit test row holds its own results, so no result can be unmatched.
        /// </summary>
        public int UnmatchedResultsID
        {
            get { return 0; }
        }

        #endregion

        #region Add

        /// <summary>
        /// With skipDuplicate, a record already in the table counts as success; nothing is written
        /// and LastError is left alone. Without it, the table's own add decides what happens to a
        /// duplicate.
        /// </summary>
        public bool AddNewTestResultRecord(FitTestDataRecord resultData, bool skipDuplicate = false)
        {
            if (skipDuplicate && fitTestTable.RecordExists(resultData))
            {
                return true;
            }
            return result(fitTestTable.AddNewRecord(resultData), fitTestTable.LastError);
        }

        /// <summary>
        /// Stops at the first record that cannot be added.
        /// </summary>
        public bool AddFitTestRecords(List<FitTestDataRecord> records)
        {
            // No transaction spans the loop, so records added before a failure stay in the file.
            // An empty list gives true.
            foreach (var record in records)
            {
                // skipDuplicate is not passed, so a record already in the file is handed to the
                // table's add as a new one.
                if (!AddNewTestResultRecord(record))
                {
                    return false;
                }
            }
            return true;
        }

        public bool AddFitTestRecords(DataTable data)
        {
            return false;
        }

        public bool AddNewTestSubjectRecord(PersonRecord subjectData, bool skipDuplicate = false)
        {
            if (skipDuplicate && peopleTable.RecordExists(subjectData))
            {
                return true;
            }
            return result(peopleTable.AddNewRecord(subjectData), peopleTable.LastError);
        }

        public bool AddNewMaskRecord(MaskRecord maskRecord, bool skipDuplicate = false)
        {
            if (skipDuplicate && maskTable.RecordExists(maskRecord))
            {
                return true;
            }
            return result(maskTable.AddNewRecord(maskRecord), maskTable.LastError);
        }

        public bool AddNewProtocolRecord(ProtocolRecord protocolRecord, bool skipDuplicate = false)
        {
            if (skipDuplicate && protocolTable.RecordExists(protocolRecord))
            {
                return true;
            }
            return result(protocolTable.AddNewRecord(protocolRecord), protocolTable.LastError);
        }

        public bool SaveDailyCheckRecord(DailyCheckRecord record, bool skipDuplicate = false)
        {
            if (skipDuplicate && dailyCheckTable.RecordExists(record))
            {
                return true;
            }
            return result(dailyCheckTable.AddNewRecord(record), dailyCheckTable.LastError);
        }

        #endregion

        #region Daily checks

        /// <summary>
        /// The pass flag of a daily check is not stored, so this cannot be decided from the file.
        /// </summary>
        public bool DailyChecksAreCurrent(string[] serialNumbers)
        {
            return true;
        }

        /// <summary>
        /// Returns a new, empty record when the instrument has no daily check.
        /// </summary>
        public DailyCheckRecord GetLastDailyCheck(string SN)
        {
            List<DailyCheckRecord> recordList;
            var se = new SearchExpression("SN", SearchCriteria.Comparer.EqualTo, SN);
            // The sort order is written in property names, with the direction after the column, so
            // the newest check comes first and recordList[0] is the latest one.
            if (dailyCheckTable.Search(se, out recordList, new[] { "TestDateTime", "DESC" }) && recordList.Count > 0)
            {
                return recordList[0];
            }
            // A failed search also ends here, and because it does not go through result, LastError
            // is not updated.
            return new DailyCheckRecord();
        }

        #endregion

        #region Exists

        /// <summary>
        /// The Exists methods return the table's answer directly, so a failed lookup is not copied
        /// into LastError.
        /// </summary>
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

        #endregion

        #region Search

        /// <summary>
        /// Each table has two search forms. The DataSet form takes a column list, and the list form
        /// builds typed records. Both copy the table's error on failure.
        /// </summary>
        public bool SearchPeople(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            return result(peopleTable.Search(searchExpression, out dataSet, columns, sortOrder), peopleTable.LastError);
        }

        public bool SearchPeople(SearchExpression searchExpression, out List<PersonRecord> recordList, string[] sortOrder)
        {
            return result(peopleTable.Search(searchExpression, out recordList, sortOrder), peopleTable.LastError);
        }

        public bool SearchMask(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            return result(maskTable.Search(searchExpression, out dataSet, columns, sortOrder), maskTable.LastError);
        }

        public bool SearchMask(SearchExpression searchExpression, out List<MaskRecord> recordList, string[] sortOrder)
        {
            return result(maskTable.Search(searchExpression, out recordList, sortOrder), maskTable.LastError);
        }

        public bool SearchProtocol(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            return result(protocolTable.Search(searchExpression, out dataSet, columns, sortOrder), protocolTable.LastError);
        }

        public bool SearchProtocol(SearchExpression searchExpression, out List<ProtocolRecord> recordList, string[] sortOrder)
        {
            return result(protocolTable.Search(searchExpression, out recordList, sortOrder), protocolTable.LastError);
        }

        public bool SearchFitTestData(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            return result(fitTestTable.Search(searchExpression, out dataSet, columns, sortOrder), fitTestTable.LastError);
        }

        public bool SearchFitTestData(SearchExpression searchExpression, out List<FitTestDataRecord> recordList, string[] sortOrder)
        {
            return result(fitTestTable.Search(searchExpression, out recordList, sortOrder), fitTestTable.LastError);
        }

        public bool SearchDailyCheck(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            return result(dailyCheckTable.Search(searchExpression, out dataSet, columns, sortOrder), dailyCheckTable.LastError);
        }

        public bool SearchDailyCheck(SearchExpression searchExpression, out List<DailyCheckRecord> recordList, string[] sortOrder)
        {
            return result(dailyCheckTable.Search(searchExpression, out recordList, sortOrder), dailyCheckTable.LastError);
        }

        #endregion

        #region Update

        /// <summary>
        /// A changed last name, first name or id number is carried into the person's fit tests in
        /// the same transaction.
        /// </summary>
        public bool UpdatePersonRecord(PersonRecord originalRecord, PersonRecord newRecord)
        {
            // One connection and one transaction serve both writes. The command carries them into
            // each table call, so both changes commit or roll back together.
            var command = new OleDbCommand();
            command.Connection = new OleDbConnection(connectionString);
            command.Connection.Open();
            command.Transaction = command.Connection.BeginTransaction();

            // Fit tests are touched only when the people update succeeded and a key field changed.
            // A change confined to fields other than last name, first name and id number leaves
            // them as they are.
            var success = result(peopleTable.UpdateRecord(originalRecord, newRecord, command), peopleTable.LastError);
            if (success && hasKeyChanged(originalRecord, newRecord))
            {
                success = result(fitTestTable.UpdateRelatedPersonKeys(originalRecord, newRecord, command), fitTestTable.LastError);
            }

            // Commits when every step succeeded, otherwise rolls back, and closes the connection
            // either way.
            endTransaction(command, success);
            return success;
        }

        public bool UpdateMaskRecord(MaskRecord originalRecord, MaskRecord newRecord)
        {
            return result(maskTable.UpdateRecord(originalRecord, newRecord), maskTable.LastError);
        }

        public bool UpdateProtocolRecord(ProtocolRecord originalRecord, ProtocolRecord newRecord)
        {
            return result(protocolTable.UpdateRecord(originalRecord, newRecord), protocolTable.LastError);
        }

        /// <summary>
        /// A changed person key is also carried into the person's other fit tests and into the
        /// person's row, if there is one.
        /// </summary>
        public bool UpdateFitTestRecord(FitTestDataRecord originalRecord, FitTestDataRecord newRecord)
        {
            // The edited fit test row is written first, on its own connection and outside the
            // transaction below, so a later failure in the transaction does not undo it.
            if (!result(fitTestTable.UpdateRecord(originalRecord, newRecord), fitTestTable.LastError))
            {
                return false;
            }
            // When the person key is unchanged, no other row depends on the edit.
            if (!hasKeyChanged(originalRecord.Person, newRecord.Person))
            {
                return true;
            }

            // Checked before the transaction opens, because RecordExists runs its own query. The
            // answer decides whether the people table is touched at all, since a person key found
            // only in fit tests has no people row to rekey.
            var personExists = peopleTable.RecordExists(originalRecord.Person);
            var command = new OleDbCommand();
            command.Connection = new OleDbConnection(connectionString);
            command.Connection.Open();
            command.Transaction = command.Connection.BeginTransaction();

            // The person's other fit tests are rekeyed inside the transaction; the people row
            // follows only if it existed.
            var success = result(fitTestTable.UpdateRelatedPersonKeys(originalRecord.Person, newRecord.Person, command), fitTestTable.LastError);
            if (success && personExists)
            {
                success = result(peopleTable.UpdateRelatedPersonKeys(originalRecord.Person, newRecord.Person, command), peopleTable.LastError);
            }

            endTransaction(command, success);
            return success;
        }

        /// <summary>
        /// A person's key is the last name, first name and id number, and a change to any one of
        /// them counts. For strings, != is an ordinal, case-sensitive comparison, so changing
        /// "smith" to "Smith" counts as a change.
        /// </summary>
        private static bool hasKeyChanged(PersonRecord originalRecord, PersonRecord newRecord)
        {
            return originalRecord.LastName != newRecord.LastName || originalRecord.FirstName != newRecord.FirstName ||
                   originalRecord.IdNumber != newRecord.IdNumber;
        }

        /// <summary>
        /// Expects the command's connection to be open with a transaction already begun on it, as
        /// the two update methods arrange.
        /// </summary>
        private static void endTransaction(OleDbCommand command, bool commit)
        {
            if (commit)
            {
                command.Transaction.Commit();
            }
            else
            {
                command.Transaction.Rollback();
            }
            command.Connection.Close();
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes only the people row; this method does not touch the person's fit tests.
        /// </summary>
        public bool DeletePersonRecord(PersonRecord personRecord)
        {
            return result(peopleTable.DeleteRecord(personRecord), peopleTable.LastError);
        }

        public bool DeleteMaskRecord(MaskRecord maskRecord)
        {
            return result(maskTable.DeleteRecord(maskRecord), maskTable.LastError);
        }

        public bool DeleteProtocolRecord(ProtocolRecord protocolRecord)
        {
            return result(protocolTable.DeleteRecord(protocolRecord), protocolTable.LastError);
        }

        public bool DeleteFitTestRecord(FitTestDataRecord fitTestDataRecord)
        {
            return result(fitTestTable.DeleteRecord(fitTestDataRecord), fitTestTable.LastError);
        }

        public bool DeleteDailyCheckRecord(DailyCheckRecord dailyCheckRecord)
        {
            return result(dailyCheckTable.DeleteRecord(dailyCheckRecord), dailyCheckTable.LastError);
        }

        public bool DeletePersonRecords(SearchExpression searchExpression)
        {
            return result(peopleTable.DeleteRecords(searchExpression), peopleTable.LastError);
        }

        public bool DeleteMaskRecords(SearchExpression searchExpression)
        {
            return result(maskTable.DeleteRecords(searchExpression), maskTable.LastError);
        }

        public bool DeleteProtocolRecords(SearchExpression searchExpression)
        {
            return result(protocolTable.DeleteRecords(searchExpression), protocolTable.LastError);
        }

        public bool DeleteFitTestRecords(SearchExpression searchExpression)
        {
            return result(fitTestTable.DeleteRecords(searchExpression), fitTestTable.LastError);
        }

        public bool DeleteDailyCheckRecords(SearchExpression searchExpression)
        {
            return result(dailyCheckTable.DeleteRecords(searchExpression), dailyCheckTable.LastError);
        }

        #endregion

        #region Custom labels

        /// <summary>
        /// Both custom label calls go straight to CustomTable, which keeps the labels and pick
        /// lists in their own table.
        /// </summary>
        public bool GetCustomLabelConfig(out CustomFieldRecord customFieldRecord)
        {
            return result(customTable.GetCustomLabelConfig(out customFieldRecord), customTable.LastError);
        }

        public bool SetCustomLabelConfig(CustomFieldRecord customFieldRecord)
        {
            return result(customTable.SetCustomLabelConfig(customFieldRecord), customTable.LastError);
        }

        #endregion
    }
}
