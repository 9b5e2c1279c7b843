/*
 * Converts loosely typed database field values into bools, ints, doubles, strings and dates, using
 * fixed fallbacks when a value is null, DBNull or unreadable. It also moves five kinds of record,
 * either between two IFitTestDatabase instances or into delimited text files. Each copy method
 * searches the source with the given expression, checks each hit against the destination, then
 * adds, overwrites or skips it and tallies the outcome in a RecordCopyStats. Each export method
 * searches the source, renders a header line plus one delimited line per record, and writes or
 * appends them all to a file in one call. Both groups report progress through the optional
 * delegate under a fixed section key, sending -1 at the start of a stage. The numeric parsers
 * share the culture held in DbToolsCulture.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace FitTestData
{
    public static class DbTools
    {
        /// <summary>
        /// Used by ParseDbInt, ParseDbFitFactor, GetDbInt and GetDbDouble so that '.' is read as
        /// the decimal point whatever the machine's culture. It is a public mutable field, so
        /// assigning another culture changes how all four of them parse.
        /// </summary>
        public static System.Globalization.CultureInfo DbToolsCulture = new System.Globalization.CultureInfo("en-US");

        /// <summary>
        /// Reads a date written in the given export format, with the current culture or else with
        /// culture. Returns false for text in another layout.
        /// </summary>
        public static bool TryParseExportDate(string text, string format, System.Globalization.CultureInfo culture, out DateTime result)
        {
            // The current culture is tried first, so when the text fits the layout under both
            // cultures, the current culture's reading wins. When both attempts fail, result holds
            // DateTime.MinValue, which is what TryParseExact leaves in it.
            return DateTime.TryParseExact(text, format, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out result)
                || DateTime.TryParseExact(text, format, culture, System.Globalization.DateTimeStyles.None, out result);
        }

        /// <summary>
        /// Reads day-first text such as dd/mm/yyyy hh:mm:ss or dd-mm-yyyy hh:mm:ss. Slashes become
        /// dashes; the part before the first space gives day, month and year in that order, and the
        /// part after it gives hour, minute and second.
        /// </summary>
        public static DateTime ParseDateTime(string dateTimeString)
        {
            dateTimeString = dateTimeString.Replace('/', '-');
            string[] topSplit = dateTimeString.Split(' ');
            string[] dateSplit = topSplit[0].Split('-');
            // The time part is indexed outside the try, so text without a space throws
            // IndexOutOfRangeException here instead of falling back; callers must supply both the
            // date and the time part.
            string[] timeSplit = topSplit[1].Split(':');
            // Fallback value. A non-number, a missing date or time part, or an out-of-range value
            // such as month 13 is swallowed by the catch, and the current local time is returned
            // in its place.
            DateTime dt = DateTime.Now;
            try
            {
                // The DateTime constructor takes year, month, day, so the date parts are passed in
                // reverse of their order in the text: index 2, then 1, then 0.
                dt = new DateTime(Convert.ToInt32(dateSplit[2]), Convert.ToInt32(dateSplit[1]), Convert.ToInt32(dateSplit[0]), Convert.ToInt32(timeSplit[0]), Convert.ToInt32(timeSplit[1]), Convert.ToInt32(timeSplit[2]));
            }
            catch (Exception)
            {
            }
            return dt;
        }
        public static DateTime ParseDateTimeObject(object dateTime)
        {
            // Null and DBNull both map to the current local time, the same fallback ParseDateTime
            // uses.
            if ((dateTime == null) || (Convert.IsDBNull(dateTime)))
            {
                return DateTime.Now;
            }
            // Any other value is unboxed directly, so a field holding a string, or any type other
            // than DateTime, throws InvalidCastException.
            return (DateTime)dateTime;
        }
        public static bool ParseDbBool(object field)
        {
            bool b = false;
            if ((field != null) && (!Convert.IsDBNull(field)))
            {
                string s = field.ToString().ToLower().Trim();
                // Only the first character after lowercasing and trimming decides the result.
                // "Yes", "TRUE", "1", "x" and "pass" give true; "0", "no", "false" and an empty
                // string give false. Null and DBNull also give false.
                b = (s.StartsWith("t") || (s.StartsWith("y")) || (s.StartsWith("1")) || (s.StartsWith("x")) || (s.StartsWith("p")));
            }
            return b;
        }
        public static int ParseDbInt(object field)
        {
            int val = 0;
            if ((field != null) && (!Convert.IsDBNull(field)))
            {
                string s = field.ToString().ToLower().Trim();
                // Empty or whitespace-only text is skipped before conversion and yields 0, like
                // null and DBNull.
                if (s != string.Empty)
                {
                    // The text goes through decimal, so fractional values are accepted and then
                    // truncated toward zero by the cast: "12.7" gives 12 and "-3.9" gives -3. Only
                    // FormatException is caught, so a number outside the int range throws
                    // OverflowException from the cast.
                    try { val = (int)Convert.ToDecimal(s, DbToolsCulture); }
                    catch (FormatException) { val = 0; }
                }
            }
            return val;
        }
        public static int ParseDbFitFactor(object field)
        {
            int val = 0;
            if ((field != null) && (!Convert.IsDBNull(field)))
            {
                string s = field.ToString().ToLower().Trim();
                if (s != string.Empty)
                {
                    // The text "200+" is mapped to 201 so that it compares greater than 200 while
                    // the result stays an int. Every other value follows the same
                    // decimal-and-truncate path as ParseDbInt.
                    if (s == "200+")
                    {
                        val = 201;
                    }
                    else
                    {
                        try { val = (int)Convert.ToDecimal(s, DbToolsCulture); }
                        catch (FormatException) { val = 0; }
                    }
                }
            }
            return val;
        }
        public static int GetDbInt(object field)
        {
            int result = 0;
            if ((field != null) && (!Convert.IsDBNull(field)))
            {
                // Convert.ToInt32 rounds a boxed number half to even. A numeric string with a
                // fraction fails here with FormatException, then falls to GetDbDouble and is
                // truncated by the cast. So boxed 3.5 gives 4, but the string "3.5" gives 3. Text
                // that is not a number at all ends as 0 through GetDbDouble.
                try { result = Convert.ToInt32(field, DbToolsCulture); }
                catch (FormatException) { result = (int)GetDbDouble(field); }
            }
            return result;
        }
        public static double GetDbDouble(object field)
        {
            double result = 0;
            if ((field != null) && (!Convert.IsDBNull(field)))
            {
                // Strings are read with DbToolsCulture, so "0.5" parses as 0.5 on any machine.
                // Unparseable text gives 0, the same value as null and DBNull.
                try { result = Convert.ToDouble(field, DbToolsCulture); }
                catch (FormatException) { result = 0; }
            }
            return result;
        }
        public static string ParseDbString(object field)
        {
            string result = string.Empty;
            if ((field != null) && (!Convert.IsDBNull(field)))
            {
                // Any non-null value becomes text through its own ToString, so numbers and dates
                // come out in the current culture's format, not DbToolsCulture's.
                result = field.ToString();
            }
            return result;
        }
        #region COPY_RECORDS
        /// <summary>
        /// Tally returned by each copy method. An entry that is updated counts in both totalSuccess
        /// and totalOverwrite. errorMessages gets one entry per failed add or update, taken from
        /// the destination's LastError right after the failing call.
        /// </summary>
        public class RecordCopyStats
        {
            public int totalSuccess = 0;
            public int totalError = 0;
            public int totalSkipped = 0;
            public int totalOverwrite = 0;
            public int totalRecords { get { return totalSuccess + totalError + totalSkipped + totalOverwrite; } }
            public List<string> errorMessages = new List<string>();
        }
        /// <summary>
        /// Copies people matched by searchExpression from source into destination. A record already
        /// present is updated when overwrite is true and skipped otherwise; a missing one is added.
        /// A failure on one record is counted and the loop moves on, so one bad record does not
        /// stop the copy.
        /// </summary>
        public static RecordCopyStats CopyPeopleRecords(IFitTestDatabase source, IFitTestDatabase destination, SearchExpression searchExpression, bool overwrite, DbToolsProgressDelegate progressReport)
        {
            RecordCopyStats copyStats = new RecordCopyStats();
            // -1 is sent before the search, while no record count is known yet.
            if (progressReport != null) { progressReport("PEOPLE_RECORDS", -1); }
            List<PersonRecord> list = null;
            source.SearchPeople(searchExpression, out list);
            for (int i = 0; i < list.Count; i++)
            {
                PersonRecord person = list[i];
                // Progress is 1 plus the share already done as a truncated percentage, computed
                // before this record is handled. With 4 records it reports 1, 26, 51 and 76; the
                // 100 sent after the loop marks completion.
                if (progressReport != null) { progressReport("PEOPLE_RECORDS", 1 + (int)(((float)i / (float)list.Count) * 100)); }
                // Whether the destination already holds the record decides between update and add;
                // the match itself is decided by the destination's PersonRecordExists.
                if (destination.PersonRecordExists(person))
                {
                    if (overwrite)
                    {
                        if (!destination.UpdatePersonRecord(person, person))
                        {
                            // LastError is read immediately after the failed call, so the stored
                            // message belongs to this record.
                            copyStats.errorMessages.Add(destination.LastError);
                            copyStats.totalError++;
                        }
                        else
                        {
                            copyStats.totalOverwrite++;
                            copyStats.totalSuccess++;
                        }
                    }
                    else
                    {
                        copyStats.totalSkipped++;
                    }
                }
                else
                {
                    if (!destination.AddNewTestSubjectRecord(person, false))
                    {
                        copyStats.errorMessages.Add(destination.LastError);
                        copyStats.totalError++;
                    }
                    else
                    {
                        copyStats.totalSuccess++;
                    }
                }
            }
            if (progressReport != null) { progressReport("PEOPLE_RECORDS", 100); }
            return copyStats;
        }
        /// <summary>
        /// Same search, exists-check, update-or-add and tally flow as CopyPeopleRecords, applied to
        /// respirator records and reported under the RESPIRATOR_RECORDS key.
        /// </summary>
        public static RecordCopyStats CopyMaskRecords(IFitTestDatabase source, IFitTestDatabase destination, SearchExpression searchExpression, bool overwrite, DbToolsProgressDelegate progressReport)
        {
            RecordCopyStats copyStats = new RecordCopyStats();
            if (progressReport != null) { progressReport("RESPIRATOR_RECORDS", -1); }
            List<MaskRecord> list = null;
            source.SearchMask(searchExpression, out list);
            int i = 0;
            foreach (MaskRecord record in list)
            {
                // i++ yields the count before this record, so the percentages match the people
                // copy: 1 for the first record, rising toward 100.
                if (progressReport != null) { progressReport("RESPIRATOR_RECORDS", 1 + (int)(((float)i++ / (float)list.Count) * 100)); }
                if (destination.MaskRecordExists(record))
                {
                    if (overwrite)
                    {
                        if (!destination.UpdateMaskRecord(record, record))
                        {
                            copyStats.errorMessages.Add(destination.LastError);
                            copyStats.totalError++;
                        }
                        else
                        {
                            copyStats.totalOverwrite++;
                            copyStats.totalSuccess++;
                        }
                    }
                    else
                    {
                        copyStats.totalSkipped++;
                    }
                }
                else
                {
                    if (!destination.AddNewMaskRecord(record, false))
                    {
                        copyStats.errorMessages.Add(destination.LastError);
                        copyStats.totalError++;
                    }
                    else
                    {
                        copyStats.totalSuccess++;
                    }
                }
            }
            if (progressReport != null) { progressReport("RESPIRATOR_RECORDS", 100); }
            return copyStats;
        }
        /// <summary>
        /// Same flow as CopyPeopleRecords for protocol records, reported under PROTOCOL_RECORDS.
        /// </summary>
        public static RecordCopyStats CopyProtocolRecords(IFitTestDatabase source, IFitTestDatabase destination, SearchExpression searchExpression, bool overwrite, DbToolsProgressDelegate progressReport)
        {
            RecordCopyStats copyStats = new RecordCopyStats();
            if (progressReport != null) { progressReport("PROTOCOL_RECORDS", -1); }
            int i = 0;
            List<ProtocolRecord> list = null;
            source.SearchProtocol(searchExpression, out list);
            foreach (ProtocolRecord record in list)
            {
                if (progressReport != null) { progressReport("PROTOCOL_RECORDS", 1 + (int)(((float)i++ / (float)list.Count) * 100)); }
                if (destination.ProtocolRecordExists(record))
                {
                    if (overwrite)
                    {
                        if (!destination.UpdateProtocolRecord(record, record))
                        {
                            copyStats.errorMessages.Add(destination.LastError);
                            copyStats.totalError++;
                        }
                        else
                        {
                            copyStats.totalOverwrite++;
                            copyStats.totalSuccess++;
                        }
                    }
                    else
                    {
                        copyStats.totalSkipped++;
                    }
                }
                else
                {
                    if (!destination.AddNewProtocolRecord(record, false))
                    {
                        copyStats.errorMessages.Add(destination.LastError);
                        copyStats.totalError++;
                    }
                    else
                    {
                        copyStats.totalSuccess++;
                    }
                }
            }
            if (progressReport != null) { progressReport("PROTOCOL_RECORDS", 100); }
            return copyStats;
        }
        /// <summary>
        /// Same flow as CopyPeopleRecords for fit test results; new ones are added through
        /// AddNewTestResultRecord.
        /// </summary>
        public static RecordCopyStats CopyFitTestRecords(IFitTestDatabase source, IFitTestDatabase destination, SearchExpression searchExpression, bool overwrite, DbToolsProgressDelegate progressReport)
        {
            RecordCopyStats copyStats = new RecordCopyStats();
            if (progressReport != null) { progressReport("FIT_TEST_RECORDS", -1); }
            List<FitTestDataRecord> fitTestList = null;
            source.SearchFitTestData(searchExpression, out fitTestList);
            int i = 0;
            foreach (FitTestDataRecord fitTest in fitTestList)
            {
                if (progressReport != null) { progressReport("FIT_TEST_RECORDS", 1 + (int)(((float)i++ / (float)fitTestList.Count) * 100)); }
                if (destination.FitTestRecordExists(fitTest))
                {
                    if (overwrite)
                    {
                        if (!destination.UpdateFitTestRecord(fitTest, fitTest))
                        {
                            copyStats.errorMessages.Add(destination.LastError);
                            copyStats.totalError++;
                        }
                        else
                        {
                            copyStats.totalOverwrite++;
                            copyStats.totalSuccess++;
                        }
                    }
                    else
                    {
                        copyStats.totalSkipped++;
                    }
                }
                else
                {
                    if (!destination.AddNewTestResultRecord(fitTest, false))
                    {
                        copyStats.errorMessages.Add(destination.LastError);
                        copyStats.totalError++;
                    }
                    else
                    {
                        copyStats.totalSuccess++;
                    }
                }
            }
            if (progressReport != null) { progressReport("FIT_TEST_RECORDS", 100); }
            return copyStats;
        }
        /// <summary>
        /// Unlike the other copy methods, overwrite here deletes the existing daily check and saves
        /// the new one. The result of the delete is not checked. If the save then fails, the old
        /// record is saved back and an error is counted. A successful overwrite counts as
        /// success only, not as an overwrite.
        /// </summary>
        public static RecordCopyStats CopyDailyCheckRecords(IFitTestDatabase source, IFitTestDatabase destination, SearchExpression searchExpression, bool overwrite, DbToolsProgressDelegate progressReport)
        {
            RecordCopyStats copyStats = new RecordCopyStats();
            if (progressReport != null) { progressReport("DAILY_CHECK_RECORDS", -1); }
            List<DailyCheckRecord> dailyCheckRecords = null;
            source.SearchDailyCheck(searchExpression, out dailyCheckRecords);
            int i = 0;
            foreach (DailyCheckRecord dcRecord in dailyCheckRecords)
            {
                if (progressReport != null) { progressReport("DAILY_CHECK_RECORDS", 1 + (int)(((float)i++ / (float)dailyCheckRecords.Count) * 100)); }
                // Created fresh for each record, so a rollback only restores rows deleted for this
                // record. When nothing was deleted it stays empty, and a failed save restores
                // nothing.
                List<DailyCheckRecord> replaced = new List<DailyCheckRecord>();
                if (destination.DailyCheckRecordExists(dcRecord))
                {
                    if (overwrite)
                    {
                        // Before the delete, the destination rows with the same SN and exactly the
                        // same TestDateTime are fetched, so they can be saved back if the new
                        // record fails to save.
                        destination.SearchDailyCheck(new SearchExpression("SN", SearchCriteria.Comparer.EqualTo, dcRecord.SN), out replaced);
                        replaced = replaced.FindAll(r => r.TestDateTime == dcRecord.TestDateTime);
                        destination.DeleteDailyCheckRecord(dcRecord);
                    }
                    else
                    {
                        copyStats.totalSkipped++;
                        // continue skips the save entirely; without it, an existing record would
                        // be saved again even though overwrite is false.
                        continue;
                    }
                }
                // Reached both for new records and after an overwrite delete, so one save call
                // covers both cases.
                if (!destination.SaveDailyCheckRecord(dcRecord, false))
                {
                    copyStats.errorMessages.Add(destination.LastError);
                    copyStats.totalError++;
                    // Each deleted row is saved back one by one. The results of these saves are
                    // not counted, so only the original failure appears in the stats.
                    replaced.ForEach(r => destination.SaveDailyCheckRecord(r, false));
                }
                else
                {
                    copyStats.totalSuccess++;
                }
            }
            if (progressReport != null) { progressReport("DAILY_CHECK_RECORDS", 100); }
            return copyStats;
        }
        #endregion COPY_RECORDS
        #region EXPORT_RECORDS
        /// <summary>
        /// Splits a line as the exports write it. A field that starts with a quote runs to the
        /// quote followed by the delimiter, so a delimiter inside a quoted value stays in it;
        /// other fields end at the next delimiter.
        /// </summary>
        public static string[] SplitDelimited(string line, char delimiter)
        {
            List<string> fields = new List<string>();
            int start = 0;
            while (true)
            {
                int end = line.IndexOf(delimiter, start);
                // start < line.Length guards this check when the line ends with a delimiter and
                // start has moved past the last character.
                if (start < line.Length && line[start] == '"')
                {
                    // For a quoted field, the search is for a closing quote followed by the
                    // delimiter, and end is moved one forward onto the delimiter so the closing
                    // quote stays in the field. Example with ',' on "a,b",c: the pair is found at
                    // 4, end becomes 5, the field is "a,b" with its quotes kept, and start moves
                    // to 6.
                    end = line.IndexOf("\"" + delimiter, start + 1);
                    end = end < 0 ? -1 : end + 1;
                }
                // No further delimiter, or a quoted field never closed before one, makes the rest
                // of the line the last field. So "a," yields "a" and an empty last field, and an
                // empty line yields one empty field.
                if (end < 0)
                {
                    fields.Add(line.Substring(start));
                    return fields.ToArray();
                }
                fields.Add(line.Substring(start, end - start));
                start = end + 1;
            }
        }
        /// <summary>
        /// Writes a header line and one delimited line per matching person to exportFilePath.
        /// Returns true once the file call succeeds, with statusMessage left as "ok". A failed
        /// search returns false with the source's LastError. An exception from the file write is
        /// caught and returns false with its message.
        /// </summary>
        public static bool ExportPeopleRecords(IFitTestDatabase source, String exportFilePath, SearchExpression searchExpression, char delimiter, System.Text.Encoding encoding, out string statusMessage, DbToolsProgressDelegate progressReport, bool append = false)
        {
            bool result = false;
            statusMessage = "ok";
            if (progressReport != null) { progressReport("PEOPLE_RECORDS", -1); }
            List<PersonRecord> recordList;
            if (source.SearchPeople(searchExpression, out recordList))
            {
                // One slot more than the record count, so the header line fits at index 0.
                string[] quotedPeopleRecords = new string[recordList.Count + 1];
                int i = 0;
                quotedPeopleRecords[i++] = PersonRecord.DelimitedHeaderString(delimiter);
                foreach (PersonRecord record in recordList)
                {
                    // Setting Delimiter alters the record objects returned by the search. It must
                    // happen before ToDelimitedString so the line uses the chosen delimiter.
                    record.Delimiter = delimiter;
                    quotedPeopleRecords[i++] = record.ToDelimitedString();
                    // Here i already counts the header and the record just rendered, because the
                    // percentage is computed after the increment.
                    if (progressReport != null) { progressReport("PEOPLE_RECORDS", 1 + (int)(((float)i / (float)recordList.Count) * 100)); }
                }
                try
                {
                    // -1 is sent again before the file write, which reports no progress of its
                    // own.
                    if (progressReport != null) { progressReport("PEOPLE_RECORDS", -1); }
                    if (append)
                    {
                        // AppendAllLines creates the file if it is missing. Appending still writes
                        // the header line, so each appended batch starts with its own header.
                        System.IO.File.AppendAllLines(exportFilePath, quotedPeopleRecords, encoding);
                    }
                    else
                    {
                        // WriteAllLines replaces any existing content of the file.
                        System.IO.File.WriteAllLines(exportFilePath, quotedPeopleRecords, encoding);
                    }
                    result = true;
                }
                catch (Exception e)
                {
                    result = false;
                    statusMessage = e.Message;
                }
            }
            else
            {
                result = false;
                statusMessage = source.LastError;
            }
            return result;
        }
        /// <summary>
        /// Same search, render and write flow as ExportPeopleRecords, for respirator records under
        /// RESPIRATOR_RECORDS.
        /// </summary>
        public static bool ExportMaskRecords(IFitTestDatabase source, String exportFilePath, SearchExpression searchExpression, char delimiter, System.Text.Encoding encoding, out string statusMessage, DbToolsProgressDelegate progressReport, bool append = false)
        {
            bool result = false;
            statusMessage = "ok";
            if (progressReport != null) { progressReport("RESPIRATOR_RECORDS", -1); }
            List<MaskRecord> recordList;
            if (source.SearchMask(searchExpression, out recordList))
            {
                string[] quotedMaskRecords = new string[recordList.Count + 1];
                int i = 0;
                quotedMaskRecords[i++] = MaskRecord.DelimitedHeaderString(delimiter);
                foreach (MaskRecord record in recordList)
                {
                    record.Delimiter = delimiter;
                    quotedMaskRecords[i++] = record.ToDelimitedString();
                    if (progressReport != null) { progressReport("RESPIRATOR_RECORDS", 1 + (int)(((float)i / (float)recordList.Count) * 100)); }
                }
                try
                {
                    if (progressReport != null) { progressReport("RESPIRATOR_RECORDS", -1); }
                    if (append)
                    {
                        System.IO.File.AppendAllLines(exportFilePath, quotedMaskRecords, encoding);
                    }
                    else
                    {
                        System.IO.File.WriteAllLines(exportFilePath, quotedMaskRecords, encoding);
                    }
                    result = true;
                }
                catch (Exception e)
                {
                    result = false;
                    statusMessage = e.Message;
                }
            }
            else
            {
                result = false;
                statusMessage = source.LastError;
            }
            return result;
        }
        /// <summary>
        /// Same flow as ExportPeopleRecords for protocol records under PROTOCOL_RECORDS.
        /// </summary>
        public static bool ExportProtocolRecords(IFitTestDatabase source, String exportFilePath, SearchExpression searchExpression, char delimiter, System.Text.Encoding encoding, out string statusMessage, DbToolsProgressDelegate progressReport, bool append = false)
        {
            bool result = false;
            statusMessage = "ok";
            if (progressReport != null) { progressReport("PROTOCOL_RECORDS", -1); }
            List<ProtocolRecord> recordList;
            if (source.SearchProtocol(searchExpression, out recordList))
            {
                string[] quotedProtocolRecords = new string[recordList.Count + 1];
                int i = 0;
                quotedProtocolRecords[i++] = ProtocolRecord.DelimitedHeaderString(delimiter);
                foreach (ProtocolRecord record in recordList)
                {
                    record.Delimiter = delimiter;
                    quotedProtocolRecords[i++] = record.ToDelimitedString();
                    if (progressReport != null) { progressReport("PROTOCOL_RECORDS", 1 + (int)(((float)i / (float)recordList.Count) * 100)); }
                }
                try
                {
                    if (progressReport != null) { progressReport("PROTOCOL_RECORDS", -1); }
                    if (append)
                    {
                        System.IO.File.AppendAllLines(exportFilePath, quotedProtocolRecords, encoding);
                    }
                    else
                    {
                        System.IO.File.WriteAllLines(exportFilePath, quotedProtocolRecords, encoding);
                    }
                    result = true;
                }
                catch (Exception e)
                {
                    result = false;
                    statusMessage = e.Message;
                }
            }
            else
            {
                result = false;
                statusMessage = source.LastError;
            }
            return result;
        }
        /// <summary>
        /// The numbers passed on are the members' positions, 0 for YyyyMmDd through 3 for DdMmYyyy,
        /// so reordering the members changes the index every exported record receives.
        /// </summary>
        public enum FitTestExportDateFormatID { YyyyMmDd, YyyyDdMm, MmDdYyyy, DdMmYyyy }
        /// <summary>
        /// Same flow as ExportPeopleRecords, except that each record is also given the chosen date
        /// format index before it is rendered.
        /// </summary>
        public static bool ExportFitTestRecords(FitTestExportDateFormatID dateFormatID, IFitTestDatabase source, String exportFilePath, SearchExpression searchExpression, char delimiter, System.Text.Encoding encoding, out string statusMessage, DbToolsProgressDelegate progressReport, bool append = false)
        {
            bool result = false;
            statusMessage = "ok";
            if (progressReport != null) { progressReport("FIT_TEST_RECORDS", -1); }
            List<FitTestDataRecord> recordList;
            if (source.SearchFitTestData(searchExpression, out recordList))
            {
                string[] quotedFitTestRecords = new string[recordList.Count + 1];
                int i = 0;
                quotedFitTestRecords[i++] = FitTestDataRecord.DelimitedHeaderString(delimiter);
                foreach (FitTestDataRecord record in recordList)
                {
                    record.Delimiter = delimiter;
                    // Both this index and the delimiter are stored on the record itself and are
                    // assigned before ToDelimitedString renders it.
                    record.DateTimeFormatIndex = (int)dateFormatID;
                    quotedFitTestRecords[i++] = record.ToDelimitedString();
                    if (progressReport != null) { progressReport("FIT_TEST_RECORDS", 1 + (int)(((float)i / (float)recordList.Count) * 100)); }
                }
                try
                {
                    if (progressReport != null) { progressReport("FIT_TEST_RECORDS", -1); }
                    if (append)
                    {
                        System.IO.File.AppendAllLines(exportFilePath, quotedFitTestRecords, encoding);
                    }
                    else
                    {
                        System.IO.File.WriteAllLines(exportFilePath, quotedFitTestRecords, encoding);
                    }
                    result = true;
                }
                catch (Exception e)
                {
                    result = false;
                    statusMessage = e.Message;
                }
            }
            else
            {
                result = false;
                statusMessage = source.LastError;
            }
            return result;
        }
        /// <summary>
        /// Same flow as ExportPeopleRecords for daily check records, reported under
        /// DAILY_CHECK_RECORDS.
        /// </summary>
        public static bool ExportDailyCheckRecords(IFitTestDatabase source, String exportFilePath, SearchExpression searchExpression, char delimiter, System.Text.Encoding encoding, out string statusMessage, DbToolsProgressDelegate progressReport, bool append = false)
        {
            bool result = false;
            statusMessage = "ok";
            if (progressReport != null) { progressReport("DAILY_CHECK_RECORDS", -1); }
            List<DailyCheckRecord> recordList;
            if (source.SearchDailyCheck(searchExpression, out recordList))
            {
                string[] quotedDailyCheckRecords = new string[recordList.Count + 1];
                int i = 0;
                quotedDailyCheckRecords[i++] = DailyCheckRecord.DelimitedHeaderString(delimiter);
                foreach (DailyCheckRecord record in recordList)
                {
                    record.Delimiter = delimiter;
                    quotedDailyCheckRecords[i++] = record.ToDelimitedString();
                    if (progressReport != null) { progressReport("DAILY_CHECK_RECORDS", 1 + (int)(((float)i / (float)recordList.Count) * 100)); }
                }
                try
                {
                    if (progressReport != null) { progressReport("DAILY_CHECK_RECORDS", -1); }
                    if (append)
                    {
                        System.IO.File.AppendAllLines(exportFilePath, quotedDailyCheckRecords, encoding);
                    }
                    else
                    {
                        System.IO.File.WriteAllLines(exportFilePath, quotedDailyCheckRecords, encoding);
                    }
                    result = true;
                }
                catch (Exception e)
                {
                    result = false;
                    statusMessage = e.Message;
                }
            }
            else
            {
                result = false;
                statusMessage = source.LastError;
            }
            return result;
        }
        #endregion EXPORT_RECORDS
    }
}
