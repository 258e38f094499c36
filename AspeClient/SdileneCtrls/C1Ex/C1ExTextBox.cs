using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Win.C1Input;
using System.Globalization;
using C1.Win.C1FlexGrid;

namespace AspeClient.SdileneCtrls.C1Ex
{
    /// <summary>
    /// Text box control s možností zarámování a barevného podbarvení pole
    /// </summary>
    public partial class C1ExTextBox : UserControl, ISupportInitialize
    {

        #region Promìnné

        C1.Win.C1Input.C1TextBox textBox;
        private Panel panel;
        bool _PovinnePole;
        

        #endregion

        #region Pøedání DllImport do Visual Studia

        [DllImport("user32")]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);

        #endregion

        #region Pøístupové metody

        public C1TextBox box
        {
            get { return textBox; }
            set { textBox = value; }
        }

        /// <summary>
        /// Nastavuje, jestli je povinné pole vyplnìné - pokud povinné pole není vyplnìné, nastaví se pozadí na baravu podle èíslo povinného pole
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
                // Red is applied only while the field is required and its Text is empty. Writing
                // the same value again does nothing if the field is already red.
                if (_PovinnePole && Text == "" && BackColor != Color.FromArgb(255, 100, 100))
                {
                    this.BackColor = Color.FromArgb(255, 100, 100);
                    // BackColor is an auto-property here, so setting it does not repaint the
                    // control. The explicit Invalidate is what shows the change.
                    this.Invalidate();
                }
                else if (BackColor == Color.FromArgb(255, 100, 100))
                {
                    this.BackColor = Color.FromArgb(204, 204, 204);
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Tlouška okraje
        /// </summary>
        int round = 6;
        /// <summary>
        /// Nastavuje šíøku okraje
        /// </summary>
        private int actualBorderWidth = 1;
        /// <summary>
        /// Barva okraje
        /// </summary>
        private Color borderColor = Color.FromArgb(255, 204, 204, 204);

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public C1ExTextBox()
        {
            this.DoubleBuffered = true;

            // The handlers are attached before Font and Size are set below. Those assignments
            // therefore already run the height measurement and the layout.
            this.Resize += new System.EventHandler(this.UserControl1_Resize);
            this.FontChanged += new EventHandler(BorderTextBox_FontChanged);

            panel = new Panel { BackColor = SystemColors.Window, Dock = DockStyle.Fill };
            
            textBox = new C1.Win.C1Input.C1TextBox();
            textBox.BorderStyle = BorderStyle.None;
            // This position is temporary. UserControl1_Resize recomputes it on every resize.
            textBox.Location = new Point(-1, -1);
            textBox.AutoSize = false;
            textBox.Margins = new Margins(0, 2, 0, 0);
            // ValueChanged is raised on every edit, not only when the value is committed. This
            // lets the required-field colour follow each keystroke.
            textBox.ValueChangedBehavior = ValueChangedBehaviorEnum.OnAnyChange;
            // This control's BackColor is the border colour. It shows only in the Padding band
            // around the docked container.
            BackColor = Color.FromArgb(255, 204, 204, 204);

            textBox.TextChanged += new EventHandler(AspeTextBox2_TextChanged);
            textBox.ValueChanged += new EventHandler(textBox_ValueChanged);
            textBox.Formatting += new FormatEventHandler(textBox_Formatting);
            textBox.CultureInfoSetup += new CultureInfoSetupEventHandler(textBox_CultureInfoSetup);
            textBox.KeyUp += new KeyEventHandler(textBox_KeyUp);
            textBox.EnabledChanged += new EventHandler(textBox_EnabledChanged);
            // Read-only and disabled states use the same handler, so both give the grey Control
            // background.
            textBox.ReadOnlyChanged += new EventHandler(textBox_EnabledChanged);

            Control c = new ContainerControl { Dock = DockStyle.Fill, Padding = new Padding(0) };
            panel.Controls.Add(textBox);
            c.Controls.Add(panel);
            this.Controls.Add(c);

            this.actualBorderWidth = 1;
            // The padding width equals the border width. The filled container sits inside it, so
            // the padding is the visible frame.
            this.Padding = new Padding(this.actualBorderWidth);
            this.Font = SystemFonts.DefaultFont;
            // This allows one pixel on each side of the inner box, matching the initial border
            // width of 1.
            this.Size = new Size(textBox.Width + 2, textBox.Height + 2);
        }

        #endregion

        #region EventHandlers


        bool enabled; //promìnné používaná v metodì - nelze použít Enabled, protože se rekurzivnì pøenastaví
        void textBox_EnabledChanged(object sender, EventArgs e)
        {
            enabled = textBox.Enabled;
            // Disabled or read-only gives grey, and editable gives white. Both the panel and the
            // inner box are coloured so no seam shows.
            if (!enabled || ReadOnly)
            {
                panel.BackColor = System.Drawing.SystemColors.Control;
                textBox.BackColor = SystemColors.Control;
            }
            else
            {
                panel.BackColor = Color.White;
                textBox.BackColor = Color.White;
            }
        }


        /// <summary>
        /// Funkce na posunutí do dalšího textboxu po stisknutí klávesy enter
        /// </summary>
        /// <param name="sender">Objekt, který volá event</param>
        /// <param name="e">Argumenty eventu</param>
        void textBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a plain Enter matches KeyData. Shift+Enter or Ctrl+Enter do not move focus.
            // Sending Tab moves focus to the next control in tab order.
            if (e.KeyData == Keys.Return)
                SendKeys.Send("{TAB}");
        }
        #region ISupportInitialize

        /// <summary>
        /// Není implementováno
        /// </summary>
        public void BeginInit() { }

        /// <summary>
        /// Není implementováno
        /// </summary>
        public void EndInit() { }

        #endregion

        #region TextBox1

        bool _je_zmenen;
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Funkce používaná v metodì LostFocus protože v té se nedá pøistupovat k pøedchozí a nová hodnotì
        /// </summary>
        public bool JeZmenen
        {
            get
            {
                return _je_zmenen;
            }
        }

        /// <summary>
        /// Funkce, která se volá ve chvíli, kdy jsou zformátována data s informacemi
        /// o aktuální kultuøe (CultureInfo) pro typy DateTime a Numeric
        /// </summary>
        public event CultureInfoSetupEventHandler CultureInfoSetup;
        private void textBox_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
        {
            // The inner box is passed on as sender. Handlers receive the C1TextBox, not this
            // control.
            if (CultureInfoSetup != null)
                CultureInfoSetup(sender, e);
        }

        /// <summary>
        /// Funkce, která se volá pøed samotným naformátováním dat
        /// </summary>
        public event C1.Win.C1Input.FormatEventHandler Formatting;
        private void textBox_Formatting(object sender, C1.Win.C1Input.FormatEventArgs e)
        {
            // As with CultureInfoSetup, the sender is the inner C1TextBox.
            if (Formatting != null)
                Formatting(sender, e);
        }

        /// <summary>
        /// Funkce pro nastavení barvy povinného pole
        /// </summary>
        /// <param name="sender">Objekt, který volá event</param>
        /// <param name="e">Argumenty eventu</param>
        void textBox_ValueChanged(object sender, EventArgs e)
        {
            // Subscribers run before the colour is updated, so they still see the previous
            // BackColor.
            if (ValueChanged != null)
                ValueChanged(sender, e);
            if (_PovinnePole)
            {
                // A field counts as empty when its value is null, DBNull or a decimal 0. Zero of
                // any other numeric type counts as filled.
                if (Value == null || Value == DBNull.Value || (Value is decimal && (decimal)Value == 0))
                {
                    if (this.BackColor != Color.FromArgb(255, 100, 100))
                    {
                        this.BackColor = Color.FromArgb(255, 100, 100);
                        this.Invalidate();
                    }

                    // Returning here keeps the field red. Otherwise the reset below would clear
                    // it.
                    return;
                }
            }
            // Any non-empty value, or a field that is no longer required, turns red back to grey
            // 204,204,204. It does not restore a colour set through BorderColor.
            if (this.BackColor == Color.FromArgb(255, 100, 100))
            {
                this.BackColor = Color.FromArgb(204, 204, 204);
                this.Invalidate();
            }

        }


        /// <summary>
        /// Func when the value changes
        /// </summary>
        public virtual event EventHandler ValueChanged;

        #endregion

        #region Eventhandlers

        private void AspeTextBox2_TextChanged(object sender, EventArgs e)
        {
            // The inner box's TextChanged is raised again as this control's TextChanged, with the
            // same arguments.
            this.OnTextChanged(e);
        }

        private void BorderTextBox_FontChanged(object sender, EventArgs e)
        {
            // Measuring "Řg" covers both an accented capital and a descender, so the inner box is
            // tall enough for the full line. For example, a measured height of 13.6 gives
            // (int)(14.1) + 1 = 15 pixels. Reading Handle creates the window handle if it does not
            // exist yet.
            using (Graphics gp = CreateGraphics())
            {
                SizeF sf = gp.MeasureString("Řg", Font);
                textBox.Height = (int)(sf.Height + 0.5) + 1;
            }
            // Re-centre the inner box vertically, because its height has just changed.
            UserControl1_Resize(null, null);
        }

        #endregion

        #endregion

        #region Pøístupové vlastnosti

        /// <summary>
        /// Text ovládacího prvku
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override String Text { get { return textBox.Text; } }

        /// <summary>
        /// Nastavuje, zda-li se bude dát do ovladacího prvku zapisovat
        /// </summary>
        [Browsable(true)]
        public bool ReadOnly {
            get
            {
                return textBox.ReadOnly;
            }
            set
            {
                textBox.ReadOnly = value;
                // Setting ReadOnly on the inner box raises ReadOnlyChanged first. The panel colour
                // chosen here then overrides the one set by that handler.
                if (textBox.ReadOnly || !textBox.Enabled)
                {
                    panel.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                {
                    panel.BackColor = System.Drawing.SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Nastavuje nebo vrací, jestli je ovládací prvek povolen
        /// </summary>
        [Browsable(true)]
        public bool Enabled
        {
            get { return textBox.Enabled; }
            set
            {
                enabled = value;
                // Setting Enabled on the inner box raises EnabledChanged, which colours the panel
                // and the inner box before the lines below run.
                textBox.Enabled = enabled;
                if (!enabled || ReadOnly)
                {
                    textBox.BackColor = SystemColors.Control;
                }
                else
                {
                    panel.BackColor = System.Drawing.SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Vrací nebo nastavuje maximální poèet znakù, které lze zapsat do tohoto ovládacího prvku
        /// </summary>
        [Browsable(true)]
        public int MaxLength
        {
            get { return textBox.MaxLength; }
            set { textBox.MaxLength = value; }
        }

        /// <summary>
        /// Vrací nebo nastavuje text, který se zobrazí v ovládacím prvku, jsou-li jeho data Null nebo DbNull
        /// </summary>
        [Browsable(true)]
        public String NullText
        {
            get { return textBox.NullText; }
            set { textBox.NullText = value; }
        }

        /// <summary>
        /// Pokud je nastaveno na true, tak makebox pøevede prázdný øetìzec na Null místo DbNull
        /// </summary>
        [Browsable(true)]
        public bool EmptyAsNull
        {
            get { return textBox.EmptyAsNull; }
            set { textBox.EmptyAsNull = value; }
        }

        /// <summary>
        /// Funkce, která rozliší jestli je øetìzec case sensitive, nebo ne
        /// </summary>
        [Browsable(true)]
        public bool CaseSensitive
        {
            get { return textBox.CaseSensitive; }
            set { textBox.CaseSensitive = value; }
        }

        /// <summary>
        /// Hodnota slouží k urèení jestli se také kopírují literály pøi kopírování dat z ovládacího prvku
        /// </summary>
        [Browsable(true)]
        public bool CopyWithLiterals
        {
            get { return textBox.CopyWithLiterals; }
            set { textBox.CopyWithLiterals = value; }
        }

        /// <summary>
        /// Hodnota používaná pro typ DateTime
        /// </summary>
        [Browsable(true)]
        public bool CurrentTimeZone
        {
            get { return textBox.CurrentTimeZone; }
            set { textBox.CurrentTimeZone = value; }
        }

        /// <summary>
        /// Hodnota urèuje, jestli editbox je napsán na více øádkù
        /// </summary>
        [Browsable(true)]
        public bool Multiline
        {
            get { return textBox.Multiline; }
            set { textBox.Multiline = value; }
        }

        /// <summary>
        /// Hodnota používaná pro typ DateTime
        /// </summary>
        [Browsable(true)]
        public TimeSpan GMTOffset
        {
            get { return textBox.GMTOffset; }
            set { textBox.GMTOffset = value; }
        }

        /// <summary>
        /// Vrací nebo nastavuje znak, který se používá pøi zobrazování hesla pro jednoøádkové textové pole
        /// </summary>
        [Browsable(true)]
        public char PasswordChar
        {
            get { return textBox.PasswordChar; }
            set { textBox.PasswordChar = value; }
        }

        /// <summary>
        /// Nastavuje nebo vrací, jaké okraje budou u editboxu ukázány, zda jenom svislý, vodorovný, obojí, nebo žádný
        /// Funguje pouze pokud je Multiline nastaveno na true
        /// </summary>
        [Browsable(true)]
        public ScrollBars ScrollBars
        {
            get { return textBox.ScrollBars; }
            set { textBox.ScrollBars = value; }
        }

        /// <summary>
        /// Hodnota používaná pro typ DateTime
        /// </summary>
        [Browsable(true)]
        public bool TrimEnd
        {
            get { return textBox.TrimEnd; }
            set { textBox.TrimEnd = value; }
        }

        /// <summary>
        /// Hodnota používaná pro typ DateTime
        /// </summary>
        [Browsable(true)]
        public bool TrimStart
        {
            get { return textBox.TrimStart; }
            set { textBox.TrimStart = value; }
        }

        /// <summary>
        /// Hodnota urèuje, zda se budou pro formátování dat využívat kultura podle CultureInfo a literály
        /// </summary>
        [Browsable(true)]
        public bool UserCultureOverride
        {
            get { return textBox.UserCultureOverride; }
            set { textBox.UserCultureOverride = value; }
        }

        /// <summary>
        /// Hodnota urèuje, zda kdyby text nemohl být na konci textboxu zobrazen ale text pokraèoval, tak by se pøesunul na další øádek
        /// </summary>
        [Browsable(true)]
        public bool WordWrap
        {
            get { return textBox.WordWrap; }
            set { textBox.WordWrap = value; }
        }

        /// <summary>
        /// Vrací nebo nastavuje hodnotu textboxu
        /// </summary>
        [Browsable(true)]
        public Object Value
        {
            get { return textBox.Value; }
            // Setting Value through this property raises the inner ValueChanged. That also updates
            // the required-field colour.
            set { textBox.Value = value; }
        }

        /// <summary>
        /// Hodnota urèuje, zda textbox bude nastaven na prázdnou hodnotu DbNull
        /// </summary>
        [Browsable(true)]
        public bool AllowDbNull
        {
            get { return textBox.AllowDbNull; }
            set { textBox.AllowDbNull = value; }
        }

        /// <summary>
        /// Hodnota urèuje, jakou metodu budem využívat pro validaci pøi zadávání dat
        /// </summary>
        [Browsable(true)]
        public PreValidation PreValidation
        {
            get { return textBox.PreValidation; }
        }

        /// <summary>
        /// Z této vlastnosti je možné zjistit informace o chybì
        /// </summary>
        [Browsable(true)]
        public ErrorInfo ErrorInfo
        {
            get { return textBox.ErrorInfo; }
        }

        /// <summary>
        /// Hodnota urèuje formát dat pøi editaci 
        /// </summary>
        [Browsable(true)]
        public FormatInfo EditFormat
        {
            get { return textBox.EditFormat; }
        }

        /// <summary>
        /// Hodnota urèuje formát dat ve chvíli kdy se data už nepøepisují
        /// </summary>
        [Browsable(true)]
        public FormatInfo DisplayFormat
        {
            get { return textBox.DisplayFormat; }
        }

        /// <summary>
        /// Hodnota urèuje, jestli se již pøepsaná data mají pøevalidovat
        /// </summary>
        [Browsable(true)]
        public PostValidation PostValidation
        {
            get { return textBox.PostValidation; }
        }

        /// <summary>
        /// Informace o parsování dat
        /// </summary>
        [Browsable(true)]
        public ParseInfo ParseInfo
        {
            get { return textBox.ParseInfo; }
        }

        /// <summary>
        /// Informace o masce dat (pouze ten, ve kterém to bylo naformátováno)
        /// </summary>
        [Browsable(true)]
        public MaskInfo MaskInfo
        {
            get { return textBox.MaskInfo; }
        }

        /// <summary>
        /// Hodnota vrací nebo nastavuje masku
        /// </summary>
        [Browsable(true)]
        public String EditMask
        {
            get { return textBox.EditMask; }
            set { textBox.EditMask = value; }
        }

        /// <summary>
        /// Hodnota pro nastavení custom formátu
        /// </summary>
        [Browsable(true)]
        public String CustomFormat
        {
            get { return textBox.CustomFormat; }
            set { textBox.CustomFormat = value; }
        }

        /// <summary>
        /// Hodnota urèuje informace o cultuøe a formátování dat pro tento ovládací prvek
        /// </summary>
        [Browsable(true)]
        public CultureInfo CultureInfo
        {
            get { return textBox.CultureInfo; }
        }

        /// <summary>
        /// Hodnota urèuje ukazatel na kulturu v poli CultureInfoCollection
        /// </summary>
        [Browsable(true)]
        public int Culture
        {
            get { return textBox.Culture; }
            set { textBox.Culture = value; }
        }

        /// <summary>
        /// Zdroj dat
        /// </summary>
        [Browsable(true)]
        public Object DataSource
        {
            get { return textBox.DataSource; }
            // Data binding is passed straight to the inner box. Value, ValueChanged and the
            // required-field colouring all follow it.
            set { textBox.DataSource = value; }
        }

        /// <summary>
        /// Nastavuje, jestli se pøi stisknutí klávesy Tab v ovládacím prvku zadá tabulátor, nebo jestli se presune focus k dalšímu ovládacímu prvku v pøedepsaném poøadí
        /// </summary>
        [Browsable(true)]
        public bool AcceptsTab
        {
            get { return textBox.AcceptsTab; }
            set { textBox.AcceptsTab = value; }
        }

        /// <summary>
        /// Nastaví, jestli je do ovládacího prvku zadáváno datum
        /// </summary>
        [Browsable(true)]
        public bool DateTimeInput
        {
            get { return textBox.DateTimeInput; }
            set { textBox.DateTimeInput = value; }
        }

        /// <summary>
        /// Zarovnání textu v boxu
        /// </summary>
        [Browsable(true)]
        public HorizontalAlignment TextAlign
        {
            get { return textBox.TextAlign; }
            set { textBox.TextAlign = value; }
        }

        /// <summary>
        /// Vrací typ formátu, jsou-li data, jejich formát a jak se budou ovladacím prvkem parsovat
        /// </summary>
        [Browsable(true)]
        public FormatTypeEnum FormatType
        {
            get { return textBox.FormatType; }
            set { textBox.FormatType = value; }
        }

        /// <summary>
        /// Typ dat
        /// </summary>
        [Browsable(true)]
        public Type DataType { get { return textBox.DataType; } set { textBox.DataType = value; } }

        #endregion

        #region Okraj

        private void UserControl1_Resize(object sender, EventArgs e)
        {
            try
            {
                // The inner box is 10 pixels plus the right padding narrower than the control. For
                // example, a width of 100 with border 1 gives 100 - 4 - 1 - 6 = 89.
                textBox.Size = new Size(this.Width - 4 - this.Padding.Right - 6, textBox.Height);
                // Coordinates are relative to the panel. For example, height 22, inner height 15
                // and border 1 give y = 1 + (22 - 15 - 2) / 2 = 3 by integer division, and x = 4 +
                // 1 = 5.
                textBox.Location = new Point(4 + this.Padding.Left, 1 + (this.Height - this.textBox.Height - 2 * this.actualBorderWidth) / 2);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Funkce, která nastavuje šíøku okraje
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        public int BorderWidth
        {
            get
            {
                return actualBorderWidth;
            }
            set
            {
                actualBorderWidth = value;
                // The padding follows the border width, so the inner box must be re-centred. Its y
                // position depends on actualBorderWidth.
                this.Padding = new Padding(this.actualBorderWidth);
                UserControl1_Resize(null, null);
                Invalidate();
            }
        }
        /// <summary>
        /// Funkce, která nastavuje barvu okraje
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;

                // The painted colour follows BorderColor. The exception is 88,177,199, which is
                // painted as 76,125,178. The getter still returns the value that was passed in.
                BackColor = borderColor;
                // Color equality compares the stored ARGB value and whether the colour is named. A
                // named colour with the same RGB does not match.
                if (BackColor == Color.FromArgb(88, 177, 199))
                {
                    BackColor = Color.FromArgb(255, 76, 125, 178);
                }

                Invalidate();
            }
        }
        /// <summary>
        /// Nastavuje barvu pozadí
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(Color), "0xCDCDCD")]
        public override Color BackColor { get; set; }

        /// <summary>
        /// Baravu písma
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(SystemColors), "ControlText")]
        public override Color ForeColor
        {
            get
            {
                return textBox.ForeColor;
            }
            set
            {
                // The text colour lives on the inner box. This control keeps no ForeColor of its
                // own.
                textBox.ForeColor = value;

                Invalidate();
            }
        }
        #endregion

        #region Metody

        /// <summary>
        /// Funkce na oznaèení všech dat v ovládacím prvku
        /// </summary>
        public void SelectAll()
        {
            textBox.SelectAll();
        }

        /// <summary>
        /// Funkce pro vymazání textboxu
        /// </summary>
        public void Clear()
        {
            textBox.Clear();
        }

        #endregion

        /// <summary>
        /// Vrací true pokud má control focus. Pokud control zahrnuje podell je true i jeho pdolement s focusem
        /// </summary>
        public override bool Focused
        {
            get
            {
                // Focus is reported for the inner box, which is the only part of the control that
                // takes input.
                return textBox.Focused;
            }
        }

    }
}
