/*
 * Copies the tables of an in-memory ADO.NET DataSet into an IFitTestDatabase, one destination
 * record per source row. The tables are protocols, people, daily checks, respirators and fit
 * tests. Null and empty cells become defaults such as "", 0, false or DateTime.Now. For fit tests,
 * respirator and protocol structs are first collected from the RESPIRATOR and PROTOCOL tables.
 * Each FITTEST row's MASKID and PROTOCOLID is then resolved against them, and its per-exercise
 * results are pulled from FTRESULTS by FTRESULTSID. Every copy method reports progress through an
 * optional ProgressBarDelegate and returns false on the first rejected insert or caught exception.
 * Small helpers sort the available databases by name, translate keys, trim tabs and format copy
 * statistics as text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using TranslationConnector;

namespace FitTestData
{
  /// <summary>
  /// Static helper class with no mutable state besides the comparison delegate below. Each method
  /// works only on its arguments, so the copy methods can be called in any order.
  /// CopyFittestDatasetToDstDb is the exception: it fills its own two lookup lists before it reads
  /// them.
  /// </summary>
  public static class DataRecordTools
  {
    #region FieldSorters

    #region DBInfoFieldSorter

    /// <summary>
    /// Orders DbInfo entries by Name with string.Compare, which is culture-sensitive and
    /// case-sensitive. A null Name sorts before any non-null name, and two null names compare as
    /// equal.
    /// </summary>
    static Comparison<DatabaseManager.DbInfo> DBInfoNameComparision = delegate (DatabaseManager.DbInfo x, DatabaseManager.DbInfo y)
    {
      // A negative result puts x first, zero keeps the pair as equal, and a positive result puts y
      // first, as Array.Sort expects from a Comparison delegate.
      return string.Compare(x.Name, y.Name);
    };

    /// <summary>
    /// Returns a new array of the available databases, ordered by name. ToArray copies the
    /// sequence, so sorting never reorders whatever collection GetAvailableDatabases keeps.
    /// </summary>
    public static DatabaseManager.DbInfo[] sortDbInfoByName()
    {
      // Materialising first gives Array.Sort a fixed-length array it can reorder in place.
      var tempItems = DatabaseManager.GetAvailableDatabases().ToArray();

      try
      {
        // Array.Sort wraps an exception thrown by the comparison in an InvalidOperationException.
        // The catch discards it, and the array is returned in whatever order the sort had reached.
        Array.Sort(tempItems, DBInfoNameComparision);
      }
      catch (Exception)
      {
      }

      return tempItems;
    }
    #endregion DBInfoFieldSorter

    #endregion FieldSorters

    /// <summary>
    /// Thin wrapper over the Translate extension from TranslationConnector. The key is passed
    /// through unchanged and whatever Translate yields is returned.
    /// </summary>
    public static string getString(string key)
    {
      return key.Translate();
    }

    /// <summary>
    /// Removes tab characters one at a time from both ends and changes the caller's variable
    /// through ref. Spaces and inner tabs stay. Example: "\t\t12.5\t" loops twice at the start and
    /// once at the end, giving "12.5". A string made only of tabs becomes "", which the fit-factor
    /// readers then turn into 0. A null string throws NullReferenceException at the first
    /// StartsWith.
    /// </summary>
    public static void RemoveLeadingAndTrailingTabs(ref string strText)
    {
      while (strText.StartsWith("\t"))
        strText = strText.Substring(1);

      // This loop runs after the leading loop, so an all-tab string is already empty here and
      // EndsWith returns false at once.
      while (strText.EndsWith("\t"))
        strText = strText.Substring(0, strText.Length - 1);
    }

    /// <summary>
    /// Formats one copy category as a line such as "-title: 5 &lt;copied&gt;, 1 &lt;skipped&gt;, 0
    /// &lt;overwritten&gt;, 2 &lt;failed&gt;". The angle-bracket parts stand for the translated
    /// labels. The counts come from result in the order success, skipped, overwrite, error, and
    /// each is followed by its translated label.
    /// </summary>
    public static string RecordCopyStatsToText(string title, DbTools.RecordCopyStats result)
    {
      var stats = new System.Text.StringBuilder();

      // The format string ends in "\r\n" rather than AppendLine, so the summary line always uses
      // CRLF whatever the platform newline is.
      stats.AppendFormat("-{0}: {1} {2}, {3} {4}, {5} {6}, {7} {8}\r\n", title, result.totalSuccess, "SUCCESSFULLY_COPIED".Translate(),
        result.totalSkipped, "DUPLICATES_SKIPPED".Translate(), result.totalOverwrite, "DUPLICATES_OVERWRITTEN".Translate(),
        result.totalError, "FAILED".Translate());
        // Only the first collected error message is written, under a translated ERROR heading,
        // even when errorMessages holds several. With no messages, the text is just the summary
        // line.
        if (result.errorMessages.Count > 0)
      {
        // The heading is indented two spaces and the message, on the next lines, four. AppendLine
        // ends the message with Environment.NewLine instead of the literal CRLF used above.
        stats.AppendFormat("  {0}:\r\n", "ERROR".Translate());
        stats.Append("    ");
        stats.AppendLine(result.errorMessages[0]);
      }

      return stats.ToString();
    }

    /// <summary>
    /// Fills fittest.Result[0] to Result[11] from the one FTRESULTS row whose FTRESULTSID equals
    /// resultId. FITFACTORn goes to Result[n-1].FitFactor and PASSn to Result[n-1].Passed. Other
    /// column names are ignored, and a slot whose columns are absent keeps its value. Returns false
    /// when the number of matching rows is not exactly one, or when a conversion throws.
    /// </summary>
    private static bool CopyFTresultsDatasetToArray(DataTable dt, ref FitTestDataRecord fittest, int resultId, CultureInfo culture)
    {
      // DataTable.Select takes this as a filter expression. resultId is an int, so it formats as
      // plain digits, e.g. "FTRESULTSID = 42".
      string whereClause = string.Format("FTRESULTSID = {0}", resultId);
      // The Select runs before the try block. If the table has no FTRESULTSID column, the
      // exception goes straight to the caller, whose own catch returns false without a message
      // box.
      DataRow[] foundRows = dt.Select(whereClause);

      // A missing result row and a duplicated one are both treated as failure. The caller then
      // stops the whole fit-test copy.
      if (foundRows.Length != 1)
      {
        return false;
      }

      try
      {
        // Walks the columns by position and reads foundRows[0] at the same index. A DataRow's
        // ordinal indexer follows its table's column order, so position i is always the cell of
        // column i.
        for (int i = 0; i < dt.Columns.Count; i++)
        {
          // The id column was already used by Select and carries nothing to copy.
          if (dt.Columns[i].ColumnName == "FTRESULTSID")
          {
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR1")
          {
            // Each FITFACTOR branch handles three cases the same way: DBNull gives 0, an empty
            // string gives 0, and any other text is parsed.
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              // Parses as a double in the supplied culture, then the int cast truncates toward
              // zero. Example: "123.9" in a culture with '.' as separator gives 123.0 and then
              // 123. A culture with ',' needs "123,9" for the same result. Text that is not a
              // number throws FormatException, which ends in the catch below.
              fittest.Result[0].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[0].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS1")
          {
            // Each PASS branch uses the same rule: null and any text other than "true" mean
            // failed.
            if (foundRows[0][i] != DBNull.Value)
            {
              // A case-insensitive compare against "true": "True" and "TRUE" pass, but "1", "yes"
              // or "-1" count as failed.
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[0].Passed = true;
              }
              else
              {
                fittest.Result[0].Passed = false;
              }
            }
            else
            {
              fittest.Result[0].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR2")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              // Same parsing as slot 0, written into Result[1]. The other FITFACTOR branches
              // differ only in the target index, except FITFACTOR6 and FITFACTOR9, which trim tabs
              // first.
              fittest.Result[1].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[1].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS2")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[1].Passed = true;
              }
              else
              {
                fittest.Result[1].Passed = false;
              }
            }
            else
            {
              fittest.Result[1].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR3")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              fittest.Result[2].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[2].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS3")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[2].Passed = true;
              }
              else
              {
                fittest.Result[2].Passed = false;
              }
            }
            else
            {
              fittest.Result[2].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR4")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              fittest.Result[3].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[3].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS4")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[3].Passed = true;
              }
              else
              {
                fittest.Result[3].Passed = false;
              }
            }
            else
            {
              fittest.Result[3].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR5")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              fittest.Result[4].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[4].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS5")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[4].Passed = true;
              }
              else
              {
                fittest.Result[4].Passed = false;
              }
            }
            else
            {
              fittest.Result[4].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR6")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              RemoveLeadingAndTrailingTabs(ref value);
              fittest.Result[5].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[5].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS6")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[5].Passed = true;
              }
              else
              {
                fittest.Result[5].Passed = false;
              }
            }
            else
            {
              fittest.Result[5].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR7")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              fittest.Result[6].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[6].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS7")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[6].Passed = true;
              }
              else
              {
                fittest.Result[6].Passed = false;
              }
            }
            else
            {
              fittest.Result[6].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR8")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              fittest.Result[7].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[7].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS8")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[7].Passed = true;
              }
              else
              {
                fittest.Result[7].Passed = false;
              }
            }
            else
            {
              fittest.Result[7].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR9")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              // Same tab trimming as FITFACTOR6, so an all-tab FITFACTOR9 cell gives 0 rather than
              // failing the conversion.
              RemoveLeadingAndTrailingTabs(ref value);
              fittest.Result[8].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[8].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS9")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[8].Passed = true;
              }
              else
              {
                fittest.Result[8].Passed = false;
              }
            }
            else
            {
              fittest.Result[8].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR10")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              fittest.Result[9].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[9].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS10")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[9].Passed = true;
              }
              else
              {
                fittest.Result[9].Passed = false;
              }
            }
            else
            {
              fittest.Result[9].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR11")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              fittest.Result[10].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[10].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS11")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[10].Passed = true;
              }
              else
              {
                fittest.Result[10].Passed = false;
              }
            }
            else
            {
              fittest.Result[10].Passed = false;
            }
          }
          else if (dt.Columns[i].ColumnName == "FITFACTOR12")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              string value = foundRows[0][i].ToString();
              fittest.Result[11].FitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
            }
            else
            {
              fittest.Result[11].FitFactor = 0;
            }
          }
          else if (dt.Columns[i].ColumnName == "PASS12")
          {
            if (foundRows[0][i] != DBNull.Value)
            {
              if (string.Compare(foundRows[0][i].ToString(), "true", true) == 0)
              {
                fittest.Result[11].Passed = true;
              }
              else
              {
                fittest.Result[11].Passed = false;
              }
            }
            else
            {
              fittest.Result[11].Passed = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The error path writes the full exception to the console and shows only its message in a
        // modal box with a translated "Error" title. Result slots filled before the failing column
        // keep their new values in fittest.
        Console.WriteLine(ex.ToString());
        MessageBox.Show(ex.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        // Returning false here makes CopyFittestDatasetToDstDb abandon the current fit test and
        // every row after it.
        return false;
      }

      return true;
    }


    //--------------------------------------------------------------------------
    // NAME:        CopyProtDatasetToDstDb
    //
    // FUNCTION:    Reads protocol data results from Data Structures to destination database.
    //  
    // ARGUMENTS:   dataset      - Data Base Original
    //              progressReport   - Percentage that the process has entered.
    //--------------------------------------------------------------------------
    public static bool CopyProtDatasetToDstDb(DataTable dt, ProgressBarDelegate progressReport, IFitTestDatabase destinationDBFlash)
    {
      // Each PROTOCOL row becomes a new ProtocolRecord passed to AddNewProtocolRecord. The
      // required columns are PROTOCOLNAME, MODEL, AMBIENTPURGE, AMBIENTSAMPLE, MASKPURGE, PERIOD
      // and ENDONEXFFFAIL, plus EXERCISEn, MASKSAMPLEn and EXCLUDEn for every exercise slot. The
      // name indexer throws ArgumentException for a missing column, and the catch turns that into
      // false.
      try
      {
        if (progressReport != null)
        {
          // Progress starts at 0 before any row. Each later report uses the count of rows done
          // before the current one, so the last report stays below 100. For 4 rows the calls are
          // 0, 0, 25, 50 and 75.
          progressReport("PROTOCOL_RECORDS", 0);
        }

        string tabName = dt.TableName;
        int colCount   = dt.Columns.Count;

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          // A fresh record per row keeps exercise names and flags from a previous protocol out of
          // rows whose exercise cells are empty.
          var protocol = new ProtocolRecord();
          DataRow dr = dt.Rows[i];

          // DBNull.ToString() is "", so a null protocol name is stored as an empty string rather
          // than failing.
          protocol.Name = dr["PROTOCOLNAME"].ToString();
          string modelName = dr["MODEL"].ToString();
          // The "_A01" marker sets ProtocolAlgorithm to 1 and is removed from the stored model,
          // e.g. "X_A01" becomes model "X". Replace removes every occurrence, not only a trailing
          // one. Without the marker, ProtocolAlgorithm keeps the new record's default.
          if ( modelName.Contains("_A01"))
          {
            protocol.ProtocolAlgorithm = 1;
            modelName = modelName.Replace("_A01", "");
          }
          protocol.Model = modelName;
          // For timing columns a null or empty cell gives 0. Other text must be a whole number for
          // Convert.ToInt32, so "12.5" throws FormatException and ends the copy through the catch.
          protocol.AmbientPurgeTime = dr["AMBIENTPURGE"].ToString().Length > 0 ? Convert.ToInt32(dr["AMBIENTPURGE"].ToString()) : 0;
          protocol.AmbientSampleTime = dr["AMBIENTSAMPLE"].ToString().Length > 0 ? Convert.ToInt32(dr["AMBIENTSAMPLE"].ToString()) : 0;
          protocol.MaskPurgeTime    = dr["MASKPURGE"].ToString().Length > 0 ? Convert.ToInt32(dr["MASKPURGE"].ToString()) : 0;

          // The loop length comes from protocol.Exercise, so the table must provide EXERCISE1 to
          // EXERCISEn with matching MASKSAMPLE and EXCLUDE columns for every slot.
          for (int item = 0; item < protocol.Exercise.Length; item++)
          {
            // Column names are 1-based while array slots are 0-based: slot 0 reads EXERCISE1,
            // MASKSAMPLE1 and EXCLUDE1.
            string exerciseName = string.Format("EXERCISE{0}", item + 1);
            string exerciseSampleTime = string.Format("MASKSAMPLE{0}", item + 1);
            string excludeFlag = string.Format("EXCLUDE{0}", item + 1);

            // A slot with a null or empty name is skipped whole. Its sample time and exclude flag
            // keep their defaults even when the row holds values for them.
            if ((dr[exerciseName] != DBNull.Value) && (dr[exerciseName].ToString() != string.Empty))
            {
              protocol.Exercise[item].Name             = dr[exerciseName].ToString();
              // Sample time follows the same rule as the timing columns: empty gives 0 and any
              // other text must be an integer.
              protocol.Exercise[item].MaskSampleTime   = dr[exerciseSampleTime].ToString().Length > 0 ? Convert.ToInt32(dr[exerciseSampleTime].ToString()) : 0;
              // Here a null EXCLUDE value means the exercise is not excluded, as in the struct
              // path of CopyProtDataRowToDestStruct.
              protocol.Exercise[item].Exclude          = dr[excludeFlag] != DBNull.Value && Convert.ToBoolean(dr[excludeFlag]);
            }
          }

          // PERIOD, the months between tests, uses the same empty-to-zero integer rule.
          protocol.MonthsBetweenTests = dr["PERIOD"].ToString().Length > 0 ? Convert.ToInt32(dr["PERIOD"].ToString()) : 0;
          // Convert.ToBoolean runs on the raw cell. A DBNull cell throws InvalidCastException, and
          // a string other than "True" or "False" (any case) throws FormatException. Either one
          // ends the copy through the catch.
          protocol.EndOnExerciseFFFail = Convert.ToBoolean(dr["ENDONEXFFFAIL"]);

          // The first insert the destination rejects stops the copy. Records already added stay in
          // the destination.
          if (!destinationDBFlash.AddNewProtocolRecord(protocol, true))
          {
            return false;
          }

          if (progressReport != null)
          {
            progressReport("PROTOCOL_RECORDS", (int)((float)i / (float)dt.Rows.Count * 100.0f));
          }
        }
      }
      catch (Exception ex)
      {
        // Logs the full exception to the console, shows its message with a translated title, and
        // reports failure to the caller.
        Console.WriteLine(ex.ToString());
        MessageBox.Show(ex.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }


    //--------------------------------------------------------------------------
    // NAME:        CopyPeopleDatasetToDstDb
    //
    // FUNCTION:    Reads people results from Data Structures to destination database.
    //  
    // ARGUMENTS:   dataset      - Data Base Original
    //              progressReport   - Percentage that the process has entered.
    //--------------------------------------------------------------------------
    public static bool CopyPeopleDatasetToDstDb(DataTable dt, ProgressBarDelegate progressReport, IFitTestDatabase destinationDBFlash)
    {
      // Sends each row of a people table to AddNewTestSubjectRecord with skipDuplicate set. Every
      // column named below must exist, and each cell is read through ToString, so null cells
      // arrive as empty strings. The method stops at the first rejected insert or exception.
      try
      {
        if (progressReport != null)
        {
          // Progress follows the same rows-done percentage as the protocol copy, starting at 0 and
          // ending below 100.
          progressReport("PEOPLE_RECORDS", 0);
        }

        string tabName = dt.TableName;
        int colCount   = dt.Columns.Count; 

        // A single PersonRecord is created before the loop. Each row overwrites every field set
        // below, so values never carry from one row to the next.
        var person = new PersonRecord();

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          DataRow dr = dt.Rows[i];
          // Plain ToString reads mean a null cell becomes "". A missing column makes the indexer
          // throw, and the catch turns that into false.
          person.FirstName = dr["FIRSTNAME"].ToString();
          person.LastName = dr["LASTNAME"].ToString();
          person.IdNumber = dr["IDNUMBER"].ToString();
          person.Company = dr["COMPANY"].ToString();
          person.Location = dr["LOCATION"].ToString();
          person.Note = dr["PEOPLENOTE"].ToString();
          person.Custom1Label = dr["CUSTOM1LABEL"].ToString();
          person.Custom1 = dr["CUSTOM1DATA"].ToString();
          person.Custom2Label = dr["CUSTOM2LABEL"].ToString();
          person.Custom2 = dr["CUSTOM2DATA"].ToString();
          person.Custom3Label = dr["CUSTOM3LABEL"].ToString();
          person.Custom3 = dr["CUSTOM3DATA"].ToString();
          person.Custom4Label = dr["CUSTOM4LABEL"].ToString();
          person.Custom4 = dr["CUSTOM4DATA"].ToString();
          person.PersonInactive = false;   // Note: new Columns append for 3.2 - this value is not yet utilized.

          // A false return stops the copy. Rows already added stay in the destination.
          if (!destinationDBFlash.AddNewTestSubjectRecord(person, skipDuplicate: true))
          {
            return false;
          }

          if (progressReport != null)
          {
            progressReport("PEOPLE_RECORDS", (int)((float)i / (float)dt.Rows.Count * 100.0f));
          }
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
        MessageBox.Show(ex.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    //--------------------------------------------------------------------------
    // NAME:        CopyDailyDatasetToDstDb
    //
    // FUNCTION:    Reads daily results from Data Structures to destination database.
    //  
    // ARGUMENTS:   dataset      - Data Base Original
    //              progressReport   - Percentage that the process has entered.
    //--------------------------------------------------------------------------
    public static bool CopyDailyDatasetToDstDb(DataTable dt, ProgressBarDelegate progressReport, IFitTestDatabase destinationDBFlash)
    {
      // Copies a daily-check table by walking each row's columns by name, so absent columns are
      // tolerated. Dates come from TESTDATE, counts from MAXFF, PARTICLE and ZERO, plus the serial
      // number and the N95 flag. Each filled record goes to SaveDailyCheckRecord with
      // skipDuplicate set, and the method stops at the first rejection or exception.
      try
      {
        if (progressReport != null)
        {
          progressReport("DAILY_CHECK_RECORDS", 0);
        }

        // The DailyCheckRecord is created once and reused. A field whose column is absent from the
        // table is never assigned in the loop, so it keeps its value from the record's creation
        // for every row.
        var dailyCheck = new DailyCheckRecord();
        string tabName = dt.TableName;
        int colCount   = dt.Columns.Count; 

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          DataRow dr = dt.Rows[i];
          // The variable called row indexes columns here. Its value is used both for the column
          // name and for the cell of the current DataRow.
          for (int row = 0; row < dt.Columns.Count; row++)
          {
            // DAILYID, AMBIENT and SAMPLE are matched and not copied. MINFF and CLASSIFIER below
            // are handled the same way.
            if ((dt.Columns[row].ColumnName == "DAILYID") ||
                (dt.Columns[row].ColumnName == "AMBIENT") ||
                (dt.Columns[row].ColumnName == "SAMPLE"))
            {
            }
            else if (dt.Columns[row].ColumnName == "TESTDATE")
            {
              if (dr[row] != DBNull.Value)
              {
                // Convert.ToDateTime uses the current culture here. An empty or null date becomes
                // DateTime.Now at copy time, so such rows get the import time as their test date.
                dailyCheck.TestDateTime =  dr[row].ToString().Length > 0 ? Convert.ToDateTime(dr[row].ToString()) : DateTime.Now;
              }
              else
              {
                dailyCheck.TestDateTime = DateTime.Now;
              }
            }
            else if (dt.Columns[row].ColumnName == "MAXFF")
            {
              if (dr[row] != DBNull.Value)
              {
                // Parsed with the current culture, not a supplied one, and truncated by the int
                // cast. Example: "250.7" gives 250 under a '.' decimal culture. Non-numeric text
                // throws and ends the copy.
                dailyCheck.MaxFFResult = dr[row].ToString().Length > 0 ? (int)Convert.ToDouble(dr[row].ToString()) : 0;
              }
              else
              {
                dailyCheck.MaxFFResult = 0;
              }
            }
            else if (dt.Columns[row].ColumnName == "MINFF")
            {
            }
            else if (dt.Columns[row].ColumnName == "PARTICLE")
            {
              if (dr[row] != DBNull.Value)
              {
                // PARTICLE fills MinParticleResult with the same null, empty and truncation rules
                // as MAXFF.
                dailyCheck.MinParticleResult = dr[row].ToString().Length > 0 ? (int)Convert.ToDouble(dr[row].ToString()) : 0;
              }
              else
              {
                dailyCheck.MinParticleResult = 0;
              }
            }
            else if (dt.Columns[row].ColumnName == "ZERO")
            {
              if (dr[row] != DBNull.Value)
              {
                // ZERO fills ZeroCountResult with the same rules.
                dailyCheck.ZeroCountResult = dr[row].ToString().Length > 0 ? (int)Convert.ToDouble(dr[row].ToString()) : 0;
              }
              else
              {
                dailyCheck.ZeroCountResult = 0;
              }
            }
            else if (dt.Columns[row].ColumnName == "SERIALNUMBER")
            {
              if (dr[row] != DBNull.Value)
              {
                // The serial number is copied as text, and a null cell gives an empty string.
                dailyCheck.SN = dr[row].ToString();
              }
              else
              {
                dailyCheck.SN = "";
              }
            }
            else if (dt.Columns[row].ColumnName == "CLASSIFIER")
            {
            }
            else if (dt.Columns[row].ColumnName == "N95ENABLE")
            {
              if (dr[row] != DBNull.Value)
              {
                // Only a case-insensitive "true" enables N95. Null and any other text leave it
                // false.
                if (string.Compare(dr[row].ToString(), "true", true) == 0)
                {
                    dailyCheck.N95Enabled = true;
                }
                else
                {
                    dailyCheck.N95Enabled = false;
                }
              }
              else
              {
                dailyCheck.N95Enabled = false;
              }
            }
          }
          // The record is saved once all its columns are read. A false return stops the copy, and
          // earlier saves remain.
          if (!destinationDBFlash.SaveDailyCheckRecord(dailyCheck, skipDuplicate: true))
          {
            return false;
          }
          if (progressReport != null)
          {
            progressReport("DAILY_CHECK_RECORDS", (int)((float)i / (float)dt.Rows.Count * 100.0f));
          }
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
        MessageBox.Show(ex.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    //--------------------------------------------------------------------------
    // NAME:        CopyRespDatasetToDstDb
    //
    // FUNCTION:    Reads respirator results from Data Structures to destination database.
    //  
    // ARGUMENTS:   dataset      - Data Base Original
    //              progressReport   - Percentage that the process has entered.
    //--------------------------------------------------------------------------
    public static bool CopyRespDatasetToDstDb(DataTable dt, ProgressBarDelegate progressReport, IFitTestDatabase destinationDBFlash)
    {
      // Copies a respirator table into MaskRecord entries through AddNewMaskRecord with
      // skipDuplicate set. Every column read by name below must exist. The method stops at the
      // first rejection or exception.
      try
      {
        if (progressReport != null)
        {
          progressReport("RESPIRATOR_RECORDS", 0);
        }

        // One MaskRecord is reused for every row. All of its assigned fields are overwritten on
        // each pass.
        var mask = new MaskRecord();
        string tabName = dt.TableName;
        int colCount   = dt.Columns.Count; 

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          DataRow dr = dt.Rows[i];
          mask.Manufacturer = dr["MANUFACTURER"].ToString();
          mask.Model        = dr["MASKMODEL"].ToString();
          mask.Style        = dr["MASKSTYLE"].ToString();
          mask.Approval     = dr["APPROVAL"].ToString();
          // The pass level is 0 for a null or empty cell. Other text must be an integer, or
          // Convert.ToInt32 throws and the copy fails.
          mask.PassLevel    = dr["FFPASSLEVEL"].ToString().Length > 0 ? Convert.ToInt32(dr["FFPASSLEVEL"].ToString()) : 0;
          mask.Description  = dr["DESCRIPTION"].ToString();
          // Both flags are converted from the raw cell. DBNull throws InvalidCastException, while
          // the struct path in CopyRespDataRowToDestStruct maps null N95ENABLE to false and null
          // AUTODESC to true.
          mask.N95Class     = Convert.ToBoolean(dr["N95ENABLE"]);
          mask.AutoDescription = Convert.ToBoolean(dr["AUTODESC"]);

          // A rejected mask ends the copy. Earlier masks stay in the destination.
          if (!destinationDBFlash.AddNewMaskRecord(mask, skipDuplicate: true))
          {
            return false;
          }

          if (progressReport != null)
          {
            progressReport("RESPIRATOR_RECORDS", (int)((float)i / (float)dt.Rows.Count * 100.0f));
          }
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
        MessageBox.Show(ex.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }
    //--------------------------------------------------------------------------
    // NAME:        CopyFittestDatasetToDstDb
    //
    // FUNCTION:    Reads FitTest results from Data Structures to destination database.
    //  
    // ARGUMENTS:   dataset      - Data Base Original
    //              progressReport   - Percentage that the process has entered.
    //--------------------------------------------------------------------------

    public static bool CopyFittestDatasetToDstDb(DataSet ds, ProgressBarDelegate progressReport
                                                            , IFitTestDatabase destinationDBFlash, ArrayList FTrespArray
                                                            , ArrayList FTprotArray, CultureInfo culture)
    {
      // Both variables live outside the row loop. If the FITTEST table has no FTRESULTSID column,
      // counterCol stays 0 and the null check after the column loop tests the first column's cell
      // instead.
      int counterCol = 0;
      int ftResultsId = 0;

      try
      {
        if (progressReport != null)
        {
          // FTrespArray and FTprotArray act as lookup lists that this method fills before any fit
          // test is read. A null DataSet or a failure in either list ends in the catch below.
          progressReport("FIT_TEST_RECORDS", 0);
        }

        // Make sure we have the required tables
        if (ds.Tables["RESPIRATOR"] != null)
        {
          // CreateArrayOfFTresp appends without clearing, so entries left in the list by an
          // earlier call are also searched when MASKID is resolved.
          if (!CreateArrayOfFTresp(ds, FTrespArray))
          {
              // A respirator table that fails to load stops the whole fit-test copy, and no fit
              // test is written.
              return false;
          }
        }
        else
        {
          // respirator are required.
          return false;
        }


        // Protocol structs are collected the same way as respirators, by appending to FTprotArray
        // without clearing it.
        if (ds.Tables["PROTOCOL"] != null)
        {
        
          if (!CreateArrayOfFTprot(ds, FTprotArray))
          {
            return false;
          }
        }
        else
        {
          // in this firmware, protocols are required.
          return false;
        }

        // Without a FITTEST table the method still returns true after building the two lists, and
        // no fit test is written.
        if (ds.Tables["FITTEST"] != null)
        {
          // A fresh FitTestDataRecord is created for every fit-test row. Any field that a row does
          // not set, including Protocol and Mask when no id matches, keeps the record's default
          // value.
          FitTestDataRecord fittest = new FitTestDataRecord();
          // The lookups below read the two lists, so they must be complete before this loop
          // starts.
          DataTable dt = ds.Tables["FITTEST"];

          for (int i = 0; i < dt.Rows.Count; i++)   // Step through each row in table
          {
            // Each row starts from a new record, so protocol, mask and result values from the
            // previous fit test never carry over.
            fittest = new FitTestDataRecord();
            DataRow dr = dt.Rows[i];
            // Columns are matched by name and in table order. Where two columns write the same
            // field, the later column wins.
            for (int row = 0; row < dt.Columns.Count; row++)
            {
              // FITTESTID and CHANGEDATE are not copied. AVGAMBIENT below is handled the same way.
              if (   (dt.Columns[row].ColumnName == "FITTESTID")  
                  || (dt.Columns[row].ColumnName == "CHANGEDATE")
                  )
              {
              }
              else if (dt.Columns[row].ColumnName == "TESTDATE")
              {
                if (dr[row] != DBNull.Value)
                {
                  // The test date uses the current culture for Convert.ToDateTime, not the culture
                  // argument. A null or empty value becomes the current time.
                  fittest.TestDateTime = dr[row].ToString().Length > 0 ? Convert.ToDateTime(dr[row].ToString()) : DateTime.Now;
                }
                else
                {
                  fittest.TestDateTime = DateTime.Now;
                }
              }
              else if (dt.Columns[row].ColumnName == "DUEDATE")
              {
                if (dr[row] != DBNull.Value)
                {
                  // A null or empty due date also becomes the current time, which makes the retest
                  // due the moment the record is imported.
                  fittest.RetestDueDate = dr[row].ToString().Length > 0 ? Convert.ToDateTime(dr[row].ToString()) : DateTime.Now;
                }
                else
                {
                  fittest.RetestDueDate = DateTime.Now;
                }
              }
              else if (dt.Columns[row].ColumnName == "OPERATOR")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.TestOperator = dr[row].ToString();
                }
                else
                {
                  fittest.TestOperator = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "MASKSIZE")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.MaskSize = dr[row].ToString();
                }
                else
                {
                  fittest.MaskSize = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "AVGAMBIENT") 
              {
              }
              else if (dt.Columns[row].ColumnName == "N95_ENABLE")
              {
                // N95_ENABLE sets Mask.N95Class directly. A MASKID column later in the table
                // overwrites it with the matched respirator's flag, and an earlier one is
                // overwritten by this. A null cell leaves the mask's default.
                if (dr[row] != DBNull.Value)
                {
                  if (string.Compare(dr[row].ToString(), "true", true) == 0)
                  {
                    fittest.Mask.N95Class = true;
                  }
                  else
                  {
                    fittest.Mask.N95Class = false;
                  }
                }
              }
              else if (dt.Columns[row].ColumnName == "OVERALLFF")
              {
                if (dr[row] != DBNull.Value)
                {
                  string value = dr[row].ToString();
                  // Uses the supplied culture and truncates toward zero, e.g. "87.6" gives 87
                  // under a '.' decimal culture.
                  fittest.OverallFitFactor = value.Length > 0 ? (int)Convert.ToDouble(value, culture) : 0;
                }
                else
                {
                  fittest.OverallFitFactor = 0;
                }
              }
              else if (dt.Columns[row].ColumnName == "OVERALLPASS")
              {
                if (dr[row] != DBNull.Value)
                {
                  // The overall pass flag follows the same rule as the per-exercise ones: only a
                  // case-insensitive "true" passes.
                  if (string.Compare(dr[row].ToString(), "true", true) == 0)
                  {
                    fittest.TestPassed = true;
                  }
                  else
                  {
                    fittest.TestPassed = false;
                  }
                }
                else
                {
                  fittest.TestPassed = false;
                }
              }
              else if (dt.Columns[row].ColumnName == "SERIALNUMBER")
              {
                if (dr[row] != DBNull.Value)
                {
                  // The serial number goes to PortaCountSN as text, and a null cell gives an empty
                  // string.
                  fittest.PortaCountSN = dr[row].ToString();
                }
                else
                {
                  fittest.PortaCountSN = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "LASTNAME")
              {
                if (dr[row] != DBNull.Value)
                {
                  // The person fields are copied into the fit test's own Person record, and a null
                  // cell gives an empty string.
                  fittest.Person.LastName = dr[row].ToString();
                }
                else
                {
                  fittest.Person.LastName = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "FIRSTNAME")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.FirstName = dr[row].ToString();
                }
                else
                {
                  fittest.Person.FirstName = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "IDNUMBER")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.IdNumber = dr[row].ToString();
                }
                else
                {
                  fittest.Person.IdNumber = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "PEOPLENOTE")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Note = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Note = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "COMPANY")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Company = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Company = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "LOCATION")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Location = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Location = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "CUSTOM1LABEL")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Custom1Label = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Custom1Label = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "CUSTOM1DATA")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Custom1 = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Custom1 = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "CUSTOM2LABEL")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Custom2Label = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Custom2Label = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "CUSTOM2DATA")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Custom2 = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Custom2 = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "CUSTOM3LABEL")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Custom3Label = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Custom3Label = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "CUSTOM3DATA")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Custom3 = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Custom3 = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "CUSTOM4LABEL")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Custom4Label = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Custom4Label = "";
                }
              }
              else if (dt.Columns[row].ColumnName == "CUSTOM4DATA")
              {
                if (dr[row] != DBNull.Value)
                {
                  fittest.Person.Custom4 = dr[row].ToString();
                }
                else
                {
                  fittest.Person.Custom4 = "";
                }
                
                // PersonInactive is set here only, so it is assigned only when the table has a
                // CUSTOM4DATA column.
                fittest.Person.PersonInactive = false; // Note: new Columns append for 3.2 - this value is not yet utilized.

              }
              else if (dt.Columns[row].ColumnName == "PROTOCOLID")
              {
                // A null PROTOCOLID leaves Protocol at its defaults. Otherwise every collected
                // protocol whose id equals the value is copied in, so with duplicate ids the last
                // match in list order wins.
                if (dr[row] != DBNull.Value)
                {
                  string value = dr[row].ToString();
                  // The foreach casts each ArrayList element to TY_PROTOCOL, so any element of
                  // another type throws InvalidCastException.
                  foreach (FitProConstants.TY_PROTOCOL proto in FTprotArray)
                  {
                    // The cell text is parsed again for each protocol in the list. Non-numeric
                    // text or a value outside the Int16 range throws, and the outer catch returns
                    // false.
                    if (Convert.ToInt16(value, culture) == proto.m_PROTID)
                    {
                      fittest.Protocol.Model = proto.m_MODEL_NAME;
                      fittest.Protocol.Name = proto.m_PROTO_NAME;
                      fittest.Protocol.AmbientPurgeTime = proto.m_PROTO_APT;
                      fittest.Protocol.AmbientSampleTime = proto.m_PROTO_AST;
                      fittest.Protocol.MaskPurgeTime = proto.m_PROTO_MPT;
                      // The algorithm comes from the struct. There it was set by the "_A01" model
                      // marker or by the ALGORITHM column, whichever column came later in the
                      // PROTOCOL table.
                      fittest.Protocol.ProtocolAlgorithm = proto.m_PROTO_ALGORITM;
                      // All twelve exercise slots are copied by fixed index. Both
                      // Protocol.Exercise and the struct's three arrays must hold at least 12
                      // entries.
                      fittest.Protocol.Exercise[0].Name = proto.m_PROTO_EX_NAME[0];
                      fittest.Protocol.Exercise[0].MaskSampleTime = proto.m_PROTO_MST[0];
                      fittest.Protocol.Exercise[0].Exclude = proto.m_PROTO_EXCLD[0];
                      fittest.Protocol.Exercise[1].Name = proto.m_PROTO_EX_NAME[1];
                      fittest.Protocol.Exercise[1].MaskSampleTime = proto.m_PROTO_MST[1];
                      fittest.Protocol.Exercise[1].Exclude = proto.m_PROTO_EXCLD[1];
                      fittest.Protocol.Exercise[2].Name = proto.m_PROTO_EX_NAME[2];
                      fittest.Protocol.Exercise[2].MaskSampleTime = proto.m_PROTO_MST[2];
                      fittest.Protocol.Exercise[2].Exclude = proto.m_PROTO_EXCLD[2];
                      fittest.Protocol.Exercise[3].Name = proto.m_PROTO_EX_NAME[3];
                      fittest.Protocol.Exercise[3].MaskSampleTime = proto.m_PROTO_MST[3];
                      fittest.Protocol.Exercise[3].Exclude = proto.m_PROTO_EXCLD[3];
                      fittest.Protocol.Exercise[4].Name = proto.m_PROTO_EX_NAME[4];
                      fittest.Protocol.Exercise[4].MaskSampleTime = proto.m_PROTO_MST[4];
                      fittest.Protocol.Exercise[4].Exclude = proto.m_PROTO_EXCLD[4];
                      fittest.Protocol.Exercise[5].Name = proto.m_PROTO_EX_NAME[5];
                      fittest.Protocol.Exercise[5].MaskSampleTime = proto.m_PROTO_MST[5];
                      fittest.Protocol.Exercise[5].Exclude = proto.m_PROTO_EXCLD[5];
                      fittest.Protocol.Exercise[6].Name = proto.m_PROTO_EX_NAME[6];
                      fittest.Protocol.Exercise[6].MaskSampleTime = proto.m_PROTO_MST[6];
                      fittest.Protocol.Exercise[6].Exclude = proto.m_PROTO_EXCLD[6];
                      fittest.Protocol.Exercise[7].Name = proto.m_PROTO_EX_NAME[7];
                      fittest.Protocol.Exercise[7].MaskSampleTime = proto.m_PROTO_MST[7];
                      fittest.Protocol.Exercise[7].Exclude = proto.m_PROTO_EXCLD[7];
                      fittest.Protocol.Exercise[8].Name = proto.m_PROTO_EX_NAME[8];
                      fittest.Protocol.Exercise[8].MaskSampleTime = proto.m_PROTO_MST[8];
                      fittest.Protocol.Exercise[8].Exclude = proto.m_PROTO_EXCLD[8];
                      fittest.Protocol.Exercise[9].Name = proto.m_PROTO_EX_NAME[9];
                      fittest.Protocol.Exercise[9].MaskSampleTime = proto.m_PROTO_MST[9];
                      fittest.Protocol.Exercise[9].Exclude = proto.m_PROTO_EXCLD[9];
                      fittest.Protocol.Exercise[10].Name = proto.m_PROTO_EX_NAME[10];
                      fittest.Protocol.Exercise[10].MaskSampleTime = proto.m_PROTO_MST[10];
                      fittest.Protocol.Exercise[10].Exclude = proto.m_PROTO_EXCLD[10];
                      fittest.Protocol.Exercise[11].Name = proto.m_PROTO_EX_NAME[11];
                      fittest.Protocol.Exercise[11].MaskSampleTime = proto.m_PROTO_MST[11];
                      fittest.Protocol.Exercise[11].Exclude = proto.m_PROTO_EXCLD[11];
                      // MonthsBetweenTests takes the struct's PERIOD value, which is 0 when that
                      // cell was null.
                      fittest.Protocol.MonthsBetweenTests = proto.m_PROTO_PERIOD;
                    }
                  }
                }
              }
              else if (dt.Columns[row].ColumnName == "MASKID")
              {
                // A null MASKID leaves Mask at its defaults. Otherwise every respirator whose id
                // matches is copied, and the last match in list order wins.
                if (dr[row] != DBNull.Value)
                {
                  string value = dr[row].ToString();
                  foreach (FitProConstants.TY_RESPIRATOR resp in FTrespArray)
                  {
                    // Like PROTOCOLID, the value is parsed as Int16 in the supplied culture once
                    // per respirator. Bad text or an out-of-range value aborts the copy.
                    if (Convert.ToInt16(value, culture) == resp.m_RespiratorID)
                    {
                      fittest.Mask.Manufacturer = resp.m_MANUFACTUR;
                      fittest.Mask.Model = resp.m_MASKMODEL;
                      fittest.Mask.Style = resp.m_MASKSTYLE;
                      // The pass level is kept as text in the struct and converted only here.
                      // Empty text gives 0, and any other text must be an integer.
                      fittest.Mask.PassLevel = resp.m_FFPASSLEV.ToString().Length > 0 ? Convert.ToInt32(resp.m_FFPASSLEV.ToString()) : 0;
                      fittest.Mask.Approval = resp.m_APPROVAL;
                      fittest.Mask.Description = resp.m_DESCRIPT;
                      fittest.Mask.N95Class = resp.m_N95ENABLE;
                      fittest.Mask.AutoDescription = resp.m_AUTODESC;
                    }
                  }
                }
              }
              else if (dt.Columns[row].ColumnName == "FTRESULTSID")
              {
                // Read without a DBNull check: DBNull.ToString() is "", which gives an id of 0.
                string value = dr[row].ToString();
                // The id is parsed as Int16, so an id above 32767 throws OverflowException and the
                // method returns false.
                ftResultsId = value.Length > 0 ? Convert.ToInt16(value, culture) : 0;
                // The position is remembered so the check after the column loop can test this same
                // cell for null.
                counterCol = row;
              }

            }


            // The per-exercise results are loaded only when the id cell is not null and an
            // FTRESULTS table exists. Otherwise the Result values keep the record's defaults.
            if ((dr[counterCol] != DBNull.Value) && (ds.Tables["FTRESULTS"] != null))
            {
              if (ds.Tables["FTRESULTS"] != null)
              {
                DataTable ft = ds.Tables["FTRESULTS"];
                // A missing or duplicated result row aborts the whole copy. Fit tests already
                // added stay in the destination.
                if (!CopyFTresultsDatasetToArray(ft, ref fittest, ftResultsId, culture))
                {
                    return false;
                }
              }
            }

            // A false return stops the copy. Earlier fit tests remain in the destination.
            if (!destinationDBFlash.AddNewTestResultRecord(fittest, true))
            {
              return false;
            }

            if (progressReport != null)
            {
              progressReport("FIT_TEST_RECORDS", (int)((float)i / (float)dt.Rows.Count * 100.0f));
            }
          }
        }
      }
      catch (Exception ex)
      {
        // This catch writes only to the console and shows no message box, so the caller learns of
        // the failure only through the false return.
        Console.WriteLine(ex.ToString());
        return false;
      }
      return true;
    }

    /// <summary>
    /// Appends one respirator struct per RESPIRATOR row, in row order. A conversion error shows a
    /// message box and returns false, leaving the rows before it in the list.
    /// </summary>
    private static bool CreateArrayOfFTresp(DataSet database, ArrayList FTrespArray)
    {
      // The caller has already confirmed the table exists. Without it, dataTable would be null and
      // the first member access inside the try would throw and be reported.
      var dataTable = database.Tables["RESPIRATOR"];
      try
      {
        string tabName = dataTable.TableName;
        int colCount   = dataTable.Columns.Count; 

        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
          DataRow dr = dataTable.Rows[i];

          // Create and Fill a FTrespArray to get the pointer for new mask table.

          FitProConstants.TY_RESPIRATOR respirator = new FitProConstants.TY_RESPIRATOR();

          // Each row fills a freshly created struct, so columns absent from the table leave that
          // struct's initial values.
          CopyRespDataRowToDestStruct(dr, ref respirator);
          FTrespArray.Add(respirator);
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
        MessageBox.Show(ex.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Maps the cells of one RESPIRATOR row onto resp by column name, ignoring unknown columns.
    /// Null defaults are -1 for the id, "" for text, false for N95ENABLE and true for AUTODESC.
    /// </summary>
    static void CopyRespDataRowToDestStruct(DataRow dr, ref FitProConstants.TY_RESPIRATOR resp)
    {
        for (int col = 0; col < dr.Table.Columns.Count; col++)
        {
          // Do this one by one so we can check for <null> or <none>
          
            if (dr.Table.Columns[col].ColumnName == "RESPIRATORID")
            {
              if (dr[col] != DBNull.Value)
              {
                // The id is parsed as Int16 in the current culture. Non-integer or out-of-range
                // text throws, and CreateArrayOfFTresp catches it.
                resp.m_RespiratorID = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                // -1 marks a respirator without an id in the lookup list.
                resp.m_RespiratorID = -1;
              }

            }
            else if (dr.Table.Columns[col].ColumnName == "MANUFACTURER")
            {
              if (dr[col] != DBNull.Value)
              {
                resp.m_MANUFACTUR = dr[col].ToString();
              }
              else
              {
                resp.m_MANUFACTUR = "";
              }

            }
            else if (dr.Table.Columns[col].ColumnName == "MASKMODEL")
            {
              if (dr[col] != DBNull.Value)
              {
                resp.m_MASKMODEL = dr[col].ToString();
              }
              else
              {
                resp.m_MASKMODEL = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSTYLE")
            {
              if (dr[col] != DBNull.Value)
              {
                resp.m_MASKSTYLE = dr[col].ToString();
              }
              else
              {
                resp.m_MASKSTYLE = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "APPROVAL")
            {
              if (dr[col] != DBNull.Value)
              {
                resp.m_APPROVAL = dr[col].ToString();
              }
              else
              {
                resp.m_APPROVAL = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "FFPASSLEVEL")
            {
              if (dr[col] != DBNull.Value)
              {
                // The pass level stays as text here. It is converted to an integer only when a fit
                // test's MASKID matches this respirator.
                resp.m_FFPASSLEV = dr[col].ToString();
              }
              else
              {
                resp.m_FFPASSLEV = "";
              }

            }
            else if (dr.Table.Columns[col].ColumnName == "DESCRIPTION")
            {
              if (dr[col] != DBNull.Value)
              {
                resp.m_DESCRIPT = dr[col].ToString();
              }
              else
              {
                resp.m_DESCRIPT = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "N95ENABLE")
            {
              if (dr[col] != DBNull.Value)
              {
                // Only a case-insensitive "true" enables N95. Null and any other text give false.
                if (string.Compare(dr[col].ToString(), "true", true) == 0  )
                {
                  resp.m_N95ENABLE = true;
                }
                else
                {
                  resp.m_N95ENABLE = false;
                }
              }
              else
              {
                resp.m_N95ENABLE = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "AUTODESC")
            {
              if (dr[col] != DBNull.Value)
              {
                // AUTODESC follows the same "true" comparison, but a null cell is handled
                // differently below.
                if (string.Compare(dr[col].ToString(), "true", true) == 0)
                {
                  resp.m_AUTODESC = true;
                }
                else
                {
                  resp.m_AUTODESC = false;
                }
              }
              else
              {
                // Default value. This is for fittest 3.1 and previous; 
                // Fix this row so s/w uses Auto Desc instead of 
                // user editable description saved in database
                resp.m_AUTODESC = true;             
              }
            }
        }
    }

    /// <summary>
    /// Appends one protocol struct per PROTOCOL row, in row order, with the same error reporting as
    /// CreateArrayOfFTresp.
    /// </summary>
    private static bool CreateArrayOfFTprot(DataSet database, ArrayList FTprotArray)
    {
      var dataTable = database.Tables["PROTOCOL"];
      try
      {
        string tabName = dataTable.TableName;
        int colCount   = dataTable.Columns.Count; 

        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
          DataRow dr = dataTable.Rows[i];
          // A fresh struct per row, so a protocol whose MODEL lacks "_A01" and that has no
          // ALGORITHM column keeps the struct's initial algorithm value.
          FitProConstants.TY_PROTOCOL protocol = new FitProConstants.TY_PROTOCOL();
          CopyProtDataRowToDestStruct(dr, ref protocol);
          FTprotArray.Add(protocol);
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.ToString());
        MessageBox.Show(ex.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Maps the cells of one PROTOCOL row onto proto by column name, ignoring unknown columns. It
    /// writes indices 0 to 11 of the exercise name, sample time and exclude arrays, so the struct
    /// must provide arrays of at least 12 entries.
    /// </summary>
    static void CopyProtDataRowToDestStruct(DataRow dr, ref FitProConstants.TY_PROTOCOL proto)
    {
        for (int col = 0; col < dr.Table.Columns.Count; col++)
        {
          // Do this one by one so we can check for <null> or <none>
          
            if (dr.Table.Columns[col].ColumnName == "PROTOCOLID")
            {
                if (dr[col] != DBNull.Value)
                {
                  // The id is parsed as Int16 in the current culture, and -1 marks a null id.
                  proto.m_PROTID = Convert.ToInt16(dr[col].ToString());
                }
                else
                {
                  proto.m_PROTID = -1;
                }

            }
            else if (dr.Table.Columns[col].ColumnName == "PROTOCOLNAME")
            {
                if (dr[col] != DBNull.Value)
                {
                  proto.m_PROTO_NAME = dr[col].ToString();
                }
                else
                {
                  proto.m_PROTO_NAME = "";
                }

            }
            else if (dr.Table.Columns[col].ColumnName == "MODEL")
            {
              // A null model gives "", so the "_A01" check below never sets the algorithm for it.
              if (dr[col] != DBNull.Value)
              {
                proto.m_MODEL_NAME = dr[col].ToString();
              }
              else
              {
                proto.m_MODEL_NAME = "";
              }
              string modelName = proto.m_MODEL_NAME;
              // Example: MODEL "X_A01" stores model "X" and algorithm 1. If an ALGORITHM column
              // comes after MODEL in the table, its value, or 0 for null, replaces that 1.
              if ( modelName.Contains("_A01"))
              {
                proto.m_PROTO_ALGORITM = 1;
                modelName = modelName.Replace("_A01", "");
              }
              proto.m_MODEL_NAME = modelName;
            }
            else if (dr.Table.Columns[col].ColumnName == "AMBIENTPURGE")
            {
              if (dr[col] != DBNull.Value)
              {
                // The three timing values are parsed as Int16 in the current culture. A null cell
                // gives 0, and text such as "12.5" throws.
                proto.m_PROTO_APT = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_APT = 0;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "AMBIENTSAMPLE")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_AST = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_AST = 0;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKPURGE")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MPT = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MPT = 0;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "ALGORITHM")
            {
              if (dr[col] != DBNull.Value)
              {
                // ALGORITHM, when present, sets the algorithm directly and competes with the
                // "_A01" marker by column order.
                proto.m_PROTO_ALGORITM = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_ALGORITM = 0;
              }
            }

            else if ( dr.Table.Columns[col].ColumnName == "EXERCISE1")
            {
              if (dr[col] != DBNull.Value)
              {
                // Exercise names map EXERCISEn to index n-1, and a null name gives "".
                proto.m_PROTO_EX_NAME[0] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[0] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE1")
            {
              if (dr[col] != DBNull.Value)
              {
                // Sample times map MASKSAMPLEn to index n-1, parsed as Int16, and a null cell
                // gives 0.
                proto.m_PROTO_MST[0] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[0] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE1")
            {
              if (dr[col] != DBNull.Value)
              {
                // Convert.ToBoolean on the raw cell accepts a boolean or the text "True" or
                // "False" in any case. Other text throws FormatException.
                proto.m_PROTO_EXCLD[0] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                // A null exclude flag leaves the exercise included, as CopyProtDatasetToDstDb does.
                proto.m_PROTO_EXCLD[0] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE2")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[1] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[1] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE2")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[1] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[1] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE2")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[1] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[1] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE3")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[2] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[2] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE3")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[2] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[2] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE3")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[2] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[2] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE4")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[3] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[3] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE4")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[3] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[3] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE4")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[3] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[3] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE5")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[4] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[4] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE5")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[4] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[4] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE5")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[4] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[4] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE6")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[5] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[5] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE6")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[5] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[5] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE6")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[5] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[5] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE7")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[6] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[6] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE7")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[6] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[6] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE7")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[6] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[6] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE8")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[7] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[7] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE8")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[7] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[7] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE8")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[7] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[7] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE9")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[8] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[8] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE9")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[8] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[8] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE9")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[8] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[8] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE10")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[9] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[9] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE10")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[9] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[9] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE10")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[9] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[9] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE11")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[10] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[10] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE11")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[10] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[10] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE11")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[10] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[10] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "EXERCISE12")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EX_NAME[11] = dr[col].ToString();
              }
              else
              {
                proto.m_PROTO_EX_NAME[11] = "";
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "MASKSAMPLE12")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_MST[11] = Convert.ToInt16(dr[col].ToString());
              }
              else
              {
                proto.m_PROTO_MST[11] = 0;
              }
            }

            else if (dr.Table.Columns[col].ColumnName == "EXCLUDE12")
            {
              if (dr[col] != DBNull.Value)
              {
                proto.m_PROTO_EXCLD[11] = Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_PROTO_EXCLD[11] = false;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "PERIOD")
            {
              if (dr[col] != DBNull.Value)
              {
                // PERIOD is converted to a byte from the raw cell, so values below 0 or above 255
                // throw OverflowException. A null cell gives 0 months.
                proto.m_PROTO_PERIOD = Convert.ToByte(dr[col]);
              }
              else
              {
                proto.m_PROTO_PERIOD = 0;
              }
            }
            else if (dr.Table.Columns[col].ColumnName == "ENDONEXFFFAIL")
            {
              if (dr[col] != DBNull.Value)
              {
                // ENDONEXFFFAIL goes into m_terminate, and a null cell gives false.
                proto.m_terminate =  Convert.ToBoolean(dr[col]);
              }
              else
              {
                proto.m_terminate = false;
              }
            }
        }
    }
  }
}
