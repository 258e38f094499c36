/*
 * Shows and recalculates the summary of a report held by the parent control hlavni. The summary
 * covers the drawn amount, valorization, VAT at three rates, the deduction (pozastavka) and the
 * holdback (zadrzne), and two combos choose the VAT period and the VAT type. Every value lives in
 * the first row of table 0 of hlavni._dsUdaje_Save, and the object rows of table 1 carry
 * per-object valorization percentages. ZobrazAktualniData must run first: it sets the number
 * masks, loads the three VAT rates, fills the period combo and calls PrepocetCen while the
 * Nacitase flag is set. Each edit or combo handler writes its value into that row and calls
 * PrepocetCen again, which rebuilds every box from the row. UpdateUdajeDoDataSetu copies the box
 * values back into the row, and hlavni must be assigned before any of these methods run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using AspeSdilene.Enums;
using System.Data;
using System.Windows.Forms;

namespace AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje
{
    /// <summary>
    /// Zobrazení rekapitulace ZP
    /// </summary>
    public class Udaje_ZjistovaciProtokol_Rekapitulace : AspeClient.Tools.AspeBaseControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// TextBox pro zobrazení procenta o jaké se má porvádět valorizace.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_ValorizaceProcento;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// TextBox pro zobrazneí valorizované ceny.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxValorizaceCena;
        /// <summary>
        /// TextBox pro zobrazenu celkem čerpáno.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_Cerpano;
        /// <summary>
        /// TextBox pro zobrazení sumy celkem po valrizaci.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox_PoValorizaci;
        /// <summary>
        /// TextBox pro zobrazeni celkem čerpáno včetně DPH.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaVcetneDph;
        /// <summary>
        /// TextBox pro zobrazení ceny pozastávky.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaProcPozastavka;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// TextBox pro zobrazení procent pozastávky.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxProcentoPozastavka;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// TextBox pro zobrazení ceny DPH 3.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaDph3;
        /// <summary>
        /// TextBox pro zobrazení ceny DPH 2.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaDph2;
        /// <summary>
        /// TextBox pro zobrazení ceny DPH.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxCenaDph1;
        /// <summary>
        /// TextBox pro zobrazení částky zádržného
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbZadrzne;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// TextBox pro zobrazení procent k zádržnému.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tbZadrzProc;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Root layout grid and the only control added directly to this user control. Its cells
        /// hold the header panels, dropDownPanel2 and the nested tableLayoutPanel2.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Holds the drawn-amount box, c1Prov and the two currency labels that Zaokrouhlovani
        /// fills.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Shows the third VAT rate, formatted with strDPHProc whenever the rates are reloaded.
        /// </summary>
        private System.Windows.Forms.Label label31;
        /// <summary>
        /// Shows the second VAT rate, set together with label29 and label31.
        /// </summary>
        private System.Windows.Forms.Label label30;
        /// <summary>
        /// Shows the first VAT rate, which multiplies the first base in PrepocetCen.
        /// </summary>
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Holds only label1.
        /// </summary>
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Currency text next to c1Prov, copied from the global parameter Mena by Zaokrouhlovani.
        /// </summary>
        private System.Windows.Forms.Label label32;
        /// <summary>
        /// Holds both VAT combos: the period combo and the VAT-type combo.
        /// </summary>
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// Currency text next to the drawn amount, set from the same Mena value as label32.
        /// </summary>
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// TexkBox pro zobrazení/prace provedené práce.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Prov;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Expandable panel holding every amount and percentage box of the summary. NastavEnabled
        /// toggles the whole panel at once.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownPanel2;
        /// <summary>
        /// TextBox pro zobrazení ceny čerpání
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ExTextBox3;
        private System.Windows.Forms.Label label41;
        /// <summary>
        /// Top cell of tableLayoutPanel2. It is empty here and is reached from outside through the
        /// vloz property.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropVlozeni;
        /// <summary>
        /// Period combo. Item 0 is the by-issue entry, and every later item has the form rok/mesic
        /// as built by NactiComboObdobiDPH.
        /// </summary>
        private System.Windows.Forms.ComboBox cBsazbaDPH;
        /// <summary>
        /// VAT-type combo with three items from the resources. Its selected index is stored as
        /// prenes_DPH, and PrepocetCen treats 1 as zero VAT.
        /// </summary>
        private System.Windows.Forms.ComboBox cBTypDph;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// TextBox pro zobrazení celkem s DPH.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1CelkemSDPH;
        /// <summary>
        /// Two-row grid holding dropVlozeni above dropDownVloz2.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Bottom cell of tableLayoutPanel2, reached from outside through the vloz2 property.
        /// </summary>
        private AspeClient.SdileneCtrls.Expander.DropDownPanel dropDownVloz2;
        /// <summary>
        /// First VAT rate in percent. It is replaced whenever the rates for a period are looked up
        /// and applies to the first base.
        /// </summary>
        private decimal _decSazba1;
        /// <summary>
        /// Second VAT rate in percent, applied to the second base in PrepocetCen.
        /// </summary>
        private decimal _decSazba2;
        /// <summary>
        /// Third VAT rate in percent, applied to the third base in PrepocetCen.
        /// </summary>
        private decimal _decSazba3;
        /// <summary>
        /// Table of selectable VAT periods returned by VratDataTabulkyC_DPH. Its rows map to combo
        /// items 1 and up.
        /// </summary>
        private System.Data.DataSet dsTemp;

        /// <summary>
        /// Combobox obsahující vybrané období.
        /// </summary>
        public System.Windows.Forms.ComboBox comboSazba
        {
            get
            {
                // Returns the same combo that PrepocetCen selects and UpdateUdajeDoDataSetu reads.
                return cBsazbaDPH;
            }
            set
            {
                // Replaces only the field. The SelectedIndexChanged wiring and the panel5
                // placement stay with the combo created in InitializeComponent.
                cBsazbaDPH = value;
            }
        }

        /// <summary>
        /// Horní panel pro vložení
        /// </summary>
        public AspeClient.SdileneCtrls.Expander.DropDownPanel vloz
        {
            get
            {
                // Exposes the designer-created panel so the parent can place its own content into
                // it.
                return dropVlozeni;
            }
            set
            {
                dropVlozeni = value;
            }
        }

        /// <summary>
        /// Dolní panel pro vložení
        /// </summary>
        public AspeClient.SdileneCtrls.Expander.DropDownPanel vloz2
        {
            get
            {
                // Exposes the lower panel the same way vloz exposes the upper one.
                return dropDownVloz2;
            }
            set
            {
                dropDownVloz2 = value;
            }
        }

        /// <summary>
        /// Metoda provede nastaveni du dropdownpanelu 2
        /// </summary>
        /// <param name="Nastav"></param>
        public void NastavEnabled(bool Nastav)
        {
            // Enables or disables the whole summary block, including the percentage and amount
            // fields.
            this.dropDownPanel2.Enabled = Nastav;
        }

        /// <summary>
        /// Combobox s typem DPH.
        /// </summary>
        public System.Windows.Forms.ComboBox comboTyp
        {
            get
            {
                return cBTypDph;
            }
            set
            {
                // Replaces only the field that PrepocetCen and the type handler read. The event
                // wiring stays on the designer-created combo.
                cBTypDph = value;
            }
        }

        /// <summary>
        /// Designer container. The InitializeComponent shown never assigns it, so the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Hlavní ovládací prvek Udaje_ZjistovaciProtokol
        /// </summary>
        public Udaje_ZjistovaciProtokol hlavni = null;
        /// <summary>
        /// Set by the loading code around PrepocetCen. While it is true, the VAT-type handler
        /// ignores index changes and the valorization handlers do not copy into the object rows.
        /// </summary>
        private bool Nacitase = false;
        /// <summary>
        /// Decimal count for every amount, read from the contract's pocet_des_celk_oc_pr_cerp
        /// property. It drives both the display mask and every Round5 call in PrepocetCen.
        /// </summary>
        private int ZaokrouhlovaniCerpani = 2;
        /// <summary>
        /// Decimal count read from the contract's pocet_des_jedn_oc_pr property by
        /// ZobrazAktualniData.
        /// </summary>
        private int ZaokrouhlovaniRozpocet = 2;
        /// <summary>
        /// Re-entry guard for cBTypDph_SelectedIndexChanged, true only while that handler restores
        /// the stored index.
        /// </summary>
        private bool Vracim = false;
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Udaje_ZjistovaciProtokol_Rekapitulace()
        {
            // Must run before the culture settings below, because those touch text boxes that
            // InitializeComponent creates.
            InitializeComponent();
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                // Skipped in the designer. This sets the same three-decimal format once at
                // runtime.
                c1TextBox_ValorizaceProcento.CultureInfo.NumberFormat.NumberDecimalDigits = 3;
                c1TextBoxProcentoPozastavka.CultureInfo.NumberFormat.NumberDecimalDigits = 3;
                tbZadrzProc.CultureInfo.NumberFormat.NumberDecimalDigits = 3;
            }
        }

        /// <summary>
        /// Čistě techncký metoda pro vyčištění.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // True only on an explicit Dispose call. On the finalizer path, only the base class
            // cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class releases the child controls and the window handle.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Udaje_ZjistovaciProtokol_Rekapitulace));
            this.tbZadrzne = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbZadrzProc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.c1TextBoxCenaProcPozastavka = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.c1TextBoxProcentoPozastavka = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.c1TextBoxCenaVcetneDph = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxCenaDph3 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxCenaDph2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxCenaDph1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox_PoValorizaci = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox_Cerpano = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxValorizaceCena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.c1TextBox_ValorizaceProcento = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.c1Prov = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cBsazbaDPH = new System.Windows.Forms.ComboBox();
            this.cBTypDph = new System.Windows.Forms.ComboBox();
            this.dropDownPanel2 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.c1CelkemSDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.c1ExTextBox3 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownVloz2 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.dropVlozeni = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZadrzne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZadrzProc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaProcPozastavka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProcentoPozastavka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaVcetneDph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaDph3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaDph2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaDph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_PoValorizaci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Cerpano)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxValorizaceCena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_ValorizaceProcento)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Prov)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.dropDownPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CelkemSDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox3)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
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
            // tbZadrzne
            // 
            this.tbZadrzne.AcceptsTab = false;
            resources.ApplyResources(this.tbZadrzne, "tbZadrzne");
            this.tbZadrzne.AllowDbNull = true;
            this.tbZadrzne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZadrzne.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZadrzne.CaseSensitive = false;
            this.tbZadrzne.CopyWithLiterals = true;
            this.tbZadrzne.Culture = 1029;
            this.tbZadrzne.CurrentTimeZone = true;
            this.tbZadrzne.CustomFormat = "";
            this.tbZadrzne.DataSource = null;
            this.tbZadrzne.DataType = typeof(decimal);
            this.tbZadrzne.DateTimeInput = false;
            this.tbZadrzne.EditMask = null;
            this.tbZadrzne.EmptyAsNull = false;
            this.errorProvider.SetError(this.tbZadrzne, resources.GetString("tbZadrzne.Error"));
            this.tbZadrzne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZadrzne.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.tbZadrzne.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.tbZadrzne, resources.GetString("tbZadrzne.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbZadrzne, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbZadrzne.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbZadrzne, resources.GetString("tbZadrzne.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbZadrzne, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbZadrzne.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbZadrzne, ((int)(resources.GetObject("tbZadrzne.IconPadding"))));
            this.tbZadrzne.MaxLength = 32767;
            this.tbZadrzne.Multiline = false;
            this.tbZadrzne.Name = "tbZadrzne";
            this.tbZadrzne.NullText = "";
            this.tbZadrzne.PasswordChar = '\0';
            this.tbZadrzne.ReadOnly = false;
            this.tbZadrzne.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbZadrzne, ((bool)(resources.GetObject("tbZadrzne.ShowHelp"))));
            this.tbZadrzne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.tbZadrzne, resources.GetString("tbZadrzne.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tbZadrzne, resources.GetString("tbZadrzne.ToolTipTitle"));
            this.tbZadrzne.TrimEnd = true;
            this.tbZadrzne.TrimStart = false;
            this.tbZadrzne.UserCultureOverride = true;
            this.tbZadrzne.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbZadrzne.WordWrap = true;
            this.tbZadrzne.ValueChanged += new System.EventHandler(this.tbZadrzne_ValueChanged);
            this.tbZadrzne.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbZadrzne_KeyDown);
            this.tbZadrzne.Leave += new System.EventHandler(this.tbZadrzne_Leave);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.errorProvider.SetError(this.label19, resources.GetString("label19.Error"));
            this.helpProvider.SetHelpKeyword(this.label19, resources.GetString("label19.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label19, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label19.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label19, resources.GetString("label19.HelpString"));
            this.errorProvider.SetIconAlignment(this.label19, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label19.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label19, ((int)(resources.GetObject("label19.IconPadding"))));
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            this.toolTip.SetToolTip(this.label19, resources.GetString("label19.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // tbZadrzProc
            // 
            this.tbZadrzProc.AcceptsTab = false;
            resources.ApplyResources(this.tbZadrzProc, "tbZadrzProc");
            this.tbZadrzProc.AllowDbNull = true;
            this.tbZadrzProc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZadrzProc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZadrzProc.CaseSensitive = false;
            this.tbZadrzProc.CopyWithLiterals = true;
            this.tbZadrzProc.Culture = 1029;
            this.tbZadrzProc.CurrentTimeZone = true;
            this.tbZadrzProc.CustomFormat = "";
            this.tbZadrzProc.DataSource = null;
            this.tbZadrzProc.DataType = typeof(decimal);
            this.tbZadrzProc.DateTimeInput = false;
            this.tbZadrzProc.EditMask = null;
            this.tbZadrzProc.EmptyAsNull = false;
            this.errorProvider.SetError(this.tbZadrzProc, resources.GetString("tbZadrzProc.Error"));
            this.tbZadrzProc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZadrzProc.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.tbZadrzProc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.tbZadrzProc, resources.GetString("tbZadrzProc.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tbZadrzProc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbZadrzProc.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tbZadrzProc, resources.GetString("tbZadrzProc.HelpString"));
            this.errorProvider.SetIconAlignment(this.tbZadrzProc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbZadrzProc.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tbZadrzProc, ((int)(resources.GetObject("tbZadrzProc.IconPadding"))));
            this.tbZadrzProc.MaxLength = 32767;
            this.tbZadrzProc.Multiline = false;
            this.tbZadrzProc.Name = "tbZadrzProc";
            this.tbZadrzProc.NullText = "";
            this.tbZadrzProc.PasswordChar = '\0';
            this.tbZadrzProc.ReadOnly = false;
            this.tbZadrzProc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbZadrzProc, ((bool)(resources.GetObject("tbZadrzProc.ShowHelp"))));
            this.tbZadrzProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.tbZadrzProc, resources.GetString("tbZadrzProc.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tbZadrzProc, resources.GetString("tbZadrzProc.ToolTipTitle"));
            this.tbZadrzProc.TrimEnd = true;
            this.tbZadrzProc.TrimStart = false;
            this.tbZadrzProc.UserCultureOverride = true;
            this.tbZadrzProc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbZadrzProc.WordWrap = true;
            this.tbZadrzProc.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxProcentoPozastavka_CultureInfoSetup);
            this.tbZadrzProc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbZadrzProc_KeyDown);
            this.tbZadrzProc.Leave += new System.EventHandler(this.tbZadrzProc_Leave);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.errorProvider.SetError(this.label20, resources.GetString("label20.Error"));
            this.helpProvider.SetHelpKeyword(this.label20, resources.GetString("label20.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label20, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label20.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label20, resources.GetString("label20.HelpString"));
            this.errorProvider.SetIconAlignment(this.label20, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label20.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label20, ((int)(resources.GetObject("label20.IconPadding"))));
            this.label20.Name = "label20";
            this.helpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            this.toolTip.SetToolTip(this.label20, resources.GetString("label20.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // c1TextBoxCenaProcPozastavka
            // 
            this.c1TextBoxCenaProcPozastavka.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxCenaProcPozastavka, "c1TextBoxCenaProcPozastavka");
            this.c1TextBoxCenaProcPozastavka.AllowDbNull = true;
            this.c1TextBoxCenaProcPozastavka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaProcPozastavka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaProcPozastavka.CaseSensitive = false;
            this.c1TextBoxCenaProcPozastavka.CopyWithLiterals = true;
            this.c1TextBoxCenaProcPozastavka.Culture = 1029;
            this.c1TextBoxCenaProcPozastavka.CurrentTimeZone = true;
            this.c1TextBoxCenaProcPozastavka.CustomFormat = "";
            this.c1TextBoxCenaProcPozastavka.DataSource = null;
            this.c1TextBoxCenaProcPozastavka.DataType = typeof(decimal);
            this.c1TextBoxCenaProcPozastavka.DateTimeInput = false;
            this.c1TextBoxCenaProcPozastavka.EditMask = null;
            this.c1TextBoxCenaProcPozastavka.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxCenaProcPozastavka, resources.GetString("c1TextBoxCenaProcPozastavka.Error"));
            this.c1TextBoxCenaProcPozastavka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaProcPozastavka.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCenaProcPozastavka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxCenaProcPozastavka, resources.GetString("c1TextBoxCenaProcPozastavka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxCenaProcPozastavka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxCenaProcPozastavka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxCenaProcPozastavka, resources.GetString("c1TextBoxCenaProcPozastavka.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxCenaProcPozastavka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxCenaProcPozastavka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxCenaProcPozastavka, ((int)(resources.GetObject("c1TextBoxCenaProcPozastavka.IconPadding"))));
            this.c1TextBoxCenaProcPozastavka.MaxLength = 32767;
            this.c1TextBoxCenaProcPozastavka.Multiline = false;
            this.c1TextBoxCenaProcPozastavka.Name = "c1TextBoxCenaProcPozastavka";
            this.c1TextBoxCenaProcPozastavka.NullText = "";
            this.c1TextBoxCenaProcPozastavka.PasswordChar = '\0';
            this.c1TextBoxCenaProcPozastavka.ReadOnly = false;
            this.c1TextBoxCenaProcPozastavka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaProcPozastavka, ((bool)(resources.GetObject("c1TextBoxCenaProcPozastavka.ShowHelp"))));
            this.c1TextBoxCenaProcPozastavka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxCenaProcPozastavka, resources.GetString("c1TextBoxCenaProcPozastavka.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaProcPozastavka, resources.GetString("c1TextBoxCenaProcPozastavka.ToolTipTitle"));
            this.c1TextBoxCenaProcPozastavka.TrimEnd = true;
            this.c1TextBoxCenaProcPozastavka.TrimStart = false;
            this.c1TextBoxCenaProcPozastavka.UserCultureOverride = true;
            this.c1TextBoxCenaProcPozastavka.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCenaProcPozastavka.WordWrap = true;
            this.c1TextBoxCenaProcPozastavka.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TextBoxCenaProcPozastavka_KeyDown);
            this.c1TextBoxCenaProcPozastavka.Leave += new System.EventHandler(this.c1TextBoxCenaProcPozastavka_Leave);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.errorProvider.SetError(this.label16, resources.GetString("label16.Error"));
            this.helpProvider.SetHelpKeyword(this.label16, resources.GetString("label16.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label16, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label16.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label16, resources.GetString("label16.HelpString"));
            this.errorProvider.SetIconAlignment(this.label16, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label16.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label16, ((int)(resources.GetObject("label16.IconPadding"))));
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // c1TextBoxProcentoPozastavka
            // 
            this.c1TextBoxProcentoPozastavka.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxProcentoPozastavka, "c1TextBoxProcentoPozastavka");
            this.c1TextBoxProcentoPozastavka.AllowDbNull = true;
            this.c1TextBoxProcentoPozastavka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProcentoPozastavka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProcentoPozastavka.CaseSensitive = false;
            this.c1TextBoxProcentoPozastavka.CopyWithLiterals = true;
            this.c1TextBoxProcentoPozastavka.Culture = 1029;
            this.c1TextBoxProcentoPozastavka.CurrentTimeZone = true;
            this.c1TextBoxProcentoPozastavka.CustomFormat = "";
            this.c1TextBoxProcentoPozastavka.DataSource = null;
            this.c1TextBoxProcentoPozastavka.DataType = typeof(decimal);
            this.c1TextBoxProcentoPozastavka.DateTimeInput = false;
            this.c1TextBoxProcentoPozastavka.EditMask = null;
            this.c1TextBoxProcentoPozastavka.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxProcentoPozastavka, resources.GetString("c1TextBoxProcentoPozastavka.Error"));
            this.c1TextBoxProcentoPozastavka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxProcentoPozastavka.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProcentoPozastavka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxProcentoPozastavka, resources.GetString("c1TextBoxProcentoPozastavka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxProcentoPozastavka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxProcentoPozastavka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxProcentoPozastavka, resources.GetString("c1TextBoxProcentoPozastavka.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxProcentoPozastavka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxProcentoPozastavka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxProcentoPozastavka, ((int)(resources.GetObject("c1TextBoxProcentoPozastavka.IconPadding"))));
            this.c1TextBoxProcentoPozastavka.MaxLength = 32767;
            this.c1TextBoxProcentoPozastavka.Multiline = false;
            this.c1TextBoxProcentoPozastavka.Name = "c1TextBoxProcentoPozastavka";
            this.c1TextBoxProcentoPozastavka.NullText = "";
            this.c1TextBoxProcentoPozastavka.PasswordChar = '\0';
            this.c1TextBoxProcentoPozastavka.ReadOnly = false;
            this.c1TextBoxProcentoPozastavka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProcentoPozastavka, ((bool)(resources.GetObject("c1TextBoxProcentoPozastavka.ShowHelp"))));
            this.c1TextBoxProcentoPozastavka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxProcentoPozastavka, resources.GetString("c1TextBoxProcentoPozastavka.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxProcentoPozastavka, resources.GetString("c1TextBoxProcentoPozastavka.ToolTipTitle"));
            this.c1TextBoxProcentoPozastavka.TrimEnd = true;
            this.c1TextBoxProcentoPozastavka.TrimStart = false;
            this.c1TextBoxProcentoPozastavka.UserCultureOverride = true;
            this.c1TextBoxProcentoPozastavka.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxProcentoPozastavka.WordWrap = true;
            this.c1TextBoxProcentoPozastavka.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxProcentoPozastavka_CultureInfoSetup);
            this.c1TextBoxProcentoPozastavka.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TextBoxProcentoPozastavka_KeyDown);
            this.c1TextBoxProcentoPozastavka.Leave += new System.EventHandler(this.c1TextBoxProcentoPozastavka_Leave);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.errorProvider.SetError(this.label17, resources.GetString("label17.Error"));
            this.helpProvider.SetHelpKeyword(this.label17, resources.GetString("label17.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label17, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label17.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label17, resources.GetString("label17.HelpString"));
            this.errorProvider.SetIconAlignment(this.label17, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label17.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label17, ((int)(resources.GetObject("label17.IconPadding"))));
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.errorProvider.SetError(this.label18, resources.GetString("label18.Error"));
            this.helpProvider.SetHelpKeyword(this.label18, resources.GetString("label18.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label18, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label18.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label18, resources.GetString("label18.HelpString"));
            this.errorProvider.SetIconAlignment(this.label18, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label18.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label18, ((int)(resources.GetObject("label18.IconPadding"))));
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTip(this.label18, resources.GetString("label18.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // c1TextBoxCenaVcetneDph
            // 
            this.c1TextBoxCenaVcetneDph.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxCenaVcetneDph, "c1TextBoxCenaVcetneDph");
            this.c1TextBoxCenaVcetneDph.AllowDbNull = true;
            this.c1TextBoxCenaVcetneDph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxCenaVcetneDph.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxCenaVcetneDph.BorderWidth = 2;
            this.c1TextBoxCenaVcetneDph.CaseSensitive = false;
            this.c1TextBoxCenaVcetneDph.CopyWithLiterals = true;
            this.c1TextBoxCenaVcetneDph.Culture = 1029;
            this.c1TextBoxCenaVcetneDph.CurrentTimeZone = true;
            this.c1TextBoxCenaVcetneDph.CustomFormat = "";
            this.c1TextBoxCenaVcetneDph.DataSource = null;
            this.c1TextBoxCenaVcetneDph.DataType = typeof(decimal);
            this.c1TextBoxCenaVcetneDph.DateTimeInput = false;
            this.c1TextBoxCenaVcetneDph.EditMask = null;
            this.c1TextBoxCenaVcetneDph.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxCenaVcetneDph, resources.GetString("c1TextBoxCenaVcetneDph.Error"));
            this.c1TextBoxCenaVcetneDph.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaVcetneDph.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCenaVcetneDph.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxCenaVcetneDph, resources.GetString("c1TextBoxCenaVcetneDph.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxCenaVcetneDph, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxCenaVcetneDph.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxCenaVcetneDph, resources.GetString("c1TextBoxCenaVcetneDph.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxCenaVcetneDph, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxCenaVcetneDph.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxCenaVcetneDph, ((int)(resources.GetObject("c1TextBoxCenaVcetneDph.IconPadding"))));
            this.c1TextBoxCenaVcetneDph.MaxLength = 32767;
            this.c1TextBoxCenaVcetneDph.Multiline = false;
            this.c1TextBoxCenaVcetneDph.Name = "c1TextBoxCenaVcetneDph";
            this.c1TextBoxCenaVcetneDph.NullText = "";
            this.c1TextBoxCenaVcetneDph.PasswordChar = '\0';
            this.c1TextBoxCenaVcetneDph.ReadOnly = true;
            this.c1TextBoxCenaVcetneDph.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaVcetneDph, ((bool)(resources.GetObject("c1TextBoxCenaVcetneDph.ShowHelp"))));
            this.c1TextBoxCenaVcetneDph.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxCenaVcetneDph, resources.GetString("c1TextBoxCenaVcetneDph.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaVcetneDph, resources.GetString("c1TextBoxCenaVcetneDph.ToolTipTitle"));
            this.c1TextBoxCenaVcetneDph.TrimEnd = true;
            this.c1TextBoxCenaVcetneDph.TrimStart = false;
            this.c1TextBoxCenaVcetneDph.UserCultureOverride = true;
            this.c1TextBoxCenaVcetneDph.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCenaVcetneDph.WordWrap = true;
            // 
            // c1TextBoxCenaDph3
            // 
            this.c1TextBoxCenaDph3.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxCenaDph3, "c1TextBoxCenaDph3");
            this.c1TextBoxCenaDph3.AllowDbNull = true;
            this.c1TextBoxCenaDph3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaDph3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaDph3.CaseSensitive = false;
            this.c1TextBoxCenaDph3.CopyWithLiterals = true;
            this.c1TextBoxCenaDph3.Culture = 1029;
            this.c1TextBoxCenaDph3.CurrentTimeZone = true;
            this.c1TextBoxCenaDph3.CustomFormat = "";
            this.c1TextBoxCenaDph3.DataSource = null;
            this.c1TextBoxCenaDph3.DataType = typeof(decimal);
            this.c1TextBoxCenaDph3.DateTimeInput = false;
            this.c1TextBoxCenaDph3.EditMask = null;
            this.c1TextBoxCenaDph3.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxCenaDph3, resources.GetString("c1TextBoxCenaDph3.Error"));
            this.c1TextBoxCenaDph3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaDph3.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCenaDph3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxCenaDph3, resources.GetString("c1TextBoxCenaDph3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxCenaDph3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxCenaDph3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxCenaDph3, resources.GetString("c1TextBoxCenaDph3.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxCenaDph3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxCenaDph3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxCenaDph3, ((int)(resources.GetObject("c1TextBoxCenaDph3.IconPadding"))));
            this.c1TextBoxCenaDph3.MaxLength = 32767;
            this.c1TextBoxCenaDph3.Multiline = false;
            this.c1TextBoxCenaDph3.Name = "c1TextBoxCenaDph3";
            this.c1TextBoxCenaDph3.NullText = "";
            this.c1TextBoxCenaDph3.PasswordChar = '\0';
            this.c1TextBoxCenaDph3.ReadOnly = true;
            this.c1TextBoxCenaDph3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaDph3, ((bool)(resources.GetObject("c1TextBoxCenaDph3.ShowHelp"))));
            this.c1TextBoxCenaDph3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxCenaDph3, resources.GetString("c1TextBoxCenaDph3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaDph3, resources.GetString("c1TextBoxCenaDph3.ToolTipTitle"));
            this.c1TextBoxCenaDph3.TrimEnd = true;
            this.c1TextBoxCenaDph3.TrimStart = false;
            this.c1TextBoxCenaDph3.UserCultureOverride = true;
            this.c1TextBoxCenaDph3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCenaDph3.WordWrap = true;
            // 
            // c1TextBoxCenaDph2
            // 
            this.c1TextBoxCenaDph2.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxCenaDph2, "c1TextBoxCenaDph2");
            this.c1TextBoxCenaDph2.AllowDbNull = true;
            this.c1TextBoxCenaDph2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaDph2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaDph2.CaseSensitive = false;
            this.c1TextBoxCenaDph2.CopyWithLiterals = true;
            this.c1TextBoxCenaDph2.Culture = 1029;
            this.c1TextBoxCenaDph2.CurrentTimeZone = true;
            this.c1TextBoxCenaDph2.CustomFormat = "";
            this.c1TextBoxCenaDph2.DataSource = null;
            this.c1TextBoxCenaDph2.DataType = typeof(decimal);
            this.c1TextBoxCenaDph2.DateTimeInput = false;
            this.c1TextBoxCenaDph2.EditMask = null;
            this.c1TextBoxCenaDph2.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxCenaDph2, resources.GetString("c1TextBoxCenaDph2.Error"));
            this.c1TextBoxCenaDph2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaDph2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCenaDph2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxCenaDph2, resources.GetString("c1TextBoxCenaDph2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxCenaDph2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxCenaDph2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxCenaDph2, resources.GetString("c1TextBoxCenaDph2.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxCenaDph2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxCenaDph2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxCenaDph2, ((int)(resources.GetObject("c1TextBoxCenaDph2.IconPadding"))));
            this.c1TextBoxCenaDph2.MaxLength = 32767;
            this.c1TextBoxCenaDph2.Multiline = false;
            this.c1TextBoxCenaDph2.Name = "c1TextBoxCenaDph2";
            this.c1TextBoxCenaDph2.NullText = "";
            this.c1TextBoxCenaDph2.PasswordChar = '\0';
            this.c1TextBoxCenaDph2.ReadOnly = true;
            this.c1TextBoxCenaDph2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaDph2, ((bool)(resources.GetObject("c1TextBoxCenaDph2.ShowHelp"))));
            this.c1TextBoxCenaDph2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxCenaDph2, resources.GetString("c1TextBoxCenaDph2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaDph2, resources.GetString("c1TextBoxCenaDph2.ToolTipTitle"));
            this.c1TextBoxCenaDph2.TrimEnd = true;
            this.c1TextBoxCenaDph2.TrimStart = false;
            this.c1TextBoxCenaDph2.UserCultureOverride = true;
            this.c1TextBoxCenaDph2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCenaDph2.WordWrap = true;
            // 
            // c1TextBoxCenaDph1
            // 
            this.c1TextBoxCenaDph1.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxCenaDph1, "c1TextBoxCenaDph1");
            this.c1TextBoxCenaDph1.AllowDbNull = true;
            this.c1TextBoxCenaDph1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaDph1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaDph1.CaseSensitive = false;
            this.c1TextBoxCenaDph1.CopyWithLiterals = true;
            this.c1TextBoxCenaDph1.Culture = 1029;
            this.c1TextBoxCenaDph1.CurrentTimeZone = true;
            this.c1TextBoxCenaDph1.CustomFormat = "";
            this.c1TextBoxCenaDph1.DataSource = null;
            this.c1TextBoxCenaDph1.DataType = typeof(decimal);
            this.c1TextBoxCenaDph1.DateTimeInput = false;
            this.c1TextBoxCenaDph1.EditMask = null;
            this.c1TextBoxCenaDph1.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxCenaDph1, resources.GetString("c1TextBoxCenaDph1.Error"));
            this.c1TextBoxCenaDph1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaDph1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCenaDph1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxCenaDph1, resources.GetString("c1TextBoxCenaDph1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxCenaDph1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxCenaDph1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxCenaDph1, resources.GetString("c1TextBoxCenaDph1.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxCenaDph1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxCenaDph1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxCenaDph1, ((int)(resources.GetObject("c1TextBoxCenaDph1.IconPadding"))));
            this.c1TextBoxCenaDph1.MaxLength = 32767;
            this.c1TextBoxCenaDph1.Multiline = false;
            this.c1TextBoxCenaDph1.Name = "c1TextBoxCenaDph1";
            this.c1TextBoxCenaDph1.NullText = "";
            this.c1TextBoxCenaDph1.PasswordChar = '\0';
            this.c1TextBoxCenaDph1.ReadOnly = true;
            this.c1TextBoxCenaDph1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaDph1, ((bool)(resources.GetObject("c1TextBoxCenaDph1.ShowHelp"))));
            this.c1TextBoxCenaDph1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxCenaDph1, resources.GetString("c1TextBoxCenaDph1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaDph1, resources.GetString("c1TextBoxCenaDph1.ToolTipTitle"));
            this.c1TextBoxCenaDph1.TrimEnd = true;
            this.c1TextBoxCenaDph1.TrimStart = false;
            this.c1TextBoxCenaDph1.UserCultureOverride = true;
            this.c1TextBoxCenaDph1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCenaDph1.WordWrap = true;
            // 
            // c1TextBox_PoValorizaci
            // 
            this.c1TextBox_PoValorizaci.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox_PoValorizaci, "c1TextBox_PoValorizaci");
            this.c1TextBox_PoValorizaci.AllowDbNull = true;
            this.c1TextBox_PoValorizaci.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_PoValorizaci.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_PoValorizaci.CaseSensitive = false;
            this.c1TextBox_PoValorizaci.CopyWithLiterals = true;
            this.c1TextBox_PoValorizaci.Culture = 1029;
            this.c1TextBox_PoValorizaci.CurrentTimeZone = true;
            this.c1TextBox_PoValorizaci.CustomFormat = "";
            this.c1TextBox_PoValorizaci.DataSource = null;
            this.c1TextBox_PoValorizaci.DataType = typeof(decimal);
            this.c1TextBox_PoValorizaci.DateTimeInput = false;
            this.c1TextBox_PoValorizaci.EditMask = null;
            this.c1TextBox_PoValorizaci.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBox_PoValorizaci, resources.GetString("c1TextBox_PoValorizaci.Error"));
            this.c1TextBox_PoValorizaci.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_PoValorizaci.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox_PoValorizaci.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBox_PoValorizaci, resources.GetString("c1TextBox_PoValorizaci.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBox_PoValorizaci, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox_PoValorizaci.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBox_PoValorizaci, resources.GetString("c1TextBox_PoValorizaci.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBox_PoValorizaci, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox_PoValorizaci.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBox_PoValorizaci, ((int)(resources.GetObject("c1TextBox_PoValorizaci.IconPadding"))));
            this.c1TextBox_PoValorizaci.MaxLength = 32767;
            this.c1TextBox_PoValorizaci.Multiline = false;
            this.c1TextBox_PoValorizaci.Name = "c1TextBox_PoValorizaci";
            this.c1TextBox_PoValorizaci.NullText = "";
            this.c1TextBox_PoValorizaci.PasswordChar = '\0';
            this.c1TextBox_PoValorizaci.ReadOnly = true;
            this.c1TextBox_PoValorizaci.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_PoValorizaci, ((bool)(resources.GetObject("c1TextBox_PoValorizaci.ShowHelp"))));
            this.c1TextBox_PoValorizaci.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBox_PoValorizaci, resources.GetString("c1TextBox_PoValorizaci.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBox_PoValorizaci, resources.GetString("c1TextBox_PoValorizaci.ToolTipTitle"));
            this.c1TextBox_PoValorizaci.TrimEnd = true;
            this.c1TextBox_PoValorizaci.TrimStart = false;
            this.c1TextBox_PoValorizaci.UserCultureOverride = true;
            this.c1TextBox_PoValorizaci.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_PoValorizaci.WordWrap = true;
            // 
            // c1TextBox_Cerpano
            // 
            this.c1TextBox_Cerpano.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox_Cerpano, "c1TextBox_Cerpano");
            this.c1TextBox_Cerpano.AllowDbNull = true;
            this.c1TextBox_Cerpano.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBox_Cerpano.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBox_Cerpano.BorderWidth = 2;
            this.c1TextBox_Cerpano.CaseSensitive = false;
            this.c1TextBox_Cerpano.CopyWithLiterals = true;
            this.c1TextBox_Cerpano.Culture = 1029;
            this.c1TextBox_Cerpano.CurrentTimeZone = true;
            this.c1TextBox_Cerpano.CustomFormat = "";
            this.c1TextBox_Cerpano.DataSource = null;
            this.c1TextBox_Cerpano.DataType = typeof(decimal);
            this.c1TextBox_Cerpano.DateTimeInput = false;
            this.c1TextBox_Cerpano.EditMask = null;
            this.c1TextBox_Cerpano.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBox_Cerpano, resources.GetString("c1TextBox_Cerpano.Error"));
            this.c1TextBox_Cerpano.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_Cerpano.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox_Cerpano.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBox_Cerpano, resources.GetString("c1TextBox_Cerpano.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBox_Cerpano, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox_Cerpano.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBox_Cerpano, resources.GetString("c1TextBox_Cerpano.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBox_Cerpano, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox_Cerpano.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBox_Cerpano, ((int)(resources.GetObject("c1TextBox_Cerpano.IconPadding"))));
            this.c1TextBox_Cerpano.MaxLength = 32767;
            this.c1TextBox_Cerpano.Multiline = false;
            this.c1TextBox_Cerpano.Name = "c1TextBox_Cerpano";
            this.c1TextBox_Cerpano.NullText = "";
            this.c1TextBox_Cerpano.PasswordChar = '\0';
            this.c1TextBox_Cerpano.ReadOnly = true;
            this.c1TextBox_Cerpano.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_Cerpano, ((bool)(resources.GetObject("c1TextBox_Cerpano.ShowHelp"))));
            this.c1TextBox_Cerpano.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBox_Cerpano, resources.GetString("c1TextBox_Cerpano.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBox_Cerpano, resources.GetString("c1TextBox_Cerpano.ToolTipTitle"));
            this.c1TextBox_Cerpano.TrimEnd = true;
            this.c1TextBox_Cerpano.TrimStart = false;
            this.c1TextBox_Cerpano.UserCultureOverride = true;
            this.c1TextBox_Cerpano.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_Cerpano.WordWrap = true;
            // 
            // c1TextBoxValorizaceCena
            // 
            this.c1TextBoxValorizaceCena.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBoxValorizaceCena, "c1TextBoxValorizaceCena");
            this.c1TextBoxValorizaceCena.AllowDbNull = true;
            this.c1TextBoxValorizaceCena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxValorizaceCena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxValorizaceCena.CaseSensitive = false;
            this.c1TextBoxValorizaceCena.CopyWithLiterals = true;
            this.c1TextBoxValorizaceCena.Culture = 1029;
            this.c1TextBoxValorizaceCena.CurrentTimeZone = true;
            this.c1TextBoxValorizaceCena.CustomFormat = "";
            this.c1TextBoxValorizaceCena.DataSource = null;
            this.c1TextBoxValorizaceCena.DataType = typeof(decimal);
            this.c1TextBoxValorizaceCena.DateTimeInput = false;
            this.c1TextBoxValorizaceCena.EditMask = null;
            this.c1TextBoxValorizaceCena.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBoxValorizaceCena, resources.GetString("c1TextBoxValorizaceCena.Error"));
            this.c1TextBoxValorizaceCena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxValorizaceCena.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxValorizaceCena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBoxValorizaceCena, resources.GetString("c1TextBoxValorizaceCena.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBoxValorizaceCena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxValorizaceCena.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBoxValorizaceCena, resources.GetString("c1TextBoxValorizaceCena.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBoxValorizaceCena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxValorizaceCena.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBoxValorizaceCena, ((int)(resources.GetObject("c1TextBoxValorizaceCena.IconPadding"))));
            this.c1TextBoxValorizaceCena.MaxLength = 32767;
            this.c1TextBoxValorizaceCena.Multiline = false;
            this.c1TextBoxValorizaceCena.Name = "c1TextBoxValorizaceCena";
            this.c1TextBoxValorizaceCena.NullText = "";
            this.c1TextBoxValorizaceCena.PasswordChar = '\0';
            this.c1TextBoxValorizaceCena.ReadOnly = true;
            this.c1TextBoxValorizaceCena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxValorizaceCena, ((bool)(resources.GetObject("c1TextBoxValorizaceCena.ShowHelp"))));
            this.c1TextBoxValorizaceCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBoxValorizaceCena, resources.GetString("c1TextBoxValorizaceCena.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBoxValorizaceCena, resources.GetString("c1TextBoxValorizaceCena.ToolTipTitle"));
            this.c1TextBoxValorizaceCena.TrimEnd = true;
            this.c1TextBoxValorizaceCena.TrimStart = false;
            this.c1TextBoxValorizaceCena.UserCultureOverride = true;
            this.c1TextBoxValorizaceCena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxValorizaceCena.WordWrap = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.helpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // c1TextBox_ValorizaceProcento
            // 
            this.c1TextBox_ValorizaceProcento.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox_ValorizaceProcento, "c1TextBox_ValorizaceProcento");
            this.c1TextBox_ValorizaceProcento.AllowDbNull = true;
            this.c1TextBox_ValorizaceProcento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_ValorizaceProcento.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox_ValorizaceProcento.CaseSensitive = false;
            this.c1TextBox_ValorizaceProcento.CopyWithLiterals = true;
            this.c1TextBox_ValorizaceProcento.Culture = 1029;
            this.c1TextBox_ValorizaceProcento.CurrentTimeZone = true;
            this.c1TextBox_ValorizaceProcento.CustomFormat = "";
            this.c1TextBox_ValorizaceProcento.DataSource = null;
            this.c1TextBox_ValorizaceProcento.DataType = typeof(decimal);
            this.c1TextBox_ValorizaceProcento.DateTimeInput = false;
            this.c1TextBox_ValorizaceProcento.EditMask = null;
            this.c1TextBox_ValorizaceProcento.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBox_ValorizaceProcento, resources.GetString("c1TextBox_ValorizaceProcento.Error"));
            this.c1TextBox_ValorizaceProcento.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox_ValorizaceProcento.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox_ValorizaceProcento.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBox_ValorizaceProcento, resources.GetString("c1TextBox_ValorizaceProcento.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBox_ValorizaceProcento, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox_ValorizaceProcento.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBox_ValorizaceProcento, resources.GetString("c1TextBox_ValorizaceProcento.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBox_ValorizaceProcento, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox_ValorizaceProcento.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBox_ValorizaceProcento, ((int)(resources.GetObject("c1TextBox_ValorizaceProcento.IconPadding"))));
            this.c1TextBox_ValorizaceProcento.MaxLength = 32767;
            this.c1TextBox_ValorizaceProcento.Multiline = false;
            this.c1TextBox_ValorizaceProcento.Name = "c1TextBox_ValorizaceProcento";
            this.c1TextBox_ValorizaceProcento.NullText = "";
            this.c1TextBox_ValorizaceProcento.PasswordChar = '\0';
            this.c1TextBox_ValorizaceProcento.ReadOnly = false;
            this.c1TextBox_ValorizaceProcento.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox_ValorizaceProcento, ((bool)(resources.GetObject("c1TextBox_ValorizaceProcento.ShowHelp"))));
            this.c1TextBox_ValorizaceProcento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBox_ValorizaceProcento, resources.GetString("c1TextBox_ValorizaceProcento.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBox_ValorizaceProcento, resources.GetString("c1TextBox_ValorizaceProcento.ToolTipTitle"));
            this.c1TextBox_ValorizaceProcento.TrimEnd = true;
            this.c1TextBox_ValorizaceProcento.TrimStart = false;
            this.c1TextBox_ValorizaceProcento.UserCultureOverride = true;
            this.c1TextBox_ValorizaceProcento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox_ValorizaceProcento.WordWrap = true;
            this.c1TextBox_ValorizaceProcento.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBox_ValorizaceProcento_CultureInfoSetup);
            this.c1TextBox_ValorizaceProcento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TextBox_ValorizaceProcento_KeyDown);
            this.c1TextBox_ValorizaceProcento.Leave += new System.EventHandler(this.c1TextBox_ValorizaceProcento_Leave);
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
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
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
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 2, 1);
            this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.c1TextBox_Cerpano);
            this.panel1.Controls.Add(this.label32);
            this.panel1.Controls.Add(this.c1Prov);
            this.panel1.Controls.Add(this.label22);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.errorProvider.SetError(this.label21, resources.GetString("label21.Error"));
            this.helpProvider.SetHelpKeyword(this.label21, resources.GetString("label21.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label21, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label21.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label21, resources.GetString("label21.HelpString"));
            this.errorProvider.SetIconAlignment(this.label21, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label21.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label21, ((int)(resources.GetObject("label21.IconPadding"))));
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTip(this.label21, resources.GetString("label21.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.errorProvider.SetError(this.label32, resources.GetString("label32.Error"));
            this.helpProvider.SetHelpKeyword(this.label32, resources.GetString("label32.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label32, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label32.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label32, resources.GetString("label32.HelpString"));
            this.errorProvider.SetIconAlignment(this.label32, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label32.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label32, ((int)(resources.GetObject("label32.IconPadding"))));
            this.label32.Name = "label32";
            this.helpProvider.SetShowHelp(this.label32, ((bool)(resources.GetObject("label32.ShowHelp"))));
            this.toolTip.SetToolTip(this.label32, resources.GetString("label32.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label32, resources.GetString("label32.ToolTipTitle"));
            // 
            // c1Prov
            // 
            this.c1Prov.AcceptsTab = false;
            resources.ApplyResources(this.c1Prov, "c1Prov");
            this.c1Prov.AllowDbNull = true;
            this.c1Prov.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1Prov.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1Prov.BorderWidth = 2;
            this.c1Prov.CaseSensitive = false;
            this.c1Prov.CopyWithLiterals = true;
            this.c1Prov.Culture = 1029;
            this.c1Prov.CurrentTimeZone = true;
            this.c1Prov.CustomFormat = "";
            this.c1Prov.DataSource = null;
            this.c1Prov.DataType = typeof(decimal);
            this.c1Prov.DateTimeInput = false;
            this.c1Prov.EditMask = null;
            this.c1Prov.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1Prov, resources.GetString("c1Prov.Error"));
            this.c1Prov.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1Prov.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1Prov.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1Prov, resources.GetString("c1Prov.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1Prov, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1Prov.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1Prov, resources.GetString("c1Prov.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1Prov, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1Prov.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1Prov, ((int)(resources.GetObject("c1Prov.IconPadding"))));
            this.c1Prov.MaxLength = 32767;
            this.c1Prov.Multiline = false;
            this.c1Prov.Name = "c1Prov";
            this.c1Prov.NullText = "";
            this.c1Prov.PasswordChar = '\0';
            this.c1Prov.ReadOnly = true;
            this.c1Prov.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1Prov, ((bool)(resources.GetObject("c1Prov.ShowHelp"))));
            this.c1Prov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1Prov, resources.GetString("c1Prov.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1Prov, resources.GetString("c1Prov.ToolTipTitle"));
            this.c1Prov.TrimEnd = true;
            this.c1Prov.TrimStart = false;
            this.c1Prov.UserCultureOverride = true;
            this.c1Prov.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1Prov.WordWrap = true;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.errorProvider.SetError(this.label22, resources.GetString("label22.Error"));
            this.helpProvider.SetHelpKeyword(this.label22, resources.GetString("label22.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label22, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label22.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label22, resources.GetString("label22.HelpString"));
            this.errorProvider.SetIconAlignment(this.label22, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label22.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label22, ((int)(resources.GetObject("label22.IconPadding"))));
            this.label22.Name = "label22";
            this.helpProvider.SetShowHelp(this.label22, ((bool)(resources.GetObject("label22.ShowHelp"))));
            this.toolTip.SetToolTip(this.label22, resources.GetString("label22.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label22, resources.GetString("label22.ToolTipTitle"));
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.label1);
            this.errorProvider.SetError(this.panel4, resources.GetString("panel4.Error"));
            this.helpProvider.SetHelpKeyword(this.panel4, resources.GetString("panel4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel4, resources.GetString("panel4.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel4, ((int)(resources.GetObject("panel4.IconPadding"))));
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.cBsazbaDPH);
            this.panel5.Controls.Add(this.cBTypDph);
            this.errorProvider.SetError(this.panel5, resources.GetString("panel5.Error"));
            this.helpProvider.SetHelpKeyword(this.panel5, resources.GetString("panel5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel5, resources.GetString("panel5.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel5, ((int)(resources.GetObject("panel5.IconPadding"))));
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // cBsazbaDPH
            // 
            resources.ApplyResources(this.cBsazbaDPH, "cBsazbaDPH");
            this.errorProvider.SetError(this.cBsazbaDPH, resources.GetString("cBsazbaDPH.Error"));
            this.cBsazbaDPH.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cBsazbaDPH, resources.GetString("cBsazbaDPH.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cBsazbaDPH, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cBsazbaDPH.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cBsazbaDPH, resources.GetString("cBsazbaDPH.HelpString"));
            this.errorProvider.SetIconAlignment(this.cBsazbaDPH, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cBsazbaDPH.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cBsazbaDPH, ((int)(resources.GetObject("cBsazbaDPH.IconPadding"))));
            this.cBsazbaDPH.Name = "cBsazbaDPH";
            this.helpProvider.SetShowHelp(this.cBsazbaDPH, ((bool)(resources.GetObject("cBsazbaDPH.ShowHelp"))));
            this.toolTip.SetToolTip(this.cBsazbaDPH, resources.GetString("cBsazbaDPH.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cBsazbaDPH, resources.GetString("cBsazbaDPH.ToolTipTitle"));
            this.cBsazbaDPH.SelectedIndexChanged += new System.EventHandler(this.cBsazbaDPH_SelectedIndexChanged);
            // 
            // cBTypDph
            // 
            resources.ApplyResources(this.cBTypDph, "cBTypDph");
            this.errorProvider.SetError(this.cBTypDph, resources.GetString("cBTypDph.Error"));
            this.cBTypDph.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cBTypDph, resources.GetString("cBTypDph.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cBTypDph, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cBTypDph.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cBTypDph, resources.GetString("cBTypDph.HelpString"));
            this.errorProvider.SetIconAlignment(this.cBTypDph, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cBTypDph.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cBTypDph, ((int)(resources.GetObject("cBTypDph.IconPadding"))));
            this.cBTypDph.Items.AddRange(new object[] {
            resources.GetString("cBTypDph.Items"),
            resources.GetString("cBTypDph.Items1"),
            resources.GetString("cBTypDph.Items2")});
            this.cBTypDph.Name = "cBTypDph";
            this.helpProvider.SetShowHelp(this.cBTypDph, ((bool)(resources.GetObject("cBTypDph.ShowHelp"))));
            this.toolTip.SetToolTip(this.cBTypDph, resources.GetString("cBTypDph.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cBTypDph, resources.GetString("cBTypDph.ToolTipTitle"));
            this.cBTypDph.SelectedIndexChanged += new System.EventHandler(this.cBTypDph_SelectedIndexChanged);
            // 
            // dropDownPanel2
            // 
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.Akce = false;
            this.dropDownPanel2.AutoCollapseDelay = -1;
            this.dropDownPanel2.BackColor = System.Drawing.Color.White;
            this.dropDownPanel2.Controls.Add(this.label5);
            this.dropDownPanel2.Controls.Add(this.c1CelkemSDPH);
            this.dropDownPanel2.Controls.Add(this.tbZadrzne);
            this.dropDownPanel2.Controls.Add(this.tbZadrzProc);
            this.dropDownPanel2.Controls.Add(this.label20);
            this.dropDownPanel2.Controls.Add(this.label17);
            this.dropDownPanel2.Controls.Add(this.label31);
            this.dropDownPanel2.Controls.Add(this.label18);
            this.dropDownPanel2.Controls.Add(this.label41);
            this.dropDownPanel2.Controls.Add(this.label30);
            this.dropDownPanel2.Controls.Add(this.c1ExTextBox3);
            this.dropDownPanel2.Controls.Add(this.label19);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxCenaVcetneDph);
            this.dropDownPanel2.Controls.Add(this.label29);
            this.dropDownPanel2.Controls.Add(this.label3);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxProcentoPozastavka);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxCenaProcPozastavka);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxValorizaceCena);
            this.dropDownPanel2.Controls.Add(this.label2);
            this.dropDownPanel2.Controls.Add(this.c1TextBox_ValorizaceProcento);
            this.dropDownPanel2.Controls.Add(this.label4);
            this.dropDownPanel2.Controls.Add(this.c1TextBox_PoValorizaci);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxCenaDph3);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxCenaDph1);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxCenaDph2);
            this.dropDownPanel2.Controls.Add(this.label16);
            this.dropDownPanel2.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.dropDownPanel2, resources.GetString("dropDownPanel2.Error"));
            this.dropDownPanel2.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium1;
            this.dropDownPanel2.Expanded = true;
            this.dropDownPanel2.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPanel2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel2.HeaderHeight = 24;
            this.dropDownPanel2.HeaderIconNormal = null;
            this.dropDownPanel2.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.dropDownPanel2, resources.GetString("dropDownPanel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dropDownPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownPanel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dropDownPanel2, resources.GetString("dropDownPanel2.HelpString"));
            this.dropDownPanel2.HomeLocation = new System.Drawing.Point(96, 50);
            this.dropDownPanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ColorChange;
            this.errorProvider.SetIconAlignment(this.dropDownPanel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownPanel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dropDownPanel2, ((int)(resources.GetObject("dropDownPanel2.IconPadding"))));
            this.dropDownPanel2.ManageControls = false;
            this.dropDownPanel2.Moveable = false;
            this.dropDownPanel2.Name = "dropDownPanel2";
            this.dropDownPanel2.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownPanel2, ((bool)(resources.GetObject("dropDownPanel2.ShowHelp"))));
            this.toolTip.SetToolTip(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.helpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // c1CelkemSDPH
            // 
            this.c1CelkemSDPH.AcceptsTab = false;
            resources.ApplyResources(this.c1CelkemSDPH, "c1CelkemSDPH");
            this.c1CelkemSDPH.AllowDbNull = true;
            this.c1CelkemSDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1CelkemSDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1CelkemSDPH.CaseSensitive = false;
            this.c1CelkemSDPH.CopyWithLiterals = true;
            this.c1CelkemSDPH.Culture = 1029;
            this.c1CelkemSDPH.CurrentTimeZone = true;
            this.c1CelkemSDPH.CustomFormat = "";
            this.c1CelkemSDPH.DataSource = null;
            this.c1CelkemSDPH.DataType = typeof(decimal);
            this.c1CelkemSDPH.DateTimeInput = false;
            this.c1CelkemSDPH.EditMask = null;
            this.c1CelkemSDPH.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1CelkemSDPH, resources.GetString("c1CelkemSDPH.Error"));
            this.c1CelkemSDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1CelkemSDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1CelkemSDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1CelkemSDPH, resources.GetString("c1CelkemSDPH.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1CelkemSDPH, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1CelkemSDPH.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1CelkemSDPH, resources.GetString("c1CelkemSDPH.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1CelkemSDPH, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1CelkemSDPH.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1CelkemSDPH, ((int)(resources.GetObject("c1CelkemSDPH.IconPadding"))));
            this.c1CelkemSDPH.MaxLength = 32767;
            this.c1CelkemSDPH.Multiline = false;
            this.c1CelkemSDPH.Name = "c1CelkemSDPH";
            this.c1CelkemSDPH.NullText = "";
            this.c1CelkemSDPH.PasswordChar = '\0';
            this.c1CelkemSDPH.ReadOnly = true;
            this.c1CelkemSDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1CelkemSDPH, ((bool)(resources.GetObject("c1CelkemSDPH.ShowHelp"))));
            this.c1CelkemSDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1CelkemSDPH, resources.GetString("c1CelkemSDPH.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1CelkemSDPH, resources.GetString("c1CelkemSDPH.ToolTipTitle"));
            this.c1CelkemSDPH.TrimEnd = true;
            this.c1CelkemSDPH.TrimStart = false;
            this.c1CelkemSDPH.UserCultureOverride = true;
            this.c1CelkemSDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1CelkemSDPH.WordWrap = true;
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.errorProvider.SetError(this.label31, resources.GetString("label31.Error"));
            this.helpProvider.SetHelpKeyword(this.label31, resources.GetString("label31.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label31, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label31.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label31, resources.GetString("label31.HelpString"));
            this.errorProvider.SetIconAlignment(this.label31, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label31.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label31, ((int)(resources.GetObject("label31.IconPadding"))));
            this.label31.Name = "label31";
            this.helpProvider.SetShowHelp(this.label31, ((bool)(resources.GetObject("label31.ShowHelp"))));
            this.toolTip.SetToolTip(this.label31, resources.GetString("label31.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label31, resources.GetString("label31.ToolTipTitle"));
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.errorProvider.SetError(this.label41, resources.GetString("label41.Error"));
            this.helpProvider.SetHelpKeyword(this.label41, resources.GetString("label41.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label41, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label41.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label41, resources.GetString("label41.HelpString"));
            this.errorProvider.SetIconAlignment(this.label41, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label41.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label41, ((int)(resources.GetObject("label41.IconPadding"))));
            this.label41.Name = "label41";
            this.helpProvider.SetShowHelp(this.label41, ((bool)(resources.GetObject("label41.ShowHelp"))));
            this.toolTip.SetToolTip(this.label41, resources.GetString("label41.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label41, resources.GetString("label41.ToolTipTitle"));
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.errorProvider.SetError(this.label30, resources.GetString("label30.Error"));
            this.helpProvider.SetHelpKeyword(this.label30, resources.GetString("label30.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label30, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label30.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label30, resources.GetString("label30.HelpString"));
            this.errorProvider.SetIconAlignment(this.label30, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label30.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label30, ((int)(resources.GetObject("label30.IconPadding"))));
            this.label30.Name = "label30";
            this.helpProvider.SetShowHelp(this.label30, ((bool)(resources.GetObject("label30.ShowHelp"))));
            this.toolTip.SetToolTip(this.label30, resources.GetString("label30.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label30, resources.GetString("label30.ToolTipTitle"));
            // 
            // c1ExTextBox3
            // 
            this.c1ExTextBox3.AcceptsTab = false;
            resources.ApplyResources(this.c1ExTextBox3, "c1ExTextBox3");
            this.c1ExTextBox3.AllowDbNull = true;
            this.c1ExTextBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox3.CaseSensitive = false;
            this.c1ExTextBox3.CopyWithLiterals = true;
            this.c1ExTextBox3.Culture = 1029;
            this.c1ExTextBox3.CurrentTimeZone = true;
            this.c1ExTextBox3.CustomFormat = "";
            this.c1ExTextBox3.DataSource = null;
            this.c1ExTextBox3.DataType = typeof(decimal);
            this.c1ExTextBox3.DateTimeInput = false;
            this.c1ExTextBox3.EditMask = null;
            this.c1ExTextBox3.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1ExTextBox3, resources.GetString("c1ExTextBox3.Error"));
            this.c1ExTextBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox3.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBox3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1ExTextBox3, resources.GetString("c1ExTextBox3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1ExTextBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1ExTextBox3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1ExTextBox3, resources.GetString("c1ExTextBox3.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1ExTextBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1ExTextBox3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1ExTextBox3, ((int)(resources.GetObject("c1ExTextBox3.IconPadding"))));
            this.c1ExTextBox3.MaxLength = 32767;
            this.c1ExTextBox3.Multiline = false;
            this.c1ExTextBox3.Name = "c1ExTextBox3";
            this.c1ExTextBox3.NullText = "";
            this.c1ExTextBox3.PasswordChar = '\0';
            this.c1ExTextBox3.ReadOnly = true;
            this.c1ExTextBox3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBox3, ((bool)(resources.GetObject("c1ExTextBox3.ShowHelp"))));
            this.c1ExTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1ExTextBox3, resources.GetString("c1ExTextBox3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1ExTextBox3, resources.GetString("c1ExTextBox3.ToolTipTitle"));
            this.c1ExTextBox3.TrimEnd = true;
            this.c1ExTextBox3.TrimStart = false;
            this.c1ExTextBox3.UserCultureOverride = true;
            this.c1ExTextBox3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBox3.WordWrap = true;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.errorProvider.SetError(this.label29, resources.GetString("label29.Error"));
            this.helpProvider.SetHelpKeyword(this.label29, resources.GetString("label29.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label29, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label29.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label29, resources.GetString("label29.HelpString"));
            this.errorProvider.SetIconAlignment(this.label29, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label29.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label29, ((int)(resources.GetObject("label29.IconPadding"))));
            this.label29.Name = "label29";
            this.helpProvider.SetShowHelp(this.label29, ((bool)(resources.GetObject("label29.ShowHelp"))));
            this.toolTip.SetToolTip(this.label29, resources.GetString("label29.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label29, resources.GetString("label29.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.dropDownVloz2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.dropVlozeni, 0, 0);
            this.errorProvider.SetError(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.Error"));
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.HelpString"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel2, ((int)(resources.GetObject("tableLayoutPanel2.IconPadding"))));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // dropDownVloz2
            // 
            resources.ApplyResources(this.dropDownVloz2, "dropDownVloz2");
            this.dropDownVloz2.Akce = false;
            this.dropDownVloz2.AutoCollapseDelay = -1;
            this.dropDownVloz2.BackColor = System.Drawing.Color.White;
            this.dropDownVloz2.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.dropDownVloz2, resources.GetString("dropDownVloz2.Error"));
            this.dropDownVloz2.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium1;
            this.dropDownVloz2.Expanded = true;
            this.dropDownVloz2.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownVloz2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownVloz2.HeaderHeight = 24;
            this.dropDownVloz2.HeaderIconNormal = null;
            this.dropDownVloz2.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.dropDownVloz2, resources.GetString("dropDownVloz2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dropDownVloz2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownVloz2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dropDownVloz2, resources.GetString("dropDownVloz2.HelpString"));
            this.dropDownVloz2.HomeLocation = new System.Drawing.Point(6, 190);
            this.dropDownVloz2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ColorChange;
            this.errorProvider.SetIconAlignment(this.dropDownVloz2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownVloz2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dropDownVloz2, ((int)(resources.GetObject("dropDownVloz2.IconPadding"))));
            this.dropDownVloz2.ManageControls = false;
            this.dropDownVloz2.Moveable = false;
            this.dropDownVloz2.Name = "dropDownVloz2";
            this.dropDownVloz2.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownVloz2, ((bool)(resources.GetObject("dropDownVloz2.ShowHelp"))));
            this.toolTip.SetToolTip(this.dropDownVloz2, resources.GetString("dropDownVloz2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dropDownVloz2, resources.GetString("dropDownVloz2.ToolTipTitle"));
            // 
            // dropVlozeni
            // 
            resources.ApplyResources(this.dropVlozeni, "dropVlozeni");
            this.dropVlozeni.Akce = false;
            this.dropVlozeni.AutoCollapseDelay = -1;
            this.dropVlozeni.BackColor = System.Drawing.Color.White;
            this.dropVlozeni.EnableHeaderMenu = false;
            this.errorProvider.SetError(this.dropVlozeni, resources.GetString("dropVlozeni.Error"));
            this.dropVlozeni.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium1;
            this.dropVlozeni.Expanded = true;
            this.dropVlozeni.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropVlozeni.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropVlozeni.HeaderHeight = 24;
            this.dropVlozeni.HeaderIconNormal = null;
            this.dropVlozeni.HeaderIconOver = null;
            this.helpProvider.SetHelpKeyword(this.dropVlozeni, resources.GetString("dropVlozeni.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dropVlozeni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropVlozeni.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dropVlozeni, resources.GetString("dropVlozeni.HelpString"));
            this.dropVlozeni.HomeLocation = new System.Drawing.Point(6, 0);
            this.dropVlozeni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ColorChange;
            this.errorProvider.SetIconAlignment(this.dropVlozeni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropVlozeni.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dropVlozeni, ((int)(resources.GetObject("dropVlozeni.IconPadding"))));
            this.dropVlozeni.ManageControls = false;
            this.dropVlozeni.Moveable = false;
            this.dropVlozeni.Name = "dropVlozeni";
            this.dropVlozeni.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropVlozeni, ((bool)(resources.GetObject("dropVlozeni.ShowHelp"))));
            this.toolTip.SetToolTip(this.dropVlozeni, resources.GetString("dropVlozeni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dropVlozeni, resources.GetString("dropVlozeni.ToolTipTitle"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "Udaje_ZjistovaciProtokol_Rekapitulace";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.Udaje_ZjistovaciProtokol_Rekapitulace_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZadrzne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZadrzProc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaProcPozastavka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProcentoPozastavka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaVcetneDph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaDph3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaDph2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaDph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_PoValorizaci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_Cerpano)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxValorizaceCena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox_ValorizaceProcento)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Prov)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.dropDownPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CelkemSDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox3)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Metoda provede prepsaní hodnot do DataSetu.
        /// </summary>
        public void UpdateUdajeDoDataSetu()
        {
            //V této fázi je vždy pouze 1 řádek
            System.Data.DataRow Radek = hlavni._dsUdaje_Save.Tables[0].Rows[0];
            // The deduction type is stored as a byte in the row.
            Radek["typ_pozastavka"] = (byte)hlavni._typ_pozastavky;
            // Each Value is unboxed as decimal. A box holding DBNull, which AllowDbNull permits,
            // would make this cast throw InvalidCastException.
            Radek["valorizace_p"] = (decimal)c1TextBox_ValorizaceProcento.Value;

            // The percentage is stored together with the amount that PrepocetCen last derived from
            // it, so the two stay consistent only if PrepocetCen ran after the last edit.
            Radek["pozastavka_p"] = (decimal)c1TextBoxProcentoPozastavka.Value;
            Radek["pozastavka"] = (decimal)c1TextBoxCenaProcPozastavka.Value;

            //zadrzne
            Radek["zadrzne_p"] = (decimal)tbZadrzProc.Value;
            // Replaces any typed holdback amount that the Leave handlers put into the row with the
            // current box value.
            Radek["zadrzne"] = (decimal)tbZadrzne.Value;

            //DPH

            //dle vystavení
            if (cBsazbaDPH.SelectedIndex == 0)
            {
                // Item 0 means the VAT period follows the issue date, so no explicit year or month
                // is stored.
                Radek["rok_dan_obdobi"] = DBNull.Value;
                Radek["mesic_dan_obdobi"] = DBNull.Value;

            }
            else
            {
                // Combo items are built as year + "/" + month. The year is read from the first
                // four characters and the month from position 5 on, so this depends on that
                // layout.
                Radek["rok_dan_obdobi"] = cBsazbaDPH.Text.Substring(0, 4);
                // Substring(5, 2) needs at least seven characters in the item text, for example
                // "2023/03".
                Radek["mesic_dan_obdobi"] = cBsazbaDPH.Text.Substring(5, 2);
            }
        }

        /// <summary>
        /// Metoda pro vysvazení formu.
        /// </summary>
        public void VycistiForm()
        {
            // Resets only the amounts and percentages. The combos and labels keep their state.
            c1TextBox_Cerpano.Value = Decimal.Zero;
            c1Prov.Value = Decimal.Zero;
            c1ExTextBox3.Value = Decimal.Zero;
            // The percentages are zeroed here too, but PrepocetCen reloads them from the row. The
            // row, not these boxes, keeps them between recalculations.
            c1TextBox_ValorizaceProcento.Value = Decimal.Zero;
            c1TextBoxValorizaceCena.Value = Decimal.Zero;
            c1TextBox_PoValorizaci.Value = Decimal.Zero;
            c1TextBoxCenaDph1.Value = Decimal.Zero;
            c1TextBoxCenaDph2.Value = Decimal.Zero;
            c1TextBoxCenaDph3.Value = Decimal.Zero;
            c1TextBoxProcentoPozastavka.Value = Decimal.Zero;
            c1TextBoxCenaProcPozastavka.Value = Decimal.Zero;
            tbZadrzne.Value = Decimal.Zero;
            tbZadrzProc.Value = Decimal.Zero;
        }

        /// <summary>
        /// Applies a numeric display mask with the given number of decimals to the nine amount
        /// boxes and writes the currency text into both currency labels. The percentage boxes keep
        /// their standard three-decimal format. The global parameter set is fetched on every call,
        /// and its first table must have at least one row.
        /// </summary>
        private void Zaokrouhlovani(int zaokrouhlit)
        {
            // Reads the global parameters, whose first row supplies the currency text.
            System.Data.DataSet GlobalParam = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
            // In a .NET custom format, ',' groups digits and '.' marks the decimal point. Both are
            // rendered with the box's culture at display time.
            string zaklad = "###########,0";
            string p = zaklad;
            // Builds the display mask. For 2 decimals this gives "###########,0.00", and for 0
            // decimals no decimal point is added.
            if (zaokrouhlit > 0)
                p += ".";
            // For zaokrouhlit 3 this adds three zeros, giving "###########,0.000". Zero or a
            // negative count adds nothing, so the mask shows whole numbers.
            for (int i = 1; i <= zaokrouhlit; i++)
            {
                p += "0";
            }
            string mena;
            // A chained assignment, so all nine amount boxes get exactly the same mask string.
            c1TextBox_Cerpano.CustomFormat = c1TextBox_PoValorizaci.CustomFormat = c1TextBoxCenaDph1.CustomFormat = c1TextBoxCenaDph2.CustomFormat =
                c1TextBoxCenaDph3.CustomFormat = c1TextBoxCenaVcetneDph.CustomFormat = c1TextBoxValorizaceCena.CustomFormat =
                tbZadrzne.CustomFormat = c1TextBoxCenaProcPozastavka.CustomFormat = p;
            // The custom mask only takes effect once FormatType is switched to CustomFormat.
            c1TextBox_Cerpano.FormatType = c1TextBox_PoValorizaci.FormatType = c1TextBoxCenaDph1.FormatType = c1TextBoxCenaDph2.FormatType =
               c1TextBoxCenaDph3.FormatType = c1TextBoxCenaVcetneDph.FormatType = c1TextBoxValorizaceCena.FormatType =
               tbZadrzne.FormatType = c1TextBoxCenaProcPozastavka.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;

            // The currency label comes from the first row of the global parameter table.
            mena = GlobalParam.Tables[0].Rows[0]["Mena"].ToString();
            label21.Text = mena;
            label32.Text = mena;
        }

        /// <summary>
        /// Rebuilds the period combo from scratch: the localized by-issue entry first, then one
        /// rok/mesic item per row of the table returned by VratDataTabulkyC_DPH, which is kept in
        /// dsTemp. Callers run it before PrepocetCen so that the stored period can be found among
        /// the items.
        /// </summary>
        private void NactiComboObdobiDPH()
        {
            cBsazbaDPH.Items.Clear();
            // Item 0 is the "by issue" entry. Every other index corresponds to a row of dsTemp
            // shifted by one.
            cBsazbaDPH.Items.Add(StringResource.GetString("strDPHdleVystaveni"));
            // Rows are added in the order the table returns them. Nothing here sorts them or
            // removes duplicates.
            dsTemp = hlavni._var.VratDataTabulkyC_DPH();
            foreach (System.Data.DataRow radek in dsTemp.Tables[0].Rows)
            {
                // Items are built as rok + "/" + mesic. PrepocetCen matches them against the
                // stored period padded to two digits.
                cBsazbaDPH.Items.Add(radek["rok"] + "/" + radek["mesic"]);
            }
        }

        /// <summary>
        /// Metoda pro nastvení nové sazby DPH
        /// </summary>
        /// <param name="DtObdZP"></param>
        public void NastavNovuSazbuDPH(DateTime DtObdZP)
        {
            //=(rok*100+mesic)
            if (cBsazbaDPH.SelectedIndex == 0)
            {
                // Builds the period key as a four-digit year followed by a two-digit month, so
                // month 7 becomes "07". The same format is used in ZobrazAktualniData and
                // cBsazbaDPH_SelectedIndexChanged.
                string period = DtObdZP.Year.ToString() + DtObdZP.Month.ToString().Trim().PadLeft(2, '0');
                // The rates are replaced only when the by-issue item is selected. With a specific
                // period selected, this method changes nothing, because those rates come from the
                // period combo handler. The returned array must hold at least three rates.
                double[] sazby = hlavni._var.VratSazbyZaObdobi(period);
                _decSazba1 = Convert.ToDecimal(sazby[0]);
                _decSazba2 = Convert.ToDecimal(sazby[1]);
                _decSazba3 = Convert.ToDecimal(sazby[2]);

                // Each label shows one rate through the strDPHProc format string. Label29 shows
                // rate 1, label30 rate 2 and label31 rate 3.
                label29.Text = String.Format(StringResource.GetString("strDPHProc"), Convert.ToDouble(sazby[0]));
                label30.Text = String.Format(StringResource.GetString("strDPHProc"), Convert.ToDouble(sazby[1]));
                label31.Text = String.Format(StringResource.GetString("strDPHProc"), Convert.ToDouble(sazby[2]));
                // Nacitase stays true during the recalculation, so the type-combo handler ignores
                // the index that PrepocetCen assigns.
                Nacitase = true;
                // Recomputes every VAT amount and total with the three rates just loaded.
                PrepocetCen();
                Nacitase = false;
            }
        }

        /// <summary>
        /// Metoda provede zobrazení aktuálních dat nad rekpitulací
        /// </summary>
        public void ZobrazAktualniData()
        {
            // While this flag is set, the period-combo handler does not mark the report as
            // changed.
            hlavni._boolProbihaInicializace = true;
            // Zeroes every box first, so a box that the chosen branch of PrepocetCen never writes,
            // such as c1Prov in the issue branch, shows zero.
            VycistiForm();

            // Amount precision comes from the contract. Only ZaokrouhlovaniCerpani is used in the
            // calculations shown.
            ZaokrouhlovaniCerpani = Convert.ToInt32(hlavni._Zakazka.VratVlastnost("pocet_des_celk_oc_pr_cerp"));
            ZaokrouhlovaniRozpocet = Convert.ToInt32(hlavni._Zakazka.VratVlastnost("pocet_des_jedn_oc_pr"));
            // Sets the mask to the drawn-amount precision, the same count that rounds every amount
            // in PrepocetCen.
            Zaokrouhlovani(ZaokrouhlovaniCerpani);

            // The deduction and holdback captions state whether their percentages apply with or
            // without VAT. This matches the base that PrepocetCen picks from the same
            // _typ_pozastavky.
            if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
            {
                label18.Text = StringResource.GetString("strPozdatavakaVcetneDPH");
                label20.Text = StringResource.GetString("strZadrzneVcetneDPH");
            }
            else
            {
                label18.Text = StringResource.GetString("strPozdatavakaBezDPH");
                label20.Text = StringResource.GetString("strZadrzneBezDPH");
            }

            // Defaults to the current month. It is replaced by the second element of the report's
            // period when a report object exists.
            string period = DateTime.Today.Year.ToString() + DateTime.Today.Month.ToString().Trim().PadLeft(2, '0');

            //Atkuální sazby DPH
            double[] sazby;
            // With a report object present, the period key comes from the second date returned by
            // VratObdobiZP, so that array must have at least two elements.
            if (hlavni._zjiPr != null)
            {
                DateTime[] MeseniObdobi = hlavni._zjiPr.VratObdobiZP();
                period = MeseniObdobi[1].Year.ToString() + MeseniObdobi[1].Month.ToString().Trim().PadLeft(2, '0');
            }
            // These rates may be replaced again during PrepocetCen. If it moves the period combo
            // to another item, the combo handler looks up the rates for that item.
            sazby = hlavni._var.VratSazbyZaObdobi(period);
            _decSazba1 = Convert.ToDecimal(sazby[0]);
            _decSazba2 = Convert.ToDecimal(sazby[1]);
            _decSazba3 = Convert.ToDecimal(sazby[2]);

            // The combo must be filled before PrepocetCen, or the stored VAT period could not be
            // matched to an item.
            NactiComboObdobiDPH();
            // Keeps the VAT-type handler from validating or rewriting prenes_DPH while PrepocetCen
            // selects the stored type.
            Nacitase = true;
            PrepocetCen();
            Nacitase = false;

            // Cleared only after the recalculation, so the combo events it triggers are not
            // counted as user changes.
            hlavni._boolProbihaInicializace = false;
        }

        /// <summary>
        /// Metoda pro pepočet cen dle potřeby
        /// </summary>
        public void PrepocetCen()
        {
            // Assumes the save dataset holds exactly one header row.
            System.Data.DataRow Radek = hlavni._dsUdaje_Save.Tables[0].Rows[0];

            // An explicit VAT period is stored as a year and a month. DBNull in either column
            // means the period follows the issue date.
            object rok = Radek["rok_dan_obdobi"];
            object mesic = Radek["mesic_dan_obdobi"];
            // The converted value becomes the combo index, so it must fall within the three items
            // or be -1, or the assignment below throws.
            int prenes_DPH = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(Radek["prenes_DPH"]);
            // Setting SelectedIndex raises cBTypDph_SelectedIndexChanged. That handler returns
            // while Nacitase is true and otherwise writes prenes_DPH back. The event does not fire
            // when the index is unchanged.
            cBTypDph.SelectedIndex = prenes_DPH;

            //-----Vybraná hodnota pro DPH

            //Vystavení
            if (rok == System.DBNull.Value || mesic == System.DBNull.Value)
            {
                // Changing the index raises cBsazbaDPH_SelectedIndexChanged, which calls
                // PrepocetCen again. The nested call finds the same index, so it raises no further
                // event.
                cBsazbaDPH.SelectedIndex = 0;
            }
            else
            {
                //Spec
                string kombian = rok.ToString().Trim() + "/" + mesic.ToString().Trim().PadLeft(2, '0');
                // Stays at item 0 when no stored period matches a combo item, which falls back to
                // "by issue".
                int vybrane = 0;
                // Starts at 1 because item 0 is the "by issue" entry. If several items match, the
                // last one wins.
                for (int i = 1; i < cBsazbaDPH.Items.Count; i++)
                {
                    // For example, rok 2023 and mesic 3 give the key "2023/03", which matches an
                    // item whose trimmed text is exactly that.
                    if (cBsazbaDPH.Items[i].ToString().Trim() == kombian)
                    {
                        vybrane = i;
                    }
                }
                cBsazbaDPH.SelectedIndex = vybrane;
            }

            //-----

            #region //Výpočet

            //Pokud je <empty> pak to bude výstavnní ZP
            if (Radek["k_etapa"] == DBNull.Value)
            {
                // In the issue-based branch the after-valorization box is hidden, but its value is
                // still computed and used in the totals.
                label3.Visible = false;
                c1TextBox_PoValorizaci.Visible = false;

                //Čerpáno
                decimal Cerpano = Decimal.Zero, VaCerpano = Decimal.Zero, VaZaklad1 = Decimal.Zero, VaZaklad2 = Decimal.Zero, VaZaklad3 = Decimal.Zero;
                // The query arguments come from the header row: variant, valorization start, issue
                // date, investor, prenes_DPH as a byte (0 otherwise) and nerozl_inv as a bool
                // (false otherwise). This branch dereferences hlavni._zjiPr, so a report object
                // must exist here.
                System.Data.DataSet dsQuery = hlavni._zjiPr.VratDataProVytvoreniValorizacnehoZP(System.Convert.ToInt32(Radek["k_varianta"]),
                    System.Convert.ToDateTime(Radek["valor_vystaveni_od"]), System.Convert.ToDateTime(Radek["vystaveni"]), System.Convert.ToInt32(Radek["k_investor"]), Radek["prenes_DPH"] is byte ? (byte)Radek["prenes_DPH"] : (byte)0, Radek["nerozl_inv"] is bool ? (bool)Radek["nerozl_inv"] : false);

                foreach (System.Data.DataRow radek in dsQuery.Tables[0].Rows)
                {
                    // Each row is rounded before it is added, so the total can differ from
                    // rounding the raw sum.
                    Cerpano += AspeShared.Dodatky.Znacky.Round5(AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek["cerpano"]), ZaokrouhlovaniCerpani);
                }
                // Valorization is summed only for the objects listed in table 1. Drawn rows for
                // other codes count toward Cerpano but add no valorization.
                foreach (System.Data.DataRow radek in hlavni._dsUdaje_Save.Tables[1].Rows)
                {
                    // Picks the query rows whose kod equals this object's k_objekt.
                    System.Data.DataRow[] VarPocty = dsQuery.Tables[0].Select("kod=" + radek["k_objekt"]);
                    foreach (System.Data.DataRow radek2 in VarPocty)
                    {
                        // Takes procento percent of each amount. For example, cerpano 1000 with
                        // procento 5 adds 50.
                        VaCerpano += AspeShared.Dodatky.Znacky.Round5(((AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek2["cerpano"]) / 100) * AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek["procento"])), ZaokrouhlovaniCerpani);
                        // The three bases are valorized per object with the same percentage. They
                        // feed the VAT amounts and the deduction base, not the drawn total.
                        VaZaklad1 += AspeShared.Dodatky.Znacky.Round5(((AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek2["zaklad1"]) / 100) * AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek["procento"])), ZaokrouhlovaniCerpani);
                        VaZaklad2 += AspeShared.Dodatky.Znacky.Round5(((AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek2["zaklad2"]) / 100) * AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek["procento"])), ZaokrouhlovaniCerpani);
                        VaZaklad3 += AspeShared.Dodatky.Znacky.Round5(((AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek2["zaklad3"]) / 100) * AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(radek["procento"])), ZaokrouhlovaniCerpani);
                    }
                }
                // c1ExTextBox3 always mirrors the drawn amount.
                c1TextBox_Cerpano.Value = AspeShared.Dodatky.Znacky.Round5(Cerpano, ZaokrouhlovaniCerpani); c1ExTextBox3.Value = c1TextBox_Cerpano.Value;
                // The sum of individually rounded terms is rounded again, which keeps it at the
                // chosen precision.
                c1TextBoxValorizaceCena.Value = AspeShared.Dodatky.Znacky.Round5(VaCerpano, ZaokrouhlovaniCerpani);
                // Guards the division against zero. A zero or negative drawn total gives a 0 %
                // valorization.
                if (Cerpano > Decimal.Zero)
                {
                    // For example, valorization 50 on drawn 1000 gives 5 %. The result is not
                    // rounded here and is written back to valorizace_p.
                    c1TextBox_ValorizaceProcento.Value = VaCerpano / Cerpano * 100;
                }
                else
                {
                    c1TextBox_ValorizaceProcento.Value = 0;
                }
                // The derived percentage goes back into the row, so in this branch valorizace_p
                // follows the object percentages. For example, two objects drawn at 1000 each, at
                // 5 % and 0 %, give 50 over 2000, which is 2.5 %.
                Radek["valorizace_p"] = c1TextBox_ValorizaceProcento.Value;


                // The total after valorization is the valorization amount plus the drawn amount.
                c1TextBox_PoValorizaci.Value = (decimal)c1TextBoxValorizaceCena.Value + (decimal)c1TextBox_Cerpano.Value;
                // Rounding the already rounded sums again leaves them unchanged. These valorized
                // bases are the inputs for VAT.
                decimal VstZaklad1 = (AspeShared.Dodatky.Znacky.Round5(VaZaklad1, ZaokrouhlovaniCerpani));
                decimal VstZaklad2 = (AspeShared.Dodatky.Znacky.Round5(VaZaklad2, ZaokrouhlovaniCerpani));
                decimal VstZaklad3 = (AspeShared.Dodatky.Znacky.Round5(VaZaklad3, ZaokrouhlovaniCerpani));

                // The sum of the three valorized bases without VAT. It is the base for deduction
                // and holdback when they exclude VAT.
                decimal CastkaPoSazbe3 = VstZaklad1 + VstZaklad2 + VstZaklad3;
                //V případě přenesení DPH jsou částky DPH nulové
                if (prenes_DPH == 1)
                {
                    // With prenes_DPH equal to 1 all three VAT amounts are zero, so the totals
                    // carry no VAT.
                    c1TextBoxCenaDph1.Value = (decimal)0;
                    c1TextBoxCenaDph2.Value = (decimal)0;
                    c1TextBoxCenaDph3.Value = (decimal)0;
                }
                else
                {
                    // VAT is rate / 100 × base, rounded. For example, a 21 % rate on base 1000
                    // gives 210.
                    c1TextBoxCenaDph1.Value = AspeShared.Dodatky.Znacky.Round5(_decSazba1 / (decimal)100 * VstZaklad1, ZaokrouhlovaniCerpani);
                    // Each rate applies only to its own base: rate 2 to base 2 and rate 3 to base
                    // 3.
                    c1TextBoxCenaDph2.Value = AspeShared.Dodatky.Znacky.Round5(_decSazba2 / (decimal)100 * VstZaklad2, ZaokrouhlovaniCerpani);
                    c1TextBoxCenaDph3.Value = AspeShared.Dodatky.Znacky.Round5(_decSazba3 / (decimal)100 * VstZaklad3, ZaokrouhlovaniCerpani);
                }
                //Cena vcetně DPH
                c1TextBoxCenaVcetneDph.Value = (decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value + VstZaklad1 + VstZaklad2 + VstZaklad3;

                // Replaces DBNull or any non-decimal value with zero. The (decimal) casts in the
                // percentage handlers rely on this.
                Radek["pozastavka_p"] = Radek["pozastavka_p"] is System.Decimal ? (System.Decimal)Radek["pozastavka_p"] : Decimal.Zero;
                // The box shows the stored percentage, and the amount is always re-derived from
                // it. A typed amount therefore survives only through the percentage computed from
                // it.
                c1TextBoxProcentoPozastavka.Value = Radek["pozastavka_p"];
                // The deduction base depends on the deduction type: the amount including VAT, or
                // the three bases without VAT.
                if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
                {
                    // For example, 5 % of 1210 including VAT gives 60.5, which is then rounded to
                    // ZaokrouhlovaniCerpani decimals.
                    c1TextBoxCenaProcPozastavka.Value = AspeShared.Dodatky.Znacky.Round5(((((decimal)c1TextBoxProcentoPozastavka.Value / (decimal)100) * (decimal)c1TextBoxCenaVcetneDph.Value)), ZaokrouhlovaniCerpani);
                }
                else
                {
                    // For example, 5 % of bases totalling 1000 gives 50.
                    c1TextBoxCenaProcPozastavka.Value = AspeShared.Dodatky.Znacky.Round5(((((System.Decimal)Radek["pozastavka_p"] / (decimal)100) * CastkaPoSazbe3)), ZaokrouhlovaniCerpani);
                }

                //Zadrzne
                Radek["zadrzne_p"] = Radek["zadrzne_p"] is System.Decimal ? (System.Decimal)Radek["zadrzne_p"] : Decimal.Zero;
                tbZadrzProc.Value = Radek["zadrzne_p"];
                // The holdback uses the same base rule as the deduction: the amount including VAT,
                // or the sum of the three valorized bases.
                if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
                {
                    tbZadrzne.Value = AspeShared.Dodatky.Znacky.Round5(((((decimal)tbZadrzProc.Value / (decimal)100) * (decimal)c1TextBoxCenaVcetneDph.Value)), ZaokrouhlovaniCerpani);
                }
                else
                {
                    tbZadrzne.Value = AspeShared.Dodatky.Znacky.Round5(((((System.Decimal)Radek["zadrzne_p"] / (decimal)100) * CastkaPoSazbe3)), ZaokrouhlovaniCerpani);
                }

                // The grand total is the after-valorization amount plus the three VAT amounts.
                // Deduction and holdback are not subtracted here.
                this.c1CelkemSDPH.Value = (decimal)c1TextBox_PoValorizaci.Value + (decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value;

            }
            else//ZP po etape již má spočtené hodnoty-> jsou v datasetu
            {
                // In this branch the bases come from hlavni, and valorization scales them by
                // valorizace_p.
                label3.Visible = true;
                c1TextBox_PoValorizaci.Visible = true;

                //Čerpáno
                decimal Cerpano = AspeShared.Dodatky.Znacky.Round5(hlavni._decZaklad1 + hlavni._decZaklad2 + hlavni._decZaklad3, ZaokrouhlovaniCerpani);
                // Cerpano is already rounded, so rounding it again leaves the value as it is.
                c1TextBox_Cerpano.Value = AspeShared.Dodatky.Znacky.Round5(Cerpano, ZaokrouhlovaniCerpani); c1ExTextBox3.Value = c1TextBox_Cerpano.Value;

                // Normalizes DBNull to zero, so the (decimal) casts below and in the valorization
                // handlers do not fail.
                Radek["valorizace_p"] = Radek["valorizace_p"] is System.Decimal ? (System.Decimal)Radek["valorizace_p"] : Decimal.Zero;
                c1TextBox_ValorizaceProcento.Value = (decimal)Radek["valorizace_p"];

                // hlavni.Provedeno is shown only in the stage branch. The issue branch never
                // writes c1Prov.
                c1Prov.Value = hlavni.Provedeno;

                // For example, drawn 1000 with valorizace_p 2.5 gives 1025, and the valorization
                // amount becomes 25.
                c1TextBox_PoValorizaci.Value = AspeShared.Dodatky.Znacky.Round5((decimal)c1TextBox_Cerpano.Value * (Decimal.One + (System.Decimal)Radek["valorizace_p"] / (decimal)100), ZaokrouhlovaniCerpani);
                // Taken as a difference, so drawn plus valorization always equals the
                // after-valorization total exactly.
                c1TextBoxValorizaceCena.Value = (decimal)c1TextBox_PoValorizaci.Value - (decimal)c1TextBox_Cerpano.Value;
                // Each base is scaled and rounded separately, so the VAT amounts follow the
                // per-rate rounding.
                decimal VstZaklad1 = AspeShared.Dodatky.Znacky.Round5(hlavni._decZaklad1 * (Decimal.One + (System.Decimal)Radek["valorizace_p"] / (decimal)100), ZaokrouhlovaniCerpani);
                decimal VstZaklad2 = AspeShared.Dodatky.Znacky.Round5(hlavni._decZaklad2 * (Decimal.One + (System.Decimal)Radek["valorizace_p"] / (decimal)100), ZaokrouhlovaniCerpani);
                decimal VstZaklad3 = AspeShared.Dodatky.Znacky.Round5(hlavni._decZaklad3 * (Decimal.One + (System.Decimal)Radek["valorizace_p"] / (decimal)100), ZaokrouhlovaniCerpani);

                // Each base is rounded separately, so this sum can differ by rounding from the
                // after-valorization total computed from Cerpano.
                decimal CastkaPoSazbe3 = VstZaklad1 + VstZaklad2 + VstZaklad3;

                //V případě přenesení DPH jsou částky DPH nulové
                if (prenes_DPH == 1)
                {
                    c1TextBoxCenaDph1.Value = (decimal)0;
                    c1TextBoxCenaDph2.Value = (decimal)0;
                    c1TextBoxCenaDph3.Value = (decimal)0;
                }
                else
                {
                    c1TextBoxCenaDph1.Value = AspeShared.Dodatky.Znacky.Round5(_decSazba1 / (decimal)100 * VstZaklad1, ZaokrouhlovaniCerpani);
                    c1TextBoxCenaDph2.Value = AspeShared.Dodatky.Znacky.Round5(_decSazba2 / (decimal)100 * VstZaklad2, ZaokrouhlovaniCerpani);
                    c1TextBoxCenaDph3.Value = AspeShared.Dodatky.Znacky.Round5(_decSazba3 / (decimal)100 * VstZaklad3, ZaokrouhlovaniCerpani);
                }
                // The amount including VAT starts as the after-valorization total plus VAT. It is
                // reduced further below.
                c1TextBoxCenaVcetneDph.Value = (decimal)c1TextBox_PoValorizaci.Value + (decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value;

                Radek["pozastavka_p"] = Radek["pozastavka_p"] is System.Decimal ? (System.Decimal)Radek["pozastavka_p"] : Decimal.Zero;
                c1TextBoxProcentoPozastavka.Value = Radek["pozastavka_p"];
                if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
                {
                    c1TextBoxCenaProcPozastavka.Value = AspeShared.Dodatky.Znacky.Round5(((((decimal)c1TextBoxProcentoPozastavka.Value / (decimal)100) * (decimal)c1TextBoxCenaVcetneDph.Value)), ZaokrouhlovaniCerpani);
                }
                else
                {
                    c1TextBoxCenaProcPozastavka.Value = AspeShared.Dodatky.Znacky.Round5(((((System.Decimal)Radek["pozastavka_p"] / (decimal)100) * CastkaPoSazbe3)), ZaokrouhlovaniCerpani);
                }

                //Zadrzne
                Radek["zadrzne_p"] = Radek["zadrzne_p"] is System.Decimal ? (System.Decimal)Radek["zadrzne_p"] : Decimal.Zero;
                tbZadrzProc.Value = Radek["zadrzne_p"];
                if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
                {
                    tbZadrzne.Value = AspeShared.Dodatky.Znacky.Round5(((((decimal)tbZadrzProc.Value / (decimal)100) * (decimal)c1TextBoxCenaVcetneDph.Value)), ZaokrouhlovaniCerpani);
                }
                else
                {
                    tbZadrzne.Value = AspeShared.Dodatky.Znacky.Round5(((((System.Decimal)Radek["zadrzne_p"] / (decimal)100) * CastkaPoSazbe3)), ZaokrouhlovaniCerpani);
                }

                //cena s DPH musí být  o pozastavku a zadrzne mensi
                decimal Cena = (decimal)c1TextBoxCenaVcetneDph.Value;
                // Only in this branch does the displayed amount including VAT drop by the
                // deduction and the holdback. For example, 1210 − 50 − 20 gives 1140. The
                // deduction and holdback above were computed before this step.
                c1TextBoxCenaVcetneDph.Value = Cena - (decimal)c1TextBoxCenaProcPozastavka.Value - (decimal)tbZadrzne.Value;

                // Built from figures before the subtraction, so it exceeds c1TextBoxCenaVcetneDph
                // by the deduction plus the holdback.
                this.c1CelkemSDPH.Value = (decimal)c1TextBox_PoValorizaci.Value + (decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value;

                // Assigned again after the totals, the same value as earlier in this branch.
                c1Prov.Value = hlavni.Provedeno;
            }
            #endregion
        }


        /// <summary>
        /// Percentage fields show three decimals whenever C1Input rebuilds the field's culture.
        /// </summary>
        private void c1TextBox_ValorizaceProcento_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            System.Globalization.CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = 3;
        }

        /// <summary>
        /// Shared by c1TextBoxProcentoPozastavka and tbZadrzProc, and keeps their three decimals
        /// whenever C1Input rebuilds the culture.
        /// </summary>
        private void c1TextBoxProcentoPozastavka_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            System.Globalization.CultureInfo ci = e.CultureInfo;
            ci.NumberFormat.NumberDecimalDigits = 3;
        }

        #region ****** Akce ******

        #region ****Valorizace****
        /// <summary>
        /// Po potvrzení procenta valorizace se hodnota uloží do datasetu a ceny se přepočítají.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1TextBox_ValorizaceProcento_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Read-only fields do not write back or recalculate.
            if (c1TextBox_ValorizaceProcento.ReadOnly)
            {
                return;
            }
            // Only Enter commits the value. Other keys leave the row and the totals untouched.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Unboxes the value as decimal, so the box must not hold DBNull at this point.
                decimal hodnota = (decimal)c1TextBox_ValorizaceProcento.Value;
                // The cast assumes valorizace_p is already a decimal. PrepocetCen writes a decimal
                // there in both branches.
                if ((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["valorizace_p"] != hodnota)
                {
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["valorizace_p"] = hodnota;
                    // Marks the report as changed only when the value differs. The recalculation
                    // below runs either way.
                    hlavni.AktivujJeZmena(true);

                    //Aktualizace na čerpání
                    if (!Nacitase)
                    {
                        // Copies the new percentage into every object row, which drives the
                        // per-object valorization in the issue-based branch. This is skipped while
                        // loading.
                        if (hlavni._dsUdaje_Save.Tables.Count > 1)
                        {
                            // Table 1 is touched only when the dataset has more than one table.
                            // Every object receives the same percentage, which overwrites any
                            // per-object values.
                            foreach (System.Data.DataRow radek in hlavni._dsUdaje_Save.Tables[1].Rows)
                            {
                                radek["procento"] = hodnota;
                            }
                        }
                    }
                }
                PrepocetCen();
            }
        }

        /// <summary>
        /// Commits the valorization percentage when focus leaves, with the same row write and
        /// object update as the Enter handler. Pressing Enter and then leaving writes the row once
        /// but runs PrepocetCen twice.
        /// </summary>
        private void c1TextBox_ValorizaceProcento_Leave(object sender, System.EventArgs e)
        {
            if (c1TextBox_ValorizaceProcento.ReadOnly)
            {
                return;
            }
            // Disabled fields neither write back nor recalculate on leave.
            if (c1TextBox_ValorizaceProcento.Enabled)
            {
                decimal hodnota = (decimal)c1TextBox_ValorizaceProcento.Value;
                if ((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["valorizace_p"] != hodnota)
                {
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["valorizace_p"] = hodnota;
                    hlavni.AktivujJeZmena(true);
                    if (!Nacitase)
                    {
                        if (hlavni._dsUdaje_Save.Tables.Count > 1)
                        {
                            foreach (System.Data.DataRow radek in hlavni._dsUdaje_Save.Tables[1].Rows)
                            {
                                radek["procento"] = hodnota;
                            }
                        }
                    }
                }
                PrepocetCen();
            }
        }
        #endregion

        #region *****Pozastavka****

        /// <summary>
        /// Po potvrzení procenta pozastávky se hodnota uloží do datasetu a ceny se přepočítají.
        /// </summary>
        private void c1TextBoxProcentoPozastavka_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (c1TextBoxProcentoPozastavka.ReadOnly)
            {
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // The comparison casts pozastavka_p directly. This relies on PrepocetCen having
                // normalized a DBNull there to zero.
                decimal Vypocitane = (decimal)c1TextBoxProcentoPozastavka.Value;
                //Pokud se hodnota změní pak provede update hodnot
                if (((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka_p"] != Vypocitane))
                {
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka_p"] = Vypocitane;
                    hlavni.AktivujJeZmena(true);
                }
                // Runs even when nothing changed, so pressing Enter also refreshes the derived
                // deduction amount and the totals.
                PrepocetCen();
            }
        }
        /// <summary>
        /// Při opuštění pole se změněné procento pozastávky uloží do datasetu a ceny se přepočítají.
        /// </summary>
        private void c1TextBoxProcentoPozastavka_Leave(object sender, System.EventArgs e)
        {
            if (c1TextBoxProcentoPozastavka.ReadOnly)
            {
                return;
            }
            // As in the valorization Leave handler, a disabled box neither writes back nor
            // recalculates.
            if (c1TextBoxProcentoPozastavka.Enabled)
            {
                decimal Vypocitane = (decimal)c1TextBoxProcentoPozastavka.Value;
                //Pokud se hodnota změní pak provede update hodnot
                if (((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka_p"] != Vypocitane))
                {
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka_p"] = Vypocitane;
                    hlavni.AktivujJeZmena(true);
                }
                PrepocetCen();
            }
        }
        /// <summary>
        /// Po potvrzení procenta zádržného se hodnota uloží do datasetu a ceny se přepočítají.
        /// </summary>
        private void tbZadrzProc_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (tbZadrzProc.ReadOnly)
            {
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // The is-check covers a row that PrepocetCen has not normalized yet. The ||
                // short-circuits before the cast, so DBNull is never unboxed.
                decimal Vypocitane = (decimal)tbZadrzProc.Value;
                //Pokud se hodnota změní nebo není vyplněna, pak provede update hodnot
                if (!(hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] is System.Decimal) || ((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] != Vypocitane))
                {
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] = Vypocitane;
                    hlavni.AktivujJeZmena(true);
                }
                PrepocetCen();
            }
        }
        /// <summary>
        /// Při opuštění pole se změněné procento zádržného uloží do datasetu a ceny se přepočítají.
        /// </summary>
        private void tbZadrzProc_Leave(object sender, System.EventArgs e)
        {
            if (tbZadrzProc.ReadOnly)
            {
                return;
            }
            if (tbZadrzProc.Enabled)
            {
                decimal Vypocitane = (decimal)tbZadrzProc.Value;
                //Pokud se hodnota změní nebo není vyplněna, pak provede update hodnot
                if (!(hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] is System.Decimal) || ((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] != Vypocitane))
                {
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] = Vypocitane;
                    hlavni.AktivujJeZmena(true);
                }
                PrepocetCen();
            }
        }

        private void c1TextBoxCenaProcPozastavka_ValueChanged(object sender, System.EventArgs e)
        {
        }
        private void tbZadrzne_ValueChanged(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Při změně částky pozastávky se z ní vypočítá procento.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1TextBoxCenaProcPozastavka_Leave(object sender, System.EventArgs e)
        {
            //Pokud je to vcetne DPH tak musí vypočítat % a ne ceny
            if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
            {
                // Any failure in the division, such as a zero divisor, lands in the catch below.
                try
                {
                    // Starts at zero, so if a VAT box fails to cast, the divisor falls back to the
                    // after-valorization total alone.
                    decimal castkaBezDPH = 0;
                    try
                    {
                        // Despite the name, this is the sum of the three VAT amounts. The divisor
                        // becomes the after-valorization total plus VAT.
                        castkaBezDPH = ((decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value);
                    }
                    catch (System.InvalidCastException ex)
                    {
                        // The cast failure is only written to the console. The user sees no
                        // message for it.
                        System.Console.WriteLine(ex.Message);
                        castkaBezDPH = 0;
                    }
                    // For example, deduction 100 over 1000 + 210 gives about 8.264 %.
                    c1TextBoxProcentoPozastavka.Value = (decimal)c1TextBoxCenaProcPozastavka.Value / ((decimal)c1TextBox_PoValorizaci.Value + castkaBezDPH) * 100;
                }
                catch
                {
                    // A zero amount with a zero divisor leaves the percentage unchanged without a
                    // message. A non-zero amount is reset to 0 after the message.
                    if ((decimal)c1TextBoxCenaProcPozastavka.Value != Decimal.Zero)
                    {
                        // strNulaPozastavka is shown when a non-zero amount cannot be turned into
                        // a percentage, for example because the divisor is zero.
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNulaPozastavka"), StringResource.GetString("strASPE"));
                        c1TextBoxCenaProcPozastavka.Value = 0;
                    }
                }
            }
            else
            {
                //Bez DPH se procento počítá z ceny po valorizaci
                try
                {
                    // Without VAT the percentage is taken from the after-valorization total. For
                    // example, 50 over 1000 gives 5 %.
                    c1TextBoxProcentoPozastavka.Value = (decimal)c1TextBoxCenaProcPozastavka.Value / (decimal)c1TextBox_PoValorizaci.Value * 100;
                }
                catch
                {
                    if ((decimal)c1TextBoxCenaProcPozastavka.Value != Decimal.Zero)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNulaPozastavka"), StringResource.GetString("strASPE"));
                        c1TextBoxCenaProcPozastavka.Value = 0;
                    }
                }
            }
            // Holds the percentage set in the try block, or the previous percentage if the
            // division failed.
            decimal hodnota = (decimal)c1TextBoxProcentoPozastavka.Value;
            // The amount is stored only when the derived percentage differs from the stored one.
            // PrepocetCen then recomputes the amount from the percentage.
            if ((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka_p"] != hodnota)
            {
                // Row pozastavka keeps the typed amount until UpdateUdajeDoDataSetu overwrites it
                // with the box value that PrepocetCen recomputed.
                hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka_p"] = hodnota;
                hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka"] = c1TextBoxCenaProcPozastavka.Value;
                hlavni.AktivujJeZmena(true);
            }
            // Always recalculates, so the rounded amount derived from the percentage replaces the
            // typed one.
            PrepocetCen();
        }
        /// <summary>
        /// The amount including VAT before the deduction and holdback are subtracted, the base
        /// PrepocetCen uses: the displayed amount including VAT for a protocol without a stage,
        /// otherwise the after-valorization total plus the three VAT amounts.
        /// </summary>
        private decimal ZakladSrazekVcetneDph()
        {
            // For example, an after-valorization total of 1000 with VAT of 210, 0 and 0 gives 1210
            // in the stage branch. The box itself there already shows 1210 minus the deduction and
            // the holdback.
            return hlavni._dsUdaje_Save.Tables[0].Rows[0]["k_etapa"] == DBNull.Value ? (decimal)c1TextBoxCenaVcetneDph.Value : (decimal)c1TextBox_PoValorizaci.Value + (decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value;
        }
        /// <summary>
        /// Po potvrzení částky pozastávky se z ní vypočítá procento a znovu se přepočítají všechny hodnoty.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1TextBoxCenaProcPozastavka_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                //Pokud je to vcetne DPH tak musí vypočítat % a ne ceny
                if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
                {
                    // The divisor here comes from ZakladSrazekVcetneDph, while the Leave handler
                    // divides by the after-valorization total plus VAT. In the issue branch these
                    // bases can differ, because that branch builds its amount including VAT from
                    // the valorized bases only.
                    try
                    {
                        // On Enter the divisor is the amount including VAT before the deduction and
                        // holdback are subtracted, the same base PrepocetCen uses.
                        c1TextBoxProcentoPozastavka.Value = (decimal)c1TextBoxCenaProcPozastavka.Value / ZakladSrazekVcetneDph() * 100;
                    }
                    catch
                    {
                        if ((decimal)c1TextBoxCenaProcPozastavka.Value != Decimal.Zero)
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNulaPozastavka"), StringResource.GetString("strASPE"));
                            c1TextBoxCenaProcPozastavka.Value = 0;
                        }
                    }
                }
                else
                {
                    //Bez DPH se procento počítá z ceny po valorizaci
                    try
                    {
                        // For example, a deduction of 50 on an after-valorization total of 1000
                        // gives 5 %. A zero total makes decimal division throw, which lands in the
                        // catch.
                        c1TextBoxProcentoPozastavka.Value = (decimal)c1TextBoxCenaProcPozastavka.Value / (decimal)c1TextBox_PoValorizaci.Value * 100;
                    }
                    catch
                    {
                        if ((decimal)c1TextBoxCenaProcPozastavka.Value != Decimal.Zero)
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNulaPozastavka"), StringResource.GetString("strASPE"));
                            c1TextBoxCenaProcPozastavka.Value = 0;
                        }
                    }
                }
                decimal hodnota = (decimal)c1TextBoxProcentoPozastavka.Value;
                if ((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka_p"] != hodnota)
                {
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka_p"] = hodnota;
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["pozastavka"] = c1TextBoxCenaProcPozastavka.Value;
                    hlavni.AktivujJeZmena(true);
                }
                // Always recalculates, so the amount shown afterwards is the rounded percentage of
                // the base, not necessarily the typed value.
                PrepocetCen();
            }
        }
        /// <summary>
        /// Při změně částky zádržného se z ní vypočítá procento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbZadrzne_Leave(object sender, System.EventArgs e)
        {
            //Pokud je to vcetne DPH tak musí vypočítat % a ne ceny
            decimal hodnota;
            // Mirrors the deduction Leave handler for the holdback amount and reports failures
            // with strNulaZadrzne.
            if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
            {
                decimal castkaBezDPH = 0;
                try
                {
                    // Despite its name, this variable holds the sum of the three VAT amounts,
                    // which is added to the divisor below.
                    castkaBezDPH = ((decimal)c1TextBoxCenaDph1.Value + (decimal)c1TextBoxCenaDph2.Value + (decimal)c1TextBoxCenaDph3.Value);
                }
                catch (System.InvalidCastException ex)
                {
                    System.Console.WriteLine(ex.Message);
                    castkaBezDPH = 0;
                }
                try
                {
                    // The same divisor as the deduction leave handler: the after-valorization
                    // total plus the three VAT amounts.
                    tbZadrzProc.Value = (decimal)tbZadrzne.Value / ((decimal)c1TextBox_PoValorizaci.Value + castkaBezDPH) * 100;
                }
                catch
                {
                    // A non-zero amount that cannot be converted is reset to 0 after the message.
                    if ((decimal)tbZadrzne.Value != Decimal.Zero)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNulaZadrzne"), StringResource.GetString("strASPE"));
                        tbZadrzne.Value = 0;
                    }
                }
            }
            else
            {
                //Bez DPH se procento počítá z ceny po valorizaci
                try
                {
                    // For example, a holdback of 20 on 1000 gives 2 %.
                    tbZadrzProc.Value = (decimal)tbZadrzne.Value / (decimal)c1TextBox_PoValorizaci.Value * 100;
                }
                catch
                {
                    if ((decimal)tbZadrzne.Value != Decimal.Zero)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNulaZadrzne"), StringResource.GetString("strASPE"));
                        tbZadrzne.Value = 0;
                    }
                }
            }
            hodnota = (decimal)tbZadrzProc.Value;
            // Unlike the deduction handlers, PrepocetCen runs here only when the percentage
            // changed.
            if ((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] != hodnota)
            {
                // Row zadrzne keeps the typed amount until UpdateUdajeDoDataSetu writes the
                // recomputed box value.
                hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] = hodnota;
                hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne"] = tbZadrzne.Value;
                hlavni.AktivujJeZmena(true);
                PrepocetCen();

            }

        }
        /// <summary>
        /// Po potvrzení částky zádržného se z ní vypočítá procento.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbZadrzne_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                //Pokud je to vcetne DPH tak musí vypočítat % a ne ceny
                if (hlavni._typ_pozastavky == Zakazky_typ_pozastavka.vcetneDPH)
                {
                    try
                    {
                        // On Enter the divisor is the amount including VAT before the deduction and
                        // holdback are subtracted, as in the deduction key handler.
                        tbZadrzProc.Value = (decimal)tbZadrzne.Value / ZakladSrazekVcetneDph() * 100;
                    }
                    catch
                    {
                        if ((decimal)tbZadrzne.Value != Decimal.Zero)
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNulaZadrzne"), StringResource.GetString("strASPE"));
                            tbZadrzne.Value = 0;
                        }
                    }
                }
                else
                {
                    //Bez DPH se procento počítá z ceny po valorizaci
                    try
                    {
                        // For example, a holdback of 30 on an after-valorization total of 1500
                        // gives 2 %.
                        tbZadrzProc.Value = (decimal)tbZadrzne.Value / (decimal)c1TextBox_PoValorizaci.Value * 100;
                    }
                    catch
                    {
                        if ((decimal)tbZadrzne.Value != Decimal.Zero)
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNulaZadrzne"), StringResource.GetString("strASPE"));
                            tbZadrzne.Value = 0;
                        }
                    }
                }
                decimal hodnota = (decimal)tbZadrzProc.Value;
                // Recalculates only when the percentage changed.
                if ((decimal)hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] != hodnota)
                {
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne_p"] = hodnota;
                    hlavni._dsUdaje_Save.Tables[0].Rows[0]["zadrzne"] = tbZadrzne.Value;
                    hlavni.AktivujJeZmena(true);
                    PrepocetCen();
                }

            }
        }


        #endregion

        private void label14_Click(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Změna sazby DPH do datasetu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cBsazbaDPH_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Adding the int year to the padded month string gives the year-month key for the
            // issue date, used when item 0 is selected.
            string period = Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"]).Year +
                Convert.ToDateTime(hlavni._dsUdaje_Save.Tables[0].Rows[0]["vystaveni"]).Month.ToString().Trim().PadLeft(2, '0');
            // Any other item stores its year and month, and the rates are looked up for that
            // period instead.
            if (cBsazbaDPH.SelectedIndex != 0)
            {
                // The year and month are stored as the first four characters and the two
                // characters after the slash of the item text.
                hlavni._dsUdaje_Save.Tables[0].Rows[0]["rok_dan_obdobi"] = cBsazbaDPH.Text.Substring(0, 4);
                hlavni._dsUdaje_Save.Tables[0].Rows[0]["mesic_dan_obdobi"] = cBsazbaDPH.Text.Substring(5, 2);
                // For example, the item "2023/03" gives the key "202303". PadLeft changes nothing
                // on a slice that is already two characters long.
                period = cBsazbaDPH.Text.Substring(0, 4) + cBsazbaDPH.Text.Substring(5, 2).PadLeft(2, '0');
            }
            else
            {
                hlavni._dsUdaje_Save.Tables[0].Rows[0]["rok_dan_obdobi"] = System.DBNull.Value;
                hlavni._dsUdaje_Save.Tables[0].Rows[0]["mesic_dan_obdobi"] = System.DBNull.Value;
            }
            // Changes made while the form is loading are not flagged as user edits.
            if (!hlavni._boolProbihaInicializace)
                hlavni.AktivujJeZmena(true);

            // The three rates are refreshed and the labels redrawn before recalculating.
            // NastavNovuSazbuDPH does the same for item 0.
            double[] sazby = hlavni._var.VratSazbyZaObdobi(period);
            _decSazba1 = Convert.ToDecimal(sazby[0]);
            _decSazba2 = Convert.ToDecimal(sazby[1]);
            _decSazba3 = Convert.ToDecimal(sazby[2]);
            label29.Text = String.Format(StringResource.GetString("strDPHProc"), Convert.ToDouble(sazby[0]));
            label30.Text = String.Format(StringResource.GetString("strDPHProc"), Convert.ToDouble(sazby[1]));
            label31.Text = String.Format(StringResource.GetString("strDPHProc"), Convert.ToDouble(sazby[2]));
            // PrepocetCen re-selects the combo from the period just written to the row.
            PrepocetCen();
        }

        /// <summary>
        /// Validates and stores a change of the VAT type. Indexes 1 and 2 require the server check
        /// PreneseniDPH for hlavni.kod_inv and kod_dod, and a refusal restores the stored index and
        /// shows strNejsPl1. Index 0 is stored without any check, and each stored change marks the
        /// report changed and recalculates.
        /// </summary>
        private void cBTypDph_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Set while the handler itself reverts the selection, so the revert does not re-run
            // the check and show the message twice.
            if (Vracim)
            {
                return;
            }

            // Ignores the index PrepocetCen assigns from the stored prenes_DPH.
            if (Nacitase)
                return;
            //Změna DPH
            if (cBTypDph.SelectedIndex == 1 || cBTypDph.SelectedIndex == 2)
            {
                //Ověření, zda lze DPH přenést
                AspeServer.Interface.IZjistovaciProtokol _zjiPrServer = hlavni._zjiPr;
                // The protocol opened here is used only for this check. hlavni._zjiPr stays null.
                if (hlavni._zjiPr == null)
                {
                    // Without an open report object, the protocol is opened by its code just for
                    // this check.
                    _zjiPrServer = hlavni._ImodulAspe.OtevriZjistovaciProtokol(hlavni._iAktualKodZjistovacihoProtokolu);
                }

                // The check runs only when kod_inv is an int. Otherwise the change is refused.
                if (hlavni.kod_inv is int && _zjiPrServer.PreneseniDPH(AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(this.hlavni.kod_inv), AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(this.hlavni.kod_dod)))
                {
                    //přenesení je povoleno
                }
                else
                {
                    // Set before the restore, because assigning a different index raises this
                    // handler again. The nested call then returns at once.
                    Vracim = true;
                    // Restores the index that matches the stored prenes_DPH before showing the
                    // message.
                    cBTypDph.SelectedIndex = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"]);
                    // Shown after the restore, so the combo already displays the stored type while
                    // the message is open.
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejsPl1"),
                        StringResource.GetString("strASPE"));
                    Vracim = false;
                    return;
                }
            }
            // The index is stored as prenes_DPH. In PrepocetCen the value 1 zeroes the three VAT
            // amounts.
            hlavni._dsUdaje_Save.Tables[0].Rows[0]["prenes_DPH"] = cBTypDph.SelectedIndex;
            hlavni.AktivujJeZmena(true);
            // PrepocetCen assigns the index just stored, which equals the current one, so no
            // further event is raised.
            PrepocetCen();



        }

        private void Udaje_ZjistovaciProtokol_Rekapitulace_Load(object sender, System.EventArgs e)
        {

        }

        #endregion
    }
}
