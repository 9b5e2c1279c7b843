/*
 * Reads and writes the custom field labels and six pick lists as rows of one table. The labels are
 * taken from the first row, and each list is built column by column from the rows after it.
 * GetCustomLabelConfig and SetCustomLabelConfig each open their own connection, and their formats
 * mirror each other. Every row written repeats the four labels, which the reader ignores after the
 * first row, and the blank cells that pad shorter lists are dropped on read. Both methods report
 * failure by returning false and leaving the message in LastError.
 */
using System;
using System.Data.OleDb;
using FitTestData;

namespace AccessDatabaseModule
{
    /// <summary>
    /// Stores the custom field labels and pick lists as rows of the CUSTOM table. The first row
    /// carries the four labels; each later row carries one entry per list in the matching column.
    /// </summary>
    internal class CustomTable
    {
        /// <summary>
        /// Ten positional ? markers. OLE DB matches parameters by order, not by name, so the
        /// AddWithValue calls below must follow this column list exactly.
        /// </summary>
        private const string insertRow = "INSERT INTO CUSTOM (CUSTOM1LABEL,CUSTOM2LABEL,CUSTOM3LABEL,CUSTOM4LABEL,CUSTOM1DATA,CUSTOM2DATA,CUSTOM3DATA,CUSTOM4DATA,LOCATIONDATA,COMPANYDATA) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
        private readonly string connectionString;
        private string lastError = string.Empty;

        public CustomTable(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public string LastError
        {
            get { return lastError; }
            set { lastError = value; }
        }

        /// <summary>
        /// Blank list entries are skipped. An empty table gives an empty record.
        /// </summary>
        public bool GetCustomLabelConfig(out CustomFieldRecord customFieldRecord)
        {
            // Created before the try, so the caller always gets a record; after a failed read it
            // holds whatever rows were read before the error.
            customFieldRecord = new CustomFieldRecord();
            var result = true;
            var oleDbConnection = new OleDbConnection(connectionString);

            try
            {
                oleDbConnection.Open();
                var reader = new OleDbCommand("SELECT * FROM CUSTOM", oleDbConnection).ExecuteReader();
                var firstRow = true;
                while (reader.Read())
                {
                    if (firstRow)
                    {
                        firstRow = false;
                        customFieldRecord.CustomLabel1 = DbTools.ParseDbString(reader["CUSTOM1LABEL"]).Trim();
                        customFieldRecord.CustomLabel2 = DbTools.ParseDbString(reader["CUSTOM2LABEL"]).Trim();
                        customFieldRecord.CustomLabel3 = DbTools.ParseDbString(reader["CUSTOM3LABEL"]).Trim();
                        customFieldRecord.CustomLabel4 = DbTools.ParseDbString(reader["CUSTOM4LABEL"]).Trim();
                        continue;
                    }

                    // Each list fills on its own. If CUSTOM1DATA has three entries and
                    // LOCATIONDATA has one, rows two and three carry blank LOCATIONDATA cells,
                    // which addEntry drops, so Locations ends with one entry.
                    addEntry(customFieldRecord.CustomData1, reader["CUSTOM1DATA"]);
                    addEntry(customFieldRecord.CustomData2, reader["CUSTOM2DATA"]);
                    addEntry(customFieldRecord.CustomData3, reader["CUSTOM3DATA"]);
                    addEntry(customFieldRecord.CustomData4, reader["CUSTOM4DATA"]);
                    addEntry(customFieldRecord.Locations, reader["LOCATIONDATA"]);
                    addEntry(customFieldRecord.Companies, reader["COMPANYDATA"]);
                }
            }
            catch (InvalidOperationException e)
            {
                lastError = e.Message;
                result = false;
            }
            catch (OleDbException e)
            {
                lastError = e.Message;
                result = false;
            }
            finally
            {
                oleDbConnection.Close();
            }

            return result;
        }

        /// <summary>
        /// Entries are trimmed, and an entry that is empty after trimming, including one of only
        /// whitespace, is not added.
        /// </summary>
        private static void addEntry(System.Collections.Generic.List<string> list, object field)
        {
            var entry = DbTools.ParseDbString(field).Trim();
            if (entry != string.Empty)
            {
                list.Add(entry);
            }
        }

        /// <summary>
        /// Replaces the whole table: every row is deleted, then the label row and one row per list
        /// entry are inserted.
        /// </summary>
        public bool SetCustomLabelConfig(CustomFieldRecord customFieldRecord)
        {
            var result = true;
            var oleDbConnection = new OleDbConnection(connectionString);

            try
            {
                oleDbConnection.Open();
                // No transaction covers the delete and the inserts, so a failure part way through
                // leaves the table holding only the rows inserted so far.
                new OleDbCommand("DELETE FROM CUSTOM", oleDbConnection).ExecuteNonQuery();

                // i starts at -1 for the label row, so a DataRowCount of 3 writes four rows: the
                // labels, then entries 0, 1 and 2.
                for (var i = -1; i < customFieldRecord.DataRowCount; i++)
                {
                    var command = new OleDbCommand(insertRow, oleDbConnection);
                    // Every row repeats the four labels, and the reader takes them from the first
                    // row only.
                    command.Parameters.AddWithValue("", customFieldRecord.CustomLabel1);
                    command.Parameters.AddWithValue("", customFieldRecord.CustomLabel2);
                    command.Parameters.AddWithValue("", customFieldRecord.CustomLabel3);
                    command.Parameters.AddWithValue("", customFieldRecord.CustomLabel4);
                    // Row -1 is the label row and carries no list entries.
                    command.Parameters.AddWithValue("", i >= 0 && customFieldRecord.CustomData1.Count > i ? customFieldRecord.CustomData1[i] : string.Empty);
                    // A list with no entry at this index gets an empty cell, which
                    // GetCustomLabelConfig skips on read.
                    command.Parameters.AddWithValue("", i >= 0 && customFieldRecord.CustomData2.Count > i ? customFieldRecord.CustomData2[i] : string.Empty);
                    command.Parameters.AddWithValue("", i >= 0 && customFieldRecord.CustomData3.Count > i ? customFieldRecord.CustomData3[i] : string.Empty);
                    command.Parameters.AddWithValue("", i >= 0 && customFieldRecord.CustomData4.Count > i ? customFieldRecord.CustomData4[i] : string.Empty);
                    command.Parameters.AddWithValue("", i >= 0 && customFieldRecord.Locations.Count > i ? customFieldRecord.Locations[i] : string.Empty);
                    command.Parameters.AddWithValue("", i >= 0 && customFieldRecord.Companies.Count > i ? customFieldRecord.Companies[i] : string.Empty);
                    command.ExecuteNonQuery();
                }
            }
            catch (InvalidOperationException e)
            {
                lastError = e.Message;
                result = false;
            }
            catch (OleDbException e)
            {
                lastError = e.Message;
                result = false;
            }
            finally
            {
                oleDbConnection.Close();
            }

            return result;
        }
    }
}
