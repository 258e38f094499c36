/*
 * Runs a two-page wizard for approving items that have a provisional price. Page 1 shows the items
 * loaded for the given variant and dodatek, with every row selected, and lets the user type a
 * definitive price; page 2 shows the selected rows next to protocol fields and a print button. The
 * constructor loads data and finds the protocol etapa, and it must do so before the protocol
 * number is generated from that etapa. The shared state is dsSeznam, bound to page 1, and
 * dsVybrane, rebuilt from it on each entry to page 2. Finish runs both checks and then sends
 * dsVybrane, with an added "zp" table, to the server in one call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeSdilene.Enums;

using C1.Win.C1FlexGrid;
using C1.Win.C1Input;

namespace AspeClient.Rozpocet
{
  public class frmSchvalPolSProzCenou : AspeBaseForm
  {
    #region Promenne
    private Crownwood.Magic.Controls.WizardControl wizardControl1;
    private Crownwood.Magic.Controls.WizardPage wizardPage1;
    private Crownwood.Magic.Controls.WizardPage wizardPage2;

    private System.ComponentModel.IContainer components = null;
    private C1.Win.C1FlexGrid.C1FlexGrid fgSeznam;
    private C1.Win.C1FlexGrid.C1FlexGrid fgVybrane;
    private Button btnPrint;
    private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZjistProt;
    private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatumVystaveni;
    private NumericUpDown nudRok;
    private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbCisloZP;
    private NumericUpDown nudMesic;
    private TableLayoutPanel tlpZjistProt;
    private Label lRok;
    private Label lCisloZP;
    private Label lDatumVystaveni;
    private Label lMesic;
    /// <summary>
    /// Variant that runs every query and server call in this form; it is also the source of the
    /// printed variant and stavba data.
    /// </summary>
    private IVarianta var = null;
    /// <summary>
    /// Starting node for both upward walks that look for an etapa: the protocol lookup and the
    /// print header.
    /// </summary>
    private IDodatek dod = null;
    /// <summary>
    /// Stays null unless najdiObjektSeZP finds an etapa that already has a z_zjist_prot row. The
    /// protocol panel, the number check and the "zp" row all depend on it being set.
    /// </summary>
    private IEtapa objektSeZP = null;
    /// <summary>
    /// Table 0 is bound directly as fgSeznam's DataSource, so edits in the grid write into this
    /// table.
    /// </summary>
    private DataSet dsSeznam;
    /// <summary>
    /// Rebuilt each time page 2 is entered. provedSchvaleni also appends a "zp" table to it just
    /// before the server call.
    /// </summary>
    private DataSet dsVybrane;
    /// <summary>
    /// Set only by naplnSeznamPolozekSProzCenou, and only when table 0 has at least one row. It
    /// stays false in the designer because loading is skipped there.
    /// </summary>
    private Boolean polNactene = false;
    /// <summary>
    /// Pixel widths: boolWidth for the fixed column 0, znWidth for code (znacka) columns, naWidth
    /// for name columns.
    /// </summary>
    private const int boolWidth = 20;
    private const int znWidth = 85;
    private const int naWidth = 115;

    /// <summary>
    /// Read-only view of polNactene, so the caller can tell after construction whether any items
    /// were loaded.
    /// </summary>
    public Boolean PolNactene
    {
      get { return polNactene; }
    }
    #endregion

    #region Konstruktor
    /// <summary>
    /// Fields var and dod must be set before any loading method runs, because each of them queries
    /// through these two objects.
    /// </summary>
    public frmSchvalPolSProzCenou(IVarianta varianta, IDodatek dodatek)
    {
      this.InitializeComponent();
      var = varianta;
      dod = dodatek;
      // The wizard shows the title of the current page, beginning with page 1; SelectionChanged
      // updates it on later page changes.
      this.wizardControl1.Title = this.wizardPage1.Title;
      // Next starts disabled; povolPokracovani enables it later once at least one row is selected.
      this.wizardControl1.NextButton.Enabled = false;

      // Data loading runs only at runtime. In the designer, var and dod are not used, and the
      // fields keep their designer values.
      if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
      {
        // Must run before vygenerujCisloZP, which reads objektSeZP to decide whether to generate a
        // number at all.
        najdiObjektSeZP();
        vygenerujCisloZP();
        dtpDatumVystaveni.Value = DateTime.Today;
        // The protocol month and year default to today's date, independently of the generated
        // number. The user can change them, and provedSchvaleni sends the edited values.
        nudMesic.Value = DateTime.Today.Month;
        nudRok.Value = DateTime.Today.Year;
        // Runs last, so povolPokracovani at its end sees the controls and the wizard already
        // initialised.
        naplnSeznamPolozekSProzCenou();
      }

      // The alternating styles are added after loading, and fg_OwnerDrawCell looks them up by name
      // on every draw.
      fgSeznam.Styles.Add("lichy").BackColor = Color.White;
      // 0xCC gray is the same 204,204,204 gray used for the protocol input backgrounds.
      fgSeznam.Styles.Add("sudy").BackColor = Color.FromArgb(0xCC, 0xCC, 0xCC);
      fgSeznam.Styles["lichy"].ForeColor = Color.Black;
      fgSeznam.Styles["sudy"].ForeColor = Color.Black;

      // Same pair of styles for the page-2 grid, because fg_OwnerDrawCell serves both grids and
      // reads the styles from whichever grid raised it.
      fgVybrane.Styles.Add("lichy").BackColor = Color.White;
      fgVybrane.Styles.Add("sudy").BackColor = Color.FromArgb(0xCC, 0xCC, 0xCC);
      fgVybrane.Styles["lichy"].ForeColor = Color.Black;
      fgVybrane.Styles["sudy"].ForeColor = Color.Black;
    }
    #endregion

    #region Windows kod
    /// <summary>
    /// Builds the control tree and wires the events: SelectionChanged, CancelClick and FinishClick
    /// on the wizard, AfterEdit and OwnerDrawCell on fgSeznam, OwnerDrawCell on fgVybrane, and
    /// Click on btnPrint.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSchvalPolSProzCenou));
      this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
      this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
      this.fgSeznam = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
      this.asPanelZjistProt = new AspeClient.SdileneCtrls.Expander.AspePanel();
      this.tlpZjistProt = new System.Windows.Forms.TableLayoutPanel();
      this.lRok = new System.Windows.Forms.Label();
      this.tbCisloZP = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
      this.dtpDatumVystaveni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
      this.nudRok = new System.Windows.Forms.NumericUpDown();
      this.nudMesic = new System.Windows.Forms.NumericUpDown();
      this.lCisloZP = new System.Windows.Forms.Label();
      this.lDatumVystaveni = new System.Windows.Forms.Label();
      this.lMesic = new System.Windows.Forms.Label();
      this.btnPrint = new System.Windows.Forms.Button();
      this.fgVybrane = new C1.Win.C1FlexGrid.C1FlexGrid();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.wizardPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fgSeznam)).BeginInit();
      this.wizardPage2.SuspendLayout();
      this.asPanelZjistProt.SuspendLayout();
      this.tlpZjistProt.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dtpDatumVystaveni)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudRok)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudMesic)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fgVybrane)).BeginInit();
      this.SuspendLayout();
      // 
      // errorProvider
      // 
      resources.ApplyResources(this.errorProvider, "errorProvider");
      // 
      // helpProvider
      // 
      resources.ApplyResources(this.helpProvider, "helpProvider");
      // 
      // wizardControl1
      // 
      resources.ApplyResources(this.wizardControl1, "wizardControl1");
      this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
      this.errorProvider.SetError(this.wizardControl1, resources.GetString("wizardControl1.Error"));
      this.helpProvider.SetHelpKeyword(this.wizardControl1, resources.GetString("wizardControl1.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.wizardControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardControl1.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.wizardControl1, resources.GetString("wizardControl1.HelpString"));
      this.errorProvider.SetIconAlignment(this.wizardControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardControl1.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.wizardControl1, ((int)(resources.GetObject("wizardControl1.IconPadding"))));
      this.wizardControl1.Name = "wizardControl1";
      this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
      this.wizardControl1.SelectedIndex = 0;
      this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
      this.toolTip.SetToolTip(this.wizardControl1, resources.GetString("wizardControl1.ToolTip"));
      this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
      this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
      this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
      this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
      this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
      // 
      // wizardPage1
      // 
      resources.ApplyResources(this.wizardPage1, "wizardPage1");
      this.wizardPage1.Controls.Add(this.fgSeznam);
      this.errorProvider.SetError(this.wizardPage1, resources.GetString("wizardPage1.Error"));
      this.wizardPage1.FullPage = false;
      this.helpProvider.SetHelpKeyword(this.wizardPage1, resources.GetString("wizardPage1.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.wizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage1.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.wizardPage1, resources.GetString("wizardPage1.HelpString"));
      this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.wizardPage1, ((int)(resources.GetObject("wizardPage1.IconPadding"))));
      this.wizardPage1.Name = "wizardPage1";
      this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
      this.toolTip.SetToolTip(this.wizardPage1, resources.GetString("wizardPage1.ToolTip"));
      this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
      // 
      // fgSeznam
      // 
      resources.ApplyResources(this.fgSeznam, "fgSeznam");
      this.fgSeznam.BackColor = System.Drawing.SystemColors.Window;
      this.fgSeznam.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
      this.errorProvider.SetError(this.fgSeznam, resources.GetString("fgSeznam.Error"));
      this.helpProvider.SetHelpKeyword(this.fgSeznam, resources.GetString("fgSeznam.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.fgSeznam, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fgSeznam.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.fgSeznam, resources.GetString("fgSeznam.HelpString"));
      this.errorProvider.SetIconAlignment(this.fgSeznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fgSeznam.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.fgSeznam, ((int)(resources.GetObject("fgSeznam.IconPadding"))));
      this.fgSeznam.Name = "fgSeznam";
      this.helpProvider.SetShowHelp(this.fgSeznam, ((bool)(resources.GetObject("fgSeznam.ShowHelp"))));
      this.fgSeznam.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
      this.toolTip.SetToolTip(this.fgSeznam, resources.GetString("fgSeznam.ToolTip"));
      this.toolTip.SetToolTipTitle(this.fgSeznam, resources.GetString("fgSeznam.ToolTipTitle"));
      this.fgSeznam.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgSeznam_AfterEdit);
      this.fgSeznam.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_OwnerDrawCell);
      // 
      // wizardPage2
      // 
      resources.ApplyResources(this.wizardPage2, "wizardPage2");
      this.wizardPage2.Controls.Add(this.asPanelZjistProt);
      this.wizardPage2.Controls.Add(this.btnPrint);
      this.wizardPage2.Controls.Add(this.fgVybrane);
      this.errorProvider.SetError(this.wizardPage2, resources.GetString("wizardPage2.Error"));
      this.wizardPage2.FullPage = false;
      this.helpProvider.SetHelpKeyword(this.wizardPage2, resources.GetString("wizardPage2.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.wizardPage2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage2.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.wizardPage2, resources.GetString("wizardPage2.HelpString"));
      this.errorProvider.SetIconAlignment(this.wizardPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage2.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.wizardPage2, ((int)(resources.GetObject("wizardPage2.IconPadding"))));
      this.wizardPage2.Name = "wizardPage2";
      this.wizardPage2.Selected = false;
      this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
      this.toolTip.SetToolTip(this.wizardPage2, resources.GetString("wizardPage2.ToolTip"));
      this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
      // 
      // asPanelZjistProt
      // 
      resources.ApplyResources(this.asPanelZjistProt, "asPanelZjistProt");
      this.asPanelZjistProt.BackColor = System.Drawing.Color.White;
      this.asPanelZjistProt.Controls.Add(this.tlpZjistProt);
      this.errorProvider.SetError(this.asPanelZjistProt, resources.GetString("asPanelZjistProt.Error"));
      this.asPanelZjistProt.HeaderHeight = ((short)(24));
      this.helpProvider.SetHelpKeyword(this.asPanelZjistProt, resources.GetString("asPanelZjistProt.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.asPanelZjistProt, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelZjistProt.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.asPanelZjistProt, resources.GetString("asPanelZjistProt.HelpString"));
      this.asPanelZjistProt.HomeLocation = new System.Drawing.Point(115, 277);
      this.asPanelZjistProt.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
      this.errorProvider.SetIconAlignment(this.asPanelZjistProt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelZjistProt.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.asPanelZjistProt, ((int)(resources.GetObject("asPanelZjistProt.IconPadding"))));
      this.asPanelZjistProt.Name = "asPanelZjistProt";
      this.helpProvider.SetShowHelp(this.asPanelZjistProt, ((bool)(resources.GetObject("asPanelZjistProt.ShowHelp"))));
      this.toolTip.SetToolTip(this.asPanelZjistProt, resources.GetString("asPanelZjistProt.ToolTip"));
      this.toolTip.SetToolTipTitle(this.asPanelZjistProt, resources.GetString("asPanelZjistProt.ToolTipTitle"));
      // 
      // tlpZjistProt
      // 
      resources.ApplyResources(this.tlpZjistProt, "tlpZjistProt");
      this.tlpZjistProt.Controls.Add(this.lRok, 2, 1);
      this.tlpZjistProt.Controls.Add(this.tbCisloZP, 1, 0);
      this.tlpZjistProt.Controls.Add(this.dtpDatumVystaveni, 1, 1);
      this.tlpZjistProt.Controls.Add(this.nudRok, 3, 1);
      this.tlpZjistProt.Controls.Add(this.nudMesic, 3, 0);
      this.tlpZjistProt.Controls.Add(this.lCisloZP, 0, 0);
      this.tlpZjistProt.Controls.Add(this.lDatumVystaveni, 0, 1);
      this.tlpZjistProt.Controls.Add(this.lMesic, 2, 0);
      this.errorProvider.SetError(this.tlpZjistProt, resources.GetString("tlpZjistProt.Error"));
      this.helpProvider.SetHelpKeyword(this.tlpZjistProt, resources.GetString("tlpZjistProt.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.tlpZjistProt, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tlpZjistProt.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.tlpZjistProt, resources.GetString("tlpZjistProt.HelpString"));
      this.errorProvider.SetIconAlignment(this.tlpZjistProt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tlpZjistProt.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.tlpZjistProt, ((int)(resources.GetObject("tlpZjistProt.IconPadding"))));
      this.tlpZjistProt.Name = "tlpZjistProt";
      this.helpProvider.SetShowHelp(this.tlpZjistProt, ((bool)(resources.GetObject("tlpZjistProt.ShowHelp"))));
      this.toolTip.SetToolTip(this.tlpZjistProt, resources.GetString("tlpZjistProt.ToolTip"));
      this.toolTip.SetToolTipTitle(this.tlpZjistProt, resources.GetString("tlpZjistProt.ToolTipTitle"));
      // 
      // lRok
      // 
      resources.ApplyResources(this.lRok, "lRok");
      this.errorProvider.SetError(this.lRok, resources.GetString("lRok.Error"));
      this.helpProvider.SetHelpKeyword(this.lRok, resources.GetString("lRok.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.lRok, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lRok.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.lRok, resources.GetString("lRok.HelpString"));
      this.errorProvider.SetIconAlignment(this.lRok, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lRok.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.lRok, ((int)(resources.GetObject("lRok.IconPadding"))));
      this.lRok.Name = "lRok";
      this.helpProvider.SetShowHelp(this.lRok, ((bool)(resources.GetObject("lRok.ShowHelp"))));
      this.toolTip.SetToolTip(this.lRok, resources.GetString("lRok.ToolTip"));
      this.toolTip.SetToolTipTitle(this.lRok, resources.GetString("lRok.ToolTipTitle"));
      // 
      // tbCisloZP
      // 
      resources.ApplyResources(this.tbCisloZP, "tbCisloZP");
      this.tbCisloZP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.tbCisloZP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.tbCisloZP.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
      this.tbCisloZP.EmptyORFull = true;
      this.errorProvider.SetError(this.tbCisloZP, resources.GetString("tbCisloZP.Error"));
      this.tbCisloZP.ForeColor = System.Drawing.SystemColors.WindowText;
      this.helpProvider.SetHelpKeyword(this.tbCisloZP, resources.GetString("tbCisloZP.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.tbCisloZP, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbCisloZP.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.tbCisloZP, resources.GetString("tbCisloZP.HelpString"));
      this.errorProvider.SetIconAlignment(this.tbCisloZP, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbCisloZP.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.tbCisloZP, ((int)(resources.GetObject("tbCisloZP.IconPadding"))));
      this.tbCisloZP.MaxLength = 32767;
      this.tbCisloZP.Multiline = false;
      this.tbCisloZP.Name = "tbCisloZP";
      this.tbCisloZP.PasswordChar = '\0';
      this.tbCisloZP.ReadOnly = false;
      this.tbCisloZP.SelectionStart = 0;
      this.helpProvider.SetShowHelp(this.tbCisloZP, ((bool)(resources.GetObject("tbCisloZP.ShowHelp"))));
      this.tbCisloZP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.tbCisloZP.TextBoxColor = System.Drawing.SystemColors.Window;
      this.toolTip.SetToolTip(this.tbCisloZP, resources.GetString("tbCisloZP.ToolTip"));
      this.toolTip.SetToolTipTitle(this.tbCisloZP, resources.GetString("tbCisloZP.ToolTipTitle"));
      // 
      // dtpDatumVystaveni
      // 
      resources.ApplyResources(this.dtpDatumVystaveni, "dtpDatumVystaveni");
      this.dtpDatumVystaveni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dtpDatumVystaveni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
      this.dtpDatumVystaveni.Checked = true;
      this.dtpDatumVystaveni.CustomFormat = null;
      this.errorProvider.SetError(this.dtpDatumVystaveni, resources.GetString("dtpDatumVystaveni.Error"));
      this.helpProvider.SetHelpKeyword(this.dtpDatumVystaveni, resources.GetString("dtpDatumVystaveni.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.dtpDatumVystaveni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtpDatumVystaveni.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.dtpDatumVystaveni, resources.GetString("dtpDatumVystaveni.HelpString"));
      this.errorProvider.SetIconAlignment(this.dtpDatumVystaveni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtpDatumVystaveni.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.dtpDatumVystaveni, ((int)(resources.GetObject("dtpDatumVystaveni.IconPadding"))));
      this.dtpDatumVystaveni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
      this.dtpDatumVystaveni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      this.dtpDatumVystaveni.Name = "dtpDatumVystaveni";
      this.dtpDatumVystaveni.NullValue = " ";
      this.dtpDatumVystaveni.ReadOnly = false;
      this.helpProvider.SetShowHelp(this.dtpDatumVystaveni, ((bool)(resources.GetObject("dtpDatumVystaveni.ShowHelp"))));
      this.toolTip.SetToolTip(this.dtpDatumVystaveni, resources.GetString("dtpDatumVystaveni.ToolTip"));
      this.toolTip.SetToolTipTitle(this.dtpDatumVystaveni, resources.GetString("dtpDatumVystaveni.ToolTipTitle"));
      this.dtpDatumVystaveni.Value = new System.DateTime(2014, 11, 21, 13, 14, 5, 903);
      // 
      // nudRok
      // 
      resources.ApplyResources(this.nudRok, "nudRok");
      this.errorProvider.SetError(this.nudRok, resources.GetString("nudRok.Error"));
      this.helpProvider.SetHelpKeyword(this.nudRok, resources.GetString("nudRok.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.nudRok, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("nudRok.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.nudRok, resources.GetString("nudRok.HelpString"));
      this.errorProvider.SetIconAlignment(this.nudRok, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nudRok.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.nudRok, ((int)(resources.GetObject("nudRok.IconPadding"))));
      this.nudRok.Maximum = new decimal(new int[] {
            2200,
            0,
            0,
            0});
      this.nudRok.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
      this.nudRok.Name = "nudRok";
      this.helpProvider.SetShowHelp(this.nudRok, ((bool)(resources.GetObject("nudRok.ShowHelp"))));
      this.toolTip.SetToolTip(this.nudRok, resources.GetString("nudRok.ToolTip"));
      this.toolTip.SetToolTipTitle(this.nudRok, resources.GetString("nudRok.ToolTipTitle"));
      this.nudRok.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
      // 
      // nudMesic
      // 
      resources.ApplyResources(this.nudMesic, "nudMesic");
      this.errorProvider.SetError(this.nudMesic, resources.GetString("nudMesic.Error"));
      this.helpProvider.SetHelpKeyword(this.nudMesic, resources.GetString("nudMesic.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.nudMesic, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("nudMesic.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.nudMesic, resources.GetString("nudMesic.HelpString"));
      this.errorProvider.SetIconAlignment(this.nudMesic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nudMesic.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.nudMesic, ((int)(resources.GetObject("nudMesic.IconPadding"))));
      this.nudMesic.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
      this.nudMesic.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.nudMesic.Name = "nudMesic";
      this.helpProvider.SetShowHelp(this.nudMesic, ((bool)(resources.GetObject("nudMesic.ShowHelp"))));
      this.toolTip.SetToolTip(this.nudMesic, resources.GetString("nudMesic.ToolTip"));
      this.toolTip.SetToolTipTitle(this.nudMesic, resources.GetString("nudMesic.ToolTipTitle"));
      this.nudMesic.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // lCisloZP
      // 
      resources.ApplyResources(this.lCisloZP, "lCisloZP");
      this.errorProvider.SetError(this.lCisloZP, resources.GetString("lCisloZP.Error"));
      this.helpProvider.SetHelpKeyword(this.lCisloZP, resources.GetString("lCisloZP.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.lCisloZP, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lCisloZP.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.lCisloZP, resources.GetString("lCisloZP.HelpString"));
      this.errorProvider.SetIconAlignment(this.lCisloZP, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lCisloZP.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.lCisloZP, ((int)(resources.GetObject("lCisloZP.IconPadding"))));
      this.lCisloZP.Name = "lCisloZP";
      this.helpProvider.SetShowHelp(this.lCisloZP, ((bool)(resources.GetObject("lCisloZP.ShowHelp"))));
      this.toolTip.SetToolTip(this.lCisloZP, resources.GetString("lCisloZP.ToolTip"));
      this.toolTip.SetToolTipTitle(this.lCisloZP, resources.GetString("lCisloZP.ToolTipTitle"));
      // 
      // lDatumVystaveni
      // 
      resources.ApplyResources(this.lDatumVystaveni, "lDatumVystaveni");
      this.errorProvider.SetError(this.lDatumVystaveni, resources.GetString("lDatumVystaveni.Error"));
      this.helpProvider.SetHelpKeyword(this.lDatumVystaveni, resources.GetString("lDatumVystaveni.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.lDatumVystaveni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lDatumVystaveni.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.lDatumVystaveni, resources.GetString("lDatumVystaveni.HelpString"));
      this.errorProvider.SetIconAlignment(this.lDatumVystaveni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lDatumVystaveni.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.lDatumVystaveni, ((int)(resources.GetObject("lDatumVystaveni.IconPadding"))));
      this.lDatumVystaveni.Name = "lDatumVystaveni";
      this.helpProvider.SetShowHelp(this.lDatumVystaveni, ((bool)(resources.GetObject("lDatumVystaveni.ShowHelp"))));
      this.toolTip.SetToolTip(this.lDatumVystaveni, resources.GetString("lDatumVystaveni.ToolTip"));
      this.toolTip.SetToolTipTitle(this.lDatumVystaveni, resources.GetString("lDatumVystaveni.ToolTipTitle"));
      // 
      // lMesic
      // 
      resources.ApplyResources(this.lMesic, "lMesic");
      this.errorProvider.SetError(this.lMesic, resources.GetString("lMesic.Error"));
      this.helpProvider.SetHelpKeyword(this.lMesic, resources.GetString("lMesic.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.lMesic, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lMesic.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.lMesic, resources.GetString("lMesic.HelpString"));
      this.errorProvider.SetIconAlignment(this.lMesic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lMesic.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.lMesic, ((int)(resources.GetObject("lMesic.IconPadding"))));
      this.lMesic.Name = "lMesic";
      this.helpProvider.SetShowHelp(this.lMesic, ((bool)(resources.GetObject("lMesic.ShowHelp"))));
      this.toolTip.SetToolTip(this.lMesic, resources.GetString("lMesic.ToolTip"));
      this.toolTip.SetToolTipTitle(this.lMesic, resources.GetString("lMesic.ToolTipTitle"));
      // 
      // btnPrint
      // 
      resources.ApplyResources(this.btnPrint, "btnPrint");
      this.errorProvider.SetError(this.btnPrint, resources.GetString("btnPrint.Error"));
      this.helpProvider.SetHelpKeyword(this.btnPrint, resources.GetString("btnPrint.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.btnPrint, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnPrint.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.btnPrint, resources.GetString("btnPrint.HelpString"));
      this.errorProvider.SetIconAlignment(this.btnPrint, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPrint.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.btnPrint, ((int)(resources.GetObject("btnPrint.IconPadding"))));
      this.btnPrint.Name = "btnPrint";
      this.helpProvider.SetShowHelp(this.btnPrint, ((bool)(resources.GetObject("btnPrint.ShowHelp"))));
      this.toolTip.SetToolTip(this.btnPrint, resources.GetString("btnPrint.ToolTip"));
      this.toolTip.SetToolTipTitle(this.btnPrint, resources.GetString("btnPrint.ToolTipTitle"));
      this.btnPrint.UseVisualStyleBackColor = true;
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
      // 
      // fgVybrane
      // 
      resources.ApplyResources(this.fgVybrane, "fgVybrane");
      this.fgVybrane.BackColor = System.Drawing.SystemColors.Window;
      this.fgVybrane.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
      this.errorProvider.SetError(this.fgVybrane, resources.GetString("fgVybrane.Error"));
      this.helpProvider.SetHelpKeyword(this.fgVybrane, resources.GetString("fgVybrane.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.fgVybrane, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fgVybrane.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.fgVybrane, resources.GetString("fgVybrane.HelpString"));
      this.errorProvider.SetIconAlignment(this.fgVybrane, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fgVybrane.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.fgVybrane, ((int)(resources.GetObject("fgVybrane.IconPadding"))));
      this.fgVybrane.Name = "fgVybrane";
      this.helpProvider.SetShowHelp(this.fgVybrane, ((bool)(resources.GetObject("fgVybrane.ShowHelp"))));
      this.fgVybrane.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
      this.toolTip.SetToolTip(this.fgVybrane, resources.GetString("fgVybrane.ToolTip"));
      this.toolTip.SetToolTipTitle(this.fgVybrane, resources.GetString("fgVybrane.ToolTipTitle"));
      this.fgVybrane.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_OwnerDrawCell);
      // 
      // frmSchvalPolSProzCenou
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.wizardControl1);
      this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
      this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
      this.Name = "frmSchvalPolSProzCenou";
      this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.ShowInTaskbar = false;
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.wizardPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fgSeznam)).EndInit();
      this.wizardPage2.ResumeLayout(false);
      this.asPanelZjistProt.ResumeLayout(false);
      this.tlpZjistProt.ResumeLayout(false);
      this.tlpZjistProt.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dtpDatumVystaveni)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudRok)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudMesic)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fgVybrane)).EndInit();
      this.ResumeLayout(false);

    }

    protected override void Dispose(bool disposing)
    {
      // The container is disposed only on an explicit Dispose, not from the finalizer path; the
      // base call then disposes the form's child controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Metody
    /// <summary>
    /// Naplneni seznamu poloziek s prozatimni cenou.
    /// </summary>
    private void naplnSeznamPolozekSProzCenou()
    {
      // Sets dsSeznam and adds the working columns before any grid setup, because initFgSeznam
      // refers to those columns by name.
      nactiDataProSeznam();
      // The grid is configured whenever a table exists, even with zero rows; only polNactene
      // depends on the row count.
      if (dsSeznam != null && dsSeznam.Tables.Count > 0)
      {
        initFgSeznam();
        if (dsSeznam.Tables[0].Rows.Count > 0)
        {
          polNactene = true;
        }
      }
      // Sets the initial state of Next from the default selection, which is all rows.
      povolPokracovani();
    }

    /// <summary>
    /// Najdi objekt se ZP.
    /// </summary>
    private void najdiObjektSeZP()
    {
      // First climbs from the dodatek to the nearest etapa.
      IPrvek objekt = dod;
      //hledam podle uz vygenerovaneho zapisu v ZP
      while (objekt != null && objekt.TypPrvku != TYP_UZLU.Etapa)
      {
        // Parent is followed until an etapa is reached or the root is passed; a dodatek with no
        // etapa above it leaves objekt null.
        objekt = objekt.Parent;
      }

      if (objekt != null)
      {
        // The etapa key is inserted into the SQL text with string.Format, not as a parameter.
        string sqlSelPic = "select kod from z_zjist_prot where k_etapa = {0}";
        bool nasel = false;
        // Then keeps climbing through etapa ancestors only, stopping at the first one with a row
        // in z_zjist_prot. If a non-etapa is reached first, objektSeZP stays null.
        while (!nasel && (objekt != null && objekt.TypPrvku == TYP_UZLU.Etapa))
        {
          // Any non-empty result counts as a match; the code values it returns are not used here.
          DataSet dsPic = var.ProvedPrikazVracejiciData(string.Format(sqlSelPic, ((IEtapa)(objekt as IEtapa)).KodVety));
          if (dsPic != null && dsPic.Tables.Count > 0 && dsPic.Tables[0].Rows.Count > 0)
          {
            nasel = true;
          }
          else
          {
            // Moves to the parent etapa. The loop condition ends the climb as soon as the parent
            // is not an etapa or is null.
            objekt = objekt.Parent;
          }
        }

        if (nasel)
        {
          // Only a confirmed match is stored, so objektSeZP is always an etapa with at least one
          // protocol row.
          objektSeZP = (IEtapa)objekt;
        }
      }
    }

    /// <summary>
    /// Vygeneruje cislo zjist. protokolu.
    /// </summary>
    private void vygenerujCisloZP()
    {
      // Without an etapa that already has a protocol entry, the protocol panel stays disabled and
      // no number is generated.
      if (objektSeZP == null)
      {
        // Disabling the panel also blocks editing of the number, month, year and issue date.
        asPanelZjistProt.Enabled = false;
        return;
      }

      string sqlSelZP = "select znacka from z_zjist_prot where k_etapa = {0}";
      // Protocol number pattern V{year}/{two-digit month}-{sequence}. For example, in March 2024
      // with V2024/03-1 and V2024/03-2 already stored, the result is V2024/03-3.
      string znackaFull = "V{0}/{1}-{2}";
      // Reads every protocol code already stored for the etapa, so the new number can avoid them.
      DataSet dsZP = var.ProvedPrikazVracejiciData(string.Format(sqlSelZP, ((IRstrom)objektSeZP).KodVety));

      // With no stored codes, the loop is skipped and the sequence stays 1, for example V2024/11-1
      // in November 2024.
      int cislo = 1;
      if (dsZP != null && dsZP.Tables.Count > 0 && dsZP.Tables[0].Rows.Count > 0)
      {
        //nactu existujici cisla protokolu
        ArrayList cisIdent = new ArrayList();
        foreach (System.Data.DataRow dr in dsZP.Tables[0].Rows)
        {
          // Only string values are compared, trimmed. DBNull or other types are ignored and never
          // block a sequence number.
          if (dr[0] is string)
          {
            // Trimming lets a stored value with trailing spaces still match a generated candidate.
            cisIdent.Add(dr[0].ToString().Trim());
          }
        }

        //vygenerovani noveho cisla

        Boolean nasel = false;
        // Ends at the first free sequence number. The list is finite, so at most Count + 1
        // candidates are tried.
        while (!nasel)
        {
          // Each candidate is built from today's year and zero-padded month, so only codes from
          // the current month can make the sequence rise.
          if (cisIdent.Contains(string.Format(znackaFull, DateTime.Today.Year, (DateTime.Today.Month < 10 ? "0" + DateTime.Today.Month.ToString() : DateTime.Today.Month.ToString()), cislo)))
          {
            cislo++;
          }
          else
          {
            nasel = true;
          }
        }
      }

      // The text box receives the first free code, and the user can still overwrite it before
      // Finish.
      this.tbCisloZP.Text = string.Format(znackaFull, DateTime.Today.Year, (DateTime.Today.Month < 10 ? "0" + DateTime.Today.Month.ToString() : DateTime.Today.Month.ToString()), cislo);
    }

    /// <summary>
    /// Nacte data pro seznam nepotvrzenych prozatimnich cen.
    /// </summary>
    private void nactiDataProSeznam()
    {
      // Loads the items for the variant's tree and this dodatek. If the call returns null, none of
      // the columns below are added.
      dsSeznam = var.VratPolozkyProSchvaleniTORLADOR(var.KodRStrom, dod.KodVety);

      if (dsSeznam != null && dsSeznam.Tables.Count > 0)
      {
        // The added columns are not part of the loaded data; they carry the user's choices and are
        // sent along on approval.
        DataColumn dcVyb = new DataColumn("vybrany", typeof(Boolean));
        // Every loaded item starts selected, so Next is enabled as soon as any rows exist.
        dcVyb.DefaultValue = true;
        // Adding a column with a DefaultValue also fills that value into rows that already exist,
        // so every loaded row gets true.
        dsSeznam.Tables[0].Columns.Add(dcVyb);

        DataColumn dcCenaDef = new DataColumn("def_cena", typeof(Decimal));
        // No default here, because every row is filled from cena by the loop that follows.
        dsSeznam.Tables[0].Columns.Add(dcCenaDef);

        DataColumn dcDiff = new DataColumn("diff", typeof(Decimal));
        dcDiff.DefaultValue = 0;
        dsSeznam.Tables[0].Columns.Add(dcDiff);

        DataColumn dcNovaVar = new DataColumn("nova_var", typeof(string));
        // nova_var starts as "N" and is one of the editable columns on page 1.
        dcNovaVar.DefaultValue = "N";
        dsSeznam.Tables[0].Columns.Add(dcNovaVar);

        //zkopiruju puvodni cenu do def_cena
        foreach (DataRow dr in dsSeznam.Tables[0].Rows)
        {
          // def_cena starts equal to cena, which matches the diff default of 0 until the user
          // edits a price.
          dr["def_cena"] = dr["cena"];
        }

        // Accepting here stores the added column values as originals, so the rows are not reported
        // as modified.
        dsSeznam.AcceptChanges();
      }
    }

    /// <summary>
    /// Incializace grydu plneho daty.
    /// </summary>
    private void initFgSeznam()
    {
      if (dsSeznam != null && dsSeznam.Tables.Count > 0)
      {
        // Binding creates one grid column per table column, and the code below addresses them by
        // those column names.
        this.fgSeznam.DataSource = dsSeznam.Tables[0];

        // Styles are added by name, so this method assumes it runs once per grid; the constructor
        // calls it only once.
        CellStyle csReadOnly = fgSeznam.Styles.Add("readonly");
        csReadOnly.ForeColor = Color.Black;
        csReadOnly.BackColor = Color.LightGray;
        csReadOnly.DataType = typeof(string);
        csReadOnly.TextAlign = TextAlignEnum.LeftCenter;

        CellStyle csReadOnlyNum = fgSeznam.Styles.Add("readonlyNum");
        csReadOnlyNum.ForeColor = Color.Black;
        csReadOnlyNum.BackColor = Color.LightGray;
        csReadOnlyNum.DataType = typeof(Decimal);
        csReadOnlyNum.TextAlign = TextAlignEnum.RightCenter;
        csReadOnlyNum.Format = "N2";

        // Column 0 is the grid's fixed row-header column; the data columns start at index 1.
        fgSeznam.Cols[0].WidthDisplay = boolWidth;
        // Key and object columns are hidden but stay in the data, because the duplicate check and
        // the server call need k_polozka.
        fgSeznam.Cols["k_polozka"].Visible = false;
        fgSeznam.Cols["obj1_znacka"].Visible = false;
        fgSeznam.Cols["obj1_nazev"].Visible = false;
        fgSeznam.Cols["obj2_znacka"].Visible = false;
        fgSeznam.Cols["obj2_nazev"].Visible = false;

        //presouvam na prvni misto vybrany sloupec,aby se mi snasz pracovalo
        fgSeznam.Cols.Move(fgSeznam.Cols["vybrany"].Index, 1);
        fgSeznam.Cols["vybrany"].Visible = false;

        fgSeznam.Cols["sd_znacka"].WidthDisplay = znWidth;
        fgSeznam.Cols["sd_znacka"].Caption = StringResource.GetString("sZnackaSD");
        fgSeznam.Cols["sd_znacka"].Style = fgSeznam.Styles["readonly"];
        fgSeznam.Cols["sd_znacka"].AllowEditing = false;

        fgSeznam.Cols["sd_nazev"].WidthDisplay = naWidth;
        fgSeznam.Cols["sd_nazev"].Caption = StringResource.GetString("strNazevSD");
        fgSeznam.Cols["sd_nazev"].Style = fgSeznam.Styles["readonly"];
        fgSeznam.Cols["sd_nazev"].AllowEditing = false;

        fgSeznam.Cols["dod_znacka"].WidthDisplay = znWidth;
        fgSeznam.Cols["dod_znacka"].Caption = ModulASPESpravce.TORLADOR ? StringResource.GetString("strZnackaZBV1") : StringResource.GetString("strZnackaDodatku");
        fgSeznam.Cols["dod_znacka"].Style = fgSeznam.Styles["readonly"];
        fgSeznam.Cols["dod_znacka"].AllowEditing = false;

        fgSeznam.Cols["dod_nazev"].WidthDisplay = naWidth;
        fgSeznam.Cols["dod_nazev"].Caption = ModulASPESpravce.TORLADOR ? StringResource.GetString("strNazevZBV") : StringResource.GetString("strNazevDodatku");
        fgSeznam.Cols["dod_nazev"].Style = fgSeznam.Styles["readonly"];
        fgSeznam.Cols["dod_nazev"].AllowEditing = false;

        fgSeznam.Cols["pol_znacka"].WidthDisplay = znWidth;
        fgSeznam.Cols["pol_znacka"].Caption = StringResource.GetString("strZnackaPolozky");
        fgSeznam.Cols["pol_znacka"].Style = fgSeznam.Styles["readonly"];
        fgSeznam.Cols["pol_znacka"].AllowEditing = false;

        fgSeznam.Cols["pol_nazev"].WidthDisplay = naWidth;
        fgSeznam.Cols["pol_nazev"].Caption = StringResource.GetString("strNazovPolozky");
        fgSeznam.Cols["pol_nazev"].Style = fgSeznam.Styles["readonly"];
        fgSeznam.Cols["pol_nazev"].AllowEditing = false;

        fgSeznam.Cols["pol_varianta"].WidthDisplay = znWidth;
        fgSeznam.Cols["pol_varianta"].Caption = StringResource.GetString("strVariantaPolozky");
        fgSeznam.Cols["pol_varianta"].Style = fgSeznam.Styles["readonly"];
        fgSeznam.Cols["pol_varianta"].AllowEditing = false;

        fgSeznam.Cols["mj_znacka"].WidthDisplay = znWidth;
        fgSeznam.Cols["mj_znacka"].Caption = StringResource.GetString("strNazevMJ");
        fgSeznam.Cols["mj_znacka"].Style = fgSeznam.Styles["readonly"];
        fgSeznam.Cols["mj_znacka"].AllowEditing = false;

        fgSeznam.Cols["cena"].WidthDisplay = znWidth;
        fgSeznam.Cols["cena"].Caption = StringResource.GetString("strProzatimniCena");
        fgSeznam.Cols["cena"].Style = fgSeznam.Styles["readonlyNum"];
        fgSeznam.Cols["cena"].AllowEditing = false;

        fgSeznam.Cols["def_cena"].WidthDisplay = znWidth;
        fgSeznam.Cols["def_cena"].Caption = StringResource.GetString("strDefinitivniCena");
        // def_cena gets no read-only style and no AllowEditing false, so it is one of the
        // user-editable columns, and editing it recomputes diff.
        fgSeznam.Cols["def_cena"].Format = "N2";

        fgSeznam.Cols["diff"].WidthDisplay = znWidth;
        fgSeznam.Cols["diff"].Caption = StringResource.GetString("strRozdil");
        fgSeznam.Cols["diff"].Style = fgSeznam.Styles["readonlyNum"];
        fgSeznam.Cols["diff"].AllowEditing = false;

        fgSeznam.Cols["nova_var"].WidthDisplay = naWidth;
        // nova_var is left editable as well; it appears in the duplicate warning text for each
        // duplicate item.
        fgSeznam.Cols["nova_var"].Caption = StringResource.GetString("strVarPolSDefCenou");

        // With higher aggregation allowed for this variant, both SD columns are hidden in this
        // grid and in fgVybrane.
        if (ModulASPESpravce.povolVyssiAgregace(var.KodVety))
        {
          fgSeznam.Cols["sd_znacka"].Visible = false;
          fgSeznam.Cols["sd_nazev"].Visible = false;
        }
      }
    }

    /// <summary>
    /// Incializace grydu plneho daty.
    /// </summary>
    private void initFgVybrane()
    {
      if (dsVybrane != null && dsVybrane.Tables.Count > 0)
      {
        // The data source is replaced on every entry to page 2 because dsVybrane is a new DataSet
        // each time.
        this.fgVybrane.DataSource = dsVybrane.Tables[0];
        // The whole grid is read-only, so unlike fgSeznam no per-column read-only styles are
        // needed; only formats are set.
        this.fgVybrane.AllowEditing = false;
        fgVybrane.Cols[0].WidthDisplay = boolWidth;
        fgVybrane.Cols["k_polozka"].Visible = false;
        // vybrany is hidden here; every row in this grid came from a row where it was true.
        fgVybrane.Cols["vybrany"].Visible = false;
        fgVybrane.Cols["obj1_znacka"].Visible = false;
        fgVybrane.Cols["obj1_nazev"].Visible = false;
        fgVybrane.Cols["obj2_znacka"].Visible = false;
        fgVybrane.Cols["obj2_nazev"].Visible = false;

        fgVybrane.Cols["sd_znacka"].WidthDisplay = znWidth;
        fgVybrane.Cols["sd_znacka"].Caption = StringResource.GetString("sZnackaSD");

        fgVybrane.Cols["sd_nazev"].WidthDisplay = naWidth;
        fgVybrane.Cols["sd_nazev"].Caption = StringResource.GetString("strNazevSD");

        fgVybrane.Cols["dod_znacka"].WidthDisplay = znWidth;
        fgVybrane.Cols["dod_znacka"].Caption = ModulASPESpravce.TORLADOR ? StringResource.GetString("strZnackaZBV1") : StringResource.GetString("strZnackaDodatku");

        fgVybrane.Cols["dod_nazev"].WidthDisplay = naWidth;
        fgVybrane.Cols["dod_nazev"].Caption = ModulASPESpravce.TORLADOR ? StringResource.GetString("strNazevZBV") : StringResource.GetString("strNazevDodatku");

        fgVybrane.Cols["pol_znacka"].WidthDisplay = znWidth;
        fgVybrane.Cols["pol_znacka"].Caption = StringResource.GetString("strZnackaPolozky");

        fgVybrane.Cols["pol_nazev"].WidthDisplay = naWidth;
        fgVybrane.Cols["pol_nazev"].Caption = StringResource.GetString("strNazovPolozky");

        fgVybrane.Cols["pol_varianta"].WidthDisplay = znWidth;
        fgVybrane.Cols["pol_varianta"].Caption = StringResource.GetString("strVariantaPolozky");

        fgVybrane.Cols["mj_znacka"].WidthDisplay = znWidth;
        fgVybrane.Cols["mj_znacka"].Caption = StringResource.GetString("strNazevMJ");

        fgVybrane.Cols["cena"].WidthDisplay = znWidth;
        fgVybrane.Cols["cena"].Caption = StringResource.GetString("strProzatimniCena");
        fgVybrane.Cols["cena"].Format = "N2";

        fgVybrane.Cols["def_cena"].WidthDisplay = znWidth;
        fgVybrane.Cols["def_cena"].Caption = StringResource.GetString("strDefinitivniCena");
        fgVybrane.Cols["def_cena"].Format = "N2";

        fgVybrane.Cols["diff"].WidthDisplay = znWidth;
        fgVybrane.Cols["diff"].Caption = StringResource.GetString("strRozdil");
        fgVybrane.Cols["diff"].Format = "N2";

        fgVybrane.Cols["nova_var"].WidthDisplay = naWidth;
        fgVybrane.Cols["nova_var"].Caption = StringResource.GetString("strVarPolSDefCenou");

        if (ModulASPESpravce.povolVyssiAgregace(var.KodVety))
        {
          fgVybrane.Cols["sd_znacka"].Visible = false;
          fgVybrane.Cols["sd_nazev"].Visible = false;
        }
      }
    }

    /// <summary>
    /// Naplni tabulku s vybranymi polozkami.
    /// </summary>
    private void naplnSeznamVybranychPolozek()
    {
      // The filter uses 1 for true on the Boolean column. Clone copies only the schema, and each
      // selected row is added by its values. The table is rebuilt every time page 2 is entered, so
      // edits on page 1 are picked up.
      DataRow[] vybrane = dsSeznam.Tables[0].Select("vybrany = 1");
      // Clone copies the structure, including the added columns, but not the rows.
      dsVybrane = dsSeznam.Clone();
      foreach (DataRow dr in vybrane)
      {
        // Rows are added from their values, so later edits on page 1 do not reach these rows until
        // page 2 is entered again.
        dsVybrane.Tables[0].Rows.Add(dr.ItemArray);
      }

      // The copied rows are marked unchanged before the grid binds and before they are sent.
      dsVybrane.AcceptChanges();
      // Also rebinds fgVybrane, which is what the print button and Finish read through dsVybrane.
      initFgVybrane();
    }

    /// <summary>
    /// Vrati zda jsou v datech nejake vybrane polozky.
    /// </summary>
    /// <returns></returns>
    private Boolean jsouVybraneNejakePolozky()
    {
      // Called by povolPokracovani after every edit, so it reads the live selection from dsSeznam.
      DataRow[] vybrane = dsSeznam.Tables[0].Select("vybrany = 1");

      if (vybrane != null && vybrane.Length > 0)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Kontroluje duplicity schvalovanych polozek.
    /// </summary>
    /// <returns></returns>
    private Boolean kontrolaDuplicit()
    {
      // alDup holds k_polozka values of duplicate items. Each one is looked up in dsVybrane to
      // build one message line per item.
      ArrayList alDup = var.KontrolaDuplicitPolozekProSchvaleniTORLADOR(dsVybrane);

      // The server returns the list; an empty list means approval can proceed.
      if (alDup.Count > 0)
      {
        string format = StringResource.GetString("strSD") + ": {0} {1} " + StringResource.GetString("strItem") + ": {2} {3} {4}";
        string message = StringResource.GetString("strPolozkyDuplicita1") + System.Environment.NewLine;
        // Each element is unboxed to int, and that key is used to find the matching row in
        // dsVybrane.
        foreach (int i in alDup)
        {
          DataRow[] tmp = dsVybrane.Tables[0].Select(string.Format("k_polozka = {0}", i));
          // The message uses the first matching row and shows its SD code and name, item code and
          // name, and nova_var.
          message += string.Format(format, tmp[0]["sd_znacka"].ToString().Trim(), tmp[0]["sd_nazev"].ToString().Trim(), tmp[0]["pol_znacka"].ToString().Trim(), tmp[0]["pol_nazev"].ToString().Trim(), tmp[0]["nova_var"].ToString().Trim());
          message += System.Environment.NewLine;
        }

        message += System.Environment.NewLine + StringResource.GetString("strPolozkyDuplicita2");

        MessageBox.Show(message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        // Returning false stops Finish before any approval is sent.
        return false;
      }
      return true;
    }

    /// <summary>
    /// Kotroluje cislo zjist. protokolu.
    /// </summary>
    /// <returns></returns>
    private Boolean kontrolaCislaZP()
    {
      // With no protocol etapa, the check always passes. Otherwise the number must be non-empty
      // and must not equal, after trimming, any existing znacka of that etapa. The comparison is
      // case-sensitive.
      if (objektSeZP != null)
      {
        // Leading and trailing spaces are removed before the empty check and the comparison, and
        // the trimmed text is what provedSchvaleni sends.
        string cisloZP = this.tbCisloZP.Text.Trim();
        if (cisloZP.Length == 0)
        {
          MessageBox.Show(StringResource.GetString("strNeniCisloZP"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return false;
        }

        string sqlSelZP = "select znacka from z_zjist_prot where k_etapa = {0}";
        // The codes are read fresh at Finish, so a code stored after the form opened is also
        // caught.
        DataSet dsZP = var.ProvedPrikazVracejiciData(string.Format(sqlSelZP, ((IRstrom)objektSeZP).KodVety));
        if (dsZP != null && dsZP.Tables.Count > 0 && dsZP.Tables[0].Rows.Count > 0)
        {
          foreach (DataRow dr in dsZP.Tables[0].Rows)
          {
            // Values that are not strings, such as DBNull, are skipped and never block the entered
            // number.
            if (dr["znacka"] is string && dr["znacka"].ToString().Trim().Equals(cisloZP))
            {
              MessageBox.Show(StringResource.GetString("strZPExistuje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return false;
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Provede schvaleni polozek.
    /// Vlozi se jeste informace o zjist. protokolu, pokud je etapa urcena.
    /// </summary>
    private void provedSchvaleni()
    {
      // The "zp" table is always added. It stays empty when no etapa was found, so the server
      // receives the items without protocol data.
      DataTable dt = new DataTable("zp");
      // The column set of the "zp" table is what the server call receives next to the items.
      dt.Columns.Add("k_etapa", typeof(int));
      dt.Columns.Add("znacka", typeof(string));
      dt.Columns.Add("mesic", typeof(string));
      dt.Columns.Add("rok", typeof(string));
      dt.Columns.Add("vystaveni", typeof(DateTime));

      if (objektSeZP != null)
      {
        DataRow dr = dt.NewRow();
        // The etapa key comes from objektSeZP, the etapa found at construction, not the one
        // nearest the dodatek.
        dr["k_etapa"] = ((IRstrom)objektSeZP).KodVety;
        dr["znacka"] = this.tbCisloZP.Text.Trim();
        // Month is zero-padded to two digits: 3 becomes "03" and 11 stays "11", matching the month
        // part of the generated number.
        dr["mesic"] = (int)nudMesic.Value < 10 ? "0" + ((int)nudMesic.Value).ToString() : ((int)nudMesic.Value).ToString();
        // Year is sent as text without padding, for example 2024 becomes "2024".
        dr["rok"] = ((int)nudRok.Value).ToString();
        // The issue date is sent as the picker's full DateTime value.
        dr["vystaveni"] = dtpDatumVystaveni.Value;
        dt.Rows.Add(dr);
      }

      // The protocol table travels in the same DataSet as the selected items, in a single server
      // call.
      dsVybrane.Tables.Add(dt);

      // One call carries both the items and the protocol row. Any exception reaches FinishClick,
      // whose finally block restores the cursor and leaves DialogResult unset.
      var.SchvaleniPolozekTORLADOR(dsVybrane);
    }

    /// <summary>
    /// Rozhoduje zda je mozne poracovat.
    /// </summary>
    private void povolPokracovani()
    {
      // Only page 0 gates Next, and only on whether at least one item is selected.
      int index = wizardControl1.SelectedIndex;
      // Any other page leaves the Next button as SelectionChanged set it.
      switch (index)
      {
        case 0:
          wizardControl1.NextButton.Enabled = jsouVybraneNejakePolozky();
          break;
      }
    }
    #endregion

    #region Udalosti

    private void wizardControl1_CancelClick(object sender, EventArgs e)
    {
      // Closes without running any check or server call.
      this.Close();
    }

    private void wizardControl1_SelectionChanged(object sender, EventArgs e)
    {
      // Update the button state
      switch (wizardControl1.SelectedIndex)
      {
        case 0:
          {
            wizardControl1.Title = wizardPage1.Title;
            // Finish stays off on page 1 so approval can only start from page 2, after dsVybrane
            // has been rebuilt.
            wizardControl1.FinishButton.Enabled = false;
            // Next is set here and then possibly overridden by povolPokracovani below.
            wizardControl1.NextButton.Enabled = true;
            wizardControl1.BackButton.Enabled = false;
          }
          break;
        case 1:
          {
            wizardControl1.Title = wizardPage2.Title;
            wizardControl1.FinishButton.Enabled = true;
            // Page 2 is the last page, so Next is turned off and Back is turned on.
            wizardControl1.NextButton.Enabled = false;
            wizardControl1.BackButton.Enabled = true;
            // The selection is refreshed on entering page 2, before printing or Finish can use
            // dsVybrane.
            naplnSeznamVybranychPolozek();
          }
          break;
      }
      // On page 1 this leaves Next enabled only with a selection; on page 2 the index is 1 and
      // nothing changes.
      povolPokracovani();
    }

    private void wizardControl1_FinishClick(object sender, EventArgs e)
    {
      // The wait cursor covers the two checks and the server call.
      this.Cursor = Cursors.WaitCursor;
      try
      {
        // The duplicate check runs first, and the protocol check runs only if it passes. OK is set
        // only after the approval call returns, so a failed check leaves the dialog open.
        if (kontrolaDuplicit() && kontrolaCislaZP())
        {
          provedSchvaleni();
          // Setting DialogResult on a modal form closes it, so the form closes only after a
          // successful approval.
          this.DialogResult = DialogResult.OK;
        }
      }
      finally
      {
        // The cursor is restored even when a check or the server call throws.
        this.Cursor = Cursors.Default;
      }
    }

    private void fgSeznam_AfterEdit(object sender, RowColEventArgs e)
    {
      // The fixed header row and fixed column are skipped. Example: def_cena 1200.00 with cena
      // 1000.00 gives diff 200.00.
      if (e.Col > 0 && e.Row > 0)
      {
        // The cells are read as objects because def_cena can be empty after an edit.
        object defCena = fgSeznam[e.Row, "def_cena"];
        object cena = fgSeznam[e.Row, "cena"];
        // A value that is not a decimal counts as 0; clearing def_cena with cena 1000.00 gives
        // diff -1000.00.
        fgSeznam[e.Row, "diff"] = (defCena is decimal ? (decimal)defCena : 0m) - (cena is decimal ? (decimal)cena : 0m);
      }
      // Accepting after each edit keeps rows in the unchanged state, so the data sent holds the
      // current values as originals.
      dsSeznam.AcceptChanges();
      // Re-evaluates Next after any edit, including a change to the hidden vybrany column.
      povolPokracovani();
    }

    private void btnPrint_Click(object sender, EventArgs e)
    {
      object val;
      // Builds a two-table report source: a one-row header table named "udaje" and a copy of the
      // selected items.
      DataSet dsSestava = new DataSet();
      DataTable dt1 = new DataTable("udaje");
      dt1.Columns.Add("stavba_zn", typeof(string));
      dt1.Columns.Add("stavba_naz", typeof(string));
      dt1.Columns.Add("varianta_zn", typeof(string));
      dt1.Columns.Add("varianta_naz", typeof(string));
      // Adds a column named exactly "polozky" beside "udaje": two tables in this order are what
      // the POL_SPROZ_CENOU report receives. Copy() keeps the print data apart from the grid's
      // table.
      dt1.Columns.Add("objekt_zn", typeof(string));
      dt1.Columns.Add("objekt_naz", typeof(string));
      dt1.Columns.Add("firma", typeof(string));
      dt1.Columns.Add("TORLADOR", typeof(Boolean));

      // The single header row is filled step by step below; any field whose source is missing
      // stays DBNull.
      DataRow dr = dt1.NewRow();

      IPrvek objekt = dod;
      // Same walk as in najdiObjektSeZP: the nearest etapa above the dodatek gives the object code
      // and name.
      while (objekt != null && objekt.TypPrvku != TYP_UZLU.Etapa)
      {
        objekt = objekt.Parent;
      }

      // When no etapa is found, objekt_zn and objekt_naz are left unset.
      if (objekt != null)
        {
          // VratVlastnost returns an object, and anything other than a string becomes an empty
          // string.
          val = ((IRstrom)(objekt as IEtapa)).VratVlastnost("znacka");
          dr["objekt_zn"] = val is string ? val.ToString().Trim() : string.Empty;
          val = ((IRstrom)(objekt as IEtapa)).VratVlastnost("nazev");
          dr["objekt_naz"] = val is string ? val.ToString().Trim() : string.Empty;
        }

      // Variant code and name are always filled, or empty when the value is not a string.
      val = ((IRstrom)var).VratVlastnost("znacka");
      dr["varianta_zn"] = val is string ? val.ToString().Trim() : string.Empty;
      val = ((IRstrom)var).VratVlastnost("nazev");
      dr["varianta_naz"] = val is string ? val.ToString().Trim() : string.Empty;

      // objekt is reused from here on for the variant's ancestors.
      objekt = var.Parent;
      // Stavba fields are filled only when the variant's direct parent is a zakazka; otherwise
      // they stay empty.
      if (objekt.TypPrvku == TYP_UZLU.Zakazka)
      {
        val = ((IRstrom)(objekt as IZakazka)).VratVlastnost("znacka");
        dr["stavba_zn"] = val is string ? val.ToString().Trim() : string.Empty;
        val = ((IRstrom)(objekt as IZakazka)).VratVlastnost("nazev");
        dr["stavba_naz"] = val is string ? val.ToString().Trim() : string.Empty;
      }

      // Climbs to the root of the tree. Firma is filled only when that root is a utvar with a
      // nazev row.
      while (objekt.Parent != null)
      {
        objekt = objekt.Parent;
      }

      if (objekt.TypPrvku == TYP_UZLU.Utvar)
      {
        // Only the nazev property is requested from the root unit.
        DataSet dsVl = ((IUtvar)(objekt as IUtvar)).VratVlastnosti(new string[] { "nazev" });
        if (dsVl != null && dsVl.Tables.Count > 0 && dsVl.Tables[0].Rows.Count > 0)
        {
          val = dsVl.Tables[0].Rows[0]["nazev"];
          dr["firma"] = val is string ? val.ToString().Trim() : string.Empty;
        }
      }

      // The report gets the same module flag that chose the dodatek and ZBV captions in the grids.
      dr["TORLADOR"] = ModulASPESpravce.TORLADOR;
      dt1.Rows.Add(dr);
      dsSestava.Tables.Add(dt1);
      // Copy duplicates both the structure and the rows, so the report data cannot change the
      // table bound to fgVybrane.
      dsSestava.Tables.Add(dsVybrane.Tables[0].Copy());
      // The copy keeps the source table's name, so it is renamed to "polozky" for the report.
      dsSestava.Tables[1].TableName = "polozky";
      // The report receives the DataSet as the only element of the parameter array.
      Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.POL_SPROZ_CENOU, new object[1] { dsSestava });
    }

    /// <summary>
    /// Zajisti zabarvovani gridu.
    /// </summary>
    private void fg_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
    {
      // One handler serves both grids, so the styles are taken from the grid that raised the
      // event.
      C1FlexGrid grid = sender as C1FlexGrid;

      // Row 0 is the fixed header, so data row 1 is odd and gets the gray "sudy" style. Even rows
      // get white "lichy". The style names do not match the row parity, so swapping them changes
      // which rows are shaded.
      if (e.Row % 2 == 0)
      {
        // Row 0, the header, also falls in this branch and is drawn with "lichy".
        e.Style = grid.Styles["lichy"];
      }
      else
      {
        e.Style = grid.Styles["sudy"];
      }
    }
    #endregion
  }
}
