/*
 * Returns the two tables of usp__SES_TELDAREL_Charakter_pode_faze_projektu for the code in
 * param[1], or null when XLS_data is empty. param must be non-null with an IPrvek in param[0], or
 * an AspeException with NepovolenyVstup is thrown.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída na export do XLS TELDAREL charakteru a podstaty a faze projektu
    /// </summary>
    class ses074S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null && param[0] is IPrvek)
            {
                DataSet out_data = new DataSet();


                object[] prms = new object[1];
                // Convert.ToInt32 accepts any convertible value, e.g. the string "42" or a long,
                // unlike a direct unboxing cast.
                prms[0] = Convert.ToInt32(param[1]);
                string procname = "usp__SES_TELDAREL_Charakter_pode_faze_projektu";
                string[] tablesName = new string[] { "XLS_hlavicka", "XLS_data" };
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

            }
            else
            {
                throw new AspeSdilene.AspeException(ErrorID.NepovolenyVstup, SdileneObjekty.ChyboveHlaseni(ErrorID.NepovolenyVstup));
            }
        }

        #endregion
    }
}
