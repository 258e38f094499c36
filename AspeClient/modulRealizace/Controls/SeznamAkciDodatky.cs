namespace AspeClient.modulRealizace.Controls
{
    /// <summary>
    /// Akce menu stromu dodatků (Tag položek menu: hodnota nebo její jméno), které provádí StromDodatky
    /// po stisku tlačítka náhledu tisku: změna typu dodatku, filtr položek ZBV, hromadná změna dodatků
    /// </summary>
    public enum SeznamAkciDodatky
    {
        Nic = 0,
        ZMENA_TYPU,
        FiltrVse,
        FiltrZmena,
        FiltrNove,
        HromZmenDod,
    }
}
