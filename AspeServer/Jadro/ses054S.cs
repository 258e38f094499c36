/*
 * Builds invoice print data for the tree element in param[0] through usp_Fakturace. For a
 * five-element param whose param[1] is the int 5, it instead builds a subcontractor listing over a
 * month range through usp_SubdodavateleZPolozekRozpoctu. A variant is first mapped to the first
 * f_faktury row for it, with flag 1 set, and a variant without invoices returns null. After the
 * invoice procedure, the code walks up to the owning ZAKAZKA node. When that node has an int
 * k_provadi, the executing unit's company and bank details are merged in as a Provadi table.
 */
using System;
using AspeServer.Interface;
using AspeSdilene;
using System.Data;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// tisk faktury podle PS - jen D
    /// </summary>
    class ses054S:JednoduchaTrida,ITisk
    {
        #region ITisk Members

        /// <summary>
        /// Vygeneruje data.
        /// v konstruktoru je uveden identifikátor protokolu.
        /// ses53D_Faktura
        /// </summary>
        /// <param name="param">paramerty jsou následující:rstrom</param>
        /// <returns></returns>
        public System.Data.DataSet GenerujData(object[] param)
        {
            if (param != null && param[0] is IPrvek)
            {
                IPrvek prvek = (IPrvek)param[0];
                DataSet ds = prvek.VratVlastnosti(new string[] { "kod" });
                int kod = (int)ds.Tables[0].Rows[0]["kod"];
                object[] param2 = new object[5];
                // Slot 1 is 0 unless a variant was mapped to its invoice below; slots 2 and 3 are
                // not set and stay null for usp_Fakturace.
                param2[1] = 0;
                if (prvek.TypPrvku == TYP_UZLU.VARIANTA)
                {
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
                string spName = "usp_Fakturace";
                string[] tables;
                if (param != null && param.Length == 5)
                    if (param[1] is int)
                    {
                        // With five elements and an int in param[1], param[2] and param[3] must be
                        // DateTime and param[4] an int even when param[1] is not 5, because they
                        // are cast before that test.
                        DateTime datumOd = (DateTime)param[2];
                        DateTime datumDo = (DateTime)param[3];
                        int iParametr = (int)param[4];
                        if ((int)param[1] == 5)
                        {
                            param2 = new object[6];
                            spName = "usp_SubdodavateleZPolozekRozpoctu";
                            // The range is sent as separate month and year numbers and the days
                            // are dropped, so any start in March and end in June of the same year
                            // produce the same call. The element must be a variant here, and its
                            // KodRStrom is used, not the invoice code.
                            param2[0] = ((IVarianta)prvek).KodRStrom;
                            param2[1] = datumOd.Month;
                            param2[2] = datumOd.Year;
                            param2[3] = datumDo.Month;
                            param2[4] = datumDo.Year;
                            param2[5] = iParametr;
                            tables = new string[] {"FSubdodavky", "Zakazka"};
                            ds = VratDataSet(spName, param2, tables);
                            if (ds != null)
                                ds = pridejFirmu(ds);
                            ds.AcceptChanges();
                            return ds;
                        }
                    }

                tables = new string[] { "Objednatel", "Investor","Dodavatel", "Zakazka", "Varianta", "Faktura", "FPolozky", "FSubdodavky", "Objekty" };
                // A sixth element, when present, must be a bool and fills slot 4; otherwise slot 4
                // stays null.
                if (param.Length > 5)
                    param2[4] = (bool)param[5];
                ds = VratDataSet(spName, param2, tables);
                if (ds != null)
                {
                    ds = pridejFirmu(ds);
                    IPrvek p = prvek;

                    // Climbs Parent links until it reaches the ZAKAZKA node, so the element must
                    // have such an ancestor.
                    while (p.TypPrvku != TYP_UZLU.ZAKAZKA)
                    {
                        p = p.Parent;
                    }

                    IZakazka z = (IZakazka)p;
                    object provadiObj = z.VratVlastnost("k_provadi");
                    if (provadiObj is int)
                    {
                        // The query joins the contract to its executing unit, that unit's default
                        // bank account and the bank, filtered by the k_provadi value.
                        string sql = "select\t\tdistinct \tr_zakazky.kod, r_zakazky.znacka, r_zakazky.nazev, c_utvary.nazev as naz_provadi, c_utvary.ico as ico_provadi, c_utvary.dic as dic_provadi, c_utvary.icdph as icdph,c_utvary.ulice as ulice_provadi, c_utvary.mesto as mesto_provadi, c_utvary.psc as psc_provadi, \tc_bu.znacka as ucet_provadi, c_bu.nazev as nazev_uctu_provadi, c_banky.znacka as kod_banky_provadi, c_banky.nazev as nazev_banky_provadi, c_utvary.registr1 as registr1, c_utvary.registr2 as registr2 from\tr_zakazky\tinner join  r_zakazky_var   on ( r_zakazky_var.k_zakazka = r_zakazky.kod ) \tleft join   c_utvary        on ( c_utvary.kod = r_zakazky.k_provadi )  left join   c_bu            on ( c_bu.kod = c_utvary.k_def_bank_ucet )  left join   c_banky         on ( c_banky.kod = c_bu.k_banka ) where\tr_zakazky.k_provadi=" + provadiObj.ToString();
                        ds.Merge(z.ProvedPrikazVracejiciData(sql));
                        // Merge brings the query result in under the name Table. It is renamed
                        // Provadi only when it has rows, so an empty result stays as Table.
                        if (ds.Tables["Table"].Rows.Count > 0)
                            ds.Tables["Table"].TableName = "Provadi";
                    }
                }
                ds.AcceptChanges();
                return ds;
            }
            else
                throw new AspeException(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK));
        }
        #endregion
    }
}
