// Stand-in for System.Data.OleDb (the Jet 4.0 and SQLOLEDB providers), which Mono does not implement.
// Only the members the project calls; the work is handed on to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace OleDbStandIn
{
	public class OleDbConnection : IDisposable
	{
		internal SqliteConnection Inner;
		internal DbLocation Location;
		private string connectionString;

		public OleDbConnection() { }

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; Location = DbLocation.FromConnectionString(value); }
		}

		public ConnectionState State
		{
			get { return Inner == null ? ConnectionState.Closed : Inner.State; }
		}

		public void Open()
		{
			if (Location == null)
			{
				throw new InvalidOperationException("The ConnectionString property has not been initialized.");
			}
			if (State == ConnectionState.Open)
			{
				throw new InvalidOperationException("The connection is already open.");
			}
			Inner = Location.Open();
		}

		/// <summary>USE [catalog]: the same server, another catalog.</summary>
		internal void ChangeCatalog(string catalog)
		{
			DbLocation other = Location.WithCatalog(catalog);
			if (other.File == Location.File)
			{
				return;
			}
			SqliteConnection next = other.Open();
			Close();
			Inner = next;
			Location = other;
		}

		public OleDbTransaction BeginTransaction()
		{
			// Deferred, so that a second connection may still write until this one does (ReadCommitted maps to a deferred lock).
			return new OleDbTransaction(Inner.BeginTransaction(IsolationLevel.ReadCommitted));
		}

		public void Close()
		{
			if (Inner != null)
			{
				Inner.Close();
				Inner.Dispose();
				Inner = null;
			}
		}

		public void Dispose()
		{
			Close();
		}
	}

	public class OleDbTransaction : IDisposable
	{
		internal SqliteTransaction Inner;

		internal OleDbTransaction(SqliteTransaction inner)
		{
			Inner = inner;
		}

		public void Commit()
		{
			Run(() => Inner.Commit());
		}

		public void Rollback()
		{
			Run(() => Inner.Rollback());
		}

		public void Dispose()
		{
			Inner.Dispose();
		}

		private static void Run(Action action)
		{
			try { action(); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}
	}

	public class OleDbParameterCollection
	{
		private readonly List<object> values = new List<object>();

		public int Count { get { return values.Count; } }

		/// <summary>OLE DB binds by position: the name is not used.</summary>
		public object AddWithValue(string parameterName, object value)
		{
			values.Add(value);
			// Returns the value itself, where System.Data.OleDb's AddWithValue returns the new
			// OleDbParameter.
			return value;
		}

		public void Clear()
		{
			values.Clear();
		}

		internal void BindTo(SqliteCommand command)
		{
			command.Parameters.Clear();
			foreach (object value in values)
			{
				command.Parameters.Add(new SqliteParameter { Value = SqlDialect.ToStoredValue(value) });
			}
		}
	}

	public class OleDbCommand : IDisposable
	{
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
		internal SqliteCommand Inner;

		public OleDbCommand() { }

		public OleDbCommand(string commandText)
		{
			CommandText = commandText;
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		internal OleDbCommand(SqliteCommand inner)
		{
			Inner = inner;
			CommandText = inner.CommandText;
		}

		public string CommandText { get; set; }
		public OleDbConnection Connection { get; set; }
		public OleDbTransaction Transaction { get; set; }
		public OleDbParameterCollection Parameters { get { return parameters; } }

		/// <summary>
		/// Runs the provider-level parts of the text (USE, CREATE DATABASE, server settings) and gives the
		/// inner SQLite command the rest, or null when nothing is left to run.
		/// </summary>
		internal SqliteCommand Prepare()
		{
			if (Connection == null || Connection.Inner == null)
			{
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
			}
			string sql;
			try
			{
				sql = SqlDialect.Translate(CommandText, Connection);
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e);
			}
			if (sql == null)
			{
				return null;
			}
			if (Inner == null || Inner.Connection != Connection.Inner)
			{
				Inner = Connection.Inner.CreateCommand();
			}
			if (Inner.CommandText != sql)
			{
				Inner.CommandText = sql;
			}
			Inner.Transaction = Transaction == null ? null : Transaction.Inner;
			if (parameters.Count > 0 || Inner.Parameters.Count > 0)
			{
				parameters.BindTo(Inner);
			}
			return Inner;
		}

		public int ExecuteNonQuery()
		{
			SqliteCommand cmd = Prepare();
			if (cmd == null)
			{
				return -1;
			}
			try { return cmd.ExecuteNonQuery(); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}

		public object ExecuteScalar()
		{
			SqliteCommand cmd = Prepare();
			if (cmd == null)
			{
				return null;
			}
			try { return SqlDialect.ToReadValue(cmd.ExecuteScalar()); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand cmd = Prepare();
			if (cmd == null)
			{
				// Text that only acts on the server, such as a USE or CREATE DATABASE with nothing
				// left to run, throws here, where System.Data.OleDb would still give back a
				// reader.
				throw new InvalidOperationException("The command returns no rows.");
			}
			try { return new OleDbDataReader(cmd.ExecuteReader()); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}

		public void Dispose()
		{
			if (Inner != null)
			{
				Inner.Dispose();
			}
		}
	}

	public class OleDbDataReader : IDisposable
	{
		private readonly SqliteDataReader inner;

		internal OleDbDataReader(SqliteDataReader inner)
		{
			this.inner = inner;
		}

		public bool HasRows { get { return inner.HasRows; } }
		public int FieldCount { get { return inner.FieldCount; } }

		public object this[string name] { get { return SqlDialect.ToReadValue(inner[name]); } }
		public object this[int ordinal] { get { return SqlDialect.ToReadValue(inner[ordinal]); } }

		public bool Read()
		{
			try { return inner.Read(); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}

		public void Close()
		{
			inner.Close();
		}

		public void Dispose()
		{
			inner.Dispose();
		}
	}

	public class OleDbDataAdapter : IDisposable
	{
		internal readonly SqliteDataAdapter Inner = new SqliteDataAdapter();
		private OleDbCommand selectCommand;
		private OleDbCommand insertCommand;

		public OleDbDataAdapter() { }

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			SelectCommand = selectCommand;
		}

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, connection);
		}

		public OleDbCommand SelectCommand
		{
			get { return selectCommand; }
			set { selectCommand = value; }
		}

		public OleDbCommand InsertCommand
		{
			get { return insertCommand; }
			set { insertCommand = value; Inner.InsertCommand = value == null ? null : value.Inner; }
		}

		public DataTableMappingCollection TableMappings { get { return Inner.TableMappings; } }

		public int Fill(DataSet dataSet)
		{
			return Run(() => Inner.Fill(dataSet));
		}

		public int Fill(DataTable dataTable)
		{
			return Run(() => Inner.Fill(dataTable));
		}

		public int Update(DataTable dataTable)
		{
			return Run(() => Inner.Update(dataTable));
		}

		internal void PrepareSelect()
		{
			Inner.SelectCommand = selectCommand == null ? null : selectCommand.Prepare();
		}

		private int Run(Func<int> action)
		{
			PrepareSelect();
			try { return action(); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}

		public void Dispose()
		{
			Inner.Dispose();
		}
	}

	public class OleDbCommandBuilder
	{
		private readonly OleDbDataAdapter adapter;
		private readonly SqliteCommandBuilder inner;

		public OleDbCommandBuilder(OleDbDataAdapter adapter)
		{
			this.adapter = adapter;
			inner = new SqliteCommandBuilder(adapter.Inner);
		}

		public OleDbCommand GetInsertCommand(bool useColumnsForParameterNames)
		{
			adapter.PrepareSelect();
			try { return new OleDbCommand(inner.GetInsertCommand(useColumnsForParameterNames)); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}
	}

	public class OleDbError
	{
		internal OleDbError(string message, int nativeError)
		{
			Message = message;
			NativeError = nativeError;
		}

		public string Message { get; private set; }
		public int NativeError { get; private set; }
	}

	public class OleDbErrorCollection
	{
		private readonly List<OleDbError> errors = new List<OleDbError>();

		internal OleDbErrorCollection(OleDbError error)
		{
			errors.Add(error);
		}

		public int Count { get { return errors.Count; } }
		public OleDbError this[int index] { get { return errors[index]; } }
	}

	public class OleDbException : DbException
	{
		private readonly OleDbErrorCollection errors;

		internal OleDbException(string message, int nativeError) : base(message)
		{
			// Errors always holds just this one entry, where System.Data.OleDb can list several
			// errors from the provider.
			errors = new OleDbErrorCollection(new OleDbError(message, nativeError));
		}

		internal OleDbException(SqliteException inner) : base(inner.Message, inner)
		{
			// NativeError carries SQLite's result code, not the Jet or SQL Server error number
			// that System.Data.OleDb reports for the same failure.
			errors = new OleDbErrorCollection(new OleDbError(inner.Message, (int)inner.ErrorCode));
		}

		public OleDbErrorCollection Errors { get { return errors; } }
	}
}
