/*
 * Loads the group-rule print from usp__SES_PravidlaSkupin, keyed by the variant's KodRStrom, and
 * adds company and plant data.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk pravidel skupin
    /// </summary>
    class ses104S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[1];
            IPrvek prvek = (IPrvek)param[0];
            // param[0] must implement both IVarianta and IRstrom; the key here is KodRStrom, not
            // KodVety.
            paramVetve[0] = ((IRstrom)(IVarianta)prvek).KodRStrom;

            dsTisk = VratDataSet("usp__SES_PravidlaSkupin", paramVetve, new string[] { "Zakazka", "Polozky" });

            pridejFirmu(dsTisk);
            pridejZavod(dsTisk, prvek);

            if (dsTisk != null)
            {
                return dsTisk;
            }
            dsTisk = null;
            return dsTisk;
        }

        #endregion
    }
}
