/*
 * Code-behind for the ucPRNDS data-entry control. The constructor builds the designer layout and
 * then hooks the integer-only key filter onto DescUpd's inner text box. The other handlers are
 * wired in the designer: they filter keystrokes in the numeric boxes, keep the characteristics
 * table enabled in step with panel9, and move focus when a page is clicked.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulCiselniky;



namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRNDS : ucUdajeBase
    {
        public ucPRNDS()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because DescUpd is created there.
            DescUpd.txtBox.KeyPress += new KeyPressEventHandler(KeyPressOnlyNumm);
        }

        private void panel1_EnabledChanged(object sender, EventArgs e)
        {
            if (panel9.Enabled)
            {
                tableLayoutPanel1.Enabled = true;
            }
            else
            {
                tableLayoutPanel1.Enabled = false;
            }
        }

        /// <summary>
        /// Povelí vloženie iba výrazu s celočíselnou reprezentáciou
        /// </summary>
        private void KeyPressOnlyNumm(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the key, so only digits and Backspace reach the box.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)Keys.Back))
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Povelí vloženie iba výrazu s celočíselnou reprezentáciou + ,
        /// </summary>
        private void KeyPressMoneyOnlyNumm(object sender, KeyPressEventArgs e)
        {
            // This also passes the first character of the current culture's decimal separator, for
            // example ',' under a Czech culture.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)Keys.Back) && !(e.KeyChar == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray(0, 1)[0]))
            {
                e.Handled = true;
            }

        }

        //Nastavuje maximalnu hodnotu čísla na 19
        //pre cisla .numberDecimalSeparator.ToCharArray(0,1)[0] - nastavuje maximalnu 6 hodnotu
        private void KeyPressNumeric19_6(object sender, KeyPressEventArgs e)
        {
            // The handler does nothing unless the sender is a TextBox.
            if ((sender as System.Windows.Forms.TextBox) != null)
            {
                String hranice = (sender as System.Windows.Forms.TextBox).Text.Trim();
                bool desSeparator = false;
                // The index is -1 while no separator has been typed yet.
                int indexDecSeparator = hranice.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                // When the text is 19 characters long and has no separator, only Backspace is
                // accepted.
                if (e.KeyChar != (char)Keys.Back && hranice.Length == 19 && indexDecSeparator == -1)
                {
                    e.Handled = true;
                }

                // musí byť tam desatinný oddeľovač
                if (hranice.Length > 0 && indexDecSeparator == -1 && hranice.Length - (sender as System.Windows.Forms.TextBox).SelectionStart <= 6)
                {
                    desSeparator = true;
                }


                // This blocks a seventh decimal typed after an existing separator. For example, in
                // "12,123456" with the caret past the comma, the key is dropped.
                if (e.KeyChar != (char)Keys.Back && hranice.Length > 7 && !desSeparator && hranice.Substring(indexDecSeparator + 1).Length == 6 && (sender as System.Windows.Forms.TextBox).SelectionStart > indexDecSeparator)
                {

                    e.Handled = true;
                }

                // vstup iba jedného desatinného oddeľovača
                if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)Keys.Back)
                {
                    // The only non-digit key allowed through is the separator, and only where
                    // desSeparator permits it.
                    if (e.KeyChar != CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray(0, 1)[0] || !desSeparator)
                    {
                        e.Handled = true;
                    }
                }
            }

        }

        private void tabPageChar_Click(object sender, EventArgs e)
        {
            // Focus moves to panel5, which holds no controls.
            panel5.Focus();
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {
            tabPage1.Focus();
        }
    }
}
