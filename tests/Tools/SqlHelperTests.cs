using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Xunit;

namespace AspeTests.Tools
{
    public class SqlHelperTests
    {
        [Fact]
        public void NedostupnyServerHlasiSqlException()
        {
            // The server's SpravceTabulek turns a SqlException into its "not connected" AspeException.
            Assert.Throws<SqlException>(() => SqlHelper.ExecuteScalar(
                "Data Source=127.0.0.1,1;Initial Catalog=master;Integrated Security=True;Connect Timeout=3",
                CommandType.Text, "select 1", 30));
        }
    }
}
