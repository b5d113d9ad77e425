// Working replacement for Libronix.Utility.Data (outside code that can't be had): connectors over ADO.NET connections, a provider factory that creates or checks a database file, and local file databases on SQLite.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Libronix.Utility.SQLite;

namespace Libronix.Utility.Data
{
	public interface IConnectorProvider
	{
		IConnector CreateConnector();
	}

	public interface IConnector : IDisposable
	{
		IDbConnection Connection { get; }

		IDisposable OpenConnection();
	}

	internal sealed class Connector : IConnector
	{
		public Connector(IDbConnection connection) => Connection = connection;

		public IDbConnection Connection { get; }

		public IDisposable OpenConnection()
		{
			if (Connection.State == ConnectionState.Open)
				return Scope.Empty;
			Connection.Open();
			return new Closer(Connection);
		}

		public void Dispose() => Connection.Dispose();

		private sealed class Closer : IDisposable
		{
			public Closer(IDbConnection connection) => m_connection = connection;

			public void Dispose() => m_connection.Close();

			private readonly IDbConnection m_connection;
		}
	}

	internal sealed class ConnectorProvider : IConnectorProvider
	{
		public ConnectorProvider(Func<IDbConnection> createConnection) => m_createConnection = createConnection;

		public IConnector CreateConnector() => new Connector(m_createConnection());

		private readonly Func<IDbConnection> m_createConnection;
	}

	public sealed class LocalFileDatabaseSettings
	{
	}

	public sealed class LocalFileDatabase : IConnectorProvider
	{
		public LocalFileDatabase(string path, LocalFileDatabaseSettings settings) => m_path = path;

		public IConnector CreateConnector() => new Connector(SQLiteUtility.CreateDefaultConnection(m_path));

		private readonly string m_path;
	}

	public sealed class ConnectorProviderFactory
	{
		public ConnectorProviderFactory(string directory) => m_directory = directory;

		// A missing or empty file is created with 'create'; then 'isValid' must accept it, else DatabaseVersionException.
		public IConnectorProvider GetProviderForPath(string path, Func<string, IDbConnection> createConnection, Func<IConnector, bool> isValid, Action<IConnector> create, Func<Exception, bool> isCorrupt)
		{
			string fullPath = Path.Combine(m_directory, path);
			var provider = new ConnectorProvider(() => createConnection(fullPath));
			var file = new FileInfo(fullPath);
			bool isNew = !file.Exists || file.Length == 0;
			if (isNew)
				Directory.CreateDirectory(file.DirectoryName);

			bool valid;
			using (var connector = provider.CreateConnector())
			using (connector.OpenConnection())
			{
				if (isNew)
					create(connector);
				try
				{
					valid = isValid(connector);
				}
				catch (Exception e) when (e is DbException || isCorrupt(e))
				{
					valid = false;
				}
			}
			if (!valid)
				throw new DatabaseVersionException("The database is not valid: " + fullPath);
			return provider;
		}

		private readonly string m_directory;
	}

	public class DatabaseVersionException : Exception
	{
		public DatabaseVersionException(string message)
			: base(message)
		{
		}
	}
}
