/*
 * Runs a three-step wizard that builds joint invoices for one investor from the invoices of a
 * variant, with every server call going through hlavni.hlavni.modulRealizace. On Load the investor
 * list is fetched into cbInvestor, and picking an investor fetches that investor's last
 * joint-invoice period and proposes a month in datpOd. Next on the first page fetches dsObjekty
 * for that investor and month, binds its SpolecneFA table to the upper grid, and binds the child
 * rows reached through the relation MMM to the lower grid. The tick buttons and click handlers
 * keep the vyber ticks of a joint invoice and its children in step. Arriving on the last page
 * passes the whole dsObjekty to VytvorFASdruzeni and lists the messages it returns, after which
 * Finish closes the dialog with OK.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

using C1.Win.C1FlexGrid;

using Crownwood.Magic.Controls;
using AspeClient.Tools;

using AspeServer.Interface;

using AspeClient.modulRealizace.Controls;

namespace AspeClient.modulRealizace.Akce
{
    /// <summary>Dialogové okno pro tvorbu společných FA pro jinou náklad. stranu</summary>
    public class TvorbaSpolecneFaktury : AspeBaseForm
    {
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private Crownwood.Magic.Controls.WizardPage wizardPage4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker datpOd;
        private System.Windows.Forms.ComboBox cbInvestor;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label1;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private int typ_obdobi_valorizace = 0;
        /// <summary>Klíč období</summary>
        private int k_obdobi = 0;
        /// <summary>Klíč investora</summary>
        private int k_investor = -1;
        private bool GrupovatPodleZnacky = false;

        private System.Windows.Forms.DataGridView dGVPodrizeneFA;
        private bool HromadnaTvorbaVFA = false;
        private DataGridView dGVSpolecneFA;
        private RichTextBox richTextBox1;
        private SplitContainer splitContainer1;
        private SdileneCtrls.Expander.AspeExpander dropDownPanel1;

        /// <summary>
        /// Empty until Next is pressed on the first page. From then on it holds the server's tables
        /// SpolecneFA, FApodSFA and Parametry plus the relation MMM, and the grids and tick buttons
        /// write their vyber values into it.
        /// </summary>
        DataSet dsObjekty = new DataSet();

        int zaokr = 0;
        int poradi_investora = 0;
        /// <summary>
        /// Set in Load from the variant's dokonceni property.
        /// </summary>
        DateTime DatumUkonceni;
        DataSet dsVsechnyObdobiZaInvestora;
        /// <summary>
        /// Filled in Load. Its row order matches the cbInvestor items, and its column kod gives the
        /// investor key.
        /// </summary>
        DataSet dsInvestory;
        /// <summary>
        /// Result of the last-period query for the current investor. Only datum and zeVFA of row 0
        /// are read.
        /// </summary>
        DataSet dsObdobi;
        DataSet dsRoFAisInvHR;
        /// <summary>
        /// Both binding sources are created anew on each Next from the first page and are null
        /// before that.
        /// </summary>
        BindingSource masterBindingSource;
        BindingSource detailBindingSource;
        SdileneCtrls.Expander.AspeExpander aspeExpander1;
        DateTime DateOd;
        DateTime DateDo;
        Button btnInverze;
        Button btnNic;
        Button btnVse;
        DataSet dsZobrazeniObjektu;
        DataSet dsRoFAis;
        DataSet dsRoFAisInv;

        Button btnInvSFA;
        Button btnNicSFA;
        Button btnVseSFA;
        Hashtable htPartneri;
        byte Prenes_DPH = 0;
        /// <summary>
        /// Gives access to hlavni.modulRealizace for the server calls and to hlavni.varianta, whose
        /// KodVety identifies the variant in each of them.
        /// </summary>
        modulRealizace.Controls.StromFakturace hlavni;
        bool nacitaSeKonfigurace = false;
        object obj_konfig = null;
        bool ConfigSucc = false;

        /// <summary>Konstruktor</summary>
        public TvorbaSpolecneFaktury()
        {
            // The designer code must run first, because the page adjustments below read
            // wizardControl1's tab pages.
            InitializeComponent();
            // Pages 0 to 3 fill the wizard, and the first three get a 16 px margin.
            wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
            ((Control)wizardControl1.TabControl.TabPages[0]).Padding = new Padding(16);
            wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
            ((Control)wizardControl1.TabControl.TabPages[1]).Padding = new Padding(16);
            wizardControl1.TabControl.TabPages[2].Dock = DockStyle.Fill;
            ((Control)wizardControl1.TabControl.TabPages[2]).Padding = new Padding(16);
            wizardControl1.TabControl.TabPages[3].Dock = DockStyle.Fill;
        }

        /// <summary>Konstruktor</summary>
        public TvorbaSpolecneFaktury(modulRealizace.Controls.StromFakturace _hlavni)
        {
            // Sets up pages 0 to 2 the same way as the parameterless constructor but leaves page 3
            // untouched.
            InitializeComponent();

            wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
            ((Control)wizardControl1.TabControl.TabPages[0]).Padding = new Padding(16);
            wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
            ((Control)wizardControl1.TabControl.TabPages[1]).Padding = new Padding(16);
            wizardControl1.TabControl.TabPages[2].Dock = DockStyle.Fill;
            ((Control)wizardControl1.TabControl.TabPages[2]).Padding = new Padding(16);
            // The only constructor that sets hlavni; the form's Load and the wizard steps depend
            // on it.
            hlavni = _hlavni;
        }

        /// <summary>
        /// Called from Load. Each call replaces dsVsechnyObdobiZaInvestora with a new DataSet, so
        /// no earlier proposal survives.
        /// </summary>
        private void InitVlastnichPromennych()
        {
            dsVsechnyObdobiZaInvestora = new DataSet();
            // The table has a single string column "datum", which ZmenaInvestora fills with the
            // proposed starting date.
            dsVsechnyObdobiZaInvestora.Tables.Add();
            dsVsechnyObdobiZaInvestora.Tables[0].Columns.Add("datum", typeof(string));
        }

        /// <summary>
        /// Adds one "znacka - nazev" entry per dsInvestory row, in row order and with both parts
        /// trimmed. It then selects the first entry, which raises SelectedIndexChanged and loads
        /// that investor's proposed month.
        /// </summary>
        void NacteniInvestora()
        {
            try
            {
                cbInvestor.Items.Clear();

                if (dsInvestory.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsInvestory.Tables[0].Rows)
                    {
                        cbInvestor.Items.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
                    }
                }
                else
                {
                    // With no investors, the message depends on whether the variant has any
                    // invoices at all. In both cases the dialog closes with Cancel, during Load.
                    if (hlavni.hlavni.modulRealizace.VratPocetFAVarianty(hlavni.hlavni.varianta.KodVety) > 0)
                        MessageBox.Show("Na FA není vyplněn investor", StringResource.GetString("strUpoyorneni"));
                    else
                        MessageBox.Show("Nejsou FA pro vytvoření společné FA", StringResource.GetString("strUpoyorneni"));
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }

                // On the closing path the list is empty, so nothing is selected and no period is
                // loaded.
                if (cbInvestor.Items.Count > 0)
                    cbInvestor.SelectedIndex = 0;
            }
            catch (Exception)
            {
                // Any failure while filling the list is reported as "no invoices" and cancels the
                // dialog.
                MessageBox.Show("Nejsou FA pro vytvoření společné FA", StringResource.GetString("strUpoyorneni"));
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name. The field itself is set by
        /// cbInvestor_SelectedIndexChanged before this call.
        /// </summary>
        private void ZmenaInvestora(int k_investor)
        {
            // The result is expected to have a first table whose row 0 carries datum and zeVFA.
            dsObdobi = hlavni.hlavni.modulRealizace.VratPosledniObdobiSpolecneFA(hlavni.hlavni.varianta.KodVety, k_investor);

            DateTime Zacatek;
            bool zeVfa;

            try
            {
                // With no previous period (no rows, or an unreadable date), the catch starts from
                // today and treats the period as not from VFA.
                Zacatek = Convert.ToDateTime(dsObdobi.Tables[0].Rows[0]["datum"]);
                // The comparison is exact and case-sensitive, so only the trimmed text true marks
                // the period as coming from VFA.
                if (dsObdobi.Tables[0].Rows[0]["zeVFA"].ToString().Trim() == "true")
                    zeVfa = true;
                else
                    zeVfa = false;
            }
            catch
            {
                zeVfa = false;
                Zacatek = System.DateTime.Today;
            }

            dsVsechnyObdobiZaInvestora.Tables[0].Rows.Clear();

            // Not from VFA: the proposed month is the first day of Zacatek's month, e.g. 15.3.2024
            // gives 1.3.2024.
            if (!zeVfa)
            {
                DataRow dr1 = dsVsechnyObdobiZaInvestora.Tables[0].NewRow();
                dsVsechnyObdobiZaInvestora.Tables[0].Rows.Add(dr1);
                dr1["datum"] = new DateTime(Zacatek.Year, Zacatek.Month, 1);
                if (Zacatek.Month < 12)
                    Zacatek = new DateTime(Zacatek.Year, Zacatek.Month, 1);
                else
                    Zacatek = new DateTime(Zacatek.Year + 1, 1, 1);
            }
            else
            {
                DataRow dr2 = dsVsechnyObdobiZaInvestora.Tables[0].NewRow();
                dsVsechnyObdobiZaInvestora.Tables[0].Rows.Add(dr2);
                if (Zacatek.Month < 12)
                {
                    // From VFA: the proposal is the last day of the following month, built as a
                    // "d.M.yyyy" string, e.g. 15.3.2024 gives "30.4.2024". The string and the
                    // "01." strings below are parsed with the current culture, which must read
                    // day.month.year.
                    dr2["datum"] = DateTime.DaysInMonth(Zacatek.Year, Zacatek.Month + 1) + "." + Convert.ToString(Zacatek.Month + 1) + "." + Zacatek.Year;
                    Zacatek = Convert.ToDateTime("01." + Zacatek.Month + "." + Zacatek.Year);
                }
                else
                {
                    // December rolls over into January of the next year, e.g. 15.12.2024 gives
                    // "31.1.2025".
                    dr2["datum"] = DateTime.DaysInMonth(Zacatek.Year + 1, 1) + ".1." + Convert.ToString(Zacatek.Year + 1);
                    Zacatek = Convert.ToDateTime("01.01." + Convert.ToString(Zacatek.Year + 1));
                }
            }

            DataRow dr;
            dr = (DataRow)dsVsechnyObdobiZaInvestora.Tables[0].Rows[0];
            // datpOd is switched on and set to the proposal, which replaces any month the user
            // picked for the previous investor.
            datpOd.Enabled = true;
            // Only row 0 is ever used; the table holds exactly one proposed date per investor
            // change.
            datpOd.Value = Convert.ToDateTime(dr["datum"]);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }



        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TvorbaSpolecneFaktury));
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.btnInvSFA = new System.Windows.Forms.Button();
            this.btnNicSFA = new System.Windows.Forms.Button();
            this.btnVseSFA = new System.Windows.Forms.Button();
            this.dGVSpolecneFA = new System.Windows.Forms.DataGridView();
            this.aspeExpander1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.btnInverze = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnVse = new System.Windows.Forms.Button();
            this.dGVPodrizeneFA = new System.Windows.Forms.DataGridView();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.datpOd = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.cbInvestor = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVSpolecneFA)).BeginInit();
            this.aspeExpander1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVPodrizeneFA)).BeginInit();
            this.wizardPage4.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datpOd)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.splitContainer1);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dropDownPanel1);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.aspeExpander1);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.dropDownPanel1.Controls.Add(this.btnInvSFA);
            this.dropDownPanel1.Controls.Add(this.btnNicSFA);
            this.dropDownPanel1.Controls.Add(this.btnVseSFA);
            this.dropDownPanel1.Controls.Add(this.dGVSpolecneFA);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ExpandedHeight = 234;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // btnInvSFA
            // 
            resources.ApplyResources(this.btnInvSFA, "btnInvSFA");
            this.btnInvSFA.Name = "btnInvSFA";
            this.helpProvider.SetShowHelp(this.btnInvSFA, ((bool)(resources.GetObject("btnInvSFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnInvSFA, resources.GetString("btnInvSFA.ToolTipTitle"));
            this.btnInvSFA.UseVisualStyleBackColor = true;
            this.btnInvSFA.Click += new System.EventHandler(this.btnInvSFA_Click);
            // 
            // btnNicSFA
            // 
            resources.ApplyResources(this.btnNicSFA, "btnNicSFA");
            this.btnNicSFA.Name = "btnNicSFA";
            this.helpProvider.SetShowHelp(this.btnNicSFA, ((bool)(resources.GetObject("btnNicSFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnNicSFA, resources.GetString("btnNicSFA.ToolTipTitle"));
            this.btnNicSFA.UseVisualStyleBackColor = true;
            this.btnNicSFA.Click += new System.EventHandler(this.btnNicSFA_Click);
            // 
            // btnVseSFA
            // 
            resources.ApplyResources(this.btnVseSFA, "btnVseSFA");
            this.btnVseSFA.Name = "btnVseSFA";
            this.helpProvider.SetShowHelp(this.btnVseSFA, ((bool)(resources.GetObject("btnVseSFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnVseSFA, resources.GetString("btnVseSFA.ToolTipTitle"));
            this.btnVseSFA.UseVisualStyleBackColor = true;
            this.btnVseSFA.Click += new System.EventHandler(this.btnVseSFA_Click);
            // 
            // dGVSpolecneFA
            // 
            this.dGVSpolecneFA.AllowUserToAddRows = false;
            this.dGVSpolecneFA.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dGVSpolecneFA, "dGVSpolecneFA");
            this.dGVSpolecneFA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVSpolecneFA.MultiSelect = false;
            this.dGVSpolecneFA.Name = "dGVSpolecneFA";
            this.helpProvider.SetShowHelp(this.dGVSpolecneFA, ((bool)(resources.GetObject("dGVSpolecneFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dGVSpolecneFA, resources.GetString("dGVSpolecneFA.ToolTipTitle"));
            this.dGVSpolecneFA.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGVSpolecneFA_CellContentClick);
            this.dGVSpolecneFA.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGVSpolecneFA_CellEndEdit);
            this.dGVSpolecneFA.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dGVSpolecneFA_DataError);
            // 
            // aspeExpander1
            // 
            this.aspeExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ActionIcon")));
            this.aspeExpander1.Controls.Add(this.btnInverze);
            this.aspeExpander1.Controls.Add(this.btnNic);
            this.aspeExpander1.Controls.Add(this.btnVse);
            this.aspeExpander1.Controls.Add(this.dGVPodrizeneFA);
            resources.ApplyResources(this.aspeExpander1, "aspeExpander1");
            this.aspeExpander1.ExpandedHeight = 236;
            this.aspeExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ExpandIcon")));
            this.aspeExpander1.Name = "aspeExpander1";
            this.helpProvider.SetShowHelp(this.aspeExpander1, ((bool)(resources.GetObject("aspeExpander1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeExpander1, resources.GetString("aspeExpander1.ToolTipTitle"));
            // 
            // btnInverze
            // 
            resources.ApplyResources(this.btnInverze, "btnInverze");
            this.btnInverze.Name = "btnInverze";
            this.toolTip.SetToolTipTitle(this.btnInverze, resources.GetString("btnInverze.ToolTipTitle"));
            this.btnInverze.UseVisualStyleBackColor = true;
            this.btnInverze.Click += new System.EventHandler(this.btnInverze_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.toolTip.SetToolTipTitle(this.btnNic, resources.GetString("btnNic.ToolTipTitle"));
            this.btnNic.UseVisualStyleBackColor = true;
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnVse
            // 
            resources.ApplyResources(this.btnVse, "btnVse");
            this.btnVse.Name = "btnVse";
            this.toolTip.SetToolTipTitle(this.btnVse, resources.GetString("btnVse.ToolTipTitle"));
            this.btnVse.UseVisualStyleBackColor = true;
            this.btnVse.Click += new System.EventHandler(this.btnVse_Click);
            // 
            // dGVPodrizeneFA
            // 
            this.dGVPodrizeneFA.AllowUserToAddRows = false;
            this.dGVPodrizeneFA.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dGVPodrizeneFA, "dGVPodrizeneFA");
            this.dGVPodrizeneFA.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dGVPodrizeneFA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGVPodrizeneFA.MultiSelect = false;
            this.dGVPodrizeneFA.Name = "dGVPodrizeneFA";
            this.helpProvider.SetShowHelp(this.dGVPodrizeneFA, ((bool)(resources.GetObject("dGVPodrizeneFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dGVPodrizeneFA, resources.GetString("dGVPodrizeneFA.ToolTipTitle"));
            this.dGVPodrizeneFA.VirtualMode = true;
            this.dGVPodrizeneFA.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGVPodrizeneFA_CellContentClick);
            this.dGVPodrizeneFA.Validating += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.richTextBox1);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.datpOd);
            this.wizardPage1.Controls.Add(this.cbInvestor);
            this.wizardPage1.Controls.Add(this.label3);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // datpOd
            // 
            this.datpOd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.datpOd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.datpOd.Checked = true;
            this.datpOd.CustomFormat = "MM.yyyy";
            resources.ApplyResources(this.datpOd, "datpOd");
            this.datpOd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datpOd.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.datpOd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.datpOd.Name = "datpOd";
            this.datpOd.NullValue = " ";
            this.datpOd.PovinnePole = false;
            this.datpOd.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.datpOd, ((bool)(resources.GetObject("datpOd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.datpOd, resources.GetString("datpOd.ToolTipTitle"));
            this.datpOd.Value = new System.DateTime(2014, 11, 26, 10, 33, 55, 436);
            // 
            // cbInvestor
            // 
            resources.ApplyResources(this.cbInvestor, "cbInvestor");
            this.cbInvestor.Name = "cbInvestor";
            this.helpProvider.SetShowHelp(this.cbInvestor, ((bool)(resources.GetObject("cbInvestor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbInvestor, resources.GetString("cbInvestor.ToolTipTitle"));
            this.cbInvestor.SelectedIndexChanged += new System.EventHandler(this.cbInvestor_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 1;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage3,
            this.wizardPage4});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // TvorbaSpolecneFaktury
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "TvorbaSpolecneFaktury";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.TvorbaValorizacnihoProtokolu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVSpolecneFA)).EndInit();
            this.aspeExpander1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVPodrizeneFA)).EndInit();
            this.wizardPage4.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datpOd)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void wizardControl1_Load(object sender, EventArgs e)
        {
        }

        private void cbInvestor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo items are added in the same order as the dsInvestory rows, so
            // SelectedIndex is also the row index.
            k_investor = Convert.ToInt32(dsInvestory.Tables[0].Rows[cbInvestor.SelectedIndex]["kod"]);
            ZmenaInvestora(k_investor);
        }

        private void PridejVetvi(System.Windows.Forms.TreeNode tn1, DataRow[] ArrDr)
        {
            foreach (DataRow dr in ArrDr)
            {
                TreeNode tn = new TreeNode(dr["znacka"].ToString().TrimEnd() + "-" + dr["nazev"].ToString().TrimEnd());
                tn.Checked = true;
                tn.Tag = dr["kod"];
                tn1.Nodes.Add(tn);
                // Builds the tree recursively from k_predch links to k_strom. A cycle in those
                // links would recurse without end, and every node starts ticked.
                DataRow[] arrDr1 = dsObjekty.Tables[0].Select("k_predch =" + dr["k_strom"]);
                this.PridejVetvi(tn, arrDr1);
            }

        }

        /// <summary>
        /// The Validating event of dGVPodrizeneFA is also routed here. Only page 0 does any work:
        /// it reloads the joint invoices for the chosen investor and the month in datpOd, and
        /// rebinds both grids.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0) //pro prvni dialog
            {
                // Each Next from the first page replaces dsObjekty and both binding sources. Ticks
                // set in the grids are therefore lost when the user goes back and then forward
                // again.
                dsObjekty = hlavni.hlavni.modulRealizace.VratTabulkuHromadneVytvSpolecnychFA(hlavni.hlavni.varianta.KodVety, (DateTime)datpOd.Value, k_investor);
                masterBindingSource = new BindingSource();
                detailBindingSource = new BindingSource();

                // Maps the three prenes_DPH codes 0, 1 and 2 to localized texts for the DPH
                // column, e.g. a row with prenes_DPH 2 shows the strPrenesDPH text.
                Hashtable ht = new Hashtable(3);
                ht.Add((byte)0, StringResource.GetString("strNeupl"));
                ht.Add((byte)1, StringResource.GetString("strPlPrijemce"));
                ht.Add((byte)2, StringResource.GetString("strPrenesDPH"));

                foreach (DataRow dr in dsObjekty.Tables[0].Rows)
                {
                    // The Hashtable keys are boxed bytes, so prenes_DPH must hold byte values. Any
                    // other type or value finds no key and leaves DPH empty.
                    dr["DPH"] = ht[dr["prenes_DPH"]];
                }
                dGVSpolecneFA.DataSource = masterBindingSource;
                dGVPodrizeneFA.DataSource = detailBindingSource;

                // The master source must get its DataSource and DataMember before the detail
                // source is chained to it. The relation "MMM" is then resolved against the current
                // master row, so the lower grid only shows the subcontractor invoices of the
                // selected joint invoice.
                masterBindingSource.DataSource = dsObjekty;
                masterBindingSource.DataMember = "SpolecneFA";
                dGVPodrizeneFA.AllowUserToAddRows = false;
                dGVPodrizeneFA.AllowUserToDeleteRows = false;
                detailBindingSource.DataSource = masterBindingSource;
                detailBindingSource.DataMember = "MMM";

                // Must follow the binding, because it looks up columns by name and those only
                // exist once the grids have generated them from the data.
                NastavKonfigTabulky();
                detailBindingSource.EndEdit();
            }

            if (wizardControl1.SelectedIndex == 2) //ukazuje se dialog
            {
            }

        }

        private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            // Decrements on each arrival at page 1 but never goes below zero.
            if (wizardControl1.SelectedIndex == 1)
                if (poradi_investora > 0)
                    poradi_investora = poradi_investora - 1;


            // Page 2 creates the invoices as soon as it is shown. The EndEdit calls push pending
            // checkbox edits into dsObjekty first, otherwise VytvorFASdruzeni would read stale
            // "vyber" values.
            if (wizardControl1.SelectedIndex == 2) //ukazuje se dialog
            {
                detailBindingSource.EndEdit();
                masterBindingSource.EndEdit();
                // VytvorFASdruzeni receives the whole dsObjekty with its vyber ticks, together
                // with the variant. It returns an ArrayList whose items are printed one per line.
                ArrayList al = hlavni.hlavni.modulRealizace.VytvorFASdruzeni(dsObjekty, hlavni.hlavni.varianta);
                richTextBox1.Clear();
                foreach (object o in al)
                {
                    richTextBox1.AppendText(o.ToString() + "\n");
                }

                // Finish is enabled only here. Load and the return to page 0 keep it disabled.
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                // Back is switched off once the invoices are created, so the page cannot be
                // entered again to create them a second time.
                wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }

            if (wizardControl1.SelectedIndex == 0)
            {
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }



        }

        /// <summary>
        /// Runs after both grids are bound. It hides key columns, sets Czech headers and widths,
        /// and locks every column except the editable ones. Every column name used here must exist
        /// in the bound tables: a missing name gives null from Columns[...], and the next property
        /// access throws.
        /// </summary>
        private void NastavKonfigTabulky()
        {
            //j prve at v mastrgridu jsou sloupce
            dGVSpolecneFA.Columns["vyber"].HeaderText = "";
            dGVSpolecneFA.RowHeadersVisible = false;
            dGVSpolecneFA.Columns["vyber"].Width = 20;
            dGVSpolecneFA.Columns["k"].Visible = false;
            dGVSpolecneFA.Columns["k_investor"].Visible = false;
            dGVSpolecneFA.Columns["k_dodavatel"].Visible = false;
            dGVSpolecneFA.Columns["k_dodatek"].Visible = false;
            dGVSpolecneFA.Columns["obdobi"].Visible = false;
            dGVSpolecneFA.Columns["znacka"].HeaderText = "Značka"; ;
            dGVSpolecneFA.Columns["dodatek"].HeaderText = "ZBV";
            dGVSpolecneFA.Columns["zapocitatelne"].HeaderText = "Způsobilé";
            dGVSpolecneFA.Columns["zalohova"].HeaderText = "Zálohová FA";
            dGVSpolecneFA.Columns["sazba_dph_zaloha"].Visible = false;
            dGVSpolecneFA.Columns["sazba_dph_zaloha"].HeaderText = "DPH zalohy";
            dGVSpolecneFA.Columns["prenes_DPH"].Visible = false;
            dGVSpolecneFA.Columns["DPH"].HeaderText = "Přenes DPH";
            dGVSpolecneFA.Columns["rok"].HeaderText = "Rok";
            dGVSpolecneFA.Columns["mesic"].HeaderText = "Měsíc";

            dGVSpolecneFA.Columns["znacka"].Width = 70;

            // The light yellow background 255,255,224 marks znacka, and below it vystaveni, two of
            // the three columns that stay editable.
            DataGridViewCellStyle dgvStyle = dGVSpolecneFA.Columns["znacka"].DefaultCellStyle;
            dgvStyle.BackColor = Color.FromArgb(255, 255, 224);
            dGVSpolecneFA.Columns["znacka"].DefaultCellStyle = dgvStyle;
            dGVSpolecneFA.Columns["zapocitatelne"].Width = 70;
            dGVSpolecneFA.Columns["zalohova"].Width = 80;
            dGVSpolecneFA.Columns["sazba_dph_zaloha"].Width = 70;
            dGVSpolecneFA.Columns["DPH"].Width = 90;
            dGVSpolecneFA.Columns["rok"].Width = 50;
            dGVSpolecneFA.Columns["mesic"].Width = 50;
            

            dGVSpolecneFA.Columns["vystaveni"].HeaderText = "Vystavení";
            DataGridViewCellStyle dgvStyle2 = dGVSpolecneFA.Columns["vystaveni"].DefaultCellStyle;
            dgvStyle2.BackColor = Color.FromArgb(255, 255, 224);
            // Dates are shown as day.month.year, e.g. 05.03.2024.
            dgvStyle2.Format = "dd.MM.yyyy";
            // An empty date cell shows false and is written back as false.
            dgvStyle2.DataSourceNullValue = false;
            dgvStyle2.NullValue = false;
            dGVSpolecneFA.Columns["vystaveni"].DefaultCellStyle = dgvStyle2;
            dGVSpolecneFA.Columns["investor"].HeaderText = "Investor";
            dGVSpolecneFA.Columns["dodavatel"].HeaderText = "Dodavatel";

            // Requires dsObjekty to carry a "Parametry" table with at least one row. When
            // cerpat_dodatky is set the ZBV columns are hidden, and when zapocitatelne is set the
            // Způsobilé column is hidden.
            DataRow drPar = dsObjekty.Tables["Parametry"].Rows[0];
            if (Convert.ToBoolean(drPar["cerpat_dodatky"]))
            {
                dGVSpolecneFA.Columns["k_dodatek"].Visible = false;
                dGVSpolecneFA.Columns["dodatek"].Visible = false;
            }
            if (Convert.ToBoolean(drPar["zapocitatelne"]))
            {
                dGVSpolecneFA.Columns["zapocitatelne"].Visible = false;
            }
            // In the joint grid only the tick, the značka and the issue date stay editable.
            foreach (DataGridViewColumn dc in dGVSpolecneFA.Columns)
            {
                if (dc.Name == "vyber" || dc.Name == "znacka" || dc.Name == "vystaveni")
                {
                    continue;
                }
                dc.ReadOnly = true;
            }



            // slopce ve slave todrid grid
            dGVPodrizeneFA.Columns["vyber"].HeaderText = "";
            dGVPodrizeneFA.RowHeadersVisible = false;
            dGVPodrizeneFA.Columns["vyber"].Width = 20;
            // k_sdruzeni holds the key k of the parent joint invoice; btnInvSFA_Click uses this
            // link to find the children.
            dGVPodrizeneFA.Columns["k_sdruzeni"].Visible = false;
            dGVPodrizeneFA.Columns["kod"].Visible = false;
            dGVPodrizeneFA.Columns["k_dodatek"].Visible = false;
            dGVPodrizeneFA.Columns["zalohova"].HeaderText = "Zálohová FA";
            dGVPodrizeneFA.Columns["sazba_dph_zaloha"].HeaderText = "DPH zalohy";
            dGVPodrizeneFA.Columns["sazba_dph_zaloha"].Visible = false;
            dGVPodrizeneFA.Columns["k_investor"].Visible = false;
            dGVPodrizeneFA.Columns["k_dodavatel"].Visible = false;
            dGVPodrizeneFA.Columns["obdobi"].Visible = false;
            dGVPodrizeneFA.Columns["znacka"].HeaderText = "Značka"; ;
            dGVPodrizeneFA.Columns["dodatek"].HeaderText = "ZBV";
            dGVPodrizeneFA.Columns["zapocitatelne"].HeaderText = "Způsobilé";
            dGVPodrizeneFA.Columns["zapocitatelne"].Width = 20;
            dGVPodrizeneFA.Columns["prenes_DPH"].Visible = false;
            dGVPodrizeneFA.Columns["rok"].HeaderText = "Rok";
            dGVPodrizeneFA.Columns["mesic"].HeaderText = "Měsíc";

            dGVPodrizeneFA.Columns["znacka"].Width = 70;
            dGVPodrizeneFA.Columns["zapocitatelne"].Width = 70;
            dGVPodrizeneFA.Columns["zalohova"].Width = 80;
            dGVPodrizeneFA.Columns["sazba_dph_zaloha"].Width = 70;
            dGVPodrizeneFA.Columns["rok"].Width = 50;
            dGVPodrizeneFA.Columns["mesic"].Width = 50;

            dGVPodrizeneFA.Columns["investor"].HeaderText = "Investor";
            dGVPodrizeneFA.Columns["dodavatel"].HeaderText = "Dodavatel";

            // The same Parametry flags as for the upper grid hide the same kinds of columns in the
            // lower grid.
            if (Convert.ToBoolean(drPar["cerpat_dodatky"]))
            {
                dGVPodrizeneFA.Columns["k_dodatek"].Visible = false;
                dGVPodrizeneFA.Columns["dodatek"].Visible = false;
            }
            if (Convert.ToBoolean(drPar["zapocitatelne"]))
            {
                dGVPodrizeneFA.Columns["zapocitatelne"].Visible = false;
            }
            // In the subcontractor grid only the tick stays editable.
            foreach (DataGridViewColumn dc in dGVPodrizeneFA.Columns)
            {
                if (dc.Name == "vyber")
                {
                    continue;
                }
                dc.ReadOnly = true;
            }
        }

        /// <summary>
        /// The invoices were already created on arrival at the last page; Finish only closes the
        /// dialog with OK.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so no explicit Close is needed.
            this.DialogResult = DialogResult.Cancel;
        }



        private void NactiConfiguraciGridu()
        { }

        /// <summary>
        /// Jednotlivé sloupce
        /// </summary>
        [Serializable]
        private struct SloupecGridu
        {
            /// <summary>Zobrazovaný název sloupce</summary>
            public string nazev_sloupce;
            /// <summary>ID sloupce</summary>
            public string id;
            /// <summary>Šířka sloupce</summary>
            public int iSirkaSloupce;
            /// <summary>Zarovnání textu</summary>
            public TextAlignEnum TextAlign;
            /// <summary>Datový typ sloupce</summary>
            public Type DataType;
            /// <summary>Viditelnost sloupce</summary>
            public bool visible;
        }

        private void TvorbaValorizacnihoProtokolu_Load(object sender, EventArgs e)
        {
            // Runs before NacteniInvestora because setting cbInvestor.SelectedIndex there raises
            // SelectedIndexChanged. That calls ZmenaInvestora, which clears and fills
            // dsVsechnyObdobiZaInvestora, so the table must already exist.
            InitVlastnichPromennych();
            // Needs hlavni, so the form only loads when built through the constructor that takes
            // StromFakturace.
            dsInvestory = hlavni.hlavni.modulRealizace.VratInvestoryFAProTvorbuSFA(hlavni.hlavni.varianta.KodVety);
            NacteniInvestora();
            try
            {
                // A value that cannot be converted to a date falls back to today.
                DatumUkonceni = Convert.ToDateTime(hlavni.hlavni.varianta.VratVlastnost("dokonceni"));
            }
            catch
            {
                DatumUkonceni = System.DateTime.Today;
            }

            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;

        }

        private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }



        private void dGVPodrizeneFA_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the vyber column are handled; clicks in other cells change nothing.
            if (e.ColumnIndex == dGVPodrizeneFA.Columns["vyber"].Index)
            {
                // The checkbox value only reaches the cell after CommitEdit. Without it the loop
                // would read the state from before the click.
                this.dGVPodrizeneFA.CommitEdit(DataGridViewDataErrorContexts.Display);
                bool zaskrtnuto = false;
                foreach (DataGridViewRow r in dGVPodrizeneFA.Rows)
                {
                    // Convert.ToBoolean treats a null cell value as false, so a checkbox that was
                    // never set counts as unticked.
                    if (Convert.ToBoolean(r.Cells["vyber"].Value))
                    {
                        zaskrtnuto = true;
                        break;
                    }
                }

                // The joint invoice stays ticked while at least one of its subcontractor invoices
                // is ticked, and is unticked when none is.
                if (!zaskrtnuto)
                    dGVSpolecneFA["vyber", masterBindingSource.Position].Value = false;
                else
                {
                    dGVSpolecneFA["vyber", masterBindingSource.Position].Value = true;
                }

            }
        }

        /// <summary>
        /// Ticks every child shown in the lower grid, which holds only the current joint invoice's
        /// rows, and then ticks that joint invoice. masterBindingSource.Position serves as the
        /// upper grid's row index because that grid is bound to masterBindingSource.
        /// </summary>
        private void btnVse_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gr in dGVPodrizeneFA.Rows)
            {
                gr.Cells["vyber"].Value = true;
            }
            dGVSpolecneFA["vyber", masterBindingSource.Position].Value = true;
        }

        /// <summary>
        /// Mirror of btnVse_Click: unticks the shown children and the current joint invoice.
        /// </summary>
        private void btnNic_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gr in dGVPodrizeneFA.Rows)
            {
                gr.Cells["vyber"].Value = false;
            }
            dGVSpolecneFA["vyber", masterBindingSource.Position].Value = false;
        }

        /// <summary>
        /// Flips each shown child in turn. For example, children ticked and unticked become
        /// unticked and ticked, which leaves one ticked and so ticks the joint invoice.
        /// </summary>
        private void btnInverze_Click(object sender, EventArgs e)
        {
            bool zaskrtnuto = false;
            foreach (DataGridViewRow gr in dGVPodrizeneFA.Rows)
            {
                gr.Cells["vyber"].Value = !Convert.ToBoolean(gr.Cells["vyber"].Value);
                if (Convert.ToBoolean(gr.Cells["vyber"].Value))
                {
                    zaskrtnuto = true;
                }
            }
            // After inverting, the joint invoice is ticked if any child ended up ticked.
            if (!zaskrtnuto)
                dGVSpolecneFA["vyber", masterBindingSource.Position].Value = false;
            else
            {
                dGVSpolecneFA["vyber", masterBindingSource.Position].Value = true;
            }
        }

        /// <summary>
        /// Ticks every joint invoice row in the upper grid, then every child row in the data.
        /// </summary>
        private void btnVseSFA_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gr in dGVSpolecneFA.Rows)
            {
                gr.Cells["vyber"].Value = true;
            }
            // Writes to the FApodSFA table directly, so the children of every joint invoice
            // change, not only those shown in the lower grid.
            foreach (DataRow dr in dsObjekty.Tables["FApodSFA"].Rows)
            {
                dr["vyber"] = true;
            }
            dGVPodrizeneFA.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
        }

        /// <summary>
        /// Mirror of btnVseSFA_Click: unticks every joint invoice and every child row.
        /// </summary>
        private void btnNicSFA_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gr in dGVSpolecneFA.Rows)
            {
                gr.Cells["vyber"].Value = false;
            }
            foreach (DataRow dr in dsObjekty.Tables["FApodSFA"].Rows)
            {
                dr["vyber"] = false;
            }
            dGVPodrizeneFA.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
        }

        /// <summary>
        /// Works the opposite way from the lower grid's handler: the parent's new tick is pushed
        /// down instead of being derived from the children. CommitEdit first moves the clicked
        /// checkbox value into the cell.
        /// </summary>
        private void dGVSpolecneFA_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dGVSpolecneFA.Columns["vyber"].Index)
            {
                this.dGVSpolecneFA.CommitEdit(DataGridViewDataErrorContexts.Display);
                bool zaskrtnuto = false;
                foreach (DataGridViewRow r in dGVPodrizeneFA.Rows)
                {
                    // Copies the clicked joint invoice's tick to every row of the lower grid. This
                    // is correct only because that grid shows the children of the current master
                    // row.
                    r.Cells["vyber"].Value = dGVSpolecneFA["vyber", e.RowIndex].Value;
                }
            }
        }

        /// <summary>
        /// Inverts each joint invoice and sets all of its children to the parent's new state. For
        /// example, a ticked invoice with k 7 becomes unticked, and every FApodSFA row with
        /// k_sdruzeni 7 is unticked too, including rows that were already unticked.
        /// </summary>
        private void btnInvSFA_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gr in dGVSpolecneFA.Rows)
            {
                gr.Cells["vyber"].Value = !Convert.ToBoolean(gr.Cells["vyber"].Value);
                // Finds the children through k_sdruzeni = k of the joint invoice, so they follow
                // the inverted tick of their parent rather than being inverted one by one.
                DataRow[] dr = dsObjekty.Tables["FApodSFA"].Select("k_sdruzeni =" + gr.Cells["k"].Value);
                foreach (DataRow r in dr)
                {
                    r["vyber"] = Convert.ToBoolean(gr.Cells["vyber"].Value);
                }
            }
            dGVPodrizeneFA.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            projdiPodrizeneACheckni(e.Node);
        }

        /// <summary>
        /// Pushes a node's tick state down to all its descendants.
        /// </summary>
        private void projdiPodrizeneACheckni(TreeNode tn1)
        {
            foreach (TreeNode tn in tn1.Nodes)
            {
                tn.Checked = tn1.Checked;
                projdiPodrizeneACheckni(tn);
            }
        }

        /// <summary>
        /// Only edits that leave vystaveni with an empty text are reported; edits in other columns
        /// pass through.
        /// </summary>
        private void dGVSpolecneFA_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dGVSpolecneFA.Columns["vystaveni"].Index)
            {
                // An emptied issue date is sent to the DataError handler so the user sees the same
                // message as for an invalid date.
                if (dGVSpolecneFA[e.ColumnIndex, e.RowIndex].Value.ToString().Equals(""))
                {
                    dGVSpolecneFA_DataError(dGVSpolecneFA, new System.Windows.Forms.DataGridViewDataErrorEventArgs(new System.Exception(), e.ColumnIndex, e.RowIndex, System.Windows.Forms.DataGridViewDataErrorContexts.CurrentCellChange));
                }
            }
        }

        /// <summary>
        /// Errors in other columns get neither a message nor a cancel from this handler.
        /// </summary>
        private void dGVSpolecneFA_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == dGVSpolecneFA.Columns["vystaveni"].Index)
            {
                MessageBox.Show("Zadejte platné datum", "Aspe", MessageBoxButtons.OK);
                // Cancel keeps the cell in edit mode until a valid date is entered.
                e.Cancel = true;
            }
        }
    }
}
