/*
 * Wraps a SqlDataReader so callers test the EOF flag instead of Read's return value. NewReader
 * already moves onto the first row, so the indexer can read that row before any Read call.
 */
using System.Security.Permissions;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Interface;
using System.Data.SqlClient;
using NLog;


namespace AspeServer.Jadro
{
    public class DZSqlDataReader
    {
        private SqlDataReader DR;
        public bool EOF;

        public DZSqlDataReader()
        {
        }

        public void NewReader(SqlDataReader _dr)
        {
            DR = _dr;
            EOF = !DR.Read();
        }

        public object this[string index]
        {
            get
            {
                return DR[index];
            }
        }

        public bool Read()
        {
            EOF = !DR.Read();
            return !EOF;
        }

        public void Close()
        {
            DR.Close();
        }
    }
}
