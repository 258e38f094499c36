using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Číselné pole s tlačítkem kalkulačky vpravo (množství, norma/výkon, faktor položky rozpočtu): hodnota je
    /// v AspeNumericTextBox, tlačítko (obrázek ButtonIcon) otevírá výkaz výměr a hlásí to událostí ButtonClick.
    /// IsFull říká, že výkaz výměr je vyplněn: tlačítko se pak zvýrazní. Rámeček má barvu BorderColor.
    /// Napsáno podle volajících (029 ucPRTabCenX, ucUdajePKV).
    /// </summary>
    public class AspeCalcButtonTextBox : UserControl
    {
        private readonly AspeNumericTextBox numericTextBox;
        private readonly Button tlacitko;
        private Color borderColor = SystemColors.ControlDark;
        private bool isFull;

        /// <summary>Stisk tlačítka kalkulačky.</summary>
        public event EventHandler ButtonClick;

        public AspeCalcButtonTextBox()
        {
            numericTextBox = new AspeNumericTextBox();
            tlacitko = new Button();
            SuspendLayout();
            tlacitko.Dock = DockStyle.Right;
            tlacitko.Width = 22;
            tlacitko.FlatStyle = FlatStyle.Flat;
            tlacitko.FlatAppearance.BorderSize = 0;
            tlacitko.TabStop = false;
            tlacitko.Click += delegate(object sender, EventArgs e) { if (ButtonClick != null) ButtonClick(this, e); };
            numericTextBox.Dock = DockStyle.Fill;
            numericTextBox.TextChanged += delegate(object sender, EventArgs e) { OnTextChanged(e); };
            Padding = new Padding(1);
            Controls.Add(numericTextBox);
            Controls.Add(tlacitko);
            Height = numericTextBox.Height + Padding.Vertical;
            ResumeLayout(false);
        }

        /// <summary>Vlastní číselné pole (Value, ReadOnly, Text, …).</summary>
        [Browsable(false)]
        public AspeNumericTextBox AspeNumericTextBox
        {
            get { return numericTextBox; }
        }

        /// <summary>Připouští desetinná místa.</summary>
        public bool AllowDecimals
        {
            get { return numericTextBox.AllowDecimals; }
            set { numericTextBox.AllowDecimals = value; }
        }

        /// <summary>Připouští záporná čísla.</summary>
        public bool AllowNegative
        {
            get { return numericTextBox.AllowNegative; }
            set { numericTextBox.AllowNegative = value; }
        }

        /// <summary>Počet desetinných míst hodnoty.</summary>
        public int NumberOfDigits
        {
            get { return numericTextBox.NumberOfDigits; }
            set { numericTextBox.NumberOfDigits = value; }
        }

        /// <summary>Obrázek na tlačítku.</summary>
        public Image ButtonIcon
        {
            get { return tlacitko.Image; }
            set { tlacitko.Image = value; }
        }

        /// <summary>Výkaz výměr za hodnotou je vyplněn: tlačítko je zvýrazněné.</summary>
        public bool IsFull
        {
            get { return isFull; }
            set
            {
                isFull = value;
                tlacitko.BackColor = value ? SystemColors.Highlight : SystemColors.Control;
            }
        }

        /// <summary>Barva rámečku.</summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        /// <summary>Text číselného pole.</summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return numericTextBox.Text; }
            set { numericTextBox.Text = value; }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            numericTextBox.BackColor = BackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pero = new Pen(borderColor))
                e.Graphics.DrawRectangle(pero, 0, 0, Width - 1, Height - 1);
        }
    }
}
