namespace AspeClient.Rozpocet.ucUdaje.PR
{
    /// <summary>
    /// Způsob zadání výkonu řádku rozpadu (typ_vykon): 0 zadaná norma (množství), 1 výkon s faktorem
    /// (import R7 zapisuje 1, když se počítá výkon: norma = výkon, faktor).
    /// </summary>
    public enum TYP_VYKONU : byte
    {
        PRODUKTIVITA = 1,
    }

    /// <summary>
    /// Typ množství položky (r_polozky.typ_mnozstvi): 0 pevné množství, kladné hodnoty množství z dodatků
    /// (ucPRUdaje přepisuje původní množství fakturovatelným množstvím z dodatků, je-li typ kladný).
    /// </summary>
    public enum KM_KOEF_TYP_MNOZ : byte
    {
        POMOCI_DODATKU = 1,
    }

    /// <summary>Skladby položek rozpočtu (řádky, ze kterých se skládá rozpad).</summary>
    public static class SkladbyPR
    {
        /// <summary>
        /// Typ dodavatele řádku skladby (typ_dodavatele): 1 je dodavatel z c_partneri (jako u agregací datové
        /// základny, fAgregace).
        /// </summary>
        public enum TYP_DODAVATELE : byte
        {
            DODAVATEL = 1,
        }
    }
}
