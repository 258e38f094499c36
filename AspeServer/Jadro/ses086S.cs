/*
 * Fetches change-overview data grouped by classification for a variant or stage node. The node's
 * tree code and a null second argument go to usp__SES_PrehledZmen_SkupinyZatrideni, which returns
 * four tables. The inherited helpers then add firm and plant data before changes are accepted; a
 * null result from the procedure gives null.
 */
using System.Data;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
namespace AspeServer.Jadro
{
    class ses086S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            object[] vstup = new object[2];
            IPrvek Original = (IPrvek)param[0];

            // Non-VARIANTA nodes are cast to IEtapa, which throws for a node implementing neither
            // interface.
            if (Original.TypPrvku == TYP_UZLU.VARIANTA)
                vstup[0] = ((IVarianta)param[0]).KodRStrom;
            else
                vstup[0] = ((IEtapa)param[0]).KodRStrom;

            SQLIntListCreator LC = new SQLIntListCreator();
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
