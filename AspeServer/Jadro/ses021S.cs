/*
 * Builds a budget print DataSet by running usp_TiskRoz once per stage. A PevnaVazba element prints
 * every Etapa successor, an Etapa prints itself, and any other element returns null. The results
 * for all stages are merged into one DataSet, which is passed through pridejFirmu.
 */
using System;
using System.Data;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// tisk rozpocetu
    /// </summary>
    [ModifyAttribute("JD", @"6.6.2005", TypUpravy.Optimization)]
    class ses021S:JednoduchaTrida, ITisk
    {
        public System.Data.DataSet GenerujData(Object[] param)
        {
            if (param != null)
            {
                IPrvek prvek = param[0] as IPrvek;

                if (prvek != null)
                {
                    DataSet tmpDs;
                    System.Collections.ArrayList ar = new System.Collections.ArrayList();

                    if (prvek.TypPrvku == TYP_UZLU.PevnaVazba)
                    {
                        // The stage keys come from the k_vety column of the Etapa successor rows.
                        tmpDs = ((IVarianta)prvek).VratDSNasledniku(TYP_UZLU.Etapa);
                        foreach (DataRow dr in tmpDs.Tables[0].Rows)
                        {
                            ar.Add((Int32)dr["k_vety"]);
                        }
                    }
                    else if (prvek.TypPrvku == TYP_UZLU.Etapa)
                    {
                        ar.Add(((IEtapa)prvek).KodVety);
                    }
                    else
                    {
                        return null;
                    }
                    

                    tmpDs = new DataSet();
                 
                    foreach (Int32 varKod in ar)
                    {
                        // Slot 1 takes param[1], which must be an Int32. Slot 3 is never set, and
                        // slot 4 gets param[4] only when it is present and non-null.
                        object[] oParam = new object[5];
                        oParam[0] = varKod;	// K
                        oParam[1] = (Int32)param[1];	// Znaèka
                        oParam[2] = null;  // Oznacitel

                        if (param.Length > 4 && param[4] != null)
                        {
                            oParam[4] = (int)param[4];
                        }

                        string sp = "usp_TiskRoz";
                        #region nastaveni promennych
                        string[] sTables = new string[] { "Zakazka", "Varianta", "Objekty", "KryciListy", "StavebniDily", "Polozky", "Dodatky", "PolozkyDodatku", "Soucty" };
                        #endregion
                        
                        //pozor hack DataSet.Merge() pracovat nekorektne pokud je v obou datasetech datova tabulka stejneho nazvu s ruznou strukturou
                        if (tmpDs.Tables.Contains("Zakazka") && tmpDs.Tables.Contains("Varianta"))
                        {
                            tmpDs.Tables["Zakazka"].Clear();
                            tmpDs.Tables["Varianta"].Clear();
                        }
                        // With preserveChanges true, the merge keeps the current values of rows
                        // already in tmpDs.
                        tmpDs.Merge(VratDataSet(sp, oParam, sTables), true); //pozor true - pouziti HACKU! viz pozn. vyse
                    }
                    // A variant with no stages still reaches this point and returns an empty
                    // DataSet passed through pridejFirmu.
                    tmpDs = pridejFirmu(tmpDs);
                        
                   

                    return tmpDs;
                }
                throw new AspeException(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7, SdileneObjekty.ChyboveHlaseni(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7));
            }
            throw new AspeException(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7, SdileneObjekty.ChyboveHlaseni(ErrorID._Vse_NeocekavanaChybaStrukturaPozadavku7));
        }
    }
}
