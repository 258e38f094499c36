/*
 * Runs usp_PolozkyMimoNOSeStrukturou with param[0] and param[1], which must be boxed ints, as its
 * first two parameters in declared order, then adds company data through pridejFirmu.
 */
using System.Data;


namespace AspeServer.Jadro
{
    class ses036S : JednoduchaTrida, AspeServer.Interface.ITisk
    {
        public DataSet GenerujData(object[] param)
        {
            DataSet dt = new DataSet();
            System.Data.SqlClient.SqlParameter[] pr = AspeTabulky.VratStoredParams("usp_PolozkyMimoNOSeStrukturou");
            pr[0].Value = (int)param[0];
            pr[1].Value = (int)param[1];
            dt = AspeTabulky.ProvedProceduruVracejiciData("usp_PolozkyMimoNOSeStrukturou", pr);
            return pridejFirmu(dt);
        }
    }
}
