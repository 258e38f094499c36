/*
 * Builds the data for printing an invoice document for the tree element in param[0], whose kod is
 * read first. param[1] selects the procedure: 5 gives the tax document with eleven named tables, 3
 * gives the advance invoice with eight, and any other value gives the SELDARO invoice listing. On
 * that last path, a variant is first mapped to the first f_faktury row that references it. The
 * returned Zakazka table then gains two VAT columns, filled from the matching Faktura row and its
 * investor partner. A null param, or a first element that is not IPrvek, raises AspeException.
 */
using System;
using AspeServer.Interface;
using AspeSdilene;
using System.Data;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// třída tisk SoD, ZoD a ZL
    /// </summary>
    class ses053S:JednoduchaTrida,ITisk
    {
        #region ITisk Members

        /// <summary>
        /// metoda GenerujData pro třídu
        /// predava se:
        /// rstrom
        /// kod reportu=identifikator reportu
        /// kod modelu faktury
        /// id parthnera
        /// id objednatele
        /// int zobrazovatVoditko
        /// bool detailne
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public System.Data.DataSet GenerujData(object[] param)
        {
            if (param != null && param[0] is IPrvek)
            {
                IPrvek prvek = (IPrvek)param[0];
                DataSet ds = prvek.VratVlastnosti(new string[] { "kod" });
                int kod = (int)ds.Tables[0].Rows[0]["kod"];
                object[] param2 = new object[5];
                // Slot 1 is the flag for the SELDARO procedure: 0 by default, and 1 only when a
                // variant was mapped to its invoice. Slots 2 to 4 stay null on that path.
                param2[1] = 0;
                string spName = "usp__SES_Fakturace_SELDARO";
                string[] tables;
                if ((int)param[1] == 5)
                {
                    param2 = new object[5];
                    spName = "usp__SES_FA_DanovyDoklad";
                    int iZolba = (int)param[3];
                    int iFAVystOd = (int)param[2];
                    // The guide flag sent to the procedure is the inverse of param[5]. param[2]
                    // and param[3] are cast to int, so both must be boxed Int32 here.
                    bool zobrazovatVoditko = !(bool)param[5];
                    bool detailne = (bool)param[6];
                    param2[0] = kod;
                    param2[1] = iZolba;
                    param2[2] = iFAVystOd;
                    param2[3] = zobrazovatVoditko;
                    param2[4] = detailne;

                    tables = new string[] {"VARIANTA","FA_objednatel","FA_dodavatel","FA_zhotovitel","FA_zahlavi","INVESTOR","ZAKAZKA","Faktura" ,"SOUCET_VSECH","SOUCET_PodleZvoleneho", "Zaloha"};
                    ds = VratDataSet(spName, param2, tables);
                    if (ds != null)
                        ds = pridejFirmu(ds);
                    return ds;
                }
                else if ((int)param[1] == 3)
                {
                    param2 = new object[4];
                    spName = "usp__SES_FA_Zalohova";
                    int iZolba = (int)param[3];
                    int iFAVystOd = (int)param[2];
                    // Takes the same inputs as option 5 without the detail flag, so param[6] is
                    // not needed here.
                    bool zobrazovatVoditko = !(bool)param[5];
                    param2[0] = kod;
                    param2[1] = iZolba;
                    param2[2] = iFAVystOd;
                    param2[3] = zobrazovatVoditko;
                    tables = new string[] {"VARIANTA","FA_objednatel","FA_dodavatel","FA_zhotovitel","FA_zahlavi","INVESTOR","ZAKAZKA","Faktura"};
                    ds = VratDataSet(spName, param2, tables);
                    if (ds != null)
                        ds = pridejFirmu(ds);
                    return ds;
                }
                else  if (prvek.TypPrvku == TYP_UZLU.VARIANTA)
                {
                    // For a variant, kod is replaced by the code of the first invoice the query
                    // returns. With no invoice, the method returns null before calling the
                    // procedure.
                    string sql = "select kod from f_faktury where k_varianta= " + kod.ToString();
                    ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        kod = (int)ds.Tables[0].Rows[0]["kod"];
                        param2[1] = 1;//vracet nejlepsi FAkturu
                    }
                    else
                        return null;
                }
                param2[0] = kod;
                tables = new string[] { "Objednatel","Investor", "Dodavatel", "Zakazka", "Varianta","Faktura","FPolozky", "FSubdodavky", "Objekty"};//zmena v 277;

                ds = VratDataSet(spName, param2, tables);
                if (ds != null)
                {
                    ds = pridejFirmu(ds);
                     // kod is the invoice code at this point, so this selects the printed invoice
                     // row; its prenes_DPH value is copied into the first Zakazka row.
                     System.Data.DataRow[] rid = ds.Tables["Faktura"].Select("kod=" + kod);
                    ds.Tables["Zakazka"].Columns.Add("prenes_DPH",typeof(byte));
                    ds.Tables["Zakazka"].Columns.Add("prohlaseni_DPH",typeof(string));
                    ds.Tables["Zakazka"].Rows[0]["prenes_DPH"] = rid[0]["prenes_DPH"];
                    // The declaration text is fetched only when k_investor holds an int, so a
                    // DBNull investor leaves prohlaseni_DPH empty; the fetched value is trimmed
                    // before it is stored.
                    if(rid[0]["k_investor"] is int)
                    {
                        #region Doplněna podpora pro zobrazeni technologie PRENESI DANEHO DSPH. Nějak se to lepe nedalo otestovat. Od tady
                        ds.Tables["Zakazka"].Rows[0]["prohlaseni_DPH"] = ((modulAspeSpravce.AspeTabulky.VratHodnotu("prohlaseni_DPH", "c_partneri", "kod=" + rid[0]["k_investor"]))).ToString().Trim();
                        #endregion Do tady
                    }
                }
                // AcceptChanges marks the added column values as unchanged before the data set
                // leaves the method.
                ds.AcceptChanges();
                return ds;
            }
            else
                throw new AspeException(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK));
        }
        #endregion
    }
}
