/*
 * Four values 0, 1, 3 and 4; 2 has no name.
 */
namespace AspeSdilene.Enums
{
    public enum PR_typ_setrpc
    {
        Kod = 0,
        Znacka = 1,
        SDaZnacka = 3,
        // používá server (009, 012)
        osetreni = 4,
    }
}
