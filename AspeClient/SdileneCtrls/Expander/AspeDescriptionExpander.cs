/*
 * A collapsible panel whose body is a borderless multiline text box filling the area below the
 * header. Text, color, font and read-only state pass straight through to that box, and its edits
 * are raised again as this panel's TextChanged. PovinnePole tints the box when it is left empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Expander
{
    /// <summary>
    /// Sbalitelný panel s víceřádkovým textem (popis, poznámka): Text je text pole,
    /// změna textu se hlásí událostí TextChanged.
    /// </summary>
    public class AspeDescriptionExpander : AspeExpander
    {
        public delegate void OnTextChanged(object sender, EventArgs e);

        /// <summary>
        /// Hides Control.TextChanged: typing changes only the inner box, not base.Text, so handlers
        /// must subscribe here.
        /// </summary>
        public new event OnTextChanged TextChanged;

        private TextBox _txtBox;
        private bool _povinnePole;

        public AspeDescriptionExpander()
        {
            _txtBox = new TextBox()
            {
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None
            };
            _txtBox.TextChanged += (s, e) =>
            {
                // Raised again with this panel as the sender.
                if (TextChanged != null)
                    TextChanged(this, e);
            };
            // The required-field tint is refreshed on Leave, not on each keystroke.
            _txtBox.Leave += (s, e) => OznacPovinne();
            Controls.Add(_txtBox);
        }

        [Browsable(false)]
        public TextBox txtBox
        {
            get { return _txtBox; }
        }

        /// <summary>
        /// Reads and writes the inner box instead of AspePanel's Text, so setting it raises
        /// TextChanged through the box.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return _txtBox.Text; }
            set { _txtBox.Text = value; }
        }

        public Color TextColor
        {
            get { return _txtBox.ForeColor; }
            set { _txtBox.ForeColor = value; }
        }

        public Font TextFont
        {
            get { return _txtBox.Font; }
            set { _txtBox.Font = value; }
        }

        public bool ReadOnly
        {
            get { return _txtBox.ReadOnly; }
            set { _txtBox.ReadOnly = value; }
        }

        /// <summary>Panel slouží jen jako kontejner (bez vlastního textového pole).</summary>
        public bool Container
        {
            // Hiding the box leaves the panel as a plain container for other controls.
            get { return !_txtBox.Visible; }
            set { _txtBox.Visible = !value; }
        }

        /// <summary>Prázdné povinné pole se po opuštění zbarví červeně.</summary>
        public bool PovinnePole
        {
            get { return _povinnePole; }
            set { _povinnePole = value; OznacPovinne(); }
        }

        private void OznacPovinne()
        {
            // Text made only of whitespace counts as empty.
            _txtBox.BackColor = _povinnePole && _txtBox.Text.Trim().Length == 0 ? Color.MistyRose : SystemColors.Window;
        }

        protected override string ZobrazenyText
        {
            // The header shows only HeaderText; the base fallback to Text would otherwise put the
            // description into the header.
            get { return HeaderText; }
        }
    }
}
