/*
 * Builds the drop-down menus of the offers module toolbar, dispatches its button clicks, and
 * reloads the module's data. The expanding handler fills the Print button's menus with commands
 * that carry SeznamAkciNabidek values. The name of the menu being opened decides what goes in it:
 * the item filter, the price sort, the other imports, or the default import/export menu. The click
 * handler turns the Tag of a Print click back into that enum and passes it to ProvedAkci. The item
 * filter state lives in the shared nastaveniFiltrPol array, and most handled buttons end with
 * RefreshAll.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using AspeClient.SdileneCtrls.MR;


namespace AspeClient.modulNabidky
{
    public partial class modulNabidkyControl : AspeControl, IAspeModul
    {
        /// <summary>
        /// Runs when a toolbar button's menu is about to open. The commands added to tbbc become
        /// that menu's items, and their Checked and Enabled flags reflect the module's current
        /// filter, sort and permission state.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
        {
            // Only Print builds menus; Next and ZarazeniDoDms fall through without adding
            // anything.
            switch (tbbc.Button)
            {
                case ToolBarButton.Next:
                    break;
                case ToolBarButton.ZarazeniDoDms:
                    break;
                case ToolBarButton.Print:
                    // The sender's Name tells apart the Print drop-downs, so each named
                    // C1CommandMenu gets its own set of commands.
                    if (sender is C1.Win.C1Command.C1CommandMenu && ((sender as C1.Win.C1Command.C1CommandMenu).Name == "c1CommandMenuFiltrPol"))
                    {
                        // Opening this menu also toggles the item filter, and slot 14 of
                        // nastaveniFiltrPol records whether it is on.
                        if (menuButtonFiltrPol.Checked)
                        {
                            menuButtonFiltrPol.Checked = false;
                            nastaveniFiltrPol[14] = false;
                        }
                        else
                        {
                            // The item filter is only switched on when at least one difference
                            // setting is set; otherwise the button stays unchecked and slot 14
                            // keeps its value. Settings 10 and 11 count only under SELDARO.
                            bool nekteryFiltr = nastaveniFiltrPol[1] || nastaveniFiltrPol[2] || nastaveniFiltrPol[3] || nastaveniFiltrPol[4]
                                || nastaveniFiltrPol[5] || nastaveniFiltrPol[6] || nastaveniFiltrPol[7] || nastaveniFiltrPol[8]
                                || nastaveniFiltrPol[9] || nastaveniFiltrPol[12] || nastaveniFiltrPol[13]
                                || (SdileneObjekty.ModulASPESpravce.SELDARO && (nastaveniFiltrPol[10] || nastaveniFiltrPol[11]));
                            if (nekteryFiltr)
                            {
                                menuButtonFiltrPol.Checked = true;
                                // Switching the filter on clears slot 0 at the same time as slot
                                // 14 is set.
                                nastaveniFiltrPol[0] = false;
                                nastaveniFiltrPol[14] = true;
                            }
                            // The difference filter button is unchecked whenever this branch runs,
                            // even when no setting allowed the item filter to switch on.
                            menuButtonFiltrRozdilPol.Checked = false;
                        }
                        // The filter is reapplied after the flags are updated, so it sees the new
                        // state in both branches.
                        filtracePolozky();

                        //filtry v poradi polozek nastaveniFiltrPol[1..13]
                        CheckBox[] filtry = new CheckBox[] { chybi, porCislo, jednotka, popis, mnozstvi, acbDopnujiciPopis, acbVykazVymer, acbTechSpecifikace, neocenene, acbMimoCS, acbSNulovymMnozstvim, kontrolujVariantu, odlisnaCena };
                        string[] texty = new string[] { "strModulNabMenuChybVDodVar", "strModulNabMenuSJinymPorCis", "strModulNabMenuSJinouMJ", "strModulNabMenuSJinymNazvem", "strModulNabMenuSJinymMnozstvim", "strModulNabMenuSJinymDoplnujicimPopisem", "strModulNabMenuSJinymVykazemVymer", "strModulNabMenuSJinouTechSpec", "strModulNabMenuNeocenene", "strModulNabMenuMimoCS", "strModulNabMenuSNulovymMnozstvim", "strModulNabMenuSJinouVar", "strModulNabMenuSOdlisnouCenou" };
                        SeznamAkciNabidek[] akce = new SeznamAkciNabidek[] { SeznamAkciNabidek.FiltrChybejiciVDodVar, SeznamAkciNabidek.FiltrJinePorCislo, SeznamAkciNabidek.FiltrJinaMJ, SeznamAkciNabidek.FiltrJinyNazev, SeznamAkciNabidek.FiltrJineMnozstvi, SeznamAkciNabidek.FiltrJinyDoplnujiciPopis, SeznamAkciNabidek.FiltrJinyVykazVymer, SeznamAkciNabidek.FiltrJinaTechSpecifikace, SeznamAkciNabidek.FiltrNeocenene, SeznamAkciNabidek.FiltrMimoCS, SeznamAkciNabidek.FiltrSNulovymMnozstvim, SeznamAkciNabidek.FiltrJinaVar, SeznamAkciNabidek.FiltrRozdilnaCenaO };

                        // Only checkboxes that are ticked get a menu command, in array order.
                        for (int i = 0; i < filtry.Length; i++)
                        {
                            if (filtry[i].Checked)
                                tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString(texty[i]), akce[i]));
                        }

                        // l counts only the ticked boxes, mirroring the first loop, so tbbc[l] is
                        // the command added for filtry[i]. Example: with only porCislo and
                        // mnozstvi ticked, commands 0 and 1 belong to them; slot 2 true checks
                        // tbbc[0] and slot 5 true checks tbbc[1].
                        int l = 0;
                        for (int i = 0; i < filtry.Length; i++)
                        {
                            if (filtry[i].Checked)
                            {
                                if (nastaveniFiltrPol[i + 1])
                                    tbbc[l].Checked = true;
                                l++;
                            }
                        }
                    }
                    else if (sender is C1.Win.C1Command.C1CommandMenu && ((sender as C1.Win.C1Command.C1CommandMenu).Name == "c1CommandMenuTrideniNabCena"))
                    {
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strModulNabMenuCenaVzestupne"), SeznamAkciNabidek.TrideniNabDleCenyVzestupne));
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strModulNabMenuCenaSestupne"), SeznamAkciNabidek.TrideniNabDleCenySestupne));
                        // nastaveniTrideniNab 2 marks ascending and 3 marks descending; any other
                        // value leaves both unchecked.
                        if (nastaveniTrideniNab == 2)
                            tbbc[0].Checked = true;
                        if (nastaveniTrideniNab == 3)
                            tbbc[1].Checked = true;
                    }
                    else if (sender is C1.Win.C1Command.C1CommandMenu && ((sender as C1.Win.C1Command.C1CommandMenu).Name == "c1CommandMenuImpOst"))
                    {
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strTELDAREL"), SeznamAkciNabidek.ImportTELDAREL));
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strMMR"), SeznamAkciNabidek.ImportMMR));
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strXC4"), SeznamAkciNabidek.ImportV8));
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strXDC"), SeznamAkciNabidek.ImportXDC));
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strZFormatuC4"), SeznamAkciNabidek.ImportV7));
                        // This runs after the first four commands (TELDAREL, MMR, XC4, XDC) have been
                        // added, so indexes 0 to 3 disable exactly those; C4 and the spreadsheet
                        // imports stay enabled. Adding a command before them would shift which
                        // ones are disabled.
                        if (SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(_kodVarianty))
                        {
                            for (int i = 0; i < 4; i++)
                                tbbc[i].Enabled = false;
                        }
                        // The spreadsheet import is added after the disabling loop, so it is never
                        // disabled; the SELDARO and MIDELOR variants appear only when those flags
                        // are set.
                        tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strImportNabidekZExcelu"), SeznamAkciNabidek.ImportXLS));
                        if (SdileneObjekty.ModulASPESpravce.SELDARO)
                            tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strImportNabidekZExceluSELDARO"), SeznamAkciNabidek.ImportExcelSELDARO));
                        if (SdileneObjekty.ModulASPESpravce.MIDELOR)
                            tbbc.AddCommand(new ToolBarButtonCommand(StringResource.GetString("strImportNabidekZExceluMIDELOR"), SeznamAkciNabidek.ImportExcelMIDELOR));
                    }
                    else if (tbbc.Count == 0)
                    {
                        ToolBarButtonCommand m = null;
                        tbbc.AddCommand(m = new ToolBarButtonCommand(StringResource.GetString("strImportNabidek"), SeznamAkciNabidek.Nic));
                        // The import parent item follows PravoZapisu, and its submenu is reachable
                        // only when it is enabled.
                        m.Enabled = PravoZapisu;
                        m.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strZFormatuXC4"), SeznamAkciNabidek.ImportV8));
                        m.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strTELDAREL"), SeznamAkciNabidek.ImportTELDAREL));
                        m.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strMMR"), SeznamAkciNabidek.ImportMMR));
                        m.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strXDC"), SeznamAkciNabidek.ImportXDC));
                        m.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strZFormatuC4"), SeznamAkciNabidek.ImportV7));
                        if (SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(_kodVarianty))
                        {
                            // Index 0 is not checked here because the submenu starts with XC4;
                            // indexes 1 to 4 are TELDAREL, MMR, XDC and C4, so XC4 stays enabled. The
                            // disabled set therefore differs from the other import menu.
                            for (int i = 1; i <= 4; i++)
                                m[i].Enabled = false;
                        }
                        m.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strImportNabidekZExcelu"), SeznamAkciNabidek.ImportXLS));
                        if (SdileneObjekty.ModulASPESpravce.SELDARO)
                            m.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strImportNabidekZExceluSELDARO"), SeznamAkciNabidek.ImportExcelSELDARO));
                        if (SdileneObjekty.ModulASPESpravce.MIDELOR)
                            m.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strImportNabidekZExceluMIDELOR"), SeznamAkciNabidek.ImportExcelMIDELOR));

                        tbbc.AddCommand(m = new ToolBarButtonCommand(StringResource.GetString("strExportKontrolyNabidekDoExcel"), SeznamAkciNabidek.Excel));
                        // Export to Excel is enabled only when vystup holds a value.
                        m.Enabled = vystup != null;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles a toolbar click. Navigation buttons move the grid row; Save, Delete and Refresh
        /// write or reload data; Print runs the action chosen from a menu.
        /// </summary>
        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            switch (tbbc.Button)
            {
                case ToolBarButton.Refresh:
                    RefreshAll();
                    break;

                case ToolBarButton.Save:
                    // The description text and kodNab are saved before any competition data.
                    modulNabidky.UlozDataNabidky(aspeDescriptionDDP1.Text, kodNab);

                    // Tab index 2 holds the competition tree, and its grid values are saved only
                    // when that tab is selected. The cast on SelectedNode.Tag needs a selected
                    // node whose Tag is an int.
                    if (TabControlHlavni.SelectedIndex == 2)
                    {
                        DataSet ds = ucStromSoutez1._complete;
                        // A true result from UlozGridUdaje leads to the error path shown here,
                        // which reports a cell with a value that does not match.
                        if (ds != null && ucStromSoutez1.UlozGridUdaje((int)ucStromSoutez1.treeView1.SelectedNode.Tag, ds, false))
                        {
                            // The first page of the inner tab control is selected and the main tab
                            // redrawn before the message box appears.
                            aspeBaseTabControl1.TabPages[0].Select();
                            TabControlHlavni.Update();

                            string msg = StringResource.GetString("strVBunceJeNeodpovidajiciHodnota");
                            if (
                            MessageBox.Show(this, msg, "Aspe",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error)
                            == DialogResult.OK)
                            {
                                // After the error is acknowledged, the cell stored in SelBunka
                                // (row and column at indexes 0 and 1) is highlighted, if one is
                                // stored.
                                if (ucStromSoutez1.ucSoutezHodnoceni1.SelBunka != null)
                                    ucStromSoutez1.ucSoutezHodnoceni1.VyznacBunky(ucStromSoutez1.ucSoutezHodnoceni1.SelBunka[0], ucStromSoutez1.ucSoutezHodnoceni1.SelBunka[1]);
                            }
                            // Returning here skips the overview reload and RefreshAll, so the grid
                            // keeps the user's unsaved input.
                            return;
                        }

                        // The overview grid is reloaded from the data held by ucSoutezHodnoceni,
                        // using the same selected tree node.
                        DataSet ds1 = Soutez.ucSoutezHodnoceni.data;
                        if (ds1 != null)
                        {
                            ucStromSoutez1.ucSoutezPrehled1.NactiGridPrehled((int)ucStromSoutez1.treeView1.SelectedNode.Tag, ds1, 0);
                        }
                    }

                    RefreshAll();
                    break;
                case ToolBarButton.Next:
                    xGrid1.RadekDalsi();
                    break;
                case ToolBarButton.First:
                    xGrid1.RadekPrvni();
                    break;
                case ToolBarButton.Prev:
                    xGrid1.RadekPredchozi();
                    break;
                case ToolBarButton.Last:
                    xGrid1.RadekPosledni();
                    break;
                case ToolBarButton.Delete:
                    // Delete removes every offer whose code is marked in the grid.
                    System.Collections.ArrayList ar = xGrid1.vyberVratOznacene();
                    try
                    {
                        // The try wraps the whole loop, so the first AspeException stops it and
                        // the remaining codes are not deleted. Offers deleted before the failure
                        // stay deleted.
                        foreach (int kod in ar)
                        {
                            modulNabidky.SmazCelouNabidku(kod, true);
                        }
                    }
                    catch (AspeSdilene.AspeException exc)
                    {
                        MessageBox.Show(StringResource.GetString("strCouldntDeleteOffer") + exc.Message.Trim() + "\n" + exc.InnerException.Message);
                    }

                    // The data is reloaded whether or not deletion failed, so the grid shows what
                    // actually remains.
                    RefreshAll();
                    break;
                case ToolBarButton.Print:
                    // A Print click without a Tag (the button itself, not a menu command) does
                    // nothing.
                    if (tbbc.Tag != null)
                    {
                        SeznamAkciNabidek akce = SeznamAkciNabidek.Nic;
                        // An int Tag is cast directly; any other Tag is parsed by its text as an
                        // enum name, and Enum.Parse also accepts a numeric string.
                        if (!(tbbc.Tag is int))
                        {
                            try { akce = (SeznamAkciNabidek)Enum.Parse(typeof(SeznamAkciNabidek), tbbc.Tag.ToString()); }
                            catch { MessageBox.Show(StringResource.GetString("strModulNabAkciNelzeVyvolat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error); }
                        }
                        else akce = (SeznamAkciNabidek)tbbc.Tag;
                        // After a failed parse akce is still Nic, and ProvedAkci is called with it
                        // anyway.
                        ProvedAkci(akce);
                    }
                    break;
                case ToolBarButton.ZarazeniDoDms:
                    break;
                case ToolBarButton.FilterOnOff:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reloads the offers for _kodVarianty first, so the grid, comparison and offer-detail
        /// setup that follow run after dataSehranychNabidek has been replaced.
        /// </summary>
        public void RefreshAll()
        {
            dataSehranychNabidek = modulNabidky.VratdataSehranychNabidek(_kodVarianty);
            NastavXGridy();
            NastavPorovnani();
            nastavDataNabidky();
        }
    }
}
