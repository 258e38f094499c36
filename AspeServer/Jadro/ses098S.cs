/*
 * Loads the ZBV and ZP recapitulation from usp__SES_RekapitulaceZBVZP and returns it with company
 * and plant data when Dodatky has rows, otherwise null.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk rekapitulace ZBV a ZP
    /// </summary>
    class ses098S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                // Seven arguments go to the procedure: the variant's KodVety followed by param[1]
                // to param[6] in their given order.
                object[] paramVetve = new object[7] { ((IVarianta)param[0]).KodVety, param[1], param[2], param[3], param[4], param[5], param[6] };
                IPrvek prvek = (IPrvek)param[0];
                DataSet dtZpracZmen = VratDataSet("usp__SES_RekapitulaceZBVZP", paramVetve, new string[] { "Zmeny", "Dodatky", "ZP", "Zakazka" });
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
