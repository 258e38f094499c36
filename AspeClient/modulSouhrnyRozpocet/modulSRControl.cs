/*
 * Hosts the summary budget module: it loads a variant, works out the user's write rights, builds
 * the entry and review editors and the investor, year and object trees, and answers the shared
 * application toolbar. StartModul needs a boxed int variant code. It fetches the variant and the
 * shared module and registers the licence, then calls InicializujKontroly. Only after that
 * succeeds does it subscribe the toolbar and tab events. Menu expansion fills the SR, import,
 * export and print drop-downs, and a click dispatches the chosen action to the active uc_zadavani,
 * a print form or the shared module. Switching tabs saves pending edits, re-checks tree nodes from
 * code while UILOAD is set, and reloads the grid. StopModul undoes StartModul in roughly reverse
 * order and releases the shared module last.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Resources;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.MenuControl;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

using AspeServer.Interface;
using AspeSdilene;


namespace AspeClient.modulSouhrnyRozpocet
{	
	/// <summary>
	/// Host control of the summary budget module: a left panel with the investor, year and object
	/// trees, and two right tabs ("zadavani" for entry, "view" for review). Each tab holds its own
	/// uc_zadavani, and ucZadavani points at the one for the active tab.
	/// </summary>
	public class modulSRControl : AspeControl, IAspeModul
	{

		#region Deklarace akci v nabídce
		/// <summary>
		/// Akce pruhu nastroju SR
		/// </summary>
		public enum SeznamAkciSR
		{
			/// <summary>
			/// Menu commands carry these members as int ids, which the click handler casts back.
			/// Designer buttons carry the member names as ToolBarButtonAkce strings. Renaming a
			/// member therefore means changing the matching string in InitializeComponent too.
			/// </summary>
			SeznamMatic,
			SeznamPolozek,
			ExportXml,
			ImportXml,
			VlozitSkutecnost,
            PosunoutSR,
            ImportHodnotKL,
            AktualizovatSR,
            ExportXC4,
            ImportXC4,
		}

		/// <summary>
		/// Akce menu Tisk
		/// </summary>
		public enum SeznamTiskuSR
		{
			/// <summary>
			/// The print menu adds these as int ids in a different order from this declaration,
			/// with Form1a–Form1d right after ExportExcel. The click handler compares against the
			/// cast values, so only the member values matter, not the menu position.
			/// </summary>
			ExportExcel,
			RegistrAkci,
			Form2a,
			Form2b,
			Form2c,
			Form2d,
			Form3a,
			Form3b,
			Form3c,
			Form3d,
            Form1a,
            Form1b,
            Form1c,
            Form1d,
			Form0,
			FormSO,          
			FormPS,          
			Bilance            
		}
		
		#region Definování udalostí
		/// <summary>
		/// Aktuální instance modulu SR
		/// </summary>
		public static AspeServer.Interface.ImodulSR modulSR = null;

		/// <summary>
		/// Povinná metoda pro získani aktuální instance modulu
		/// </summary>
		public static AspeServer.Interface.ImodulSR AktualniModulSR
		{
			// Returns the shared static field, which stays null until some instance's StartModul
			// has fetched the module.
			get
			{
				return modulSR;
			}
		}
		#endregion
		#endregion 
        
		#region Definice controlu

        /// <summary>
        /// Stays true only until StartModul computes it. After that it controls the side-panel
        /// buttons, four toolbar buttons and every item of the SR drop-downs.
        /// </summary>
        internal bool PravoZapisu = true; //práva zapisu pro aktualni uzivatele a variantu

		/// <summary>
		/// Created on the components container, so Dispose releases it together with the other
		/// designer components.
		/// </summary>
		System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Disposed in Dispose(true); it owns the timer created in InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage zadavani;
        /// <summary>
        /// Editor on the entry tab. It is created on the first InicializujKontroly and reused, with
        /// Init run again, on later starts. dbUlozit saves through this field directly.
        /// </summary>
        public uc_zadavani ucZadavani1;
        /// <summary>
        /// Editor on the review tab. Like ucZadavani1, it is created once and re-initialised on
        /// each start.
        /// </summary>
        public uc_zadavani ucZadavani2;
        /// <summary>
        /// Tree control in the left panel. Saves on close and on tab switch take the year, investor
        /// and object from its ROK, INVESTOR and OBJEKT.
        /// </summary>
        public ucStromIR ucStromIR1;
        private System.Windows.Forms.TabPage view;
        /// <summary>
        /// Variant code taken from StartModul. It is used for the variant lookup, for
        /// VratInvRozpocet and for AktualizujSR.
        /// </summary>
        public int _kodVarianty;
        /// <summary>
        /// Filled in StartModul from the shared module for the current variant code.
        /// </summary>
        public System.Collections.ArrayList _invRozpocet;
        /// <summary>
        /// Holds the last command created during a menu expansion. The VlozitSkutecnost item is
        /// enabled through it, and the print click case checks it for null.
        /// </summary>
        private ToolBarButtonCommand tc = null;
        /// <summary>
        /// Points at ucZadavani1 or ucZadavani2, following the selected tab. Most toolbar actions
        /// and the save prompts act on whichever control it points at.
        /// </summary>
        public uc_zadavani ucZadavani;
        private ButtonPanel buttonPanel1;
        private MenuButton menuButtonZmenaMartceSR;
        private MenuButton menuButtonZmenaTypuPolSR;
        private MenuButton menuButtonPosunSR;
        private MenuButton menuButtonImportHodnotKL;
        private MenuButton menuButtonVlozitSkutecnost;
        private ButtonPanel buttonPanel2;
        private MenuButton menuButtonImportXC4;
        private ButtonPanel buttonPanel3;
        private MenuButton menuButtonExpXC4;
        private MenuButton menuButtonImpOst;
        private MenuButton menuButtonExpOst;
        /// <summary>
        /// Drop-down of menuButtonImpOst. The constructor sets its UserData to dbSR, so its
        /// expansion lands in the dbSR case.
        /// </summary>
        private C1.Win.C1Command.C1CommandMenu c1CommandMenuImpOst;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        /// <summary>
        /// Drop-down of menuButtonExpOst, tagged with dbSR in the constructor in the same way as
        /// the import menu.
        /// </summary>
        private C1.Win.C1Command.C1CommandMenu c1CommandMenuExpOst;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        /// <summary>
        /// Variant fetched in StartModul. Its write right feeds PravoZapisu, and the SR menu
        /// expansion queries its properties and data.
        /// </summary>
        public AspeServer.Interface.IVarianta ivar;

        /// <summary>
        /// True while controls or tree selections are changed from code. While it is set,
        /// tcPravy_SelectionChanged only hides and reshows the tab and reloads nothing.
        /// </summary>
        public bool UILOAD;

        /// <summary>
        /// Set true only at the end of a successful StartModul, and cleared first thing in
        /// StopModul.
        /// </summary>
        public bool _modulIsActive;
		#endregion

        #region ovladani formu IModulSR
        /// <summary>
        /// Last print form opened by TiskForm. StopModul quits its Excel instance if it has one.
        /// </summary>
        private Tisk_SELDARO tisk_frm;
		#endregion

		
		#region Konstruktory
		/// <summary>
		/// Konstruktor tridy modulSRControl.
		/// </summary>
		public modulSRControl()
		{
			// Must run first, because the two drop-down menus it creates are used on the next
			// lines.
			InitializeComponent();
            // With dbSR as UserData, expanding either drop-down reaches the dbSR case of the
            // expansion handler, where the sender tells the menus apart.
            c1CommandMenuImpOst.UserData = ToolBarButton.dbSR;
            c1CommandMenuExpOst.UserData = ToolBarButton.dbSR;
		}


		#endregion

		#region Clean up any resources being used.
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the designer container and, with it, timer1.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base class then releases its own controls and resources.
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(modulSRControl));
            this.zadavani = new System.Windows.Forms.TabPage();
            this.view = new System.Windows.Forms.TabPage();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonPanel1 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonZmenaMartceSR = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonZmenaTypuPolSR = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonPosunSR = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonImportHodnotKL = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonVlozitSkutecnost = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel2 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonImportXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonImpOst = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.c1CommandMenuImpOst = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.buttonPanel3 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonExpXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonExpOst = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.c1CommandMenuExpOst = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.tcPravy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            this.MenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // LevyPanel
            // 
            this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
            resources.ApplyResources(this.LevyPanel, "LevyPanel");
            this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
            // 
            // tcPravy
            // 
            this.tcPravy.Controls.Add(this.zadavani);
            this.tcPravy.Controls.Add(this.view);
            this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
            resources.ApplyResources(this.tcPravy, "tcPravy");
            this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
            this.tcPravy.SelectedIndexChanged += new System.EventHandler(this.tcPravy_SelectionChanged);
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
            this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuExpOst);
            // 
            // c1ToolBarModulu
            // 
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
            // 
            // MenuPanel
            // 
            this.MenuPanel.Controls.Add(this.buttonPanel3);
            this.MenuPanel.Controls.Add(this.buttonPanel2);
            this.MenuPanel.Controls.Add(this.buttonPanel1);
            resources.ApplyResources(this.MenuPanel, "MenuPanel");
            this.helpProvider.SetShowHelp(this.MenuPanel, ((bool)(resources.GetObject("MenuPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.MenuPanel, resources.GetString("MenuPanel.ToolTipTitle"));
            // 
            // splitter1
            // 
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            resources.ApplyResources(this.splitter1, "splitter1");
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
            // zadavani
            // 
            this.zadavani.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.zadavani, "zadavani");
            this.zadavani.Name = "zadavani";
            this.helpProvider.SetShowHelp(this.zadavani, ((bool)(resources.GetObject("zadavani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.zadavani, resources.GetString("zadavani.ToolTipTitle"));
            // 
            // view
            // 
            this.view.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.view, "view");
            this.view.Name = "view";
            this.helpProvider.SetShowHelp(this.view, ((bool)(resources.GetObject("view.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.view, resources.GetString("view.ToolTipTitle"));
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.AllowDrop = true;
            this.buttonPanel1.AssociatedSpliter = null;
            this.buttonPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel1.Buttons.Add(this.menuButtonZmenaMartceSR);
            this.buttonPanel1.Buttons.Add(this.menuButtonZmenaTypuPolSR);
            this.buttonPanel1.Buttons.Add(this.menuButtonPosunSR);
            this.buttonPanel1.Buttons.Add(this.menuButtonImportHodnotKL);
            this.buttonPanel1.Buttons.Add(this.menuButtonVlozitSkutecnost);
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.Index = 1;
            this.buttonPanel1.Name = "buttonPanel1";
            this.helpProvider.SetShowHelp(this.buttonPanel1, ((bool)(resources.GetObject("buttonPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel1, resources.GetString("buttonPanel1.ToolTipTitle"));
            // 
            // menuButtonZmenaMartceSR
            // 
            resources.ApplyResources(this.menuButtonZmenaMartceSR, "menuButtonZmenaMartceSR");
            this.menuButtonZmenaMartceSR.C1Command = null;
            this.menuButtonZmenaMartceSR.Checked = false;
            this.menuButtonZmenaMartceSR.DropDown = false;
            this.menuButtonZmenaMartceSR.Image = global::modulSouhrnyRozpocet.Properties.Resources.souhrnny_rozpocet_ikony_03;
            this.menuButtonZmenaMartceSR.IsSplited = false;
            this.menuButtonZmenaMartceSR.MyEnabled = true;
            this.menuButtonZmenaMartceSR.Name = "menuButtonZmenaMartceSR";
            this.helpProvider.SetShowHelp(this.menuButtonZmenaMartceSR, ((bool)(resources.GetObject("menuButtonZmenaMartceSR.ShowHelp"))));
            this.menuButtonZmenaMartceSR.ToolBarButton = AspeClient.Tools.ToolBarButton.dbSR;
            this.menuButtonZmenaMartceSR.ToolBarButtonAkce = "SeznamMatic";
            this.menuButtonZmenaMartceSR.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonZmenaMartceSR, resources.GetString("menuButtonZmenaMartceSR.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonZmenaMartceSR, resources.GetString("menuButtonZmenaMartceSR.ToolTipTitle"));
            this.menuButtonZmenaMartceSR.UseVisualStyleBackColor = true;
            // 
            // menuButtonZmenaTypuPolSR
            // 
            resources.ApplyResources(this.menuButtonZmenaTypuPolSR, "menuButtonZmenaTypuPolSR");
            this.menuButtonZmenaTypuPolSR.C1Command = null;
            this.menuButtonZmenaTypuPolSR.Checked = false;
            this.menuButtonZmenaTypuPolSR.DropDown = false;
            this.menuButtonZmenaTypuPolSR.Image = global::modulSouhrnyRozpocet.Properties.Resources.souhrnny_rozpocet_ikony_05;
            this.menuButtonZmenaTypuPolSR.IsSplited = false;
            this.menuButtonZmenaTypuPolSR.MyEnabled = true;
            this.menuButtonZmenaTypuPolSR.Name = "menuButtonZmenaTypuPolSR";
            this.helpProvider.SetShowHelp(this.menuButtonZmenaTypuPolSR, ((bool)(resources.GetObject("menuButtonZmenaTypuPolSR.ShowHelp"))));
            this.menuButtonZmenaTypuPolSR.ToolBarButton = AspeClient.Tools.ToolBarButton.dbSR;
            this.menuButtonZmenaTypuPolSR.ToolBarButtonAkce = "SeznamPolozek";
            this.menuButtonZmenaTypuPolSR.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonZmenaTypuPolSR, resources.GetString("menuButtonZmenaTypuPolSR.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonZmenaTypuPolSR, resources.GetString("menuButtonZmenaTypuPolSR.ToolTipTitle"));
            this.menuButtonZmenaTypuPolSR.UseVisualStyleBackColor = true;
            // 
            // menuButtonPosunSR
            // 
            resources.ApplyResources(this.menuButtonPosunSR, "menuButtonPosunSR");
            this.menuButtonPosunSR.C1Command = null;
            this.menuButtonPosunSR.Checked = false;
            this.menuButtonPosunSR.DropDown = false;
            this.menuButtonPosunSR.Image = global::modulSouhrnyRozpocet.Properties.Resources.souhrnny_rozpocet_ikony_07;
            this.menuButtonPosunSR.IsSplited = false;
            this.menuButtonPosunSR.MyEnabled = true;
            this.menuButtonPosunSR.Name = "menuButtonPosunSR";
            this.helpProvider.SetShowHelp(this.menuButtonPosunSR, ((bool)(resources.GetObject("menuButtonPosunSR.ShowHelp"))));
            this.menuButtonPosunSR.ToolBarButton = AspeClient.Tools.ToolBarButton.dbSR;
            this.menuButtonPosunSR.ToolBarButtonAkce = "PosunoutSR";
            this.menuButtonPosunSR.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonPosunSR, resources.GetString("menuButtonPosunSR.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonPosunSR, resources.GetString("menuButtonPosunSR.ToolTipTitle"));
            this.menuButtonPosunSR.UseVisualStyleBackColor = true;
            // 
            // menuButtonImportHodnotKL
            // 
            resources.ApplyResources(this.menuButtonImportHodnotKL, "menuButtonImportHodnotKL");
            this.menuButtonImportHodnotKL.C1Command = null;
            this.menuButtonImportHodnotKL.Checked = false;
            this.menuButtonImportHodnotKL.DropDown = false;
            this.menuButtonImportHodnotKL.Image = global::modulSouhrnyRozpocet.Properties.Resources.souhrnny_rozpocet_ikony_09;
            this.menuButtonImportHodnotKL.IsSplited = false;
            this.menuButtonImportHodnotKL.MyEnabled = true;
            this.menuButtonImportHodnotKL.Name = "menuButtonImportHodnotKL";
            this.helpProvider.SetShowHelp(this.menuButtonImportHodnotKL, ((bool)(resources.GetObject("menuButtonImportHodnotKL.ShowHelp"))));
            this.menuButtonImportHodnotKL.ToolBarButton = AspeClient.Tools.ToolBarButton.dbSR;
            this.menuButtonImportHodnotKL.ToolBarButtonAkce = "ImportHodnotKL";
            this.menuButtonImportHodnotKL.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonImportHodnotKL, resources.GetString("menuButtonImportHodnotKL.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonImportHodnotKL, resources.GetString("menuButtonImportHodnotKL.ToolTipTitle"));
            this.menuButtonImportHodnotKL.UseVisualStyleBackColor = true;
            // 
            // menuButtonVlozitSkutecnost
            // 
            resources.ApplyResources(this.menuButtonVlozitSkutecnost, "menuButtonVlozitSkutecnost");
            this.menuButtonVlozitSkutecnost.C1Command = null;
            this.menuButtonVlozitSkutecnost.Checked = false;
            this.menuButtonVlozitSkutecnost.DropDown = false;
            this.menuButtonVlozitSkutecnost.Image = global::modulSouhrnyRozpocet.Properties.Resources.souhrnny_rozpocet_ikony_11;
            this.menuButtonVlozitSkutecnost.IsSplited = false;
            this.menuButtonVlozitSkutecnost.MyEnabled = true;
            this.menuButtonVlozitSkutecnost.Name = "menuButtonVlozitSkutecnost";
            this.helpProvider.SetShowHelp(this.menuButtonVlozitSkutecnost, ((bool)(resources.GetObject("menuButtonVlozitSkutecnost.ShowHelp"))));
            this.menuButtonVlozitSkutecnost.ToolBarButton = AspeClient.Tools.ToolBarButton.dbSR;
            this.menuButtonVlozitSkutecnost.ToolBarButtonAkce = "VlozitSkutecnost";
            this.menuButtonVlozitSkutecnost.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonVlozitSkutecnost, resources.GetString("menuButtonVlozitSkutecnost.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonVlozitSkutecnost, resources.GetString("menuButtonVlozitSkutecnost.ToolTipTitle"));
            this.menuButtonVlozitSkutecnost.UseVisualStyleBackColor = true;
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
            // 
            // menuButtonImportXC4
            // 
            resources.ApplyResources(this.menuButtonImportXC4, "menuButtonImportXC4");
            this.menuButtonImportXC4.C1Command = null;
            this.menuButtonImportXC4.Checked = false;
            this.menuButtonImportXC4.DropDown = false;
            this.menuButtonImportXC4.Image = global::modulSouhrnyRozpocet.Properties.Resources.aspe_ikony_30;
            this.menuButtonImportXC4.IsSplited = false;
            this.menuButtonImportXC4.MyEnabled = true;
            this.menuButtonImportXC4.Name = "menuButtonImportXC4";
            this.helpProvider.SetShowHelp(this.menuButtonImportXC4, ((bool)(resources.GetObject("menuButtonImportXC4.ShowHelp"))));
            this.menuButtonImportXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.dbSR;
            this.menuButtonImportXC4.ToolBarButtonAkce = "ImportXC4";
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
            this.menuButtonImpOst.Image = global::modulSouhrnyRozpocet.Properties.Resources.aspe_ikony_34;
            this.menuButtonImpOst.IsSplited = false;
            this.menuButtonImpOst.MyEnabled = true;
            this.menuButtonImpOst.Name = "menuButtonImpOst";
            this.helpProvider.SetShowHelp(this.menuButtonImpOst, ((bool)(resources.GetObject("menuButtonImpOst.ShowHelp"))));
            this.menuButtonImpOst.ToolBarButton = AspeClient.Tools.ToolBarButton.dbNab;
            this.menuButtonImpOst.ToolBarButtonAkce = null;
            this.menuButtonImpOst.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonImpOst, resources.GetString("menuButtonImpOst.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonImpOst, resources.GetString("menuButtonImpOst.ToolTipTitle"));
            this.menuButtonImpOst.UseVisualStyleBackColor = true;
            // 
            // c1CommandMenuImpOst
            // 
            this.c1CommandMenuImpOst.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1});
            this.c1CommandMenuImpOst.DropDown = true;
            this.c1CommandMenuImpOst.Name = "c1CommandMenuImpOst";
            // 
            // c1CommandLink1
            // 
            resources.ApplyResources(this.c1CommandLink1, "c1CommandLink1");
            // 
            // buttonPanel3
            // 
            this.buttonPanel3.AllowDrop = true;
            this.buttonPanel3.AssociatedSpliter = null;
            this.buttonPanel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel3.Buttons.Add(this.menuButtonExpXC4);
            this.buttonPanel3.Buttons.Add(this.menuButtonExpOst);
            resources.ApplyResources(this.buttonPanel3, "buttonPanel3");
            this.buttonPanel3.Index = 3;
            this.buttonPanel3.Name = "buttonPanel3";
            this.helpProvider.SetShowHelp(this.buttonPanel3, ((bool)(resources.GetObject("buttonPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonPanel3, resources.GetString("buttonPanel3.ToolTipTitle"));
            // 
            // menuButtonExpXC4
            // 
            resources.ApplyResources(this.menuButtonExpXC4, "menuButtonExpXC4");
            this.menuButtonExpXC4.C1Command = null;
            this.menuButtonExpXC4.Checked = false;
            this.menuButtonExpXC4.DropDown = false;
            this.menuButtonExpXC4.Image = global::modulSouhrnyRozpocet.Properties.Resources.aspe_ikony_30;
            this.menuButtonExpXC4.IsSplited = false;
            this.menuButtonExpXC4.MyEnabled = true;
            this.menuButtonExpXC4.Name = "menuButtonExpXC4";
            this.helpProvider.SetShowHelp(this.menuButtonExpXC4, ((bool)(resources.GetObject("menuButtonExpXC4.ShowHelp"))));
            this.menuButtonExpXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.dbSR;
            this.menuButtonExpXC4.ToolBarButtonAkce = "ExportXC4";
            this.menuButtonExpXC4.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpXC4, resources.GetString("menuButtonExpXC4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpXC4, resources.GetString("menuButtonExpXC4.ToolTipTitle"));
            this.menuButtonExpXC4.UseVisualStyleBackColor = true;
            // 
            // menuButtonExpOst
            // 
            resources.ApplyResources(this.menuButtonExpOst, "menuButtonExpOst");
            this.menuButtonExpOst.C1Command = this.c1CommandMenuExpOst;
            this.menuButtonExpOst.Checked = false;
            this.menuButtonExpOst.DropDown = true;
            this.menuButtonExpOst.Image = global::modulSouhrnyRozpocet.Properties.Resources.aspe_ikony_38;
            this.menuButtonExpOst.IsSplited = false;
            this.menuButtonExpOst.MyEnabled = true;
            this.menuButtonExpOst.Name = "menuButtonExpOst";
            this.helpProvider.SetShowHelp(this.menuButtonExpOst, ((bool)(resources.GetObject("menuButtonExpOst.ShowHelp"))));
            this.menuButtonExpOst.ToolBarButton = AspeClient.Tools.ToolBarButton.dbNab;
            this.menuButtonExpOst.ToolBarButtonAkce = null;
            this.menuButtonExpOst.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonExpOst, resources.GetString("menuButtonExpOst.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonExpOst, resources.GetString("menuButtonExpOst.ToolTipTitle"));
            this.menuButtonExpOst.UseVisualStyleBackColor = true;
            // 
            // c1CommandMenuExpOst
            // 
            this.c1CommandMenuExpOst.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink2});
            this.c1CommandMenuExpOst.DropDown = true;
            this.c1CommandMenuExpOst.Name = "c1CommandMenuExpOst";
            // 
            // c1CommandLink2
            // 
            resources.ApplyResources(this.c1CommandLink2, "c1CommandLink2");
            // 
            // modulSRControl
            // 
            this.Name = "modulSRControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.tcPravy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            this.MenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Metody podporující chod modulu
		#region Inicializace controlu

		/// <summary>
		/// Called from StartModul inside its try block, before any toolbar or tab handler is
		/// subscribed. Editors are set up first and the tree second, then first nodes are selected
		/// and finally the review tab is chosen. Each step relies on the objects built by the step
		/// before it.
		/// </summary>
		private void InicializujKontroly()
		{
			// Keeps tcPravy_SelectionChanged from loading data while controls are added and nodes
			// are selected below.
			UILOAD = true;

            // On the first start the entry editor is created and added to its tab. On later starts
            // the existing one only gets Init again.
            if (ucZadavani1 == null)
            {
                ucZadavani1 = new uc_zadavani();
                zadavani.Controls.Add(ucZadavani1);
                ucZadavani1.Parent = zadavani;
                // Tag records which tab page holds this editor; ucZadavani2 gets "view".
                ucZadavani1.Tag = "zadavani";
                ucZadavani = this.ucZadavani1;
                // ucZadavani already points at this editor when its Init runs with the host passed
                // in.
                ucZadavani1.Init(this);
            }
            else
            {
                this.ucZadavani = this.ucZadavani1;
                ucZadavani1.Init(this);
            }


            if (ucZadavani2 == null)
            {
                ucZadavani2 = new uc_zadavani();
                view.Controls.Add(ucZadavani2);
                ucZadavani2.Parent = view;
                ucZadavani2.Tag = "view";
                // The host is docked to fill only when the review editor is first created. Later
                // starts leave Dock as it was.
                this.Dock = DockStyle.Fill;
                ucZadavani = this.ucZadavani2; 
                ucZadavani2.Init(this);
            }
            else
            {
                this.ucZadavani = this.ucZadavani2;
                ucZadavani2.Init(this);
            }
            // Whichever branch ran above, ucZadavani ends on the review control. It stays hidden
            // until the trees are filled.
            ucZadavani = ucZadavani2;
            ucZadavani.Visible = false;

            // A new tree is laid out and fully loaded, with Nacitase held true for the whole load
            // and cleared at the end.
            if (ucStromIR1 == null)
            {
				ucStromIR1 = new ucStromIR();
                // Nacitase is held true until the structure and splitter positions have been
                // loaded.
                ucStromIR1.Nacitase = true;

                ucStromIR1.Dock = DockStyle.Fill;
                this.LevyPanel.Controls.Add(ucStromIR1);
                ucStromIR1.Init(this);

                //Nastavení umIstění treeView3 StromIR
                ucStromIR1.treeView3.Location = new Point(0, ucStromIR1.Location.Y + 30);
                // Left panel split for the trees. For a panel 400 high, treeView3 starts at the
                // control's Y + 30 and is 170 high, treeView1 starts at 200 and is 70 high, and
                // treeView2 starts at 270 and is 130 high.
                ucStromIR1.treeView3.Size = new Size(ucStromIR1.Size.Width, (ucStromIR1.Size.Height / 2) - 30);



                //Nastavení umIstění treeView1 StromIR
                ucStromIR1.treeView1.Location = new Point(0, ucStromIR1.Size.Height / 2);

                ucStromIR1.treeView1.Size = new Size(ucStromIR1.Size.Width, ucStromIR1.Size.Height / 4 - 30);

                ucStromIR1.treeView2.Location = new Point(0, ucStromIR1.Size.Height / 4 * 3 - 30);

                ucStromIR1.treeView2.Size = new Size(ucStromIR1.Size.Width, ucStromIR1.Size.Height - (ucStromIR1.Size.Height / 4 * 3 - 30));

                // The structure is loaded only after the three tree views have their computed
                // positions, and splitter positions are restored after it.
                this.ucStromIR1.NactiStrukturuStromIR();

                ucStromIR1.NactiPolohuSpliteru();
                ucStromIR1.Nacitase = false;
            }
            else
            {
                // A reused tree reloads investors, years and objects one by one instead of the
                // whole structure, and keeps its current layout.
                ucStromIR1.Nacitase = true;
                ucStromIR1.Init(this);
                ucStromIR1.LoadInvestori();
                ucStromIR1.LoadObdobi();
                ucStromIR1.LoadObjecty();
                ucStromIR1.NactiPolohuSpliteru();

                ucStromIR1.Nacitase = false;
            }

            

            // FIRST is set while the first nodes are selected from code.
            ucStromIR1.FIRST = true;

            // Each tree must have a root node, or the indexer throws ArgumentOutOfRangeException.
            // StartModul catches that in its general handler, shows it and stops the module. A
            // root without children leaves that tree's selection unchanged.
            if (ucStromIR1.treeView1.Nodes[0].Nodes.Count >= 1)
            {
                ucStromIR1.treeView1.SelectedNode = ucStromIR1.treeView1.Nodes[0].Nodes[0];
            }

            if (ucStromIR1.treeView2.Nodes[0].Nodes.Count >= 1)
            {
                ucStromIR1.treeView2.SelectedNode = ucStromIR1.treeView2.Nodes[0].Nodes[0];
            }
            // treeView3 is expected to have a root node. Its root is always selected.
            ucStromIR1.treeView3.SelectedNode = ucStromIR1.treeView3.Nodes[0];
            ucStromIR1.FIRST = false;
            
            //zobrazeni zadavani na modulu SR
            ucStromIR1.Dock = DockStyle.Fill;
            // The review editor is shown only after the tree selections above are in place.
            ucZadavani.Visible = true;
             
            UILOAD = false;
			// Selecting tab 1 after UILOAD is cleared fires the tab change handler, which loads
			// the data.
			TabControlHlavni.SelectedIndex = 1;
		}
		#endregion

		#region Funkce pro začetěí a ukončení modulu
		/// <summary>
		/// Returns true when the module is running. On a failure inside the try block it calls
		/// StopModul and returns false. The code before the try block can still throw out to the
		/// caller.
		/// </summary>
		public bool StartModul(object kodVarianty)
		{
			// This unboxing cast needs a boxed int. It runs before the try block, so any other
			// type throws out of StartModul.
			_kodVarianty = (int) kodVarianty;
            
            // Write access needs three things: the variant's write right for the user, and both
            // the SR_edit and ZAK_VAR_edit roles for the mode read from the rezim app setting.
            // This lookup and the rights check both run outside the try, so their exceptions reach
            // the caller.
            this.ivar = SdileneObjekty.ModulASPESpravce.VratVariantu(_kodVarianty);
            //uživatel má právo zapisu do této varianty = Vlastník je v roli a nemá property 'jen ke čtENí'
            this.PravoZapisu = ivar.PravoAktualnihoUzivaka_Zapis && (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("SR_edit", ConfigurationSettings.AppSettings["rezim"]) 
                                && (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_edit", ConfigurationSettings.AppSettings["rezim"]);
            
            // modulSR is static and shared by every instance. It is fetched only once and kept
            // after that.
            if (modulSR == null)
            {
                // The first instance to start fetches the shared module. Later starts, from any
                // instance, reuse it until StopModul releases it.
                modulSR = SdileneObjekty.ModulASPESpravce.VratModulSR();
            }
            

            (SdileneObjekty.ModulASPESpravce as ILicence).PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.SouhrnnyRozpocet);
			// Loaded before the try block, so a failure here is not turned into a false return.
			_invRozpocet = AktualniModulSR.VratInvRozpocet(_kodVarianty);
			// Only control initialisation and the tab subscription are guarded. The licence is
			// already registered at this point and is logged out again by StopModul on failure.
			try
			{                

                //Inicializace kontrol
                    InicializujKontroly();
                // Subscribed here and removed in StopModul. The two must stay paired, or a later
                // start adds a second handler.
                this.TabControlHlavni.SelectedIndexChanged+=new EventHandler(tcPravy_SelectionChanged);
            }
			catch(NullReferenceException)
			{
				// A NullReferenceException during setup stops the module without a message.
				StopModul();
				return false;
			}
			catch(Exception ex)
			{
				// Any other setup failure is shown to the user before the module stops.
				MessageBox.Show(ex.Message.ToString());
				StopModul();
				return false;
			}
			// Toolbar handlers are registered only after setup has succeeded, so a failed start
			// never receives toolbar events.
			UdalostiRegister();
			_modulIsActive = true;
			// One-shot timer that sizes the tab pages after layout has settled. See timer1_Tick.
			timer1.Start();
			// All toolbar buttons are enabled first. The write-sensitive ones and the zoom button
			// are then set individually below.
			SdileneObjekty.AppToolBar.EnableAllToolBarButtons(true);

            if (this.PravoZapisu)
            {
                 SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbEditFormuly, true);
                 SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbRegenerovat, true);
                 SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbUlozit, true);
                 SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbBilance, true);
                
                 // The two drop-down buttons for other imports and exports are not toggled here.
                 // Their menu items are disabled instead, in the expansion handler, when
                 // PravoZapisu is false.
                 this.menuButtonZmenaMartceSR.MyEnabled=true;
                 this.menuButtonZmenaTypuPolSR.MyEnabled=true;
                 this.menuButtonPosunSR.MyEnabled=true;
                 this.menuButtonImportHodnotKL.MyEnabled=true;
                 this.menuButtonVlozitSkutecnost.MyEnabled=true;
                 this.menuButtonImportXC4.MyEnabled=true;
                 this.menuButtonExpXC4.MyEnabled=true;
            }
            else
            {
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbEditFormuly, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbRegenerovat, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbUlozit, false);
                SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbBilance, false);

                this.menuButtonZmenaMartceSR.MyEnabled = false;
                this.menuButtonZmenaTypuPolSR.MyEnabled = false;
                this.menuButtonPosunSR.MyEnabled = false;
                this.menuButtonImportHodnotKL.MyEnabled = false;
                this.menuButtonVlozitSkutecnost.MyEnabled = false;
                this.menuButtonImportXC4.MyEnabled = false;
                this.menuButtonExpXC4.MyEnabled = false;
            }

            // The zoom button stays disabled whatever rights the user has.
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.dbZvetaseni, false);
			return true;
		}

		/// <summary>
		/// Runs on normal close and from both failure paths of StartModul. It saves if the user
		/// agrees, quits Excel, cleans up on the shared module and removes handlers.
		/// </summary>
		public void StopModul()
		{
			// Cleared before anything else, so code running during the save below already sees the
			// module as inactive.
			_modulIsActive = false;
            // Offers to save unsaved entry or planned-value changes before closing. The save may
            // use the Excel instances that are quit just below.
            if ((TabControlHlavni.SelectedTab == TabControlHlavni.TabPages[0]) && (ucZadavani.AKTUALIZE_DB) || (ucZadavani.AKTUALIZACE_FZ))
            {
                // Answering No closes the module without saving, and the pending changes are lost.
                if (MessageBox.Show(this, StringResource.GetString("strMBSave"), "Aldemex", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Saves for the year, investor and object held by the tree, then saves planned
                    // values only if their flag is still set.
                    ucZadavani.SaveAktual(this.ucStromIR1.ROK, this.ucStromIR1.INVESTOR, this.ucStromIR1.OBJEKT);

                    if (ucZadavani.AKTUALIZACE_FZ)
                    {
                        ucZadavani.SaveFZ();
                    }
                }
            }
            // Only the Excel instance of the active editor and that of the last print form are
            // quit here.
            if (ucZadavani != null)
            {
                if (ucZadavani.excel != null)
                {
                    ucZadavani.excel.Quit();
                }
                if (tisk_frm != null && tisk_frm.excel != null)
                {
                    tisk_frm.excel.Quit();

                }
            }

			// Passing true makes the runtime collect garbage before it returns, so Excel COM
			// objects released above can be freed.
			System.GC.GetTotalMemory(true);
            // Asks the shared module to delete its XML files while it is still held, before it is
            // released below.
            AktualniModulSR.SmazXmlka();
            // Removes both toolbar handlers and resets their fields, so a later StartModul
            // subscribes again.
            UdalostiUnregister();
            // Removes the handler added in StartModul.
            this.TabControlHlavni.SelectedIndexChanged-=new EventHandler(tcPravy_SelectionChanged);
            (SdileneObjekty.ModulASPESpravce as ILicence).OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.SouhrnnyRozpocet);
            // Releases the shared SR module last, after the XML cleanup and the licence logout
            // that still use it.
            SdileneObjekty.ModulASPESpravce.UvolniModulSR();
		}
		#endregion

		#region Deklarace vlastnosti

		public TYP_MODULU TypModulu
		{
			get
			{
				// This module reports itself as TYP_MODULU.CisNab.
				return TYP_MODULU.CisNab;
			}
		}
		#endregion

		#region pomocne funkce modulu
		#region Udalosti


		#region Deklarace udalosti
		/// <summary>
		/// These fields hold the exact delegates subscribed to AppToolBar. A non-null field means
		/// the handler is currently attached.
		/// </summary>
		private event ToolBarInterpret.ToolBarButtonClicked eventProToolBarButtonClicked;
		private event ToolBarInterpret.ToolBarButonMenuExpanding eventToolBarButtonMenuExpandingEvent;
		#endregion


		/// <summary>
		/// The null checks stop a second subscription when this is called again. UdalostiUnregister
		/// resets the fields so a later call subscribes again.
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

		public void UdalostiUnregister()
		{
			// Each handler is removed with the same delegate instance that was added, and its
			// field is then reset.
			if(eventToolBarButtonMenuExpandingEvent != null)
			{
				SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= eventToolBarButtonMenuExpandingEvent;
				eventToolBarButtonMenuExpandingEvent = null;
			}
			if(eventProToolBarButtonClicked != null)
			{
				SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= eventProToolBarButtonClicked;
				eventProToolBarButtonClicked = null;
			}
		}
		#region Hlídání stavu - Přidání a odebrání položek nabídky
		/// <summary>
		/// Naplneni nabidky tlacitka pruhu nastroju
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="tbbc"></param>
		private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
		{
            // Only the dbSR and dbTiskni buttons are handled. Any other button returns without
            // adding commands.
            ToolBarButton button = tbbc.Button;
			switch(button)
			{
				case ToolBarButton.dbSR:
                    // The import and export drop-downs report the dbSR button too, because the
                    // constructor sets their UserData to dbSR. The sender tells them apart from
                    // the main SR menu.
                    if (sender is C1.Win.C1Command.C1CommandMenu && ((sender as C1.Win.C1Command.C1CommandMenu)).Equals(this.c1CommandMenuImpOst))
                    {

                        // The import drop-down offers only the XML import.
                        tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strImportFromXML"), (int)modulSRControl.SeznamAkciSR.ImportXml));
                    }
                    else if (sender is C1.Win.C1Command.C1CommandMenu && ((sender as C1.Win.C1Command.C1CommandMenu)).Equals(this.c1CommandMenuExpOst) )
                    {

                        // The export drop-down offers only the XML export.
                        tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strExportToXML"), (int)modulSRControl.SeznamAkciSR.ExportXml));
                    }
                    else if (tbbc.Count == 0)
					{
						tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strAdjustGBofOffer"), (int)modulSRControl.SeznamAkciSR.SeznamMatic));
						tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strAdjustItemList"), (int)modulSRControl.SeznamAkciSR.SeznamPolozek));
						tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strPosunoutSR"), (int)modulSRControl.SeznamAkciSR.PosunoutSR));
						tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strImportKL"), (int)modulSRControl.SeznamAkciSR.ImportHodnotKL));
						// The "insert actual" item appears only when the manager's CD flag is
						// true.
						if (SdileneObjekty.ModulASPESpravce.CD)
						{
							tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strInsertReal"), (int)modulSRControl.SeznamAkciSR.VlozitSkutecnost));
							// This Enabled value is overwritten by the write-rights loop after the
							// switch.
							tc.Enabled = true;					
						}

                        //AktualizovatSR se zobrazi pouze pokud soucasna varianta není ta, ze které pochází SR pripravy
                        object obj = SdileneObjekty.ModulASPESpravce.TELDAREL;
                        // TELDAREL is an object, so only a boxed true counts. Any other value hides
                        // "update from preparation SR".
                        if (obj is bool && ((bool)obj == true))
                        {
                            // Reads three variant properties. The type pair decides the first
                            // hiding rule, and k_zakazka identifies the contract for the second.
                            DataSet ds = ivar.VratVlastnosti(new String[] { "typ_varianty", "typ_hgm", "k_zakazka" });
                            // true means the "update from preparation SR" item stays hidden.
                            bool aktualizuji = false;
                            // If the variant returns no property row, neither hiding rule runs and
                            // the update item is shown.
                            if (ds.Tables[0].Rows.Count != 0)
                            {
                                if (!(ds.Tables[0].Rows[0]["typ_varianty"] is DBNull) && !(ds.Tables[0].Rows[0]["typ_hgm"] is DBNull))
                                {
                                    try
                                    {

                                        // The update item is hidden when the variant has
                                        // typ_varianty 1 and typ_hgm 1. It is also hidden when
                                        // either value cannot be converted.
                                        if ((Convert.ToInt32(ds.Tables[0].Rows[0]["typ_varianty"]) == 1) &&
                                            (Convert.ToInt32(ds.Tables[0].Rows[0]["typ_hgm"]) == 1))
                                        {
                                            aktualizuji = true;
                                        }
                                    }
                                    catch { aktualizuji = true; }
                                }
                                // The update item is hidden when the contract has no r_zakazky_var
                                // row with a matrix variant. The item shows only when aktualizuji
                                // stays false.
                                if ((ivar.ProvedPrikazVracejiciData("select * from r_zakazky_var where k_zakazka = " + Convert.ToInt32(ds.Tables[0].Rows[0]["k_zakazka"]) + " and k_varianta_matrice is not null").Tables[0].Rows.Count) == 0)
                                {
                                    aktualizuji = true;
                                } //zakazka nema bazovou variantu s GM

                            }
                            // Added only when neither hiding rule applied. For example,
                            // typ_varianty 2 with a matrix-variant row for the contract shows it.
                            if (aktualizuji == false)
                            {
                                tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strAktualizovatSRzeSRPripravy"), (int)modulSRControl.SeznamAkciSR.AktualizovatSR));
                            }

                        }

						// XML and XC4 export and import appear in the main menu whatever the
						// variant or flags are.
						tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strExportToXML"), (int)modulSRControl.SeznamAkciSR.ExportXml));
                        tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strExportToXC4"), (int)modulSRControl.SeznamAkciSR.ExportXC4));
						tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strImportFromXML"), (int)modulSRControl.SeznamAkciSR.ImportXml));
                        tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strImportFromXC4"), (int)modulSRControl.SeznamAkciSR.ImportXC4));

					}
                    //Všechny položky v nabídce se zakážou pokud nemá uživatel právo zapisovat
                    for (int i = 0; i < tbbc.Count; i++)
                    {
                        // Runs for both drop-downs and for the main menu, so a user without write
                        // rights sees every SR action but can use none.
                        tbbc[i].Enabled = this.PravoZapisu;
                    }
                    break;
				// Print items are added on every expansion, without a Count check.
				case ToolBarButton.dbTiskni:
                    // The print list is built in this fixed order. RegistrAkci is never added
                    // here, though the click handler has a case for it.
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strExportExcel"), (int)modulSRControl.SeznamTiskuSR.ExportExcel));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm1a"), (int)modulSRControl.SeznamTiskuSR.Form1a));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm1b"), (int)modulSRControl.SeznamTiskuSR.Form1b));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm1c"), (int)modulSRControl.SeznamTiskuSR.Form1c));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm1d"), (int)modulSRControl.SeznamTiskuSR.Form1d));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm2a"), (int)modulSRControl.SeznamTiskuSR.Form2a));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm2b"), (int)modulSRControl.SeznamTiskuSR.Form2b));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm2c"), (int)modulSRControl.SeznamTiskuSR.Form2c));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm2d"), (int)modulSRControl.SeznamTiskuSR.Form2d));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm3a"), (int)modulSRControl.SeznamTiskuSR.Form3a));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm3b"), (int)modulSRControl.SeznamTiskuSR.Form3b));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm3c"), (int)modulSRControl.SeznamTiskuSR.Form3c));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm3d"), (int)modulSRControl.SeznamTiskuSR.Form3d));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strForm0"), (int)modulSRControl.SeznamTiskuSR.Form0));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strFormSO"), (int)modulSRControl.SeznamTiskuSR.FormSO));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strFormPS"), (int)modulSRControl.SeznamTiskuSR.FormPS));
                    tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strInvHlav"), (int)modulSRControl.SeznamTiskuSR.Bilance));
                    break;
				default:
					// Other buttons are left to other handlers.
					return;
			}
		}


		/// <summary>
		/// Dispatches by button. Refresh and save depend on the selected tab, dbSR actions go to
		/// the active editor or a helper method, and dbTiskni opens an export or print form.
		/// </summary>
		private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
		{
			switch(tbbc.Button)
			{
				case ToolBarButton.dbAktualizovat:
                    // Refresh works only on the entry tab. It clears all four dirty flags without
                    // saving, so pending edits are dropped before the data is reloaded.
                    if (TabControlHlavni.SelectedTab == TabControlHlavni.TabPages[0])
                    {
                        ucZadavani.AKTUALIZE_DB = false;
                        ucZadavani.AKTUALIZE_SKUT = false;
                        ucZadavani.AKTUALIZE_VZ = false;
                        ucZadavani.AKTUALIZACE_FZ = false;
                        // Reloads the grid from the tree's current arguments.
                        ucStromIR1.ZjistiArgumentyAZobrazData();
                    }
                    break;
				case ToolBarButton.dbUlozit:
                    // Planned values are saved on either tab.
                    if (ucZadavani.AKTUALIZACE_FZ)
                    {
                        ucZadavani.SaveFZ();
                    }
                    // On the review tab the save stops after the planned values.
                    if (TabControlHlavni.SelectedTab != TabControlHlavni.TabPages[0])
                    {
                        break;
                    }
                    // Always saves the entry editor, using the tree's current year, investor and
                    // object.
                    ucZadavani1.SaveAktual(this.ucStromIR1.ROK, this.ucStromIR1.INVESTOR, this.ucStromIR1.OBJEKT);
                    break;
				case ToolBarButton.dbSR:
					// A string Tag is parsed by enum member name, so a button's ToolBarButtonAkce
					// text must match a SeznamAkciSR name exactly. For example, "SeznamMatic"
					// parses to SeznamAkciSR.SeznamMatic.
					SeznamAkciSR sa = SeznamAkciSR.ExportXC4;
					// Menu commands carry an int Tag, while designer buttons carry their action
					// name as a string.
					if (tbbc.Tag is int == false)
					{
						try
						{
							sa = (SeznamAkciSR) Enum.Parse(typeof (SeznamAkciSR), tbbc.Tag.ToString());
						}
						catch
						{
							MessageBox.Show(StringResource.GetString("strPozadovanouAkciNejdeVyhledat"), "Aldemex", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
						}
					}
					else
					{
						sa = (SeznamAkciSR) tbbc.Tag;
					}
					// Each action goes to the active editor except AktualizovatSR and ExportXC4,
					// which use helpers in this class.
					switch (sa)
					{
						case SeznamAkciSR.SeznamMatic:
							// Cancelling the template choice while there is no budget ends it by throwing.
							try
							{
								ucZadavani.ZobrazCiselnik_seznamMatic();
							}
							catch (NullReferenceException)
							{
							}
							break;
						case SeznamAkciSR.SeznamPolozek:								
                                // Opens the item type list on the active editor.
                                ucZadavani.ZobrazCiselnik_seznamPolozek();
							break;
						case SeznamAkciSR.ExportXml:
                            if (TabControlHlavni.SelectedTab == TabControlHlavni.TabPages[0]
								&& ucStromIR1.treeView1.SelectedNode != ucStromIR1.treeView1.Nodes[0] && ucStromIR1.treeView2.SelectedNode != ucStromIR1.treeView2.Nodes[0])
                            {
                                // Any of the DB, SKUT or FZ dirty flags brings up the save prompt.
                                if ((ucZadavani.AKTUALIZE_DB) || (ucZadavani.AKTUALIZE_DB) || (ucZadavani.AKTUALIZE_SKUT)  || (ucZadavani.AKTUALIZACE_FZ))
                                {
                                    if (MessageBox.Show(this,StringResource.GetString("strMBSave"), "Aldemex", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        // Unlike StopModul, this takes the year from the selected
                                        // year node's text, the investor from the investor node's
                                        // Tag and the object from treeView3's Tag.
                                        ucZadavani.SaveAktual(Convert.ToInt32(ucStromIR1.treeView2.SelectedNode.Text), (int)ucStromIR1.treeView1.SelectedNode.Tag, Convert.ToInt32(ucStromIR1.treeView3.Tag));
                                        
                                        if (ucZadavani.AKTUALIZACE_FZ)
                                        {
                                            ucZadavani.SaveFZ();
                                        }
                                    }
                                }
                            }
                            // The XML save dialog opens whether or not the user saved.
                            ucZadavani.ZobrazSaveDialogXml();
							break;
						case SeznamAkciSR.ImportXml:
							ucZadavani.ImportXml();
							break;
						case SeznamAkciSR.VlozitSkutecnost:
							// Inserts actual values through the active editor, passing true.
							ucZadavani.VlozSkutecnost(true);
							break;
						case SeznamAkciSR.PosunoutSR:
							// Shifts the budget through the active editor.
							ucZadavani.PosunSR();
							break;
                        case SeznamAkciSR.ImportHodnotKL:
                            // Imports KL values into the active editor.
                            ucZadavani.ImportKL();
                            break;
                        case SeznamAkciSR.AktualizovatSR:
                            this.AktualizaceSR();
                            break;
                        case SeznamAkciSR.ImportXC4:
                            // XC4 import uses the XML importer with its flag set to true.
                            ucZadavani.ImportXml(true);
                            break;
                        case SeznamAkciSR.ExportXC4:
                            this.ExportDoXC4();
                            break;
					}
					break;
				case ToolBarButton.dbTiskni:
					// tc is set only after a menu expansion has added a command. Until then, print
					// clicks are ignored.
					if(tc != null && tbbc.Tag != null)
						switch((int) tbbc.Tag)
					{
						// Excel export and the Bilance item go to the active editor. Every form
						// item opens a Tisk_SELDARO through TiskForm.
						case (int) SeznamTiskuSR.ExportExcel:
							ucZadavani.ExportExcel();
							break;
						case (int) SeznamTiskuSR.RegistrAkci:
							ucZadavani.RegistrAkci();
							break;
                        // The form numbers passed to Tisk_SELDARO do not follow enum order.
                        // Form2a–2d map to 1–4, Form3a–3d to 5–8, Form1a–1d to 9–12, Form0 to 13,
                        // FormSO to 14 and FormPS to 15.
                        case (int) SeznamTiskuSR.Form2a:
							TiskForm(1);
							break;
						case (int) SeznamTiskuSR.Form2b:
							TiskForm(2);
							break;
						case (int) SeznamTiskuSR.Form2c:
							TiskForm(3);
							break;
						case (int) SeznamTiskuSR.Form2d:
							TiskForm(4);
							break;
						case (int) SeznamTiskuSR.Form3a:
							TiskForm(5);
							break;
						case (int) SeznamTiskuSR.Form3b:
							TiskForm(6);
							break;
						case (int) SeznamTiskuSR.Form3c:
							TiskForm(7);
							break;
						case (int) SeznamTiskuSR.Form3d:
							TiskForm(8);
							break;
                        case (int)SeznamTiskuSR.Form1a:
                            TiskForm(9);
                            break;
                        case (int)SeznamTiskuSR.Form1b:
                            TiskForm(10);
                            break;
                        case (int)SeznamTiskuSR.Form1c:
                            TiskForm(11);
                            break;
                        case (int)SeznamTiskuSR.Form1d:
                            TiskForm(12);
                            break;
						case (int) SeznamTiskuSR.Form0:
							TiskForm(13);
							break;
						case (int) SeznamTiskuSR.FormSO:
							TiskForm(14);
							break;
						case (int) SeznamTiskuSR.FormPS:
							TiskForm(15);
							break;
						case (int) SeznamTiskuSR.Bilance:

							// Runs the balance output of the active editor.
							ucZadavani.Bilance();
							break;
					}
					break;
			}

		}

        /// <summary>
        /// Metoda na export do XC4 z ikony, akce v menu
        /// </summary>
        private void ExportDoXC4()
        { 
            // Offers to save pending edits only on the entry tab, and only when a real investor
            // and year are selected rather than the root nodes. The export dialog opens either
            // way.
            if (TabControlHlavni.SelectedTab == TabControlHlavni.TabPages[0]
                && ucStromIR1.treeView1.SelectedNode != ucStromIR1.treeView1.Nodes[0] && ucStromIR1.treeView2.SelectedNode != ucStromIR1.treeView2.Nodes[0])
            {
                if ((ucZadavani.AKTUALIZE_DB) || (ucZadavani.AKTUALIZE_DB) || (ucZadavani.AKTUALIZE_SKUT) || (ucZadavani.AKTUALIZACE_FZ))
                {
                    if (MessageBox.Show(this, StringResource.GetString("strMBSave"), "Aldemex", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Saves with the same tree-derived arguments as the XML export path.
                        // Planned values follow only if their flag is set.
                        ucZadavani.SaveAktual(Convert.ToInt32(ucStromIR1.treeView2.SelectedNode.Text), (int)ucStromIR1.treeView1.SelectedNode.Tag, Convert.ToInt32(ucStromIR1.treeView3.Tag));

                        if (ucZadavani.AKTUALIZACE_FZ)
                        {
                            ucZadavani.SaveFZ();
                        }
                    }
                }
            }
            // Opens the XC4 save dialog on the active editor.
            ucZadavani.ZobrazSaveDialogXmlXC4();
        }

        /// <summary>
        /// Metoda na aktualizaci SR ze SR pripravy
        /// </summary>
        private void AktualizaceSR()
        {
            // Only AldemexException is shown to the user. Any other exception leaves this method.
            try
            {
                // Updates this variant's SR from the preparation SR on the shared module. Success
                // is confirmed with a message.
                AktualniModulSR.AktualizujSR(this._kodVarianty);
                MessageBox.Show(StringResource.GetString("strAktualozaceOK"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (AspeException we)
            {
                // The exception message is shown under the localised error title, and the method
                // returns normally.
                MessageBox.Show(we.Message, StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            

        }

		#endregion

        /// <summary>
        /// Shows the selected tab again, restores the cursor and clears UILOAD and vnitrni.
        /// </summary>
        private void ObnovStavZalozky()
        {
            // Used by the early returns of the tab handler, so even an empty tree leaves the tab
            // visible and UILOAD and vnitrni cleared.
            UILOAD = false;
            ucStromIR1.vnitrni = false;
            if (TabControlHlavni.SelectedTab != null)
                TabControlHlavni.SelectedTab.Visible = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the tree selection for the newly chosen tab. The tab is hidden and UILOAD is
        /// set while nodes are changed from code, then ZjistiArgumentyAZobrazData reloads the grid.
        /// </summary>
        private void tcPravy_SelectionChanged(object sender, EventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // The page is hidden while its tree selection and grid are rebuilt, and shown again at
            // the end of the handler.
            if (TabControlHlavni.SelectedTab != null)
                TabControlHlavni.SelectedTab.Visible = false;
            // vnitrni marks tree changes made from code. Both data-loading branches clear it again
            // before the reload.
            ucStromIR1.vnitrni = true;
            // While UILOAD is set, as in InicializujKontroly, the handler skips to the end. It
            // only reshows the tab and restores the cursor.
            if (!UILOAD)
            {
                // Tab index 1 is the review tab. Every year and investor is checked there, and ROK
                // and INVESTOR take the first node of each tree.
                if (TabControlHlavni.SelectedTab != null && TabControlHlavni.TabPages.Count > 1 && TabControlHlavni.SelectedTab == TabControlHlavni.TabPages[1])
                {
                    // Pending planned values are saved before leaving the entry editor.
                    if (ucZadavani.AKTUALIZACE_FZ)
                    {
                        ucZadavani.SaveFZ();
                    }   

                    // Entry edits flagged DB or VZ are saved for the tree's current year, investor
                    // and object.
                    if ((ucZadavani.AKTUALIZE_DB) || (ucZadavani.AKTUALIZE_VZ))
                    {
                        ucZadavani.SaveAktual(this.ucStromIR1.ROK, this.ucStromIR1.INVESTOR, this.ucStromIR1.OBJEKT);
                    }   
                    // The review editor becomes active before the grid is cleared and reloaded
                    // below.
                    ucZadavani = ucZadavani2;
                    UILOAD = true;
                    
                    // With no investor or year under the root, the method returns before any data
                    // is loaded.
                    if (ucStromIR1.treeView1.Nodes[0].Nodes.Count < 1)
                    {
                        // No investors: the handler stops without selecting anything or loading
                        // data.
                        ObnovStavZalozky();
                        return;
                    }
                    
                    ucStromIR1.treeView1.SelectedNode = ucStromIR1.treeView1.Nodes[0].Nodes[0];
                    if (ucStromIR1.treeView2.Nodes[0].Nodes.Count < 1)
                    {
                        // No years: the handler stops after selecting the first investor, again
                        // without loading data.
                        ObnovStavZalozky();
                        return;
                    }
                    ucStromIR1.treeView2.SelectedNode = ucStromIR1.treeView2.Nodes[0].Nodes[0];
                    ucStromIR1.treeView3.SelectedNode = ucStromIR1.treeView3.Nodes[0];



                    // Both selection lists are reset and the three codes zeroed. The loops below
                    // then refill the lists and codes from the trees.
                    ucStromIR1.selNode1 = new ArrayList();
                    ucStromIR1.selNode2 = new ArrayList();
                    ucStromIR1.ROK = 0;
                    ucStromIR1.INVESTOR = 0;
                    ucStromIR1.OBJEKT = 0;

                    // The column check reads ucZadavani, which already points at ucZadavani2 at
                    // this point.
                    if (ucZadavani.c1FlexGrid2.Cols.Contains("oc_stavobj"))
                    {
                        // Clears cell contents from row 2 and from the oc_stavobj column to the
                        // last column. Rows 0 and 1 keep their content.
                        ucZadavani2.c1FlexGrid2.GetCellRange(2, ucZadavani2.c1FlexGrid2.Cols["oc_stavobj"].Index, ucZadavani2.c1FlexGrid2.Rows.Count - 1, ucZadavani2.c1FlexGrid2.Cols.Count - 1).Clear(C1.Win.C1FlexGrid.ClearFlags.Content);
                        ucZadavani2.SmazEditaciBunek();
                    }




                    
                    ucStromIR1.OBJEKT = 0;
                    
                    ucStromIR1.treeView3.SelectedNode = ucStromIR1.treeView3.Nodes[0];
                    
                    // Every year node is checked and its text stored. For example, with three year
                    // nodes selNode2 holds three texts and ROK is the first text parsed as an int.
                    for (int i = 0; i < ucStromIR1.treeView2.Nodes[0].Nodes.Count; i++)
                    {
                        ucStromIR1.selNode2.Add(ucStromIR1.treeView2.Nodes[0].Nodes[i].Text);
                        ucStromIR1.treeView2.Nodes[0].Nodes[i].Checked = true;
                        if (i == 0)
                        {
                            // The year node's text is parsed as the year, so year nodes must hold
                            // a plain number.
                            ucStromIR1.ROK = Convert.ToInt32(ucStromIR1.treeView2.Nodes[0].Nodes[i].Text.ToString().Trim());
                        }
                    }

                    // Unlike the years loop, the investor root itself is checked too.
                    ucStromIR1.treeView1.Nodes[0].Checked = true;
                    for (int i = 0; i < ucStromIR1.treeView1.Nodes[0].Nodes.Count; i++)
                    {
                        // selNode1 stores node Tags, the investor codes, while selNode2 stores
                        // year node texts.
                        ucStromIR1.selNode1.Add(ucStromIR1.treeView1.Nodes[0].Nodes[i].Tag);
                        ucStromIR1.treeView1.Nodes[0].Nodes[i].Checked = true;
                        if (i == 0)
                        {
                            // Investor nodes hold the investor code as a boxed int in Tag.
                            ucStromIR1.INVESTOR = (int)ucStromIR1.treeView1.Nodes[0].Nodes[i].Tag;
                        }
                    }


                    // UILOAD is cleared before the reload, so the tree's own handling runs
                    // normally again.
                    UILOAD = false;

                    
                    ucStromIR1.vnitrni = false;

                    // Reloads the review grid with every year and investor selected.
                    ucStromIR1.ZjistiArgumentyAZobrazData();
                    
                }
                else
                {
                    // On the entry tab only one investor and one year are checked, each the first
                    // under its root.
                    if (ucZadavani.AKTUALIZACE_FZ)
                    {
                        // Only planned values are saved on the way to the entry tab. Pending DB or
                        // VZ flags are not saved here.
                        ucZadavani.SaveFZ();
                    }
                    

                    // The entry editor becomes active for the rest of this branch.
                    ucZadavani = ucZadavani1;
                    UILOAD = true;                    
                    if (ucStromIR1.treeView1.Nodes[0].Nodes.Count < 1)
                    {
                        ObnovStavZalozky();
                        return;
                    }
                    // The investor root is checked, and then only its first child stays checked.
                    ucStromIR1.treeView1.Nodes[0].Checked = true;


                    ucStromIR1.treeView1.SelectedNode = ucStromIR1.treeView1.Nodes[0].Nodes[0];
                    ucStromIR1.treeView1.SelectedNode.Checked = true;
                    // Unchecks every other investor, so the entry tab works with exactly one
                    // investor.
                    foreach (TreeNode t1 in ucStromIR1.treeView1.Nodes[0].Nodes)
                    {
                        if (t1 != ucStromIR1.treeView1.SelectedNode)
                        {
                            t1.Checked = false;
                        }
                    }
                    if (ucStromIR1.treeView2.Nodes[0].Nodes.Count < 1)
                    {
                        ObnovStavZalozky();
                        return;
                    }
                    // The same single-selection rule is applied to years: the root and its first
                    // year are checked, the rest unchecked.
                    ucStromIR1.treeView2.Nodes[0].Checked = true;

                    ucStromIR1.treeView2.SelectedNode = ucStromIR1.treeView2.Nodes[0].Nodes[0];
                    ucStromIR1.treeView2.SelectedNode.Checked = true;
                    foreach (TreeNode t2 in ucStromIR1.treeView2.Nodes[0].Nodes)
                    {
                        if (t2 != ucStromIR1.treeView2.SelectedNode)
                        {
                            t2.Checked = false;
                        }
                    }
                    // The object tree goes back to its root, which matches OBJEKT 0 set below.
                    ucStromIR1.treeView3.SelectedNode = ucStromIR1.treeView3.Nodes[0];
                    
                    // ucZadavani now points at ucZadavani1, so the column check and the clearing
                    // below use the same grid.
                    if (ucZadavani.c1FlexGrid2.Cols.Contains("oc_stavobj"))
                    {
                        ucZadavani1.c1FlexGrid2.GetCellRange(2, ucZadavani1.c1FlexGrid2.Cols["oc_stavobj"].Index, ucZadavani1.c1FlexGrid2.Rows.Count - 1, ucZadavani1.c1FlexGrid2.Cols.Count - 1).Clear(C1.Win.C1FlexGrid.ClearFlags.Content);
                        ucZadavani1.SmazEditaciBunek();
                    }
                    // FIRST is cleared in case an earlier selection from code left it set.
                    ucStromIR1.FIRST = false;

                    ucStromIR1.selNode1 = new ArrayList();
                    ucStromIR1.selNode2 = new ArrayList();
                    // The year comes from the selected node's text, so that text must parse as an
                    // int.
                    ucStromIR1.ROK = Convert.ToInt32(ucStromIR1.treeView2.SelectedNode.Text);
                    
                    // Unlike the review branch, the Tag is converted with Convert.ToInt32 rather
                    // than cast.
                    ucStromIR1.INVESTOR = Convert.ToInt32(ucStromIR1.treeView1.SelectedNode.Tag);

                    ucStromIR1.OBJEKT = 0;
                    UILOAD = false;

                    
                    ucStromIR1.vnitrni = false;

                    // Reloads the entry grid for the single investor and year.
                    ucStromIR1.ZjistiArgumentyAZobrazData();
                    

                }
            }
            // Reached after both data branches and when UILOAD skipped them. It reshows the tab
            // and restores the cursor.
            if (TabControlHlavni.SelectedTab != null)
                TabControlHlavni.SelectedTab.Visible = true;
            Cursor.Current = Cursors.Default;
        }
		#endregion

		#region Formy

		/// <summary>
		/// Otevre tiskovy formular
		/// </summary>
		/// <param name="i">
		/// Cislo tiskoveho formulare</param>
        private void TiskForm(int i)
		{
            // The form is kept in tisk_frm so StopModul can quit the Excel instance it holds.
            tisk_frm = new Tisk_SELDARO(this, i);			
		}
		#endregion
		#endregion

        #endregion

        #region modulIkontrol
        /// <summary>
        /// The explicit IAspeModul members return the inherited members of the same names.
        /// </summary>
        System.Windows.Forms.Panel IAspeModul.ZalozkaVlevo
        {
            get
            {
                return this.ZalozkaVlevo;
            }
        }

        System.Windows.Forms.TabPage[] IAspeModul.ZalozkyVpravo
        {
            get
            {
                return this.ZalozkyVpravo;
            }
        }


        AspeClient.Tools.AspeBaseTabControl IAspeModul.PravyTabControl
        {
            get
            {
                return this.PravyTabControl;
            }
        }

        /// <summary>
        /// Setting this replaces the inherited tab control. The SelectedIndexChanged handler added
        /// in StartModul stays on the control that was current when StartModul ran.
        /// </summary>
        AspeClient.Tools.AspeBaseTabControl IAspeModul.TabControlHlavni
        {
            get
            {
                return this.TabControlHlavni;
            }
            set
            {
                this.TabControlHlavni = value;
            }
        }
        #endregion

        /// <summary>
        /// Sizes each tab page to its parent minus 27 in height and 4 in width. For a 600×800
        /// parent that gives 573×796. The timer stops after its first tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // A page without a parent keeps its size. The timer still stops after this single
            // tick.
            if (this.zadavani != null)
            {
                if (this.zadavani.Parent != null)
                {
                    this.zadavani.Height = this.zadavani.Parent.Height - 27;
                    this.zadavani.Width = this.zadavani.Parent.Width - 4; 
                }
            }

            if (this.view != null)
            {
                if (this.view.Parent != null)
                {
                    this.view.Height = this.view.Parent.Height - 27;
                    this.view.Width = this.view.Parent.Width - 4;
                }
            }

           this.timer1.Stop();
        }
	}	
}
