using System;
using System.Drawing;

namespace AspeClient.SdileneCtrls.Harmonogramy.Popisky
{
    /// <summary>
    /// Popisek prvku harmonogramu: udaje, ktere dialog popisku predava prvku
    /// k ulozeni (tabulka "popisky": kod, nazev, text, datum, barva_ram, barva_text, barva_vypln, zobrazeni).
    /// </summary>
    public interface IPopisky
    {
        int Kod { get; set; }
        string Nazev { get; set; }
        string Popis { get; set; }
        DateTime Datum { get; set; }
        Color BarvaRamecku { get; set; }
        Color BarvaPisma { get; set; }
        Color BarvaVyplne { get; set; }
        int Typ { get; set; }
    }
}
