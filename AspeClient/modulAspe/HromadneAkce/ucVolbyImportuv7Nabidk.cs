/*
 * Collects the options for importing price offers and writes them into a KonfImportuNab. Init
 * stores the call source, called code and unit code, fills the job combo from a DataSet returned
 * by the import helper, and picks the starting job mode: add to an existing job or create a new
 * one. impHelper fetches that helper from the rozpočet module once and caches it. NaplnKonfImportu
 * turns the checked buttons and typed values into node type, node code, mark, name, price type and
 * price flags. The CheckedChanged handlers keep the fixed-price box and the subcontract panel in
 * line with the chosen price options.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeShared.Importy;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.modulAspe.HromadneAkce
{
    /// <summary>
    /// Options panel for importing price offers: target job (existing or new), price type,
    /// subcontract pricing and fixed prices. Call Init before NaplnKonfImportu, which reads the
    /// values Init stores.
    /// </summary>
    public class ucVolbyImportuv7Nabidk : AspeBaseControl
    {
        /// <summary>
        /// Lists the jobs from the second table of the helper's DataSet; in add mode its selected
        /// value becomes the called node code in the config.
        /// </summary>
        public SdileneCtrls.ASPEdbCombo cmbVyberZak;
        public SdileneCtrls.Expander.AspePanel asPanelZakazka;
        public SdileneCtrls.TextBoxs.AspeRadioButton rbZakPridat;
        public SdileneCtrls.TextBoxs.AspeRadioButton rbZakZalozit;
        public SdileneCtrls.TextBoxs.AspeTextBox txtZnackaNoveZak;
        public SdileneCtrls.TextBoxs.AspeTextBox txtNazevNoveZak;
        private Label label1;
        private Label label2;
        public SdileneCtrls.Expander.AspePanel asPanelTypCeny2;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxFixCeny;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonPrima;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private SdileneCtrls.Expander.AspePanel asPanelCenaSubd;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonPKVDleOC;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonKalkulovana;
        public SdileneCtrls.TextBoxs.AspeRadioButton radioButtonNCCenouSubd;
        private ToolTip toolTip1;
        private Label label3;
        private Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stays null until impHelper is first read, then holds the same helper for the control's
        /// lifetime.
        /// </summary>
        private IImportHelper _impHelper;
        /// <summary>
        /// Call source given to Init; it decides which job mode starts checked and whether the
        /// combo is preselected.
        /// </summary>
        public TYP_UZLU volanoOdkud;
        /// <summary>
        /// Job code used to preselect the combo for OC_STOP and external-offer sources; for those
        /// sources it must be a boxed int.
        /// </summary>
        public Object kodVolano;
        /// <summary>
        /// Unit code; null locks the control into add mode, and it is copied to KodExUtvaru in both
        /// modes.
        /// </summary>
        public Object kodUtvaru;

        public ucVolbyImportuv7Nabidk()
        {
            // The designer build checks rbZakPridat, radioButtonPKVDleOC and
            // radioButtonKalkulovana, so these are the defaults before Init runs.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // toolTip1 and cmbVyberZak are created with components, so disposing the container
            // releases them too.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVolbyImportuv7Nabidk));
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxFixCeny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radioButtonPKVDleOC = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonNCCenouSubd = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.asPanelZakazka = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.rbZakPridat = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZakZalozit = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.txtZnackaNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cmbVyberZak = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.txtNazevNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.asPanelCenaSubd = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.asPanelTypCeny2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButtonKalkulovana = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonPrima = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.asPanelZakazka.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.asPanelCenaSubd.SuspendLayout();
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
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // checkBoxFixCeny
            // 
            resources.ApplyResources(this.checkBoxFixCeny, "checkBoxFixCeny");
            this.errorProvider.SetError(this.checkBoxFixCeny, resources.GetString("checkBoxFixCeny.Error"));
            this.helpProvider.SetHelpKeyword(this.checkBoxFixCeny, resources.GetString("checkBoxFixCeny.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.checkBoxFixCeny, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxFixCeny.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.checkBoxFixCeny, resources.GetString("checkBoxFixCeny.HelpString"));
            this.errorProvider.SetIconAlignment(this.checkBoxFixCeny, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("checkBoxFixCeny.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.checkBoxFixCeny, ((int)(resources.GetObject("checkBoxFixCeny.IconPadding"))));
            this.checkBoxFixCeny.Name = "checkBoxFixCeny";
            this.helpProvider.SetShowHelp(this.checkBoxFixCeny, ((bool)(resources.GetObject("checkBoxFixCeny.ShowHelp"))));
            this.toolTip.SetToolTip(this.checkBoxFixCeny, resources.GetString("checkBoxFixCeny.ToolTip"));
            this.toolTip1.SetToolTip(this.checkBoxFixCeny, resources.GetString("checkBoxFixCeny.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.checkBoxFixCeny, resources.GetString("checkBoxFixCeny.ToolTipTitle"));
            // 
            // radioButtonPKVDleOC
            // 
            resources.ApplyResources(this.radioButtonPKVDleOC, "radioButtonPKVDleOC");
            this.radioButtonPKVDleOC.Checked = true;
            this.errorProvider.SetError(this.radioButtonPKVDleOC, resources.GetString("radioButtonPKVDleOC.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButtonPKVDleOC, resources.GetString("radioButtonPKVDleOC.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButtonPKVDleOC, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButtonPKVDleOC.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButtonPKVDleOC, resources.GetString("radioButtonPKVDleOC.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButtonPKVDleOC, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonPKVDleOC.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButtonPKVDleOC, ((int)(resources.GetObject("radioButtonPKVDleOC.IconPadding"))));
            this.radioButtonPKVDleOC.Name = "radioButtonPKVDleOC";
            this.helpProvider.SetShowHelp(this.radioButtonPKVDleOC, ((bool)(resources.GetObject("radioButtonPKVDleOC.ShowHelp"))));
            this.radioButtonPKVDleOC.TabStop = true;
            this.toolTip.SetToolTip(this.radioButtonPKVDleOC, resources.GetString("radioButtonPKVDleOC.ToolTip"));
            this.toolTip1.SetToolTip(this.radioButtonPKVDleOC, resources.GetString("radioButtonPKVDleOC.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.radioButtonPKVDleOC, resources.GetString("radioButtonPKVDleOC.ToolTipTitle"));
            this.radioButtonPKVDleOC.CheckedChanged += new System.EventHandler(this.radioButtonPKVDleOC_CheckedChanged);
            // 
            // radioButtonNCCenouSubd
            // 
            resources.ApplyResources(this.radioButtonNCCenouSubd, "radioButtonNCCenouSubd");
            this.errorProvider.SetError(this.radioButtonNCCenouSubd, resources.GetString("radioButtonNCCenouSubd.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButtonNCCenouSubd, resources.GetString("radioButtonNCCenouSubd.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButtonNCCenouSubd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButtonNCCenouSubd.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButtonNCCenouSubd, resources.GetString("radioButtonNCCenouSubd.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButtonNCCenouSubd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonNCCenouSubd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButtonNCCenouSubd, ((int)(resources.GetObject("radioButtonNCCenouSubd.IconPadding"))));
            this.radioButtonNCCenouSubd.Name = "radioButtonNCCenouSubd";
            this.helpProvider.SetShowHelp(this.radioButtonNCCenouSubd, ((bool)(resources.GetObject("radioButtonNCCenouSubd.ShowHelp"))));
            this.radioButtonNCCenouSubd.TabStop = true;
            this.toolTip.SetToolTip(this.radioButtonNCCenouSubd, resources.GetString("radioButtonNCCenouSubd.ToolTip"));
            this.toolTip1.SetToolTip(this.radioButtonNCCenouSubd, resources.GetString("radioButtonNCCenouSubd.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.radioButtonNCCenouSubd, resources.GetString("radioButtonNCCenouSubd.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.asPanelZakazka);
            this.panel1.Controls.Add(this.checkBoxFixCeny);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // asPanelZakazka
            // 
            resources.ApplyResources(this.asPanelZakazka, "asPanelZakazka");
            this.asPanelZakazka.BackColor = System.Drawing.Color.White;
            this.asPanelZakazka.Controls.Add(this.label1);
            this.asPanelZakazka.Controls.Add(this.rbZakPridat);
            this.asPanelZakazka.Controls.Add(this.rbZakZalozit);
            this.asPanelZakazka.Controls.Add(this.txtZnackaNoveZak);
            this.asPanelZakazka.Controls.Add(this.cmbVyberZak);
            this.asPanelZakazka.Controls.Add(this.txtNazevNoveZak);
            this.asPanelZakazka.Controls.Add(this.label3);
            this.errorProvider.SetError(this.asPanelZakazka, resources.GetString("asPanelZakazka.Error"));
            this.asPanelZakazka.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelZakazka, resources.GetString("asPanelZakazka.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelZakazka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelZakazka.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelZakazka, resources.GetString("asPanelZakazka.HelpString"));
            this.asPanelZakazka.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelZakazka.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderBorderExtended;
            this.errorProvider.SetIconAlignment(this.asPanelZakazka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelZakazka.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelZakazka, ((int)(resources.GetObject("asPanelZakazka.IconPadding"))));
            this.asPanelZakazka.Name = "asPanelZakazka";
            this.helpProvider.SetShowHelp(this.asPanelZakazka, ((bool)(resources.GetObject("asPanelZakazka.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelZakazka, resources.GetString("asPanelZakazka.ToolTip"));
            this.toolTip1.SetToolTip(this.asPanelZakazka, resources.GetString("asPanelZakazka.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.asPanelZakazka, resources.GetString("asPanelZakazka.ToolTipTitle"));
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
            // rbZakPridat
            // 
            resources.ApplyResources(this.rbZakPridat, "rbZakPridat");
            this.rbZakPridat.Checked = true;
            this.errorProvider.SetError(this.rbZakPridat, resources.GetString("rbZakPridat.Error"));
            this.helpProvider.SetHelpKeyword(this.rbZakPridat, resources.GetString("rbZakPridat.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbZakPridat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbZakPridat.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbZakPridat, resources.GetString("rbZakPridat.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbZakPridat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbZakPridat.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbZakPridat, ((int)(resources.GetObject("rbZakPridat.IconPadding"))));
            this.rbZakPridat.Name = "rbZakPridat";
            this.helpProvider.SetShowHelp(this.rbZakPridat, ((bool)(resources.GetObject("rbZakPridat.ShowHelp"))));
            this.rbZakPridat.TabStop = true;
            this.toolTip.SetToolTip(this.rbZakPridat, resources.GetString("rbZakPridat.ToolTip"));
            this.toolTip1.SetToolTip(this.rbZakPridat, resources.GetString("rbZakPridat.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.rbZakPridat, resources.GetString("rbZakPridat.ToolTipTitle"));
            this.rbZakPridat.CheckedChanged += new System.EventHandler(this.rbZakZalozit_CheckedChanged);
            // 
            // rbZakZalozit
            // 
            resources.ApplyResources(this.rbZakZalozit, "rbZakZalozit");
            this.errorProvider.SetError(this.rbZakZalozit, resources.GetString("rbZakZalozit.Error"));
            this.helpProvider.SetHelpKeyword(this.rbZakZalozit, resources.GetString("rbZakZalozit.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbZakZalozit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbZakZalozit.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbZakZalozit, resources.GetString("rbZakZalozit.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbZakZalozit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbZakZalozit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbZakZalozit, ((int)(resources.GetObject("rbZakZalozit.IconPadding"))));
            this.rbZakZalozit.Name = "rbZakZalozit";
            this.helpProvider.SetShowHelp(this.rbZakZalozit, ((bool)(resources.GetObject("rbZakZalozit.ShowHelp"))));
            this.toolTip.SetToolTip(this.rbZakZalozit, resources.GetString("rbZakZalozit.ToolTip"));
            this.toolTip1.SetToolTip(this.rbZakZalozit, resources.GetString("rbZakZalozit.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.rbZakZalozit, resources.GetString("rbZakZalozit.ToolTipTitle"));
            this.rbZakZalozit.CheckedChanged += new System.EventHandler(this.rbZakZalozit_CheckedChanged);
            // 
            // txtZnackaNoveZak
            // 
            resources.ApplyResources(this.txtZnackaNoveZak, "txtZnackaNoveZak");
            this.txtZnackaNoveZak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveZak.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnackaNoveZak.EmptyORFull = true;
            this.errorProvider.SetError(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.Error"));
            this.txtZnackaNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.txtZnackaNoveZak, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtZnackaNoveZak.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.HelpString"));
            this.errorProvider.SetIconAlignment(this.txtZnackaNoveZak, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtZnackaNoveZak.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtZnackaNoveZak, ((int)(resources.GetObject("txtZnackaNoveZak.IconPadding"))));
            this.txtZnackaNoveZak.MaxLength = 15;
            this.txtZnackaNoveZak.Multiline = false;
            this.txtZnackaNoveZak.Name = "txtZnackaNoveZak";
            this.txtZnackaNoveZak.PasswordChar = '\0';
            this.txtZnackaNoveZak.ReadOnly = false;
            this.txtZnackaNoveZak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtZnackaNoveZak, ((bool)(resources.GetObject("txtZnackaNoveZak.ShowHelp"))));
            this.txtZnackaNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnackaNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip1.SetToolTip(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.ToolTip"));
            this.toolTip.SetToolTip(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.ToolTipTitle"));
            // 
            // cmbVyberZak
            // 
            resources.ApplyResources(this.cmbVyberZak, "cmbVyberZak");
            this.cmbVyberZak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cmbVyberZak, resources.GetString("cmbVyberZak.Error"));
            this.helpProvider.SetHelpKeyword(this.cmbVyberZak, resources.GetString("cmbVyberZak.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cmbVyberZak, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cmbVyberZak.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cmbVyberZak, resources.GetString("cmbVyberZak.HelpString"));
            this.errorProvider.SetIconAlignment(this.cmbVyberZak, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbVyberZak.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cmbVyberZak, ((int)(resources.GetObject("cmbVyberZak.IconPadding"))));
            this.cmbVyberZak.Name = "cmbVyberZak";
            this.helpProvider.SetShowHelp(this.cmbVyberZak, ((bool)(resources.GetObject("cmbVyberZak.ShowHelp"))));
            this.toolTip.SetToolTip(this.cmbVyberZak, resources.GetString("cmbVyberZak.ToolTip"));
            this.toolTip1.SetToolTip(this.cmbVyberZak, resources.GetString("cmbVyberZak.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.cmbVyberZak, resources.GetString("cmbVyberZak.ToolTipTitle"));
            // 
            // txtNazevNoveZak
            // 
            resources.ApplyResources(this.txtNazevNoveZak, "txtNazevNoveZak");
            this.txtNazevNoveZak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveZak.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazevNoveZak.EmptyORFull = true;
            this.errorProvider.SetError(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.Error"));
            this.txtNazevNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.txtNazevNoveZak, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtNazevNoveZak.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.HelpString"));
            this.errorProvider.SetIconAlignment(this.txtNazevNoveZak, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtNazevNoveZak.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtNazevNoveZak, ((int)(resources.GetObject("txtNazevNoveZak.IconPadding"))));
            this.txtNazevNoveZak.MaxLength = 60;
            this.txtNazevNoveZak.Multiline = false;
            this.txtNazevNoveZak.Name = "txtNazevNoveZak";
            this.txtNazevNoveZak.PasswordChar = '\0';
            this.txtNazevNoveZak.ReadOnly = false;
            this.txtNazevNoveZak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtNazevNoveZak, ((bool)(resources.GetObject("txtNazevNoveZak.ShowHelp"))));
            this.txtNazevNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazevNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip1.SetToolTip(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.ToolTip"));
            this.toolTip.SetToolTip(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.ToolTipTitle"));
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.asPanelCenaSubd, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.asPanelTypCeny2, 0, 1);
            this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            this.toolTip1.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // asPanelCenaSubd
            // 
            resources.ApplyResources(this.asPanelCenaSubd, "asPanelCenaSubd");
            this.asPanelCenaSubd.BackColor = System.Drawing.Color.White;
            this.asPanelCenaSubd.Controls.Add(this.radioButtonPKVDleOC);
            this.asPanelCenaSubd.Controls.Add(this.radioButtonNCCenouSubd);
            this.errorProvider.SetError(this.asPanelCenaSubd, resources.GetString("asPanelCenaSubd.Error"));
            this.asPanelCenaSubd.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelCenaSubd, resources.GetString("asPanelCenaSubd.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelCenaSubd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelCenaSubd.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelCenaSubd, resources.GetString("asPanelCenaSubd.HelpString"));
            this.asPanelCenaSubd.HomeLocation = new System.Drawing.Point(255, 173);
            this.asPanelCenaSubd.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderBorderExtended;
            this.errorProvider.SetIconAlignment(this.asPanelCenaSubd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelCenaSubd.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelCenaSubd, ((int)(resources.GetObject("asPanelCenaSubd.IconPadding"))));
            this.asPanelCenaSubd.Name = "asPanelCenaSubd";
            this.helpProvider.SetShowHelp(this.asPanelCenaSubd, ((bool)(resources.GetObject("asPanelCenaSubd.ShowHelp"))));
            this.toolTip1.SetToolTip(this.asPanelCenaSubd, resources.GetString("asPanelCenaSubd.ToolTip"));
            this.toolTip.SetToolTip(this.asPanelCenaSubd, resources.GetString("asPanelCenaSubd.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.asPanelCenaSubd, resources.GetString("asPanelCenaSubd.ToolTipTitle"));
            // 
            // asPanelTypCeny2
            // 
            resources.ApplyResources(this.asPanelTypCeny2, "asPanelTypCeny2");
            this.asPanelTypCeny2.BackColor = System.Drawing.Color.White;
            this.asPanelTypCeny2.Controls.Add(this.radioButtonKalkulovana);
            this.asPanelTypCeny2.Controls.Add(this.radioButtonPrima);
            this.errorProvider.SetError(this.asPanelTypCeny2, resources.GetString("asPanelTypCeny2.Error"));
            this.asPanelTypCeny2.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelTypCeny2, resources.GetString("asPanelTypCeny2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelTypCeny2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelTypCeny2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelTypCeny2, resources.GetString("asPanelTypCeny2.HelpString"));
            this.asPanelTypCeny2.HomeLocation = new System.Drawing.Point(16, 173);
            this.asPanelTypCeny2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderBorderExtended;
            this.errorProvider.SetIconAlignment(this.asPanelTypCeny2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelTypCeny2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelTypCeny2, ((int)(resources.GetObject("asPanelTypCeny2.IconPadding"))));
            this.asPanelTypCeny2.Name = "asPanelTypCeny2";
            this.helpProvider.SetShowHelp(this.asPanelTypCeny2, ((bool)(resources.GetObject("asPanelTypCeny2.ShowHelp"))));
            this.toolTip1.SetToolTip(this.asPanelTypCeny2, resources.GetString("asPanelTypCeny2.ToolTip"));
            this.toolTip.SetToolTip(this.asPanelTypCeny2, resources.GetString("asPanelTypCeny2.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.asPanelTypCeny2, resources.GetString("asPanelTypCeny2.ToolTipTitle"));
            // 
            // radioButtonKalkulovana
            // 
            resources.ApplyResources(this.radioButtonKalkulovana, "radioButtonKalkulovana");
            this.radioButtonKalkulovana.Checked = true;
            this.errorProvider.SetError(this.radioButtonKalkulovana, resources.GetString("radioButtonKalkulovana.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButtonKalkulovana, resources.GetString("radioButtonKalkulovana.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButtonKalkulovana, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButtonKalkulovana.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButtonKalkulovana, resources.GetString("radioButtonKalkulovana.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButtonKalkulovana, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonKalkulovana.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButtonKalkulovana, ((int)(resources.GetObject("radioButtonKalkulovana.IconPadding"))));
            this.radioButtonKalkulovana.Name = "radioButtonKalkulovana";
            this.helpProvider.SetShowHelp(this.radioButtonKalkulovana, ((bool)(resources.GetObject("radioButtonKalkulovana.ShowHelp"))));
            this.radioButtonKalkulovana.TabStop = true;
            this.toolTip.SetToolTip(this.radioButtonKalkulovana, resources.GetString("radioButtonKalkulovana.ToolTip"));
            this.toolTip1.SetToolTip(this.radioButtonKalkulovana, resources.GetString("radioButtonKalkulovana.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.radioButtonKalkulovana, resources.GetString("radioButtonKalkulovana.ToolTipTitle"));
            // 
            // radioButtonPrima
            // 
            resources.ApplyResources(this.radioButtonPrima, "radioButtonPrima");
            this.errorProvider.SetError(this.radioButtonPrima, resources.GetString("radioButtonPrima.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButtonPrima, resources.GetString("radioButtonPrima.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButtonPrima, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButtonPrima.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButtonPrima, resources.GetString("radioButtonPrima.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButtonPrima, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonPrima.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButtonPrima, ((int)(resources.GetObject("radioButtonPrima.IconPadding"))));
            this.radioButtonPrima.Name = "radioButtonPrima";
            this.helpProvider.SetShowHelp(this.radioButtonPrima, ((bool)(resources.GetObject("radioButtonPrima.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButtonPrima, resources.GetString("radioButtonPrima.ToolTip"));
            this.toolTip1.SetToolTip(this.radioButtonPrima, resources.GetString("radioButtonPrima.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.radioButtonPrima, resources.GetString("radioButtonPrima.ToolTipTitle"));
            this.radioButtonPrima.CheckedChanged += new System.EventHandler(this.radioButtonPrima_CheckedChanged);
            // 
            // ucVolbyImportuv7Nabidk
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucVolbyImportuv7Nabidk";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.asPanelZakazka.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.asPanelCenaSubd.ResumeLayout(false);
            this.asPanelTypCeny2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion



        private void rbZakZalozit_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Vrací nastavení konfigurace pro majipulaci s importem
        /// </summary>
        public IImportHelper impHelper
        {
            get
            {
                // The helper is fetched from the rozpočet module on first use and cached, so later
                // calls reuse the same instance.
                if (_impHelper == null)
                {
                    ImodulRozpocet modul = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();

                    _impHelper = modul.VratImportHelper;

                    return _impHelper;
                }
                else
                    return _impHelper;
            }

        }

        public void Init(TYP_UZLU volanoOdkud, Object kodVolano, Object kodUtvaru)
        {
            // The arguments are stored first because NaplnKonfImportu later reads kodUtvaru from
            // these fields.
            this.volanoOdkud = volanoOdkud;
            this.kodUtvaru = kodUtvaru;
            this.kodVolano = kodVolano;

            //Načtení sady zakázek, kam je možné přidávat
            DataSet dsData = null;
            // A null DataSet here would throw at the Tables access on the next step.
            dsData = impHelper.VratDSVolebImportuNabid();
 


            // The combo is filled from the second table, so the returned DataSet must hold at
            // least two tables.
            cmbVyberZak.FillCombo(dsData.Tables[1]);


            //Odsud se přidává ke konkrétní zakázce - nelze jí založit
            if (kodUtvaru == null)
            {
                // Without a unit code only adding to an existing job is possible; the step on the
                // call source below keeps this choice.
                rbZakZalozit.Enabled = false;
                rbZakPridat.Checked = true;
            }
            // v případě že ji chceme založit a už je obsazena předpokládáme že pouze přidáváme a ne zakládáme - nelze zmanipulovat s názvem !!!
            else if (volanoOdkud == TYP_UZLU.ASPE)
            {
                
                // Only the ASPE source re-enables create mode; other sources with a unit code
                // leave Enabled as the designer or an earlier Init set it.
                rbZakZalozit.Enabled = true;
            }
            //Kontrola na existenci zakázek do kterých je možné importovat
            if(ExistujeVubecNejakaZakazka()){
                cmbVyberZak.Enabled = true;
            }
            else
            {
                cmbVyberZak.Enabled = false;
                
            }

            //Odsud se přidává ke konkrétní zakázce - nelze jí založit
            if (volanoOdkud == TYP_UZLU.OC_STOP || volanoOdkud == TYP_UZLU.POLOZKY_EXTERNI_NABIDKY)
            {
                // This check runs after the unit-code branch, so these sources end in add mode
                // even with a non-null kodUtvaru. Example: OC_STOP with kodUtvaru 7 checks
                // rbZakPridat; ASPE with kodUtvaru 7 falls to the next branch and checks
                // rbZakZalozit; ASPE with null kodUtvaru keeps add mode from the first branch.
                rbZakPridat.Checked = true;
                // Unboxing to Int32 needs kodVolano to hold a boxed int; any other type throws
                // InvalidCastException.
                cmbVyberZak.ZvolPodlePoleVTab("hodnota", (Int32)kodVolano); //Výbec předpřipravené
            
            }
            else if (kodUtvaru != null)
            {
                // Any other call source with a unit code starts in "create new job" mode, even
                // when the combo is enabled.
                rbZakZalozit.Checked = true;
            }
        }
        /// <summary>
        /// funkce pro ověření že tabulce zakazky už jsou nějaké zakázky do kterých se dá importovat
        /// </summary>
        /// <returns></returns>
        private bool ExistujeVubecNejakaZakazka()
        {
            return true;
        }

        /// <summary>
        /// funkce pro ověření že tabulce zakazky už jsou nějaké zakázky
        /// </summary>
        /// <returns></returns>
        private bool ImportObsahujeExistujiciZak(string Utv)
        {
          
            // Single quotes are doubled so a mark such as O'B becomes the one literal 'O''B' in
            // the condition.
            object kod_zakazky = impHelper.VratHodnotu("kod", "r_zakazky", "znacka='" + Utv.ToString().Replace("'", "''") + "'"); 
                // Any non-null value counts as a match, including an empty or zero code.
                if (kod_zakazky == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            
        }

        /// <summary>
        /// Naplní konfiguraci importu podle hodnot formuláře
        /// </summary>
        /// <param name="ki"></param>
        public void NaplnKonfImportu(KonfImportuNab ki)
        {
            // Only one of the two radio buttons can be checked here. The fields of the other mode
            // are set explicitly, so a reused config object keeps no stale values.
            if (rbZakPridat.Checked)
            {
                ki.znacka = string.Empty;
                ki.nazev = string.Empty;
                ki.KodExUtvaru = kodUtvaru;
              
                // VybranaHodnota is read as an int, the code of the combo row the user picked.
                int kodZAK = cmbVyberZak.VybranaHodnota;
                // Adding to an existing job is passed on as an OC_STOP node with the code chosen
                // in the combo.
                ki.typ_uzlu_volano = TYP_UZLU.OC_STOP;
                ki.kod_uzlu_volano = kodZAK;

            }

            if (rbZakZalozit.Checked)
            {
                ki.typ_uzlu_volano = TYP_UZLU.ASPE;
                // A new job is passed on as an ASPE node under kodUtvaru, with the typed mark (max
                // 15 chars) and name (max 60 chars).
                ki.kod_uzlu_volano = kodUtvaru;
                ki.KodExUtvaru = kodUtvaru;
                ki.znacka = txtZnackaNoveZak.Text;
                ki.nazev = txtNazevNoveZak.Text;
            }
            // The value is read even while asPanelCenaSubd is hidden by choosing Prima, so a
            // hidden NC choice still reaches the config.
            if (radioButtonNCCenouSubd.Checked)
            {
                ki.NCcenouSubd = true;
            }
            else
            {
                ki.NCcenouSubd = false;
            }

            // Kalkulovana gives the formula-based calculated price. Every other choice falls back
            // to the price from OC.
            ki.typ_var = radioButtonKalkulovana.Checked
                ? TypCeny_Varianta.CenaDleVzorceAVypocitanaa
                : TypCeny_Varianta.CenaDleOC;
            // After choosing NC for subcontracts this is always true, because the handler below
            // checks and locks the box.
            ki.FixCeny = checkBoxFixCeny.Checked;
        }

        private void radioButtonPKVDleOC_CheckedChanged(object sender, EventArgs e)
        {
            // The two buttons share asPanelCenaSubd, so this handler also fires when NCCenouSubd
            // gets checked and PKVDleOC is cleared.
            if (radioButtonPKVDleOC.Checked)
            {
                checkBoxFixCeny.Enabled = true;
            }
            else
            {
                // When subcontract items take the NC price, fixed prices are forced on and locked.
                // Selecting PKVDleOC again only unlocks the box and leaves it checked.
                checkBoxFixCeny.Checked = true;
                checkBoxFixCeny.Enabled = false;
            }
        }

        /// <summary>
        /// Only Prima has this handler, but checking Kalkulovana clears Prima in the same panel and
        /// so fires it too.
        /// </summary>
        private void radioButtonPrima_CheckedChanged(object sender, EventArgs e)
        {
            // The subcontract pricing panel only applies to the calculated price type, so it is
            // hidden while Prima is selected.
            asPanelCenaSubd.Visible = !radioButtonPrima.Checked;
        }
    }
}
