/*
 * Completes a spreadsheet import into an existing variant. It compares the imported objects,
 * construction parts and items with the variant's stored tree, then updates the rows it can pair
 * and creates the rest. Both sides first load into DataSets with the same helper path columns:
 * mark, depth, parent mark, owning part and parent item. Rows are then paired by equal values in
 * those columns. Paired rows collect in dsNovyStrom_r_etapy and are written back. Unpaired rows
 * collect in dsNovyStrom_r_polozky and are created in a fixed order: objects, construction parts,
 * addenda, items, then addendum items. Each new tree node's real key goes into kod_real, so
 * children created later can find their parent. The writes run inside transactions opened with
 * ZacniTransakci and committed with PotvrdTransakci.
 */
using SevenZip;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Security.Principal;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Collections.Generic;
using System.Linq;

using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, ImodulAspe
    {
        /// <summary>
        /// Finishes a spreadsheet import into variant kod_var. It matches the imported objects,
        /// construction parts and items in ds against the variant's existing tree, updates the
        /// matched rows and creates the unmatched ones. ds must contain "temp", "r_strom",
        /// "r_etapy_var", "r_stav_dily", "r_polozky", "merne_jednotky", "r_dodatky",
        /// "r_polozky_dod" and "kod_typu_sr", plus the three teldarel_* tables when TELDAREL is on.
        /// log_server3 collects the readable log. Every failure is rethrown as an Exception whose
        /// message is the log gathered so far.
        /// </summary>
        public int DokonciAktualizaciZExcelu(DataSet ds, int typ_excelu, out string log_server3)
        {
            // Before each write, excelovy_kod and excelovy_nazev are set to the trimmed mark and
            // name of the row being written. When a write throws, the catch blocks further down
            // put these two values into the log, so the message names the row that failed rather
            // than only the stage.
            string excelovy_kod = "";
            string excelovy_nazev = "";
            log_server3 = "";
            // kod_v_pole holds the key of the paired item currently being updated. The
            // subcontract, calculation and cost-type rows of that item are deleted and recreated
            // by this key.
            int kod_v_pole = 0;

            // pocetChybObj gathers one message for each existing object that already has child
            // objects. Construction parts from the import are not created under such an object.
            // The gathered messages are appended to the log just before the final commit.
            string pocetChybObj = "";

            // Row 0 of temp carries the run parameters: unit, order and variant keys, the DOD and
            // MON rate codes, and the poradova_cisla flag. It is read without a row check. After
            // this start value, kod_rstrom_hlav is reused to hold keys returned by inserts.
            int kod_rstrom_hlav = (int)(ds.Tables["temp"].Rows[0]["kod_utvaru"]);
            int kod_hlav = (int)(ds.Tables["temp"].Rows[0]["kod_zakazka"]);
            // kod_var chooses the variant whose tree is changed. The same value is returned to the
            // caller at the end.
            int kod_var = (int)(ds.Tables["temp"].Rows[0]["kod_varianta"]);
            // typ_ceny holds the variant's price type as text and controls the price branches
            // further down. kod_kv is the variant's cost system. pr is scratch space for keys
            // during tree walks.
            string typ_ceny;
            int kod_kv;
            int pr;


            // The variant object supplies the price calculator for both paired and new items. It
            // also supplies its current start and end dates, which the type 20 date step compares
            // against.
            IVarianta varianta = AspeSpravce.VratVariantu(kod_var);

            // Row 0 of g_param holds the task-wide defaults: item grouping, default group type and
            // rate type.
            DataSet ds_param_ulohy = AspeSpravce.AspeTabulky.VratDataTabulky("g_param", "*");

            bool skupina_polozek = false;

            // When skupina_polozek is DBNull, item grouping stays off and no new item gets a group
            // type.
            if (ds_param_ulohy.Tables[0].Rows[0]["skupina_polozek"] != DBNull.Value)
                skupina_polozek = Convert.ToBoolean(ds_param_ulohy.Tables[0].Rows[0]["skupina_polozek"]);

            int typ_skupina_pr_def = 0;

            // When typ_skupina_pr_def is DBNull, the group type given to grouped new items stays
            // 0.
            if (ds_param_ulohy.Tables[0].Rows[0]["typ_skupina_pr_def"] != DBNull.Value)
                typ_skupina_pr_def = Convert.ToInt32(ds_param_ulohy.Tables[0].Rows[0]["typ_skupina_pr_def"]);

            // The variant's default rate is used only when it comes back as byte. Otherwise the
            // value from g_param applies.
            int typ_sazby = 2;
            object o_typ_sazby_pusv = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select typ_sazby_def from r_zakazky_var where kod = " + kod_var.ToString());
            if (o_typ_sazby_pusv != null && o_typ_sazby_pusv is byte)
                typ_sazby = Convert.ToInt32(o_typ_sazby_pusv);
            else
                typ_sazby = Convert.ToInt32(ds_param_ulohy.Tables[0].Rows[0]["typ_sazby"]);

            // typ_udrpc is read once and used twice: once to pick how type 20 order numbers are
            // filled, and once at the end to decide whether items are renumbered. Both places cast
            // it to byte, so the column must come back as byte when it is not null.
            object typ_udrpc = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select typ_udrpc from r_zakazky_var where kod = " + kod_var.ToString());

            // Order numbers are filled in before matching only for import type 20. Other types
            // keep the por_cislo values from the spreadsheet, which may be empty.
            if (typ_excelu == 20)
            {
                // typ_pcis is read only for type 20 and only to choose between the two numbering
                // schemes below.
                object typ_pcis = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select typ_pcis from r_zakazky_var where kod = " + kod_var.ToString());
                // With typ_udrpc 0 and typ_pcis 1, item order numbers are assigned per
                // construction part. Otherwise they are assigned across all items.
                if (typ_udrpc != null && typ_udrpc != DBNull.Value && (byte)typ_udrpc == 0 && typ_pcis != null && typ_pcis != DBNull.Value && (byte)typ_pcis == 1) //Jde o projekt, kde je promítnuto obsazení POL VV do strukturního stromu
                {
                    // Each imported construction part is processed in turn. Its tree node (type
                    // 14) is found by k_vety equal to the part's kod. The nodes checked are only
                    // the item nodes (type 15) whose direct parent is that part node. Items nested
                    // under other items are not numbered here.
                    foreach (DataRow r in ds.Tables["r_stav_dily"].Rows)
                    {
                        // Numbering starts from the highest number already used under the part, or
                        // 1 if none is set. Example: existing 3 and 7 give the unnumbered items 8
                        // and 9.
                        int previous_por_cislo = 1;
                        
                        // First pass finds the highest order number under the part's node. The
                        // same selection at 86 then fills in the missing numbers.
                        DataRow[] drStromySOPSAktual = ds.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_predch = " + (int)ds.Tables["r_strom"].Select("k_typ_uzlu = 14 and k_vety = " + (int)r["kod"])[0]["kod"]);
                        foreach (DataRow a in drStromySOPSAktual)
                        {
                            // Each item node must have a row in r_polozky with kod equal to its
                            // k_vety, because row 0 of the selection is indexed. The check passes
                            // only for a set number that is larger than the running maximum.
                            if (ds.Tables["r_polozky"].Select(("kod = " + (int)a["k_vety"]))[0]["por_cislo"] != null &&
                                 (ds.Tables["r_polozky"].Select(("kod = " + (int)a["k_vety"]))[0]["por_cislo"] != DBNull.Value) &&
                                (ds.Tables["r_polozky"].Select(("kod = " + (int)a["k_vety"]))[0]["por_cislo"] != (object)"") &&
                                (previous_por_cislo < ((int)ds.Tables["r_polozky"].Select("kod = " + (int)a["k_vety"])[0]["por_cislo"])))
                                previous_por_cislo = (int)ds.Tables["r_polozky"].Select("kod = " + (int)a["k_vety"])[0]["por_cislo"];
                        }
                        DataRow[] drStromyPOLaktual = ds.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_predch = " + (int)ds.Tables["r_strom"].Select("k_typ_uzlu = 14 and k_vety = " + (int)r["kod"])[0]["kod"]);
                        foreach (DataRow a in drStromyPOLaktual)
                        {
                            if ((ds.Tables["r_polozky"].Select(("kod = " + (int)a["k_vety"]))[0]["por_cislo"] == null) ||
                                    (ds.Tables["r_polozky"].Select(("kod = " + (int)a["k_vety"]))[0]["por_cislo"] == DBNull.Value) ||
                                    (ds.Tables["r_polozky"].Select(("kod = " + (int)a["k_vety"]))[0]["por_cislo"] == (object)""))
                            {
                                // The value is written through the DataRow that Select returns, so
                                // the change lands in ds.Tables["r_polozky"] itself. The counter
                                // is incremented before the write, so the first new number is one
                                // above the current maximum.
                                ds.Tables["r_polozky"].Select(("kod = " + (int)a["k_vety"]))[0]["por_cislo"] = ++previous_por_cislo;
                            }
                        }
                    }
                }
                else
                {
                    // The counter starts at 1 and is incremented before each use. If no item in
                    // the import has a number, the first unnumbered item gets 2, the next 3, and
                    // so on.
                    int poradoveCisloPolozek = 1;

                    foreach (System.Data.DataRow df in ds.Tables["r_polozky"].Rows)
                    {
                        // Highest order number over all imported items, so new numbers continue
                        // after it.
                        if ((df["por_cislo"] != null) && (df["por_cislo"] != System.DBNull.Value) && (df["por_cislo"] != (object)"") &&
                            (poradoveCisloPolozek < (int)df["por_cislo"]))
                            poradoveCisloPolozek = (int)df["por_cislo"];
                    }
                    // The second pass fills only empty numbers, in row order of r_polozky. Numbers
                    // that are already set are never changed.
                    foreach (System.Data.DataRow df in ds.Tables["r_polozky"].Rows)
                    {
                        if ((df["por_cislo"] == null) || (df["por_cislo"] == System.DBNull.Value) || (df["por_cislo"] == (object)""))
                            df["por_cislo"] = ++poradoveCisloPolozek;
                    }
                }
            }

            // Creates the units flagged vytvorit. Every row of merne_jednotky needs kod_nova
            // afterwards, because the next loop casts it to int.
            for (int c = 0; c < ds.Tables["merne_jednotky"].Rows.Count; c++)
            {
                // vytvorit is cast straight to bool, so every unit row must carry a non-null flag.
                // Units not flagged for creation are expected to arrive with kod_nova already
                // holding an existing unit key.
                if ((bool)ds.Tables["merne_jednotky"].Rows[c]["vytvorit"])
                {
                    // The default row of c_mj is the template for the new unit. Only znacka is
                    // copied onto it, so every other column keeps its default.
                    DataSet ds3 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                    ds3.Tables[0].Rows[0]["znacka"] = ds.Tables["merne_jednotky"].Rows[c]["znacka"];
                    // Throughout this method, element [0][0] of the ZalozNovouVetu result is
                    // treated as the key of the inserted row. Here it becomes kod_nova, so the
                    // mapping loop below links items to the new unit.
                    ds.Tables["merne_jednotky"].Rows[c]["kod_nova"] = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds3)[0][0];
                    log_server3 += "\n" + StringResource.LoadStringCLI("strZalozenaNovaMJ") + " : " + ds.Tables["merne_jednotky"].Rows[c]["znacka"].ToString().Trim() + "\n";
                }
            }

            // Every unit row is compared with every item row. An item whose trimmed mark equals no
            // unit's mark keeps whatever k_mj it arrived with.
            for (int c = 0; c < ds.Tables["merne_jednotky"].Rows.Count; c++)
            {
                string znacka = ds.Tables["merne_jednotky"].Rows[c]["znacka"].ToString();
                int kod_nova = (int)ds.Tables["merne_jednotky"].Rows[c]["kod_nova"];

                // If several unit rows have the same mark, the last of them decides the item's
                // k_mj, because later rows overwrite earlier ones.
                for (int d = 0; d < ds.Tables["r_polozky"].Rows.Count; d++)
                {
                    // The item's unit mark is trimmed and compared with the unit row's mark as
                    // stored.
                    if (ds.Tables["r_polozky"].Rows[d]["mj"].ToString().Trim() == znacka)
                        ds.Tables["r_polozky"].Rows[d]["k_mj"] = kod_nova;
                }
            }
            // After the mapping only k_mj identifies the unit.
            ds.Tables["r_polozky"].Columns.Remove("mj");

            //Doplneni kodu SPP, komponent a typ objektu u TELDAREL.
            if (modulAspeServer.modulAspeSpravce.TELDAREL)
            {
                // Maps the TELDAREL marks on imported objects to their codes the same way as units,
                // then drops the mark columns.
                for (int c = 0; c < ds.Tables["teldarel_spp_v"].Rows.Count; c++)
                {
                    string znacka = ds.Tables["teldarel_spp_v"].Rows[c]["znacka"].ToString();
                    int kod_nova = (int)ds.Tables["teldarel_spp_v"].Rows[c]["kod_nova"];
                    for (int d = 0; d < ds.Tables["r_etapy_var"].Rows.Count; d++)
                    {
                        // Unlike the unit mapping, both marks are trimmed here. For example, "A "
                        // on the object and "A" in the lookup table still match.
                        if (ds.Tables["r_etapy_var"].Rows[d]["vcka"].ToString().Trim() == znacka.Trim())
                            ds.Tables["r_etapy_var"].Rows[d]["k_teldarel_spp_v"] = kod_nova;
                    }
                }
                // Each TELDAREL mark column is dropped right after its mapping. The clone that
                // later collects new objects is taken from ds after this point, so it never has
                // these columns.
                ds.Tables["r_etapy_var"].Columns.Remove("vcka");
                for (int c = 0; c < ds.Tables["teldarel_komponenty"].Rows.Count; c++)
                {
                    string znacka = ds.Tables["teldarel_komponenty"].Rows[c]["znacka"].ToString();
                    int kod_nova = (int)ds.Tables["teldarel_komponenty"].Rows[c]["kod_nova"];
                    for (int d = 0; d < ds.Tables["r_etapy_var"].Rows.Count; d++)
                    {
                        if (ds.Tables["r_etapy_var"].Rows[d]["komponent"].ToString().Trim() == znacka.Trim())
                            ds.Tables["r_etapy_var"].Rows[d]["k_teldarel_komponent"] = kod_nova;
                    }
                }
                ds.Tables["r_etapy_var"].Columns.Remove("komponent");
                for (int c = 0; c < ds.Tables["teldarel_typy_objektu"].Rows.Count; c++)
                {
                    string znacka = ds.Tables["teldarel_typy_objektu"].Rows[c]["znacka"].ToString();
                    int kod_nova = (int)ds.Tables["teldarel_typy_objektu"].Rows[c]["kod_nova"];
                    for (int d = 0; d < ds.Tables["r_etapy_var"].Rows.Count; d++)
                    {
                        if (ds.Tables["r_etapy_var"].Rows[d]["typObjektu"].ToString().Trim() == znacka.Trim())
                            ds.Tables["r_etapy_var"].Rows[d]["k_teldarel_typ_objektu"] = kod_nova;
                    }
                }
                ds.Tables["r_etapy_var"].Columns.Remove("typObjektu");
            }

            // Row 0 of the variant's r_zakazky_var row supplies typ_ceny and k_kv. k_kv is cast
            // directly to int, so it must not be null.
            DataSet ds3_r_zak_var = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_zakazky_var where kod = " + kod_var.ToString());
            typ_ceny = ds3_r_zak_var.Tables[0].Rows[0]["typ_ceny"].ToString();
            kod_kv = (int)ds3_r_zak_var.Tables[0].Rows[0]["k_kv"];

            //načte strom
            ds3_r_zak_var = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_strom where k_vety = " + kod_var.ToString() + " and k_typ_uzlu = 11");
            // Node type 11 is the variant root. Its kod is the root of all descendant queries
            // below.
            int kod_rstrom_var = (int)ds3_r_zak_var.Tables[0].Rows[0]["kod"];

            // The root query result is renamed to "r_strom" so that the three merges below append
            // into one table. AcceptChanges marks the loaded rows as unchanged.
            ds3_r_zak_var.Tables[0].TableName = "r_strom";
            ds3_r_zak_var.AcceptChanges();

            // The same parameter array is reused for the three descendant queries, and only the
            // node type changes: 12 objects, 14 construction parts, 15 items.
            SqlParameter[] prms = AspeSpravce.AspeTabulky.VratStoredParams("usp_VratNaslednikyTypu");
            // prms[0] is the variant root node and prms[1] is the node type to return. The stored
            // procedure is given as returning the root's descendants of that type.
            prms[0].Value = kod_rstrom_var;
            prms[1].Value = 12;
            // dsNaslednikyEtapy is kept after the merge. When new construction parts are created,
            // it is checked to see whether a parent object already has child objects.
            DataSet dsNaslednikyEtapy = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratNaslednikyTypu", prms);
            dsNaslednikyEtapy.Tables[0].TableName = "r_strom";
            // The column is added and filled so that after merging into one "r_strom" table the
            // rows can be filtered by node type.
            dsNaslednikyEtapy.Tables[0].Columns.Add("k_typ_uzlu", typeof(int));
            dsNaslednikyEtapy.AcceptChanges();
            for (int i = 0; i < dsNaslednikyEtapy.Tables[0].Rows.Count; i++)
            {
                dsNaslednikyEtapy.Tables[0].Rows[i]["k_typ_uzlu"] = 12; //Etapy
            }

            // Renaming the tables to "r_strom" makes Merge append into the same table.
            ds3_r_zak_var.Merge(dsNaslednikyEtapy);

            // This is the second query on the same parameter array, now for construction part
            // nodes.
            prms[0].Value = kod_rstrom_var;
            prms[1].Value = 14;
            DataSet ds5 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratNaslednikyTypu", prms);
            ds5.Tables[0].TableName = "r_strom";
            ds5.Tables[0].Columns.Add("k_typ_uzlu", typeof(int));
            ds5.AcceptChanges();
            for (int i = 0; i < ds5.Tables[0].Rows.Count; i++)
            {
                ds5.Tables[0].Rows[i]["k_typ_uzlu"] = 14; //Stavební díly
            }

            ds3_r_zak_var.Merge(ds5);

            // This is the third query, for item nodes. After this merge, r_strom in ds3_r_zak_var
            // holds the root plus all object, part and item nodes, each tagged with k_typ_uzlu.
            prms[0].Value = kod_rstrom_var;
            prms[1].Value = 15;
            DataSet ds6 = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratNaslednikyTypu", prms);
            ds6.Tables[0].TableName = "r_strom";
            ds6.Tables[0].Columns.Add("k_typ_uzlu", typeof(int));
            ds6.AcceptChanges();
            for (int i = 0; i < ds6.Tables[0].Rows.Count; i++)
            {
                ds6.Tables[0].Rows[i]["k_typ_uzlu"] = 15;//Položky
            }

            ds3_r_zak_var.Merge(ds6);

            //vybere do pomocné tabulky data z r_etapy_var aktuální zakázky
            DataRow[] drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select("k_typ_uzlu = 12");
            // A default row is created only to get the table schema, then deleted, leaving an
            // empty table with the database's columns.
            ds6 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
            ds6.Tables[0].TableName = "r_etapy_var";
            ds6.Tables["r_etapy_var"].Rows[0].Delete();
            // A copy is added because a DataTable can belong to only one DataSet. Adding the table
            // from ds6 directly would throw, since ds6 still owns it.
            ds3_r_zak_var.Tables.Add(ds6.Tables["r_etapy_var"].Copy());

            // Each object node's detail row is fetched with its own query, by kod equal to the
            // node's k_vety. Row 0 of the result is imported, so every node must have a matching
            // r_etapy_var row.
            foreach (DataRow r in drStarySeznamEtapyAktual)
            {
                ds6 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_etapy_var where kod = " +
                    r["k_vety"]);
                ds3_r_zak_var.Tables["r_etapy_var"].ImportRow(ds6.Tables[0].Rows[0]);
            }

            // The same load is repeated for construction parts. ds6 is reused as the schema source
            // and then as the per-row result.
            drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select("k_typ_uzlu = 14");
            ds6 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_stav_dily");
            ds6.Tables[0].TableName = "r_stav_dily";
            ds6.Tables["r_stav_dily"].Rows[0].Delete();
            ds3_r_zak_var.Tables.Add(ds6.Tables["r_stav_dily"].Copy());

            foreach (DataRow r in drStarySeznamEtapyAktual)
            {
                ds6 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_stav_dily where kod = " +
                    r["k_vety"]);
                ds3_r_zak_var.Tables["r_stav_dily"].ImportRow(ds6.Tables[0].Rows[0]);
            }

            // The same load is repeated for items. After this, ds3_r_zak_var mirrors the shape of
            // the imported ds: r_strom, r_etapy_var, r_stav_dily and r_polozky.
            drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select("k_typ_uzlu = 15");
            ds6 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
            ds6.Tables[0].TableName = "r_polozky";
            ds6.Tables["r_polozky"].Rows[0].Delete();
            ds3_r_zak_var.Tables.Add(ds6.Tables["r_polozky"].Copy());

            foreach (DataRow r in drStarySeznamEtapyAktual)
            {
                ds6 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_polozky where kod = " +
                    r["k_vety"]);
                ds3_r_zak_var.Tables["r_polozky"].ImportRow(ds6.Tables[0].Rows[0]);
            }

            //doplnění úrovně zanoření a značky předchůdce u objektů
            DataRow[] drStarySeznamEtapyImport;
            // zanoreni is scratch space for the depth being worked out. Its value from one row is
            // not relied on for the next.
            int zanoreni = 1;
            DataRow[] drPredchodcePolozkySO;

            // These two helper columns make an object's identity its path, not just its mark. Two
            // objects with the same mark under different parents then stay distinct.
            ds.Tables["r_etapy_var"].Columns.Add("zanoreni", typeof(System.Int32));
            ds.Tables["r_etapy_var"].Columns.Add("znacka_predch", typeof(System.String));
            // Depth of imported objects reads the depth already stored on the parent row. The
            // parent must therefore come before the child in r_etapy_var, otherwise the read meets
            // DBNull. A top-level object gets depth 1 and the parent mark "nullak", and the
            // existing tree uses the same values so both sides compare equal.
            for (int i = 0; i < ds.Tables["r_etapy_var"].Rows.Count; i++)
            {
                drStarySeznamEtapyImport = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 12", ds.Tables["r_etapy_var"].Rows[i]["kod"]));
                // pr becomes the import node kod of the object's parent. The parent node itself is
                // fetched next, and its type decides whether the object is top-level.
                pr = (int)drStarySeznamEtapyImport[0]["k_predch"];
                drStarySeznamEtapyImport = ds.Tables["r_strom"].Select(string.Format("kod = {0}", pr));
                if ((int)drStarySeznamEtapyImport[0]["k_typ_uzlu"] != 12)
                {
                    zanoreni = 1;
                    ds.Tables["r_etapy_var"].Rows[i]["zanoreni"] = zanoreni;
                    ds.Tables["r_etapy_var"].Rows[i]["znacka_predch"] = "nullak";
                }
                else
                {
                    // For a nested object, the parent node's k_vety is the parent object's kod in
                    // the imported r_etapy_var. The parent's depth and mark are read from that
                    // row.
                    pr = (int)drStarySeznamEtapyImport[0]["k_vety"];
                    drStarySeznamEtapyImport = ds.Tables["r_etapy_var"].Select(string.Format("kod = {0}", pr));
                    zanoreni = (int)drStarySeznamEtapyImport[0]["zanoreni"];
                    ds.Tables["r_etapy_var"].Rows[i]["znacka_predch"] = drStarySeznamEtapyImport[0]["znacka"];
                    ds.Tables["r_etapy_var"].Rows[i]["zanoreni"] = (zanoreni + 1);
                }
            }

            ds3_r_zak_var.Tables["r_etapy_var"].Columns.Add("zanoreni", typeof(System.Int32));
            ds3_r_zak_var.Tables["r_etapy_var"].Columns.Add("znacka_predch", typeof(System.String));
            // Depth of existing objects: the loop walks up through ancestors while they are
            // objects (type 12), and j is the depth once a non-object node is reached. Example: in
            // root → A → B, B's parent A is type 12; at j = 2 A's parent is the root, so B gets
            // depth 2. The walk stops after 98 levels.
            for (int i = 0; i < ds3_r_zak_var.Tables["r_etapy_var"].Rows.Count; i++)
            {
                // The existing side is worked out from the tree alone. Unlike the import side, it
                // does not rely on row order, because it walks up the ancestors.
                pr = (int)ds3_r_zak_var.Tables["r_etapy_var"].Rows[i]["kod"];
                drStarySeznamEtapyImport = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 12", pr));
                drPredchodcePolozkySO = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("kod = {0}", (int)drStarySeznamEtapyImport[0]["k_predch"]));
                if ((int)drPredchodcePolozkySO[0]["k_typ_uzlu"] != 12)
                {
                    zanoreni = 1;
                    ds3_r_zak_var.Tables["r_etapy_var"].Rows[i]["zanoreni"] = zanoreni;
                    ds3_r_zak_var.Tables["r_etapy_var"].Rows[i]["znacka_predch"] = "nullak";
                }
                else
                {
                    // The direct parent object's mark becomes znacka_predch. This is the same
                    // value the import side stores, so paired objects compare equal.
                    drStarySeznamEtapyImport = ds3_r_zak_var.Tables["r_etapy_var"].Select(string.Format("kod = {0}", (int)drPredchodcePolozkySO[0]["k_vety"]));
                    ds3_r_zak_var.Tables["r_etapy_var"].Rows[i]["znacka_predch"] = drStarySeznamEtapyImport[0]["znacka"];

                    for (int j = 2; j < 100; j++)
                    {
                        // Each pass moves one node further up. As long as the ancestor is still an
                        // object, the walk continues with it as the new starting point.
                        drStarySeznamEtapyImport = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("kod = {0}", (int)drPredchodcePolozkySO[0]["k_predch"]));
                        if ((int)drStarySeznamEtapyImport[0]["k_typ_uzlu"] != 12)
                        {
                            pr = (int)drStarySeznamEtapyImport[0]["k_vety"];
                            ds3_r_zak_var.Tables["r_etapy_var"].Rows[i]["zanoreni"] = j;
                            break;
                        }
                        drPredchodcePolozkySO = drStarySeznamEtapyImport;
                    }
                }
                pr = (int)drPredchodcePolozkySO[0]["k_vety"];
            }

            //vlozeni sloupcu s rozsirenymi vlastnostmi kvuli spravnemu parovani SOPS, SD a POL
            ds3_r_zak_var.Tables["r_stav_dily"].Columns.Add("znacka_objektu", typeof(System.String));
            // Construction parts take their owning object's mark, depth and parent mark. This lets
            // a part be paired by its path: the same part mark under a different object is a
            // different part.
            ds3_r_zak_var.Tables["r_stav_dily"].Columns.Add("objekt_zanoreni", typeof(System.Int32));
            ds3_r_zak_var.Tables["r_stav_dily"].Columns.Add("znacka_obj_predch", typeof(System.String));


            // For each existing part, the lookup runs node, then parent node, then the parent's
            // k_vety, then the object row. Row 0 is indexed at each step, so every part must sit
            // directly under an object that is in the loaded r_etapy_var.
            for (int i = 0; i < ds3_r_zak_var.Tables["r_stav_dily"].Rows.Count; i++)
            {
                drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 14", ds3_r_zak_var.Tables["r_stav_dily"].Rows[i]["kod"]));
                pr = (int)drStarySeznamEtapyAktual[0]["k_predch"];
                drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("kod = {0}", pr));
                pr = (int)drStarySeznamEtapyAktual[0]["k_vety"];
                drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_etapy_var"].Select(string.Format("kod = {0}", pr));
                ds3_r_zak_var.Tables["r_stav_dily"].Rows[i]["znacka_objektu"] = drStarySeznamEtapyAktual[0]["znacka"];
                ds3_r_zak_var.Tables["r_stav_dily"].Rows[i]["objekt_zanoreni"] = drStarySeznamEtapyAktual[0]["zanoreni"];
                ds3_r_zak_var.Tables["r_stav_dily"].Rows[i]["znacka_obj_predch"] = drStarySeznamEtapyAktual[0]["znacka_predch"];
            }

            // The import side gets the same three columns by the same walk. The Czech comments
            // inside the loop name each step.
            ds.Tables["r_stav_dily"].Columns.Add("znacka_objektu", typeof(System.String));
            ds.Tables["r_stav_dily"].Columns.Add("objekt_zanoreni", typeof(System.Int32));
            ds.Tables["r_stav_dily"].Columns.Add("znacka_obj_predch", typeof(System.String));

            for (int i = 0; i < ds.Tables["r_stav_dily"].Rows.Count; i++)
            {
                // najde kod etapy v importním stromu
                drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 14", ds.Tables["r_stav_dily"].Rows[i]["kod"]));
                // vezme jeho predchudce
                pr = (int)drStarySeznamEtapyAktual[0]["k_predch"];
                // najde predchudce v importnim stromu
                drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("kod = {0}", pr));
                // najde znacku predchudce
                pr = (int)drStarySeznamEtapyAktual[0]["k_vety"];
                // najde etapu v r_etapy_var
                drStarySeznamEtapyAktual = ds.Tables["r_etapy_var"].Select(string.Format("kod = {0}", pr));
                // propise znacku predchudce do importni tabulky
                ds.Tables["r_stav_dily"].Rows[i]["znacka_objektu"] = drStarySeznamEtapyAktual[0]["znacka"];
                ds.Tables["r_stav_dily"].Rows[i]["objekt_zanoreni"] = drStarySeznamEtapyAktual[0]["zanoreni"];
                ds.Tables["r_stav_dily"].Rows[i]["znacka_obj_predch"] = drStarySeznamEtapyAktual[0]["znacka_predch"];
            }

            // Items take the mark of their construction part and the path of that part's object.
            // This is the key set that item pairing filters on.
            ds3_r_zak_var.Tables["r_polozky"].Columns.Add("znacka_sd", typeof(System.String));
            ds3_r_zak_var.Tables["r_polozky"].Columns.Add("znacka_objektu", typeof(System.String));
            ds3_r_zak_var.Tables["r_polozky"].Columns.Add("objekt_zanoreni", typeof(System.Int32));
            ds3_r_zak_var.Tables["r_polozky"].Columns.Add("znacka_obj_predch", typeof(System.String));
            //pomocny sloupec pro ukladani znacky nadrazene polozky, je treba pro dokonceni sparovani POL 
            ds3_r_zak_var.Tables["r_polozky"].Columns.Add("znacka_pol_predch", typeof(System.String));

            // An item's parent node is either a construction part or another item. The part lookup
            // is tried first, and an empty result means the parent is an item.
            for (int i = 0; i < ds3_r_zak_var.Tables["r_polozky"].Rows.Count; i++)
            {
                drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", ds3_r_zak_var.Tables["r_polozky"].Rows[i]["kod"]));
                pr = (int)drStarySeznamEtapyAktual[0]["k_predch"];
                drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("kod = {0}", pr));
                pr = (int)drStarySeznamEtapyAktual[0]["k_vety"];
                drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_stav_dily"].Select(string.Format("kod = {0}", pr));

                //geht prrent is a SOPS or SD
                if (drStarySeznamEtapyAktual.Length == 0)
                {
                    // If the parent is not a part, it is looked up among the items. When exactly
                    // one item is found, that item becomes the parent item, and its own parent
                    // decides the part path.
                    drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_polozky"].Select(string.Format("kod = {0}", pr));
                    //geht parent is a POL

                    if (drStarySeznamEtapyAktual.Length == 1)
                    {
                        ds3_r_zak_var.Tables["r_polozky"].Rows[i]["znacka_pol_predch"] = drStarySeznamEtapyAktual[0]["znacka"];
                        // The parent item's node is found by k_vety alone, and the first hit is
                        // taken. The grandparent node is then checked. If it is a part, the path
                        // columns are copied from it. Deeper item nesting leaves them DBNull.
                        drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("k_vety = {0}", pr));
                        drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("kod = {0}", drStarySeznamEtapyAktual[0]["k_predch"]));
                        if (drStarySeznamEtapyAktual.Length == 1)
                        {
                            drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_stav_dily"].Select(string.Format("kod = {0}", drStarySeznamEtapyAktual[0]["k_vety"]));
                            if (drStarySeznamEtapyAktual.Length == 1)
                            {
                                ds3_r_zak_var.Tables["r_polozky"].Rows[i]["znacka_sd"] = drStarySeznamEtapyAktual[0]["znacka"];
                                ds3_r_zak_var.Tables["r_polozky"].Rows[i]["znacka_objektu"] = drStarySeznamEtapyAktual[0]["znacka_objektu"];
                                ds3_r_zak_var.Tables["r_polozky"].Rows[i]["objekt_zanoreni"] = drStarySeznamEtapyAktual[0]["objekt_zanoreni"];
                                ds3_r_zak_var.Tables["r_polozky"].Rows[i]["znacka_obj_predch"] = drStarySeznamEtapyAktual[0]["znacka_obj_predch"];
                            }
                        }
                    }
                }
                else
                {
                    ds3_r_zak_var.Tables["r_polozky"].Rows[i]["znacka_sd"] = drStarySeznamEtapyAktual[0]["znacka"];
                    ds3_r_zak_var.Tables["r_polozky"].Rows[i]["znacka_objektu"] = drStarySeznamEtapyAktual[0]["znacka_objektu"];
                    ds3_r_zak_var.Tables["r_polozky"].Rows[i]["objekt_zanoreni"] = drStarySeznamEtapyAktual[0]["objekt_zanoreni"];
                    ds3_r_zak_var.Tables["r_polozky"].Rows[i]["znacka_obj_predch"] = drStarySeznamEtapyAktual[0]["znacka_obj_predch"];
                    // The literal "null" for items directly under a part makes the string
                    // comparison on znacka_pol_predch in the matching filter work for both sides.
                    ds3_r_zak_var.Tables["r_polozky"].Rows[i]["znacka_pol_predch"] = "null";
                }
            }

            ds.Tables["r_polozky"].Columns.Add("znacka_sd", typeof(System.String));
            ds.Tables["r_polozky"].Columns.Add("znacka_objektu", typeof(System.String));
            ds.Tables["r_polozky"].Columns.Add("objekt_zanoreni", typeof(System.Int32));
            ds.Tables["r_polozky"].Columns.Add("znacka_obj_predch", typeof(System.String));
            ds.Tables["r_polozky"].Columns.Add("znacka_pol_predch", typeof(System.String));

            // The import side is filled by the same walk over ds.Tables["r_strom"]. Both sides
            // then hold the same columns with the same fill rules, including the literal "null"
            // for items placed directly under a part.
            for (int i = 0; i < ds.Tables["r_polozky"].Rows.Count; i++)
            {
                drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", ds.Tables["r_polozky"].Rows[i]["kod"]));
                pr = (int)drStarySeznamEtapyAktual[0]["k_predch"];
                drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("kod = {0}", pr));
                pr = (int)drStarySeznamEtapyAktual[0]["k_vety"];
                drStarySeznamEtapyAktual = ds.Tables["r_stav_dily"].Select(string.Format("kod = {0}", pr));

                //geht prrent is a SOPS or SD
                if (drStarySeznamEtapyAktual.Length == 0)
                {
                    drStarySeznamEtapyAktual = ds.Tables["r_polozky"].Select(string.Format("kod = {0}", pr));
                    //geht parent is a POL

                    if (drStarySeznamEtapyAktual.Length == 1)
                    {
                        ds.Tables["r_polozky"].Rows[i]["znacka_pol_predch"] = drStarySeznamEtapyAktual[0]["znacka"];
                        drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0}", pr));
                        drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("kod = {0}", drStarySeznamEtapyAktual[0]["k_predch"]));
                        if (drStarySeznamEtapyAktual.Length == 1)
                        {
                            drStarySeznamEtapyAktual = ds.Tables["r_stav_dily"].Select(string.Format("kod = {0}", drStarySeznamEtapyAktual[0]["k_vety"]));
                            if (drStarySeznamEtapyAktual.Length == 1)
                            {
                                ds.Tables["r_polozky"].Rows[i]["znacka_sd"] = drStarySeznamEtapyAktual[0]["znacka"];
                                ds.Tables["r_polozky"].Rows[i]["znacka_objektu"] = drStarySeznamEtapyAktual[0]["znacka_objektu"];
                                ds.Tables["r_polozky"].Rows[i]["objekt_zanoreni"] = drStarySeznamEtapyAktual[0]["objekt_zanoreni"];
                                ds.Tables["r_polozky"].Rows[i]["znacka_obj_predch"] = drStarySeznamEtapyAktual[0]["znacka_obj_predch"];
                            }
                        }
                    }
                }
                else
                {
                    ds.Tables["r_polozky"].Rows[i]["znacka_sd"] = drStarySeznamEtapyAktual[0]["znacka"];
                    ds.Tables["r_polozky"].Rows[i]["znacka_objektu"] = drStarySeznamEtapyAktual[0]["znacka_objektu"];
                    ds.Tables["r_polozky"].Rows[i]["objekt_zanoreni"] = drStarySeznamEtapyAktual[0]["objekt_zanoreni"];
                    ds.Tables["r_polozky"].Rows[i]["znacka_obj_predch"] = drStarySeznamEtapyAktual[0]["znacka_obj_predch"];
                    ds.Tables["r_polozky"].Rows[i]["znacka_pol_predch"] = "null";
                }
            }


            DataSet dsNovyStrom_r_etapy = new DataSet();
            DataSet dsNovyStrom_r_polozky = new DataSet();
            // Clone copies schema only. dsNovyStrom_r_etapy collects the matched existing rows,
            // and dsNovyStrom_r_polozky collects the rows to be created together with the tree
            // rows that map import kods to real ones.
            dsNovyStrom_r_etapy = ds3_r_zak_var.Clone();
            // Neither clone has rows. dsNovyStrom_r_polozky has the imported schema, including the
            // helper columns added above. dsNovyStrom_r_etapy has the existing-side schema.
            dsNovyStrom_r_polozky = ds.Clone();

            // kod_imp is added on both existing-side r_strom tables. When an existing node is
            // paired, the import node kod is written into kod_imp.
            dsNovyStrom_r_etapy.Tables["r_strom"].Columns.Add("kod_imp", typeof(System.Int32));
            ds3_r_zak_var.Tables["r_strom"].Columns.Add("kod_imp", typeof(System.Int32));
            // The import root (kod -1, type 11) maps to the existing variant root through
            // kod_real.
            drStarySeznamEtapyImport = ds.Tables["r_strom"].Select("kod = -1 and k_typ_uzlu = 11");
            // The import root is the first row in the combined tree. Top-level new objects have
            // k_predch equal to its kod, so their parent resolves to the real variant root through
            // kod_real.
            dsNovyStrom_r_polozky.Tables["r_strom"].ImportRow(drStarySeznamEtapyImport[0]);

            ds3_r_zak_var.Tables["r_strom"].Columns.Add("kod_real", typeof(System.Int32));
            dsNovyStrom_r_etapy.Tables["r_strom"].Columns.Add("kod_real", typeof(System.Int32));
            dsNovyStrom_r_polozky.Tables["r_strom"].Columns.Add("kod_real", typeof(System.Int32));
            dsNovyStrom_r_polozky.Tables["r_strom"].Rows[0]["kod_real"] = kod_rstrom_var;

            for (int i = 0; i < ds.Tables["r_etapy_var"].Rows.Count; i++)
            {
                // Objects match on mark, depth and parent mark. Exactly one hit updates the
                // existing object, several hits abort the whole import, and none creates a new
                // object.
                drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_etapy_var"].Select(string.Format("znacka = '{0}' and zanoreni = {1} and znacka_predch = '{2}'", ds.Tables["r_etapy_var"].Rows[i]["znacka"], ds.Tables["r_etapy_var"].Rows[i]["zanoreni"], ds.Tables["r_etapy_var"].Rows[i]["znacka_predch"]));

                if ((drStarySeznamEtapyAktual != null) && (drStarySeznamEtapyAktual.Length == 1))
                {
                    if (modulAspeServer.modulAspeSpravce.TELDAREL)
                    {
                        // TELDAREL codes from the import overwrite the stored object's codes only
                        // when the import has a value. They are set on the existing row before it
                        // is copied, so the copy carries them to the UPDATE statements later.
                        if (ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_spp_v"] != null && ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_spp_v"] != DBNull.Value)
                        {
                            drStarySeznamEtapyAktual[0]["k_teldarel_spp_v"] = ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_spp_v"];
                        }
                        if (ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_komponent"] != null && ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_komponent"] != DBNull.Value)
                        {
                            drStarySeznamEtapyAktual[0]["k_teldarel_komponent"] = ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_komponent"];
                        }
                        if (ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_typ_objektu"] != null && ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_typ_objektu"] != DBNull.Value)
                        {
                            drStarySeznamEtapyAktual[0]["k_teldarel_typ_objektu"] = ds.Tables["r_etapy_var"].Rows[i]["k_teldarel_typ_objektu"];
                        }
                    }

                    // pr keeps the stored object's kod, so its tree node can be found after the
                    // selection variable is reused for the import node.
                    pr = (int)drStarySeznamEtapyAktual[0]["kod"];
                    dsNovyStrom_r_etapy.Tables["r_etapy_var"].ImportRow(drStarySeznamEtapyAktual[0]);

                    // vybere kod uzlu v importnim stromu
                    drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 12", ds.Tables["r_etapy_var"].Rows[i]["kod"]));
                    // Matched object: the existing tree row is tagged with the import node kod in
                    // kod_imp and copied into dsNovyStrom_r_etapy. Then its kod is overwritten
                    // with the import kod and kod_real gets the real kod, and that row goes into
                    // dsNovyStrom_r_polozky. New children from the import still point at the
                    // import kod in k_predch, and kod_real turns it into the real parent node.
                    int neco = (int)drStarySeznamEtapyAktual[0]["kod"];
                    // vybere data ze stromu aktualni zakazky
                    drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 12", pr));
                    // importuje data ze stromu aktualni zakazky do stromu importu a aktualizuje v něm hodnotu kod_imp
                    drStarySeznamEtapyAktual[0]["kod_imp"] = neco;
                    // ImportRow copies the row, so the copy in dsNovyStrom_r_etapy keeps the real
                    // kod even though the source row is rewritten on the following lines.
                    dsNovyStrom_r_etapy.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                    pr = (int)drStarySeznamEtapyAktual[0]["kod"];
                    drStarySeznamEtapyAktual[0]["kod"] = (int)drStarySeznamEtapyAktual[0]["kod_imp"];
                    drStarySeznamEtapyAktual[0]["kod_real"] = pr;
                    dsNovyStrom_r_polozky.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                }
                else
                {
                    // An ambiguous match throws before anything has been written in this pass.
                    if ((drStarySeznamEtapyAktual != null) && (drStarySeznamEtapyAktual.Length > 1))
                    {
                        log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strChybaParovaniObj") + "\n";

                        throw new Exception(log_server3);
                    }

                    // importuje data ze souboru
                    dsNovyStrom_r_polozky.Tables["r_etapy_var"].ImportRow(ds.Tables["r_etapy_var"].Rows[i]);
                    pr = (int)ds.Tables["r_etapy_var"].Rows[i]["kod"];
                    // vybere kod uzlu v importnim stromu
                    drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 12", pr));
                    // The import node of a new object goes into the combined tree unchanged, with
                    // its import kod and k_predch. Its kod_real stays empty until the object is
                    // actually created.
                    dsNovyStrom_r_polozky.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                }
            }

            // Parts are paired only after all objects. For example, part "001" under top-level
            // object "SO01" looks for znacka "001", znacka_objektu "SO01", objekt_zanoreni 1 and
            // znacka_obj_predch "nullak".
            for (int i = 0; i < ds.Tables["r_stav_dily"].Rows.Count; i++)
            {
                drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_stav_dily"].Select(string.Format("znacka = '{0}' and znacka_objektu = '{1}' and objekt_zanoreni = {2} and znacka_obj_predch = '{3}'", ds.Tables["r_stav_dily"].Rows[i]["znacka"], ds.Tables["r_stav_dily"].Rows[i]["znacka_objektu"], ds.Tables["r_stav_dily"].Rows[i]["objekt_zanoreni"], ds.Tables["r_stav_dily"].Rows[i]["znacka_obj_predch"]));

                if ((drStarySeznamEtapyAktual != null) && (drStarySeznamEtapyAktual.Length == 1))
                {
                    // A paired part is handled the same way as a paired object. The stored row is
                    // collected for update, and its tree node is tagged with the import kod and
                    // given kod_real for any new children.
                    pr = (int)drStarySeznamEtapyAktual[0]["kod"];
                    dsNovyStrom_r_etapy.Tables["r_stav_dily"].ImportRow(drStarySeznamEtapyAktual[0]);

                    // vybere kod uzlu v importnim stromu
                    drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 14", ds.Tables["r_stav_dily"].Rows[i]["kod"]));
                    int neco = (int)drStarySeznamEtapyAktual[0]["kod"];
                    drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 14", pr));
                    drStarySeznamEtapyAktual[0]["kod_imp"] = neco;
                    dsNovyStrom_r_etapy.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                    pr = (int)drStarySeznamEtapyAktual[0]["kod"];
                    drStarySeznamEtapyAktual[0]["kod"] = (int)drStarySeznamEtapyAktual[0]["kod_imp"];
                    drStarySeznamEtapyAktual[0]["kod_real"] = pr;
                    dsNovyStrom_r_polozky.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                }
                else
                {
                    // More than one stored part on the same path stops the import with the part
                    // pairing message, before any database write.
                    if ((drStarySeznamEtapyAktual != null) && (drStarySeznamEtapyAktual.Length > 1))
                    {
                        log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strChybaParovaniStavDil") + "\n";

                        throw new Exception(log_server3);
                    }

                    // An unpaired part is queued for creation together with its import tree node.
                    // kod_real on that node is filled once the part has been created.
                    dsNovyStrom_r_polozky.Tables["r_stav_dily"].ImportRow(ds.Tables["r_stav_dily"].Rows[i]);
                    pr = (int)ds.Tables["r_stav_dily"].Rows[i]["kod"];
                    // vybere kod uzlu v importnim stromu
                    drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 14", pr));
                    dsNovyStrom_r_polozky.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                }
            }

            // Variants are trimmed on both sides so the equality filter is not defeated by
            // padding.
            for (int i = 0; i < ds3_r_zak_var.Tables["r_polozky"].Rows.Count; i++)
            {
                if (ds3_r_zak_var.Tables["r_polozky"].Rows[i]["varianta"] != System.DBNull.Value) ds3_r_zak_var.Tables["r_polozky"].Rows[i]["varianta"] = ds3_r_zak_var.Tables["r_polozky"].Rows[i]["varianta"].ToString().Trim();
            }
            for (int i = 0; i < ds.Tables["r_polozky"].Rows.Count; i++)
            {
                if (ds.Tables["r_polozky"].Rows[i]["varianta"] != System.DBNull.Value) ds.Tables["r_polozky"].Rows[i]["varianta"] = ds.Tables["r_polozky"].Rows[i]["varianta"].ToString().Trim();
                // Items are paired on seven keys: mark, part mark, object mark, object depth,
                // object parent mark, name, and parent item mark. When the import row has a
                // variant, varianta is added as an eighth key. A DBNull variant leaves that key
                // out entirely.
                if (ds.Tables["r_polozky"].Rows[i]["varianta"] == System.DBNull.Value)
                    drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_polozky"].Select(string.Format("znacka = '{0}' and znacka_sd = '{1}' and znacka_objektu = '{2}' and objekt_zanoreni = {3} and znacka_obj_predch = '{4}' and nazev = '{5}' and znacka_pol_predch = '{6}'", ds.Tables["r_polozky"].Rows[i]["znacka"], ds.Tables["r_polozky"].Rows[i]["znacka_sd"], ds.Tables["r_polozky"].Rows[i]["znacka_objektu"], ds.Tables["r_polozky"].Rows[i]["objekt_zanoreni"], ds.Tables["r_polozky"].Rows[i]["znacka_obj_predch"], ds.Tables["r_polozky"].Rows[i]["nazev"], ds.Tables["r_polozky"].Rows[i]["znacka_pol_predch"]));
                else
                    drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_polozky"].Select(string.Format("znacka = '{0}' and znacka_sd = '{1}' and znacka_objektu = '{2}' and objekt_zanoreni = {3} and znacka_obj_predch = '{4}' and varianta = '{5}' and nazev = '{6}' and znacka_pol_predch = '{7}'", ds.Tables["r_polozky"].Rows[i]["znacka"], ds.Tables["r_polozky"].Rows[i]["znacka_sd"], ds.Tables["r_polozky"].Rows[i]["znacka_objektu"], ds.Tables["r_polozky"].Rows[i]["objekt_zanoreni"], ds.Tables["r_polozky"].Rows[i]["znacka_obj_predch"], ds.Tables["r_polozky"].Rows[i]["varianta"], ds.Tables["r_polozky"].Rows[i]["nazev"].ToString().Replace("'", "''"), ds.Tables["r_polozky"].Rows[i]["znacka_pol_predch"]));

                if ((drStarySeznamEtapyAktual != null) && (drStarySeznamEtapyAktual.Length == 1))
                {
                    // A paired item is handled the same way as paired objects and parts. The
                    // stored row goes to dsNovyStrom_r_etapy, and the rewritten tree row goes into
                    // the combined tree.
                    pr = (int)drStarySeznamEtapyAktual[0]["kod"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].ImportRow(drStarySeznamEtapyAktual[0]);

                    // vybere kod uzlu v importnim stromu
                    drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", ds.Tables["r_polozky"].Rows[i]["kod"]));
                    int neco = (int)drStarySeznamEtapyAktual[0]["kod"];
                    drStarySeznamEtapyAktual = ds3_r_zak_var.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", pr));
                    drStarySeznamEtapyAktual[0]["kod_imp"] = neco;
                    dsNovyStrom_r_etapy.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                    pr = (int)drStarySeznamEtapyAktual[0]["kod"];
                    drStarySeznamEtapyAktual[0]["kod"] = (int)drStarySeznamEtapyAktual[0]["kod_imp"];
                    drStarySeznamEtapyAktual[0]["kod_real"] = pr;
                    dsNovyStrom_r_polozky.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                }
                else
                {
                    // More than one stored item on the same path stops the import before the first
                    // transaction is opened.
                    if ((drStarySeznamEtapyAktual != null) && (drStarySeznamEtapyAktual.Length > 1))
                    {
                        log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strChybaParovaniPolStavby") + "\n";

                        throw new Exception(log_server3);
                    }

                    // An unpaired item is queued for creation with its import tree node. Its
                    // parent is resolved only at creation time, through kod_real of that parent's
                    // node.
                    dsNovyStrom_r_polozky.Tables["r_polozky"].ImportRow(ds.Tables["r_polozky"].Rows[i]);
                    pr = (int)ds.Tables["r_polozky"].Rows[i]["kod"];
                    // vybere kod uzlu v importnim stromu
                    drStarySeznamEtapyAktual = ds.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", pr));
                    dsNovyStrom_r_polozky.Tables["r_strom"].ImportRow(drStarySeznamEtapyAktual[0]);
                }
            }

            // Everything written from here on runs inside the transaction. When TELDAREL is on, its
            // updates are committed first and a new transaction is started.
            AspeSpravce.AspeTabulky.ZacniTransakci();
            // Doplníme hodnoty TELDAREL ve spárovaných r_etapy_var.
            if (modulAspeServer.modulAspeSpravce.TELDAREL)
            {
                // The TELDAREL codes of paired objects are written with one UPDATE per non-null
                // code. These rows already carry the imported values, which were copied onto them
                // during pairing.
                for (int i = 0; i < dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows.Count; i++)
                {
                    int kodPrY = System.Convert.ToInt32(dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["kod"]);

                    if (dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_spp_v"] != null && dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_spp_v"] != DBNull.Value)
                    {
                        AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE r_etapy_var SET k_teldarel_spp_v = {0} WHERE kod = {1}", dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_spp_v"], kodPrY), "r_etapy_var");
                    }
                    if (dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_komponent"] != null && dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_komponent"] != DBNull.Value)
                    {
                        AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE r_etapy_var SET k_teldarel_komponent = {0} WHERE kod = {1}", dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_komponent"], kodPrY), "r_etapy_var");
                    }
                    if (dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_typ_objektu"] != null && dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_typ_objektu"] != DBNull.Value)
                    {
                        AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE r_etapy_var SET k_teldarel_typ_objektu = {0} WHERE kod = {1}", dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["k_teldarel_typ_objektu"], kodPrY), "r_etapy_var");
                    }
                }
                // Committing here makes the TELDAREL updates permanent even if a later stage
                // throws. The new transaction covers the steps that follow.
                AspeSpravce.AspeTabulky.PotvrdTransakci();
                AspeSpravce.AspeTabulky.ZacniTransakci();
            }
            // The date step runs only for import type 20. For other types, new objects get their
            // dates normalised when they are created.
            if (typ_excelu == 20)
            {
                DateTime zahajeniEtapy;
                zahajeniEtapy = new DateTime();
                DateTime zahajeniSortedEtapy, dokonceniSortedEtapy;
                // MaxValue and MinValue mean that no date has been found yet. The variant update
                // below is skipped while they are unchanged.
                zahajeniSortedEtapy = DateTime.MaxValue;
                dokonceniSortedEtapy = DateTime.MinValue;
                for (int i = 0; i < dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows.Count; i++)
                {
                    // For new objects a missing start becomes now, and an end before the start is
                    // raised to the start.
                    if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"] != null && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"] != DBNull.Value && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"] != (object)"")
                        zahajeniEtapy = (DateTime)dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"];
                    else
                        dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"] = System.DateTime.Now;
                    // The else branches pair with the nearest if. An end date before the start is
                    // raised to the start: for example, start on the 10th and end on the 5th gives
                    // an end on the 10th. A missing end becomes the later of now and the start.
                    // When a row has no start, zahajeniEtapy keeps the value from the previous
                    // row.
                    if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] != null && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] != DBNull.Value && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] != (object)"")
                        if ((DateTime)dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] < zahajeniEtapy)
                            dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] = zahajeniEtapy;
                        else
                            dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"]; //ponecháme, tak jak je
                    else
                        if (System.DateTime.Now < zahajeniEtapy)
                        dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] = zahajeniEtapy;
                    else
                        dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] = System.DateTime.Now;
                }
                for (int i = 0; i < dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows.Count; i++)
                {
                    // A top-level matched object is widened to the start and end of the first new
                    // second-level object under it. Only that first child row is compared.
                    if ((int)dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["zanoreni"] == 1 && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Select(string.Format("zanoreni = 2 and znacka_predch = '{0}'", dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["znacka"])).Length != 0)//prvni uroven POL SO/PS vs dalsi uroven POL SO/PS
                    {
                        // Only the first new level-2 object under the paired top-level object is
                        // used. The date casts assume that both its dates were filled by the loop
                        // above.
                        DataRow r = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Select(string.Format("zanoreni = 2 and znacka_predch = '{0}'", dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["znacka"]))[0];
                        int j = Convert.ToInt32(dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["kod"]);
                        if ((DateTime)r["zahajeni"] < (DateTime)dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["zahajeni"])
                        {
                            dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["zahajeni"] = r["zahajeni"];
                            // Each widening is written at once with an UPDATE. The date is
                            // formatted as yyyy-MM-dd HH:mm:ss inside the SQL text.
                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE r_etapy_var SET zahajeni = '{0}' WHERE kod = {1}", ((DateTime)r["zahajeni"]).ToString("yyyy-MM-dd HH:mm:ss"), j), "r_etapy_var");
                            // Only dates that actually widened a paired object go into the running
                            // minimum and maximum. The new objects' own dates are added in the
                            // next loop.
                            if ((DateTime)r["zahajeni"] < zahajeniSortedEtapy)
                                zahajeniSortedEtapy = (DateTime)r["zahajeni"];
                        }
                        if ((DateTime)r["dokonceni"] > (DateTime)dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["dokonceni"])
                        {
                            dsNovyStrom_r_etapy.Tables["r_etapy_var"].Rows[i]["dokonceni"] = r["dokonceni"];
                            AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE r_etapy_var SET dokonceni = '{0}' WHERE kod = {1}", ((DateTime)r["dokonceni"]).ToString("yyyy-MM-dd HH:mm:ss"), j), "r_etapy_var");
                            if ((DateTime)r["dokonceni"] > dokonceniSortedEtapy)
                                dokonceniSortedEtapy = (DateTime)r["dokonceni"];
                        }
                    }
                }
                // Every new object's start and end feed the running extremes. The variant is then
                // extended only when the earliest start or latest end lies outside its current
                // range.
                for (int i = 0; i < dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows.Count; i++)
                {
                    if ((DateTime)dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"] < zahajeniSortedEtapy)
                        zahajeniSortedEtapy = (DateTime)dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"];
                    if ((DateTime)dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] > dokonceniSortedEtapy)
                        dokonceniSortedEtapy = (DateTime)dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"];
                }
                // The variant's dates are only ever extended (earlier start, later end), never
                // narrowed.
                if (zahajeniSortedEtapy != DateTime.MaxValue && zahajeniSortedEtapy < (DateTime)((IRstrom)varianta).VratVlastnost("zahajeni"))
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE r_zakazky_var SET zahajeni = '{0}' WHERE kod = {1}", zahajeniSortedEtapy.ToString("yyyy-MM-dd HH:mm:ss"), ((IRstrom)varianta).KodVety), "r_zakazky_var");
                if (dokonceniSortedEtapy != DateTime.MinValue && dokonceniSortedEtapy > (DateTime)((IRstrom)varianta).VratVlastnost("dokonceni"))
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("UPDATE r_zakazky_var SET dokonceni = '{0}' WHERE kod = {1}", dokonceniSortedEtapy.ToString("yyyy-MM-dd HH:mm:ss"), ((IRstrom)varianta).KodVety), "r_zakazky_var");
                // The date changes are committed separately, and a new transaction is started for
                // the item stage.
                AspeSpravce.AspeTabulky.PotvrdTransakci();
                AspeSpravce.AspeTabulky.ZacniTransakci();
            }

            // The price calculator comes from the variant, so price conversions use that variant's
            // settings for both paired and new items.
            IPocitadloOdhadovadloCen pocitadloOdhadovadloCenVar = varianta.VratPocitadloOdhadovadloCen;
            // The cost type with typ_pkv 7 is used for fixed prices. The result is null when none
            // exists.
            string strintKURS_PR = "select top 1 c.kod from c_kv_pkv p " +
            " inner join c_kv_typy c on c.kod = p.k_typ_pkv " +
            " where p.k_kv = " + kod_kv.ToString() + " AND c.typ_pkv = 7";
            // nejnizsiKP_r_topsoupis is passed to the PKV computation and stored as k_typ_pkv on
            // fixed-price items. It can be null when the cost system has no such type.
            object nejnizsiKP_r_topsoupis = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strintKURS_PR);
            // hodnotaPKV is shared by the paired-item loop and the new-item loop. Each type "3"
            // item overwrites it before it is stored.
            decimal hodnotaPKV = 0;
            // For every paired item, the values from its import row are copied onto the stored
            // row's copy. The updated copy is written to the database in the next stage.
            for (int n = 0; n < dsNovyStrom_r_etapy.Tables["r_polozky"].Rows.Count; n++)
            {
                // The imported row for a matched item is found again by its path keys, and by
                // variant when one is set.
                if (dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["varianta"] == System.DBNull.Value)
                    drStarySeznamEtapyAktual = ds.Tables["r_polozky"].Select(string.Format("znacka = '{0}' and znacka_sd = '{1}' and znacka_objektu = '{2}' and objekt_zanoreni = {3} and znacka_obj_predch = '{4}'", dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["znacka"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["znacka_sd"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["znacka_objektu"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["objekt_zanoreni"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["znacka_obj_predch"]));
                else
                    //pridani spojeni pres sloupec varianta navic
                    drStarySeznamEtapyAktual = ds.Tables["r_polozky"].Select(string.Format("znacka = '{0}' and znacka_sd = '{1}' and znacka_objektu = '{2}' and objekt_zanoreni = {3} and znacka_obj_predch = '{4}' and varianta = '{5}'", dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["znacka"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["znacka_sd"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["znacka_objektu"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["objekt_zanoreni"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["znacka_obj_predch"], dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["varianta"]));

                // This second lookup uses fewer keys than the pairing: no name and no parent item
                // mark. If it finds no row or several, the paired item keeps its stored values but
                // is still written back.
                if ((drStarySeznamEtapyAktual != null) && (drStarySeznamEtapyAktual.Length == 1))
                {
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["nazev"] = drStarySeznamEtapyAktual[0]["nazev"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["nazev_jazyk"] = drStarySeznamEtapyAktual[0]["nazev_jazyk"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["varianta"] = drStarySeznamEtapyAktual[0]["varianta"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["pol_dod"] = drStarySeznamEtapyAktual[0]["pol_dod"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["typ_mnozstvi"] = drStarySeznamEtapyAktual[0]["typ_mnozstvi"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["mnozstvi"] = drStarySeznamEtapyAktual[0]["mnozstvi"];
                    // mnozstvi_puv keeps the plain imported quantity, and the addendum sums above
                    // and below are built on it.
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["mnozstvi_puv"] = drStarySeznamEtapyAktual[0]["mnozstvi"];

                    // Addendum quantities are added only when the import has r_polozky_dod rows.
                    // Otherwise the imported quantity set just above stands.
                    if (ds.Tables.Contains("r_polozky_dod") && (ds.Tables["r_polozky_dod"].Rows.Count > 0))
                    {

                        int kod_vety_r_polozky_3 = Convert.ToInt32(dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["kod"]);
                        // The import item kod is found through a chain of lookups. The stored item
                        // kod leads to its node copy in dsNovyStrom_r_etapy, which still holds the
                        // real kod. From there, kod_imp gives the import node, and that node's
                        // k_vety is the import item kod. This kod is then looked up in
                        // r_polozky_dod as kod_polozky.
                        int kod_vety_r_polozky_imp_3 = Convert.ToInt32(dsNovyStrom_r_etapy.Tables["r_strom"].Select(String.Format("k_vety = '{0}'", kod_vety_r_polozky_3.ToString()))[0]["kod_imp"]);
                        int kod_r_polozky_imp = Convert.ToInt32(ds.Tables["r_strom"].Select(String.Format("kod = '{0}' and k_typ_uzlu = 15", kod_vety_r_polozky_imp_3.ToString()))[0]["k_vety"]);
                        DataRow[] drPolozkyUkolyDod = ds.Tables["r_polozky_dod"].Select(String.Format("kod_polozky = '{0}'", kod_r_polozky_imp.ToString()));
                        if (drPolozkyUkolyDod.Length != 0)
                        {
                            decimal mnozstvi_polozky_dod = Convert.ToDecimal(drPolozkyUkolyDod[0]["mnozstvi"]);
                            decimal mnozstvi_polozky_r_polozky = Convert.ToDecimal(dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["mnozstvi_puv"]);
                            decimal mnozstvi_polozky_r_polozky_dod;
                            mnozstvi_polozky_r_polozky_dod = 0;
                            // The addendum quantities already stored for this item are read from
                            // the database and summed. Each row is added. If there are none, the
                            // sum stays 0.
                            DataSet ds1 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select mnozstvi from r_polozky_dod where k_polozka = " + kod_vety_r_polozky_3.ToString());
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow r in ds1.Tables[0].Rows)
                                {
                                    mnozstvi_polozky_r_polozky_dod += Convert.ToDecimal(r["mnozstvi"]);
                                }
                            }

                            // Matched item quantity = imported addendum quantity + imported base
                            // quantity + sum of the item's existing addendum rows. Example: 5 +
                            // 100 + (3 + 2) = 110.
                            decimal sumMnozstviDodatkuAkt = mnozstvi_polozky_dod + mnozstvi_polozky_r_polozky + mnozstvi_polozky_r_polozky_dod;
                            dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["mnozstvi"] = sumMnozstviDodatkuAkt.ToString();
                        }
                        else
                        {
                            // This branch sets mnozstvi to the value it already received a few
                            // statements earlier. So a paired item with no imported addendum row
                            // keeps the plain imported quantity.
                            dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["mnozstvi"] = drStarySeznamEtapyAktual[0]["mnozstvi"];
                        }
                    }
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["vymera"] = drStarySeznamEtapyAktual[0]["vymera"];
                    // Both unit prices pass through Convert.ToDecimal, so the imported row must
                    // carry values for jnc and joc.
                    decimal jednotkovaNC = Convert.ToDecimal(drStarySeznamEtapyAktual[0]["jnc"]);
                    decimal jednotkovaOC = Convert.ToDecimal(drStarySeznamEtapyAktual[0]["joc"]);
                    // Unless the price type is "3", unit prices are recomputed as direct costs
                    // from the imported joc, and joc keeps its original value. With type "3" the
                    // price is fixed and the PKV value is derived from the net price.
                    if (typ_ceny != "3")
                    {
                        decimal ncPrimychCen = jednotkovaOC;
                        // joc is saved first, then passed by ref to the calculator. The
                        // calculator's return value becomes the new jnc, and joc is then restored
                        // from the saved copy. For example, an imported joc of 120 leaves joc at
                        // 120, and jnc becomes whatever the calculator derives from 120.
                        jednotkovaNC = pocitadloOdhadovadloCenVar.VratNCvPrimychCenach(ref jednotkovaOC);
                        jednotkovaOC = ncPrimychCen;
                    }
                    else
                    {
                        decimal ncPrimychCenPovinne;
                        // jnc is passed by ref, so the calculator can adjust it before it is
                        // stored. The out value is not used after this call.
                        hodnotaPKV = pocitadloOdhadovadloCenVar.ZjistiHodnotuPKVNaZakladeNC(nejnizsiKP_r_topsoupis, ref jednotkovaNC,
                           out ncPrimychCenPovinne);

                        // Fixed price is switched on and the cost type is set. For paired items,
                        // the r_kv_hodnoty row written later takes its price from joc_mena, which
                        // is set from hodnotaPKV.
                        dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["fix_cena"] = 1;
                        dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["k_typ_pkv"] = nejnizsiKP_r_topsoupis;
                    }

                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["jnc"] = jednotkovaNC;
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["joc"] = jednotkovaOC;
                    // hodnotaPKV is set only in the type "3" branch. typ_ceny does not change
                    // during the run, so for other types this stays 0.
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["joc_mena"] = hodnotaPKV;
                    // The rate type copied here is replaced in the update stage by the g_param
                    // rate type, before the row is written.
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["typ_sazby"] = drStarySeznamEtapyAktual[0]["typ_sazby"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["jhm1"] = drStarySeznamEtapyAktual[0]["jhm1"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["jhm2"] = drStarySeznamEtapyAktual[0]["jhm2"];
                    dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["k_mj"] = drStarySeznamEtapyAktual[0]["k_mj"];
                    // The provisional quantity is copied only for import type 1, and only when the
                    // import carries one.
                    if (typ_excelu == 1 && drStarySeznamEtapyAktual[0]["mnozstvi_prov"] != DBNull.Value)
                        dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["mnozstvi_prov"] = drStarySeznamEtapyAktual[0]["mnozstvi_prov"];
                    // Only import types 2, 4, 7, 8, 9, 10 and 20 carry a specification. For all
                    // other types, the stored specifikace stays as it was.
                    switch (typ_excelu)
                    {
                        case 2:
                        case 4:
                        case 7:
                        case 20:
                        case 8:
                        case 9:
                        case 10:
                            if (drStarySeznamEtapyAktual[0]["specifikace"] != DBNull.Value)
                            {
                                dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[n]["specifikace"] = drStarySeznamEtapyAktual[0]["specifikace"];
                            }
                            break;
                    }
                }

            }
            //automaticke doplneni partneru a zpracovatele
            DataSet ds_subdod = new DataSet();
            // The cost type row is looked up in c_kv_pkv for the variant's cost system. ds_subdod
            // is then reused as the template for the subcontract and cost-type rows of each item.
            ds_subdod = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from c_kv_pkv where k_kv = " + kod_kv.ToString() + " and k_typ_pkv = any" +
                "(select kod from c_kv_typy where typ_pkv = '7')");
            // Throws when the cost system kod_kv has no cost type with typ_pkv 7.
            int k_typ_pkv_hod = (int)ds_subdod.Tables[0].Rows[0]["k_typ_pkv"];
            DataSet ds4;
            //zakladani novych vet pro SPOL r_polozky_subd
            try
            {
                // ds4 serves as a one-row template. The default row is removed, each matched item
                // is imported as row 0, saved, then deleted and accepted, so the next item again
                // lands at index 0.
                ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
                ds4.Tables[0].Rows[0].Delete();
                // The pairing columns are no longer needed once pairing and quantity lookups are
                // finished, so they are dropped before the rows are written.
                dsNovyStrom_r_etapy.Tables["r_polozky"].Columns.Remove("znacka_sd");
                dsNovyStrom_r_etapy.Tables["r_polozky"].Columns.Remove("znacka_objektu");
                dsNovyStrom_r_etapy.Tables["r_polozky"].Columns.Remove("objekt_zanoreni");
                dsNovyStrom_r_etapy.Tables["r_polozky"].Columns.Remove("znacka_obj_predch");
                dsNovyStrom_r_etapy.Tables["r_polozky"].Columns.Remove("znacka_pol_predch");

                // The heading for updated items is logged only when at least one item was paired.
                if (dsNovyStrom_r_etapy.Tables["r_polozky"].Rows.Count > 0)
                    log_server3 += "\n" + StringResource.LoadStringCLI("strSeznamSparovanychAktualizovanychPol") + "\n\n";
                for (int i = 0; i < dsNovyStrom_r_etapy.Tables["r_polozky"].Rows.Count; i++)
                {
                    // Each paired item becomes the single live row of ds4. AktualizujVety is then
                    // called with ds4 to write it, along with the rate type that was just
                    // replaced.
                    ds4.Tables[0].ImportRow(dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[i]);
                    // Matched items take the rate from g_param, not the variant default used for
                    // new items.
                    ds4.Tables[0].Rows[0]["typ_sazby"] = ds_param_ulohy.Tables[0].Rows[0]["typ_sazby"];
                    excelovy_kod = ds4.Tables[0].Rows[0]["znacka"].ToString().Trim();
                    excelovy_nazev = ds4.Tables[0].Rows[0]["nazev"].ToString().Trim();                        
                    AspeSpravce.AspeTabulky.AktualizujVety(ds4);

                    kod_v_pole = (int)dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[i]["kod"];                    
                    // The item's subcontract rows are rebuilt from scratch, and for price type "3"
                    // so are its calculation and cost-type rows, so repeated imports do not pile
                    // up old rows.
                    AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_polozky_subd where k_polozka = {0}", kod_v_pole), "r_polozky_subd");
                    if (typ_ceny == "3")
                    {
                        AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_polozky_kalk where k_polozka = {0}", kod_v_pole), "r_polozky_kalk");
                        AspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format("delete from r_kv_hodnoty where k_polozka = {0}", kod_v_pole), "r_kv_hodnoty");
                    }

                    // Each paired item gets one fresh subcontract row at 100 percent. It carries
                    // the same quantity as the item and uses jnc as its unit price.
                    ds_subdod = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_subd");
                    ds_subdod.Tables[0].Rows[0]["k_polozka"] = kod_v_pole;
                    ds_subdod.Tables[0].Rows[0]["procento"] = 100;
                    if (ds.Tables.Contains("r_polozky_dod") && (ds.Tables["r_polozky_dod"].Rows.Count > 0))
                    {

                        // The same lookup chain as above finds the imported addendum row. The
                        // subcontract quantity follows the same sum as the item quantity: imported
                        // addendum quantity, plus imported base quantity, plus stored addenda.
                        int kod_vety_r_polozky = Convert.ToInt32(dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[i]["kod"]);
                        int kod_vety_r_polozky_imp = Convert.ToInt32(dsNovyStrom_r_etapy.Tables["r_strom"].Select(String.Format("k_vety = '{0}'", kod_vety_r_polozky.ToString()))[0]["kod_imp"]);
                        int kod_r_polozky_imp = Convert.ToInt32(ds.Tables["r_strom"].Select(String.Format("kod = '{0}' and k_typ_uzlu = 15", kod_vety_r_polozky_imp.ToString()))[0]["k_vety"]);
                        DataRow[] drPolozkyUkolyDod = ds.Tables["r_polozky_dod"].Select(String.Format("kod_polozky = '{0}'", kod_r_polozky_imp.ToString()));

                        if (drPolozkyUkolyDod.Length != 0)
                        {
                            decimal mnozstvi_polozky_dod = Convert.ToDecimal(drPolozkyUkolyDod[0]["mnozstvi"]);
                            decimal mnozstvi_polozky_r_polozky = Convert.ToDecimal(dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[i]["mnozstvi_puv"]);
                            decimal mnozstvi_polozky_r_polozky_dod;
                            mnozstvi_polozky_r_polozky_dod = 0;
                            DataSet ds1 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select mnozstvi from r_polozky_dod where k_polozka = " + kod_vety_r_polozky.ToString());
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow r in ds1.Tables[0].Rows)
                                {
                                    mnozstvi_polozky_r_polozky_dod += Convert.ToDecimal(r["mnozstvi"]);
                                }
                            }

                            decimal sumMnozstviDodatkuAkt = mnozstvi_polozky_dod + mnozstvi_polozky_r_polozky + mnozstvi_polozky_r_polozky_dod;
                            ds_subdod.Tables[0].Rows[0]["mnozstvi"] = sumMnozstviDodatkuAkt.ToString();
                        }
                        else
                        {
                            ds_subdod.Tables[0].Rows[0]["mnozstvi"] = dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[i]["mnozstvi"];
                        }
                    }
                    else
                    {
                        ds_subdod.Tables[0].Rows[0]["mnozstvi"] = dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[i]["mnozstvi"];
                    }
                    // jc is the unit price worked out in the price step, so the subcontract and
                    // the item carry the same price.
                    ds_subdod.Tables[0].Rows[0]["jc"] = dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[i]["jnc"];
                    if (typ_ceny == "3")
                    {
                        ds_subdod.Tables[0].Rows[0]["k_typ_pkv"] = k_typ_pkv_hod;
                    }

                    // kod_rstrom_hlav is reused from here on as a scratch variable for returned
                    // keys.
                    kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_subdod)[0][0];

                    if (typ_ceny == "3")
                    {
                        // For fixed prices, a cost-type value row is created with jc taken from
                        // joc_mena. That is the hodnotaPKV stored on this item during the price
                        // step.
                        ds_subdod = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                        ds_subdod.Tables[0].Rows[0]["k_polozka"] = kod_v_pole;
                        ds_subdod.Tables[0].Rows[0]["k_typ_pkv"] = k_typ_pkv_hod;
                        ds_subdod.Tables[0].Rows[0]["jc"] = dsNovyStrom_r_etapy.Tables["r_polozky"].Rows[i]["joc_mena"];

                        kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_subdod)[0][0];
                    }

                    // Each updated item is logged as its trimmed mark and name on one indented
                    // line.
                    log_server3 += "\t" + ds4.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + ds4.Tables[0].Rows[0]["nazev"].ToString().Trim() + "\n";
                    ds4.Tables[0].Rows[0].Delete();
                    ds4.AcceptChanges();
                }
            }
            catch
            {
                // Any exception in the paired-item stage lands here. The log names the last item
                // whose mark and name were recorded, and the exception is rethrown with the log as
                // its message.
                log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strChybaAktualizacePolozky") + " : " + excelovy_kod + " - " + excelovy_nazev + "\n";

                throw new Exception(log_server3);
            }

            // The helper columns are dropped from the new-row tables before creation.
            // znacka_pol_predch stays on r_polozky, because new items read it to decide their
            // group type.
            dsNovyStrom_r_polozky.Tables["r_etapy_var"].Columns.Remove("zanoreni");
            dsNovyStrom_r_polozky.Tables["r_etapy_var"].Columns.Remove("znacka_predch");

            dsNovyStrom_r_polozky.Tables["r_stav_dily"].Columns.Remove("znacka_objektu");
            dsNovyStrom_r_polozky.Tables["r_stav_dily"].Columns.Remove("objekt_zanoreni");
            dsNovyStrom_r_polozky.Tables["r_stav_dily"].Columns.Remove("znacka_obj_predch");

            dsNovyStrom_r_polozky.Tables["r_polozky"].Columns.Remove("znacka_sd");
            dsNovyStrom_r_polozky.Tables["r_polozky"].Columns.Remove("znacka_objektu");
            dsNovyStrom_r_polozky.Tables["r_polozky"].Columns.Remove("objekt_zanoreni");
            dsNovyStrom_r_polozky.Tables["r_polozky"].Columns.Remove("znacka_obj_predch");

            // For type 20, divnezalozene lists the optional fields that were empty on at least one
            // new object. Each flag makes sure its label is added only once. For example, objects
            // missing both an owner and JKSO produce "budoucí majitel objektu, JKSO".
            string divnezalozene = "";
            bool divkode = false;
            bool divnazev = false;
            bool divcpd = false;

            try
            {
                if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows.Count > 0)
                    log_server3 += "\n" + StringResource.LoadStringCLI("strZalozenyNoveObj") + "\n\n";
                // zahajeniEtapy carries over between rows. A row without a start date compares its
                // end against the previous row's start.
                DateTime zahajeniEtapy;
                zahajeniEtapy = new DateTime();
                for (int i = 0; i < dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows.Count; i++)
                {

                    excelovy_kod = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["znacka"].ToString().Trim();
                    excelovy_nazev = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["nazev"].ToString().Trim();

                    // Each new object starts from a default r_etapy_var row. Only the listed
                    // columns are copied from the import, and the rate type comes from g_param.
                    ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
                    ds4.Tables[0].Rows[0]["znacka"] = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["znacka"];
                    ds4.Tables[0].Rows[0]["nazev"] = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["nazev"];
                    ds4.Tables[0].Rows[0]["def_typ_sazby"] = ds_param_ulohy.Tables[0].Rows[0]["typ_sazby"];
                    // For type 20, the dates were already filled in by the date step, so the
                    // stored values are taken here. For other types, the same start and end rules
                    // are applied while the row is built.
                    if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"] != null && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"] != DBNull.Value && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"] != (object)"")
                    {
                        ds4.Tables[0].Rows[0]["zahajeni"] = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"];
                        zahajeniEtapy = (DateTime)dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["zahajeni"];
                    }
                    else
                        ds4.Tables[0].Rows[0]["zahajeni"] = System.DateTime.Now;
                    if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] != null && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] != DBNull.Value && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] != (object)"")
                        if ((DateTime)dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"] < zahajeniEtapy)
                            ds4.Tables[0].Rows[0]["dokonceni"] = zahajeniEtapy;
                        else
                            ds4.Tables[0].Rows[0]["dokonceni"] = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["dokonceni"];
                    else
                        if (System.DateTime.Now < zahajeniEtapy)
                        ds4.Tables[0].Rows[0]["dokonceni"] = zahajeniEtapy;
                    else
                        ds4.Tables[0].Rows[0]["dokonceni"] = System.DateTime.Now;

                    if (modulAspeServer.modulAspeSpravce.TELDAREL)
                    {
                        //Doplněni SPP, komponent, typy objektu = kody z aktualizace z pripojenych tabulek teldarel_spp_v, teldarel_komponenty, teldarel_typy_objektu
                        ds4.Tables[0].Rows[0]["k_teldarel_spp_v"] = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["k_teldarel_spp_v"];
                        ds4.Tables[0].Rows[0]["k_teldarel_komponent"] = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["k_teldarel_komponent"];
                        ds4.Tables[0].Rows[0]["k_teldarel_typ_objektu"] = dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["k_teldarel_typ_objektu"];
                    }
                    if (typ_excelu == 20)
                    {
                        // Dorešení Majitele objektu
                        if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["majitel"] != null && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["majitel"] != DBNull.Value && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["majitel"] != (object)"")
                        {
                            // The owner is looked up in c_partneri by trimmed mark, with
                            // apostrophes doubled for the SQL text. The first kod found becomes
                            // k_investor. If nothing is found, the default value stays.
                            DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_partneri WHERE LTRIM(RTRIM(znacka)) = '" + dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["majitel"].ToString().Trim().Replace("'", "''") + "'");
                            if (ds1 != null && ds1.Tables.Count != 0 && ds1.Tables[0].Rows.Count != 0)
                            {
                                ds4.Tables[0].Rows[0]["k_investor"] = ds1.Tables[0].Rows[0][0];
                            }
                        }
                        else if (!divkode)
                        {
                            // An empty owner does not stop creation. It only records the missing
                            // field once for the closing log message.
                            divkode = true;
                            if (divnezalozene == "") divnezalozene = "budoucí majitel objektu"; else divnezalozene += ", " + "budoucí majitel objektu";
                        }
                        // Dorešení JKSO
                        if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["jkso"] != null && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["jkso"] != DBNull.Value && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["jkso"] != (object)"")
                        {
                            // JKSO is resolved the same way as the owner, by trimmed mark in
                            // c_jkso. The first kod found becomes k_jkso.
                            DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_jkso WHERE LTRIM(RTRIM(znacka)) = '" + dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["jkso"].ToString().Trim().Replace("'", "''") + "'");
                            if (ds1 != null && ds1.Tables.Count != 0 && ds1.Tables[0].Rows.Count != 0)
                            {
                                ds4.Tables[0].Rows[0]["k_jkso"] = ds1.Tables[0].Rows[0][0];
                            }
                        }
                        else if (!divnazev)
                        {
                            divnazev = true;
                            if (divnezalozene == "") divnezalozene = "JKSO"; else divnezalozene += ", " + "JKSO";
                        }
                    }

                    // The new object's key is needed right away for the classifications and the
                    // tree node below.
                    kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4)[0][0];

                    // The classification rows need the new object's key, so they are written after
                    // the object insert.
                    if (typ_excelu == 20)
                    {

                        //zatřídění jako čpd
                        if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["cpd"] != null && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["cpd"] != DBNull.Value && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["cpd"] != (object)"")
                        {
                            // The query looks for a classification type with the mark 'ČPD' whose
                            // root category has a child category with the imported mark. It
                            // returns the type kod and the child category kod.
                            DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT ctz.kod as kod_typ_zatrideni, ck2.kod " +
                                                     "FROM c_typy_zatrideni ctz " +
                                                     "INNER JOIN c_kategorie ck ON ck.kod = ctz.k_kategorie AND ck.k_predch is null " +
                                                     "INNER JOIN c_kategorie ck2 ON ck.kod = ck2.k_predch AND LTRIM(RTRIM(ck2.znacka)) = '" + dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["cpd"].ToString().Trim().Replace("'", "''") + "' " +
                                                     "WHERE LTRIM(RTRIM(ctz.znacka)) = 'ČPD'");
                            if (ds1 != null && ds1.Tables.Count != 0 && ds1.Tables[0].Rows.Count != 0)
                            {
                                // A c_zatrideni row links the new object (k_veta1) to the category
                                // (k_veta2) under the classification type found above.
                                ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_zatrideni");
                                ds4.Tables[0].Rows[0]["k_typ_zatrideni"] = ds1.Tables[0].Rows[0][0];
                                ds4.Tables[0].Rows[0]["k_veta1"] = kod_rstrom_hlav;
                                ds4.Tables[0].Rows[0]["k_veta2"] = ds1.Tables[0].Rows[0][1];
                                AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4);
                            }
                        }
                        else if (!divcpd)
                        {
                            divcpd = true;
                            if (divnezalozene == "") divnezalozene = "ČPD"; else divnezalozene += ", " + "ČPD";
                        }

                        //zatřídění jako Majitel objektu
                        if (dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["majitel"] != null && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["majitel"] != DBNull.Value && dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["majitel"] != (object)"")
                        {
                            // The owner is also recorded as a classification, under the type with
                            // the mark 'MajitelObj' for r_etapy_var. Nothing is written unless
                            // both the partner and that type are found.
                            DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_partneri WHERE LTRIM(RTRIM(znacka)) = '" + dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["majitel"].ToString().Trim().Replace("'", "''") + "'");
                            if (ds1 != null && ds1.Tables.Count != 0 && ds1.Tables[0].Rows.Count != 0)
                            {
                                DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod as kod_typ_zatrideni FROM c_typy_zatrideni WHERE znacka = 'MajitelObj' and tabulka1 = 'r_etapy_var'");
                                if (ds2 != null && ds2.Tables.Count != 0 && ds2.Tables[0].Rows.Count != 0)
                                {
                                    ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_zatrideni");
                                    ds4.Tables[0].Rows[0]["k_typ_zatrideni"] = ds2.Tables[0].Rows[0][0];
                                    ds4.Tables[0].Rows[0]["k_veta1"] = kod_rstrom_hlav;
                                    ds4.Tables[0].Rows[0]["k_veta2"] = ds1.Tables[0].Rows[0][0];
                                    AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4);
                                }
                            }
                        }
                    }

                    DataRow[] SO;
                    // The new object's import node is found in the combined tree by its import
                    // kod. Its parent node then supplies the real parent key.
                    SO = dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 12", dsNovyStrom_r_polozky.Tables["r_etapy_var"].Rows[i]["kod"].ToString()));
                    // Resolves the parent through kod_real. This works only if the parent object
                    // is already matched or was created earlier in this loop, which makes the row
                    // order of r_etapy_var (parents first) a precondition.
                    int kod_rstrom_predch = (int)dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("kod = {0}", SO[0]["k_predch"].ToString()))[0]["kod_real"];
                    ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                    // The node key is taken from NovyKod_RStrom and set explicitly. That same
                    // value is recorded in kod_real, so children link to it.
                    int new_kod_rstrom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
                    ds4.Tables[0].Rows[0]["kod"] = new_kod_rstrom;
                    ds4.Tables[0].Rows[0]["k_predch"] = kod_rstrom_predch;
                    ds4.Tables[0].Rows[0]["k_typ_uzlu"] = 12;
                    ds4.Tables[0].Rows[0]["k_vety"] = kod_rstrom_hlav;

                    kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4)[0][0];
                    // Records the real node kod so that child objects, parts and addenda created
                    // later resolve this object as their parent.
                    SO[0]["kod_real"] = new_kod_rstrom;

                    // Each object created is logged as an indented line with its mark and name.
                    log_server3 = log_server3 + "\t" + excelovy_kod + " - " + excelovy_nazev + "\n";
                }
            }
            catch
            {
                // A failure while creating an object, a classification or a tree node is logged
                // with the last object's mark and name, then rethrown.
                log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strChybaZakladaniObj") + " : " + excelovy_kod + " - " + excelovy_nazev + "\n";

                throw new Exception(log_server3);
            }

            try
            {
                //zakladani novych vet pro r_stav_dily
                ArrayList sosm = new ArrayList();
                if (dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows.Count > 0)
                    log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strZalozenyNoveStavDily") + "\n\n";
                for (int i = 0; i < dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows.Count; i++)
                {
                    DataRow[] SO;
                    SO = dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 14", dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["kod"].ToString()));
                    // The part's parent object node is resolved through kod_real. The parent was
                    // either paired or created in the object stage.
                    int kod_rstrom_predch = (int)dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("kod = {0}", SO[0]["k_predch"].ToString()))[0]["kod_real"];
                    // objekt, který má podřízené objekty, nemůže obsahovat stavební díly
                    if (dsNaslednikyEtapy.Tables[0].Select("k_predch = " + kod_rstrom_predch).Length != 0)
                    {
                        // sosm records the parent nodes already reported. Several parts under the
                        // same rejected object then produce only one message.
                        if (!sosm.Contains(kod_rstrom_predch))
                        {
                            // The object's mark and name for the message are read from the
                            // paired-object tables, because kod_rstrom_predch is a real node kod.
                            // A DBNull mark or name is shown as empty text.
                            pocetChybObj = pocetChybObj + StringResource.LoadStringCLI("strImportExcelPoruseniStrukturyObjekt") + (dsNovyStrom_r_etapy.Tables["r_etapy_var"].Select("kod = " + dsNovyStrom_r_etapy.Tables["r_strom"].Select("kod = " + kod_rstrom_predch)[0]["k_vety"])[0]["znacka"] != DBNull.Value ? dsNovyStrom_r_etapy.Tables["r_etapy_var"].Select("kod = " + dsNovyStrom_r_etapy.Tables["r_strom"].Select("kod = " + kod_rstrom_predch)[0]["k_vety"])[0]["znacka"].ToString().Trim() : "") + "]-[" + (dsNovyStrom_r_etapy.Tables["r_etapy_var"].Select("kod = " + dsNovyStrom_r_etapy.Tables["r_strom"].Select("kod = " + kod_rstrom_predch)[0]["k_vety"])[0]["nazev"] != DBNull.Value ? dsNovyStrom_r_etapy.Tables["r_etapy_var"].Select("kod = " + dsNovyStrom_r_etapy.Tables["r_strom"].Select("kod = " + kod_rstrom_predch)[0]["k_vety"])[0]["nazev"].ToString().Trim() : "") + "]\n";
                            sosm.Add(kod_rstrom_predch);
                        }
                        // The new items directly under the skipped part are removed from the
                        // creation list, together with the new items one level below them. This
                        // means no item is created without a real parent node.
                        foreach (DataRow a in dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = 15", SO[0]["kod"].ToString())))
                        { //vymazou se vsechny polozky, ktere se nemuseli parovat, protoze sd_sops neexistuje a vytvori se nova
                            foreach (DataRow f in dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("k_predch = {0} and k_typ_uzlu = 15", a["kod"].ToString())))
                            { //vymazou se vsechny polozky, ktere se nemuseli parovat, protoze sd_sops neexistuje a vytvori se nova
                                dsNovyStrom_r_polozky.Tables["r_polozky"].Rows.Remove(dsNovyStrom_r_polozky.Tables["r_polozky"].Select("kod = " + (int)f["k_vety"])[0]);
                            }
                            dsNovyStrom_r_polozky.Tables["r_polozky"].Rows.Remove(dsNovyStrom_r_polozky.Tables["r_polozky"].Select("kod = " + (int)a["k_vety"])[0]);
                        }
                        // The skipped part is not created, and its node gets no kod_real.
                        continue;
                    }

                    ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_stav_dily");
                    ds4.Tables[0].Rows[0]["znacka"] = dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["znacka"];
                    excelovy_kod = dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["znacka"].ToString().Trim();
                    if (dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["nazev"] != DBNull.Value)
                    {
                        ds4.Tables[0].Rows[0]["nazev"] = dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["nazev"];
                        excelovy_nazev = dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["nazev"].ToString().Trim();
                    }
                    if (dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["k_stav_dil"] != DBNull.Value)
                        ds4.Tables[0].Rows[0]["k_stav_dil"] = dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["k_stav_dil"];

                    // When the import leaves k_typ_sr empty, row 0 of kod_typu_sr supplies the
                    // default rate type for the part.
                    if (dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["k_typ_sr"] != DBNull.Value)
                        ds4.Tables[0].Rows[0]["k_typ_sr"] = dsNovyStrom_r_polozky.Tables["r_stav_dily"].Rows[i]["k_typ_sr"];
                    else
                        ds4.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["kod_typu_sr"].Rows[0][0];

                    kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4)[0][0];

                    ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                    int new_kod_rstrom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
                    ds4.Tables[0].Rows[0]["kod"] = new_kod_rstrom;
                    ds4.Tables[0].Rows[0]["k_predch"] = kod_rstrom_predch;
                    ds4.Tables[0].Rows[0]["k_typ_uzlu"] = 14;
                    ds4.Tables[0].Rows[0]["k_vety"] = kod_rstrom_hlav;

                    kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4)[0][0];
                    // Recording the real node key lets new items under this part resolve their
                    // parent.
                    SO[0]["kod_real"] = new_kod_rstrom;

                    log_server3 = log_server3 + "\t" + excelovy_kod + " - " + excelovy_nazev + "\n";
                }
            }
            catch (System.Exception)
            {
                // Any failure in part creation, including the rejection bookkeeping, is logged
                // with the last part's mark and name, then rethrown.
                log_server3 = log_server3 + StringResource.LoadStringCLI("strChybaZakladaniStavDilu") + ": " + excelovy_kod + " - " + excelovy_nazev + "\n";
                throw new Exception(log_server3);
            }

            log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strImportujDodatky") + "\n\n";
            // kod_real maps each imported addendum to the key it gets when saved.
            if (!ds.Tables["r_dodatky"].Columns.Contains("kod_real")) ds.Tables["r_dodatky"].Columns.Add("kod_real");

            // Each imported addendum is created from a default row with its import kod set
            // explicitly. Its tree node is attached under the node that the addendum's k_predch
            // points to.
            for (int i = 0; i < ds.Tables["r_dodatky"].Rows.Count; i++)
            {
                DataSet ds_rdod = new DataSet();

                ds_rdod = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");

                DataRow r = ds.Tables["r_dodatky"].Rows[i];

                // dsNovyStrom_r_polozky is accepted on each pass. This turns the kod_real edits
                // into accepted values and does not touch the database.
                dsNovyStrom_r_polozky.AcceptChanges();
                ds_rdod.Tables[0].Rows[0]["kod"] = r["kod"];
                ds_rdod.Tables[0].Rows[0]["znacka"] = r["znacka"];
                ds_rdod.Tables[0].Rows[0]["nazev"] = r["nazev"];
                ds_rdod.Tables[0].Rows[0]["dat_vyprac"] = r["dat_vyprac"];

                kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_rdod)[0][0];
                // kod_real on r_dodatky is added without a type, so it holds the key as an object.
                // Readers convert it with Convert.ToInt32.
                r["kod_real"] = kod_rstrom_hlav;

                // k_predch starts at -1 and is replaced by the real key of the addendum's parent
                // node.
                int k_predch = -1;

                // The addendum's parent node is looked up in the combined tree, where kod is the
                // import kod and kod_real the real one.
                DataRow[] dodatk = dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("kod = '{0}'", ds.Tables["r_dodatky"].Rows[i]["k_predch"].ToString()));
                if (dodatk != null) k_predch = Convert.ToInt32(dodatk[0]["kod_real"]);

                ds_subdod = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                int new_kod_rstrom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
                ds_subdod.Tables[0].Rows[0]["kod"] = new_kod_rstrom;
                ds_subdod.Tables[0].Rows[0]["k_predch"] = k_predch;
                ds_subdod.Tables[0].Rows[0]["k_typ_uzlu"] = 17; //Dodatky
                ds_subdod.Tables[0].Rows[0]["k_vety"] = kod_rstrom_hlav;

                // The addendum node type is 17, and its k_vety is the addendum key returned by the
                // insert above.
                kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_subdod)[0][0];

                // The addendum log line uses popis, not nazev, next to the mark.
                log_server3 = log_server3 + "\t" + ds.Tables["r_dodatky"].Rows[i]["znacka"].ToString().Trim() + " - " + ds.Tables["r_dodatky"].Rows[i]["popis"].ToString().Trim() + "\n";
            }
            // The new kod_real values on r_dodatky are accepted. They are read later when items
            // and addendum items are linked.
            ds.AcceptChanges();

            try
            {
                int new_kod_rstrom;
                if (dsNovyStrom_r_polozky.Tables["r_polozky"].Rows.Count > 0)
                    log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strZalozenyNovePolozky") + "\n\n";
                // Every item still in the creation list is created. Items that were removed
                // because their part was skipped do not appear here.
                for (int b = 0; b < dsNovyStrom_r_polozky.Tables["r_polozky"].Rows.Count; b++)
                {

                    excelovy_kod = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["znacka"].ToString().Trim();
                    excelovy_nazev = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["nazev"].ToString().Trim();

                    ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky");
                    ds4.Tables[0].Rows[0]["znacka"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["znacka"];
                    ds4.Tables[0].Rows[0]["nazev"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["nazev"];
                    ds4.Tables[0].Rows[0]["varianta"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["varianta"];
                    // por_cislo carries the number filled in at the start for type 20, or the
                    // spreadsheet value for other types.
                    ds4.Tables[0].Rows[0]["por_cislo"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["por_cislo"];
                    ds4.Tables[0].Rows[0]["typ_ciselniku"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["typ_ciselniku"];
                    ds4.Tables[0].Rows[0]["k_mj"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["k_mj"];
                    ds4.Tables[0].Rows[0]["mnozstvi"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["mnozstvi"];
                    // mnozstvi_puv keeps the plain imported quantity. mnozstvi may be raised by
                    // the addendum sum just below.
                    ds4.Tables[0].Rows[0]["mnozstvi_puv"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["mnozstvi"];
                    ds4.Tables[0].Rows[0]["k_varianta"] = kod_var;

                    // kodPr starts as the import item kod, which is used to find addendum rows. It
                    // is replaced by the new item's key after the insert.
                    int kodPr = System.Convert.ToInt32(dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["kod"]);
                    DataRow[] drPolozkyDodatku = null;
                    decimal sumMnozstviDodatku;
                    sumMnozstviDodatku = 0;
                    bool existujeMnozstviDodatku = false;
                    if (ds.Tables.Contains("r_polozky_dod") && (ds.Tables["r_polozky_dod"].Rows.Count > 0))
                    {

                        // Addendum rows are matched on kod_polozky as text. Only the first
                        // matching row feeds the quantity sum.
                        drPolozkyDodatku = ds.Tables["r_polozky_dod"].Select(string.Format("kod_polozky = '{0}'", kodPr.ToString()));

                        if (drPolozkyDodatku.Length != 0)
                        {
                            existujeMnozstviDodatku = true;
                            decimal mnozstvi_polozky_dod = Convert.ToDecimal(drPolozkyDodatku[0]["mnozstvi"]);
                            decimal mnozstvi_polozky_r_polozky = Convert.ToDecimal(ds4.Tables[0].Rows[0]["mnozstvi_puv"]);
                            // New item quantity = addendum quantity + base quantity. Example: 100
                            // + 5 = 105. Existing addendum rows are not added here because the
                            // item is new.
                            sumMnozstviDodatku = mnozstvi_polozky_dod + mnozstvi_polozky_r_polozky;
                            ds4.Tables[0].Rows[0]["mnozstvi"] = sumMnozstviDodatku.ToString();

                        }
                        else
                        {
                            ds4.Tables[0].Rows[0]["mnozstvi"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["mnozstvi"];
                        }
                    }
                    else
                    {
                        ds4.Tables[0].Rows[0]["mnozstvi"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["mnozstvi"];
                    }
                    // Addendum items (pol_dod = 1) need a matching row in r_polozky_dod:
                    // drPolozkyDodatku is set only when that table has rows, and index 0 is read
                    // here.
                    if (System.Convert.ToInt32(dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["pol_dod"]) == 1)
                    {
                        int kod_dod = System.Convert.ToInt32(drPolozkyDodatku[0]["kod_last_dodatky"]);
                        // The real addendum key comes from kod_real on r_dodatky. That column was
                        // filled in the addendum loop, which runs before this loop.
                        int kdr = System.Convert.ToInt32(ds.Tables["r_dodatky"].Select("kod = '" + kod_dod.ToString() + "'")[0]["kod_real"]);
                        ds4.Tables[0].Rows[0]["k_dodatek"] = kdr.ToString();
                    }
                    ds4.Tables[0].Rows[0]["pol_dod"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["pol_dod"];
                    ds4.Tables[0].Rows[0]["vymera"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["vymera"];
                    // Prices go through the same two branches as for paired items. The difference
                    // is that joc_mena for a new item comes from its import row, not from
                    // hodnotaPKV.
                    decimal jednotkovaNC = Convert.ToDecimal(dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["jnc"]);
                    decimal jednotkovaOC = Convert.ToDecimal(dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["joc"]);
                    if (typ_ceny != "3")
                    {
                        decimal ncPrimychCen = jednotkovaOC;
                        jednotkovaNC = pocitadloOdhadovadloCenVar.VratNCvPrimychCenach(ref jednotkovaOC);
                        jednotkovaOC = ncPrimychCen;
                    }
                    else
                    {
                        decimal ncPrimychCenPovinne;
                        hodnotaPKV = pocitadloOdhadovadloCenVar.ZjistiHodnotuPKVNaZakladeNC(nejnizsiKP_r_topsoupis, ref jednotkovaNC,
                           out ncPrimychCenPovinne);

                        ds4.Tables[0].Rows[0]["fix_cena"] = 1;
                        ds4.Tables[0].Rows[0]["k_typ_pkv"] = nejnizsiKP_r_topsoupis;
                    }
                    ds4.Tables[0].Rows[0]["jnc"] = jednotkovaNC;
                    ds4.Tables[0].Rows[0]["joc"] = jednotkovaOC;
                    ds4.Tables[0].Rows[0]["joc_mena"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["joc_mena"];
                    ds4.Tables[0].Rows[0]["jhm1"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["jhm1"];
                    ds4.Tables[0].Rows[0]["jhm2"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["jhm2"];
                    // The dz value is copied, and k_pol_dz is cleared for every new item.
                    ds4.Tables[0].Rows[0]["dz"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["dz"];
                    ds4.Tables[0].Rows[0]["k_pol_dz"] = DBNull.Value;
                    switch (typ_excelu)
                    {
                        case 2:
                        case 4:
                        case 7:
                        case 20:
                        case 8:
                        case 9:
                        case 10:
                            if (dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["specifikace"] != DBNull.Value)
                            {
                                ds4.Tables[0].Rows[0]["specifikace"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["specifikace"];
                            }
                            break;
                    }
                    // Sets the group type only when groups are enabled and the item has a parent
                    // item flagged as nadrizena.
                    if (skupina_polozek && dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["znacka_pol_predch"] != DBNull.Value)
                        if (Convert.ToInt32(dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["nadrizena"]) != 0)
                            ds4.Tables[0].Rows[0]["typ_skupina"] = typ_skupina_pr_def;
                    // For fixed prices, k_typ_pkv is set again, this time to the cost type found
                    // through c_kv_pkv. This replaces the value set in the price branch.
                    if (typ_ceny == "3")
                    {
                        ds4.Tables[0].Rows[0]["k_typ_pkv"] = k_typ_pkv_hod;
                    }

                    if (dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["nazev_jazyk"] != DBNull.Value)
                        ds4.Tables[0].Rows[0]["nazev_jazyk"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["nazev_jazyk"];

                    if (dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["popis"] != DBNull.Value)
                        ds4.Tables[0].Rows[0]["popis"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["popis"];

                    if (dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["popis_jazyk"] != DBNull.Value)
                        ds4.Tables[0].Rows[0]["popis_jazyk"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["popis_jazyk"];

                    // New items take the rate type worked out at the start: the variant default
                    // when it came back as a byte, otherwise g_param.
                    ds4.Tables[0].Rows[0]["typ_sazby"] = typ_sazby;
                    // Import types 3, 4 and 5 may mark items as DOD or MON with their own rate
                    // type. All others inherit the rate type from their construction part.
                    if (typ_excelu == 3 || typ_excelu == 4 || typ_excelu == 5)
                    {
                        if (dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["typ_pkv"].ToString().Trim() == "DOD")
                        {
                            ds4.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["temp"].Rows[0]["kod_DOD"];
                        }
                        else if (dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["typ_pkv"].ToString().Trim() == "MON")
                        {
                            ds4.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["temp"].Rows[0]["kod_MON"];
                        }
                        else
                        {
                            // kod_stav_dilu is the import kod of the item's part. The part's rate
                            // type is read from the imported r_stav_dily, with kod_typu_sr as the
                            // fallback.
                            DataRow[] drStarySeznamEtapyImportAktual = ds.Tables["r_stav_dily"].Select(string.Format("kod = {0}", dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["kod_stav_dilu"]));
                            if (drStarySeznamEtapyImportAktual[0]["k_typ_sr"] != DBNull.Value)
                                ds4.Tables[0].Rows[0]["k_typ_sr"] = drStarySeznamEtapyImportAktual[0]["k_typ_sr"];
                            else
                                ds4.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["kod_typu_sr"].Rows[0][0];
                        }
                    }
                    else
                    {
                        DataRow[] drStarySeznamEtapyImportAktual = ds.Tables["r_stav_dily"].Select(string.Format("kod = {0}", dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["kod_stav_dilu"]));

                        if (drStarySeznamEtapyImportAktual[0]["k_typ_sr"] != DBNull.Value)
                            ds4.Tables[0].Rows[0]["k_typ_sr"] = drStarySeznamEtapyImportAktual[0]["k_typ_sr"];
                        else
                            ds4.Tables[0].Rows[0]["k_typ_sr"] = ds.Tables["kod_typu_sr"].Rows[0][0];
                    }

                    kodPr = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4)[0][0];

                    DataRow[] SO;
                    SO = dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15", dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["kod"].ToString()));
                    // The item's parent node is either a part node or an item node, resolved
                    // through kod_real. That is why parts are created first, and why a parent item
                    // must come before its child items in the table.
                    int kod_rstrom_predch = (int)dsNovyStrom_r_polozky.Tables["r_strom"].Select(string.Format("kod = {0}", SO[0]["k_predch"].ToString()))[0]["kod_real"];
                    ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                    new_kod_rstrom = AspeSpravce.AspeTabulky.NovyKod_RStrom();
                    ds4.Tables[0].Rows[0]["kod"] = new_kod_rstrom;
                    ds4.Tables[0].Rows[0]["k_predch"] = kod_rstrom_predch;
                    ds4.Tables[0].Rows[0]["k_typ_uzlu"] = 15;
                    ds4.Tables[0].Rows[0]["k_vety"] = kodPr;
                    // varOk is set to 1 on every item node created here.
                    ds4.Tables[0].Rows[0]["varOk"] = 1;

                    kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4)[0][0];

                    log_server3 = log_server3 + "\t" + excelovy_kod + " - " + excelovy_nazev + "\n";
                    // Recording the real node key lets child items later in the table, and
                    // addendum items, resolve this item.
                    SO[0]["kod_real"] = new_kod_rstrom;

                    //akce r_polozky_subd
                    ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_subd");
                    ds4.Tables[0].Rows[0]["k_polozka"] = kodPr;
                    ds4.Tables[0].Rows[0]["procento"] = 100;
                    if (existujeMnozstviDodatku)
                    {
                        ds4.Tables[0].Rows[0]["mnozstvi"] = sumMnozstviDodatku.ToString();
                    }
                    else
                    {
                        ds4.Tables[0].Rows[0]["mnozstvi"] = dsNovyStrom_r_polozky.Tables["r_polozky"].Rows[b]["mnozstvi"];
                    }
                    // The subcontract row gets the unit price computed for this item, at 100
                    // percent of its quantity, including any addendum sum.
                    ds4.Tables[0].Rows[0]["jc"] = jednotkovaNC;
                    if (typ_ceny == "3")
                    {
                        ds4.Tables[0].Rows[0]["k_typ_pkv"] = nejnizsiKP_r_topsoupis;
                    }

                    kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4)[0][0];

                    // For fixed prices, a cost-type value row stores the hodnotaPKV computed for
                    // this item.
                    if (typ_ceny == "3")
                    {
                        ds4 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                        ds4.Tables[0].Rows[0]["k_polozka"] = kodPr;
                        ds4.Tables[0].Rows[0]["k_typ_pkv"] = nejnizsiKP_r_topsoupis;
                        ds4.Tables[0].Rows[0]["jc"] = hodnotaPKV;

                        kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds4)[0][0];
                    }
                }
            }
            catch
            {
                // A failure in item creation is logged with the last item's mark and name, then
                // rethrown.
                log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strChybaZakladaniPolozky") + " : " + excelovy_kod + " - " + excelovy_nazev + "\n";

                throw new Exception(log_server3);
            }

            log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strImportujPOlozkyDodatku") + "\n\n";
            // r_polozky_dod is read here without the Contains check used earlier, so ds must
            // always carry that table.
            for (int i = 0; i < ds.Tables["r_polozky_dod"].Rows.Count; i++)
            {
                DataRow r = ds.Tables["r_polozky_dod"].Rows[i];
                // These AcceptChanges calls only change row states in the local DataSets. Nothing
                // is written to the database by them.
                ds_subdod.AcceptChanges();
                ds4.AcceptChanges();
                ds3_r_zak_var.AcceptChanges();
                dsNovyStrom_r_etapy.AcceptChanges();

                int kodPolozkyDod = System.Convert.ToInt32(r["kod_polozky"]);
                int kod_dod;
                int kode;
                kode = -1;
                int kodvety;
                kodvety = -1;
                // The addendum item belongs either to a newly created item, found through kod_real
                // of its tree node, or to a matched one. In the matched case the import node kod
                // was copied onto the existing tree row, and that row's k_vety is the existing
                // item.
                DataRow[] kodpol = dsNovyStrom_r_polozky.Tables["r_strom"].Select("k_vety = '" + kodPolozkyDod.ToString() + "' and k_typ_uzlu = 15");

                if (kodpol.Length != 0)
                {
                    kode = System.Convert.ToInt32(kodpol[0]["kod_real"]);
                    // For a new item, kod_real is the real node key. The item key is read back
                    // from the database by that node, inside the open transaction.
                    kodvety = System.Convert.ToInt32(AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_vety from r_strom where kod = '" + kode.ToString() + "' and k_typ_uzlu = 15").Tables[0].Rows[0]["k_vety"]);
                }
                else
                {
                    // In the paired case, the import node kod leads to the combined-tree row whose
                    // kod was overwritten with that import kod. That row's k_vety is the stored
                    // item.
                    int kodper = System.Convert.ToInt32(ds.Tables["r_strom"].Select("k_vety = '" + kodPolozkyDod.ToString() + "' and k_typ_uzlu = 15")[0]["kod"]);
                    kodvety = System.Convert.ToInt32(dsNovyStrom_r_polozky.Tables["r_strom"].Select("kod = '" + kodper.ToString() + "' and k_typ_uzlu = 15")[0]["k_vety"]);
                }

                kod_dod = System.Convert.ToInt32(r["kod_last_dodatky"]);
                // Addenda must already be saved, since their real keys come from kod_real filled
                // in the addendum loop above.
                int kdrod = System.Convert.ToInt32(ds.Tables["r_dodatky"].Select("kod = '" + kod_dod.ToString() + "'")[0]["kod_real"]);

                DataSet ds_polozky_dod = new DataSet();

                ds_polozky_dod = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");
                // The addendum item keeps its import kod. It is linked to the real addendum and to
                // the real item key.
                ds_polozky_dod.Tables[0].Rows[0]["kod"] = r["kod"];
                ds_polozky_dod.Tables[0].Rows[0]["mnozstvi"] = r["mnozstvi"];
                ds_polozky_dod.Tables[0].Rows[0]["mnozstvi_prov"] = r["mnozstvi_prov"];
                ds_polozky_dod.Tables[0].Rows[0]["k_dodatek"] = kdrod;
                ds_polozky_dod.Tables[0].Rows[0]["k_polozka"] = kodvety;

                kod_rstrom_hlav = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_polozky_dod)[0][0];
                log_server3 = log_server3 + "\t" + ds.Tables["r_polozky_dod"].Rows[i]["polozka"].ToString().Trim() + " - " + ds.Tables["r_polozky_dod"].Rows[i]["mnozstvi"].ToString().Trim() + "\n";
            }
            ds.AcceptChanges();

            // The log lists the type 20 fields that were empty on at least one new object.
            if (divnezalozene != "")
            {
                log_server3 = log_server3 + "\n" + StringResource.LoadStringCLI("strImportujChybaSmernice20") + divnezalozene + "\n\n";
            }

            // Renumbers items in the lowest-level objects, except for type 20 projects whose
            // numbering was already set per part above.
            if ((bool)ds.Tables["temp"].Rows[0]["poradova_cisla"])
            {
                // Renumbering is skipped only for type 20 projects whose typ_udrpc is 0. Those
                // were numbered per construction part before matching.
                if (typ_excelu != 20 || typ_udrpc == null || typ_udrpc == System.DBNull.Value || (byte)typ_udrpc != 0)
                {
                    // The procedure returns the objects at the lowest level under the variant
                    // root. Items are renumbered within each such object.
                    prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_Vrat_r_etapy_nejnizsi_urovne");
                    prms[0].Value = kod_rstrom_var;
                    ds4 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_Vrat_r_etapy_nejnizsi_urovne", prms);
                    if (ds4 != null && ds4.Tables.Count != 0)
                    {
                        foreach (DataRow r in ds4.Tables[0].Rows)
                        {
                            // A fresh parameter array is fetched for each object. The values 1 and
                            // 0 are passed as given.
                            prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizacePoradiPolozek");
                            prms[0].Value = (int)r["kod"];
                            prms[1].Value = 1;
                            prms[2].Value = 0;
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AktualizacePoradiPolozek", prms);
                        }
                    }
                }
            }
            // The structure messages for rejected objects are appended only if any were gathered.
            if (pocetChybObj != "")
                log_server3 = log_server3 + pocetChybObj;

            // The last transaction is committed. It covers items, addenda, addendum items and
            // renumbering, plus everything written since the previous commit.
            AspeSpravce.AspeTabulky.PotvrdTransakci();
            // Setting these to null drops only the local references. The caller's DataSet passed
            // as ds is not affected.
            dsNovyStrom_r_polozky = null;
            dsNovyStrom_r_etapy = null;
            ds3_r_zak_var = null;
            ds = null;
            // The return value is the variant key taken from the input.
            return kod_var;
        }
    }
}
