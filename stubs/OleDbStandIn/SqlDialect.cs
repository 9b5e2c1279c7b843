// Stand-in for the OLE DB providers' engines (Jet 4.0 and SQL Server): where a database lives, and the
// parts of their SQL and value handling that SQLite lacks. The SQL the project writes stays as it is.
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace OleDbStandIn
{
	/// <summary>
	/// The SQLite file behind a connection string. A Jet string names the file in its Data Source; a SQLOLEDB
	/// string names a server and catalog, kept as the file &lt;folder&gt;/&lt;server&gt;/&lt;catalog&gt;.sqlite, where the
	/// folder is the environment setting FITPRO_SQLSERVER_DIR (by default a folder of the user's local data).
	/// The catalog "master" (or none) is the server itself: it holds no tables.
	/// </summary>
	internal class DbLocation
	{
		public string File;
		public string Server;
		public bool IsSqlServer;

		public static string SqlServerFolder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("FITPRO_SQLSERVER_DIR");
				if (string.IsNullOrEmpty(folder))
				{
					folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OleDbStandIn", "SqlServer");
				}
				return folder;
			}
		}

		public static DbLocation FromConnectionString(string connectionString)
		{
			if (connectionString == null)
			{
				return null;
			}
			string provider = Value(connectionString, "Provider");
			DbLocation location = new DbLocation();
			if (provider.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase))
			{
				location.IsSqlServer = true;
				location.Server = Value(connectionString, "Data Source");
				return location.WithCatalog(Value(connectionString, "Initial Catalog"));
			}
			location.File = Value(connectionString, "Data Source");
			return location;
		}

		private static string Value(string connectionString, string key)
		{
			foreach (string part in connectionString.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					return part.Substring(eq + 1).Trim();
				}
			}
			return string.Empty;
		}

		public DbLocation WithCatalog(string catalog)
		{
			if (!IsSqlServer)
			{
				return this;
			}
			DbLocation location = new DbLocation { IsSqlServer = true, Server = Server };
			if (!string.IsNullOrEmpty(catalog) && !string.Equals(catalog, "master", StringComparison.OrdinalIgnoreCase))
			{
				location.File = CatalogFile(catalog);
			}
			return location;
		}

		private string CatalogFile(string catalog)
		{
			string server = Regex.Replace(Server, @"[\\/:*?""<>|]", "_");
			return Path.Combine(Path.Combine(SqlServerFolder, server), catalog + ".sqlite");
		}

		public SqliteConnection Open()
		{
			string source = File == null ? ":memory:" : File;
			if (File != null && !System.IO.File.Exists(File))
			{
				throw new OleDbException(string.Format("Cannot open database \"{0}\". The database does not exist.", IsSqlServer ? Path.GetFileNameWithoutExtension(File) : File), 4060);
			}
			SqliteConnection connection = new SqliteConnection("Data Source=" + source + ";Version=3;FailIfMissing=True");
			try
			{
				connection.Open();
				using (SqliteCommand pragma = connection.CreateCommand())
				{
					pragma.CommandText = "PRAGMA busy_timeout = 10000";
					pragma.ExecuteNonQuery();
				}
			}
			catch (SqliteException e)
			{
				connection.Dispose();
				throw new OleDbException(e);
			}
			return connection;
		}

		/// <summary>CREATE DATABASE on a server: a new, empty catalog file.</summary>
		public void CreateCatalog(string catalog)
		{
			string file = CatalogFile(catalog);
			if (System.IO.File.Exists(file))
			{
				throw new OleDbException(string.Format("Database '{0}' already exists.", catalog), 1801);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			SqliteConnection.CreateFile(file);
		}
	}

	internal static class SqlDialect
	{
		private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
		private static readonly Regex blockComment = new Regex(@"/\*.*?\*/", Options);
		private static readonly Regex use = new Regex(@"\bUSE\s+\[([^\]]*)\]\s*;?", Options);
		private static readonly Regex createDatabase = new Regex(@"^CREATE\s+DATABASE\s+\[([^\]]*)\]", Options);
		private static readonly Regex serverLevel = new Regex(@"^(ALTER\s+DATABASE|EXEC\b|IF\s*\(|SET\s+\w+\s+(ON|OFF)\b)", Options);
		private static readonly Regex sysColumns = new Regex(@"SELECT\s+COUNT\(\*\)\s+FROM\s+sys\.columns\s+WHERE\s+\[name\]\s*=\s*N'([^']*)'\s+AND\s+\[object_id\]\s*=\s*OBJECT_ID\(N'([^']*)'\)", Options);
		private static readonly Regex sysObjects = new Regex(@"SELECT\s+obj\.name\s+FROM\s+sysobjects\s+obj\s+WHERE\s+obj\.xtype\s*=\s*'U'", Options);
		private static readonly Regex scopeIdentity = new Regex(@"SCOPE_IDENTITY\(\)", Options);
		private static readonly Regex top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s+(\d+)\s", Options);
		private static readonly Regex unicodeLiteral = new Regex(@"\bN'", Options);
		private static readonly Regex sqlDate = new Regex(@"^(\d{2})/(\d{2})/(\d{4})( \d{2}:\d{2}:\d{2})?$");

		/// <summary>
		/// The SQL to hand to SQLite, or null when the text was only for the server (USE, CREATE DATABASE, settings).
		/// </summary>
		public static string Translate(string text, OleDbConnection connection)
		{
			string sql = blockComment.Replace(text ?? string.Empty, string.Empty).Trim();
			foreach (Match m in use.Matches(sql))
			{
				if (connection.Location.IsSqlServer)
				{
					connection.ChangeCatalog(m.Groups[1].Value);
				}
			}
			sql = use.Replace(sql, string.Empty).Trim();
			if (sql.Length == 0 || serverLevel.IsMatch(sql))
			{
				return null;
			}
			Match create = createDatabase.Match(sql);
			if (create.Success)
			{
				connection.Location.CreateCatalog(create.Groups[1].Value);
				return null;
			}
			if (Regex.IsMatch(sql, @"^CREATE\s+TABLE\b", Options))
			{
				return CreateTable(sql);
			}
			sql = sysColumns.Replace(sql, "SELECT COUNT(*) FROM pragma_table_info('$2') WHERE name = '$1'");
			sql = sysObjects.Replace(sql, "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'");
			sql = scopeIdentity.Replace(sql, "last_insert_rowid()");
			sql = unicodeLiteral.Replace(sql, "'");
			return Top(sql);
		}

		/// <summary>SELECT [DISTINCT] TOP n ... becomes SELECT [DISTINCT] ... LIMIT n, at the end of its own (sub)query.</summary>
		private static string Top(string sql)
		{
			Match m;
			while ((m = top.Match(sql)).Success)
			{
				int end = m.Index + m.Length;
				int depth = 0;
				int i = end;
				for (; i < sql.Length; i++)
				{
					if (sql[i] == '(') depth++;
					else if (sql[i] == ')' && depth-- == 0) break;
					else if (sql[i] == ';' && depth == 0) break;
				}
				sql = sql.Substring(0, m.Index) + "SELECT" + m.Groups[1].Value + " " + sql.Substring(end, i - end).TrimEnd()
					+ " LIMIT " + m.Groups[2].Value + sql.Substring(i);
			}
			return sql;
		}

		/// <summary>
		/// A T-SQL or Jet CREATE TABLE in SQLite's terms. Text columns compare without regard to case, as in Jet and SQL Server.
		/// </summary>
		public static string CreateTable(string sql)
		{
			sql = Regex.Replace(sql, @"\[dbo\]\.", string.Empty, Options);
			sql = Regex.Replace(sql, @"\[([^\]]*)\]", "$1");
			bool identity = Regex.IsMatch(sql, @"\bIDENTITY\s*\(", Options);
			sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?", "INTEGER PRIMARY KEY AUTOINCREMENT", Options);
			sql = Regex.Replace(sql, @"PRIMARY\s+KEY\s+CLUSTERED\s*\(([^)]*)\)\s*WITH\s*\([^)]*\)\s*ON\s+PRIMARY", m =>
				(identity ? "UNIQUE(" : "PRIMARY KEY(") + Regex.Replace(m.Groups[1].Value, @"\s+(ASC|DESC)\b", string.Empty, Options).Trim() + ")", Options);
			sql = Regex.Replace(sql, @"\)\s*ON\s+PRIMARY", ")", Options);
			sql = Regex.Replace(sql, @"\bCOUNTER\b", "INTEGER PRIMARY KEY AUTOINCREMENT", Options);
			sql = Regex.Replace(sql, @"\btimestamp\s+NOT\s+NULL", "BLOB", Options);
			sql = Regex.Replace(sql, @"DEFAULT\s*\(\s*getdate\(\)\s*\)", "DEFAULT CURRENT_TIMESTAMP", Options);
			sql = Regex.Replace(sql, @"\((\s*max\s*)\)", string.Empty, Options);
			return Regex.Replace(sql, @"\b(nvarchar|varchar|nchar|char|ntext|text|memo)\b(\s*\(\s*\d+\s*\))?(?!\s+COLLATE)", "$0 COLLATE NOCASE", Options);
		}

		/// <summary>Dates are kept as Jet and SQL Server compare them: to the second, in one sortable form.</summary>
		public static object ToStoredValue(object value)
		{
			if (value == null)
			{
				return DBNull.Value;
			}
			if (value is DateTime)
			{
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			string text = value as string;
			if (text != null)
			{
				Match m = sqlDate.Match(text);
				if (m.Success)
				{
					string time = m.Groups[4].Success ? m.Groups[4].Value : " 00:00:00";
					return string.Format("{0}-{1}-{2}{3}", m.Groups[3].Value, m.Groups[1].Value, m.Groups[2].Value, time);
				}
			}
			return value;
		}

		/// <summary>Integers come back as Jet and SQL Server give them: 32-bit where they fit.</summary>
		public static object ToReadValue(object value)
		{
			if (value is long)
			{
				long l = (long)value;
				if (l >= int.MinValue && l <= int.MaxValue)
				{
					return (int)l;
				}
			}
			return value;
		}
	}
}
