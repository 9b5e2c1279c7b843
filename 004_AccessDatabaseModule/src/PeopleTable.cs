/*
 * Reads and writes rows of the PEOPLE table through OLE DB, translating between PersonRecord
 * properties and column names with a property-to-column map and its reverse. Searches go through
 * CreatePeopleSearchQueryCommand. When the columns or the search expression mention DueDate, it
 * switches to a join with FITTEST so each person comes back with their latest due date; otherwise
 * it hands off to SqlTools' generic query builder. Inserts, updates, deletes and duplicate checks
 * treat LASTNAME, FIRSTNAME and IDNUMBER together as the person key. Most calls open and close
 * their own connection, while the overloads that take an OleDbCommand run on the caller's
 * connection. Failures are reported through a false or zero result plus the shared lastError
 * string.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FitTestData;

#endregion

namespace AccessDatabaseModule
{
    public class PeopleTable
    {
        /// <summary>
        /// Reverse of personPropertyToColumnMap, filled in the constructor and used as the source
        /// of the adapter's column mappings.
        /// </summary>
        private readonly Dictionary<string, string> personColumnToPropertyMap;
        /// <summary>
        /// Maps PersonRecord property names to PEOPLE column names for WHERE clauses, sort lists
        /// and UPDATE SET lists; every column value must stay unique because the constructor builds
        /// the reverse map with Add, which throws on a duplicate key.
        /// </summary>
        private readonly Dictionary<string, string> personPropertyToColumnMap = new Dictionary<string, string>
            {
                {"FirstName", "FIRSTNAME"},
                {"LastName", "LASTNAME"},
                {"IdNumber", "IDNUMBER"},
                {"Company", "COMPANY"},
                {"Location", "LOCATION"},
                {"Note", "PEOPNOTE"},
                {"Custom1Label", "CUSTOM1LABEL"},
                {"Custom1", "CUSTOM1DATA"},
                {"Custom2Label", "CUSTOM2LABEL"},
                {"Custom2", "CUSTOM2DATA"},
                {"Custom3Label", "CUSTOM3LABEL"},
                {"Custom3", "CUSTOM3DATA"},
                {"Custom4Label", "CUSTOM4LABEL"},
                {"Custom4", "CUSTOM4DATA"},
                {"PersonInactive", "INACTIVE"}
                // don't include "DueDate" because
                // we don't want to automatically generate a SELECT clause for it
                // we will handle that on a case-by-case basis
            };

        /// <summary>
        /// Adapter reused by the DataSet overload of Search, which assigns a new SelectCommand on
        /// every call.
        /// </summary>
        private readonly OleDbDataAdapter tableAdapter;
        private string connectionString;
        /// <summary>
        /// Message of the most recent failure; calls that pass it as an out argument to SqlTools
        /// reassign it every time, success or not.
        /// </summary>
        private string lastError = string.Empty;
        /// <summary>
        /// Single-entry map used only to detect DueDate in a search expression: it renders the
        /// DueDate property as the marker string dueDatePropertyInQuery.
        /// </summary>
        private readonly Dictionary<string, string> dueDateTestMap = new Dictionary<string, string> { { "DueDate", dueDatePropertyInQuery } };
        public PeopleTable(string connectionString)
        {
            this.connectionString = connectionString;

            this.personColumnToPropertyMap = new Dictionary<string, string>();
            foreach (var kvp in personPropertyToColumnMap)
            {
                personColumnToPropertyMap.Add(kvp.Value, kvp.Key);
            }

            // create a data adapter and populate it with the person table columns
            tableAdapter = new OleDbDataAdapter();
            {
                // Registers a mapping from source table PEOPLE to dataset table People whose
                // column mappings rename each database column to its property name, e.g. PEOPNOTE
                // to Note.
                var peopleTableMapping = tableAdapter.TableMappings.Add(@"PEOPLE", @"People");

                foreach (var kvp in personColumnToPropertyMap)
                {
                    peopleTableMapping.ColumnMappings.Add(kvp.Key.ToString(), kvp.Value.ToString());
                }
                // DUEDATE is added by hand because it is left out of the property map but can
                // appear in a due-date query's results.
                peopleTableMapping.ColumnMappings.Add("DUEDATE", "DueDate");
            }
        }

        public string LastError
        {
            get { return lastError; }
            set { lastError = value; }
        }
        
        #region Public methods
        
        /// <summary>
        /// Inserts a new person after a duplicate check on the three key fields, failing with
        /// "Duplicate entry not allowed" when a match exists; if the check's own search fails,
        /// RecordExists returns false and the insert is still attempted.
        /// </summary>
        public bool AddNewRecord(PersonRecord subjectData)
        {
            if (RecordExists(subjectData))
            {
                lastError = "Duplicate entry not allowed";
                return false;
            }

            // create the insert string
            var newFitData = new StringBuilder();

            newFitData.Append(@"INSERT INTO PEOPLE ");
            newFitData.Append(@"(FIRSTNAME,LASTNAME,IDNUMBER,COMPANY,LOCATION,PEOPNOTE,");
            newFitData.Append(@"CUSTOM1LABEL,CUSTOM1DATA,CUSTOM2LABEL,CUSTOM2DATA,CUSTOM3LABEL,");
            newFitData.Append(@"CUSTOM3DATA,CUSTOM4LABEL,CUSTOM4DATA,INACTIVE)");
            // Fifteen positional placeholders, one per column listed above; OLE DB binds them by
            // position, so args below must keep exactly the same order.
            newFitData.Append(@" VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) ");

            var args = new object[]
                {
                    subjectData.FirstName,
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

            // lastError is assigned through the out argument whether or not the insert succeeds.
            var ret = SqlTools.ExecuteNonQueryCommand(connectionString, newFitData.ToString(), args, out lastError);
            return ret;
        }

        /// <summary>
        /// Returns true only when a search on equal LastName, FirstName and IdNumber succeeds and
        /// finds at least one row; a failed search also yields false, with the reason left in
        /// lastError.
        /// </summary>
        public bool RecordExists(PersonRecord personRecord)
        {
            const SearchCriteria.Comparer C = SearchCriteria.Comparer.EqualTo;
            var se = new SearchExpression("LastName", C, personRecord.LastName);
            se.Add("FirstName", C, personRecord.FirstName);
            se.Add("IdNumber", C, personRecord.IdNumber);
            List<PersonRecord> recordList;
            return Search(se, out recordList, null) && recordList.Count > 0;
        }


        /// <summary>
        ///   Searches for the person meeting the passed search expression
        /// </summary>
        public bool Search(SearchExpression searchExpression, out List<PersonRecord> recordList, string[] sortOrder)
        {
            // The list is created before anything can fail, so callers always get a non-null list;
            // after a failure it may still hold the records read before the error.
            recordList = new List<PersonRecord>();

            var searchOK = true;

            OleDbCommand oleDbCommand = null;
            try
            {
                // determine if due-date property was included in query
                // since we need to use a special query-join for due-date
                var hasDueDateProperty = searchExpressionHasDueDateProperty(searchExpression);

                oleDbCommand = CreatePeopleSearchQueryCommand(connectionString, searchExpression, @"PEOPLE", personPropertyToColumnMap, null, sortOrder);
                oleDbCommand.Connection.Open();

                var reader = oleDbCommand.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var columnCount = reader.FieldCount;

                        var record = new PersonRecord
                            {
                                FirstName = DbTools.ParseDbString(reader["FIRSTNAME"]),
                                LastName = DbTools.ParseDbString(reader["LASTNAME"]),
                                IdNumber = DbTools.ParseDbString(reader["IDNUMBER"]),
                                Company = DbTools.ParseDbString(reader["COMPANY"]),
                                Location = DbTools.ParseDbString(reader["LOCATION"]),
                                Note = DbTools.ParseDbString(reader["PEOPNOTE"]),
                                Custom1Label = DbTools.ParseDbString(reader["CUSTOM1LABEL"]),
                                Custom1 = DbTools.ParseDbString(reader["CUSTOM1DATA"]),
                                Custom2Label = DbTools.ParseDbString(reader["CUSTOM2LABEL"]),
                                Custom2 = DbTools.ParseDbString(reader["CUSTOM2DATA"]),
                                Custom3Label = DbTools.ParseDbString(reader["CUSTOM3LABEL"]),
                                Custom3 = DbTools.ParseDbString(reader["CUSTOM3DATA"]),
                                Custom4Label = DbTools.ParseDbString(reader["CUSTOM4LABEL"]),
                                Custom4 = DbTools.ParseDbString(reader["CUSTOM4DATA"])
                            };

                        // handle any columns on a case-by-case basis
                        // persons.inactive - since it was added after initial .bd version
                        try
                        {
                            // When the INACTIVE column is absent, the reader indexer throws
                            // IndexOutOfRangeException and PersonInactive keeps its default value.
                            record.PersonInactive = DbTools.ParseDbBool(reader["INACTIVE"]);
                        }
                        catch (IndexOutOfRangeException)
                        {
                            // do nothing
                        }

                        // CreatePeopleSearchQueryCommand uses the due-date join in exactly this
                        // case (columns is null here), so DUEDATE exists in the result only when
                        // this flag is set.
                        if (hasDueDateProperty )
                        {
                            record.DueDate = DbTools.ParseDateTimeObject(reader["DUEDATE"]);
                        }

                        recordList.Add(record);
                    }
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
        /// Fills a DataSet table named People with the selected columns; listing DueDate forces the
        /// due-date join, and in that form a null columns array selects every PEOPLE column plus
        /// DUEDATE.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
        {
            dataSet = new DataSet();
            dataSet.Tables.Add("People");

            OleDbCommand oleDbCommand = null;

            var retval = true;

            try
            {
                oleDbCommand = CreatePeopleSearchQueryCommand(connectionString, searchExpression, @"PEOPLE", personPropertyToColumnMap, columns, sortOrder);
                oleDbCommand.Connection.Open();
                // The shared adapter gets this call's command; the connection is opened here and
                // closed in finally.
                tableAdapter.SelectCommand = oleDbCommand;
                tableAdapter.Fill(dataSet.Tables["People"]);
            }
            catch (InvalidOperationException e)
            {
                lastError = e.Message;
                retval = false;
            }
            catch (OleDbException e)
            {
                lastError = e.Message;
                retval = false;
            }
            finally
            {
                oleDbCommand.Connection.Close();
            }

            return retval;
        }

        /// <summary>
        /// Renders the search expression through dueDateTestMap, where DueDate becomes the marker
        /// string, and reports whether that marker appears in the generated clause; the marker is
        /// already upper case, so the ToUpper call cannot hide it.
        /// </summary>
        private bool searchExpressionHasDueDateProperty(SearchExpression se)
        {
            var swc = new SqlWhereClause(se, dueDateTestMap);

            // test whether WhereClause contains the "magic-string"
            // if so, we know it has a due-date property
            return swc.WhereClause.ToUpper().Contains(dueDatePropertyInQuery);
        }

        /// <summary>
        /// Template for the due-date query: {0} takes the column list, {1} the search conditions
        /// rewritten to start with AND, {2} the ORDER BY clause. The RIGHT JOIN keeps every person,
        /// and the filter keeps only the fit-test row whose DUEDATE equals that person's latest
        /// DUEDATE (the TOP 1 subquery ordered descending), or a NULL DUEDATE for people with no
        /// matching fit test; DISTINCT then drops repeated rows.
        /// </summary>
        private static string dueDateQueryString =
            @"select DISTINCT {0}
from FITTEST F
RIGHT JOIN PEOPLE P ON F.LASTNAME = P.LASTNAME AND F.FIRSTNAME = P.FIRSTNAME AND F.IDNUMBER = P.IDNUMBER
WHERE 
(
    (
        F.DUEDATE = (SELECT DISTINCT TOP 1 F2.DUEDATE FROM FITTEST F2 WHERE F2.LASTNAME = F.LASTNAME AND 
            F2.FIRSTNAME =  F.FIRSTNAME AND F.IDNUMBER = F2.IDNUMBER  order by F2.DUEDATE DESC)
        OR F.DUEDATE is NULL
    )
    {1}
)
{2}";

        /// <summary>
        /// Compared against an upper-cased WHERE clause, so it must stay upper case for the check
        /// in searchExpressionHasDueDateProperty to match.
        /// </summary>
        private static string dueDatePropertyInQuery = "*DUE_DATE_PROPERTY_FOUND_IN_QUERY*";

        /// <summary>
        /// Builds the SELECT command for PEOPLE. When DueDate is a requested column or appears in
        /// the search expression, it fills dueDateQueryString with P.- and F.-qualified names and
        /// binds the WHERE arguments itself; otherwise it delegates to
        /// SqlTools.CreateSearchQueryCommand with the unprefixed property map.
        /// </summary>
        private OleDbCommand CreatePeopleSearchQueryCommand(string connectionString, SearchExpression searchExpression, string tableName, Dictionary<string, string> columnMap, string[] columns, string[] sortOrder)
        {

            if ((columns != null && columns.Contains("DueDate")) || searchExpressionHasDueDateProperty(searchExpression))
            {
                // use local string builder for columns because we need to add table-prefixes
                var columnStmt = new StringBuilder();
                var dueDateColumnMap = new Dictionary<string, string>();
                foreach (var kvp in columnMap)
                {
                    // Every mapped column gets the P. prefix because both joined tables have
                    // LASTNAME, FIRSTNAME and IDNUMBER columns, which would otherwise be
                    // ambiguous.
                    dueDateColumnMap.Add(kvp.Key, "P." + kvp.Value); // prepend table name
                }

                // DueDate is qualified with F. because it comes from FITTEST.
                dueDateColumnMap.Add("DueDate", "F.DUEDATE");

                // convert columns to map property values to column names
                if (columns != null)
                {
                    var firstColumn = true;
                    // Each requested property is translated to its qualified column and joined
                    // with commas, and names missing from the map are skipped without error.
                    // Example: columns {"FirstName","DueDate"} gives "P.FIRSTNAME,F.DUEDATE".
                    foreach (var column in columns)
                    {
                        var s = string.Empty;

                        if (column == "DueDate")
                        {
                            if (!firstColumn)
                            {
                                columnStmt.Append(@",");
                            }

                            firstColumn = false;
                            columnStmt.Append("F.DUEDATE");
                        }
                        else if (dueDateColumnMap.TryGetValue(column, out s))
                        {
                            if (!firstColumn)
                            {
                                columnStmt.Append(@",");
                            }

                            firstColumn = false;
                            columnStmt.AppendFormat(@"{0}", s);
                        }
                    }
                }
                else // "*"
                {
                    // With no column list, every PEOPLE column is returned plus the latest due
                    // date.
                    columnStmt.Append("P.*, F.DUEDATE");
                }

                var exprStmt = new StringBuilder();

                var swc = new SqlWhereClause(searchExpression, dueDateColumnMap);
                // Conditions are built against the qualified map; the clause is upper-cased and
                // its WHERE keyword becomes AND so it extends the template's due-date filter at
                // {1}.
                var exprString = swc.WhereClause.ToUpper().Replace("WHERE", "AND");

                exprStmt.AppendLine();
                exprStmt.AppendLine(exprString);

                var sortStmt = new StringBuilder();
                if (sortOrder != null)
                {
                    sortStmt.Append("ORDER BY ");
                    var firstSort = true;
                    // Sort entries are property names, optionally followed by a direction word.
                    // Example: {"LastName","FirstName","desc"} produces "ORDER BY
                    // P.LASTNAME,P.FIRSTNAME DESC".
                    foreach (var sortColumn in sortOrder)
                    {
                        string colExpr;
                        // Sort columns are looked up in the prefixed dueDateColumnMap, so the ORDER BY
                        // uses qualified column names such as P.LASTNAME.
                        if (dueDateColumnMap.TryGetValue(sortColumn, out colExpr))
                        {
                            if (!firstSort)
                            {
                                sortStmt.Append(",");
                            }

                            firstSort = false;
                            sortStmt.Append(colExpr);
                        }
                        else
                        {
                            // An unmapped entry starting with asc or desc appends that direction
                            // and ends the loop, so any later entries are ignored; any other
                            // unmapped entry adds nothing.
                            if (sortColumn.ToLower().StartsWith("asc"))
                            {
                                sortStmt.Append(" ASC");
                                break;
                            }

                            if (sortColumn.ToLower().StartsWith("desc"))
                            {
                                sortStmt.Append(" DESC");
                                break;
                            }

                            if (sortStmt.ToString().EndsWith(","))
                            {
                                sortStmt.Remove(sortStmt.Length - 1, 1);
                            }
                        }
                    }
                }

                // The connection is created unopened; the caller opens it and closes it.
                var con = new OleDbConnection(connectionString);
                var queryString = string.Format(dueDateQueryString, columnStmt.ToString(), exprStmt.ToString(), sortStmt.ToString());
                var cmd = new OleDbCommand(queryString, con);

                foreach (var obj in swc.QueryArgs)
                {
                    // OLE DB binds ? placeholders by position and ignores names, so the arguments
                    // must be added in the order SqlWhereClause produced them.
                    cmd.Parameters.AddWithValue("", obj); // param name needs not be anything
                }

                return cmd;
             }

            return SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, @"PEOPLE", personPropertyToColumnMap, columns, sortOrder);
        }

        /// <summary>
        ///   Updates the person record in the database from the data contained in the newRecord argument
        /// </summary>
        /// <param name="originalRecord"> The PersonRecord object identifying the database rows to update </param>
        /// <param name="newRecord"> The PersonRecord object to use for updating the database rows </param>
        /// <returns> true if the update succeeded </returns>
        public bool UpdateRecord(PersonRecord originalRecord, PersonRecord newRecord)
        {
            // Opens a dedicated connection for this update and closes it afterwards; the duplicate
            // check inside the overload runs on a separate connection created by Search.
            var command = new OleDbCommand();

            command.Connection = new OleDbConnection(connectionString);
            command.Connection.Open();

            var retval = UpdateRecord(originalRecord, newRecord, command);

            command.Connection.Close();

            return retval;
        }

        /// <summary>
        /// Runs the update on a caller-supplied command whose connection is already open, so it can
        /// share that connection with other statements such as UpdateRelatedPersonKeys. The
        /// duplicate check runs only when one of the three key fields differs, since an unchanged
        /// key always matches the row being updated.
        /// </summary>
        public bool UpdateRecord(PersonRecord originalRecord, PersonRecord newRecord, OleDbCommand command)
        {
            // check for duplication if updating the name or id
            var nameChanged = !(originalRecord.LastName == newRecord.LastName && originalRecord.FirstName == newRecord.FirstName && originalRecord.IdNumber == newRecord.IdNumber);
            if (nameChanged && RecordExists(newRecord))
            {
                lastError = "Duplicate entry not allowed";
                return false;
            }

            var updateProtocol = new StringBuilder();
            
            const string TableName = @"PEOPLE";
            var columnMap = personPropertyToColumnMap as Dictionary<string, string>;

            object[] args;
            // The SET part and its positional values come from SqlTools.BuildUpdateCommand over
            // the property map, with the values returned in args.
            var cmdString = SqlTools.BuildUpdateCommand(newRecord, out args, columnMap, TableName, null);

            updateProtocol.AppendLine(cmdString);
            updateProtocol.AppendFormat(@"WHERE LASTNAME = ? AND FIRSTNAME = ? AND IDNUMBER = ?");

            // make room for lastname, firstname, idnumber
            var i = args.Length;
            // The WHERE placeholders come after the SET placeholders, so the original key values
            // are appended: with n SET values they land at indices n, n+1 and n+2, in the clause's
            // LASTNAME, FIRSTNAME, IDNUMBER order. Matching on the original key lets the update
            // change the key itself.
            Array.Resize(ref args, i + 3);

            args[i++] = originalRecord.LastName;
            args[i++] = originalRecord.FirstName;
            args[i] = originalRecord.IdNumber;

            command.CommandText = updateProtocol.ToString();
            // Cleared because the command can be reused between calls, and leftover parameters
            // would shift every positional binding.
            command.Parameters.Clear();

            foreach (var obj in args)
            {
                command.Parameters.AddWithValue("", obj);
            }

            var ret = SqlTools.ExecuteNonQueryCommand(command, out lastError);
            return ret;
        }
        
        /// <summary>
        /// Deletes by the full three-column key, so only rows matching all three values are
        /// removed.
        /// </summary>
        public bool DeleteRecord(PersonRecord personRecord)
        {
            var deleteCommand = new StringBuilder();
            deleteCommand.AppendFormat(@"DELETE FROM PEOPLE WHERE LASTNAME = ? AND FIRSTNAME = ? AND IDNUMBER = ?");

            string[] args = {personRecord.LastName, personRecord.FirstName, personRecord.IdNumber};

            var ret = SqlTools.ExecuteNonQueryCommand(connectionString, deleteCommand.ToString(), args, out lastError);
            return ret;
        }

        /// <summary>
        /// Deletes every row matching the search expression, translated with the unprefixed
        /// property map; DueDate is not in that map.
        /// </summary>
        public bool DeleteRecords(SearchExpression searchExpression)
        {
            var se = new SqlWhereClause(searchExpression, personPropertyToColumnMap);
            var deleteCommand = string.Format(@"DELETE FROM PEOPLE {0}", se.WhereClause);
            return SqlTools.ExecuteNonQueryCommand(connectionString, deleteCommand, se.QueryArgs.ToArray(), out lastError);
        }

        /// <summary>
        /// Counts every PEOPLE row on a new connection; after a caught error it returns 0 and
        /// leaves the message in lastError, so 0 alone does not distinguish an empty table from a
        /// failure.
        /// </summary>
        public int RecordCount
        {
            get
            {
                var ret = 0;
                var queryString = @"SELECT COUNT(*) FROM PEOPLE";
                var oleDbConnection = new OleDbConnection(connectionString);

                try
                {
                    oleDbConnection.Open();
                    var oleDbCommand = new OleDbCommand(queryString, oleDbConnection);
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
        #endregion
        #region Private methods
        // Updates the key columns of a person record
        internal bool UpdateRelatedPersonKeys(PersonRecord originalRecord, PersonRecord newRecord, OleDbCommand command)
        {
            // Rewrites only the three key columns on the caller's open command, with the SET
            // parameters taking the new values and the WHERE parameters the original ones, added
            // in that order; unlike the other methods, it turns any exception into a false result.
            var ret = true;

            var updateFitTestPeopleTable = new StringBuilder();
            updateFitTestPeopleTable.AppendFormat(@"UPDATE PEOPLE SET LASTNAME = ?, FIRSTNAME = ?, IDNUMBER = ? WHERE LASTNAME = ? and FIRSTNAME = ? and IDNUMBER = ?");
            command.CommandText = updateFitTestPeopleTable.ToString();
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
            catch (Exception e)
            {
                lastError = e.Message;
                ret = false;
            }

            return ret;
        }

        #endregion
    }
}
