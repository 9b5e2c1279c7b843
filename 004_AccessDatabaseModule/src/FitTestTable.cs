using System;
using System.Collections.Generic;
using System.Data.OleDb;
using FitTestData;

namespace AccessDatabaseModule
{
    /// <summary>
    /// Data access for the FITTEST table. Each row is a complete fit test: the person, mask and
    /// protocol in use at the time of the test are copied into the row next to the results. A test
    /// is identified by its test time, the person's last name, first name and id number, and the
    /// mask description.
    /// </summary>
    internal class FitTestTable : AccessTable<FitTestDataRecord>
    {
        /// <summary>
        /// The FITTEST table has twelve numbered column sets per exercise and result, for example
        /// EXERCISE1 to EXERCISE12. Record.Protocol.Exercise and Record.Result must hold at least
        /// this many entries.
        /// </summary>
        private const int dbExercises = 12;

        /// <summary>
        /// Keys are property names on the record itself. The static constructor appends the
        /// per-exercise result entries, and columnValues writes from this map.
        /// </summary>
        private static readonly Dictionary<string, string> mainPropertiesMap = new Dictionary<string, string>
            {
                {"TestDateTime", "TESTDATE"},
                {"RetestDueDate", "DUEDATE"},
                {"TestOperator", "OPERATOR"},
                {"MaskSize", "MASKSIZE"},
                {"TestPassed", "OVERALLPASS"},
                {"OverallFitFactor", "OVERALLFF"},
                {"PortaCountSN", "SERIALNO"},
                {"AverageAmbient", "AVGAMBIENT"}
            };

        private static readonly Dictionary<string, string> personPropertiesMap = new Dictionary<string, string>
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
        /// The N95 flag is the CLASS column here but N95ENABLE in RESPIRATOR, so this map cannot be
        /// shared with MaskTable.
        /// </summary>
        private static readonly Dictionary<string, string> maskPropertiesMap = new Dictionary<string, string>
            {
                {"Manufacturer", "MANUFACTURER"},
                {"Model", "MASKMODEL"},
                {"Style", "MASKSTYLE"},
                {"Approval", "APPROVAL"},
                {"PassLevel", "FFPASSLEVEL"},
                {"Description", "DESCRIPTION"},
                {"N95Class", "CLASS"}
            };

        /// <summary>
        /// There is no Model entry, so the protocol model is never written to FITTEST.
        /// </summary>
        private static readonly Dictionary<string, string> protocolPropertiesMap = new Dictionary<string, string>
            {
                {"Name", "PROTOCOLNAME"},
                {"AmbientPurgeTime", "AMBIENTPURGE"},
                {"AmbientSampleTime", "AMBIENTSAMPLE"},
                {"MaskPurgeTime", "MASKPURGE"},
                {"MonthsBetweenTests", "PERIOD"},
                {"EndOnExerciseFFFail", "ENDONEXFFFAIL"}
            };

        /// <summary>
        /// This runs before the first instance is built, so recordPropertiesMap in the constructor
        /// already sees the per-exercise entries.
        /// </summary>
        static FitTestTable()
        {
            // Exercise[0] and Result[0] map to the columns numbered 1.
            for (var i = 0; i < dbExercises; i++)
            {
                // For example, i = 11 gives "Result[11].FitFactor" -> "FITFACT12". readRecord
                // builds the same column names, and the two must stay in step.
                mainPropertiesMap.Add(string.Format("Result[{0}].FitFactor", i), string.Format("FITFACT{0}", i + 1));
                mainPropertiesMap.Add(string.Format("Result[{0}].Passed", i), string.Format("PASS{0}", i + 1));
                protocolPropertiesMap.Add(string.Format("Exercise[{0}].Name", i), string.Format("EXERCISE{0}", i + 1));
                protocolPropertiesMap.Add(string.Format("Exercise[{0}].MaskSampleTime", i), string.Format("MASKSAMPLE{0}", i + 1));
                protocolPropertiesMap.Add(string.Format("Exercise[{0}].Exclude", i), string.Format("EXCLUDE{0}", i + 1));
            }
        }

        public FitTestTable(string connectionString)
            : base(connectionString, "FITTEST", recordPropertiesMap())
        {
        }

        /// <summary>
        /// Property paths of the whole record, such as "Person.LastName", for searching and sorting.
        /// </summary>
        private static Dictionary<string, string> recordPropertiesMap()
        {
            // The copy leaves mainPropertiesMap unchanged for columnValues. The prefixes keep keys
            // from different maps apart, because Add throws on a duplicate key.
            var map = new Dictionary<string, string>(mainPropertiesMap);
            foreach (var kvp in personPropertiesMap)
            {
                map.Add("Person." + kvp.Key, kvp.Value);
            }
            foreach (var kvp in maskPropertiesMap)
            {
                map.Add("Mask." + kvp.Key, kvp.Value);
            }
            foreach (var kvp in protocolPropertiesMap)
            {
                map.Add("Protocol." + kvp.Key, kvp.Value);
            }
            return map;
        }

        /// <summary>
        /// The nested initializers for Person, Mask and Protocol set properties on objects the
        /// record already holds. They create none, so a null part would throw here.
        /// </summary>
        protected override FitTestDataRecord readRecord(OleDbDataReader reader)
        {
            var record = new FitTestDataRecord
                {
                    TestDateTime = DbTools.ParseDateTimeObject(reader["TESTDATE"]),
                    RetestDueDate = DbTools.ParseDateTimeObject(reader["DUEDATE"]),
                    TestOperator = DbTools.ParseDbString(reader["OPERATOR"]),
                    MaskSize = DbTools.ParseDbString(reader["MASKSIZE"]),
                    TestPassed = DbTools.ParseDbBool(reader["OVERALLPASS"]),
                    OverallFitFactor = DbTools.ParseDbFitFactor(reader["OVERALLFF"]),
                    PortaCountSN = DbTools.ParseDbString(reader["SERIALNO"]),
                    AverageAmbient = DbTools.ParseDbString(reader["AVGAMBIENT"]),
                    Person =
                        {
                            FirstName = DbTools.ParseDbString(reader["FIRSTNAME"]),
                            LastName = DbTools.ParseDbString(reader["LASTNAME"]),
                            IdNumber = DbTools.ParseDbString(reader["IDNUMBER"]),
                            Company = DbTools.ParseDbString(reader["COMPANY"]),
                            Location = DbTools.ParseDbString(reader["LOCATION"]),
                            Note = DbTools.ParseDbString(reader["PEOPLENOTE"]),
                            Custom1Label = DbTools.ParseDbString(reader["CUSTOM1LABEL"]),
                            Custom1 = DbTools.ParseDbString(reader["CUSTOM1DATA"]),
                            Custom2Label = DbTools.ParseDbString(reader["CUSTOM2LABEL"]),
                            Custom2 = DbTools.ParseDbString(reader["CUSTOM2DATA"]),
                            Custom3Label = DbTools.ParseDbString(reader["CUSTOM3LABEL"]),
                            Custom3 = DbTools.ParseDbString(reader["CUSTOM3DATA"]),
                            Custom4Label = DbTools.ParseDbString(reader["CUSTOM4LABEL"]),
                            Custom4 = DbTools.ParseDbString(reader["CUSTOM4DATA"])
                        },
                    Mask =
                        {
                            Manufacturer = DbTools.ParseDbString(reader["MANUFACTURER"]),
                            Model = DbTools.ParseDbString(reader["MASKMODEL"]),
                            Style = DbTools.ParseDbString(reader["MASKSTYLE"]),
                            Approval = DbTools.ParseDbString(reader["APPROVAL"]),
                            PassLevel = DbTools.ParseDbInt(reader["FFPASSLEVEL"]),
                            Description = DbTools.ParseDbString(reader["DESCRIPTION"]),
                            N95Class = DbTools.ParseDbBool(reader["CLASS"])
                        },
                    Protocol =
                        {
                            Name = DbTools.ParseDbString(reader["PROTOCOLNAME"]),
                            // FITTEST keeps no protocol model; an empty one lets the record be copied.
                            Model = string.Empty,
                            AmbientPurgeTime = DbTools.ParseDbInt(reader["AMBIENTPURGE"]),
                            AmbientSampleTime = DbTools.ParseDbInt(reader["AMBIENTSAMPLE"]),
                            MaskPurgeTime = DbTools.ParseDbInt(reader["MASKPURGE"]),
                            MonthsBetweenTests = DbTools.ParseDbInt(reader["PERIOD"]),
                            EndOnExerciseFFFail = DbTools.ParseDbBool(reader["ENDONEXFFFAIL"])
                        }
                };

            // Exercise and Result are indexed, not added to, so both must already have dbExercises
            // entries.
            for (var i = 0; i < dbExercises; i++)
            {
                record.Protocol.Exercise[i].Name = DbTools.ParseDbString(reader[string.Format("EXERCISE{0}", i + 1)]);
                record.Protocol.Exercise[i].MaskSampleTime = DbTools.ParseDbInt(reader[string.Format("MASKSAMPLE{0}", i + 1)]);
                record.Protocol.Exercise[i].Exclude = DbTools.ParseDbBool(reader[string.Format("EXCLUDE{0}", i + 1)]);
                record.Result[i].FitFactor = DbTools.ParseDbFitFactor(reader[string.Format("FITFACT{0}", i + 1)]);
                record.Result[i].Passed = DbTools.ParseDbBool(reader[string.Format("PASS{0}", i + 1)]);
            }

            return record;
        }

        /// <summary>
        /// All five fields must be equal. If any of them changes on a record, it no longer matches
        /// the row it was read from.
        /// </summary>
        protected override SearchExpression selectSpecificRecord(FitTestDataRecord record)
        {
            const SearchCriteria.Comparer C = SearchCriteria.Comparer.EqualTo;
            var se = new SearchExpression("TestDateTime", C, record.TestDateTime);
            se.Add("Person.LastName", C, record.Person.LastName);
            se.Add("Person.FirstName", C, record.Person.FirstName);
            se.Add("Person.IdNumber", C, record.Person.IdNumber);
            se.Add("Mask.Description", C, record.Mask.Description);
            return se;
        }

        /// <summary>
        /// Each part is written through its own unprefixed map. Any property missing from a map,
        /// such as Protocol.Model, is never stored.
        /// </summary>
        protected override Dictionary<string, object> columnValues(FitTestDataRecord record)
        {
            var values = new Dictionary<string, object>();
            addColumnValues(record, mainPropertiesMap, values);
            addColumnValues(record.Person, personPropertiesMap, values);
            addColumnValues(record.Mask, maskPropertiesMap, values);
            addColumnValues(record.Protocol, protocolPropertiesMap, values);
            return values;
        }

        /// <summary>
        /// Renames the person key on every fit test that carries the old key. It runs on the
        /// caller's command and transaction; a person with no fit tests is not an error.
        /// </summary>
        internal bool UpdateRelatedPersonKeys(PersonRecord originalRecord, PersonRecord newRecord, OleDbCommand command)
        {
            // OleDb binds "?" by position, not by name. The six values below must follow the
            // placeholder order: new key first, then old key.
            command.CommandText = "UPDATE FITTEST SET LASTNAME = ?, FIRSTNAME = ?, IDNUMBER = ? WHERE LASTNAME = ? and FIRSTNAME = ? and IDNUMBER = ?";
            // The command belongs to the caller and may still hold parameters from an earlier
            // statement.
            command.Parameters.Clear();
            command.Parameters.AddWithValue("", newRecord.LastName);
            command.Parameters.AddWithValue("", newRecord.FirstName);
            command.Parameters.AddWithValue("", newRecord.IdNumber);
            command.Parameters.AddWithValue("", originalRecord.LastName);
            command.Parameters.AddWithValue("", originalRecord.FirstName);
            command.Parameters.AddWithValue("", originalRecord.IdNumber);

            try
            {
                // The affected row count is ignored, so matching no rows still returns true.
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The exception is swallowed. The caller has to check the result and decide
                // whether to roll back its transaction.
                lastError = e.Message;
                return false;
            }

            return true;
        }
    }
}
