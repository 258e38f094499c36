using System;
using System.Drawing;

namespace AspeClient.SdileneCtrls.Harmonogramy.Prvky
{
    /// <summary>
    /// Milnik, jak ho dialog milniku predava prvku k ulozeni (BaseItem.ZalozMilnik, UpgradeMilniku;
    /// sloupce tabulky "milniky": kod, nazev, text, znacka, datum, barva_ram, barva_text, barva_vypln,
    /// typ_pozice). Serverovy milnik je AspeServer.Interface.IMilnik.
    /// </summary>
    public interface IMilnik
    {
        int Kod { get; set; }
        string Nazev { get; set; }
        string Popis { get; set; }
        string Znacka { get; set; }
        DateTime Datum { get; set; }
        Color BarvaRamecku { get; set; }
        Color BarvaPisma { get; set; }
        Color BarvaVyplne { get; set; }
        byte TypPozice { get; set; }
    }
}
