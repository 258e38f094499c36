namespace AspeClient.modulAspe
{
    partial class modulAspeControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(modulAspeControl));
            this.tabPageUdaje = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageSeznam = new System.Windows.Forms.TabPage();
            this.aspeFlexGrid_Seznam1 = new AspeClient.modulAspe.Komponenty.AspeGrid_Seznam.AspeFlexGrid_Seznam();
            this.tabPageSeznamDleVyberu = new System.Windows.Forms.TabPage();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1_mozne = new C1.Win.C1Command.C1Command();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1_provadene = new C1.Win.C1Command.C1Command();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1_dokoncene = new C1.Win.C1Command.C1Command();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1_neziskane = new C1.Win.C1Command.C1Command();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1_FSvlastni = new C1.Win.C1Command.C1Command();
            this.c1Command1_M = new C1.Win.C1Command.C1Command();
            this.tabPageDokumenty = new System.Windows.Forms.TabPage();
            this.stromUtvary1 = new StromUtvary();
            this.buttonPanel1 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButton1 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.c1CommandMenu_Filter = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink8 = new C1.Win.C1Command.C1CommandLink();
            this.menuButtonMozna = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonProvadena = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonDokoncena = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonNeziskana = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonVlastni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel2 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonImpXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonImpExcel = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonImpOstatni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.c1CommandMenu_ImpOst = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink7 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1 = new C1.Win.C1Command.C1Command();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.buttonPanel3 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonKopDoZalohy = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonExpVar = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel4 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonZmenaFazeSatvby = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonZmenaTypuCeny = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel5 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonVytvoreniDodVariant = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonVytvoreniNaklVariant = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel6 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonPrepocetCen = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonUzavreniKDatu = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonLWCHgm = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonKontrolaKV = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.c1CommandMenuKontrCiselnik = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink10 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink9 = new C1.Win.C1Command.C1CommandLink();
            this.hledani1 = new AspeClient.SdileneCtrls.MR.xgrid.Hledani();
            this.c1CmdMenu = new C1.Win.C1Command.C1CommandMenu();
            this.c1CmdLinkRozvazani = new C1.Win.C1Command.C1CommandLink();
            this.buttonPanel7 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.but_referencovaneDokumenty = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.LevyPanel.SuspendLayout();
            this.tcPravy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            this.MenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPageUdaje.SuspendLayout();
            this.tabPageSeznam.SuspendLayout();
            this.SuspendLayout();
            // 
            // LevyPanel
            // 
            this.LevyPanel.Controls.Add(this.stromUtvary1);
            this.LevyPanel.Controls.Add(this.c1ToolBar1);
            this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
            resources.ApplyResources(this.LevyPanel, "LevyPanel");
            this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
            // 
            // tcPravy
            // 
            this.tcPravy.Controls.Add(this.tabPageSeznam);
            this.tcPravy.Controls.Add(this.tabPageUdaje);
            this.tcPravy.Controls.Add(this.tabPageSeznamDleVyberu);
            this.tcPravy.Controls.Add(this.tabPageDokumenty);
            resources.ApplyResources(this.tcPravy, "tcPravy");
            this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
            this.tcPravy.Resize += new System.EventHandler(this.tcPravy_Resize);
            // 
            // c1CommandDockAspe
            // 
            resources.ApplyResources(this.c1CommandDockAspe, "c1CommandDockAspe");
            this.helpProvider.SetShowHelp(this.c1CommandDockAspe, ((bool)(resources.GetObject("c1CommandDockAspe.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTipTitle"));
            // 
            // c1CommandHolderAspe
            // 
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_mozne);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_provadene);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_dokoncene);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_neziskane);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_FSvlastni);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_mozne);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_provadene);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_dokoncene);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_neziskane);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_FSvlastni);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_mozne);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_provadene);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_dokoncene);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_neziskane);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_FSvlastni);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_mozne);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_provadene);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_dokoncene);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_neziskane);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_FSvlastni);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenu_ImpOst);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuKontrCiselnik);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenu_Filter);
            this.c1CommandHolderAspe.Commands.Add(this.c1Command1_M);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdMenu);
            // 
            // c1ToolBarModulu
            // 
            this.c1ToolBarModulu.CommandLinks.Add(this.c1CommandLink6);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1CommandLink9);
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
            resources.ApplyResources(this.c1ToolBarModulu, "c1ToolBarModulu");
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
            // tabPageUdaje
            // 
            this.tabPageUdaje.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageUdaje.Controls.Add(this.label1);
            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
            this.tabPageUdaje.Name = "tabPageUdaje";
            this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            this.tabPageUdaje.Enter += new System.EventHandler(this.tabPageUdaje_Enter);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            this.tabPageSeznam.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSeznam.Controls.Add(this.aspeFlexGrid_Seznam1);
            resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
            this.tabPageSeznam.Name = "tabPageSeznam";
            this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            this.tabPageSeznam.Enter += new System.EventHandler(this.tabPageSeznam_Enter);
            this.tabPageSeznam.Resize += new System.EventHandler(this.tabPageSeznam_Resize);
            // 
            // aspeFlexGrid_Seznam1
            // 
            resources.ApplyResources(this.aspeFlexGrid_Seznam1, "aspeFlexGrid_Seznam1");
            this.aspeFlexGrid_Seznam1.Name = "aspeFlexGrid_Seznam1";
            this.helpProvider.SetShowHelp(this.aspeFlexGrid_Seznam1, ((bool)(resources.GetObject("aspeFlexGrid_Seznam1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeFlexGrid_Seznam1, resources.GetString("aspeFlexGrid_Seznam1.ToolTipTitle"));
            // 
            // tabPageSeznamDleVyberu
            // 
            this.tabPageSeznamDleVyberu.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageSeznamDleVyberu, "tabPageSeznamDleVyberu");
            this.tabPageSeznamDleVyberu.Name = "tabPageSeznamDleVyberu";
            this.helpProvider.SetShowHelp(this.tabPageSeznamDleVyberu, ((bool)(resources.GetObject("tabPageSeznamDleVyberu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageSeznamDleVyberu, resources.GetString("tabPageSeznamDleVyberu.ToolTipTitle"));
            this.tabPageSeznamDleVyberu.Enter += new System.EventHandler(this.tabPageSeznamDleVyberu_Enter);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.CommandHolder = this.c1CommandHolderAspe;
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink1);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink2);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink3);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink4);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink5);
            resources.ApplyResources(this.c1ToolBar1, "c1ToolBar1");
            this.c1ToolBar1.Name = "c1ToolBar1";
            this.helpProvider.SetShowHelp(this.c1ToolBar1, ((bool)(resources.GetObject("c1ToolBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1ToolBar1, resources.GetString("c1ToolBar1.ToolTipTitle"));
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.c1Command1_mozne;
            resources.ApplyResources(this.c1CommandLink1, "c1CommandLink1");
            // 
            // c1Command1_mozne
            // 
            this.c1Command1_mozne.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1_mozne.Image")));
            this.c1Command1_mozne.Name = "c1Command1_mozne";
            resources.ApplyResources(this.c1Command1_mozne, "c1Command1_mozne");
            this.c1Command1_mozne.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_mozne_Click);
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.Command = this.c1Command1_provadene;
            resources.ApplyResources(this.c1CommandLink2, "c1CommandLink2");
            // 
            // c1Command1_provadene
            // 
            this.c1Command1_provadene.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1_provadene.Image")));
            this.c1Command1_provadene.Name = "c1Command1_provadene";
            resources.ApplyResources(this.c1Command1_provadene, "c1Command1_provadene");
            this.c1Command1_provadene.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_provadene_Click);
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.Command = this.c1Command1_dokoncene;
            resources.ApplyResources(this.c1CommandLink3, "c1CommandLink3");
            // 
            // c1Command1_dokoncene
            // 
            this.c1Command1_dokoncene.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1_dokoncene.Image")));
            this.c1Command1_dokoncene.Name = "c1Command1_dokoncene";
            resources.ApplyResources(this.c1Command1_dokoncene, "c1Command1_dokoncene");
            this.c1Command1_dokoncene.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_dokoncene_Click);
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.Command = this.c1Command1_neziskane;
            resources.ApplyResources(this.c1CommandLink4, "c1CommandLink4");
            // 
            // c1Command1_neziskane
            // 
            this.c1Command1_neziskane.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1_neziskane.Image")));
            this.c1Command1_neziskane.Name = "c1Command1_neziskane";
            resources.ApplyResources(this.c1Command1_neziskane, "c1Command1_neziskane");
            this.c1Command1_neziskane.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_neziskane_Click);
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.Command = this.c1Command1_FSvlastni;
            resources.ApplyResources(this.c1CommandLink5, "c1CommandLink5");
            // 
            // c1Command1_FSvlastni
            // 
            this.c1Command1_FSvlastni.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1_FSvlastni.Image")));
            this.c1Command1_FSvlastni.Name = "c1Command1_FSvlastni";
            this.c1Command1_FSvlastni.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_FSvlastni_Click);
            // 
            // c1Command1_M
            // 
            this.c1Command1_M.DropDown = true;
            this.c1Command1_M.Name = "c1Command1_M";
            // 
            // tabPageDokumenty
            // 
            this.tabPageDokumenty.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageDokumenty, "tabPageDokumenty");
            this.tabPageDokumenty.Name = "tabPageDokumenty";
            this.helpProvider.SetShowHelp(this.tabPageDokumenty, ((bool)(resources.GetObject("tabPageDokumenty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageDokumenty, resources.GetString("tabPageDokumenty.ToolTipTitle"));
            this.tabPageDokumenty.Enter += new System.EventHandler(this.tabPageDokumenty_Enter);
            // 
            // stromUtvary1
            // 
            this.stromUtvary1.AllowDrop = true;
            resources.ApplyResources(this.stromUtvary1, "stromUtvary1");
            this.stromUtvary1.Name = "stromUtvary1";
            this.helpProvider.SetShowHelp(this.stromUtvary1, ((bool)(resources.GetObject("stromUtvary1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.stromUtvary1, resources.GetString("stromUtvary1.ToolTipTitle"));
            this.stromUtvary1.OnTypZobrazeniChanged += new StromUtvary.TypZobrazeniChanged(this.stromUtvary1_OnTypZobrazeniChanged);
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.AllowDrop = true;
            this.buttonPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel1.Buttons.Add(this.menuButton1);
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.Index = -1;
            this.buttonPanel1.Name = "buttonPanel1";
            this.helpProvider.SetShowHelp(this.buttonPanel1, ((bool)(resources.GetObject("buttonPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel1, resources.GetString("buttonPanel1.ToolTipTitle"));
            // 
            // menuButton1
            // 
            resources.ApplyResources(this.menuButton1, "menuButton1");
            this.menuButton1.C1Command = this.c1CommandMenu_Filter;
            this.menuButton1.Checked = false;
            this.menuButton1.DropDown = true;
            this.menuButton1.Image = global::AspeClient.modulAspe.Properties.Resources.filtr;
            this.menuButton1.IsSplited = false;
            this.menuButton1.MyEnabled = true;
            this.menuButton1.Name = "menuButton1";
            this.helpProvider.SetShowHelp(this.menuButton1, ((bool)(resources.GetObject("menuButton1.ShowHelp"))));
            this.menuButton1.ToolBarButton = AspeClient.Tools.ToolBarButton.Filtr;
            this.menuButton1.ToolBarButtonAkce = "dfg";
            this.menuButton1.ToolBarButtonAkceSlider = "fsdg";
            this.toolTip.SetToolTip(this.menuButton1, resources.GetString("menuButton1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButton1, resources.GetString("menuButton1.ToolTipTitle"));
            this.menuButton1.UseVisualStyleBackColor = true;
            // 
            // c1CommandMenu_Filter
            // 
            this.c1CommandMenu_Filter.CommandLinks.Add(this.c1CommandLink8);
            this.c1CommandMenu_Filter.DropDown = true;
            this.c1CommandMenu_Filter.Name = "c1CommandMenu_Filter";
            // 
            // c1CommandLink8
            // 
            this.c1CommandLink8.Command = this.c1Command1_M;
            // 
            // menuButtonMozna
            // 
            resources.ApplyResources(this.menuButtonMozna, "menuButtonMozna");
            this.menuButtonMozna.C1Command = this.c1Command1_mozne;
            this.menuButtonMozna.Checked = false;
            this.menuButtonMozna.DropDown = false;
            this.menuButtonMozna.IsSplited = false;
            this.menuButtonMozna.MyEnabled = true;
            this.menuButtonMozna.Name = "menuButtonMozna";
            this.helpProvider.SetShowHelp(this.menuButtonMozna, ((bool)(resources.GetObject("menuButtonMozna.ShowHelp"))));
            this.menuButtonMozna.ToolBarButton = AspeClient.Tools.ToolBarButton.Filtr;
            this.menuButtonMozna.ToolBarButtonAkce = null;
            this.menuButtonMozna.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonMozna, resources.GetString("menuButtonMozna.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonMozna, resources.GetString("menuButtonMozna.ToolTipTitle"));
            this.menuButtonMozna.UseVisualStyleBackColor = true;
            // 
            // menuButtonProvadena
            // 
            resources.ApplyResources(this.menuButtonProvadena, "menuButtonProvadena");
            this.menuButtonProvadena.C1Command = this.c1Command1_provadene;
            this.menuButtonProvadena.Checked = false;
            this.menuButtonProvadena.DropDown = false;
            this.menuButtonProvadena.IsSplited = false;
            this.menuButtonProvadena.MyEnabled = true;
            this.menuButtonProvadena.Name = "menuButtonProvadena";
            this.helpProvider.SetShowHelp(this.menuButtonProvadena, ((bool)(resources.GetObject("menuButtonProvadena.ShowHelp"))));
            this.menuButtonProvadena.ToolBarButton = AspeClient.Tools.ToolBarButton.Filtr;
            this.menuButtonProvadena.ToolBarButtonAkce = null;
            this.menuButtonProvadena.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonProvadena, resources.GetString("menuButtonProvadena.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonProvadena, resources.GetString("menuButtonProvadena.ToolTipTitle"));
            this.menuButtonProvadena.UseVisualStyleBackColor = true;
            // 
            // menuButtonDokoncena
            // 
            resources.ApplyResources(this.menuButtonDokoncena, "menuButtonDokoncena");
            this.menuButtonDokoncena.C1Command = this.c1Command1_dokoncene;
            this.menuButtonDokoncena.Checked = false;
            this.menuButtonDokoncena.DropDown = false;
            this.menuButtonDokoncena.IsSplited = false;
            this.menuButtonDokoncena.MyEnabled = true;
            this.menuButtonDokoncena.Name = "menuButtonDokoncena";
            this.helpProvider.SetShowHelp(this.menuButtonDokoncena, ((bool)(resources.GetObject("menuButtonDokoncena.ShowHelp"))));
            this.menuButtonDokoncena.ToolBarButton = AspeClient.Tools.ToolBarButton.Filtr;
            this.menuButtonDokoncena.ToolBarButtonAkce = null;
            this.menuButtonDokoncena.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonDokoncena, resources.GetString("menuButtonDokoncena.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonDokoncena, resources.GetString("menuButtonDokoncena.ToolTipTitle"));
            this.menuButtonDokoncena.UseVisualStyleBackColor = true;
            // 
            // menuButtonNeziskana
            // 
            resources.ApplyResources(this.menuButtonNeziskana, "menuButtonNeziskana");
            this.menuButtonNeziskana.C1Command = this.c1Command1_neziskane;
            this.menuButtonNeziskana.Checked = false;
            this.menuButtonNeziskana.DropDown = false;
            this.menuButtonNeziskana.IsSplited = false;
            this.menuButtonNeziskana.MyEnabled = true;
            this.menuButtonNeziskana.Name = "menuButtonNeziskana";
            this.helpProvider.SetShowHelp(this.menuButtonNeziskana, ((bool)(resources.GetObject("menuButtonNeziskana.ShowHelp"))));
            this.menuButtonNeziskana.ToolBarButton = AspeClient.Tools.ToolBarButton.Filtr;
            this.menuButtonNeziskana.ToolBarButtonAkce = null;
            this.menuButtonNeziskana.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonNeziskana, resources.GetString("menuButtonNeziskana.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonNeziskana, resources.GetString("menuButtonNeziskana.ToolTipTitle"));
            this.menuButtonNeziskana.UseVisualStyleBackColor = true;
            // 
            // menuButtonVlastni
            // 
            resources.ApplyResources(this.menuButtonVlastni, "menuButtonVlastni");
            this.menuButtonVlastni.C1Command = this.c1Command1_FSvlastni;
            this.menuButtonVlastni.Checked = false;
            this.menuButtonVlastni.DropDown = false;
            this.menuButtonVlastni.IsSplited = false;
            this.menuButtonVlastni.MyEnabled = true;
            this.menuButtonVlastni.Name = "menuButtonVlastni";
            this.helpProvider.SetShowHelp(this.menuButtonVlastni, ((bool)(resources.GetObject("menuButtonVlastni.ShowHelp"))));
            this.menuButtonVlastni.ToolBarButton = AspeClient.Tools.ToolBarButton.Filtr;
            this.menuButtonVlastni.ToolBarButtonAkce = null;
            this.menuButtonVlastni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonVlastni, resources.GetString("menuButtonVlastni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonVlastni, resources.GetString("menuButtonVlastni.ToolTipTitle"));
            this.menuButtonVlastni.UseVisualStyleBackColor = true;
            // 
            // buttonPanel2
            // 
            this.buttonPanel2.AllowDrop = true;
            this.buttonPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel2.Buttons.Add(this.menuButtonImpXC4);
            this.buttonPanel2.Buttons.Add(this.menuButtonImpExcel);
            this.buttonPanel2.Buttons.Add(this.menuButtonImpOstatni);
            resources.ApplyResources(this.buttonPanel2, "buttonPanel2");
            this.buttonPanel2.Index = 1;
            this.buttonPanel2.Name = "buttonPanel2";
            this.helpProvider.SetShowHelp(this.buttonPanel2, ((bool)(resources.GetObject("buttonPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel2, resources.GetString("buttonPanel2.ToolTipTitle"));
            this.buttonPanel2.Load += new System.EventHandler(this.buttonPanel2_Load);
            // 
            // menuButtonImpXC4
            // 
            resources.ApplyResources(this.menuButtonImpXC4, "menuButtonImpXC4");
            this.menuButtonImpXC4.C1Command = null;
            this.menuButtonImpXC4.Checked = false;
            this.menuButtonImpXC4.DropDown = false;
            this.menuButtonImpXC4.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_30;
            this.menuButtonImpXC4.IsSplited = false;
            this.menuButtonImpXC4.MyEnabled = true;
            this.menuButtonImpXC4.Name = "menuButtonImpXC4";
            this.helpProvider.SetShowHelp(this.menuButtonImpXC4, ((bool)(resources.GetObject("menuButtonImpXC4.ShowHelp"))));
            this.menuButtonImpXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonImpXC4.ToolBarButtonAkce = "HromadneAkce_ImportV8_bezKalkProXC4";
            this.menuButtonImpXC4.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonImpXC4, resources.GetString("menuButtonImpXC4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonImpXC4, resources.GetString("menuButtonImpXC4.ToolTipTitle"));
            this.menuButtonImpXC4.UseVisualStyleBackColor = true;
            // 
            // menuButtonImpExcel
            // 
            resources.ApplyResources(this.menuButtonImpExcel, "menuButtonImpExcel");
            this.menuButtonImpExcel.C1Command = null;
            this.menuButtonImpExcel.Checked = false;
            this.menuButtonImpExcel.DropDown = false;
            this.menuButtonImpExcel.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_32;
            this.menuButtonImpExcel.IsSplited = false;
            this.menuButtonImpExcel.MyEnabled = true;
            this.menuButtonImpExcel.Name = "menuButtonImpExcel";
            this.helpProvider.SetShowHelp(this.menuButtonImpExcel, ((bool)(resources.GetObject("menuButtonImpExcel.ShowHelp"))));
            this.menuButtonImpExcel.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonImpExcel.ToolBarButtonAkce = "HromadneAkce_ImportExcel";
            this.menuButtonImpExcel.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonImpExcel, resources.GetString("menuButtonImpExcel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonImpExcel, resources.GetString("menuButtonImpExcel.ToolTipTitle"));
            this.menuButtonImpExcel.UseVisualStyleBackColor = true;
            // 
            // menuButtonImpOstatni
            // 
            resources.ApplyResources(this.menuButtonImpOstatni, "menuButtonImpOstatni");
            this.menuButtonImpOstatni.C1Command = this.c1CommandMenu_ImpOst;
            this.menuButtonImpOstatni.Checked = false;
            this.menuButtonImpOstatni.DropDown = true;
            this.menuButtonImpOstatni.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_34;
            this.menuButtonImpOstatni.IsSplited = false;
            this.menuButtonImpOstatni.MyEnabled = true;
            this.menuButtonImpOstatni.Name = "menuButtonImpOstatni";
            this.helpProvider.SetShowHelp(this.menuButtonImpOstatni, ((bool)(resources.GetObject("menuButtonImpOstatni.ShowHelp"))));
            this.menuButtonImpOstatni.ToolBarButton = AspeClient.Tools.ToolBarButton.Filtr;
            this.menuButtonImpOstatni.ToolBarButtonAkce = null;
            this.menuButtonImpOstatni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonImpOstatni, resources.GetString("menuButtonImpOstatni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonImpOstatni, resources.GetString("menuButtonImpOstatni.ToolTipTitle"));
            this.menuButtonImpOstatni.UseVisualStyleBackColor = true;
            // 
            // c1CommandMenu_ImpOst
            // 
            this.c1CommandMenu_ImpOst.CommandLinks.Add(this.c1CommandLink7);
            this.c1CommandMenu_ImpOst.DropDown = true;
            this.c1CommandMenu_ImpOst.Name = "c1CommandMenu_ImpOst";
            resources.ApplyResources(this.c1CommandMenu_ImpOst, "c1CommandMenu_ImpOst");
            // 
            // c1CommandLink7
            // 
            this.c1CommandLink7.Command = this.c1Command1;
            // 
            // c1Command1
            // 
            this.c1Command1.Name = "c1Command1";
            resources.ApplyResources(this.c1Command1, "c1Command1");
            // 
            // c1CommandLink6
            // 
            this.c1CommandLink6.Command = this.c1CommandMenu_ImpOst;
            // 
            // buttonPanel3
            // 
            this.buttonPanel3.AllowDrop = true;
            this.buttonPanel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel3.Buttons.Add(this.menuButtonKopDoZalohy);
            this.buttonPanel3.Buttons.Add(this.menuButtonExpVar);
            resources.ApplyResources(this.buttonPanel3, "buttonPanel3");
            this.buttonPanel3.Index = 2;
            this.buttonPanel3.Name = "buttonPanel3";
            this.helpProvider.SetShowHelp(this.buttonPanel3, ((bool)(resources.GetObject("buttonPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel3, resources.GetString("buttonPanel3.ToolTipTitle"));
            this.buttonPanel3.Load += new System.EventHandler(this.buttonPanel3_Load);
            // 
            // menuButtonKopDoZalohy
            // 
            resources.ApplyResources(this.menuButtonKopDoZalohy, "menuButtonKopDoZalohy");
            this.menuButtonKopDoZalohy.C1Command = null;
            this.menuButtonKopDoZalohy.Checked = false;
            this.menuButtonKopDoZalohy.DropDown = false;
            this.menuButtonKopDoZalohy.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_36;
            this.menuButtonKopDoZalohy.IsSplited = false;
            this.menuButtonKopDoZalohy.MyEnabled = true;
            this.menuButtonKopDoZalohy.Name = "menuButtonKopDoZalohy";
            this.helpProvider.SetShowHelp(this.menuButtonKopDoZalohy, ((bool)(resources.GetObject("menuButtonKopDoZalohy.ShowHelp"))));
            this.menuButtonKopDoZalohy.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonKopDoZalohy.ToolBarButtonAkce = "KopieStavebDoArchivu";
            this.menuButtonKopDoZalohy.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonKopDoZalohy, resources.GetString("menuButtonKopDoZalohy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonKopDoZalohy, resources.GetString("menuButtonKopDoZalohy.ToolTipTitle"));
            this.menuButtonKopDoZalohy.UseVisualStyleBackColor = true;
            // 
            // menuButtonExpVar
            // 
            resources.ApplyResources(this.menuButtonExpVar, "menuButtonExpVar");
            this.menuButtonExpVar.C1Command = null;
            this.menuButtonExpVar.Checked = false;
            this.menuButtonExpVar.DropDown = false;
            this.menuButtonExpVar.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_38;
            this.menuButtonExpVar.IsSplited = false;
            this.menuButtonExpVar.MyEnabled = true;
            this.menuButtonExpVar.Name = "menuButtonExpVar";
            this.helpProvider.SetShowHelp(this.menuButtonExpVar, ((bool)(resources.GetObject("menuButtonExpVar.ShowHelp"))));
            this.menuButtonExpVar.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonExpVar.ToolBarButtonAkce = "HromadneAkce_ExportVar8";
            this.menuButtonExpVar.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpVar, resources.GetString("menuButtonExpVar.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpVar, resources.GetString("menuButtonExpVar.ToolTipTitle"));
            this.menuButtonExpVar.UseVisualStyleBackColor = true;
            // 
            // buttonPanel4
            // 
            this.buttonPanel4.AllowDrop = true;
            this.buttonPanel4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel4.Buttons.Add(this.menuButtonZmenaFazeSatvby);
            this.buttonPanel4.Buttons.Add(this.menuButtonZmenaTypuCeny);
            resources.ApplyResources(this.buttonPanel4, "buttonPanel4");
            this.buttonPanel4.Index = 3;
            this.buttonPanel4.Name = "buttonPanel4";
            this.helpProvider.SetShowHelp(this.buttonPanel4, ((bool)(resources.GetObject("buttonPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel4, resources.GetString("buttonPanel4.ToolTipTitle"));
            // 
            // menuButtonZmenaFazeSatvby
            // 
            resources.ApplyResources(this.menuButtonZmenaFazeSatvby, "menuButtonZmenaFazeSatvby");
            this.menuButtonZmenaFazeSatvby.C1Command = null;
            this.menuButtonZmenaFazeSatvby.Checked = false;
            this.menuButtonZmenaFazeSatvby.DropDown = false;
            this.menuButtonZmenaFazeSatvby.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_40;
            this.menuButtonZmenaFazeSatvby.IsSplited = false;
            this.menuButtonZmenaFazeSatvby.MyEnabled = true;
            this.menuButtonZmenaFazeSatvby.Name = "menuButtonZmenaFazeSatvby";
            this.helpProvider.SetShowHelp(this.menuButtonZmenaFazeSatvby, ((bool)(resources.GetObject("menuButtonZmenaFazeSatvby.ShowHelp"))));
            this.menuButtonZmenaFazeSatvby.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonZmenaFazeSatvby.ToolBarButtonAkce = "ZmenaFazeStavby";
            this.menuButtonZmenaFazeSatvby.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonZmenaFazeSatvby, resources.GetString("menuButtonZmenaFazeSatvby.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonZmenaFazeSatvby, resources.GetString("menuButtonZmenaFazeSatvby.ToolTipTitle"));
            this.menuButtonZmenaFazeSatvby.UseVisualStyleBackColor = true;
            // 
            // menuButtonZmenaTypuCeny
            // 
            resources.ApplyResources(this.menuButtonZmenaTypuCeny, "menuButtonZmenaTypuCeny");
            this.menuButtonZmenaTypuCeny.C1Command = null;
            this.menuButtonZmenaTypuCeny.Checked = false;
            this.menuButtonZmenaTypuCeny.DropDown = false;
            this.menuButtonZmenaTypuCeny.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_42;
            this.menuButtonZmenaTypuCeny.IsSplited = false;
            this.menuButtonZmenaTypuCeny.MyEnabled = true;
            this.menuButtonZmenaTypuCeny.Name = "menuButtonZmenaTypuCeny";
            this.helpProvider.SetShowHelp(this.menuButtonZmenaTypuCeny, ((bool)(resources.GetObject("menuButtonZmenaTypuCeny.ShowHelp"))));
            this.menuButtonZmenaTypuCeny.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonZmenaTypuCeny.ToolBarButtonAkce = "PrevodTypuCenyVar";
            this.menuButtonZmenaTypuCeny.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonZmenaTypuCeny, resources.GetString("menuButtonZmenaTypuCeny.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonZmenaTypuCeny, resources.GetString("menuButtonZmenaTypuCeny.ToolTipTitle"));
            this.menuButtonZmenaTypuCeny.UseVisualStyleBackColor = true;
            // 
            // buttonPanel5
            // 
            this.buttonPanel5.AllowDrop = true;
            this.buttonPanel5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel5.Buttons.Add(this.menuButtonVytvoreniDodVariant);
            this.buttonPanel5.Buttons.Add(this.menuButtonVytvoreniNaklVariant);
            resources.ApplyResources(this.buttonPanel5, "buttonPanel5");
            this.buttonPanel5.Index = 4;
            this.buttonPanel5.Name = "buttonPanel5";
            this.helpProvider.SetShowHelp(this.buttonPanel5, ((bool)(resources.GetObject("buttonPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel5, resources.GetString("buttonPanel5.ToolTipTitle"));
            // 
            // menuButtonVytvoreniDodVariant
            // 
            resources.ApplyResources(this.menuButtonVytvoreniDodVariant, "menuButtonVytvoreniDodVariant");
            this.menuButtonVytvoreniDodVariant.C1Command = null;
            this.menuButtonVytvoreniDodVariant.Checked = false;
            this.menuButtonVytvoreniDodVariant.DropDown = false;
            this.menuButtonVytvoreniDodVariant.IsSplited = false;
            this.menuButtonVytvoreniDodVariant.MyEnabled = true;
            this.menuButtonVytvoreniDodVariant.Name = "menuButtonVytvoreniDodVariant";
            this.helpProvider.SetShowHelp(this.menuButtonVytvoreniDodVariant, ((bool)(resources.GetObject("menuButtonVytvoreniDodVariant.ShowHelp"))));
            this.menuButtonVytvoreniDodVariant.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonVytvoreniDodVariant.ToolBarButtonAkce = "VytvoreniDodVariant";
            this.menuButtonVytvoreniDodVariant.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonVytvoreniDodVariant, resources.GetString("menuButtonVytvoreniDodVariant.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonVytvoreniDodVariant, resources.GetString("menuButtonVytvoreniDodVariant.ToolTipTitle"));
            this.menuButtonVytvoreniDodVariant.UseVisualStyleBackColor = true;
            // 
            // menuButtonVytvoreniNaklVariant
            // 
            resources.ApplyResources(this.menuButtonVytvoreniNaklVariant, "menuButtonVytvoreniNaklVariant");
            this.menuButtonVytvoreniNaklVariant.C1Command = null;
            this.menuButtonVytvoreniNaklVariant.Checked = false;
            this.menuButtonVytvoreniNaklVariant.DropDown = false;
            this.menuButtonVytvoreniNaklVariant.IsSplited = false;
            this.menuButtonVytvoreniNaklVariant.MyEnabled = true;
            this.menuButtonVytvoreniNaklVariant.Name = "menuButtonVytvoreniNaklVariant";
            this.helpProvider.SetShowHelp(this.menuButtonVytvoreniNaklVariant, ((bool)(resources.GetObject("menuButtonVytvoreniNaklVariant.ShowHelp"))));
            this.menuButtonVytvoreniNaklVariant.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonVytvoreniNaklVariant.ToolBarButtonAkce = "VytvoreniNaklVariant";
            this.menuButtonVytvoreniNaklVariant.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonVytvoreniNaklVariant, resources.GetString("menuButtonVytvoreniNaklVariant.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonVytvoreniNaklVariant, resources.GetString("menuButtonVytvoreniNaklVariant.ToolTipTitle"));
            this.menuButtonVytvoreniNaklVariant.UseVisualStyleBackColor = true;
            // 
            // buttonPanel6
            // 
            this.buttonPanel6.AllowDrop = true;
            this.buttonPanel6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel6.Buttons.Add(this.menuButtonPrepocetCen);
            this.buttonPanel6.Buttons.Add(this.menuButtonUzavreniKDatu);
            this.buttonPanel6.Buttons.Add(this.menuButtonLWCHgm);
            this.buttonPanel6.Buttons.Add(this.menuButtonKontrolaKV);
            resources.ApplyResources(this.buttonPanel6, "buttonPanel6");
            this.buttonPanel6.Index = 5;
            this.buttonPanel6.Name = "buttonPanel6";
            this.helpProvider.SetShowHelp(this.buttonPanel6, ((bool)(resources.GetObject("buttonPanel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel6, resources.GetString("buttonPanel6.ToolTipTitle"));
            // 
            // menuButtonPrepocetCen
            // 
            resources.ApplyResources(this.menuButtonPrepocetCen, "menuButtonPrepocetCen");
            this.menuButtonPrepocetCen.C1Command = null;
            this.menuButtonPrepocetCen.Checked = false;
            this.menuButtonPrepocetCen.DropDown = false;
            this.menuButtonPrepocetCen.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_48;
            this.menuButtonPrepocetCen.IsSplited = false;
            this.menuButtonPrepocetCen.MyEnabled = true;
            this.menuButtonPrepocetCen.Name = "menuButtonPrepocetCen";
            this.helpProvider.SetShowHelp(this.menuButtonPrepocetCen, ((bool)(resources.GetObject("menuButtonPrepocetCen.ShowHelp"))));
            this.menuButtonPrepocetCen.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonPrepocetCen.ToolBarButtonAkce = "PrepocetCen";
            this.menuButtonPrepocetCen.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPrepocetCen, resources.GetString("menuButtonPrepocetCen.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPrepocetCen, resources.GetString("menuButtonPrepocetCen.ToolTipTitle"));
            this.menuButtonPrepocetCen.UseVisualStyleBackColor = true;
            // 
            // menuButtonUzavreniKDatu
            // 
            resources.ApplyResources(this.menuButtonUzavreniKDatu, "menuButtonUzavreniKDatu");
            this.menuButtonUzavreniKDatu.C1Command = null;
            this.menuButtonUzavreniKDatu.Checked = false;
            this.menuButtonUzavreniKDatu.DropDown = false;
            this.menuButtonUzavreniKDatu.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_50;
            this.menuButtonUzavreniKDatu.IsSplited = false;
            this.menuButtonUzavreniKDatu.MyEnabled = true;
            this.menuButtonUzavreniKDatu.Name = "menuButtonUzavreniKDatu";
            this.helpProvider.SetShowHelp(this.menuButtonUzavreniKDatu, ((bool)(resources.GetObject("menuButtonUzavreniKDatu.ShowHelp"))));
            this.menuButtonUzavreniKDatu.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonUzavreniKDatu.ToolBarButtonAkce = "SetTU";
            this.menuButtonUzavreniKDatu.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonUzavreniKDatu, resources.GetString("menuButtonUzavreniKDatu.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonUzavreniKDatu, resources.GetString("menuButtonUzavreniKDatu.ToolTipTitle"));
            this.menuButtonUzavreniKDatu.UseVisualStyleBackColor = true;
            // 
            // menuButtonLWCHgm
            // 
            resources.ApplyResources(this.menuButtonLWCHgm, "menuButtonLWCHgm");
            this.menuButtonLWCHgm.C1Command = null;
            this.menuButtonLWCHgm.Checked = false;
            this.menuButtonLWCHgm.DropDown = false;
            this.menuButtonLWCHgm.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_HGM;
            this.menuButtonLWCHgm.IsSplited = false;
            this.menuButtonLWCHgm.MyEnabled = true;
            this.menuButtonLWCHgm.Name = "menuButtonLWCHgm";
            this.helpProvider.SetShowHelp(this.menuButtonLWCHgm, ((bool)(resources.GetObject("menuButtonLWCHgm.ShowHelp"))));
            this.menuButtonLWCHgm.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.menuButtonLWCHgm.ToolBarButtonAkce = "ZobrazLWCHarmonogram";
            this.menuButtonLWCHgm.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonLWCHgm, resources.GetString("menuButtonLWCHgm.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonLWCHgm, resources.GetString("menuButtonLWCHgm.ToolTipTitle"));
            this.menuButtonLWCHgm.UseVisualStyleBackColor = true;
            // 
            // menuButtonKontrolaKV
            // 
            resources.ApplyResources(this.menuButtonKontrolaKV, "menuButtonKontrolaKV");
            this.menuButtonKontrolaKV.C1Command = this.c1CommandMenuKontrCiselnik;
            this.menuButtonKontrolaKV.Checked = false;
            this.menuButtonKontrolaKV.DropDown = true;
            this.menuButtonKontrolaKV.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_52;
            this.menuButtonKontrolaKV.IsSplited = false;
            this.menuButtonKontrolaKV.MyEnabled = true;
            this.menuButtonKontrolaKV.Name = "menuButtonKontrolaKV";
            this.helpProvider.SetShowHelp(this.menuButtonKontrolaKV, ((bool)(resources.GetObject("menuButtonKontrolaKV.ShowHelp"))));
            this.menuButtonKontrolaKV.ToolBarButton = AspeClient.Tools.ToolBarButton.Filtr;
            this.menuButtonKontrolaKV.ToolBarButtonAkce = "";
            this.menuButtonKontrolaKV.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonKontrolaKV, resources.GetString("menuButtonKontrolaKV.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonKontrolaKV, resources.GetString("menuButtonKontrolaKV.ToolTipTitle"));
            this.menuButtonKontrolaKV.UseVisualStyleBackColor = true;
            // 
            // c1CommandMenuKontrCiselnik
            // 
            this.c1CommandMenuKontrCiselnik.CommandLinks.Add(this.c1CommandLink10);
            this.c1CommandMenuKontrCiselnik.DropDown = true;
            this.c1CommandMenuKontrCiselnik.Name = "c1CommandMenuKontrCiselnik";
            resources.ApplyResources(this.c1CommandMenuKontrCiselnik, "c1CommandMenuKontrCiselnik");
            // 
            // c1CommandLink10
            // 
            resources.ApplyResources(this.c1CommandLink10, "c1CommandLink10");
            // 
            // c1CommandLink9
            // 
            this.c1CommandLink9.Command = this.c1CommandMenuKontrCiselnik;
            // 
            // hledani1
            // 
            this.hledani1.aktualniPozice = 1;
            resources.ApplyResources(this.hledani1, "hledani1");
            this.hledani1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.hledani1.celek = 0;
            this.hledani1.Name = "hledani1";
            this.hledani1.pocty = "label1";
            this.helpProvider.SetShowHelp(this.hledani1, ((bool)(resources.GetObject("hledani1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.hledani1, resources.GetString("hledani1.ToolTipTitle"));
            // 
            // c1CmdMenu
            // 
            this.c1CmdMenu.Name = "c1CmdMenu";
            this.c1CmdMenu.Popup += new System.EventHandler(this.c1CmdMenu_Popup);
            this.c1CmdMenu.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdRozvazovani_Click);
            this.c1CmdMenu.CheckedChanged += new C1.Win.C1Command.CheckedChangedEventHandler(this.c1CmdMenu_CheckedChanged);
            // 
            // buttonPanel7
            // 
            this.buttonPanel7.AllowDrop = true;
            this.buttonPanel7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel7.Buttons.Add(this.but_referencovaneDokumenty);
            resources.ApplyResources(this.buttonPanel7, "buttonPanel7");
            this.buttonPanel7.Index = 6;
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
            this.but_referencovaneDokumenty.Image = global::AspeClient.modulAspe.Properties.Resources.dms;
            this.but_referencovaneDokumenty.IsSplited = false;
            this.but_referencovaneDokumenty.MyEnabled = true;
            this.but_referencovaneDokumenty.Name = "but_referencovaneDokumenty";
            this.but_referencovaneDokumenty.ToolBarButton = AspeClient.Tools.ToolBarButton.Ostatni;
            this.but_referencovaneDokumenty.ToolBarButtonAkce = "RefDok";
            this.but_referencovaneDokumenty.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.but_referencovaneDokumenty, resources.GetString("but_referencovaneDokumenty.ToolTip"));
            this.toolTip.SetToolTipTitle(this.but_referencovaneDokumenty, resources.GetString("but_referencovaneDokumenty.ToolTipTitle"));
            this.but_referencovaneDokumenty.UseVisualStyleBackColor = true;
            // 
            // modulAspeControl
            // 
            this.AllowDrop = true;
            this.Name = "modulAspeControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.LevyPanel.ResumeLayout(false);
            this.tcPravy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            this.MenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPageUdaje.ResumeLayout(false);
            this.tabPageSeznam.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
