/*
 * Converts an offer held in a source DataSet (tables zakazky, Objekty, Rozpocty, vybrane, optional
 * SD, and polozky) into a set of budget tables keyed by negative codes, then stores it on the SQL
 * server. Importuj sets up the log writer, the source dataset and the options, builds the empty
 * target structure and lets KonvertujDataMeziDatasety walk objects, budgets, construction parts
 * and items in that nesting. Each level adds its own row plus an r_strom node, and the next level
 * uses that node's code as its parent. The negative codes come from per-instance counters that are
 * only ever decremented. A batch save and a stored procedure turn them into real records, after
 * which the variant is recalculated and the zipped log is handed back.
 */
namespace AspeServer.Jadro
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using AspeServer.Interface;
    using AspeShared;
    using AspeShared.Dodatky;
    using AspeShared.Importy;
    using System.Text;
    using System.Collections;
    using ICSharpCode.SharpZipLib.Zip;
    using AspeSdilene.Enums;
    using static AspeServer.Jadro.modulAspeServer;
    ///<summary>
    ///Trida promenen a funkci pro import nabidek jako rozpoctu verze Aspe 7.2 a 8.2
    ///Vyvinuto pro verzi 7.4
    ///</summary>

    public class ImportNabidekJakoRozpoctuv7
    {

        #region kod prvku v ramci zdrojovych dat (6 nejvyssich uzluu)

        /// <summary>
        /// Shared by every level of the tree. It starts at 0 and _pridej_odkaz_r_strom decrements
        /// it before each use, so the first node gets -1.
        /// </summary>
        int k_r_strom;//posledni pouzity kod ve zdrojovych datech ( musi byt uplne na zacatku)

        #endregion

        #region Promenne

        /// <summary>
        /// Used as k_typ_pkv for every item and KV value row of a PC variant and for every
        /// r_polozky_subd row, and passed as the item type when probing the price estimator.
        /// </summary>
        private const int KodPkvAktualniPrimeCeny = 73;//typ polozky KV pro aktualni prime ceny

        /// <summary>
        /// Cost-class dictionary tables c_kv_seznam, c_kv_typy, c_kv_pkv and c_kv_koef, linked by
        /// relations. VytvorDSKV gives it an empty shape, then VratDSKV reloads it for the
        /// variant's k_kv.
        /// </summary>
        DataSet kv_ds = new DataSet();
        /// <summary>
        /// Same layout for the SR dictionary. VytvorDSSR gives it an empty shape, then VratDSSR
        /// reloads it for the variant's k_sr.
        /// </summary>
        DataSet sr_ds = new DataSet();

        /// <summary>
        /// Set at the start of Importuj. typ_var, typ_uzlu_volano, sl_mj, FixCeny and NCcenouSubd
        /// steer the conversion.
        /// </summary>
        private AspeShared.Importy.KonfImportuNab ki;//trida s volbami z formulare import nabidek v 7.2
        /// <summary>
        /// Its tables are the renamed result sets of usp_VytvorDocasneTabulkyStruktur. Every new
        /// row gets a negative kod, which links rows to each other and to r_strom before the batch
        /// save.
        /// </summary>
        DataSet A8ds; // hlavni dataset, v nem je struktura tabulek pro importovanou nabidku v 8.2
        /// <summary>
        /// Only read. It is the ds7 argument of Importuj.
        /// </summary>
        DataSet all_fxp_ds; // hlavni dataset v nem je struktura tabulek pro importovanou nabidku v 7.2

        /// <summary>
        /// Created over a temp file in Importuj. Most steps write to it, so methods that log can
        /// only run after Importuj has opened it.
        /// </summary>
        StreamWriter strLogFile;//log.txt file napouvany behem importu
        /// <summary>
        /// Either created through NovaZakazka or taken as the parent of _var in
        /// importCteni_OnAfterStavba.
        /// </summary>
        IZakazka _zak;//konkretni interface na zakazku, na kter se uklada
        /// <summary>
        /// Replaced in Importuj by the variant the stored procedure produced, or kept when data
        /// goes into an existing variant.
        /// </summary>
        IVarianta _var;//konkretni interface na variantu, na kere se uklada

        #region promenne se zapornym kodem hlavnim pro ukladani do hlavnich tabulek
        /// <summary>
        /// Each counter starts at 0 and is decremented before use, so the first row of each kind
        /// gets -1, the next -2, and so on. Codes are unique only within their own table.
        /// </summary>
        int k_vety_SD;//posledni pouzity kod stavu dilu (musi byt uplne na zacatku pri alokaci)
        /// <summary>
        /// Also serves as the code of the matching r_polozky_subd row and as k_polozka of the KV
        /// value row.
        /// </summary>
        int k_vety_PR;//posledni pouzity kod polozky rozpoctu
        /// <summary>
        /// Consumed only when the variant is priced in PC.
        /// </summary>
        int k_vety_r_kv_hodnoty;
        /// <summary>
        /// Shared by objects and budgets, which both become r_etapy_var rows, so their codes
        /// interleave in the order the source is walked.
        /// </summary>
        int k_vety_r_etapy;

        #endregion

        #region Pomocne promenne

        /// <summary>
        /// Filled in importCteni_OnAfterStavba. KTypSR looks rows up with Rows.Find, which requires
        /// the table to have a primary key.
        /// </summary>
        public DataTable sr7Zameny;//tabulka s vazbou kod_typ_sr z aspe a 7.2

        /// <summary>
        /// Holds the KV value row of the item ImportPR is currently building. It is created and
        /// added within the same loop pass, and only for PC.
        /// </summary>
        DataRow dr_sql_r_kv_hodnoty;//radek hodnot KV aktualni polozky
        /// <summary>
        /// Obtained from _var. It is used once to probe whether the price formula changes a test
        /// value, then once per item to derive prices.
        /// </summary>
        IPocitadloOdhadovadloCen odhadovadloCen;//trida pro obsluhu KV a ocenovani
        /// <summary>
        /// Stays true unless the probe in importCteni_OnAfterStavba finds the formula leaves the
        /// test value unchanged. When false, ImportPR can copy nakl_cena instead of computing
        /// prices.
        /// </summary>
        bool pocitej_podle_vzorce;//pocitej ceny podle vzorce
        #endregion

        /// <summary>
        /// Holds rows of the source table vybrane whose kod is positive, collected by
        /// ImportRozpoctu. Each names an existing stage that SmazPrepsaneEtapy deletes after the
        /// new data has been stored.
        /// </summary>
        System.Collections.ArrayList _KodySmazanenychObjektu = new System.Collections.ArrayList();
        #endregion

        /// <summary>
        /// Nothing is set up here. Importuj fills the working fields, so members that log or read
        /// A8ds are meant to run inside that call.
        /// </summary>
        public ImportNabidekJakoRozpoctuv7()
        {

        }

        //Vytvoření Dset-u s připrvenou strukturou o daném počtu položek a davek pro hromadné zakládání
        public DataSet VratDSStrukturProImpNabiJakoRozp()
        {
            // Needs strLogFile, so it only works after Importuj has opened the log. The
            // procedure's unnamed result sets are renamed purely by position, so this list must
            // follow the order in which the procedure returns its tables; any shift would put rows
            // into the wrong named table.
            strLogFile.WriteLine(StringResource.LoadStringCLI("strVytvareniStruktur"));
            SqlParameter[] prm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VytvorDocasneTabulkyStruktur");
            prm[0].Value = 4;
            prm[3].Value = -88888888;

            DataSet ds_pol = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VytvorDocasneTabulkyStruktur", prm);
            // When the procedure yields null, the method returns null without building anything.
            if (ds_pol != null)
            {

                ds_pol.Tables["Table"].TableName = "r_strom";
                ds_pol.Tables["Table1"].TableName = "r_zakazky_var";
                ds_pol.Tables["Table2"].TableName = "r_kv_vzorce";
                ds_pol.Tables["Table3"].TableName = "r_kv_koef";
                ds_pol.Tables["Table4"].TableName = "r_sr_hodnoty";
                ds_pol.Tables["Table5"].TableName = "r_sr_hodnoty_rozpis";
                ds_pol.Tables["Table6"].TableName = "r_sr_vzorce";
                ds_pol.Tables["Table7"].TableName = "r_sr_koef";
                ds_pol.Tables["Table8"].TableName = "r_etapy_var";
                ds_pol.Tables["Table9"].TableName = "r_dodatky";
                ds_pol.Tables["Table10"].TableName = "r_polozky_dod";
                ds_pol.Tables["Table11"].TableName = "r_stav_dily";
                ds_pol.Tables["Table12"].TableName = "r_polozky";
                ds_pol.Tables["Table13"].TableName = "r_kv_hodnoty";
                ds_pol.Tables["Table14"].TableName = "r_polozky_kalk";
                ds_pol.Tables["Table15"].TableName = "r_polozky_kalk_rozpis";
                ds_pol.Tables["Table16"].TableName = "r_polozky_subd";
                ds_pol.Tables["Table17"].TableName = "r_polozky_odpady";
                ds_pol.Tables["Table18"].TableName = "z_zjist_prot";
                ds_pol.Tables["Table19"].TableName = "z_polozky";
                ds_pol.Tables["Table20"].TableName = "z_polozky_subd";
                ds_pol.Tables["Table21"].TableName = "f_faktury";
                ds_pol.Tables["Table22"].TableName = "f_faktury_polozky";
                ds_pol.Tables["Table23"].TableName = "f_faktury_subd";
                ds_pol.Tables["Table24"].TableName = "r_vyr_fak";
                ds_pol.Tables["Table25"].TableName = "r_vyr_fak_pkv";
                ds_pol.Tables["Table26"].TableName = "n_zakazky_var";
                ds_pol.Tables["Table27"].TableName = "n_kr_listy";
                ds_pol.Tables["Table28"].TableName = "n_sr_hodnoty";
                ds_pol.Tables["Table29"].TableName = "n_stav_dily";
                ds_pol.Tables["Table30"].TableName = "n_polozky";
                ds_pol.Tables["Table31"].TableName = "s_kriteria_body";
                ds_pol.Tables["Table32"].TableName = "s_hodnotitele";
                ds_pol.Tables["Table33"].TableName = "s_kriteria";
                ds_pol.Tables["Table34"].TableName = "vp_zak_subd";
                ds_pol.Tables["Table35"].TableName = "vp_eta_subd";
                ds_pol.Tables["Table36"].TableName = "r_vp_popis_krivky_var";
                ds_pol.Tables["Table37"].TableName = "r_vp_popis_krivky_var_subd";
                ds_pol.Tables["Table38"].TableName = "r_vp_popis_krivky_eta";
                ds_pol.Tables["Table39"].TableName = "r_vp_popis_krivky_eta_subd";
                ds_pol.Tables["Table40"].TableName = "r_popisy";
                ds_pol.Tables["Table41"].TableName = "r_vazby";
                ds_pol.Tables["Table42"].TableName = "r_sr_koef_inv";
                ds_pol.Tables["Table43"].TableName = "r_sr_vzorce_inv";
                ds_pol.Tables["Table44"].TableName = "r_vyber_var_nabidky";
                ds_pol.Tables["Table45"].TableName = "r_milniky";
                ds_pol.Tables["Table46"].TableName = "r_polozky_preruseni";
                ds_pol.Tables["Table47"].TableName = "r_polozky_rozpis";
                ds_pol.Tables["Table48"].TableName = "c_zatrideni";
                ds_pol.Tables["Table49"].TableName = "f_inv_rozpis";
                ds_pol.Tables["Table50"].TableName = "r_polozky_atributy";
                ds_pol.Tables["Table51"].TableName = "r_sr_hodnoty_rozpis_eta";
                ds_pol.Tables["Table52"].TableName = "r_sr_hodnoty_rozpis_zaloha";
                ds_pol.Tables["Table53"].TableName = "r_sr_hodnoty_rozpis_eta_zaloha";
                ds_pol.Tables["Table54"].TableName = "f_inv_splatky";

                // r_zakazky keeps its single default row, and KonvertujDataMeziDatasety writes the
                // zakazka header into Rows[0].
                DataSet zakazky_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky");
                zakazky_ds.AcceptChanges();
                ds_pol.Tables.Add(zakazky_ds.Tables[0].Copy());

                // r_zakazky_var is swapped for a default-row table with an extra kod_novy column.
                // Its one row survives and later holds the variant header that other code reads as
                // Rows[0].
                DataSet zakazkyVar_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_zakazky_var");
                zakazkyVar_ds.Tables[0].Columns.Add("kod_novy", typeof(int));
                ds_pol.Tables.Remove("r_zakazky_var");
                ds_pol.Tables.Add(zakazkyVar_ds.Tables[0].Copy());

                // Unlike the variant table, r_etapy_var and r_polozky are cleared after kod_novy
                // is added. They start empty and receive one row per imported stage or item.
                DataSet etapyVar_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
                etapyVar_ds.Tables[0].Columns.Add("kod_novy", typeof(int));
                etapyVar_ds.Clear();
                ds_pol.Tables.Remove("r_etapy_var");
                ds_pol.Tables.Add(etapyVar_ds.Tables[0].Copy());

                DataSet polRozp_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
                polRozp_ds.Tables[0].Columns.Add("kod_novy", typeof(int));
                polRozp_ds.Clear();
                ds_pol.Tables.Remove("r_polozky");
                ds_pol.Tables.Add(polRozp_ds.Tables[0].Copy());

                // c_partneri and c_mj are added without rows. Importuj strips every table whose
                // name begins with c before the batch save.
                DataSet part_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_partneri");
                part_ds.Tables[0].Rows.Clear();
                part_ds.AcceptChanges();

                ds_pol.Tables.Add(part_ds.Tables[0].Copy());

                DataSet mj_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                mj_ds.Tables[0].Rows.Clear();
                mj_ds.AcceptChanges();
                ds_pol.Tables.Add(mj_ds.Tables[0].Copy());

            }
            return ds_pol;
        }


        //metoda pro vytvoreni struktury datasetu se slovniky
        private void VytvorDSSR()
        {
            // Gives sr_ds its shape before real data exist: the list table with a default row, all
            // SR types with kod>0, and empty clones of c_sr_pol and c_sr_koef. Clone copies only
            // the schema. importCteni_OnAfterStavba later replaces sr_ds through VratDSSR.
            sr_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_seznam");
            DataSet ds_typSR = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "*" }, "kod>0");
            sr_ds.Tables.Add(ds_typSR.Tables[0].Copy());
            sr_ds.Tables[1].TableName = "c_sr_typy";

            DataSet sr_pol_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_pol");

            sr_ds.Tables.Add(sr_pol_ds.Tables[0].Clone());
            sr_ds.Tables[2].TableName = "c_sr_pol";

            DataSet sr_koef_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_sr_koef");
            sr_ds.Tables.Add(sr_koef_ds.Tables[0].Clone());
            sr_ds.Tables[3].TableName = "c_sr_koef";

            // These Relations.Add overloads also create constraints, so every child key needs a
            // parent row. The child tables are empty at this point, so nothing can violate them
            // yet.
            sr_ds.Relations.Add("Rel_c_sr_seznam__c_sr_pol", sr_ds.Tables["c_sr_seznam"].Columns["kod"], sr_ds.Tables["c_sr_pol"].Columns["k_sr"]);
            sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_typy", sr_ds.Tables["c_sr_typy"].Columns["kod"], sr_ds.Tables["c_sr_pol"].Columns["k_typ_sr"]);
            sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_koef", sr_ds.Tables["c_sr_pol"].Columns["kod"], sr_ds.Tables["c_sr_koef"].Columns["k_psr"]);

            sr_ds.AcceptChanges();
        }

        //metoda pro vytvoreni struktury datasetu s KV
        private void VytvorDSKV()
        {
            // Same shape-building as VytvorDSSR, for the KV dictionary. importCteni_OnAfterStavba
            // replaces kv_ds later through VratDSKV.
            kv_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kv_seznam");
            DataSet ds_typKV = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_kv_typy", new string[] { "*" }, "kod>0");
            kv_ds.Tables.Add(ds_typKV.Tables[0].Copy());
            kv_ds.Tables[1].TableName = "c_kv_typy";

            DataSet kv_pkv_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kv_pkv");

            kv_ds.Tables.Add(kv_pkv_ds.Tables[0].Clone());
            kv_ds.Tables[2].TableName = "c_kv_pkv";

            DataSet kv_koef_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_kv_koef");
            kv_ds.Tables.Add(kv_koef_ds.Tables[0].Clone());
            kv_ds.Tables[3].TableName = "c_kv_koef";

            kv_ds.Relations.Add("Rel_c_kv_seznam__c_kv_pkv", kv_ds.Tables["c_kv_seznam"].Columns["kod"], kv_ds.Tables["c_kv_pkv"].Columns["k_kv"]);
            kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_typy", kv_ds.Tables["c_kv_typy"].Columns["kod"], kv_ds.Tables["c_kv_pkv"].Columns["k_typ_pkv"]);
            kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_koef", kv_ds.Tables["c_kv_pkv"].Columns["kod"], kv_ds.Tables["c_kv_koef"].Columns["k_pkv"]);

            kv_ds.AcceptChanges();
        }


        ///<summary>
        ///Metoda pro ziskani slovniku kolekce vlastnosti z sql serveru
        ///</summary>
        /// <param name="k_kv">Kod slovniku nakladove kolekce na sql serveru</param>
        public void VratDSKV(int k_kv)
        {
            // One batch of four statements returns the list row, all types, the dictionary's items
            // and those items' coefficients. k_kv is an int, so only a number is formatted into
            // the SQL.
            string sql_1 = string.Format("SELECT     c_kv_seznam.*  FROM" +

                                         " c_kv_seznam where kod = {0};" +

                                         "select * from c_kv_typy;" +

                                         "select   c_kv_pkv.* from c_kv_pkv where c_kv_pkv.k_kv={0};" +

                                         "SELECT  c_kv_koef.* FROM c_kv_koef INNER JOIN " +
                                         "c_kv_pkv ON c_kv_koef.k_pkv = c_kv_pkv.kod WHERE (c_kv_pkv.k_kv = {0})",
                                         k_kv);

            kv_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_1);
            // Result sets are named by position, matching the order of the four SELECTs above.
            kv_ds.Tables[0].TableName = "c_kv_seznam";
            kv_ds.Tables[1].TableName = "c_kv_typy";
            kv_ds.Tables[2].TableName = "c_kv_pkv";//zkopirovano do r_kv_vzorce
            kv_ds.Tables[3].TableName = "c_kv_koef";//zkopirovano do r_kv_koef


            // The relations create constraints, so Add throws if a c_kv_pkv row has a k_typ_pkv
            // with no c_kv_typy row, or a coefficient has no item. _r_zakazka_var_kv_sr_kopie
            // walks Rel_c_kv_pkv__c_kv_koef with GetChildRows.
            kv_ds.Relations.Add("Rel_c_kv_seznam__c_kv_pkv", kv_ds.Tables["c_kv_seznam"].Columns["kod"], kv_ds.Tables["c_kv_pkv"].Columns["k_kv"]);
            kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_typy", kv_ds.Tables["c_kv_typy"].Columns["kod"], kv_ds.Tables["c_kv_pkv"].Columns["k_typ_pkv"]);
            kv_ds.Relations.Add("Rel_c_kv_pkv__c_kv_koef", kv_ds.Tables["c_kv_pkv"].Columns["kod"], kv_ds.Tables["c_kv_koef"].Columns["k_pkv"]);
            kv_ds.AcceptChanges();
        }

        ///<summary>
        ///Metoda pro ziskani slovniku stavebni recepty z sql serveru
        ///</summary>
        /// <param name="k_sr">Kod slovniku stavebni recepty</param>
        public void VratDSSR(int k_sr)
        {
            // Mirrors VratDSKV for the SR dictionary, with the same four-statement batch and
            // positional naming.
            string sql_1 = string.Format("SELECT     c_sr_seznam.*  FROM" +

                                         " c_sr_seznam where kod = {0};" +

                                         "select * from c_sr_typy;" +

                                         "select   c_sr_pol.* from c_sr_pol where c_sr_pol.k_sr={0};" +

                                         "SELECT  c_sr_koef.* FROM c_sr_koef INNER JOIN " +
                                         "c_sr_pol ON c_sr_koef.k_psr = c_sr_pol.kod WHERE (c_sr_pol.k_sr = {0})",
                                         k_sr);

            sr_ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_1);
            sr_ds.Tables[0].TableName = "c_sr_seznam";
            sr_ds.Tables[1].TableName = "c_sr_typy";
            sr_ds.Tables[2].TableName = "c_sr_pol";//zkopirovano do r_sr_vzorce
            sr_ds.Tables[3].TableName = "c_sr_koef";//zkopirovano do r_sr_koef


            // _r_zakazka_var_kv_sr_kopie follows Rel_c_sr_pol__c_sr_koef to copy the coefficients
            // of each SR item.
            sr_ds.Relations.Add("Rel_c_sr_seznam__c_sr_pol", sr_ds.Tables["c_sr_seznam"].Columns["kod"], sr_ds.Tables["c_sr_pol"].Columns["k_sr"]);
            sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_typy", sr_ds.Tables["c_sr_typy"].Columns["kod"], sr_ds.Tables["c_sr_pol"].Columns["k_typ_sr"]);
            sr_ds.Relations.Add("Rel_c_sr_pol__c_sr_koef", sr_ds.Tables["c_sr_pol"].Columns["kod"], sr_ds.Tables["c_sr_koef"].Columns["k_psr"]);
            sr_ds.AcceptChanges();
        }

        ///<summary>
        ///Metoda pro smazani objektu v aspe 7.4 prepsanych pri Import nabidek jako rozpoctu
        ///</summary>
        private void SmazPrepsaneEtapy()
        {
            // Called only on the Importuj branch that writes into an existing variant, after the
            // imported nodes have been moved there. Each queued row supplies kod and k_predch to
            // VratIPrvek, and the element's mark and name are logged before deletion, so the log
            // shows what was replaced.
            if (_KodySmazanenychObjektu.Count > 0)
            {
                IEtapa smazat_eta = null;
                foreach (DataRow row_eta in _KodySmazanenychObjektu)
                {
                    smazat_eta = _var.VratIPrvek((int)row_eta["kod"], (int)row_eta["k_predch"]) as IEtapa;
                    strLogFile.WriteLine(string.Format("\t\t "+StringResource.LoadStringCLI("strPuvodniObjZmazan")+"  [{0}] - {1}",
                                                       ((IRstrom)smazat_eta).VratVlastnost("znacka").ToString().Trim(),
                                                       ((IRstrom)smazat_eta).VratVlastnost("nazev").ToString().Trim()));
                    smazat_eta.SmazPrvek();
                }
            }
        }

        ///<summary>
        ///Metoda pro zpracovani importu a zapsani na SQL Server
        ///</summary>
        ///<param name="ds7">Dataset se vsemi daty z Aspe 7.4</param>>
        ///<param name="volbyImportu">Konfigurace importu</param>>
        ///<param name="buffLog">hodnota out, slouzi k zpracovani navratoveho logu</param>>
        public int Importuj(DataSet ds7, KonfImportuNab volbyImportu, out byte[] buffLog)
        {



            // The inputs are stored in fields first, because every conversion method reads
            // all_fxp_ds and ki from there.
            all_fxp_ds = ds7;
            ki = volbyImportu;
            // GetTempFileName creates an empty file, so opening it with FileMode.Open succeeds.
            // The writer uses the system default encoding.
            string TmpFile = Path.GetTempFileName();
            FileStream TmpFileLog = new FileStream(TmpFile, FileMode.Open);
            strLogFile = new StreamWriter(TmpFileLog, Encoding.Default);

            // The dictionaries get an initial shape before the target structure is built. Both are
            // reloaded later for the variant's own k_kv and k_sr.
            VytvorDSKV();
            VytvorDSSR();//vytvoreni stukturu a konstanty v hlavni zakazce

            kv_ds.AcceptChanges();//potvrzeni datasetu se strukturou vyplněnou konstantama


            sr_ds.AcceptChanges();

            // The structure must exist before conversion, because KonvertujDataMeziDatasety writes
            // into its Rows[0] headers. Conversion also sets _zak, which the next line needs.
            A8ds = VratDSStrukturProImpNabiJakoRozp();//hlavni struktura tabulek
            KonvertujDataMeziDatasety();

            // Links the batch's variant header to the zakazka that conversion created or found.
            A8ds.Tables["r_zakazky_var"].Rows[0]["k_zakazka"] = _zak.KodVety;

            strLogFile.WriteLine(StringResource.LoadStringCLI("strKonecPripravyDat"));

            try
            {
                // Seeding from a new Guid hash gives each call its own independently seeded
                // generator for kod_nov.
                Random rnd = new Random(Guid.NewGuid().GetHashCode());

                //!!!!!!!!!Pridani nahodneho cisla na ktere se pote save hleda novou verzi poctu polozek v davce!!!!!!!!!!!
                int kod_nov = rnd.Next(1999999999);
                // The loop runs backwards because Remove shifts later tables down; going forwards
                // would skip the table after each removed one. Tables starting with c and
                // r_zakazky are dropped because the zakazka already exists and the catalogue rows
                // that were needed went in directly through ZalozNovouVetu.
                for (int i = A8ds.Tables.Count - 1; i >= 0; i--)
                {
                    string tabulka = A8ds.Tables[i].TableName;
                    if (tabulka.StartsWith("c") || tabulka == "r_zakazky")
                        A8ds.Tables.Remove(tabulka);
                }


                // Writes the negative-keyed rows as a batch tagged with kod_nov. The same number
                // goes into prm[9] below, which ties the procedure call to this batch.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetyDoDavky(A8ds, true, kod_nov);

                SqlParameter[] prm = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VytvorDocasneTabulkyStruktur");

                // The two copy kinds are turned into the name list the procedure expects. The else
                // branch would send a single null entry instead.
                AspeServer.Interface.KOPIE_CEHO[] copyItems = {AspeServer.Interface.KOPIE_CEHO.KOPIE_POLOZKY_VAZBY,
                                            AspeServer.Interface.KOPIE_CEHO.POLOZKY_KALKULACI_SE_SAZBAMI
                                        };
                SQLVarcharListCreator sqlvarchlist = new SQLVarcharListCreator();
                prm[0].Value = 3;
                sqlvarchlist = new SQLVarcharListCreator();
                if ((copyItems != null) && (copyItems.Length > 0))
                {
                    foreach (AspeServer.Interface.KOPIE_CEHO item in copyItems)
                    {
                        sqlvarchlist.AddValue(AspeServer.Interface.KopieCehoJmena.JmenoProProceduru(item));
                    }
                }
                else
                {
                    sqlvarchlist.AddNull();
                }
                prm[2].Value = sqlvarchlist.GetList();
                prm[3].Value = -1;
                prm[4].Value = 0;


                prm[5].Value = _zak.KodVety;


                prm[6].Value = 1;
                prm[8].Value = -10;
                // prm[8] is switched to InputOutput so the value the procedure writes back can be
                // read after the call. It goes in as -10.
                prm[8].Direction = ParameterDirection.InputOutput;
                prm[9].Value = kod_nov;

                // Only the catch block below resets this longer timeout.
                modulAspeServer.modulAspeSpravce.TimeOutNastav(300);//masivni tabulky, je zapotrebi vice casu (5min)
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VytvorDocasneTabulkyStruktur", prm);//vraceni nove alokovane zakky a prace


                // The value returned in prm[8] is treated as the code of the variant the procedure
                // built from the batch.
                int k_nova_var = (int)prm[8].Value;
                // For a new zakazka, the procedure's variant becomes current and the variant made
                // by NovaZakazka is deleted. _var is then re-read, so the recalculation and the
                // return value refer to the new variant.
                if (ki.typ_uzlu_volano == TYP_UZLU.ZAKAZKA)
                {
                    _zak.NastavAktualniVariantu(k_nova_var, true);

                    _var.SmazPrvek();

                    _var = _zak.VratAktualniVariantu();


                }
                else
                {


                    // For an existing stavba or variant, the new variant is opened only as a
                    // carrier. Its items are reassigned to _var's code, and the nodes below its
                    // tree node are re-parented under _var's tree node.
                    IVarianta otevVar = modulAspeSpravce.AspeAspe.OtevriVariantu(k_nova_var);

                    //prohozeni kodu var
                    string pp = string.Format(@"update rpol
								set k_varianta = {2}
								from r_polozky rpol
								join uf_Nasledniky({1}, 15) uf on rpol.kod = uf.k_vety
								where rpol.k_varianta <> {2}

								update r_strom
									set k_predch = {0}
								where k_predch = {1} and k_typ_uzlu = 12", _var.KodRStrom,
                                                                            otevVar.KodRStrom,
                                                                            _var.KodVety);

                    // In the SQL above, {0} is _var's tree code, {1} the carrier's tree code and
                    // {2} _var's record code. The first UPDATE rewrites k_varianta of each item
                    // found by uf_Nasledniky under the carrier. The second moves the type 12 nodes
                    // whose parent is the carrier.
                    modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(pp, "r_strom");


                    //smazani prepsanych objektu
                    SmazPrepsaneEtapy();

                    // The carrier is deleted only after the move and after SmazPrepsaneEtapy, once
                    // the imported nodes no longer hang under it.
                    otevVar.SmazPrvek();//smazani vytvorene zahlavi
                }
                strLogFile.WriteLine(StringResource.LoadStringCLI("strKonecZapisuDat"));
                // Recalculates KV and SR for the final variant and saves them. VratModulAspe is
                // paired with UvolniModulAspe on the next line.
                modulAspeSpravce.VratModulAspe().KVSR_PrepocetSeSejvem(_var);
                modulAspeSpravce.UvolniModulAspe();
                strLogFile.WriteLine(StringResource.LoadStringCLI("strDataKVprepoctena"));

                strLogFile.WriteLine(StringResource.LoadStringCLI("strImportDokoncen"));

                // The writer is flushed and closed, then the file is reopened for reading so its
                // whole content can be zipped. The finally block closes the writer again.
                strLogFile.Flush();
                strLogFile.Close();
                TmpFileLog.Close();

                TmpFileLog = new FileStream(TmpFile, FileMode.Open);
                MemoryStream ms1 = ZipniStream(TmpFileLog);
                TmpFileLog.Close();

                // ZipniStream leaves the memory stream positioned at its end, so it is rewound
                // before its bytes are copied into buffLog.
                buffLog = new byte[ms1.Length];

                ms1.Seek(0, SeekOrigin.Begin);

                ms1.Read(buffLog, 0, buffLog.Length);

                ms1.Close();
                ms1 = null;

                // Returns the record code of the variant that now holds the imported data.
                return _var.KodVety;

            }
            catch (Exception)
            {
                // On failure the raised command timeout is restored and the exception propagates
                // unchanged. buffLog is never filled because the method exits by throwing.
                modulAspeSpravce.TimeOutReset();
                throw;
            }
            finally
            {
                // Closes the log writer on every exit. On success it was already closed above.
                strLogFile.Close();
            }
        }


        /// <summary>
        /// Called once from KonvertujDataMeziDatasety after the variant header row has been filled.
        /// It picks the KV and SR dictionaries from g_param, overriding ki.k_kv and ki.k_sr written
        /// just before, then loads them and copies their formulas into the batch. Next it obtains
        /// _zak and _var: a new zakazka under the utvar KodExUtvaru at zakazka level, otherwise the
        /// chosen variant and its parent. Finally it probes the price estimator to set
        /// pocitej_podle_vzorce.
        /// </summary>
        private void importCteni_OnAfterStavba()
        {
            // An NC variant takes k_kv_nerozvinuty and every other price type takes
            // k_kv_rozvinuty. k_sr always comes from k_sr_rozvinuty.
            if (ki.typ_var == TypCeny_Varianta.NC)
            {
                A8ds.Tables["r_zakazky_var"].Rows[0]["k_kv"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_kv_nerozvinuty", "g_param");

            }
            else//zadani v OC a v prim.cenach
            {
                A8ds.Tables["r_zakazky_var"].Rows[0]["k_kv"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_kv_rozvinuty", "g_param");
            }


            A8ds.Tables["r_zakazky_var"].Rows[0]["k_sr"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_rozvinuty", "g_param");
            A8ds.Tables["r_zakazky"].Rows[0]["k_provadi"] = ki.KodExUtvaru == null ? DBNull.Value : (object)ki.KodExUtvaru;

            //ziskani dat ze slovníků v hlavici zakazky
            VratDSKV((int)A8ds.Tables["r_zakazky_var"].Rows[0]["k_kv"]);
            VratDSSR((int)A8ds.Tables["r_zakazky_var"].Rows[0]["k_sr"]);
            _defaultyZakazkyVar();// zafiskani defautlnich hodnot o importu

            //zkopirovani struktury budoucich kV a SR z slovniku
            _r_zakazka_var_kv_sr_kopie();

            // A new zakazka is created only in this branch, and KodExUtvaru must then hold a value
            // for the int cast.
            if (ki.typ_uzlu_volano == TYP_UZLU.ZAKAZKA)//pouze nova zakazka
            {
                int k_utvaru = (int)ki.KodExUtvaru;

                IUtvar atuUtvar = modulAspeSpravce.VratModulAspe().OtevriUtvar(k_utvaru);
                modulAspeSpravce.UvolniModulAspe();

                DataSet dsZak = new DataSet();
                DataSet dsVar = new DataSet();
                // NovaZakazka receives copies so it works on its own tables. kod_novy is removed
                // because it is a helper column added in VratDSStrukturProImpNabiJakoRozp.
                dsZak.Tables.Add(A8ds.Tables["r_zakazky"].Copy());
                dsVar.Tables.Add(A8ds.Tables["r_zakazky_var"].Copy());
                dsVar.Tables[0].Columns.Remove("kod_novy");

                _zak = atuUtvar.NovaZakazka(dsZak, dsVar);

                // The real code replaces -1 in the batch's zakazka row.
                A8ds.Tables["r_zakazky"].Rows[0]["kod"] = _zak.KodVety;

                dsZak.Dispose();
                dsZak = null;

                dsVar.Dispose();
                dsVar = null;

                _var = _zak.VratAktualniVariantu();



            }
            else if (ki.typ_uzlu_volano == TYP_UZLU.STAVBA || ki.typ_uzlu_volano == TYP_UZLU.VARIANTA)
            {
                // For a stavba or variant node, kod_uzlu_volano is opened as the variant and its
                // parent is taken as the zakazka.
                _var = AspeVratInterface.VratIPrvek(TYP_UZLU.VARIANTA, (int)ki.kod_uzlu_volano) as IVarianta;
                _zak = (_var as IPrvek).Parent as IZakazka;
            }

            // sr7Zameny is loaded for the variant's own k_sr, so KTypSR maps construction-part
            // types against that dictionary.
            sr7Zameny = _var.VratKodyZamenSRTypuImpv7((int)_var.VratVlastnost("k_sr"));
            odhadovadloCen = _var.VratPocitadloOdhadovadloCen;
            // The probe pushes 1000 through the estimator once. PC: if ZjistiHodnotuPKVNaZakladeOC
            // leaves vstup at 1000 and returns prime equal to vysledek, the formula has no effect
            // and pocitej_podle_vzorce becomes false; any change keeps it true. NC: it becomes
            // false only if vstup stays 1000 and the returned direct price is also 1000. For other
            // price types it stays true.
            decimal vstup = 1000;
            decimal vysledek = 0;
            decimal prime = 0.0M;
            pocitej_podle_vzorce = true;

            if (ki.typ_var == TypCeny_Varianta.PC)//zadani v NC
            {
                decimal puv_hodnota = vstup;
                prime = odhadovadloCen.ZjistiHodnotuPKVNaZakladeOC(KodPkvAktualniPrimeCeny, ref vstup, out vysledek);
                pocitej_podle_vzorce = !(vstup == puv_hodnota && prime == vysledek);

            }
            else if (ki.typ_var == TypCeny_Varianta.NC)//zadani v prim.cenach
            {
                decimal puv_hodnota = vstup;
                prime = odhadovadloCen.VratNCvPrimychCenach(ref vstup);
                pocitej_podle_vzorce = !(vstup == puv_hodnota && prime == vstup);
            }
        }

        ///<summary>
        ///Metoda pro zkonvertovani a zmigrovani struktur datasetu z Aspe 7.4 do Aspe 8.2
        ///</summary>
        private void KonvertujDataMeziDatasety()
        {
            // Fills the zakazka and variant header rows, registers the variant as the root r_strom
            // node, then hands over to importCteni_OnAfterStavba and ImportObjektu. The source
            // zakazky table must have at least one row.
            strLogFile.WriteLine(StringResource.LoadStringCLI("strSestavovaniDocasnychTabulek"));

            //pockvoli zakazka
            DataRow zakazkyCast = all_fxp_ds.Tables["zakazky"].Rows[0];
            DataRow zakazkyDst = A8ds.Tables["r_zakazky"].Rows[0];

            // -1 is the batch code for the header. In the zakazka branch of
            // importCteni_OnAfterStavba it is replaced by the real code once NovaZakazka runs.
            zakazkyDst["kod"] = -1;
            zakazkyDst["znacka"] = ki.znacka;
            zakazkyDst["nazev"] = ki.nazev;
            zakazkyDst["k_provadi"] = ki.KodExUtvaru == null ? DBNull.Value : (object)ki.KodExUtvaru;

            zakazkyDst["pocet_des_mnoz_pr"] = 6;

            //nacteni a prirazeni sazeb DPH z g_param
            object hodn = modulAspeSpravce.AspeTabulky.VratHodnotu("sazba1", "g_param", "kod>0");
            // DPH rates come from g_param. A DBNull rate falls back to 0, 5 or 19 for sazba1,
            // sazba2 and sazba3 respectively.
            if (hodn != (object)DBNull.Value)
                zakazkyDst["sazba1"] = (decimal)hodn;
            else
                zakazkyDst["sazba1"] = 0M;
            hodn = modulAspeSpravce.AspeTabulky.VratHodnotu("sazba2", "g_param", "kod>0");
            if (hodn != (object)DBNull.Value)
                zakazkyDst["sazba2"] = (decimal)hodn;
            else
                zakazkyDst["sazba2"] = 5M;
            hodn = modulAspeSpravce.AspeTabulky.VratHodnotu("sazba3", "g_param", "kod>0");
            if (hodn != (object)DBNull.Value)
                zakazkyDst["sazba3"] = (decimal)hodn;
            else
                zakazkyDst["sazba3"] = 19M;
            zakazkyDst["k_jazyk"] = 1;
            zakazkyDst["zaokrou_jc"] = 2;
            zakazkyDst["typ_valorizace"] = 0;

            //pockvoli Varianta

            DataRow cast_varianta = A8ds.Tables["r_zakazky_var"].Rows[0];
            // The variant header also uses -1. _r_zakazka_var_kv_sr_kopie copies this value into
            // k_varianta of every formula row, and items use -1 as k_varianta too.
            cast_varianta["kod"] = -1;
            cast_varianta["kod_novy"] = -1;
            cast_varianta["znacka"] = "V1";
            cast_varianta["nazev"] = "varianta 1";
            cast_varianta["nazev_jazyk"] = "";

            // Dates are taken only when the source has a zahajeni column, and dokonceni is then
            // assumed to be present too. _kontrolaData maps missing or too-old dates.
            if (zakazkyCast.Table.Columns.Contains("zahajeni"))
            {
                cast_varianta["zahajeni"] = _kontrolaData(zakazkyCast["zahajeni"]);
                cast_varianta["dokonceni"] = _kontrolaData(zakazkyCast["dokonceni"]);
            }
            // These two values are overwritten from g_param in importCteni_OnAfterStavba.
            cast_varianta["k_kv"] = ki.k_kv;
            cast_varianta["k_sr"] = ki.k_sr;
            // Several of these g_param values are read again in _defaultyZakazkyVar. That method
            // runs later and writes the same columns.
            cast_varianta["k_sr_inv"] = modulAspeSpravce.AspeTabulky.VratHodnotu("k_sr_inv", "g_param", "kod>0");
            cast_varianta["kop_vv_dod"] = modulAspeSpravce.AspeTabulky.VratHodnotu("kop_vv_dod", "g_param", "kod>0");
            cast_varianta["VKLAD_PR_DZ"] = modulAspeSpravce.AspeTabulky.VratHodnotu("VKLAD_PR_DZ", "g_param", "kod>0");
            cast_varianta["PRIRAZ_PR_SD"] = modulAspeSpravce.AspeTabulky.VratHodnotu("PRIRAZ_PR_SD", "g_param", "kod>0");
            cast_varianta["k_dz_def"] = modulAspeSpravce.AspeTabulky.VratHodnotu("k_dz_def", "g_param", "kod>0");
            cast_varianta["typ_ceny_pr_def"] = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_ceny_pr_def", "g_param", "kod>0");
            cast_varianta["typ_sazby_def"] = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_sazby", "g_param", "kod>0");
            cast_varianta["typ_skupina_pr_def"] = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_skupina_pr_def", "g_param", "kod>0");
            // The currency is looked up by the mark Kč in c_meny and created there directly on the
            // server when missing.
            cast_varianta["k_mena"] =
                        VytvorNeboVratNavazujici("c_meny", "znacka", "Kč", true);
            cast_varianta["kurz"] = 1;
            cast_varianta["typ_ceny"] = ki.typ_var;



            // Root tree node, with parent 0 and record -1 (the variant header). This is the first
            // node, so it gets code -1, which ImportObjektu uses as the parent of every object.
            int k_predch = _pridej_odkaz_r_strom(TYP_UZLU.VARIANTA, 0, -1);
            strLogFile.WriteLine(string.Format(StringResource.LoadStringCLI("strStavba")+" [{0}] - {1} \n "+StringResource.LoadStringCLI("strVarianta")+" [{2}] {3}",
                                                        zakazkyDst["znacka"], zakazkyDst["nazev"],
                                                        cast_varianta["znacka"], cast_varianta["nazev"]));

            // Must run before ImportObjektu, because it sets pocitej_podle_vzorce, odhadovadloCen
            // and sr7Zameny, which the construction-part and item import rely on.
            importCteni_OnAfterStavba();

            ImportObjektu(k_predch);


        }


        ///<summary>
        ///Metoda pro Import objektu osetrena KONVENCE Objekt si vybere jen v tom pripade, ze je v falesnem Nadrazenem
        ///objektu
        ///</summary>
        /// <param name="k_predch">Kod predchazejiciho prvku ve smyslu stromoveho schematu</param>
        private void ImportObjektu(object k_predch)
        {
            // Every source object consumes a stage code even when it is not selected, because the
            // counter is decremented before the check; an unselected row is never added, which
            // leaves a gap. Example: object A (not selected), then B (selected): A takes -1 and is
            // dropped, and B is stored with kod -2.
            foreach (DataRow objekt in all_fxp_ds.Tables["Objekty"].Rows)
            {
                k_vety_r_etapy--;
                DataRow newEta = A8ds.Tables["r_etapy_var"].NewRow();

                newEta["kod"] = k_vety_r_etapy;
                newEta["kod_novy"] = k_vety_r_etapy;

                newEta["znacka"] = objekt["etapa"].ToString().Trim();
                newEta["nazev"] = objekt["nazev"].ToString().Trim();

                strLogFile.WriteLine(string.Format("\t"+StringResource.LoadStringCLI("strObjekty")+" [{0}] - {1} ", newEta["znacka"], newEta["nazev"]));
                // An object is imported only if some vybrane row has its trimmed mark in CObjektu.
                // Its row and tree node then become the parent for the object's budgets.
                if (all_fxp_ds.Tables["vybrane"].Select(string.Format("CObjektu='{0}'", newEta["znacka"])).Length > 0)
                {
                    newEta["zahajeni"] = _kontrolaData(objekt["zahajeni"]);
                    newEta["dokonceni"] = _kontrolaData(objekt["dokonceni"]);

                    newEta["typ_objektu"] = (byte)0;
                    if (objekt["mj"] != DBNull.Value)
                    {
                        object kmj = ki.sl_mj[objekt["mj"].ToString().ToUpper().Trim()];
                    }
                    newEta["mnozstvi"] = 1.0M;//v 8.2 toto pole nelze zadat v uzlu objektu
                    A8ds.Tables["r_etapy_var"].Rows.Add(newEta);

                    // The object node hangs under the variant node. Trace with the first object
                    // selected: stage -1, node -2 with parent -1; its first budget then gets stage
                    // -2 and node -3 with parent -2.
                    int k_predch_pol = _pridej_odkaz_r_strom(TYP_UZLU.ETAPA, k_predch, k_vety_r_etapy);
                    // The untrimmed etapa value goes into the budget filter, so it must match the
                    // cobjektu values as stored.
                    ImportRozpoctu(objekt["etapa"].ToString(), newEta, k_predch_pol);
                }
            }

        }

        /// <summary>
        /// Metoda pro zmigrovani kodu stavebnich diluu
        /// </summary>
        /// <param name="chr_s">hodnota z aspe 7.2</param>
        /// <returns>kod typu SR z 8.2</returns>
        public object KTypSR(object chr_s)
        {
            // Maps a source construction-part type to an SR type code. It tries the exact key
            // first, then the row keyed H, then the first row of sr7Zameny, so the chain needs at
            // least one row. The result is that row's typy_kod.
            object returnValue;
            returnValue = sr7Zameny.Rows.Find(chr_s);
            if (returnValue == null)
            {
                returnValue = sr7Zameny.Rows.Find("H");
                if (returnValue == null && sr7Zameny.Rows.Count > 0)
                    returnValue = sr7Zameny.Rows[0];
            }

            return ((DataRow)returnValue)["typy_kod"];
        }



        ///<summary>
        ///Metoda pro Import rozpocetu do objektu
        ///</summary>
        ///<param name="objekt">Znacka rozpoctu</param>
        ///<param name="dr_objektu">Datovy radek z datasetu definovaneho uz v metode ImportObjektu()</param>
        ///<param name="k_predch">Kod predchazejiciho prvku ve smyslu stromoveho schematu</param>

        private void ImportRozpoctu(string objekt, DataRow dr_objektu, object k_predch)
        {
            // Budgets of the object are selected by cobjektu equal to the object's mark. Each one
            // becomes another r_etapy_var row under the object, drawing from the same stage
            // counter, so unselected budgets leave gaps too.
            string flt = string.Format("cobjektu = '{0}'", objekt);
            foreach (DataRow rozpocet in all_fxp_ds.Tables["Rozpocty"].Select(flt))
            {
                k_vety_r_etapy--;
                DataRow newEta = A8ds.Tables["r_etapy_var"].NewRow();

                newEta["kod"] = k_vety_r_etapy;
                newEta["kod_novy"] = k_vety_r_etapy;

                newEta["znacka"] = rozpocet["cis_rozp"].ToString().Trim();
                newEta["nazev"] = rozpocet["text"].ToString().Trim();

                strLogFile.WriteLine(string.Format("\t"+StringResource.LoadStringCLI("strRozpocet")+" [{0}] - {1}", newEta["znacka"], newEta["nazev"]));
                // #617146 - Update Objektu u premazavani
                DataRow[] objs = all_fxp_ds.Tables["vybrane"].Select(string.Format("CObjektu='{0}' AND cis_rozp='{1}'", dr_objektu["znacka"], newEta["znacka"]));
                // A budget is imported only when vybrane has a row for this object and budget. If
                // that row carries a positive kod, it names an existing stage that is being
                // overwritten.
                if (objs.Length > 0)
                {
                    if (objs[0]["kod"] != DBNull.Value && (int)objs[0]["kod"] > 0)
                    {
                        // tenhle kod se musi zmazat az po vytvoreni zakky
                        _KodySmazanenychObjektu.Add(objs[0]);
                        strLogFile.WriteLine(string.Format("\t\t "+StringResource.LoadStringCLI("strObjektBudePrepsan")+ " [{0}] - {1}", newEta["znacka"], newEta["nazev"]));
                    }
                    // Budget dates come from the object's stage row, which _kontrolaData has
                    // already normalised.
                    newEta["zahajeni"] = dr_objektu["zahajeni"];
                    newEta["dokonceni"] = dr_objektu["dokonceni"];
                    newEta["mnozstvi"] = 1.0M;

                    newEta["typ_objektu"] = (byte)0;

                    A8ds.Tables["r_etapy_var"].Rows.Add(newEta);

                    // The budget node hangs under the object node. Parts and items below it are
                    // matched by fltX, which tests the etapa and c_rozpoctu columns.
                    int k_predch_ro = _pridej_odkaz_r_strom(TYP_UZLU.ETAPA, k_predch, k_vety_r_etapy);
                    string fltX = string.Format("etapa = '{0}' AND c_rozpoctu = '{1}'", objekt, rozpocet["cis_rozp"]);

                    ImportSD(fltX, k_predch_ro);
                }
            }
        }
        /// <summary>
        /// Without a source SD table, the budget's items are imported directly and ZalozSD builds
        /// parts from the first character of each item mark. Otherwise each SD row matching the
        /// budget filter becomes an r_stav_dily row and tree node, and only items with that row's
        /// cis_sd are imported under it.
        /// </summary>
        private void ImportSD(string flt, object k_predch)
        {

            //bez tabulky SD se stavebni dily zakladaji podle znacek polozek
            if (all_fxp_ds.Tables["SD"] == null)
            {
                ImportPR(flt, k_predch, true);
            }
            else
            {
                foreach (DataRow row in all_fxp_ds.Tables["SD"].Select(flt))
                {
                    k_vety_SD--;
                    DataRow newSD = A8ds.Tables["r_stav_dily"].NewRow();

                    newSD["kod"] = k_vety_SD;
                    newSD["kod_novy"] = k_vety_SD;

                    newSD["znacka"] = row["cis_sd"].ToString().Trim();
                    // c_stav_dily is searched by mark and a record is created there when missing;
                    // its name is then read back by code. VytvorNeboVratNavazujici cuts trailing
                    // spaces, so marks that differ only by them reach the same record.
                    object k_sd = VytvorNeboVratNavazujici("c_stav_dily", "znacka", row["cis_sd"].ToString(), true);
                    newSD["nazev"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("nazev", "c_stav_dily", "kod=" + k_sd.ToString());
                    strLogFile.WriteLine(string.Format("\t\t"+StringResource.LoadStringCLI("strStavDil")+" [{0}] - {1}", newSD["znacka"], newSD["nazev"]));
                    // The source typ_sd is mapped to the variant's SR type through sr7Zameny.
                    newSD["k_typ_sr"] = KTypSR(row["typ_sd"]);

                    A8ds.Tables["r_stav_dily"].Rows.Add(newSD);

                    int k_predch_sd = _pridej_odkaz_r_strom(TYP_UZLU.SD, k_predch, k_vety_SD);
                    // Narrows the budget filter to one part, e.g. etapa = 'A' AND c_rozpoctu = '1'
                    // AND cis_sd = '02'.
                    string fltX = string.Format("{0} AND cis_sd = '{1}'", flt, row["cis_sd"]);
                    ImportPR(fltX, k_predch_sd, false);
                }
            }
        }

        /// <summary>
        /// Metoda pro Import polozek rozpoctu.
        /// </summary>
        /// <param name="flt">Flter na vyber zdrojove polozky</param>
        /// <param name="k_predch">Kod predchazejiciho prvku ve smyslu stromoveho schematu</param>
        /// <param name="zakl_SD">Bool k rozliseni toho, zda je nutne zakladat Stavebni dily z nadrazenych uzlu. </param>
        private void ImportPR(string flt, object k_predch, bool zakl_SD)
        {
            // k_predch_sd keeps the original parent. When parts are derived from item marks,
            // k_predch is reset per item to the part node from ZalozSD, always under the same
            // budget node, and sr8td carries that part's SR type to the item.
            object k_predch_sd = k_predch;
            DataRow[] pol = all_fxp_ds.Tables["polozky"].Select(flt);
            strLogFile.WriteLine("\t\t\t"+StringResource.LoadStringCLI("strPolozkyRozpoctu"));
            object sr8td = null;
            foreach (DataRow row in pol)
            {
                if (zakl_SD)//importuju jen polozky, bez hieshterii
                {
                    string zn_sd = row["polozka"].ToString().Trim();
                    // An empty mark passes '\0' as the first character. Example: items 1101 and
                    // 1205 under one budget both start with 1, so the first creates the part and
                    // the second finds it again through NajdiSD and shares its node.
                    k_predch = ZalozSD(zn_sd.Length > 0 ? zn_sd[0] : '\0', k_predch_sd, out sr8td);
                }



                // The item row and its r_polozky_subd row share one code from k_vety_PR.
                // k_varianta -1 points at the batch's variant header.
                DataRow newRow = A8ds.Tables["r_polozky"].NewRow();
                DataRow newRowSubd = A8ds.Tables["r_polozky_subd"].NewRow();
                k_vety_PR--;

                newRow["kod"] = k_vety_PR;
                newRow["kod_novy"] = k_vety_PR;
                newRow["k_varianta"] = -1;
                newRow["typ_ciselniku"] = 0;//v 7.4 se vsechny polozky umistovali do vhodneho ciselniku
                newRow["typ_ceny"] = 0;
                // Only a PC variant gets k_typ_pkv and a matching r_kv_hodnoty row tied to the
                // item by k_polozka. That row is added after the prices are known.
                if (ki.typ_var == TypCeny_Varianta.PC)
                {
                    newRow["k_typ_pkv"] = KodPkvAktualniPrimeCeny;

                    //zalozeni hodnot polozek KV
                    dr_sql_r_kv_hodnoty = A8ds.Tables["r_kv_hodnoty"].NewRow();
                    k_vety_r_kv_hodnoty--;
                    dr_sql_r_kv_hodnoty["kod"] = k_vety_r_kv_hodnoty;
                    dr_sql_r_kv_hodnoty["kod_novy"] = k_vety_r_kv_hodnoty;
                    dr_sql_r_kv_hodnoty["k_polozka"] = k_vety_PR;
                    dr_sql_r_kv_hodnoty["k_typ_pkv"] = KodPkvAktualniPrimeCeny;
                }

                newRow["znacka"] = row["polozka"].ToString().Trim();
                newRow["nazev"] = row["popis"].ToString().Trim();
                strLogFile.WriteLine(string.Format("\t\t\t [{0}] - {1}", newRow["znacka"], newRow["nazev"]));
                // For example, a 100-character popis1 keeps characters 0 to 78 before trimming.
                // popis_jazyk below keeps the full text, and a DBNull there becomes an empty
                // string.
                if (row["popis1"] != DBNull.Value)
                {
                    string x = row["popis1"].ToString();//nazev ma byt max 79 znaku
                    if (x.Length > 79)
                        newRow["nazev_jazyk"] = x.Substring(0, 79).Trim();
                    else
                        newRow["nazev_jazyk"] = x.Trim();
                }
                newRow["varianta"] = row["typ"];
                newRow["por_cislo"] = row["pc_pol"];
                newRow["popis"] = row["text"].ToString().Trim();
                newRow["popis_jazyk"] = row["popis1"].ToString().Trim();
                newRow["mnozstvi"] = row["mnozstvi"];
                newRow["mnozstvi_puv"] = row["mnozstvi_p"];

                newRow["produktivita"] = 0.0M;
                newRow["pocet_dnu"] = 0.0M;

                newRow["dz"] = row["dat_zakl"].ToString().Trim();

                // With derived parts, the SR type of the part found or created by ZalozSD is used.
                // Otherwise typ_sd is mapped through KTypSR.
                newRow["k_typ_sr"] = zakl_SD ? sr8td : KTypSR(row["typ_sd"]);//SD other Types
                newRow["typ_skupina"] = (byte)0; //v 7.4 se neresil typ prvku
                newRow["typ_mnozstvi"] = (byte)0; //v 7.4 se vyskytlo jen PC
                newRow["jhm1"] = row["jedn_hmot"];
                newRow["jhm2"] = 0.0M;

                // Units are looked up by upper-cased, trimmed text in ki.sl_mj. An unknown unit
                // stores DBNull, and a DBNull source unit leaves k_mj untouched.
                if (row["mj"] != DBNull.Value)
                {
                    object kmj = ki.sl_mj[row["mj"].ToString().ToUpper().Trim()];
                    newRow["k_mj"] = kmj != null ? kmj : DBNull.Value;
                }

                newRow["fix_cena"] = ki.FixCeny;

                // jedn_cena must be a decimal. It is passed by ref, so the estimator may adjust
                // it, and joc receives the adjusted value.
                decimal oc_p = (decimal)row["jedn_cena"], vysledek = 0, nc_p, prime = 0.0M;

                if (ki.typ_var == TypCeny_Varianta.PC)
                {
                    // The estimator prices the item when the probe found the formula effective, or
                    // when ki.NCcenouSubd is false: prime becomes the KV value and vysledek the
                    // item's jnc. Otherwise the stored nakl_cena is copied to both and the price
                    // is fixed.
                    if (pocitej_podle_vzorce || !ki.NCcenouSubd)
                    {
                        prime = odhadovadloCen.ZjistiHodnotuPKVNaZakladeOC(KodPkvAktualniPrimeCeny, ref oc_p, out vysledek);
                        dr_sql_r_kv_hodnoty["jc"] = prime;
                        newRow["jnc"] = vysledek;


                    }
                    else
                    {
                        if (ki.NCcenouSubd)
                        {
                            newRow["fix_cena"] = true;
                        }
                        newRow["jnc"] = row["nakl_cena"];
                        dr_sql_r_kv_hodnoty["jc"] = row["nakl_cena"];
                    }
                    newRow["joc"] = oc_p;
                    newRow["joc_mena"] = oc_p;
                    A8ds.Tables["r_kv_hodnoty"].Rows.Add(dr_sql_r_kv_hodnoty);//pridnai do tabulky


                }
                else if (ki.typ_var == TypCeny_Varianta.NC)
                {
                    // For an NC variant, jnc comes from VratNCvPrimychCenach when the formula is
                    // effective and from nakl_cena otherwise. No unit prices are set here for
                    // other price types.
                    if (pocitej_podle_vzorce)
                    {
                        nc_p = 0.0M;
                        nc_p = odhadovadloCen.VratNCvPrimychCenach(ref oc_p);
                        newRow["jnc"] = nc_p;
                    }else
                        newRow["jnc"] = row["nakl_cena"];
                    newRow["joc"] = oc_p;
                    newRow["joc_mena"] = oc_p;
                }

                newRow["typ_sazby"] = 0;
                newRow["vymera"] = DBNull.Value;
                // The DBNull on the line above is overwritten at once by the converted measurement
                // text.
                newRow["vymera"] = _KonverzeVV(row["vyraz"], row["vyraz2"], row["mnozstvi"]);

                A8ds.Tables["r_polozky"].Rows.Add(newRow);


                //polozky subd
                newRowSubd["kod"] = k_vety_PR;
                // The subd row repeats the item code as its own code and as k_polozka, takes 100
                // percent of the quantity and copies the item's jnc.
                newRowSubd["kod_novy"] = k_vety_PR;
                newRowSubd["k_polozka"] = k_vety_PR;
                newRowSubd["k_dodavatel"] = DBNull.Value;
                newRowSubd["k_typ_pkv"] = KodPkvAktualniPrimeCeny;
                newRowSubd["procento"] = 100.0M;
                newRowSubd["mnozstvi"] = row["mnozstvi"];
                newRowSubd["jc"] = newRow["jnc"];
                A8ds.Tables["r_polozky_subd"].Rows.Add(newRowSubd);


                //pridani odkazu
                _pridej_odkaz_r_strom(TYP_UZLU.POLOZKA, k_predch, k_vety_PR);
            }

        }

        ///<summary>
        ///Metoda pro zplozeni prvku SD ve smyslu stromoveho schematu. Zde dochazi i k migraci stromovych vazeb
        ///</summary>
        /// <param name="znacka">Znacka rozpoctu</param>
        /// <param name="k_predch">Kod predchazejiciho prvku ve smyslu stromoveho schematu</param>
        /// <param name="k_typ_sr_sd">Vystupujici hodnota slouici k migrace stavebnicih receptu, aby nemusela byt zjistovana s kazdou polozkou</param>
        private int ZalozSD(char znacka, object k_predch, out object k_typ_sr_sd)
        {
            // Quotes in the character are doubled for the filters. Lookup order: a part already in
            // the batch under this parent whose mark starts with the character; the catalogue part
            // with the lowest matching mark; a batch part 0 under this parent; the catalogue part
            // 0; and finally a catalogue part 0 created on the spot with a localised name and no
            // SR type.
            string zn = znacka.ToString().Replace("'", "''");
            int? k_novy_SD = NajdiSD(znacka, k_predch, string.Format("znacka like '{0}%'", zn), out k_typ_sr_sd);
            if (k_novy_SD != null)
                return (int)k_novy_SD;

            // order by znacka makes Rows[0] the lowest matching mark. For example, with catalogue
            // marks 31 and 32, character 3 yields part 31.
            DataSet sd = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_stav_dily", new string[] { "kod", "znacka", "nazev", "k_typ_sr", "k_typ_sr_ps" }, string.Format("znacka like '{0}%' order by znacka", zn));
            if (sd == null || sd.Tables.Count == 0 || sd.Tables[0].Rows.Count == 0)
            {
                k_novy_SD = NajdiSD(znacka, k_predch, "znacka = '0'", out k_typ_sr_sd);
                if (k_novy_SD != null)
                    return (int)k_novy_SD;

                sd = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_stav_dily", new string[] { "kod", "znacka", "nazev", "k_typ_sr", "k_typ_sr_ps" }, "znacka = '0' order by znacka");
                if (sd == null || sd.Tables.Count == 0 || sd.Tables[0].Rows.Count == 0)
                {
                    // If even part 0 is missing it is written to the catalogue. sd still holds
                    // that default-row dataset, so Rows[0] below reads the values just set.
                    sd = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_stav_dily");
                    sd.Tables[0].Rows[0]["znacka"] = "0";
                    sd.Tables[0].Rows[0]["nazev"] = StringResource.LoadStringCLI("strVseobKonstrukceaPrace");
                    sd.Tables[0].Rows[0]["k_typ_sr"] = DBNull.Value;
                    modulAspeSpravce.AspeTabulky.ZalozNovouVetu(sd);
                }
            }
            DataRow newSD = A8ds.Tables["r_stav_dily"].NewRow();
            DataRow xx = sd.Tables[0].Rows[0];
            k_vety_SD--;
            newSD["kod"] = k_vety_SD;
            newSD["kod_novy"] = k_vety_SD;
            newSD["znacka"] = xx["znacka"];
            newSD["nazev"] = xx["nazev"];
            // The chained assignment stores the catalogue SR type in the row and also returns it
            // to the caller, so items under this part reuse it.
            k_typ_sr_sd = newSD["k_typ_sr"] = xx["k_typ_sr"];

            A8ds.Tables["r_stav_dily"].Rows.Add(newSD);
            strLogFile.WriteLine(string.Format("\t\t"+StringResource.LoadStringCLI("strStavDil")+" [{0}] - {1}", newSD["znacka"], newSD["nazev"]));
            // Returns the tree node code, not the part code, because callers use it as the parent
            // of item nodes.
            int k_predch_sd = _pridej_odkaz_r_strom(TYP_UZLU.SD, k_predch, k_vety_SD);
            return k_predch_sd;
        }

        /// <summary>
        /// Reuses a part only if an r_strom node links that part to this exact parent, so the same
        /// mark under another budget yields a new part. Returns the node code and, through the out
        /// parameter, the part's SR type; both are null when nothing matches.
        /// </summary>
        private int? NajdiSD(char znacka, object k_predch, string podmienka, out object k_typ_sr_sd)
        {
            DataRow[] stu_dily = A8ds.Tables["r_stav_dily"].Select(podmienka);
            k_typ_sr_sd = null;

            foreach (DataRow row in stu_dily)
            {
                DataRow[] sd_vazba = A8ds.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = {1} and k_vety = {2}",
                                                          k_predch, (int)TYP_UZLU.SD, row["kod"]));
                if (sd_vazba.Length > 0)
                {
                    k_typ_sr_sd = row["k_typ_sr"];
                    return (int)sd_vazba[0]["kod"];
                }
            }

            return null;
        }

        ///<summary>
        ///Metoda pro konverzi z vykazu ve tvaru NHHH+DDM4 => NDDMHHH4
        ///</summary>
        ///<param name="obj">Zdrojová honota v datasetu z aspe 7.4</param>
        private object _KonverzeVV(object obj, object obj2, object mn)
        {
            // A second text starting with CG takes precedence and is converted with
            // TYP_VYKAZU.DEFAULT. Otherwise a text in the first column is converted with
            // TYP_VYKAZU.VYKAZMETRU, and anything else gives Znacky.XMLEmpty.
            if ((obj2 is string) && ((string)obj2).StartsWith("CG"))
                return Znacky.ImportVvZAspe7((string)obj2, Znacky.TYP_VYKAZU.DEFAULT);
            if (obj is string)
                return Znacky.ImportVvZAspe7((string)obj, Znacky.TYP_VYKAZU.VYKAZMETRU);
            return Znacky.XMLEmpty;
        }

        ///<summary>
        ///Metoda pro konverzi starych dat v aspe 7.4 do 8.2
        ///</summary>
        ///<param name="obj">Zdrojová honota v datasetu z aspe 7.4</param>
        private object _kontrolaData(object obj)
        {
            // DBNull becomes the current time, a date on or before the cutoff in the code becomes
            // DateTime.MinValue, and later dates pass through unchanged. A value that is not a
            // DateTime makes the cast throw; the catch swallows the exception and the value is
            // returned as it came.
            try
            {
                if (obj != DBNull.Value)
                {

                    if (((DateTime)obj).CompareTo(new DateTime(1899, 12, 30)) <= 0)
                    {
                        obj = DateTime.MinValue;
                    }
                }
                else
                {
                    //JEN cistě z důvodu prechodu na verzi 8.3
                    obj = DateTime.Now;
                }
            }
            catch
            {

            }
            return obj;
        }

        #region metody pro nacteni zakladnich dat ze SQL serveru

        ///<summary>
        ///Pridani odkazu do odkazove stromove tabulky v aspe a jeho zaroven zaznamenavani do DataSetu pro Import
        ///</summary>
        ///<param name="tu">typ uzlu v aspe</param>
        ///<param name="k_predch">Kod predchazejiciho prvku ve smyslu stromoveho schematu</param>
        ///<param name="k_vety">Kod archivovane vety na konkretni tabulku na sql serveru</param>
        private int _pridej_odkaz_r_strom(TYP_UZLU tu, object k_predch, int k_vety)
        {
            // Pre-decrements the shared tree counter, so nodes get -1, -2 and so on in creation
            // order. The *_novy columns start at 0, and the returned code is the parent handle for
            // child nodes.
            DataRow stromNew = A8ds.Tables["r_strom"].NewRow();
            k_r_strom--;

            stromNew["kod"] = k_r_strom;
            stromNew["kod_novy"] = 0;
            stromNew["k_predch"] = k_predch;
            stromNew["k_predch_novy"] = 0;
            stromNew["k_typ_uzlu"] = (int)tu;
            stromNew["k_vety"] = k_vety;
            stromNew["k_vety_novy"] = 0;
            A8ds.Tables["r_strom"].Rows.Add(stromNew);

            return k_r_strom;
        }


        public object VytvorNeboVratNavazujici(string tabulka, string hledane_pole, string hledana_hodnota, bool NovaTransakce)
        {
            // Returns the code of the record in tabulka whose hledane_pole equals hledana_hodnota
            // with trailing spaces cut, creating the record first if none exists. A blank value
            // returns DBNull even though a lookup ran. When several rows share the value, the
            // first match wins.
            object k_vety = DBNull.Value;

            DataSet ds = ExistujiciUdaje(tabulka, hledane_pole, hledana_hodnota);
            bool zalozit = (ds == null);

            if (hledana_hodnota.TrimEnd(' ').Length > 0)
            {
                if (zalozit)
                {
                    // The new record carries only the searched value over the table defaults. The
                    // first cell of the ZalozNovouVetu result is taken as its code.
                    ds = modulAspeSpravce.AspeAspe.VytvorDefaultniVetu(tabulka);
                    ds.Tables[0].Rows[0][hledane_pole] = hledana_hodnota.TrimEnd(' ');
                    k_vety = modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, NovaTransakce)[0][0];
                }
                else
                {
                    k_vety = (int)ds.Tables[0].Rows[0]["kod"];
                }
            }
            else
            {
                k_vety = DBNull.Value;
            }

            return k_vety;

        }
        public DataSet ExistujiciUdaje(string tabulka, string pole, object hodnota_source)
        {
            DataSet ds = null;

            // DBNull input skips the query and yields null. The value has trailing spaces cut and
            // single quotes doubled, so the filter stays a single string literal.
            if (hodnota_source != DBNull.Value)//je tu nesroven text a čísla
            {
                string filter = string.Format("{0} = '{1}'", pole, hodnota_source.ToString().TrimEnd(' ').Replace("'", "''"));

                ds = modulAspeSpravce.AspeTabulky.VratDataTabulky(tabulka, new string[] { "*" }, filter);
            }


            // A dataset without rows is reported as null, so callers only need to test for null.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return ds;
            }
            else
                return null;
        }


        #endregion

        ///<summary>
        ///Metoda pro nacteni zakladnich hodnot na sql serveru
        ///</summary>

        private void _defaultyZakazkyVar()
        {
            // Writes g_param defaults into the variant header row. It runs after
            // KonvertujDataMeziDatasety filled the same row, so for the repeated columns these
            // values are the final ones. typ_varianty and typ_hgm are fixed values.
            DataRow zakVar = A8ds.Tables["r_zakazky_var"].Rows[0];
            zakVar["kop_vv_dod"] = modulAspeSpravce.AspeTabulky.VratHodnotu("kop_vv_dod", "g_param", "kod>0");
            zakVar["VKLAD_PR_DZ"] = modulAspeSpravce.AspeTabulky.VratHodnotu("VKLAD_PR_DZ", "g_param", "kod>0");
            zakVar["PRIRAZ_PR_SD"] = modulAspeSpravce.AspeTabulky.VratHodnotu("PRIRAZ_PR_SD", "g_param", "kod>0");
            zakVar["typ_ceny_pr_def"] = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_ceny_pr_def", "g_param", "kod>0");
            zakVar["typ_sazby_def"] = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_sazby", "g_param", "kod>0");
            zakVar["typ_varianty"] = (byte)0;
            zakVar["typ_udrpc"] = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_udrpc", "g_param", "kod>0");
            zakVar["typ_setrpc"] = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_setrpc", "g_param", "kod>0");
            zakVar["typ_pcis"] = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pcis", "g_param", "kod>0");
            zakVar["typ_hgm"] = Typ_Hgm.DODAVEK;

        }

        ///<summary>
        ///Metoda pro kopii slovniku konkretniho nabidkoveho kalkulu
        ///</summary>
        private void _r_zakazka_var_kv_sr_kopie()
        {
            //inicializace cisel pro nove vety jde jen o na sobe zavisle cisla v tabulce r_kv_vzorce a r_kv_koef
            int k_vety_kv_vzorec = 0;
            // Formula and coefficient codes are local and restart at every call. k_vzorec points
            // each coefficient at its formula's negative code. Example: first formula -1 with
            // coefficients -1 and -2, second formula -2 with coefficient -3.
            int k_vety_koef = 0;

            // Only KV items with typ_vypoctu = 1 are copied, together with their coefficients,
            // which are reached through the relation built in VratDSKV.
            foreach (DataRow row_pkv in kv_ds.Tables["c_kv_pkv"].Select("typ_vypoctu = 1"))
            {
                DataRow vzorecNew = A8ds.Tables["r_kv_vzorce"].NewRow();
                k_vety_kv_vzorec--;

                vzorecNew["kod"] = k_vety_kv_vzorec;
                vzorecNew["kod_novy"] = k_vety_kv_vzorec;
                vzorecNew["k_varianta"] = (int)A8ds.Tables["r_zakazky_var"].Rows[0]["kod"];

                vzorecNew["k_pkv"] = row_pkv["kod"];
                vzorecNew["vzorec"] = row_pkv["vzorec"];
                A8ds.Tables["r_kv_vzorce"].Rows.Add(vzorecNew);

                foreach (DataRow row_pkv_koef in row_pkv.GetChildRows("Rel_c_kv_pkv__c_kv_koef"))//prohledani celeho KV
                {
                    DataRow kvKoef = A8ds.Tables["r_kv_koef"].NewRow();
                    k_vety_koef--;

                    kvKoef["kod"] = k_vety_koef;
                    kvKoef["kod_novy"] = k_vety_koef;
                    kvKoef["znacka"] = row_pkv_koef["znacka"];
                    kvKoef["koef"] = row_pkv_koef["koef"];
                    kvKoef["k_vzorec"] = k_vety_kv_vzorec;

                    A8ds.Tables["r_kv_koef"].Rows.Add(kvKoef);
                }
            }

            //inicializace cisel pro nove vety jde jen o na sobe zavisle cisla v tabulce r_sr_vzorce a r_sr_koef
            int k_vety_sr_vzorec = 0;
            // The coefficient counter restarts for SR because r_sr_koef is a separate table from
            // r_kv_koef.
            k_vety_koef = 0;



            // For SR the selection is typ_vypoctu = 0. The copied coefficients get typ_vety 0 and
            // no k_vety.
            foreach (DataRow row_psr in sr_ds.Tables["c_sr_pol"].Select("typ_vypoctu = 0"))
            {
                DataRow vzorecNew = A8ds.Tables["r_sr_vzorce"].NewRow();
                k_vety_sr_vzorec--;

                vzorecNew["kod"] = k_vety_sr_vzorec;
                vzorecNew["kod_novy"] = k_vety_sr_vzorec;
                vzorecNew["k_varianta"] = (int)A8ds.Tables["r_zakazky_var"].Rows[0]["kod"];
                vzorecNew["k_psr"] = row_psr["kod"];
                vzorecNew["vzorec"] = row_psr["vzorec"];
                A8ds.Tables["r_sr_vzorce"].Rows.Add(vzorecNew);

                foreach (DataRow row_psr_koef in row_psr.GetChildRows("Rel_c_sr_pol__c_sr_koef"))//prohledani celeho SR
                {
                    DataRow sr_koef = A8ds.Tables["r_sr_koef"].NewRow();
                    k_vety_koef--;

                    sr_koef["kod"] = k_vety_koef;
                    sr_koef["kod_novy"] = k_vety_koef;
                    sr_koef["znacka"] = row_psr_koef["znacka"];
                    sr_koef["koef"] = row_psr_koef["koef"];
                    sr_koef["typ_vety"] = (byte)0;
                    sr_koef["k_vety"] = DBNull.Value;

                    sr_koef["k_vzorec"] = k_vety_sr_vzorec;

                    A8ds.Tables["r_sr_koef"].Rows.Add(sr_koef);


                }
            }


        }



        /// <summary>
        /// Metoda pro komprimaci logu importu do zip archivu
        /// </summary>
        /// <param name="ms1">stream s logem importu</param>

        private MemoryStream ZipniStream(Stream ms1)
        {
            // Packs the whole input stream, read from its start, into one zip entry inside a new
            // MemoryStream, copying in 2048-byte chunks at compression level 9.
            string XmlFilename = "log_importu.xml";
            #region Vlastni komprimace

            int cnt = 2048;
            byte[] buff = new byte[cnt];

            ms1.Seek(0, SeekOrigin.Begin);//vynut se zacatek

            MemoryStream ms = new MemoryStream();
            ZipOutputStream zipOut = new ZipOutputStream(ms);
            ZipEntry ze = new ZipEntry(XmlFilename);
            zipOut.PutNextEntry(ze);
            zipOut.SetLevel(9);
            while ((cnt = ms1.Read(buff, 0, buff.Length)) > 0)
            {
                zipOut.Write(buff, 0, cnt);
            }
            // Finish writes the zip trailer but leaves the memory stream open and positioned at
            // its end, which is why the caller rewinds it before reading.
            zipOut.Finish();
            return ms;

            #endregion

        }
    }//end of class
}
