using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using Crownwood.Magic.Menus;

namespace AspeClient
{
	public partial class AppForm : AspeClient.Tools.AspeBaseForm
	{
        /// <summary>
        /// Stop commands start disabled; timer1 fires every 10 seconds from construction onward.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppForm));
            AspeClient.ModulBarButton modulBarButton1 = new AspeClient.ModulBarButton();
            AspeClient.ModulBarButton modulBarButton2 = new AspeClient.ModulBarButton();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarTeldarelStop = new System.Windows.Forms.StatusBarPanel();
            this.sbpInfo = new System.Windows.Forms.StatusBarPanel();
            this.sbpUzivatel = new System.Windows.Forms.StatusBarPanel();
            this.sbpVerze = new System.Windows.Forms.StatusBarPanel();
            this.mcOnlineHelp = new Crownwood.Magic.Menus.MenuCommand();
            this.mcMain = new System.Windows.Forms.Panel();
            this.btnOdhlasit = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ciselnikyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.organizaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.typySubdodavekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.typyUtvaruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kodyBankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kurzyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inflaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ikonyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.financniZdrojeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stavebniDilToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MJToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zatrideniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cPVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cZCPAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jKSOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specifikaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.katZBVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kategorieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.typyZatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.skupinyZBVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.kalkulacniVzorecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seznamMatricToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seznamPolozekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.krycíListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seznamMatricToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.seznamPoloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.souhrnnyRozToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seznamMatricToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.seznamPoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monitoringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.dokumentyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vzorceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odpadyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.SPPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nastaveniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.admToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.napovedaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.obsahToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rejstrikayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.navodyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.informaceOLicenciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCommand3 = new Crownwood.Magic.Menus.MenuCommand();
            this.aspeControl1 = new AspeClient.Tools.AspeControl();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1comPredchozi = new C1.Win.C1Command.C1Command();
            this.c1comPrvni = new C1.Win.C1Command.C1Command();
            this.c1comPosledni = new C1.Win.C1Command.C1Command();
            this.c1comNasledujici = new C1.Win.C1Command.C1Command();
            this.c1comNovy = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1 = new C1.Win.C1Command.C1Command();
            this.c1comUlozit = new C1.Win.C1Command.C1Command();
            this.c1comSmazat = new C1.Win.C1Command.C1Command();
            this.c1comAktualizovat = new C1.Win.C1Command.C1Command();
            this.c1comTisk = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command3 = new C1.Win.C1Command.C1Command();
            this.c1comAkce = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command2 = new C1.Win.C1Command.C1Command();
            this.c1comKopie = new C1.Win.C1Command.C1Command();
            this.c1comStopTlacitko = new C1.Win.C1Command.C1Command();
            this.c1comPravaStop = new C1.Win.C1Command.C1Command();
            this.c1comNahratSPPTeldarelStop = new C1.Win.C1Command.C1Command();
            this.c1comRozvazovani = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1comTiskOblibene = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.modulBar1 = new AspeClient.ModulBar();
            this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonPanelHlavni = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonPrvni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonPredchozi = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonNasledujici = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonPosledni = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonNovy = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonKopie = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonUlozit = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonSmazat = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonAktualizovat = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonTisk = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonTiskOblibene = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonAkce = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonStop = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonPravaStop = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonSPPTeldarelStop = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonRozvazani = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.butWF = new System.Windows.Forms.Button();
            this.but_DMS = new System.Windows.Forms.Button();
            this.btDZ = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarTeldarelStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpUzivatel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpVerze)).BeginInit();
            this.mcMain.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 200;
            this.toolTip.ReshowDelay = 100;
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarTeldarelStop,
            this.sbpInfo,
            this.sbpUzivatel,
            this.sbpVerze});
            this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
            this.statusBar1.ShowPanels = true;
            this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            this.statusBar1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.statusBar1_MouseClick);
            // 
            // statusBarTeldarelStop
            // 
            resources.ApplyResources(this.statusBarTeldarelStop, "statusBarTeldarelStop");
            // 
            // sbpInfo
            // 
            this.sbpInfo.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.sbpInfo.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
            resources.ApplyResources(this.sbpInfo, "sbpInfo");
            // 
            // sbpUzivatel
            // 
            this.sbpUzivatel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            resources.ApplyResources(this.sbpUzivatel, "sbpUzivatel");
            // 
            // sbpVerze
            // 
            this.sbpVerze.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            resources.ApplyResources(this.sbpVerze, "sbpVerze");
            // 
            // mcOnlineHelp
            // 
            resources.ApplyResources(this.mcOnlineHelp, "mcOnlineHelp");
            this.mcOnlineHelp.Click += new System.EventHandler(this.mcOnlineHelp_Click);
            // 
            // mcMain
            // 
            this.mcMain.Controls.Add(this.btnOdhlasit);
            this.mcMain.Controls.Add(this.menuStrip1);
            resources.ApplyResources(this.mcMain, "mcMain");
            this.mcMain.Name = "mcMain";
            this.helpProvider.SetShowHelp(this.mcMain, ((bool)(resources.GetObject("mcMain.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.mcMain, resources.GetString("mcMain.ToolTipTitle"));
            // 
            // btnOdhlasit
            // 
            resources.ApplyResources(this.btnOdhlasit, "btnOdhlasit");
            this.btnOdhlasit.FlatAppearance.BorderSize = 0;
            this.btnOdhlasit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnOdhlasit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.btnOdhlasit.Name = "btnOdhlasit";
            this.helpProvider.SetShowHelp(this.btnOdhlasit, ((bool)(resources.GetObject("btnOdhlasit.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnOdhlasit, resources.GetString("btnOdhlasit.ToolTipTitle"));
            this.btnOdhlasit.UseVisualStyleBackColor = true;
            this.btnOdhlasit.Click += new System.EventHandler(this.button1_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ciselnikyToolStripMenuItem,
            this.nastaveniToolStripMenuItem,
            this.napovedaToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            this.helpProvider.SetShowHelp(this.menuStrip1, ((bool)(resources.GetObject("menuStrip1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.menuStrip1, resources.GetString("menuStrip1.ToolTipTitle"));
            // 
            // ciselnikyToolStripMenuItem
            // 
            this.ciselnikyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.organizaceToolStripMenuItem,
            this.partnToolStripMenuItem,
            this.toolStripSeparator1,
            this.stavebniDilToolStripMenuItem,
            this.MJToolStripMenuItem,
            this.zatrideniToolStripMenuItem,
            this.toolStripSeparator2,
            this.kalkulacniVzorecToolStripMenuItem,
            this.krycíListToolStripMenuItem,
            this.souhrnnyRozToolStripMenuItem,
            this.monitoringToolStripMenuItem,
            this.toolStripSeparator3,
            this.dokumentyToolStripMenuItem,
            this.vzorceToolStripMenuItem,
            this.odpadyToolStripMenuItem,
            this.toolStripSeparator5,
            this.SPPToolStripMenuItem});
            this.ciselnikyToolStripMenuItem.Name = "ciselnikyToolStripMenuItem";
            resources.ApplyResources(this.ciselnikyToolStripMenuItem, "ciselnikyToolStripMenuItem");
            // 
            // organizaceToolStripMenuItem
            // 
            this.organizaceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.typySubdodavekToolStripMenuItem,
            this.typyUtvaruToolStripMenuItem,
            this.BUToolStripMenuItem,
            this.kodyBankToolStripMenuItem,
            this.menyToolStripMenuItem,
            this.kurzyToolStripMenuItem,
            this.inflaceToolStripMenuItem,
            this.zemeToolStripMenuItem,
            this.ikonyToolStripMenuItem,
            this.financniZdrojeToolStripMenuItem});
            this.organizaceToolStripMenuItem.Name = "organizaceToolStripMenuItem";
            resources.ApplyResources(this.organizaceToolStripMenuItem, "organizaceToolStripMenuItem");
            // 
            // typySubdodavekToolStripMenuItem
            // 
            this.typySubdodavekToolStripMenuItem.Name = "typySubdodavekToolStripMenuItem";
            resources.ApplyResources(this.typySubdodavekToolStripMenuItem, "typySubdodavekToolStripMenuItem");
            this.typySubdodavekToolStripMenuItem.Click += new System.EventHandler(this.typySubdodavekToolStripMenuItem_Click);
            // 
            // typyUtvaruToolStripMenuItem
            // 
            this.typyUtvaruToolStripMenuItem.Name = "typyUtvaruToolStripMenuItem";
            resources.ApplyResources(this.typyUtvaruToolStripMenuItem, "typyUtvaruToolStripMenuItem");
            this.typyUtvaruToolStripMenuItem.Click += new System.EventHandler(this.typyUtvaruToolStripMenuItem_Click);
            // 
            // BUToolStripMenuItem
            // 
            this.BUToolStripMenuItem.Name = "BUToolStripMenuItem";
            resources.ApplyResources(this.BUToolStripMenuItem, "BUToolStripMenuItem");
            this.BUToolStripMenuItem.Click += new System.EventHandler(this.BUToolStripMenuItem_Click);
            // 
            // kodyBankToolStripMenuItem
            // 
            this.kodyBankToolStripMenuItem.Name = "kodyBankToolStripMenuItem";
            resources.ApplyResources(this.kodyBankToolStripMenuItem, "kodyBankToolStripMenuItem");
            this.kodyBankToolStripMenuItem.Click += new System.EventHandler(this.kodyBankToolStripMenuItem_Click);
            // 
            // menyToolStripMenuItem
            // 
            this.menyToolStripMenuItem.Name = "menyToolStripMenuItem";
            resources.ApplyResources(this.menyToolStripMenuItem, "menyToolStripMenuItem");
            this.menyToolStripMenuItem.Click += new System.EventHandler(this.menyToolStripMenuItem_Click);
            // 
            // kurzyToolStripMenuItem
            // 
            this.kurzyToolStripMenuItem.Name = "kurzyToolStripMenuItem";
            resources.ApplyResources(this.kurzyToolStripMenuItem, "kurzyToolStripMenuItem");
            this.kurzyToolStripMenuItem.Click += new System.EventHandler(this.kurzyToolStripMenuItem_Click);
            // 
            // inflaceToolStripMenuItem
            // 
            this.inflaceToolStripMenuItem.Name = "inflaceToolStripMenuItem";
            resources.ApplyResources(this.inflaceToolStripMenuItem, "inflaceToolStripMenuItem");
            this.inflaceToolStripMenuItem.Click += new System.EventHandler(this.inflaceToolStripMenuItem_Click);
            // 
            // zemeToolStripMenuItem
            // 
            this.zemeToolStripMenuItem.Name = "zemeToolStripMenuItem";
            resources.ApplyResources(this.zemeToolStripMenuItem, "zemeToolStripMenuItem");
            this.zemeToolStripMenuItem.Click += new System.EventHandler(this.zemeToolStripMenuItem_Click);
            // 
            // ikonyToolStripMenuItem
            // 
            this.ikonyToolStripMenuItem.Name = "ikonyToolStripMenuItem";
            resources.ApplyResources(this.ikonyToolStripMenuItem, "ikonyToolStripMenuItem");
            this.ikonyToolStripMenuItem.Click += new System.EventHandler(this.ikonyToolStripMenuItem_Click);
            // 
            // financniZdrojeToolStripMenuItem
            // 
            this.financniZdrojeToolStripMenuItem.Name = "financniZdrojeToolStripMenuItem";
            resources.ApplyResources(this.financniZdrojeToolStripMenuItem, "financniZdrojeToolStripMenuItem");
            this.financniZdrojeToolStripMenuItem.Click += new System.EventHandler(this.financniZdrojeToolStripMenuItem_Click);
            // 
            // partnToolStripMenuItem
            // 
            this.partnToolStripMenuItem.Name = "partnToolStripMenuItem";
            resources.ApplyResources(this.partnToolStripMenuItem, "partnToolStripMenuItem");
            this.partnToolStripMenuItem.Click += new System.EventHandler(this.partnToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // stavebniDilToolStripMenuItem
            // 
            this.stavebniDilToolStripMenuItem.Name = "stavebniDilToolStripMenuItem";
            resources.ApplyResources(this.stavebniDilToolStripMenuItem, "stavebniDilToolStripMenuItem");
            this.stavebniDilToolStripMenuItem.Click += new System.EventHandler(this.stavebniDilToolStripMenuItem_Click);
            // 
            // MJToolStripMenuItem
            // 
            this.MJToolStripMenuItem.Name = "MJToolStripMenuItem";
            resources.ApplyResources(this.MJToolStripMenuItem, "MJToolStripMenuItem");
            this.MJToolStripMenuItem.Click += new System.EventHandler(this.MJToolStripMenuItem_Click);
            // 
            // zatrideniToolStripMenuItem
            // 
            this.zatrideniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cPVToolStripMenuItem,
            this.cZCPAToolStripMenuItem,
            this.jKSOToolStripMenuItem,
            this.specifikaceToolStripMenuItem,
            this.katZBVToolStripMenuItem,
            this.kategorieToolStripMenuItem,
            this.typyZatToolStripMenuItem,
            this.skupinyZBVToolStripMenuItem});
            this.zatrideniToolStripMenuItem.Name = "zatrideniToolStripMenuItem";
            resources.ApplyResources(this.zatrideniToolStripMenuItem, "zatrideniToolStripMenuItem");
            // 
            // cPVToolStripMenuItem
            // 
            this.cPVToolStripMenuItem.Name = "cPVToolStripMenuItem";
            resources.ApplyResources(this.cPVToolStripMenuItem, "cPVToolStripMenuItem");
            this.cPVToolStripMenuItem.Click += new System.EventHandler(this.cPVToolStripMenuItem_Click);
            // 
            // cZCPAToolStripMenuItem
            // 
            this.cZCPAToolStripMenuItem.Name = "cZCPAToolStripMenuItem";
            resources.ApplyResources(this.cZCPAToolStripMenuItem, "cZCPAToolStripMenuItem");
            this.cZCPAToolStripMenuItem.Click += new System.EventHandler(this.cZCPAToolStripMenuItem_Click);
            // 
            // jKSOToolStripMenuItem
            // 
            this.jKSOToolStripMenuItem.Name = "jKSOToolStripMenuItem";
            resources.ApplyResources(this.jKSOToolStripMenuItem, "jKSOToolStripMenuItem");
            this.jKSOToolStripMenuItem.Click += new System.EventHandler(this.jKSOToolStripMenuItem_Click);
            // 
            // specifikaceToolStripMenuItem
            // 
            this.specifikaceToolStripMenuItem.Name = "specifikaceToolStripMenuItem";
            resources.ApplyResources(this.specifikaceToolStripMenuItem, "specifikaceToolStripMenuItem");
            this.specifikaceToolStripMenuItem.Click += new System.EventHandler(this.specifikaceToolStripMenuItem_Click);
            // 
            // katZBVToolStripMenuItem
            // 
            this.katZBVToolStripMenuItem.Name = "katZBVToolStripMenuItem";
            resources.ApplyResources(this.katZBVToolStripMenuItem, "katZBVToolStripMenuItem");
            this.katZBVToolStripMenuItem.Click += new System.EventHandler(this.katZBVToolStripMenuItem_Click);
            // 
            // kategorieToolStripMenuItem
            // 
            this.kategorieToolStripMenuItem.Name = "kategorieToolStripMenuItem";
            resources.ApplyResources(this.kategorieToolStripMenuItem, "kategorieToolStripMenuItem");
            this.kategorieToolStripMenuItem.Click += new System.EventHandler(this.kategorieToolStripMenuItem_Click);
            // 
            // typyZatToolStripMenuItem
            // 
            this.typyZatToolStripMenuItem.Name = "typyZatToolStripMenuItem";
            resources.ApplyResources(this.typyZatToolStripMenuItem, "typyZatToolStripMenuItem");
            this.typyZatToolStripMenuItem.Click += new System.EventHandler(this.typyZatToolStripMenuItem_Click);
            // 
            // skupinyZBVToolStripMenuItem
            // 
            this.skupinyZBVToolStripMenuItem.Name = "skupinyZBVToolStripMenuItem";
            resources.ApplyResources(this.skupinyZBVToolStripMenuItem, "skupinyZBVToolStripMenuItem");
            this.skupinyZBVToolStripMenuItem.Click += new System.EventHandler(this.skupinyZBVToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // kalkulacniVzorecToolStripMenuItem
            // 
            this.kalkulacniVzorecToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seznamMatricToolStripMenuItem,
            this.seznamPolozekToolStripMenuItem});
            this.kalkulacniVzorecToolStripMenuItem.Name = "kalkulacniVzorecToolStripMenuItem";
            resources.ApplyResources(this.kalkulacniVzorecToolStripMenuItem, "kalkulacniVzorecToolStripMenuItem");
            // 
            // seznamMatricToolStripMenuItem
            // 
            this.seznamMatricToolStripMenuItem.Name = "seznamMatricToolStripMenuItem";
            resources.ApplyResources(this.seznamMatricToolStripMenuItem, "seznamMatricToolStripMenuItem");
            this.seznamMatricToolStripMenuItem.Click += new System.EventHandler(this.seznamMatricToolStripMenuItem_Click);
            // 
            // seznamPolozekToolStripMenuItem
            // 
            this.seznamPolozekToolStripMenuItem.Name = "seznamPolozekToolStripMenuItem";
            resources.ApplyResources(this.seznamPolozekToolStripMenuItem, "seznamPolozekToolStripMenuItem");
            this.seznamPolozekToolStripMenuItem.Click += new System.EventHandler(this.seznamPolozekToolStripMenuItem_Click);
            // 
            // krycíListToolStripMenuItem
            // 
            this.krycíListToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seznamMatricToolStripMenuItem1,
            this.seznamPoloToolStripMenuItem});
            this.krycíListToolStripMenuItem.Name = "krycíListToolStripMenuItem";
            resources.ApplyResources(this.krycíListToolStripMenuItem, "krycíListToolStripMenuItem");
            // 
            // seznamMatricToolStripMenuItem1
            // 
            this.seznamMatricToolStripMenuItem1.Name = "seznamMatricToolStripMenuItem1";
            resources.ApplyResources(this.seznamMatricToolStripMenuItem1, "seznamMatricToolStripMenuItem1");
            this.seznamMatricToolStripMenuItem1.Click += new System.EventHandler(this.seznamMatricToolStripMenuItem1_Click);
            // 
            // seznamPoloToolStripMenuItem
            // 
            this.seznamPoloToolStripMenuItem.Name = "seznamPoloToolStripMenuItem";
            resources.ApplyResources(this.seznamPoloToolStripMenuItem, "seznamPoloToolStripMenuItem");
            this.seznamPoloToolStripMenuItem.Click += new System.EventHandler(this.seznamPoloToolStripMenuItem_Click);
            // 
            // souhrnnyRozToolStripMenuItem
            // 
            this.souhrnnyRozToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seznamMatricToolStripMenuItem2,
            this.seznamPoToolStripMenuItem});
            this.souhrnnyRozToolStripMenuItem.Name = "souhrnnyRozToolStripMenuItem";
            resources.ApplyResources(this.souhrnnyRozToolStripMenuItem, "souhrnnyRozToolStripMenuItem");
            // 
            // seznamMatricToolStripMenuItem2
            // 
            this.seznamMatricToolStripMenuItem2.Name = "seznamMatricToolStripMenuItem2";
            resources.ApplyResources(this.seznamMatricToolStripMenuItem2, "seznamMatricToolStripMenuItem2");
            this.seznamMatricToolStripMenuItem2.Click += new System.EventHandler(this.seznamMatricToolStripMenuItem2_Click);
            // 
            // seznamPoToolStripMenuItem
            // 
            this.seznamPoToolStripMenuItem.Name = "seznamPoToolStripMenuItem";
            resources.ApplyResources(this.seznamPoToolStripMenuItem, "seznamPoToolStripMenuItem");
            this.seznamPoToolStripMenuItem.Click += new System.EventHandler(this.seznamPoToolStripMenuItem_Click);
            // 
            // monitoringToolStripMenuItem
            // 
            this.monitoringToolStripMenuItem.Name = "monitoringToolStripMenuItem";
            resources.ApplyResources(this.monitoringToolStripMenuItem, "monitoringToolStripMenuItem");
            this.monitoringToolStripMenuItem.Click += new System.EventHandler(this.monitoringToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // dokumentyToolStripMenuItem
            // 
            this.dokumentyToolStripMenuItem.Name = "dokumentyToolStripMenuItem";
            resources.ApplyResources(this.dokumentyToolStripMenuItem, "dokumentyToolStripMenuItem");
            this.dokumentyToolStripMenuItem.Click += new System.EventHandler(this.dokumentyToolStripMenuItem_Click);
            // 
            // vzorceToolStripMenuItem
            // 
            this.vzorceToolStripMenuItem.Name = "vzorceToolStripMenuItem";
            resources.ApplyResources(this.vzorceToolStripMenuItem, "vzorceToolStripMenuItem");
            this.vzorceToolStripMenuItem.Click += new System.EventHandler(this.vzorceToolStripMenuItem_Click);
            // 
            // odpadyToolStripMenuItem
            // 
            this.odpadyToolStripMenuItem.Name = "odpadyToolStripMenuItem";
            resources.ApplyResources(this.odpadyToolStripMenuItem, "odpadyToolStripMenuItem");
            this.odpadyToolStripMenuItem.Click += new System.EventHandler(this.odpadyToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // SPPToolStripMenuItem
            // 
            this.SPPToolStripMenuItem.Name = "SPPToolStripMenuItem";
            resources.ApplyResources(this.SPPToolStripMenuItem, "SPPToolStripMenuItem");
            this.SPPToolStripMenuItem.Click += new System.EventHandler(this.SPPToolStripMenuItem_Click);
            // 
            // nastaveniToolStripMenuItem
            // 
            this.nastaveniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logyToolStripMenuItem,
            this.toolStripSeparator4,
            this.admToolStripMenuItem,
            this.parametryToolStripMenuItem});
            this.nastaveniToolStripMenuItem.Name = "nastaveniToolStripMenuItem";
            resources.ApplyResources(this.nastaveniToolStripMenuItem, "nastaveniToolStripMenuItem");
            // 
            // logyToolStripMenuItem
            // 
            this.logyToolStripMenuItem.Name = "logyToolStripMenuItem";
            resources.ApplyResources(this.logyToolStripMenuItem, "logyToolStripMenuItem");
            this.logyToolStripMenuItem.Click += new System.EventHandler(this.logyToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // admToolStripMenuItem
            // 
            this.admToolStripMenuItem.Name = "admToolStripMenuItem";
            resources.ApplyResources(this.admToolStripMenuItem, "admToolStripMenuItem");
            this.admToolStripMenuItem.Click += new System.EventHandler(this.admToolStripMenuItem_Click);
            // 
            // parametryToolStripMenuItem
            // 
            this.parametryToolStripMenuItem.Name = "parametryToolStripMenuItem";
            resources.ApplyResources(this.parametryToolStripMenuItem, "parametryToolStripMenuItem");
            this.parametryToolStripMenuItem.Click += new System.EventHandler(this.parametryToolStripMenuItem_Click);
            // 
            // napovedaToolStripMenuItem
            // 
            this.napovedaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.obsahToolStripMenuItem,
            this.rejstrikayToolStripMenuItem,
            this.InfoMenuItem1,
            this.navodyToolStripMenuItem,
            this.informaceOLicenciToolStripMenuItem});
            this.napovedaToolStripMenuItem.Name = "napovedaToolStripMenuItem";
            resources.ApplyResources(this.napovedaToolStripMenuItem, "napovedaToolStripMenuItem");
            // 
            // obsahToolStripMenuItem
            // 
            this.obsahToolStripMenuItem.Name = "obsahToolStripMenuItem";
            resources.ApplyResources(this.obsahToolStripMenuItem, "obsahToolStripMenuItem");
            this.obsahToolStripMenuItem.Click += new System.EventHandler(this.obsahToolStripMenuItem_Click);
            // 
            // rejstrikayToolStripMenuItem
            // 
            this.rejstrikayToolStripMenuItem.Name = "rejstrikayToolStripMenuItem";
            resources.ApplyResources(this.rejstrikayToolStripMenuItem, "rejstrikayToolStripMenuItem");
            this.rejstrikayToolStripMenuItem.Click += new System.EventHandler(this.rejstrikayToolStripMenuItem_Click);
            // 
            // InfoMenuItem1
            // 
            this.InfoMenuItem1.Name = "InfoMenuItem1";
            resources.ApplyResources(this.InfoMenuItem1, "InfoMenuItem1");
            this.InfoMenuItem1.Click += new System.EventHandler(this.InfoMenuItem1_Click);
            // 
            // navodyToolStripMenuItem
            // 
            this.navodyToolStripMenuItem.Name = "navodyToolStripMenuItem";
            resources.ApplyResources(this.navodyToolStripMenuItem, "navodyToolStripMenuItem");
            this.navodyToolStripMenuItem.Click += new System.EventHandler(this.navodyToolStripMenuItem_Click);
            // 
            // informaceOLicenciToolStripMenuItem
            // 
            this.informaceOLicenciToolStripMenuItem.Name = "informaceOLicenciToolStripMenuItem";
            resources.ApplyResources(this.informaceOLicenciToolStripMenuItem, "informaceOLicenciToolStripMenuItem");
            this.informaceOLicenciToolStripMenuItem.Click += new System.EventHandler(this.mcLicenses_Click);
            // 
            // menuCommand3
            // 
            resources.ApplyResources(this.menuCommand3, "menuCommand3");
            // 
            // aspeControl1
            // 
            this.aspeControl1.AllowDrop = true;
            resources.ApplyResources(this.aspeControl1, "aspeControl1");
            this.aspeControl1.Name = "aspeControl1";
            this.helpProvider.SetShowHelp(this.aspeControl1, ((bool)(resources.GetObject("aspeControl1.ShowHelp"))));
            this.aspeControl1.TabControlHlavni = null;
            this.toolTip.SetToolTipTitle(this.aspeControl1, resources.GetString("aspeControl1.ToolTipTitle"));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1comPredchozi);
            this.c1CommandHolder1.Commands.Add(this.c1comPrvni);
            this.c1CommandHolder1.Commands.Add(this.c1comPosledni);
            this.c1CommandHolder1.Commands.Add(this.c1comNasledujici);
            this.c1CommandHolder1.Commands.Add(this.c1comNovy);
            this.c1CommandHolder1.Commands.Add(this.c1Command1);
            this.c1CommandHolder1.Commands.Add(this.c1comUlozit);
            this.c1CommandHolder1.Commands.Add(this.c1comSmazat);
            this.c1CommandHolder1.Commands.Add(this.c1comAktualizovat);
            this.c1CommandHolder1.Commands.Add(this.c1comTisk);
            this.c1CommandHolder1.Commands.Add(this.c1Command3);
            this.c1CommandHolder1.Commands.Add(this.c1comAkce);
            this.c1CommandHolder1.Commands.Add(this.c1Command2);
            this.c1CommandHolder1.Commands.Add(this.c1comKopie);
            this.c1CommandHolder1.Commands.Add(this.c1comStopTlacitko);
            this.c1CommandHolder1.Commands.Add(this.c1comPravaStop);
            this.c1CommandHolder1.Commands.Add(this.c1comNahratSPPTeldarelStop);
            this.c1CommandHolder1.Commands.Add(this.c1comRozvazovani);
            this.c1CommandHolder1.Commands.Add(this.c1comTiskOblibene);
            this.c1CommandHolder1.LookAndFeel = C1.Win.C1Command.LookAndFeelEnum.Office2003;
            this.c1CommandHolder1.Owner = this;
            // 
            // c1comPredchozi
            // 
            this.c1comPredchozi.Name = "c1comPredchozi";
            this.c1comPredchozi.Shortcut = System.Windows.Forms.Shortcut.Ctrl2;
            resources.ApplyResources(this.c1comPredchozi, "c1comPredchozi");
            this.c1comPredchozi.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1comPrvni
            // 
            this.c1comPrvni.Name = "c1comPrvni";
            this.c1comPrvni.Shortcut = System.Windows.Forms.Shortcut.Ctrl1;
            resources.ApplyResources(this.c1comPrvni, "c1comPrvni");
            this.c1comPrvni.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1comPosledni
            // 
            this.c1comPosledni.Name = "c1comPosledni";
            this.c1comPosledni.Shortcut = System.Windows.Forms.Shortcut.Ctrl4;
            resources.ApplyResources(this.c1comPosledni, "c1comPosledni");
            this.c1comPosledni.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1comNasledujici
            // 
            this.c1comNasledujici.Name = "c1comNasledujici";
            this.c1comNasledujici.Shortcut = System.Windows.Forms.Shortcut.Ctrl3;
            resources.ApplyResources(this.c1comNasledujici, "c1comNasledujici");
            this.c1comNasledujici.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1comNovy
            // 
            this.c1comNovy.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink2});
            this.c1comNovy.DropDown = true;
            this.c1comNovy.Name = "c1comNovy";
            this.c1comNovy.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            resources.ApplyResources(this.c1comNovy, "c1comNovy");
            this.c1comNovy.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.Command = this.c1Command1;
            resources.ApplyResources(this.c1CommandLink2, "c1CommandLink2");
            // 
            // c1Command1
            // 
            this.c1Command1.Name = "c1Command1";
            resources.ApplyResources(this.c1Command1, "c1Command1");
            // 
            // c1comUlozit
            // 
            this.c1comUlozit.Name = "c1comUlozit";
            this.c1comUlozit.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            resources.ApplyResources(this.c1comUlozit, "c1comUlozit");
            this.c1comUlozit.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1comSmazat
            // 
            this.c1comSmazat.Name = "c1comSmazat";
            this.c1comSmazat.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            resources.ApplyResources(this.c1comSmazat, "c1comSmazat");
            this.c1comSmazat.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1comAktualizovat
            // 
            this.c1comAktualizovat.Name = "c1comAktualizovat";
            this.c1comAktualizovat.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            resources.ApplyResources(this.c1comAktualizovat, "c1comAktualizovat");
            this.c1comAktualizovat.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1comTisk
            // 
            this.c1comTisk.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1});
            this.c1comTisk.DropDown = true;
            this.c1comTisk.Name = "c1comTisk";
            resources.ApplyResources(this.c1comTisk, "c1comTisk");
            this.c1comTisk.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.c1Command3;
            resources.ApplyResources(this.c1CommandLink1, "c1CommandLink1");
            // 
            // c1Command3
            // 
            this.c1Command3.Name = "c1Command3";
            resources.ApplyResources(this.c1Command3, "c1Command3");
            // 
            // c1comAkce
            // 
            this.c1comAkce.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink3});
            this.c1comAkce.DropDown = true;
            this.c1comAkce.Name = "c1comAkce";
            resources.ApplyResources(this.c1comAkce, "c1comAkce");
            this.c1comAkce.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.Command = this.c1Command2;
            resources.ApplyResources(this.c1CommandLink3, "c1CommandLink3");
            // 
            // c1Command2
            // 
            this.c1Command2.Name = "c1Command2";
            resources.ApplyResources(this.c1Command2, "c1Command2");
            // 
            // c1comKopie
            // 
            this.c1comKopie.Name = "c1comKopie";
            resources.ApplyResources(this.c1comKopie, "c1comKopie");
            this.c1comKopie.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1comStopTlacitko
            // 
            this.c1comStopTlacitko.Enabled = false;
            this.c1comStopTlacitko.Image = ((System.Drawing.Image)(resources.GetObject("c1comStopTlacitko.Image")));
            this.c1comStopTlacitko.Name = "c1comStopTlacitko";
            resources.ApplyResources(this.c1comStopTlacitko, "c1comStopTlacitko");
            this.c1comStopTlacitko.Click += new C1.Win.C1Command.ClickEventHandler(this.c1comStopTlacitko_Click);
            // 
            // c1comPravaStop
            // 
            this.c1comPravaStop.Enabled = false;
            this.c1comPravaStop.Image = ((System.Drawing.Image)(resources.GetObject("c1comPravaStop.Image")));
            this.c1comPravaStop.Name = "c1comPravaStop";
            resources.ApplyResources(this.c1comPravaStop, "c1comPravaStop");
            this.c1comPravaStop.Click += new C1.Win.C1Command.ClickEventHandler(this.c1comPravaStop_Click);
            // 
            // c1comNahratSPPTeldarelStop
            // 
            this.c1comNahratSPPTeldarelStop.Enabled = false;
            this.c1comNahratSPPTeldarelStop.Image = ((System.Drawing.Image)(resources.GetObject("c1comNahratSPPTeldarelStop.Image")));
            this.c1comNahratSPPTeldarelStop.Name = "c1comNahratSPPTeldarelStop";
            resources.ApplyResources(this.c1comNahratSPPTeldarelStop, "c1comNahratSPPTeldarelStop");
            this.c1comNahratSPPTeldarelStop.Click += new C1.Win.C1Command.ClickEventHandler(this.c1comNahratSPPTeldarelStop_Click);
            // 
            // c1comRozvazovani
            // 
            this.c1comRozvazovani.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink4});
            this.c1comRozvazovani.DropDown = true;
            this.c1comRozvazovani.Name = "c1comRozvazovani";
            this.c1comRozvazovani.Click += new C1.Win.C1Command.ClickEventHandler(this.onTBClicked);
            // 
            // c1CommandLink4
            // 
            resources.ApplyResources(this.c1CommandLink4, "c1CommandLink4");
            // 
            // c1comTiskOblibene
            // 
            this.c1comTiskOblibene.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink5});
            this.c1comTiskOblibene.DropDown = true;
            this.c1comTiskOblibene.Name = "c1comTiskOblibene";
            resources.ApplyResources(this.c1comTiskOblibene, "c1comTiskOblibene");
            // 
            // c1CommandLink5
            // 
            resources.ApplyResources(this.c1CommandLink5, "c1CommandLink5");
            // 
            // modulBar1
            // 
            this.modulBar1.BackColor = System.Drawing.SystemColors.Control;
            this.modulBar1.ButtonDistance = 7;
            this.modulBar1.ButtonHeight = 28;
            modulBarButton1.Enabled = true;
            modulBarButton1.Modul = AspeClient.Tools.TYP_MODULU.NEPLATNY;
            modulBarButton1.Text = "ASPE";
            modulBarButton1.TextMargin = 18;
            modulBarButton2.Enabled = true;
            modulBarButton2.Modul = AspeClient.Tools.TYP_MODULU.NEPLATNY;
            modulBarButton2.Text = "КОШТОРИС";
            modulBarButton2.TextMargin = 18;
            this.modulBar1.Buttons.Add(modulBarButton1);
            this.modulBar1.Buttons.Add(modulBarButton2);
            this.modulBar1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.modulBar1, "modulBar1");
            this.modulBar1.Name = "modulBar1";
            this.modulBar1.SelectedButton = null;
            this.helpProvider.SetShowHelp(this.modulBar1, ((bool)(resources.GetObject("modulBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.modulBar1, resources.GetString("modulBar1.ToolTipTitle"));
            this.modulBar1.Click += new AspeClient.ModulBar.ButtonClickEventHandler(this.modulBar1_Click_1);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.buttonPanelHlavni);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // buttonPanelHlavni
            // 
            this.buttonPanelHlavni.AllowDrop = true;
            this.buttonPanelHlavni.AssociatedSpliter = null;
            this.buttonPanelHlavni.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonPrvni);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonPredchozi);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonNasledujici);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonPosledni);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonNovy);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonKopie);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonUlozit);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonSmazat);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonAktualizovat);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonTisk);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonTiskOblibene);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonAkce);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonStop);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonPravaStop);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonSPPTeldarelStop);
            this.buttonPanelHlavni.Buttons.Add(this.menuButtonRozvazani);
            resources.ApplyResources(this.buttonPanelHlavni, "buttonPanelHlavni");
            this.buttonPanelHlavni.Index = 0;
            this.buttonPanelHlavni.Name = "buttonPanelHlavni";
            this.helpProvider.SetShowHelp(this.buttonPanelHlavni, ((bool)(resources.GetObject("buttonPanelHlavni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanelHlavni, resources.GetString("buttonPanelHlavni.ToolTipTitle"));
            // 
            // menuButtonPrvni
            // 
            resources.ApplyResources(this.menuButtonPrvni, "menuButtonPrvni");
            this.menuButtonPrvni.C1Command = this.c1comPrvni;
            this.menuButtonPrvni.Checked = false;
            this.menuButtonPrvni.DropDown = false;
            this.menuButtonPrvni.Image = global::AspeClient.Properties.Resources.aspe_ikony_03;
            this.menuButtonPrvni.IsSplited = false;
            this.menuButtonPrvni.MyEnabled = true;
            this.menuButtonPrvni.Name = "menuButtonPrvni";
            this.helpProvider.SetShowHelp(this.menuButtonPrvni, ((bool)(resources.GetObject("menuButtonPrvni.ShowHelp"))));
            this.menuButtonPrvni.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonPrvni.ToolBarButtonAkce = null;
            this.menuButtonPrvni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPrvni, resources.GetString("menuButtonPrvni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPrvni, resources.GetString("menuButtonPrvni.ToolTipTitle"));
            this.menuButtonPrvni.UseVisualStyleBackColor = true;
            // 
            // menuButtonPredchozi
            // 
            resources.ApplyResources(this.menuButtonPredchozi, "menuButtonPredchozi");
            this.menuButtonPredchozi.C1Command = this.c1comPredchozi;
            this.menuButtonPredchozi.Checked = false;
            this.menuButtonPredchozi.DropDown = false;
            this.menuButtonPredchozi.Image = global::AspeClient.Properties.Resources.aspe_ikony_05;
            this.menuButtonPredchozi.IsSplited = false;
            this.menuButtonPredchozi.MyEnabled = true;
            this.menuButtonPredchozi.Name = "menuButtonPredchozi";
            this.helpProvider.SetShowHelp(this.menuButtonPredchozi, ((bool)(resources.GetObject("menuButtonPredchozi.ShowHelp"))));
            this.menuButtonPredchozi.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonPredchozi.ToolBarButtonAkce = null;
            this.menuButtonPredchozi.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPredchozi, resources.GetString("menuButtonPredchozi.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPredchozi, resources.GetString("menuButtonPredchozi.ToolTipTitle"));
            this.menuButtonPredchozi.UseVisualStyleBackColor = true;
            // 
            // menuButtonNasledujici
            // 
            resources.ApplyResources(this.menuButtonNasledujici, "menuButtonNasledujici");
            this.menuButtonNasledujici.C1Command = this.c1comNasledujici;
            this.menuButtonNasledujici.Checked = false;
            this.menuButtonNasledujici.DropDown = false;
            this.menuButtonNasledujici.Image = global::AspeClient.Properties.Resources.aspe_ikony_07;
            this.menuButtonNasledujici.IsSplited = false;
            this.menuButtonNasledujici.MyEnabled = true;
            this.menuButtonNasledujici.Name = "menuButtonNasledujici";
            this.helpProvider.SetShowHelp(this.menuButtonNasledujici, ((bool)(resources.GetObject("menuButtonNasledujici.ShowHelp"))));
            this.menuButtonNasledujici.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonNasledujici.ToolBarButtonAkce = null;
            this.menuButtonNasledujici.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonNasledujici, resources.GetString("menuButtonNasledujici.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonNasledujici, resources.GetString("menuButtonNasledujici.ToolTipTitle"));
            this.menuButtonNasledujici.UseVisualStyleBackColor = true;
            // 
            // menuButtonPosledni
            // 
            resources.ApplyResources(this.menuButtonPosledni, "menuButtonPosledni");
            this.menuButtonPosledni.C1Command = this.c1comPosledni;
            this.menuButtonPosledni.Checked = false;
            this.menuButtonPosledni.DropDown = false;
            this.menuButtonPosledni.Image = global::AspeClient.Properties.Resources.aspe_ikony_09;
            this.menuButtonPosledni.IsSplited = false;
            this.menuButtonPosledni.MyEnabled = true;
            this.menuButtonPosledni.Name = "menuButtonPosledni";
            this.helpProvider.SetShowHelp(this.menuButtonPosledni, ((bool)(resources.GetObject("menuButtonPosledni.ShowHelp"))));
            this.menuButtonPosledni.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonPosledni.ToolBarButtonAkce = null;
            this.menuButtonPosledni.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPosledni, resources.GetString("menuButtonPosledni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPosledni, resources.GetString("menuButtonPosledni.ToolTipTitle"));
            this.menuButtonPosledni.UseVisualStyleBackColor = true;
            // 
            // menuButtonNovy
            // 
            resources.ApplyResources(this.menuButtonNovy, "menuButtonNovy");
            this.menuButtonNovy.C1Command = this.c1comNovy;
            this.menuButtonNovy.Checked = false;
            this.menuButtonNovy.DropDown = true;
            this.menuButtonNovy.Image = global::AspeClient.Properties.Resources.aspe_ikony_11;
            this.menuButtonNovy.IsSplited = true;
            this.menuButtonNovy.MyEnabled = true;
            this.menuButtonNovy.Name = "menuButtonNovy";
            this.helpProvider.SetShowHelp(this.menuButtonNovy, ((bool)(resources.GetObject("menuButtonNovy.ShowHelp"))));
            this.menuButtonNovy.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonNovy.ToolBarButtonAkce = null;
            this.menuButtonNovy.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonNovy, resources.GetString("menuButtonNovy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonNovy, resources.GetString("menuButtonNovy.ToolTipTitle"));
            this.menuButtonNovy.UseVisualStyleBackColor = true;
            // 
            // menuButtonKopie
            // 
            resources.ApplyResources(this.menuButtonKopie, "menuButtonKopie");
            this.menuButtonKopie.C1Command = this.c1comKopie;
            this.menuButtonKopie.Checked = false;
            this.menuButtonKopie.DropDown = false;
            this.menuButtonKopie.Image = global::AspeClient.Properties.Resources.aspe_ikony_14;
            this.menuButtonKopie.IsSplited = false;
            this.menuButtonKopie.MyEnabled = true;
            this.menuButtonKopie.Name = "menuButtonKopie";
            this.helpProvider.SetShowHelp(this.menuButtonKopie, ((bool)(resources.GetObject("menuButtonKopie.ShowHelp"))));
            this.menuButtonKopie.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonKopie.ToolBarButtonAkce = null;
            this.menuButtonKopie.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonKopie, resources.GetString("menuButtonKopie.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonKopie, resources.GetString("menuButtonKopie.ToolTipTitle"));
            this.menuButtonKopie.UseVisualStyleBackColor = true;
            // 
            // menuButtonUlozit
            // 
            resources.ApplyResources(this.menuButtonUlozit, "menuButtonUlozit");
            this.menuButtonUlozit.C1Command = this.c1comUlozit;
            this.menuButtonUlozit.Checked = false;
            this.menuButtonUlozit.DropDown = false;
            this.menuButtonUlozit.Image = global::AspeClient.Properties.Resources.aspe_ikony_15_1;
            this.menuButtonUlozit.IsSplited = false;
            this.menuButtonUlozit.MyEnabled = true;
            this.menuButtonUlozit.Name = "menuButtonUlozit";
            this.helpProvider.SetShowHelp(this.menuButtonUlozit, ((bool)(resources.GetObject("menuButtonUlozit.ShowHelp"))));
            this.menuButtonUlozit.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonUlozit.ToolBarButtonAkce = null;
            this.menuButtonUlozit.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonUlozit, resources.GetString("menuButtonUlozit.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonUlozit, resources.GetString("menuButtonUlozit.ToolTipTitle"));
            this.menuButtonUlozit.UseVisualStyleBackColor = true;
            // 
            // menuButtonSmazat
            // 
            resources.ApplyResources(this.menuButtonSmazat, "menuButtonSmazat");
            this.menuButtonSmazat.C1Command = this.c1comSmazat;
            this.menuButtonSmazat.Checked = false;
            this.menuButtonSmazat.DropDown = false;
            this.menuButtonSmazat.Image = global::AspeClient.Properties.Resources.aspe_ikony_13;
            this.menuButtonSmazat.IsSplited = false;
            this.menuButtonSmazat.MyEnabled = true;
            this.menuButtonSmazat.Name = "menuButtonSmazat";
            this.helpProvider.SetShowHelp(this.menuButtonSmazat, ((bool)(resources.GetObject("menuButtonSmazat.ShowHelp"))));
            this.menuButtonSmazat.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonSmazat.ToolBarButtonAkce = null;
            this.menuButtonSmazat.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonSmazat, resources.GetString("menuButtonSmazat.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonSmazat, resources.GetString("menuButtonSmazat.ToolTipTitle"));
            this.menuButtonSmazat.UseVisualStyleBackColor = true;
            // 
            // menuButtonAktualizovat
            // 
            resources.ApplyResources(this.menuButtonAktualizovat, "menuButtonAktualizovat");
            this.menuButtonAktualizovat.C1Command = this.c1comAktualizovat;
            this.menuButtonAktualizovat.Checked = false;
            this.menuButtonAktualizovat.DropDown = false;
            this.menuButtonAktualizovat.Image = global::AspeClient.Properties.Resources.aspe_ikony_17;
            this.menuButtonAktualizovat.IsSplited = false;
            this.menuButtonAktualizovat.MyEnabled = true;
            this.menuButtonAktualizovat.Name = "menuButtonAktualizovat";
            this.helpProvider.SetShowHelp(this.menuButtonAktualizovat, ((bool)(resources.GetObject("menuButtonAktualizovat.ShowHelp"))));
            this.menuButtonAktualizovat.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonAktualizovat.ToolBarButtonAkce = null;
            this.menuButtonAktualizovat.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonAktualizovat, resources.GetString("menuButtonAktualizovat.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonAktualizovat, resources.GetString("menuButtonAktualizovat.ToolTipTitle"));
            this.menuButtonAktualizovat.UseVisualStyleBackColor = true;
            // 
            // menuButtonTisk
            // 
            resources.ApplyResources(this.menuButtonTisk, "menuButtonTisk");
            this.menuButtonTisk.C1Command = this.c1comTisk;
            this.menuButtonTisk.Checked = false;
            this.menuButtonTisk.DropDown = true;
            this.menuButtonTisk.Image = global::AspeClient.Properties.Resources.aspe_ikony_19;
            this.menuButtonTisk.IsSplited = false;
            this.menuButtonTisk.MyEnabled = true;
            this.menuButtonTisk.Name = "menuButtonTisk";
            this.helpProvider.SetShowHelp(this.menuButtonTisk, ((bool)(resources.GetObject("menuButtonTisk.ShowHelp"))));
            this.menuButtonTisk.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonTisk.ToolBarButtonAkce = null;
            this.menuButtonTisk.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTisk, resources.GetString("menuButtonTisk.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTisk, resources.GetString("menuButtonTisk.ToolTipTitle"));
            this.menuButtonTisk.UseVisualStyleBackColor = true;
            // 
            // menuButtonTiskOblibene
            // 
            resources.ApplyResources(this.menuButtonTiskOblibene, "menuButtonTiskOblibene");
            this.menuButtonTiskOblibene.C1Command = this.c1comTiskOblibene;
            this.menuButtonTiskOblibene.Checked = false;
            this.menuButtonTiskOblibene.DropDown = true;
            this.menuButtonTiskOblibene.Image = global::AspeClient.Properties.Resources.aspe_ikony_22;
            this.menuButtonTiskOblibene.IsSplited = false;
            this.menuButtonTiskOblibene.MyEnabled = true;
            this.menuButtonTiskOblibene.Name = "menuButtonTiskOblibene";
            this.helpProvider.SetShowHelp(this.menuButtonTiskOblibene, ((bool)(resources.GetObject("menuButtonTiskOblibene.ShowHelp"))));
            this.menuButtonTiskOblibene.ToolBarButton = AspeClient.Tools.ToolBarButton.TISK_OBLIBENE;
            this.menuButtonTiskOblibene.ToolBarButtonAkce = null;
            this.menuButtonTiskOblibene.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTiskOblibene, resources.GetString("menuButtonTiskOblibene.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonTiskOblibene, resources.GetString("menuButtonTiskOblibene.ToolTipTitle"));
            this.menuButtonTiskOblibene.UseVisualStyleBackColor = true;
            // 
            // menuButtonAkce
            // 
            resources.ApplyResources(this.menuButtonAkce, "menuButtonAkce");
            this.menuButtonAkce.C1Command = this.c1comAkce;
            this.menuButtonAkce.Checked = false;
            this.menuButtonAkce.DropDown = true;
            this.menuButtonAkce.Image = global::AspeClient.Properties.Resources.aspe_ikony_24;
            this.menuButtonAkce.IsSplited = false;
            this.menuButtonAkce.MyEnabled = true;
            this.menuButtonAkce.Name = "menuButtonAkce";
            this.helpProvider.SetShowHelp(this.menuButtonAkce, ((bool)(resources.GetObject("menuButtonAkce.ShowHelp"))));
            this.menuButtonAkce.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonAkce.ToolBarButtonAkce = null;
            this.menuButtonAkce.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonAkce, resources.GetString("menuButtonAkce.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonAkce, resources.GetString("menuButtonAkce.ToolTipTitle"));
            this.menuButtonAkce.UseVisualStyleBackColor = true;
            // 
            // menuButtonStop
            // 
            resources.ApplyResources(this.menuButtonStop, "menuButtonStop");
            this.menuButtonStop.C1Command = this.c1comStopTlacitko;
            this.menuButtonStop.Checked = false;
            this.menuButtonStop.DropDown = false;
            this.menuButtonStop.Image = global::AspeClient.Properties.Resources.akce_stop;
            this.menuButtonStop.IsSplited = false;
            this.menuButtonStop.MyEnabled = false;
            this.menuButtonStop.Name = "menuButtonStop";
            this.helpProvider.SetShowHelp(this.menuButtonStop, ((bool)(resources.GetObject("menuButtonStop.ShowHelp"))));
            this.menuButtonStop.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonStop.ToolBarButtonAkce = null;
            this.menuButtonStop.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonStop, resources.GetString("menuButtonStop.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonStop, resources.GetString("menuButtonStop.ToolTipTitle"));
            this.menuButtonStop.UseVisualStyleBackColor = true;
            // 
            // menuButtonPravaStop
            // 
            resources.ApplyResources(this.menuButtonPravaStop, "menuButtonPravaStop");
            this.menuButtonPravaStop.C1Command = this.c1comPravaStop;
            this.menuButtonPravaStop.Checked = false;
            this.menuButtonPravaStop.DropDown = false;
            this.menuButtonPravaStop.Image = global::AspeClient.Properties.Resources.prava_akce_stop;
            this.menuButtonPravaStop.IsSplited = false;
            this.menuButtonPravaStop.MyEnabled = false;
            this.menuButtonPravaStop.Name = "menuButtonPravaStop";
            this.helpProvider.SetShowHelp(this.menuButtonPravaStop, ((bool)(resources.GetObject("menuButtonPravaStop.ShowHelp"))));
            this.menuButtonPravaStop.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonPravaStop.ToolBarButtonAkce = null;
            this.menuButtonPravaStop.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPravaStop, resources.GetString("menuButtonPravaStop.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPravaStop, resources.GetString("menuButtonPravaStop.ToolTipTitle"));
            this.menuButtonPravaStop.UseVisualStyleBackColor = true;
            // 
            // menuButtonSPPTeldarelStop
            // 
            resources.ApplyResources(this.menuButtonSPPTeldarelStop, "menuButtonSPPTeldarelStop");
            this.menuButtonSPPTeldarelStop.C1Command = this.c1comNahratSPPTeldarelStop;
            this.menuButtonSPPTeldarelStop.Checked = false;
            this.menuButtonSPPTeldarelStop.DropDown = false;
            this.menuButtonSPPTeldarelStop.Image = global::AspeClient.Properties.Resources.export_planu;
            this.menuButtonSPPTeldarelStop.IsSplited = false;
            this.menuButtonSPPTeldarelStop.MyEnabled = false;
            this.menuButtonSPPTeldarelStop.Name = "menuButtonSPPTeldarelStop";
            this.helpProvider.SetShowHelp(this.menuButtonSPPTeldarelStop, ((bool)(resources.GetObject("menuButtonSPPTeldarelStop.ShowHelp"))));
            this.menuButtonSPPTeldarelStop.ToolBarButton = AspeClient.Tools.ToolBarButton.NEASIG;
            this.menuButtonSPPTeldarelStop.ToolBarButtonAkce = null;
            this.menuButtonSPPTeldarelStop.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonSPPTeldarelStop, resources.GetString("menuButtonSPPTeldarelStop.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonSPPTeldarelStop, resources.GetString("menuButtonSPPTeldarelStop.ToolTipTitle"));
            this.menuButtonSPPTeldarelStop.UseVisualStyleBackColor = true;
            // 
            // menuButtonRozvazani
            // 
            resources.ApplyResources(this.menuButtonRozvazani, "menuButtonRozvazani");
            this.menuButtonRozvazani.C1Command = this.c1comRozvazovani;
            this.menuButtonRozvazani.Checked = false;
            this.menuButtonRozvazani.DropDown = true;
            this.menuButtonRozvazani.Image = global::AspeClient.Properties.Resources.aspe_ikony_28;
            this.menuButtonRozvazani.IsSplited = true;
            this.menuButtonRozvazani.MyEnabled = true;
            this.menuButtonRozvazani.Name = "menuButtonRozvazani";
            this.helpProvider.SetShowHelp(this.menuButtonRozvazani, ((bool)(resources.GetObject("menuButtonRozvazani.ShowHelp"))));
            this.menuButtonRozvazani.ToolBarButton = AspeClient.Tools.ToolBarButton.EKONOM;
            this.menuButtonRozvazani.ToolBarButtonAkce = "";
            this.menuButtonRozvazani.ToolBarButtonAkceSlider = "";
            this.toolTip.SetToolTip(this.menuButtonRozvazani, resources.GetString("menuButtonRozvazani.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonRozvazani, resources.GetString("menuButtonRozvazani.ToolTipTitle"));
            this.menuButtonRozvazani.UseVisualStyleBackColor = true;
            this.menuButtonRozvazani.CheckedChange += new AspeClient.SdileneCtrls.MenuControl.MenuButton.CheckedEventHandler(this.menuButtonRozvazani_CheckedChange);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel3.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = global::AspeClient.Properties.Resources.aspe_ikony_20;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            this.panel4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseClick);
            this.panel4.MouseLeave += new System.EventHandler(this.panel4_MouseLeave);
            this.panel4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseMove);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.modulBar1);
            this.panel6.Controls.Add(this.butWF);
            this.panel6.Controls.Add(this.but_DMS);
            this.panel6.Controls.Add(this.btDZ);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // butWF
            // 
            this.butWF.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.butWF, "butWF");
            this.butWF.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.butWF.FlatAppearance.BorderSize = 0;
            this.butWF.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.butWF.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.butWF.Name = "butWF";
            this.helpProvider.SetShowHelp(this.butWF, ((bool)(resources.GetObject("butWF.ShowHelp"))));
            this.butWF.TabStop = false;
            this.toolTip.SetToolTipTitle(this.butWF, resources.GetString("butWF.ToolTipTitle"));
            this.butWF.UseVisualStyleBackColor = false;
            this.butWF.Click += new System.EventHandler(this.butWF_Click);
            // 
            // but_DMS
            // 
            this.but_DMS.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.but_DMS, "but_DMS");
            this.but_DMS.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.but_DMS.FlatAppearance.BorderSize = 0;
            this.but_DMS.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.but_DMS.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.but_DMS.Name = "but_DMS";
            this.helpProvider.SetShowHelp(this.but_DMS, ((bool)(resources.GetObject("but_DMS.ShowHelp"))));
            this.but_DMS.TabStop = false;
            this.toolTip.SetToolTipTitle(this.but_DMS, resources.GetString("but_DMS.ToolTipTitle"));
            this.but_DMS.UseVisualStyleBackColor = false;
            this.but_DMS.Click += new System.EventHandler(this.but_DMS_Click);
            // 
            // btDZ
            // 
            this.btDZ.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btDZ, "btDZ");
            this.btDZ.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btDZ.FlatAppearance.BorderSize = 0;
            this.btDZ.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.btDZ.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btDZ.Name = "btDZ";
            this.helpProvider.SetShowHelp(this.btDZ, ((bool)(resources.GetObject("btDZ.ShowHelp"))));
            this.btDZ.TabStop = false;
            this.toolTip.SetToolTipTitle(this.btDZ, resources.GetString("btDZ.ToolTipTitle"));
            this.btDZ.UseVisualStyleBackColor = false;
            this.btDZ.Click += new System.EventHandler(this.btDZ_Click);
            // 
            // AppForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.aspeControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.mcMain);
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "AppForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AppForm_Closing);
            this.Closed += new System.EventHandler(this.AppForm_Closed);
            this.Load += new System.EventHandler(this.AppForm_Load);
            this.Resize += new System.EventHandler(this.AppForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarTeldarelStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpUzivatel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpVerze)).EndInit();
            this.mcMain.ResumeLayout(false);
            this.mcMain.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
