/*
 * Loads the final ZBV report from usp__SES_ZaverecneZBV with param[0] to param[3] as arguments and
 * adds company and plant data for the variant in param[4]. When the flag in param[2] is true and
 * ZaverecneZBV has no rows, null is returned instead of an empty report.
 */
using AspeSdilene;
using AspeSdilene.Kodovani;
using AspeServer.Interface;
using System;
using System.Data;

namespace AspeServer.Jadro
{
    /// <summary>
    /// reportovaci sestava - zaverecne zbv 
    /// </summary>
    class ses111S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        /// <summary>
        /// naplni tiskovy objekt daty specificke pro danou tridu
        /// </summary>
        /// <param name="param">parametry potrebne pro generovani dane sestavy</param>
        /// <returns></returns>
        public DataSet GenerujData(object[] param)
        {
            object[] paramVetve = new object[4] { param[0], param[1], param[2], param[3] };
            IVarianta varianta = (IVarianta)param[4];

            Kodovani kodovani = new Kodovani();
            DataSet dsTisk = VratDataSet("usp__SES_ZaverecneZBV", paramVetve, new string[] 
            {"Zakazka","Polozky","Objekty", "ZaverecneZBV", "Varianta"});

            if (dsTisk != null)
            {
                // With param[2] false, an empty ZaverecneZBV still yields a full data set.
                if (Convert.ToBoolean(param[2]) && dsTisk.Tables["ZaverecneZBV"].Rows.Count == 0)
                {
                    return null;
                }

                pridejFirmu(dsTisk);
                pridejZavod(dsTisk, varianta);
                return dsTisk;
            }
            // Reached only when the procedure returned no data set, so null is returned.
            return dsTisk;
        }
        #endregion
    }
}
