/*
 * Calls usp_SES_613_RSZK with the first four param values. It returns the data set, after
 * AcceptChanges and pridejFirmu, only when its second table, objekty, has rows, and null
 * otherwise.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    class ses071S : JednoduchaTrida, ITisk
    {

        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            /* param[0]...kod_varianty
             * param[1]... kodfiltru
             * param[2]... kodtypu plnení (int)
             * param[3]... nazev_polozky
             * 
             */
            DataSet out_data = new DataSet();
            object[] prms = new object[4];

            // The (Int32) unbox needs a boxed int exactly; any other type, or a null param array,
            // throws before the query runs.
            prms[0] = (Int32)param[0];
            prms[1] = (Int32)param[1];
            prms[2] = param[2];
            prms[3] = param[3];

            string procedura = "usp_SES_613_RSZK";
            string[] tablesName = new string[] { "zakazka", "objekty", "polozky", "cerpani_polozky" };
            out_data = VratDataSet(procedura, prms, tablesName);
            if (out_data != null && out_data.Tables.Count > 0 && out_data.Tables[1].Rows.Count > 0)
            {
                out_data.AcceptChanges();
                out_data = pridejFirmu(out_data);
                return out_data;
            }
            else
            {
                out_data = null;
                return out_data;
            }
        }

        #endregion

    }
}
