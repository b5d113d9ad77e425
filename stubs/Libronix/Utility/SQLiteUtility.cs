// Working replacement for Libronix.Utility.SQLite (outside code that can't be had): SQLite connections over Microsoft.Data.Sqlite.
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace Libronix.Utility.SQLite
{
	public static class SQLiteUtility
	{
		public static IDbConnection CreateDefaultConnection(string path) =>
			new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());

		// SQLITE_CORRUPT (11) and SQLITE_NOTADB (26)
		public static bool IsDatabaseCorrupt(Exception exception) =>
			exception is SqliteException sqliteException && (sqliteException.SqliteErrorCode == 11 || sqliteException.SqliteErrorCode == 26);
	}
}
