/*
 * Builds the data set for one of three spreadsheet exports, chosen by param[1], by calling a
 * stored procedure through VratDataSet with parameters taken from fixed positions of param.
 * param[0] must be an IPrvek and param[2] a record code; otherwise an AspeException with
 * NepovolenyVstup is thrown. Each case accepts the result only when its second table has rows,
 * marks all rows unchanged with AcceptChanges and returns it. An empty or missing result gives
 * null, as does an unknown variant.
 */
using System.Data;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída na export do XLS nákladového diagramu a přehledu čerpání za období SZ-TELDAREL
    /// </summary>
    class ses064S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null && param[0] is IPrvek)
            {
                // Looks up the first r_strom node of type 11 whose k_vety equals param[2]. The
                // query runs before the switch on every call, though only case 1 passes Kod_Var
                // on.
                int Kod_Var = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu
                    ("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + (int)param[2]);

                int varianta = (int)param[1];

                DataSet out_data = new DataSet();

                switch (varianta)
                {
                    case 1://Rekapitulace čerpání po měsících
                        // The procedure receives the node code followed by the fixed values 1 and
                        // 0.
                        object[] prms = new object[]{Kod_Var,1,0};
                        string procname = "usp__SES_Rekap_Cerpani_po_mesicich_TELDAREL";
                        string[] tablesName = new string[] { "XLS_mesice", "XLS_vypocty", "XLS_info" };
                        out_data = VratDataSet(procname, prms, tablesName);
                        // Success is judged on Tables[1] (XLS_vypocty here), not on the first
                        // table, so a result with rows only in XLS_mesice counts as empty.
                        if (out_data != null && out_data.Tables.Count > 0 && out_data.Tables[1].Rows.Count > 0)
                        {
                            out_data.AcceptChanges();
                            return out_data;
                        }
                        else
                        {
                            out_data = null;
                            return out_data;
                        }
                    case 2://prehled_cerpani

                        // param[2] is unboxed as an int, but param[6], param[7] and param[13] are
                        // passed as they are, so their types must already suit the procedure.
                        prms = new object[] { 
						(int)param[2], //Kod_Dokladu
                        param[6], //Od
                        param[7], 
                        param[13]   
					    };
                        procname = "usp__SES_Specifikace_verejne_prace_za_obdobi";
                        tablesName = new string[] { "varianta", "vecka_ceny_v_obdobi", "faze_ZP" };
                        out_data = VratDataSet(procname, prms, tablesName);
                        if (out_data != null && out_data.Tables.Count > 0 && out_data.Tables[1].Rows.Count > 0)
                        {
                            out_data.AcceptChanges();
                            return out_data;
                        }
                        else
                        {
                            out_data = null;
                            return out_data;
                        }
                    case 3://faKatEXCEL
                        prms = new object[] {
						(int)param[2], 
                        (int)param[9],
                        param[10],
                        param[11],
                        param[12]};
                        procname = "usp__SES_TELDAREL_faExcel";
                        // Ten names are passed for the result tables, and the last three of them
                        // are null.
                        tablesName = new string[] { "FA", "ZP_pol", "SD1", "SD2", "POl", "ObjCesta", "Stavba", null, null, null };
                        out_data = VratDataSet(procname, prms, tablesName);
                        if (out_data != null && out_data.Tables.Count > 0 && out_data.Tables[1].Rows.Count > 0)
                        {
                            out_data.AcceptChanges();
                            return out_data;
                        }
                        else
                        {
                            out_data = null;
                            return out_data;
                        }
                    default:
                        break;
                }
            }
            else
            {
                throw new AspeSdilene.AspeException(ErrorID.NepovolenyVstup, SdileneObjekty.ChyboveHlaseni(ErrorID.NepovolenyVstup));
            }
            return null;
        }

        #endregion
    }
}
