/*
 * Loads the association's total drawdown recapitulation from usp__SES_SdruzenCelkoveCerpani with
 * param[0] and param[1] as arguments. Company data and plant data for the variant in param[2] are
 * then added to the twelve named tables.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// sdruzena
    /// Třída pro tisk hláseni - rekapitulace celkového čerpání sdružení (Z1M)
    /// </summary>
    class ses101S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            object[] paramVetve = new object[2] { param[0], param[1] };
            // param[2] is used only for the plant lookup and is not passed to the procedure.
            IPrvek varianta = (IPrvek)param[2];

            DataSet dsTisk = VratDataSet("usp__SES_SdruzenCelkoveCerpani", paramVetve, new string[] { "Struktura", "Zakazka", "Polozky", "polozkyZP", "polozkyZPSZP", "Objekty", "StavebniDily", "RozpisPolozek", "ClenoveSdruzeni", "RozpisProcentRozpocet", "RozpisProcentCerpani", "SouctyObjektu" });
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
