namespace AspeSdilene.Enums
{
    public enum typUzluSubd
    {
        Folder, Subdodavka, VV, Celkem,
        // používá server (009, 012)
        FINANCNI_KRIVKA = 1,
        SUBDODAVATEL = 2,
        // používá klient (019, subdodávky): řádky stromu subdodávek (nové hodnoty od 4; Folder..Celkem jsou 0-3)
        SubDodavatel = SUBDODAVATEL,
        Dodavatel = 4,
        tsKonkretDod = 5,
        tsSoucInformaci = 6,
        tsSoucOwnOutputs = 7,
        tsSoucTotalUzlu = 8,
    }
}
