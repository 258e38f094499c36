/*
 * Handles edits made through the TrueDBGrid's buttons on this bulk-change form. The supplier
 * column opens a supplier picker, the unit column opens a unit dialog, and the fifth column opens
 * a PKV tree drop-down. A confirmed choice gives the current row a fresh rozlis code. The
 * dtNahrazenePKV rows filed under the old code are split so the codes in kodyPRpamet move to the
 * new code, and the lower-grid rows in vybranePR are re-tagged and their quantities summed into
 * the row. Three buttons select, clear or invert the visible FlexGrid rows, keeping vybranePR and
 * vybranePRHromadne in step, and the TrueDBGrid layout is written to the XML configuration on
 * closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using CancelEventHandler = System.ComponentModel.CancelEventHandler;
using C1.Win.C1Input;

using AspeClient.Tools;

namespace AspeClient.Rozpocet.PS
{
    public partial class Limitky_HromadnaZmena : AspeBaseForm
    {
        /// <summary>
        /// Validation runs first, then nastavitVytvoritNovyRadek and the bylaVybranaPR check. Every
        /// later branch therefore sees vytvoritNovyRadek and pametRozlisKod set for this row,
        /// including the PKV drop-down, whose closing handler continues the work.
        /// </summary>
        private void c1TrueDBGrid1_ButtonClick(object sender, ColEventArgs e)
        {
            // typ_zadani 1 forbids changing the supplier, and the next two checks forbid changing
            // the unit for typ_zadani 1 and 2. Each shows an error and returns before any state is
            // touched. The cast requires typ_zadani to hold an int.
            if (c1TrueDBGrid1.Columns[e.ColIndex].DataField == "dodavatel_novy" &&
                (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"] == 1)
            {
                MessageBox.Show(StringResource.GetString("strLimitkyZmenaDodPol"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (c1TrueDBGrid1.Columns[e.ColIndex].DataField == "mj_novy" &&
                (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"] == 1)
            {
                MessageBox.Show(StringResource.GetString("strLimitkyZmenaMJPol"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (c1TrueDBGrid1.Columns[e.ColIndex].DataField == "mj_novy" &&
                (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"] == 2)
            {
                MessageBox.Show(StringResource.GetString("strLimitkyZmenaMJSubd"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // rr fixes the row index for the supplier and unit branches; the PKV closing handler
            // reads c1TrueDBGrid1.Row again when it runs.
            int rr = c1TrueDBGrid1.Row; 
            nastavitVytvoritNovyRadek();//Podívá se zda zaktuální řádek nepotřebuje vytvořit nový radek (tj. zda se někdy dřív nezměnil) a pokud ano nastaví příslušnou proměnnou.

            // With no lower-grid rows chosen nothing changes, and the refresh at the end of the
            // method is skipped as well.
            if (!bylaVybranaPR)
            {
                return;
            }
            // Old code of the row, kept so it can be taken out of vybranePKV once the row gets a
            // new code. The PKV closing handler also relies on the value set here.
            pametRozlisKod = (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"];
            if (c1TrueDBGrid1.Columns[e.ColIndex].DataField == "dodavatel_novy")
            {
                Rozpocet.ucUdaje.PR.Rozpad.obecneFceRozpadu ObecneFceRozpadu = new AspeClient.Rozpocet.ucUdaje.PR.Rozpad.obecneFceRozpadu();
                // Supplier to preselect: k_dod_novy if it is an int other than -2, else
                // k_dodavatel if it is an int, else -2. E.g. k_dod_novy -2 with k_dodavatel 15
                // gives 15; DBNull in both gives -2.
                int kodDodavatele = (c1TrueDBGrid1[rr, "k_dod_novy"] is int) ? ((int)c1TrueDBGrid1[rr, "k_dod_novy"] !=
                    -2) ? (int)c1TrueDBGrid1[rr, "k_dod_novy"] : ((c1TrueDBGrid1[rr, "k_dodavatel"] is int) ? (int)c1TrueDBGrid1[rr, "k_dodavatel"] :
                    -2) : ((c1TrueDBGrid1[rr, "k_dodavatel"] is int) ? (int)c1TrueDBGrid1[rr, "k_dodavatel"] : -2);

                // Effective PKV: p_pkv_novy unless it is DBNull or -2, in which case p_pkv, which
                // must then hold an int. The reference comparison with DBNull.Value works because
                // DBNull has a single instance.
                int cpkv = ((object)c1TrueDBGrid1[rr, "p_pkv_novy"] == (object)DBNull.Value) ? (int)c1TrueDBGrid1[rr, "p_pkv"] :
                    ((int)c1TrueDBGrid1[rr, "p_pkv_novy"] == -2) ? (int)c1TrueDBGrid1[rr, "p_pkv"] : (int)c1TrueDBGrid1[rr, "p_pkv_novy"];
                // Only a true result continues; the chosen supplier is then read from
                // Dodavatel_znacka and Dodavatel_kod.
                if (ObecneFceRozpadu.VyvolaniDod(cpkv, kodDodavatele, akt_var) == true)
                {
                    // The counter is shared by all three kinds of change, so each confirmed change
                    // takes a code one above the last one this counter handed out.
                    rozlisKod++;
                    DataRow drPKV = null;
                    bool zmenen = false;
                    ArrayList pomListPR = new ArrayList();

                    List<DataRow> lstAddRow = new List<DataRow>();
                    List<DataRow> lstDeleteRow = new List<DataRow>();

                    // Splits each dtNahrazenePKV row filed under the row's old code: codes found
                    // in kodyPRpamet move out of its kody_PR list into a copy filed under the new
                    // code. E.g. row 5 with [10,11,12], kodyPRpamet [11,12] and new code 8: row 5
                    // keeps [10] and a new row 8 gets [11,12]. The filter is re-run on each pass,
                    // and its result stays the same because only the lists change inside the loop.
                    for (int a = 0; a < dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[rr, "rozlis"]).Length; a++)
                    {
                        drPKV = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[rr, "rozlis"])[a];
                        zmenen = false;
                        pomListPR.Clear();
                        foreach (var kod in kodyPRpamet)
                        {
                            // kody_PR holds an ArrayList that is edited in place, so removing a
                            // code changes the list the stored row refers to without assigning the
                            // column.
                            if (((ArrayList)drPKV["kody_PR"]).Contains(kod))
                            {
                                ((ArrayList)drPKV["kody_PR"]).Remove(kod);
                                pomListPR.Add(kod);
                                zmenen = true;
                            }
                        }
                        // A row none of whose codes moved is left as it is.
                        if (zmenen == true)
                        {
                            DataRow pomRow = dtNahrazenePKV.NewRow();
                            pomRow["kodPKV"] = rozlisKod;
                            pomRow["text"] = drPKV["text"];
                            pomRow["znacka"] = drPKV["znacka"];
                            pomRow["nazev"] = drPKV["nazev"];
                            pomRow["znacka_pkv"] = drPKV["znacka_pkv"];
                            pomRow["joc_puv"] = drPKV["joc_puv"];
                            pomRow["joc"] = drPKV["joc"];
                            pomRow["kalk_cena"] = drPKV["kalk_cena"];
                            pomRow["mj"] = drPKV["mj"];
                            pomRow["procento_ceny"] = drPKV["procento_ceny"];
                            pomRow["dodavatel"] = drPKV["dodavatel"];
                            pomRow["k_dodavatel"] = drPKV["k_dodavatel"];
                            pomRow["p_pkv"] = drPKV["p_pkv"];
                            pomRow["p_mj"] = drPKV["p_mj"];
                            pomRow["p_nazev"] = drPKV["p_nazev"];
                            pomRow["kodPolozky"] = drPKV["kodPolozky"];
                            // A clone is needed because pomListPR is cleared and refilled on the
                            // next pass; sharing it would leave every new row with the last pass's
                            // codes.
                            pomRow["kody_PR"] = pomListPR.Clone();
                            lstAddRow.Add(pomRow);
                            // An original row whose codes all moved is queued for deletion. E.g.
                            // with kodyPRpamet [10,11,12], row 5 above would go and only row 8
                            // would remain.
                            if (((ArrayList)drPKV["kody_PR"]).Count == 0)
                            {
                                lstDeleteRow.Add(drPKV);
                            }
                        }
                    }

                    // Adds and removals wait until after the loop so the re-run filter keeps
                    // returning the same rows at the same indexes; removing inside the loop would
                    // shift them and skip rows.
                    foreach (var item in lstAddRow)
                    {
                        dtNahrazenePKV.Rows.Add(item);
                    }

                    foreach (var item in lstDeleteRow)
                    {
                        dtNahrazenePKV.Rows.Remove(item);
                    }
                    
                    // When vytvoritNovyRadek is false, every row still filed under the old code is
                    // dropped, leaving only the rows moved to the new code.
                    if (vytvoritNovyRadek == false)
                    {
                        // The filter is re-run after each removal because each removal shortens
                        // it; the loop ends when none remain.
                        while (dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[rr, "rozlis"]).Length != 0)
                        {
                            drPKV = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[rr, "rozlis"])[0];
                            dtNahrazenePKV.Rows.Remove(drPKV);
                        }
                    }

                    // The old supplier text and code are saved before being overwritten below.
                    // DBNull becomes an empty string and -2.
                    if (vytvoritNovyRadek == true)
                    {
                        if ((object)c1TrueDBGrid1[rr, "dodavatel_novy"] != (object)DBNull.Value)
                        {
                            pametDodNovy = ((object)c1TrueDBGrid1[rr, "dodavatel_novy"]).ToString();
                        }
                        else
                        {
                            pametDodNovy = "";
                        }
                        if ((object)c1TrueDBGrid1[rr, "k_dod_novy"] != (object)DBNull.Value)
                        {
                            pametKodDodNovy = ((int)c1TrueDBGrid1[rr, "k_dod_novy"]);
                        }
                        else
                        {
                            pametKodDodNovy = -2;
                        }
                    }

                    // Writes the new code and the chosen supplier into the row and sets its change
                    // flags.
                    c1TrueDBGrid1[rr, "rozlis"] = rozlisKod;
                    c1TrueDBGrid1[rr, "dodavatel_novy"] = ObecneFceRozpadu.Dodavatel_znacka;
                    c1TrueDBGrid1[rr, "k_dod_novy"] = ObecneFceRozpadu.Dodavatel_kod;
                    c1TrueDBGrid1[rr, "dodavatel_zmena"] = true;
                    c1TrueDBGrid1[rr, "check"] = true;
                    // The old code leaves vybranePKV; the new code is added further down only if
                    // the row is marked vybrano.
                    if (vybranePKV.Contains(pametRozlisKod))
                    {
                        vybranePKV.Remove(pametRozlisKod);
                    }
                    // mnozstvi is rebuilt as the sum of the selected lower-grid rows, each
                    // re-tagged with the new code. E.g. selected rows of 2.5 and 4 give 6.5, and
                    // with none selected it stays 0. Each code in vybranePR must have a row in
                    // table nazev2, or Select(...)[0] throws. The decimal casts rely on the bound
                    // cells holding decimals.
                    c1TrueDBGrid1[rr, "mnozstvi"] = 0;
                    foreach (int pomI in vybranePR)
                    {
                        DataRow dr1 = ds_grid1.Tables[nazev2].Select("kod = " + pomI)[0];
                        dr1["rozlis"] = rozlisKod;
                        c1TrueDBGrid1[rr, "mnozstvi"] = (decimal)c1TrueDBGrid1[rr, "mnozstvi"] + (decimal)dr1["mnozstvi"];
                    }
                    // Commits the rozlis edits so the table reports these rows as unchanged.
                    ds_grid1.Tables[nazev2].AcceptChanges();
                    // For a row marked vybrano, each lower-grid row now under the new code joins
                    // vybranePRHromadne once; codes already there are not added again.
                    if ((bool)c1TrueDBGrid1[rr, "vybrano"] == true)
                    {
                        vybranePKV.Add(rozlisKod);
                        DataRow[] drRazky1 = ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKod);
                        foreach (DataRow dr2 in drRazky1)
                        {
                            if (!vybranePRHromadne.Contains((int)dr2["kod"]))
                            {
                                vybranePRHromadne.Add((int)dr2["kod"]);
                            }
                        }
                    }
                    // Redraws the FlexGrid after its rows were re-tagged, then passes the kind of
                    // change, DOD, to NovyRadekPKV.
                    c1FlexGrid1.Refresh();
                    NovyRadekPKV("DOD");
                }
            }
            else if (c1TrueDBGrid1.Columns[e.ColIndex].DataField == "mj_novy")
            {
                modulCiselniky.frmCisMJ frm6 = new modulCiselniky.frmCisMJ();
                // Preselects a unit: k_mj if it is an int other than -2, else p_mj if it is an
                // int, else -1. E.g. k_mj -2 with p_mj 7 gives 7.
                frm6.pgsCisMJ1.KodVety =  (c1TrueDBGrid1[rr, "k_mj"] is int) ? ((int)c1TrueDBGrid1[rr, "k_mj"] !=
                    -2) ? (int)c1TrueDBGrid1[rr, "k_mj"] : ((c1TrueDBGrid1[rr, "p_mj"] is int) ? (int)c1TrueDBGrid1[rr, "p_mj"] :
                    -1) : ((c1TrueDBGrid1[rr, "p_mj"] is int) ? (int)c1TrueDBGrid1[rr, "p_mj"] : -1);
                // Only OK continues. The split of dtNahrazenePKV rows, the re-tagging and the
                // quantity sum then follow the same steps as the supplier branch.
                if (frm6.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    rozlisKod++;
                    DataRow drPKV = null;
                    bool zmenen = false;
                    ArrayList pomListPR = new ArrayList();
                    List<DataRow> lstAddRow = new List<DataRow>();
                    List<DataRow> lstDeleteRow = new List<DataRow>();

                    for (int a = 0; a < dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[rr, "rozlis"]).Length; a++)
                    {
                        drPKV = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[rr, "rozlis"])[a];
                        zmenen = false;
                        pomListPR.Clear();
                        foreach (var kod in kodyPRpamet)
                        {
                            if (((ArrayList)drPKV["kody_PR"]).Contains(kod))
                            {
                                ((ArrayList)drPKV["kody_PR"]).Remove(kod);
                                pomListPR.Add(kod);
                                zmenen = true;
                            }
                        }
                        if (zmenen == true)
                        {
                            DataRow pomRow = dtNahrazenePKV.NewRow();
                            pomRow["kodPKV"] = rozlisKod;
                            pomRow["text"] = drPKV["text"];
                            pomRow["znacka"] = drPKV["znacka"];
                            pomRow["nazev"] = drPKV["nazev"];
                            pomRow["znacka_pkv"] = drPKV["znacka_pkv"];
                            pomRow["joc_puv"] = drPKV["joc_puv"];
                            pomRow["joc"] = drPKV["joc"];
                            pomRow["kalk_cena"] = drPKV["kalk_cena"];
                            pomRow["mj"] = drPKV["mj"];
                            pomRow["procento_ceny"] = drPKV["procento_ceny"];
                            pomRow["dodavatel"] = drPKV["dodavatel"];
                            pomRow["k_dodavatel"] = drPKV["k_dodavatel"];
                            pomRow["p_pkv"] = drPKV["p_pkv"];
                            pomRow["p_mj"] = drPKV["p_mj"];
                            pomRow["p_nazev"] = drPKV["p_nazev"];
                            pomRow["kodPolozky"] = drPKV["kodPolozky"];
                            pomRow["kody_PR"] = pomListPR.Clone();

                            lstAddRow.Add(pomRow);

                            if (((ArrayList)drPKV["kody_PR"]).Count == 0)
                            {
                                lstDeleteRow.Add(drPKV);
                            }
                        }
                    }

                    foreach (var item in lstAddRow)
                    {
                        dtNahrazenePKV.Rows.Add(item);
                    }

                    foreach (var item in lstDeleteRow)
                    {
                        dtNahrazenePKV.Rows.Remove(item);
                    }

                    if (vytvoritNovyRadek == false)
                    {
                        while (dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[rr, "rozlis"]).Length != 0)
                        {
                            drPKV = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[rr, "rozlis"])[0];
                            dtNahrazenePKV.Rows.Remove(drPKV);
                        }
                    }

                    if (vytvoritNovyRadek == true)
                    {
                        // The previous unit text and code are saved before the dialog's choice
                        // overwrites them. DBNull becomes an empty string and -2.
                        if ((object)c1TrueDBGrid1[rr, "mj_novy"] != (object)DBNull.Value)
                        {
                            pametMJNovy = ((object)c1TrueDBGrid1[rr, "mj_novy"]).ToString();
                        }
                        else
                        {
                            pametMJNovy = "";
                        }
                        if ((object)c1TrueDBGrid1[rr, "k_mj"] != (object)DBNull.Value)
                        {
                            pametKodMJNovy = (int)c1TrueDBGrid1[rr, "k_mj"];
                        }
                        else
                        {
                            pametKodMJNovy = -2;
                        }
                    }

                    c1TrueDBGrid1[rr, "rozlis"] = rozlisKod;
                    // The new unit is read from the dialog's selected record and KodVety after it
                    // has closed with OK.
                    c1TrueDBGrid1[rr, "mj_novy"] = frm6.pgsCisMJ1.Veta["znacka"];
                    c1TrueDBGrid1[rr, "k_mj"] = frm6.pgsCisMJ1.KodVety;
                    c1TrueDBGrid1[rr, "mj_zmena"] = true;
                    c1TrueDBGrid1[rr, "check"] = true;
                    if (vybranePKV.Contains(pametRozlisKod))
                    {
                        vybranePKV.Remove(pametRozlisKod);
                    }
                    c1TrueDBGrid1[rr, "mnozstvi"] = 0;
                    foreach (int pomI in vybranePR)
                    {
                        DataRow dr1 = ds_grid1.Tables[nazev2].Select("kod = " + pomI)[0];
                        dr1["rozlis"] = rozlisKod;
                        c1TrueDBGrid1[rr, "mnozstvi"] = (decimal)c1TrueDBGrid1[rr, "mnozstvi"] + (decimal)dr1["mnozstvi"];
                    }
                    ds_grid1.Tables[nazev2].AcceptChanges();
                    if ((bool)c1TrueDBGrid1[rr, "vybrano"] == true)
                    {
                        vybranePKV.Add(rozlisKod);
                        DataRow[] drRazky1 = ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKod);
                        foreach (DataRow dr2 in drRazky1)
                        {
                            if (!vybranePRHromadne.Contains((int)dr2["kod"]))
                            {
                                vybranePRHromadne.Add((int)dr2["kod"]);
                            }
                        }
                    }
                    c1FlexGrid1.Refresh();
                    NovyRadekPKV("MJ");
                }
            }
            else if (e.ColIndex == 4)
            {
                // This column is matched by position 4 in Columns rather than by DataField, so
                // inserting a column before it changes which button opens the tree. A new
                // drop-down is created on each click and kept in the field so the closing handler
                // can read its result and selected node.
                dropDownKV_T0 = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0(k_kv);
                if ((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"] == 1)
                {
                    dropDownKV_T0.ZpusobZobrazeni = SdileneCtrls.CombaPKVaSR.DropDownKV_T0.StromZpusobZobrazeni.Jen_Dodavky;
                }
                else if ((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"] == 2)
                {
                    dropDownKV_T0.ZpusobZobrazeni = AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0.StromZpusobZobrazeni.Jen_Subdodavky_Dodavky_Nepridatelne_PKV;
                }
                else
                {
                    dropDownKV_T0.ZpusobZobrazeni = SdileneCtrls.CombaPKVaSR.DropDownKV_T0.StromZpusobZobrazeni.Jen_Dodavky_A_Primo;
                }
                // The rest of the change happens in dropDownKV_T0_ClosingPKV when the drop-down
                // closes, and that handler unsubscribes itself. The drop-down is placed at the
                // mouse position.
                dropDownKV_T0.Closing += new CancelEventHandler(dropDownKV_T0_ClosingPKV);
                dropDownKV_T0.ShowFromPoint(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y));
            }
            // Runs for each branch that got past the early returns, whether or not a change was
            // confirmed.
            c1TrueDBGrid1.RefreshRow(c1TrueDBGrid1.Row);
            c1TrueDBGrid1.Refresh();
        }

        /// <summary>
        /// Znovu namapuje grid1, pokud se změnilo PKV ( DropDown close event )
        /// </summary>
        private void dropDownKV_T0_ClosingPKV(object sender, CancelEventArgs e)
        {
            // Proceeds only on OK with a selected node; otherwise it just unsubscribes and
            // refreshes. It works on whichever TrueDBGrid row is current at closing, together with
            // vytvoritNovyRadek and pametRozlisKod set when the button was clicked.
            if ((dropDownKV_T0.DialogResult == DialogResult.OK) && (dropDownKV_T0.treeView1.SelectedNode != null))
            {
                DataRow drRadek;
                // The node's Tag must be a DataRow or null; the cast throws on any other object.
                if ((drRadek = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
                {
                    // From here the split of dtNahrazenePKV rows follows the same steps as the
                    // supplier branch of the button handler.
                    rozlisKod++;
                    DataRow drPKV = null;
                    bool zmenen = false;
                    ArrayList pomListPR = new ArrayList();
                    List<DataRow> lstAddRow = new List<DataRow>();
                    List<DataRow> lstDeleteRow = new List<DataRow>();

                    for (int a = 0; a < dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length; a++)
                    {
                        drPKV = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[a];
                        zmenen = false;
                        pomListPR.Clear();
                        foreach (var kod in kodyPRpamet)
                        {
                            if (((ArrayList)drPKV["kody_PR"]).Contains(kod))
                            {
                                ((ArrayList)drPKV["kody_PR"]).Remove(kod);
                                pomListPR.Add(kod);
                                zmenen = true;
                            }
                        }
                        if (zmenen == true)
                        {
                            DataRow pomRow = dtNahrazenePKV.NewRow();
                            pomRow["kodPKV"] = rozlisKod;
                            pomRow["text"] = drPKV["text"];
                            pomRow["znacka"] = drPKV["znacka"];
                            pomRow["nazev"] = drPKV["nazev"];
                            pomRow["znacka_pkv"] = drPKV["znacka_pkv"];
                            pomRow["joc_puv"] = drPKV["joc_puv"];
                            pomRow["joc"] = drPKV["joc"];
                            pomRow["kalk_cena"] = drPKV["kalk_cena"];
                            pomRow["mj"] = drPKV["mj"];
                            pomRow["procento_ceny"] = drPKV["procento_ceny"];
                            pomRow["dodavatel"] = drPKV["dodavatel"];
                            pomRow["k_dodavatel"] = drPKV["k_dodavatel"];
                            pomRow["p_pkv"] = drPKV["p_pkv"];
                            pomRow["p_mj"] = drPKV["p_mj"];
                            pomRow["p_nazev"] = drPKV["p_nazev"];
                            pomRow["kodPolozky"] = drPKV["kodPolozky"];
                            pomRow["kody_PR"] = pomListPR.Clone();
                            
                            lstAddRow.Add(pomRow);

                            if (((ArrayList)drPKV["kody_PR"]).Count == 0)
                            {
                                lstDeleteRow.Add(drPKV);
                            }
                        }
                    }

                    foreach (var item in lstAddRow)
                    {
                        dtNahrazenePKV.Rows.Add(item);
                    }

                    foreach (var item in lstDeleteRow)
                    {
                        dtNahrazenePKV.Rows.Remove(item);
                    }
                       
                    //algoritmus, který smaže z grid2 záznamy, kdž došlo ke změně existujícího PKV
                    if (vytvoritNovyRadek == false)
                    {
                        while (dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"]).Length != 0)
                        {
                            drPKV = dtNahrazenePKV.Select("kodPKV = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0];
                            dtNahrazenePKV.Rows.Remove(drPKV);
                        }
                    }

                    // The previous PKV mark and code are saved before being overwritten. DBNull
                    // becomes an empty string and -2.
                    if (vytvoritNovyRadek == true)
                    {
                        if ((object)c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv_novy"] != (object)DBNull.Value)
                        {
                            pametPKVNovy = ((object)c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv_novy"]).ToString();
                        }
                        else
                        {
                            pametPKVNovy = "";
                        }
                        if ((object)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] != (object)DBNull.Value)
                        {
                            pametKodPKVNovy = (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"];
                        }
                        else
                        {
                            pametKodPKVNovy = -2;
                        }
                    }

                    // Type of the effective old PKV (p_pkv_novy unless DBNull or -2, else p_pkv).
                    // It must be computed before p_pkv_novy is overwritten below. The new type
                    // comes from the chosen node's k_typ_pkv.
                    AspeSdilene.Enums.TypPKV_C_KV_TYPY typPKVPuvodni = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV((object)((object)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == (object)DBNull.Value ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv"] : (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] == -2 ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv"] : (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"]));
                    AspeSdilene.Enums.TypPKV_C_KV_TYPY typPKVNovy = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV(drRadek["k_typ_pkv"]);
                    // The supplier is cleared only when the type changes and one side is Cas. Cas
                    // to another type, or another type to Cas, resets it to an empty string and
                    // -2; a change between two non-Cas types keeps it.
                    if (typPKVPuvodni != typPKVNovy)
                    {
                        if (typPKVPuvodni == AspeSdilene.Enums.TypPKV_C_KV_TYPY.Cas || typPKVNovy == AspeSdilene.Enums.TypPKV_C_KV_TYPY.Cas)
                        {
                            c1TrueDBGrid1[c1TrueDBGrid1.Row, "dodavatel_novy"] = "";
                            c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] = -2;
                        }
                    }
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"] = rozlisKod;
                    // The chosen mark is trimmed before being stored; the new PKV code is the
                    // node's k_typ_pkv, which must hold an int.
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka_pkv_novy"] = drRadek["znacka"].ToString().Trim();//ZnackaPKV novy/puvodni
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_pkv_novy"] = (int)drRadek["k_typ_pkv"];//pkv novy/puvodni
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "check"] = true;
                    // The old code leaves vybranePKV, the quantity is rebuilt from vybranePR, and
                    // rows marked vybrano extend vybranePRHromadne, all as in the button handler.
                    if (vybranePKV.Contains(pametRozlisKod))
                    {
                        vybranePKV.Remove(pametRozlisKod);
                    }
                    c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] = 0;
                    foreach (int pomI in vybranePR)
                    {
                        DataRow dr1 = ds_grid1.Tables[nazev2].Select("kod = " + pomI)[0];                        
                        dr1["rozlis"] = rozlisKod;
                        c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] = (decimal)c1TrueDBGrid1[c1TrueDBGrid1.Row, "mnozstvi"] + (decimal)dr1["mnozstvi"];
                    }
                    ds_grid1.Tables[nazev2].AcceptChanges();
                    if ((bool)c1TrueDBGrid1[c1TrueDBGrid1.Row, "vybrano"] == true)
                    {
                        vybranePKV.Add(rozlisKod);
                        DataRow[] drRazky1 = ds_grid1.Tables[nazev2].Select("rozlis = " + rozlisKod);
                        foreach (DataRow dr2 in drRazky1)
                        {
                            if (!vybranePRHromadne.Contains((int)dr2["kod"]))
                            {
                                vybranePRHromadne.Add((int)dr2["kod"]);
                            }
                        }
                    }
                    c1FlexGrid1.Refresh();
                    // Passes the kind of change, PKV, to NovyRadekPKV.
                    NovyRadekPKV("PKV");
                }
            }
            // Removes the subscription made when the drop-down was opened, on every close path. A
            // freshly built delegate matches because delegate equality compares target and method.
            dropDownKV_T0.Closing -= new CancelEventHandler(dropDownKV_T0_ClosingPKV);
            c1TrueDBGrid1.RefreshRow(c1TrueDBGrid1.Row);
            c1TrueDBGrid1.Refresh();
        }

        /// <summary>
        /// Writes the TrueDBGrid layout back to xmlDocConfig1 and saves it through
        /// Konfigurace.ZapisKonfiguraci under config1. Each child of the first grid element names a
        /// column by its text. The display column in split 0 whose caption matches it, ignoring
        /// case, supplies the width and position. Nothing is saved when no grid element exists.
        /// </summary>
        private void SaveTrueDBGrid()
        {
            //Pro uložení
            XmlAttribute pomAtr1 = xmlDocConfig1.CreateAttribute("poradi");//Vytvoření atributu poradi
            XmlNodeList nl1 = xmlDocConfig1.DocumentElement.GetElementsByTagName("grid");//Získání grid node
            if (nl1 != null && nl1.Count > 0)
            {
                // Every child node must be an element, because foreach casts each one to
                // XmlElement; a comment or text node would throw.
                foreach (XmlElement el1 in nl1.Item(0).ChildNodes)
                {
                    foreach (C1DisplayColumn col1 in c1TrueDBGrid1.Splits[0].DisplayColumns)
                    {
                        if (col1.DataColumn.Caption.ToUpper().Equals(el1.InnerText.ToUpper()))
                        {
                            // The width attribute must already exist on the element; only poradi
                            // is created when it is missing.
                            XmlAttribute pomAtr2 = el1.Attributes["width"];
                            int width;
                            pomAtr2.Value = (width = col1.Width).ToString();

                            // poradi is the column's index among the split's display columns, so a
                            // column dragged to first place is stored as 0.
                            int poradi = c1TrueDBGrid1.Splits[0].DisplayColumns.IndexOf(col1);
                            bool atributPoradiExist = false;
                            foreach (XmlAttribute pom1 in el1.Attributes)
                            {
                                if (pom1.Name.Equals("poradi"))
                                {
                                    atributPoradiExist = true;
                                    break;
                                }
                            }
                            if (!atributPoradiExist)
                            {
                                XmlAttribute pomAtr3 = xmlDocConfig1.CreateAttribute("poradi");//vytvoří atribut
                                el1.Attributes.Append(pomAtr3);
                            }

                            el1.Attributes["poradi"].Value = poradi.ToString(); ;
                            // Stops at the first matching caption, so a later column with the same
                            // caption is not written.
                            break;
                        }
                    }
                }
                // The whole document is written back, including elements that matched no column,
                // which keep their old values.
                Konfigurace.ZapisKonfiguraci(config1, xmlDocConfig1.OuterXml, false);
            }
        }

        /// <summary>
        /// FlexGrid resizes and drags are saved at once through UlozNastaveni, whereas the
        /// TrueDBGrid layout is saved only on closing.
        /// </summary>
        private void c1FlexGrid1_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            c1FlexGrid1.UlozNastaveni();
        }

        //Uloží nastavení FlexGridu při jeho přerozdělení
        private void c1FlexGrid1_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            c1FlexGrid1.UlozNastaveni();
        }

        /// <summary>
        /// Saves the TrueDBGrid layout on every close. DialogResult becomes OK only when
        /// bylaProvedenaZmena is set, so a caller of ShowDialog sees whether anything changed.
        /// </summary>
        private void Limitky_HromadnaZmena_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveTrueDBGrid();
            if (bylaProvedenaZmena)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Marks every visible FlexGrid row vybrano and rebuilds vybranePR from them, starting at
        /// row 1 and leaving row 0 alone. Hidden rows drop out of vybranePR even if they were
        /// marked before.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            vybranePR.Clear();
            for (int a = 1; a < c1FlexGrid1.Rows.Count; a++)
            {
                if (c1FlexGrid1.Rows[a].Visible)
                {
                    c1FlexGrid1[a, "vybrano"] = true;
                    vybranePR.Add((int)c1FlexGrid1[a, "kod"]);
                    if (!vybranePRHromadne.Contains((int)c1FlexGrid1[a, "kod"]))
                    {
                        // A code joins vybranePRHromadne only when the nazev1 row carrying the
                        // current TrueDBGrid row's rozlis is marked vybrano. Such a row must
                        // exist, or [0] throws.
                        if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0]["vybrano"] == true)
                        {
                            vybranePRHromadne.Add((int)c1FlexGrid1[a, "kod"]);
                        }
                    }
                }
            }

            // Clears vytvoritNovyRadek; the invert button leaves it unchanged.
            vytvoritNovyRadek = false;
        }

        /// <summary>
        /// Unmarks every visible row and empties vybranePR. A code leaves vybranePRHromadne only
        /// when the nazev1 row for the current TrueDBGrid row's rozlis is marked vybrano.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            vybranePR.Clear();
            for (int a = 1; a < c1FlexGrid1.Rows.Count; a++)
            {
                if (c1FlexGrid1.Rows[a].Visible)
                {
                    c1FlexGrid1[a, "vybrano"] = false;
                    if (vybranePRHromadne.Contains((int)c1FlexGrid1[a, "kod"]))
                    {
                        if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0]["vybrano"] == true)
                        {
                            vybranePRHromadne.Remove((int)c1FlexGrid1[a, "kod"]);
                        }
                    }
                }
            }
            vytvoritNovyRadek = false;
        }

        /// <summary>
        /// Inverts vybrano on every visible row, so vybranePR ends up holding only the visible rows
        /// now marked. E.g. visible A marked and B unmarked become A unmarked and B marked, giving
        /// vybranePR = [B]. vybranePRHromadne follows the same nazev1 gate as the other two
        /// buttons.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            vybranePR.Clear();
            for (int a = 1; a < c1FlexGrid1.Rows.Count; a++)
            {
                if (c1FlexGrid1.Rows[a].Visible)
                {
                    // vybrano must hold a bool in every visible row, or the cast throws.
                    c1FlexGrid1[a, "vybrano"] = !(bool)c1FlexGrid1[a, "vybrano"];
                    if ((bool)c1FlexGrid1[a, "vybrano"])
                    {
                        vybranePR.Add((int)c1FlexGrid1[a, "kod"]);
                        if (!vybranePRHromadne.Contains((int)c1FlexGrid1[a, "kod"]))
                        {
                            if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0]["vybrano"] == true)
                            {
                                vybranePRHromadne.Add((int)c1FlexGrid1[a, "kod"]);
                            }
                        }
                    }
                    else if (vybranePRHromadne.Contains((int)c1FlexGrid1[a, "kod"]))
                    {
                        if ((bool)ds_grid1.Tables[nazev1].Select("rozlis = " + (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "rozlis"])[0]["vybrano"] == true)
                        {
                            vybranePRHromadne.Remove((int)c1FlexGrid1[a, "kod"]);
                        }
                    }
                }
            }
        }
    }
}
