/*
 * Passes param unchanged as the parameters of usp__SES_Prehled_FA_Silnic_2_3 and loads its five
 * result tables. It returns them with pridejFirmu applied and changes accepted, or null when the
 * first table is empty.
 */
using System.Collections.Generic;

using System.Data;



using AspeServer.Interface;

using AspeSdilene.Enums;


using AspeShared;

using System.Collections;

using System.Data.SqlClient;




namespace AspeServer.Jadro

{
    class ses082S : JednoduchaTrida, ITisk

    {

        SortedList toSort = null;

        public DataSet GenerujData(object[] param)

        {



            const string query = "usp__SES_Prehled_FA_Silnic_2_3";

            var tables = new[] { "Prehled_FA_Silnic_2_3", "Zdroje_faktur", "od_do", "isprofond", "investor" };



            DataSet ds = VratDataSet(query, param, tables);

            // Only the first table's row count decides; the other tables may be empty.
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
