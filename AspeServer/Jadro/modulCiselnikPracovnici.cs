/*
 * Code-list module for staff in c_pracovnici. Its four rights names come from the CIS_UTVARY set.
 * All record handling is inherited unchanged.
 */
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikPracovnici : modulCiselnik, Interface.ImodulCiselnik
    {

        const MODULY _modul = MODULY.Cis_Pracovnici;

        #region Definice modulu Pracovnici:
        public modulCiselnikPracovnici() : base(_modul)
        {

            #region Definice nadřízeného ciselniku:
            _NazevTabulky = "c_pracovnici";

            _UzPrava = new string[]{"CIS_UTVARY", "CIS_UTVARY_del", "CIS_UTVARY_new",
                                    "CIS_UTVARY_edit"};
            #endregion

        }

        #endregion

    }
}
