/*
 * Builds data access for the master database from a bare connection string, using the fixed
 * connection name and SqlClient provider; the constructor is private, so CreateDataAccess is the
 * only way to get one.
 */
using System.Configuration;

namespace Aldemex.Dms.DataLayer.DataAccess
{
    public class MasterDataAccess:DataAccessBase
    {
        private const string connectionName = "aldemex_master";

        private MasterDataAccess(ConnectionStringSettings connectionSettings)
            : base(connectionSettings)
        {
        }

		internal static MasterDataAccess CreateDataAccess(string connectionString)
		{
			var connectionSettings = new ConnectionStringSettings(connectionName, connectionString, ProviderName);
			return new MasterDataAccess(connectionSettings);
		}
    }
}
