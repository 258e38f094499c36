/*
 * Holds checks and lookups for the realization module, plus the copying of invoices (FA) between
 * tree nodes and variants. Every database call goes through
 * modulAspeServer.modulAspeSpravce.AspeTabulky, either as SQL text or as a stored procedure. For
 * stored procedures, VratStoredParams returns the parameter array, which is filled by position.
 * ParovaniFAXOBJ and ParovaniZPXOBJ each return one DataSet of six named tables, with the source
 * structure first and the target structure second. KOpirovaniFA remaps the keys of an invoice's
 * detail rows through the dsPolozkyKlice map and reports each invoice's outcome as a line in the
 * returned log.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class modulRealizace : Modul, ImodulRealizace 
    {
         #region Realizace spol. - Kontroly

        /// <summary>
        /// Returns true when the addendum kodDod can take the group kodKategZatrid. It takes the
        /// items of kodDod that are not yet in any group. For each one it finds the same item
        /// (k_polozka) in every other addendum that usp_VratDodatky lists for the addendum's parent
        /// tree node. The result is false only when one side's group mark is "5", the other's is
        /// not, and the two addenda's dates fall in the order tested below.
        /// </summary>
        public bool KontrolaSkupiny5Nezatridene(int kodDod, int kodKategZatrid)
        {
            // TryParse leaves 0 in these when a value is not numeric, so a bad code is compared as
            // 0 instead of throwing.
            int PKod = -1, PKodPol = -1;
            // LEFT JOIN with IS NULL keeps only items of this addendum that have no row in
            // r_polozky_dod_skupiny_dod, i.e. items not in any group yet.
            DataSet orig = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpd.kod, rpd.k_polozka FROM r_polozky_dod rpd "
                + "LEFT JOIN r_polozky_dod_skupiny_dod rpdkd ON (rpd.kod = rpdkd.k_polozka_dod) where rpdkd.k_polozka_dod is null AND rpd.k_dodatek = " + kodDod);
            // With no unclassified items nothing can conflict, so the check passes before any
            // further query runs.
            if (orig.Tables[0].Rows.Count == 0)
                return true;
            // The target group's mark is trimmed so that it compares equal to "5". Rows[0] throws
            // if no group has this kod.
            string kategZatrid = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + kodKategZatrid).Tables[0].Rows[0][0].ToString().Trim();
            // The cast needs a non-null dat_vyprac; only the date part is used later.
            DateTime datVypracDod = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + kodDod).Tables[0].Rows[0][0];
            // Parent node (k_predch) of the tree node of type 17 whose k_vety is this addendum. It
            // is the input for listing the related addenda.
            DataSet Dod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom WHERE k_typ_uzlu = 17 AND k_vety =  " + kodDod);
            SqlParameter[] SqlParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDodatky");
            // Filled by position: index 0 must be the procedure's first parameter, and the cast
            // expects an integer parent code.
            SqlParametry[0].Value = (int)Dod.Tables[0].Rows[0][0];
            // Only Tables[1] of this result is read below, as the list of addenda to compare
            // against.
            DataSet KomplDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDodatky", SqlParametry);

            // Every unclassified item is paired with every listed addendum, and each pair can cost
            // several queries.
            foreach (DataRow drOrig in orig.Tables[0].Rows)
            {
                foreach (DataRow drDod in KomplDod.Tables[1].Rows)
                {
                    int.TryParse(drDod["kod"].ToString(), out PKod);
                    int.TryParse(drOrig["k_polozka"].ToString(), out PKodPol);
                    // The checked addendum also appears in the list and is skipped, so an item is
                    // never compared with itself.
                    if (PKod != kodDod)
                    {
                        // Rows of the same item in the other addendum that already have a group,
                        // together with that group's key.
                        DataSet dsCheck = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rpd.kod, rpdkd.k_skupina_dod FROM r_polozky_dod rpd "
                            + "LEFT JOIN r_polozky_dod_skupiny_dod rpdkd ON (rpd.kod = rpdkd.k_polozka_dod) WHERE rpdkd.k_polozka_dod is not null AND rpd.k_dodatek = " + PKod + " AND rpd.k_polozka = " + PKodPol);
                        // najde se dodatek, ktera ma tuto polozku, bez ohledu na to jestli je zatridena nebo ne, aby se se vedel datum
                        if (dsCheck.Tables[0].Rows.Count != 0)
                        {
                            // Date of the other addendum, read only when it holds a classified
                            // copy of the item.
                            DateTime datVypracDodCheck = (DateTime)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT dat_vyprac FROM r_dodatky WHERE kod = " + PKod).Tables[0].Rows[0][0];

                            // jeste se nalezne skupina dod. polozky, co je zatridena
                            foreach (DataRow drSkup in dsCheck.Tables[0].Rows)
                            {
                                // Mark of the group the item has in the other addendum; it is
                                // trimmed like the target mark.
                                string kategZatridPoloz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_skupiny_dod WHERE kod = " + drSkup["k_skupina_dod"]).Tables[0].Rows[0][0].ToString().Trim();
                                // Target not "5" but the item is in "5" elsewhere: this fails when
                                // the checked addendum is dated on or after the other one. For
                                // example, 10 March against 1 March gives false, while 1 March
                                // against 10 March passes.
                                if (kategZatrid != "5" && kategZatridPoloz == "5")
                                {
                                    // The time of day is dropped so that only calendar days are
                                    // compared; two addenda on the same day count as a conflict in
                                    // both cases.
                                    DateTime dtpPridDodDate = new DateTime(datVypracDod.Year, datVypracDod.Month, datVypracDod.Day);
                                    DateTime dtpPredDodDate = new DateTime(datVypracDodCheck.Year, datVypracDodCheck.Month, datVypracDodCheck.Day);
                                    if (dtpPridDodDate >= dtpPredDodDate)
                                        return false;
                                }
                                // Mirror case: the target is "5" and the item is in another group
                                // elsewhere. It fails when the checked addendum is dated on or
                                // before the other one, e.g. 1 March against 10 March.
                                if (kategZatrid == "5" && kategZatridPoloz != "5")
                                {
                                    DateTime dtpPridDodDate = new DateTime(datVypracDod.Year, datVypracDod.Month, datVypracDod.Day); 
                                    DateTime dtpPredDodDate = new DateTime(datVypracDodCheck.Year, datVypracDodCheck.Month, datVypracDodCheck.Day); 
                                    if (dtpPridDodDate <= dtpPredDodDate)
                                        return false;
                                }
                            }
                            // skupina pol. dod z orig dodatku se lisi (pocita od pohledu Skup. 5) od te polozky v predchozich dodatcich, hodi chybu
                            // neplati pokud je skupina dod. polozky u predchoziho dod. 5 a u pridavaneho ne
                            // neplati ani pokud je skupina dod. polozky u pridavaneho dod. 5 a u predchoziho ne
                        }
                    }
                }
            }
            // Reached only when no item and addendum pair produced a conflict.
            return true;
        }

        /// <summary>
        /// True when at least one z_polozky row points to protocol kodZP. A null result or a
        /// DataSet without tables counts as no rows.
        /// </summary>
        public bool ExistujePodZPPolozkaZP(int kodZP)
        {
            DataSet ExistujePol = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM z_polozky WHERE k_zjist_protokol = " + kodZP);
            if (ExistujePol != null && ExistujePol.Tables.Count > 0 && ExistujePol.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }

        #endregion

        #region Realizace spol. - Metody nevyžadující SJ

        /// <summary>
        /// usp_DataPRProSynchrogrid takes the item code, then the PovolitDod flag, then the
        /// addendum code, so the order differs from this method's arguments.
        /// </summary>
        public DataSet VratUdajeProPolozku(int kod_pol, int kod_Dod, bool PovolitDod)
        {
            SqlParameter[] SqlParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_DataPRProSynchrogrid");
            SqlParametry[0].Value = kod_pol;
            SqlParametry[1].Value = PovolitDod;
            SqlParametry[2].Value = kod_Dod;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_DataPRProSynchrogrid", SqlParametry);
        }

        /// <summary>
        /// Overload that reads only the columns named in pole from r_polozky joined on kod with the
        /// price view, for a single item.
        /// </summary>
        public DataSet VratUdajeProPolozku(String[] pole, int kod_pol)
        {
            return (modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_polozky a inner join uv_kVAR_r_polozky_vypocet_Ceny b on a.kod = b.kod", pole, "a.kod=" + kod_pol.ToString().Trim()
                ));

        }

        /// <summary>
        /// Gathers the structure of the given invoices and the structure available under the target
        /// object. It returns both as one DataSet: StrukturaFA, StrukturaPSR and StrukturaPKV
        /// first, then StrukturaIn, StrukturaPSRIN and StrukturaPKVIN, in that order.
        /// </summary>
        public DataSet ParovaniFAXOBJ(ArrayList ArrayFA, int kod_Objektu)
        {
            /* 22.11.2010
             * zminena metoda parovani aby se vraceli nadrazene Stromu!!!
             */
            DataSet NewFAChilds = new DataSet();
            SqlParameter[] SqlParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratPolFASNadrizenymOBJ");
            // All invoice codes are packed into one list value, so the procedure receives every
            // code through its single first parameter.
            SQLIntListCreator creator = new SQLIntListCreator();
            foreach (object kod_fa in ArrayFA)
                creator.AddValue(kod_fa);
            SqlParametry[0].Value = creator.GetList();

            DataSet FaltFA = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratPolFASNadrizenymOBJ", SqlParametry);
            // Names are set before the tables are copied, so the copies keep them and callers can
            // address the tables by name.
            FaltFA.Tables[0].TableName = "StrukturaFA";
            FaltFA.Tables[1].TableName = "StrukturaPSR";
            FaltFA.Tables[2].TableName = "StrukturaPKV";

            // The parameter array is fetched again because the second procedure has its own
            // parameter set.
            SqlParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyProKopirovaniFA");
            SqlParametry[0].Value = kod_Objektu;
            DataSet FaTo = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyProKopirovaniFA", SqlParametry);
            FaTo.Tables[0].TableName = "StrukturaIn";
            FaTo.Tables[1].TableName = "StrukturaPSRIN";
            FaTo.Tables[2].TableName = "StrukturaPKVIN";

            // Copy is needed because a DataTable can belong to only one DataSet; adding the
            // originals to NewFAChilds would throw.
            NewFAChilds.Tables.Add(FaltFA.Tables[0].Copy());
            NewFAChilds.Tables.Add(FaltFA.Tables[1].Copy());
            NewFAChilds.Tables.Add(FaltFA.Tables[2].Copy());
            NewFAChilds.Tables.Add(FaTo.Tables[0].Copy());
            NewFAChilds.Tables.Add(FaTo.Tables[1].Copy());
            NewFAChilds.Tables.Add(FaTo.Tables[2].Copy());
            return NewFAChilds;

        }

        /// <summary>
        /// Copies each invoice row in FAKOpirovani and returns log lines saying which were stored
        /// and which were not. OstatniParam supplies the settings by key. dsPolozkyKlice maps old
        /// keys to new ones (kod to k_nahrada) in three tables: stage, PSR type and PKV type.
        /// Within one tree node the whole loaded invoice is saved again. Across nodes, only the
        /// header and the detail rows whose keys map are put into a new DataSet, and an invoice
        /// with any unmapped row is not saved.
        /// </summary>
        public ArrayList KOpirovaniFA(DataSet dsPolozkyKlice, DataTable FAKOpirovani, Hashtable OstatniParam)
        {
            bool CerpaniAktuDo, NovaFAOdDoZapross, ZaCiAproFAOdkud;
            int OdkudRStrom, KamRStrom, VarKam, VarOdkud, subDod, subDodObjP, sdruzeni;
            string strFAZnackAdd;
            // Convert turns a missing key (null) into false or 0, so an absent dodavatel leaves
            // the supplier unchanged.
            CerpaniAktuDo = Convert.ToBoolean(OstatniParam["cerpani_akt_dod"]);


            OdkudRStrom = Convert.ToInt32(OstatniParam["odkudRStrom"]);
            KamRStrom = Convert.ToInt32(OstatniParam["kamRStrom"]);
            VarKam = Convert.ToInt32(OstatniParam["k_varianta_kam"]);

            strFAZnackAdd = Convert.ToString(OstatniParam["NovaZnackaFA"]);

            NovaFAOdDoZapross = Convert.ToBoolean(OstatniParam["Cerp_ZApocitatelne_kam"]);
            ZaCiAproFAOdkud = Convert.ToBoolean(OstatniParam["Cerp_Zapocitatelne_FA"]);
            VarOdkud = Convert.ToInt32(OstatniParam["k_varianta_odkud"]);

            subDod = Convert.ToInt32(OstatniParam["dodavatel"]);
            subDodObjP = Convert.ToInt32(OstatniParam["lidr"]);
            sdruzeni = Convert.ToInt32(OstatniParam["sdruzeni"]);

            ArrayList LogTable = new ArrayList();
            // Only a single copied invoice gets the new mark NovaZnackaFA. With several invoices
            // each keeps its own mark, which avoids giving them all the same one.
            bool OneFAOnList = false;
            if (FAKOpirovani.Rows.Count == 1)
                OneFAOnList = true;

            // Same source and target tree node: no key remapping is needed, so the loaded invoice
            // is saved as a whole.
            if (OdkudRStrom == KamRStrom)
            {
                foreach (DataRow item in FAKOpirovani.Rows)
                {
                    // The full invoice is loaded with its header in Tables[0]; the list row in
                    // item supplies only flags and the key.
                    DataSet FaKopir = OtevriFakturaci(((int)item["kod"])).VratFakturaci();
                    // Sdružení dát NULL  celá správa sdružení je v logice
                    FaKopir.Tables[0].Rows[0]["k_FA_sdruzeni"] = DBNull.Value;
                    // The header's kod is replaced by -1 before saving, so the copy does not carry
                    // the source invoice's key.
                    FaKopir.Tables[0].Rows[0]["kod"] = -1;


                    // In an association, typ_sdruzeni 0 takes the dodavatel supplier and any other
                    // value takes the lidr supplier. Both apply only when dodavatel is positive.
                    if (sdruzeni == 1)
                    {
                        if (Convert.ToInt32(item["typ_sdruzeni"]) == 0)
                        {
                            if (subDod > 0)
                                FaKopir.Tables[0].Rows[0]["k_dodavatel"] = subDod;
                        }
                        else
                        {
                            if (subDod > 0)
                                FaKopir.Tables[0].Rows[0]["k_dodavatel"] = subDodObjP;
                        }
                    }

                    if (OneFAOnList)
                    {
                        FaKopir.Tables[0].Rows[0]["znacka"] = strFAZnackAdd;
                    }

                    // NASTAVENÍ JAKO ZAPRO
                    if (item["zapocitatelne"] == DBNull.Value)
                    {
                        FaKopir.Tables[0].Rows[0]["zapocitatelne"] = true;
                    }
                    // The condition reduces to !NovaFAOdDoZapross, whatever ZaCiAproFAOdkud is.
                    // With Cerp_ZApocitatelne_kam false the copy is always true. With it true, the
                    // copy takes the source list row's value.
                    if (ZaCiAproFAOdkud && !NovaFAOdDoZapross || !ZaCiAproFAOdkud && !NovaFAOdDoZapross)
                    {
                        FaKopir.Tables[0].Rows[0]["zapocitatelne"] = true;
                    }
                    else
                        FaKopir.Tables[0].Rows[0]["zapocitatelne"] = item["zapocitatelne"];

                    DataSet Pom = FaKopir.Copy();
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(Pom, true);
                    // The log shows the mark after any rename to NovaZnackaFA.
                    LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] byla uložena");
                }
            }
            else
            {
                // Bude to hodně náročné na procesor
                SqlParameter[] SqlParametr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDodatky"); ;
                // Target-node addenda are loaded once for all invoices. Tables[1] is searched to
                // find the counterpart of each invoice's addendum.
                SqlParametr[0].Value = KamRStrom;
                DataSet KomplDod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDodatky", SqlParametr);
                // Z tohoto "carvu" existuje bohužel jen jeden pozitiv je to často vpodstatě hala dataset,je to takový jiný způsob práce s daty, tim že postupně s daty pracujem a jen vybranou část si překopirovavam
                foreach (DataRow item in FAKOpirovani.Rows)
                {
                    // Reset for each invoice. An unmapped detail row sets it and blocks the save,
                    // but the remaining rows are still walked, so one invoice can log several
                    // error lines.
                    bool ErrorItem = false;
                    DataSet FaKopir = OtevriFakturaci(((int)item["kod"])).VratFakturaci();
                    // Clone gives empty tables with the same schema. Only accepted rows are
                    // imported into it, while FaKopir is edited in place.
                    DataSet FaKopirNew = FaKopir.Clone();
                    FaKopir.Tables[0].Rows[0]["kod"] = -1;
                    // Checked on the list row, before the invoice is modified; valuation invoices
                    // are skipped with their own log line.
                    if (Convert.ToBoolean(item["valorizacni_f"]))
                    {
                        LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, valorizační FA se nekopiruje");
                        continue;
                    }
                    // "is Int32" excludes DBNull. Only an invoice bound to an addendum is moved to
                    // the target addendum that has the same mark (zn_dod) under the source
                    // addendum's k_etapa; otherwise the else branch keeps the header's addendum.
                    if (CerpaniAktuDo && item["k_dodatek"] is System.Int32)
                    {
                        int KPriBr = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_etapa from r_dodatky where kod = " + item["k_dodatek"].ToString()));
                        // Exactly one match is required. No match or several matches log the
                        // addendum mismatch and skip the invoice.
                        DataRow[] Dat = KomplDod.Tables[1].Select("k_objektu = " + KPriBr + " and  znacka ='" + item["zn_dod"]+"'");
                        if (Dat.Length == 1)
                        {
                            OtevriFakturaci((int)item["kod"]);
                            FaKopir.Tables[0].Rows[0]["kod"] = -1;
                            // The header is bound to the matched target addendum and the target
                            // variant.
                            FaKopir.Tables[0].Rows[0]["k_dodatek"] = Dat[0]["kod"];
                            FaKopir.Tables[0].Rows[0]["k_varianta"] = VarKam;

                            if (subDod > 0)
                                FaKopir.Tables[0].Rows[0]["k_dodavatel"] = subDod;

                            if (OneFAOnList)
                            {
                                FaKopir.Tables[0].Rows[0]["znacka"] = strFAZnackAdd;
                            }

                            if (item["zapocitatelne"] == DBNull.Value)
                            {
                                FaKopir.Tables[0].Rows[0]["zapocitatelne"] = true;
                            }
                            if (ZaCiAproFAOdkud && !NovaFAOdDoZapross || !ZaCiAproFAOdkud && !NovaFAOdDoZapross)
                            {
                                FaKopir.Tables[0].Rows[0]["zapocitatelne"] = true;
                            }
                            else
                                FaKopir.Tables[0].Rows[0]["zapocitatelne"] = item["zapocitatelne"];

                            // ImportRow copies the edited header, with its values, into the new
                            // DataSet's header table.
                            FaKopirNew.Tables[0].ImportRow(FaKopir.Tables[0].Rows[0]);

                            // Each detail row is a stage row when k_etapa is set, otherwise a PSR
                            // row when k_typ_psr is set. The key is looked up in map table 0 or 1
                            // and replaced by k_nahrada. For example, k_etapa 12 with a map row
                            // kod 12, k_nahrada 40 becomes 40 and is imported. No map row, two map
                            // rows, or a null k_nahrada logs an error.
                            foreach (DataRow itemDet in FaKopir.Tables[1].Rows)
                            {
                                if (itemDet["k_etapa"] is System.Int32)
                                {
                                    DataRow[] NovyPolKod = dsPolozkyKlice.Tables[0].Select("kod = " + itemDet["k_etapa"]);
                                    if (NovyPolKod.Length == 1 && NovyPolKod[0]["k_nahrada"] is System.Int32)
                                    {
                                        itemDet["k_etapa"] = NovyPolKod[0]["k_nahrada"];
                                        FaKopirNew.Tables[1].ImportRow(itemDet);

                                    }
                                    else
                                    {
                                        LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba na položce");
                                        ErrorItem = true;
                                    }
                                }
                                else if (itemDet["k_typ_psr"] is System.Int32)
                                {
                                    DataRow[] NovyPolKod = dsPolozkyKlice.Tables[1].Select("kod = " + itemDet["k_typ_psr"]);
                                    if (NovyPolKod.Length == 1 && NovyPolKod[0]["k_nahrada"] is System.Int32)
                                    {
                                        itemDet["k_typ_psr"] = NovyPolKod[0]["k_nahrada"];
                                        FaKopirNew.Tables[1].ImportRow(itemDet);
                                    }
                                    else
                                    {
                                        LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba na položce");
                                        ErrorItem = true;
                                    }
                                }
                                else
                                {
                                    LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba na položce");
                                    ErrorItem = true;
                                }
                            }

                            // PKV rows must have k_typ_pkv with exactly one match in map table 2.
                            // A row without k_typ_pkv is logged as a subcontract error.
                            foreach (DataRow itemDet in FaKopir.Tables[2].Rows)
                            {
                                if (itemDet["k_typ_pkv"] is System.Int32)
                                {
                                    DataRow[] NovyPolKod = dsPolozkyKlice.Tables[2].Select("kod = " + itemDet["k_typ_pkv"]);
                                    if (NovyPolKod.Length == 1 && NovyPolKod[0]["k_nahrada"] is System.Int32)
                                    {
                                        itemDet["k_typ_pkv"] = NovyPolKod[0]["k_nahrada"];
                                        FaKopirNew.Tables[2].ImportRow(itemDet);
                                    }
                                    else
                                    {
                                        LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba na položce");
                                        ErrorItem = true;
                                    }
                                }
                                else
                                {
                                    LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba subdodavek");
                                    ErrorItem = true;
                                }
                            }

                            // Saved only if every detail row mapped, and only from FaKopirNew,
                            // which holds the remapped rows.
                            if (!ErrorItem)
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(FaKopirNew, true);
                                LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] byla uložena");
                            }
                        }
                        else
                        {
                            LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, nesouhlas dodatku");
                            continue;
                        }
                    }
                    else
                    {
                        // Without addendum rebinding the header keeps its addendum. Variant,
                        // supplier, mark and counting flag are set as in the branch above, and the
                        // details are remapped the same way.
                        FaKopir.Tables[0].Rows[0]["kod"] = -1;
                        FaKopir.Tables[0].Rows[0]["k_varianta"] = VarKam;

                        if (subDod > 0)
                            FaKopir.Tables[0].Rows[0]["k_dodavatel"] = subDod;


                        if (OneFAOnList)
                        {
                            FaKopir.Tables[0].Rows[0]["znacka"] = strFAZnackAdd;
                        }

                        if (item["zapocitatelne"] == DBNull.Value)
                        {
                            FaKopir.Tables[0].Rows[0]["zapocitatelne"] = true;
                        }
                        if (ZaCiAproFAOdkud && !NovaFAOdDoZapross || !ZaCiAproFAOdkud && !NovaFAOdDoZapross)
                        {
                            FaKopir.Tables[0].Rows[0]["zapocitatelne"] = true;
                        }
                        else
                            FaKopir.Tables[0].Rows[0]["zapocitatelne"] = item["zapocitatelne"];

                        FaKopirNew.Tables[0].ImportRow(FaKopir.Tables[0].Rows[0]);

                        // Same stage and PSR remapping as in the addendum branch; any row that
                        // fails is left out of FaKopirNew and blocks the save.
                        foreach (DataRow itemDet in FaKopir.Tables[1].Rows)
                        {
                            if (itemDet["k_etapa"] is System.Int32)
                            {
                                DataRow[] NovyPolKod = dsPolozkyKlice.Tables[0].Select("kod = " + itemDet["k_etapa"]);
                                if (NovyPolKod.Length == 1 && NovyPolKod[0]["k_nahrada"] is System.Int32)
                                {
                                    itemDet["k_etapa"] = NovyPolKod[0]["k_nahrada"];
                                    FaKopirNew.Tables[1].ImportRow(itemDet);

                                }
                                else
                                {
                                    LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba na položce");
                                    ErrorItem = true;
                                }
                            }
                            else if (itemDet["k_typ_psr"] is System.Int32)
                            {
                                DataRow[] NovyPolKod = dsPolozkyKlice.Tables[1].Select("kod = " + itemDet["k_typ_psr"]);
                                if (NovyPolKod.Length == 1 && NovyPolKod[0]["k_nahrada"] is System.Int32)
                                {
                                    itemDet["k_typ_psr"] = NovyPolKod[0]["k_nahrada"];
                                    FaKopirNew.Tables[1].ImportRow(itemDet);
                                }
                                else
                                {
                                    LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba na položce");
                                    ErrorItem = true;
                                }
                            }
                            else
                            {
                                LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba na položce");
                                ErrorItem = true;
                            }
                        }

                        // Same PKV remapping; here an unmatched key and a missing key both log the
                        // subcontract error.
                        foreach (DataRow itemDet in FaKopir.Tables[2].Rows)
                        {
                            if (itemDet["k_typ_pkv"] is System.Int32)
                            {
                                DataRow[] NovyPolKod = dsPolozkyKlice.Tables[2].Select("kod = " + itemDet["k_typ_pkv"]);
                                if (NovyPolKod.Length == 1 && NovyPolKod[0]["k_nahrada"] is System.Int32)
                                {
                                    itemDet["k_typ_pkv"] = NovyPolKod[0]["k_nahrada"];
                                    FaKopirNew.Tables[2].ImportRow(itemDet);
                                }
                                else
                                {
                                    LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba subdodavek");
                                    ErrorItem = true;
                                }
                            }
                            else
                            {
                                LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] nebyla uložena, chyba subdodavek");
                                ErrorItem = true;
                            }
                        }

                        // A failed invoice leaves no partial copy, since nothing is saved for it.
                        if (!ErrorItem)
                        {

                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(FaKopirNew, true);
                            LogTable.Add("FA [" + FaKopir.Tables[0].Rows[0]["znacka"] + "] byla uložena");
                        }
                    }

                }
            }
            // Closing line added after all invoices, with two line breaks as a separator from the
            // next run's log.
            LogTable.Add("Kopírování FA dokončeno ---------------------------------------------\n\n");
            return LogTable;

        }

        #region Pevný subdodavatel

        // upraveny v A261
        public DataSet ParovaniZPXOBJ(ArrayList ArrayZP, int kod_Objektu)
        {
            // Same pattern as ParovaniFAXOBJ, applied to protocols (ZP). StrukturaZP, ObjektyZP
            // and PolozkyZP come from the drawn items of the given protocols. StrukturaIn,
            // ObjektyIn and PolozkyIn come from the target object. All six are copied into one
            // DataSet in that order.
            DataSet NewZPChilds = new DataSet();
            SqlParameter[] SqlParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratCerpanePolSNadrizenymOBJ");
            SQLIntListCreator creator = new SQLIntListCreator();
            foreach (object kod_zp in ArrayZP)
                creator.AddValue(kod_zp);
            // The protocol codes are packed into one list value, so the procedure receives all of
            // them through its first parameter.
            SqlParametry[0].Value = creator.GetList();
            DataSet FaltFA = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratCerpanePolSNadrizenymOBJ", SqlParametry);
            FaltFA.Tables[0].TableName = "StrukturaZP";
            FaltFA.Tables[1].TableName = "ObjektyZP";
            FaltFA.Tables[2].TableName = "PolozkyZP";

            SqlParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyObjektyProKopirovaniZP");
            SqlParametry[0].Value = kod_Objektu;
            DataSet FaTo = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyObjektyProKopirovaniZP", SqlParametry);
            FaTo.Tables[0].TableName = "StrukturaIn";
            FaTo.Tables[1].TableName = "ObjektyIn";
            FaTo.Tables[2].TableName = "PolozkyIn";

            // The tables are copied because each DataTable already belongs to the DataSet returned
            // by its procedure.
            NewZPChilds.Tables.Add(FaltFA.Tables[0].Copy());
            NewZPChilds.Tables.Add(FaltFA.Tables[1].Copy());
            NewZPChilds.Tables.Add(FaltFA.Tables[2].Copy());
            NewZPChilds.Tables.Add(FaTo.Tables[0].Copy());
            NewZPChilds.Tables.Add(FaTo.Tables[1].Copy());
            NewZPChilds.Tables.Add(FaTo.Tables[2].Copy());


            return NewZPChilds;

        }
        #endregion

        #endregion
    }
}
