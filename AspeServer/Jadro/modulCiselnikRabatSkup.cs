using System.Data;
using System.Data.SqlClient;

using AspeServer.Interface;
using AspeServer;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Material discount groups; only the DZ_edit right is listed.
    /// </summary>
    public class modulCiselnikRabatSkup : modulCiselnik, Interface.ImodulCiselnikRabatSkup
    {
        /// <summary>
        /// pro číselník Rabatové skupiny
        /// </summary>
        const MODULY _modul = MODULY.CR_RabatSkupiny;

        public modulCiselnikRabatSkup()
            : base(_modul)
        {
            #region Definice nadřízeného ciselniku:

            _NazevTabulky = "stavdata_rabat";

            _UzPrava = new string[] {                                      
                                      "DZ_edit"
                                  };

            #endregion
        }

        /// <summary>
        /// Vrací výčet hmot z číselníku s příznakem, zda je jim nastaven rabat z předaného parametru
        /// </summary>
        /// <param name="kRabatSkup">k_rabat v číselníku Hmot</param>
        /// <returns></returns>
        public DataTable VratSeznamHmot(int kRabatSkup)
        {
            // sel is 1 only for materials in the given group; the list is limited to the data set
            // taken from g_param.
            string cmd = string.Format(@"SELECT h.kod, sel=CASE WHEN r.kod IS NULL THEN 0 ELSE 1 END, h.znacka, h.nazev " +
                                        " FROM d_hmoty h " +
                                        " LEFT OUTER JOIN stavdata_rabat r ON r.kod=h.k_rabat AND r.kod= {0} " +
                                        " WHERE h.k_dz IN (SELECT k_dz_stavdata FROM g_param)" +
                                        "ORDER BY h.znacka ", kRabatSkup);
            DataSet rabDT = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);
            // Returns null when the command returns no data.
            if (rabDT != null && rabDT.Tables[0] != null)
            {
                return rabDT.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// Hromadný update rabatu hmot. Updatuje se vždy jen v aktuální stavební datě. Při změně DZ se tuto funkcio
        /// musí zavolat znovu pro danou rabatovou skupinu pod novou DZ.
        /// </summary>
        public void HromadnyUpdateRabat(int k_rabat)
        {
            // With a 10 % discount, kc 200 and procento 20: pc = 200 * 0.9 = 180 and jc = 180 *
            // 1.2 = 216. When kc is null, the old pc and jc are kept.
            string cmd = string.Format(@"declare @pct_rabat int
select @pct_rabat = isnull(pct_rabat, 0) from stavdata_rabat where kod = {0}
UPDATE d_hmoty
	set pct_rabat = @pct_rabat,
pc= isnull(kc * ((100.0 - isnull(@pct_rabat, 0)) / 100.0),pc),	
jc= isnull(kc * ((100.0 - isnull(@pct_rabat, 0)) / 100.0) * ((100.0 + procento) / 100.0),jc)	
where k_dz = (select k_dz_stavdata from g_param) and k_rabat = {0}", k_rabat);

            modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(cmd, "d_hmoty");
        }
    }
}
