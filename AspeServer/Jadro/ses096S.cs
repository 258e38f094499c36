/*
 * Loads the changed-activities print for the variant in param[0] through usp__SES_ZmeneneAktivity,
 * keyed by its KodRStrom. Company and plant data are added only when the Historie table has rows;
 * otherwise, or when param is null, it returns null.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk zmenenych aktivit
    /// </summary>
    class ses096S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {

            if (param != null)
            {
                object[] paramVetve = new object[1];

                // param[0] must implement both IVarianta and IRstrom, or the cast throws.
                IPrvek prvek = (IPrvek)param[0];
                paramVetve[0] = ((IRstrom)(IVarianta)prvek).KodRStrom;
                DataSet dtZpracZmen = VratDataSet("usp__SES_ZmeneneAktivity", paramVetve, new string[] { "Polozky", "Historie", "Zakazka" });
                if (dtZpracZmen != null && dtZpracZmen.Tables["Historie"].Rows.Count != 0)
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
