namespace SqlDatabaseModule
{
    /// <summary>
    /// Adds Id used by database to row number / unique id when sorting records.
    /// </summary>
   class ProtocolRecordExt : FitTestData.ProtocolRecord
    {
        /// <summary>
        /// -1 means no database id has been assigned yet.
        /// </summary>
        public int Id { get { return id; } set { id = value; } }
        int id = -1;
    }
}
