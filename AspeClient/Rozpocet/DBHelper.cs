using System;
using System.Data;

namespace AspeClient.Rozpocet
{
    /// <summary>
    /// třída pro práci s datovými úložišti a jejich načítáním
    /// </summary>
    public sealed class DBHelper
    {
        /// <summary>
        /// Only static helpers; the private constructor stops instances being created.
        /// </summary>
        private DBHelper() { }
        /// <summary>
        /// Vrací hodnotu daného pole řádku(bool). 
        /// </summary>
        /// <param name="Row">Konkrétní řádek(r_polozky,r_polozky_sl,...)</param>
        /// <param name="pole">Jméno pole</param>
        /// <param name="defaultHodnota">Výchozí hodnota když Row je null nebo pole je DBNull </param>
        /// <returns></returns>
        public static bool VratBool(DataRow Row, string pole, bool defaultHodnota)
        {
            // A null row or a DBNull field gives the default; a missing column name still throws
            // from the indexer.
            if (Row == null)
                return defaultHodnota;

            if (Row[pole] != System.DBNull.Value)
                return Row[pole] != null && (bool)Row[pole];
            else
                return defaultHodnota;
        }

        /// <summary>
        /// Vrací hodnotu daného pole řádku(string). 
        /// </summary>
        /// <param name="Row">Konkrétní řádek(r_polozky,r_polozky_sl,...)</param>
        /// <param name="pole">Jméno pole</param>
        /// <param name="defaultHodnota">Výchozí hodnota když Row je null nebo pole je DBNull </param>
        /// <returns></returns>
        public static string VratString(DataRow Row, string pole, string defaultHodnota)
        {
            if (Row == null)
                return defaultHodnota;

            if (Row[pole] != System.DBNull.Value)
                return (string)Row[pole];
            else
                return defaultHodnota;
        }

        /// <summary>
        /// Vrací hodnotu daného pole řádku(decimal). 
        /// </summary>
        /// <param name="Row">Konkrétní řádek(r_polozky,r_polozky_sl,...)</param>
        /// <param name="pole">Jméno pole</param>
        /// <param name="defaultHodnota">Výchozí hodnota když Row je null nebo pole je DBNull </param>
        /// <returns></returns>
        public static decimal VratDecimal(DataRow Row, string pole, decimal defaultHodnota)
        {
            if (Row == null)
                return defaultHodnota;

            if (Row[pole] != System.DBNull.Value)
                return (decimal)Row[pole];
            else
                return defaultHodnota;
        }

        /// <summary>
        /// Vrací hodnotu daného pole řádku(int). 
        /// </summary>
        /// <param name="Row">Konkrétní řádek(r_polozky,r_polozky_sl,...)</param>
        /// <param name="pole">Jméno pole</param>
        /// <param name="defaultHodnota">Výchozí hodnota když Row je null nebo pole je DBNull </param>
        /// <returns></returns>
        public static int VratInt(DataRow Row, string pole, int defaultHodnota)
        {
            if (Row == null)
                return defaultHodnota;

            if (Row[pole] != System.DBNull.Value)
                return (int)Row[pole];
            else
                return defaultHodnota;
        }

        /// <summary>
        /// Vrací hodnotu daného pole řádku(byte). 
        /// </summary>
        /// <param name="Row">Konkrétní řádek(r_polozky,r_polozky_sl,...)</param>
        /// <param name="pole">Jméno pole</param>
        /// <param name="defaultHodnota">Výchozí hodnota když Row je null nebo pole je DBNull </param>
        /// <returns></returns>
        public static byte VratByte(DataRow Row, string pole, byte defaultHodnota)
        {
            if (Row == null)
                return defaultHodnota;

            if (Row[pole] != System.DBNull.Value)
                return (byte)Row[pole];
            else
                return defaultHodnota;
        }

        /// <summary>
        /// Vrací hodnotu daného pole řádku(DateTime). 
        /// </summary>
        /// <param name="Row">Konkrétní řádek(r_polozky,r_polozky_sl,...)</param>
        /// <param name="pole">Jméno pole</param>
        /// <param name="defaultHodnota">Výchozí hodnota když Row je null nebo pole je DBNull </param>
        /// <returns></returns>
        public static DateTime VratDateTime(DataRow Row, string pole, DateTime defaultHodnota)
        {
            if (Row == null)
                return defaultHodnota;

            if (Row[pole] != System.DBNull.Value)
                return (DateTime)Row[pole];
            else
                return defaultHodnota;
        }
    }
}
