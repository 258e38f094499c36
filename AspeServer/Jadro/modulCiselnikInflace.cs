/*
 * Provides the inflation code list over c_inflace using the CIS_MENY permission names. New rows
 * are pre-filled with the current time.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeServer;

namespace AspeServer.Jadro
{
    public class modulCiselnikInflace : modulCiselnik, AspeServer.Interface.ImodulCiselnik
    {

        private const MODULY _modul = MODULY.Inflace;

        public modulCiselnikInflace()
            : base(MODULY.Inflace)
		{
            _NazevTabulky = "c_inflace";

            _UzPrava = new string[]{"CIS_MENY", "CIS_MENY_del", "CIS_MENY_new", "CIS_MENY_edit"};
		}

        public override System.Data.DataSet VytvorDefaultniVetu()
        {
            DataSet datovaSada = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);
            // Both od and do get the current local time, so a new row starts as a zero-length
            // interval at the moment it was created.
            datovaSada.Tables[0].Rows[0]["od"] = System.DateTime.Now;
            datovaSada.Tables[0].Rows[0]["do"] = System.DateTime.Now;

            return datovaSada;
        }
    }
}
