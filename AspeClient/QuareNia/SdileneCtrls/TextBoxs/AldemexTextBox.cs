/*
 * Wraps a borderless WinForms TextBox in a Panel whose background shows as a thin border, left
 * visible by the Padding around a docked container and an inner panel. The constructor builds the
 * nesting (this control, then the container, then the white panel, then the text box) and then
 * lays the text box out by hand. The font handler measures a line height, and the resize handler
 * sizes the box and centers it inside the border. Most properties pass straight through to the
 * inner box, and the enabled and read-only states recolor both the panel and the box. The
 * PovinnePole flag turns the border red while the text is empty, and the inner box's key, leave
 * and click events are raised again as this control's own events.
 */
namespace QuareNia.SdileneCtrls.TextBoxs
{
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using QuareNia.SdileneCtrls.Properties;

  /// <summary>
  /// TextBox with a border.
  /// </summary>
  public class AldemexTextBox : Panel
  {
    #region Private fields

    /// <summary>
    /// Pokud je pole true, pak se textbox po opuštění prázdný textbox zbarví červeně
    /// </summary>
    private bool _PovinnePole = false;

    /// <summary>TextBox</summary>
    private TextBox textBox;

    /// <summary>Panel background</summary>
    private Panel panel;

    /// <summary>String text</summary>
    private string text;

    /// <summary>Char passwordChar</summary>
    private char passwordChar;

    /// <summary>HorizontalAlignment align</summary>
    private HorizontalAlignment align;

    /// <summary>Boolean enabled</summary>
    private bool enabled;

    /// <summary>Int32 selectionStart</summary>
    private int selectionStart;

    /// <summary>CharacterCasing characterCasing</summary>
    private CharacterCasing characterCasing;

    private System.ComponentModel.IContainer components;

    #endregion

    public AldemexTextBox()
    {
      // DoubleBuffered draws into an off-screen buffer first, which reduces flicker when the
      // border color changes and the control is invalidated.
      this.DoubleBuffered = true;

      // Initial border color is grey (204,204,204), the same as the borderColor field default and
      // the value the required-field check falls back to.
      this.BackColor = Color.FromArgb(204, 204, 204);

      // Both handlers are hooked before Font and Size are set below, so those assignments already
      // trigger layout when they change a value; the explicit calls at the end of the constructor
      // cover the case where nothing changes.
      this.Resize += this.UserControl1_Resize;
      this.FontChanged += this.BorderTextBox_FontChanged;

      // Create panel with textbox:
      this.panel = new Panel() {
        BackColor = SystemColors.Window, Dock = DockStyle.Fill
      };

      // Location and size here are placeholders; with AutoSize off the height can be set freely,
      // and BorderTextBox_FontChanged and UserControl1_Resize replace both later.
      this.textBox = new TextBox() {
        BorderStyle = BorderStyle.None,
        Location = new Point(-1, -1),
        Anchor = AnchorStyles.Top | AnchorStyles.Left,
        AutoSize = false
      };

      // Text changes drive the required-field coloring; the other handlers raise the inner box's
      // events again on this control, so callers can subscribe on the wrapper instead of on
      // txtBox.
      this.textBox.TextChanged += this.AldemexTextBox2_TextChanged;
      this.textBox.KeyDown += this.textBox_KeyDown;
      this.textBox.Leave += this.textBox_Leave;
      this.textBox.MouseClick += this.textBox_MouseClick;
      this.textBox.EnabledChanged += this.textBox_EnabledChanged;
      this.textBox.KeyPress += this.textBox_KeyPress;

      // Put the panel into a container:
      var container = new ContainerControl() {
        Dock = DockStyle.Fill, Padding = new Padding(0)
      };
      this.panel.Controls.Add(this.textBox);
      container.Controls.Add(this.panel);
      // The container docks to fill the client area inside Padding, so whatever the Padding leaves
      // uncovered shows this control's BackColor as the border.
      this.Controls.Add(container);

      // A 1px border means Padding of 1 on every side, so the control is sized 2px larger than the
      // text box in each direction.
      this.actualBorderWidth = 1;
      this.Padding = new Padding(this.actualBorderWidth);
      this.Font = SystemFonts.DefaultFont;
      this.Size = new Size(this.textBox.Width + 2, this.textBox.Height + 2);

      // Runs layout and height measurement once; BorderTextBox_FontChanged calls
      // UserControl1_Resize again after changing the box height, so the final position uses the
      // measured height.
      this.UserControl1_Resize(null, null);
      this.BorderTextBox_FontChanged(null, null);
    }

    #region Color management

    /// <summary>Gets or sets background color of the inner text box.</summary>
    public Color TextBoxColor
    {
      get
      {
        return this.textBox.BackColor;
      }

      set
      {
        this.textBox.BackColor = value;
      }
    }

    /// <summary>
    /// Assigning another panel only changes which panel the color code writes to; the new panel is
    /// not added to the control tree here.
    /// </summary>
    public Panel BackColorPanel
    {
      get
      {
        return this.panel;
      }
      
      set
      {
        this.panel = value;
      }
    }

    #endregion Color management

    #region Handlers

    /// <summary>
    /// Uses the same coloring rule as the EnabledChanged handler: Control color for both the panel
    /// and the box when disabled or read-only, white otherwise.
    /// </summary>
    private void AldemexTextBox_Load(object sender, EventArgs e)
    {
      if (!this.textBox.Enabled || this.ReadOnly) {
        this.panel.BackColor = SystemColors.Control;
        this.textBox.BackColor = SystemColors.Control;
      }
      else {
        this.panel.BackColor = Color.White;
        this.textBox.BackColor = Color.White;
      }
    }

    /// <summary>
    /// textBox Enabled handler
    /// </summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">EventArgs e</param>
    private void textBox_EnabledChanged(object sender, System.EventArgs e)
    {
      // Caches the new state before recoloring; ReadOnly here is this class's property, which
      // reads the inner box.
      this.enabled = this.textBox.Enabled;
      if (!this.enabled || this.ReadOnly) {
        this.panel.BackColor = SystemColors.Control;
        this.textBox.BackColor = SystemColors.Control;
      }
      else {
        this.panel.BackColor = Color.White;
        this.textBox.BackColor = Color.White;
      }
    }

    /// <summary>Inner TextBox</summary>
    public TextBox txtBox
    {
      get
      {
        return this.textBox;
      }
      // The setter only swaps the reference; the handlers and parent set in the constructor stay
      // on the original box.
      set
      {
        this.textBox = value;
      }
    }

    /// <summary>Leave handler: raises Leave event</summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">EventArgs e</param>
    private void textBox_Leave(object sender, EventArgs e)
    {
      // Raises the inner box's Leave again as this control's Leave, so subscribers of the wrapper
      // see focus leaving the text.
      this.OnLeave(e);
    }

    /// <summary>KeyDown handler: raises KeyDown event</summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">KeyEventArgs e</param>
    private void textBox_KeyDown(object sender, KeyEventArgs e)
    {
      this.OnKeyDown(e);
    }

    #endregion

    #region Events

    /// <summary>TextBox TextChanged event.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">EventArgs</param>
    private void AldemexTextBox2_TextChanged(object sender, System.EventArgs e)
    {
      // OnTextChanged runs first, so TextChanged subscribers of the wrapper see the new text
      // before the border color is updated.
      this.OnTextChanged(e);
      // When the field is required and empty, the border turns red (255,100,100), and Invalidate
      // runs only when the color actually changes. If that test fails and the border is red, it
      // returns to the fixed grey (204,204,204), not to BorderColor.
      if(this._PovinnePole &&
            string.IsNullOrEmpty(this.Text) &&
            this.BackColor != Color.FromArgb(255, 100, 100))
      {
        this.BackColor = Color.FromArgb(255, 100, 100);
        this.Invalidate();
      }
      else if (this.BackColor == Color.FromArgb(255, 100, 100))
      {
        this.BackColor = Color.FromArgb(204, 204, 204);
        this.Invalidate();
      }
    }

    /// <summary>MouseClick handler: raises Click event</summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">EventArgs e</param>
    private void textBox_MouseClick(object sender, System.EventArgs e)
    {
      // A mouse click inside the inner box is reported as this control's Click.
      this.OnClick(e);
    }

    /// <summary>KeyPress handler: raises KeyPress event</summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">EventArgs e</param>
    private void textBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      this.OnKeyPress(e);
    }

    #endregion

    #region Public Methods

    public void RaisniLeave()
    {
      // Leave handlers receive null as their event args here.
      this.OnLeave(null);
    }

    /// <summary>gets Focus status</summary>
    public override bool Focused
    {
      get
      {
        // Reports the inner box's focus, because keyboard focus sits there rather than on the
        // wrapper panel.
        return this.textBox.Focused;
      }
    }

    #endregion

    /// <summary>
    /// P/Invoke declaration of GDI's CreateRoundRectRgn, which returns a region handle for a
    /// rectangle with corners rounded by the given ellipse size.
    /// </summary>
    [DllImport("Gdi32.dll", CharSet = CharSet.Auto, SetLastError = false, ExactSpelling = true)]
    private static extern IntPtr CreateRoundRectRgn(
      int nLeftRect,
      int nTopRect,
      int nRightRect,
      int nBottomRect,
      int nWidthEllipse,
      int nHeightEllipse);

    #region Private fields

    private bool _EmptyORFull = true;

    private int actualBorderWidth = 1;

    /// <summary>
    /// Default border color, matching the grey BackColor set in the constructor.
    /// </summary>
    private Color borderColor = Color.FromArgb(204, 204, 204);

    #endregion

    /// <summary>OnFontChanged</summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">EventArgs e</param>
    private void BorderTextBox_FontChanged(object sender, System.EventArgs e)
    {
      // Applies only to a single-line box; for a multiline box UserControl1_Resize takes the
      // height from the control instead.
      if (!this.Multiline)
      {
        using (var g = this.CreateGraphics())
        {
          // Measures a sample with an accented capital and a descender, so the height spans the
          // full glyph range. The result is rounded and 1px is added: a measured 14.6 gives
          // (int)15.1 = 15, plus 1 = 16.
          var fontHeight = g.MeasureString("Řg", this.Font);
          // always adds plus 1px:
          this.textBox.Height = (int) ((fontHeight.Height) + 0.5) + 1;
        }
      }

      // Re-centers the box after its height changes.
      this.UserControl1_Resize(null, null);
    }

    /// <summary>Resize handler: repositions the TextBox</summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">EventArgs e</param>
    private void UserControl1_Resize(object sender, EventArgs e)
    {
      if (!this.Multiline)
      {
        // Coordinates are inside the inner panel. The width leaves 4px on the left and 6px plus
        // the right padding on the right, and y centers the box with 1px trimmed. For example,
        // Width 100, Height 23, border 1 and box height 16 give width 100-4-1-6 = 89, x = 5 and y
        // = (23-16-1)/2 = 3.
        this.textBox.Size = new Size(this.Width - 4 - this.Padding.Right - 6, this.textBox.Height);
        this.textBox.Location = new Point(
          4 + this.Padding.Left,
          (this.Height - this.textBox.Height - 1) / 2);
      }
      else
      {
        // A multiline box fills the height inside the top and bottom padding, starting at the top
        // padding.
        this.textBox.Size = new Size(this.Width - 4 - this.Padding.Right - 6, this.Height - this.Padding.Top - this.Padding.Bottom );
        this.textBox.Location = new Point(
          4 + this.Padding.Left,
          this.Padding.Top );
      }
    }

    #region Properties

    /// <summary>Get/Set the message to be displayed.</summary>
    [Browsable(true)]
    [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
    public override string Text
    {
      get
      {
        // The getter reads the inner box, so typed text is returned; the text field only keeps the
        // last value passed to this setter.
        return this.textBox.Text;
      }
      set
      {
        this.text = value;
        // Setting the text raises the inner TextChanged, and with it the required-field check.
        this.textBox.Text = this.text;
      }
    }

    /// <summary>Set PasswordChar (valid only if Multiline == false)</summary>
    [Browsable(true)]
    public char PasswordChar
    {
      get
      {
        return this.textBox.PasswordChar;
      }
      set
      {
        this.passwordChar = value;
        this.textBox.PasswordChar = this.passwordChar;
      }
    }

    /// <summary>Get/Set text AlignmentHorizontal property</summary>
    [Browsable(true)]
    public HorizontalAlignment TextAlign
    {
      get
      {
        return this.textBox.TextAlign;
      }
      set
      {
        this.align = value;
        this.textBox.TextAlign = this.align;
      }
    }

    /// <summary>Enable/disable textbox...</summary>
    [Browsable(true)]
    public bool Enabled
    {
      get
      {
        return this.textBox.Enabled;
      }
      set
      {
        // Only the inner box is switched on or off; both backgrounds become Control grey when
        // disabled or read-only and white otherwise.
        this.enabled = value;
        this.textBox.Enabled = this.enabled;
        if (!this.enabled || this.ReadOnly) {
          this.panel.BackColor = SystemColors.Control;
          this.textBox.BackColor = SystemColors.Control;
        }
        else {
          this.panel.BackColor = Color.White;
          this.textBox.BackColor = Color.White;
        }
      }
    }

    [Browsable(true)]
    public int SelectionStart
    {
      get
      {
        return this.textBox.SelectionStart;
      }
      set
      {
        this.selectionStart = value;
        this.textBox.SelectionStart = this.selectionStart;
      }
    }

    /// <summary>Boolean EmptyORFull</summary>
    public bool EmptyORFull
    {
      get
      {
        return this._EmptyORFull;
      }
      set
      {
        // Repaints only on a real change, so setting the same value again causes no repaint.
        if (this._EmptyORFull != value)
        {
          this._EmptyORFull = value;
          this.Invalidate();
        }
        else
        {
          this._EmptyORFull = value;
        }
      }
    }

    [Browsable(true)]
    public CharacterCasing CharacterCasing
    {
      get
      {
        return this.textBox.CharacterCasing;
      }
      set
      {
        this.characterCasing = value;
        this.textBox.CharacterCasing = this.characterCasing;
      }
    }

    [Browsable(true)]
    public bool ReadOnly
    {
      get
      {
        return this.textBox.ReadOnly;
      }
      set
      {
        // Uses SystemColors.Window for the editable case, whereas the Enabled setter and the
        // EnabledChanged handler use Color.White.
        this.textBox.ReadOnly = value;
        if (this.textBox.ReadOnly || !this.Enabled)
        {
          this.panel.BackColor = SystemColors.Control;
          this.textBox.BackColor = SystemColors.Control;
        }
        else
        {
          this.panel.BackColor = SystemColors.Window;
          this.textBox.BackColor = SystemColors.Window;
        }
      }
    }

    [Browsable(true)]
    public int MaxLength
    {
      get
      {
        return this.textBox.MaxLength;
      }
      set
      {
        this.textBox.MaxLength = value;
      }
    }

    [Browsable(true)]
    public bool Multiline
    {
      get
      {
        return this.textBox.Multiline;
      }
      set
      {
        // Re-runs the height measurement and layout, which switch between the single-line and
        // multiline branches.
        this.textBox.Multiline = value;
        this.BorderTextBox_FontChanged(null, null);
      }
    }

    [Browsable(true)]
    [DefaultValue(1)]
    public int BorderWidth
    {
      get
      {
        return this.actualBorderWidth;
      }
      set
      {
        // Padding equal to the width on every side is what shows this control's background as the
        // border; layout and repaint follow so the box fits the new inner area.
        this.actualBorderWidth = value;
        this.Padding = new Padding(this.actualBorderWidth);
        this.UserControl1_Resize(null, null);
        this.Invalidate();
      }
    }

    [Browsable(true)]
    [DefaultValue(typeof(Color), "0xCDCDCD")]
    public Color BorderColor
    {
      get
      {
        return this.borderColor;
      }
      set
      {
        // The border is this control's background, so the color is written to BackColor. A
        // required, empty field later replaces it with red, and clearing the red writes grey, not
        // this value.
        this.borderColor = value;
        this.BackColor = this.borderColor;
        this.Invalidate();
      }
    }

    [Browsable(true)]
    [DefaultValue(typeof(SystemColors), "ControlText")]
    public override Color ForeColor
    {
      get
      {
        return this.textBox.ForeColor;
      }
      set
      {
        // Text color belongs to the inner box, and the getter reads it from there.
        this.textBox.ForeColor = value;
        this.Invalidate();
      }
    }

    [Browsable(false)]
    [DefaultValue(typeof(Color), "0xCDCDCD")]
    public override Color BackColor
    {
      // This auto-implemented override keeps the value in this class's own backing field, and all
      // the border coloring here reads and writes through it.
      get;
      set;
    }

    /// <summary>
    /// sets/gets whether tabbing can enter/leave the textbox
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(Boolean), "True")]
    public bool TabStop
    {
      get
      {
        return this.textBox.TabStop;
      }
      set
      {
        // Tab navigation stops on the inner box, so the flag is applied there.
        this.textBox.TabStop = value;
      }
    }

    [Browsable(true)]
    public bool PovinnePole
    {
      get
      {
        if (this._PovinnePole)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
      set
      {
        // Applying the flag recolors at once: an empty text turns the border red, and otherwise a
        // red border returns to grey (204,204,204).
        this._PovinnePole = value;

        if(this._PovinnePole &&
            this.Text == "" &&
            this.BackColor != Color.FromArgb(255, 100, 100))
        {
          this.BackColor = Color.FromArgb(255, 100, 100);
          this.Invalidate();
        }
        else if (this.BackColor == Color.FromArgb(255, 100, 100))
        {
          this.BackColor = Color.FromArgb(204, 204, 204);
          this.Invalidate();
        }
      }
    }

    #endregion

    /// <summary>Select all text in Textbox.</summary>
    public void SelectAll()
    {
      this.textBox.SelectAll();
    }

    /// <summary>Clears the textbox.</summary>
    public void Clear()
    {
      this.textBox.Clear();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the component container only when managed state is being disposed and
      // InitializeComponent has created it.
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
