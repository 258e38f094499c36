/*
 * Calls usp__SES_Rozpis_Akci_VELNEVIO with the code in param[1] and the filter text in param[2].
 * It adds a prijemce column that holds the nazev of the first c_utvary row with no k_predch. It
 * returns the set with pridejFirmu applied, or null when it has no rows.
 */
using System;

using System.Collections.Generic;

using System.Data;

using System.Linq;


using AspeServer.Interface;

using AspeSdilene.Enums;


using AspeShared;

using System.Collections;

using System.Data.SqlClient;




namespace AspeServer.Jadro

{
    class ses081S : JednoduchaTrida, ITisk

    {

        SortedList toSort = null;

        public DataSet GenerujData(object[] param)

        {

            object[] paramsk = new object[2];

            int k_rstrom = (int)param[1];
            string firmyFilterValue = param[2].ToString().Trim();
            // A blank filter is replaced by this text, an SQL condition fragment passed as the
            // procedure's second parameter.
            if (string.IsNullOrEmpty(firmyFilterValue))
            {
                firmyFilterValue = "'' or v.isprofin is null";
            }


            paramsk[0] = k_rstrom;
            paramsk[1] = firmyFilterValue;

            var query = "usp__SES_Rozpis_Akci_VELNEVIO";

            DataSet ds = VratDataSet(query, paramsk, new[] { "Rozpis_Akci_VELNEVIO" });

            // This runs before the null check: Rows[0] throws if no such row exists, and only the
            // first row's nazev is used.
            object jmenaDataTable = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select nazev from c_utvary where k_predch is null").Tables[0].Rows[0]["nazev"];

            if (ds != null)
            {
                // Columns.Add with only a name creates a string column, and every row gets the
                // same value.
                ds.Tables[0].Columns.Add("prijemce");

                foreach (var item in ds.Tables[0].Rows)
                {
                    ((DataRow)item)["prijemce"] = jmenaDataTable;
                }
            }
            

            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {

                    ds = pridejFirmu(ds);

                    ds.AcceptChanges();

                    return ds;

            }

            else

                ds = null;



            return ds;

        }

    }

}
