/*
 * Runs usp_VP_vrat_sestavu, names its four result tables as plan tables and adds company data.
 * param[0] and param[1] fill the first two procedure parameters, while param[2] goes to the
 * fourth; the third is not assigned here.
 */
using System.Data;


namespace AspeServer.Jadro
{
    class ses038S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            DataSet dt = new DataSet();
            System.Data.SqlClient.SqlParameter[] pr = AspeTabulky.VratStoredParams("usp_VP_vrat_sestavu");
            pr[0].Value = (int)param[0];
            pr[1].Value = (int)param[1];
            pr[3].Value = (int)param[2];
            dt = AspeTabulky.ProvedProceduruVracejiciData("usp_VP_vrat_sestavu", pr);
            dt.Tables[0].TableName = "PlanUtvaru";
            dt.Tables[1].TableName = "PlanNasmlov";
            dt.Tables[2].TableName = "PlanMoznych";
            dt.Tables[3].TableName = "PlanSkutec";
            return pridejFirmu(dt);
        }
    }
}
