/*
 * Loads the ZBV recapitulation by passing the variant's KodVety and param[1] to param[5] to
 * usp__SES_RekapitulaceZBV. It adds company and plant data and returns the set only when Dodatky
 * has rows, otherwise null.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk rekapitulace ZBV
    /// </summary>
    class ses097S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                object[] paramVetve = new object[6] {((IVarianta)param[0]).KodVety, param[1], param[2], param[3], param[4], param[5] };
                IPrvek prvek = (IPrvek)param[0];
                DataSet dtZpracZmen = VratDataSet("usp__SES_RekapitulaceZBV", paramVetve, new string[] { "Zmeny", "Dodatky", "Polozky", "Zakazka" });
                // An empty Dodatky table means there is nothing to print, so null is returned
                // instead of an empty report.
                if (dtZpracZmen != null && dtZpracZmen.Tables["Dodatky"].Rows.Count != 0)
                {
                    pridejFirmu(dtZpracZmen);
                    pridejZavod(dtZpracZmen, prvek);
                    return dtZpracZmen;
                }
            }
            return null;
        }

        #endregion
    }
}
