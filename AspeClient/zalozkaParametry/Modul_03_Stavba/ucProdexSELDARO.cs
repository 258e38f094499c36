/*
 * Builds the parameter panel for the PRODEX SELDARO report and returns its state as one row. The
 * constructor stacks controls below the report-type group, and DejParametry reads them back in the
 * same column order. Printing is never blocked, so TextChyby stays empty.
 */
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    /// <summary>
    /// Parametry specifikace PRODEX SELDARO (ProdexSpecificationReport): Typ_sestavy (1 technická specifikace,
    /// 2 položkový rozpočet), Excel (výstup do Excelu), TridZnacka (třídit podle značky) a Typ_zatrideni (kód
    /// zatřídění CPD varianty z ZatrideniCPD, DBNull = bez zatřídění). V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucProdexSELDARO : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        private readonly RadioButton[] rbTyp;
        private readonly CheckBox chBExcel;
        private readonly CheckBox chBTridZnacka;
        private readonly ComboBox cbZatrideni;

        public ucProdexSELDARO(DataSet dsZatrideni, IPrvek prvek)
        {
            this.prvek = prvek;
            rbTyp = P.TypySestavy(this, "Sestava", new string[] { "1 - Technická specifikace", "2 - Položkový rozpočet" }, 8, 8);
            // This value clears the group box: an 8-pixel top offset, a 24-pixel header, two
            // 24-pixel rows and a 6-pixel gap, so 8 + 24 + 48 + 6 = 86.
            int y = 8 + 24 + 2 * P.Radek + 6;
            chBExcel = P.Volba(this, "Výstup do Excelu", 8, y, false);
            chBTridZnacka = P.Volba(this, "Třídit podle značky", 8, y + P.Radek, false);
            P.Popisek(this, "Zatřídění", 8, y + 2 * P.Radek, 80);
            // A null or empty data set passes null, which leaves the combo empty, so Typ_zatrideni
            // becomes DBNull.
            DataTable zatrideni = (dsZatrideni != null && dsZatrideni.Tables.Count > 0) ? dsZatrideni.Tables[0] : null;
            cbZatrideni = P.Seznam(this, zatrideni, 90, y + 2 * P.Radek, 300);
        }

        public DataTable DejParametry()
        {
            // Zvoleny counts from 0, so the first button gives Typ_sestavy 1. The values must
            // follow the column order.
            return P.Tabulka(
                new object[] { "Typ_sestavy", typeof(int), "Excel", typeof(bool), "TridZnacka", typeof(bool), "Typ_zatrideni", typeof(int) },
                new object[] { P.Zvoleny(rbTyp) + 1, chBExcel.Checked, chBTridZnacka.Checked, P.ZvolenyKod(cbZatrideni) });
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

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
