/*
 * Builds a tree grid of units from the "utvary" table, screens an imported invoice DataSet against
 * marks already stored for the current variant, and drives the wizard's Next button through its
 * checks to the final save. KontrolaZnacekFaZP and PromazavaniZPBezPrirPolozek edit the DataSet
 * passed to them in place and return that same instance. The first deletes invoices whose marks
 * already exist, with their protocols, items and valor rows, and reports them in one message box;
 * the second deselects protocols that have items without k_polozky2. wizardControl1_NextClick
 * validates pages 0 and 1 and then calls Importuj, which will not save while any dsPrirazeniUtvary
 * row lacks kod2. Form fields such as dsFaktury, dsPrirazeniUtvary, c1FlGUtvaru and BylyMazaneFAZP
 * carry state between these methods, and KonfGriduUtvary must run before VytvorPodvetve so the
 * named columns and the "Combo" style exist.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using C1.Win.C1FlexGrid;
using AspeSdilene.Enums;
using QuareNia;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.modulRealizace.Controls.Export;

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportFaZP8: AspeBaseForm
    {
        /// <summary>
        /// Pomocná metoda na vykreslení existujících položek pro import do gridu s útvary
        /// </summary>
        private void VytvorPodvetve(int iParent, C1.Win.C1FlexGrid.Node pNode)
        {
            // Selects the direct children of iParent by k_predch and appends each one before
            // recursing on its kod, so rows come out depth-first. For example, root 1 with child 5
            // and root 2 gives the rows 1, 5, 2. The k_predch links must form a tree, because
            // recursion stops only at a kod that has no children.
            System.Data.DataView dvUtvary = new System.Data.DataView(dsFaktury.Tables["utvary"]);
            dvUtvary.RowFilter = "[k_predch] = " + iParent.ToString();
            foreach (System.Data.DataRowView item in dvUtvary)
            {
                // Rows.Add appends at the bottom, which matches the depth-first order of the
                // recursion.
                C1.Win.C1FlexGrid.Row newRow = c1FlGUtvaru.Rows.Add();
                newRow.IsNode = true;
                // The indent level comes from the stored k_uroven column, not from the recursion
                // depth. The cast needs a non-null int value in that column.
                newRow.Node.Level = (int)item["k_uroven"];
                C1.Win.C1FlexGrid.Node node = newRow.Node;
                _PlnNovyRow(node.Row, item.Row);
                VytvorPodvetve((int)item.Row["kod"], node);
            }
        }

        /// <summary>
        /// pomocná metoda pro VytvorPodvetve
        /// </summary>
        private void _PlnNovyRow(C1.Win.C1FlexGrid.Row row, DataRow data)
        {
            // SafeIndex gives the grid row index that the named-column indexers below need.
            int r = row.SafeIndex;
            c1FlGUtvaru[r, "kod"] = data["kod"];
            c1FlGUtvaru[r, "znacka"] = data["znacka"];
            c1FlGUtvaru[r, "znacka2"] = data["znacka2"];
            c1FlGUtvaru[r, "kod2"] = data["kod2"];

            // Any row in the first dsPrirazeniUtvary table with kod1 equal to this unit's kod
            // gives the znacka2 cell the "Combo" style, which shows an ellipsis button.
            if (dsPrirazeniUtvary.Tables[0].Select("kod1=" + data["kod"]).Length > 0)
            {
                c1FlGUtvaru.SetCellStyle(r, c1FlGUtvaru.Cols["znacka2"].Index, c1FlGUtvaru.Styles["Combo"]);
            }
            // Keeps the source DataRow on the grid row so it can be reached from the grid.
            row.UserData = data;
        }

        /// <summary>
        /// Konfigurace gridu s útvary
        /// </summary>
        private void KonfGriduUtvary()
        {
            // Clearing the grid and removing every column lets repeated calls rebuild it from
            // nothing instead of appending duplicate columns.
            c1FlGUtvaru.Clear();
            c1FlGUtvaru.Cols.RemoveRange(0, c1FlGUtvaru.Cols.Count);
            C1.Win.C1FlexGrid.CellStyle style;

            // Four string columns are added in the order kod, znacka, kod2, znacka2. _PlnNovyRow
            // addresses them by these names, so renaming one here breaks the fill.
            C1.Win.C1FlexGrid.Column colkod = c1FlGUtvaru.Cols.Add();
            colkod.DataType = System.Type.GetType("System.String");
            colkod.Name = "kod";
            colkod.Caption = StringResource.GetString("strUtvarbz");
            colkod.Width = 140;

            C1.Win.C1FlexGrid.Column colzn = c1FlGUtvaru.Cols.Add();
            colzn.DataType = System.Type.GetType("System.String");
            colzn.Name = "znacka";
            colzn.Caption = StringResource.GetString("strZXML");
            colzn.Width = 180;

            C1.Win.C1FlexGrid.Column colkod2 = c1FlGUtvaru.Cols.Add();
            colkod2.DataType = System.Type.GetType("System.String");
            colkod2.Name = "kod2";
            colkod2.Caption = StringResource.GetString("strNovyUtvarCapt");
            colkod2.Width = 120;

            C1.Win.C1FlexGrid.Column colzn2 = c1FlGUtvaru.Cols.Add();
            colzn2.DataType = System.Type.GetType("System.String");
            colzn2.Name = "znacka2";
            colzn2.Caption = StringResource.GetString("strDoDB");
            colzn2.Width = 180;

            // Draws expand/collapse symbols and connecting lines, including for leaf rows.
            c1FlGUtvaru.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Leaf;

            // Changes the shared Normal style, which affects every cell without its own style.
            style = c1FlGUtvaru.Styles.Normal;
            style.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Vertical;
            style.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            style.WordWrap = false;

            // Named style with gray text, kept in the grid's style collection.
            style = c1FlGUtvaru.Styles.Add("Neaktivni");
            style.ForeColor = System.Drawing.Color.Gray;

            // Tree.Column is zero-based, so the tree lines and symbols are drawn in the znacka
            // column.
            c1FlGUtvaru.Tree.Column = 1;

            // A ComboList of "..." makes the cell show an ellipsis button instead of a drop-down.
            // _PlnNovyRow assigns this style cell by cell.
            style = c1FlGUtvaru.Styles.Add("Combo");
            style.ComboList = "...";
        }

        private void NastavSelectNaChybu(string znacka_fak, string kod_pol, bool polozky)
        {
        }

        void FillFlex(int erow)
        {
        }

        private void nastavEnablePrvniStranky(bool vis)
        {
        }

        /// <summary>
        /// Pomocná metoda pro vyřazení položek faktur, které nemají frodující položku z číselníku
        /// </summary>
        private DataSet PromazavaniZPBezPrirPolozek(DataSet ds)
        {
            // Collects the distinct protocol keys of items that have no k_polozky2. Each such
            // protocol then loses its target stage and is deselected, together with its invoice.
            // For example, items (protocol 7, null), (7, null) and (9, 12) yield the single entry
            // 7.
            DataRow[] drrsbezolozek = ds.Tables["z_polozky"].Select("k_polozky2 is null");
            ArrayList arrZP = new ArrayList();
            foreach (DataRow drrbezpolozky in drrsbezolozek)
            {
                // ArrayList.Contains compares boxed values with Equals, so equal protocol keys are
                // added only once.
                if (!arrZP.Contains(drrbezpolozky["k_zjist_protokol"]))
                {
                    arrZP.Add(drrbezpolozky["k_zjist_protokol"]);
                }
            }
            foreach (var item in arrZP)
            {
                // Takes the first match without checking; every collected protocol key must exist
                // in z_zjist_prot or this throws.
                DataRow drzp = ds.Tables["z_zjist_prot"].Select("kod=" + item.ToString())[0];
                drzp["k_etapa2"] = System.DBNull.Value;
                drzp["etapa2"] = System.DBNull.Value;
                drzp["etapazn2"] = System.DBNull.Value;
                drzp["vyber"] = false;

                // Clears k_polozky2 on all items of the protocol, including ones that had a value.
                // A single unmatched item therefore detaches the whole protocol.
                drrsbezolozek = ds.Tables["z_polozky"].Select("k_zjist_protokol =" + item);
                foreach (DataRow dr in drrsbezolozek)
                {
                    dr["k_polozky2"] = System.DBNull.Value;
                }
                // Finds the invoice by comparing its znacka with the protocol's id_faktura as
                // text. It then clears the stage link only on that invoice's items whose k_etapa
                // equals the protocol's k_etapa.
                DataRow drfa = ds.Tables["f_faktury"].Select("znacka ='" + drzp["id_faktura"] + "'")[0];
                DataRow[] drpol = ds.Tables["f_faktury_polozky"].Select("k_faktura=" + drfa["kod"].ToString() + " and k_etapa=" + drzp["k_etapa"]);
                drfa["vyber"] = false;
                foreach (DataRow drfap in drpol)
                {
                    drfap["k_etapa2"] = System.DBNull.Value;
                    drfap["id_objekt_nahrada"] = System.DBNull.Value;

                }
            }
            // Returns the same DataSet instance that was passed in.
            return ds;
        }

        private DataSet KontrolaZnacekFaZP(DataSet ds)
        {
            // The flag is reset on each call and set again only when something is reported below.
            BylyMazaneFAZP = false;
            // Message buffers: index 0 holds a header, and iZP and iFA count the entries written
            // after it. string.Concat over the whole array treats the remaining null slots as
            // empty.
            string[] hlasFA = new string[10000];
            string[] hlasZP = new string[10000];
            int iZP = 0;
            int iFA = 0;
            // Loads the distinct trimmed invoice marks already stored for this variant, so the
            // loop below can match imported marks against them.
            DataSet dsZnackyFA = varianta.ProvedPrikazVracejiciData(string.Format("select distinct rtrim(znacka) as znacka from f_faktury where k_varianta ={0}",
                (varianta as AspeServer.Interface.IRstrom).KodVety));
            ArrayList Arr = new ArrayList();
            ArrayList Arr2 = new ArrayList();
            foreach (DataRow dr in ds.Tables["f_faktury"].Rows)
            {
                // With ImportSeSdruzenymyZP set, rows flagged fa_sdruzeni are not checked on their
                // own. They are reached through their members via k_fa_sdruzeni.
                if(ImportSeSdruzenymyZP && Convert.ToBoolean(dr["fa_sdruzeni"]))
                {

                }
                else
                {
                    // Rows with vyber explicitly false are skipped. A DBNull vyber is not a bool,
                    // so such rows are still checked.
                    if (ImportSeSdruzenymyZP && dr["vyber"] is bool)
                    {
                        if (!Convert.ToBoolean(dr["vyber"])) {
                            continue;
                        }
                    }
                    DataRow[] drr = dsZnackyFA.Tables[0].Select("znacka='" + dr["znacka"].ToString().TrimEnd() + "'");
                    if (drr.Length > 0)
                    {
                        // Arr holds each duplicate mark once, and the matching invoice is
                        // deselected.
                        if (!Arr.Contains(drr[0]["znacka"].ToString().TrimEnd()))
                        {
                            Arr.Add(drr[0]["znacka"].ToString().TrimEnd());
                            dr["vyber"] = false;
                            // A negative k_fa_sdruzeni is the kod of the group row in the same
                            // table. For example, members 101 and 102 pointing to -5: a stored
                            // mark for 101 puts both member marks in Arr and the group row's mark
                            // in Arr2.
                            if (ImportSeSdruzenymyZP && dr["k_fa_sdruzeni"] is int && Convert.ToInt32(dr["k_fa_sdruzeni"]) < 0) //Existují sdružené faktury
                            {
                                DataRow[] drsdr1 = ds.Tables["f_faktury"].Select("kod = " + dr["k_fa_sdruzeni"]);
                                if (!Arr2.Contains(drsdr1[0]["znacka"].ToString().TrimEnd()))
                                {
                                    Arr2.Add(drsdr1[0]["znacka"].ToString().TrimEnd());
                                    drsdr1[0]["vyber"] = false;
                                    drsdr1 = ds.Tables["f_faktury"].Select("k_fa_sdruzeni = " + dr["k_fa_sdruzeni"]);
                                    foreach (DataRow item in drsdr1)
                                    {

                                        // Each member of the group is added once and deselected.
                                        if (drsdr1.Length > 0)
                                        { 
                                            if (!Arr.Contains(item["znacka"].ToString().TrimEnd()))
                                            {
                                                Arr.Add(item["znacka"].ToString().TrimEnd());
                                                item["vyber"] = false;
                                            }
                                        }
                                    }
                                }
                            }                            
                        }
                    }
                }
            }

            // Headers are filled even when nothing is found; the message is shown only when a
            // counter rises above zero.
            hlasZP[0] = StringResource.GetString("strHl3Vyber");
            hlasFA[0] = StringResource.GetString("strHl15Vyber");
            // Removes each group row found above, records it in the invoice section, and commits
            // at once so the row leaves the table.
            foreach (var item in Arr2)
            {
                iFA++;
                hlasFA[iFA] = "\n" + "Společná FA " + item.ToString().TrimEnd();
                ds.Tables["f_faktury"].Select("fa_sdruzeni = 1 and znacka ='" + item + "'")[0].Delete();
                ds.Tables["f_faktury"].AcceptChanges();
            }

            foreach (var item in Arr)
            {
                string ZP = string.Empty;
                // With ImportSeSdruzenymyZP the filter limits the match to ordinary invoices, so a
                // group row with the same mark cannot be hit.
                ds.Tables["f_faktury"].Select((ImportSeSdruzenymyZP ? "fa_sdruzeni = 0 and " : "") + "znacka ='" + item + "'")[0].Delete();
                ds.Tables["f_faktury"].AcceptChanges();
                DataRow[] drzp = ds.Tables["z_zjist_prot"].Select("id_faktura='" + item + "'");
                if (ImportSeSdruzenymyZP)
                {
                    foreach (DataRow ZPDR in drzp)
                    {
                        // A negative k_zp_sdruzeni names a shared protocol row. It is deleted and
                        // re-selected until none is left, and each deletion gets its own message
                        // line.
                        if (ZPDR["k_zp_sdruzeni"] is int && Convert.ToInt32(ZPDR["k_zp_sdruzeni"]) < 0) //Existuje sdružený ZP
                        {
                            DataRow[] drzpr = ds.Tables["z_zjist_prot"].Select("kod = " + ZPDR["k_zp_sdruzeni"]);
                            while (drzpr.Length > 0)
                            {
                                iZP++;
                                hlasZP[iZP] = "\n" + "Společný ZP " + drzpr[0]["znacka"].ToString().TrimEnd();
                                drzpr[0].Delete();
                                ds.Tables["z_zjist_prot"].AcceptChanges();
                                drzpr = ds.Tables["z_zjist_prot"].Select("kod = " + ZPDR["k_zp_sdruzeni"]);
                            }
                        }
                    }
                }
                // jsouvalory marks an invoice already reported through protocols or valor
                // protocols. When it stays false, the invoice is listed on its own in the invoice
                // section.
                bool jsouvalory = false;

                // Select returns a snapshot array, so each delete is followed by a fresh Select
                // until nothing matches. Sub-items go first, then items, then the protocol.
                while (drzp.Length > 0)
                {
                    jsouvalory = false;
                    DataRow[] drpol = ds.Tables["z_polozky"].Select("k_zjist_protokol =" + drzp[0]["kod"]);
                    while (drpol.Length > 0)
                    {
                        DataRow[] drsp = ds.Tables["z_polozky_subd"].Select("k_z_polozka =" + drpol[0]["kod"]);
                        while (drsp.Length > 0)
                        {
                            drsp[0].Delete();
                            ds.Tables["z_polozky_subd"].AcceptChanges();
                            drsp = ds.Tables["z_polozky_subd"].Select("k_z_polozka =" + drpol[0]["kod"]);
                        }
                        drpol[0].Delete();
                        ds.Tables["z_polozky_subd"].AcceptChanges();
                        drpol = ds.Tables["z_polozky"].Select("k_zjist_protokol =" + drzp[0]["kod"]);
                    }
                    // Builds a comma list of protocol marks, for example "P1, P2" for two
                    // protocols, which becomes "Fa F7 se ZP P1, P2".
                    if (ZP == string.Empty)
                    {
                        ZP = drzp[0]["znacka"].ToString();
                    }
                    else
                    {
                        ZP = ZP + ", " + drzp[0]["znacka"].ToString();
                    }
                    drzp[0].Delete();
                    ds.AcceptChanges();
                    drzp = ds.Tables["z_zjist_prot"].Select("id_faktura='" + item + "'");
                }
                if (ZP != string.Empty)
                {
                    iZP++;
                    hlasZP[iZP] = "\n" + "Fa " + item + " se ZP " + ZP;
                    jsouvalory = true;
                }

                // Valor protocols of the invoice lose their z_objekty_valor rows first. Select
                // skips rows already marked deleted, so the loops advance without AcceptChanges.
                drzp = ds.Tables["z_valor_zjist_prot"].Select("id_faktura='" + item + "'");
                while (drzp.Length > 0)
                {
                    jsouvalory = true;
                    iZP++;
                    DataRow[] drpol = ds.Tables["z_objekty_valor"].Select("k_zjist_prot =" + drzp[0]["kod"]) ;
                    while (drpol.Length > 0)
                    {
                        drpol[0].Delete();
                        drpol = ds.Tables["z_objekty_valor"].Select("k_zjist_prot =" + drzp[0]["kod"]);
                    }
                    hlasZP[iZP] = "\n" + StringResource.GetString("strHl5Vyber") + item + " " + StringResource.GetString("strHl4Vyber") + " " + drzp[0]["znacka"];
                    drzp[0].Delete();
                    drzp = ds.Tables["z_valor_zjist_prot"].Select("id_faktura='" + item + "'");
                }
                // Only an invoice with neither protocols nor valor protocols gets a plain "Fa"
                // entry.
                if (!jsouvalory)
                {
                    iFA++;
                    hlasFA[iFA] = "\n" + "Fa " + item ;
                }
                
            }
            ds.AcceptChanges();

            Arr = new ArrayList();
            // Second check against stored protocols that have an invoice but no stage. An imported
            // valor protocol with such a mark loses its invoice and its valor objects.
            DataSet dscisloval = varianta.ProvedPrikazVracejiciData(string.Format("select distinct rtrim(znacka) as znacka from z_zjist_prot where  k_etapa is null and k_faktura is not null and k_varianta ={0}",
                (varianta as AspeServer.Interface.IRstrom).KodVety));
            // The valor protocol rows themselves are only queued here and deleted in the later
            // loop, so this foreach never deletes rows from the collection it is walking.
            foreach (DataRow dr in ds.Tables["z_valor_zjist_prot"].Rows)
            {
                DataRow[] drr = dscisloval.Tables[0].Select("znacka='" + dr["znacka"].ToString().TrimEnd() + "'");
                if (drr.Length > 0)
                {
                    iZP++;
                    Arr.Add(drr[0]["znacka"].ToString().TrimEnd());
                    ds.Tables["f_faktury"].Select("znacka ='" + dr["id_faktura"].ToString().TrimEnd() + "'")[0].Delete();
                    hlasZP[iZP] = " \n" + "Valor FA " + dr["id_faktura"].ToString().TrimEnd() + " s valor ZP" + drr[0]["znacka"].ToString().TrimEnd();
                    DataRow[] drpol = ds.Tables["z_objekty_valor"].Select("k_zjist_prot =" + dr["kod"]);
                    while (drpol.Length > 0)
                    {
                        drpol[0].Delete();
                        ds.Tables["z_objekty_valor"].AcceptChanges();
                        drpol = ds.Tables["z_objekty_valor"].Select("k_zjist_prot =" + dr["kod"]);
                    }
                    // Arr mixes marks and kod values, but the loop below filters
                    // z_valor_zjist_prot by kod. Only the kod entries are used there; the marks
                    // are skipped.
                    Arr.Add(dr["kod"]);
                    ds.AcceptChanges();

                }
            }
            // Protocol lines come first, then a newline and the invoice lines. For example, iZP =
            // 0 and iFA = 2 give just the invoice header and two "Fa" lines.
            string hl = string.Empty;
            if (iZP > 0)        
            {
                hl = string.Concat(hlasZP);
                BylyMazaneFAZP = true;
            }
            if (iFA > 0)
            {
                if (iZP > 0) 
                    hl = string.Concat(hl, "\n", string.Concat(hlasFA));
                else
                    hl = string.Concat(hlasFA);
                BylyMazaneFAZP = true;
            }
            if (BylyMazaneFAZP)
            {
                MessageBox.Show(hl, StringResource.GetString("strALDEMEX"), MessageBoxButtons.OK);
            }
            // String entries are marks and are skipped; the numeric entries are valor protocol kod
            // values, which are now deleted.
            foreach (var item in Arr)
            {
                if (item is string)
                {
                    continue;
                }
                DataRow[] drpol = ds.Tables["z_valor_zjist_prot"].Select("kod=" + item);
                while (drpol.Length > 0)
                {
                    drpol[0].Delete();
                    ds.AcceptChanges();
                    drpol = ds.Tables["z_valor_zjist_prot"].Select("kod=" + item);
                }
                ds.AcceptChanges();
            }

            Arr = new ArrayList();
            // For each protocol with a target stage, asks the database whether a protocol with the
            // same mark is already invoiced in that stage. Apostrophes in the mark are doubled to
            // keep the SQL literal intact. This makes one query per row.
            DataRow[] drArr = ds.Tables["z_zjist_prot"].Select("k_etapa2>0");
            foreach (DataRow drr in drArr)
            {
                DataSet ds1 = varianta.ProvedPrikazVracejiciData(string.Format("select * from z_zjist_prot where k_faktura is not null and k_etapa ={0} and rtrim(znacka)='{1}'",
                     drr["k_etapa2"], drr["znacka"].ToString().TrimEnd().Replace("'", "''")));
                if (ds1 != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                {
                    // A match clears the target stage and deselects the protocol and its invoice.
                    // It also unlinks that invoice's items for the protocol's k_etapa, as
                    // PromazavaniZPBezPrirPolozek does.
                    drr["k_etapa2"] = System.DBNull.Value;
                    drr["etapa2"] = System.DBNull.Value;
                    drr["etapazn2"] = System.DBNull.Value;
                    drr["vyber"] = false;
                    ds.Tables["f_faktury"].Select("znacka ='" + drr["id_faktura"] + "'")[0]["vyber"] = false;
                    DataRow[] drfpol = ds.Tables["f_faktury_polozky"].Select("k_etapa=" + drr["k_etapa"] + " and k_faktura =" + ds.Tables["f_faktury"].Select("znacka ='" + drr["id_faktura"] + "'")[0]["kod"]);
                    foreach (DataRow drf in drfpol)
                    {
                        drf["k_etapa2"] = System.DBNull.Value;
                        drf["id_objekt_nahrada"] = System.DBNull.Value;
                    }

                }
            }
            ds.AcceptChanges();
            return ds;
        }


        private void NactiCombo2()
        {
            // Nacitam stays true while the items are rebuilt and is reset at the end.
            Nacitam = true;
            // The supplier list is loaded once and reused on later calls.
            if (dsDodavatele == null)
            {
                dsDodavatele = _hlavni.modulRealizace.VratDodavateleStavby(_hlavni.kodVarianty);
            }
            comboBox2.Text = "";
            comboBox2.Items.Clear();
            // c is the index of the current table row, and d receives the index of the row whose
            // kod equals KodDodavatele. When KodDodavatele is zero or less, d stays -1.
            int c = -1;
            int d = -1;
            foreach (DataRow dr in dsDodavatele.Tables[0].Rows)
            {
                c++;
                comboBox2.Items.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
                if (KodDodavatele > 0)
                {
                    if (Convert.ToInt32(dr["kod"]) == KodDodavatele)
                    {
                        d = c;
                    }
                }
            }
            // When no stored supplier matches, the first supplier is selected and stored. An empty
            // supplier table leaves nothing selected.
            if (d == -1 && dsDodavatele.Tables[0].Rows.Count > 0)
            {
                comboBox2.SelectedIndex = 0;
                KodDodavatele = Convert.ToInt32(dsDodavatele.Tables[0].Rows[0]["kod"]);
            }
            else
            {
                // Selects the stored supplier's item. d is -1 here only when the table is empty.
                comboBox2.SelectedIndex = d;
            }
            Nacitam = false;
        }

        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only one page block runs per click by index. The page 1 block may raise
            // SelectedIndex itself, and the check at the end then sees the new index in the same
            // click.
            bylZpet = false;
            if (wizardControl1.SelectedIndex == 0)
            {
                // With radioButton7 checked, a negative supplier key keeps the wizard on page 0.
                if (this.KodDodavatele < 0 && this.radioButton7.Checked)
                {
                    MessageBox.Show(StringResource.GetString("strVzberteDod"), StringResource.GetString("strALDEMEX"));
                    e.Cancel = true;
                    return;
                }
                chBSubdodavky.Checked = ImportSubd;
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                this.nastavEnablePrvniStranky(false);
                // Next becomes available only when the lookup text box holds non-blank text.
                wizardControl1.EnableNextButton = ucAutoLookUpTextBox1.AspeTextBox.Text.Trim() != string.Empty ? Crownwood.Magic.Controls.WizardControl.Status.Yes : Crownwood.Magic.Controls.WizardControl.Status.No;
                if (typ_F == TYP_FIRMY.Dodavatel)
                {
                }
                else
                {
                    wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                }
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
            if (wizardControl1.SelectedIndex == 1)
            {
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                // An empty grid or a missing dataset stops on page 1 with the same message.
                if (fg.Rows.Count == 0)
                {
                    MessageBox.Show(StringResource.GetString("strNejsouData"), StringResource.GetString("strALDEMEX"));
                    e.Cancel = true;
                    return;
                }
                if (dsFaktury == null)
                {
                    MessageBox.Show(StringResource.GetString("strNejsouData"), StringResource.GetString("strALDEMEX"));
                    e.Cancel = true;
                    return;
                }

                // A true result cancels the step with no message shown here.
                if (NejsouPrirInvestory(dsFaktury))
                {
                    e.Cancel = true;
                    return;
                }


                if (!JeCoImportovat(dsFaktury))
                {
                    // With TELDAREL set and a non-empty hlaseni, the message is formatted to
                    // include hlaseni.
                    if (TELDAREL && hlaseni != string.Empty)
                    {
                        MessageBox.Show(string.Format(StringResource.GetString("strNejsouDataTELDAREL"), hlaseni)
                            , StringResource.GetString("strALDEMEX"));
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strNejsouData"), StringResource.GetString("strALDEMEX"));
                    }
                    e.Cancel = true;
                    return;
                }

                // sel finds selected invoices whose dod_pl/inv_pl flags belong to the other party,
                // with prenes_DPH 1 or 2; these block the import. sel2 finds the reverse
                // combination, which only asks for confirmation. For other company types sel stays
                // empty.
                string sel = string.Empty;
                string sel2 = string.Empty;
                if (typ_F == TYP_FIRMY.Investor)
                {
                    sel = "vyber = true and dod_pl = true and ((prenes_DPH = 1) or (prenes_DPH = 2)) and inv_pl = false";
                }
                else if (typ_F == TYP_FIRMY.Dodavatel)
                {
                    sel = "vyber = true and dod_pl = false and ((prenes_DPH = 1) or (prenes_DPH = 2)) and inv_pl = true";
                }

                if (typ_F == TYP_FIRMY.Investor)
                {
                    sel2 = "vyber = true and dod_pl = false and ((prenes_DPH = 1)or(prenes_DPH = 2)) and inv_pl = true";
                }
                else
                {
                    sel2 = "vyber = true and dod_pl = true and ((prenes_DPH = 1)or(prenes_DPH = 2)) and inv_pl = false";
                }

                DataRow[] drXML = new DataRow[0];
                if (sel != string.Empty)
                {
                    drXML = dsFaktury.Tables["f_faktury"].Select(sel);
                }
                DataRow[] drXMLInvestor = new DataRow[0];
                if (sel2 != string.Empty)
                {
                    drXMLInvestor = dsFaktury.Tables["f_faktury"].Select(sel2);
                }
                // Lists each blocking partner once, as "znacka-nazev" from c_partneri, then
                // cancels the step.
                if (drXML.Length > 0)
                {
                    string s = string.Empty;
                    if (typ_F == TYP_FIRMY.Investor)
                    {
                        s = StringResource.GetString("strImpFaInv");
                    }
                    else
                    {
                        s = StringResource.GetString("strImpFADOD");
                    }

                    ArrayList Arr = new ArrayList();
                    foreach (DataRow dr in drXML)
                    {
                        int p = -1;
                        if (typ_F == TYP_FIRMY.Investor)
                        {
                            p = (int)dr["k_investor"];
                        }
                        else
                        {
                            p = (int)dr["k_dodavatel"];
                        }

                        if (!Arr.Contains(p))
                        {
                            Arr.Add(p);
                            object obj = ((_hlavni.varianta as AspeServer.Interface.IRstrom).VratHodnotuZJineTabulky(p, "c_partneri", "rtrim(znacka)+'-'+ rtrim(nazev)"));
                            s += "\n " + obj;
                        }
                    }
                    this.bylastr = true;
                    MessageBox.Show(s, StringResource.GetString("strALDEMEX"), MessageBoxButtons.OK);
                    e.Cancel = true;
                    return;
                }

                if (drXMLInvestor.Length > 0)
                {
                    string s = "";
                    if (typ_F == TYP_FIRMY.Investor)
                    {
                        s = StringResource.GetString("strFirmaDOD");
                    }
                    else
                    {
                        s = StringResource.GetString("strFirmaInv");
                    }
                    // Yes continues; No sets bylastr and cancels.
                    if (MessageBox.Show(s, StringResource.GetString("strALDEMEX"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {

                    }
                    else
                    {
                        this.bylastr = true;
                        e.Cancel = true;
                        return;
                    }
                }

                    wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                    wizardControl1.ShowCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    // Unless both overdraw permissions are true, the lines from
                    // LogPrecerpaniPolozek are shown. Any lines at all keep the wizard here with
                    // Next disabled and Back and Cancel available; an empty result moves straight
                    // to the next page.
                    if (!PovolitPrecerpaniProv || !PovolitPrecerpaniFakt)
                    {
                        Arr = LogPrecerpaniPolozek();
                        if (Arr.Count > 0)
                        {
                            rTBPrecerpani.Clear();
                            foreach (var item in Arr)
                            {
                                rTBPrecerpani.AppendText(item.ToString());
                                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                                wizardControl1.ShowCancelButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                                wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                            }

                        }
                        else
                        {
                            wizardControl1.SelectedIndex++;
                        }
                    }
                    else
                    {
                        wizardControl1.SelectedIndex++;
                    }
            }
            // && binds tighter than ||, so the import runs on page 3, or on page 2 when
            // wizardPage4 is not among the tab pages. A false result keeps the page.
            if (wizardControl1.SelectedIndex == 3 || wizardControl1.SelectedIndex == 2 && !wizardControl1.TabControl.Contains(wizardPage4))
            {
                if (!Importuj())
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Kód k provedení importu
        /// </summary>
        private bool Importuj()
        {
            // Any unit assignment without kod2 stops the import with no message, and the caller
            // then cancels navigation.
            if (dsPrirazeniUtvary.Tables[0].Select("kod2 is null").Length != 0)
            {
                return false;
            }
            else
            {
                // NahradHodnoty runs before the module is opened and the dataset is saved.
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                NahradHodnoty();
                AspeServer.Interface.IFakturace imod = this.modulRealizace.OtevriFakturaci(-1);

                // This local byte hides the varianta field used elsewhere in the class, so here it
                // is just 0.
                byte varianta = 0;
                // prepisDPH is 1 when the checkbox is checked, otherwise 0.
                this.prepisDPH = chBOdpocitatDane.Checked ? (byte)1 : (byte)0;
                ArrayList list = imod.UlozFakturaciPoImportu(dsFaktury,(int)varianta /*0 -novy utvar*/,
                     this._hlavni.kodVarianty,this.prepisDPH, ImportSeSdruzenymyZP, false);
                // Every element of the returned list must be a string for this foreach cast to
                // succeed. Each one is appended to the log as it is.
                foreach (string s in list)
                {
                    richTextBox1.AppendText(s);
                }
                // After saving, Next and Back are disabled and Finish stays enabled.
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;   
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                return  true;
            }

        }



    }//class
}//namespace
