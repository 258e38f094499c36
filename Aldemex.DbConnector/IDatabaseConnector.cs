/*
 * Declares what one database connection offers: each of four executions (affected-row count,
 * DataSet, reader, single value) comes as bare command text, as text with DbParameter objects, or
 * as a stored procedure name with plain values, and transactions are begun, committed, rolled back
 * and queried on the same connector.
 */
using System.Data;
using System.Data.Common;

#pragma warning disable 1591

namespace Aldemex.DbConnector
{
	/// <summary>
	/// Commands and transaction control of one database connection (implemented by DatabaseConnectorBase).
	/// </summary>
	public interface IDatabaseConnector
	{
		int ExecuteNonQuery(CommandType commandType, string commandText);
		int ExecuteNonQuery(CommandType commandType, string commandText, params DbParameter[] commandParameters);
		/// <summary>
		/// Plain values carry no names, so matching them to the procedure's parameters is left to
		/// the implementing class.
		/// </summary>
		int ExecuteNonQuery(string procedureName, params object[] parameterValues);
		DataSet ExecuteDataset(CommandType commandType, string commandText);
		DataSet ExecuteDataset(CommandType commandType, string commandText, params DbParameter[] commandParameters);
		DataSet ExecuteDataset(string procedureName, params object[] parameterValues);
		DbDataReader ExecuteReader(CommandType commandType, string commandText);
		DbDataReader ExecuteReader(CommandType commandType, string commandText, params DbParameter[] commandParameters);
		DbDataReader ExecuteReader(string procedureName, params object[] parameterValues);
		object ExecuteScalar(CommandType commandType, string commandText);
		object ExecuteScalar(CommandType commandType, string commandText, params DbParameter[] commandParameters);
		object ExecuteScalar(string procedureName, params object[] parameterValues);

		void BeginTransaction();
		void CommitTransaction();
		void RollbackTransaction();
		bool IsInTransaction();
	}
}

#pragma warning restore 1591
