/*
 * Produces the data for the type-level 1.5 export. When param[2] is 1 it calls
 * usp__SES_Typova_uroven_15 with a code list and two flags; when it is 2 it returns null without a
 * query. A null param array, or a param[0] that is not an IPrvek, raises an AspeException with
 * NepovolenyVstup. A result whose first table has rows goes through pridejFirmu and then
 * pridejZavod with the IPrvek before AcceptChanges.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeServer;
using System.Collections;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    class ses067S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                IPrvek prvek = (param[0] as IPrvek);
                if (prvek != null)
                {
                    //vyhodnocuju jestli filtrovat dle etap
                    int varianta = (int)param[2];
                    DataSet out_data = new DataSet();
                    switch (varianta)
                    {
                        case 1://typová úroveň 1,5
                            object[] prms = new object[3];
                            SQLIntListCreator pole_kodu = new SQLIntListCreator();
                            // param[1] is either DBNull, which leaves slot 0 null, or an ArrayList
                            // of int codes.
                            if (param[1] != System.DBNull.Value)
                            {
                                foreach (int item in (ArrayList)param[1])
                                {
                                    pole_kodu.AddValue(item);
                                }
                                prms[0] = pole_kodu.GetList();
                            }

                            // Convert.ToBoolean turns param[3] and param[4] into the two flags; a
                            // null value becomes false.
                            prms[1] = Convert.ToBoolean(param[3]);
                            prms[2] = Convert.ToBoolean(param[4]);

                            string procname = "usp__SES_Typova_uroven_15";
                            string[] tablesName = new string[] { "XLS_stavba", "XLS_hlavicka", "XLS_vypocty" };
                            out_data = VratDataSet(procname, prms, tablesName);
                            // Success is judged on the first table, XLS_stavba, and an empty one
                            // gives null.
                            if (out_data != null && out_data.Tables[0].Rows.Count > 0)
                            {
                                // AcceptChanges runs last, so any rows the two helper calls add or
                                // change are also marked unchanged.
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
                            out_data = null;
                            return out_data;
                        default:
                            break;
                    }
                }
                else
                {
                    throw new AspeSdilene.AspeException(ErrorID.NepovolenyVstup, SdileneObjekty.ChyboveHlaseni(ErrorID.NepovolenyVstup));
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
