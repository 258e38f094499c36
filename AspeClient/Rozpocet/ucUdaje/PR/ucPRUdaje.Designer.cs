using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.Rozpocet.ucUdaje.PR.Rekapitulace;
using AspeClient.Rozpocet.ucUdaje.PR.Realizace;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpad;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
	public partial class ucPRUdaje : ucUdajeBase
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.Rozpocet.ucUdaje.PR.ucPRUdaje));
			this.ucTechSpec2 = new AspeClient.Rozpocet.ucUdaje.PR.ucTechSpec();
			this.imageListTabControlu = new System.Windows.Forms.ImageList(this.components);
			this.tabPageOdpady = new System.Windows.Forms.TabPage();
			this.ucOdpady1 = new AspeClient.Rozpocet.ucUdaje.PR.odpady.ucodpady();
			this.tcPR = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
			this.tpZakladni = new System.Windows.Forms.TabPage();
			this.panel10 = new System.Windows.Forms.Panel();
			this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2Ex();
			this.tabPageVV = new System.Windows.Forms.TabPage();
			this.vykazVymer1 = new AspeClient.SdileneCtrls.MR.VykazVymer();
			this.tabPageRozpis2 = new System.Windows.Forms.TabPage();
			this.ucStromRozpisu21 = new AspeClient.Rozpocet.ucUdaje.PR.Rozpis.ucStromRozpisu2();
			this.tabPageDodRezim = new System.Windows.Forms.TabPage();
			this.ucPRDodRezim1 = new AspeClient.Rozpocet.ucUdaje.PR.ucPRDodRezim();
			this.button1 = new System.Windows.Forms.Button();
			this.tabPageRozpad = new System.Windows.Forms.TabPage();
			this.ucStromRozpadu1 = new AspeClient.Rozpocet.ucUdaje.PR.Rozpad.ucStromRozpadu3();
			this.tabPageRekapitulace = new System.Windows.Forms.TabPage();
			this.ucStromRekapitulace1 = new AspeClient.Rozpocet.ucUdaje.PR.Rekapitulace.ucStromRekapitulace();
			this.tabPageZatrideni = new System.Windows.Forms.TabPage();
			this.tabPageAttr = new System.Windows.Forms.TabPage();
			this.ucPRAttr1 = new AspeClient.Rozpocet.ucUdaje.PR.ucPRAttr();
			this.tabPageRealizace = new System.Windows.Forms.TabPage();
			this.ucRealizacePR = new AspeClient.Rozpocet.ucUdaje.PR.Realizace.ucPRRealizace();
			this.tabPagePoznamka = new System.Windows.Forms.TabPage();
			this.tabPagePoznamkaKalk = new System.Windows.Forms.TabPage();
			this.splitter2 = new AspeClient.Tools.mySplitter();
			this.panelUdajuHorni = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panelJazyk = new System.Windows.Forms.Panel();
			this.labelJazyk = new System.Windows.Forms.Label();
			this.dropDownPanelParametry = new AspeClient.SdileneCtrls.Expander.AspeExpander();
			this.label6 = new System.Windows.Forms.Label();
			this.tbSkupinyMereni = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
			this.bAktivityHistorie = new System.Windows.Forms.Button();
			this.bZmenaAktivity = new System.Windows.Forms.Button();
			this.lAktivita = new System.Windows.Forms.Label();
			this.aspEdbComboAktivita = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.cbProzatimniCena = new System.Windows.Forms.CheckBox();
			this.cbSkupinaPolozek = new System.Windows.Forms.ComboBox();
			this.labelSkupinaPolozek = new System.Windows.Forms.Label();
			this.labelSR = new System.Windows.Forms.Label();
			this.labelCiselnik = new System.Windows.Forms.Label();
			this.ucAutoLookSR = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			this.comboBoxTypCiselniku = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.aspEdbComboSD = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.labelSD = new System.Windows.Forms.Label();
			this.c1Drop1 = new C1.Win.C1Input.C1DropDownControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelPolozka = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.textBoxPorCislo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.ucAutoLookUpTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.LookTextBox();
			this.textBoxVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.labelDZ = new System.Windows.Forms.Label();
			this.aspeDbComboSeznamDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.labelPorCislo = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.labelNazev = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.aspeRichtTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox();
			this.dropDownPopis = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
			this.textBoxAnglPopis = new System.Windows.Forms.TextBox();
			this.textBoxCeskiPopis = new System.Windows.Forms.TextBox();
			this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
			this.panelJazykText = new System.Windows.Forms.Panel();
			this.textBoxNazev_Jazyk = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
			this.dropDownPopisJazyk = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.ddpHmoty = new AspeClient.SdileneCtrls.Expander.AspeExpander();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panelCenaVDZ = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.panelUcPrTabCenX = new System.Windows.Forms.Panel();
			this.ucPRTabCen = new AspeClient.Rozpocet.ucUdaje.PR.ucPRTabCenX();
			this.tpRealizace = new System.Windows.Forms.TabPage();
			this.tpKalkulace = new System.Windows.Forms.TabPage();
			this.tpRC = new System.Windows.Forms.TabPage();
			this.tpTELDAREL = new System.Windows.Forms.TabPage();
			this.tbKodSPP = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.c1DateEditZahajeni = new C1.Win.C1Input.C1DateEdit();
			this.c1DateEditDokonceni = new C1.Win.C1Input.C1DateEdit();
			this.tableLayoutPanel1.SuspendLayout();
			this.panelJazyk.SuspendLayout();
			this.dropDownPanelParametry.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.dropDownPopis.SuspendLayout();
			this.panelJazykText.SuspendLayout();
			this.dropDownPopisJazyk.SuspendLayout();
			this.ddpHmoty.SuspendLayout();
			this.panelCenaVDZ.SuspendLayout();
			this.panelUcPrTabCenX.SuspendLayout();
			this.tabPageOdpady.SuspendLayout();
			this.tcPR.SuspendLayout();
			this.tpZakladni.SuspendLayout();
			this.panel10.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageVV.SuspendLayout();
			this.tabPageRozpis2.SuspendLayout();
			this.tabPageDodRezim.SuspendLayout();
			this.tabPageRozpad.SuspendLayout();
			this.tabPageRekapitulace.SuspendLayout();
			this.tabPageAttr.SuspendLayout();
			this.tabPageRealizace.SuspendLayout();
			this.panelUdajuHorni.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Drop1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1DateEditZahajeni)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1DateEditDokonceni)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// ucTechSpec2
			// 
			resources.ApplyResources(this.ucTechSpec2, "ucTechSpec2");
			this.ucTechSpec2.Name = "ucTechSpec2";
			this.helpProvider.SetShowHelp(this.ucTechSpec2, ((bool)(resources.GetObject("ucTechSpec2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucTechSpec2, resources.GetString("ucTechSpec2.ToolTipTitle"));
			// 
			// imageListTabControlu
			// 
			this.imageListTabControlu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabControlu.ImageStream")));
			this.imageListTabControlu.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTabControlu.Images.SetKeyName(0, "zmena.png");
			this.imageListTabControlu.Images.SetKeyName(1, "Zmena2.png");
			// 
			// tabPageOdpady
			// 
			this.tabPageOdpady.Controls.Add(this.ucOdpady1);
			resources.ApplyResources(this.tabPageOdpady, "tabPageOdpady");
			this.tabPageOdpady.Name = "tabPageOdpady";
			this.helpProvider.SetShowHelp(this.tabPageOdpady, ((bool)(resources.GetObject("tabPageOdpady.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageOdpady, resources.GetString("tabPageOdpady.ToolTipTitle"));
			// 
			// ucOdpady1
			// 
			resources.ApplyResources(this.ucOdpady1, "ucOdpady1");
			this.ucOdpady1.Name = "ucOdpady1";
			this.helpProvider.SetShowHelp(this.ucOdpady1, ((bool)(resources.GetObject("ucOdpady1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucOdpady1, resources.GetString("ucOdpady1.ToolTipTitle"));
			// 
			// tcPR
			// 
			this.tcPR.Controls.Add(this.tpZakladni);
			this.tcPR.Controls.Add(this.tpRealizace);
			this.tcPR.Controls.Add(this.tpKalkulace);
			this.tcPR.Controls.Add(this.tpRC);
			this.tcPR.Controls.Add(this.tpTELDAREL);
			resources.ApplyResources(this.tcPR, "tcPR");
			this.tcPR.HotTrack = true;
			this.tcPR.Name = "tcPR";
			this.tcPR.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tcPR, ((bool)(resources.GetObject("tcPR.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tcPR, resources.GetString("tcPR.ToolTipTitle"));
			this.tcPR.SelectedIndexChanged += new System.EventHandler(this.tcPR_SelectedIndexChanged);
			this.tcPR.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcPR_Selecting);
			// 
			// tpZakladni
			// 
			resources.ApplyResources(this.tpZakladni, "tpZakladni");
			this.tpZakladni.BackColor = System.Drawing.SystemColors.Control;
			this.tpZakladni.Controls.Add(this.panel10);
			this.tpZakladni.Controls.Add(this.splitter2);
			this.tpZakladni.Controls.Add(this.panelUdajuHorni);
			this.tpZakladni.Name = "tpZakladni";
			this.helpProvider.SetShowHelp(this.tpZakladni, ((bool)(resources.GetObject("tpZakladni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpZakladni, resources.GetString("tpZakladni.ToolTipTitle"));
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.tabControl1);
			resources.ApplyResources(this.panel10, "panel10");
			this.panel10.Name = "panel10";
			this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageVV);
			this.tabControl1.Controls.Add(this.tabPageRozpis2);
			this.tabControl1.Controls.Add(this.tabPageDodRezim);
			this.tabControl1.Controls.Add(this.tabPageRozpad);
			this.tabControl1.Controls.Add(this.tabPageRekapitulace);
			this.tabControl1.Controls.Add(this.tabPageZatrideni);
			this.tabControl1.Controls.Add(this.tabPageAttr);
			this.tabControl1.Controls.Add(this.tabPageRealizace);
			this.tabControl1.Controls.Add(this.tabPagePoznamka);
			this.tabControl1.Controls.Add(this.tabPagePoznamkaKalk);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControl1.ImageList = this.imageListTabControlu;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			// 
			// tabPageVV
			// 
			this.tabPageVV.Controls.Add(this.vykazVymer1);
			resources.ApplyResources(this.tabPageVV, "tabPageVV");
			this.tabPageVV.Name = "tabPageVV";
			this.helpProvider.SetShowHelp(this.tabPageVV, ((bool)(resources.GetObject("tabPageVV.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageVV, resources.GetString("tabPageVV.ToolTipTitle"));
			// 
			// vykazVymer1
			// 
			resources.ApplyResources(this.vykazVymer1, "vykazVymer1");
			this.vykazVymer1.Name = "vykazVymer1";
			this.helpProvider.SetShowHelp(this.vykazVymer1, ((bool)(resources.GetObject("vykazVymer1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.vykazVymer1, resources.GetString("vykazVymer1.ToolTipTitle"));
			// 
			// tabPageRozpis2
			// 
			this.tabPageRozpis2.Controls.Add(this.ucStromRozpisu21);
			resources.ApplyResources(this.tabPageRozpis2, "tabPageRozpis2");
			this.tabPageRozpis2.Name = "tabPageRozpis2";
			this.helpProvider.SetShowHelp(this.tabPageRozpis2, ((bool)(resources.GetObject("tabPageRozpis2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageRozpis2, resources.GetString("tabPageRozpis2.ToolTipTitle"));
			// 
			// ucStromRozpisu21
			// 
			resources.ApplyResources(this.ucStromRozpisu21, "ucStromRozpisu21");
			this.ucStromRozpisu21.Name = "ucStromRozpisu21";
			this.helpProvider.SetShowHelp(this.ucStromRozpisu21, ((bool)(resources.GetObject("ucStromRozpisu21.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucStromRozpisu21, resources.GetString("ucStromRozpisu21.ToolTipTitle"));
			// 
			// tabPageDodRezim
			// 
			this.tabPageDodRezim.Controls.Add(this.ucPRDodRezim1);
			this.tabPageDodRezim.Controls.Add(this.button1);
			resources.ApplyResources(this.tabPageDodRezim, "tabPageDodRezim");
			this.tabPageDodRezim.Name = "tabPageDodRezim";
			this.helpProvider.SetShowHelp(this.tabPageDodRezim, ((bool)(resources.GetObject("tabPageDodRezim.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageDodRezim, resources.GetString("tabPageDodRezim.ToolTipTitle"));
			// 
			// ucPRDodRezim1
			// 
			resources.ApplyResources(this.ucPRDodRezim1, "ucPRDodRezim1");
			this.ucPRDodRezim1.Name = "ucPRDodRezim1";
			this.helpProvider.SetShowHelp(this.ucPRDodRezim1, ((bool)(resources.GetObject("ucPRDodRezim1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucPRDodRezim1, resources.GetString("ucPRDodRezim1.ToolTipTitle"));
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			// 
			// tabPageRozpad
			// 
			this.tabPageRozpad.Controls.Add(this.ucStromRozpadu1);
			resources.ApplyResources(this.tabPageRozpad, "tabPageRozpad");
			this.tabPageRozpad.Name = "tabPageRozpad";
			this.helpProvider.SetShowHelp(this.tabPageRozpad, ((bool)(resources.GetObject("tabPageRozpad.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageRozpad, resources.GetString("tabPageRozpad.ToolTipTitle"));
			// 
			// ucStromRozpadu1
			// 
			resources.ApplyResources(this.ucStromRozpadu1, "ucStromRozpadu1");
			this.ucStromRozpadu1.ImgIndexes = null;
			this.ucStromRozpadu1.Name = "ucStromRozpadu1";
			this.helpProvider.SetShowHelp(this.ucStromRozpadu1, ((bool)(resources.GetObject("ucStromRozpadu1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucStromRozpadu1, resources.GetString("ucStromRozpadu1.ToolTipTitle"));
			this.ucStromRozpadu1.Zmena = false;
			// 
			// tabPageRekapitulace
			// 
			this.tabPageRekapitulace.Controls.Add(this.ucStromRekapitulace1);
			resources.ApplyResources(this.tabPageRekapitulace, "tabPageRekapitulace");
			this.tabPageRekapitulace.Name = "tabPageRekapitulace";
			this.helpProvider.SetShowHelp(this.tabPageRekapitulace, ((bool)(resources.GetObject("tabPageRekapitulace.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageRekapitulace, resources.GetString("tabPageRekapitulace.ToolTipTitle"));
			// 
			// ucStromRekapitulace1
			// 
			resources.ApplyResources(this.ucStromRekapitulace1, "ucStromRekapitulace1");
			this.ucStromRekapitulace1.Name = "ucStromRekapitulace1";
			this.helpProvider.SetShowHelp(this.ucStromRekapitulace1, ((bool)(resources.GetObject("ucStromRekapitulace1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucStromRekapitulace1, resources.GetString("ucStromRekapitulace1.ToolTipTitle"));
			// 
			// tabPageZatrideni
			// 
			resources.ApplyResources(this.tabPageZatrideni, "tabPageZatrideni");
			this.tabPageZatrideni.Name = "tabPageZatrideni";
			this.helpProvider.SetShowHelp(this.tabPageZatrideni, ((bool)(resources.GetObject("tabPageZatrideni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageZatrideni, resources.GetString("tabPageZatrideni.ToolTipTitle"));
			// 
			// tabPageAttr
			// 
			this.tabPageAttr.Controls.Add(this.ucPRAttr1);
			resources.ApplyResources(this.tabPageAttr, "tabPageAttr");
			this.tabPageAttr.Name = "tabPageAttr";
			this.helpProvider.SetShowHelp(this.tabPageAttr, ((bool)(resources.GetObject("tabPageAttr.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageAttr, resources.GetString("tabPageAttr.ToolTipTitle"));
			// 
			// ucPRAttr1
			// 
			resources.ApplyResources(this.ucPRAttr1, "ucPRAttr1");
			this.ucPRAttr1.Name = "ucPRAttr1";
			this.helpProvider.SetShowHelp(this.ucPRAttr1, ((bool)(resources.GetObject("ucPRAttr1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucPRAttr1, resources.GetString("ucPRAttr1.ToolTipTitle"));
			// 
			// tabPageRealizace
			// 
			this.tabPageRealizace.Controls.Add(this.ucRealizacePR);
			resources.ApplyResources(this.tabPageRealizace, "tabPageRealizace");
			this.tabPageRealizace.Name = "tabPageRealizace";
			this.helpProvider.SetShowHelp(this.tabPageRealizace, ((bool)(resources.GetObject("tabPageRealizace.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPageRealizace, resources.GetString("tabPageRealizace.ToolTipTitle"));
			this.tabPageRealizace.UseVisualStyleBackColor = true;
			// 
			// ucRealizacePR
			// 
			resources.ApplyResources(this.ucRealizacePR, "ucRealizacePR");
			this.ucRealizacePR.Name = "ucRealizacePR";
			this.helpProvider.SetShowHelp(this.ucRealizacePR, ((bool)(resources.GetObject("ucRealizacePR.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucRealizacePR, resources.GetString("ucRealizacePR.ToolTipTitle"));
			// 
			// tabPagePoznamka
			// 
			this.tabPagePoznamka.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tabPagePoznamka, "tabPagePoznamka");
			this.tabPagePoznamka.Name = "tabPagePoznamka";
			this.helpProvider.SetShowHelp(this.tabPagePoznamka, ((bool)(resources.GetObject("tabPagePoznamka.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPagePoznamka, resources.GetString("tabPagePoznamka.ToolTipTitle"));
			// 
			// tabPagePoznamkaKalk
			// 
			this.tabPagePoznamkaKalk.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tabPagePoznamkaKalk, "tabPagePoznamkaKalk");
			this.tabPagePoznamkaKalk.Name = "tabPagePoznamkaKalk";
			this.toolTip.SetToolTipTitle(this.tabPagePoznamkaKalk, resources.GetString("tabPagePoznamkaKalk.ToolTipTitle"));
			// 
			// splitter2
			// 
			this.splitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(144)))), ((int)(((byte)(144)))));
			resources.ApplyResources(this.splitter2, "splitter2");
			this.splitter2.Gradient = true;
			this.splitter2.Name = "splitter2";
			this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
			this.splitter2.TabStop = false;
			this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
			this.splitter2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter2_SplitterMoved);
			// 
			// panelUdajuHorni
			// 
			resources.ApplyResources(this.panelUdajuHorni, "panelUdajuHorni");
			this.panelUdajuHorni.BackColor = System.Drawing.SystemColors.Control;
			this.panelUdajuHorni.Controls.Add(this.tableLayoutPanel1);
			this.panelUdajuHorni.Name = "panelUdajuHorni";
			this.helpProvider.SetShowHelp(this.panelUdajuHorni, ((bool)(resources.GetObject("panelUdajuHorni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panelUdajuHorni, resources.GetString("panelUdajuHorni.ToolTipTitle"));
			this.panelUdajuHorni.Click += new System.EventHandler(this.panelUdajuHorni_Click);
			this.panelUdajuHorni.Paint += new System.Windows.Forms.PaintEventHandler(this.panelUdajuHorni_Paint);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.panelJazyk, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.dropDownPanelParametry, 2, 7);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel5, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel6, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.dropDownPopis, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionDDP1, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.panelJazykText, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.dropDownPopisJazyk, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.ddpHmoty, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.panelCenaVDZ, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.panelUcPrTabCenX, 0, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
			this.tableLayoutPanel1.Click += new System.EventHandler(this.tableLayoutPanel1_Click);
			this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
			// 
			// panelJazyk
			// 
			this.panelJazyk.Controls.Add(this.labelJazyk);
			resources.ApplyResources(this.panelJazyk, "panelJazyk");
			this.panelJazyk.Name = "panelJazyk";
			this.helpProvider.SetShowHelp(this.panelJazyk, ((bool)(resources.GetObject("panelJazyk.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panelJazyk, resources.GetString("panelJazyk.ToolTipTitle"));
			// 
			// labelJazyk
			// 
			resources.ApplyResources(this.labelJazyk, "labelJazyk");
			this.labelJazyk.Name = "labelJazyk";
			this.helpProvider.SetShowHelp(this.labelJazyk, ((bool)(resources.GetObject("labelJazyk.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelJazyk, resources.GetString("labelJazyk.ToolTipTitle"));
			// 
			// dropDownPanelParametry
			// 
			this.dropDownPanelParametry.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanelParametry.ActionIcon")));
			this.dropDownPanelParametry.Controls.Add(this.label6);
			this.dropDownPanelParametry.Controls.Add(this.tbSkupinyMereni);
			this.dropDownPanelParametry.Controls.Add(this.bAktivityHistorie);
			this.dropDownPanelParametry.Controls.Add(this.bZmenaAktivity);
			this.dropDownPanelParametry.Controls.Add(this.lAktivita);
			this.dropDownPanelParametry.Controls.Add(this.aspEdbComboAktivita);
			this.dropDownPanelParametry.Controls.Add(this.cbProzatimniCena);
			this.dropDownPanelParametry.Controls.Add(this.cbSkupinaPolozek);
			this.dropDownPanelParametry.Controls.Add(this.labelSkupinaPolozek);
			this.dropDownPanelParametry.Controls.Add(this.labelSR);
			this.dropDownPanelParametry.Controls.Add(this.labelCiselnik);
			this.dropDownPanelParametry.Controls.Add(this.ucAutoLookSR);
			this.dropDownPanelParametry.Controls.Add(this.comboBoxTypCiselniku);
			this.dropDownPanelParametry.Controls.Add(this.aspEdbComboSD);
			this.dropDownPanelParametry.Controls.Add(this.labelSD);
			this.dropDownPanelParametry.Controls.Add(this.c1Drop1);
			this.dropDownPanelParametry.ExpandedHeight = 208;
			this.dropDownPanelParametry.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanelParametry.ExpandIcon")));
			resources.ApplyResources(this.dropDownPanelParametry, "dropDownPanelParametry");
			this.dropDownPanelParametry.Name = "dropDownPanelParametry";
			this.helpProvider.SetShowHelp(this.dropDownPanelParametry, ((bool)(resources.GetObject("dropDownPanelParametry.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.dropDownPanelParametry, resources.GetString("dropDownPanelParametry.ToolTipTitle"));
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
			// 
			// tbSkupinyMereni
			// 
			this.tbSkupinyMereni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbSkupinyMereni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbSkupinyMereni.BorderWidth = 1;
			this.tbSkupinyMereni.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.tbSkupinyMereni.EmptyORFull = true;
			resources.ApplyResources(this.tbSkupinyMereni, "tbSkupinyMereni");
			this.tbSkupinyMereni.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbSkupinyMereni.MaxLength = 10;
			this.tbSkupinyMereni.Multiline = false;
			this.tbSkupinyMereni.Name = "tbSkupinyMereni";
			this.tbSkupinyMereni.PovinnePole = false;
			this.tbSkupinyMereni.ReadOnly = false;
			this.tbSkupinyMereni.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbSkupinyMereni, ((bool)(resources.GetObject("tbSkupinyMereni.ShowHelp"))));
			this.tbSkupinyMereni.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.toolTip.SetToolTipTitle(this.tbSkupinyMereni, resources.GetString("tbSkupinyMereni.ToolTipTitle"));
			// 
			// bAktivityHistorie
			// 
			this.bAktivityHistorie.Image = global::AspeClient.Rozpocet.Properties.Resources.ikona_historie;
			resources.ApplyResources(this.bAktivityHistorie, "bAktivityHistorie");
			this.bAktivityHistorie.Name = "bAktivityHistorie";
			this.helpProvider.SetShowHelp(this.bAktivityHistorie, ((bool)(resources.GetObject("bAktivityHistorie.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.bAktivityHistorie, resources.GetString("bAktivityHistorie.ToolTipTitle"));
			this.bAktivityHistorie.UseVisualStyleBackColor = true;
			this.bAktivityHistorie.Click += new System.EventHandler(this.bAktivityHistorie_Click);
			// 
			// bZmenaAktivity
			// 
			resources.ApplyResources(this.bZmenaAktivity, "bZmenaAktivity");
			this.bZmenaAktivity.Name = "bZmenaAktivity";
			this.helpProvider.SetShowHelp(this.bZmenaAktivity, ((bool)(resources.GetObject("bZmenaAktivity.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.bZmenaAktivity, resources.GetString("bZmenaAktivity.ToolTipTitle"));
			this.bZmenaAktivity.UseVisualStyleBackColor = true;
			this.bZmenaAktivity.Click += new System.EventHandler(this.bZmenaAktivity_Click);
			// 
			// lAktivita
			// 
			resources.ApplyResources(this.lAktivita, "lAktivita");
			this.lAktivita.Name = "lAktivita";
			this.helpProvider.SetShowHelp(this.lAktivita, ((bool)(resources.GetObject("lAktivita.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lAktivita, resources.GetString("lAktivita.ToolTipTitle"));
			// 
			// aspEdbComboAktivita
			// 
			this.aspEdbComboAktivita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.aspEdbComboAktivita, "aspEdbComboAktivita");
			this.aspEdbComboAktivita.Name = "aspEdbComboAktivita";
			this.helpProvider.SetShowHelp(this.aspEdbComboAktivita, ((bool)(resources.GetObject("aspEdbComboAktivita.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.aspEdbComboAktivita, resources.GetString("aspEdbComboAktivita.ToolTipTitle"));
			// 
			// cbProzatimniCena
			// 
			resources.ApplyResources(this.cbProzatimniCena, "cbProzatimniCena");
			this.cbProzatimniCena.Name = "cbProzatimniCena";
			this.helpProvider.SetShowHelp(this.cbProzatimniCena, ((bool)(resources.GetObject("cbProzatimniCena.ShowHelp"))));
			this.cbProzatimniCena.TabStop = false;
			this.toolTip.SetToolTipTitle(this.cbProzatimniCena, resources.GetString("cbProzatimniCena.ToolTipTitle"));
			this.cbProzatimniCena.UseVisualStyleBackColor = true;
			this.cbProzatimniCena.CheckedChanged += new System.EventHandler(this.cbProzatimniCena_CheckedChanged);
			// 
			// cbSkupinaPolozek
			// 
			this.cbSkupinaPolozek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbSkupinaPolozek, "cbSkupinaPolozek");
			this.cbSkupinaPolozek.Items.AddRange(new object[] {
            resources.GetString("cbSkupinaPolozek.Items"),
            resources.GetString("cbSkupinaPolozek.Items1"),
            resources.GetString("cbSkupinaPolozek.Items2"),
            resources.GetString("cbSkupinaPolozek.Items3"),
            resources.GetString("cbSkupinaPolozek.Items4")});
			this.cbSkupinaPolozek.Name = "cbSkupinaPolozek";
			this.helpProvider.SetShowHelp(this.cbSkupinaPolozek, ((bool)(resources.GetObject("cbSkupinaPolozek.ShowHelp"))));
			this.cbSkupinaPolozek.TabStop = false;
			this.toolTip.SetToolTipTitle(this.cbSkupinaPolozek, resources.GetString("cbSkupinaPolozek.ToolTipTitle"));
			// 
			// labelSkupinaPolozek
			// 
			resources.ApplyResources(this.labelSkupinaPolozek, "labelSkupinaPolozek");
			this.labelSkupinaPolozek.Name = "labelSkupinaPolozek";
			this.helpProvider.SetShowHelp(this.labelSkupinaPolozek, ((bool)(resources.GetObject("labelSkupinaPolozek.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelSkupinaPolozek, resources.GetString("labelSkupinaPolozek.ToolTipTitle"));
			// 
			// labelSR
			// 
			resources.ApplyResources(this.labelSR, "labelSR");
			this.labelSR.Name = "labelSR";
			this.helpProvider.SetShowHelp(this.labelSR, ((bool)(resources.GetObject("labelSR.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelSR, resources.GetString("labelSR.ToolTipTitle"));
			// 
			// labelCiselnik
			// 
			resources.ApplyResources(this.labelCiselnik, "labelCiselnik");
			this.labelCiselnik.Name = "labelCiselnik";
			this.helpProvider.SetShowHelp(this.labelCiselnik, ((bool)(resources.GetObject("labelCiselnik.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelCiselnik, resources.GetString("labelCiselnik.ToolTipTitle"));
			// 
			// ucAutoLookSR
			// 
			this.ucAutoLookSR.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.ucAutoLookSR.ExpressionFilter = null;
			this.ucAutoLookSR.FirstBoxWidth = 80;
			resources.ApplyResources(this.ucAutoLookSR, "ucAutoLookSR");
			this.ucAutoLookSR.Name = "ucAutoLookSR";
			this.ucAutoLookSR.ReadOnly = false;
			this.ucAutoLookSR.SecondTextBoxVisible = true;
			this.ucAutoLookSR.SecondTextExpression = "nazev";
			this.helpProvider.SetShowHelp(this.ucAutoLookSR, ((bool)(resources.GetObject("ucAutoLookSR.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookSR, resources.GetString("ucAutoLookSR.ToolTipTitle"));
			this.ucAutoLookSR.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.StredniRozpady;
			this.ucAutoLookSR.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_OnThreeDotButtonClick);
			// 
			// comboBoxTypCiselniku
			// 
			this.comboBoxTypCiselniku.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxTypCiselniku, "comboBoxTypCiselniku");
			this.comboBoxTypCiselniku.Name = "comboBoxTypCiselniku";
			this.helpProvider.SetShowHelp(this.comboBoxTypCiselniku, ((bool)(resources.GetObject("comboBoxTypCiselniku.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.comboBoxTypCiselniku, resources.GetString("comboBoxTypCiselniku.ToolTipTitle"));
			// 
			// aspEdbComboSD
			// 
			this.aspEdbComboSD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.aspEdbComboSD, "aspEdbComboSD");
			this.aspEdbComboSD.Name = "aspEdbComboSD";
			this.helpProvider.SetShowHelp(this.aspEdbComboSD, ((bool)(resources.GetObject("aspEdbComboSD.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.aspEdbComboSD, resources.GetString("aspEdbComboSD.ToolTipTitle"));
			// 
			// labelSD
			// 
			resources.ApplyResources(this.labelSD, "labelSD");
			this.labelSD.Name = "labelSD";
			this.helpProvider.SetShowHelp(this.labelSD, ((bool)(resources.GetObject("labelSD.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelSD, resources.GetString("labelSD.ToolTipTitle"));
			// 
			// c1Drop1
			// 
			this.c1Drop1.DropDownFormClassName = "AspeClient.Rozpocet.ucUdaje.DropDownT4";
			resources.ApplyResources(this.c1Drop1, "c1Drop1");
			this.c1Drop1.Name = "c1Drop1";
			this.helpProvider.SetShowHelp(this.c1Drop1, ((bool)(resources.GetObject("c1Drop1.ShowHelp"))));
			this.c1Drop1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.c1Drop1, resources.GetString("c1Drop1.ToolTipTitle"));
			this.c1Drop1.DropDownClosed += new System.EventHandler(this.c1Drop1_DropDownClosed);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelPolozka);
			this.panel1.Controls.Add(this.panel4);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// labelPolozka
			// 
			resources.ApplyResources(this.labelPolozka, "labelPolozka");
			this.labelPolozka.Name = "labelPolozka";
			this.helpProvider.SetShowHelp(this.labelPolozka, ((bool)(resources.GetObject("labelPolozka.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelPolozka, resources.GetString("labelPolozka.ToolTipTitle"));
			// 
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
			// 
			// panel3
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.panel3, 2);
			this.panel3.Controls.Add(this.textBoxPorCislo);
			this.panel3.Controls.Add(this.ucAutoLookUpTextBox1);
			this.panel3.Controls.Add(this.textBoxVarianta);
			this.panel3.Controls.Add(this.labelDZ);
			this.panel3.Controls.Add(this.aspeDbComboSeznamDZ);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.labelPorCislo);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
			// 
			// textBoxPorCislo
			// 
			this.textBoxPorCislo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBoxPorCislo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBoxPorCislo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBoxPorCislo.EmptyORFull = true;
			resources.ApplyResources(this.textBoxPorCislo, "textBoxPorCislo");
			this.textBoxPorCislo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBoxPorCislo.MaxLength = 32767;
			this.textBoxPorCislo.Multiline = false;
			this.textBoxPorCislo.Name = "textBoxPorCislo";
			this.textBoxPorCislo.PasswordChar = '\0';
			this.textBoxPorCislo.PovinnePole = false;
			this.textBoxPorCislo.ReadOnly = false;
			this.textBoxPorCislo.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.textBoxPorCislo, ((bool)(resources.GetObject("textBoxPorCislo.ShowHelp"))));
			this.textBoxPorCislo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxPorCislo.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.textBoxPorCislo, resources.GetString("textBoxPorCislo.ToolTipTitle"));
			// 
			// ucAutoLookUpTextBox1
			// 
			this.ucAutoLookUpTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
			this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
			this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
			this.ucAutoLookUpTextBox1.OnThreeDotButtonClick += new AspeClient.SdileneCtrls.TextBoxs.LookTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick_1);
			// 
			// textBoxVarianta
			// 
			this.textBoxVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBoxVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBoxVarianta.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBoxVarianta.EmptyORFull = true;
			resources.ApplyResources(this.textBoxVarianta, "textBoxVarianta");
			this.textBoxVarianta.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBoxVarianta.MaxLength = 3;
			this.textBoxVarianta.Multiline = false;
			this.textBoxVarianta.Name = "textBoxVarianta";
			this.textBoxVarianta.PasswordChar = '\0';
			this.textBoxVarianta.PovinnePole = false;
			this.textBoxVarianta.ReadOnly = false;
			this.textBoxVarianta.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.textBoxVarianta, ((bool)(resources.GetObject("textBoxVarianta.ShowHelp"))));
			this.textBoxVarianta.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.textBoxVarianta.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.textBoxVarianta, resources.GetString("textBoxVarianta.ToolTipTitle"));
			this.textBoxVarianta.Validated += new System.EventHandler(this.textBoxVarianta_Validated);
			// 
			// labelDZ
			// 
			resources.ApplyResources(this.labelDZ, "labelDZ");
			this.labelDZ.Name = "labelDZ";
			this.helpProvider.SetShowHelp(this.labelDZ, ((bool)(resources.GetObject("labelDZ.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelDZ, resources.GetString("labelDZ.ToolTipTitle"));
			// 
			// aspeDbComboSeznamDZ
			// 
			resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
			this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
			this.helpProvider.SetShowHelp(this.aspeDbComboSeznamDZ, ((bool)(resources.GetObject("aspeDbComboSeznamDZ.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
			this.aspeDbComboSeznamDZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.aspeDbComboSeznamDZ_KeyPress);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// labelPorCislo
			// 
			this.labelPorCislo.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelPorCislo, "labelPorCislo");
			this.labelPorCislo.Name = "labelPorCislo";
			this.helpProvider.SetShowHelp(this.labelPorCislo, ((bool)(resources.GetObject("labelPorCislo.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelPorCislo, resources.GetString("labelPorCislo.ToolTipTitle"));
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.labelNazev);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
			// 
			// labelNazev
			// 
			resources.ApplyResources(this.labelNazev, "labelNazev");
			this.labelNazev.Name = "labelNazev";
			this.helpProvider.SetShowHelp(this.labelNazev, ((bool)(resources.GetObject("labelNazev.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.labelNazev, resources.GetString("labelNazev.ToolTipTitle"));
			// 
			// panel6
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.panel6, 2);
			this.panel6.Controls.Add(this.aspeRichtTextBox1);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
			// 
			// aspeRichtTextBox1
			// 
			this.aspeRichtTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
			this.aspeRichtTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
			this.aspeRichtTextBox1.BorderWidth = 2;
			resources.ApplyResources(this.aspeRichtTextBox1, "aspeRichtTextBox1");
			this.aspeRichtTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.aspeRichtTextBox1.MaxLength = 200;
			this.aspeRichtTextBox1.Name = "aspeRichtTextBox1";
			this.aspeRichtTextBox1.ReadOnly = false;
			this.toolTip.SetToolTipTitle(this.aspeRichtTextBox1, resources.GetString("aspeRichtTextBox1.ToolTipTitle"));
			this.aspeRichtTextBox1.KeyDown += new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox.OnKeyDown(this.aspeRichtTextBox1_KeyDown);
			this.aspeRichtTextBox1.TextChanged += new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox.OnTextChanged(this.aspeRichtTextBox1_TextChanged);
			// 
			// dropDownPopis
			// 
			this.dropDownPopis.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopis.ActionIcon")));
			this.tableLayoutPanel1.SetColumnSpan(this.dropDownPopis, 2);
			this.dropDownPopis.Container = false;
			this.dropDownPopis.Controls.Add(this.textBoxAnglPopis);
			this.dropDownPopis.Controls.Add(this.textBoxCeskiPopis);
			this.dropDownPopis.ExpandedHeight = 100;
			this.dropDownPopis.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopis.ExpandIcon")));
			resources.ApplyResources(this.dropDownPopis, "dropDownPopis");
			this.dropDownPopis.Name = "dropDownPopis";
			this.dropDownPopis.PovinnePole = false;
			this.helpProvider.SetShowHelp(this.dropDownPopis, ((bool)(resources.GetObject("dropDownPopis.ShowHelp"))));
			this.dropDownPopis.TextColor = System.Drawing.SystemColors.WindowText;
			this.dropDownPopis.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.toolTip.SetToolTipTitle(this.dropDownPopis, resources.GetString("dropDownPopis.ToolTipTitle"));
			// 
			// textBoxAnglPopis
			// 
			this.textBoxAnglPopis.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxAnglPopis, "textBoxAnglPopis");
			this.textBoxAnglPopis.Name = "textBoxAnglPopis";
			this.helpProvider.SetShowHelp(this.textBoxAnglPopis, ((bool)(resources.GetObject("textBoxAnglPopis.ShowHelp"))));
			this.textBoxAnglPopis.TabStop = false;
			this.toolTip.SetToolTipTitle(this.textBoxAnglPopis, resources.GetString("textBoxAnglPopis.ToolTipTitle"));
			// 
			// textBoxCeskiPopis
			// 
			this.textBoxCeskiPopis.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxCeskiPopis, "textBoxCeskiPopis");
			this.textBoxCeskiPopis.Name = "textBoxCeskiPopis";
			this.helpProvider.SetShowHelp(this.textBoxCeskiPopis, ((bool)(resources.GetObject("textBoxCeskiPopis.ShowHelp"))));
			this.textBoxCeskiPopis.TabStop = false;
			this.toolTip.SetToolTipTitle(this.textBoxCeskiPopis, resources.GetString("textBoxCeskiPopis.ToolTipTitle"));
			this.textBoxCeskiPopis.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxCeskiPopis_MouseClick);
			// 
			// aspeDescriptionDDP1
			// 
			this.aspeDescriptionDDP1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ActionIcon")));
			resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
			this.tableLayoutPanel1.SetColumnSpan(this.aspeDescriptionDDP1, 2);
			this.aspeDescriptionDDP1.Container = false;
			this.aspeDescriptionDDP1.EnableAction = true;
			this.aspeDescriptionDDP1.ExpandedHeight = 100;
			this.aspeDescriptionDDP1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ExpandIcon")));
			this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
			this.aspeDescriptionDDP1.PovinnePole = false;
			this.helpProvider.SetShowHelp(this.aspeDescriptionDDP1, ((bool)(resources.GetObject("aspeDescriptionDDP1.ShowHelp"))));
			this.aspeDescriptionDDP1.TextColor = System.Drawing.SystemColors.WindowText;
			this.aspeDescriptionDDP1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTipTitle"));
			this.aspeDescriptionDDP1.ActionClick += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.aspeDescriptionDDP1_ActionClick);
			// 
			// panelJazykText
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.panelJazykText, 2);
			this.panelJazykText.Controls.Add(this.textBoxNazev_Jazyk);
			resources.ApplyResources(this.panelJazykText, "panelJazykText");
			this.panelJazykText.Name = "panelJazykText";
			this.helpProvider.SetShowHelp(this.panelJazykText, ((bool)(resources.GetObject("panelJazykText.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panelJazykText, resources.GetString("panelJazykText.ToolTipTitle"));
			// 
			// textBoxNazev_Jazyk
			// 
			this.textBoxNazev_Jazyk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBoxNazev_Jazyk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.textBoxNazev_Jazyk.BorderWidth = 1;
			this.textBoxNazev_Jazyk.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.textBoxNazev_Jazyk.EmptyORFull = true;
			resources.ApplyResources(this.textBoxNazev_Jazyk, "textBoxNazev_Jazyk");
			this.textBoxNazev_Jazyk.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBoxNazev_Jazyk.MaxLength = 150;
			this.textBoxNazev_Jazyk.Multiline = false;
			this.textBoxNazev_Jazyk.Name = "textBoxNazev_Jazyk";
			this.textBoxNazev_Jazyk.PovinnePole = false;
			this.textBoxNazev_Jazyk.ReadOnly = false;
			this.textBoxNazev_Jazyk.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.textBoxNazev_Jazyk, ((bool)(resources.GetObject("textBoxNazev_Jazyk.ShowHelp"))));
			this.textBoxNazev_Jazyk.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.toolTip.SetToolTipTitle(this.textBoxNazev_Jazyk, resources.GetString("textBoxNazev_Jazyk.ToolTipTitle"));
			// 
			// dropDownPopisJazyk
			// 
			this.dropDownPopisJazyk.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopisJazyk.ActionIcon")));
			this.tableLayoutPanel1.SetColumnSpan(this.dropDownPopisJazyk, 2);
			this.dropDownPopisJazyk.Container = false;
			this.dropDownPopisJazyk.Controls.Add(this.textBox1);
			this.dropDownPopisJazyk.Controls.Add(this.textBox2);
			this.dropDownPopisJazyk.ExpandedHeight = 100;
			this.dropDownPopisJazyk.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopisJazyk.ExpandIcon")));
			resources.ApplyResources(this.dropDownPopisJazyk, "dropDownPopisJazyk");
			this.dropDownPopisJazyk.Name = "dropDownPopisJazyk";
			this.dropDownPopisJazyk.PovinnePole = false;
			this.helpProvider.SetShowHelp(this.dropDownPopisJazyk, ((bool)(resources.GetObject("dropDownPopisJazyk.ShowHelp"))));
			this.dropDownPopisJazyk.TextColor = System.Drawing.SystemColors.WindowText;
			this.dropDownPopisJazyk.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.toolTip.SetToolTipTitle(this.dropDownPopisJazyk, resources.GetString("dropDownPopisJazyk.ToolTipTitle"));
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
			this.textBox1.TabStop = false;
			this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
			// 
			// textBox2
			// 
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.Name = "textBox2";
			this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
			this.textBox2.TabStop = false;
			this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
			// 
			// ddpHmoty
			// 
			this.ddpHmoty.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("ddpHmoty.ActionIcon")));
			this.ddpHmoty.Controls.Add(this.label5);
			this.ddpHmoty.Controls.Add(this.label4);
			this.ddpHmoty.Controls.Add(this.label3);
			this.ddpHmoty.Controls.Add(this.label2);
			this.ddpHmoty.ExpandedHeight = 208;
			this.ddpHmoty.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("ddpHmoty.ExpandIcon")));
			resources.ApplyResources(this.ddpHmoty, "ddpHmoty");
			this.ddpHmoty.Name = "ddpHmoty";
			this.helpProvider.SetShowHelp(this.ddpHmoty, ((bool)(resources.GetObject("ddpHmoty.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ddpHmoty, resources.GetString("ddpHmoty.ToolTipTitle"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// panelCenaVDZ
			// 
			this.panelCenaVDZ.Controls.Add(this.button2);
			resources.ApplyResources(this.panelCenaVDZ, "panelCenaVDZ");
			this.panelCenaVDZ.Name = "panelCenaVDZ";
			this.helpProvider.SetShowHelp(this.panelCenaVDZ, ((bool)(resources.GetObject("panelCenaVDZ.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.panelCenaVDZ, resources.GetString("panelCenaVDZ.ToolTipTitle"));
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
			this.button2.TabStop = false;
			this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// panelUcPrTabCenX
			// 
			resources.ApplyResources(this.panelUcPrTabCenX, "panelUcPrTabCenX");
			this.tableLayoutPanel1.SetColumnSpan(this.panelUcPrTabCenX, 3);
			this.panelUcPrTabCenX.Controls.Add(this.ucPRTabCen);
			this.panelUcPrTabCenX.Name = "panelUcPrTabCenX";
			this.toolTip.SetToolTipTitle(this.panelUcPrTabCenX, resources.GetString("panelUcPrTabCenX.ToolTipTitle"));
			// 
			// ucPRTabCen
			// 
			resources.ApplyResources(this.ucPRTabCen, "ucPRTabCen");
			this.ucPRTabCen.KurzNaV = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.ucPRTabCen.Name = "ucPRTabCen";
			this.helpProvider.SetShowHelp(this.ucPRTabCen, ((bool)(resources.GetObject("ucPRTabCen.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucPRTabCen, resources.GetString("ucPRTabCen.ToolTipTitle"));
			this.ucPRTabCen.ZakazatZmenuMnozstvi = false;
			this.ucPRTabCen._ZmenaPuvMnozstvi += new AspeClient.Rozpocet.ucUdaje.PR.ucPRTabCenX.ZmenaPuvMnozstvi(this.UpravaCenPriZmene);
			this.ucPRTabCen.Click += new System.EventHandler(this.ucPRTabCen_Click);
			// 
			// tpRealizace
			// 
			this.tpRealizace.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tpRealizace, "tpRealizace");
			this.tpRealizace.Name = "tpRealizace";
			this.helpProvider.SetShowHelp(this.tpRealizace, ((bool)(resources.GetObject("tpRealizace.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpRealizace, resources.GetString("tpRealizace.ToolTipTitle"));
			// 
			// tpKalkulace
			// 
			this.tpKalkulace.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tpKalkulace, "tpKalkulace");
			this.tpKalkulace.Name = "tpKalkulace";
			this.helpProvider.SetShowHelp(this.tpKalkulace, ((bool)(resources.GetObject("tpKalkulace.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpKalkulace, resources.GetString("tpKalkulace.ToolTipTitle"));
			this.tpKalkulace.Enter += new System.EventHandler(this.tpKalkulace_Enter);
			// 
			// tpRC
			// 
			this.tpRC.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tpRC, "tpRC");
			this.tpRC.Name = "tpRC";
			this.helpProvider.SetShowHelp(this.tpRC, ((bool)(resources.GetObject("tpRC.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpRC, resources.GetString("tpRC.ToolTipTitle"));
			this.tpRC.Enter += new System.EventHandler(this.ucRozpisCinnosti1_Enter);
			// 
			// tpTELDAREL
			// 
			this.tpTELDAREL.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tpTELDAREL, "tpTELDAREL");
			this.tpTELDAREL.Name = "tpTELDAREL";
			this.helpProvider.SetShowHelp(this.tpTELDAREL, ((bool)(resources.GetObject("tpTELDAREL.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpTELDAREL, resources.GetString("tpTELDAREL.ToolTipTitle"));
			this.tpTELDAREL.Enter += new System.EventHandler(this.tpTELDAREL_Enter);
			// 
			// tbKodSPP
			// 
			this.tbKodSPP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbKodSPP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.tbKodSPP.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.tbKodSPP.EmptyORFull = true;
			resources.ApplyResources(this.tbKodSPP, "tbKodSPP");
			this.tbKodSPP.ForeColor = System.Drawing.SystemColors.WindowText;
			this.tbKodSPP.MaxLength = 32767;
			this.tbKodSPP.Multiline = false;
			this.tbKodSPP.Name = "tbKodSPP";
			this.tbKodSPP.PasswordChar = '\0';
			this.tbKodSPP.PovinnePole = false;
			this.tbKodSPP.ReadOnly = false;
			this.tbKodSPP.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbKodSPP, ((bool)(resources.GetObject("tbKodSPP.ShowHelp"))));
			this.tbKodSPP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbKodSPP.TextBoxColor = System.Drawing.SystemColors.Window;
			this.toolTip.SetToolTipTitle(this.tbKodSPP, resources.GetString("tbKodSPP.ToolTipTitle"));
			this.tbKodSPP.TextChanged += new System.EventHandler(this.tbKod_TextChanged);
			// 
			// c1DateEditZahajeni
			// 
			this.c1DateEditZahajeni.Calendar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("c1DateEditZahajeni.Calendar.ImeMode")));
			this.c1DateEditZahajeni.Calendar.ShowClearButton = ((bool)(resources.GetObject("c1DateEditZahajeni.Calendar.ShowClearButton")));
			this.c1DateEditZahajeni.Calendar.UIStrings.Content = ((string[])(resources.GetObject("c1DateEditZahajeni.Calendar.UIStrings.Content")));
			resources.ApplyResources(this.c1DateEditZahajeni, "c1DateEditZahajeni");
			this.c1DateEditZahajeni.Name = "c1DateEditZahajeni";
			this.helpProvider.SetShowHelp(this.c1DateEditZahajeni, ((bool)(resources.GetObject("c1DateEditZahajeni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.c1DateEditZahajeni, resources.GetString("c1DateEditZahajeni.ToolTipTitle"));
			this.c1DateEditZahajeni.ValueChanged += new System.EventHandler(this.c1DateEditZahajeni_ValueChanged);
			this.c1DateEditZahajeni.Validated += new System.EventHandler(this.c1DateEditZahajeni_Validated);
			// 
			// c1DateEditDokonceni
			// 
			this.c1DateEditDokonceni.Calendar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("c1DateEditDokonceni.Calendar.ImeMode")));
			this.c1DateEditDokonceni.Calendar.ShowClearButton = ((bool)(resources.GetObject("c1DateEditDokonceni.Calendar.ShowClearButton")));
			this.c1DateEditDokonceni.Calendar.UIStrings.Content = ((string[])(resources.GetObject("c1DateEditDokonceni.Calendar.UIStrings.Content")));
			resources.ApplyResources(this.c1DateEditDokonceni, "c1DateEditDokonceni");
			this.c1DateEditDokonceni.Name = "c1DateEditDokonceni";
			this.helpProvider.SetShowHelp(this.c1DateEditDokonceni, ((bool)(resources.GetObject("c1DateEditDokonceni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.c1DateEditDokonceni, resources.GetString("c1DateEditDokonceni.ToolTipTitle"));
			this.c1DateEditDokonceni.ValueChanged += new System.EventHandler(this.c1DateEditDokonceni_ValueChanged);
			this.c1DateEditDokonceni.Validated += new System.EventHandler(this.c1DateEditDokonceni_Validated);
			// 
			// ucPRUdaje
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tcPR);
			this.DoubleBuffered = true;
			this.Name = "ucPRUdaje";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.ucPRUdaje_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panelJazyk.ResumeLayout(false);
			this.dropDownPanelParametry.ResumeLayout(false);
			this.dropDownPanelParametry.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.dropDownPopis.ResumeLayout(false);
			this.dropDownPopis.PerformLayout();
			this.panelJazykText.ResumeLayout(false);
			this.dropDownPopisJazyk.ResumeLayout(false);
			this.dropDownPopisJazyk.PerformLayout();
			this.ddpHmoty.ResumeLayout(false);
			this.panelCenaVDZ.ResumeLayout(false);
			this.panelUcPrTabCenX.ResumeLayout(false);
			this.panelUcPrTabCenX.PerformLayout();
			this.tabPageOdpady.ResumeLayout(false);
			this.tcPR.ResumeLayout(false);
			this.tpZakladni.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageVV.ResumeLayout(false);
			this.tabPageRozpis2.ResumeLayout(false);
			this.tabPageDodRezim.ResumeLayout(false);
			this.tabPageRozpad.ResumeLayout(false);
			this.tabPageRekapitulace.ResumeLayout(false);
			this.tabPageAttr.ResumeLayout(false);
			this.tabPageRealizace.ResumeLayout(false);
			this.tabPageRealizace.PerformLayout();
			this.panelUdajuHorni.ResumeLayout(false);
			this.panelUdajuHorni.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Drop1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1DateEditZahajeni)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1DateEditDokonceni)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
