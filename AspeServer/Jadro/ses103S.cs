/*
 * Builds the list of an association's customer invoices. The variant's KodVety and four parameters
 * go to usp__SES_Faktura_SeznamSdruzeniOBD; on success, company and plant data are added, followed
 * by the contractor and header tables from usp__SES_Faktura_SdruzeniHlavicka.
 */
using System.Data;

using AspeSdilene;
using AspeServer.Interface;


namespace AspeServer.Jadro
{
    /// <summary>
    /// sdruzena - odberatel 
    /// Třída pro tisk seznamu faktur odberatele za sdružení
    /// </summary>
    class ses103S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            // Slot 0 is filled last, after the variant cast; slots 1 to 4 take param[0], param[1],
            // param[3] and param[6].
            object[] paramVetve = new object[5];
            paramVetve[1] = param[0];
            paramVetve[2] = param[1];
            paramVetve[3] = param[3];
            paramVetve[4] = param[6];
            IPrvek rstrom = (IPrvek)param[2];
            paramVetve[0] = ((IRstrom)(IVarianta)rstrom).KodVety;

            DataSet dtFakturySOdberateli = VratDataSet("usp__SES_Faktura_SeznamSdruzeniOBD", paramVetve, new string[] { "Zakazka", "Varianta", "Faktury", "Investor" });

            if (dtFakturySOdberateli != null)
            {
                pridejFirmu(dtFakturySOdberateli);
                pridejZavod(dtFakturySOdberateli, rstrom);

                // The header call uses the same variant key and param[4] and param[5]. Only
                // FA_zhotovitel and FA_zahlavi are copied, because the list set already has a
                // Varianta table and DataTableCollection.Add rejects a second table with that
                // name.
                paramVetve = new object[6];
                paramVetve[0] = ((IRstrom)(IVarianta)rstrom).KodVety;
                paramVetve[1] = (int)param[4];
                paramVetve[2] = (int)param[5];

                DataSet dtTmp = VratDataSet("usp__SES_Faktura_SdruzeniHlavicka", paramVetve, new string[] { "FA_zhotovitel", "FA_zahlavi", "Varianta" });

                dtFakturySOdberateli.Tables.Add(dtTmp.Tables["FA_zhotovitel"].Copy());
                dtFakturySOdberateli.Tables.Add(dtTmp.Tables["FA_zahlavi"].Copy());

                return dtFakturySOdberateli;
            }
            dtFakturySOdberateli = null;
            return dtFakturySOdberateli;
        }

        #endregion
    }
}
