/*
 * Configures the CPV code list: the constructor passes the module id to the shared code-list base,
 * then sets the table to c_cpv and the four right names.
 */
using AspeServer;

namespace AspeServer.Jadro
{
    /// <summary>
    /// CPV code list on c_cpv, with the standard rights.
    /// </summary>
    public class modulCiselnikCPV : modulCiselnik, Interface.ImodulCiselnik
    {

        const MODULY _modul = MODULY.Cis_CPV;

        #region Definice modulu CPV:
        public modulCiselnikCPV() : base(_modul)
        {

            #region Definice nadřízeného ciselniku:
            _NazevTabulky = "c_cpv";

            // Each right name is the base name CIS_CPV alone or with a _del, _new or _edit suffix.
            _UzPrava = new string[]{"CIS_CPV", "CIS_CPV_del", "CIS_CPV_new",
                                    "CIS_CPV_edit"};
            #endregion

        }

        #endregion

    }
}
