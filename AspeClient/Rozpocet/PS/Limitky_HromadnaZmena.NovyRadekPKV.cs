/*
 * Inserts one new row into the nazev1 table of ds_grid1 that carries a single pending change, then
 * rebuilds which c1FlexGrid1 rows are shown and checked. The argument picks which columns change:
 * POPIS sets nazev_novy, MJ sets mj_novy and k_mj, DOD sets dodavatel_novy and k_dod_novy, PKV
 * sets znacka_pkv_novy and p_pkv_novy, and JC sets procento and zmena_joc, each from the matching
 * pamet* field. Every other column is copied from the current row of c1TrueDBGrid1, and nothing is
 * inserted unless vytvoritNovyRadek is set. Each insertion sums mnozstvi from the nazev2 rows that
 * share pametRozlisKod, removes that group from vybranePKV and vybranePRHromadne, rebuilds
 * vybranePR and pocetZobrazenychRadku, and calls the selection-change handler again. Every call
 * ends by setting slouceniNaRadkuGridu and passing the current grid row to SlouceniStejnychRadku.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Xsl;
using System.Resources;
using C1.Win.C1Command;
using System.Collections.Generic;

namespace AspeClient.Rozpocet.PS
{
    public partial class Limitky_HromadnaZmena : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// co is compared by exact, case-sensitive string matching against the five case labels.
        /// Any other value skips the insertion, but the call still commits pending changes and runs
        /// the merge at the end. Callers must set vytvoritNovyRadek and the pamet* values used by
        /// the chosen branch before calling. Each branch reads those values and clears only the
        /// flag.
        /// </summary>
        private void NovyRadekPKV(string co)
        {
            // When neprovadetUpdateGridu is false, pending edits in nazev1 are committed before
            // any row is added. Every row then has the Unchanged state, including a row inserted
            // by an earlier call. When the flag is true, the rows keep their pending states.
            if (!neprovadetUpdateGridu)
            {
                int FirstRow;
                // FirstRow is the index of the top visible grid row. It is saved before
                // AcceptChanges and written back afterwards, so the grid is scrolled to the same
                // position after the commit as before it.
                FirstRow = c1TrueDBGrid1.FirstRow;
                ds_grid1.Tables[nazev1].AcceptChanges();
                c1TrueDBGrid1.FirstRow = FirstRow;
            }

            // radek holds the nazev1 rows that the new row is placed next to. The row built by
            // each branch is a separate local (nr, nr1 to nr4), and i walks the rows of
            // c1FlexGrid1.
            DataRow[] radek;
            DataRow nr;
            int i;

            switch (co)
            {
                // POPIS changes only nazev_novy. It finds its anchor row by pametRozlisKod and
                // inserts the new row directly after that anchor.
                case "POPIS":
                    if (vytvoritNovyRadek)
                    {
                        // The anchor is looked up by pametRozlisKod, the same value the new row
                        // receives, so after the insertion at least two nazev1 rows share that
                        // rozlis. pametRozlisKod must match at least one nazev1 row, because
                        // radek[0] is read later without a length check.
                        radek = ds_grid1.Tables[nazev1].Select("rozlis = " + pametRozlisKod);

                        // NewRow only creates a detached row with the table's columns and
                        // defaults. The row does not belong to Rows until InsertAt adds it further
                        // down.
                        nr = ds_grid1.Tables[nazev1].NewRow();
                        nr["vybrano"] = false;
                        // check is false only when all four conditions hold: pametKodDodNovy is
                        // -2, the current row's p_pkv_novy is DBNull or -2, its k_mj is DBNull or
                        // -2, and its kodPolozky is not DBNull. Each DBNull test comes first in
                        // its ||, so the (int) unboxing runs only on a non-null value, and that
                        // value must be a boxed int. Example: pametKodDodNovy = -2, p_pkv_novy =
                        // DBNull and k_mj = 7 give check = true.
                        if (pametKodDodNovy == -2 && ((c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == -2) && (c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] == -2) && c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"] != DBNull.Value))
                        {
                            nr["check"] = false;
                        }
                        else
                        {
                            nr["check"] = true;
                        }
                        // Apart from vybrano, check, nazev_novy, rozlis and mnozstvi, every column
                        // is copied as it stands from the current row of c1TrueDBGrid1.
                        nr["znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka"];
                        nr["znacka_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv"];
                        nr["znacka_pkv_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv_novy"];
                        nr["nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev"];
                        // nazev_novy takes pametZmenaPopis instead of the current row's value.
                        // This is the only column that POPIS changes.
                        nr["nazev_novy"] = pametZmenaPopis;
                        nr["joc_puv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc_puv"];
                        nr["joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"];
                        nr["procento"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"];
                        nr["zmena_joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"];
                        nr["kalk_cena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kalk_cena"];
                        nr["mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj"];
                        nr["mj_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_novy"];
                        nr["procento_ceny"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento_ceny"];
                        nr["dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel"];
                        nr["dodavatel_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_novy"];
                        nr["k_dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"];
                        nr["dodavatel_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_zmena"];
                        nr["p_znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_znacka"];
                        nr["p_nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_nazev"];
                        nr["nazev_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_zmena"];
                        nr["p_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv"];
                        nr["p_pkv_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"];
                        nr["p_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"];
                        nr["k_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"];
                        nr["mj_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_zmena"];
                        nr["k_dod_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"];
                        // rozlis comes from pametRozlisKod, not from the current row. That value
                        // links the new row to the nazev2 rows summed next and to the vybranePKV
                        // entry handled after the insertion.
                        nr["rozlis"] = pametRozlisKod;
                        nr["kodPolozky"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"];
                        // mnozstvi starts at zero and adds up the mnozstvi of every nazev2 row
                        // whose rozlis equals pametRozlisKod. With no such rows it stays zero.
                        // Example: nazev2 rows holding 2.5 and 4 give 6.5.
                        nr["mnozstvi"] = 0;
                        nr["typ_zadani"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"];
                        foreach (DataRow row in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                        {
                            // Both (decimal) unboxing casts require the mnozstvi columns to hold
                            // decimal values. A DBNull in a nazev2 row makes the cast throw.
                            nr["mnozstvi"] = (decimal)nr["mnozstvi"] + (decimal)row["mnozstvi"];
                        }
                        // POPIS inserts right after the anchor. With radek[0] at index 4, the new
                        // row lands at index 5 and the anchor stays at 4.
                        ds_grid1.Tables[nazev1].Rows.InsertAt(nr, ds_grid1.Tables[nazev1].Rows.IndexOf(radek[0]) + 1);
                        // If the group is in vybranePKV, its rozlis is removed from that set. The
                        // kod of each nazev2 row in the group is also removed from
                        // vybranePRHromadne, so none of the group's detail rows stay marked as
                        // selected in the bulk sets.
                        if (vybranePKV.Contains(pametRozlisKod))
                        {
                            vybranePKV.Remove(pametRozlisKod);
                            foreach (DataRow r in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                            {
                                vybranePRHromadne.Remove((int)r["kod"]);
                            }
                        }
                        // The loop below rebuilds vybranePR and pocetZobrazenychRadku from
                        // scratch, so both are reset first. Without the reset, kods and counts
                        // from earlier calls would pile up.
                        vybranePR.Clear();
                        pocetZobrazenychRadku = 0;
                        // The loop starts at 1, so row 0 of c1FlexGrid1 is never shown, hidden or
                        // checked here. Row i stays visible only when JestliPakJsouStejne returns
                        // true for the current TrueDBGrid row and i. Every other row is hidden and
                        // unchecked, and pocetZobrazenychRadku counts the visible rows.
                        for (i = 1; i < c1FlexGrid1.Rows.Count; i++)
                        {
                            if (JestliPakJsouStejne(c1TrueDBGrid1.Row, i))
                            {
                                // The vybrano flag read here belongs to the first nazev1 row the
                                // filter returns. After the insertion, the filter matches both the
                                // anchor and the new row, whose vybrano was set false. Which flag
                                // is read therefore depends on the order in which Select returns
                                // those rows.
                                if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + pametRozlisKod)[0]["vybrano"])
                                {
                                    // When vybrano is true, only detail rows whose kod is still in
                                    // vybranePRHromadne are checked, and the rest are shown
                                    // unchecked. Example: if rows 1, 3 and 4 match and only row
                                    // 3's kod is in the set, all three stay visible, only row 3 is
                                    // checked, vybranePR holds one kod and pocetZobrazenychRadku
                                    // is 3.
                                    if (vybranePRHromadne.Contains((int)c1FlexGrid1[i, "kod"]))
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = true;
                                        vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                        pocetZobrazenychRadku++;
                                    }
                                    else
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = false;
                                        pocetZobrazenychRadku++;
                                    }
                                }
                                else
                                {
                                    // When vybrano is false, every matching row is shown and
                                    // checked and its kod is added to vybranePR. In the example
                                    // above, vybranePR would then hold three kods.
                                    c1FlexGrid1.Rows[i].Visible = true;
                                    c1FlexGrid1[i, "vybrano"] = true;
                                    vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                    pocetZobrazenychRadku++;
                                }
                            }
                            else
                            {
                                // Hidden rows are also unchecked, and their kod is never added to
                                // vybranePR.
                                c1FlexGrid1.Rows[i].Visible = false;
                                c1FlexGrid1[i, "vybrano"] = false;
                            }
                        }
                        // The selection-change handler is called directly with a null sender and
                        // null arguments, so it must not dereference either one. It runs after
                        // vybranePR and pocetZobrazenychRadku are rebuilt and sees their new
                        // values.
                        c1TrueDBGrid1_SelChange(null, null);
                        // Clearing the flag means a second call with the same co inserts nothing
                        // until vytvoritNovyRadek is set again.
                        vytvoritNovyRadek = false;
                    }
                    break;
                // MJ changes mj_novy and k_mj. Unlike POPIS, it finds the anchor by the current
                // grid row's rozlis and inserts the new row in front of the anchor.
                case "MJ":
                    if (vytvoritNovyRadek)
                    {
                        // The anchor is found by the current row's rozlis, unboxed with (int),
                        // while the new row still receives pametRozlisKod. These two values can
                        // differ, and the mnozstvi sum and the selection cleanup below both follow
                        // pametRozlisKod.
                        radek = ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);

                        DataRow nr1 = ds_grid1.Tables[nazev1].NewRow();
                        nr1["vybrano"] = false;
                        // check is false only when pametKodMJNovy is -2, the current row's
                        // p_pkv_novy and k_dod_novy are each DBNull or -2, and kodPolozky is not
                        // DBNull. The two columns tested are the code columns that MJ does not set
                        // itself.
                        if (pametKodMJNovy == -2 && ((c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == -2) && (c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] == -2) && c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"] != DBNull.Value))
                        {
                            nr1["check"] = false;
                        }
                        else
                        {
                            nr1["check"] = true;
                        }
                        nr1["znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka"];
                        nr1["znacka_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv"];
                        nr1["znacka_pkv_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv_novy"];
                        nr1["nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev"];
                        // nazev_novy is copied from the current row, so a value already entered
                        // there carries over into the new row.
                        nr1["nazev_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_novy"];
                        nr1["joc_puv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc_puv"];
                        nr1["joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"];
                        nr1["procento"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"];
                        nr1["zmena_joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"];
                        nr1["kalk_cena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kalk_cena"];
                        nr1["mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj"];
                        // mj_novy takes pametMJNovy, while the original mj and p_mj are copied
                        // unchanged.
                        nr1["mj_novy"] = pametMJNovy;
                        nr1["procento_ceny"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento_ceny"];
                        nr1["dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel"];
                        nr1["dodavatel_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_novy"];
                        nr1["k_dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"];
                        nr1["dodavatel_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_zmena"];
                        nr1["p_znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_znacka"];
                        nr1["p_nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_nazev"];
                        nr1["nazev_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_zmena"];
                        nr1["p_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv"];
                        nr1["p_pkv_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"];
                        nr1["p_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"];
                        // k_mj takes pametKodMJNovy, the value the check test above compared with
                        // -2.
                        nr1["k_mj"] = pametKodMJNovy;
                        nr1["mj_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_zmena"];
                        nr1["k_dod_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"];
                        nr1["rozlis"] = pametRozlisKod;
                        nr1["kodPolozky"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"];
                        // mnozstvi is summed over nazev2 by pametRozlisKod, in the same way as in
                        // POPIS.
                        nr1["mnozstvi"] = 0;
                        nr1["typ_zadani"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"];
                        foreach (DataRow row in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                        {
                            nr1["mnozstvi"] = (decimal)nr1["mnozstvi"] + (decimal)row["mnozstvi"];
                        }
                        // Inserting at the anchor's own index puts the new row in front of it.
                        // With the anchor at index 4, the new row takes index 4 and the anchor
                        // moves to 5. c1TrueDBGrid1.Row is read again after this step, so the code
                        // below works with whatever row the grid reports at that index.
                        ds_grid1.Tables[nazev1].Rows.InsertAt(nr1, ds_grid1.Tables[nazev1].Rows.IndexOf(radek[0]));
                        // The group cleanup is the same as in POPIS and is keyed on
                        // pametRozlisKod.
                        if (vybranePKV.Contains(pametRozlisKod))
                        {
                            vybranePKV.Remove(pametRozlisKod);
                            foreach (DataRow r in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                            {
                                vybranePRHromadne.Remove((int)r["kod"]);
                            }
                        }
                        vybranePR.Clear();
                        pocetZobrazenychRadku = 0;
                        for (i = 1; i < c1FlexGrid1.Rows.Count; i++)
                        {
                            if (JestliPakJsouStejne(c1TrueDBGrid1.Row, i))
                            {
                                // vybrano is read through the current row's rozlis, re-read after
                                // the insertion, instead of pametRozlisKod as in POPIS.
                                if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0]["vybrano"])
                                {
                                    if (vybranePRHromadne.Contains((int)c1FlexGrid1[i, "kod"]))
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = true;
                                        vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                        pocetZobrazenychRadku++;
                                    }
                                    else
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = false;
                                        pocetZobrazenychRadku++;
                                    }
                                }
                                else
                                {
                                    c1FlexGrid1.Rows[i].Visible = true;
                                    c1FlexGrid1[i, "vybrano"] = true;
                                    vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                    pocetZobrazenychRadku++;
                                }
                            }
                            else
                            {
                                c1FlexGrid1.Rows[i].Visible = false;
                                c1FlexGrid1[i, "vybrano"] = false;
                            }
                        }
                        // As in POPIS, the handler is called with null arguments after the
                        // rebuild, and then the flag is cleared.
                        c1TrueDBGrid1_SelChange(null, null);
                        vytvoritNovyRadek = false;
                    }
                    break;
                // DOD changes dodavatel_novy and k_dod_novy. It finds the anchor by the current
                // row's rozlis and inserts before it, as MJ does.
                case "DOD":
                    if (vytvoritNovyRadek)
                    {
                        radek = ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);

                        DataRow nr2 = ds_grid1.Tables[nazev1].NewRow();
                        nr2["vybrano"] = false;
                        // This is the same check rule as in POPIS. check is false only when
                        // pametKodDodNovy is -2, p_pkv_novy and k_mj are each DBNull or -2, and
                        // kodPolozky is not DBNull.
                        if (pametKodDodNovy == -2 && ((c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == -2) && (c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] == -2) && c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"] != DBNull.Value))
                        {
                            nr2["check"] = false;
                        }
                        else
                        {
                            nr2["check"] = true;
                        }
                        nr2["znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka"];
                        nr2["znacka_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv"];
                        nr2["znacka_pkv_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv_novy"];
                        nr2["nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev"];
                        nr2["nazev_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_novy"];
                        nr2["joc_puv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc_puv"];
                        nr2["joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"];
                        nr2["procento"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"];
                        nr2["zmena_joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"];
                        nr2["kalk_cena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kalk_cena"];
                        nr2["mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj"];
                        nr2["mj_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_novy"];
                        nr2["procento_ceny"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento_ceny"];
                        nr2["dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel"];
                        // dodavatel_novy takes pametDodNovy, while dodavatel, k_dodavatel and
                        // dodavatel_zmena still come from the current row.
                        nr2["dodavatel_novy"] = pametDodNovy;
                        nr2["k_dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"];
                        nr2["dodavatel_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_zmena"];
                        nr2["p_znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_znacka"];
                        nr2["p_nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_nazev"];
                        nr2["nazev_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_zmena"];
                        nr2["p_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv"];
                        nr2["p_pkv_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"];
                        nr2["p_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"];
                        nr2["k_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"];
                        nr2["mj_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_zmena"];
                        // k_dod_novy takes pametKodDodNovy, the same value the check test above
                        // compared with -2.
                        nr2["k_dod_novy"] = pametKodDodNovy;
                        nr2["rozlis"] = pametRozlisKod;
                        nr2["kodPolozky"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"];
                        nr2["mnozstvi"] = 0;
                        nr2["typ_zadani"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"];
                        foreach (DataRow row in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                        {
                            nr2["mnozstvi"] = (decimal)nr2["mnozstvi"] + (decimal)row["mnozstvi"];
                        }
                        // The new row is inserted at the anchor's index, so it comes before the
                        // anchor, as in MJ.
                        ds_grid1.Tables[nazev1].Rows.InsertAt(nr2, ds_grid1.Tables[nazev1].Rows.IndexOf(radek[0]));
                        if (vybranePKV.Contains(pametRozlisKod))
                        {
                            vybranePKV.Remove(pametRozlisKod);
                            foreach (DataRow r in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                            {
                                vybranePRHromadne.Remove((int)r["kod"]);
                            }
                        }
                        vybranePR.Clear();
                        pocetZobrazenychRadku = 0;
                        for (i = 1; i < c1FlexGrid1.Rows.Count; i++)
                        {
                            if (JestliPakJsouStejne(c1TrueDBGrid1.Row, i))
                            {
                                // vybrano is read through the current row's rozlis after the
                                // insertion, the same way as in MJ.
                                if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0]["vybrano"])
                                {
                                    if (vybranePRHromadne.Contains((int)c1FlexGrid1[i, "kod"]))
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = true;
                                        vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                        pocetZobrazenychRadku++;
                                    }
                                    else
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = false;
                                        pocetZobrazenychRadku++;
                                    }
                                }
                                else
                                {
                                    c1FlexGrid1.Rows[i].Visible = true;
                                    c1FlexGrid1[i, "vybrano"] = true;
                                    vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                    pocetZobrazenychRadku++;
                                }
                            }
                            else
                            {
                                c1FlexGrid1.Rows[i].Visible = false;
                                c1FlexGrid1[i, "vybrano"] = false;
                            }
                        }
                        c1TrueDBGrid1_SelChange(null, null);
                        vytvoritNovyRadek = false;
                    }
                    break;
                // PKV changes znacka_pkv_novy and p_pkv_novy. The anchor lookup and the insertion
                // in front of the anchor follow MJ.
                case "PKV":
                    if (vytvoritNovyRadek)
                    {
                        radek = ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]);

                        DataRow nr3 = ds_grid1.Tables[nazev1].NewRow();
                        nr3["vybrano"] = false;
                        // check is false only when pametKodPKVNovy is -2, the current row's
                        // k_dod_novy and k_mj are each DBNull or -2, and kodPolozky is not DBNull.
                        if (pametKodPKVNovy == -2 && ((c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] == -2) && (c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] == -2) && c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"] != DBNull.Value))
                        {
                            nr3["check"] = false;
                        }
                        else
                        {
                            nr3["check"] = true;
                        }
                        nr3["znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka"];
                        nr3["znacka_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv"];
                        // znacka_pkv_novy takes pametPKVNovy, while znacka_pkv and p_pkv keep the
                        // current row's values.
                        nr3["znacka_pkv_novy"] = pametPKVNovy;
                        nr3["nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev"];
                        nr3["nazev_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_novy"];
                        nr3["joc_puv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc_puv"];
                        nr3["joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"];
                        nr3["procento"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento"];
                        nr3["zmena_joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "zmena_joc"];
                        nr3["kalk_cena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kalk_cena"];
                        nr3["mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj"];
                        nr3["mj_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_novy"];
                        nr3["procento_ceny"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento_ceny"];
                        nr3["dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel"];
                        nr3["dodavatel_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_novy"];
                        nr3["k_dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"];
                        nr3["dodavatel_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_zmena"];
                        nr3["p_znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_znacka"];
                        nr3["p_nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_nazev"];
                        nr3["nazev_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_zmena"];
                        nr3["p_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv"];
                        // p_pkv_novy takes pametKodPKVNovy, the value the check test above
                        // compared with -2.
                        nr3["p_pkv_novy"] = pametKodPKVNovy;
                        nr3["p_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"];
                        nr3["k_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"];
                        nr3["mj_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_zmena"];
                        nr3["k_dod_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"];
                        nr3["rozlis"] = pametRozlisKod;
                        nr3["kodPolozky"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"];
                        nr3["mnozstvi"] = 0;
                        nr3["typ_zadani"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"];
                        foreach (DataRow row in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                        {
                            nr3["mnozstvi"] = (decimal)nr3["mnozstvi"] + (decimal)row["mnozstvi"];
                        }
                        // The new row is placed before the anchor, as in MJ and DOD.
                        ds_grid1.Tables[nazev1].Rows.InsertAt(nr3, ds_grid1.Tables[nazev1].Rows.IndexOf(radek[0]));
                        if (vybranePKV.Contains(pametRozlisKod))
                        {
                            vybranePKV.Remove(pametRozlisKod);
                            foreach (DataRow r in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                            {
                                vybranePRHromadne.Remove((int)r["kod"]);
                            }
                        }
                        vybranePR.Clear();
                        pocetZobrazenychRadku = 0;
                        for (i = 1; i < c1FlexGrid1.Rows.Count; i++)
                        {
                            if (JestliPakJsouStejne(c1TrueDBGrid1.Row, i))
                            {
                                // The detail-grid rebuild matches MJ and DOD, reading vybrano
                                // through the current row's rozlis.
                                if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0]["vybrano"])
                                {
                                    if (vybranePRHromadne.Contains((int)c1FlexGrid1[i, "kod"]))
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = true;
                                        vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                        pocetZobrazenychRadku++;
                                    }
                                    else
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = false;
                                        pocetZobrazenychRadku++;
                                    }
                                }
                                else
                                {
                                    c1FlexGrid1.Rows[i].Visible = true;
                                    c1FlexGrid1[i, "vybrano"] = true;
                                    vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                    pocetZobrazenychRadku++;
                                }
                            }
                            else
                            {
                                c1FlexGrid1.Rows[i].Visible = false;
                                c1FlexGrid1[i, "vybrano"] = false;
                            }
                        }
                        c1TrueDBGrid1_SelChange(null, null);
                        vytvoritNovyRadek = false;
                    }
                    break;
                // JC changes procento and zmena_joc. Like POPIS, it finds the anchor by
                // pametRozlisKod and inserts the new row after it.
                case "JC":
                    if (vytvoritNovyRadek)
                    {
                        radek = ds_grid1.Tables[nazev1].Select("rozlis = " + pametRozlisKod);

                        DataRow nr4 = ds_grid1.Tables[nazev1].NewRow();
                        nr4["vybrano"] = false;
                        // JC sets none of the three code columns. Its check rule is the POPIS test
                        // on pametKodDodNovy, p_pkv_novy and k_mj.
                        if (pametKodDodNovy == -2 && ((c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == -2) && (c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] == DBNull.Value || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] == -2) && c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"] != DBNull.Value))
                        {
                            nr4["check"] = false;
                        }
                        else
                        {
                            nr4["check"] = true;
                        }
                        nr4["znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka"];
                        nr4["znacka_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv"];
                        nr4["znacka_pkv_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv_novy"];
                        nr4["nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev"];
                        nr4["nazev_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_novy"];
                        // joc_puv and joc are copied unchanged. Only procento and zmena_joc below
                        // take pending values, so the new row carries both of those values
                        // together.
                        nr4["joc_puv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc_puv"];
                        nr4["joc"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "joc"];
                        nr4["procento"] = pametZmenaProc;
                        nr4["zmena_joc"] = pametZmenaJoc;
                        nr4["kalk_cena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kalk_cena"];
                        nr4["mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj"];
                        nr4["mj_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_novy"];
                        nr4["procento_ceny"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "procento_ceny"];
                        nr4["dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel"];
                        nr4["dodavatel_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_novy"];
                        nr4["k_dodavatel"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"];
                        nr4["dodavatel_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_zmena"];
                        nr4["p_znacka"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_znacka"];
                        nr4["p_nazev"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_nazev"];
                        nr4["nazev_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev_zmena"];
                        nr4["p_pkv"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv"];
                        nr4["p_pkv_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"];
                        nr4["p_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"];
                        nr4["k_mj"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"];
                        nr4["mj_zmena"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "mj_zmena"];
                        nr4["k_dod_novy"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"];
                        nr4["rozlis"] = pametRozlisKod;
                        nr4["kodPolozky"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "kodPolozky"];
                        nr4["mnozstvi"] = 0;
                        nr4["typ_zadani"] = c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"];
                        foreach (DataRow row in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                        {
                            nr4["mnozstvi"] = (decimal)nr4["mnozstvi"] + (decimal)row["mnozstvi"];
                        }
                        // The new row is inserted after the anchor, as in POPIS.
                        ds_grid1.Tables[nazev1].Rows.InsertAt(nr4, ds_grid1.Tables[nazev1].Rows.IndexOf(radek[0]) + 1);
                        if (vybranePKV.Contains(pametRozlisKod))
                        {
                            vybranePKV.Remove(pametRozlisKod);
                            foreach (DataRow r in ds_grid1.Tables[nazev2].Select("rozlis = " + pametRozlisKod))
                            {
                                vybranePRHromadne.Remove((int)r["kod"]);
                            }
                        }
                        vybranePR.Clear();
                        pocetZobrazenychRadku = 0;
                        for (i = 1; i < c1FlexGrid1.Rows.Count; i++)
                        {
                            if (JestliPakJsouStejne(c1TrueDBGrid1.Row, i))
                            {
                                // vybrano is read through pametRozlisKod. After the insertion this
                                // filter matches both the anchor and the new row, as in POPIS.
                                if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + pametRozlisKod)[0]["vybrano"])
                                {
                                    if (vybranePRHromadne.Contains((int)c1FlexGrid1[i, "kod"]))
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = true;
                                        vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                        pocetZobrazenychRadku++;
                                    }
                                    else
                                    {
                                        c1FlexGrid1.Rows[i].Visible = true;
                                        c1FlexGrid1[i, "vybrano"] = false;
                                        pocetZobrazenychRadku++;
                                    }
                                }
                                else
                                {
                                    c1FlexGrid1.Rows[i].Visible = true;
                                    c1FlexGrid1[i, "vybrano"] = true;
                                    vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                                    pocetZobrazenychRadku++;
                                }
                            }
                            else
                            {
                                c1FlexGrid1.Rows[i].Visible = false;
                                c1FlexGrid1[i, "vybrano"] = false;
                            }
                        }
                        // The handler call and the flag reset are the same as in the other
                        // branches.
                        c1TrueDBGrid1_SelChange(null, null);
                        vytvoritNovyRadek = false;
                    }
                    break;
            }
            // This step runs on every call, even when co is not a known label or vytvoritNovyRadek
            // was false. slouceniNaRadkuGridu is set before SlouceniStejnychRadku is called, so it
            // is already true while that method runs. The argument is the grid's row index as it
            // stands after any insertion.
            slouceniNaRadkuGridu = true;
            SlouceniStejnychRadku(c1TrueDBGrid1.Row);
        }
    }
}
