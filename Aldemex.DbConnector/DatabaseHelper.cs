using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

#pragma warning disable 1591

namespace Aldemex.DbConnector
{
	/// <summary>
	/// The DatabaseHelper class encapsulates common uses of provider independent DbCommand objects.
	/// </summary>
	internal static class DatabaseHelper
	{
		#region ATTACH PARAMETERS

		/// <summary>
		/// Add parameter array to the command.
		/// </summary>
		/// <param name="command">The DbCommand to be prepared.</param>
		/// <param name="commandParameters">An array of DbParameters objects to be added to command.</param>
		private static void attachParameters(DbCommand command, IEnumerable<DbParameter> commandParameters)
		{
			// Parameters are added as given, not copied, so each one can belong to only one
			// command at a time until Parameters.Clear detaches it.
			foreach (DbParameter p in commandParameters)
			{
				//check for derived input or output value with no value assigned
				if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && (p.Value == null))
					p.Value = DBNull.Value;

				command.Parameters.Add(p);
			}
		}

		/// <summary>
		/// This method assigns an array of values to an array of DbParameters.
		/// </summary>
		/// <param name="commandParameters">Array of DbParameters to be assigned values.</param>
		/// <param name="parameterValues">Array of objects holding the values to be assigned.</param>
		private static void assignParameterValues(IList<DbParameter> commandParameters, IList<object> parameterValues)
		{
			// With either list null, nothing is assigned and the parameters keep whatever values
			// they had.
			if (commandParameters == null || parameterValues == null)
				return;

			// Values are matched to parameters by position, so the count must match the
			// procedure's parameters exactly, return value excluded.
			if(commandParameters.Count != parameterValues.Count)
				throw new ArgumentException("Parameter count does not match Parameter Value count.");

			for (var counter = 0; counter < commandParameters.Count; counter++)
				commandParameters[counter].Value = parameterValues[counter];
		}

		#endregion

		#region PREPARE COMMAND

		/// <summary>
		/// Prepare a command for execution
		/// </summary>
		/// <param name="command">The DbCommand to be prepared.</param>
		/// <param name="connection">DbConnection to use for the command.</param>
		/// <param name="transaction">DbTransaction to use for the command.</param>
		/// <param name="commandType">The CommandType (stored procedure, text, etc.).</param>
		/// <param name="commandText">The stored procedure name or SQL command.</param>
		/// <param name="commandParameters">An array of DbParameters to be associated with the command or 'null'</param>
		private static void prepareCommand(DbCommand command, DbConnection connection, DbTransaction transaction,
			CommandType commandType, string commandText, IEnumerable<DbParameter> commandParameters)
		{
			// Reopens a closed connection so commands can run after the connector's connection was
			// closed.
			if (connection.State != ConnectionState.Open) 
				connection.Open();

			//associate the connection with the command
			command.Connection = connection;

			//set the command text (stored procedure name or SQL statement)
			command.CommandText = commandText;

			//set the command type
			command.CommandType = commandType;

			//associate the transaction with the command if exist
			if (transaction != null)
				command.Transaction = transaction;

			//attach the command parameters if they are provided
			if (commandParameters != null)
				attachParameters(command, commandParameters);
		}

		#endregion

		#region ExecuteNonQuery

		/// <summary>
		/// Execute a DbCommand (that returns no resultset) by specifying the CommandType 
		/// and the command text.
		/// </summary>
		public static int ExecuteNonQuery(DbConnection connection, string providerName, CommandType commandType, string commandText, int commandTimeout)
		{
			//Pass an empty parameter
			return ExecuteNonQuery(connection, providerName, commandType, commandText, commandTimeout, null);
		}

		/// <summary>
		/// Execute a DbCommand (that returns no resultset) by specifying the CommandType, the command text
		/// and parameters.
		/// </summary>
		/// <remarks>
		/// If you'd prefer to use a stored procedure, you can specify the command text as
		/// the name of the stored procedure using the CommandType.StoredProcedure command type.
		/// </remarks>
		public static int ExecuteNonQuery(DbConnection connection, string providerName, CommandType commandType, string commandText, 
            int commandTimeout, params DbParameter[] commandParameters)
		{
			// The command is not disposed here; only its parameters are detached in the finally
			// block.
			var command = DbFactoryHelper.CreateDbCommand(connection, providerName, commandTimeout);

			// Prepare the command
			prepareCommand(command, connection, null, commandType, commandText, commandParameters);

			// Parameters.Clear runs even if execution throws, so the caller's parameter objects
			// can be attached to another command.
			try
			{
				// Finally, excecute the command and return the number of rows affected by stored procedure
				return command.ExecuteNonQuery();
			}
			finally
			{
				// Detach the parameters from the command object, so they can be used again
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Execute a DbCommand (that returns no resultset) using a stored procedure
		/// </summary>
		/// <param name="connection">DbConnection to use for the command</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">Procedure name of the stored procedure</param>
		/// <param name="commandTimeout">Seconds before command timeout</param>
		/// <param name="parameterValues">Parameter values</param>
		/// <returns>Number of rows affected</returns>
		public static int ExecuteNonQuery(DbConnection connection, string providerName, string procedureName, int commandTimeout, params object[] parameterValues)
		{
			//Check if we provide values for the parameters
			if (parameterValues != null && parameterValues.Length > 0)
			{
				// Gets fresh clones of the cached parameter set, so assigning values never changes
				// the cache.
				var commandParameters = ParametersCache.Cache.GetProceduresParameterSet(connection, providerName, procedureName);
				assignParameterValues(commandParameters, parameterValues);
				// Output parameter values are set on these clones, which the caller never sees, so
				// this overload gives no access to them.
				return ExecuteNonQuery(connection, providerName, CommandType.StoredProcedure, procedureName, commandTimeout, commandParameters);
			}
			//Else no values are provided, execute without parameters
			else
				return ExecuteNonQuery(connection, providerName, CommandType.StoredProcedure, procedureName, commandTimeout);
		}

		/// <summary>
		/// Execute a DbCommand (that returns no resultset) by specifying the CommandType 
		/// and the command text.
		/// </summary>
		public static int ExecuteNonQuery(DbTransaction transaction, string providerName, CommandType commandType, string commandText, int commandTimeout)
		{
			//Pass an empty parameter
			return ExecuteNonQuery(transaction, providerName, commandType, commandText, commandTimeout, null);
		}

		/// <summary>
		/// Execute a DbCommand (that returns no resultset) by specifying the CommandType ,
		/// using the provided SQL transaction and the command text.
		/// </summary>
		public static int ExecuteNonQuery(DbTransaction transaction, string providerName, CommandType commandType, string commandText, 
            int commandTimeout, params DbParameter[] commandParameters)
		{
			// The command runs on the transaction's own connection, which must still be open or
			// openable.
			var command = DbFactoryHelper.CreateDbCommand(transaction.Connection, providerName, commandTimeout);

			// Prepare the command
			prepareCommand(command, transaction.Connection, transaction, commandType, commandText, commandParameters);

			try
			{
				// Finally, execute the command and return the number of rows affected by the stored procedure
				return command.ExecuteNonQuery();
			}
			finally
			{
				// Detach the parameters from the command object, so they can be used again
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Execute a DbCommand (that returns no resultset) using a stored procedure
		/// </summary>
		/// <param name="transaction">DbTransaction to use for the command</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">Procedure name of the stored procedure</param>
		/// <param name="commandTimeout">Seconds before command timeout</param>
		/// <param name="parameterValues">Parameter values</param>
		/// <returns>Number of rows affected</returns>
		public static int ExecuteNonQuery(DbTransaction transaction, string providerName, string procedureName, int commandTimeout, params object[] parameterValues)
		{
			//Check if we provide values for the parameters
			if (parameterValues != null && parameterValues.Length > 0)
			{
				// Discovery runs on the transaction's connection; some providers refuse a command
				// without the transaction attached while it is pending.
				var commandParameters = ParametersCache.Cache.GetProceduresParameterSet(transaction.Connection, providerName, procedureName);
				assignParameterValues(commandParameters, parameterValues);
				return ExecuteNonQuery(transaction, providerName, CommandType.StoredProcedure, procedureName, commandTimeout, commandParameters);
			}
			//Else no values are provided, execute without parameters
			else
				return ExecuteNonQuery(transaction, providerName, CommandType.StoredProcedure, procedureName, commandTimeout);
		}

		#endregion 

		#region ExecuteDataset

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) by specifying the CommandType 
		/// and the command text.
		/// </summary>
		/// <remarks>
		/// If the command provided is a stored procedure, the provider will use the
		/// CommandType.StoredProcedure command type.
		/// </remarks>
		/// <returns>Returns a dataset that contains the resultset generated by the command</returns>
		public static DataSet ExecuteDataset(DbConnection connection, string providerName, CommandType commandType, string commandText, int commandTimeout)
		{
			//Pass an empty parameter 
			return ExecuteDataset(connection, providerName, commandType, commandText, commandTimeout, null);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) by specifying the CommandType, 
		/// command text, and the command parameters.
		/// </summary>
		/// <remarks>
		/// If you'd prefer to use a stored procedure, you can specify the command text as the name
		/// of the stored procedure using the CommandType.StoredProcedure command type.
		/// </remarks>
		/// <returns>Returns a dataset that contains the resultset generated by the command</returns>
		public static DataSet ExecuteDataset(DbConnection connection, string providerName, CommandType commandType, string commandText, 
            int commandTimeout, params DbParameter[] commandParameters)
		{
			// The adapter takes the prepared command as SelectCommand; Fill opens and closes the
			// connection only if it was closed, and prepareCommand has already opened it.
			var command = DbFactoryHelper.CreateDbCommand(connection, providerName, commandTimeout);

			// Prepare the command
			prepareCommand(command, connection, null, commandType, commandText, commandParameters);

			try
			{
				//Create the DataAdapter
				var dataAdapter = DbFactoryHelper.CreateDbDataAdapter(connection, providerName);

				// Set the data adapter command
				dataAdapter.SelectCommand = command;

				//Create the dataset
				var ds = new DataSet();

				// Fill the DataSet using default values for DataTable names, etc
				dataAdapter.Fill(ds);

				// Each result set becomes one table with default names.
				return ds;
			}
			finally
			{
				// Detach the parameters from the command object, so they can be used again
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Execute a stored procedure via a DbCommand (that returns a resultset) using a stored procedure
		/// </summary>
		/// <remarks>
		/// This method provides no access to command parameters 
		/// </remarks>
		/// <param name="connection">DbConnection to use for the command</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">Procedure name of the stored procedure</param>
		/// <param name="commandTimeout">Seconds before command timeout</param>
		/// <param name="parameterValues">Array of objects holding the values to be assigned</param>
		/// <returns>Returns a dataset that contains the resultset generated by the command</returns>
		public static DataSet ExecuteDataset(DbConnection connection, string providerName, string procedureName, int commandTimeout, params object[] parameterValues)
		{
			//Check if we provide values for the parameters
			if (parameterValues != null && parameterValues.Length > 0)
			{
				var commandParameters = ParametersCache.Cache.GetProceduresParameterSet(connection, providerName, procedureName);
				assignParameterValues(commandParameters, parameterValues);
				return ExecuteDataset(connection, providerName, CommandType.StoredProcedure, procedureName, commandTimeout, commandParameters);
			}
			//Else no values are provided, execute without parameters
			else
				return ExecuteDataset(connection, providerName, CommandType.StoredProcedure, procedureName, commandTimeout);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) by specifying the CommandType 
		/// and the command text.
		/// </summary>
		/// <returns>Returns a dataset that contains the resultset generated by the command</returns>
		/// <remarks>
		/// If the command provided is a stored procedure, the provider will use the
		/// CommandType.StoredProcedure command type.
		/// </remarks>
		public static DataSet ExecuteDataset(DbTransaction transaction, string providerName, CommandType commandType, string commandText, int commandTimeout)
		{
			//Pass an empty parameter 
			return ExecuteDataset(transaction, providerName, commandType, commandText, commandTimeout, null);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) by specifying the CommandType, 
		/// command text, and the command parameters.
		/// </summary>
		/// <returns>Returns a dataset that contains the resultset generated by the command</returns>
		/// <remarks>
		/// If you'd prefer to use a stored procedure, you can specify the command text as the name
		/// of the stored procedure using the CommandType.StoredProcedure command type.
		/// </remarks>
		public static DataSet ExecuteDataset(DbTransaction transaction, string providerName, CommandType commandType, string commandText, 
            int commandTimeout, params DbParameter[] commandParameters)
		{
			// Same as the connection overload, but the command is enlisted in the transaction
			// before filling.
			var command = DbFactoryHelper.CreateDbCommand(transaction.Connection, providerName, commandTimeout);

			// Prepare the command
			prepareCommand(command, transaction.Connection, transaction, commandType, commandText, commandParameters);

			try
			{
				//Create the DataAdapter
				var dataAdapter = DbFactoryHelper.CreateDbDataAdapter(transaction.Connection, providerName);

				// Set the data adapter command
				dataAdapter.SelectCommand = command;

				//Create the dataset
				var ds = new DataSet();

				// Fill the DataSet using default values for DataTable names, etc
				dataAdapter.Fill(ds);

				return ds;
			}
			finally
			{
				// Detach the parameters from the command object, so they can be used again
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) using a stored procedure
		/// </summary>
		/// <remarks>
		/// This method provides no access to command parameters 
		/// </remarks>
		/// <param name="transaction">DbTransaction to use for the command</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">Procedure name of the stored procedure</param>
		/// <param name="commandTimeout">Seconds before command timeout</param>
		/// <param name="parameterValues">Array of objects holding the values to be assigned</param>
		/// <returns>Returns a dataset that contains the resultset generated by the command</returns>
		public static DataSet ExecuteDataset(DbTransaction transaction, string providerName, string procedureName, int commandTimeout, params object[] parameterValues)
		{
			//Check if we provide values for the parameters
			if (parameterValues != null && parameterValues.Length > 0)
			{
				var commandParameters = ParametersCache.Cache.GetProceduresParameterSet(transaction.Connection, providerName, procedureName);
				assignParameterValues(commandParameters, parameterValues);
				return ExecuteDataset(transaction, providerName, CommandType.StoredProcedure, procedureName, commandTimeout, commandParameters);
			}
			//Else no values are provided, execute without parameters
			else
				return ExecuteDataset(transaction, providerName, CommandType.StoredProcedure, procedureName, commandTimeout);
		}

		#endregion 

		#region ExecuteReader

		/// <summary>
		/// Shared reader path. Parameters are cleared after ExecuteReader returns, while the reader
		/// may still be open; output values are only filled once the reader closes.
		/// </summary>
		private static DbDataReader executeReader(DbConnection connection, DbTransaction transaction, string providerName, CommandType commandType, string commandText, 
			IEnumerable<DbParameter> commandParameters, ConnectionOwnership connectionOwnership, int commandTimeout)
		{
			var command = DbFactoryHelper.CreateDbCommand(connection, providerName, commandTimeout);

			// Prepare the command
			prepareCommand(command, connection, transaction, commandType, commandText, commandParameters);

			try
			{
				// External leaves the connection open when the reader closes; Internal closes it
				// together with the reader. All callers shown pass External.
				return (connectionOwnership == ConnectionOwnership.External) 
					? command.ExecuteReader() 
					: command.ExecuteReader(CommandBehavior.CloseConnection);
			}
			finally
			{
				// Detach the parameters from the command object, so they can be used again
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) by specifying the CommandType 
		/// and the command text.
		/// </summary>
		/// <returns>Returns a DbDataReader over the resultset generated by the command</returns>
		/// <remarks>
		/// If the command provided is a stored procedure, the provider will use the
		/// CommandType.StoredProcedure command type.
		/// </remarks>
		public static DbDataReader ExecuteReader(DbConnection connection, string providerName, CommandType commandType, string commandText, int commandTimeout)
		{
			//Pass an empty parameter
			return ExecuteReader(connection, providerName, commandType, commandText, commandTimeout, null);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) by specifying the CommandType, 
		/// command text, and the command parameters.
		/// </summary>
		/// <returns>Returns a DbDataReader over the resultset generated by the command</returns>
		/// <remarks>
		/// If you'd prefer to use a stored procedure, you can specify the command text as the name
		/// of the stored procedure using the CommandType.StoredProcedure command type.
		/// </remarks>
		public static DbDataReader ExecuteReader(DbConnection connection, string providerName, CommandType commandType, string commandText, 
            int commandTimeout, params DbParameter[] commandParameters)
		{
			// External because the connection belongs to the connector, which must keep using it.
			return executeReader(connection, null, providerName, commandType, commandText, commandParameters, ConnectionOwnership.External, commandTimeout);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) using a stored procedure using the DbDataReader
		/// </summary>
		/// <remarks>
		/// This method provides no access to command parameters 
		/// </remarks>
		/// <param name="connection">DbConnection to use for the command</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">Procedure name of the stored procedure</param>
		/// <param name="commandTimeout">Seconds before command timeout</param>
		/// <param name="parameterValues">Array of objects holding the values to be assigned</param>
		/// <returns>Returns a DbDataReader over the resultset generated by the command</returns>
		public static DbDataReader ExecuteReader(DbConnection connection, string providerName, string procedureName, int commandTimeout, params object[] parameterValues)
		{
			//Check if we provide values for the parameters
			if (parameterValues != null && parameterValues.Length > 0)
			{
				var commandParameters = ParametersCache.Cache.GetProceduresParameterSet(connection, providerName, procedureName);
				assignParameterValues(commandParameters, parameterValues);
				return ExecuteReader(connection, providerName, CommandType.StoredProcedure, procedureName, commandTimeout, commandParameters);
			}
			//Else no values are provided, execute without parameters
			else
				return ExecuteReader(connection, providerName, CommandType.StoredProcedure, procedureName, commandTimeout);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) by specifying the CommandType 
		/// and the command text.
		/// </summary>
		/// <returns>Returns a DbDataReader over the resultset generated by the command</returns>
		/// <remarks>
		/// If the command provided is a stored procedure, the provider will use the
		/// CommandType.StoredProcedure command type.
		/// </remarks>
		public static DbDataReader ExecuteReader(DbTransaction transaction, string providerName, CommandType commandType, string commandText, int commandTimeout)
		{
			//Pass an empty parameter
			return ExecuteReader(transaction, providerName, commandType, commandText, commandTimeout, null);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) by specifying the CommandType. 
		/// command text, and the command parameters.
		/// </summary>
		/// <remarks>
		/// If you'd prefer to use a stored procedure, you can specify the command text as the name
		/// of the stored procedure using the CommandType.StoredProcedure command type.
		/// </remarks>
		public static DbDataReader ExecuteReader(DbTransaction transaction, string providerName, CommandType commandType, string commandText, 
            int commandTimeout, params DbParameter[] commandParameters)
		{
			// Inside a transaction the connection must stay open until commit or rollback, so it
			// is never closed with the reader.
			return executeReader(transaction.Connection, transaction, providerName, commandType, commandText, commandParameters, ConnectionOwnership.External, commandTimeout);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a resultset) using a stored procedure
		/// </summary>
		/// <remarks>
		/// This method provides no access to command parameters 
		/// </remarks>
		/// <param name="transaction">DbTransaction to use for the command</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">Procedure name of the stored procedure</param>
		/// <param name="commandTimeout">Seconds before command timeout</param>
		/// <param name="parameterValues">Array of objects holding the values to be assigned</param>
		/// <returns>Returns a DbDataReader over the resultset generated by the command</returns>
		public static DbDataReader ExecuteReader(DbTransaction transaction, string providerName, string procedureName, int commandTimeout, params object[] parameterValues)
		{
			//Check if we provide values for the parameters
			if (parameterValues != null && parameterValues.Length > 0)
			{
				var commandParameters = ParametersCache.Cache.GetProceduresParameterSet(transaction.Connection, providerName, procedureName);
				assignParameterValues(commandParameters, parameterValues);
				return ExecuteReader(transaction, providerName, CommandType.StoredProcedure, procedureName, commandTimeout, commandParameters);
			}
			//Else no values are provided, execute without parameters
			else
				return ExecuteReader(transaction, providerName, CommandType.StoredProcedure, procedureName, commandTimeout);
		}

		#endregion

		#region ExecuteScalar

		/// <summary>
		/// Execute a DbCommand (that returns a 1x1 resultset) by specifying the CommandType 
		/// and the command text.
		/// </summary>
		/// <remarks>
		/// If the command provided is a stored procedure, the provider will use the
		/// CommandType.StoredProcedure command type.
		/// </remarks>
		public static object ExecuteScalar(DbConnection connection, string providerName, CommandType commandType, string commandText, int commandTimeout)
		{
			//Pass an empty parameter
			return ExecuteScalar(connection, providerName, commandType, commandText, commandTimeout, null);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a 1x1 resultset) by specifying the CommandType, 
		/// command text, and the command parameters.
		/// </summary>
		/// <remarks>
		/// If you'd prefer to use a stored procedure, you can specify the command text as the name
		/// of the stored procedure using the CommandType.StoredProcedure command type.
		/// </remarks>
		public static object ExecuteScalar(DbConnection connection, string providerName, CommandType commandType, string commandText, 
            int commandTimeout, params DbParameter[] commandParameters)
		{
			// Returns the first column of the first row; extra rows and columns are ignored, and
			// an empty result gives null.
			var command = DbFactoryHelper.CreateDbCommand(connection, providerName, commandTimeout);

			// Prepare the command
			prepareCommand(command, connection, null, commandType, commandText, commandParameters);
			try
			{
				// Execute the command and return the 1x1 result as an object
				return command.ExecuteScalar();
			}
			finally
			{
				// Detach the parameters from the command object, so they can be used again
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Execute a DbCommand (that returns a 1x1 resultset) using a stored procedure
		/// </summary>
		/// <remarks>
		/// This method provides no access to command parameters 
		/// </remarks>
		/// <param name="connection">DbConnection to use for the command</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">Procedure name of the stored procedure</param>
		/// <param name="commandTimeout">Seconds before command timeout</param>
		/// <param name="parameterValues">Array of objects holding the values to be assigned</param>
		/// <returns>object</returns>
		public static object ExecuteScalar(DbConnection connection, string providerName, string procedureName, int commandTimeout, params object[] parameterValues)
		{
			//Check if we provide values for the parameters
			if (parameterValues != null && parameterValues.Length > 0)
			{
				var commandParameters = ParametersCache.Cache.GetProceduresParameterSet(connection, providerName, procedureName);
				assignParameterValues(commandParameters, parameterValues);
				return ExecuteScalar(connection, providerName, CommandType.StoredProcedure, procedureName, commandTimeout, commandParameters);
			}
			//Else no values are provided, execute without parameters
			else
				return ExecuteScalar(connection, providerName, CommandType.StoredProcedure, procedureName, commandTimeout);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a 1x1 resultset) by specifying the CommandType 
		/// and the command text.
		/// </summary>
		/// <remarks>
		/// If the command provided is a stored procedure, the provider will use the
		/// CommandType.StoredProcedure command type.
		/// </remarks>
		public static object ExecuteScalar(DbTransaction transaction, string providerName, CommandType commandType, string commandText, int commandTimeout)
		{
			//Pass an empty parameter
			return ExecuteScalar(transaction, providerName, commandType, commandText, commandTimeout, null);
		}

		/// <summary>
		/// Execute a DbCommand (that returns a 1x1 resultset) by specifying the CommandType, 
		/// command text, and the command parameters.
		/// </summary>
		/// <remarks>
		/// If you'd prefer to use a stored procedure, you can specify the command text as the name
		/// of the stored procedure using the CommandType.StoredProcedure command type.
		/// </remarks>
		public static object ExecuteScalar(DbTransaction transaction, string providerName, CommandType commandType, string commandText, 
            int commandTimeout, params DbParameter[] commandParameters)
		{
			// Runs inside the transaction; same null result on no rows as the connection overload.
			var command = DbFactoryHelper.CreateDbCommand(transaction.Connection, providerName, commandTimeout);

			// Prepare the command
			prepareCommand(command, transaction.Connection, transaction, commandType, commandText, commandParameters);
			try
			{
				// Execute the command and return the 1x1 result as an object
				return command.ExecuteScalar();
			}
			finally
			{
				// Detach the parameters from the command object, so they can be used again
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Execute a DbCommand (that returns a 1x1 resultset) using a stored procedure
		/// </summary>
		/// <remarks>
		/// This method provides no access to command parameters 
		/// </remarks>
		/// <param name="transaction">DbTransaction to use for the command</param>
		/// <param name="providerName">The parameter providerName</param>
		/// <param name="procedureName">Procedure name of the stored procedure</param>
		/// <param name="commandTimeout">Seconds before command timeout</param>
		/// <param name="parameterValues">Array of objects holding the values to be assigned</param>
		/// <returns>object</returns>
		public static object ExecuteScalar(DbTransaction transaction, string providerName, string procedureName, int commandTimeout, params object[] parameterValues)
		{
			//Check if we provide values for the parameters
			if (parameterValues != null && parameterValues.Length > 0)
			{
				var commandParameters = ParametersCache.Cache.GetProceduresParameterSet(transaction.Connection, providerName, procedureName);
				assignParameterValues(commandParameters, parameterValues);
				return ExecuteScalar(transaction, providerName, CommandType.StoredProcedure, procedureName, commandTimeout, commandParameters);
			}
			//Else no values are provided, execute without parameters
			else
				return ExecuteScalar(transaction, providerName, CommandType.StoredProcedure, procedureName, commandTimeout);
		}

		#endregion
	}
}

#pragma warning restore 1591
