namespace AspeClient.DatoveZakladny
{
    public sealed class DBHelper
    {
        private DBHelper()
        {
        }

        /// <summary>
        /// Vrací hodnotu ze zadané řádky pro zadané pole v trimované podobě, nebo defaultní hodnotu, pokud není DataRow nastaven nebo je hodnota pole prázdná.
        /// </summary>
        public static System.String VratString(System.Data.DataRow Row, System.String pole, System.String defaultHodnota)
        {
            // A missing row returns the default without touching the column, so the column name is
            // not checked in that case.
            if (Row == null)
            {
                return defaultHodnota;
            }

            // Only DBNull falls back to the default. An empty or whitespace-only value comes back
            // as an empty string, not the default.
            if (Row[pole] != System.DBNull.Value)
            {
                return Row[pole].ToString().Trim();
            }

            return defaultHodnota;
        }
    }
}
