using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls.GanttChart;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Členy modulu TM, které jeho volající jmenují a žádný soubor nenese, napsané z volajících (jako jejich protějšky
    /// v harmonogramu 024): načtení grafu varianty, uložení nastavení grafu, smazání přerušení činnosti, obsluhy návrháře
    /// (krok zpět a vpřed) a změny měřítka.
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
    }
}
