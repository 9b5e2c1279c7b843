/*
 * Keeps a catalog of known fit-test databases in a Jet file named FTDbCatalog.fts inside the
 * settings folder. The file holds one table, Databases, with ModuleName, DatabaseName,
 * DatabaseDescription, Active and seven ParameterN text columns. The constructor creates the file
 * and table through ADOX when the file is missing, and later reads and writes use the same
 * connection string. The file name does not depend on the module, so modules share one file and
 * each instance sees only rows whose ModuleName equals its own. Database errors mostly come back
 * as false returns.
 */
using System.Data.OleDb;
namespace FitTestData
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.IO;
	using ADODB;
	using ADOX;

	public class DatabasePersistentSettings
	{
		#region Catalog Entry struct
		/// <summary>
		/// One catalog row; the meaning of the Parameter fields is left to the calling module.
		/// </summary>
		public class DbCatalogEntry
		{
			public string ModuleName;
			public string DatabaseName;
			public string DatabaseDescription;
			public string Active;

			public string Parameter1;
			public string Parameter2;
			public string Parameter3;
			public string Parameter4;
			public string Parameter5;
			public string Parameter6;
			public string Parameter7;
		}
		#endregion // Catalog Entry


		/// <summary>
		/// Four fixed columns plus seven parameters give the eleven values and the eleven ?
		/// placeholders of the INSERT in AddNewDatabaseRecord.
		/// </summary>
		private const int hardCodedColumns = 4;
		private const int hardCodedParameters = 7;
		
		private string settingsFolder;
		private string moduleName;

		// use column names to get data out of OleDbDataReader
		private Dictionary<string, string> columnMap = new Dictionary<string, string>()
		{
			{"ModuleName", "ModuleName"},
			{"DatabaseName", "DatabaseName"},
			{"DatabaseDescription", "DatabaseDescription"},
			{"Active", "Active"},
			{"Parameter1", "Parameter1"},
			{"Parameter2", "Parameter2"},
			{"Parameter3", "Parameter3"},
			{"Parameter4", "Parameter4"},
			{"Parameter5", "Parameter5"},
			{"Parameter6", "Parameter6"},
			{"Parameter7", "Parameter7"}
		};

		public DatabasePersistentSettings (string settingsFolder, string moduleName)
		{
			this.settingsFolder = settingsFolder;
			this.moduleName = moduleName;

			createNewModuleSettingsDatabase();
		}

		/// <summary>
		/// The module name is passed to Format but has no placeholder, so every module gets the
		/// same file name.
		/// </summary>
		private string SettingsFileName
		{
			get { return string.Format("FTDbCatalog.fts", moduleName); }
		}

		private string SettingsFilePath
		{
			// Folder and file are joined with no separator, so settingsFolder must end with one:
			// settings\ gives settings\FTDbCatalog.fts.
			get { return string.Format(@"{0}{1}", settingsFolder, SettingsFileName); }
		}

		private string SettingsConnectString
		{
			// The same string serves ADOX Catalog.Create when making the file and OleDbConnection
			// when reading it.
			get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + SettingsFilePath + "; Jet OLEDB:Engine Type=5"; }
		}

		public bool GetDatabaseList(out List<string> recordList)
		{
			bool result = true;
			// The list is created before the query, so callers get an empty or partly filled list
			// even when false is returned.
			recordList = new List<string>();
			OleDbCommand command = null;
			try
			{
				command = SqlTools.CreateSearchQueryCommand(SettingsConnectString,
					new SearchExpression("ModuleName", SearchCriteria.Comparer.EqualTo, moduleName),
					"Databases", columnMap);

				command.Connection.Open();

				OleDbDataReader reader = command.ExecuteReader();

				if (reader.HasRows)
				{
					while (reader.Read())
					{
						string recordString = string.Empty;
						recordString = DbTools.ParseDbString(reader["DatabaseName"]);
						recordList.Add(recordString);
					}
				}
			}
			catch (InvalidOperationException)
			{
				// we couldn't validate the search expressions, probably
				result = false;
			}
			catch (OleDbException)
			{
				result = false;
			}
			finally
			{
				command.Connection.Close();
			}
			return result;
		}

		public bool GetDatabaseEntry(string databaseName, out DbCatalogEntry dbEntry)
		{
			bool result = false;
			dbEntry = new DbCatalogEntry();
			if (String.IsNullOrEmpty(databaseName))
			{
				return false;
			}
			SearchExpression expression = new SearchExpression("ModuleName", SearchCriteria.Comparer.EqualTo, moduleName);
			expression.Add("DatabaseName", SearchCriteria.Comparer.EqualTo, databaseName);
			OleDbCommand command = null;
			try
			{
				command = SqlTools.CreateSearchQueryCommand(SettingsConnectString,
					expression, "Databases", columnMap);

				command.Connection.Open();

				OleDbDataReader reader = command.ExecuteReader();

				// If several rows match, the last one wins.
				if (reader.HasRows)
				{
					while (reader.Read())
					{
						dbEntry.ModuleName = DbTools.ParseDbString(reader["ModuleName"]);
						dbEntry.DatabaseName = DbTools.ParseDbString(reader["DatabaseName"]);
						dbEntry.DatabaseDescription = DbTools.ParseDbString(reader["DatabaseDescription"]);
						dbEntry.Active = DbTools.ParseDbString(reader["Active"]);
						dbEntry.Parameter1 = DbTools.ParseDbString(reader["Parameter1"]);
						dbEntry.Parameter2 = DbTools.ParseDbString(reader["Parameter2"]);
						dbEntry.Parameter3 = DbTools.ParseDbString(reader["Parameter3"]);
						dbEntry.Parameter4 = DbTools.ParseDbString(reader["Parameter4"]);
						dbEntry.Parameter5 = DbTools.ParseDbString(reader["Parameter5"]);
						dbEntry.Parameter6 = DbTools.ParseDbString(reader["Parameter6"]);
						dbEntry.Parameter7 = DbTools.ParseDbString(reader["Parameter7"]);
					}
					// Returns true only when a row matched. With no match, or with an empty name,
					// the entry keeps null fields and the caller gets false.
					result = true;
				}
			}
			catch (InvalidOperationException)
			{
				result = false;
			}
			catch (OleDbException)
			{
				result = false;
			}
			finally
			{
				command.Connection.Close();
			}
			return result;
		}

		public bool DatabaseExists(string databaseName)
		{
			if (String.IsNullOrEmpty(databaseName))
			{
				return false;
			}
			bool result = true;
			int count = 0;
			// OleDb binds ? placeholders by position, so the two AddWithValue calls must stay in
			// this order; their empty names are not used.
			string command = "SELECT COUNT(*) FROM Databases WHERE ModuleName = ? AND DatabaseName = ?";
			OleDbConnection conn = new OleDbConnection(SettingsConnectString);
			try
			{
				conn.Open();
				OleDbCommand cmd = new OleDbCommand(command, conn);
				cmd.Parameters.AddWithValue("", moduleName);
				cmd.Parameters.AddWithValue("", databaseName);
				count = (int)cmd.ExecuteScalar();
				// Errors land in the catch blocks and return false, so a catalog that cannot be
				// read looks the same as a missing entry.
				result = (count > 0);
			}
			catch (InvalidOperationException)
			{
				result = false;
			}
			catch (OleDbException)
			{
				result = false;
			}
			finally
			{
				conn.Close();
			}
			return result;
		}

		public bool AddNewDatabaseRecord(string databaseName, string databaseDescription, string[] parameters)
		{
			// An existing name returns true without updating its description or parameters, so
			// re-adding an entry cannot change what is stored.
			if (DatabaseExists(databaseName))
			{
				return true;
			}
			if (String.IsNullOrEmpty(databaseName))
			{
				return false;
			}

			// build the values array
			int allParamCount = hardCodedColumns + hardCodedParameters;
			string[] values = new string[allParamCount];
			for (int i = 0; i < allParamCount; i++)
			{
				values[i] = string.Empty;
			}

			values[0] = moduleName;
			values[1] = databaseName;
			values[2] = databaseDescription;
			values[3] = "Y";

			StringBuilder bldr = new StringBuilder();
			bldr.Append ("INSERT INTO Databases ");
			bldr.AppendLine("(ModuleName,DatabaseName,DatabaseDescription,Active,Parameter1,Parameter2,Parameter3,Parameter4,Parameter5,Parameter6,Parameter7)");
			bldr.AppendLine("VALUES (?,?,?,?,?,?,?,?,?,?,?)");
			int i2=4;
			// Parameters fill Parameter1 onward in order. Fewer than seven leave the rest as empty
			// strings, and more than seven throw IndexOutOfRangeException.
			foreach (string param in parameters)
			{
				values[i2++] = param;
			}
			string error = string.Empty;
			if (!SqlTools.ExecuteNonQueryCommand(SettingsConnectString, bldr.ToString(), values, out error))
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public bool DeleteDatabaseRecord(string databaseName)
		{
			StringBuilder bldr = new StringBuilder();
			// The ModuleName condition keeps one module from deleting another module's entry of
			// the same name in the shared file.
			bldr.AppendFormat("DELETE FROM Databases WHERE ModuleName = ? AND DatabaseName = ?");
			string[] values = { moduleName, databaseName };
			string error = string.Empty;
			if (!SqlTools.ExecuteNonQueryCommand(SettingsConnectString, bldr.ToString(), values, out error))
			{
				return false;
			}
			return true;
		}

		public bool createNewModuleSettingsDatabase()
		{
			// An existing file is taken as ready, without checking that the Databases table
			// exists.
			if (File.Exists(SettingsFilePath))
			{
				return true;
			}
			bool result = false;
			Catalog cat = new Catalog();
			Table tbl = new Table();
			tbl.Name = "Databases";

			tbl.Columns.Append("ModuleName", DataTypeEnum.adVarWChar, 0);
			tbl.Columns.Append("DatabaseName", DataTypeEnum.adVarWChar, 0);
			tbl.Columns.Append("DatabaseDescription", DataTypeEnum.adVarWChar, 0);
			// May be used later to select active databases
			tbl.Columns.Append("Active", DataTypeEnum.adVarWChar, 0);
			for (int i = 0; i < hardCodedParameters; i++)
			{
				tbl.Columns.Append("Parameter" + (i + 1).ToString(), DataTypeEnum.adVarWChar, 0);
			}

			try
			{
				// Create makes the file and leaves a connection open on the catalog. Tables.Append
				// then writes the table, and that connection is closed afterwards.
				cat.Create(SettingsConnectString);
				cat.Tables.Append(tbl);
				ADODB.Connection conn = cat.ActiveConnection as ADODB.Connection;
				if (conn != null)
					conn.Close();

				result = true;
			}
			catch (Exception)
			{
				// The constructor ignores this result, so after a failed create, later reads and
				// writes meet a missing file or table and report false.
				result = false;
			}
			cat = null;

			return result;
		}
	}
}
