/*
 * Copies the ZP rows (table z_zjist_prot) listed by the caller into a target r_strom node and
 * variant, recreating their z_polozky rows and the z_polozky_subd rows under each one, and returns
 * the localized messages written along the way. KOpirovaniZP takes one of two paths for each
 * source row, depending on whether a dodatek is carried over. It inserts the new header through
 * AspeTabulky.ZalozNovouVetu and maps each source item to a target item through dsPrirazeni and
 * the PolozkyZP and PolozkyIn tables of dsPolozkyKlice, matching on klic. It then runs a stored
 * procedure that recalculates pozastavka and zadrzne for the new header. The other methods read,
 * clear and insert a user's object rows in g_uziv_filtr_objekty for cis_modul 3, and sum cena_DPH
 * of f_faktury_fin_zdroje for one k_faktura. ZapisPravaObjektu only inserts, so rows written
 * earlier stay unless SmazDataPravaUzivatele runs first.
 */
namespace AspeServer.Jadro 
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	using System.Runtime.Remoting;


	
	using AspeServer.Interface;

	using AspeSdilene;
	using AspeShared;
    using Aldemex.Dms.Shared;
	
	/// <summary>
	/// Popis implementace tridy Realizace.
	/// </summary>
	public partial class modulRealizace : Modul, ImodulRealizace
	{
        /// <summary>
        /// daly se listy odkud -kam, vytvari se nove zp a v pripade potreby se opocitavaji zp aktualniho planu
        /// </summary>
        public ArrayList KOpirovaniZP(DataSet dsPrirazeni, DataSet dsPolozkyKlice, DataTable ZPKOpirovani, Hashtable OstParam)
        {
            // OstParam values go through Convert, so a missing key reads as false or 0. With
            // dodatky false, every source row takes the plain copy path further down, and no
            // dodatek lookup is done.
            bool dodatky = Convert.ToBoolean(OstParam["cerpani_akt_dod"]);

            int kodRstromOdkud = Convert.ToInt32(OstParam["odkudRStrom"]);
            // kodRstromKam is the kod of the target r_strom row. It is used both to find k_rs and
            // as the usp_VratDodatky parameter that lists the dodatky available in the target.
            int kodRstromKam = Convert.ToInt32(OstParam["kamRStrom"]);
            // Every new header gets this variant. The item sub-row query also filters c_kv_pkv by
            // the k_kv of this r_zakazky_var row.
            int variantaKam = Convert.ToInt32(OstParam["k_varianta_kam"]);
            // The new znacka is used only when exactly one row is being copied. When several rows
            // are copied, each copy keeps the znacka of its source header.
            string kopirovaniNoveZpZnacka = Convert.ToString(OstParam["NovaZnackaZP"]);

            // cerpaniZapocitatelne decides whether a new header keeps the source zapocitatelne
            // flag or is forced to true. Items are skipped for a flag mismatch only when both
            // cerpaniZapocitatelne and Zapocitatelne are true.
            bool cerpaniZapocitatelne = Convert.ToBoolean(OstParam["Cerp_ZApocitatelne_kam"]);
            bool Zapocitatelne = Convert.ToBoolean(OstParam["Cerp_Zapocitatelne_ZP"]);
            int variantaOdkud = Convert.ToInt32(OstParam["k_varianta_odkud"]);
            // A dodavatel value from the caller overrides k_dodavatel of the new headers. Each
            // branch tests it differently, as noted at the assignments.
            int dodavatel = Convert.ToInt32(OstParam["dodavatel"]);
            // This list is the return value. It holds messages in the order the steps happen, and
            // each row that gets copied ends with a separator message.
            ArrayList LogKopirovaniZP = new ArrayList();

            // k_rs is the k_vety of the target r_strom row. It becomes k_etapa of every header
            // created by this call.
            int k_rs = Convert.ToInt32(modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_vety from r_strom where kod = " + kodRstromKam));
            
            // Single-copy mode changes only which znacka is written and shown in messages.
            // Example: with one selected row and NovaZnackaZP "X", the copy is named "X". With two
            // selected rows, both copies keep their own names.
            bool jednotlivaKopiraceZp = false;
            if (ZPKOpirovani.Rows.Count == 1) jednotlivaKopiraceZp = true;

            // Holds the kod of the header inserted in the current iteration. Items, their sub rows
            // and the closing procedure call are all linked through it.
            int novy_zp_s_dodatkem = -1;

            // Each row of ZPKOpirovani must have a "kod" column holding the z_zjist_prot key, plus
            // a "k_etapa" column that the plain branch reads.
            foreach (DataRow dr in ZPKOpirovani.Rows)
            {
                // Loads the source header and, through the left join, the znacka of its dodatek as
                // zn_dod. zn_dod is null when the header has no dodatek. If the kod has no row,
                // Rows[0] throws and the loop stops.
                DataSet dsZPOd = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select z.*, d.znacka as zn_dod from z_zjist_prot z left join r_dodatky d on z.k_dodatek=d.kod where z.kod =  " + dr["kod"]);
                dsZPOd.Tables[0].TableName = "z_zjist_prot";

                // VytvorDefaultniVetu returns a data set with one row of default values. The
                // branches below fill that row and then insert it, so any column not assigned
                // keeps its default.
                DataSet dsZPNew = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_zjist_prot");

                // The "is int" test fails for DBNull. A source header without k_dodatek therefore
                // takes the plain branch even when dodatky is on.
                if (dodatky && dsZPOd.Tables[0].Rows[0]["k_dodatek"] is int)
                {
                    // zjistim prirazeni znacky
                    SqlParameter[] arPars = modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDodatky");
                    // The procedure's second result table (Tables[1]) lists the dodatky of the
                    // target node. It is searched for one whose znacka equals the source dodatek's
                    // znacka.
                    arPars[0].Value = kodRstromKam;

                    DataSet dsDodatky = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDodatky", arPars);
                    DataRow[] drDod = dsDodatky.Tables[1].Select("znacka ='" + dsZPOd.Tables[0].Rows[0]["zn_dod"] + "'");

                    // If the target has no dodatek with that znacka, the row is reported with
                    // strKOpirovaniZPH11 and skipped by the continue further down. No header is
                    // created and the pozastavka procedure does not run.
                    if (drDod.Length > 0)
                    {
                        // The matched dodatek's k_objektu must appear as kod_IN in an assignment
                        // row with d_U = 1. Otherwise the row is reported and skipped without
                        // creating anything.
                        if (dsPrirazeni.Tables[0].Select("kod_IN=" + drDod[0]["k_objektu"] + " and d_U = 1").Length > 0)
                        {
                            // nactu si polozky ZP s invest. cinnosti
                            string sqlDodPol = "select k_polozka, isnull(zapocitatelne,1) as zapocitatelne  from r_polozky_dod where k_dodatek = " + drDod[0]["kod"];
                            // dsDodPol lists the items attached to the matched target dodatek,
                            // with a null zapocitatelne read as 1. It restricts which items may be
                            // copied and is used again for the flag check.
                            DataSet dsDodPol = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlDodPol);

                            ArrayList arDodPolZpKody = new ArrayList();
                            // arDodPolZpKody collects the distinct k_polozka values. The (int)
                            // cast requires every k_polozka to be a non-null int.
                            foreach (DataRow drDodPol in dsDodPol.Tables[0].Rows)
                            {
                                if (!arDodPolZpKody.Contains((int)drDodPol["k_polozka"])) arDodPolZpKody.Add((int)drDodPol["k_polozka"]);
                            }

                            DataRow drInvestCZPNew = dsZPNew.Tables[0].Rows[0];
                            DataRow drInvestCZP = dsZPOd.Tables[0].Rows[0];

                            if (jednotlivaKopiraceZp)
                            {
                                drInvestCZPNew["znacka"] = kopirovaniNoveZpZnacka;
                            }
                            else
                            {
                                drInvestCZPNew["znacka"] = drInvestCZP["znacka"];
                            }
                            // Header columns are copied one by one from the source. Any column not
                            // listed keeps the default from VytvorDefaultniVetu.
                            drInvestCZPNew["vystaveni"] = drInvestCZP["vystaveni"];
                            drInvestCZPNew["k_investor"] = drInvestCZP["k_investor"];
                            drInvestCZPNew["mesic"] = drInvestCZP["mesic"];
                            drInvestCZPNew["rok"] = drInvestCZP["rok"];
                            // Only a positive dodavatel overrides the supplier here; 0 or a
                            // negative value keeps the source's k_dodavatel.
                            if (dodavatel > 0) drInvestCZPNew["k_dodavatel"] = dodavatel;
                            else drInvestCZPNew["k_dodavatel"] = drInvestCZP["k_dodavatel"];
                            drInvestCZPNew["k_provadi"] = drInvestCZP["k_provadi"];
                            drInvestCZPNew["okres"] = drInvestCZP["okres"];
                            drInvestCZPNew["smlouva"] = drInvestCZP["smlouva"];
                            drInvestCZPNew["valorizace_p"] = drInvestCZP["valorizace_p"];
                            drInvestCZPNew["pozastavka_p"] = drInvestCZP["pozastavka_p"];
                            drInvestCZPNew["zadrzne_p"] = drInvestCZP["zadrzne_p"];
                            drInvestCZPNew["smlouva_objednatel"] = drInvestCZP["smlouva_objednatel"];
                            drInvestCZPNew["za_zhotovitele"] = drInvestCZP["za_zhotovitele"];
                            drInvestCZPNew["za_objednatele"] = drInvestCZP["za_objednatele"];
                            drInvestCZPNew["k_dodatek"] = drInvestCZP["k_dodatek"];
                            drInvestCZPNew["za_zhot_f"] = drInvestCZP["za_zhot_f"];
                            drInvestCZPNew["za_obje_f"] = drInvestCZP["za_obje_f"];
                            drInvestCZPNew["za_zhotov2"] = drInvestCZP["za_zhotov2"];
                            drInvestCZPNew["za_objedn2"] = drInvestCZP["za_objedn2"];
                            drInvestCZPNew["za_zhot_f2"] = drInvestCZP["za_zhot_f2"];
                            drInvestCZPNew["za_obje_f2"] = drInvestCZP["za_obje_f2"];
                            drInvestCZPNew["kde"] = drInvestCZP["kde"];
                            drInvestCZPNew["ing_popis_f"] = drInvestCZP["ing_popis_f"];
                            drInvestCZPNew["k_ing_st"] = drInvestCZP["k_ing_st"];
                            drInvestCZPNew["zadrzne"] = drInvestCZP["zadrzne"];
                            drInvestCZPNew["pozastavka"] = drInvestCZP["pozastavka"];
                            drInvestCZPNew["ing_stavby"] = drInvestCZP["ing_stavby"];
                            drInvestCZPNew["ing_funkce"] = drInvestCZP["ing_funkce"];
                            drInvestCZPNew["misto_stavby"] = drInvestCZP["misto_stavby"];
                            drInvestCZPNew["typ_pozastavka"] = drInvestCZP["typ_pozastavka"];
                            drInvestCZPNew["teldarel_schvaleno"] = drInvestCZP["teldarel_schvaleno"];
                            drInvestCZPNew["datum_schvaleno"] = drInvestCZP["datum_schvaleno"];
                            drInvestCZPNew["datum_neschvaleno"] = drInvestCZP["datum_neschvaleno"];
                            drInvestCZPNew["komentar"] = drInvestCZP["komentar"];
                            drInvestCZPNew["prenes_DPH"] = drInvestCZP["prenes_DPH"];
                            drInvestCZPNew["typ_pozastavka"] = drInvestCZP["typ_pozastavka"];
                            drInvestCZPNew["storno"] = drInvestCZP["storno"];
                            // A source row with no creditable flag is treated as creditable, and so is
                            // every new protocol when cerpaniZapocitatelne is off; otherwise the source
                            // protocol's flag is copied.
                            if (drInvestCZP["zapocitatelne"] == System.DBNull.Value || !cerpaniZapocitatelne)//chyba po doinstalaci pri passs 0 - dle dok. se zatim nepouziva false, v zp je true, proto radeji false predelam na true, takze veskere ostatni vazby todle vyresi
                            {
                                drInvestCZPNew["zapocitatelne"] = true;
                            }
                            else
                            {
                                drInvestCZPNew["zapocitatelne"] = drInvestCZP["zapocitatelne"];
                            }
                            drInvestCZPNew["rok_dan_obdobi"] = drInvestCZP["rok_dan_obdobi"];
                            drInvestCZPNew["mesic_dan_obdobi"] = drInvestCZP["mesic_dan_obdobi"];
                            // The target variant replaces the source one. varOk is set to 1
                            // whenever k_varianta then holds a value.
                            drInvestCZPNew["k_varianta"] = variantaKam;
                            if (drInvestCZPNew["k_varianta"] != System.DBNull.Value && drInvestCZPNew["k_varianta"] != null)
                            { drInvestCZPNew["varOk"] = 1; }
                            drInvestCZPNew["k_etapa"] = k_rs;
                            // Replaces the source k_dodatek copied above with the kod of the
                            // matching dodatek in the target tree, so the new header belongs to
                            // the target's dodatek.
                            drInvestCZPNew["k_dodatek"] = drDod[0]["kod"];

                            // ZalozNovouVetu inserts the row. Its first value is read as the kod
                            // of the new header, and the item rows below reference that kod.
                            novy_zp_s_dodatkem = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZPNew)[0][0];

                            // hlaska o vytvoreni nove "zp investicni cinnosti"
                            if (jednotlivaKopiraceZp)
                            {
                                LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH9") + " [" + kopirovaniNoveZpZnacka + "]");
                            }
                            else
                            {
                                LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH9") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]");
                            }

                            // kopiruji polozky bezny zp z invest. cinnosti
                            DataSet dsZPPolOd = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select z.* from z_polozky z where z.k_zjist_protokol = " + dr["kod"]);

                            // Each source item is mapped to a target item. Items that cannot be
                            // mapped or fail a filter are reported or passed over, and no item is
                            // ever copied unchanged.
                            foreach (DataRow drZPPolOd in dsZPPolOd.Tables[0].Rows)
                            {
                                // Finds the source item in PolozkyZP by kod. The [0] index throws
                                // if the item is missing there, which aborts the whole copy.
                                DataRow drZPCol = dsPolozkyKlice.Tables["PolozkyZP"].Select("kod=" + drZPPolOd["k_polozka"])[0];

                                // The item's parent (k_predch) must have an assignment row with
                                // d_U = 1. Only the first such row is used.
                                DataRow[] drPrirazeni = dsPrirazeni.Tables[0].Select("k_kod=" + drZPCol["k_predch"] + " and d_U=1");

                                // When no assignment exists, or kod_IN is null, the item is passed
                                // over without any message.
                                if (drPrirazeni.Length > 0 && drPrirazeni[0]["kod_IN"] is int)
                                {
                                    // The target item is the child of k_kod_IN with the same klic.
                                    // Example: a source item with klic '001' under parent 10, and
                                    // an assignment with k_kod = 10 and k_kod_IN = 55, looks up
                                    // the PolozkyIn row with k_predch = 55 and klic '001'.
                                    DataRow[] drPolInvCinnosti = dsPolozkyKlice.Tables["PolozkyIn"].Select("k_predch=" + drPrirazeni[0]["k_kod_IN"] + " and klic = '" + drZPCol["klic"] + "'");

                                    if (drPolInvCinnosti.Length > 0)
                                    {
                                        // In this branch the target item must also belong to the
                                        // dodatek's r_polozky_dod list. If it does not, the item
                                        // is reported with strKopirovaniZPH2 and not copied.
                                        if (!arDodPolZpKody.Contains((int)drPolInvCinnosti[0]["kod"]))
                                        {
                                            if (jednotlivaKopiraceZp)
                                            {
                                                LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drPolInvCinnosti[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + kopirovaniNoveZpZnacka + "]");
                                            }
                                            else
                                            {
                                                LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drPolInvCinnosti[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]");
                                            }
                                        }
                                        else
                                        {
                                            // When both flags are on, the item is copied only if
                                            // dsDodPol has a row for it whose zapocitatelne equals
                                            // the new header's flag. Example: a header flag of
                                            // true and a dodatek item row with false gives no
                                            // match, so the item is reported with
                                            // strKopirovaniZPH3 and skipped.
                                            if (cerpaniZapocitatelne && Zapocitatelne && dsDodPol.Tables[0].Select("k_polozka = " + drPolInvCinnosti[0]["kod"] + " and zapocitatelne = '" + drInvestCZPNew["zapocitatelne"] + "'").Length < 1)//vyreseno s chybou pri doinstalaci
                                            {
                                                if (jednotlivaKopiraceZp)
                                                {
                                                    LogKopirovaniZP.Add(StringResource.LoadStringCLI("strPolozka") + " [" + drPolInvCinnosti[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strImportZP8H1") + " [" + kopirovaniNoveZpZnacka + "]. " + StringResource.LoadStringCLI("strKopirovaniZPH3"));
                                                }
                                                else
                                                {
                                                    LogKopirovaniZP.Add(StringResource.LoadStringCLI("strPolozka") + " [" + drPolInvCinnosti[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strImportZP8H1") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]. " + StringResource.LoadStringCLI("strKopirovaniZPH3"));
                                                }

                                            }
                                            else
                                            {
                                                // The new item points at the new header and the
                                                // mapped target item. k_typ_pkv and k_dodavatel are
                                                // cleared, while mnozstvi, provedeno, typ_sazby and
                                                // vymera come from the source item.
                                                DataSet dsZPAdd = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky");
                                                dsZPAdd.Tables[0].Rows[0]["k_zjist_protokol"] = novy_zp_s_dodatkem;
                                                dsZPAdd.Tables[0].Rows[0]["k_polozka"] = drPolInvCinnosti[0]["kod"];
                                                dsZPAdd.Tables[0].Rows[0]["k_typ_pkv"] = System.DBNull.Value;
                                                dsZPAdd.Tables[0].Rows[0]["k_dodavatel"] = System.DBNull.Value;
                                                dsZPAdd.Tables[0].Rows[0]["mnozstvi"] = drZPPolOd["mnozstvi"];
                                                dsZPAdd.Tables[0].Rows[0]["provedeno"] = drZPPolOd["provedeno"];
                                                dsZPAdd.Tables[0].Rows[0]["typ_sazby"] = drZPPolOd["typ_sazby"];
                                                dsZPAdd.Tables[0].Rows[0]["vymera"] = drZPPolOd["vymera"];

                                                // polZP is the kod of the new item. The copied
                                                // z_polozky_subd rows below are attached to it.
                                                int polZP = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZPAdd)[0][0];

                                                if (jednotlivaKopiraceZp)
                                                {
                                                    LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH5") + " [" + drZPCol["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + kopirovaniNoveZpZnacka + "]");
                                                }
                                                else
                                                {
                                                    LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH5") + " [" + drZPCol["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]");
                                                }

                                                // The sub rows are read from the source item's kod,
                                                // not from the target item.
                                                DataSet dsZP_ZV = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select * from z_polozky_subd where k_z_polozka =" + drZPPolOd["kod"]);
                                                DataSet dsTY_KV = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select * from c_kv_typy");
                                                DataSet dsZRZ = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select * from c_partneri");
                                                DataSet dsKcTypyCov = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(@"select a.znacka as znacka,a.kod as kod from c_kv_typy a right join c_kv_pkv b on b.k_typ_pkv = a.kod where b.k_kv in (select k_kv from r_zakazky_var where kod = {0}) and (a.typ_pkv = 3 or a.typ_pkv = 4) and (b.typ_vypoctu = 0)", variantaKam)); //Kvalifikační tabulky, typy pkv (alebo), platné pro aktuálně nastavenou variantu
                                                // This message is added once for every item that is
                                                // copied, before its sub rows, even when the item
                                                // has no sub rows.
                                                LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZAH10"));

                                                // Each source sub row becomes one new row under
                                                // polZP. k_typ_pkv and k_dodavatel are taken only
                                                // when not null, otherwise the defaults stay.
                                                foreach (DataRow drZV in dsZP_ZV.Tables[0].Rows)
                                                {
                                                    DataSet dsZPSubDAdd = new DataSet();
                                                    dsZPSubDAdd = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky_subd");
                                                    dsZPSubDAdd.Tables[0].Rows[0]["k_z_polozka"] = polZP;
                                                    dsZPSubDAdd.Tables[0].Rows[0]["jc"] = drZV["jc"];
                                                    /* Celá smyčka si vytáhne záznam a od něj po jednom načítá hodnotu z daného políčka, proto tu není vidět na první pohled aktuální atribut*/
                                                    if (drZV["k_typ_pkv"] != System.DBNull.Value) { dsZPSubDAdd.Tables[0].Rows[0]["k_typ_pkv"] = drZV["k_typ_pkv"]; }
                                                    if (drZV["k_dodavatel"] != System.DBNull.Value) { dsZPSubDAdd.Tables[0].Rows[0]["k_dodavatel"] = drZV["k_dodavatel"]; }
                                                    dsZPSubDAdd.Tables[0].Rows[0]["mnozstvi"] = drZV["mnozstvi"];
                                                    dsZPSubDAdd.Tables[0].Rows[0]["provedeno"] = drZV["provedeno"];

                                                    // Sub rows are inserted one at a time. Their
                                                    // returned keys are not needed because nothing
                                                    // references them later in this method.
                                                    modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZPSubDAdd);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No target item carries the same klic under the assigned
                                        // parent. The message names the source item's znacka.
                                        if (jednotlivaKopiraceZp)
                                        {
                                            LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drZPCol["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + kopirovaniNoveZpZnacka + "]");
                                        }
                                        else
                                        {
                                            LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drZPCol["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (jednotlivaKopiraceZp)
                            {
                                // In single-copy mode the message names the requested new znacka.
                                // Otherwise, at the else below, it names the source dodatek's
                                // znacka (zn_dod).
                                LogKopirovaniZP.Add(StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKOpirovaniZPH11") + " [" + kopirovaniNoveZpZnacka + "]");
                            }
                            else
                            {
                                LogKopirovaniZP.Add(StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKOpirovaniZPH11") + " [" + dsZPOd.Tables[0].Rows[0]["zn_dod"].ToString().Trim() + "]");
                            }
                            // The continue skips the pozastavka procedure and the separator
                            // message, because no header was inserted for this row.
                            continue;
                        }
                    }
                    else
                    {
                        if (jednotlivaKopiraceZp)
                        {
                            LogKopirovaniZP.Add(StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKOpirovaniZPH11") + " [" + kopirovaniNoveZpZnacka + "]");
                        }
                        else
                        {
                            LogKopirovaniZP.Add(StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strKOpirovaniZPH11") + " [" + dsZPOd.Tables[0].Rows[0]["zn_dod"].ToString().Trim() + "]");
                        }
                        continue;
                    }

                }
                else
                {
                    // aktualni zp nema dodatek nebo se neprenasi dodatek
                    // vytvarim novy zp
                    DataRow drZPAdd = dsZPNew.Tables[0].Rows[0];
                    // Plain path: the header is copied and k_dodatek stays as in the source, with
                    // no lookup in the target's dodatky.
                    DataRow drZP = dsZPOd.Tables[0].Rows[0];

                    drZPAdd["k_etapa"] = dr["k_etapa"];

                    if (jednotlivaKopiraceZp)
                    {
                        drZPAdd["znacka"] = kopirovaniNoveZpZnacka;
                    }
                    else
                    {
                        drZPAdd["znacka"] = drZP["znacka"];
                    }
                    drZPAdd["vystaveni"] = drZP["vystaveni"];
                    drZPAdd["k_investor"] = drZP["k_investor"];
                    drZPAdd["k_varianta"] = variantaKam;
                    drZPAdd["mesic"] = drZP["mesic"];
                    drZPAdd["rok"] = drZP["rok"];
                    // Here only a negative dodavatel keeps the source supplier. Any other value, 0
                    // included, is written as k_dodavatel.
                    if (dodavatel < 0) drZPAdd["k_dodavatel"] = drZP["k_dodavatel"];
                    else drZPAdd["k_dodavatel"] = dodavatel;
                    drZPAdd["k_provadi"] = drZP["k_provadi"];
                    drZPAdd["okres"] = drZP["okres"];
                    drZPAdd["smlouva"] = drZP["smlouva"];
                    drZPAdd["valorizace_p"] = drZP["valorizace_p"];
                    drZPAdd["pozastavka_p"] = drZP["pozastavka_p"];
                    drZPAdd["zadrzne_p"] = drZP["zadrzne_p"];
                    drZPAdd["smlouva_objednatel"] = drZP["smlouva_objednatel"];
                    drZPAdd["za_zhotovitele"] = drZP["za_zhotovitele"];
                    drZPAdd["za_objednatele"] = drZP["za_objednatele"];
                    drZPAdd["k_dodatek"] = drZP["k_dodatek"];
                    drZPAdd["za_zhot_f"] = drZP["za_zhot_f"];
                    drZPAdd["za_obje_f"] = drZP["za_obje_f"];
                    drZPAdd["za_zhotov2"] = drZP["za_zhotov2"];
                    drZPAdd["za_objedn2"] = drZP["za_objedn2"];
                    drZPAdd["za_zhot_f2"] = drZP["za_zhot_f2"];
                    drZPAdd["za_obje_f2"] = drZP["za_obje_f2"];
                    drZPAdd["kde"] = drZP["kde"];
                    drZPAdd["ing_popis_f"] = drZP["ing_popis_f"];
                    drZPAdd["k_ing_st"] = drZP["k_ing_st"];
                    drZPAdd["zadrzne"] = drZP["zadrzne"];
                    drZPAdd["pozastavka"] = drZP["pozastavka"];
                    drZPAdd["ing_stavby"] = drZP["ing_stavby"];
                    drZPAdd["ing_funkce"] = drZP["ing_funkce"];
                    drZPAdd["misto_stavby"] = drZP["misto_stavby"];
                    drZPAdd["typ_pozastavka"] = drZP["typ_pozastavka"];
                    drZPAdd["teldarel_schvaleno"] = drZP["teldarel_schvaleno"];
                    drZPAdd["datum_schvaleno"] = drZP["datum_schvaleno"];
                    drZPAdd["datum_neschvaleno"] = drZP["datum_neschvaleno"];
                    drZPAdd["komentar"] = drZP["komentar"];
                    drZPAdd["prenes_DPH"] = drZP["prenes_DPH"];
                    drZPAdd["typ_pozastavka"] = drZP["typ_pozastavka"];
                    drZPAdd["storno"] = drZP["storno"];

                    // The condition reduces to !cerpaniZapocitatelne. Example: Zapocitatelne true
                    // with cerpaniZapocitatelne false gives true, while cerpaniZapocitatelne true
                    // copies the source flag, which may be null.
                    if ((Zapocitatelne && !cerpaniZapocitatelne) || (!Zapocitatelne && !cerpaniZapocitatelne))
                    {
                        drZPAdd["zapocitatelne"] = true;
                    }
                    else
                    {
                        drZPAdd["zapocitatelne"] = drZP["zapocitatelne"];
                    }
                    drZPAdd["rok_dan_obdobi"] = drZP["rok_dan_obdobi"];
                    drZPAdd["mesic_dan_obdobi"] = drZP["mesic_dan_obdobi"];
                    if (drZPAdd["k_varianta"] != System.DBNull.Value && drZPAdd["k_varianta"] != null)
                    { drZPAdd["varOk"] = 1; }
                    // k_etapa becomes the target node's k_vety, replacing the value taken from the
                    // selection row above.
                    drZPAdd["k_etapa"] = k_rs;

                    // The new header's kod is kept for the items and for the pozastavka procedure
                    // after the branch.
                    novy_zp_s_dodatkem = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZPNew)[0][0];

                    if (jednotlivaKopiraceZp)
                    {
                        LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH9") + " [" + kopirovaniNoveZpZnacka + "]");
                    }
                    else
                    {
                        LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH9") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]");
                    }

                    // ted polozky
                    // aktualni polozky
                    DataSet actPol = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select z.* from z_polozky z where z.k_zjist_protokol = " + dr["kod"]);

                    // The source items are mapped by the same assignment and klic lookup as in the
                    // dodatek path, but there is no r_polozky_dod list restricting the target
                    // items.
                    foreach (DataRow drActPol in actPol.Tables[0].Rows)
                    {
                        DataRow drZPCol = dsPolozkyKlice.Tables["PolozkyZP"].Select("kod=" + drActPol["k_polozka"])[0];
                        
                        DataRow[] drPrirazeni = dsPrirazeni.Tables[0].Select("k_kod=" + drZPCol["k_predch"] + " and d_U=1");
                        
                        if (drPrirazeni.Length > 0 && drPrirazeni[0]["kod_IN"] is int)
                        {
                            DataRow[] drPolInvCinnosti = dsPolozkyKlice.Tables["PolozkyIn"].Select("k_predch=" + drPrirazeni[0]["k_kod_IN"] + " and klic = '" + drZPCol["klic"] + "'");
                            
                            if (drPolInvCinnosti.Length > 0)
                            {
                                // With both flags on, an item is skipped when its target item's
                                // zapocitatelne differs from the new header's flag, where a null
                                // header flag counts as true. Example: header false and target
                                // item true are unequal, so the item is skipped. A null item flag
                                // makes Convert.ToBoolean throw.
                                if (cerpaniZapocitatelne && Zapocitatelne && Convert.ToBoolean(drPolInvCinnosti[0]["zapocitatelne"]) != (drZPAdd["zapocitatelne"] == System.DBNull.Value || Convert.ToBoolean(drZPAdd["zapocitatelne"])))
                                {
                                    if (jednotlivaKopiraceZp)
                                    {
                                        LogKopirovaniZP.Add(StringResource.LoadStringCLI("strPolozka") + " [" + drPolInvCinnosti[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strImportZP8H1") + " [" + kopirovaniNoveZpZnacka + "]. " + StringResource.LoadStringCLI("strKopirovaniZPH3"));
                                    }
                                    else
                                    {
                                        LogKopirovaniZP.Add(StringResource.LoadStringCLI("strPolozka") + " [" + drPolInvCinnosti[0]["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strImportZP8H1") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]. " + StringResource.LoadStringCLI("strKopirovaniZPH3"));
                                    }
                                }
                                else
                                {
                                    // The new item row is filled the same way as in the dodatek
                                    // path and is linked to the header just inserted.
                                    DataSet dsZPAdd = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky");
                                    dsZPAdd.Tables[0].Rows[0]["k_zjist_protokol"] = novy_zp_s_dodatkem;
                                    dsZPAdd.Tables[0].Rows[0]["k_polozka"] = drPolInvCinnosti[0]["kod"];
                                    dsZPAdd.Tables[0].Rows[0]["k_typ_pkv"] = System.DBNull.Value;
                                    dsZPAdd.Tables[0].Rows[0]["k_dodavatel"] = System.DBNull.Value;
                                    dsZPAdd.Tables[0].Rows[0]["mnozstvi"] = drActPol["mnozstvi"];
                                    dsZPAdd.Tables[0].Rows[0]["provedeno"] = drActPol["provedeno"];
                                    dsZPAdd.Tables[0].Rows[0]["typ_sazby"] = drActPol["typ_sazby"];
                                    dsZPAdd.Tables[0].Rows[0]["vymera"] = drActPol["vymera"];

                                    int polZP = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZPAdd)[0][0];

                                    if (jednotlivaKopiraceZp)
                                    {
                                        LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH5") + " [" + drZPCol["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + kopirovaniNoveZpZnacka + "]");
                                    }
                                    else
                                    {
                                        LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH5") + " [" + drZPCol["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]");
                                    }

                                    // Sub rows are read from the source item and attached to the
                                    // new item polZP below.
                                    DataSet polZP_KV = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select * from z_polozky_subd where k_z_polozka =" + drActPol["kod"]);

                                    DataSet dsTY_KV = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select * from c_kv_typy");
                                    DataSet dsZRZ = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select * from c_partneri");
                                    DataSet dsKcTypyCov = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(@"select a.znacka as znacka,a.kod as kod from c_kv_typy a right join c_kv_pkv b on b.k_typ_pkv = a.kod where b.k_kv in (select k_kv from r_zakazky_var where kod = {0}) and (a.typ_pkv = 3 or a.typ_pkv = 4) and (b.typ_vypoctu = 0)", variantaKam)); //Kvalifikační tabulky, typy pkv (alebo), platné pro aktuálně nastavenou variantu
                                    // This message is added once per copied item, before any sub
                                    // rows are copied.
                                    LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZAH10") + " ");

                                    foreach (DataRow drPLZPKV in polZP_KV.Tables[0].Rows)
                                    {
                                        DataSet dsZPSubDAdd = new DataSet();
                                        dsZPSubDAdd = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky_subd");
                                        dsZPSubDAdd.Tables[0].Rows[0]["k_z_polozka"] = polZP;
                                        dsZPSubDAdd.Tables[0].Rows[0]["jc"] = drPLZPKV["jc"];
                                        /* Celá smyčka si vytáhne záznam a od něj po jednom načítá hodnotu z daného políčka, proto tu není vidět na první pohled aktuální atribut*/
                                        if (drPLZPKV["k_typ_pkv"] != System.DBNull.Value) { dsZPSubDAdd.Tables[0].Rows[0]["k_typ_pkv"] = drPLZPKV["k_typ_pkv"]; }
                                        if (drPLZPKV["k_dodavatel"] != System.DBNull.Value) { dsZPSubDAdd.Tables[0].Rows[0]["k_dodavatel"] = drPLZPKV["k_dodavatel"]; }
                                        dsZPSubDAdd.Tables[0].Rows[0]["mnozstvi"] = drPLZPKV["mnozstvi"];
                                        dsZPSubDAdd.Tables[0].Rows[0]["provedeno"] = drPLZPKV["provedeno"];
                                        modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZPSubDAdd);
                                    }
                                }
                            }
                            else
                            {
                                // No target item matches the klic under the assigned parent, so
                                // this item is reported and not copied.
                                if (jednotlivaKopiraceZp)
                                {
                                    LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drZPCol["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + kopirovaniNoveZpZnacka + "]");
                                }
                                else
                                {
                                    LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH2") + " [" + drZPCol["znacka"].ToString().Trim() + "] " + StringResource.LoadStringCLI("strZP") + " [" + dsZPOd.Tables[0].Rows[0]["znacka"].ToString().Trim() + "]");
                                }
                            }
                        }
                    }
                }

                // aktualizace pozastavky a zadrzneho
                SqlParameter[] arParks = modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_AktualizujPozastavkuZadrzneV_ZP");
                // This is reached only after a header was inserted in the current iteration, so
                // the procedure always recalculates pozastavka and zadrzne for the new copy.
                arParks[0].Value = novy_zp_s_dodatkem;
                modulAspeSpravce.AspeTabulky.ProvedProceduru("dbo.usp_AktualizujPozastavkuZadrzneV_ZP", arParks);

                // The separator closes the messages of one copied row, so the caller can show the
                // rows' messages as separate blocks.
                LogKopirovaniZP.Add(StringResource.LoadStringCLI("strKopirovaniZPH12") + " ---------------------------------------------\n\n");
            }

            // The caller receives only messages. New keys are not returned and exist only in the
            // database.
            return LogKopirovaniZP;
        }
        /// <summary>
		/// Stara se o formulare pro noveho administratora modulu invest. cinnost.
		/// Vraci DataSet s vyplnenym stromem zp a jeho prav pro uzivatele kterehoz se definuji prava(kodAktUzivatele)
		/// </summary>
		public DataSet VratStromZPPravaObjektu(int kodVarStrom, int kodAktUzivatele)
		{
			DataSet ds = new DataSet();

			// The parameters are filled by position, following the order the procedure declares:
			// the tree node kod, then the user kod.
			SqlParameter [] arPars = modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratStromZPPrava");
			arPars[0].Value = kodVarStrom;
			arPars[1].Value = kodAktUzivatele;

			// The procedure's data set is returned as is. The local ds is not part of the result.
			return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratStromZPPrava", arPars);
		}

        /// <summary>
        /// Smaze vsechna existujici prava uzivatele k objektum.
        /// </summary>
        public void SmazDataPravaUzivatele(int kodVarStrom, int kodAktUzivatele)
        {
            // Deletes this user's cis_modul 3 rows whose k_etapa is among the k_vety returned by
            // uf_Nasledniky for kodVarStrom with argument 12. Rows of other users, other modules
            // and other nodes stay.
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete g_uziv_filtr_objekty where k_etapa in (select k_vety from uf_Nasledniky(" + kodVarStrom.ToString() + ",12)) and k_uzivatel = " + kodAktUzivatele.ToString() + " and cis_modul=3");
        }

		/// <summary>
		/// Pouze zapise pohledy uzivatele k objektum.Mazani prav je prevedeno s volani externi metody SmazDataPravaUzivatele pred vlastnim zapsanim.
		/// </summary>
		public void ZapisPravaObjektu(DataSet dsSave, int kodAktUzivatele)
		{
			// Only rows marked jsouPrava = 1 are written. Their kod becomes k_etapa.
			DataRow[] arRidkyProUlozeni = dsSave.Tables[0].Select("jsouPrava=1");

			// DataSet.Clone copies the schema without rows, so the default row from
			// VytvorDefaultniVetu is not inserted. Only the rows added below are saved.
			DataSet dsUlozit = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("g_uziv_filtr_objekty").Clone();
			foreach(DataRow drUl in arRidkyProUlozeni)
			{
				DataRow drNovy = dsUlozit.Tables[0].NewRow();
				drNovy["k_uzivatel"] = kodAktUzivatele;
				// Module number 3 must equal the cis_modul that SmazDataPravaUzivatele deletes, so
				// that a delete followed by a write replaces the same set of rows.
				drNovy["cis_modul"] = 3;
				drNovy["k_etapa"] = drUl["kod"];
				dsUlozit.Tables[0].Rows.Add(drNovy);
			}

			// All marked rows are passed in one call.
			modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsUlozit);
		}

        public decimal GetSumaZdroju(int kodFa)
        {
            decimal returnValue;
            returnValue = 0;
            // Sums cena_DPH of every f_faktury_fin_zdroje row with the given k_faktura. The left
            // join to c_cinnost_fzdroje does not drop any of them.
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(String.Format(@"SELECT SUM(cena_DPH) FROM f_faktury_fin_zdroje f LEFT JOIN c_cinnost_fzdroje c on f.k_zdroj = c.kod WHERE k_faktura = {0}", kodFa));
            try
            {
                // SUM over no rows yields NULL, which arrives as DBNull. Convert.ToDecimal then
                // throws, the empty catch swallows it, and 0 is returned. Any other failure here
                // also results in 0.
                returnValue = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception)    
            {}
            return returnValue;
        }
	}
}
