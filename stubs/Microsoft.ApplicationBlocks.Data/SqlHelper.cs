// Stand-in for SqlHelper of the Microsoft Data Access Application Block (Microsoft.ApplicationBlocks.Data),
// which is not served on any registry. It holds only the overloads the project calls (the server's
// SpravceTabulek): each takes a command timeout in seconds after the command text, and runs the command
// over System.Data.SqlClient, on a new connection (connection-string overloads) or on the caller's
// transaction and its connection.
namespace Microsoft.ApplicationBlocks.Data
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using System.Xml;

    public sealed class SqlHelper
    {
        private SqlHelper() { }

        private static SqlCommand PrepareCommand(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, int commandTimeout, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand(commandText, connection, transaction);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = commandTimeout;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    if (p == null) continue;
                    // an input parameter left without a value is sent as NULL
                    if ((p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput) && p.Value == null)
                        p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        private static SqlTransaction CheckTransaction(SqlTransaction transaction)
        {
            if (transaction == null) throw new ArgumentNullException("transaction");
            if (transaction.Connection == null) throw new ArgumentException("The transaction was rolled back or commited, please provide an open transaction.", "transaction");
            return transaction;
        }

        // The parameters are detached again after the call so that the caller can reuse them in another command.
        private static void Detach(SqlCommand cmd)
        {
            cmd.Parameters.Clear();
        }

        #region ExecuteNonQuery
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = PrepareCommand(cn, null, commandType, commandText, commandTimeout, commandParameters);
                int n = cmd.ExecuteNonQuery();
                Detach(cmd);
                return n;
            }
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            CheckTransaction(transaction);
            SqlCommand cmd = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandTimeout, commandParameters);
            int n = cmd.ExecuteNonQuery();
            Detach(cmd);
            return n;
        }
        #endregion

        #region ExecuteScalar
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = PrepareCommand(cn, null, commandType, commandText, commandTimeout, commandParameters);
                object o = cmd.ExecuteScalar();
                Detach(cmd);
                return o;
            }
        }

        public static object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            CheckTransaction(transaction);
            SqlCommand cmd = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandTimeout, commandParameters);
            object o = cmd.ExecuteScalar();
            Detach(cmd);
            return o;
        }
        #endregion

        #region ExecuteDataset
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                return Fill(PrepareCommand(cn, null, commandType, commandText, commandTimeout, commandParameters));
            }
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            CheckTransaction(transaction);
            return Fill(PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandTimeout, commandParameters));
        }

        private static DataSet Fill(SqlCommand cmd)
        {
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                Detach(cmd);
                return ds;
            }
        }
        #endregion

        #region ExecuteReader
        /// <summary>The connection opened here closes when the caller closes the reader.</summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            SqlConnection cn = new SqlConnection(connectionString);
            try
            {
                cn.Open();
                SqlCommand cmd = PrepareCommand(cn, null, commandType, commandText, commandTimeout, commandParameters);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                cn.Close();
                throw;
            }
        }

        public static SqlDataReader ExecuteReader(SqlTransaction transaction, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            CheckTransaction(transaction);
            SqlCommand cmd = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandTimeout, commandParameters);
            return cmd.ExecuteReader();
        }
        #endregion

        #region ExecuteXmlReader
        /// <summary>
        /// The connection opened here is closed before returning, so the FOR XML result is read
        /// first and handed back as a reader over that text (a fragment may hold several root elements).
        /// </summary>
        public static XmlReader ExecuteXmlReader(string connectionString, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                SqlCommand cmd = PrepareCommand(cn, null, commandType, commandText, commandTimeout, commandParameters);
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.ConformanceLevel = ConformanceLevel.Fragment;
                using (XmlReader xr = cmd.ExecuteXmlReader())
                using (XmlWriter xw = XmlWriter.Create(sb, ws))
                {
                    xr.MoveToContent();
                    while (!xr.EOF)
                    {
                        if (xr.NodeType == XmlNodeType.Element) xw.WriteNode(xr, true);
                        else xr.Read();
                    }
                }
                Detach(cmd);
                XmlReaderSettings rs = new XmlReaderSettings();
                rs.ConformanceLevel = ConformanceLevel.Fragment;
                return XmlReader.Create(new StringReader(sb.ToString()), rs);
            }
        }

        public static XmlReader ExecuteXmlReader(SqlTransaction transaction, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            CheckTransaction(transaction);
            SqlCommand cmd = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandTimeout, commandParameters);
            return cmd.ExecuteXmlReader();
        }
        #endregion

        #region ExecuteSqlScriptFile
        /// <summary>
        /// Runs an SQL script (read from the stream, encoding taken from its byte order mark, else the
        /// system's default code page) as batches split on lines holding only GO, all on one connection,
        /// so SET options of one batch hold for the next. A failing batch throws its SqlException.
        /// The stream is closed at the end.
        /// </summary>
        public static void ExecuteSqlScriptFile(string connectionString, Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream, Encoding.Default, true))
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                StringBuilder batch = new StringBuilder();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (string.Compare(line.Trim(), "GO", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        RunBatch(cn, batch);
                    }
                    else
                    {
                        batch.AppendLine(line);
                    }
                }
                RunBatch(cn, batch);
            }
        }

        private static void RunBatch(SqlConnection cn, StringBuilder batch)
        {
            string text = batch.ToString();
            batch.Length = 0;
            if (text.Trim().Length == 0) return;
            using (SqlCommand cmd = new SqlCommand(text, cn))
            {
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
