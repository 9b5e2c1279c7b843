/*
 * Reads and updates the PROTOCOL table, where each row holds one named protocol with settings for
 * two models side by side: plain columns for model 8020 and N-suffixed columns for model 8028.
 * Search expands every row into two ProtocolRecord objects, one per model, that share the name,
 * exercise names, exclude flags, period and ENDONEXFFFAIL. UpdateRecord picks the column map from
 * the record's model, so only that model's timing columns are written. Adding and deleting are not
 * supported and always return false, and read and update errors are reported through lastError.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using FitTestData;


namespace AccessDatabaseModule
{
    internal class ProtocolTable : IProtocolTable
    {
        /// <summary>
        /// Model tags set on records built by Search and compared in UpdateRecord to choose the
        /// column map.
        /// </summary>
        private const string Model_8020 = "8020";
        private const string Model_8028 = "8028";
        private string connectionString;
        /// <summary>
        /// Reverse of protocolPropertyToColumnMap, used only to rename DataSet columns to property
        /// names.
        /// </summary>
        private readonly Dictionary<string, string> protocolColumnToPropertyMap;

        private string lastError = string.Empty;
        /// <summary>
        /// Property-to-column map for the 8020 settings, with exercise slots Exercise[0] to
        /// Exercise[11] mapped to columns numbered 1 to 12; Search also uses it to build queries.
        /// </summary>
        private Dictionary<string, string> protocolPropertyToColumnMap = new Dictionary<string, string>
            {
                {"Name", "PROTOCOL"},
                {"AmbientPurgeTime", "AMBPURGE"},
                {"AmbientSampleTime", "AMBSAMPLE"},
                {"MaskPurgeTime", "MASKPURGE"},
                {"Exercise[0].Name", "EXERCISE1"},
                {"Exercise[0].MaskSampleTime", "MASKSAMP1"},
                {"Exercise[0].Exclude", "EXCLUDE1"},
                {"Exercise[1].Name", "EXERCISE2"},
                {"Exercise[1].MaskSampleTime", "MASKSAMP2"},
                {"Exercise[1].Exclude", "EXCLUDE2"},
                {"Exercise[2].Name", "EXERCISE3"},
                {"Exercise[2].MaskSampleTime", "MASKSAMP3"},
                {"Exercise[2].Exclude", "EXCLUDE3"},
                {"Exercise[3].Name", "EXERCISE4"},
                {"Exercise[3].MaskSampleTime", "MASKSAMP4"},
                {"Exercise[3].Exclude", "EXCLUDE4"},
                {"Exercise[4].Name", "EXERCISE5"},
                {"Exercise[4].MaskSampleTime", "MASKSAMP5"},
                {"Exercise[4].Exclude", "EXCLUDE5"},
                {"Exercise[5].Name", "EXERCISE6"},
                {"Exercise[5].MaskSampleTime", "MASKSAMP6"},
                {"Exercise[5].Exclude", "EXCLUDE6"},
                {"Exercise[6].Name", "EXERCISE7"},
                {"Exercise[6].MaskSampleTime", "MASKSAMP7"},
                {"Exercise[6].Exclude", "EXCLUDE7"},
                {"Exercise[7].Name", "EXERCISE8"},
                {"Exercise[7].MaskSampleTime", "MASKSAMP8"},
                {"Exercise[7].Exclude", "EXCLUDE8"},
                {"Exercise[8].Name", "EXERCISE9"},
                {"Exercise[8].MaskSampleTime", "MASKSAMP9"},
                {"Exercise[8].Exclude", "EXCLUDE9"},
                {"Exercise[9].Name", "EXERCISE10"},
                {"Exercise[9].MaskSampleTime", "MASKSAMP10"},
                {"Exercise[9].Exclude", "EXCLUDE10"},
                {"Exercise[10].Name", "EXERCISE11"},
                {"Exercise[10].MaskSampleTime", "MASKSAMP11"},
                {"Exercise[10].Exclude", "EXCLUDE11"},
                {"Exercise[11].Name", "EXERCISE12"},
                {"Exercise[11].MaskSampleTime", "MASKSAMP12"},
                {"Exercise[11].Exclude", "EXCLUDE12"},
                {"MonthsBetweenTests", "PERIOD"},
                {"EndOnExerciseFFFail", "ENDONEXFFFAIL"}
            };

        /// <summary>
        /// Same properties as the map above, but the timing properties point at the N-suffixed 8028
        /// columns; the name, exercise name, exclude, period and ENDONEXFFFAIL columns are
        /// identical in both maps.
        /// </summary>
        private Dictionary<string, string> protocolN95PropertyToColumnMap = new Dictionary<string, string>
            {
                {"Name", "PROTOCOL"},
                {"Exercise[0].Name", "EXERCISE1"},
                {"Exercise[0].Exclude", "EXCLUDE1"},
                {"Exercise[1].Name", "EXERCISE2"},
                {"Exercise[1].Exclude", "EXCLUDE2"},
                {"Exercise[2].Name", "EXERCISE3"},
                {"Exercise[2].Exclude", "EXCLUDE3"},
                {"Exercise[3].Name", "EXERCISE4"},
                {"Exercise[3].Exclude", "EXCLUDE4"},
                {"Exercise[4].Name", "EXERCISE5"},
                {"Exercise[4].Exclude", "EXCLUDE5"},
                {"Exercise[5].Name", "EXERCISE6"},
                {"Exercise[5].Exclude", "EXCLUDE6"},
                {"Exercise[6].Name", "EXERCISE7"},
                {"Exercise[6].Exclude", "EXCLUDE7"},
                {"Exercise[7].Name", "EXERCISE8"},
                {"Exercise[7].Exclude", "EXCLUDE8"},
                {"Exercise[8].Name", "EXERCISE9"},
                {"Exercise[8].Exclude", "EXCLUDE9"},
                {"Exercise[9].Name", "EXERCISE10"},
                {"Exercise[9].Exclude", "EXCLUDE10"},
                {"Exercise[10].Name", "EXERCISE11"},
                {"Exercise[10].Exclude", "EXCLUDE11"},
                {"Exercise[11].Name", "EXERCISE12"},
                {"Exercise[11].Exclude", "EXCLUDE12"},
                {"MonthsBetweenTests", "PERIOD"},
                {"AmbientPurgeTime", "AMBPURGEN"},
                {"AmbientSampleTime", "AMBSAMPLEN"},
                {"MaskPurgeTime", "MASKPURGEN"},
                {"Exercise[0].MaskSampleTime", "MASKSMP1N"},
                {"Exercise[1].MaskSampleTime", "MASKSMP2N"},
                {"Exercise[2].MaskSampleTime", "MASKSMP3N"},
                {"Exercise[3].MaskSampleTime", "MASKSMP4N"},
                {"Exercise[4].MaskSampleTime", "MASKSMP5N"},
                {"Exercise[5].MaskSampleTime", "MASKSMP6N"},
                {"Exercise[6].MaskSampleTime", "MASKSMP7N"},
                {"Exercise[7].MaskSampleTime", "MASKSMP8N"},
                {"Exercise[8].MaskSampleTime", "MASKSMP9N"},
                {"Exercise[9].MaskSampleTime", "MASKSMP10N"},
                {"Exercise[10].MaskSampleTime", "MASKSMP11N"},
                {"Exercise[11].MaskSampleTime", "MASKSMP12N"},
                {"EndOnExerciseFFFail", "ENDONEXFFFAIL"}
            };

        public ProtocolTable(string connectionString)
        {
            this.connectionString = connectionString;

            // Every column value in protocolPropertyToColumnMap is distinct, so building the
            // reverse map with Add does not hit a duplicate key.
            protocolColumnToPropertyMap = new Dictionary<string, string>();
            foreach (var kvp in protocolPropertyToColumnMap)
            {
                protocolColumnToPropertyMap.Add(kvp.Value, kvp.Key);
            }
        }

        public string LastError
        {
            get { return lastError; }
            set { lastError = value; }
        }

        /// <summary>
        /// Inserting protocols is not supported; it returns false without touching the database or
        /// lastError.
        /// </summary>
        public bool AddNewRecord(ProtocolRecord protocolRecord)
        {
            // n/a
            return false;
        }

        /// <summary>
        /// Returns true only when the search succeeds and finds at least one row; a failed search
        /// also returns false.
        /// </summary>
        public bool RecordExists(ProtocolRecord protocolRecord)
        {
            var se = new SearchExpression("PROTOCOL", SearchCriteria.Comparer.EqualTo, protocolRecord.Name);
            List<ProtocolRecord> recordList;
            if (Search(se, out  recordList, null))
            {
                return recordList.Count > 0;
            }

            // exception
            return false;
        }

        /// <summary>
        /// Each matching row yields two records, 8020 first then 8028, so the list holds twice as
        /// many entries as rows; after a failure it may still hold those read before the error.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out List<ProtocolRecord> recordList, string[] sortOrder)
        {
            recordList = new List<ProtocolRecord>();

            var searchOK = true;

            OleDbCommand oleDbCommand = null;
            try
            {
                oleDbCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, @"PROTOCOL", protocolPropertyToColumnMap, null, sortOrder);
                oleDbCommand.Connection.Open();

                var reader = oleDbCommand.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        var pr8020 = new ProtocolRecord();
                        var pr8028 = new ProtocolRecord();

                        pr8020.Name = reader["PROTOCOL"].ToString();
                        pr8028.Name = reader["PROTOCOL"].ToString();

                        // 8020 timings come from the plain columns and 8028 timings from the
                        // N-suffixed ones, while ENDONEXFFFAIL and PERIOD are read into both.
                        pr8020.Model = Model_8020;
                        pr8020.AmbientPurgeTime = DbTools.ParseDbInt(reader["AMBPURGE"]);
                        pr8020.AmbientSampleTime = DbTools.ParseDbInt(reader["AMBSAMPLE"]);
                        pr8020.MaskPurgeTime = DbTools.ParseDbInt(reader["MASKPURGE"]);
                        pr8020.EndOnExerciseFFFail = DbTools.ParseDbBool(reader["ENDONEXFFFAIL"]);
                        pr8020.MonthsBetweenTests = DbTools.ParseDbInt(reader["PERIOD"]);

                        pr8028.Model = Model_8028;
                        pr8028.AmbientPurgeTime = DbTools.ParseDbInt(reader["AMBPURGEN"]);
                        pr8028.AmbientSampleTime = DbTools.ParseDbInt(reader["AMBSAMPLEN"]);
                        pr8028.MaskPurgeTime = DbTools.ParseDbInt(reader["MASKPURGEN"]); 
                        pr8028.EndOnExerciseFFFail = DbTools.ParseDbBool(reader["ENDONEXFFFAIL"]);
                        pr8028.MonthsBetweenTests = DbTools.ParseDbInt(reader["PERIOD"]);

                        // generate exercise list
                        var numExercises = 0;
                        // Walks the twelve exercise slots, filling a slot only when EXERCISE{n} is
                        // non-empty, so empty slots keep whatever the new ProtocolRecord held.
                        // Example: slot index 2 reads EXERCISE3, MASKSAMP3 for 8020, MASKSMP3N for
                        // 8028 and EXCLUDE3. Exercise must have at least twelve entries.
                        for ( var c = 0 ; c < 12; c++ )
                        {
                            var exname = string.Format("EXERCISE{0}", c + 1);
                            var masksampname = string.Format("MASKSAMP{0}", c + 1);
                            var masksampnname = string.Format("MASKSMP{0}N", c + 1);
                            var excludename = string.Format("EXCLUDE{0}", c + 1);
                            if (!string.IsNullOrEmpty(DbTools.ParseDbString(reader[exname])))
                            {
                                // Name and exclude flag go to both records through chained
                                // assignment, while the mask sample time is read separately for
                                // each model.
                                pr8020.Exercise[c].Name = pr8028.Exercise[c].Name = reader[exname].ToString();
                                pr8020.Exercise[c].MaskSampleTime = DbTools.ParseDbInt(reader[masksampname]);
                                pr8028.Exercise[c].MaskSampleTime = DbTools.ParseDbInt(reader[masksampnname]);
                                pr8020.Exercise[c].Exclude = pr8028.Exercise[c].Exclude = DbTools.ParseDbBool(reader[excludename]);
                                numExercises++;
                            }
                        }

                        recordList.Add(pr8020);
                        recordList.Add(pr8028);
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
        /// Fills the DataSet from the PROTOCOL table, then renames result columns from database
        /// names to property names.
        /// </summary>
        public bool Search(SearchExpression searchExpression, out System.Data.DataSet dataSet, string[] columns, string[] sortOrder)
        {
            dataSet = new System.Data.DataSet();

            var searchOK = true;

            OleDbCommand oleDbCommand = null;
            try
            {
                oleDbCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, "[PROTOCOL]", protocolPropertyToColumnMap, null, sortOrder);
                oleDbCommand.Connection.Open();

                var dataAdapter = new OleDbDataAdapter(oleDbCommand);
                dataAdapter.Fill(dataSet);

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

            // Only columns found in the reverse map are renamed, e.g. AMBPURGE becomes
            // AmbientPurgeTime; the N-suffixed 8028 columns and other unmapped columns keep their
            // database names because that map is built from the 8020 map alone.
            if (dataSet.Tables.Count > 0)
            {
                // take care of protocols table column names
                for (var i = 0; i < dataSet.Tables[0].Columns.Count; i++)
                {
                    string c;
                    if (protocolColumnToPropertyMap.TryGetValue(dataSet.Tables[0].Columns[i].ColumnName, out c))
                    {
                        dataSet.Tables[0].Columns[i].ColumnName = c;
                    }
                }
            }

            return searchOK;
        }

        /// <summary>
        /// Updates the protocol named originalRecord.Name with newRecord's values; model 8028
        /// writes through the N-column map and any other model through the plain map, so the other
        /// model's timing columns stay untouched.
        /// </summary>
        public bool UpdateRecord(ProtocolRecord originalRecord, ProtocolRecord newRecord)
        {
            var updateString = new StringBuilder();

            Dictionary<string, string> map;
            if (newRecord.Model == Model_8028)
            {
                map = protocolN95PropertyToColumnMap;
            }
            else
            {
                map = protocolPropertyToColumnMap;
            }

            const string TableName = @"PROTOCOL";

            object[] args;
            // The callback lets Exclude values be written in the table's text form rather than as
            // booleans.
            var cmdString = SqlTools.BuildUpdateCommand(newRecord, out args, map, TableName, updateProtocolRecordCallback);

            updateString.AppendLine(cmdString);
            updateString.AppendFormat(@"WHERE PROTOCOL = ?");

            // make room for original record's protocol name
            var i = args.Length;
            // Adds one slot after the SET arguments for the WHERE PROTOCOL = ? placeholder; with n
            // SET values the original name goes at index n, so renaming a protocol still matches
            // its old row.
            Array.Resize(ref args, i + 1);

            args[i] = originalRecord.Name;

            var ret = SqlTools.ExecuteNonQueryCommand(connectionString, updateString.ToString(), args, out lastError);

            return ret;
        }

        /// <summary>
        /// Converts a boolean Exclude to "X" for true or an empty string for false; every other
        /// property, and an Exclude value that is not a bool, goes through
        /// SqlTools.DefaultPropertyProcessor.
        /// </summary>
        private string updateProtocolRecordCallback(string propertyName, object value)
        {
            var ret = string.Empty;

            if (propertyName == "Exclude" && value.GetType() == typeof(bool))
            {
                ret = (bool)value ? @"X" : @"";
            }
            else
            {
                ret = SqlTools.DefaultPropertyProcessor(propertyName, value);
            }

            return ret;
        }

        /// <summary>
        /// Deleting is not supported; both delete methods return false without touching the
        /// database.
        /// </summary>
        public bool DeleteRecord(ProtocolRecord protocolRecord)
        {
            // n/a
            return false;
        }

        public bool DeleteRecords(SearchExpression se)
        {
            // n/a
            return false;
        }

        /// <summary>
        /// Counts every PROTOCOL row on a new connection; after a caught error it returns 0 with
        /// lastError set, so 0 can also mean failure.
        /// </summary>
        public int RecordCount
        {
            get
            {
                var ret = 0;
                var queryString = @"SELECT COUNT(*) FROM PROTOCOL";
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

        #region Miscellaneous stuff

        /// <summary>
        /// Returns the distinct values of the PROTOCOL column, with lastError assigned through the
        /// out argument.
        /// </summary>
        public string[] GetProtocolNameList()
        {
            return SqlTools.GetDistinctValuesFromTableColumn(connectionString, "PROTOCOL", "PROTOCOL", out lastError);
        }

        /// <summary>
        /// Same helper with MODEL in place of PROTOCOL as the first argument; lastError is assigned
        /// through the out argument.
        /// </summary>
        public string[] GetProtocolModelList()
        {
            return SqlTools.GetDistinctValuesFromTableColumn(connectionString, "MODEL", "PROTOCOL", out lastError);
        }

        #endregion
    }
}
