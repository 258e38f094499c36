/*
 * Multi-line rich text editor wrapped in a panel on a UserControl whose gray BackColor shows
 * through the Padding as a border. The inner RichTextBox's TextChanged and KeyDown are re-raised
 * through this control's own events with the wrapper as sender. Text, ReadOnly, MaxLength and
 * ForeColor pass through to the inner box. A right mouse button release attaches a context menu
 * with localized Cut, Copy and Paste items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Zadávání více textu v několika barvách.
    /// </summary>
    public class AspeRichtTextBox : UserControl
    {
        RichTextBox textBox;
        Panel panel;
        /// <summary>
        /// Gives callers direct access to the inner box; changes made through it skip this
        /// wrapper's logic.
        /// </summary>
        public System.Windows.Forms.RichTextBox txtBox
        {
            get { return textBox; }
        }
        /// <summary>
        /// Copy of the last Text assigned; the Text getter reads the inner box instead.
        /// </summary>
        string text;

        int round = 6;
        int actualBorderWidth = 1;
        Color borderColor = Color.FromArgb(255, 204, 204, 204);
        public AspeRichtTextBox()
        {
            this.DoubleBuffered = true;
            BackColor = Color.FromArgb(255, 204, 204, 204);
            this.Resize += new EventHandler(UserControl1_Resize);
            this.FontChanged += new EventHandler(BorderTextBox_FontChanged);

            panel = new Panel()
            {
                BackColor = SystemColors.Window,
                Dock = DockStyle.Fill
            };

            textBox = new RichTextBox();
            textBox.BorderStyle = BorderStyle.None;
            textBox.Dock = DockStyle.Fill;
            // Re-raised as this control's MouseClick.
            textBox.MouseClick += new MouseEventHandler(AspeRichtTextBox_MouseClick);

            ContainerControl cc = new ContainerControl() { Dock = DockStyle.Fill, Padding = new Padding(0) };
            panel.Controls.Add(textBox);
            textBox.TextChanged += new System.EventHandler(AspeRichtTextBox_TextChanged);
            textBox.KeyDown += new KeyEventHandler(aspeRichtTextBox_KeyDown);
            textBox.MouseUp += new MouseEventHandler(aspeRichtTextBox_MouseUp);
            cc.Controls.Add(panel);
            this.Controls.Add(cc);

            actualBorderWidth = 1;
            this.Padding = new Padding(actualBorderWidth);
            this.Font = SystemFonts.DefaultFont;
            this.Size = new System.Drawing.Size(textBox.Width + 2, textBox.Height + 2);
            UserControl1_Resize(null, null);
            BorderTextBox_FontChanged(null, null);
        }


        /// <summary>
        /// Hides Control.TextChanged; subscribers get the inner box's change with this control as
        /// sender.
        /// </summary>
        public event OnTextChanged TextChanged;
        public delegate void OnTextChanged(object sender, EventArgs e);

        void AspeRichtTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }


        void AspeRichtTextBox_TextChanged(object sender, EventArgs e)
        {
            if (TextChanged != null)
            {
                TextChanged(this, e);
            }
        }
        /// <summary>
        /// Hides Control.KeyDown in the same way, passing the original KeyEventArgs so handlers can
        /// set Handled.
        /// </summary>
        public event OnKeyDown KeyDown;
        public delegate void OnKeyDown(object sender, KeyEventArgs e);
      
        void aspeRichtTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (KeyDown != null)
            {
                KeyDown(this, e);
            }
        }

        void BorderTextBox_FontChanged(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                // Same height measurement as the date picker: a line of an accented capital and a
                // descender, rounded, plus one pixel.
                SizeF size = g.MeasureString("Řg", this.Font);
                textBox.Height = (int)(size.Height + .5) + 1;
            }
            UserControl1_Resize(null, null);
        }

        [Browsable(true)]
        public override string Text
        {
            get { return textBox.Text; }
            set 
            {
                text = value;
                textBox.Text = text;
            }
        }

        [Browsable(true)]
        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            set
            {
                textBox.ReadOnly = value;
                // Read-only is shown by switching the surrounding panel between Control and Window
                // colors.
                if (textBox.ReadOnly)
                {
                    panel.BackColor = SystemColors.Control;
                }
                else
                {
                    panel.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Nastavuje maximální délku textu.
        /// </summary>
        [Browsable(true)]
        public int MaxLength
        {
            get { return textBox.MaxLength; }
            set { textBox.MaxLength = value; }
        }

        /// <summary>
        /// Parametr vrací počet řádek v textu)
        /// </summary>
        [Browsable(true)]
        public int LineNumber
        {
            // The line index of the last character position plus one. Empty text gives 1, and
            // "a\nb" gives 2.
            get { return textBox.GetLineFromCharIndex(textBox.TextLength) + 1; }
        }

        void UserControl1_Resize(object sender, EventArgs e)
        {
            // Example: Width 100 with Padding 1 gives a box 89 wide at x = 5.
            textBox.Size = new System.Drawing.Size(this.Width - 4 - this.Padding.Right - 6, textBox.Height);
            textBox.Location = new System.Drawing.Point(4 + this.Padding.Left, ((this.Height - textBox.Height - 2 * actualBorderWidth) / 2));
        }

        [Browsable(true)]
        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return actualBorderWidth; }
            set
            {
                actualBorderWidth = value;
                this.Padding = new Padding(actualBorderWidth);
                UserControl1_Resize(null, null);
                this.Invalidate();
            }
        }
        [Browsable(true)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public new Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                // BorderColor is stored and also written to BackColor, which shows through the
                // padding as the border.
                this.BackColor = borderColor;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Overrides BackColor with its own storage, not calling the base property.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public override Color BackColor { get; set; }
        public void SelectAll()
        {
            textBox.SelectAll();
        }
        [Browsable(true)]
        [DefaultValue(typeof(Color), "ControlText")]
        public override Color ForeColor
        {
            // Text color is kept on the inner box, not on the wrapper.
            get { return textBox.ForeColor; }
            set { textBox.ForeColor = value; }
        }

        public void Clear()
        {
            textBox.Clear();
        }

        [DllImport("user32", EntryPoint = "GetWindowDC")]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);

        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );
        /// <summary>
        /// Funkce provadi operace prave klikleho tlacitka na mysi, tj. zobrazuje kontexzove menu se zvolenyma moznostma.
        /// </summary>
        private void aspeRichtTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button builds a new menu on each release and assigns it to the inner
            // box; its labels come from StringResource keys.
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu cm = new ContextMenu();
                MenuItem mVyjmout = new MenuItem(StringResource.LoadString("strVyjmout"));
                mVyjmout.Click += new EventHandler(CutAction);
                cm.MenuItems.Add(mVyjmout);
                mVyjmout = new MenuItem(StringResource.LoadString("strKopirovat"));
                mVyjmout.Click += new EventHandler(CopyAction);
                cm.MenuItems.Add(mVyjmout);
                mVyjmout = new MenuItem(StringResource.LoadString("strVlozit"));
                mVyjmout.Click += new EventHandler(PasteAction);
                cm.MenuItems.Add(mVyjmout);
                txtBox.ContextMenu = cm;
            }
        }
        /// <summary>
        /// Akce pro menu Vyjmout - tj. momentalne ulozeni vyjmuteho textu do prav.
        /// </summary>
        private void CutAction(Object sender, EventArgs e)
        {
            txtBox.Cut();
        }
        /// <summary>
        /// Akce pro menu Kopirovat - tj. ulozeni zvoleneho textu do prav.
        /// </summary>
        private void CopyAction(Object sender, EventArgs e)
        {
            // Copies only a non-empty selection, since Clipboard.SetText does not accept an empty
            // string.
            if (txtBox.SelectedText != "")
            {
                Clipboard.SetText(txtBox.SelectedText);
            }
        }
        /// <summary>
        /// Akce pro menu Vlozit - tj. vlozeni textu pokud je ulozen v pravech.
        /// </summary>
        private void PasteAction(Object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                String prirazovanyString = Clipboard.GetText(TextDataFormat.Text).ToString();
                // Pastes as plain text by rebuilding Text: any selection is removed and the
                // clipboard text is inserted at SelectionStart. Example: "abcdef" with selection
                // start 2, length 2 and clipboard "XY" becomes "abXYef".
                if (txtBox.SelectionLength > 0)
                    txtBox.Text = txtBox.Text.Remove(txtBox.SelectionStart,
                        txtBox.SelectionLength).
                        Insert(txtBox.SelectionStart, prirazovanyString);
                else
                    txtBox.Text = txtBox.Text.Insert(txtBox.SelectionStart,
                        prirazovanyString);
            }
        }
    }
}
