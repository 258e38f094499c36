namespace AspeSdilene
{
    public enum ErrorID
    {
        NeznamaChyba = 0,
        ChybaSQL = 1,
        ChybnyLogIn = 2,
        NeznamyUzivatel = 3,
        UzivatelNeprihlasen = 4,
        UzivatelJizPrihlasen = 5,
        ModulJizPrihlasen = 6,
        ChybneParametry = 7,
        ChybnaFirma = 8,
        ChybaKomprese = 9,
        ChybaDekomprese = 10,
        ChybiRazitko = 11,
        IndexMimoMez = 12,
        ChybaHWKlice = 13,
        ChybaKonfigurace = 14,
        ChybaExportuDoExceluMnohoDat = 15,
        UzivatelBlokovan = 16,
        NezadanArchiv = 17,        
    }
}
