/*
 * Runs the start-up, shutdown, tab switching and row filtering of modulNabidkyControl. StartModul
 * opens the variant from its code and derives PravoZapisu from the variant's write right and two
 * roles. It then loads dataSehranychNabidek and fills, in order, the two XGrids, the comparison
 * panel, the competition tree and the offer detail fields, because later steps read the grid
 * selection and the loaded rows. Handlers for the toolbar, tabs and drag-drop are kept in fields
 * so StopModul can save configuration and detach them. filtracePolozky hides or shows rows of the
 * output worksheet by looking up each row's styles in oznaceni, under nastaveniFiltr and
 * nastaveniFiltrPol.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using AspeClient.Tools;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using AspeClient.modulDMS;
using System.Data;
using System.Collections;
using Microsoft.Win32;

using Excel = Microsoft.Office.Interop.Excel;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using ICSharpCode.SharpZipLib.Zip;
using Aspose.Cells.GridDesktop;

namespace AspeClient.modulNabidky
{
    public partial class modulNabidkyControl : AspeControl,IAspeModul
    {
        #region IAspeModul Members
        /// <summary>
        /// Overrides the base value with a constant, so the right-hand tab chosen for this module
        /// never depends on the module's state or on StartModul having run.
        /// </summary>
        public override int VybranaZalozkaVpravo
        {
            get
            {
                return 1;   //Záložka kontrola parametrů
            }
        }
        /// <summary>
        /// Nastavení grafickýách komponent.
        /// </summary>
        /// <param name="kodVarianty">int</param>
        /// <returns>bool</returns>
        public bool StartModul(Object kodVarianty)
        {
            //nastavení záložky sehrání nabídek
            ((TabControl)TabControlHlavni).SelectedIndex = 0;
            ((TabControl)TabControlHlavni).SelectedIndexChanged += tabControlHlavni_SelectedIndexChanged;

            // kodVarianty arrives as object and is unboxed straight to int, so the caller must
            // pass a boxed int; any other type throws InvalidCastException here. The tab index was
            // set to 0 above before the handler was attached, so that initial switch does not run
            // tabControlHlavni_SelectedIndexChanged.
            _kodVarianty = (int)kodVarianty;

            //připojeni se k modulu ASPE - atributy
            Iaspe = SdileneObjekty.ModulASPESpravce.VratModulAspe();

            //kód Varianty
            _var = Iaspe.OtevriVariantu(_kodVarianty);

            //Práva k editaci modulu
            PravoZapisu = _var.PravoAktualnihoUzivaka_Zapis
                && (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("NAB_edit", ConfigurationSettings.AppSettings["rezim"])
                && (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_edit", ConfigurationSettings.AppSettings["rezim"]);

            //vytvoří a vrací zobrazovací list pro daný objekt
            modulNabidky = SdileneObjekty.ModulASPESpravce.VratModulNabidky();

            #region Toolbar
            // PravoZapisu computed above is true only when the variant grants write to the current
            // user and the user's roles contain both NAB_edit and ZAK_VAR_edit for the mode read
            // from the rezim app setting; any one missing makes it false. The two Excel send
            // buttons start disabled whatever that right is.
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_Excel_OdesliVyzvuKUprave, false);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_Excel_OdesliVysledek, false);
            // Both compare buttons follow PravoZapisu at start;
            // tabControlHlavni_SelectedIndexChanged sets them again each time the user changes
            // tab.
            if (PravoZapisu)
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyObj, true);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyPOl, true);
            }
            else
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyObj, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyPOl, false);
            }
            #endregion

            //dataset se seh. nabídkama
            dataSehranychNabidek = modulNabidky.VratdataSehranychNabidek(_kodVarianty);

            #region X grid

            //X grid pro sehranou nabidku
            NastavXGridy();

            //X grid pro porovnání nabídek
            NastavPorovnani();

            //Strom pro výběr souteže
            NastavInvestorSouteze();

            //data nabídek
            nastavDataNabidky();

            #endregion

            // The order of the steps above matters: modulNabidky and _kodVarianty must be set
            // before NastavXGridy, dataSehranychNabidek must be loaded before NastavPorovnani
            // fills the bidder combos from its rows, and nastavDataNabidky reads the selected row
            // of xGrid1, so it must come after NastavXGridy has bound that grid. The handler is
            // attached with a fresh delegate; StopModul detaches it the same way.
            DragDropDokumentDto.ClickAddDokToRefDok += new DragDropDokumentDto.ClickAddDokToRefDokHandler(AddDokumentToRefDokDto_ClickAddDokToRefDok);
            // The referenced-documents button follows the result of wpfModulDMSControl.Licensed()
            // rather than PravoZapisu.
            but_referencovaneDokumenty.MyEnabled = wpfModulDMSControl.Licensed();

            // The only return is true; a failure in any call above surfaces as an exception, not
            // as a false result.
            return true;
        }

        /// <summary>
        /// Ukončení modulu - uložení konfigurace a odpojení událostí
        /// </summary>
        public void StopModul()
        {
            // While nacitaSeKonfigurace is set, the method returns at once, so nothing below runs:
            // no configuration is saved, no handler is detached and OdhlasLicenciModulu is not
            // called.
            if (nacitaSeKonfigurace)
                return;

            // The current parameter-check settings are written under the key ucKontrolaParametry
            // only when the list has at least one entry, so an empty result writes nothing.
            ArrayList hodnotyKontroly = ZjistiAktualniKonfiguraciPKV();

            if (hodnotyKontroly.Count > 0)
                Konfigurace.ZapisKonfiguraci("ucKontrolaParametry", hodnotyKontroly, true);

            //uložíme aktuální konfiguraci
            UlozKonfiguraciGridu();

            // Each handler field is set to null after detaching, because NastavPorovnani attaches
            // a handler only when its field is null; without this, the next start would skip
            // subscribing.
            if (null != eventToolBarButtonMenuExpandingEvent)
            {
                SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= eventToolBarButtonMenuExpandingEvent;
                eventToolBarButtonMenuExpandingEvent = null;
            }

            // The same detach-then-null pattern for the toolbar click handler.
            if (null != eventProToolBarButtonClicked)
            {
                SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= eventProToolBarButtonClicked;
                eventProToolBarButtonClicked = null;
            }
            ((TabControl)TabControlHlavni).SelectedIndexChanged -= tabControlHlavni_SelectedIndexChanged;
            

            // Releases the module that StartModul got through VratModulNabidky, then calls
            // OdhlasLicenciModulu for AspeNabidky.
            SdileneObjekty.ModulASPESpravce.UvolniModulNabidky();
            (SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ILicence).OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.AspeNabidky);
            // A new delegate for the same method and the same instance compares equal to the one
            // attached in StartModul, so this removes that subscription.
            DragDropDokumentDto.ClickAddDokToRefDok -= new DragDropDokumentDto.ClickAddDokToRefDokHandler(AddDokumentToRefDokDto_ClickAddDokToRefDok);
        }
        #endregion

        /// <summary>
        /// Sets toolbar buttons and menuButtonParametrySouteze for the newly selected tab. The
        /// wizard check runs first and is independent of the chain below, so tab 2 with an empty
        /// tree both starts the wizard and then reaches the final branch.
        /// </summary>
        private void tabControlHlavni_SelectedIndexChanged(object sender, EventArgs e)
        {
            //zobrazujeme jen pokud jsou součásti
            if (ucStromSoutez1.treeView1.Nodes.Count == 1 && ucStromSoutez1.treeView1.Nodes[0].Nodes.Count == 0 && TabControlHlavni.SelectedIndex == 2)
            {
                // The condition holds when the competition tree has exactly one root with no
                // children: one root with zero child nodes on tab 2 starts SpustitWizarda, while a
                // root with any child, or two roots, skips it.
                menuButtonParametrySouteze.MyEnabled = true;

                SpustitWizarda();
            }
            
            // Tab 0 enables both compare buttons and Tl_Excel_ZiskejNabidku and disables the
            // parameters menu.
            if (TabControlHlavni.SelectedIndex == 0)
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyPOl, true);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyObj, true);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_Excel_ZiskejNabidku, true);
                // The menu is disabled on tabs 0 and 1; the wizard branch above can enable it only
                // on tab 2, so it never conflicts with this.
                menuButtonParametrySouteze.MyEnabled = false;
            }
            else if (TabControlHlavni.SelectedIndex == 1)
            {
                // Tab 1 disables all three toolbar buttons and the parameters menu.
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyPOl, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyObj, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_Excel_ZiskejNabidku, false);
                menuButtonParametrySouteze.MyEnabled = false;
            }
            else
            {
                // Any other index, including 2, enables only the per-item compare button and the
                // parameters menu.
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyPOl, true);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_porovnejNabidkyObj, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Tl_Excel_ZiskejNabidku, false);
                menuButtonParametrySouteze.MyEnabled = true;
            }
        }

        #region IAspeModul Members
        /// <summary>
        /// Navrací aktualní PRVEK
        /// </summary>
        /// <returns></returns>
        public override AspeServer.Interface.IPrvek Aktualni_IPrvek() { return _var; }

        /// <summary>
        /// Fixed value, unlike Aktualni_IPrvek above, which returns whatever StartModul stored in
        /// _var.
        /// </summary>
        public TYP_MODULU TypModulu { get { return TYP_MODULU.MODUL_NABIDKY; } }
       
        #endregion

        #region Metody
        #region x-grid
        /// <summary>
        /// Metoda pro otevření x-gridu s daty, které - uchazeč dodal sehrané naďidky.
        /// </summary>
        private void NastavXGridy()
        {
            // Both grids come from the same call for the current variant; the only difference
            // between the two calls is the boolean argument, true here and false for xGrid2.
            igrid = modulNabidky.VratIXGridSehraniNabidek(_kodVarianty, true);
            xGrid1.NastavArgumenty(igrid, "XGrid_ModulNabidky_Sehrani");

            igrid2 = modulNabidky.VratIXGridSehraniNabidek(_kodVarianty, false);
            // xGrid2 is given its own key name, distinct from xGrid1's, in NastavArgumenty.
            xGrid2.NastavArgumenty(igrid2,  "XGrid_ModulNabidky_Porovnani");
        }

        /// <summary>
        /// Nastavení porovnání a kontroly nabídek.
        /// </summary>
        private void NastavPorovnani()
        {
            // nactiKonfiguraci runs before the enabling below, which reads rBProcento.Checked.
            // cena and castka end up mutually exclusive: with rBProcento checked, cena is enabled
            // and castka disabled, and the reverse otherwise.
            nactiKonfiguraci();
            cena.Enabled = rBProcento.Checked;
            castka.Enabled = !rBProcento.Checked;
            // ObjVse is checked on every call, after the configuration has been loaded.
            ObjVse.Checked = true;
            // vytvoreno UserControl
            ucKontrolaVystup1 = new Sehrani.ucKontrolaVystup();
            // Each call builds a new ucKontrolaVystup and clears panel8 before adding it, so
            // repeated calls replace the output control instead of stacking them. filtracePolozky
            // later works on this instance's gridDesktop1.
            ucKontrolaVystup1.Dock = DockStyle.Fill;
            panel8.Controls.Clear();
            panel8.Controls.Add(ucKontrolaVystup1);

            // načtení dat pro sehrání (DZ, objekty)
            DataSet dsCoBudeNaplneno = AktualniModulNabidky.VratDataSehrani(_kodVarianty);
            // The DZ and objekty tables of the same DataSet feed AktualizujDZ and the object tree.
            // DataTableCollection returns null for a name it does not hold, and that null is what
            // the two methods would receive.
            AktualizujDZ(dsCoBudeNaplneno.Tables["DZ"]);
            //vytvoreni stromu objektu
            NaplnStromObjekty(dsCoBudeNaplneno.Tables["objekty"]);

            #region tisk vsech tabulek
            // The null checks make subscription idempotent: a second call of NastavPorovnani
            // without StopModul in between does not attach the menu-expanding handler twice.
            if (null == eventToolBarButtonMenuExpandingEvent)
            {
                eventToolBarButtonMenuExpandingEvent = new ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
                SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += eventToolBarButtonMenuExpandingEvent;
            }
            #endregion

            #region zpracovani kliknuti buttonu v toolbaru
            // Same guard for the click handler, so one toolbar click never reaches
            // AppToolBar_OnToolBarButtonClickedEvent twice.
            if (null == eventProToolBarButtonClicked)
            {
                // vytvori delegat => prepojeni handleru udalosti TOOLBARu s metodou 
                eventProToolBarButtonClicked = new ToolBarInterpret.ToolBarButtonClicked(AppToolBar_OnToolBarButtonClickedEvent);
                // a necha ji nanho prepojenu 
                SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += eventProToolBarButtonClicked;
            }
            #endregion

            // The combos and poradiNabidekCombo are emptied before refilling, so a repeated call
            // does not duplicate entries.
            checkedComboPrumCena.Text = "";
            checkedComboNejnizsiCena.Text = "";
            checkedComboPrumCena.Items.Clear();
            checkedComboNejnizsiCena.Items.Clear();
            poradiNabidekCombo.Clear();
            //potřebuju, pokud posílám do M-Portalu třeba procento, které mám uložené v tabulce
            foreach (DataRow row in dataSehranychNabidek.Rows)
            {
                // poradiNabidekCombo receives each row's kod in the same order as items go into
                // both checked combos, so position n in either combo corresponds to
                // poradiNabidekCombo[n].
                poradiNabidekCombo.Add(row["kod"]);
                // Item text joins the trimmed znacka_uchazec and nazev_uchazec with " - ", so " 12
                // " and "ABC " give "12 - ABC"; every item is added unchecked.
                checkedComboPrumCena.Items.Add(row["znacka_uchazec"].ToString().Trim() + " - " + row["nazev_uchazec"].ToString().Trim(), false);
                checkedComboNejnizsiCena.Items.Add(row["znacka_uchazec"].ToString().Trim() + " - " + row["nazev_uchazec"].ToString().Trim(), false);
            }
            label_mena.Text=modulNabidky.VratZnackuMenaVarianty(_kodVarianty);
            // menuButtonExpKontrolyExcel is disabled at the end of every setup.
            menuButtonExpKontrolyExcel.MyEnabled = false;
        }

        /// <summary>
        /// naplní data pro detailu o nabídce+ relevantní informace o uživatele + zobrazení dodaného vyplněného formuláře parametrů investora
        /// </summary>
        private void nastavDataNabidky()
        {
            // kodNab is the key of the row selected in xGrid1 and is concatenated into the filter,
            // so a kodNab of 17 gives the expression "kod = 17".
            kodNab = xGrid1.KodVybranehoRadku;

            // The same Select runs twice. When it finds nothing, the else branch clears every
            // detail field and sets the numeric boxes to 0.
            if (dataSehranychNabidek.Select("kod = " + kodNab).Length != 0)
            {
                // If several rows share the kod, only the first match is used.
                DataRow row = dataSehranychNabidek.Select("kod = " + kodNab)[0];
                // Both supplier text boxes get the same joined text, built like the combo items in
                // NastavPorovnani.
                aspeTextBoxDodavatel.Text = textBoxDodavatel.Text = row["znacka_uchazec"].ToString().Trim() + " - " + row["nazev_uchazec"].ToString().Trim();
                atbPoradiSehrani.Text = row["poradi"].ToString().Trim();
                // The three price columns are cast directly to decimal, so they must hold non-null
                // decimal values; DBNull there throws InvalidCastException.
                cBoxCenaNab.Value = (decimal)row["nabidkova_cena"];
                c1ExTextBoxDPH.Value = (decimal)row["DPH"];
                c1ExTextBoxCenaSDPH.Value = (decimal)row["celkem"];
                // These text fields use ToString().Trim(), and DBNull.ToString() gives an empty
                // string, so a null column shows as an empty box.
                aspeTextBoxICO.Text = row["ico"].ToString().Trim();
                aspeTextBoxDIC.Text = row["dic"].ToString().Trim();
                aspeTextBoxUlice.Text = row["ulice"].ToString().Trim();
                aspeTextBoxMesto.Text = row["mesto"].ToString().Trim();
                aspeTextBoxPOBOX.Text = row["pobox"].ToString().Trim();
                aspeTextBoxPSC.Text = row["psc"].ToString().Trim();
                // poznamka is checked for DBNull explicitly; in that case the description box is
                // set to an empty string.
                if (row["poznamka"] != System.DBNull.Value)
                { aspeDescriptionDDP1.Text = row["poznamka"].ToString().Trim(); }
                else
                { aspeDescriptionDDP1.Text = ""; }
                // A k_zastupce of -1 leaves KodX as it was; any other value is unboxed to int and
                // assigned, so the column must hold an int.
                if (row["k_zastupce"].ToString().Trim() != "-1")
                {
                    ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX = (int)row["k_zastupce"];
                }
                int pocet = 2;
                int.TryParse(row["pocet_des_celk_oc_pr"].ToString(), out pocet);

                // The parsed count sets the decimal places of both grids at once, so "3" gives
                // three places in xGrid1 and xGrid2.
                xGrid1.PocetMistZaTeckou = xGrid2.PocetMistZaTeckou = pocet;
            }
            else
            {
                // With no matching row every field is cleared. PocetMistZaTeckou is left
                // unchanged.
                aspeTextBoxDodavatel.Text = textBoxDodavatel.Text = string.Empty;
                atbPoradiSehrani.Text = string.Empty;
                cBoxCenaNab.Value = 0m;
                c1ExTextBoxDPH.Value = 0m;
                c1ExTextBoxCenaSDPH.Value = 0m;
                aspeTextBoxICO.Text = string.Empty;
                aspeTextBoxDIC.Text = string.Empty;
                aspeTextBoxUlice.Text = string.Empty;
                aspeTextBoxMesto.Text = string.Empty;
                aspeTextBoxPOBOX.Text = string.Empty;
                aspeTextBoxPSC.Text = string.Empty;
                aspeDescriptionDDP1.Text = string.Empty;
                // KodX is set to 0 here, whereas the found branch skips the assignment when
                // k_zastupce is -1.
                ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX = 0;
            }
        }
        /// <summary>
        /// Nastaví informace o vyplněném formuláři parametrů soutěže
        /// </summary>
        private void NastavInvestorSouteze()
        {
            // ucStromSoutez1 receives this control through Init;
            // tabControlHlavni_SelectedIndexChanged later reads its treeView1 nodes to decide
            // whether to start the wizard.
            ucStromSoutez1.Init(this);
        }
        #endregion
        #region Metody pro filrtace

        /// <summary>
        /// filtrace polozek
        /// </summary>
        public void filtracePolozky()
        {
            // vystup is used only for its row count, so when it is null there is nothing to
            // iterate and all rows keep their current visibility.
            if (vystup == null)
                return;
            //zprfacehnění na tabulku
            if (nastaveniFiltr == 3)
            {
                // stavbi, objekti and stavebnii remember the oznaceni row of the latest header of
                // each level. The three HeadO flags record whether that header has been made
                // visible. A header is hidden when the loop reaches it and is revealed only when a
                // shown item follows it, so a header with no visible items stays hidden.
                int stavbi = 0;
                int objekti = 0;
                int stavebnii = 0;
                bool stavbaHeadO = false;
                bool objektHeadO = false;
                bool stavebniHeadO = false;
                // mojeWorkbook is the first worksheet of the output control built in
                // NastavPorovnani; the hiding below goes through its Rows collection.
                Aspose.Cells.GridDesktop.Worksheet mojeWorkbook = ucKontrolaVystup1.gridDesktop1.Worksheets[0];

                // i runs from 1 to vystup.Rows.Count + 1 inclusive, and worksheet row i + 1 holds
                // oznaceni row1 = i. With 10 rows in vystup, i goes from 1 to 11 and worksheet
                // rows 2 to 12 are set. The body can also advance i once more to skip a detail
                // row.
                for (int i = 1; i <= vystup.Rows.Count + 1; i++)
                {
                    // nastaveniFiltrPol[0] takes priority over [14]: every row that has any entry
                    // in oznaceni is shown, together with its headers, and rows with no entry are
                    // hidden.
                    if (nastaveniFiltrPol[0])
                    {
                        // Select takes a DataTable filter expression built by concatenation, such
                        // as "row1 = 7 and style = 'tucneObjekt'"; a non-empty result means row 7
                        // carries that style.
                        if (oznaceni.Select("row1 = " + i).Length != 0)
                        {
                            // Once the first stavba header has been revealed, stavbaHeadO stays
                            // true for the rest of the loop, because only the objekt and SD
                            // branches reset their flags.
                            if (!stavbaHeadO && oznaceni.Select("row1 = " + i + " and style = 'tucneStavba'").Length != 0)
                            {
                                stavbi = i;
                                // The header row is hidden when met; it becomes visible only
                                // through the reveal step in the item branch.
                                mojeWorkbook.Rows[i + 1].Hidden = true;
                            }
                            else if (oznaceni.Select("row1 = " + i + " and style = 'tucneObjekt'").Length != 0)
                            {
                                objekti = i;
                                mojeWorkbook.Rows[i + 1].Hidden = true;
                                // A new objekt header resets objektHeadO, so that header is
                                // revealed again before the first shown item under it.
                                objektHeadO = false;
                            }
                            else if (oznaceni.Select("row1 = " + i + " and style = 'tucneSD'").Length != 0)
                            {
                                stavebnii = i;
                                mojeWorkbook.Rows[i + 1].Hidden = true;
                                // Likewise, a new SD header resets stavebniHeadO so it is revealed
                                // before its first shown item.
                                stavebniHeadO = false;
                            }
                            else
                            {
                                // Before an item is shown, any header not yet revealed is
                                // unhidden, from stavba down to SD. stavbi, objekti and stavebnii
                                // start at 0, so before a header of a level has been met, this
                                // step unhides worksheet row 1.
                                if (!stavbaHeadO)
                                {
                                    mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                    stavbaHeadO = true;
                                }
                                if (!objektHeadO)
                                {
                                    mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                    objektHeadO = true;
                                }
                                if (!stavebniHeadO)
                                {
                                    mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                    stavebniHeadO = true;
                                }
                                mojeWorkbook.Rows[i + 1].Hidden = false;
                                // A chybaPol row is followed by a detail row at worksheet i + 2.
                                // That row is hidden when column 0 of row i + 1 holds "+" and
                                // shown otherwise. Then i is advanced, so the loop does not treat
                                // the detail row as an item.
                                if (oznaceni.Select("row1 = " + i + " and style = 'chybaPol'").Length != 0)
                                {
                                    if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                                    {
                                        mojeWorkbook.Rows[i + 2].Hidden = true;
                                    }
                                    else
                                    {
                                        mojeWorkbook.Rows[i + 2].Hidden = false;
                                    }
                                    i++;
                                }
                            }

                        }
                        else
                        {
                            // In this mode, rows with no oznaceni entry at all are hidden.
                            mojeWorkbook.Rows[i + 1].Hidden = true;
                        }
                    }
                    else if (nastaveniFiltrPol[14])
                    {
                        // With [14] set, flags 1 to 13 each enable one style, and header handling
                        // matches the [0] branch. Because of the else-if chain, the first enabled
                        // style found on the row decides its fate, checked in order from chybiDod
                        // and spatnePorCislo through to nizsi or vyssi.
                        if (!stavbaHeadO && oznaceni.Select("row1 = " + i + " and style = 'tucneStavba'").Length != 0)
                        {
                            stavbi = i;
                            mojeWorkbook.Rows[i + 1].Hidden = true;
                        }
                        else if (oznaceni.Select("row1 = " + i + " and style = 'tucneObjekt'").Length != 0)
                        {
                            objekti = i;
                            mojeWorkbook.Rows[i + 1].Hidden = true;
                            objektHeadO = false;
                        }
                        else if (oznaceni.Select("row1 = " + i + " and style = 'tucneSD'").Length != 0)
                        {
                            stavebnii = i;
                            mojeWorkbook.Rows[i + 1].Hidden = true;
                            stavebniHeadO = false;
                        }
                        else if (nastaveniFiltrPol[1] && oznaceni.Select("row1 = " + i + " and style = 'chybiDod'").Length != 0)
                        {
                            // A chybiDod row, when flag 1 is set, reveals pending headers, the row
                            // itself and, depending on the "+" marker in column 0, its following
                            // row, which is then skipped. The branches for flags 2 to 13 repeat
                            // these steps exactly, each with another style.
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            // The "+" marker is read through
                            // ucKontrolaVystup1.gridDesktop1.Worksheets[0], the same worksheet as
                            // mojeWorkbook.
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[2] && oznaceni.Select("row1 = " + i + " and style = 'spatnePorCislo'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[3] && oznaceni.Select("row1 = " + i + " and style = 'spatnaMJ'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[4] && oznaceni.Select("row1 = " + i + " and style = 'spatnaNazev'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[5] && oznaceni.Select("row1 = " + i + " and style = 'spatnaMnozstvi'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[6] && oznaceni.Select("row1 = " + i + " and style = 'spatnyDoplnujiciPopis'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[7] && oznaceni.Select("row1 = " + i + " and style = 'spatnyVykazVymer'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[8] && oznaceni.Select("row1 = " + i + " and style = 'spatnaTechSpecifikace'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[9] && oznaceni.Select("row1 = " + i + " and style = 'spatnaJC'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[10] && oznaceni.Select("row1 = " + i + " and style = 'spatnaCS'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[11] && oznaceni.Select("row1 = " + i + " and style = 'spatneNuloveMnozstvi'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[12] && oznaceni.Select("row1 = " + i + " and style = 'spatnaVar'").Length != 0)
                        {
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else if (nastaveniFiltrPol[13] && oznaceni.Select("row1 = " + i + " and (style = 'nizsi' or style = 'vyssi')").Length != 0)
                        {
                            // Flag 13 matches either of two styles, nizsi or vyssi, in a single
                            // Select expression using "or" inside parentheses.
                            if (!stavbaHeadO)
                            {
                                mojeWorkbook.Rows[stavbi + 1].Hidden = false;
                                stavbaHeadO = true;
                            }
                            if (!objektHeadO)
                            {
                                mojeWorkbook.Rows[objekti + 1].Hidden = false;
                                objektHeadO = true;
                            }
                            if (!stavebniHeadO)
                            {
                                mojeWorkbook.Rows[stavebnii + 1].Hidden = false;
                                stavebniHeadO = true;
                            }
                            mojeWorkbook.Rows[i + 1].Hidden = false;
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                        else
                        {
                            // A row that matches no enabled style is hidden. If it is a chybaPol
                            // row, its detail row at i + 2 is hidden too and skipped, whatever the
                            // "+" marker says.
                            mojeWorkbook.Rows[i + 1].Hidden = true;
                            if (oznaceni.Select("row1 = " + i + " and style = 'chybaPol'").Length != 0)
                            {
                                i++;
                                mojeWorkbook.Rows[i + 1].Hidden = true;
                            }
                        }
                    }
                    else
                    {
                        // With neither flag 0 nor flag 14 set, every row is shown, and only
                        // chybaPol detail rows follow the "+" marker in column 0.
                        mojeWorkbook.Rows[i + 1].Hidden = false;
                        if (oznaceni.Select("row1 = " + i + " and style = 'chybaPol'").Length != 0)
                        {
                            if (ucKontrolaVystup1.gridDesktop1.Worksheets[0].Cells[i + 1, 0].Value.ToString().Trim() == "+")
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = true;
                            }
                            else
                            {
                                mojeWorkbook.Rows[i + 2].Hidden = false;
                            }
                            i++;
                        }
                    }
                }
            }
            else if (nastaveniFiltr == 2)
            {
                //položky chybějící
                for (int i = 1; i <= vystup.Rows.Count + 1; i++)
                {
                    // nastaveniFiltr 2 shows only rows styled tucneStavba, tucneObjekt or tucneSD
                    // and hides every other row. The || stops at the first Select that matches.
                    if (oznaceni.Select("row1 = " + i + " and style = 'tucneStavba'").Length != 0 || oznaceni.Select("row1 = " + i + " and style = 'tucneObjekt'").Length != 0 || oznaceni.Select("row1 = " + i + " and style = 'tucneSD'").Length != 0)
                    {
                        ucKontrolaVystup1.gridDesktop1.Worksheets[0].Rows[i + 1].Hidden = false;
                    }
                    else
                    {
                        ucKontrolaVystup1.gridDesktop1.Worksheets[0].Rows[i + 1].Hidden = true;
                    }
                }
            }
            else if (nastaveniFiltr == 1)
            {
                //jen rozdilne polozky
                for (int i = 1; i <= vystup.Rows.Count + 1; i++)
                {
                    // nastaveniFiltr 1 keeps only tucneStavba and tucneObjekt rows visible, so
                    // tucneSD headers and all items are hidden.
                    if (oznaceni.Select("row1 = " + i + " and style = 'tucneStavba'").Length != 0 || oznaceni.Select("row1 = " + i + " and style = 'tucneObjekt'").Length != 0)
                    {
                        ucKontrolaVystup1.gridDesktop1.Worksheets[0].Rows[i + 1].Hidden = false;
                    }
                    else
                    {
                        ucKontrolaVystup1.gridDesktop1.Worksheets[0].Rows[i + 1].Hidden = true;
                    }
                }
            }
            else
            {
                //opet jen neco - jenom stavby
                for (int i = 1; i <= vystup.Rows.Count + 1; i++)
                {
                    // Any nastaveniFiltr value other than 1, 2 or 3, such as 0, leaves only
                    // tucneStavba rows visible.
                    if (oznaceni.Select("row1 = " + i + " and style = 'tucneStavba'").Length != 0)
                    {
                        ucKontrolaVystup1.gridDesktop1.Worksheets[0].Rows[i + 1].Hidden = false;
                    }
                    else
                    {
                        ucKontrolaVystup1.gridDesktop1.Worksheets[0].Rows[i + 1].Hidden = true;
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
