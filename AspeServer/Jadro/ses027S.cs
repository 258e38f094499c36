/*
 * Returns the print data for a summary of construction objects. The code of the element passed in
 * and param[1] are handed to usp_TiskRoz, and the returned tables are named from a list chosen by
 * param[1]. The resulting set goes through pridejFirmu before it is returned.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;
    using AspeSdilene;
    using System;
    using System.Data;
    using AspeShared.Dodatky;

    /// <summary>
    /// Tiskový objekt pro SOUHRN STAVEBNÍCH OBJEKTŮ
    /// </summary>
    internal class ses027S : JednoduchaTrida, ITisk
    {

        #region ITisk Members

        public DataSet GenerujData(params Object[] param)
        {
            if (param != null)
            {
                IPrvek obj = param[0] as IPrvek;
                if (obj != null)
                {
                    DataSet ds_data;
                    DataSet ds_param_objekt = obj.VratVlastnosti(new string[] { "kod" });
                    int kod = (int)ds_param_objekt.Tables[0].Rows[0]["kod"];

                    // The arguments are the element's kod, param[1] cast to int, two nulls, 1 and
                    // 0; a non-int param[1] throws on the cast.
                    object[] oDataProcedura = new object[] { kod, (int)param[1], null, null, 1, 0 };
                    string sProcedura = "usp_TiskRoz";

                    string[] TableNames;
                    // When param[1] is 0, nine names are given, including Dodatky and
                    // PolozkyDodatku, with Soucty ninth. Otherwise Soucty comes seventh and the
                    // last two entries are null.
                    if ((int)param[1] == 0)
                        TableNames = new string[] 
                            { 
                                "Zakazka", 
                                "Varianta",
                                "Objekty",
                                "KryciListy",
                                "StavebniDily",
                                "Polozky",
                                "Dodatky",
                                "PolozkyDodatku",
                                "Soucty"
                            };
                    else
                        TableNames = new string[] 
                            { 
                                "Zakazka", 
                                "Varianta",
                                "Objekty",
                                "KryciListy",
                                "StavebniDily",
                                "Polozky",
                                "Soucty",
                                null,
                                null
                            };
                    // A null param array or a non-IPrvek element never reaches this point, because
                    // both cases raise CHYBA_482.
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
