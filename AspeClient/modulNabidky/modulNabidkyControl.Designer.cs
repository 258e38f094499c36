namespace AspeClient.modulNabidky
{
    partial class modulNabidkyControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.modulNabidky.modulNabidkyControl));
            this.tabPageVpravo_Porovnání = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.mySplitter2 = new AspeClient.Tools.mySplitter();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ddpParametry = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.checkedComboNejnizsiCena = new AspeClient.SdileneCtrls.Ja.CheckedComboBox();
            this.checkedComboPrumCena = new AspeClient.SdileneCtrls.Ja.CheckedComboBox();
            this.aspeDbComboSeznamDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.checkBoxZobrazMinCenuNab = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxZobrazPrumCenuNab = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxZobrazitProcRozdilu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxZobrazCenSoustavu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxZobrazInvCenu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ddpOznacitPol = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.porCislo = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label_mena = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.castka = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.cena = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.rBCastka = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBProcento = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.kontrolujVariantu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.odlisnaCena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.neocenene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.mnozstvi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.popis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.jednotka = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chybi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.acbTechSpecifikace = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.acbVykazVymer = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.acbDopnujiciPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ddpKontolovatObjekty = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.tVObjekty = new AspeClient.modulAspe.Komponenty.TreeViewScroll();
            this.objVybrane = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.ObjVse = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel9 = new System.Windows.Forms.Panel();
            this.comboBoxPorovnaniNabidek = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.mySplitter3 = new AspeClient.Tools.mySplitter();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.xGrid2 = new AspeClient.SdileneCtrls.MR.XGrid();
            this.panel13 = new System.Windows.Forms.Panel();
            this.bPorovnejNab = new System.Windows.Forms.Button();
            this.tabPageVpravo_Investor = new System.Windows.Forms.TabPage();
            this.panel15 = new System.Windows.Forms.Panel();
            this.aspeBaseTabControl1 = new AspeClient.Tools.AspeBaseTabControl();
            this.tabPageHodnotitele = new System.Windows.Forms.TabPage();
            this.tabPagePorovnani = new System.Windows.Forms.TabPage();
            this.mySplitter4 = new AspeClient.Tools.mySplitter();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tabPageVpravo_Sehrani = new System.Windows.Forms.TabPage();
            this.mySplitter1 = new AspeClient.Tools.mySplitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ddpNabidka = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.aspeTextBoxDodavatel = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.c1ExTextBoxCenaSDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1ExTextBoxDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cBoxCenaNab = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.atbPoradiSehrani = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dropDownPanel2 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.aspeTextBoxPSC = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBoxPOBOX = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBoxMesto = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBoxUlice = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBoxDIC = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBoxICO = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxDodavatel = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.ucAutoLookUp_ZastupceDodavatele = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.xGrid1 = new AspeClient.SdileneCtrls.MR.XGrid();
            this.c1CommandMenuImpOst = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMenuTrideniNabCena = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMenuFiltrPol = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.buttonPanel1 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonParametrySouteze = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonOceneniSouteze = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonExpKontrolyExcel = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel2 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonImportXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonImpOst = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel6 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonFiltrRozdilPol = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonFiltrPol = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel5 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonTrideniPolDlePorC = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonTrideniPolDleCislaPol = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel4 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonTrideniNabDleSehrani = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonTrideniNabDleUchazece = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonTrideniNabDleCeny = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel3 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonFiltrObjekty = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonFiltrSD = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonFiltrPolozky = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.buttonPanel7 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.but_referencovaneDokumenty = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.acbMimoCS = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.acbSNulovymMnozstvim = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tcPravy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            this.MenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPageVpravo_Porovnání.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.ddpParametry.SuspendLayout();
            this.ddpOznacitPol.SuspendLayout();
            this.ddpKontolovatObjekty.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tabPageVpravo_Investor.SuspendLayout();
            this.panel15.SuspendLayout();
            this.aspeBaseTabControl1.SuspendLayout();
            this.tabPageVpravo_Sehrani.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ddpNabidka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxCenaSDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxCenaNab)).BeginInit();
            this.dropDownPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // LevyPanel
            // 
            resources.ApplyResources(this.LevyPanel, "LevyPanel");
            this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
            // 
            // tcPravy
            // 
            this.tcPravy.Controls.Add(this.tabPageVpravo_Sehrani);
            this.tcPravy.Controls.Add(this.tabPageVpravo_Porovnání);
            this.tcPravy.Controls.Add(this.tabPageVpravo_Investor);
            resources.ApplyResources(this.tcPravy, "tcPravy");
            this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
            // 
            // c1CommandDockAspe
            // 
            resources.ApplyResources(this.c1CommandDockAspe, "c1CommandDockAspe");
            this.helpProvider.SetShowHelp(this.c1CommandDockAspe, ((bool)(resources.GetObject("c1CommandDockAspe.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTipTitle"));
            // 
            // c1CommandHolderAspe
            // 
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuImpOst);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuTrideniNabCena);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuFiltrPol);
            // 
            // c1ToolBarModulu
            // 
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
            // 
            // MenuPanel
            // 
            this.MenuPanel.Controls.Add(this.buttonPanel7);
            this.MenuPanel.Controls.Add(this.buttonPanel6);
            this.MenuPanel.Controls.Add(this.buttonPanel5);
            this.MenuPanel.Controls.Add(this.buttonPanel4);
            this.MenuPanel.Controls.Add(this.buttonPanel3);
            this.MenuPanel.Controls.Add(this.buttonPanel2);
            this.MenuPanel.Controls.Add(this.buttonPanel1);
            resources.ApplyResources(this.MenuPanel, "MenuPanel");
            this.helpProvider.SetShowHelp(this.MenuPanel, ((bool)(resources.GetObject("MenuPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.MenuPanel, resources.GetString("MenuPanel.ToolTipTitle"));
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 200;
            this.toolTip.ReshowDelay = 100;
            // 
            // tabPageVpravo_Porovnání
            // 
            this.tabPageVpravo_Porovnání.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVpravo_Porovnání.Controls.Add(this.panel8);
            this.tabPageVpravo_Porovnání.Controls.Add(this.mySplitter2);
            this.tabPageVpravo_Porovnání.Controls.Add(this.panel7);
            resources.ApplyResources(this.tabPageVpravo_Porovnání, "tabPageVpravo_Porovnání");
            this.tabPageVpravo_Porovnání.Name = "tabPageVpravo_Porovnání";
            this.helpProvider.SetShowHelp(this.tabPageVpravo_Porovnání, ((bool)(resources.GetObject("tabPageVpravo_Porovnání.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageVpravo_Porovnání, resources.GetString("tabPageVpravo_Porovnání.ToolTipTitle"));
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.helpProvider.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // mySplitter2
            // 
            this.mySplitter2.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.mySplitter2.Gradient = true;
            resources.ApplyResources(this.mySplitter2, "mySplitter2");
            this.mySplitter2.Name = "mySplitter2";
            this.helpProvider.SetShowHelp(this.mySplitter2, ((bool)(resources.GetObject("mySplitter2.ShowHelp"))));
            this.mySplitter2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.mySplitter2, resources.GetString("mySplitter2.ToolTipTitle"));
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.panel11);
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Controls.Add(this.mySplitter3);
            this.panel11.Controls.Add(this.panel10);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            this.helpProvider.SetShowHelp(this.panel12, ((bool)(resources.GetObject("panel12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel12, resources.GetString("panel12.ToolTipTitle"));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.ddpParametry, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.ddpOznacitPol, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.ddpKontolovatObjekty, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.panel9, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel4, resources.GetString("tableLayoutPanel4.ToolTipTitle"));
            // 
            // ddpParametry
            // 
            this.ddpParametry.Akce = false;
            this.ddpParametry.AutoCollapseDelay = -1;
            this.ddpParametry.BackColor = System.Drawing.Color.White;
            this.ddpParametry.Controls.Add(this.checkedComboNejnizsiCena);
            this.ddpParametry.Controls.Add(this.checkedComboPrumCena);
            this.ddpParametry.Controls.Add(this.aspeDbComboSeznamDZ);
            this.ddpParametry.Controls.Add(this.checkBoxZobrazMinCenuNab);
            this.ddpParametry.Controls.Add(this.checkBoxZobrazPrumCenuNab);
            this.ddpParametry.Controls.Add(this.checkBoxZobrazitProcRozdilu);
            this.ddpParametry.Controls.Add(this.checkBoxZobrazCenSoustavu);
            this.ddpParametry.Controls.Add(this.checkBoxZobrazInvCenu);
            resources.ApplyResources(this.ddpParametry, "ddpParametry");
            this.ddpParametry.EnableHeaderMenu = false;
            this.ddpParametry.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.ddpParametry.Expanded = true;
            this.ddpParametry.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ddpParametry.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ddpParametry.HeaderHeight = 24;
            this.ddpParametry.HeaderIconNormal = null;
            this.ddpParametry.HeaderIconOver = null;
            this.ddpParametry.HomeLocation = new System.Drawing.Point(3, 3);
            this.ddpParametry.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.ddpParametry.ManageControls = false;
            this.ddpParametry.Moveable = false;
            this.ddpParametry.Name = "ddpParametry";
            this.ddpParametry.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.ddpParametry, ((bool)(resources.GetObject("ddpParametry.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ddpParametry, resources.GetString("ddpParametry.ToolTipTitle"));
            this.ddpParametry.Resize += new System.EventHandler(this.ddpParametry_Resize);
            // 
            // checkedComboNejnizsiCena
            // 
            resources.ApplyResources(this.checkedComboNejnizsiCena, "checkedComboNejnizsiCena");
            this.checkedComboNejnizsiCena.CheckOnClick = true;
            this.checkedComboNejnizsiCena.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.checkedComboNejnizsiCena.DropDownHeight = 1;
            this.checkedComboNejnizsiCena.FormattingEnabled = true;
            this.checkedComboNejnizsiCena.Name = "checkedComboNejnizsiCena";
            this.helpProvider.SetShowHelp(this.checkedComboNejnizsiCena, ((bool)(resources.GetObject("checkedComboNejnizsiCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkedComboNejnizsiCena, resources.GetString("checkedComboNejnizsiCena.ToolTipTitle"));
            this.checkedComboNejnizsiCena.ValueSeparator = ", ";
            // 
            // checkedComboPrumCena
            // 
            resources.ApplyResources(this.checkedComboPrumCena, "checkedComboPrumCena");
            this.checkedComboPrumCena.CheckOnClick = true;
            this.checkedComboPrumCena.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.checkedComboPrumCena.DropDownHeight = 1;
            this.checkedComboPrumCena.FormattingEnabled = true;
            this.checkedComboPrumCena.Name = "checkedComboPrumCena";
            this.helpProvider.SetShowHelp(this.checkedComboPrumCena, ((bool)(resources.GetObject("checkedComboPrumCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkedComboPrumCena, resources.GetString("checkedComboPrumCena.ToolTipTitle"));
            this.checkedComboPrumCena.ValueSeparator = ", ";
            // 
            // aspeDbComboSeznamDZ
            // 
            resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
            this.aspeDbComboSeznamDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aspeDbComboSeznamDZ.FormattingEnabled = true;
            this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
            this.helpProvider.SetShowHelp(this.aspeDbComboSeznamDZ, ((bool)(resources.GetObject("aspeDbComboSeznamDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
            // 
            // checkBoxZobrazMinCenuNab
            // 
            resources.ApplyResources(this.checkBoxZobrazMinCenuNab, "checkBoxZobrazMinCenuNab");
            this.checkBoxZobrazMinCenuNab.Name = "checkBoxZobrazMinCenuNab";
            this.helpProvider.SetShowHelp(this.checkBoxZobrazMinCenuNab, ((bool)(resources.GetObject("checkBoxZobrazMinCenuNab.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZobrazMinCenuNab, resources.GetString("checkBoxZobrazMinCenuNab.ToolTipTitle"));
            this.checkBoxZobrazMinCenuNab.UseVisualStyleBackColor = true;
            this.checkBoxZobrazMinCenuNab.CheckedChanged += new System.EventHandler(this.checkBoxZobrazMinCenuNab_CheckedChanged);
            // 
            // checkBoxZobrazPrumCenuNab
            // 
            resources.ApplyResources(this.checkBoxZobrazPrumCenuNab, "checkBoxZobrazPrumCenuNab");
            this.checkBoxZobrazPrumCenuNab.Name = "checkBoxZobrazPrumCenuNab";
            this.helpProvider.SetShowHelp(this.checkBoxZobrazPrumCenuNab, ((bool)(resources.GetObject("checkBoxZobrazPrumCenuNab.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZobrazPrumCenuNab, resources.GetString("checkBoxZobrazPrumCenuNab.ToolTipTitle"));
            this.checkBoxZobrazPrumCenuNab.UseVisualStyleBackColor = true;
            this.checkBoxZobrazPrumCenuNab.CheckedChanged += new System.EventHandler(this.checkBoxZobrazPrumCenuNab_CheckedChanged);
            // 
            // checkBoxZobrazitProcRozdilu
            // 
            resources.ApplyResources(this.checkBoxZobrazitProcRozdilu, "checkBoxZobrazitProcRozdilu");
            this.checkBoxZobrazitProcRozdilu.Name = "checkBoxZobrazitProcRozdilu";
            this.helpProvider.SetShowHelp(this.checkBoxZobrazitProcRozdilu, ((bool)(resources.GetObject("checkBoxZobrazitProcRozdilu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZobrazitProcRozdilu, resources.GetString("checkBoxZobrazitProcRozdilu.ToolTipTitle"));
            this.checkBoxZobrazitProcRozdilu.UseVisualStyleBackColor = true;
            // 
            // checkBoxZobrazCenSoustavu
            // 
            resources.ApplyResources(this.checkBoxZobrazCenSoustavu, "checkBoxZobrazCenSoustavu");
            this.checkBoxZobrazCenSoustavu.Name = "checkBoxZobrazCenSoustavu";
            this.helpProvider.SetShowHelp(this.checkBoxZobrazCenSoustavu, ((bool)(resources.GetObject("checkBoxZobrazCenSoustavu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZobrazCenSoustavu, resources.GetString("checkBoxZobrazCenSoustavu.ToolTipTitle"));
            this.checkBoxZobrazCenSoustavu.UseVisualStyleBackColor = true;
            this.checkBoxZobrazCenSoustavu.CheckedChanged += new System.EventHandler(this.checkBoxZobrazCenSoustavu_CheckedChanged);
            // 
            // checkBoxZobrazInvCenu
            // 
            resources.ApplyResources(this.checkBoxZobrazInvCenu, "checkBoxZobrazInvCenu");
            this.checkBoxZobrazInvCenu.Name = "checkBoxZobrazInvCenu";
            this.helpProvider.SetShowHelp(this.checkBoxZobrazInvCenu, ((bool)(resources.GetObject("checkBoxZobrazInvCenu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZobrazInvCenu, resources.GetString("checkBoxZobrazInvCenu.ToolTipTitle"));
            this.checkBoxZobrazInvCenu.UseVisualStyleBackColor = true;
            this.checkBoxZobrazInvCenu.CheckedChanged += new System.EventHandler(this.checkBoxZobrazInvCenu_CheckedChanged);
            // 
            // ddpOznacitPol
            // 
            this.ddpOznacitPol.Akce = false;
            this.ddpOznacitPol.AutoCollapseDelay = -1;
            this.ddpOznacitPol.BackColor = System.Drawing.Color.White;
            this.ddpOznacitPol.Controls.Add(this.acbSNulovymMnozstvim);
            this.ddpOznacitPol.Controls.Add(this.acbMimoCS);
            this.ddpOznacitPol.Controls.Add(this.porCislo);
            this.ddpOznacitPol.Controls.Add(this.label_mena);
            this.ddpOznacitPol.Controls.Add(this.label15);
            this.ddpOznacitPol.Controls.Add(this.castka);
            this.ddpOznacitPol.Controls.Add(this.cena);
            this.ddpOznacitPol.Controls.Add(this.rBCastka);
            this.ddpOznacitPol.Controls.Add(this.rBProcento);
            this.ddpOznacitPol.Controls.Add(this.kontrolujVariantu);
            this.ddpOznacitPol.Controls.Add(this.odlisnaCena);
            this.ddpOznacitPol.Controls.Add(this.neocenene);
            this.ddpOznacitPol.Controls.Add(this.mnozstvi);
            this.ddpOznacitPol.Controls.Add(this.popis);
            this.ddpOznacitPol.Controls.Add(this.jednotka);
            this.ddpOznacitPol.Controls.Add(this.chybi);
            this.ddpOznacitPol.Controls.Add(this.acbTechSpecifikace);
            this.ddpOznacitPol.Controls.Add(this.acbVykazVymer);
            this.ddpOznacitPol.Controls.Add(this.acbDopnujiciPopis);
            resources.ApplyResources(this.ddpOznacitPol, "ddpOznacitPol");
            this.ddpOznacitPol.EnableHeaderMenu = false;
            this.ddpOznacitPol.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.ddpOznacitPol.Expanded = true;
            this.ddpOznacitPol.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ddpOznacitPol.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ddpOznacitPol.HeaderHeight = 24;
            this.ddpOznacitPol.HeaderIconNormal = null;
            this.ddpOznacitPol.HeaderIconOver = null;
            this.ddpOznacitPol.HomeLocation = new System.Drawing.Point(3, 248);
            this.ddpOznacitPol.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.ddpOznacitPol.ManageControls = false;
            this.ddpOznacitPol.Moveable = false;
            this.ddpOznacitPol.Name = "ddpOznacitPol";
            this.ddpOznacitPol.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.ddpOznacitPol, ((bool)(resources.GetObject("ddpOznacitPol.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ddpOznacitPol, resources.GetString("ddpOznacitPol.ToolTipTitle"));
            this.ddpOznacitPol.Resize += new System.EventHandler(this.ddpOznacitPol_Resize);
            // 
            // porCislo
            // 
            resources.ApplyResources(this.porCislo, "porCislo");
            this.porCislo.Name = "porCislo";
            this.helpProvider.SetShowHelp(this.porCislo, ((bool)(resources.GetObject("porCislo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.porCislo, resources.GetString("porCislo.ToolTipTitle"));
            this.porCislo.UseVisualStyleBackColor = true;
            // 
            // label_mena
            // 
            resources.ApplyResources(this.label_mena, "label_mena");
            this.label_mena.Name = "label_mena";
            this.helpProvider.SetShowHelp(this.label_mena, ((bool)(resources.GetObject("label_mena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label_mena, resources.GetString("label_mena.ToolTipTitle"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // castka
            // 
            this.castka.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.castka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.castka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.castka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.castka.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.castka.EmptyORFull = true;
            resources.ApplyResources(this.castka, "castka");
            this.castka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.castka.IntValue = 0;
            this.castka.MaxLength = 32767;
            this.castka.Multiline = false;
            this.castka.Name = "castka";
            this.castka.PasswordChar = '\0';
            this.castka.PovinnePole = false;
            this.castka.ReadOnly = false;
            this.castka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.castka, ((bool)(resources.GetObject("castka.ShowHelp"))));
            this.castka.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.castka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.castka, resources.GetString("castka.ToolTipTitle"));
            this.castka.Value = 0;
            // 
            // cena
            // 
            this.cena.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cena.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cena.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cena.EmptyORFull = true;
            resources.ApplyResources(this.cena, "cena");
            this.cena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cena.IntValue = 0;
            this.cena.MaxLength = 32767;
            this.cena.Multiline = false;
            this.cena.Name = "cena";
            this.cena.PasswordChar = '\0';
            this.cena.PovinnePole = false;
            this.cena.ReadOnly = false;
            this.cena.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.cena, ((bool)(resources.GetObject("cena.ShowHelp"))));
            this.cena.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.cena.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.cena, resources.GetString("cena.ToolTipTitle"));
            this.cena.Value = 0;
            // 
            // rBCastka
            // 
            resources.ApplyResources(this.rBCastka, "rBCastka");
            this.rBCastka.Name = "rBCastka";
            this.helpProvider.SetShowHelp(this.rBCastka, ((bool)(resources.GetObject("rBCastka.ShowHelp"))));
            this.rBCastka.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBCastka, resources.GetString("rBCastka.ToolTipTitle"));
            this.rBCastka.UseVisualStyleBackColor = true;
            // 
            // rBProcento
            // 
            resources.ApplyResources(this.rBProcento, "rBProcento");
            this.rBProcento.Checked = true;
            this.rBProcento.Name = "rBProcento";
            this.helpProvider.SetShowHelp(this.rBProcento, ((bool)(resources.GetObject("rBProcento.ShowHelp"))));
            this.rBProcento.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBProcento, resources.GetString("rBProcento.ToolTipTitle"));
            this.rBProcento.UseVisualStyleBackColor = true;
            // 
            // kontrolujVariantu
            // 
            resources.ApplyResources(this.kontrolujVariantu, "kontrolujVariantu");
            this.kontrolujVariantu.Name = "kontrolujVariantu";
            this.helpProvider.SetShowHelp(this.kontrolujVariantu, ((bool)(resources.GetObject("kontrolujVariantu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.kontrolujVariantu, resources.GetString("kontrolujVariantu.ToolTipTitle"));
            this.kontrolujVariantu.UseVisualStyleBackColor = true;
            // 
            // odlisnaCena
            // 
            resources.ApplyResources(this.odlisnaCena, "odlisnaCena");
            this.odlisnaCena.Name = "odlisnaCena";
            this.helpProvider.SetShowHelp(this.odlisnaCena, ((bool)(resources.GetObject("odlisnaCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.odlisnaCena, resources.GetString("odlisnaCena.ToolTipTitle"));
            this.odlisnaCena.UseVisualStyleBackColor = true;
            this.odlisnaCena.CheckedChanged += new System.EventHandler(this.odlisnaCena_CheckedChanged);
            // 
            // neocenene
            // 
            resources.ApplyResources(this.neocenene, "neocenene");
            this.neocenene.Name = "neocenene";
            this.helpProvider.SetShowHelp(this.neocenene, ((bool)(resources.GetObject("neocenene.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.neocenene, resources.GetString("neocenene.ToolTipTitle"));
            this.neocenene.UseVisualStyleBackColor = true;
            // 
            // mnozstvi
            // 
            resources.ApplyResources(this.mnozstvi, "mnozstvi");
            this.mnozstvi.Name = "mnozstvi";
            this.helpProvider.SetShowHelp(this.mnozstvi, ((bool)(resources.GetObject("mnozstvi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.mnozstvi, resources.GetString("mnozstvi.ToolTipTitle"));
            this.mnozstvi.UseVisualStyleBackColor = true;
            // 
            // popis
            // 
            resources.ApplyResources(this.popis, "popis");
            this.popis.Name = "popis";
            this.helpProvider.SetShowHelp(this.popis, ((bool)(resources.GetObject("popis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.popis, resources.GetString("popis.ToolTipTitle"));
            this.popis.UseVisualStyleBackColor = true;
            // 
            // jednotka
            // 
            resources.ApplyResources(this.jednotka, "jednotka");
            this.jednotka.Name = "jednotka";
            this.helpProvider.SetShowHelp(this.jednotka, ((bool)(resources.GetObject("jednotka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.jednotka, resources.GetString("jednotka.ToolTipTitle"));
            this.jednotka.UseVisualStyleBackColor = true;
            // 
            // chybi
            // 
            resources.ApplyResources(this.chybi, "chybi");
            this.chybi.Name = "chybi";
            this.helpProvider.SetShowHelp(this.chybi, ((bool)(resources.GetObject("chybi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chybi, resources.GetString("chybi.ToolTipTitle"));
            this.chybi.UseVisualStyleBackColor = true;
            // 
            // acbTechSpecifikace
            // 
            resources.ApplyResources(this.acbTechSpecifikace, "acbTechSpecifikace");
            this.acbTechSpecifikace.Name = "acbTechSpecifikace";
            this.helpProvider.SetShowHelp(this.acbTechSpecifikace, ((bool)(resources.GetObject("acbTechSpecifikace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbTechSpecifikace, resources.GetString("acbTechSpecifikace.ToolTipTitle"));
            this.acbTechSpecifikace.UseVisualStyleBackColor = true;
            // 
            // acbVykazVymer
            // 
            resources.ApplyResources(this.acbVykazVymer, "acbVykazVymer");
            this.acbVykazVymer.Name = "acbVykazVymer";
            this.helpProvider.SetShowHelp(this.acbVykazVymer, ((bool)(resources.GetObject("acbVykazVymer.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbVykazVymer, resources.GetString("acbVykazVymer.ToolTipTitle"));
            this.acbVykazVymer.UseVisualStyleBackColor = true;
            // 
            // acbDopnujiciPopis
            // 
            resources.ApplyResources(this.acbDopnujiciPopis, "acbDopnujiciPopis");
            this.acbDopnujiciPopis.Name = "acbDopnujiciPopis";
            this.helpProvider.SetShowHelp(this.acbDopnujiciPopis, ((bool)(resources.GetObject("acbDopnujiciPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbDopnujiciPopis, resources.GetString("acbDopnujiciPopis.ToolTipTitle"));
            this.acbDopnujiciPopis.UseVisualStyleBackColor = true;
            // 
            // ddpKontolovatObjekty
            // 
            this.ddpKontolovatObjekty.Akce = false;
            this.ddpKontolovatObjekty.AutoCollapseDelay = -1;
            this.ddpKontolovatObjekty.BackColor = System.Drawing.Color.White;
            this.ddpKontolovatObjekty.Controls.Add(this.tVObjekty);
            this.ddpKontolovatObjekty.Controls.Add(this.objVybrane);
            this.ddpKontolovatObjekty.Controls.Add(this.ObjVse);
            resources.ApplyResources(this.ddpKontolovatObjekty, "ddpKontolovatObjekty");
            this.ddpKontolovatObjekty.EnableHeaderMenu = false;
            this.ddpKontolovatObjekty.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.ddpKontolovatObjekty.Expanded = true;
            this.ddpKontolovatObjekty.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ddpKontolovatObjekty.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ddpKontolovatObjekty.HeaderHeight = 24;
            this.ddpKontolovatObjekty.HeaderIconNormal = null;
            this.ddpKontolovatObjekty.HeaderIconOver = null;
            this.ddpKontolovatObjekty.HomeLocation = new System.Drawing.Point(3, 568);
            this.ddpKontolovatObjekty.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.ddpKontolovatObjekty.ManageControls = false;
            this.ddpKontolovatObjekty.Moveable = false;
            this.ddpKontolovatObjekty.Name = "ddpKontolovatObjekty";
            this.ddpKontolovatObjekty.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.ddpKontolovatObjekty, ((bool)(resources.GetObject("ddpKontolovatObjekty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ddpKontolovatObjekty, resources.GetString("ddpKontolovatObjekty.ToolTipTitle"));
            this.ddpKontolovatObjekty.Resize += new System.EventHandler(this.ddpKontolovatObjekty_Resize);
            // 
            // tVObjekty
            // 
            resources.ApplyResources(this.tVObjekty, "tVObjekty");
            this.tVObjekty.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tVObjekty.CheckBoxes = true;
            this.tVObjekty.Name = "tVObjekty";
            this.helpProvider.SetShowHelp(this.tVObjekty, ((bool)(resources.GetObject("tVObjekty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tVObjekty, resources.GetString("tVObjekty.ToolTipTitle"));
            this.tVObjekty.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tVObjekty_AfterCheck);
            this.tVObjekty.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tVObjekty_DrawNode);
            // 
            // objVybrane
            // 
            resources.ApplyResources(this.objVybrane, "objVybrane");
            this.objVybrane.Name = "objVybrane";
            this.helpProvider.SetShowHelp(this.objVybrane, ((bool)(resources.GetObject("objVybrane.ShowHelp"))));
            this.objVybrane.TabStop = true;
            this.toolTip.SetToolTipTitle(this.objVybrane, resources.GetString("objVybrane.ToolTipTitle"));
            this.objVybrane.UseVisualStyleBackColor = true;
            this.objVybrane.CheckedChanged += new System.EventHandler(this.objVybrane_CheckedChanged);
            // 
            // ObjVse
            // 
            resources.ApplyResources(this.ObjVse, "ObjVse");
            this.ObjVse.Checked = true;
            this.ObjVse.Name = "ObjVse";
            this.helpProvider.SetShowHelp(this.ObjVse, ((bool)(resources.GetObject("ObjVse.ShowHelp"))));
            this.ObjVse.TabStop = true;
            this.toolTip.SetToolTipTitle(this.ObjVse, resources.GetString("ObjVse.ToolTipTitle"));
            this.ObjVse.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Controls.Add(this.comboBoxPorovnaniNabidek);
            this.panel9.Controls.Add(this.label14);
            this.panel9.Name = "panel9";
            this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            // 
            // comboBoxPorovnaniNabidek
            // 
            resources.ApplyResources(this.comboBoxPorovnaniNabidek, "comboBoxPorovnaniNabidek");
            this.comboBoxPorovnaniNabidek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPorovnaniNabidek.FormattingEnabled = true;
            this.comboBoxPorovnaniNabidek.Name = "comboBoxPorovnaniNabidek";
            this.helpProvider.SetShowHelp(this.comboBoxPorovnaniNabidek, ((bool)(resources.GetObject("comboBoxPorovnaniNabidek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxPorovnaniNabidek, resources.GetString("comboBoxPorovnaniNabidek.ToolTipTitle"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // mySplitter3
            // 
            this.mySplitter3.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.mySplitter3, "mySplitter3");
            this.mySplitter3.Gradient = true;
            this.mySplitter3.Name = "mySplitter3";
            this.helpProvider.SetShowHelp(this.mySplitter3, ((bool)(resources.GetObject("mySplitter3.ShowHelp"))));
            this.mySplitter3.TabStop = false;
            this.toolTip.SetToolTipTitle(this.mySplitter3, resources.GetString("mySplitter3.ToolTipTitle"));
            this.mySplitter3.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.mySplitter3_SplitterMoved);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.panel14);
            this.panel10.Controls.Add(this.panel13);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.xGrid2);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            this.helpProvider.SetShowHelp(this.panel14, ((bool)(resources.GetObject("panel14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel14, resources.GetString("panel14.ToolTipTitle"));
            // 
            // xGrid2
            // 
            this.xGrid2.AllowDragDrop = false;
            this.xGrid2.AutoSearch = true;
            resources.ApplyResources(this.xGrid2, "xGrid2");
            this.xGrid2.BackColor = System.Drawing.SystemColors.Control;
            this.xGrid2.BackgroundColor = System.Drawing.SystemColors.Control;
            this.xGrid2.DataSet = null;
            this.xGrid2.EnabledButtonEnabled = false;
            this.xGrid2.FilterButtonEnabled = false;
            this.xGrid2.FilterLine = false;
            this.xGrid2.IndexPredchoziho = 0;
            this.xGrid2.IndexVybranehoRadku = -1;
            this.xGrid2.KodVybranehoRadku = -1;
            this.xGrid2.Name = "xGrid2";
            this.xGrid2.NastaveniGridu = null;
            this.xGrid2.NastaveniVzhledu = null;
            this.xGrid2.PagingEnabled = true;
            this.xGrid2.PamatujOznacene = false;
            this.xGrid2.PocetMistZaTeckou = 2;
            this.xGrid2.PovolHledani = false;
            this.xGrid2.PrereadLines = 50;
            this.xGrid2.RozlisovatFirmu = true;
            this.xGrid2.SearchDelay = 1000;
            this.xGrid2.SettingEnabled = false;
            this.helpProvider.SetShowHelp(this.xGrid2, ((bool)(resources.GetObject("xGrid2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.xGrid2, resources.GetString("xGrid2.ToolTipTitle"));
            this.xGrid2.ZakazaneSchovat = ((System.Collections.ArrayList)(resources.GetObject("xGrid2.ZakazaneSchovat")));
            this.xGrid2.ZobrazitCheckboxy = true;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.bPorovnejNab);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            this.helpProvider.SetShowHelp(this.panel13, ((bool)(resources.GetObject("panel13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel13, resources.GetString("panel13.ToolTipTitle"));
            // 
            // bPorovnejNab
            // 
            resources.ApplyResources(this.bPorovnejNab, "bPorovnejNab");
            this.bPorovnejNab.Name = "bPorovnejNab";
            this.helpProvider.SetShowHelp(this.bPorovnejNab, ((bool)(resources.GetObject("bPorovnejNab.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bPorovnejNab, resources.GetString("bPorovnejNab.ToolTipTitle"));
            this.bPorovnejNab.UseVisualStyleBackColor = true;
            this.bPorovnejNab.Click += new System.EventHandler(this.bPorovnejNab_Click);
            // 
            // tabPageVpravo_Investor
            // 
            this.tabPageVpravo_Investor.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVpravo_Investor.Controls.Add(this.panel15);
            this.tabPageVpravo_Investor.Controls.Add(this.mySplitter4);
            this.tabPageVpravo_Investor.Controls.Add(this.panel5);
            resources.ApplyResources(this.tabPageVpravo_Investor, "tabPageVpravo_Investor");
            this.tabPageVpravo_Investor.Name = "tabPageVpravo_Investor";
            this.helpProvider.SetShowHelp(this.tabPageVpravo_Investor, ((bool)(resources.GetObject("tabPageVpravo_Investor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageVpravo_Investor, resources.GetString("tabPageVpravo_Investor.ToolTipTitle"));
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.aspeBaseTabControl1);
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            this.helpProvider.SetShowHelp(this.panel15, ((bool)(resources.GetObject("panel15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel15, resources.GetString("panel15.ToolTipTitle"));
            // 
            // aspeBaseTabControl1
            // 
            this.aspeBaseTabControl1.Controls.Add(this.tabPageHodnotitele);
            this.aspeBaseTabControl1.Controls.Add(this.tabPagePorovnani);
            resources.ApplyResources(this.aspeBaseTabControl1, "aspeBaseTabControl1");
            this.aspeBaseTabControl1.myBackColor = System.Drawing.SystemColors.Control;
            this.aspeBaseTabControl1.Name = "aspeBaseTabControl1";
            this.aspeBaseTabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.aspeBaseTabControl1, ((bool)(resources.GetObject("aspeBaseTabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeBaseTabControl1, resources.GetString("aspeBaseTabControl1.ToolTipTitle"));
            // 
            // tabPageHodnotitele
            // 
            this.tabPageHodnotitele.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageHodnotitele, "tabPageHodnotitele");
            this.tabPageHodnotitele.Name = "tabPageHodnotitele";
            this.helpProvider.SetShowHelp(this.tabPageHodnotitele, ((bool)(resources.GetObject("tabPageHodnotitele.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageHodnotitele, resources.GetString("tabPageHodnotitele.ToolTipTitle"));
            // 
            // tabPagePorovnani
            // 
            this.tabPagePorovnani.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPagePorovnani, "tabPagePorovnani");
            this.tabPagePorovnani.Name = "tabPagePorovnani";
            this.helpProvider.SetShowHelp(this.tabPagePorovnani, ((bool)(resources.GetObject("tabPagePorovnani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPagePorovnani, resources.GetString("tabPagePorovnani.ToolTipTitle"));
            // 
            // mySplitter4
            // 
            this.mySplitter4.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.mySplitter4.Gradient = true;
            resources.ApplyResources(this.mySplitter4, "mySplitter4");
            this.mySplitter4.Name = "mySplitter4";
            this.helpProvider.SetShowHelp(this.mySplitter4, ((bool)(resources.GetObject("mySplitter4.ShowHelp"))));
            this.mySplitter4.TabStop = false;
            this.toolTip.SetToolTipTitle(this.mySplitter4, resources.GetString("mySplitter4.ToolTipTitle"));
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // tabPageVpravo_Sehrani
            // 
            resources.ApplyResources(this.tabPageVpravo_Sehrani, "tabPageVpravo_Sehrani");
            this.tabPageVpravo_Sehrani.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVpravo_Sehrani.Controls.Add(this.mySplitter1);
            this.tabPageVpravo_Sehrani.Controls.Add(this.panel4);
            this.tabPageVpravo_Sehrani.Controls.Add(this.panel3);
            this.tabPageVpravo_Sehrani.Name = "tabPageVpravo_Sehrani";
            this.helpProvider.SetShowHelp(this.tabPageVpravo_Sehrani, ((bool)(resources.GetObject("tabPageVpravo_Sehrani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageVpravo_Sehrani, resources.GetString("tabPageVpravo_Sehrani.ToolTipTitle"));
            // 
            // mySplitter1
            // 
            this.mySplitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            resources.ApplyResources(this.mySplitter1, "mySplitter1");
            this.mySplitter1.Gradient = true;
            this.mySplitter1.Name = "mySplitter1";
            this.helpProvider.SetShowHelp(this.mySplitter1, ((bool)(resources.GetObject("mySplitter1.ShowHelp"))));
            this.mySplitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.mySplitter1, resources.GetString("mySplitter1.ToolTipTitle"));
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.tableLayoutPanel1);
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.aspeDescriptionDDP1, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.ToolTipTitle"));
            // 
            // aspeDescriptionDDP1
            // 
            this.aspeDescriptionDDP1.Akce = false;
            this.aspeDescriptionDDP1.AutoCollapseDelay = -1;
            this.aspeDescriptionDDP1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            this.aspeDescriptionDDP1.EnableHeaderMenu = false;
            this.aspeDescriptionDDP1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.aspeDescriptionDDP1.Expanded = true;
            this.aspeDescriptionDDP1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDescriptionDDP1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspeDescriptionDDP1.HeaderHeight = 24;
            this.aspeDescriptionDDP1.HeaderIconNormal = null;
            this.aspeDescriptionDDP1.HeaderIconOver = null;
            this.aspeDescriptionDDP1.HomeLocation = new System.Drawing.Point(5, 15);
            this.aspeDescriptionDDP1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.aspeDescriptionDDP1.ManageControls = false;
            this.aspeDescriptionDDP1.Moveable = false;
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.ReadOnly = false;
            this.aspeDescriptionDDP1.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionDDP1, ((bool)(resources.GetObject("aspeDescriptionDDP1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ddpNabidka, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel3, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // ddpNabidka
            // 
            this.ddpNabidka.Akce = false;
            this.ddpNabidka.AutoCollapseDelay = -1;
            this.ddpNabidka.BackColor = System.Drawing.Color.White;
            this.ddpNabidka.Controls.Add(this.aspeTextBoxDodavatel);
            this.ddpNabidka.Controls.Add(this.label5);
            this.ddpNabidka.Controls.Add(this.label4);
            this.ddpNabidka.Controls.Add(this.label3);
            this.ddpNabidka.Controls.Add(this.c1ExTextBoxCenaSDPH);
            this.ddpNabidka.Controls.Add(this.c1ExTextBoxDPH);
            this.ddpNabidka.Controls.Add(this.cBoxCenaNab);
            this.ddpNabidka.Controls.Add(this.label2);
            this.ddpNabidka.Controls.Add(this.atbPoradiSehrani);
            this.ddpNabidka.Controls.Add(this.label1);
            resources.ApplyResources(this.ddpNabidka, "ddpNabidka");
            this.ddpNabidka.EnableHeaderMenu = false;
            this.ddpNabidka.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.ddpNabidka.Expanded = true;
            this.ddpNabidka.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ddpNabidka.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ddpNabidka.HeaderHeight = 24;
            this.ddpNabidka.HeaderIconNormal = null;
            this.ddpNabidka.HeaderIconOver = null;
            this.ddpNabidka.HomeLocation = new System.Drawing.Point(5, 15);
            this.ddpNabidka.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.ddpNabidka.ManageControls = false;
            this.ddpNabidka.Moveable = false;
            this.ddpNabidka.Name = "ddpNabidka";
            this.ddpNabidka.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.ddpNabidka, ((bool)(resources.GetObject("ddpNabidka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ddpNabidka, resources.GetString("ddpNabidka.ToolTipTitle"));
            // 
            // aspeTextBoxDodavatel
            // 
            this.aspeTextBoxDodavatel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxDodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxDodavatel.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxDodavatel.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxDodavatel, "aspeTextBoxDodavatel");
            this.aspeTextBoxDodavatel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxDodavatel.MaxLength = 32767;
            this.aspeTextBoxDodavatel.Multiline = false;
            this.aspeTextBoxDodavatel.Name = "aspeTextBoxDodavatel";
            this.aspeTextBoxDodavatel.PasswordChar = '\0';
            this.aspeTextBoxDodavatel.PovinnePole = false;
            this.aspeTextBoxDodavatel.ReadOnly = true;
            this.aspeTextBoxDodavatel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBoxDodavatel, ((bool)(resources.GetObject("aspeTextBoxDodavatel.ShowHelp"))));
            this.aspeTextBoxDodavatel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBoxDodavatel.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxDodavatel, resources.GetString("aspeTextBoxDodavatel.ToolTipTitle"));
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
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // c1ExTextBoxCenaSDPH
            // 
            this.c1ExTextBoxCenaSDPH.AcceptsTab = false;
            this.c1ExTextBoxCenaSDPH.AllowDbNull = true;
            this.c1ExTextBoxCenaSDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBoxCenaSDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBoxCenaSDPH.CaseSensitive = false;
            this.c1ExTextBoxCenaSDPH.CopyWithLiterals = true;
            this.c1ExTextBoxCenaSDPH.Culture = 0;
            this.c1ExTextBoxCenaSDPH.CurrentTimeZone = true;
            this.c1ExTextBoxCenaSDPH.CustomFormat = "";
            this.c1ExTextBoxCenaSDPH.DataSource = null;
            this.c1ExTextBoxCenaSDPH.DataType = typeof(decimal);
            this.c1ExTextBoxCenaSDPH.DateTimeInput = false;
            this.c1ExTextBoxCenaSDPH.EditMask = null;
            this.c1ExTextBoxCenaSDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBoxCenaSDPH, "c1ExTextBoxCenaSDPH");
            this.c1ExTextBoxCenaSDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBoxCenaSDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBoxCenaSDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBoxCenaSDPH.MaxLength = 32767;
            this.c1ExTextBoxCenaSDPH.Multiline = false;
            this.c1ExTextBoxCenaSDPH.Name = "c1ExTextBoxCenaSDPH";
            this.c1ExTextBoxCenaSDPH.NullText = "";
            this.c1ExTextBoxCenaSDPH.PasswordChar = '\0';
            this.c1ExTextBoxCenaSDPH.PovinnePole = false;
            this.c1ExTextBoxCenaSDPH.ReadOnly = true;
            this.c1ExTextBoxCenaSDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBoxCenaSDPH, ((bool)(resources.GetObject("c1ExTextBoxCenaSDPH.ShowHelp"))));
            this.c1ExTextBoxCenaSDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBoxCenaSDPH, resources.GetString("c1ExTextBoxCenaSDPH.ToolTipTitle"));
            this.c1ExTextBoxCenaSDPH.TrimEnd = true;
            this.c1ExTextBoxCenaSDPH.TrimStart = false;
            this.c1ExTextBoxCenaSDPH.UserCultureOverride = true;
            this.c1ExTextBoxCenaSDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBoxCenaSDPH.WordWrap = true;
            // 
            // c1ExTextBoxDPH
            // 
            this.c1ExTextBoxDPH.AcceptsTab = false;
            this.c1ExTextBoxDPH.AllowDbNull = true;
            this.c1ExTextBoxDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBoxDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBoxDPH.CaseSensitive = false;
            this.c1ExTextBoxDPH.CopyWithLiterals = true;
            this.c1ExTextBoxDPH.Culture = 0;
            this.c1ExTextBoxDPH.CurrentTimeZone = true;
            this.c1ExTextBoxDPH.CustomFormat = "";
            this.c1ExTextBoxDPH.DataSource = null;
            this.c1ExTextBoxDPH.DataType = typeof(decimal);
            this.c1ExTextBoxDPH.DateTimeInput = false;
            this.c1ExTextBoxDPH.EditMask = null;
            this.c1ExTextBoxDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBoxDPH, "c1ExTextBoxDPH");
            this.c1ExTextBoxDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBoxDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBoxDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBoxDPH.MaxLength = 32767;
            this.c1ExTextBoxDPH.Multiline = false;
            this.c1ExTextBoxDPH.Name = "c1ExTextBoxDPH";
            this.c1ExTextBoxDPH.NullText = "";
            this.c1ExTextBoxDPH.PasswordChar = '\0';
            this.c1ExTextBoxDPH.PovinnePole = false;
            this.c1ExTextBoxDPH.ReadOnly = true;
            this.c1ExTextBoxDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBoxDPH, ((bool)(resources.GetObject("c1ExTextBoxDPH.ShowHelp"))));
            this.c1ExTextBoxDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBoxDPH, resources.GetString("c1ExTextBoxDPH.ToolTipTitle"));
            this.c1ExTextBoxDPH.TrimEnd = true;
            this.c1ExTextBoxDPH.TrimStart = false;
            this.c1ExTextBoxDPH.UserCultureOverride = true;
            this.c1ExTextBoxDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBoxDPH.WordWrap = true;
            // 
            // cBoxCenaNab
            // 
            this.cBoxCenaNab.AcceptsTab = false;
            this.cBoxCenaNab.AllowDbNull = true;
            this.cBoxCenaNab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.cBoxCenaNab.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.cBoxCenaNab.BorderWidth = 2;
            this.cBoxCenaNab.CaseSensitive = false;
            this.cBoxCenaNab.CopyWithLiterals = true;
            this.cBoxCenaNab.Culture = 0;
            this.cBoxCenaNab.CurrentTimeZone = true;
            this.cBoxCenaNab.CustomFormat = "";
            this.cBoxCenaNab.DataSource = null;
            this.cBoxCenaNab.DataType = typeof(decimal);
            this.cBoxCenaNab.DateTimeInput = false;
            this.cBoxCenaNab.EditMask = null;
            this.cBoxCenaNab.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxCenaNab, "cBoxCenaNab");
            this.cBoxCenaNab.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxCenaNab.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxCenaNab.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxCenaNab.MaxLength = 32767;
            this.cBoxCenaNab.Multiline = false;
            this.cBoxCenaNab.Name = "cBoxCenaNab";
            this.cBoxCenaNab.NullText = "";
            this.cBoxCenaNab.PasswordChar = '\0';
            this.cBoxCenaNab.PovinnePole = false;
            this.cBoxCenaNab.ReadOnly = true;
            this.cBoxCenaNab.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxCenaNab, ((bool)(resources.GetObject("cBoxCenaNab.ShowHelp"))));
            this.cBoxCenaNab.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxCenaNab, resources.GetString("cBoxCenaNab.ToolTipTitle"));
            this.cBoxCenaNab.TrimEnd = true;
            this.cBoxCenaNab.TrimStart = false;
            this.cBoxCenaNab.UserCultureOverride = true;
            this.cBoxCenaNab.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxCenaNab.WordWrap = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // atbPoradiSehrani
            // 
            this.atbPoradiSehrani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbPoradiSehrani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbPoradiSehrani.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.atbPoradiSehrani.EmptyORFull = true;
            resources.ApplyResources(this.atbPoradiSehrani, "atbPoradiSehrani");
            this.atbPoradiSehrani.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbPoradiSehrani.MaxLength = 32767;
            this.atbPoradiSehrani.Multiline = false;
            this.atbPoradiSehrani.Name = "atbPoradiSehrani";
            this.atbPoradiSehrani.PasswordChar = '\0';
            this.atbPoradiSehrani.PovinnePole = false;
            this.atbPoradiSehrani.ReadOnly = true;
            this.atbPoradiSehrani.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.atbPoradiSehrani, ((bool)(resources.GetObject("atbPoradiSehrani.ShowHelp"))));
            this.atbPoradiSehrani.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.atbPoradiSehrani.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.atbPoradiSehrani, resources.GetString("atbPoradiSehrani.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // dropDownPanel2
            // 
            this.dropDownPanel2.Akce = false;
            this.dropDownPanel2.AutoCollapseDelay = -1;
            this.dropDownPanel2.BackColor = System.Drawing.Color.White;
            this.dropDownPanel2.Controls.Add(this.label13);
            this.dropDownPanel2.Controls.Add(this.label12);
            this.dropDownPanel2.Controls.Add(this.label11);
            this.dropDownPanel2.Controls.Add(this.label10);
            this.dropDownPanel2.Controls.Add(this.label9);
            this.dropDownPanel2.Controls.Add(this.label8);
            this.dropDownPanel2.Controls.Add(this.label7);
            this.dropDownPanel2.Controls.Add(this.aspeTextBoxPSC);
            this.dropDownPanel2.Controls.Add(this.aspeTextBoxPOBOX);
            this.dropDownPanel2.Controls.Add(this.aspeTextBoxMesto);
            this.dropDownPanel2.Controls.Add(this.aspeTextBoxUlice);
            this.dropDownPanel2.Controls.Add(this.aspeTextBoxDIC);
            this.dropDownPanel2.Controls.Add(this.aspeTextBoxICO);
            this.dropDownPanel2.Controls.Add(this.label6);
            this.dropDownPanel2.Controls.Add(this.textBoxDodavatel);
            this.dropDownPanel2.Controls.Add(this.ucAutoLookUp_ZastupceDodavatele);
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.EnableHeaderMenu = false;
            this.dropDownPanel2.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.dropDownPanel2.Expanded = true;
            this.dropDownPanel2.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPanel2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel2.HeaderHeight = 24;
            this.dropDownPanel2.HeaderIconNormal = null;
            this.dropDownPanel2.HeaderIconOver = null;
            this.dropDownPanel2.HomeLocation = new System.Drawing.Point(5, 196);
            this.dropDownPanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.dropDownPanel2.ManageControls = false;
            this.dropDownPanel2.Moveable = false;
            this.dropDownPanel2.Name = "dropDownPanel2";
            this.dropDownPanel2.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownPanel2, ((bool)(resources.GetObject("dropDownPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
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
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // aspeTextBoxPSC
            // 
            this.aspeTextBoxPSC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxPSC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxPSC.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxPSC.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxPSC, "aspeTextBoxPSC");
            this.aspeTextBoxPSC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxPSC.MaxLength = 32767;
            this.aspeTextBoxPSC.Multiline = false;
            this.aspeTextBoxPSC.Name = "aspeTextBoxPSC";
            this.aspeTextBoxPSC.PasswordChar = '\0';
            this.aspeTextBoxPSC.PovinnePole = false;
            this.aspeTextBoxPSC.ReadOnly = true;
            this.aspeTextBoxPSC.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBoxPSC, ((bool)(resources.GetObject("aspeTextBoxPSC.ShowHelp"))));
            this.aspeTextBoxPSC.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBoxPSC.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxPSC, resources.GetString("aspeTextBoxPSC.ToolTipTitle"));
            // 
            // aspeTextBoxPOBOX
            // 
            this.aspeTextBoxPOBOX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxPOBOX.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxPOBOX.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxPOBOX.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxPOBOX, "aspeTextBoxPOBOX");
            this.aspeTextBoxPOBOX.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxPOBOX.MaxLength = 32767;
            this.aspeTextBoxPOBOX.Multiline = false;
            this.aspeTextBoxPOBOX.Name = "aspeTextBoxPOBOX";
            this.aspeTextBoxPOBOX.PasswordChar = '\0';
            this.aspeTextBoxPOBOX.PovinnePole = false;
            this.aspeTextBoxPOBOX.ReadOnly = true;
            this.aspeTextBoxPOBOX.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBoxPOBOX, ((bool)(resources.GetObject("aspeTextBoxPOBOX.ShowHelp"))));
            this.aspeTextBoxPOBOX.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBoxPOBOX.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxPOBOX, resources.GetString("aspeTextBoxPOBOX.ToolTipTitle"));
            // 
            // aspeTextBoxMesto
            // 
            this.aspeTextBoxMesto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxMesto.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxMesto.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxMesto.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxMesto, "aspeTextBoxMesto");
            this.aspeTextBoxMesto.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxMesto.MaxLength = 32767;
            this.aspeTextBoxMesto.Multiline = false;
            this.aspeTextBoxMesto.Name = "aspeTextBoxMesto";
            this.aspeTextBoxMesto.PasswordChar = '\0';
            this.aspeTextBoxMesto.PovinnePole = false;
            this.aspeTextBoxMesto.ReadOnly = true;
            this.aspeTextBoxMesto.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBoxMesto, ((bool)(resources.GetObject("aspeTextBoxMesto.ShowHelp"))));
            this.aspeTextBoxMesto.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBoxMesto.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxMesto, resources.GetString("aspeTextBoxMesto.ToolTipTitle"));
            // 
            // aspeTextBoxUlice
            // 
            this.aspeTextBoxUlice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxUlice.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxUlice.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxUlice.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxUlice, "aspeTextBoxUlice");
            this.aspeTextBoxUlice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxUlice.MaxLength = 32767;
            this.aspeTextBoxUlice.Multiline = false;
            this.aspeTextBoxUlice.Name = "aspeTextBoxUlice";
            this.aspeTextBoxUlice.PasswordChar = '\0';
            this.aspeTextBoxUlice.PovinnePole = false;
            this.aspeTextBoxUlice.ReadOnly = true;
            this.aspeTextBoxUlice.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBoxUlice, ((bool)(resources.GetObject("aspeTextBoxUlice.ShowHelp"))));
            this.aspeTextBoxUlice.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBoxUlice.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxUlice, resources.GetString("aspeTextBoxUlice.ToolTipTitle"));
            // 
            // aspeTextBoxDIC
            // 
            this.aspeTextBoxDIC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxDIC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxDIC.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxDIC.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxDIC, "aspeTextBoxDIC");
            this.aspeTextBoxDIC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxDIC.MaxLength = 32767;
            this.aspeTextBoxDIC.Multiline = false;
            this.aspeTextBoxDIC.Name = "aspeTextBoxDIC";
            this.aspeTextBoxDIC.PasswordChar = '\0';
            this.aspeTextBoxDIC.PovinnePole = false;
            this.aspeTextBoxDIC.ReadOnly = true;
            this.aspeTextBoxDIC.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBoxDIC, ((bool)(resources.GetObject("aspeTextBoxDIC.ShowHelp"))));
            this.aspeTextBoxDIC.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBoxDIC.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxDIC, resources.GetString("aspeTextBoxDIC.ToolTipTitle"));
            // 
            // aspeTextBoxICO
            // 
            this.aspeTextBoxICO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxICO.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBoxICO.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBoxICO.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBoxICO, "aspeTextBoxICO");
            this.aspeTextBoxICO.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBoxICO.MaxLength = 32767;
            this.aspeTextBoxICO.Multiline = false;
            this.aspeTextBoxICO.Name = "aspeTextBoxICO";
            this.aspeTextBoxICO.PasswordChar = '\0';
            this.aspeTextBoxICO.PovinnePole = false;
            this.aspeTextBoxICO.ReadOnly = true;
            this.aspeTextBoxICO.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBoxICO, ((bool)(resources.GetObject("aspeTextBoxICO.ShowHelp"))));
            this.aspeTextBoxICO.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBoxICO.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.aspeTextBoxICO, resources.GetString("aspeTextBoxICO.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // textBoxDodavatel
            // 
            this.textBoxDodavatel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDodavatel.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxDodavatel.EmptyORFull = true;
            resources.ApplyResources(this.textBoxDodavatel, "textBoxDodavatel");
            this.textBoxDodavatel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDodavatel.MaxLength = 32767;
            this.textBoxDodavatel.Multiline = false;
            this.textBoxDodavatel.Name = "textBoxDodavatel";
            this.textBoxDodavatel.PasswordChar = '\0';
            this.textBoxDodavatel.PovinnePole = false;
            this.textBoxDodavatel.ReadOnly = true;
            this.textBoxDodavatel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxDodavatel, ((bool)(resources.GetObject("textBoxDodavatel.ShowHelp"))));
            this.textBoxDodavatel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxDodavatel.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxDodavatel, resources.GetString("textBoxDodavatel.ToolTipTitle"));
            // 
            // ucAutoLookUp_ZastupceDodavatele
            // 
            this.ucAutoLookUp_ZastupceDodavatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_ZastupceDodavatele.ExpressionFilter = "";
            this.ucAutoLookUp_ZastupceDodavatele.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUp_ZastupceDodavatele, "ucAutoLookUp_ZastupceDodavatele");
            this.ucAutoLookUp_ZastupceDodavatele.Name = "ucAutoLookUp_ZastupceDodavatele";
            this.ucAutoLookUp_ZastupceDodavatele.ReadOnly = true;
            this.ucAutoLookUp_ZastupceDodavatele.SecondTextBoxVisible = true;
            this.ucAutoLookUp_ZastupceDodavatele.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(IS" +
    "NULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_ZastupceDodavatele, ((bool)(resources.GetObject("ucAutoLookUp_ZastupceDodavatele.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_ZastupceDodavatele, resources.GetString("ucAutoLookUp_ZastupceDodavatele.ToolTipTitle"));
            this.ucAutoLookUp_ZastupceDodavatele.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Uzivatele;
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.Akce = false;
            this.dropDownPanel3.AutoCollapseDelay = -1;
            this.dropDownPanel3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.EnableHeaderMenu = false;
            this.dropDownPanel3.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.dropDownPanel3.Expanded = true;
            this.dropDownPanel3.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPanel3.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel3.HeaderHeight = 24;
            this.dropDownPanel3.HeaderIconNormal = null;
            this.dropDownPanel3.HeaderIconOver = null;
            this.dropDownPanel3.HomeLocation = new System.Drawing.Point(5, 391);
            this.dropDownPanel3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Default;
            this.dropDownPanel3.ManageControls = false;
            this.dropDownPanel3.Moveable = false;
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.dropDownPanel3.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownPanel3, ((bool)(resources.GetObject("dropDownPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel6);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.xGrid1);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // xGrid1
            // 
            this.xGrid1.AllowDragDrop = false;
            this.xGrid1.AutoSearch = true;
            this.xGrid1.BackColor = System.Drawing.SystemColors.Control;
            this.xGrid1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.xGrid1.DataSet = null;
            resources.ApplyResources(this.xGrid1, "xGrid1");
            this.xGrid1.EnabledButtonEnabled = false;
            this.xGrid1.FilterButtonEnabled = false;
            this.xGrid1.FilterLine = false;
            this.xGrid1.IndexPredchoziho = 0;
            this.xGrid1.IndexVybranehoRadku = -1;
            this.xGrid1.KodVybranehoRadku = -1;
            this.xGrid1.Name = "xGrid1";
            this.xGrid1.NastaveniGridu = null;
            this.xGrid1.NastaveniVzhledu = null;
            this.xGrid1.PagingEnabled = true;
            this.xGrid1.PamatujOznacene = false;
            this.xGrid1.PocetMistZaTeckou = 2;
            this.xGrid1.PovolHledani = false;
            this.xGrid1.PrereadLines = 50;
            this.xGrid1.RozlisovatFirmu = true;
            this.xGrid1.SearchDelay = 1000;
            this.xGrid1.SettingEnabled = false;
            this.helpProvider.SetShowHelp(this.xGrid1, ((bool)(resources.GetObject("xGrid1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.xGrid1, resources.GetString("xGrid1.ToolTipTitle"));
            this.xGrid1.ZakazaneSchovat = ((System.Collections.ArrayList)(resources.GetObject("xGrid1.ZakazaneSchovat")));
            this.xGrid1.ZobrazitCheckboxy = false;
            this.xGrid1.RowChanged += new AspeClient.SdileneCtrls.MR.XGrid.RowChangedHandler(this.xGrid1_RowChanged);
            // 
            // c1CommandMenuImpOst
            // 
            this.c1CommandMenuImpOst.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1});
            this.c1CommandMenuImpOst.DropDown = true;
            this.c1CommandMenuImpOst.Name = "c1CommandMenuImpOst";
            // 
            // c1CommandMenuTrideniNabCena
            // 
            this.c1CommandMenuTrideniNabCena.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink2});
            this.c1CommandMenuTrideniNabCena.DropDown = true;
            this.c1CommandMenuTrideniNabCena.Name = "c1CommandMenuTrideniNabCena";
            // 
            // c1CommandMenuFiltrPol
            // 
            this.c1CommandMenuFiltrPol.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink3});
            this.c1CommandMenuFiltrPol.DropDown = true;
            this.c1CommandMenuFiltrPol.Name = "c1CommandMenuFiltrPol";
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.AllowDrop = true;
            this.buttonPanel1.AssociatedSpliter = null;
            this.buttonPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel1.Buttons.Add(this.menuButtonParametrySouteze);
            this.buttonPanel1.Buttons.Add(this.menuButtonOceneniSouteze);
            this.buttonPanel1.Buttons.Add(this.menuButtonExpKontrolyExcel);
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.Index = 1;
            this.buttonPanel1.Name = "buttonPanel1";
            this.helpProvider.SetShowHelp(this.buttonPanel1, ((bool)(resources.GetObject("buttonPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel1, resources.GetString("buttonPanel1.ToolTipTitle"));
            // 
            // menuButtonParametrySouteze
            // 
            resources.ApplyResources(this.menuButtonParametrySouteze, "menuButtonParametrySouteze");
            this.menuButtonParametrySouteze.C1Command = null;
            this.menuButtonParametrySouteze.Checked = false;
            this.menuButtonParametrySouteze.DropDown = false;
            this.menuButtonParametrySouteze.IsSplited = false;
            this.menuButtonParametrySouteze.MyEnabled = true;
            this.menuButtonParametrySouteze.Name = "menuButtonParametrySouteze";
            this.helpProvider.SetShowHelp(this.menuButtonParametrySouteze, ((bool)(resources.GetObject("menuButtonParametrySouteze.ShowHelp"))));
            this.menuButtonParametrySouteze.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonParametrySouteze.ToolBarButtonAkce = "PARAMETRY_SOUTEZE";
            this.menuButtonParametrySouteze.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonParametrySouteze, resources.GetString("menuButtonParametrySouteze.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonParametrySouteze, resources.GetString("menuButtonParametrySouteze.ToolTipTitle"));
            this.menuButtonParametrySouteze.UseVisualStyleBackColor = true;
            // 
            // menuButtonOceneniSouteze
            // 
            resources.ApplyResources(this.menuButtonOceneniSouteze, "menuButtonOceneniSouteze");
            this.menuButtonOceneniSouteze.C1Command = null;
            this.menuButtonOceneniSouteze.Checked = false;
            this.menuButtonOceneniSouteze.DropDown = false;
            this.menuButtonOceneniSouteze.IsSplited = false;
            this.menuButtonOceneniSouteze.MyEnabled = false;
            this.menuButtonOceneniSouteze.Name = "menuButtonOceneniSouteze";
            this.helpProvider.SetShowHelp(this.menuButtonOceneniSouteze, ((bool)(resources.GetObject("menuButtonOceneniSouteze.ShowHelp"))));
            this.menuButtonOceneniSouteze.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonOceneniSouteze.ToolBarButtonAkce = "OCENENI";
            this.menuButtonOceneniSouteze.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonOceneniSouteze, resources.GetString("menuButtonOceneniSouteze.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonOceneniSouteze, resources.GetString("menuButtonOceneniSouteze.ToolTipTitle"));
            this.menuButtonOceneniSouteze.UseVisualStyleBackColor = true;
            // 
            // menuButtonExpKontrolyExcel
            // 
            resources.ApplyResources(this.menuButtonExpKontrolyExcel, "menuButtonExpKontrolyExcel");
            this.menuButtonExpKontrolyExcel.C1Command = null;
            this.menuButtonExpKontrolyExcel.Checked = false;
            this.menuButtonExpKontrolyExcel.DropDown = false;
            this.menuButtonExpKontrolyExcel.IsSplited = false;
            this.menuButtonExpKontrolyExcel.MyEnabled = false;
            this.menuButtonExpKontrolyExcel.Name = "menuButtonExpKontrolyExcel";
            this.helpProvider.SetShowHelp(this.menuButtonExpKontrolyExcel, ((bool)(resources.GetObject("menuButtonExpKontrolyExcel.ShowHelp"))));
            this.menuButtonExpKontrolyExcel.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonExpKontrolyExcel.ToolBarButtonAkce = "Excel";
            this.menuButtonExpKontrolyExcel.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpKontrolyExcel, resources.GetString("menuButtonExpKontrolyExcel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpKontrolyExcel, resources.GetString("menuButtonExpKontrolyExcel.ToolTipTitle"));
            this.menuButtonExpKontrolyExcel.UseVisualStyleBackColor = true;
            // 
            // buttonPanel2
            // 
            this.buttonPanel2.AllowDrop = true;
            this.buttonPanel2.AssociatedSpliter = null;
            this.buttonPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel2.Buttons.Add(this.menuButtonImportXC4);
            this.buttonPanel2.Buttons.Add(this.menuButtonImpOst);
            resources.ApplyResources(this.buttonPanel2, "buttonPanel2");
            this.buttonPanel2.Index = 2;
            this.buttonPanel2.Name = "buttonPanel2";
            this.helpProvider.SetShowHelp(this.buttonPanel2, ((bool)(resources.GetObject("buttonPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel2, resources.GetString("buttonPanel2.ToolTipTitle"));
            this.buttonPanel2.Load += new System.EventHandler(this.buttonPanel2_Load);
            // 
            // menuButtonImportXC4
            // 
            resources.ApplyResources(this.menuButtonImportXC4, "menuButtonImportXC4");
            this.menuButtonImportXC4.C1Command = null;
            this.menuButtonImportXC4.Checked = false;
            this.menuButtonImportXC4.DropDown = false;
            this.menuButtonImportXC4.IsSplited = false;
            this.menuButtonImportXC4.MyEnabled = true;
            this.menuButtonImportXC4.Name = "menuButtonImportXC4";
            this.helpProvider.SetShowHelp(this.menuButtonImportXC4, ((bool)(resources.GetObject("menuButtonImportXC4.ShowHelp"))));
            this.menuButtonImportXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonImportXC4.ToolBarButtonAkce = "ImportV8";
            this.menuButtonImportXC4.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonImportXC4, resources.GetString("menuButtonImportXC4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonImportXC4, resources.GetString("menuButtonImportXC4.ToolTipTitle"));
            this.menuButtonImportXC4.UseVisualStyleBackColor = true;
            // 
            // menuButtonImpOst
            // 
            resources.ApplyResources(this.menuButtonImpOst, "menuButtonImpOst");
            this.menuButtonImpOst.C1Command = this.c1CommandMenuImpOst;
            this.menuButtonImpOst.Checked = false;
            this.menuButtonImpOst.DropDown = true;
            this.menuButtonImpOst.IsSplited = false;
            this.menuButtonImpOst.MyEnabled = true;
            this.menuButtonImpOst.Name = "menuButtonImpOst";
            this.helpProvider.SetShowHelp(this.menuButtonImpOst, ((bool)(resources.GetObject("menuButtonImpOst.ShowHelp"))));
            this.menuButtonImpOst.ToolBarButton = AspeClient.Tools.ToolBarButton.None;
            this.menuButtonImpOst.ToolBarButtonAkce = "Імпорт решта";
            this.menuButtonImpOst.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTipTitle(this.menuButtonImpOst, resources.GetString("menuButtonImpOst.ToolTipTitle"));
            this.menuButtonImpOst.UseVisualStyleBackColor = true;
            // 
            // buttonPanel6
            // 
            this.buttonPanel6.AllowDrop = true;
            this.buttonPanel6.AssociatedSpliter = null;
            this.buttonPanel6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel6.Buttons.Add(this.menuButtonFiltrRozdilPol);
            this.buttonPanel6.Buttons.Add(this.menuButtonFiltrPol);
            resources.ApplyResources(this.buttonPanel6, "buttonPanel6");
            this.buttonPanel6.Index = 6;
            this.buttonPanel6.Name = "buttonPanel6";
            this.helpProvider.SetShowHelp(this.buttonPanel6, ((bool)(resources.GetObject("buttonPanel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel6, resources.GetString("buttonPanel6.ToolTipTitle"));
            // 
            // menuButtonFiltrRozdilPol
            // 
            resources.ApplyResources(this.menuButtonFiltrRozdilPol, "menuButtonFiltrRozdilPol");
            this.menuButtonFiltrRozdilPol.C1Command = null;
            this.menuButtonFiltrRozdilPol.Checked = false;
            this.menuButtonFiltrRozdilPol.DropDown = false;
            this.menuButtonFiltrRozdilPol.IsSplited = false;
            this.menuButtonFiltrRozdilPol.MyEnabled = true;
            this.menuButtonFiltrRozdilPol.Name = "menuButtonFiltrRozdilPol";
            this.helpProvider.SetShowHelp(this.menuButtonFiltrRozdilPol, ((bool)(resources.GetObject("menuButtonFiltrRozdilPol.ShowHelp"))));
            this.menuButtonFiltrRozdilPol.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonFiltrRozdilPol.ToolBarButtonAkce = "FiltrRozdilPol";
            this.menuButtonFiltrRozdilPol.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonFiltrRozdilPol, resources.GetString("menuButtonFiltrRozdilPol.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonFiltrRozdilPol, resources.GetString("menuButtonFiltrRozdilPol.ToolTipTitle"));
            this.menuButtonFiltrRozdilPol.UseVisualStyleBackColor = true;
            // 
            // menuButtonFiltrPol
            // 
            resources.ApplyResources(this.menuButtonFiltrPol, "menuButtonFiltrPol");
            this.menuButtonFiltrPol.C1Command = this.c1CommandMenuFiltrPol;
            this.menuButtonFiltrPol.Checked = false;
            this.menuButtonFiltrPol.DropDown = true;
            this.menuButtonFiltrPol.IsSplited = false;
            this.menuButtonFiltrPol.MyEnabled = true;
            this.menuButtonFiltrPol.Name = "menuButtonFiltrPol";
            this.helpProvider.SetShowHelp(this.menuButtonFiltrPol, ((bool)(resources.GetObject("menuButtonFiltrPol.ShowHelp"))));
            this.menuButtonFiltrPol.ToolBarButton = AspeClient.Tools.ToolBarButton.None;
            this.menuButtonFiltrPol.ToolBarButtonAkce = "filtr polozek";
            this.menuButtonFiltrPol.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTipTitle(this.menuButtonFiltrPol, resources.GetString("menuButtonFiltrPol.ToolTipTitle"));
            this.menuButtonFiltrPol.UseVisualStyleBackColor = true;
            // 
            // buttonPanel5
            // 
            this.buttonPanel5.AllowDrop = true;
            this.buttonPanel5.AssociatedSpliter = null;
            this.buttonPanel5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel5.Buttons.Add(this.menuButtonTrideniPolDlePorC);
            this.buttonPanel5.Buttons.Add(this.menuButtonTrideniPolDleCislaPol);
            resources.ApplyResources(this.buttonPanel5, "buttonPanel5");
            this.buttonPanel5.Index = 5;
            this.buttonPanel5.Name = "buttonPanel5";
            this.helpProvider.SetShowHelp(this.buttonPanel5, ((bool)(resources.GetObject("buttonPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel5, resources.GetString("buttonPanel5.ToolTipTitle"));
            // 
            // menuButtonTrideniPolDlePorC
            // 
            resources.ApplyResources(this.menuButtonTrideniPolDlePorC, "menuButtonTrideniPolDlePorC");
            this.menuButtonTrideniPolDlePorC.C1Command = null;
            this.menuButtonTrideniPolDlePorC.Checked = false;
            this.menuButtonTrideniPolDlePorC.DropDown = false;
            this.menuButtonTrideniPolDlePorC.IsSplited = false;
            this.menuButtonTrideniPolDlePorC.MyEnabled = true;
            this.menuButtonTrideniPolDlePorC.Name = "menuButtonTrideniPolDlePorC";
            this.helpProvider.SetShowHelp(this.menuButtonTrideniPolDlePorC, ((bool)(resources.GetObject("menuButtonTrideniPolDlePorC.ShowHelp"))));
            this.menuButtonTrideniPolDlePorC.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonTrideniPolDlePorC.ToolBarButtonAkce = "TrideniPolDlePorC";
            this.menuButtonTrideniPolDlePorC.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTrideniPolDlePorC, resources.GetString("menuButtonTrideniPolDlePorC.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTrideniPolDlePorC, resources.GetString("menuButtonTrideniPolDlePorC.ToolTipTitle"));
            this.menuButtonTrideniPolDlePorC.UseVisualStyleBackColor = true;
            // 
            // menuButtonTrideniPolDleCislaPol
            // 
            resources.ApplyResources(this.menuButtonTrideniPolDleCislaPol, "menuButtonTrideniPolDleCislaPol");
            this.menuButtonTrideniPolDleCislaPol.C1Command = null;
            this.menuButtonTrideniPolDleCislaPol.Checked = true;
            this.menuButtonTrideniPolDleCislaPol.DropDown = false;
            this.menuButtonTrideniPolDleCislaPol.IsSplited = false;
            this.menuButtonTrideniPolDleCislaPol.MyEnabled = true;
            this.menuButtonTrideniPolDleCislaPol.Name = "menuButtonTrideniPolDleCislaPol";
            this.helpProvider.SetShowHelp(this.menuButtonTrideniPolDleCislaPol, ((bool)(resources.GetObject("menuButtonTrideniPolDleCislaPol.ShowHelp"))));
            this.menuButtonTrideniPolDleCislaPol.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonTrideniPolDleCislaPol.ToolBarButtonAkce = "TrideniPolDleCislaPol";
            this.menuButtonTrideniPolDleCislaPol.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTrideniPolDleCislaPol, resources.GetString("menuButtonTrideniPolDleCislaPol.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTrideniPolDleCislaPol, resources.GetString("menuButtonTrideniPolDleCislaPol.ToolTipTitle"));
            this.menuButtonTrideniPolDleCislaPol.UseVisualStyleBackColor = true;
            // 
            // buttonPanel4
            // 
            this.buttonPanel4.AllowDrop = true;
            this.buttonPanel4.AssociatedSpliter = null;
            this.buttonPanel4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel4.Buttons.Add(this.menuButtonTrideniNabDleSehrani);
            this.buttonPanel4.Buttons.Add(this.menuButtonTrideniNabDleUchazece);
            this.buttonPanel4.Buttons.Add(this.menuButtonTrideniNabDleCeny);
            resources.ApplyResources(this.buttonPanel4, "buttonPanel4");
            this.buttonPanel4.Index = 4;
            this.buttonPanel4.Name = "buttonPanel4";
            this.helpProvider.SetShowHelp(this.buttonPanel4, ((bool)(resources.GetObject("buttonPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel4, resources.GetString("buttonPanel4.ToolTipTitle"));
            // 
            // menuButtonTrideniNabDleSehrani
            // 
            resources.ApplyResources(this.menuButtonTrideniNabDleSehrani, "menuButtonTrideniNabDleSehrani");
            this.menuButtonTrideniNabDleSehrani.C1Command = null;
            this.menuButtonTrideniNabDleSehrani.Checked = true;
            this.menuButtonTrideniNabDleSehrani.DropDown = false;
            this.menuButtonTrideniNabDleSehrani.IsSplited = false;
            this.menuButtonTrideniNabDleSehrani.MyEnabled = true;
            this.menuButtonTrideniNabDleSehrani.Name = "menuButtonTrideniNabDleSehrani";
            this.helpProvider.SetShowHelp(this.menuButtonTrideniNabDleSehrani, ((bool)(resources.GetObject("menuButtonTrideniNabDleSehrani.ShowHelp"))));
            this.menuButtonTrideniNabDleSehrani.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonTrideniNabDleSehrani.ToolBarButtonAkce = "TrideniNabDleSehrani";
            this.menuButtonTrideniNabDleSehrani.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTrideniNabDleSehrani, resources.GetString("menuButtonTrideniNabDleSehrani.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTrideniNabDleSehrani, resources.GetString("menuButtonTrideniNabDleSehrani.ToolTipTitle"));
            this.menuButtonTrideniNabDleSehrani.UseVisualStyleBackColor = true;
            // 
            // menuButtonTrideniNabDleUchazece
            // 
            resources.ApplyResources(this.menuButtonTrideniNabDleUchazece, "menuButtonTrideniNabDleUchazece");
            this.menuButtonTrideniNabDleUchazece.C1Command = null;
            this.menuButtonTrideniNabDleUchazece.Checked = false;
            this.menuButtonTrideniNabDleUchazece.DropDown = false;
            this.menuButtonTrideniNabDleUchazece.IsSplited = false;
            this.menuButtonTrideniNabDleUchazece.MyEnabled = true;
            this.menuButtonTrideniNabDleUchazece.Name = "menuButtonTrideniNabDleUchazece";
            this.helpProvider.SetShowHelp(this.menuButtonTrideniNabDleUchazece, ((bool)(resources.GetObject("menuButtonTrideniNabDleUchazece.ShowHelp"))));
            this.menuButtonTrideniNabDleUchazece.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonTrideniNabDleUchazece.ToolBarButtonAkce = "TrideniNabDleUchazece";
            this.menuButtonTrideniNabDleUchazece.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTrideniNabDleUchazece, resources.GetString("menuButtonTrideniNabDleUchazece.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTrideniNabDleUchazece, resources.GetString("menuButtonTrideniNabDleUchazece.ToolTipTitle"));
            this.menuButtonTrideniNabDleUchazece.UseVisualStyleBackColor = true;
            // 
            // menuButtonTrideniNabDleCeny
            // 
            resources.ApplyResources(this.menuButtonTrideniNabDleCeny, "menuButtonTrideniNabDleCeny");
            this.menuButtonTrideniNabDleCeny.C1Command = this.c1CommandMenuTrideniNabCena;
            this.menuButtonTrideniNabDleCeny.Checked = false;
            this.menuButtonTrideniNabDleCeny.DropDown = true;
            this.menuButtonTrideniNabDleCeny.IsSplited = false;
            this.menuButtonTrideniNabDleCeny.MyEnabled = true;
            this.menuButtonTrideniNabDleCeny.Name = "menuButtonTrideniNabDleCeny";
            this.helpProvider.SetShowHelp(this.menuButtonTrideniNabDleCeny, ((bool)(resources.GetObject("menuButtonTrideniNabDleCeny.ShowHelp"))));
            this.menuButtonTrideniNabDleCeny.ToolBarButton = AspeClient.Tools.ToolBarButton.None;
            this.menuButtonTrideniNabDleCeny.ToolBarButtonAkce = "trideni nabidek cena";
            this.menuButtonTrideniNabDleCeny.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTrideniNabDleCeny, resources.GetString("menuButtonTrideniNabDleCeny.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTrideniNabDleCeny, resources.GetString("menuButtonTrideniNabDleCeny.ToolTipTitle"));
            this.menuButtonTrideniNabDleCeny.UseVisualStyleBackColor = true;
            // 
            // buttonPanel3
            // 
            this.buttonPanel3.AllowDrop = true;
            this.buttonPanel3.AssociatedSpliter = null;
            this.buttonPanel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel3.Buttons.Add(this.menuButtonFiltrObjekty);
            this.buttonPanel3.Buttons.Add(this.menuButtonFiltrSD);
            this.buttonPanel3.Buttons.Add(this.menuButtonFiltrPolozky);
            resources.ApplyResources(this.buttonPanel3, "buttonPanel3");
            this.buttonPanel3.Index = 3;
            this.buttonPanel3.Name = "buttonPanel3";
            this.helpProvider.SetShowHelp(this.buttonPanel3, ((bool)(resources.GetObject("buttonPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel3, resources.GetString("buttonPanel3.ToolTipTitle"));
            // 
            // menuButtonFiltrObjekty
            // 
            resources.ApplyResources(this.menuButtonFiltrObjekty, "menuButtonFiltrObjekty");
            this.menuButtonFiltrObjekty.C1Command = null;
            this.menuButtonFiltrObjekty.Checked = true;
            this.menuButtonFiltrObjekty.DropDown = false;
            this.menuButtonFiltrObjekty.IsSplited = false;
            this.menuButtonFiltrObjekty.MyEnabled = true;
            this.menuButtonFiltrObjekty.Name = "menuButtonFiltrObjekty";
            this.helpProvider.SetShowHelp(this.menuButtonFiltrObjekty, ((bool)(resources.GetObject("menuButtonFiltrObjekty.ShowHelp"))));
            this.menuButtonFiltrObjekty.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonFiltrObjekty.ToolBarButtonAkce = "FiltrObjekty";
            this.menuButtonFiltrObjekty.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonFiltrObjekty, resources.GetString("menuButtonFiltrObjekty.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonFiltrObjekty, resources.GetString("menuButtonFiltrObjekty.ToolTipTitle"));
            this.menuButtonFiltrObjekty.UseVisualStyleBackColor = true;
            // 
            // menuButtonFiltrSD
            // 
            resources.ApplyResources(this.menuButtonFiltrSD, "menuButtonFiltrSD");
            this.menuButtonFiltrSD.C1Command = null;
            this.menuButtonFiltrSD.Checked = true;
            this.menuButtonFiltrSD.DropDown = false;
            this.menuButtonFiltrSD.IsSplited = false;
            this.menuButtonFiltrSD.MyEnabled = true;
            this.menuButtonFiltrSD.Name = "menuButtonFiltrSD";
            this.helpProvider.SetShowHelp(this.menuButtonFiltrSD, ((bool)(resources.GetObject("menuButtonFiltrSD.ShowHelp"))));
            this.menuButtonFiltrSD.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonFiltrSD.ToolBarButtonAkce = "FiltrSD";
            this.menuButtonFiltrSD.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonFiltrSD, resources.GetString("menuButtonFiltrSD.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonFiltrSD, resources.GetString("menuButtonFiltrSD.ToolTipTitle"));
            this.menuButtonFiltrSD.UseVisualStyleBackColor = true;
            // 
            // menuButtonFiltrPolozky
            // 
            resources.ApplyResources(this.menuButtonFiltrPolozky, "menuButtonFiltrPolozky");
            this.menuButtonFiltrPolozky.C1Command = null;
            this.menuButtonFiltrPolozky.Checked = true;
            this.menuButtonFiltrPolozky.DropDown = false;
            this.menuButtonFiltrPolozky.IsSplited = false;
            this.menuButtonFiltrPolozky.MyEnabled = true;
            this.menuButtonFiltrPolozky.Name = "menuButtonFiltrPolozky";
            this.helpProvider.SetShowHelp(this.menuButtonFiltrPolozky, ((bool)(resources.GetObject("menuButtonFiltrPolozky.ShowHelp"))));
            this.menuButtonFiltrPolozky.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.menuButtonFiltrPolozky.ToolBarButtonAkce = "FiltrPolozky";
            this.menuButtonFiltrPolozky.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonFiltrPolozky, resources.GetString("menuButtonFiltrPolozky.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonFiltrPolozky, resources.GetString("menuButtonFiltrPolozky.ToolTipTitle"));
            this.menuButtonFiltrPolozky.UseVisualStyleBackColor = true;
            // 
            // buttonPanel7
            // 
            this.buttonPanel7.AllowDrop = true;
            this.buttonPanel7.AssociatedSpliter = null;
            this.buttonPanel7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel7.Buttons.Add(this.but_referencovaneDokumenty);
            resources.ApplyResources(this.buttonPanel7, "buttonPanel7");
            this.buttonPanel7.Index = 7;
            this.buttonPanel7.Name = "buttonPanel7";
            this.helpProvider.SetShowHelp(this.buttonPanel7, ((bool)(resources.GetObject("buttonPanel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel7, resources.GetString("buttonPanel7.ToolTipTitle"));
            // 
            // but_referencovaneDokumenty
            // 
            resources.ApplyResources(this.but_referencovaneDokumenty, "but_referencovaneDokumenty");
            this.but_referencovaneDokumenty.C1Command = null;
            this.but_referencovaneDokumenty.Checked = false;
            this.but_referencovaneDokumenty.DropDown = false;
            this.but_referencovaneDokumenty.Image = global::AspeClient.modulNabidky.Properties.Resources.dms;
            this.but_referencovaneDokumenty.IsSplited = false;
            this.but_referencovaneDokumenty.MyEnabled = true;
            this.but_referencovaneDokumenty.Name = "but_referencovaneDokumenty";
            this.helpProvider.SetShowHelp(this.but_referencovaneDokumenty, ((bool)(resources.GetObject("but_referencovaneDokumenty.ShowHelp"))));
            this.but_referencovaneDokumenty.ToolBarButton = AspeClient.Tools.ToolBarButton.Homar;
            this.but_referencovaneDokumenty.ToolBarButtonAkce = "RefDok";
            this.but_referencovaneDokumenty.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.but_referencovaneDokumenty, resources.GetString("but_referencovaneDokumenty.ToolTip"));
            this.toolTip.SetToolTipTitle(this.but_referencovaneDokumenty, resources.GetString("but_referencovaneDokumenty.ToolTipTitle"));
            this.but_referencovaneDokumenty.UseVisualStyleBackColor = true;
            // 
            // acbMimoCS
            // 
            resources.ApplyResources(this.acbMimoCS, "acbMimoCS");
            this.acbMimoCS.Name = "acbMimoCS";
            this.helpProvider.SetShowHelp(this.acbMimoCS, ((bool)(resources.GetObject("acbMimoCS.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbMimoCS, resources.GetString("acbMimoCS.ToolTipTitle"));
            this.acbMimoCS.UseVisualStyleBackColor = true;
            // 
            // acbSNulovymMnozstvim
            // 
            resources.ApplyResources(this.acbSNulovymMnozstvim, "acbSNulovymMnozstvim");
            this.acbSNulovymMnozstvim.Name = "acbSNulovymMnozstvim";
            this.helpProvider.SetShowHelp(this.acbSNulovymMnozstvim, ((bool)(resources.GetObject("acbSNulovymMnozstvim.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.acbSNulovymMnozstvim, resources.GetString("acbSNulovymMnozstvim.ToolTipTitle"));
            this.acbSNulovymMnozstvim.UseVisualStyleBackColor = true;
            // 
            // modulNabidkyControl
            // 
            this.Name = "modulNabidkyControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.tcPravy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            this.MenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPageVpravo_Porovnání.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ddpParametry.ResumeLayout(false);
            this.ddpParametry.PerformLayout();
            this.ddpOznacitPol.ResumeLayout(false);
            this.ddpOznacitPol.PerformLayout();
            this.ddpKontolovatObjekty.ResumeLayout(false);
            this.ddpKontolovatObjekty.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.tabPageVpravo_Investor.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.aspeBaseTabControl1.ResumeLayout(false);
            this.tabPageVpravo_Sehrani.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ddpNabidka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxCenaSDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxCenaNab)).EndInit();
            this.dropDownPanel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
