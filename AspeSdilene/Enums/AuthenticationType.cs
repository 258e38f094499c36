/*
 * Authentication modes. Aspe and WINDOWS are aliases sharing the values of ASPE and Windows.
 */
namespace AspeSdilene.Enums
{
    public enum AuthenticationType
    {
        None = 0,
        SQL = 1,
        Windows = 2,
        // používá server (009, 012)
        ASPE = 3,
        ASPE_GUEST = 4,
        Aspe = ASPE,
        Standard = 6,
        WINDOWS = Windows,
        WindowsAutentificationAuto = 7,
    }
}
