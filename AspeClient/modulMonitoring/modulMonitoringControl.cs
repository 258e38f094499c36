/*
 * Hosts the monitoring module inside the application shell and keeps its shared data. StartModul
 * gets the monitoring service, loads the variant, fills the static data sets and wires the toolbar
 * events. The static helpers keep three tables in step: dsPolozky holds the loaded items,
 * dsPracovni is a full working copy of them, and dsPracovni1 holds only the rows filed under the
 * selected classification. Saving copies values from dsPolozky into dsNacteno and sends that to
 * the service. StopModul undoes StartModul in reverse order: it saves, unhooks the toolbar, resets
 * the shared state and releases the module and its licence.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Command;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.modulMonitoring
{
    /// <summary>
    /// The host calls StartModul before any other use and StopModul when the module closes; between
    /// those calls the control owns its toolbar subscriptions and the shared static data below.
    /// </summary>
    public class modulMonitoringControl : AspeControl, IAspeModul
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabPage tabPage1;
        private AspeClient.modulMonitoring.Page1.MonitoringPage1 monitoringPage1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabPage tabPage2;
        private MonitoringStrom monitoringStrom1;
        private AspeClient.modulMonitoring.Page2.MonitoringPage2 monitoringPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private AspeClient.modulMonitoring.Page3.MonitoringPage3 monitoringPage3;
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel1;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonZmenaMon;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonPolozkyMon;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonKopieMon;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonKontrolaMon;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These data sets are static, so there is one set per process and every instance shares
        /// it; nactiPromene replaces them on each load.
        /// </summary>
        public static MonitoringDSPolozky dsPolozky;
        public static MonitoringDSMonitoring dsMonitoring;
        public static MonitoringDSZakazka dsZakazka;
        /// <summary>
        /// Working copy of dsPolozky, with data. NactiNasledniky removes and re-adds its rows.
        /// </summary>
        public static DataSet dsPracovni;
        /// <summary>
        /// Same columns as dsPolozky but filled only by NactiRidici, with the rows whose
        /// k_monitoring_polozka equals the selected classification.
        /// </summary>
        public static DataSet dsPracovni1;
        public static DataSet dsMon;
        /// <summary>
        /// Set by StartModul from an object argument; a value that is not a boxed int throws
        /// InvalidCastException there.
        /// </summary>
        int kodVarianty;
        public IVarianta varianta;
        
        ImodulMonitoring monitoring;
        /// <summary>
        /// Rows as the service returned them for the variant; SaveMonitoring writes dsPolozky
        /// values into them and sends this set back.
        /// </summary>
        private DataSet dsNacteno;

        public modulMonitoringControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        # region Implementace rozhrani IAspeModul

        /// <summary>
        /// Order matters: the service reference and variant key must be set before
        /// inicializujModul, which uses both. Always returns true.
        /// </summary>
        public bool StartModul(object kodVarianty)
        {
            monitoring = SdileneObjekty.ModulASPESpravce.VratModulMonitoring();
            this.kodVarianty = (int)kodVarianty;
            inicializujModul();
            return true;
        }

        /// <summary>
        /// Saves (asking first if changes are pending) before zrusPromene, because zrusPromene
        /// clears JeTrebaUlozit and the save prompt depends on that flag.
        /// </summary>
        public void StopModul()
        {
            timer1.Stop();
            Cursor.Current = Cursors.WaitCursor;
            SaveMonitoring(true);
            UdalostiUnRegister();
            zrusPromene();
            Cursor.Current = Cursors.Default;
            SdileneObjekty.ModulASPESpravce.UvolniModulMonitoring();
            (SdileneObjekty.ModulASPESpravce as ILicence).OdhlasLicenciModulu(ModulyHWKlice.ModulMonitoring);
        }

        #endregion

        /// <summary>
        /// Resets the shared modulMonitoringPromene state to its empty values so that the next
        /// nactiPromene starts clean.
        /// </summary>
        private void zrusPromene()
        {
            Cursor.Current = Cursors.WaitCursor;

            //ulozeni UI nastaveni
            monitoringPage1.ulozNastaveni();

            modulMonitoringPromene.JeTrebaUlozit = false;
            modulMonitoringPromene.kodVybranZatrideni = 0;
            modulMonitoringPromene.Zatrideni = "";
            modulMonitoringPromene.PopisZatrideni = "";
            modulMonitoringPromene.MjZatrideni = "";
            modulMonitoringPromene.AktCheckboxy = false;
            modulMonitoringPromene.PravoZapisu = false;

            modulMonitoringPromene.aPopisy.Clear();
            modulMonitoringPromene.aPoradi.Clear();
            modulMonitoringPromene.aSirka.Clear();
            modulMonitoringPromene.aPole.Clear();
            modulMonitoringPromene.aChk.Clear();
            modulMonitoringPromene.aVisible.Clear();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Docks the control to fill its host, loads the variant and all data, starts the timer and
        /// subscribes to toolbar events. UdalostiRegister's null checks mean a repeated call does
        /// not subscribe twice.
        /// </summary>
        private void inicializujModul()
        {
            Cursor.Current = Cursors.WaitCursor;
            this.Dock = DockStyle.Fill;
            varianta = monitoring.VratVariantu(kodVarianty);
            nactiPromene();
            timer1.Start();
            UdalostiRegister();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads or reloads all module data. It is also called after dialogs that change the
        /// monitoring, always right after zrusPromene.
        /// </summary>
        private void nactiPromene()
        {
            Cursor.Current = Cursors.WaitCursor;
            //prava pro zapis
            modulMonitoringPromene.PravoZapisu = (varianta.PravoAktualnihoUzivaka_Zapis &&
                    (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("MON_edit",
                    System.Configuration.ConfigurationSettings.AppSettings["rezim"]));
            //naplneni obsahu arraylistu v modulMonitoringPromene
            modulMonitoringPromene.DoplnArrayListyPr();
            dsNacteno = monitoring.VratPolozkyMonitoring(kodVarianty);
            // The variant must also implement IRstrom; otherwise this cast throws
            // InvalidCastException.
            int kodRStrom = ((IRstrom)varianta).KodRStrom;
            dsMon = monitoring.VratMonitoring(kodRStrom);
            dsPolozky = new MonitoringDSPolozky();
            dsPolozky.NaplnDSMP(monitoring, dsMon);
            // Marks the freshly loaded rows as Unchanged, so edits made later are the only pending
            // changes.
            dsPolozky.Tables[0].AcceptChanges();
            dsZakazka = new MonitoringDSZakazka();
            dsZakazka.NaplnDSZakazka(monitoring, dsZakazka, kodVarianty);
            // Expects dsZakazka to have at least one row. With write access and no monitoring
            // assigned (k_monitoring 0), the user is asked to pick one; a successful pick goes
            // through ulozNovyKod, which calls nactiPromene again before this call continues.
            if (modulMonitoringPromene.PravoZapisu && (int)dsZakazka.Tables[0].Rows[0]["k_monitoring"] == 0)
            {
                priradMonitoring();
            }
            dsMonitoring = new MonitoringDSMonitoring();
            dsPracovni = new DataSet();
            // Copy brings schema and rows, so dsPracovni starts identical to dsPolozky.
            dsPracovni = dsPolozky.Copy();
            dsPracovni.Tables[0].AcceptChanges();
            dsPracovni1 = new DataSet();
            // Clone brings only the schema, so dsPracovni1 starts empty until NactiRidici fills
            // it.
            dsPracovni1 = dsPolozky.Clone();
            dsPracovni1.Tables[0].AcceptChanges();
            // Cleared after loading so that building the sets is not counted as an unsaved change.
            modulMonitoringPromene.JeTrebaUlozit = false;
            monitoringPage1.Init(varianta);
            monitoringStrom1.InitStrom(monitoring, kodVarianty);
            monitoringPage2.Init(varianta, monitoring, kodVarianty);
            monitoringPage3.Init(varianta, monitoring, kodVarianty);
            // Toolbar buttons and the four side menu buttons follow the same write right, so
            // read-only users cannot start save or edit actions.
            if (modulMonitoringPromene.PravoZapisu)
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Refresh, true);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Print, true);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save, true);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AppBarNastrojExe, true);
                menuButtonPolozkyMon.MyEnabled = true;
                menuButtonZmenaMon.MyEnabled = true;
                menuButtonKopieMon.MyEnabled = true;
                menuButtonKontrolaMon.MyEnabled = true;
            } 
            else
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Refresh, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Print, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.AppBarNastrojExe, false);
                menuButtonPolozkyMon.MyEnabled = false;
                menuButtonZmenaMon.MyEnabled = false;
                menuButtonKopieMon.MyEnabled = false;
                menuButtonKontrolaMon.MyEnabled = false;
            }
        }

        public TYP_MODULU TypModulu
        {
            get
            {
                return TYP_MODULU.Monitoring;
            }
        }

        /// <summary>
        /// Designer layout. The four menu buttons carry ToolBarButtonAkce values ZmenaMon,
        /// PolozkyMon, KopieMon and KontrolaMon, which match the command tags built in the
        /// menu-expanding handler and dispatched in the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(modulMonitoringControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.monitoringPage1 = new AspeClient.modulMonitoring.Page1.MonitoringPage1();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.monitoringPage2 = new AspeClient.modulMonitoring.Page2.MonitoringPage2();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.monitoringPage3 = new AspeClient.modulMonitoring.Page3.MonitoringPage3();
            this.buttonPanel1 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonZmenaMon = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonPolozkyMon = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonKopieMon = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonKontrolaMon = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.monitoringStrom1 = new MonitoringStrom();
            this.LevyPanel.SuspendLayout();
            this.tcPravy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            this.MenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // LevyPanel
            // 
            this.LevyPanel.Controls.Add(this.monitoringStrom1);
            this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
            resources.ApplyResources(this.LevyPanel, "LevyPanel");
            this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
            // 
            // tcPravy
            // 
            resources.ApplyResources(this.tcPravy, "tcPravy");
            this.tcPravy.Controls.Add(this.tabPage1);
            this.tcPravy.Controls.Add(this.tabPage2);
            this.tcPravy.Controls.Add(this.tabPage3);
            this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
            // 
            // c1CommandDockAspe
            // 
            resources.ApplyResources(this.c1CommandDockAspe, "c1CommandDockAspe");
            this.helpProvider.SetShowHelp(this.c1CommandDockAspe, ((bool)(resources.GetObject("c1CommandDockAspe.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTipTitle"));
            // 
            // c1ToolBarModulu
            // 
            this.c1ToolBarModulu.AllowDrop = true;
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
            // 
            // MenuPanel
            // 
            this.MenuPanel.Controls.Add(this.buttonPanel1);
            resources.ApplyResources(this.MenuPanel, "MenuPanel");
            this.helpProvider.SetShowHelp(this.MenuPanel, ((bool)(resources.GetObject("MenuPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.MenuPanel, resources.GetString("MenuPanel.ToolTipTitle"));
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
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.monitoringPage1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // monitoringPage1
            // 
            resources.ApplyResources(this.monitoringPage1, "monitoringPage1");
            this.monitoringPage1.Name = "monitoringPage1";
            this.helpProvider.SetShowHelp(this.monitoringPage1, ((bool)(resources.GetObject("monitoringPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.monitoringPage1, resources.GetString("monitoringPage1.ToolTipTitle"));
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.monitoringPage2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // monitoringPage2
            // 
            resources.ApplyResources(this.monitoringPage2, "monitoringPage2");
            this.monitoringPage2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.monitoringPage2.AutoScroll = true;
            this.monitoringPage2.Name = "monitoringPage2";
            this.helpProvider.SetShowHelp(this.monitoringPage2, ((bool)(resources.GetObject("monitoringPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.monitoringPage2, resources.GetString("monitoringPage2.ToolTipTitle"));
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.monitoringPage3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            // 
            // monitoringPage3
            // 
            resources.ApplyResources(this.monitoringPage3, "monitoringPage3");
            this.monitoringPage3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.monitoringPage3.AutoScroll = true;
            this.monitoringPage3.Name = "monitoringPage3";
            this.helpProvider.SetShowHelp(this.monitoringPage3, ((bool)(resources.GetObject("monitoringPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.monitoringPage3, resources.GetString("monitoringPage3.ToolTipTitle"));
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.AllowDrop = true;
            this.buttonPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel1.Buttons.Add(this.menuButtonZmenaMon);
            this.buttonPanel1.Buttons.Add(this.menuButtonPolozkyMon);
            this.buttonPanel1.Buttons.Add(this.menuButtonKopieMon);
            this.buttonPanel1.Buttons.Add(this.menuButtonKontrolaMon);
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.Index = 1;
            this.buttonPanel1.Name = "buttonPanel1";
            this.helpProvider.SetShowHelp(this.buttonPanel1, ((bool)(resources.GetObject("buttonPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel1, resources.GetString("buttonPanel1.ToolTipTitle"));
            // 
            // menuButtonZmenaMon
            // 
            resources.ApplyResources(this.menuButtonZmenaMon, "menuButtonZmenaMon");
            this.menuButtonZmenaMon.C1Command = null;
            this.menuButtonZmenaMon.Checked = false;
            this.menuButtonZmenaMon.DropDown = false;
            this.menuButtonZmenaMon.Image = global::modulMonitoring.Properties.Resources.monitoring_ikony_03;
            this.menuButtonZmenaMon.IsSplited = false;
            this.menuButtonZmenaMon.MyEnabled = true;
            this.menuButtonZmenaMon.Name = "menuButtonZmenaMon";
            this.helpProvider.SetShowHelp(this.menuButtonZmenaMon, ((bool)(resources.GetObject("menuButtonZmenaMon.ShowHelp"))));
            this.menuButtonZmenaMon.ToolBarButton = ToolBarButton.AppBarNastroj;
            this.menuButtonZmenaMon.ToolBarButtonAkce = "ZmenaMon";
            this.menuButtonZmenaMon.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonZmenaMon, resources.GetString("menuButtonZmenaMon.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonZmenaMon, resources.GetString("menuButtonZmenaMon.ToolTipTitle"));
            this.menuButtonZmenaMon.UseVisualStyleBackColor = true;
            // 
            // menuButtonPolozkyMon
            // 
            resources.ApplyResources(this.menuButtonPolozkyMon, "menuButtonPolozkyMon");
            this.menuButtonPolozkyMon.C1Command = null;
            this.menuButtonPolozkyMon.Checked = false;
            this.menuButtonPolozkyMon.DropDown = false;
            this.menuButtonPolozkyMon.Image = global::modulMonitoring.Properties.Resources.monitoring_ikony_05;
            this.menuButtonPolozkyMon.IsSplited = false;
            this.menuButtonPolozkyMon.MyEnabled = true;
            this.menuButtonPolozkyMon.Name = "menuButtonPolozkyMon";
            this.helpProvider.SetShowHelp(this.menuButtonPolozkyMon, ((bool)(resources.GetObject("menuButtonPolozkyMon.ShowHelp"))));
            this.menuButtonPolozkyMon.ToolBarButton = ToolBarButton.AppBarNastroj;
            this.menuButtonPolozkyMon.ToolBarButtonAkce = "PolozkyMon";
            this.menuButtonPolozkyMon.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPolozkyMon, resources.GetString("menuButtonPolozkyMon.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPolozkyMon, resources.GetString("menuButtonPolozkyMon.ToolTipTitle"));
            this.menuButtonPolozkyMon.UseVisualStyleBackColor = true;
            // 
            // menuButtonKopieMon
            // 
            resources.ApplyResources(this.menuButtonKopieMon, "menuButtonKopieMon");
            this.menuButtonKopieMon.C1Command = null;
            this.menuButtonKopieMon.Checked = false;
            this.menuButtonKopieMon.DropDown = false;
            this.menuButtonKopieMon.Image = global::modulMonitoring.Properties.Resources.monitoring_ikony_07;
            this.menuButtonKopieMon.IsSplited = false;
            this.menuButtonKopieMon.MyEnabled = true;
            this.menuButtonKopieMon.Name = "menuButtonKopieMon";
            this.helpProvider.SetShowHelp(this.menuButtonKopieMon, ((bool)(resources.GetObject("menuButtonKopieMon.ShowHelp"))));
            this.menuButtonKopieMon.ToolBarButton = ToolBarButton.AppBarNastroj;
            this.menuButtonKopieMon.ToolBarButtonAkce = "KopieMon";
            this.menuButtonKopieMon.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonKopieMon, resources.GetString("menuButtonKopieMon.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonKopieMon, resources.GetString("menuButtonKopieMon.ToolTipTitle"));
            this.menuButtonKopieMon.UseVisualStyleBackColor = true;
            // 
            // menuButtonKontrolaMon
            // 
            resources.ApplyResources(this.menuButtonKontrolaMon, "menuButtonKontrolaMon");
            this.menuButtonKontrolaMon.C1Command = null;
            this.menuButtonKontrolaMon.Checked = false;
            this.menuButtonKontrolaMon.DropDown = false;
            this.menuButtonKontrolaMon.Image = global::modulMonitoring.Properties.Resources.monitoring_ikony_09;
            this.menuButtonKontrolaMon.IsSplited = false;
            this.menuButtonKontrolaMon.MyEnabled = true;
            this.menuButtonKontrolaMon.Name = "menuButtonKontrolaMon";
            this.helpProvider.SetShowHelp(this.menuButtonKontrolaMon, ((bool)(resources.GetObject("menuButtonKontrolaMon.ShowHelp"))));
            this.menuButtonKontrolaMon.ToolBarButton = ToolBarButton.AppBarNastroj;
            this.menuButtonKontrolaMon.ToolBarButtonAkce = "KontrolaMon";
            this.menuButtonKontrolaMon.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonKontrolaMon, resources.GetString("menuButtonKontrolaMon.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonKontrolaMon, resources.GetString("menuButtonKontrolaMon.ToolTipTitle"));
            this.menuButtonKontrolaMon.UseVisualStyleBackColor = true;
            // 
            // monitoringStrom1
            // 
            resources.ApplyResources(this.monitoringStrom1, "monitoringStrom1");
            this.monitoringStrom1.Name = "monitoringStrom1";
            this.helpProvider.SetShowHelp(this.monitoringStrom1, ((bool)(resources.GetObject("monitoringStrom1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.monitoringStrom1, resources.GetString("monitoringStrom1.ToolTipTitle"));
            // 
            // modulMonitoringControl
            // 
            this.Name = "modulMonitoringControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.ParentChanged += new System.EventHandler(this.modulMonitoringControl_ParentChanged);
            this.LevyPanel.ResumeLayout(false);
            this.tcPravy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            this.MenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// For each row of ds, takes its k_vety as a key. It deletes the dsPracovni row with that
        /// kod and, when pridat is true, adds a fresh copy of the dsPolozky row with the same kod.
        /// Example: k_vety 12 with pridat true replaces working row 12 with the current dsPolozky
        /// row 12; with pridat false, row 12 just disappears.
        /// </summary>
        public static void NactiNasledniky(DataSet ds, bool pridat)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                //nejdriv se muzou odebrat existujici polozky
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // kod nasledniku
                    int kodNasl = Convert.ToInt32(dr["k_vety"]);
                    // najdem danou polozku v dsPracovni
                    DataRow[] arriProlheni = dsPracovni.Tables[0].Select("kod=" + kodNasl);
                    // smazeme
                    if(arriProlheni.Length > 0)
                    {
                        // A row already marked Deleted is not deleted again.
                        if (arriProlheni[0].RowState.ToString() != "Deleted")
                        {
                            arriProlheni[0].Delete();
                        }
                    }
                    // Rows are added only if dsPolozky still has that kod; a missing key just
                    // leaves the working row removed.
                    if (pridat)
                    {
                        // a ted se pridaji
                        // najdem dany identifikator v DSPolozky
                        DataRow[] arriPlny = dsPolozky.Tables[0].Select("kod=" + kodNasl);
                        if (arriPlny.Length > 0)
                        {
                            // a pridame ho do dataSetu
                            dsPracovni.Tables[0].Rows.Add(arriPlny[0].ItemArray);
                        }
                    }
                }
            }
            // Commits the batch: deleted rows are removed for good and added rows become
            // Unchanged. This runs even when ds is null or empty.
            dsPracovni.Tables[0].AcceptChanges();
            // With the tree filter on, the classified subset is rebuilt from the updated working
            // set.
            if (modulMonitoringPromene.FiltrPodleStromu)
            {
                NactiRidici(dsPracovni, true);
            }
        }

        /// <summary>
        /// Always empties dsPracovni1 first. It is refilled only when pridat is true and a
        /// classification is selected, so with no selection it stays empty.
        /// </summary>
        public static void NactiRidici(DataSet ds, bool pridat)
        {
            //nejdriv se vyprazdni
            dsPracovni1.Tables[0].Clear();
            //tak datset je vyprazdnen. pres moznost filtrace se bude
            // soucastne s vybranou zakaloskou naplnovat i podzakaloskou
            if (pridat)
            {
                if (modulMonitoringPromene.kodVybranZatrideni != 0)
                {
                    // Example: with kodVybranZatrideni 7, only the rows of ds whose
                    // k_monitoring_polozka is 7 are copied into dsPracovni1.
                    DataRow[] arriRadici = ds.Tables[0].Select("k_monitoring_polozka=" + modulMonitoringPromene.kodVybranZatrideni);
                    foreach (DataRow dr in arriRadici)
                    {
                        dsPracovni1.Tables[0].Rows.Add(dr.ItemArray);
                    }
                }
            }
            dsPracovni1.Tables[0].AcceptChanges();
        }

        /// <summary>
        /// Finds the row of ds with the given kod and copies the classification fields from dr into
        /// it. Null numeric and boolean values become 0 or false, and null text becomes an empty
        /// string through ToString.
        /// </summary>
        public static void AktualizujVetuDataSetu(DataSet ds, DataRow dr, int kod)
        {
            // pokud exituje pracovni identifikator tak se updatuje
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // najdem dany identifikator v ds
                DataRow[] arriAkt = ds.Tables[0].Select("kod=" + kod);
                // With no matching kod, nothing changes.
                if (arriAkt.Length > 0)
                {
                    //  prevezmem atributy z dr a ulozim je do nalezene vety
                    // k_monitoring_polozka
                    if (dr["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
                    {
                        // k_monitoring_polozka is set before AktualizujCheckbox so the zatridit
                        // flag is worked out from the new value.
                        arriAkt[0]["k_monitoring_polozka"] = Convert.ToInt32(dr["k_monitoring_polozka"]);
                    }
                    else
                    {
                        arriAkt[0]["k_monitoring_polozka"] = 0;
                    }
                    // zatridit
                    AktualizujCheckbox(arriAkt[0]);
                    // zatrideni
                    arriAkt[0]["zatrideni"] = dr["zatrideni"].ToString();
                    // zatrid_pop
                    arriAkt[0]["zatrid_pop"] = dr["zatrid_pop"].ToString();
                    // zatrid_mj
                    arriAkt[0]["zatrid_mj"] = dr["zatrid_mj"].ToString();
                    // monitoring_ridici_mnozstvi
                    if (dr["monitoring_ridici_mnozstvi"].GetType().ToString() != "System.DBNull")
                    {
                        arriAkt[0]["monitoring_ridici_mnozstvi"] = Convert.ToDecimal(dr["monitoring_ridici_mnozstvi"]);
                    }
                    else
                    {
                        arriAkt[0]["monitoring_ridici_mnozstvi"] = 0;
                    }
                    // monitoring_ridici
                    if (dr["monitoring_ridici"].GetType().ToString() != "System.DBNull")
                    {
                        arriAkt[0]["monitoring_ridici"] = Convert.ToBoolean(dr["monitoring_ridici"]);
                    }
                    else
                    {
                        arriAkt[0]["monitoring_ridici"] = false;
                    }
                    // Leaves the updated row Unchanged, so these copies are not seen as pending
                    // edits of the table.
                    arriAkt[0].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Runs AktualizujCheckbox on every row of the first table of ds.
        /// </summary>
        public static void AktualizujCheckboxy(DataSet ds)
        {
            // pokud exituje pracovni identifikator tak se updatuje
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // budeme postupne probirat vsechny radky a v kazdem nastavovat checkBox zatridit
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    AktualizujCheckbox(dr);
                }
            }
        }

        /// <summary>
        /// Sets the zatridit flag from k_monitoring_polozka. With no classification selected (0),
        /// any nonzero value sets it; otherwise only an exact match does. Examples: selection 0 and
        /// value 5 gives true; selection 5 and value 5 gives true; selection 5 and value 7 gives
        /// false; null always gives false.
        /// </summary>
        public static void AktualizujCheckbox(DataRow dr)
        {
            // pokud neni rada zarazena, pak nesmi mit tato polozka ani checkbox nastaven
            if (modulMonitoringPromene.kodVybranZatrideni == 0)
            {
                // zatridit
                if (dr["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
                {
                    if (Convert.ToInt32(dr["k_monitoring_polozka"]) == 0)
                    {
                        dr["zatridit"] = false;
                    }
                    else
                    {
                        dr["zatridit"] = true; 
                    }
                }
                else
                {
                    dr["zatridit"] = false;
                }
            }
            else
            {
                if (dr["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
                {
                    if (Convert.ToInt32(dr["k_monitoring_polozka"]) == modulMonitoringPromene.kodVybranZatrideni)
                    {
                        dr["zatridit"] = true;
                    }
                    else
                    {
                        dr["zatridit"] = false;
                    }
                }
                else
                {
                    dr["zatridit"] = false;
                }
            }
            // Accepts the row, so changing only the flag never leaves the row Modified.
            dr.AcceptChanges();
        }

        /// <summary>
        /// Pushes the classification values held in dsPolozky into the matching dsNacteno rows,
        /// matched by kod, before saving. A dsPolozky row can update several dsNacteno rows with
        /// the same kod.
        /// </summary>
        private void aktualizujDsNacteno()
        {
            // procedura ktera aktualizuje data v dsNacteno
            if (dsNacteno != null && dsNacteno.Tables.Count > 0 && dsNacteno.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drMon in dsPolozky.Tables[0].Rows)
                {
                    // najdeme odpovidajici radky v dsNacteno
                    int kod = Convert.ToInt32(drMon["kod"]);
                    // A new view is built for each dsPolozky row, so the work grows with rows of
                    // dsPolozky times rows of dsNacteno.
                    DataView view = new DataView(dsNacteno.Tables[0]);
                    // Key 0 also matches dsNacteno rows whose kod is null. Example: kod 0 gives
                    // "IsNull(kod, 0) = 0", and kod 15 gives "[kod] = 15".
                    view.RowFilter = (kod == 0 ? "IsNull(kod, 0) = 0" : "[kod] = " + kod);
                    foreach (DataRowView drvw in view)
                    {
                        // A zero or null k_monitoring_polozka is written as DBNull, so 0 in
                        // dsPolozky means "not classified".
                        if (drMon["k_monitoring_polozka"].GetType().ToString() != "System.DBNull")
                        {
                            if (Convert.ToInt32(drMon["k_monitoring_polozka"]) == 0)
                            {
                                drvw["k_monitoring_polozka"] = DBNull.Value;
                            }
                            else 
                            {
                            drvw["k_monitoring_polozka"] = Convert.ToInt32(drMon["k_monitoring_polozka"]);
                            }
                        }
                        else 
                        {
                            drvw["k_monitoring_polozka"] = DBNull.Value;
                        }
                        // A null quantity in dsPolozky leaves the stored value as it was instead
                        // of clearing it.
                        if (drMon["monitoring_ridici_mnozstvi"].GetType().ToString() != "System.DBNull")
                        {
                            drvw["monitoring_ridici_mnozstvi"] = Convert.ToDecimal(drMon["monitoring_ridici_mnozstvi"]);
                        }
                        if (drMon["monitoring_ridici"].GetType().ToString() != "System.DBNull")
                        {
                            // The boolean is stored as 1 or 0. Example: true becomes 1. A null
                            // leaves the stored value as it was.
                            if (Convert.ToBoolean(drMon["monitoring_ridici"]))
                            {
                                drvw["monitoring_ridici"] = 1;
                            }
                            else
                            {
                                drvw["monitoring_ridici"] = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With the prompt enabled and changes pending, any answer but Yes returns that answer
        /// without saving. With the prompt enabled and nothing pending, it saves without asking.
        /// Returns Yes on success and No on failure or refusal.
        /// </summary>
        private DialogResult SaveMonitoring(bool boolVznestDotazNaSave)
        {
            if (boolVznestDotazNaSave)
            {
                if (modulMonitoringPromene.JeTrebaUlozit )
                {
                    DialogResult d = MessageBox.Show(String.Format(StringResource.LoadString("strZmenyUlozit"), "Aspe Monitoring"), StringResource.LoadString("strAspeMonitoring"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d != DialogResult.Yes)
                    {
                        return d;
                    }
                }
            }
            DialogResult res = DialogResult.No;
            Cursor.Current = Cursors.WaitCursor;
            // dsNacteno must first get the current values from dsPolozky, because only dsNacteno
            // is sent to the service.
            aktualizujDsNacteno();
            //ulozit data
            if (monitoring.AktualizujVetyPolozkyMonitoring(dsNacteno))
            {
                Cursor.Current = Cursors.WaitCursor;
                //nacti data
                dsNacteno = monitoring.VratPolozkyMonitoring(kodVarianty);
                Cursor.Current = Cursors.Default;
                modulMonitoringPromene.JeTrebaUlozit = false;
                Cursor.Current = Cursors.Default;
                return DialogResult.Yes;
            } 
            else 
            {
                // On failure JeTrebaUlozit stays set, so a later prompted save will ask again.
                MessageBox.Show(StringResource.LoadString("strDataNeulozena"), StringResource.LoadString("strAspeMonitoring"));
                Cursor.Current = Cursors.Default;
                return res;
            }
        }

        #region Zachycení událostí toolbaru

        /// <summary>
        /// The delegates are kept in fields so that UdalostiUnRegister removes the same instances
        /// that were added, and so a null field means "not subscribed".
        /// </summary>
        private event ToolBarInterpret.ToolBarButtonClicked eventProToolBarButtonClicked;
        private event ToolBarInterpret.ToolBarButonMenuExpanding eventToolBarButtonMenuExpandingEvent;

        /// <summary>
        /// Each handler is attached only if its field is null, so repeated calls never subscribe
        /// twice.
        /// </summary>
        public void UdalostiRegister()
        {
            if (eventToolBarButtonMenuExpandingEvent == null)
            {
                eventToolBarButtonMenuExpandingEvent = new ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
                SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += eventToolBarButtonMenuExpandingEvent;
            }
            if (eventProToolBarButtonClicked == null)
            {
                eventProToolBarButtonClicked = new ToolBarInterpret.ToolBarButtonClicked(AppToolBar_OnToolBarButtonClickedEvent);
                SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += eventProToolBarButtonClicked;
            }
        }

        /// <summary>
        /// Detaches and clears both delegates; a later UdalostiRegister can attach them again.
        /// </summary>
        public void UdalostiUnRegister()
        {
            if (eventToolBarButtonMenuExpandingEvent != null)
            {
                SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= eventToolBarButtonMenuExpandingEvent;
                eventToolBarButtonMenuExpandingEvent = null;
            }
            if (eventProToolBarButtonClicked != null)
            {
                SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= eventProToolBarButtonClicked;
                eventProToolBarButtonClicked = null;
            }
        }

        /// <summary>
        /// Fills the drop-down of the AppBarNastroj button with four commands. Their tags match the
        /// menu buttons' actions, and each is enabled only with write access. Other buttons get no
        /// commands here.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
        {
            ToolBarButton tb = tbbc.Button;
            ToolBarButtonCommand tbc = null;
            switch (tb)
            {
                case ToolBarButton.AppBarNastroj:
                    tbbc.AddCommand(tbc = new ToolBarButtonCommand(StringResource.LoadString("strZmenaMonitoringu"), "ZmenaMon"));
                    if (modulMonitoringPromene.PravoZapisu)
                    {
                        tbc.Enabled = true;
                    }
                    else
                    {
                        tbc.Enabled = false;
                    }
                    tbbc.AddCommand(tbc = new ToolBarButtonCommand(StringResource.LoadString("strEditacePolozekMonitoringu"), "PolozkyMon"));
                    if (modulMonitoringPromene.PravoZapisu)
                    {
                        tbc.Enabled = true;
                    }
                    else
                    {
                        tbc.Enabled = false;
                    }
                    tbbc.AddCommand(tbc = new ToolBarButtonCommand(StringResource.LoadString("strVytvoritVychoziKategorii"), "KopieMon"));
                    if (modulMonitoringPromene.PravoZapisu)
                    {
                        tbc.Enabled = true;
                    }
                    else
                    {
                        tbc.Enabled = false;
                    }
                    tbbc.AddCommand(tbc = new ToolBarButtonCommand(StringResource.LoadString("strKontrolaIntegrity"), "KontrolaMon"));
                    if (modulMonitoringPromene.PravoZapisu)
                    {
                        tbc.Enabled = true;
                    }
                    else
                    {
                        tbc.Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Save stores without asking. AppBarNastroj commands are dispatched by their tag string,
        /// so a command with a null or unknown tag does nothing.
        /// </summary>
        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            ToolBarButton tb = tbbc.Button;
            switch (tb)
            {
                case ToolBarButton.Save:
                    SaveMonitoring(false);
                    break;
                case ToolBarButton.AppBarNastroj:
                    // vybereme si co se ma udelat
                    if (tbbc.Tag != null && tbbc.Tag.ToString() == "ZmenaMon")
                    {
                        //je mozna tak ulozime
                         SaveMonitoring(true);
                        // The prompted save runs first, but a refusal does not stop the action. A
                        // successful change then reloads everything, which drops the edits that
                        // were not saved.
                        akcePriradMonitoring();
                    }
                    if (tbbc.Tag != null && tbbc.Tag.ToString() == "PolozkyMon")
                    {
                        //je mozna tak ulozime
                         SaveMonitoring(true);
                        akcePolozkyMonitoring();
                    }
                    if (tbbc.Tag != null && tbbc.Tag.ToString() == "KopieMon")
                    {
                        // Copying runs without a save first and without a reload afterwards.
                        akceKopieMonitoring();
                    }
                    if (tbbc.Tag != null && tbbc.Tag.ToString() == "KontrolaMon")
                    {
                        // The integrity check reloads all data afterwards, so it is preceded by a
                        // save offer.
                        SaveMonitoring(true);
                        akceKontrolaIntegrityMonitoring();
                    }
                    break;
            }
        }
        #endregion

        #region Akce pro toolbar
        /// <summary>
        /// Requires a loaded order row with a non-null kod and a nonzero, non-null k_monitoring.
        /// Otherwise it shows the same message and stops.
        /// </summary>
        private void akcePolozkyMonitoring()
        {
            if (dsZakazka != null && dsZakazka.Tables.Count > 0 && dsZakazka.Tables[0].Rows.Count > 0)
            {
                if (dsZakazka.Tables[0].Rows[0]["kod"] == DBNull.Value)
                {
                    MessageBox.Show(StringResource.LoadString("strNeniVybranMonitoring"));
                    return;
                }

                if (dsZakazka.Tables[0].Rows[0]["k_monitoring"] == DBNull.Value)
                {
                    MessageBox.Show(StringResource.LoadString("strNeniVybranMonitoring"));
                    return;
                }

                // The explicit DBNull check above must come first, because this int cast would
                // throw on DBNull.
                if ((int)(dsZakazka.Tables[0].Rows[0]["k_monitoring"]) == 0)
                {
                    MessageBox.Show(StringResource.LoadString("strNeniVybranMonitoring"));
                    return;
                }

                using (modulCiselniky.frmCisMonitoring frmtM = new modulCiselniky.frmCisMonitoring())
                {
                    int kodZak = (int)(dsZakazka.Tables[0].Rows[0]["kod"]);
                    // Restricts the dialog's grid to the current order. Example: kod 42 gives
                    // "k_zakazka = 42".
                    frmtM.pgsCisMonitoring1.GridWhere = string.Format("k_zakazka = {0}", kodZak);                    
                    frmtM.SetAsSelector();
                    frmtM.SelectTabStruktura();
                    frmtM.ShowDialog();
                    // Reloads whatever the dialog result was, because the dialog may have changed
                    // the monitoring items.
                    zrusPromene();
                    nactiPromene();
                }
            }
            else
            {
                MessageBox.Show(StringResource.LoadString("strNeniVybranMonitoring"));
            }
        
        }

        private void akcePriradMonitoring()
        {
            priradMonitoring();
        }

        /// <summary>
        /// Lets the user pick a monitoring from the rows whose k_zakazka is null, then asks how to
        /// apply it. Only a dialog result of OK with a selected code goes on to the second dialog.
        /// </summary>
        private void priradMonitoring()
        {
            if (dsZakazka != null && dsZakazka.Tables.Count > 0 && dsZakazka.Tables[0].Rows.Count > 0)
            {
                if (dsZakazka.Tables[0].Rows[0]["kod"] == DBNull.Value)
                {
                    MessageBox.Show(StringResource.LoadString("strChybaNacteniZakazky"));
                    return;
                }
                using (modulCiselniky.frmCisMonitoring frmtM = new modulCiselniky.frmCisMonitoring())
                {
                    frmtM.pgsCisMonitoring1.GridWhere = "k_zakazka is null";
                    int newMonKod = -1;
                
                    if (frmtM.ShowDialog() == DialogResult.OK)
                    {
                      newMonKod = frmtM.pgsCisMonitoring1.KodVety;
                        // -1 is the starting value, so a selection that leaves KodVety at -1 is
                        // treated as no selection.
                        if (newMonKod != -1)
                        {
                            Akce.frmMonitoringZmena frmMonZ = new Akce.frmMonitoringZmena();
                            // The result chooses the mode passed to ulozNovyKod: OK passes true
                            // (zachovat) and Yes passes false. Any other result changes nothing.
                            DialogResult drMonZ = frmMonZ.ShowDialog();
                            // zachovat
                            if (drMonZ == DialogResult.OK)
                            {
                                ulozNovyKod(newMonKod, true);
                            }
                            // nezachovat
                            if (drMonZ == DialogResult.Yes)
                            {
                                ulozNovyKod(newMonKod, false);
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(StringResource.LoadString("strChybaNacteniMonitoringu"));
                return;
            }
        }

        /// <summary>
        /// Sends the replacement to the module manager, then rebuilds all local data so the screen
        /// shows the new monitoring. It relies on dsZakazka having a first row with a non-null kod.
        /// </summary>
        private void ulozNovyKod(int newMonKod, bool zachovat)
        {
            int kodZak = (int)(dsZakazka.Tables[0].Rows[0]["kod"]);
             
            SdileneObjekty.ModulASPESpravce.NahradMonitoringVeStavbe(kodZak, newMonKod, zachovat);
            zrusPromene();
            nactiPromene();
        }

        /// <summary>
        /// Clears the classification on every row of ds. It does not accept the changes, so the
        /// rows stay Modified.
        /// </summary>
        private void smazZatrideniDS(DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    dr["k_monitoring_polozka"] = 0;
                    dr["zatrideni"] = "";
                    dr["zatrid_pop"] = "";
                    dr["zatrid_mj"] = "";
                }
            }
        }

        /// <summary>
        /// The dialog is shown modally and nothing is reloaded afterwards.
        /// </summary>
        private void akceKopieMonitoring()
        {
            Akce.frmMonitoringKopie frmKopie = new Akce.frmMonitoringKopie();
            frmKopie.ShowDialog();
        }

        private void akceKontrolaIntegrityMonitoring()
        {
            Akce.frmMonKontrolaIntegrity frmKopie = new Akce.frmMonKontrolaIntegrity();
            frmKopie.ShowDialog();
            // The check may change stored data, so the shared state is reset and loaded again.
            zrusPromene();
            nactiPromene();
        }
        #endregion 
        /// <summary>
        /// The handler stops the timer on its first tick, so each Start gives at most one tick.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Stop();
        }

        #region Správa modulu

        private void modulMonitoringControl_ParentChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// The explicit IAspeModul members pass through to the AspeControl base members of the same
        /// names.
        /// </summary>
        Panel IAspeModul.ZalozkaVlevo
        {
            get { return base.ZalozkaVlevo; }
        }

        TabPage[] IAspeModul.ZalozkyVpravo
        {
            get { return base.ZalozkyVpravo; }
        }

        AspeBaseTabControl IAspeModul.PravyTabControl
        {
            get { return base.PravyTabControl; }
        }

        AspeBaseTabControl IAspeModul.TabControlHlavni
        {
            get
            {
                return base.TabControlHlavni;
            }

            set
            {
                base.TabControlHlavni = value;
            }
        }

        #endregion     
    }
}
