/*
 * Hosts the schedule module. For the chosen variant it shows one of two views: an activity tree
 * beside a time axis (Harmonogram), or a calculation tree beside a synchronized grid (Kalkulace).
 * StartModul loads the variant into HarmonogramSingleton and builds the Harmonogram view.
 * Switching the left tabs calls PrepniZobrazeni, which tears everything down through ClearAllPages
 * and rebuilds the tree with its companion controls. The tree's list of visible nodes is the
 * shared row model: the time axis paints and hit-tests row i from item i of that list, and the
 * grid is refilled from it after expand, collapse, scroll, insert or delete. StopModul releases
 * every view and resets the state so the next start rebuilds from scratch.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using AspeServer;
using AspeServer.Objekty;
using AspeServer.General;
using AspeServer.Definice;
using AspeServer.Tools;
using AspeServer.Controls;
using AspeServer.Detaily;
using AspeServer.Interface;
using AspeClient.Tools;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeClient.Harmonogram.Definice;
using AspeClient.Harmonogram.Helper;
using AspeClient.Harmonogram.BO;

using AspeClient.Harmonogram.Controls.Pomocne;
using AspeClient.Harmonogram.Controls.TabulkaKonstrukcniPrvky;

namespace AspeClient.Harmonogram.Controls
{
	/// <summary>
	/// Module control placed into the host through IAspeModul. Its left panel holds the building
	/// header and the view tabs, and the right tab control holds the synchro list, details,
	/// schedule and list pages. Only one tree exists at a time in _strom: a StromCinnosti in the
	/// Harmonogram view or a StromKalkulaci in the Kalkulace view. casovaOsa exists only in the
	/// first view; kalkulaceGrid and emptyPanel exist only in the second.
	/// </summary>
	public sealed class modulHarmonogram : AspeClient.Tools.AspeControl, AspeClient.Tools.IAspeModul
	{
		#region Private Variables

		/// <summary>
		/// typ akce, ktera vyvolala aktualizaci zalozky synchro stromu
		/// </summary>
		private enum TypAkce
		{
			/// <summary>
			/// Init, like every value other than ItemSelected, makes AktualizujZalozkuSynchroStromu
			/// refill the grid from the visible tree nodes and then reselect the current node.
			/// </summary>
			Init,
			/// <summary>
			/// ItemSelected only moves the grid's selection to the given item, without rebuilding
			/// its rows.
			/// </summary>
			ItemSelected,
			ItemExpanded,
			ItemCollapsed,
			TreeScrolled
		};

		/// <summary>
		/// typ zobrazeni aktualnimu
		/// </summary>
		private enum TypZobrazeni
		{
			/// <summary>
			/// State before the first switch and after StopModul. Because it differs from both real
			/// views, the next PrepniZobrazeni always rebuilds.
			/// </summary>
			Neurceno,
			Harmonogram,
			Kalkulace,
		}

		/// <summary>
		/// promenna pro ulozeni aktualniho zobrazeni
		/// </summary>
		private TypZobrazeni _typZobrazeni;

		/// <summary>
		/// strom
		/// </summary>
		private Strom _strom;

		/// <summary>
		/// casova osa
		/// </summary>
		private CasovaOsa casovaOsa;

		/// <summary>
		/// kalkulace - synchronizace stromu
		/// </summary>
		private Kalkulace kalkulaceGrid;

		/// <summary>
		/// panel pro zmenu velikosti stromu kalkulace
		/// </summary>
		private Panel emptyPanel;

		/// <summary>
		/// zalozka synchro. stromu
		/// </summary>
		private TabPage tpSynchroSeznam;

		/// <summary>
		/// zalozka Udaje
		/// </summary>
		private System.Windows.Forms.TabPage tpUdaje;

		/// <summary>
		/// zalozka Harmonogram
		/// </summary>
		private System.Windows.Forms.TabPage tpHgm;

		/// <summary>
		/// zalozka Seznam
		/// </summary>
		private System.Windows.Forms.TabPage tpSeznam;

		/// <summary>
		/// link pro den
		/// </summary>
		private C1.Win.C1Command.C1CommandLink c1CommandLinkDny;

		/// <summary>
		/// prikaz pro den
		/// </summary>
		private C1.Win.C1Command.C1Command c1CmdDny;

		/// <summary>
		/// link pro tyden
		/// </summary>
		private C1.Win.C1Command.C1CommandLink c1CommandLinkTydny;

		/// <summary>
		/// link pro mesic
		/// </summary>
		private C1.Win.C1Command.C1CommandLink c1CommandLinkMesice;

		/// <summary>
		/// link pro ctvrtleti
		/// </summary>
		private C1.Win.C1Command.C1CommandLink c1CommandLinkCtvrtleti;

		/// <summary>
		/// prikaz pro tyden
		/// </summary>
		private C1.Win.C1Command.C1Command c1CmdTydny;

		/// <summary>
		/// prikaz pro mesice
		/// </summary>
		private C1.Win.C1Command.C1Command c1CmdMesice;

		/// <summary>
		/// prikaz pro ctvrtleti
		/// </summary>
		private C1.Win.C1Command.C1Command c1CmdCtvrtleti;

		/// <summary>
		/// hlavicka stavby
		/// </summary>
		private HlavickaStavby hlavickaStavby;

		/// <summary>
		/// zalozka cinnosti
		/// </summary>
		private TabPage tpCinnosti;

		/// <summary>
		/// zalozka kalkulace
		/// </summary>
		private System.Windows.Forms.TabPage tpKalkulace;

		/// <summary>
		/// tabControl pro cinnosti a kalkulace
		/// </summary>
		private System.Windows.Forms.TabControl tcZobrazeni;

		/// <summary>
		/// panel pro zobrazeni udaju vybraneho prvku
		/// </summary>
		private Udaje udaje;
		private C1.Win.C1Command.C1CommandLink c1CommandLinkZamknout;
		private C1.Win.C1Command.C1Command c1CmdZamknout;

		/// <summary>
		/// Only Dispose reads this container, and it disposes it there only when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components;

		#endregion

		#region Construction and Destruction

		/// <summary>
		/// konstruktor
		/// </summary>
		public modulHarmonogram()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// prekryti disposovani ovladace
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Follows the standard Dispose(bool) pattern: owned components are released only on an
			// explicit dispose, never from a finalizer, and the base class always runs afterwards.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(modulHarmonogram));
			this.tpSynchroSeznam = new System.Windows.Forms.TabPage();
			this.tpUdaje = new System.Windows.Forms.TabPage();
			this.udaje = new AspeClient.Harmonogram.Controls.Udaje();
			this.tpHgm = new System.Windows.Forms.TabPage();
			this.tpSeznam = new System.Windows.Forms.TabPage();
			this.c1CommandLinkDny = new C1.Win.C1Command.C1CommandLink();
			this.c1CmdDny = new C1.Win.C1Command.C1Command();
			this.c1CommandLinkTydny = new C1.Win.C1Command.C1CommandLink();
			this.c1CmdTydny = new C1.Win.C1Command.C1Command();
			this.c1CommandLinkMesice = new C1.Win.C1Command.C1CommandLink();
			this.c1CmdMesice = new C1.Win.C1Command.C1Command();
			this.c1CommandLinkCtvrtleti = new C1.Win.C1Command.C1CommandLink();
			this.c1CmdCtvrtleti = new C1.Win.C1Command.C1Command();
			this.hlavickaStavby = new AspeClient.Harmonogram.Controls.HlavickaStavby();
			this.tcZobrazeni = new System.Windows.Forms.TabControl();
			this.tpCinnosti = new System.Windows.Forms.TabPage();
			this.tpKalkulace = new System.Windows.Forms.TabPage();
			this.c1CommandLinkZamknout = new C1.Win.C1Command.C1CommandLink();
			this.c1CmdZamknout = new C1.Win.C1Command.C1Command();
			this.LevyPanel.SuspendLayout();
			this.tcPravy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
			this.c1CommandDockAspe.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tpUdaje.SuspendLayout();
			this.tcZobrazeni.SuspendLayout();
			this.SuspendLayout();
			// 
			// LevyPanel
			// 
			this.LevyPanel.Controls.Add(this.tcZobrazeni);
			this.LevyPanel.Controls.Add(this.hlavickaStavby);
			this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
			// 
			// tcPravy
			// 
			this.tcPravy.Controls.Add(this.tpSynchroSeznam);
			this.tcPravy.Controls.Add(this.tpUdaje);
			this.tcPravy.Controls.Add(this.tpHgm);
			this.tcPravy.Controls.Add(this.tpSeznam);
			this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
			// 
			// c1CommandDockAspe
			// 
			this.helpProvider.SetShowHelp(this.c1CommandDockAspe, ((bool)(resources.GetObject("c1CommandDockAspe.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTipTitle"));
			// 
			// c1CommandHolderAspe
			// 
			this.c1CommandHolderAspe.Commands.Add(this.c1CmdDny);
			this.c1CommandHolderAspe.Commands.Add(this.c1CmdTydny);
			this.c1CommandHolderAspe.Commands.Add(this.c1CmdMesice);
			this.c1CommandHolderAspe.Commands.Add(this.c1CmdCtvrtleti);
			this.c1CommandHolderAspe.Commands.Add(this.c1CmdZamknout);
			this.c1CommandHolderAspe.LookAndFeel = C1.Win.C1Command.LookAndFeelEnum.Office2003;
			// 
			// c1ToolBarModulu
			// 
			this.c1ToolBarModulu.CommandLinks.Add(this.c1CommandLinkDny);
			this.c1ToolBarModulu.CommandLinks.Add(this.c1CommandLinkTydny);
			this.c1ToolBarModulu.CommandLinks.Add(this.c1CommandLinkMesice);
			this.c1ToolBarModulu.CommandLinks.Add(this.c1CommandLinkCtvrtleti);
			this.c1ToolBarModulu.CommandLinks.Add(this.c1CommandLinkZamknout);
			this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
			resources.ApplyResources(this.c1ToolBarModulu, "c1ToolBarModulu");
			this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
			// 
			// MenuPanel
			// 
			this.toolTip.SetToolTipTitle(this.MenuPanel, resources.GetString("MenuPanel.ToolTipTitle"));
			// 
			// tpSynchroSeznam
			// 
			this.tpSynchroSeznam.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tpSynchroSeznam, "tpSynchroSeznam");
			this.tpSynchroSeznam.Name = "tpSynchroSeznam";
			this.helpProvider.SetShowHelp(this.tpSynchroSeznam, ((bool)(resources.GetObject("tpSynchroSeznam.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpSynchroSeznam, resources.GetString("tpSynchroSeznam.ToolTipTitle"));
			// 
			// tpUdaje
			// 
			this.tpUdaje.BackColor = System.Drawing.SystemColors.Control;
			this.tpUdaje.Controls.Add(this.udaje);
			resources.ApplyResources(this.tpUdaje, "tpUdaje");
			this.tpUdaje.Name = "tpUdaje";
			this.helpProvider.SetShowHelp(this.tpUdaje, ((bool)(resources.GetObject("tpUdaje.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpUdaje, resources.GetString("tpUdaje.ToolTipTitle"));
			// 
			// udaje
			// 
			resources.ApplyResources(this.udaje, "udaje");
			this.udaje.Name = "udaje";
			this.helpProvider.SetShowHelp(this.udaje, ((bool)(resources.GetObject("udaje.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.udaje, resources.GetString("udaje.ToolTipTitle"));
			// 
			// tpHgm
			// 
			this.tpHgm.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tpHgm, "tpHgm");
			this.tpHgm.Name = "tpHgm";
			this.helpProvider.SetShowHelp(this.tpHgm, ((bool)(resources.GetObject("tpHgm.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpHgm, resources.GetString("tpHgm.ToolTipTitle"));
			// 
			// tpSeznam
			// 
			this.tpSeznam.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.tpSeznam, "tpSeznam");
			this.tpSeznam.Name = "tpSeznam";
			this.helpProvider.SetShowHelp(this.tpSeznam, ((bool)(resources.GetObject("tpSeznam.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpSeznam, resources.GetString("tpSeznam.ToolTipTitle"));
			// 
			// c1CommandLinkDny
			// 
			this.c1CommandLinkDny.Command = this.c1CmdDny;
			resources.ApplyResources(this.c1CommandLinkDny, "c1CommandLinkDny");
			// 
			// c1CmdDny
			// 
			this.c1CmdDny.Image = ((System.Drawing.Image)(resources.GetObject("c1CmdDny.Image")));
			this.c1CmdDny.Name = "c1CmdDny";
			resources.ApplyResources(this.c1CmdDny, "c1CmdDny");
			this.c1CmdDny.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
			// 
			// c1CommandLinkTydny
			// 
			this.c1CommandLinkTydny.Command = this.c1CmdTydny;
			resources.ApplyResources(this.c1CommandLinkTydny, "c1CommandLinkTydny");
			// 
			// c1CmdTydny
			// 
			this.c1CmdTydny.Image = ((System.Drawing.Image)(resources.GetObject("c1CmdTydny.Image")));
			this.c1CmdTydny.Name = "c1CmdTydny";
			resources.ApplyResources(this.c1CmdTydny, "c1CmdTydny");
			this.c1CmdTydny.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
			// 
			// c1CommandLinkMesice
			// 
			this.c1CommandLinkMesice.Command = this.c1CmdMesice;
			resources.ApplyResources(this.c1CommandLinkMesice, "c1CommandLinkMesice");
			// 
			// c1CmdMesice
			// 
			this.c1CmdMesice.Image = ((System.Drawing.Image)(resources.GetObject("c1CmdMesice.Image")));
			this.c1CmdMesice.Name = "c1CmdMesice";
			resources.ApplyResources(this.c1CmdMesice, "c1CmdMesice");
			this.c1CmdMesice.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
			// 
			// c1CommandLinkCtvrtleti
			// 
			this.c1CommandLinkCtvrtleti.Command = this.c1CmdCtvrtleti;
			resources.ApplyResources(this.c1CommandLinkCtvrtleti, "c1CommandLinkCtvrtleti");
			// 
			// c1CmdCtvrtleti
			// 
			this.c1CmdCtvrtleti.Image = ((System.Drawing.Image)(resources.GetObject("c1CmdCtvrtleti.Image")));
			this.c1CmdCtvrtleti.Name = "c1CmdCtvrtleti";
			resources.ApplyResources(this.c1CmdCtvrtleti, "c1CmdCtvrtleti");
			this.c1CmdCtvrtleti.Click += new C1.Win.C1Command.ClickEventHandler(this.ZmenaZobrazeni_Click);
			// 
			// hlavickaStavby
			// 
			resources.ApplyResources(this.hlavickaStavby, "hlavickaStavby");
			this.hlavickaStavby.Name = "hlavickaStavby";
			this.helpProvider.SetShowHelp(this.hlavickaStavby, ((bool)(resources.GetObject("hlavickaStavby.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.hlavickaStavby, resources.GetString("hlavickaStavby.ToolTipTitle"));
			// 
			// tcZobrazeni
			// 
			this.tcZobrazeni.Controls.Add(this.tpCinnosti);
			this.tcZobrazeni.Controls.Add(this.tpKalkulace);
			resources.ApplyResources(this.tcZobrazeni, "tcZobrazeni");
			this.tcZobrazeni.Name = "tcZobrazeni";
			this.tcZobrazeni.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.tcZobrazeni, ((bool)(resources.GetObject("tcZobrazeni.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tcZobrazeni, resources.GetString("tcZobrazeni.ToolTipTitle"));
			this.tcZobrazeni.SelectedIndexChanged += new System.EventHandler(this.tcZobrazeni_SelectedIndexChanged);
			// 
			// tpCinnosti
			// 
			resources.ApplyResources(this.tpCinnosti, "tpCinnosti");
			this.tpCinnosti.Name = "tpCinnosti";
			this.helpProvider.SetShowHelp(this.tpCinnosti, ((bool)(resources.GetObject("tpCinnosti.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpCinnosti, resources.GetString("tpCinnosti.ToolTipTitle"));
			// 
			// tpKalkulace
			// 
			resources.ApplyResources(this.tpKalkulace, "tpKalkulace");
			this.tpKalkulace.Name = "tpKalkulace";
			this.helpProvider.SetShowHelp(this.tpKalkulace, ((bool)(resources.GetObject("tpKalkulace.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tpKalkulace, resources.GetString("tpKalkulace.ToolTipTitle"));
			// 
			// c1CommandLinkZamknout
			// 
			this.c1CommandLinkZamknout.Command = this.c1CmdZamknout;
			resources.ApplyResources(this.c1CommandLinkZamknout, "c1CommandLinkZamknout");
			// 
			// c1CmdZamknout
			// 
			this.c1CmdZamknout.Image = ((System.Drawing.Image)(resources.GetObject("c1CmdZamknout.Image")));
			this.c1CmdZamknout.Name = "c1CmdZamknout";
			resources.ApplyResources(this.c1CmdZamknout, "c1CmdZamknout");
			this.c1CmdZamknout.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdZamknout_Click);
			// 
			// modulHarmonogram
			// 
			this.Name = "modulHarmonogram";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.LevyPanel.ResumeLayout(false);
			this.tcPravy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
			this.c1CommandDockAspe.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tpUdaje.ResumeLayout(false);
			this.tcZobrazeni.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Properties

		#region Vezane na aplikaci

		/// <summary>
		/// index zalozky vpravo, ktera bude zobrazena po nacteni modulu
		/// </summary>
		public override int VybranaZalozkaVpravo
		{
			// Index into the right tab control. Of the four pages InitializeComponent adds to
			// tcPravy (synchro list, details, schedule, list), the third is tpHgm.
			get { return 2; }
		}

		/// <summary>
		/// typ modulu
		/// </summary>
		public TYP_MODULU TypModulu
		{
			// Constant identifying this control to the host as the schedule module.
			get { return TYP_MODULU.TYP_MODUL_HARMONOGRAM; }
		}

		#endregion

		/// <summary>
		/// Property pro aktualni zobrazeni (harmonogram nebo kalkulace)
		/// </summary>
		[Modify("XX", "6.10.2004", TypUpravy.Nezmenen)]
		private TypZobrazeni Zobrazeni
		{
			// Plain wrapper over _typZobrazeni. PrepniZobrazeni compares against it to decide
			// whether a rebuild is needed, and AktualizujZalozkuSynchroStromu uses it to act only
			// in the Kalkulace view.
			get	{ return _typZobrazeni;	}
			set	{ _typZobrazeni = value; }
		}
		#endregion

		#region Functions

		#region Udalosti modulu

		#region Start modulu, Stop modulu

		/// <summary>
		/// start modulu, pri kterem se ma zajistit vykresleni modulu za znovunacteni dat z DB
		/// </summary>
		/// <param name="parametr">kod varianty</param>
		/// <returns>zda je definitivni start modulu</returns>
		public bool StartModul(Object parametr)
		{
			// Each time-unit command carries its unit in UserData, so the single
			// ZmenaZobrazeni_Click handler can serve all four. A click before StartModul would
			// find no unit to cast.
			this.c1CmdDny.UserData = Definice.CasovaJednotka.Den;
			this.c1CmdTydny.UserData = Definice.CasovaJednotka.Tyden;
			this.c1CmdMesice.UserData = Definice.CasovaJednotka.Mesic;
			this.c1CmdCtvrtleti.UserData = Definice.CasovaJednotka.Ctvrtleti;

			// The singleton must be started and given the variant before PrepniZobrazeni, because
			// InitializeZobrazeniHgm reads AktualniVarianta.Zahajeni and Dokonceni to size the
			// time axis.
			HarmonogramSingleton.Instance.StartModul();
			// start modulu
			HarmonogramSingleton.Instance.NastavAktualniVariantu((int)parametr);
			// Refreshes the building header text for the variant just set.
			hlavickaStavby.UpdateText();
			// After StopModul, Zobrazeni is Neurceno, so this call always rebuilds the tree and
			// the time axis.
			this.PrepniZobrazeni(TypZobrazeni.Harmonogram);
			// Starts on days. This also applies the unit to the freshly built axis and ticks the
			// Dny command.
			this.NastavZobrazeni(Definice.CasovaJednotka.Den);
			// Selecting the activities tab fires tcZobrazeni_SelectedIndexChanged. That leads to
			// PrepniZobrazeni(Harmonogram), which does nothing because that view is already
			// current.
			this.tcZobrazeni.SelectedTab = this.tpCinnosti;

			return true;
		}

		/// <summary>
		/// ukonceni modulu (krome unload a dispose), pri kterem se zajisti smazani stromu ale i pripravnych dat k samotnemu ukonceni
		/// </summary>
		public void StopModul()
		{
			// ClearAllPages never empties tpUdaje, so the details panel survives view switches and
			// its binding has to be reset here separately.
			udaje.ResetDataBinding();

			// After the singleton stops, the views are torn down. Zobrazeni then returns to
			// Neurceno so the next StartModul is not skipped by the equality check in
			// PrepniZobrazeni.
			HarmonogramSingleton.Instance.StopModul();
			this.ClearAllPages();

			Zobrazeni = TypZobrazeni.Neurceno;
		}
		#endregion

		/// <summary>
		/// vrati aktualni vybrany prvek v harmonogramu
		/// </summary>
		public override AspeServer.Interface.IPrvek Aktualni_IPrvek()
		{
			// Reads the current tree's selection, so _strom must exist, which holds between
			// StartModul and StopModul. A variant node maps to the current variant's interface; an
			// activity node maps to a Cinnost built from the node's Kod; any other node type
			// yields null.
			VybranyPrvekHarmonogramu prvekHarmonogramu = _strom.VybranyPrvek;
			switch (prvekHarmonogramu.Typ)
			{
				case TYP_UZLU.VARGLOB:
					// je to varianta
					return AspeClient.Harmonogram.BO.HarmonogramSingleton.Instance.AktualniVarianta.InterfaceVarianty;
				case TYP_UZLU.CINGLOB:
					// je to cinnost
					prvekHarmonogramu = _strom.VybranyPrvek;
					return new Cinnost(prvekHarmonogramu.Kod).InterfaceCinnosti;
				default:
					// je to neco jineho, nebo nic
					return null;
			}
		}

		#endregion

		#region Rizene komunikace

		/// <summary>
		/// prizpusobi vysku hlavicky stavby poctu radku hlavicky casove osy
		/// </summary>
		private void casovaOsa_PocetRadkuHlavickyChanged(object sender, System.EventArgs e)
		{
			// Keeps the building header aligned with the axis header at 16 pixels per row. For
			// example, the 3 rows set in InitializeZobrazeniHgm give a height of 48.
			hlavickaStavby.Height = 16 * casovaOsa.PocetRadkuHlavicky;
		}

		/// <summary>
		/// nastavi typ zobrazeni (dny, tydny, mesice nebo ctvrtleti)
		/// </summary>
		/// <param name="zobrazeni">typ zobrazeni</param>
		private void NastavZobrazeni(Definice.CasovaJednotka zobrazeni)
		{
			// The axis exists only in the Harmonogram view. In the Kalkulace view just the toolbar
			// check changes, and InitializeZobrazeniHgm reapplies the checked unit when the axis
			// is created again.
			if (casovaOsa != null)
			{
				casovaOsa.NastavZobrazeni(zobrazeni);
			}

			// Only ticks the chosen command and never clears the others. ZmenaZobrazeni_Click
			// clears the previous one first.
			switch (zobrazeni)
			{
				case Definice.CasovaJednotka.Den:
					c1CmdDny.Checked = true;
					break;
				case Definice.CasovaJednotka.Tyden:
					c1CmdTydny.Checked = true;
					break;
				case Definice.CasovaJednotka.Mesic:
					c1CmdMesice.Checked = true;
					break;
				case Definice.CasovaJednotka.Ctvrtleti:
					c1CmdCtvrtleti.Checked = true;
					break;
			}
		}

		/// <summary>
		/// zrusi oznaceni predchozi casove jednotky a nastavi zvolenou
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ZmenaZobrazeni_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The else-if chain clears only the first ticked command. This relies on
			// NastavZobrazeni and this handler together keeping at most one of the four ticked.
			if (c1CmdDny.Checked)
			{
				c1CmdDny.Checked = false;
			}
			else if (c1CmdTydny.Checked)
			{
				c1CmdTydny.Checked = false;
			}
			else if (c1CmdMesice.Checked)
			{
				c1CmdMesice.Checked = false;
			}
			else if (c1CmdCtvrtleti.Checked)
			{
				c1CmdCtvrtleti.Checked = false;
			}

			// The clicked link's command carries the unit assigned in StartModul. For example, a
			// click on c1CommandLinkTydny yields Tyden, which goes to the axis and re-ticks that
			// command.
			Definice.CasovaJednotka z = (Definice.CasovaJednotka)e.CallerLink.Command.UserData;
			NastavZobrazeni(z);
		}
		#endregion

		#region Pomocne funkce

		/// <summary>
		/// zobrazi nebo skryje zalozku kalkulace
		/// </summary>
		/// <param name="show">zda se ma zalozka zobrazit</param>
		private void ShowKalkulace(bool show)
		{
			// The Contains checks make both directions idempotent: showing an already shown page
			// adds no duplicate, and hiding an absent page does nothing.
			if (show)
			{
				if (!tcZobrazeni.TabPages.Contains(tpKalkulace))
				{
					tcZobrazeni.TabPages.Add(tpKalkulace);
				}
			}
			else if (tcZobrazeni.TabPages.Contains(tpKalkulace))
			{
				tcZobrazeni.TabPages.Remove(tpKalkulace);
			}
		}

		#region TabPages

		/// <summary>
		/// aktualizuje zobrazeni zalozky synchro stromu
		/// </summary>
		[Modify("XX", "14.10.2004", TypUpravy.Nezmenen)]
		private void AktualizujZalozkuSynchroStromu()
		{
			// Uses Init with an empty item, so it always takes the full refill path.
			this.AktualizujZalozkuSynchroStromu(TypAkce.Init, VybranyPrvekHarmonogramu.Empty);
		}

		/// <summary>
		/// aktualizuje zalozku synchro stromu pro danou akci
		/// </summary>
		/// <param name="akce">akce, ktera vyvolala tento dotaz</param>
		/// <param name="prvek">vybrany prvek v harmonogramu, na nemz byla akce vyvolana</param>
		[Modify("XX", "14.10.2004", TypUpravy.Zmena)]
		private void AktualizujZalozkuSynchroStromu(TypAkce akce,VybranyPrvekHarmonogramu prvek)
		{
			// Acts only in the Kalkulace view while the synchro page is the selected right tab and
			// both the grid and the tree exist. In any other state the call does nothing, and the
			// grid is next refilled when those conditions hold.
			if (this.Zobrazeni == TypZobrazeni.Kalkulace && this.TabControlHlavni.SelectedTab == tpSynchroSeznam &&
				kalkulaceGrid != null && _strom != null)
			{
				if(akce == TypAkce.ItemSelected)
				{
					// A selection does not change which nodes are visible, so the grid rows stay
					// valid and only the highlighted row moves.
					kalkulaceGrid.VyberPrvek(prvek);
				}
				else
				{
					// Expand, collapse, scroll, insertion or deletion can change the visible
					// nodes. The grid is rebuilt from the tree's current visible list, and the
					// tree's selection is then restored in it.
					kalkulaceGrid.ZobrazGrid(_strom.SeznamViditelnych());
					kalkulaceGrid.VyberPrvek(_strom.VybranyPrvek);
				}
			}
		}

		/// <summary>
		/// aktualizuje zobrazeni zalozky udaju
		/// </summary>
		/// <param name="prvek">vybrany prvek</param>
		private void AktualizujZalozkuUdaju(VybranyPrvekHarmonogramu prvek)
		{
			// Both the tree selection and grid edits (kalkulaceGrid_UdajeChanged) end here, so the
			// details page shows the last item touched in either place.
			udaje.NastavZobrazeni(prvek);
		}

		/// <summary>
		/// aktualizuje zobrazeni zalozky harmonogramu
		/// </summary>
		private void AktualizujZalozkuHarmonogramu()
		{
			// The axis is repainted only while the schedule page is the visible right tab. Its
			// rows are drawn from the tree's visible list in casovaOsa_BeforePaintRaster.
			if (casovaOsa != null && this.TabControlHlavni.SelectedTab == tpHgm)
			{
				casovaOsa.Refresh();
			}
		}

		/// <summary>
		/// aktualizuje zobrazeni zalozky seznamu
		/// </summary>
		private void AktualizujZalozkuSeznamu()
		{
		}

		#region Cinnosti

		/// <summary>
		/// popup - odstrani vybranou cinnost
		/// </summary>
		[Modify("XX", "5.10.2004", TypUpravy.Nezmenen)]
		private void cmdOdstranit(object sender, System.EventArgs e)
		{
			MessageBox.Show(AspeClient.Tools.Resource.VratString("hgm", "dotazSmazani"), "", MessageBoxButtons.YesNo);
		}

		/// <summary>
		/// popup - zaklada cinnost
		/// </summary>
		[Modify("XX", "5.10.2004", TypUpravy.Nezmenen)]
		private void cmdZalozitCinnost(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// popup - zaklada podcinnost
		/// </summary>
		[Modify("XX", "5.10.2004", TypUpravy.Nezmenen)]
		private void cmdZalozitPodCinnost(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// popup - zaklada milnik
		/// </summary>
		[Modify("XX", "5.10.2004", TypUpravy.Nezmenen)]
		private void cmdZalozitMilnik(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// popup - zaklada podmilnik
		/// </summary>
		[Modify("XX", "5.10.2004", TypUpravy.Nezmenen)]
		private void cmdZalozitPodMilnik(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// v zavislosti od aktualniho tabu zmeni zobrazeni
		/// </summary>
		[Modify("XX", "6.10.2004", TypUpravy.Nezmenen)]
		private void tcZobrazeni_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// zmena zobrazeni podle aktualni zalozky
			if (this.tcZobrazeni.SelectedTab == tpCinnosti)
			{
				// Tab changes are the route from the user to PrepniZobrazeni. The activities tab
				// maps to Harmonogram and the calculation tab to Kalkulace.
				PrepniZobrazeni(TypZobrazeni.Harmonogram);
			}
			else if (this.tcZobrazeni.SelectedTab == tpKalkulace)
			{
				PrepniZobrazeni(TypZobrazeni.Kalkulace);
			}
		}

		/// <summary>
		/// prepne zobrazeni ze stavu harmonogramu na stav kalkulace a naopak
		/// </summary>
		/// <param name="typ">harmonogram nebo kalkulace</param>
		[Modify("XX", "6.10.2004", TypUpravy.Nezmenen)]
		private void PrepniZobrazeni(TypZobrazeni typ)
		{
			// Reselecting the current view is ignored, so StartModul's own tab selection causes no
			// second rebuild.
			if (typ != this.Zobrazeni)
			{
				// The old selection belongs to the tree about to be disposed, so the details panel
				// is emptied before the switch.
				udaje.NastavZobrazeni(VybranyPrvekHarmonogramu.Empty);
				// jde o prepnuti, vse uvedeme do stavu, jako by byl spusten modul
				this.Zobrazeni = typ;

				// Zobrazeni is already the new view when the initializer runs.
				// InitializeZobrazeniKalkulace depends on this, because its final
				// AktualizujZalozkuSynchroStromu call only acts when Zobrazeni is Kalkulace.
				switch (typ)
				{
					case TypZobrazeni.Harmonogram:
						InitializeZobrazeniHgm();
						break;
					case TypZobrazeni.Kalkulace:
						InitializeZobrazeniKalkulace();
						break;
				}
			}
		}

		/// <summary>
		/// zrusi uplne stromy a vsechno pro ne
		/// </summary>
		[Modify("XX", "6.10.2004", TypUpravy.Nezmenen)]
		private void ClearAllPages()
		{
			// Every handler is removed before the tree is disposed, so nothing on this control
			// stays attached to the old tree. Removing with a new delegate instance works because
			// delegates compare equal by target and method.
			if (_strom != null)
			{
				_strom.ItemSelecting -= new AspeClient.Harmonogram.Helper.VybranyPrvekCancelEventHandler(this.stromCinnosti_ItemSelecting);
				_strom.ItemSelected -= new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemSelected);
				_strom.ItemCollapsed -= new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemCollapsed);
				_strom.ItemExpanded -= new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemExpanded);
				_strom.ItemRightClicked -= new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemRightClicked);
				_strom.ItemInserted -= new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemInserted);
				_strom.ItemDeleted -= new System.EventHandler(this.stromCinnosti_ItemDeleted);
				_strom.TreeVScroll -= new EventHandler(stromCinnosti_TreeVScroll);
				_strom.SmazStrom();
				_strom.Dispose();
				_strom = null;
			}

			// The axis exists only after InitializeZobrazeniHgm. Its seven handlers mirror the
			// subscriptions made there and must stay in step with them.
			if (casovaOsa != null)
			{
				casovaOsa.PocetRadkuHlavickyChanged -= new EventHandler(casovaOsa_PocetRadkuHlavickyChanged);
				casovaOsa.BeforePaintRaster -= new PaintEventHandler(casovaOsa_BeforePaintRaster);
				casovaOsa.BefforeDragging -= new CasovaOsa.DraggingCancelEventHandler(casovaOsa_BefforeDragging);
				casovaOsa.AfterDragging -= new CasovaOsa.DraggingEventHandler(casovaOsa_AfterDragging);
				casovaOsa.MouseHit -= new CasovaOsa.MouseHitEventHandler(casovaOsa_MouseHit);
				casovaOsa.BefforeResize -= new CasovaOsa.DraggingCancelEventHandler(casovaOsa_BefforeResize);
				casovaOsa.AfterResize -= new CasovaOsa.DraggingEventHandler(casovaOsa_AfterResize);
				casovaOsa.Dispose();
				casovaOsa = null;
			}

			// The grid and the empty panel exist only after InitializeZobrazeniKalkulace.
			// emptyPanel becoming null also stops kalkulaceGrid_VyskaUdajuChanged from resizing a
			// tree that no longer exists.
			if (kalkulaceGrid != null)
			{
				kalkulaceGrid.VyskaUdajuChanged -= new EventHandler(kalkulaceGrid_VyskaUdajuChanged);
				kalkulaceGrid.UdajeChanged -= new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(kalkulaceGrid_UdajeChanged);
				kalkulaceGrid.Dispose();
				kalkulaceGrid = null;
			}

			if (emptyPanel != null)
			{
				emptyPanel.Dispose();
				emptyPanel = null;
			}

			// The disposed controls are also removed from the pages that hosted them. tpUdaje is
			// deliberately left alone so the details panel persists.
			tpKalkulace.Controls.Clear();
			tpCinnosti.Controls.Clear();
			tpSynchroSeznam.Controls.Clear();
			tpHgm.Controls.Clear();
			tpSeznam.Controls.Clear();
		}

		/// <summary>
		/// initializuje zobrazeni harmonogramu
		/// </summary>
		[Modify("XX", "6.10.2004", TypUpravy.Nezmenen)]
		private void InitializeZobrazeniHgm()
		{
			// jde o zruseni stromu a vytvoreni noveho v prislusnych zalozkach
			ClearAllPages();

			// Layout is suspended on both host pages while the tree and axis are created and
			// docked, then resumed at the end.
			tpCinnosti.SuspendLayout();
			tpHgm.SuspendLayout();
			// 
			// stromCinnosti
			// 
			_strom = new StromCinnosti();

			// The activity tree fills its whole page, unlike the calculation tree, which docks Top
			// above emptyPanel.
			_strom.Dock = System.Windows.Forms.DockStyle.Fill;
			_strom.Location = new System.Drawing.Point(0, 0);
			_strom.Name = "stromCinnosti";
			_strom.Size = new System.Drawing.Size(224, 542);
			_strom.TabIndex = 2;
			// Both views subscribe the same handler set to the tree, so ClearAllPages can
			// unsubscribe identically whichever tree type is current.
			_strom.ItemSelecting += new AspeClient.Harmonogram.Helper.VybranyPrvekCancelEventHandler(this.stromCinnosti_ItemSelecting);
			_strom.ItemSelected += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemSelected);
			_strom.ItemCollapsed += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemCollapsed);
			_strom.ItemExpanded += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemExpanded);

			_strom.ItemRightClicked += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemRightClicked);
			_strom.ItemInserted += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemInserted);
			_strom.ItemDeleted += new System.EventHandler(this.stromCinnosti_ItemDeleted);
			_strom.TreeVScroll += new EventHandler(stromCinnosti_TreeVScroll);

			this.tpCinnosti.Controls.Add(_strom);
			// 
			// casovaOsa
			// 
			casovaOsa = new AspeClient.Harmonogram.Controls.CasovaOsa();

			casovaOsa.BackColor = System.Drawing.SystemColors.Window;
			casovaOsa.Dock = System.Windows.Forms.DockStyle.Fill;
			casovaOsa.Location = new System.Drawing.Point(0, 0);
			casovaOsa.Name = "casovaOsa";
			// With 3 header rows, the direct handler call below immediately sets the building
			// header to 48 pixels, without waiting for a change event.
			casovaOsa.PocetRadkuHlavicky = 3;
			casovaOsa.Size = new System.Drawing.Size(513, 573);
			casovaOsa.TabIndex = 0;
			// The drawn range starts at the current variant's start and spans its completion minus
			// its start. NastavAktualniVariantu must therefore have been called beforehand.
			casovaOsa.ZacatekKresleni = AspeClient.Harmonogram.BO.HarmonogramSingleton.Instance.AktualniVarianta.Zahajeni;
			casovaOsa.Trvani = AspeClient.Harmonogram.BO.HarmonogramSingleton.Instance.AktualniVarianta.Dokonceni 
								- AspeClient.Harmonogram.BO.HarmonogramSingleton.Instance.AktualniVarianta.Zahajeni;
			casovaOsa.PocetRadkuHlavickyChanged += new EventHandler(casovaOsa_PocetRadkuHlavickyChanged);
			casovaOsa_PocetRadkuHlavickyChanged(casovaOsa, EventArgs.Empty);
			casovaOsa.BeforePaintRaster += new PaintEventHandler(casovaOsa_BeforePaintRaster);
			casovaOsa.BefforeDragging += new CasovaOsa.DraggingCancelEventHandler(casovaOsa_BefforeDragging);
			casovaOsa.AfterDragging += new CasovaOsa.DraggingEventHandler(casovaOsa_AfterDragging);
			casovaOsa.MouseHit += new CasovaOsa.MouseHitEventHandler(casovaOsa_MouseHit);
			casovaOsa.BefforeResize += new CasovaOsa.DraggingCancelEventHandler(casovaOsa_BefforeResize);
			casovaOsa.AfterResize += new CasovaOsa.DraggingEventHandler(casovaOsa_AfterResize);
			this.tpHgm.Controls.Add(casovaOsa);

			tpCinnosti.ResumeLayout(true);
			tpHgm.ResumeLayout(true);
			// Brings the schedule page forward so the new axis is visible.
			// AktualizujZalozkuHarmonogramu repaints only while that page is selected.
			if (this.TabControlHlavni.SelectedTab != tpHgm)
			{
				this.TabControlHlavni.SelectedTab = tpHgm;
			}

			// vytvoreni stromu
			_strom.VytvorStrom();

			// Reapplies whichever time unit is ticked to the new axis. When returning from the
			// Kalkulace view, this restores the previously chosen unit.
			if (c1CmdDny.Checked) NastavZobrazeni(Definice.CasovaJednotka.Den);
			else if (c1CmdTydny.Checked) NastavZobrazeni(Definice.CasovaJednotka.Tyden);
			else if (c1CmdMesice.Checked) NastavZobrazeni(Definice.CasovaJednotka.Mesic);
			else if (c1CmdCtvrtleti.Checked) NastavZobrazeni(Definice.CasovaJednotka.Ctvrtleti);
		}

		/// <summary>
		/// initializuje zobrazeni kalkulace
		/// </summary>
		[Modify("XX", "6.10.2004", TypUpravy.Nezmenen)]
		private void InitializeZobrazeniKalkulace()
		{
			// The selected code is read before ClearAllPages disposes and nulls _strom. This
			// requires a tree to exist, which holds once StartModul has built the Harmonogram
			// view.
			int cinnostKalk = _strom.VybranyPrvek.Kod;
			HarmonogramSingleton.Instance.NastavAktualniCinnostKalkulace(cinnostKalk);

			ClearAllPages();

			tpKalkulace.SuspendLayout();
			// 
			// stromKalkulaci
			// 
			this._strom = new StromKalkulaci();

			// Docked Top with a fixed height so kalkulaceGrid_VyskaUdajuChanged can resize it.
			// emptyPanel, docked Fill, takes the remaining space.
			this._strom.Dock = System.Windows.Forms.DockStyle.Top;
			this._strom.Location = new System.Drawing.Point(0, 0);
			this._strom.Name = "stromKalkulaci";
			this._strom.Size = new System.Drawing.Size(224, 542);
			this._strom.TabIndex = 0;
			this._strom.ItemSelecting += new AspeClient.Harmonogram.Helper.VybranyPrvekCancelEventHandler(this.stromCinnosti_ItemSelecting);
			this._strom.ItemSelected += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemSelected);
			this._strom.ItemCollapsed += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemCollapsed);
			this._strom.ItemExpanded += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemExpanded);
			this._strom.ItemRightClicked += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemRightClicked);
			this._strom.ItemInserted += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(this.stromCinnosti_ItemInserted);
			this._strom.ItemDeleted += new System.EventHandler(this.stromCinnosti_ItemDeleted);
			this._strom.TreeVScroll += new EventHandler(stromCinnosti_TreeVScroll);
			// 
			// emptyPanel
			// 
			this.emptyPanel = new Panel();
			emptyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			emptyPanel.Location = new System.Drawing.Point(0, 100);
			emptyPanel.Name = "emptyPanel";
			emptyPanel.Size = new System.Drawing.Size(0, 0);
			emptyPanel.TabIndex = 1;

			this.tpKalkulace.Controls.Add(this._strom);
			this.tpKalkulace.Controls.Add(this.emptyPanel);
			// musi neprevysit danou vysku
			this.hlavickaStavby.Height = 32;
			// Only the calculation page is laid out here. The synchro page with the grid follows
			// separately.
			tpKalkulace.ResumeLayout(true);

			tpSynchroSeznam.SuspendLayout();
			// 
			// synchroSeznam - grid
			// 
			this.kalkulaceGrid = new Kalkulace();
			this.kalkulaceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kalkulaceGrid.Location = new System.Drawing.Point(0, 0);
			this.kalkulaceGrid.Name = "stromKalkulaci";
			this.kalkulaceGrid.Size = new System.Drawing.Size(224, 542);
			this.kalkulaceGrid.TabIndex = 0;

			this.kalkulaceGrid.VyskaUdajuChanged += new EventHandler(kalkulaceGrid_VyskaUdajuChanged);
			this.kalkulaceGrid.UdajeChanged += new AspeClient.Harmonogram.Helper.VybranyPrvekEventHandler(kalkulaceGrid_UdajeChanged);

			// The grid is initialized before it is placed on the synchro page. It gets its rows
			// later, from AktualizujZalozkuSynchroStromu.
			this.kalkulaceGrid.InitGrid();
			tpSynchroSeznam.Controls.Add(kalkulaceGrid);

			tpSynchroSeznam.ResumeLayout(true);

			// The synchro page must be the selected right tab before the final refresh, because
			// AktualizujZalozkuSynchroStromu does nothing otherwise.
			if (this.TabControlHlavni.SelectedTab != tpSynchroSeznam)
			{
				this.TabControlHlavni.SelectedTab = tpSynchroSeznam;
			}

			// vytvoreni stromu
			_strom.VytvorStrom();

			// Runs after the tree is built, so SeznamViditelnych returns the new nodes and the
			// grid gets its first rows.
			this.AktualizujZalozkuSynchroStromu();
		}

		#region Akce na strom cinnosti

		/// <summary>
		/// prvek stromu se smrsti
		/// </summary>
		private void stromCinnosti_ItemCollapsed(object sender, AspeClient.Harmonogram.Helper.VybranyPrvekEventArgs e)
		{
			// aktualizace zobrazeni samotneho stromu pro kalkulace
			this.AktualizujZalozkuSynchroStromu();
			// Collapsing removes rows from the visible list, which shifts every later row on the
			// axis, so the axis is repainted too.
			this.AktualizujZalozkuHarmonogramu();
		}

		/// <summary>
		/// prvek stromu se roztahne
		/// </summary>
		private void stromCinnosti_ItemExpanded(object sender, AspeClient.Harmonogram.Helper.VybranyPrvekEventArgs e)
		{
			// aktualizace zobrazeni samotneho stromu pro kalkulace
			this.AktualizujZalozkuSynchroStromu();
			// Expanding inserts rows into the visible list and shifts later axis rows, as with
			// collapse.
			this.AktualizujZalozkuHarmonogramu();
		}

		/// <summary>
		/// prvek stromu se selectuje (jde vsak o selectovani prvku na strome cinnosti)
		/// </summary>
		private void stromCinnosti_ItemSelecting(object sender, AspeClient.Harmonogram.Helper.VybranyPrvekCancelEventArgs e)
		{
		}

		/// <summary>
		/// prvek se vybral - zobrazi se udaje zalozka a nastavi se visibilita zalozky kalkulace
		/// </summary>
		private void stromCinnosti_ItemSelected(object sender, AspeClient.Harmonogram.Helper.VybranyPrvekEventArgs e)
		{
			// The calculation tab is hidden for a variant node. For an activity it is shown only
			// when its PocetNasledniku is zero. Other node types leave the tab as it is.
			switch (e.Prvek.Typ)
			{
				case TYP_UZLU.VARGLOB:
					ShowKalkulace(false);
					break;
				case TYP_UZLU.CINGLOB:
					Cinnost pomCin = new Cinnost(e.Prvek.Kod);
					if (pomCin.PocetNasledniku == 0)
					{
						ShowKalkulace(true);
					}
					else
					{
						ShowKalkulace(false);
					}
					break;
			}
			// Only the grid selection and the details are updated. The rows themselves stay as
			// they were, since a selection does not change the visible nodes.
			this.AktualizujZalozkuSynchroStromu(TypAkce.ItemSelected, e.Prvek);
			this.AktualizujZalozkuUdaju(e.Prvek);
		}

		/// <summary>
		/// udalost pro vyvolani popup-nabidky
		/// </summary>
		[Modify("XX", "5.10.2004", TypUpravy.Zmena, Popis = "Pridano generovani PopupMenu")]
		[Modify("XX", "7.10.2004", TypUpravy.Zmena, Popis = "Generovani menu i pro kalkulace")]
		private void stromCinnosti_ItemRightClicked(object sender, AspeClient.Harmonogram.Helper.VybranyPrvekEventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// vykresleni prvniho rastru za casovou osu
		/// </summary>
		private void casovaOsa_BeforePaintRaster(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Row i of the axis corresponds to item i of the tree's visible list. For example, the
			// third visible node is drawn in row 2.
			VybranyPrvekHarmonogramu[] viditelne = _strom.SeznamViditelnych();

			BaseItem prvek = null;
			// The axis's coordinate calculation is passed to each item, so items compute their
			// positions through the axis's current settings.
			VypocetSouradnic vypocet = new VypocetSouradnic(casovaOsa.VypocetSouradnic);

			for(int i = 0;i<viditelne.Length;i++)
			{
				// Only items that are BaseItem are drawn here. Others, and nodes the singleton
				// cannot resolve, leave their row empty.
				prvek = HarmonogramSingleton.Instance.VratPrvek(viditelne[i]) as BaseItem;
				if(prvek != null)
				{
					// je to prvek harmonogram (cin/mil/pot)
					prvek.VykresliZaRastr(e.Graphics,i,vypocet);
				}
			}
		}
   
		/// <summary>
		/// Decides whether a drag may start and with what bounds. A start row outside the visible
		/// list, or a press outside the item's own range, cancels the drag.
		/// </summary>
		private void casovaOsa_BefforeDragging(object sender, DraggingCancelEventArgs e)
		{
			VybranyPrvekHarmonogramu[] viditelne = _strom.SeznamViditelnych();

			if (viditelne != null && viditelne.Length > e.MouseStartLine)
			{
				AspeClient.Harmonogram.BO.IPrvekHarmonogramu prvek = HarmonogramSingleton.Instance.VratPrvek(viditelne[e.MouseStartLine]);

				// The range check is inclusive at both ends. For example, for an item running from
				// day 5 to day 10, a press on day 7 or on day 10 starts the drag with Begin 5 and
				// End 10, while a press on day 11 cancels it.
				if (e.MouseStartDate >= prvek.Zahajeni
					&& e.MouseStartDate <= prvek.Dokonceni)
				{
					AspeClient.Harmonogram.Helper.VybranyPrvekHarmonogramu prvekRodic = _strom.VratNadrazenyPrvek(viditelne[e.MouseStartLine]);
					// po provereni spravnosti umisteni mysi na prvku se ulozi zahajeni a dokonceni
					e.Cancel = false;
					e.Begin = prvek.Zahajeni;
					e.End = prvek.Dokonceni;
					// a nacte se i zahajeni a dokonceni nadrizene cinnosti
					AspeClient.Harmonogram.BO.IPrvekHarmonogramu nadrizeny = HarmonogramSingleton.Instance.VratPrvek(prvekRodic);
					// When the parent resolves to an item, its start and completion become Min and
					// Max for the drag. When it resolves to null, Min and Max are left as the axis
					// supplied them.
					if (nadrizeny != null)
					{
						e.Min = nadrizeny.Zahajeni;
						e.Max = nadrizeny.Dokonceni;
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Paired with casovaOsa_BefforeDragging. It is subscribed in InitializeZobrazeniHgm and
		/// removed in ClearAllPages.
		/// </summary>
		private void casovaOsa_AfterDragging(object sender, DraggingEventArgs e)
		{
		}

		/// <summary>
		/// Marks hover over an item's edges so the axis can tell a resize from a move.
		/// </summary>
		private void casovaOsa_MouseHit(object sender, MouseMoveEventArgs e)
		{
			VybranyPrvekHarmonogramu[] viditelne = _strom.SeznamViditelnych();
			// Rows past the end of the visible list leave MouseHit unchanged.
			if(viditelne != null && viditelne.Length > e.Line)
			{
				AspeClient.Harmonogram.BO.IPrvekHarmonogramu prvek = HarmonogramSingleton.Instance.VratPrvek(viditelne[e.Line]);
				// Dates must match exactly. The start is tested first, so an item whose start
				// equals its completion reports the left edge.
				if (prvek.Zahajeni == e.Datum)
				{
					e.MouseHit = MouseMoveEventArgs.HIT.LEVY_OKRAJ;
				}
				else if (prvek.Dokonceni == e.Datum)
				{
					e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJ;
				}
			}
		}

		/// <summary>
		/// Same acceptance rules and bounds as casovaOsa_BefforeDragging, applied when a resize
		/// starts.
		/// </summary>
		private void casovaOsa_BefforeResize(object sender, DraggingCancelEventArgs e)
		{
			VybranyPrvekHarmonogramu[] viditelne = _strom.SeznamViditelnych();

			if (viditelne != null && viditelne.Length > e.MouseStartLine)
			{
				AspeClient.Harmonogram.BO.IPrvekHarmonogramu prvek = HarmonogramSingleton.Instance.VratPrvek(viditelne[e.MouseStartLine]);

				// Inclusive range check, as for dragging. A press on either edge date passes, so
				// edges reported by casovaOsa_MouseHit can start a resize.
				if (e.MouseStartDate >= prvek.Zahajeni
					&& e.MouseStartDate <= prvek.Dokonceni)
				{
					AspeClient.Harmonogram.Helper.VybranyPrvekHarmonogramu prvekRodic = _strom.VratNadrazenyPrvek(viditelne[e.MouseStartLine]);
					// po provereni spravnosti umisteni mysi na prvku se ulozi zahajeni a dokonceni
					e.Cancel = false;
					e.Begin = prvek.Zahajeni;
					e.End = prvek.Dokonceni;
					// a nacte se i zahajeni a dokonceni nadrizene cinnosti
					AspeClient.Harmonogram.BO.IPrvekHarmonogramu nadrizeny = HarmonogramSingleton.Instance.VratPrvek(prvekRodic);
					if (nadrizeny != null)
					{
						e.Min = nadrizeny.Zahajeni;
						e.Max = nadrizeny.Dokonceni;
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// udalost je vyvolana po natazeni prvku (milnik nebo cinnost) na casove ose a pustenim mysi
		/// </summary>
		private void casovaOsa_AfterResize(object sender, DraggingEventArgs e)
		{
		}
		#region Akce na strom kalkulace

		/// <summary>
		/// Handler with the same signature as the activity popup commands.
		/// </summary>
		private void cmdZalozitPotrebu(object sender, System.EventArgs e)
		{
		}
		private void cmdZalozitPodrizenouPotrebu(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region kalkulace

		/// <summary>
		/// upraveni velikosti stromu, kdyz se zmeni velikost udaju
		/// </summary>
		[Modify("XX", "6.10.2004", TypUpravy.Nezmenen)]
		private void kalkulaceGrid_VyskaUdajuChanged(object sender, System.EventArgs e)
		{
			// emptyPanel is non-null only in the Kalkulace view, where _strom is the calculation
			// tree docked Top.
			if (emptyPanel != null)
			{
				// The tree gets whatever height the grid's details and a horizontal scrollbar
				// leave free on the page. For example, a page 500 high, VyskaUdaju 150 and a
				// scrollbar 17 high give a tree of 333.
				_strom.Height = this.tpKalkulace.Height - kalkulaceGrid.VyskaUdaju - SystemInformation.HorizontalScrollBarHeight;
			}
		}
		#endregion

		/// <summary>
		/// aktualizace zalozek pri rolovani stromu
		/// </summary>
		[Modify("XX", "11.10.2004", TypUpravy.Nezmenen)]
		private void stromCinnosti_TreeVScroll(object sender, EventArgs e)
		{
			// Scrolling changes which nodes are visible, so both the axis rows and the grid rows
			// are redrawn from the new visible list.
			this.AktualizujZalozkuHarmonogramu();
			this.AktualizujZalozkuSynchroStromu();
		}

		/// <summary>
		/// aktualizace zalozek pote, co je zalozen novy prvek
		/// </summary>
		private void stromCinnosti_ItemInserted(object sender, AspeClient.Harmonogram.Helper.VybranyPrvekEventArgs e)
		{
			// An inserted node changes the visible list, so the axis and the grid refresh as they
			// do after an expand.
			this.AktualizujZalozkuHarmonogramu();
			this.AktualizujZalozkuSynchroStromu();
		}

		/// <summary>
		/// aktualizace zalozek pote, co je odstranen prvek
		/// </summary>
		private void stromCinnosti_ItemDeleted(object sender, System.EventArgs e)
		{
			// A deleted node shortens the visible list, so the axis and the grid refresh.
			this.AktualizujZalozkuHarmonogramu();
			this.AktualizujZalozkuSynchroStromu();
		}

		/// <summary>
		/// zmena udaju v kalkulaci
		/// </summary>
		private void kalkulaceGrid_UdajeChanged(object sender, VybranyPrvekEventArgs e)
		{
			// Grid edits are shown in the details page through the same path as a tree selection.
			this.AktualizujZalozkuUdaju(e.Prvek);
		}
		#endregion

		#endregion

		#endregion

		#region Interface

		/// <summary>
		/// The explicit IAspeModul members only forward to the base AspeControl, so the host sees
		/// the same panels and tab controls as the base class.
		/// </summary>
		Panel AspeClient.Tools.IAspeModul.ZalozkaVlevo
		{
			get
			{
				return base.ZalozkaVlevo;
			}
		}
		TabPage[] AspeClient.Tools.IAspeModul.ZalozkyVpravo
		{
			get
			{
				return base.ZalozkyVpravo;
			}
		}
		AspeBaseTabControl AspeClient.Tools.IAspeModul.PravyTabControl
		{
			get
			{
				return base.PravyTabControl;
			}
		}

		/// <summary>
		/// The host supplies the main tab control through this setter. It must be set before
		/// StartModul, because both view initializers read TabControlHlavni.SelectedTab.
		/// </summary>
		AspeClient.Tools.AspeBaseTabControl AspeClient.Tools.IAspeModul.TabControlHlavni
		{
			set
			{
				base.TabControlHlavni = value;
			}
			get
			{
				return base.TabControlHlavni;
			}
		}

		#endregion

		/// <summary>
		/// Attached to c1CmdZamknout in InitializeComponent.
		/// </summary>
		private void c1CmdZamknout_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{		
		}
	}

	#endregion
}
