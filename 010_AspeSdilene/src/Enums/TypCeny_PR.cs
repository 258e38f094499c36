namespace AspeSdilene.Enums
{
    public enum TypCeny_PR
    {
        Naklad = 0,
        CenyPKV = 1,
        RozpadNaPotreby = 2,
        // používá server (009, 012)
        Agregace = 3,
        CBD = 4,
        En_0 = 5,
        En_1 = 6,
        Fixni = 7,
        HZ_prazdne = 8,
        HZ_predane = 9,
        OdhadovanehoCeniku = 10,
        Vypoctova = 11,
    }
}
