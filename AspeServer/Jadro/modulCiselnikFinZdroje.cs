/*
 * Provides the code list over c_cinnost_fzdroje without setting _UzPrava here. A default row comes
 * straight from the generic per-table default.
 */
using System.Data;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public class modulCiselnikFinZdroje : modulCiselnik, AspeServer.Interface.ImodulCiselnik
    {
        private const MODULY _modul = MODULY.FinZdroje;

        public modulCiselnikFinZdroje() 
            : base(MODULY.FinZdroje)
		{
            _NazevTabulky = "c_cinnost_fzdroje";
		}

        public override System.Data.DataSet VytvorDefaultniVetu()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);
        }

    }
}
