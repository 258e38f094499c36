using AspeClient.modulAspe;

namespace AspeClient.modulRealizace
{
    /// <summary>
    /// Čtení buněk datasetu tak, jak je modul volá (dR["k_etapa"].VratJakoIntIDBnull()); předává na GlobalObj
    /// </summary>
    public static class BunkaRozsireni
    {
        /// <summary>
        /// Hodnota buňky jako int, DBNull (null) dává 0
        /// </summary>
        public static int VratJakoIntIDBnull(this object bunka)
        {
            return GlobalObj.VratJakoIntIDBnull(bunka);
        }

        /// <summary>
        /// Hodnota buňky jako oříznutý text, DBNull (null) dává ""
        /// </summary>
        public static string VratJakoTextIDBnull(this object bunka)
        {
            return GlobalObj.VratJakoTextIDBnull(bunka);
        }
    }
}
