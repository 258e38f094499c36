/*
 * Builds valorization invoices from proposals that a protocol service returns for a chosen date
 * range. Init must run first: it stores the variant, opens the invoicing interface and the tree,
 * and sets the default dates, the closing-date limit and the rounding precisions. The prepare
 * button then loads a DataSet with proposed invoices and their items and binds it to the two
 * grids. The user ticks invoices and items, and the two grids keep each other in step through a
 * shared row index and a load flag. OK turns each ticked invoice into a new f_faktury row with its
 * ticked items and recalculates it with PrepocetFaktury. It saves the invoices one at a time,
 * links each back to its source protocol and finally reloads and selects them in the tree.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeShared.Dodatky;
using AspeShared.Fakturace;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using PresentationEnum = C1.Win.C1TrueDBGrid.PresentationEnum;
using PrepocetFaktury = AspeShared.Fakturace.PrepocetFaktury;
using System.Drawing.Printing;

#endregion

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    /// <summary>
    /// Modal dialog form. The errorProvider, helpProvider and toolTip used in the designer code are
    /// not declared here, so they come from AspeBaseForm.
    /// </summary>
    public class frmTvorbaValFaktur : AspeBaseForm
    {
        #region

        /// <summary>
        /// Designer controls. Panel groupBox1 holds the date, payment-day and mode inputs, and
        /// panel groupBox5 holds the OK and cancel buttons.
        /// </summary>
        private Panel groupBox1;
        private Panel groupBox5;
        private Button btnOK;
        private Button btnStorno;
        private Label label1;
        /// <summary>
        /// Two-item mode list filled from resources. Index 0 enables the date and payment-day
        /// inputs and index 1 disables them.
        /// </summary>
        private ComboBox cbFaktury;
        private Label label2;
        private Label label3;
        private Label label4;
        private AspeDateTimePicker dtDUZP;
        private AspeDateTimePicker dtVystaveni;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelFaktury;
        /// <summary>
        /// Payment days as an int, 15 by default. The OK handler adds this value to the issue date.
        /// </summary>
        private C1ExTextBox tbSplatnost;
        private Button btnPripravit;
        /// <summary>
        /// Proposed invoices, bound to table faktury_navrh. Its vyber column is the per-invoice
        /// tick.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid fgFaktury;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelPolozkyFakt;
        /// <summary>
        /// Proposed items, bound to table polozky_navrh and filtered to the current invoice through
        /// k_zjist_protokol.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid fgPolozkyFaktury;
        /// <summary>
        /// Decides whether contract and signatory fields come from the contract record or from the
        /// proposal row. Its state is kept in the configuration under "chbPodpisyV".
        /// </summary>
        private AspeCheckBox chB;
        /// <summary>
        /// Date range passed to the proposal query. For period type 2 it is filled from the variant
        /// and locked.
        /// </summary>
        private DoubleCalendarPanel doubleCalendarPanel1;
        #endregion

        #region Globalni promenne

        /// <summary>
        /// Proposal data loaded by the prepare button. It stays null until then, and the OK handler
        /// checks for that before reading it.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Variant passed to Init. It is used for properties, the VAT rates per period and the key
        /// stored on each new invoice.
        /// </summary>
        private IVarianta varianta;
        /// <summary>
        /// Invoicing interface opened in Init with -1. It supplies the proposals, the empty invoice
        /// dataset and the save call.
        /// </summary>
        private IFakturace fakturace;
        /// <summary>
        /// Invoice tree from Init. It provides the period type and htPKVTyp, and it is reloaded and
        /// navigated after the save.
        /// </summary>
        private StromFakturace strom;
        /// <summary>
        /// Closing date for invoices, with the time part removed. When drawing is closed, the issue
        /// date must be later than this date.
        /// </summary>
        private DateTime Dat_uzaverky;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// True while the grids are being bound. The handlers for invoice row changes and item
        /// selection return at once while it is set.
        /// </summary>
        private bool nacitaSe = false;



        /// <summary>
        /// Read from the variant in Init. When true, it sets a lower limit on the issue date and
        /// makes the OK handler fill vystaveni_tisk.
        /// </summary>
        private bool Uzavirat_cerpani = false;
        /// <summary>
        /// Decimal places for quantities, read in Init and passed to the recalculation.
        /// </summary>
        private int zaokrMnozstvi = 0;
        /// <summary>
        /// Decimal places for amounts. Item VAT, retention and withheld amounts are rounded to it,
        /// and it is passed to the recalculation.
        /// </summary>
        private int zaokrCenu = 0;
        private int zaokrJOC = 0;

        /// <summary>
        /// Grid row of the last invoice row visited, or -1 before any. The items grid's
        /// BeforeColEdit reads the invoice tick from this row.
        /// </summary>
        private int aktualniRowFakt = -1;
        /// <summary>
        /// Key of the last item row visited in the items grid, or -1 before any.
        /// </summary>
        private int aktualniPol = -1;

        /// <summary>
        /// Read from the variant's sleva_bez_valor on each OK. It is passed as the last argument of
        /// the recalculation.
        /// </summary>
        private bool SlevaBezValor = false;

        #endregion


        /// <summary>
        /// The checkbox state is restored from the saved configuration. A stored value that is not
        /// a Boolean is ignored.
        /// </summary>
        public frmTvorbaValFaktur()
        {
            // Must come first, because chB does not exist until the designer code creates it.
            InitializeComponent();
            // The second argument is passed as it stands. A missing or non-Boolean value leaves
            // the designer default.
            object isVal = Konfigurace.VratKonfiguraci("chbPodpisyV", true);
            if (isVal != null && isVal is Boolean)
                chB.Checked = (Boolean)isVal;
        
        }

        /// <summary>
        /// Disposes the designer components container when disposing is true, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Text, sizes and positions come from the form's resources. It wires the
        /// event handlers: the prepare and OK clicks, the mode change, the checkbox change, the
        /// invoice grid's row change and after-edit, and five item-grid events. btnStorno and
        /// CancelButton close the dialog with Cancel, and btnOK is the AcceptButton. Both date
        /// pickers accept 1753 to 9998, the payment days default to 15, and the invoice grid starts
        /// with only its header row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTvorbaValFaktur));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            groupBox1 = new System.Windows.Forms.Panel();
            doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            chB = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            btnPripravit = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            cbFaktury = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            dtVystaveni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            dtDUZP = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            tbSplatnost = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            label1 = new System.Windows.Forms.Label();
            asPanelFaktury = new AspeClient.SdileneCtrls.Expander.AspePanel();
            fgFaktury = new C1.Win.C1FlexGrid.C1FlexGrid();
            asPanelPolozkyFakt = new AspeClient.SdileneCtrls.Expander.AspePanel();
            fgPolozkyFaktury = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            groupBox5 = new System.Windows.Forms.Panel();
            btnOK = new System.Windows.Forms.Button();
            btnStorno = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dtVystaveni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtDUZP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbSplatnost)).BeginInit();
            asPanelFaktury.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fgFaktury)).BeginInit();
            asPanelPolozkyFakt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fgPolozkyFaktury)).BeginInit();
            groupBox5.SuspendLayout();
            SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(helpProvider, "helpProvider");
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(doubleCalendarPanel1);
            groupBox1.Controls.Add(chB);
            groupBox1.Controls.Add(btnPripravit);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(cbFaktury);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(dtVystaveni);
            groupBox1.Controls.Add(dtDUZP);
            groupBox1.Controls.Add(tbSplatnost);
            groupBox1.Controls.Add(label1);
            errorProvider.SetError(groupBox1, resources.GetString("groupBox1.Error"));
            helpProvider.SetHelpKeyword(groupBox1, resources.GetString("groupBox1.HelpKeyword"));
            helpProvider.SetHelpNavigator(groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            helpProvider.SetHelpString(groupBox1, resources.GetString("groupBox1.HelpString"));
            errorProvider.SetIconAlignment(groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            errorProvider.SetIconPadding(groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            groupBox1.Name = "groupBox1";
            helpProvider.SetShowHelp(groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            toolTip.SetToolTip(groupBox1, resources.GetString("groupBox1.ToolTip"));
            toolTip.SetToolTipTitle(groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // doubleCalendarPanel1
            // 
            resources.ApplyResources(doubleCalendarPanel1, "doubleCalendarPanel1");
            errorProvider.SetError(doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.Error"));
            helpProvider.SetHelpKeyword(doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.HelpKeyword"));
            helpProvider.SetHelpNavigator(doubleCalendarPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("doubleCalendarPanel1.HelpNavigator"))));
            helpProvider.SetHelpString(doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.HelpString"));
            errorProvider.SetIconAlignment(doubleCalendarPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("doubleCalendarPanel1.IconAlignment"))));
            errorProvider.SetIconPadding(doubleCalendarPanel1, ((int)(resources.GetObject("doubleCalendarPanel1.IconPadding"))));
            this.doubleCalendarPanel1.JenMesice = false;
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.doubleCalendarPanel1.ShowText = true;
            toolTip.SetToolTip(this.doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.ToolTip"));
            toolTip.SetToolTipTitle(this.doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.ToolTipTitle"));
            // 
            // chB
            // 
            resources.ApplyResources(chB, "chB");
            errorProvider.SetError(chB, resources.GetString("chB.Error"));
            helpProvider.SetHelpKeyword(chB, resources.GetString("chB.HelpKeyword"));
            helpProvider.SetHelpNavigator(chB, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chB.HelpNavigator"))));
            helpProvider.SetHelpString(chB, resources.GetString("chB.HelpString"));
            errorProvider.SetIconAlignment(chB, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chB.IconAlignment"))));
            errorProvider.SetIconPadding(chB, ((int)(resources.GetObject("chB.IconPadding"))));
            this.chB.Name = "chB";
            toolTip.SetToolTip(this.chB, resources.GetString("chB.ToolTip"));
            toolTip.SetToolTipTitle(this.chB, resources.GetString("chB.ToolTipTitle"));
            chB.UseVisualStyleBackColor = true;
            chB.CheckedChanged += new System.EventHandler(this.chB_CheckedChanged);
            // 
            // btnPripravit
            // 
            resources.ApplyResources(btnPripravit, "btnPripravit");
            errorProvider.SetError(btnPripravit, resources.GetString("btnPripravit.Error"));
            helpProvider.SetHelpKeyword(btnPripravit, resources.GetString("btnPripravit.HelpKeyword"));
            helpProvider.SetHelpNavigator(btnPripravit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnPripravit.HelpNavigator"))));
            helpProvider.SetHelpString(btnPripravit, resources.GetString("btnPripravit.HelpString"));
            errorProvider.SetIconAlignment(btnPripravit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPripravit.IconAlignment"))));
            errorProvider.SetIconPadding(btnPripravit, ((int)(resources.GetObject("btnPripravit.IconPadding"))));
            btnPripravit.Name = "btnPripravit";
            helpProvider.SetShowHelp(btnPripravit, ((bool)(resources.GetObject("btnPripravit.ShowHelp"))));
            toolTip.SetToolTip(btnPripravit, resources.GetString("btnPripravit.ToolTip"));
            toolTip.SetToolTipTitle(btnPripravit, resources.GetString("btnPripravit.ToolTipTitle"));
            btnPripravit.Click += new System.EventHandler(this.btnPripravit_Click);
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            errorProvider.SetError(label4, resources.GetString("label4.Error"));
            helpProvider.SetHelpKeyword(label4, resources.GetString("label4.HelpKeyword"));
            helpProvider.SetHelpNavigator(label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            helpProvider.SetHelpString(label4, resources.GetString("label4.HelpString"));
            errorProvider.SetIconAlignment(label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            errorProvider.SetIconPadding(label4, ((int)(resources.GetObject("label4.IconPadding"))));
            label4.Name = "label4";
            helpProvider.SetShowHelp(label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            toolTip.SetToolTip(label4, resources.GetString("label4.ToolTip"));
            toolTip.SetToolTipTitle(label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // cbFaktury
            // 
            resources.ApplyResources(cbFaktury, "cbFaktury");
            cbFaktury.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            errorProvider.SetError(cbFaktury, resources.GetString("cbFaktury.Error"));
            helpProvider.SetHelpKeyword(cbFaktury, resources.GetString("cbFaktury.HelpKeyword"));
            helpProvider.SetHelpNavigator(cbFaktury, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbFaktury.HelpNavigator"))));
            helpProvider.SetHelpString(cbFaktury, resources.GetString("cbFaktury.HelpString"));
            errorProvider.SetIconAlignment(cbFaktury, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbFaktury.IconAlignment"))));
            errorProvider.SetIconPadding(cbFaktury, ((int)(resources.GetObject("cbFaktury.IconPadding"))));
            cbFaktury.Items.AddRange(new object[] {
            resources.GetString("cbFaktury.Items"),
            resources.GetString("cbFaktury.Items1")});
            cbFaktury.Name = "cbFaktury";
            helpProvider.SetShowHelp(cbFaktury, ((bool)(resources.GetObject("cbFaktury.ShowHelp"))));
            toolTip.SetToolTip(cbFaktury, resources.GetString("cbFaktury.ToolTip"));
            toolTip.SetToolTipTitle(cbFaktury, resources.GetString("cbFaktury.ToolTipTitle"));
            cbFaktury.SelectedIndexChanged += new System.EventHandler(this.cbFaktury_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            errorProvider.SetError(label3, resources.GetString("label3.Error"));
            helpProvider.SetHelpKeyword(label3, resources.GetString("label3.HelpKeyword"));
            helpProvider.SetHelpNavigator(label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            helpProvider.SetHelpString(label3, resources.GetString("label3.HelpString"));
            errorProvider.SetIconAlignment(label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            errorProvider.SetIconPadding(label3, ((int)(resources.GetObject("label3.IconPadding"))));
            label3.Name = "label3";
            helpProvider.SetShowHelp(label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            toolTip.SetToolTip(label3, resources.GetString("label3.ToolTip"));
            toolTip.SetToolTipTitle(label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            errorProvider.SetError(label2, resources.GetString("label2.Error"));
            helpProvider.SetHelpKeyword(label2, resources.GetString("label2.HelpKeyword"));
            helpProvider.SetHelpNavigator(label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            helpProvider.SetHelpString(label2, resources.GetString("label2.HelpString"));
            errorProvider.SetIconAlignment(label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            errorProvider.SetIconPadding(label2, ((int)(resources.GetObject("label2.IconPadding"))));
            label2.Name = "label2";
            helpProvider.SetShowHelp(label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            toolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            toolTip.SetToolTipTitle(label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // dtVystaveni
            // 
            resources.ApplyResources(dtVystaveni, "dtVystaveni");
            dtVystaveni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            dtVystaveni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            dtVystaveni.Checked = true;
            dtVystaveni.CustomFormat = null;
            errorProvider.SetError(dtVystaveni, resources.GetString("dtVystaveni.Error"));
            helpProvider.SetHelpKeyword(dtVystaveni, resources.GetString("dtVystaveni.HelpKeyword"));
            helpProvider.SetHelpNavigator(dtVystaveni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtVystaveni.HelpNavigator"))));
            helpProvider.SetHelpString(dtVystaveni, resources.GetString("dtVystaveni.HelpString"));
            errorProvider.SetIconAlignment(dtVystaveni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtVystaveni.IconAlignment"))));
            errorProvider.SetIconPadding(dtVystaveni, ((int)(resources.GetObject("dtVystaveni.IconPadding"))));
            dtVystaveni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            dtVystaveni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtVystaveni.Name = "dtVystaveni";
            dtVystaveni.NullValue = " ";
            dtVystaveni.ReadOnly = false;
            helpProvider.SetShowHelp(dtVystaveni, ((bool)(resources.GetObject("dtVystaveni.ShowHelp"))));
            toolTip.SetToolTip(dtVystaveni, resources.GetString("dtVystaveni.ToolTip"));
            toolTip.SetToolTipTitle(dtVystaveni, resources.GetString("dtVystaveni.ToolTipTitle"));
            dtVystaveni.Value = new System.DateTime(2014, 11, 28, 14, 19, 10, 823);
            // 
            // dtDUZP
            // 
            resources.ApplyResources(dtDUZP, "dtDUZP");
            dtDUZP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            dtDUZP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            dtDUZP.Checked = true;
            dtDUZP.CustomFormat = null;
            errorProvider.SetError(dtDUZP, resources.GetString("dtDUZP.Error"));
            helpProvider.SetHelpKeyword(dtDUZP, resources.GetString("dtDUZP.HelpKeyword"));
            helpProvider.SetHelpNavigator(dtDUZP, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtDUZP.HelpNavigator"))));
            helpProvider.SetHelpString(dtDUZP, resources.GetString("dtDUZP.HelpString"));
            errorProvider.SetIconAlignment(dtDUZP, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtDUZP.IconAlignment"))));
            errorProvider.SetIconPadding(dtDUZP, ((int)(resources.GetObject("dtDUZP.IconPadding"))));
            dtDUZP.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            dtDUZP.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            dtDUZP.Name = "dtDUZP";
            dtDUZP.NullValue = " ";
            dtDUZP.ReadOnly = false;
            helpProvider.SetShowHelp(dtDUZP, ((bool)(resources.GetObject("dtDUZP.ShowHelp"))));
            toolTip.SetToolTip(dtDUZP, resources.GetString("dtDUZP.ToolTip"));
            toolTip.SetToolTipTitle(dtDUZP, resources.GetString("dtDUZP.ToolTipTitle"));
            dtDUZP.Value = new System.DateTime(2014, 11, 28, 14, 19, 10, 832);
            // 
            // tbSplatnost
            // 
            tbSplatnost.AcceptsTab = false;
            resources.ApplyResources(tbSplatnost, "tbSplatnost");
            tbSplatnost.AllowDbNull = true;
            tbSplatnost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            tbSplatnost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            tbSplatnost.CaseSensitive = false;
            tbSplatnost.CopyWithLiterals = true;
            tbSplatnost.Culture = 0;
            tbSplatnost.CurrentTimeZone = true;
            tbSplatnost.CustomFormat = "";
            tbSplatnost.DataSource = null;
            tbSplatnost.DataType = typeof(int);
            tbSplatnost.DateTimeInput = true;
            tbSplatnost.EditMask = null;
            tbSplatnost.EmptyAsNull = false;
            errorProvider.SetError(tbSplatnost, resources.GetString("tbSplatnost.Error"));
            tbSplatnost.ForeColor = System.Drawing.SystemColors.WindowText;
            tbSplatnost.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            tbSplatnost.GMTOffset = System.TimeSpan.Parse("00:00:00");
            helpProvider.SetHelpKeyword(tbSplatnost, resources.GetString("tbSplatnost.HelpKeyword"));
            helpProvider.SetHelpNavigator(tbSplatnost, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbSplatnost.HelpNavigator"))));
            helpProvider.SetHelpString(tbSplatnost, resources.GetString("tbSplatnost.HelpString"));
            errorProvider.SetIconAlignment(tbSplatnost, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbSplatnost.IconAlignment"))));
            errorProvider.SetIconPadding(tbSplatnost, ((int)(resources.GetObject("tbSplatnost.IconPadding"))));
            tbSplatnost.MaxLength = 32767;
            tbSplatnost.Multiline = false;
            tbSplatnost.Name = "tbSplatnost";
            tbSplatnost.NullText = "";
            tbSplatnost.PasswordChar = '\0';
            tbSplatnost.ReadOnly = false;
            tbSplatnost.ScrollBars = System.Windows.Forms.ScrollBars.None;
            helpProvider.SetShowHelp(tbSplatnost, ((bool)(resources.GetObject("tbSplatnost.ShowHelp"))));
            tbSplatnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            toolTip.SetToolTip(tbSplatnost, resources.GetString("tbSplatnost.ToolTip"));
            toolTip.SetToolTipTitle(tbSplatnost, resources.GetString("tbSplatnost.ToolTipTitle"));
            tbSplatnost.TrimEnd = true;
            tbSplatnost.TrimStart = false;
            tbSplatnost.UserCultureOverride = true;
            tbSplatnost.Value = 15;
            tbSplatnost.WordWrap = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            errorProvider.SetError(label1, resources.GetString("label1.Error"));
            helpProvider.SetHelpKeyword(label1, resources.GetString("label1.HelpKeyword"));
            helpProvider.SetHelpNavigator(label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            helpProvider.SetHelpString(label1, resources.GetString("label1.HelpString"));
            errorProvider.SetIconAlignment(label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            errorProvider.SetIconPadding(label1, ((int)(resources.GetObject("label1.IconPadding"))));
            label1.Name = "label1";
            helpProvider.SetShowHelp(label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            toolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            toolTip.SetToolTipTitle(label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // asPanelFaktury
            // 
            resources.ApplyResources(asPanelFaktury, "asPanelFaktury");
            asPanelFaktury.BackColor = System.Drawing.Color.White;
            asPanelFaktury.Controls.Add(fgFaktury);
            errorProvider.SetError(asPanelFaktury, resources.GetString("asPanelFaktury.Error"));
            asPanelFaktury.HeaderHeight = 24;
            helpProvider.SetHelpKeyword(asPanelFaktury, resources.GetString("asPanelFaktury.HelpKeyword"));
            helpProvider.SetHelpNavigator(asPanelFaktury, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelFaktury.HelpNavigator"))));
            helpProvider.SetHelpString(asPanelFaktury, resources.GetString("asPanelFaktury.HelpString"));
            asPanelFaktury.HomeLocation = new System.Drawing.Point(16, 99);
            asPanelFaktury.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Repaint;
            errorProvider.SetIconAlignment(asPanelFaktury, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelFaktury.IconAlignment"))));
            errorProvider.SetIconPadding(asPanelFaktury, ((int)(resources.GetObject("asPanelFaktury.IconPadding"))));
            asPanelFaktury.Name = "asPanelFaktury";
            helpProvider.SetShowHelp(asPanelFaktury, ((bool)(resources.GetObject("asPanelFaktury.ShowHelp"))));
            toolTip.SetToolTip(asPanelFaktury, resources.GetString("asPanelFaktury.ToolTip"));
            toolTip.SetToolTipTitle(asPanelFaktury, resources.GetString("asPanelFaktury.ToolTipTitle"));
            // 
            // fgFaktury
            // 
            resources.ApplyResources(fgFaktury, "fgFaktury");
            fgFaktury.AllowSorting = AllowSortingEnum.None;
            fgFaktury.BackColor = System.Drawing.SystemColors.Window;
            errorProvider.SetError(fgFaktury, resources.GetString("fgFaktury.Error"));
            fgFaktury.ExtendLastCol = true;
            helpProvider.SetHelpKeyword(fgFaktury, resources.GetString("fgFaktury.HelpKeyword"));
            helpProvider.SetHelpNavigator(fgFaktury, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fgFaktury.HelpNavigator"))));
            helpProvider.SetHelpString(fgFaktury, resources.GetString("fgFaktury.HelpString"));
            errorProvider.SetIconAlignment(fgFaktury, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fgFaktury.IconAlignment"))));
            errorProvider.SetIconPadding(fgFaktury, ((int)(resources.GetObject("fgFaktury.IconPadding"))));
            fgFaktury.Name = "fgFaktury";
            fgFaktury.Rows.Count = 1;
            fgFaktury.SelectionMode = SelectionModeEnum.Cell;
            fgFaktury.ShowCursor = true;
            helpProvider.SetShowHelp(fgFaktury, ((bool)(resources.GetObject("fgFaktury.ShowHelp"))));
            fgFaktury.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgFaktury.Styles"));
            toolTip.SetToolTip(fgFaktury, resources.GetString("fgFaktury.ToolTip"));
            toolTip.SetToolTipTitle(fgFaktury, resources.GetString("fgFaktury.ToolTipTitle"));
            fgFaktury.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgFaktury_AfterRowColChange);
            fgFaktury.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgFaktury_AfterEdit);
            // 
            // asPanelPolozkyFakt
            // 
            resources.ApplyResources(asPanelPolozkyFakt, "asPanelPolozkyFakt");
            asPanelPolozkyFakt.BackColor = System.Drawing.Color.White;
            asPanelPolozkyFakt.Controls.Add(fgPolozkyFaktury);
            errorProvider.SetError(asPanelPolozkyFakt, resources.GetString("asPanelPolozkyFakt.Error"));
            asPanelPolozkyFakt.HeaderHeight = 24;
            helpProvider.SetHelpKeyword(asPanelPolozkyFakt, resources.GetString("asPanelPolozkyFakt.HelpKeyword"));
            helpProvider.SetHelpNavigator(asPanelPolozkyFakt, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelPolozkyFakt.HelpNavigator"))));
            helpProvider.SetHelpString(asPanelPolozkyFakt, resources.GetString("asPanelPolozkyFakt.HelpString"));
            asPanelPolozkyFakt.HomeLocation = new System.Drawing.Point(16, 300);
            asPanelPolozkyFakt.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Repaint;
            errorProvider.SetIconAlignment(asPanelPolozkyFakt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelPolozkyFakt.IconAlignment"))));
            errorProvider.SetIconPadding(asPanelPolozkyFakt, ((int)(resources.GetObject("asPanelPolozkyFakt.IconPadding"))));
            asPanelPolozkyFakt.Name = "asPanelPolozkyFakt";
            helpProvider.SetShowHelp(asPanelPolozkyFakt, ((bool)(resources.GetObject("asPanelPolozkyFakt.ShowHelp"))));
            toolTip.SetToolTip(asPanelPolozkyFakt, resources.GetString("asPanelPolozkyFakt.ToolTip"));
            toolTip.SetToolTipTitle(asPanelPolozkyFakt, resources.GetString("asPanelPolozkyFakt.ToolTipTitle"));
            // 
            // fgPolozkyFaktury
            // 
            resources.ApplyResources(fgPolozkyFaktury, "fgPolozkyFaktury");
            fgPolozkyFaktury.AllowColMove = false;
            fgPolozkyFaktury.AllowColSelect = false;
            fgPolozkyFaktury.AllowFilter = true;
            fgPolozkyFaktury.AllowRowSizing = RowSizingEnum.None;
            fgPolozkyFaktury.AllowSort = true;
            fgPolozkyFaktury.CaptionHeight = 17;
            fgPolozkyFaktury.CaptionStyle = style1;
            fgPolozkyFaktury.CollapseColor = System.Drawing.Color.Black;
            fgPolozkyFaktury.DataChanged = false;
            fgPolozkyFaktury.DeadAreaBackColor = System.Drawing.Color.Empty;
            fgPolozkyFaktury.EditorStyle = style2;
            errorProvider.SetError(fgPolozkyFaktury, resources.GetString("fgPolozkyFaktury.Error"));
            fgPolozkyFaktury.EvenRowStyle = style3;
            fgPolozkyFaktury.ExpandColor = System.Drawing.Color.Black;
            fgPolozkyFaktury.ExtendRightColumn = true;
            fgPolozkyFaktury.FilterBarStyle = style4;
            fgPolozkyFaktury.FooterStyle = style5;
            fgPolozkyFaktury.GroupByCaption = "Drag a column header here to group by that column";
            fgPolozkyFaktury.GroupStyle = style6;
            fgPolozkyFaktury.HeadingStyle = style7;
            helpProvider.SetHelpKeyword(fgPolozkyFaktury, resources.GetString("fgPolozkyFaktury.HelpKeyword"));
            helpProvider.SetHelpNavigator(fgPolozkyFaktury, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fgPolozkyFaktury.HelpNavigator"))));
            helpProvider.SetHelpString(fgPolozkyFaktury, resources.GetString("fgPolozkyFaktury.HelpString"));
            fgPolozkyFaktury.HighLightRowStyle = style8;
            errorProvider.SetIconAlignment(fgPolozkyFaktury, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fgPolozkyFaktury.IconAlignment"))));
            errorProvider.SetIconPadding(fgPolozkyFaktury, ((int)(resources.GetObject("fgPolozkyFaktury.IconPadding"))));
            fgPolozkyFaktury.Images.Add(((System.Drawing.Image)(resources.GetObject("fgPolozkyFaktury.Images"))));
            fgPolozkyFaktury.InactiveStyle = style9;
            fgPolozkyFaktury.MarqueeStyle = MarqueeEnum.DottedCellBorder;
            fgPolozkyFaktury.Name = "fgPolozkyFaktury";
            fgPolozkyFaktury.OddRowStyle = style10;
            fgPolozkyFaktury.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            fgPolozkyFaktury.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            fgPolozkyFaktury.PreviewInfo.ZoomFactor = 75;
            fgPolozkyFaktury.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("fgPolozkyFaktury.PrintInfo.PageSettings")));
            fgPolozkyFaktury.PrintInfo.ShowOptionsDialog = false;
            fgPolozkyFaktury.RecordSelectorStyle = style11;
            fgPolozkyFaktury.RecordSelectorWidth = 16;
            gridLines1.Color = System.Drawing.Color.DarkGray;
            gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            fgPolozkyFaktury.RowDivider = gridLines1;
            fgPolozkyFaktury.RowHeight = 15;
            fgPolozkyFaktury.RowSubDividerColor = System.Drawing.Color.DarkGray;
            fgPolozkyFaktury.ScrollTips = false;
            fgPolozkyFaktury.SelectedStyle = style12;
            helpProvider.SetShowHelp(fgPolozkyFaktury, ((bool)(resources.GetObject("fgPolozkyFaktury.ShowHelp"))));
            fgPolozkyFaktury.Style = style13;
            toolTip.SetToolTip(fgPolozkyFaktury, resources.GetString("fgPolozkyFaktury.ToolTip"));
            toolTip.SetToolTipTitle(fgPolozkyFaktury, resources.GetString("fgPolozkyFaktury.ToolTipTitle"));
            this.fgPolozkyFaktury.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.fgPolozkyFaktury_RowColChange);
            this.fgPolozkyFaktury.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.fgPolozkyFaktury_SelChange_1);
            this.fgPolozkyFaktury.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.fgPolozkyFaktury_AfterColEdit);
            this.fgPolozkyFaktury.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.fgPolozkyFaktury_BeforeColEdit);
            this.fgPolozkyFaktury.CursorChanged += new System.EventHandler(this.fgPolozkyFaktury_CursorChanged);
            // 
            // groupBox5
            // 
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Controls.Add(btnOK);
            groupBox5.Controls.Add(btnStorno);
            errorProvider.SetError(groupBox5, resources.GetString("groupBox5.Error"));
            helpProvider.SetHelpKeyword(groupBox5, resources.GetString("groupBox5.HelpKeyword"));
            helpProvider.SetHelpNavigator(groupBox5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox5.HelpNavigator"))));
            helpProvider.SetHelpString(groupBox5, resources.GetString("groupBox5.HelpString"));
            errorProvider.SetIconAlignment(groupBox5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox5.IconAlignment"))));
            errorProvider.SetIconPadding(groupBox5, ((int)(resources.GetObject("groupBox5.IconPadding"))));
            groupBox5.Name = "groupBox5";
            helpProvider.SetShowHelp(groupBox5, ((bool)(resources.GetObject("groupBox5.ShowHelp"))));
            toolTip.SetToolTip(groupBox5, resources.GetString("groupBox5.ToolTip"));
            toolTip.SetToolTipTitle(groupBox5, resources.GetString("groupBox5.ToolTipTitle"));
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            errorProvider.SetError(btnOK, resources.GetString("btnOK.Error"));
            helpProvider.SetHelpKeyword(btnOK, resources.GetString("btnOK.HelpKeyword"));
            helpProvider.SetHelpNavigator(btnOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOK.HelpNavigator"))));
            helpProvider.SetHelpString(btnOK, resources.GetString("btnOK.HelpString"));
            errorProvider.SetIconAlignment(btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            errorProvider.SetIconPadding(btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            btnOK.Name = "btnOK";
            helpProvider.SetShowHelp(btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            toolTip.SetToolTip(btnOK, resources.GetString("btnOK.ToolTip"));
            toolTip.SetToolTipTitle(btnOK, resources.GetString("btnOK.ToolTipTitle"));
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            resources.ApplyResources(btnStorno, "btnStorno");
            btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            errorProvider.SetError(btnStorno, resources.GetString("btnStorno.Error"));
            helpProvider.SetHelpKeyword(btnStorno, resources.GetString("btnStorno.HelpKeyword"));
            helpProvider.SetHelpNavigator(btnStorno, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnStorno.HelpNavigator"))));
            helpProvider.SetHelpString(btnStorno, resources.GetString("btnStorno.HelpString"));
            errorProvider.SetIconAlignment(btnStorno, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnStorno.IconAlignment"))));
            errorProvider.SetIconPadding(btnStorno, ((int)(resources.GetObject("btnStorno.IconPadding"))));
            btnStorno.Name = "btnStorno";
            helpProvider.SetShowHelp(btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
            toolTip.SetToolTip(btnStorno, resources.GetString("btnStorno.ToolTip"));
            toolTip.SetToolTipTitle(btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            // 
            // frmTvorbaValFaktur
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            CancelButton = btnStorno;
            Controls.Add(asPanelPolozkyFakt);
            Controls.Add(asPanelFaktury);
            Controls.Add(groupBox1);
            Controls.Add(groupBox5);
            helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            Name = "frmTvorbaValFaktur";
            helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ShowInTaskbar = false;
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dtVystaveni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtDUZP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbSplatnost)).EndInit();
            asPanelFaktury.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(fgFaktury)).EndInit();
            asPanelPolozkyFakt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(fgPolozkyFaktury)).EndInit();
            groupBox5.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        #region Provadena funkce

        /// <summary>
        /// Must be called before the dialog is used. The handlers read varianta, fakturace, strom
        /// and the rounding fields that it sets, and the prepare and OK buttons fail without them.
        /// </summary>
        public void Init(IVarianta varianta, ImodulRealizace modulRealizace, StromFakturace strom)
        {
            // The calendar starts enabled. It is disabled again further down only for period type
            // 2.
            this.doubleCalendarPanel1.Enabled = true;
            // Default period date. It stays the current time unless period type 2 supplies a
            // stored date.
            DateTime casnaPeriodaCerp = DateTime.Now;
            object val = casnaPeriodaCerp;
            // For period type 2 the default date is the variant's drawing term. Otherwise it is
            // now, and it stays now if the stored value is not a date.
            if (strom.hlavni.NastavTypObdobiCerpani == 2)
            {
                // The variant's drawing term, read as a generic property and checked for DateTime
                // just below.
                val = ((IRstrom)varianta).VratVlastnost("termin_cerpani");
            }
            if (val is DateTime)
            {
                casnaPeriodaCerp = Convert.ToDateTime(val);
            }
            this.varianta = varianta;
            // The -1 argument is passed as it stands. The returned interface is kept for loading
            // the proposals and saving the invoices.
            this.fakturace = modulRealizace.OtevriFakturaci(-1);
            this.strom = strom;
            // One read returns both the drawing-closed flag and the closing date in the first row
            // of the first table.
            DataSet ds = ((IPrvek)varianta).VratVlastnosti(new string[] { "uzavirat_cerpani", "dat_uzaverky_fa" });
            // Any non-Boolean value, DBNull included, counts as not closed.
            this.Uzavirat_cerpani = ds.Tables[0].Rows[0]["uzavirat_cerpani"] is bool ? Convert.ToBoolean(ds.Tables[0].Rows[0]["uzavirat_cerpani"]) : false;
            // With no closing date stored, today is used.
            this.Dat_uzaverky = ds.Tables[0].Rows[0]["dat_uzaverky_fa"] != System.DBNull.Value ? Convert.ToDateTime(ds.Tables[0].Rows[0]["dat_uzaverky_fa"]).Date : System.DateTime.Now.Date;

            // Caption is a resource prefix followed by the variant's tree description.
            this.Text = StringResource.GetString("strTvorbaFakturVar") + varianta.VratPopisDoStromu();
            // Setting the index raises SelectedIndexChanged, which resets both dates to today. The
            // assignments below must come after it, or the period date is lost.
            cbFaktury.SelectedIndex = 0;
            // The tax-point date and both ends of the calendar get the period date.
            dtDUZP.Value = casnaPeriodaCerp;
            doubleCalendarPanel1.dateTimeOd.Value = casnaPeriodaCerp;
            doubleCalendarPanel1.dateTimeDo.Value = casnaPeriodaCerp;
            // When drawing is closed, an invoice cannot be issued on or before the closing date.
            // The earliest issue date is the next day, so a closing date of 31 March gives 1
            // April. If the period date is earlier than that minimum, the issue date moves to
            // that minimum.
            if (Uzavirat_cerpani)
            {
                // Setting MinDate before Value matters, because the picker cannot hold a value
                // below its minimum.
                dtVystaveni.MinDate = Dat_uzaverky.AddDays(1);
                if (dtVystaveni.MinDate > casnaPeriodaCerp)
                    dtVystaveni.Value = dtVystaveni.MinDate;
                else
                    dtVystaveni.Value = casnaPeriodaCerp;
            }
            else
                dtVystaveni.Value = casnaPeriodaCerp;

            // Called before the period type is read again. The check at the top of this method
            // used the value that was there before this call.
            this.strom.hlavni.TypCerpani();
            int typCerpani = this.strom.hlavni.NastavTypObdobiCerpani;
            // Types 0 and 1 leave the range editable with both ends on the period date. Types
            // above 2 change nothing here.
            if (typCerpani < 2)
            {
                doubleCalendarPanel1.Enabled = true;
            }
            else if (typCerpani == 2)
            {
                // Reads the closing date and the drawing term straight from the variant table,
                // using the variant's key.
                DataRow dr = varianta.ProvedPrikazVracejiciData("select dat_uzaverky, termin_cerpani from r_zakazky_var where kod =" + ((IRstrom)varianta).KodVety).Tables[0].Rows[0];
                if (dr != null)
                {
                    if (dr["dat_uzaverky"] is DateTime)
                    {
                        // The range starts at the stored closing date, or at the current time when
                        // none is stored.
                        doubleCalendarPanel1.dateTimeOd.Value = Convert.ToDateTime(dr["dat_uzaverky"]);
                    }
                    else
                    {
                        doubleCalendarPanel1.dateTimeOd.Value = DateTime.Now;
                    }
                    // The range ends at the period date, which for type 2 is the drawing term.
                    doubleCalendarPanel1.dateTimeDo.Value = casnaPeriodaCerp;
                }
                // Locked so that the range matches the stored dates.
                doubleCalendarPanel1.Enabled = false;
            }
                // The variant's parent is cast to IZakazka. It supplies the rounding precision
                // properties below.
                IZakazka zakazka = (IZakazka)((IPrvek)varianta).Parent;
                
                // The rounding precisions for quantity, total price and unit price come from the
                // order. They are used later when amounts are rounded.
                zaokrMnozstvi = Convert.ToInt32(zakazka.VratVlastnost("pocet_des_mnoz_pr_cerp"));
                zaokrCenu = Convert.ToInt32(zakazka.VratVlastnost("pocet_des_celk_oc_pr_cerp"));
                zaokrJOC = Convert.ToInt32(zakazka.VratVlastnost("pocet_des_jedn_oc_pr")); 

        }

        /// <summary>
        /// Index 0 means the dates and payment days are entered here, so they are enabled and reset
        /// to today. Index 1 disables them.
        /// </summary>
        private void cbFaktury_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Indexes other than 0 and 1 change nothing.
            switch (cbFaktury.SelectedIndex)
            {
                case 0:
                    dtDUZP.Enabled = true;
                    dtVystaveni.Enabled = true;
                    tbSplatnost.Enabled = true;
                    // Both dates become today. That is why Init sets its own dates only after it
                    // selects index 0.
                    dtDUZP.Value = DateTime.Today;
                    dtVystaveni.Value = DateTime.Today;
                    break;
                case 1:
                    dtDUZP.Enabled = false;
                    dtVystaveni.Enabled = false;
                    tbSplatnost.Enabled = false;
                    break;
            }
        }

        #endregion

        #region Pro Objednavku

        /// <summary>
        /// Loads the proposed invoices and items for the chosen period and lays out both grids.
        /// </summary>
        private void btnPripravit_Click(object sender, System.EventArgs e)
        {
            // The wait cursor is set back to the default at the end of the method.
            Cursor.Current = Cursors.WaitCursor;
            // While the flag is set, the row-change handler does nothing, because binding moves
            // the cursor before the columns exist. The handler is called once by hand at the end.
            nacitaSe = true;
            // Uses the calendar range. A null result means there is nothing to show.
            ds = nactiDataZeZjistovaku();
            if (ds == null)
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataF"), StringResource.GetString("strASPE")); 
                return;
            }
            // The keys are bytes so that they match the byte values in prenes_DPH. Keys of another
            // type would not be found by the data map.
            var podlePrenDPH = new Hashtable();
            // Maps the three stored reverse-charge codes to texts for display. The column stays
            // read-only.
            podlePrenDPH.Add((byte) 0, StringResource.GetString("strNeupl"));
            podlePrenDPH.Add((byte) 1, StringResource.GetString("strPlPrijemce"));
            podlePrenDPH.Add((byte) 2, StringResource.GetString("strPrenesDPH"));
            // Rebinding replaces any earlier load, so the ticks from a previous load are lost.
            fgFaktury.SetDataBinding(ds, "faktury_navrh");
            // Column 0 is the row-header column and is kept narrow.
            fgFaktury.Cols[0].Width = 15;
            // Hidden but still read by name. The row-change handler uses it for filtering and the
            // OK handler uses it for linking.
            fgFaktury.Cols["kod"].Visible = false;

            // Typed as bool so that the cell shows a checkbox. The after-edit handler copies a
            // change in this cell to the items.
            fgFaktury.Cols["vyber"].DataType = typeof (bool);
            fgFaktury.Cols["vyber"].Caption = StringResource.GetString("strVelkyVyber");
            fgFaktury.Cols["vyber"].StyleDisplay.BackColor = Color.LightYellow;
            fgFaktury.Cols["vyber"].AllowEditing = true;
            // Editable number. The OK handler stores it as the new invoice's znacka.
            fgFaktury.Cols["cislo_faktury"].AllowEditing = true;
            fgFaktury.Cols["prenes_DPH"].DataMap = podlePrenDPH;
            fgFaktury.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
            fgFaktury.Cols["prenes_DPH"].AllowEditing = false;
            fgFaktury.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;

            // These columns stay in the data, and the OK handler copies many of them into the new
            // invoice.
            fgFaktury.Cols["k_etapa"].Visible = false;
            fgFaktury.Cols["k_dodavatel"].Visible = false;
            fgFaktury.Cols["smlouva"].Visible = false;
            fgFaktury.Cols["smlouva_objednatel"].Visible = false;
            fgFaktury.Cols["za_zhotovitele"].Visible = false;
            fgFaktury.Cols["za_objednatele"].Visible = false;
            fgFaktury.Cols["za_zhot_f"].Visible = false;
            fgFaktury.Cols["za_obje_f"].Visible = false;
            fgFaktury.Cols["kde"].Visible = false;
            fgFaktury.Cols["znacka"].Visible = false;
            fgFaktury.Cols["k_investor"].Visible = false;
            fgFaktury.Cols["k_provadi"].Visible = false;
            fgFaktury.Cols["misto_stavby"].Visible = false;
            fgFaktury.Cols["okres"].Visible = false;
            fgFaktury.Cols["za_zhotov2"].Visible = false;
            fgFaktury.Cols["za_objedn2"].Visible = false;
            fgFaktury.Cols["za_zhot_f2"].Visible = false;
            fgFaktury.Cols["za_obje_f2"].Visible = false;
            fgFaktury.Cols["kurz"].Visible = false;
            fgFaktury.Cols["valorizace_p"].Visible = false;
            fgFaktury.Cols["pozastavka"].Visible = false;
            fgFaktury.Cols["pozastavka_p"].Visible = false;
            fgFaktury.Cols["zadrzne"].Visible = false;
            fgFaktury.Cols["zadrzne_p"].Visible = false;
            fgFaktury.Cols["typ_pozastavka"].Visible = false;
            fgFaktury.Cols["k_varianta"].Visible = false;
            fgFaktury.Cols["k_dodatek"].Visible = false;
            fgFaktury.Cols["k_vyr_fak"].Visible = false;
            fgFaktury.Cols["ing_popis_f"].Visible = false;
            fgFaktury.Cols["k_ing_st"].Visible = false;
            fgFaktury.Cols["ing_stavby"].Visible = false;
            fgFaktury.Cols["ing_funkce"].Visible = false;

            fgFaktury.Cols["valor_mesic_od"].Visible = false;
            fgFaktury.Cols["valor_rok_od"].Visible = false;
            fgFaktury.Cols["valor_k_vyr_fak_od"].Visible = false;
            fgFaktury.Cols["valor_vystaveni_od"].Visible = false;

            fgFaktury.Cols["zapocitatelne"].Visible = false;
            fgFaktury.Cols["storno"].Visible = false;
            fgFaktury.Cols["vystaveni"].Visible = false;
            fgFaktury.Cols["rok"].Visible = false;
            fgFaktury.Cols["mesic"].Visible = false;
            fgFaktury.Cols["por_cislo"].Visible = false;
            fgFaktury.Cols["cerpano"].Visible = false;
            fgFaktury.Cols["valor_p"].Visible = false;
            fgFaktury.Cols["nerozl_inv"].Visible = false;

            // Move the selection, number and client columns to the front of the grid.
            fgFaktury.Cols.Move(fgFaktury.Cols["vyber"].Index, 1);
            fgFaktury.Cols.Move(fgFaktury.Cols["cislo_faktury"].Index, 2);
            fgFaktury.Cols.Move(fgFaktury.Cols["por_cislo"].Index, 3);
            fgFaktury.Cols.Move(fgFaktury.Cols["investor"].Index, 4);
            
            // The date column goes to index 7, after the moves above.
            fgFaktury.Cols.Move(fgFaktury.Cols["datum_valor_vyprac"].Index, 7);
            // Puts the amount column just before the tax-period columns.
            fgFaktury.Cols.Move(fgFaktury.Cols["castka"].Index, fgFaktury.Cols["rok_dan_obdobi"].Index-1);

            // The tax-period columns are shown but read-only. The OK handler uses them to pick the
            // VAT rates.
            fgFaktury.Cols["rok_dan_obdobi"].Caption = StringResource.GetString("strRokDanObdobi");
            fgFaktury.Cols["mesic_dan_obdobi"].Caption = StringResource.GetString("strMesicDanObdobi");
            fgFaktury.Cols["rok_dan_obdobi"].AllowEditing = false;
            fgFaktury.Cols["mesic_dan_obdobi"].AllowEditing = false;
            fgFaktury.Cols["cislo_faktury"].Caption = StringResource.GetString("strCisloF");
            fgFaktury.Cols["investor"].Caption = StringResource.GetString("strObjd");
            fgFaktury.Cols["datum_valor_vyprac"].Caption = StringResource.GetString("strVystaveni");
            fgFaktury.Cols["castka"].Caption = StringResource.GetString("strCastka");
            fgFaktury.Cols["investor"].AllowEditing = false;
            fgFaktury.Cols["datum_valor_vyprac"].AllowEditing = false;
            fgFaktury.Cols["castka"].AllowEditing = false;
            // Rates are hidden but copied into each new invoice.
            fgFaktury.Cols["sazba1"].Visible = false;
            fgFaktury.Cols["sazba2"].Visible = false;
            fgFaktury.Cols["sazba3"].Visible = false;
            // Same DataSet as the invoice grid. The relation used in the OK handler to link items
            // to invoices belongs to this DataSet.
            fgPolozkyFaktury.SetDataBinding(ds, "polozky_navrh");
            // Keys and retention columns are hidden.
            fgPolozkyFaktury.Splits[0].DisplayColumns["kod"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["k_objekt"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["pozastavka_p"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["pozastavka"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["zadrzne_p"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["zadrzne"].Visible = false;
            fgPolozkyFaktury.Columns["vyber"].Caption = StringResource.GetString("strVelkyVyber");
            fgPolozkyFaktury.Splits[0].DisplayColumns["vyber"].Width = 35;
            // Shows the item tick as a centred checkbox on a light yellow background, like the
            // invoice column.
            fgPolozkyFaktury.Columns["vyber"].ValueItems.Presentation = PresentationEnum.CheckBox;
            fgPolozkyFaktury.Splits[0].DisplayColumns["vyber"].Style.BackColor = Color.LightYellow;
            fgPolozkyFaktury.Splits[0].DisplayColumns["vyber"].Style.HorizontalAlignment =
                C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
            // Width 0 keeps the column in the grid, where it is still used to filter the items by
            // invoice, but hides it from view.
            fgPolozkyFaktury.Splits[0].DisplayColumns["k_zjist_protokol"].Width = 0;
            // Bases, VAT and drawn valorization are hidden but copied into each new invoice item.
            fgPolozkyFaktury.Splits[0].DisplayColumns["zaklad1"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["zaklad2"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["zaklad3"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["dph1"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["dph2"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["dph3"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["zn_predch"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["cerpano_valor1"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["cerpano_valor2"].Visible = false;
            fgPolozkyFaktury.Splits[0].DisplayColumns["cerpano_valor3"].Visible = false;
            // Captions are set only for the columns the user reads.
            fgPolozkyFaktury.Columns["znacka"].Caption = StringResource.GetString("strZnacka");
            fgPolozkyFaktury.Columns["nazev"].Caption = StringResource.GetString("strNZ");
            fgPolozkyFaktury.Columns["cerpano"].Caption = StringResource.GetString("strCerpano");
            fgPolozkyFaktury.Columns["procento"].Caption = StringResource.GetString("strprocentoM");
            fgPolozkyFaktury.Columns["castka"].Caption = StringResource.GetString("strCastka");
            // The flag is cleared before the manual call, otherwise the handler would return
            // without filtering.
            nacitaSe = false;
            // Null arguments are enough, because the handler reads only the grid's current row.
            fgFaktury_AfterRowColChange(null, null);
            Cursor.Current = Cursors.Default;
        }
      
        #endregion

        #region upraveno

        /// <summary>
        /// Asks the invoicing interface for valorization proposals between the two calendar dates.
        /// The -1 is passed as it stands. The caller treats a null result as no data.
        /// </summary>
        private DataSet nactiDataZeZjistovaku()
        {

            return  this.fakturace.VratValorizacniZjistovaky(this.varianta, (DateTime)doubleCalendarPanel1.dateTimeOd.Value, (DateTime)doubleCalendarPanel1.dateTimeDo.Value, -1);
        }

      
        /// <summary>
        /// Row 0 is the header row. For a data row the items grid is filtered to the items of that
        /// invoice through k_zjist_protokol, and the row is remembered for BeforeColEdit.
        /// </summary>
        private void fgFaktury_AfterRowColChange(object sender, RangeEventArgs e)
        {
            if (nacitaSe)
                return;
            if (fgFaktury.Row <= 0) return;
            // Skips rows whose key is not an int, such as DBNull, so neither the remembered row
            // nor the filter changes for them.
            if (fgFaktury[fgFaktury.Row, "kod"] is Int32)
            {
                aktualniRowFakt = fgFaktury.Row;
                // The filter text is the key as a string, so invoice key 42 gives "42".
                fgPolozkyFaktury.Columns["k_zjist_protokol"].FilterText = fgFaktury[fgFaktury.Row, "kod"].ToString();
            }
        }
        /// <summary>
        /// Remembers the key of the current item while data is not loading.
        /// </summary>
        private void fgPolozkyFaktury_SelChange(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            if (nacitaSe)
                return;
            // A negative row means no current item.
            if (fgPolozkyFaktury.Row < 0) return;
           
            if (fgPolozkyFaktury[fgPolozkyFaktury.Row, "k_polozka"] is Int32)
            {
               
                // The check is on k_polozka, but the value stored is the row's kod.
                aktualniPol = Convert.ToInt32(fgPolozkyFaktury[fgPolozkyFaktury.Row, "kod"]);
            }
        }

        /// <summary>
        /// Creates one saved invoice per ticked proposal. Each pass fills a header and the ticked
        /// items, adjusts item retention to match the header, recalculates, saves and clears the
        /// dataset. The tree is reloaded once all invoices are saved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Filled by each save. Only [0][0] is read, as the new invoice code.
            int[][] vsechnaKodFaktur;
            DataRow[] drFaktury;
            // New invoice codes in the order of creation. The first one is selected in the tree at
            // the end.
            ArrayList kodyVlozenychFakt = new ArrayList();
            // A non-empty selection of invoices is required. A click before the data is loaded, or
            // with nothing ticked, only shows a message.
            if (ds == null || (drFaktury = ds.Tables["faktury_navrh"].Select("vyber = 'true'")) == null || drFaktury.Length == 0)
            {
                MessageBox.Show(StringResource.GetString("strNeniVyberProImportZP"), StringResource.GetString("strASPE"));
                return;
            }
            // Contract properties of the variant's parent. The row is read for copied fields and
            // for the retention type.
            DataSet zaznamZak = ((IPrvek)this.varianta).Parent.VratVlastnosti(new string[] {"fa_nezaokrouhlovat_dph",
                "smlouva",
                "za_zhotov",
                "za_objedn",
                "za_zhot_f",
                "za_obje_f",
                "kde",
                "datum_smlouvy",
                "smlouva_objednatel",
                "datum_smlouvy_obj",
                "typ_pozastavka",
                "smlouva",
                "smlouva_objednatel",
                "za_zhotov",
                "za_objedn",
                "za_zhot_f",
                "za_obje_f",
                "kde",
                "datum_smlouvy",
                "smlouva_objednatel",
                "datum_smlouvy_obj",
                "typ_pozastavka",
                                                                });
            // The variant properties. Only sleva_bez_valor is read from the result.
            DataSet isProfi = ((IPrvek)this.varianta).VratVlastnosti(new string[] { "isprofin", "sleva_bez_valor" });
            // Any non-Boolean value counts as false.
            this.SlevaBezValor = isProfi.Tables[0].Rows[0]["sleva_bez_valor"] is Boolean ? Convert.ToBoolean(isProfi.Tables[0].Rows[0]["sleva_bez_valor"]) : false;


            // Without the contract record there are no contract or signatory values to copy, so
            // nothing is created.
            if (zaznamZak == null || zaznamZak.Tables.Count == 0 || zaznamZak.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strErrorLoadZak"), StringResource.GetString("strError"),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // Used for the retention type handed to the recalculation.
            DataRow zaznamZakVarianta = zaznamZak.Tables[0].Rows[0];
            // Ends any open edit in the items grid, so that a pending tick is committed before the
            // selections are read.
            fgPolozkyFaktury.EditActive = false;

            // The target dataset. One instance is reused for all passes and cleared after each
            // save.
            DataSet novaFakturaceDataset = fakturace.VratFakturaci();
            // Counts down to produce the temporary keys.
            int iDimension = 0;
            foreach (DataRow fakturaRow in drFaktury)
            {
                DataRow newFakturaRow = novaFakturaceDataset.Tables["f_faktury"].NewRow();
                // Each new invoice gets a temporary negative key (-1, -2, ...) until it is saved,
                // so the key cannot clash with a stored positive key.
                newFakturaRow["kod"] = --iDimension;
                novaFakturaceDataset.Tables["f_faktury"].Rows.Add(newFakturaRow);
                // Each invoice is tied to this variant's key.
                newFakturaRow["k_varianta"] = ((IRstrom)this.varianta).KodVety;
                // The invoice year and month come from the proposal. The month is padded just
                // below.
                newFakturaRow["rok"] = fakturaRow["rok"];

                newFakturaRow["valorizace_p"] = fakturaRow["valorizace_p"];
                newFakturaRow["mesic"] = fakturaRow["mesic"]; 
                newFakturaRow["zapocitatelne"] = fakturaRow["zapocitatelne"];
                // A single-digit month is stored with a leading zero, so "3" becomes "03".
                if (newFakturaRow["mesic"].ToString().Trim().Length < 2)
                {
                    newFakturaRow["mesic"] = "0" + newFakturaRow["mesic"].ToString().Trim();
                }

                // The proposal's VAT rates are carried over to the header.
                newFakturaRow["sazba1"] = fakturaRow["sazba1"];
                newFakturaRow["sazba2"] = fakturaRow["sazba2"];
                newFakturaRow["sazba3"] = fakturaRow["sazba3"];

                // Header drawn valorization starts at zero and then takes the sum of the ticked
                // items.
                newFakturaRow["cerpano_valor1"] = 0;
                newFakturaRow["cerpano_valor2"] = 0;
                newFakturaRow["cerpano_valor3"] = 0;

                // Only the date part is stored as the issue date. The dispatch date keeps the full
                // picker value.
                newFakturaRow["vystaveni"] = Convert.ToDateTime(this.dtVystaveni.Value).Date;
                if (this.Uzavirat_cerpani )
                newFakturaRow["vystaveni_tisk"] = Convert.ToDateTime(this.dtVystaveni.Value).Date;
                newFakturaRow["odeslani"] = this.dtVystaveni.Value;
                // Tax-point date from the DUZP picker.
                newFakturaRow["zdan_obd"] = this.dtDUZP.Value;

                // The due date is the issue date plus the payment days, so an issue date of 1 May
                // with 15 days gives 16 May.
                newFakturaRow["splatnost"] = ((DateTime)this.dtVystaveni.Value).AddDays(Convert.ToDouble(this.tbSplatnost.Value));
                newFakturaRow["k_investor"] = fakturaRow["k_investor"];
                // Takes the number from the editable grid column, including any change the user
                // made there.
                newFakturaRow["znacka"] = fakturaRow["cislo_faktury"];

                // When checked, contract and signatory data come from the contract record.
                // Otherwise they come from the proposed invoice row.
                if (this.chB.Checked)
                {
                newFakturaRow["smlouva"] = zaznamZak.Tables[0].Rows[0]["smlouva"];
                newFakturaRow["smlouva_objednatel"] = zaznamZak.Tables[0].Rows[0]["smlouva_objednatel"];
                    newFakturaRow["za_zhotovitele"] = zaznamZak.Tables[0].Rows[0]["za_zhotov"].ToString().Trim();

                    newFakturaRow["za_objednatele"] = zaznamZak.Tables[0].Rows[0]["za_objedn"].ToString().Trim();
                    newFakturaRow["fce_zhotovitel"] = zaznamZak.Tables[0].Rows[0]["za_zhot_f"].ToString().Trim();
                    newFakturaRow["fce_objednatel"] = zaznamZak.Tables[0].Rows[0]["za_obje_f"].ToString().Trim();

                    newFakturaRow["kde"] = zaznamZak.Tables[0].Rows[0]["kde"];
                }
                else
                {
                    newFakturaRow["smlouva"] = fakturaRow["smlouva"];
                    newFakturaRow["smlouva_objednatel"] = fakturaRow["smlouva_objednatel"];
                    newFakturaRow["za_zhotovitele"] = fakturaRow["za_zhotovitele"].ToString().Trim();

                    newFakturaRow["za_objednatele"] = fakturaRow["za_objednatele"].ToString().Trim();
                    newFakturaRow["fce_zhotovitel"] =fakturaRow["za_zhot_f"].ToString().Trim();
                    newFakturaRow["fce_objednatel"] = fakturaRow["za_obje_f"].ToString().Trim();

                    newFakturaRow["kde"] = fakturaRow["kde"];

                }
                // The reverse-charge value copied here is checked below for each item's VAT and
                // passed to the recalculation.
                newFakturaRow["por_cislo"] = fakturaRow["por_cislo"];
                newFakturaRow["prenes_DPH"] = fakturaRow["prenes_DPH"];



                // Fixed values for every invoice made here.
                newFakturaRow["typ_zadani"] = 0;
                newFakturaRow["zalohova_f"] = 0;
                newFakturaRow["typ_sazby_zaloha"] = 2;
                // Read again from the parent on every pass. After conversion, 0 means item VAT is
                // rounded.
                newFakturaRow["nezaokrouhlovat_dph"] =
                    ((IPrvek)this.varianta).Parent.VratVlastnosti(new string[] { "fa_nezaokrouhlovat_dph" }).Tables[0].Rows[0][0];
                int iNeZaokrouhlovat = Convert.ToInt32(newFakturaRow["nezaokrouhlovat_dph"]);


                
                // The contract dates and the client contract number are always taken from the
                // contract record, whatever the checkbox says, and they override the value set
                // above.
                newFakturaRow["datum_smlouvy"] = zaznamZak.Tables[0].Rows[0]["datum_smlouvy"];
                newFakturaRow["smlouva_objednatel"] = zaznamZak.Tables[0].Rows[0]["smlouva_objednatel"];
                newFakturaRow["datum_smlouvy_obj"] = zaznamZak.Tables[0].Rows[0]["datum_smlouvy_obj"];


                // Every invoice created here is marked as a valorization invoice.
                newFakturaRow["valorizacni_f"] = true;
                // Tax period copied for choosing the VAT rates further down.
                newFakturaRow["rok_dan_obdobi"] = fakturaRow["rok_dan_obdobi"];
                newFakturaRow["mesic_dan_obdobi"] = fakturaRow["mesic_dan_obdobi"];

                // Header retention and withheld amounts from the proposal. The item amounts are
                // corrected to add up to them.
                newFakturaRow["pozastavka"] = fakturaRow["pozastavka"];
                newFakturaRow["pozastavka_p"] = fakturaRow["pozastavka_p"];
                newFakturaRow["zadrzne"] = fakturaRow["zadrzne"];
                newFakturaRow["zadrzne_p"] = fakturaRow["zadrzne_p"] ;

                // Proposal's valorization percent. At 0, an item's percent can be derived from its
                // amounts below.
                decimal valorP = GlobalObj.VratJakoDecimalIDBnull(fakturaRow["valorizace_p"]);

                // Items of this proposal, found by the protocol key.
                DataRow[] polozkyKefakture = ds.Tables["polozky_navrh"].Select("k_zjist_protokol = " + fakturaRow["kod"]);
                // Both sums start at zero for each invoice and collect the rounded item amounts.
                decimal sumaPozastavek = 0.0M;
                decimal sumaZadrznych = 0.0M;

                foreach (DataRow drNavrh in polozkyKefakture)
                {
                    // Only the items that are selected become invoice items.
                    if (!Convert.ToBoolean(drNavrh["vyber"]))
                        continue;
                    DataRow nDrFakt = novaFakturaceDataset.Tables["f_faktury_polozky"].NewRow();
                    novaFakturaceDataset.Tables["f_faktury_polozky"].Rows.Add(nDrFakt);
                    // The items are linked to the new invoice row so that the recalculation and
                    // the save see them as that invoice's items.
                    nDrFakt.SetParentRow(newFakturaRow, ds.Relations["Relace_Pol-Fak"]);
                    // The item's object key goes into k_etapa.
                    nDrFakt["k_etapa"] = drNavrh["k_objekt"];
                    // Items take the percentages from the proposal header, not from their own
                    // rows.
                    nDrFakt["pozastavka_p"] = fakturaRow["pozastavka_p"];
                    nDrFakt["zadrzne_p"] = fakturaRow["zadrzne_p"];
                    
                    nDrFakt["typ_polozky_fa"] = 0;
                    // The item amount becomes its valorization value.
                    nDrFakt["valorizace"] = drNavrh["castka"];
                    // The drawn bases start at zero and feed the percentage test further down.
                    nDrFakt["cerpano_zaklad1"] = 0;
                    nDrFakt["cerpano_zaklad2"] =0;
                    nDrFakt["cerpano_zaklad3"] = 0;
                    // Drawn valorization per rate is copied from the proposal item.
                    nDrFakt["cerpano_valor1"] = drNavrh["cerpano_valor1"];
                    nDrFakt["cerpano_valor2"] = drNavrh["cerpano_valor2"];
                    nDrFakt["cerpano_valor3"] = drNavrh["cerpano_valor3"];

                    // The header drawn amounts collect the sum of the selected items. They were
                    // set to 0 above so that this sum starts from zero.
                    newFakturaRow["cerpano_valor1"] = GlobalObj.VratJakoDecimalIDBnull(newFakturaRow["cerpano_valor1"]) + GlobalObj.VratJakoDecimalIDBnull(nDrFakt["cerpano_valor1"]);
                    newFakturaRow["cerpano_valor2"] = GlobalObj.VratJakoDecimalIDBnull(newFakturaRow["cerpano_valor2"]) + GlobalObj.VratJakoDecimalIDBnull(nDrFakt["cerpano_valor2"]);
                    newFakturaRow["cerpano_valor3"] = GlobalObj.VratJakoDecimalIDBnull(newFakturaRow["cerpano_valor3"]) + GlobalObj.VratJakoDecimalIDBnull(nDrFakt["cerpano_valor3"]);


                    // Bases are copied unchanged. Only VAT can be replaced.
                    nDrFakt["zaklad1"] = drNavrh["zaklad1"];
                    nDrFakt["zaklad2"] = drNavrh["zaklad2"];
                    nDrFakt["zaklad3"] = drNavrh["zaklad3"];

                    
                    // Reverse-charge invoices (prenes_DPH = 1) carry no VAT on their items, so the
                    // proposed VAT is replaced by zero. Any other value, or a non-byte value,
                    // keeps the proposed VAT.
                    if ((newFakturaRow["prenes_DPH"] is byte ? (byte)newFakturaRow["prenes_DPH"] : 0) == 1)
                    {
                        nDrFakt["dph1"] = 0;
                        nDrFakt["dph2"] = 0;
                        nDrFakt["dph3"] = 0;
                    }
                    else
                    {
                        nDrFakt["dph1"] = drNavrh["dph1"];
                        nDrFakt["dph2"] = drNavrh["dph2"];
                        nDrFakt["dph3"] = drNavrh["dph3"];
                    }
                    // The item percent comes from the proposal and may be replaced further down.
                    nDrFakt["valorizace_p"] = drNavrh["procento"];
                    //pokud je zaokrouhlovani, tak se prepocitaji
                    if (iNeZaokrouhlovat == 0)
                    {

                        // Rounds each VAT amount to zaokrCenu places. Reverse-charge items are
                        // already zero here.
                        nDrFakt["dph1"] = Znacky.Round5((decimal)nDrFakt["dph1"], this.zaokrCenu);
                        nDrFakt["dph2"] = Znacky.Round5((decimal)nDrFakt["dph2"], this.zaokrCenu);
                        nDrFakt["dph3"] = Znacky.Round5((decimal)nDrFakt["dph3"], this.zaokrCenu);
                    }

                    // With typ_pozastavka 0, retention and withheld amounts are computed from base
                    // plus VAT. Otherwise they are computed from base only. Example: bases 1000,
                    // VAT 210 and pozastavka_p 5 give 60.5 in the first case and 50 in the second,
                    // before rounding to zaokrCenu places.
                    if (GlobalObj.VratJakoIntIDBnull(zaznamZak.Tables[0].Rows[0]["typ_pozastavka"]) == 0)
                    {
                        nDrFakt["pozastavka"] = Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad1"]) +
                            GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad3"])
                            + GlobalObj.VratJakoDecimalIDBnull(nDrFakt["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(nDrFakt["dph2"]) +
                            GlobalObj.VratJakoDecimalIDBnull(nDrFakt["dph3"])) / 100 * GlobalObj.VratJakoDecimalIDBnull(nDrFakt["pozastavka_p"]), this.zaokrCenu);
                        nDrFakt["zadrzne"] = Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad1"]) +
                            GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad2"]) + GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad3"]) +
                            GlobalObj.VratJakoDecimalIDBnull(nDrFakt["dph1"]) + GlobalObj.VratJakoDecimalIDBnull(nDrFakt["dph2"]) +
                            GlobalObj.VratJakoDecimalIDBnull(nDrFakt["dph3"])) / 100 * GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zadrzne_p"]), this.zaokrCenu);
                        // The sums use the stored rounded values, so the header correction covers
                        // only rounding differences.
                        sumaPozastavek += GlobalObj.VratJakoDecimalIDBnull(nDrFakt["pozastavka"]);
                        sumaZadrznych += GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zadrzne"]);
                    }
                    else
                    {
                        nDrFakt["pozastavka"] =
                            Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad1"]) +
                                           GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad2"]) +
                                           GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad3"]))/
                                          100*GlobalObj.VratJakoDecimalIDBnull(nDrFakt["pozastavka_p"]), this.zaokrCenu);
                        nDrFakt["zadrzne"] =
                            Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad1"]) +
                                           GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad2"]) +
                                           GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zaklad3"]))/
                                          100*GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zadrzne_p"]), this.zaokrCenu);
                        sumaPozastavek += GlobalObj.VratJakoDecimalIDBnull(nDrFakt["pozastavka"]);
                        sumaZadrznych += GlobalObj.VratJakoDecimalIDBnull(nDrFakt["zadrzne"]);
                    }
                    // A percent is derived only when the header percent is 0, the item value is
                    // not 0 and the drawn bases do not add up to zero. For example, 50 over bases
                    // of 1000 gives 5.000. The zero test prevents a division by zero.
                    if (valorP == 0 && (decimal)nDrFakt["valorizace"] != 0)
                    {
                        if (
                            ((decimal)nDrFakt["cerpano_zaklad1"] + (decimal)nDrFakt["cerpano_zaklad2"] + (decimal)nDrFakt["cerpano_zaklad3"]) != 0)
                        {
                            nDrFakt["valorizace_p"] = Znacky.Round5((decimal)nDrFakt["valorizace"]/((decimal)nDrFakt["cerpano_zaklad1"] + (decimal)nDrFakt["cerpano_zaklad2"] + (decimal)nDrFakt["cerpano_zaklad3"])*100, 3);
                        }
                    }
                }

                // Items are rounded one by one, so their sum can differ from the header retention.
                // The difference goes to the last item row added, so the items add up exactly to
                // the header value. Example: header 10.00 and items 3.33 + 3.33 + 3.33 means the
                // last item becomes 3.34.
                if (GlobalObj.VratJakoDecimalIDBnull(newFakturaRow["pozastavka"]) != sumaPozastavek
                    && novaFakturaceDataset.Tables["f_faktury_polozky"].Rows.Count > 0)
                {
                    // The table is cleared after every save, so the last row is an item of this
                    // invoice. With no ticked items, no correction is made.
                    novaFakturaceDataset.Tables["f_faktury_polozky"]
                        .Rows[novaFakturaceDataset.Tables["f_faktury_polozky"].Rows.Count - 1]["pozastavka"] =
                        GlobalObj.VratJakoDecimalIDBnull(
                            novaFakturaceDataset.Tables["f_faktury_polozky"].Rows[
                                novaFakturaceDataset.Tables["f_faktury_polozky"].Rows.Count - 1]["pozastavka"]) +
                        (GlobalObj.VratJakoDecimalIDBnull(newFakturaRow["pozastavka"]) - sumaPozastavek);
                }

                // Same correction for the withheld amount: the rounding remainder goes to the last
                // item row.
                if (GlobalObj.VratJakoDecimalIDBnull(newFakturaRow["zadrzne"]) != sumaZadrznych
                    && novaFakturaceDataset.Tables["f_faktury_polozky"].Rows.Count > 0)
                {
                    novaFakturaceDataset.Tables["f_faktury_polozky"]
                        .Rows[novaFakturaceDataset.Tables["f_faktury_polozky"].Rows.Count - 1]["zadrzne"] =
                        GlobalObj.VratJakoDecimalIDBnull(
                            novaFakturaceDataset.Tables["f_faktury_polozky"].Rows[
                                novaFakturaceDataset.Tables["f_faktury_polozky"].Rows.Count - 1]["zadrzne"]) +
                        (GlobalObj.VratJakoDecimalIDBnull(newFakturaRow["zadrzne"]) - sumaZadrznych);
                }

                // The recalculation gets the rounding settings, the retention type (negated), the
                // VAT rates of the period and the reverse-charge value, and its result replaces
                // the dataset before the save.
                PrepocetFaktury prepocetFaktury = new PrepocetFaktury();
                // Indexes 0, 1 and 2 are read below, so the rates call must return at least three
                // values.
                double[] globSazby;
                // VAT rates come from the tax period when both of its parts are set. Otherwise
                // they come from the invoice year and month. Either way the month is padded to two
                // digits, so year 2014 and month 3 give "201403".
                if (newFakturaRow["mesic_dan_obdobi"] == DBNull.Value || newFakturaRow["rok_dan_obdobi"] == DBNull.Value)
                    globSazby = this.varianta.VratSazbyZaObdobi(newFakturaRow["rok"].ToString() + newFakturaRow["mesic"].ToString().PadLeft(2, '0'));
                else
                    globSazby = this.varianta.VratSazbyZaObdobi(newFakturaRow["rok_dan_obdobi"].ToString() + newFakturaRow["mesic_dan_obdobi"].ToString().PadLeft(2, '0'));
                // Rate set for the recalculation, converted from double to decimal.
                Conf conf = new Conf((decimal)globSazby[0], (decimal)globSazby[1], (decimal)globSazby[2]);
                // The dataset holds only the current invoice, because it is cleared after every
                // save. That is why row 0 of the first table is that invoice.
                novaFakturaceDataset.Tables[0].Rows[0]["typ_pozastavka"] = Convert.ToBoolean(zaznamZakVarianta["typ_pozastavka"]);
                // The reverse-charge value falls back to 0 when it is not a byte. htPKVTyp comes
                // from the tree. The returned dataset is the one that gets saved.
                novaFakturaceDataset = prepocetFaktury.PrepocitejFakturu(null, false, false,
                        !Convert.ToBoolean(zaznamZakVarianta["typ_pozastavka"]), Convert.ToBoolean(iNeZaokrouhlovat), this.zaokrMnozstvi, 
                        this.zaokrCenu, novaFakturaceDataset
                        , this.strom.htPKVTyp, conf, true, novaFakturaceDataset.Tables[0].Rows[0]["prenes_DPH"] is byte ? (byte)novaFakturaceDataset.Tables[0].Rows[0]["prenes_DPH"] : (byte)0,
                        this.SlevaBezValor);
                
                
                // The save returns the new codes, and [0][0] is taken as the code of the invoice
                // just saved. That code is then linked back to the source protocol and kept so the
                // tree can select it afterwards.
                vsechnaKodFaktur = fakturace.UlozFakturaci(novaFakturaceDataset, ModulASPESpravce.TELDAREL);
                // Called with the new code straight after the save.
                fakturace.AktualizaceCZCPA(vsechnaKodFaktur[0][0]);

                // Links the source protocol to the new invoice. The proposal key must be an int to
                // unbox.
                fakturace.ZapisDoZPkodFA((Int32)fakturaRow["kod"], vsechnaKodFaktur[0][0]);
                kodyVlozenychFakt.Add(vsechnaKodFaktur[0][0]);
                // Clearing and accepting changes empties the dataset, so the next loop pass saves
                // only its own invoice and not the earlier ones again.
                novaFakturaceDataset.Clear();
                novaFakturaceDataset.AcceptChanges();
            }
            // The tree is reloaded before the first new invoice is selected in it, so that the new
            // nodes already exist.
            this.strom.Reload();
            if (kodyVlozenychFakt != null)
            {
                // The message appears once, however many invoices were created.
                if (ModulASPESpravce.TELDAREL)
                    MessageBox.Show(StringResource.GetString("strIDpredvyplneno"), StringResource.GetString("strInfo"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Each code is cast back to int because the list stores objects.
                foreach (int k in kodyVlozenychFakt)
                {
                    // The invoice breakdown is loaded for each created invoice only when the CD
                    // flag is set.
                    if (ModulASPESpravce.CD)
                        fakturace.NahrajRozpisFaktury((int) k);
                }
                // Searches from the root node for the first new invoice.
                strom.NastavSelectFakturyPodlekodu((int)kodyVlozenychFakt[0], strom.treeView1.Nodes[0]);
            }
            // Closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }


        #endregion

        /// <summary>
        /// Ticking or unticking an invoice applies the same choice to all of its items.
        /// </summary>
        private void fgFaktury_AfterEdit(object sender, RowColEventArgs e)
        {
            if (fgFaktury.Cols[e.Col].Name == "vyber")
            {
                // Every item of the edited invoice, found by the protocol key from that grid row.
                DataRow[] drPolozky = ds.Tables["polozky_navrh"].Select(
                    "k_zjist_protokol=" + (fgFaktury[e.Row, "kod"]));
                foreach (DataRow drPolozka in drPolozky)
                {
                    // Writes straight to the DataRows, and the bound items grid shows the change.
                    drPolozka["vyber"] = Convert.ToBoolean(fgFaktury[e.Row, e.Col]);
                }
                aktualizujCislaFaktur();
            }

        }

        private void aktualizujCislaFaktur()
        {
        }
        private void tbRok_ValueChanged(object sender, EventArgs e)
        {
            aktualizujCislaFaktur();
        }
        /// <summary>
        /// For each selected invoice, the amount becomes the sum of its selected items. Items of
        /// 100 and 50 with only the first ticked give 100. Unselected invoices keep their amount.
        /// </summary>
        private void AktualizaceFakturyPovyberuPolozek()
        {
            foreach (DataRow drFaktura in ds.Tables["faktury_navrh"].Rows)
            {
                if (!Convert.ToBoolean(drFaktura["vyber"]))
                {
                    continue;
                }

                // The amount is reset before summing, so a selected invoice with no ticked items
                // gets 0.
                drFaktura["castka"] = 0;
                DataRow[] drPolozkyZakFaktury =
                    ds.Tables["polozky_navrh"].Select("k_zjist_protokol = " + drFaktura["kod"]);
                foreach (DataRow drPolozkaZakazkyFaktura in drPolozkyZakFaktury)
                {
                    if (!Convert.ToBoolean(drPolozkaZakazkyFaktura["vyber"]))
                    {
                        continue;
                    }
                    // Adds each ticked item's amount as a decimal.
                    drFaktura["castka"] = Convert.ToDecimal(drFaktura["castka"]) +
                                          Convert.ToDecimal(drPolozkaZakazkyFaktura["castka"]);
                }

            }
        }
        /// <summary>
        /// Runs after any item column edit and recomputes the amount of every selected invoice, not
        /// only the current one.
        /// </summary>
        private void fgPolozkyFaktury_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            AktualizaceFakturyPovyberuPolozek();
        }

        /// <summary>
        /// Items can be edited only while the current invoice is selected, and only in the column
        /// whose index is one less than the selection column's index in the invoice grid.
        /// </summary>
        private void fgPolozkyFaktury_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
        {
            // The two tests are independent, and failing either one cancels the edit.
            if (!Convert.ToBoolean(this.fgFaktury[this.aktualniRowFakt, "vyber"]))
            {
                e.Cancel = true;
            }
            // If vyber sits at index 1 of the invoice grid, only item column 0 can be edited.
            if (e.ColIndex != this.fgFaktury.Cols["vyber"].Index - 1)
            {
                e.Cancel = true;
            }
        }

        #region Пустые методы
        private void fgPolozkyFaktury_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {

        }

        private void fgPolozkyFaktury_CursorChanged(object sender, System.EventArgs e)
        {

        }

        private void fgPolozkyFaktury_SelChange_1(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            
        }
        #endregion

        /// <summary>
        /// An item edit is cancelled when the remembered item row is not selected.
        /// </summary>
        private void fgSubdodavky_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
        {
            // The stored value is used as the row index in the items grid.
            if (!Convert.ToBoolean(this.fgPolozkyFaktury[this.aktualniPol, "vyber"]))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The checkbox state is saved on every change, including the change made in the
        /// constructor, so the next dialog opens with the same choice.
        /// </summary>
        private void chB_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same key that the constructor reads.
            Konfigurace.ZapisKonfiguraci("chbPodpisyV", chB.Checked, true);
        }




    }


}
