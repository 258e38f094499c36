namespace AspeClient.SdileneCtrls.PS.RuzneDefinice
{
    /// <summary>
    /// Co chce uživatel provést v okně výběru uzlů (PrebiraniArg.Akce): převzetí položek
    /// rozpočtu, rozpadů a údajů z datové základny.
    /// </summary>
    public enum PrebiraniAkce
    {
        Prebrat = prevzitPR, // FormDZ.DokonceniAktualizaceAGrid: převzetí jedné položky = menu "převzít položku rozpočtu"
        PrebratRozpad = prevzitRozpad, // FormDZ.DokonceniAktualizaceAGrid: převzetí rozpadu = menu "převzít rozpad"
        ZkopirovatPolozky = 2,
        prevzitPR,
        prevzitRozpad,
        pridavatRozpad,
        zalozitPR,
        zalozitNavPR,
        NovaPrace,
        PretahnoutPRZDZ,
        // jména téhož v rozpočtu (029 modulRozpocetControl.HarmonogramAPrebirani PrebiraniZDZ, ucPRUdaje.PretahovaniZDZ)
        DoplnitRozpad = pridavatRozpad,
        NovaRozpad = prevzitRozpad,
        NovaPrPol = zalozitPR,
        NovaObjektPrPol = zalozitNavPR,
        UdajeRozpad = prevzitPR,
        JenRozpad = 15,
        JenUdaje = 16,
        HarmonogramNewStavax = 17,
        // jména téhož ve formuláři datových základen (FormDZ.Prikazy)
        prevzit_PR = prevzitPR,
        prevzit_rozpad = prevzitRozpad,
        pridat_rozpad = pridavatRozpad,
        zalozit_PR = zalozitPR,
        zalozit_navPR = zalozitNavPR,
    }
}
