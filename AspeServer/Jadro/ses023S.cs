/*
 * Produces the print data for a price list: it reads the code of the element passed in, runs
 * usp_TiskRoz for it with nine named result tables, and passes the set through pridejFirmu.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;
    using AspeSdilene;
    using System;
    using System.Data;
    using AspeShared.Dodatky;


    /// <summary>
    /// Tiskový objekt pro CENÍKA ALFA.
    /// </summary>
    internal class ses023S : JednoduchaTrida, ITisk
    {
        #region ITisk Members
        /// <summary>
        /// A null param array, or a param[0] that is not an IPrvek, raises CHYBA_482.
        /// </summary>
        public DataSet GenerujData(params Object[] param)
        {
            if (param != null)
            {
                IPrvek obj = param[0] as IPrvek;
                if (obj != null)
                {
                    // Only the first row of the element's properties is read, and its kod becomes
                    // the first procedure argument.
                    int k_predch = (int)obj.VratVlastnosti(new string[] { "kod" }).Tables[0].Rows[0]["kod"];
                    DataSet ds_data;
                    object[] oDataProcedura = new object[] { k_predch, 5, null, null };
                    string sProcedura = "usp_TiskRoz";
                    // These names are handed to VratDataSet for the tables it fills from
                    // usp_TiskRoz.
                    string[] TableNames = new string[] { 
                        "zakazka", 
                        "varianta",
                        "objekt",
                        "rozpocet",
                        "stavebni_dil",
                        "polozky",
                        "socuty",
                        "pol_subd",
                        "dodavatel" };

                    ds_data = VratDataSet(sProcedura, oDataProcedura, TableNames);
                    ds_data = pridejFirmu(ds_data);
                    return ds_data;
                }
                else
                    throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
            }
            else
                throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
        }
        #endregion
    }
}
