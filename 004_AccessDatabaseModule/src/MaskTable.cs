using System.Collections.Generic;
using System.Data.OleDb;
using FitTestData;

namespace AccessDatabaseModule
{
    /// <summary>
    /// Data access for the RESPIRATOR table. A mask is identified by its description.
    /// </summary>
    internal class MaskTable : AccessTable<MaskRecord>
    {
        /// <summary>
        /// AutoDescription exists only in this table, and the N95 flag is N95ENABLE here but CLASS
        /// in FITTEST.
        /// </summary>
        public MaskTable(string connectionString)
            : base(connectionString, "RESPIRATOR", new Dictionary<string, string>
                {
                    {"Manufacturer", "MANUFACTURER"},
                    {"Model", "MASKMODEL"},
                    {"Style", "MASKSTYLE"},
                    {"Approval", "APPROVAL"},
                    {"PassLevel", "FFPASSLEVEL"},
                    {"Description", "DESCRIPTION"},
                    {"N95Class", "N95ENABLE"},
                    {"AutoDescription", "AUTODESC"}
                })
        {
        }

        protected override MaskRecord readRecord(OleDbDataReader reader)
        {
            return new MaskRecord
                {
                    Manufacturer = DbTools.ParseDbString(reader["MANUFACTURER"]),
                    Model = DbTools.ParseDbString(reader["MASKMODEL"]),
                    Style = DbTools.ParseDbString(reader["MASKSTYLE"]),
                    Approval = DbTools.ParseDbString(reader["APPROVAL"]),
                    PassLevel = DbTools.ParseDbInt(reader["FFPASSLEVEL"]),
                    Description = DbTools.ParseDbString(reader["DESCRIPTION"]),
                    N95Class = DbTools.ParseDbBool(reader["N95ENABLE"]),
                    AutoDescription = DbTools.ParseDbBool(reader["AUTODESC"])
                };
        }

        /// <summary>
        /// Description alone identifies a mask. Every row with the same description matches.
        /// </summary>
        protected override SearchExpression selectSpecificRecord(MaskRecord record)
        {
            return new SearchExpression("Description", SearchCriteria.Comparer.EqualTo, record.Description);
        }

        protected override Dictionary<string, object> columnValues(MaskRecord record)
        {
            var values = new Dictionary<string, object>();
            // Every mapped property is written, including AutoDescription.
            addColumnValues(record, propertyToColumnMap, values);
            return values;
        }
    }
}
