/*
 * Configures the code-list module for the r_zakazky_zaraz_plan_utvar table, reusing the
 * bank-account (CIS_BU) permission names.
 */
using AspeSdilene;
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulAspeSFDIutvar : modulCiselnik, AspeServer.Interface.ImodulCiselnik
    {

        private const MODULY _modul = MODULY.SFDIutvar;

        public modulAspeSFDIutvar()
            : base(MODULY.SFDIutvar)
		{
            _NazevTabulky = "r_zakazky_zaraz_plan_utvar";

            _UzPrava = new string[]{"CIS_BU", "CIS_BU_del", "CIS_BU_new", "CIS_BU_edit"};
		}
    }
}
