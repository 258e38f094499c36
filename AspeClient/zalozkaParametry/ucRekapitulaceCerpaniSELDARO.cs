/*
 * Collects the parameters of the drawdown summary report: report type, a month-and-year range,
 * object level and eleven print options. Mesic builds month pickers that show only month and year.
 * DejParametry splits each picker into year, month and a display text made from the current
 * culture's month names. Investor and vyberPol are always sent as 0. PovolTisk compares the range
 * by month, ignoring the day the pickers still carry.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using AspeServer.Interface;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry rekapitulace čerpání SELDARO (DrawdownSummaryReport): Typ_sestavy (1 rekapitulace čerpání,
    /// 2 soupis ZP 652, 3 čerpání 653/763, 4 rekapitulace aktivit CEF, 5 rekapitulace rozpočtu), TiskPozastavka,
    /// období od–do (Obdobi_rokOD/mesicOD, Obdobi_rokDO/mesicDO a jejich texty), členění po dodavatelích
    /// a objednatelích a volby tisku, jak je sestava předává serveru
    /// (verzeASPE přidává MenuTisk.Tiskni). V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucRekapitulaceCerpaniSELDARO : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        private readonly RadioButton[] rbTyp;
        private readonly DateTimePicker dtpOd;
        private readonly DateTimePicker dtpDo;
        private readonly NumericUpDown nudObjektSkladba;
        private readonly CheckBox chBPozastavka, chBPoDodavatelich, chBPoObjednatelich, chBJenCerpane, chBZapati, chBTretiPodpisy,
            chBDatumCas, chBPocitatZvlast, chBExcel, chBZapocitatelny, chBDodatkyZvlast;

        public ucRekapitulaceCerpaniSELDARO(IPrvek prvek)
        {
            this.prvek = prvek;
            rbTyp = P.TypySestavy(this, "Sestava", new string[] { "1 - Rekapitulace čerpání", "2 - Soupis ZP (652)",
                "3 - Čerpání (653)", "4 - Rekapitulace aktivit CEF", "5 - Rekapitulace čerpání rozpočtu" }, 8, 8);
            // Leaves room for the caption and five option rows of the report-type group before the
            // period row.
            int y = 8 + 24 + 5 * P.Radek + 6;
            P.Popisek(this, "Období od", 8, y, 70);
            dtpOd = Mesic(80, y);
            P.Popisek(this, "do", 190, y, 24);
            dtpDo = Mesic(216, y);
            P.Popisek(this, "Úroveň objektů", 330, y, 90);
            nudObjektSkladba = P.Cislo(this, 420, y, 0, 20, 0);
            // The option grid starts one row below the period row, with a small extra gap.
            y += P.Radek + 4;
            chBPozastavka = P.Volba(this, "Tisknout pozastávku", 8, y, true);
            chBPoDodavatelich = P.Volba(this, "Po dodavatelích", 8, y + P.Radek, false);
            chBPoObjednatelich = P.Volba(this, "Po objednatelích", 8, y + 2 * P.Radek, false);
            chBJenCerpane = P.Volba(this, "Jen čerpané položky", 8, y + 3 * P.Radek, false);
            chBZapati = P.Volba(this, "Tisknout zápatí", 8, y + 4 * P.Radek, true);
            chBTretiPodpisy = P.Volba(this, "Třetí podpisy", 8, y + 5 * P.Radek, false);
            chBDatumCas = P.Volba(this, "Datum a čas tisku", 280, y, true);
            chBPocitatZvlast = P.Volba(this, "Počítat zvlášť", 280, y + P.Radek, false);
            chBExcel = P.Volba(this, "Výstup do Excelu", 280, y + 2 * P.Radek, false);
            chBZapocitatelny = P.Volba(this, "Jen započitatelné", 280, y + 3 * P.Radek, false);
            chBDodatkyZvlast = P.Volba(this, "Dodatky zvlášť", 280, y + 4 * P.Radek, false);
        }

        /// <summary>
        /// Each picker shows only month and year with up-down arrows and adds itself to Controls,
        /// so the caller only keeps the returned reference.
        /// </summary>
        private DateTimePicker Mesic(int x, int y)
        {
            DateTimePicker dtp = new DateTimePicker();
            dtp.Format = DateTimePickerFormat.Custom;
            dtp.CustomFormat = "MM/yyyy";
            dtp.ShowUpDown = true;
            dtp.SetBounds(x, y, 100, 20);
            Controls.Add(dtp);
            return dtp;
        }

        public DataTable DejParametry()
        {
            // Month texts follow the current culture, so the same selection can produce different
            // text on differently configured machines. The numeric year and month columns do not
            // depend on it.
            DateTimeFormatInfo f = CultureInfo.CurrentCulture.DateTimeFormat;
            // Typ_sestavy is the radio index plus one, so the fifth option sends 5. Each month
            // text is the month name, a space and the year number.
            return P.Tabulka(
                new object[] { "Typ_sestavy", typeof(int), "TiskPozastavka", typeof(bool),
                    "po_dodavatelich", typeof(bool), "po_objednatelich", typeof(bool),
                    "Obdobi_rokOD", typeof(int), "Obdobi_mesicOD", typeof(int), "Obdobi_rokDO", typeof(int), "Obdobi_mesicDO", typeof(int),
                    "Obdobi_mesic_textOD", typeof(string), "Obdobi_mesic_textDO", typeof(string),
                    "jen_cerpane", typeof(bool), "zapati", typeof(bool), "treti_podpisy", typeof(bool), "datum_cas", typeof(bool),
                    "pocitatzvlast", typeof(bool), "ObjektSkladba", typeof(int), "Excel", typeof(bool), "Investor", typeof(int),
                    "Zapocitatelny", typeof(bool), "vyberPol", typeof(int), "tisk_dodatky_zvlast", typeof(bool) },
                new object[] { P.Zvoleny(rbTyp) + 1, chBPozastavka.Checked,
                    chBPoDodavatelich.Checked, chBPoObjednatelich.Checked,
                    dtpOd.Value.Year, dtpOd.Value.Month, dtpDo.Value.Year, dtpDo.Value.Month,
                    f.GetMonthName(dtpOd.Value.Month) + " " + dtpOd.Value.Year, f.GetMonthName(dtpDo.Value.Month) + " " + dtpDo.Value.Year,
                    chBJenCerpane.Checked, chBZapati.Checked, chBTretiPodpisy.Checked, chBDatumCas.Checked,
                    chBPocitatZvlast.Checked, (int)nudObjektSkladba.Value, chBExcel.Checked, 0,
                    chBZapocitatelny.Checked, 0, chBDodatkyZvlast.Checked });
        }

        public bool PovolTisk()
        {
            // Each bound becomes a month count (year × 12 + month). For example, From in January
            // of year Y gives 12·Y + 1, and To in December of year Y − 1 gives 12·(Y − 1) + 12 =
            // 12·Y. The test 12·Y + 1 ≤ 12·Y fails, so printing is refused. The same month at both
            // ends passes.
            return dtpOd.Value.Year * 12 + dtpOd.Value.Month <= dtpDo.Value.Year * 12 + dtpDo.Value.Month;
        }

        /// <summary>
        /// Message key used when PovolTisk refuses a reversed range.
        /// </summary>
        public string TextChyby { get { return "strNejsouParametry"; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
