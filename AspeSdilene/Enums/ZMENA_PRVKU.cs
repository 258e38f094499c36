/*
 * Four values from 0 to 3; the zero default is SMAZAN, not NIC.
 */
namespace AspeSdilene.Enums
{
    public enum ZMENA_PRVKU
    {
        SMAZAN = 0,
        ZMENEN = 1,
        PRIDAN = 2,
        NIC = 3
    }
}
