/*
 * Builds the dataset for invoice printouts from a tree element in param[0], choosing one of three
 * stored procedures by the report id in param[2]. Id 10 asks for a discount recapitulation of the
 * enclosing variant. Id 1 asks for the variant's invoices within a range given by param[3] to
 * param[5]. Any other id prints the element's invoice through usp_Fakturace and then refills its
 * supplier table from the contract. Each branch returns null when its Faktura table has no rows
 * and passes a non-empty result through pridejFirmu. A null param or a param[0] that is not an
 * IPrvek raises the parameter error.
 */
using AspeServer.Interface;
using AspeSdilene;
using System.Data;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    class ses055S:JednoduchaTrida,ITisk
    {
        #region ITisk Members

        /// <summary>
        /// Vygeneruje data.
        /// v konstruktoru je uveden identifikátor protokolu.
        /// ses55D_Faktura
        /// </summary>
        /// <param name="param">paramerty jsou následující:rstrom</param>
        /// <returns></returns>
        public System.Data.DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                // The report id is read before param[0] is checked, so param needs at least three
                // entries in every mode.
                int reportId = (int)param[2];
                if (param[0] is IPrvek)
                {
                    // Report 10 is keyed by the enclosing variant's KodVety alone, so the
                    // element's own kod is not read.
                    if (reportId == 10)
                    {
                        object[] param2 = new object[1];
                        IPrvek rstrom = (IPrvek)param[0];
                        // Climbs to the enclosing variant; the procedures work per variant.
                        while (rstrom.TypPrvku != TYP_UZLU.VARIANTA)
                        {
                            rstrom = rstrom.Parent;
                        }
                        param2[0] = ((IVarianta)rstrom).KodVety;
                        string spName = "usp_ReakpitulaceFASeSlevou";
                        string[] tables = new string[] { "Faktura","Zakazka" };
                        DataSet ds2 = VratDataSet(spName, param2, tables);
                        // An empty Faktura table means there is nothing to print, so null is
                        // returned before company data is added.
                        if (ds2.Tables["Faktura"].Rows.Count == 0)
                            return null;
                        ds2 = pridejFirmu(ds2);
                        return ds2;
                    }
                    else if (reportId == 1)
                    {
                        DataSet ds1 = ((IPrvek)param[0]).VratVlastnosti(new string[] { "kod" });
                        int kod = (int)ds1.Tables[0].Rows[0]["kod"];
                        object[] param1 = new object[5];
                        IPrvek rstrom = (IPrvek)param[0];
                        while (rstrom.TypPrvku != TYP_UZLU.VARIANTA)
                        {
                            rstrom = rstrom.Parent;
                        }
                        // The range-based invoice list is also keyed by the enclosing variant,
                        // whatever element was selected.
                        param1[0] = ((IVarianta)rstrom).KodVety;
                        param1[1] = param[3];//rozsah od
                        param1[2] = param[4];//rozsah do
                        param1[3] = param[5];//0=datdokl;1=datsplat
                        // Only four of the five argument slots are filled, so the procedure
                        // receives a null fifth argument.
                        string spName = "usp_FakturaceVELNEVIO";
                        // Only the first four result tables are named here; the other five entries
                        // are null, so this array gives them no name.
                        string[] tables = new string[9] { "Faktura", "Dodatky", "Zakazka", "Varianta", null, null, null, null, null };
                        ds1 = VratDataSet(spName, param1, tables);
                        // Rows are read before the null check, so a null dataset throws here
                        // rather than being skipped.
                        if (ds1.Tables["Faktura"].Rows.Count == 0)
                            return null;
                        if (ds1 != null)
                            ds1 = pridejFirmu(ds1);
                        ds1.AcceptChanges();
                        return ds1;
                    }
                    else
                    {
                        DataSet ds = ((IPrvek)param[0]).VratVlastnosti(new string[] { "kod" });
                        int kod = (int)ds.Tables[0].Rows[0]["kod"];
                        object[] param2 = new object[5];
                        param2[1] = 0;
                        IPrvek prvek = (IPrvek)param[0];
                        // For a variant node, the kod of the first invoice found for that variant
                        // replaces the node kod, and the second argument asks for the best
                        // invoice. A variant without invoices prints nothing.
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
                        // param[1] goes unchanged into the fourth procedure argument.
                        param2[3] = param[1];
                        // The optional seventh parameter fills the fifth procedure argument;
                        // param2[2] is never set.
                        if (param.Length > 6)
                            param2[4] = (bool)param[6];
                        string spName = "usp_Fakturace";
                        string[] tables = new string[] { "Objednatel","Investor","Dodavatel", "Zakazka", "Varianta", "Faktura", "FPolozky", "FSubdodavky", "Objekty" };
                        ds = VratDataSet(spName, param2, tables);
                        if (ds.Tables["Faktura"].Rows.Count == 0)
                            return null;
                        if (ds != null)
                        {
                            ds = pridejFirmu(ds);
                        }
                        IPrvek p = prvek;
                        // The supplier rows from the procedure are discarded and replaced by the
                        // contract's supplier read below.
                        ds.Tables["Dodavatel"].Rows.Clear();
                        // The climb stops at the variant, and its parent is then cast to IZakazka,
                        // so the variant must sit directly under a contract or the cast throws.
                        while (p.TypPrvku != TYP_UZLU.VARIANTA)
                        {
                            p = p.Parent;
                        }
                        // Reads the contract's k_dodavatel partner together with its default bank
                        // account and bank, filtered by the contract's KodVety.
                        string sql2 = string.Concat("SELECT\tdistinct pa.kod,pa.znacka,pa.nazev,pa.ico,pa.dic,pa.k_zastupce," +
                            "\tpa.ulice,pa.mesto,pa.psc,obu.znacka,ba.kod_banky\tas kod_banky,ba.znacka\t\tas znacka_banky,ba.nazev\t\tas nazev_banky,\tpa.registr1     as registr1,pa.registr2     as registr2" +
                            "\tFROM\tc_partneri pa\tINNER JOIN\tr_zakazky f\tON ( pa.kod = f.k_dodavatel )" +
                            "LEFT JOIN\tc_bu obu\tON ( obu.kod = pa.def_k_bank_ucet )" +
                            "\tLEFT JOIN\tc_banky ba\tON ( ba.kod  = obu.k_banka )\tWHERE\tf.kod = ",
                            ((IZakazka)p.Parent).KodVety);
                        DataSet demo = ((IZakazka)p.Parent).ProvedPrikazVracejiciData(sql2);
                        // Only the first supplier row is imported, and only if the query found
                        // one; otherwise the cleared Dodavatel table stays empty. ImportRow copies
                        // values into columns with matching names.
                        if (demo != null && demo.Tables.Count > 0 && demo.Tables[0].Rows.Count > 0)
                            ds.Tables["Dodavatel"].ImportRow(demo.Tables[0].Rows[0]);
                        // Marks the imported supplier row as unchanged, so the returned dataset
                        // carries no pending changes.
                        ds.AcceptChanges();
                        return ds;
                    }
                }
                else
                    throw new AspeException(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK));
            }
            else
                throw new AspeException(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_PARAM_GENEROVANI_DAT_PRO_TISK));
        }
        #endregion
    }
}
