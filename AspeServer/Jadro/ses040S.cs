using System.Data;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Invoicing report; param goes to usp_max_obd_fa_torlador_cds unchanged, and its two result sets
    /// are named in order.
    /// </summary>
    class ses040S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            DataSet dt = new DataSet();
            string[] tableNames = new string[] { "Fakturace", "Faktury" };
            string storedProcedure = "usp_max_obd_fa_torlador_cds";
            dt = VratDataSet(storedProcedure, param, tableNames);
            return pridejFirmu(dt);
        }
    }
}
