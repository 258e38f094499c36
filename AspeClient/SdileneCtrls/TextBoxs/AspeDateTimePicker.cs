/*
 * Wraps a standard DateTimePicker in bordered panels with a calendar button and adds an empty
 * (null) state that the plain picker cannot show. The outer panel's gray BackColor shows through
 * its Padding as the border. That border turns red when PovinnePole is set and the displayed text
 * is blank. Null is tracked in bIsNull and shown by giving the inner picker a blank custom format;
 * assigning a real date through Value brings back the format chosen by Format and CustomFormat.
 * Picker changes, Delete/Backspace, a double click and closing the calendar all raise this
 * control's own ValueChanged. Dates outside MinDate/MaxDate can be reported through
 * MinDateExceeded/MaxDateExceeded instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Prvek pro výběr data.
    /// </summary>
    public class AspeDateTimePicker : Panel, ISupportInitialize
    {
        /// <summary>
        /// The wrapped picker; every date, format and range property of this control reads or
        /// writes it.
        /// </summary>
        DateTimePicker textBox;
        /// <summary>
        /// Overlay shown only while ReadOnly is true, displaying the formatted date in place of the
        /// picker.
        /// </summary>
        TextBox textBox1;
        Panel panel;
        Panel panel1;
        Button button;
        #region Promenne
        private string _nullValue;
        /// <summary>
        /// True only while a double click on an empty picker assigns the current time; it is copied
        /// into the event args if that assignment lands outside MinDate/MaxDate.
        /// </summary>
        private bool _valueSetByDoubleClick = false;
        #endregion

        private bool _PovinnePole;

        private DateTime? valued;

        /// <summary>
        /// Pokud je true, kontroluje se, zda je prvek vyplněn.
        /// </summary>
        [Browsable(true)]
        public bool PovinnePole
        {
            get
            {
                if (_PovinnePole)
                    return true;
                else
                    return false;
            }
            set
            {
                _PovinnePole = value;
                // Turns the border red only when the field is required, Text is empty and the
                // border is not already red. In every other case a red border is reset to gray
                // (204,204,204), so clearing the flag always removes the highlight.
                if (_PovinnePole && this.Text == "" && BackColor != Color.FromArgb(255, 100, 100))
                {
                    BackColor = Color.FromArgb(255, 100, 100);
                    this.Invalidate();
                }
                else
                {
                    if (BackColor == Color.FromArgb(255, 100, 100))
                    {
                        BackColor = Color.FromArgb(204, 204, 204);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Pokud je true, lze zadat datum.
        /// </summary>
        public bool Checked
        {
            get { return textBox.Checked; }
            set
            {
                textBox.Checked = value;
            }
        }

        /// <summary>
        /// Button pro výběr data v kalendáři.
        /// </summary>
        public Button btnCalendar
        {
            get { return button; }
        }

        /// <summary>
        /// Hodnota použitá při nastavení hodnoty <code>Null</code>, výchozí je <code>" "</code>. (je použito, 
        /// když vzvolíme Format <code>Custom</code> a do <code>CustomFormat</code> předáme retězec, který je v <code>NullValue</code>) 
        /// </summary>
        public string NullValue
        {
            get
            {
                return _nullValue;
            }
            set
            {
                _nullValue = value;
            }
        }

        /// <summary>
        /// Format restored by textBox_CloseUp when the calendar closes while the control is null;
        /// it starts as Short.
        /// </summary>
        DateTimePickerFormat oldFormat = DateTimePickerFormat.Short;

        /// <summary>
        /// Border thickness in pixels, applied as Padding on every side, where the gray BackColor
        /// stays visible.
        /// </summary>
        int actualBorderWidth = 1;
        Color borderColor = Color.FromArgb(255, 204, 204, 204);

        public AspeDateTimePicker()
        {
            this.DoubleBuffered = true;
            BackColor = Color.FromArgb(255, 204, 204, 204);

            this.Resize += new EventHandler(UserControl1_Resize);
            this.FontChanged += new EventHandler(BorderTextBox_FontChanged);

            // A single space is the default text for the null state.
            NullValue = " ";

            panel = new Panel()
            {
                BackColor = SystemColors.Window,
                Dock = DockStyle.Fill
            };

            // Placed at negative offsets inside panel1 (set again below), so the picker's own
            // frame lies outside panel1's visible area.
            textBox = new DateTimePicker() 
            {
                Location = new Point(-1, -1),
                Anchor = AnchorStyles.Top | AnchorStyles.Left,
                Height = 20,
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "dd.MM.yyyy"
            };

            // Must run after the picker exists because the Format setter writes to textBox; Short
            // maps to the fixed pattern "dd.MM.yyyy".
            this.Format = DateTimePickerFormat.Short;

            textBox1 = new TextBox() 
            {
                Location = new Point(-1, -1),
                Anchor = AnchorStyles.Top | AnchorStyles.Left,
                Height = 20
            };

            panel1 = new Panel()
            {
                BackColor = Color.White
            };

            // Calendar button docked to the right edge; TabStop is false, so keyboard focus goes
            // past it.
            button = new Button()
            {
                Dock = DockStyle.Right,
                Width = 33,
                FlatStyle = FlatStyle.Flat,
                BackColor = SystemColors.Window,
                TabStop = false
            };

            button.FlatAppearance.BorderSize = 0;
            button.BackgroundImage = AspeClient.SdileneCtrls.Properties.Resources.calend1;
            button.BackgroundImageLayout = ImageLayout.Center;
            button.Click += new EventHandler(button_Click);
            panel.Controls.Add(panel1);
            textBox.ValueChanged += new System.EventHandler(textBox_ValueChanged);
            textBox.TextChanged += new System.EventHandler(AspeTextBox2_TextChanged);
            textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox.CloseUp += new EventHandler(textBox_CloseUp);
            textBox.DropDown += new EventHandler(textBox_DropDown);
            // cc holds the filling panel and the right-docked button, and it fills the padded area
            // inside this control.
            ContainerControl cc = new ContainerControl() { Dock = DockStyle.Fill, Padding = new Padding(0) };
            panel1.Controls.Add(textBox1);
            panel1.Controls.Add(textBox);
            textBox.Top = -2;
            textBox1.Top = -2;
            textBox1.Left = -2;
            textBox1.Visible = false;

            cc.Controls.Add(panel);
            cc.Controls.Add(button);
            this.Controls.Add(cc);

            actualBorderWidth = 1;
            this.Padding = new Padding(actualBorderWidth);
            this.Font = SystemFonts.DefaultFont;
            this.Size = new System.Drawing.Size(textBox.Width + 2, textBox.Height + 2);
            // Called directly so layout and heights are computed even if setting Font or Size
            // above raised no event, for example when the value did not change.
            UserControl1_Resize(null, null);
            BorderTextBox_FontChanged(null, null);
            // Feeds the double-click detection in textBox_MouseDown.
            textBox.MouseDown += new MouseEventHandler(textBox_MouseDown);
        }

        /// <summary>
        /// DateTimePicker
        /// </summary>
        public DateTimePicker box
        {
            get { return textBox; }
            // Only swaps the field: the new picker is not added to panel1 and gets none of the
            // handlers wired in the constructor.
            set
            {
                textBox = value;
            }
        }
        /// <summary>
        /// Time of the first of two mouse presses, or null while waiting for a first press.
        /// </summary>
        private DateTime? start = null;
        void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (start == null)
            {
                start = DateTime.Now;
            }
            else
            {
                DateTime? end = DateTime.Now;
                if (end != null)
                {
                    // Two presses within SystemInformation.DoubleClickTime milliseconds on an
                    // empty control fill it with the current date and time. Example: with a 500 ms
                    // setting, presses at 10:00:00.000 and 10:00:00.300 are 300 ms apart, Value is
                    // null, so Value becomes now.
                    if (start.Value.TimeOfDay.TotalMilliseconds + SystemInformation.DoubleClickTime >= end.Value.TimeOfDay.TotalMilliseconds && this.Value == null)
                    {
                        // The flag is set only around this assignment, so the Value setter can
                        // mark out-of-range args as coming from a double click.
                        _valueSetByDoubleClick = true;
                        this.Value = DateTime.Now;
                        if (ValueChanged != null)
                        {
                            ValueChanged(sender, e);
                        }
                        _valueSetByDoubleClick = false;
                    }
                    // Cleared after every second press, whether it counted or not, so the next
                    // press starts a new pair.
                    start = null;
                }
            }
        }
        [Obsolete]
        public void BeginInit()
        {
        }

        [Obsolete]
        public void EndInit()
        {
        }
        public event EventHandler CloseUp;
        void textBox_CloseUp(object sender, EventArgs e)
        {
            // Only when no mouse button is held, a null control gets its stored format back and
            // leaves the null state, so the chosen date becomes visible. CloseUp and then
            // ValueChanged are raised in every case.
            if (Control.MouseButtons == 0)
            {
                if (bIsNull)
                {
                    this.Format = oldFormat;
                    this.CustomFormat = oldCustomFormat;
                    bIsNull = false;
                }
            }
            if (CloseUp != null)
            {
                CloseUp(sender, e);
            }
            if (ValueChanged != null)
            {
                ValueChanged(textBox, e);
            }
        }

        public event EventHandler DropDown;
        void textBox_DropDown(object sender, EventArgs e)
        {
            if (DropDown != null)
            {
                DropDown(sender, e);
            }
        }

        private string customFormat;
        private string oldCustomFormat;
        bool bIsNull;

        void textBox_KeyDown(object sender, KeyEventArgs e)
        {
           
            // Delete or Backspace empties the control. Value = null switches the picker to the
            // blank format and sets bIsNull, e.Handled stops the picker from acting on the key,
            // and ValueChanged is raised with the picker as sender.
            if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back))
            {
                this.Value = null;
                NastavValueNaNull();
                if (!bIsNull)
                {
                    bIsNull = true;
                }
                e.Handled = true;
                textBox.Format = DateTimePickerFormat.Custom;
                textBox.CustomFormat = " ";
                
                if (ValueChanged != null)
                {
                    ValueChanged(sender, e);
                }
            }
        }


        /// <summary>
        /// Event námi vyvolaný, protože původní se úplně neobjevuje...
        /// </summary>
        public event EventHandler ValueChanged;
        void textBox_ValueChanged(object sender, EventArgs e)
        {
            // Routes the picker's value through the Value setter. A date picked while null
            // therefore leaves the null state and gets its format back, and in Short format the
            // time part is cut off.
            Value = textBox.Value;
            if (ValueChanged != null)
            {
                ValueChanged(textBox, e);
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            textBox.Focus();
            // Opens the calendar through the Open extension below, after giving the picker focus.
            textBox.Open();
            
        }

        private void AspeTextBox2_TextChanged(object sender, EventArgs e)
        {
            // Raises this control's TextChanged, then checks the required-field highlight against
            // the picker's trimmed text. The blank null format trims to empty, so a null value
            // counts as not filled in.
            this.OnTextChanged(e);
            if (_PovinnePole && string.IsNullOrEmpty(textBox.Text.Trim()) && BackColor != Color.FromArgb(255, 100, 100))
            {
                BackColor = Color.FromArgb(255, 100, 100);
                this.Invalidate();
            }
            else
            {
                if (BackColor == Color.FromArgb(255, 100, 100))
                {
                    BackColor = Color.FromArgb(204, 204, 204);
                    this.Invalidate();
                }
            }
        }

        void BorderTextBox_FontChanged(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                // Measures a capital with a diacritic plus a letter with a descender to get the
                // full line height. Example: a measured 13.6 becomes (int)14.1 = 14, plus 1 = 15
                // pixels, for both the picker and the overlay.
                SizeF size = g.MeasureString("Řg", this.Font);
                textBox.Height = (int)(size.Height + .5) + 1;
                textBox1.Height = (int)(size.Height + .5) + 1;
            }
            UserControl1_Resize(null, null);
        }

        void UserControl1_Resize(object sender, EventArgs e)
        {
            // Example: Width 120 with Padding 1 gives a picker 115 wide, an overlay 113 wide and
            // panel1 109 wide at x = 5.
            textBox.Width = this.Width - 4 - this.Padding.Right;
            textBox1.Width = this.Width - 4 - this.Padding.Right - 2;
            panel1.Size = new Size(this.Width - 4 - this.Padding.Right - 6, textBox.Height - 4);
            // Centers panel1 vertically. Example: Height 22, panel1 height 11 (picker 15 − 4) and
            // border 1 give y = (22 − 11 − 2) / 2 = 4 by integer division.
            panel1.Location = new System.Drawing.Point(4 + this.Padding.Left, ((this.Height - panel1.Height - 2 * actualBorderWidth) / 2));
        }
        
        [DefaultValue(DateTimePickerFormat.Short)]
        [Browsable(true)]
        public DateTimePickerFormat Format
        {
            get { return this.format; }
            set {
                this.format = value;
                // Short is shown as Custom "dd.MM.yyyy", so the day.month.year order does not
                // depend on culture. Custom then takes the stored customFormat, which is null
                // until CustomFormat is set. Long and Time pass straight through.
                if (this.format == DateTimePickerFormat.Short)
                {
                    textBox.Format = DateTimePickerFormat.Custom;
                    textBox.CustomFormat = "dd.MM.yyyy";
                }
                else
                {
                    textBox.Format = this.format;
                }
                if (format == DateTimePickerFormat.Custom)
                {
                    textBox.CustomFormat = customFormat;
                }
            }
        }
        [Browsable(true)]
        public string CustomFormat
        {
            get { return this.customFormat; }
            set
            {
                this.customFormat = value;
                // Only pushed to the picker while Format is Custom; otherwise it is just kept for
                // a later switch to Custom.
                if (Format == DateTimePickerFormat.Custom)
                {
                    textBox.CustomFormat = this.customFormat;
                }
            }
        }
        [Browsable(true)]
        public DateTime MaxDate
        {
            get
            {
                return textBox.MaxDate;
            }
            set
            {
                // In Short format the time part is dropped, so the bound is midnight of its day,
                // matching Value, which truncates the same way.
                if (format == DateTimePickerFormat.Short)
                    textBox.MaxDate = new DateTime(value.Year, value.Month, value.Day);
                else
                    textBox.MaxDate = value;
            }
        }
        [Browsable(true)]
        public DateTime MinDate
        {
            get
            {
                return textBox.MinDate;
            }
            set
            {
                if (format == DateTimePickerFormat.Short)
                    textBox.MinDate = new DateTime(value.Year, value.Month, value.Day);
                else
                    textBox.MinDate = value;
            }
        }
        /// <summary>
        /// The format chosen by the caller; Short is stored here as Short even though the picker
        /// itself runs in Custom.
        /// </summary>
        private DateTimePickerFormat format;
        /// <summary>
        /// true, pokud je hodnota Null, jinak false
        /// </summary>
        public bool ValueIsDbNull
        {
            // Becomes true through Value = null/DBNull or Delete/Backspace, and false once a date
            // is assigned or a null control's calendar closes.
            get { return bIsNull; }
        }
        private void NastavValueNaNull()
        {
            // Wraps NullValue in single quotes so the picker prints it as literal text; a null or
            // empty NullValue becomes a single space.
            textBox.CustomFormat = _nullValue == null || _nullValue == string.Empty ? " " : "'" + _nullValue + "'";
        }
        [Browsable(true)]
        [Editor(typeof(System.ComponentModel.Design.DateTimeEditor), typeof(UITypeEditor))]
        public Object Value
        {
            get
            {
                if (bIsNull)
                {
                    return null;
                }
                return textBox.Value;
            }
            set
            {

                // Both null and DBNull.Value put the control into the null state, which the getter
                // then reports as null.
                if (value == null || value == DBNull.Value)
                {
                    NastavValueNaNull();
                    if(!bIsNull)
                    {
                        bIsNull = true;
                    }
                    textBox.Format = DateTimePickerFormat.Custom;
                    textBox.CustomFormat = " ";

                }
                else
                {
                    // Leaving the null state: the display format is rebuilt from Format and
                    // CustomFormat the same way the Format setter builds it.
                    if (bIsNull)
                    {
                        if (this.format == DateTimePickerFormat.Short)
                        {
                            textBox.Format = DateTimePickerFormat.Custom;
                            textBox.CustomFormat = "dd.MM.yyyy";
                        }
                        else
                        {
                            textBox.Format = Format;
                        }
                        if (format == DateTimePickerFormat.Custom)
                        {
                            textBox.CustomFormat = CustomFormat;
                        }
                        bIsNull = false;
                    }
                    try
                    {
                        // In Short format only year, month and day are kept, so time is discarded.
                        if (format == DateTimePickerFormat.Short)
                        {
                            textBox.Value = new DateTime(((DateTime)value).Year, ((DateTime)value).Month, ((DateTime)value).Day);
                        }
                        else
                        {
                            textBox.Value = (DateTime)value;
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // A date outside the picker's range lands here. Example: MinDate is the
                        // first day of a year, the value is the day before, and
                        // RaiseMinDateExceeded is true. MinDateExceeded is raised, and unless a
                        // handler sets e.Handled the exception is rethrown. If it is handled, the
                        // picker keeps its previous date.
                        AspeDateTimePickerHandledEventArgs e = new AspeDateTimePickerHandledEventArgs((DateTime)value, _valueSetByDoubleClick);
                        // When either flag is set but the matching bound test does not apply,
                        // neither throw runs and the exception ends here.
                        if (this.RaiseMinDateExceeded || this.RaiseMaxDateExceeded)
                        {
                            if (this.RaiseMinDateExceeded && DateTime.Compare(this.MinDate, (DateTime)value) > 0)
                            {
                                if (null != MinDateExceeded)
                                {
                                    MinDateExceeded(this, e);
                                }
                                if (!e.Handled)
                                {
                                    throw;
                                }
                            }
                            else if (this.RaiseMaxDateExceeded && DateTime.Compare(this.MaxDate, (DateTime)value) < 0)
                            {
                                if (null != MaxDateExceeded)
                                {
                                    MaxDateExceeded(this, e);
                                }
                                if (!e.Handled)
                                {
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            // With neither flag set, the range exception always reaches the
                            // caller.
                            throw;
                        }
                    }

                }
                // Same required-field check as in AspeTextBox2_TextChanged, run after every
                // assignment, null included.
                if (_PovinnePole && string.IsNullOrEmpty(textBox.Text.Trim()) && BackColor != Color.FromArgb(255, 100, 100))
                {
                    BackColor = Color.FromArgb(255, 100, 100);
                    this.Invalidate();
                }
                else
                {
                    if (BackColor == Color.FromArgb(255, 100, 100))
                    {
                        BackColor = Color.FromArgb(204, 204, 204);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Raised from the Value setter only while RaiseMinDateExceeded is true and the date is
        /// earlier than MinDate; setting e.Handled suppresses the exception.
        /// </summary>
        public event EventHandler<AspeDateTimePickerHandledEventArgs> MinDateExceeded;

        /// <summary>
        /// Same as MinDateExceeded, for dates later than MaxDate with RaiseMaxDateExceeded set.
        /// </summary>
        public event EventHandler<AspeDateTimePickerHandledEventArgs> MaxDateExceeded;

        [Browsable(true)]
        public bool ReadOnly
        {
            get { return textBox1.ReadOnly; }
            set 
            {
                textBox1.ReadOnly = value;

                // The calendar button is disabled while read-only.
                button.Enabled = !value;
                string DatumACas = "";

                // The overlay text is taken from the value at the moment ReadOnly is assigned; a
                // null value gives empty text.
                if (Value != null && Value != DBNull.Value)
                {
                    switch (this.Format)
                    {
                        case DateTimePickerFormat.Custom:
                            // If the picker shows the blank null format or CustomFormat is null,
                            // "dd.MM.yyyy" is used instead of the picker's custom pattern.
                            DatumACas = textBox.Value.ToString(textBox.CustomFormat == " " || this.CustomFormat == null ? "dd.MM.yyyy" : textBox.CustomFormat);
                            break;
                        case DateTimePickerFormat.Long:
                            DatumACas = textBox.Value.ToLongDateString();
                            break;
                        case DateTimePickerFormat.Short:
                            DatumACas = textBox.Value.ToString("dd.MM.yyyy");
                            break;
                        case DateTimePickerFormat.Time:
                            DatumACas = textBox.Value.ToLongTimeString();
                            break;
                    }
                }
                textBox1.Text = DatumACas;

                // Read-only uses Control color on the panels and button and shows the overlay on
                // top of the picker; editable goes back to Window color and hides the overlay.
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

        [Browsable(true)]
        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return actualBorderWidth; }
            set
            {
                actualBorderWidth = value;
                // The width is applied as equal Padding, then the children are laid out again for
                // the new inner area.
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
                // Also written to BackColor, but the required-field highlight later sets red or a
                // fixed gray (204,204,204), not this color.
                this.BackColor = borderColor;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Overrides BackColor with its own storage; the getter and setter do not call the base
        /// property.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public override Color BackColor { get; set; }

        /// <summary>
        /// Vyvolání události vznesení události <code>MinDateExceeded</code>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(bool),"false")]
        public bool RaiseMinDateExceeded { get; set; }

        /// <summary>
        /// Vyvolání události vznesení události <code>MaxDateExceeded</code>
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(bool), "false")]
        public bool RaiseMaxDateExceeded { get; set; }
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

    }

    static class Extensions
    {
        /// <summary>
        /// Message code for a key pressed together with Alt.
        /// </summary>
        const uint WM_SYSKEYDOWN = 0x0104;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        public static void Open(this DateTimePicker obj)
        {
            const int VK_DOWN = 0x28;
            // Sends Alt+Down, the keystroke a DateTimePicker answers by dropping down its
            // calendar.
            SendMessage(obj.Handle, WM_SYSKEYDOWN, VK_DOWN, 0);
        }
    }
}
