/*
 * Exercises an IFitTestDatabase implementation end to end by writing random daily-check records,
 * reading each one back in three ways, and then deleting them all. RunTest clears the shared
 * report and runs one ten-record pass through RunDailyCheckTest. Each record is saved, checked for
 * existence, searched into a typed list and into a DataSet, and compared with the original. Any
 * failure sets the boolean result to false and appends a line to the report, which ErrorReport
 * returns, so read ErrorReport after the run. Deletion happens in a second loop, only after every
 * record has been written and checked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace FitTestData
{
    public class DatabaseTest
    {
        private IFitTestDatabase database;

        public string ErrorReport
        {
            get
            {
                return report.ToString();
            }
        }
        /// <summary>
        /// Holds the failure messages from a run. RunTest replaces it, but calling
        /// RunDailyCheckTest directly appends to whatever text is already there.
        /// </summary>
        private StringBuilder report = new StringBuilder();

        public DatabaseTest(IFitTestDatabase database)
        {
            this.database = database;
        }

        public bool RunTest()
        {
            report = new StringBuilder();


            return
                RunDailyCheckTest(10);
        }


        /// <summary>
        /// Returns true only if every step succeeds for every record. With loops of zero nothing is
        /// written and the result is true, while a negative value throws when the array is
        /// allocated.
        /// </summary>
        public bool RunDailyCheckTest(int loops)
        {
            Random r = new Random();
            bool bResult = true;

            DailyCheckRecord[] records = new DailyCheckRecord[loops];

            for (int i = 0; i < loops; ++i)
            {
                DailyCheckRecord record = new DailyCheckRecord();
                // Builds "80xx" plus a seven-digit random number, for example "80xx4821937".
                record.SN = "80xx" + r.Next(1000000, 9000000).ToString();
                record.TestDateTime = DateTime.Now;
                record.ClassifierResult = r.NextDouble();
                record.MaxFFResult = r.Next(990000);
                record.MinParticleResult = r.Next(5000);
                record.N95Enabled = r.NextDouble() >= .5;
                record.ZeroCountResult = r.Next(999);

                // Keeps each record so the cleanup loop can delete it afterwards.
                records[i] = record;

                // The result of this first existence check is discarded.
                database.DailyCheckRecordExists(record);
                if (!database.SaveDailyCheckRecord(record, false))
                {
                    bResult = false;
                    report.AppendLine("SaveDailyCheckRecord failed: " + database.LastError);
                }

                if (!database.DailyCheckRecordExists(record))
                {
                    bResult = false;
                    report.AppendLine("DailyCheckRecordExists failed" + database.LastError);
                }

                // Renders the timestamp with the database's own DateTimeFormatString rather than
                // the default ToString, and matches on both that value and the SN.
                SearchExpression expess = new SearchExpression("TestDateTime", SearchCriteria.Comparer.EqualTo,
                    record.TestDateTime.ToString(database.DateTimeFormatString));
                expess.Add("SN", SearchCriteria.Comparer.EqualTo, record.SN);


                List<DailyCheckRecord> results;
                if (!database.SearchDailyCheck(expess, out results, null))
                {
                    bResult = false;
                    report.AppendLine("SearchDailyCheck failed" + database.LastError);
                }

                // Exactly one match is required: zero means the saved row was not found, and more
                // than one means the date and SN pair also matched other rows.
                if (results.Count != 1)
                {
                    bResult = false;
                    report.AppendLine("SearchDailyCheck part 2 failed");
                }

                // The Count check stops results[0] from throwing when the search found nothing.
                if (results.Count > 0 && !record.IsEqualTo(results[0]))
                {
                    bResult = false;
                    report.AppendLine("record comparison failed");
                }


                DataSet set;
                if (!database.SearchDailyCheck(expess, out set, null, null))
                {
                    bResult = false;
                    report.AppendLine("SearchDailyCheck (DataSet) failed");
                }
                else if (set.Tables.Count == 0 || set.Tables[0].Rows.Count == 0)
                {
                    bResult = false;
                    report.AppendLine("SearchDailyCheck (DataSet) returned no rows");
                }
                else
                {
                    // Rebuilds a record from the first row, filling only the columns the table
                    // contains, so the comparison also checks how columns map to fields.
                    DailyCheckRecord tempRec = new DailyCheckRecord();
                    DataTable table = set.Tables[0];

                    if (table.Columns.Contains("SN"))
                    {
                        tempRec.SN = table.Rows[0].ItemArray[table.Columns["SN"].Ordinal].ToString();
                    }

                    if (table.Columns.Contains("ClassifierResult"))
                    {
                        tempRec.ClassifierResult = Convert.ToDouble(
                            table.Rows[0].ItemArray[table.Columns["ClassifierResult"].Ordinal].ToString());
                    }

                    if (table.Columns.Contains("TestDateTime"))
                    {
                        // DateTime.Parse reads the text using the current culture.
                        tempRec.TestDateTime = DateTime.Parse(
                            table.Rows[0].ItemArray[table.Columns["TestDateTime"].Ordinal].ToString());
                    }

                    if (table.Columns.Contains("MaxFFResult"))
                    {
                        tempRec.MaxFFResult = Convert.ToInt32(
                            table.Rows[0].ItemArray[table.Columns["MaxFFResult"].Ordinal].ToString());
                    }

                    if (table.Columns.Contains("MinParticleResult"))
                    {
                        tempRec.MinParticleResult = Convert.ToInt32(
                            table.Rows[0].ItemArray[table.Columns["MinParticleResult"].Ordinal].ToString());
                    }

                    if (table.Columns.Contains("N95Enabled"))
                    {
                        // The boolean column's text goes through DbTools.ParseDbBool instead of
                        // Convert.
                        tempRec.N95Enabled = DbTools.ParseDbBool(
                            table.Rows[0].ItemArray[table.Columns["N95Enabled"].Ordinal].ToString());
                    }

                    if (table.Columns.Contains("ZeroCountResult"))
                    {
                        tempRec.ZeroCountResult = Convert.ToInt32(
                            table.Rows[0].ItemArray[table.Columns["ZeroCountResult"].Ordinal].ToString());
                    }



                    if (!record.IsEqualTo(tempRec))
                    {
                        bResult = false;
                        report.AppendLine("record comparison (DataSet) failed");
                    }
                }


            }


            //cleanup
            for (int i = 0; i < loops; ++i)
            {
                // Each record is deleted and must then no longer exist. A failure here also makes
                // the whole run return false.
                DailyCheckRecord record = records[i];

                if (!database.DeleteDailyCheckRecord(record))
                {
                    bResult = false;
                    report.AppendLine("DeleteDailyCheckRecord failed" + database.LastError);
                }

                if (database.DailyCheckRecordExists(record))
                {
                    bResult = false;
                    report.AppendLine("DailyCheckRecordExists part 2 check failed" + database.LastError);
                }
            }


            return bResult;
        }
    }
}
