/*
 * Code-list module for partners in c_partneri, guarded by the CIS_PARTNERI rights names. It
 * overrides only the single-record read, returning every column of the matching row and no extra
 * tables.
 */
using System.Data;

using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikPartneri : modulCiselnik, Interface.ImodulCiselnik
    {

        const MODULY _modul = MODULY.Cis_Partneri;

        #region Definice modulu Partner:
        public modulCiselnikPartneri() : base(_modul)
        {

            #region Definice nadřízeného ciselniku:
            _NazevTabulky = "c_partneri";

            _UzPrava = new string[]{"CIS_PARTNERI", "CIS_PARTNERI_del", "CIS_PARTNERI_new",
                                    "CIS_PARTNERI_edit"};
            #endregion

        }

        #endregion

        /// <summary>
        /// Vrátí dataset věty
        /// </summary>
        public override System.Data.DataSet VratVetu(int kod_vety)
        {
            OverUzivatele();
            // kod_vety is an int, so the filter is numeric, for example " kod = 42".
            string where_cl = string.Format(" kod = {0}", kod_vety);
            string[] sl_polozky = {"*"};

            return modulAspeSpravce.AspeTabulky.VratDataTabulky(_NazevTabulky, sl_polozky, where_cl);
        }

    }
}
