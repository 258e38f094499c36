namespace AspeSdilene.Enums
{
    /// <summary>
    /// Rozpoctova, ZAKLADNI and Zakladni all equal Rozpocet (0), the default; HARMONOGRAMOVA equals
    /// Harmonogram (1); new types continue after Arzenal (11).
    /// </summary>
    public enum Typ_Varianty
    {
        Rozpocet = 0,
        Harmonogram = 1,
        // používá server (009, 012)
        Hlavni = 2,
        // používá server (009, 012)
        RodicovskaVariant = 3,
        // používá klient (006 AppForm, 019, 028, 033): jména z jiných verzí (aliasy) a typy, které enum neměl
        Rozpoctova = Rozpocet, // 006 AppForm (TypVarianty)
        ZAKLADNI = Rozpocet,
        Zakladni = Rozpocet,
        HARMONOGRAMOVA = Harmonogram,
        Aktualni = 4,
        Nominalni = 5,
        STAVBA = 6,
        aktivni = 7,
        // používá klient (019)
        VyrobniVarianta = 8, // 019 frmKarat
        // používá klient (028)
        Rezijni = 9, // režijní varianta (028 modulRealizaceControl skrývá její úroveň SD)
        // používá klient (029, historie výskytu položky): varianta ostatních rozpočtů (ROP) kontroluje duplicity položek v etapě
        ROP_ostatni_rozpocty = 10,
        // používá klient (019 StromUtvary: import do varianty typu Arzenal se odmítá)
        Arzenal = 11,
    }
}
