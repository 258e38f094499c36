/*
 * Hosts the realization module for one variant, opened by StartModul and closed by StopModul.
 * StartModul opens the variant through the server-side ImodulRealizace and derives the write right
 * from two roles plus the variant's own write flag. It then loads the variant's labels and
 * settings, and mounts at most one of the Cerpani, Dodatky or Fakturace trees into LevyPanel,
 * picked by SdileneObjekty.BeziciModul. The trees, varianta, kodVarianty and the public flags are
 * shared with inheriting controls. StopModul reverses the work, choosing which tree to unhook and
 * which licence to release by runAs, so StartModul must run first.
 */
namespace AspeClient.modulRealizace.Controls
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using AspeSdilene;
	
	using AspeClient;
	using AspeClient.Tools;
	using AspeClient.Rozpocet;
	using AspeClient.Rozpocet.ucUdaje;
	using AspeClient.Rozpocet.ucUdaje.PR;

	using AspeClient.SdileneCtrls.MR;
	using AspeClient.SdileneCtrls;
	
	using AspeClient.MR;
	using AspeClient.MR.dodatky;
	
	using AspeClient.modulAspe;
	
	using AspeClient.modulRealizace.Dodatky;
	using AspeClient.modulRealizace.Misc;

	using AspeServer.Interface;

	using ToolBarButton = AspeClient.Tools.ToolBarButton;

	/// <summary>
	/// Summary description for ModulRealizaceControl.
	/// </summary>
	public partial class modulRealizaceControl : AspeControl , AspeClient.Tools.IAspeModul , IVyber
	{
		#region Majetek

		/// <summary>
		/// Pro potomky
		/// </summary>
		public AspeClient.Rozpocet.ucUdaje.ucObjektUdaje ucOb;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public AspeClient.Rozpocet.ucUdaje.PR.ucPRUdaje ucPR;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public AspeClient.Rozpocet.ucUdaje.ucSDudaje ucSD;
		/// <summary>
		/// Pro potomly
		/// </summary>
		public DodatkyTabsUdaje ucDod;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public AspeClient.modulAspe.UdajeZakazka ucVar;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public AspeClient.Tools.TYP_MODULU runAs;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool CerpaniEnabled=true;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool FakturaceEnabled=true;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool DodatkyEnabled=true;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tcLevy;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public TabPage tabPageDodatky;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public TabPage tabPageCerpani;
		/// <summary>
		/// Preselected by StartModul when Fakturace is running, or when the TELDAREL rule below
		/// leaves only Fakturace enabled.
		/// </summary>
		TabPage tabPageFakturace;
		private StromDodatky stromDodatky;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public int kodVarianty = 0;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public int kodZakazky = 0;
		/// <summary>
		/// Container filled by InitializeComponent and disposed in Dispose.
		/// </summary>
		private IContainer components;
		private System.Windows.Forms.Label labelVariantaNazev;
		private System.Windows.Forms.Label labelVariantaZnacka;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public IVarianta varianta;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public System.Windows.Forms.CheckBox checkBoxZobrazovatPolozkyRozpoctu;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public XGrid xGrid1;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public TabPage tabPageSynchroSeznamGrid;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public AspeServer.Interface.ImodulRealizace modulRealizace;
		
		/// <summary>
		/// Pro potomky
		/// </summary>
		public System.Windows.Forms.TabPage tabPageVpravo_Udaje;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public System.Windows.Forms.TabPage tabPageVpravo_Seznam;
		private StromCerpani stromCerpani1;
		
		/// <summary>
		/// Detail panel currently shown; the shown code only reads it in UnregisterEvents, which
		/// closes its note window when it is a ucPRUdaje.
		/// </summary>
		private object zvoleneUdaje;
		private StromFakturace stromFakturace1;
		private System.Windows.Forms.ImageList imageList1;
		// Dokumenty
		/// <summary>
		/// Pro potomky
		/// </summary>
		public TabPage tabPageDokumenty;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public AspeClient.SdileneCtrls.Dokumenty.ctrlDokumenty ctrlDokumenty1;
		private bool zobrazSeznam = true;
		/// <summary>
		/// Starts true; StartModul sets it false when the variant's typ_varianty equals Rezijni.
		/// Read from outside through _ZobrazovatSD.
		/// </summary>
		private bool _zobrazovaSD=true;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel1;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonPrevzetiPol;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHromZmenaZP;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHromadnaZmenaObj;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel2;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel3;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImpZPXC4;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImpZPOst;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpZPXC4;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpZPOst;
		private C1.Win.C1Command.C1CommandMenu c1CommandMenuImpZPOst;
		private C1.Win.C1Command.C1CommandLink c1CommandLink1;
		private C1.Win.C1Command.C1CommandMenu c1CommandMenuExpZPOst;
		private C1.Win.C1Command.C1CommandLink c1CommandLink2;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel4;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHromZmenaDod;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel5;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTvorbaFaktur;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel6;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImpFaXC4;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImpFaOst;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel7;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpFaXC4;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpFaOst;
		private C1.Win.C1Command.C1CommandMenu c1CommandMenuImpFaOst;
		private C1.Win.C1Command.C1CommandLink c1CommandLink3;
		private C1.Win.C1Command.C1CommandMenu c1CommandMenuExpFaOst;
		private C1.Win.C1Command.C1CommandLink c1CommandLink4;

		/// <summary>
		/// Pro potomky
		/// </summary>
		public C1.Win.C1Command.C1CommandMenu c1CmdMenu;
		private C1.Win.C1Command.C1CommandLink c1CmdLinkRozvazaniVarianta;
		private C1.Win.C1Command.C1Command c1CmdRozvazovaniVarianta;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public static ImageList rozvazovaniImgList;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lbZakNazev;
		private System.Windows.Forms.Label lbZakZnacka;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel8;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonFiltr;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonFiltr2;
		private C1.Win.C1Command.C1CommandMenu c1CommandMenu_Filter2;
		private C1.Win.C1Command.C1CommandLink c1CommandLink6;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHromZmenDod;
		private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel9;
		private AspeClient.SdileneCtrls.MenuControl.MenuButton but_referencovaneDokumenty;
		internal AspeClient.SdileneCtrls.MenuControl.MenuButton wfButton;

		#endregion

		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool _ZobrazovatSD { get { return _zobrazovaSD; } }
		
		// Inicializace ctrlDokumenty1
		private void InitDokumenty()
		{
			// Creates a fresh ctrlDokumenty on each call. Editovatelne copies PravoZapisu as it
			// stands at that moment, so a later change to the global write right does not reach
			// this control.
			tabPageDokumenty.BackColor = SystemColors.Control;
			ctrlDokumenty1 = new AspeClient.SdileneCtrls.Dokumenty.ctrlDokumenty();
			this.ctrlDokumenty1.Name = "ctrlDokumenty1";
			this.ctrlDokumenty1.Editovatelne = AspeClient.modulAspe.GlobalObj.PravoZapisu;
			// The Contains check keeps the same instance from being added twice to the tab page.
			if (!tabPageDokumenty.Controls.Contains(this.ctrlDokumenty1)) tabPageDokumenty.Controls.Add(ctrlDokumenty1);
			ctrlDokumenty1.Dock = DockStyle.Fill;

		}

		/// <summary>
		/// 
		/// </summary>
		[Modify("HO","13.1.2005",TypUpravy.Modifikovana,Popis="pridane ico pro levy tabcontrol")]
		public modulRealizaceControl()
		{
			// Both references are cleared before InitializeComponent, so nothing set up by the
			// designer code can see a stale module or panel.
			this.modulRealizace = null;
			zvoleneUdaje = null;
			InitializeComponent();

			this.FiltChange += new FiltValueChangeEventHandler(ModulRealizaceControl_FiltChange);

			// GetService returns no designer host at run time, so this block runs only outside the
			// Visual Studio designer.
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				// varianta is normally assigned later in StartModul, so the Harmonogram check
				// below takes effect only if it is already set when the constructor runs.
				this.stromCerpani1._var = this.varianta;
				if(varianta!=null)
					if(modulAspe.GlobalObj.VratJakoIntIDBnull(this.varianta.VratVlastnost("typ_varianty"))==(int)AspeSdilene.Enums.Typ_Varianty.Rezijni)				
					{
						this.Harmonogram = true;
					}				
				
				// Each drop-down menu gets ToolBarButton.Sep as its UserData; the inline note ties
				// this value to the order in which menus are assigned.
				c1CommandMenuImpZPOst.UserData = ToolBarButton.Sep;//podle poradi pri prirazovani
				c1CommandMenuExpZPOst.UserData = ToolBarButton.Sep;
				c1CommandMenuImpFaOst.UserData = ToolBarButton.Sep;
				c1CommandMenuExpFaOst.UserData = ToolBarButton.Sep;
				c1CommandMenu_Filter2.UserData = ToolBarButton.Sep;

				// The tooltip text for the Dodatky bulk-change button depends on the TORLADOR flag
				// of the shared module manager.
				toolTip.SetToolTip(this.menuButtonHromZmenaDod,SdileneObjekty.ModulASPESpravce.TORLADOR? StringResource.GetString("strZmenaTZBV") : StringResource.VratString("strZmenaTypuDod"));
			}
			// The grid row-style handler is hooked in every case, designer included.
			xGrid1.grid.FetchRowStyle+=new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(xGrid_FetchRowStyle);
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard Windows Forms dispose pattern: managed components are released only when
			// disposing is true.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool tcPravy_OnPovolSelectZalozky(TabPage tp)
		{
			// Blocks the right-hand tab tabPageSynchroSeznamGrid only while the left tab control
			// is on index 2; every other combination may be selected.
			if (tcLevy.SelectedIndex == 2 && tp == tabPageSynchroSeznamGrid)
			{
				return false;
			}
			else return true;
		}
		/// <summary>
		/// Pro potomky
		/// </summary>
		[Modify("MR","29.10.2004",TypUpravy.Zmenena)]
		[Modify("PS","20.1.2005",TypUpravy.Modifikovana)]
		public bool _ZmenaDod=false;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool _ZmenaZP=false;

		/// <summary>
		/// 
		/// </summary>
		[Modify("HO","11.1.2005",TypUpravy.Modifikovana,Popis="Uprava: oprava chyby pri novem startu modulu s jinou variantou")]
		[Modify("MR","5.10.2004",TypUpravy.Zmenena)]
		[Modify("MR","21.10.2004",TypUpravy.Modifikovana,Popis="Uprava: prozatim nutnost nastartovat modul rozpocet kvuli spravne inicializaci udaju PR")]
		public bool StartModul(object kodVarianty)
		{			
			// Set at the start and reset to Default only on the final line, so an early return
			// false leaves the wait cursor showing.
			this.Cursor = Cursors.WaitCursor;
			NastavIkonuTlacitka();
			// Unboxing cast: the argument must be a boxed int, otherwise this throws before
			// anything is opened.
			this.kodVarianty = (int)kodVarianty;

			this.modulRealizace = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
			// The variant is opened here and again in NastavJmenoVarianty, which replaces this
			// reference with the newly opened one.
			varianta = this.modulRealizace.OtevriVariantu((int)kodVarianty);
            
			// Write access needs all three: the REAL_edit role, the variant's own write right, and
			// the ZAK_VAR_edit role. Both role checks use the "rezim" app setting. &&
			// short-circuits, so when REAL_edit is missing the other two are never queried.
			modulAspe.GlobalObj.PravoZapisu = ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("REAL_edit",System.Configuration.ConfigurationSettings.AppSettings["rezim"]) && varianta.PravoAktualnihoUzivaka_Zapis && ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_edit",System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
			modulAspe.GlobalObj.PravoHlaska = StringResource.GetString("strNemateOpravneniKZapisu");

			// zjistit jaky je typ varianty
			if(modulAspe.GlobalObj.VratJakoIntIDBnull(varianta.VratVlastnost("typ_varianty"))==(int)AspeSdilene.Enums.Typ_Varianty.Rezijni)
			{
				// Harmonogram is recomputed on every start so that a restart with a different
				// variant does not keep the previous value.
				Harmonogram = true;
			}
			else
			{
				Harmonogram = false;
			}
			
			this.stromCerpani1._var = this.varianta;
			// The variant's Parent is cast to IZakazka; kodZakazky is read from that object's
			// "kod" property.
			IZakazka zak = (IZakazka)varianta.Parent;
			this.stromCerpani1._zak = zak;
			//zjisteni kodu zakazky
			kodZakazky = Convert.ToInt32(zak.VratVlastnost("kod"));

			RegisterEvents();
			this.NastavJmenoVarianty();

			// The value is boxed; only an actual bool true turns the rule on. null or a non-bool
			// is treated as off.
			object teldarel = SdileneObjekty.ModulASPESpravce.TELDAREL;
            if (teldarel is bool && (bool)teldarel)
			{
                object O_varianta_matrice = varianta.VratVlastnost("k_varianta_matrice");
                AspeSdilene.Enums.Zakazky_VAR_typ_stav typ_stav = this.varianta.TypStav;
                // With the TELDAREL flag on, a variant that has a matrix variant and is not in the
                // Realizace state allows invoicing only: drawdown and amendments are switched off
                // and the invoicing tab is preselected.
                if (O_varianta_matrice != System.DBNull.Value && typ_stav!=AspeSdilene.Enums.Zakazky_VAR_typ_stav.Realizace)
				{
					this.CerpaniEnabled = false;
					this.DodatkyEnabled = false;
					this.FakturaceEnabled = true;
					this.tcLevy.SelectedTab = this.tabPageFakturace;
				}
			}
			ucVar = modulAspe.GlobalObj.hlavniAspeControl.udajeZakazka;

			// The tab control stays hidden; the chosen tree is added straight into LevyPanel and
			// brought to the front.
			this.tcLevy.Visible = false;
			//CERPANI - nastartovani modulu
            if (SdileneObjekty.BeziciModul == TYP_MODULU.modulRealizace_Cerpani)
            {
				this.LevyPanel.Controls.Add(this.stromCerpani1);
                this.stromCerpani1.BringToFront();
					stromCerpani1.Init(this);
                if (this.CerpaniEnabled)
                    this.tcLevy.SelectedTab = tabPageCerpani;
                else 
                    return false;

                // Enter handling runs only if the Cerpani tab really became the selected one.
                if (this.tcLevy.SelectedTab == tabPageCerpani)
                {
                    this.stromCerpani1.Focus();
                    this.stromCerpani1.BylProvedenEnterZalozky(true);
                }
                // menuButtonFiltr2 shows as checked whenever either non-default Cerpani filter is
                // active.
                if (this.FiltCerpCerpane || this.FiltCerpKCerpani)
                {
                    this.menuButtonFiltr2.Checked = true;
                }
                else
                {
                    this.menuButtonFiltr2.Checked = false;
                }
            }
			//KONEC CERPANI - nastartovani modulu
			
			//ZMENY - nastartovani modulu

            if (SdileneObjekty.BeziciModul == TYP_MODULU.modulRealizace_Dodatky)
            {
				// The tree stays hidden while it is added and _Init runs, and is shown only
				// afterwards.
				this.stromDodatky.Visible = false;
				this.LevyPanel.Controls.Add(this.stromDodatky);
                this.stromDodatky.BringToFront();
					stromDodatky._Init(modulRealizace,this,varianta,this);
                if (this.DodatkyEnabled)
                    this.tcLevy.SelectedTab = tabPageDodatky;

				this.stromDodatky.Visible = true;

                // Same check-state rule as the Cerpani branch, using the two ZBV filters.
                if (this.FiltrZBVZmena || this.FiltrZBVNove)
                {
                    this.menuButtonFiltr2.Checked = true;
                }
                else
                {
                    this.menuButtonFiltr2.Checked = false;
                }
            }
			//KONEC ZMENY - nastartovani modulu
			
			//FAKTURACE - nastartovani modulu
            if (SdileneObjekty.BeziciModul == TYP_MODULU.modulRealizace_Fakturace)
            {
				// Same hide, init, show order as for Dodatky. The tab is entered only when
				// FakturaceEnabled allowed it to be selected.
				this.stromFakturace1.Visible = false;
				this.LevyPanel.Controls.Add(this.stromFakturace1);
                this.stromFakturace1.BringToFront();
					stromFakturace1._Init(this, this, this.modulRealizace);
                if (this.FakturaceEnabled)
                    this.tcLevy.SelectedTab = tabPageFakturace;
                
                if (this.tcLevy.SelectedTab == tabPageFakturace)
                {
                    this.stromFakturace1.BylProvedenEnterZalozky();
                }
                this.stromFakturace1.Visible = true;
				this.buttonPanel8.Visible = false;
			}
			//KONEC FAKTURACE - nastartovani modulu

            base.TabControlHlavni.SelectedIndexChanged += new System.EventHandler(this.tcPravy_SelectionChanged);

			// Enable states are applied after the module-specific setup, so a tree switched off by
			// the TELDAREL rule ends up disabled even when it was mounted.
			this.stromCerpani1.Enabled = this.CerpaniEnabled;
			this.stromFakturace1.Enabled = this.FakturaceEnabled;
			this.stromDodatky.Enabled = this.DodatkyEnabled;
	

			// object.Equals compares boxed values, so this flag turns false only when typ_varianty
			// comes back as a byte equal to Rezijni.
			this._zobrazovaSD = ! object.Equals(this.varianta.VratVlastnost("typ_varianty"),(byte)AspeSdilene.Enums.Typ_Varianty.Rezijni);

			// Without write rights the four editing and file buttons on the shared toolbar are
			// switched off.
			if(!AspeClient.modulAspe.GlobalObj.PravoZapisu)
			{
				SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.RozdelitNaObjekty,false);
				SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.realizace_ImportSoubor,false);
				SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.ExportSoubor,false);
				SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.ZmenaTypuDod,false);
			}

			// Casts the Tag of the current Cerpani node to NODEDATA, so that tree must have a
			// current node here. The menu is enabled only on the list tab when that node is a
			// PolozkaZP.
			this.c1CmdMenu.Enabled =
				(base.TabControlHlavni.SelectedTab == tabPageVpravo_Seznam	&& ( (NODEDATA)this.stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu ==  AspeSdilene.Enums.TYP_UZLU.PolozkaZP);
			// && binds tighter than ||. The button is enabled for a PolozkaZP node on the list
			// tab, or for a Dodatky node whose Znacka type is Variant, null-checked before the
			// cast.
			SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.RozvazovaniRealizace, 
				(base.TabControlHlavni.SelectedTab == tabPageVpravo_Seznam && this.stromCerpani1 != null && 
				((NODEDATA)this.stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu== AspeSdilene.Enums.TYP_UZLU.PolozkaZP
				||
				((this.stromDodatky != null) && 
				this.stromDodatky._VratAktualniUzel!=null &&
				((Znacka)this.stromDodatky._VratAktualniUzel.Tag)._Typ==AspeSdilene.Enums.TYP_UZLU.Variant      ) ) 
				);

			// Visibility depends only on the left tab: Cerpani or Dodatky shows the button.
			SdileneObjekty.AppToolBar.VisibleToolBarButton(ToolBarButton.RozvazovaniRealizace, 
				this.tcLevy.SelectedTab == tabPageCerpani ||
				this.tcLevy.SelectedTab == tabPageDodatky );

			// Tooltip timings in milliseconds: shown after 1 s, hidden after 5 s, 0.5 s between
			// neighbouring controls.
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 1000;
			this.toolTip.ReshowDelay = 500;
			this.toolTip.ShowAlways = true;
				
			// načtení hodnoty nastaveni filtru
			object o = Konfigurace.VratKonfiguraci("FiltrObjektu");
			// Only a stored bool is used. Any other value, null included, switches the object
			// filter off and leaves the button's check state as it was.
			if (o is bool)
			{
				_ActiveOBJFiltr = Convert.ToBoolean(o);
				menuButtonFiltr.Checked = _ActiveOBJFiltr;
			}
			else
			{
				_ActiveOBJFiltr = false;
			}
			ZapnutFiltrObjektu = _ActiveOBJFiltr;
			this.stromCerpani1.NastavFiltr(_ActiveOBJFiltr);
							
			// Called with null arguments to apply the state that depends on the left tab once,
			// with no real selection event.
			tcLevy_SelectedIndexChanged(null, null);
			this.Cursor = Cursors.Default;
			return true;
		}

		/// <summary>
		/// Pro potomky
		/// </summary>
		[Modify("MR","5.10.2004",TypUpravy.Zmenena)]
		public void StopModul()
		{
			// Closes any open note of a ucPRUdaje detail panel before the selections are cleared.
			this.UnregisterEvents();

			tcPravy.SelectedIndexChanged -= new System.EventHandler(this.tcPravy_SelectionChanged);

			//Uvolneni udalosti Aktivovan a Zmeneno pro uzly stromu ruzneho typu
            switch (runAs)
            {
                case TYP_MODULU.modulRealizace_Cerpani:
					stromCerpani1.UdalostiUnRegister();
                    break;
                case TYP_MODULU.modulRealizace_Dodatky:
					stromDodatky.UdalostiUnRegister();
                    break;
                case TYP_MODULU.modulRealizace_Fakturace:
					stromFakturace1.UdalostiUnRegister();
					// In the Fakturace case tabPageSynchroSeznamGrid is inserted at index 0 of
					// tcPravy.
					tcPravy.TabPages.Insert(0, tabPageSynchroSeznamGrid);
                    break;
            }
					
			// Clears the selections and the shared AktualniV.Varianta, so the next StartModul,
			// possibly with another variant, starts from an empty state.
			tcLevy.SelectedTab = null;
			tcPravy.SelectedTab = null;
			AktualniV.Varianta = null;
			stromCerpani1.LastCerpaniNode = null;
			// The module is released on the server before the licence for the matching part is
			// logged off in the switch below.
			SdileneObjekty.ModulASPESpravce.UvolniModulRealizace();
            switch (runAs)
            {
                case TYP_MODULU.modulRealizace_Cerpani:
					((ILicence)SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.Realizace_cerpani);
                    break;
                case TYP_MODULU.modulRealizace_Dodatky:
					((ILicence)SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.Realizace_dodatky);
                    break;
                case TYP_MODULU.modulRealizace_Fakturace:
					((ILicence)SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.Realizace_Fakturace);
                    break;
            }
		}
		/// <summary>
		/// 
		/// </summary>
		[Modify("MR","5.10.2004",TypUpravy.Zmenena)]
		public TYP_MODULU TypModulu{ get{ return TYP_MODULU.modulRealizace_Cerpani;} }

		/// <summary>
		/// 
		/// </summary>
		[Modify("Hr","19.10.2004",TypUpravy.Zmenena)]
		private void NastavIkonuTlacitka()
		{

			// The checkbox icon is the one the ASPE module assigns to the Polozka_Rozpocet_PETS
			// node type.
			System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)SdileneObjekty.VratImage(modulAspe.GlobalObj.modulAspeI.KodIkonyPodleTypuUzlu((int)AspeSdilene.Enums.TYP_UZLU.Polozka_Rozpocet_PETS));
			this.checkBoxZobrazovatPolozkyRozpoctu.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxZobrazovatPolozkyRozpoctu.Image = bmp;
			
			// Static list, replaced on each call and shared by every instance. Index 0 holds the
			// "NO" bitmap and index 1 the "OK" bitmap.
			rozvazovaniImgList = new ImageList();
			
			rozvazovaniImgList.Images.Add(AspeClient.Tools.Resource.VratBitmapu("resource_PS", "obrRozvazovaniNO"));
			rozvazovaniImgList.Images.Add(AspeClient.Tools.Resource.VratBitmapu ("resource_PS", "obrRozvazovaniOK"));

			this.OdstranChecked();

			// The menu and the toolbar button both start unchecked, and the menu shows the index 0
			// image to match.
			c1CmdMenu.Checked = false;
			SdileneObjekty.AppToolBar.CheckedToolBarButton (ToolBarButton.RozvazovaniRealizace, false);

			c1CmdMenu.Image = rozvazovaniImgList.Images[0];			
		}

		private void RegisterEvents()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		[Modify("MR","5.10.2004",TypUpravy.Zmenena)]
		private void UnregisterEvents()
		{
			// ProgShut is true only while Close runs and is reset right after it.
			if (this.zvoleneUdaje is ucPRUdaje && ((ucPRUdaje)this.zvoleneUdaje).Poznamka!=null)
			{
				((ucPRUdaje)this.zvoleneUdaje).ProgShut = true;
				((ucPRUdaje)this.zvoleneUdaje).Poznamka.Close();
				((ucPRUdaje)this.zvoleneUdaje).ProgShut = false;
			}
			this.zvoleneUdaje = null;
		}

		/// <summary>
		/// 
		/// </summary>
		[Modify("MR","7.10.2004",TypUpravy.Zmenena)]
		private void NastavJmenoVarianty()
		{		
			string[] s = new string[]{"znacka","nazev"};
			// Reopens the variant by kodVarianty, stores it in varianta and wraps it as the shared
			// AktualniV.Varianta.
			AspeClient.Rozpocet.AktualniV.Varianta = new AktualniV(varianta = this.modulRealizace.OtevriVariantu(this.kodVarianty));
			DataSet data = varianta.VratVlastnostiRef(s);

			// Expects at least one row. Each value is trimmed at the end and written to both the
			// variant and the zakazka label.
			labelVariantaZnacka.Text = lbZakZnacka.Text = data.Tables[0].Rows[0]["znacka"].ToString().TrimEnd();
			labelVariantaNazev.Text = lbZakNazev.Text = data.Tables[0].Rows[0]["nazev"].ToString().TrimEnd();
			stromCerpani1._var = varianta;
			
			// The isnull defaults turn a missing uzavirat_cerpani into 0 and missing overdraw
			// permissions into 1, so the casts below do not meet DBNull. rozlisovat_stornoZP has
			// no default and is null-checked instead.
			DataSet data_s = ((IPrvek)varianta).VratVlastnosti(new string[]{"rozlisovat_stornoZP","dat_uzaverky","isnull(uzavirat_cerpani,0) as uzavirat_cerpani", "isnull(povolit_precerpani_fakt,1) as povolit_precerpani_fakt", "isnull(povolit_precerpani_prov,1) as povolit_precerpani_prov"});
			this.stromCerpani1.RozlisovatStornoZP = this.RozlisovatStornoZP = data_s.Tables[0].Rows[0]["rozlisovat_stornoZP"] != DBNull.Value && Convert.ToBoolean(data_s.Tables[0].Rows[0]["rozlisovat_stornoZP"]);
			this.stromCerpani1.PovolitPrecerpaniFakt = this.PovolitPrecerpaniFakt = (bool)data_s.Tables[0].Rows[0]["povolit_precerpani_fakt"];
			this.stromCerpani1.PovolitPrecerpaniProv = this.PovolitPrecerpaniProv = (bool)data_s.Tables[0].Rows[0]["povolit_precerpani_prov"];
			// Kept as a raw object, so it may be DBNull when no closing date is set.
			_Dat_uzaverky = data_s.Tables[0].Rows[0]["dat_uzaverky"];
			_Uzavirat_cerpani=(bool)data_s.Tables[0].Rows[0]["uzavirat_cerpani"];


			// Runs last, after varianta has been replaced by the newly opened one.
			this.TypCerpani();
		}

		/// <summary>
		/// 
		/// </summary>
		public void TypCerpani()
		{
			try
			{
				// Two lookups: the variant row gives k_zakazka, and that zakazka row gives
				// typ_obdobi_cerpani.
				object C_zak_var = this.varianta.ProvedPrikazVracejiciData("select k_zakazka from r_zakazky_var where kod = " + kodVarianty).Tables [0].Rows [0] ["k_zakazka"];
				C_zak_var=this.varianta.ProvedPrikazVracejiciData("select typ_obdobi_cerpani from r_zakazky where kod = " + C_zak_var.ToString().Trim()).Tables [0].Rows [0] ["typ_obdobi_cerpani"];
				// Any failure, such as a missing row, an SQL error, or DBNull (which
				// Convert.ToInt32 rejects), falls into the catch and becomes 0.
				this.NastavTypObdobiCerpani = Convert.ToInt32(C_zak_var);
			}
			catch
			{
				//Pokud vypadne chyba je prave to povazovano za nastaveni "k cerpani neni prideleno k zadnemu obdobi
				//muze vypadat
				//- chyba v SQL
				//- zakazka neexistuje
				//Pokud se tyto chyby nevyskytnou, je vsechno v poradeku
				this.NastavTypObdobiCerpani = 0;
			}
		}
		
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool Harmonogram=false;

		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool RozlisovatStornoZP = false;

		/// <summary>
		/// Pro potomky
		/// </summary>
		public object _Dat_uzaverky;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool _Uzavirat_cerpani = false;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool PovolitPrecerpaniFakt = true;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool PovolitPrecerpaniProv = true;
		/// <summary>
		/// Pro potomky
		/// </summary>
		public int NastavTypObdobiCerpani = 0;


		/// <summary>
		/// Current Znacka selection; null means none.
		/// </summary>
		private AspeClient.modulRealizace.Dodatky.Znacka znacka=null;
		/// <summary>
		/// -1 means no index has been recorded yet.
		/// </summary>
		private int _iLastIndex = -1;
		
		/// <summary>
		/// Pro potomky
		/// </summary>
		public bool CerpaniDodatku()
		{
			// Same two-step lookup as TypCerpani, but with no try/catch: a missing row throws to
			// the caller, while a DBNull value returns false.
			object O_Nektere = this.varianta.ProvedPrikazVracejiciData("select k_zakazka from r_zakazky_var where kod = " + kodVarianty).Tables [0].Rows [0] ["k_zakazka"];
			O_Nektere = this.varianta.ProvedPrikazVracejiciData("select cerpani_dodatku from r_zakazky where kod = " + O_Nektere.ToString().Trim()).Tables [0].Rows [0] ["cerpani_dodatku"];
			if(O_Nektere == DBNull.Value)
				return false;
			else
				return (bool)O_Nektere;
		}
		[Modify("MR","25.10.2004",TypUpravy.Zmenena)]
		[Modify("Hr","26.10.2004",TypUpravy.Modifikovana)]
		private System.Windows.Forms.CheckState zobrazovatPolozkyRozpCheckState = CheckState.Indeterminate;
		private bool zobrazovatPolozkyRozpCheckedCerp=true;
		private bool zobrazovatPolozkyRozpCheckedDod=true;
		private Ixgrid igrid=null;

		private readonly object locker = new object();
				
		#region Rozvazovani

		/// <summary>
		/// Rozvazovani state is kept in two parallel sets: the first three fields serve Cerpani,
		/// the Dod ones serve Dodatky.
		/// </summary>
		private UzelRozvazaniRealizace predchozi_vyber;
		private UzelRozvazaniRealizace uzel_rozvazani;
		private ArrayList body_rozvazani = new ArrayList();
		private UzelRozvazaniRealizace predchozi_vyberDod;
		private UzelRozvazaniRealizace uzel_rozvazaniDod;
		private ArrayList body_rozvazaniDod = new ArrayList();
		#endregion
		
		/// <summary>
		/// StartModul overwrites this with the stored FiltrObjektu setting.
		/// </summary>
		private bool ZapnutFiltrObjektu = true;

		private bool _ActiveOBJFiltr = false;
		private bool _EnableOBJFiltr = true;
		private bool _EnableCerpFiltr = true;
		/// <summary>
		/// Among the Cerpani filters only _FiltCerpKCerpani starts true.
		/// </summary>
		private bool _FiltCerpVse;
		private bool _FiltCerpCerpane;
		private bool _FiltCerpKCerpani = true;
		private bool _EnableFiltCerpKCerp;

		/// <summary>
		/// ZBV filter defaults: Vse on, Zmena and Nove off, so menuButtonFiltr2 starts unchecked in
		/// the Dodatky branch.
		/// </summary>
		bool filtrZBVVse = true;
		bool filtrZBVZmena = false;
		bool filtrZBVNove = false;

	}
}
