/*
 * Provides the code list over c_faze_opd with an empty permission list. Its insert first trims the
 * table to related columns only.
 */
using System.Data;
using AspeSdilene;
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikFazeOPD : modulCiselnik, AspeServer.Interface.ImodulCiselnik
    {
        private const MODULY _modul = MODULY.FazeOPD;

        public modulCiselnikFazeOPD()
            : base(MODULY.FazeOPD)
		{
            _NazevTabulky = "c_faze_opd";

            _UzPrava = new string[0];

		}

        /// <summary>
        /// JenSouvisejiciSloupce trims the caller's table in place before the insert. The method
        /// returns the first value of the first row that ZalozNovouVetu returns.
        /// </summary>
        public override int ZalozNovouVetu(DataSet ds_hodnoty)
        {
            DataTable tabulka = ds_hodnoty.Tables[0];
            JenSouvisejiciSloupce(tabulka);

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds_hodnoty)[0][0];
        }

    }
}
