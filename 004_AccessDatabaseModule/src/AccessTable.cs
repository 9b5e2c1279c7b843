using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using FitTestData;

namespace AccessDatabaseModule
{
    /// <summary>
    /// Data access shared by the flat tables of an Access file. Record properties map to column
    /// names through propertyToColumnMap; search expressions, sort orders and column lists use the
    /// property names. A record is identified by the expression of selectSpecificRecord. Failures
    /// are reported through return values and LastError rather than exceptions.
    /// </summary>
    internal abstract class AccessTable<T>
    {
        protected readonly string connectionString;
        protected readonly string tableName;
        protected string lastError = string.Empty;
        protected readonly Dictionary<string, string> propertyToColumnMap;
        private readonly Dictionary<string, string> columnToPropertyMap = new Dictionary<string, string>();

        protected AccessTable(string connectionString, string tableName, Dictionary<string, string> propertyToColumnMap)
        {
            this.connectionString = connectionString;
            this.tableName = tableName;
            this.propertyToColumnMap = propertyToColumnMap;
            foreach (var kvp in propertyToColumnMap)
            {
                columnToPropertyMap.Add(kvp.Value, kvp.Key);
            }
        }

        public string LastError
        {
            get { return lastError; }
            set { lastError = value; }
        }

        /// <summary>
        /// Builds a record from the current row of the reader.
        /// </summary>
        protected abstract T readRecord(OleDbDataReader reader);

        /// <summary>
        /// Search expression, in property names, that selects the stored row of this record.
        /// </summary>
        protected abstract SearchExpression selectSpecificRecord(T record);

        /// <summary>
        /// Column names and values written for the record, in the same order for both.
        /// </summary>
        protected abstract Dictionary<string, object> columnValues(T record);

        /// <summary>
        /// Adds the mapped, non-null properties of item to values, keyed by column name. Array
        /// properties are mapped by element, for example "Exercise[0].Name".
        /// </summary>
        protected static void addColumnValues(object item, Dictionary<string, string> map, Dictionary<string, object> values)
        {
            SqlTools.ConvertPropertiesToKeyValuePairs(new[] { item }, map, string.Empty, ref values, null);
        }

        public bool AddNewRecord(T record)
        {
            if (RecordExists(record))
            {
                lastError = "Duplicate entry not allowed";
                return false;
            }

            var values = columnValues(record);
            var insert = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tableName, string.Join(",", values.Keys),
                                       string.Join(",", Enumerable.Repeat("?", values.Count)));

            return SqlTools.ExecuteNonQueryCommand(connectionString, insert, values.Values.ToArray(), out lastError);
        }

        /// <summary>
        /// A failed search counts as "not found", and the error is left in LastError.
        /// </summary>
        public bool RecordExists(T record)
        {
            List<T> recordList;
            return Search(selectSpecificRecord(record), out recordList, null) && recordList.Count > 0;
        }

        public bool Search(SearchExpression searchExpression, out List<T> recordList, string[] sortOrder)
        {
            recordList = new List<T>();
            var searchOK = true;

            OleDbCommand oleDbCommand = null;
            try
            {
                oleDbCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, tableName, propertyToColumnMap, null, sortOrder);
                oleDbCommand.Connection.Open();

                var reader = oleDbCommand.ExecuteReader();
                while (reader.Read())
                {
                    recordList.Add(readRecord(reader));
                }
            }
            catch (InvalidOperationException e)
            {
                lastError = e.Message;
                searchOK = false;
            }
            catch (OleDbException e)
            {
                lastError = e.Message;
                searchOK = false;
            }
            finally
            {
                oleDbCommand.Connection.Close();
            }

            return searchOK;
        }

        /// <summary>
        /// Fills a DataSet whose column names are mapped back to property names. Columns with no
        /// entry in the map keep their database names.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            dataSet = new DataSet();
            var searchOK = true;

            OleDbCommand oleDbCommand = null;
            try
            {
                oleDbCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, tableName, propertyToColumnMap, columns, sortOrder);
                oleDbCommand.Connection.Open();
                new OleDbDataAdapter(oleDbCommand).Fill(dataSet);
            }
            catch (InvalidOperationException e)
            {
                lastError = e.Message;
                searchOK = false;
            }
            catch (OleDbException e)
            {
                lastError = e.Message;
                searchOK = false;
            }
            finally
            {
                oleDbCommand.Connection.Close();
            }

            if (dataSet.Tables.Count > 0)
            {
                foreach (DataColumn column in dataSet.Tables[0].Columns)
                {
                    string propertyName;
                    if (columnToPropertyMap.TryGetValue(column.ColumnName, out propertyName))
                    {
                        column.ColumnName = propertyName;
                    }
                }
            }

            return searchOK;
        }

        /// <summary>
        /// Writes every mapped column of newRecord into the row that holds originalRecord.
        /// </summary>
        public bool UpdateRecord(T originalRecord, T newRecord)
        {
            var values = columnValues(newRecord);
            var whereClause = new SqlWhereClause(selectSpecificRecord(originalRecord), propertyToColumnMap);

            var update = new StringBuilder();
            update.AppendFormat("UPDATE {0} SET ", tableName);
            update.AppendLine(string.Join(", ", values.Keys.Select(column => column + " = ?")));
            update.Append(whereClause.WhereClause);

            // The SET parameters come first and the WHERE parameters after them, matching their
            // order in the SQL text.
            var args = values.Values.ToList();
            args.AddRange(whereClause.QueryArgs);

            return SqlTools.ExecuteNonQueryCommand(connectionString, update.ToString(), args.ToArray(), out lastError);
        }

        public bool DeleteRecord(T record)
        {
            return DeleteRecords(selectSpecificRecord(record));
        }

        /// <summary>
        /// Deletes every row matching the expression. An expression that yields an empty WHERE
        /// clause deletes all rows.
        /// </summary>
        public bool DeleteRecords(SearchExpression searchExpression)
        {
            var whereClause = new SqlWhereClause(searchExpression, propertyToColumnMap);
            var deleteCommand = string.Format("DELETE FROM {0} {1}", tableName, whereClause.WhereClause);
            return SqlTools.ExecuteNonQueryCommand(connectionString, deleteCommand, whereClause.QueryArgs.ToArray(), out lastError);
        }

        public int RecordCount
        {
            get
            {
                var ret = 0;
                var oleDbConnection = new OleDbConnection(connectionString);

                try
                {
                    oleDbConnection.Open();
                    var oleDbCommand = new OleDbCommand("SELECT COUNT(*) FROM " + tableName, oleDbConnection);
                    ret = (int)oleDbCommand.ExecuteScalar();
                }
                catch (InvalidOperationException e)
                {
                    lastError = e.Message;
                }
                catch (OleDbException e)
                {
                    lastError = e.Message;
                }
                finally
                {
                    oleDbConnection.Close();
                }

                return ret;
            }
        }
    }
}
