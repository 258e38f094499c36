using System;
using System.Globalization;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Textové pole pro číslo (rozpis dodatku výrobního plánu, frmRozpis): hodnota NumericValue se ukazuje
    /// s NumericScaleOnFocus desetinnými místy při editaci a NumericScaleOnLostFocus jinak; pole přijímá
    /// jen číslice, desetinný oddělovač a (je-li AllowNegative) znaménko mínus. Napsáno podle volajících.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private decimal hodnota = 0m;
        private int scaleOnFocus = 2;
        private int scaleOnLostFocus = 2;
        private bool zobrazuji;

        /// <summary>Hodnota NumericValue se změnila (psaním do pole nebo nastavením); 029 frmPrepocetPodleKoef.</summary>
        public event EventHandler NumericValueChanged;

        public bool AllowNegative { get; set; }
        /// <summary>Nejvýše tolik platných číslic; delší hodnota se nepřijme.</summary>
        public int NumericPrecision { get; set; } = 20;
        /// <summary>Nula je platná hodnota; jinak prázdné pole nebo nula dávají DBNull.</summary>
        public bool ZeroIsValid { get; set; } = true;

        public int NumericScaleOnFocus
        {
            get { return scaleOnFocus; }
            set { scaleOnFocus = value; Zobraz(); }
        }

        public int NumericScaleOnLostFocus
        {
            get { return scaleOnLostFocus; }
            set { scaleOnLostFocus = value; Zobraz(); }
        }

        /// <summary>Hodnota pole (decimal; nula mimo ZeroIsValid je DBNull). Přijímá cokoli převoditelného na decimal, DBNull jako nulu.</summary>
        public object NumericValue
        {
            get
            {
                Precti();
                if (hodnota == 0m && !ZeroIsValid)
                    return DBNull.Value;
                return hodnota;
            }
            set
            {
                decimal pred = hodnota;
                hodnota = (value == null || value == DBNull.Value) ? 0m : Convert.ToDecimal(value);
                Zobraz();
                if (hodnota != pred && NumericValueChanged != null)
                    NumericValueChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (zobrazuji)
                return;
            decimal pred = hodnota;
            Precti();
            if (hodnota != pred && NumericValueChanged != null)
                NumericValueChanged(this, EventArgs.Empty);
        }

        protected override void OnEnter(EventArgs e)
        {
            Precti();
            base.OnEnter(e);
            Zobraz();
        }

        protected override void OnLeave(EventArgs e)
        {
            Precti();
            base.OnLeave(e);
            Zobraz();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string oddelovac = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            e.Handled = !(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)
                || oddelovac.IndexOf(e.KeyChar) >= 0 || (AllowNegative && e.KeyChar == '-'));
            base.OnKeyPress(e);
        }

        private void Precti()
        {
            decimal d;
            string text = Text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty).Trim();
            if (text.Length == 0)
                hodnota = 0m;
            else if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)
                && (AllowNegative || d >= 0) && Math.Truncate(Math.Abs(d)).ToString(CultureInfo.InvariantCulture).Length <= NumericPrecision)
                hodnota = d;
        }

        private void Zobraz()
        {
            int mist = Focused ? scaleOnFocus : scaleOnLostFocus;
            zobrazuji = true;
            try
            {
                Text = Math.Round(hodnota, Math.Max(0, mist)).ToString("N" + Math.Max(0, mist), CultureInfo.CurrentCulture);
            }
            finally
            {
                zobrazuji = false;
            }
        }
    }
}
