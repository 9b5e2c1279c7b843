/*
 * Stores the custom field configuration in the keyless Custom table and reads it back: four labels
 * plus lists of four custom data values, locations and companies. SetCustomLabelConfig flattens
 * the record into a DataTable whose first row holds the labels and whose later rows each hold one
 * item from each list. It then deletes every existing row and inserts the new ones.
 * GetCustomLabelConfig reads all rows through GetData and rebuilds the record from them. Cells are
 * read by position, so the column order of the Custom table matters. Caught failures are reported
 * through a bool and LastError rather than thrown.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace SqlDatabaseModule
{
    class CustomTable
    {
        /// <summary>
        /// Holds the message of the most recent caught InvalidOperationException or OleDbException;
        /// it is not cleared on success, so it can still hold a message from an earlier call.
        /// </summary>
        public string LastError
        {
            get { return lastError; }
            set { lastError = value; }
        }
        string tableName = "Custom";

        private string connectionString;
        private string lastError = "No error";

        public CustomTable(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Returns false with an empty record and LastError set when the read fails; an empty
        /// Custom table gives true with an empty record.
        /// </summary>
        public bool GetCustomLabelConfig(out FitTestData.CustomFieldRecord customFieldRecord)
        {
            DataTable customTable = null;
            bool result = false;

            customFieldRecord = new FitTestData.CustomFieldRecord();

            if (GetData(out customTable))
            {
                result = true;
                customFieldRecord = DataTableToCustomFieldRecord(customTable);
            }
            else
            {
                result = false;
                customFieldRecord = new FitTestData.CustomFieldRecord();
            }

            return result;
        }

        /// <summary>
        /// Replaces the whole configuration. The DELETE runs before the insert and outside any
        /// transaction, so if the insert then fails the table is left empty and false is returned.
        /// </summary>
        public bool SetCustomLabelConfig(FitTestData.CustomFieldRecord customFieldRecord)
        {
            bool result = false;
            OleDbCommand oleDbCommand = null;
            OleDbConnection oleDbConnection = new OleDbConnection(connectionString); 
            DataTable customDataTable = CustomFieldRecordToDataTable(customFieldRecord);

            try
            {
                oleDbConnection.Open();

                // Cleanup first
                oleDbCommand = new OleDbCommand("DELETE FROM CUSTOM", oleDbConnection);
                oleDbCommand.Connection = oleDbConnection;
                oleDbCommand.ExecuteNonQuery();

                // Use DataAdapter to add values
                OleDbDataAdapter customDataAdapter = new OleDbDataAdapter("SELECT * FROM CUSTOM", oleDbConnection);
                // The builder reads the schema of SELECT * FROM CUSTOM to generate an INSERT, and
                // passing true names the parameters after the columns. Every row of the built
                // DataTable is in the Added state, so Update issues one INSERT per row.
                OleDbCommandBuilder builder = new OleDbCommandBuilder(customDataAdapter);
                OleDbCommand insertCommand = builder.GetInsertCommand(true);
                customDataAdapter.InsertCommand = insertCommand;
                customDataAdapter.Update(customDataTable);
                result = true;
            }
            catch (System.InvalidOperationException ioExcpetion)
            {
                LastError = ioExcpetion.Message;

                result = false;

            }
            catch (OleDbException dbException)
            {
                LastError = dbException.Message;

                result = false;
            }
            finally
            {
                // Closes the connection whether the work succeeded or not; exception types other
                // than the two caught still propagate after this runs.
                oleDbConnection.Close();

            }

            return result;
        }

        /// <summary>
        /// Loads every row of the Custom table into dataTable; on a caught failure dataTable stays
        /// empty and false is returned.
        /// </summary>
        private bool GetData(out DataTable dataTable)
        {
            dataTable = new DataTable();
            bool result = false;
            OleDbCommand oleDbCommand = null;

            try
            {
                // Get data into table
                oleDbCommand = new OleDbCommand("SELECT * FROM CUSTOM");
                oleDbCommand.Connection = new OleDbConnection(connectionString);

                // Open connection
                oleDbCommand.Connection.Open();

                // Fill in the table with results
                OleDbDataAdapter dapter = new OleDbDataAdapter(oleDbCommand);
                dapter.Fill(dataTable);

                result = true;

            }
            catch (System.InvalidOperationException ioExcpetion)
            {
                LastError = ioExcpetion.Message;

                result = false;
            }
            catch (OleDbException dbException)
            {
                LastError = dbException.Message;

                result = false;
            }
            finally
            {
                oleDbCommand.Connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Builds the column layout of the Custom table. The first row carries the labels in
        /// columns 0-3 and fixed text in the data columns, which DataTableToCustomFieldRecord
        /// ignores. Each later row repeats the labels and holds item i of every list.
        /// </summary>
        public DataTable CustomFieldRecordToDataTable(FitTestData.CustomFieldRecord customFieldRecord)
        {
            DataTable table = new DataTable();
            
            table.Columns.Add("CUSTOM1LABEL");
            table.Columns.Add("CUSTOM2LABEL");
            table.Columns.Add("CUSTOM3LABEL");
            table.Columns.Add("CUSTOM4LABEL");
            table.Columns.Add("CUSTOM1DATA");
            table.Columns.Add("CUSTOM2DATA");
            table.Columns.Add("CUSTOM3DATA");
            table.Columns.Add("CUSTOM4DATA");
            table.Columns.Add("LOCATIONDATA");
            table.Columns.Add("COMPANYDATA");
            
            object[] firstRow = new object[10];
            firstRow[0] = customFieldRecord.CustomLabel1;
            firstRow[1] = customFieldRecord.CustomLabel2;
            firstRow[2] = customFieldRecord.CustomLabel3;
            firstRow[3] = customFieldRecord.CustomLabel4;
            firstRow[4] = "CustomData1";
            firstRow[5] = "CustomData2";
            firstRow[6] = "CustomData3";
            firstRow[7] = "CustomData4";
            firstRow[8] = "LOCATIONS";
            firstRow[9] = "COMPANIES";

            table.Rows.Add(firstRow);

            // Add all the others
            for (int i = 0; i < customFieldRecord.DataRowCount; i++)
            {
                object[] row = new object[10];
                row[0] = customFieldRecord.CustomLabel1;
                row[1] = customFieldRecord.CustomLabel2;
                row[2] = customFieldRecord.CustomLabel3;
                row[3] = customFieldRecord.CustomLabel4;
                row[4] = customFieldRecord.CustomData1.Count > i ? customFieldRecord.CustomData1[i] : string.Empty;
                row[5] = customFieldRecord.CustomData2.Count > i ? customFieldRecord.CustomData2[i] : string.Empty;
                row[6] = customFieldRecord.CustomData3.Count > i ? customFieldRecord.CustomData3[i] : string.Empty;
                row[7] = customFieldRecord.CustomData4.Count > i ? customFieldRecord.CustomData4[i] : string.Empty;
                row[8] = customFieldRecord.Locations.Count > i ? customFieldRecord.Locations[i] : string.Empty;
                row[9] = customFieldRecord.Companies.Count > i ? customFieldRecord.Companies[i] : string.Empty;
                // Add row to table
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Takes labels from the first row only and list items from the remaining rows only,
        /// matching the layout written by CustomFieldRecordToDataTable.
        /// </summary>
        private FitTestData.CustomFieldRecord DataTableToCustomFieldRecord(DataTable customDataTable)
        {
            bool firstRow = true;
            FitTestData.CustomFieldRecord customRecord = new FitTestData.CustomFieldRecord();

            foreach (DataRow row in customDataTable.Rows)
            {
                if (firstRow)
                {
                    firstRow = false;

                    customRecord.CustomLabel1 = row.ItemArray[0].ToString().Trim();
                    customRecord.CustomLabel2 = row.ItemArray[1].ToString().Trim();
                    customRecord.CustomLabel3 = row.ItemArray[2].ToString().Trim();
                    customRecord.CustomLabel4 = row.ItemArray[3].ToString().Trim();
                }
                else
                {
                    // Cells are trimmed, and empty or NULL cells are skipped, since
                    // DBNull.ToString gives an empty string. Each list therefore keeps only
                    // non-blank values in row order, and a stored value that was only whitespace
                    // is lost.
                    string customData1 = row.ItemArray[4].ToString().Trim();
                    if (!string.IsNullOrEmpty(customData1))
                    {
                        customRecord.CustomData1.Add(customData1);
                    }

                    string customData2 = row.ItemArray[5].ToString().Trim();
                    if (!string.IsNullOrEmpty(customData2))
                    {
                        customRecord.CustomData2.Add(customData2);
                    }
                    
                    string customData3 = row.ItemArray[6].ToString().Trim();
                    if (!string.IsNullOrEmpty(customData3))
                    {
                        customRecord.CustomData3.Add(customData3);
                    }
                    
                    string customData4 = row.ItemArray[7].ToString().Trim();
                    if (!string.IsNullOrEmpty(customData4))
                    {
                        customRecord.CustomData4.Add(customData4);
                    }
                    
                    string locationData = row.ItemArray[8].ToString().Trim();
                    if (!string.IsNullOrEmpty(locationData))
                    {
                        customRecord.Locations.Add(locationData);
                    }

                    string companyData = row.ItemArray[9].ToString().Trim();
                    if (!string.IsNullOrEmpty(companyData))
                    {
                        customRecord.Companies.Add(companyData);
                    }
                } 
            }

            return customRecord;
        }
    }
}
