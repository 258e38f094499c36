/*
 * Builds data for three spreadsheet exports chosen by param[1]. Cases 1 and 2 both call
 * usp__SES_Historie_Cerpani with a six-value parameter array, and case 3 calls
 * usp_SeznamPolozekCerpani. param[0] must be an IPrvek, otherwise an AspeException with
 * NepovolenyVstup is thrown; it also supplies KodRStrom, which only case 3 uses. Cases 1 and 2
 * return the data set only when its second table has rows and null otherwise. Case 3 returns any
 * non-null result, even with empty tables, and does not call AcceptChanges. An unknown variant
 * returns null.
 */
using System.Data;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída na export do XLS doporučeného čerpání a odvedené práce a příjmu
    /// </summary>
    class ses065S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null && param[0] is IPrvek)
            {
                // The first r_strom node of type 11 whose k_vety equals param[2]; case 2 passes
                // only this code as its list.
                int Kod_Var = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu
                    ("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + (int)param[2]);

                int varianta = (int)param[1];

                int KodRStrom = -1;
                if (param[0] is IVarianta)
                {
                    //Kontrolovany prvek je zadaná variantá
                    KodRStrom = (param[0] as IVarianta).KodRStrom;
                }
                else //KODRStrom určuju z etapy
                {
                    // Any IPrvek that is neither an IVarianta nor an IEtapa fails this cast with
                    // InvalidCastException.
                    KodRStrom = ((IEtapa)param[0]).KodRStrom;
                }

                DataSet out_data = new DataSet();

                switch (varianta)
                {
                    case 1://doporučene čerpání
                        // Slot 0 is filled only inside the following check; if the check is
                        // skipped, the procedure gets null for it.
                        object[] prms_DC = new object[6];
                        if (param[1] != null)
                        {
                            SQLIntListCreator sql_list_obj = new SQLIntListCreator();
                            // param[3] must be an int[], and each element is added in turn to the
                            // list that goes into slot 0.
                            foreach (int item in (int[])param[3])
                            {
                                sql_list_obj.AddValue(item);
                            }
                            prms_DC[0] = sql_list_obj.GetList();
                        }
                        prms_DC[1] = (int)param[4]; //tisk filtrovaného parametru Be,UN etc.                     
                        prms_DC[2] = 0; //Ne
						// Each period bound joins param[6] padded to four digits and param[7]
						// padded to two, e.g. 7 and 3 give "000703". A value already longer than
						// its width is kept whole, e.g. 12345 stays "12345".
						prms_DC[3] = param[6].ToString().PadLeft(4, '0') + param[7].ToString().PadLeft(2, '0');
						prms_DC[4] = param[8].ToString().PadLeft(4, '0') + param[9].ToString().PadLeft(2, '0');
                        prms_DC[5] = 'N';

                        string[] tablesName_DC = new string[] { "Informace", "Objekty", "Polozky_ROZP", "Polozky_ZP" };
                        string procname_DC = "usp__SES_Historie_Cerpani";
                        out_data = VratDataSet(procname_DC, prms_DC, tablesName_DC);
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


                    case 2://Odvedena práce a prijem

                        object[] prms_historie = new object[6];
                        if (param[1] != null)
                        {
                            SQLIntListCreator sql_list_obj = new SQLIntListCreator();
                            sql_list_obj.AddValue(Kod_Var);
                            prms_historie[0] = sql_list_obj.GetList();
                        }
                        prms_historie[1] = (int)param[4]; //tisk filtrovaného parametru Be,UN etc.                     
                        prms_historie[2] = 1; //A
                        // Unlike case 1, the period bounds here are the fixed strings "180001" and
                        // "222012" rather than values from param.
                        prms_historie[3] = "180001";
                        prms_historie[4] = "222012";
                        prms_historie[5] = 'N';

                        string[] tablesName = new string[] { "Informace", "Objekty", "Polozky_ROZP", "Polozky_ZP" };
                        string procname = "usp__SES_Historie_Cerpani";
                        out_data = VratDataSet(procname, prms_historie, tablesName);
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


                    case 3://seznam položek čerpání
                        // Four slots: KodRStrom, the two period bounds and the list built from
                        // param[3].
                        object[] prms_seznam = new object[4];
                        prms_seznam[0] = KodRStrom;  //Kod Zakazky
						// Uses the same four-plus-two padding as case 1, so param[6] to param[9]
						// must be non-null or ToString throws NullReferenceException.
						prms_seznam[1] = param[6].ToString().PadLeft(4, '0') + param[7].ToString().PadLeft(2, '0');
						prms_seznam[2] = param[8].ToString().PadLeft(4, '0') + param[9].ToString().PadLeft(2, '0');

                        if (param[1] != null)
                        {
                            SQLIntListCreator sql_list_obj = new SQLIntListCreator();
                            foreach (int item in (int[])param[3])
                            {
                                sql_list_obj.AddValue(item);
                            }
                            prms_seznam[3] = sql_list_obj.GetList();
                        }

                        string procname_seznam = "usp_SeznamPolozekCerpani";
                        string[] tablesName_seznam = new string[] { "Stavba", "Polozky" };
                        out_data = VratDataSet(procname_seznam, prms_seznam, tablesName_seznam);
                        // No row-count test is made here, so a non-null result with empty tables
                        // is still returned.
                        if (out_data != null)
                        {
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
