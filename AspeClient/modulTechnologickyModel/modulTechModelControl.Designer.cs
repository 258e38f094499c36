namespace modulTechnologickyModel
{
    partial class modulTechModelControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.ganttChart = new WpfAspeControls.GanttChart.GanttChart();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.c1CommandMenuUndo = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandMenuRedo = new C1.Win.C1Command.C1CommandMenu();
            this.buttonPanelM = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonUndo = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonRedo = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.bpHGMMeritko = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonDen = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonTyden = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonMesic = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonKvartal = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonRok = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.bpHGMZobrazeni = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonZobrazOC = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonZobrazNC = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonKritCesta = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonUkazatelPrubehu = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonCasRezerva = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.mbVerze = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.elementHost3 = new System.Windows.Forms.Integration.ElementHost();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.elementHost4 = new System.Windows.Forms.Integration.ElementHost();
            this.fpOCNCRealizace = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.fpOCNC = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.fpReOC = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.fpReNC = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.tcPravy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            this.MenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // LevyPanel
            // 
            this.helpProvider.SetShowHelp(this.LevyPanel, false);
            this.LevyPanel.Size = new System.Drawing.Size(232, 538);
            this.toolTip.SetToolTipTitle(this.LevyPanel, "");
            // 
            // tcPravy
            // 
            this.tcPravy.Controls.Add(this.tabPage2);
            this.tcPravy.Controls.Add(this.tabPage1);
            this.tcPravy.Controls.Add(this.tabPage3);
            this.tcPravy.Controls.Add(this.tabPage4);
            this.helpProvider.SetShowHelp(this.tcPravy, false);
            this.tcPravy.Size = new System.Drawing.Size(510, 538);
            this.toolTip.SetToolTipTitle(this.tcPravy, "");
            // 
            // c1CommandDockAspe
            // 
            this.c1CommandDockAspe.Location = new System.Drawing.Point(0, 61);
            this.helpProvider.SetShowHelp(this.c1CommandDockAspe, false);
            this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, "");
            // 
            // c1CommandHolderAspe
            // 
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuUndo);
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuRedo);
            // 
            // c1ToolBarModulu
            // 
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, false);
            this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, "");
            // 
            // MenuPanel
            // 
            this.MenuPanel.Controls.Add(this.fpOCNCRealizace);
            this.MenuPanel.Controls.Add(this.bpHGMZobrazeni);
            this.MenuPanel.Controls.Add(this.bpHGMMeritko);
            this.MenuPanel.Controls.Add(this.buttonPanelM);
            this.MenuPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolTip.SetToolTipTitle(this.MenuPanel, "");
            // 
            // splitter1
            // 
            this.helpProvider.SetShowHelp(this.splitter1, false);
            this.splitter1.Size = new System.Drawing.Size(9, 538);
            this.toolTip.SetToolTipTitle(this.splitter1, "");
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.elementHost2);
            this.tabPage1.Location = new System.Drawing.Point(4, 44);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(502, 490);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Technologický model";
            this.toolTip.SetToolTipTitle(this.tabPage1, "");
            // 
            // elementHost2
            // 
            this.elementHost2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost2.Location = new System.Drawing.Point(0, 0);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(502, 490);
            this.elementHost2.TabIndex = 0;
            this.elementHost2.Text = "elementHost2";
            this.toolTip.SetToolTipTitle(this.elementHost2, "");
            this.elementHost2.Child = null;
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 8);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(502, 482);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.toolTip.SetToolTipTitle(this.elementHost1, "");
            this.elementHost1.Child = this.ganttChart;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.elementHost1);
            this.tabPage2.ImageIndex = 2;
            this.tabPage2.Location = new System.Drawing.Point(4, 44);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.tabPage2.Size = new System.Drawing.Size(502, 490);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "   Gantt   ";
            this.toolTip.SetToolTipTitle(this.tabPage2, "");
            // 
            // c1CommandMenuUndo
            // 
            this.c1CommandMenuUndo.DropDown = true;
            this.c1CommandMenuUndo.Name = "c1CommandMenuUndo";
            this.c1CommandMenuUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.c1CommandMenuUndo.UserData = AspeClient.Tools.ToolBarButton.Vzdy;
            this.c1CommandMenuUndo.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandMenuUndo_Click);
            // 
            // c1CommandMenuRedo
            // 
            this.c1CommandMenuRedo.DropDown = true;
            this.c1CommandMenuRedo.Name = "c1CommandMenuRedo";
            this.c1CommandMenuRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.c1CommandMenuRedo.UserData = AspeClient.Tools.ToolBarButton.Vzdy;
            this.c1CommandMenuRedo.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandMenuRedo_Click);
            // 
            // buttonPanelM
            // 
            this.buttonPanelM.AllowDrop = true;
            this.buttonPanelM.AssociatedSpliter = null;
            this.buttonPanelM.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanelM.Buttons.Add(this.menuButtonUndo);
            this.buttonPanelM.Buttons.Add(this.menuButtonRedo);
            this.buttonPanelM.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanelM.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.buttonPanelM.Index = 1;
            this.buttonPanelM.Location = new System.Drawing.Point(0, 0);
            this.buttonPanelM.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPanelM.MinimumSize = new System.Drawing.Size(31, 0);
            this.buttonPanelM.Name = "buttonPanelM";
            this.buttonPanelM.Size = new System.Drawing.Size(90, 61);
            this.buttonPanelM.TabIndex = 2;
            this.toolTip.SetToolTipTitle(this.buttonPanelM, "");
            this.buttonPanelM.TopText = "Krok zpět";
            // 
            // menuButtonUndo
            // 
            this.menuButtonUndo.ButtonText = null;
            this.menuButtonUndo.C1Command = this.c1CommandMenuUndo;
            this.menuButtonUndo.Checked = false;
            this.menuButtonUndo.DropDown = true;
            this.menuButtonUndo.Image = global::modulTechnologickyModel.Properties.Resources.undo;
            this.menuButtonUndo.IsSplited = true;
            this.menuButtonUndo.Location = new System.Drawing.Point(2, 0);
            this.menuButtonUndo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonUndo.MyEnabled = true;
            this.menuButtonUndo.Name = "menuButtonUndo";
            this.menuButtonUndo.Size = new System.Drawing.Size(43, 29);
            this.menuButtonUndo.TabIndex = 2;
            this.menuButtonUndo.Text = "menuButtonUndo";
            this.menuButtonUndo.ToolBarButton = AspeClient.Tools.ToolBarButton.Nikdy;
            this.menuButtonUndo.ToolBarButtonAkce = "BackUpUndo";
            this.menuButtonUndo.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTipTitle(this.menuButtonUndo, "");
            this.menuButtonUndo.UseVisualStyleBackColor = true;
            // 
            // menuButtonRedo
            // 
            this.menuButtonRedo.ButtonText = null;
            this.menuButtonRedo.C1Command = this.c1CommandMenuRedo;
            this.menuButtonRedo.Checked = false;
            this.menuButtonRedo.DropDown = true;
            this.menuButtonRedo.Image = global::modulTechnologickyModel.Properties.Resources.redo;
            this.menuButtonRedo.IsSplited = true;
            this.menuButtonRedo.Location = new System.Drawing.Point(47, 0);
            this.menuButtonRedo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonRedo.MyEnabled = true;
            this.menuButtonRedo.Name = "menuButtonRedo";
            this.menuButtonRedo.Size = new System.Drawing.Size(43, 29);
            this.menuButtonRedo.TabIndex = 2;
            this.menuButtonRedo.Text = "menuButtonRedo";
            this.menuButtonRedo.ToolBarButton = AspeClient.Tools.ToolBarButton.Nikdy;
            this.menuButtonRedo.ToolBarButtonAkce = "BackUpRedo";
            this.menuButtonRedo.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTipTitle(this.menuButtonRedo, "");
            this.menuButtonRedo.UseVisualStyleBackColor = true;
            // 
            // bpHGMMeritko
            // 
            this.bpHGMMeritko.AllowDrop = true;
            this.bpHGMMeritko.AssociatedSpliter = null;
            this.bpHGMMeritko.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.bpHGMMeritko.Buttons.Add(this.menuButtonDen);
            this.bpHGMMeritko.Buttons.Add(this.menuButtonTyden);
            this.bpHGMMeritko.Buttons.Add(this.menuButtonMesic);
            this.bpHGMMeritko.Buttons.Add(this.menuButtonKvartal);
            this.bpHGMMeritko.Buttons.Add(this.menuButtonRok);
            this.bpHGMMeritko.Dock = System.Windows.Forms.DockStyle.Left;
            this.bpHGMMeritko.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.bpHGMMeritko.Index = 2;
            this.bpHGMMeritko.Location = new System.Drawing.Point(90, 0);
            this.bpHGMMeritko.Margin = new System.Windows.Forms.Padding(0);
            this.bpHGMMeritko.MinimumSize = new System.Drawing.Size(31, 0);
            this.bpHGMMeritko.Name = "bpHGMMeritko";
            this.bpHGMMeritko.Size = new System.Drawing.Size(155, 61);
            this.bpHGMMeritko.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.bpHGMMeritko, "");
            this.bpHGMMeritko.TopText = "Měřítko";
            // 
            // menuButtonDen
            // 
            this.menuButtonDen.ButtonText = null;
            this.menuButtonDen.C1Command = null;
            this.menuButtonDen.Checked = true;
            this.menuButtonDen.DropDown = false;
            this.menuButtonDen.Image = global::modulTechnologickyModel.Properties.Resources.den;
            this.menuButtonDen.IsSplited = false;
            this.menuButtonDen.Location = new System.Drawing.Point(2, 0);
            this.menuButtonDen.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonDen.MyEnabled = true;
            this.menuButtonDen.Name = "menuButtonDen";
            this.menuButtonDen.Size = new System.Drawing.Size(29, 29);
            this.menuButtonDen.TabIndex = 4;
            this.menuButtonDen.Text = "Zobrazeni po dnech";
            this.menuButtonDen.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonDen.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonDen.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonDen, "Zobrazení po dnech");
            this.toolTip.SetToolTipTitle(this.menuButtonDen, "");
            this.menuButtonDen.UseVisualStyleBackColor = true;
            // 
            // menuButtonTyden
            // 
            this.menuButtonTyden.ButtonText = null;
            this.menuButtonTyden.C1Command = null;
            this.menuButtonTyden.Checked = false;
            this.menuButtonTyden.DropDown = false;
            this.menuButtonTyden.Image = global::modulTechnologickyModel.Properties.Resources.tyden;
            this.menuButtonTyden.IsSplited = false;
            this.menuButtonTyden.Location = new System.Drawing.Point(33, 0);
            this.menuButtonTyden.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonTyden.MyEnabled = true;
            this.menuButtonTyden.Name = "menuButtonTyden";
            this.menuButtonTyden.Size = new System.Drawing.Size(29, 29);
            this.menuButtonTyden.TabIndex = 4;
            this.menuButtonTyden.Text = "Zobrazení po týdnech";
            this.menuButtonTyden.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonTyden.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonTyden.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTyden, "Zobrazení po týdnech");
            this.toolTip.SetToolTipTitle(this.menuButtonTyden, "");
            this.menuButtonTyden.UseVisualStyleBackColor = true;
            // 
            // menuButtonMesic
            // 
            this.menuButtonMesic.ButtonText = null;
            this.menuButtonMesic.C1Command = null;
            this.menuButtonMesic.Checked = false;
            this.menuButtonMesic.DropDown = false;
            this.menuButtonMesic.Image = global::modulTechnologickyModel.Properties.Resources.mesic;
            this.menuButtonMesic.IsSplited = false;
            this.menuButtonMesic.Location = new System.Drawing.Point(64, 0);
            this.menuButtonMesic.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonMesic.MyEnabled = true;
            this.menuButtonMesic.Name = "menuButtonMesic";
            this.menuButtonMesic.Size = new System.Drawing.Size(29, 29);
            this.menuButtonMesic.TabIndex = 4;
            this.menuButtonMesic.Text = "Zobrazení po měsících";
            this.menuButtonMesic.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonMesic.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonMesic.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonMesic, "Zobrazení po měsících");
            this.toolTip.SetToolTipTitle(this.menuButtonMesic, "");
            this.menuButtonMesic.UseVisualStyleBackColor = true;
            // 
            // menuButtonKvartal
            // 
            this.menuButtonKvartal.ButtonText = null;
            this.menuButtonKvartal.C1Command = null;
            this.menuButtonKvartal.Checked = false;
            this.menuButtonKvartal.DropDown = false;
            this.menuButtonKvartal.Image = global::modulTechnologickyModel.Properties.Resources.kvartal;
            this.menuButtonKvartal.IsSplited = false;
            this.menuButtonKvartal.Location = new System.Drawing.Point(95, 0);
            this.menuButtonKvartal.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonKvartal.MyEnabled = true;
            this.menuButtonKvartal.Name = "menuButtonKvartal";
            this.menuButtonKvartal.Size = new System.Drawing.Size(29, 29);
            this.menuButtonKvartal.TabIndex = 4;
            this.menuButtonKvartal.Text = "Zobrazení po kvartálech";
            this.menuButtonKvartal.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonKvartal.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonKvartal.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonKvartal, "Zobrazení po kvartálech");
            this.toolTip.SetToolTipTitle(this.menuButtonKvartal, "");
            this.menuButtonKvartal.UseVisualStyleBackColor = true;
            // 
            // menuButtonRok
            // 
            this.menuButtonRok.ButtonText = null;
            this.menuButtonRok.C1Command = null;
            this.menuButtonRok.Checked = false;
            this.menuButtonRok.DropDown = false;
            this.menuButtonRok.Image = global::modulTechnologickyModel.Properties.Resources.rok;
            this.menuButtonRok.IsSplited = false;
            this.menuButtonRok.Location = new System.Drawing.Point(126, 0);
            this.menuButtonRok.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonRok.MyEnabled = true;
            this.menuButtonRok.Name = "menuButtonRok";
            this.menuButtonRok.Size = new System.Drawing.Size(29, 29);
            this.menuButtonRok.TabIndex = 4;
            this.menuButtonRok.Text = "Zobrazení po letech";
            this.menuButtonRok.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonRok.ToolBarButtonAkce = "HGMZobrazeni";
            this.menuButtonRok.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonRok, "Zobrazení po letech");
            this.toolTip.SetToolTipTitle(this.menuButtonRok, "");
            this.menuButtonRok.UseVisualStyleBackColor = true;
            // 
            // bpHGMZobrazeni
            // 
            this.bpHGMZobrazeni.AllowDrop = true;
            this.bpHGMZobrazeni.AssociatedSpliter = null;
            this.bpHGMZobrazeni.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.bpHGMZobrazeni.Buttons.Add(this.menuButtonZobrazOC);
            this.bpHGMZobrazeni.Buttons.Add(this.menuButtonZobrazNC);
            this.bpHGMZobrazeni.Buttons.Add(this.menuButtonKritCesta);
            this.bpHGMZobrazeni.Buttons.Add(this.menuButtonUkazatelPrubehu);
            this.bpHGMZobrazeni.Buttons.Add(this.menuButtonCasRezerva);
            this.bpHGMZobrazeni.Buttons.Add(this.mbVerze);
            this.bpHGMZobrazeni.Dock = System.Windows.Forms.DockStyle.Left;
            this.bpHGMZobrazeni.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.bpHGMZobrazeni.Index = 5;
            this.bpHGMZobrazeni.Location = new System.Drawing.Point(245, 0);
            this.bpHGMZobrazeni.Margin = new System.Windows.Forms.Padding(0);
            this.bpHGMZobrazeni.MinimumSize = new System.Drawing.Size(31, 0);
            this.bpHGMZobrazeni.Name = "bpHGMZobrazeni";
            this.helpProvider.SetShowHelp(this.bpHGMZobrazeni, true);
            this.bpHGMZobrazeni.Size = new System.Drawing.Size(186, 61);
            this.bpHGMZobrazeni.TabIndex = 4;
            this.toolTip.SetToolTipTitle(this.bpHGMZobrazeni, "");
            this.bpHGMZobrazeni.TopText = "Zobrazeni";
            // 
            // menuButtonZobrazOC
            // 
            this.menuButtonZobrazOC.ButtonText = null;
            this.menuButtonZobrazOC.C1Command = null;
            this.menuButtonZobrazOC.Checked = false;
            this.menuButtonZobrazOC.DropDown = false;
            this.menuButtonZobrazOC.Image = global::modulTechnologickyModel.Properties.Resources.cenaOC;
            this.menuButtonZobrazOC.IsSplited = false;
            this.menuButtonZobrazOC.Location = new System.Drawing.Point(2, 0);
            this.menuButtonZobrazOC.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonZobrazOC.MyEnabled = true;
            this.menuButtonZobrazOC.Name = "menuButtonZobrazOC";
            this.menuButtonZobrazOC.Size = new System.Drawing.Size(29, 29);
            this.menuButtonZobrazOC.TabIndex = 2;
            this.menuButtonZobrazOC.Text = "Zobraz OC";
            this.menuButtonZobrazOC.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonZobrazOC.ToolBarButtonAkce = "TM_zobrazOC";
            this.menuButtonZobrazOC.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonZobrazOC, "Zobrazovat OC");
            this.toolTip.SetToolTipTitle(this.menuButtonZobrazOC, "");
            this.menuButtonZobrazOC.UseVisualStyleBackColor = true;
            // 
            // menuButtonZobrazNC
            // 
            this.menuButtonZobrazNC.ButtonText = null;
            this.menuButtonZobrazNC.C1Command = null;
            this.menuButtonZobrazNC.Checked = false;
            this.menuButtonZobrazNC.DropDown = false;
            this.menuButtonZobrazNC.Image = global::modulTechnologickyModel.Properties.Resources.cenaNC;
            this.menuButtonZobrazNC.IsSplited = false;
            this.menuButtonZobrazNC.Location = new System.Drawing.Point(33, 0);
            this.menuButtonZobrazNC.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonZobrazNC.MyEnabled = true;
            this.menuButtonZobrazNC.Name = "menuButtonZobrazNC";
            this.menuButtonZobrazNC.Size = new System.Drawing.Size(29, 29);
            this.menuButtonZobrazNC.TabIndex = 2;
            this.menuButtonZobrazNC.Text = "menuButtonZobrazNC";
            this.menuButtonZobrazNC.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonZobrazNC.ToolBarButtonAkce = "TM_zobrazOC";
            this.menuButtonZobrazNC.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonZobrazNC, "Zobrazovat NC");
            this.toolTip.SetToolTipTitle(this.menuButtonZobrazNC, "");
            this.menuButtonZobrazNC.UseVisualStyleBackColor = true;
            // 
            // menuButtonKritCesta
            // 
            this.menuButtonKritCesta.ButtonText = null;
            this.menuButtonKritCesta.C1Command = null;
            this.menuButtonKritCesta.Checked = false;
            this.menuButtonKritCesta.DropDown = false;
            this.menuButtonKritCesta.Image = global::modulTechnologickyModel.Properties.Resources.nutnedatum;
            this.menuButtonKritCesta.IsSplited = false;
            this.menuButtonKritCesta.Location = new System.Drawing.Point(64, 0);
            this.menuButtonKritCesta.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonKritCesta.MyEnabled = true;
            this.menuButtonKritCesta.Name = "menuButtonKritCesta";
            this.menuButtonKritCesta.Size = new System.Drawing.Size(29, 29);
            this.menuButtonKritCesta.TabIndex = 2;
            this.menuButtonKritCesta.Text = "menuButtonKritCesta";
            this.menuButtonKritCesta.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonKritCesta.ToolBarButtonAkce = "TM_kritCesta";
            this.menuButtonKritCesta.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonKritCesta, "Kritická cesta");
            this.toolTip.SetToolTipTitle(this.menuButtonKritCesta, "");
            this.menuButtonKritCesta.UseVisualStyleBackColor = true;
            // 
            // menuButtonUkazatelPrubehu
            // 
            this.menuButtonUkazatelPrubehu.ButtonText = null;
            this.menuButtonUkazatelPrubehu.C1Command = null;
            this.menuButtonUkazatelPrubehu.Checked = false;
            this.menuButtonUkazatelPrubehu.DropDown = false;
            this.menuButtonUkazatelPrubehu.Image = global::modulTechnologickyModel.Properties.Resources.delayline;
            this.menuButtonUkazatelPrubehu.IsSplited = false;
            this.menuButtonUkazatelPrubehu.Location = new System.Drawing.Point(95, 0);
            this.menuButtonUkazatelPrubehu.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonUkazatelPrubehu.MyEnabled = true;
            this.menuButtonUkazatelPrubehu.Name = "menuButtonUkazatelPrubehu";
            this.menuButtonUkazatelPrubehu.Size = new System.Drawing.Size(29, 29);
            this.menuButtonUkazatelPrubehu.TabIndex = 2;
            this.menuButtonUkazatelPrubehu.Text = "menuButtonUkazatelPrubehu";
            this.menuButtonUkazatelPrubehu.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonUkazatelPrubehu.ToolBarButtonAkce = "TM_ukazPrubeh";
            this.menuButtonUkazatelPrubehu.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonUkazatelPrubehu, "Ukazatel průběhu");
            this.toolTip.SetToolTipTitle(this.menuButtonUkazatelPrubehu, "");
            this.menuButtonUkazatelPrubehu.UseVisualStyleBackColor = true;
            // 
            // menuButtonCasRezerva
            // 
            this.menuButtonCasRezerva.ButtonText = null;
            this.menuButtonCasRezerva.C1Command = null;
            this.menuButtonCasRezerva.Checked = false;
            this.menuButtonCasRezerva.DropDown = false;
            this.menuButtonCasRezerva.Image = global::modulTechnologickyModel.Properties.Resources.slack;
            this.menuButtonCasRezerva.IsSplited = false;
            this.menuButtonCasRezerva.Location = new System.Drawing.Point(126, 0);
            this.menuButtonCasRezerva.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonCasRezerva.MyEnabled = true;
            this.menuButtonCasRezerva.Name = "menuButtonCasRezerva";
            this.menuButtonCasRezerva.Size = new System.Drawing.Size(29, 29);
            this.menuButtonCasRezerva.TabIndex = 2;
            this.menuButtonCasRezerva.Text = "menuButtonCasRezerva";
            this.menuButtonCasRezerva.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.menuButtonCasRezerva.ToolBarButtonAkce = "TM_casRezerva";
            this.menuButtonCasRezerva.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonCasRezerva, "Časová rezerva");
            this.toolTip.SetToolTipTitle(this.menuButtonCasRezerva, "");
            this.menuButtonCasRezerva.UseVisualStyleBackColor = true;
            // 
            // mbVerze
            // 
            this.mbVerze.ButtonText = null;
            this.mbVerze.C1Command = null;
            this.mbVerze.Checked = false;
            this.mbVerze.DropDown = false;
            this.mbVerze.Image = global::modulTechnologickyModel.Properties.Resources.comapre;
            this.mbVerze.IsSplited = false;
            this.mbVerze.Location = new System.Drawing.Point(157, 0);
            this.mbVerze.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.mbVerze.MyEnabled = true;
            this.mbVerze.Name = "mbVerze";
            this.mbVerze.Size = new System.Drawing.Size(29, 29);
            this.mbVerze.TabIndex = 2;
            this.mbVerze.Text = "Porovnání verzí TM";
            this.mbVerze.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.mbVerze.ToolBarButtonAkce = "porovnani_verzi";
            this.mbVerze.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.mbVerze, "Porovnání verzí TM");
            this.toolTip.SetToolTipTitle(this.mbVerze, "");
            this.mbVerze.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.elementHost3);
            this.tabPage3.Location = new System.Drawing.Point(4, 44);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(502, 490);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Finanční plán";
            this.toolTip.SetToolTipTitle(this.tabPage3, "");
            // 
            // elementHost3
            // 
            this.elementHost3.AutoSize = true;
            this.elementHost3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost3.Location = new System.Drawing.Point(0, 0);
            this.elementHost3.Name = "elementHost3";
            this.elementHost3.Size = new System.Drawing.Size(502, 490);
            this.elementHost3.TabIndex = 0;
            this.elementHost3.Text = "elementHost3";
            this.toolTip.SetToolTipTitle(this.elementHost3, "");
            this.elementHost3.Child = null;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.elementHost4);
            this.tabPage4.Location = new System.Drawing.Point(4, 44);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(502, 490);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "Čerpání TM";
            this.toolTip.SetToolTipTitle(this.tabPage4, "");
            // 
            // elementHost4
            // 
            this.elementHost4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost4.Location = new System.Drawing.Point(0, 0);
            this.elementHost4.Name = "elementHost4";
            this.elementHost4.Size = new System.Drawing.Size(502, 490);
            this.elementHost4.TabIndex = 0;
            this.elementHost4.Text = "elementHost4";
            this.toolTip.SetToolTipTitle(this.elementHost4, "");
            this.elementHost4.Child = null;
            // 
            // fpOCNCRealizace
            // 
            this.fpOCNCRealizace.AllowDrop = true;
            this.fpOCNCRealizace.AssociatedSpliter = null;
            this.fpOCNCRealizace.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.fpOCNCRealizace.Buttons.Add(this.fpOCNC);
            this.fpOCNCRealizace.Buttons.Add(this.fpReOC);
            this.fpOCNCRealizace.Buttons.Add(this.fpReNC);
            this.fpOCNCRealizace.Dock = System.Windows.Forms.DockStyle.Left;
            this.fpOCNCRealizace.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.fpOCNCRealizace.Index = 4;
            this.fpOCNCRealizace.Location = new System.Drawing.Point(431, 0);
            this.fpOCNCRealizace.Margin = new System.Windows.Forms.Padding(0);
            this.fpOCNCRealizace.MinimumSize = new System.Drawing.Size(31, 0);
            this.fpOCNCRealizace.Name = "fpOCNCRealizace";
            this.helpProvider.SetShowHelp(this.fpOCNCRealizace, true);
            this.fpOCNCRealizace.Size = new System.Drawing.Size(126, 61);
            this.fpOCNCRealizace.TabIndex = 5;
            this.toolTip.SetToolTipTitle(this.fpOCNCRealizace, "");
            this.fpOCNCRealizace.TopText = "Zobrazeni";
            // 
            // fpOCNC
            // 
            this.fpOCNC.ButtonText = "OC/NC";
            this.fpOCNC.C1Command = null;
            this.fpOCNC.Checked = true;
            this.fpOCNC.DropDown = false;
            this.fpOCNC.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fpOCNC.IsSplited = false;
            this.fpOCNC.Location = new System.Drawing.Point(2, 0);
            this.fpOCNC.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.fpOCNC.MyEnabled = true;
            this.fpOCNC.Name = "fpOCNC";
            this.fpOCNC.Size = new System.Drawing.Size(40, 29);
            this.fpOCNC.TabIndex = 2;
            this.fpOCNC.Tag = "";
            this.fpOCNC.Text = "OC/NC";
            this.fpOCNC.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.fpOCNC.ToolBarButtonAkce = "ocnc";
            this.fpOCNC.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTipTitle(this.fpOCNC, "");
            this.fpOCNC.UseVisualStyleBackColor = true;
            // 
            // fpReOC
            // 
            this.fpReOC.ButtonText = "Če/OC";
            this.fpReOC.C1Command = null;
            this.fpReOC.Checked = false;
            this.fpReOC.DropDown = false;
            this.fpReOC.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fpReOC.IsSplited = false;
            this.fpReOC.Location = new System.Drawing.Point(44, 0);
            this.fpReOC.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.fpReOC.MyEnabled = true;
            this.fpReOC.Name = "fpReOC";
            this.fpReOC.Size = new System.Drawing.Size(40, 29);
            this.fpReOC.TabIndex = 2;
            this.fpReOC.Tag = "";
            this.fpReOC.Text = "Če/OC";
            this.fpReOC.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.fpReOC.ToolBarButtonAkce = "roc";
            this.fpReOC.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTipTitle(this.fpReOC, "");
            this.fpReOC.UseVisualStyleBackColor = true;
            // 
            // fpReNC
            // 
            this.fpReNC.ButtonText = "Če/NC";
            this.fpReNC.C1Command = null;
            this.fpReNC.Checked = false;
            this.fpReNC.DropDown = false;
            this.fpReNC.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fpReNC.IsSplited = false;
            this.fpReNC.Location = new System.Drawing.Point(86, 0);
            this.fpReNC.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.fpReNC.MyEnabled = true;
            this.fpReNC.Name = "fpReNC";
            this.fpReNC.Size = new System.Drawing.Size(40, 29);
            this.fpReNC.TabIndex = 2;
            this.fpReNC.Tag = "";
            this.fpReNC.Text = "Če/NC";
            this.fpReNC.ToolBarButton = AspeClient.Tools.ToolBarButton.Vzdy;
            this.fpReNC.ToolBarButtonAkce = "rnc";
            this.fpReNC.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTipTitle(this.fpReNC, "");
            this.fpReNC.UseVisualStyleBackColor = true;
            // 
            // modulTechModelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "modulTechModelControl";
            this.helpProvider.SetShowHelp(this, false);
            this.toolTip.SetToolTipTitle(this, "");
            this.tcPravy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            this.MenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
