namespace AspeSdilene.Enums
{
    public enum typUzluSubd
    {
        Folder, Subdodavka, VV, Celkem,
        // používá server (009, 012)
        FINANCNI_KRIVKA = 1,
        SUBDODAVATEL = 2,
    }
}
