using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using FitTestData;

namespace SqlDatabaseModule
{
    /// <summary>
    /// Provides #ACCESS Data Adapter access to a database table
    /// </summary>
    public class PeopleTable
    {
        #region Due date stuff
        /// <summary>
        /// Determines whether this search will extract due dates from a related table
        /// </summary>
        /// <param name="se">SearchExpression of properties/values to compare</param>
        /// <returns>True if the SearchExpression has a "DueDate" property</returns>
        private bool searchExpressionHasDueDateProperty(SearchExpression se)
        {
            // Maps only the "DueDate" property to a marker token, so the generated where clause
            // contains the marker exactly when the expression references DueDate. The upper-casing
            // matches the marker, which is already upper case.
            SqlWhereClause whereClause = new SqlWhereClause(se, dueDateTestMap);
            return (whereClause.WhereClause.ToUpper().Contains(dueDatePropertyInQuery));
        }
        #endregion
        #region Properties

        /// <summary>
        /// Last error, if any.
        /// </summary>
        string lastError = string.Empty;
        /// <summary>
        /// Provides acces to the lastError that is set when operations fail. string.Empty if no error exists.
        /// </summary>
        public string LastError
        {
            get { return lastError; }
            set { lastError = value; }
        }

        /// <summary>
        /// This is a property called "PersonInactive", NOT a property "Inactive" on a PersonRecord
        /// </summary>
        private readonly Dictionary<string, string> personPropertyToColumnMap = new Dictionary<string, string>
        {
            { "FirstName", "FIRSTNAME" },
            { "LastName", "LASTNAME" },
            { "IdNumber", "IDNUMBER" },
            { "Company", "COMPANY" },
            { "Location", "LOCATION" },
            { "Note", "PEOPLENOTE" },
            { "Custom1Label", "CUSTOM1LABEL" },
            { "Custom1", "CUSTOM1DATA" },
            { "Custom2Label", "CUSTOM2LABEL" },
            { "Custom2", "CUSTOM2DATA" },
            { "Custom3Label", "CUSTOM3LABEL" },
            { "Custom3", "CUSTOM3DATA" },
            { "Custom4Label", "CUSTOM4LABEL" },
            { "Custom4", "CUSTOM4DATA" },
            { "PersonInactive", "PERSONINVALID" },          
        };

        /// <summary>
        /// Used only to detect a DueDate condition. It maps the property to a marker string, not to
        /// a real column.
        /// </summary>
        private Dictionary<string, string> dueDateTestMap = new Dictionary<string,string>
        {
            { "DueDate", dueDatePropertyInQuery }
        };
        
        /// <summary>
        /// {0} is the select list, {1} is the search conditions as extra "AND ..." lines, and {2}
        /// is the ORDER BY. The RIGHT JOIN keeps people with no test rows, whose DUEDATE is NULL.
        /// Of the tested people, only rows with their latest due date are kept.
        /// </summary>
        private static string dueDateQueryString = @"select DISTINCT {0}
from FTfittest F
RIGHT JOIN PEOPLE P ON F.LASTNAME = P.LASTNAME AND F.FIRSTNAME = P.FIRSTNAME AND F.IDNUMBER = P.IDNUMBER
WHERE 
(
    (
        F.DUEDATE = (SELECT DISTINCT TOP 1 F2.DUEDATE FROM FTfittest F2 WHERE F2.LASTNAME = F.LASTNAME AND 
            F2.FIRSTNAME =  F.FIRSTNAME AND F.IDNUMBER = F2.IDNUMBER  order by F2.DUEDATE DESC)
        OR F.DUEDATE is NULL
    )
    {1}
)
{2}";
        /// <summary>
        /// Must stay upper case and unlike any real column name, because the search in
        /// searchExpressionHasDueDateProperty compares it against an upper-cased where clause.
        /// </summary>
        private static string dueDatePropertyInQuery = "*DUE_DATE_PROPERTY_FOUND_IN_QUERY*";
        #endregion

        #region Class implementation
        string connectionString;
        private readonly Dictionary<string, string> personColumnToPropertyMap;
        private OleDbDataAdapter tableAdapter;

        /// <summary>
        /// Creates an instance of the PeopleTable class with the specified connection string to an existing database.
        /// </summary>
        /// <param name="connectionString">Connection string to the database.</param>
        public PeopleTable(string connectionString)
        {
            // The constructor keeps the connection string only. Each operation opens and closes
            // its own connection.
            this.connectionString = connectionString;
            
            //Easier to generate reverse map here from structure in file to diminish chance of error.
            personColumnToPropertyMap = new Dictionary<string, string>();
            // Builds the column-to-property map from personPropertyToColumnMap. A second property
            // mapped to the same column would make Add throw here.
            foreach (KeyValuePair<string, string> kvp in personPropertyToColumnMap)
            {
                personColumnToPropertyMap.Add(kvp.Value, kvp.Key);
            }

            // Do mapping for other columns not part of the properties by hand.
            // Passing column name FIRST gives weird results during synchronization.

            tableAdapter = new OleDbDataAdapter();
            // The adapter maps the source table "PEOPLE" to the DataTable "People". The column
            // mappings rename database columns to property names in filled DataSets.
            DataTableMapping map = tableAdapter.TableMappings.Add("PEOPLE", "People");
            foreach (var item in personColumnToPropertyMap)
            {
                // Adds mappings as (source column, DataSet column), for example "PEOPLENOTE" ->
                // "Note".
                map.ColumnMappings.Add(item.Key.ToString(), item.Value.ToString());
            }
            // DUEDATE is not in the person map because it comes from FTfittest through the
            // due-date query.
            map.ColumnMappings.Add("DUEDATE", "DueDate");
        }

        /// <summary>
        /// Adds a new record to the database based on the values in the PersonRecord.
        /// If the person's info (except for Note and custom values is not unique (compared to existing info), the method returns false.
        /// </summary>
        /// <param name="subjectData">The person to add to the database.</param>
        /// <returns></returns>
        public bool AddNewRecord(PersonRecord subjectData)
        {
            // Duplicate check uses contains-matches on last name, first name and ID number, so a
            // person whose values contain an existing person's values is also rejected.
            if (RecordExists(subjectData))
            {
                lastError = "Duplicate entry not allowed";
                return false;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append("INSERT INTO PEOPLE ");
            builder.Append("(FIRSTNAME,LASTNAME,IDNUMBER,COMPANY,LOCATION,PEOPLENOTE,");
            builder.Append("CUSTOM1LABEL,CUSTOM1DATA,CUSTOM2LABEL,CUSTOM2DATA,CUSTOM3LABEL,");
            builder.Append("CUSTOM3DATA,CUSTOM4LABEL,CUSTOM4DATA,PERSONINVALID)");
            // The placeholders are positional, so the column list and the args array must stay in
            // the same order.
            builder.Append(" VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ");

            object[] args = {   subjectData.FirstName,
                                subjectData.LastName,
                                subjectData.IdNumber,
                                subjectData.Company,
                                subjectData.Location,
                                subjectData.Note,
                                subjectData.Custom1Label,
                                subjectData.Custom1,
                                subjectData.Custom2Label,
                                subjectData.Custom2,
                                subjectData.Custom3Label,
                                subjectData.Custom3,
                                subjectData.Custom4Label,
                                subjectData.Custom4,
                                subjectData.PersonInactive
                            };
            // On failure, lastError is filled through the out parameter.
            return SqlTools.ExecuteNonQueryCommand(connectionString, builder.ToString(), args, out lastError);
        }

        /// <summary>
        /// Determines whether the values in the PersonRecord conflict with records in the People table.
        /// </summary>
        /// <param name="personRecord">PersonRecord with values to compare.</param>
        /// <returns>true if a matching PersonRecord exists in the People table.</returns>
        public bool RecordExists(PersonRecord personRecord)
        {
            // LIKE without wildcards matches whole values, ignoring case.
            SearchExpression se = new SearchExpression("LastName", SearchCriteria.Comparer.Like, personRecord.LastName);
            se.Add("FirstName", SearchCriteria.Comparer.Like, personRecord.FirstName);
            se.Add("IdNumber", SearchCriteria.Comparer.Like, personRecord.IdNumber);
            List<PersonRecord> records;
            bool result;
            result = Search(se, out records, null);
            // Returns false when the search itself fails, so a database error is reported as "no
            // duplicate".
            return ((result == true) && (records.Count > 0));
        }

        /// <summary>
        /// Create a list of person records from the sql query command created from the SearchExpression.
        /// </summary>
        /// <param name="searchExpression">The SearchExpression whose DataPropertyName values will serve as condition clauses for the search.</param>
        /// <param name="recordList">List of PersonRecords, each populated from matching record fields.</param>
        /// <param name="sortOrder">DataPropertyName values on which to sort the query.</param>
        /// <returns>true if reader has rows.</returns>
        public bool Search(SearchExpression searchExpression, out List<PersonRecord> recordList, string[] sortOrder)
        {
            recordList = new List<PersonRecord>();
            bool result = true;

            OleDbCommand command = null;
            try
            {
                // Worked out before building the command, so DUEDATE is read only when the
                // due-date join query is used.
                bool queryHasDueDate = searchExpressionHasDueDateProperty(searchExpression);

                command = CreatePeopleSearchQueryCommand(connectionString, searchExpression, "PEOPLE", personPropertyToColumnMap, null, sortOrder);
                // If CreatePeopleSearchQueryCommand throws before assigning, command stays null
                // and the finally block would throw NullReferenceException.
                command.Connection.Open();

                OleDbDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    // With the due-date query, a person with several tests sharing the latest due
                    // date can still appear once per distinct row.
                    while (reader.Read ( ))
                    {
                        PersonRecord person = new PersonRecord ( );
                        person.FirstName = DbTools.ParseDbString(reader["FIRSTNAME"]);
                        person.LastName = DbTools.ParseDbString(reader["LASTNAME"]);
                        person.IdNumber = DbTools.ParseDbString(reader["IDNUMBER"]);
                        person.Company = DbTools.ParseDbString(reader["COMPANY"]);
                        person.Location = DbTools.ParseDbString(reader["LOCATION"]);
                        person.Note = DbTools.ParseDbString(reader["PEOPLENOTE"]);
                        person.Custom1Label = DbTools.ParseDbString(reader["CUSTOM1LABEL"]);
                        person.Custom1 = DbTools.ParseDbString(reader["CUSTOM1DATA"]);
                        person.Custom2Label = DbTools.ParseDbString(reader["CUSTOM2LABEL"]);
                        person.Custom2 = DbTools.ParseDbString(reader["CUSTOM2DATA"]);
                        person.Custom3Label = DbTools.ParseDbString(reader["CUSTOM3LABEL"]);
                        person.Custom3 = DbTools.ParseDbString(reader["CUSTOM3DATA"]);
                        person.Custom4Label = DbTools.ParseDbString(reader["CUSTOM4LABEL"]);
                        person.Custom4 = DbTools.ParseDbString(reader["CUSTOM4DATA"]);

                        // In case PersonInactive value is unavailable.
                        try { person.PersonInactive = DbTools.ParseDbBool(reader["PERSONINVALID"]); }
                        catch (IndexOutOfRangeException) { person.PersonInactive = false; }

                        // In case the DueDate value is unavailable.
                        if (queryHasDueDate)
                        {
                            try { 
                                // A missing column falls back to the current time, not to a null
                                // or empty date.
                                person.DueDate = DbTools.ParseDateTimeObject ( reader["DUEDATE"] ); 
                            }
                            catch (IndexOutOfRangeException) { person.DueDate = DateTime.Now; }
                        }
                        // Add all the Person ...
                        recordList.Add(person);
                    }
                }
            }
            catch (InvalidOperationException error) { lastError = error.Message; result = false; }
            catch (OleDbException error) { lastError = error.Message; result = false; }
            finally
            {
                // Only the connection is closed. The reader is not disposed explicitly.
                command.Connection.Close();
            }
            // An empty result still returns true. Only exceptions give false.
            return result;
        }

        /// <summary>
        /// Create a datatable of person records as defined by the set of columns specified
        /// in the SearchExpression given, and the query built from the SearchExpression.
        /// 
        /// This assumes that the results should be gathered from 
        /// a database whose field are LASTNAME, FIRSTNAME, IDNUMBER, etc.  
        /// These fields will be collected in the query, and their names converted to the human readable names
        /// which then replace the actual column names in the DataSet that results from this query.
        /// </summary>
        /// <param name="searchExpression">The SearchExpression whose DataPropertyName values will serve as condition clauses for the search.</param>
        /// <param name="dataSet">DataSet that results from the table adapter fill.</param>
        /// <param name="columns">Desired columns to populate the DataSet.  If null default columns are used.</param>
        /// <param name="sortOrder">DataPropertyName values on which to sort the query.</param>
        /// <returns>true if TableAdapter finds rows.</returns>
        public bool Search(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            dataSet = new DataSet();
            // The table name must match the "People" table mapping so the adapter fills this table
            // with renamed columns.
            dataSet.Tables.Add("People");
            OleDbCommand command = null;
            bool result = true;
            try
            {
                command = CreatePeopleSearchQueryCommand(connectionString, searchExpression, "PEOPLE", personPropertyToColumnMap, columns, sortOrder);
                command.Connection.Open();
                // The shared adapter's SelectCommand is replaced on every call, so concurrent
                // searches on one instance interfere.
                tableAdapter.SelectCommand = command;
                tableAdapter.Fill(dataSet.Tables["People"]);
            }
            catch (InvalidOperationException error) { lastError = error.Message; result = false; }
            catch (OleDbException error) { lastError = error.Message; result = false; }
            finally
            {
                command.Connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Updates the record specified by originalRecord with the values in newRecord.
        /// </summary>
        /// <param name="originalRecord"></param>
        /// <param name="newRecord"></param>
        /// <returns></returns>
        public bool UpdateRecord(PersonRecord originalRecord, PersonRecord newRecord)
        {
            OleDbCommand command = new OleDbCommand();
            command.Connection = new OleDbConnection(connectionString);
            command.Connection.Open();
            // Exceptions from the update propagate without closing the connection.
            bool result = UpdateRecord(originalRecord, newRecord, command);
            command.Connection.Close();
            return result;
        }

        /// <summary>
        /// Update record, using values in the originalRecord as conditions for update with values
        /// from newRecord as the new values.
        /// </summary>
        /// <param name="originalRecord"></param>
        /// <param name="newRecord"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public bool UpdateRecord(PersonRecord originalRecord, PersonRecord newRecord, OleDbCommand command)
        {
            StringBuilder sb = new StringBuilder();

            // List of Args
            // Using approach of defining three "columns" as condition clauses for update.
            // These were included here because an update to these fields implies creation of a new record.
            string tableName = "PEOPLE";
            var columnMap = personPropertyToColumnMap;
            object[] args;
            string updateCommand = SqlTools.BuildUpdateCommand(newRecord, out args, columnMap, tableName, null);
            sb.AppendLine(updateCommand);
            // The key fields of the original record select the row, so changing name or ID is
            // possible through newRecord.
            sb.AppendFormat("WHERE LASTNAME = ? AND FIRSTNAME = ? AND IDNUMBER = ?");
            
            // Add previous keys as new args.
            int count = args.Length;
            // Key arguments go after the SET arguments to match the order of the positional "?"
            // markers.
            Array.Resize(ref args, count + 3);
            args[count++] = originalRecord.LastName;
            args[count++] = originalRecord.FirstName;
            args[count] = originalRecord.IdNumber;
            // Prepare query
            command.CommandText = sb.ToString();
            // Clearing lets a caller reuse one command, for example inside a shared transaction.
            command.Parameters.Clear();

            foreach (object obj in args)
            {
                // OLE DB binds by position, so parameter names are ignored and left empty.
                command.Parameters.AddWithValue("", obj);
            }

            return SqlTools.ExecuteNonQueryCommand(command, out lastError);
        }

        /// <summary>
        /// Delete person with given fields from the Person datbase.  This assumes that all properties are
        /// used as condition clauses; that is, only one person will be deleted.
        /// </summary>
        /// <param name="personRecord">The PersonRecord with values to serve as condition clauses for the delete.  Exact match.</param>
        /// <returns>true if successful.</returns>
        public bool DeleteRecord(PersonRecord personRecord)
        {
            StringBuilder sb = new StringBuilder();
  
            // Deletes every row matching the three keys exactly. Rows with the same keys are
            // removed together.
            sb.AppendFormat("DELETE FROM PEOPLE WHERE LASTNAME = ? AND FIRSTNAME = ? AND IDNUMBER = ?");
            string[] args = 
            {
                  personRecord.LastName,
                  personRecord.FirstName,
                  personRecord.IdNumber
            };  
            return SqlTools.ExecuteNonQueryCommand(connectionString, sb.ToString(), args, out lastError);
        }

        /// <summary>
        /// Deletes every row matched by the search expression. An expression producing an empty
        /// where clause would delete the whole table.
        /// </summary>
        public bool DeleteRecords(SearchExpression searchExpression)
        {
            var whereClause = new SqlWhereClause(searchExpression, personPropertyToColumnMap);
            string command = string.Format("DELETE FROM PEOPLE {0}", whereClause.WhereClause);
            
            return SqlTools.ExecuteNonQueryCommand(connectionString, command, whereClause.QueryArgs.ToArray(), out lastError);
        }

        /// <summary>
        /// Provides a count of the records in the Person table.
        /// </summary>
        /// <returns>The number of records in the Person table.</returns>
        public int RecordCount
        {
            get
            {
                int count = 0;
                string query = "SELECT COUNT(*) FROM PEOPLE";
                


                OleDbConnection connection = new OleDbConnection(connectionString);
                try
                {
                    connection.Open();
                    OleDbCommand command = new OleDbCommand(query, connection);
                    // COUNT(*) comes back from Access as an Int32, so the cast holds. On failure
                    // the count stays 0.
                    count = (int) command.ExecuteScalar();
                }
                catch (InvalidOperationException error)
                {
                    lastError = error.Message;
                }
                catch (OleDbException error)
                {
                    lastError = error.Message;
                }
                finally
                {
                    connection.Close();
                }
                return count;
            }
        }

        /// <summary>
        /// Provides a mechanism to update the person ID's in the protocol table when the Person info is updated in the Person table.
        /// </summary>
        /// <param name="originalRecord">Original person as protocol id's are associated with it.</param>
        /// <param name="newRecord">Updated (new) person.</param>
        /// <param name="command">OleDb command that supports query for updating.</param>
        /// <returns>true if successful.</returns>
        internal bool UpdateRelatedPersonKeys(PersonRecord originalRecord, PersonRecord newRecord, OleDbCommand command)
        {
            bool result = true;
            // Changes only the three key columns of rows matching the original keys. The caller
            // owns the open connection and any transaction.
            command.CommandText = "UPDATE PEOPLE SET LASTNAME = ?, FIRSTNAME = ?, IDNUMBER = ? WHERE LASTNAME = ? and FIRSTNAME = ? and IDNUMBER = ?";
            command.Parameters.Clear();
            command.Parameters.AddWithValue("", newRecord.LastName);
            command.Parameters.AddWithValue("", newRecord.FirstName);
            command.Parameters.AddWithValue("", newRecord.IdNumber);

            command.Parameters.AddWithValue("", originalRecord.LastName);
            command.Parameters.AddWithValue("", originalRecord.FirstName);
            command.Parameters.AddWithValue("", originalRecord.IdNumber);
            
            try
            {
                command.ExecuteNonQuery();
            }
            catch ( Exception error )
            {
                // Any exception is caught here, unlike the other methods, which catch only OLE DB
                // and invalid-operation errors.
                lastError = error.Message;
                result = false;
            }
            return result;
        }

        public string[] GetIdNumberList()
        {
            // The array is sized from a separate count query. A row inserted between the two
            // queries overflows the index, and a failed read leaves null entries.
            int count = RecordCount;
            string[] list = new string[count];
            OleDbConnection connection = new OleDbConnection(connectionString);
            try
            {
                connection.Open();
                string query = string.Format("SELECT IDNUMBER FROM PEOPLE");
                OleDbCommand command = new OleDbCommand(query, connection);
                OleDbDataReader reader = command.ExecuteReader();
                int value = 0;
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        list[value++] = DbTools.ParseDbString(reader["IDNUMBER"]);
                    }
                }
            }
            catch ( InvalidOperationException error )
            {
                lastError = error.Message;
            }
            catch ( OleDbException error )
            {
                lastError = error.Message;
            }
            finally
            {
                connection.Close();
            }
            return list;
        }

        /// <summary>
        /// Given SearchExpression and String[] columns corresponding to desired columns from the SearchExpression,
        /// create a query command from the SearchExpression, supporting the special case of the due date.  The SearchExpression
        /// -- or the desired columns -- may contain a DueDate.  This is a special property that looks past the LOT Activity onto
        /// the number of days from that activity to the the specified work date.
        /// </summary>
        /// <param name="connectionString">Connection string.</param>
        /// <param name="searchExpression">SearchExpression serving as an underlying query.</param>
        /// <param name="tableName">Table to query.</param>
        /// <param name="columnMap">Map of data properties to column names.</param>
        /// <param name="columns">Human readable column names from which to derive data and to use in the DataSet.</param>
        /// <param name="sortOrder">If supplied, this gives the column names -- in the data -- on which to sort.</param>
        /// <returns></returns>
        private OleDbCommand CreatePeopleSearchQueryCommand(string connectionString, SearchExpression searchExpression, string tableName, Dictionary<string, string> columnMap, string[] columns, string[] sortOrder)
        {
            // If the request is for a Due Date field, create a unique command for that request.
            if ((columns != null && columns.Contains("DueDate") == true) || searchExpressionHasDueDateProperty(searchExpression) == true)
            {
                // Things are different because we need data (DUEDATE) in another table.
                StringBuilder columnSB = new StringBuilder();

                // Prefixes each column with "P." because the joined query has FIRSTNAME, LASTNAME
                // and IDNUMBER in both tables.
                Dictionary<string, string> columnMapCopy = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> kvp in columnMap)
                {
                    columnMapCopy.Add(kvp.Key, "P." + kvp.Value);
                }
                columnMapCopy.Add("DueDate", "F.DUEDATE");

                string name;
                if (columns != null)
                {
                    bool isFirst = true;
                    foreach (string column in columns)
                    {
                        // convert to Database name and append ...
                        name = string.Empty;
                        // An unknown column name is silently skipped. An all-unknown list leaves
                        // an empty select list.
                        if (column == "DueDate")
                        {
                            if (isFirst == false)
                                columnSB.Append(",");
                            isFirst = false;
                            columnSB.Append("F.DUEDATE");
                        }
                        else if (columnMapCopy.TryGetValue(column, out name))
                        {
                            if (isFirst == false)
                                columnSB.Append(",");
                            isFirst = false;
                            columnSB.AppendFormat("{0}", name);
                        }
                    }
                }
                else
                {
                    // With no columns requested, returns every person column plus the latest due
                    // date.
                    columnSB.Append("P.*, F.DUEDATE");
                }

                StringBuilder whereSB = new StringBuilder();
                SqlWhereClause whereClause = new SqlWhereClause(searchExpression, columnMapCopy);
                // The clause is appended after the fixed condition, so its leading WHERE becomes
                // AND. Upper-casing also affects any literal text inside the clause.
                string whereClauseString = whereClause.WhereClause.ToUpper().Replace("WHERE", "AND");
                whereSB.AppendLine();
                whereSB.AppendLine(whereClauseString);

                StringBuilder sortOrderSB = new StringBuilder();
                if (sortOrder != null)
                {
                    sortOrderSB.Append("ORDER BY ");
                    bool isFirst = true;
                    foreach (string sortColumn in sortOrder)
                    {
                        string sortColumnValue = string.Empty;
                        // Sort names are resolved without the "P." prefix, so a column name shared
                        // by both tables may be ambiguous in the join.
                        if (columnMap.TryGetValue(sortColumn, out sortColumnValue))
                        {
                            if (isFirst == false)
                                sortOrderSB.Append(",");
                            isFirst = false;
                            sortOrderSB.Append(sortColumnValue);
                        }
                        else if (sortColumn.ToLower().StartsWith("asc"))
                        {
                            sortOrderSB.Append(" ASC");
                            break;
                        }
                        else if (sortColumn.ToLower().StartsWith("desc"))
                        {
                            sortOrderSB.Append(" DESC");
                            break;
                        }
                        else if (sortOrderSB.ToString().EndsWith(","))
                        {
                            // An unmapped name drops a trailing comma. An ORDER BY with no mapped
                            // names stays empty and invalid.
                            sortOrderSB.Remove(sortOrderSB.Length - 1, 1);
                        }
                    }
                }


                OleDbConnection connection = new OleDbConnection(connectionString);
                string query = string.Format(dueDateQueryString, columnSB.ToString(), whereSB.ToString(), sortOrderSB.ToString());
                OleDbCommand command = new OleDbCommand(query, connection);
                // Arguments are added in where-clause order to match its positional markers.
                foreach (object obj in whereClause.QueryArgs)
                {
                    command.Parameters.AddWithValue("", obj);
                }
                return command;
            }
            else {
                 // Searches with no due date use the generic query builder on PEOPLE alone.
                 return SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, "PEOPLE", personPropertyToColumnMap, columns, sortOrder);
            }
        }
        #endregion

    }
}
