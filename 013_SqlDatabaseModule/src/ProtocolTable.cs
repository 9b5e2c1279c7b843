using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using FitTestData;

namespace SqlDatabaseModule
{
    internal class ProtocolTable
    {
        /// <summary>
        /// This count must match the twelve exercise groups in protocolPropertyToColumnMap and the
        /// twelve column and placeholder groups in the INSERT statement. Changing one without the
        /// others misaligns columns and parameters.
        /// </summary>
        private const int dbExercises = 12;
        // The connection string is used for accessing the database
        private string connectionString;

        // Table name is used for accessing the specific table in the database
        private string tableName;

        // Keep track of last database error
        private string lastError = string.Empty;

        // Dictionary of protocol property names and the table column name
        private Dictionary<string, string> protocolPropertyToColumnMap = new Dictionary<string, string>()
            {
                {"Name", "PROTOCOLNAME"},
                {"Model", "MODEL"},
                {"AmbientPurgeTime", "AMBIENTPURGE"},
                {"AmbientSampleTime", "AMBIENTSAMPLE"},
                {"MaskPurgeTime", "MASKPURGE"},

                {"Exercise[0].Name", "EXERCISE1"},
                {"Exercise[0].MaskSampleTime", "MASKSAMPLE1"},
                {"Exercise[0].Exclude", "EXCLUDE1"},

                {"Exercise[1].Name", "EXERCISE2"},
                {"Exercise[1].MaskSampleTime", "MASKSAMPLE2"},
                {"Exercise[1].Exclude", "EXCLUDE2"},

                {"Exercise[2].Name", "EXERCISE3"},
                {"Exercise[2].MaskSampleTime", "MASKSAMPLE3"},
                {"Exercise[2].Exclude", "EXCLUDE3"},

                {"Exercise[3].Name", "EXERCISE4"},
                {"Exercise[3].MaskSampleTime", "MASKSAMPLE4"},
                {"Exercise[3].Exclude", "EXCLUDE4"},

                {"Exercise[4].Name", "EXERCISE5"},
                {"Exercise[4].MaskSampleTime", "MASKSAMPLE5"},
                {"Exercise[4].Exclude", "EXCLUDE5"},

                {"Exercise[5].Name", "EXERCISE6"},
                {"Exercise[5].MaskSampleTime", "MASKSAMPLE6"},
                {"Exercise[5].Exclude", "EXCLUDE6"},

                {"Exercise[6].Name", "EXERCISE7"},
                {"Exercise[6].MaskSampleTime", "MASKSAMPLE7"},
                {"Exercise[6].Exclude", "EXCLUDE7"},

                {"Exercise[7].Name", "EXERCISE8"},
                {"Exercise[7].MaskSampleTime", "MASKSAMPLE8"},
                {"Exercise[7].Exclude", "EXCLUDE8"},

                {"Exercise[8].Name", "EXERCISE9"},
                {"Exercise[8].MaskSampleTime", "MASKSAMPLE9"},
                {"Exercise[8].Exclude", "EXCLUDE9"},

                {"Exercise[9].Name", "EXERCISE10"},
                {"Exercise[9].MaskSampleTime", "MASKSAMPLE10"},
                {"Exercise[9].Exclude", "EXCLUDE10"},

                {"Exercise[10].Name", "EXERCISE11"},
                {"Exercise[10].MaskSampleTime", "MASKSAMPLE11"},
                {"Exercise[10].Exclude", "EXCLUDE11"},

                {"Exercise[11].Name", "EXERCISE12"},
                {"Exercise[11].MaskSampleTime", "MASKSAMPLE12"},
                {"Exercise[11].Exclude", "EXCLUDE12"},

                {"MonthsBetweenTests", "PERIOD"},

                {"EndOnExerciseFFFail", "ENDONEXFFFAIL"},

                {"ProtocolAlgorithm", "ALGORITHM"},

            };

        // Create a revese dictionary of the protocol map that can be used to map
        // column names to properties
        private readonly Dictionary<string, string> protocolColumnToPropertyMap;

        /// <summary>
        /// Create a protocol table object
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="tableName"></param>
        public ProtocolTable(string connectionString, string tableName)
        {
            // The connection string and table name are kept as given. Connections are opened per
            // call and closed again in each method's finally block.
            this.connectionString = connectionString;
            this.tableName = tableName;

            // The reverse map needs each column name to appear only once in
            // protocolPropertyToColumnMap. Dictionary.Add throws on a duplicate key, so a repeated
            // column would make the constructor fail.
            protocolColumnToPropertyMap = new Dictionary<string, string>();
            foreach (var kvp in protocolPropertyToColumnMap)
            {
                protocolColumnToPropertyMap.Add(kvp.Value, kvp.Key);
            }
        }

        /// <summary>
        /// Gets/sets the last error message that was created when processing the database
        /// </summary>
        public string LastError
        {
            get { return lastError; }
            // Writers of lastError include the field assignments and the out/ref arguments passed
            // to SqlTools, so a later call overwrites the message left by an earlier one.
            set { lastError = value; }
        }

        /// <summary>
        /// Adds a new protocol records to the database
        /// </summary>
        /// <param name="protocolRecord"></param>
        /// <returns></returns>
        public bool AddNewRecord(ProtocolRecord protocolRecord)
        {
            int identity;
            return this.AddNewRecord(protocolRecord, out identity);
        }

        /// <summary>
        /// Adds a new protocol records to the database
        /// </summary>
        /// <param name="protocolRecord"></param>
        /// <returns></returns>
        internal bool AddNewRecord(ProtocolRecord protocolRecord, out int identity)
        {
            bool returnStatus = true;
            // The identity stays -1 on every failure path, so callers can test it as well as the
            // return value.
            identity = -1;
            // The sqlStatement is used to both completely build and parameterized
            // insert SQL statement.  The SQL statement will be different if the table's
            // identity column is being updated, or it is based on an identity column.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append("INSERT INTO ");
            sqlStatement.Append(tableName);
            sqlStatement.Append(" ( ");

            // List the colums that will be entered with this INSERT statement
            sqlStatement.Append("PROTOCOLNAME, MODEL, AMBIENTPURGE, AMBIENTSAMPLE, MASKPURGE, ");
            sqlStatement.Append("EXERCISE1, MASKSAMPLE1, EXCLUDE1, ");
            sqlStatement.Append("EXERCISE2, MASKSAMPLE2, EXCLUDE2, ");
            sqlStatement.Append("EXERCISE3, MASKSAMPLE3, EXCLUDE3, ");
            sqlStatement.Append("EXERCISE4, MASKSAMPLE4, EXCLUDE4, ");
            sqlStatement.Append("EXERCISE5, MASKSAMPLE5, EXCLUDE5, ");
            sqlStatement.Append("EXERCISE6, MASKSAMPLE6, EXCLUDE6, ");
            sqlStatement.Append("EXERCISE7, MASKSAMPLE7, EXCLUDE7, ");
            sqlStatement.Append("EXERCISE8, MASKSAMPLE8, EXCLUDE8, ");
            sqlStatement.Append("EXERCISE9, MASKSAMPLE9, EXCLUDE9, ");
            sqlStatement.Append("EXERCISE10, MASKSAMPLE10, EXCLUDE10, ");
            sqlStatement.Append("EXERCISE11, MASKSAMPLE11, EXCLUDE11, ");
            sqlStatement.Append("EXERCISE12, MASKSAMPLE12, EXCLUDE12, ");
            sqlStatement.Append("PERIOD, ENDONEXFFFAIL, ALGORITHM");
            sqlStatement.AppendLine(")");
            sqlStatement.Append("VALUES ( ");

            // Use parameterized SQL query
            sqlStatement.Append("?, ?, ?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?, ");
            sqlStatement.Append("?, ?, ?");
            sqlStatement.AppendLine(")");

            // Add the parameters used to fill in the values
            List<object> sqlArgs = new List<object>();

            sqlArgs.Add(protocolRecord.Name);
            sqlArgs.Add(protocolRecord.Model);
            // Timing values are passed as strings, so the database converts them to the column
            // type. A value that does not convert raises an OleDbException, which is caught below.
            sqlArgs.Add(protocolRecord.AmbientPurgeTime.ToString());
            sqlArgs.Add(protocolRecord.AmbientSampleTime.ToString());
            sqlArgs.Add(protocolRecord.MaskPurgeTime.ToString());

            // This loop reads Exercise[0] through Exercise[11], so the record must hold at least
            // twelve exercises or an index exception is thrown. Unused slots are still sent, which
            // keeps the 44 placeholders filled.
            for (int i = 0; i < dbExercises; i ++)
            {
                sqlArgs.Add(protocolRecord.Exercise[i].Name);
                sqlArgs.Add(protocolRecord.Exercise[i].MaskSampleTime.ToString());
                sqlArgs.Add(protocolRecord.Exercise[i].Exclude);

            }

            sqlArgs.Add(protocolRecord.MonthsBetweenTests.ToString());
            sqlArgs.Add(protocolRecord.EndOnExerciseFFFail);

            sqlArgs.Add(protocolRecord.ProtocolAlgorithm);

            

            // Add SQL for retrieving the identity we just generated, using this record's
            // identity column
            sqlStatement.Append("; SELECT SCOPE_IDENTITY()");

            // Reset our last error message
            LastError = string.Empty;

            // Use Ole Db connection
            OleDbConnection connection = new OleDbConnection();
            connection.ConnectionString = connectionString;
            try
            {
                connection.Open();

                // We need to use the ExecuteScalar method so we can get back the
                // identify that we generated. 
                OleDbCommand cmd = new OleDbCommand(sqlStatement.ToString(), connection);

                if (sqlArgs != null)
                {
                    // For some reason we have to create a parameterized query using the ? as
                    // the parameter.  So we do not use the parameter name in our string. 
                    foreach (object arg in sqlArgs)
                    {
                        // OleDb binds ? placeholders by position and ignores parameter names. The
                        // order of sqlArgs must therefore follow the column list exactly: five
                        // header values, three per exercise (1..12), then PERIOD, ENDONEXFFFAIL
                        // and ALGORITHM. That is 5 + 36 + 3 = 44 values.
                        cmd.Parameters.AddWithValue(string.Empty, arg);
                    }
                }

                // Get the identity that was created with this insert
                object identityObject = cmd.ExecuteScalar();
                // SCOPE_IDENTITY() returns NULL when the insert produced no identity in this
                // scope. That case is reported as failure with identity left at -1.
                if (identityObject == DBNull.Value)
                {
                    returnStatus = false;
                    identity = -1;
                }
                else
                {
                    // SCOPE_IDENTITY() comes back as a numeric (decimal) value, so Convert.ToInt32
                    // is used instead of a direct cast.
                    identity = Convert.ToInt32(identityObject);
                }
            }
            catch (InvalidOperationException ex)
            {
                LastError = ex.Message;
                returnStatus = false;
            }
            catch (OleDbException ex)
            {
                LastError = ex.Message;
                returnStatus = false;
            }
            finally
            {
                connection.Close();
            }

            return returnStatus;
        }

        /// <summary>
        /// Checks to see if this record already exists in the database.
        /// </summary>
        /// <remarks>
        /// This method uses the protocol name and model to check for a unique record 
        /// entry.
        /// </remarks>
        /// <param name="protocolRecord"></param>
        /// <returns></returns>
        public bool RecordExists(ProtocolRecord protocolRecord)
        {
            SearchExpression searchExpression = this.selectSpecificRecord(protocolRecord);
            List<ProtocolRecord> recordList;

            // This is true only when the query succeeded and at least one row shares the record's
            // name and model. A query error reads as "does not exist".
            return (this.Search(searchExpression, out recordList, null) && (recordList.Count > 0));
        }


        private SearchExpression selectSpecificRecord(ProtocolRecord protocolRecord)
        {
            // Name plus Model is the key used to find, update and delete a single protocol. Two
            // rows with the same pair are all affected together.
            SearchExpression searchExpression = new SearchExpression("Name", SearchCriteria.Comparer.EqualTo, protocolRecord.Name);
            searchExpression.Add("Model", SearchCriteria.Comparer.EqualTo, protocolRecord.Model);

            searchExpression.JoinOperator = SearchExpression.Joiner.And;

            return searchExpression;
        }

        internal int getFTProtocolID(ProtocolRecord protocolRecord)
        {
            int intFTProtocolId = -1;
            SearchExpression searchExpression = this.selectSpecificRecord(protocolRecord);
            List<ProtocolRecordExt> recordList;

            // Search returns false on a database error, and then the count is not used. Both an
            // error and no match give -1.
            bool results = (this.Search(searchExpression, out recordList, null) && (recordList.Count > 0));

            if (results)
            {
                foreach (ProtocolRecordExt item in recordList)
                {
                    // When several rows match name and model, the last one that IsEqualTo the
                    // record wins. The result is -1 when none match fully.
                    if (item.IsEqualTo(protocolRecord)) intFTProtocolId = item.Id;

                }
            }
            return intFTProtocolId;
        }

        /// <summary>
        /// Search the protocol table based on a simple search expression
        /// </summary>
        /// <param name="searchExpression">The search expression used when retrieving records.</param>
        /// <param name="recordList">This is the output set of values matching the search expression.</param>
        /// <param name="sortOrder">This is the string representation of the proptery names to sort out the record 
        /// set when it is returned</param>
        /// <returns>If the query did not have any problems, this method returns true.  If the 
        /// query resulted in an error, this method returns false.</returns>
        public bool Search(SearchExpression searchExpression, out List<ProtocolRecord> recordList, string[] sortOrder)
        {
            List<ProtocolRecordExt> protocolRecordExt;

            bool results = Search(searchExpression, out protocolRecordExt, sortOrder);

            recordList = new List<ProtocolRecord>();

            foreach (ProtocolRecordExt item in protocolRecordExt)
            {
                // Each extended record is upcast, so the same objects are returned without their
                // Id being visible through the ProtocolRecord type.
                recordList.Add((ProtocolRecord)item);
            }
            return results;
        }

        /// <summary>
        /// Search the protocol table based on a simple search expression
        /// </summary>
        /// <param name="searchExpression">The search expression used when retrieving records.</param>
        /// <param name="recordList">This is the output set of values matching the search expression.</param>
        /// <param name="sortOrder"></param>
        /// <returns>If the query did not have any problems, this method returns true.  If the 
        /// query resulted in an error, this method returns false.</returns>
        private bool Search(SearchExpression searchExpression, 
                                        out List<ProtocolRecordExt> recordList, 
                                        string[] sortOrder)
        {
            recordList = new List<ProtocolRecordExt>();

            bool returnStatus = true;
            OleDbCommand cmd = null;
            try
            {
                cmd = SqlTools.CreateSearchQueryCommand(connectionString,
                                                        searchExpression, 
                                                        tableName,
                                                        protocolPropertyToColumnMap,
                                                        null, sortOrder);
                cmd.Connection.Open();
                OleDbDataReader reader = cmd.ExecuteReader();

                // When there are no matching rows, the list stays empty and the method still
                // returns true. An empty result is not treated as an error.
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        ProtocolRecordExt protocolRecord = new ProtocolRecordExt();      

                        // NOTE: Column names can be a property entry or
                        // the column name in the database.  The property entry
                        // should be used and is more robust.
                        protocolRecord.Name = reader["PROTOCOLNAME"].ToString();
                        protocolRecord.Model = reader["MODEL"].ToString();
                        protocolRecord.AmbientPurgeTime = DbTools.ParseDbInt(reader["AMBIENTPURGE"]);
                        protocolRecord.AmbientSampleTime = DbTools.ParseDbInt(reader["AMBIENTSAMPLE"]);
                        protocolRecord.MaskPurgeTime = DbTools.ParseDbInt(reader["MASKPURGE"]);

                        protocolRecord.EndOnExerciseFFFail = DbTools.ParseDbBool(reader["ENDONEXFFFAIL"]);
                        protocolRecord.MonthsBetweenTests = DbTools.ParseDbInt(reader["PERIOD"]);
                        try
                        {
                            // Reading a column that is absent from the result throws. Defaulting
                            // to 0 lets tables without an ALGORITHM column still load.
                            protocolRecord.ProtocolAlgorithm = DbTools.ParseDbInt(reader["ALGORITHM"]);
                        }
                        catch (Exception)
                        {
                            protocolRecord.ProtocolAlgorithm = 0;
                        }

                        // Loop through our exercises
                        int exNumber = 0;
                        
                        for (int i = 0; i < dbExercises; i ++)
                        {
                            string exName = string.Format("EXERCISE{0}", i + 1);
                            string exMaskSampleTime = string.Format("MASKSAMPLE{0}", i + 1);
                            string exExclude = string.Format("EXCLUDE{0}", i + 1);

                            // Slots with an empty or null exercise name are skipped and keep their
                            // default values. Exercises are not compacted, so a gap at EXERCISE3
                            // leaves Exercise[2] at defaults while Exercise[3] is still filled
                            // from EXERCISE4.
                            if (!string.IsNullOrEmpty(DbTools.ParseDbString(reader[exName])))
                            {
                                protocolRecord.Exercise[i].Name = reader[exName].ToString();
                                protocolRecord.Exercise[i].MaskSampleTime = DbTools.ParseDbInt(reader[exMaskSampleTime]);
                                protocolRecord.Exercise[i].Exclude = DbTools.ParseDbBool(reader[exExclude]);

                                exNumber ++;;
                            }
                        }

                        // Get our ID 
                        protocolRecord.Id = DbTools.ParseDbInt(reader["PROTOCOLID"]);

                        // Add our record object into our record list
                        recordList.Add(protocolRecord);
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                lastError = ex.Message;
                returnStatus = false;
            }
            catch (OleDbException ex)
            {
                lastError = ex.Message;
                returnStatus = false;
            }
            finally
            {
                cmd.Connection.Close();
            }

            return returnStatus;
        }

        /// <summary>
        /// Search the table based on a simple search expression and return the resutls
        /// in a dataset.
        /// </summary>
        /// <param name="searchExpression">The search expression used when retrieving records.</param>
        /// <param name="dataSet">This is the output set of values matching the search expression in a dataset object.</param>
        public bool Search(SearchExpression searchExpression, 
                            out DataSet dataSet)
        {
            return this.Search(searchExpression, out dataSet, null, null);
        }

        /// <summary>
        /// Search the table based on a simple search expression and return the resutls
        /// in a dataset.
        /// </summary>
        /// <param name="searchExpression">The search expression used when retrieving records.</param>
        /// <param name="dataSet">This is the output set of values matching the search expression in a dataset object.</param>
        /// <param name="columns">The dataset property names or column names that will be returned in the output dataset.</param>
        public bool Search(SearchExpression searchExpression, 
                                        out DataSet dataSet, 
                                        string[] columns,
                                        string[] sortOrder)
        {
            dataSet = new DataSet();

            bool returnStatus = true;
            OleDbCommand cmd = null;
            try
            {
                // This overload names the PROTOCOL table directly instead of using the tableName
                // given to the constructor.
                cmd = SqlTools.CreateSearchQueryCommand(connectionString,
                                                        searchExpression, 
                                                        "PROTOCOL",
                                                        protocolPropertyToColumnMap, 
                                                        columns,
                                                        sortOrder);
                cmd.Connection.Open();
                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                adapter.Fill(dataSet);
            }
            catch (InvalidOperationException ex)
            {
                lastError = ex.Message;
                returnStatus = false;
            }
            catch (OleDbException ex)
            {
                lastError = ex.Message;
                returnStatus = false;
            }
            finally
            {
                cmd.Connection.Close();
            }

            // Change the column names to the property names
            if (dataSet.Tables.Count > 0)
            {
                // Result columns are renamed back to property names, so callers see names like
                // "AmbientPurgeTime". Columns missing from the map, such as PROTOCOLID, keep their
                // database names.
                for (int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
                {
                    string propertyName;
                    if (protocolColumnToPropertyMap.TryGetValue(dataSet.Tables[0].Columns[i].ColumnName, out propertyName))
                    {
                        dataSet.Tables[0].Columns[i].ColumnName = propertyName;
                    }
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Updates the record associated with the record calling this method.
        /// </summary>
        /// <param name="record"></param>
        public bool UpdateRecord(ProtocolRecord originalRecord, ProtocolRecord newRecord)
        {
            // Create our update SQL from the new record's values.
            StringBuilder sqlCommand = new StringBuilder();
            List<object> sqlArgs = null;
            // The SET arguments come first in sqlArgs, and the WHERE arguments are appended after
            // them. That order matches the placeholder order in the final statement, because OleDb
            // parameters are positional.
            string strUpdate = this.CreateRecordUpdateSql(originalRecord, newRecord, out sqlArgs, tableName);
            sqlCommand.AppendLine(strUpdate);

            // Add in the WHERE clause to control which records are updated.
            // First create a search expression for all our properties
            SearchExpression searchExpression = selectSpecificRecord(originalRecord);

            // Get the Sql where clause builder and collect the query args
            SqlWhereClause whereBuilder = new SqlWhereClause(searchExpression, protocolPropertyToColumnMap);

            // The WHERE clause text is appended straight after the UPDATE text, so it carries its
            // own leading keyword and spacing.
            sqlCommand.AppendFormat("{0}", whereBuilder.WhereClause);

            // Combine the update args and query args
            sqlArgs.AddRange(whereBuilder.QueryArgs);

            // Execute the query
            return SqlTools.ExecuteNonQueryCommand(connectionString, sqlCommand.ToString(), sqlArgs.ToArray(), out lastError);
        }

        /// <summary>
        /// Create the protocol record update SQL.  This method is public so that it can be 
        /// called for unit testing.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public string CreateRecordUpdateSql(ProtocolRecord originalRecord, ProtocolRecord newRecord, out List<object> sqlArgs, string TableName)
        {
            // Get a list of the protocol property names and Table Column names
            Dictionary<string, string> propertyCollection = this.protocolPropertyToColumnMap;

            // Build the SQL UPDATE statement
            object[] objectArray;
            // Each property named in the map is read from newRecord, and its value is run through
            // updateProtocolRecordCallback before it becomes a parameter.
            string sql = SqlTools.BuildUpdateCommand(newRecord, out objectArray, propertyCollection, TableName,
                new SqlTools.CustomPropertyProcessor(this.updateProtocolRecordCallback));
            sqlArgs = new List<object>();
            sqlArgs.AddRange(objectArray);

            return sql;
        }

        // Callback for converting the attribute objects. 
        private string updateProtocolRecordCallback(string propertyName, object value)
        {
            string updateValue = string.Empty;

            // Every value is converted to its string form, matching how AddNewRecord passes
            // numeric values. A null value here throws.
            updateValue = value.ToString();
            return updateValue;
        }

        /// <summary>
        /// Deletes the specific protocol record matching the record's name and model
        /// </summary>
        public bool DeleteRecord(ProtocolRecord protocolRecord)
        {
            const string kDeleteSql = "DELETE FROM Protocol ";

            StringBuilder sqlCommand = new StringBuilder();

            sqlCommand.Append(kDeleteSql);

            // Only rows whose name and model equal this record's are deleted. Other fields are not
            // compared.
            SearchExpression searchExpression = selectSpecificRecord(protocolRecord);

            // Get the Sql where clause builder and collect the query args
            SqlWhereClause whereBuilder = new SqlWhereClause(searchExpression, protocolPropertyToColumnMap);

            sqlCommand.AppendLine(whereBuilder.WhereClause);

            return SqlTools.ExecuteNonQueryCommand(connectionString, sqlCommand.ToString(), whereBuilder.QueryArgs.ToArray(), out lastError);
        }

        /// <summary>
        /// Deletes a set of records based upon the matching search expression.
        /// </summary>
        /// <param name="searchExpression"></param>
        public bool DeleteRecords(SearchExpression searchExpression)
        {
            const string kDeleteSql = "DELETE FROM Protocol {0}";

            // Maintain our column name to property names

            SqlWhereClause whereBuilder = new SqlWhereClause(searchExpression, protocolPropertyToColumnMap);

            // A search expression that yields an empty WHERE clause would leave a bare DELETE
            // covering the whole table.
            string strCmd = string.Format(kDeleteSql, whereBuilder.WhereClause);

            return SqlTools.ExecuteNonQueryCommand(connectionString, strCmd, whereBuilder.QueryArgs.ToArray(), out lastError);
        }

        /// <summary>
        /// Returns the protocol table record count.
        /// </summary>
        public int RecordCount
        {
            get
            {
                int returnValue = 0;

                const string kCommand = "SELECT COUNT(*) FROM PROTOCOL";

                OleDbConnection connection = new OleDbConnection(connectionString);
                try
                {
                    connection.Open();

                    OleDbCommand cmd = new OleDbCommand(kCommand, connection);
                    // COUNT(*) comes back as an int, so a direct cast is used. On a database error
                    // the property returns 0 and records the message in lastError.
                    returnValue = (int)cmd.ExecuteScalar();
                }
                catch (InvalidOperationException ex)
                {
                    lastError = ex.Message;
                }
                catch (OleDbException ex)
                {
                    lastError = ex.Message;
                }
                finally
                {
                    connection.Close();
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Get all the unique fit test protocol names in the database
        /// </summary>
        /// <returns></returns>
        public string[] GetProtocolNameList()
        {
            // The distinct values come back as strings. Any error message is written into
            // lastError through the ref argument.
            return SqlTools.GetDistinctValuesFromTableColumn(connectionString, "PROTOCOL", "PROTOCOL", out lastError);
        }

        /// <summary>
        /// Get all the unique protocol model names in the database
        /// </summary>
        /// <returns></returns>
        public string[] GetProtocolModelList()
        {
            // Models are listed across all protocols, not per protocol name.
            return SqlTools.GetDistinctValuesFromTableColumn(connectionString, "MODEL", "PROTOCOL", out lastError);
        }        
    }
}
