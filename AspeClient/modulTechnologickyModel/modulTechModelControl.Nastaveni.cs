using System;
using System.Collections.Generic;
using WpfAspeControls.FinPlan.FinancniPlan;
using WpfAspeControls.GanttChart;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Nastavení modulu TM, která volající čtou a ukládají (Konfigurace) a která žádný soubor nenese, napsaná z nich jako
    /// v harmonogramu (024, modulHGMControl.NastaveniGanttu.cs): nastavení grafu varianty, šířka mřížky a faktor zaokrouhlení cen.
    /// </summary>
    public partial class modulTechModelControl
    {
        /// <summary>Nastavení grafu varianty (GanttSettingTM_ a kód varianty).</summary>
        [Serializable]
        public class GanttSeting
        {
            public bool CenaVisible;
            public bool CenaRealVisible;
            public bool KritickaCesta;
            public bool Prubeh;
            public bool Rezerva;
            public TimeUnits Meritko;
            public List<int> RozbaleneUzly;
        }

        /// <summary>Šířka mřížky vedle grafu (pro všechny varianty).</summary>
        [Serializable]
        public class GanttSettingGlobal
        {
            public GanttChartWidthSetting GanttChartWidth;
        }

        /// <summary>Faktor zaokrouhlení cen finančního plánu, sdílený modulem (0 = bez zaokrouhlení, dvě desetinná místa).</summary>
        public static decimal fZaokrouhleniCeny = Zaokrouhlovani.GetFaktor(FaktorZaokrouhleni.Cele);
    }
}
