/*
 * Zero is Uspesne; the other results are 1 and 900.
 */
namespace AspeSdilene.Enums
{
    public enum VysledekUlozeni
    {
        Uspesne = 0,
        ChybaZdvojeni = 1,
        NespecifikovanaChyba = 900
    }
}
