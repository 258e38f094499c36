/*
 * Two values; vcetneDPH is an alias of sDPH, which is 0.
 */
namespace AspeSdilene.Enums
{
    public enum Zakazky_typ_pozastavka
    {
        sDPH = 0,
        bezDPH = 1,
        // používá klient (028)
        vcetneDPH = sDPH,
    }
}
