/*
 * Declares what a protocol table store must offer: adding, updating, deleting and searching
 * protocol records, counting them and listing distinct protocol names and models, with most
 * operations reporting failure by returning false and setting LastError.
 */
using System.Collections.Generic;
using System.Data;
using FitTestData;

namespace AccessDatabaseModule
{
    internal interface IProtocolTable
    {
        bool AddNewRecord(ProtocolRecord protocolRecord);
        bool DeleteRecord(ProtocolRecord protocolRecord);
        bool DeleteRecords(SearchExpression searchExpression);
        string LastError { get; set; }
        int RecordCount { get; }
        bool RecordExists(ProtocolRecord protocolRecord);
        bool Search(SearchExpression searchExpression, out List<ProtocolRecord> recordList, string[] sortOrder);
        bool Search(SearchExpression searchExpression, out DataSet dataSet, string[] columns, string[] sortOrder);
        bool UpdateRecord(ProtocolRecord originalRecord, ProtocolRecord newRecord);

        string[] GetProtocolNameList();

        string[] GetProtocolModelList();
    }
}
