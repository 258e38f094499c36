/*
 * Builds data for two transition forms chosen by param[0], each from one procedure keyed by the
 * KodRStrom of the IVarianta in param[2]. param[1] must be an IPrvek and is passed to pridejZavod;
 * when it is missing, or param is null, the method returns null instead of throwing. A result with
 * rows in its key table goes through pridejFirmu, pridejZavod and AcceptChanges. Otherwise, and
 * for unknown variants, the result is null.
 */
using System;
using AspeSdilene;
using AspeServer.Interface;
using System.Data;

namespace AspeServer.Jadro
{
    class ses073S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public System.Data.DataSet GenerujData(object[] param)
        {
            // ses073s
            // Přechodové formulaře pro AW - Standartní hlavičky obojí

            if (param != null)
            {
                IPrvek prvek = (param[1] as IPrvek);
                if (prvek != null)
                {
                    //vyhodnocuju jestli filtrovat dle etap
                    DataSet out_data = new DataSet();
                    int varianta = (int)param[0];
                    switch (varianta)
                    {
                        case 1:
                            object[] prms = new object[2];
                            // A param[2] that is not an IVarianta throws InvalidCastException
                            // here, and param[5] must be a boxed int.
                            prms[0]= ((IVarianta)param[2]).KodRStrom;
                            prms[1]= (int)param[5];

                            string procname = "usp__SES_Prodex3861";
                            string[] tablesName = new string[] { "Stavba", "Zatrideni", "Objekty", "Polozky" };
                            out_data = VratDataSet(procname, prms, tablesName);
                            // Case 1 tests Tables[2], Objekty.
                            if (out_data != null && out_data.Tables[2].Rows.Count > 0)
                            {
                                out_data = pridejFirmu(out_data);
                                out_data = pridejZavod(out_data, prvek);
                                out_data.AcceptChanges();
                                return out_data;
                            }
                            else
                            {
                                out_data = null;
                                return out_data;
                            }
                        case 2:
                            prms=new object[2];
                            prms[0]=((IVarianta)param[2]).KodRStrom;
                            // param[4] true gives 0 and false gives 1, so the procedure receives
                            // the inverse of the flag as an int.
                            prms[1]= Convert.ToBoolean(param[4])?0:1;

                            procname = "usp__SES_Prodex3862";
                            tablesName = new string[] { "Stavba", "Objekty", "SD", "Polozky" };
                            out_data = VratDataSet(procname, prms, tablesName);
                            // Case 2 tests Tables[3], Polozky, because its table order differs
                            // from case 1.
                            if (out_data != null && out_data.Tables[3].Rows.Count > 0)
                            {
                                out_data = pridejFirmu(out_data);
                                out_data = pridejZavod(out_data, prvek);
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
            }
            return null;
        }

        #endregion
    }
}
