namespace AspeSdilene.Enums
{
    /// <summary>
    /// Numbering differs from TypVypoctuKV: here 0 is DopocitaneZPredchPol and
    /// VyscitaneZNizsichUrovni is 3, not 2.
    /// </summary>
    public enum TypVypoctuSR
    {
        DopocitaneZPredchPol = 0,
        PrimoZadanaCastka = 1,
        DopocitaneDleShodnehoTypuPolozekRozpoctu = 2,
        VyscitaneZNizsichUrovni = 3,
        Text = 4,
        Zakladni = DopocitaneZPredchPol,
        PrimoUrceneNaklady = PrimoZadanaCastka,
        Obchodni = VyscitaneZNizsichUrovni,
        // používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
        ProjektovaSR = 5,
        SeZadaniDilKalkul = 6,
        TaktovanaPrace = 7,
        VypocitavanaSR = 8,
        // používá klient (019 dataSR, 020 skládání SR): jména z jiných verzí (aliasy) a způsoby, které enum neměl
        Vzorec = DopocitaneZPredchPol, // řádek SR počítaný vzorcem z předchozích položek
        RucniZadani = PrimoZadanaCastka,
        Polozka = DopocitaneDleShodnehoTypuPolozekRozpoctu,
        Strom = VyscitaneZNizsichUrovni,
        /// <summary>
        /// Algoritmus and the members after it take new numbers from 9, following VypocitavanaSR
        /// (8).
        /// </summary>
        Algoritmus = 9,
        VypocetPreneseni = 10,
        Obdelnik = 11,
        Zcasti = 12,
        NedourcenoSubRazeni = 13,
    }
}
