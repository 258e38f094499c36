using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using Crownwood.Magic.Controls;
using C1.Win.C1FlexGrid;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.modulAspe.ImportRozpoctu;
using AspeClient.modulAspe.Akce;
using AspeClient.Tools;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using C1.Win.C1List;
using System.Xml.Xsl;
using AspeClient.modulAspe.HromadneAkce;
using AspeClient.modulAspe.ImportRozpoctu.iA8;

namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImp_v8 : AspeBaseForm
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImp_v8));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.PanelSkupiny = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbBezSkupin = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbseSkupinamy = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.asPanelBezZatrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbBezZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSeZatridenim = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZakazka = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label4 = new System.Windows.Forms.Label();
            this.rbZakPridat = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZakZalozit = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.txtZnackaNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cmbVyberZak = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.txtNazevNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.txtZnackaNoveVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.txtNazevNoveVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.chkBoxPonFixCenu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelImportovat = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbPouzeSkupinyPolozek = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBkategPolozek = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonJenDodatky = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonZRVcetneDod = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonZaklRozp = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbBezkateg = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSKategoriemy = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this._flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.labelImpStavba = new System.Windows.Forms.Label();
            this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.TreeVJRBU = new System.Windows.Forms.TreeView();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel4 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.ucZamUtvaru1 = new AspeClient.modulAspe.ImportRozpoctu.iA8.ucZameny8();
            this.wizardPage6 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel5 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.tbNahrazeniKVaSR = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tpKV = new System.Windows.Forms.TabPage();
            this.flexPKV = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tpKL = new System.Windows.Forms.TabPage();
            this.flexPSR = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPageZamVzorcu = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel6 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.ucNahrazeniPKVaPSR1 = new AspeClient.modulAspe.Akce.ucNahrazeniPKVaPSR();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.openFileDialogImpv8 = new System.Windows.Forms.OpenFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Timers.Timer();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.PanelSkupiny.SuspendLayout();
            this.panel1.SuspendLayout();
            this.asPanelBezZatrideni.SuspendLayout();
            this.asPanelZakazka.SuspendLayout();
            this.asPanelImportovat.SuspendLayout();
            this.panel2.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.aspePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._flex)).BeginInit();
            this.wizardPage5.SuspendLayout();
            this.aspePanel3.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.aspePanel4.SuspendLayout();
            this.wizardPage6.SuspendLayout();
            this.aspePanel5.SuspendLayout();
            this.tbNahrazeniKVaSR.SuspendLayout();
            this.tpKV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexPKV)).BeginInit();
            this.tpKL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexPSR)).BeginInit();
            this.wizardPageZamVzorcu.SuspendLayout();
            this.aspePanel6.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 2;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage5,
            this.wizardPage3,
            this.wizardPage6,
            this.wizardPageZamVzorcu,
            this.wizardPage4});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wizardControl1_MouseDown);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.tableLayoutPanel1);
            this.wizardPage1.Controls.Add(this.button2);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.PanelSkupiny, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.asPanelBezZatrideni, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.asPanelZakazka, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.asPanelImportovat, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // PanelSkupiny
            // 
            this.PanelSkupiny.BackColor = System.Drawing.Color.White;
            this.PanelSkupiny.Controls.Add(this.rbBezSkupin);
            this.PanelSkupiny.Controls.Add(this.rbseSkupinamy);
            resources.ApplyResources(this.PanelSkupiny, "PanelSkupiny");
            this.PanelSkupiny.HeaderHeight = 24;
            this.PanelSkupiny.HomeLocation = new System.Drawing.Point(16, 424);
            this.PanelSkupiny.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.PanelSkupiny.Name = "PanelSkupiny";
            this.helpProvider.SetShowHelp(this.PanelSkupiny, ((bool)(resources.GetObject("PanelSkupiny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.PanelSkupiny, resources.GetString("PanelSkupiny.ToolTipTitle"));
            // 
            // rbBezSkupin
            // 
            resources.ApplyResources(this.rbBezSkupin, "rbBezSkupin");
            this.rbBezSkupin.Name = "rbBezSkupin";
            this.helpProvider.SetShowHelp(this.rbBezSkupin, ((bool)(resources.GetObject("rbBezSkupin.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbBezSkupin, resources.GetString("rbBezSkupin.ToolTipTitle"));
            this.rbBezSkupin.UseVisualStyleBackColor = true;
            // 
            // rbseSkupinamy
            // 
            resources.ApplyResources(this.rbseSkupinamy, "rbseSkupinamy");
            this.rbseSkupinamy.Checked = true;
            this.rbseSkupinamy.Name = "rbseSkupinamy";
            this.helpProvider.SetShowHelp(this.rbseSkupinamy, ((bool)(resources.GetObject("rbseSkupinamy.ShowHelp"))));
            this.rbseSkupinamy.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbseSkupinamy, resources.GetString("rbseSkupinamy.ToolTipTitle"));
            this.rbseSkupinamy.UseVisualStyleBackColor = true;
            this.rbseSkupinamy.CheckedChanged += new System.EventHandler(this.rbseSkupinamy_CheckedChanged);
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ucAutoLookSoubor);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookSoubor.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CiselnikVyrobnichSkupin;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_Dodavatel_OnThreeDotButtonClick);
            // 
            // asPanelBezZatrideni
            // 
            this.asPanelBezZatrideni.BackColor = System.Drawing.Color.White;
            this.asPanelBezZatrideni.Controls.Add(this.rbBezZatrideni);
            this.asPanelBezZatrideni.Controls.Add(this.rbSeZatridenim);
            resources.ApplyResources(this.asPanelBezZatrideni, "asPanelBezZatrideni");
            this.asPanelBezZatrideni.HeaderHeight = 24;
            this.asPanelBezZatrideni.HomeLocation = new System.Drawing.Point(16, 347);
            this.asPanelBezZatrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelBezZatrideni.Name = "asPanelBezZatrideni";
            this.helpProvider.SetShowHelp(this.asPanelBezZatrideni, ((bool)(resources.GetObject("asPanelBezZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelBezZatrideni, resources.GetString("asPanelBezZatrideni.ToolTipTitle"));
            // 
            // rbBezZatrideni
            // 
            resources.ApplyResources(this.rbBezZatrideni, "rbBezZatrideni");
            this.rbBezZatrideni.Name = "rbBezZatrideni";
            this.helpProvider.SetShowHelp(this.rbBezZatrideni, ((bool)(resources.GetObject("rbBezZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbBezZatrideni, resources.GetString("rbBezZatrideni.ToolTipTitle"));
            this.rbBezZatrideni.UseVisualStyleBackColor = true;
            // 
            // rbSeZatridenim
            // 
            resources.ApplyResources(this.rbSeZatridenim, "rbSeZatridenim");
            this.rbSeZatridenim.Checked = true;
            this.rbSeZatridenim.Name = "rbSeZatridenim";
            this.helpProvider.SetShowHelp(this.rbSeZatridenim, ((bool)(resources.GetObject("rbSeZatridenim.ShowHelp"))));
            this.rbSeZatridenim.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbSeZatridenim, resources.GetString("rbSeZatridenim.ToolTipTitle"));
            this.rbSeZatridenim.UseVisualStyleBackColor = true;
            this.rbSeZatridenim.CheckedChanged += new System.EventHandler(this.rbSeZatridenim_CheckedChanged);
            // 
            // asPanelZakazka
            // 
            this.asPanelZakazka.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.asPanelZakazka, 2);
            this.asPanelZakazka.Controls.Add(this.label4);
            this.asPanelZakazka.Controls.Add(this.rbZakPridat);
            this.asPanelZakazka.Controls.Add(this.rbZakZalozit);
            this.asPanelZakazka.Controls.Add(this.txtZnackaNoveZak);
            this.asPanelZakazka.Controls.Add(this.cmbVyberZak);
            this.asPanelZakazka.Controls.Add(this.txtNazevNoveZak);
            this.asPanelZakazka.Controls.Add(this.txtZnackaNoveVar);
            this.asPanelZakazka.Controls.Add(this.txtNazevNoveVar);
            this.asPanelZakazka.Controls.Add(this.chkBoxPonFixCenu);
            resources.ApplyResources(this.asPanelZakazka, "asPanelZakazka");
            this.asPanelZakazka.HeaderHeight = 24;
            this.asPanelZakazka.HomeLocation = new System.Drawing.Point(16, 44);
            this.asPanelZakazka.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelZakazka.Name = "asPanelZakazka";
            this.helpProvider.SetShowHelp(this.asPanelZakazka, ((bool)(resources.GetObject("asPanelZakazka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZakazka, resources.GetString("asPanelZakazka.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // rbZakPridat
            // 
            resources.ApplyResources(this.rbZakPridat, "rbZakPridat");
            this.rbZakPridat.Name = "rbZakPridat";
            this.helpProvider.SetShowHelp(this.rbZakPridat, ((bool)(resources.GetObject("rbZakPridat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbZakPridat, resources.GetString("rbZakPridat.ToolTipTitle"));
            this.rbZakPridat.CheckedChanged += new System.EventHandler(this.rbZakPridat_CheckedChanged);
            // 
            // rbZakZalozit
            // 
            resources.ApplyResources(this.rbZakZalozit, "rbZakZalozit");
            this.rbZakZalozit.Checked = true;
            this.rbZakZalozit.Name = "rbZakZalozit";
            this.helpProvider.SetShowHelp(this.rbZakZalozit, ((bool)(resources.GetObject("rbZakZalozit.ShowHelp"))));
            this.rbZakZalozit.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbZakZalozit, resources.GetString("rbZakZalozit.ToolTipTitle"));
            // 
            // txtZnackaNoveZak
            // 
            this.txtZnackaNoveZak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveZak.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnackaNoveZak.EmptyORFull = true;
            resources.ApplyResources(this.txtZnackaNoveZak, "txtZnackaNoveZak");
            this.txtZnackaNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnackaNoveZak.MaxLength = 15;
            this.txtZnackaNoveZak.Multiline = false;
            this.txtZnackaNoveZak.Name = "txtZnackaNoveZak";
            this.txtZnackaNoveZak.PasswordChar = '\0';
            this.txtZnackaNoveZak.PovinnePole = false;
            this.txtZnackaNoveZak.ReadOnly = false;
            this.txtZnackaNoveZak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtZnackaNoveZak, ((bool)(resources.GetObject("txtZnackaNoveZak.ShowHelp"))));
            this.txtZnackaNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnackaNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtZnackaNoveZak, resources.GetString("txtZnackaNoveZak.ToolTipTitle"));
            // 
            // cmbVyberZak
            // 
            this.cmbVyberZak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbVyberZak, "cmbVyberZak");
            this.cmbVyberZak.Name = "cmbVyberZak";
            this.helpProvider.SetShowHelp(this.cmbVyberZak, ((bool)(resources.GetObject("cmbVyberZak.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbVyberZak, resources.GetString("cmbVyberZak.ToolTipTitle"));
            // 
            // txtNazevNoveZak
            // 
            this.txtNazevNoveZak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveZak.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazevNoveZak.EmptyORFull = true;
            resources.ApplyResources(this.txtNazevNoveZak, "txtNazevNoveZak");
            this.txtNazevNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazevNoveZak.MaxLength = 100;
            this.txtNazevNoveZak.Multiline = false;
            this.txtNazevNoveZak.Name = "txtNazevNoveZak";
            this.txtNazevNoveZak.PasswordChar = '\0';
            this.txtNazevNoveZak.PovinnePole = false;
            this.txtNazevNoveZak.ReadOnly = false;
            this.txtNazevNoveZak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtNazevNoveZak, ((bool)(resources.GetObject("txtNazevNoveZak.ShowHelp"))));
            this.txtNazevNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazevNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtNazevNoveZak, resources.GetString("txtNazevNoveZak.ToolTipTitle"));
            // 
            // txtZnackaNoveVar
            // 
            this.txtZnackaNoveVar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveVar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnackaNoveVar.EmptyORFull = true;
            resources.ApplyResources(this.txtZnackaNoveVar, "txtZnackaNoveVar");
            this.txtZnackaNoveVar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnackaNoveVar.MaxLength = 15;
            this.txtZnackaNoveVar.Multiline = false;
            this.txtZnackaNoveVar.Name = "txtZnackaNoveVar";
            this.txtZnackaNoveVar.PasswordChar = '\0';
            this.txtZnackaNoveVar.PovinnePole = false;
            this.txtZnackaNoveVar.ReadOnly = false;
            this.txtZnackaNoveVar.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtZnackaNoveVar, ((bool)(resources.GetObject("txtZnackaNoveVar.ShowHelp"))));
            this.txtZnackaNoveVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnackaNoveVar.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtZnackaNoveVar, resources.GetString("txtZnackaNoveVar.ToolTipTitle"));
            // 
            // txtNazevNoveVar
            // 
            this.txtNazevNoveVar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveVar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazevNoveVar.EmptyORFull = true;
            resources.ApplyResources(this.txtNazevNoveVar, "txtNazevNoveVar");
            this.txtNazevNoveVar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazevNoveVar.MaxLength = 100;
            this.txtNazevNoveVar.Multiline = false;
            this.txtNazevNoveVar.Name = "txtNazevNoveVar";
            this.txtNazevNoveVar.PasswordChar = '\0';
            this.txtNazevNoveVar.PovinnePole = false;
            this.txtNazevNoveVar.ReadOnly = false;
            this.txtNazevNoveVar.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtNazevNoveVar, ((bool)(resources.GetObject("txtNazevNoveVar.ShowHelp"))));
            this.txtNazevNoveVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazevNoveVar.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtNazevNoveVar, resources.GetString("txtNazevNoveVar.ToolTipTitle"));
            // 
            // chkBoxPonFixCenu
            // 
            this.chkBoxPonFixCenu.Checked = true;
            this.chkBoxPonFixCenu.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkBoxPonFixCenu, "chkBoxPonFixCenu");
            this.chkBoxPonFixCenu.Name = "chkBoxPonFixCenu";
            this.helpProvider.SetShowHelp(this.chkBoxPonFixCenu, ((bool)(resources.GetObject("chkBoxPonFixCenu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chkBoxPonFixCenu, resources.GetString("chkBoxPonFixCenu.ToolTipTitle"));
            // 
            // asPanelImportovat
            // 
            this.asPanelImportovat.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.asPanelImportovat, 2);
            this.asPanelImportovat.Controls.Add(this.rbPouzeSkupinyPolozek);
            this.asPanelImportovat.Controls.Add(this.rBkategPolozek);
            this.asPanelImportovat.Controls.Add(this.radioButtonJenDodatky);
            this.asPanelImportovat.Controls.Add(this.radioButtonZRVcetneDod);
            this.asPanelImportovat.Controls.Add(this.radioButtonZaklRozp);
            resources.ApplyResources(this.asPanelImportovat, "asPanelImportovat");
            this.asPanelImportovat.HeaderHeight = 24;
            this.asPanelImportovat.HomeLocation = new System.Drawing.Point(16, 223);
            this.asPanelImportovat.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.asPanelImportovat.Name = "asPanelImportovat";
            this.helpProvider.SetShowHelp(this.asPanelImportovat, ((bool)(resources.GetObject("asPanelImportovat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelImportovat, resources.GetString("asPanelImportovat.ToolTipTitle"));
            // 
            // rbPouzeSkupinyPolozek
            // 
            resources.ApplyResources(this.rbPouzeSkupinyPolozek, "rbPouzeSkupinyPolozek");
            this.rbPouzeSkupinyPolozek.Name = "rbPouzeSkupinyPolozek";
            this.helpProvider.SetShowHelp(this.rbPouzeSkupinyPolozek, ((bool)(resources.GetObject("rbPouzeSkupinyPolozek.ShowHelp"))));
            this.rbPouzeSkupinyPolozek.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPouzeSkupinyPolozek, resources.GetString("rbPouzeSkupinyPolozek.ToolTipTitle"));
            this.rbPouzeSkupinyPolozek.UseVisualStyleBackColor = true;
            this.rbPouzeSkupinyPolozek.CheckedChanged += new System.EventHandler(this.rbPouzeSkupinyPolozek_CheckedChanged);
            // 
            // rBkategPolozek
            // 
            resources.ApplyResources(this.rBkategPolozek, "rBkategPolozek");
            this.rBkategPolozek.Name = "rBkategPolozek";
            this.helpProvider.SetShowHelp(this.rBkategPolozek, ((bool)(resources.GetObject("rBkategPolozek.ShowHelp"))));
            this.rBkategPolozek.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBkategPolozek, resources.GetString("rBkategPolozek.ToolTipTitle"));
            this.rBkategPolozek.UseVisualStyleBackColor = true;
            this.rBkategPolozek.CheckedChanged += new System.EventHandler(this.rBkategPolozek_CheckedChanged);
            // 
            // radioButtonJenDodatky
            // 
            resources.ApplyResources(this.radioButtonJenDodatky, "radioButtonJenDodatky");
            this.radioButtonJenDodatky.Name = "radioButtonJenDodatky";
            this.helpProvider.SetShowHelp(this.radioButtonJenDodatky, ((bool)(resources.GetObject("radioButtonJenDodatky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButtonJenDodatky, resources.GetString("radioButtonJenDodatky.ToolTipTitle"));
            // 
            // radioButtonZRVcetneDod
            // 
            resources.ApplyResources(this.radioButtonZRVcetneDod, "radioButtonZRVcetneDod");
            this.radioButtonZRVcetneDod.Name = "radioButtonZRVcetneDod";
            this.helpProvider.SetShowHelp(this.radioButtonZRVcetneDod, ((bool)(resources.GetObject("radioButtonZRVcetneDod.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButtonZRVcetneDod, resources.GetString("radioButtonZRVcetneDod.ToolTipTitle"));
            // 
            // radioButtonZaklRozp
            // 
            resources.ApplyResources(this.radioButtonZaklRozp, "radioButtonZaklRozp");
            this.radioButtonZaklRozp.Checked = true;
            this.radioButtonZaklRozp.Name = "radioButtonZaklRozp";
            this.helpProvider.SetShowHelp(this.radioButtonZaklRozp, ((bool)(resources.GetObject("radioButtonZaklRozp.ShowHelp"))));
            this.radioButtonZaklRozp.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonZaklRozp, resources.GetString("radioButtonZaklRozp.ToolTipTitle"));
            this.radioButtonZaklRozp.CheckedChanged += new System.EventHandler(this.radioButtonZaklRozp_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.rbBezkateg);
            this.panel2.Controls.Add(this.rbSKategoriemy);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.HeaderHeight = 24;
            this.panel2.HomeLocation = new System.Drawing.Point(367, 347);
            this.panel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // rbBezkateg
            // 
            resources.ApplyResources(this.rbBezkateg, "rbBezkateg");
            this.rbBezkateg.Name = "rbBezkateg";
            this.helpProvider.SetShowHelp(this.rbBezkateg, ((bool)(resources.GetObject("rbBezkateg.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbBezkateg, resources.GetString("rbBezkateg.ToolTipTitle"));
            this.rbBezkateg.UseVisualStyleBackColor = true;
            // 
            // rbSKategoriemy
            // 
            resources.ApplyResources(this.rbSKategoriemy, "rbSKategoriemy");
            this.rbSKategoriemy.Checked = true;
            this.rbSKategoriemy.Name = "rbSKategoriemy";
            this.helpProvider.SetShowHelp(this.rbSKategoriemy, ((bool)(resources.GetObject("rbSKategoriemy.ShowHelp"))));
            this.rbSKategoriemy.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbSKategoriemy, resources.GetString("rbSKategoriemy.ToolTipTitle"));
            this.rbSKategoriemy.UseVisualStyleBackColor = true;
            this.rbSKategoriemy.CheckedChanged += new System.EventHandler(this.rbSKategoriemy_CheckedChanged);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.aspePanel2);
            this.wizardPage2.Controls.Add(this.labelImpStavba);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            this.wizardPage2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wizardPage2_MouseDown);
            // 
            // aspePanel2
            // 
            resources.ApplyResources(this.aspePanel2, "aspePanel2");
            this.aspePanel2.BackColor = System.Drawing.Color.White;
            this.aspePanel2.Controls.Add(this.button5);
            this.aspePanel2.Controls.Add(this.button6);
            this.aspePanel2.Controls.Add(this.button4);
            this.aspePanel2.Controls.Add(this._flex);
            this.aspePanel2.HeaderHeight = 24;
            this.aspePanel2.HomeLocation = new System.Drawing.Point(8, 10);
            this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.aspePanel2.Name = "aspePanel2";
            this.helpProvider.SetShowHelp(this.aspePanel2, ((bool)(resources.GetObject("aspePanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel2, resources.GetString("aspePanel2.ToolTipTitle"));
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
            this.button5.Tag = "0";
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            this.button5.Click += new System.EventHandler(this.button2_Click);
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.helpProvider.SetShowHelp(this.button6, ((bool)(resources.GetObject("button6.ShowHelp"))));
            this.button6.Tag = "-1";
            this.toolTip.SetToolTipTitle(this.button6, resources.GetString("button6.ToolTipTitle"));
            this.button6.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.button4.Tag = "1";
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button2_Click);
            // 
            // _flex
            // 
            this._flex.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this._flex.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this._flex, "_flex");
            this._flex.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this._flex.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this._flex.Name = "_flex";
            this._flex.Rows.Count = 1;
            this._flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this._flex.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this._flex.ShowCursor = true;
            this._flex.ShowErrors = true;
            this.helpProvider.SetShowHelp(this._flex, ((bool)(resources.GetObject("_flex.ShowHelp"))));
            this._flex.ShowSort = false;
            this._flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("_flex.Styles"));
            this.toolTip.SetToolTipTitle(this._flex, resources.GetString("_flex.ToolTipTitle"));
            this._flex.Tree.Column = 0;
            this._flex.Tree.Indent = 15;
            this._flex.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Complete;
            this._flex.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flex_BeforeEdit);
            this._flex.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this._flex_AfterEdit);
            this._flex.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this._flex_OwnerDrawCell);
            // 
            // labelImpStavba
            // 
            resources.ApplyResources(this.labelImpStavba, "labelImpStavba");
            this.labelImpStavba.Name = "labelImpStavba";
            this.helpProvider.SetShowHelp(this.labelImpStavba, ((bool)(resources.GetObject("labelImpStavba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelImpStavba, resources.GetString("labelImpStavba.ToolTipTitle"));
            // 
            // wizardPage5
            // 
            resources.ApplyResources(this.wizardPage5, "wizardPage5");
            this.wizardPage5.Controls.Add(this.aspePanel3);
            this.wizardPage5.FullPage = false;
            this.wizardPage5.Name = "wizardPage5";
            this.helpProvider.SetShowHelp(this.wizardPage5, ((bool)(resources.GetObject("wizardPage5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
            // 
            // aspePanel3
            // 
            resources.ApplyResources(this.aspePanel3, "aspePanel3");
            this.aspePanel3.BackColor = System.Drawing.Color.White;
            this.aspePanel3.Controls.Add(this.TreeVJRBU);
            this.aspePanel3.HeaderHeight = 24;
            this.aspePanel3.HomeLocation = new System.Drawing.Point(12, 12);
            this.aspePanel3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.aspePanel3.Name = "aspePanel3";
            this.helpProvider.SetShowHelp(this.aspePanel3, ((bool)(resources.GetObject("aspePanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel3, resources.GetString("aspePanel3.ToolTipTitle"));
            // 
            // TreeVJRBU
            // 
            this.TreeVJRBU.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.TreeVJRBU, "TreeVJRBU");
            this.TreeVJRBU.Name = "TreeVJRBU";
            this.helpProvider.SetShowHelp(this.TreeVJRBU, ((bool)(resources.GetObject("TreeVJRBU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.TreeVJRBU, resources.GetString("TreeVJRBU.ToolTipTitle"));
            this.TreeVJRBU.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.TreeVJRBU.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.aspePanel4);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // aspePanel4
            // 
            resources.ApplyResources(this.aspePanel4, "aspePanel4");
            this.aspePanel4.BackColor = System.Drawing.Color.White;
            this.aspePanel4.Controls.Add(this.ucZamUtvaru1);
            this.aspePanel4.HeaderHeight = 24;
            this.aspePanel4.HomeLocation = new System.Drawing.Point(12, 10);
            this.aspePanel4.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.aspePanel4.Name = "aspePanel4";
            this.helpProvider.SetShowHelp(this.aspePanel4, ((bool)(resources.GetObject("aspePanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel4, resources.GetString("aspePanel4.ToolTipTitle"));
            // 
            // ucZamUtvaru1
            // 
            this.ucZamUtvaru1._ImportKategorii = false;
            this.ucZamUtvaru1._ImportSkupin = false;
            resources.ApplyResources(this.ucZamUtvaru1, "ucZamUtvaru1");
            this.ucZamUtvaru1.BackColor = System.Drawing.SystemColors.Control;
            this.ucZamUtvaru1.Name = "ucZamUtvaru1";
            this.helpProvider.SetShowHelp(this.ucZamUtvaru1, ((bool)(resources.GetObject("ucZamUtvaru1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucZamUtvaru1, resources.GetString("ucZamUtvaru1.ToolTipTitle"));
            // 
            // wizardPage6
            // 
            resources.ApplyResources(this.wizardPage6, "wizardPage6");
            this.wizardPage6.Controls.Add(this.aspePanel5);
            this.wizardPage6.FullPage = false;
            this.wizardPage6.Name = "wizardPage6";
            this.wizardPage6.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage6, ((bool)(resources.GetObject("wizardPage6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage6, resources.GetString("wizardPage6.ToolTipTitle"));
            // 
            // aspePanel5
            // 
            resources.ApplyResources(this.aspePanel5, "aspePanel5");
            this.aspePanel5.BackColor = System.Drawing.Color.White;
            this.aspePanel5.Controls.Add(this.tbNahrazeniKVaSR);
            this.aspePanel5.HeaderHeight = 24;
            this.aspePanel5.HomeLocation = new System.Drawing.Point(12, 10);
            this.aspePanel5.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.aspePanel5.Name = "aspePanel5";
            this.helpProvider.SetShowHelp(this.aspePanel5, ((bool)(resources.GetObject("aspePanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel5, resources.GetString("aspePanel5.ToolTipTitle"));
            // 
            // tbNahrazeniKVaSR
            // 
            resources.ApplyResources(this.tbNahrazeniKVaSR, "tbNahrazeniKVaSR");
            this.tbNahrazeniKVaSR.BackgroudColor = System.Drawing.SystemColors.Control;
            this.tbNahrazeniKVaSR.Controls.Add(this.tpKV);
            this.tbNahrazeniKVaSR.Controls.Add(this.tpKL);
            this.tbNahrazeniKVaSR.Name = "tbNahrazeniKVaSR";
            this.tbNahrazeniKVaSR.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tbNahrazeniKVaSR, ((bool)(resources.GetObject("tbNahrazeniKVaSR.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbNahrazeniKVaSR, resources.GetString("tbNahrazeniKVaSR.ToolTipTitle"));
            // 
            // tpKV
            // 
            this.tpKV.BackColor = System.Drawing.SystemColors.Control;
            this.tpKV.Controls.Add(this.flexPKV);
            resources.ApplyResources(this.tpKV, "tpKV");
            this.tpKV.Name = "tpKV";
            this.helpProvider.SetShowHelp(this.tpKV, ((bool)(resources.GetObject("tpKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpKV, resources.GetString("tpKV.ToolTipTitle"));
            // 
            // flexPKV
            // 
            this.flexPKV.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexPKV, "flexPKV");
            this.flexPKV.Name = "flexPKV";
            this.flexPKV.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.flexPKV, ((bool)(resources.GetObject("flexPKV.ShowHelp"))));
            this.flexPKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPKV.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPKV, resources.GetString("flexPKV.ToolTipTitle"));
            this.flexPKV.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPKV_CellButtonClick);
            // 
            // tpKL
            // 
            this.tpKL.BackColor = System.Drawing.SystemColors.Control;
            this.tpKL.Controls.Add(this.flexPSR);
            resources.ApplyResources(this.tpKL, "tpKL");
            this.tpKL.Name = "tpKL";
            this.helpProvider.SetShowHelp(this.tpKL, ((bool)(resources.GetObject("tpKL.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpKL, resources.GetString("tpKL.ToolTipTitle"));
            // 
            // flexPSR
            // 
            this.flexPSR.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flexPSR, "flexPSR");
            this.flexPSR.Name = "flexPSR";
            this.flexPSR.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.flexPSR, ((bool)(resources.GetObject("flexPSR.ShowHelp"))));
            this.flexPSR.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPSR.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPSR, resources.GetString("flexPSR.ToolTipTitle"));
            this.flexPSR.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPSR_CellButtonClick);
            // 
            // wizardPageZamVzorcu
            // 
            resources.ApplyResources(this.wizardPageZamVzorcu, "wizardPageZamVzorcu");
            this.wizardPageZamVzorcu.Controls.Add(this.aspePanel6);
            this.wizardPageZamVzorcu.FullPage = false;
            this.wizardPageZamVzorcu.Name = "wizardPageZamVzorcu";
            this.wizardPageZamVzorcu.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPageZamVzorcu, ((bool)(resources.GetObject("wizardPageZamVzorcu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPageZamVzorcu, resources.GetString("wizardPageZamVzorcu.ToolTipTitle"));
            // 
            // aspePanel6
            // 
            resources.ApplyResources(this.aspePanel6, "aspePanel6");
            this.aspePanel6.BackColor = System.Drawing.Color.White;
            this.aspePanel6.Controls.Add(this.ucNahrazeniPKVaPSR1);
            this.aspePanel6.HeaderHeight = 24;
            this.aspePanel6.HomeLocation = new System.Drawing.Point(12, 10);
            this.aspePanel6.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.aspePanel6.Name = "aspePanel6";
            this.helpProvider.SetShowHelp(this.aspePanel6, ((bool)(resources.GetObject("aspePanel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel6, resources.GetString("aspePanel6.ToolTipTitle"));
            // 
            // ucNahrazeniPKVaPSR1
            // 
            this.ucNahrazeniPKVaPSR1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ucNahrazeniPKVaPSR1, "ucNahrazeniPKVaPSR1");
            this.ucNahrazeniPKVaPSR1.Name = "ucNahrazeniPKVaPSR1";
            this.helpProvider.SetShowHelp(this.ucNahrazeniPKVaPSR1, ((bool)(resources.GetObject("ucNahrazeniPKVaPSR1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucNahrazeniPKVaPSR1, resources.GetString("ucNahrazeniPKVaPSR1.ToolTipTitle"));
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.aspePanel1);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // aspePanel1
            // 
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.richTextBox1);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 10);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Name = "richTextBox1";
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // openFileDialogImpv8
            // 
            this.openFileDialogImpv8.DefaultExt = "xml";
            resources.ApplyResources(this.openFileDialogImpv8, "openFileDialogImpv8");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // timer1
            // 
            this.timer1.Interval = 1000D;
            this.timer1.SynchronizingObject = this;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker2_ProgressChanged);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // frmImp_v8
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmImp_v8";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImp_v8_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.PanelSkupiny.ResumeLayout(false);
            this.PanelSkupiny.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.asPanelBezZatrideni.ResumeLayout(false);
            this.asPanelBezZatrideni.PerformLayout();
            this.asPanelZakazka.ResumeLayout(false);
            this.asPanelZakazka.PerformLayout();
            this.asPanelImportovat.ResumeLayout(false);
            this.asPanelImportovat.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.aspePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._flex)).EndInit();
            this.wizardPage5.ResumeLayout(false);
            this.aspePanel3.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.aspePanel4.ResumeLayout(false);
            this.wizardPage6.ResumeLayout(false);
            this.aspePanel5.ResumeLayout(false);
            this.tbNahrazeniKVaSR.ResumeLayout(false);
            this.tpKV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexPKV)).EndInit();
            this.tpKL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexPSR)).EndInit();
            this.wizardPageZamVzorcu.ResumeLayout(false);
            this.aspePanel6.ResumeLayout(false);
            this.wizardPage4.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion


        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private Crownwood.Magic.Controls.WizardPage wizardPage4;
        private Crownwood.Magic.Controls.WizardPage wizardPage5;
        private Crownwood.Magic.Controls.WizardPage wizardPage6;
        private Crownwood.Magic.Controls.WizardPage wizardPageZamVzorcu;
        private Button button2;
        private C1FlexGrid _flex;
        private Label labelImpStavba;
        private Button button1;
        private OpenFileDialog openFileDialogImpv8;
        private Panel panel1;
        private Label label1;
        private ucAutoLookUpTextBox ucAutoLookSoubor;
        private AspePanel asPanelZakazka;
        private AspeRadioButton rbZakPridat;
        private AspeRadioButton rbZakZalozit;
        private AspeTextBox txtZnackaNoveZak;
        private AspeClient.SdileneCtrls.ASPEdbCombo cmbVyberZak;
        private AspeTextBox txtNazevNoveZak;
        private AspeTextBox txtZnackaNoveVar;
        private AspeTextBox txtNazevNoveVar;
        private AspeCheckBox chkBoxPonFixCenu;
        private AspePanel asPanelImportovat;
        private AspePanel panel2;
        private AspeRadioButton rbBezkateg;
        private AspeRadioButton rbSKategoriemy;
        private AspeRadioButton rBkategPolozek;
        private AspeRadioButton rbBezSkupin;
        private AspeRadioButton rbseSkupinamy;
        private AspePanel asPanelBezZatrideni;
        private AspeRadioButton rbBezZatrideni;
        private AspeRadioButton rbSeZatridenim;
        private AspePanel aspePanel1;
        private AspePanel aspePanel2;
        private AspePanel aspePanel3;
        private AspePanel aspePanel4;

        private ucZameny8 ucZamUtvaru1;
        private AspePanel aspePanel5;
        private AspePanel aspePanel6;
        private AspeRadioButton radioButtonJenDodatky;
        private AspeRadioButton radioButtonZRVcetneDod;
        private Button button5;
        private Button button6;
        private Button button4;
        private AspeRadioButton radioButtonZaklRozp;
        private AspeRadioButton rbPouzeSkupinyPolozek;
        private Label label4;
        private System.Timers.Timer timer1;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tbNahrazeniKVaSR;
        private System.Windows.Forms.TabPage tpKV;
        private C1FlexGrid flexPKV;
        private System.Windows.Forms.TabPage tpKL;
        private C1FlexGrid flexPSR;
        private TreeView TreeVJRBU;
        private ucNahrazeniPKVaPSR ucNahrazeniPKVaPSR1;
        private RichTextBox richTextBox1;
        private ImageList imageList1;
        private TableLayoutPanel tableLayoutPanel1;
        private AspePanel PanelSkupiny;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
    }
}
