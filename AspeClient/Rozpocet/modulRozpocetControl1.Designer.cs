namespace AspeClient.Rozpocet
{
    public partial class modulRozpocetControl : AspeClient.Tools.AspeControl, AspeClient.Tools.IAspeModul
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.Rozpocet.modulRozpocetControl));
            AspeClient.Harmonogram.Helper.KonfiguraceRadku konfiguraceRadku4 = new AspeClient.Harmonogram.Helper.KonfiguraceRadku();
            AspeClient.Harmonogram.Helper.KonfiguraceRadku konfiguraceRadku5 = new AspeClient.Harmonogram.Helper.KonfiguraceRadku();
            AspeClient.Harmonogram.Helper.KonfiguraceRadku konfiguraceRadku6 = new AspeClient.Harmonogram.Helper.KonfiguraceRadku();
            this.tvRozpocet = new RozpocetStrom();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbVariant = new System.Windows.Forms.ComboBox();
            this.lbStavba = new System.Windows.Forms.Label();
            this.lbStavba2 = new System.Windows.Forms.Label();
            this.tpSeleSeznam = new System.Windows.Forms.TabPage();
            this.tpRozpocetUdaje = new System.Windows.Forms.TabPage();
            this.tpRozpocetSeznam = new System.Windows.Forms.TabPage();
            this.dgRozpocet = new RozpocetGrid();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.c1CmdDny = new C1.Win.C1Command.C1Command();
            this.c1CmdTydny = new C1.Win.C1Command.C1Command();
            this.c1CmdMesice = new C1.Win.C1Command.C1Command();
            this.c1CmdCtvrtleti = new C1.Win.C1Command.C1Command();
            this.c1ComLinkDny = new C1.Win.C1Command.C1CommandLink();
            this.c1ComLinkTydny = new C1.Win.C1Command.C1CommandLink();
            this.c1ComLinkMesice = new C1.Win.C1Command.C1CommandLink();
            this.c1ComLinkCtvrtleti = new C1.Win.C1Command.C1CommandLink();
            this.c1CmdNutneDatumy = new C1.Win.C1Command.C1Command();
            this.c1CmdKontrolaUzaverky = new C1.Win.C1Command.C1Command();
            this.c1CmdZalohaHGM = new C1.Win.C1Command.C1Command();
            this.c1ComLinkNutneDatumy = new C1.Win.C1Command.C1CommandLink();
            this.c1ComLinkKontrolaUzaverky = new C1.Win.C1Command.C1CommandLink();
            this.c1ComLinkZalohaHGM = new C1.Win.C1Command.C1CommandLink();
            this.c1CmdTiskHarm = new C1.Win.C1Command.C1Command();
            this.c1ComLinkTiskHarm = new C1.Win.C1Command.C1CommandLink();
            this.c1ComTimeF = new C1.Win.C1Command.C1Command();
            this.c1ComTimeB = new C1.Win.C1Command.C1Command();
            this.c1CmdLinkTimeF = new C1.Win.C1Command.C1CommandLink();
            this.c1CmdLinkTimeB = new C1.Win.C1Command.C1CommandLink();
            this.c1CmdLinkRozvazani = new C1.Win.C1Command.C1CommandLink();
            this.c1CmdMenu = new C1.Win.C1Command.C1CommandMenu();
            this.c1CmdLinkRozvazaniVarianta = new C1.Win.C1Command.C1CommandLink();
            this.c1CmdRozvazovaniVarianta = new C1.Win.C1Command.C1Command();
            this.ucDolniListaHGMStrom1 = new AspeClient.Rozpocet.PS.ucDolniListaHGMStrom();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.tpDokumenty = new System.Windows.Forms.TabPage();
            this.c1CmdRok = new C1.Win.C1Command.C1Command();
            this.c1ComLinkRok = new C1.Win.C1Command.C1CommandLink();
            this.panel1 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonPreceneni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonPrecenPodleKoef = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonPrumCeny = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonRozpusteni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonOceneni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.c1CommandMenuOceneni = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.menuButtonHistorieB = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonHistorieF = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel1 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonHZObjektu = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonHZPolozek = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonHZLimitek = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonHZDodatku = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonHZPorCiselPR = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel2 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonDen = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonTyden = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonMesic = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonCtvrtleti = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonRok = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonNutneDatumy = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel3 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonDotazeniZDZ = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonAktulizaceDZ = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonOpravyDatumu = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonNO = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel4 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonImpXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonImpExcel = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonImpOstatni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.c1CommandMenu_ImpOst = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMenu_ExpOst = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.buttonPanel5 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonExpXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonExpExcel = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonExpOstatni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel6 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonExpNabXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonExpNabOstatni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.c1CommandMenu_ExpNabOst = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbStavba21 = new System.Windows.Forms.Label();
            this.lbStavba1 = new System.Windows.Forms.Label();
            this.ucDolniListaHGMCasovaOsa1 = new AspeClient.Rozpocet.PS.ucDolniListaHGMCasovaOsa();
            this.casovaOsa1 = new AspeClient.SdileneCtrls.Harmonogramy.CasovaOsa();
            this.tpCasovaOsa = new System.Windows.Forms.TabPage();
            this.buttonPanel7 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.but_referencovaneDokumenty = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.LevyPanel.SuspendLayout();
            this.tcPravy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            this.MenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel3.SuspendLayout();
            this.tpRozpocetSeznam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRozpocet)).BeginInit();
            this.panel2.SuspendLayout();
            this.tpCasovaOsa.SuspendLayout();
            this.SuspendLayout();
            //
            // LevyPanel
            //
            this.LevyPanel.Controls.Add(this.tvRozpocet);
            this.LevyPanel.Controls.Add(this.panel2);
            this.LevyPanel.Controls.Add(this.panel3);
            this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
            resources.ApplyResources(this.LevyPanel, "LevyPanel");
            this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
            //
            // tcPravy
            //
            this.tcPravy.Controls.Add(this.tpRozpocetSeznam);
            this.tcPravy.Controls.Add(this.tpRozpocetUdaje);
            this.tcPravy.Controls.Add(this.tpSeleSeznam);
            this.tcPravy.Controls.Add(this.tpDokumenty);
            this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
            resources.ApplyResources(this.tcPravy, "tcPravy");
            this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
            //
            // c1CommandDockAspe
            //
            resources.ApplyResources(this.c1CommandDockAspe, "c1CommandDockAspe");
            this.helpProvider.SetShowHelp(this.c1CommandDockAspe, ((bool)(resources.GetObject("c1CommandDockAspe.ShowHelp"))));
            this.c1CommandDockAspe.Tag = "Nástroje";
            this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTipTitle"));
            //
            // c1CommandHolderAspe
            //
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdDny);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdTydny);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdMesice);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdCtvrtleti);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdRok);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdNutneDatumy);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdKontrolaUzaverky);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdTiskHarm);
            this.c1CommandHolderAspe.Commands.Add(this.c1ComTimeF);
            this.c1CommandHolderAspe.Commands.Add(this.c1ComTimeB);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdZalohaHGM);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdMenu);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdRozvazovaniVarianta);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuOceneni);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenu_ImpOst);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenu_ExpOst);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenu_ExpNabOst);
            //
            // c1ToolBarModulu
            //
            this.c1ToolBarModulu.CommandLinks.Add(this.c1CmdLinkRozvazani);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkDny);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkTydny);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkMesice);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkCtvrtleti);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkRok);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkNutneDatumy);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkKontrolaUzaverky);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkTiskHarm);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1CmdLinkTimeF);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1CmdLinkTimeB);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkZalohaHGM);
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
            resources.ApplyResources(this.c1ToolBarModulu, "c1ToolBarModulu");
            this.c1ToolBarModulu.Tag = "Zobrazit";
            this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
            //
            // MenuPanel
            //
            this.MenuPanel.Controls.Add(this.buttonPanel7);
            this.MenuPanel.Controls.Add(this.buttonPanel6);
            this.MenuPanel.Controls.Add(this.buttonPanel5);
            this.MenuPanel.Controls.Add(this.buttonPanel4);
            this.MenuPanel.Controls.Add(this.buttonPanel3);
            this.MenuPanel.Controls.Add(this.panel1);
            this.MenuPanel.Controls.Add(this.buttonPanel1);
            this.MenuPanel.Controls.Add(this.buttonPanel2);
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
            this.toolTip.ShowAlways = true;
            //
            // tvRozpocet
            //
            this.tvRozpocet.AllowDrop = true;
            this.tvRozpocet.BlokovaniSelectu = false;
            this.tvRozpocet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvRozpocet.CtiData = false;
            resources.ApplyResources(this.tvRozpocet, "tvRozpocet");
            this.tvRozpocet.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tvRozpocet.EnableAutoScrollHorizontal = true;
            this.tvRozpocet.EnableAutoScrollVertical = true;
            this.tvRozpocet.FullRowSelect = true;
            this.tvRozpocet.HideSelection = false;
            this.tvRozpocet.HScrollPos = 0;
            this.tvRozpocet.ItemHeight = 24;
            this.tvRozpocet.Name = "tvRozpocet";
            this.tvRozpocet.PrenacteniStromu = false;
            this.helpProvider.SetShowHelp(this.tvRozpocet, ((bool)(resources.GetObject("tvRozpocet.ShowHelp"))));
            this.tvRozpocet.ShowLines = false;
            this.tvRozpocet.TabStop = false;
            this.toolTip.SetToolTipTitle(this.tvRozpocet, resources.GetString("tvRozpocet.ToolTipTitle"));
            this.tvRozpocet.VisibleAutoScrollHorizontal = true;
            this.tvRozpocet.VisibleAutoScrollVertical = true;
            this.tvRozpocet.VScrollPos = 0;
            this.tvRozpocet.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tvRozpocet_DrawNode);
            //
            // panel3
            //
            this.panel3.Controls.Add(this.cmbVariant);
            this.panel3.Controls.Add(this.lbStavba);
            this.panel3.Controls.Add(this.lbStavba2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            //
            // cmbVariant
            //
            resources.ApplyResources(this.cmbVariant, "cmbVariant");
            this.cmbVariant.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cmbVariant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVariant.DropDownWidth = 200;
            this.cmbVariant.Name = "cmbVariant";
            this.helpProvider.SetShowHelp(this.cmbVariant, ((bool)(resources.GetObject("cmbVariant.ShowHelp"))));
            this.toolTip.SetToolTip(this.cmbVariant, resources.GetString("cmbVariant.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cmbVariant, resources.GetString("cmbVariant.ToolTipTitle"));
            //
            // lbStavba
            //
            resources.ApplyResources(this.lbStavba, "lbStavba");
            this.lbStavba.ForeColor = System.Drawing.Color.Black;
            this.lbStavba.Name = "lbStavba";
            this.helpProvider.SetShowHelp(this.lbStavba, ((bool)(resources.GetObject("lbStavba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbStavba, resources.GetString("lbStavba.ToolTipTitle"));
            //
            // lbStavba2
            //
            resources.ApplyResources(this.lbStavba2, "lbStavba2");
            this.lbStavba2.ForeColor = System.Drawing.Color.Black;
            this.lbStavba2.Name = "lbStavba2";
            this.helpProvider.SetShowHelp(this.lbStavba2, ((bool)(resources.GetObject("lbStavba2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbStavba2, resources.GetString("lbStavba2.ToolTipTitle"));
            //
            // tpSeleSeznam
            //
            this.tpSeleSeznam.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tpSeleSeznam, "tpSeleSeznam");
            this.tpSeleSeznam.Name = "tpSeleSeznam";
            this.helpProvider.SetShowHelp(this.tpSeleSeznam, ((bool)(resources.GetObject("tpSeleSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpSeleSeznam, resources.GetString("tpSeleSeznam.ToolTipTitle"));
            //
            // tpRozpocetUdaje
            //
            this.tpRozpocetUdaje.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tpRozpocetUdaje, "tpRozpocetUdaje");
            this.tpRozpocetUdaje.Name = "tpRozpocetUdaje";
            this.helpProvider.SetShowHelp(this.tpRozpocetUdaje, ((bool)(resources.GetObject("tpRozpocetUdaje.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpRozpocetUdaje, resources.GetString("tpRozpocetUdaje.ToolTipTitle"));
            //
            // tpRozpocetSeznam
            //
            this.tpRozpocetSeznam.BackColor = System.Drawing.SystemColors.Control;
            this.tpRozpocetSeznam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpRozpocetSeznam.Controls.Add(this.dgRozpocet);
            this.tpRozpocetSeznam.Controls.Add(this.vScrollBar1);
            resources.ApplyResources(this.tpRozpocetSeznam, "tpRozpocetSeznam");
            this.tpRozpocetSeznam.Name = "tpRozpocetSeznam";
            this.helpProvider.SetShowHelp(this.tpRozpocetSeznam, ((bool)(resources.GetObject("tpRozpocetSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpRozpocetSeznam, resources.GetString("tpRozpocetSeznam.ToolTipTitle"));
            //
            // dgRozpocet
            //
            this.dgRozpocet.AllowUserToOrderColumns = true;
            this.dgRozpocet.AllowUserToResizeRows = false;
            this.dgRozpocet.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgRozpocet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.dgRozpocet, "dgRozpocet");
            this.dgRozpocet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgRozpocet.linkNaModulControl = null;
            this.dgRozpocet.LinkNatvRozpocet = null;
            this.dgRozpocet.MultiSelect = false;
            this.dgRozpocet.Name = "dgRozpocet";
            this.dgRozpocet.ReadOnly = true;
            this.dgRozpocet.RowHeadersVisible = false;
            this.dgRozpocet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.helpProvider.SetShowHelp(this.dgRozpocet, ((bool)(resources.GetObject("dgRozpocet.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dgRozpocet, resources.GetString("dgRozpocet.ToolTipTitle"));
            this.dgRozpocet.typCenyV = AspeSdilene.Enums.TypCeny_Varianta.Realizace;
            this.dgRozpocet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgRozpocet_KeyDown);
            //
            // vScrollBar1
            //
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.Name = "vScrollBar1";
            this.helpProvider.SetShowHelp(this.vScrollBar1, ((bool)(resources.GetObject("vScrollBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vScrollBar1, resources.GetString("vScrollBar1.ToolTipTitle"));
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            //
            // c1CmdDny
            //
            this.c1CmdDny.Name = "c1CmdDny";
            resources.ApplyResources(this.c1CmdDny, "c1CmdDny");
            this.c1CmdDny.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
            //
            // c1CmdTydny
            //
            this.c1CmdTydny.Name = "c1CmdTydny";
            resources.ApplyResources(this.c1CmdTydny, "c1CmdTydny");
            this.c1CmdTydny.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
            //
            // c1CmdMesice
            //
            this.c1CmdMesice.Name = "c1CmdMesice";
            resources.ApplyResources(this.c1CmdMesice, "c1CmdMesice");
            this.c1CmdMesice.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
            //
            // c1CmdCtvrtleti
            //
            this.c1CmdCtvrtleti.Name = "c1CmdCtvrtleti";
            resources.ApplyResources(this.c1CmdCtvrtleti, "c1CmdCtvrtleti");
            this.c1CmdCtvrtleti.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
            //
            // c1ComLinkDny
            //
            this.c1ComLinkDny.Command = this.c1CmdDny;
            resources.ApplyResources(this.c1ComLinkDny, "c1ComLinkDny");
            //
            // c1ComLinkTydny
            //
            this.c1ComLinkTydny.Command = this.c1CmdTydny;
            resources.ApplyResources(this.c1ComLinkTydny, "c1ComLinkTydny");
            //
            // c1ComLinkMesice
            //
            this.c1ComLinkMesice.Command = this.c1CmdMesice;
            resources.ApplyResources(this.c1ComLinkMesice, "c1ComLinkMesice");
            //
            // c1ComLinkCtvrtleti
            //
            this.c1ComLinkCtvrtleti.Command = this.c1CmdCtvrtleti;
            resources.ApplyResources(this.c1ComLinkCtvrtleti, "c1ComLinkCtvrtleti");
            //
            // c1CmdNutneDatumy
            //
            this.c1CmdNutneDatumy.CheckAutoToggle = true;
            this.c1CmdNutneDatumy.Name = "c1CmdNutneDatumy";
            resources.ApplyResources(this.c1CmdNutneDatumy, "c1CmdNutneDatumy");
            this.c1CmdNutneDatumy.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdNutneDatumy_Click);
            //
            // c1CmdKontrolaUzaverky
            //
            this.c1CmdKontrolaUzaverky.CheckAutoToggle = true;
            this.c1CmdKontrolaUzaverky.Name = "c1CmdKontrolaUzaverky";
            resources.ApplyResources(this.c1CmdKontrolaUzaverky, "c1CmdKontrolaUzaverky");
            this.c1CmdKontrolaUzaverky.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdKontrolaUzaverky_Click);
            //
            // c1CmdZalohaHGM
            //
            this.c1CmdZalohaHGM.CheckAutoToggle = true;
            this.c1CmdZalohaHGM.Name = "c1CmdZalohaHGM";
            this.c1CmdZalohaHGM.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdZalohaHGM_Click);
            //
            // c1ComLinkNutneDatumy
            //
            this.c1ComLinkNutneDatumy.Command = this.c1CmdNutneDatumy;
            this.c1ComLinkNutneDatumy.Delimiter = true;
            resources.ApplyResources(this.c1ComLinkNutneDatumy, "c1ComLinkNutneDatumy");
            //
            // c1ComLinkKontrolaUzaverky
            //
            this.c1ComLinkKontrolaUzaverky.Command = this.c1CmdKontrolaUzaverky;
            resources.ApplyResources(this.c1ComLinkKontrolaUzaverky, "c1ComLinkKontrolaUzaverky");
            //
            // c1ComLinkZalohaHGM
            //
            this.c1ComLinkZalohaHGM.Command = this.c1CmdZalohaHGM;
            //
            // c1CmdTiskHarm
            //
            this.c1CmdTiskHarm.Image = ((System.Drawing.Image)(resources.GetObject("c1CmdTiskHarm.Image")));
            this.c1CmdTiskHarm.Name = "c1CmdTiskHarm";
            resources.ApplyResources(this.c1CmdTiskHarm, "c1CmdTiskHarm");
            this.c1CmdTiskHarm.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdTiskHarm_Click);
            //
            // c1ComLinkTiskHarm
            //
            this.c1ComLinkTiskHarm.Command = this.c1CmdTiskHarm;
            resources.ApplyResources(this.c1ComLinkTiskHarm, "c1ComLinkTiskHarm");
            //
            // c1ComTimeF
            //
            this.c1ComTimeF.Name = "c1ComTimeF";
            resources.ApplyResources(this.c1ComTimeF, "c1ComTimeF");
            this.c1ComTimeF.Click += new C1.Win.C1Command.ClickEventHandler(this.c1ComTimeF_Click);
            //
            // c1ComTimeB
            //
            this.c1ComTimeB.Name = "c1ComTimeB";
            resources.ApplyResources(this.c1ComTimeB, "c1ComTimeB");
            this.c1ComTimeB.Click += new C1.Win.C1Command.ClickEventHandler(this.c1ComTimeB_Click);
            //
            // c1CmdLinkTimeF
            //
            this.c1CmdLinkTimeF.Command = this.c1ComTimeF;
            this.c1CmdLinkTimeF.Delimiter = true;
            resources.ApplyResources(this.c1CmdLinkTimeF, "c1CmdLinkTimeF");
            //
            // c1CmdLinkTimeB
            //
            this.c1CmdLinkTimeB.Command = this.c1ComTimeB;
            resources.ApplyResources(this.c1CmdLinkTimeB, "c1CmdLinkTimeB");
            //
            // c1CmdLinkRozvazani
            //
            this.c1CmdLinkRozvazani.Command = this.c1CmdMenu;
            resources.ApplyResources(this.c1CmdLinkRozvazani, "c1CmdLinkRozvazani");
            //
            // c1CmdMenu
            //
            this.c1CmdMenu.CommandLinks.Add(this.c1CmdLinkRozvazaniVarianta);
            this.c1CmdMenu.Name = "c1CmdMenu";
            resources.ApplyResources(this.c1CmdMenu, "c1CmdMenu");
            this.c1CmdMenu.Popup += new System.EventHandler(this.c1CmdMenu_Popup);
            this.c1CmdMenu.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdRozvazovani_Click);
            this.c1CmdMenu.CheckedChanged += new C1.Win.C1Command.CheckedChangedEventHandler(this.c1CmdMenu_CheckedChanged);
            //
            // c1CmdLinkRozvazaniVarianta
            //
            this.c1CmdLinkRozvazaniVarianta.Command = this.c1CmdRozvazovaniVarianta;
            resources.ApplyResources(this.c1CmdLinkRozvazaniVarianta, "c1CmdLinkRozvazaniVarianta");
            //
            // c1CmdRozvazovaniVarianta
            //
            this.c1CmdRozvazovaniVarianta.Name = "c1CmdRozvazovaniVarianta";
            this.c1CmdRozvazovaniVarianta.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdRozvazovani_Click);
            //
            // ucDolniListaHGMStrom1
            //
            this.ucDolniListaHGMStrom1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            resources.ApplyResources(this.ucDolniListaHGMStrom1, "ucDolniListaHGMStrom1");
            this.ucDolniListaHGMStrom1.Name = "ucDolniListaHGMStrom1";
            this.helpProvider.SetShowHelp(this.ucDolniListaHGMStrom1, ((bool)(resources.GetObject("ucDolniListaHGMStrom1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucDolniListaHGMStrom1, resources.GetString("ucDolniListaHGMStrom1.ToolTipTitle"));
            //
            // splitter2
            //
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
            this.splitter2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
            //
            // tpDokumenty
            //
            this.tpDokumenty.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tpDokumenty, "tpDokumenty");
            this.tpDokumenty.Name = "tpDokumenty";
            this.helpProvider.SetShowHelp(this.tpDokumenty, ((bool)(resources.GetObject("tpDokumenty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpDokumenty, resources.GetString("tpDokumenty.ToolTipTitle"));
            this.tpDokumenty.Enter += new System.EventHandler(this.tpDokumenty_Enter);
            //
            // c1CmdRok
            //
            this.c1CmdRok.Name = "c1CmdRok";
            resources.ApplyResources(this.c1CmdRok, "c1CmdRok");
            this.c1CmdRok.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
            //
            // c1ComLinkRok
            //
            this.c1ComLinkRok.Command = this.c1CmdRok;
            //
            // panel1
            //
            this.panel1.AllowDrop = true;
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Buttons.Add(this.menuButtonPreceneni);
            this.panel1.Buttons.Add(this.menuButtonPrecenPodleKoef);
            this.panel1.Buttons.Add(this.menuButtonPrumCeny);
            this.panel1.Buttons.Add(this.menuButtonRozpusteni);
            this.panel1.Buttons.Add(this.menuButtonOceneni);
            this.panel1.Buttons.Add(this.menuButtonHistorieB);
            this.panel1.Buttons.Add(this.menuButtonHistorieF);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Index = 3;
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            //
            // menuButtonPreceneni
            //
            resources.ApplyResources(this.menuButtonPreceneni, "menuButtonPreceneni");
            this.menuButtonPreceneni.C1Command = null;
            this.menuButtonPreceneni.Checked = false;
            this.menuButtonPreceneni.DropDown = false;
            this.menuButtonPreceneni.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_13;
            this.menuButtonPreceneni.IsSplited = false;
            this.menuButtonPreceneni.MyEnabled = true;
            this.menuButtonPreceneni.Name = "menuButtonPreceneni";
            this.helpProvider.SetShowHelp(this.menuButtonPreceneni, ((bool)(resources.GetObject("menuButtonPreceneni.ShowHelp"))));
            this.menuButtonPreceneni.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonPreceneni.ToolBarButtonAkce = "OC";
            this.menuButtonPreceneni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPreceneni, resources.GetString("menuButtonPreceneni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPreceneni, resources.GetString("menuButtonPreceneni.ToolTipTitle"));
            this.menuButtonPreceneni.UseVisualStyleBackColor = true;
            //
            // menuButtonPrecenPodleKoef
            //
            resources.ApplyResources(this.menuButtonPrecenPodleKoef, "menuButtonPrecenPodleKoef");
            this.menuButtonPrecenPodleKoef.C1Command = null;
            this.menuButtonPrecenPodleKoef.Checked = false;
            this.menuButtonPrecenPodleKoef.DropDown = false;
            this.menuButtonPrecenPodleKoef.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_15;
            this.menuButtonPrecenPodleKoef.IsSplited = false;
            this.menuButtonPrecenPodleKoef.MyEnabled = true;
            this.menuButtonPrecenPodleKoef.Name = "menuButtonPrecenPodleKoef";
            this.helpProvider.SetShowHelp(this.menuButtonPrecenPodleKoef, ((bool)(resources.GetObject("menuButtonPrecenPodleKoef.ShowHelp"))));
            this.menuButtonPrecenPodleKoef.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonPrecenPodleKoef.ToolBarButtonAkce = "PreCenKoef";
            this.menuButtonPrecenPodleKoef.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPrecenPodleKoef, resources.GetString("menuButtonPrecenPodleKoef.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPrecenPodleKoef, resources.GetString("menuButtonPrecenPodleKoef.ToolTipTitle"));
            this.menuButtonPrecenPodleKoef.UseVisualStyleBackColor = true;
            //
            // menuButtonPrumCeny
            //
            resources.ApplyResources(this.menuButtonPrumCeny, "menuButtonPrumCeny");
            this.menuButtonPrumCeny.C1Command = null;
            this.menuButtonPrumCeny.Checked = false;
            this.menuButtonPrumCeny.DropDown = false;
            this.menuButtonPrumCeny.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_17;
            this.menuButtonPrumCeny.IsSplited = false;
            this.menuButtonPrumCeny.MyEnabled = true;
            this.menuButtonPrumCeny.Name = "menuButtonPrumCeny";
            this.helpProvider.SetShowHelp(this.menuButtonPrumCeny, ((bool)(resources.GetObject("menuButtonPrumCeny.ShowHelp"))));
            this.menuButtonPrumCeny.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonPrumCeny.ToolBarButtonAkce = "PrumCenPol";
            this.menuButtonPrumCeny.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPrumCeny, resources.GetString("menuButtonPrumCeny.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPrumCeny, resources.GetString("menuButtonPrumCeny.ToolTipTitle"));
            this.menuButtonPrumCeny.UseVisualStyleBackColor = true;
            //
            // menuButtonRozpusteni
            //
            resources.ApplyResources(this.menuButtonRozpusteni, "menuButtonRozpusteni");
            this.menuButtonRozpusteni.C1Command = null;
            this.menuButtonRozpusteni.Checked = false;
            this.menuButtonRozpusteni.DropDown = false;
            this.menuButtonRozpusteni.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_19;
            this.menuButtonRozpusteni.IsSplited = false;
            this.menuButtonRozpusteni.MyEnabled = true;
            this.menuButtonRozpusteni.Name = "menuButtonRozpusteni";
            this.helpProvider.SetShowHelp(this.menuButtonRozpusteni, ((bool)(resources.GetObject("menuButtonRozpusteni.ShowHelp"))));
            this.menuButtonRozpusteni.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonRozpusteni.ToolBarButtonAkce = "PreRozpusteni";
            this.menuButtonRozpusteni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonRozpusteni, resources.GetString("menuButtonRozpusteni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonRozpusteni, resources.GetString("menuButtonRozpusteni.ToolTipTitle"));
            this.menuButtonRozpusteni.UseVisualStyleBackColor = true;
            //
            // menuButtonOceneni
            //
            resources.ApplyResources(this.menuButtonOceneni, "menuButtonOceneni");
            this.menuButtonOceneni.C1Command = this.c1CommandMenuOceneni;
            this.menuButtonOceneni.Checked = false;
            this.menuButtonOceneni.DropDown = true;
            this.menuButtonOceneni.IsSplited = false;
            this.menuButtonOceneni.MyEnabled = true;
            this.menuButtonOceneni.Name = "menuButtonOceneni";
            this.helpProvider.SetShowHelp(this.menuButtonOceneni, ((bool)(resources.GetObject("menuButtonOceneni.ShowHelp"))));
            this.menuButtonOceneni.ToolBarButton = default(AspeClient.Tools.ToolBarButton);
            this.menuButtonOceneni.ToolBarButtonAkce = null;
            this.menuButtonOceneni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonOceneni, resources.GetString("menuButtonOceneni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonOceneni, resources.GetString("menuButtonOceneni.ToolTipTitle"));
            this.menuButtonOceneni.UseVisualStyleBackColor = true;
            //
            // c1CommandMenuOceneni
            //
            this.c1CommandMenuOceneni.CommandLinks.Add(this.c1CommandLink1);
            this.c1CommandMenuOceneni.DropDown = true;
            this.c1CommandMenuOceneni.Name = "c1CommandMenuOceneni";
            //
            // c1CommandLink1
            //
            resources.ApplyResources(this.c1CommandLink1, "c1CommandLink1");
            //
            // menuButtonHistorieB
            //
            resources.ApplyResources(this.menuButtonHistorieB, "menuButtonHistorieB");
            this.menuButtonHistorieB.C1Command = this.c1ComTimeF;
            this.menuButtonHistorieB.Checked = false;
            this.menuButtonHistorieB.DropDown = false;
            this.menuButtonHistorieB.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_27;
            this.menuButtonHistorieB.IsSplited = false;
            this.menuButtonHistorieB.MyEnabled = true;
            this.menuButtonHistorieB.Name = "menuButtonHistorieB";
            this.helpProvider.SetShowHelp(this.menuButtonHistorieB, ((bool)(resources.GetObject("menuButtonHistorieB.ShowHelp"))));
            this.menuButtonHistorieB.ToolBarButton = default(AspeClient.Tools.ToolBarButton);
            this.menuButtonHistorieB.ToolBarButtonAkce = null;
            this.menuButtonHistorieB.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonHistorieB, resources.GetString("menuButtonHistorieB.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonHistorieB, resources.GetString("menuButtonHistorieB.ToolTipTitle"));
            this.menuButtonHistorieB.UseVisualStyleBackColor = true;
            //
            // menuButtonHistorieF
            //
            resources.ApplyResources(this.menuButtonHistorieF, "menuButtonHistorieF");
            this.menuButtonHistorieF.C1Command = this.c1ComTimeB;
            this.menuButtonHistorieF.Checked = false;
            this.menuButtonHistorieF.DropDown = false;
            this.menuButtonHistorieF.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_29;
            this.menuButtonHistorieF.IsSplited = false;
            this.menuButtonHistorieF.MyEnabled = true;
            this.menuButtonHistorieF.Name = "menuButtonHistorieF";
            this.helpProvider.SetShowHelp(this.menuButtonHistorieF, ((bool)(resources.GetObject("menuButtonHistorieF.ShowHelp"))));
            this.menuButtonHistorieF.ToolBarButton = default(AspeClient.Tools.ToolBarButton);
            this.menuButtonHistorieF.ToolBarButtonAkce = null;
            this.menuButtonHistorieF.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonHistorieF, resources.GetString("menuButtonHistorieF.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonHistorieF, resources.GetString("menuButtonHistorieF.ToolTipTitle"));
            this.menuButtonHistorieF.UseVisualStyleBackColor = true;
            //
            // buttonPanel1
            //
            this.buttonPanel1.AllowDrop = true;
            this.buttonPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel1.Buttons.Add(this.menuButtonHZObjektu);
            this.buttonPanel1.Buttons.Add(this.menuButtonHZPolozek);
            this.buttonPanel1.Buttons.Add(this.menuButtonHZLimitek);
            this.buttonPanel1.Buttons.Add(this.menuButtonHZDodatku);
            this.buttonPanel1.Buttons.Add(this.menuButtonHZPorCiselPR);
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.Index = 2;
            this.buttonPanel1.Name = "buttonPanel1";
            this.helpProvider.SetShowHelp(this.buttonPanel1, ((bool)(resources.GetObject("buttonPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel1, resources.GetString("buttonPanel1.ToolTipTitle"));
            //
            // menuButtonHZObjektu
            //
            resources.ApplyResources(this.menuButtonHZObjektu, "menuButtonHZObjektu");
            this.menuButtonHZObjektu.C1Command = null;
            this.menuButtonHZObjektu.Checked = false;
            this.menuButtonHZObjektu.DropDown = false;
            this.menuButtonHZObjektu.Image = global::AspeClient.Rozpocet.Properties.Resources.ikony_11_03;
            this.menuButtonHZObjektu.IsSplited = false;
            this.menuButtonHZObjektu.MyEnabled = true;
            this.menuButtonHZObjektu.Name = "menuButtonHZObjektu";
            this.helpProvider.SetShowHelp(this.menuButtonHZObjektu, ((bool)(resources.GetObject("menuButtonHZObjektu.ShowHelp"))));
            this.menuButtonHZObjektu.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonHZObjektu.ToolBarButtonAkce = "HromadnaZmenaObjektu";
            this.menuButtonHZObjektu.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonHZObjektu, resources.GetString("menuButtonHZObjektu.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonHZObjektu, resources.GetString("menuButtonHZObjektu.ToolTipTitle"));
            //
            // menuButtonHZPolozek
            //
            resources.ApplyResources(this.menuButtonHZPolozek, "menuButtonHZPolozek");
            this.menuButtonHZPolozek.C1Command = null;
            this.menuButtonHZPolozek.Checked = false;
            this.menuButtonHZPolozek.DropDown = false;
            this.menuButtonHZPolozek.Image = global::AspeClient.Rozpocet.Properties.Resources.ikony_11_05;
            this.menuButtonHZPolozek.IsSplited = false;
            this.menuButtonHZPolozek.MyEnabled = true;
            this.menuButtonHZPolozek.Name = "menuButtonHZPolozek";
            this.helpProvider.SetShowHelp(this.menuButtonHZPolozek, ((bool)(resources.GetObject("menuButtonHZPolozek.ShowHelp"))));
            this.menuButtonHZPolozek.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonHZPolozek.ToolBarButtonAkce = "HromadnaZmenaPR";
            this.menuButtonHZPolozek.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonHZPolozek, resources.GetString("menuButtonHZPolozek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonHZPolozek, resources.GetString("menuButtonHZPolozek.ToolTipTitle"));
            this.menuButtonHZPolozek.UseVisualStyleBackColor = true;
            //
            // menuButtonHZLimitek
            //
            resources.ApplyResources(this.menuButtonHZLimitek, "menuButtonHZLimitek");
            this.menuButtonHZLimitek.C1Command = null;
            this.menuButtonHZLimitek.Checked = false;
            this.menuButtonHZLimitek.DropDown = false;
            this.menuButtonHZLimitek.Image = global::AspeClient.Rozpocet.Properties.Resources.ikony_11_07;
            this.menuButtonHZLimitek.IsSplited = false;
            this.menuButtonHZLimitek.MyEnabled = true;
            this.menuButtonHZLimitek.Name = "menuButtonHZLimitek";
            this.helpProvider.SetShowHelp(this.menuButtonHZLimitek, ((bool)(resources.GetObject("menuButtonHZLimitek.ShowHelp"))));
            this.menuButtonHZLimitek.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonHZLimitek.ToolBarButtonAkce = "Limitky";
            this.menuButtonHZLimitek.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonHZLimitek, resources.GetString("menuButtonHZLimitek.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonHZLimitek, resources.GetString("menuButtonHZLimitek.ToolTipTitle"));
            this.menuButtonHZLimitek.UseVisualStyleBackColor = true;
            //
            // menuButtonHZDodatku
            //
            resources.ApplyResources(this.menuButtonHZDodatku, "menuButtonHZDodatku");
            this.menuButtonHZDodatku.C1Command = null;
            this.menuButtonHZDodatku.Checked = false;
            this.menuButtonHZDodatku.DropDown = false;
            this.menuButtonHZDodatku.Image = global::AspeClient.Rozpocet.Properties.Resources.ikony_11_13;
            this.menuButtonHZDodatku.IsSplited = false;
            this.menuButtonHZDodatku.MyEnabled = true;
            this.menuButtonHZDodatku.Name = "menuButtonHZDodatku";
            this.helpProvider.SetShowHelp(this.menuButtonHZDodatku, ((bool)(resources.GetObject("menuButtonHZDodatku.ShowHelp"))));
            this.menuButtonHZDodatku.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonHZDodatku.ToolBarButtonAkce = "HromadnaZmenaDodatku";
            this.menuButtonHZDodatku.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonHZDodatku, resources.GetString("menuButtonHZDodatku.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonHZDodatku, resources.GetString("menuButtonHZDodatku.ToolTipTitle"));
            this.menuButtonHZDodatku.UseVisualStyleBackColor = true;
            //
            // menuButtonHZPorCiselPR
            //
            resources.ApplyResources(this.menuButtonHZPorCiselPR, "menuButtonHZPorCiselPR");
            this.menuButtonHZPorCiselPR.C1Command = null;
            this.menuButtonHZPorCiselPR.Checked = false;
            this.menuButtonHZPorCiselPR.DropDown = false;
            this.menuButtonHZPorCiselPR.Image = global::AspeClient.Rozpocet.Properties.Resources.ikony_11_11;
            this.menuButtonHZPorCiselPR.IsSplited = false;
            this.menuButtonHZPorCiselPR.MyEnabled = true;
            this.menuButtonHZPorCiselPR.Name = "menuButtonHZPorCiselPR";
            this.helpProvider.SetShowHelp(this.menuButtonHZPorCiselPR, ((bool)(resources.GetObject("menuButtonHZPorCiselPR.ShowHelp"))));
            this.menuButtonHZPorCiselPR.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonHZPorCiselPR.ToolBarButtonAkce = "PoradCislaPR";
            this.menuButtonHZPorCiselPR.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonHZPorCiselPR, resources.GetString("menuButtonHZPorCiselPR.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonHZPorCiselPR, resources.GetString("menuButtonHZPorCiselPR.ToolTipTitle"));
            this.menuButtonHZPorCiselPR.UseVisualStyleBackColor = true;
            //
            // buttonPanel2
            //
            this.buttonPanel2.AllowDrop = true;
            this.buttonPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel2.Buttons.Add(this.menuButtonDen);
            this.buttonPanel2.Buttons.Add(this.menuButtonTyden);
            this.buttonPanel2.Buttons.Add(this.menuButtonMesic);
            this.buttonPanel2.Buttons.Add(this.menuButtonCtvrtleti);
            this.buttonPanel2.Buttons.Add(this.menuButtonRok);
            this.buttonPanel2.Buttons.Add(this.menuButtonNutneDatumy);
            resources.ApplyResources(this.buttonPanel2, "buttonPanel2");
            this.buttonPanel2.Index = 1;
            this.buttonPanel2.Name = "buttonPanel2";
            this.helpProvider.SetShowHelp(this.buttonPanel2, ((bool)(resources.GetObject("buttonPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel2, resources.GetString("buttonPanel2.ToolTipTitle"));
            //
            // menuButtonDen
            //
            resources.ApplyResources(this.menuButtonDen, "menuButtonDen");
            this.menuButtonDen.C1Command = null;
            this.menuButtonDen.Checked = false;
            this.menuButtonDen.DropDown = false;
            this.menuButtonDen.IsSplited = false;
            this.menuButtonDen.MyEnabled = true;
            this.menuButtonDen.Name = "menuButtonDen";
            this.helpProvider.SetShowHelp(this.menuButtonDen, ((bool)(resources.GetObject("menuButtonDen.ShowHelp"))));
            this.menuButtonDen.Tag = "";
            this.menuButtonDen.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonDen.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonDen.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonDen, resources.GetString("menuButtonDen.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonDen, resources.GetString("menuButtonDen.ToolTipTitle"));
            this.menuButtonDen.UseVisualStyleBackColor = true;
            //
            // menuButtonTyden
            //
            resources.ApplyResources(this.menuButtonTyden, "menuButtonTyden");
            this.menuButtonTyden.C1Command = null;
            this.menuButtonTyden.Checked = false;
            this.menuButtonTyden.DropDown = false;
            this.menuButtonTyden.IsSplited = false;
            this.menuButtonTyden.MyEnabled = true;
            this.menuButtonTyden.Name = "menuButtonTyden";
            this.helpProvider.SetShowHelp(this.menuButtonTyden, ((bool)(resources.GetObject("menuButtonTyden.ShowHelp"))));
            this.menuButtonTyden.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonTyden.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonTyden.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTyden, resources.GetString("menuButtonTyden.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTyden, resources.GetString("menuButtonTyden.ToolTipTitle"));
            this.menuButtonTyden.UseVisualStyleBackColor = true;
            //
            // menuButtonMesic
            //
            resources.ApplyResources(this.menuButtonMesic, "menuButtonMesic");
            this.menuButtonMesic.C1Command = null;
            this.menuButtonMesic.Checked = false;
            this.menuButtonMesic.DropDown = false;
            this.menuButtonMesic.IsSplited = false;
            this.menuButtonMesic.MyEnabled = true;
            this.menuButtonMesic.Name = "menuButtonMesic";
            this.helpProvider.SetShowHelp(this.menuButtonMesic, ((bool)(resources.GetObject("menuButtonMesic.ShowHelp"))));
            this.menuButtonMesic.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonMesic.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonMesic.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonMesic, resources.GetString("menuButtonMesic.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonMesic, resources.GetString("menuButtonMesic.ToolTipTitle"));
            this.menuButtonMesic.UseVisualStyleBackColor = true;
            //
            // menuButtonCtvrtleti
            //
            resources.ApplyResources(this.menuButtonCtvrtleti, "menuButtonCtvrtleti");
            this.menuButtonCtvrtleti.C1Command = null;
            this.menuButtonCtvrtleti.Checked = false;
            this.menuButtonCtvrtleti.DropDown = false;
            this.menuButtonCtvrtleti.Image = global::AspeClient.Rozpocet.Properties.Resources.kvartal;
            this.menuButtonCtvrtleti.IsSplited = false;
            this.menuButtonCtvrtleti.MyEnabled = true;
            this.menuButtonCtvrtleti.Name = "menuButtonCtvrtleti";
            this.helpProvider.SetShowHelp(this.menuButtonCtvrtleti, ((bool)(resources.GetObject("menuButtonCtvrtleti.ShowHelp"))));
            this.menuButtonCtvrtleti.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonCtvrtleti.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonCtvrtleti.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonCtvrtleti, resources.GetString("menuButtonCtvrtleti.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonCtvrtleti, resources.GetString("menuButtonCtvrtleti.ToolTipTitle"));
            this.menuButtonCtvrtleti.UseVisualStyleBackColor = true;
            //
            // menuButtonRok
            //
            resources.ApplyResources(this.menuButtonRok, "menuButtonRok");
            this.menuButtonRok.C1Command = null;
            this.menuButtonRok.Checked = false;
            this.menuButtonRok.DropDown = false;
            this.menuButtonRok.IsSplited = false;
            this.menuButtonRok.MyEnabled = true;
            this.menuButtonRok.Name = "menuButtonRok";
            this.helpProvider.SetShowHelp(this.menuButtonRok, ((bool)(resources.GetObject("menuButtonRok.ShowHelp"))));
            this.menuButtonRok.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonRok.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonRok.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonRok, resources.GetString("menuButtonRok.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonRok, resources.GetString("menuButtonRok.ToolTipTitle"));
            this.menuButtonRok.UseVisualStyleBackColor = true;
            //
            // menuButtonNutneDatumy
            //
            resources.ApplyResources(this.menuButtonNutneDatumy, "menuButtonNutneDatumy");
            this.menuButtonNutneDatumy.C1Command = null;
            this.menuButtonNutneDatumy.Checked = false;
            this.menuButtonNutneDatumy.DropDown = false;
            this.menuButtonNutneDatumy.Image = global::AspeClient.Rozpocet.Properties.Resources.nutnedatum;
            this.menuButtonNutneDatumy.IsSplited = false;
            this.menuButtonNutneDatumy.MyEnabled = false;
            this.menuButtonNutneDatumy.Name = "menuButtonNutneDatumy";
            this.helpProvider.SetShowHelp(this.menuButtonNutneDatumy, ((bool)(resources.GetObject("menuButtonNutneDatumy.ShowHelp"))));
            this.menuButtonNutneDatumy.ToolBarButton = default(AspeClient.Tools.ToolBarButton);
            this.menuButtonNutneDatumy.ToolBarButtonAkce = null;
            this.menuButtonNutneDatumy.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonNutneDatumy, resources.GetString("menuButtonNutneDatumy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonNutneDatumy, resources.GetString("menuButtonNutneDatumy.ToolTipTitle"));
            this.menuButtonNutneDatumy.UseVisualStyleBackColor = true;
            //
            // buttonPanel3
            //
            this.buttonPanel3.AllowDrop = true;
            this.buttonPanel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel3.Buttons.Add(this.menuButtonDotazeniZDZ);
            this.buttonPanel3.Buttons.Add(this.menuButtonAktulizaceDZ);
            this.buttonPanel3.Buttons.Add(this.menuButtonOpravyDatumu);
            this.buttonPanel3.Buttons.Add(this.menuButtonNO);
            resources.ApplyResources(this.buttonPanel3, "buttonPanel3");
            this.buttonPanel3.Index = 4;
            this.buttonPanel3.Name = "buttonPanel3";
            this.helpProvider.SetShowHelp(this.buttonPanel3, ((bool)(resources.GetObject("buttonPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel3, resources.GetString("buttonPanel3.ToolTipTitle"));
            //
            // menuButtonDotazeniZDZ
            //
            resources.ApplyResources(this.menuButtonDotazeniZDZ, "menuButtonDotazeniZDZ");
            this.menuButtonDotazeniZDZ.C1Command = null;
            this.menuButtonDotazeniZDZ.Checked = false;
            this.menuButtonDotazeniZDZ.DropDown = false;
            this.menuButtonDotazeniZDZ.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_31;
            this.menuButtonDotazeniZDZ.IsSplited = false;
            this.menuButtonDotazeniZDZ.MyEnabled = true;
            this.menuButtonDotazeniZDZ.Name = "menuButtonDotazeniZDZ";
            this.helpProvider.SetShowHelp(this.menuButtonDotazeniZDZ, ((bool)(resources.GetObject("menuButtonDotazeniZDZ.ShowHelp"))));
            this.menuButtonDotazeniZDZ.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonDotazeniZDZ.ToolBarButtonAkce = "DataFromDZ";
            this.menuButtonDotazeniZDZ.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonDotazeniZDZ, resources.GetString("menuButtonDotazeniZDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonDotazeniZDZ, resources.GetString("menuButtonDotazeniZDZ.ToolTipTitle"));
            this.menuButtonDotazeniZDZ.UseVisualStyleBackColor = true;
            //
            // menuButtonAktulizaceDZ
            //
            resources.ApplyResources(this.menuButtonAktulizaceDZ, "menuButtonAktulizaceDZ");
            this.menuButtonAktulizaceDZ.C1Command = null;
            this.menuButtonAktulizaceDZ.Checked = false;
            this.menuButtonAktulizaceDZ.DropDown = false;
            this.menuButtonAktulizaceDZ.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_33;
            this.menuButtonAktulizaceDZ.IsSplited = false;
            this.menuButtonAktulizaceDZ.MyEnabled = true;
            this.menuButtonAktulizaceDZ.Name = "menuButtonAktulizaceDZ";
            this.helpProvider.SetShowHelp(this.menuButtonAktulizaceDZ, ((bool)(resources.GetObject("menuButtonAktulizaceDZ.ShowHelp"))));
            this.menuButtonAktulizaceDZ.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonAktulizaceDZ.ToolBarButtonAkce = "AktDZ";
            this.menuButtonAktulizaceDZ.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonAktulizaceDZ, resources.GetString("menuButtonAktulizaceDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonAktulizaceDZ, resources.GetString("menuButtonAktulizaceDZ.ToolTipTitle"));
            this.menuButtonAktulizaceDZ.UseVisualStyleBackColor = true;
            //
            // menuButtonOpravyDatumu
            //
            resources.ApplyResources(this.menuButtonOpravyDatumu, "menuButtonOpravyDatumu");
            this.menuButtonOpravyDatumu.C1Command = null;
            this.menuButtonOpravyDatumu.Checked = false;
            this.menuButtonOpravyDatumu.DropDown = false;
            this.menuButtonOpravyDatumu.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_35;
            this.menuButtonOpravyDatumu.IsSplited = false;
            this.menuButtonOpravyDatumu.MyEnabled = true;
            this.menuButtonOpravyDatumu.Name = "menuButtonOpravyDatumu";
            this.helpProvider.SetShowHelp(this.menuButtonOpravyDatumu, ((bool)(resources.GetObject("menuButtonOpravyDatumu.ShowHelp"))));
            this.menuButtonOpravyDatumu.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonOpravyDatumu.ToolBarButtonAkce = "opravyDatumu";
            this.menuButtonOpravyDatumu.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonOpravyDatumu, resources.GetString("menuButtonOpravyDatumu.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonOpravyDatumu, resources.GetString("menuButtonOpravyDatumu.ToolTipTitle"));
            this.menuButtonOpravyDatumu.UseVisualStyleBackColor = true;
            //
            // menuButtonNO
            //
            resources.ApplyResources(this.menuButtonNO, "menuButtonNO");
            this.menuButtonNO.C1Command = null;
            this.menuButtonNO.Checked = false;
            this.menuButtonNO.DropDown = false;
            this.menuButtonNO.Image = global::AspeClient.Rozpocet.Properties.Resources.stavba_ikony_37;
            this.menuButtonNO.IsSplited = false;
            this.menuButtonNO.MyEnabled = true;
            this.menuButtonNO.Name = "menuButtonNO";
            this.helpProvider.SetShowHelp(this.menuButtonNO, ((bool)(resources.GetObject("menuButtonNO.ShowHelp"))));
            this.menuButtonNO.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonNO.ToolBarButtonAkce = "NO";
            this.menuButtonNO.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonNO, resources.GetString("menuButtonNO.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonNO, resources.GetString("menuButtonNO.ToolTipTitle"));
            this.menuButtonNO.UseVisualStyleBackColor = true;
            //
            // buttonPanel4
            //
            this.buttonPanel4.AllowDrop = true;
            this.buttonPanel4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel4.Buttons.Add(this.menuButtonImpXC4);
            this.buttonPanel4.Buttons.Add(this.menuButtonImpExcel);
            this.buttonPanel4.Buttons.Add(this.menuButtonImpOstatni);
            resources.ApplyResources(this.buttonPanel4, "buttonPanel4");
            this.buttonPanel4.Index = 5;
            this.buttonPanel4.Name = "buttonPanel4";
            this.helpProvider.SetShowHelp(this.buttonPanel4, ((bool)(resources.GetObject("buttonPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel4, resources.GetString("buttonPanel4.ToolTipTitle"));
            this.buttonPanel4.Load += new System.EventHandler(this.buttonPanel4_Load);
            //
            // menuButtonImpXC4
            //
            resources.ApplyResources(this.menuButtonImpXC4, "menuButtonImpXC4");
            this.menuButtonImpXC4.C1Command = null;
            this.menuButtonImpXC4.Checked = false;
            this.menuButtonImpXC4.DropDown = false;
            this.menuButtonImpXC4.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_ikony_30;
            this.menuButtonImpXC4.IsSplited = false;
            this.menuButtonImpXC4.MyEnabled = true;
            this.menuButtonImpXC4.Name = "menuButtonImpXC4";
            this.helpProvider.SetShowHelp(this.menuButtonImpXC4, ((bool)(resources.GetObject("menuButtonImpXC4.ShowHelp"))));
            this.menuButtonImpXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonImpXC4.ToolBarButtonAkce = "ImpA8_bezKalkXC4";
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
            this.menuButtonImpExcel.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_ikony_32;
            this.menuButtonImpExcel.IsSplited = false;
            this.menuButtonImpExcel.MyEnabled = true;
            this.menuButtonImpExcel.Name = "menuButtonImpExcel";
            this.helpProvider.SetShowHelp(this.menuButtonImpExcel, ((bool)(resources.GetObject("menuButtonImpExcel.ShowHelp"))));
            this.menuButtonImpExcel.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonImpExcel.ToolBarButtonAkce = "ImpExcel";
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
            this.menuButtonImpOstatni.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_ikony_34;
            this.menuButtonImpOstatni.IsSplited = false;
            this.menuButtonImpOstatni.MyEnabled = true;
            this.menuButtonImpOstatni.Name = "menuButtonImpOstatni";
            this.helpProvider.SetShowHelp(this.menuButtonImpOstatni, ((bool)(resources.GetObject("menuButtonImpOstatni.ShowHelp"))));
            this.menuButtonImpOstatni.ToolBarButton = default(AspeClient.Tools.ToolBarButton);
            this.menuButtonImpOstatni.ToolBarButtonAkce = null;
            this.menuButtonImpOstatni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonImpOstatni, resources.GetString("menuButtonImpOstatni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonImpOstatni, resources.GetString("menuButtonImpOstatni.ToolTipTitle"));
            this.menuButtonImpOstatni.UseVisualStyleBackColor = true;
            //
            // c1CommandMenu_ImpOst
            //
            this.c1CommandMenu_ImpOst.CommandLinks.Add(this.c1CommandLink2);
            this.c1CommandMenu_ImpOst.DropDown = true;
            this.c1CommandMenu_ImpOst.Name = "c1CommandMenu_ImpOst";
            //
            // c1CommandLink2
            //
            resources.ApplyResources(this.c1CommandLink2, "c1CommandLink2");
            //
            // c1CommandMenu_ExpOst
            //
            this.c1CommandMenu_ExpOst.CommandLinks.Add(this.c1CommandLink3);
            this.c1CommandMenu_ExpOst.DropDown = true;
            this.c1CommandMenu_ExpOst.Name = "c1CommandMenu_ExpOst";
            //
            // c1CommandLink3
            //
            resources.ApplyResources(this.c1CommandLink3, "c1CommandLink3");
            //
            // buttonPanel5
            //
            this.buttonPanel5.AllowDrop = true;
            this.buttonPanel5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel5.Buttons.Add(this.menuButtonExpXC4);
            this.buttonPanel5.Buttons.Add(this.menuButtonExpExcel);
            this.buttonPanel5.Buttons.Add(this.menuButtonExpOstatni);
            resources.ApplyResources(this.buttonPanel5, "buttonPanel5");
            this.buttonPanel5.Index = 6;
            this.buttonPanel5.Name = "buttonPanel5";
            this.helpProvider.SetShowHelp(this.buttonPanel5, ((bool)(resources.GetObject("buttonPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel5, resources.GetString("buttonPanel5.ToolTipTitle"));
            this.buttonPanel5.Load += new System.EventHandler(this.buttonPanel5_Load);
            //
            // menuButtonExpXC4
            //
            resources.ApplyResources(this.menuButtonExpXC4, "menuButtonExpXC4");
            this.menuButtonExpXC4.C1Command = null;
            this.menuButtonExpXC4.Checked = false;
            this.menuButtonExpXC4.DropDown = false;
            this.menuButtonExpXC4.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_ikony_30;
            this.menuButtonExpXC4.IsSplited = false;
            this.menuButtonExpXC4.MyEnabled = true;
            this.menuButtonExpXC4.Name = "menuButtonExpXC4";
            this.helpProvider.SetShowHelp(this.menuButtonExpXC4, ((bool)(resources.GetObject("menuButtonExpXC4.ShowHelp"))));
            this.menuButtonExpXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonExpXC4.ToolBarButtonAkce = "ExpRozp8XC4";
            this.menuButtonExpXC4.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpXC4, resources.GetString("menuButtonExpXC4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpXC4, resources.GetString("menuButtonExpXC4.ToolTipTitle"));
            this.menuButtonExpXC4.UseVisualStyleBackColor = true;
            //
            // menuButtonExpExcel
            //
            resources.ApplyResources(this.menuButtonExpExcel, "menuButtonExpExcel");
            this.menuButtonExpExcel.C1Command = null;
            this.menuButtonExpExcel.Checked = false;
            this.menuButtonExpExcel.DropDown = false;
            this.menuButtonExpExcel.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_ikony_32;
            this.menuButtonExpExcel.IsSplited = false;
            this.menuButtonExpExcel.MyEnabled = true;
            this.menuButtonExpExcel.Name = "menuButtonExpExcel";
            this.helpProvider.SetShowHelp(this.menuButtonExpExcel, ((bool)(resources.GetObject("menuButtonExpExcel.ShowHelp"))));
            this.menuButtonExpExcel.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonExpExcel.ToolBarButtonAkce = "ExpExcel";
            this.menuButtonExpExcel.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpExcel, resources.GetString("menuButtonExpExcel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpExcel, resources.GetString("menuButtonExpExcel.ToolTipTitle"));
            this.menuButtonExpExcel.UseVisualStyleBackColor = true;
            //
            // menuButtonExpOstatni
            //
            resources.ApplyResources(this.menuButtonExpOstatni, "menuButtonExpOstatni");
            this.menuButtonExpOstatni.C1Command = this.c1CommandMenu_ExpOst;
            this.menuButtonExpOstatni.Checked = false;
            this.menuButtonExpOstatni.DropDown = true;
            this.menuButtonExpOstatni.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_ikony_38;
            this.menuButtonExpOstatni.IsSplited = false;
            this.menuButtonExpOstatni.MyEnabled = true;
            this.menuButtonExpOstatni.Name = "menuButtonExpOstatni";
            this.helpProvider.SetShowHelp(this.menuButtonExpOstatni, ((bool)(resources.GetObject("menuButtonExpOstatni.ShowHelp"))));
            this.menuButtonExpOstatni.ToolBarButton = default(AspeClient.Tools.ToolBarButton);
            this.menuButtonExpOstatni.ToolBarButtonAkce = null;
            this.menuButtonExpOstatni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpOstatni, resources.GetString("menuButtonExpOstatni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpOstatni, resources.GetString("menuButtonExpOstatni.ToolTipTitle"));
            this.menuButtonExpOstatni.UseVisualStyleBackColor = true;
            //
            // buttonPanel6
            //
            this.buttonPanel6.AllowDrop = true;
            this.buttonPanel6.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel6.Buttons.Add(this.menuButtonExpNabXC4);
            this.buttonPanel6.Buttons.Add(this.menuButtonExpNabOstatni);
            resources.ApplyResources(this.buttonPanel6, "buttonPanel6");
            this.buttonPanel6.Index = 7;
            this.buttonPanel6.Name = "buttonPanel6";
            this.helpProvider.SetShowHelp(this.buttonPanel6, ((bool)(resources.GetObject("buttonPanel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel6, resources.GetString("buttonPanel6.ToolTipTitle"));
            this.buttonPanel6.Load += new System.EventHandler(this.buttonPanel6_Load);
            //
            // menuButtonExpNabXC4
            //
            resources.ApplyResources(this.menuButtonExpNabXC4, "menuButtonExpNabXC4");
            this.menuButtonExpNabXC4.C1Command = null;
            this.menuButtonExpNabXC4.Checked = false;
            this.menuButtonExpNabXC4.DropDown = false;
            this.menuButtonExpNabXC4.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_ikony_XC4;
            this.menuButtonExpNabXC4.IsSplited = false;
            this.menuButtonExpNabXC4.MyEnabled = true;
            this.menuButtonExpNabXC4.Name = "menuButtonExpNabXC4";
            this.helpProvider.SetShowHelp(this.menuButtonExpNabXC4, ((bool)(resources.GetObject("menuButtonExpNabXC4.ShowHelp"))));
            this.menuButtonExpNabXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonExpNabXC4.ToolBarButtonAkce = "ExpNab8";
            this.menuButtonExpNabXC4.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpNabXC4, resources.GetString("menuButtonExpNabXC4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpNabXC4, resources.GetString("menuButtonExpNabXC4.ToolTipTitle"));
            this.menuButtonExpNabXC4.UseVisualStyleBackColor = true;
            //
            // menuButtonExpNabOstatni
            //
            resources.ApplyResources(this.menuButtonExpNabOstatni, "menuButtonExpNabOstatni");
            this.menuButtonExpNabOstatni.C1Command = this.c1CommandMenu_ExpNabOst;
            this.menuButtonExpNabOstatni.Checked = false;
            this.menuButtonExpNabOstatni.DropDown = true;
            this.menuButtonExpNabOstatni.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_ikony_38;
            this.menuButtonExpNabOstatni.IsSplited = false;
            this.menuButtonExpNabOstatni.MyEnabled = true;
            this.menuButtonExpNabOstatni.Name = "menuButtonExpNabOstatni";
            this.helpProvider.SetShowHelp(this.menuButtonExpNabOstatni, ((bool)(resources.GetObject("menuButtonExpNabOstatni.ShowHelp"))));
            this.menuButtonExpNabOstatni.ToolBarButton = default(AspeClient.Tools.ToolBarButton);
            this.menuButtonExpNabOstatni.ToolBarButtonAkce = null;
            this.menuButtonExpNabOstatni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpNabOstatni, resources.GetString("menuButtonExpNabOstatni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpNabOstatni, resources.GetString("menuButtonExpNabOstatni.ToolTipTitle"));
            this.menuButtonExpNabOstatni.UseVisualStyleBackColor = true;
            //
            // c1CommandMenu_ExpNabOst
            //
            this.c1CommandMenu_ExpNabOst.CommandLinks.Add(this.c1CommandLink4);
            this.c1CommandMenu_ExpNabOst.DropDown = true;
            this.c1CommandMenu_ExpNabOst.Name = "c1CommandMenu_ExpNabOst";
            //
            // c1CommandLink4
            //
            resources.ApplyResources(this.c1CommandLink4, "c1CommandLink4");
            //
            // panel2
            //
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.lbStavba21);
            this.panel2.Controls.Add(this.lbStavba1);
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            //
            // lbStavba21
            //
            this.lbStavba21.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbStavba21, "lbStavba21");
            this.lbStavba21.Name = "lbStavba21";
            this.helpProvider.SetShowHelp(this.lbStavba21, ((bool)(resources.GetObject("lbStavba21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbStavba21, resources.GetString("lbStavba21.ToolTipTitle"));
            //
            // lbStavba1
            //
            this.lbStavba1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbStavba1, "lbStavba1");
            this.lbStavba1.Name = "lbStavba1";
            this.helpProvider.SetShowHelp(this.lbStavba1, ((bool)(resources.GetObject("lbStavba1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbStavba1, resources.GetString("lbStavba1.ToolTipTitle"));
            //
            // ucDolniListaHGMCasovaOsa1
            //
            resources.ApplyResources(this.ucDolniListaHGMCasovaOsa1, "ucDolniListaHGMCasovaOsa1");
            this.ucDolniListaHGMCasovaOsa1.Name = "ucDolniListaHGMCasovaOsa1";
            this.helpProvider.SetShowHelp(this.ucDolniListaHGMCasovaOsa1, ((bool)(resources.GetObject("ucDolniListaHGMCasovaOsa1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucDolniListaHGMCasovaOsa1, resources.GetString("ucDolniListaHGMCasovaOsa1.ToolTipTitle"));
            //
            // casovaOsa1
            //
            this.casovaOsa1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.casovaOsa1, "casovaOsa1");
            this.casovaOsa1.DotazNaPosun = true;
            konfiguraceRadku4.JednotkaRadku = AspeClient.Harmonogram.Definice.CasovaJednotka.Den;
            this.casovaOsa1.KonfiguraceDolnihoRadku = konfiguraceRadku4;
            konfiguraceRadku5.JednotkaRadku = AspeClient.Harmonogram.Definice.CasovaJednotka.Mesic;
            this.casovaOsa1.KonfiguraceProstrednihoRadku = konfiguraceRadku5;
            konfiguraceRadku6.JednotkaRadku = AspeClient.Harmonogram.Definice.CasovaJednotka.Rok;
            this.casovaOsa1.KonfiguraceVrchnihoRadku = konfiguraceRadku6;
            this.casovaOsa1.Name = "casovaOsa1";
            this.casovaOsa1.PocetRadkuHlavicky = ((byte)(3));
            this.casovaOsa1.PosledniViditelny = new System.DateTime(2005, 3, 10, 0, 52, 0, 0);
            this.casovaOsa1.PravoZapisu = true;
            this.casovaOsa1.PrvniViditelny = new System.DateTime(2005, 3, 10, 0, 0, 0, 0);
            this.helpProvider.SetShowHelp(this.casovaOsa1, ((bool)(resources.GetObject("casovaOsa1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.casovaOsa1, resources.GetString("casovaOsa1.ToolTipTitle"));
            this.casovaOsa1.Trvani = System.TimeSpan.Parse("730.00:00:00");
            this.casovaOsa1.VyskaRadku = ((byte)(0));
            this.casovaOsa1.ZacatekKresleni = new System.DateTime(2005, 3, 10, 0, 0, 0, 0);
            this.casovaOsa1.AfterHScroll += new AspeClient.SdileneCtrls.Harmonogramy.CasovaOsa.OnHScroll(this.casovaOsa1_AfterHScroll);
            //
            // tpCasovaOsa
            //
            this.tpCasovaOsa.BackColor = System.Drawing.SystemColors.Control;
            this.tpCasovaOsa.Controls.Add(this.casovaOsa1);
            this.tpCasovaOsa.Controls.Add(this.ucDolniListaHGMCasovaOsa1);
            resources.ApplyResources(this.tpCasovaOsa, "tpCasovaOsa");
            this.tpCasovaOsa.Name = "tpCasovaOsa";
            this.helpProvider.SetShowHelp(this.tpCasovaOsa, ((bool)(resources.GetObject("tpCasovaOsa.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpCasovaOsa, resources.GetString("tpCasovaOsa.ToolTipTitle"));
            //
            // buttonPanel7
            //
            this.buttonPanel7.AllowDrop = true;
            this.buttonPanel7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel7.Buttons.Add(this.but_referencovaneDokumenty);
            resources.ApplyResources(this.buttonPanel7, "buttonPanel7");
            this.buttonPanel7.Index = 8;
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
            this.but_referencovaneDokumenty.Image = global::AspeClient.Rozpocet.Properties.Resources.dms;
            this.but_referencovaneDokumenty.IsSplited = false;
            this.but_referencovaneDokumenty.MyEnabled = true;
            this.but_referencovaneDokumenty.Name = "but_referencovaneDokumenty";
            this.but_referencovaneDokumenty.Tag = "DMSRD";
            this.but_referencovaneDokumenty.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.but_referencovaneDokumenty.ToolBarButtonAkce = "RefDok";
            this.but_referencovaneDokumenty.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.but_referencovaneDokumenty, resources.GetString("but_referencovaneDokumenty.ToolTip"));
            this.toolTip.SetToolTipTitle(this.but_referencovaneDokumenty, resources.GetString("but_referencovaneDokumenty.ToolTipTitle"));
            this.but_referencovaneDokumenty.UseVisualStyleBackColor = true;
            //
            // modulRozpocetControl
            //
            this.DoubleBuffered = true;
            this.Name = "modulRozpocetControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.LevyPanel.ResumeLayout(false);
            this.tcPravy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            this.MenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tpRozpocetSeznam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRozpocet)).EndInit();
            this.panel2.ResumeLayout(false);
            this.tpCasovaOsa.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
