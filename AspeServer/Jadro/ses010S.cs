/*
 * Prepares nine arguments for the stored procedure usp_VyskytPR, loads its six named tables, may
 * empty PolozkyDodatku, and returns the result with pridejFirmu applied.
 */
using System;
using System.Data;
using System.Collections;

using AspeShared;
using AspeServer.Interface;

using AspeSdilene;
using AspeSdilene.Enums;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Summary description for ses010.
    /// </summary>
    [Modify("AB", "26.10.2004", TypUpravy.Soubor, Popis = "server - Vyskyt polozek")]
    [Modify("AB", "8.11.2004", TypUpravy.Metoda, Popis = "naplneni datasetu")]
    internal class ses010S: JednoduchaTrida,ITisk
    {
        /// <summary>
        /// param[0] is cast to string and param[1] is an int[] or null; param[6] is only used as a
        /// list when it is an ArrayList, and the other arguments pass through unchanged. A null
        /// param raises errInvalidPars.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                object[] pole = new object[9];

                //param[0] -- cislo polozky
                pole[1] = (string)param[0];
                //param[1] -- roepcty - list kodu
                SQLIntListCreator pomocna = new SQLIntListCreator();
                // Slot 0 of the procedure gets the codes from param[1] and slot 1 the string from
                // param[0]; a null param[1] leaves slot 0 null.
                if (param[1] != null)
                {
                    foreach (int i in (int[])param[1])
                    {
                        pomocna.AddValue(i);
                    }
                    pole[0] = pomocna.GetList();
                }
                //param[2] -- podrozpocty
                pole[2] = param[2];
                //param[3] -- objekty
                pole[3] = param[3];
                //param[4] -- del_nazev
                pole[4] = param[4];
                //param[5] -- komplet
                pole[5] = param[5];

                // A fresh creator keeps the PKV list free of the codes added above.
                pomocna = new SQLIntListCreator();
                //param[6] -- PKV list
                if (param[6] != null && param[6] is ArrayList)
                {
                    foreach (object i in (ArrayList)param[6])
                    {
                        pomocna.AddValue(i);
                    }
                    pole[6] = pomocna.GetList();
                }
                else
                {
                    pole[6] = null;
                }

                //param[7] -- Dodatky
                pole[7] = param[7];
                //param[8] -- Cas spotreby
                pole[8] = param[8];

                string proc = "usp_VyskytPR";

                string[] polenazev = { "ZakazkaVarianta", "Objekty", "Rozpocty", "StavebniDily", "PolozkyRozpoctu", "PolozkyDodatku" };


                DataSet ds = this.VratDataSet(proc, pole, polenazev);
                // Reads cerpani_dodatku from the first ZakazkaVarianta row, so the procedure must
                // return one. PolozkyDodatku rows are dropped only when that flag is false and
                // param[7] is true, and AcceptChanges leaves the table with no pending changes.
                if (!Convert.ToBoolean(ds.Tables["ZakazkaVarianta"].Rows[0]["cerpani_dodatku"]))
                {
                    if (Convert.ToBoolean(param[7]))
                    {
                        ds.Tables["PolozkyDodatku"].Rows.Clear();
                        ds.Tables["PolozkyDodatku"].AcceptChanges();
                    }
                }
                ds = this.pridejFirmu(ds);
                return ds;
            }

            throw new AspeException(ErrorID.errInvalidPars, SdileneObjekty.ChyboveHlaseni(ErrorID.errInvalidPars));
        }
    }
}
