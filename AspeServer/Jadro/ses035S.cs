/*
 * Runs usp_RozdilnePolozky with param unchanged, names its two result sets Polozky1 and Polozky2
 * in that order, and adds company data via pridejFirmu.
 */
using System.Data;

namespace AspeServer.Jadro
{
    class ses035S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            DataSet dt = new DataSet();
            string[] tableNames = new string[] { "Polozky1", "Polozky2" };
            string storedProcedure = "usp_RozdilnePolozky";
            dt = VratDataSet(storedProcedure, param, tableNames);
            return pridejFirmu(dt);
        }
    }
}
