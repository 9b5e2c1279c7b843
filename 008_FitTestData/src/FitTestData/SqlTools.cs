/*
 * Wraps OLE DB access: running non-query commands with errors returned through an out string,
 * building UPDATE text from an object's public properties via reflection, building parameterized
 * SELECT commands from a SearchExpression, and reading a column's distinct values. A column map
 * translates property or logical names into SQL column names, and anything missing from the map is
 * left out. OLE DB binds parameters by position, so each builder adds values in the same order as
 * the ? placeholders it writes. SqlWhereClause turns the search tree into the WHERE text and
 * arguments that CreateSearchQueryCommand uses.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Reflection;
using System.Text;

namespace FitTestData
{
    public static class SqlTools
    {
        public delegate string CustomPropertyProcessor(string propertyName, object value);

        /// <summary>
        /// The slashes are quoted literals, so the output always uses / whatever the current
        /// culture's date separator is.
        /// </summary>
        public static string SqlDateTimeFormat = "MM'/'dd'/'yyyy HH:mm:ss";
        public static string SqlDateFormat = "MM'/'dd'/'yyyy";

        public static bool ExecuteNonQueryCommand(string connectionString, string sqlString, object[] args, out string lastError )
        {
            lastError = string.Empty;
            bool rv = true;

            OleDbConnection conn = new OleDbConnection();
            conn.ConnectionString = connectionString;

            int retVal = 0;
            try 
            {
                // The connection is opened for this one command only. The finally block closes it,
                // including when an exception not caught here propagates.
                conn.Open();

                OleDbCommand cmd = new OleDbCommand(sqlString, conn);
                if (args != null)
                {
                    foreach (object arg in args)
                    {
                        // Names are empty because OLE DB matches ? placeholders by position, so
                        // args must be in placeholder order.
                        cmd.Parameters.AddWithValue("", arg);
                    }
                }
                
                retVal = cmd.ExecuteNonQuery();

                // Success means at least one row was affected. A statement that matches no rows
                // returns false with an empty lastError.
                rv = retVal > 0;
            }
            catch (InvalidOperationException ioe)
            {
                lastError = ioe.Message;
                rv = false;
            }
            catch (OleDbException oe)
            {
                lastError = oe.Message;
                rv = false;
            }
            finally
            {
                conn.Close();
            }
            return rv;
        }

        public static bool ExecuteNonQueryCommand(OleDbCommand command, out string lastError)
        {
            lastError = string.Empty;
            bool rv = true;
            int retVal = 0;

            try
            {
                // The caller's command must already have an open connection; this overload neither
                // opens nor closes it.
                retVal = command.ExecuteNonQuery();

                rv = retVal > 0;
            }
            catch (InvalidOperationException ioe)
            {
                lastError = ioe.Message;
                rv = false;
            }
            catch (OleDbException xme)
            {
                // One specific native error code on the first error is reported as the fixed text
                // DATABASE_WRITE_ERROR. Any other error passes its message through.
                if (xme.Errors.Count > 0 && xme.Errors[0] != null && xme.Errors[0].NativeError == -198839259)
                {
                    lastError = "DATABASE_WRITE_ERROR";
                }
                else
                {
                    lastError = xme.Message;
                }
                rv = false;
            }

            return rv;

        }

        /// <summary>
        /// Given an object that is set with new data to go in the database will 
        /// create a valid query string to update the database.
        /// </summary>
        /// <param name="args">output list of params to be supplied to query (can't hard code qty due to data dependency)</param>
        public static string BuildUpdateCommand(object record, out object[] args, Dictionary<string,string> columnMap, string tableName, CustomPropertyProcessor updateCallback)
        {
            StringBuilder sb = new StringBuilder();

            // Produces UPDATE Table, a line break, then SET ColA = ?, ColB = ?. The text ends
            // after the SET list.
            sb.Append("UPDATE ");
            sb.AppendLine(tableName);
            sb.Append("SET ");

            Dictionary<string, object> propertyList = new Dictionary<string, object>();
            // The record is wrapped in a one-element array because the walker takes arrays, so it
            // can also recurse into array properties.
            convertPropertiesToKeyValuePairs(new object[] { record }, columnMap, string.Empty, ref propertyList, updateCallback);

            bool isFirstElement = true;
            // The SET list and args are filled in the same loop, so their order always matches.
            // With no mapped non-null properties, the text ends at SET and args is empty.
            args = new object[propertyList.Count];
            int index = 0;
            foreach (KeyValuePair<string, object> pair in propertyList)
            {
                if (!isFirstElement)
                {
                    sb.Append(", ");
                }
                isFirstElement = false;

                sb.AppendFormat("{0} = ?", pair.Key);
                args[index++] = pair.Value;
            }

            return sb.ToString();
        }

        public static void ConvertPropertiesToKeyValuePairs(object[] updateObjects, Dictionary<string, string> columnMap, string parentName, ref Dictionary<string, object> pairList, CustomPropertyProcessor updateCallback)
        {
            convertPropertiesToKeyValuePairs(updateObjects, columnMap, parentName, ref pairList, updateCallback);
        }
        
        private static void convertPropertiesToKeyValuePairs(object[] updateObjects, Dictionary<string, string> columnMap, string parentName, ref Dictionary<string, object> pairList, CustomPropertyProcessor updateCallback)
        {
            string sqlColumnName;
            // we do not allow array objects as the member, but we do need to be able to process array objects as the updateObject item
            // so the updateObjects collection is given as an object array, rather than an instance.
            for (int fieldNum = 0; fieldNum < updateObjects.Length; fieldNum++ )
            {
                // get a list of all public properties of the type passed to function
                PropertyInfo[] properties = updateObjects[fieldNum].GetType().GetProperties();

                foreach (PropertyInfo property in properties)
                {
                    // for array types, need to recurse into array elements
                    if (property.PropertyType.IsArray)
                    {
                        // The as object[] cast yields null for arrays of value types such as
                        // int[], so those properties are skipped. Arrays of reference types
                        // recurse with the property name as the parent path.
                        object[] arrayObjects = property.GetValue(updateObjects[fieldNum], null) as object[];

                        string updateParent = string.Empty;

                        if (!string.IsNullOrEmpty(parentName))
                        {
                             // Nested array paths join names without indexes, giving Parent.Child
                             // even when the outer level had several elements.
                             updateParent = string.Format("{0}.{1}", parentName, property.Name);
                        }
                        else
                        {
                            updateParent = property.Name;
                        }
                        if (arrayObjects != null)
                        {
                            // recurse
                            convertPropertiesToKeyValuePairs(arrayObjects, columnMap, updateParent, ref pairList, updateCallback);
                        }
                    }
                    else
                    {
                        // Keys are the paths the column map must use. A top-level property gives
                        // Name, an element of a multi-element array gives Exercise[3].Name, and
                        // the only element of a one-element array gives Exercise.Name.
                        string updateName = string.Empty;
                        
                        // build a string key in the form of:  parentName.propertyName if there is a parent, otherwise just propertyName
                        if (string.IsNullOrEmpty(parentName))
                        {
                            updateName = property.Name;
                        }
                        else if (updateObjects.Length > 1)
                        {
                            updateName = string.Format("{0}[{1}].{2}", parentName, fieldNum, property.Name);
                        }
                        else
                        {
                            updateName = string.Format("{0}.{1}", parentName, property.Name);
                        }
                        // is the current key in the form parentName[index].propertyName in the column map?  
                        // note if there is no matching key, the current property is not included in the output
                        if (columnMap.TryGetValue(updateName, out sqlColumnName))
                            {
                                // Null values are skipped, so the column is left out rather than
                                // set to NULL. Two properties mapped to the same SQL column make
                                // Dictionary.Add throw ArgumentException.
                                object value = property.GetValue(updateObjects[fieldNum], null);
                                if (value != null)
                                {
                                    pairList.Add(sqlColumnName, value);
                                }         
                            }
                    }
                }
            }
        }

        public static string DefaultPropertyProcessor(string propertyName, object value)
        {
            //MAGICVALUE: Y & N are hardcoded throughout the code.
            string returnValue = string.Empty;
            // value must be non-null because GetType is called on it. true gives Y, false gives N,
            // and any other type uses ToString.
            if (value.GetType() == typeof(bool))
            {
                returnValue = (bool)value ? "Y" : "N";
            }
            else
            {
                returnValue = value.ToString();
            }
            return returnValue;
        }
    
        public static OleDbCommand CreateSearchQueryCommand(string connectionString, SearchExpression searchExpression, string tableName, Dictionary<string, string> columnMap, string[] columnList = null, string[] sortOrder = null)
        {
            // The WHERE text and its arguments are built first; parameters are added below in that
            // same order.
            SqlWhereClause whereClause = new SqlWhereClause(searchExpression, columnMap);

            // The connection is created but not opened. The caller must open and close it through
            // the returned command.
            OleDbConnection conn = new OleDbConnection(connectionString);
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");

            #region build SELECT clause
            // Requested names missing from the column map are dropped without error. A null list
            // selects every column with *.
            if (columnList != null)
            {
                bool firstEntry = true;
                foreach(string columnName in columnList)
                {
                    string dataBaseColumn = string.Empty;
                    if(columnMap.TryGetValue(columnName, out dataBaseColumn))
                    {
                        if (!firstEntry)
                        {
                            sb.Append(",");
                        }
                        firstEntry = false;
                        sb.Append(dataBaseColumn);
                    }
                }
            }
            else
            {
                sb.Append(" * ");
            }
            #endregion build SELECT
            
            #region add FROM and WHERE clauses
            // After the final Trim the text reads like SELECT A,B FROM  Tbl, then WHERE ( X = ? )
            // on its own line, then any ORDER BY.
            sb.Append(" FROM  ");
            sb.Append(tableName);
            sb.AppendLine();
            sb.AppendLine(whereClause.WhereClause);
            #endregion add FROM and WHERE clauses
            #region add ORDER BY (if specified)
            CreateOrderByClause(ref sb, sortOrder, columnMap);
            #endregion add ORDER BY (if specified)
            
            string finalSqlString = sb.ToString().Trim();

            OleDbCommand retVal = new OleDbCommand(finalSqlString, conn);
            foreach (object arg in whereClause.QueryArgs)
            {
                retVal.Parameters.AddWithValue("", arg);
            }
            return retVal;
        }

        public static void CreateOrderByClause(ref StringBuilder sb, string[] sortOrder, Dictionary<string, string> columnMap)
        {
            // Mapped names are added in order. The first unmapped entry starting with asc or desc,
            // in any case, appends ASC or DESC and ends the list. For example Name, Date, desc
            // gives ORDER BY n,d DESC when the names map to n and d. Other unmapped entries are
            // skipped.
            if (sortOrder != null)
            {
                sb.Append("ORDER BY ");
                bool firstEntry = true;
                foreach (string columnName in sortOrder)
                {
                    string dataBaseColumn = string.Empty;
                    if (columnMap.TryGetValue(columnName, out dataBaseColumn))
                    {
                        if (!firstEntry)
                        {
                            sb.Append(",");
                        }
                        firstEntry = false;
                        sb.Append(dataBaseColumn);
                    }
                    else
                    {
                        if (columnName.ToLower().StartsWith("asc"))
                        {
                            sb.Append(" ASC");
                            break;
                        }
                        else if (columnName.ToLower().StartsWith("desc"))
                        {
                            sb.Append(" DESC");
                            break;
                        }
                        else if (sb.ToString().EndsWith(","))
                        {
                            // remove the last character in the sb
                            sb.Remove(sb.Length - 1, 1);
                        }
                    }
                }
            }
        }

        public static string[] GetDistinctValuesFromTableColumn(string connectionString, string columnName, string tableName, out string lastError)
        {
            lastError = string.Empty;
            OleDbCommand cmd = null;
            List<string> results = new List<string>();
            try
            {
                OleDbConnection conn = new OleDbConnection(connectionString);
                // No parameters are used; the names become part of the statement, and each row is
                // read back by the same column name.
                string sqlString = String.Format("SELECT DISTINCT {0} FROM {1}", columnName, tableName);
                cmd = new OleDbCommand(sqlString, conn);

                cmd.Connection.Open();

                OleDbDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        results.Add(DbTools.ParseDbString(reader[columnName]));
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                // On failure the error text comes back through lastError, and the values read so
                // far are still returned.
                lastError = ioe.Message;
            }
            catch (OleDbException xme)
            {
                lastError = xme.Message;
            }
            finally
            {
                cmd.Connection.Close();
            }
            return results.ToArray();
        }


    }

    /// <summary>
    /// Turns a SearchExpression into SQL WHERE text plus positional arguments. The column lookup
    /// translates names, and criteria missing from it are dropped.
    /// </summary>
    public class SqlWhereClause
    {
        List<object> queryArgs;

        string whereClause = string.Empty;
        /// <summary>
        /// SQL spellings of the operators. NoOp is absent, so a NoOp criterion throws
        /// KeyNotFoundException when rendered.
        /// </summary>
        private readonly Dictionary<SearchCriteria.Comparer, string> sqlQueryOperatorMap = new Dictionary<SearchCriteria.Comparer, string>()
        {
            { SearchCriteria.Comparer.GreaterThan, ">" },
            { SearchCriteria.Comparer.GreaterThanOrEqualTo, ">=" },
            { SearchCriteria.Comparer.LessThan, "<" },
            { SearchCriteria.Comparer.LessThanOrEqualTo, "<=" },
            { SearchCriteria.Comparer.EqualTo, "=" },
            { SearchCriteria.Comparer.NotEqualTo, "<>" },
            { SearchCriteria.Comparer.Like, "LIKE" }
        };

        private readonly Dictionary<SearchExpression.Joiner, string> sqlQueryJoinMap = new Dictionary<SearchExpression.Joiner, string>()
        {
            { SearchExpression.Joiner.And, "AND" },
            { SearchExpression.Joiner.Or, "OR" },
            { SearchExpression.Joiner.None, "" },
        };

        public SqlWhereClause(SearchExpression searchExpression, Dictionary<string, string> columnLookup)
        {
            queryArgs = new List<object>();
            // A null expression, or one whose criteria are all dropped, leaves WhereClause empty.
            // The SELECT then has no filter, and QueryArgs stays empty.
            if (searchExpression != null)
            {
                string whereArgument = SearchExpression.createSearchTermString(searchExpression, ref queryArgs, columnLookup, sqlQueryJoinMap, sqlQueryOperatorMap);
                if (!String.IsNullOrEmpty(whereArgument.Trim()))
                {
                    whereClause = String.Format("WHERE {0}", whereArgument);
                }
            }
        }

        public List<object> QueryArgs
        {
            get { return queryArgs; }
        }

        public string WhereClause
        {
            get { return whereClause; }
        }
    }
}
