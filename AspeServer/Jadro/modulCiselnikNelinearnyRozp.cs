/*
 * Registers the NelinearnyRozpocet module over table r_polozky_rozpis. It sets no rights list and
 * inherits all record handling.
 */
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikNelinearnyRozp : modulCiselnik, Interface.ImodulCiselnik
    {

        const MODULY _modul = MODULY.NelinearnyRozpocet;

        public modulCiselnikNelinearnyRozp() : base(_modul)
        {

            #region Definice nadřízeného ciselniku:
            _NazevTabulky = "r_polozky_rozpis";
            #endregion

        }

    }
}
