/*
 * Reads a report from the stored procedure usp_VP_vrat_sestavu, names its first seven result sets
 * from PlanUtvaru to VF in the order they arrive and passes the DataSet through pridejFirmu; the
 * procedure must return at least seven tables.
 */
using System.Data;
using System.Data.SqlClient;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;
using ADHelper;

namespace AspeServer.Jadro
{
    internal class ses044S : JednoduchaTrida, ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            DataSet data = new DataSet();            
            SqlParameter[] sqlParams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VP_vrat_sestavu");
            // param[0] to param[2] must be ints and go to procedure parameters 0, 1 and 3;
            // parameter 2 is not set here.
            sqlParams[0].Value = (int)param[0];
            sqlParams[1].Value = (int)param[1];
            sqlParams[3].Value = (int)param[2];
            data = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VP_vrat_sestavu", sqlParams);
            data.Tables[0].TableName = "PlanUtvaru";
            data.Tables[1].TableName = "PlanNasmlov";

            data.Tables[2].TableName = "PlanMozne";
            data.Tables[3].TableName = "Provedeno";
            data.Tables[4].TableName = "Fakturace";

            data.Tables[5].TableName = "Ucto";
            data.Tables[6].TableName = "VF";
            return pridejFirmu(data);
        }
    }
}
