using System;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using C1.Win.C1Command;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.SdileneCtrls.MR;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Rozpocet;

using ToolBarButton = AspeClient.Tools.ToolBarButton;
namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Summary description for modulRozpocet.
    /// </summary>
    public partial class modulRozpocetControl : AspeClient.Tools.AspeControl, AspeClient.Tools.IAspeModul
    {
        /// <summary>Link na ImodulRozpocet - aktuálně přihlášený modul rozpočet</summary>
        public static AspeServer.Interface.ImodulRozpocet modulRozpocet;

        /// <summary>
        /// This holds the most recently created instance as a static reference. It is not assigned
        /// in this file.
        /// </summary>
        public static modulRozpocetControl ModulRozpocetControl;

        /// <summary>
        /// This is a read-only alias of the static modulRozpocet field, so it shares the same
        /// single instance for the whole process.
        /// </summary>
        public static AspeServer.Interface.ImodulRozpocet AktualniModulRozpocet { get { return modulRozpocet; } }

        private System.ComponentModel.IContainer components;

        /// <summary>prava zapisu do varianty</summary>
        private bool var_pravo_zapisu;

        /// <summary>prava zapisu do varianty</summary>
        public bool Var_pravo_zapisu
        {
            get { return this.var_pravo_zapisu; }
        }

        /// <summary>strom s rozpoctem</summary>
        private RozpocetStrom tvRozpocet;

        public RozpocetStrom linkNaStromRozpocet
        {
            get { return tvRozpocet; }
            set { tvRozpocet = value; }
        }

        /// <summary>panel s nazvem stavby</summary>
        private System.Windows.Forms.Panel panel3;

        /// <summary>nazev stavby</summary>
        private System.Windows.Forms.Label lbStavba;

        /// <summary>vyber variant</summary>
        private System.Windows.Forms.ComboBox cmbVariant;

        /// <summary>nazev stavby pro neaktivni graf</summary>
        private System.Windows.Forms.Label lbStavba2;

        public AspeClient.Tools.Resource zdroje;

        /// <summary>ikony pro vlajky</summary>
        public static System.Windows.Forms.ImageList vlajkyImgLst = null;

        /// <summary>Propojeni dat s osou</summary>
        private AspeClient.SdileneCtrls.Harmonogramy.PropojovacStromOsa pso = null;

        /// <summary>
        /// This is true only when a variant is loaded and its typ_hgm property is exactly the boxed
        /// byte 1. object.Equals compares type as well as value, so an int 1 or a short 1 would
        /// give false.
        /// </summary>
        public bool RunningAsHGM { get { return AktualniV.Varianta != null && object.Equals(((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("typ_hgm"), (byte)1); } }

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zobrazit grafy po dnech.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdDny;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zobrazit grafy po tydnech.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdTydny;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zobrazit grafy po mesicich.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdMesice;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zobrazit grafy po ctvrtletich.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdCtvrtleti;

        /// <summary>
        /// C1CommandLink "Dny"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkDny;

        /// <summary>
        /// C1CommandLink "Tydny"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkTydny;

        /// <summary>
        /// C1CommandLink "Mesice"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkMesice;

        /// <summary>
        /// C1CommandLink "Ctvrtleti"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkCtvrtleti;

        /// <summary>
        /// C1CommandLink "Rok"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkRok;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zobrazovat nutne datumy.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdNutneDatumy;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci provest kontrolu uzaverky.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdKontrolaUzaverky;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zalohovat HGM.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdZalohaHGM;

        /// <summary>
        /// C1CommandLink "Zobrazovat nutne datumy"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkNutneDatumy;

        /// <summary>
        /// C1CommandLink "Provest kontrolu uzaverky"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkKontrolaUzaverky;

        /// <summary>
        /// C1CommandLink "Zalohovat HGM"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkZalohaHGM;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci tisk harmonogramu.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdTiskHarm;

        /// <summary>
        /// C1CommandLink "Tisknout HGM"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1ComLinkTiskHarm;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zmena intervalu osy v tydnech.
        /// </summary>
        private C1.Win.C1Command.C1Command c1ComTimeF;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zmena intervalu osy v tydnech.
        /// </summary>
        private C1.Win.C1Command.C1Command c1ComTimeB;

        /// <summary>
        /// C1CommandLink "Posunout levy kraj osy o 1 týden dopředu"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1CmdLinkTimeF;

        /// <summary>
        /// C1CommandLink "Posunout levý kraj osy o 1 týden dozadu"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1CmdLinkTimeB;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci vyberu druhu rozvazovani.
        /// </summary>
        public C1.Win.C1Command.C1CommandMenu c1CmdMenu;

        /// <summary>
        /// C1CommandLink "Rozvazani varianty"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1CmdLinkRozvazaniVarianta;

        /// <summary>
        /// C1CommandLink "Rozvazani"
        /// </summary>
        private C1.Win.C1Command.C1CommandLink c1CmdLinkRozvazani;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci rozvazovani variant.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdRozvazovaniVarianta;

        /// <summary>docking pro casovou osu grafu</summary>
        private AspeClient.Rozpocet.PS.ucDolniListaHGMStrom ucDolniListaHGMStrom1;

        private System.Windows.Forms.Splitter splitter2;

        /// <summary>scrollbar pro ovladani osy casoveho harmonogramu</summary>
        private System.Windows.Forms.VScrollBar vScrollBar1;

        /// <summary>
        /// dokumenty k objektu, polozce, PR 
        /// </summary>
        private System.Windows.Forms.TabPage tpDokumenty;

        public TabPage tpRozpocetSeznam;

        public TabPage tpRozpocetUdaje;

        private TabPage tpSeleSeznam;

        /// <summary>
        /// dokumenty k objektu, polozce, PR 
        /// </summary>
        private AspeClient.SdileneCtrls.Dokumenty.ctrlDokumenty ctrlDokumenty1;

        private RozpocetGrid dgRozpocet;

        /// <summary>
        /// Command s ikonou do toolbaru. Reprezentuje akci zobrazit grafy po roce.
        /// </summary>
        private C1.Win.C1Command.C1Command c1CmdRok;

        public static System.Windows.Forms.ImageList rozvazovaniImgList;

        /// <summary>oznamuju zda byla zmena dodavatele(da ke zmene grafu)</summary>
        private bool zmenaDod;

        public bool ZmenaDod
        {
            get { return this.zmenaDod; }
            set { this.zmenaDod = value; }
        }

        /// <summary>
        /// Nastaveni indexu pro stromecky. Resi problemy ve sdilenem stromu a ve strukturniho rozpadu.
        /// </summary>
        public int iStandardPozStromuY = -1;

        /// <summary>odkud se volalo kontextove menu</summary>
        private int typKontextu = -1;

        /// <summary>hodnota pro interni subdodavky</summary>
        private int interni = -1;

        /// <summary>hodnota pro externi subdodavky</summary>
        private int externi = -1;

        /// <summary>pravo na oceneni rozpoctu</summary>
        private bool pravoOcenRozp = true;

        /// <summary>uchovani informaci o tom, jestli nasel kodVetyStromu (oprava chyby c.2)</summary>
        public bool priznak = true;

        /// <summary>objekt pro zamykani</summary>
        private readonly object locker = new object();

        /// <summary>aktualni typ uzlu rozvazani</summary>
        private TYP_UZLU UzelRozvazani = TYP_UZLU.BodRozvazaniKlient;

        /// <summary>datum posledniho bodu rozvazani, ktery byl zobrazen pomoci tlacitka "Nutné datumy"</summary>
        private DateTime prvniZobrazeneDatum = new DateTime(1, 1, 1);

        /// <summary>Kolekce bodu rozvazani</summary>
        System.Collections.ArrayList body_rozvazani = new System.Collections.ArrayList();

        private System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();

        private System.Windows.Forms.ContextMenuStrip mnuContextMenu;

        private System.Windows.Forms.ToolStripMenuItem vlastniVykon;

        private System.Windows.Forms.ToolStripMenuItem externiSubd;

        private System.Windows.Forms.ToolStripMenuItem interniSubd;

        private System.Collections.ArrayList kody;

        /// <summary>
        /// Container pro validni UserControl pro zpetny odkaz na hlavni dokument.
        /// </summary>
        public UserControl ucBaseStrongRef;

        private AspeClient.Rozpocet.ucUdaje.ucObjektUdaje ucOb;
        private AspeClient.Rozpocet.ucUdaje.PR.ucPRUdaje ucPR;
        private AspeClient.Rozpocet.ucUdaje.PR.ucMilnik ucMil;
        private AspeClient.Rozpocet.ucUdaje.ucSDudaje ucSD;
        private AspeClient.Rozpocet.ucUdaje.PR.ucPRUdajeRealizace ucPRRealizace;
        private AspeClient.modulAspe.UdajeZakazka ucVZ;
        private System.Windows.Forms.TabPage oldTabPage;
        private Int32 kodVarianty;
        private Int32 kod_rozvazani_thread;
        private bool th_end;
        private bool hotovo;
        private string hlaska_progressu;
        private bool zeSynchra;
        private bool zakaz_update_PuvodniTabPage;
        public bool prepinam;
        public event PrepniModul OnPrepniModul;
        private bool mouseDownOnRowHeader = false;
        private bool saving = false;
        private bool pouzivatVyssiAgregace;

        AspeClient.SdileneCtrls.MenuControl.ButtonPanel panel1;
        AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel1;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHZObjektu;
        AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel2;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonDen;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTyden;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonMesic;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonCtvrtleti;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonRok;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonNutneDatumy;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButton1;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHZPolozek;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHZLimitek;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHZDodatku;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHZPorCiselPR;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonPreceneni;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonPrecenPodleKoef;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonPrumCeny;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonRozpusteni;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonOceneni;
        C1.Win.C1Command.C1CommandMenu c1CommandMenuOceneni;        
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;        
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHistorieB;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonHistorieF;
        AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel3;
        /// <summary>tlacitko: dotazeni udaju</summary>
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonDotazeniZDZ;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonAktulizaceDZ;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonOpravyDatumu;
        AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel4;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonNO;
        
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImpXC4;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImpExcel;
        /// <summary>tlacitko: import ostatni - parent menu panel ostatni (s)</summary>
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonImpOstatni;
        /// <summary>menu polozka ostatni - parent import ostatni (s)</summary>
        private C1.Win.C1Command.C1CommandMenu c1CommandMenu_ImpOst;
        /// <summary>menu polozka ostatni - parent import ostatni (s)</summary>
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;

        /// <summary>menu polozka ostatni - parent export ostatni (s)</summary>
        private C1.Win.C1Command.C1CommandMenu c1CommandMenu_ExpOst;
        /// <summary>menu polozka ostatni - parent export ostatni (s)</summary>
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;

        AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel5;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpXC4;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpExcel;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpOstatni;
        AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel6;

        private C1.Win.C1Command.C1CommandMenu c1CommandMenu_ExpNabOst;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbStavba21;

        /// <summary>popisek: jmeno akce</summary>
        private System.Windows.Forms.Label lbStavba1;

        public System.Windows.Forms.TabPage tpCasovaOsa;
        private AspeClient.SdileneCtrls.Harmonogramy.CasovaOsa casovaOsa1;
        private AspeClient.Rozpocet.PS.ucDolniListaHGMCasovaOsa ucDolniListaHGMCasovaOsa1;

        AspeClient.SdileneCtrls.MenuControl.ButtonPanel buttonPanel7;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpNabXC4;
        AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonExpNabOstatni;
        AspeClient.SdileneCtrls.MenuControl.MenuButton but_referencovaneDokumenty;
        private int newKodXLS;
        
        /// <summary>grid pro zobrazeni rozvazani</summary>
        private XGrid grid;
        /// <summary>rozhrani gridu</summary>
        private AspeServer.Interface.Ixgrid igrid;

        private TYP_UZLU old_tu;
        private int old_KodPredchudceRStrom;
        private int old_Level;
        private AspeClient.SdileneCtrls.MR.xgrid.Hledani hled;
        private bool nalezeno;
        private string refText;
        private System.Data.DataSet vyhledano;
        private UzelRozvazani predchozi_vyber;
        private UzelRozvazani uzel_rozvazani;
        private UtilityLibrary.CommandBars.ToolBarEx akceToolBar;

        /// <summary>presun dragu do nadrazene zakazky</summary>
        private bool _zdragu;

        /// <summary>tiskovy preview</summary>
        internal System.Windows.Forms.PrintPreviewDialog PrintPreviewDialog1;

        /// <summary>obrazkovy data pro tisk stromu</summary>
        private System.Drawing.Bitmap imageTree;

        /// <summary>obrazkovy data pro tisk timeline</summary>
        private System.Drawing.Bitmap imageTime;

        /// <summary>obrazkovy data pro tisk</summary>
        private System.Drawing.Bitmap imagePrint;

        int firstRowY = 0;

        /// <summary>
        /// The return type is declared as long, while the native BitBlt returns a BOOL. Only the
        /// success flag is meaningful.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern long BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        /// <summary>Rastrová operace BitBlt: zdroj se zkopíruje beze změny (tisk stromu s osou).</summary>
        private const int SRCCOPY = 0x00CC0020;

        public modulRozpocetControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.tcPravy.SelectedTab = this.tpRozpocetUdaje;
            // Only the exact en-GB culture name swaps in the English button images. Other English
            // cultures such as en-US keep the default images.
            if (CultureInfo.CurrentCulture.Name == "en-GB")
            {
                menuButtonHZPolozek.Image = AspeClient.Rozpocet.Properties.Resources.stavba_ikony_eng_05;
                menuButtonHZDodatku.Image = AspeClient.Rozpocet.Properties.Resources.stavba_ikony_eng_09;
            }
            // The designer host check skips wiring to live services when the control runs inside
            // the Forms designer. Only the runtime path links the tree and both time-axis bars to
            // casovaOsa1 and subscribes to app-settings saves.
            if (base.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                tvRozpocet.SetmodulRozpocetControlRef(this);
                ucDolniListaHGMCasovaOsa1.SetCasovaOsaControlRef(casovaOsa1);
                ucDolniListaHGMStrom1.SetCasovaOsaControlRef(casovaOsa1);

                // The building-name label is sized to the first grid row plus 4 pixels. If the
                // grid has no rows yet, the label keeps its designer height.
                if (dgRozpocet.Rows.Count > 0)
                {
                    lbStavba.Height = dgRozpocet.Rows[0].Height + 4;
                }

                AspeAppSettings.OnSaveAppSettingsEvent += new AppSettings.SaveAppSettings(this.AspeAppSettings_OnSaveSettingsEvent);
                // The tree's initial Y position is remembered, so later layout changes can restore
                // the tree to it.
                this.iStandardPozStromuY = tvRozpocet.Location.Y;
            }
            vScrollBar1.Visible = false;
            // All four menus are tagged with the same Ocenovani toolbar button, so they are
            // grouped and enabled together with pricing.
            c1CommandMenuOceneni.UserData = ToolBarButton.Ocenovani;
            c1CommandMenu_ImpOst.UserData = ToolBarButton.Ocenovani;
            c1CommandMenu_ExpOst.UserData = ToolBarButton.Ocenovani;
            c1CommandMenu_ExpNabOst.UserData = ToolBarButton.Ocenovani;
        }

        /// <summary>Nastaví ikony toolbaru a výchozí stav tlačítka rozvazování.</summary>
        [ModifyAttribute("PS", "16.2.2005", TypUpravy.Upravovana)]
        private void NastavIkonyToolbaru()
        {

            // This is called with false, so all time-axis buttons start hidden and disabled. That
            // also hides buttonPanel2 and shows buttonPanel6.
            EnabledIkonyCasoveOsy(false);

            rozvazovaniImgList = new System.Windows.Forms.ImageList();

            // The order of these images matters. Index 0 is the "not unlinked" image and index 1
            // is the "unlinked" image. The unchecked default below relies on index 0.
            rozvazovaniImgList.Images.Add(Tools.Resource.VratBitmapu("resource_PS", "obrRozvazovaniNO"));
            rozvazovaniImgList.Images.Add(Tools.Resource.VratBitmapu("resource_PS", "obrRozvazovaniOK"));

            this.c1CmdDny.Image = Tools.Resource.VratBitmapu("resource_PS", "obrGrafDen");
            this.c1CmdTydny.Image = Tools.Resource.VratBitmapu("resource_PS", "obrGrafTyden");
            this.c1CmdMesice.Image = Tools.Resource.VratBitmapu("resource_PS", "obrGrafMesic");
            this.c1CmdCtvrtleti.Image = Tools.Resource.VratBitmapu("resource_PS", "obrGrafKvartal");
            this.c1CmdRok.Image = Tools.Resource.VratBitmapu("resource_PS", "obrGrafRok");
            this.c1CmdNutneDatumy.Image = Tools.Resource.VratIkonu("modulRozpocetResources", "icNutneDatumy").ToBitmap();
            this.c1CmdKontrolaUzaverky.Image = Tools.Resource.VratIkonu("modulRozpocet", "icUzaviraniObdobi").ToBitmap();
            this.c1CmdZalohaHGM.Image = Tools.Resource.VratIkonu("modulRozpocet", "icZalohaHGM").ToBitmap();         
            // The image named icTimeBack is put on c1ComTimeF and icTimeForward on c1ComTimeB.
            // Keep this pairing in mind when changing either command.
            this.c1ComTimeF.Image = Tools.Resource.VratIkonu("modulRozpocetResources", "icTimeBack").ToBitmap();
            this.c1ComTimeB.Image = Tools.Resource.VratIkonu("modulRozpocetResources", "icTimeForward").ToBitmap();
            OdstranChecked();
            c1CmdMenu.Checked = false;
            AppToolBar.CheckedToolBarButton(ToolBarButton.HarmonogramRozvazeni, false);
            c1CmdMenu.Image = rozvazovaniImgList.Images[0];
        }

        /// <summary>nastaveni enabled a viditelnosti tlacitek pro prepinani casovych intervalu v casove ose</summary>
        /// <param name="povol">zdali se maji povolit nebo zrusit tlacitka pro zmenu intervalu case osy</param>
        private void EnabledIkonyCasoveOsy(bool povol)
        {
            // These commands share one enabled flag and one visible flag. Kontrola uzaverky is set
            // again further down.
            this.c1CmdDny.Enabled = this.c1CmdTydny.Enabled = this.c1CmdMesice.Enabled = this.c1CmdCtvrtleti.Enabled = this.c1CmdRok.Enabled = c1CmdNutneDatumy.Enabled = c1CmdKontrolaUzaverky.Enabled = povol;            

            this.c1CmdDny.Visible = this.c1CmdTydny.Visible = this.c1CmdMesice.Visible = this.c1CmdCtvrtleti.Visible = this.c1CmdRok.Visible = c1CmdNutneDatumy.Visible = c1CmdKontrolaUzaverky.Visible = povol;
            this.c1CmdZalohaHGM.Visible = povol;
            this.buttonPanel2.Visible = povol;
            this.buttonPanel6.Visible = !povol;

            // Printing the schedule is always hidden and disabled here, whatever the value of
            // povol.
            this.c1CmdTiskHarm.Visible = false;
            this.c1CmdTiskHarm.Enabled = false;

            //jen kdyz je nejaky graf
            if (pso != null)
            {
                // The toggle state is copied from the linker only when a chart exists. Without
                // one, the commands keep their previous Checked and Pressed state.
                this.c1CmdNutneDatumy.Checked = this.c1CmdNutneDatumy.Pressed = this.pso.ZobrazujNutneDatumy;
                this.c1CmdZalohaHGM.Checked = this.c1CmdZalohaHGM.Pressed = this.pso.ZobrazujZalohaHGM;            
            }

            this.menuButtonDen.MyEnabled = this.menuButtonTyden.MyEnabled = this.menuButtonMesic.MyEnabled = this.menuButtonCtvrtleti.MyEnabled = this.menuButtonRok.MyEnabled = menuButtonNutneDatumy.MyEnabled = povol;

            if (povol)
            {
                // Even when the time axis is enabled, the closing-check command is enabled only
                // for a variant in the Uzavrena (closed) state. This assumes that
                // AktualniV.Varianta is set whenever povol is true.
                c1CmdKontrolaUzaverky.Enabled = AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.Uzavrena;
            }            
        }

        #region Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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

        #region Hromadne zmeny
        //--------------------------

        /// <summary>provadi hromadnou zmenu pkv v doem, stromu</summary>
        public void hromadnaZmenaPKV()
        {
            // This must run first because it fills the kody field that both the check and the
            // dialog read. The other bulk changes below depend on the same ordering.
            zajistiKodyPolozek();

            // The server is asked up front whether every collected code allows a PKV change. If it
            // refuses, no dialog opens and no grid is refreshed; only the message box is shown.
            if (AktualniV.Varianta.IVar.zjistiZdaLzeZmenitPKV(kody))
            {
                using (HromadneAkce.frmHromadnaZmenaPKV fZP = new HromadneAkce.frmHromadnaZmenaPKV(AktualniV.Varianta.IVar, kody))
                {
                    fZP.ShowDialog();
                }

                // After the dialog closes, only the views that are currently visible are
                // refreshed. A hidden grid keeps its old data until it is shown and reloaded
                // elsewhere. The refresh runs even if the user cancelled the dialog.
                if (grid != null && grid.Visible == true)
                {
                    grid.Obnov();
                }
                if (dgRozpocet != null && dgRozpocet.Visible == true)
                {
                    this.linkNaStromRozpocet.AktualizujGrid();
                }                   
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNelzeZmenitPKV"));
            }
        }

        /// <summary>provadi hromadnou zmenu kryciho listu v doem, stromu</summary>
        public void zmenaKL()
        {
            this.zajistiKodyPolozek();
            // The dialog is also given the selected tree node. That node may be null when nothing
            // is selected.
            using (HromadneAkce.frmHromadnaZmenaKL fZP = new HromadneAkce.frmHromadnaZmenaKL(AktualniV.Varianta.IVar, kody, tvRozpocet.SelectedNode))
            {
                fZP.ShowDialog();
            }
            if (grid != null && grid.Visible == true)
            {
                grid.Obnov();
            }
            if (dgRozpocet != null && dgRozpocet.Visible == true)
            {
                this.linkNaStromRozpocet.AktualizujGrid();
            }
        }

        /// <summary>provadi hromadnou zmenu kategorie v doem, stromu</summary>
        public void zmenaKategorie()
        {
            zajistiKodyPolozek();

            // Unlike the other bulk changes, this dialog gets no variant interface, only the item
            // codes and a true flag.
            using (HromadneAkce.frmHromadnaZmenaKategorie fZP = new HromadneAkce.frmHromadnaZmenaKategorie(kody, true))
            {
                fZP.ShowDialog();
            }
            if (grid != null && grid.Visible == true)
            {
                grid.Obnov();
            }
            if (dgRozpocet != null && dgRozpocet.Visible == true)
            {
                this.linkNaStromRozpocet.AktualizujGrid();
            }
        }

        /// <summary>provadi hromadnou zmenu typu ceny v doem, stromu</summary>
        public void zmenaTypuCeny()
        {
            this.zajistiKodyPolozek();
            using (HromadneAkce.frmHromadnaZmenaTypuCeny fZP = new HromadneAkce.frmHromadnaZmenaTypuCeny(AktualniV.Varianta.IVar, kody))
            {
                fZP.ShowDialog();
            }
            if (grid != null && grid.Visible == true)
            {
                grid.Obnov();
            }
            if (dgRozpocet != null && dgRozpocet.Visible == true)
            {
                this.linkNaStromRozpocet.AktualizujGrid();
            }
        }

        /// <summary>
        /// Vygeneruje a zobrazi contextove menu v doem i v stromu. V doem pro grid objekt, kde se ocenuje a pro grid objekt u kryci pruvodky.
        /// </summary>
        /// <param name="kam">na nem se to zobrazi...</param>
        /// <param name="location">...a na kterem miste</param>
        /// <param name="odkud">indikuje z jakeho pohledu se volala funkce</param>
        public void generujContextAkci(Control kam, Point location, int odkud)
        {
            // This is stored before any item is built, so the click handlers can tell which view
            // raised the menu. It keeps its last value until the next call.
            typKontextu = odkud;

            ToolStripMenuItem mPKV = new ToolStripMenuItem(StringResource.GetString("strTypPkv"), null, new EventHandler(zmenPKV));
            ToolStripMenuItem mSubdodavky = new ToolStripMenuItem(StringResource.GetString("strSubdodavky"), null);
            ToolStripMenuItem mDod = new ToolStripMenuItem(StringResource.GetString("strZmenaDodavatele"), null, new EventHandler(zmenDod));
            ToolStripMenuItem mKrL = new ToolStripMenuItem(StringResource.GetString("strKriciList"), null, new EventHandler(zmenKL));
            ToolStripMenuItem mKat = new ToolStripMenuItem(StringResource.GetString("strKategorie"), null, new EventHandler(zmenKat));
            ToolStripMenuItem mTypCeny = new ToolStripMenuItem(StringResource.GetString("strTypCeny2"), null);

            // The Tag values 0, 1 and 2 identify the price kind for zmenTypCheckem. They follow
            // the order in which the three items are added under mTypCeny.
            ToolStripMenuItem Cheked1 = new ToolStripMenuItem(StringResource.GetString("strPkvNaklad1"), null, new EventHandler(zmenTypCheckem));
            Cheked1.Tag = 0;

            ToolStripMenuItem Cheked2 = new ToolStripMenuItem(StringResource.GetString("strRozpisPKV1"), null, new EventHandler(zmenTypCheckem));
            Cheked2.Tag = 1;

            ToolStripMenuItem Cheked3 = new ToolStripMenuItem(StringResource.GetString("strRozpad1"), null, new EventHandler(zmenTypCheckem));
            Cheked3.Tag = 2;

            ToolStripMenuItem mFixCeny = new ToolStripMenuItem(StringResource.GetString("strFixaceCeny"), null);
            ToolStripMenuItem mFix = new ToolStripMenuItem(StringResource.GetString("strZafixovatCenuPr"), null, new EventHandler(zafixuj));
            ToolStripMenuItem mUnFix = new ToolStripMenuItem(StringResource.GetString("strZrusitFixaciCenyPR"), null, new EventHandler(odfixuj));

            // A fresh ContextMenuStrip and fresh items are built on every call. The strip assigned
            // earlier is only replaced, never disposed here, so each right click leaves the
            // previous menu to the garbage collector.
            mnuContextMenu = new ContextMenuStrip();
            // The record key is read from the variant itself, not from the selected node. So the
            // subcontract labels describe the whole variant, whichever row opened the menu.
            int kod_vety = Convert.ToInt32(((IRstrom)AktualniV.Varianta.IVar).KodVety);
            System.Data.DataSet ds = AktualniV.Varianta.IVar.SubdodavkyTextVarianta(kod_vety);

            vlastniVykon = new ToolStripMenuItem(StringResource.GetString("VlastniVykon"), null, new EventHandler(naVlastniVykon));
            // The dataset from SubdodavkyTextVarianta must hold at least two rows. The first row's
            // k_typ_pkv decides which row labels the external item and which labels the internal
            // item: 10 means row 0 is external and row 1 is internal, any other value means the
            // reverse. With fewer than two rows, or an empty table, the indexer throws before the
            // menu is shown.
            if ((int)ds.Tables[0].Rows[0]["k_typ_pkv"] == 10)
            {
                externiSubd = new ToolStripMenuItem(ds.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables[0].Rows[0]["nazev"].ToString().Trim(), null, new EventHandler(naExterni));
                interniSubd = new ToolStripMenuItem(ds.Tables[0].Rows[1]["znacka"].ToString().Trim() + " - " + ds.Tables[0].Rows[1]["nazev"].ToString().Trim(), null, new EventHandler(naInterni));
            }
            else
            {
                interniSubd = new ToolStripMenuItem(ds.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables[0].Rows[0]["nazev"].ToString().Trim(), null, new EventHandler(naInterni));
                externiSubd = new ToolStripMenuItem(ds.Tables[0].Rows[1]["znacka"].ToString().Trim() + " - " + ds.Tables[0].Rows[1]["nazev"].ToString().Trim(), null, new EventHandler(naExterni));
            }
            // The Tag values here must match the k_typ_pkv convention tested above, where 10 is
            // external and 11 is internal. The handlers read these tags, so changing one number
            // without the other would make the two menu items disagree.
            externiSubd.Tag = externi = 10;
            interniSubd.Tag = interni = 11;

            TypCeny_Varianta TypOceneni = AktualniV.Varianta.IVar.TypCeny;

            // The price-list type (PKV) item and the price-type submenu only make sense when the
            // variant is priced from price-list items. For any other TypCeny both items are left
            // out.
            if (TypOceneni == TypCeny_Varianta.Cena_CeniciPolozek)
                mnuContextMenu.Items.Add(mPKV);
            mnuContextMenu.Items.Add(mSubdodavky);
            mSubdodavky.DropDownItems.Add(vlastniVykon);
            mSubdodavky.DropDownItems.Add(externiSubd);
            mSubdodavky.DropDownItems.Add(interniSubd);
            mnuContextMenu.Items.Add(mDod);

            // For a variant in the Uzavrena (closed) state, the cover-sheet change and price
            // fixing are left out of the menu. Subcontracting, supplier and category changes stay
            // available.
            if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.Uzavrena)
                mnuContextMenu.Items.Add(mKrL);

            mnuContextMenu.Items.Add(mKat);
            if (TypOceneni == TypCeny_Varianta.Cena_CeniciPolozek)
            {
                mnuContextMenu.Items.Add(mTypCeny);
                mTypCeny.DropDownItems.Add(Cheked1);
                mTypCeny.DropDownItems.Add(Cheked2);
                mTypCeny.DropDownItems.Add(Cheked3);
            }

            if (AktualniV.Varianta.TypStav != Zakazky_VAR_typ_stav.Uzavrena)
            {
                mnuContextMenu.Items.Add(mFixCeny);
                mFixCeny.DropDownItems.Add(mFix);
                mFixCeny.DropDownItems.Add(mUnFix);
            }
            mnuContextMenu.Show(kam, location);
        }

        #endregion
    }
}
