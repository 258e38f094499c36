/*
 * Twelve members numbered 0 to 11 with no gaps or aliases. Zadna (0) and Zadne (7) differ only in
 * spelling but are distinct values.
 */
namespace AspeSdilene.Enums
{
    public enum PR_typ_udrpc
    {
        Zadna = 0,
        ZadneDuplicity = 1,
        Auto = 2,
        // používá server (009, 012)
        Linearni = 3,
        Manual = 4,
        PolozekVEtape = 5,
        PolozekVeSborniku = 6,
        Zadne = 7,
        musi_se_aktualizovat_vzdy = 8,
        nemaji_se_aktualizovat_nikdy = 9,
        nemaji_se_aktualizovat_vzdy = 10,
        // používá server (009, 012)
        udrzovat = 11,
    }
}
