namespace AspeSdilene.Enums
{
    // Výčty, které server (009) volá plným jménem AspeSdilene.Enums.X a které žádný soubor
    // nedefinoval. Hodnoty v databázi nejsou ve stromu uvedeny: členové jsou číslováni popořadě.

    /// <summary>Typ stavu zakázky (rozpočet, příprava, realizace, ...).</summary>
    public enum TYP_STAVU { R, P, M, ZV }

    /// <summary>Řádky PKV porovnání jednotkových cen.</summary>
    public enum PKV_Kod { Jednotkova_Cena_Stare, Jednotkova_cena_nove, Rozdil }

    /// <summary>Typ číselníku.</summary>
    public enum TYP_CISELNIKU { UTVAR, PARTNER, PEVNEKOSTYVARIANTY }

    /// <summary>Agregace k tisku.</summary>
    public enum AgregaceKTisku { tistena, nabidkova }

    /// <summary>Typ zatřídění.</summary>
    public enum TYP_ZATRIZENI { DODAVATEL }

    /// <summary>Typ ceny položek.</summary>
    public enum TypCenyPolozek { cp_JC }

    /// <summary>Typ výpočtu PKV (typ_vypoctu).</summary>
    public enum TypPKV : byte { Klasicky, Dodavatele, Utvary, DodavkaMat, Subdodavka }
}

namespace AspeSdilene
{
    /// <summary>Kódy sloupců databáze podle tabulek.</summary>
    public static class Sloupce_DB_Enum
    {
        /// <summary>typ_pkv položek kalkulace: nákladová a odbytová cena.</summary>
        public enum PolozkyKalkulace : byte { NC, OC }
    }
}
