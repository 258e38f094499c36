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
    }
}
