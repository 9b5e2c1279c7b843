/*
 * Stores, finds and deletes daily check records in the "Daily" table over OLE DB. A two-way map
 * between record property names and column names drives the insert, update, search and delete
 * commands: callers describe rows by property name, SqlTools and SqlWhereClause turn that into
 * parameterized SQL, and DataSet results are renamed back to property names. A record is
 * identified by its serial number together with its test time, and AddNewRecord checks that pair
 * through RecordExists, which runs the typed Search. Methods signal failure by returning false and
 * leaving a message in LastError, which is kept separately for each managed thread id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Threading;
using FitTestData;

namespace SqlDatabaseModule
{
    internal class DailyCheckTable
    {
        /// <summary>
        /// Each call opens its own connection from this string and closes it before returning.
        /// </summary>
        private string connectionString;
        private string tableName = "Daily";

        /// <summary>
        /// Error messages keyed by managed thread id; an entry stays until the same thread sets
        /// another message.
        /// </summary>
        private Dictionary<int, string> lastError = new Dictionary<int, string>();

        /// <summary>
        /// Property names, as used in SearchExpression terms such as "SN" and "TestDateTime",
        /// mapped to column names. Values must be distinct, because the constructor inverts this
        /// map.
        /// </summary>
        private readonly Dictionary<string, string> dailyCheckPropertyToColumnMap =
            new Dictionary<string, string>
                {
                    {"SN", "SERIALNO"},
                    {"TestDateTime", "TESTDATE"},
                    {"MinParticleResult", "PARTICLE"},
                    {"ZeroCountResult", "ZERO"},
                    {"MaxFFResult", "MAXFF"},
                    {"ClassifierResult", "CLASSRATIO"},
                    {"Ambient", "AMBIENT"},
                    {"Sample", "SAMPLE"},
                    {"N95Enabled", "N95ENABLE"}
                };

        /// <summary>
        /// Column name to property name; the DataSet search uses it to rename result columns and to
        /// drop columns that no property claims.
        /// </summary>
        private readonly Dictionary<string, string> dailyCheckColumnToPropertyMap;

        public DailyCheckTable(string connectionString)
        {
            this.connectionString = connectionString;

            dailyCheckColumnToPropertyMap = new Dictionary<string, string>();
            // Dictionary.Add throws on a repeated key, so two properties mapped to one column
            // would make the constructor fail.
            foreach (var pair in dailyCheckPropertyToColumnMap)
            {
                dailyCheckColumnToPropertyMap.Add(pair.Value, pair.Key);
            }
        }

        public string LastError
        {
            // A thread that never stored a message reads an empty string, not null.
            get
            {
                string lastErrorValue;
                if (lastError.TryGetValue(Thread.CurrentThread.ManagedThreadId, out lastErrorValue))
                {
                    return lastErrorValue;
                }
                else
                {
                    return String.Empty;
                }
            }
            set
            {
                // Replaces this thread's message or adds a first entry for it; other threads'
                // messages are left untouched.
                int managedThreadId = Thread.CurrentThread.ManagedThreadId;
                string getValue;
                if (lastError.TryGetValue(managedThreadId, out getValue))
                {
                    lastError[managedThreadId] = value;
                }
                else
                {
                    lastError.Add(managedThreadId, value);
                }
            }
        }

        /// <summary>
        /// Returns false without writing anything when a row with the same SN and TestDateTime is
        /// found. Otherwise it builds an INSERT with positional "?" placeholders and reports any
        /// execution failure through LastError.
        /// </summary>
        public bool AddNewRecord(DailyCheckRecord dailyCheckRecord)
        {
            // Do not allow duplicate entries.
            if (RecordExists(dailyCheckRecord))
            {
                LastError = "Duplicate entry not allowed";
                return false;
            }

            // The query we are going to execute.
            StringBuilder newCommand = new StringBuilder();
            newCommand.Append("INSERT INTO ");
            newCommand.AppendFormat("[{0}] ", tableName);
            // OLE DB binds "?" parameters by position, so this column order must match the
            // queryArgs order below, N95ENABLE being seventh in both.
            newCommand.AppendFormat(" ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8})",
                                 dailyCheckPropertyToColumnMap["SN"],
                                 dailyCheckPropertyToColumnMap["TestDateTime"],
                                 dailyCheckPropertyToColumnMap["MinParticleResult"],
                                 dailyCheckPropertyToColumnMap["ZeroCountResult"],
                                 dailyCheckPropertyToColumnMap["MaxFFResult"],
                                 dailyCheckPropertyToColumnMap["ClassifierResult"],
                                 dailyCheckPropertyToColumnMap["N95Enabled"],
                                 dailyCheckPropertyToColumnMap["Ambient"],
                                 dailyCheckPropertyToColumnMap["Sample"]);
            newCommand.Append(" VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)");

            // With N95 enabled, a MaxFF above 200 is stored as the text "200+". For example, 350
            // becomes "200+" while 150 stays "150". With N95 off, 350 is stored as "350". Search
            // reads "200+" back as 201.
            string maxFF = dailyCheckRecord.N95Enabled
                               ? dailyCheckRecord.MaxFFResult > 200
                                     ? "200+"
                                     : dailyCheckRecord.MaxFFResult.ToString()
                               : dailyCheckRecord.MaxFFResult.ToString();;
            // Numbers are sent as formatted text using the current culture. A zero count of 3
            // gives "3" with "0.#", an ambient of 1234 gives "1234.0" with "0.0#", and a
            // classifier of 0.12345 gives "0.123" with "0.0##". The N95 flag stays a bool.
            object[] queryArgs = new object[]
                                 {
                                     dailyCheckRecord.SN,
                                     dailyCheckRecord.TestDateTime,
                                     dailyCheckRecord.MinParticleResult.ToString(),
                                     ((float)dailyCheckRecord.ZeroCountResult).ToString("0.#"),
                                     maxFF,
                                     dailyCheckRecord.ClassifierResult.ToString("0.0##"),
                                     dailyCheckRecord.N95Enabled,
                                     ((float)dailyCheckRecord.Ambient).ToString("0.0#"),
                                     ((float)dailyCheckRecord.Sample).ToString("0.0#")
                                 };

            string msg;
            if (!SqlTools.ExecuteNonQueryCommand(connectionString, newCommand.ToString(), queryArgs, out msg))
            {
                // The helper reports failure through its out message, which becomes this thread's
                // LastError.
                LastError = msg;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The SET part and its values come from newRecord. The WHERE part matches the original
        /// record's SN and TestDateTime, so the key fields themselves can be changed by the update.
        /// </summary>
        public bool UpdateRecord(DailyCheckRecord originalRecord, DailyCheckRecord newRecord)
        {
            StringBuilder updateCommand = new StringBuilder();

            var updateStatement = SqlTools.BuildUpdateCommand(newRecord, out var queryArgsBase, dailyCheckPropertyToColumnMap, tableName, null);
            updateCommand.AppendLine(updateStatement);
            updateCommand.AppendFormat("WHERE {0} = ? AND {1} = ?",
                                       dailyCheckPropertyToColumnMap["SN"],
                                       dailyCheckPropertyToColumnMap["TestDateTime"]);

            // The WHERE values have to follow the SET values in the argument array, because
            // placeholders are bound in order: first SN, then TestDateTime.
            var len = queryArgsBase.Length;
            Array.Resize(ref queryArgsBase, len + 3);
            queryArgsBase[len++] = originalRecord.SN;
            queryArgsBase[len++] = originalRecord.TestDateTime;

            // LastError takes whatever message the helper returns, on success as well as on
            // failure.
            bool retVal = SqlTools.ExecuteNonQueryCommand(connectionString, updateCommand.ToString(), queryArgsBase, out var errorJunk);
            LastError = errorJunk;
            return retVal;
        }

        public bool RecordExists(DailyCheckRecord dailyCheckRecord)
        {
            // The test time is compared as text in SqlTools.SqlDateTimeFormat, not as a DateTime
            // value.
            SearchExpression searchExpression = new SearchExpression("SN", SearchCriteria.Comparer.EqualTo, dailyCheckRecord.SN);
            searchExpression.Add("TestDateTime", SearchCriteria.Comparer.EqualTo,
                                 dailyCheckRecord.TestDateTime.ToString(SqlTools.SqlDateTimeFormat));

            // A failed search also yields false, so AddNewRecord would go on to attempt the insert
            // in that case.
            return Search(searchExpression, out List<DailyCheckRecord> recordList, null) && recordList.Count > 0;
        }

        /// <summary>
        /// Fills recordList with one DailyCheckRecord per matching row. On an
        /// InvalidOperationException or OleDbException it returns false with the rows read so far
        /// and sets LastError. recordList is never null.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out List<DailyCheckRecord> recordList, string[] sortOrder)
        {
            recordList = new List<DailyCheckRecord>();

            bool success = true;

            OleDbCommand queryCommand = null;
            try
            {
                // The helper builds the command and its connection from the property-named
                // expression; the connection is opened here and closed in the finally block.
                queryCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, tableName,
                                                                 dailyCheckPropertyToColumnMap, null, sortOrder);
                queryCommand.Connection.Open();

                OleDbDataReader reader = queryCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Each column is read by the same mapped name used to write it, then
                        // converted back through DbTools.
                        var dailyCheckRecord = new DailyCheckRecord
                                               {
                                                   SN = DbTools.ParseDbString(reader[dailyCheckPropertyToColumnMap["SN"]]),
                                                   TestDateTime = DbTools.ParseDateTimeObject(reader[dailyCheckPropertyToColumnMap["TestDateTime"]]),
                                                   MinParticleResult = DbTools.ParseDbInt(reader[dailyCheckPropertyToColumnMap["MinParticleResult"]]),
                                                   ZeroCountResult = DbTools.ParseDbInt(reader[dailyCheckPropertyToColumnMap["ZeroCountResult"]])
                                               };

                        var maxFFResult = DbTools.ParseDbString(reader[dailyCheckPropertyToColumnMap["MaxFFResult"]]);
                        // 201 is the smallest value above 200, so writing the record back with N95
                        // enabled stores "200+" again.
                        if (maxFFResult == "200+")
                            dailyCheckRecord.MaxFFResult = 201;
                        else
                            dailyCheckRecord.MaxFFResult = DbTools.ParseDbInt(maxFFResult);

                        dailyCheckRecord.ClassifierResult = DbTools.GetDbDouble(reader[dailyCheckPropertyToColumnMap["ClassifierResult"]]);
                        dailyCheckRecord.N95Enabled = DbTools.ParseDbBool(reader[dailyCheckPropertyToColumnMap["N95Enabled"]]);
                        dailyCheckRecord.Ambient = DbTools.ParseDbInt(reader[dailyCheckPropertyToColumnMap["Ambient"]]);
                        dailyCheckRecord.Sample = DbTools.ParseDbInt(reader[dailyCheckPropertyToColumnMap["Sample"]]);

                        recordList.Add(dailyCheckRecord);
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                // Other exception types are not caught here; they propagate once the finally block
                // has closed the connection.
                LastError = e.Message;
                success = false;
            }
            catch (OleDbException e)
            {
                LastError = e.Message;
                success = false;
            }
            finally
            {
                queryCommand.Connection.Close();
            }

            return success;
        }

        /// <summary>
        /// Returns every column in the table's natural order.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out DataSet dataSet)
        {
            return Search(searchExpression, out dataSet, null, null);
        }

        /// <summary>
        /// columns narrows the selected fields and sortOrder orders them; both are passed with the
        /// property map to the helper. The returned table uses property names as column names.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            dataSet = new DataSet();

            bool success = true;
            OleDbCommand queryCommand = null;
            OleDbDataAdapter dataAdapter;
            try
            {
                queryCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, tableName,
                                                                 dailyCheckPropertyToColumnMap, columns, sortOrder);
                queryCommand.Connection.Open();
                dataAdapter = new OleDbDataAdapter(queryCommand);
                // The adapter fills a table whose columns carry the database column names; the
                // loop below translates them.
                dataAdapter.Fill(dataSet);
            }
            catch (InvalidOperationException e)
            {
                LastError = e.Message;
                success = false;
            }
            catch (OleDbException e)
            {
                LastError = e.Message;
                success = false;
            }
            finally
            {
                queryCommand.Connection.Close();
            }

            // This runs even after a failed fill, and only the first table is translated. For
            // example, SERIALNO becomes SN, while a column missing from the map is dropped.
            List<string> columnNamesToRemove = new List<string>();
            if (dataSet.Tables.Count > 0)
            {
                for (int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
                {
                    string propertyName;
                    if (dailyCheckColumnToPropertyMap.TryGetValue(dataSet.Tables[0].Columns[i].ColumnName, out propertyName))
                    {
                        dataSet.Tables[0].Columns[i].ColumnName = propertyName;
                    }
                    else
                    {
                        columnNamesToRemove.Add(dataSet.Tables[0].Columns[i].ColumnName);
                    }
                }

                // Removal waits until the loop ends, because removing columns while indexing
                // through them would shift later columns and skip some.
                foreach (string columnName in columnNamesToRemove)
                {
                    dataSet.Tables[0].Columns.Remove(columnName);
                }
            }

            return success;
        }

        /// <summary>
        /// Removes every row whose SN and formatted TestDateTime match the record. On failure it
        /// returns false and sets LastError.
        /// </summary>
        public bool DeleteRecord(DailyCheckRecord dailyCheckRecord)
        {
            StringBuilder updateCommand = new StringBuilder();

            updateCommand.AppendFormat("DELETE FROM {0} ", tableName);

            var searchExpression = new SearchExpression("SN", SearchCriteria.Comparer.EqualTo, dailyCheckRecord.SN);
            searchExpression.Add("TestDateTime", SearchCriteria.Comparer.EqualTo,
                                 dailyCheckRecord.TestDateTime.ToString(SqlTools.SqlDateTimeFormat));

            var whereClause = new SqlWhereClause(searchExpression, dailyCheckPropertyToColumnMap);

            // SqlWhereClause provides both the WHERE text and its QueryArgs, so the placeholders
            // and their values stay in step.
            updateCommand.AppendLine(whereClause.WhereClause);

            string msg;
            if (!SqlTools.ExecuteNonQueryCommand(connectionString, updateCommand.ToString(),
                                                 whereClause.QueryArgs.ToArray(), out msg))
            {
                LastError = msg;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes every row matched by the caller's property-named expression. As in UpdateRecord,
        /// LastError is set from the returned message whatever the outcome.
        /// </summary>
        public bool DeleteRecords(SearchExpression searchExpression)
        {
            SqlWhereClause searchClause = new SqlWhereClause(searchExpression, dailyCheckPropertyToColumnMap);

            string sqlDeleteString = string.Format("DELETE FROM {0} {1}",
                                                    tableName, searchClause.WhereClause);
            string errorJunk;
            bool retVal = SqlTools.ExecuteNonQueryCommand(connectionString, sqlDeleteString, searchClause.QueryArgs.ToArray(),
                                                          out errorJunk);
            LastError = errorJunk;
            return retVal;
        }

        /// <summary>
        /// Counts every row in the table with no filter. On a caught failure it sets LastError and
        /// returns 0, which looks the same as an empty table.
        /// </summary>
        public int RecordCount
        {
            get
            {
                int recordCount = 0;
                string rowCountCommand = "SELECT COUNT(*) FROM " + tableName;
                OleDbConnection dbConnection = new OleDbConnection(connectionString);
                try
                {
                    dbConnection.Open();
                    OleDbCommand myCommand = new OleDbCommand(rowCountCommand, dbConnection);
                    recordCount = (int)myCommand.ExecuteScalar();
                }
                catch (InvalidOperationException e)
                {
                    LastError = e.Message;
                }
                catch (OleDbException e)
                {
                    LastError = e.Message;
                }
                finally
                {
                    dbConnection.Close();
                }
                return recordCount;
            }
        }
    }
}
