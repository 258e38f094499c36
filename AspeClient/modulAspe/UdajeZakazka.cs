/*
 * Shows and edits one contract (r_zakazky) and one of its variants (r_zakazky_var) in a tab
 * control. ZobrazVetu sets the keys and dejData reads the datasets from the server. NactiData then
 * builds the working rows, takes the save copies _dsUdajeSave and _dsUdajeSaveVar, and fills only
 * the panels of the selected tab; the other panels load when their tab is entered. Prices come
 * either from the in-memory KV and SR calculation in vypocetKVSR or from a server total row.
 * SaveUdaje gathers panel data through UpdateUdajeDoDataSetu, then creates or updates the records
 * and the tree node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data;
using System.Collections.Generic;
using AspeClient.modulCiselniky;

using C1.Win.C1List;
using AspeShared;
using AspeShared.Vypocet_KVSR;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.modulAspe.Komponenty;
using System.Linq;
using Vypocet_KVSR = AspeShared.Vypocet_KVSR;

namespace AspeClient.modulAspe
{
	public partial class UdajeZakazka : Tools.AspeBaseControl, UzitecneTridy.Subdodavky.IUdajeHlavni
	{
        private System.Windows.Forms.ImageList imageListToolBarVarianta;
        /// <summary>
        /// Container created in InitializeComponent that owns the image list; Dispose releases it
        /// only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in the constructor only outside design mode, so it stays null in the designer.
        /// Each recalculation method sets its _decKurz and iDefaultniZakladCenySR just before
        /// calling it, because the same instance is reused for every calculation.
        /// </summary>
        public Vypocet_KVSR.CVypocet_KVSR vypocetKVSR;

        /// <summary>
        /// True while the contract has no stored record, which ZobrazVetu decides from a contract
        /// key of -1. SaveUdaje then creates the contract with NovaZakazka and clears this flag
        /// after a successful save.
        /// </summary>
        public bool _boolJeFiktivni;
        /// <summary>
        /// Contract change flag. It is normally set through AktivujJeZmena, which ignores calls
        /// while loading. SaveUdaje and the tab selection handlers read it to decide whether to
        /// offer a save.
        /// </summary>
        public bool _boolJeZmena;
        /// <summary>
        /// While true, NactiData loads KV, SR and subcontractors whatever tab is selected.
        /// UpdateUdajeDoDataSetu then adds the coefficient changes to the batch, and leaving
        /// Subdodavky offers the coefficient save. AkcePrepocetSaveRefresh and SaveProAllKoef set
        /// it; SaveProAllKoef clears it when no coefficient changed.
        /// </summary>
        public bool _boolProvestPriNacteniSavePrepoctu;
        /// <summary>
        /// Read through GlobalObj.hlavniAspeControl.udajeZakazka in UpdateUdajeDoDataSetu; while it
        /// is true, the data panel is not written back to the datasets.
        /// </summary>
        public bool _boolNekontrolovatVyplnenostPoleVELNEVIO;
        /// <summary>
        /// While true, entering the building-change tab does not call _Prepni, so that control
        /// keeps what it already shows.
        /// </summary>
        bool _boolNeprenacitatZmenyStavby;

        /// <summary>
        /// -1 means the contract has no stored record. ZobrazVetu sets it from its argument, and
        /// SaveUdaje replaces it with the new key after NovaZakazka.
        /// </summary>
        public int _iKodZakazky = -1;
        /// <summary>
        /// Receives the kodUtvaru argument of ZobrazVetu. NactiData opens _utvar from it and, for a
        /// new contract, writes it into k_provadi.
        /// </summary>
        public int _iKodDodavatele = -1;
        public int _iTypValorizace = -1;
        public int _iTypPozastavka = -1;

        /// <summary>
        /// Starts true, so no change flag can be set before the first ZobrazVetu finishes and
        /// clears it.
        /// </summary>
        public bool _boolProbihaInicializace = true;
        public bool _boolPovolenoPorovnavatCenyUdajeVsKV = true;

        /// <summary>
        /// Passed as the SR calculation mode to every vypocetKVSR call; the KV field below plays
        /// the same role for the KV side.
        /// </summary>
        public ZpusobVypoctu _zpusobVypoctuSR = ZpusobVypoctu.ZakladNaZakladu;
        public ZpusobVypoctu _zpusobVypoctuKV = ZpusobVypoctu.ZakladNaZakladu;

        /// <summary>
        /// Read once in NactiData for a stored variant: it triggers the SR value conversion for the
        /// listed price types and is then reset to false.
        /// </summary>
        public bool _boolIsZmenaKurz;

        /// <summary>
        /// Coefficient set as read, kept so SaveKoefs can compare it with _dsAllKoef_Save.
        /// SaveKoefs reads its first table whenever _dsAllKoef_Save is set, so the two must be
        /// assigned together.
        /// </summary>
        private DataSet _dsAllKoef_Puvodni_private = null;
        public DataSet _dsAllKoef_Puvodni
        {
            get { return _dsAllKoef_Puvodni_private; }
            set { _dsAllKoef_Puvodni_private = value; }
        }

        /// <summary>
        /// Edited coefficient set. SaveProAllKoef disposes it and sets it to null after a save, and
        /// leaving Subdodavky does nothing with coefficients while it is null.
        /// </summary>
        private DataSet _dsAllKoef_Save_private = null;
        public DataSet _dsAllKoef_Save
        {
            get { return _dsAllKoef_Save_private; }
            set { _dsAllKoef_Save_private = value; }
        }

        /// <summary>
        /// NactiData disposes and clears this dataset at the start of every load, so subtotals
        /// never carry over from the previous record.
        /// </summary>
        private DataSet _dsMeziSoucty_private;
        public DataSet _dsMeziSoucty
        {
            get { return _dsMeziSoucty_private; }
            set { _dsMeziSoucty_private = value; }
        }

        /// <summary>
        /// Read-only alias of _dsMeziSoucty.
        /// </summary>
        public DataSet dsMeziSoucty
        {
            get { return _dsMeziSoucty; }
        }

        private bool _zmenaJRBU;
        public bool ZmenaJRBU
        {
            get { return _zmenaJRBU; }
            set { _zmenaJRBU = value; }
        }

        private bool provadenSaveVarianty = false;
        public bool ProvadenSaveVarianty
        {
            set { provadenSaveVarianty = value; }
        }

        /// <summary>
        /// Exposes the private data tab page; the setter replaces the field that InitUdaje and the
        /// designer code use.
        /// </summary>
        public System.Windows.Forms.TabPage TabPageUdajeZakazky
        {
            get { return tabPageUdajeZakazky; }
            set { tabPageUdajeZakazky = value; }
        }

        public bool _dotazNaSave;
        /// <summary>
        /// Working copy of the r_zakazky table, plus an optional "partner" table. dejData or
        /// NactiData builds it, and NactiData copies it into _dsUdajeSave.
        /// </summary>
        public DataSet _dsUdaje = null;
        /// <summary>
        /// Copy of _dsUdaje taken in NactiData. The panels write into it, and SaveUdaje passes it
        /// to the server; a reload replaces it, which drops unsaved edits.
        /// </summary>
        public DataSet _dsUdajeSave = null;
        public byte[] _OpenRazitko = null;

        /// <summary>
        /// One batch is reused for every save. UpdateUdajeDoDataSetu clears or creates it and fills
        /// it, then SaveUdaje passes it by reference to NovaZakazka, NovaVarianta or the variant
        /// save.
        /// </summary>
        public CSaveMultiPriprava _MultiSejvik = null;

        /// <summary>
        /// Server objects for the open contract and variant, and the tree node they came from.
        /// ZobrazVetu clears them and reopens them from the keys.
        /// </summary>
        public AspeServer.Interface.IZakazka _zak = null;
        public AspeServer.Interface.IUtvar _utvar = null;
        public TreeNode _uzelZak = null;

        /// <summary>
        /// Null until UpdateUzelStromu first needs it for the contract's current variant, then
        /// cached for the life of the control.
        /// </summary>
        private bool? useEvidCislo;


        #region Nove Datove Struktury
        /// <summary>
        /// -1 means the variant has no stored record; SaveUdaje sets it from the saved variant key.
        /// </summary>
        public int _iKodVarianty = -1;

        public bool _boolJeFiktivniVar = false;
        public bool _boolJeZmenaVar = false;

        /// <summary>
        /// Set only by the two-argument AktivujJeZmenaVar, and ignored while loading like the other
        /// flags.
        /// </summary>
        public bool _boolJezmenaJRBU = false;
        public bool _boolJeZmenaTypuValorizace = false;

        /// <summary>
        /// ZobrazVetu sets all three to false on every load.
        /// </summary>
        public bool _boolMazatStaryVzorecSR = false;
        public bool _boolMazatStaryVzorecSRINV = false;
        public bool _boolMazatStaryVzorecKV = false;

        /// <summary>
        /// Working copy of r_zakazky_var from dejData, or a default row built by NactiData for a
        /// new variant.
        /// </summary>
        public DataSet _dsUdajeVar = null;
        /// <summary>
        /// Copy of _dsUdajeVar taken after NactiData fills its defaults. Zahajeni, Dokonceni,
        /// VratKodDoC_KV_Seznam and the typ_sazby_def reads all use it.
        /// </summary>
        public DataSet _dsUdajeSaveVar = null;

        public byte[] _OpenRazitkoVar = null;
        public Byte _iTypVP = 0;

        /// <summary>
        /// Set in NactiData from the variant row, or from the requested type for a new variant. It
        /// selects the pricing path in NastavCeny, the load order of the panels and the
        /// subcontractor edit rights.
        /// </summary>
        public TypCeny_Varianta _typCenyVar = TypCeny_Varianta.Zakladni;

        public AspeServer.Interface.IVarianta _var = null;

        //Hodnoty do stromu
        public decimal _decMnozstviMena;
        public decimal _decDph = 0;
        public decimal _decCenaSDph = 0;
        public decimal _decDph_Mena = 0;
        public decimal _decCenaSDph_Mena = 0;
        /// <summary>
        /// Copied into vypocetKVSR._decKurz before every recalculation; it starts at 1.
        /// </summary>
        public decimal _decKurz = 1;
        public decimal _decOC = 0;
        public decimal _decNC = 0;
        public decimal _decOC_Mena = 0;
        public decimal _decOC_KV = 0;
        public decimal _decNC_KV = 0;
        public decimal _decCerpano = 0;
        public decimal _decCerpano_Mena = 0;
        public decimal _decSOD = 0;
        public decimal _decZBV = 0;
        /// <summary>
        /// Filled by NactiSazby and used as percentages in the VAT sum of NastavAllCenyDleSR2zROW.
        /// </summary>
        public decimal _decSazba1 = 0;
        public decimal _decSazba2 = 0;
        public decimal _decSazba3 = 0;
        #endregion

        //ZALOZKY
        #region ZALOZKY
        private System.Windows.Forms.TabPage tabPageUdajeZakazky;
        public modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_Udaje udajeZakazka_Udaje1;
        private System.Windows.Forms.TabPage tabPageZakazka_SouhrnnyRozpocet2;
        public modulAspe.Komponenty.UdajeZakazka.SR.UdajeZakazka_SouhrnnyRozpocet2 udajeZakazka_SouhrnnyRozpocet21;
        private System.Windows.Forms.TabPage tabPageZakazka_KalkulacniVzorec2;
        public modulAspe.Komponenty.UdajeZakazka.KV.UdajeZakazka_KalkulacniVzorec2 udajeZakazka_KalkulacniVzorec21;
        private System.Windows.Forms.TabPage tabPageParametry;
        public modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_Parametry udajeZakazka_Parametry1;
        private System.Windows.Forms.TabPage tabPageZatrideniZakazky;
        public System.Windows.Forms.TabPage tabPageSubdodavky;
        #endregion

        public modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.ucDodavateleSplit ucDodavatele1;
        public SdileneCtrls.TabControls.AspeTabControl2 tabControlZakazka;
        public modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_FinRekap UdajeZakazka_FinRekap1;
        public System.Windows.Forms.TabPage tabPageFinRek;
        public modulAspe.Komponenty.JRBU.JRBU UdajeZakazka_JRBU;
        public System.Windows.Forms.TabPage tabPageTELDAREL;
        public System.Windows.Forms.TabPage tabPageJRBU;
        public System.Windows.Forms.TabPage tabPageJRBUKateg;
        modulAspe.Komponenty.JRBU.JRBUkateg UdajeZakazka_JRBUkateg;
        public System.Windows.Forms.TabPage tabPageZmenaStavby;
        public modulAspe.Komponenty.JRBU.ZmenaStavby UdajeZakazka_ZmenaStavby;

        public System.Windows.Forms.TabPage tpVELNEVIO;
        public modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_TELDAREL UdajeZakazka_TELDAREL;
        /// <summary>
        /// First row of the global parameter dataset. The constructor reads it, and NactiData reads
        /// it again on each load; NactiData also writes pozastavka_p and zadrzne_p back into it for
        /// a new contract.
        /// </summary>
        public DataRow GParamRow;
        /// <summary>
        /// Full dataset returned by UdajeVarianta. Code here reads it by name (r_zakazky,
        /// r_zakazky_var) and by index: table 2 for Souhrn and the SR caption, 7 for consortium
        /// members and 8 for bank connections.
        /// </summary>
        public DataSet dsUdaje;//dataStrom variantu
        /// <summary>
        /// Enumeration list for r_zakazky.typ_teldarel_faze, loaded once in the constructor outside
        /// design mode.
        /// </summary>
        public DataTable dtVyctoveTypy;
        /// <summary>
        /// KontrolaRozpisuSdruzeni points it at dsUdaje.Tables[7] on every check.
        /// </summary>
        private DataTable dtRozpisSdruzeni = new DataTable();

        /// <summary>
        /// Created on demand by RefreshVELNEVIO; ctuVELNEVIO and UlozVELNEVIO require it to exist.
        /// </summary>
        public Komponenty.ucVELNEVIO ucVELNEVIOControl;
        /// <summary>
        /// Set by UpdateUdajeDoDataSetu only when the VELNEVIO tab is selected, and checked by
        /// SaveUdaje right after. On other tabs it keeps its last value.
        /// </summary>
        public bool VELNEVIOCancel;
        public bool KVCancel;

        /// <summary>
        /// Created on demand by VytvorUCZatrideni once classification links exist for the variant.
        /// </summary>
        private modulCiselniky.ucCisZatrideniCHK ucCisZatrideniCHK1;

        /// <summary>
        /// The designer code does not create the data panel, so the constructor calls this right
        /// after InitializeComponent. The Contains check keeps the panel from being added to the
        /// tab twice.
        /// </summary>
        private void InitUdaje()
        {
            if (this.udajeZakazka_Udaje1 == null)
            {
                this.udajeZakazka_Udaje1 = new modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_Udaje();
            }
            if (!this.tabPageUdajeZakazky.Controls.Contains(this.udajeZakazka_Udaje1))
            {
                this.tabPageUdajeZakazky.Controls.Add(this.udajeZakazka_Udaje1);
            }
            // Resources are applied after the panel is on the tab, and hlavni is set last, so the
            // panel can reach this control.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka));
            resources.ApplyResources(this.udajeZakazka_Udaje1, "udajeZakazka_Udaje1");
            this.udajeZakazka_Udaje1.Name = "udajeZakazka_Udaje1";
            this.toolTip.SetToolTipTitle(this.udajeZakazka_Udaje1, resources.GetString("udajeZakazka_Udaje1.ToolTipTitle"));
            this.udajeZakazka_Udaje1.Load += new System.EventHandler(this.udajeZakazka_Udaje1_Load);
            this.udajeZakazka_Udaje1.hlavni = this;
        }

        /// <summary>
        /// Builds the Parametry panel on demand and docks it on its tab. ZobrazVetu calls it each
        /// time that tab is selected, and SelectionChanged calls it when the panel is missing. The
        /// hlavni links of the four sub-panels are set again on every call.
        /// </summary>
        private void InitParametry()
        {
            if (this.udajeZakazka_Parametry1 == null)
            {
                this.udajeZakazka_Parametry1 = new modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_Parametry();
            }
            this.udajeZakazka_Parametry1.Name = "udajeZakazka_Parametry1";
            if (!this.tabPageParametry.Controls.Contains(this.udajeZakazka_Parametry1))
            {
                this.udajeZakazka_Parametry1.Dock = DockStyle.Fill;
                this.tabPageParametry.Controls.Add(this.udajeZakazka_Parametry1);
            }
            this.udajeZakazka_Parametry1.udajeZakazka_Cerpani1.hlavni = this;
            this.udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.hlavni = this;
            this.udajeZakazka_Parametry1.udajeZakazka_VyrobniPlan1.hlavni = this;
            this.udajeZakazka_Parametry1.udajeZakazka_HGM1.hlavni = this;
        }

        /// <summary>
        /// Each call builds a new building-change control. Because the control is new, the Contains
        /// test is always false, so the tab is cleared and the new control replaces whatever was
        /// there.
        /// </summary>
        private void InitZmenyStavby()
        {
            this.UdajeZakazka_ZmenaStavby = new modulAspe.Komponenty.JRBU.ZmenaStavby();
            this.UdajeZakazka_ZmenaStavby._hlavni = this;
            if (!this.tabPageZmenaStavby.Controls.Contains(this.UdajeZakazka_ZmenaStavby))
            {
                this.tabPageZmenaStavby.Controls.Clear();
                this.tabPageZmenaStavby.Controls.Add(this.UdajeZakazka_ZmenaStavby);
                this.UdajeZakazka_ZmenaStavby.Dock = DockStyle.Fill;
            }
            this.UdajeZakazka_ZmenaStavby.BackColor = Color.White;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka));
            resources.ApplyResources(this.UdajeZakazka_ZmenaStavby, "UdajeZakazka_ZmenaStavby");
            this.UdajeZakazka_ZmenaStavby.Name = "UdajeZakazka_ZmenaStavby";
            this.toolTip.SetToolTipTitle(this.UdajeZakazka_ZmenaStavby, resources.GetString("UdajeZakazka_ZmenaStavby.ToolTipTitle"));
        }

        /// <summary>
        /// The tab is kept only when GParamRow velnevio is a bool with value true; DBNull or false
        /// removes it. When shown, it is also selected.
        /// </summary>
        public void activeVELNEVIO()
        {
            var VELNEVIO = GParamRow["velnevio"];
            if (VELNEVIO is bool && (bool)VELNEVIO)
            {
                if (!tabControlZakazka.TabPages.Contains(tpVELNEVIO))
                {
                    tabControlZakazka.TabPages.Add(tpVELNEVIO);
                }
                tabControlZakazka.SelectedTab = tpVELNEVIO;
            }
            else
            {
                if (tabControlZakazka.TabPages.Contains(tpVELNEVIO))
                {
                    if (tabControlZakazka.SelectedTab == tpVELNEVIO)
                    {
                        tabControlZakazka.SelectedIndex = 0;
                    }
                    tabControlZakazka.TabPages.Remove(tpVELNEVIO);
                }
            }

        }

        private int tempKodSR = -1;

        /// <summary>
        /// Hooked to Leave of the two price boxes in the constructor. For basic pricing, the box
        /// value is pushed through ZmenaOdbytoveCeny2 and both change flags are set; the flag
        /// setters do nothing while loading.
        /// </summary>
        private void box_TextChanged(object sender, EventArgs e)
        {
            if (_typCenyVar == TypCeny_Varianta.Zakladni)
            {
                this.ZmenaOdbytoveCeny2(Convert.ToDecimal(((C1.Win.C1Input.C1TextBox)sender).Value));
                this.AktivujJeZmena(true);
                this.AktivujJeZmenaVar(true);
            }
        }
        /// <summary>
        /// Returned by ZmenaSetrideniRozpocty.
        /// </summary>
        private bool _zmena_typu_setrideni = false;
        /// <summary>
        /// The order matters: InitializeComponent builds the tabs, InitUdaje adds the data panel
        /// whose boxes are then hooked, and the server calls run only outside design mode.
        /// </summary>
        public UdajeZakazka()
        {
            InitializeComponent();
            InitUdaje();

            this.udajeZakazka_Udaje1.c1TextBoxOC.box.Leave += new EventHandler(box_TextChanged);
            this.udajeZakazka_Udaje1.cBoxAktCena.box.Leave += new EventHandler(box_TextChanged);

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // GParamRow must be filled before activeTELDAREL and activeVELNEVIO, since both
                // read it.
                DataSet gparam = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
                GParamRow = gparam.Tables[0].Rows[0];
                activeTELDAREL();
                activeVELNEVIO();
                this.udajeZakazka_Udaje1.hlavni = this;
                this.ucDodavatele1.udajeZakazka_Subdodavky1.hlavni = this;
                this.udajeZakazka_KalkulacniVzorec21.hlavni = this;
                this.udajeZakazka_KalkulacniVzorec21.AllDataKV.hlavni = this;
                this.udajeZakazka_SouhrnnyRozpocet21.hlavni = this;
                this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR.hlavni = this;

                this.ucDodavatele1.ucKoefProDod_KV1.hlavni = this;
                // The coefficient panel gets a dataKV_dodavatel as its AllDataKV; the cast is
                // needed to reach hlavni and, in later methods, _boolJenSoucetZDat.
                this.ucDodavatele1.ucKoefProDod_KV1.AllDataKV = new modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel();
                ((modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)this.ucDodavatele1.ucKoefProDod_KV1.AllDataKV).hlavni = this;


                _boolJeZmenaVar = false;
                _boolJeFiktivniVar = false;
                _OpenRazitkoVar = null;
                // Outside design mode the calculator exists before any load, so the recalculation
                // methods can use it.
                vypocetKVSR = new CVypocet_KVSR();

                dtVyctoveTypy = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky", "typ_teldarel_faze");
            }
        }

        /// <summary>
        /// The tab is shown when the TELDAREL module flag is a true bool or the global
        /// teldarel_parametry is true. When it is removed while selected, the selection first moves
        /// to the first tab.
        /// </summary>
        public void activeTELDAREL()
        {
            var changeValue = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL;
            var typNDSparam = GParamRow["teldarel_parametry"] != DBNull.Value && (bool)GParamRow["teldarel_parametry"];

            if ((changeValue is bool && (bool)changeValue) || typNDSparam)
            {
                if (!tabControlZakazka.TabPages.Contains(tabPageTELDAREL))
                {
                    tabControlZakazka.TabPages.Add(tabPageTELDAREL);
                }
            }
            else
            {
                if (tabControlZakazka.TabPages.Contains(tabPageTELDAREL))
                {
                    if (tabControlZakazka.SelectedTab == tabPageTELDAREL)
                    {
                        tabControlZakazka.SelectedIndex = 0;
                    }
                    tabControlZakazka.TabPages.Remove(tabPageTELDAREL);
                }
            }
        }

        /// <summary>
        /// Opens the variant to find its contract and that contract's unit, then loads all three
        /// through the four-argument overload with no tree node. Keys of 0 or less do nothing. The
        /// overload clears _var and _zak and opens them again from the keys.
        /// </summary>
        public void ZobrazVetu(int kodVarianty)
        {
            if (kodVarianty > 0)
            {
                _var = GlobalObj.modulAspeI.OtevriVariantu(kodVarianty);
                _zak = _var.Parent as AspeServer.Interface.IZakazka;
                ZobrazVetu((((IUtvar)_zak.Parent)).KodVety, _zak.KodVety, kodVarianty, null);
            }
        }

        /// <summary>
        /// Loads one contract and variant into the control; -1 for either key means a new record.
        /// The order is: reset the loaded flags, store the keys, open the server objects, refresh
        /// the datasets, adjust the optional tabs, call NactiData, set the change flags, then
        /// enable tabs by variant state.
        /// </summary>
        public void ZobrazVetu(int kodUtvaru, int kodZakazky, int kodVarianty, TreeNode uzel)
        {
            // This flag is set for the whole load so the change handlers fired by filling controls
            // do not set the change flags; it is cleared only at the very end of this method.
            _boolProbihaInicializace = true;
            ((modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)this.ucDodavatele1.ucKoefProDod_KV1.AllDataKV)._boolJenSoucetZDat = true;
            // Clearing the loaded flags makes KV, SR, coefficients and subcontractors load again
            // from the new record when next needed, instead of showing the previous one.
            udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno = false;
            udajeZakazka_KalkulacniVzorec21._boolJizNacteno = false;
            ucDodavatele1.ucKoefProDod_KV1._boolJizNacteno = false;
            ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno = false;

            #region Vynulovani a nastaveni globalnich promennych
            // The server objects are cleared first, so nothing from the previous record stays when
            // a key is -1.
            _zak = null;
            _var = null;
            _uzelZak = uzel;
            _iKodZakazky = kodZakazky;
            _iKodVarianty = kodVarianty;
            _iKodDodavatele = kodUtvaru;
            #endregion

            #region Priprava datasetu zak a var
            // Priprava spolecnych datasetu pro variantu i zakazku
            if (_iKodZakazky != -1)
            {
                // A stored contract starts unchanged; a new one starts as changed, so leaving it
                // offers a save.
                _zak = GlobalObj.modulAspeI.OtevriZakazku(_iKodZakazky);
                _boolJeFiktivni = false;
                _boolJeZmena = false;
            }
            else
            {
                _boolJeFiktivni = true;
                _boolJeZmena = true;
            }
            // The shared datasets are read from the server only when the node carries no tag or a
            // NODEDATA tag; any other tag keeps the datasets already loaded.
            if (uzel == null || uzel != null && uzel.Tag == null || uzel != null && uzel.Tag is NODEDATA)
            {
                dejData();
            }
            // The selected tab is remembered because adding and removing the optional tabs below
            // can change the selection; it is restored when the page still exists.
            TabPage oldPage = tabControlZakazka.SelectedTab;
            #endregion

            #region Priprava datasetu VAR
            if (_iKodVarianty != -1)
            {
                //oc... podle cen a dodavatelu
                _var = GlobalObj.modulAspeI.OtevriVariantu(_iKodVarianty);
                _boolJeFiktivniVar = false;
                _boolJeZmenaVar = false;

                // For a stored variant, the tender, category and building-change tabs follow the
                // flags stored on the variant. Without a variant, the global settings decide
                // instead.
                var JRBU = dsUdaje.Tables["r_zakazky_var"].Rows[0]["pouzivat_jrbu"];
                if (JRBU is bool && Convert.ToBoolean(JRBU))
                {
                    if (!tabControlZakazka.TabPages.Contains(tabPageJRBU))
                    {
                        tabControlZakazka.TabPages.Add(tabPageJRBU);
                    }
                }
                else
                {
                    if (tabControlZakazka.TabPages.Contains(tabPageJRBU))
                    {
                        // Before removing the selected tab, the selection is moved to the first
                        // tab so the control is never left with a removed page selected.
                        if (tabControlZakazka.SelectedTab == tabPageJRBU)
                        {
                            tabControlZakazka.SelectedIndex = 0;
                        }
                        tabControlZakazka.TabPages.Remove(tabPageJRBU);
                    }
                }

                if (tabControlZakazka.SelectedTab == tabPageParametry)
                {
                    // The Parametry tab needs the contract key in the save copy; a new contract
                    // gets the key passed in.
                    if (_dsUdajeSave.Tables["r_zakazky"].Rows[0]["kod"] == DBNull.Value)
                    {
                        _dsUdajeSave.Tables["r_zakazky"].Rows[0]["kod"] = _iKodZakazky;
                    }

                    // With the Parametry tab already selected, its panel is created and filled
                    // here, because no Enter event fires for a tab that stays selected.
                    InitParametry();
                    udajeZakazka_Parametry1.udajeZakazka_Cerpani1.ZobrazAktualniData();
                    udajeZakazka_Parametry1.udajeZakazka_HGM1.ZobrazAktualniData();
                    udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.ZobrazAktualniData();
                    udajeZakazka_Parametry1.udajeZakazka_VyrobniPlan1.ZobrazAktualniData();
                    udajeZakazka_Parametry1.tControl.SelectedIndex = 0;
                    AktivujJeZmena(false);
                    AktivujJeZmenaVar(false);
                }

                // tabPageFinRek_Enter creates the panel when needed and shows its data;
                // ZobrazAktualniData then runs once more.
                if (tabControlZakazka.SelectedTab == tabPageFinRek)
                {
                    tabPageFinRek_Enter(null, null);
                    UdajeZakazka_FinRekap1.ZobrazAktualniData();
                }

                // Category tab, driven by pouzivat_kateg_dod on the variant row; it has no global
                // fallback in the branch for a new variant.
                var JRBUkat = dsUdaje.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"];
                if (JRBUkat is bool && Convert.ToBoolean(JRBUkat))
                {
                    if (!tabControlZakazka.TabPages.Contains(tabPageJRBUKateg))
                    {
                        tabControlZakazka.TabPages.Add(tabPageJRBUKateg);
                    }
                }
                else
                {
                    if (tabControlZakazka.TabPages.Contains(tabPageJRBUKateg))
                    {
                        if (tabControlZakazka.SelectedTab == tabPageJRBUKateg)
                        {
                            tabControlZakazka.SelectedIndex = 0;
                        }
                        tabControlZakazka.TabPages.Remove(tabPageJRBUKateg);
                    }
                }

                var ZmenyStavby = dsUdaje.Tables["r_zakazky_var"].Rows[0]["pouzivat_zmeny_stavby"];
                if (ZmenyStavby is bool && Convert.ToBoolean(ZmenyStavby))
                {
                    if (!tabControlZakazka.TabPages.Contains(tabPageZmenaStavby))
                    {
                        tabControlZakazka.TabPages.Add(tabPageZmenaStavby);
                    }
                }
                else
                {
                    if (tabControlZakazka.TabPages.Contains(tabPageZmenaStavby))
                    {
                        if (tabControlZakazka.SelectedTab == tabPageZmenaStavby)
                        {
                            tabControlZakazka.SelectedIndex = 0;
                        }
                        tabControlZakazka.TabPages.Remove(tabPageZmenaStavby);
                    }
                }

                if (tabControlZakazka.TabPages.Contains(oldPage))
                    tabControlZakazka.SelectedTab = oldPage;

                // RefreshVELNEVIO acts only when the VELNEVIO tab is the selected one.
                RefreshVELNEVIO();

            }
            else
            {
                // New variant: the tender tab follows the JRBU module setting and the
                // building-change tab follows ZmenyStavbyGParam.
                var JRBU = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU;
                if (JRBU is bool && Convert.ToBoolean(JRBU))
                {
                    if (!tabControlZakazka.TabPages.Contains(tabPageJRBU))
                    {

                        tabControlZakazka.TabPages.Add(tabPageJRBU);
                    }
                }
                else
                {
                    if (tabControlZakazka.TabPages.Contains(tabPageJRBU))
                    {
                        if (tabControlZakazka.SelectedTab == tabPageJRBU)
                        {
                            tabControlZakazka.SelectedIndex = 0;
                        }
                        tabControlZakazka.TabPages.Remove(tabPageJRBU);
                    }
                }

                var ZmenyStavby = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZmenyStavbyGParam;
                if (ZmenyStavby is bool && Convert.ToBoolean(ZmenyStavby))
                {
                    if (!tabControlZakazka.TabPages.Contains(tabPageZmenaStavby))
                    {
                        {
                            tabControlZakazka.TabPages.Add(tabPageZmenaStavby);
                        }
                    }
                }
                else
                {
                    if (tabControlZakazka.TabPages.Contains(tabPageZmenaStavby))
                    {
                        if (tabControlZakazka.SelectedTab == tabPageZmenaStavby)
                        {
                            tabControlZakazka.SelectedIndex = 0;
                        }
                        tabControlZakazka.TabPages.Remove(tabPageZmenaStavby);
                    }
                }


                if (tabControlZakazka.TabPages.Contains(oldPage))
                    tabControlZakazka.SelectedTab = oldPage;
                // A new variant is both fictitious and changed until SaveUdaje stores it.
                _boolJeFiktivniVar = true;
                _boolJeZmenaVar = true;
            }
            // A fictitious variant is created with the price type stored in the tree node, so uzel
            // must be a node with a NODEDATA tag in that case. A stored variant always loads with
            // the basic type; NactiData then reads the real type from the row.
            if (_boolJeFiktivniVar)
            {
                NactiData(((NODEDATA)uzel.Tag).typCenyVar);
            }
            else
            {
                NactiData(Zakladani_Typ_Varianta.Zakladni);
            }
            // New records are flagged as changed so leaving them prompts a save; stored records
            // start unchanged.
            if (_boolJeFiktivni || _boolJeFiktivniVar)
            {
                if (_boolJeFiktivni)
                {
                    _boolJeZmena = true;
                }
                if (_boolJeFiktivniVar)
                {
                    _boolJeZmenaVar = true;
                }
            }
            else
            {
                _boolJeZmena = false;
                _boolJeZmenaVar = false;
            }
            // This call has no effect here, since the initialization flag is still set.
            AktivujJeZmenaVar(false);

            // resetZalozek is set by ResetujZalozky and applies to one load only, moving the
            // selection to the data tab.
            if (resetZalozek)
            {
                tabControlZakazka.SelectedTab = tabPageUdajeZakazky;
                resetZalozek = false;
            }

            // Every load starts with none of the three formula delete flags set.
            _boolMazatStaryVzorecSR = false;
            _boolMazatStaryVzorecSRINV = false;
            _boolMazatStaryVzorecKV = false;

            // The cost formula drop-down is disabled for a new variant, or when the formula key is
            // empty or differs from the saved copy.
            if (_boolJeFiktivniVar ||
                _dsUdajeVar.Tables[0].Rows[0]["k_kv"] == DBNull.Value ||
                (int)_dsUdajeVar.Tables[0].Rows[0]["k_kv"] != (int)_dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"])
            {
                // The coefficient panel's own drop-down is set separately in NactiData, by the
                // fictitious flag alone.
                udajeZakazka_KalkulacniVzorec21.kV_Control1.boolPovolitDropDownForm = false;
            }
            #endregion

            #region Nastaveni dostupnosti zalozek
            //Stav varianty - pokud je sloucena nebo smazana, tak jsou jen zalozka Subdodavky a kalkulacni vzorec 
            //jen pro prohlizeni

            #region StavVar
            if (_boolJeFiktivniVar == false)
            {
                // Merged and deleted variants are view only. A deleted variant still allows the
                // data tab and classification, while its other tabs stay disabled.
                if (_var.TypStav == Zakazky_VAR_typ_stav.Sloucena ||
                    _var.TypStav == Zakazky_VAR_typ_stav.Smazana)
                {
                    tabPageZatrideniZakazky.Enabled = false;

                    //pokus o fakt
                    tpVELNEVIO.Enabled = false;

                    if (_var.TypStav == Zakazky_VAR_typ_stav.Smazana)//musi jit mest udaje i kdyz je zmena ...
                    {
                        tabPageUdajeZakazky.Enabled = true;
                        tabPageZatrideniZakazky.Enabled = true;
                        udajeZakazka_Udaje1.povolEnabledPrideleniPrav(false);//--> právo muze dojit k dottazu na databazi
                    }
                    else
                    {
                        tabPageUdajeZakazky.Enabled = false;
                    }
                    tabPageSubdodavky.Enabled = false;
                    tabPageZakazka_KalkulacniVzorec2.Enabled = false;
                    tabPageParametry.Enabled = false;
                    tabPageZakazka_SouhrnnyRozpocet2.Enabled = false;
                }
                else
                {
                    udajeZakazka_Udaje1.povolEnabledPrideleniPrav(true);//--> právo muze dojit k dottazu na databazi
                    tabPageUdajeZakazky.Enabled = true;
                    tabPageSubdodavky.Enabled = true;
                    tabPageZatrideniZakazky.Enabled = true;
                    tabPageZakazka_KalkulacniVzorec2.Enabled = true;
                    tabPageParametry.Enabled = true;
                    tabPageZakazka_SouhrnnyRozpocet2.Enabled = true;
                    //pokus o fakt
                    tpVELNEVIO.Enabled = true;
                }
            }
            else
            {
                udajeZakazka_Udaje1.povolEnabledPrideleniPrav(true);
                tabPageUdajeZakazky.Enabled = true;
                tabPageSubdodavky.Enabled = true;
                tabPageZatrideniZakazky.Enabled = true;
                tabPageZakazka_KalkulacniVzorec2.Enabled = true;
                tabPageParametry.Enabled = true;
                tabPageZakazka_SouhrnnyRozpocet2.Enabled = true;
                //pokus o fakt
                tpVELNEVIO.Enabled = true;
            }

            #endregion
            #endregion
            // From here on the change handlers can set the change flags again.
            this._boolProbihaInicializace = false;
        }


        /// <summary>
        /// _decOC_KV is filled only by OsetriZmenuHodnotySR2, so the comparison reflects the last
        /// KV recalculation against the current _decOC.
        /// </summary>
        public void ProvedPorovnaniCenyUdajeVsKV()
        {
            // The prices are compared exactly, so any difference, even below the displayed two
            // decimals, shows the message.
            if (this._decOC_KV != this._decOC)
            {
                MessageBox.Show(string.Format(StringResource.GetString("strCenaOdlisnaVyvolatPrepocet"),
                    GlobalObj.FormatujCisloNaText(this._decOC, 2, true), GlobalObj.FormatujCisloNaText(this._decOC_KV, 2, true)));
            }
        }

        /// <summary>
        /// Basic pricing recalculates KV and SR in memory, so both panels' calculation datasets
        /// must already be loaded. Every other price type reads prices from the server or the data.
        /// </summary>
        public void NastavCeny()
        {
            switch (_typCenyVar)
            {
                case TypCeny_Varianta.Zakladni:
                    this.OsetriZmenuHodnotySR2();
                    break;

                default:
                    this.NastavCenyVytahemZDat();
                    break;
            }
        }

        /// <summary>
        /// This saves when something changed; otherwise it reloads everything. Either way the
        /// recalculation flag makes the load rebuild KV, SR and subcontractors. The tabs are then
        /// refreshed with the data tab blocked and the initialization flag set, so the refresh does
        /// not mark changes.
        /// </summary>
        public void AkcePrepocetSaveRefresh()
        {
            this._boolProvestPriNacteniSavePrepoctu = true;
            if (_boolJeZmena || _boolJeZmenaVar)
            {
                this.SaveUdaje(false);
            }
            else
            {
                this.RefreshVsechnaData();
            }
            // _boolBlok on the data panel and the initialization flag together keep the refresh
            // below from marking changes; both are cleared at the end.
            udajeZakazka_Udaje1._boolBlok = true;
            _boolProbihaInicializace = true;
            ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
            udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
            // Subcontractors and KV are refreshed every time, while SR is refreshed only when it
            // is not loaded yet.
            if (!udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno)
            {
                udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
            }
            NastavCeny();

            udajeZakazka_Udaje1._boolBlok = false;
            _boolProbihaInicializace = false;
        }

        /// <summary>
        /// Every price is reset first, so any branch that finds no data leaves zeros rather than
        /// values from the previous record.
        /// </summary>
        public void NastavCenyVytahemZDat()
        {
            this._decOC = 0;
            this._decNC = 0;
            this._decDph = 0;
            this._decCenaSDph = 0;

            this._decOC_Mena = 0;
            this._decDph_Mena = 0;
            this._decCenaSDph_Mena = 0;

            this._decCerpano = 0.0M;
            this._decCerpano_Mena = 0.0M;
            // For basic pricing with a stored variant, the server total row fills all prices and
            // the method returns. The display code below runs only when that row is missing or
            // there is no variant.
            if (_typCenyVar == TypCeny_Varianta.Zakladni && this._var != null)
            {
                // The wait cursor is shown only around the server call and then restored.
                DataTable dtTempSR;
                Cursor lastCurs = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                dtTempSR = this._var.VratCenuZakladni();
                Cursor.Current = lastCurs;
                if (dtTempSR != null && dtTempSR.Rows.Count > 0)
                {
                    NastavAllCenyDleSR2zROW(dtTempSR.Rows[0]);
                    return;
                }
            }

            if (_typCenyVar == TypCeny_Varianta.Zakladni)
            {
                // On this path every price was reset above, so the boxes show zeros. _decSOD and
                // _decZBV are not reset at the top and keep their earlier values.
                this._decCenaSDph = this._decDph + this._decOC;
                this._decCenaSDph_Mena = this._decDph_Mena + this._decOC_Mena;

                udajeZakazka_Udaje1.c1TextBoxOC.Value = this._decOC;
                udajeZakazka_Udaje1.cBoxAktCena.Value = this._decOC;
                udajeZakazka_Udaje1.c1TextBoxMarze.Value = (this._decOC - this._decNC);
                udajeZakazka_Udaje1.c1TextBoxNC.Value = this._decNC;
                udajeZakazka_Udaje1.c1TextBoxDPH.Value = this._decDph;
                udajeZakazka_Udaje1.c1TextBoxCenaSDPH.Value = this._decCenaSDph;

                udajeZakazka_Udaje1.cBoxDPH.Value = this._decDph;
                udajeZakazka_Udaje1.cBoxCenaSDPH.Value = this._decCenaSDph;

                udajeZakazka_Udaje1.c1TextBoxCerpano_KC.Value = this._decCerpano;
                udajeZakazka_Udaje1.cBoxFakt.Value = this._decCerpano;

                // The drawn percentage guards against division by zero. For example, 250 drawn of
                // OC 1000 gives 25; OC 0 gives 0.
                if (this._decOC != 0.0M)
                    udajeZakazka_Udaje1.cBoxFaktProc.Value = (this._decCerpano / this._decOC) * 100;
                else
                    udajeZakazka_Udaje1.cBoxFaktProc.Value = 0M;

                // Remaining amount is _decOC minus drawn; with the values here it is 0 unless
                // _decOC changes between the reset and this line.
                udajeZakazka_Udaje1.c1TextBoxZbyva_KC.Value = this._decOC - this._decCerpano;

                udajeZakazka_Udaje1.cBoxSOD.Value = this._decSOD;
                udajeZakazka_Udaje1.cBoxZBV.Value = this._decZBV;

                // ZBV as a percentage of SOD, for example ZBV 50 of SOD 200 gives 25; SOD 0 gives
                // 0 instead of dividing.
                if (this._decSOD != 0.0M)
                    udajeZakazka_Udaje1.cBoxZBVProc.Value = (this._decZBV / this._decSOD) * 100;
                else
                    udajeZakazka_Udaje1.cBoxZBVProc.Value = 0M;

                int result;
                // A status that cannot be parsed stays 0 and selects the first row of the status
                // list. The list is indexed by position, so its rows must match the status values.
                Int32.TryParse(_dsUdajeSaveVar.Tables[0].Rows[0]["typ_stav"].ToString(), out result);
                DataTable dt = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_stav");
                // The description is cast to string, so the popis column of the status row must
                // not be DBNull.
                udajeZakazka_Udaje1.textBoxPopisTypuVar.Text = (string)dt.Rows[result]["popis"];
                // Status 2 with the TELDAREL module on shows a special label when the variant is in the
                // pre-release state.
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL && result == 2)
                {
                    if (_var.jeNDSVPrecasnom())
                    {
                        udajeZakazka_Udaje1.textBoxPopisTypuVar.Text = StringResource.GetString("strNDSVPrecasnom");
                    }
                }
            }
        }

        /// <summary>
        /// Rates come from _dsUdaje, not from _dsUdajeSave. NastavAllCenyDleSR2zROW calls this
        /// before each VAT calculation, so the three rate fields always match the working contract
        /// row.
        /// </summary>
        void NactiSazby()
        {
            try
            {
                // A rate whose text cannot be parsed becomes 0, so DBNull (empty text) gives a
                // rate of 0. Only FormatException is caught; an overflowing value still throws.
                this._decSazba1 = Convert.ToDecimal(this._dsUdaje.Tables["r_zakazky"].Rows[0]["sazba1"].ToString());
            }
            catch (System.FormatException)
            {
                this._decSazba1 = 0;
            }

            try
            {
                this._decSazba2 = Convert.ToDecimal(this._dsUdaje.Tables["r_zakazky"].Rows[0]["sazba2"].ToString());
            }
            catch (System.FormatException)
            {
                this._decSazba2 = 0;
            }

            try
            {
                this._decSazba3 = Convert.ToDecimal(this._dsUdaje.Tables["r_zakazky"].Rows[0]["sazba3"].ToString());
            }
            catch (System.FormatException)
            {
                this._decSazba3 = 0;
            }
        }

        /// <summary>
        /// Fills the price fields and the price boxes from one total row. OC, NC, oc_mena and
        /// Zaklad1 to Zaklad3 are cast directly to decimal, so none of them may be DBNull.
        /// </summary>
        public void NastavAllCenyDleSR2zROW(DataRow row)
        {
            this._decOC = (decimal)row["OC"];
            this._decNC = (decimal)row["NC"];

            this._decOC_Mena = (decimal)row["oc_mena"];

            NactiSazby();

            // VAT is the sum of the three bases, each times its rate in percent. For example,
            // base1 1000 at 21% plus base2 500 at 15% gives 210 + 75 = 285.
            this._decDph =
                ((decimal)row["Zaklad1"] * (_decSazba1 / 100)) +
                ((decimal)row["Zaklad2"] * (_decSazba2 / 100)) +
                ((decimal)row["Zaklad3"] * (_decSazba3 / 100));

            // Price with VAT is VAT plus _decOC, for example 285 + 1000 = 1285. _decCenaSDph_Mena
            // is not recomputed here.
            this._decCenaSDph = this._decDph + this._decOC;

            // The Subdodavatel company role shows the prices in the current-price boxes rather
            // than the selling and cost price boxes.
            if (AspeClient.Tools.RoleFirmy.TypFirmy() != TYP_FIRMY.Subdodavatel)
            {
                udajeZakazka_Udaje1.c1TextBoxOC.Value = this._decOC;
                udajeZakazka_Udaje1.c1TextBoxNC.Value = this._decNC;
                udajeZakazka_Udaje1.c1TextBoxMarze.Value = (this._decOC - this._decNC);
                udajeZakazka_Udaje1.c1TextBoxDPH.Value = this._decDph;
                udajeZakazka_Udaje1.c1TextBoxCenaSDPH.Value = this._decCenaSDph;
            }
            else
            {
                udajeZakazka_Udaje1.cBoxAktCena.Value = this._decOC;
                udajeZakazka_Udaje1.cBoxDPH.Value = this._decDph;
                udajeZakazka_Udaje1.cBoxCenaSDPH.Value = this._decCenaSDph;
            }
        }

        /// <summary>
        /// Used after each in-memory recalculation to copy the new total row into the fields and
        /// boxes. When several rows match, the first one returned by Select wins.
        /// </summary>
        public void NastavAllCenyDleSR2()
        {
            // The summary row is the SR item with no predecessor (k_predch null or 0). If there is
            // none, the prices stay unchanged.
            DataRow[] sortRadkyKV = this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR._vypocetDataSetSR.POL.Select("IsNull(k_predch, 0) = 0");
            if (sortRadkyKV == null || sortRadkyKV.Length == 0)
            {
                return;
            }

            DataRow row = sortRadkyKV[0];
            NastavAllCenyDleSR2zROW(row);

        }

        /// <summary>
        /// Passes the building status straight to the data panel.
        /// </summary>
        public void NastavTypStavby(byte typ_stav)
        {
            this.udajeZakazka_Udaje1.NastavTypStavby(typ_stav);
        }

        private bool _CenyVpravoPodleKurzu(SdileneCtrls.C1Ex.C1ExTextBox dest_c1, SdileneCtrls.C1Ex.C1ExTextBox source_c1)
        {
            return false;
        }

        /// <summary>
        /// Table 2 of dsUdaje, the same table whose txt_mena column titles the SR price column.
        /// </summary>
        public DataTable Souhrn
        {
            get { return dsUdaje.Tables[2]; }
        }

        /// <summary>
        /// Reads everything for the contract and variant keys in the current language code.
        /// ZobrazVetu calls it only for a node with no tag or a NODEDATA tag. Its r_zakazky_var row
        /// is later read for the tab flags of a stored variant.
        /// </summary>
        public void dejData()
        {
            this.dsUdaje = GlobalObj.modulAspeI.UdajeVarianta(_iKodZakazky, _iKodVarianty, AspeClient.Tools.SdileneObjekty.VratKodAktualnihoJazyku());
            // Copies separate the contract and variant tables from dsUdaje, so edits to _dsUdaje
            // and _dsUdajeVar do not touch the source dataset.
            DataTable dt = dsUdaje.Tables["r_zakazky"].Copy();
            DataTable dtvar = dsUdaje.Tables["r_zakazky_var"].Copy();
            this._dsUdaje = new DataSet();
            this._dsUdaje.Tables.Add(dt);
            this._dsUdajeVar = new DataSet();
            this._dsUdajeVar.Tables.Add(dtvar);
        }
        /// <summary>
        /// Builds the working rows, either stored rows with missing values filled or new rows with
        /// defaults, and takes the save copies. It then fills the panels of the selected tab.
        /// tcInic is used only for a new variant.
        /// </summary>
        public void NactiData(Zakladani_Typ_Varianta tcInic)
        {
            // The global row is read again on every load, so new records take the current global
            // defaults.
            DataSet gparam = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
            GParamRow = gparam.Tables[0].Rows[0];

            DataRow dr = null;
            #region Naplneni datasetu VAR nebo ZAK
            //Priprava spolecnych datasetu pro variantu i zakazku
            if (_dsMeziSoucty != null)
            {
                _dsMeziSoucty.Dispose();
                _dsMeziSoucty = null;
            }

            #region DataSet hlavni dr (VAR nebo ZAK)
            if (_boolJeFiktivni == false)
            {
                // A stored contract gets doba_zaruky 0 when it has none.
                dr = _dsUdaje.Tables["r_zakazky"].Rows[0];
                if (dr["doba_zaruky"] == DBNull.Value)
                {
                    dr["doba_zaruky"] = 0;
                }

                int result;
                // The partner's brand and name are added as the "partner" table only when
                // k_teldarel_ESD parses as an integer.
                if (this._dsUdaje.Tables[0].Rows[0]["k_teldarel_ESD"] != System.DBNull.Value && int.TryParse(this._dsUdaje.Tables[0].Rows[0]["k_teldarel_ESD"].ToString(), out result))
                {
                    string[] aTempVlastnosti = { "znacka", "nazev" };
                    DataSet dsTempPartner = GlobalObj.modulAspeI.VratVlastnostiZTabulky("c_partneri", int.Parse(this._dsUdaje.Tables[0].Rows[0]["k_teldarel_ESD"].ToString()), aTempVlastnosti);
                    dsTempPartner.Tables[0].TableName = "partner";
                    // A DataTable can belong to only one DataSet, so the partner table is copied
                    // before it is added to _dsUdaje.
                    this._dsUdaje.Tables.Add(dsTempPartner.Tables[0].Copy());
                }

            }
            else
            {
                // A new contract starts from the server's default r_zakazky row; the values below
                // fill it from GParamRow.
                _dsUdaje = GlobalObj.modulAspeI.VytvorDefaultniVetu("r_zakazky");
                dr = _dsUdaje.Tables["r_zakazky"].Rows[0];
                dr["znacka"] = "";
                dr["nazev"] = "";
                dr["predani"] = DBNull.Value;
                dr["konec_zaruky"] = DBNull.Value;
                dr["doba_zaruky"] = 0;
                dr["sazba1"] = GParamRow["sazba1"];
                dr["sazba2"] = GParamRow["sazba2"];
                dr["sazba3"] = GParamRow["sazba3"];
                dr["pocet_des_mnoz_pr"] = GParamRow["pocet_des_mnoz_pr"];
                dr["pocet_des_mnoz_pr_cerp"] = GParamRow["pocet_des_mnoz_pr_cerp"];
                dr["pocet_des_jedn_oc_pr"] = GParamRow["pocet_des_jedn_oc_pr"];
                dr["pocet_des_celk_oc_pr"] = GParamRow["pocet_des_celk_oc_pr"];
                dr["pocet_des_celk_oc_pr_cerp"] = GParamRow["pocet_des_celk_oc_pr_cerp"];
                dr["fa_nezaokrouhlovat_dph"] = GParamRow["fa_nezaokrouhlovat_dph"];
                dr["typ_struktury_obj"] = GParamRow["typ_struktury_obj"];
                dr["spp"] = GParamRow["spp"];
                dr["cerpani_dodatku"] = GParamRow["cerpani_dodatku"];
                // A new contract takes its defaults from the global parameters. The TELDAREL phase is 1
                // only when teldarel_parametry is true.
                dr["typ_teldarel_faze"] = GParamRow["teldarel_parametry"] is bool && Convert.ToBoolean(GParamRow["teldarel_parametry"]) ? 1 : 0;
                dr["teldarel_EUfondy"] = GParamRow["teldarel_parametry"] is bool && Convert.ToBoolean(GParamRow["teldarel_parametry"]);
                dr["sdruzeni"] = 0;
                // These copy from the new row into GParamRow, unlike the lines around them; a
                // value that will not parse becomes 0.
                decimal tempDec = new decimal();
                Decimal.TryParse(dr["pozastavka_p"].ToString(), out tempDec);
                GParamRow["pozastavka_p"] = tempDec;

                decimal tempDec2 = new decimal();
                Decimal.TryParse(dr["zadrzne_p"].ToString(), out tempDec2);
                GParamRow["zadrzne_p"] = tempDec2;
                dr["typ_pozastavka"] = GParamRow["typ_pozastavka"];
                dr["typ_obdobi_cerpani"] = GParamRow["typ_obdobi_cerpani"];
                dr["typ_valorizace"] = GParamRow["typ_valorizace"];
                // For a new contract, the unit key becomes k_provadi, which VratKodProvadi later
                // returns.
                if (_iKodDodavatele != -1)
                {
                    dr["k_provadi"] = _iKodDodavatele;
                }
            }
            // _utvar is opened whenever a unit key is known; SaveUdaje needs it to create a new
            // contract.
            if (_iKodDodavatele != -1)
            {
                _utvar = GlobalObj.modulAspeI.OtevriUtvar(_iKodDodavatele);
            }
            #endregion

            // _dsUdajeSave is a snapshot of the loaded contract data.
            _dsUdajeSave = _dsUdaje.Copy();


            #region VARIANTA
            #region DataSet hlavni dr (VAR)
            // A stored variant keeps its own row and only gets defaults for empty formula keys and
            // three flags.
            if (_boolJeFiktivniVar == false)
            {
                dr = _dsUdajeVar.Tables[0].Rows[0];
                // Missing formula keys are replaced with the defaults for the variant's price type
                // before the type is read.
                if (dr["k_kv"] == DBNull.Value)
                {
                    dr["k_kv"] = (int)GlobalObj.modulAspeI.VratKodImplicitnihoKalkVzorce(Convert.ToInt32(dr["typ_ceny"]));
                }
                if (dr["k_sr"] == DBNull.Value)
                {
                    dr["k_sr"] = (int)GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSR(Convert.ToInt32(dr["typ_ceny"]));
                }
                if (dr["k_sr_inv"] == DBNull.Value)
                {
                    dr["k_sr_inv"] = GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSRINV();
                }

                // The stored price type takes effect here, after the keys above are filled, and
                // decides the exchange rate branch below.
                _typCenyVar = (TypCeny_Varianta)Convert.ToInt32(dr["typ_ceny"]);
                // After an exchange rate change, SR values are converted only for basic and HGM
                // budget pricing, and the flag is cleared so this runs only once.
                if (_boolIsZmenaKurz)
                {
                    if (_typCenyVar == TypCeny_Varianta.Zakladni || _typCenyVar == TypCeny_Varianta.RozpoctovaKalkulovaneCenySHgm)
                    {
                        _var.KurzPrepocetV_r_sr_hodnoty();
                    }
                    _boolIsZmenaKurz = false;
                }

                // Stored variants with no value get sledovat_HGM_v_mene true and the other two
                // flags false, matching the defaults for a new variant.
                if (dr["sledovat_HGM_v_mene"] == DBNull.Value)
                {
                    dr["sledovat_HGM_v_mene"] = true;
                }

                if (dr["hgm_jako_obal_krivka"] == DBNull.Value)
                {
                    dr["hgm_jako_obal_krivka"] = false;
                }

                if (dr["sleva_bez_valor"] == DBNull.Value)
                {
                    dr["sleva_bez_valor"] = false;
                }
            }
            else
            {
                // A new variant starts from the server default row and forces the data tab as the
                // selection.
                _dsUdajeVar = GlobalObj.modulAspeI.VytvorDefaultniVetu("r_zakazky_var");
                tabControlZakazka.SelectedTab = tabPageUdajeZakazky;
                dr = _dsUdajeVar.Tables[0].Rows[0];

                if (_boolJeFiktivni)
                {
                    // With a new contract as well, the variant gets localized default brand and
                    // name and today's dates. k_zeme is copied only when the global value is an
                    // Int32.
                    dr["znacka"] = StringResource.GetString("strBI");
                    dr["nazev"] = StringResource.GetString("strBasicImplementation");
                    dr["zahajeni"] = DateTime.Today;
                    dr["dokonceni"] = DateTime.Today;
                    if (GParamRow["k_zeme"] is Int32)
                        dr["k_zeme"] = (Int32)GParamRow["k_zeme"];
                }
                else
                {

                    dr["znacka"] = "";
                    dr["nazev"] = "";
                    // A new variant of a stored contract takes its start and end dates from the
                    // contract's current variant.
                    DataSet varDataset = _zak.VratAktualniVariantu().VratVlastnosti("zahajeni", "dokonceni");
                    dr["zahajeni"] = varDataset.Tables[0].Rows[0]["zahajeni"];
                    dr["dokonceni"] = varDataset.Tables[0].Rows[0]["dokonceni"];
                }
                // The closing date defaults to the day before the start date.
                dr["dat_uzaverky"] = ((DateTime)dr["zahajeni"]).AddDays(-1);
                dr["typ_fidic"] = GParamRow["typ_fidic"];
                if (_iKodZakazky != -1)
                {
                    dr["k_zakazka"] = _iKodZakazky;
                }

                // The requested type is cast through int, so Zakladani_Typ_Varianta values must
                // match TypCeny_Varianta values except for the HGM case below.
                int cisloCeny = (int)tcInic;

                // The HGM budget option is stored as the budget-calculated price type, with HGM
                // set and a nominal variant type.
                if (tcInic == Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCenySHgm)
                {
                    cisloCeny = (int)TypCeny_Varianta.RozpoctovaKalkulovane;
                    dr["typ_hgm"] = Typ_Hgm.HGM;
                    dr["typ_varianty"] = Typ_Varianty.Nominalni;
                }
                dr["typ_ceny"] = (TypCeny_Varianta)cisloCeny;
                _typCenyVar = (TypCeny_Varianta)cisloCeny;
                // The KV, SR and SR INV formula keys are set from the final price type, so the HGM
                // case gets the budget-calculated defaults.
                dr["k_kv"] = (int)GlobalObj.modulAspeI.VratKodImplicitnihoKalkVzorce(Convert.ToInt32(dr["typ_ceny"]));
                dr["k_sr"] = (int)GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSR(Convert.ToInt32(dr["typ_ceny"]));
                dr["k_sr_inv"] = GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSRINV();
                // A new variant starts with koef_uspechu 1 and exchange rate 1, in the global
                // currency.
                dr["koef_uspechu"] = 1f;

                dr["kurz"] = 1M;
                dr["k_mena"] = GParamRow["k_mena"];

                dr["kop_vv_dod"] = GParamRow["kop_vv_dod"];
                dr["VKLAD_PR_DZ"] = GParamRow["VKLAD_PR_DZ"];
                dr["PRIRAZ_PR_SD"] = GParamRow["PRIRAZ_PR_SD"];
                dr["priraz_pr_sd_max"] = GParamRow["priraz_pr_sd_max"];
                dr["shodna_mj_na_stavbe"] = GParamRow["shodna_mj_na_stavbe"];
                dr["kontrola_duplicit_PR_vSD"] = GParamRow["kontrola_duplicit_PR_vSD"];
                dr["rozdelit_aut_PS_SO"] = GParamRow["rozdelit_aut_PS_SO"];
                dr["pouzivat_jrbu"] = GParamRow["pouzivat_jrbu"];
                dr["prozatimni_ceny"] = GParamRow["prozatimni_ceny"];
                dr["k_dz_def"] = GParamRow["k_dz_def"];
                dr["k_cen_uroven"] = GParamRow["k_cen_uroven"];
                dr["typ_ceny_pr_def"] = GParamRow["typ_ceny_pr_def"];
                dr["typ_sazby_def"] = GParamRow["typ_sazby"];
                dr["typ_pcis"] = GParamRow["typ_pcis"];
                dr["typ_setrpc"] = GParamRow["typ_setrpc"];
                dr["typ_udrpc"] = GParamRow["typ_udrpc"];
                dr["skupina_polozek"] = GParamRow["skupina_polozek"];
                dr["SK_SD_je_DZ"] = GParamRow["SK_SD_je_DZ"];
                dr["typ_skupina_pr_def"] = GParamRow["typ_skupina_pr_def"];
                dr["typ_vykon"] = GParamRow["typ_vykon"];
                dr["cerp_zapocitatelne"] = 0;
                dr["Fa_subd_v_OC"] = 0;

                dr["sledovat_HGM_v_mene"] = true;
                dr["hgm_jako_obal_krivka"] = false;

                dr["rozlisovat_stornoZP"] = GParamRow["rozlisovat_stornoZP"];
                dr["prirad_atributy"] = GParamRow["prirad_atributy"];
                dr["vklad_pr_dz_neupozornit"] = GParamRow["vklad_pr_dz_neupozornit"];
                dr["hgm_zamcen_k_dnesku"] = GParamRow["hgm_zamcen_k_dnesku"];


                dr["sleva_bez_valor"] = GParamRow["sleva_bez_valor"];
                // This replaces the 0 assigned to cerp_zapocitatelne above, so the global
                // parameter value is kept.
                dr["cerp_zapocitatelne"] = GParamRow["cerp_zapocitatelne"];
                dr["uzavirat_cerpani"] = GParamRow["uzavirat_cerpani"];

                dr["zaokrouhlit_docerpane"] = false;

                dr["pouzivat_skupiny_dod"] = GParamRow["pouzivat_skupiny_dod"];
                dr["kontrola_pravidel_skupin_ZBV"] = GParamRow["kontrola_pravidel_skupin_ZBV"];

                // A missing global over-drawing setting counts as allowed.
                dr["povolit_precerpani_fakt"] = GParamRow["povolit_precerpani_fakt"] == DBNull.Value ||
                                                Convert.ToBoolean(GParamRow["povolit_precerpani_fakt"]);
                dr["povolit_precerpani_prov"] = GParamRow["povolit_precerpani_prov"] == DBNull.Value ||
                                                Convert.ToBoolean(GParamRow["povolit_precerpani_prov"]);


                dr["hmg_data"] = GParamRow["hmg_data"];
                dr["SZ_pouzivat_skupiny_dod"] = GParamRow["SZ_pouzivat_skupiny_dod"];
            }
            #endregion

            // _dsUdajeSaveVar snapshots the variant row after the defaults above are filled in.
            _dsUdajeSaveVar = _dsUdajeVar.Copy();

            // The coefficient formula drop-down on the subcontractor tab is enabled only for a
            // stored variant.
            if (_boolJeFiktivniVar)
            {
                ucDodavatele1.ucKoefProDod_KV1.kV_Control1.boolPovolitDropDownForm = false;
            }
            else
            {

                ucDodavatele1.ucKoefProDod_KV1.kV_Control1.boolPovolitDropDownForm = true;
            }

            #endregion
            #endregion

            #region NACTI_Z_DAT
            // The data panel is filled on every load, whatever tab is selected.
            udajeZakazka_Udaje1.ZobrazAktualniData();

            // For a stored variant on the Parametry tab, the four sub-panels are refilled with the
            // initialization flag set; ZobrazVetu clears that flag at its end.
            if (tabControlZakazka.SelectedTab == tabPageParametry)
            {
                if (!_boolJeFiktivniVar)
                {
                    _boolProbihaInicializace = true;
                    udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.ZobrazAktualniData();
                    udajeZakazka_Parametry1.udajeZakazka_Cerpani1.ZobrazAktualniData();
                    udajeZakazka_Parametry1.udajeZakazka_VyrobniPlan1.ZobrazAktualniData();
                    udajeZakazka_Parametry1.udajeZakazka_HGM1.ZobrazAktualniData();
                }
            }

            // With the TELDAREL tab selected, the control is created if needed, and the
            // preparation state table is added to the fresh save copy before the panel shows it.
            bool typNDSparam = GParamRow["teldarel_parametry"] != DBNull.Value && (bool)GParamRow["teldarel_parametry"];
            if (tabControlZakazka.TabPages.Contains(tabPageTELDAREL) && (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL || typNDSparam))
            {
                if (this.tabControlZakazka.SelectedTab == tabPageTELDAREL)
                {
                    if (UdajeZakazka_TELDAREL == null)
                    {
                        InitTELDAREL();
                    }

                    DataTable stavPripravy;
                    if (_boolJeFiktivni == false)
                    {
                        // A stored contract reads its state from the server; a new one uses a
                        // copied default row.
                        stavPripravy = _zak.VratStavPripravyTELDAREL();
                    }
                    else
                    {
                        stavPripravy = GlobalObj.modulAspeI.VytvorDefaultniVetu("r_teldarel_stav_pripravy").Tables[0].Copy();
                    }
                    stavPripravy.TableName = "r_teldarel_stav_pripravy";
                    _dsUdajeSave.Tables.Add(stavPripravy);

                    UdajeZakazka_TELDAREL.ZobrazAktualniData();
                }
            }

            if (this.tabControlZakazka.SelectedTab == tabPageZakazka_KalkulacniVzorec2
                || this.tabControlZakazka.SelectedTab == tabPageZakazka_SouhrnnyRozpocet2
                || this.tabControlZakazka.SelectedTab == tabPageSubdodavky
                || _boolProvestPriNacteniSavePrepoctu)
            {
                // pokud je TELDAREL v prvnim spusteni, pak je potreba nejdiv nacist data subdodavek a potom nastavit cenu udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
                udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
                udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();

                udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
                udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
                // Prices are set only after both KV and SR are loaded, because basic pricing
                // recalculates from both.
                this.NastavCeny();
                // Subcontractors are loaded on their own tab, or for any price type other than the
                // two budget types.
                if (this.tabControlZakazka.SelectedTab == tabPageSubdodavky ||
                   (_typCenyVar != TypCeny_Varianta.RozpoctovaKalkulovane
                      && _typCenyVar != TypCeny_Varianta.Rozpoctova))
                {
                    ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
                }
            }
            else
            {
                // With none of those tabs selected and no recalculation requested, the three
                // panels are marked unloaded for lazy loading, and prices are read from the data
                // instead.
                udajeZakazka_KalkulacniVzorec21._boolJizNacteno = false;
                udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno = false;
                ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno = false;
                NastavCenyVytahemZDat();
            }

            //pri zmene z_kop_vv_dod kvuli inicia. datasetu prohli a editace bude nutne ZKV i znovu nacist
            if (_boolJeFiktivniVar && udajeZakazka_KalkulacniVzorec21._boolJizNacteno == false)
            {
                udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
                udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
                if (this.tabControlZakazka.SelectedTab == tabPageSubdodavky ||
                   (_typCenyVar != TypCeny_Varianta.RozpoctovaKalkulovane
                      && _typCenyVar != TypCeny_Varianta.Rozpoctova))
                {
                    ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
                }
            }

            // The classification tab is built when it is the selected tab.
            if (this.tabControlZakazka.SelectedTab == tabPageZatrideniZakazky)
            {
                VytvorUCZatrideni();
            }

            // When the HGM acts as an enveloping curve, the completion date comes from it and
            // cannot be edited.
            if (_boolJeFiktivniVar == false &&
                (Byte)_var.VratVlastnost("typ_hgm") == (Byte)Typ_Hgm.HGM &&
                (_var as IPrvekHarmonogram).VratHgmJakoObalKrovka())
            {
                // The completion date stays editable for new variants, since the HGM check needs a
                // stored variant.
                udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Enabled = false;
            }
            else
            {
                udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Enabled = true;
            }

            if (this.tabControlZakazka.Contains(tabPageJRBU))
            {
                if (this.tabControlZakazka.SelectedTab == tabPageJRBU)
                {
                    // InitJRBU replaces the tender control with a new one when that tab is
                    // selected during a load.
                    InitJRBU();
                }
            }

            if (this.tabControlZakazka.Contains(tabPageJRBUKateg))
            {
                if (this.tabControlZakazka.SelectedTab == tabPageJRBUKateg)
                {
                    InitJRBUKat();
                }
            }

            if (this.tabControlZakazka.Contains(tabPageZmenaStavby))
            {
                // The building-change tab title comes from g_param zmena_nazev1; an empty or
                // DBNull value keeps the existing title.
                object TempZmenaNazev = GlobalObj.modulAspeI.VratHodnotu("zmena_nazev1", "g_param");
                if (TempZmenaNazev != DBNull.Value && TempZmenaNazev.ToString() != "")
                {
                    tabPageZmenaStavby.Text = TempZmenaNazev.ToString();
                }

                if (this.tabControlZakazka.SelectedTab == tabPageZmenaStavby)
                {
                    // InitZmenyStavby always replaces the building-change control with a new one.
                    InitZmenyStavby();
                }
            }
            #endregion
        }

        #region AkceMysi
        /// <summary>
        /// Sorting runs only for a TreeViewScroll tree; other trees are left unsorted.
        /// </summary>
        public void OsetriSortUzlu(TreeNode uzel)
        {
            if (uzel.TreeView is Komponenty.TreeViewScroll)
            {
                (uzel.TreeView as Komponenty.TreeViewScroll).OsetriSortUzlu(uzel, false);
            }
        }

        /// <summary>
        /// Called after a successful save. It needs _var and _zak whenever a node is set, and wraps
        /// the changes in Begin/EndUpdate when the node is in a tree.
        /// </summary>
        public void UpdateUzelStromu()
        {
            if (_uzelZak != null)
            {
                if (_uzelZak.TreeView != null)
                {
                    _uzelZak.TreeView.BeginUpdate();
                }
                // The contract node shows the contract text when this variant is the contract's
                // current one, and the variant text otherwise.
                int kodVarianty = _var.KodVety;
                int kodZakazky = _zak.VratAktualniVariantu().KodVety;
                if (kodVarianty == kodZakazky)
                {
                    // The evidence number setting is read once per control and then cached in
                    // useEvidCislo.
                    if (!useEvidCislo.HasValue)
                    {
                        object pouzitEvidCis = GlobalObj.modulAspeI.VratHodnotu("pouzit_evid_cis", "g_param");
                        object radit_dle_evid_cis = AspeClient.Tools.Konfigurace.VratKonfiguraci("radit_dle_evid_cis");

                        // Both settings must be true: the g_param value pouzit_evid_cis and the
                        // local configuration radit_dle_evid_cis. A configuration value that is
                        // not a bool counts as false.
                        useEvidCislo = pouzitEvidCis != DBNull.Value && (bool)pouzitEvidCis &&
                            (radit_dle_evid_cis is bool ? (bool)radit_dle_evid_cis : false);
                    }
                    if (useEvidCislo.Value)
                    {
                        DataSet dsZakazka = _zak.VratVlastnosti("evid_cis", "nazev");
                        if (dsZakazka != null && dsZakazka.Tables.Count > 0 && dsZakazka.Tables[0].Rows.Count > 0)
                        {
                            // Text is evidence number and name, trimmed and joined by " - ", for
                            // example "A1 " and "Road" give "A1 - Road". A DBNull part becomes
                            // empty.
                            _uzelZak.Text = (dsZakazka.Tables[0].Rows[0]["evid_cis"] != DBNull.Value ?
                                dsZakazka.Tables[0].Rows[0]["evid_cis"].ToString().Trim() :
                                string.Empty) + " - " + (dsZakazka.Tables[0].Rows[0]["nazev"] != DBNull.Value ?
                                dsZakazka.Tables[0].Rows[0]["nazev"].ToString().Trim() :
                                string.Empty);
                        }
                        else
                        {
                            _uzelZak.Text = _zak.VratPopisDoStromu();
                        }
                    }
                    else
                    {
                        _uzelZak.Text = _zak.VratPopisDoStromu();
                    }
                }
                else
                {
                    _uzelZak.Text = _var.VratPopisDoStromu();
                }
                // After a save, the node is no longer fictitious and points at the stored variant
                // key.
                NODEDATA nodedata = (NODEDATA)_uzelZak.Tag;
                nodedata.boolJeFiktivni = false;
                nodedata.kod = _var.KodVety;
                _uzelZak.ForeColor = Control.DefaultForeColor;

                // Re-sorting after the text change keeps the node in order under its new label.
                OsetriSortUzlu(_uzelZak);

                if (_uzelZak.TreeView != null)
                {
                    _uzelZak.TreeView.EndUpdate();
                }
            }

        }

        /// <summary>
        /// Unlike UpdateUzelStromu, BeginUpdate is called without checking TreeView, so the node
        /// must be in a tree.
        /// </summary>
        public void UpdateUzelStromuZak(TreeNode uzel)
        {
            if (uzel != null)
            {
                uzel.TreeView.BeginUpdate();
                uzel.Text = _zak.VratPopisDoStromu();

                OsetriSortUzlu(uzel);

                uzel.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Writes every loaded panel back into the datasets and rebuilds the save batch.
        /// vznestDotaz is passed to the VELNEVIO save. The result for VELNEVIO is left in
        /// VELNEVIOCancel for SaveUdaje to check.
        /// </summary>
        public void UpdateUdajeDoDataSetu(bool vznestDotaz)
        {
            // The data tab is written back only when the VELNEVIO tab is absent or the data tab is
            // selected.
            if (!GlobalObj.hlavniAspeControl.udajeZakazka._boolNekontrolovatVyplnenostPoleVELNEVIO && (!tabControlZakazka.TabPages.Contains(tpVELNEVIO) || tabControlZakazka.SelectedTab == tabPageUdajeZakazky))
            {
                this.udajeZakazka_Udaje1.UpdateUdajeDoDataSetu();
            }
            // Parametry sub-panels are written only when that panel exists and the contract is
            // marked changed.
            if (this.udajeZakazka_Parametry1 != null)
            {
                if (this._boolJeZmena)
                {
                    this.udajeZakazka_Parametry1.udajeZakazka_Cerpani1.UpdateUdajeDoDataSetu();
                    this.udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.UpdateUdajeDoDataSetu();
                    this.udajeZakazka_Parametry1.
                        udajeZakazka_VyrobniPlan1.UpdateUdajeDoDataSetu();
                    this.udajeZakazka_Parametry1.udajeZakazka_HGM1.UpdateUdajeDoDataSetu();
                }
            }

            // Financial recap and TELDAREL panels are written only when their tab is present and
            // the panel was created.
            if (tabControlZakazka.TabPages.Contains(tabPageFinRek))
            {
                if (this.UdajeZakazka_FinRekap1 != null)
                {
                    this.UdajeZakazka_FinRekap1.UpdateUdajeDoDataSetu();
                }
            }

            if (tabControlZakazka.TabPages.Contains(tabPageTELDAREL))
            {
                if (this.UdajeZakazka_TELDAREL != null)
                {
                    this.UdajeZakazka_TELDAREL.UpdateUdajeDoDataSetu();
                }
            }
            //VELNEVIO

            if (tabControlZakazka.SelectedTab == tpVELNEVIO)
            {
                if (ucVELNEVIOControl == null)
                {
                    // With no VELNEVIO control there is nothing to save, so the save is not
                    // cancelled.
                    this.VELNEVIOCancel = false;
                }
                else
                {
                    if (!ucVELNEVIOControl.Uloz(vznestDotaz))
                    {
                        this.VELNEVIOCancel = true;
                    }
                    else
                    {
                        this.VELNEVIOCancel = false;
                    }
                }
            }

            // One multi-save batch is reused: it is cleared or created, then filled only from
            // sections that were loaded.
            if (_MultiSejvik != null)
            {
                _MultiSejvik.RemoveAllData();
            }
            else
            {
                _MultiSejvik = new CSaveMultiPriprava();
            }

            // Only loaded sections go into the batch; an unloaded section keeps its server state.
            if (this.udajeZakazka_KalkulacniVzorec21._boolJizNacteno)
            {
                this.udajeZakazka_KalkulacniVzorec21.AllDataKV.SaveData(_MultiSejvik);
            }
            if (this.udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno)
            {
                // Budget price types save SR with the flag true.
                if (_typCenyVar == TypCeny_Varianta.Rozpoctova ||
                    _typCenyVar == TypCeny_Varianta.RozpoctovaKalkulovane)
                {
                    this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR.SaveData(_MultiSejvik, true);
                }
                else
                {
                    this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR.SaveData(_MultiSejvik, false);
                }
            }


            if (this.ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno)
            {
                this.ucDodavatele1.udajeZakazka_Subdodavky1.SaveData(_MultiSejvik);
                // Coefficients join the batch only when a recalculation save was requested and the
                // variant exists.
                if (_boolProvestPriNacteniSavePrepoctu && !this._boolJeFiktivniVar)
                {
                    SaveKoefs(ref _MultiSejvik);
                }
            }
        }

        /// <summary>
        /// Uloží údaje stavby a varianty. Bez změny vrací Yes a nic nepíše. S boolVyvolatDialog se nejdřív ptá
        /// (Ano uloží, Ne zahodí příznaky změn, Storno nechá vše beze změny). Data panelů jdou do _dsUdajeSave
        /// a _dsUdajeSaveVar a do dávky _MultiSejvik (UpdateUdajeDoDataSetu); nová (fiktivní) stavba se založí
        /// pod útvarem s první variantou (IUtvar.NovaZakazka), nová varianta pod stavbou (IZakazka.NovaVarianta),
        /// jinak se stavba uloží se členy sdružení a bankovním spojením a varianta s dávkou. Storno vrací
        /// i odmítnutá kontrola (VELNEVIO, sdružení, bankovní spojení, značka) a chyba serveru.
        /// </summary>
        public DialogResult SaveUdaje(bool boolVyvolatDialog)
        {
            // Nothing changed and both records stored: Yes is returned without a dialog or any
            // write.
            if (!_boolJeZmena && !_boolJeZmenaVar && !_boolJeFiktivni && !_boolJeFiktivniVar)
            {
                return DialogResult.Yes;
            }
            // Without write rights, No is returned, the same as a user declining the save.
            if (!GlobalObj.PravoZapisu)
            {
                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.No;
            }
            if (boolVyvolatDialog)
            {
                DialogResult drAns = MessageBox.Show(StringResource.GetString("str_NN_WasChanged_N"), StringResource.GetString("strSavingBuilding_Option"),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // No clears both change flags before returning, so the same changes are not
                // offered again.
                if (drAns == DialogResult.No)
                {
                    AktivujJeZmena(false);
                    AktivujJeZmenaVar(false);
                }
                if (drAns != DialogResult.Yes)
                {
                    return drAns;
                }
            }

            // Panels are gathered before the checks, since the brand is read from _dsUdajeSave.
            UpdateUdajeDoDataSetu(boolVyvolatDialog);
            if (VELNEVIOCancel)
            {
                return DialogResult.Cancel;
            }
            object oZnacka = _dsUdajeSave.Tables["r_zakazky"].Rows[0]["znacka"];
            if (oZnacka == null || oZnacka == DBNull.Value || oZnacka.ToString().Trim().Length == 0)
            {
                MessageBox.Show(StringResource.GetString("strZnackaPovinnyUdaj"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.Cancel;
            }

            Cursor puvodni = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (_boolJeFiktivni)
                {
                    // A new contract is created under the unit together with its first variant and
                    // the batch. The current variant is taken from the result, and the new
                    // contract goes into the tree cache.
                    _zak = _utvar.NovaZakazka(_dsUdajeSave, _dsUdajeSaveVar, ref _MultiSejvik);
                    if (_zak == null)
                    {
                        MessageBox.Show(StringResource.GetString("strDataSavingFailed"), StringResource.GetString("strASPE"));
                        return DialogResult.Cancel;
                    }
                    _var = _zak.VratAktualniVariantu();
                    _iKodZakazky = _zak.KodVety;
                    GlobalObj.aspeTreeCache.VlozitNovyDoTree_Stavba(-1, -1, _iKodZakazky, _var.KodVety);
                }
                else
                {
                    if (_boolJeZmena)
                    {
                        // The consortium and bank checks run only when the contract itself
                        // changed; a variant-only save skips them.
                        if (!KontrolaRozpisuSdruzeni() || !KontrolaBankovnihoSpojeni())
                        {
                            return DialogResult.Cancel;
                        }
                        // Contract data is saved together with the member table 7 and the bank
                        // table 8 of dsUdaje.
                        _zak.SaveUdaje(ref _dsUdajeSave, dsUdaje.Tables[7], dsUdaje.Tables[8]);
                    }
                    if (_boolJeFiktivniVar)
                    {
                        // A new variant of a stored contract gets the contract key, and the new
                        // variant goes into the tree cache with the start and end dates from the
                        // save copy.
                        _dsUdajeSaveVar.Tables[0].Rows[0]["k_zakazka"] = _iKodZakazky;
                        _var = _zak.NovaVarianta(_dsUdajeSaveVar, ref _MultiSejvik, true);
                        if (_var == null)
                        {
                            MessageBox.Show(StringResource.GetString("strDataSavingFailed"), StringResource.GetString("strASPE"));
                            return DialogResult.Cancel;
                        }
                        GlobalObj.aspeTreeCache.VlozitNovyDoTree_Varianta(-1, -1, _var.KodVety, Zahajeni, Dokonceni);
                    }
                    else
                    {
                        _var.SaveUdaje(_dsUdajeSaveVar, ref _MultiSejvik);
                    }
                }
            }
            catch (AspeException ex)
            {
                MessageBox.Show(StringResource.GetString("strErrorUpdatingStavba") + Environment.NewLine + ex.Message, StringResource.GetString("strASPE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.Cancel;
            }
            finally
            {
                Cursor.Current = puvodni;
            }

            // After any successful path both records are stored, so the fictitious flags are
            // cleared, the change flags reset and the tree node relabelled.
            _iKodVarianty = _var.KodVety;
            _boolJeFiktivni = false;
            _boolJeFiktivniVar = false;
            AktivujJeZmena(false);
            AktivujJeZmenaVar(false);
            UpdateUzelStromu();
            return DialogResult.Yes;
        }

        /// <summary>
        /// Returns _zmena_typu_setrideni.
        /// </summary>
        public bool ZmenaSetrideniRozpocty()
        {
            return this._zmena_typu_setrideni;
        }

        /// <summary>
        /// Checks the consortium member table before the contract is saved. It may delete rows,
        /// fill k_zakazka, run a server update, or ask the user. It returns false when the save
        /// must stop.
        /// </summary>
        bool KontrolaRozpisuSdruzeni()
        {
            Decimal celkemProcent = 0.0M;
            dtRozpisSdruzeni = dsUdaje.Tables[7];
            DataRow[] sdruzeni;
            // Turning the consortium option off rejects and deletes every member row, and clears
            // the consortium type on the variant's descendant stages.
            if (Convert.ToBoolean(_dsUdajeSave.Tables["r_zakazky"].Rows[0]["sdruzeni"]) == false)
            {
                dsUdaje.Tables[7].RejectChanges();
                foreach (DataRow rSmazat in dsUdaje.Tables[7].Rows) { rSmazat.Delete(); }

                //pokud zrusim sdruzeni je treba zrusit i tytp_sdruzeni v r_etapy_var
                if (_var != null)
                {
                    _var.ProvedPrikazVracejiciData("update r_etapy_var set typ_sdruzeni = null where kod in (select k_vety from " +
                     "uf_nasledniky(" + _var.KodRStrom + ", 12))");
                }

                return true;
            }

            // The filter matches every row, so this is just the current member count; an empty
            // list is refused.
            sdruzeni = dsUdaje.Tables[7].Select("k_zakazka is null or k_zakazka is not null", "", DataViewRowState.CurrentRows);
            if (sdruzeni.Length == 0)
            {
                MessageBox.Show("Seznam členů sdružení nesmí být prázdný.", "Aspe");
                return false;
            }

            // Members added in this session get the contract key, so the k_zakazka > 0 selection
            // below includes them.
            sdruzeni = dsUdaje.Tables[7].Select("k_zakazka is null", "", DataViewRowState.CurrentRows);
            foreach (DataRow rSdruzeni in sdruzeni)
            {
                rSdruzeni["k_zakazka"] = _iKodZakazky;
            }

            // Rows without a partner are deleted, reselecting after each delete because Delete
            // changes the current rows.
            sdruzeni = dsUdaje.Tables[7].Select("k_partner is null", "", DataViewRowState.CurrentRows);
            while (sdruzeni.Length > 0)
            {
                sdruzeni[0].Delete();
                sdruzeni = dsUdaje.Tables[7].Select("k_partner is null", "", DataViewRowState.CurrentRows);
            }
            if (Convert.ToBoolean(_dsUdajeSave.Tables["r_zakazky"].Rows[0]["sdruzeni"]))
            {
                // Only members with a contract key above 0 count toward the total; the earlier
                // step gave every row a key.
                sdruzeni = dsUdaje.Tables[7].Select("k_zakazka >0", "", DataViewRowState.CurrentRows);
                foreach (DataRow r in sdruzeni)
                {
                    celkemProcent += GlobalObj.VratJakoDecimalIDBnull(r["procento"]);
                }
            }
            // The member shares must total 100, or 0 when none is entered. For example, 60 + 40
            // passes and 60 + 30 is refused.
            if (celkemProcent == 100 || celkemProcent == 0)
            {
                if (_var != null)
                {
                    // The item splits of the contract are checked only when a variant is open;
                    // without one the totals check alone decides.
                    DataSet pomocna = _var.VratPolozkyProcSdruzeniSPartnery(((IZakazka)_var.Parent).KodVety);
                    if (pomocna != null)
                    {
                        if (pomocna.Tables.Count != 0)
                        {
                            if (pomocna.Tables[0].Rows.Count != 0)
                            {
                                foreach (DataRow rPomocna in pomocna.Tables[0].Rows)
                                {
                                    // When any partner with item splits is no longer a member, the
                                    // user is asked once. Yes clears the item splits for the
                                    // contract; No stops the save.
                                    if (dsUdaje.Tables[7].Select("k_zakazka > 0 and k_partner = " + (int)rPomocna["k_partner"],
                                        "", DataViewRowState.CurrentRows).Length == 0)
                                    {
                                        if (MessageBox.Show("Odebráním člena sdružení bude snulována procentuální výše dělení množství u položek. " +
                                        "\n\nPřejete si pokračovat?", "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        {
                                            _var.SmazPolozkyProcSdruzeniNaZak(((IZakazka)_var.Parent).KodVety);
                                            return true;
                                        }
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            MessageBox.Show("Součet procent rozpisu musí být 100 nebo 0. Ukládání není možné, proveďte opravu.", "Aspe", MessageBoxButtons.OK);
            return false;
        }
        /// <summary>
        /// Every current bank row must have k_banka; one missing value shows the message and stops
        /// the save.
        /// </summary>
        bool KontrolaBankovnihoSpojeni()
        {
            DataRow[] bankovniSpojeni = dsUdaje.Tables[8].Select("k_banka is null", "", DataViewRowState.CurrentRows);
            if (bankovniSpojeni.Length > 0)
            {
                MessageBox.Show(StringResource.GetString("strKodBankyPovinnyUdaj"),
                    StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// After the contract moves from the old unit to the new one, both unit nodes are
        /// refreshed, and the matching node is found and selected again.
        /// </summary>
        public void PrehazovackaVeStromu(TreeNode uzelPuvodni, int iStarejUtvar, int iNovejUtvar)
        {
            TreeNode uzelNovy = null;
            NODEDATA nododata = uzelPuvodni.Tag as NODEDATA;
            // Both units are refreshed; the node is reselected only when the new unit refresh
            // succeeded.
            bool bol = GlobalObj.hlavniAspeControl.stromUtvary1.RefreshujUzel(TYP_UZLU.Utvar, iNovejUtvar);
            GlobalObj.hlavniAspeControl.stromUtvary1.RefreshujUzel(TYP_UZLU.Utvar, iStarejUtvar);
            if (bol == true)
            {
                if (nododata.TypDatUzlu == TYP_UZLU.Zakazka)
                {
                    // A contract node is found through its current variant node, which is expanded
                    // first.
                    uzelNovy = GlobalObj.hlavniAspeControl.stromUtvary1.NajdiUzel(TYP_UZLU.VariantaZ, _zak.VratAktualniVariantu().KodVety);
                    if (uzelNovy != null)
                    {
                        GlobalObj.hlavniAspeControl.stromUtvary1.MyAfterExpand(uzelNovy.Tag as NODEDATA);
                        uzelNovy = GlobalObj.hlavniAspeControl.stromUtvary1.NajdiUzel(TYP_UZLU.Zakazka, nododata.kod);
                    }
                }
                else
                {
                    // A variant node is found directly by the stored variant key.
                    uzelNovy = GlobalObj.hlavniAspeControl.stromUtvary1.NajdiUzel(TYP_UZLU.VariantaZ, _iKodVarianty);
                }
                if (uzelNovy != null)
                {
                    GlobalObj.hlavniAspeControl.stromUtvary1.treeUtvary.SelectedNode = uzelNovy;
                }
            }
        }

        #endregion

        #region Funkce
        /// <summary>
        /// Reloads the current keys and node, which also drops unsaved edits, since the save copies
        /// are rebuilt.
        /// </summary>
        public void RefreshVsechnaData()
        {
            ZobrazVetu(_iKodDodavatele, _iKodZakazky, _iKodVarianty, _uzelZak);
        }

        /// <summary>
        /// Sets only the contract flag; the variant flag is left as it is.
        /// </summary>
        public void NastavStavJeFiktivni(bool boolJeFiktivni)
        {
            _boolJeFiktivni = boolJeFiktivni;
        }

        public void AktivujJeZmena(bool boolAktivovat)
        {
            // While _boolProbihaInicializace is true, every change flag setter is ignored, so
            // filling controls during loading does not mark the record as changed.
            if (this._boolProbihaInicializace) return;
            this._boolJeZmena = boolAktivovat;
        }

        public void AktivujJeZmenatypuValorizaci(bool boolAktivovat)
        {
            if (this._boolProbihaInicializace) return;
            this._boolJeZmenaTypuValorizace = boolAktivovat;
        }

        /// <summary>
        /// After setting the flag, the data panel updates the read-only state of the exchange rate,
        /// currency and coefficient boxes.
        /// </summary>
        public void AktivujJeZmenaVar(bool boolAktivovat)
        {
            if (this._boolProbihaInicializace) return;
            this._boolJeZmenaVar = boolAktivovat;

            this.udajeZakazka_Udaje1.NastavReadOnlyKurzMenaKoef();
        }

        public void AktivujJeZmenaVar(bool boolAktivovat, bool __ZmenaJRBU)
        {
            if (this._boolProbihaInicializace) return;
            this._boolJeZmenaVar = boolAktivovat;
            this._boolJezmenaJRBU = __ZmenaJRBU;

            this.udajeZakazka_Udaje1.NastavReadOnlyKurzMenaKoef();
        }
        #endregion

        #region Dispose and InitializeComponent
        /// <summary>
		/// Handles any cleanup tasks necessary.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; base.Dispose disposes the child
			// controls.
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}
        #endregion

        #region Designer

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka));
            this.imageListToolBarVarianta = new System.Windows.Forms.ImageList(this.components);
            this.tabPageUdajeZakazky = new System.Windows.Forms.TabPage();
            this.tabPageZakazka_SouhrnnyRozpocet2 = new System.Windows.Forms.TabPage();
            this.udajeZakazka_SouhrnnyRozpocet21 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.SR.UdajeZakazka_SouhrnnyRozpocet2();
            this.tabPageZakazka_KalkulacniVzorec2 = new System.Windows.Forms.TabPage();
            this.udajeZakazka_KalkulacniVzorec21 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.KV.UdajeZakazka_KalkulacniVzorec2();
            this.tabPageParametry = new System.Windows.Forms.TabPage();
            this.tabPageZatrideniZakazky = new System.Windows.Forms.TabPage();
            this.tabControlZakazka = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPageFinRek = new System.Windows.Forms.TabPage();
            this.tabPageSubdodavky = new System.Windows.Forms.TabPage();
            this.ucDodavatele1 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.ucDodavateleSplit();
            this.tabPageJRBU = new System.Windows.Forms.TabPage();
            this.tabPageTELDAREL = new System.Windows.Forms.TabPage();
            this.tabPageJRBUKateg = new System.Windows.Forms.TabPage();
            this.tabPageZmenaStavby = new System.Windows.Forms.TabPage();
            this.tpVELNEVIO = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPageZakazka_SouhrnnyRozpocet2.SuspendLayout();
            this.tabPageZakazka_KalkulacniVzorec2.SuspendLayout();
            this.tabControlZakazka.SuspendLayout();
            this.tabPageSubdodavky.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            //
            // imageListToolBarVarianta
            // 
            this.imageListToolBarVarianta.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBarVarianta.ImageStream")));
            this.imageListToolBarVarianta.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolBarVarianta.Images.SetKeyName(0, "");
            this.imageListToolBarVarianta.Images.SetKeyName(1, "");
            // 
            // tabPageUdajeZakazky
            // 
            resources.ApplyResources(this.tabPageUdajeZakazky, "tabPageUdajeZakazky");
            this.tabPageUdajeZakazky.Name = "tabPageUdajeZakazky";
            this.helpProvider.SetShowHelp(this.tabPageUdajeZakazky, ((bool)(resources.GetObject("tabPageUdajeZakazky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageUdajeZakazky, resources.GetString("tabPageUdajeZakazky.ToolTipTitle"));
            this.tabPageUdajeZakazky.Click += new System.EventHandler(this.tabPageUdajeZakazky_Click);
            this.tabPageUdajeZakazky.Enter += new System.EventHandler(this.tabPageUdajeZakazky_Enter);
            // 
            // tabPageZakazka_SouhrnnyRozpocet2
            // 
            this.tabPageZakazka_SouhrnnyRozpocet2.Controls.Add(this.udajeZakazka_SouhrnnyRozpocet21);
            resources.ApplyResources(this.tabPageZakazka_SouhrnnyRozpocet2, "tabPageZakazka_SouhrnnyRozpocet2");
            this.tabPageZakazka_SouhrnnyRozpocet2.Name = "tabPageZakazka_SouhrnnyRozpocet2";
            this.helpProvider.SetShowHelp(this.tabPageZakazka_SouhrnnyRozpocet2, ((bool)(resources.GetObject("tabPageZakazka_SouhrnnyRozpocet2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageZakazka_SouhrnnyRozpocet2, resources.GetString("tabPageZakazka_SouhrnnyRozpocet2.ToolTipTitle"));
            this.tabPageZakazka_SouhrnnyRozpocet2.Enter += new System.EventHandler(this.tabPageZakazka_SouhrnnyRozpocet2_Enter);
            //
            // udajeZakazka_SouhrnnyRozpocet21
            //
            resources.ApplyResources(this.udajeZakazka_SouhrnnyRozpocet21, "udajeZakazka_SouhrnnyRozpocet21");
            this.udajeZakazka_SouhrnnyRozpocet21.Name = "udajeZakazka_SouhrnnyRozpocet21";
            this.helpProvider.SetShowHelp(this.udajeZakazka_SouhrnnyRozpocet21, ((bool)(resources.GetObject("udajeZakazka_SouhrnnyRozpocet21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.udajeZakazka_SouhrnnyRozpocet21, resources.GetString("udajeZakazka_SouhrnnyRozpocet21.ToolTipTitle"));
            // 
            // tabPageZakazka_KalkulacniVzorec2
            // 
            this.tabPageZakazka_KalkulacniVzorec2.Controls.Add(this.udajeZakazka_KalkulacniVzorec21);
            resources.ApplyResources(this.tabPageZakazka_KalkulacniVzorec2, "tabPageZakazka_KalkulacniVzorec2");
            this.tabPageZakazka_KalkulacniVzorec2.Name = "tabPageZakazka_KalkulacniVzorec2";
            this.helpProvider.SetShowHelp(this.tabPageZakazka_KalkulacniVzorec2, ((bool)(resources.GetObject("tabPageZakazka_KalkulacniVzorec2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageZakazka_KalkulacniVzorec2, resources.GetString("tabPageZakazka_KalkulacniVzorec2.ToolTipTitle"));
            this.tabPageZakazka_KalkulacniVzorec2.Enter += new System.EventHandler(this.tabPageZakazka_KalkulacniVzorec2_Enter);
            //
            // udajeZakazka_KalkulacniVzorec21
            //
            resources.ApplyResources(this.udajeZakazka_KalkulacniVzorec21, "udajeZakazka_KalkulacniVzorec21");
            this.udajeZakazka_KalkulacniVzorec21.Name = "udajeZakazka_KalkulacniVzorec21";
            this.helpProvider.SetShowHelp(this.udajeZakazka_KalkulacniVzorec21, ((bool)(resources.GetObject("udajeZakazka_KalkulacniVzorec21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.udajeZakazka_KalkulacniVzorec21, resources.GetString("udajeZakazka_KalkulacniVzorec21.ToolTipTitle"));
            // 
            // tabPageParametry
            // 
            resources.ApplyResources(this.tabPageParametry, "tabPageParametry");
            this.tabPageParametry.Name = "tabPageParametry";
            this.helpProvider.SetShowHelp(this.tabPageParametry, ((bool)(resources.GetObject("tabPageParametry.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageParametry, resources.GetString("tabPageParametry.ToolTipTitle"));
            // 
            // tabPageZatrideniZakazky
            // 
            resources.ApplyResources(this.tabPageZatrideniZakazky, "tabPageZatrideniZakazky");
            this.tabPageZatrideniZakazky.Name = "tabPageZatrideniZakazky";
            this.helpProvider.SetShowHelp(this.tabPageZatrideniZakazky, ((bool)(resources.GetObject("tabPageZatrideniZakazky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageZatrideniZakazky, resources.GetString("tabPageZatrideniZakazky.ToolTipTitle"));
            this.tabPageZatrideniZakazky.Enter += new System.EventHandler(this.tabPageZatrideniZakazky_Enter);
            // 
            // tabControlZakazka
            // 
            this.tabControlZakazka.Controls.Add(this.tabPageUdajeZakazky);
            this.tabControlZakazka.Controls.Add(this.tabPageFinRek);
            this.tabControlZakazka.Controls.Add(this.tabPageZakazka_SouhrnnyRozpocet2);
            this.tabControlZakazka.Controls.Add(this.tabPageZakazka_KalkulacniVzorec2);
            this.tabControlZakazka.Controls.Add(this.tabPageParametry);
            this.tabControlZakazka.Controls.Add(this.tabPageZatrideniZakazky);
            this.tabControlZakazka.Controls.Add(this.tabPageSubdodavky);
            this.tabControlZakazka.Controls.Add(this.tabPageJRBU);
            this.tabControlZakazka.Controls.Add(this.tabPageTELDAREL);
            this.tabControlZakazka.Controls.Add(this.tabPageJRBUKateg);
            this.tabControlZakazka.Controls.Add(this.tabPageZmenaStavby);
            this.tabControlZakazka.Controls.Add(this.tpVELNEVIO);
            resources.ApplyResources(this.tabControlZakazka, "tabControlZakazka");
            this.tabControlZakazka.HotTrack = true;
            this.tabControlZakazka.Name = "tabControlZakazka";
            this.tabControlZakazka.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControlZakazka, ((bool)(resources.GetObject("tabControlZakazka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControlZakazka, resources.GetString("tabControlZakazka.ToolTipTitle"));
            this.tabControlZakazka.SelectedIndexChanged += new System.EventHandler(this.tabControlZakazka_SelectionChanged);
            this.tabControlZakazka.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlZakazka_SelectionChanging);
            // 
            // tabPageFinRek
            // 
            resources.ApplyResources(this.tabPageFinRek, "tabPageFinRek");
            this.tabPageFinRek.Name = "tabPageFinRek";
            this.helpProvider.SetShowHelp(this.tabPageFinRek, ((bool)(resources.GetObject("tabPageFinRek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageFinRek, resources.GetString("tabPageFinRek.ToolTipTitle"));
            this.tabPageFinRek.Enter += new System.EventHandler(this.tabPageFinRek_Enter);
            // 
            // tabPageSubdodavky
            // 
            this.tabPageSubdodavky.Controls.Add(this.ucDodavatele1);
            resources.ApplyResources(this.tabPageSubdodavky, "tabPageSubdodavky");
            this.tabPageSubdodavky.Name = "tabPageSubdodavky";
            this.helpProvider.SetShowHelp(this.tabPageSubdodavky, ((bool)(resources.GetObject("tabPageSubdodavky.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageSubdodavky, resources.GetString("tabPageSubdodavky.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageSubdodavky, resources.GetString("tabPageSubdodavky.ToolTipTitle"));
            this.tabPageSubdodavky.Enter += new System.EventHandler(this.tabPageSubdodavky_Enter);
            // 
            // tabPageJRBU
            // 
            resources.ApplyResources(this.tabPageJRBU, "tabPageJRBU");
            this.tabPageJRBU.Name = "tabPageJRBU";
            this.helpProvider.SetShowHelp(this.tabPageJRBU, ((bool)(resources.GetObject("tabPageJRBU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageJRBU, resources.GetString("tabPageJRBU.ToolTipTitle"));
            this.tabPageJRBU.Enter += new System.EventHandler(this.tabPageJRBU_Enter);
            // 
            // tabPageTELDAREL
            // 
            resources.ApplyResources(this.tabPageTELDAREL, "tabPageTELDAREL");
            this.tabPageTELDAREL.Name = "tabPageTELDAREL";
            this.helpProvider.SetShowHelp(this.tabPageTELDAREL, ((bool)(resources.GetObject("tabPageTELDAREL.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageTELDAREL, resources.GetString("tabPageTELDAREL.ToolTipTitle"));
            this.tabPageTELDAREL.Enter += new System.EventHandler(this.tabPageTELDAREL_Enter);
            // 
            // tabPageJRBUKateg
            // 
            resources.ApplyResources(this.tabPageJRBUKateg, "tabPageJRBUKateg");
            this.tabPageJRBUKateg.Name = "tabPageJRBUKateg";
            this.helpProvider.SetShowHelp(this.tabPageJRBUKateg, ((bool)(resources.GetObject("tabPageJRBUKateg.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageJRBUKateg, resources.GetString("tabPageJRBUKateg.ToolTipTitle"));
            this.tabPageJRBUKateg.Enter += new System.EventHandler(this.tabPageJRBUKateg_Enter);
            // 
            // tabPageZmenaStavby
            // 
            resources.ApplyResources(this.tabPageZmenaStavby, "tabPageZmenaStavby");
            this.tabPageZmenaStavby.Name = "tabPageZmenaStavby";
            this.helpProvider.SetShowHelp(this.tabPageZmenaStavby, ((bool)(resources.GetObject("tabPageZmenaStavby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageZmenaStavby, resources.GetString("tabPageZmenaStavby.ToolTipTitle"));
            this.tabPageZmenaStavby.Enter += new System.EventHandler(this.tabPageZmenaStavby_Enter);
            // 
            // tpVELNEVIO
            // 
            resources.ApplyResources(this.tpVELNEVIO, "tpVELNEVIO");
            this.tpVELNEVIO.Name = "tpVELNEVIO";
            this.helpProvider.SetShowHelp(this.tpVELNEVIO, ((bool)(resources.GetObject("tpVELNEVIO.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpVELNEVIO, resources.GetString("tpVELNEVIO.ToolTipTitle"));
            this.tpVELNEVIO.UseVisualStyleBackColor = true;
            // 
            // ucDodavatele1
            // 
            resources.ApplyResources(this.ucDodavatele1, "ucDodavatele1");
            this.ucDodavatele1.Name = "ucDodavatele1";
            this.helpProvider.SetShowHelp(this.ucDodavatele1, ((bool)(resources.GetObject("ucDodavatele1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucDodavatele1, resources.GetString("ucDodavatele1.ToolTipTitle"));
            // 
            // UdajeZakazka
            // 
            this.Controls.Add(this.tabControlZakazka);
            this.Name = "UdajeZakazka";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPageZakazka_SouhrnnyRozpocet2.ResumeLayout(false);
            this.tabPageZakazka_KalkulacniVzorec2.ResumeLayout(false);
            this.tabControlZakazka.ResumeLayout(false);
            this.tabPageSubdodavky.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        #endregion

        #region Handlers
        /// <summary>
        /// Leaving a tab is refused while the contract or variant is not stored yet.
        /// </summary>
        private void tabControlZakazka_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (this._boolJeFiktivniVar || this._boolJeFiktivni)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Tab that was selected when the last switch started; SelectionChanging sets it and
        /// SelectionChanged reads it.
        /// </summary>
        private TabPage _menenaPage;

        /// <summary>
        /// Set when leaving Subdodavky was cancelled and that tab was reselected; the next
        /// SelectionChanged clears it.
        /// </summary>
        private bool blokLeaveSub = false;
        /// <summary>
        /// Runs after the switch. It refreshes the data tab when leaving it, loads Subdodavky on
        /// entry, offers the coefficient save when leaving Subdodavky, sets the save button, and
        /// loads Parametry or the classification when selected.
        /// </summary>
        private void tabControlZakazka_SelectionChanged(object sender, EventArgs e)
        {
            // Leaving the data tab refills its panel from the datasets.
            if (this._menenaPage == this.tabPageUdajeZakazky)
            {
                udajeZakazka_Udaje1.ZobrazAktualniData();
            }
            if (tabControlZakazka.SelectedTab == tabPageSubdodavky && !blokLeaveSub)
            {
                ((modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)ucDodavatele1.ucKoefProDod_KV1.AllDataKV)._boolJenSoucetZDat = true;
                if (this._boolJeFiktivni || this._boolJeFiktivniVar ||
                    this._boolJeZmena || this._boolJeZmenaVar)
                {
                    // Selecting the Subdodavky tab with pending or unsaved data asks to save first.
                    // SaveUdaje(true) is called once and its answer is tested for Yes and Cancel.
                    DialogResult dlgUlozit = this.SaveUdaje(true);
                    if (dlgUlozit == DialogResult.Yes)
                    {
                        this.AktivujJeZmena(false);
                        this.AktivujJeZmenaVar(false);
                    }
                    else if (dlgUlozit == DialogResult.Cancel)
                    {
                        this.AktivujJeZmena(false);
                        this.AktivujJeZmenaVar(false);
                        return;
                    }
                }
                // Budget types load KV and SR and set prices before subcontractors. Other types
                // load subcontractors first; basic pricing then loads KV and SR, sets prices and
                // recalculates tree prices. An already loaded tab only recalculates tree prices.
                if (ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno == false)
                {
                    if (_typCenyVar == TypCeny_Varianta.Rozpoctova ||
                        _typCenyVar == TypCeny_Varianta.RozpoctovaKalkulovane ||
                        _typCenyVar == TypCeny_Varianta.RozpoctovaKalkulovaneCenySHgm)
                    {
                        if (udajeZakazka_KalkulacniVzorec21._boolJizNacteno == false)
                        {
                            udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
                        }
                        if (udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno == false)
                        {
                            udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
                        }
                        this.NastavCeny();
                        ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
                    }
                    else
                    {
                        ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
                        if (_typCenyVar == TypCeny_Varianta.Zakladni)
                        {
                            if (udajeZakazka_KalkulacniVzorec21._boolJizNacteno == false)
                            {
                                udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
                            }
                            if (udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno == false)
                            {
                                udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
                            }
                            this.NastavCeny();
                            ucDodavatele1.udajeZakazka_Subdodavky1.PrepocetCenStromu();
                        }
                    }
                }
                else
                {
                    ucDodavatele1.udajeZakazka_Subdodavky1.PrepocetCenStromu();
                }
            }
            else if (this._menenaPage == this.tabPageSubdodavky)
            {
                // blokLeaveSub is set when leaving Subdodavky was refused and the code reselected
                // that tab. This return swallows the SelectionChanged raised by that reselection
                // so the coefficient save prompt is not shown again.
                if (blokLeaveSub) { blokLeaveSub = false; return; }
                // With no edited coefficient set, leaving Subdodavky does nothing more.
                if (_dsAllKoef_Save == null)
                {
                    return;
                }
                // Coefficient changes are only offered for saving after a save with recalculation
                // was requested; otherwise leaving the tab keeps _dsAllKoef_Save unsaved.
                if (this._boolProvestPriNacteniSavePrepoctu)
                {
                    DialogResult dlgRes = this.SaveProAllKoef(true);
                    if (DialogResult.Yes != dlgRes)
                    {
                        if (DialogResult.Cancel == dlgRes)
                        {
                            // Cancel returns the user to Subdodavky; No reloads everything from
                            // the server, which drops the coefficient edits.
                            blokLeaveSub = true;
                            tabControlZakazka.SelectedTab = tabPageSubdodavky;
                        }
                        else
                        {
                            this.RefreshVsechnaData();
                            ((modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)this.ucDodavatele1.ucKoefProDod_KV1.AllDataKV)._boolJenSoucetZDat = true;
                        }
                    }
                }
            }
            else
            {
                // Any other switch clears the block flag.
                blokLeaveSub = false;
            }

            // On the TELDAREL tab, Save is enabled whatever the variant rights; elsewhere it needs
            // the variant's write right and the global right, or the global right alone without a
            // variant.
            bool typNDSparam = GParamRow["teldarel_parametry"] != DBNull.Value && (bool)GParamRow["teldarel_parametry"];
            if (tabControlZakazka.TabPages.Contains(tabPageTELDAREL) && (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL || typNDSparam)
                && this.tabControlZakazka.SelectedTab == tabPageTELDAREL)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Ulozit,
                true);
                // The preparation state table is added to the save copy once per load, then the
                // panel shows it.
                if (this._dsUdajeSave.Tables.Contains("r_teldarel_stav_pripravy") == false)
                {
                    DataTable stavPripravy;
                    if (_boolJeFiktivni == false)
                    {
                        stavPripravy = _zak.VratStavPripravyTELDAREL();
                    }
                    else
                    {
                        stavPripravy = GlobalObj.modulAspeI.VytvorDefaultniVetu("r_teldarel_stav_pripravy").Tables[0].Copy();
                    }
                    stavPripravy.TableName = "r_teldarel_stav_pripravy";
                    this._dsUdajeSave.Tables.Add(stavPripravy);

                    UdajeZakazka_TELDAREL.ZobrazAktualniData();
                }
            }
            else if (this._var != null)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Ulozit,
                    ((IVarianta)this._var).PravoAktualnihoUzivaka_Zapis && GlobalObj.PravoZapisu);
            }
            else
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Ulozit, GlobalObj.PravoZapisu);
            }


            //nasledujici radku se zobrazi pouze jeste na strance teldarel
            if (tabControlZakazka.TabPages.Contains(tabPageTELDAREL) && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL &&
                this.tabControlZakazka.SelectedTab == tabPageTELDAREL && _zak.TypStav == AspeSdilene.Enums.Zakazky_typ_stav.Uzavrena)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Ulozit,
                    GlobalObj.PravoZapisu);
            }

            //a prava na ulozeni se vrati pres tuto podminku
            if (tabControlZakazka.TabPages.Contains(tabPageTELDAREL) && AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL &&
                  this.tabControlZakazka.SelectedTab != tabPageTELDAREL && _zak.TypStav == AspeSdilene.Enums.Zakazky_typ_stav.Uzavrena)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Ulozit, false);
            }

            // Entering VELNEVIO rebuilds its control for the current variant.
            if (this.tabControlZakazka.SelectedTab == tpVELNEVIO)
            {
                RefreshVELNEVIO();
            }

            // Each Parametry sub-panel loads with the initialization flag set; the flag is set
            // again after each call, whatever the previous call left. Clearing it before
            // AktivujJeZmena lets those calls reset both change flags.
            if (this.tabControlZakazka.SelectedTab == tabPageParametry)
            {
                if (this.udajeZakazka_Parametry1 == null)
                {
                    InitParametry();
                }
                _boolProbihaInicializace = true;
                udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.ZobrazAktualniData(); _boolProbihaInicializace = true;
                udajeZakazka_Parametry1.udajeZakazka_Cerpani1.ZobrazAktualniData(); _boolProbihaInicializace = true;
                udajeZakazka_Parametry1.udajeZakazka_HGM1.ZobrazAktualniData(); _boolProbihaInicializace = true;
                udajeZakazka_Parametry1.udajeZakazka_VyrobniPlan1.ZobrazAktualniData();
                _boolProbihaInicializace = false;
                this.udajeZakazka_Parametry1.tControl.SelectedIndex = 0;
                AktivujJeZmena(false);
                AktivujJeZmenaVar(false);
            }
            // Classification selection runs only on the first visit while the control exists, and
            // the flag is then cleared.
            if (this.tabControlZakazka.SelectedTab == tabPageZatrideniZakazky && PrvniNacteniZatrideni && this.ucCisZatrideniCHK1 != null)
            {
                this.ucCisZatrideniCHK1.NastavSelect();
                this.PrvniNacteniZatrideni = false;
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// True when the VELNEVIO tab is the selected one.
        /// </summary>
        public bool StojimNaVELNEVIO
        {
            get
            {
                return this.tabControlZakazka.SelectedTab == tpVELNEVIO;
            }
        }
        /// <summary>
        /// Reads and writes the nacitani flag of the VELNEVIO control, so that control must already
        /// exist.
        /// </summary>
        public bool ctuVELNEVIO
        {
            get
            {
                return ucVELNEVIOControl.nacitani;
            }
            set
            {
                ucVELNEVIOControl.nacitani = value;
            }
        }
        /// <summary>
        /// Works only on the VELNEVIO tab: it creates the control or reinitializes it for _var,
        /// loads the building data, and replaces the tab content. nacitani stays true while the
        /// control is added.
        /// </summary>
        public void RefreshVELNEVIO()
        {
            if (StojimNaVELNEVIO)
            {
                if (ucVELNEVIOControl == null)
                {
                    ucVELNEVIOControl = new Komponenty.ucVELNEVIO(_var);
                }
                else
                {
                    ucVELNEVIOControl.InitVELNEVIO(_var);
                }
                ucVELNEVIOControl.hlavni = this;
                ucVELNEVIOControl.NactiDataStavby();
                ucVELNEVIOControl.Dock = DockStyle.Fill;
                tpVELNEVIO.Controls.Clear();
                ucVELNEVIOControl.nacitani = true;
                tpVELNEVIO.Controls.Add(ucVELNEVIOControl);
                ucVELNEVIOControl.nacitani = false;
            }
        }
        /// <summary>
        /// Saves VELNEVIO with the question enabled; the control must exist.
        /// </summary>
        public bool UlozVELNEVIO()
        {
            return (ucVELNEVIOControl.Uloz(true));
        }


        /// <summary>
        /// Runs before the switch: VELNEVIO must store its data, and pending changes are offered
        /// for saving. Cancel, or No on a new contract, keeps the current tab.
        /// </summary>
        private void tabControlZakazka_SelectionChanging(object sender, TabControlCancelEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The VELNEVIO tab validates and stores its own data before the tab may change; if Uloz
            // fails the switch is cancelled. For an unsaved (fictitious) contract this step is
            // skipped.
            if (this._menenaPage == this.tpVELNEVIO && !this._boolJeFiktivni && !ucVELNEVIOControl.Uloz(true))
            {
                e.Cancel = true;
                this.Cursor = Cursors.Default;
                return;
            }
            // _menenaPage records the tab being left; SelectionChanged reads it afterwards to
            // decide which leave logic to run.
            this._menenaPage = this.tabControlZakazka.SelectedTab;
            if (this._boolJeZmena || this._boolJeZmenaVar)
            {
                DialogResult result = this.SaveUdaje(true);
                if (result == DialogResult.Yes)
                {
                    // After a successful save the selection is set back to the tab being left, so
                    // the user stays on the current tab.
                    this.tabControlZakazka.SelectedTab = this._menenaPage;
                }
                else if (result == DialogResult.No)
                {
                    // Declining to save an unsaved new contract keeps the change flags set and
                    // blocks the switch, because the other tabs need stored data.
                    if (this._boolJeFiktivni)
                    {
                        this._boolJeZmena = true;
                        this._boolJeZmenaVar = true;
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            this.Cursor = Cursors.Default;
            // Changes on the building-change tab are saved on every tab switch, even when the
            // switch was cancelled above.
            vyvolejSaveZmenaStavby();
        }

        #region Vypocet_KVSR Handlery
        /// <summary>
        /// Loads KV, with subcontractors first when those are not loaded, and then SR, so a
        /// recalculation has both datasets.
        /// </summary>
        public void OsetriNenactenaDataProVypocty()
        {
            if (this.udajeZakazka_KalkulacniVzorec21._boolJizNacteno == false)
            {
                if (this.ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno == false)
                    this.ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
                this.udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
            }
            if (this.udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno == false)
            {
                this.udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
            }
        }
        /// <summary>
        /// For basic pricing only, applies a new price to the SR total row and updates the fields
        /// and grids. Without SR data or an SR row with no predecessor, it returns with nothing
        /// changed.
        /// </summary>
        public void ZmenaOdbytoveCeny2(decimal decNewOC)
        {
            if (_typCenyVar == TypCeny_Varianta.Zakladni)
            {
                if (this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR == null) return;


                if (this.udajeZakazka_KalkulacniVzorec21._boolJizNacteno == false)
                {
                    this.OsetriNenactenaDataProVypocty();
                }

                DataRow[] sortRadkyKV = this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR._vypocetDataSetSR.POL.Select("IsNull(k_predch, 0) = 0");
                if (sortRadkyKV == null || sortRadkyKV.Length == 0)
                {
                    return;
                }

                vypocetKVSR._decKurz = _decKurz;
                // The default SR base is typ_sazby_def shifted by one.
                vypocetKVSR.iDefaultniZakladCenySR = 1 + Convert.ToInt32(_dsUdajeSaveVar.Tables[0].Rows[0]["typ_sazby_def"]);
                // A new selling price is applied to the SR summary row as a change, then the
                // results are written back and the KV and SR grids are updated.
                vypocetKVSR.Prepocet_KVSR_ZmenaSR(this.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV,
                                                  this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR._vypocetDataSetSR,
                                                  this._zpusobVypoctuKV,
                                                  this._zpusobVypoctuSR,
                                                  decNewOC,
                                                  (int)sortRadkyKV[0]["kod"],
                                                  enumTypZmeneneHodnotySR.NC);
                this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR.UpdateVysledekVypoctuDoTabulkyHodnot();
                this.udajeZakazka_KalkulacniVzorec21.AllDataKV.UpdateVysledekVypoctuDoTabulkyHodnot();

                this.NastavAllCenyDleSR2();
                this.udajeZakazka_SouhrnnyRozpocet21.sR_Control1.AktualizujCeny(
                    this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR.VratAktualniCeny(), false);
                this.udajeZakazka_KalkulacniVzorec21.kV_Control1.AktualizujCeny(
                    this.udajeZakazka_KalkulacniVzorec21.AllDataKV.VratAktualniCeny(), false);
            }
        }

        /// <summary>
        /// Full recalculation of KV and SR from the current datasets. _decOC_KV and _decNC_KV are
        /// then read from the KV rows, the prices set from the SR total row, and both grids
        /// updated.
        /// </summary>
        public void OsetriZmenuHodnotySR2()
        {
            vypocetKVSR._decKurz = _decKurz;
            vypocetKVSR.iDefaultniZakladCenySR = 1 + Convert.ToInt32(_dsUdajeSaveVar.Tables[0].Rows[0]["typ_sazby_def"]);
            vypocetKVSR.Prepocet_KVSR(this.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV,
                                      this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR._vypocetDataSetSR,
                                      this._zpusobVypoctuKV, this._zpusobVypoctuSR);

            this._decOC_KV = 0;
            this._decNC_KV = 0;
            // The rows with typ_pkv 2 and 1 hold the KV selling and cost prices; with duplicates,
            // the last row wins.
            foreach (DataRow row in this.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV.POL.Rows)
            {
                if (Convert.ToInt32(row["typ_pkv"]) == 2)
                    this._decOC_KV = (decimal)row["CENA"];
                if (Convert.ToInt32(row["typ_pkv"]) == 1)
                    this._decNC_KV = (decimal)row["CENA"];
            }
            this.NastavAllCenyDleSR2();
            this.udajeZakazka_SouhrnnyRozpocet21.sR_Control1.AktualizujCeny(
                               this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR.VratAktualniCeny(), false);
            this.udajeZakazka_KalkulacniVzorec21.kV_Control1.AktualizujCeny(
                          this.udajeZakazka_KalkulacniVzorec21.AllDataKV.VratAktualniCeny(), false);
        }
        /// <summary>
        /// Same flow as ZmenaOdbytoveCeny2, but for any SR item and change type, and without
        /// checking that the datasets are loaded.
        /// </summary>
        public void ZmenaVybraneCenySR(decimal decNewOC, int iKodPolozky, Vypocet_KVSR.enumTypZmeneneHodnotySR typZmeneneHodnotySR)
        {
            vypocetKVSR._decKurz = _decKurz;
            vypocetKVSR.iDefaultniZakladCenySR = 1 + Convert.ToInt32(_dsUdajeSaveVar.Tables[0].Rows[0]["typ_sazby_def"]);

            vypocetKVSR.Prepocet_KVSR_ZmenaSR(this.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV,
                                              this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR._vypocetDataSetSR,
                                              this._zpusobVypoctuKV,
                                              this._zpusobVypoctuSR,
                                              decNewOC,
                                              iKodPolozky,
                                              typZmeneneHodnotySR);

            this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR.UpdateVysledekVypoctuDoTabulkyHodnot();
            this.udajeZakazka_KalkulacniVzorec21.AllDataKV.UpdateVysledekVypoctuDoTabulkyHodnot();
            this.NastavAllCenyDleSR2();
            this.udajeZakazka_SouhrnnyRozpocet21.sR_Control1.AktualizujCeny(
                this.udajeZakazka_SouhrnnyRozpocet21.AllDataSR.VratAktualniCeny(), false);
            this.udajeZakazka_KalkulacniVzorec21.kV_Control1.AktualizujCeny(
                this.udajeZakazka_KalkulacniVzorec21.AllDataKV.VratAktualniCeny(), false);
        }

        #endregion

        #region EnterLeave

        private void tabPageUdajeZakazky_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Subcontractors are loaded before KV for price types other than the two budget types;
        /// then SR, then prices.
        /// </summary>
        private void tabPageZakazka_KalkulacniVzorec2_Enter(object sender, EventArgs e)
        {
            if (this.udajeZakazka_KalkulacniVzorec21._boolJizNacteno == false)
            {
                if (_typCenyVar != TypCeny_Varianta.RozpoctovaKalkulovane &&
                    _typCenyVar != TypCeny_Varianta.Rozpoctova &&
                    this.ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno == false)
                {
                    ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
                }
                this.udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
            }
            if (this.udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno == false)
            {
                this.udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
            }
            this.NastavCeny();
        }
        /// <summary>
        /// dsUdaje table 2 must have a row, since its currency text forms the column caption.
        /// </summary>
        private void tabPageZakazka_SouhrnnyRozpocet2_Enter(object sender, EventArgs e)
        {
            // The SR price column title shows the currency from the summary table.
            this.udajeZakazka_SouhrnnyRozpocet21.sR_Control1.FlexGrid1.Cols[4].Caption = StringResource.GetString("strSouhrnyRozpOC") + " [" + dsUdaje.Tables[2].Rows[0]["txt_mena"] + "]";
            if (this.udajeZakazka_KalkulacniVzorec21._boolJizNacteno == false)
            {
                this.udajeZakazka_KalkulacniVzorec21.ZobrazAktualniData();
                if (_typCenyVar != TypCeny_Varianta.RozpoctovaKalkulovane &&
                    _typCenyVar != TypCeny_Varianta.Rozpoctova &&
                    this.ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno == false)
                {
                    this.ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
                }
            }
            if (this.udajeZakazka_SouhrnnyRozpocet21._boolJizNacteno == false)
            {
                this.udajeZakazka_SouhrnnyRozpocet21.ZobrazAktualniData();
            }
            this.NastavCeny();
        }
        /// <summary>
        /// Builds a menu in which only the price recalculation entry can act, and only with write
        /// rights. The two header entries are disabled, and the return entry has no handler.
        /// </summary>
        public Crownwood.Magic.Menus.PopupMenu GenerujContextMenuNapravnaAkce()
        {
            Crownwood.Magic.Menus.PopupMenu popNapravnaAkce = new Crownwood.Magic.Menus.PopupMenu();
            Crownwood.Magic.Menus.MenuCommand miAkce, itemAkce;
            popNapravnaAkce.MenuCommands.Add(miAkce = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strSelectAction")));
            miAkce.Enabled = false;

            itemAkce = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strRecalculationOfItemPrices"));
            itemAkce.Enabled = GlobalObj.PravoZapisu;

            popNapravnaAkce.MenuCommands.Add(itemAkce);
            itemAkce.Click += new EventHandler(this.OnEventPrepocetCen);

            popNapravnaAkce.MenuCommands.Add(miAkce = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString
                ("strAdjustItemPricesToFixAndRecalculate")));
            miAkce.Enabled = false;
            Crownwood.Magic.Menus.MenuCommand itemZpet = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strReturn"), GlobalObj.imageListContextGlobal, 2); popNapravnaAkce.MenuCommands.Add(itemZpet);
            return popNapravnaAkce;
        }
        /// <summary>
        /// Menu handler for price recalculation: it saves or reloads with recalculation and
        /// refreshes the tabs.
        /// </summary>
        protected void OnEventPrepocetCen(object sender, EventArgs e)
        {
            this.AkcePrepocetSaveRefresh();
        }

        private void tabPageSubdodavky_Enter(object sender, EventArgs e)
        {
        }

        private void tabPageSubdodavky_Leave(object sender, EventArgs e)
        {
        }

        #endregion
        #region Interface_IUdajeHlavni
        /// <summary>
        /// Both dates come from the variant save copy, so they reflect the row as loaded or as
        /// written back before a save.
        /// </summary>
        public DateTime Zahajeni
        {
            get { return Convert.ToDateTime(_dsUdajeSaveVar.Tables[0].Rows[0]["zahajeni"]); }
        }
        public DateTime Dokonceni
        {
            get { return Convert.ToDateTime(_dsUdajeSaveVar.Tables[0].Rows[0]["dokonceni"]); }
        }
        public decimal decOC { get { return _decOC; } }
        public decimal decNC { get { return _decNC; } }
        public decimal decOC_KV { get { return _decOC_KV; } }
        /// <summary>
        /// Reports the _boolJenSoucetZDat flag of the coefficient panel's KV data.
        /// </summary>
        public bool boolVracetZMezisouctuBezPrepoctu
        {
            get { return ((modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)
                this.ucDodavatele1.ucKoefProDod_KV1.AllDataKV)._boolJenSoucetZDat;}
        }
        /// <summary>
        /// Returns -1 for a variant not yet stored.
        /// </summary>
        public Int32 VratKodVarianty()
        {
            return this._iKodVarianty;
        }
        public object VratKodObjektu()
        {
            return null;
        }
        /// <summary>
        /// k_kv is filled by NactiData for both stored and new variants, so the int cast holds
        /// after a load.
        /// </summary>
        public Int32 VratKodDoC_KV_Seznam()
        {
            return (Int32)_dsUdajeSaveVar.Tables[0].Rows[0]["k_kv"];
        }
        /// <summary>
        /// Subcontractors, and so the curve, can be edited only for basic pricing.
        /// </summary>
        public bool VratJePovolenaEditaceSubdodavek()
        {
            if (_typCenyVar != TypCeny_Varianta.Zakladni)
            {
                return false;
            }
            return true;
        }

        public bool VratJePovolenaEditaceKrivky()
        {
            return this.VratJePovolenaEditaceSubdodavek();
        }

        /// <summary>
        /// Reports the variant flag, not the contract flag.
        /// </summary>
        public bool VratBoolJeFiktivni()
        {
            return _boolJeFiktivniVar;
        }

        /// <summary>
        /// Sets only the variant change flag, through the setter that ignores calls while loading.
        /// </summary>
        public void AktivujJeZmenaProSave(bool boolAktivovat)
        {
            this.AktivujJeZmenaVar(boolAktivovat);
        }

        /// <summary>
        /// A stored variant with non-basic pricing reads subcontractors by tree key; otherwise they
        /// are read by variant key.
        /// </summary>
        public DataSet NactiSubodavkyVP()
        {
            // A stored variant with non-basic pricing reads by tree key; basic pricing and new
            // variants read by variant key, where a new variant uses -1.
            if (_typCenyVar != TypCeny_Varianta.Zakladni && !_boolJeFiktivniVar)
            {
                return GlobalObj.modulAspeI.VratSubdodavkyVP(((IRstrom)_var).KodRStrom, null, true);
            }
            else
            {
                return GlobalObj.modulAspeI.VratSubdodavkyVP(_iKodVarianty, null, false);
            }

        }

        /// <summary>
        /// Both tree keys are null while no variant is open.
        /// </summary>
        public Object VratKodStrom()
        {
            if (this._var != null)
            {
                return this._var.KodRStrom;
            }
            return null;
        }
        public Object VratKodPredchudceStrom()
        {
            if (this._var != null)
            {
                return this._var.KodPredchudceRStrom;
            }
            return null;
        }

        /// <summary>
        /// Returns k_provadi from the contract save copy, which may be DBNull.
        /// </summary>
        public Object VratKodProvadi()
        {
            return _dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_provadi"];
        }

        /// <summary>
        /// For basic pricing, current subcontractors are added to the KV calculation dataset before
        /// the full recalculation; other types do nothing.
        /// </summary>
        public void OsetriZmenuV_KV_SR_Udaje()
        {
            if (_typCenyVar == TypCeny_Varianta.Zakladni)
            {
                this.ucDodavatele1.udajeZakazka_Subdodavky1.DoplnAktSubdodavkyDoVypocetnihoDatasetu(
                    this.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV);

                this.OsetriZmenuHodnotySR2();
            }
        }
        /// <summary>
        /// Compares the original and edited coefficient tables into an r_kv_koef batch item,
        /// creating the batch if needed. It returns null without an edited set. Any difference sets
        /// the variant change flag.
        /// </summary>
        public CPrvekSaveMultiPriprava SaveKoefs(ref CSaveMultiPriprava multik)
        {
            CPrvekSaveMultiPriprava prvek = null;
            if (_dsAllKoef_Save != null)
            {
                if (multik == null)
                {
                    multik = new CSaveMultiPriprava();
                }
                prvek = multik.NovyPrvek("r_kv_koef");
                prvek.PridatTabulkuPorovnanim(_dsAllKoef_Puvodni.Tables[0], _dsAllKoef_Save.Tables[0]);
                // Any new, changed or deleted coefficient row marks the variant as changed.
                if ((prvek._tabulkaChange != null && prvek._tabulkaChange.Rows.Count > 0)
                    || (prvek._tabulkaDelete != null && prvek._tabulkaDelete.Rows.Count > 0)
                    || (prvek._tabulkaNew != null && prvek._tabulkaNew.Rows.Count > 0))
                {
                    this.AktivujJeZmenaVar(true);
                }
            }
            return prvek;
        }
        /// <summary>
        /// _dsAllKoef_Save must be set, since SaveKoefs returns null without it and the checks
        /// below read the item. Yes is returned both after saving and when nothing changed; No and
        /// Cancel come only from the question.
        /// </summary>
        public DialogResult SaveProAllKoef(bool boolVznestDotazNaSave)
        {
            Cursor lastCursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (boolVznestDotazNaSave)
            {
                // znacka and nazev are cast to string, so neither may be DBNull in the working
                // rows.
                string nazevStavbocKoef = ((string)this._dsUdaje.Tables["r_zakazky"].Rows[0]["znacka"]).Trim() + " - " +
                    ((string)this._dsUdaje.Tables["r_zakazky"].Rows[0]["nazev"]).Trim();
                string nazevVaroKoef = ((string)this._dsUdajeVar.Tables[0].Rows[0]["znacka"]).Trim() + " - " +
                    ((string)this._dsUdajeVar.Tables[0].Rows[0]["nazev"]).Trim();
                DialogResult dlgRes = MessageBox.Show(StringResource.GetString("strBuildingCoefficients") + nazevStavbocKoef +
                           StringResource.GetString("strOptions") + nazevVaroKoef + StringResource.GetString("strNN_WereChanged_Save_N"),
                           StringResource.GetString("strSavingBuilding_Option"), MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Question);
                if (dlgRes != DialogResult.Yes)
                {
                    return dlgRes;
                }
            }
            try
            {
                CSaveMultiPriprava multik = null;
                CPrvekSaveMultiPriprava prvek = SaveKoefs(ref multik);
                // Changes are saved and both coefficient sets are released, then the recalculation
                // reload runs. With no changes, Yes is still returned.
                if ((prvek._tabulkaChange != null && prvek._tabulkaChange.Rows.Count > 0)
                   || (prvek._tabulkaDelete != null && prvek._tabulkaDelete.Rows.Count > 0)
                   || (prvek._tabulkaNew != null && prvek._tabulkaNew.Rows.Count > 0))
                {
                    GlobalObj.modulAspeI.SaveMulti(ref multik, true);
                    _dsAllKoef_Puvodni.Dispose();
                    _dsAllKoef_Puvodni = null;

                    _dsAllKoef_Save.Dispose();
                    _dsAllKoef_Save = null;
                    this._boolProvestPriNacteniSavePrepoctu = true;
                    ((modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)this.ucDodavatele1.ucKoefProDod_KV1.AllDataKV)._boolJenSoucetZDat = true;
                    this.RefreshVsechnaData();
                    return DialogResult.Yes;
                }
                else
                {
                    this._boolProvestPriNacteniSavePrepoctu = false;
                    ((modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)this.ucDodavatele1.ucKoefProDod_KV1.AllDataKV)._boolJenSoucetZDat = true;
                    this.AktivujJeZmenaVar(false);
                    return DialogResult.Yes;
                }
            }
            finally
            {
                Cursor.Current = lastCursor;
            }
        }
        /// <summary>
        /// Both overloads hand out the edited coefficient set itself, not a copy.
        /// </summary>
        public DataSet VratAllKoef()
        {
            return _dsAllKoef_Save;
        }
        public void VratAllKoef(ref DataSet dsKoef)
        {
            dsKoef = _dsAllKoef_Save;
        }
        /// <summary>
        /// Returns the KV Struktura table when the calculation dataset has one, otherwise null.
        /// </summary>
        public DataTable VratTabulkuStruktury()
        {
            if (this.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV != null &&
                this.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV.Tables.Contains("Struktura") == true)
            {
                return this.udajeZakazka_KalkulacniVzorec21.AllDataKV._vypocetDataSetKV.Tables["Struktura"];
            }
            return null;
        }

        public void OsetriZmenuCeny()
        {
            this.AktivujJeZmenaVar(true);
        }

        public bool NovaPolozka
        {
            get { return _boolJeFiktivniVar; }
        }

        public void VratKodyPredchudce(out object kod, out object k_predch)
        {
            kod = VratKodStrom();
            k_predch = VratKodPredchudceStrom();
        }

        public AspeServer.Interface.IPrvek VratAktualniPrvek()
        {
            return _var;
        }

        public AspeServer.Interface.IPrvek VratAktualniVariantu()
        {
            return _var;
        }

        /// <summary>
        /// Always reports DBNull for both values.
        /// </summary>
        public void Vrat_Dodvatele_KtypPKV(out object k_typ_pkv, out object k_dodavatel)
        {
            k_typ_pkv = DBNull.Value;
            k_dodavatel = DBNull.Value;
        }
        #endregion

        public modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.ucDodavateleSplit VratUcDodavatele()
        {
            return ucDodavatele1;
        }

        /// <summary>
        /// Reports the contract node type for this control.
        /// </summary>
        public TYP_UZLU JakyJeMujPrvek
        {
            get { return AspeSdilene.Enums.TYP_UZLU.Zakazka; }
        }

        public bool boolProvestPriNacteniSavePrepoctu
        {
            set { this._boolProvestPriNacteniSavePrepoctu = value; }
        }

        #region Zatrideni

        /// <summary>
        /// True until the classification selection first runs in SelectionChanged.
        /// </summary>
        bool PrvniNacteniZatrideni = true;
        #endregion
        #region Zatrideni prepinani

        private void tabPageZatrideniZakazky_Enter(object sender, EventArgs e)
        {
            this.VytvorUCZatrideni();
        }

        /// <summary>
        /// Shows the classification control only for a stored variant that has classification
        /// links. A new variant, or one without links, hides an existing control.
        /// </summary>
        private void VytvorUCZatrideni()
        {
            if (this._var != null)
            {
                if (this._var.VratZa3dovac.ExistujiVazbyProZa3deni())
                {
                    if (this.ucCisZatrideniCHK1 == null)
                    {
                        this.ucCisZatrideniCHK1 = new modulCiselniky.ucCisZatrideniCHK();
                        this.ucCisZatrideniCHK1.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.ucCisZatrideniCHK1.DockPadding.All = 3;
                        this.ucCisZatrideniCHK1.Name = "ucCisZatrideniCHK1";
                        this.tabPageZatrideniZakazky.Controls.Add(this.ucCisZatrideniCHK1);
                    }
                    this.ucCisZatrideniCHK1.Editovatelne = GlobalObj.PravoZapisu;
                    if (!this._boolJeFiktivniVar)
                    {
                        this.ucCisZatrideniCHK1.InitUI(
                            this._var.VratZa3dovac, this._var.KodVety);
                    }
                    else
                    {
                        this.ucCisZatrideniCHK1.Hide();
                    }
                    return;
                }
            }
            if (this.ucCisZatrideniCHK1 != null)
            {
                this.ucCisZatrideniCHK1.Hide();
            }
        }

        #endregion


        #region FinRekap
        /// <summary>
        /// The financial recap panel is created once, and only with an open variant; later visits
        /// refill it.
        /// </summary>
        private void tabPageFinRek_Enter(object sender, EventArgs e)
        {
            if (this._var != null)
            {
                if (this.UdajeZakazka_FinRekap1 == null)
                {
                    this.UdajeZakazka_FinRekap1 = new modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_FinRekap();
                    UdajeZakazka_FinRekap1.Name = "UdajeZakazka_FinRekap1";
                    this.tabPageFinRek.Controls.Add(this.UdajeZakazka_FinRekap1);
                    this.UdajeZakazka_FinRekap1.hlavni = this;

                }
                this.UdajeZakazka_FinRekap1.ZobrazAktualniData();
            }
        }
        #endregion

        #region JRBU
        /// <summary>
        /// A missing tender control is created only when a variant is open; it then switches to the
        /// variant key, or to -1 for a new variant.
        /// </summary>
        void tabPageJRBU_Enter(object sender, System.EventArgs e)
        {
            if (_var != null)
            {
                if (this.UdajeZakazka_JRBU == null)
                {
                    InitJRBU();
                }
            }
            if (!_boolJeFiktivniVar)
            {
                this.UdajeZakazka_JRBU._Prepni(_var.KodVety);

            }
            else
            {
                this.UdajeZakazka_JRBU._Prepni(-1);
            }
        }
        /// <summary>
        /// Creates the category control only once; later calls keep it.
        /// </summary>
        void InitJRBUKat()
        {
            if (this.UdajeZakazka_JRBUkateg == null)
            {
                this.UdajeZakazka_JRBUkateg = new modulAspe.Komponenty.JRBU.JRBUkateg();
                // The category control shares the name used by the tender control.
                UdajeZakazka_JRBUkateg.Name = "UdajeZakazka_JRBU";
                UdajeZakazka_JRBUkateg.Dock = DockStyle.Fill;
                this.tabPageJRBUKateg.Controls.Add(this.UdajeZakazka_JRBUkateg);
                this.UdajeZakazka_JRBUkateg._hlavni = this;
            }
        }

        void InitJRBU()
        {
            // Every call replaces the tender control on the tab with a new one.
            if (this.UdajeZakazka_JRBU != null)
            {
                this.tabPageJRBU.Controls.Remove(this.UdajeZakazka_JRBU);
                this.UdajeZakazka_JRBU.Dispose();
            }
            this.UdajeZakazka_JRBU = new modulAspe.Komponenty.JRBU.JRBU();
            UdajeZakazka_JRBU.Name = "UdajeZakazka_JRBU";
            UdajeZakazka_JRBU.Dock = DockStyle.Fill;
            this.tabPageJRBU.Controls.Add(this.UdajeZakazka_JRBU);
            this.UdajeZakazka_JRBU._hlavni = this;
        }


        /// <summary>
        /// The category control switches to the variant key, or to -1 for a new variant.
        /// </summary>
        void tabPageJRBUKateg_Enter(object sender, System.EventArgs e)
        {
            if (_var != null)
            {
                InitJRBUKat();
            }
            if (!_boolJeFiktivniVar)
            {
                this.UdajeZakazka_JRBUkateg._Prepni(_var.KodVety);

            }
            else
            {
                this.UdajeZakazka_JRBUkateg._Prepni(-1);
            }
        }

        /// <summary>
        /// Unlike InitZmenyStavby, this creates the control only when none exists.
        /// </summary>
        void tabPageZmenaStavby_Enter(object sender, System.EventArgs e)
        {
            if (_var != null)
            {
                if (this.UdajeZakazka_ZmenaStavby == null)
                {
                    this.UdajeZakazka_ZmenaStavby = new modulAspe.Komponenty.JRBU.ZmenaStavby();
                    UdajeZakazka_ZmenaStavby.Name = "UdajeZakazka_JRBU";
                    UdajeZakazka_ZmenaStavby.Dock = DockStyle.Fill;
                    this.tabPageZmenaStavby.Controls.Add(this.UdajeZakazka_ZmenaStavby);
                    this.UdajeZakazka_ZmenaStavby._hlavni = this;
                }
            }
            // The building-change reload can be suppressed through _boolNeprenacitatZmenyStavby.
            if (!_boolNeprenacitatZmenyStavby)
            {
                if (!_boolJeFiktivniVar)
                {
                    this.UdajeZakazka_ZmenaStavby._Prepni(_var.KodVety);
                }
                else
                {
                    this.UdajeZakazka_ZmenaStavby._Prepni(-1);
                }
            }
        }
        #endregion
        #region TELDAREL

        /// <summary>
        /// The TELDAREL control is created on entry only when a variant is open and no control
        /// exists yet.
        /// </summary>
        private void tabPageTELDAREL_Enter(object sender, EventArgs e)
        {
            if (this._var != null)
            {
                if (this.UdajeZakazka_TELDAREL == null)
                {
                    InitTELDAREL();
                }
            }
        }

        /// <summary>
        /// Each call adds a new control to the tab; the callers check for null first.
        /// </summary>
        void InitTELDAREL()
        {
            this.UdajeZakazka_TELDAREL = new modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_TELDAREL();
            this.UdajeZakazka_TELDAREL.Name = "UdajeZakazka_TELDAREL";
            this.UdajeZakazka_TELDAREL.Dock = DockStyle.Fill;
            this.tabPageTELDAREL.Controls.Add(this.UdajeZakazka_TELDAREL);
            this.UdajeZakazka_TELDAREL._hlavni = this;
        }

        /// <summary>
        /// Při změně data zahájení se prepocitají i dny výstavby.
        /// </summary>
        /// <param name="datum">nové datum od kdy výstavba</param>
        public void zmenaZahajeni(DateTime datum)
        {
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                // The date picker on the data panel is set first, then the TELDAREL control gets
                // the same date.
                udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value = datum;


                // The TELDAREL control is created on demand so build days can be recalculated from the
                // new date.
                if (this.UdajeZakazka_TELDAREL == null)
                    InitTELDAREL();

                if (this.UdajeZakazka_TELDAREL != null)
                {
                    this.UdajeZakazka_TELDAREL.dtpZahajeni.Value = datum;
                    this.UdajeZakazka_TELDAREL.prepocitajDniVystavby();
                }
            }
        }


        /// <summary>
        /// Při změně Financování EU fondy, se nugeneruje automaticky na parametry rozpočtu záložka EU fondy.
        /// </summary>
        /// <param name="selectItemn">location v drop down menu</param>
        public void zmenaTELDAREL_EU_Fondy(int selectItemn, bool ZNDS)
        {
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                if (ZNDS)
                {
                    if (this.udajeZakazka_Parametry1 == null)
                        return;
                    udajeZakazka_Parametry1.udajeZakazka_Rozpocet1.NastavEUFondy(selectItemn);
                }
                else
                {
                    if (this.UdajeZakazka_TELDAREL == null)
                        return;
                    UdajeZakazka_TELDAREL.NastavFinancovanie(selectItemn);
                }
            }
        }

        /// <summary>
        /// Při změně data dokončení se prepocitají i dny výstavby.
        /// </summary>
        public void zmenaDokonceni(DateTime datum)
        {
            #region TELDAREL
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                this.udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Value = datum;
                if (this.UdajeZakazka_TELDAREL == null)
                    InitTELDAREL();

                this.UdajeZakazka_TELDAREL.dtpDokonceni.Value = datum;
                this.UdajeZakazka_TELDAREL.prepocitajDniVystavby();
            }
            #endregion

            if (_boolJeFiktivniVar == false)
            {
                if (this.UdajeZakazka_JRBU == null)
                {
                    InitJRBU();
                }
                this.UdajeZakazka_JRBU._Prepni(_var.KodVety);
            }
            else
            {
                if (this.UdajeZakazka_JRBU == null)
                {
                    this.InitJRBU();
                }
                this.UdajeZakazka_JRBU._Prepni(-1);
            }
        }
        #endregion

        #region JRBU-ZmenaStavby

        /// <summary>
        /// Saves pending building changes with the argument false, when that control exists.
        /// </summary>
        public void vyvolejSaveZmenaStavby()
        {
            if (this.UdajeZakazka_ZmenaStavby != null)
            {
                this.UdajeZakazka_ZmenaStavby.vyvolejSaveZmenaStavby(false);
            }
        }

        #endregion

        #region Harmonogram
        /// <summary>
        /// True only with an open variant whose schedule acts as the enveloping curve.
        /// </summary>
        internal bool VratHgmJakoObalKrivka()
        {
            if (this._var != null && (this._var as IPrvekHarmonogram).VratHgmJakoObalKrovka())
                return true;

            return false;
        }
        #endregion

        #region AspeControl
        private void udajeZakazka_Udaje1_Load(object sender, System.EventArgs e)
        {

        }
        #endregion
        #endregion
        /// <summary>
        /// Enables Save from the global write right, and only while the TELDAREL tab is present and
        /// selected with the module on.
        /// </summary>
        public void povolSaveProZalozkuTELDAREL()
        {
            if (this.tabControlZakazka.TabPages.Contains(this.tabPageTELDAREL) &&
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL &&
                this.tabControlZakazka.SelectedTab == this.tabPageTELDAREL)
            {
                AspeClient.Tools.SdileneObjekty.AppToolBar.EnableToolBarButton(AspeClient.Tools.ToolBarButton.Ulozit,
                    GlobalObj.PravoZapisu);
            }
        }

        private void tabPageUdajeZakazky_Click(object sender, EventArgs e)
        {
            // Moves focus out of the nested containers.
            this.udajeZakazka_Udaje1.tableLayout.Focus();//ронять фокус за пределы подваренных контейнеров.
        }


        /// <summary>
        /// Set by ResetujZalozky; the next ZobrazVetu selects the data tab and clears it.
        /// </summary>
        bool resetZalozek = false;
        internal void ResetujZalozky()
        {
            resetZalozek = true;
        }
    }
}
