/*
 * Imports a budget parsed from an XML file held in isolated storage into the database, and returns
 * the code of the resulting variant together with a zipped log. Importuj reads the user's options
 * from row 0 of the VolbyImportu table in dsVoleb. It lets an ImportCteniXMLA8_v2 reader fill its
 * A8_ds dataset and merges duplicate supplement rows. It then takes one of four routes: replace
 * supplement category links, replace supplement group links, copy member-budget supplement
 * quantities into the current variant's tree node by node, or bulk-insert the whole dataset and
 * build the structure with usp_VytvorDocasneTabulkyStruktur. The last two routes go on to log
 * protocols and invoices, set the SR period and investors, recalculate and report what was left
 * out. The log goes through the reader's logWriter into a temporary file that is closed, zipped
 * into buffLog and deleted, either on the early abort or in the finally block, which also clears
 * jmenoDocasSouboru, TmpFile, _zak and _var.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using AspeSdilene;
using AspeShared;

using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class ImportRozpoctuV8_v2
    {

        /// <summary>
        /// Returns _var.KodVety after a completed import, or 0 when the reader reported
        /// BylaChybaTELDAREL and the import was abandoned. buffLog receives the zipped log text.
        /// kody_k_kv_sr receives the codes of the created KV and SR records (or -1 for each that
        /// was not created), or an empty array on abort and in the member-quantities route.
        /// ImportPOlDodOK collects user-facing messages. Exceptions raised inside the try block are
        /// written to the log and then rethrown unchanged.
        /// </summary>
        public int Importuj(AspeSdilene.Enums.TYP_UZLU odkud, int KodUzlu,
 bool zeStavby, DataSet dsVoleb, out byte[] buffLog, out int[] kody_k_kv_sr, bool doplnKalk , out System.Collections.ArrayList ImportPOlDodOK)
        {
            // The message list is created before anything can fail or return, so the caller gets a
            // list on the early abort as well as on the normal path.
            ImportPOlDodOK = new System.Collections.ArrayList();
            // Kept on the instance because the finally block disposes and clears this field, and
            // because other members of the class read these values.
            this.dsVoleb = dsVoleb;
            this.odkud = odkud;
            this.KodUzlu = KodUzlu;

			// A fresh reader is built for every call from the ImportVarianty and _typ_ceny_VXML
			// fields, so reader state from an earlier import is not reused.
			importCteni = new ImportCteniXMLA8_v2(ImportVarianty, _typ_ceny_VXML);

            // pridat decides whether the data is added into the existing node KodUzlu (true) or
            // imported into a new element (false). When it is true, Run2 receives KodUzlu,
            // otherwise -1. Convert.ToBoolean cannot convert DBNull, so this column must hold a
            // value.
            bool priradKodu = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["pridat"]);
            
            ////pokud dataset dsVoleb obsahuje sloupec JenKategDod -> uzivatel chce importovat pouze kategorie dodatku 
            ////pak se dane XML cte s parametrem true vsude, kde je hodnota JenKategDod ...
            if (dsVoleb.Tables["VolbyImportu"].Columns.Contains("JenKategDod"))
                ImportJenKategDod = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["JenKategDod"]);
            else
                ImportJenKategDod = false;
            // Like JenKategDod, this column is optional and an absent column means false. Either
            // flag switches the write phase to a route that touches only link tables.
            if (dsVoleb.Tables["VolbyImportu"].Columns.Contains("JenSkupinyDod"))
                ImportJenSkupinyDod = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["JenSkupinyDod"]);
            else
                ImportJenSkupinyDod = false;

            
            // The flag is only handed on to Run2. An absent column again means false.
            if (dsVoleb.Tables["VolbyImportu"].Columns.Contains("ImportovatZmenyStavby"))
                ImportujZmenyStavby = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["ImportovatZmenyStavby"]);
            else
                ImportujZmenyStavby = false;

            // The extended property is compared with the string "True", so a boxed boolean true
            // stored there would not match and RemFixCen would stay unset.
            if (dsVoleb.ExtendedProperties.Contains("RemFixCen") && Object.Equals(dsVoleb.ExtendedProperties["RemFixCen"], "True"))
            {
                importCteni.RemFixCen = true;
            }

            // The reader receives the same options dataset, so its reading can follow the same
            // user choices.
            importCteni.dsVoleb = dsVoleb;
            // Both handlers are removed again in the finally block. Without that, the reader would
            // keep this instance reachable through its events.
            importCteni.OnBeforeStavbaRead += new ImportCteniXMLA8_v2.BeforeStavbaReadEventHandler(importCteni_OnBeforeStavbaRead);
            importCteni.OnAfterStavbaRead += new ImportCteniXMLA8_v2.AfterStavbaReadEventHandler(importCteni_OnAfterStavbaRead);

			// The log goes to a temp file rather than to memory. The file stays open until the
			// abort path or the finally block flushes it, zips it into buffLog and deletes it.
			System.IO.FileStream loggF;
			string logF = System.IO.Path.GetTempFileName();
			loggF = new System.IO.FileStream(logF, System.IO.FileMode.Create);
			// Encoding.Default is the system ANSI code page. The bytes in buffLog therefore depend
			// on the server's regional settings.
			importCteni.logWriter = new System.IO.StreamWriter(loggF, System.Text.Encoding.Default);
            // FileMode.Open requires the staged XML file named by jmenoDocasSouboru to already
            // exist in the TmpFile store. Otherwise this throws before the try block, and the log
            // file stays on disk.
            fs = new System.IO.IsolatedStorage.IsolatedStorageFileStream(jmenoDocasSouboru, System.IO.FileMode.Open, TmpFile);
            // provadena_cinnost holds the text of the current phase. It is replaced before each
            // long step below, so whatever shows it follows the import's progress.
            importCteni.provadena_cinnost = StringResource.LoadStringCLI("strCteniXML");
            importCteni.ImportMMR = ImportMMR;
                //čtení XML souboru
                bool zapocitatelneCerpani = false;

                // The counting flag of the target variant is looked up only when supplements alone
                // are added into an existing variant (pridat and jen_dodatky both true, target
                // node is VARIANTA). In every other case Run2 receives false.
                if (priradKodu && dsVoleb.Tables["VolbyImportu"].Columns.Contains("jen_dodatky") && Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"]) && odkud == AspeSdilene.Enums.TYP_UZLU.VARIANTA)
                {
                    // isnull turns a NULL column into 0. If no r_zakazky_var row matches, the
                    // command returns no value, which the bool test below treats as false.
                    object objZapocitatelne = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select isnull(cerp_zapocitatelne,0) from r_zakazky_var where kod =" + KodUzlu);
                    // Only a bool result counts. Any other type, including null, gives false.
                    zapocitatelneCerpani = objZapocitatelne is bool ? Convert.ToBoolean(objZapocitatelne) : false;
                }

                // Run2 parses the XML into importCteni.A8_ds. The selected elements and JRBU
                // selections, the calculation flag, the target node code or -1, the three option
                // flags, XC4 and the counting flag control what is read.
                importCteni.Run2(fs, VratZvolene(), VratZvoleneJRBU(), doplnKalk, priradKodu ? KodUzlu : -1, ImportJenKategDod, ImportujZmenyStavby, ImportJenSkupinyDod, 
                    XC4, zapocitatelneCerpani);
                #region import dodatku

                // The full copy keeps the docerpani column, which is removed from the live table
                // on the next line. It is the only place where the log step near the end can still
                // find protocols with docerpani = 1.
                DataTable tempdt = importCteni.A8_ds.Tables["z_polozky"].Copy();
                // The column is dropped from the dataset that is later written, so only the copy
                // in tempdt still has it.
                importCteni.A8_ds.Tables["z_polozky"].Columns.Remove("docerpani");

                // Clone copies the schema without rows. tempdsdod collects one row per (k_polozka,
                // k_dodatek) pair.
                DataTable tempdsdod = importCteni.A8_ds.Tables["r_polozky_dod"].Clone();

                // Merges supplement rows that share an item and a supplement. For example, rows
                // (k_polozka 5, k_dodatek 2, mnozstvi 3, mnozstvi_prov 1) and (5, 2, 4, 2) end as
                // one row with mnozstvi 7 and mnozstvi_prov 3. The vymera texts of the two rows
                // are joined into one element.
                foreach (DataRow dr in importCteni.A8_ds.Tables["r_polozky_dod"].Rows)
                {
                    // The filter is built from the values' text, so both keys are expected to be
                    // numbers. A match means this pair was already seen earlier in the table.
                    DataRow[] foundRows = tempdsdod.Select("k_polozka =" + dr["k_polozka"].ToString() + " AND k_dodatek = " + dr["k_dodatek"].ToString());
                    if (foundRows.Length != 0)
                    {
                        // Both quantity columns are unboxed as decimal. The sums are written into
                        // the row kept in tempdsdod, so the first row of a pair collects the
                        // totals of all later duplicates.
                        foundRows[0]["mnozstvi"] = (decimal)foundRows[0]["mnozstvi"] + (decimal)dr["mnozstvi"];
                        foundRows[0]["mnozstvi_prov"] = (decimal)foundRows[0]["mnozstvi_prov"] + (decimal)dr["mnozstvi_prov"];

                        AspeShared.Dodatky.Znacky vm = new AspeShared.Dodatky.Znacky();
                        AspeShared.Dodatky.Znacky nm = new AspeShared.Dodatky.Znacky();

                        // An empty vymera string is taken as no text. Any other value is passed
                        // through XMLVratText to get its plain text, separately for the row
                        // already kept (p) and for the incoming row (n).
                        string p = foundRows[0]["vymera"].Equals("") ? "" : vm.XMLVratText(foundRows[0]["vymera"].ToString());
                        string n = dr["vymera"].Equals("") ? "" : nm.XMLVratText(dr["vymera"].ToString());

                        // The newline is added only when the incoming text is not blank. Traced: p
                        // "A", n "B" gives "A\nB"; p "A", n "" gives "A"; p "", n "B" gives "\nB".
                        string a = "";
                        if (n.Trim() != "")
                            a = "\n";

                        // When both texts are blank the merged row gets an empty vv element, so
                        // vymera still holds well-formed markup.
                        if (p.Trim() == "" && n.Trim() == "")
                        {
                            foundRows[0]["vymera"] = "<vv />";
                        }
                        else
                        {
                            // The joined text is wrapped as a single vv/r/t element. Any row
                            // structure of the two original measurement texts is reduced to this
                            // one text node.
                            foundRows[0]["vymera"] = "<vv><r><t>" + p + a + n + "</t></r></vv>";
                        }

                        vm = null;
                        nm = null;
                    }
                    else
                    {
                        // The first row of each pair is copied as it is. Later rows of the same
                        // pair are summed into it.
                        tempdsdod.Rows.Add(dr.ItemArray);
                    }
                }

                // Only when something was collected is the original table replaced. An empty
                // r_polozky_dod table is left as Run2 produced it.
                if (tempdsdod.Rows.Count > 0)
                {
                    // After Clear the merged rows are added back through ItemArray, so every row
                    // has the Added state when the table is later written or copied.
                    importCteni.A8_ds.Tables["r_polozky_dod"].Clear();
                    foreach (DataRow dr in tempdsdod.Rows)
                    {
                        importCteni.A8_ds.Tables["r_polozky_dod"].Rows.Add(dr.ItemArray);
                    }
                }
 
                // ds is another reference to importCteni.A8_ds, not a copy. Tables and columns
                // removed through ds below are also gone from the dataset that is bulk-inserted
                // later.
                DataSet ds = importCteni.A8_ds;

                // Object.Equals with true means a DBNull in jen_dodatky counts as false. When it
                // is true, the helper trims the dataset down to supplements, passing the two flags
                // for moving calculated and direct ZBV items.
                if (Object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"], true))
                {
                    DatasetPouzeProDodatky(importCteni.A8_ds, Object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["kalkZBVDoPrimeStavby"], true), Object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["primeZBVDoKalkStavby"], true));
                }

                // k receives the new variant code returned by usp_VytvorDocasneTabulkyStruktur. It
                // stays -1 in the routes that do not run that procedure.
                int k = -1;
                // The category-only route trims the dataset first. The helper leaves in
                // NeimportovanyDodatek the supplements it could not handle.
                if (ImportJenKategDod)
                {
                    DatasetPouzeProKategorieDod(importCteni.A8_ds);

                    // One message is enough for the caller. The individual supplements are not
                    // listed here.
                    if (NeimportovanyDodatek.Count > 0)
                        ImportPOlDodOK.Add("Některe dodatky nebyly importovany");
                }

                // The group-only route also skips the renaming and the BylaChybaTELDAREL check in
                // the else branch.
                if (ImportJenSkupinyDod)
                {
                    DatasetPouzeProSkupinyDod(importCteni.A8_ds);
                }
                else
                {
                    
                    #endregion
                    // With bez_dodatku set, the contract and variant keep the znacka and nazev the
                    // user typed into VolbyImportu instead of those read from the file. Only row 0
                    // of each table is changed.
                    if (Object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["bez_dodatku"], true))
                    {
                        ds.Tables["r_zakazky"].Rows[0]["znacka"] = dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaZ"];
                        ds.Tables["r_zakazky"].Rows[0]["nazev"] = dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevZ"];
                        ds.Tables["r_zakazky_var"].Rows[0]["znacka"] = dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaV"];
                        ds.Tables["r_zakazky_var"].Rows[0]["nazev"] = dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevV"];
                    }

                    // OsetriLog is given the dataset and the reader before the BylaChybaTELDAREL
                    // check below, so its output is already in the log when the import is
                    // abandoned.
                    OsetriLog(ds,importCteni); 

                    // A BylaChybaTELDAREL error stops a full import before anything is written to
                    // the database. A supplements-only import goes on despite it.
                    if (importCteni.BylaChybaTELDAREL && !Object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"], true))
                    {
                        foreach (DataTable d in ds.Tables)
                        {
                            d.Rows.Clear();
                        }
                        // On the abort path no KV or SR record exists, so an empty array is
                        // returned instead of the two-element array.
                        kody_k_kv_sr = new int[0];

                       
                        // The writer and the underlying file stream have to be closed before the
                        // same file can be reopened for reading below.
                        importCteni.logWriter.Flush();
                        importCteni.logWriter.Close();
                        loggF.Close();

                        System.IO.FileStream log;
                        // The log file is reopened read-only by path. The temp file created at the
                        // start is still on disk at this point.
                        log = new System.IO.FileStream(logF, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                        // ZipniStream compresses the log into a memory stream, which is copied
                        // into buffLog after rewinding it to position 0.
                        System.IO.MemoryStream logg = ZipniStream(log);
                        log.Close();

                        buffLog = new byte[logg.Length];
                        logg.Seek(0, System.IO.SeekOrigin.Begin);
                        logg.Read(buffLog, 0, buffLog.Length);
                        logg.Close();
                        logg = null;

                        // When the import was not adding into an existing node, the _var and _zak
                        // elements set up for it are deleted, so the aborted import leaves no
                        // empty contract or variant behind.
                        if (!priradKodu)
                        {
                            _var.SmazPrvek();
                            _zak.SmazPrvek();
                        }

                        // The temp log file is removed once its zipped content is in buffLog.
                        System.IO.File.Delete(logF);
                        // Tells the caller why the import stopped. The return value 0 also marks
                        // the abort.
                        ImportPOlDodOK.Add(StringResource.LoadStringCLI("strPreruseniImportuTELDAREL"));
                        // This return comes before the try block, so the cleanup in its finally
                        // clause, including closing fs and clearing the fields, does not run on
                        // this path.
                        return 0;
                    }
                }

                // Set only in the member-quantities route. It later selects an empty kody_k_kv_sr,
                // because that route creates no KV or SR record.
                bool importClenskychMn = false;
                int vysledek;

                #region import
                // Every database write happens inside this try. The catch logs the message and
                // rethrows, and the finally block always packages the log and releases fields.
                try
                {
                    // The category route replaces the links of each supplement item in two passes.
                    // If delete and insert were interleaved, a second file row for the same
                    // k_polozka_dod would delete the link just inserted for the first row.
                    if (ImportJenKategDod)
                    {
                        // Rows whose keys are not int (for example DBNull) are skipped in both
                        // passes, so their existing links in the database stay as they are.
                        foreach (DataRow dr in ds.Tables["r_polozky_dod_kateg_dod"].Rows)
                        {
                            if (dr["k_polozka_dod"] is int && dr["k_kateg_dod"] is int)
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete r_polozky_dod_kateg_dod where k_polozka_dod = " + dr["k_polozka_dod"]);
                            }
                        }

                        foreach (DataRow dr in ds.Tables["r_polozky_dod_kateg_dod"].Rows)
                        {
                            if (dr["k_polozka_dod"] is int && dr["k_kateg_dod"] is int)
                            {
                                // VytvorDefaultniVetu gives a dataset whose first row holds the
                                // table's defaults. Only the two keys and the quantity are
                                // overwritten before the row is inserted.
                                DataSet dsKategDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod_kateg_dod");
                                DataRow drNovy = dsKategDod.Tables[0].Rows[0];
                                drNovy["k_polozka_dod"] = dr["k_polozka_dod"];
                                drNovy["k_kateg_dod"] = dr["k_kateg_dod"];
                                drNovy["mnozstvi"] = dr["mnozstvi"];
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsKategDod);
                            }
                        }
                    }
                    else if (ImportJenSkupinyDod)
                    {
                        // The group route uses the same two-pass rule: first remove everything
                        // attached to each listed supplement item, then insert the rows from the
                        // file.
                        foreach (DataRow dr in ds.Tables["r_polozky_dod_skupiny_dod"].Rows)
                        {
                            if (dr["k_polozka_dod"] is int && dr["k_skupina_dod"] is int)
                            {
                                // Link rows pointing at a group of this item, on either the
                                // meneprace or the viceprace side, are deleted before the group
                                // rows themselves. This way no link row is left referring to a
                                // removed group.
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete r_polozky_dod_skupiny_dod_vazba where k_polozka_dod_skupiny_dod_meneprace in (select kod from r_polozky_dod_skupiny_dod where k_polozka_dod =" + dr["k_polozka_dod"] + ") or k_polozka_dod_skupiny_dod_viceprace in (select kod from r_polozky_dod_skupiny_dod where k_polozka_dod = " + dr["k_polozka_dod"] + ")");
                                // Existing group rows of the item are then deleted. New rows from
                                // the file are inserted in the next loop.
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete r_polozky_dod_skupiny_dod where k_polozka_dod = " + dr["k_polozka_dod"]);
                            }
                        }

                        foreach (DataRow dr in ds.Tables["r_polozky_dod_skupiny_dod"].Rows)
                        {
                            if (dr["k_polozka_dod"] is int && dr["k_skupina_dod"] is int)
                            {
                                DataSet dsSkupinaDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod_skupiny_dod");
                                DataRow drNovy = dsSkupinaDod.Tables[0].Rows[0];
                                drNovy["k_polozka_dod"] = dr["k_polozka_dod"];
                                drNovy["k_skupina_dod"] = dr["k_skupina_dod"];
                                drNovy["mnozstvi"] = dr["mnozstvi"];
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsSkupinaDod);
                            }
                        }

                        // Group descriptions are replaced per supplement. All existing
                        // descriptions of a listed k_dodatek are deleted first, whatever group
                        // they belong to.
                        foreach (DataRow dr in ds.Tables["r_dodatky_popis_skupin"].Rows)
                        {
                            if (dr["k_dodatek"] is int)
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("delete r_dodatky_popis_skupin where k_dodatek = " + dr["k_dodatek"]);
                            }
                        }

                        // Unlike the delete pass, inserting also needs an int k_skupina. Rows
                        // without one remove existing descriptions but add nothing.
                        foreach (DataRow dr in ds.Tables["r_dodatky_popis_skupin"].Rows)
                        {
                            if (dr["k_dodatek"] is int && dr["k_skupina"] is int)
                            {
                                DataSet dsPopisSkupin = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky_popis_skupin");
                                DataRow drNovy = dsPopisSkupin.Tables[0].Rows[0];
                                drNovy["k_dodatek"] = dr["k_dodatek"];
                                drNovy["k_skupina"] = dr["k_skupina"];
                                drNovy["popis"] = dr["popis"];
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPopisSkupin);
                            }
                        }
                    }
                    else
                    {
                    // Full import route. It runs either the member-quantities import or the bulk
                    // insert with the structure procedure.
                    importCteni.provadena_cinnost = StringResource.LoadStringCLI("strPresunDatnaSQL");
                    // cise is a random batch number, seeded from a new Guid's hash, in the range 0
                    // to 1999999998. The same number is passed to the bulk insert and to the
                    // procedure as par[9], which ties the two steps to the same batch.
                    int cise = new Random(Guid.NewGuid().GetHashCode()).Next(1999999999);

                    // vcetneVar adds POLOZKY to the kinds of data the procedure copies when a
                    // whole variant is imported.
                    bool vcetneVar = false;
                    if (ImportVarianty)
                        vcetneVar = true;
                    


                    // Like RemFixCen, the flag only counts when the extended property holds the
                    // string "True".
                    if (dsVoleb.ExtendedProperties.Contains("ImportClenskychMn") && Object.Equals(dsVoleb.ExtendedProperties["ImportClenskychMn"], "True"))
                    {
                        #region import mnozstvi dodatku clenskych rozpoctu (zpusob iContent)

                        // The route works on the contract's current variant, so _var is reloaded
                        // from _zak before any tree path is resolved.
                        _var = _zak.VratAktualniVariantu();
                        importClenskychMn = true;
                        // Holds the import codes of the ancestors of the current item, outermost
                        // first, because each one is inserted at index 0 while climbing. Position
                        // i matches the i-th segment of cestaKam.
                        ArrayList dodatkyGuidReferencniStromu = new ArrayList();
                        // Codes of database r_polozky rows that received quantities in this route.
                        // Their mnozstvi and mnozstvi_prov are recomputed from their supplements
                        // after the item loop.
                        ArrayList kodyDodImportovanePoloz = new ArrayList();
                        // The procedure's result for the variant's root node is used through its
                        // third table as a lookup of existing nodes by kod, k_typ_uzlu, cesta and
                        // varianta. Rows are added to that table whenever a node is created, so
                        // later items find nodes made for earlier ones.
                        SqlParameter[] parPar = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratStromTechnObjektu");
                        parPar[0].Value = _var.KodRStrom;
                        DataSet lDSP = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratStromTechnObjektu", parPar);


                        // kod_novy and seq are dropped from the import tables. The copies of these
                        // tables passed to ZalozNovouVetu below then no longer carry them.
                        ds.Tables["r_etapy_var"].Columns.Remove("kod_novy");
                        ds.Tables["r_stav_dily"].Columns.Remove("kod_novy");
                        ds.Tables["r_polozky"].Columns.Remove("kod_novy");
                        ds.Tables["r_polozky_dod"].Columns.Remove("kod_novy");
                        ds.Tables["r_polozky_subd"].Columns.Remove("kod_novy");
                        ds.Tables["r_polozky_kalk"].Columns.Remove("kod_novy");
                        ds.Tables["r_polozky_kalk_rozpis"].Columns.Remove("kod_novy");
                        ds.Tables["r_dodatky"].Columns.Remove("kod_novy");
                        ds.Tables["r_polozky_dod"].Columns.Remove("seq");

                        // For each imported item the loop climbs the import tree from its node. On
                        // the way it builds cestaIm (bracketed znacka path including the item),
                        // cestaKam (path of its ancestors) and the ancestor code list. It then
                        // either reuses a matching node of the variant or creates the missing
                        // path.
                        foreach (DataRow drPolozka in ds.Tables["r_polozky"].Rows)
                        {
                            bool pripojeno = false;
                            bool napojeno = false;
                            // The ancestor list is reset per item. Only the path of the current
                            // item is used in the segment loop below.
                            dodatkyGuidReferencniStromu = new ArrayList();
                            string cestaKam = "";
                            string cestaOd = "";
                            // Trimmed znacka values in brackets joined by "/" form the path. For
                            // example, an item X under item P, object S and stages E0/E1 gives
                            // cestaIm "[E0]/[E1]/[S]/[P]/[X]" and cestaKam "[E0]/[E1]/[S]/[P]".
                            string cestaIm = "[" + drPolozka["znacka"].ToString().Trim() + "]";
                            DataRow[] foundsDodatekRow;

                            // Looks for the item's own type-15 node in the imported tree. An item
                            // without such a node gets no quantity handling at all.
                            foundsDodatekRow = ds.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + (int)drPolozka["kod"]);

                            // From here the walk goes up one parent at a time. Each step looks the
                            // parent node up by its kod and then the matching record by k_vety.
                            if (foundsDodatekRow.Length != 0)
                            {
                                DataRow foundDodatekRow = foundsDodatekRow[0];

                                DataRow[] foundsDRDod;
                                // A type-15 parent means the item hangs under another item. The
                                // parent is then recorded as the first ancestor, and pripojeno is
                                // set.
                                foundsDRDod = ds.Tables["r_strom"].Select("k_typ_uzlu = 15 and kod = " + (int)foundDodatekRow["k_predch"]);

                                if (foundsDRDod.Length != 0)
                                {
                                    foundDodatekRow = foundsDRDod[0];

                                    DataRow[] foundsDodRow;
                                    // When the type-15 parent has no r_polozky row in the import,
                                    // the item is skipped through continue.
                                    foundsDodRow = ds.Tables["r_polozky"].Select("kod = " + (int)foundDodatekRow["k_vety"]);

                                    if (foundsDodRow.Length == 0)
                                    {
                                        //ano je to polozka - vetsinou +/-
                                        continue;
                                    }

                                    DataRow foundDodRow = foundsDodRow[0];

                                    // The parent item's import code goes first in the list, and
                                    // its znacka starts cestaKam.
                                    dodatkyGuidReferencniStromu.Insert(0, (int)foundDodRow["kod"]);
                                    cestaIm = "[" + foundDodRow["znacka"].ToString().Trim() + "]/" + cestaIm;

                                    cestaKam = "[" + foundDodRow["znacka"].ToString().Trim() + "]";
                                    // cestaOd is the parent item's varianta, with DBNull turned
                                    // into null. It is used when the path table is searched for
                                    // the parent item's node.
                                    cestaOd = foundDodRow["varianta"] == System.DBNull.Value ? null : foundDodRow["varianta"].ToString().Trim();

                                    // pripojeno changes the node queries for supplements below and
                                    // moves the object segment one position earlier in cestaKam.
                                    pripojeno = true;

                                }

                                DataRow[] foundsDRSDtemp;
                                // A type-14 parent is looked up next, above the parent item when
                                // there is one, otherwise above the item itself. When none is
                                // found, the item gets no further handling.
                                foundsDRSDtemp = ds.Tables["r_strom"].Select("k_typ_uzlu = 14 and kod = " + (int)foundDodatekRow["k_predch"]);

                                if (foundsDRSDtemp.Length != 0)
                                {
                                    foundDodatekRow = foundsDRSDtemp[0];

                                    DataRow[] foundsDodRowSDtemp;
                                    // The type-14 node's record comes from r_stav_dily. Its znacka
                                    // is put in front of both paths.
                                    foundsDodRowSDtemp = ds.Tables["r_stav_dily"].Select("kod = " + (int)foundDodatekRow["k_vety"]);

                                    if (foundsDodRowSDtemp.Length != 0)
                                    {
                                        DataRow foundDodRow = foundsDodRowSDtemp[0];
                                        dodatkyGuidReferencniStromu.Insert(0, (int)foundDodRow["kod"]);
                                        cestaIm = "[" + foundDodRow["znacka"].ToString().Trim() + "]/" + cestaIm;

                                        if (cestaKam == "")
                                            cestaKam = "[" + foundDodRow["znacka"].ToString().Trim() + "]";
                                        else
                                            cestaKam = "[" + foundDodRow["znacka"].ToString().Trim() + "]/" + cestaKam;
                                        

                                        DataRow[] foundsDodETem;
                                        // Above the object a chain of type-12 nodes is expected,
                                        // whose records come from r_etapy_var.
                                        foundsDodETem = ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and kod = " + (int)foundDodatekRow["k_predch"]);

                                        if (foundsDodETem.Length != 0)
                                        {
                                            DataRow foundDodE = foundsDodETem[0];

                                            DataRow[] foundsETemp;
                                            foundsETemp = ds.Tables["r_etapy_var"].Select("kod = " + (int)foundDodE["k_vety"]);

                                            if (foundsETemp.Length != 0)
                                            {
                                                DataRow foundEtap = foundsETemp[0];
                                                dodatkyGuidReferencniStromu.Insert(0, (int)foundEtap["kod"]);
                                                cestaIm = "[" + foundEtap["znacka"].ToString().Trim() + "]/" + cestaIm;

                                                cestaKam = "[" + foundEtap["znacka"].ToString().Trim() + "]/" + cestaKam;

                                                // dojel becomes true only when the climb reaches a
                                                // node with no type-12 parent, that is, when the
                                                // whole chain of stages was resolved. If a stage
                                                // record is missing, the loop stops with dojel
                                                // false, and the item is skipped.
                                                bool dojel = false;
                                                // napojeno is set only together with a break, so the
                                                // loop ends through one of its two breaks.
                                                while (!napojeno)
                                                {
                                                    DataRow[] foundsEtemp;
                                                    foundsEtemp = ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and kod = " + (int)foundDodE["k_predch"]);

                                                    // No type-12 parent means the top stage was reached
                                                    // and the path is complete.
                                                    if (foundsEtemp.Length == 0)
                                                    {
                                                        dojel = true;
                                                        napojeno = true;
                                                        break;
                                                    }

                                                    // Each further stage is prepended to the ancestor
                                                    // list and to both paths. The list therefore ends in
                                                    // root-to-leaf order.
                                                    foundDodE = foundsEtemp[0];
                                                    foundsETemp = ds.Tables["r_etapy_var"].Select("kod = " + (int)foundDodE["k_vety"]);

                                                    // A type-12 node without a record in r_etapy_var
                                                    // ends the climb without dojel, so nothing is done
                                                    // for this item.
                                                    if (foundsETemp.Length == 0)
                                                    {
                                                        break;
                                                    }

                                                    foundEtap = foundsETemp[0];
                                                    dodatkyGuidReferencniStromu.Insert(0, (int)foundEtap["kod"]);
                                                    cestaIm = "[" + foundEtap["znacka"].ToString().Trim() + "]/" + cestaIm;

                                                    cestaKam = "[" + foundEtap["znacka"].ToString().Trim() + "]/" + cestaKam;
                                                }

                                                // With a complete path the variant is searched for
                                                // an existing node of the same item. Without one,
                                                // the missing stages, object, parent item and the
                                                // item itself are created.
                                                if (dojel)
                                                {
                                                    //nasel jsem existujici referencni strom pro vlkadane dodatky, pripojim dodatky naimportovane do
                                                    //ref stromu importu

                                                    DataRow[] foundsDodatekRow2;
                                                    // The existing node has to match both the full path
                                                    // cestaIm and the item's varianta. A DBNull varianta
                                                    // is matched by "varianta is null".
                                                    foundsDodatekRow2 = lDSP.Tables[2].Select("k_typ_uzlu = 15 and cesta = '" + cestaIm + "' and " + (drPolozka["varianta"] == System.DBNull.Value ? "varianta is null" : "varianta = '" + drPolozka["varianta"].ToString().Trim() + "'"));

                                                    if (foundsDodatekRow2.Length != 0)
                                                    {
                                                        DataRow foundDodatekRow2 = foundsDodatekRow2[0];

                                                        decimal mnozstviPuv = 0;
                                                        // TryParse leaves 0 when mnozstvi_puv cannot be
                                                        // read. Replacing ',' with '.' turns a
                                                        // culture-formatted value such as 12,5 into the SQL
                                                        // literal 12.5 for the UPDATE on the existing item.
                                                        decimal.TryParse(drPolozka["mnozstvi_puv"].ToString().Trim(), out mnozstviPuv);

                                                        //nastav mnozstvi dle dodatku
                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET mnozstvi_puv = " + mnozstviPuv.ToString().Replace(',', '.') + " WHERE kod = " + (int)foundDodatekRow2["k_vety"], "r_polozky");
                                                        

                                                        // Each touched item code is recorded once, so its
                                                        // totals are recomputed once after the loop.
                                                        if (!kodyDodImportovanePoloz.Contains((int)foundDodatekRow2["k_vety"]))
                                                            kodyDodImportovanePoloz.Add((int)foundDodatekRow2["k_vety"]);

                                                        // Supplement rows are taken from the merged
                                                        // r_polozky_dod table, so each (item, supplement)
                                                        // pair is processed once.
                                                        DataRow[] drD = ds.Tables["r_polozky_dod"].Select("k_polozka = " + (int)drPolozka["kod"]);
                                                        for (int n = 0; n < drD.Length; n++)
                                                        {
                                                            DataRow drD_Rad = drD[n];
                                                            // Rows without a supplement reference are left out
                                                            // of this route.
                                                            if (drD_Rad["k_dodatek"] != System.DBNull.Value)
                                                            {
                                                                DataSet dsD = null;
                                                                // dsD lists, as trimmed znacka and kod, the
                                                                // supplements whose type-17 nodes share a parent
                                                                // with the object above the target item. With
                                                                // pripojeno, the target item's parent is an item
                                                                // node, so one more join climbs from it to the
                                                                // object.
                                                                if (pripojeno)
                                                                {
                                                                    dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                                "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                                " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                                " INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                " WHERE rsPol.kod = " + (int)foundDodatekRow2["k_predch"]);
                                                                }
                                                                else
                                                                {
                                                                    dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                                "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                                " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                                " WHERE rsSD.kod = " + (int)foundDodatekRow2["k_predch"]);
                                                                }

                                                                // A supplement reference missing from the import's
                                                                // r_dodatky skips the row entirely, quantities
                                                                // included.
                                                                if (ds.Tables["r_dodatky"].Select("kod = " + (int)drD_Rad["k_dodatek"]).Length != 0)
                                                                {
                                                                    // When the target already has supplements, the
                                                                    // imported one is matched by znacka. Otherwise a
                                                                    // copy of it is created.
                                                                    if (dsD != null && dsD.Tables.Count != 0 && dsD.Tables[0].Rows.Count != 0)
                                                                    {
                                                                        DataRow drRefDod = ds.Tables["r_dodatky"].Select("kod = " + (int)drD_Rad["k_dodatek"])[0];

                                                                        // A supplement with the same trimmed znacka is taken
                                                                        // as the same one. The row's k_dodatek is switched
                                                                        // to the database code.
                                                                        if (dsD.Tables[0].Select("znacka = '" + drRefDod["znacka"].ToString().Trim() + "'").Length != 0)
                                                                        {
                                                                            drD_Rad["k_dodatek"] = dsD.Tables[0].Select("znacka = '" + drRefDod["znacka"].ToString().Trim() + "'")[0]["kod"];
                                                                        }
                                                                        else
                                                                        {
                                                                            //vezmi verzi z refer stromu a klikni ji na SD/E/R_ZAK, kam je umisten prvek (pol/sd...)
                                                                            DataSet dsDSDE = null;
                                                                            if (pripojeno)
                                                                            {
                                                                                dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                            "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                            " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + (int)foundDodatekRow2["k_predch"]);
                                                                            }
                                                                            else
                                                                            {
                                                                                dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                            " WHERE k_typ_uzlu = " + 14 + " AND kod = " + (int)foundDodatekRow2["k_predch"]);
                                                                            }

                                                                            // dsDSDE yields the parent of the object above the
                                                                            // target item. The new supplement's node is attached
                                                                            // there, next to the object, as the dsD query
                                                                            // expects.
                                                                            if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                            {
                                                                                // The copy of r_dodatky is reduced to the one
                                                                                // supplement being created before it is inserted.
                                                                                DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                                // Looping from the end keeps the indexes of rows not
                                                                                // yet visited valid when Delete removes an added row
                                                                                // from the collection.
                                                                                for (int i = zakDTem.Rows.Count - 1; i >= 0; i--)
                                                                                {
                                                                                    if ((int)zakDTem.Rows[i]["kod"] != (int)drD_Rad["k_dodatek"])
                                                                                    {
                                                                                        zakDTem.Rows[i].Delete();
                                                                                    }
                                                                                }

                                                                                // The first value returned by ZalozNovouVetu is used
                                                                                // as the code of the new supplement record.
                                                                                int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                                // The tree node gets its kod from NovyKod_RStrom
                                                                                // before insertion, so the code is known without
                                                                                // reading it back.
                                                                                DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                                if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                                {
                                                                                    int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                    newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                    newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                                    // Type 17 is the node type the dsD query searches
                                                                                    // for supplements, so the new copy is found by
                                                                                    // znacka for later rows with the same supplement.
                                                                                    newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                                    newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                                }

                                                                                // The row now refers to the new copy. The quantity
                                                                                // step below updates or creates the link for that
                                                                                // code.
                                                                                drD_Rad["k_dodatek"] = novyK;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        //vezmi verzi z refer stromu a klikni ji na SD/E/R_ZAK, kam je umisten prvek (pol/sd...)
                                                                        DataSet dsDSDE = null;
                                                                        // Same creation as in the mismatch branch, used when
                                                                        // the target has no supplements at all yet.
                                                                        if (pripojeno)
                                                                        {
                                                                            dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                        "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                        " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + (int)foundDodatekRow2["k_predch"]);
                                                                        }
                                                                        else
                                                                        {
                                                                            dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                        " WHERE k_typ_uzlu = " + 14 + " AND kod = " + (int)foundDodatekRow2["k_predch"]);
                                                                        }

                                                                        if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                        {
                                                                            DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                            for (int i = zakDTem.Rows.Count - 1; i >= 0; i--)
                                                                            {
                                                                                if ((int)zakDTem.Rows[i]["kod"] != (int)drD_Rad["k_dodatek"])
                                                                                {
                                                                                    zakDTem.Rows[i].Delete();
                                                                                }
                                                                            }

                                                                            int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                            DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                            if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                                newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                                newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                            }

                                                                            drD_Rad["k_dodatek"] = novyK;
                                                                        }

                                                                    }


                                                                    // Checks whether the target item is already linked
                                                                    // to the resolved supplement. If so, its quantities
                                                                    // are overwritten. Otherwise a new link row is
                                                                    // inserted.
                                                                    DataSet foundsDPD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_polozky_dod WHERE k_polozka = " + (int)foundDodatekRow2["k_vety"] + " AND k_dodatek = " + (int)drD_Rad["k_dodatek"]);

                                                                    #region nastaveni mnozstvi

                                                                    decimal mnozstvi = 0;
                                                                    decimal mnozstviPro = 0;

                                                                    // Both quantities fall back to 0 when they cannot be
                                                                    // parsed. The text of the decimal is then put into
                                                                    // SQL with '.' as the decimal mark.
                                                                    decimal.TryParse(drD_Rad["mnozstvi"].ToString().Trim(), out mnozstvi);
                                                                    decimal.TryParse(drD_Rad["mnozstvi_prov"].ToString().Trim(), out mnozstviPro);

                                                                    // The first matching link is updated. The imported
                                                                    // values replace the stored ones rather than being
                                                                    // added to them.
                                                                    if (foundsDPD != null && foundsDPD.Tables.Count > 0 && foundsDPD.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET mnozstvi = " + mnozstvi.ToString().Replace(',', '.') + ", mnozstvi_prov = " + mnozstviPro.ToString().Replace(',', '.') + " WHERE kod = " + (int)foundsDPD.Tables[0].Rows[0]["kod"], "r_polozky_dod");
                                                                    }
                                                                    else
                                                                    {
                                                                        // For a new link the imported row is copied with its
                                                                        // keys re-pointed to the database item and the
                                                                        // resolved supplement.
                                                                        DataTable zakDT = ds.Tables["r_polozky_dod"].Copy();

                                                                        for (int i = zakDT.Rows.Count - 1; i >= 0; i--)
                                                                        {
                                                                            if ((int)zakDT.Rows[i]["kod"] == (int)drD_Rad["kod"])
                                                                            {
                                                                                zakDT.Rows[i]["k_dodatek"] = (int)drD_Rad["k_dodatek"];
                                                                                zakDT.Rows[i]["k_polozka"] = (int)foundDodatekRow2["k_vety"];
                                                                            }
                                                                            else
                                                                            {
                                                                                zakDT.Rows[i].Delete();
                                                                            }
                                                                        }

                                                                        // The copy holds only the re-pointed row, so one
                                                                        // link is inserted per processed supplement row.
                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDT, false);
                                                                    }

                                                                    #endregion
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //nenasel jsem existujici dodatkovy strom, je nutne ho vytvorit

                                                        string cesta = "";
                                                        // k_predch_vlastni holds the code of the last node
                                                        // reached along the path, whether found or created.
                                                        // Each new node is attached under it.
                                                        int k_predch_vlastni = -1;

                                                        // Each segment of cestaKam lines up with the
                                                        // ancestor code at the same index.
                                                        string[] foundCastCesty = cestaKam.Split('/');

                                                        // With pripojeno, the last segment is the parent
                                                        // item and the one before it the object. Without it,
                                                        // the last segment is the object. Every earlier
                                                        // segment is a stage. For "[E0]/[E1]/[S]/[P]": i=0
                                                        // and i=1 are stages, i=2 is the object and i=3 the
                                                        // parent item.
                                                        for (int i = 0; i < foundCastCesty.Length; i++)
                                                        {
                                                            if (i == 0)
                                                                cesta = foundCastCesty[i];
                                                            else
                                                                cesta = cesta + "/" + foundCastCesty[i];



                                                            // Nodes of the parent item are matched by path and
                                                            // cestaOd. Stage and object nodes below are matched
                                                            // by path alone.
                                                            if (pripojeno && i == foundCastCesty.Length - 1)
                                                            {
                                                                DataRow[] foundsDodatekRowCesta;
                                                                foundsDodatekRowCesta = lDSP.Tables[2].Select("k_typ_uzlu = 15 and cesta = '" + cesta + "' and " + (cestaOd == null ? "varianta is null" : "varianta = '" + cestaOd + "'"));

                                                                // A missing parent item node is created from a copy
                                                                // of the parent's import row under the node reached
                                                                // so far. That also means resolving the parent's own
                                                                // supplement and copying its sub-items and
                                                                // calculation.
                                                                if (foundsDodatekRowCesta.Length == 0)
                                                                {
                                                                    DataRow[] foundsPolRow;
                                                                    foundsPolRow = ds.Tables["r_polozky"].Select("kod = " + dodatkyGuidReferencniStromu[i]);

                                                                    if (foundsPolRow.Length != 0)
                                                                    {
                                                                        // The copy keeps only the parent's row. Its
                                                                        // k_varianta is set to the target variant's record
                                                                        // code through IRstrom.
                                                                        DataTable polDT = ds.Tables["r_polozky"].Copy();

                                                                        for (int j = polDT.Rows.Count - 1; j >= 0; j--)
                                                                        {
                                                                            if ((int)polDT.Rows[j]["kod"] == (int)dodatkyGuidReferencniStromu[i])
                                                                            {
                                                                                polDT.Rows[j]["k_varianta"] = ((AspeServer.Interface.IRstrom)_var).KodVety;
                                                                            }
                                                                            else
                                                                            {
                                                                                polDT.Rows[j].Delete();
                                                                            }
                                                                        }

                                                                        // The parent item's own supplement reference is
                                                                        // resolved like those of the rows above, with
                                                                        // queries based on k_predch_vlastni.
                                                                        if (polDT.Rows[0]["k_dodatek"] != System.DBNull.Value)
                                                                        {
                                                                            DataSet dsD = null;
                                                                            if (pripojeno)
                                                                            {
                                                                                dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                                                "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                                                " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                                                " INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                                " WHERE rsPol.kod = " + k_predch_vlastni);
                                                                            }
                                                                            else
                                                                            {
                                                                                dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                                                "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                                                " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                                                " WHERE rsSD.kod = " + k_predch_vlastni);
                                                                            }

                                                                            // This continue leaves the segment loop, since this
                                                                            // is its last pass. The parent item is then not
                                                                            // inserted, and the item itself is later created
                                                                            // under k_predch_vlastni as it stands.
                                                                            if (ds.Tables["r_dodatky"].Select("kod = " + (int)polDT.Rows[0]["k_dodatek"]).Length == 0)
                                                                            {
                                                                                continue;
                                                                            }

                                                                            // Existing supplements are matched by znacka.
                                                                            // Otherwise a supplement copy with a type-17 node is
                                                                            // created, as for the rows of an existing item.
                                                                            if (dsD != null && dsD.Tables.Count != 0 && dsD.Tables[0].Rows.Count != 0)
                                                                            {
                                                                                DataRow drRefDod = ds.Tables["r_dodatky"].Select("kod = " + (int)polDT.Rows[0]["k_dodatek"])[0];

                                                                                if (dsD.Tables[0].Select("znacka = '" + drRefDod["znacka"].ToString().Trim() + "'").Length != 0)
                                                                                {
                                                                                    polDT.Rows[0]["k_dodatek"] = dsD.Tables[0].Select("znacka = '" + drRefDod["znacka"].ToString().Trim() + "'")[0]["kod"];
                                                                                }
                                                                                else
                                                                                {
                                                                                    //vezmi verzi z refer stromu a klikni ji na SD/E/R_ZAK, kam je umisten prvek (pol/sd...)
                                                                                    DataSet dsDSDE = null;
                                                                                    if (pripojeno)
                                                                                    {
                                                                                        dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                                    "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                                    " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + k_predch_vlastni);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                                    " WHERE k_typ_uzlu = " + 14 + " AND kod = " + k_predch_vlastni);
                                                                                    }

                                                                                    if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                                    {
                                                                                        DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                                        for (int l = zakDTem.Rows.Count - 1; l >= 0; l--)
                                                                                        {
                                                                                            if ((int)zakDTem.Rows[l]["kod"] != (int)polDT.Rows[0]["k_dodatek"])
                                                                                            {
                                                                                                zakDTem.Rows[l].Delete();
                                                                                            }
                                                                                        }

                                                                                        int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                                        DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                                        if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                                        {
                                                                                            int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                            newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                            newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                                            newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                                            newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                                        }

                                                                                        // The parent item copy now refers to the database
                                                                                        // supplement, so the insertion below gets a valid
                                                                                        // reference.
                                                                                        polDT.Rows[0]["k_dodatek"] = novyK;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // No supplements exist yet at that place, so a copy
                                                                                // is created without trying to match by znacka.
                                                                                DataSet dsDSDE = null;
                                                                                if (pripojeno)
                                                                                {
                                                                                    dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                                "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                                " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + k_predch_vlastni);
                                                                                }
                                                                                else
                                                                                {
                                                                                    dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                                " WHERE k_typ_uzlu = " + 14 + " AND kod = " + k_predch_vlastni);
                                                                                }

                                                                                if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                                {
                                                                                    DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                                    for (int l = zakDTem.Rows.Count - 1; l >= 0; l--)
                                                                                    {
                                                                                        if ((int)zakDTem.Rows[l]["kod"] != (int)polDT.Rows[0]["k_dodatek"])
                                                                                        {
                                                                                            zakDTem.Rows[l].Delete();
                                                                                        }
                                                                                    }

                                                                                    int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                                    DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                                    if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                                    {
                                                                                        int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                        newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                        newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                                        newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                                        newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                                    }

                                                                                    polDT.Rows[0]["k_dodatek"] = novyK;
                                                                                }
                                                                            }
                                                                        }

                                                                        // nRSkod is the code of the inserted parent item.
                                                                        // Pkod keeps the node it was attached under, for the
                                                                        // supplement queries of the parent's own rows
                                                                        // further down.
                                                                        int nRSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(polDT, false)[0];
                                                                        int Pkod = k_predch_vlastni;

                                                                        // The created parent item also gets its totals
                                                                        // recomputed after the loop.
                                                                        if (!kodyDodImportovanePoloz.Contains(nRSkod))
                                                                            kodyDodImportovanePoloz.Add(nRSkod);

                                                                        // The parent item's type-15 node goes under the node
                                                                        // reached so far.
                                                                        DataSet dsRStr = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                        if (dsRStr != null && dsRStr.Tables.Count > 0 && dsRStr.Tables[0].Rows.Count > 0)
                                                                        {
                                                                            int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                            dsRStr.Tables[0].Rows[0]["kod"] = RSkod;
                                                                            dsRStr.Tables[0].Rows[0]["k_predch"] = k_predch_vlastni;

                                                                            dsRStr.Tables[0].Rows[0]["k_typ_uzlu"] = 15;
                                                                            dsRStr.Tables[0].Rows[0]["k_vety"] = nRSkod;

                                                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStr.Tables[0], false);

                                                                            // The parent item's node becomes the attachment
                                                                            // point, so the item itself is created under it
                                                                            // after the segment loop.
                                                                            k_predch_vlastni = RSkod;

                                                                            //azktualizuj tabulku cest
                                                                            DataRow drrr = lDSP.Tables[2].NewRow();
                                                                            // The new node is recorded in the path table with
                                                                            // cestaOd as its varianta. A later item with the
                                                                            // same parent then finds it instead of creating a
                                                                            // second one.
                                                                            drrr["kod"] = RSkod;
                                                                            drrr["k_typ_uzlu"] = 15;
                                                                            drrr["cesta"] = cesta;
                                                                            drrr["varianta"] = cestaOd;
                                                                            lDSP.Tables[2].Rows.Add(drrr);
                                                                            //aktualizace tabulky cest
                                                                        }

                                                                        #region import navaznych objektu
                                                                        #region import polozek subd

                                                                        // Rows of r_polozky_subd whose k_polozka equals the
                                                                        // current item's import code are re-pointed to
                                                                        // nRSkod and inserted.
                                                                        DataTable polSubDT = ds.Tables["r_polozky_subd"].Copy();

                                                                        for (int j = polSubDT.Rows.Count - 1; j >= 0; j--)
                                                                        {
                                                                            if ((int)polSubDT.Rows[j]["k_polozka"] == (int)drPolozka["kod"])
                                                                            {
                                                                                polSubDT.Rows[j]["k_polozka"] = nRSkod;
                                                                            }
                                                                            else
                                                                            {
                                                                                polSubDT.Rows[j].Delete();
                                                                            }
                                                                        }

                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(polSubDT, false);

                                                                        #endregion

                                                                        #region kalkulace

                                                                        // Calculation rows are selected the same way, by the
                                                                        // current item's import code, and re-pointed to
                                                                        // nRSkod.
                                                                        DataTable polKalkDT = ds.Tables["r_polozky_kalk"].Copy();


                                                                        for (int j = polKalkDT.Rows.Count - 1; j >= 0; j--)
                                                                        {
                                                                            if ((int)polKalkDT.Rows[j]["k_polozka"] == (int)drPolozka["kod"])
                                                                            {
                                                                                polKalkDT.Rows[j]["k_polozka"] = nRSkod;
                                                                            }
                                                                            else
                                                                            {
                                                                                polKalkDT.Rows[j].Delete();
                                                                            }
                                                                        }

                                                                        //radky kalkulace se zakladaji po jedne, k_predch se preklada na nove kody
                                                                        DataTable kalkNovaDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_kalk").Tables[0].Clone();
                                                                        // predchPuv holds the import k_predch of the last
                                                                        // group of calculation rows and predchNovy the new
                                                                        // code used as their parent. kodNoveKalk is the code
                                                                        // of the row inserted last.
                                                                        int predchPuv = -1;
                                                                        int predchNovy = -1;
                                                                        int kodNoveKalk = -1;

                                                                        // Rows are inserted one at a time because each
                                                                        // child's k_predch must point at a code that exists
                                                                        // only after its parent row is inserted.
                                                                        foreach (DataRow drKalk in polKalkDT.Rows)
                                                                        {
                                                                            // The staging table is emptied so each insertion
                                                                            // sends exactly one row.
                                                                            kalkNovaDT.Clear();

                                                                            // When k_predch changes, the row inserted just
                                                                            // before becomes the new parent. Traced: A (k_predch
                                                                            // null) becomes 101; B (k_predch A) sets predchNovy
                                                                            // 101 and becomes 102; C (k_predch A) keeps 101.
                                                                            // Children are therefore expected to follow their
                                                                            // parent row directly.
                                                                            if (drKalk["k_predch"] == System.DBNull.Value || predchPuv != (int)drKalk["k_predch"])
                                                                            {
                                                                                if (drKalk["k_predch"] != System.DBNull.Value)
                                                                                    predchPuv = (int)drKalk["k_predch"];
                                                                                else
                                                                                    predchPuv = -1;

                                                                                // predchNovy takes the code of the previous
                                                                                // insertion, not a code looked up from the old
                                                                                // k_predch value.
                                                                                predchNovy = kodNoveKalk;
                                                                            }

                                                                            DataRow drNovaKalk = kalkNovaDT.NewRow();
                                                                            // The import kod and the re-pointed k_polozka are
                                                                            // copied along with every data column. The code used
                                                                            // afterwards is the one returned by ZalozNovouVetu.
                                                                            drNovaKalk["kod"] = drKalk["kod"];
                                                                            drNovaKalk["k_polozka"] = drKalk["k_polozka"];
                                                                            // Root rows keep their DBNull k_predch. Rows with a
                                                                            // parent get the remapped code.
                                                                            if (drKalk["k_predch"] != System.DBNull.Value)
                                                                                drNovaKalk["k_predch"] = predchNovy;
                                                                            else
                                                                                drNovaKalk["k_predch"] = drKalk["k_predch"];
                                                                            drNovaKalk["dz"] = drKalk["dz"];
                                                                            drNovaKalk["k_pol_dz"] = drKalk["k_pol_dz"];
                                                                            drNovaKalk["k_typ_pkv"] = drKalk["k_typ_pkv"];
                                                                            drNovaKalk["znacka"] = drKalk["znacka"];
                                                                            drNovaKalk["varianta"] = drKalk["varianta"];
                                                                            drNovaKalk["nazev"] = drKalk["nazev"];
                                                                            drNovaKalk["k_dodavatel"] = drKalk["k_dodavatel"];
                                                                            drNovaKalk["k_kategorie"] = drKalk["k_kategorie"];
                                                                            drNovaKalk["faktor"] = drKalk["faktor"];
                                                                            drNovaKalk["vymera_faktor"] = drKalk["vymera_faktor"];
                                                                            drNovaKalk["typ_vykon"] = drKalk["typ_vykon"];
                                                                            drNovaKalk["norma"] = drKalk["norma"];
                                                                            drNovaKalk["vymera"] = drKalk["vymera"];
                                                                            drNovaKalk["mnozstvi"] = drKalk["mnozstvi"];
                                                                            drNovaKalk["k_mj"] = drKalk["k_mj"];
                                                                            drNovaKalk["jc"] = drKalk["jc"];
                                                                            drNovaKalk["procento"] = drKalk["procento"];
                                                                            drNovaKalk["pc"] = drKalk["pc"];
                                                                            drNovaKalk["jhm1"] = drKalk["jhm1"];
                                                                            drNovaKalk["jhm2"] = drKalk["jhm2"];
                                                                            drNovaKalk["typ_dodavatele"] = drKalk["typ_dodavatele"];
                                                                            drNovaKalk["mnozstvi_dny"] = drKalk["mnozstvi_dny"];
                                                                            drNovaKalk["odstup"] = drKalk["odstup"];
                                                                            drNovaKalk["jc_puv"] = drKalk["jc_puv"];
                                                                            kalkNovaDT.Rows.Add(drNovaKalk);

                                                                            // The new code is kept both for the breakdown rows
                                                                            // below and as the parent for following child rows.
                                                                            kodNoveKalk = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(kalkNovaDT, false)[0];

                                                                            //rozpis kalkulace
                                                                            DataTable rozpisDT = ds.Tables["r_polozky_kalk_rozpis"].Copy();

                                                                            // Breakdown rows of this calculation row are
                                                                            // re-pointed to its new code. The other copied rows
                                                                            // are dropped before insertion.
                                                                            for (int l = rozpisDT.Rows.Count - 1; l >= 0; l--)
                                                                            {
                                                                                if ((int)rozpisDT.Rows[l]["k_polozka_kalk"] == (int)drKalk["kod"])
                                                                                {
                                                                                    rozpisDT.Rows[l]["k_polozka_kalk"] = kodNoveKalk;
                                                                                }
                                                                                else
                                                                                {
                                                                                    rozpisDT.Rows[l].Delete();
                                                                                }
                                                                            }

                                                                            // ZalozNovouVetu is called for each calculation row,
                                                                            // also when it has no breakdown rows.
                                                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(rozpisDT, false);
                                                                        }
                                                                        #endregion

                                                                        #region import defaultni verze dodatku?
                                                                        DataRow[] drD;
                                                                        // Supplement links of the parent item are those
                                                                        // whose k_polozka equals its import code. The kod
                                                                        // column of the copy was not changed.
                                                                        drD = ds.Tables["r_polozky_dod"].Select("k_polozka = " + (int)polDT.Rows[0]["kod"]);

                                                                        // Each link is resolved and stored for the new
                                                                        // parent item nRSkod, with the same matching and
                                                                        // creation steps used for existing items.
                                                                        for (int n = 0; n < drD.Length; n++)
                                                                        {
                                                                            DataRow drD_Rad = drD[n];
                                                                            if (drD_Rad["k_dodatek"] != System.DBNull.Value)
                                                                            {
                                                                                DataSet dsD = null;
                                                                                // The queries are based on Pkod, the node the parent
                                                                                // item was attached under, not on its own new node.
                                                                                if (pripojeno)
                                                                                {
                                                                                    dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                                                "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                                                " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                                                " INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                                " WHERE rsPol.kod = " + Pkod);
                                                                                }
                                                                                else
                                                                                {
                                                                                    dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                                                "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                                                " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                                                " WHERE rsSD.kod = " + Pkod);
                                                                                }

                                                                                // Links to a supplement missing from the import's
                                                                                // r_dodatky are skipped.
                                                                                if (ds.Tables["r_dodatky"].Select("kod = " + (int)drD_Rad["k_dodatek"]).Length != 0)
                                                                                {
                                                                                    if (dsD != null && dsD.Tables.Count != 0 && dsD.Tables[0].Rows.Count != 0)
                                                                                    {
                                                                                        DataRow drRefDod2 = ds.Tables["r_dodatky"].Select("kod = " + (int)drD_Rad["k_dodatek"])[0];

                                                                                        if (dsD.Tables[0].Select("znacka = '" + drRefDod2["znacka"].ToString().Trim() + "'").Length != 0)
                                                                                        {
                                                                                            drD_Rad["k_dodatek"] = dsD.Tables[0].Select("znacka = '" + drRefDod2["znacka"].ToString().Trim() + "'")[0]["kod"];
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            //vezmi verzi z refer stromu a klikni ji na SD/E/R_ZAK, kam je umisten prvek (pol/sd...)
                                                                                            DataSet dsDSDE = null;
                                                                                            if (pripojeno)
                                                                                            {
                                                                                                dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                                            "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                                            " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + Pkod);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                                            " WHERE k_typ_uzlu = " + 14 + " AND kod = " + Pkod);
                                                                                            }

                                                                                            if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                                            {
                                                                                                DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                                                for (int l = zakDTem.Rows.Count - 1; l >= 0; l--)
                                                                                                {
                                                                                                    if ((int)zakDTem.Rows[l]["kod"] != (int)drD_Rad["k_dodatek"])
                                                                                                    {
                                                                                                        zakDTem.Rows[l].Delete();
                                                                                                    }
                                                                                                }

                                                                                                int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                                                DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                                                if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                                                {
                                                                                                    int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                                    newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                                    newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                                                    newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                                                    newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                                                }

                                                                                                drD_Rad["k_dodatek"] = novyK;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        DataSet dsDSDE = null;
                                                                                        if (pripojeno)
                                                                                        {
                                                                                            dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                                        "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                                        " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + Pkod);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                                        " WHERE k_typ_uzlu = " + 14 + " AND kod = " + Pkod);
                                                                                        }

                                                                                        if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                                        {
                                                                                            DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                                            for (int l = zakDTem.Rows.Count - 1; l >= 0; l--)
                                                                                            {
                                                                                                if ((int)zakDTem.Rows[l]["kod"] != (int)drD_Rad["k_dodatek"])
                                                                                                {
                                                                                                    zakDTem.Rows[l].Delete();
                                                                                                }
                                                                                            }

                                                                                            int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                                            DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                                            if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                                            {
                                                                                                int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                                newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                                newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                                                newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                                                newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                                            }

                                                                                            drD_Rad["k_dodatek"] = novyK;
                                                                                        }
                                                                                    }

                                                                                    // The link check uses the new parent item code
                                                                                    // nRSkod, so links stored earlier in this run are
                                                                                    // updated rather than repeated.
                                                                                    DataSet foundsDPD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_polozky_dod WHERE k_polozka = " + nRSkod + " AND k_dodatek = " + (int)drD_Rad["k_dodatek"]);

                                                                                    #region nastaveni mnozstvi

                                                                                    decimal mnozstvi = 0;
                                                                                    decimal mnozstviPro = 0;

                                                                                    // Unreadable quantities become 0 before being
                                                                                    // written as SQL literals with '.' as the decimal
                                                                                    // mark.
                                                                                    decimal.TryParse(drD_Rad["mnozstvi"].ToString().Trim(), out mnozstvi);
                                                                                    decimal.TryParse(drD_Rad["mnozstvi_prov"].ToString().Trim(), out mnozstviPro);

                                                                                    // An existing link is overwritten, otherwise the
                                                                                    // imported row is inserted with its keys re-pointed.
                                                                                    if (foundsDPD != null && foundsDPD.Tables.Count > 0 && foundsDPD.Tables[0].Rows.Count > 0)
                                                                                    {
                                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET mnozstvi = " + mnozstvi.ToString().Replace(',', '.') + ", mnozstvi_prov = " + mnozstviPro.ToString().Replace(',', '.') + " WHERE kod = " + (int)foundsDPD.Tables[0].Rows[0]["kod"], "r_polozky_dod");
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // The inserted link row keeps the imported columns
                                                                                        // except for k_dodatek and k_polozka.
                                                                                        DataTable zakDT = ds.Tables["r_polozky_dod"].Copy();

                                                                                        for (int l = zakDT.Rows.Count - 1; l >= 0; l--)
                                                                                        {
                                                                                            if ((int)zakDT.Rows[l]["kod"] == (int)drD_Rad["kod"])
                                                                                            {
                                                                                                zakDT.Rows[l]["k_dodatek"] = (int)drD_Rad["k_dodatek"];
                                                                                                zakDT.Rows[l]["k_polozka"] = nRSkod;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                zakDT.Rows[l].Delete();
                                                                                            }
                                                                                        }

                                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDT, false);
                                                                                    }

                                                                                    #endregion
                                                                                }
                                                                            }
                                                                        }

                                                                        #endregion
                                                                        #endregion
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // The parent item node already exists, so the item
                                                                    // is attached under it.
                                                                    k_predch_vlastni = (int)foundsDodatekRowCesta[0]["kod"];
                                                                }
                                                            }
                                                            else if (i == (pripojeno ? foundCastCesty.Length - 2 : foundCastCesty.Length - 1))
                                                            {
                                                                //objekt(SD), nad nim existuje posloupnost defaultnich etap a objektu, takze mam hotovo
                                                                //tak jen pokud typy neodpovidaji tech kam se importuji:
                                                                DataRow[] foundsEtapyVars = lDSP.Tables[2].Select("k_typ_uzlu = 14 and cesta = '" + cesta + "'");

                                                                // Object nodes are matched by path only. A missing
                                                                // one is created under the last stage node, from the
                                                                // imported r_stav_dily row at the same index.
                                                                if (foundsEtapyVars.Length == 0)
                                                                {
                                                                    DataRow[] foundsEtRow;
                                                                    // If the ancestor code is not in r_stav_dily, no
                                                                    // node is created and k_predch_vlastni stays at the
                                                                    // last stage node.
                                                                    foundsEtRow = ds.Tables["r_stav_dily"].Select("kod = " + dodatkyGuidReferencniStromu[i]);

                                                                    if (foundsEtRow.Length != 0)
                                                                    {
                                                                        DataTable etTem = ds.Tables["r_stav_dily"].Copy();

                                                                        for (int j = etTem.Rows.Count - 1; j >= 0; j--)
                                                                        {
                                                                            if ((int)etTem.Rows[j]["kod"] != (int)dodatkyGuidReferencniStromu[i])
                                                                            {
                                                                                etTem.Rows[j].Delete();
                                                                            }
                                                                        }

                                                                        // The object copy is inserted with its imported
                                                                        // columns. Its new code becomes the k_vety of a
                                                                        // type-14 node.
                                                                        int nRSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(etTem, false)[0];

                                                                        DataSet dsRStrom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                        if (dsRStrom != null && dsRStrom.Tables.Count > 0 && dsRStrom.Tables[0].Rows.Count > 0)
                                                                        {
                                                                            int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                            dsRStrom.Tables[0].Rows[0]["kod"] = RSkod;
                                                                            // The object node hangs under the stage reached so
                                                                            // far.
                                                                            dsRStrom.Tables[0].Rows[0]["k_predch"] = k_predch_vlastni;

                                                                            dsRStrom.Tables[0].Rows[0]["k_typ_uzlu"] = 14;
                                                                            dsRStrom.Tables[0].Rows[0]["k_vety"] = nRSkod;

                                                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStrom.Tables[0], false);

                                                                            // Later segments and the item itself attach under
                                                                            // the new object node.
                                                                            k_predch_vlastni = RSkod;

                                                                            //azktualizuj tabulku cest
                                                                            DataRow drrr = lDSP.Tables[2].NewRow();
                                                                            drrr["kod"] = RSkod;
                                                                            drrr["k_typ_uzlu"] = 14;
                                                                            drrr["cesta"] = cesta;
                                                                            // Object paths are stored without varianta, matching
                                                                            // the lookup above.
                                                                            lDSP.Tables[2].Rows.Add(drrr);
                                                                            //aktualizace tabulky cest
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // The existing object node becomes the attachment
                                                                    // point.
                                                                    k_predch_vlastni = (int)foundsEtapyVars[0]["kod"];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                //etapa, vetsinou, bud tam uz je kopie -> preskocim, nebo jsem v mista kam se importuji iinformace pripojovane v importovanem objektu
                                                                //vytvorim kopii


                                                                DataRow[] foundsEtapyVars = lDSP.Tables[2].Select("k_typ_uzlu = 12 and cesta = '" + cesta + "'");

                                                                // Stage nodes are also matched by path only. A
                                                                // missing stage is created from the imported
                                                                // r_etapy_var row at the same index.
                                                                if (foundsEtapyVars.Length == 0)
                                                                {
                                                                    // The first stage hangs directly under the variant's
                                                                    // root node, because nothing has been reached yet at
                                                                    // i=0.
                                                                    if (i == 0)
                                                                    {
                                                                        DataRow[] foundsEtRow;
                                                                        foundsEtRow = ds.Tables["r_etapy_var"].Select("kod = " + dodatkyGuidReferencniStromu[i]);

                                                                        if (foundsEtRow.Length != 0)
                                                                        {
                                                                            DataTable etTem = ds.Tables["r_etapy_var"].Copy();

                                                                            for (int j = etTem.Rows.Count - 1; j >= 0; j--)
                                                                            {
                                                                                if ((int)etTem.Rows[j]["kod"] != (int)dodatkyGuidReferencniStromu[i])
                                                                                {
                                                                                    etTem.Rows[j].Delete();
                                                                                }
                                                                            }

                                                                            int nRSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(etTem, false)[0];

                                                                            DataSet dsRStrom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                            if (dsRStrom != null && dsRStrom.Tables.Count > 0 && dsRStrom.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                dsRStrom.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                // _var.KodRStrom is the variant's own tree node, so
                                                                                // a top-level stage is created under the variant.
                                                                                dsRStrom.Tables[0].Rows[0]["k_predch"] = _var.KodRStrom;

                                                                                dsRStrom.Tables[0].Rows[0]["k_typ_uzlu"] = 12;
                                                                                dsRStrom.Tables[0].Rows[0]["k_vety"] = nRSkod;

                                                                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStrom.Tables[0], false);

                                                                                k_predch_vlastni = RSkod;

                                                                                //azktualizuj tabulku cest
                                                                                DataRow drrr = lDSP.Tables[2].NewRow();
                                                                                drrr["kod"] = RSkod;
                                                                                drrr["k_typ_uzlu"] = 12;
                                                                                drrr["cesta"] = cesta;
                                                                                lDSP.Tables[2].Rows.Add(drrr);
                                                                                //aktualizace tabulky cest
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Deeper stages hang under the stage created or
                                                                        // found one level up.
                                                                        DataRow[] foundsEtRow;
                                                                        foundsEtRow = ds.Tables["r_etapy_var"].Select("kod = " + dodatkyGuidReferencniStromu[i]);

                                                                        if (foundsEtRow.Length != 0)
                                                                        {
                                                                            DataTable etTem = ds.Tables["r_etapy_var"].Copy();

                                                                            for (int j = etTem.Rows.Count - 1; j >= 0; j--)
                                                                            {
                                                                                if ((int)etTem.Rows[j]["kod"] != (int)dodatkyGuidReferencniStromu[i])
                                                                                {
                                                                                    etTem.Rows[j].Delete();
                                                                                }
                                                                            }

                                                                            int nRSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(etTem, false)[0];

                                                                            DataSet dsRStrom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                            if (dsRStrom != null && dsRStrom.Tables.Count > 0 && dsRStrom.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                dsRStrom.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                // k_predch_vlastni here holds the node of the
                                                                                // previous segment.
                                                                                dsRStrom.Tables[0].Rows[0]["k_predch"] = k_predch_vlastni;

                                                                                dsRStrom.Tables[0].Rows[0]["k_typ_uzlu"] = 12;
                                                                                dsRStrom.Tables[0].Rows[0]["k_vety"] = nRSkod;

                                                                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStrom.Tables[0], false);

                                                                                k_predch_vlastni = RSkod;

                                                                                //azktualizuj tabulku cest
                                                                                DataRow drrr = lDSP.Tables[2].NewRow();
                                                                                drrr["kod"] = RSkod;
                                                                                drrr["k_typ_uzlu"] = 12;
                                                                                drrr["cesta"] = cesta;
                                                                                lDSP.Tables[2].Rows.Add(drrr);
                                                                                //aktualizace tabulky cest
                                                                            }
                                                                        }

                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // An existing stage node is reused, so two items
                                                                    // with the same stage path share it.
                                                                    k_predch_vlastni = (int)foundsEtapyVars[0]["kod"];
                                                                }

                                                            }
                                                        }


                                                        // The item itself is copied next, with its
                                                        // k_varianta set to the target variant's record
                                                        // code.
                                                        DataTable polNovaDT = ds.Tables["r_polozky"].Copy();

                                                        for (int j = polNovaDT.Rows.Count - 1; j >= 0; j--)
                                                        {
                                                            if ((int)polNovaDT.Rows[j]["kod"] == (int)drPolozka["kod"])
                                                            {
                                                                // All other rows of the copy are removed, so only
                                                                // the current item's row is inserted.
                                                                polNovaDT.Rows[j]["k_varianta"] = ((AspeServer.Interface.IRstrom)_var).KodVety;
                                                            }
                                                            else
                                                            {
                                                                polNovaDT.Rows[j].Delete();
                                                            }
                                                        }

                                                        // The item's own supplement reference is resolved
                                                        // like the others, with queries based on the node it
                                                        // will hang under.
                                                        if (polNovaDT.Rows[0]["k_dodatek"] != System.DBNull.Value)
                                                        {
                                                            DataSet dsD =null;
                                                            if (pripojeno)
                                                            {
                                                                dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                            "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                            " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                            " INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                            " WHERE rsPol.kod = " + k_predch_vlastni);
                                                            }
                                                            else
                                                            {
                                                                dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                            "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                            " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                            " WHERE rsSD.kod = " + k_predch_vlastni);
                                                            }

                                                            // This continue belongs to the item loop, so an item
                                                            // whose supplement reference is missing from the
                                                            // import's r_dodatky is not created at all.
                                                            if (ds.Tables["r_dodatky"].Select("kod = " + (int)polNovaDT.Rows[0]["k_dodatek"]).Length == 0)
                                                            {
                                                                continue;
                                                            }

                                                            // Existing supplements at the target are matched by
                                                            // znacka. Otherwise a supplement copy with its
                                                            // type-17 node is created.
                                                            if (dsD != null && dsD.Tables.Count != 0 && dsD.Tables[0].Rows.Count != 0)
                                                            {
                                                                DataRow drRefDod2 = ds.Tables["r_dodatky"].Select("kod = " + (int)polNovaDT.Rows[0]["k_dodatek"])[0];

                                                                if (dsD.Tables[0].Select("znacka = '" + drRefDod2["znacka"].ToString().Trim() + "'").Length != 0)
                                                                {
                                                                    polNovaDT.Rows[0]["k_dodatek"] = dsD.Tables[0].Select("znacka = '" + drRefDod2["znacka"].ToString().Trim() + "'")[0]["kod"];
                                                                }
                                                                else
                                                                {
                                                                    //vezmi verzi z refer stromu a klikni ji na SD/E/R_ZAK, kam je umisten prvek (pol/sd...)
                                                                    DataSet dsDSDE = null;
                                                                    if (pripojeno)
                                                                    {
                                                                        dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                    "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                    " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + k_predch_vlastni);
                                                                    }
                                                                    else
                                                                    {
                                                                        dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                    " WHERE k_typ_uzlu = " + 14 + " AND kod = " + k_predch_vlastni);
                                                                    }

                                                                    if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                    {
                                                                        DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                        for (int i = zakDTem.Rows.Count - 1; i >= 0; i--)
                                                                        {
                                                                            if ((int)zakDTem.Rows[i]["kod"] != (int)polNovaDT.Rows[0]["k_dodatek"])
                                                                            {
                                                                                zakDTem.Rows[i].Delete();
                                                                            }
                                                                        }

                                                                        int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                        DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                        if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                        {
                                                                            int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                            newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                            newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                            newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                            newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                        }

                                                                        polNovaDT.Rows[0]["k_dodatek"] = novyK;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // No supplements at that place yet, so a copy of the
                                                                // imported one is created and referenced.
                                                                DataSet dsDSDE = null;
                                                                if (pripojeno)
                                                                {
                                                                    dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + k_predch_vlastni);
                                                                }
                                                                else
                                                                {
                                                                    dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                " WHERE k_typ_uzlu = " + 14 + " AND kod = " + k_predch_vlastni);
                                                                }

                                                                if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                {
                                                                    DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                    for (int i = zakDTem.Rows.Count - 1; i >= 0; i--)
                                                                    {
                                                                        if ((int)zakDTem.Rows[i]["kod"] != (int)polNovaDT.Rows[0]["k_dodatek"])
                                                                        {
                                                                            zakDTem.Rows[i].Delete();
                                                                        }
                                                                    }

                                                                    int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                    DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                    if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                        newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                        newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                        newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                        newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                    }

                                                                    polNovaDT.Rows[0]["k_dodatek"] = novyK;
                                                                }
                                                            }
                                                        }

                                                        // nRSkod2 is the code of the new item. Its
                                                        // sub-items, calculation rows and supplement links
                                                        // are re-pointed to it below.
                                                        int nRSkod2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(polNovaDT, false)[0];


                                                        // The new item's totals are recomputed after the
                                                        // loop like those of items found in the tree.
                                                        if (!kodyDodImportovanePoloz.Contains(nRSkod2))
                                                            kodyDodImportovanePoloz.Add(nRSkod2);

                                                        DataSet dsRStrom2;
                                                        dsRStrom2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                        if (dsRStrom2 != null && dsRStrom2.Tables.Count > 0 && dsRStrom2.Tables[0].Rows.Count > 0)
                                                        {
                                                            int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                            dsRStrom2.Tables[0].Rows[0]["kod"] = RSkod;
                                                            // The item's node is attached under
                                                            // k_predch_vlastni, the last node found or created
                                                            // along the path.
                                                            dsRStrom2.Tables[0].Rows[0]["k_predch"] = k_predch_vlastni;

                                                            dsRStrom2.Tables[0].Rows[0]["k_typ_uzlu"] = 15;
                                                            dsRStrom2.Tables[0].Rows[0]["k_vety"] = nRSkod2;

                                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStrom2.Tables[0], false);

                                                            //azktualizuj tabulku cest
                                                            DataRow drrr = lDSP.Tables[2].NewRow();
                                                            drrr["kod"] = RSkod;
                                                            drrr["k_typ_uzlu"] = 15;
                                                            // The full path including the item is stored with
                                                            // the item's own varianta, as the existing-node
                                                            // lookup for later items expects.
                                                            drrr["cesta"] = cestaIm;
                                                            drrr["varianta"] = drPolozka["varianta"];
                                                            //aktualizace tabulky cest
                                                            lDSP.Tables[2].Rows.Add(drrr);
                                                        }


                                                        #region import navaznych objektu

                                                        #region import polozek subd

                                                        // Sub-items of the current item go to the new item
                                                        // nRSkod2.
                                                        DataTable polSubNovaDT = ds.Tables["r_polozky_subd"].Copy();

                                                        for (int j = polSubNovaDT.Rows.Count - 1; j >= 0; j--)
                                                        {
                                                            if ((int)polSubNovaDT.Rows[j]["k_polozka"] == (int)drPolozka["kod"])
                                                            {
                                                                polSubNovaDT.Rows[j]["k_polozka"] = nRSkod2;
                                                            }
                                                            else
                                                            {
                                                                polSubNovaDT.Rows[j].Delete();
                                                            }
                                                        }

                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(polSubNovaDT, false);

                                                        #endregion

                                                        #region kalkulace

                                                        // Calculation rows of the current item are copied to
                                                        // the new item. The k_predch remapping then runs as
                                                        // in the parent item's calculation above.
                                                        DataTable polKalkNovaDT = ds.Tables["r_polozky_kalk"].Copy();


                                                        for (int j = polKalkNovaDT.Rows.Count - 1; j >= 0; j--)
                                                        {
                                                            if ((int)polKalkNovaDT.Rows[j]["k_polozka"] == (int)drPolozka["kod"])
                                                            {
                                                                polKalkNovaDT.Rows[j]["k_polozka"] = nRSkod2;
                                                            }
                                                            else
                                                            {
                                                                polKalkNovaDT.Rows[j].Delete();
                                                            }
                                                        }

                                                        //radky kalkulace se zakladaji po jedne, k_predch se preklada na nove kody
                                                        DataTable kalkNova2DT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_kalk").Tables[0].Clone();
                                                        // The counters start at -1 per item, so a child row
                                                        // seen before any insertion would get -1 as its
                                                        // parent.
                                                        int predchPuv2 = -1;
                                                        int predchNovy2 = -1;
                                                        int kodNoveKalk2 = -1;

                                                        // Order of rows in the copy decides the parent
                                                        // mapping. Children must follow the row they belong
                                                        // to.
                                                        foreach (DataRow drKalk2 in polKalkNovaDT.Rows)
                                                        {
                                                            kalkNova2DT.Clear();

                                                            // A changed or missing k_predch starts a new group
                                                            // whose parent is the row inserted just before.
                                                            if (drKalk2["k_predch"] == System.DBNull.Value || predchPuv2 != (int)drKalk2["k_predch"])
                                                            {
                                                                if (drKalk2["k_predch"] != System.DBNull.Value)
                                                                    predchPuv2 = (int)drKalk2["k_predch"];
                                                                else
                                                                    predchPuv2 = -1;

                                                                predchNovy2 = kodNoveKalk2;
                                                            }

                                                            DataRow drNovaKalk2 = kalkNova2DT.NewRow();
                                                            drNovaKalk2["kod"] = drKalk2["kod"];
                                                            drNovaKalk2["k_polozka"] = drKalk2["k_polozka"];
                                                            if (drKalk2["k_predch"] != System.DBNull.Value)
                                                                drNovaKalk2["k_predch"] = predchNovy2;
                                                            else
                                                                drNovaKalk2["k_predch"] = drKalk2["k_predch"];
                                                            drNovaKalk2["dz"] = drKalk2["dz"];
                                                            drNovaKalk2["k_pol_dz"] = drKalk2["k_pol_dz"];
                                                            drNovaKalk2["k_typ_pkv"] = drKalk2["k_typ_pkv"];
                                                            drNovaKalk2["znacka"] = drKalk2["znacka"];
                                                            drNovaKalk2["varianta"] = drKalk2["varianta"];
                                                            drNovaKalk2["nazev"] = drKalk2["nazev"];
                                                            drNovaKalk2["k_dodavatel"] = drKalk2["k_dodavatel"];
                                                            drNovaKalk2["k_kategorie"] = drKalk2["k_kategorie"];
                                                            drNovaKalk2["faktor"] = drKalk2["faktor"];
                                                            drNovaKalk2["vymera_faktor"] = drKalk2["vymera_faktor"];
                                                            drNovaKalk2["typ_vykon"] = drKalk2["typ_vykon"];
                                                            drNovaKalk2["norma"] = drKalk2["norma"];
                                                            drNovaKalk2["vymera"] = drKalk2["vymera"];
                                                            drNovaKalk2["mnozstvi"] = drKalk2["mnozstvi"];
                                                            drNovaKalk2["k_mj"] = drKalk2["k_mj"];
                                                            drNovaKalk2["jc"] = drKalk2["jc"];
                                                            drNovaKalk2["procento"] = drKalk2["procento"];
                                                            drNovaKalk2["pc"] = drKalk2["pc"];
                                                            drNovaKalk2["jhm1"] = drKalk2["jhm1"];
                                                            drNovaKalk2["jhm2"] = drKalk2["jhm2"];
                                                            drNovaKalk2["typ_dodavatele"] = drKalk2["typ_dodavatele"];
                                                            drNovaKalk2["mnozstvi_dny"] = drKalk2["mnozstvi_dny"];
                                                            drNovaKalk2["odstup"] = drKalk2["odstup"];
                                                            drNovaKalk2["jc_puv"] = drKalk2["jc_puv"];
                                                            kalkNova2DT.Rows.Add(drNovaKalk2);

                                                            // The returned code becomes the parent for later
                                                            // child rows and the target of this row's breakdown
                                                            // rows.
                                                            kodNoveKalk2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(kalkNova2DT, false)[0];

                                                            //rozpis kalkulace
                                                            DataTable rozpis2DT = ds.Tables["r_polozky_kalk_rozpis"].Copy();

                                                            // Only the breakdown rows of the current calculation
                                                            // row are kept and re-pointed.
                                                            for (int j = rozpis2DT.Rows.Count - 1; j >= 0; j--)
                                                            {
                                                                if ((int)rozpis2DT.Rows[j]["k_polozka_kalk"] == (int)drKalk2["kod"])
                                                                {
                                                                    rozpis2DT.Rows[j]["k_polozka_kalk"] = kodNoveKalk2;
                                                                }
                                                                else
                                                                {
                                                                    rozpis2DT.Rows[j].Delete();
                                                                }
                                                            }

                                                            // One insertion per calculation row, even when its
                                                            // breakdown is empty.
                                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(rozpis2DT, false);
                                                        }
                                                        #endregion

                                                        #region import defaultni verze dodatku?
                                                        DataRow[] drDNova;
                                                        // The new item's supplement links come from the
                                                        // merged import rows of the current item.
                                                        drDNova = ds.Tables["r_polozky_dod"].Select("k_polozka = " + (int)drPolozka["kod"]);

                                                        for (int n = 0; n < drDNova.Length; n++)
                                                        {
                                                            DataRow drD_Rad = drDNova[n];
                                                            if (drD_Rad["k_dodatek"] != System.DBNull.Value)
                                                            {
                                                                DataSet dsD = null;
                                                                if (pripojeno)
                                                                {
                                                                    dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                                "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                                " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                                " INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                " WHERE rsPol.kod = " + k_predch_vlastni);
                                                                }
                                                                else
                                                                {
                                                                    dsD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT RTRIM(LTRIM(rd.znacka)) as znacka, rd.kod FROM r_dodatky rd " +
                                                                "INNER JOIN r_strom rsDod ON rsDod.k_vety = rd.kod AND rsDod.k_typ_uzlu = " + 17 +
                                                                " INNER JOIN r_strom rsSD ON rsSD.k_predch = rsDod.k_predch AND rsSD.k_typ_uzlu = " + 14 +
                                                                " WHERE rsSD.kod = " + k_predch_vlastni);
                                                                }

                                                                // Links to supplements missing from the import's
                                                                // r_dodatky are skipped.
                                                                if (ds.Tables["r_dodatky"].Select("kod = " + (int)drD_Rad["k_dodatek"]).Length != 0)
                                                                {
                                                                    if (dsD != null && dsD.Tables.Count != 0 && dsD.Tables[0].Rows.Count != 0)
                                                                    {
                                                                        DataRow drRefDod2 = ds.Tables["r_dodatky"].Select("kod = " + (int)drD_Rad["k_dodatek"])[0];

                                                                        if (dsD.Tables[0].Select("znacka = '" + drRefDod2["znacka"].ToString().Trim() + "'").Length != 0)
                                                                        {
                                                                            drD_Rad["k_dodatek"] = dsD.Tables[0].Select("znacka = '" + drRefDod2["znacka"].ToString().Trim() + "'")[0]["kod"];
                                                                        }
                                                                        else
                                                                        {
                                                                            //vezmi verzi z refer stromu a klikni ji na SD/E/R_ZAK, kam je umisten prvek (pol/sd...)
                                                                            DataSet dsDSDE = null;
                                                                            if (pripojeno)
                                                                            {
                                                                                dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                            "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                            " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + k_predch_vlastni);
                                                                            }
                                                                            else
                                                                            {
                                                                                dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                            " WHERE k_typ_uzlu = " + 14 + " AND kod = " + k_predch_vlastni);
                                                                            }

                                                                            if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                            {
                                                                                DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                                for (int i = zakDTem.Rows.Count - 1; i >= 0; i--)
                                                                                {
                                                                                    if ((int)zakDTem.Rows[i]["kod"] != (int)drD_Rad["k_dodatek"])
                                                                                    {
                                                                                        zakDTem.Rows[i].Delete();
                                                                                    }
                                                                                }

                                                                                int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                                DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                                if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                                {
                                                                                    int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                    newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                    newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                                    newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                                    newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                                }

                                                                                drD_Rad["k_dodatek"] = novyK;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        DataSet dsDSDE = null;
                                                                        if (pripojeno)
                                                                        {
                                                                            dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT rsSD.k_predch FROM r_strom rsSD " +
                                                                        "INNER JOIN r_strom rsPol ON rsPol.k_predch = rsSD.kod AND rsPol.k_typ_uzlu = " + 15 +
                                                                        " WHERE rsSD.k_typ_uzlu = " + 14 + " AND rsPol.kod = " + k_predch_vlastni);
                                                                        }
                                                                        else
                                                                        {
                                                                            dsDSDE = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_predch FROM r_strom" +
                                                                        " WHERE k_typ_uzlu = " + 14 + " AND kod = " + k_predch_vlastni);
                                                                        }

                                                                        if (dsDSDE != null && dsDSDE.Tables.Count != 0 && dsDSDE.Tables[0].Rows.Count != 0)
                                                                        {
                                                                            DataTable zakDTem = ds.Tables["r_dodatky"].Copy();

                                                                            for (int i = zakDTem.Rows.Count - 1; i >= 0; i--)
                                                                            {
                                                                                if ((int)zakDTem.Rows[i]["kod"] != (int)drD_Rad["k_dodatek"])
                                                                                {
                                                                                    zakDTem.Rows[i].Delete();
                                                                                }
                                                                            }

                                                                            int novyK = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDTem, false)[0];

                                                                            DataSet newGrDT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");

                                                                            if (newGrDT != null && newGrDT.Tables.Count > 0 && newGrDT.Tables[0].Rows.Count > 0)
                                                                            {
                                                                                int RSkod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();

                                                                                newGrDT.Tables[0].Rows[0]["kod"] = RSkod;
                                                                                newGrDT.Tables[0].Rows[0]["k_predch"] = (int)dsDSDE.Tables[0].Rows[0]["k_predch"];

                                                                                newGrDT.Tables[0].Rows[0]["k_typ_uzlu"] = 17;
                                                                                newGrDT.Tables[0].Rows[0]["k_vety"] = novyK;

                                                                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newGrDT.Tables[0], false);
                                                                            }

                                                                            drD_Rad["k_dodatek"] = novyK;
                                                                        }
                                                                    }

                                                                    // Checks for an existing link of the new item with
                                                                    // this supplement before deciding between update and
                                                                    // insert.
                                                                    DataSet foundsDPD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_polozky_dod WHERE k_polozka = " + nRSkod2 + " AND k_dodatek = " + (int)drD_Rad["k_dodatek"]);

                                                                    #region nastaveni mnozstvi

                                                                    decimal mnozstvi = 0;
                                                                    decimal mnozstviPro = 0;

                                                                    // Unparsable quantities become 0. The values are
                                                                    // written with '.' as the decimal mark.
                                                                    decimal.TryParse(drD_Rad["mnozstvi"].ToString().Trim(), out mnozstvi);
                                                                    decimal.TryParse(drD_Rad["mnozstvi_prov"].ToString().Trim(), out mnozstviPro);

                                                                    // An existing link is overwritten with the imported
                                                                    // quantities.
                                                                    if (foundsDPD != null && foundsDPD.Tables.Count > 0 && foundsDPD.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky_dod SET mnozstvi = " + mnozstvi.ToString().Replace(',', '.') + ", mnozstvi_prov = " + mnozstviPro.ToString().Replace(',', '.') + " WHERE kod = " + (int)foundsDPD.Tables[0].Rows[0]["kod"], "r_polozky_dod");
                                                                    }
                                                                    else
                                                                    {
                                                                        // Otherwise the imported link row is inserted for
                                                                        // the new item and the resolved supplement.
                                                                        DataTable zakDT = ds.Tables["r_polozky_dod"].Copy();

                                                                        for (int i = zakDT.Rows.Count - 1; i >= 0; i--)
                                                                        {
                                                                            if ((int)zakDT.Rows[i]["kod"] == (int)drD_Rad["kod"])
                                                                            {
                                                                                zakDT.Rows[i]["k_dodatek"] = (int)drD_Rad["k_dodatek"];
                                                                                zakDT.Rows[i]["k_polozka"] = nRSkod2;
                                                                            }
                                                                            else
                                                                            {
                                                                                zakDT.Rows[i].Delete();
                                                                            }
                                                                        }

                                                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(zakDT, false);
                                                                    }

                                                                    #endregion
                                                                }
                                                            }
                                                        }

                                                        #endregion

                                                        #endregion
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Recomputes each touched item from its stored supplements: mnozstvi =
                        // mnozstvi_puv + sum of supplement mnozstvi, mnozstvi_prov = mnozstvi_puv
                        // + sum of supplement mnozstvi_prov. Example: puv 10 with links (2, 1) and
                        // (-3, 0) gives mnozstvi 9 and mnozstvi_prov 11.
                        foreach (int npKod in kodyDodImportovanePoloz)
                        {
                            decimal mnozstviPuv = 0;
                            decimal mnozstviAkt = 0;
                            decimal mnozstviPro = 0;

                            // The base quantity is read back from the database, so values written
                            // earlier in this run are included.
                            DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, mnozstvi_puv FROM r_polozky WHERE kod = " + npKod);

                            if (ds2 != null && ds2.Tables.Count != 0 && ds2.Tables[0].Rows.Count != 0)
                            {
                                // Both totals start at the base quantity. An unreadable value
                                // counts as 0.
                                decimal.TryParse(ds2.Tables[0].Rows[0]["mnozstvi_puv"].ToString().Trim(), out mnozstviPuv);
                                mnozstviAkt = mnozstviPuv;
                                mnozstviPro = mnozstviPuv;

                                // All links of the item are summed, including any that existed
                                // before this import.
                                DataSet dsDodP = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, mnozstvi, mnozstvi_prov FROM r_polozky_dod WHERE k_polozka = " + npKod);

                                if (dsDodP != null && dsDodP.Tables.Count != 0 && dsDodP.Tables[0].Rows.Count != 0)
                                {
                                    foreach (DataRow drDodP in dsDodP.Tables[0].Rows)
                                    {
                                        // mnozstviPuv is reused as the parse buffer here. A failed
                                        // parse sets it to 0, so a bad value adds nothing.
                                        decimal.TryParse(drDodP["mnozstvi"].ToString().Trim(), out mnozstviPuv);
                                        mnozstviAkt += mnozstviPuv;
                                        decimal.TryParse(drDodP["mnozstvi_prov"].ToString().Trim(), out mnozstviPuv);
                                        mnozstviPro += mnozstviPuv;
                                    }
                                }

                                // Both totals are written back with '.' as the decimal mark. Items
                                // whose row is no longer found are left unchanged.
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_polozky SET mnozstvi = " + mnozstviAkt.ToString().Replace(',', '.') + ", mnozstvi_prov = " + mnozstviPro.ToString().Replace(',', '.') + " WHERE kod = " + npKod,  "r_polozky");
                            }
                            
                        }

                        #endregion

                    }
                    else
                    {

                        // Bulk route: trims the dataset, stores members and bank links separately,
                        // bulk-inserts the rest under batch cise, and lets the structure procedure
                        // build the variant.
                        DataSet zakazkaDS = new DataSet();

                        // Walking backwards keeps the indexes of tables not yet visited valid
                        // while tables are removed.
                        for (int i = ds.Tables.Count - 1; i >= 0; i--)
                        {
                            string tn;
                            tn = ds.Tables[i].TableName;

                            // Tables whose names start with "c" or "m", and r_zakazky, are kept
                            // out of the bulk insert. c_zatrideni is the one "c" table that stays.
                            // Example: c_partneri is removed, c_zatrideni and r_polozky stay.
                            if (tn != "c_zatrideni")
                                if (tn.StartsWith("c") || tn.StartsWith("m") || tn == "r_zakazky")
                                {
                                    ds.Tables.Remove(tn);
                                }
                        }

                        // p_preruseni is also excluded from the bulk insert.
                        ds.Tables.Remove("p_preruseni");

                        // The tree table loses its Id and seq columns before insertion.
                        ds.Tables["r_strom"].Columns.Remove("Id");
                        ds.Tables["r_strom"].Columns.Remove("seq");

                        // r_polozky_dod loses its seq column too, if the table is present.
                        if (ds.Tables.Contains("r_polozky_dod"))
                            ds.Tables["r_polozky_dod"].Columns.Remove("seq");

                        // Members of the association are tied to the existing contract _zak before
                        // they are stored.
                        foreach (DataRow dr in ds.Tables["r_zakazky_clenove_sdruzeni"].Rows)
                        {
                            dr["k_zakazka"] = _zak.KodVety;
                        }
                        // A copy without kod_novy is inserted right away, because the percentage
                        // rows below need the database codes of the members.
                        DataTable dt = ds.Tables["r_zakazky_clenove_sdruzeni"].Copy();
                        dt.Columns.Remove("kod_novy");
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dt, false);
                        // The member table is taken out of the dataset, so the bulk insert does
                        // not store the members a second time.
                        ds.Tables.Remove("r_zakazky_clenove_Sdruzeni");
                        // Members are read back by contract, which gives each stored member its
                        // database kod next to its poradi.
                        zakazkaDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_clenove_sdruzeni", new string[] { "*" }, "k_zakazka = " + _zak.KodVety);

                        foreach (DataRow dr in ds.Tables["r_polozky_procento_sdruzeni"].Rows)
                        {

                            // In the import, k_clen holds the member's poradi. It is replaced by
                            // the kod of the stored member with the same poradi, for example
                            // k_clen 2 becomes the kod of the member row with poradi 2.
                            DataRow[] drpp = zakazkaDS.Tables[0].Select("poradi =" + dr["k_clen"]);
                            dr["k_clen"] = drpp[0]["kod"];
                        }
                        // Investor accounts whose bank could not be resolved to an int k_banka are
                        // dropped. Walking backwards keeps the indexes valid while RemoveAt shifts
                        // later rows.
                        for (int i = importCteni.A8_ds.Tables["r_zakazky_var_ucet_investor"].Rows.Count - 1; i >= 0; i--)
                        {
                            // The investor's znacka and nazev are looked up so the message can
                            // name whom the dropped account belonged to.
                            if (!(importCteni.A8_ds.Tables["r_zakazky_var_ucet_investor"].Rows[i]["k_banka"] is int))
                            {
                                DataSet bankaInvestoraDS = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_partneri", new string[] { "znacka", "nazev" }, "kod = " + importCteni.A8_ds.Tables["r_zakazky_var_ucet_investor"].Rows[i]["k_investor"]);
                                // Three lines per dropped account are collected. They are written
                                // to the log near the end of the route.
                                NeimportovaneBankSpojeni.Add(string.Format(StringResource.LoadStringCLI("strBankaNebylaNalezena"), importCteni.A8_ds.Tables["r_zakazky_var_ucet_investor"].Rows[i]["id_banka"]));
                                NeimportovaneBankSpojeni.Add(StringResource.LoadStringCLI("strBankSpojNebudeImportovan"));
                                NeimportovaneBankSpojeni.Add(bankaInvestoraDS.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + bankaInvestoraDS.Tables[0].Rows[0]["nazev"].ToString().Trim());
                                importCteni.A8_ds.Tables["r_zakazky_var_ucet_investor"].Rows.RemoveAt(i);
                            }
                        }
                        // id_banka was needed only for the message and is removed before the bulk
                        // insert.
                        ds.Tables["r_zakazky_var_ucet_investor"].Columns.Remove("id_banka");

						// The rest of A8_ds, trimmed through ds, is bulk-inserted under batch
						// cise. The procedure below builds the variant from that batch.
						modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetyDoDavkyWithBulkInsert(importCteni.A8_ds, true, cise);

                        importCteni.provadena_cinnost = StringResource.LoadStringCLI("strPrenosDatNaSQL");
                        // The procedure's parameters are filled by position. par[8] is switched to
                        // InputOutput so the new variant's code can be read after the call.
                        SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VytvorDocasneTabulkyStruktur");
                        // By default the variant, objects and supplements are copied. With
                        // vcetneVar, items are added as a fourth kind.
                        AspeServer.Interface.KOPIE_CEHO[] kopieArr = {
                        AspeServer.Interface.KOPIE_CEHO.VARIANTA,
                        AspeServer.Interface.KOPIE_CEHO.STAV_DILY,
                        AspeServer.Interface.KOPIE_CEHO.DODATKY };

                        if (vcetneVar)
                        {
                            kopieArr = new AspeServer.Interface.KOPIE_CEHO[]{
                                AspeServer.Interface.KOPIE_CEHO.VARIANTA,
                                AspeServer.Interface.KOPIE_CEHO.STAV_DILY,
                                AspeServer.Interface.KOPIE_CEHO.DODATKY,
                                AspeServer.Interface.KOPIE_CEHO.POLOZKY};
                        }

                        SQLVarcharListCreator sv = new SQLVarcharListCreator();
                        par[0].Value = 3;
                        sv = new SQLVarcharListCreator();
                        // The list passed as par[2] contains the procedure name of each selected
                        // kind, built by JmenoProProceduru.
                        if (kopieArr != null && kopieArr.Length > 0)
                        {
                            foreach (AspeServer.Interface.KOPIE_CEHO i in kopieArr)
                            {
                                sv.AddValue(i.JmenoProProceduru());
                            }
                        }
                        else
                        {
                            sv.AddNull();
                        }
                        // par[2] receives the list built above. par[5] ties the structure to the
                        // contract _zak, and par[9] to the batch of the bulk insert.
                        par[2].Value = sv.GetList();
                        par[3].Value = (int)-1;
                        par[4].Value = 0;
                        par[5].Value = _zak.KodVety;
                        par[6].Value = 1;
                        // par[8] starts at -10 and is overwritten by the procedure with the code
                        // read into k.
                        par[8].Value = (int)-10;
                        par[8].Direction = System.Data.ParameterDirection.InputOutput;
                        par[9].Value = cise;
                        // The procedure can run long, so the command timeout is set to 900 for
                        // this call and reset in the finally clause, whether it succeeds or
                        // throws.
                        modulAspeServer.modulAspeSpravce.TimeOutNastav(900);

                        try
                        {
                            // The call creates the structure from the batch. The rethrow in the
                            // catch passes any exception on unchanged, after the finally clause
                            // has reset the timeout.
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VytvorDocasneTabulkyStruktur", par);
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        finally
                        {
                            modulAspeServer.modulAspeSpravce.TimeOutReset();
                        }
                        // A non-int output leaves k at -1.
                        k = (par[8].Value is int) ? (int)par[8].Value : -1;
             

                        // For a supplements-only import, old supplements the user selected for
                        // replacement are deleted after the new ones were created.
                        if (Object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"], true))
                        {
                            importCteni.provadena_cinnost = StringResource.LoadStringCLI("strOdstranujiKopieDodatku");
                                
                            // The dsVoleb table lists supplements with their old tree node in
                            // kod_r_strom_old and the user's choice in vyber.
                            foreach (DataRow drDodatek in dsVoleb.Tables["r_dodatky"].Rows)
                            {
                                if ((drDodatek["kod_r_strom_old"] is int))
                                {
                                    // The old node is read back as a DODATEK node to get its
                                    // record code. A node of another type returns no value and is
                                    // skipped.
                                    object odk = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_vety from r_strom where kod =" + drDodatek["kod_r_strom_old"].ToString() + " and k_typ_uzlu = " + ((int)AspeSdilene.Enums.TYP_UZLU.DODATEK).ToString());

                                    if (odk is int && Object.Equals(drDodatek["vyber"], true))
                                    {
                                        // The supplement is opened through its interface and
                                        // deleted only if the lookup returned one.
                                        IDodatek Dod = AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.DODATEK, (int)odk, -1) as IDodatek;
                                        if (Dod != null)
                                        {
                                            Dod.SmazPrvek();
                                        }
                                    }
                                }
                            }
                            // With TORLADOR set, a message about the new supplements is sent after
                            // the old ones were removed.
                            if (modulAspeServer.modulAspeSpravce.TORLADOR)
                            {
                                Messaging.OdesliMsgONovychDodatcichPoImportu(dsVoleb, _zak.KodVety);
                            }

                            // Quantities and activity by counting flag are recalculated on _var
                            // after supplements changed.
                            importCteni.provadena_cinnost = StringResource.LoadStringCLI("strPrepocetMnozstviDodatku");
                            _var.OpravaMnozstviPR();
                            _var.OpravaAktivityPodleZapocitatelnostiPR();
                        }
                        // Without pridat, the new variant k becomes the contract's current variant
                        // and the previous _var is deleted. _var is then reloaded, so the code
                        // returned is that of the new variant.
                        if (!priradKodu)
                        {
                            if (!ImportVarianty)
                            {
                                _zak.NastavAktualniVariantu(k, true);
                                _var.SmazPrvek();
                                _var = _zak.VratAktualniVariantu();
                            }
                            else
                            {
                                _zak.NastavAktualniVariantu(k, true);
                                _var.SmazPrvek();
                                _var = _zak.VratAktualniVariantu();
                            }
                        }
                        else
                        {
                            // Object.Equals with false means a DBNull jen_dodatky runs neither
                            // branch. Adding a full budget into an existing variant moves the new
                            // objects into _var. Adding whole variants switches _var to the new
                            // one.
                            if (Object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"], false) && !ImportJenKategDod)
                                if (!ImportVarianty)
                                {
                                    //pripojeni objektu
                                    if (!ImportJenKategDod)
                                    {

                                        // nvar is the temporary variant the procedure just
                                        // created. Its objects are moved into _var and it is
                                        // deleted afterwards.
                                        IVarianta nvar = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(k);
                                        // oldNewSeq maps a stage's node code in the import to the
                                        // existing node it was matched to, for stages not marked
                                        // smaz. podrehazeni maps a seq to the existing node the
                                        // object must move under.
                                        Hashtable oldNewSeq = new Hashtable();
                                        SortedList podrehazeni = new SortedList();
                                        foreach (DataRow dr in dsVoleb.Tables["r_etapy_var"].Rows)
                                        {
                                            if (dr["kod_r_strom_old"] != DBNull.Value)
                                            {
                                                if (dr["smaz"] == DBNull.Value)
                                                    oldNewSeq[dr["k_r_strom"]] = dr["kod_r_strom_old"];
                                            }
                                        }

                                        // Import nodes whose parent was the root (key -1) resolve
                                        // to _var's root node unless the user mapped it elsewhere.
                                        if (oldNewSeq[-1] == null)
                                            oldNewSeq[-1] = _var.KodRStrom;

                                        // Stages with no existing parent yet, or marked both
                                        // prepis and smaz, get their target parent from the map.
                                        // Their seq is then recorded for moving.
                                        foreach (DataRow dr in dsVoleb.Tables["r_etapy_var"].Rows)
                                        {
                                            if ((dr["k_predch_r_strom_old"] == DBNull.Value) || (Object.Equals(dr["prepis"], true) && (Object.Equals(dr["smaz"], true))))
                                            {
                                                object o = oldNewSeq[dr["k_predch_r_strom"]];

                                                if (o != null)
                                                {
                                                    dr["k_predch_r_strom_old"] = o;
                                                    // The target parent is recorded under the stage's
                                                    // seq, the key shared with the object list read
                                                    // below.
                                                    podrehazeni[dr["seq"]] = dr["k_predch_r_strom_old"];
                                                }
                                            }
                                        }

                                        // Lists the objects of the temporary variant. Their seq
                                        // values are matched against podrehazeni.
                                        DataSet objekty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("exec usp_VratObjektoveSlozeniExistujiciVarianty " 
                                            + nvar.KodRStrom);

                                        // The table is renamed so it reads like r_strom data in
                                        // the steps below.
                                        objekty.Tables[0].TableName = "r_strom";

                                        //tady mozna jeste pod tim volbou "typ zatrideni bude poradi se udela korekce na predchozi objekti - pokud je importovano - toto jsou ty korekce, at mam k predch jasno
                                        if (Object.Equals(_var.VratVlastnost("typ_hgm"), (byte)1))
                                        {
                                            // With typ_hgm equal to 1 on _var, the k_predch
                                            // correction procedure runs between the temporary and
                                            // the target variant before the objects are moved.
                                            SqlParameter[] parKorekce = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KorekceKPredchPoPresunuObjektu");
                                            parKorekce[0].Value = nvar.KodRStrom;
                                            parKorekce[1].Value = _var.KodRStrom;
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_KorekceKPredchPoPresunuObjektu", parKorekce);
                                        }

                                        // lsrc collects target parent codes and ldst the node
                                        // codes of the objects to move, pairwise in the same
                                        // order.
                                        SQLIntListCreator lsrc = new SQLIntListCreator();
                                        SQLIntListCreator ldst = new SQLIntListCreator();
                                        bool vse0 = true;
                                        foreach (DataRow dr in objekty.Tables[0].Rows)
                                        {
                                            // Only objects whose seq has a target parent are
                                            // moved. vse0 stays true when none have one, and then
                                            // usp_PresunObjektu is not called.
                                            object simon = podrehazeni[dr["seq"]];
                                            if (simon != null && simon != DBNull.Value)
                                            {
                                                vse0 = false;
                                                dr["k_predch"] = podrehazeni[dr["seq"]];
                                                lsrc.AddValue(podrehazeni[dr["seq"]]);
                                                ldst.AddValue(dr["kod"]);
                                            }
                                        }

                                        // The move procedure gets both lists and _var's root node
                                        // code.
                                        if (!vse0)
                                        {
                                            SqlParameter[] parPresun = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PresunObjektu");
                                            parPresun[0].Value = lsrc.GetList();
                                            parPresun[1].Value = ldst.GetList();
                                            parPresun[2].Value = _var.KodRStrom;
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_PresunObjektu", parPresun);
                                        }


                                        // Old stages the user selected and marked smaz are deleted
                                        // after the move, so their replacement already sits in the
                                        // variant.
                                        foreach (DataRow dr in dsVoleb.Tables["r_etapy_var"].Rows)
                                        {
                                            // The cast of vyber requires a boolean there. Both old
                                            // codes must be int for the stage to be opened and
                                            // deleted.
                                            if ((bool)dr["vyber"] && Object.Equals(dr["smaz"], true) && dr["kod_r_strom_old"] is int && dr["k_predch_r_strom_old"] is int)
                                            {
                                                (_var.VratEtapu((int)dr["kod_r_strom_old"], (int)dr["k_predch_r_strom_old"])).SmazPrvek();
                                            }
                                        }

                                        // Rows attached to the temporary variant are re-pointed to
                                        // _var before nvar is deleted, so they stay with the
                                        // variant that remains.
                                        _var.ProvedPrikazVracejiciData("update p_preruseni_vazby set k_varianta = " + _var.KodVety + " where k_varianta = " + nvar.KodVety);
                                        _var.ProvedPrikazVracejiciData("update v_nakl_objekty set k_varianta = " + _var.KodVety + " where k_varianta = " + nvar.KodVety);
                                        _var.ProvedPrikazVracejiciData("update r_dodatky_jrbu set k_varianta = " + _var.KodVety + " where k_varianta = " + nvar.KodVety);
                                        _var.ProvedPrikazVracejiciData("update z_zjist_prot set k_varianta = " + _var.KodVety + " where k_varianta = " + nvar.KodVety);
                                        _var.ProvedPrikazVracejiciData("update r_sr_hodnoty set k_varianta = " + _var.KodVety + " where k_varianta = " + nvar.KodVety);
                                        _var.ProvedPrikazVracejiciData("update r_zmeny_stavby set k_varianta = " + _var.KodVety + " where k_varianta = " + nvar.KodVety);
                                        // Once its objects and dependent rows are moved, the
                                        // temporary variant is deleted.
                                        nvar.SmazPrvek();
                                        nvar = null;
                                        oldNewSeq = null;
                                    }
                                }
                                else
                                {
                                    // When whole variants are added, the new variant is the
                                    // result, so _var switches to it.
                                    IVarianta nvar = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(k);
                                    _var = nvar;
                                    // If the imported variant has typ_stav 1 and the contract does
                                    // not, the contract is set to 1 and the new variant to 0.
                                    if (Convert.ToInt32(ds.Tables["r_zakazky_var"].Rows[0]["typ_stav"]) == 1 && Convert.ToInt32(_zak.VratVlastnost("typ_stav")) != 1)
                                    {
                                        _var.ProvedPrikazVracejiciData("update r_zakazky set typ_stav = 1 where kod = " + _zak.KodVety);
                                        _var.ProvedPrikazVracejiciData("update r_zakazky_var set typ_stav = 0 where kod = " + nvar.KodVety);
                                    }
                                }
                        }

                    // Realization data is logged only when the import contains protocols or
                    // invoices. The check reads A8_ds, the same dataset as ds.
                    if (importCteni.A8_ds.Tables["z_zjist_prot"].Rows.Count > 0 || importCteni.A8_ds.Tables["f_faktury"].Rows.Count > 0)
                    {
                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportRealizaci"));

                        // Each protocol is logged with the znacka of its stage when the stage is
                        // in the import, or without a stage when k_etapa is DBNull.
                        if (ds.Tables["z_zjist_prot"].Rows.Count > 0)
                        {
                            bool bylaZaokrouhlRozdil = false;
                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strUlozeneZP"));
                            foreach (DataRow d in ds.Tables["z_zjist_prot"].Rows)
                            {
                                if (d["k_etapa"] != System.DBNull.Value)
                                {
                                    // A protocol whose stage is not in the import's r_etapy_var is
                                    // not logged at all.
                                    DataRow[] foundsEtapaRow = ds.Tables["r_etapy_var"].Select("kod = " + d["k_etapa"]);

                                    if (foundsEtapaRow.Length != 0)
                                    {
                                        // With ZdrojEsticon set, protocols that have an item
                                        // marked docerpani = 1 in the copy taken before that
                                        // column was dropped get a note about rounding
                                        // differences.
                                        if (ZdrojEsticon)
                                        {
                                            // tempdt is the only place where docerpani is still
                                            // available, because the live table lost the column
                                            // after reading.
                                            DataRow[] foundsEtapaRow2 = tempdt.Select("docerpani = 1 and k_zjist_protokol = " + d["kod"]);
                                            if (foundsEtapaRow2.Length != 0)
                                            {
                                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strUlozenZP") + d["znacka"].ToString() + "' na objektu '" + foundsEtapaRow[0]["znacka"].ToString() + "'' - cena čerpání se může lišit v důsledku zaokrouhlovacích rozdílů");
                                                bylaZaokrouhlRozdil = true;
                                            }
                                            else
                                            {
                                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strUlozenZP") + d["znacka"].ToString() + "' na objektu '" + foundsEtapaRow[0]["znacka"].ToString() + "'");
                                            }

                                        }
                                        else
                                        {
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strUlozenZP") + d["znacka"].ToString() + "' na objektu '" + foundsEtapaRow[0]["znacka"].ToString() + "'");
                                        }

                                    }
                                }
                                else
                                {
                                    importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strUlozenZP") + d["znacka"].ToString() + "'");

                                }
                            }

                            // The closing line says whether any rounding difference note was
                            // written.
                            if (ZdrojEsticon)
                            {
                                if (bylaZaokrouhlRozdil)
                                {
                                    importCteni.logWriter.WriteLine("Byly nalezeny zaokrouhlovací rozdíly na položkách (cena čerpání v AspeEsticon).");
                                }
                                else
                                {
                                    importCteni.logWriter.WriteLine("Zaokrouhlovací rozdíly (cena čerpání v AspeEsticon) na položkách nebyly nalezeny.");
                                }
                            }
                        }
                        // Each invoice is listed by znacka.
                        if (importCteni.A8_ds.Tables["f_faktury"].Rows.Count > 0)
                        {
                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strUlozeneFaktury"));

                            foreach (DataRow d in importCteni.A8_ds.Tables["f_faktury"].Rows)
                            {
                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strUlozenaFaktura") + d["znacka"].ToString() + "'");
                            }
                        }
                    }

                    // Collects the distinct partners and the year range of the SR rows in two
                    // tables. For example, years 2021, 2023 and 2022 give 2021 to 2023.
                    ArrayList partneri = new ArrayList();
                    // 1000000 and 0 act as markers for no data yet. Any real year moves them.
                    int pocatecniRok = 1000000;
                    int koncovyRok = 0;
                    // partneri.Contains compares boxed values with Equals, so each partner code is
                    // added once.
                    foreach (DataRow drSRH in ds.Tables["r_sr_hodnoty_rozpis_zaloha"].Rows)
                    {
                        if (!partneri.Contains(drSRH["k_partner"]))
                            partneri.Add(drSRH["k_partner"]);
                        if (Convert.ToInt32(drSRH["rok"]) < pocatecniRok)
                            pocatecniRok = Convert.ToInt32(drSRH["rok"]);
                        if (Convert.ToInt32(drSRH["rok"]) > koncovyRok)
                            koncovyRok = Convert.ToInt32(drSRH["rok"]);
                    }
                    // The second table widens the same range and partner list.
                    foreach (DataRow drSRH in ds.Tables["r_sr_hodnoty_rozpis_eta_zaloha"].Rows)
                    {
                        if (!partneri.Contains(drSRH["k_partner"]))
                            partneri.Add(drSRH["k_partner"]);
                        if (Convert.ToInt32(drSRH["rok"]) < pocatecniRok)
                            pocatecniRok = Convert.ToInt32(drSRH["rok"]);
                        if (Convert.ToInt32(drSRH["rok"]) > koncovyRok)
                            koncovyRok = Convert.ToInt32(drSRH["rok"]);
                    }

                    // The SR period of _var is changed only when at least one row was found.
                    if (pocatecniRok != 1000000 && koncovyRok != 0)
                    {
                        modulAspeServer.modulAspeSpravce.AspeSR.ZmenObdobi(_var.KodVety, pocatecniRok, koncovyRok);
                    }

                    // Investors are set from the collected partners. The empty second list is
                    // passed unchanged.
                    if (partneri.Count != 0)
                        modulAspeServer.modulAspeSpravce.AspeSR.ZmenInvestory(partneri, new ArrayList(), _var.KodVety);

                    // This line is written whether or not any SR values were present.
                    importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strUlozeneHodnotySRInvestorsky"));




                    // Full imports are recalculated and saved. Supplement-only and category-only
                    // imports skip it.
                    if (!Object.Equals(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"], true) && !ImportJenKategDod)
                    {
                        importCteni.provadena_cinnost = StringResource.LoadStringCLI("strPrepocetImpDat");
                        // The module obtained by VratModulAspe is released right after the
                        // recalculation.
                        modulAspeServer.modulAspeSpravce.VratModulAspe().KVSR_PrepocetSeSejvem(_var);
                        modulAspeServer.modulAspeSpravce.UvolniModulAspe();
                    }

                    // Dates are adjusted only when the import's variant has typ_varianty 1 and
                    // _var supports harmonogram dates.
                    if (ds != null && ds.Tables.Contains("r_zakazky_var") && ds.Tables["r_zakazky_var"].Columns.Contains("typ_varianty") && ds.Tables["r_zakazky_var"].Rows.Count > 0 && ds.Tables["r_zakazky_var"].Rows[0]["typ_varianty"] is Byte && (Byte)ds.Tables["r_zakazky_var"].Rows[0]["typ_varianty"] == 1)
                    {
                        // The cast gives null when _var does not implement IPrvekHarmonogram, and
                        // then nothing happens.
                        IPrvekHarmonogram cvV = _var as IPrvekHarmonogram;
                        if (cvV != null)
                            cvV.OpravVsechnyDatumyPriPrevodu(false);
                    }

                    importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strDataKVprepoctena"));
                    importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportDokoncen"));

                    // Items the import left out are listed in the log, and the caller gets one
                    // summary message.
                    if (NeimportovanePOlozky.Count > 0)
                    {
                        foreach (object p in NeimportovanePOlozky)
                        {
                            importCteni.logWriter.WriteLine(p.ToString().Trim());
                        }
                        ImportPOlDodOK.Add(StringResource.LoadStringCLI("strImportVarH3"));
                    }

                    // Dropped bank links are written after an empty line, in the groups of three
                    // lines collected earlier.
                    if (NeimportovaneBankSpojeni.Count > 0)
                    {
                        importCteni.logWriter.WriteLine();
                        foreach (object n in NeimportovaneBankSpojeni)
                        {
                            importCteni.logWriter.WriteLine(n.ToString().Trim());
                        }
                    }
                    }
                    #endregion
                    }

                    // The member-quantities route creates no KV or SR, so it returns an empty
                    // array. Other routes return the two codes, or -1 for a record the reader did
                    // not create.
                    if (importClenskychMn)
                        kody_k_kv_sr = new int[0];
                    else
                        kody_k_kv_sr = new int[] { importCteni.KV_zalozen ? (int)importCteni.kv_ds.Tables[0].Rows[0]["kod"] : -1, importCteni.SR_zalozen ? (int)importCteni.sr_ds.Tables[0].Rows[0]["kod"] : -1 };

                    // The result is the code of _var after any switch to a new variant above.
                    vysledek = _var.KodVety;
                }
                catch (Exception e)
                {
                    // The timeout is reset here too, because an exception may leave the 900-second
                    // setting in place.
                    modulAspeServer.modulAspeSpravce.TimeOutReset();
                    // The message is logged only while the log stream can still be written.
                    if (loggF.CanWrite)
                    {
                        importCteni.logWriter.WriteLine(string.Format(StringResource.LoadStringCLI("strChyba") + " {0}", e.Message));
                    }

                    // A bare throw keeps the original stack trace. The finally clause still
                    // packages the log into buffLog.
                    throw;
                }
                finally
                {
                // Runs after success and after failure. The log is flushed and closed before the
                // file is reopened for reading.
                importCteni.logWriter.Flush();
                importCteni.logWriter.Close();
                loggF.Close();

                System.IO.FileStream log;
                // The same read, zip and copy steps as on the abort path fill buffLog.
                log = new System.IO.FileStream(logF, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                System.IO.MemoryStream logg = ZipniStream(log);
                log.Close();

                buffLog = new byte[logg.Length];
                logg.Seek(0, System.IO.SeekOrigin.Begin);
                logg.Read(buffLog, 0, buffLog.Length);
                logg.Close();
                logg = null;

                
                // The temp log file is removed after its content is in buffLog.
                System.IO.File.Delete(logF);

                // Fields holding the staged file name, version and elements are cleared, so a
                // later call needs them set again.
                jmenoDocasSouboru = String.Empty;
                _verze = String.Empty;
                _var = null;
                _zak = null;

                // The staged XML stream and the isolated storage store are closed here, not
                // earlier, because both stay open for the whole import.
                fs.Close();
                fs = null;
				TmpFile.Close();
				TmpFile = null;
                // ds is the reader's A8_ds, so disposing it also disposes the reader's dataset.
                ds.Dispose();
                ds = null;
				dt_polozky.Dispose();
				dt_polozky = null;
                dt_Temp.Dispose();
                dt_Temp = null; 
                // The parameter and the field point to the same options dataset, assigned at the
                // start of the method.
                dsVoleb.Dispose();
                dsVoleb = null;
                this.dsVoleb.Dispose();
                this.dsVoleb = null;
                _KodySmazanenychObjektu.Clear();
                _KodySmazanenychObjektu = null;
                // The reader drops its reference to the options dataset before its handlers are
                // removed.
                importCteni.dsVoleb = null;
                // Removing with a new delegate instance works because delegates with the same
                // target and method compare equal.
                importCteni.OnBeforeStavbaRead -= new ImportCteniXMLA8_v2.BeforeStavbaReadEventHandler(importCteni_OnBeforeStavbaRead);
                importCteni.OnAfterStavbaRead -= new ImportCteniXMLA8_v2.AfterStavbaReadEventHandler(importCteni_OnAfterStavbaRead);
                // This handler is not added in this method. Removing a handler that is not
                // subscribed has no effect.
                importCteni.OnAfterTypCenyStavbyRead -= new ImportCteniXMLA8_v2.AfterTypCenyStavbyReadEventHandler(importCteni_OnAfterTypCenyStavbyRead);
                }
            // Reached only after the try block completes without an exception.
            return vysledek;
        }

    }
}
