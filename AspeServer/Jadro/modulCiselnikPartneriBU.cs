using System;

using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikPartneriBU : modulCiselnik, Interface.ImodulCiselnik
    {
    const MODULY _modul = MODULY.Cis_Berani_Uvery;

        public modulCiselnikPartneriBU() : base(_modul)
        {
            #region Definice nadřízeného ciselniku:
            _NazevTabulky = "c_partneri_bu";

            _UzPrava = new string[]{"CIS_PARTNERI", "CIS_PARTNERI_del", "CIS_PARTNERI_new",
                                    "CIS_PARTNERI_edit"};
            #endregion
        }

        /// <summary>
        /// Vrátí kód první věty v tabulce, jejíž kód banky začíná zadaným řetězcem.
        /// </summary>
        /// <param name="nazev_tabulky">Název tabulky</param>
        /// <param name="likearg">Začátek kódu banky, bez znaku %</param>
        /// <returns></returns>
        public override object VratKodPodleZnacky(string nazev_tabulky, string likearg)
        {
            string strfilter = string.Format("kod_banky LIKE '{0}%'", likearg == null ? null : likearg.Replace("'", "''"));
            return modulAspeSpravce.AspeTabulky.VratHodnotu("kod", nazev_tabulky, strfilter);
        }



    }
}
