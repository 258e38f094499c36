/*
 * The constants' values are bare column names, and only r_zakazky and c_kont_osoby have a TABLE_
 * constant here. The prefix in each constant name (rz_, rzv_, ck_osoby_) shows which table the
 * column belongs to, so callers must pair each name with the matching table.
 */
namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Jmena tabulek a sloupcu udaju zakazky (r_zakazky, varianta r_zakazky_var, kontaktni osoby
    /// c_kont_osoby), jak je cte a zapisuje UdajeZakazka_Udaje.
    /// </summary>
    public static class ModulKonst
    {
        public const string TABLE_r_zakazky = "r_zakazky";
        public const string TABLE_c_kont_osoby = "c_kont_osoby";

        /// <summary>
        /// Columns of r_zakazky. The strings carry no table prefix, so a lookup resolves only
        /// against the r_zakazky table.
        /// </summary>
        public const string COLUMN_rz_k_dodavatel = "k_dodavatel";
        public const string COLUMN_rz_k_investor = "k_investor";
        public const string COLUMN_rz_k_projektant = "k_projektant";
        public const string COLUMN_rz_k_zast_projektant = "k_zast_projektant";
        public const string COLUMN_rz_poznamka = "poznamka";

        /// <summary>
        /// Columns of the variant row. No TABLE_ constant names this table here.
        /// </summary>
        public const string COLUMN_rzv_zahajeni = "zahajeni";
        public const string COLUMN_rzv_dokonceni = "dokonceni";
        public const string COLUMN_rzv_k_kv = "k_kv";
        public const string COLUMN_rzv_k_sr = "k_sr";
        public const string COLUMN_rzv_kurz = "kurz";
        public const string COLUMN_rzv_typ_ceny = "typ_ceny";

        /// <summary>
        /// Name parts of a c_kont_osoby row.
        /// </summary>
        public const string COLUMN_ck_osoby_titulpred = "titul_pred";
        public const string COLUMN_ck_osoby_jmeno = "jmeno";
        public const string COLUMN_ck_osoby_prijmeni = "prijmeni";
        public const string COLUMN_ck_osoby_titulza = "titul_za";
    }
}
