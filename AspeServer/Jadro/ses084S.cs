/*
 * Fetches the change-overview data grouped by classification for a variant or stage node. It takes
 * the node's tree code and runs usp__SES_PrehledZmen_SkupinyZatrideni into four named tables. It
 * then passes the result through the inherited pridejFirmu and pridejZavod before accepting
 * changes.
 */
using System.Data;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
namespace AspeServer.Jadro
{
    class ses084S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            object[] vstup = new object[2];
            IPrvek Original = (IPrvek)param[0];

            // Every node type other than VARIANTA is cast to IEtapa, so a node implementing
            // neither interface throws InvalidCastException here.
            if (Original.TypPrvku == TYP_UZLU.VARIANTA)
                vstup[0] = ((IVarianta)param[0]).KodRStrom;
            else
                vstup[0] = ((IEtapa)param[0]).KodRStrom;

            vstup[1] = null;

            DataSet ds = VratDataSet("usp__SES_PrehledZmen_SkupinyZatrideni", vstup, "Stavba", "Skupiny", "Dodatky", "Popisy");
            
            if (ds != null)
            {
                ds = this.pridejFirmu(ds);
                ds = this.pridejZavod(ds, Original);
                ds.AcceptChanges();
                return ds;
            }

            ds = null;
            return ds;
        }

        #endregion
    }
}
