/*
 * Passes param[0] to usp_SeznamPolozekZBV and returns the Stavba and Polozky tables, or null when
 * no data set comes back. No company or plant data is added.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk seznamu polozek ZBV
    /// </summary>
    class ses109S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[1];
            paramVetve[0] = param[0];

            dsTisk = VratDataSet("usp_SeznamPolozekZBV", paramVetve, new string[] { "Stavba", "Polozky" });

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
