using System.Data;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Kontrola jedinečnosti značky a názvu nové varianty v zakázce této varianty (029 ExportNabidekMaterialu
    /// zakládá variantu pro nabídky materiálu a před tím ohlásí použitou značku nebo název). Varianta kod se
    /// nepočítá (0 = žádná); značka i název se porovnávají oříznuté. Napsáno podle volajícího.
    /// </summary>
    public partial class Varianta
    {
        public bool contain_znackaInput(string znacka, int kod)
        {
            return !ExistujeVariantaSe("znacka", znacka, kod);
        }

        public bool contain_nazevInput(string nazev, int kod)
        {
            return !ExistujeVariantaSe("nazev", nazev, kod);
        }

        private bool ExistujeVariantaSe(string sloupec, string hodnota, int kod)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select count(*) from r_zakazky_var where k_zakazka = (select k_zakazka from r_zakazky_var where kod = @k_var) " +
                "and ltrim(rtrim(" + sloupec + ")) = @hodnota and kod <> @kod",
                new SqlParameter[] { new SqlParameter("@k_var", KodVety), new SqlParameter("@hodnota", (hodnota ?? "").Trim()), new SqlParameter("@kod", kod) });
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && System.Convert.ToInt32(ds.Tables[0].Rows[0][0]) > 0;
        }
    }
}
