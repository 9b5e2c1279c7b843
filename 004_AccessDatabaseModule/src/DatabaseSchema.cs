using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;
using ADOX;

namespace AccessDatabaseModule
{
    /// <summary>
    /// Creates a new, empty fit test database file: the Jet file through ADOX, then one CREATE
    /// TABLE statement per table in Jet SQL. The PROTOCOL table has the current layout with MODEL
    /// and ALGORITHM, which AccessDatabase reads through ProtocolTableV1.
    /// </summary>
    internal static class DatabaseSchema
    {
        /// <summary>
        /// {0} is the note column, which has a different name in each table: PEOPNOTE in PEOPLE and
        /// PEOPLENOTE in FITTEST. Fit test rows carry their own copy of all person fields.
        /// </summary>
        private const string personColumns = "FIRSTNAME TEXT(25), LASTNAME TEXT(25), IDNUMBER TEXT(11), COMPANY TEXT(25), LOCATION TEXT(25), {0} TEXT(128), " +
                                             "CUSTOM1LABEL TEXT(10), CUSTOM1DATA TEXT(25), CUSTOM2LABEL TEXT(10), CUSTOM2DATA TEXT(25), " +
                                             "CUSTOM3LABEL TEXT(10), CUSTOM3DATA TEXT(25), CUSTOM4LABEL TEXT(10), CUSTOM4DATA TEXT(25)";

        private static IEnumerable<string> createTableStatements()
        {
            // INACTIVE here and MODEL in PROTOCOL make AccessDatabase report version 1 for a new
            // file.
            yield return "CREATE TABLE PEOPLE (" + string.Format(personColumns, "PEOPNOTE") + ", INACTIVE BIT)";

            yield return "CREATE TABLE RESPIRATOR (RESPIRATORID COUNTER, MANUFACTURER TEXT(25), MASKMODEL TEXT(25), MASKSTYLE TEXT(25), MASKSIZE TEXT(10), " +
                         "APPROVAL TEXT(15), FFPASSLEVEL TEXT(7), DESCRIPTION TEXT(60), N95ENABLE BIT, AUTODESC BIT, CHANGEDATE DATETIME)";

            var protocol = new StringBuilder("CREATE TABLE PROTOCOL (PROTOCOL TEXT(25), MODEL TEXT(25), AMBPURGE INTEGER, AMBSAMPLE INTEGER, MASKPURGE INTEGER");
            // Twelve exercises of three columns each, 36 in all. FITTEST below has five per
            // exercise, 60 in all.
            for (var n = 1; n <= 12; n++)
            {
                protocol.AppendFormat(", EXERCISE{0} TEXT(25), MASKSAMP{0} INTEGER, EXCLUDE{0} TEXT(5)", n);
            }
            protocol.Append(", PERIOD INTEGER, ENDONEXFFFAIL BIT, ALGORITHM INTEGER)");
            yield return protocol.ToString();

            // Columns in the order of FitProConstants.DB_FITTEST_COLNAMES.
            var fitTest = new StringBuilder("CREATE TABLE FITTEST (FITTESTID COUNTER, TESTDATE DATETIME, DUEDATE DATETIME, OPERATOR TEXT(25), ");
            fitTest.Append(string.Format(personColumns, "PEOPLENOTE"));
            fitTest.Append(", MANUFACTURER TEXT(25), MASKMODEL TEXT(25), MASKSTYLE TEXT(25), MASKSIZE TEXT(10), APPROVAL TEXT(15), FFPASSLEVEL TEXT(7), " +
                           "DESCRIPTION TEXT(60), CLASS BIT, PROTOCOLNAME TEXT(25), AMBIENTPURGE INTEGER, AMBIENTSAMPLE INTEGER, MASKPURGE INTEGER");
            for (var n = 1; n <= 12; n++)
            {
                fitTest.AppendFormat(", EXERCISE{0} TEXT(25), MASKSAMPLE{0} INTEGER, EXCLUDE{0} TEXT(5), FITFACT{0} TEXT(10), PASS{0} BIT", n);
            }
            fitTest.Append(", PERIOD INTEGER, ENDONEXFFFAIL BIT, AVGAMBIENT TEXT(10), OVERALLFF TEXT(10), OVERALLPASS BIT, SERIALNO TEXT(15), " +
                           "COMPANION TEXT(25), CHANGEDATE DATETIME)");
            yield return fitTest.ToString();

            yield return "CREATE TABLE DAILY (DAILYID COUNTER, SERIALNO TEXT(11), TESTDATE DATETIME, PARTICLE TEXT(10), ZERO TEXT(10), MAXFF TEXT(10), " +
                         "AMBIENT TEXT(10), SAMPLE TEXT(10), MINFF TEXT(10), CLASSRATIO TEXT(10), N95ENABLE BIT, CHANGEDATE DATETIME)";

            yield return "CREATE TABLE CUSTOM (CUSTOM1LABEL TEXT(10), CUSTOM2LABEL TEXT(10), CUSTOM3LABEL TEXT(10), CUSTOM4LABEL TEXT(10), " +
                         "CUSTOM1DATA TEXT(25), CUSTOM2DATA TEXT(25), CUSTOM3DATA TEXT(25), CUSTOM4DATA TEXT(25), LOCATIONDATA TEXT(25), COMPANYDATA TEXT(25))";
        }

        /// <summary>
        /// Returns false with the reason in lastError when the file or a table cannot be created.
        /// </summary>
        internal static bool CreateDatabaseFile(string databaseFile, out string lastError)
        {
            lastError = string.Empty;
            var connectionString = AccessDatabase.GetConnectionString(databaseFile);
            var oleDbConnection = new OleDbConnection(connectionString);

            try
            {
                // Create makes the file and opens a connection that must be closed, or the file
                // stays locked.
                var catalog = new Catalog();
                catalog.Create(connectionString + "; Jet OLEDB:Engine Type=5");
                var catalogConnection = catalog.ActiveConnection as ADODB.Connection;
                if (catalogConnection != null)
                {
                    catalogConnection.Close();
                }

                oleDbConnection.Open();
                // Statements run in order, and a failing one stops the rest. Tables created before
                // it stay, and the file is not removed.
                foreach (var statement in createTableStatements())
                {
                    new OleDbCommand(statement, oleDbConnection).ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                lastError = e.Message;
                return false;
            }
            finally
            {
                // Also runs after return false, so the connection is closed on every path.
                oleDbConnection.Close();
            }

            return true;
        }
    }
}
