namespace AspeSdilene.Enums
{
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
    }
}
