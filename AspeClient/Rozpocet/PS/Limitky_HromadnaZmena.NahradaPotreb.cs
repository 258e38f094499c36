/*
 * Replaces chosen items in the first grid's table with one item picked in a replacement dialog,
 * and moves the chosen child rows of the second table under it. The button handler first checks
 * that the selection holds an item whose typ_zadani is 0; when the current row decides, that item
 * must also have chosen children. It then builds a new grid1 row with a fresh rozlis value and a
 * matching limitky_kalk row in dsZmeny. Each moved child row takes that rozlis and gets a
 * limitky_pr change row, while dtNahrazenePKV records the original item and the moved child codes.
 * Items whose children all moved are deleted and the others stay with vybrano cleared, after which
 * the new row is inserted at the current grid position and the selection sets are updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace AspeClient.Rozpocet.PS
{
    public partial class Limitky_HromadnaZmena : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Runs the whole replacement in one pass. It validates the selection, opens
        /// frmNahradaVybranychPotreb, and only on OK builds the new item and moves child rows. The
        /// final loops over hromadnaSmazPKV and hromadnaPridejPKV, and the reset of the flags and
        /// vybranePR, run whether or not the dialog was confirmed.
        /// </summary>
        private void bNahradaVybrPotreb_Click(object sender, EventArgs e)
        {
            // pokud nejsou nějaké potřeby vybrány a nebo grid nemají žádný záznam - return;
            if ((vybranePRHromadne.Count == 0 && vybranePKV.Count != 0) || (c1TrueDBGrid1.VisibleRows == 0)) return;

            // zrušit chytaní první zeleně prac položky
            Int32 hodnotaRadku = c1TrueDBGrid1.FirstRow;
            // Commits pending edits in both tables so that the row removals and insertions below
            // start from a clean row state.
            ds_grid1.Tables[nazev1].AcceptChanges();
            ds_grid1.Tables[nazev2].AcceptChanges();
            // Restores the first visible row saved before AcceptChanges, so the grid stays
            // scrolled where the user left it.
            c1TrueDBGrid1.FirstRow = hodnotaRadku;

            // Reused later as the result flag of each scan of grid rows.
            Boolean exist = false;
            // With no item selected in vybranePKV, the grid's current row alone decides whether
            // replacement may run.
            if (vybranePKV.Count == 0)
            {
                // pokud byla vybrána pouze práce a není typ_zadani 0 - return;
                if ((Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"] != 0)
                {
                    MessageBox.Show(StringResource.GetString("strLimitkyZmenaNahrazeni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Select returns an array, and the first row whose rozlis equals the current grid
                // row's rozlis is taken as the item.
                DataRow pkvRow = ds_grid1.Tables[nazev1].Select("rozlis = " + (Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0];
                Boolean obsahovaneVybranePoloze = false;
                // Looks for at least one child row under that rozlis with vybrano set. If none is
                // found, the method returns without a message.
                foreach (DataRow prRow in ds_grid1.Tables[nazev2].Select("rozlis = " + (Int32)pkvRow["rozlis"]))
                {
                    if ((Boolean)prRow["vybrano"])
                    {
                        obsahovaneVybranePoloze = true;
                        break;
                    }
                }

                if (!obsahovaneVybranePoloze) return;
            }
            else
            {
                // pokud není vybrána žádná položka s typ_zadani 0, nedovol spustit nahrazení
                exist = false;
                // At least one selected item code must match a grid row with typ_zadani 0. A match
                // with any other typ_zadani ends the scan for that code only, and the next code is
                // tried.
                foreach (Int32 vybranaKodPKV in vybranePKV)
                {
                    // The grid is read by index up to the table's row count, so grid row i is
                    // compared rather than table row i.
                    for (Int32 i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                        {
                            // An empty rozlis cell ends the scan.
                            if (c1TrueDBGrid1[i, "rozlis"].ToString() == "") break;
                            if ((Int32)c1TrueDBGrid1[i, "rozlis"] == vybranaKodPKV)
                            {
                                if ((Int32)c1TrueDBGrid1[i, "typ_zadani"] != 0) break;
                                exist = true;
                                break;
                            }
                        }

                        // One qualifying item is enough, so the outer loop also stops.
                        if (exist) break;
                }

                // No selected item had typ_zadani 0, so the message is shown and nothing is
                // changed.
                if (!exist)
                {
                    MessageBox.Show(StringResource.GetString("strLimitkyZmenaNahrazeni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // hromadnaZmena stays true until the last line. The two lists start empty here, and
            // whatever they hold after the dialog is applied to the selection sets at the end.
            hromadnaZmena = true;
            hromadnaSmazPKV.Clear();
            hromadnaPridejPKV.Clear();

            frmNahradaVybranychPotreb frm = new frmNahradaVybranychPotreb();
            // Everything that changes data happens only when the dialog returns OK. On cancel,
            // only the closing selection updates and resets run.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // změnit hodnoty v gridu1
                DataRow drPKV = frm._PolKalkRow;
                // The new grid1 row is created here but is added to the table only after all child
                // rows have been moved.
                drNahrazenePKV = ds_grid1.Tables[nazev1].NewRow();
                
                // Incrementing rozlisKod yields the key shared by the new grid row, its
                // limitky_kalk change row, every moved child row and the new dtNahrazenePKV
                // records. For example, if rozlisKod was 41, all of them get 42.
                rozlisKod += 1;
                drNahrazenePKV["vybrano"] = false;
                drNahrazenePKV["check"] = true;
                drNahrazenePKV["znacka"] = drPKV["znacka"];
                drNahrazenePKV["znacka_pkv"] = drPKV["znacka_pkv"];
                drNahrazenePKV["znacka_pkv_novy"] = "";
                drNahrazenePKV["nazev"] = drPKV["nazev"];
                drNahrazenePKV["nazev_novy"] = drPKV["nazev"];

                // A source row with a quantity has that quantity scaled by the dialog coefficient,
                // for example 10 × 1.5 = 15, and the original price comes from jc_puv. Without a
                // quantity, the quantity comes from SpocitatMnozstviZaVybranePolPKV and the
                // original price from jc.
                if (drPKV["mnozstvi"] != DBNull.Value)
                {
                    drNahrazenePKV["mnozstvi"] = ((decimal)(drPKV["mnozstvi"]) * frm._Koeficient);
                    drNahrazenePKV["joc_puv"] = drPKV["jc_puv"]; 
                }
                else
                {
                    drNahrazenePKV["mnozstvi"] = SpocitatMnozstviZaVybranePolPKV();
                    drNahrazenePKV["joc_puv"] = drPKV["jc"]; 
                }

                drNahrazenePKV["joc"] = drPKV["jc"];
                // The new row starts with a zero percentage; VypoctiProcento is called after the
                // insert.
                drNahrazenePKV["procento"] = 0;
                drNahrazenePKV["zmena_joc"] = drPKV["jc"];
                // Price is quantity × unit price, using the quantity already set above; the
                // coefficient is applied here only when it was not already applied to the
                // quantity. For example, 15 × 200 = 3000.
                drNahrazenePKV["kalk_cena"] = ((decimal)drNahrazenePKV["mnozstvi"] * (drPKV["mnozstvi"] != DBNull.Value ? 1m : frm._Koeficient) * (decimal)drPKV["jc"]);
                drNahrazenePKV["mj"] = drPKV["mj"];
                drNahrazenePKV["mj_novy"] = "";
                drNahrazenePKV["procento_ceny"] = 0;

                // A source supplier is stored with a display text of the form "[code] name".
                // Without one, k_dodavatel gets -2, which is the value the limitky_kalk step below
                // tests for.
                if (drPKV["k_dodavatel"] != DBNull.Value)
                {
                    drNahrazenePKV["k_dodavatel"] = drPKV["k_dodavatel"];
                    drNahrazenePKV["dodavatel"] = "[" + drPKV["dodavatel"] + "] " + drPKV["dodavatel_nazev"];
                }
                else
                {
                    drNahrazenePKV["k_dodavatel"] = -2;
                }

                drNahrazenePKV["dodavatel_novy"] = "";
                drNahrazenePKV["dodavatel_zmena"] = false;
                // The p_ columns hold the source item's values, while the _novy and _zmena columns
                // start empty, false or -2.
                drNahrazenePKV["p_znacka"] = drPKV["znacka"];
                drNahrazenePKV["p_pkv"] = drPKV["k_typ_pkv"];
                drNahrazenePKV["p_pkv_novy"] = -2;
                drNahrazenePKV["p_mj"] = drPKV["k_mj"];
                drNahrazenePKV["p_nazev"] = drPKV["nazev"];
                drNahrazenePKV["k_mj"] = -2;

                drNahrazenePKV["mj_zmena"] = false;
                drNahrazenePKV["nazev_zmena"] = false;
                drNahrazenePKV["k_dod_novy"] = -2;
                drNahrazenePKV["rozlis"] = rozlisKod;
                // typ_zadani 0 matches the value the validation above requires, so a replacement
                // row can itself be replaced later.
                drNahrazenePKV["typ_zadani"] = 0;

                // pridat novy radek do dsZmeny
                DataRow dataRow = dsZmeny.Tables["limitky_kalk"].NewRow();
                dataRow["k_limitka"] = rozlisKod;
                dataRow["stav"] = 2;
                dataRow["dz"] = drPKV["znacka"].ToString();
                dataRow["k_typ_pkv"] = drPKV["k_typ_pkv"];
                dataRow["znacka_potreby"] = drPKV["znacka"].ToString();
                dataRow["nazev_potreby"] = drPKV["nazev"];

                // The supplier is copied only when the grid row holds a real one, not the -2
                // marker; otherwise the column is left at its default.
                if ((Int32)drNahrazenePKV["k_dodavatel"] != -2)
                {
                    dataRow["k_dodavatel"] = (Int32)drNahrazenePKV["k_dodavatel"];
                }

                dataRow["k_mj_potreby"] = drPKV["k_mj"];
                dataRow["jc_potreby"] = drPKV["jc"];
                // A missing jhm1 or jhm2 is stored as 0 instead of DBNull.
                dataRow["jhm1"] = (drPKV["jhm1"] != DBNull.Value) ? drPKV["jhm1"] : 0;
                dataRow["jhm2"] = (drPKV["jhm2"] != DBNull.Value) ? drPKV["jhm2"] : 0;
                dsZmeny.Tables["limitky_kalk"].Rows.Add(dataRow);
                
                // pokud budu mazat celou polozku PKV tak nepřidávej principiální pracovní položky
                Boolean all = false;

                // Collects the codes of the child rows moved under rozlisKod for the item being
                // processed.
                kodyPRpamet.Clear();
                // pokud byla v gridu1 vybraná nejaká polozka tak se nahrazují všechny pr položky
                // kterak jen ty vybrané a pokud ne, tak se nahradí celý PKV
                Boolean vybranoVPKV = false;
                // If any grid row has vybrano set, every selected row is processed. Otherwise only
                // the grid's current row is processed.
                for (Int32 i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                {
                    if (c1TrueDBGrid1[i, "rozlis"].ToString() == "") break;
                    if ((Boolean)c1TrueDBGrid1[i, "vybrano"])
                    {
                        vybranoVPKV = true;
                        break;
                    }
                }

                if (vybranoVPKV)
                {
                    // Select returns an array, so rows can be removed from the table inside this
                    // loop without disturbing the iteration.
                    foreach (DataRow r in ds_grid1.Tables[nazev1].Select("vybrano = true"))
                    {
                        exist = false;
                        for (Int32 i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                        {
                            if (c1TrueDBGrid1[i, "rozlis"].ToString() == "") break;
                            if ((Int32)c1TrueDBGrid1[i, "rozlis"] == (Int32)r["rozlis"])
                            {
                                // Selected items with typ_zadani 1 or 2 are skipped, and only
                                // other values go on to replacement.
                                if ((Int32)c1TrueDBGrid1[i, "typ_zadani"] == 1 || (Int32)c1TrueDBGrid1[i, "typ_zadani"] == 2) break;
                                exist = true;
                                break;
                            }
                        }
                        
                        if (exist)
                        {
                            // all becomes true as soon as one child row of this item is missing
                            // from vybranePRHromadne, meaning it will not be moved.
                            all = false;
                            foreach (DataRow prRow in ds_grid1.Tables[nazev2].Select("rozlis = " + (Int32)r["rozlis"]))
                            {
                                if (!vybranePRHromadne.Contains((Int32)prRow["kod"])) all = true;
                            }

                            // For each selected child code that belongs to this item, the child
                            // row is re-keyed to rozlisKod, remembered, and logged as a limitky_pr
                            // change row.
                            kodyPRpamet.Clear();
                            foreach (Int32 vybranaKodPR in vybranePRHromadne)
                            {
                                if (ds_grid1.Tables[nazev2].Select("kod = " + vybranaKodPR + " AND rozlis = " + r["rozlis"]).Length != 0)
                                {
                                    DataRow polKalkRow = ds_grid1.Tables[nazev2].Select("kod = " + vybranaKodPR + " AND rozlis = " + r["rozlis"])[0];
                                    // Re-keying rozlis is what moves the child row from the old
                                    // item to the new one in the second table.
                                    polKalkRow["rozlis"] = rozlisKod;
                                    kodyPRpamet.Add((Int32)polKalkRow["kod"]);

                                    // do dsZmeny sečíst zmeny u pracovních položek - kvůli typu zadání, těsně před realizačními úpravami se slučují
                                    DataRow datarow = dsZmeny.Tables["limitky_pr"].NewRow();
                                    datarow["k_vety"] = (Int32)polKalkRow["k_vety"];
                                    datarow["k_polozka_kalk"] = (Int32)polKalkRow["kod"];
                                    datarow["k_limitka"] = (Int32)polKalkRow["rozlis"];
                                    dsZmeny.Tables["limitky_pr"].Rows.Add(datarow);
                                }
                            }

                            // The history and removal steps run only when this item actually lost
                            // child rows.
                            if (kodyPRpamet.Count != 0)
                            {
                                // odstranit vybrane kodyPR z vybranePR
                                foreach (Int32 rmkod in kodyPRpamet)
                                {
                                    // Removing the moved codes keeps them from matching again for
                                    // another selected item in this loop.
                                    vybranePRHromadne.Remove(rmkod);
                                }

                                // No record is keyed by the old rozlis, so a new record keyed by
                                // rozlisKod keeps the original item's values and the moved child
                                // codes.
                                if (dtNahrazenePKV.Select("kodPKV = " + (Int32)r["rozlis"]).Length == 0)
                                {
                                    // pokud neeexistuje, daj prvni kod roste
                                    DataRow row = dtNahrazenePKV.NewRow();
                                    row["kodPKV"] = rozlisKod;
                                    row["text"] = String.Format("Původní položka: {0} - {1}", r["znacka"].ToString().Trim(), r["nazev"].ToString().Trim());
                                    row["znacka"] = r["znacka"].ToString().Trim();
                                    row["nazev"] = r["nazev"].ToString().Trim();
                                    row["znacka_pkv"] = r["znacka_pkv"].ToString().Trim();
                                    row["joc_puv"] = (decimal)r["joc_puv"];
                                    row["joc"] = (decimal)r["joc"];
                                    row["kalk_cena"] = (decimal)r["kalk_cena"];
                                    row["mj"] = r["mj"].ToString().Trim();
                                    row["procento_ceny"] = (decimal)r["procento_ceny"];
                                    row["dodavatel"] = r["dodavatel"].ToString().Trim();
                                    row["k_dodavatel"] = (Int32)r["k_dodavatel"];
                                    row["p_pkv"] = (Int32)r["p_pkv"];
                                    row["p_mj"] = (Int32)r["p_mj"];
                                    row["p_nazev"] = r["p_nazev"];
                                    row["kodPolozky"] = (Int32)r["kodPolozky"];
                                    // A clone is stored because kodyPRpamet is cleared and
                                    // refilled for the next item.
                                    row["kody_PR"] = kodyPRpamet.Clone();
                                    dtNahrazenePKV.Rows.Add(row);
                                }
                                else if (!all)
                                {
                                    // pokud nema nahrazen vsechny polozky a existuje, vymen kodPKV
                                    foreach (DataRow dr in dtNahrazenePKV.Select("kodPKV = " + (Int32)r["rozlis"]))
                                    {
                                        // DataRow falls back to a case-insensitive column match,
                                        // so KodPKV writes the kodPKV column.
                                        dr["KodPKV"] = rozlisKod;
                                    }
                                }
                                else if (dtNahrazenePKV.Select("kodPKV = " + (Int32)r["rozlis"]).Length != 0)
                                {

                                    // For example, a record holding codes {5, 6, 7} with 6 just
                                    // moved keeps {5, 7} under the old key. A new record {6} is
                                    // added under rozlisKod, and a record whose list becomes empty
                                    // is removed.
                                    Boolean exist2 = false;
                                    ArrayList kodyPRpameto2 = new ArrayList();
                                    List<DataRow> newDR = new List<DataRow>();
                                    List<DataRow> oldDR = new List<DataRow>();
                                    foreach (DataRow row in dtNahrazenePKV.Select("kodPKV = " + (Int32)r["rozlis"]))
                                    {
                                        exist2 = false;
                                        kodyPRpameto2.Clear();

                                        foreach (Int32 kodpr in kodyPRpamet)
                                        {
                                            // The stored ArrayList is changed in place, so the old
                                            // record loses the moved codes immediately.
                                            if (((ArrayList)row["kody_PR"]).Contains(kodpr))
                                            {
                                                ((ArrayList)row["kody_PR"]).Remove(kodpr);
                                                kodyPRpameto2.Add(kodpr);
                                                exist2 = true;
                                            }
                                        }

                                        if (exist2)
                                        {
                                            DataRow newRow = dtNahrazenePKV.NewRow();
                                            newRow["KodPKV"] = rozlisKod;
                                            newRow["text"] = row["text"];
                                            newRow["znacka"] = row["znacka"];
                                            newRow["nazev"] = row["nazev"];
                                            newRow["znacka_pkv"] = row["znacka_pkv"];
                                            newRow["joc_puv"] = row["joc_puv"];
                                            newRow["joc"] = row["joc"];
                                            newRow["kalk_cena"] = row["kalk_cena"];
                                            newRow["mj"] = row["mj"];
                                            newRow["procento_ceny"] = row["procento_ceny"];
                                            newRow["dodavatel"] = row["dodavatel"];
                                            newRow["k_dodavatel"] = row["k_dodavatel"];
                                            newRow["p_pkv"] = row["p_pkv"];
                                            newRow["p_mj"] = row["p_mj"];
                                            newRow["p_nazev"] = row["p_nazev"];
                                            newRow["kodPolozky"] = row["kodPolozky"];
                                            newRow["kody_PR"] = kodyPRpameto2.Clone();
                                            newDR.Add(newRow);

                                            if (((ArrayList)row["kody_PR"]).Count == 0)
                                            {
                                                oldDR.Add(row);
                                            }
                                        }
                                    }

                                    // New records are added and emptied ones removed only after
                                    // the scan of the old-key records has finished.
                                    foreach (DataRow a in newDR)
                                    {
                                        dtNahrazenePKV.Rows.Add(a);
                                    }

                                    foreach (DataRow a in oldDR)
                                    {
                                        dtNahrazenePKV.Rows.Remove(a);
                                    }
                                }
                                else
                                {
                                    // existuje a ale nahrazuji jen určité pr položky
                                    DataRow row = dtNahrazenePKV.NewRow();
                                    row["kodPKV"] = rozlisKod;
                                    row["text"] = String.Format("Původní položka: {0} - {1}", r["znacka"].ToString().Trim(), r["nazev"].ToString().Trim());
                                    row["znacka"] = r["znacka"].ToString().Trim();
                                    row["nazev"] = r["nazev"].ToString().Trim();
                                    row["znacka_pkv"] = r["znacka_pkv"].ToString().Trim();
                                    row["joc_puv"] = (decimal)r["joc_puv"];
                                    row["joc"] = (decimal)r["joc"];
                                    row["kalk_cena"] = (decimal)r["kalk_cena"];
                                    row["mj"] = r["mj"].ToString().Trim();
                                    row["procento_ceny"] = (decimal)r["procento_ceny"];
                                    row["dodavatel"] = r["dodavatel"].ToString().Trim();
                                    row["k_dodavatel"] = (Int32)r["k_dodavatel"];
                                    row["p_pkv"] = (Int32)r["p_pkv"];
                                    row["p_mj"] = (Int32)r["p_mj"];
                                    row["p_nazev"] = r["p_nazev"];
                                    row["kodPolozky"] = (Int32)r["kodPolozky"];
                                    row["kody_PR"] = kodyPRpamet.Clone();
                                    dtNahrazenePKV.Rows.Add(row);
                                }
                                
                                // odstraneni pkv polozky, ted uz neexistuje v gridu1 a ma se smazat i ve vybranychPKV
                                vybranePKV.Remove((Int32)r["rozlis"]);

                                // pokud uz mam vlozeny vsechny pr polozky
                                if (!all)
                                {
                                    foreach (DataRow row in dtNahrazenePKV.Select("kodPKV = " + (Int32)r["rozlis"]))
                                    {
                                        dtNahrazenePKV.Rows.Remove(row);
                                    }
                                    ds_grid1.Tables[nazev1].Rows.Remove(r);
                                }
                                else
                                {
                                    r["vybrano"] = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Single-row path: the item is the table row whose rozlis matches the grid's
                    // current row, and its child rows are chosen by their own vybrano flag.
                    DataRow selectRow = ds_grid1.Tables[nazev1].Select("rozlis = " + (Int32)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0];
                    all = false;
                    foreach (DataRow prRow in ds_grid1.Tables[nazev2].Select("rozlis = " + (Int32)selectRow["rozlis"]))
                    {
                        // An unselected child row stays with the old item and sets all. A selected
                        // one is re-keyed, logged in limitky_pr, and its code is remembered.
                        if ((Boolean)prRow["vybrano"])
                        {
                        }
                        else
                        {
                            all = true;
                            continue;
                        }

                        prRow["rozlis"] = rozlisKod;

                        // do dsZmeny sečíst zmeny u pracovních položek - kvůli typu zadání, těsně před realizačními úpravami se slučují
                        DataRow datarow = dsZmeny.Tables["limitky_pr"].NewRow();
                        datarow["k_vety"] = (Int32)prRow["k_vety"];
                        datarow["k_polozka_kalk"] = (Int32)prRow["kod"];
                        datarow["k_limitka"] = (Int32)prRow["rozlis"];
                        dsZmeny.Tables["limitky_pr"].Rows.Add(datarow);


                        kodyPRpamet.Add((Int32)prRow["kod"]);
                    }

                    // Same history handling as in the multi-row path, keyed by the current row's
                    // old rozlis.
                    if (dtNahrazenePKV.Select("kodPKV = " + (Int32)selectRow["rozlis"]).Length == 0)
                    {
                        // pokud neeexistuje, daj prvni kod roste
                        DataRow row = dtNahrazenePKV.NewRow();
                        row["kodPKV"] = rozlisKod;
                        row["text"] = String.Format("Původní položka: {0} - {1}", selectRow["znacka"].ToString().Trim(), selectRow["nazev"].ToString().Trim());
                        row["znacka"] = selectRow["znacka"].ToString().Trim();
                        row["nazev"] = selectRow["nazev"].ToString().Trim();
                        row["znacka_pkv"] = selectRow["znacka_pkv"].ToString().Trim();
                        row["joc_puv"] = (decimal)selectRow["joc_puv"];
                        row["joc"] = (decimal)selectRow["joc"];
                        row["kalk_cena"] = (decimal)selectRow["kalk_cena"];
                        row["mj"] = selectRow["mj"].ToString().Trim();
                        row["procento_ceny"] = (decimal)selectRow["procento_ceny"];
                        row["dodavatel"] = selectRow["dodavatel"].ToString().Trim();
                        row["k_dodavatel"] = (Int32)selectRow["k_dodavatel"];
                        row["p_pkv"] = (Int32)selectRow["p_pkv"];
                        row["p_mj"] = (Int32)selectRow["p_mj"];
                        row["p_nazev"] = selectRow["p_nazev"];
                        row["kodPolozky"] = (Int32)selectRow["kodPolozky"];
                        row["kody_PR"] = kodyPRpamet.Clone();
                        dtNahrazenePKV.Rows.Add(row);
                    }
                    else if (!all)
                    {
                        // pokud nema nahrazen vsechny polozky a existuje, vymen kodPKV
                        foreach (DataRow dr in dtNahrazenePKV.Select("kodPKV = " + (Int32)selectRow["rozlis"]))
                        {
                            dr["KodPKV"] = rozlisKod;
                        }
                    }
                    else if (dtNahrazenePKV.Select("kodPKV = " + (Int32)selectRow["rozlis"]).Length != 0)
                    {

                        Boolean exist2 = false;
                        ArrayList kodyPRpameto2 = new ArrayList();
                        List<DataRow> newDR = new List<DataRow>();
                        List<DataRow> oldDR = new List<DataRow>();
                        // Splits each existing record's code list between the old key and
                        // rozlisKod in the same way as the multi-row path.
                        foreach (DataRow row in dtNahrazenePKV.Select("kodPKV = " + (Int32)selectRow["rozlis"]))
                        {
                            exist2 = false;
                            kodyPRpameto2.Clear();

                            foreach (Int32 kodpr in kodyPRpamet)
                            {
                                if (((ArrayList)row["kody_PR"]).Contains(kodpr))
                                {
                                    ((ArrayList)row["kody_PR"]).Remove(kodpr);
                                    kodyPRpameto2.Add(kodpr);
                                    exist2 = true;
                                }
                            }

                            if (exist2)
                            {
                                DataRow newRow = dtNahrazenePKV.NewRow();
                                newRow["KodPKV"] = rozlisKod;
                                newRow["text"] = row["text"];
                                newRow["znacka"] = row["znacka"];
                                newRow["nazev"] = row["nazev"];
                                newRow["znacka_pkv"] = row["znacka_pkv"];
                                newRow["joc_puv"] = row["joc_puv"];
                                newRow["joc"] = row["joc"];
                                newRow["kalk_cena"] = row["kalk_cena"];
                                newRow["mj"] = row["mj"];
                                newRow["procento_ceny"] = row["procento_ceny"];
                                newRow["dodavatel"] = row["dodavatel"];
                                newRow["k_dodavatel"] = row["k_dodavatel"];
                                newRow["p_pkv"] = row["p_pkv"];
                                newRow["p_mj"] = row["p_mj"];
                                newRow["p_nazev"] = row["p_nazev"];
                                newRow["kodPolozky"] = row["kodPolozky"];
                                newRow["kody_PR"] = kodyPRpameto2.Clone();
                                newDR.Add(newRow);

                                if (((ArrayList)row["kody_PR"]).Count == 0)
                                {
                                    oldDR.Add(row);
                                }
                            }
                        }

                        // The new split records are added and the emptied ones removed after the
                        // scan, as in the multi-row path.
                        foreach (DataRow a in newDR)
                        {
                            dtNahrazenePKV.Rows.Add(a);
                        }

                        foreach (DataRow a in oldDR)
                        {
                            dtNahrazenePKV.Rows.Remove(a);
                        }
                    }
                    else
                    {
                        // existuje a ale nahrazuji jen určité pr položky
                        DataRow row = dtNahrazenePKV.NewRow();
                        row["kodPKV"] = rozlisKod;
                        row["text"] = String.Format("Původní položka: {0} - {1}", selectRow["znacka"].ToString().Trim(), selectRow["nazev"].ToString().Trim());
                        row["znacka"] = selectRow["znacka"].ToString().Trim();
                        row["nazev"] = selectRow["nazev"].ToString().Trim();
                        row["znacka_pkv"] = selectRow["znacka_pkv"].ToString().Trim();
                        row["joc_puv"] = (decimal)selectRow["joc_puv"];
                        row["joc"] = (decimal)selectRow["joc"];
                        row["kalk_cena"] = (decimal)selectRow["kalk_cena"];
                        row["mj"] = selectRow["mj"].ToString().Trim();
                        row["procento_ceny"] = (decimal)selectRow["procento_ceny"];
                        row["dodavatel"] = selectRow["dodavatel"].ToString().Trim();
                        row["k_dodavatel"] = (Int32)selectRow["k_dodavatel"];
                        row["p_pkv"] = (Int32)selectRow["p_pkv"];
                        row["p_mj"] = (Int32)selectRow["p_mj"];
                        row["p_nazev"] = selectRow["p_nazev"];
                        row["kodPolozky"] = (Int32)selectRow["kodPolozky"];
                        row["kody_PR"] = kodyPRpamet.Clone();
                        dtNahrazenePKV.Rows.Add(row);
                    }
                    
                    // The current item is removed with its old-key records when all its child rows
                    // moved; otherwise only its vybrano flag is cleared.
                    if (!all)
                    {
                        foreach (DataRow row in dtNahrazenePKV.Select("kodPKV = " + (Int32)selectRow["rozlis"]))
                        {
                            dtNahrazenePKV.Rows.Remove(row);
                        }
                        ds_grid1.Tables[nazev1].Rows.Remove(selectRow);
                    }
                    else
                    {
                        selectRow["vybrano"] = false;
                    }
                }


                // The new row is inserted at the table index equal to the grid's current row
                // index.
                ds_grid1.Tables[nazev1].Rows.InsertAt(drNahrazenePKV, c1TrueDBGrid1.Row);

                // vypočítat spravne procenta
                VypoctiProcento();

                // chytit ziskej prvni zelenou polozku
                hodnotaRadku = c1TrueDBGrid1.FirstRow;
                // Commits the inserts and removals, then restores the first visible row that was
                // saved just before the commit.
                ds_grid1.Tables[nazev1].AcceptChanges();
                c1TrueDBGrid1.FirstRow = hodnotaRadku;

                // posunout grid na ten nově vytvořený řádek
                c1TrueDBGrid1.Row = ds_grid1.Tables[nazev1].Rows.IndexOf(drNahrazenePKV);

                // srolovat tak aby se prave sloucene pololozky byly videt
                slouceniNaRadkuGridu = true;
                // slouceniNahrazenehoRadku is true only while SlouceniStejnychRadku runs for the
                // new row, while slouceniNaRadkuGridu stays set afterwards.
                slouceniNahrazenehoRadku = true;
                SlouceniStejnychRadku(c1TrueDBGrid1.Row);
                slouceniNahrazenehoRadku = false;
                // Calls the selection-change handler directly with null arguments to update the
                // grid after the change.
                c1TrueDBGrid1_SelChange(null, null);
            }

            // Codes in hromadnaSmazPKV are dropped from vybranePKV, and their child codes from
            // vybranePRHromadne.
            foreach (Int32 vybranaKodPKV in hromadnaSmazPKV)
            {
                vybranePKV.Remove(vybranaKodPKV);
                foreach (DataRow dtPRRow in ds_grid1.Tables[nazev2].Select("rozlis = " + vybranaKodPKV))
                {
                    vybranePRHromadne.Remove((Int32)dtPRRow["kod"]);
                }
            }

            // Codes in hromadnaPridejPKV are added back with their child codes, skipping
            // duplicates. Removal runs first, so a code present in both lists ends up selected.
            foreach (Int32 vybranaKodPKV in hromadnaPridejPKV)
            {
                if (!vybranePKV.Contains(vybranaKodPKV))
                {
                    vybranePKV.Add(vybranaKodPKV);
                    foreach (DataRow dtPRRow in ds_grid1.Tables[nazev2].Select("rozlis = " + vybranaKodPKV))
                    {
                        if (!vybranePRHromadne.Contains((Int32)dtPRRow["kod"]))
                            vybranePRHromadne.Add((Int32)dtPRRow["kod"]);
                    }
                }
            }

            // Clears the per-run lists and vybranePR, and lowers hromadnaZmena to end the
            // operation.
            hromadnaSmazPKV.Clear();
            hromadnaPridejPKV.Clear();
            vybranePR.Clear();
            hromadnaZmena = false;
        }
    }
}
