using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Hodnota typu uzlu, jak ji jádro skládá do podmínek nad r_strom.k_typ_uzlu.
    /// </summary>
    public static class TypUzluRozsireni
    {
        public static int VratHodnotu(this TYP_UZLU typ)
        {
            return (int)typ;
        }
    }
}
