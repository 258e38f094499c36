/*
 * Passes the first four param values unchanged to usp__SES_763SoupisCerpaniSELDARO and returns the
 * nine-table result; pridejFirmu runs only when the first table, Zakazka, has rows.
 */
using System.Data;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;



namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída na export do XLS ses075s tisk súpisu čerpání SELDARO
    /// </summary>
    class ses075S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                object[] prms = new object[4];
                prms[0] = param[0]; prms[1] = param[1]; prms[2] = param[2]; prms[3] = param[3]; 

                string procedura = "usp__SES_763SoupisCerpaniSELDARO";
                string[] tablesName = new string[] { "Zakazka", "Faktura", "Fakturovane_obj",
                    "FakturovanoVar", "FirmaZahlaviStavba", "Partneri", "FakturovanoInvCelkem", "seldaro", "Celkem" };
                DataSet out_data = VratDataSet(procedura, prms, tablesName);
                if (out_data != null && out_data.Tables.Count > 0 && out_data.Tables[0].Rows.Count > 0)
                {
                    out_data = pridejFirmu(out_data);
                }
                // The result is returned even when it is empty or null, with no AcceptChanges, so
                // callers must test it themselves; a null param gives null.
                return out_data;
                
            }
            return null;
        }

        #endregion
    }
}
