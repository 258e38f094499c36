using System.Data;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Invoice funding report; param goes to usp_FaTORLADORZdroje unchanged, and its three result sets
    /// are named in this order.
    /// </summary>
    class ses034S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            DataSet dt = new DataSet();
            string[] tableNames = new string[] { "Zdroje", "Faktury", "RozpisZdroju" };
            string storedProcedure = "usp_FaTORLADORZdroje";
            dt = VratDataSet(storedProcedure, param, tableNames);
            return pridejFirmu(dt);
        }
    }
}
