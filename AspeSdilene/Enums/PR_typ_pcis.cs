/*
 * Nine members numbered 0 to 8 with no gaps or aliases, so each number has exactly one name.
 */
namespace AspeSdilene.Enums
{
    public enum PR_typ_pcis
    {
        Objekt = 0,
        SD = 1,
        // používá server (009, 012)
        DleEtap = 2,
        DleKapitol = 3,
        Retez = 4,
        etapa = 5,
        svetlo_konstrukce = 6,
        // používá server (009, 012)
        cislo = 7,
        pismeno = 8,
    }
}
