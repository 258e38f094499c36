/*
 * Builds the print data set for a budget report. It runs usp_TiskRoz for one record key,
 * optionally with a list of codes, and names its nine result tables. It can then overwrite the
 * Soucty totals with totals that include addenda, taken from usp_SoucetCenRstrom, before
 * pridejFirmu adds company data.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using static AspeServer.SdileneObjekty;

namespace AspeServer.Jadro
{
    [ModifyAttribute("XY", "3.11.2004", TypUpravy.Upraveno, Popis = "server - Dodatek")]
    internal class ses012S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                // Positional arguments for usp_TiskRoz are the record key from param[0], a fixed
                // 0, the code list or null, null, param[1] as an int, and a fixed 2.
                DataSet ds = null; object[] paramProSP = new object[6]; paramProSP[0] = (int)param[0];
                paramProSP[1] = 0; paramProSP[2] = null; paramProSP[3] = null; paramProSP[4] = (int)param[1]; paramProSP[5] = 2;
                SQLIntListCreator sqlCreator = new SQLIntListCreator();
                // With no codes the third argument stays null. Otherwise SQLIntListCreator joins
                // the int[] values into one list value.
                if (param[2] != null)
                {
                    foreach (int kod in (int[])param[2])
                    {
                        sqlCreator.AddValue(kod);
                    }
                    paramProSP[2] = sqlCreator.GetList();
                }

                string spName = "usp_TiskRoz";
                string[] tableNames = new string[9] { "Zakazka", "Varianta", "Objekty", "KryciListy", "StavebniDily", "Polozky", "Dodatky", "PolozkyDodatku", "Soucty" };
                
                ds = VratDataSet(spName, paramProSP, tableNames);

                // The four columns are added whatever param[3] holds, so consumers find them in
                // every result. They stay DBNull when param[3] is true.
                ds.Tables["Soucty"].Columns.Add("cena_S_dodatky", typeof(decimal));
                ds.Tables["Soucty"].Columns.Add("cena_S_dodatky_mena", typeof(decimal));
                ds.Tables["Soucty"].Columns.Add("DPH_S_dodatky", typeof(decimal));
                ds.Tables["Soucty"].Columns.Add("DPH_S_dodatky_mena", typeof(decimal));
                if (!(bool)param[3])
                {
                    // Looks up the r_strom node of type 12 for the record key. That node's code is
                    // the argument for usp_SoucetCenRstrom.
                    int kod = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select kod from r_strom where k_vety =" + paramProSP[0] + " and k_typ_uzlu = 12"));
                    paramProSP = new object[2]; paramProSP[0] = kod; paramProSP[1] = 1;
                    tableNames = new string[1] { "Hodnoty" };
                    spName = "usp_SoucetCenRstrom";

                    foreach (DataRow dr in VratDataSet(spName, paramProSP, tableNames).Tables["Hodnoty"].Rows)
                    {
                        // Each Hodnoty row writes into the first Soucty row, so with several rows
                        // the last one wins. Soucty must hold at least one row here.
                        DataRow rowSoucty = ds.Tables["Soucty"].Rows[0];
                        rowSoucty["cena_S_dodatky"] = dr["cena_kc"];
                        rowSoucty["cena_S_dodatky_mena"] = dr["Suma"];
                        rowSoucty["DPH_S_dodatky_mena"] = dr["DPH_mena"];
                        rowSoucty["DPH_S_dodatky"] = dr["DPH"];
                    }
                }

                ds = pridejFirmu(ds);
                return ds;
            }
            else throw new AspeException(ErrorID.E_PARAM, ChyboveHlaseni(ErrorID.E_PARAM));
        }

        #endregion
    }
}
