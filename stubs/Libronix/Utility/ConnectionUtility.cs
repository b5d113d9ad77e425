// Working replacement for Libronix.Utility.Data.ConnectionUtility (outside code that can't be had): runs SQL with name/value parameter pairs.
using System;
using System.Data;
using System.Globalization;

namespace Libronix.Utility.Data
{
	public static class ConnectionUtility
	{
		public static int ExecuteNonQuery(IDbConnection connection, string sql, params object[] parameters)
		{
			using (var command = CreateCommand(connection, sql, parameters))
				return command.ExecuteNonQuery();
		}

		public static IDataReader ExecuteReader(IDbConnection connection, string sql, params object[] parameters) =>
			CreateCommand(connection, sql, parameters).ExecuteReader();

		public static T ExecuteScalar<T>(IDbConnection connection, string sql, params object[] parameters)
		{
			object value;
			using (var command = CreateCommand(connection, sql, parameters))
				value = command.ExecuteScalar();
			return value == null || value is DBNull ? default(T) : (T) Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
		}

		public static T ExecuteScalar<T>(this IConnector connector, string sql, params object[] parameters) => ExecuteScalar<T>(connector.Connection, sql, parameters);

		// parameters are pairs: name (with or without '@'), value
		private static IDbCommand CreateCommand(IDbConnection connection, string sql, params object[] parameters)
		{
			var command = connection.CreateCommand();
			command.CommandText = sql;
			for (int index = 0; index + 1 < parameters.Length; index += 2)
			{
				var parameter = command.CreateParameter();
				string name = (string) parameters[index];
				parameter.ParameterName = name.StartsWith("@", StringComparison.Ordinal) ? name : "@" + name;
				parameter.Value = parameters[index + 1] ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
			return command;
		}
	}
}
