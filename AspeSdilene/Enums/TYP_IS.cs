/*
 * Four values from 0 to 3; NIC is the zero default.
 */
namespace AspeSdilene.Enums
{
    public enum TYP_IS
    {
        NIC = 0,
        KARAT = 1,
        HELIOS = 2,
        // používá server (009, 012)
        ASPE = 3,
    }
}
