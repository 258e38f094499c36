/*
 * Shows the choices for importing a cost estimate and turns them into a KonfImportu2
 * configuration. The constructor builds the controls from resources and relabels the amendment
 * options. Init then takes an IImportHelper, fills the contract combo from its data set, and
 * presets the contract mode and unit from the caller's node type and codes. While the user works,
 * the CheckedChanged handlers keep dependent controls in step: the new-contract fields against the
 * contract combo, the fixed-price checkbox against the valuing option, and the unpriced-items
 * panel against the price type. NaplnKonfImportu reads every group into the configuration, and the
 * unit lookup gets its filter through OnBeforeSelectRow.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulAspe.HromadneAkce
{
    /// <summary>
    /// Options panel for importing a cost estimate: target contract, unit assignment, price type,
    /// valuing of unpriced items, and budget scope.
    /// </summary>
    public class ucVolbyImportuv7 : AspeBaseControl
    {
        public SdileneCtrls.Expander.AspePanel asPanelZakazka;
        public SdileneCtrls.Expander.AspePanel asPanelUtvary;
        /// <summary>
        /// Contract mode pair. Add mode is checked by default, and Init or the user may switch to
        /// create mode.
        /// </summary>
        public SdileneCtrls.TextBoxs.AspeRadioButton rbZakPridat;
        public SdileneCtrls.TextBoxs.AspeRadioButton rbZakZalozit;
        public SdileneCtrls.TextBoxs.AspeRadioButton rbUtvarVybrat;
        public SdileneCtrls.ASPEdbCombo cmbVyberZak;
        public SdileneCtrls.TextBoxs.AspeTextBox txtZnackaNoveZak;
        public SdileneCtrls.TextBoxs.AspeTextBox txtNazevNoveZak;
        private System.Windows.Forms.Label lblZnacka;
        private System.Windows.Forms.Label label2;
        public SdileneCtrls.Expander.AspePanel asPanelTypCeny2;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxFixCeny;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonPrima;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        public SdileneCtrls.TextBoxs.AspeRadioButton rbUtvarPodleImportu;
        public SdileneCtrls.TextBoxs.AspeRadioButton rbUtvarZarZak2;
        private SdileneCtrls.Expander.AspePanel asPanelNCNekalk;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonPKVDleOC;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonKalkulovana;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Unit lookup whose KodX holds the chosen unit code. Init presets it, and NaplnKonfImportu
        /// reads it in create mode.
        /// </summary>
        private modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Utvar;
        private SdileneCtrls.Expander.AspePanel asPanelImport;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonJenDodatky;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonZRVcetneDod;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonZaklRozp;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonNCCenouPKV;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonNCzImportuFixOC;
        private SdileneCtrls.Expander.AspePanel asPanelZatrideni;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbBezZatrideni;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null until Init stores it. Every database lookup in the control goes through it.
        /// </summary>
        private IImportHelper impHelper;

        public ucVolbyImportuv7()
        {
            // Must run first so the radio buttons exist. The resource texts it assigns are then
            // overwritten by the StringResource texts below.
            InitializeComponent();
            // Skipped in the designer so the string resources and module state are read only at
            // run time.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Under TORLADOR the two amendment options get different labels. Their meaning in the
                // configuration stays the same.
                if (ModulASPESpravce.TORLADOR)

                {

                    radioButtonZRVcetneDod.Text = StringResource.GetString("strRozpocetZBV");
                    radioButtonJenDodatky.Text = StringResource.GetString("strPouzeZBV");
                }

                else

                {
                    radioButtonZRVcetneDod.Text = StringResource.GetString("strRozpVcDod");

                    radioButtonJenDodatky.Text = StringResource.GetString("strPouzeDod");

                }
            }
        }

        /// <summary>
        /// components owns toolTip1 and cmbVyberZak, both created with it. The other controls are
        /// children and are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called once per control from InitializeComponent, right after resources.ApplyResources
        /// has set the control's own properties. The resource file must hold the .HelpNavigator,
        /// .IconAlignment, .IconPadding and .ShowHelp keys for every name passed in, because
        /// unboxing a missing (null) entry into these value types throws.
        /// </summary>
        private void ApplyControlResources(ComponentResourceManager resources, Control control, string name, bool swapToolTips)
        {
            // Each control reads its error, help and tooltip settings from resource keys named
            // after it. For example, "txtZnackaNoveZak.ToolTip".
            errorProvider.SetError(control, resources.GetString(name + ".Error"));
            helpProvider.SetHelpKeyword(control, resources.GetString(name + ".HelpKeyword"));
            helpProvider.SetHelpNavigator(control, (HelpNavigator)resources.GetObject(name + ".HelpNavigator"));
            helpProvider.SetHelpString(control, resources.GetString(name + ".HelpString"));
            errorProvider.SetIconAlignment(control, (ErrorIconAlignment)resources.GetObject(name + ".IconAlignment"));
            errorProvider.SetIconPadding(control, (int)resources.GetObject(name + ".IconPadding"));
            helpProvider.SetShowHelp(control, (bool)resources.GetObject(name + ".ShowHelp"));
            // When swapToolTips is set, the ".ToolTip" key goes to toolTip1 and ".ToolTip1" to
            // toolTip, the reverse of the usual mapping.
            if (swapToolTips)
            {
                toolTip1.SetToolTip(control, resources.GetString(name + ".ToolTip"));
                toolTip.SetToolTip(control, resources.GetString(name + ".ToolTip1"));
            }
            else
            {
                toolTip.SetToolTip(control, resources.GetString(name + ".ToolTip"));
                toolTip1.SetToolTip(control, resources.GetString(name + ".ToolTip1"));
            }
            // The title goes only to toolTip, whatever swapToolTips says.
            toolTip.SetToolTipTitle(control, resources.GetString(name + ".ToolTipTitle"));
        }

        /// <summary>
        /// Builds the control tree with layout suspended and takes texts, sizes and positions from
        /// the resource file. The defaults checked here are add to contract, pick a unit, by own
        /// cost, basic budget, calculated price and without classification. The Enabled state of
        /// the new-contract fields is not set here; the unit handler sets it only once a unit
        /// button changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVolbyImportuv7));
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxFixCeny = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radioButtonPKVDleOC = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonNCCenouPKV = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbUtvarZarZak2 = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbUtvarPodleImportu = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonJenDodatky = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonZaklRozp = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.asPanelZakazka = new SdileneCtrls.Expander.AspePanel();
            this.lblZnacka = new System.Windows.Forms.Label();
            this.rbZakPridat = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZakZalozit = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.txtZnackaNoveZak = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.cmbVyberZak = new SdileneCtrls.ASPEdbCombo(this.components);
            this.txtNazevNoveZak = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.asPanelZatrideni = new SdileneCtrls.Expander.AspePanel();
            this.chbBezZatrideni = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.asPanelNCNekalk = new SdileneCtrls.Expander.AspePanel();
            this.radioButtonNCzImportuFixOC = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelUtvary = new SdileneCtrls.Expander.AspePanel();
            this.ucAutoLookUp_Utvar = new modulCiselniky.ucAutoLookUpTextBox();
            this.rbUtvarVybrat = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelImport = new SdileneCtrls.Expander.AspePanel();
            this.radioButtonZRVcetneDod = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.asPanelTypCeny2 = new SdileneCtrls.Expander.AspePanel();
            this.radioButtonPrima = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonKalkulovana = new SdileneCtrls.TextBoxs.AspeRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.asPanelZakazka.SuspendLayout();
            this.asPanelZatrideni.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.asPanelNCNekalk.SuspendLayout();
            this.asPanelUtvary.SuspendLayout();
            this.asPanelImport.SuspendLayout();
            this.panel2.SuspendLayout();
            this.asPanelTypCeny2.SuspendLayout();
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            ApplyControlResources(resources, this.label2, "label2", false);
            // 
            // checkBoxFixCeny
            // 
            resources.ApplyResources(this.checkBoxFixCeny, "checkBoxFixCeny");
            this.checkBoxFixCeny.Name = "checkBoxFixCeny";
            ApplyControlResources(resources, this.checkBoxFixCeny, "checkBoxFixCeny", false);
            // 
            // radioButtonPKVDleOC
            // 
            resources.ApplyResources(this.radioButtonPKVDleOC, "radioButtonPKVDleOC");
            this.radioButtonPKVDleOC.Checked = true;
            this.radioButtonPKVDleOC.Name = "radioButtonPKVDleOC";
            this.radioButtonPKVDleOC.TabStop = true;
            ApplyControlResources(resources, this.radioButtonPKVDleOC, "radioButtonPKVDleOC", false);
            this.radioButtonPKVDleOC.CheckedChanged += new System.EventHandler(this.radioButtonPKVDleOC_CheckedChanged);
            // 
            // radioButtonNCCenouPKV
            // 
            resources.ApplyResources(this.radioButtonNCCenouPKV, "radioButtonNCCenouPKV");
            this.radioButtonNCCenouPKV.BackColor = System.Drawing.Color.White;
            this.radioButtonNCCenouPKV.Name = "radioButtonNCCenouPKV";
            this.radioButtonNCCenouPKV.TabStop = true;
            this.radioButtonNCCenouPKV.UseVisualStyleBackColor = false;
            ApplyControlResources(resources, this.radioButtonNCCenouPKV, "radioButtonNCCenouPKV", false);
            this.radioButtonNCCenouPKV.CheckedChanged += new System.EventHandler(this.radioButtonNCCenouSubd_CheckedChanged);
            // 
            // rbUtvarZarZak2
            // 
            resources.ApplyResources(this.rbUtvarZarZak2, "rbUtvarZarZak2");
            this.rbUtvarZarZak2.Name = "rbUtvarZarZak2";
            ApplyControlResources(resources, this.rbUtvarZarZak2, "rbUtvarZarZak2", false);
            this.rbUtvarZarZak2.CheckedChanged += new System.EventHandler(this.rbUtvarPridatPodleImportu_CheckedChanged);
            // 
            // rbUtvarPodleImportu
            // 
            resources.ApplyResources(this.rbUtvarPodleImportu, "rbUtvarPodleImportu");
            this.rbUtvarPodleImportu.Name = "rbUtvarPodleImportu";
            ApplyControlResources(resources, this.rbUtvarPodleImportu, "rbUtvarPodleImportu", false);
            this.rbUtvarPodleImportu.CheckedChanged += new System.EventHandler(this.rbUtvarPridatPodleImportu_CheckedChanged);
            // 
            // radioButtonJenDodatky
            // 
            resources.ApplyResources(this.radioButtonJenDodatky, "radioButtonJenDodatky");
            this.radioButtonJenDodatky.Name = "radioButtonJenDodatky";
            ApplyControlResources(resources, this.radioButtonJenDodatky, "radioButtonJenDodatky", false);
            // 
            // radioButtonZaklRozp
            // 
            resources.ApplyResources(this.radioButtonZaklRozp, "radioButtonZaklRozp");
            this.radioButtonZaklRozp.Checked = true;
            this.radioButtonZaklRozp.Name = "radioButtonZaklRozp";
            this.radioButtonZaklRozp.TabStop = true;
            ApplyControlResources(resources, this.radioButtonZaklRozp, "radioButtonZaklRozp", false);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.asPanelZakazka);
            this.panel1.Controls.Add(this.asPanelZatrideni);
            this.panel1.Controls.Add(this.checkBoxFixCeny);
            this.panel1.Name = "panel1";
            ApplyControlResources(resources, this.panel1, "panel1", true);
            // 
            // asPanelZakazka
            // 
            resources.ApplyResources(this.asPanelZakazka, "asPanelZakazka");
            this.asPanelZakazka.BackColor = System.Drawing.Color.White;
            this.asPanelZakazka.Controls.Add(this.lblZnacka);
            this.asPanelZakazka.Controls.Add(this.rbZakPridat);
            this.asPanelZakazka.Controls.Add(this.rbZakZalozit);
            this.asPanelZakazka.Controls.Add(this.txtZnackaNoveZak);
            this.asPanelZakazka.Controls.Add(this.cmbVyberZak);
            this.asPanelZakazka.Controls.Add(this.txtNazevNoveZak);
            this.asPanelZakazka.HeaderHeight = 24;
            this.asPanelZakazka.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelZakazka.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZakazka.Name = "asPanelZakazka";
            ApplyControlResources(resources, this.asPanelZakazka, "asPanelZakazka", false);
            // 
            // lblZnacka
            // 
            resources.ApplyResources(this.lblZnacka, "lblZnacka");
            this.lblZnacka.Name = "lblZnacka";
            ApplyControlResources(resources, this.lblZnacka, "lblZnacka", false);
            // 
            // rbZakPridat
            // 
            resources.ApplyResources(this.rbZakPridat, "rbZakPridat");
            this.rbZakPridat.Checked = true;
            this.rbZakPridat.Name = "rbZakPridat";
            this.rbZakPridat.TabStop = true;
            ApplyControlResources(resources, this.rbZakPridat, "rbZakPridat", false);
            // 
            // rbZakZalozit
            // 
            resources.ApplyResources(this.rbZakZalozit, "rbZakZalozit");
            this.rbZakZalozit.Name = "rbZakZalozit";
            ApplyControlResources(resources, this.rbZakZalozit, "rbZakZalozit", false);
            // 
            // txtZnackaNoveZak
            // 
            resources.ApplyResources(this.txtZnackaNoveZak, "txtZnackaNoveZak");
            this.txtZnackaNoveZak.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtZnackaNoveZak.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtZnackaNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnackaNoveZak.EmptyORFull = true;
            this.txtZnackaNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnackaNoveZak.MaxLength = 15;
            this.txtZnackaNoveZak.Multiline = false;
            this.txtZnackaNoveZak.Name = "txtZnackaNoveZak";
            this.txtZnackaNoveZak.PasswordChar = '\0';
            this.txtZnackaNoveZak.ReadOnly = false;
            this.txtZnackaNoveZak.SelectionStart = 0;
            this.txtZnackaNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnackaNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            ApplyControlResources(resources, this.txtZnackaNoveZak, "txtZnackaNoveZak", true);
            // 
            // cmbVyberZak
            // 
            resources.ApplyResources(this.cmbVyberZak, "cmbVyberZak");
            this.cmbVyberZak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVyberZak.Name = "cmbVyberZak";
            ApplyControlResources(resources, this.cmbVyberZak, "cmbVyberZak", false);
            // 
            // txtNazevNoveZak
            // 
            resources.ApplyResources(this.txtNazevNoveZak, "txtNazevNoveZak");
            this.txtNazevNoveZak.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtNazevNoveZak.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtNazevNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazevNoveZak.EmptyORFull = true;
            this.txtNazevNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazevNoveZak.MaxLength = 60;
            this.txtNazevNoveZak.Multiline = false;
            this.txtNazevNoveZak.Name = "txtNazevNoveZak";
            this.txtNazevNoveZak.PasswordChar = '\0';
            this.txtNazevNoveZak.ReadOnly = false;
            this.txtNazevNoveZak.SelectionStart = 0;
            this.txtNazevNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazevNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            ApplyControlResources(resources, this.txtNazevNoveZak, "txtNazevNoveZak", true);
            // 
            // asPanelZatrideni
            // 
            resources.ApplyResources(this.asPanelZatrideni, "asPanelZatrideni");
            this.asPanelZatrideni.BackColor = System.Drawing.Color.White;
            this.asPanelZatrideni.Controls.Add(this.chbBezZatrideni);
            this.asPanelZatrideni.HeaderHeight = 24;
            this.asPanelZatrideni.HomeLocation = new System.Drawing.Point(504, 0);
            this.asPanelZatrideni.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZatrideni.Name = "asPanelZatrideni";
            ApplyControlResources(resources, this.asPanelZatrideni, "asPanelZatrideni", false);
            // 
            // chbBezZatrideni
            // 
            resources.ApplyResources(this.chbBezZatrideni, "chbBezZatrideni");
            this.chbBezZatrideni.Checked = true;
            this.chbBezZatrideni.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbBezZatrideni.Name = "chbBezZatrideni";
            this.chbBezZatrideni.UseVisualStyleBackColor = true;
            ApplyControlResources(resources, this.chbBezZatrideni, "chbBezZatrideni", false);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.asPanelNCNekalk, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.asPanelUtvary, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.asPanelImport, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            ApplyControlResources(resources, this.tableLayoutPanel1, "tableLayoutPanel1", false);
            // 
            // asPanelNCNekalk
            // 
            resources.ApplyResources(this.asPanelNCNekalk, "asPanelNCNekalk");
            this.asPanelNCNekalk.BackColor = System.Drawing.Color.White;
            this.asPanelNCNekalk.Controls.Add(this.radioButtonPKVDleOC);
            this.asPanelNCNekalk.Controls.Add(this.radioButtonNCCenouPKV);
            this.asPanelNCNekalk.Controls.Add(this.radioButtonNCzImportuFixOC);
            this.asPanelNCNekalk.HeaderHeight = 24;
            this.asPanelNCNekalk.HomeLocation = new System.Drawing.Point(520, 242);
            this.asPanelNCNekalk.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelNCNekalk.Name = "asPanelNCNekalk";
            ApplyControlResources(resources, this.asPanelNCNekalk, "asPanelNCNekalk", true);
            // 
            // radioButtonNCzImportuFixOC
            // 
            resources.ApplyResources(this.radioButtonNCzImportuFixOC, "radioButtonNCzImportuFixOC");
            this.radioButtonNCzImportuFixOC.Name = "radioButtonNCzImportuFixOC";
            this.radioButtonNCzImportuFixOC.TabStop = true;
            ApplyControlResources(resources, this.radioButtonNCzImportuFixOC, "radioButtonNCzImportuFixOC", false);
            // 
            // asPanelUtvary
            // 
            resources.ApplyResources(this.asPanelUtvary, "asPanelUtvary");
            this.asPanelUtvary.BackColor = System.Drawing.Color.White;
            this.asPanelUtvary.Controls.Add(this.ucAutoLookUp_Utvar);
            this.asPanelUtvary.Controls.Add(this.rbUtvarZarZak2);
            this.asPanelUtvary.Controls.Add(this.rbUtvarVybrat);
            this.asPanelUtvary.Controls.Add(this.rbUtvarPodleImportu);
            this.asPanelUtvary.HeaderHeight = 24;
            this.asPanelUtvary.HomeLocation = new System.Drawing.Point(16, 123);
            this.asPanelUtvary.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelUtvary.Name = "asPanelUtvary";
            ApplyControlResources(resources, this.asPanelUtvary, "asPanelUtvary", true);
            // 
            // ucAutoLookUp_Utvar
            // 
            resources.ApplyResources(this.ucAutoLookUp_Utvar, "ucAutoLookUp_Utvar");
            this.ucAutoLookUp_Utvar.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUp_Utvar.ExpressionFilter = "";
            this.ucAutoLookUp_Utvar.FirstBoxWidth = 70;
            this.ucAutoLookUp_Utvar.Name = "ucAutoLookUp_Utvar";
            this.ucAutoLookUp_Utvar.ReadOnly = false;
            this.ucAutoLookUp_Utvar.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Utvar.SecondTextExpression = "nazev";
            ApplyControlResources(resources, this.ucAutoLookUp_Utvar, "ucAutoLookUp_Utvar", false);
            this.ucAutoLookUp_Utvar.typCiselniku = modulCiselniky.TypCiselnika.Utvary;
            this.ucAutoLookUp_Utvar.OnBeforeSelectRow += new modulCiselniky.ucAutoLookUpTextBox.BeforeSelectRowDelg(this.ucAutoLookUp_Utvar_OnBeforeSelectRow);
            // 
            // rbUtvarVybrat
            // 
            resources.ApplyResources(this.rbUtvarVybrat, "rbUtvarVybrat");
            this.rbUtvarVybrat.Checked = true;
            this.rbUtvarVybrat.Name = "rbUtvarVybrat";
            this.rbUtvarVybrat.TabStop = true;
            ApplyControlResources(resources, this.rbUtvarVybrat, "rbUtvarVybrat", false);
            this.rbUtvarVybrat.CheckedChanged += new System.EventHandler(this.rbUtvarPridatPodleImportu_CheckedChanged);
            // 
            // asPanelImport
            // 
            resources.ApplyResources(this.asPanelImport, "asPanelImport");
            this.asPanelImport.BackColor = System.Drawing.Color.White;
            this.asPanelImport.Controls.Add(this.radioButtonJenDodatky);
            this.asPanelImport.Controls.Add(this.radioButtonZRVcetneDod);
            this.asPanelImport.Controls.Add(this.radioButtonZaklRozp);
            this.asPanelImport.HeaderHeight = 24;
            this.asPanelImport.HomeLocation = new System.Drawing.Point(16, 242);
            this.asPanelImport.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelImport.Name = "asPanelImport";
            ApplyControlResources(resources, this.asPanelImport, "asPanelImport", true);
            // 
            // radioButtonZRVcetneDod
            // 
            resources.ApplyResources(this.radioButtonZRVcetneDod, "radioButtonZRVcetneDod");
            this.radioButtonZRVcetneDod.Name = "radioButtonZRVcetneDod";
            ApplyControlResources(resources, this.radioButtonZRVcetneDod, "radioButtonZRVcetneDod", false);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.asPanelTypCeny2);
            this.panel2.Name = "panel2";
            ApplyControlResources(resources, this.panel2, "panel2", true);
            // 
            // asPanelTypCeny2
            // 
            resources.ApplyResources(this.asPanelTypCeny2, "asPanelTypCeny2");
            this.asPanelTypCeny2.BackColor = System.Drawing.Color.White;
            this.asPanelTypCeny2.Controls.Add(this.radioButtonPrima);
            this.asPanelTypCeny2.Controls.Add(this.radioButtonKalkulovana);
            this.asPanelTypCeny2.HeaderHeight = 24;
            this.asPanelTypCeny2.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelTypCeny2.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTypCeny2.Name = "asPanelTypCeny2";
            ApplyControlResources(resources, this.asPanelTypCeny2, "asPanelTypCeny2", false);
            // 
            // radioButtonPrima
            // 
            resources.ApplyResources(this.radioButtonPrima, "radioButtonPrima");
            this.radioButtonPrima.Name = "radioButtonPrima";
            ApplyControlResources(resources, this.radioButtonPrima, "radioButtonPrima", false);
            this.radioButtonPrima.CheckedChanged += new System.EventHandler(this.radioButtonPrima_CheckedChanged);
            // 
            // radioButtonKalkulovana
            // 
            resources.ApplyResources(this.radioButtonKalkulovana, "radioButtonKalkulovana");
            this.radioButtonKalkulovana.Checked = true;
            this.radioButtonKalkulovana.Name = "radioButtonKalkulovana";
            this.radioButtonKalkulovana.TabStop = true;
            ApplyControlResources(resources, this.radioButtonKalkulovana, "radioButtonKalkulovana", false);
            // 
            // ucVolbyImportuv7
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucVolbyImportuv7";
            ApplyControlResources(resources, this, "$this", true);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.asPanelZakazka.ResumeLayout(false);
            this.asPanelZatrideni.ResumeLayout(false);
            this.asPanelZatrideni.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.asPanelNCNekalk.ResumeLayout(false);
            this.asPanelNCNekalk.PerformLayout();
            this.asPanelUtvary.ResumeLayout(false);
            this.asPanelUtvary.PerformLayout();
            this.asPanelImport.ResumeLayout(false);
            this.asPanelImport.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.asPanelTypCeny2.ResumeLayout(false);
            this.asPanelTypCeny2.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// This must be called before NaplnKonfImportu, because it stores impHelper, which the
        /// lookups and the unit handler depend on.
        /// </summary>
        public void Init(TYP_UZLU volanoOdkud, object kodZakazky, object kodUtvaru, IImportHelper impHelper)
        {
            this.impHelper = impHelper;

            DataSet ds = impHelper.VratDSVolebImportuNabid();

            // Tables[1] is indexed directly, so the helper's data set must hold at least two
            // tables or this throws.
            cmbVyberZak.FillCombo(ds.Tables[1]);

            // Rows in table 0 allow the unit choice. With no rows, picking a unit and "by
            // contract" are disabled. Table 1 fills the contract combo.
            if (ds.Tables[0].Rows.Count > 0)
            {
                rbUtvarVybrat.Enabled = true;
                ucAutoLookUp_Utvar.Enabled = true;
                rbUtvarZarZak2.Enabled = true;
            }
            else
            {
                rbUtvarVybrat.Enabled = false;
                ucAutoLookUp_Utvar.Enabled = false;
                rbUtvarZarZak2.Enabled = false;
            }

            if (kodUtvaru == null)
            {
                //pokud je null, jedna se o export z utvaru, kde je zalozeno primo ze zakazky. Nelze zvolit jako zakazku rbZakZalozit, protoze se zakazka zaklada primo u utvaru
                rbZakZalozit.Enabled = false;
                // With no unit code the new contract is created directly under a unit, so "create
                // new" is forced on and locked so the user cannot switch back to adding to an
                // existing contract.
                rbZakZalozit.Checked = true;
            }
            else if (volanoOdkud == TYP_UZLU.Struktura)
            {
                // pokud export, kde je kodExUtvaru not NULL, pak uzivatel muze zadat zalozeni zakazky
                rbZakZalozit.Enabled = true;
            }


            if (ExistujeVubecNejakaZakazka())
                cmbVyberZak.Enabled = true;
            else
                cmbVyberZak.Enabled = false;

            if (volanoOdkud == TYP_UZLU.Nabidky ||  volanoOdkud == TYP_UZLU.Poptavky)
            {
                rbZakPridat.Checked = true;
                // kodZakazky is unboxed to int here, so for offers and inquiries it must be a
                // boxed int. A null value throws.
                cmbVyberZak.ZvolPodlePoleVTab("hodnota", (int)kodZakazky);

                // A null unit code leaves the lookup's KodX as it was.
                if (!(kodUtvaru == null))
                    ucAutoLookUp_Utvar.likeTextBox.KodX = kodUtvaru;
            }
            else
            {
                // Every caller other than offers and inquiries starts in create-new mode.
                rbZakZalozit.Checked = true;
                if (!(kodUtvaru == null))
                    ucAutoLookUp_Utvar.likeTextBox.KodX = kodUtvaru;
            }
        }

        private bool ImportObsahujeExistujiciUtvar(String Utv)
        {
            // Single quotes are doubled so the mark can sit inside the quoted SQL literal. For
            // example, O'Neil becomes znacka = 'O''Neil'.
            return (impHelper.VratHodnotu("kod", "c_utvary", "znacka = '" + Utv.ToString().Replace("'", "''") + "'") != null);
        }

        private bool ImportObsahujeNovyUtvarZapadajiciDoStavajiciStrukturyUtvaru(String Zak)
        {
                return false;
        }

        private bool PorovnaniStrukturUtvaru()
        {
            
            return true;
        }

        private bool ExistujeVubecNejakaZakazka()
        {
            return true;
        }

         private bool ImportObsahujeExistujiciZak(String Utv)
        {
            // Quotes are escaped the same way as in the unit lookup. A null result means no
            // contract has this mark.
            return ((impHelper.VratHodnotu("kod", "r_zakazky", "znacka='" + Utv.ToString().Replace("'", "''") + "'")) != null);
        }

        private void rbUtvarPridatPodleImportu_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is attached to all three unit radio buttons, yet it switches on the
            // contract mode. New-contract fields and the unit panel are enabled only in create
            // mode, and the contract combo only in add mode.
            if (rbZakZalozit.Checked == true)
            {
                txtZnackaNoveZak.Enabled = true;
                txtNazevNoveZak.Enabled = true;
                asPanelUtvary.Enabled = true;
                cmbVyberZak.Enabled = false;
            }
            else
            {
                txtZnackaNoveZak.Enabled = false;
                txtNazevNoveZak.Enabled = false;
                asPanelUtvary.Enabled = false;
                cmbVyberZak.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the panel's choices into ki. In create mode it clears ki.varianta and
        /// ki.KodExVarianty, and in add mode it clears mark, name and external unit.
        /// </summary>
        public void NaplnKonfImportu(KonfImportu2 ki)
        {            
            // opt1 keeps its previous value in ki if no unit button is checked, for example when
            // all three are disabled but one was left checked.
            if (rbUtvarPodleImportu.Checked == true)
            {
                ki.opt1 = VolbyUtvary.rbUtvarPridatPodleImportu;
            }
            if (rbUtvarZarZak2.Checked == true)
            {
                ki.opt1 = VolbyUtvary.rbUtvarZarZak;
            }
            // The checks run in sequence, so if several buttons were checked the last match would
            // win. Within one radio group only one is ever checked.
            if (rbUtvarVybrat.Checked == true)
            {
                ki.opt1 = VolbyUtvary.rbUtvarVybrat;
            }
            if (this.rbZakPridat.Checked == true)
            {
                ki.opt2 = VolbyZakazka.rbZakPridat;
                ki.znacka = string.Empty;
                ki.nazev = string.Empty;
                ki.KodExUtvaru = null;
                // This reads ki.varianta before the create-new branch below sets it to null. Keep
                // this order, because moving that branch above this one would make this line
                // always see null.
                if (ki.varianta != null)
                    ki.KodExVarianty = ki.varianta.KodVety;
                else
                    ki.KodExVarianty = null;
            }
            if (this.radioButtonNCCenouPKV.Checked == true)
            {
                ki.NCKalkPol = VolbyNCKalkPol.rbNCCenouPKV;
            }
            else if (this.radioButtonNCzImportuFixOC.Checked == true)
            {
                ki.NCKalkPol = VolbyNCKalkPol.rbNCzImportuFixOC;
            }
            else
            {
                // "By own cost" is the fallback when neither of the other two options is checked.
                ki.NCKalkPol = VolbyNCKalkPol.rbPKVDleOC;
            }
            // If neither contract button is checked, ki.opt2, znacka, nazev and the variant fields
            // keep whatever ki already held.
            if (rbZakZalozit.Checked == true)
            {
                ki.opt2 = VolbyZakazka.rbZakZalozit;
                ki.znacka = txtZnackaNoveZak.Text;                
                ki.nazev = txtNazevNoveZak.Text;
                // For the other two unit options only KodExUtvaru is cleared, and
                // KodUtvaruNejnizsiUrovne keeps its previous value in ki.
                if (rbUtvarVybrat.Checked == true)
                {
                    // The chained assignment stores the chosen unit both as the lowest-level unit
                    // and as the external unit code.
                    ki.KodUtvaruNejnizsiUrovne = ki.KodExUtvaru = ucAutoLookUp_Utvar.likeTextBox.KodX;
                }
                else
                {
                    ki.KodExUtvaru = null;
                }
                ki.varianta = null;
                ki.KodExVarianty = null;

            }

            // Any state other than calculated counts as tender. So with radioButtonPrima checked,
            // typ_var becomes tendrová before the add-mode override below.
            ki.typ_var = radioButtonKalkulovana.Checked ? TypCeny_Varianta.kalkulovaná : TypCeny_Varianta.tendrová;


            // This is read even while the checkbox is disabled. In that state the valuing handler
            // has already forced it to true.
            ki.FixCeny = checkBoxFixCeny.Checked;
            ki.bezZatrideni = chbBezZatrideni.Checked;

            if (radioButtonZaklRozp.Checked)
            {
                ki.volbyIRozpoctu = VolbyIRozpoctu.rbIRZakladniRozp;
            }
            else if (radioButtonZRVcetneDod.Checked)
            {
                ki.volbyIRozpoctu = VolbyIRozpoctu.rbIRVcetneDod;
            }
            else
            {
                // "Amendments only" is the fallback when neither of the other two options is
                // checked.
                ki.volbyIRozpoctu = VolbyIRozpoctu.rbIRJenDodatky;
            }

            // This overrides the price type set from the radio buttons. When adding to an existing
            // contract, the price type follows the chosen variant, or is "calculated" when there
            // is no variant.
            if (ki.opt2 == VolbyZakazka.rbZakPridat)
            {
                if (ki.varianta != null)
                    ki.typ_var = ki.varianta.TypCeny;
                else
                    ki.typ_var = TypCeny_Varianta.kalkulovaná;
            }

            // Taken from the module setting, not from any control on this panel.
            ki.SAPvjecy = ModulASPESpravce.Sap;
        }

        /// <summary>
        /// Hooked only to radioButtonPKVDleOC. Because CheckedChanged also fires when it loses its
        /// check, choosing either other valuing option in the group runs the else branch.
        /// </summary>
        private void radioButtonPKVDleOC_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPKVDleOC.Checked)
            {
                checkBoxFixCeny.Enabled = true;
            }
            else
            {
                // Every option other than "by own cost" forces fixed prices on and locks the
                // checkbox, so a previously unchecked value cannot carry over into the
                // configuration.
                checkBoxFixCeny.Checked = true;
                checkBoxFixCeny.Enabled = false;
            }
        }

        private void radioButtonNCCenouSubd_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void ucAutoLookUp_Utvar_OnBeforeSelectRow(object sender, modulCiselniky.BeforeSelectRowArgs e)
        {
            //id typu utvaru nejvetsiho jako odeslat v prom
            ITypUtvaru[] vsechnyTypyIA = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
            // GetUpperBound(0) takes the last element of the unit type array. If the array is
            // empty, the index is -1 and this throws.
            int kod = vsechnyTypyIA[vsechnyTypyIA.GetUpperBound(0)].KodVety;
            //odeslat v hlavni promennou
            e.Param1 = kod;

            //zjistit jestli je vubec nejaky utvar
            int kodAkt = ModulASPESpravce.KodUtvaruAktualnihoUzivatele;
            // A zero code means the current user has no unit, and Param2 is then null. Otherwise
            // the code is sent negated, for example unit 37 goes as -37.
            if (kodAkt == 0)
            {
                int kodMaxDruh = (int)impHelper.VratHodnotu("kod", "c_utvary", "k_predch is null");
                e.Param2 = null;
            }
            else
                e.Param2 = -kodAkt;
        }

        /// <summary>
        /// Hooked only to radioButtonPrima, so it also fires when the button is unchecked. Choosing
        /// calculated price makes the panel visible again.
        /// </summary>
        private void radioButtonPrima_CheckedChanged(object sender, EventArgs e)
        {
            // Direct price hides the panel for valuing unpriced items, but the radio values in it
            // are still read into the configuration.
            this.asPanelNCNekalk.Visible = !this.radioButtonPrima.Checked;
        }
    }
}
