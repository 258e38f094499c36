/*
 * Holds one provider connection, opened in the constructor, and runs commands on it through
 * DatabaseHelper. Every Execute overload makes the same choice. While the Transaction set by the
 * base class's BeginTransaction is non-null, the command runs through that transaction and its
 * connection; otherwise it runs on the plain connection. The provider name travels with each call
 * so DatabaseHelper builds commands, adapters and discovered parameter sets from the same factory.
 * Rolling back and closing are left to the inherited Dispose.
 */
using System.Data;
using System.Data.Common;

#pragma warning disable 1591

namespace Aldemex.DbConnector
{
	public class DatabaseConnector : DatabaseConnectorBase
	{
		/// <summary>
		/// Seconds, used whenever the two-argument constructor leaves commandTimeout null.
		/// </summary>
		private const int defaultCommandTimeout = 120;

		private readonly DbConnection connection;
		private DbTransaction transaction;
		/// <summary>
		/// Null unless the three-argument constructor ran; always read through CommandTimeout.
		/// </summary>
		private readonly int? commandTimeout;
		private readonly string providerName;

		protected override DbConnection Connection { get { return connection; } }
		/// <summary>
		/// Written only by the base class transaction methods; its null state is what each Execute
		/// overload tests to pick its path.
		/// </summary>
		protected override DbTransaction Transaction { get { return transaction; } set { transaction = value; } }
		/// <summary>
		/// Example: new DatabaseConnector(p, cs) yields 120, while new DatabaseConnector(p, cs, 30)
		/// yields 30.
		/// </summary>
		protected int CommandTimeout { get { return commandTimeout ?? defaultCommandTimeout; } }

		/// <summary>
		/// The connection opens here, so an unknown provider or a bad connection string fails at
		/// construction rather than on the first query; the caller owns the instance and closes the
		/// connection by disposing it.
		/// </summary>
		public DatabaseConnector(string providerName, string connectionString)
		{
			this.providerName = providerName;

			connection = DbFactoryHelper.CreateDbConnection(providerName, connectionString);
			connection.Open();
		}

		/// <summary>
		/// The chained constructor has already opened the connection before the timeout is stored;
		/// the timeout only affects commands created afterwards.
		/// </summary>
		public DatabaseConnector(string providerName, string connectionString, int commandTimeout) 
            : this(providerName, connectionString)
		{
			this.commandTimeout = commandTimeout;
		}

		/// <summary>
		/// With no parameters, DatabaseHelper passes null on, so nothing is attached to the
		/// command.
		/// </summary>
		public override int ExecuteNonQuery(CommandType commandType, string commandText)
		{
			return transaction == null ?
				DatabaseHelper.ExecuteNonQuery(connection, providerName, commandType, commandText, CommandTimeout) :
				DatabaseHelper.ExecuteNonQuery(transaction, providerName, commandType, commandText, CommandTimeout);
		}

        public override int ExecuteNonQuery(CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			return (transaction == null) ?
				DatabaseHelper.ExecuteNonQuery(connection, providerName, commandType, commandText, CommandTimeout, commandParameters) :
				DatabaseHelper.ExecuteNonQuery(transaction, providerName, commandType, commandText, CommandTimeout, commandParameters);
		}

		/// <summary>
		/// Values are matched by position to the procedure's parameters, discovered once and cached
		/// per connection string and procedure, without the return-value parameter; a count
		/// mismatch throws ArgumentException, and a null or empty values array runs the procedure
		/// with no parameters.
		/// </summary>
		public override int ExecuteNonQuery(string procedureName, params object[] parameterValues)
		{
			return transaction == null ?
				DatabaseHelper.ExecuteNonQuery(connection, providerName, procedureName, CommandTimeout, parameterValues) :
				DatabaseHelper.ExecuteNonQuery(transaction, providerName, procedureName, CommandTimeout, parameterValues);
		}

		public override DataSet ExecuteDataset(CommandType commandType, string commandText)
		{
			return transaction == null ?
				DatabaseHelper.ExecuteDataset(connection, providerName, commandType, commandText, CommandTimeout) :
				DatabaseHelper.ExecuteDataset(transaction, providerName, commandType, commandText, CommandTimeout);
		}

		public override DataSet ExecuteDataset(CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			return (transaction == null) ?
				DatabaseHelper.ExecuteDataset(connection, providerName, commandType, commandText, CommandTimeout, commandParameters) :
				DatabaseHelper.ExecuteDataset(transaction, providerName, commandType, commandText, CommandTimeout, commandParameters);
		}

		public override DataSet ExecuteDataset(string procedureName, params object[] parameterValues)
		{
			return transaction == null ?
				DatabaseHelper.ExecuteDataset(connection, providerName, procedureName, CommandTimeout, parameterValues) :
				DatabaseHelper.ExecuteDataset(transaction, providerName, procedureName, CommandTimeout, parameterValues);
		}

		/// <summary>
		/// The reader is opened without CommandBehavior.CloseConnection, so closing it leaves this
		/// shared connection open for later calls; the caller still has to close the reader.
		/// </summary>
		public override DbDataReader ExecuteReader(CommandType commandType, string commandText)
		{
			return transaction == null ?
				DatabaseHelper.ExecuteReader(connection, providerName, commandType, commandText, CommandTimeout) :
				DatabaseHelper.ExecuteReader(transaction, providerName, commandType, commandText, CommandTimeout);
		}

		public override DbDataReader ExecuteReader(CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			return (transaction == null) ?
				DatabaseHelper.ExecuteReader(connection, providerName, commandType, commandText, CommandTimeout, commandParameters) :
				DatabaseHelper.ExecuteReader(transaction, providerName, commandType, commandText, CommandTimeout, commandParameters);
		}

		public override DbDataReader ExecuteReader(string procedureName, params object[] parameterValues)
		{
			return transaction == null ?
				DatabaseHelper.ExecuteReader(connection, providerName, procedureName, CommandTimeout, parameterValues) :
				DatabaseHelper.ExecuteReader(transaction, providerName, procedureName, CommandTimeout, parameterValues);
		}

		public override object ExecuteScalar(CommandType commandType, string commandText)
		{
			return transaction == null ?
				DatabaseHelper.ExecuteScalar(connection, providerName, commandType, commandText, CommandTimeout) :
				DatabaseHelper.ExecuteScalar(transaction, providerName, commandType, commandText, CommandTimeout);
		}

		public override object ExecuteScalar(CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			return (transaction == null) ?
				DatabaseHelper.ExecuteScalar(connection, providerName, commandType, commandText, CommandTimeout, commandParameters) :
				DatabaseHelper.ExecuteScalar(transaction, providerName, commandType, commandText, CommandTimeout, commandParameters);
		}

		public override object ExecuteScalar(string procedureName, params object[] parameterValues)
		{
			return transaction == null ?
				DatabaseHelper.ExecuteScalar(connection, providerName, procedureName, CommandTimeout, parameterValues) :
				DatabaseHelper.ExecuteScalar(transaction, providerName, procedureName, CommandTimeout, parameterValues);
		}
	}
}

#pragma warning restore 1591
