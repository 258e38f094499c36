/*
 * Fills a valorization report from one of two stored procedures chosen by param[4]. Below 3 it
 * runs usp_CerpaniValorizacnihoZPTisk and names four result tables; otherwise it runs
 * usp_RekapitulaceValorizace and names six. Either path returns null when the first table is
 * empty, and only a non-empty result gets company data.
 */
using System.Data;


namespace AspeServer.Jadro
{
    class ses037S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            DataSet dt = new DataSet();
            if ((int)param[4] < 3)
            {
                // Parameters are filled by position, so param[0] to param[3] must match the
                // procedure's declared parameter order; the first two are unboxed as ints.
                System.Data.SqlClient.SqlParameter[] pr = AspeTabulky.VratStoredParams("usp_CerpaniValorizacnihoZPTisk");
                pr[0].Value = (int)param[0];
                pr[1].Value = (int)param[1];
                pr[2].Value = (object)param[2];
                pr[3].Value = (object)param[3];
                dt = AspeTabulky.ProvedProceduruVracejiciData("usp_CerpaniValorizacnihoZPTisk", pr);
                dt.Tables[0].TableName = "ValorizacniZP";
                dt.Tables[1].TableName = "ObjektyZP";
                dt.Tables[2].TableName = "Zakazka";
                dt.Tables[3].TableName = "Varianta";
                if (dt.Tables[0].Rows.Count == 0)
                    return null;
            }
            else
            {
                // This procedure skips param[0] and param[4] and takes param[1], param[2],
                // param[3], param[5] and param[6] in that order.
                System.Data.SqlClient.SqlParameter[] pr = AspeTabulky.VratStoredParams("usp_RekapitulaceValorizace");
                pr[0].Value = (int)param[1];
                pr[1].Value = (object)param[2];
                pr[2].Value = (object)param[3];
                pr[3].Value = (object)param[5];
                pr[4].Value = (object)param[6];
                dt = AspeTabulky.ProvedProceduruVracejiciData("usp_RekapitulaceValorizace", pr);
                dt.Tables[0].TableName = "ValorZP";
                dt.Tables[1].TableName = "ObjektyZP";
                dt.Tables[2].TableName = "Investory";
                dt.Tables[3].TableName = "objekty";
                dt.Tables[4].TableName = "Zakazka";
                dt.Tables[5].TableName = "Varianta";
                if (dt.Tables[0].Rows.Count == 0)
                    return null;
            }
            return pridejFirmu(dt);
        }
    }
}
