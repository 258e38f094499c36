/*
 * Loads the CEF activity print for param[0] through usp__SES_TiskCEFAktivit and adds company data
 * plus plant data for the variant in param[1].
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk CEF aktivit
    /// </summary>
    class ses102S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[1] { param[0] };
            // The variant in param[1] serves only the plant lookup.
            IPrvek varianta = (IPrvek)param[1];

            dsTisk = VratDataSet("usp__SES_TiskCEFAktivit", paramVetve, new string[] { "Varianta","Zakazka", "Polozky", "Objekty", "ZBV" });
            pridejFirmu(dsTisk);
            pridejZavod(dsTisk, varianta);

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
