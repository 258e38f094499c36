/*
 * Builds the parameter panel for the retention summary report: a level spinner and five check
 * boxes are laid out in code, and their state is returned as a one-row DataTable. As
 * SdileneCtrls.IParametrySestavy it always allows printing, reports no error text, offers no extra
 * tab and hands back the element it was created with.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;

namespace AspeClient
{
    /// <summary>
    /// Parametry rekapitulace pozastávek (RetentionSummaryReport): úroveň rozpadu (uroven) a volby tisku
    /// datum, stranky, precerpane, pouze_pozastavka, zobraz_precerp. V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucRekapitulace_Pozastavek : UserControl, SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// Stored unchanged and only returned by VratPrvek.
        /// </summary>
        private readonly IPrvek prvek;
        private NumericUpDown nudUroven;
        private CheckBox chBDatum;
        private CheckBox chBStranky;
        private CheckBox chBPrecerpane;
        private CheckBox chBPouzePozastavka;
        private CheckBox chBZobrazPrecerp;

        public ucRekapitulace_Pozastavek(IPrvek prvek)
        {
            this.prvek = prvek;
            Label lUroven = new Label();
            lUroven.Text = "Úroveň";
            lUroven.SetBounds(8, 10, 80, 20);
            nudUroven = new NumericUpDown();
            // NumericUpDown clamps entered values to 0–20, so DejParametry's int cast always gets
            // a whole number in that range (default 1).
            nudUroven.Minimum = 0;
            nudUroven.Maximum = 20;
            nudUroven.Value = 1;
            nudUroven.SetBounds(90, 8, 60, 20);
            Controls.Add(lUroven);
            Controls.Add(nudUroven);
            // The second argument is the row slot; the five options take slots 1 to 5 below the
            // spinner.
            chBDatum = PridejVolbu("Tisknout datum", 1);
            chBStranky = PridejVolbu("Číslovat stránky", 2);
            chBPrecerpane = PridejVolbu("Jen přečerpané", 3);
            chBPouzePozastavka = PridejVolbu("Pouze pozastávka", 4);
            chBZobrazPrecerp = PridejVolbu("Zobrazit přečerpání", 5);
        }

        private CheckBox PridejVolbu(string text, int radek)
        {
            CheckBox chB = new CheckBox();
            chB.Text = text;
            // Rows are 24 px apart, starting under the spinner: slot 1 gives y = 34, slot 5 gives
            // y = 130.
            chB.SetBounds(8, 10 + radek * 24, 240, 20);
            Controls.Add(chB);
            return chB;
        }

        public DataTable DejParametry()
        {
            // Values are matched to columns by position, so the column order here and the order of
            // the array in Rows.Add must change together.
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("uroven", typeof(int));
            dt.Columns.Add("datum", typeof(bool));
            dt.Columns.Add("stranky", typeof(bool));
            dt.Columns.Add("precerpane", typeof(bool));
            dt.Columns.Add("pouze_pozastavka", typeof(bool));
            dt.Columns.Add("zobraz_precerp", typeof(bool));
            // Exactly one row is added, holding the current control values.
            dt.Rows.Add(new object[] { (int)nudUroven.Value, chBDatum.Checked, chBStranky.Checked, chBPrecerpane.Checked,
                chBPouzePozastavka.Checked, chBZobrazPrecerp.Checked });
            return dt;
        }

        /// <summary>
        /// No validation is done, which is why TextChyby stays empty.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby { get { return string.Empty; } }

        /// <summary>
        /// Null means the panel supplies no additional tab.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
