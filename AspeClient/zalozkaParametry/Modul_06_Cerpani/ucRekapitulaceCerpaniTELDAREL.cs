/*
 * Gathers the options for the TELDAREL drawdown recap: report type, a month range, an orderer from
 * the zp list, print flags and, for EU-funded orders only, a protocol phase. Controls are placed
 * in stacked rows with ParametryOvladace, and DejParametry reads them back into one Parametry row
 * in matching column order. PovolTisk checks only that the start month does not come after the end
 * month.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry.Modul_06_Cerpani
{
    /// <summary>
    /// Parametry rekapitulace čerpání TELDAREL (RecapTeldarelCerpaniReport): Typ_sestavy (1 rekapitulace čerpání,
    /// 2 specifikace veřejné práce za období, 3 rekapitulace za období), TiskNaPapir (jinak jen data, prázdné rozvržení),
    /// Zahlavi, Tisknout_podpisy, tisk_s_DPH, období Rok/Mesic – Rok_do/Mesic_do, Objednatel (kód objednatele ze
    /// seznamu zp), VsechnyPol a teldarel_FazaProtokolu (fáze protokolu, jen u zakázky s EU fondy).
    /// V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucRekapitulaceCerpaniTELDAREL : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        private readonly bool planDodatky;
        /// <summary>
        /// This flag decides both whether the phase spinner is editable and whether
        /// teldarel_FazaProtokolu gets a number or DBNull.
        /// </summary>
        private readonly bool euFondy;
        private readonly RadioButton[] rbTyp;
        private readonly DateTimePicker dtpOd;
        private readonly DateTimePicker dtpDo;
        private readonly ComboBox cbObjednatel;
        private readonly NumericUpDown nudFaze;
        private readonly CheckBox chBPapir, chBZahlavi, chBPodpisy, chBDPH, chBVsechnyPol;

        public ucRekapitulaceCerpaniTELDAREL(IPrvek prvek, bool planDodatky, bool euFondy, DataSet zp, DataSet dataZP, DataSet dataFA)
        {
            this.prvek = prvek;
            this.planDodatky = planDodatky;
            this.euFondy = euFondy;
            rbTyp = P.TypySestavy(this, "Sestava", new string[] { "1 - Rekapitulace čerpání", "2 - Specifikace veřejné práce za období",
                "3 - Rekapitulace čerpání za období" }, 8, 8);
            // This value clears the three-button group: 8 + 24 + 3 * 24 + 6 = 110.
            int y = 8 + 24 + 3 * P.Radek + 6;
            P.Popisek(this, "Období od", 8, y, 70);
            dtpOd = Mesic(80, y);
            P.Popisek(this, "do", 190, y, 24);
            dtpDo = Mesic(216, y);
            y += P.Radek + 4;
            P.Popisek(this, "Objednatel", 8, y, 70);
            // A null zp, or one without tables, gives an empty combo, and Objednatel is then sent
            // as DBNull.
            cbObjednatel = P.Seznam(this, (zp != null && zp.Tables.Count > 0) ? zp.Tables[0] : null, 80, y, 360);
            y += P.Radek + 4;
            // The paper, header, signature and VAT boxes start checked; "Všechny položky" starts
            // unchecked.
            chBPapir = P.Volba(this, "Tisk na papír", 8, y, true);
            chBZahlavi = P.Volba(this, "Tisknout záhlaví", 8, y + P.Radek, true);
            chBPodpisy = P.Volba(this, "Tisknout podpisy", 8, y + 2 * P.Radek, true);
            chBDPH = P.Volba(this, "Tisk s DPH", 280, y, true);
            chBVsechnyPol = P.Volba(this, "Všechny položky", 280, y + P.Radek, false);
            P.Popisek(this, "Fáze protokolu", 280, y + 2 * P.Radek, 90);
            // The phase is limited to 0 through 9 and starts at 0.
            nudFaze = P.Cislo(this, 370, y + 2 * P.Radek, 0, 9, 0);
            nudFaze.Enabled = euFondy;
        }

        private DateTimePicker Mesic(int x, int y)
        {
            DateTimePicker dtp = new DateTimePicker();
            dtp.Format = DateTimePickerFormat.Custom;
            // The month/year format with up/down arrows lets the user step through months. Only
            // Year and Month of Value are read later, so the day is ignored.
            dtp.CustomFormat = "MM/yyyy";
            dtp.ShowUpDown = true;
            dtp.SetBounds(x, y, 100, 20);
            Controls.Add(dtp);
            return dtp;
        }

        public DataTable DejParametry()
        {
            // The values mirror the column pairs. The phase is cast from the spinner's decimal
            // Value to int, or is DBNull without EU funds.
            return P.Tabulka(
                new object[] { "Typ_sestavy", typeof(int), "TiskNaPapir", typeof(bool), "Zahlavi", typeof(bool), "Tisknout_podpisy", typeof(bool),
                    "tisk_s_DPH", typeof(bool), "Rok", typeof(int), "Mesic", typeof(int), "Rok_do", typeof(int), "Mesic_do", typeof(int),
                    "Objednatel", typeof(int), "VsechnyPol", typeof(bool), "teldarel_FazaProtokolu", typeof(int) },
                new object[] { P.Zvoleny(rbTyp) + 1, chBPapir.Checked, chBZahlavi.Checked, chBPodpisy.Checked, chBDPH.Checked,
                    dtpOd.Value.Year, dtpOd.Value.Month, dtpDo.Value.Year, dtpDo.Value.Month,
                    P.ZvolenyKod(cbObjednatel), chBVsechnyPol.Checked, euFondy ? (object)(int)nudFaze.Value : DBNull.Value });
        }

        public bool PovolTisk()
        {
            // Months compare as year * 12 + month. For example, a start of 3/Y and an end of
            // 11/(Y-1) give 12Y + 3 against 12Y - 1, so that range is refused. The same month at
            // both ends passes.
            return dtpOd.Value.Year * 12 + dtpOd.Value.Month <= dtpDo.Value.Year * 12 + dtpDo.Value.Month;
        }

        public string TextChyby { get { return "strNejsouParametry"; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
