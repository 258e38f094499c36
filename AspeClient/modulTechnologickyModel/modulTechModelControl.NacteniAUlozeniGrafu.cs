using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.FinPlan.FinancniPlan;
using WpfAspeControls.GanttChart;
using WpfAspeControls.ModulTechnologickyModel;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Členy modulu TM, které jeho volající jmenují a žádný soubor nenese, napsané z volajících (jako jejich protějšky
    /// v harmonogramu 024): načtení grafu varianty, uložení nastavení grafu, smazání přerušení činnosti, obsluhy návrháře
    /// (krok zpět a vpřed) a změny měřítka, přepnutí záložky (stránky se vytvoří při prvním otevření) a místní nabídka uzlu.
    /// </summary>
    public partial class modulTechModelControl
    {
        /// <summary>
        /// Načte graf TM varianty ze serveru: nastavení grafu varianty (ReadGanttSetting), strom činností a potřeb s číselníkem
        /// přerušení (NactiData) a předá je grafu; vybere se kořen. Volající před tím zahodí nebo uloží neuložené změny.
        /// </summary>
        private void nactiGantt()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                ganttChart.GridDefdata.StopGant();
                ganttChart.GridDefdata.Source.Clear();
                GanttSeting setting = ReadGanttSetting(((IRstrom)var).KodVety);
                ObservableCollection<Node> uzly = NactiData(setting);
                ganttChart.SetData(uzly, ganttChart.CiselnikPreruseni);
                ganttChart.ZobrazKritickouCestu = menuButtonKritCesta.Checked;
                ganttChart.TiskniCeny = menuButtonZobrazOC.Checked || menuButtonZobrazNC.Checked;
                ganttChart.ZobrazDelayLine = menuButtonUkazatelPrubehu.Checked;
                ganttChart.ZobrazSlack = menuButtonCasRezerva.Checked;
                if (uzly.Count > 0)
                    ganttChart.SetSelectedRowIfExist(uzly[0].KodRStrom);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Uloží nastavení grafu varianty (pod "GanttSettingTM_" a kódem varianty, jak je čte ReadGanttSetting): zobrazení cen,
        /// kritické cesty, průběhu a rezervy, měřítko a rozbalené uzly.
        /// </summary>
        private void SaveGanttSetting()
        {
            GanttSeting setting = new GanttSeting
            {
                CenaVisible = menuButtonZobrazOC.Checked,
                CenaRealVisible = menuButtonZobrazNC.Checked,
                KritickaCesta = menuButtonKritCesta.Checked,
                Prubeh = menuButtonUkazatelPrubehu.Checked,
                Rezerva = menuButtonCasRezerva.Checked,
                Meritko = ganttChart.GetTimeUnit(),
                RozbaleneUzly = ganttChart.GridDefdata.Display.Where(n => n.IsExpanded).Select(n => n.KodRStrom).ToList()
            };
            Konfigurace.ZapisKonfiguraci("GanttSettingTM_" + ((IRstrom)var).KodVety.ToString(), setting, true);
        }

        /// <summary>
        /// Smaže na serveru vazby přerušení činnosti, které uživatel smazal v okně činnosti (hned, mimo uložení grafu). Razítka
        /// vazeb dá seznam přerušení činnosti ze serveru; vazba, kterou server u činnosti už nevede, se přeskočí.
        /// </summary>
        private void delPreruseniCinnosti(int kodCinnosti, List<int> kodyVazeb)
        {
            if (kodyVazeb == null || kodyVazeb.Count == 0)
                return;
            foreach (PreruseniTM_Det_Dto vazba in var.PreruseniSeznamTechModel(kodCinnosti).Where(p => kodyVazeb.Contains(p.Kod)))
                var.SmazPreruseniTM(vazba.Kod, vazba.Razitko);
        }

        /// <summary>Tlačítko Zpět (ne jeho nabídka): vrátí poslední krok grafu.</summary>
        private void c1CommandMenuUndo_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            if (ganttChart.BackUpData.Count > 0)
                ganttChart.BackUp(ganttChart.BackUpData[ganttChart.BackUpData.Count - 1]);
        }

        /// <summary>Tlačítko Vpřed (ne jeho nabídka): znovu provede poslední vrácený krok grafu.</summary>
        private void c1CommandMenuRedo_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            if (ganttChart.BackUpDataRedo.Count > 0)
                ganttChart.BackUpRedo(ganttChart.BackUpDataRedo[ganttChart.BackUpDataRedo.Count - 1]);
        }

        /// <summary>Měřítko grafu změněné v grafu: zaškrtne jeho tlačítko.</summary>
        private void GanttControl_GanttTimeUnitChanged(object sender, WpfAspeControls.GanttChart.Gantt.GanttTimeUnitChangedEventArgs e)
        {
            menuButtonDen.Checked = e.TimeUnit == TimeUnits.Day;
            menuButtonTyden.Checked = e.TimeUnit == TimeUnits.Week;
            menuButtonMesic.Checked = e.TimeUnit == TimeUnits.Month;
            menuButtonKvartal.Checked = e.TimeUnit == TimeUnits.Quarter;
            menuButtonRok.Checked = e.TimeUnit == TimeUnits.Year;
        }

        /// <summary>
        /// Přepnutí hlavní záložky (volá se i při startu modulu): stránka záložky se vytvoří při prvním otevření a naplní
        /// ze serveru: seznam činností, graf (nactiGantt), finanční plán (nactiDataFP), čerpání.
        /// </summary>
        private void TabControlHlavni_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.TabPage zalozka = ((System.Windows.Forms.TabControl)TabControlHlavni).SelectedTab;
            if (zalozka == tabPage1)
            {
                if (seznam == null)
                    elementHost2.Child = seznam = new modulTechModelMainPage();
            }
            else if (zalozka == tabPage2)
            {
                nactiGantt();
            }
            else if (zalozka == tabPage3)
            {
                if (finPlan == null)
                {
                    elementHost3.Child = finPlan = new FinPlanControlTM();
                    finPlan.onDeleteOverTimeItems += onDeleteOverTimeItems;
                }
                nactiDataFP();
            }
            else if (zalozka == tabPage4)
            {
                if (cerpani == null)
                    elementHost4.Child = cerpani = new CerpaniTM();
            }
        }

        /// <summary>
        /// Načte finanční plán TM varianty (IVarianta.NactiFP), sestaví z něj řádky (nactidataFPCallback) a naplní jimi mřížku
        /// v pořadí stromu.
        /// </summary>
        private void nactiDataFP()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                DataFP_dto vysledek = nactidataFPCallback(var.NactiFP(((IRstrom)var).KodVety));
                finPlan.cinnosti.Clear();
                PridejRadkyFP(vysledek.Result as IGridTreeRow);
                finPlan.fZaokrouhleniCeny = fZaokrouhleniCeny;
                finPlan.InitFinPlanAsync();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void PridejRadkyFP(IGridTreeRow radek)
        {
            if (radek == null)
                return;
            finPlan.cinnosti.Add(radek);
            foreach (IGridTreeRow r in radek.Children)
                PridejRadkyFP(r);
        }

        /// <summary>
        /// Místní nabídka uzlu grafu nebo mřížky: položky nesou uzel v Tag a volají obsluhy modulu (nová navazující činnost,
        /// technologická pauza, kumulace potřeb, smazání přerušení nebo vazby – u jediného se smaže, jinak se otevře okno
        /// činnosti –, smazání činnosti nebo milníku). Bez uzlu zůstane nabídka prázdná; v grafu jen pro čtení jsou úpravy zakázané.
        /// </summary>
        private void VytvorAZobrazContextMenu(ContextMenu menu, Node node, GanttPoints bod)
        {
            if (menu == null)
                return;
            menu.Items.Clear();
            if (node == null)
                return;
            bool zapis = !ganttChart.IsGanttReadOnly;
            Action<string, RoutedEventHandler, bool> pridej = (text, obsluha, povoleno) =>
            {
                MenuItem polozka = new MenuItem { Header = text, Tag = node, IsEnabled = povoleno };
                polozka.Click += obsluha;
                menu.Items.Add(polozka);
            };
            bool cinnost = node.TypUzlu == AspeSdilene.Enums.TYP_UZLU.CINNOST;
            bool milnik = node.TypUzlu == AspeSdilene.Enums.TYP_UZLU.MILNIK;
            pridej("Nová navazující činnost", newCinNext_Click, zapis && (cinnost || milnik));
            pridej("Technologická pauza", NewTerm_pauza_Click, zapis && cinnost);
            pridej("Kumulace potřeb", Kumulace_Click, true);
            menu.Items.Add(new Separator());
            pridej("Smazat přerušení", DelPrer_Click, zapis && node.Terminations != null && node.Terminations.Count > 0);
            pridej("Smazat vazbu", DelVaz_Click, zapis && node.Dependencis != null && node.Dependencis.Count > 0);
            if (cinnost)
                pridej("Smazat činnost", DelCin_Click, zapis && node.Parent != null);
            if (milnik)
                pridej("Smazat milník", DelMil_Click, zapis);
        }

        #region Nástrojová lišta, detail uzlu

        /// <summary>Graf má neuložené změny (jako při ukončení modulu: změny, mazání, nové potřeby).</summary>
        private bool JeZmenaGrafu()
        {
            return zmeneneUzlyCinnosti.Count > 0 || zmeneneUzlyPotreby.Count > 0 || zmeneneUzlyVazby.Count > 0 || zmeneneUzlyVazbyPotreby.Count > 0
                || PotrebyData.Any(p => p.Kod < 0) || cinnostiSmaz.Count > 0 || potrebySmaz.Count > 0;
        }

        /// <summary>
        /// Tlačítka a nabídky lišty (Tag položky nabídky z AppToolBar_OnToolBarButtonMenuExpandingEvent): obnovení a uložení
        /// záložky grafu nebo finančního plánu, krok zpět a vpřed, typ zobrazení finančního plánu (ocnc, roc, rnc), import
        /// z MS Project a technologická pauza vybraného uzlu; přepínače panelu grafu jako stejná tlačítka harmonogramu (024):
        /// měřítko, ceny (OC, NC), kritická cesta, ukazatel průběhu (čára zpoždění) a časová rezerva. Ostatní položky
        /// (kopie_verze, porovnani_verzi, precislovat, newProtokol, newZPfromProtokol) cíl v programu nemají.
        /// </summary>
        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            System.Windows.Forms.TabPage zalozka = ((System.Windows.Forms.TabControl)TabControlHlavni).SelectedTab;
            switch (tbbc.Button)
            {
                case ToolBarButton.Obnov:
                    if (zalozka == tabPage2)
                    {
                        if (JeZmenaGrafu() && System.Windows.Forms.MessageBox.Show("Přejete si uložit ganttův diagram?", "Aspe",
                            System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            UlozGantt();
                            return;
                        }
                        SaveGanttSetting();
                        nactiGantt();
                    }
                    else if (zalozka == tabPage3 && finPlan != null)
                        nactiDataFP();
                    return;
                case ToolBarButton.UlozitPolozkuCtrlS:
                    if (zalozka == tabPage2)
                    {
                        SaveGanttSetting();
                        UlozGantt();
                    }
                    else if (zalozka == tabPage3 && finPlan != null && UlozFP())
                        nactiDataFP();
                    return;
            }

            if (tbbc.Tag is WpfAspeControls.GanttChart.GridDef.BackupData)
            {
                var krok = (WpfAspeControls.GanttChart.GridDef.BackupData)tbbc.Tag;
                if (ganttChart.BackUpData.Contains(krok))
                    ganttChart.BackUp(krok);
                else if (ganttChart.BackUpDataRedo.Contains(krok))
                    ganttChart.BackUpRedo(krok);
                return;
            }
            switch (tbbc.Tag as string)
            {
                case "ocnc":
                case "roc":
                case "rnc":
                    TypFPZobrazeni typ = (string)tbbc.Tag == "ocnc" ? TypFPZobrazeni.OCNC : (string)tbbc.Tag == "roc" ? TypFPZobrazeni.ROC : TypFPZobrazeni.RNC;
                    TM_FP_zobrazeni.TypZobrazeniFP = (int)typ;
                    fpOCNC.Checked = typ == TypFPZobrazeni.OCNC;
                    fpReOC.Checked = typ == TypFPZobrazeni.ROC;
                    fpReNC.Checked = typ == TypFPZobrazeni.RNC;
                    if (finPlan != null)
                        nactiDataFP();
                    break;
                case "imp_msproject":
                    if (ganttChart.IsGanttReadOnly)
                        break;
                    using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog { Filter = "MS Project XML (*.xml)|*.xml" })
                    {
                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            global::modulTechnologickyModel.ImportMSProject.ImportMSProject.Run(this, dlg.FileName, ganttChart, ref zmeneneUzlyCinnosti, ref zmeneneUzlyVazby);
                    }
                    break;
                case "HGMZobrazeni":
                    if (sender == menuButtonDen) ganttChart.SetTimeUnit(TimeUnits.Day);
                    else if (sender == menuButtonTyden) ganttChart.SetTimeUnit(TimeUnits.Week);
                    else if (sender == menuButtonMesic) ganttChart.SetTimeUnit(TimeUnits.Month);
                    else if (sender == menuButtonKvartal) ganttChart.SetTimeUnit(TimeUnits.Quarter);
                    else if (sender == menuButtonRok) ganttChart.SetTimeUnit(TimeUnits.Year);
                    break;
                case "TM_zobrazOC":
                    if (sender == menuButtonZobrazOC || sender == menuButtonZobrazNC)
                    {
                        AspeClient.SdileneCtrls.MenuControl.MenuButton cena = (AspeClient.SdileneCtrls.MenuControl.MenuButton)sender;
                        cena.Checked = !cena.Checked;
                        ganttChart.TiskniCeny = menuButtonZobrazOC.Checked || menuButtonZobrazNC.Checked;
                        ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                    }
                    break;
                case "TM_kritCesta":
                    menuButtonKritCesta.Checked = !menuButtonKritCesta.Checked;
                    ganttChart.ZobrazKritickouCestu = menuButtonKritCesta.Checked;
                    ganttChart.GridDefdata.OznacitKritickouCestu = menuButtonKritCesta.Checked;
                    ganttChart.GridDefdata.OznacKritickouCestu();
                    ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                    break;
                case "TM_ukazPrubeh":
                    menuButtonUkazatelPrubehu.Checked = !menuButtonUkazatelPrubehu.Checked;
                    ganttChart.ZobrazDelayLine = menuButtonUkazatelPrubehu.Checked;
                    ganttChart.GanttDelayLine.InvalidateVisual();
                    break;
                case "TM_casRezerva":
                    menuButtonCasRezerva.Checked = !menuButtonCasRezerva.Checked;
                    ganttChart.ZobrazSlack = menuButtonCasRezerva.Checked;
                    ganttChart.GanttSlack.InvalidateVisual();
                    break;
                case "newTechPau":
                    Node vybrany = ganttChart.GanttGridControl.SelectedItem as Node;
                    if (vybrany != null && !ganttChart.IsGanttReadOnly)
                        NewTerm_pauza_Click(this, new RoutedEventArgs(MenuItem.ClickEvent, vybrany));
                    break;
            }
        }

        /// <summary>
        /// Dvojklik na uzel grafu otevře okno činnosti uzlu, jak ho otevírají položky místní nabídky: na záložce vazeb
        /// (DelVaz_Click), nemá-li uzel právě jednu vazbu, jinak na záložce přerušení (DelPrer_Click), nemá-li právě jedno
        /// přerušení. Uzel s jedinou vazbou i jediným přerušením okno neotevře (ty obsluhy by je smazaly).
        /// </summary>
        private void ganttChart_GanttDetailOpen(object sender, WpfAspeControls.GanttChart.GanttChart.GanttDetailOpenEventArgs e)
        {
            Node uzel = e.Item as Node;
            if (uzel == null || JePotreba(uzel))
                return;
            MenuItem polozka = new MenuItem { Tag = uzel };
            RoutedEventArgs args = new RoutedEventArgs(MenuItem.ClickEvent, polozka);
            if ((uzel.Dependencis == null ? 0 : uzel.Dependencis.Count) != 1)
                DelVaz_Click(polozka, args);
            else if ((uzel.Terminations == null ? 0 : uzel.Terminations.Count) != 1)
                DelPrer_Click(polozka, args);
        }

        #endregion

        #region Uložení grafu

        /// <summary>
        /// Uloží změny grafu TM jedním voláním serveru (IVarianta.ulozGantt): změněné a nové činnosti a milníky (rodiče před
        /// podřízenými) s jejich přerušeními a smazanými přerušeními a vazbami, vazby činností a potřeb, změněné a nové potřeby,
        /// nové a upravené položky číselníku přerušení (jednorázová přerušení uzlů jako nové položky), nová přerušení celé
        /// varianty, posuny rozpisu potřeb, smazané uzly a dny přerušení uložených uzlů. Pak se seznamy změn vyprázdní a graf
        /// se načte znovu (nové kódy a razítka).
        /// </summary>
        private void UlozGantt()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                List<Node> strom = ganttChart.GridDefdata.Source.SelectMany(p => p.GetNodeAndDescendants()).ToList();
                List<AspeServer.Interface.SharedDTO.Ciselnik_Preruseni_Det_Dto> ciselnik = ganttChart.CiselnikPreruseni
                    .Where(c => c.Kod < 0 || c.Zmeneno).ToList();
                List<HGMPreruseniRstrom> dnyPreruseni = new List<HGMPreruseniRstrom>();

                List<Node> cinnostiUzly = zmeneneUzlyCinnosti.Concat(zmeneneUzlyCinnostiHotovo).Concat(zmeneneUzlyVazby)
                    .Concat(strom.Where(n => n.Kod < 0))
                    .Where(n => n.Parent != null && !JePotreba(n)).Distinct().OrderBy(n => n.Level).ToList();
                List<SaveNode_Det_Dto> cinnosti = cinnostiUzly.Select(n => UlozenyUzel(n, ciselnik, dnyPreruseni)).ToList();

                List<Node> potrebyUzly = zmeneneUzlyPotreby.Concat(zmeneneUzlyVazbyPotreby).Where(n => n.Kod > 0 && JePotreba(n)).Distinct().ToList();
                List<SaveNode_Det_Dto> potreby = potrebyUzly.Select(n => UlozenyUzel(n, ciselnik, dnyPreruseni)).ToList();

                List<SaveNode_Det_Dto> novePotreby = new List<SaveNode_Det_Dto>();
                foreach (PotrebaDataClass pd in PotrebyData.Where(p => p.Kod < 0))
                {
                    Node uzel = strom.FirstOrDefault(n => n.Kod == pd.Kod && JePotreba(n));
                    SaveNode_Det_Dto nova = uzel != null ? UlozenyUzel(uzel, ciselnik, dnyPreruseni) : new SaveNode_Det_Dto
                    {
                        Kod = pd.Kod,
                        Znacka = pd.Znacka,
                        Nazev = pd.Nazev,
                        Zahajeni = pd.Zahajeni,
                        Delka = pd.Delka,
                        RezimAuto = pd.Absolutni,
                        Hotovo = pd.Procent_Hotovo,
                        Typ_Cinnosti = AspeSdilene.Enums.TYP_UZLU.PR_Potreba,
                        Preruseni = new List<HGMPreruseniVazby>(),
                        Vazby = new List<Dependency_Det_Dto>()
                    };
                    nova.K_Predch = pd.K_tm_cinnost;
                    novePotreby.Add(nova);
                }

                List<SaveNode_Det_Dto> vazby = cinnosti.Where(c => zmeneneUzlyVazby.Any(n => n.Kod == c.Kod)).ToList();
                List<SaveNode_Det_Dto> vazbyPotreby = potreby.Concat(novePotreby).Where(c => zmeneneUzlyVazbyPotreby.Any(n => n.Kod == c.Kod)).ToList();

                Node koren = ganttChart.GridDefdata.Source.FirstOrDefault();
                List<HGMPreruseniVazby> preruseniVarianty = koren == null || koren.TerminationsVazby == null ? new List<HGMPreruseniVazby>()
                    : koren.TerminationsVazby.Where(t => t.KodVazba <= 0)
                        .Select(t => new HGMPreruseniVazby { Kod = t.KodVazba, K_Preruseni = t.KodCiselnik, Varianta = true }).ToList();

                var.ulozGantt(cinnosti, vazby, vazbyPotreby, potreby, novePotreby, ciselnik, preruseniVarianty,
                    new Dictionary<int, DateTime>(kodyZmenenychPotrebProFPPosun),
                    DeletedTerminationsVazby.Where(t => t.KodVazba > 0).Select(t => t.KodVazba).ToList(),
                    cinnostiSmaz, potrebySmaz, dnyPreruseni);

                zmeneneUzlyCinnosti.Clear();
                zmeneneUzlyCinnostiHotovo.Clear();
                zmeneneUzlyPotreby.Clear();
                zmeneneUzlyVazby.Clear();
                zmeneneUzlyVazbyPotreby.Clear();
                noveUzlyPotreby.Clear();
                kodyZmenenychPotrebProFPPosun.Clear();
                DeletedTerminationsVazby.Clear();
                PotrebyData.Clear();
                cinnostiSmaz = new List<NodeDeleteData>();
                potrebySmaz = new List<NodeDeleteData>();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            nactiGantt();
        }

        private static bool JePotreba(Node n)
        {
            return n.IsPotreba || n.TypUzlu == AspeSdilene.Enums.TYP_UZLU.POTREBA;
        }

        /// <summary>
        /// Uzel grafu pro uložení: činnost (PR_Cinnost), milník, nebo potřeba (PR_Potreba, údaje potřeby z PotrebyData). Přerušení
        /// uzlu jdou jako jeho vazby přerušení; jednorázové přerušení bez položky číselníku přidá do ciselnik novou položku
        /// (záporný kód vazby). Dny přerušení uzlu se přidají do dnyPreruseni.
        /// </summary>
        private SaveNode_Det_Dto UlozenyUzel(Node n, List<AspeServer.Interface.SharedDTO.Ciselnik_Preruseni_Det_Dto> ciselnik, List<HGMPreruseniRstrom> dnyPreruseni)
        {
            bool potreba = JePotreba(n);
            AspeSdilene.Enums.TYP_UZLU typ = potreba ? AspeSdilene.Enums.TYP_UZLU.PR_Potreba
                : n.TypUzlu == AspeSdilene.Enums.TYP_UZLU.MILNIK ? n.TypUzlu : AspeSdilene.Enums.TYP_UZLU.PR_Cinnost;
            SaveNode_Det_Dto dto = new SaveNode_Det_Dto
            {
                Kod = n.Kod,
                K_Predch = n.Parent == null || n.Parent.Kod == 0 ? (int?)null : n.Parent.Kod,
                Znacka = n.Znacka,
                Nazev = n.Nazev,
                Mnozstvi = n.Mnozstvi,
                Zahajeni = n.Start,
                Delka = n.Duration,
                Typ_Cinnosti = typ,
                RezimAuto = n.TypPozice,
                Index = n.Index,
                Hotovo = n.Hotovo,
                Prostaveno = n.Prostaveno,
                OC = n.Price == null ? 0 : n.Price.Value,
                NC_Plan = n.NC == null ? 0 : n.NC.Value,
                Razitko = n.Razitko,
                TypUlozeni = true,
                Preruseni = new List<HGMPreruseniVazby>(),
                SmazanaPreruseni = (potreba ? PotrebySmazanaPreruseni : CinnostiSmazanaPreruseni).TryGetValue(n.Kod, out List<int> smazanaPreruseni) ? smazanaPreruseni : null,
                SmazaneVazby = (potreba ? PotrebySmazaneVazby : CinnostiSmazaneVazby).TryGetValue(n.Kod, out List<int> smazaneVazby) ? smazaneVazby : null,
                Vazby = (n.Dependencis ?? new List<Dependency>()).Select(d => new Dependency_Det_Dto
                {
                    ID = d.Kod,
                    DependencyType = (byte)d.DependencyType,
                    StartNodeTyp = d.StartNodeTyp,
                    StartNodeKodRStrom = d.StartNodeKodRStrom,
                    EndNodeKodRStrom = d.EndNodeKodRStrom,
                    IsPotrebaStart = d.StartNodeTyp == AspeSdilene.Enums.TYP_UZLU.GantKPodvazani,
                    IsPotrebaEnd = d.EndNodeTyp == AspeSdilene.Enums.TYP_UZLU.GantKPodvazani,
                    Delay = d.Delay,
                    Razitko = d.Razitko
                }).ToList()
            };
            if (potreba)
            {
                PotrebaDataClass pd = PotrebyData.FirstOrDefault(p => p.Kod == n.Kod);
                if (pd != null)
                {
                    dto.DZ = pd.DZ;
                    dto.k_typ_pkv = pd.K_typ_PKV;
                    dto.k_mj = pd.K_mj;
                    dto.Mnozstvi = pd.Mnozstvi;
                    dto.Produktivita = pd.Produktivita ?? 0;
                    dto.JNC = pd.JNC ?? 0;
                    dto.Faktor = pd.Faktor ?? 0;
                    dto.NC_Plan = pd.NC_Plan;
                }
            }
            foreach (Termination t in n.Terminations ?? new List<Termination>())
            {
                int kodCiselniku = t.KodCiselnik ?? 0;
                if (kodCiselniku == 0)
                {
                    // jednorázové přerušení uzlu (technologická pauza): nová položka číselníku pod záporným kódem vazby
                    kodCiselniku = t.KodVazba;
                    ciselnik.Add(new AspeServer.Interface.SharedDTO.Ciselnik_Preruseni_Det_Dto
                    {
                        Kod = kodCiselniku, Znacka = t.Znacka, Nazev = t.Nazev, Den = t.Den, Mesic = t.Mesic, Rok = t.Rok,
                        Trvani = t.Delka, Typ = t.Typ != Typ_Preruseni.ZmenaTrvani, Jednoraz = true
                    });
                }
                dto.Preruseni.Add(new HGMPreruseniVazby { Kod = t.KodVazba, K_Preruseni = kodCiselniku, Razitko = t.Razitko });
                for (DateTime den = t.Start.Date; den <= t.End.Date; den = den.AddDays(1))
                    dnyPreruseni.Add(new HGMPreruseniRstrom
                    {
                        Datum = den,
                        TypPreruseni = t.Typ != Typ_Preruseni.ZmenaTrvani,
                        TypUzlu = (int)(potreba ? AspeSdilene.Enums.TYP_UZLU.PR_Potreba : AspeSdilene.Enums.TYP_UZLU.PR_Cinnost),
                        KodVety = n.Kod
                    });
            }
            return dto;
        }

        #endregion
    }
}
