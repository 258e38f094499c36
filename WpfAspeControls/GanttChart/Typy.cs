// Part of WpfAspeControls (the product's own WPF library, other-version name WpfAldemexControls), written from its callers:
// the enums and small data classes of the schedule (Gantt) chart.
using System;
using System.Collections.Generic;

namespace WpfAspeControls.GanttChart
{
    /// <summary>
    /// Typ vazby mezi dvěma uzly (předchůdce → následník). Čísla jsou ta, která se ukládají (typ_vazby, HGMVazby.TypVazby):
    /// 0 konec–konec, 1 začátek–začátek, 2 začátek–konec, 3 konec–začátek.
    /// </summary>
    public enum DependencyTypes
    {
        /// <summary>Konec – konec.</summary>
        KoKo = 0,
        /// <summary>Začátek – začátek.</summary>
        ZaZa = 1,
        /// <summary>Začátek – konec.</summary>
        ZaKo = 2,
        /// <summary>Konec – začátek.</summary>
        KoZa = 3,
        EndToStart = KoZa, FinishStart = KoZa, FS = KoZa,
        StartToStart = ZaZa, StartStart = ZaZa, SS = ZaZa,
        EndToEnd = KoKo, FinishFinish = KoKo, FF = KoKo,
        StartToEnd = ZaKo, StartFinish = ZaKo, SF = ZaKo,
    }

    /// <summary>Měřítko časové osy.</summary>
    public enum TimeUnits
    {
        Day = 0,
        Week = 1,
        Month = 2,
        Quarter = 3,
        Year = 4,
        DEN = Day, Denni = Day, Tydenni = Week, Mesicni = Month, Ctvrtletni = Quarter, Rocni = Year,
    }

    /// <summary>Druh přerušení (termínu) činnosti.</summary>
    public enum Typ_Preruseni
    {
        /// <summary>Přerušení zadané u uzlu.</summary>
        VNITRNI = 0,
        /// <summary>Přerušení z číselníku přerušení.</summary>
        Ciselnik = 1,
        /// <summary>Přerušení vzniklé z vazby (technologická pauza).</summary>
        Vazba = 2,
        /// <summary>Změna trvání (nepracovní dny se připočtou k trvání).</summary>
        ZmenaTrvani = 3,
        Jendotlive = 4,
        Scitat_Dny = 5,
    }

    /// <summary>Druh činnosti (Node.TypCinnosti): běžná činnost, nebo činnost přerušení (pod ní se nic nepřidává).</summary>
    public enum TypCinnosti
    {
        Cinnost = 0,
        Preruseni = 1,
    }

    /// <summary>Co je v ganttu vidět (úroveň stromu).</summary>
    public enum TypZobrazeniGantt
    {
        Varianta = 0,
        Objekt = 1,
        StavebniDil = 2,
        ObjektStavebniDil = 3,
        StavebniDilPolozka = 4,
        Stavebni_dil = StavebniDil,
    }

    /// <summary>Položka výběru (zobrazený text a hodnota).</summary>
    public class ComboBoxItem
    {
        public string Display { get; set; }
        public object Value { get; set; }
        public override string ToString() { return Display; }
    }

    /// <summary>Položka výběru typu vazby.</summary>
    public class TypVazbyComboBoxItem
    {
        public string Display { get; set; }
        public DependencyTypes Value { get; set; }
        public override string ToString() { return Display; }
    }

    /// <summary>Šířka mřížky vedle grafu (ukládá se v nastavení).</summary>
    [Serializable]
    public class GanttChartWidthSetting
    {
        public double WidthGrid { get; set; }
    }

    /// <summary>Označení uzlu v grafu (Node.IsChecked): žádné, nebo červeně.</summary>
    public enum CheckedEnum
    {
        Nic = 0,
        Cervena = 1
    }
}
