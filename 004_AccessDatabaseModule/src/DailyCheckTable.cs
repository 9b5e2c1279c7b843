using System.Collections.Generic;
using System.Data.OleDb;
using FitTestData;

namespace AccessDatabaseModule
{
    /// <summary>
    /// Data access for the DAILY table. A daily check is identified by the instrument serial
    /// number and the test time, to the second.
    /// </summary>
    internal class DailyCheckTable : AccessTable<DailyCheckRecord>
    {
        /// <summary>
        /// Maps record properties to DAILY columns; addColumnValues writes through this map. MINFF
        /// and CHANGEDATE are neither read nor written here.
        /// </summary>
        public DailyCheckTable(string connectionString)
            : base(connectionString, "DAILY", new Dictionary<string, string>
                {
                    {"SN", "SERIALNO"},
                    {"TestDateTime", "TESTDATE"},
                    {"MinParticleResult", "PARTICLE"},
                    {"ZeroCountResult", "ZERO"},
                    {"MaxFFResult", "MAXFF"},
                    {"ClassifierResult", "CLASSRATIO"},
                    {"Ambient", "AMBIENT"},
                    {"Sample", "SAMPLE"},
                    {"N95Enabled", "N95ENABLE"}
                })
        {
        }

        /// <summary>
        /// Reads by column name, so the query behind the reader must return all nine mapped
        /// columns.
        /// </summary>
        protected override DailyCheckRecord readRecord(OleDbDataReader reader)
        {
            return new DailyCheckRecord
                {
                    SN = DbTools.ParseDbString(reader["SERIALNO"]),
                    TestDateTime = DbTools.ParseDateTimeObject(reader["TESTDATE"]),
                    MinParticleResult = DbTools.ParseDbInt(reader["PARTICLE"]),
                    ZeroCountResult = DbTools.ParseDbInt(reader["ZERO"]),
                    MaxFFResult = DbTools.ParseDbFitFactor(reader["MAXFF"]),
                    ClassifierResult = DbTools.GetDbDouble(reader["CLASSRATIO"]),
                    Ambient = DbTools.ParseDbInt(reader["AMBIENT"]),
                    Sample = DbTools.ParseDbInt(reader["SAMPLE"]),
                    N95Enabled = DbTools.ParseDbBool(reader["N95ENABLE"])
                };
        }

        /// <summary>
        /// Two checks of one instrument at the same time count as one record.
        /// </summary>
        protected override SearchExpression selectSpecificRecord(DailyCheckRecord record)
        {
            var se = new SearchExpression("SN", SearchCriteria.Comparer.EqualTo, record.SN);
            se.Add("TestDateTime", SearchCriteria.Comparer.EqualTo, record.TestDateTime);
            return se;
        }

        /// <summary>
        /// Every mapped property is written, including the two that identify the record.
        /// </summary>
        protected override Dictionary<string, object> columnValues(DailyCheckRecord record)
        {
            var values = new Dictionary<string, object>();
            addColumnValues(record, propertyToColumnMap, values);
            return values;
        }
    }
}
