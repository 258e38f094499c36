using System;
using C1.Win.C1TrueDBGrid;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.GALVOTO;


namespace AspeClient.DatoveZakladny
{
	public partial class fAgregace : Tools.AspeBaseControl
	{
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fAgregace));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelBoxs = new System.Windows.Forms.Panel();
            this.cisKategorie1 = new AspeClient.DatoveZakladny.cisKategorie();
            this.uctbSRPS = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.uctbSRSO = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.cbECislo = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.chbPrebirat = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbVykon = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cisTypNakladu = new AspeClient.DatoveZakladny.cisTypNaklad();
            this.dzCenaVyst1 = new AspeClient.SdileneCtrls.GALVOTO.DZCenaVyst();
            this.cbOdvozSuti = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cbHmotnost = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.uctbMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.cmbTypCeny = new System.Windows.Forms.ComboBox();
            this.panelNazev = new System.Windows.Forms.Panel();
            this.textBoxNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelLblNazev = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panelZnackaNazevEvCis = new System.Windows.Forms.Panel();
            this.cbPredchudce = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cbVarianta = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cbZnacka = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelLblZnacka = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.aspeDescriptionExpanderPopis = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panelLblAltNazev = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panelAltNazev = new System.Windows.Forms.Panel();
            this.textBoxNazevAlt = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.comboJazyky1 = new AspeClient.SdileneCtrls.ComboJazyky();
            this.aspeDescriptionExpanderAltPopis = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panelLbls = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox3 = new System.Windows.Forms.Panel();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tbSpecifikace = new System.Windows.Forms.RichTextBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgCU = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cfgKV = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cfgStrukt = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1ContextMenu1 = new C1.Win.C1Command.C1ContextMenu();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1Nova = new C1.Win.C1Command.C1Command();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.c1NovaPoduroven = new C1.Win.C1Command.C1Command();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1Odstran = new C1.Win.C1Command.C1Command();
            this.c1CommandMenu1 = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.ctOdstran = new C1.Win.C1Command.C1CommandLink();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbNew = new System.Windows.Forms.ToolBarButton();
            this.tbDelete = new System.Windows.Forms.ToolBarButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.splitter1 = new AspeClient.Tools.mySplitter();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelBoxs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbECislo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVykon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOdvozSuti)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHmotnost)).BeginInit();
            this.panelNazev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelLblNazev.SuspendLayout();
            this.panelZnackaNazevEvCis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPredchudce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVarianta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZnacka)).BeginInit();
            this.panelLblZnacka.SuspendLayout();
            this.panelLblAltNazev.SuspendLayout();
            this.panelAltNazev.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxNazevAlt)).BeginInit();
            this.panelLbls.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.Windows.Forms.Control)(this.tabControl1)).SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCU)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cfgKV)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cfgStrukt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.tableLayoutPanel1);
            this.mainPanel.Name = "mainPanel";
            this.helpProvider.SetShowHelp(this.mainPanel, ((bool)(resources.GetObject("mainPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.mainPanel, resources.GetString("mainPanel.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelBoxs, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.panelNazev, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelLblNazev, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelZnackaNazevEvCis, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelLblZnacka, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionExpanderPopis, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelLblAltNazev, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelAltNazev, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionExpanderAltPopis, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.panelLbls, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panelBoxs
            // 
            this.panelBoxs.Controls.Add(this.cisKategorie1);
            this.panelBoxs.Controls.Add(this.uctbSRPS);
            this.panelBoxs.Controls.Add(this.uctbSRSO);
            this.panelBoxs.Controls.Add(this.cbECislo);
            this.panelBoxs.Controls.Add(this.chbPrebirat);
            this.panelBoxs.Controls.Add(this.cbVykon);
            this.panelBoxs.Controls.Add(this.cisTypNakladu);
            this.panelBoxs.Controls.Add(this.dzCenaVyst1);
            this.panelBoxs.Controls.Add(this.cbOdvozSuti);
            this.panelBoxs.Controls.Add(this.cbHmotnost);
            this.panelBoxs.Controls.Add(this.uctbMJ);
            this.panelBoxs.Controls.Add(this.cmbTypCeny);
            resources.ApplyResources(this.panelBoxs, "panelBoxs");
            this.panelBoxs.Name = "panelBoxs";
            this.helpProvider.SetShowHelp(this.panelBoxs, ((bool)(resources.GetObject("panelBoxs.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelBoxs, resources.GetString("panelBoxs.ToolTipTitle"));
            // 
            // cisKategorie1
            // 
            this.cisKategorie1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cisKategorie1.Kod = -1;
            resources.ApplyResources(this.cisKategorie1, "cisKategorie1");
            this.cisKategorie1.Name = "cisKategorie1";
            this.helpProvider.SetShowHelp(this.cisKategorie1, ((bool)(resources.GetObject("cisKategorie1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cisKategorie1, resources.GetString("cisKategorie1.ToolTipTitle"));
            this.cisKategorie1.KodChanged += new AspeClient.DatoveZakladny.cisKategorie.KodChangedHandler(this.cisKategorie_OnKodChanged);
            // 
            // uctbSRPS
            // 
            this.uctbSRPS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uctbSRPS.ExpressionFilter = "inv_ps = 1";
            this.uctbSRPS.FirstBoxWidth = 0;
            resources.ApplyResources(this.uctbSRPS, "uctbSRPS");
            this.uctbSRPS.Name = "uctbSRPS";
            this.uctbSRPS.ReadOnly = false;
            this.uctbSRPS.SecondTextBoxVisible = true;
            this.uctbSRPS.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uctbSRPS, ((bool)(resources.GetObject("uctbSRPS.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uctbSRPS, resources.GetString("uctbSRPS.ToolTipTitle"));
            this.uctbSRPS.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.TypInvestice;
            this.uctbSRPS.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.uctbSRSO_OnKodXChanged);
            // 
            // uctbSRSO
            // 
            this.uctbSRSO.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uctbSRSO.ExpressionFilter = "inv_so = 1";
            this.uctbSRSO.FirstBoxWidth = 0;
            resources.ApplyResources(this.uctbSRSO, "uctbSRSO");
            this.uctbSRSO.Name = "uctbSRSO";
            this.uctbSRSO.ReadOnly = false;
            this.uctbSRSO.SecondTextBoxVisible = true;
            this.uctbSRSO.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uctbSRSO, ((bool)(resources.GetObject("uctbSRSO.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uctbSRSO, resources.GetString("uctbSRSO.ToolTipTitle"));
            this.uctbSRSO.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.TypInvestice;
            this.uctbSRSO.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.uctbSRSO_OnKodXChanged);
            // 
            // cbECislo
            // 
            this.cbECislo.AcceptsTab = false;
            this.cbECislo.AllowDbNull = true;
            this.cbECislo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbECislo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbECislo.CaseSensitive = false;
            this.cbECislo.CopyWithLiterals = true;
            this.cbECislo.Culture = 0;
            this.cbECislo.CurrentTimeZone = true;
            this.cbECislo.CustomFormat = "";
            this.cbECislo.DataSource = null;
            this.cbECislo.DataType = typeof(string);
            this.cbECislo.DateTimeInput = true;
            this.cbECislo.EditMask = null;
            this.cbECislo.EmptyAsNull = false;
            resources.ApplyResources(this.cbECislo, "cbECislo");
            this.cbECislo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbECislo.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbECislo.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbECislo.MaxLength = 30;
            this.cbECislo.Multiline = false;
            this.cbECislo.Name = "cbECislo";
            this.cbECislo.NullText = "";
            this.cbECislo.PasswordChar = '\0';
            this.cbECislo.PovinnePole = false;
            this.cbECislo.ReadOnly = false;
            this.cbECislo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbECislo, ((bool)(resources.GetObject("cbECislo.ShowHelp"))));
            this.cbECislo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbECislo, resources.GetString("cbECislo.ToolTipTitle"));
            this.cbECislo.TrimEnd = true;
            this.cbECislo.TrimStart = false;
            this.cbECislo.UserCultureOverride = true;
            this.cbECislo.Value = ((object)(resources.GetObject("cbECislo.Value")));
            this.cbECislo.WordWrap = true;
            this.cbECislo.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // chbPrebirat
            // 
            resources.ApplyResources(this.chbPrebirat, "chbPrebirat");
            this.chbPrebirat.Name = "chbPrebirat";
            this.helpProvider.SetShowHelp(this.chbPrebirat, ((bool)(resources.GetObject("chbPrebirat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPrebirat, resources.GetString("chbPrebirat.ToolTipTitle"));
            this.chbPrebirat.CheckedChanged += new System.EventHandler(this.cbVykon_TextChanged);
            // 
            // cbVykon
            // 
            this.cbVykon.AcceptsTab = false;
            this.cbVykon.AllowDbNull = false;
            this.cbVykon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbVykon.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbVykon.CaseSensitive = false;
            this.cbVykon.CopyWithLiterals = true;
            this.cbVykon.Culture = 0;
            this.cbVykon.CurrentTimeZone = true;
            this.cbVykon.CustomFormat = "";
            this.cbVykon.DataSource = null;
            this.cbVykon.DataType = typeof(decimal);
            this.cbVykon.DateTimeInput = true;
            this.cbVykon.EditMask = null;
            this.cbVykon.EmptyAsNull = false;
            resources.ApplyResources(this.cbVykon, "cbVykon");
            this.cbVykon.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbVykon.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbVykon.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbVykon.MaxLength = 32767;
            this.cbVykon.Multiline = false;
            this.cbVykon.Name = "cbVykon";
            this.cbVykon.NullText = "";
            this.cbVykon.PasswordChar = '\0';
            this.cbVykon.PovinnePole = false;
            this.cbVykon.ReadOnly = false;
            this.cbVykon.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbVykon, ((bool)(resources.GetObject("cbVykon.ShowHelp"))));
            this.cbVykon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cbVykon, resources.GetString("cbVykon.ToolTipTitle"));
            this.cbVykon.TrimEnd = true;
            this.cbVykon.TrimStart = false;
            this.cbVykon.UserCultureOverride = true;
            this.cbVykon.Value = ((object)(resources.GetObject("cbVykon.Value")));
            this.cbVykon.WordWrap = true;
            this.cbVykon.TextChanged += new System.EventHandler(this.cbVykon_TextChanged);
            // 
            // cisTypNakladu
            // 
            this.cisTypNakladu._KodX = null;
            this.cisTypNakladu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.cisTypNakladu, "cisTypNakladu");
            this.cisTypNakladu.Name = "cisTypNakladu";
            this.helpProvider.SetShowHelp(this.cisTypNakladu, ((bool)(resources.GetObject("cisTypNakladu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cisTypNakladu, resources.GetString("cisTypNakladu.ToolTipTitle"));
            this.cisTypNakladu.KodXChanged += new AspeClient.DatoveZakladny.cisTypNaklad.KodXChangedHandler(this.uctbMJ_OnKodXChanged);
            // 
            // dzCenaVyst1
            // 
            resources.ApplyResources(this.dzCenaVyst1, "dzCenaVyst1");
            this.dzCenaVyst1.IsURC = false;
            this.dzCenaVyst1.Name = "dzCenaVyst1";
            this.dzCenaVyst1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dzCenaVyst1, ((bool)(resources.GetObject("dzCenaVyst1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dzCenaVyst1, resources.GetString("dzCenaVyst1.ToolTipTitle"));
            // 
            // cbOdvozSuti
            // 
            this.cbOdvozSuti.AcceptsTab = false;
            this.cbOdvozSuti.AllowDbNull = false;
            this.cbOdvozSuti.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbOdvozSuti.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbOdvozSuti.CaseSensitive = false;
            this.cbOdvozSuti.CopyWithLiterals = true;
            this.cbOdvozSuti.Culture = 0;
            this.cbOdvozSuti.CurrentTimeZone = true;
            this.cbOdvozSuti.CustomFormat = "### ### ### ##0.000000";
            this.cbOdvozSuti.DataSource = null;
            this.cbOdvozSuti.DataType = typeof(decimal);
            this.cbOdvozSuti.DateTimeInput = true;
            this.cbOdvozSuti.EditMask = null;
            this.cbOdvozSuti.EmptyAsNull = false;
            resources.ApplyResources(this.cbOdvozSuti, "cbOdvozSuti");
            this.cbOdvozSuti.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbOdvozSuti.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.cbOdvozSuti.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbOdvozSuti.MaxLength = 32767;
            this.cbOdvozSuti.Multiline = false;
            this.cbOdvozSuti.Name = "cbOdvozSuti";
            this.cbOdvozSuti.NullText = "";
            this.cbOdvozSuti.PasswordChar = '\0';
            this.cbOdvozSuti.PovinnePole = false;
            this.cbOdvozSuti.ReadOnly = false;
            this.cbOdvozSuti.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbOdvozSuti, ((bool)(resources.GetObject("cbOdvozSuti.ShowHelp"))));
            this.cbOdvozSuti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cbOdvozSuti, resources.GetString("cbOdvozSuti.ToolTipTitle"));
            this.cbOdvozSuti.TrimEnd = true;
            this.cbOdvozSuti.TrimStart = false;
            this.cbOdvozSuti.UserCultureOverride = true;
            this.cbOdvozSuti.Value = ((object)(resources.GetObject("cbOdvozSuti.Value")));
            this.cbOdvozSuti.WordWrap = true;
            this.cbOdvozSuti.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // cbHmotnost
            // 
            this.cbHmotnost.AcceptsTab = false;
            this.cbHmotnost.AllowDbNull = false;
            this.cbHmotnost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbHmotnost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbHmotnost.CaseSensitive = false;
            this.cbHmotnost.CopyWithLiterals = true;
            this.cbHmotnost.Culture = 0;
            this.cbHmotnost.CurrentTimeZone = true;
            this.cbHmotnost.CustomFormat = "### ### ### ##0.000000";
            this.cbHmotnost.DataSource = null;
            this.cbHmotnost.DataType = typeof(decimal);
            this.cbHmotnost.DateTimeInput = true;
            this.cbHmotnost.EditMask = null;
            this.cbHmotnost.EmptyAsNull = false;
            resources.ApplyResources(this.cbHmotnost, "cbHmotnost");
            this.cbHmotnost.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbHmotnost.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.cbHmotnost.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbHmotnost.MaxLength = 32767;
            this.cbHmotnost.Multiline = false;
            this.cbHmotnost.Name = "cbHmotnost";
            this.cbHmotnost.NullText = "";
            this.cbHmotnost.PasswordChar = '\0';
            this.cbHmotnost.PovinnePole = false;
            this.cbHmotnost.ReadOnly = false;
            this.cbHmotnost.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbHmotnost, ((bool)(resources.GetObject("cbHmotnost.ShowHelp"))));
            this.cbHmotnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cbHmotnost, resources.GetString("cbHmotnost.ToolTipTitle"));
            this.cbHmotnost.TrimEnd = true;
            this.cbHmotnost.TrimStart = false;
            this.cbHmotnost.UserCultureOverride = true;
            this.cbHmotnost.Value = ((object)(resources.GetObject("cbHmotnost.Value")));
            this.cbHmotnost.WordWrap = true;
            this.cbHmotnost.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // uctbMJ
            // 
            this.uctbMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.uctbMJ.ExpressionFilter = null;
            this.uctbMJ.FirstBoxWidth = 0;
            resources.ApplyResources(this.uctbMJ, "uctbMJ");
            this.uctbMJ.Name = "uctbMJ";
            this.uctbMJ.ReadOnly = false;
            this.uctbMJ.SecondTextBoxVisible = false;
            this.uctbMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uctbMJ, ((bool)(resources.GetObject("uctbMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uctbMJ, resources.GetString("uctbMJ.ToolTipTitle"));
            this.uctbMJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.TypMernaJednotka;
            this.uctbMJ.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.uctbMJ_OnKodXChanged);
            // 
            // cmbTypCeny
            // 
            this.cmbTypCeny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbTypCeny, "cmbTypCeny");
            this.cmbTypCeny.Items.AddRange(new object[] {
            resources.GetString("cmbTypCeny.Items"),
            resources.GetString("cmbTypCeny.Items1"),
            resources.GetString("cmbTypCeny.Items2")});
            this.cmbTypCeny.Name = "cmbTypCeny";
            this.helpProvider.SetShowHelp(this.cmbTypCeny, ((bool)(resources.GetObject("cmbTypCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cmbTypCeny, resources.GetString("cmbTypCeny.ToolTipTitle"));
            this.cmbTypCeny.SelectedIndexChanged += new System.EventHandler(this.cmbTypCeny_SelectedIndexChanged);
            // 
            // panelNazev
            // 
            this.panelNazev.Controls.Add(this.textBoxNazev);
            this.panelNazev.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.panelNazev, "panelNazev");
            this.panelNazev.Name = "panelNazev";
            this.helpProvider.SetShowHelp(this.panelNazev, ((bool)(resources.GetObject("panelNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelNazev, resources.GetString("panelNazev.ToolTipTitle"));
            // 
            // textBoxNazev
            // 
            this.textBoxNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.textBoxNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.textBoxNazev.BorderWidth = 2;
            resources.ApplyResources(this.textBoxNazev, "textBoxNazev");
            this.textBoxNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNazev.MaxLength = 200;
            this.textBoxNazev.Name = "textBoxNazev";
            this.textBoxNazev.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.textBoxNazev, ((bool)(resources.GetObject("textBoxNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxNazev, resources.GetString("textBoxNazev.ToolTipTitle"));
            this.textBoxNazev.TextChanged += new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox.OnTextChanged(this.cbNazev_TextChanged);
            this.textBoxNazev.KeyDown += new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox.OnKeyDown(this.cbNazev_KeyDown);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.helpProvider.SetShowHelp(this.pictureBox2, ((bool)(resources.GetObject("pictureBox2.ShowHelp"))));
            this.pictureBox2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.pictureBox2, resources.GetString("pictureBox2.ToolTipTitle"));
            // 
            // panelLblNazev
            // 
            this.panelLblNazev.Controls.Add(this.label2);
            resources.ApplyResources(this.panelLblNazev, "panelLblNazev");
            this.panelLblNazev.Name = "panelLblNazev";
            this.helpProvider.SetShowHelp(this.panelLblNazev, ((bool)(resources.GetObject("panelLblNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelLblNazev, resources.GetString("panelLblNazev.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // panelZnackaNazevEvCis
            // 
            this.panelZnackaNazevEvCis.Controls.Add(this.cbPredchudce);
            this.panelZnackaNazevEvCis.Controls.Add(this.cbVarianta);
            this.panelZnackaNazevEvCis.Controls.Add(this.cbZnacka);
            this.panelZnackaNazevEvCis.Controls.Add(this.label6);
            resources.ApplyResources(this.panelZnackaNazevEvCis, "panelZnackaNazevEvCis");
            this.panelZnackaNazevEvCis.Name = "panelZnackaNazevEvCis";
            this.helpProvider.SetShowHelp(this.panelZnackaNazevEvCis, ((bool)(resources.GetObject("panelZnackaNazevEvCis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelZnackaNazevEvCis, resources.GetString("panelZnackaNazevEvCis.ToolTipTitle"));
            // 
            // cbPredchudce
            // 
            this.cbPredchudce.AcceptsTab = false;
            this.cbPredchudce.AllowDbNull = true;
            this.cbPredchudce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbPredchudce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbPredchudce.CaseSensitive = false;
            this.cbPredchudce.CopyWithLiterals = true;
            this.cbPredchudce.Culture = 0;
            this.cbPredchudce.CurrentTimeZone = true;
            this.cbPredchudce.CustomFormat = "";
            this.cbPredchudce.DataSource = null;
            this.cbPredchudce.DataType = typeof(string);
            this.cbPredchudce.DateTimeInput = true;
            this.cbPredchudce.EditMask = null;
            this.cbPredchudce.EmptyAsNull = false;
            resources.ApplyResources(this.cbPredchudce, "cbPredchudce");
            this.cbPredchudce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbPredchudce.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbPredchudce.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbPredchudce.MaxLength = 15;
            this.cbPredchudce.Multiline = false;
            this.cbPredchudce.Name = "cbPredchudce";
            this.cbPredchudce.NullText = "";
            this.cbPredchudce.PasswordChar = '\0';
            this.cbPredchudce.PovinnePole = false;
            this.cbPredchudce.ReadOnly = true;
            this.cbPredchudce.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbPredchudce, ((bool)(resources.GetObject("cbPredchudce.ShowHelp"))));
            this.cbPredchudce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbPredchudce, resources.GetString("cbPredchudce.ToolTipTitle"));
            this.cbPredchudce.TrimEnd = true;
            this.cbPredchudce.TrimStart = false;
            this.cbPredchudce.UserCultureOverride = true;
            this.cbPredchudce.Value = "";
            this.cbPredchudce.WordWrap = true;
            // 
            // cbVarianta
            // 
            this.cbVarianta.AcceptsTab = false;
            this.cbVarianta.AllowDbNull = true;
            this.cbVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbVarianta.CaseSensitive = false;
            this.cbVarianta.CopyWithLiterals = true;
            this.cbVarianta.Culture = 0;
            this.cbVarianta.CurrentTimeZone = true;
            this.cbVarianta.CustomFormat = "";
            this.cbVarianta.DataSource = null;
            this.cbVarianta.DataType = typeof(string);
            this.cbVarianta.DateTimeInput = true;
            this.cbVarianta.EditMask = null;
            this.cbVarianta.EmptyAsNull = false;
            resources.ApplyResources(this.cbVarianta, "cbVarianta");
            this.cbVarianta.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbVarianta.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbVarianta.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbVarianta.MaxLength = 3;
            this.cbVarianta.Multiline = false;
            this.cbVarianta.Name = "cbVarianta";
            this.cbVarianta.NullText = "";
            this.cbVarianta.PasswordChar = '\0';
            this.cbVarianta.PovinnePole = false;
            this.cbVarianta.ReadOnly = false;
            this.cbVarianta.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbVarianta, ((bool)(resources.GetObject("cbVarianta.ShowHelp"))));
            this.cbVarianta.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbVarianta, resources.GetString("cbVarianta.ToolTipTitle"));
            this.cbVarianta.TrimEnd = true;
            this.cbVarianta.TrimStart = false;
            this.cbVarianta.UserCultureOverride = true;
            this.cbVarianta.Value = ((object)(resources.GetObject("cbVarianta.Value")));
            this.cbVarianta.WordWrap = true;
            this.cbVarianta.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // cbZnacka
            // 
            this.cbZnacka.AcceptsTab = false;
            this.cbZnacka.AllowDbNull = true;
            this.cbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cbZnacka.CaseSensitive = false;
            this.cbZnacka.CopyWithLiterals = true;
            this.cbZnacka.Culture = 0;
            this.cbZnacka.CurrentTimeZone = true;
            this.cbZnacka.CustomFormat = "";
            this.cbZnacka.DataSource = null;
            this.cbZnacka.DataType = typeof(string);
            this.cbZnacka.DateTimeInput = true;
            this.cbZnacka.EditMask = null;
            this.cbZnacka.EmptyAsNull = false;
            resources.ApplyResources(this.cbZnacka, "cbZnacka");
            this.cbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbZnacka.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbZnacka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cbZnacka.MaxLength = 15;
            this.cbZnacka.Multiline = false;
            this.cbZnacka.Name = "cbZnacka";
            this.cbZnacka.NullText = "";
            this.cbZnacka.PasswordChar = '\0';
            this.cbZnacka.PovinnePole = false;
            this.cbZnacka.ReadOnly = false;
            this.cbZnacka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbZnacka, ((bool)(resources.GetObject("cbZnacka.ShowHelp"))));
            this.cbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbZnacka, resources.GetString("cbZnacka.ToolTipTitle"));
            this.cbZnacka.TrimEnd = true;
            this.cbZnacka.TrimStart = false;
            this.cbZnacka.UserCultureOverride = true;
            this.cbZnacka.Value = ((object)(resources.GetObject("cbZnacka.Value")));
            this.cbZnacka.WordWrap = true;
            this.cbZnacka.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // panelLblZnacka
            // 
            this.panelLblZnacka.Controls.Add(this.label1);
            resources.ApplyResources(this.panelLblZnacka, "panelLblZnacka");
            this.panelLblZnacka.Name = "panelLblZnacka";
            this.helpProvider.SetShowHelp(this.panelLblZnacka, ((bool)(resources.GetObject("panelLblZnacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelLblZnacka, resources.GetString("panelLblZnacka.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // aspeDescriptionExpanderPopis
            // 
            this.aspeDescriptionExpanderPopis.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionExpanderPopis.ActionIcon")));
            this.aspeDescriptionExpanderPopis.Container = false;
            resources.ApplyResources(this.aspeDescriptionExpanderPopis, "aspeDescriptionExpanderPopis");
            this.aspeDescriptionExpanderPopis.ExpandedHeight = 150;
            this.aspeDescriptionExpanderPopis.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionExpanderPopis.ExpandIcon")));
            this.aspeDescriptionExpanderPopis.Name = "aspeDescriptionExpanderPopis";
            this.aspeDescriptionExpanderPopis.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionExpanderPopis, ((bool)(resources.GetObject("aspeDescriptionExpanderPopis.ShowHelp"))));
            this.aspeDescriptionExpanderPopis.TextColor = System.Drawing.SystemColors.WindowText;
            this.toolTip.SetToolTipTitle(this.aspeDescriptionExpanderPopis, resources.GetString("aspeDescriptionExpanderPopis.ToolTipTitle"));
            // 
            // panelLblAltNazev
            // 
            this.panelLblAltNazev.Controls.Add(this.label5);
            resources.ApplyResources(this.panelLblAltNazev, "panelLblAltNazev");
            this.panelLblAltNazev.Name = "panelLblAltNazev";
            this.helpProvider.SetShowHelp(this.panelLblAltNazev, ((bool)(resources.GetObject("panelLblAltNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelLblAltNazev, resources.GetString("panelLblAltNazev.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // panelAltNazev
            // 
            this.panelAltNazev.Controls.Add(this.textBoxNazevAlt);
            this.panelAltNazev.Controls.Add(this.comboJazyky1);
            resources.ApplyResources(this.panelAltNazev, "panelAltNazev");
            this.panelAltNazev.Name = "panelAltNazev";
            this.helpProvider.SetShowHelp(this.panelAltNazev, ((bool)(resources.GetObject("panelAltNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelAltNazev, resources.GetString("panelAltNazev.ToolTipTitle"));
            // 
            // textBoxNazevAlt
            // 
            this.textBoxNazevAlt.AcceptsTab = false;
            this.textBoxNazevAlt.AllowDbNull = true;
            this.textBoxNazevAlt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxNazevAlt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxNazevAlt.CaseSensitive = false;
            this.textBoxNazevAlt.CopyWithLiterals = true;
            this.textBoxNazevAlt.Culture = 0;
            this.textBoxNazevAlt.CurrentTimeZone = true;
            this.textBoxNazevAlt.CustomFormat = "";
            this.textBoxNazevAlt.DataSource = null;
            this.textBoxNazevAlt.DataType = typeof(string);
            this.textBoxNazevAlt.DateTimeInput = true;
            this.textBoxNazevAlt.EditMask = null;
            this.textBoxNazevAlt.EmptyAsNull = false;
            resources.ApplyResources(this.textBoxNazevAlt, "textBoxNazevAlt");
            this.textBoxNazevAlt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNazevAlt.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.textBoxNazevAlt.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.textBoxNazevAlt.MaxLength = 200;
            this.textBoxNazevAlt.Multiline = false;
            this.textBoxNazevAlt.Name = "textBoxNazevAlt";
            this.textBoxNazevAlt.NullText = "";
            this.textBoxNazevAlt.PasswordChar = '\0';
            this.textBoxNazevAlt.PovinnePole = false;
            this.textBoxNazevAlt.ReadOnly = false;
            this.textBoxNazevAlt.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.textBoxNazevAlt, ((bool)(resources.GetObject("textBoxNazevAlt.ShowHelp"))));
            this.textBoxNazevAlt.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxNazevAlt, resources.GetString("textBoxNazevAlt.ToolTipTitle"));
            this.textBoxNazevAlt.TrimEnd = true;
            this.textBoxNazevAlt.TrimStart = false;
            this.textBoxNazevAlt.UserCultureOverride = true;
            this.textBoxNazevAlt.Value = ((object)(resources.GetObject("textBoxNazevAlt.Value")));
            this.textBoxNazevAlt.WordWrap = true;
            this.textBoxNazevAlt.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // comboJazyky1
            // 
            resources.ApplyResources(this.comboJazyky1, "comboJazyky1");
            this.comboJazyky1.Name = "comboJazyky1";
            this.helpProvider.SetShowHelp(this.comboJazyky1, ((bool)(resources.GetObject("comboJazyky1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboJazyky1, resources.GetString("comboJazyky1.ToolTipTitle"));
            this.comboJazyky1.VybranyKod = -1;
            this.comboJazyky1.CheckedChanged += new AspeClient.SdileneCtrls.ComboJazyky.CheckedChangedHandler(this.comboJazyky1_CheckedChanged);
            // 
            // aspeDescriptionExpanderAltPopis
            // 
            this.aspeDescriptionExpanderAltPopis.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionExpanderAltPopis.ActionIcon")));
            this.aspeDescriptionExpanderAltPopis.Container = false;
            resources.ApplyResources(this.aspeDescriptionExpanderAltPopis, "aspeDescriptionExpanderAltPopis");
            this.aspeDescriptionExpanderAltPopis.ExpandedHeight = 150;
            this.aspeDescriptionExpanderAltPopis.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionExpanderAltPopis.ExpandIcon")));
            this.aspeDescriptionExpanderAltPopis.Name = "aspeDescriptionExpanderAltPopis";
            this.aspeDescriptionExpanderAltPopis.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionExpanderAltPopis, ((bool)(resources.GetObject("aspeDescriptionExpanderAltPopis.ShowHelp"))));
            this.aspeDescriptionExpanderAltPopis.TextColor = System.Drawing.SystemColors.WindowText;
            this.toolTip.SetToolTipTitle(this.aspeDescriptionExpanderAltPopis, resources.GetString("aspeDescriptionExpanderAltPopis.ToolTipTitle"));
            // 
            // panelLbls
            // 
            this.panelLbls.Controls.Add(this.label15);
            this.panelLbls.Controls.Add(this.label16);
            this.panelLbls.Controls.Add(this.label10);
            this.panelLbls.Controls.Add(this.label14);
            this.panelLbls.Controls.Add(this.label7);
            this.panelLbls.Controls.Add(this.label11);
            this.panelLbls.Controls.Add(this.label8);
            this.panelLbls.Controls.Add(this.label13);
            this.panelLbls.Controls.Add(this.label12);
            this.panelLbls.Controls.Add(this.label9);
            resources.ApplyResources(this.panelLbls, "panelLbls");
            this.panelLbls.Name = "panelLbls";
            this.helpProvider.SetShowHelp(this.panelLbls, ((bool)(resources.GetObject("panelLbls.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelLbls, resources.GetString("panelLbls.ToolTipTitle"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.SystemColors.Control;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.SystemColors.Control;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            this.groupBox3.SizeChanged += new System.EventHandler(this.groupBox3_SizeChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 4;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tbSpecifikace);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.helpProvider.SetShowHelp(this.tabPage4, ((bool)(resources.GetObject("tabPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage4, resources.GetString("tabPage4.ToolTipTitle"));
            // 
            // tbSpecifikace
            // 
            resources.ApplyResources(this.tbSpecifikace, "tbSpecifikace");
            this.tbSpecifikace.Name = "tbSpecifikace";
            this.helpProvider.SetShowHelp(this.tbSpecifikace, ((bool)(resources.GetObject("tbSpecifikace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbSpecifikace, resources.GetString("tbSpecifikace.ToolTipTitle"));
            this.tbSpecifikace.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.tabPage1.Controls.Add(this.dgCU);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // dgCU
            // 
            this.dgCU.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.dgCU, "dgCU");
            this.dgCU.Name = "dgCU";
            this.dgCU.Rows.Count = 1;
            this.helpProvider.SetShowHelp(this.dgCU, ((bool)(resources.GetObject("dgCU.ShowHelp"))));
            this.dgCU.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dgCU.Styles"));
            this.toolTip.SetToolTipTitle(this.dgCU, resources.GetString("dgCU.ToolTipTitle"));
            this.dgCU.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgCU_AfterResizeColumn);
            this.dgCU.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgCU_BeforeEdit);
            this.dgCU.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgCU_CellChanged);
            this.dgCU.AfterDataRefresh += new System.ComponentModel.ListChangedEventHandler(this.c1FlexGrid1_AfterDataRefresh);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cfgKV);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // cfgKV
            // 
            this.cfgKV.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.cfgKV.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.cfgKV.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.cfgKV, "cfgKV");
            this.cfgKV.ExtendLastCol = true;
            this.cfgKV.Name = "cfgKV";
            this.cfgKV.Rows.Count = 1;
            this.cfgKV.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.helpProvider.SetShowHelp(this.cfgKV, ((bool)(resources.GetObject("cfgKV.ShowHelp"))));
            this.cfgKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("cfgKV.Styles"));
            this.toolTip.SetToolTipTitle(this.cfgKV, resources.GetString("cfgKV.ToolTipTitle"));
            this.cfgKV.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgCU_AfterResizeColumn);
            this.cfgKV.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgKV_BeforeEdit);
            this.cfgKV.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgKV_AfterEdit);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.cfgStrukt);
            this.tabPage3.Controls.Add(this.c1ToolBar1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            // 
            // cfgStrukt
            // 
            this.cfgStrukt.BackColor = System.Drawing.SystemColors.Window;
            this.c1CommandHolder1.SetC1ContextMenu(this.cfgStrukt, this.c1ContextMenu1);
            resources.ApplyResources(this.cfgStrukt, "cfgStrukt");
            this.cfgStrukt.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.cfgStrukt.Name = "cfgStrukt";
            this.cfgStrukt.Rows.Count = 2;
            this.cfgStrukt.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.cfgStrukt.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenEditing;
            this.cfgStrukt.ShowCursor = true;
            this.cfgStrukt.ShowErrors = true;
            this.helpProvider.SetShowHelp(this.cfgStrukt, ((bool)(resources.GetObject("cfgStrukt.ShowHelp"))));
            this.cfgStrukt.ShowSort = false;
            this.cfgStrukt.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("cfgStrukt.Styles"));
            this.toolTip.SetToolTipTitle(this.cfgStrukt, resources.GetString("cfgStrukt.ToolTipTitle"));
            this.cfgStrukt.Tree.Column = 5;
            this.cfgStrukt.Tree.Indent = 9;
            this.cfgStrukt.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgStrukt_AfterResizeColumn);
            this.cfgStrukt.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.cfgStrukt_AfterRowColChange);
            this.cfgStrukt.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgStrukt_BeforeEdit);
            this.cfgStrukt.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgStrukt_AfterEdit);
            this.cfgStrukt.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgStrukt_CellButtonClick);
            this.cfgStrukt.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.cfgStrukt_ValidateEdit);
            this.cfgStrukt.ComboCloseUp += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgStrukt_ComboCloseUp);
            this.cfgStrukt.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.cfgStrukt_CellChanged);
            this.cfgStrukt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cfgStrukt_KeyPress);
            this.cfgStrukt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cfgStrukt_MouseDown);
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink5,
            this.ctOdstran});
            resources.ApplyResources(this.c1ToolBar1, "c1ToolBar1");
            this.c1ToolBar1.Name = "c1ToolBar1";
            this.helpProvider.SetShowHelp(this.c1ToolBar1, ((bool)(resources.GetObject("c1ToolBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1ToolBar1, resources.GetString("c1ToolBar1.ToolTipTitle"));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.AddRange(new C1.Win.C1Command.C1Command[] {
            this.c1Nova,
            this.c1Odstran,
            this.c1ContextMenu1,
            this.c1NovaPoduroven,
            this.c1CommandMenu1});
            this.c1CommandHolder1.ImageList = this.imageList1;
            this.c1CommandHolder1.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.c1CommandHolder1.Owner = ((System.Windows.Forms.Control)(this));
            this.c1CommandHolder1.CommandClick += new C1.Win.C1Command.CommandClickEventHandler(this.c1CommandHolder1_CommandClick);
            // 
            // c1ContextMenu1
            // 
            this.c1ContextMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1,
            this.c1CommandLink6,
            this.c1CommandLink3});
            this.c1ContextMenu1.Name = "c1ContextMenu1";
            this.c1ContextMenu1.Popup += new System.EventHandler(this.c1ContextMenu1_Popup);
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.c1Nova;
            resources.ApplyResources(this.c1CommandLink1, "c1CommandLink1");
            // 
            // c1Nova
            // 
            this.c1Nova.ImageIndex = 0;
            this.c1Nova.Name = "c1Nova";
            resources.ApplyResources(this.c1Nova, "c1Nova");
            // 
            // c1CommandLink6
            // 
            this.c1CommandLink6.Command = this.c1NovaPoduroven;
            resources.ApplyResources(this.c1CommandLink6, "c1CommandLink6");
            // 
            // c1NovaPoduroven
            // 
            this.c1NovaPoduroven.ImageIndex = 0;
            this.c1NovaPoduroven.Name = "c1NovaPoduroven";
            resources.ApplyResources(this.c1NovaPoduroven, "c1NovaPoduroven");
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.Command = this.c1Odstran;
            resources.ApplyResources(this.c1CommandLink3, "c1CommandLink3");
            // 
            // c1Odstran
            // 
            this.c1Odstran.Image = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_13;
            this.c1Odstran.Name = "c1Odstran";
            resources.ApplyResources(this.c1Odstran, "c1Odstran");
            // 
            // c1CommandMenu1
            // 
            this.c1CommandMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink2,
            this.c1CommandLink4});
            this.c1CommandMenu1.Image = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_11;
            this.c1CommandMenu1.Name = "c1CommandMenu1";
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.Command = this.c1Nova;
            resources.ApplyResources(this.c1CommandLink2, "c1CommandLink2");
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.Command = this.c1NovaPoduroven;
            resources.ApplyResources(this.c1CommandLink4, "c1CommandLink4");
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.Command = this.c1CommandMenu1;
            // 
            // ctOdstran
            // 
            this.ctOdstran.Command = this.c1Odstran;
            resources.ApplyResources(this.ctOdstran, "ctOdstran");
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.c1FlexGrid1);
            this.tabPage5.Controls.Add(this.toolBar1);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.helpProvider.SetShowHelp(this.tabPage5, ((bool)(resources.GetObject("tabPage5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage5, resources.GetString("tabPage5.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbNew,
            this.tbDelete});
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.Name = "toolBar1";
            this.helpProvider.SetShowHelp(this.toolBar1, ((bool)(resources.GetObject("toolBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.toolBar1, resources.GetString("toolBar1.ToolTipTitle"));
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbNew
            // 
            this.tbNew.Name = "tbNew";
            // 
            // tbDelete
            // 
            this.tbDelete.Name = "tbDelete";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Gradient = true;
            this.splitter1.Name = "splitter1";
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            // 
            // fAgregace
            // 
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupBox3);
            resources.ApplyResources(this, "$this");
            this.Name = "fAgregace";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.fDatovaZakladna_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelBoxs.ResumeLayout(false);
            this.panelBoxs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbECislo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVykon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOdvozSuti)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHmotnost)).EndInit();
            this.panelNazev.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelLblNazev.ResumeLayout(false);
            this.panelZnackaNazevEvCis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbPredchudce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVarianta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZnacka)).EndInit();
            this.panelLblZnacka.ResumeLayout(false);
            this.panelLblAltNazev.ResumeLayout(false);
            this.panelAltNazev.ResumeLayout(false);
            this.panelAltNazev.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxNazevAlt)).EndInit();
            this.panelLbls.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.tabControl1)).ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCU)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cfgKV)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cfgStrukt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
