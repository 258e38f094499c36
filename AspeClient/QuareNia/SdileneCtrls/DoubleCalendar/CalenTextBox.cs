/*
 * Builds a date field from a DateTimePicker and a plain TextBox inside an inner panel, with a flat
 * calendar button on the right, all in a container inside this UserControl whose padding forms the
 * border. Value turns null or DBNull into an empty-looking field by giving the picker a one-space
 * custom format, and restores the stored Format and CustomFormat when a real date arrives.
 * ReadOnly shows the TextBox with a formatted copy of the picker's date in place of the editable
 * picker. Resize and font changes recompute child sizes from Width, Padding and the measured font
 * height. Picker events come back out as this control's CloseUp, DropDown, ValueChanged and
 * TextChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using QuareNia.SdileneCtrls.Properties;

namespace QuareNia.SdileneCtrls.DoubleCalendar
{
    /// <summary>
    /// Vlastní textBox s datumem.
    /// </summary>
    public class CalenTextBox : UserControl
    {
        /// <summary>
        /// The picker that really holds the date; the picker property's setter only replaces this
        /// field, so a new picker is neither added to panel1 nor given the handlers wired in the
        /// constructor.
        /// </summary>
        private DateTimePicker textBox;
        /// <summary>
        /// Text box shown while ReadOnly is true; its ReadOnly flag is the only storage behind the
        /// ReadOnly property.
        /// </summary>
        private TextBox textBox1;
        private Button button;
        private Panel panel;
        private Panel panel1;
        /// <summary>
        /// CloseUp writes this format back after an empty value; nothing in this class assigns it
        /// after initialization.
        /// </summary>
        private DateTimePickerFormat oldFormat = DateTimePickerFormat.Long;
        private int round = 6; //border type
        /// <summary>
        /// Border thickness in pixels, copied into Padding on all four sides and used when centring
        /// panel1 vertically.
        /// </summary>
        private int actualBorderWidth = 1; //border width
        private Color borderColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
        private IContainer components;

        /// <summary>
        /// DateTimePicker kontrolka.
        /// </summary>
        public DateTimePicker picker
        {
            get { return textBox; }
            set { textBox = value; }
        }

        /// <summary>
        /// Vraci tlacitko kalendare.
        /// </summary>
        public Button btnCalendar
        {
            get { return button; }
        }

        /// <summary>
        /// Provadi/nastavuje format pro textbox.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DateTimePickerFormat.Short)]
        public DateTimePickerFormat Format { get { return format; } set { format = value; textBox.Format = format; } }

        /// <summary>
        /// Kept apart from the picker's own Format so the Value setter can restore it after a null
        /// value blanked the picker.
        /// </summary>
        private DateTimePickerFormat format;

        /// <summary>
        /// Provadi/nastavuje format pro textbox.
        /// </summary>
        [Browsable(true)]
        public string CustomFormat { get { return customFormat; } set { customFormat = value; textBox.CustomFormat = customFormat; } }

        private string customFormat;

        /// <summary>
        /// Read back by the CloseUp handler; no member of this class assigns it.
        /// </summary>
        private string oldCustomFormat;

        /// <summary>
        /// Provadi/nastavuje maximální datum.
        /// </summary>
        [Browsable(true)]
        public DateTime MaxDate { get { return textBox.MaxDate; } set { textBox.MaxDate = value; } }

        /// <summary>
        /// Provadi/nastavuje minimální datum.
        /// </summary>
        [Browsable(true)]
        public DateTime MinDate { get { return textBox.MinDate; } set { textBox.MinDate = value; } }

        /// <summary>
        /// True while the field shows no date; the picker keeps its last date, which Value hides by
        /// returning null.
        /// </summary>
        private bool bIsNull;

        /// <summary>
        /// Vraci, zda je hodnota prazdna.
        /// </summary>
        public bool ValueIsDbNull { get { return bIsNull; } }

        /// <summary>
        /// Provadi/nastavuje hodnotu. Pokud je System.DBNull.Value, ukáže prázdný textbox.
        /// </summary>
        [Browsable(true)]
        public object Value
        {
            // Returns null when empty, even if DBNull.Value was the value assigned.
            get { return !bIsNull ? textBox.Value : null; }
            set
            {
                // Null and DBNull are treated alike. Example: Value = DBNull.Value sets bIsNull
                // and blanks the picker; a later Value = some DateTime restores Format and
                // CustomFormat first, then stores the date.
                if ((value == null) || (value == DBNull.Value))
                {
                    if (!bIsNull)
                    {
                        bIsNull = true;
                    }

                    // A custom format of one space makes the picker draw an empty field while it
                    // still holds a date.
                    textBox.Format = DateTimePickerFormat.Custom;
                    textBox.CustomFormat = " ";
                }
                else
                {
                    // Formats are restored only on the empty-to-date transition; assigning a date
                    // over another date leaves the picker's formats alone.
                    if (bIsNull)
                    {
                        textBox.Format = Format;
                        textBox.CustomFormat = CustomFormat;
                        bIsNull = false;
                    }

                    // Unboxing cast: any non-null value that is not a DateTime throws
                    // InvalidCastException.
                    textBox.Value = (DateTime)value;
                }
            }
        }

        private DateTime? valued;

        /// <summary>
        /// Setting this disables or enables the calendar button, copies the picker's date into
        /// textBox1 as text, and switches the panels and button between the Control and Window
        /// system colors. The text is a snapshot: later Value changes do not reach textBox1 until
        /// ReadOnly is assigned again.
        /// </summary>
        [Browsable(true)]
        public bool ReadOnly
        {
            get { return textBox1.ReadOnly; }
            set
            {
                textBox1.ReadOnly = value;

                button.Enabled = !value;

                string str = "";

                // Uses the stored Format, not the picker's current one. Short, Long and Time use
                // the current culture; Custom falls back to "d.M.yyyy" when the picker is blanked
                // or CustomFormat is null, which prints day and month without leading zeros, e.g.
                // "6.1." before the four-digit year.
                switch (Format)
                {
                    case DateTimePickerFormat.Short:
                        str = textBox.Value.ToShortDateString();
                        break;
                    case DateTimePickerFormat.Long:
                        str = textBox.Value.ToLongDateString();
                        break;
                    case DateTimePickerFormat.Time:
                        str = textBox.Value.ToLongTimeString();
                        break;
                    case DateTimePickerFormat.Custom:
                        str = textBox.Value.ToString((textBox.CustomFormat == " " || CustomFormat == null)
                            ? "d.M.yyyy"
                            : textBox.CustomFormat);
                        break;
                }

                textBox1.Text = str;

                if (textBox1.ReadOnly)
                {
                    panel1.BackColor = SystemColors.Control;
                    panel.BackColor = SystemColors.Control;
                    button.BackColor = SystemColors.Control;
                    textBox1.Visible = true;
                }
                else
                {
                    panel1.BackColor = SystemColors.Window;
                    panel.BackColor = SystemColors.Window;
                    button.BackColor = SystemColors.Window;
                    textBox1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sets the width between the text area inside the AldemexTextBox and its border.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return actualBorderWidth; }
            set
            {
                // Padding is set uniformly, then the resize layout runs directly; it ignores its
                // null arguments.
                actualBorderWidth = value;
                Padding = new Padding(actualBorderWidth);
                UserControl1_Resize(null, null);
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the color of the background inside the AldemexTextBox.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof (Color), "0xCDCDCD")]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                BackColor = borderColor;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the color of the AldemexTextBox.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof (Color), "0xCDCDCD")]
        public override Color BackColor { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Raised after the picker's own CloseUp, with the picker as sender.
        /// </summary>
        public event EventHandler CloseUp;

        private void textBox_CloseUp(object sender, EventArgs e)
        {
            // Control.MouseButtons == 0 means no mouse button is held as the dropdown closes. If
            // the field was empty, Format and CustomFormat are reassigned, and both write through
            // to the picker, so the date picked in the calendar becomes visible.
            if ((MouseButtons == 0) && bIsNull)
            {
                Format = oldFormat;
                CustomFormat = oldCustomFormat;
                bIsNull = false;
            }

            if (CloseUp != null)
            {
                CloseUp(sender, e);
            }
        }

        public event EventHandler DropDown;

        private void textBox_DropDown(object sender, EventArgs e)
        {
            if (DropDown != null)
            {
                DropDown(sender, e);
            }
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete or Backspace empties the field through the Value setter; Handled stops the
            // picker from also acting on the key.
            if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
            {
                Value = null;
                e.Handled = true;
                return;
            }
        }

        public event EventHandler ValueChanged;

        private void textBox_ValueChanged(object sender, EventArgs e)
        {
            // Reassigning Value sends every picker change through the setter, so a date picked
            // while empty clears bIsNull and restores the stored formats before the public event
            // fires.
            Value = (object)textBox.Value;

            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
        }

        private void AldemexTextBox2_TextChanged(object sender, EventArgs e)
        {
            // Passes the picker's text changes on as this control's TextChanged.
            OnTextChanged(e);
        }

        /// <summary>
        /// Gets the desired Height of the AldemexTextBox.
        /// </summary>
        private void BorderTextBox_FontChanged(object sender, EventArgs e)
        {
            // Both inner boxes get the measured height of a two-character sample in Font minus 10
            // px, truncated: a measured 23.4 px gives 13. The layout is then rerun because
            // panel1's height depends on the picker height.
            using (Graphics g = CreateGraphics())
            {
                SizeF sizeOfText = g.MeasureString("Řg", Font);
                textBox.Height = (int)(sizeOfText.Height - 10);
                textBox1.Height = (int)(sizeOfText.Height - 10);
            }

            UserControl1_Resize(null, null);
        }

        private void UserControl1_Resize(object sender, EventArgs e)
        {
            // Example with Width 120 and Padding 1: picker 115 wide, textBox1 113, panel1 109 wide
            // at x = 5. With picker height 20 and Height 24, panel1 is 16 high at y = (24 - 16 -
            // 2) / 2 = 3.
            textBox.Width = Width - 4 - Padding.Right;
            textBox1.Width = Width - 4 - Padding.Right - 2;
            panel1.Size = new Size(Width - 4 - Padding.Right - 6, textBox.Height-4);
            panel1.Location = new Point(4 + Padding.Left, (Height - panel1.Height - 2 * actualBorderWidth) / 2);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalenTextBox"/> class.
        /// </summary>
        public CalenTextBox()
        {
            DoubleBuffered = true;

            BackColor = Color.FromArgb(0xcc, 0xcc, 0xcc);
            Resize += new EventHandler(UserControl1_Resize);
            FontChanged += new EventHandler(BorderTextBox_FontChanged);

            panel = new Panel
            {
                BackColor = SystemColors.Window,
                Dock = DockStyle.Fill
            };

            textBox = new DateTimePicker
            {
                Location = new Point(-1, -1),
                Anchor = (AnchorStyles.Top | AnchorStyles.Left),
                Height = 20,
                Format = DateTimePickerFormat.Short
            };

            // Must follow the picker's creation because the setter writes to textBox; it also sets
            // the stored format that Value restores after an empty value.
            Format = DateTimePickerFormat.Short;

            textBox1 = new TextBox
            {
                Location = new Point(-1, -1),
                Anchor = (AnchorStyles.Top | AnchorStyles.Left),
                Height = 20
            };

            // container for textbox with ban, otsvět ban edge
            panel1 = new Panel
            {
                BackColor = Color.White
            };

            button = new Button
            {
                Dock = DockStyle.Right,
                Width = 33,
                FlatStyle = FlatStyle.Flat,
                BackColor = SystemColors.Window
            };

            // Removes the flat button's border so only the centred calendar image shows.
            button.FlatAppearance.BorderSize = 0;

            button.BackgroundImage = Resources.calendar;
            button.BackgroundImageLayout = ImageLayout.Center;

            button.Click += button_Click;

            panel.Controls.Add(panel1);

            textBox.ValueChanged += textBox_ValueChanged;
            textBox.TextChanged += AldemexTextBox2_TextChanged;
            textBox.KeyDown += textBox_KeyDown;
            textBox.CloseUp += textBox_CloseUp;
            textBox.DropDown += textBox_DropDown;

            // The button docks to the right edge and the panel fills the rest; this container
            // fills the UserControl inside its padding.
            var csontainer = new ContainerControl
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(0)
            };

            panel1.Controls.Add(textBox1);
            panel1.Controls.Add(textBox);

            // Negative offsets push the children's top and left edges outside panel1's visible
            // area.
            textBox.Top = -2;
            textBox1.Top = -2;
            textBox1.Left = -2;

            textBox1.Visible = false;

            csontainer.Controls.Add(panel);
            csontainer.Controls.Add(button);

            Controls.Add(csontainer);

            actualBorderWidth = 1;
            Padding = new Padding(actualBorderWidth);
            Font = SystemFonts.DefaultFont;
            Size = new Size(textBox.Width + 2, textBox.Height + 2);

            // These explicit calls cover the case where assigning Font or Size raised no change
            // event because the value was already equal; the font handler ends with another layout
            // pass, so the last layout uses the measured height.
            UserControl1_Resize(null, null);
            BorderTextBox_FontChanged(null, null);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only base.Dispose runs, and it
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CalenTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CalenTextBox";
            this.ResumeLayout(false);

        }

        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(
int nLeftRect, // x-coordinate of upper-left corner
int nTopRect, // y-coordinate of upper-left corner
int nRightRect, // x-coordinate of lower-right corner
int nBottomRect, // y-coordinate of lower-right corner
int nWidthEllipse, // height of ellipse
int nHeightEllipse // width of ellipse
);
    }
}
