using System;
using System.Globalization;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Textové pole s částkou (celková a nerozepsaná částka dodatku výrobního plánu, frmDodatky): TextAsFloat
    /// se ukazuje zaokrouhlené na Decimals desetinných míst; text, který nejde převést, dává nulu.
    /// Napsáno podle volajících.
    /// </summary>
    public class DecimalTextBox : TextBox
    {
        private int decimals = 2;

        public int Decimals
        {
            get { return decimals; }
            set { decimal d = TextAsFloat; decimals = Math.Max(0, value); TextAsFloat = d; }
        }

        public decimal TextAsFloat
        {
            get
            {
                decimal d;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? d : 0m;
            }
            set { Text = Math.Round(value, decimals).ToString("N" + decimals, CultureInfo.CurrentCulture); }
        }
    }
}
