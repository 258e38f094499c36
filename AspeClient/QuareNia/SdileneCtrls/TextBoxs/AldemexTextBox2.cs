/*
 * A variant of the bordered text box: a borderless TextBox sits in a panel inside a docked
 * container, and this Panel's 2px Padding leaves its BackColor visible as the border. Unlike
 * AldemexTextBox, it uses a 14pt font and a blue border, measures a single-line height whatever
 * Multiline says, and always centers the box vertically. Only the inner box's text and enabled
 * changes are handled. Text changes are raised again and drive the red required-field coloring,
 * while enabled and read-only changes recolor only the background panel.
 */
namespace QuareNia.SdileneCtrls.TextBoxs
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Drawing.Design;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using System.Windows.Forms.Design;
  using QuareNia.SdileneCtrls.Properties;

  /// <summary>TextBox s rámečkem</summary>
  public class AldemexTextBox2 : Panel
  {
    #region Private fields

    /// <summary>TextBox Holder for TextBox fields</summary>
    private TextBox textBox;

    /// <summary>
    /// Pokud je pole true, pak se textbox po opuštění prázdný textbox zbarví červeně
    /// </summary>
    private bool _PovinnePole = false;

    /// <summary>Panel background</summary>
    private Panel panel;

    /// <summary>CharacterCasing characterCasing</summary>
    private CharacterCasing characterCasing;

    /// <summary>HorizontalAlignment text Alignment</summary>
    private HorizontalAlignment align;

    /// <summary>Int32 selectionStart</summary>
    private int selectionStart;

    /// <summary>String text editor</summary>
    private string text;

    /// <summary>
    /// Inner TextBox
    /// </summary>
    public TextBox box
    {
      get
      {
        return this.textBox;
      }
      // The setter only replaces the reference, so the handlers and parent set in the constructor
      // stay on the original box.
      set
      {
        this.textBox = value;
      }
    }

    #endregion

    public AldemexTextBox2()
    {
      // set double buffer to control (remove flickering)
      this.DoubleBuffered = true;

      // The initial border (76,125,178) differs from the borderColor field default (88,177,199);
      // BorderColor reaches BackColor only when its setter runs.
      this.BackColor = Color.FromArgb(76, 125, 178);
      this.Resize += this.UserControl1_Resize;
      this.FontChanged += this.BorderTextBox_FontChanged;

      // Create panel with textbox:
      this.panel = new Panel() {
        BackColor = SystemColors.Window, Dock = DockStyle.Fill
      };

      this.textBox = new TextBox() {
        BorderStyle = BorderStyle.None,
        Location = new Point(-1, -1),
        Anchor = AnchorStyles.Top | AnchorStyles.Left,
        AutoSize = false
      };

      // Only these two inner events are handled; key, click and leave events of the inner box are
      // not raised again on this control.
      this.textBox.TextChanged += this.AldemexTextBox2_TextChanged;
      this.textBox.EnabledChanged += this.textBox_EnabledChanged;

      // Put the panel into a container:
      var container = new ContainerControl() {
        Dock = DockStyle.Fill, Padding = new Padding(0)
      };
      this.panel.Controls.Add(this.textBox);
      container.Controls.Add(this.panel);
      this.Controls.Add(container);

      // A 2px border on each side makes the control 4px wider and taller than the text box.
      this.actualBorderWidth = 2;
      this.Padding = new Padding(this.actualBorderWidth);
      // The font is set after FontChanged is hooked, so the line height is measured for the 14pt
      // face.
      this.Font = new Font(DefaultFont.FontFamily, 14f);
      this.Size = new Size(this.textBox.Width + 4, this.textBox.Height + 4);

      // Explicit layout; the font handler runs resize again after computing the height.
      this.UserControl1_Resize(null, null);
      this.BorderTextBox_FontChanged(null, null);
    }

    private void textBox_EnabledChanged(object sender, EventArgs e)
    {
      // Only the background panel is recolored; the inner box keeps its own BackColor.
      if (!this.textBox.Enabled || this.ReadOnly) {
        this.panel.BackColor = SystemColors.Control;
      }else{
        this.panel.BackColor = Color.White;
      }
    }

    private void AldemexTextBox2_TextChanged(object sender, System.EventArgs e)
    {
      this.OnTextChanged(e);
      // Follows the same required-field rule as AldemexTextBox: red (255,100,100) when required
      // and empty. A red border is reset to grey (204,204,204) rather than to the blue
      // BorderColor.
      if (this._PovinnePole &&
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
    
    #region Properties

    /// <summary>Property for textbox CharacterCasing</summary>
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
        // Casing is enforced by the inner box; the field only records the last value set.
        this.textBox.CharacterCasing = this.characterCasing;
      }
    }

    /// <summary>Get/Set horizontal text alignment</summary>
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

    /// <summary>Get/Set SelectionStart</summary>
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

    /// <summary>Boolean property allowing multiline text</summary>
    [Browsable(true)]
    public bool Multiline
    {
      get
      {
        return this.textBox.Multiline;
      }
      set
      {
        // Changes the inner box only; the height recomputation that follows does not depend on
        // Multiline.
        this.textBox.Multiline = value;
        this.BorderTextBox_FontChanged(null, null);
      }
    }

    #endregion

    public bool EmptyORFull
    {
      get
      {
        return this._EmptyORFull;
      }

      set
      {
        // Repaints only when the flag actually changes.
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

    /// <summary>
    /// P/Invoke declaration of GDI's CreateRoundRectRgn, which returns a rounded-rectangle region
    /// handle.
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

    private int round = 6;

    /// <summary>
    /// Kept equal to the padding on each side by the BorderWidth setter.
    /// </summary>
    private int actualBorderWidth = 2;

    private Color borderColor = Color.FromArgb(88, 177, 199);

    #endregion

    private void BorderTextBox_FontChanged(object sender, EventArgs e)
    {
      // Unlike AldemexTextBox, this always uses the single-line height, even when Multiline is
      // set.
      using (var g = this.CreateGraphics())
      {
        // It always adds 1px:
          var fontHeight = g.MeasureString("Řg", this.Font);
          // For example, a measured height of 22.3 gives (int)22.8 = 22, plus 1 = 23.
          this.textBox.Height = (int) ((fontHeight.Height) + 0.5) + 1;
      }

      this.UserControl1_Resize(null, null);
    }

    #region Properties

    /// <summary>Property pro text</summary>
    [Browsable(true)]
    public override string Text
    {
      get
      {
        // Reads the inner box, so typed text is returned; the text field only holds the last value
        // set here.
        return this.textBox.Text;
      }
      set
      {
        this.text = value;
        this.textBox.Text = this.text;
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
        // Recolors only the background panel: Control grey when read-only or disabled, Window
        // otherwise. Enabled here is the base Control property.
        this.textBox.ReadOnly = value;
        if (this.textBox.ReadOnly || !this.Enabled)
        {
          this.panel.BackColor = SystemColors.Control;
        }
        else
        {
          this.panel.BackColor = SystemColors.Window;
        }
      }
    }

    /// <summary>Get/Set nastavení maximální délky (počtu) znaků</summary>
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

    #endregion
    #region Events Handlers

    /// <summary>User control on resizing, repozicionate TextBox</summary>
    /// <param name="sender">Object sender</param>
    /// <param name="e">EventArgs e</param>
    private void UserControl1_Resize(object sender, EventArgs e)
    {
      // The width leaves 4px plus the left padding on the left and 6px plus the right padding on
      // the right; y subtracts both borders before halving. For example, Height 30, box height 23
      // and border 2 give y = (30-23-4)/2 = 1 with integer division, and x = 6.
      this.textBox.Size = new Size(this.Width - 4 - this.Padding.Right - 6, this.textBox.Height);
      this.textBox.Location = new Point(
        4 + this.Padding.Left,
        (this.Height - this.textBox.Height - 2 * this.actualBorderWidth) / 2);
    }

    /// <summary>
    /// Get/set width of border..
    /// </summary>
    [Browsable(true)]
    [DefaultValue(2)]
    public int BorderWidth
    {
      get
      {
        return this.actualBorderWidth;
      }
      set
      {
        // Padding on every side sets the visible border strip; layout and repaint follow so the
        // box fits the new inner area.
        this.actualBorderWidth = value;
        this.Padding = new Padding(this.actualBorderWidth);
        this.UserControl1_Resize(null, null);
        this.Invalidate();
      }
    }

    /// <summary>
    /// Get/set color of border.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(Color), "0x58B1C7")]
    public Color BorderColor
    {
      get
      {
        return this.borderColor;
      }
      set
      {
        this.borderColor = value;
        // The border is this control's background; a required, empty field replaces it with red,
        // and clearing the red writes grey rather than this value.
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
        this.textBox.ForeColor = value;
        this.Invalidate();
      }
    }

    [Browsable(false)]
    [DefaultValue(typeof(Color), "0x58B1C7")]
    public override Color BackColor
    {
      // Auto-implemented override whose value lives in this class's backing field; the border and
      // required-field coloring go through it.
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
        this.textBox.TabStop = value;
      }
    }

    #endregion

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
        // red border returns to grey.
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

    #region Public Methods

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

    #endregion
  }
}
