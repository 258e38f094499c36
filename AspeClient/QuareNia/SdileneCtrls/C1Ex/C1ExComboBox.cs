/*
 * Builds a bordered date input by nesting a C1DateEdit in a Panel, the panel in a docked
 * ContainerControl, and that in a user control whose Padding equals the border width. The inner
 * control's CultureInfoSetup, Formatting and ValueChanged events are re-raised from the wrapper,
 * and TextChanged becomes the wrapper's own TextChanged. Most properties pass straight through to
 * the inner control. Resize, font and BorderWidth changes all go through one layout method that
 * sizes and centres the inner box. A second class subclasses C1NumericEdit and keeps its border
 * width and colour in a BorderDrawer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace QuareNia.SdileneCtrls.C1Ex
{
    /// <summary>
    /// Holds the inner date edit and its panel as fields, so that the layout and the forwarding
    /// members below all act on the same instances.
    /// </summary>
    public class C1ExDateEdit : UserControl, ISupportInitialize
    {
        private C1.Win.C1Input.C1DateEdit textBox;
        private Panel panel;
        private string text;
        public C1ExDateEdit()
        {
            Resize += new EventHandler(UserControl1_Resize);
            // Subscribed before the Font assignment at the end of the constructor, so that
            // assignment can reach the handler and set the inner height when it changes the font.
            FontChanged += new EventHandler(BorderTextBox_FontChanged);

            panel = new Panel(){BackColor = SystemColors.Window, Dock = DockStyle.Fill};
           
            textBox = new C1.Win.C1Input.C1DateEdit();
            textBox.BorderStyle = BorderStyle.None;
            // This position is only a starting point; the resize handler replaces it with a
            // computed location.
            textBox.Location = new Point(-1,-1);

            textBox.AutoSize = false;
            // AutoSize is off so the height set from the font measurement is kept.
            textBox.Margins = new C1.Win.C1Input.Margins(0,2,0,0);
            textBox.ValueChangedBehavior = C1.Win.C1Input.ValueChangedBehaviorEnum.OnAnyChange;

            BackColor = Color.FromArgb(255, 204, 204, 204);

            textBox.TextChanged += AldemexTextBox2_TextChanged;

            textBox.ValueChanged += textBox_ValueChanged;
            textBox.Formatting += textBox_Formatting;
            textBox.CultureInfoSetup += textBox_CultureInfoSetup;

            ContainerControl container = new ContainerControl(){Dock = DockStyle.Fill, Padding = new Padding(0)};
            panel.Controls.Add(textBox);
            container.Controls.Add(panel);

            Controls.Add(container);
            // Padding of BorderWidth on every side keeps the docked container inset from the
            // control's edges.
            actualBorderWidth = 1;
            Padding = new Padding(actualBorderWidth);

            Font = SystemFonts.DefaultFont;
            // Two pixels added to each dimension leave one pixel on each side, matching the
            // initial BorderWidth of 1.
            Size = new Size(textBox.Width + 2, textBox.Height + 2);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public event C1.Win.C1Input.CultureInfoSetupEventHandler CultureInfoSetup;
        /// <summary>
        /// Forwarding handlers pass the inner date edit as sender, not this wrapper; each one
        /// raises nothing when no subscriber is attached.
        /// </summary>
        private void textBox_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            if (CultureInfoSetup != null)
            {
                CultureInfoSetup(sender, e);
            }
        }

        public event C1.Win.C1Input.FormatEventHandler Formatting;
        private void textBox_Formatting(object sender, C1.Win.C1Input.FormatEventArgs e)
        {
            if (Formatting != null)
            {
                Formatting(sender, e);
            }
        }

        private void textBox_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(sender, e);
            }
        }

        public virtual event EventHandler ValueChanged;

        /// <summary>
        /// Raises the wrapper's TextChanged, so subscribers to this control see edits typed into
        /// the inner box.
        /// </summary>
        private void AldemexTextBox2_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,
            int nTopRect,
            int nRightRect,
            int nBottomRect,
            int nWidthEllipse,
            int nHeightEllipse
        );


        private int round = 6;

        private int actualBorderWidth = 1;

        private Color borderColor = Color.FromArgb(255, 204, 204, 204);

        private void BorderTextBox_FontChanged(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                // Measures a sample string in the current font, rounds it to the nearest pixel and
                // adds one; for example, a height of 15.3 gives (int)15.8 = 15, plus 1, which is
                // 16.
                SizeF ea = g.MeasureString("Řg", Font);
                textBox.Height = (int)(ea.Height + .5) + 1;
            }
            // Called with null arguments, since the layout method reads neither argument.
            UserControl1_Resize(null, null);
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // Text has no setter here, so it is read from the inner control only.
            get { return textBox.Text; }
        }

        [Browsable(true)]
        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            set
            {
                // The panel colour follows the flag, with Control while read-only and Window while
                // editable, so the area around the inner box matches its state.
                textBox.ReadOnly = value;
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

        [Browsable(true)]
        public int MaxLength
        {
            get { return textBox.MaxLength; }
            set { textBox.MaxLength = value; }
        }

        private object obj;

        [Browsable(true)]
        public object Value
        {
            get { return obj; }
            // The setter stores the reference in obj and pushes it to the inner control, and the
            // getter returns that stored reference.
            set
            {
                obj = value;
                textBox.Value = obj;
            }
        }

        [Browsable(true)]
        public bool AllowDbNull
        {
            get { return textBox.AllowDbNull; }
            set { textBox.AllowDbNull = value; }
        }

        [Browsable(true)]
        public C1.Win.C1Input.PreValidation PreValidation { get { return textBox.PreValidation; } }

        [Browsable(true)]
        public C1.Win.C1Input.ErrorInfo ErrorInfo { get { return textBox.ErrorInfo; } }

        [Browsable(true)]
        public C1.Win.C1Input.FormatInfo EditFormat { get { return textBox.EditFormat; } }

        [Browsable(true)]
        public C1.Win.C1Input.FormatInfo DisplayFormat { get { return textBox.DisplayFormat; } }

        [Browsable(true)]
        public C1.Win.C1Input.PostValidation PostValidation { get { return textBox.PostValidation; } }

        [Browsable(true)]
        public C1.Win.C1Input.ParseInfo ParseInfo { get { return textBox.ParseInfo; } }

        [Browsable(true)]
        public C1.Win.C1Input.MaskInfo MaskInfo { get { return textBox.MaskInfo; } }

        [Browsable(true)]
        public string EditMask
        {
            get { return textBox.EditMask; }
            set { textBox.EditMask = value; }
        }

        [Browsable(true)]
        public string CustomFormat
        {
            get { return textBox.CustomFormat; }
            set { textBox.CustomFormat = value; }
        }

        [Browsable(true)]
        public System.Globalization.CultureInfo CultureInfo { get { return textBox.CultureInfo; } }

        [Browsable(true)]
        public int Culture
        {
            get { return textBox.Culture; }
            set { textBox.Culture = value; }
        }

        [Browsable(true)]
        public object DataSource
        {
            get { return textBox.DataSource; }
            set { textBox.DataSource = value; }
        }

        [Browsable(true)]
        public bool AcceptsTab
        {
            get { return textBox.AcceptsTab; }
            set { textBox.AcceptsTab = value; }
        }

        [Browsable(true)]
        public bool DateTimeInput
        {
            get { return textBox.DateTimeInput; }
            set { textBox.DateTimeInput = value; }
        }

        [Browsable(true)]
        public HorizontalAlignment TextAlign
        {
            get { return textBox.TextAlign; }
            set { textBox.TextAlign = value; }
        }

        [Browsable(true)]
        public C1.Win.C1Input.FormatTypeEnum FormatType
        {
            get { return textBox.FormatType;}
            set { textBox.FormatType = value; }
        }

        [Browsable(true)]
        public Type DataType
        {
            get { return textBox.DataType; }
            set { textBox.DataType = value; }
        }

        [Browsable(true)]
        public C1.Win.C1Input.DateEditMonthCalendar Calendar
        {
            get { return textBox.Calendar; }
        }


        private void UserControl1_Resize(object sender, EventArgs e)
        {
            try
            {
                // The width leaves 2*2 plus 6 pixels plus the right padding; with Width 100 and
                // BorderWidth 1, that is 100 - 4 - 1 - 6 = 89.
                textBox.Size = new Size(Width - 2 * 2 - Padding.Right - 6, textBox.Height);
                // X is 4 plus the left padding; Y centres the box in the space left inside both
                // borders using integer division, so Height 22 and box height 16 give 1 + (22 - 16
                // - 2) / 2 = 3.
                textBox.Location = new Point(4 + Padding.Left, 1 + (Height - textBox.Height - 2 * actualBorderWidth) / 2);
            }
            catch (Exception)
            {
            }
        }

        [Browsable(true)]
        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return actualBorderWidth; }
            set
            {
                // Padding is updated before the layout runs, so the new X offset and right-side
                // width use the new border width.
                actualBorderWidth = value;
                Padding = new Padding(actualBorderWidth);
                UserControl1_Resize(null, null);
                Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                // The chosen colour is also assigned to BackColor before the control is
                // invalidated.
                borderColor = value;
                BackColor = borderColor;
                Invalidate();
            }
        }

        [Browsable(false)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public override Color BackColor { get; set; }

        public void SelectAll()
        {
            // Acts on the inner date edit, as does Clear below.
            textBox.SelectAll();
        }

        public void Clear()
        {
            textBox.Clear();
        }
    }



    /// <summary>
    /// Adds BorderWidth and BorderColor properties to the numeric edit and stores both values in a
    /// BorderDrawer instance.
    /// </summary>
    public class C1ExNumericEdit : C1.Win.C1Input.C1NumericEdit
    {
        private BorderDrawer borderDrawer = new BorderDrawer();

        public C1ExNumericEdit()
        {
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
        }

        [Browsable(true)]
        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return borderDrawer.BorderWidth; }
            set
            {
                // Invalidate after each change requests a repaint so the new border width or
                // colour can be drawn.
                borderDrawer.BorderWidth = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public Color BorderColor
        {
            get { return borderDrawer.BorderColor; }
            set
            {
                borderDrawer.BorderColor = value;
                Invalidate();
            }
        }

    }
}
