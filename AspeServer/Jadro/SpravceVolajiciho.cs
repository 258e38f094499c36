// Jádro používá bez kvalifikace správce volajícího uživatele (modulAspeSpravce), jeho tabulky
// (AspeTabulky), modul Aspe (AspeAspe) a kód uživatele (KodAktualnihoUzivatele).
global using static AspeServer.Jadro.modulAspeServer;
global using static AspeServer.Jadro.SpravceVolajiciho;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Tabulky a modul Aspe správce volajícího uživatele (modulAspeServer.modulAspeSpravce).
    /// </summary>
    public static class SpravceVolajiciho
    {
        public static SpravceTabulek AspeTabulky
        {
            get { return modulAspeServer.modulAspeSpravce.AspeTabulky; }
        }

        public static modulAspe AspeAspe
        {
            get { return modulAspeServer.modulAspeSpravce.AspeAspe; }
        }

        public static int KodAktualnihoUzivatele
        {
            get { return modulAspeServer.modulAspeSpravce.KodAktualnihoUzivatele; }
        }
    }
}
