using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;

#pragma warning disable 1591

namespace Aldemex.DbConnector
{
	/// <summary>
	/// ParameterCache provides functions to leverage a static cache of procedure parameters, and the
	/// ability to discover parameters for stored procedures at run-time.
	/// </summary>
	internal class ParametersCache
	{
		#region VARIABLES

		/// <summary>
		/// Key is "connectionString:procedureName", plus a suffix when the return value parameter
		/// is kept; two procedures differing only in that flag are cached apart.
		/// </summary>
		private readonly Hashtable parametersCache;
		/// <summary>
		/// One cache per process, created on first use.
		/// </summary>
		private static readonly Lazy<ParametersCache> cache = new Lazy<ParametersCache>(() => new ParametersCache());

		#endregion

		#region PROPERTIES

		public static ParametersCache Cache { get { return cache.Value; } }

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor
		/// </summary>
		private ParametersCache()
		{
			// Synchronized wrapper makes single reads and writes thread-safe; a check then store
			// is still two steps.
			parametersCache = Hashtable.Synchronized(new Hashtable());
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Add parameter array to the cache from params
		/// </summary>
		/// <param name="connectionString">The parameter connectionString</param>
		/// <param name="procedureName">The parameter procedureName</param>
		/// <param name="parameters">An array of DbParamters to be cached</param>
		public void CacheParameterSet(string connectionString, string procedureName, params DbParameter[] parameters)
		{
			// Stores the array itself, not a copy; later changes to those parameters change the
			// cached entry.
			var hashKey = string.Format("{0}:{1}", connectionString, procedureName);
			parametersCache[hashKey] = parameters;
		}

		/// <summary>
		/// Retrieve a parameter array from the cache
		/// </summary>
		/// <param name="connectionString">The parameter connectionString</param>
		/// <param name="procedureName">The parameter procedureName</param>
		/// <returns>An array of DbParameters</returns>
		public DbParameter[] GetCachedParameterSet(string connectionString, string procedureName)
		{
			var hashKey = string.Format("{0}:{1}", connectionString, procedureName);
			var cachedParameters = (DbParameter[]) parametersCache[hashKey];

			// Returns clones so callers can set values without touching the cached set; a missing
			// entry gives null.
			return cachedParameters == null ? null : cloneParameters(cachedParameters);
		}

		/// <summary>
		/// Get the DbParameters for the given stored procedure 
		/// </summary>
		/// <param name="connection">The parameter connection</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">The parameter procedureName</param>
		/// <returns>Returns a new DbParameter array</returns>
		public DbParameter[] GetProceduresParameterSet(DbConnection connection, string providerName, string procedureName)
		{
			return GetProceduresParameterSet(connection, providerName, procedureName, false);
		}

		/// <summary>
		/// Return the parameter set for the given stored procedure. If not found and requested, query the database for the procedures.
		/// </summary>
		/// <param name="connection">The parameter connection</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">The parameter procedureName</param>
		/// <param name="includeReturnValueParameter">Whether the ReturnValue parameter is included</param>
		/// <returns>Returns a new DbParameter array</returns>
		public DbParameter[] GetProceduresParameterSet(DbConnection connection, string providerName, string procedureName, bool includeReturnValueParameter)
		{
			// The full connection string is part of the key, so each distinct string discovers
			// parameters anew.
			var hashKey = string.Format("{0}:{1}{2}", connection.ConnectionString, procedureName,
				(includeReturnValueParameter ? ":include ReturnValue Parameter" : string.Empty));

			// Two threads missing at once may both query the database; the later store wins and
			// both results are equivalent.
			var cachedParameters = (DbParameter[]) parametersCache[hashKey] ??
				(DbParameter[]) (parametersCache[hashKey] = discoverProceduresParameterSet(connection, providerName, procedureName, includeReturnValueParameter));

			// Always clones, so each call gets its own parameter objects to fill.
			return cloneParameters(cachedParameters);
		}

		#endregion

		#region HELPER FUNCTIONS

		private static void deriveParameters(DbCommand command)
		{
			// Matched on the type's short name, so only these four providers can derive
			// parameters; any other throws.
			switch (command.GetType().Name)
			{
				case "SqlCommand":
					SqlCommandBuilder.DeriveParameters(command as SqlCommand);
					break;

				case "OleDbCommand":
					OleDbCommandBuilder.DeriveParameters(command as OleDbCommand);
					break;

				case "OdbcCommand":
					OdbcCommandBuilder.DeriveParameters(command as OdbcCommand);
					break;

				case "OracleCommand":
					OracleCommandBuilder.DeriveParameters(command as OracleCommand);
					break;
				default:
					throw new ArgumentException("Unknown DbCommand implementation.", "command");
			}
		}

		/// <summary>
		/// Retrieves the set of DbParameters appropriate for the stored procedure
		/// </summary>
		/// <remarks>
		/// This method will query the database for this information.
		/// </remarks>
		/// <param name="connection">A valid DbConnection object</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">The stored procedure name</param>
		/// <param name="includeReturnValueParameter">Whether or not to include their return value parameter</param>
		/// <returns>Returns the set of discovered DbParameters</returns>
		private static DbParameter[] discoverProceduresParameterSet(DbConnection connection, string providerName, string procedureName, bool includeReturnValueParameter)
		{
			// Uses the default timeout; the connection must be open, because deriving parameters
			// queries the database.
			using (var command = DbFactoryHelper.CreateDbCommand(connection, providerName))
			{
				command.CommandText = procedureName;
				command.Connection = connection;
				command.CommandType = CommandType.StoredProcedure;

				deriveParameters(command);

				// Assumes the first derived parameter is the return value; for a procedure without
				// one this drops a real parameter.
				if (!includeReturnValueParameter)
					command.Parameters.RemoveAt(0);

				// Copied out before the command is disposed so the parameters outlive it.
				var discoveredParameters = new DbParameter[command.Parameters.Count];
				command.Parameters.CopyTo(discoveredParameters, 0);

				return discoveredParameters;
			}
		}

		/// <summary>
		/// Deep copy parameters
		/// </summary>
		/// <param name="originalParameters">Original parameters that should be cloned</param>
		/// <returns>Clones of provided parameters</returns>
		private static DbParameter[] cloneParameters(IList<DbParameter> originalParameters)
		{
			//Manual deep copy is necessary since DbParameter is not ICloneable
			var clonedParameters = new DbParameter[originalParameters.Count];

			// Each parameter is cast to ICloneable; a provider parameter not implementing it
			// throws here.
			for (var i = 0; i < originalParameters.Count; i++)
				clonedParameters[i] = (DbParameter) ((ICloneable) originalParameters[i]).Clone();

			return clonedParameters;
		}

		#endregion
	}
}

#pragma warning restore 1591
