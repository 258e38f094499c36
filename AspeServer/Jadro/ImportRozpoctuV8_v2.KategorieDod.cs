/*
 * Prunes and remaps a dataset read from an Aspe8 XML budget so that it fits an existing budget
 * variant in the database, reconciling its addendum (dodatek) data against rows already stored
 * there. DatasetPouzeProKategorieDod adds helper columns to the XML tables and matches each tree
 * node to the existing variant by node type and seq. It then sets an importit mark on rows and
 * checks the supply rows of addenda against stored ones by quantity, unit and unit price. A
 * mismatch rejects the whole addendum through ZrusImportVazebDodatku, records its tree kod in
 * NeimportovanyDodatek and logs once through importCteni.logWriter. NajdiNadrizenyObjekt walks the
 * tree upward to the nearest ancestor of node type 12.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.CodeDom;


using AspeServer.Interface;
using NLog;
using System.Net.Mail;
using System.Linq;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Trida pro import rozpoctu z formatu Aspe8 - z *.xml souboru
    /// </summary>
    public partial class ImportRozpoctuV8_v2
    {
        /// <summary>
        /// Tato funkce najde nadrizeny objekt ke zvolene kategorii dodatku
        /// </summary>
        private DataRow NajdiNadrizenyObjekt(int k_predch, DataSet dsXML)
        {
            // Stays null when no ancestor of node type 12 is reached, and null is what the caller
            // gets back in that case.
            DataRow novyZaznam = null;
            // Starts at the row whose kod equals k_predch, i.e. the parent of the caller's node;
            // an empty result skips the loop and yields null.
            DataRow[] dr = dsXML.Tables["r_strom"].Select("kod=" + k_predch);
            // Climbs one level per pass until the current row has k_typ_uzlu 12; the unboxing cast
            // needs that column to hold Int32 values. Example: parent 40 (type 15) has k_predch 7,
            // row 7 has type 12, so the loop stops on row 7 and returns it.
            while (dr.Length > 0 && (int)dr[0]["k_typ_uzlu"] != 12)
            {
                // Re-selects by the current row's k_predch; when no row has that kod, as for the
                // parent of the root, dr becomes empty and the loop ends.
                dr = dsXML.Tables["r_strom"].Select("kod=" + dr[0]["k_predch"]);
            }
            // dr is non-empty only when the loop stopped on a type-12 row.
            if (dr.Length > 0) novyZaznam = dr[0];
            return novyZaznam;
        }

        /// <summary>
        /// Clears the import mark on the link rows (linkTable) of every supply item of the addendum
        /// and on the link rows that carry the addendum itself.
        /// </summary>
        private static void ZrusImportVazebDodatku(DataSet dsXML, string linkTable, object k_dodatek)
        {
            // Supply rows of the addendum; k_dodatek is concatenated into the filter as text, so
            // it has to be a numeric value for the expression to parse.
            DataRow[] polozkyDod = dsXML.Tables["r_polozky_dod"].Select("k_dodatek=" + k_dodatek);
            foreach (DataRow rwDod in polozkyDod)
            {
                // Setting importit to DBNull returns each link row to the same unmarked state that
                // a freshly added importit column has.
                foreach (DataRow rw in dsXML.Tables[linkTable].Select("k_polozka_dod = " + rwDod["kod"]))
                    rw["importit"] = DBNull.Value;
            }
            // The addendum's own link rows do not depend on the supply item, so they are looked up
            // once; as before, only when the addendum has supply items at all.
            if (polozkyDod.Length > 0)
            {
                // Needs a k_dodatek column on linkTable; DatasetPouzeProKategorieDod adds it to
                // r_polozky_dod_kateg_dod before the first call here, so this helper must not be
                // called earlier than that.
                foreach (DataRow rw in dsXML.Tables[linkTable].Select("k_dodatek = " + k_dodatek))
                    rw["importit"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Dataset se bude importovat jen do important dodatku rozpoctu
        /// </summary>
        private void DatasetPouzeProKategorieDod(DataSet dsXML)
        {
            // The heading goes to the import log before any table is changed, so all messages
            // written below follow it.
            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH6"));

            // The three *_old columns receive the kod, parent and record id of the matching node
            // in the existing variant and stay DBNull for nodes without a match; all three are
            // removed again near the end.
            dsXML.Tables["r_strom"].Columns.Add("kod_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("k_predch_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("k_vety_old", typeof(int));
            dsXML.Tables["r_strom"].Columns.Add("nezparovatelne_prvky", typeof(bool));
            // importit starts as DBNull on every row; the code below sets it to 1 or back to
            // DBNull, and it is removed from every table only after the SmazZaznamy calls.
            dsXML.Tables["r_strom"].Columns.Add("importit", typeof(int));
            // The key on kod lets Rows.Find walk the tree by k_predch in the marking loop; setting
            // it throws if r_strom holds duplicate kod values.
            dsXML.Tables["r_strom"].PrimaryKey = new DataColumn[] { dsXML.Tables["r_strom"].Columns["kod"] };

            //rozrelace mezi tabulkami
            dsXML.Relations.Add("Rel_r_polozky__r_polozky_dod", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_dod"].Columns["k_polozka"]);
            // Together with the relation above, these link r_polozky.kod to its child tables so
            // GetChildRows can reach an item's subd, kv_hodnoty, kalk and dod rows. By default
            // each relation also creates a unique constraint on r_polozky.kod and a foreign key on
            // the child, so a child row whose k_polozka has no item makes this call throw.
            dsXML.Relations.Add("Rel_r_polozky__r_polozky_subd", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_subd"].Columns["k_polozka"]);
            dsXML.Relations.Add("Rel_r_polozky__r_kv_hodnoty", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_kv_hodnoty"].Columns["k_polozka"]);
            dsXML.Relations.Add("Rel_r_polozky__r_polozky_kalk", dsXML.Tables["r_polozky"].Columns["kod"], dsXML.Tables["r_polozky_kalk"].Columns["k_polozka"]);

            dsXML.Tables["r_polozky"].Columns.Add("importit", typeof(int));

            dsXML.Tables["r_polozky_subd"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_kv_hodnoty"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_polozky_kalk"].Columns.Add("importit", typeof(int));

            // k_polozka_old receives the existing item's record id (k_vety_old of its item node)
            // and drives the addendum checks; it is dropped as soon as those checks finish.
            dsXML.Tables["r_polozky_dod"].Columns.Add("k_polozka_old", typeof(int));
            dsXML.Tables["r_polozky_dod"].Columns.Add("importit", typeof(int));

            // All of these tables except r_dodatky are passed to SmazZaznamy below; r_dodatky rows
            // are instead cleared outright at the end.
            dsXML.Tables["r_stav_dily"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_etapy_var"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_dodatky"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_zakazky_var"].Columns.Add("importit", typeof(int));

            // Keys of log messages already written, each made of the addendum path, the item path
            // and a reason suffix such as %JOC or %MJ; checking it before each write keeps one
            // line per addendum, item and reason even when several rows hit the same case.
            ArrayList requestNeslouciel = new ArrayList();


            #region soupis vsech mozou uzlu, do mozne se naimportuje dodatek, porovnam si existujici slozeni kategorii s pripravovanym importem
            // The first parameter returned by VratStoredParams receives the tree root code of the
            // existing variant taken from _var.
            SqlParameter[] spHledejAlian = AspeTabulky.VratStoredParams("usp_VratSlozeniExistujiciVariantyIA8");
            spHledejAlian[0].Value = ((IRstrom)_var).KodRStrom;
            // The result's first table must carry K_typ_uzlu, seq, k_predch, kod and k_vety, which
            // the matching loop below reads.
            DataSet dsVyskasdTstvajici = AspeTabulky.ProvedProceduruVracejiciData("usp_VratSlozeniExistujiciVariantyIA8", spHledejAlian);

            // The key (K_typ_uzlu, seq) lets each XML node find the existing node of the same type
            // and seq with one Rows.Find; two XML nodes with the same pair map to the same
            // existing node.
            dsVyskasdTstvajici.Tables[0].PrimaryKey = new DataColumn[] { dsVyskasdTstvajici.Tables[0].Columns["K_typ_uzlu"], dsVyskasdTstvajici.Tables[0].Columns["seq"] };
            #endregion


            #region Nejdriv segmentu mapovani kategorii, tj najdu existujici tridu v ramci rozpoctu, zanesu jeji predchozi a nadrizny objekt a pokracuji ve vlastnim importu

            //stary kod pred spousteni skriptu
            dsXML.Tables["r_strom"].Rows[0]["kod_old"] = ((IRstrom)_var).KodRStrom;
            // Row 0 is taken as the tree root: it gets the existing root code as its old kod and 0
            // as its old parent, which the loop below overwrites if the root itself finds a match.
            dsXML.Tables["r_strom"].Rows[0]["k_predch_old"] = 0;

            foreach (DataRow dr in dsXML.Tables["r_strom"].Rows)
            {
                // Null when the existing variant has no node with this type and seq, i.e. the node
                // is new.
                DataRow dr2 = dsVyskasdTstvajici.Tables[0].Rows.Find(new object[] { dr["k_typ_uzlu"], dr["seq"] });

                //tohle je jen pro vnitrni rozpocty, tj rozpocty ktere nejsou importovane existuji zde, nikoliv v databazi
                if (object.Equals(dr["k_predch"], -1))
                {
                    // k_predch -1 hangs the node directly under the root, so its new and old
                    // parent both become the existing root code. k_predch_novy is not added in
                    // this method, so r_strom must already have it; object.Equals matches only a
                    // boxed Int32 -1.
                    dr["k_predch_novy"] = dr["k_predch_old"] = dsXML.Tables["r_strom"].Rows[0]["kod_old"];
                }

                if (dr2 != null)
                {
                    // A match overrides the assignment above: the node adopts the existing node's
                    // parent, kod and record id, and is treated from here on as already present.
                    dr["k_predch_novy"] = dr["k_predch_old"] = dr2["k_predch"];
                    dr["kod_old"] = dr2["kod"];
                    dr["k_vety_old"] = dr2["k_vety"];
                }
            }



            // Items flagged pol_dod that carry no k_dodatek; their unmatched item nodes and their
            // supply rows are taken out before any marking.
            DataRow[] polozkyBezDodatku = dsXML.Tables["r_polozky"].Select("pol_dod = 1 and k_dodatek is null");

            if (polozkyBezDodatku.Length > 0)
            {
              
                foreach (DataRow row in polozkyBezDodatku)
                {
                    
                   
                    // Only item nodes (type 15) pointing at the item's kod_novy and lacking an
                    // existing match are selected; matched nodes of such an item stay in the tree.
                    DataRow[] dr4 = dsXML.Tables["r_strom"].Select(String.Format("k_vety = {0} and k_typ_uzlu = 15 and k_vety_old is null", row["kod_novy"]));

                    string doplneneSeq = String.Empty;
                    if (dr4.Length > 0)
                    {
                        //presunu polozky
                        foreach (DataRow row3 in dr4)
                        {
                            //poznamenal jsem si i zbytek stromu, kdyz neemam zaznam o importu dodatku, tak se to uklevi
                            dsXML.Tables["r_strom"].Rows.Remove(row3);
                        }

                     
                        // dr4 is reused for the item's supply rows, matched by k_polozka against
                        // kod_novy; they are removed only when at least one item node was removed.
                        dr4 = dsXML.Tables["r_polozky_dod"].Select(String.Format("k_polozka = {0}", row["kod_novy"]));
                        // kontrolaPrvu makes NeimportovanePOlozky receive one entry per item, on
                        // its first removed supply row, however many supply rows the item had.
                        int kontrolaPrvu = 0;
                        foreach (DataRow row5 in dr4)
                        {
                            dsXML.Tables["r_polozky_dod"].Rows.Remove(row5);
                            if (kontrolaPrvu == 0)
                            {
                                this.NeimportovanePOlozky.Add(doplneneSeq);
                            }
                            kontrolaPrvu++;
                        }
                    }
                }
            }

            // Runs after the removals above and before the marking loop, so the loop works on the
            // pruned tree.
            SmazNezparovatelnouVetev(dsXML);

            // An item without an item node (type 15 whose k_vety equals the item's kod) is skipped
            // and nothing of it is marked.
            foreach (DataRow row in dsXML.Tables["r_polozky"].Rows)
            {
                DataRow[] dr = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["kod"].ToString()); //kod,PV_PolVazbaNaRStrom.aspx.cs , jen pro jistotu omezroany jen na tyop uzlu polozka

                if (dr.Length > 0)
                {                   
                    // When several item nodes share the same k_vety, only the first one returned
                    // by Select is used.
                    DataRow novyZaznamCategorie = dr[0];                  
                   
                    // Equals(true) holds only when pol_dod is stored as a boolean; other items
                    // take the else branch.
                    if (row["k_dodatek"] != (object)DBNull.Value && row["pol_dod"].Equals(true))//ips v importovanem dodatku
                    {

                        novyZaznamCategorie["importit"] = DBNull.Value;
                        row["importit"] = DBNull.Value; // nechci polozku v ramci dodatku naimportovat jako obycejnou polozku

                        DataRow novyZaznam0;

                        // Walks from the item node's parent up toward the root through the primary
                        // key on kod.
                        novyZaznam0 = dsXML.Tables["r_strom"].Rows.Find(novyZaznamCategorie["k_predch"]);

                        while (novyZaznam0 != null)
                        {
                            // Only ancestors without an existing match are marked; matched ones
                            // already have a counterpart in the existing variant.
                            if (novyZaznam0["kod_old"] == (object)DBNull.Value)
                            {
                                novyZaznam0["importit"] = 1;
                            }

                            // The walk stops after examining the node whose k_predch is 0, or when
                            // Find returns null for a missing parent. Example: item node with
                            // k_predch 40; node 40 has no kod_old and gets importit 1; its
                            // k_predch 7 finds node 7 with kod_old set, which stays unmarked; node
                            // 7 has k_predch 0, so the walk ends.
                            if ((int)novyZaznam0["k_predch"] == 0)
                                break;

                            novyZaznam0 = dsXML.Tables["r_strom"].Rows.Find(novyZaznam0["k_predch"]);
                        }

                        OznacChild(row.GetChildRows("Rel_r_polozky__r_polozky_subd"));
                        OznacChild(row.GetChildRows("Rel_r_polozky__r_kv_hodnoty"));
                        OznacChild(row.GetChildRows("Rel_r_polozky__r_polozky_kalk"));
                        // Every supply row of an addendum item is marked and given the existing
                        // item's record id; when the item node had no match that id stays DBNull,
                        // which can later reject the addendum with a %POL log entry.
                        DataRow[] dr5 = row.GetChildRows("Rel_r_polozky__r_polozky_dod");
                        foreach (DataRow row5 in dr5)
                        {
                            row5["k_polozka_old"] = novyZaznamCategorie["k_vety_old"];                            
                            row5["importit"] = 1;
                        }
                    }
                    else
                    {
                        // For other items a supply row gets the old id and the mark only when the
                        // item node matched an existing node; otherwise both stay DBNull.
                        DataRow[] dr5 = row.GetChildRows("Rel_r_polozky__r_polozky_dod");
                        if (dr5.Length > 0)
                        {
                            foreach (DataRow row5 in dr5)
                            {
                                if (novyZaznamCategorie["k_vety_old"] != DBNull.Value)
                                {
                                    row5["k_polozka_old"] = novyZaznamCategorie["k_vety_old"];
                                    row5["importit"] = 1;
                                }
                            }
                        }
                    }
                }
            }


            /*
               r_polozky_dod / r_polozky_dod_kateg_dod / r_strom
               je potreba se dostat na dodatek, ten nalest v existujicim rozpoctu a importovat k nemu polozky
               pokud to neni mozne tak dodatek v celku smazat + polozku do ktere by patril + zaznam kt by se tak kouknoala v r_polozky_dod/r_polozky_dod_kateg_dod/r_strom
            */

            dsXML.Relations.Clear();
            // Drops all relations and the first constraint of r_polozky_dod, then replaces the
            // table with a Copy under the same name; the copy holds the same rows and the added
            // columns, and the loop below iterates the new table.
            dsXML.Tables["r_polozky_dod"].Constraints.RemoveAt(0);
            DataTable tabulkaPolozkyDod = dsXML.Tables["r_polozky_dod"].Copy();
            dsXML.Tables["r_polozky_dod"].Clear();
            dsXML.Tables.Remove("r_polozky_dod");
            dsXML.Tables.Add(tabulkaPolozkyDod);

            // Both new columns start as DBNull, so a category link is marked only when its supply
            // row passes the checks below; ZrusImportVazebDodatku relies on the k_dodatek column
            // added here.
            dsXML.Tables["r_polozky_dod_kateg_dod"].Columns.Add("importit", typeof(int));
            dsXML.Tables["r_polozky_dod_kateg_dod"].Columns.Add("k_dodatek", typeof(int));

            // Created anew on each run; holds the r_strom kod of every rejected addendum node
            // (type 17), and a link is marked only while its addendum is absent from it.
            this.NeimportovanyDodatek = new ArrayList();
            // Maps an addendum node's kod to its display path; an entry is added the first time a
            // not-yet-rejected addendum is seen and removed when it is rejected, so whatever
            // remains is logged after the loop.
            Hashtable vyskaStromuAsnysvstitieo = new Hashtable();

            foreach (DataRow row in dsXML.Tables["r_polozky_dod"].Rows)
            {
                // dr2 holds the supply row's category links, dr3 its item, dr4 its addendum node
                // (type 17 whose k_vety is the supply row's k_dodatek); dr4[0] is read before any
                // length check, so each supply row needs its addendum node.
                DataRow[] dr2 = dsXML.Tables["r_polozky_dod_kateg_dod"].Select("k_polozka_dod = " + row["kod"]);
                DataRow[] dr3 = dsXML.Tables["r_polozky"].Select("kod = " + row["k_polozka"]);
                DataRow[] dr4 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety = " + row["k_dodatek"]);

                // Rejected addenda are never re-added, so they do not appear in the list logged
                // after the loop.
                if (!this.NeimportovanyDodatek.Contains(dr4[0]["kod"]) && !vyskaStromuAsnysvstitieo.Contains(dr4[0]["kod"]))
                {
                    string seqDod = String.Empty;
                    // Turns seq into a readable path: '®' becomes '.' and '×' becomes ']/['.
                    // Example: seq 'A×B' yields 'A]/[B', which inside the brackets added by the
                    // log line reads [A]/[B]; the same conversion is repeated for every path
                    // below.
                    seqDod = dr4[0]["seq"].ToString(); seqDod = seqDod.Replace('®', '.'); seqDod = seqDod.Replace('×'.ToString(), "]/[");
                    vyskaStromuAsnysvstitieo.Add(dr4[0]["kod"], seqDod);
                }

                // An addendum node without an existing match is rejected once, on its first supply
                // row; later rows of that addendum skip this branch and fall to the else-if checks
                // below.
                if (((!(dr4[0]["kod_old"] is int) && !this.NeimportovanyDodatek.Contains(dr4[0]["kod"])))) //jiz je zde - Assertion failed: (isNumeric(Me.K_vety_old)) And (CInt(Me.K_vety_old) > 0)
                {
                    this.NeimportovanyDodatek.Add(dr4[0]["kod"]);

                    if (vyskaStromuAsnysvstitieo.ContainsKey(dr4[0]["kod"]))
                        vyskaStromuAsnysvstitieo.Remove(dr4[0]["kod"]);

                    //pomoci statistickeho logu zjistim jestli je log jiz nemam zaznamenanou                    
                    string chybovyLogDod = String.Empty;
                    chybovyLogDod = dr4[0]["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                    // The %DODATKY% key keeps one log line per unmatched addendum;
                    // modulAspeSpravce.TORLADOR only selects which resource strings the line uses.
                    if (!requestNeslouciel.Contains(chybovyLogDod + "%DODATKY%"))
                    {
                        requestNeslouciel.Add(chybovyLogDod + "%DODATKY%");
                        if (modulAspeSpravce.TORLADOR)
                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod +  "] "  + StringResource.LoadStringCLI("strImportVArH7"));
                      else
                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH9"));          
                    }
             
                }
                else if (dr4.Length > 0 && dr4[0]["k_vety_old"] is int && row["k_polozka_old"] is int)
                {
                    // Loads the stored supply rows of the existing addendum for the existing item,
                    // and the stored item's joc and k_mj; only the first row of each result is
                    // compared, and aby0 has to return the item row.
                    DataSet dsIPSExistujicichDodatku = AspeTabulky.VratDataTabulky("r_polozky_dod", new string[] { "kod", "mnozstvi" }, "k_dodatek=" + dr4[0]["k_vety_old"] + " and k_polozka=" + row["k_polozka_old"]);
                    DataSet aby0 = AspeTabulky.VratDataTabulky("r_polozky", new string[] { "joc", "k_mj" }, "kod=" + row["k_polozka_old"]);

                    // Without a stored supply row nothing is compared; the else-if below acts only
                    // on a negative old item id.
                    if(dsIPSExistujicichDodatku.Tables[0].Rows.Count > 0)
                    {

                        // The comparisons do not depend on categ, so all links of a supply row
                        // share one outcome; a supply row with no category links is never checked
                        // and never rejects its addendum.
                        foreach (DataRow categ in dr2)
                        {
                            // Quantity first, then unit (k_mj), then unit price (joc); a value
                            // that is not decimal or int counts as 0. Example: imported mnozstvi
                            // DBNull against stored 0 passes the quantity check.
                            if ((row["mnozstvi"] is decimal ? (decimal)row["mnozstvi"] : 0) == (dsIPSExistujicichDodatku.Tables[0].Rows[0]["mnozstvi"] is decimal ? (decimal)dsIPSExistujicichDodatku.Tables[0].Rows[0]["mnozstvi"] : 0))
                            {
                                if ((dr3[0]["k_mj"] is int ? (int)dr3[0]["k_mj"] : 0) == (aby0.Tables[0].Rows[0]["k_mj"] is int ? (int)aby0.Tables[0].Rows[0]["k_mj"] : 0))
                                {
                                    if ((dr3[0]["joc"] is decimal ? (decimal)dr3[0]["joc"] : 0) == (aby0.Tables[0].Rows[0]["joc"] is decimal ? (decimal)aby0.Tables[0].Rows[0]["joc"] : 0))
                                    {
                                        // On a full match the link points to the stored supply
                                        // row's kod and takes the addendum id; these values
                                        // outlast the method, whereas all r_polozky_dod rows are
                                        // cleared at the end.
                                        categ["k_polozka_dod"] = dsIPSExistujicichDodatku.Tables[0].Rows[0]["kod"];
                                        categ["k_dodatek"] = row["k_dodatek"];
                                        // A link of an addendum already rejected is repointed but
                                        // not marked.
                                        if (!this.NeimportovanyDodatek.Contains(dr4[0]["kod"]))
                                            categ["importit"] = 1;
                                    }
                                    else//ofl !! celkova cena a cena za jednotku == to je rozdilte !!
                                    {
                                        // On a mismatch, every category link of the same addendum
                                        // loses its import flag. The addendum is treated as
                                        // all-or-nothing.
                                        ZrusImportVazebDodatku(dsXML, "r_polozky_dod_kateg_dod", row["k_dodatek"]);

                                        //pokud rozsirujici dodatek je k jize importovanemu dodatku, tak mam co delat
                                        if (this.NeimportovanyDodatek.Contains(dr4[0]["kod"]) == false && vyskaStromuAsnysvstitieo.ContainsKey(dr4[0]["kod"]))
                                            vyskaStromuAsnysvstitieo.Remove(dr4[0]["kod"]);
                                        this.NeimportovanyDodatek.Add(dr4[0]["kod"]);

                                        //minulej zapis o zakazce do logu
                                        string chybovyLogDod = String.Empty;
                                        chybovyLogDod = dr4[0]["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                                        // The item's path comes from its item node (type 15 whose
                                        // k_vety is k_polozka); that node must exist or the [0]
                                        // index throws.
                                        string chybovyLogDod2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["k_polozka"])[0]["seq"].ToString().Trim();
                                        chybovyLogDod2 = chybovyLogDod2.Replace('®', '.');
                                        chybovyLogDod2 = chybovyLogDod2.Replace('×'.ToString(), "]/[");

                                        // The key combines addendum path, item path and %JOC, so
                                        // each addendum and item pair logs a price mismatch once.
                                        if (!requestNeslouciel.Contains(chybovyLogDod + chybovyLogDod2 + "%JOC"))
                                        {
                                            requestNeslouciel.Add(chybovyLogDod + chybovyLogDod2 + "%JOC");

                                            if (modulAspeSpravce.TORLADOR)
                                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + chybovyLogDod2 + "]");
                                             else
                                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + chybovyLogDod2 + "]");
                                        }
                                    }
                                }
                                else
                                {
                                    // Unit mismatch rejects the addendum as above; the price was
                                    // not compared by the nested check, so it is compared again
                                    // below to log %JOC as well.
                                    ZrusImportVazebDodatku(dsXML, "r_polozky_dod_kateg_dod", row["k_dodatek"]);

                                    //pokud rozsirujici dodatek je k jize importovanemu dodatku, tak mam co delat
                                    if (this.NeimportovanyDodatek.Contains(dr4[0]["kod"]) == false)
                                    {
                                        if (vyskaStromuAsnysvstitieo.ContainsKey(dr4[0]["kod"])) vyskaStromuAsnysvstitieo.Remove(dr4[0]["kod"]);                                       
                                       this.NeimportovanyDodatek.Add(dr4[0]["kod"]);
                                    }

                                    //minulej zapis o zakazce do logu
                                    string chybovyLogDod = String.Empty;
                                    chybovyLogDod = dr4[0]["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                                    string chybovyLogDod2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["k_polozka"])[0]["seq"].ToString().Trim();
                                    chybovyLogDod2 = chybovyLogDod2.Replace('®', '.');
                                    chybovyLogDod2 = chybovyLogDod2.Replace('×'.ToString(), "]/[");

                                    if (!requestNeslouciel.Contains(chybovyLogDod + chybovyLogDod2 + "%MJ"))
                                    {
                                        requestNeslouciel.Add(chybovyLogDod + chybovyLogDod2 + "%MJ");

                                        if (modulAspeSpravce.TORLADOR)
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strIMprtoVarH11") + " [" + chybovyLogDod2 + "]");
                                        else
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strIMprtoVarH11") + " [" + chybovyLogDod2 + "]");
                                    }

                                    // A price difference is logged in addition to the unit
                                    // difference, under the same %JOC key as the branch above, so
                                    // one pair never gets two price lines.
                                    if (!((dr3[0]["joc"] is decimal ? (decimal)dr3[0]["joc"] : 0) == (aby0.Tables[0].Rows[0]["joc"] is decimal ? (decimal)aby0.Tables[0].Rows[0]["joc"] : 0)))
                                    {
                                        chybovyLogDod = String.Empty;
                                        chybovyLogDod = dr4[0]["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                                        chybovyLogDod2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["k_polozka"])[0]["seq"].ToString().Trim();
                                        chybovyLogDod2 = chybovyLogDod2.Replace('®', '.');
                                        chybovyLogDod2 = chybovyLogDod2.Replace('×'.ToString(), "]/[");

                                        if (!requestNeslouciel.Contains(chybovyLogDod + chybovyLogDod2 + "%JOC"))
                                        {
                                            requestNeslouciel.Add(chybovyLogDod + chybovyLogDod2 + "%JOC");

                                            if (modulAspeSpravce.TORLADOR)
                                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + chybovyLogDod2 + "]");
                                            else
                                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + chybovyLogDod2 + "]");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Quantity mismatch rejects the addendum; unit and price, skipped
                                // by the nesting, are each compared below so every differing field
                                // gets its own log line.
                                ZrusImportVazebDodatku(dsXML, "r_polozky_dod_kateg_dod", row["k_dodatek"]);

                                //pokud rozsirujici dodatek je k jize importovanemu dodatku, tak mam co delat
                                if (this.NeimportovanyDodatek.Contains(dr4[0]["kod"]) == false)
                                {
                                    if (vyskaStromuAsnysvstitieo.ContainsKey(dr4[0]["kod"])) vyskaStromuAsnysvstitieo.Remove(dr4[0]["kod"]);                                    
                                    this.NeimportovanyDodatek.Add(dr4[0]["kod"]);
                                }

                             

                                //minulej zapis o zakazce do logu
                                string chybovyLogDod = String.Empty;
                                chybovyLogDod = dr4[0]["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                                string chybovyLogDod2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["k_polozka"])[0]["seq"].ToString().Trim();
                                chybovyLogDod2 = chybovyLogDod2.Replace('®', '.');
                                chybovyLogDod2 = chybovyLogDod2.Replace('×'.ToString(), "]/[");

                                if (!requestNeslouciel.Contains(chybovyLogDod + chybovyLogDod2 + "%MN"))
                                {
                                    requestNeslouciel.Add(chybovyLogDod + chybovyLogDod2 + "%MN");

                                    if (modulAspeSpravce.TORLADOR)
                                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH12") + " [" + chybovyLogDod2 + "]");
                                     else
                                        importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH12") + " [" + chybovyLogDod2 + "]");
                                }

                                if (!((dr3[0]["joc"] is decimal ? (decimal)dr3[0]["joc"] : 0) == (aby0.Tables[0].Rows[0]["joc"] is decimal ? (decimal)aby0.Tables[0].Rows[0]["joc"] : 0)))
                                {
                                    chybovyLogDod = String.Empty;
                                    chybovyLogDod = dr4[0]["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                                    chybovyLogDod2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["k_polozka"])[0]["seq"].ToString().Trim();
                                    chybovyLogDod2 = chybovyLogDod2.Replace('®', '.');
                                    chybovyLogDod2 = chybovyLogDod2.Replace('×'.ToString(), "]/[");

                                    if (!requestNeslouciel.Contains(chybovyLogDod + chybovyLogDod2 + "%JOC"))
                                    {
                                        requestNeslouciel.Add(chybovyLogDod + chybovyLogDod2 + "%JOC");

                                        if (modulAspeSpravce.TORLADOR)
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + chybovyLogDod2 + "]");
                                        else
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH10") + " [" + chybovyLogDod2 + "]");
                                    }
                                }

                                // Shares the %MJ key with the unit-mismatch branch, so a unit
                                // difference is logged once per pair whichever branch finds it.
                                if ((dr3[0]["k_mj"] is int ? (int)dr3[0]["k_mj"] : 0) != (aby0.Tables[0].Rows[0]["k_mj"] is int ? (int)aby0.Tables[0].Rows[0]["k_mj"] : 0))
                                {
                                    //minulej zapis o zakazce do logu
                                    chybovyLogDod = String.Empty;
                                    chybovyLogDod = dr4[0]["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                                    chybovyLogDod2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["k_polozka"])[0]["seq"].ToString().Trim();
                                    chybovyLogDod2 = chybovyLogDod2.Replace('®', '.');
                                    chybovyLogDod2 = chybovyLogDod2.Replace('×'.ToString(), "]/[");

                                    if (!requestNeslouciel.Contains(chybovyLogDod + chybovyLogDod2 + "%MJ"))
                                    {
                                        requestNeslouciel.Add(chybovyLogDod + chybovyLogDod2 + "%MJ");

                                        if (modulAspeSpravce.TORLADOR)
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strIMprtoVarH11") + " [" + chybovyLogDod2 + "]");
                                        else
                                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strIMprtoVarH11") + " [" + chybovyLogDod2 + "]");
                                    }
                                }
                            }
                        }
                    }
                    else if(((row["k_polozka_old"] is int ? (int)row["k_polozka_old"] : -1) < 0))
                    {
                        ZrusImportVazebDodatku(dsXML, "r_polozky_dod_kateg_dod", row["k_dodatek"]);
                 

                        //zavreme
                        DataRow dr6 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety = " + row["k_dodatek"])[0];

                       
                        // dr6 is selected with the same filter as dr4 and is the same node, so the
                        // hashtable removal keyed by dr4 and the list entry keyed by dr6 refer to
                        // one addendum.
                        if (((this.NeimportovanyDodatek.Contains(dr6["kod"]) == false)))//itj existuje v ramci importu
                        { 
                            if (vyskaStromuAsnysvstitieo.ContainsKey(dr4[0]["kod"])) vyskaStromuAsnysvstitieo.Remove(dr4[0]["kod"]);
                            this.NeimportovanyDodatek.Add(dr6["kod"]);
                        }

                        //minulej zapis o zakazce do logu
                        string chybovyLogDod = String.Empty;
                        chybovyLogDod = dr6["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                        string chybovyLogDod2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["k_polozka"])[0]["seq"].ToString().Trim();
                        chybovyLogDod2 = chybovyLogDod2.Replace('®', '.');
                        chybovyLogDod2 = chybovyLogDod2.Replace('×'.ToString(), "]/[");

                        // %POL key: one line per addendum and item whose old item id is negative
                        // or missing.
                        if (!requestNeslouciel.Contains(chybovyLogDod + chybovyLogDod2 + "%POL"))
                        {
                            requestNeslouciel.Add(chybovyLogDod + chybovyLogDod2 + "%POL");

                            if (modulAspeSpravce.TORLADOR)
                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH14") + " [" + chybovyLogDod2 + "]");
                            else
                                importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH14") + " [" + chybovyLogDod2 + "]");
                        }
                    }                                       
                }
                else if (((row["k_polozka_old"] is int ? (int)row["k_polozka_old"] : -1) < 0))
                {
                    ZrusImportVazebDodatku(dsXML, "r_polozky_dod_kateg_dod", row["k_dodatek"]);


                    //zavreme
                    DataRow dr6 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 17 and k_vety = " + row["k_dodatek"])[0];


                    if (((this.NeimportovanyDodatek.Contains(dr6["kod"]) == false)))//itj existuje v ramci importu
                    {
                        if (vyskaStromuAsnysvstitieo.ContainsKey(dr4[0]["kod"])) vyskaStromuAsnysvstitieo.Remove(dr4[0]["kod"]);
                        this.NeimportovanyDodatek.Add(dr6["kod"]);
                    }

                    //minulej zapis o zakazce do logu
                    string chybovyLogDod = String.Empty;
                    chybovyLogDod = dr6["seq"].ToString(); chybovyLogDod = chybovyLogDod.Replace('®', '.'); chybovyLogDod = chybovyLogDod.Replace('×'.ToString(), "]/[");

                    string chybovyLogDod2 = dsXML.Tables["r_strom"].Select("k_typ_uzlu = 15 and k_vety = " + row["k_polozka"])[0]["seq"].ToString().Trim();
                    chybovyLogDod2 = chybovyLogDod2.Replace('®', '.');
                    chybovyLogDod2 = chybovyLogDod2.Replace('×'.ToString(), "]/[");

                    if (!requestNeslouciel.Contains(chybovyLogDod + chybovyLogDod2 + "%POL"))
                    {
                        requestNeslouciel.Add(chybovyLogDod + chybovyLogDod2 + "%POL");

                        if (modulAspeSpravce.TORLADOR)
                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH14") + " [" + chybovyLogDod2 + "]");
                        else
                            importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + chybovyLogDod + "] " + StringResource.LoadStringCLI("strImportVarH14") + " [" + chybovyLogDod2 + "]");
                    }
                }
            } 
            #endregion

            // Entries left are addenda seen and never rejected, one log line each; Hashtable
            // enumeration has no defined order, so neither do these lines.
            foreach (DictionaryEntry newDe in vyskaStromuAsnysvstitieo)
            {
                if (modulAspeSpravce.TORLADOR)
                    importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strKategImp") + " [" + newDe.Value + "]");
                else
                    importCteni.logWriter.WriteLine(StringResource.LoadStringCLI("strImportVarH8") + " [" + newDe.Value + "]");
            }


            //tyto sloupce obecne nepotrebuju
            dsXML.Tables["r_polozky_dod"].Columns.Remove("k_polozka_old");


            //smazani nepozadanych vertikal
            SmazZaznamy(dsXML.Tables["r_strom"]);
            // Each table goes to SmazZaznamy while its importit column still exists, starting with
            // r_strom above; r_dodatky is not among them.
            SmazZaznamy(dsXML.Tables["r_polozky_subd"]);
            SmazZaznamy(dsXML.Tables["r_polozky_kalk"]);
            SmazZaznamy(dsXML.Tables["r_polozky_dod_kateg_dod"]);
            SmazZaznamy(dsXML.Tables["r_polozky_dod"]);
            SmazZaznamy(dsXML.Tables["r_kv_hodnoty"]);
            SmazZaznamy(dsXML.Tables["r_polozky"]);
            SmazZaznamy(dsXML.Tables["r_stav_dily"]);
            SmazZaznamy(dsXML.Tables["r_etapy_var"]);
            SmazZaznamy(dsXML.Tables["r_zakazky_var"]);

            //dodatek se zatim NEIMPORTUJE


            
            dsXML.Tables["r_strom"].Columns.Remove("kod_old");
            // The *_old helper columns are removed, while nezparovatelne_prvky and k_predch_novy
            // stay in r_strom.
            dsXML.Tables["r_strom"].Columns.Remove("k_predch_old");
            dsXML.Tables["r_strom"].Columns.Remove("k_vety_old");


            // importit is dropped from every table that has it, only after all SmazZaznamy calls
            // have run.
            foreach (DataTable dt0 in dsXML.Tables)
            {
                if (dt0.Columns.Contains("importit"))
                { dt0.Columns.Remove("importit"); }
            }

            // These tables are emptied outright, whatever marks their rows carried.
            dsXML.Tables["r_kv_koef"].Rows.Clear();
            dsXML.Tables["r_kv_vzorce"].Rows.Clear();
            dsXML.Tables["v_nakl_objekty"].Rows.Clear();
            dsXML.Tables["v_polozky_no"].Rows.Clear();
        
            // Addendum and supply rows are emptied too; of the addendum data, what remains are the
            // rows SmazZaznamy left in r_polozky_dod_kateg_dod, with their repointed k_polozka_dod
            // and added k_dodatek.
            dsXML.Tables["r_dodatky"].Rows.Clear();
            dsXML.Tables["r_polozky_dod"].Rows.Clear();
                    
                    
            // Commits every edit, so each remaining row is in the Unchanged state for whatever
            // reads the dataset next.
            dsXML.AcceptChanges();
        }
    }
}
