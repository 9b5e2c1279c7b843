/*
 * Stores protocol records in the PROTOCOL table over OLE DB and translates between record property
 * paths and column names. One property-to-column map drives search filters, update statements and
 * where clauses, and its inverse, built in the constructor, renames DataSet columns back to
 * property paths. Each operation opens its own connection from the stored connection string and
 * reports failure through lastError together with a false, zero or SqlTools-supplied result.
 * Records are identified by Name and Model together: AddNewRecord searches for that pair to refuse
 * duplicates, and UpdateRecord and DeleteRecord target rows through the same pair.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

using FitTestData;
using static FitTestData.SearchCriteria;

namespace AccessDatabaseModule
{
    internal class ProtocolTableV1 : IProtocolTable
    {
        /// <summary>
        /// Number of exercise slots in each row; database columns are numbered 1 to 12 while record
        /// indices run 0 to 11, so index 0 maps to EXERCISE1.
        /// </summary>
        private const int dbExercises = 12;

        /// <summary>
        /// Message of the latest failure. SqlTools calls take it as an out argument, so each such
        /// call replaces its value whatever the outcome, while the catch blocks here set it only on
        /// error.
        /// </summary>
        private string lastError = string.Empty;
        private string connectionString;
        /// <summary>
        /// Inverse of protocolPropertyToColumnMap, filled once in the constructor; only the DataSet
        /// search uses it, to rename result columns.
        /// </summary>
        private readonly Dictionary<string, string> protocolColumnToPropertyMap;
        /// <summary>
        /// Maps record property paths, with exercise slots written as Exercise[n].Field, to
        /// PROTOCOL columns; SqlTools and SqlWhereClause receive it to translate search terms and
        /// update fields. Column names must stay unique, or the inversion in the constructor throws
        /// on a duplicate key.
        /// </summary>
        private Dictionary<string, string> protocolPropertyToColumnMap = new Dictionary<string, string> 
        { 
            { "Name",                           "PROTOCOL" },
            { "Model",                          "MODEL" },
            { "AmbientPurgeTime",               "AMBPURGE" },
            { "AmbientSampleTime",              "AMBSAMPLE" },
            { "MaskPurgeTime",                  "MASKPURGE" },
            { "Exercise[0].Name",               "EXERCISE1" },
            { "Exercise[0].MaskSampleTime",     "MASKSAMP1" },
            { "Exercise[0].Exclude",            "EXCLUDE1" },
            { "Exercise[1].Name",               "EXERCISE2" },
            { "Exercise[1].MaskSampleTime",     "MASKSAMP2" },
            { "Exercise[1].Exclude",            "EXCLUDE2" },
            { "Exercise[2].Name",               "EXERCISE3" },
            { "Exercise[2].MaskSampleTime",     "MASKSAMP3" },
            { "Exercise[2].Exclude",            "EXCLUDE3" },
            { "Exercise[3].Name",               "EXERCISE4" },
            { "Exercise[3].MaskSampleTime",     "MASKSAMP4" },
            { "Exercise[3].Exclude",            "EXCLUDE4" },
            { "Exercise[4].Name",               "EXERCISE5" },
            { "Exercise[4].MaskSampleTime",     "MASKSAMP5" },
            { "Exercise[4].Exclude",            "EXCLUDE5" },
            { "Exercise[5].Name",               "EXERCISE6" },
            { "Exercise[5].MaskSampleTime",     "MASKSAMP6" },
            { "Exercise[5].Exclude",            "EXCLUDE6" },
            { "Exercise[6].Name",               "EXERCISE7" },
            { "Exercise[6].MaskSampleTime",     "MASKSAMP7" },
            { "Exercise[6].Exclude",            "EXCLUDE7" },
            { "Exercise[7].Name",               "EXERCISE8" },
            { "Exercise[7].MaskSampleTime",     "MASKSAMP8" },
            { "Exercise[7].Exclude",            "EXCLUDE8" },
            { "Exercise[8].Name",               "EXERCISE9" },
            { "Exercise[8].MaskSampleTime",     "MASKSAMP9" },
            { "Exercise[8].Exclude",            "EXCLUDE9" },
            { "Exercise[9].Name",               "EXERCISE10" },
            { "Exercise[9].MaskSampleTime",     "MASKSAMP10" },
            { "Exercise[9].Exclude",            "EXCLUDE10" },
            { "Exercise[10].Name",              "EXERCISE11" },
            { "Exercise[10].MaskSampleTime",    "MASKSAMP11" },
            { "Exercise[10].Exclude",           "EXCLUDE11" },
            { "Exercise[11].Name",              "EXERCISE12" },
            { "Exercise[11].MaskSampleTime",    "MASKSAMP12" },
            { "Exercise[11].Exclude",           "EXCLUDE12" },
            { "MonthsBetweenTests",             "PERIOD" },
            { "EndOnExerciseFFFail",            "ENDONEXFFFAIL" },
            { "ProtocolAlgorithm",              "ALGORITHM" },
        };


        /// <summary>
        /// Keeps the connection string for later calls and inverts every map entry, so for example
        /// the column PROTOCOL looks up the property Name; no connection is opened here.
        /// </summary>
        public ProtocolTableV1(string connectionString)
        {
            this.connectionString = connectionString;
            protocolColumnToPropertyMap = new Dictionary<string, string>();
            foreach(KeyValuePair<string, string> kvp in protocolPropertyToColumnMap)
            {
                protocolColumnToPropertyMap.Add(kvp.Value, kvp.Key);
            }
        }

        #region Public Properties
        /// <summary>
        /// Plain stored value; callers may also assign it, for example to clear an old message.
        /// </summary>
        public string LastError
        {
            get
            {
                return lastError;
            }
            set
            {
                lastError = value;
            }
        }
        #endregion

        /// <summary>
        /// Add a new protocol record to the database
        /// </summary>
        /// <param name="protocolRecord">protocol record to be added</param>
        /// <returns>true if save is successful, false otherwise</returns>
        public bool AddNewRecord(ProtocolRecord protocolRecord)
        {
            // check to see if the record has already been added.
            if (RecordExists(protocolRecord))
            {
                // Set directly because no query runs; the duplicate test uses Name and Model, so
                // the same name under a different model is accepted.
                lastError = "Duplicate entry not allowed";
                return false;
            }

            // The statement uses positional ? placeholders, so the argument list below must follow
            // the column list exactly.
            StringBuilder querySB = new StringBuilder();

            querySB.Append("INSERT INTO PROTOCOL ");
            querySB.Append("( ");
            querySB.Append("PROTOCOL, MODEL, AMBPURGE, AMBSAMPLE, MASKPURGE, ");
            querySB.Append("EXERCISE1, MASKSAMP1, EXCLUDE1, ");
            querySB.Append("EXERCISE2, MASKSAMP2, EXCLUDE2, ");
            querySB.Append("EXERCISE3, MASKSAMP3, EXCLUDE3, ");
            querySB.Append("EXERCISE4, MASKSAMP4, EXCLUDE4, ");
            querySB.Append("EXERCISE5, MASKSAMP5, EXCLUDE5, ");
            querySB.Append("EXERCISE6, MASKSAMP6, EXCLUDE6, ");
            querySB.Append("EXERCISE7, MASKSAMP7, EXCLUDE7, ");
            querySB.Append("EXERCISE8, MASKSAMP8, EXCLUDE8, ");
            querySB.Append("EXERCISE9, MASKSAMP9, EXCLUDE9, ");
            querySB.Append("EXERCISE10, MASKSAMP10, EXCLUDE10, ");
            querySB.Append("EXERCISE11, MASKSAMP11, EXCLUDE11, ");
            querySB.Append("EXERCISE12, MASKSAMP12, EXCLUDE12, ");
            querySB.Append("PERIOD, ENDONEXFFFAIL, ALGORITHM");
            querySB.AppendLine(")");
            querySB.Append("VALUES ( ");
            // Five header placeholders, three per exercise for twelve exercises and three trailing
            // ones, 44 in all, matching the 44 listed columns.
            querySB.Append("?, ?, ?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?, ");
            querySB.Append("?, ?, ?");
            querySB.AppendLine(")");

            // Filled in column order: five header values, then Name, MaskSampleTime and Exclude
            // for each exercise, then period, flag and algorithm.
            List<object> queryArgs = new List<object>();

            queryArgs.Add(protocolRecord.Name);
            queryArgs.Add(protocolRecord.Model);
            // Numeric times are passed as their ToString text rather than as numbers.
            queryArgs.Add(protocolRecord.AmbientPurgeTime.ToString());
            queryArgs.Add(protocolRecord.AmbientSampleTime.ToString());
            queryArgs.Add(protocolRecord.MaskPurgeTime.ToString());

            int exerciseIndex;

            // Reads Exercise[0] through Exercise[11], so the record must hold at least dbExercises
            // exercise entries.
            for (exerciseIndex = 0; exerciseIndex < dbExercises; exerciseIndex++)
            {
                queryArgs.Add(protocolRecord.Exercise[exerciseIndex].Name);
                queryArgs.Add(protocolRecord.Exercise[exerciseIndex].MaskSampleTime.ToString());
                queryArgs.Add(protocolRecord.Exercise[exerciseIndex].Exclude);
            }

            queryArgs.Add(protocolRecord.MonthsBetweenTests.ToString());
            queryArgs.Add(protocolRecord.EndOnExerciseFFFail);
            queryArgs.Add(protocolRecord.ProtocolAlgorithm);

            // Returns whatever ExecuteNonQueryCommand reports; lastError is replaced through the
            // out argument.
            return SqlTools.ExecuteNonQueryCommand(connectionString, querySB.ToString(), queryArgs.ToArray(), out lastError);
        }

        /// <summary>
        /// Check to see if this record is in the database
        /// </summary>
        /// <param name="protocolRecord">protocol record</param>
        /// <returns>true if record exists</returns>
        public bool RecordExists(ProtocolRecord protocolRecord)
        {
            // Select just the records that correspond to this one
            SearchExpression searchParams = selectSpecificRecord(protocolRecord);
            List<ProtocolRecord> fitRecordList;
            // A failed search counts as no match, and lastError then holds the search's message.
            if (this.Search(searchParams, out fitRecordList, null) && fitRecordList.Count > 0)
            {
                // if there are matching records
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Build a query expression to select just this specific protocol record.
        /// </summary>
        /// <param name="protocolRecord">original protocol record</param>
        /// <returns>query expression</returns>
        private SearchExpression selectSpecificRecord(ProtocolRecord protocolRecord)
        {
            // Select just the records that correspond to this one
            SearchExpression temp;
            // Uses property names, not columns; the property map turns them into PROTOCOL and
            // MODEL when the SQL is built.
            temp = new SearchExpression("Name", Comparer.EqualTo, protocolRecord.Name);
            temp.Add("Model", Comparer.EqualTo, protocolRecord.Model );
            // Both terms must hold, so only rows matching name and model together are selected.
            temp.JoinOperator = SearchExpression.Joiner.And;
            return temp;
        }

        /// <summary>
        /// Builds the query through SqlTools with a null column list and the given sort order, then
        /// turns each row into a ProtocolRecord. recordList is never null, and after a failure it
        /// keeps the rows read before the error. Only InvalidOperationException and OleDbException
        /// are caught and turned into false; other exceptions leave the method.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out List<ProtocolRecord> recordList, string[] sortOrder)
        {
            recordList = new List<ProtocolRecord>();
            bool querySuccess = true;

            OleDbCommand dbCommand = null;

            try
            {
                // Build a SQL database command object based on the formatted query expression
                dbCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, "PROTOCOL", protocolPropertyToColumnMap, null, sortOrder);

                // Open the database connection
                dbCommand.Connection.Open();

                OleDbDataReader dataReader = dbCommand.ExecuteReader();
                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        ProtocolRecord record = new ProtocolRecord();
                        // Columns are read by name, so each of them must be present in the result
                        // or the reader's name indexer throws.
                        record.Name = dataReader["PROTOCOL"].ToString();
                        record.Model = dataReader["MODEL"].ToString();
                        record.AmbientPurgeTime = DbTools.ParseDbInt( dataReader["AMBPURGE"]);
                        record.AmbientSampleTime = DbTools.ParseDbInt(dataReader["AMBSAMPLE"]);
                        record.MaskPurgeTime = DbTools.ParseDbInt(dataReader["MASKPURGE"]);
                        record.EndOnExerciseFFFail = DbTools.ParseDbBool(dataReader["ENDONEXFFFAIL"]);
                        record.MonthsBetweenTests = DbTools.ParseDbInt(dataReader["PERIOD"]);
                        // ALGORITHM alone is guarded: any exception while reading or parsing it
                        // sets the algorithm to 0 and keeps the record.
                        try
                        {
                            record.ProtocolAlgorithm = DbTools.ParseDbInt(dataReader["ALGORITHM"]);
                        }
                        catch(Exception)
                        {
                            record.ProtocolAlgorithm = 0;
                        }

                        int exerciseIndex = 0;

                        // Builds the numbered column names for each slot, so index 2 reads
                        // EXERCISE3, MASKSAMP3 and EXCLUDE3.
                        for (int index = 0; index < dbExercises; index++)
                        {
                            string exerciseName = string.Format("EXERCISE{0}", index + 1);
                            string maskTime = string.Format("MASKSAMP{0}", index + 1);
                            string excludeFlag = string.Format("EXCLUDE{0}", index + 1);

                            // A slot whose name parses as null or empty is skipped, leaving that
                            // exercise entry as the new ProtocolRecord set it, while later slots
                            // are still read.
                            if (!string.IsNullOrEmpty(DbTools.ParseDbString(dataReader[exerciseName])))
                            {
                                record.Exercise[index].Name = dataReader[exerciseName].ToString();
                                record.Exercise[index].MaskSampleTime = DbTools.ParseDbInt(dataReader[maskTime]);
                                record.Exercise[index].Exclude = DbTools.ParseDbBool(dataReader[excludeFlag]);

                                exerciseIndex++;
                            }
                        }
                        recordList.Add(record);
                    }
                }
            }
            catch (InvalidOperationException ie)
            {
                lastError = ie.Message;
                querySuccess = false;
            }
            catch (OleDbException oe)
            {
                lastError = oe.Message;
                querySuccess = false;
            }
            finally
            {
                // If building the command throws, dbCommand is still null here, so Close is skipped.
                if (dbCommand != null)
                {
                    // Runs on success and on caught errors, so every opened connection is released
                    // here.
                    dbCommand.Connection.Close();
                }
            }
            return querySuccess;
        }

        /// <summary>
        /// Same query path as the list search but with an optional column list; OleDbDataAdapter
        /// fills the rows into a DataSet, whose first table's columns are then renamed to property
        /// paths, such as EXERCISE1 becoming Exercise[0].Name.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out  System.Data.DataSet dataSet, string[] columns, string[] sortOrder)
        {
            dataSet = new System.Data.DataSet();
            bool querySuccess = true;

            OleDbCommand dbCommand = null;

            try
            {
                // Build a SQL database command object based on the formatted query expression
                dbCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, "PROTOCOL", protocolPropertyToColumnMap, columns, sortOrder);

                // Open the database connection
                dbCommand.Connection.Open();

                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(dbCommand);
                // The connection was opened above, so Fill leaves it open and the finally block
                // closes it.
                dataAdapter.Fill(dataSet);
            }
            catch (InvalidOperationException ie)
            {
                lastError = ie.Message;
                querySuccess = false;
            }
            catch (OleDbException oe)
            {
                lastError = oe.Message;
                querySuccess = false;
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Connection.Close();
                }
            }

            // Runs after failures too; when the error came before Fill the DataSet has no tables
            // and this block is skipped.
            if(dataSet.Tables.Count > 0)
            {

                for (int index = 0; index < dataSet.Tables[0].Columns.Count; index++)
                {
                    string propName;
                    // Columns absent from the inverse map keep their database names.
                    if (protocolColumnToPropertyMap.TryGetValue(dataSet.Tables[0].Columns[index].ColumnName, out propName))
                    {
                        dataSet.Tables[0].Columns[index].ColumnName = propName;
                    }
                }
            }

            return querySuccess;
        }

        /// <summary>
        /// Update an existing protocol record
        /// </summary>
        /// <param name="originalRecord">record existing in the database</param>
        /// <param name="newRecord">new record to be written to the database</param>
        /// <returns>true if the update is successful</returns>
        public bool UpdateRecord(ProtocolRecord originalRecord, ProtocolRecord newRecord)
        {
            // Takes the SET part from newRecord and the WHERE part from originalRecord's name and
            // model, so a record can be renamed while the old pair finds its row.
            StringBuilder queryExpression = new StringBuilder();

            // Build an update query containing all of the values of the new record
            object[] queryParameters;
            // SqlTools passes property values through updateProtocolRecordCallback, which decides
            // the text stored for each.
            string updateQuery = SqlTools.BuildUpdateCommand(newRecord, out queryParameters, protocolPropertyToColumnMap, "PROTOCOL", new SqlTools.CustomPropertyProcessor(updateProtocolRecordCallback));

            queryExpression.AppendLine(updateQuery);

            // Build a where clause corresponding to the original record
            SearchExpression recordSearch = selectSpecificRecord(originalRecord);

            SqlWhereClause whereClause = new SqlWhereClause(recordSearch, protocolPropertyToColumnMap);

            // The where clause text comes after the update text, which is why its arguments are
            // appended after the update parameters below.
            queryExpression.AppendFormat("{0}", whereClause.WhereClause);

            // Copy the parameters for the update and the parameters for the where clause into a query parameter set
            int queryParamCount = queryParameters.Length;
            // With, say, 44 update values and the two name and model arguments, the array grows to
            // 46 and slots 44 and 45 receive the where arguments.
            Array.Resize<object>(ref queryParameters, queryParamCount + whereClause.QueryArgs.Count);

            for(int index = queryParamCount; index < queryParameters.Length; index++)
            {
                queryParameters[index] = whereClause.QueryArgs[index - queryParamCount];
            }

            // Returns the command's result; lastError is replaced through the out argument.
            return SqlTools.ExecuteNonQueryCommand(connectionString, queryExpression.ToString(), queryParameters, out lastError);
        }

        /// <summary>
        /// This callback is called when a property of the new record is encountered.
        /// </summary>
        /// <param name="propertyName">Name of the property being processed</param>
        /// <param name="value">The value from the record. For exclude we need to switch between string and bool.</param>
        /// <returns>text to be stored for the value</returns>
        private string updateProtocolRecordCallback(string propertyName, object value)
        {
            // Turns a bool Exclude value into stored text, true as X and false as an empty string;
            // every other property, and a non-bool Exclude, goes to
            // SqlTools.DefaultPropertyProcessor.
            string comparerText = string.Empty;

            // Compares against the bare name Exclude, not a path such as Exercise[0].Exclude.
            if (propertyName == "Exclude" && value.GetType() == typeof(bool))
            {
                comparerText = (bool)value ? "X" : "";
            }
            else
            {
                comparerText = SqlTools.DefaultPropertyProcessor(propertyName, value);
            }

            return comparerText;
        }

        /// <summary>
        /// Delete a specific protocol record
        /// </summary>
        /// <param name="protocolRecord">protocol record to be deleted</param>
        /// <returns>true if successful in deleting the record</returns>
        public bool DeleteRecord(ProtocolRecord protocolRecord)
        {
            // Deletes every row matching the record's name and model; the where arguments from
            // SqlWhereClause fill the clause's placeholders.
            StringBuilder queryBuilder = new StringBuilder();

            queryBuilder.Append("DELETE FROM Protocol ");
            SearchExpression selectedRecord = selectSpecificRecord(protocolRecord);
            SqlWhereClause deleteRecord = new SqlWhereClause(selectedRecord, protocolPropertyToColumnMap);
            queryBuilder.AppendLine(deleteRecord.WhereClause);

            return SqlTools.ExecuteNonQueryCommand(connectionString, queryBuilder.ToString(), deleteRecord.QueryArgs.ToArray(), out lastError);
        }

        /// <summary>
        /// Delete records that match the specified search expression.
        /// </summary>
        /// <param name="searchExpression">Expression specifying the records to delete</param>
        /// <returns>true if successful in deleting records</returns>
        public bool DeleteRecords(SearchExpression searchExpression)
        {
            // The WHERE text SqlWhereClause builds from the expression is appended unchanged, and
            // its arguments are bound in order.
            SqlWhereClause filter = new SqlWhereClause(searchExpression,protocolPropertyToColumnMap);
            string deleteRecords = string.Format("DELETE FROM Protocol {0}", filter.WhereClause);
            return SqlTools.ExecuteNonQueryCommand(connectionString, deleteRecords, filter.QueryArgs.ToArray(), out lastError);
        }

        /// <summary>
        /// Determine the number of protocol records in the database
        /// </summary>
        public int RecordCount
        {
            get
            {
                // Stays 0 when the query fails, with lastError set, so a zero count from an empty
                // table looks the same unless lastError is checked.
                int returnValue = 0;
                string sqlQueryString = "SELECT COUNT(*) FROM PROTOCOL";

                // A fresh connection is opened for each read of the property and closed in the
                // finally block.
                OleDbConnection dbConnection = new OleDbConnection(connectionString);
                try
                {
                    dbConnection.Open();
                    OleDbCommand sqlCommand = new OleDbCommand(sqlQueryString, dbConnection);
                    returnValue = (int)sqlCommand.ExecuteScalar();
                }
                catch (InvalidOperationException ie)
                {
                    lastError = ie.Message;
                }
                catch (OleDbException oleDbError)
                {
                    lastError = oleDbError.Message;
                }
                finally
                {
                    dbConnection.Close();
                }
                return returnValue;
            }
        }

        public string[] GetProtocolNameList()
        {
            // Passes the column name first and the table name second, so this reads distinct
            // values of the PROTOCOL column of the PROTOCOL table.
            return SqlTools.GetDistinctValuesFromTableColumn(connectionString, "PROTOCOL", "PROTOCOL", out lastError);
        }

        public string[] GetProtocolModelList()
        {
            // Same call as the name list, reading distinct values of the MODEL column instead.
            return SqlTools.GetDistinctValuesFromTableColumn(connectionString, "MODEL", "PROTOCOL", out lastError);
        }
    }
}
