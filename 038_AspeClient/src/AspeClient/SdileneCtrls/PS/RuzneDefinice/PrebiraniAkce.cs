namespace AspeClient.SdileneCtrls.PS.RuzneDefinice
{
    /// <summary>
    /// Co chce uživatel provést v okně výběru uzlů (PrebiraniArg.Akce): převzetí položek
    /// rozpočtu, rozpadů a údajů z datové základny.
    /// </summary>
    public enum PrebiraniAkce
    {
        Prebrat,
        PrebratRozpad,
        ZkopirovatPolozky,
        prevzitPR,
        prevzitRozpad,
        pridavatRozpad,
        zalozitPR,
        zalozitNavPR,
        NovaPrace,
        PretahnoutPRZDZ,
        DoplnitRozpad,
        NovaRozpad,
        NovaPrPol,
        NovaObjektPrPol,
        UdajeRozpad,
        JenRozpad,
        JenUdaje,
        HarmonogramNewStavax,
        // jména téhož ve formuláři datových základen (FormDZ.9)
        prevzit_PR = prevzitPR,
        prevzit_rozpad = prevzitRozpad,
        pridat_rozpad = pridavatRozpad,
        zalozit_PR = zalozitPR,
        zalozit_navPR = zalozitNavPR,
    }
}
