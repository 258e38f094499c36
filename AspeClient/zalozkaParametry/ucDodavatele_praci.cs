using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry sestavy zadání stavby podle dodavatelů (SupplierWorksReport): dodavatel varianty z VratDodavatele.
    /// Sestava čte řádek podle pořadí sloupců: [2] kód dodavatele (DBNull = všichni) a [4] tisk cen jde na server;
    /// [0] typ sestavy, [1] název dodavatele a [3] "všichni" jsou pro rozvržení. V žádném souboru nebyl;
    /// napsáno z volajícího.
    /// </summary>
    public class ucDodavatele_praci : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly CheckBox chBVsichni;
        private readonly ComboBox cbDodavatel;
        private readonly CheckBox chBCeny;

        public ucDodavatele_praci(DataSet dsDodavatele)
        {
            chBVsichni = P.Volba(this, "Všichni dodavatelé", 8, 8, true);
            P.Popisek(this, "Dodavatel", 8, 8 + P.Radek, 80);
            DataTable dodavatele = (dsDodavatele != null && dsDodavatele.Tables.Count > 0) ? dsDodavatele.Tables[0] : null;
            cbDodavatel = P.Seznam(this, dodavatele, 90, 8 + P.Radek, 360);
            cbDodavatel.Enabled = false;
            chBVsichni.CheckedChanged += delegate { cbDodavatel.Enabled = !chBVsichni.Checked; };
            chBCeny = P.Volba(this, "Tisknout ceny", 8, 8 + 2 * P.Radek, true);
        }

        public DataTable DejParametry()
        {
            bool vsichni = chBVsichni.Checked || P.ZvolenyKod(cbDodavatel) == System.DBNull.Value;
            return P.Tabulka(
                new object[] { "Typ_sestavy", typeof(int), "Dodavatel", typeof(string), "k_dodavatel", typeof(int),
                    "Vsichni", typeof(bool), "Tisk_ceny", typeof(bool) },
                new object[] { 1, vsichni ? string.Empty : cbDodavatel.Text, vsichni ? System.DBNull.Value : P.ZvolenyKod(cbDodavatel),
                    vsichni, chBCeny.Checked });
        }

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby { get { return string.Empty; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return null; } }
    }
}
