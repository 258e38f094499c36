/*
 * Wraps a single DatabaseConnector built from connection settings and passes transaction and
 * disposal calls straight through to it for derived data-access classes. A subclass supplies the
 * settings, and optionally a command timeout, through a constructor. Callers then call
 * BeginTransaction, do their work and finish with CommitTransaction or RollbackTransaction.
 */
using System;
using System.Configuration;
using Aldemex.DbConnector;

namespace Aldemex.Dms.DataLayer.DataAccess
{
	public class DataAccessBase : IDisposable, ICloneable
	{
		/// <summary>
		/// Provider name that subclasses use when they build ConnectionStringSettings themselves
		/// instead of reading them from configuration.
		/// </summary>
		protected const string ProviderName = "System.Data.SqlClient";

		protected DatabaseConnector DatabaseConnector { get; private set; }
		protected ConnectionStringSettings ConnectionSettings { get; private set; }

        public Boolean IsInTransaction
        {
            get
            {
                return DatabaseConnector.IsInTransaction();
            }
        }

		protected DataAccessBase(ConnectionStringSettings connectionSettings)
		{
			ConnectionSettings = connectionSettings;
			// Null settings throw here, before any connector exists.
			DatabaseConnector = new DatabaseConnector(connectionSettings.ProviderName, connectionSettings.ConnectionString);
		}

        protected DataAccessBase(ConnectionStringSettings connectionSettings, int commandTimeout)
        {
            ConnectionSettings = connectionSettings;
            DatabaseConnector = new DatabaseConnector(connectionSettings.ProviderName, connectionSettings.ConnectionString, commandTimeout);
        }

        public void BeginTransaction()
        {
            DatabaseConnector.BeginTransaction();
        }

        public void CommitTransaction()
        {
            DatabaseConnector.CommitTransaction();
        }

        public void RollbackTransaction()
        {
            DatabaseConnector.RollbackTransaction();
        }

		public void Dispose()
		{
			if (DatabaseConnector != null)
				DatabaseConnector.Dispose();
		}

		public object Clone()
		{
			// MemberwiseClone is shallow, so the copy shares this DatabaseConnector; disposing
			// either instance disposes the connector for both.
			return MemberwiseClone();
		}
	}
}
