/*
 * Edits one record of a budget item's nonlinear distribution. Each record holds a date, which is
 * either free or tied to the budget's start or completion through keepend, plus a quantity and a
 * price. DoDatabindings loads the first row of a table into the controls. The Validated handlers
 * keep quantity and price consistent through the unit price in cena and write the controls back
 * into the first row of m_VetaDS. While inicializace is set, change handlers leave the owning
 * pgsNelinearniRozp's Zmena flag alone. Before saving, ZapisNovouVetu fills empty fields and calls
 * TestCeny, which checks the prices of all rows against the item's total.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis {
    public class ucNelinearnyRozp : ucCisBase {
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblMnozstvi;
        private System.Windows.Forms.Label label3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbDatum;
        public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbZahajeni;
        public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbDokonceni;
        public AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatum;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbMnozstvi;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Item code written into k_polozka on save and placed into the filter strings that
        /// nastaveniRadioButtons passes to VratVetu.
        /// </summary>
        public int _kodPolozky;
        public decimal mnozstvi;
        /// <summary>
        /// Unit price of the item. PrepoctiCenu multiplies by it, PrepoctiMnozstvi divides by it,
        /// and TestCeny multiplies it by mnozstvi to get the item's total price.
        /// </summary>
        public decimal cena;
        /// <summary>
        /// Only while this is true does nastaveniRadioButtons enable or disable the start and
        /// completion buttons.
        /// </summary>
        public bool TELDAREL;
        /// <summary>
        /// Owner that supplies rounding, decimal places, the Zmena flag, the copy menu item and the
        /// table of all rows that TestCeny sums.
        /// </summary>
        public pgs.pgsNelinearniRozp pgsNelinearniRozp;

        private System.ComponentModel.IContainer components;

        public bool inicializace;

        public SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCena;
        /// <summary>
        /// Set by tb_KeyDown and read by tb_KeyPress for the same keystroke.
        /// </summary>
        private bool nonNumberEntered;

        public ucNelinearnyRozp() {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucNelinearnyRozp));
            this.label1 = new System.Windows.Forms.Label();
            this.lblMnozstvi = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rdbDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rdbZahajeni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rdbDokonceni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.dtpDatum = new SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tbMnozstvi = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1TextBoxCena = new SdileneCtrls.C1Ex.C1ExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCena)).BeginInit();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // lblMnozstvi
            // 
            resources.ApplyResources(this.lblMnozstvi, "lblMnozstvi");
            this.errorProvider.SetError(this.lblMnozstvi, resources.GetString("lblMnozstvi.Error"));
            this.helpProvider.SetHelpKeyword(this.lblMnozstvi, resources.GetString("lblMnozstvi.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblMnozstvi, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblMnozstvi.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblMnozstvi, resources.GetString("lblMnozstvi.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblMnozstvi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblMnozstvi.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblMnozstvi, ((int)(resources.GetObject("lblMnozstvi.IconPadding"))));
            this.lblMnozstvi.Name = "lblMnozstvi";
            this.helpProvider.SetShowHelp(this.lblMnozstvi, ((bool)(resources.GetObject("lblMnozstvi.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblMnozstvi, resources.GetString("lblMnozstvi.ToolTip"));
            this.toolTip1.SetToolTip(this.lblMnozstvi, resources.GetString("lblMnozstvi.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblMnozstvi, resources.GetString("lblMnozstvi.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // rdbDatum
            // 
            resources.ApplyResources(this.rdbDatum, "rdbDatum");
            this.rdbDatum.Checked = true;
            this.errorProvider.SetError(this.rdbDatum, resources.GetString("rdbDatum.Error"));
            this.helpProvider.SetHelpKeyword(this.rdbDatum, resources.GetString("rdbDatum.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdbDatum, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdbDatum.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rdbDatum, resources.GetString("rdbDatum.HelpString"));
            this.errorProvider.SetIconAlignment(this.rdbDatum, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbDatum.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdbDatum, ((int)(resources.GetObject("rdbDatum.IconPadding"))));
            this.rdbDatum.Name = "rdbDatum";
            this.helpProvider.SetShowHelp(this.rdbDatum, ((bool)(resources.GetObject("rdbDatum.ShowHelp"))));
            this.rdbDatum.TabStop = true;
            this.toolTip.SetToolTip(this.rdbDatum, resources.GetString("rdbDatum.ToolTip"));
            this.toolTip1.SetToolTip(this.rdbDatum, resources.GetString("rdbDatum.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.rdbDatum, resources.GetString("rdbDatum.ToolTipTitle"));
            this.rdbDatum.UseVisualStyleBackColor = true;
            this.rdbDatum.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbZahajeni
            // 
            resources.ApplyResources(this.rdbZahajeni, "rdbZahajeni");
            this.errorProvider.SetError(this.rdbZahajeni, resources.GetString("rdbZahajeni.Error"));
            this.helpProvider.SetHelpKeyword(this.rdbZahajeni, resources.GetString("rdbZahajeni.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdbZahajeni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdbZahajeni.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rdbZahajeni, resources.GetString("rdbZahajeni.HelpString"));
            this.errorProvider.SetIconAlignment(this.rdbZahajeni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbZahajeni.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdbZahajeni, ((int)(resources.GetObject("rdbZahajeni.IconPadding"))));
            this.rdbZahajeni.Name = "rdbZahajeni";
            this.helpProvider.SetShowHelp(this.rdbZahajeni, ((bool)(resources.GetObject("rdbZahajeni.ShowHelp"))));
            this.toolTip.SetToolTip(this.rdbZahajeni, resources.GetString("rdbZahajeni.ToolTip"));
            this.toolTip1.SetToolTip(this.rdbZahajeni, resources.GetString("rdbZahajeni.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.rdbZahajeni, resources.GetString("rdbZahajeni.ToolTipTitle"));
            this.rdbZahajeni.UseVisualStyleBackColor = true;
            this.rdbZahajeni.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbDokonceni
            // 
            resources.ApplyResources(this.rdbDokonceni, "rdbDokonceni");
            this.errorProvider.SetError(this.rdbDokonceni, resources.GetString("rdbDokonceni.Error"));
            this.helpProvider.SetHelpKeyword(this.rdbDokonceni, resources.GetString("rdbDokonceni.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rdbDokonceni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rdbDokonceni.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rdbDokonceni, resources.GetString("rdbDokonceni.HelpString"));
            this.errorProvider.SetIconAlignment(this.rdbDokonceni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rdbDokonceni.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rdbDokonceni, ((int)(resources.GetObject("rdbDokonceni.IconPadding"))));
            this.rdbDokonceni.Name = "rdbDokonceni";
            this.helpProvider.SetShowHelp(this.rdbDokonceni, ((bool)(resources.GetObject("rdbDokonceni.ShowHelp"))));
            this.toolTip.SetToolTip(this.rdbDokonceni, resources.GetString("rdbDokonceni.ToolTip"));
            this.toolTip1.SetToolTip(this.rdbDokonceni, resources.GetString("rdbDokonceni.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.rdbDokonceni, resources.GetString("rdbDokonceni.ToolTipTitle"));
            this.rdbDokonceni.UseVisualStyleBackColor = true;
            this.rdbDokonceni.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // dtpDatum
            // 
            resources.ApplyResources(this.dtpDatum, "dtpDatum");
            this.dtpDatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatum.Checked = true;
            this.dtpDatum.CustomFormat = null;
            this.errorProvider.SetError(this.dtpDatum, resources.GetString("dtpDatum.Error"));
            this.helpProvider.SetHelpKeyword(this.dtpDatum, resources.GetString("dtpDatum.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dtpDatum, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtpDatum.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dtpDatum, resources.GetString("dtpDatum.HelpString"));
            this.errorProvider.SetIconAlignment(this.dtpDatum, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtpDatum.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dtpDatum, ((int)(resources.GetObject("dtpDatum.IconPadding"))));
            this.dtpDatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatum.Name = "dtpDatum";
            this.dtpDatum.NullValue = " ";
            this.dtpDatum.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpDatum, ((bool)(resources.GetObject("dtpDatum.ShowHelp"))));
            this.toolTip1.SetToolTip(this.dtpDatum, resources.GetString("dtpDatum.ToolTip"));
            this.toolTip.SetToolTip(this.dtpDatum, resources.GetString("dtpDatum.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.dtpDatum, resources.GetString("dtpDatum.ToolTipTitle"));
            this.dtpDatum.Value = new System.DateTime(2014, 8, 5, 12, 41, 39, 770);
            this.dtpDatum.ValueChanged += new System.EventHandler(this.dtpDatum_ValueChanged);
            // 
            // tbMnozstvi
            // 
            resources.ApplyResources(this.tbMnozstvi, "tbMnozstvi");
            this.tbMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMnozstvi.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbMnozstvi.EmptyORFull = true;
            this.errorProvider.SetError(this.tbMnozstvi, resources.GetString("tbMnozstvi.Error"));
            this.tbMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.tbMnozstvi, resources.GetString("tbMnozstvi.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbMnozstvi, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbMnozstvi.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbMnozstvi, resources.GetString("tbMnozstvi.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbMnozstvi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbMnozstvi.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbMnozstvi, ((int)(resources.GetObject("tbMnozstvi.IconPadding"))));
            this.tbMnozstvi.MaxLength = 32767;
            this.tbMnozstvi.Multiline = false;
            this.tbMnozstvi.Name = "tbMnozstvi";
            this.tbMnozstvi.PasswordChar = '\0';
            this.tbMnozstvi.ReadOnly = false;
            this.tbMnozstvi.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbMnozstvi, ((bool)(resources.GetObject("tbMnozstvi.ShowHelp"))));
            this.tbMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbMnozstvi.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.tbMnozstvi, resources.GetString("tbMnozstvi.ToolTip"));
            this.toolTip1.SetToolTip(this.tbMnozstvi, resources.GetString("tbMnozstvi.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tbMnozstvi, resources.GetString("tbMnozstvi.ToolTipTitle"));
            this.tbMnozstvi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_KeyDown);
            this.tbMnozstvi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            this.tbMnozstvi.TextChanged += new System.EventHandler(this.tbMnozstvi_TextChanged);
            this.tbMnozstvi.Validated += new System.EventHandler(this.tbMnozstvi_Validated);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.c1TextBoxCena);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblMnozstvi);
            this.panel1.Controls.Add(this.tbMnozstvi);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dtpDatum);
            this.panel1.Controls.Add(this.rdbDatum);
            this.panel1.Controls.Add(this.rdbDokonceni);
            this.panel1.Controls.Add(this.rdbZahajeni);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // c1TextBoxCena
            // 
            this.c1TextBoxCena.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxCena, "c1TextBoxCena");
            this.c1TextBoxCena.AllowDbNull = true;
            this.c1TextBoxCena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCena.CaseSensitive = false;
            this.c1TextBoxCena.CopyWithLiterals = true;
            this.c1TextBoxCena.Culture = 1029;
            this.c1TextBoxCena.CurrentTimeZone = true;
            this.c1TextBoxCena.CustomFormat = "";
            this.c1TextBoxCena.DataSource = null;
            this.c1TextBoxCena.DataType = typeof(decimal);
            this.c1TextBoxCena.DateTimeInput = false;
            this.c1TextBoxCena.EditMask = null;
            this.c1TextBoxCena.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxCena, resources.GetString("c1TextBoxCena.Error"));
            this.c1TextBoxCena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCena.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBoxCena.GMTOffset = global::System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxCena, resources.GetString("c1TextBoxCena.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxCena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxCena.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxCena, resources.GetString("c1TextBoxCena.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxCena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxCena.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxCena, ((int)(resources.GetObject("c1TextBoxCena.IconPadding"))));
            this.c1TextBoxCena.MaxLength = 32767;
            this.c1TextBoxCena.Multiline = false;
            this.c1TextBoxCena.Name = "c1TextBoxCena";
            this.c1TextBoxCena.NullText = "";
            this.c1TextBoxCena.PasswordChar = '\0';
            this.c1TextBoxCena.ReadOnly = false;
            this.c1TextBoxCena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCena, ((bool)(resources.GetObject("c1TextBoxCena.ShowHelp"))));
            this.c1TextBoxCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxCena, resources.GetString("c1TextBoxCena.ToolTip"));
            this.toolTip1.SetToolTip(this.c1TextBoxCena, resources.GetString("c1TextBoxCena.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxCena, resources.GetString("c1TextBoxCena.ToolTipTitle"));
            this.c1TextBoxCena.TrimEnd = true;
            this.c1TextBoxCena.TrimStart = false;
            this.c1TextBoxCena.UserCultureOverride = true;
            this.c1TextBoxCena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCena.WordWrap = true;
            this.c1TextBoxCena.Validated += new System.EventHandler(this.c1TextBoxCena_Validated);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucNelinearnyRozp";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatum)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCena)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        /// <summary>
        /// Reads only the first row of dt, which must exist. It chooses the date mode, date,
        /// quantity and price shown, and then passes the table to the base binding.
        /// </summary>
        public override void DoDatabindings(DataTable dt) {
            // While this flag is set, the change handlers do not mark the form as changed. This
            // keeps the loading of a record from being counted as a user edit.
            inicializace = true;
            // Both are reset here so no state is left over from the record shown before.
            this.pgsNelinearniRozp.Zmena = false;
            this.pgsNelinearniRozp.mnItemNovyKopii.Enabled = true;
            //Datum zacatku/konce
            if (dt.Rows[0]["keepend"] != DBNull.Value) {
                // A record tied to the budget's start or completion takes its date from the
                // budget, so no date can be entered and no copy can be made.
                dtpDatum.Enabled = false;
                if ((bool)dt.Rows[0]["keepend"])
                    //rozpocet dokoncen
                    rdbDokonceni.Checked = true;
                else
                    //rozpocet zahajen
                    rdbZahajeni.Checked = true;
                //nelze vytvaret kopii
                this.pgsNelinearniRozp.mnItemNovyKopii.Enabled = false;
            } else {
                rdbDatum.Checked = true;
                dtpDatum.Enabled = true;
                // The row itself receives today's date, so loading a record with no date changes
                // the row's data.
                if (dt.Rows[0]["datum"] == DBNull.Value)
                    dt.Rows[0]["datum"] = DateTime.Today;
                // If the stored date cannot be put into the picker, the exception is caught, and
                // both the row and the picker take the picker's maximum date.
                try {
                    dtpDatum.Value = (DateTime)dt.Rows[0]["datum"];
                } catch {
                    dt.Rows[0]["datum"] = dtpDatum.MaxDate;
                    dtpDatum.Value = (DateTime)dt.Rows[0]["datum"];
                }
            }

            object objMnozstvi = dt.Rows[0]["mnozstvi"];
            object objCena = dt.Rows[0]["cena"];

            // With both values missing, the price box shows zero and the quantity box stays blank.
            if (objMnozstvi == DBNull.Value && objCena == DBNull.Value) {
                c1TextBoxCena.Value = decimal.Zero;
                tbMnozstvi.Text = "";
            } else {
                // When only one of the two values is stored, the missing one is derived through
                // the unit price before both are shown rounded.
                if (objMnozstvi == DBNull.Value && objCena != DBNull.Value)//pokud je na nule mnozstvi, musime ho z ceny dopocitat
                    objMnozstvi = PrepoctiMnozstvi(objCena.ToString());
                if (objCena == DBNull.Value && objMnozstvi != DBNull.Value)//obdobne to musime udelat s cenou
                    objCena = PrepoctiCenu(objMnozstvi.ToString());

                decimal tmpCena = 0;
                // The rounded price is turned to text and parsed back. If parsing fails, tmpCena
                // is left at 0 and the box shows zero.
                decimal.TryParse(pgsNelinearniRozp.ZaokruhliCenu(objCena).ToString().Trim(), out tmpCena);
                c1TextBoxCena.Value = tmpCena;
                tbMnozstvi.Text = pgsNelinearniRozp.ZaokruhliMnozstvi(objMnozstvi).ToString().Trim();
            }

            // The base binding runs while inicializace is still true, so changes it makes are not
            // counted as user edits.
            base.DoDatabindings(dt);
            inicializace = false;
        }

        /// <summary>
        /// Returns -1 when the price check fails and otherwise returns what the base save returns.
        /// The flag stays set for the whole save, so the handlers called inside it do not raise
        /// Zmena.
        /// </summary>
        public override int ZapisNovouVetu() {
            inicializace = true;

            //pokud nemame zaskrtnut datum, tak to musime zapsat jako DBNull
            //tim padem se do DB zapise datum zacatku nebo konce rozpoctu
            if (!rdbDatum.Checked) {
                // With no free date the row stores a null date together with keepend 0 for the
                // start or 1 for completion.
                this.m_VetaDS.Tables[0].Rows[0]["datum"] = DBNull.Value;
                if (rdbZahajeni.Checked)
                    this.m_VetaDS.Tables[0].Rows[0]["keepend"] = 0;
                else
                    this.m_VetaDS.Tables[0].Rows[0]["keepend"] = 1;
            }
            // The row is always bound to the current item code, whatever date mode is chosen.
            this.m_VetaDS.Tables[0].Rows[0]["k_polozka"] = _kodPolozky;


            //posledni kontrola, kdyz se list linearnich polozek opustil driv, nez se dokoncily udalosti 'validated'
            if (pgsNelinearniRozp != null) {
                //pokud jsme validovali text tak se zmena obracene ulozi vyse
                if (tbMnozstvi.Focused)
                    tbMnozstvi_Validated(null, null);
                // The Validated handlers are called directly because focus may still be in a field
                // whose Validated event has not fired. Otherwise the row would miss the last edit.
                if (c1TextBoxCena.Focused)
                    c1TextBoxCena_Validated(null, null);

                //pokud byla cena na nule
                if (c1TextBoxCena.Text.Trim().Equals("")) {
                    //a prave jsi menil mnozstvi
                    if (!tbMnozstvi.Text.Trim().Equals(""))
                        //dopocitej cenu
                        tbMnozstvi_Validated(null, null);
                    else
                        c1TextBoxCena.Value = decimal.Zero;
                }
                //udelej to stejne s mnozstvim
                if (tbMnozstvi.Text.Trim().Equals("")) {
                    // An empty quantity is derived from a non-empty price, and if the price is
                    // empty too the quantity is set to "0".
                    if (!c1TextBoxCena.Text.Trim().Equals(""))
                        c1TextBoxCena_Validated(null, null);
                    else
                        tbMnozstvi.Text = "0";
                }

                //kontrola ceny (if TestCeny == false) -> return -1;
                if (!TestCeny()) {
                    // The flag is cleared before the early return so that later edits mark the
                    // form as changed again.
                    inicializace = false;
                    return -1;
                }
            }

            int retVal = base.ZapisNovouVetu();
            // After a successful save the change flag is cleared, so the record is no longer
            // treated as edited.
            if (retVal != -1) {
                // Accepting changes makes the saved values the new original state of the record
                // dataset.
                this.m_VetaDS.AcceptChanges();
                this.pgsNelinearniRozp.Zmena = false;
            }

            inicializace = false;
            return retVal;
        }

        /// <summary>
        /// Adds this record's stored price to the prices of the other rows in the owner's table and
        /// compares the sum with cena times mnozstvi. For example, a unit price of 10 and a
        /// quantity of 100 give a total of 1000. Other rows at 700 plus this row at 400 make 1100,
        /// so the check fails.
        /// </summary>
        public bool TestCeny() {
            decimal celkCena = SpocitajCeny(this.pgsNelinearniRozp.dt);
            decimal currPolCena = this.cena * this.mnozstvi;
            //testujeme jestli nam polozka nepretekla
            if (currPolCena < celkCena + Convert.ToDecimal(this.m_VetaDS.Tables[0].Rows[0]["cena"])) {
                // The message depends on which field has focus: the quantity message while the
                // quantity box is focused, the price message otherwise.
                if (tbMnozstvi.Focused)
                    MessageBox.Show(StringResource.GetString("strPrekrocenoMnozstv"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(StringResource.GetString("strPrekrocenaCena"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Loads the record through the base class and rebinds only when a row came back. It then
        /// sets which date buttons may be used and clears Zmena last.
        /// </summary>
        public override void ZobrazVetu(int Kod, bool nenacitej) {
            inicializace = true;
            base.ZobrazVetu(Kod, nenacitej);
            if (this.m_VetaDS != null && this.m_VetaDS.Tables[0].Rows.Count != 0)
                DoDatabindings(m_VetaDS.Tables[0]);
            nastaveniRadioButtons();

            this.pgsNelinearniRozp.Zmena = false;
            inicializace = false;
        }

        /// <summary>
        /// Zobrazi prebytecne detaily vety
        /// </summary>
        public override void ZobrazDalsiDetailyVety() {
            nastaveniRadioButtons();
        }

        /// <summary>
        /// The start button stays usable when no row for this item has keepend 0, or when the
        /// current record is itself that start row. The same rule with keepend 1 applies to
        /// completion. When TELDAREL is false, nothing is changed.
        /// </summary>
        private void nastaveniRadioButtons() {
            //pokud je zakaznicky subjekt
            if (TELDAREL && this.m_VetaDS != null) {
                //a kdyz neexistuji zaznamy s keepend 0 nebo 1 a nebo mame zaznam s keepend 0, pak polozku muzeme menit
                if (
                    this.modulCiselnik.VratVetu("k_polozka = " + _kodPolozky + " and keepend = 0").Tables[0].Rows.Count == 0 ||
                    m_VetaDS.Tables[0].Rows[0]["keepend"] != DBNull.Value &&
                    (bool)m_VetaDS.Tables[0].Rows[0]["keepend"] == false) {
                    rdbZahajeni.Enabled = true;
                    //(ne)jsou jine polozky s tim keepend
                    //(ano)a je-li polozka se stejnym ID,nebo polozka neni prvni
                } else
                    rdbZahajeni.Enabled = false;

                if (
                    this.modulCiselnik.VratVetu("k_polozka = " + _kodPolozky + " and keepend = 1").Tables[0].Rows.Count == 0 ||
                    m_VetaDS.Tables[0].Rows[0]["keepend"] != DBNull.Value &&
                    (bool)m_VetaDS.Tables[0].Rows[0]["keepend"] == true) {
                    rdbDokonceni.Enabled = true;
                } else
                    rdbDokonceni.Enabled = false;
            }
        }

        #region - udalosti a metody

        /// <summary>
        /// Only user changes are handled. Changes made while loading or saving are ignored through
        /// inicializace.
        /// </summary>
        private void rdb_CheckedChanged(object sender, EventArgs e) {
            if (!inicializace) {
                this.pgsNelinearniRozp.Zmena = true;
                if (rdbDatum.Checked) {
                    dtpDatum.Enabled = true;
                    // Going back to a free date clears keepend, so the row no longer stays tied to
                    // the budget's start or completion.
                    this.m_VetaDS.Tables[0].Rows[0]["datum"] = dtpDatum.Value;
                    //pridáno kvuli chybe při nastavení rdbZahajeni nebo rdbDokonceni.
                    this.m_VetaDS.Tables[0].Rows[0]["keepend"] = System.DBNull.Value; // zrušeno dokončení nebo zahájení
                } else {
                    // Without a free date the picker is disabled and the row's date is set to
                    // null.
                    dtpDatum.Enabled = false;
                    this.m_VetaDS.Tables[0].Rows[0]["datum"] = DBNull.Value;
                    if (rdbZahajeni.Checked) {
                        this.m_VetaDS.Tables[0].Rows[0]["keepend"] = 0;
                        // The picker is moved to its lowest date for start and its highest date
                        // for completion, but the row itself stores a null date.
                        dtpDatum.Value = dtpDatum.MinDate;
                    } else {
                        this.m_VetaDS.Tables[0].Rows[0]["keepend"] = 1;
                        dtpDatum.Value = dtpDatum.MaxDate;
                    }
                }
            }
        }

        /// <summary>
        /// Prepocita cenu v zavislosti na zadane cene obdrzene na vstupu a uzivatelem zadane cene
        /// </summary>
        /// <param name="mnozstvi_rozp">Mnozstvi na rozpoctu</param>
        public decimal PrepoctiCenu(string mnozstvi_rozp) {
            // The string is converted with the current culture's format. For example, a quantity
            // of "2,5" with a unit price of 40 gives 100.
            decimal tmpCena=0;
            try {
                // A quantity that cannot be converted shows an error, and the price stays 0.
                tmpCena = Convert.ToDecimal(mnozstvi_rozp) * this.cena;
            } catch(Exception) {
                MessageBox.Show(StringResource.GetString("strFormatMnozstvi"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return tmpCena;
        }

        /// <summary>
        /// Prepocita mnozstvi v zavislosti na zadane cene obdrzene na vstupu a uzivatelem zadane cene
        /// </summary>
        /// <param name="cena_rozp">Cena na rozpoctu</param>
        public decimal PrepoctiMnozstvi(string cena_rozp) {
            // For example, a price of "100" with a unit price of 40 gives a quantity of 2.5.
            decimal tmpMnozstvi = 0;
            try {
                // When the item's unit price is zero the division throws. The error is shown and
                // the quantity stays 0.
                tmpMnozstvi = Convert.ToDecimal(cena_rozp) / this.cena;
            } catch (Exception) {
                MessageBox.Show(StringResource.GetString("strFormatCeny"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return tmpMnozstvi;
        }

        /// <summary>
        /// Called only from the two Validated handlers after one field has been recalculated from
        /// the other, so the row follows the controls.
        /// </summary>
        private void UlozZmeny() {
            if (rdbDatum.Checked) {
                this.m_VetaDS.Tables[0].Rows[0]["datum"] = dtpDatum.Value;
            } else
                this.m_VetaDS.Tables[0].Rows[0]["datum"] = DBNull.Value;
            // The text of both fields is written as shown. The quantity text uses the culture's
            // decimal separator.
            this.m_VetaDS.Tables[0].Rows[0]["mnozstvi"] = tbMnozstvi.Text;
            this.m_VetaDS.Tables[0].Rows[0]["cena"] = c1TextBoxCena.Text;
        }

        public void tbMnozstvi_Validated(object sender, EventArgs e) {
            // The recalculation runs only when the rounded quantity differs from the one stored in
            // the record. Leaving the field unchanged therefore keeps the price as the user typed
            // it.
            if (this.pgsNelinearniRozp.ZaokruhliMnozstvi(this.m_VetaDS.Tables[0].Rows[0]["mnozstvi"].ToString().Trim()).ToString().Trim() != tbMnozstvi.Text.Trim()) {
                // cenaPom stays 0 if the rounded price text cannot be parsed, and the box then
                // shows zero.
                decimal cenaPom = 0;
                // The period is turned into a comma before rounding because the price box uses the
                // Czech culture (1029), where the comma is the decimal separator.
                tbMnozstvi.Text = pgsNelinearniRozp.ZaokruhliMnozstvi(tbMnozstvi.Text.Replace(".", ",")).ToString().Trim();
                // The price is recomputed from the rounded quantity rather than the raw text. For
                // example, a quantity of 3 with a unit price of 50 gives 150 before ZaokruhliCenu
                // is applied.
                decimal.TryParse(this.pgsNelinearniRozp.ZaokruhliCenu(PrepoctiCenu(tbMnozstvi.Text)).ToString().Trim(), out cenaPom);
                c1TextBoxCena.Value = cenaPom;
                UlozZmeny();
            }
        }

        /// <summary>
        /// Sets the price box and the row's price to the given amount and stores the quantity
        /// derived from it. For example, 120 with a unit price of 40 stores a quantity of 3.
        /// </summary>
        public void UpravCenu(decimal rozdil) {
            decimal pom = rozdil;
            decimal cenaPom = 0;
            // The decimal is formatted and parsed back with the same culture, so cenaPom ends
            // equal to rozdil.
            decimal.TryParse(pom.ToString().Trim(), out cenaPom);
            c1TextBoxCena.Value = cenaPom;
            // The stored price is the given difference, and the quantity is derived from it
            // through the unit price.
            this.m_VetaDS.Tables[0].Rows[0]["cena"] = pom;
            this.m_VetaDS.Tables[0].Rows[0]["mnozstvi"] = this.pgsNelinearniRozp.ZaokruhliMnozstvi(PrepoctiMnozstvi(pom.ToString()));
        }

        public void VratHodnoty(DataTable dt) {
        }

        /// <summary>
        /// Column 1 of dt holds the record key that is compared with column 0 of the edited row,
        /// and column 5 holds the price. A row whose value cannot be converted shows an error and
        /// adds nothing.
        /// </summary>
        public decimal SpocitajCeny(DataTable dt) {
            decimal pocet = 0;
            for (int i = 0; i < dt.Rows.Count; i++) {
                // A new record has no key in column 0, so every row is counted. An existing record
                // skips its own row, so its stored price is not counted together with the price
                // now being entered.
                if (this.m_VetaDS.Tables[0].Rows[0][0] == DBNull.Value || (int)dt.Rows[i][1] != (int)this.m_VetaDS.Tables[0].Rows[0][0]) {
                    try {
                        pocet += Convert.ToDecimal(dt.Rows[i][5]);
                    } catch (Exception) {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strChybaKonvert"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return pocet;
        }

        /// <summary>
        /// Sums column 4, the quantity, over every row with no row skipped. For example, 1.234 and
        /// 2.5 with two decimal places give 3.73.
        /// </summary>
        internal decimal SpocitajMnozstvi(DataTable dt) {
            decimal pocet = 0;
            for (int i = 0; i < dt.Rows.Count; i++) {
                    try {
                        pocet += Convert.ToDecimal(dt.Rows[i][4]);
                    } catch (Exception) {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strChybaKonvert"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // The result is rounded to the item's number of decimal places for quantity, while the
            // price sum above is not rounded.
            return Math.Round(pocet, (int)pgsNelinearniRozp.pocetDesMistMn);
        }

        /// <summary>
        /// Only Zmena is set here. The quantity reaches the row later, through the Validated
        /// handler and UlozZmeny.
        /// </summary>
        private void tbMnozstvi_TextChanged(object sender, EventArgs e) {
            if (!inicializace) {
                this.pgsNelinearniRozp.Zmena = true;
            }
        }

        /// <summary>
        /// The date is written to the row as soon as the picker changes. This also happens when
        /// code such as rdb_CheckedChanged sets the picker's value while the flag is clear.
        /// </summary>
        private void dtpDatum_ValueChanged(object sender, EventArgs e) {
            if (!inicializace) {
                this.pgsNelinearniRozp.Zmena = true;
                this.m_VetaDS.Tables[0].Rows[0]["datum"] = dtpDatum.Value;
            }
        }

        private void tb_KeyDown(object sender, KeyEventArgs e) {
            nonNumberEntered = false;

            // The cast assumes the sender is an AspeTextBox, and the handler is attached only to
            // tbMnozstvi.
            AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tb = (AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)sender;
            // A decimal separator that is already present blocks a second comma or period. Digits,
            // numpad digits and Backspace are always let through.
            bool desMistoPridano = tb.Text.Contains(",");
            if (!desMistoPridano)
                desMistoPridano = tb.Text.Contains(".");
            
            // zadana hodnota neni cislice ani Numpad cislice ani Delete nebo Backspace
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) &&
                (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) &&
                e.KeyCode != Keys.Back && !(e.KeyCode == Keys.Oemcomma) | desMistoPridano &&
                !(e.KeyCode == Keys.OemPeriod) | desMistoPridano &&
                !(e.KeyCode == Keys.Decimal) | desMistoPridano) {
                // This flag is read by tb_KeyPress, which runs after KeyDown for the same key and
                // swallows the character.
                nonNumberEntered = true;
            }
        }

        /// <summary>
        /// Setting Handled stops the character from reaching the text box. Keys such as Delete or
        /// the arrows raise no KeyPress, so they are not blocked here.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e) {
            if (nonNumberEntered) {
                // odmitni neplatny vstup
                e.Handled = true;
            }
        }

        /// <summary>
        /// Derives the quantity from the price the user entered and updates the quantity box and
        /// the row only when the rounded result differs. For example, a price of 150 with a unit
        /// price of 50 gives 3, and an existing 3 leaves everything as it is.
        /// </summary>
        public void c1TextBoxCena_Validated(object sender, EventArgs e) {
            decimal stareMnozstvi = decimal.Zero;
            // Quantity text that cannot be parsed counts as 0, so any non-zero derived quantity
            // replaces it.
            decimal.TryParse(tbMnozstvi.Text.Trim(), out stareMnozstvi);
            decimal noveMnozstvi = decimal.Zero;
            decimal.TryParse(this.pgsNelinearniRozp.ZaokruhliMnozstvi(PrepoctiMnozstvi(c1TextBoxCena.Text)).ToString().Trim(), out noveMnozstvi);
            // Rounded quantities are compared, so a price edit that rounds to the same quantity
            // leaves the quantity field and the record untouched.
            if (stareMnozstvi != noveMnozstvi) {
                tbMnozstvi.Text = this.pgsNelinearniRozp.ZaokruhliMnozstvi(PrepoctiMnozstvi(c1TextBoxCena.Text)).ToString().Trim();
                UlozZmeny();
            }
        }

        public void NastavDesMista() {
            // The price format allows up to 11 integer digits. For example, two decimal places
            // give "###########,0.00", and zero decimal places leave out the point.
            string _strC1TbCena = "###########,0"; // 11 mist pro cenu
            // The point is added only when there is at least one decimal place, so zero places
            // give a whole-number format.
            if (pgsNelinearniRozp.pocetDesMist > 0) _strC1TbCena += ".";
            for (int i = 1; i <= pgsNelinearniRozp.pocetDesMist; i++) {
                _strC1TbCena += "0";
            }
            c1TextBoxCena.CustomFormat = _strC1TbCena;
            // The custom format takes effect only once FormatType is switched to CustomFormat, so
            // this call must follow the format assignment.
            c1TextBoxCena.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
        }
        #endregion
    }
}
