/*
 * Stores respirator mask records in a SQL Server table over OLE DB. MaskTable does inserts,
 * updates, deletes, counts and searches against a table name and connection string fixed at
 * construction. Property names used by SearchExpression are turned into column names through
 * maskPropertyToColumnMap, and the reverse map renames DataSet columns back to property names.
 * Description serves as the record key: duplicate checks, updates, single deletes and id lookups
 * all match on it. Each method opens and closes its own connection, reports failure by returning
 * false or a default, and stores the message per thread in LastError.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows;
using FitTestData;


namespace SqlDatabaseModule
{
    /// <summary>
    /// Carries the RESPIRATORID value that the private Search overload reads, so internal lookups
    /// can return a record's database id; the public Search overload hands these out typed as plain
    /// MaskRecord.
    /// </summary>
    internal class MaskRecordExt : MaskRecord
    {
        /// <summary>
        /// -1 marks a record not loaded from the table, the same value getFTRespiratorID and
        /// AddNewRecord use for failure.
        /// </summary>
        private int id = -1;
        public int Id { 
            get { return id;} 
            set {id = value;} 
        }
        public MaskRecordExt()
        {
        }
    }

    internal class MaskTable
    {
        #region Variables and Constructor
        string connectionString;
        string tableName;
        /// <summary>
        /// Error text keyed by managed thread id, so each thread reads back the message from its
        /// own last failing call.
        /// </summary>
        Dictionary<int, string> lastError = new Dictionary<int, string>();

        /// <summary>
        /// Maps SearchExpression property names to table columns for SqlWhereClause and
        /// CreateSearchQueryCommand; the column names must match those in the hand-written SQL and
        /// the reader in the private Search.
        /// </summary>
        private readonly Dictionary<string, string> maskPropertyToColumnMap = new Dictionary<string, string>
        {
            { "Manufacturer","MANUFACTURER"},
            {"Model","MASKMODEL"},
            {"Style","MASKSTYLE"},
            {"Approval","APPROVAL"},
            {"PassLevel","FFPASSLEVEL"},
            {"Description","DESCRIPTION"},
            {"N95Class","N95ENABLE"},
            {"AutoDescription","AUTODESC"},
            {"RESPIRATORID","RESPIRATORID"}
        };
        /// <summary>
        /// Reverse of maskPropertyToColumnMap, filled by the constructor and used to rename DataSet
        /// columns, e.g. MASKMODEL back to Model.
        /// </summary>
        private readonly Dictionary<string, string> maskColumnToPropertyMap;
 

        public MaskTable(string connectionString, string tableName)
        {
            this.connectionString = connectionString;
            this.tableName = tableName;
            maskColumnToPropertyMap = new Dictionary<string, string>();
            // Add throws on a repeated key, so every column name in the forward map must be
            // distinct for construction to succeed.
            foreach (KeyValuePair<string, string> kvpair in maskPropertyToColumnMap)
            {
                maskColumnToPropertyMap.Add(kvpair.Value, kvpair.Key);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns an empty string when the current thread has never set an error. AddNewRecord
        /// clears it before running, but other calls such as the Search overloads leave an earlier
        /// message in place on success.
        /// </summary>
        public string LastError
        {
            get
            {
                string result;
                int threadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
                if (lastError.TryGetValue(threadID, out result))
                {
                    return result;
                }
                return string.Empty;
            }
            set
            {
                int threadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
                string currentString;
                // The lookup only chooses between overwriting an existing entry and adding a new
                // one; the old value is not used.
                if (lastError.TryGetValue(threadID, out currentString))
                {
                    lastError[threadID] = value;
                }
                else
                {
                    lastError.Add(threadID, value);
                }
            }
        }
        #endregion

        #region Database methods

        /// <summary>
        /// Adds a new Mask/Respirator record to the database.
        /// </summary>
        /// <param name="maskRecord"></param>
        /// <returns></returns>
        public bool AddNewRecord(MaskRecord maskRecord)
        {
            // Duplicates are refused here, so the insert fails when a record with the same
            // Description already exists; the new identity is discarded.
            int identity = -1;
            return AddNewRecord(maskRecord,out identity,false);

        }
        
        /// <summary>
        /// Adds a new mask record to the database and returns the identity assigned to that record (works for autonumber fields)
        /// </summary>
        /// <param name="maskRecord"></param>
        /// <param name="identity"></param>
        /// <returns></returns>
        internal bool AddNewRecord(MaskRecord maskRecord, out int identity, bool allowDuplicates)
        {
            // Set first so that every early return leaves -1 in the out parameter.
            identity = -1;
            if (!allowDuplicates)
            {
                // RecordExists matches on Description only, so two masks that differ in other
                // fields but share a description count as duplicates.
                if (RecordExists(maskRecord))
                {
                    LastError = "Duplicate entry not allowed";
                    return false;
                }
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO {0} ", tableName);
            // The column order must match the args array, because OLE DB binds ? placeholders by
            // position and ignores parameter names. RESPIRATORID is left out so the table assigns
            // it.
            sb.Append("(MANUFACTURER,MASKMODEL,MASKSTYLE,APPROVAL,FFPASSLEVEL,DESCRIPTION,N95ENABLE,AUTODESC)");
            sb.Append(" VALUES (?, ?, ?, ?, ?, ?, ?, ?)");
            // PassLevel is passed in its string form, while the other values keep their own types.
            object[] args = {
                                                            maskRecord.Manufacturer,
                                                            maskRecord.Model,
                                                            maskRecord.Style,
                                                            maskRecord.Approval,
                                                            maskRecord.PassLevel.ToString(),
                                                            maskRecord.Description,
                                                            maskRecord.N95Class,
                                                            maskRecord.AutoDescription
                                                        };
            // Batched after the insert so that ExecuteScalar can return the identity generated for
            // the new row in the same scope.
            sb.Append(@"; SELECT SCOPE_IDENTITY()");

            // Cleared before executing so that a success leaves no stale message for this thread.
            LastError = string.Empty;
            bool result = true;

            using (OleDbConnection cn = new OleDbConnection())
            {
                cn.ConnectionString = connectionString;
                try
                {
                    cn.Open();
                    OleDbCommand cmd = new OleDbCommand(sb.ToString(), cn);
                    if (args != null)
                    {
                        foreach (object param in args)
                        {
                            // Names are left empty because OLE DB parameters are positional.
                            cmd.Parameters.AddWithValue("", param);
                        }
                    }

                    object o = cmd.ExecuteScalar();  //this returns the identity value for that record
                    // A null identity makes the call report failure, and identity stays -1.
                    if (o == DBNull.Value)
                    {
                        result = false;
                        identity = -1;
                    }
                    else
                        identity = Convert.ToInt32(o);

                }
                catch (InvalidOperationException e)
                {
                    // Only InvalidOperationException and OleDbException are caught; any other
                    // exception reaches the caller after the finally block has closed the
                    // connection.
                    LastError = e.Message;
                    result = false;
                }
                catch (OleDbException e2)
                {
                    LastError = e2.Message;
                    result = false;
                }
                finally
                {
                    cn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the RESPIRATORID of a stored record equal to maskRecord. Candidates are fetched by
        /// Description and then compared with IsEqualTo. Returns -1 when the search fails or
        /// nothing matches, and if several rows match, the last one read wins.
        /// </summary>
        internal int getFTRespiratorID(MaskRecord maskRecord)
        {
            const int failValue = -1;
            int result = failValue;
            SearchExpression se = new SearchExpression("Description", SearchCriteria.Comparer.EqualTo, maskRecord.Description);
            List<MaskRecordExt> resultRecord;
            // The private overload is used because only MaskRecordExt carries the Id.
            bool searchResult = Search(se, out resultRecord, null);
            if (searchResult && resultRecord.Count > 0)
            {
                foreach (MaskRecordExt mre in resultRecord)
                {
                    if (mre.IsEqualTo(maskRecord))
                    {
                        //here is the id of the record
                        result = mre.Id;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Updates an existing mask record.
        /// </summary>
        /// <param name="originalRecord"></param>
        /// <param name="newRecord"></param>
        /// <returns></returns>
        public bool UpdateRecord(MaskRecord originalRecord, MaskRecord newRecord)
        {
            List<object> args = null;
            // The eight SET values come first in args and the WHERE values are appended after
            // them, matching the order of the ? placeholders in the final SQL.
            string sql = CreateRecordUpdateSql(originalRecord, newRecord, out args,tableName);
            // The target row is found by the original Description, so an update can also change
            // the Description itself.
            SearchExpression searchExpression = new SearchExpression("Description", SearchCriteria.Comparer.EqualTo, originalRecord.Description);
            SqlWhereClause whereClause = new SqlWhereClause(searchExpression, maskPropertyToColumnMap);
            StringBuilder sb = new StringBuilder(sql);
            sb.AppendLine(whereClause.WhereClause);
            sql = sb.ToString();
            args.AddRange(whereClause.QueryArgs);
            string excceptionText;
            // ExecuteNonQueryCommand signals failure by returning false, and its out text is then
            // stored in LastError.
            if (!SqlTools.ExecuteNonQueryCommand(connectionString, sql, args.ToArray(), out excceptionText))
            {
                LastError = excceptionText;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Constructs sql for Mask Record Updates. 
        /// </summary>
        /// <param name="originalRecord"></param>
        /// <param name="newRecord"></param>
        /// <param name="sqlArgs"></param>
        /// <returns></returns>
        public string CreateRecordUpdateSql(MaskRecord originalRecord, MaskRecord newRecord, out List<object> sqlArgs, string TableName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE ");
            sb.AppendLine(TableName);
            sb.Append("SET ");
            sb.Append("MANUFACTURER = ?, ");
            sb.Append("MASKMODEL = ?, ");
            sb.Append("MASKSTYLE = ?, ");
            sb.Append("APPROVAL = ?, ");
            sb.Append("FFPASSLEVEL = ?, ");
            sb.Append("DESCRIPTION = ?, ");
            sb.Append("N95ENABLE = ?,");
            sb.Append("AUTODESC = ?");
            sb.AppendLine("");
            // Values follow the SET column order exactly; reordering one list without the other
            // would write values into the wrong columns.
            sqlArgs = new List<object> { newRecord.Manufacturer,
                                         newRecord.Model,
                                         newRecord.Style,
                                         newRecord.Approval,
                                         newRecord.PassLevel.ToString(),
                                         newRecord.Description,
                                         newRecord.N95Class,
                                         newRecord.AutoDescription
                                        };
            return sb.ToString();
        }

        /// <summary>
        /// Checks if a record exists in the database.
        /// Uses Description for uniqueness
        /// </summary>
        /// <param name="maskRecord"></param>
        /// <returns></returns>
        public bool RecordExists(MaskRecord maskRecord)
        {
            // A failed search returns false, the same as no match, and LastError then holds the
            // search error.
            SearchExpression searchExpression = new SearchExpression("Description", SearchCriteria.Comparer.EqualTo, maskRecord.Description);
            List<MaskRecord> resultSet;
            if (Search(searchExpression, out resultSet, null))
            {
                return (resultSet.Count > 0);
            }
            return false;
        }

        /// <summary>
        /// Gets an array of matching rows based on Search Expression. Returns null if not found or error.<br/>
        /// For the sorting properties all you have to do is separate the columns you are sorting on with commas.
        /// Postfix the column with DESC for descending order.  The default sorting order is Ascending.<br />
        /// Example strings for sorting: "Manufacturer,Model" or sort by "Model Desc".
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <returns></returns>
        public bool Search(SearchExpression searchExpression, out List<MaskRecord> recordList, string[] sortOrder)
        {
            // Delegates to the private overload and upcasts each MaskRecordExt, so callers get the
            // same rows without the Id.
            recordList = new List<MaskRecord>();
            List<MaskRecordExt> records = new List<MaskRecordExt>();
            bool result = Search(searchExpression, out records, sortOrder);
            foreach (MaskRecordExt mre in records)
            {
                recordList.Add((MaskRecord)mre);
            }
            return result;

        }



        /// <summary>
        /// Runs the search command and maps each row's columns into a MaskRecordExt through the
        /// DbTools parsers, including RESPIRATORID into Id. On a caught error it returns false
        /// along with whatever rows were read before the failure.
        /// </summary>
        private bool Search(SearchExpression searchExpression, out List<MaskRecordExt> recordList, string[] sortOrder)
        {
            recordList = new List<MaskRecordExt>();
            bool result = true;
            OleDbCommand cmd=null;
            try
            {
                cmd = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, tableName, maskPropertyToColumnMap, null, sortOrder);
                // The command comes with its connection attached, which must be opened here before
                // executing and is closed in finally.
                cmd.Connection.Open();
                OleDbDataReader dataReader= cmd.ExecuteReader();
                // An empty result leaves recordList empty and the method returns true.
                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        MaskRecordExt rec = new MaskRecordExt();
                        rec.Manufacturer = DbTools.ParseDbString(dataReader["MANUFACTURER"]);
                        rec.Model = DbTools.ParseDbString(dataReader["MASKMODEL"]);
                        rec.Style = DbTools.ParseDbString(dataReader["MASKSTYLE"]);
                        rec.Approval = DbTools.ParseDbString(dataReader["APPROVAL"]);
                        rec.PassLevel = DbTools.ParseDbInt(dataReader["FFPASSLEVEL"]);
                        rec.Description = DbTools.ParseDbString(dataReader["DESCRIPTION"]);
                        rec.N95Class = DbTools.ParseDbBool(dataReader["N95ENABLE"]);
                        rec.AutoDescription = DbTools.ParseDbBool(dataReader["AUTODESC"]);
                        rec.Id = DbTools.ParseDbInt(dataReader["RESPIRATORID"]);
                        recordList.Add(rec);
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                LastError = e.Message;
                result = false;
            }
            catch (OleDbException e2)
            {
                LastError = e2.Message;
                result = false;
            }
            finally
            {
                cmd.Connection.Close();
            }


            return result;
        }


        /// <summary>
        /// Overridden method that returns a DataSet if the search was successful.<br/>
        /// For the sorting properties all you have to do is separate the columns you are sorting on with commas.
        /// Postfix the column with DESC for descending order.  The default sorting order is Ascending.<br />
        /// Example strings for sorting: "Manufacturer,Model" or sort by "Model Desc".
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public bool Search(SearchExpression searchExpression, out DataSet dataSet)
        {
            // Passes null for both columns and sortOrder.
            return Search(searchExpression, out dataSet, null, null);
        }

        /// <summary>
        /// Overridden method that returns a DataSet if the search was successful.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <param name="dataSet"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public bool Search(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            // Fills a DataSet instead of records; columns limits which columns are selected, and
            // the result table uses property names wherever the reverse map has one.
            dataSet = new DataSet();
            bool result = true;
            OleDbCommand cmd=null;
            try
            {
                cmd = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, tableName, maskPropertyToColumnMap, columns, sortOrder);
                cmd.Connection.Open();
                OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(cmd);
                oleDbDataAdapter.Fill(dataSet);
            }
            catch (InvalidOperationException e)
            {
                LastError = e.Message;
                result = false;
            }
            catch (OleDbException e2)
            {
                LastError = e2.Message;
                result = false;
            }
            finally
            {
                cmd.Connection.Close();
            }
            // Renaming runs whenever a table exists. Columns absent from the reverse map keep
            // their database names, and RESPIRATORID maps to itself.
            if (dataSet.Tables.Count > 0)
            {
                for (int colIndex = 0; colIndex < dataSet.Tables[0].Columns.Count; colIndex++)
                {
                    string sVal;
                    if (maskColumnToPropertyMap.TryGetValue(dataSet.Tables[0].Columns[colIndex].ColumnName, out sVal))
                        dataSet.Tables[0].Columns[colIndex].ColumnName = sVal;
                }

            }
            return result;
        }

        /// <summary>
        /// Deletes a MaskRecord from the database.
        /// </summary>
        /// <param name="maskRecord"></param>
        /// <returns></returns>
        public bool DeleteRecord(MaskRecord maskRecord)
        {
            // Removes rows whose Description equals the given record's; the other fields of
            // maskRecord are not compared.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("DELETE FROM {0} ", tableName);
            SearchExpression searchExpression = new SearchExpression("Description", SearchCriteria.Comparer.EqualTo, maskRecord.Description);
            searchExpression.JoinOperator = SearchExpression.Joiner.Or;
            SqlWhereClause whereClause = new SqlWhereClause(searchExpression, maskPropertyToColumnMap);
            sb.AppendLine(whereClause.WhereClause);
            string exceptionText;
            if (!SqlTools.ExecuteNonQueryCommand(connectionString, sb.ToString(), whereClause.QueryArgs.ToArray(), out exceptionText))
            {
                LastError = exceptionText;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes all records resulting from a search expression.
        /// </summary>
        /// <param name="searchExpression"></param>
        /// <returns></returns>
        public bool DeleteRecords(SearchExpression searchExpression)
        {
            // Deletes every row matching the expression in one statement; the WHERE text and its
            // positional args come from the same SqlWhereClause, so they stay in step.
            SqlWhereClause whereClause = new SqlWhereClause(searchExpression, maskPropertyToColumnMap);
            string query = string.Format("DELETE FROM {0} {1}", tableName, whereClause.WhereClause);
            string exceptionText;
            bool result = SqlTools.ExecuteNonQueryCommand(connectionString, query, whereClause.QueryArgs.ToArray(), out exceptionText);
            // LastError is overwritten on success as well as failure, with whatever text
            // ExecuteNonQueryCommand returned.
            LastError = exceptionText;
            return result;
        }
        /// <summary>
        /// Returns the number of records in the table.
        /// </summary>
        public int RecordCount
        {
            get
            {
                // Returns 0 on a caught error, which callers can tell apart from an empty table
                // only through LastError.
                const int defaultValue = 0;
                int count = defaultValue;
                string query = String.Format("SELECT COUNT(*) FROM {0}", tableName);
                OleDbConnection oleConnection = new OleDbConnection(connectionString);
                try
                {
                    oleConnection.Open();
                    OleDbCommand command = new OleDbCommand(query, oleConnection);
                    // The unboxing cast needs the provider to return an Int32; another type raises
                    // InvalidCastException, which is not caught here.
                    count = (int)command.ExecuteScalar();
                }
                catch (InvalidOperationException e)
                {
                    LastError = e.Message;
                }
                catch (OleDbException e2)
                {
                    LastError = e2.Message;
                }
                finally
                {
                    oleConnection.Close();
                }
                return count;
            }
        }

        #endregion
    }
}
