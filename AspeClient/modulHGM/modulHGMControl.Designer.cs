using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulHGM
{
  public partial class modulHGMControl : AspeClient.Tools.AspeControl, AspeClient.Tools.IAspeModul
  {
    private void InitializeComponent()
    {
      this.bpKrokZpet = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
      this.menuButtonUndo = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.c1CommandMenuUndo = new C1.Win.C1Command.C1CommandMenu();
      this.menuButtonRedo = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.c1CommandMenuRedo = new C1.Win.C1Command.C1CommandMenu();
      this.tpGantt = new System.Windows.Forms.TabPage();
      this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
      this.ganttChart = new WpfAspeControls.GanttChart.GanttChart();
      this.tpFinPlan = new System.Windows.Forms.TabPage();
      this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
      this.finPlanControl = new WpfAspeControls.FinPlan.FinancniPlan.FinPlanControl();
      this.bpHGMZobrazeni = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
      this.menuButtonZobrazeniCen = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonKritCesta = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonPorovFinPlan = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonPorovnaniSPlanem = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonShowOutOfDate = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonShowChanged = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonDelayLine = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonSlack = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonPoints = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.bpHGMMeritko = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
      this.menuButtonDen = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonTyden = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonMesic = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonCtvrtleti = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonRok = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.bpHGMFaze = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
      this.menuButtonPlan = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.menuButtonRealizace = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.buttonPanel_DMS = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
      this.but_referencovaneDokumenty = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
      this.tcPravy.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
      this.c1CommandDockAspe.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
      this.MenuPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.tpGantt.SuspendLayout();
      this.tpFinPlan.SuspendLayout();
      this.SuspendLayout();
      // 
      // LevyPanel
      // 
      this.helpProvider.SetShowHelp(this.LevyPanel, false);
      this.LevyPanel.Size = new System.Drawing.Size(300, 538);
      this.toolTip.SetToolTipTitle(this.LevyPanel, "");
      // 
      // tcPravy
      // 
      this.tcPravy.Controls.Add(this.tpGantt);
      this.tcPravy.Controls.Add(this.tpFinPlan);
      this.tcPravy.Margin = new System.Windows.Forms.Padding(0);
      this.tcPravy.Padding = new System.Drawing.Point(0, 0);
      this.helpProvider.SetShowHelp(this.tcPravy, false);
      this.tcPravy.Size = new System.Drawing.Size(983, 538);
      this.toolTip.SetToolTipTitle(this.tcPravy, "");
      this.tcPravy.SelectedIndexChanged += new System.EventHandler(this.tcPravy_SelectedIndexChanged);
      this.tcPravy.TabIndexChanged += new System.EventHandler(this.tcPravy_TabIndexChanged);
      // 
      // c1CommandDockAspe
      // 
      this.c1CommandDockAspe.Location = new System.Drawing.Point(0, 61);
      this.helpProvider.SetShowHelp(this.c1CommandDockAspe, false);
      this.c1CommandDockAspe.Size = new System.Drawing.Size(1293, 24);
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
      this.MenuPanel.Controls.Add(this.buttonPanel_DMS);
      this.MenuPanel.Controls.Add(this.bpHGMZobrazeni);
      this.MenuPanel.Controls.Add(this.bpHGMFaze);
      this.MenuPanel.Controls.Add(this.bpHGMMeritko);
      this.MenuPanel.Controls.Add(this.bpKrokZpet);
      this.MenuPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.MenuPanel.Size = new System.Drawing.Size(1293, 61);
      this.toolTip.SetToolTipTitle(this.MenuPanel, "");
      // 
      // splitter1
      // 
      this.splitter1.Location = new System.Drawing.Point(300, 1);
      this.helpProvider.SetShowHelp(this.splitter1, false);
      this.splitter1.Size = new System.Drawing.Size(9, 538);
      this.toolTip.SetToolTipTitle(this.splitter1, "");
      // 
      // bpKrokZpet
      // 
      this.bpKrokZpet.AllowDrop = true;
      this.bpKrokZpet.AssociatedSpliter = null;
      this.bpKrokZpet.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.bpKrokZpet.Buttons.Add(this.menuButtonUndo);
      this.bpKrokZpet.Buttons.Add(this.menuButtonRedo);
      this.bpKrokZpet.Dock = System.Windows.Forms.DockStyle.Left;
      this.bpKrokZpet.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.bpKrokZpet.Index = 1;
      this.bpKrokZpet.Location = new System.Drawing.Point(0, 0);
      this.bpKrokZpet.Margin = new System.Windows.Forms.Padding(0);
      this.bpKrokZpet.MinimumSize = new System.Drawing.Size(31, 0);
      this.bpKrokZpet.Name = "bpKrokZpet";
      this.bpKrokZpet.Size = new System.Drawing.Size(90, 61);
      this.bpKrokZpet.TabIndex = 1;
      this.toolTip.SetToolTipTitle(this.bpKrokZpet, "");
      this.bpKrokZpet.TopText = "Krok zpět";
      // 
      // menuButtonUndo
      // 
      this.menuButtonUndo.ButtonText = null;
      this.menuButtonUndo.C1Command = this.c1CommandMenuUndo;
      this.menuButtonUndo.Checked = false;
      this.menuButtonUndo.DropDown = true;
      this.menuButtonUndo.Image = global::modulHGM.Properties.Resources.undo;
      this.menuButtonUndo.IsSplited = true;
      this.menuButtonUndo.Location = new System.Drawing.Point(2, 0);
      this.menuButtonUndo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonUndo.MyEnabled = true;
      this.menuButtonUndo.Name = "menuButtonUndo";
      this.menuButtonUndo.Size = new System.Drawing.Size(43, 29);
      this.menuButtonUndo.TabIndex = 2;
      this.menuButtonUndo.Text = "menuButtonUndo";
      this.menuButtonUndo.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonUndo.ToolBarButtonAkce = "BackUpUndo";
      this.menuButtonUndo.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonUndo, "Zpět");
      this.toolTip.SetToolTipTitle(this.menuButtonUndo, "");
      this.menuButtonUndo.UseVisualStyleBackColor = true;
      // 
      // c1CommandMenuUndo
      // 
      this.c1CommandMenuUndo.DropDown = true;
      this.c1CommandMenuUndo.Name = "c1CommandMenuUndo";
      this.c1CommandMenuUndo.UserData = AspeClient.Tools.ToolBarButton.BackUp;
      this.c1CommandMenuUndo.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandMenuUndo_Click);
      // 
      // menuButtonRedo
      // 
      this.menuButtonRedo.ButtonText = null;
      this.menuButtonRedo.C1Command = this.c1CommandMenuRedo;
      this.menuButtonRedo.Checked = false;
      this.menuButtonRedo.DropDown = true;
      this.menuButtonRedo.Image = global::modulHGM.Properties.Resources.redo;
      this.menuButtonRedo.IsSplited = true;
      this.menuButtonRedo.Location = new System.Drawing.Point(47, 0);
      this.menuButtonRedo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonRedo.MyEnabled = true;
      this.menuButtonRedo.Name = "menuButtonRedo";
      this.menuButtonRedo.Size = new System.Drawing.Size(43, 29);
      this.menuButtonRedo.TabIndex = 2;
      this.menuButtonRedo.Text = "menuButtonRedo";
      this.menuButtonRedo.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonRedo.ToolBarButtonAkce = "BackUpRedo";
      this.menuButtonRedo.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonRedo, "Vpřed");
      this.toolTip.SetToolTipTitle(this.menuButtonRedo, "");
      this.menuButtonRedo.UseVisualStyleBackColor = true;
      // 
      // c1CommandMenuRedo
      // 
      this.c1CommandMenuRedo.DropDown = true;
      this.c1CommandMenuRedo.Name = "c1CommandMenuRedo";
      this.c1CommandMenuRedo.UserData = AspeClient.Tools.ToolBarButton.BackUp;
      this.c1CommandMenuRedo.Click += new C1.Win.C1Command.ClickEventHandler(this.C1CommandMenuRedo_Click);
      // 
      // tpGantt
      // 
      this.tpGantt.BackColor = System.Drawing.SystemColors.Control;
      this.tpGantt.Controls.Add(this.elementHost1);
      this.tpGantt.ImageIndex = 2;
      this.tpGantt.Location = new System.Drawing.Point(4, 44);
      this.tpGantt.Name = "tpGantt";
      this.tpGantt.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
      this.tpGantt.Size = new System.Drawing.Size(975, 490);
      this.tpGantt.TabIndex = 0;
      this.tpGantt.Text = "   Gantt   ";
      this.toolTip.SetToolTipTitle(this.tpGantt, "");
      // 
      // elementHost1
      // 
      this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.elementHost1.Location = new System.Drawing.Point(0, 8);
      this.elementHost1.Name = "elementHost1";
      this.elementHost1.Size = new System.Drawing.Size(975, 482);
      this.elementHost1.TabIndex = 0;
      this.elementHost1.Text = "elementHost1";
      this.toolTip.SetToolTipTitle(this.elementHost1, "");
      this.elementHost1.Child = this.ganttChart;
      // 
      // tpFinPlan
      // 
      this.tpFinPlan.BackColor = System.Drawing.SystemColors.Control;
      this.tpFinPlan.Controls.Add(this.elementHost2);
      this.tpFinPlan.Location = new System.Drawing.Point(4, 44);
      this.tpFinPlan.Name = "tpFinPlan";
      this.tpFinPlan.Size = new System.Drawing.Size(502, 551);
      this.tpFinPlan.TabIndex = 1;
      this.tpFinPlan.Text = "   Finanční plán";
      this.toolTip.SetToolTipTitle(this.tpFinPlan, "");
      this.tpFinPlan.Enter += new System.EventHandler(this.tpFinPlan_Enter);
      // 
      // elementHost2
      // 
      this.elementHost2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.elementHost2.Location = new System.Drawing.Point(0, 0);
      this.elementHost2.Name = "elementHost2";
      this.elementHost2.Size = new System.Drawing.Size(502, 551);
      this.elementHost2.TabIndex = 0;
      this.elementHost2.Text = "elementHost2";
      this.toolTip.SetToolTipTitle(this.elementHost2, "");
      this.elementHost2.Child = this.finPlanControl;
      // 
      // bpHGMZobrazeni
      // 
      this.bpHGMZobrazeni.AllowDrop = true;
      this.bpHGMZobrazeni.AssociatedSpliter = null;
      this.bpHGMZobrazeni.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonZobrazeniCen);
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonKritCesta);
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonPorovFinPlan);
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonPorovnaniSPlanem);
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonShowOutOfDate);
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonShowChanged);
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonDelayLine);
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonSlack);
      this.bpHGMZobrazeni.Buttons.Add(this.menuButtonPoints);
      this.bpHGMZobrazeni.Dock = System.Windows.Forms.DockStyle.Left;
      this.bpHGMZobrazeni.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.bpHGMZobrazeni.Index = 4;
      this.bpHGMZobrazeni.Location = new System.Drawing.Point(307, 0);
      this.bpHGMZobrazeni.Margin = new System.Windows.Forms.Padding(0);
      this.bpHGMZobrazeni.MinimumSize = new System.Drawing.Size(31, 0);
      this.bpHGMZobrazeni.Name = "bpHGMZobrazeni";
      this.helpProvider.SetShowHelp(this.bpHGMZobrazeni, true);
      this.bpHGMZobrazeni.Size = new System.Drawing.Size(279, 61);
      this.bpHGMZobrazeni.TabIndex = 3;
      this.toolTip.SetToolTipTitle(this.bpHGMZobrazeni, "");
      this.bpHGMZobrazeni.TopText = "Zobrazeni";
      // 
      // menuButtonZobrazeniCen
      // 
      this.menuButtonZobrazeniCen.ButtonText = null;
      this.menuButtonZobrazeniCen.C1Command = null;
      this.menuButtonZobrazeniCen.Checked = false;
      this.menuButtonZobrazeniCen.DropDown = false;
      this.menuButtonZobrazeniCen.Image = global::modulHGM.Properties.Resources.aspe_ikony_cena;
      this.menuButtonZobrazeniCen.IsSplited = false;
      this.menuButtonZobrazeniCen.Location = new System.Drawing.Point(2, 0);
      this.menuButtonZobrazeniCen.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonZobrazeniCen.MyEnabled = true;
      this.menuButtonZobrazeniCen.Name = "menuButtonZobrazeniCen";
      this.menuButtonZobrazeniCen.Size = new System.Drawing.Size(29, 29);
      this.menuButtonZobrazeniCen.TabIndex = 2;
      this.menuButtonZobrazeniCen.Text = "ZobrazeniCen";
      this.menuButtonZobrazeniCen.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonZobrazeniCen.ToolBarButtonAkce = "HGMZobrazeniCen";
      this.menuButtonZobrazeniCen.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonZobrazeniCen, "Zobrazovat ceny");
      this.toolTip.SetToolTipTitle(this.menuButtonZobrazeniCen, "");
      this.menuButtonZobrazeniCen.UseVisualStyleBackColor = true;
      // 
      // menuButtonKritCesta
      // 
      this.menuButtonKritCesta.ButtonText = null;
      this.menuButtonKritCesta.C1Command = null;
      this.menuButtonKritCesta.Checked = false;
      this.menuButtonKritCesta.DropDown = false;
      this.menuButtonKritCesta.Image = global::modulHGM.Properties.Resources.nutnedatum;
      this.menuButtonKritCesta.IsSplited = false;
      this.menuButtonKritCesta.Location = new System.Drawing.Point(33, 0);
      this.menuButtonKritCesta.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonKritCesta.MyEnabled = true;
      this.menuButtonKritCesta.Name = "menuButtonKritCesta";
      this.menuButtonKritCesta.Size = new System.Drawing.Size(29, 29);
      this.menuButtonKritCesta.TabIndex = 2;
      this.menuButtonKritCesta.Text = "menuButtonKritCesta";
      this.menuButtonKritCesta.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonKritCesta.ToolBarButtonAkce = "HGMKritCesta";
      this.menuButtonKritCesta.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonKritCesta, "Kritická cesta");
      this.toolTip.SetToolTipTitle(this.menuButtonKritCesta, "");
      this.menuButtonKritCesta.UseVisualStyleBackColor = true;
      // 
      // menuButtonPorovFinPlan
      // 
      this.menuButtonPorovFinPlan.ButtonText = null;
      this.menuButtonPorovFinPlan.C1Command = null;
      this.menuButtonPorovFinPlan.Checked = false;
      this.menuButtonPorovFinPlan.DropDown = false;
      this.menuButtonPorovFinPlan.Image = global::modulHGM.Properties.Resources.comapre;
      this.menuButtonPorovFinPlan.IsSplited = false;
      this.menuButtonPorovFinPlan.Location = new System.Drawing.Point(64, 0);
      this.menuButtonPorovFinPlan.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonPorovFinPlan.MyEnabled = true;
      this.menuButtonPorovFinPlan.Name = "menuButtonPorovFinPlan";
      this.menuButtonPorovFinPlan.Size = new System.Drawing.Size(29, 29);
      this.menuButtonPorovFinPlan.TabIndex = 2;
      this.menuButtonPorovFinPlan.Text = "menuButtonPorovFinPlan";
      this.menuButtonPorovFinPlan.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonPorovFinPlan.ToolBarButtonAkce = "HGMPorovFinPlan";
      this.menuButtonPorovFinPlan.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonPorovFinPlan, "Porovnání finančního plánu");
      this.toolTip.SetToolTipTitle(this.menuButtonPorovFinPlan, "");
      this.menuButtonPorovFinPlan.UseVisualStyleBackColor = true;
      // 
      // menuButtonPorovnaniSPlanem
      // 
      this.menuButtonPorovnaniSPlanem.ButtonText = null;
      this.menuButtonPorovnaniSPlanem.C1Command = null;
      this.menuButtonPorovnaniSPlanem.Checked = false;
      this.menuButtonPorovnaniSPlanem.DropDown = false;
      this.menuButtonPorovnaniSPlanem.Image = global::modulHGM.Properties.Resources.comapre2;
      this.menuButtonPorovnaniSPlanem.IsSplited = false;
      this.menuButtonPorovnaniSPlanem.Location = new System.Drawing.Point(95, 0);
      this.menuButtonPorovnaniSPlanem.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonPorovnaniSPlanem.MyEnabled = true;
      this.menuButtonPorovnaniSPlanem.Name = "menuButtonPorovnaniSPlanem";
      this.menuButtonPorovnaniSPlanem.Size = new System.Drawing.Size(29, 29);
      this.menuButtonPorovnaniSPlanem.TabIndex = 2;
      this.menuButtonPorovnaniSPlanem.Text = "Porovnat plán (As Planned) a skutečnost (As Built)";
      this.menuButtonPorovnaniSPlanem.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonPorovnaniSPlanem.ToolBarButtonAkce = "HGMPorovananiSPLanem";
      this.menuButtonPorovnaniSPlanem.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonPorovnaniSPlanem, "Porovnat plán (as planned) a skutečnost (as built)");
      this.toolTip.SetToolTipTitle(this.menuButtonPorovnaniSPlanem, "");
      this.menuButtonPorovnaniSPlanem.UseVisualStyleBackColor = true;
      // 
      // menuButtonShowOutOfDate
      // 
      this.menuButtonShowOutOfDate.ButtonText = null;
      this.menuButtonShowOutOfDate.C1Command = null;
      this.menuButtonShowOutOfDate.Checked = false;
      this.menuButtonShowOutOfDate.DropDown = false;
      this.menuButtonShowOutOfDate.Image = global::modulHGM.Properties.Resources.ShowOutOfDate;
      this.menuButtonShowOutOfDate.IsSplited = false;
      this.menuButtonShowOutOfDate.Location = new System.Drawing.Point(126, 0);
      this.menuButtonShowOutOfDate.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonShowOutOfDate.MyEnabled = true;
      this.menuButtonShowOutOfDate.Name = "menuButtonShowOutOfDate";
      this.menuButtonShowOutOfDate.Size = new System.Drawing.Size(29, 29);
      this.menuButtonShowOutOfDate.TabIndex = 2;
      this.menuButtonShowOutOfDate.Text = "Zvýraznit zpoždění";
      this.menuButtonShowOutOfDate.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonShowOutOfDate.ToolBarButtonAkce = "ShowOutOfDate";
      this.menuButtonShowOutOfDate.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonShowOutOfDate, "Zvýraznit zpoždění");
      this.toolTip.SetToolTipTitle(this.menuButtonShowOutOfDate, "");
      this.menuButtonShowOutOfDate.UseVisualStyleBackColor = true;
      // 
      // menuButtonShowChanged
      // 
      this.menuButtonShowChanged.ButtonText = null;
      this.menuButtonShowChanged.C1Command = null;
      this.menuButtonShowChanged.Checked = false;
      this.menuButtonShowChanged.DropDown = false;
      this.menuButtonShowChanged.Image = global::modulHGM.Properties.Resources.changed;
      this.menuButtonShowChanged.IsSplited = false;
      this.menuButtonShowChanged.Location = new System.Drawing.Point(157, 0);
      this.menuButtonShowChanged.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonShowChanged.MyEnabled = true;
      this.menuButtonShowChanged.Name = "menuButtonShowChanged";
      this.menuButtonShowChanged.Size = new System.Drawing.Size(29, 29);
      this.menuButtonShowChanged.TabIndex = 2;
      this.menuButtonShowChanged.Text = "Zobraz pouze změněné";
      this.menuButtonShowChanged.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonShowChanged.ToolBarButtonAkce = "ShowChanged";
      this.menuButtonShowChanged.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonShowChanged, "Zobraz pouze změněné");
      this.toolTip.SetToolTipTitle(this.menuButtonShowChanged, "");
      this.menuButtonShowChanged.UseVisualStyleBackColor = true;
      // 
      // menuButtonDelayLine
      // 
      this.menuButtonDelayLine.ButtonText = null;
      this.menuButtonDelayLine.C1Command = null;
      this.menuButtonDelayLine.Checked = false;
      this.menuButtonDelayLine.DropDown = false;
      this.menuButtonDelayLine.Image = global::modulHGM.Properties.Resources.delayline;
      this.menuButtonDelayLine.IsSplited = false;
      this.menuButtonDelayLine.Location = new System.Drawing.Point(188, 0);
      this.menuButtonDelayLine.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonDelayLine.MyEnabled = true;
      this.menuButtonDelayLine.Name = "menuButtonDelayLine";
      this.menuButtonDelayLine.Size = new System.Drawing.Size(29, 29);
      this.menuButtonDelayLine.TabIndex = 2;
      this.menuButtonDelayLine.Text = "Ukazatel průběhu";
      this.menuButtonDelayLine.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonDelayLine.ToolBarButtonAkce = "HGMDelayLine";
      this.menuButtonDelayLine.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonDelayLine, "Ukazatel průběhu");
      this.toolTip.SetToolTipTitle(this.menuButtonDelayLine, "");
      this.menuButtonDelayLine.UseVisualStyleBackColor = true;
      // 
      // menuButtonSlack
      // 
      this.menuButtonSlack.ButtonText = null;
      this.menuButtonSlack.C1Command = null;
      this.menuButtonSlack.Checked = false;
      this.menuButtonSlack.DropDown = false;
      this.menuButtonSlack.Image = global::modulHGM.Properties.Resources.slack;
      this.menuButtonSlack.IsSplited = false;
      this.menuButtonSlack.Location = new System.Drawing.Point(219, 0);
      this.menuButtonSlack.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonSlack.MyEnabled = true;
      this.menuButtonSlack.Name = "menuButtonSlack";
      this.menuButtonSlack.Size = new System.Drawing.Size(29, 29);
      this.menuButtonSlack.TabIndex = 2;
      this.menuButtonSlack.Text = "Časová rezerva";
      this.menuButtonSlack.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonSlack.ToolBarButtonAkce = "HGMSlack";
      this.menuButtonSlack.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonSlack, "Časová rezerva");
      this.toolTip.SetToolTipTitle(this.menuButtonSlack, "");
      this.menuButtonSlack.UseVisualStyleBackColor = true;
      // 
      // menuButtonPoints
      // 
      this.menuButtonPoints.ButtonText = null;
      this.menuButtonPoints.C1Command = null;
      this.menuButtonPoints.Checked = false;
      this.menuButtonPoints.DropDown = false;
      this.menuButtonPoints.Image = global::modulHGM.Properties.Resources.points;
      this.menuButtonPoints.IsSplited = false;
      this.menuButtonPoints.Location = new System.Drawing.Point(250, 0);
      this.menuButtonPoints.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonPoints.MyEnabled = true;
      this.menuButtonPoints.Name = "menuButtonPoints";
      this.menuButtonPoints.Size = new System.Drawing.Size(29, 29);
      this.menuButtonPoints.TabIndex = 2;
      this.menuButtonPoints.Text = "Významné body";
      this.menuButtonPoints.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonPoints.ToolBarButtonAkce = "HGMPoints";
      this.menuButtonPoints.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonPoints, "Významné body");
      this.toolTip.SetToolTipTitle(this.menuButtonPoints, "");
      this.menuButtonPoints.UseVisualStyleBackColor = true;
      // 
      // bpHGMMeritko
      // 
      this.bpHGMMeritko.AllowDrop = true;
      this.bpHGMMeritko.AssociatedSpliter = null;
      this.bpHGMMeritko.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.bpHGMMeritko.Buttons.Add(this.menuButtonDen);
      this.bpHGMMeritko.Buttons.Add(this.menuButtonTyden);
      this.bpHGMMeritko.Buttons.Add(this.menuButtonMesic);
      this.bpHGMMeritko.Buttons.Add(this.menuButtonCtvrtleti);
      this.bpHGMMeritko.Buttons.Add(this.menuButtonRok);
      this.bpHGMMeritko.Dock = System.Windows.Forms.DockStyle.Left;
      this.bpHGMMeritko.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.bpHGMMeritko.Index = 2;
      this.bpHGMMeritko.Location = new System.Drawing.Point(90, 0);
      this.bpHGMMeritko.Margin = new System.Windows.Forms.Padding(0);
      this.bpHGMMeritko.MinimumSize = new System.Drawing.Size(31, 0);
      this.bpHGMMeritko.Name = "bpHGMMeritko";
      this.bpHGMMeritko.Size = new System.Drawing.Size(155, 61);
      this.bpHGMMeritko.TabIndex = 2;
      this.toolTip.SetToolTipTitle(this.bpHGMMeritko, "");
      this.bpHGMMeritko.TopText = "Měřítko";
      // 
      // menuButtonDen
      // 
      this.menuButtonDen.ButtonText = null;
      this.menuButtonDen.C1Command = null;
      this.menuButtonDen.Checked = true;
      this.menuButtonDen.DropDown = false;
      this.menuButtonDen.Image = global::modulHGM.Properties.Resources.den;
      this.menuButtonDen.IsSplited = false;
      this.menuButtonDen.Location = new System.Drawing.Point(2, 0);
      this.menuButtonDen.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonDen.MyEnabled = true;
      this.menuButtonDen.Name = "menuButtonDen";
      this.menuButtonDen.Size = new System.Drawing.Size(29, 29);
      this.menuButtonDen.TabIndex = 2;
      this.menuButtonDen.Text = "Zobrazeni po dnech";
      this.menuButtonDen.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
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
      this.menuButtonTyden.Image = global::modulHGM.Properties.Resources.tyden;
      this.menuButtonTyden.IsSplited = false;
      this.menuButtonTyden.Location = new System.Drawing.Point(33, 0);
      this.menuButtonTyden.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonTyden.MyEnabled = true;
      this.menuButtonTyden.Name = "menuButtonTyden";
      this.menuButtonTyden.Size = new System.Drawing.Size(29, 29);
      this.menuButtonTyden.TabIndex = 2;
      this.menuButtonTyden.Text = "Zobrazeni po týdnech";
      this.menuButtonTyden.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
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
      this.menuButtonMesic.Image = global::modulHGM.Properties.Resources.mesic;
      this.menuButtonMesic.IsSplited = false;
      this.menuButtonMesic.Location = new System.Drawing.Point(64, 0);
      this.menuButtonMesic.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonMesic.MyEnabled = true;
      this.menuButtonMesic.Name = "menuButtonMesic";
      this.menuButtonMesic.Size = new System.Drawing.Size(29, 29);
      this.menuButtonMesic.TabIndex = 2;
      this.menuButtonMesic.Text = "Zobrazeni po měsících";
      this.menuButtonMesic.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonMesic.ToolBarButtonAkce = "HGMZobrazeni";
      this.menuButtonMesic.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonMesic, "Zobrazení po měsících");
      this.toolTip.SetToolTipTitle(this.menuButtonMesic, "");
      this.menuButtonMesic.UseVisualStyleBackColor = true;
      // 
      // menuButtonCtvrtleti
      // 
      this.menuButtonCtvrtleti.ButtonText = null;
      this.menuButtonCtvrtleti.C1Command = null;
      this.menuButtonCtvrtleti.Checked = false;
      this.menuButtonCtvrtleti.DropDown = false;
      this.menuButtonCtvrtleti.Image = global::modulHGM.Properties.Resources.kvartal;
      this.menuButtonCtvrtleti.IsSplited = false;
      this.menuButtonCtvrtleti.Location = new System.Drawing.Point(95, 0);
      this.menuButtonCtvrtleti.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonCtvrtleti.MyEnabled = true;
      this.menuButtonCtvrtleti.Name = "menuButtonCtvrtleti";
      this.menuButtonCtvrtleti.Size = new System.Drawing.Size(29, 29);
      this.menuButtonCtvrtleti.TabIndex = 2;
      this.menuButtonCtvrtleti.Text = "Zobrazeni po kvartálech";
      this.menuButtonCtvrtleti.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonCtvrtleti.ToolBarButtonAkce = "HGMZobrazeni";
      this.menuButtonCtvrtleti.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonCtvrtleti, "Zobrazení po kvartálech");
      this.toolTip.SetToolTipTitle(this.menuButtonCtvrtleti, "");
      this.menuButtonCtvrtleti.UseVisualStyleBackColor = true;
      // 
      // menuButtonRok
      // 
      this.menuButtonRok.ButtonText = null;
      this.menuButtonRok.C1Command = null;
      this.menuButtonRok.Checked = false;
      this.menuButtonRok.DropDown = false;
      this.menuButtonRok.Image = global::modulHGM.Properties.Resources.rok;
      this.menuButtonRok.IsSplited = false;
      this.menuButtonRok.Location = new System.Drawing.Point(126, 0);
      this.menuButtonRok.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonRok.MyEnabled = true;
      this.menuButtonRok.Name = "menuButtonRok";
      this.menuButtonRok.Size = new System.Drawing.Size(29, 29);
      this.menuButtonRok.TabIndex = 2;
      this.menuButtonRok.Text = "Zobrazení po letech";
      this.menuButtonRok.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonRok.ToolBarButtonAkce = "HGMZobrazeni";
      this.menuButtonRok.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonRok, "Zobrazení po letech");
      this.toolTip.SetToolTipTitle(this.menuButtonRok, "");
      this.menuButtonRok.UseVisualStyleBackColor = true;
      // 
      // bpHGMFaze
      // 
      this.bpHGMFaze.AllowDrop = true;
      this.bpHGMFaze.AssociatedSpliter = null;
      this.bpHGMFaze.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.bpHGMFaze.Buttons.Add(this.menuButtonPlan);
      this.bpHGMFaze.Buttons.Add(this.menuButtonRealizace);
      this.bpHGMFaze.Dock = System.Windows.Forms.DockStyle.Left;
      this.bpHGMFaze.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.bpHGMFaze.Index = 3;
      this.bpHGMFaze.Location = new System.Drawing.Point(245, 0);
      this.bpHGMFaze.Margin = new System.Windows.Forms.Padding(0);
      this.bpHGMFaze.MinimumSize = new System.Drawing.Size(31, 0);
      this.bpHGMFaze.Name = "bpHGMFaze";
      this.bpHGMFaze.Size = new System.Drawing.Size(62, 61);
      this.bpHGMFaze.TabIndex = 2;
      this.toolTip.SetToolTipTitle(this.bpHGMFaze, "");
      this.bpHGMFaze.TopText = "Fáze";
      // 
      // menuButtonPlan
      // 
      this.menuButtonPlan.ButtonText = null;
      this.menuButtonPlan.C1Command = null;
      this.menuButtonPlan.Checked = true;
      this.menuButtonPlan.DropDown = false;
      this.menuButtonPlan.Image = global::modulHGM.Properties.Resources.aspe_ikony_P;
      this.menuButtonPlan.IsSplited = false;
      this.menuButtonPlan.Location = new System.Drawing.Point(2, 0);
      this.menuButtonPlan.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonPlan.MyEnabled = true;
      this.menuButtonPlan.Name = "menuButtonPlan";
      this.menuButtonPlan.Size = new System.Drawing.Size(29, 29);
      this.menuButtonPlan.TabIndex = 2;
      this.menuButtonPlan.Text = "Zobrazení jako Plán (\"As planned\")";
      this.menuButtonPlan.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonPlan.ToolBarButtonAkce = "HGMFaze";
      this.menuButtonPlan.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonPlan, "Zobrazení jako Plán (\"As planned\")");
      this.toolTip.SetToolTipTitle(this.menuButtonPlan, "");
      this.menuButtonPlan.UseVisualStyleBackColor = true;
      // 
      // menuButtonRealizace
      // 
      this.menuButtonRealizace.ButtonText = null;
      this.menuButtonRealizace.C1Command = null;
      this.menuButtonRealizace.Checked = false;
      this.menuButtonRealizace.DropDown = false;
      this.menuButtonRealizace.Image = global::modulHGM.Properties.Resources.aspe_ikony_R;
      this.menuButtonRealizace.IsSplited = false;
      this.menuButtonRealizace.Location = new System.Drawing.Point(33, 0);
      this.menuButtonRealizace.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.menuButtonRealizace.MyEnabled = true;
      this.menuButtonRealizace.Name = "menuButtonRealizace";
      this.menuButtonRealizace.Size = new System.Drawing.Size(29, 29);
      this.menuButtonRealizace.TabIndex = 2;
      this.menuButtonRealizace.Text = "Zobrazení jako Realizace (\"As built\")";
      this.menuButtonRealizace.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.menuButtonRealizace.ToolBarButtonAkce = "HGMFaze";
      this.menuButtonRealizace.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTip(this.menuButtonRealizace, "Zobrazení jako Realizace (\"As built\")");
      this.toolTip.SetToolTipTitle(this.menuButtonRealizace, "");
      this.menuButtonRealizace.UseVisualStyleBackColor = true;
      // 
      // buttonPanel_DMS
      // 
      this.buttonPanel_DMS.AllowDrop = true;
      this.buttonPanel_DMS.AssociatedSpliter = null;
      this.buttonPanel_DMS.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.buttonPanel_DMS.Buttons.Add(this.but_referencovaneDokumenty);
      this.buttonPanel_DMS.Dock = System.Windows.Forms.DockStyle.Left;
      this.buttonPanel_DMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.buttonPanel_DMS.Index = 6;
      this.buttonPanel_DMS.Location = new System.Drawing.Point(586, 0);
      this.buttonPanel_DMS.Margin = new System.Windows.Forms.Padding(0);
      this.buttonPanel_DMS.MinimumSize = new System.Drawing.Size(31, 0);
      this.buttonPanel_DMS.Name = "buttonPanel_DMS";
      this.helpProvider.SetShowHelp(this.buttonPanel_DMS, true);
      this.buttonPanel_DMS.Size = new System.Drawing.Size(31, 61);
      this.buttonPanel_DMS.TabIndex = 5;
      this.toolTip.SetToolTipTitle(this.buttonPanel_DMS, "");
      this.buttonPanel_DMS.TopText = "";
      // 
      // but_referencovaneDokumenty
      // 
      this.but_referencovaneDokumenty.ButtonText = null;
      this.but_referencovaneDokumenty.C1Command = null;
      this.but_referencovaneDokumenty.Checked = false;
      this.but_referencovaneDokumenty.DropDown = false;
      this.but_referencovaneDokumenty.Image = global::modulHGM.Properties.Resources.dms;
      this.but_referencovaneDokumenty.IsSplited = false;
      this.but_referencovaneDokumenty.Location = new System.Drawing.Point(2, 0);
      this.but_referencovaneDokumenty.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.but_referencovaneDokumenty.MyEnabled = true;
      this.but_referencovaneDokumenty.Name = "but_referencovaneDokumenty";
      this.but_referencovaneDokumenty.Size = new System.Drawing.Size(29, 29);
      this.but_referencovaneDokumenty.TabIndex = 2;
      this.but_referencovaneDokumenty.Text = "Referencované dokumenty";
      this.but_referencovaneDokumenty.ToolBarButton = AspeClient.Tools.ToolBarButton.BackUp;
      this.but_referencovaneDokumenty.ToolBarButtonAkce = "RefDok";
      this.but_referencovaneDokumenty.ToolBarButtonAkceSlider = null;
      this.toolTip.SetToolTipTitle(this.but_referencovaneDokumenty, "");
      this.but_referencovaneDokumenty.UseVisualStyleBackColor = true;
      // 
      // modulHGMControl
      // 
      this.Name = "modulHGMControl";
      this.helpProvider.SetShowHelp(this, false);
      this.Size = new System.Drawing.Size(1293, 624);
      this.toolTip.SetToolTipTitle(this, "");
      this.tcPravy.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
      this.c1CommandDockAspe.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
      this.MenuPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.tpGantt.ResumeLayout(false);
      this.tpFinPlan.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
