// Stand-in for SqlHelperParameterCache of the Microsoft Data Access Application Block
// (Microsoft.ApplicationBlocks.Data), not served on any registry. It asks SQL Server for a stored
// procedure's parameters once per connection string and procedure (SqlCommandBuilder.DeriveParameters),
// keeps them, and hands out fresh copies without the return value, in the procedure's order.
namespace Microsoft.ApplicationBlocks.Data
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;

    public sealed class SqlHelperParameterCache
    {
        private SqlHelperParameterCache() { }

        private static readonly Hashtable paramCache = Hashtable.Synchronized(new Hashtable());

        public static SqlParameter[] GetSpParameterSet(string connectionString, string spName)
        {
            if (connectionString == null || connectionString.Length == 0) throw new ArgumentNullException("connectionString");
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                return GetSpParameterSetInternal(cn, spName);
            }
        }

        /// <summary>The procedure's parameters are asked for over a copy of the given connection, which stays as it is.</summary>
        public static SqlParameter[] GetSpParameterSet(SqlConnection connection, string spName)
        {
            if (connection == null) throw new ArgumentNullException("connection");
            using (SqlConnection cn = (SqlConnection)((ICloneable)connection).Clone())
            {
                return GetSpParameterSetInternal(cn, spName);
            }
        }

        private static SqlParameter[] GetSpParameterSetInternal(SqlConnection connection, string spName)
        {
            if (spName == null || spName.Length == 0) throw new ArgumentNullException("spName");
            string key = connection.ConnectionString + ":" + spName;
            SqlParameter[] cached = (SqlParameter[])paramCache[key];
            if (cached == null)
            {
                cached = DiscoverSpParameterSet(connection, spName);
                paramCache[key] = cached;
            }
            return Clone(cached);
        }

        private static SqlParameter[] DiscoverSpParameterSet(SqlConnection connection, string spName)
        {
            SqlCommand cmd = new SqlCommand(spName, connection);
            cmd.CommandType = CommandType.StoredProcedure;
            connection.Open();
            SqlCommandBuilder.DeriveParameters(cmd);
            connection.Close();
            ArrayList list = new ArrayList();
            foreach (SqlParameter p in cmd.Parameters)
            {
                if (p.Direction == ParameterDirection.ReturnValue) continue;
                p.Value = DBNull.Value;
                list.Add(p);
            }
            cmd.Parameters.Clear();
            return (SqlParameter[])list.ToArray(typeof(SqlParameter));
        }

        private static SqlParameter[] Clone(SqlParameter[] original)
        {
            SqlParameter[] copy = new SqlParameter[original.Length];
            for (int i = 0; i < original.Length; i++)
            {
                copy[i] = (SqlParameter)((ICloneable)original[i]).Clone();
            }
            return copy;
        }
    }
}
