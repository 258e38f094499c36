/*
 * Handles edits in the upper C1TrueDBGrid of the bulk-change form and keeps the lower C1FlexGrid
 * rows, the dtNahrazenePKV table and several selection lists in step with them. Before any branch
 * runs, nastavitVytvoritNovyRadek works out which lower-grid rows belong to the edited upper row
 * and which of those are ticked. A price edit (percentage or new unit price) or a name edit moves
 * those ticked codes under a freshly incremented rozlisKod. The move splits dtNahrazenePKV rows,
 * retags the rows of ds_grid1 and recalculates the row's quantity before NovyRadekPKV runs with
 * grid updates suppressed. Cell styling uses the same maskujProcentoNaRadku list to recolour rows
 * whose percentage could not be derived, and the column-1 marker column cannot be resized.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Aldemex.Dms.Shared.Enums;
using C1.Win.C1Input;
using GemBox.Spreadsheet;
using C1.Win.C1TrueDBGrid;
using AspeClient.SdileneCtrls;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;

namespace AspeClient.Rozpocet.PS
{
    public partial class Limitky_HromadnaZmena : AspeBaseForm
    {
        #region Zmena polozky grid1
        /// <summary>
        /// Runs after a cell of the upper grid is committed and branches on the edited column:
        /// vybrano, procento, zmena_joc or nazev_novy. Each early return first clears
        /// zmenaCeny/zmenaPopisu and the arrow-key flags, so no stale state reaches the next edit.
        /// </summary>
        private void c1TrueDBGrid1_AfterColEdit(object sender, ColEventArgs e)
        {
            // Commits the edit into the bound table first, so the cell values read below are the
            // freshly entered ones.
            ds_grid1.Tables[nazev2].AcceptChanges();
            if (c1TrueDBGrid1.VisibleRows == 0)
            {
                zmenaCeny = false;
                zmenaPopisu = false;
                stisknutaKlavesaDolu = false;
                stisknutaKlavesaNahoru = false;
                return;
            }
            // Must run before the branches, because it fills kodyPRpamet and sets bylaVybranaPR
            // and vytvoritNovyRadek, and all three branches read them.
            nastavitVytvoritNovyRadek();

            // Ticking or unticking the upper row adds or removes its rozlis code in vybranePKV,
            // and the codes currently in vybranePR in vybranePRHromadne, then refreshes which
            // bulk-change controls are enabled.
            if (c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == c1TrueDBGrid1.Splits[0].DisplayColumns["vybrano"]) //vybrano
            {
                if ((bool)c1TrueDBGrid1[c1TrueDBGrid1.Row, "vybrano"])
                {
                    vybranePKV.Add((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);
                    foreach (int kodPR in vybranePR)
                    {
                        vybranePRHromadne.Add(kodPR);
                    }
                }
                else
                {
                    vybranePKV.Remove((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);
                    foreach (int kodPR in vybranePR)
                    {
                        vybranePRHromadne.Remove(kodPR);
                    }
                }
                nastavEnabledHromadnychZmen();
            }
            else if (c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == c1TrueDBGrid1.Splits[0].DisplayColumns["procento"]) //procento
            {
                // An emptied percentage cell is read as 0, so the decimal casts below do not fail
                // on DBNull.
                if (c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"] == System.DBNull.Value)
                {
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"] = 0;
                }

                // With no ticked lower-grid row there is nothing to reprice, so the remembered
                // value pametZmenaProc is put back and the edit is discarded.
                if (!bylaVybranaPR)
                {
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"] = pametZmenaProc;
                    zmenaCeny = false;
                    stisknutaKlavesaDolu = false;
                    stisknutaKlavesaNahoru = false;
                    return;
                }

                // New unit price = joc / 100 * (100 + procento); for example joc 200 and procento
                // 10 give 200 / 100 * 110 = 220. Negative percentages lower the price the same
                // way.
                c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"] = (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"] / 100 * (100 + (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"]);

                // A row with a typed percentage again has a valid percentage, so it is dropped
                // from the list that hides column 9 in FetchCellStyle.
                if (maskujProcentoNaRadku.Contains((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))
                {
                    maskujProcentoNaRadku.Remove((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);
                }

                // The rows are split only if the computed price differs from the remembered one;
                // an unchanged price leaves codes and tables untouched.
                if (pametZmenaJoc != (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"])
                {                    
                    // Each split gets a new, larger distinguishing code; it becomes the kodPKV of
                    // the split-off dtNahrazenePKV rows and the rozlis of the grid row.
                    rozlisKod = rozlisKod + 1;
                    DataRow radek = null;
                    bool zmena = false;
                    ArrayList al = new ArrayList();
                    List<DataRow> dtVse = new List<DataRow>();
                    List<DataRow> dtOdebrane = new List<DataRow>();

                    // For each replacement row under the current code, the ticked codes
                    // (kodyPRpamet) are moved from its kody_PR list into a new row. Example:
                    // kody_PR {11,12,13} with 12 ticked leaves {11,13} and creates a row under the
                    // new code holding {12}. Select is re-run on every pass but still returns the
                    // same rows, because only kody_PR lists change inside the loop.
                    for (int i = 0; i < dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length; i++)
                    {
                        radek = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[i];
                        zmena = false;
                        al.Clear();
                        foreach (int id_pr in kodyPRpamet)
                        {
                            if (((ArrayList)radek["kody_PR"]).Contains(id_pr))
                            {
                                ((ArrayList)radek["kody_PR"]).Remove(id_pr);
                                al.Add(id_pr);
                                zmena = true;
                            }
                        }
                        // The new row copies every descriptive and price column of the source row;
                        // only kodPKV and kody_PR differ.
                        if (zmena)
                        {
                            DataRow novyRadek = dtNahrazenePKV.NewRow();
                            novyRadek["kodPKV"] = rozlisKod;
                            novyRadek["text"] = radek["text"];
                            novyRadek["znacka"] = radek["znacka"];
                            novyRadek["nazev"] = radek["nazev"];
                            novyRadek["znacka_pkv"] = radek["znacka_pkv"];
                            novyRadek["joc_puv"] = radek["joc_puv"];
                            novyRadek["joc"] = radek["joc"];
                            novyRadek["kalk_cena"] = radek["kalk_cena"];
                            novyRadek["mj"] = radek["mj"];
                            novyRadek["procento_ceny"] = radek["procento_ceny"];
                            novyRadek["dodavatel"] = radek["dodavatel"];
                            novyRadek["k_dodavatel"] = radek["k_dodavatel"];
                            novyRadek["p_pkv"] = radek["p_pkv"];
                            novyRadek["p_mj"] = radek["p_mj"];
                            novyRadek["p_nazev"] = radek["p_nazev"];
                            novyRadek["kodPolozky"] = radek["kodPolozky"];
                            // The clone is required because al is cleared and reused for the next
                            // source row; storing al itself would leave every new row sharing one
                            // list.
                            novyRadek["kody_PR"] = al.Clone();
                            dtVse.Add(novyRadek);
                            // A source row whose codes were all moved is queued for deletion
                            // rather than deleted inside the loop, which would shift the indexes
                            // Select returns.
                            if (((ArrayList)radek["kody_PR"]).Count == 0)
                            {
                                dtOdebrane.Add(radek);
                            }
                        }
                    }

                    // Additions and removals are applied only after the scan, for the same
                    // indexing reason.
                    foreach (DataRow r in dtVse)
                    {
                        dtNahrazenePKV.Rows.Add(r);
                    }
                    foreach (DataRow r in dtOdebrane)
                    {
                        dtNahrazenePKV.Rows.Remove(r);
                    }

                    // When the ticked rows are not a mix of ticked and unticked
                    // (nastavitVytvoritNovyRadek), every row still carrying the old code is
                    // deleted, so the old code disappears from dtNahrazenePKV entirely.
                    if (!vytvoritNovyRadek)
                    {
                        while (dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length != 0)
                        {
                            radek = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0];
                            dtNahrazenePKV.Rows.Remove(radek);
                        }
                    }

                    // The grid row now carries the new code and its change marker (the icon in
                    // column 1) is set.
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"] = rozlisKod;
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "check"] = true;

                    // The selection list follows the code change: the code remembered before the
                    // edit (pametRozlisKod) is removed and, if the row is ticked, the new code and
                    // all ds_grid1 rows tagged with it are added without duplicates.
                    if (vybranePKV.Contains(pametRozlisKod))
                    {
                        vybranePKV.Remove(pametRozlisKod);
                    }
                    if ((bool)c1TrueDBGrid1[c1TrueDBGrid1.Row, "vybrano"])
                    {
                        vybranePKV.Add(rozlisKod);
                        foreach (DataRow r in ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKod))
                        {
                            if (!vybranePRHromadne.Contains((int)r["kod"]))
                            {
                                vybranePRHromadne.Add((int)r["kod"]);
                            }
                        }
                    }

                    // The quantity is rebuilt from scratch as the sum of mnozstvi of the rows in
                    // vybranePR, and each such row is retagged with the new code on the way.
                    // Select(...)[0] expects every code in vybranePR to have exactly one matching
                    // row.
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] = 0;
                    foreach (int kodPR in vybranePR)
                    {
                        DataRow rws = ds_grid1.Tables[nazev2].Select("kod = " + kodPR)[0];
                        rws["rozlis"] = rozlisKod;
                        c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] = (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] + (decimal)rws["mnozstvi"];
                    }


                    // neprovadetUpdateGridu is held true only around NovyRadekPKV, so grid refresh
                    // logic elsewhere is skipped while the new replacement row is built.
                    neprovadetUpdateGridu = true;
                    NovyRadekPKV("JC");
                    neprovadetUpdateGridu = false;
                }

            }
            else if (c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == c1TrueDBGrid1.Splits[0].DisplayColumns["zmena_joc"]) //zmena JC
            {
                // Same DBNull-to-zero handling as the percentage branch.
                if (c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"] == System.DBNull.Value)
                {
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"] = 0;
                }

                // Without a ticked lower-grid row the typed price is replaced by the remembered
                // pametZmenaJoc and the edit ends.
                if (!bylaVybranaPR)
                {
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"] = pametZmenaJoc;
                    zmenaCeny = false;
                    stisknutaKlavesaDolu = false;
                    stisknutaKlavesaNahoru = false;
                    return;
                }

                if ((decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"] != decimal.Zero)
                {
                    // Percentage is derived back from the price: zmena_joc / (joc / 100) - 100;
                    // joc 200 and zmena_joc 250 give 250 / 2 - 100 = 25.
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"] = (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"] / ((decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"] / 100) - 100;
                }
                else
                {
                    // A zero base price gives no percentage, so the row's code is marked and
                    // column 9 is drawn white for it; procento keeps its previous value.
                    maskujProcentoNaRadku.Add((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);
                }

                // The split also runs for a masked row, because its procento was not recalculated
                // and the comparison alone could miss the change.
                if (pametZmenaProc != (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"] || maskujProcentoNaRadku.Contains((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))
                {
                    rozlisKod = rozlisKod + 1;
                    DataRow radek = null;
                    bool zmena = false;
                    ArrayList al = new ArrayList();
                    List<DataRow> dtVse = new List<DataRow>();
                    List<DataRow> dtOdebrane = new List<DataRow>();
                    // Same row split as in the percentage branch, moving the ticked codes under
                    // the new rozlisKod.
                    for (int i = 0; i < dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length; i++)
                    {
                        radek = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[i];
                        zmena = false;
                        al.Clear();
                        foreach (int id_pr in kodyPRpamet)
                        {
                            if (((ArrayList)radek["kody_PR"]).Contains(id_pr))
                            {
                                ((ArrayList)radek["kody_PR"]).Remove(id_pr);
                                al.Add(id_pr);
                                zmena = true;
                            }
                        }
                        if (zmena)
                        {
                            DataRow novyRadek = dtNahrazenePKV.NewRow();
                            novyRadek["kodPKV"] = rozlisKod;
                            novyRadek["text"] = radek["text"];
                            novyRadek["znacka"] = radek["znacka"];
                            novyRadek["nazev"] = radek["nazev"];
                            novyRadek["znacka_pkv"] = radek["znacka_pkv"];
                            novyRadek["joc_puv"] = radek["joc_puv"];
                            novyRadek["joc"] = radek["joc"];
                            novyRadek["kalk_cena"] = radek["kalk_cena"];
                            novyRadek["mj"] = radek["mj"];
                            novyRadek["procento_ceny"] = radek["procento_ceny"];
                            novyRadek["dodavatel"] = radek["dodavatel"];
                            novyRadek["k_dodavatel"] = radek["k_dodavatel"];
                            novyRadek["p_pkv"] = radek["p_pkv"];
                            novyRadek["p_mj"] = radek["p_mj"];
                            novyRadek["p_nazev"] = radek["p_nazev"];
                            novyRadek["kodPolozky"] = radek["kodPolozky"];
                            // A separate copy of al is needed, as above, because al is reused for
                            // the next row.
                            novyRadek["kody_PR"] = al.Clone();
                            dtVse.Add(novyRadek);
                            if (((ArrayList)radek["kody_PR"]).Count == 0)
                            {
                                dtOdebrane.Add(radek);
                            }
                        }
                    }
                    foreach (DataRow r in dtVse)
                    {
                        dtNahrazenePKV.Rows.Add(r);
                    }
                    foreach (DataRow r in dtOdebrane)
                    {
                        dtNahrazenePKV.Rows.Remove(r);
                    }

                    // Removes the leftover rows under the old code when no mixed selection was
                    // found.
                    if (!vytvoritNovyRadek)
                    {
                        while (dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length != 0)
                        {
                            radek = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0];
                            dtNahrazenePKV.Rows.Remove(radek);
                        }
                    }

                    // The mask travels with the row: the old code is replaced by the new one,
                    // otherwise column 9 would lose its white styling after the code change.
                    if (maskujProcentoNaRadku.Contains((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]))
                    {
                        maskujProcentoNaRadku.Remove((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);
                        maskujProcentoNaRadku.Add(rozlisKod);
                    }

                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"] = rozlisKod;
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "check"] = true;

                    if (vybranePKV.Contains(pametRozlisKod))
                    {
                        vybranePKV.Remove(pametRozlisKod);
                    }
                    if ((bool)c1TrueDBGrid1[c1TrueDBGrid1.Row, "vybrano"])
                    {
                        vybranePKV.Add(rozlisKod);
                        foreach (DataRow r in ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKod))
                        {
                            if (!vybranePRHromadne.Contains((int)r["kod"]))
                            {
                                vybranePRHromadne.Add((int)r["kod"]);
                            }
                        }
                    }

                    // The quantity is again the sum over vybranePR, whose rows are retagged with
                    // the new code.
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] = 0;
                    foreach (int kodPR in vybranePR)
                    {
                        DataRow rws = ds_grid1.Tables[nazev2].Select("kod = " + kodPR)[0];
                        rws["rozlis"] = rozlisKod;
                        c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] = (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] + (decimal)rws["mnozstvi"];
                    }

                    // NovyRadekPKV receives "JC" for both price branches.
                    neprovadetUpdateGridu = true;
                    NovyRadekPKV("JC");
                    neprovadetUpdateGridu = false;
                }
            }
            else if (c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex] == c1TrueDBGrid1.Splits[0].DisplayColumns["nazev_novy"]) //nazev_novy
            {
                // A name edit is discarded, and the remembered pametZmenaPopis is restored, when
                // nothing is ticked or the trimmed new name equals the trimmed original nazev.
                if (!bylaVybranaPR || c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_novy"].ToString().Trim() == c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev"].ToString().Trim())
                {
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_novy"] = pametZmenaPopis;
                    zmenaPopisu = false;
                    stisknutaKlavesaDolu = false;
                    stisknutaKlavesaNahoru = false;
                    return;
                }

                // A name change always splits the rows; unlike the price branches there is no
                // comparison with a remembered value.
                rozlisKod = rozlisKod + 1;
                DataRow radek = null;
                bool zmena = false;
                ArrayList al = new ArrayList();
                List<DataRow> dtVse = new List<DataRow>();
                List<DataRow> dtOdebrane = new List<DataRow>();
                // Same move of ticked codes into new rows under rozlisKod as in the price
                // branches.
                for (int i = 0; i < dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length; i++)
                {
                    radek = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[i];
                    zmena = false;
                    al.Clear();
                    foreach (int id_pr in kodyPRpamet)
                    {
                        if (((ArrayList)radek["kody_PR"]).Contains(id_pr))
                        {
                            ((ArrayList)radek["kody_PR"]).Remove(id_pr);
                            al.Add(id_pr);
                            zmena = true;
                        }
                    }
                    if (zmena)
                    {
                        DataRow novyRadek = dtNahrazenePKV.NewRow();
                        novyRadek["kodPKV"] = rozlisKod;
                        novyRadek["text"] = radek["text"];
                        novyRadek["znacka"] = radek["znacka"];
                        novyRadek["nazev"] = radek["nazev"];
                        novyRadek["znacka_pkv"] = radek["znacka_pkv"];
                        novyRadek["joc_puv"] = radek["joc_puv"];
                        novyRadek["joc"] = radek["joc"];
                        novyRadek["kalk_cena"] = radek["kalk_cena"];
                        novyRadek["mj"] = radek["mj"];
                        novyRadek["procento_ceny"] = radek["procento_ceny"];
                        novyRadek["dodavatel"] = radek["dodavatel"];
                        novyRadek["k_dodavatel"] = radek["k_dodavatel"];
                        novyRadek["p_pkv"] = radek["p_pkv"];
                        novyRadek["p_mj"] = radek["p_mj"];
                        novyRadek["p_nazev"] = radek["p_nazev"];
                        novyRadek["kodPolozky"] = radek["kodPolozky"];
                        novyRadek["kody_PR"] = al.Clone();
                        dtVse.Add(novyRadek);
                        if (((ArrayList)radek["kody_PR"]).Count == 0)
                        {
                            dtOdebrane.Add(radek);
                        }
                    }
                }
                foreach (DataRow r in dtVse)
                {
                    dtNahrazenePKV.Rows.Add(r);
                }
                foreach (DataRow r in dtOdebrane)
                {
                    dtNahrazenePKV.Rows.Remove(r);
                }

                if (!vytvoritNovyRadek)
                {
                    while (dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length != 0)
                    {
                        radek = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0];
                        dtNahrazenePKV.Rows.Remove(radek);
                    }
                }

                // nazev_zmena flags the row as having a changed name, on top of the general check
                // marker.
                c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"] = rozlisKod;
                c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_zmena"] = true;
                c1TrueDBGrid1[c1TrueDBGrid1.Row, "check"] = true;

                if (vybranePKV.Contains(pametRozlisKod))
                {
                    vybranePKV.Remove(pametRozlisKod);
                }
                if ((bool)c1TrueDBGrid1[c1TrueDBGrid1.Row, "vybrano"])
                {
                    vybranePKV.Add(rozlisKod);
                    foreach (DataRow r in ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKod))
                    {
                        if (!vybranePRHromadne.Contains((int)r["kod"]))
                        {
                            vybranePRHromadne.Add((int)r["kod"]);
                        }
                    }
                }

                // Quantity and rozlis tags of the ds_grid1 rows are rebuilt exactly as in the
                // price branches.
                c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] = 0;
                foreach (int kodPR in vybranePR)
                {
                    DataRow rws = ds_grid1.Tables[nazev2].Select("kod = " + kodPR)[0];
                    rws["rozlis"] = rozlisKod;
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] = (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] + (decimal)rws["mnozstvi"];
                }

                neprovadetUpdateGridu = true;
                // NovyRadekPKV receives "POPIS" here instead of "JC".
                NovyRadekPKV("POPIS");
                neprovadetUpdateGridu = false;
            }


            // Redraws the edited row so the new code, the marker icon and any column-9 colour
            // change show at once.
            c1TrueDBGrid1.RefreshRow(c1TrueDBGrid1.Row);
            // If a price or name change is pending, the row's tick state is saved in
            // jeVybranoZmenaCeny and both flags are cleared before the selection handler runs.
            if (zmenaCeny || zmenaPopisu)
            {
                jeVybranoZmenaCeny = (bool)c1TrueDBGrid1[c1TrueDBGrid1.Row, "vybrano"];
                zmenaCeny = false;
                zmenaPopisu = false;
                neprovadetUpdateGridu = true;
                // The selection-change handler is called directly with null arguments and grid
                // updates suppressed, so it should not depend on sender or e.
                c1TrueDBGrid1_SelChange(null, null);
                neprovadetUpdateGridu = false;
            }
        }
        #endregion

        #region Nastaveni barvy pole row
        /// <summary>
        /// Styles upper-grid cells as they are fetched: column 1 shows an image chosen by its
        /// boolean value, and column 9 gets its colour from the mask list.
        /// </summary>
        private void c1TrueDBGrid1_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
        {
            // Column 1 holds a bool; true shows the zmena image and false shows bezZmena.
            if (e.Col == 1) //zmena ikona
            {
                if ((bool)c1TrueDBGrid1[e.Row, 1])
                {
                    e.CellStyle.ForegroundImage = zmena;
                }
                else
                {
                    e.CellStyle.ForegroundImage = bezZmena;
                }
            }
            // Column 9 is skipped while probihaInicializace is set. Otherwise it is white for rows
            // whose code is in maskujProcentoNaRadku (zero base price) and blue for the rest.
            if (e.Col == 9 && !probihaInicializace) //zmena JC
            {
                if (maskujProcentoNaRadku.Contains((int)c1TrueDBGrid1[e.Row, "rozlis"]))
                {
                    e.CellStyle.ForeColor = Color.White;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.Blue;
                }
            }
        }
        #endregion

        #region Nelze menit sirku sloupce
        /// <summary>
        /// Cancels any width change on column 1, the marker column, and leaves the other columns
        /// resizable.
        /// </summary>
        private void c1TrueDBGrid1_ColResize(object sender, C1.Win.C1TrueDBGrid.ColResizeEventArgs e)
        {
            if (e.ColIndex == 1)
            {
                e.Cancel = true; //nelze menit sirku sloupce Check/NeCheck
            }
        }
        #endregion

        #region Metody/Udalosti
        /// <summary>
        /// Compares every lower-grid row with the current upper-grid row via JestliPakJsouStejne.
        /// It refills kodyPRpamet with the kod of each matching ticked row. bylaVybranaPR is set
        /// when at least one matching row is ticked.
        /// </summary>
        void nastavitVytvoritNovyRadek()
        {
            kodyPRpamet.Clear();
            bool jsouVybrany = false;
            bool jsouNevybrany = false;
            bylaVybranaPR = false;
            // Scanning starts at row 1, so row 0 of c1FlexGrid1 is never compared.
            for (int i = 1; i < c1FlexGrid1.Rows.Count; i++)
            {
                if (JestliPakJsouStejne(c1TrueDBGrid1.Row, i))
                {
                    if ((bool)c1FlexGrid1[i, "vybrano"])
                    {
                        jsouVybrany = true;
                        kodyPRpamet.Add((int)c1FlexGrid1[i, "kod"]);
                    }
                    else
                    {
                        jsouNevybrany = true;
                    }
                }
            }
            vytvoritNovyRadek = false;
            // A new replacement row is kept beside the old one only for a mixed selection.
            // Example: 2 of 3 matching rows ticked gives true, 3 of 3 gives false, and the old
            // code is then removed in AfterColEdit.
            if (jsouNevybrany && jsouVybrany)
            {
                vytvoritNovyRadek = true;
            }
            if (jsouVybrany) bylaVybranaPR = true;
        }
        #endregion
    }
}
