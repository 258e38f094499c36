/*
 * Loads, seeds, deletes and saves the formula, coefficient and value tables of a variant or of a
 * stage under it, and offers a few related reads. Reads mostly go through VratVlastnostiZTabulky,
 * and writes and transactions through AspeTabulky on modulAspeServer.modulAspeSpravce. Tables
 * handed out for editing give new rows negative auto-increment keys, so their kod values stay
 * apart from the kod values already read from the database. SaveMulti applies a batch in a fixed
 * order: all deletes, then inserts item by item, then all updates. During the inserts it swaps the
 * temporary kod values of inserted rows for the keys returned by the database, both in
 * self-references and in later items' linking columns. The remaining methods fetch the newest
 * c_kurzy row for a currency, run tree and subcontract stored procedures, pick calculation modes,
 * bulk-load coefficients and find a parent in a structure table.
 */
namespace AspeServer.Jadro {
    using System;
    using System.Data;
    using System.Linq;
    using System.Collections;
    using System.Runtime.Remoting;
    using System.Security.Principal;
    using System.Data.SqlClient;

    using NLog;

    using AspeShared;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeSdilene.Struct;

    using AspeServer.Interface;

    using ICSharpCode.SharpZipLib.Zip;
    using Aldemex.Dms.Shared;
    using Microsoft.Win32;

    public partial class modulAspe : Modul, ImodulAspe {

        #region VratVzorceAKoefSRProVariantu
        /// <summary>
        /// Returns a DataSet with the tables r_sr_vzorce, r_sr_koef and r_sr_hodnoty, in that
        /// order. When JeToZakladani is false, the formulas stored for the variant are read, and
        /// the coefficients and header values that apply at the variant or stage level are imported
        /// into freshly built tables. When it is true, nothing stored is read: formulas and
        /// coefficients are copied from the catalog list iKodC_SR_SEZNAM into new rows with
        /// negative keys. In that case r_sr_hodnoty comes back empty.
        /// </summary>
        public DataSet VratVzorceAKoefSRProVariantu2(int iKodC_SR_SEZNAM, int iKodVarianty,
            object KodObjektu, int iKodStromu, int iKodPredchudceStromu, Boolean JeToZakladani) {
                DataSet dsVratit = new DataSet();
                DataTable tabVzorce = null;
                DataTable tabR_sr_koef = null;
                DataTable tabR_sr_hodnoty = null;
                DataSet dsHlp = null;
                int iKodVzorce;
                Enums.TYP_UZLU eTypPrvkuArchivace;
                // A null KodObjektu means the variant level. Any other value means a stage, and it
                // must be a boxed int because it is cast to int further down.
                if (KodObjektu == null) {
                    eTypPrvkuArchivace = Enums.TYP_UZLU.VARIANTA;
                } else {
                    eTypPrvkuArchivace = Enums.TYP_UZLU.ETAPA;
                }
                // Column lists requested from the stored tables. The value list is limited to
                // header columns, so only those columns are imported.
                string[] celkove_polozky_vzorce = new string[] { "kod", "vzorec", "razitko", "k_psr" };
                string[] polozky_jednoho_koeficientu = new string[] { "kod", "typ_vety", "k_vety", "razitko", "k_vzorec", "znacka", "koef" };
                string[] polozky_hodnoty_hlavicky = new string[] { "kod", "k_typ_sr", "k_varianta", "k_etapa",
                "nc","oc","oc_mena","zaklad1","zaklad2","zaklad3", "razitko" };
                // This filter is used for the formula query and is then reused as the per-formula
                // coefficient filter inside the loop below.
                string podminka = String.Format("k_varianta = {0}", iKodVarianty);
                string podminka_sr_hodnoty_hlavicky;
                if (!JeToZakladani) {
                    // Copy() is needed because a DataTable can belong to only one DataSet, and the
                    // queried table still belongs to the helper set returned by the query.
                    tabVzorce = this.VratVlastnostiZTabulky("r_sr_vzorce", celkove_polozky_vzorce, podminka).Tables[0].Copy();
                    dsVratit.Tables.Add(tabVzorce); //r_sr_vzorce
                    tabR_sr_koef = new DataTable("r_sr_koef");
                    // Rows added locally get kod -1, -2, -3 and so on, in the order they are
                    // added. Imported rows keep their stored kod.
                    DataColumn dcKodKoef = tabR_sr_koef.Columns.Add("kod", typeof(Int32));
                    dcKodKoef.AutoIncrement = true;
                    dcKodKoef.AutoIncrementSeed = -1;
                    dcKodKoef.AutoIncrementStep = -1;
                    tabR_sr_koef.Columns.Add("typ_vety", typeof(byte));
                    tabR_sr_koef.Columns.Add("k_vety", typeof(Int32));
                    tabR_sr_koef.Columns.Add("k_vzorec", typeof(Int32));
                    tabR_sr_koef.Columns.Add("znacka", typeof(string));
                    tabR_sr_koef.Columns.Add("koef", typeof(decimal));
                    tabR_sr_koef.Columns.Add("razitko", typeof(byte[]));
                    // Defaults for coefficient rows added later. At variant level they have
                    // typ_vety 0 and no k_vety; at stage level they have typ_vety 1 and k_vety set
                    // to the stage code.
                    if (eTypPrvkuArchivace == Enums.TYP_UZLU.VARIANTA) {
                        tabR_sr_koef.Columns["typ_vety"].DefaultValue = 0;
                        tabR_sr_koef.Columns["k_vety"].DefaultValue = DBNull.Value;
                    } else if (eTypPrvkuArchivace == Enums.TYP_UZLU.ETAPA) {
                        tabR_sr_koef.Columns["typ_vety"].DefaultValue = 1;
                        tabR_sr_koef.Columns["k_vety"].DefaultValue = KodObjektu;
                    }
                    dsVratit.Tables.Add(tabR_sr_koef); //r_sr_koef
                    tabR_sr_hodnoty = new DataTable("r_sr_hodnoty");
                    tabR_sr_hodnoty.Columns.Add("kod", typeof(Int32));
                    tabR_sr_hodnoty.Columns.Add("k_typ_sr", typeof(Int32));
                    tabR_sr_hodnoty.Columns.Add("k_varianta", typeof(Int32));
                    tabR_sr_hodnoty.Columns.Add("k_etapa", typeof(Int32));
                    tabR_sr_hodnoty.Columns.Add("nc", typeof(Decimal));
                    tabR_sr_hodnoty.Columns.Add("oc", typeof(Decimal));
                    tabR_sr_hodnoty.Columns.Add("oc_mena", typeof(Decimal));
                    tabR_sr_hodnoty.Columns.Add("zaklad1", typeof(Decimal));
                    tabR_sr_hodnoty.Columns.Add("zaklad2", typeof(Decimal));
                    tabR_sr_hodnoty.Columns.Add("zaklad3", typeof(Decimal));
                    tabR_sr_hodnoty.Columns.Add("razitko", typeof(byte[]));
                    // New value rows default to this variant and to zero amounts. Only rows added
                    // afterwards use these defaults; imported rows bring their own values.
                    tabR_sr_hodnoty.Columns["k_varianta"].DefaultValue = iKodVarianty;
                    tabR_sr_hodnoty.Columns["nc"].DefaultValue = 0M;
                    tabR_sr_hodnoty.Columns["oc"].DefaultValue = 0M;
                    tabR_sr_hodnoty.Columns["oc_mena"].DefaultValue = 0M;
                    tabR_sr_hodnoty.Columns["zaklad1"].DefaultValue = 0M;
                    tabR_sr_hodnoty.Columns["zaklad2"].DefaultValue = 0M;
                    tabR_sr_hodnoty.Columns["zaklad3"].DefaultValue = 0M;
                    DataColumn dcKodHodnoty = tabR_sr_hodnoty.Columns["kod"];
                    dcKodHodnoty.AutoIncrement = true;
                    dcKodHodnoty.AutoIncrementSeed = -1;
                    dcKodHodnoty.AutoIncrementStep = -1;
                    podminka_sr_hodnoty_hlavicky = "";
                    // The variant-level header is the row whose k_etapa is NULL. For example,
                    // iKodVarianty 12 with stage 34 gives the filter "k_varianta = 12 AND k_etapa
                    // = 34".
                    if (eTypPrvkuArchivace == Enums.TYP_UZLU.VARIANTA) {
                        podminka_sr_hodnoty_hlavicky = String.Format("k_varianta = {0} AND k_etapa IS NULL", iKodVarianty);
                    } else if (eTypPrvkuArchivace == Enums.TYP_UZLU.ETAPA) {
                        podminka_sr_hodnoty_hlavicky = String.Format("k_varianta = {0} AND k_etapa = {1}", iKodVarianty, (int)KodObjektu);
                    }
                    // Same split for the k_etapa default of added value rows: NULL at variant
                    // level, the stage code at stage level.
                    if (eTypPrvkuArchivace == Enums.TYP_UZLU.VARIANTA) {
                        tabR_sr_hodnoty.Columns["k_etapa"].DefaultValue = DBNull.Value;
                    } else if (eTypPrvkuArchivace == Enums.TYP_UZLU.ETAPA) {
                        tabR_sr_hodnoty.Columns["k_etapa"].DefaultValue = KodObjektu;
                    }
                    dsVratit.Tables.Add(tabR_sr_hodnoty); //r_sr_hodnoty

                    #region Import hodnot k SR do data tabulky
                    // Header rows are imported one by one into the typed table, so they pick up
                    // its column types and its key settings.
                    dsHlp = this.VratVlastnostiZTabulky("r_sr_hodnoty", polozky_hodnoty_hlavicky, podminka_sr_hodnoty_hlavicky);
                    if (dsHlp != null && dsHlp.Tables.Count > 0) {
                        for (int i = 0; i < dsHlp.Tables[0].Rows.Count; i++) {
                            tabR_sr_hodnoty.ImportRow(dsHlp.Tables[0].Rows[i]);
                        }
                    }
                    #endregion Import hodnot k SR do data tabulky

                    // Coefficients are loaded once per stored formula. The filter always restricts
                    // k_vzorec to that formula and then selects which levels of coefficient rows
                    // to include.
                    for (int i = 0; i < tabVzorce.Rows.Count; i++) {
                        iKodVzorce = (int)tabVzorce.Rows[i]["kod"];
                        if (eTypPrvkuArchivace == Enums.TYP_UZLU.VARIANTA) {
                            podminka = String.Format("k_vzorec = {0} AND typ_vety = {1}", iKodVzorce, 0);
                        } else if (eTypPrvkuArchivace == Enums.TYP_UZLU.ETAPA) {
                            // Only the stage branch uses iKodStromu and iKodPredchudceStromu,
                            // which locate the tree element whose ancestry decides the coefficient
                            // levels.
                            IPrvek etapa = AspeVratInterface.VratIPrvek(iKodStromu, iKodPredchudceStromu);
                            if (etapa.TypPrvku == Enums.TYP_UZLU.ETAPA) {
                                int iKodRodicovskeVety;
                                iKodRodicovskeVety = ((Etapa)etapa).KodVety;
                                // The filter always takes the variant-level rows, plus the
                                // stage-level rows of the element itself.
                                podminka = String.Format("typ_vety = {0} OR (typ_vety = {1} AND k_vety={2})", 0, 1, iKodRodicovskeVety);
                                etapa = etapa.Parent;
                                // Walks up through the Parent links and adds each ancestor stage's
                                // KodVety until a VARIANTA node is reached, so the chain is
                                // assumed to end in a variant. For example, stage 34 under stage
                                // 20 gives "typ_vety = 0 OR (typ_vety = 1 AND k_vety=34) OR
                                // (typ_vety = 1 AND k_vety = 20)".
                                while (etapa.TypPrvku != Enums.TYP_UZLU.VARIANTA) {
                                    podminka += String.Format(" OR (typ_vety = {0} AND k_vety = {1})", 1, ((Etapa)etapa).KodVety); // v podminka musí být "k_vety = {1}", protože jinak by nevyhovovaly etapy ve stejném stupni
                                    etapa = etapa.Parent;
                                }
                            } else {
                                // When the element found is not a stage, only the variant-level
                                // coefficients apply.
                                podminka = String.Format("typ_vety = {0}", 0); // typ_vety = {0} AND k_vety IS NULL, protože s kódy zde není co řešit
                            }
                            // The level alternatives are wrapped in parentheses so that the
                            // k_vzorec restriction applies to every OR branch.
                            podminka = String.Format("k_vzorec = {0} AND ({1})", iKodVzorce, podminka);
                        }
                        // Every matching coefficient row is appended to r_sr_koef. The table
                        // therefore ends up holding the coefficients of all formulas of the
                        // variant together.
                        dsHlp = this.VratVlastnostiZTabulky("r_sr_koef", polozky_jednoho_koeficientu, podminka);
                        if (dsHlp != null && dsHlp.Tables.Count > 0) {
                            for (int j = 0; j < dsHlp.Tables[0].Rows.Count; j++) {
                                tabR_sr_koef.ImportRow(dsHlp.Tables[0].Rows[j]);
                            }
                        }
                    }
                    return dsVratit;
                } else {
                    // Founding mode builds all three tables from scratch. The tables are added to
                    // the set first and get their columns afterwards.
                    dsVratit = new DataSet();
                    DataSet dsCSrSeznam;
                    DataTable tabR_sr_vzorce = new DataTable("r_sr_vzorce");
                    DataTable tabR_sr_koef1 = new DataTable("r_sr_koef");
                    DataTable tabR_sr_hodnoty1 = new DataTable("r_sr_hodnoty");
                    dsVratit.Tables.Add(tabR_sr_vzorce);
                    dsVratit.Tables.Add(tabR_sr_koef1);
                    dsVratit.Tables.Add(tabR_sr_hodnoty1);
                    tabR_sr_hodnoty1.Columns.Add("kod", typeof(Int32));
                    tabR_sr_hodnoty1.Columns.Add("k_typ_sr", typeof(Int32));
                    tabR_sr_hodnoty1.Columns.Add("k_varianta", typeof(Int32));
                    tabR_sr_hodnoty1.Columns.Add("k_etapa", typeof(Int32));
                    tabR_sr_hodnoty1.Columns.Add("nc", typeof(Decimal));
                    tabR_sr_hodnoty1.Columns.Add("oc", typeof(Decimal));
                    tabR_sr_hodnoty1.Columns.Add("oc_mena", typeof(Decimal));
                    tabR_sr_hodnoty1.Columns.Add("zaklad1", typeof(Decimal));
                    tabR_sr_hodnoty1.Columns.Add("zaklad2", typeof(Decimal));
                    tabR_sr_hodnoty1.Columns.Add("zaklad3", typeof(Decimal));
                    tabR_sr_hodnoty1.Columns.Add("razitko", typeof(byte[]));
                    tabR_sr_hodnoty1.Columns["k_varianta"].DefaultValue = iKodVarianty;
                    // The value table is always set up for variant level here (k_etapa NULL),
                    // whatever KodObjektu holds, and it is returned without rows.
                    tabR_sr_hodnoty1.Columns["k_etapa"].DefaultValue = DBNull.Value;
                    tabR_sr_hodnoty1.Columns["nc"].DefaultValue = 0M;
                    tabR_sr_hodnoty1.Columns["oc"].DefaultValue = 0M;
                    tabR_sr_hodnoty1.Columns["oc_mena"].DefaultValue = 0M;
                    tabR_sr_hodnoty1.Columns["zaklad1"].DefaultValue = 0M;
                    tabR_sr_hodnoty1.Columns["zaklad2"].DefaultValue = 0M;
                    tabR_sr_hodnoty1.Columns["zaklad3"].DefaultValue = 0M;
                    DataColumn dcKodHodnoty = tabR_sr_hodnoty1.Columns["kod"];
                    dcKodHodnoty.AutoIncrement = true;
                    dcKodHodnoty.AutoIncrementSeed = -1;
                    dcKodHodnoty.AutoIncrementStep = -1;

                    string[] c_sr_pol_shema = new string[] { "kod", "vzorec" };
                    // Reads the catalog items of list iKodC_SR_SEZNAM whose typ_vypoctu is 0. Each
                    // of these items becomes one new formula row.
                    podminka = String.Format("k_sr = {0} AND typ_vypoctu = {1}", iKodC_SR_SEZNAM, 0);
                    dsCSrSeznam = this.VratVlastnostiZTabulky("c_sr_pol", c_sr_pol_shema, podminka);
                    string[] c_sr_koef_shema = new string[] { "kod", "znacka", "koef", "k_psr" };

                    #region vytvoreni seznamu kodu vzorcu urcitych datovych polozek SR
                    // Builds an OR filter over the item codes. For example, items 3 and 8 give
                    // "k_psr = 3 OR k_psr = 8 OR ".
                    string s_where = "";
                    foreach (DataRow dataRow in dsCSrSeznam.Tables[0].Rows) {
                        s_where += String.Format("k_psr = {0} OR ", dataRow["kod"]);
                    }
                    // TrimEnd removes trailing characters from the set 'O', 'R', ' ', not the
                    // literal text. Because each part ends in a digit, only the final " OR " is
                    // removed, leaving "k_psr = 3 OR k_psr = 8".
                    s_where = s_where.TrimEnd("OR ".ToCharArray());
                    #endregion vytvoreni seznamu kodu vzorcu urcitych datovych polozek SR

                    // With no catalog items the filter is empty and c_sr_koef is not queried.
                    // dsHlp then stays null, but the coefficient loop below never reads it because
                    // there are no formula rows either.
                    if (s_where != "") {
                        dsHlp = this.VratVlastnostiZTabulky("c_sr_koef", c_sr_koef_shema, s_where);
                        int iCountKoef = dsHlp.Tables[0].Rows.Count;
                    }

                    // New formula rows get negative keys and the requested variant through the
                    // k_varianta default. Their razitko column stays empty.
                    DataColumn dcKodVzorce = tabR_sr_vzorce.Columns.Add("kod", typeof(Int32));
                    dcKodVzorce.AutoIncrement = true;
                    dcKodVzorce.AutoIncrementSeed = -1;
                    dcKodVzorce.AutoIncrementStep = -1;
                    tabR_sr_vzorce.Columns.Add("k_varianta", typeof(Int32)).DefaultValue = iKodVarianty;
                    tabR_sr_vzorce.Columns.Add("vzorec", typeof(string));
                    tabR_sr_vzorce.Columns.Add("razitko", typeof(byte[]));
                    tabR_sr_vzorce.Columns.Add("k_psr", typeof(Int32));

                    DataRow drVzorceTo;
                    // One formula row is added per catalog item, and k_psr keeps the item's kod.
                    // For example, the second item added gets kod -2.
                    foreach (DataRow drVzorceFrom in dsCSrSeznam.Tables[0].Rows) {
                        drVzorceTo = tabR_sr_vzorce.NewRow();
                        // A null formula text is replaced by an empty string in the catalog row
                        // itself, so the copy never carries DBNull.
                        if (drVzorceFrom["vzorec"] == System.DBNull.Value) {
                            drVzorceFrom["vzorec"] = "";
                        }
                        drVzorceTo["vzorec"] = drVzorceFrom["vzorec"];
                        drVzorceTo["k_psr"] = drVzorceFrom["kod"];
                        tabR_sr_vzorce.Rows.Add(drVzorceTo);
                    }

                    DataColumn dcKodKoef = tabR_sr_koef1.Columns.Add("kod", typeof(Int32));
                    dcKodKoef.AutoIncrement = true;
                    dcKodKoef.AutoIncrementSeed = -1;
                    dcKodKoef.AutoIncrementStep = -1;
                    // The defaults make every seeded coefficient a variant-level row (typ_vety 0,
                    // no k_vety) with a zero coefficient, unless a value is given.
                    tabR_sr_koef1.Columns.Add("typ_vety", typeof(byte)).DefaultValue = 0;
                    tabR_sr_koef1.Columns.Add("k_vety", typeof(Int32)).DefaultValue = DBNull.Value;
                    tabR_sr_koef1.Columns.Add("k_vzorec", typeof(Int32));
                    tabR_sr_koef1.Columns.Add("znacka", typeof(string));
                    tabR_sr_koef1.Columns.Add("koef", typeof(decimal)).DefaultValue = 0M;
                    tabR_sr_koef1.Columns.Add("razitko", typeof(byte[]));

                    // For each new formula row, every catalog coefficient with the same k_psr is
                    // copied into a new coefficient row. This costs formulas × coefficients
                    // comparisons. The casts require k_psr to be non-null on both sides.
                    for (int i = 0; i < tabR_sr_vzorce.Rows.Count; i++) {
                        DataRow dr = (DataRow)tabR_sr_vzorce.Rows[i];
                        foreach (DataRow drHelp in dsHlp.Tables[0].Rows) {
                            if ((int)drHelp["k_psr"] == (int)dr["k_psr"]) {
                                drVzorceTo = tabR_sr_koef1.NewRow();
                                // Links the coefficient to the formula's temporary negative kod.
                                // For example, the formula row with kod -2 and k_psr 8 receives
                                // all coefficients whose k_psr is 8.
                                drVzorceTo["k_vzorec"] = tabR_sr_vzorce.Rows[i]["kod"];
                                drVzorceTo["znacka"] = drHelp["znacka"];
                                drVzorceTo["koef"] = drHelp["koef"];
                                tabR_sr_koef1.Rows.Add(drVzorceTo);
                            }
                        }
                    }

                    return dsVratit;
                }
        }
        #endregion VratVzorceAKoefSRProVariantu

        #region DeleteOldCopyOfSRVzorec
        /// <summary>
        /// Removes every stored formula, coefficient and value row of the variant. The value filter
        /// has only k_varianta, so the variant-level header and the headers of all its stages are
        /// removed.
        /// </summary>
        public void DeleteOldCopyOfSRVzorec(int iKodVarianty, bool ZahajitTransakci) {
            String[] polozky_jednoho_vzorce = new String[] { "kod", "razitko" };
            string podminka = String.Format("k_varianta = {0}", iKodVarianty);

            // The rows to delete are read before any transaction is opened. Only kod and razitko
            // are fetched, which is what is passed on to SmazVety.
            DataSet dsVzorce = this.VratVlastnostiZTabulky("r_sr_vzorce", polozky_jednoho_vzorce, podminka);
            DataSet dsKoef;
            DataSet dsHodnoty = this.VratVlastnostiZTabulky("r_sr_hodnoty", polozky_jednoho_vzorce, podminka);

            // When ZahajitTransakci is true, the transaction is begun and committed here, and it
            // is rolled back if the delete fails.
            if (ZahajitTransakci) {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            }

            try {
                // Coefficients point to formulas through k_vzorec, so they are looked up and
                // deleted formula by formula before the formulas themselves.
                foreach (DataRow dr in dsVzorce.Tables[0].Rows) {
                    podminka = string.Format("k_vzorec = {0}", (int)dr["kod"]);
                    dsKoef = this.VratVlastnostiZTabulky("r_sr_koef", polozky_jednoho_vzorce, podminka);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsKoef, false);
                }
                // After the coefficients, the formulas are removed and then the value rows.
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsVzorce, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsHodnoty, false);

                if (ZahajitTransakci) {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                }
            } catch (Exception) {
                if (ZahajitTransakci) {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                }
                throw;
            }
        }
        #endregion DeleteOldCopyOfSRVzorec

        #region SaveMulti
        /// <summary>
        /// Applies a prepared batch in three phases: every delete table at once, then the inserts
        /// item by item in list order, and finally every change table at once. Because of this
        /// order, updates see the final keys of inserted rows. When boolZahajitTransakci is true,
        /// the whole batch runs in one transaction that is committed at the end or rolled back on
        /// any exception, which is then rethrown.
        /// </summary>
        public void SaveMulti(ref CSaveMultiPriprava allData, bool boolZahajitTransakci) {
            CPrvekSaveMultiPriprava tSave = null;
            DataSet datasetDelete = new DataSet();
            DataSet datasetChange = new DataSet();
            DataSet datasetNew = new DataSet();
            DataSet datasetHlp = null;
            ArrayList alKodyNovychVet = new ArrayList();
            try {
                if (boolZahajitTransakci) {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                }
                // Collects the non-empty delete tables of all items into a single DataSet. Each
                // DataTable may belong to only one DataSet, and two items cannot share a table
                // name.
                for (int i = 0; i < allData._PrvkySave.Count; i++) {
                    tSave = (CPrvekSaveMultiPriprava)allData._PrvkySave[i];
                    if (tSave._tabulkaDelete != null && tSave._tabulkaDelete.Rows.Count > 0) {
                        // Deleting vp_zak_subd rows also queues the r_vp_popis_krivky_var_subd
                        // rows that refer to them through k_vp_zak_subd. The extra table is
                        // created once, ahead of the first vp_zak_subd table.
                        if (tSave._tabulkaDelete.TableName.Equals("vp_zak_subd")) {
                            // je to kvuli tomu, aby se smazaly vsechny specificke podvetve
                            if (!datasetDelete.Tables.Contains("r_vp_popis_krivky_var_subd")) {
                                DataTable t = datasetDelete.Tables.Add("r_vp_popis_krivky_var_subd");
                                t.Columns.Add("kod", typeof(int));
                                t.Columns.Add("razitko", typeof(byte[]));
                            }
                            // The query is run once per deleted vp_zak_subd kod. Each row found
                            // adds its kod and razitko to the extra delete table.
                            string qry = "select kod, razitko from r_vp_popis_krivky_var_subd where k_vp_zak_subd = {0}";
                            foreach (DataRow drPKKod in tSave._tabulkaDelete.Rows) {
                                DataSet dsHelp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(qry, (int)drPKKod["kod"]));
                                if (dsHelp != null && dsHelp.Tables.Count > 0 && dsHelp.Tables[0].Rows.Count > 0) {
                                    foreach (DataRow drHlp in dsHelp.Tables[0].Rows) {
                                        datasetDelete.Tables["r_vp_popis_krivky_var_subd"].Rows.Add(new object[] { drHlp["kod"], drHlp["razitko"] });
                                    }
                                }
                            }

                        }
                        datasetDelete.Tables.Add(tSave._tabulkaDelete);
                    }
                }
                // Deletes run only if at least one item had rows to delete.
                if (datasetDelete.Tables.Count > 0) {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(datasetDelete, false);
                }
                for (int i = 0; i < allData._PrvkySave.Count; i++) {
                    tSave = (CPrvekSaveMultiPriprava)allData._PrvkySave[i];
                    // Clearing detaches the previous item's new table, so each item's inserts are
                    // sent on their own.
                    datasetNew.Tables.Clear();
                    if (tSave._tabulkaChange != null && tSave._tabulkaChange.Rows.Count > 0) {
                        // Change tables are only collected here and are applied after all inserts.
                        datasetChange.Tables.Add(tSave._tabulkaChange);
                    }
                    if (tSave._tabulkaNew != null && tSave._tabulkaNew.Rows.Count > 0) {
                        datasetNew.Tables.Add(tSave._tabulkaNew);
                    }
                    // alKodyNovychVet holds the temporary kod of each new row in table order. Its
                    // index l is matched with klic[0][l], the key the database assigned to that
                    // row.
                    alKodyNovychVet.Clear();
                    if (datasetNew.Tables.Count > 0) {

                        int[][] klic = null;
                        DataRow dr = null;

                        int[][] klic2 = new int[1][];
                        for (int j = 0; j < tSave._tabulkaNew.Rows.Count; j++) {
                            dr = (DataRow)tSave._tabulkaNew.Rows[j];
                            alKodyNovychVet.Add((int)dr["kod"]);
                        }

                        // A non-empty VnitrniVazbaSamaNaSebe extended property names a column in
                        // which new rows reference other rows of the same table by their temporary
                        // kod.
                        if ((string)tSave._tabulkaNew.ExtendedProperties["VnitrniVazbaSamaNaSebe"] != "") { // vetev je vnitrnich vazbach
                            string sVnitrniVazbaSamaNaSebe = (string)tSave._tabulkaNew.ExtendedProperties["VnitrniVazbaSamaNaSebe"];
                            klic2[0] = new int[alKodyNovychVet.Count];
                            datasetHlp = datasetNew.Clone();
                            // Rows are inserted one at a time, from last to first. After each
                            // insert, every row whose self-reference still holds that row's
                            // temporary kod gets the new key. A referencing row therefore carries
                            // the real key only if it sits at a lower index than the row it points
                            // to.
                            for (int j = tSave._tabulkaNew.Rows.Count - 1; j >= 0; j--) {
                                datasetHlp.Tables[0].Clear();
                                datasetHlp.Tables[0].ImportRow(datasetNew.Tables[0].Rows[j]);
                                klic = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(datasetHlp, false);
                                // Keys are stored at the row's original index, so klic2 lines up
                                // with alKodyNovychVet just as a single bulk insert would.
                                klic2[0][j] = klic[0][0];
                                foreach (DataRow drFind in tSave._tabulkaNew.Rows) {
                                    if (drFind[sVnitrniVazbaSamaNaSebe] != DBNull.Value) {
                                        if ((int)drFind[sVnitrniVazbaSamaNaSebe] == (int)alKodyNovychVet[j]) {
                                            drFind[sVnitrniVazbaSamaNaSebe] = klic[0][0];
                                        }
                                    }
                                }
                            }
                            klic = klic2;
                        } else {
                            // Without self-references, the whole table goes in with one insert
                            // call.
                            klic = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(datasetNew, false);
                        }

                        // Each _poleVazeb entry names a child item (index 0) and its linking
                        // column (index 1). Matching temporary codes in that child's new rows are
                        // replaced by the real keys. This only takes effect if the child comes
                        // later in _PrvkySave, so that its rows have not been inserted yet.
                        if (tSave._poleVazeb.Count > 0) {
                            DataTable tabHlp = null;
                            DataRow drHlp = null;
                            for (int j = 0; j < tSave._poleVazeb.Count; j++) {
                                string[] sHlp = (string[])tSave._poleVazeb[j];
                                string slozkaNazevVazby = sHlp[1];
                                int indexPrvkuChild = allData.VratIndexPrvkuChild(sHlp[0]);
                                tabHlp = ((CPrvekSaveMultiPriprava)allData._PrvkySave[indexPrvkuChild])._tabulkaNew;
                                for (int k = 0; k < tabHlp.Rows.Count; k++) {
                                    drHlp = (DataRow)tabHlp.Rows[k];
                                    for (int l = 0; l < alKodyNovychVet.Count; l++) {
                                        // Each child row is rewritten at most once: the break
                                        // stops at the first temporary code that matches.
                                        if ((int)drHlp[slozkaNazevVazby] == (int)alKodyNovychVet[l]) {
                                            drHlp[slozkaNazevVazby] = klic[0][l];
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // All change tables, gathered from every item, go in a single update after the
                // inserts.
                if (datasetChange.Tables.Count > 0) {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(datasetChange, false);
                }
                if (boolZahajitTransakci) {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                }

            } catch (AspeSdilene.AspeException avEx) {
                // An AspeException is handled apart from other exceptions, but it gets the same
                // rollback before being rethrown.
                if (boolZahajitTransakci) {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                }
                throw avEx;
            } catch (Exception) {
                if (boolZahajitTransakci) {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                }
                throw;
            }
        }
        #endregion SaveMulti

        #region VratNejnovejsiKurzMeny
        /// <summary>
        /// Returns the kurz of the newest c_kurzy row for the given k_mena, ordered by datum
        /// descending. The result is 0 when no row exists or its kurz is NULL.
        /// </summary>
        public double VratNejnovejsiKurzMeny(int iKodMeny) {
            AspeSdilene.Struct.POLE_TABULKY[] aPole = new AspeSdilene.Struct.POLE_TABULKY[] {
                new AspeSdilene.Struct.POLE_TABULKY("c_kurzy.kurz", ""),
                new AspeSdilene.Struct.POLE_TABULKY("c_kurzy.datum", "")
            };
            AspeSdilene.Struct.VAZBA_TABULEK[] aVazby = new AspeSdilene.Struct.VAZBA_TABULEK[] { };
            string sPodminka = String.Format("k_mena = {0}", iKodMeny);
            // The descending date order makes the first returned row the newest one, and only that
            // row is read.
            string sOrderBy = "c_kurzy.datum DESC";
            DataSet dsData = modulAspeServer.modulAspeSpravce.AspeTabulky.VratData("c_kurzy", aPole, aVazby, sPodminka, sOrderBy, 1);
            double fVratit = 0;
            if (dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0) {
                object objKurz = dsData.Tables[0].Rows[0]["kurz"];
                if (objKurz != DBNull.Value) {
                    fVratit = Convert.ToDouble(objKurz);
                }
            }
            return fVratit;
        }
        #endregion VratNejnovejsiKurzMeny

        #region VratUdajeStromKVSubd
        /// <summary>
        /// Runs usp_VratUdajeStromSubd2 with positional parameters and returns its first result
        /// table. When the procedure throws an AspeException or returns nothing, an empty DataTable
        /// without columns comes back.
        /// </summary>
        public System.Data.DataTable VratUdajeStromKVSubd(int Kod_k_kv, object obj_startLevel, object obj_jen_typpkv) {
            SqlParameter[] sqlparams = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratUdajeStromSubd2");
            sqlparams[0].Value = Kod_k_kv;
            // Optional arguments are set only when they are given; otherwise the parameters keep
            // the values VratStoredParams supplied. Non-null arguments must be boxed ints.
            if (obj_startLevel != null) { sqlparams[1].Value = (int)obj_startLevel; }
            if (obj_jen_typpkv != null) { sqlparams[2].Value = (int)obj_jen_typpkv; }

            DataSet ds_Vysledek = null;
            try {
                ds_Vysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratUdajeStromSubd2", sqlparams);
            }
            catch (AspeException) {
                // An AspeException is swallowed and turned into the empty-table result below.
                ds_Vysledek = null;
            }

            if (ds_Vysledek != null && ds_Vysledek.Tables.Count > 0) {
                return ds_Vysledek.Tables[0];
            } else {
                return new System.Data.DataTable();
            }
        }
        #endregion VratUdajeStromKVSubd

        #region VyscitavaciFunkceVP
        /// <summary>
        /// Runs usp_SoucSubdodavatelu for the tree code, with the middle three parameters set to
        /// NULL and the fifth set to 1.
        /// </summary>
        public DataSet VyscitavaciFunkceVP(int iKodStrom, object KodPredchudceStromNETREBA) {
            SqlParameter[] aParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SoucSubdodavatelu");
            aParametry[0].Value = iKodStrom;
            aParametry[1].Value = System.DBNull.Value;
            aParametry[2].Value = System.DBNull.Value;
            aParametry[3].Value = System.DBNull.Value;
            aParametry[4].Value = 1;

            DataSet dsVysledek = null;
            try {
                dsVysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucSubdodavatelu", aParametry);
            }
            catch (AspeException) {
                // If the procedure fails with an AspeException, an empty set shaped like
                // vp_eta_subd is returned instead: the default row is created and then cleared.
                dsVysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("vp_eta_subd");
                dsVysledek.Tables[0].Rows.Clear();
            }
            return dsVysledek;

        }
        #endregion VyscitavaciFunkceVP

        #region VratSubdodavkyVP
        /// <summary>
        /// With boolVyscitaniZObjektu set, the result comes from the procedure path, and
        /// iKodVarianty is passed to it as the tree code. Otherwise stored subcontract rows are
        /// read and prepared for editing.
        /// </summary>
        public DataSet VratSubdodavkyVP(int iKodVarianty, object KodObjektu, bool boolVyscitaniZObjektu) {

            if (boolVyscitaniZObjektu) {
                return this.VyscitavaciFunkceVP(iKodVarianty, KodObjektu);
            } else {
                DataSet dsVratit = null;
                string[] polozky;
                string podminka;
                int kod_vazby;
                string sNazevTabulky;
                // A null KodObjektu selects variant-level rows from vp_zak_subd, filtered by
                // k_varianta. Any other value selects stage rows from vp_eta_subd, filtered by
                // k_etapa, and must be a boxed int.
                if (KodObjektu == null) {
                    polozky = new string[] { "kod", "k_varianta", "k_typ_pkv", "k_predch", "uroven_dod", "k_dodavatel", "zahajeni", "dokonceni", "jc", "razitko" };
                    podminka = "k_varianta";
                    kod_vazby = iKodVarianty;
                    sNazevTabulky = "vp_zak_subd";
                } else {
                    polozky = new string[] { "kod", "k_etapa", "k_typ_pkv", "k_predch", "uroven_dod", "k_dodavatel", "zahajeni", "dokonceni", "jc", "razitko" };
                    podminka = "k_etapa";
                    kod_vazby = (int)KodObjektu;
                    sNazevTabulky = "vp_eta_subd";
                }
                string sWhere = string.Format("{0} = {1}", podminka, kod_vazby);
                dsVratit = this.VratVlastnostiZTabulky(sNazevTabulky, polozky, sWhere);
                // When nothing comes back, an empty table with the same schema is built from a
                // cleared default row, so the column settings below always find their columns.
                if (dsVratit == null || dsVratit.Tables.Count == 0) {
                    dsVratit = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(sNazevTabulky);
                    dsVratit.Tables[0].Rows.Clear();
                }
                // New rows get kod -1, -2 and so on, no predecessor, a zero jc, and the variant or
                // stage code in the filter column named by podminka.
                DataColumn dcKod = dsVratit.Tables[0].Columns["kod"];
                dcKod.AutoIncrementStep = -1;
                dcKod.AutoIncrementSeed = -1;
                dcKod.AutoIncrement = true;
                dsVratit.Tables[0].Columns["k_predch"].DefaultValue = System.DBNull.Value;
                dsVratit.Tables[0].Columns["jc"].DefaultValue = 0M;
                dsVratit.Tables[0].Columns[podminka].DefaultValue = kod_vazby;

                return dsVratit;
            }
        }
        #endregion VratSubdodavkyVP

        #region VytvorPrazdnyDatasetProComboInfo
        /// <summary>
        /// Builds an empty one-table set named combo with a numeric value and two text columns for
        /// display text and tooltip.
        /// </summary>
        private DataSet VytvorPrazdnyDatasetProComboInfo() {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("combo");
            dt.Columns.Add("Cislo", typeof(int));
            dt.Columns.Add("PopisDoComba", typeof(string));
            dt.Columns.Add("ToolTipDoComba", typeof(string));
            return ds;
        }
        #endregion VytvorPrazdnyDatasetProComboInfo

        #region VratZpusobyVypoctuKVSR
        /// <summary>
        /// Maps the variant's price type to a calculation mode for the KV part and for the SR part,
        /// both passed back through the out parameters.
        /// </summary>
        public void VratZpusobyVypoctuKVSR(TypCeny_Varianta TypCeny, out AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobKV, out AspeShared.Vypocet_KVSR.ZpusobVypoctu zpusobSR) {
            // These defaults stay in place for any price type the switch does not list.
            zpusobKV = AspeShared.Vypocet_KVSR.ZpusobVypoctu.COEF_REKURZIVNE_S_VAZBAMI;
            zpusobSR = AspeShared.Vypocet_KVSR.ZpusobVypoctu.COEF_REKURZIVNE_S_VAZBAMI;
            // NEUCESLE and UCESLE_CENTRUM use STANDARDNI for both parts. UCESLE_INDIVIDUALNE
            // switches only SR to hierarchical coefficients. UCESLE_CENTRUM_A_INDIVIDUALNE
            // switches both parts.
            switch (TypCeny) {
                case TypCeny_Varianta.NEUCESLE:
                case TypCeny_Varianta.UCESLE_CENTRUM:
                    zpusobSR = AspeShared.Vypocet_KVSR.ZpusobVypoctu.STANDARDNI;
                    zpusobKV = AspeShared.Vypocet_KVSR.ZpusobVypoctu.STANDARDNI;
                    break;
                case TypCeny_Varianta.UCESLE_INDIVIDUALNE:
                    zpusobSR = AspeShared.Vypocet_KVSR.ZpusobVypoctu.COEF_HIERARCHICKE_BEZ_VAZEB;
                    zpusobKV = AspeShared.Vypocet_KVSR.ZpusobVypoctu.STANDARDNI;
                    break;
                case TypCeny_Varianta.UCESLE_CENTRUM_A_INDIVIDUALNE:
                    zpusobSR = AspeShared.Vypocet_KVSR.ZpusobVypoctu.COEF_HIERARCHICKE_BEZ_VAZEB;
                    zpusobKV = AspeShared.Vypocet_KVSR.ZpusobVypoctu.COEF_HIERARCHICKE_BEZ_VAZEB;
                    break;
                default:
                    break;
            }
        }
        #endregion VratZpusobyVypoctuKVSR

        #region SR_NactiVsechnyKoeficienty
        /// <summary>
        /// Gathers into one table, shaped like r_sr_koef, the coefficients of every item in
        /// datasetSR.POL that has typ_vypoctu 0 and a formula. The table starts from a cleared
        /// default row so that it has the full schema.
        /// </summary>
        public DataSet SR_NactiVsechnyKoeficienty(AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR datasetSR, int iKodVarianty) {
            DataSet dsVratit = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_koef");
            dsVratit.Tables[0].Rows.Clear();
            DataSet dsHlp = null;

            string[] polozky = new string[] { "k_vzorec", "znacka", "koef", "typ_vety", "k_vety" };
            int iKodPolozky;
            string sWhere = "";
            // Items sharing a k_vzorec are queried again for each occurrence, so their
            // coefficients are imported more than once.
            foreach (DataRow drSR in datasetSR.POL.Rows) {
                if (Convert.ToInt32(drSR["typ_vypoctu"]) == 0) {
                    if (drSR["k_vzorec"] != System.DBNull.Value) {
                        iKodPolozky = (int)drSR["k_vzorec"];
                        sWhere = string.Format("k_vzorec = {0}", iKodPolozky);
                        // The query goes through AspeAspe on the server manager, not through this
                        // instance.
                        dsHlp = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_sr_koef", polozky, sWhere);
                        if (dsHlp != null && dsHlp.Tables.Count > 0) {
                            foreach (DataRow drHlp in dsHlp.Tables[0].Rows) {
                                dsVratit.Tables[0].ImportRow(drHlp);
                            }
                        }
                    }
                }
            }

            return dsVratit;
        }
        #endregion SR_NactiVsechnyKoeficienty

        #region KV_NactiVsechnyKoeficienty
        /// <summary>
        /// Same gathering for r_kv_koef, but it selects items with typ_vypoctu 1 and also reads
        /// each row's stage, partner, unit and razitko.
        /// </summary>
        public DataSet KV_NactiVsechnyKoeficienty(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, int iKodVarianty) {
            DataSet dsVratit = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_koef");
            dsVratit.Tables[0].Rows.Clear();
            DataSet dsHlp = null;

            string[] polozky = new string[] { "kod", "k_vzorec", "znacka", "koef", "k_etapa", "k_partner", "k_utvar", "razitko" };
            int iKodPolozky;
            string sWhere = "";
            foreach (DataRow drKV in datasetKV.POL.Rows) {
                if (Convert.ToInt32(drKV["typ_vypoctu"]) == 1) {
                    if (drKV["k_vzorec"] != System.DBNull.Value) {
                        iKodPolozky = (int)drKV["k_vzorec"];
                        sWhere = string.Format("k_vzorec = {0}", iKodPolozky);
                        dsHlp = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("r_kv_koef", polozky, sWhere);
                        if (dsHlp != null && dsHlp.Tables.Count > 0) {
                            foreach (DataRow drHlp in dsHlp.Tables[0].Rows) {
                                dsVratit.Tables[0].ImportRow(drHlp);
                            }
                        }
                    }
                }
            }
            // Negative auto-increment keys and NULL defaults for stage, partner and unit are set
            // only when at least one coefficient was found. An empty result lacks these settings.
            if (dsVratit.Tables.Count > 0 && dsVratit.Tables[0].Rows.Count > 0) {
                DataColumn dk_kod = dsVratit.Tables[0].Columns["kod"];
                dk_kod.AutoIncrement = true;
                dk_kod.AutoIncrementSeed = -1;
                dk_kod.AutoIncrementStep = -1;
                dsVratit.Tables[0].Columns["k_etapa"].DefaultValue = System.DBNull.Value;
                dsVratit.Tables[0].Columns["k_partner"].DefaultValue = System.DBNull.Value;
                dsVratit.Tables[0].Columns["k_utvar"].DefaultValue = System.DBNull.Value;
            }
            return dsVratit;
        }
        #endregion KV_NactiVsechnyKoeficienty

        #region KV_NactiStrukturuProPrvek
        /// <summary>
        /// Loads the tree structure below an element through usp_KV_NactiStrukturuProPrvek. The
        /// element must be a Trida, since its KodRStrom is read through a cast.
        /// </summary>
        public DataTable KV_NactiStrukturuProPrvek(IPrvek prvek) {
            //Nacteni dullezitych klicu
            int iKodPrvku = ((Trida)prvek).KodRStrom;
            //Pripravit aparametry k zaslani na vzdalenou metodu.
            string StoredProcedure = "usp_KV_NactiStrukturuProPrvek";
            // Parameters are positional: the element's tree code, then 0 and 1, then a list of
            // node types.
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(StoredProcedure);
            param[0].Value = iKodPrvku;
            param[1].Value = 0;
            param[2].Value = 1;

            // The list restricts the result to variant, stage and PSKV nodes. SQLIntListCreator
            // turns these values into a single parameter value.
            SQLIntListCreator creator = new SQLIntListCreator();
            creator.AddValue((int)Enums.TYP_UZLU.VARIANTA);
            creator.AddValue((int)Enums.TYP_UZLU.ETAPA);
            creator.AddValue((int)Enums.TYP_UZLU.PSKV);
            param[3].Value = creator.GetList();

            DataSet dsVykreslit = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(StoredProcedure, param);
            // The first result table is copied out of its DataSet and renamed StrukturaStrom.
            DataTable tabVratit = dsVykreslit.Tables[0].Copy();
            tabVratit.TableName = "StrukturaStrom";
            return tabVratit;
        }
        #endregion KV_NactiStrukturuProPrvek

        #region VratKodNadrazenehoObjektuKeStavebnimuDilu
        /// <summary>Metoda vraci nadrazeny objekt (parenta) ke specifikovanemu stavbenimu dilu (stavebnimu skladu) na error -1.</summary>
        /// <param name="iKodStavebnihoDilu_Strom">Jedinecny kod stavebniho dilu ve stromu (r_strom.kod).</param>
        public int VratKodNadrazenehoObjektuKeStavebnimuDilu(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetKV, int iKodStavebnihoDilu_Strom) {
            // The structure table is taken from datasetKV's tables when it holds one named
            // Struktura, otherwise from its extended properties. It must exist in one of these two
            // places.
            DataTable tabStruktura;
            if (datasetKV.Tables.Contains("Struktura")) {
                tabStruktura = datasetKV.Tables["Struktura"];
            } else {
                tabStruktura = (datasetKV.ExtendedProperties["Struktura"] as DataTable);
            }
            DataRow[] aRows;
            // Two lookups are made: first the part's own row by k_strom, giving k_predch_strom,
            // then the row whose k_strom equals that value. For example, part 50 with
            // k_predch_strom 20, and the row for 20 having kod 7, gives 7.
            aRows = tabStruktura.Select(string.Format("{0} = {1}", "k_strom", iKodStavebnihoDilu_Strom.ToString()));
            int iChybaReturn = -1;
            int iKodPredch = -1;
            if (aRows != null && aRows.Length > 0) {
                iKodPredch = (int)aRows[0]["k_predch_strom"];
                aRows = tabStruktura.Select(string.Format("{0} = {1}", "k_strom", iKodPredch.ToString()));
                if (aRows != null && aRows.Length > 0) {
                    return (int)aRows[0]["kod"];
                }
            }
            // Reached when either lookup finds no row.
            return iChybaReturn;
        }
        #endregion VratKodNadrazenehoObjektuKeStavebnimuDilu
    }
}
