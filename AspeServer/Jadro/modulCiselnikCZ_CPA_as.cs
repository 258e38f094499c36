/*
 * Configures the CZ-CPA code list over c_czcpa, with its own CIS_CZ_CPA permission names.
 */
using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public class modulCiselnikCZ_CPA_as : modulCiselnik, ImodulCiselnik
    {
        private const MODULY _modul = MODULY.CZ_CPA_as;

        public modulCiselnikCZ_CPA_as()
            : base(MODULY.CZ_CPA_as)
		{
            _NazevTabulky = "c_czcpa";

            _UzPrava = new string[]{"CIS_CZ_CPA", "CIS_CZ_CPA_del", "CIS_CZ_CPA_new", "CIS_CZ_CPA_edit"};
		}
    }
}
