/*
 * Pairs an imported budget file with an existing variant when only delivery groups are to be
 * imported, by enriching the file's DataSet in place. Tree rows from the file are matched to the
 * stored tree by node type and seq, and the matched stored codes are copied onto the file's rows
 * and their deliveries. Each delivery is then checked against the stored delivery for the same
 * amendment and item. Its groups are repointed to that stored delivery only when quantity, unit
 * and joc agree; otherwise the whole amendment is rejected and logged. Helper columns are added
 * first, dropped after SmazZaznamy has run on each table, and pending changes are then accepted.
 */
using SevenZip;
using AspeServer.Interface;
using AspeShared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Windows.Forms;

#pragma warning disable CS0162

namespace AspeServer.Jadro
{
    public partial class ImportRozpoctuV8_v2
    {
        /// <summary>
        /// Doplní do datasetu informace pro parovani stavajicich skupin dodavek a skupin položek v importovanem souboru.
        /// </summary>
        private void DatasetPouzeProSkupinyDod(DataSet dsXML)
        {
            importCteni.logWriter.WriteLine("Import skupiny do stávající stavby");
            // doplnime do datasetu priznaky, sloupce pro import
            dsXML.Tables["r_strom"].Columns.Add("kod_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("k_predch_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("k_vety_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("nezparovatelne_prvky", typeof(bool));
            dsXML.Tables["r_strom"].Columns.Add("importit", typeof(int));
            // Keying r_strom on kod lets Rows.Find walk ancestors by k_predch further down. Every
            // kod must be unique and non-null, or this assignment throws.
            dsXML.Tables["r_strom"].PrimaryKey = new DataColumn[] { dsXML.Tables["r_strom"].Columns["kod"] };

            // These relations let GetChildRows find an item's rows in the child tables. Added this
            // way, they also create a unique constraint on r_polozky.kod and foreign keys on the
            // child tables, so every child k_polozka must already exist in r_polozky or Add
            // throws.
            dsXML.Relations.Add("Rel_r_polozky__r_polozky_dod",
                                dsXML.Tables["r_polozky"].Columns["kod"],
                                dsXML.Tables["r_polozky_dod"].Columns["k_polozka"]);

            dsXML.Relations.Add("Rel_r_polozky__r_polozky_subd",
                                dsXML.Tables["r_polozky"].Columns["kod"],
                                dsXML.Tables["r_polozky_subd"].Columns["k_polozka"]);

            dsXML.Relations.Add("Rel_r_polozky__r_kv_hodnoty",
                                dsXML.Tables["r_polozky"].Columns["kod"],
                                dsXML.Tables["r_kv_hodnoty"].Columns["k_polozka"]);

            dsXML.Relations.Add("Rel_r_polozky__r_polozky_kalk",
                                dsXML.Tables["r_polozky"].Columns["kod"],
                                dsXML.Tables["r_polozky_kalk"].Columns["k_polozka"]);

            dsXML.Tables["r_polozky"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_polozky_subd"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_kv_hodnoty"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_polozky_kalk"].Columns.Add("importit", typeof(int));

            // k_polozka_old will hold the stored item code that a delivery's item was matched to.
            // It stays DBNull when no match was found, and it is removed again before SmazZaznamy
            // runs.
            dsXML.Tables["r_polozky_dod"].Columns.Add("k_polozka_old", typeof(int));
            dsXML.Tables["r_polozky_dod"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_stav_dily"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_etapy_var"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_dodatky"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_zakazky_var"].Columns.Add("importit", typeof(int));

            // Holds keys of log messages already written, so each amendment, item and reason
            // combination is logged only once.
            ArrayList jeToDodatek = new ArrayList();

            //najdeme stávající strukturu stromu
            SqlParameter[] param = AspeTabulky.VratStoredParams("usp_VratSlozeniExistujiciVariantyIA8");
            // The stored tree of the variant being imported into is read by its root code.
            param[0].Value = _var.KodRStrom;
            DataSet naskenovanyStavajiciStrom = AspeTabulky.ProvedProceduruVracejiciData("usp_VratSlozeniExistujiciVariantyIA8", param);
            // A composite key lets each file node be looked up by node type plus seq. Duplicate
            // pairs in the procedure result would make this assignment throw.
            naskenovanyStavajiciStrom.Tables[0].PrimaryKey = new DataColumn[] { naskenovanyStavajiciStrom.Tables[0].Columns["K_typ_uzlu"], naskenovanyStavajiciStrom.Tables[0].Columns["seq"] };

            // The file's first tree row stands for the root and is tied to the stored root. Later
            // rows whose parent is -1 copy row 0's kod_old, so row 0 must be visited first, which
            // the loop's row order gives.
            dsXML.Tables["r_strom"].Rows[0]["kod_old"] = _var.KodRStrom;
            dsXML.Tables["r_strom"].Rows[0]["k_predch_old"] = 0;

            foreach (DataRow row in dsXML.Tables["r_strom"].Rows)
            {
                // Example: a file node with k_typ_uzlu 15 whose seq equals a stored node's seq
                // gets that node's kod, k_predch and k_vety as its *_old values. Without a match,
                // the *_old values keep what was set before, which is DBNull for most rows.
                DataRow rr = naskenovanyStavajiciStrom.Tables[0].Rows.Find(new object[] { row["k_typ_uzlu"], row["seq"] });
                // Top-level nodes (k_predch -1) are hung under the stored root; a match just below
                // overrides this with the stored parent.
                if (object.Equals(row["k_predch"], -1))
                {
                    row["k_predch_novy"] = row["k_predch_old"] = dsXML.Tables["r_strom"].Rows[0]["kod_old"];
                }

                // Find returns null when nothing matches, so this is the match test.
                if (rr is DataRow)
                {
                    row["k_predch_novy"] = row["k_predch_old"] = rr["k_predch"];
                    row["kod_old"] = rr["kod"];
                    row["k_vety_old"] = rr["k_vety"];
                }
            }


            // Delivery items that belong to no amendment are dropped when their tree node found no
            // stored counterpart.
            DataRow[] selRowsPol = dsXML.Tables["r_polozky"].Select("pol_dod = 1 and k_dodatek is null");
            if (selRowsPol.Length > 0)
            {
                foreach (DataRow row in selRowsPol)
                {
                    // The tree refers to an item through k_vety = kod_novy. Only item nodes left
                    // unmatched (k_vety_old null) qualify.
                    DataRow[] tt = dsXML.Tables["r_strom"].Select(string.Format("k_vety = {0} and k_typ_uzlu = 15 and k_vety_old is null", row["kod_novy"]));
                    string err_skupiny = String.Empty;
                    if (tt.Length > 0)
                    {
                        string err = string.Empty;
                        foreach (DataRow rt in tt)
                        {
                            // The seq is made printable by replacing ® with a dot and × with "][";
                            // when several nodes are removed, only the last one's path is kept.
                            err = rt["seq"].ToString().Replace('®', '.').Replace('×'.ToString(), "][");
                            dsXML.Tables["r_strom"].Rows.Remove(rt);
                        }

                        // Every delivery of the dropped item is removed. The item's path is added
                        // to NeimportovanePOlozky once, and only when the item had at least one
                        // delivery.
                        tt = dsXML.Tables["r_polozky_dod"].Select(String.Format("k_polozka = {0}", row["kod_novy"]));
                        int pozice = 0;
                        foreach (DataRow rt in tt)
                        {
                            dsXML.Tables["r_polozky_dod"].Rows.Remove(rt);
                            if (pozice == 0)
                            {
                                // pouze jednou
                                NeimportovanePOlozky.Add(err);
                            }
                            pozice = pozice + 1;
                        }
                    }
                }
            }

            SmazNezparovatelnouVetev(dsXML);
            foreach (DataRow row in dsXML.Tables["r_polozky"].Rows)
            {
                // Each item is tied to its first type-15 tree node; items with no such node are
                // skipped.
                DataRow[] rr = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["kod"].ToString());
                if (rr.Length > 0)
                {
                    DataRow parent = rr[0];
                    // Delivery items that belong to an amendment are taken over whole: their node
                    // and item marks are cleared to DBNull, missing stored ancestors are marked,
                    // and their child rows go to OznacChild.
                    if (row["k_dodatek"] != DBNull.Value && object.Equals(row["pol_dod"], true))
                    {
                        // prepisu stavajici existujici vec z ciselniku do nove varianty
                        parent["importit"] = DBNull.Value;
                        row["importit"] = DBNull.Value;

                        // najdu nejblizsi stavajici uroven (all except polozky) 
                        for (DataRow rowUp = dsXML.Tables["r_strom"].Rows.Find(parent["k_predch"]); // rodič
                            rowUp is DataRow;
                            rowUp = dsXML.Tables["r_strom"].Rows.Find(rowUp["k_predch"]))
                        {
                            // Ancestors with no stored counterpart get importit 1; matched
                            // ancestors are left as they are.
                            if (rowUp["kod_old"] == DBNull.Value)
                            {
                                rowUp["importit"] = 1;
                            }
                            // Example: a chain node, parent, root stops at the root with k_predch
                            // 0. A k_predch of -1 finds no row, so the loop ends there too.
                            // k_predch must hold an int for this cast.
                            if ((int)rowUp["k_predch"] == 0) // kdybych našel něco, co si ukazuje na unikátní stuktury a data v tabulce neměl
                                break;
                        }
                        // OznacChild receives the item's rows from the three child tables, one
                        // table per call.
                        OznacChild(row.GetChildRows("Rel_r_polozky__r_polozky_subd"));
                        OznacChild(row.GetChildRows("Rel_r_polozky__r_kv_hodnoty"));
                        OznacChild(row.GetChildRows("Rel_r_polozky__r_polozky_kalk"));

                        // The deliveries point at the stored item that the node was matched to.
                        // This value is DBNull when the node found no match, yet the rows are
                        // still marked.
                        foreach (DataRow relRow in row.GetChildRows("Rel_r_polozky__r_polozky_dod"))
                        {
                            relRow["k_polozka_old"] = parent["k_vety_old"];
                            relRow["importit"] = 1;
                        }
                    }
                    else
                    {
                        // Other items keep their own data. Only their deliveries are tied to the
                        // stored item, and only when the node was matched.
                        DataRow[] dodavkyArr = row.GetChildRows("Rel_r_polozky__r_polozky_dod");
                        if (dodavkyArr.Length > 0)
                        {
                            foreach (DataRow dod in dodavkyArr)
                            {
                                // Deliveries of unmatched nodes keep k_polozka_old as DBNull,
                                // which later sends them to the %POL branch.
                                if (parent["k_vety_old"] != DBNull.Value)
                                {
                                    dod["k_polozka_old"] = parent["k_vety_old"];
                                    dod["importit"] = 1;
                                }
                            }
                        }
                    }
                }
            }
            // The relations are no longer needed once the marks are set. Dropping them, and then
            // the first constraint of r_polozky_dod, comes before that table is removed from the
            // dataset.
            dsXML.Relations.Clear();
            
            dsXML.Tables["r_polozky_dod"].Constraints.RemoveAt(0);

            // The table is replaced by a Copy holding the same rows and columns. From here on,
            // dsXML.Tables["r_polozky_dod"] returns the copy, and the original is emptied.
            DataTable newTableR_POlozky_dod = dsXML.Tables["r_polozky_dod"].Copy();
            dsXML.Tables["r_polozky_dod"].Clear();
            dsXML.Tables.Remove("r_polozky_dod");
            dsXML.Tables.Add(newTableR_POlozky_dod);

            // Group rows get their own mark and an amendment column, which the pairing step fills
            // with the file's amendment code.
            dsXML.Tables["r_polozky_dod_skupiny_dod"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_polozky_dod_skupiny_dod"].Columns.Add("k_dodatek", typeof(int));
            dsXML.Tables["r_dodatky_popis_skupin"].Columns.Add("importit", typeof(int));
            // Collects the tree kod values of amendments whose groups must not be imported; it is
            // rebuilt on each call.
            NeimportovanyDodatek = new ArrayList();
            // Maps an amendment's tree kod to its printable path. Entries are removed whenever the
            // amendment is rejected, so what remains at the end are amendments never rejected.
            Hashtable hsDodatkyMj = new Hashtable();

            foreach (DataRow pol_dod in dsXML.Tables["r_polozky_dod"].Rows)  //prochazime všechny dodávky
            {
                //najdu všechny skupiny dod ze souboru co maji vazu na danou dodavku             
                DataRow[] rDodSkupiny = dsXML.Tables["r_polozky_dod_skupiny_dod"].Select("k_polozka_dod = " + pol_dod["kod"]);
                // For each delivery, the code looks up its group rows, its item row and the
                // amendment's type-17 tree node; rDodatek[0] is the amendment node used from here
                // on.
                DataRow[] rPolozky = dsXML.Tables["r_polozky"].Select("kod = " + pol_dod["k_polozka"]);
                DataRow[] rDodatek = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety = " + pol_dod["k_dodatek"]);


                // On an amendment's first appearance, its path is stored. Its description rows are
                // moved from the file's amendment code to the stored one (k_vety_old) and marked.
                if (!NeimportovanyDodatek.Contains(rDodatek[0]["kod"]) && !hsDodatkyMj.Contains(rDodatek[0]["kod"]))
                {
                    string err = string.Empty;
                    err = rDodatek[0]["seq"].ToString();
                    err = err.Replace('®', '.');
                    err = err.Replace('×'.ToString(), "]/[");
                    hsDodatkyMj.Add(rDodatek[0]["kod"], err);
                    foreach (DataRow rw in dsXML.Tables["r_dodatky_popis_skupin"].Select("k_dodatek =" + rDodatek[0]["k_vety"].ToString()))
                    {
                        rw["k_dodatek"] = rDodatek[0]["k_vety_old"];
                        rw["importit"] = 1;
                    }
                }

                // An amendment whose tree node found no stored counterpart is rejected once, with
                // one log line per path keyed by %DODATKY%.
                if (!(rDodatek[0]["kod_old"] is int) && !NeimportovanyDodatek.Contains(rDodatek[0]["kod"]))
                {
                    NeimportovanyDodatek.Add(rDodatek[0]["kod"]);
                    if (hsDodatkyMj.ContainsKey(rDodatek[0]["kod"]))
                    {
                        hsDodatkyMj.Remove(rDodatek[0]["kod"]);
                    }

                    string err = string.Empty;
                    err = rDodatek[0]["seq"].ToString();
                    err = err.Replace('®', '.');
                    err = err.Replace('×'.ToString(), "]/[");
                    if (!jeToDodatek.Contains(err + "%DODATKY%"))
                    {
                        jeToDodatek.Add(err + "%DODATKY%");
                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strImportVArH7"));

                    }
                }
                else if (rDodatek.Length > 0 && rDodatek[0]["k_vety_old"] is int && pol_dod["k_polozka_old"] is int)
                {
                    // varianta nove dodavky se muze parovat

                    DataSet ds_pol_dod = AspeTabulky.VratDataTabulky("r_polozky_dod", new string[] { "kod", "mnozstvi" }, "k_dodatek=" + rDodatek[0]["k_vety_old"] + " and k_polozka=" + pol_dod["k_polozka_old"]);
                    // Amendment and item are both matched, so the stored delivery for the old
                    // amendment and old item is read with its quantity, and the stored item is
                    // read with its joc and unit.
                    DataSet ds_pol = AspeTabulky.VratDataTabulky("r_polozky", new string[] { "joc", "k_mj" }, "kod=" + pol_dod["k_polozka_old"]);
                    // Each group is paired only on equal quantity, unit (k_mj) and joc, compared
                    // in that order. DBNull values count as 0, so an empty quantity matches a
                    // stored 0.
                    if (ds_pol_dod.Tables[0].Rows.Count > 0)
                    {
                        // na stavajici variante existuje dodavka s danym skladem
                        foreach (DataRow rDodSkupina in rDodSkupiny)
                        {
                            // parovani musi byt na shodu mnozstvi, k_mj, joc
                            if ((((pol_dod["mnozstvi"] is decimal) ? (decimal)pol_dod["mnozstvi"] : 0) == ((ds_pol_dod.Tables[0].Rows[0]["mnozstvi"] is decimal) ? (decimal)ds_pol_dod.Tables[0].Rows[0]["mnozstvi"] : 0)))
                            {
                                // Example: quantities 12.5 and 12.5 pass, k_mj 3 and 3 pass, then
                                // joc 100 against 110 fails, and the branch below rejects the
                                // amendment with a %JOC line.
                                if ((((rPolozky[0]["k_mj"] is int) ? (int)rPolozky[0]["k_mj"] : 0) == ((ds_pol.Tables[0].Rows[0]["k_mj"] is int) ? (int)ds_pol.Tables[0].Rows[0]["k_mj"] : 0)))
                                {
                                    if ((((rPolozky[0]["joc"] is decimal) ? (decimal)rPolozky[0]["joc"] : 0) == ((ds_pol.Tables[0].Rows[0]["joc"] is decimal) ? (decimal)ds_pol.Tables[0].Rows[0]["joc"] : 0)))
                                    {
                                        // The group now points at the stored delivery's kod and
                                        // carries the file's amendment code. It is marked only
                                        // while the amendment is not rejected, because an earlier
                                        // delivery may already have rejected it.
                                        rDodSkupina["k_polozka_dod"] = ds_pol_dod.Tables[0].Rows[0]["kod"];
                                        rDodSkupina["k_dodatek"] = pol_dod["k_dodatek"];
                                        if (!NeimportovanyDodatek.Contains(rDodatek[0]["kod"]))
                                            rDodSkupina["importit"] = 1;
                                    }
                                    else
                                    {

                                        // This clears the mark on the amendment's group rows,
                                        // including those already marked by an earlier
                                        // match.
                                        ZrusImportVazebDodatku(dsXML, "r_polozky_dod_skupiny_dod", pol_dod["k_dodatek"]);

                                        // Removing the amendment from hsDodatkyMj keeps it out of
                                        // the final strImportVarH15 loop.
                                        if (!NeimportovanyDodatek.Contains(rDodatek[0]["kod"]))
                                        {
                                            if (hsDodatkyMj.ContainsKey(rDodatek[0]["kod"]))
                                            {
                                                hsDodatkyMj.Remove(rDodatek[0]["kod"]);
                                            }
                                        }
                                        NeimportovanyDodatek.Add(rDodatek[0]["kod"]);


                                        string err = string.Empty;
                                        err = rDodatek[0]["seq"].ToString();
                                        err = err.Replace('®', '.');
                                        err = err.Replace('×'.ToString(), "]/[");

                                        // The item's path comes from its type-15 tree node. The
                                        // message key joins the amendment path, the item path and
                                        // a reason suffix, so a repeated mismatch is logged once.
                                        string err2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + pol_dod["k_polozka"])[0]["seq"].ToString().Trim();
                                        err2 = err2.Replace('®', '.');
                                        err2 = err2.Replace('×'.ToString(), "]/[");

                                        if (!jeToDodatek.Contains(err + err2 + "%JOC"))
                                        {
                                            jeToDodatek.Add(err + err2 + "%JOC");
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + err2 + "]");
                                        }
                                    }
                                }
                                else
                                {

                                    // On a unit mismatch, the groups are unmarked, the amendment
                                    // is rejected and a %MJ line is logged; a joc difference is
                                    // logged as well.
                                    ZrusImportVazebDodatku(dsXML, "r_polozky_dod_skupiny_dod", pol_dod["k_dodatek"]);

                                    if (!NeimportovanyDodatek.Contains(rDodatek[0]["kod"]))
                                    {
                                        if (hsDodatkyMj.ContainsKey(rDodatek[0]["kod"]))
                                        {
                                            hsDodatkyMj.Remove(rDodatek[0]["kod"]);
                                        }
                                        NeimportovanyDodatek.Add(rDodatek[0]["kod"]);
                                    }



                                    string err = string.Empty;
                                    err = rDodatek[0]["seq"].ToString();
                                    err = err.Replace('®', '.');
                                    err = err.Replace('×'.ToString(), "]/[");


                                    string err2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + pol_dod["k_polozka"])[0]["seq"].ToString().Trim();
                                    err2 = err2.Replace('®', '.');
                                    err2 = err2.Replace('×'.ToString(), "]/[");

                                    if (!jeToDodatek.Contains(err + err2 + "%MJ"))
                                    {
                                        jeToDodatek.Add(err + err2 + "%MJ");
                                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strIMprtoVarH11") + " [" + err2 + "]");

                                    }

                                    if ((((rPolozky[0]["joc"] is decimal) ? (decimal)rPolozky[0]["joc"] : 0) != ((ds_pol.Tables[0].Rows[0]["joc"] is decimal) ? (decimal)ds_pol.Tables[0].Rows[0]["joc"] : 0)))
                                    {
                                        err = string.Empty;
                                        err = rDodatek[0]["seq"].ToString();
                                        err = err.Replace('®', '.');
                                        err = err.Replace('×'.ToString(), "]/[");


                                        err2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + pol_dod["k_polozka"])[0]["seq"].ToString().Trim();
                                        err2 = err2.Replace('®', '.');
                                        err2 = err2.Replace('×'.ToString(), "]/[");
                                        if (!jeToDodatek.Contains(err + err2 + "%JOC"))
                                        {
                                            jeToDodatek.Add(err + err2 + "%JOC");
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + err2 + "]");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // On a quantity mismatch, the amendment is rejected the same way,
                                // logging %MN and also %JOC and %MJ where those differ too.
                                ZrusImportVazebDodatku(dsXML, "r_polozky_dod_skupiny_dod", pol_dod["k_dodatek"]);

                                if (!NeimportovanyDodatek.Contains(rDodatek[0]["kod"]))
                                {
                                    if (hsDodatkyMj.ContainsKey(rDodatek[0]["kod"]))
                                    {
                                        hsDodatkyMj.Remove(rDodatek[0]["kod"]);
                                    }
                                    NeimportovanyDodatek.Add(rDodatek[0]["kod"]);
                                }


                                string err = string.Empty;
                                err = rDodatek[0]["seq"].ToString();
                                err = err.Replace('®', '.');
                                err = err.Replace('×'.ToString(), "]/[");


                                string err2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + pol_dod["k_polozka"])[0]["seq"].ToString().Trim();
                                err2 = err2.Replace('®', '.');
                                err2 = err2.Replace('×'.ToString(), "]/[");
                                if (!jeToDodatek.Contains(err + err2 + "%MN"))
                                {
                                    jeToDodatek.Add(err + err2 + "%MN");
                                    importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strImportVarH12") + " [" + err2 + "]");
                                }

                                if ((((rPolozky[0]["joc"] is decimal) ? (decimal)rPolozky[0]["joc"] : 0) != ((ds_pol.Tables[0].Rows[0]["joc"] is decimal) ? (decimal)ds_pol.Tables[0].Rows[0]["joc"] : 0)))
                                {
                                    err = string.Empty;
                                    err = rDodatek[0]["seq"].ToString();
                                    err = err.Replace('®', '.');
                                    err = err.Replace('×'.ToString(), "]/[");


                                    err2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + pol_dod["k_polozka"])[0]["seq"].ToString().Trim();
                                    err2 = err2.Replace('®', '.');
                                    err2 = err2.Replace('×'.ToString(), "]/[");
                                    if (!jeToDodatek.Contains(err + err2 + "%JOC"))
                                    {
                                        jeToDodatek.Add(err + err2 + "%JOC");
                                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + err2 + "]");
                                    }
                                }

                                if ((((rPolozky[0]["k_mj"] is int) ? (int)rPolozky[0]["k_mj"] : 0) != ((ds_pol.Tables[0].Rows[0]["k_mj"] is int) ? (int)ds_pol.Tables[0].Rows[0]["k_mj"] : 0)))
                                {

                                    err = string.Empty;
                                    err = rDodatek[0]["seq"].ToString();
                                    err = err.Replace('®', '.');
                                    err = err.Replace('×'.ToString(), "]/[");


                                    err2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + pol_dod["k_polozka"])[0]["seq"].ToString().Trim();
                                    err2 = err2.Replace('®', '.');
                                    err2 = err2.Replace('×'.ToString(), "]/[");
                                    if (!jeToDodatek.Contains(err + err2 + "%MJ"))
                                    {
                                        jeToDodatek.Add(err + err2 + "%MJ");
                                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strIMprtoVarH11") + " [" + err2 + "]");
                                    }
                                }
                            }
                        }
                    }
                    else if (((pol_dod["k_polozka_old"] is int) ? (int)pol_dod["k_polozka_old"] : -1) < 0)
                    {
                        // varianta nove dodavky se NEMUZE parovat
                        ZrusImportVazebDodatku(dsXML, "r_polozky_dod_skupiny_dod", pol_dod["k_dodatek"]);

                        // Reached when no stored delivery exists and k_polozka_old is negative:
                        // the amendment's groups are unmarked, the amendment is rejected and a
                        // %POL line is logged.
                        DataRow rDodatek2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety = " + pol_dod["k_dodatek"])[0];
                        if (!NeimportovanyDodatek.Contains(rDodatek2["kod"]))
                        {
                            if (hsDodatkyMj.ContainsKey(rDodatek[0]["kod"]))
                            {
                                hsDodatkyMj.Remove(rDodatek[0]["kod"]);
                            }
                            NeimportovanyDodatek.Add(rDodatek2["kod"]);
                        }

                        string err = string.Empty;
                        err = rDodatek2["seq"].ToString();
                        err = err.Replace('®', '.');
                        err = err.Replace('×'.ToString(), "]/[");

                        string err2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + pol_dod["k_polozka"])[0]["seq"].ToString().Trim();
                        err2 = err2.Replace('®', '.');
                        err2 = err2.Replace('×'.ToString(), "]/[");

                        if (!jeToDodatek.Contains(err + err2 + "%POL"))
                        {
                            jeToDodatek.Add(err + err2 + "%POL");
                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strImportVarH14") + " [" + err2 + "]");
                        }
                    }
                }
                else if (((pol_dod["k_polozka_old"] is int) ? (int)pol_dod["k_polozka_old"] : -1) < 0)
                {
                    // varianta nove dodavky se NEMUZE parovat
                    ZrusImportVazebDodatku(dsXML, "r_polozky_dod_skupiny_dod", pol_dod["k_dodatek"]);

                    // The delivery's item was not matched (k_polozka_old is DBNull, taken as -1),
                    // so the amendment cannot be paired and is rejected with a %POL line.
                    DataRow rDodatek2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety = " + pol_dod["k_dodatek"])[0];
                    if (!NeimportovanyDodatek.Contains(rDodatek2["kod"]))
                    {
                        if (hsDodatkyMj.ContainsKey(rDodatek[0]["kod"]))
                        {
                            hsDodatkyMj.Remove(rDodatek[0]["kod"]);
                        }
                        NeimportovanyDodatek.Add(rDodatek2["kod"]);
                    }

                    string err = string.Empty;
                    err = rDodatek2["seq"].ToString();
                    err = err.Replace('®', '.');
                    err = err.Replace('×'.ToString(), "]/[");

                    string err2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + pol_dod["k_polozka"])[0]["seq"].ToString().Trim();
                    err2 = err2.Replace('®', '.');
                    err2 = err2.Replace('×'.ToString(), "]/[");

                    if (!jeToDodatek.Contains(err + err2 + "%POL"))
                    {
                        jeToDodatek.Add(err + err2 + "%POL");
                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH13") + " [" + err + "] " + StringResource.LoadStringCLI("strImportVarH14") + " [" + err2 + "]");
                    }
                }
            }



            // Amendments still in hsDodatkyMj were never rejected; each is logged with its path.
            foreach (DictionaryEntry err in hsDodatkyMj)
            {
                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH15") + " [" + err.Value + "]");
            }

            // k_polozka_old goes before SmazZaznamy runs, while the importit columns and the
            // r_strom *_old columns stay until after these calls.
            dsXML.Tables["r_polozky_dod"].Columns.Remove("k_polozka_old");
            // SmazZaznamy is called once per table, starting with the tree and ending with the
            // variant tables.
            SmazZaznamy(dsXML.Tables["r_strom"]);
            SmazZaznamy(dsXML.Tables["r_polozky_dod_skupiny_dod"]);
            SmazZaznamy(dsXML.Tables["r_dodatky_popis_skupin"]);
            SmazZaznamy(dsXML.Tables["r_polozky_subd"]);
            SmazZaznamy(dsXML.Tables["r_polozky_kalk"]);
            SmazZaznamy(dsXML.Tables["r_polozky_dod"]);
            SmazZaznamy(dsXML.Tables["r_kv_hodnoty"]);
            SmazZaznamy(dsXML.Tables["r_polozky"]);
            SmazZaznamy(dsXML.Tables["r_stav_dily"]);
            SmazZaznamy(dsXML.Tables["r_etapy_var"]);
            SmazZaznamy(dsXML.Tables["r_zakazky_var"]);

            dsXML.Tables["r_strom"].Columns.Remove("kod_old");
            dsXML.Tables["r_strom"].Columns.Remove("k_predch_old");
            dsXML.Tables["r_strom"].Columns.Remove("k_vety_old");

            // Every table that received an importit column loses it, including the group tables
            // extended after the relations were cleared.
            foreach (DataTable tabulka in dsXML.Tables)
            {
                if (tabulka.Columns.Contains("importit"))
                {
                    tabulka.Columns.Remove("importit");
                }
            }
            // These tables are emptied outright. r_dodatky and r_polozky_dod are cleared even
            // though r_polozky_dod already went through SmazZaznamy.
            dsXML.Tables["r_kv_koef"].Rows.Clear();
            dsXML.Tables["r_kv_vzorce"].Rows.Clear();

            dsXML.Tables["v_nakl_objekty"].Rows.Clear();
            dsXML.Tables["v_polozky_no"].Rows.Clear();

            dsXML.Tables["r_dodatky"].Rows.Clear();
            dsXML.Tables["r_polozky_dod"].Rows.Clear();



            // AcceptChanges commits all edits, so every row left in dsXML is Unchanged.
            dsXML.AcceptChanges();

        }
    }
}
