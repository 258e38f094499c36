/*
 * Passes param[0] unchanged to usp__SES_TM_ZatrideniPOl and returns the four named tables as
 * loaded, or null when no data set comes back. No company or plant data is added.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk zatrideni polozek
    /// </summary>
    class ses099S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[1] { param[0] };
            dsTisk = VratDataSet("usp__SES_TM_ZatrideniPOl", paramVetve, new string[] { "Cinnosti", "Polozky", "Utvar", "Zakazka" });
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
