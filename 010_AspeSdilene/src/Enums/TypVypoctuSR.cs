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
        Obchodni = VyscitaneZNizsichUrovni
    }
}
