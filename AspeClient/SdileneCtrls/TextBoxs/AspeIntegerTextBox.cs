/*
 * Text box that filters typed characters so that mostly numbers can be entered, and reads the text
 * back as int or decimal. Digits always pass. The current culture's decimal or group separator
 * passes only with AllowDecimals, a space only with AllowSpace, and the negative sign only with
 * AllowNegative. Backspace and Ctrl or Alt combinations are never blocked. Pasted text is not
 * filtered by this code, so the parsing getters can still throw.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
namespace AspeClient.SdileneCtrls.TextBoxs
{
	/// <summary>
	/// Umožňuje zadávat jen číslice a základní klávesy - backspace, escape, ctrl+c, alt apod.
	/// </summary>
    public class AspeIntegerTextBox : AspeTextBox
	{
		private bool allowNegative;
		private bool allowSpace;
        private bool allowDecimals;

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// The base handler runs first; the filter then only sets e.Handled to block a
			// character.
			base.OnKeyPress (e);
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string decSep = nfi.NumberDecimalSeparator;
            string groupSep = nfi.NumberGroupSeparator;
            string negSep = nfi.NegativeSign;
            // A single typed character, so a culture separator longer than one character can never
            // match.
            string inputSep = e.KeyChar.ToString();
            
            if (!Char.IsDigit(e.KeyChar))
            {
                // Separators are accepted before the Backspace and modifier test, so they pass
                // regardless of held keys.
                if ((allowDecimals && (inputSep.Equals(decSep) || inputSep.Equals(groupSep))))
                    return;
                if ((e.KeyChar != (char)Keys.Back) && 
                    ((ModifierKeys & (Keys.Control | Keys.Alt)) == 0))
                {
                    if (allowSpace && e.KeyChar == ' ')
                        return;
                    if (allowNegative && inputSep.Equals(negSep))
                        return;
                    // Blocks every other character, e.g. letters, or '-' when negatives are not
                    // allowed.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Vlastnost pro třídu AspeIntegerTextBox.
        /// </summary>
        public int IntValue
        {
            get 
            {
              // Empty or null text returns 0 and normalizes Text to "".
              if (string.IsNullOrEmpty(this.Text))
              {
                this.Text = "";
                return 0;
              }
              else
                return int.Parse(this.Text);
            }
            set 
            {
                this.Text = value.ToString();
            }
        }
        public decimal DecimalValue
        {
            get
            {
                if (string.IsNullOrEmpty(this.Text))
                {
                    this.Text ="";
                    return 0;
                }
                else
                    return decimal.Parse(this.Text);
            }
            set
            {
                this.Text = value.ToString();
            }
        }

        /// <summary>
        /// Vlastnost pro třídu AspeIntegerTextBox.
        /// </summary>
        [Obsolete]
        public int Value
        {
            get
            {
                // Forwards to IntValue, with the same empty and parse behavior.
                return this.IntValue;
            }
            set
            {
                this.IntValue = value;
            }
        }


		/// <summary>
		/// Mezera je povolena.
		/// </summary>
		[DefaultValue(typeof(bool),"false")]
		[Browsable(true)]
		public bool AllowSpace
		{
			get {return this.allowSpace;}
			set {this.allowSpace = value;}
		}

		/// <summary>
		/// S vlajíčkem vám bude jasná jedna věc: zda je povoleno záporné číslo.
		/// </summary>
		[DefaultValue(typeof(bool),"false")]
		[Browsable(true)]
		public bool AllowNegative
		{
			get {return this.allowNegative;}
			set {this.allowNegative = value;}
		}

        /// <summary>
        /// dovolit Desetinná čísla
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        public bool AllowDecimals
        {
            get { return this.allowDecimals; }
            set { this.allowDecimals = value; }
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // The components container exists only if InitializeComponent has run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public System.Windows.Forms.AutoScaleMode AutoScaleMode { get; set; }
    }
}
