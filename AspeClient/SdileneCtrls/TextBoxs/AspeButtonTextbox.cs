/*
 * Composite input made of a borderless text box filling the control and a flat 22-pixel button
 * docked to the right. Button clicks and text changes are re-raised from the composite, Text reads
 * and writes the inner box, and OnPaint draws a one-pixel frame in BorderColor inside the 2-pixel
 * padding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Textové pole s tlačítkem vpravo (např. výběr souboru): tlačítko nese obrázek ButtonIcon a jeho
    /// stisk hlásí událost ButtonClick; rámeček má barvu BorderColor.
    /// </summary>
    public class AspeButtonTextbox : UserControl
    {
        private readonly TextBox textBox;
        private readonly Button tlacitko;
        private Color borderColor = SystemColors.ControlDark;

        /// <summary>Stisk tlačítka.</summary>
        public event EventHandler ButtonClick;

        public AspeButtonTextbox()
        {
            textBox = new TextBox();
            tlacitko = new Button();
            SuspendLayout();
            tlacitko.Dock = DockStyle.Right;
            tlacitko.Width = 22;
            tlacitko.FlatStyle = FlatStyle.Flat;
            tlacitko.FlatAppearance.BorderSize = 0;
            tlacitko.TabStop = false;
            // Re-raised with this composite as sender, so handlers see the control they subscribed
            // to rather than the inner button.
            tlacitko.Click += delegate(object sender, EventArgs e) { if (ButtonClick != null) ButtonClick(this, e); };
            textBox.BorderStyle = BorderStyle.None;
            textBox.Dock = DockStyle.Fill;
            // Forwards inner edits to this control's own TextChanged, because Text is redirected
            // to the inner box.
            textBox.TextChanged += delegate(object sender, EventArgs e) { OnTextChanged(e); };
            Padding = new Padding(2);
            // The Fill text box is added before the right-docked button, so the button takes its
            // strip first and the text box gets the rest.
            Controls.Add(textBox);
            Controls.Add(tlacitko);
            // Height fits one text line plus the padding, so a preferred height of 20 gives 24.
            Height = textBox.PreferredHeight + Padding.Vertical;
            ResumeLayout(false);
        }

        /// <summary>Vlastní textové pole (ReadOnly, Text, …).</summary>
        public TextBox AspeTextBox
        {
            get { return textBox; }
        }

        /// <summary>Barva rámečku.</summary>
        public Color BorderColor
        {
            get { return borderColor; }
            // Invalidate repaints the control so the new frame colour appears at once.
            set { borderColor = value; Invalidate(); }
        }

        /// <summary>Obrázek na tlačítku.</summary>
        public Image ButtonIcon
        {
            get { return tlacitko.Image; }
            set { tlacitko.Image = value; }
        }

        /// <summary>Text pole.</summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            textBox.BackColor = BackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Width - 1 and Height - 1 are used because DrawRectangle also paints the right and
            // bottom edge pixels.
            using (Pen pero = new Pen(borderColor))
                e.Graphics.DrawRectangle(pero, 0, 0, Width - 1, Height - 1);
        }
    }
}
