/*
 * Two values; the zero default is ProcentoNaZjProtokolu.
 */
namespace AspeSdilene.Enums
{
    public enum Zakazky_typ_valorizace
    {
        ProcentoNaZjProtokolu = 0,
        ValorizacniObjekt = 1
    }
}
