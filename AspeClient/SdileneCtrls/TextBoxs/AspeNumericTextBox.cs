/*
 * A text box restricted to numeric input. OnKeyPress filters each typed character against the
 * current culture's digits, separators and negative sign, according to the Allow flags and
 * NumberOfDigits. Value, IntValue and DecimalValue convert between Text and int or decimal. Value
 * picks the int or decimal path from AllowDecimals, so the same flag governs both what may be
 * typed and what type is read back.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using AspeShared.Dodatky;

namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Odvozený textbox určený pro číselné hodnoty
    /// </summary>
    public class AspeNumericTextBox : AspeTextBox
    {
        /// <summary>
        /// Vytvoří novou instanci
        /// </summary>
        public AspeNumericTextBox()
        {
            // These defaults match the DefaultValue attributes below: whole, non-negative numbers
            // with no spaces, and two decimal places when decimals are turned on.
            AllowSpace = false;
            AllowNegative = false;
            AllowDecimals = false;
            NumberOfDigits = 2;
        }

        [Obsolete]
        [Browsable(false)]
        public int IntValue
        {
            get
            {
                try
                {
                    // Parses the text as a double in the current culture, then rounds. Math.Round
                    // rounds halves to even, so text meaning 2.5 gives 2 and 3.5 gives 4. Empty or
                    // non-numeric text, or a value outside int range, throws and yields 0.
                    return Convert.ToInt32(Math.Round(Convert.ToDouble(Text)));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                Text = value.ToString();
            }
        }

        [Obsolete]
        [Browsable(false)]
        public decimal DecimalValue
        {
            get
            {
                try
                {
                    // Rounding to NumberOfDigits places is left to Znacky.Round5. Text that cannot
                    // be converted yields 0.
                    return Znacky.Round5(Convert.ToDecimal(Text), NumberOfDigits);
                }
                catch (Exception)
                {
                    return 0m;
                }
            }
            set
            {
                // The N format adds the current culture's group separators; for example, 1234.5
                // with two digits becomes 1,234.50 under en-US. A value of -1 or less keeps the
                // plain ToString form.
                if (NumberOfDigits > -1)
                {
                    Text = value.ToString("N" + NumberOfDigits);
                }
                else
                {
                    Text = value.ToString();
                }
            }
        }

        [Browsable(false)]
        public object Value
        {
            get
            {
                // Non-empty text returns a number, as int or decimal depending on AllowDecimals.
                // Empty text is returned as the empty string.
                if (!string.IsNullOrEmpty(Text))
                {
                    if (AllowDecimals)
                    {
                        return DecimalValue;
                    }
                    else
                    {
                        return IntValue;
                    }
                }
                else
                {
                    return Text;
                }
            }
            set
            {
                // Null, and any type other than DBNull, decimal or int, leaves Text unchanged; a
                // double or a long, for instance, is ignored.
                if (value != null)
                {
                    if (value is DBNull)
                    {
                        this.Text = string.Empty;
                    }
                    else if (value is decimal)
                    {
                        this.DecimalValue = (decimal)value;
                    }
                    else if (value is int)
                    {
                        this.IntValue = (int)value;
                    }
                }
            }
        }
        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        public bool AllowSpace
        {
            get;
            set;
        }
        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        public bool AllowNegative
        {
            get;
            set;
        }
        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        public bool AllowDecimals
        {
            get;
            set;
        }


        public bool JeZmenen { get; set; }
        [DefaultValue(typeof(int), "2")]
        [Browsable(true)]
        public int NumberOfDigits
        {
            get;
            set; 
        }

        [Browsable(true)]
        [DefaultValue(typeof(bool), "True")]
        public bool TabStop
        {
            get
            {
                // Reads and writes the TabStop of the txtBox member rather than of this control
                // itself.
                return this.txtBox.TabStop;
            }
            set
            {
                this.txtBox.TabStop = value;
            }
        }
	    protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Base handlers run first. The checks below can then still reject the key, because
            // they only ever set Handled to true.
            base.OnKeyPress(e);
            NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
            string groupSeperator = numberFormatInfo.NumberGroupSeparator;
            string negativeSign = numberFormatInfo.NegativeSign;

            string keyInput = e.KeyChar.ToString();

            if (char.IsDigit(e.KeyChar))
            {
                // Digits are OK, unless the decimal places are already full
                if (AllowDecimals && NumberOfDigits != -1)
                {
                    // A digit is blocked only when the caret is after the separator and the
                    // fraction is already full. For 12.34 with two digits, the separator is at
                    // index 2 and 5 - 2 = 3 > 2, so a digit typed after it is refused, while one
                    // typed before it is allowed.
                    var indexDecSep = Text.IndexOf(decimalSeparator);
                    if (indexDecSep > -1 // a je to desetinný .
                        && Text.Length - indexDecSep > NumberOfDigits // a za tečkou          
                        && SelectionStart > indexDecSep)
                    {
                        e.Handled = true;
                    }
                }
            }
            else if (AllowDecimals && (keyInput.Equals(decimalSeparator) || keyInput.Equals(groupSeperator)))
            {
                // Handle when the decimal sepearor or the group seperator is pressed
                // decimal separators are only allowed if AllowDecimal is on
                if (Text.Contains(decimalSeparator))
                {
                    // if the textbox already includes a "." it wont add another one
                    e.Handled = true;
                }
            }

            else if (e.KeyChar == '\b' || (ModifierKeys & (Keys.Control | Keys.Alt)) != 0)
            {
                // Do nothing
            }

            else if (AllowSpace && e.KeyChar == ' ')
            {
                // Do nothing
            }
            else if (AllowNegative && keyInput.Equals(negativeSign))
            {
                // Do nothing
            }
            else 
            {
                // Every other character, including letters, and spaces or signs whose flag is off,
                // is discarded.
                e.Handled = true;
            }
        }
    }
}
