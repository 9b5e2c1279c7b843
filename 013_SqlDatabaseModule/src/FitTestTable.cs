/*
 * Stores, searches, updates and deletes fit test records in an OLE DB database. Each FTfittest row
 * points to a protocol row, a respirator row and a results row by ID. Adding a record first finds
 * or inserts the protocol and mask through ProtocolTable and MaskTable, then inserts the
 * per-exercise results row and reads back its identity, and then inserts the main row carrying
 * those three IDs plus the person and test fields. Searches join all four tables and use the
 * property-to-column dictionaries to turn property paths into column names, and back again for
 * DataSet headings. Most methods return a bool and leave the failure message in lastError, exposed
 * through LastError.
 */
using System.Data.OleDb;
namespace SqlDatabaseModule
{
   using System;
   using System.Collections.Generic;
   using System.Text;
   using System.Windows.Forms;
   using System.Data;

   using FitTestData;

   public class FitTestTable
   {
      /// <summary>
      /// Set once by the constructor; each method opens its own OleDbConnection from it, and it is
      /// also handed to the protocol and mask helper tables.
      /// </summary>
      string connectionString = string.Empty;
      /// <summary>
      /// Holds the message of the most recent caught failure. Most methods overwrite it and
      /// AddNewRecord's catch appends to it. Some successful calls, such as RecordCount, never
      /// reset it, so its text only describes a call that returned false.
      /// </summary>
      string lastError = string.Empty;
      /// <summary>
      /// Used for the INSERT, COUNT, SELECT and DELETE statements built here. Several statements
      /// below spell FTfittest directly, so this field alone does not decide which table is the
      /// main one.
      /// </summary>
      string tableName = "FTfittest";
      /// <summary>
      /// Number of exercise slots in FTresults, matching the column pairs FITFACT1..FITFACT12 and
      /// PASS1..PASS12. AddNewResultEntry reads Protocol.Exercise[0..11] and Result[0..11], so
      /// every record it saves must have at least this many entries in both arrays.
      /// </summary>
      const int dbExercises = 12;
      /// <summary>
      /// FROM clause for both Search overloads. Because every join is INNER, a fit test row whose
      /// protocol, respirator or results row is missing does not appear in search results at all.
      /// </summary>
      const string tableJoin = "FTfittest INNER JOIN\r\n                      FTprotocol ON FTprotocol.PROTOCOLID = FTfittest.PROTID INNER JOIN\r\n                      FTrespirator ON FTrespirator.RESPIRATORID = FTfittest.RESPIRATORID INNER JOIN\r\n                      FTresults ON FTresults.ResultsID = FTfittest.RESULTID";
      /// <summary>
      /// Created in the constructor with the same connection string. It is used to look up or add
      /// protocols when saving, and to build the protocol UPDATE text.
      /// </summary>
      ProtocolTable ftProtocolTable;
      /// <summary>
      /// Used in the same way as ftProtocolTable, but for the respirator (mask) rows.
      /// </summary>
      MaskTable ftMaskTable;

      /// <summary>
      /// Maps record property paths to database column names, for search and delete expressions.
      /// Exercise and result indexes in the keys are zero-based, while the column suffixes are
      /// one-based: Protocol.Exercise[0].Name maps to EXERCISE1 and Result[11].Passed maps to
      /// PASS12. Each value must be unique, because the constructor adds every value as a key of
      /// the inverse map and Dictionary.Add throws on a duplicate key.
      /// </summary>
      readonly Dictionary<string, string> fitTestPropertyToColumnMap = new Dictionary<string, string>
      {
            {"TestDateTime", "TESTDATE"},
            {"RetestDueDate", "DUEDATE"},
            {"TestOperator", "OPERATOR"},
            {"MaskSize", "MASKSIZE"},
            {"TestPassed", "OVERALLPASS"},
            {"OverallFitFactor", "OVERALLFF"},
            {"PortaCountSN", "SERIALNO"},
            {"MaskType", "RESPNAME"},
            {"AverageAmbient", "AVGAMBIENT"},

            {"Person.FirstName", "FIRSTNAME"},
            {"Person.LastName", "LASTNAME"},
            {"Person.IdNumber", "IDNUMBER"},
            {"Person.Company", "COMPANY"},
            {"Person.Location", "LOCATION"},
            {"Person.Note", "PEOPLENOTE"},
            {"Person.Custom1Label", "CUSTOM1LABEL"},
            {"Person.Custom1", "CUSTOM1DATA"},
            {"Person.Custom2Label", "CUSTOM2LABEL"},
            {"Person.Custom2", "CUSTOM2DATA"},
            {"Person.Custom3Label", "CUSTOM3LABEL"},
            {"Person.Custom3", "CUSTOM3DATA"},
            {"Person.Custom4Label", "CUSTOM4LABEL"},
            {"Person.Custom4", "CUSTOM4DATA"},            
            
            {"Mask.Manufacturer", "MANUFACTURER"},
            {"Mask.Model", "MASKMODEL"},
            {"Mask.Style", "MASKSTYLE"},
            {"Mask.Approval", "APPROVAL"},
            {"Mask.PassLevel", "FFPASSLEVEL"},
            {"Mask.Description", "DESCRIPTION"},
            {"Mask.N95Class", "N95ENABLE"},
            {"Mask.AutoDescription", "AUTODESC"},
            
            {"Protocol.Name", "PROTOCOLNAME"},
            {"Protocol.Model", "MODEL"},
            {"Protocol.MonthsBetweenTests", "PERIOD"},
            {"Protocol.AmbientPurgeTime", "AMBIENTPURGE"},
            {"Protocol.AmbientSampleTime", "AMBIENTSAMPLE"},
            {"Protocol.MaskPurgeTime", "MASKPURGE"},
            {"Protocol.EndOnExerciseFFFail", "ENDONEXFFFAIL"},
            {"Protocol.ProtocolAlgorithm", "ALGORITHM"},
            {"Protocol.Exercise[0].Name", "EXERCISE1"},
            {"Protocol.Exercise[0].MaskSampleTime", "MASKSAMPLE1"},            
            {"Protocol.Exercise[0].Exclude", "EXCLUDE1"},
            {"Result[0].FitFactor", "FITFACT1"},
            {"Result[0].Passed", "PASS1"},
            {"Protocol.Exercise[1].Name", "EXERCISE2"},
            {"Protocol.Exercise[1].MaskSampleTime", "MASKSAMPLE2"},            
            {"Protocol.Exercise[1].Exclude", "EXCLUDE2"},
            {"Result[1].FitFactor", "FITFACT2"},
            {"Result[1].Passed", "PASS2"},
            {"Protocol.Exercise[2].Name", "EXERCISE3"},
            {"Protocol.Exercise[2].MaskSampleTime", "MASKSAMPLE3"},            
            {"Protocol.Exercise[2].Exclude", "EXCLUDE3"},
            {"Result[2].FitFactor", "FITFACT3"},
            {"Result[2].Passed", "PASS3"},
            {"Protocol.Exercise[3].Name", "EXERCISE4"},
            {"Protocol.Exercise[3].MaskSampleTime", "MASKSAMPLE4"},            
            {"Protocol.Exercise[3].Exclude", "EXCLUDE4"},
            {"Result[3].FitFactor", "FITFACT4"},
            {"Result[3].Passed", "PASS4"},
            {"Protocol.Exercise[4].Name", "EXERCISE5"},
            {"Protocol.Exercise[4].MaskSampleTime", "MASKSAMPLE5"},            
            {"Protocol.Exercise[4].Exclude", "EXCLUDE5"},
            {"Result[4].FitFactor", "FITFACT5"},
            {"Result[4].Passed", "PASS5"},
            {"Protocol.Exercise[5].Name", "EXERCISE6"},
            {"Protocol.Exercise[5].MaskSampleTime", "MASKSAMPLE6"},            
            {"Protocol.Exercise[5].Exclude", "EXCLUDE6"},
            {"Result[5].FitFactor", "FITFACT6"},
            {"Result[5].Passed", "PASS6"},
            {"Protocol.Exercise[6].Name", "EXERCISE7"},
            {"Protocol.Exercise[6].MaskSampleTime", "MASKSAMPLE7"},            
            {"Protocol.Exercise[6].Exclude", "EXCLUDE7"},
            {"Result[6].FitFactor", "FITFACT7"},
            {"Result[6].Passed", "PASS7"},
            {"Protocol.Exercise[7].Name", "EXERCISE8"},
            {"Protocol.Exercise[7].MaskSampleTime", "MASKSAMPLE8"},            
            {"Protocol.Exercise[7].Exclude", "EXCLUDE8"},
            {"Result[7].FitFactor", "FITFACT8"},
            {"Result[7].Passed", "PASS8"},
            {"Protocol.Exercise[8].Name", "EXERCISE9"},
            {"Protocol.Exercise[8].MaskSampleTime", "MASKSAMPLE9"},            
            {"Protocol.Exercise[8].Exclude", "EXCLUDE9"},
            {"Result[8].FitFactor", "FITFACT9"},
            {"Result[8].Passed", "PASS9"},
            {"Protocol.Exercise[9].Name", "EXERCISE10"},
            {"Protocol.Exercise[9].MaskSampleTime", "MASKSAMPLE10"},            
            {"Protocol.Exercise[9].Exclude", "EXCLUDE10"},
            {"Result[9].FitFactor", "FITFACT10"},
            {"Result[9].Passed", "PASS10"},
            {"Protocol.Exercise[10].Name", "EXERCISE11"},
            {"Protocol.Exercise[10].MaskSampleTime", "MASKSAMPLE11"},            
            {"Protocol.Exercise[10].Exclude", "EXCLUDE11"},
            {"Result[10].Passed", "PASS11"},
            {"Result[10].FitFactor", "FITFACT11"},
            {"Protocol.Exercise[11].Name", "EXERCISE12"},
            {"Protocol.Exercise[11].MaskSampleTime", "MASKSAMPLE12"},            
            {"Protocol.Exercise[11].Exclude", "EXCLUDE12"},
            {"Result[11].FitFactor", "FITFACT12"},
            {"Result[11].Passed", "PASS12"},

            {"EndOfDictionary", "EndOfDictionary"}
       };

      /// <summary>
      /// Inverse of fitTestPropertyToColumnMap, filled in the constructor. The DataSet Search uses
      /// it to rename result columns from database names back to property paths.
      /// </summary>
      readonly Dictionary<string, string> fitTestColumnToPropertyMap;

      /// <summary>
      /// Property-to-column pairs for the scalar test fields that UpdateRecord writes to the main
      /// row. RESPNAME is not among them.
      /// </summary>
      readonly Dictionary<string, string> mainPropertiesMap = new Dictionary<string, string> 
      {
            {"TestDateTime", "TESTDATE"},
            {"RetestDueDate", "DUEDATE"},
            {"TestOperator", "OPERATOR"},
            {"MaskSize", "MASKSIZE"},
            {"TestPassed", "OVERALLPASS"},
            {"OverallFitFactor", "OVERALLFF"},
            {"PortaCountSN", "SERIALNO"},
            {"AverageAmbient", "AVGAMBIENT"},
      };

      /// <summary>
      /// Per-exercise result columns for the FTresults UPDATE in UpdateRecord. The keys are paths
      /// relative to the whole FitTestDataRecord, because the full record is passed to
      /// BuildUpdateCommand.
      /// </summary>
      readonly Dictionary<string, string> resultPropertiesMap = new Dictionary<string, string> 
      {                  
            {"Result[0].FitFactor", "FITFACT1"},
            {"Result[0].Passed", "PASS1"},
            {"Result[1].FitFactor", "FITFACT2"},
            {"Result[1].Passed", "PASS2"},
            {"Result[2].FitFactor", "FITFACT3"},
            {"Result[2].Passed", "PASS3"},
            {"Result[3].FitFactor", "FITFACT4"},
            {"Result[3].Passed", "PASS4"},
            {"Result[4].FitFactor", "FITFACT5"},
            {"Result[4].Passed", "PASS5"},
            {"Result[5].FitFactor", "FITFACT6"},
            {"Result[5].Passed", "PASS6"},
            {"Result[6].FitFactor", "FITFACT7"},
            {"Result[6].Passed", "PASS7"},
            {"Result[7].FitFactor", "FITFACT8"},
            {"Result[7].Passed", "PASS8"},
            {"Result[8].FitFactor", "FITFACT9"},
            {"Result[8].Passed", "PASS9"},
            {"Result[9].FitFactor", "FITFACT10"},
            {"Result[9].Passed", "PASS10"},
            {"Result[10].Passed", "PASS11"},
            {"Result[10].FitFactor", "FITFACT11"},
            {"Result[11].FitFactor", "FITFACT12"},
            {"Result[11].Passed", "PASS12"}
      };

      /// <summary>
      /// Person columns stored on the main row. The keys have no "Person." prefix because
      /// UpdateRecord passes newRecord.Person, not the whole record, to BuildUpdateCommand.
      /// </summary>
      readonly  Dictionary<string, string> personPropertiesMap = new Dictionary<string, string> 
      {                  
            {"FirstName", "FIRSTNAME"},
            {"LastName", "LASTNAME"},
            {"IdNumber", "IDNUMBER"},
            {"Company", "COMPANY"},
            {"Location", "LOCATION"},            
            {"Note", "PEOPLENOTE"},
            {"Custom1Label", "CUSTOM1LABEL"},
            {"Custom1", "CUSTOM1DATA"},
            {"Custom2Label", "CUSTOM2LABEL"},
            {"Custom2", "CUSTOM2DATA"},
            {"Custom3Label", "CUSTOM3LABEL"},
            {"Custom3", "CUSTOM3DATA"},
            {"Custom4Label", "CUSTOM4LABEL"},
            {"Custom4", "CUSTOM4DATA"}
      };         

      /// <summary>
      /// The constructor only prepares objects and does not touch the database. It throws
      /// ArgumentException if two properties in fitTestPropertyToColumnMap share a column name.
      /// </summary>
      public FitTestTable(string connectionString)
      {
         this.connectionString = connectionString;            
         
         fitTestColumnToPropertyMap = new Dictionary<string, string>();

         // Each value becomes a key, so the column LASTNAME leads back to the property path
         // Person.LastName.
         foreach (KeyValuePair<string, string> pair in fitTestPropertyToColumnMap)
         {
            fitTestColumnToPropertyMap.Add(pair.Value, pair.Key);
         }

         ftProtocolTable = new ProtocolTable(connectionString, "FTProtocol");
         ftMaskTable = new MaskTable(connectionString, "FTRespirator");
      }

      public string LastError
      {
         get { return lastError; }
         set { lastError = value; }
      }

      /// <summary>
      /// This function handles the data store for a complete test result set as well
      /// as the mask and protocol definitions in use at the time of the test.
      /// </summary>
      /// <param name="resultData"></param>
      /// <returns></returns>
      public bool AddNewRecord(FitTestDataRecord resultData)
      {
         // The steps run in order, each on its own database calls. This method opens no
         // transaction across them. Any step that reports failure throws, and the single catch
         // below turns that into a false return.
         try
         {
            //*** First check to see if protocol exists. 
            //*** If not, then add it.
            int protocolID = ftProtocolTable.getFTProtocolID(resultData.Protocol);

            if (protocolID == -1)
            {
               // Both a false return and a -1 out ID count as failure, because protocolID is later
               // stored as PROTID on the main row.
               if (!ftProtocolTable.AddNewRecord(resultData.Protocol, out protocolID) || protocolID == -1)
                  throw new Exception("Protocol save failed");
            }

            // Then check if respirator exits and if not add it.
            int maskId = ftMaskTable.getFTRespiratorID(resultData.Mask);

            // Same find-or-add rule as for the protocol. The ID ends up in the RESPIRATORID
            // column.
            if (maskId == -1)
            {
               // Add as a dynamic mask type
               if (!ftMaskTable.AddNewRecord(resultData.Mask, out maskId, true) || maskId == -1)
                  throw new Exception("Mask save failed");
            }
            
            //*** Add the Result record 
            int resultID = -1;
            // The results row has to exist before the main row, because its identity becomes
            // RESULTID. Any negative ID is rejected.
            if (!AddNewResultEntry(resultData, out resultID) || resultID < 0)
               throw new Exception("Fit Test Result save failed");
             

           //*** Now add the main record

            StringBuilder sbCommandPreSql = new StringBuilder();
            StringBuilder sbCommandColSql = new StringBuilder();
            StringBuilder sbCommandValSql = new StringBuilder();
            List<object> queryArgs = new List<object>();
            
            sbCommandPreSql.Append("INSERT INTO ");
            sbCommandPreSql.AppendLine(tableName);

            // The column order here (AVGAMBIENT before OVERALLFF and OVERALLPASS) matches the Add
            // calls below, not the order of the dictionaries above.
            sbCommandColSql.AppendLine("( TESTDATE, DUEDATE, OPERATOR, MASKSIZE, AVGAMBIENT, OVERALLFF, OVERALLPASS, SERIALNO,");
            sbCommandValSql.AppendLine("VALUES ( ?, ?, ?, ?, ?, ?, ?, ?, ");

            queryArgs.Add(resultData.TestDateTime);
            queryArgs.Add(resultData.RetestDueDate);
            queryArgs.Add(resultData.TestOperator);
            queryArgs.Add(resultData.MaskSize);
            queryArgs.Add(resultData.AverageAmbient);
            // The overall fit factor is sent as text, and the pass flag as the text "1" or "0"
            // rather than a bool.
            queryArgs.Add(resultData.OverallFitFactor.ToString());
            queryArgs.Add(resultData.TestPassed ? "1":"0");
            queryArgs.Add(resultData.PortaCountSN);

            sbCommandColSql.AppendLine(" RESPIRATORID, RESPNAME, PROTID, RESULTID, ");
            sbCommandValSql.AppendLine("?, ?, ?, ?,");

            // The three IDs are sent as strings. RESPNAME copies Mask.Description onto the main
            // row, which is what RecordExists and MaskType searches compare against.
            queryArgs.Add(maskId.ToString());
            queryArgs.Add(resultData.Mask.Description);
            queryArgs.Add(protocolID.ToString());
            queryArgs.Add(resultID.ToString());

            sbCommandColSql.AppendLine("FIRSTNAME,LASTNAME,IDNUMBER,COMPANY,LOCATION,PEOPLENOTE,");
            sbCommandColSql.AppendLine("CUSTOM1LABEL,CUSTOM1DATA,CUSTOM2LABEL,CUSTOM2DATA,CUSTOM3LABEL,");
            sbCommandColSql.AppendLine("CUSTOM3DATA,CUSTOM4LABEL,CUSTOM4DATA");

            // Fourteen markers, one for each of the fourteen person columns listed just above.
            sbCommandValSql.AppendLine("?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? ");

            queryArgs.Add(resultData.Person.FirstName);
            queryArgs.Add(resultData.Person.LastName);
            queryArgs.Add(resultData.Person.IdNumber);
            queryArgs.Add(resultData.Person.Company);
            queryArgs.Add(resultData.Person.Location);
            queryArgs.Add(resultData.Person.Note);
            queryArgs.Add(resultData.Person.Custom1Label);
            queryArgs.Add(resultData.Person.Custom1);
            queryArgs.Add(resultData.Person.Custom2Label);
            queryArgs.Add(resultData.Person.Custom2);
            queryArgs.Add(resultData.Person.Custom3Label);
            queryArgs.Add(resultData.Person.Custom3);
            queryArgs.Add(resultData.Person.Custom4Label);
            queryArgs.Add(resultData.Person.Custom4);

            // Both lists close with a parenthesis and a newline, so appending them directly gives
            // "INSERT INTO FTfittest ( ... ) VALUES ( ... )".
            sbCommandColSql.AppendLine(" ) ");
            sbCommandValSql.AppendLine(" ) ");

            sbCommandPreSql.Append(sbCommandColSql.ToString());
            sbCommandPreSql.Append(sbCommandValSql.ToString());

            string command = sbCommandPreSql.ToString();

            // Now attempt the save
           return SqlTools.ExecuteNonQueryCommand(connectionString, sbCommandPreSql.ToString(), queryArgs.ToArray(), out lastError);
         }
         catch (Exception e)
         {
            // The message is appended after a newline so that earlier text survives. For example,
            // when AddNewResultEntry fails it sets lastError to the database message, and then
            // "Fit Test Result save failed" is added on the next line.
            LastError += "\n" + e.Message;
            return false;
         }
      }

      /// <summary>
      /// Inserts one FTresults row holding twelve fit factor and pass pairs, and returns its new
      /// identity through identity. On any failure identity is -1 and the method returns false.
      /// </summary>
      private bool AddNewResultEntry(FitTestDataRecord resultData, out int identity)
      {
         List<object> queryArgs = new List<object>();

         StringBuilder sbCommandPreSql = new StringBuilder();
         StringBuilder sbCommandColSql = new StringBuilder();
         StringBuilder sbCommandValSql = new StringBuilder();

         sbCommandPreSql.AppendLine("INSERT INTO FTresults ");
         sbCommandColSql.Append("( ");
         sbCommandValSql.Append("VALUES ( ");

         // Every slot always adds its two columns and two markers, so all 24 parameters are bound.
         // For i = 0 this appends "FITFACT1,PASS1," and "?,?,".
         for (int i = 0; i < dbExercises; i++)
         {
            sbCommandColSql.Append(String.Format("FITFACT{0},PASS{0},", i + 1));
            sbCommandValSql.Append("?,?,");

            // A slot whose exercise name is blank or whitespace is stored as an empty fit factor
            // and false. Exercise names must not be null, or Trim throws and the exception goes to
            // AddNewRecord's catch.
            if (resultData.Protocol.Exercise[i].Name.Trim() != String.Empty)
            {
               // The "0." format rounds to a whole number with no decimal point, so a fit factor
               // of 187.6 is stored as "188".
               queryArgs.Add( resultData.Result[i].FitFactor.ToString("0."));
               queryArgs.Add( resultData.Result[i].Passed);
            }
            else
            {
               queryArgs.Add(string.Empty);
               queryArgs.Add(false);
            }
         }

         // TrimEnd removes the comma left by the last loop pass, so "...FITFACT12,PASS12," becomes
         // "...FITFACT12,PASS12".
         sbCommandPreSql.Append(sbCommandColSql.ToString().TrimEnd(new char[] { ',' }));
         sbCommandPreSql.AppendLine(" ) ");
         sbCommandPreSql.Append(sbCommandValSql.ToString().TrimEnd(new char[] { ',' }));
         sbCommandPreSql.AppendLine(" ) ");

         // Needed to retrieve current identity column value
         sbCommandPreSql.Append("; SELECT SCOPE_IDENTITY()");

         string command = sbCommandPreSql.ToString();

         // Cleared at the start so that a successful save leaves no stale message.
         lastError = string.Empty;

         bool success = true;

         OleDbConnection myConnection = new OleDbConnection();
         myConnection.ConnectionString = connectionString;

         // Set to -1 before the try, so the out parameter holds the failure value on every path
         // that does not reach the conversion.
         identity = -1;

         object objResult;

         OleDbCommand myCommand;
         try
         {
            myConnection.Open();
            myCommand = new OleDbCommand(command, myConnection);

            foreach (object item in queryArgs)
            {
               // The parameters have empty names because OLE DB matches them to the ? markers by
               // position.
               myCommand.Parameters.AddWithValue("", item);
            }

            // Execute the command and read the identity value
            objResult = myCommand.ExecuteScalar();

            // DBNull means no identity was produced in this scope, which is treated as a failed
            // insert.
            if (objResult == System.DBNull.Value)
            {
               success = false;
               identity = -1;
            }
            else
            {
               identity = Convert.ToInt32(objResult);
            }
         }
         catch (InvalidOperationException Ieo)
         {
            lastError = Ieo.Message;
            success = false;
         }
         catch (OleDbException Ie)
         {
            lastError = Ie.Message;
            success = false;
         }
         finally
         {
            // The connection is closed on every path, including after a caught exception.
            myConnection.Close();
         }



         return success;

      }

      /// <summary>
      /// Counts every row of the main table. On a database error it returns 0, which looks the same
      /// as an empty table, and the message goes to lastError.
      /// </summary>
      public int RecordCount
      {
         get 
         {
            int count = 0;

            string strSql = String.Format("SELECT COUNT(*) FROM {0}", tableName);

            OleDbConnection myConnection = new OleDbConnection(connectionString);
            
            try
            {
               myConnection.Open();

               OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);

               count = (int)myCommand.ExecuteScalar();             
            }
            catch (InvalidOperationException Ieo)
            {
               lastError = Ieo.Message;
            }
            catch (OleDbException Ie)
            {
               lastError = Ie.Message;
            }
            finally
            {
               myConnection.Close();
            }

            return count;
         }
      }

      /// <summary>
      /// Reports whether a row already exists with the same last name, first name, ID number, test
      /// date and RESPNAME. Returns false if the query fails.
      /// </summary>
      public bool RecordExists(FitTestDataRecord record)
      {
         int count = 0;

         string strSql = String.Format( "SELECT COUNT(*) FROM {0} WHERE LASTNAME = ? AND FIRSTNAME = ? AND IDNUMBER = ? AND TESTDATE = ? AND RESPNAME = ?", 
                                                      tableName);

         OleDbConnection myConnection = new OleDbConnection(connectionString);

         try
         {
            myConnection.Open();

            OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);
            // These five Add calls must stay in the order of the ? markers: LASTNAME, FIRSTNAME,
            // IDNUMBER, TESTDATE, RESPNAME.
            myCommand.Parameters.AddWithValue("", record.Person.LastName);
            myCommand.Parameters.AddWithValue("", record.Person.FirstName);
            myCommand.Parameters.AddWithValue("", record.Person.IdNumber);
            myCommand.Parameters.AddWithValue("", record.TestDateTime);
            myCommand.Parameters.AddWithValue("", record.Mask.Description);

            count = (int)myCommand.ExecuteScalar();
         }
         catch (InvalidOperationException Ieo)
         {
            lastError = Ieo.Message;
         }
         catch (OleDbException Ie)
         {
            lastError = Ie.Message;
         }
         finally
         {
            myConnection.Close();
         }

         return (count > 0);

      }

      /// <summary>
      /// Runs the joined search and turns each result row into a FitTestDataRecord. Search fields
      /// are translated through fitTestPropertyToColumnMap, and sortOrder is passed through
      /// unchanged. Returns false only for the two caught database exception types.
      /// </summary>
      public bool Search(SearchExpression searchExpression,  out List<FitTestDataRecord> recordList, string[] sortOrder)
      {
         bool success = true;

         recordList = new List<FitTestDataRecord>();

         OleDbCommand myCommand = null;

         try
         {
            // The helper returns a command that already carries its connection. That connection is
            // opened here and closed in the finally block.
            myCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, tableJoin, fitTestPropertyToColumnMap, null, sortOrder);

            myCommand.Connection.Open();
            OleDbDataReader dataReader = myCommand.ExecuteReader();

            if (dataReader.HasRows)
            {
               while (dataReader.Read())
               {
                  // A failure while mapping one row drops only that row. Reading continues with
                  // the next row, and success is not affected.
                  try
                  {
                     FitTestDataRecord record = new FitTestDataRecord();         

                     // FittestID becomes InternalID. GetFitTestReferenceIDs, and through it
                     // UpdateRecord and DeleteRecord, locate the stored row by this value.
                     record.InternalID = DbTools.ParseDbInt(dataReader["FittestID"]);

                     record.TestDateTime = DbTools.ParseDateTimeObject(dataReader["TESTDATE"]);
                     record.RetestDueDate = DbTools.ParseDateTimeObject(dataReader["DUEDATE"]);
                     record.MaskSize = DbTools.ParseDbString(dataReader["MASKSIZE"]);
                     record.TestOperator = DbTools.ParseDbString(dataReader["OPERATOR"]);
                     record.TestPassed = DbTools.ParseDbBool(dataReader["OVERALLPASS"]);
                     record.OverallFitFactor = DbTools.ParseDbFitFactor(dataReader["OVERALLFF"]);
                     record.PortaCountStatus = 0; // Not (yet) stored in PortaFit
                     record.PortaCountSN = DbTools.ParseDbString(dataReader["SERIALNO"]);
                     record.AverageAmbient = DbTools.ParseDbString(dataReader["AVGAMBIENT"]);

                     // The mask description comes from the RESPNAME copy on the main row, not from
                     // the respirator table's DESCRIPTION column.
                     record.Mask.Description = DbTools.ParseDbString(dataReader["RESPNAME"]);                  
                     
                     record.Person.IdNumber = DbTools.ParseDbString(dataReader["IDNUMBER"]);
                     record.Person.LastName = DbTools.ParseDbString(dataReader["LASTNAME"]);
                     record.Person.FirstName = DbTools.ParseDbString(dataReader["FIRSTNAME"]);
                     record.Person.Location = DbTools.ParseDbString(dataReader["LOCATION"]);
                     record.Person.Company = DbTools.ParseDbString(dataReader["COMPANY"]);
                     record.Person.Note = DbTools.ParseDbString(dataReader["PEOPLENOTE"]);

                     record.Person.Custom1Label = DbTools.ParseDbString(dataReader["CUSTOM1LABEL"]);
                     record.Person.Custom1 = DbTools.ParseDbString(dataReader["CUSTOM1DATA"]);
                     record.Person.Custom2Label = DbTools.ParseDbString(dataReader["CUSTOM2LABEL"]);
                     record.Person.Custom2 = DbTools.ParseDbString(dataReader["CUSTOM2DATA"]);
                     record.Person.Custom3Label = DbTools.ParseDbString(dataReader["CUSTOM3LABEL"]);
                     record.Person.Custom3 = DbTools.ParseDbString(dataReader["CUSTOM3DATA"]);
                     record.Person.Custom4Label = DbTools.ParseDbString(dataReader["CUSTOM4LABEL"]);
                     record.Person.Custom4 = DbTools.ParseDbString(dataReader["CUSTOM4DATA"]);

                     record.Mask.Manufacturer = DbTools.ParseDbString(dataReader["MANUFACTURER"]);
                     record.Mask.Model = DbTools.ParseDbString(dataReader["MASKMODEL"]);
                     record.Mask.Style = DbTools.ParseDbString(dataReader["MASKSTYLE"]);
                     record.Mask.Approval = DbTools.ParseDbString(dataReader["APPROVAL"]);
                     record.Mask.PassLevel = DbTools.ParseDbInt(dataReader["FFPASSLEVEL"]);
                     record.Mask.N95Class = DbTools.ParseDbBool(dataReader["N95Enable"]);
                     record.Mask.AutoDescription = DbTools.ParseDbBool(dataReader["AUTODESC"]);

                     record.Protocol.Name = DbTools.ParseDbString(dataReader["PROTOCOLNAME"]);
                     record.Protocol.Model = DbTools.ParseDbString(dataReader["MODEL"]);
                     record.Protocol.AmbientPurgeTime = DbTools.ParseDbInt(dataReader["AMBIENTPURGE"]);                  
                     record.Protocol.AmbientSampleTime = DbTools.ParseDbInt(dataReader["AMBIENTSAMPLE"]);
                     record.Protocol.MaskPurgeTime = DbTools.ParseDbInt(dataReader["MASKPURGE"]);
                     record.Protocol.MonthsBetweenTests = DbTools.ParseDbInt(dataReader["PERIOD"]);
                     record.Protocol.EndOnExerciseFFFail = DbTools.ParseDbBool(dataReader["ENDONEXFFFAIL"]);
                     record.Protocol.ProtocolAlgorithm = DbTools.ParseDbInt(dataReader["ALGORITHM"]);

                     // Protocol Exercise and Result sections
                     for (int i = 0; i < record.Result.Length; i++)
                     {
                        string fitFactorField = String.Format("FITFACT{0}", i + 1);
                        string passField = String.Format("PASS{0}", i + 1);

                        string exerciseNameField = String.Format("EXERCISE{0}", i + 1);
                        string exerciseSampleTimeField = String.Format("MASKSAMPLE{0}", i + 1);
                        string excludeField = String.Format("EXCLUDE{0}", i + 1);

                        record.Protocol.Exercise[i].Name = DbTools.ParseDbString(dataReader[exerciseNameField]);

                        // An empty exercise name marks an unused slot. All its exercise and result
                        // fields are reset to defaults, whatever the other columns hold.
                        if (record.Protocol.Exercise[i].Name != string.Empty)
                        {
                           record.Protocol.Exercise[i].MaskSampleTime = DbTools.ParseDbInt(dataReader[exerciseSampleTimeField]);
                           record.Protocol.Exercise[i].Exclude = DbTools.ParseDbBool(dataReader[excludeField]);

                           // An excluded exercise keeps its name and sample time, but its result
                           // reads as 0 and not passed, even if values are stored in FITFACT and
                           // PASS.
                           if (!record.Protocol.Exercise[i].Exclude)
                           {
                              record.Result[i].FitFactor = DbTools.ParseDbFitFactor(dataReader[fitFactorField]);
                              record.Result[i].Passed = DbTools.ParseDbBool(dataReader[passField]);
                           }
                           else
                           {
                              record.Result[i].FitFactor = 0;
                              record.Result[i].Passed = false;
                           }                        
                        }
                        else
                        {
                           record.Result[i].FitFactor = 0;
                           record.Result[i].Passed = false;
                           record.Protocol.Exercise[i].Name = string.Empty;
                           record.Protocol.Exercise[i].MaskSampleTime = 0;
                           record.Protocol.Exercise[i].Exclude = false;
                        }
                     }

                              
                     recordList.Add(record);
                  }
                  catch (Exception)
                  {
                  }
               }
            }
         }
         catch (InvalidOperationException Ieo)
         {
            lastError = Ieo.Message;
            success = false;
         }
         catch (OleDbException Ie)
         {
            lastError = Ie.Message;
            success = false;
         }
         finally
         {
            // Closes the connection opened above, whether or not reading succeeded.
            myCommand.Connection.Close();
         }

         return success;
      }
 
      /// <summary>
      /// Passes null for both the column list and the sort order.
      /// </summary>
      public bool Search(SearchExpression searchExpression, out DataSet dataSet)
      {
         return Search(searchExpression, out dataSet, null, null);
      }
      
      /// <summary>
      /// Fills a DataSet with the joined search result, then renames its columns from database
      /// names to property paths. The return value reflects only the two caught exception types.
      /// </summary>
      public bool Search(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder)
      {
         bool success = true;

         dataSet = new DataSet();

         // Use the data adapter to retrieve the DataSet.
         OleDbCommand myCommand = null;
         try
         {
            myCommand = SqlTools.CreateSearchQueryCommand(connectionString, searchExpression, tableJoin, fitTestPropertyToColumnMap, columns, sortOrder);

            myCommand.Connection.Open();
            // The connection is already open, so Fill uses it and leaves it open. The finally
            // block then closes it.
            OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(myCommand);           
            myDataAdapter.Fill(dataSet);            
         }
         catch (InvalidOperationException Ieo)
         {
            lastError = Ieo.Message;
            success = false;
         }
         catch (OleDbException Ie)
         {
            lastError = Ie.Message;
            success = false;
         }
         finally
         {
            myCommand.Connection.Close();
         }

         // Now replace the column names
         if( dataSet.Tables.Count > 0)
         {
            // Each column found in the inverse map takes the property path as its name, so
            // LASTNAME becomes Person.LastName. Columns not in the map, such as FittestID, keep
            // their database names.
            for (int i = 0; i < dataSet.Tables[0].Columns.Count; i++)
            {
              
               string propertyName;
               
               if (fitTestColumnToPropertyMap.TryGetValue(dataSet.Tables[0].Columns[i].ColumnName, out propertyName))
               {
                  dataSet.Tables[0].Columns[i].ColumnName = propertyName;
               }
            }
         }

         return success;
      }

      /// <summary>
      /// This function updates any part of the complete FitTest record, including
      /// the Protocol, Mask, Person names and the test results. If the person names
      /// are altered then there are extra steps required to update the real person. 
      /// The calling function must perform those operations.
      /// </summary>
      /// <param name="originalRecord"></param>
      /// <param name="newRecord"></param>
      /// <returns></returns>
      public bool UpdateRecord(FitTestDataRecord originalRecord, FitTestDataRecord newRecord)
      {
         // The connection, transaction and command are owned by this overload. Opening the
         // connection and beginning the transaction happen outside any try, so failures there
         // throw to the caller.
         OleDbCommand command = new OleDbCommand();
         command.Connection = new OleDbConnection(connectionString);

         command.Connection.Open();
         // The transaction is set on the command because OLE DB refuses to run a command on a
         // connection with a pending transaction unless the command is enlisted in it.
         command.Transaction = command.Connection.BeginTransaction();

         bool sucess = UpdateRecord(originalRecord, newRecord, command);

         // A false result from any of the five updates rolls back all of them, so they apply
         // together or not at all.
         if (!sucess)
         {
            command.Transaction.Rollback();
         }
         else
         {
            command.Transaction.Commit();
         }

         command.Connection.Close();

         return sucess;
      }

      /// <summary>
      /// A slightly overloaded function to allow an external connection/transaction being 
      /// passed in for the update process. Primarily used for the update of a related person,
      /// when a person is updated, all related fit test records must updated with respect to the
      /// person names.
      /// </summary>
      /// <param name="originalRecord"></param>
      /// <param name="newRecord"></param>
      /// <param name="command"></param>
      /// <returns></returns>
      public bool UpdateRecord(FitTestDataRecord originalRecord, FitTestDataRecord newRecord, OleDbCommand command )
      {
         // The five UPDATE statements run on the caller's command and inside its transaction. The
         // caller decides whether to commit or roll back based on the returned flag.
         StringBuilder queryCommand = new StringBuilder();
         bool sucess = true;
         
         int fitTestID = -1;
         int respiratorID = -1;
         int protocolID = -1;
         int resultID = -1;

         // IDs are looked up from originalRecord.InternalID. If no row has that ID, the lookup
         // still returns true with the three IDs left at -1. The results UPDATE then affects zero
         // rows, which makes the method return false.
         if (!GetFitTestReferenceIDs(originalRecord, ref fitTestID, ref respiratorID, ref protocolID, ref resultID))
         {
            LastError = "Record not found";
            return false;
         }

         // Build the Mask SQL update command.
         List<object> maskArgs = null;
         // The mask UPDATE text comes from the differences between the original and new masks. The
         // respirator ID is an integer read from the database and is placed straight into the
         // WHERE text. Because saved records reuse matching respirator rows, this changes the mask
         // for every fit test that points to the same row.
         string maskSql = ftMaskTable.CreateRecordUpdateSql(originalRecord.Mask, newRecord.Mask, out maskArgs, "FTrespirator");
         string maskWhereClause = String.Format(" WHERE RESPIRATORID = {0} ", respiratorID);
         maskSql += maskWhereClause;

         // Build the Protocol SQL update command.
         List<object> protocolArgs = null;
         // Built the same way as the mask update. Protocol rows are shared by all fit tests saved
         // with a matching protocol, so this update affects every one of them.
         string protocolSql = ftProtocolTable.CreateRecordUpdateSql(originalRecord.Protocol, newRecord.Protocol, out protocolArgs, "FTprotocol");
         string protocolWhereClause = String.Format(" WHERE PROTOCOLID = {0} ", protocolID);
         protocolSql += protocolWhereClause;

         // Build the Result table SQL update command.
         object[] resultArgs;
         List<object> resultList = new List<object>();
         // Uses the full new record with resultPropertiesMap, so the SET values come from
         // newRecord.Result[0..11].
         string resultSql = SqlTools.BuildUpdateCommand(newRecord, out resultArgs, resultPropertiesMap, "FTresults", null);
         string resultWhereClause = String.Format(" WHERE ResultsID = {0} ", resultID); // Note resultID is an autonumber, so probably never changes.
         resultSql += resultWhereClause;

         resultList.AddRange(resultArgs);

         // Build the People section SQL update command.
         object[] peopleArgs;
         List<object> peopleList = new List<object>();
         // The person fields live on the main row, so this UPDATE targets FTfittest using the
         // person map.
         string peopleSql = SqlTools.BuildUpdateCommand(newRecord.Person, out peopleArgs, personPropertiesMap, "FTfittest", null);
         string peopleWhereClause = String.Format(" WHERE FittestID = ?");
         peopleSql += peopleWhereClause;

         peopleList.AddRange(peopleArgs);
         // The FittestID value is added after the SET values because its ? marker comes last, in
         // the WHERE clause.
         peopleList.Add(fitTestID);

         // Build the Main table SQL update command.
         object[] mainArgs;
         List<object> mainList = new List<object>();
         string mainSql = SqlTools.BuildUpdateCommand(newRecord, out mainArgs, mainPropertiesMap, "FTfittest", null);
         string mainWhereClause = String.Format(" WHERE FittestID = ?");
         mainSql += mainWhereClause;

         mainList.AddRange(mainArgs);
         mainList.Add(fitTestID);

         int rowsAffected = 0;

         // The statements run in this order: results, mask, protocol, main, people. The flag is
         // combined with && after each one, so a zero-row update anywhere makes the call return
         // false, while the later statements still run.
         try
         {   
            // Execute the Result update SQL command
            command.CommandText = resultSql;
            // Clear is needed because the same command object is reused. Without it, the previous
            // statement's parameters would be bound first, and the new ones would land on the
            // wrong markers.
            command.Parameters.Clear();

            foreach (object arg in resultList)
            {
               command.Parameters.AddWithValue("", arg);
            }

            rowsAffected = command.ExecuteNonQuery();
            sucess = sucess && (rowsAffected > 0);

            // Execute the Mask update SQL command
            command.CommandText = maskSql;
            command.Parameters.Clear();

            foreach (object arg in maskArgs)
            {
               command.Parameters.AddWithValue("", arg);
            }

            rowsAffected = command.ExecuteNonQuery();
            sucess = sucess && (rowsAffected > 0);

            // Execute the Protocol update SQL command
            command.CommandText = protocolSql;
            command.Parameters.Clear();

            foreach (object arg in protocolArgs)
            {
               command.Parameters.AddWithValue("", arg);
            }

            rowsAffected = command.ExecuteNonQuery();
            sucess = sucess && (rowsAffected > 0);

            // Execute the Main table SQL update command
            command.CommandText = mainSql;
            command.Parameters.Clear();

            foreach (object arg in mainList)
            {
               command.Parameters.AddWithValue("", arg);
            }

            rowsAffected = command.ExecuteNonQuery();
            sucess = sucess && (rowsAffected > 0);

            // Execute the People section SQL update command.
            command.CommandText = peopleSql;
            command.Parameters.Clear();

            foreach (object arg in peopleList)
            {
               command.Parameters.AddWithValue("", arg);
            }

            rowsAffected = command.ExecuteNonQuery();
            sucess = sucess && (rowsAffected > 0);
         }
         catch (Exception e)
         {
            // Any exception from the statements ends the sequence. Its message is written to the
            // console and to LastError, and the method returns false.
            Console.WriteLine(e.Message);
            sucess = false;
            LastError = e.Message;
         }


         return sucess;
      }


      /// <summary>
      /// Deletes the main row matching the record's test date, person names, ID number and mask
      /// type. If no fit test row still uses the results row, that row is deleted too. Returns only
      /// the outcome of the main delete.
      /// </summary>
      public bool DeleteRecord(FitTestDataRecord fitTestDataRecord)
      {
         int fitTestID = -1;
         int respiratorID = -1;
         int protocolID = -1;
         int resultID = -1;

         // The IDs are read before deleting, while the main row still exists to supply RESULTID.
         if (!GetFitTestReferenceIDs(fitTestDataRecord, ref fitTestID, ref respiratorID, ref protocolID, ref resultID))
         {
            LastError = "Record not found";
            return false;
         }

         // Create the WHERE clause for the search
         SqlWhereClause whereClause = createFitTestSelectionClause(fitTestDataRecord);

         string commandText = string.Format("DELETE FROM {0} {1}", tableName, whereClause.WhereClause);

         // The helper's message replaces lastError, because lastError is passed as the out
         // argument.
         bool success = SqlTools.ExecuteNonQueryCommand(connectionString, commandText, whereClause.QueryArgs.ToArray(), out lastError);

         // These were half hearted attempts at removing the orphaned records left behind.
         SearchExpression se = new SearchExpression("RESPIRATORID", SearchCriteria.Comparer.EqualTo, respiratorID);
         int count1 = CountRecords(se);
         
         se = new SearchExpression("PROTID", SearchCriteria.Comparer.EqualTo, protocolID);
         int count2 = CountRecords(se);
         
         se = new SearchExpression("RESULTID", SearchCriteria.Comparer.EqualTo, resultID);

         // CountRecords is given a raw column name. A count of zero means no remaining fit test
         // references this results row.
         if (CountRecords(se) == 0)
         {
            se = new SearchExpression("RESULTSID", SearchCriteria.Comparer.EqualTo, resultID);
            SqlWhereClause resultWhere = new SqlWhereClause(se, null);

            string resultCommandText = string.Format("DELETE FROM {0} {1}", "FTresults", resultWhere.WhereClause);

            string result;
            // The result of this delete and its message are discarded, so a failure here does not
            // change the returned value.
            SqlTools.ExecuteNonQueryCommand(connectionString, resultCommandText, resultWhere.QueryArgs.ToArray(), out result);
         }

         return success;

      }

      /// <summary>
      /// Deletes every main row matching the expression, after translating property paths to
      /// columns through the map. Protocol, respirator and results rows are not touched.
      /// </summary>
      public bool DeleteRecords(SearchExpression searchExpression)
      {
        
         // Create the WHERE clause for the search
         SqlWhereClause whereClause = new SqlWhereClause(searchExpression, fitTestPropertyToColumnMap);

         string commandText = string.Format("DELETE FROM {0} {1}", tableName, whereClause.WhereClause);

         bool success = SqlTools.ExecuteNonQueryCommand(connectionString, commandText, whereClause.QueryArgs.ToArray(), out lastError);

         return success;

      }

      /// <summary>
      /// All five criteria are joined with And. MaskType is translated to RESPNAME by
      /// fitTestPropertyToColumnMap.
      /// </summary>
      private SqlWhereClause createFitTestSelectionClause(FitTestDataRecord fitTestDataRecord)
      {
         // Start building the where clause for the delete record that matches the original edited record
         SearchExpression se = new SearchExpression("TestDateTime", SearchCriteria.Comparer.EqualTo, fitTestDataRecord.TestDateTime);            
         se.Add("Person.LastName", SearchCriteria.Comparer.EqualTo, fitTestDataRecord.Person.LastName);
         se.Add("Person.FirstName", SearchCriteria.Comparer.EqualTo, fitTestDataRecord.Person.FirstName);
         se.Add("Person.IdNumber", SearchCriteria.Comparer.EqualTo, fitTestDataRecord.Person.IdNumber);
         se.Add("MaskType", SearchCriteria.Comparer.EqualTo, fitTestDataRecord.MaskType);
         se.JoinOperator = SearchExpression.Joiner.And;

         SqlWhereClause whereClause = new SqlWhereClause(se, fitTestPropertyToColumnMap);

         return whereClause;
      }

      /// <summary>
      /// Reads the RESPIRATORID, PROTID and RESULTID stored on the main row whose FittestID equals
      /// record.InternalID. Returns false for a null record or a caught database exception. For any
      /// non-null record, fitTestID is set to InternalID even when no row is found.
      /// </summary>
      public bool GetFitTestReferenceIDs(FitTestDataRecord record, ref int fitTestID, ref int respiratorID, ref int protocolID, ref int resultID)
      {
         if (record == null)
         {
            return false;
         }

         bool success = true;

         OleDbConnection myConnection = new OleDbConnection(connectionString);

         DataTable idTable = new DataTable();

         fitTestID = record.InternalID;

         try
         { 
            myConnection.Open();

            string strSql = string.Format("SELECT RESPIRATORID, PROTID, RESULTID FROM {0} WHERE FittestID = ?", tableName);

            OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);
            myCommand.Parameters.AddWithValue("FittestID", record.InternalID);
            
            // ExecuteScalar acts as an existence check and returns null when no row matches. For
            // example, for a row whose RESPIRATORID is 7 it returns 7, and the adapter then runs
            // the same query again to read all three columns.
            object test = myCommand.ExecuteScalar();

            if (test != null)
            { 
               OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(myCommand);
               myDataAdapter.Fill(idTable);

               if (idTable.Rows.Count > 0)
               {
                  // The casts require all three columns to hold integers. A DBNull value would
                  // throw InvalidCastException, which this method does not catch.
                  respiratorID = (int)idTable.Rows[0].ItemArray[0];
                  protocolID = (int)idTable.Rows[0].ItemArray[1];
                  resultID = (int)idTable.Rows[0].ItemArray[2];
               }
            }
         }
         catch (InvalidOperationException Ieo)
         {
            lastError = Ieo.Message;
            success = false;
         }
         catch (OleDbException Ie)
         {
            lastError = Ie.Message;
            success = false;
         }
         finally
         {
            myConnection.Close();
         }


         return success;
      }

      /// <summary>
      /// The map is null, so field names in the expression must be raw column names such as
      /// RESPIRATORID. Returns 0 when the query fails.
      /// </summary>
      private int CountRecords(SearchExpression se)
      {
         int count = 0;

         SqlWhereClause whereClause = new SqlWhereClause(se, null);

         string strSql = string.Format("SELECT COUNT(*) FROM {0} {1}", tableName, whereClause.WhereClause);

         OleDbConnection myConnection = new OleDbConnection(connectionString);

         try
         {
            myConnection.Open();

            OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);

            foreach (object item in whereClause.QueryArgs)
            {
               myCommand.Parameters.AddWithValue("", item);
            }

            count = (int)myCommand.ExecuteScalar();


         }
         catch (InvalidOperationException Ieo)
         {
            lastError = Ieo.Message;
         }
         catch (OleDbException Ie)
         {
            lastError = Ie.Message;
         }
         finally
         {
            myConnection.Close();
         }

         return count;
      }

      /// <summary>
      /// Counts the main rows for one person, matched on last name, first name and ID number in the
      /// same order as the markers. Returns 0 when the query fails.
      /// </summary>
      internal int NumberOfRecordsForPerson(string lastName, string firstName, string idNumber)
      {
         int count = 0;

         string strSql = string.Format("SELECT COUNT(*) FROM {0} WHERE LASTNAME = ? AND FIRSTNAME = ? AND IDNUMBER = ?", tableName);

         OleDbConnection myConnection = new OleDbConnection(connectionString);

         try
         {
            myConnection.Open();

            OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);

            myCommand.Parameters.AddWithValue("", lastName);
            myCommand.Parameters.AddWithValue("", firstName);
            myCommand.Parameters.AddWithValue("", idNumber);

            count = (int)myCommand.ExecuteScalar();
         }
         catch (InvalidOperationException Ieo)
         {
            lastError = Ieo.Message;
         }
         catch (OleDbException Ie)
         {
            lastError = Ie.Message;
         }
         finally
         {
            myConnection.Close();
         }

         return count;
      }

      /// <summary>
      /// Rewrites the three person key columns on every main row that carries the old values. It
      /// runs on the caller's command, so it takes part in the caller's transaction.
      /// </summary>
      internal bool UpdateRelatedPersonKeys(PersonRecord originalRecord, PersonRecord newRecord, OleDbCommand command)
      {
         bool success = true;

         // The three new values fill the SET markers and the three original values fill the WHERE
         // markers, in the order the parameters are added below.
         command.CommandText = "UPDATE FTfittest SET LASTNAME = ?, FIRSTNAME = ?, IDNUMBER = ? WHERE LASTNAME = ? and FIRSTNAME = ? and IDNUMBER = ?";
         command.Parameters.Clear();
 
         command.Parameters.AddWithValue("", newRecord.LastName);
         command.Parameters.AddWithValue("", newRecord.FirstName);
         command.Parameters.AddWithValue("", newRecord.IdNumber);

         command.Parameters.AddWithValue("", originalRecord.LastName);
         command.Parameters.AddWithValue("", originalRecord.FirstName);
         command.Parameters.AddWithValue("", originalRecord.IdNumber);

         try
         {
            // The number of affected rows is not checked, so a person with no fit tests still
            // counts as success. Only an exception makes this method return false.
            command.ExecuteNonQuery();
         }
         catch (Exception e)
         {
            lastError = e.Message;
            success = false;
         }

         return success;
      }

   }
}
