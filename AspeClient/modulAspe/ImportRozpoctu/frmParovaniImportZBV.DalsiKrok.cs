/*
 * Drives the forward navigation of a multi-page import pairing wizard and the grid editing on its
 * pages. The Next handler prepares each page in turn: amendments, construction parts, items, the
 * drawing check, the object check and finally the import. When a page has nothing to show, the
 * handler advances the index and calls itself with null arguments. The shared
 * navratNaPuvodniStranku flag, set at page 4 when no object qualifies, makes each nested level
 * step back one page so the wizard lands where the user clicked. Two resize handlers keep a
 * three-column header grid aligned over the seven-column item grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using Crownwood.Magic.Controls;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmParovaniImportZBV : AspeBaseForm
    {
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reset on every call, recursive ones included, so after a nested call the flag
            // reflects only what happened further down that chain.
            navratNaPuvodniStranku = false;

            switch (wizardControl1.SelectedIndex)
            {
                case 0:
                    {
                        //načti dodatky
                        NastavDodatky();
                        panel10_Resize(null, null);

                        //pokud neexistuje SO s dodatky, jeďdo dalšího kroku
                        if (c1FlexGridDodatky.DataSource == null || ((DataTable)c1FlexGridDodatky.DataSource).Rows.Count == 0)
                        {
                            // Skips the empty page: the index moves forward and the handler runs
                            // again for the next page with null arguments, which can chain through
                            // several pages. This level does not step back itself, because the
                            // nested page 1 level decrements and so undoes this increment.
                            wizardControl1.SelectedIndex++; wizardControl1_NextClick(null, null);
                            //pokud v dalším kroku nejsod dodatky, ani tam nemusí, vraď se do prvního
                            if (navratNaPuvodniStranku && e != null)
                            {
                                // Only the outermost call has real event args, so only it cancels
                                // the click that started the chain.
                                e.Cancel = true;
                                return;
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        // Duplicate amendment names send the user back one page, and the
                        // construction parts below are not loaded.
                        if (existujeDuplDod)
                        {
                            MessageBox.Show(StringResource.GetString("strParovaniZBVPrejmenujteDuplDod"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Returns the wizard to the amendment page so the names can be changed
                            // before continuing.
                            wizardControl1.SelectedIndex--;
                            break;
                        }

                        //načti stavební díly
                        NastavSD();
                        panel4_Resize(null, null);

                        //pokud neexistuje SO s dodatky, jeďdo dalšího kroku
                        if (c1FlexGridSD.DataSource == null)
                        {
                            // Same skip pattern as page 0. If the flag comes back set, the
                            // decrement undoes this level's increment. Nested levels (e is null)
                            // then fall through to break, and the outermost level cancels.
                            wizardControl1.SelectedIndex++; wizardControl1_NextClick(null, null);
                            //pokud v dalším kroku nejsod SD také, vrať se do prvního (wizard většinou funguje opačně)
                            if (navratNaPuvodniStranku)
                            {
                                wizardControl1.SelectedIndex--;
                                if (e != null)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                        //pokud jsou všechny SD mimo
                        else
                        {
                            // The page also counts as empty when the grid has rows but every one
                            // of them is hidden.
                            var pocetRadku = ((DataTable)c1FlexGridSD.DataSource).Rows.Count;
                            bool existujeKZobrazeni = false;
                            // Grid row i is read for i from 1 to the table's row count, which
                            // assumes one fixed header row before the data rows. For example, 3
                            // data rows are checked at grid rows 1, 2 and 3.
                            for (int i = 1; i <= pocetRadku; i++)
                            {
                                if (c1FlexGridSD.Rows[i].Visible)
                                {
                                    existujeKZobrazeni = true;
                                    break;
                                }
                            }

                            //pokud neexistuje v zobrazených ani jedna, jede se dál
                            if (!existujeKZobrazeni)
                            {
                                // No visible construction part, so the page is skipped exactly as
                                // if the grid had no data.
                                wizardControl1.SelectedIndex++; wizardControl1_NextClick(null, null);
                                //pokud v dalším kroku nejsou položky, také, vrať se do prvního (wizard většinou funguje opačně)
                                if (navratNaPuvodniStranku)
                                {
                                    wizardControl1.SelectedIndex--;
                                    if (e != null)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case 2:
                    {
                        //načti položky
                        NastavPolozky();

                        //pokud neexistuje DS s dodatky, jeďdo dalšího kroku
                        if (c1FlexPolozky.DataSource == null)
                        {
                            // Unlike pages 0 and 3, only a null data source is tested here. A
                            // table with zero rows goes to the visibility loop below, finds
                            // nothing visible and skips the page there.
                            wizardControl1.SelectedIndex++; wizardControl1_NextClick(null, null);
                            //pokud v dalším kroku nejsod SD také, vrať se do prvního (wizard většinou funguje opačně)
                            if (navratNaPuvodniStranku)
                            {
                                wizardControl1.SelectedIndex--;
                                if (e != null)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                        //pokud jsou všechny položky mimo
                        else
                        {
                            var pocetRadku = ((DataTable)c1FlexPolozky.DataSource).Rows.Count;
                            bool existujeKZobrazeni = false;
                            for (int i = 1; i <= pocetRadku; i++)
                            {
                                if (c1FlexPolozky.Rows[i].Visible)
                                {
                                    existujeKZobrazeni = true;
                                    break;
                                }
                            }

                            //pokud neexistuje v zobrazených ani jedna, jede se dál
                            if (!existujeKZobrazeni)
                            {
                                // Every item row is hidden, so the item page is skipped and
                                // unwound the same way as an empty grid.
                                wizardControl1.SelectedIndex++; wizardControl1_NextClick(null, null);
                                //pokud v dalším kroku nejsou položky, také, vrať se do prvního (wizard většinou funguje opačně)
                                if (navratNaPuvodniStranku)
                                {
                                    wizardControl1.SelectedIndex--;
                                    if (e != null)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case 3:
                    {
                        // Page 3 is skipped when c1FlexGridCerpani has no data source or no rows
                        // after this call.
                        KontrolaPrecerpani();

                        //pokud neexistuje DS s dodatky, jeďdo dalšího kroku
                        if (c1FlexGridCerpani.DataSource == null || ((DataTable)c1FlexGridCerpani.DataSource).Rows.Count == 0)
                        {
                            wizardControl1.SelectedIndex++; wizardControl1_NextClick(null, null);
                            //pokud v dalším kroku nejsod SD také, vrať se do prvního (wizard většinou funguje opačně)
                            if (navratNaPuvodniStranku)
                            {
                                wizardControl1.SelectedIndex--;
                                if (e != null)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                        break;
                    }
                case 4:
                    {
                        //kontrola jestli není někde vybráno "Nezahrnout" a není předtím vybraný CE
                        bool nastalaChyba = true;
                        // Looks for at least one object that will actually be imported. Finding
                        // one ends the search, and the error path below runs only if none
                        // qualifies.
                        foreach (DataRow row in ((DataTable)c1FlexObjekty.DataSource).Rows)
                        {
                            // A row qualifies when it is a last-level row (IsLast), is paired to
                            // an existing object (KodStavba not -1), and either is to be created
                            // (Zalozit) or passes the drawing check. The drawing check passes when
                            // there is no drawing grid, when the grid has no prvek = 0 row for
                            // this object, or when such a row is selected (vybrano = 1).
                            if ((bool)row["IsLast"] && (int)row["KodStavba"] != -1 && ((bool)row["Zalozit"] || c1FlexGridCerpani.DataSource == null || ((DataTable)c1FlexGridCerpani.DataSource).Select("prvek = 0 and kodObj = " + (int)row["KodStavba"]).Length == 0 || ((DataTable)c1FlexGridCerpani.DataSource).Select("prvek = 0 and vybrano = 1 and kodObj = " + (int)row["KodStavba"]).Length != 0))
                            {
                                nastalaChyba = false;
                                break;
                            }
                        }

                        if (nastalaChyba)
                        {
                            // panel17 is hidden while the question is shown and restored if the
                            // user chooses to stay.
                            panel17.Visible = false;
                            if (MessageBox.Show(StringResource.GetString("strParovaniZBVNejsouVybranyZBV"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Answering Yes ends the whole wizard with Cancel. The flag is not
                                // set, since there is nothing to unwind.
                                this.DialogResult = DialogResult.Cancel;
                                this.Close();
                                return;
                            }
                            panel17.Visible = true;

                            // Tells every calling level to step back one page. Together with this
                            // decrement, the user ends up on the page where Next was pressed.
                            navratNaPuvodniStranku = true;
                            wizardControl1.SelectedIndex--;
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            return;
                        }
                        // NastavMJ runs only after at least one object has passed the check.
                        NastavMJ();

                        break;
                    }
                case 5:
                    {
                        // hotovo and hlaska_progresu are set before either background task starts,
                        // so both tasks see the fresh values.
                        hotovo = false;
                        hlaska_progresu = StringResource.GetString("strParovaniZBVProbihaImport");
                        // The ASPE call context value is read on the UI thread and handed to the
                        // background worker as its argument, so the worker gets it without reading
                        // the context on its own thread.
                        object setting_ASPE = CallContext.GetData("ASPE");
                        backgroundWorker1.RunWorkerAsync(setting_ASPE);

                        AspeClient.SdileneCtrls.Progress.ProgressWindow progress = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
                        progress.InfiniteMode = true;

                        // The progress window is passed as state to DoSomeWork_ZpracujXML on a
                        // thread-pool thread. ShowDialog then blocks the UI until the window is
                        // closed.
                        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWork_ZpracujXML), progress);

                        progress.ShowDialog(this);

                        break;
                    }
            }
        }

        private void c1FlexGridSD_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only the ellipsis-button column opens the picker.
            if (c1FlexGridSD.Cols[e.Col].ComboList == "...")
            {
                //pokud nemá KodObjekt -1 a nemá KodStavby -1
                if ((int)c1FlexGridSD[e.Row, "KodObjekt"] != -1 && (int)(c1FlexObjekty.DataSource as DataTable).Select("KodImp = " + (int)c1FlexGridSD[e.Row, "KodObjekt"])[0]["KodStavba"] != -1)
                {
                    // The picker is given the construction parts of the paired object, so a part
                    // can only be matched within that object.
                    frmParovaniSDaPol novaForma = new frmParovaniSDaPol(true, var.VratStavebniDilyObjektu((int)(c1FlexObjekty.DataSource as DataTable).Select("KodImp = " + (int)c1FlexGridSD[e.Row, "KodObjekt"])[0]["KodStavba"]));
                    if (novaForma.ShowDialog() == DialogResult.OK)
                    {
                        // Choosing an existing part turns off Zalozit, because the row is now
                        // paired rather than created.
                        c1FlexGridSD[e.Row, "Zalozit"] = false;
                        c1FlexGridSD[e.Row, "KodStavba"] = novaForma.kod;
                        c1FlexGridSD[e.Row, "ZnackaStavba"] = novaForma.znacka;
                        c1FlexGridSD[e.Row, "NazevStavba"] = novaForma.nazev;
                    }
                }
            }
        }

        private void c1FlexGridSD_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            //u SD
            if (c1FlexGridSD.Cols[e.Col].Name == "Zalozit")
            {
                //pokud je SD rodič
                if ((int)c1FlexGridSD[e.Row, "KodObjekt"] == -1)
                {
                    bool nastavene = (bool)c1FlexGridSD[e.Row, "Zalozit"];
                    // Starts below the parent and walks down, copying the parent's Zalozit and
                    // clearing each child's pairing. It returns at the first row that is another
                    // parent.
                    for (int i = e.Row + 1; i <= ((DataTable)c1FlexGridSD.DataSource).Rows.Count; i++)
                    {
                        if ((int)c1FlexGridSD[i, "KodObjekt"] != -1)
                        {
                            c1FlexGridSD[i, "Zalozit"] = nastavene;
                            c1FlexGridSD[i, "KodStavba"] = -1;
                            c1FlexGridSD[i, "ZnackaStavba"] = "";
                            c1FlexGridSD[i, "NazevStavba"] = "";
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                //pokud je SD položka
                else
                {
                    // Toggling Zalozit on a single part always drops its existing pairing,
                    // whichever way it was set.
                    c1FlexGridSD[e.Row, "KodStavba"] = -1;
                    c1FlexGridSD[e.Row, "ZnackaStavba"] = "";
                    c1FlexGridSD[e.Row, "NazevStavba"] = "";
                }
            }
        }

        private void c1FlexPolozkyHlavicka_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            //vypočteme šířku panelu
            panel8.Width = panel7.Width - 4;

            //nastavení první hlavičky
            c1FlexPolozkyHlavicka.Cols[2].Width = (panel8.Width - c1FlexPolozkyHlavicka.Cols[0].Width - c1FlexPolozkyHlavicka.Cols[1].Width - 4);
            if (c1FlexPolozkyHlavicka.Cols[2].Width < 30)
            {
                c1FlexPolozkyHlavicka.Cols[2].Width = 30;
            }

            //nastavení druhé hlavičky
            c1FlexPolozky.Cols[3].Width = c1FlexPolozkyHlavicka.Cols[1].Width;
            // When the header is more than 100 wider than each of the first two item columns, only
            // columns narrower than 50 are raised to a third, and column 2 takes the rest. For
            // example, header 300 with item widths 40 and 120 gives 100, 120 and 80.
            if (c1FlexPolozkyHlavicka.Cols[0].Width > (c1FlexPolozky.Cols[0].Width + 100) && c1FlexPolozkyHlavicka.Cols[0].Width > (c1FlexPolozky.Cols[1].Width + 100))
            {
                if (c1FlexPolozky.Cols[0].Width < 50)
                {
                    c1FlexPolozky.Cols[0].Width = c1FlexPolozkyHlavicka.Cols[0].Width / 3;
                }
                if (c1FlexPolozky.Cols[1].Width < 50)
                {
                    c1FlexPolozky.Cols[1].Width = c1FlexPolozkyHlavicka.Cols[0].Width / 3;
                }
                c1FlexPolozky.Cols[2].Width = c1FlexPolozkyHlavicka.Cols[0].Width - c1FlexPolozky.Cols[0].Width - c1FlexPolozky.Cols[1].Width;
            }
            else if (c1FlexPolozkyHlavicka.Cols[0].Width != 0)
            {
                // Otherwise the width is split into thirds, and the last column absorbs rounding.
                // For example, 301 gives 100, 100 and 101.
                c1FlexPolozky.Cols[0].Width = c1FlexPolozkyHlavicka.Cols[0].Width / 3;
                c1FlexPolozky.Cols[1].Width = c1FlexPolozkyHlavicka.Cols[0].Width / 3;
                c1FlexPolozky.Cols[2].Width = c1FlexPolozkyHlavicka.Cols[0].Width - c1FlexPolozky.Cols[0].Width - c1FlexPolozky.Cols[1].Width;
            }
            else
            {
                c1FlexPolozky.Cols[0].Width = 0;
                c1FlexPolozky.Cols[1].Width = 0;
                c1FlexPolozky.Cols[2].Width = 0;
            }

            //nastavení třetí hlavičky
            if (c1FlexPolozkyHlavicka.Cols[2].Width > (c1FlexPolozky.Cols[4].Width + 100) && c1FlexPolozkyHlavicka.Cols[2].Width > (c1FlexPolozky.Cols[5].Width + 100))
            {
                if (c1FlexPolozky.Cols[4].Width < 50)
                {
                    c1FlexPolozky.Cols[4].Width = c1FlexPolozkyHlavicka.Cols[2].Width / 3;
                }
                if (c1FlexPolozky.Cols[5].Width < 50)
                {
                    c1FlexPolozky.Cols[5].Width = c1FlexPolozkyHlavicka.Cols[2].Width / 3;
                }
                c1FlexPolozky.Cols[6].Width = c1FlexPolozkyHlavicka.Cols[2].Width - c1FlexPolozky.Cols[4].Width - c1FlexPolozky.Cols[5].Width;
            }
            else if (c1FlexPolozkyHlavicka.Cols[2].Width != 0)
            {
                if (c1FlexPolozkyHlavicka.Cols[2].Width < 3)
                {
                    c1FlexPolozkyHlavicka.Cols[2].Width = 3;
                }
                c1FlexPolozky.Cols[4].Width = c1FlexPolozkyHlavicka.Cols[2].Width / 3;
                c1FlexPolozky.Cols[5].Width = c1FlexPolozkyHlavicka.Cols[2].Width / 3;
                c1FlexPolozky.Cols[6].Width = c1FlexPolozkyHlavicka.Cols[2].Width - c1FlexPolozky.Cols[4].Width - c1FlexPolozky.Cols[5].Width;
            }
            else
            {
                c1FlexPolozkyHlavicka.Cols[2].Width = 3;
                c1FlexPolozky.Cols[4].Width = 1;
                c1FlexPolozky.Cols[5].Width = 1;
                c1FlexPolozky.Cols[6].Width = 1;
            }

            //nastav velikost spodního panelu
            NastavPanelPolozky();
        }

        private void c1FlexPolozky_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Rebuilds the three header widths as sums of the item columns they span. The header
            // handler then refits header column 2 to the panel and pushes widths back down.
            c1FlexPolozkyHlavicka.Cols[0].Width = c1FlexPolozky.Cols[0].Width + c1FlexPolozky.Cols[1].Width + c1FlexPolozky.Cols[2].Width;
            c1FlexPolozkyHlavicka.Cols[1].Width = c1FlexPolozky.Cols[3].Width;
            c1FlexPolozkyHlavicka.Cols[2].Width = c1FlexPolozky.Cols[4].Width + c1FlexPolozky.Cols[5].Width + c1FlexPolozky.Cols[6].Width;

            NastavPanelPolozky();
            c1FlexPolozkyHlavicka_AfterResizeColumn(null, null);
        }

        private void c1FlexPolozky_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Mirrors the construction part picker one level lower: an item's part is looked up by
            // KodSD in c1FlexGridSD, and the picker lists that part's items.
            if (c1FlexPolozky.Cols[e.Col].ComboList == "...")
            {
                //pokud nemá KodSD -1 a nemá KodStavby -1
                if ((int)c1FlexPolozky[e.Row, "KodSD"] != -1 && (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " + (int)c1FlexPolozky[e.Row, "KodSD"])[0]["KodStavba"] != -1)
                {
                    frmParovaniSDaPol novaForma = new frmParovaniSDaPol(false, var.VratPolozkyStavebnihoDilu((int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " + (int)c1FlexPolozky[e.Row, "KodSD"])[0]["KodStavba"]));
                    if (novaForma.ShowDialog() == DialogResult.OK)
                    {
                        // Pairing to an existing item clears Zalozit and also stores its variant,
                        // which construction part rows do not carry.
                        c1FlexPolozky[e.Row, "Zalozit"] = false;
                        c1FlexPolozky[e.Row, "KodStavba"] = novaForma.kod;
                        c1FlexPolozky[e.Row, "ZnackaStavba"] = novaForma.znacka;
                        c1FlexPolozky[e.Row, "VariantaStavba"] = novaForma.varianta;
                        c1FlexPolozky[e.Row, "NazevStavba"] = novaForma.nazev;
                    }
                }
            }
        }

        private void c1FlexPolozky_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            //u položek
            if (c1FlexPolozky.Cols[e.Col].Name == "Zalozit")
            {
                //pokud je položka rodič
                if ((int)c1FlexPolozky[e.Row, "KodSD"] == -1)
                {
                    bool nastavene = (bool)c1FlexPolozky[e.Row, "Zalozit"];
                    bool tloustne = false;
                    bool preskocPrvni = false;
                    bool nastavToNastaveno = false;
                    bool nesahejDale = false;
                    // Unlike the part grid, the walk starts at the clicked row itself, so that
                    // row's pairing is cleared as well. preskocPrvni marks a single parent header
                    // and tloustne marks two or more consecutive headers.
                    for (int i = e.Row; i <= ((DataTable)c1FlexPolozky.DataSource).Rows.Count; i++)
                    {
                        //pokud je to první prvek z oddílu
                        if ((int)c1FlexPolozky[i, "KodSD"] != -1)
                        {
                            c1FlexPolozky[i, "Zalozit"] = nastavene;
                            c1FlexPolozky[i, "KodStavba"] = -1;
                            c1FlexPolozky[i, "ZnackaStavba"] = "";
                            c1FlexPolozky[i, "VariantaStavba"] = "";
                            c1FlexPolozky[i, "NazevStavba"] = "";
                            nesahejDale = true;
                            // nastavToNastaveno is cleared at every child, so it only counts
                            // parent rows that follow one another directly.
                            nastavToNastaveno = false;
                        }
                        else
                        {
                            if (!nesahejDale)
                            {
                                c1FlexPolozky[i, "Zalozit"] = nastavene;
                                c1FlexPolozky[i, "KodStavba"] = -1;
                                c1FlexPolozky[i, "ZnackaStavba"] = "";
                                c1FlexPolozky[i, "VariantaStavba"] = "";
                                c1FlexPolozky[i, "NazevStavba"] = "";
                                // The first header row sets preskocPrvni. A second header directly
                                // after it switches to tloustne.
                                if (!preskocPrvni && !tloustne)
                                {
                                    preskocPrvni = true;
                                }
                                else if (preskocPrvni && !tloustne)
                                {
                                    preskocPrvni = false;
                                    tloustne = true;
                                }
                            }
                            else
                            {
                                // With a single header, the next parent after its children ends
                                // the walk. For example, in A(-1), b, c, D(-1), rows A, b and c
                                // are updated and the walk stops at D.
                                if (preskocPrvni)
                                {
                                    break;
                                }
                                else if (tloustne)
                                {
                                    // With stacked headers, one parent after children is updated
                                    // and the walk goes on. Two parents in a row stop it. For
                                    // example, in A, B, c, E, f, G, H (capitals are parents), rows
                                    // A through G are updated and the walk stops at H.
                                    if (nastavToNastaveno)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        nastavToNastaveno = true;
                                    }
                                }
                                c1FlexPolozky[i, "Zalozit"] = nastavene;
                                c1FlexPolozky[i, "KodStavba"] = -1;
                                c1FlexPolozky[i, "ZnackaStavba"] = "";
                                c1FlexPolozky[i, "VariantaStavba"] = "";
                                c1FlexPolozky[i, "NazevStavba"] = "";
                            }
                        }
                    }
                }
                //pokud je SD položka
                else
                {
                    // Toggling Zalozit on a single item clears its pairing, variant included.
                    c1FlexPolozky[e.Row, "KodStavba"] = -1;
                    c1FlexPolozky[e.Row, "ZnackaStavba"] = "";
                    c1FlexPolozky[e.Row, "VariantaStavba"] = "";
                    c1FlexPolozky[e.Row, "NazevStavba"] = "";
                }
            }
        }

        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            // dsKody being set is the only thing checked when choosing between OK and Cancel.
            if (dsKody != null)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
