namespace AspeClient.modulRealizace.Controls
{
    /// <summary>
    /// Akce menu stromu čerpání (Tag položek menu: hodnota nebo její jméno), které provádí StromCerpani.ProvedAkci
    /// </summary>
    public enum SeznamAkciCerpani
    {
        Nic = 0,
        Export,
        ExportKROSS,
        ExportTELDAREL,
        ExportXC4,
        ExportXDC,
        ExportZP8,
        FiltCerpCerpane,
        FiltCerpKCerpani,
        FiltCerpVse,
        HromadnaZmenaObjektu,
        HromadnaZmenaZP,
        HromadneVytvoreniZP,
        Import,
        ImportTELDAREL,
        ImportXDC,
        ImportZP8,
        ImprotXC4,
        NastaveniZPJakoStornoDPH,
        NastaveniZPJakoStornoDPHv2,
        PrehledSpolecnychZP,
        ProvedenePrace,
        RefDok,
        RozpusteniZPMetro,
        SchvalovaniZP,
        SpolecnyZP,
    }
}
