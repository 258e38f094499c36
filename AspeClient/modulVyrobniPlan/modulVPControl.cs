/*
 * Hosts the production plan module: a left tab control holds the overview and construction trees,
 * and a right tab control holds the summary, list, detail and controlling views. `StartModul`
 * fills shared static state in `GlobalObj` (read-only flag, server module references, currency
 * symbol, TA), loads data through a `VPThread` callback and then wires tree and toolbar events.
 * `StopModul` saves, detaches those same handlers, releases the server modules and resets that
 * state. A tree selection lands in `GlobalObj.selectedStavba` or `GlobalObj.selectedObjekt`, and
 * the right-hand views, toolbar and menu buttons read it from there. Before a node, tab or reload
 * change, the detail and controlling views are asked to save, and a failed save blocks the change.
 * `refreshData` reloads and reselects with the tree handlers detached, so the selection is
 * restored without running those checks again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;

using Crownwood.Magic.Controls;

using AspeServer.Interface;

using AspeSdilene.Enums;

using AspeClient.modulVyrobniPlan.Stromy;
using AspeClient.modulVyrobniPlan.Udaje;
using AspeClient.modulVyrobniPlan.Controlling;

using ToolBarButton = AspeClient.Tools.ToolBarButton;
using EU = AspeClient.modulVyrobniPlan.GlobalObj.Zakladani_Typ_Varianta;


namespace AspeClient.modulVyrobniPlan
{
    /// <summary>
    /// Summary description for modulVPControl.
    /// </summary>
    public class modulVPControl : AspeControl, IAspeModul
    {
        #region -------------------- constructors --------------------

        /// <summary>
        /// Only builds the designer layout. Module data, icons, shared state and most event hookups
        /// come later, from `StartModul`.
        /// </summary>
        public modulVPControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
        }

        #endregion

        #region -------------------- properties + public atributes --------------------

        /// <summary>
        /// Constant module type. The getter returns the same value whatever the control's state.
        /// </summary>
        public TYP_MODULU TypModulu
        {
            get { return TYP_MODULU.VyrobniPlan; }
        }

        #endregion
        #region -------------------- private atributes --------------------

        private System.ComponentModel.Container components;
        /// <summary>
        /// Created by `NactiIkony` during `StartModul` and disposed in `StopModul`, so it is null
        /// before a start and after a stop.
        /// </summary>
        private ImageList imageListContext;
        private System.Windows.Forms.TabPage tabVPSouhrn;
        private System.Windows.Forms.TabPage tabVPSeznam;
        private System.Windows.Forms.TabPage tabVPDetail;
        /// <summary>
        /// Left tab control. The overview page is index 0 and the construction page is index 1, by
        /// the order of `AddRange` in `InitializeComponent`. Its selection decides
        /// `GlobalObj.typZobrazeni`.
        /// </summary>
        private TabControlCrown tcLevy;
        /// <summary>
        /// Time-axis commands. Each one carries its `GlobalObj.CasovaJednotka` in `UserData`, set
        /// in `StartModul`, and all three share the click handler `zmenaZobrazeni_Click`.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdMesice;
        private C1.Win.C1Command.C1Command c1CmdCtvrtleti;
        private C1.Win.C1Command.C1Command c1CmdRoky;
        private C1.Win.C1Command.C1CommandLink c1ComLinkMesice;
        private C1.Win.C1Command.C1CommandLink c1ComLinkCtvrtleti;
        private C1.Win.C1Command.C1CommandLink c1ComLinkRoky;
        private Crownwood.Magic.Controls.TabPage tabVPPrehled;
        private Crownwood.Magic.Controls.TabPage tabVPStavba;
        private ucPrehled ucPrehled1;
        private ucStavba ucStavba1;
        private ucSeznam ucSeznam1;
        private ucSouhrn ucSouhrn1;
        private ucDetail ucDetail1;
        /// <summary>
        /// Shared timer for deferred work, either a layout nudge (`tmr_Tick`) or a summary display
        /// (`tmr_Tick2`). Both handlers stop it and set it to null, so null means nothing is
        /// pending.
        /// </summary>
        private Timer tmr;
        private ucControlling ucControlling1;
        private System.Windows.Forms.TabPage tabControlling;
        /// <summary>
        /// Menu panel with the three time-unit buttons. Each is bound to its C1 command, and
        /// `zmenaZobrazeni_Click` keeps their `Checked` state in step with the commands.
        /// </summary>
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel1;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonMesic;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonCtvrtleti;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonRok;
        /// <summary>
        /// Menu panel with the four action buttons. Their `ToolBarButtonAkce` strings are the keys
        /// `provedAkci` switches on, and `NastavMenuButtony` sets whether each is enabled.
        /// </summary>
        private AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel2;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonVazbaSubdodavky;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonsetTA;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonsetPlan;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonpruvodceTA;

        /// <summary>
        /// Set by `nactiData` from `GlobalObj.NactiDataProPrehled`. `StartModul` reads it to decide
        /// whether to fall back to a full update.
        /// </summary>
        private bool dataLoadingSucces;
        /// <summary>
        /// Node type of the update about to run. `ucPrehled1_Aktualizace` sets it just before
        /// starting `provedAktualizaci`, and `Neurcen` means no project or variant restriction.
        /// </summary>
        private TYP_UZLU _typ_uzlu;

        #endregion

        #region Local event argument structs

        /// <summary>
        /// Signature of the selection notification raised from `ucPrehled1_NodeSelected`.
        /// </summary>
        public delegate void ObsluhaUdalostiVyberAspe(object zdroj, AspeClient.modulAspe.ArgumentyEventuVyberuAspe e);

        #endregion
        #region -------------------- public events --------------------

        /// <summary>
        /// Raised after each selection in the overview tree. It carries the selected node's variant
        /// code and type, or -1 and false when nothing is selected. Having no subscriber is
        /// allowed.
        /// </summary>
        public event ObsluhaUdalostiVyberAspe ObsluhaVyberuAspe;

        #endregion
        #region -------------------- clean up --------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only designer components are released here. Shared state, toolbar hookups and
            // licences are undone by `StopModul`, not by `Dispose`.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region -------------------- IAspeModul implementation --------------------

        /// <summary>
        /// The interface members are implemented explicitly and only forward to the `AspeControl`
        /// base, so the module exposes the base panels and tab controls unchanged.
        /// </summary>
        Panel IAspeModul.ZalozkaVlevo
        {
            get { return base.ZalozkaVlevo; }
        }

        System.Windows.Forms.TabPage[] IAspeModul.ZalozkyVpravo
        {
            get { return base.ZalozkyVpravo; }
        }

        AspeBaseTabControl IAspeModul.PravyTabControl
        {
            get { return base.PravyTabControl; }
        }

        /// <summary>
        /// The setter forwards too, so whoever holds the interface can replace the main tab control
        /// the base class uses.
        /// </summary>
        AspeBaseTabControl IAspeModul.TabControlHlavni
        {
            get { return base.TabControlHlavni; }
            set { base.TabControlHlavni = value; }
        }

        #endregion
        #region -------------------- public methods --------------------

        /// <summary>
        /// Returns false only when a stop was requested while data loaded. If startup throws, the
        /// `finally` block still applies the toolbar state and the exception then propagates
        /// without reaching `NastavMenuButtony`.
        /// </summary>
        public bool StartModul(object parametr)
        {
            this.ucSeznam1.Visible = false;
            try
            {
                // The flag is cleared before loading, so only a request made during this start can
                // stop the module below.
                GlobalObj.vyvolejStopModul = false;

                // Without the `VP_edit` role in the mode set by `rezim`, the module runs
                // read-only.
                GlobalObj.readOnly = !(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("VP_edit",
                    ConfigurationSettings.AppSettings["rezim"]);

                // The display always starts as the overview, which matches the left tab selection
                // made below.
                GlobalObj.typZobrazeni = GlobalObj.TypZobrazeni.Prehled;
                // The server module references are stored globally. Later calls in this control go
                // through `GlobalObj.modulVyrobniPlanI`, and `StopModul` releases both modules.
                GlobalObj.modulAspeI = SdileneObjekty.ModulASPESpravce.VratModulAspe();
                GlobalObj.modulVyrobniPlanI = SdileneObjekty.ModulASPESpravce.VratModulVyrobniPlan();

                //nactu parametry
                DataSet dsGP = SdileneObjekty.ModulASPESpravce.VratGParam();
                // The currency symbol is taken only when the column holds a string. A null value
                // keeps the previous symbol.
                if (dsGP != null && dsGP.Tables.Count > 0 && dsGP.Tables[0].Rows.Count > 0 && dsGP.Tables[0].Rows[0]["Mena"] is string)
                {
                    GlobalObj.sMenaZnacka = ((string)dsGP.Tables[0].Rows[0]["Mena"]).Trim();
                }

                //aktivace záložek
                this.tcPravy.SelectedIndex = 1;
                // The same delegate targets are attached again in the `finally` block, so the
                // handlers end up attached exactly once even if one of the selections throws.
                this.tcLevy.OnPovolSelectZalozky -= new TabControlCrown.PovolSelectZalozky(tcLevy_OnPovolSelectZalozky);
                this.tcLevy.SelectionChanged -= new System.EventHandler(this.tcLevy_SelectionChanged);
                try
                {
                    // Selecting index 1 and then 0 makes the left control pass through both pages
                    // and end on the overview. The permission and selection handlers are detached
                    // first because the permission check refuses any switch while nothing is
                    // selected.
                    this.tcLevy.SelectedIndex = 1;
                    this.tcLevy.SelectedIndex = 0;
                }
                finally
                {
                    this.tcLevy.OnPovolSelectZalozky += new TabControlCrown.PovolSelectZalozky(tcLevy_OnPovolSelectZalozky);
                    this.tcLevy.SelectionChanged += new System.EventHandler(this.tcLevy_SelectionChanged);
                }

                //kontrola nastaveni TA -> pruvodce nastavenim
                if (dsGP.Tables[0].Rows[0]["TA"] == System.DBNull.Value)
                {
                    PruvodceNastavenim(false);
                }

                // The code after this reads `dataLoadingSucces`, so it relies on `Start` returning
                // only after `nactiData` has run. The callback signals completion through
                // `GlobalObj.vpThread`, so the field must stay set until `Start` returns.
                GlobalObj.vpThread = new VPThread(new BackOperationThread.OperaceCallBack(this.nactiData));
                GlobalObj.vpThread.Start(StringResource.GetString("strLoadingDataVP"));
                GlobalObj.vpThread = null;

                // `vyvolejStopModul` can be set while the data loads. The module then stops
                // itself, reports failure to the caller and skips the layout steps below.
                if (GlobalObj.vyvolejStopModul)
                {
                    this.StopModul();
                    return false;
                }

                // A failed initial load falls back to a full update. Null arguments make the
                // handler ask the user first and update with no node restriction.
                if (!this.dataLoadingSucces)
                {
                    this.ucPrehled1_Aktualizace(null, null);
                }

                // Creates `imageListContext` and the time-unit command images. `StopModul`
                // disposes the list again.
                this.NactiIkony();
                // Builds the overview tree from the loaded data. `refreshData` calls the same
                // method with true.
                this.ucPrehled1.ZobrazPrehled(false);
                this.ucSeznam1.Init();
                // The list is initialised first and only then scrolled to TA, so the scroll range
                // exists when the value is set.
                this.ucSeznam1.SetHScrollBarValue(GlobalObj.TA);
                this.ucDetail1.NudValue = GlobalObj.TA.Year;
                // The years are set from TA first. `nactiNastaveni` then overrides them with saved
                // values when they exist.
                this.ucSouhrn1.NudValue = GlobalObj.TA.Year;
                //pro nastaveni kalendare VP v panelu Souhrn budu potrebovat aktualni hodnotu z detailu VP, takže to musim načíst.
                nactiNastaveni();

                // The first layout adjustment waits 50 ms so it runs after the module is shown.
                // `tmr_Tick` clears the field afterwards.
                if (this.tmr == null)
                {
                    this.tmr = new Timer();
                    this.tmr.Interval = 50;
                    this.tmr.Enabled = true;
                    this.tmr.Tick += new EventHandler(tmr_Tick);
                }
                // When a timer already existed, this restarts it with the interval and handler it
                // already had. Only a newly created timer gets the 50 ms layout handler.
                tmr.Start();
            }
            finally
            {
                // Toolbar state and event hookups are in `finally`, so they are applied even if
                // startup throws.
                SdileneObjekty.AppToolBar.EnableAllToolBarButtons(true);

                // Read-only mode turns the editing buttons off after the blanket enable above, so
                // swapping these two steps would leave every button active.
                if (GlobalObj.readOnly)
                {
                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Insert, false);
                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Delete, false);
                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save, false);
                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Preferences, false);
                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Akce, false);
                }
                else
                {
                    // With no construction selected, Save stays enabled. Otherwise the selected
                    // node's write right decides.
                    SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save,
                        GlobalObj.selectedStavba != null
                        ? GlobalObj.selectedStavba.zapis
                        : true);
                }

                // The time unit is stored in each command's `UserData`. `zmenaZobrazeni_Click`
                // casts it back, so it must be assigned before the first click.
                this.c1CmdRoky.UserData = GlobalObj.CasovaJednotka.Rok;
                this.c1CmdMesice.UserData = GlobalObj.CasovaJednotka.Mesic;
                this.c1CmdCtvrtleti.UserData = GlobalObj.CasovaJednotka.Ctvrtleti;

                // Handlers are attached only on a normal start. On the stop path `StopModul` has
                // already run, and attaching here would leave handlers live on a stopped module.
                if (!GlobalObj.vyvolejStopModul)
                {
                    this.ucPrehled1.AfterTreeChanged += new ucPrehled.OnTreeChanged(this.ucPrehled1_AfterTreeChanged);
                    this.ucPrehled1.NodeSelected += new ucPrehled.OnNodeSelected(this.ucPrehled1_NodeSelected);
                    this.ucPrehled1.Aktualizace += new ucPrehled.OnAktualizace(this.ucPrehled1_Aktualizace);
                    this.ucPrehled1.BeforeNodeSelect += new ucPrehled.OnBeforeNodeSelect(this.ucPrehled1_BeforeNodeSelect);
                    this.ucPrehled1.VisibleStatesChanged += new ucPrehled.OnVisibleStatesChanged(this.ucPrehled1_VisibleStatesChanged);

                    this.ucStavba1.AfterTreeChanged += new ucStavba.OnTreeChanged(this.ucStavba1_AfterTreeChanged);
                    this.ucStavba1.BeforeNodeSelect += new ucStavba.OnBeforeNodeSelect(this.ucStavba1_BeforeNodeSelect);
                    // The construction tree's update request goes to the same handler as the
                    // overview's, so both trees share one update path.
                    this.ucStavba1.Aktualizace += new ucStavba.OnAktualizace(this.ucPrehled1_Aktualizace);

                    // The application toolbar is shared, so these two handlers must come off in
                    // `StopModul`, which removes the same delegate targets.
                    SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += new ToolBarInterpret.ToolBarButtonClicked(this.AppToolBar_OnToolBarButtonClickedEvent);
                    SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += new ToolBarInterpret.ToolBarButonMenuExpanding(this.AppToolBar_OnToolBarButtonMenuExpandingEvent);
                }
                // The list is hidden at the start of `StartModul` and shown again only once
                // startup is complete.
                this.ucSeznam1.Visible = true;
            }
            // With null, the menu buttons are worked out from the current selection and rights.
            // This line is reached only when startup finished without a stop request or an
            // exception.
            this.NastavMenuButtony(null);
            return true;
        }

        public void StopModul()
        {
            // Pending edits are saved and the tree is written out before the handlers are detached
            // and the tree is cleared.
            this.ucDetail1.SaveData(true);
            this.ucControlling1.SaveData(true);

            // The tree is written out before `SmazStrom` clears it, so the saved state still holds
            // every node.
            this.ucPrehled1.ZapisStromDoXML();
            // Stores the two year selectors. `nactiNastaveni` reads the same keys back on the next
            // start.
            this.ulozNastaveni();

            if (imageListContext != null)
            {
                imageListContext.Dispose();
                imageListContext = null;
            }
            imageListContext = null;

            // Each removal uses a new delegate, but removal matches by target and method, so these
            // lines undo the additions made in `StartModul`.
            this.ucPrehled1.AfterTreeChanged -= new ucPrehled.OnTreeChanged(this.ucPrehled1_AfterTreeChanged);
            this.ucPrehled1.NodeSelected -= new ucPrehled.OnNodeSelected(this.ucPrehled1_NodeSelected);
            this.ucPrehled1.Aktualizace -= new ucPrehled.OnAktualizace(this.ucPrehled1_Aktualizace);
            this.ucPrehled1.BeforeNodeSelect -= new ucPrehled.OnBeforeNodeSelect(this.ucPrehled1_BeforeNodeSelect);
            this.ucPrehled1.VisibleStatesChanged -= new ucPrehled.OnVisibleStatesChanged(this.ucPrehled1_VisibleStatesChanged);

            this.ucStavba1.AfterTreeChanged -= new ucStavba.OnTreeChanged(this.ucStavba1_AfterTreeChanged);
            this.ucStavba1.BeforeNodeSelect -= new ucStavba.OnBeforeNodeSelect(this.ucStavba1_BeforeNodeSelect);
            this.ucStavba1.Aktualizace -= new ucStavba.OnAktualizace(this.ucPrehled1_Aktualizace);

            SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= new ToolBarInterpret.ToolBarButtonClicked(this.AppToolBar_OnToolBarButtonClickedEvent);
            SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= new ToolBarInterpret.ToolBarButonMenuExpanding(this.AppToolBar_OnToolBarButtonMenuExpandingEvent);

            // The tree is cleared only after its handlers are gone, so clearing it does not call
            // back into this module.
            this.ucPrehled1.SmazStrom();

            (SdileneObjekty.ModulASPESpravce as ILicence).OdhlasLicenciModulu(ModulyHWKlice.VyrobniPlan);

            // The server modules obtained in `StartModul` are released after the module licence
            // has been returned.
            SdileneObjekty.ModulASPESpravce.UvolniModulAspe();
            SdileneObjekty.ModulASPESpravce.UvolniModulVyrobniPlan();
            // The shared static state is reset so the next start does not see data or a selection
            // from this session.
            GlobalObj.typZobrazeni = GlobalObj.TypZobrazeni.Prehled;
            GlobalObj.dsPrehled = null;
            GlobalObj.dsStavba = null;
            GlobalObj.dsSubdodavky = null;
            GlobalObj.dsKrivky = null;
            GlobalObj.dsCerpani = null;
            GlobalObj.viditelneStavby = null;
            GlobalObj.viditelneObjekty = null;
            GlobalObj.selectedStavba = null;
            GlobalObj.selectedObjekt = null;
        }

        /// <summary>
        /// Returns the element behind the current selection for the summary and controlling views.
        /// The branch follows `GlobalObj.typZobrazeni`, not the active tab. In the overview display
        /// with no selected construction, the selected object is still tried.
        /// </summary>
        public override IPrvek Aktualni_IPrvek()
        {
            IPrvek iprvek = null;
            if ((GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Prehled) && (GlobalObj.selectedStavba != null))
            {
                // Variants are looked up by variant code and other nodes by tree code. In the
                // construction display the selected object decides. With no selection, the result
                // is null.
                if (GlobalObj.selectedStavba.typDatUzlu == TYP_UZLU.Varianta)
                {
                    iprvek = GlobalObj.modulVyrobniPlanI.VratIPrvek(GlobalObj.selectedStavba.kodVarianty, GlobalObj.selectedStavba.typDatUzlu);
                }
                else
                {
                    iprvek = GlobalObj.modulVyrobniPlanI.VratIPrvek(GlobalObj.selectedStavba.kodRStrom, GlobalObj.selectedStavba.typDatUzlu);
                }
            }
            else if (GlobalObj.selectedObjekt != null)
            {
                iprvek = GlobalObj.modulVyrobniPlanI.VratIPrvek(GlobalObj.selectedObjekt.kodRStrom, GlobalObj.selectedObjekt.typDatUzlu);
            }
            return iprvek;
        }

        /// <summary>
        /// Decides whether the right-hand tab control may switch to `tp`. Each tab matches at most
        /// one of the checks below. A tab with no check of its own, such as the list, is allowed
        /// once both saves succeed.
        /// </summary>
        public bool LzePrepnoutNaZalozku(System.Windows.Forms.TabPage tp)
        {
            bool result = true;
            // `|` rather than `||` makes both views attempt their save even when the first one
            // fails. When the tab or the selected construction is null, the short-circuit skips
            // both saves.
            if (tp == null || GlobalObj.selectedStavba == null
                || !this.ucDetail1.SaveData(true) | !this.ucControlling1.SaveData(true))
            {
                return false;
            }
            if (tp == this.tabControlling)
            {
                // Controlling is available only from the construction tab, for orders and
                // calculations whose variant qualifies. A licence must also be obtained for it.
                result = (this.tcLevy.SelectedTab == this.tabVPStavba)
                    && (GlobalObj.selectedStavba.typStavby == Zakazky_typ_stav.objednavka ||
                        GlobalObj.selectedStavba.typStavby == Zakazky_typ_stav.kalkulace)
                    && GlobalObj.modulVyrobniPlanI.JeVariantaProControlling(GlobalObj.selectedStavba.kodVarianty);
                if (result)
                {
                    if (!HWKlice.PrihlasLicenciModulu(ModulyHWKlice.Controlling))
                    {
                        MessageBox.Show(StringResource.GetString("strLicProControlling"));
                        result = false;
                    }
                }
            }
            // The summary needs a selected variant, and it is not offered while the construction
            // tab is active on the left.
            if (tp == this.tabVPSouhrn)
            {
                result = (this.tcLevy.SelectedTab != this.tabVPStavba) && (GlobalObj.selectedStavba.typDatUzlu == TYP_UZLU.Varianta);
            }
            // The detail tab depends only on the read right of the selected construction. A node
            // without read access cannot open it.
            if (tp == this.tabVPDetail)
            {
                result = GlobalObj.selectedStavba.cteni;
            }
            // When a switch is allowed away from the controlling tab, its data is cleared.
            if (result && this.tcPravy.SelectedTab == this.tabControlling)
            {
                this.ucControlling1.ClearData();
            }
            return result;
        }

        /// <summary>
        /// Returns true only when both views report a successful save.
        /// </summary>
        public bool SaveData()
        {
            // `&` rather than `&&`, so the controlling view saves even when the detail view fails.
            return this.ucDetail1.SaveData(true) & this.ucControlling1.SaveData(true);
        }

        #endregion
        #region -------------------- private methods --------------------

        /// <summary>
        /// The order of these calls fixes each image's index in `imageListContext`, from 0 for
        /// `icAkce` to 6 for `plus`. Anything that picks these images by index relies on that
        /// order.
        /// </summary>
        private void NactiIkony()
        {
            this.imageListContext = new ImageList();
            this.imageListContext.Images.Add(AspeClient.Tools.Resource.VratIkonu("modulAspe", "icAkce"));
            this.imageListContext.Images.Add(AspeClient.Tools.Resource.VratIkonu("modulAspe", "icNovy"));
            this.imageListContext.Images.Add(AspeClient.Tools.Resource.VratIkonu("modulAspe", "icOdstranit"));
            this.imageListContext.Images.Add(AspeClient.Tools.Resource.VratIkonu("modulAspe", "icNavrat"));
            this.imageListContext.Images.Add(SdileneObjekty.VratImage("node"));
            this.imageListContext.Images.Add(SdileneObjekty.VratImage("minus"));
            this.imageListContext.Images.Add(SdileneObjekty.VratImage("plus"));
            this.c1CmdMesice.Image = (Image)AspeClient.Tools.Resource.VratBitmapu("resource_PS", "obrGrafMesic");
            this.c1CmdCtvrtleti.Image = (Image)AspeClient.Tools.Resource.VratBitmapu("resource_PS", "obrGrafKvartal");
            this.c1CmdRoky.Image = (Image)AspeClient.Tools.Resource.VratBitmapu("resource_PS", "obrGrafTyden");
        }

        /// <summary>
        /// Designer-generated layout. It creates the views, places them on the left and right tab
        /// controls, and hooks the events that stay attached for the control's lifetime: right tab
        /// selection, list refresh, closing of addenda, time-unit clicks, left tab permission and
        /// selection, and construction node selection. The remaining tree and toolbar handlers are
        /// attached in `StartModul`.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(modulVPControl));
            this.tabVPSeznam = new System.Windows.Forms.TabPage();
            this.ucSeznam1 = new AspeClient.modulVyrobniPlan.Udaje.ucSeznam();
            this.tabVPDetail = new System.Windows.Forms.TabPage();
            this.ucDetail1 = new AspeClient.modulVyrobniPlan.Udaje.ucDetail();
            this.tabVPSouhrn = new System.Windows.Forms.TabPage();
            this.ucSouhrn1 = new AspeClient.modulVyrobniPlan.Udaje.ucSouhrn();
            this.tcLevy = new AspeClient.Tools.TabControlCrown();
            this.tabVPPrehled = new Crownwood.Magic.Controls.TabPage();
            this.ucPrehled1 = new AspeClient.modulVyrobniPlan.Stromy.ucPrehled();
            this.tabVPStavba = new Crownwood.Magic.Controls.TabPage();
            this.ucStavba1 = new AspeClient.modulVyrobniPlan.Stromy.ucStavba();
            this.c1CmdMesice = new C1.Win.C1Command.C1Command();
            this.c1CmdCtvrtleti = new C1.Win.C1Command.C1Command();
            this.c1CmdRoky = new C1.Win.C1Command.C1Command();
            this.c1ComLinkMesice = new C1.Win.C1Command.C1CommandLink();
            this.c1ComLinkCtvrtleti = new C1.Win.C1Command.C1CommandLink();
            this.c1ComLinkRoky = new C1.Win.C1Command.C1CommandLink();
            this.tabControlling = new System.Windows.Forms.TabPage();
            this.ucControlling1 = new AspeClient.modulVyrobniPlan.Controlling.ucControlling();
            this.buttonPanel1 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonMesic = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonCtvrtleti = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonRok = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.buttonPanel2 = new AspeClient.SdileneCtrls.MenuControl.ButtonPanel();
            this.menuButtonVazbaSubdodavky = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonsetTA = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonsetPlan = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonpruvodceTA = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.LevyPanel.SuspendLayout();
            this.tcPravy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            this.MenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabVPSeznam.SuspendLayout();
            this.tabVPDetail.SuspendLayout();
            this.tabVPSouhrn.SuspendLayout();
            this.tcLevy.SuspendLayout();
            this.tabVPPrehled.SuspendLayout();
            this.tabVPStavba.SuspendLayout();
            this.tabControlling.SuspendLayout();
            this.SuspendLayout();
            // 
            // LevyPanel
            // 
            resources.ApplyResources(this.LevyPanel, "LevyPanel");
            this.LevyPanel.Controls.Add(this.tcLevy);
            this.errorProvider.SetError(this.LevyPanel, resources.GetString("LevyPanel.Error"));
            this.helpProvider.SetHelpKeyword(this.LevyPanel, resources.GetString("LevyPanel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.LevyPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("LevyPanel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.LevyPanel, resources.GetString("LevyPanel.HelpString"));
            this.errorProvider.SetIconAlignment(this.LevyPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("LevyPanel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.LevyPanel, ((int)(resources.GetObject("LevyPanel.IconPadding"))));
            this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
            this.toolTip.SetToolTip(this.LevyPanel, resources.GetString("LevyPanel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
            // 
            // tcPravy
            // 
            resources.ApplyResources(this.tcPravy, "tcPravy");
            this.errorProvider.SetError(this.tcPravy, resources.GetString("tcPravy.Error"));
            this.helpProvider.SetHelpKeyword(this.tcPravy, resources.GetString("tcPravy.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tcPravy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tcPravy.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tcPravy, resources.GetString("tcPravy.HelpString"));
            this.errorProvider.SetIconAlignment(this.tcPravy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tcPravy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tcPravy, ((int)(resources.GetObject("tcPravy.IconPadding"))));
            this.tcPravy.SelectedIndex = 0;
            this.tcPravy.SelectedTab = this.tabVPSouhrn;
            this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
            this.tcPravy.TabPages.AddRange(new System.Windows.Forms.TabPage[] {
            this.tabVPSouhrn,
            this.tabVPSeznam,
            this.tabVPDetail,
            this.tabControlling});
            this.toolTip.SetToolTip(this.tcPravy, resources.GetString("tcPravy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
            this.tcPravy.SelectedIndexChanged += new System.EventHandler(this.tcPravy_SelectionChanged);
            // 
            // c1CommandDockAspe
            // 
            resources.ApplyResources(this.c1CommandDockAspe, "c1CommandDockAspe");
            this.errorProvider.SetError(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.Error"));
            this.helpProvider.SetHelpKeyword(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1CommandDockAspe, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1CommandDockAspe.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1CommandDockAspe, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1CommandDockAspe.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1CommandDockAspe, ((int)(resources.GetObject("c1CommandDockAspe.IconPadding"))));
            this.helpProvider.SetShowHelp(this.c1CommandDockAspe, ((bool)(resources.GetObject("c1CommandDockAspe.ShowHelp"))));
            this.toolTip.SetToolTip(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTipTitle"));
            // 
            // c1CommandHolderAspe
            // 
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdMesice);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdCtvrtleti);
            this.c1CommandHolderAspe.Commands.Add(this.c1CmdRoky);
            this.c1CommandHolderAspe.UIStrings.Content = ((string[])(resources.GetObject("c1CommandHolderAspe.UIStrings.Content")));
            // 
            // c1ToolBarModulu
            // 
            resources.ApplyResources(this.c1ToolBarModulu, "c1ToolBarModulu");
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkMesice);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkCtvrtleti);
            this.c1ToolBarModulu.CommandLinks.Add(this.c1ComLinkRoky);
            this.errorProvider.SetError(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.Error"));
            this.helpProvider.SetHelpKeyword(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1ToolBarModulu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1ToolBarModulu.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1ToolBarModulu, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1ToolBarModulu.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1ToolBarModulu, ((int)(resources.GetObject("c1ToolBarModulu.IconPadding"))));
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
            this.toolTip.SetToolTip(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
            // 
            // MenuPanel
            // 
            resources.ApplyResources(this.MenuPanel, "MenuPanel");
            this.MenuPanel.Controls.Add(this.buttonPanel2);
            this.MenuPanel.Controls.Add(this.buttonPanel1);
            this.errorProvider.SetError(this.MenuPanel, resources.GetString("MenuPanel.Error"));
            this.helpProvider.SetHelpKeyword(this.MenuPanel, resources.GetString("MenuPanel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.MenuPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("MenuPanel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.MenuPanel, resources.GetString("MenuPanel.HelpString"));
            this.errorProvider.SetIconAlignment(this.MenuPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("MenuPanel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.MenuPanel, ((int)(resources.GetObject("MenuPanel.IconPadding"))));
            this.helpProvider.SetShowHelp(this.MenuPanel, ((bool)(resources.GetObject("MenuPanel.ShowHelp"))));
            this.toolTip.SetToolTip(this.MenuPanel, resources.GetString("MenuPanel.ToolTip"));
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
            this.toolTip.ShowAlways = true;
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // tabVPSeznam
            // 
            resources.ApplyResources(this.tabVPSeznam, "tabVPSeznam");
            this.tabVPSeznam.Controls.Add(this.ucSeznam1);
            this.errorProvider.SetError(this.tabVPSeznam, resources.GetString("tabVPSeznam.Error"));
            this.helpProvider.SetHelpKeyword(this.tabVPSeznam, resources.GetString("tabVPSeznam.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabVPSeznam, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabVPSeznam.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabVPSeznam, resources.GetString("tabVPSeznam.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabVPSeznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabVPSeznam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabVPSeznam, ((int)(resources.GetObject("tabVPSeznam.IconPadding"))));
            this.tabVPSeznam.Name = "tabVPSeznam";
            this.helpProvider.SetShowHelp(this.tabVPSeznam, ((bool)(resources.GetObject("tabVPSeznam.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabVPSeznam, resources.GetString("tabVPSeznam.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabVPSeznam, resources.GetString("tabVPSeznam.ToolTipTitle"));
            // 
            // ucSeznam1
            // 
            resources.ApplyResources(this.ucSeznam1, "ucSeznam1");
            this.ucSeznam1.BackColor = System.Drawing.Color.White;
            this.errorProvider.SetError(this.ucSeznam1, resources.GetString("ucSeznam1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucSeznam1, resources.GetString("ucSeznam1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucSeznam1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucSeznam1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucSeznam1, resources.GetString("ucSeznam1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucSeznam1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucSeznam1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucSeznam1, ((int)(resources.GetObject("ucSeznam1.IconPadding"))));
            this.ucSeznam1.Name = "ucSeznam1";
            this.helpProvider.SetShowHelp(this.ucSeznam1, ((bool)(resources.GetObject("ucSeznam1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucSeznam1, resources.GetString("ucSeznam1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucSeznam1, resources.GetString("ucSeznam1.ToolTipTitle"));
            this.ucSeznam1.RefreshNeeded += new AspeClient.modulVyrobniPlan.Udaje.ucSeznam.DataRefreshNeeded(this.ucSeznam1_RefreshNeeded);
            // 
            // tabVPDetail
            // 
            resources.ApplyResources(this.tabVPDetail, "tabVPDetail");
            this.tabVPDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabVPDetail.Controls.Add(this.ucDetail1);
            this.errorProvider.SetError(this.tabVPDetail, resources.GetString("tabVPDetail.Error"));
            this.helpProvider.SetHelpKeyword(this.tabVPDetail, resources.GetString("tabVPDetail.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabVPDetail, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabVPDetail.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabVPDetail, resources.GetString("tabVPDetail.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabVPDetail, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabVPDetail.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabVPDetail, ((int)(resources.GetObject("tabVPDetail.IconPadding"))));
            this.tabVPDetail.Name = "tabVPDetail";
            this.helpProvider.SetShowHelp(this.tabVPDetail, ((bool)(resources.GetObject("tabVPDetail.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabVPDetail, resources.GetString("tabVPDetail.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabVPDetail, resources.GetString("tabVPDetail.ToolTipTitle"));
            // 
            // ucDetail1
            // 
            resources.ApplyResources(this.ucDetail1, "ucDetail1");
            this.errorProvider.SetError(this.ucDetail1, resources.GetString("ucDetail1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucDetail1, resources.GetString("ucDetail1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucDetail1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucDetail1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucDetail1, resources.GetString("ucDetail1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucDetail1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucDetail1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucDetail1, ((int)(resources.GetObject("ucDetail1.IconPadding"))));
            this.ucDetail1.Name = "ucDetail1";
            this.ucDetail1.NudValue = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.helpProvider.SetShowHelp(this.ucDetail1, ((bool)(resources.GetObject("ucDetail1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucDetail1, resources.GetString("ucDetail1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucDetail1, resources.GetString("ucDetail1.ToolTipTitle"));
            this.ucDetail1.DodatkyClosed += new AspeClient.modulVyrobniPlan.Udaje.ucDetail.OnDodatkyClosed(this.ucDetail1_DodatkyClosed);
            // 
            // tabVPSouhrn
            // 
            resources.ApplyResources(this.tabVPSouhrn, "tabVPSouhrn");
            this.tabVPSouhrn.Controls.Add(this.ucSouhrn1);
            this.errorProvider.SetError(this.tabVPSouhrn, resources.GetString("tabVPSouhrn.Error"));
            this.helpProvider.SetHelpKeyword(this.tabVPSouhrn, resources.GetString("tabVPSouhrn.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabVPSouhrn, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabVPSouhrn.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabVPSouhrn, resources.GetString("tabVPSouhrn.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabVPSouhrn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabVPSouhrn.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabVPSouhrn, ((int)(resources.GetObject("tabVPSouhrn.IconPadding"))));
            this.tabVPSouhrn.Name = "tabVPSouhrn";
            this.helpProvider.SetShowHelp(this.tabVPSouhrn, ((bool)(resources.GetObject("tabVPSouhrn.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabVPSouhrn, resources.GetString("tabVPSouhrn.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabVPSouhrn, resources.GetString("tabVPSouhrn.ToolTipTitle"));
            // 
            // ucSouhrn1
            // 
            resources.ApplyResources(this.ucSouhrn1, "ucSouhrn1");
            this.errorProvider.SetError(this.ucSouhrn1, resources.GetString("ucSouhrn1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucSouhrn1, resources.GetString("ucSouhrn1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucSouhrn1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucSouhrn1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucSouhrn1, resources.GetString("ucSouhrn1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucSouhrn1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucSouhrn1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucSouhrn1, ((int)(resources.GetObject("ucSouhrn1.IconPadding"))));
            this.ucSouhrn1.Name = "ucSouhrn1";
            this.ucSouhrn1.NudValue = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.helpProvider.SetShowHelp(this.ucSouhrn1, ((bool)(resources.GetObject("ucSouhrn1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucSouhrn1, resources.GetString("ucSouhrn1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucSouhrn1, resources.GetString("ucSouhrn1.ToolTipTitle"));
            // 
            // tcLevy
            // 
            resources.ApplyResources(this.tcLevy, "tcLevy");
            this.tcLevy.BoldSelectedPage = true;
            this.errorProvider.SetError(this.tcLevy, resources.GetString("tcLevy.Error"));
            this.helpProvider.SetHelpKeyword(this.tcLevy, resources.GetString("tcLevy.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tcLevy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tcLevy.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tcLevy, resources.GetString("tcLevy.HelpString"));
            this.errorProvider.SetIconAlignment(this.tcLevy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tcLevy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tcLevy, ((int)(resources.GetObject("tcLevy.IconPadding"))));
            this.tcLevy.IDEPixelArea = false;
            this.tcLevy.IDEPixelBorder = true;
            this.tcLevy.Name = "tcLevy";
            this.tcLevy.PositionTop = true;
            this.tcLevy.SelectedIndex = 0;
            this.tcLevy.SelectedTab = this.tabVPPrehled;
            this.helpProvider.SetShowHelp(this.tcLevy, ((bool)(resources.GetObject("tcLevy.ShowHelp"))));
            this.tcLevy.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tabVPPrehled,
            this.tabVPStavba});
            this.toolTip.SetToolTip(this.tcLevy, resources.GetString("tcLevy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tcLevy, resources.GetString("tcLevy.ToolTipTitle"));
            this.tcLevy.OnPovolSelectZalozky += new AspeClient.Tools.TabControlCrown.PovolSelectZalozky(this.tcLevy_OnPovolSelectZalozky);
            this.tcLevy.SelectionChanged += new System.EventHandler(this.tcLevy_SelectionChanged);
            // 
            // tabVPPrehled
            // 
            resources.ApplyResources(this.tabVPPrehled, "tabVPPrehled");
            this.tabVPPrehled.Controls.Add(this.ucPrehled1);
            this.errorProvider.SetError(this.tabVPPrehled, resources.GetString("tabVPPrehled.Error"));
            this.helpProvider.SetHelpKeyword(this.tabVPPrehled, resources.GetString("tabVPPrehled.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabVPPrehled, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabVPPrehled.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabVPPrehled, resources.GetString("tabVPPrehled.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabVPPrehled, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabVPPrehled.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabVPPrehled, ((int)(resources.GetObject("tabVPPrehled.IconPadding"))));
            this.tabVPPrehled.Name = "tabVPPrehled";
            this.helpProvider.SetShowHelp(this.tabVPPrehled, ((bool)(resources.GetObject("tabVPPrehled.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabVPPrehled, resources.GetString("tabVPPrehled.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabVPPrehled, resources.GetString("tabVPPrehled.ToolTipTitle"));
            // 
            // ucPrehled1
            // 
            resources.ApplyResources(this.ucPrehled1, "ucPrehled1");
            this.errorProvider.SetError(this.ucPrehled1, resources.GetString("ucPrehled1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucPrehled1, resources.GetString("ucPrehled1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucPrehled1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucPrehled1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucPrehled1, resources.GetString("ucPrehled1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucPrehled1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucPrehled1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucPrehled1, ((int)(resources.GetObject("ucPrehled1.IconPadding"))));
            this.ucPrehled1.Name = "ucPrehled1";
            this.helpProvider.SetShowHelp(this.ucPrehled1, ((bool)(resources.GetObject("ucPrehled1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucPrehled1, resources.GetString("ucPrehled1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucPrehled1, resources.GetString("ucPrehled1.ToolTipTitle"));
            // 
            // tabVPStavba
            // 
            resources.ApplyResources(this.tabVPStavba, "tabVPStavba");
            this.tabVPStavba.Controls.Add(this.ucStavba1);
            this.errorProvider.SetError(this.tabVPStavba, resources.GetString("tabVPStavba.Error"));
            this.helpProvider.SetHelpKeyword(this.tabVPStavba, resources.GetString("tabVPStavba.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabVPStavba, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabVPStavba.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabVPStavba, resources.GetString("tabVPStavba.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabVPStavba, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabVPStavba.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabVPStavba, ((int)(resources.GetObject("tabVPStavba.IconPadding"))));
            this.tabVPStavba.Name = "tabVPStavba";
            this.tabVPStavba.Selected = false;
            this.helpProvider.SetShowHelp(this.tabVPStavba, ((bool)(resources.GetObject("tabVPStavba.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabVPStavba, resources.GetString("tabVPStavba.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabVPStavba, resources.GetString("tabVPStavba.ToolTipTitle"));
            // 
            // ucStavba1
            // 
            resources.ApplyResources(this.ucStavba1, "ucStavba1");
            this.errorProvider.SetError(this.ucStavba1, resources.GetString("ucStavba1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucStavba1, resources.GetString("ucStavba1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucStavba1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucStavba1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucStavba1, resources.GetString("ucStavba1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucStavba1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucStavba1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucStavba1, ((int)(resources.GetObject("ucStavba1.IconPadding"))));
            this.ucStavba1.Name = "ucStavba1";
            this.helpProvider.SetShowHelp(this.ucStavba1, ((bool)(resources.GetObject("ucStavba1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucStavba1, resources.GetString("ucStavba1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucStavba1, resources.GetString("ucStavba1.ToolTipTitle"));
            this.ucStavba1.NodeSelected += new AspeClient.modulVyrobniPlan.Stromy.ucStavba.OnNodeSelected(this.ucStavba1_NodeSelected);
            // 
            // c1CmdMesice
            // 
            resources.ApplyResources(this.c1CmdMesice, "c1CmdMesice");
            this.c1CmdMesice.Checked = true;
            this.c1CmdMesice.Name = "c1CmdMesice";
            this.c1CmdMesice.Click += new C1.Win.C1Command.ClickEventHandler(this.zmenaZobrazeni_Click);
            // 
            // c1CmdCtvrtleti
            // 
            resources.ApplyResources(this.c1CmdCtvrtleti, "c1CmdCtvrtleti");
            this.c1CmdCtvrtleti.Name = "c1CmdCtvrtleti";
            this.c1CmdCtvrtleti.Click += new C1.Win.C1Command.ClickEventHandler(this.zmenaZobrazeni_Click);
            // 
            // c1CmdRoky
            // 
            resources.ApplyResources(this.c1CmdRoky, "c1CmdRoky");
            this.c1CmdRoky.Name = "c1CmdRoky";
            this.c1CmdRoky.Click += new C1.Win.C1Command.ClickEventHandler(this.zmenaZobrazeni_Click);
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
            // c1ComLinkRoky
            // 
            this.c1ComLinkRoky.Command = this.c1CmdRoky;
            resources.ApplyResources(this.c1ComLinkRoky, "c1ComLinkRoky");
            // 
            // tabControlling
            // 
            resources.ApplyResources(this.tabControlling, "tabControlling");
            this.tabControlling.Controls.Add(this.ucControlling1);
            this.errorProvider.SetError(this.tabControlling, resources.GetString("tabControlling.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControlling, resources.GetString("tabControlling.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControlling, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControlling.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControlling, resources.GetString("tabControlling.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabControlling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControlling.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControlling, ((int)(resources.GetObject("tabControlling.IconPadding"))));
            this.tabControlling.Name = "tabControlling";
            this.helpProvider.SetShowHelp(this.tabControlling, ((bool)(resources.GetObject("tabControlling.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControlling, resources.GetString("tabControlling.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControlling, resources.GetString("tabControlling.ToolTipTitle"));
            // 
            // ucControlling1
            // 
            resources.ApplyResources(this.ucControlling1, "ucControlling1");
            this.errorProvider.SetError(this.ucControlling1, resources.GetString("ucControlling1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucControlling1, resources.GetString("ucControlling1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucControlling1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucControlling1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucControlling1, resources.GetString("ucControlling1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucControlling1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucControlling1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucControlling1, ((int)(resources.GetObject("ucControlling1.IconPadding"))));
            this.ucControlling1.Name = "ucControlling1";
            this.helpProvider.SetShowHelp(this.ucControlling1, ((bool)(resources.GetObject("ucControlling1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucControlling1, resources.GetString("ucControlling1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucControlling1, resources.GetString("ucControlling1.ToolTipTitle"));
            // 
            // buttonPanel1
            // 
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.AllowDrop = true;
            this.buttonPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel1.Buttons.Add(this.menuButtonMesic);
            this.buttonPanel1.Buttons.Add(this.menuButtonCtvrtleti);
            this.buttonPanel1.Buttons.Add(this.menuButtonRok);
            this.errorProvider.SetError(this.buttonPanel1, resources.GetString("buttonPanel1.Error"));
            this.helpProvider.SetHelpKeyword(this.buttonPanel1, resources.GetString("buttonPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonPanel1, resources.GetString("buttonPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonPanel1, ((int)(resources.GetObject("buttonPanel1.IconPadding"))));
            this.buttonPanel1.Index = 1;
            this.buttonPanel1.Name = "buttonPanel1";
            this.helpProvider.SetShowHelp(this.buttonPanel1, ((bool)(resources.GetObject("buttonPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonPanel1, resources.GetString("buttonPanel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonPanel1, resources.GetString("buttonPanel1.ToolTipTitle"));
            // 
            // menuButtonMesic
            // 
            resources.ApplyResources(this.menuButtonMesic, "menuButtonMesic");
            this.menuButtonMesic.C1Command = this.c1CmdMesice;
            this.menuButtonMesic.Checked = true;
            this.menuButtonMesic.DropDown = false;
            this.errorProvider.SetError(this.menuButtonMesic, resources.GetString("menuButtonMesic.Error"));
            this.helpProvider.SetHelpKeyword(this.menuButtonMesic, resources.GetString("menuButtonMesic.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.menuButtonMesic, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuButtonMesic.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.menuButtonMesic, resources.GetString("menuButtonMesic.HelpString"));
            this.errorProvider.SetIconAlignment(this.menuButtonMesic, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuButtonMesic.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.menuButtonMesic, ((int)(resources.GetObject("menuButtonMesic.IconPadding"))));
            this.menuButtonMesic.Image = global::modulVyrobniPlan.Properties.Resources.mesic;
            this.menuButtonMesic.IsSplited = false;
            this.menuButtonMesic.MyEnabled = true;
            this.menuButtonMesic.Name = "menuButtonMesic";
            this.helpProvider.SetShowHelp(this.menuButtonMesic, ((bool)(resources.GetObject("menuButtonMesic.ShowHelp"))));
            this.menuButtonMesic.ToolBarButton = AspeClient.Tools.ToolBarButton.Undo;
            this.menuButtonMesic.ToolBarButtonAkce = null;
            this.menuButtonMesic.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonMesic, resources.GetString("menuButtonMesic.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonMesic, resources.GetString("menuButtonMesic.ToolTipTitle"));
            this.menuButtonMesic.UseVisualStyleBackColor = true;
            // 
            // menuButtonCtvrtleti
            // 
            resources.ApplyResources(this.menuButtonCtvrtleti, "menuButtonCtvrtleti");
            this.menuButtonCtvrtleti.C1Command = this.c1CmdCtvrtleti;
            this.menuButtonCtvrtleti.Checked = false;
            this.menuButtonCtvrtleti.DropDown = false;
            this.errorProvider.SetError(this.menuButtonCtvrtleti, resources.GetString("menuButtonCtvrtleti.Error"));
            this.helpProvider.SetHelpKeyword(this.menuButtonCtvrtleti, resources.GetString("menuButtonCtvrtleti.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.menuButtonCtvrtleti, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuButtonCtvrtleti.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.menuButtonCtvrtleti, resources.GetString("menuButtonCtvrtleti.HelpString"));
            this.errorProvider.SetIconAlignment(this.menuButtonCtvrtleti, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuButtonCtvrtleti.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.menuButtonCtvrtleti, ((int)(resources.GetObject("menuButtonCtvrtleti.IconPadding"))));
            this.menuButtonCtvrtleti.Image = global::modulVyrobniPlan.Properties.Resources.kvartal;
            this.menuButtonCtvrtleti.IsSplited = false;
            this.menuButtonCtvrtleti.MyEnabled = true;
            this.menuButtonCtvrtleti.Name = "menuButtonCtvrtleti";
            this.helpProvider.SetShowHelp(this.menuButtonCtvrtleti, ((bool)(resources.GetObject("menuButtonCtvrtleti.ShowHelp"))));
            this.menuButtonCtvrtleti.ToolBarButton = AspeClient.Tools.ToolBarButton.Undo;
            this.menuButtonCtvrtleti.ToolBarButtonAkce = null;
            this.menuButtonCtvrtleti.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonCtvrtleti, resources.GetString("menuButtonCtvrtleti.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonCtvrtleti, resources.GetString("menuButtonCtvrtleti.ToolTipTitle"));
            this.menuButtonCtvrtleti.UseVisualStyleBackColor = true;
            // 
            // menuButtonRok
            // 
            resources.ApplyResources(this.menuButtonRok, "menuButtonRok");
            this.menuButtonRok.C1Command = this.c1CmdRoky;
            this.menuButtonRok.Checked = false;
            this.menuButtonRok.DropDown = false;
            this.errorProvider.SetError(this.menuButtonRok, resources.GetString("menuButtonRok.Error"));
            this.helpProvider.SetHelpKeyword(this.menuButtonRok, resources.GetString("menuButtonRok.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.menuButtonRok, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuButtonRok.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.menuButtonRok, resources.GetString("menuButtonRok.HelpString"));
            this.errorProvider.SetIconAlignment(this.menuButtonRok, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuButtonRok.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.menuButtonRok, ((int)(resources.GetObject("menuButtonRok.IconPadding"))));
            this.menuButtonRok.Image = global::modulVyrobniPlan.Properties.Resources.rok;
            this.menuButtonRok.IsSplited = false;
            this.menuButtonRok.MyEnabled = true;
            this.menuButtonRok.Name = "menuButtonRok";
            this.helpProvider.SetShowHelp(this.menuButtonRok, ((bool)(resources.GetObject("menuButtonRok.ShowHelp"))));
            this.menuButtonRok.ToolBarButton = AspeClient.Tools.ToolBarButton.Undo;
            this.menuButtonRok.ToolBarButtonAkce = null;
            this.menuButtonRok.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonRok, resources.GetString("menuButtonRok.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonRok, resources.GetString("menuButtonRok.ToolTipTitle"));
            this.menuButtonRok.UseVisualStyleBackColor = true;
            // 
            // buttonPanel2
            // 
            resources.ApplyResources(this.buttonPanel2, "buttonPanel2");
            this.buttonPanel2.AllowDrop = true;
            this.buttonPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonPanel2.Buttons.Add(this.menuButtonVazbaSubdodavky);
            this.buttonPanel2.Buttons.Add(this.menuButtonsetTA);
            this.buttonPanel2.Buttons.Add(this.menuButtonsetPlan);
            this.buttonPanel2.Buttons.Add(this.menuButtonpruvodceTA);
            this.errorProvider.SetError(this.buttonPanel2, resources.GetString("buttonPanel2.Error"));
            this.helpProvider.SetHelpKeyword(this.buttonPanel2, resources.GetString("buttonPanel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonPanel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonPanel2, resources.GetString("buttonPanel2.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonPanel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonPanel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonPanel2, ((int)(resources.GetObject("buttonPanel2.IconPadding"))));
            this.buttonPanel2.Index = 2;
            this.buttonPanel2.Name = "buttonPanel2";
            this.helpProvider.SetShowHelp(this.buttonPanel2, ((bool)(resources.GetObject("buttonPanel2.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonPanel2, resources.GetString("buttonPanel2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonPanel2, resources.GetString("buttonPanel2.ToolTipTitle"));
            // 
            // menuButtonVazbaSubdodavky
            // 
            resources.ApplyResources(this.menuButtonVazbaSubdodavky, "menuButtonVazbaSubdodavky");
            this.menuButtonVazbaSubdodavky.C1Command = null;
            this.menuButtonVazbaSubdodavky.Checked = false;
            this.menuButtonVazbaSubdodavky.DropDown = false;
            this.errorProvider.SetError(this.menuButtonVazbaSubdodavky, resources.GetString("menuButtonVazbaSubdodavky.Error"));
            this.helpProvider.SetHelpKeyword(this.menuButtonVazbaSubdodavky, resources.GetString("menuButtonVazbaSubdodavky.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.menuButtonVazbaSubdodavky, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuButtonVazbaSubdodavky.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.menuButtonVazbaSubdodavky, resources.GetString("menuButtonVazbaSubdodavky.HelpString"));
            this.errorProvider.SetIconAlignment(this.menuButtonVazbaSubdodavky, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuButtonVazbaSubdodavky.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.menuButtonVazbaSubdodavky, ((int)(resources.GetObject("menuButtonVazbaSubdodavky.IconPadding"))));
            this.menuButtonVazbaSubdodavky.Image = global::modulVyrobniPlan.Properties.Resources.vyrobni_plan_ikony_03;
            this.menuButtonVazbaSubdodavky.IsSplited = false;
            this.menuButtonVazbaSubdodavky.MyEnabled = true;
            this.menuButtonVazbaSubdodavky.Name = "menuButtonVazbaSubdodavky";
            this.helpProvider.SetShowHelp(this.menuButtonVazbaSubdodavky, ((bool)(resources.GetObject("menuButtonVazbaSubdodavky.ShowHelp"))));
            this.menuButtonVazbaSubdodavky.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonVazbaSubdodavky.ToolBarButtonAkce = "VazbaSubdodavky";
            this.menuButtonVazbaSubdodavky.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonVazbaSubdodavky, resources.GetString("menuButtonVazbaSubdodavky.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonVazbaSubdodavky, resources.GetString("menuButtonVazbaSubdodavky.ToolTipTitle"));
            this.menuButtonVazbaSubdodavky.UseVisualStyleBackColor = true;
            // 
            // menuButtonsetTA
            // 
            resources.ApplyResources(this.menuButtonsetTA, "menuButtonsetTA");
            this.menuButtonsetTA.C1Command = null;
            this.menuButtonsetTA.Checked = false;
            this.menuButtonsetTA.DropDown = false;
            this.errorProvider.SetError(this.menuButtonsetTA, resources.GetString("menuButtonsetTA.Error"));
            this.helpProvider.SetHelpKeyword(this.menuButtonsetTA, resources.GetString("menuButtonsetTA.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.menuButtonsetTA, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuButtonsetTA.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.menuButtonsetTA, resources.GetString("menuButtonsetTA.HelpString"));
            this.errorProvider.SetIconAlignment(this.menuButtonsetTA, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuButtonsetTA.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.menuButtonsetTA, ((int)(resources.GetObject("menuButtonsetTA.IconPadding"))));
            this.menuButtonsetTA.Image = global::modulVyrobniPlan.Properties.Resources.vyrobni_plan_ikony_05;
            this.menuButtonsetTA.IsSplited = false;
            this.menuButtonsetTA.MyEnabled = true;
            this.menuButtonsetTA.Name = "menuButtonsetTA";
            this.helpProvider.SetShowHelp(this.menuButtonsetTA, ((bool)(resources.GetObject("menuButtonsetTA.ShowHelp"))));
            this.menuButtonsetTA.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonsetTA.ToolBarButtonAkce = "setTA";
            this.menuButtonsetTA.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonsetTA, resources.GetString("menuButtonsetTA.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonsetTA, resources.GetString("menuButtonsetTA.ToolTipTitle"));
            this.menuButtonsetTA.UseVisualStyleBackColor = true;
            // 
            // menuButtonsetPlan
            // 
            resources.ApplyResources(this.menuButtonsetPlan, "menuButtonsetPlan");
            this.menuButtonsetPlan.C1Command = null;
            this.menuButtonsetPlan.Checked = false;
            this.menuButtonsetPlan.DropDown = false;
            this.errorProvider.SetError(this.menuButtonsetPlan, resources.GetString("menuButtonsetPlan.Error"));
            this.helpProvider.SetHelpKeyword(this.menuButtonsetPlan, resources.GetString("menuButtonsetPlan.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.menuButtonsetPlan, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuButtonsetPlan.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.menuButtonsetPlan, resources.GetString("menuButtonsetPlan.HelpString"));
            this.errorProvider.SetIconAlignment(this.menuButtonsetPlan, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuButtonsetPlan.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.menuButtonsetPlan, ((int)(resources.GetObject("menuButtonsetPlan.IconPadding"))));
            this.menuButtonsetPlan.Image = global::modulVyrobniPlan.Properties.Resources.vyrobni_plan_ikony_07;
            this.menuButtonsetPlan.IsSplited = false;
            this.menuButtonsetPlan.MyEnabled = true;
            this.menuButtonsetPlan.Name = "menuButtonsetPlan";
            this.helpProvider.SetShowHelp(this.menuButtonsetPlan, ((bool)(resources.GetObject("menuButtonsetPlan.ShowHelp"))));
            this.menuButtonsetPlan.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonsetPlan.ToolBarButtonAkce = "setPlan";
            this.menuButtonsetPlan.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonsetPlan, resources.GetString("menuButtonsetPlan.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonsetPlan, resources.GetString("menuButtonsetPlan.ToolTipTitle"));
            this.menuButtonsetPlan.UseVisualStyleBackColor = true;
            // 
            // menuButtonpruvodceTA
            // 
            resources.ApplyResources(this.menuButtonpruvodceTA, "menuButtonpruvodceTA");
            this.menuButtonpruvodceTA.C1Command = null;
            this.menuButtonpruvodceTA.Checked = false;
            this.menuButtonpruvodceTA.DropDown = false;
            this.errorProvider.SetError(this.menuButtonpruvodceTA, resources.GetString("menuButtonpruvodceTA.Error"));
            this.helpProvider.SetHelpKeyword(this.menuButtonpruvodceTA, resources.GetString("menuButtonpruvodceTA.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.menuButtonpruvodceTA, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuButtonpruvodceTA.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.menuButtonpruvodceTA, resources.GetString("menuButtonpruvodceTA.HelpString"));
            this.errorProvider.SetIconAlignment(this.menuButtonpruvodceTA, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("menuButtonpruvodceTA.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.menuButtonpruvodceTA, ((int)(resources.GetObject("menuButtonpruvodceTA.IconPadding"))));
            this.menuButtonpruvodceTA.Image = global::modulVyrobniPlan.Properties.Resources.vyrobni_plan_ikony_09;
            this.menuButtonpruvodceTA.IsSplited = false;
            this.menuButtonpruvodceTA.MyEnabled = true;
            this.menuButtonpruvodceTA.Name = "menuButtonpruvodceTA";
            this.helpProvider.SetShowHelp(this.menuButtonpruvodceTA, ((bool)(resources.GetObject("menuButtonpruvodceTA.ShowHelp"))));
            this.menuButtonpruvodceTA.ToolBarButton = AspeClient.Tools.ToolBarButton.Akce;
            this.menuButtonpruvodceTA.ToolBarButtonAkce = "pruvodceTA";
            this.menuButtonpruvodceTA.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonpruvodceTA, resources.GetString("menuButtonpruvodceTA.ToolTip"));
            this.toolTip.SetToolTipTitle(this.menuButtonpruvodceTA, resources.GetString("menuButtonpruvodceTA.ToolTipTitle"));
            this.menuButtonpruvodceTA.UseVisualStyleBackColor = true;
            // 
            // modulVPControl
            // 
            resources.ApplyResources(this, "$this");
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "modulVPControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.LevyPanel.ResumeLayout(false);
            this.tcPravy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            this.MenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabVPSeznam.ResumeLayout(false);
            this.tabVPDetail.ResumeLayout(false);
            this.tabVPSouhrn.ResumeLayout(false);
            this.tcLevy.ResumeLayout(false);
            this.tabVPPrehled.ResumeLayout(false);
            this.tabVPStavba.ResumeLayout(false);
            this.tabControlling.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Shows and enables, or hides and disables, all three time-unit commands together through
        /// chained assignment.
        /// </summary>
        private void enableIkonyCasoveOsy(bool povol)
        {
            this.c1CmdMesice.Visible = this.c1CmdCtvrtleti.Visible = this.c1CmdRoky.Visible = povol;
            this.c1CmdMesice.Enabled = this.c1CmdCtvrtleti.Enabled = this.c1CmdRoky.Enabled = povol;
        }

        /// <summary>
        /// Runs an action chosen from the Akce toolbar menu or an action menu button. Anything that
        /// is not a string is ignored.
        /// </summary>
        private void provedAkci(object parametr)
        {
            if (parametr is string)
            {
                switch (parametr as string)
                {
                    // These keys match the `ToolBarButtonAkce` values of the menu buttons and the
                    // commands added when the Akce menu expands. Other keys do nothing.
                    case "setTA":
                        this.nastaveniTA();
                        break;
                    case "setPlan":
                        this.nastaveniPlanu();
                        break;
                    case "pruvodceTA":
                        this.PruvodceNastavenim(true);
                        break;
                    case "VazbaSubdodavky":
                        if (this.ucPrehled1 != null)
                        {
                            // The overview control's own handler is reused, called with a null
                            // sender and empty event arguments.
                            this.ucPrehled1.mcVazbaSubdodavky_Click(null, EventArgs.Empty);
                        }
                        break;
                }
            }
        }
        private void NastavMenuButtony(bool? enable)
        {
            if (enable != null)
            {
                this.menuButtonVazbaSubdodavky.MyEnabled =
                    this.menuButtonsetTA.MyEnabled =
                    this.menuButtonsetPlan.MyEnabled =
                    this.menuButtonpruvodceTA.MyEnabled = (bool)enable;
            }
            else
            {
                // Called with a value, all four buttons take that value. Called with null, each
                // button's state is worked out from the current selection and rights.
                this.menuButtonVazbaSubdodavky.MyEnabled = this.tcLevy.SelectedTab == this.tabVPPrehled
                    && !GlobalObj.readOnly
                    && GlobalObj.selectedStavba != null
                    && GlobalObj.selectedStavba.typDatUzlu == TYP_UZLU.Projekt;
                // `setTA` needs write mode and the `VP_TA` role in the configured `rezim` mode.
                // The Akce menu command for the same action uses the same test.
                this.menuButtonsetTA.MyEnabled = !GlobalObj.readOnly
                    && (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("VP_TA",
                    ConfigurationSettings.AppSettings["rezim"]);
                this.menuButtonsetPlan.MyEnabled = false;
                // Drawdown planning needs a selected variant. Untagged children are skipped, and
                // the plan stays disabled when the first tagged child is itself a variant.
                if (GlobalObj.selectedStavba != null && GlobalObj.selectedStavba.typDatUzlu == TYP_UZLU.Varianta)
                {
                    // Example: a variant whose children are an untagged node followed by a tagged
                    // non-variant node enables the plan. If that first tagged child is a variant,
                    // the plan stays off. A variant with no tagged children enables it.
                    if (GlobalObj.selectedStavba.uzel.Nodes.Count > 0)
                    {
                        TreeNode tnFirst = GlobalObj.selectedStavba.uzel.Nodes[0];
                        while (tnFirst != null && tnFirst.Tag == null)
                        {
                            tnFirst = tnFirst.NextNode;
                        }
                        if (tnFirst != null)
                        {
                            this.menuButtonsetPlan.MyEnabled = !GlobalObj.readOnly
                                && !((tnFirst.Tag as GlobalObj.NodeDataStavba).typDatUzlu == TYP_UZLU.Varianta);
                        }
                        else
                        {
                            this.menuButtonsetPlan.MyEnabled = !GlobalObj.readOnly;
                        }
                    }
                    else
                    {
                        this.menuButtonsetPlan.MyEnabled = !GlobalObj.readOnly;
                    }
                }
                // The wizard button is blocked only by read-only mode, and needs no selection.
                this.menuButtonpruvodceTA.MyEnabled = !GlobalObj.readOnly;
            }
        }

        /// <summary>
        /// Opens the TA dialog with the server's current value and sends the old and new values
        /// back. On success the data reloads and the list scrolls to the new TA. Otherwise the
        /// server's reasons are shown.
        /// </summary>
        private void nastaveniTA()
        {
            AspeClient.modulVyrobniPlan.Ostatni.frmNastaveniTA frm = new AspeClient.modulVyrobniPlan.Ostatni.frmNastaveniTA();
            DateTime taActual = GlobalObj.modulVyrobniPlanI.VratAktualniTAb();
            frm.Init(taActual);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DataSet ds = GlobalObj.modulVyrobniPlanI.NastaveniTA(taActual, frm.TAb);
                // The server reports success as a returned table with no rows. Any rows carry
                // messages in `txt` that explain why the change was not made.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0)
                {
                    // `refreshData` already resets the scroll range. The lines below reset it
                    // again with an explicit redraw before scrolling to the new TA.
                    this.refreshData(true);
                    // Same reset order as in `refreshData`: 0, rebuild the range, redraw, then
                    // scroll to the new TA.
                    this.ucSeznam1.SetHScrollBarValue(0);
                    this.ucSeznam1.SetHScrollBar();
                    this.ucSeznam1.Refresh();
                    this.ucSeznam1.SetHScrollBarValue(GlobalObj.TA);
                }
                else
                {
                    // Example: two returned rows give the heading line, a blank line, then one
                    // line for each row's `txt`. A null result or a missing table shows only the
                    // heading.
                    string sCaption = StringResource.GetString("strNastaveniTANeprovedeno") + Environment.NewLine;
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            sCaption += Environment.NewLine + dr["txt"];
                        }
                    }
                    MessageBox.Show(sCaption, StringResource.GetString("strNastaveniTA"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void nastaveniPlanu()
        {
            // The dialog's result is not read, and no data reload follows it.
            AspeClient.modulVyrobniPlan.Ostatni.frmPlanCerpani frm = new AspeClient.modulVyrobniPlan.Ostatni.frmPlanCerpani();
            // This relies on a selected variant, which is the only case in which the plan action
            // is enabled.
            frm.Init(GlobalObj.selectedStavba.kodVarianty, GlobalObj.selectedStavba.uzel.Text);
            frm.ShowDialog();
        }

        /// <summary>
        /// Callback run by `VPThread.Start` in `StartModul` and `refreshData`. TA is loaded before
        /// the overview data.
        /// </summary>
        private void nactiData(object _context, object status)
        {
            try
            {
                GlobalObj.NactiTA();
                // The callback returns nothing, so the load result goes back through
                // `dataLoadingSucces`. If either call throws, the field keeps its previous value.
                this.dataLoadingSucces = GlobalObj.NactiDataProPrehled(true);
            }
            finally
            {
                // Completion is signalled in `finally`, so a load that throws still ends the
                // background operation.
                if (GlobalObj.vpThread != null)
                {
                    GlobalObj.vpThread.Hotovo();
                }
            }
        }

        /// <summary>
        /// Callback that runs the server update chosen by `_typ_uzlu`. Example: in the overview, a
        /// project node sends its `kodRStrom` first with -1 for the variant. A variant node sends
        /// -1 first and then its `kodVarianty`.
        /// </summary>
        private void provedAktualizaci(object _context, object status)
        {
            try
            {
                // With no node type, the update runs with no project or variant restriction. In
                // the overview, node types other than variant and project trigger no update.
                if (this._typ_uzlu == TYP_UZLU.Neurcen)
                {
                    GlobalObj.modulVyrobniPlanI.AktualizujData(-1, -1, 1);
                }
                else
                {
                    switch (GlobalObj.typZobrazeni)
                    {
                        case GlobalObj.TypZobrazeni.Prehled:
                            switch (this._typ_uzlu)
                            {
                                case TYP_UZLU.Varianta:
                                    GlobalObj.modulVyrobniPlanI.AktualizujData(-1, GlobalObj.selectedStavba.kodVarianty, 1);
                                    break;
                                case TYP_UZLU.Projekt:
                                    GlobalObj.modulVyrobniPlanI.AktualizujData(GlobalObj.selectedStavba.kodRStrom, -1, 1);
                                    break;
                            }
                            break;
                        // In the construction display the node type is not consulted, and the
                        // selected object's tree code is always sent.
                        case GlobalObj.TypZobrazeni.Stavba:
                            GlobalObj.modulVyrobniPlanI.AktualizujData(GlobalObj.selectedObjekt.kodRStrom, -1, 1);
                            break;
                    }
                }
            }
            finally
            {
                // As in `nactiData`, completion is signalled even when the update throws.
                if (GlobalObj.vpThread != null)
                {
                    GlobalObj.vpThread.Hotovo();
                }
            }
        }

        /// <summary>
        /// Reloads all data and restores the previous selection in both trees. With `setHScrollBar`
        /// false the final scroll reset is skipped, which is the case for a refresh requested by
        /// the list itself.
        /// </summary>
        private void refreshData(bool setHScrollBar)
        {
            // The controlling view's position is stored before the reload and restored with
            // `NastavPosledniZnamouPozici` after reselection.
            if (this.tcPravy.SelectedTab == this.tabControlling)
            {
                this.ucControlling1.UlozPozici();
            }
            // The selection is captured before the reload so it can be reselected in the rebuilt
            // trees afterwards.
            GlobalObj.NodeDataStavba teldarel = GlobalObj.selectedStavba;
            GlobalObj.NodeDataObjekt ndo = GlobalObj.selectedObjekt;
            // Same blocking load as in `StartModul`. The shared field is cleared once `Start`
            // returns.
            GlobalObj.vpThread = new VPThread(new BackOperationThread.OperaceCallBack(this.nactiData));
            GlobalObj.vpThread.Start(StringResource.GetString("strLoadingDataVP"));
            GlobalObj.vpThread = null;
            // The tree handlers are detached while the trees are rebuilt and reselected. Otherwise
            // reselecting would run the save checks and the right-hand view updates a second time.
            this.ucPrehled1.AfterTreeChanged -= new ucPrehled.OnTreeChanged(this.ucPrehled1_AfterTreeChanged);
            this.ucPrehled1.NodeSelected -= new ucPrehled.OnNodeSelected(this.ucPrehled1_NodeSelected);
            this.ucPrehled1.BeforeNodeSelect -= new ucPrehled.OnBeforeNodeSelect(this.ucPrehled1_BeforeNodeSelect);
            try
            {
                // The overview is rebuilt from the reloaded data before reselection. The result of
                // `VyberUzel` then decides which fallback applies below.
                this.ucPrehled1.ZobrazPrehled(true);
                // If the previous selection no longer exists after the reload, the left side
                // returns to the overview and the right side returns to the list.
                bool Ok = this.ucPrehled1.VyberUzel(teldarel);
                if (Ok)
                {
                    if (this.tcLevy.SelectedTab == this.tabVPStavba)
                    {
                        this.ucStavba1.AfterTreeChanged -= new ucStavba.OnTreeChanged(this.ucStavba1_AfterTreeChanged);
                        this.ucStavba1.NodeSelected -= new ucStavba.OnNodeSelected(this.ucStavba1_NodeSelected);
                        this.ucStavba1.BeforeNodeSelect -= new ucStavba.OnBeforeNodeSelect(this.ucStavba1_BeforeNodeSelect);
                        try
                        {
                            // The construction tree is rebuilt only when its tab is open. Its
                            // selection is restored from the object captured before the reload,
                            // with its own handlers detached for the same reason as the
                            // overview's.
                            this.ucStavba1.ZobrazStavbu();
                            Ok = this.ucStavba1.VyberUzel(ndo);
                        }
                        finally
                        {
                            this.ucStavba1.AfterTreeChanged += new ucStavba.OnTreeChanged(this.ucStavba1_AfterTreeChanged);
                            this.ucStavba1.NodeSelected += new ucStavba.OnNodeSelected(this.ucStavba1_NodeSelected);
                            this.ucStavba1.BeforeNodeSelect += new ucStavba.OnBeforeNodeSelect(this.ucStavba1_BeforeNodeSelect);
                        }
                        if (this.tcPravy.SelectedTab == this.tabControlling)
                        {
                            if (Ok)
                            {
                                this.ucControlling1.InitData();
                                this.ucControlling1.NastavPosledniZnamouPozici();
                                // Same rule as in `tcPravy_SelectionChanged`: a project passes no
                                // object list, and any other node passes the codes of its lowest
                                // objects.
                                if (GlobalObj.selectedObjekt.typDatUzlu == TYP_UZLU.Projekt)
                                {
                                    this.ucControlling1.ZobrazData(null, this.Aktualni_IPrvek());
                                }
                                else
                                {
                                    ArrayList kodyPodobjektu = new ArrayList();
                                    this.najdiPodObjekty(ref kodyPodobjektu, GlobalObj.selectedObjekt.uzel);
                                    this.ucControlling1.ZobrazData(kodyPodobjektu, this.Aktualni_IPrvek());
                                }
                            }
                            else
                            {
                                // If the object can no longer be reselected, controlling has no
                                // subject, so the list is shown instead.
                                this.tcPravy.SelectedTab = this.tabVPSeznam;
                            }
                        }
                    }
                    if (Ok)
                    {
                        // Only the views on the selected tabs are redrawn here.
                        // `tcPravy_SelectionChanged` redraws a view when its tab is selected
                        // later.
                        if (this.TabControlHlavni.SelectedTab == this.tabVPDetail)
                        {
                            this.ucDetail1.ZobrazDetailANastavPozici(true);
                        }
                        if (this.tcPravy.SelectedTab == this.tabVPSouhrn)
                        {
                            this.ucSouhrn1.ZobrazSouhrn(this.Aktualni_IPrvek());
                        }
                    }
                    else if (this.tcPravy.SelectedTab != this.tabVPSeznam)
                    {
                        this.tcPravy.SelectedTab = this.tabVPSeznam;
                    }
                }
                else
                {
                    if (this.tcLevy.SelectedTab != this.tabVPPrehled)
                    {
                        this.tcLevy.SelectedTab = this.tabVPPrehled;
                    }
                    if (this.tcPravy.SelectedTab != this.tabVPSeznam)
                    {
                        this.tcPravy.SelectedTab = this.tabVPSeznam;
                    }
                }
            }
            finally
            {
                // Attached again in `finally`, so a failure while rebuilding still leaves the
                // overview tree connected to the module.
                this.ucPrehled1.AfterTreeChanged += new ucPrehled.OnTreeChanged(this.ucPrehled1_AfterTreeChanged);
                this.ucPrehled1.NodeSelected += new ucPrehled.OnNodeSelected(this.ucPrehled1_NodeSelected);
                this.ucPrehled1.BeforeNodeSelect += new ucPrehled.OnBeforeNodeSelect(this.ucPrehled1_BeforeNodeSelect);
            }
            if (setHScrollBar)
            {
                // The scroll value is reset to 0 before the range is rebuilt, so the old position
                // cannot fall outside the new range. Afterwards it is moved to TA.
                this.ucSeznam1.SetHScrollBarValue(0);
                this.ucSeznam1.SetHScrollBar();
                this.ucSeznam1.SetHScrollBarValue(GlobalObj.TA);
            }
        }

        private void PruvodceNastavenim(bool refresh)
        {
            // From `StartModul`, the wizard runs before any data is loaded, so saving and
            // reloading happen only when it is opened from the menu.
            if (refresh)
            {
                this.ucDetail1.SaveData(true);
                this.ucControlling1.SaveData(true);
            }
            global::modulVyrobniPlan.Ostatni.frmPruvodceNastavenim frm = new global::modulVyrobniPlan.Ostatni.frmPruvodceNastavenim();
            // The wizard's dialog result is not checked. With `refresh` true, the data reloads
            // even when the wizard is cancelled.
            frm.ShowDialog();
            if (refresh)
            {
                this.refreshData(true);
            }
        }

        /// <summary>
        /// Both values go into the `Vyrobni plan` section under fixed keys. `nactiNastaveni` reads
        /// the same keys, so renaming one on either side breaks the round trip.
        /// </summary>
        private void ulozNastaveni()
        {
            SdileneObjekty.AspeAppSettings.NastavHodnotu("Vyrobni plan", "Souhrn_nudYear_Value", this.ucSouhrn1.NudValue);
            SdileneObjekty.AspeAppSettings.NastavHodnotu("Vyrobni plan", "Detail_nudYear_Value", this.ucDetail1.NudValue);
        }

        private void nactiNastaveni()
        {
            object tmpValue;

            tmpValue = SdileneObjekty.AspeAppSettings.VratHodnotu("Vyrobni plan", "Souhrn_nudYear_Value");
            // Only a stored decimal is applied. A missing value, or a value of another type, keeps
            // the year taken from TA.
            if (tmpValue is decimal)
            {
                this.ucSouhrn1.NudValue = (decimal)tmpValue;
            }

            tmpValue = SdileneObjekty.AspeAppSettings.VratHodnotu("Vyrobni plan", "Detail_nudYear_Value");
            if (tmpValue is decimal)
            {
                this.ucDetail1.NudValue = (decimal)tmpValue;
            }
        }

        /// <summary>
        /// Collects the codes of the lowest objects under a node. A node with no object children
        /// adds its own code. Example: for A with children B and C, where C has child D, the result
        /// is B and D.
        /// </summary>
        private void najdiPodObjekty(ref ArrayList alResult, System.Windows.Forms.TreeNode node)
        {
            bool hasPodObjekt = false;
            foreach (System.Windows.Forms.TreeNode tn in node.Nodes)
            {
                // Only children tagged as objects count. Other children neither recurse nor stop
                // the node from adding itself.
                if ((tn.Tag is GlobalObj.NodeDataObjekt) && (tn.Tag as GlobalObj.NodeDataObjekt).typDatUzlu == TYP_UZLU.Objekt)
                {
                    this.najdiPodObjekty(ref alResult, tn);
                    hasPodObjekt = true;
                }
            }

            if (!hasPodObjekt)
            {
                // `node.Tag` is cast to `NodeDataObjekt` here. Recursive calls meet that because
                // only such children are descended into. The first call depends on its caller
                // passing an object node.
                alResult.Add((node.Tag as GlobalObj.NodeDataObjekt).kodObjektu);
            }
        }

        #endregion
        #region -------------------- private incomming events methods --------------------

        /// <summary>
        /// A one-shot timer: it stops, unhooks itself and clears the field, so the next tab change
        /// creates a new one.
        /// </summary>
        private void tmr_Tick(object sender, EventArgs e)
        {
            this.tmr.Stop();
            this.tmr.Enabled = false;
            this.tmr.Tick -= new EventHandler(this.tmr_Tick);
            this.tmr = null;
            // When the window is maximized, the control is sized directly. Otherwise the window
            // shrinks by one pixel and grows back to force a new layout.
            if (SdileneObjekty.AppForm.WindowState == FormWindowState.Maximized)
            {
                // The width is the form's client width minus the left panel, and the height
                // follows `tcLevy`. Example: a 1600-pixel client area with a 300-pixel left panel
                // gives a width of 1300.
                this.UpdateBounds(this.Left, this.Top, SdileneObjekty.AppForm.ClientSize.Width - this.LevyPanel.Width,
                    this.tcLevy.Height);
            }
            else
            {
                SdileneObjekty.AppForm.Size = new Size(SdileneObjekty.AppForm.Size.Width - 1, SdileneObjekty.AppForm.Size.Height - 1);
                SdileneObjekty.AppForm.Size = new Size(SdileneObjekty.AppForm.Size.Width + 1, SdileneObjekty.AppForm.Size.Height + 1);
            }
        }

        /// <summary>
        /// Deferred display of the summary after a switch to that tab. Like `tmr_Tick`, it clears
        /// the field so the timer is used only once.
        /// </summary>
        private void tmr_Tick2(object sender, EventArgs e)
        {
            this.tmr.Stop();
            this.tmr.Enabled = false;
            this.tmr.Tick -= new EventHandler(this.tmr_Tick2);
            this.tmr = null;
            this.ucSouhrn1.ZobrazSouhrn(this.Aktualni_IPrvek());
        }

        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            switch (tbbc.Button)
            {
                case ToolBarButton.Refresh:
                    // Both views must save before a reload, and `&` runs both saves. A failed save
                    // keeps the current data on screen.
                    if (this.ucDetail1.SaveData(true) & this.ucControlling1.SaveData(true))
                    {
                        this.refreshData(true);
                    }
                    break;
                // Save calls both views with false, while every other caller in this control
                // passes true. Both calls run whatever the first one returns, and their results
                // are not checked.
                case ToolBarButton.Save:
                    this.ucDetail1.SaveData(false);
                    this.ucControlling1.SaveData(false);
                    break;
                case ToolBarButton.First:
                case ToolBarButton.Prev:
                case ToolBarButton.Next:
                case ToolBarButton.Last:
                    // Navigation goes ahead only after both views have saved. The overview display
                    // moves in the overview tree; every other display moves in the construction
                    // tree.
                    if (this.ucDetail1.SaveData(true) & this.ucControlling1.SaveData(true))
                    {
                        switch (GlobalObj.typZobrazeni)
                        {
                            case GlobalObj.TypZobrazeni.Prehled:
                                this.ucPrehled1.Navigate(tbbc.Button);
                                break;
                            default:
                                this.ucStavba1.Navigate(tbbc.Button);
                                break;
                        }
                    }
                    break;
                // The action key arrives in the event's `Tag` and goes to `provedAkci`. A
                // non-string tag does nothing there.
                case ToolBarButton.Akce:
                    this.provedAkci(tbbc.Tag);
                    break;
            }
        }

        /// <summary>
        /// Builds the Akce drop-down every time it opens, so each command's enabled state matches
        /// the selection and rights at that moment.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
        {
            ToolBarButtonCommand tbbcmd;
            switch (tbbc.Button)
            {
                case ToolBarButton.Akce: //akce
                    tbbc.AddCommand(tbbcmd = new ToolBarButtonCommand(
                        StringResource.GetString("strNastaveniTA"), "setTA"));
                    tbbcmd.Enabled = !GlobalObj.readOnly
                        && (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("VP_TA",
                        ConfigurationSettings.AppSettings["rezim"]);

                    tbbc.AddCommand(tbbcmd = new ToolBarButtonCommand(
                        StringResource.GetString("strNastaveniPlanu"), "setPlan"));
                    tbbcmd.Enabled = false;
                    // This must stay consistent with the rule in `NastavMenuButtony` for the same
                    // `setPlan` action.
                    if (GlobalObj.selectedStavba != null && GlobalObj.selectedStavba.typDatUzlu == TYP_UZLU.Varianta)
                    {
                        if (GlobalObj.selectedStavba.uzel.Nodes.Count > 0)
                        {
                            TreeNode tnFirst = GlobalObj.selectedStavba.uzel.Nodes[0];
                            while (tnFirst != null && tnFirst.Tag == null)
                            {
                                tnFirst = tnFirst.NextNode;
                            }
                            if (tnFirst != null)
                            {
                                tbbcmd.Enabled = !GlobalObj.readOnly && !((tnFirst.Tag as GlobalObj.NodeDataStavba).typDatUzlu == TYP_UZLU.Varianta);
                            }
                            else
                            {
                                tbbcmd.Enabled = !GlobalObj.readOnly;
                            }
                        }
                        else
                        {
                            tbbcmd.Enabled = !GlobalObj.readOnly;
                        }
                    }

                    tbbc.AddCommand(tbbcmd = new ToolBarButtonCommand(
                        StringResource.GetString("strPruvodceNastavenim"), "pruvodceTA"));
                    // As with the menu button, only read-only mode disables the wizard command.
                    tbbcmd.Enabled = !GlobalObj.readOnly;
                    break;
            }
        }

        private bool tcLevy_OnPovolSelectZalozky(Crownwood.Magic.Controls.TabPage tp)
        {
            // `&` binds tighter than `&&`, so both views always try to save before the other
            // conditions are checked. A switch is allowed only for a readable project whose price
            // type is not `balikem`.
            return this.ucDetail1.SaveData(true) & this.ucControlling1.SaveData(true)
                && GlobalObj.selectedStavba != null
                && GlobalObj.selectedStavba.typDatUzlu == TYP_UZLU.Projekt
                && GlobalObj.selectedStavba.typCenyVar != EU.balikem
                && GlobalObj.selectedStavba.cteni;
        }

        private void tcLevy_SelectionChanged(object sender, EventArgs e)
        {
            // The detail and controlling views depend on the left-hand selection, so a switch
            // falls back to the list.
            if (this.tcPravy.SelectedTab == this.tabVPDetail || this.tcPravy.SelectedTab == this.tabControlling)
            {
                this.tcPravy.SelectedTab = this.tabVPSeznam;
            }
            if (this.tcLevy.SelectedTab == this.tabVPStavba)
            {
                // The construction tree is built for the current overview selection before the
                // display mode switches to `Stavba`.
                this.ucStavba1.ZobrazStavbu();
                GlobalObj.typZobrazeni = GlobalObj.TypZobrazeni.Stavba;
            }
            else
            {
                GlobalObj.typZobrazeni = GlobalObj.TypZobrazeni.Prehled;
            }
            if (this.tcPravy.SelectedTab == this.tabVPSouhrn)
            {
                this.tcPravy.SelectedTab = this.tabVPSeznam;
            }
            this.ucSeznam1.SetHScrollBarValue(0);
            this.ucSeznam1.SetHScrollBar();
            this.ucSeznam1.Refresh();
            // The list scrolls to TA in the overview, or in the construction tab when TA lies
            // strictly between the start and completion dates. Otherwise it stays at the start.
            if (this.tcLevy.SelectedTab != this.tabVPStavba
                || (GlobalObj.selectedStavba.zahajeni < GlobalObj.TA &&
                    GlobalObj.selectedStavba.dokonceni > GlobalObj.TA))
            {
                // Both comparisons are strict, so a TA equal to the start or the completion value
                // leaves the list at position 0.
                this.ucSeznam1.SetHScrollBarValue(GlobalObj.TA);
            }
            this.NastavMenuButtony(null);
        }

        /// <summary>
        /// Redraws the view whose tab has just been selected. The summary and the list defer their
        /// work by 200 ms through the shared timer.
        /// </summary>
        private void tcPravy_SelectionChanged(object sender, EventArgs e)
        {
            if (this.tcPravy.SelectedTab == this.tabVPDetail)
            {
                this.ucDetail1.ZobrazDetail(true);
            }
            if (this.tcPravy.SelectedTab == this.tabControlling)
            {
                // `InitData` runs before `ZobrazData` on every switch to controlling, in the same
                // order `refreshData` uses.
                this.ucControlling1.InitData();
                // A project passes no object list. For any other node, the codes of its lowest
                // objects are passed.
                if (GlobalObj.selectedObjekt.typDatUzlu == TYP_UZLU.Projekt)
                {
                    this.ucControlling1.ZobrazData(null, this.Aktualni_IPrvek());
                }
                else
                {
                    ArrayList kodyPodobjektu = new ArrayList();
                    this.najdiPodObjekty(ref kodyPodobjektu, GlobalObj.selectedObjekt.uzel);
                    this.ucControlling1.ZobrazData(kodyPodobjektu, this.Aktualni_IPrvek());
                }
            }
            if (this.tcPravy.SelectedTab == this.tabVPSouhrn)
            {
                // The timer is created only when none exists. An existing timer keeps the handler
                // it was created with, and only its interval is reset.
                if (tmr == null)
                {
                    tmr = new System.Windows.Forms.Timer();
                    tmr.Tick += new EventHandler(tmr_Tick2);
                }
                tmr.Interval = 200;
                tmr.Start();
            }
            // Switching to the list reuses the layout nudge in `tmr_Tick`.
            if (this.tcPravy.SelectedTab == this.tabVPSeznam)
            {
                if (tmr == null)
                {
                    tmr = new System.Windows.Forms.Timer();
                    tmr.Tick += new EventHandler(tmr_Tick);
                }
                tmr.Interval = 200;
                tmr.Start();
            }
        }

        /// <summary>
        /// After a change in the overview tree, only the list is redrawn. The other views are
        /// updated through the selection handlers.
        /// </summary>
        private void ucPrehled1_AfterTreeChanged(TreeViewEventArgs e)
        {
            if (this.tcPravy.SelectedTab == this.tabVPSeznam)
            {
                this.ucSeznam1.Refresh();
            }
        }

        private void ucPrehled1_NodeSelected()
        {
            // Save follows the write right of the newly selected node.
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Save, GlobalObj.selectedStavba.zapis);
            if (this.tcPravy.SelectedTab == this.tabVPDetail)
            {
                // The detail view needs read access, and the summary view needs a variant.
                // Otherwise the list is shown.
                if (!GlobalObj.selectedStavba.cteni)
                {
                    this.tcPravy.SelectedTab = this.tabVPSeznam;
                }
                else
                {
                    this.ucDetail1.ZobrazDetail(true);
                }
            }
            if (this.tcPravy.SelectedTab == this.tabVPSouhrn)
            {
                if (GlobalObj.selectedStavba.typDatUzlu == TYP_UZLU.Varianta)
                {
                    this.ucSouhrn1.ZobrazSouhrn(this.Aktualni_IPrvek());
                }
                else
                {
                    this.tcPravy.SelectedTab = this.tabVPSeznam;
                }
            }

            // Listeners receive the variant code even when the selected node is a project,
            // together with the node's type.
            if (this.ObsluhaVyberuAspe != null)
            {
                AspeClient.modulAspe.ArgumentyEventuVyberuAspe argumentyEventu;
                if (GlobalObj.selectedStavba != null)
                {
                    argumentyEventu = new AspeClient.modulAspe.ArgumentyEventuVyberuAspe(GlobalObj.selectedStavba.kodVarianty, GlobalObj.selectedStavba.typDatUzlu, true);
                }
                else
                {
                    // With no selection, the listeners receive code -1 and false.
                    argumentyEventu = new AspeClient.modulAspe.ArgumentyEventuVyberuAspe(-1, TYP_UZLU.Projekt, false);
                }
                this.ObsluhaVyberuAspe(this, argumentyEventu);
            }

            this.NastavMenuButtony(null);
        }

        private void ucPrehled1_Aktualizace(object sender, GlobalObj.AktualizujEventArgs e)
        {
            DialogResult _result = DialogResult.Yes;
            // A null argument means a full update, so the user is warned and must confirm first.
            if (e == null)
            {
                _result = MessageBox.Show(StringResource.GetString("strAktualizaceVPWarning") + Environment.NewLine +
                    StringResource.GetString("strPokracovat"),
                    StringResource.GetString("strAktualizovat"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            if (_result == DialogResult.Yes)
            {
                // If either view fails to save, the update is abandoned before any server call.
                if (!this.ucDetail1.SaveData(true) | !this.ucControlling1.SaveData(true))
                {
                    return;
                }
                if (e != null)
                {
                    // The event's node type decides the scope of the server update in
                    // `provedAktualizaci`.
                    this._typ_uzlu = e.typ_uzlu;
                }
                else
                {
                    this._typ_uzlu = TYP_UZLU.Neurcen;
                }

                // The field stays assigned while the update runs, because `provedAktualizaci`
                // reports completion through it.
                GlobalObj.vpThread = new VPThread(new BackOperationThread.OperaceCallBack(this.provedAktualizaci));
                GlobalObj.vpThread.Start(StringResource.GetString("strLoadingDataVP"));
                GlobalObj.vpThread = null;
                // Every confirmed update is followed by a full reload, which also restores the
                // selection and scrolls the list back to TA.
                this.refreshData(true);
            }
        }

        private void ucPrehled1_BeforeNodeSelect(System.ComponentModel.CancelEventArgs e)
        {
            // `|` makes both views save. The node change is cancelled if either save fails.
            e.Cancel = !this.ucDetail1.SaveData(true) | !this.ucControlling1.SaveData(true);
        }

        /// <summary>
        /// Reloads the overview data with false, where `StartModul` and `refreshData` pass true.
        /// The list's scroll range is then rebuilt and ends at TA.
        /// </summary>
        private void ucPrehled1_VisibleStatesChanged()
        {
            GlobalObj.NactiDataProPrehled(false);
            this.ucSeznam1.SetHScrollBarValue(0);
            this.ucSeznam1.SetHScrollBar();
            this.ucSeznam1.SetHScrollBarValue(GlobalObj.TA);
        }

        private void ucStavba1_AfterTreeChanged(TreeViewEventArgs e)
        {
            if (this.tcPravy.SelectedTab == this.tabVPSeznam)
            {
                this.ucSeznam1.Refresh();
            }
        }

        /// <summary>
        /// Unlike the overview handler, this neither changes the Save button nor raises
        /// `ObsluhaVyberuAspe`.
        /// </summary>
        private void ucStavba1_NodeSelected()
        {
            if (this.tcPravy.SelectedTab == this.tabVPDetail)
            {
                this.ucDetail1.ZobrazDetail(true);
            }
            if (this.tcPravy.SelectedTab == this.tabControlling)
            {
                if (GlobalObj.selectedObjekt.typDatUzlu == TYP_UZLU.Projekt)
                {
                    this.ucControlling1.ZobrazData(null, this.Aktualni_IPrvek());
                }
                else
                {
                    ArrayList kodyPodobjektu = new ArrayList();
                    this.najdiPodObjekty(ref kodyPodobjektu, GlobalObj.selectedObjekt.uzel);
                    this.ucControlling1.ZobrazData(kodyPodobjektu, this.Aktualni_IPrvek());
                }
            }
            this.NastavMenuButtony(null);
        }

        private void ucStavba1_BeforeNodeSelect(System.ComponentModel.CancelEventArgs e)
        {
            // Same rule as the overview tree: both views save, and any failure cancels the
            // selection.
            e.Cancel = !this.ucDetail1.SaveData(true) | !this.ucControlling1.SaveData(true);
        }

        /// <summary>
        /// A refresh requested by the list passes false, so the list keeps its own scroll position
        /// after the reload.
        /// </summary>
        private void ucSeznam1_RefreshNeeded(object sender, EventArgs e)
        {
            this.refreshData(false);
        }

        private void zmenaZobrazeni_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            if (sender is C1.Win.C1Command.C1Command)
            {
                // The three commands behave as one choice. The selected one is mirrored to the
                // menu buttons.
                this.c1CmdMesice.Checked = this.c1CmdCtvrtleti.Checked = this.c1CmdRoky.Checked = false;
                (sender as C1.Win.C1Command.C1Command).Checked = true;
                this.menuButtonMesic.Checked = this.c1CmdMesice.Checked;
                this.menuButtonCtvrtleti.Checked = this.c1CmdCtvrtleti.Checked;
                this.menuButtonRok.Checked = this.c1CmdRoky.Checked;

                GlobalObj.casovaJednotka = (GlobalObj.CasovaJednotka)(sender as C1.Win.C1Command.C1Command).UserData;

                // The list is rebuilt for the new time unit and scrolled back to TA, in the same
                // reset order used elsewhere.
                this.ucSeznam1.SetHScrollBarValue(0);
                this.ucSeznam1.SetHScrollBar();
                this.ucSeznam1.Refresh();
                this.ucSeznam1.SetHScrollBarValue(GlobalObj.TA);
            }
        }

        private void ucDetail1_DodatkyClosed()
        {
            DataSet ds = AspeClient.modulVyrobniPlan.GlobalObj.KontrolaNerozDodatku();
            // Rows are matched by the selected object's code: `k_etapa` in the server result and
            // `rozp_dod` in the local construction data.
            DataRow[] drs = ds.Tables[0].Select(String.Format("k_etapa = {0}", GlobalObj.selectedObjekt.kodObjektu));
            DataRow[] drs2 = GlobalObj.dsStavba.Tables[0].Select(String.Format("rozp_dod = {0}", GlobalObj.selectedObjekt.kodObjektu));
            // If the server's count of undistributed addenda for the object matches the local
            // count, nothing has changed and the marks stay as they are.
            if (drs.Length == drs2.Length)
            {
                return;
            }
            // The construction tree is marked by whether this object has none left, and the
            // overview by whether none remain at all.
            this.ucStavba1.OznacNerozpDod(drs.Length == 0);
            // Example: if the server returns rows only for other objects, the construction tree is
            // marked with true and the overview with false.
            this.ucPrehled1.OznacNerozpDod(ds.Tables[0].Rows.Count == 0);
        }

        #endregion
    }
}
