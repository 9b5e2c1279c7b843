/*
 * Holds eight strings as one value: three table names, two folder paths, a file extension, an
 * application name and a schema version. All eight are set together through the constructor, and
 * as a struct, each assignment copies every field.
 */
namespace FitTestData
{
    public struct ExportFlashParameters
    {
        public string PeopleTable;
        public string RespTable;
        public string ProtoTable;
        public string FlashDriveDstFolder;
        public string DBexchImportSrcFolder;
        public string XmlExtension;
        public string ApplicationName;
        public string DbSchemaVersion;
        /// <summary>
        /// Each field is assigned from the argument in the same position. No argument is checked,
        /// so null or empty strings are kept as given.
        /// </summary>
        public ExportFlashParameters(string peopleTable, string respTable, string protoTable, string flashDriveDstFolder, string dbexchImportSrcFolder, string xmlExtension, string applicationName, string dbSchemaVersion)
        {
            PeopleTable = peopleTable;
            RespTable = respTable;
            ProtoTable = protoTable;
            FlashDriveDstFolder = flashDriveDstFolder;
            DBexchImportSrcFolder = dbexchImportSrcFolder;
            XmlExtension = xmlExtension;
            ApplicationName = applicationName;
            DbSchemaVersion = dbSchemaVersion;
        }
    };
}
