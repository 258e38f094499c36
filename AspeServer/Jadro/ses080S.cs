/*
 * Calls usp__SES_PrehledZmen3_15_1 with a key from the element in param[0] and the integer codes
 * in param[1]. The result gets pridejFirmu, pridejZavod and AcceptChanges.
 */
using System.Data;





using AspeServer.Interface;

using AspeSdilene.Enums;


using AspeShared;

using System.Collections;

using System.Data.SqlClient;




namespace AspeServer.Jadro

{
    class ses080S : JednoduchaTrida, ITisk

    {

        public DataSet GenerujData(object[] param)

        {

            object[] paramsk = new object[2];

            IPrvek o = (IPrvek)param[0];



            // KodRStrom is read through IVarianta for a VARIANTA element and through IEtapa for
            // any other type, so any other element must implement IEtapa.
            if (o.TypPrvku == TYP_UZLU.VARIANTA)

                paramsk[0] = ((IRstrom)(IVarianta)param[0]).KodRStrom;

            else

                paramsk[0] = ((IRstrom)(IEtapa)param[0]).KodRStrom;
            SQLIntListCreator listCreator = new SQLIntListCreator();

            // Each entry must be a boxed int, because the (int) cast unboxes it. The procedure
            // receives the collected codes as the value of GetList.
            foreach (object ao in (ArrayList)param[1])
            {
                listCreator.AddValue((int)ao);
            }
            paramsk[1] = listCreator.GetList();

            const string query = "usp__SES_PrehledZmen3_15_1";

            var tables = new[] { "Stavba", "Skupiny", "Dodatky", "Popisy" };

            var ds = VratDataSet(query, paramsk, tables);

            // No row count is checked here, so an empty result is still returned as long as the
            // data set exists.
            if (ds != null)

            {

                ds = pridejFirmu(ds);

                ds = pridejZavod(ds, o);

                ds.AcceptChanges();

                return ds;

            }

            else

                ds = null;



            return ds;

        }

    }

}
