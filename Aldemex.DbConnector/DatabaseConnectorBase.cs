/*
 * Supplies the transaction life cycle shared by connectors over the abstract Connection and
 * Transaction properties, leaving the twelve Execute overloads to subclasses. A transaction must
 * be begun and then either committed or rolled back. Both endings dispose it and set Transaction
 * back to null, which is the state IsInTransaction and the subclass Execute methods read. Dispose
 * rolls back anything still pending before closing the connection.
 */
using System;
using System.Data;
using System.Data.Common;

#pragma warning disable 1591

namespace Aldemex.DbConnector
{
	public abstract class DatabaseConnectorBase : IDatabaseConnector, IDisposable
	{
		protected abstract DbConnection Connection { get; }
		protected abstract DbTransaction Transaction { get; set; }

		public abstract int ExecuteNonQuery(CommandType commandType, string commandText);
		public abstract int ExecuteNonQuery(CommandType commandType, string commandText, params DbParameter[] commandParameters);
		public abstract int ExecuteNonQuery(string procedureName, params object[] parameterValues);
		public abstract DataSet ExecuteDataset(CommandType commandType, string commandText);
		public abstract DataSet ExecuteDataset(CommandType commandType, string commandText, params DbParameter[] commandParameters);
		public abstract DataSet ExecuteDataset(string procedureName, params object[] parameterValues);
		public abstract DbDataReader ExecuteReader(CommandType commandType, string commandText);
		public abstract DbDataReader ExecuteReader(CommandType commandType, string commandText, params DbParameter[] commandParameters);
		public abstract DbDataReader ExecuteReader(string procedureName, params object[] parameterValues);
		public abstract object ExecuteScalar(CommandType commandType, string commandText);
		public abstract object ExecuteScalar(CommandType commandType, string commandText, params DbParameter[] commandParameters);
		public abstract object ExecuteScalar(string procedureName, params object[] parameterValues);

		/// <summary>
		/// Only one transaction at a time: a second call throws InvalidOperationException. A
		/// connection that is not open is opened first, because BeginTransaction needs an open one.
		/// </summary>
		public virtual void BeginTransaction()
		{
			if (Transaction != null)
				throw new InvalidOperationException("Transaction already started");

			if (Connection.State != ConnectionState.Open)
				Connection.Open();

			Transaction = Connection.BeginTransaction();
		}

		public virtual void CommitTransaction()
		{
			if (Transaction == null)
				throw new InvalidOperationException("Transaction not started");

			Transaction.Commit();
			Transaction.Dispose();
			// Clearing the property is what lets BeginTransaction run again and sends later
			// Execute calls back to the plain connection.
			Transaction = null;
		}

		public virtual void RollbackTransaction()
		{
			if (Transaction == null)
				throw new InvalidOperationException("Transaction not started");

			Transaction.Rollback();
			Transaction.Dispose();
			Transaction = null;
		}

		public virtual bool IsInTransaction()
		{
			return Transaction != null;
		}

		/// <summary>
		/// Rollback comes before Close so a pending transaction is undone explicitly; a connection
		/// in any state other than Open is left as it is.
		/// </summary>
		public virtual void Dispose()
		{
			if (Transaction != null)
				RollbackTransaction();

			if (Connection != null && Connection.State == ConnectionState.Open)
				Connection.Close();
		}
	}
}

#pragma warning restore 1591
