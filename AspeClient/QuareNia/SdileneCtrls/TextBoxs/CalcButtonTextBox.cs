/*
 * A composite input made of a C1ExTextBox and a calculator-image button inside a panel whose 1px
 * Padding and grey background form the border. InitializeComponent builds and places both
 * children, with the text box stretching and the button anchored to the right. A button click goes
 * to OnThreeDotButtonClick subscribers, or only takes focus when there are none. EmptyORFull swaps
 * the button image, and BorderColor and ZarovnaniText write straight to the panel and the text
 * box.
 */
namespace QuareNia.SdileneCtrls.TextBoxs
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using C1.Win.C1Input;
  using QuareNia.SdileneCtrls.C1Ex;
  using AspeClient.SdileneCtrls;
  using QuareNia.SdileneCtrls.Properties;
  using System.Drawing;

  /// <summary>
  /// Text box with a calculator button.
  /// </summary>
  public class CalcButtonTextBox : QuareNia.Tools.AldemexBaseControl
  {
    private System.ComponentModel.IContainer components;

    private System.Data.DataSet ds = new System.Data.DataSet();

    private System.Windows.Forms.Timer timer1;

    private ucKategorieMultiColumnDropDown f;

    public System.Windows.Forms.Button buttonVyber;

    private int _Kod = -1;

    private bool vyplneno;

    /// <summary>
    /// Inner text box.
    /// </summary>
    public C1ExTextBox likeTextBox;

    private Panel panel1;

    /// <summary>
    /// Creates the control.
    /// </summary>
    public CalcButtonTextBox() {
      // Must run before any member that touches panel1, buttonVyber or likeTextBox, since it
      // creates them.
      this.InitializeComponent();
    }

    public void Zaokrouhli(int zaokrouhlit)
    {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcButtonTextBox));

      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.buttonVyber = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.likeTextBox = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.likeTextBox)).BeginInit();
      this.SuspendLayout();
      this.buttonVyber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonVyber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonVyber.BackColor = System.Drawing.Color.White;
      this.buttonVyber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonVyber.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.buttonVyber.ForeColor = System.Drawing.Color.White;
      this.buttonVyber.Image = QuareNia.SdileneCtrls.Properties.Resources.kal;
      this.buttonVyber.Location = new System.Drawing.Point(170, 1);
      this.buttonVyber.Margin = new System.Windows.Forms.Padding(0);
      this.buttonVyber.Name = "buttonVyber";
      this.buttonVyber.Size = new System.Drawing.Size(29, 21);
      this.buttonVyber.TabIndex = 8;
      this.buttonVyber.TabStop = false;
      this.toolTip.SetToolTipTitle(this.buttonVyber, "");
      this.buttonVyber.UseVisualStyleBackColor = false;
      this.buttonVyber.Click += new System.EventHandler(this.buttonVyber_Click);
      this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.panel1.Controls.Add(this.buttonVyber);
      this.panel1.Controls.Add(this.likeTextBox);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Margin = new System.Windows.Forms.Padding(0);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(1);
      this.panel1.Size = new System.Drawing.Size(200, 23);
      this.panel1.TabIndex = 9;
      this.toolTip.SetToolTipTitle(this.panel1, "");
      //
      // likeTextBox
      //
      this.likeTextBox.AcceptsTab = false;
      this.likeTextBox.AllowDbNull = true;
      this.likeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
      | System.Windows.Forms.AnchorStyles.Left)
      | System.Windows.Forms.AnchorStyles.Right)));
      this.likeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.likeTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.likeTextBox.BorderWidth = 0;
      this.likeTextBox.CaseSensitive = false;
      this.likeTextBox.CopyWithLiterals = true;
      this.likeTextBox.Culture = 0;
      this.likeTextBox.CurrentTimeZone = true;
      this.likeTextBox.CustomFormat = "";
      this.likeTextBox.DataSource = null;
      this.likeTextBox.DataType = typeof(string);
      this.likeTextBox.DateTimeInput = true;
      this.likeTextBox.EditMask = null;
      this.likeTextBox.EmptyAsNull = false;
      this.likeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.likeTextBox.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
      this.likeTextBox.GMTOffset = System.TimeSpan.Parse("00:00:00");
      this.likeTextBox.Location = new System.Drawing.Point(1, 1);
      this.likeTextBox.Margin = new System.Windows.Forms.Padding(0);
      this.likeTextBox.MaxLength = 32767;
      this.likeTextBox.Multiline = false;
      this.likeTextBox.Name = "likeTextBox";
      this.likeTextBox.NullText = "";
      this.likeTextBox.PasswordChar = '\0';
      this.likeTextBox.ReadOnly = false;
      this.likeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.likeTextBox.Size = new System.Drawing.Size(169, 21);
      this.likeTextBox.TabIndex = 7;
      this.likeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.toolTip.SetToolTipTitle(this.likeTextBox, "");
      this.likeTextBox.TrimEnd = true;
      this.likeTextBox.TrimStart = false;
      this.likeTextBox.UserCultureOverride = true;
      this.likeTextBox.Value = ((object)(resources.GetObject("likeTextBox.Value")));
      this.likeTextBox.WordWrap = true;
      //
      // CalcButtonTextBox
      //
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.panel1);
      this.Name = "CalcButtonTextBox";
      this.Size = new System.Drawing.Size(200, 23);
      this.toolTip.SetToolTipTitle(this, "");
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.likeTextBox)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    #region Událost  zmáčknutí tlačítka

    /// <summary>
    /// Function for handling button 3dot click. 
    /// </summary>
    /// <param name="sender">object of sender</param>
    public void buttonVyber_Click(object sender,EventArgs e)
    {
      // The event is null while nobody subscribes, and then the click only moves focus to the
      // button; subscribers receive the button, not this control, as sender.
      if (this.OnThreeDotButtonClick != null)
      {
        this.OnThreeDotButtonClick(sender);
      }
      else
      {
        this.buttonVyber.Focus();
      }
    }

    #endregion

    /// <summary>
    /// For button 3dot click.
    /// </summary>
    public delegate void ThreeDotButtonClick(object sender);

    /// <summary>
    /// For handling button 3dot click.
    /// </summary>
    public event ThreeDotButtonClick OnThreeDotButtonClick;

    public delegate void KodChangedHandler(object sender);

    public event KodChangedHandler KodChanged;

    /// <summary>
    /// For handling border color.
    /// </summary>
    /// <value>Border color</value>
    [Browsable(true)]
    [DefaultValue(typeof(Color), "0xCDCDCD")]
    public Color BorderColor
    {
      get
      {
        // The border is panel1's background showing through its 1px padding around the text box
        // and button.
        return this.panel1.BackColor;
      }
      set
      {
        this.panel1.BackColor = value;
      }
    }

    /// <summary>
    /// For handling field to be full/empty..
    /// </summary>
    /// <value>TRUE/FALSE</value>
    [Browsable(true)]
    [DefaultValue(false)]
    public bool EmptyORFull
    {
      get
      {
        return this.vyplneno;
      }
      set
      {
        this.vyplneno = value;
        // true shows the calculator2 image; false restores kal, the image set in
        // InitializeComponent.
        if (this.vyplneno)
        {
          this.buttonVyber.Image = Resources.calculator2;
        }
        else
        {
          this.buttonVyber.Image = Resources.kal;
        }
      }
    }

    public HorizontalAlignment ZarovnaniText {
      set {
        // Write-only: the alignment is pushed to the inner text box and read back from nowhere
        // else.
        this.likeTextBox.TextAlign = value;
      }
    }
  }
}
