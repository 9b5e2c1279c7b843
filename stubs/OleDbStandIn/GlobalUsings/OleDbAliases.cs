// Binds the code's System.Data.OleDb names to the OLE DB stand-in (stubs/OleDbStandIn); compiled into each project that uses OleDb.
global using OleDbConnection = OleDbStandIn.OleDbConnection;
global using OleDbCommand = OleDbStandIn.OleDbCommand;
global using OleDbDataReader = OleDbStandIn.OleDbDataReader;
global using OleDbDataAdapter = OleDbStandIn.OleDbDataAdapter;
global using OleDbCommandBuilder = OleDbStandIn.OleDbCommandBuilder;
global using OleDbException = OleDbStandIn.OleDbException;
global using OleDbTransaction = OleDbStandIn.OleDbTransaction;
global using DataTableMapping = System.Data.Common.DataTableMapping;
