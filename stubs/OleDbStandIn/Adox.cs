// Stand-in for the ADOX and ADODB COM libraries (ADO Extensions): only the catalog members the project calls.
// A catalog file is a SQLite file, made and filled through the OLE DB stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using OleDbStandIn;

namespace ADOX
{
	public enum DataTypeEnum
	{
		adVarWChar = 202
	}

	public interface _Collection : IEnumerable
	{
		int Count { get; }
		void Refresh();
	}

	public class Columns
	{
		internal readonly List<string> Definitions = new List<string>();

		public void Append(object Item, DataTypeEnum Type, int DefinedSize)
		{
			Definitions.Add(string.Format("{0} TEXT", Item));
		}
	}

	public class Table
	{
		private readonly Columns columns = new Columns();

		public string Name { get; set; }
		public Columns Columns { get { return columns; } }
	}

	public class Catalog
	{
		private ADODB.Connection connection;

		public object ActiveConnection { get { return connection; } }

		public TableList Tables { get { return new TableList(this); } }

		/// <summary>Makes the database file the connection string names, and connects to it.</summary>
		public object Create(string ConnectString)
		{
			OleDbConnection oleDb = new OleDbConnection(ConnectString);
			if (System.IO.File.Exists(oleDb.Location.File))
			{
				throw new OleDbException("Database already exists.", -2147217897);
			}
			Mono.Data.Sqlite.SqliteConnection.CreateFile(oleDb.Location.File);
			oleDb.Open();
			connection = new ADODB.Connection(oleDb);
			return connection;
		}

		public class TableList
		{
			private readonly Catalog catalog;

			internal TableList(Catalog catalog)
			{
				this.catalog = catalog;
			}

			public void Append(object Item)
			{
				Table table = (Table)Item;
				StringBuilder sql = new StringBuilder();
				sql.AppendFormat("CREATE TABLE {0} ({1})", table.Name, string.Join(", ", table.Columns.Definitions.ToArray()));
				new OleDbCommand(sql.ToString(), catalog.connection.OleDb).ExecuteNonQuery();
			}
		}
	}
}

namespace ADODB
{
	public class Connection
	{
		internal readonly OleDbConnection OleDb;

		internal Connection(OleDbConnection oleDb)
		{
			OleDb = oleDb;
		}

		public void Close()
		{
			OleDb.Close();
		}
	}
}
