/*
 * Builds ADO.NET commands, data adapters, parameters and connections from the factory that
 * DbProviderFactories.GetFactory returns for an invariant provider name, so callers never
 * reference a concrete provider type. Overloads taking a connection only null-check it and then
 * delegate to the provider-name overload. They do not attach the connection to the result;
 * DatabaseHelper's command preparation does that later. Commands get a timeout in seconds, 120
 * unless one is given. Command, parameter and connection creation throw ArgumentException naming
 * the provider when the factory returns null.
 */
using System.Data;
using System.Data.Common;

#pragma warning disable 1591

namespace Aldemex.DbConnector
{
	public static class DbFactoryHelper
	{
		/// <summary>
		/// Seconds; it equals DatabaseConnector's default but is kept separately, so changing one
		/// does not change the other.
		/// </summary>
		private const int defaultCommandTimeout = 120;

		#region CreateDbCommand

		/// <summary>
		/// Parameter discovery in ParametersCache calls this overload, so discovery runs with the
		/// 120-second default.
		/// </summary>
		public static DbCommand CreateDbCommand(DbConnection connection, string providerName)
		{
			if (connection == null) throw new System.ArgumentNullException("connection", "Connection must be supplied for method CreateDbCommand");

			return CreateDbCommand(providerName, defaultCommandTimeout);
		}

		public static DbCommand CreateDbCommand(DbConnection connection, string providerName, int commandTimeout)
		{
			if (connection == null) throw new System.ArgumentNullException("connection", "Connection must be supplied for method CreateDbCommand");

			return CreateDbCommand(providerName, commandTimeout);
		}

		public static DbCommand CreateDbCommand(string providerName, int commandTimeout)
		{
			// Empty as well as null names are rejected with ArgumentNullException before any
			// factory lookup.
			if (string.IsNullOrEmpty(providerName)) throw new System.ArgumentNullException("providerName", "Provider name must be supplied for method CreateDbCommand");

			// GetFactory throws ArgumentException itself when no provider with this invariant name
			// is registered.
			var factoryInstance = DbProviderFactories.GetFactory(providerName);
			var dbCommand = factoryInstance.CreateCommand();

			if (dbCommand == null) throw new System.ArgumentException(string.Format("Can not create DbCommand for provider {0}", providerName), "providerName");
			// The value is passed through unchanged; in ADO.NET a CommandTimeout of 0 means wait
			// indefinitely.
			dbCommand.CommandTimeout = commandTimeout;

			return dbCommand;
		}

		#endregion

		/// <summary>
		/// Create a db adapter
		/// </summary>
		/// <param name="connection">The parameter connection</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <returns>A DbDataAdapter</returns>
		public static DbDataAdapter CreateDbDataAdapter(DbConnection connection, string providerName)
		{
			if (connection == null) throw new System.ArgumentNullException("connection", "Connection must be supplied for method CreateDbDataAdapter");
			return CreateDbDataAdapter(providerName);
		}

		/// <summary>
		/// Create a db adapter
		/// </summary>
		/// <param name="providerName">The parameter providerName</param>
		/// <returns>A DbDataAdapter</returns>
		public static DbDataAdapter CreateDbDataAdapter(string providerName)
		{
			if (string.IsNullOrEmpty(providerName)) throw new System.ArgumentNullException("providerName", "Provider name must be supplied for method CreateDbDataAdapter");

			var factoryInstance = DbProviderFactories.GetFactory(providerName);
			var dbAdapter = factoryInstance.CreateDataAdapter();

			return dbAdapter;
		}

		#region CreateDbParameter

		public static DbParameter CreateDbParameter(string providerName)
		{
			if (string.IsNullOrEmpty(providerName)) throw new System.ArgumentNullException("providerName", "Provider name must be supplied for method CreateDbParameter");

			var factoryInstance = DbProviderFactories.GetFactory(providerName);
			var dbParameter = factoryInstance.CreateParameter();
			if (dbParameter == null) throw new System.ArgumentException(string.Format("Can not create DbParameter for provider {0}", providerName), "providerName");

			return dbParameter;
		}

		/// <summary>
		/// A null value is stored as it is; when the parameter is later attached with direction
		/// Input or InputOutput, DatabaseHelper replaces it with DBNull.Value before execution.
		/// </summary>
		public static DbParameter CreateDbParameter(string providerName, string name, object value)
		{
			if (string.IsNullOrEmpty(providerName)) throw new System.ArgumentNullException("providerName", "Provider name must be supplied for method CreateDbParameter");
			if (string.IsNullOrEmpty(name)) throw new System.ArgumentNullException("name", "Parameter name must be supplied for method CreateDbParameter");

			var dbParameter = CreateDbParameter(providerName);

			dbParameter.ParameterName = name;
			dbParameter.Value = value;

			return dbParameter;
		}

		public static DbParameter CreateDbParameter(string providerName, string name, object value, DbType dbType)
		{
			if (string.IsNullOrEmpty(providerName)) throw new System.ArgumentNullException("providerName", "Provider name must be supplied for method CreateDbParameter");
			if (string.IsNullOrEmpty(name)) throw new System.ArgumentNullException("name", "Parameter name must be supplied for method CreateDbParameter");

			var dbParameter = CreateDbParameter(providerName);

			dbParameter.ParameterName = name;
			dbParameter.DbType = dbType;
			dbParameter.Value = value;

			return dbParameter;
		}

		#endregion

		#region CreateDbConnection

		/// <summary>
		/// The connection comes back closed; DatabaseConnector opens it, and DatabaseHelper opens
		/// any connection it finds not open.
		/// </summary>
		public static DbConnection CreateDbConnection(string providerName, string connectionString)
		{
			var dbConnection = CreateDbConnection(providerName);
			dbConnection.ConnectionString = connectionString;

			return dbConnection;
		}

		public static DbConnection CreateDbConnection(string providerName)
		{
			var factoryInstance = DbProviderFactories.GetFactory(providerName);
			var dbConnection = factoryInstance.CreateConnection();

			// A registered factory that cannot create connections returns null, which is turned
			// here into an ArgumentException naming the provider.
			if (dbConnection == null) throw new System.ArgumentException(string.Format("Can not create DbConnection for provider {0}", providerName), "providerName");

			return dbConnection;
		}

		#endregion
	}
}

#pragma warning restore 1591
