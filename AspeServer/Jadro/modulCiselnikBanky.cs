/*
 * Configures the bank code list over c_banky, with its own CIS_BANKY permission names.
 */
using AspeSdilene;
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikBanky : modulCiselnik, AspeServer.Interface.ImodulCiselnik
    {

        private const MODULY _modul = MODULY.Banky;

        public modulCiselnikBanky()
            : base(MODULY.Banky)
		{
            _NazevTabulky = "c_banky";

            _UzPrava = new string[]{"CIS_BANKY", "CIS_BANKY_del", "CIS_BANKY_new", "CIS_BANKY_edit"};
		}
    }
}
