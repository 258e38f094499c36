/*
 * Finds one stored interruption in p_preruseni, either by weekday and length or by day, month,
 * year and length, optionally together with the name, and maps a row to the catalogue DTO. Every
 * lookup goes through PrvniPreruseni, which returns the matching row with the lowest kod, or null.
 * Date parts use null-safe equality, and a 0 is turned into null before binding, matching how
 * saving stores them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Vyhledání přerušení v číselníku p_preruseni (sloupce jako v Varianta.UlozeniGanttu: kod, znacka, nazev,
    /// typ_preruseni, den, mesic, rok, weekday, delka, zakladni, jednoraz, razitko). Harmonogram tak
    /// najde už uložené přerušení dřív, než založí nové se stejným dnem a délkou.
    /// </summary>
    public partial class modulHarmonogram
    {
        private const string TabulkaPreruseni = "p_preruseni";

        /// <summary>
        /// Plain equality on weekday and delka, so rows with a null weekday never match here.
        /// </summary>
        public Ciselnik_Preruseni_Det_Dto VratPrvniPreruseniPodleDnuVTydnu(int weekday, int trvani)
        {
            return PrvniPreruseni("weekday = @weekday and delka = @delka", new SqlParameter[] {
                new SqlParameter("@weekday", weekday),
                new SqlParameter("@delka", trvani) });
        }

        public Ciselnik_Preruseni_Det_Dto VratPrvniPreruseniPodleDatumuNazvu(int? den, int? mesic, int? rok, int trvani, string nazev)
        {
            return PrvniPreruseni(PodminkaDatumu + " and " + RovnoNeboObeNull("nazev"),
                ParametryDatumu(den, mesic, rok, trvani, new SqlParameter("@nazev", (object)nazev ?? DBNull.Value)));
        }

        public Ciselnik_Preruseni_Det_Dto VratPrvniPreruseniPodleDatumu(int? den, int? mesic, int? rok, int trvani)
        {
            return PrvniPreruseni(PodminkaDatumu, ParametryDatumu(den, mesic, rok, trvani));
        }

        /// <summary>
        /// Built once when the type is initialised. Each date part matches when equal or when both
        /// column and parameter are null, because a plain '=' is never true for NULL in SQL.
        /// Example: den null, mesic 12 and rok null match only rows with null den and null rok and
        /// mesic 12.
        /// </summary>
        private static readonly string PodminkaDatumu =
            RovnoNeboObeNull("den") + " and " + RovnoNeboObeNull("mesic") + " and " + RovnoNeboObeNull("rok") + " and delka = @delka";

        private static string RovnoNeboObeNull(string sloupec)
        {
            // The column name goes into the SQL text itself and the parameter is named after it,
            // so only fixed column names are passed, as in every call here.
            return "(" + sloupec + " = @" + sloupec + " or (" + sloupec + " is null and @" + sloupec + " is null))";
        }

        /// <summary>
        /// Den, měsíc a rok 0 ukládá Varianta.UlozeniGanttu do p_preruseni jako NULL; hledá se proto stejně.
        /// </summary>
        private static SqlParameter[] ParametryDatumu(int? den, int? mesic, int? rok, int trvani, params SqlParameter[] dalsi)
        {
            // The four date parameters come first and any extra ones follow in order; SQL binds
            // them by name, not by position.
            SqlParameter[] par = new SqlParameter[4 + dalsi.Length];
            par[0] = new SqlParameter("@den", (object)NulaJakoNull(den) ?? DBNull.Value);
            par[1] = new SqlParameter("@mesic", (object)NulaJakoNull(mesic) ?? DBNull.Value);
            par[2] = new SqlParameter("@rok", (object)NulaJakoNull(rok) ?? DBNull.Value);
            par[3] = new SqlParameter("@delka", trvani);
            dalsi.CopyTo(par, 4);
            return par;
        }

        /// <summary>
        /// Example: null and 0 both give null, and 5 gives 5. Saving the catalogue uses the same
        /// conversion, so stored rows and lookups agree.
        /// </summary>
        internal static int? NulaJakoNull(int? hodnota)
        {
            return hodnota.HasValue && hodnota.Value != 0 ? hodnota : null;
        }

        private static Ciselnik_Preruseni_Det_Dto PrvniPreruseni(string podminka, SqlParameter[] par)
        {
            // order by kod makes the choice deterministic: when several rows match, the one with
            // the lowest kod is returned.
            DataSet ds = Tabulky.ProvedPrikazVracejiciData("select top 1 * from " + TabulkaPreruseni + " where " + podminka + " order by kod", par);
            // Null is returned both when no table comes back and when no row matches.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return null;
            return PreruseniZRadku(ds.Tables[0].Rows[0]);
        }

        /// <summary>
        /// Řádek p_preruseni jako položka číselníku harmonogramu: typ_preruseni 1 je přerušení
        /// (Typ true), 0 změna trvání; delka je Trvani.
        /// </summary>
        internal static Ciselnik_Preruseni_Det_Dto PreruseniZRadku(DataRow dr)
        {
            // Typ is true only for typ_preruseni 1; null or any other value gives false. Razitko
            // and RazitkoUloz receive the same array reference.
            object typ = HodnotaSloupce(dr, "typ_preruseni");
            object jednoraz = HodnotaSloupce(dr, "jednoraz");
            byte[] razitko = HodnotaSloupce(dr, "razitko") as byte[];
            return new Ciselnik_Preruseni_Det_Dto
            {
                Kod = Convert.ToInt32(dr["kod"]),
                Znacka = (HodnotaSloupce(dr, "znacka") as string)?.TrimEnd(),
                Nazev = (HodnotaSloupce(dr, "nazev") as string)?.TrimEnd(),
                Den = CeleCislo(HodnotaSloupce(dr, "den")),
                Mesic = CeleCislo(HodnotaSloupce(dr, "mesic")),
                Rok = CeleCislo(HodnotaSloupce(dr, "rok")),
                WeekDay = CeleCislo(HodnotaSloupce(dr, "weekday")),
                Trvani = CeleCislo(HodnotaSloupce(dr, "delka")) ?? 0,
                Typ = typ != DBNull.Value && Convert.ToInt32(typ) == 1,
                Jednoraz = jednoraz != DBNull.Value && Convert.ToBoolean(jednoraz),
                Razitko = razitko,
                RazitkoUloz = razitko
            };
        }
    }
}
