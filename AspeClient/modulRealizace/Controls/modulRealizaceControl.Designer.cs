using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
using C1.Win.C1Command;

using AspeClient.Tools;
using Aldemex.Dms.Shared;
using Crownwood.Magic.Menus;
using System.Drawing.Printing;
using AspeClient.SdileneCtrls;
using AspeServer;
using AspeServer.Interface;
using AspeClient.modulRealizace.Misc;

namespace AspeClient.modulRealizace.Controls
{
	public partial class modulRealizaceControl : AspeControl, IAspeModul, IVyber
	{
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(modulRealizaceControl));
          this.tabPageVpravo_Udaje = new System.Windows.Forms.TabPage();
          this.tcLevy = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
          this.tabPageDodatky = new System.Windows.Forms.TabPage();
          this.tabPageCerpani = new System.Windows.Forms.TabPage();
          this.stromCerpani1 = new AspeClient.modulRealizace.Controls.StromCerpani();
          this.tabPageFakturace = new System.Windows.Forms.TabPage();
          this.stromFakturace1 = new AspeClient.modulRealizace.Controls.StromFakturace();
          this.imageList1 = new System.Windows.Forms.ImageList(this.components);
          this.stromDodatky = new AspeClient.modulRealizace.Controls.StromDodatky();
          this.labelVariantaNazev = new System.Windows.Forms.Label();
          this.labelVariantaZnacka = new System.Windows.Forms.Label();
          this.tabPageVpravo_Seznam = new System.Windows.Forms.TabPage();
          this.xGrid1 = new AspeClient.SdileneCtrls.MR.XGrid();
          this.checkBoxZobrazovatPolozkyRozpoctu = new System.Windows.Forms.CheckBox();
          this.tabPageSynchroSeznamGrid = new System.Windows.Forms.TabPage();
          this.tabPageDokumenty = new System.Windows.Forms.TabPage();
          this.buttonPanel1 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.menuButtonPrevzetiPol = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.menuButtonHromZmenaZP = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.menuButtonHromadnaZmenaObj = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.buttonPanel2 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.menuButtonImpZPXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.menuButtonImpZPOst = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.c1CommandMenuImpZPOst = new C1.Win.C1Command.C1CommandMenu();
          this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
          this.buttonPanel3 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.menuButtonExpZPXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.menuButtonExpZPOst = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.c1CommandMenuExpZPOst = new C1.Win.C1Command.C1CommandMenu();
          this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
          this.buttonPanel4 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.menuButtonHromZmenaDod = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.menuButtonHromZmenDod = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.buttonPanel5 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.menuButtonTvorbaFaktur = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.buttonPanel6 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.menuButtonImpFaXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.menuButtonImpFaOst = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.c1CommandMenuImpFaOst = new C1.Win.C1Command.C1CommandMenu();
          this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
          this.buttonPanel7 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.menuButtonExpFaXC4 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.menuButtonExpFaOst = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.c1CommandMenuExpFaOst = new C1.Win.C1Command.C1CommandMenu();
          this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
          this.c1CmdMenu = new C1.Win.C1Command.C1CommandMenu();
          this.c1CmdLinkRozvazaniVarianta = new C1.Win.C1Command.C1CommandLink();
          this.c1CmdRozvazovaniVarianta = new C1.Win.C1Command.C1Command();
          this.panel3 = new System.Windows.Forms.Panel();
          this.lbZakZnacka = new System.Windows.Forms.Label();
          this.lbZakNazev = new System.Windows.Forms.Label();
          this.panel4 = new System.Windows.Forms.Panel();
          this.buttonPanel8 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.menuButtonFiltr = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.menuButtonFiltr2 = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.c1CommandMenu_Filter2 = new C1.Win.C1Command.C1CommandMenu();
          this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
          this.buttonPanel9 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
          this.but_referencovaneDokumenty = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.wfButton = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
          this.LevyPanel.SuspendLayout();
          this.tcPravy.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
          this.c1CommandDockAspe.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
          this.MenuPanel.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
          this.tcLevy.SuspendLayout();
          this.tabPageCerpani.SuspendLayout();
          this.tabPageFakturace.SuspendLayout();
          this.tabPageVpravo_Seznam.SuspendLayout();
          this.panel3.SuspendLayout();
          this.panel4.SuspendLayout();
          this.SuspendLayout();
          // 
          // LevyPanel
          // 
          this.LevyPanel.Controls.Add(this.tcLevy);
          this.LevyPanel.Controls.Add(this.panel3);
          this.LevyPanel.Controls.Add(this.labelVariantaNazev);
          this.LevyPanel.Controls.Add(this.labelVariantaZnacka);
          resources.ApplyResources(this.LevyPanel, "LevyPanel");
          this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
          this.LevyPanel.SizeChanged += new System.EventHandler(this.LevyPanel_SizeChanged);
          // 
          // tcPravy
          // 
          this.tcPravy.Controls.Add(this.tabPageSynchroSeznamGrid);
          this.tcPravy.Controls.Add(this.tabPageVpravo_Udaje);
          this.tcPravy.Controls.Add(this.tabPageVpravo_Seznam);
          this.tcPravy.Controls.Add(this.tabPageDokumenty);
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
          // c1ToolBarModulu
          // 
          this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuImpZPOst);
          this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuExpZPOst);
          this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuImpFaOst);
          this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenuExpFaOst);
          this.c1CommandHolderAspe.Commands.Add(this.c1CmdMenu);
          this.c1CommandHolderAspe.Commands.Add(this.c1CmdRozvazovaniVarianta);
          this.c1CommandHolderAspe.Commands.Add(this.c1CommandMenu_Filter2);
          this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
          // 
          // MenuPanel
          // 
          this.MenuPanel.Controls.Add(this.buttonPanel9);
          this.MenuPanel.Controls.Add(this.buttonPanel8);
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
          this.toolTip.ShowAlways = true;
          // 
          // tabPageVpravo_Udaje
          // 
          this.tabPageVpravo_Udaje.BackColor = System.Drawing.SystemColors.Control;
          resources.ApplyResources(this.tabPageVpravo_Udaje, "tabPageVpravo_Udaje");
          this.tabPageVpravo_Udaje.Name = "tabPageVpravo_Udaje";
          this.helpProvider.SetShowHelp(this.tabPageVpravo_Udaje, ((bool)(resources.GetObject("tabPageVpravo_Udaje.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.tabPageVpravo_Udaje, resources.GetString("tabPageVpravo_Udaje.ToolTipTitle"));
          this.tabPageVpravo_Udaje.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPageVpravo_Udaje_Paint);
          // 
          // tcLevy
          // 
          this.tcLevy.Controls.Add(this.tabPageDodatky);
          this.tcLevy.Controls.Add(this.tabPageCerpani);
          this.tcLevy.Controls.Add(this.tabPageFakturace);
          resources.ApplyResources(this.tcLevy, "tcLevy");
          this.tcLevy.ImageList = this.imageList1;
          this.tcLevy.Name = "tcLevy";
          this.tcLevy.SelectedIndex = 0;
          this.helpProvider.SetShowHelp(this.tcLevy, ((bool)(resources.GetObject("tcLevy.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.tcLevy, resources.GetString("tcLevy.ToolTipTitle"));
          this.tcLevy.SelectedIndexChanged += new System.EventHandler(this.tcLevy_SelectedIndexChanged);
          // 
          // tabPageDodatky
          // 
          this.tabPageDodatky.BackColor = System.Drawing.SystemColors.Control;
          resources.ApplyResources(this.tabPageDodatky, "tabPageDodatky");
          this.tabPageDodatky.Name = "tabPageDodatky";
          this.helpProvider.SetShowHelp(this.tabPageDodatky, ((bool)(resources.GetObject("tabPageDodatky.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.tabPageDodatky, resources.GetString("tabPageDodatky.ToolTipTitle"));
          // 
          // tabPageCerpani
          // 
          this.tabPageCerpani.BackColor = System.Drawing.SystemColors.Control;
          this.tabPageCerpani.Controls.Add(this.stromCerpani1);
          resources.ApplyResources(this.tabPageCerpani, "tabPageCerpani");
          this.tabPageCerpani.Name = "tabPageCerpani";
          this.helpProvider.SetShowHelp(this.tabPageCerpani, ((bool)(resources.GetObject("tabPageCerpani.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.tabPageCerpani, resources.GetString("tabPageCerpani.ToolTipTitle"));
          // 
          // stromCerpani1
          // 
          this.stromCerpani1._BylaZmenaZobrazeniPR = false;
          resources.ApplyResources(this.stromCerpani1, "stromCerpani1");
          this.stromCerpani1.Name = "stromCerpani1";
          this.helpProvider.SetShowHelp(this.stromCerpani1, ((bool)(resources.GetObject("stromCerpani1.ShowHelp"))));
          this.stromCerpani1.Synchro = null;
          this.toolTip.SetToolTipTitle(this.stromCerpani1, resources.GetString("stromCerpani1.ToolTipTitle"));
          this.stromCerpani1.ToolTipZobrazovatPolRozp = "";
          // 
          // tabPageFakturace
          // 
          this.tabPageFakturace.BackColor = System.Drawing.SystemColors.Control;
          this.tabPageFakturace.Controls.Add(this.stromFakturace1);
          resources.ApplyResources(this.tabPageFakturace, "tabPageFakturace");
          this.tabPageFakturace.Name = "tabPageFakturace";
          this.helpProvider.SetShowHelp(this.tabPageFakturace, ((bool)(resources.GetObject("tabPageFakturace.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.tabPageFakturace, resources.GetString("tabPageFakturace.ToolTipTitle"));
          // 
          // stromFakturace1
          // 
          resources.ApplyResources(this.stromFakturace1, "stromFakturace1");
          this.stromFakturace1.Name = "stromFakturace1";
          this.helpProvider.SetShowHelp(this.stromFakturace1, ((bool)(resources.GetObject("stromFakturace1.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.stromFakturace1, resources.GetString("stromFakturace1.ToolTipTitle"));
          // 
          // imageList1
          // 
          this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
          resources.ApplyResources(this.imageList1, "imageList1");
          this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
          // 
          // stromDodatky
          // 
          this.stromDodatky.BackColor = System.Drawing.SystemColors.Window;
          resources.ApplyResources(this.stromDodatky, "stromDodatky");
          this.stromDodatky.Name = "stromDodatky";
          this.helpProvider.SetShowHelp(this.stromDodatky, ((bool)(resources.GetObject("stromDodatky.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.stromDodatky, resources.GetString("stromDodatky.ToolTipTitle"));
          this.stromDodatky.ToolTipZobrazovatPolRozp = "";
          // 
          // labelVariantaNazev
          // 
          resources.ApplyResources(this.labelVariantaNazev, "labelVariantaNazev");
          this.labelVariantaNazev.Name = "labelVariantaNazev";
          this.helpProvider.SetShowHelp(this.labelVariantaNazev, ((bool)(resources.GetObject("labelVariantaNazev.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.labelVariantaNazev, resources.GetString("labelVariantaNazev.ToolTipTitle"));
          // 
          // labelVariantaZnacka
          // 
          resources.ApplyResources(this.labelVariantaZnacka, "labelVariantaZnacka");
          this.labelVariantaZnacka.Name = "labelVariantaZnacka";
          this.helpProvider.SetShowHelp(this.labelVariantaZnacka, ((bool)(resources.GetObject("labelVariantaZnacka.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.labelVariantaZnacka, resources.GetString("labelVariantaZnacka.ToolTipTitle"));
          // 
          // tabPageVpravo_Seznam
          // 
          this.tabPageVpravo_Seznam.BackColor = System.Drawing.SystemColors.Control;
          this.tabPageVpravo_Seznam.Controls.Add(this.xGrid1);
          resources.ApplyResources(this.tabPageVpravo_Seznam, "tabPageVpravo_Seznam");
          this.tabPageVpravo_Seznam.Name = "tabPageVpravo_Seznam";
          this.helpProvider.SetShowHelp(this.tabPageVpravo_Seznam, ((bool)(resources.GetObject("tabPageVpravo_Seznam.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.tabPageVpravo_Seznam, resources.GetString("tabPageVpravo_Seznam.ToolTipTitle"));
          // 
          // xGrid1
          // 
          this.xGrid1.AllowDragDrop = false;
          this.xGrid1.AutoSearch = true;
          this.xGrid1.BackColor = System.Drawing.SystemColors.Window;
          this.xGrid1.BackgroundColor = System.Drawing.Color.White;
          this.xGrid1.DataSet = null;
          resources.ApplyResources(this.xGrid1, "xGrid1");
          this.xGrid1.EnabledButtonEnabled = false;
          this.xGrid1.FilterButtonEnabled = false;
          this.xGrid1.FilterLine = true;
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
          // checkBoxZobrazovatPolozkyRozpoctu
          // 
          resources.ApplyResources(this.checkBoxZobrazovatPolozkyRozpoctu, "checkBoxZobrazovatPolozkyRozpoctu");
          this.checkBoxZobrazovatPolozkyRozpoctu.Checked = true;
          this.checkBoxZobrazovatPolozkyRozpoctu.CheckState = System.Windows.Forms.CheckState.Checked;
          this.helpProvider.SetHelpString(this.checkBoxZobrazovatPolozkyRozpoctu, resources.GetString("checkBoxZobrazovatPolozkyRozpoctu.HelpString"));
          this.checkBoxZobrazovatPolozkyRozpoctu.Name = "checkBoxZobrazovatPolozkyRozpoctu";
          this.helpProvider.SetShowHelp(this.checkBoxZobrazovatPolozkyRozpoctu, ((bool)(resources.GetObject("checkBoxZobrazovatPolozkyRozpoctu.ShowHelp"))));
          this.toolTip.SetToolTip(this.checkBoxZobrazovatPolozkyRozpoctu, resources.GetString("checkBoxZobrazovatPolozkyRozpoctu.ToolTip"));
          this.toolTip.SetToolTipTitle(this.checkBoxZobrazovatPolozkyRozpoctu, resources.GetString("checkBoxZobrazovatPolozkyRozpoctu.ToolTipTitle"));
          this.checkBoxZobrazovatPolozkyRozpoctu.Click += new System.EventHandler(this.checkBoxZobrazovatPolozkyRozpoctu_CheckedChanged);
          this.checkBoxZobrazovatPolozkyRozpoctu.MouseHover += new System.EventHandler(this.checkBoxZobrazovatPolozkyRozpoctu_MouseHover);
          // 
          // tabPageSynchroSeznamGrid
          // 
          resources.ApplyResources(this.tabPageSynchroSeznamGrid, "tabPageSynchroSeznamGrid");
          this.tabPageSynchroSeznamGrid.BackColor = System.Drawing.SystemColors.Control;
          this.tabPageSynchroSeznamGrid.Name = "tabPageSynchroSeznamGrid";
          this.helpProvider.SetShowHelp(this.tabPageSynchroSeznamGrid, ((bool)(resources.GetObject("tabPageSynchroSeznamGrid.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.tabPageSynchroSeznamGrid, resources.GetString("tabPageSynchroSeznamGrid.ToolTipTitle"));
          this.tabPageSynchroSeznamGrid.Enter += new System.EventHandler(this.tabPageSynchroSeznamGrid_Enter);
          this.tabPageSynchroSeznamGrid.Resize += new System.EventHandler(this.tabPageSynchroSeznamGrid_Resize);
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
          // buttonPanel1
          // 
          this.buttonPanel1.AllowDrop = true;
          this.buttonPanel1.AssociatedSpliter = null;
          this.buttonPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
          this.buttonPanel1.Buttons.Add(this.menuButtonPrevzetiPol);
          this.buttonPanel1.Buttons.Add(this.menuButtonHromZmenaZP);
          this.buttonPanel1.Buttons.Add(this.menuButtonHromadnaZmenaObj);
          resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
          this.buttonPanel1.Index = 1;
          this.buttonPanel1.Name = "buttonPanel1";
          this.helpProvider.SetShowHelp(this.buttonPanel1, ((bool)(resources.GetObject("buttonPanel1.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel1, resources.GetString("buttonPanel1.ToolTipTitle"));
          // 
          // menuButtonPrevzetiPol
          // 
          resources.ApplyResources(this.menuButtonPrevzetiPol, "menuButtonPrevzetiPol");
          this.menuButtonPrevzetiPol.C1Command = null;
          this.menuButtonPrevzetiPol.Checked = false;
          this.menuButtonPrevzetiPol.DropDown = false;
          this.menuButtonPrevzetiPol.Image = global::AspeClient.modulRealizace.Properties.Resources.prevzeti_polozek_z_rozpoctu;
          this.menuButtonPrevzetiPol.IsSplited = false;
          this.menuButtonPrevzetiPol.MyEnabled = true;
          this.menuButtonPrevzetiPol.Name = "menuButtonPrevzetiPol";
          this.helpProvider.SetShowHelp(this.menuButtonPrevzetiPol, ((bool)(resources.GetObject("menuButtonPrevzetiPol.ShowHelp"))));
          this.menuButtonPrevzetiPol.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonPrevzetiPol.ToolBarButtonAkce = "pol_z_rozp";
          this.menuButtonPrevzetiPol.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonPrevzetiPol, resources.GetString("menuButtonPrevzetiPol.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonPrevzetiPol, resources.GetString("menuButtonPrevzetiPol.ToolTipTitle"));
          this.menuButtonPrevzetiPol.UseVisualStyleBackColor = true;
          // 
          // menuButtonHromZmenaZP
          // 
          resources.ApplyResources(this.menuButtonHromZmenaZP, "menuButtonHromZmenaZP");
          this.menuButtonHromZmenaZP.C1Command = null;
          this.menuButtonHromZmenaZP.Checked = false;
          this.menuButtonHromZmenaZP.DropDown = false;
          this.menuButtonHromZmenaZP.Image = global::AspeClient.modulRealizace.Properties.Resources.hromadna_zmena_zjistovacich;
          this.menuButtonHromZmenaZP.IsSplited = false;
          this.menuButtonHromZmenaZP.MyEnabled = true;
          this.menuButtonHromZmenaZP.Name = "menuButtonHromZmenaZP";
          this.helpProvider.SetShowHelp(this.menuButtonHromZmenaZP, ((bool)(resources.GetObject("menuButtonHromZmenaZP.ShowHelp"))));
          this.menuButtonHromZmenaZP.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonHromZmenaZP.ToolBarButtonAkce = "HromadnaZmenaZP";
          this.menuButtonHromZmenaZP.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonHromZmenaZP, resources.GetString("menuButtonHromZmenaZP.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonHromZmenaZP, resources.GetString("menuButtonHromZmenaZP.ToolTipTitle"));
          this.menuButtonHromZmenaZP.UseVisualStyleBackColor = true;
          // 
          // menuButtonHromadnaZmenaObj
          // 
          resources.ApplyResources(this.menuButtonHromadnaZmenaObj, "menuButtonHromadnaZmenaObj");
          this.menuButtonHromadnaZmenaObj.C1Command = null;
          this.menuButtonHromadnaZmenaObj.Checked = false;
          this.menuButtonHromadnaZmenaObj.DropDown = false;
          this.menuButtonHromadnaZmenaObj.Image = global::AspeClient.modulRealizace.Properties.Resources.hromadna_zmena_objektu;
          this.menuButtonHromadnaZmenaObj.IsSplited = false;
          this.menuButtonHromadnaZmenaObj.MyEnabled = true;
          this.menuButtonHromadnaZmenaObj.Name = "menuButtonHromadnaZmenaObj";
          this.helpProvider.SetShowHelp(this.menuButtonHromadnaZmenaObj, ((bool)(resources.GetObject("menuButtonHromadnaZmenaObj.ShowHelp"))));
          this.menuButtonHromadnaZmenaObj.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonHromadnaZmenaObj.ToolBarButtonAkce = "HromadnaZmenaObjektu";
          this.menuButtonHromadnaZmenaObj.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonHromadnaZmenaObj, resources.GetString("menuButtonHromadnaZmenaObj.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonHromadnaZmenaObj, resources.GetString("menuButtonHromadnaZmenaObj.ToolTipTitle"));
          this.menuButtonHromadnaZmenaObj.UseVisualStyleBackColor = true;
          // 
          // buttonPanel2
          // 
          this.buttonPanel2.AllowDrop = true;
          this.buttonPanel2.AssociatedSpliter = null;
          this.buttonPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
          this.buttonPanel2.Buttons.Add(this.menuButtonImpZPXC4);
          this.buttonPanel2.Buttons.Add(this.menuButtonImpZPOst);
          resources.ApplyResources(this.buttonPanel2, "buttonPanel2");
          this.buttonPanel2.Index = 2;
          this.buttonPanel2.Name = "buttonPanel2";
          this.helpProvider.SetShowHelp(this.buttonPanel2, ((bool)(resources.GetObject("buttonPanel2.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel2, resources.GetString("buttonPanel2.ToolTipTitle"));
          this.buttonPanel2.Load += new System.EventHandler(this.buttonPanel2_Load);
          // 
          // menuButtonImpZPXC4
          // 
          resources.ApplyResources(this.menuButtonImpZPXC4, "menuButtonImpZPXC4");
          this.menuButtonImpZPXC4.C1Command = null;
          this.menuButtonImpZPXC4.Checked = false;
          this.menuButtonImpZPXC4.DropDown = false;
          this.menuButtonImpZPXC4.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_30;
          this.menuButtonImpZPXC4.IsSplited = false;
          this.menuButtonImpZPXC4.MyEnabled = true;
          this.menuButtonImpZPXC4.Name = "menuButtonImpZPXC4";
          this.helpProvider.SetShowHelp(this.menuButtonImpZPXC4, ((bool)(resources.GetObject("menuButtonImpZPXC4.ShowHelp"))));
          this.menuButtonImpZPXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonImpZPXC4.ToolBarButtonAkce = "ImprotXC4";
          this.menuButtonImpZPXC4.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonImpZPXC4, resources.GetString("menuButtonImpZPXC4.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonImpZPXC4, resources.GetString("menuButtonImpZPXC4.ToolTipTitle"));
          this.menuButtonImpZPXC4.UseVisualStyleBackColor = true;
          // 
          // menuButtonImpZPOst
          // 
          resources.ApplyResources(this.menuButtonImpZPOst, "menuButtonImpZPOst");
          this.menuButtonImpZPOst.C1Command = this.c1CommandMenuImpZPOst;
          this.menuButtonImpZPOst.Checked = false;
          this.menuButtonImpZPOst.DropDown = true;
          this.menuButtonImpZPOst.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_34;
          this.menuButtonImpZPOst.IsSplited = false;
          this.menuButtonImpZPOst.MyEnabled = true;
          this.menuButtonImpZPOst.Name = "menuButtonImpZPOst";
          this.helpProvider.SetShowHelp(this.menuButtonImpZPOst, ((bool)(resources.GetObject("menuButtonImpZPOst.ShowHelp"))));
          this.menuButtonImpZPOst.ToolBarButton = AspeClient.Tools.ToolBarButton.AplikovatFiltr;
          this.menuButtonImpZPOst.ToolBarButtonAkce = null;
          this.menuButtonImpZPOst.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonImpZPOst, resources.GetString("menuButtonImpZPOst.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonImpZPOst, resources.GetString("menuButtonImpZPOst.ToolTipTitle"));
          this.menuButtonImpZPOst.UseVisualStyleBackColor = true;
          // 
          // c1CommandMenuImpZPOst
          // 
          this.c1CommandMenuImpZPOst.CommandLinks.Add(this.c1CommandLink1);
          this.c1CommandMenuImpZPOst.DropDown = true;
          this.c1CommandMenuImpZPOst.Name = "c1CommandMenuImpZPOst";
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
          this.buttonPanel3.Buttons.Add(this.menuButtonExpZPXC4);
          this.buttonPanel3.Buttons.Add(this.menuButtonExpZPOst);
          resources.ApplyResources(this.buttonPanel3, "buttonPanel3");
          this.buttonPanel3.Index = 3;
          this.buttonPanel3.Name = "buttonPanel3";
          this.helpProvider.SetShowHelp(this.buttonPanel3, ((bool)(resources.GetObject("buttonPanel3.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel3, resources.GetString("buttonPanel3.ToolTipTitle"));
          this.buttonPanel3.Load += new System.EventHandler(this.buttonPanel3_Load);
          // 
          // menuButtonExpZPXC4
          // 
          resources.ApplyResources(this.menuButtonExpZPXC4, "menuButtonExpZPXC4");
          this.menuButtonExpZPXC4.C1Command = null;
          this.menuButtonExpZPXC4.Checked = false;
          this.menuButtonExpZPXC4.DropDown = false;
          this.menuButtonExpZPXC4.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_30;
          this.menuButtonExpZPXC4.IsSplited = false;
          this.menuButtonExpZPXC4.MyEnabled = true;
          this.menuButtonExpZPXC4.Name = "menuButtonExpZPXC4";
          this.helpProvider.SetShowHelp(this.menuButtonExpZPXC4, ((bool)(resources.GetObject("menuButtonExpZPXC4.ShowHelp"))));
          this.menuButtonExpZPXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonExpZPXC4.ToolBarButtonAkce = "ExportXC4";
          this.menuButtonExpZPXC4.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonExpZPXC4, resources.GetString("menuButtonExpZPXC4.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonExpZPXC4, resources.GetString("menuButtonExpZPXC4.ToolTipTitle"));
          this.menuButtonExpZPXC4.UseVisualStyleBackColor = true;
          // 
          // menuButtonExpZPOst
          // 
          resources.ApplyResources(this.menuButtonExpZPOst, "menuButtonExpZPOst");
          this.menuButtonExpZPOst.C1Command = this.c1CommandMenuExpZPOst;
          this.menuButtonExpZPOst.Checked = false;
          this.menuButtonExpZPOst.DropDown = true;
          this.menuButtonExpZPOst.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_38;
          this.menuButtonExpZPOst.IsSplited = false;
          this.menuButtonExpZPOst.MyEnabled = true;
          this.menuButtonExpZPOst.Name = "menuButtonExpZPOst";
          this.helpProvider.SetShowHelp(this.menuButtonExpZPOst, ((bool)(resources.GetObject("menuButtonExpZPOst.ShowHelp"))));
          this.menuButtonExpZPOst.ToolBarButton = AspeClient.Tools.ToolBarButton.AplikovatFiltr;
          this.menuButtonExpZPOst.ToolBarButtonAkce = null;
          this.menuButtonExpZPOst.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonExpZPOst, resources.GetString("menuButtonExpZPOst.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonExpZPOst, resources.GetString("menuButtonExpZPOst.ToolTipTitle"));
          this.menuButtonExpZPOst.UseVisualStyleBackColor = true;
          // 
          // c1CommandMenuExpZPOst
          // 
          this.c1CommandMenuExpZPOst.CommandLinks.Add(this.c1CommandLink2);
          this.c1CommandMenuExpZPOst.DropDown = true;
          this.c1CommandMenuExpZPOst.Name = "c1CommandMenuExpZPOst";
          // 
          // c1CommandLink2
          // 
          resources.ApplyResources(this.c1CommandLink2, "c1CommandLink2");
          // 
          // buttonPanel4
          // 
          this.buttonPanel4.AllowDrop = true;
          this.buttonPanel4.AssociatedSpliter = null;
          this.buttonPanel4.BackColor = System.Drawing.SystemColors.ControlLightLight;
          this.buttonPanel4.Buttons.Add(this.menuButtonHromZmenaDod);
          this.buttonPanel4.Buttons.Add(this.menuButtonHromZmenDod);
          resources.ApplyResources(this.buttonPanel4, "buttonPanel4");
          this.buttonPanel4.Index = 4;
          this.buttonPanel4.Name = "buttonPanel4";
          this.helpProvider.SetShowHelp(this.buttonPanel4, ((bool)(resources.GetObject("buttonPanel4.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel4, resources.GetString("buttonPanel4.ToolTipTitle"));
          // 
          // menuButtonHromZmenaDod
          // 
          resources.ApplyResources(this.menuButtonHromZmenaDod, "menuButtonHromZmenaDod");
          this.menuButtonHromZmenaDod.C1Command = null;
          this.menuButtonHromZmenaDod.Checked = false;
          this.menuButtonHromZmenaDod.DropDown = false;
          this.menuButtonHromZmenaDod.Image = global::AspeClient.modulRealizace.Properties.Resources.hromadna_zmena_dodatku_1;
          this.menuButtonHromZmenaDod.IsSplited = false;
          this.menuButtonHromZmenaDod.MyEnabled = true;
          this.menuButtonHromZmenaDod.Name = "menuButtonHromZmenaDod";
          this.helpProvider.SetShowHelp(this.menuButtonHromZmenaDod, ((bool)(resources.GetObject("menuButtonHromZmenaDod.ShowHelp"))));
          this.menuButtonHromZmenaDod.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonHromZmenaDod.ToolBarButtonAkce = "ZMENA_TYPU";
          this.menuButtonHromZmenaDod.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonHromZmenaDod, resources.GetString("menuButtonHromZmenaDod.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonHromZmenaDod, resources.GetString("menuButtonHromZmenaDod.ToolTipTitle"));
          this.menuButtonHromZmenaDod.UseVisualStyleBackColor = true;
          // 
          // menuButtonHromZmenDod
          // 
          resources.ApplyResources(this.menuButtonHromZmenDod, "menuButtonHromZmenDod");
          this.menuButtonHromZmenDod.C1Command = null;
          this.menuButtonHromZmenDod.Checked = false;
          this.menuButtonHromZmenDod.DropDown = false;
          this.menuButtonHromZmenDod.IsSplited = false;
          this.menuButtonHromZmenDod.MyEnabled = true;
          this.menuButtonHromZmenDod.Name = "menuButtonHromZmenDod";
          this.helpProvider.SetShowHelp(this.menuButtonHromZmenDod, ((bool)(resources.GetObject("menuButtonHromZmenDod.ShowHelp"))));
          this.menuButtonHromZmenDod.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonHromZmenDod.ToolBarButtonAkce = "HromZmenDod";
          this.menuButtonHromZmenDod.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonHromZmenDod, resources.GetString("menuButtonHromZmenDod.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonHromZmenDod, resources.GetString("menuButtonHromZmenDod.ToolTipTitle"));
          this.menuButtonHromZmenDod.UseVisualStyleBackColor = true;
          // 
          // buttonPanel5
          // 
          this.buttonPanel5.AllowDrop = true;
          this.buttonPanel5.AssociatedSpliter = null;
          this.buttonPanel5.BackColor = System.Drawing.SystemColors.ControlLightLight;
          this.buttonPanel5.Buttons.Add(this.menuButtonTvorbaFaktur);
          resources.ApplyResources(this.buttonPanel5, "buttonPanel5");
          this.buttonPanel5.Index = 5;
          this.buttonPanel5.Name = "buttonPanel5";
          this.helpProvider.SetShowHelp(this.buttonPanel5, ((bool)(resources.GetObject("buttonPanel5.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel5, resources.GetString("buttonPanel5.ToolTipTitle"));
          // 
          // menuButtonTvorbaFaktur
          // 
          resources.ApplyResources(this.menuButtonTvorbaFaktur, "menuButtonTvorbaFaktur");
          this.menuButtonTvorbaFaktur.C1Command = null;
          this.menuButtonTvorbaFaktur.Checked = false;
          this.menuButtonTvorbaFaktur.DropDown = false;
          this.menuButtonTvorbaFaktur.Image = global::AspeClient.modulRealizace.Properties.Resources.tvorba_faktur;
          this.menuButtonTvorbaFaktur.IsSplited = false;
          this.menuButtonTvorbaFaktur.MyEnabled = true;
          this.menuButtonTvorbaFaktur.Name = "menuButtonTvorbaFaktur";
          this.helpProvider.SetShowHelp(this.menuButtonTvorbaFaktur, ((bool)(resources.GetObject("menuButtonTvorbaFaktur.ShowHelp"))));
          this.menuButtonTvorbaFaktur.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonTvorbaFaktur.ToolBarButtonAkce = "tvorba_faktur";
          this.menuButtonTvorbaFaktur.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonTvorbaFaktur, resources.GetString("menuButtonTvorbaFaktur.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonTvorbaFaktur, resources.GetString("menuButtonTvorbaFaktur.ToolTipTitle"));
          this.menuButtonTvorbaFaktur.UseVisualStyleBackColor = true;
          // 
          // buttonPanel6
          // 
          this.buttonPanel6.AllowDrop = true;
          this.buttonPanel6.AssociatedSpliter = null;
          this.buttonPanel6.BackColor = System.Drawing.SystemColors.ControlLightLight;
          this.buttonPanel6.Buttons.Add(this.menuButtonImpFaXC4);
          this.buttonPanel6.Buttons.Add(this.menuButtonImpFaOst);
          resources.ApplyResources(this.buttonPanel6, "buttonPanel6");
          this.buttonPanel6.Index = 6;
          this.buttonPanel6.Name = "buttonPanel6";
          this.helpProvider.SetShowHelp(this.buttonPanel6, ((bool)(resources.GetObject("buttonPanel6.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel6, resources.GetString("buttonPanel6.ToolTipTitle"));
          this.buttonPanel6.Load += new System.EventHandler(this.buttonPanel6_Load);
          // 
          // menuButtonImpFaXC4
          // 
          resources.ApplyResources(this.menuButtonImpFaXC4, "menuButtonImpFaXC4");
          this.menuButtonImpFaXC4.C1Command = null;
          this.menuButtonImpFaXC4.Checked = false;
          this.menuButtonImpFaXC4.DropDown = false;
          this.menuButtonImpFaXC4.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_30;
          this.menuButtonImpFaXC4.IsSplited = false;
          this.menuButtonImpFaXC4.MyEnabled = true;
          this.menuButtonImpFaXC4.Name = "menuButtonImpFaXC4";
          this.helpProvider.SetShowHelp(this.menuButtonImpFaXC4, ((bool)(resources.GetObject("menuButtonImpFaXC4.ShowHelp"))));
          this.menuButtonImpFaXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonImpFaXC4.ToolBarButtonAkce = "import_xc4";
          this.menuButtonImpFaXC4.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonImpFaXC4, resources.GetString("menuButtonImpFaXC4.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonImpFaXC4, resources.GetString("menuButtonImpFaXC4.ToolTipTitle"));
          this.menuButtonImpFaXC4.UseVisualStyleBackColor = true;
          // 
          // menuButtonImpFaOst
          // 
          resources.ApplyResources(this.menuButtonImpFaOst, "menuButtonImpFaOst");
          this.menuButtonImpFaOst.C1Command = this.c1CommandMenuImpFaOst;
          this.menuButtonImpFaOst.Checked = false;
          this.menuButtonImpFaOst.DropDown = true;
          this.menuButtonImpFaOst.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_34;
          this.menuButtonImpFaOst.IsSplited = false;
          this.menuButtonImpFaOst.MyEnabled = true;
          this.menuButtonImpFaOst.Name = "menuButtonImpFaOst";
          this.helpProvider.SetShowHelp(this.menuButtonImpFaOst, ((bool)(resources.GetObject("menuButtonImpFaOst.ShowHelp"))));
          this.menuButtonImpFaOst.ToolBarButton = AspeClient.Tools.ToolBarButton.AplikovatFiltr;
          this.menuButtonImpFaOst.ToolBarButtonAkce = null;
          this.menuButtonImpFaOst.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonImpFaOst, resources.GetString("menuButtonImpFaOst.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonImpFaOst, resources.GetString("menuButtonImpFaOst.ToolTipTitle"));
          this.menuButtonImpFaOst.UseVisualStyleBackColor = true;
          // 
          // c1CommandMenuImpFaOst
          // 
          this.c1CommandMenuImpFaOst.CommandLinks.Add(this.c1CommandLink3);
          this.c1CommandMenuImpFaOst.DropDown = true;
          this.c1CommandMenuImpFaOst.Name = "c1CommandMenuImpFaOst";
          // 
          // c1CommandLink3
          // 
          resources.ApplyResources(this.c1CommandLink3, "c1CommandLink3");
          // 
          // buttonPanel7
          // 
          this.buttonPanel7.AllowDrop = true;
          this.buttonPanel7.AssociatedSpliter = null;
          this.buttonPanel7.BackColor = System.Drawing.SystemColors.ControlLightLight;
          this.buttonPanel7.Buttons.Add(this.menuButtonExpFaXC4);
          this.buttonPanel7.Buttons.Add(this.menuButtonExpFaOst);
          resources.ApplyResources(this.buttonPanel7, "buttonPanel7");
          this.buttonPanel7.Index = 7;
          this.buttonPanel7.Name = "buttonPanel7";
          this.helpProvider.SetShowHelp(this.buttonPanel7, ((bool)(resources.GetObject("buttonPanel7.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel7, resources.GetString("buttonPanel7.ToolTipTitle"));
          this.buttonPanel7.Load += new System.EventHandler(this.buttonPanel7_Load);
          // 
          // menuButtonExpFaXC4
          // 
          resources.ApplyResources(this.menuButtonExpFaXC4, "menuButtonExpFaXC4");
          this.menuButtonExpFaXC4.C1Command = null;
          this.menuButtonExpFaXC4.Checked = false;
          this.menuButtonExpFaXC4.DropDown = false;
          this.menuButtonExpFaXC4.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_30;
          this.menuButtonExpFaXC4.IsSplited = false;
          this.menuButtonExpFaXC4.MyEnabled = true;
          this.menuButtonExpFaXC4.Name = "menuButtonExpFaXC4";
          this.helpProvider.SetShowHelp(this.menuButtonExpFaXC4, ((bool)(resources.GetObject("menuButtonExpFaXC4.ShowHelp"))));
          this.menuButtonExpFaXC4.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.menuButtonExpFaXC4.ToolBarButtonAkce = "export_xc4";
          this.menuButtonExpFaXC4.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonExpFaXC4, resources.GetString("menuButtonExpFaXC4.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonExpFaXC4, resources.GetString("menuButtonExpFaXC4.ToolTipTitle"));
          this.menuButtonExpFaXC4.UseVisualStyleBackColor = true;
          // 
          // menuButtonExpFaOst
          // 
          resources.ApplyResources(this.menuButtonExpFaOst, "menuButtonExpFaOst");
          this.menuButtonExpFaOst.C1Command = this.c1CommandMenuExpFaOst;
          this.menuButtonExpFaOst.Checked = false;
          this.menuButtonExpFaOst.DropDown = true;
          this.menuButtonExpFaOst.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_38;
          this.menuButtonExpFaOst.IsSplited = false;
          this.menuButtonExpFaOst.MyEnabled = true;
          this.menuButtonExpFaOst.Name = "menuButtonExpFaOst";
          this.helpProvider.SetShowHelp(this.menuButtonExpFaOst, ((bool)(resources.GetObject("menuButtonExpFaOst.ShowHelp"))));
          this.menuButtonExpFaOst.ToolBarButton = AspeClient.Tools.ToolBarButton.AplikovatFiltr;
          this.menuButtonExpFaOst.ToolBarButtonAkce = null;
          this.menuButtonExpFaOst.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonExpFaOst, resources.GetString("menuButtonExpFaOst.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonExpFaOst, resources.GetString("menuButtonExpFaOst.ToolTipTitle"));
          this.menuButtonExpFaOst.UseVisualStyleBackColor = true;
          // 
          // c1CommandMenuExpFaOst
          // 
          this.c1CommandMenuExpFaOst.CommandLinks.Add(this.c1CommandLink4);
          this.c1CommandMenuExpFaOst.DropDown = true;
          this.c1CommandMenuExpFaOst.Name = "c1CommandMenuExpFaOst";
          // 
          // c1CommandLink4
          // 
          resources.ApplyResources(this.c1CommandLink4, "c1CommandLink4");
          // 
          // c1CmdMenu
          // 
          this.c1CmdMenu.CommandLinks.Add(this.c1CmdLinkRozvazaniVarianta);
          this.c1CmdMenu.Name = "c1CmdMenu";
          resources.ApplyResources(this.c1CmdMenu, "c1CmdMenu");
          // 
          // c1CmdLinkRozvazaniVarianta
          // 
          this.c1CmdLinkRozvazaniVarianta.Command = this.c1CmdRozvazovaniVarianta;
          resources.ApplyResources(this.c1CmdLinkRozvazaniVarianta, "c1CmdLinkRozvazaniVarianta");
          // 
          // c1CmdRozvazovaniVarianta
          // 
          this.c1CmdRozvazovaniVarianta.Name = "c1CmdRozvazovaniVarianta";
          // 
          // panel3
          // 
          this.panel3.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
          resources.ApplyResources(this.panel3, "panel3");
          this.panel3.Controls.Add(this.lbZakZnacka);
          this.panel3.Controls.Add(this.lbZakNazev);
          this.panel3.Controls.Add(this.panel4);
          this.panel3.Name = "panel3";
          this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
          // 
          // lbZakZnacka
          // 
          this.lbZakZnacka.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.lbZakZnacka, "lbZakZnacka");
          this.lbZakZnacka.Name = "lbZakZnacka";
          this.helpProvider.SetShowHelp(this.lbZakZnacka, ((bool)(resources.GetObject("lbZakZnacka.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.lbZakZnacka, resources.GetString("lbZakZnacka.ToolTipTitle"));
          // 
          // lbZakNazev
          // 
          this.lbZakNazev.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(this.lbZakNazev, "lbZakNazev");
          this.lbZakNazev.Name = "lbZakNazev";
          this.helpProvider.SetShowHelp(this.lbZakNazev, ((bool)(resources.GetObject("lbZakNazev.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.lbZakNazev, resources.GetString("lbZakNazev.ToolTipTitle"));
          // 
          // panel4
          // 
          this.panel4.BackColor = System.Drawing.Color.Transparent;
          this.panel4.Controls.Add(this.checkBoxZobrazovatPolozkyRozpoctu);
          resources.ApplyResources(this.panel4, "panel4");
          this.panel4.Name = "panel4";
          this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
          // 
          // buttonPanel8
          // 
          this.buttonPanel8.AllowDrop = true;
          this.buttonPanel8.AssociatedSpliter = null;
          this.buttonPanel8.BackColor = System.Drawing.SystemColors.ControlLightLight;
          this.buttonPanel8.Buttons.Add(this.menuButtonFiltr);
          this.buttonPanel8.Buttons.Add(this.menuButtonFiltr2);
          resources.ApplyResources(this.buttonPanel8, "buttonPanel8");
          this.buttonPanel8.Index = -1;
          this.buttonPanel8.Name = "buttonPanel8";
          this.helpProvider.SetShowHelp(this.buttonPanel8, ((bool)(resources.GetObject("buttonPanel8.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel8, resources.GetString("buttonPanel8.ToolTipTitle"));
          // 
          // menuButtonFiltr
          // 
          resources.ApplyResources(this.menuButtonFiltr, "menuButtonFiltr");
          this.menuButtonFiltr.C1Command = null;
          this.menuButtonFiltr.Checked = false;
          this.menuButtonFiltr.DropDown = false;
          this.menuButtonFiltr.Image = global::AspeClient.modulRealizace.Properties.Resources.filtr;
          this.menuButtonFiltr.IsSplited = false;
          this.menuButtonFiltr.MyEnabled = true;
          this.menuButtonFiltr.Name = "menuButtonFiltr";
          this.helpProvider.SetShowHelp(this.menuButtonFiltr, ((bool)(resources.GetObject("menuButtonFiltr.ShowHelp"))));
          this.menuButtonFiltr.ToolBarButton = AspeClient.Tools.ToolBarButton.AplikovatFiltr;
          this.menuButtonFiltr.ToolBarButtonAkce = null;
          this.menuButtonFiltr.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonFiltr, resources.GetString("menuButtonFiltr.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonFiltr, resources.GetString("menuButtonFiltr.ToolTipTitle"));
          this.menuButtonFiltr.UseVisualStyleBackColor = true;
          this.menuButtonFiltr.Click += new System.EventHandler(this.menuButtonFiltr_Click);
          // 
          // menuButtonFiltr2
          // 
          resources.ApplyResources(this.menuButtonFiltr2, "menuButtonFiltr2");
          this.menuButtonFiltr2.C1Command = this.c1CommandMenu_Filter2;
          this.menuButtonFiltr2.Checked = false;
          this.menuButtonFiltr2.DropDown = true;
          this.menuButtonFiltr2.Image = global::AspeClient.modulRealizace.Properties.Resources.filtr_rozdil;
          this.menuButtonFiltr2.IsSplited = false;
          this.menuButtonFiltr2.MyEnabled = true;
          this.menuButtonFiltr2.Name = "menuButtonFiltr2";
          this.helpProvider.SetShowHelp(this.menuButtonFiltr2, ((bool)(resources.GetObject("menuButtonFiltr2.ShowHelp"))));
          this.menuButtonFiltr2.ToolBarButton = AspeClient.Tools.ToolBarButton.AplikovatFiltr;
          this.menuButtonFiltr2.ToolBarButtonAkce = null;
          this.menuButtonFiltr2.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.menuButtonFiltr2, resources.GetString("menuButtonFiltr2.ToolTip"));
          this.toolTip.SetToolTipTitle(this.menuButtonFiltr2, resources.GetString("menuButtonFiltr2.ToolTipTitle"));
          this.menuButtonFiltr2.UseVisualStyleBackColor = true;
          // 
          // c1CommandMenu_Filter2
          // 
          this.c1CommandMenu_Filter2.CommandLinks.Add(this.c1CommandLink6);
          this.c1CommandMenu_Filter2.DropDown = true;
          this.c1CommandMenu_Filter2.Name = "c1CommandMenu_Filter2";
          // 
          // c1CommandLink6
          // 
          resources.ApplyResources(this.c1CommandLink6, "c1CommandLink6");
          // 
          // buttonPanel9
          // 
          this.buttonPanel9.AllowDrop = true;
          this.buttonPanel9.AssociatedSpliter = null;
          this.buttonPanel9.BackColor = System.Drawing.SystemColors.ControlLightLight;
          this.buttonPanel9.Buttons.Add(this.but_referencovaneDokumenty);
          this.buttonPanel9.Buttons.Add(this.wfButton);
          resources.ApplyResources(this.buttonPanel9, "buttonPanel9");
          this.buttonPanel9.Index = 8;
          this.buttonPanel9.Name = "buttonPanel9";
          this.helpProvider.SetShowHelp(this.buttonPanel9, ((bool)(resources.GetObject("buttonPanel9.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this.buttonPanel9, resources.GetString("buttonPanel9.ToolTipTitle"));
          // 
          // but_referencovaneDokumenty
          // 
          resources.ApplyResources(this.but_referencovaneDokumenty, "but_referencovaneDokumenty");
          this.but_referencovaneDokumenty.C1Command = null;
          this.but_referencovaneDokumenty.Checked = false;
          this.but_referencovaneDokumenty.DropDown = false;
          this.but_referencovaneDokumenty.Image = global::AspeClient.modulRealizace.Properties.Resources.dms;
          this.but_referencovaneDokumenty.IsSplited = false;
          this.but_referencovaneDokumenty.MyEnabled = true;
          this.but_referencovaneDokumenty.Name = "but_referencovaneDokumenty";
          this.but_referencovaneDokumenty.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.but_referencovaneDokumenty.ToolBarButtonAkce = "RefDok";
          this.but_referencovaneDokumenty.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTipTitle(this.but_referencovaneDokumenty, resources.GetString("but_referencovaneDokumenty.ToolTipTitle"));
          this.but_referencovaneDokumenty.UseVisualStyleBackColor = true;
          // 
          // wfButton
          // 
          resources.ApplyResources(this.wfButton, "wfButton");
          this.wfButton.C1Command = null;
          this.wfButton.Checked = false;
          this.wfButton.DropDown = false;
          this.wfButton.Image = global::AspeClient.modulRealizace.Properties.Resources.apse_ikony_wf;
          this.wfButton.IsSplited = false;
          this.wfButton.MyEnabled = true;
          this.wfButton.Name = "wfButton";
          this.wfButton.Tag = "";
          this.wfButton.ToolBarButton = AspeClient.Tools.ToolBarButton.PrevzitPolozkyZRozpoctu;
          this.wfButton.ToolBarButtonAkce = "WF";
          this.wfButton.ToolBarButtonAkceSlider = null;
          this.toolTip.SetToolTip(this.wfButton, resources.GetString("wfButton.ToolTip"));
          this.toolTip.SetToolTipTitle(this.wfButton, resources.GetString("wfButton.ToolTipTitle"));
          this.wfButton.UseVisualStyleBackColor = true;
          // 
          // modulRealizaceControl
          // 
          this.DoubleBuffered = true;
          this.Name = "modulRealizaceControl";
          this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
          this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
          this.LevyPanel.ResumeLayout(false);
          this.tcPravy.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
          this.c1CommandDockAspe.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
          this.MenuPanel.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
          this.tcLevy.ResumeLayout(false);
          this.tabPageCerpani.ResumeLayout(false);
          this.tabPageFakturace.ResumeLayout(false);
          this.tabPageVpravo_Seznam.ResumeLayout(false);
          this.panel3.ResumeLayout(false);
          this.panel4.ResumeLayout(false);
          this.ResumeLayout(false);
      }
	}
}
