using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Jádro stromu rozpočtu, které žádný jiný díl třídy nenese: konstruktor, stav (práva, vlákno obnovy, příznaky
    /// operací ve vláknech), stavba a obnova stromu (VytvorStrom, ZrusStrom, RefresniStrom), předání viditelných
    /// uzlů seznamu (AktualizujGrid) a výběru údajům (AktualizujZmenuVybrane), obsluha nástrojové lišty a volání Win32
    /// posuvníků. Napsáno z volajících v ostatních dílech a v modulRozpocetControl: kořen je varianta (Uzel typu Zakazka,
    /// jak ho čte NactiDataDoStromu), nenačtená větev má jediný uzel "×" (TreeViewBeforeExpand ji načte), stav rozbalení
    /// drží StromKonfiguraceR. Práva uzlů jsou role ZAK_ROZP_OBJ_… a ZAK_ROZP_SD_PR_… (new/edit/del, jako ZAK_VAR_…).
    /// </summary>
    public partial class RozpocetStrom
    {
        #region Win32
        public const int WM_HSCROLL = 0x114;
        public const int WM_VSCROLL = 0x115;

        public enum eScrollDirection { Horizontal, Vertical }
        public enum eScrollAction { Jump, Relitive }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SCROLLBARINFO
        {
            public int cbSize;
            public RECT rcScrollBar;
            public int dxyLineButton;
            public int xyThumbTop;
            public int xyThumbBottom;
            public int reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public int[] rgstate;
        }

        [DllImport("user32.dll", EntryPoint = "GetScrollPos")]
        private static extern int GetScrollPosUser32(IntPtr hWnd, int nBar);
        [DllImport("user32.dll", EntryPoint = "SetScrollPos")]
        private static extern int SetScrollPosUser32(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        [DllImport("user32.dll", EntryPoint = "EnableScrollBar")]
        private static extern bool EnableScrollBarUser32(IntPtr hWnd, int wSBflags, int wArrows);
        [DllImport("user32.dll", EntryPoint = "ShowScrollBar")]
        private static extern bool ShowScrollBarUser32(IntPtr hWnd, int wBar, bool bShow);

        /// <summary>Where user32 has no scroll bar calls (Mono on Linux) the bar is left as it is.</summary>
        public static int GetScrollPos(IntPtr hWnd, int nBar)
        {
            try { return GetScrollPosUser32(hWnd, nBar); }
            catch (EntryPointNotFoundException) { return 0; }
            catch (DllNotFoundException) { return 0; }
        }

        public static int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw)
        {
            try { return SetScrollPosUser32(hWnd, nBar, nPos, bRedraw); }
            catch (EntryPointNotFoundException) { return 0; }
            catch (DllNotFoundException) { return 0; }
        }

        public static bool EnableScrollBar(IntPtr hWnd, int wSBflags, int wArrows)
        {
            try { return EnableScrollBarUser32(hWnd, wSBflags, wArrows); }
            catch (EntryPointNotFoundException) { return false; }
            catch (DllNotFoundException) { return false; }
        }

        public static bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow)
        {
            try { return ShowScrollBarUser32(hWnd, wBar, bShow); }
            catch (EntryPointNotFoundException) { return false; }
            catch (DllNotFoundException) { return false; }
        }
        [DllImport("user32.dll")]
        public static extern bool PostMessageA(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetScrollBarInfo(IntPtr hWnd, uint idObject, ref SCROLLBARINFO psbi);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, int wMsg, int wParam, int lParam);
        #endregion

        #region Stav
        /// <summary>Klíč konfigurace stromu (rozbalené uzly) v tabulce konfigurace, doplní se kódem varianty.</summary>
        private const string VarKonfiguraceRStromPrefix = "RozpocetStrom_";
        /// <summary>Popis položky ve stromu (znacka, varianta, nazev, por_cislo) jako ucPRUdaje.VratPopisPolozkyDoStromu.</summary>
        private const string popis_bez_por_cis = "{0}.{1} - {2}";
        private const string popis_s_por_cis = "({3}){0}.{1} - {2}";

        private bool pravoObjNew, pravoObjEdit, pravoObjDel;
        private bool pravoSDaPRNew, pravoSDaPREdit, pravoSDaPRDel;

        private volatile bool th_end_prepocetCen, th_end_ParKaregJedna, th_end_ParKaregPet;
        private bool povedlo_se_ParKaregJedna, povedlo_se_ParKaregPet, pocedlo_se;
        private volatile bool PrumerneCenyHotovo = true;
        private DataSet parovaniKategPet;
        private string hlaska_progresPrepocetCen, hlaska_progressu, hlaska_progres, hlaska_hotovo;
        private bool dvePodpolozkyNalezeny;

        /// <summary>Vlajky položek (ImageIndex 1–3) kreslené u uzlu v RozpocetStrom_DrawNode.</summary>
        private Image[] ikony;

        private Thread refreshThread, currentThread;
        /// <summary>Interval obnovy stromu v ms (g_param.interval_refresh); záporný = vlákno obnovy se nespouští.</summary>
        private int refresh_time = -1;
        private delegate void TreeViewDelegate(TreeNode node, TreeNode[] nodes, int index);
        private TreeViewDelegate treeViewDelegate;

        private bool visibleAutoVertical = true, visibleAutoHorizontal = true;
        private bool enableAutoVertical = true, enableAutoHorizontal = true;

        /// <summary>Strom mění někdo jiný (obnova konfigurace, vlákno): výběr nepřekresluje seznam ani údaje.</summary>
        public bool UpdateJinde;
        /// <summary>Při příštím výběru se strom nejdřív obnoví (nastavuje modul po změnách mimo strom).</summary>
        public bool PrenacteniStromu;
        /// <summary>Text nebo poloha uzlu se uložením změnily.</summary>
        public bool NodeChangedFlag;
        /// <summary>Uzel, na který se táhne (drag &amp; drop do stromu).</summary>
        public TreeNode UzelDragu;
        #endregion

        public RozpocetStrom()
        {
            InitializeComponent();
            treeViewDelegate = new TreeViewDelegate(Add);
            BeforeExpand += new TreeViewCancelEventHandler(TreeViewBeforeExpand);
            BeforeSelect += new TreeViewCancelEventHandler(TreeViewBeforeSelect);
            AfterSelect += new TreeViewEventHandler(TreeViewAfterSelect);
            KeyDown += new KeyEventHandler(TreeViewKeyDown);
            MouseDown += new MouseEventHandler(TreeViewMouseDown);
            MouseClick += new MouseEventHandler(RozpocetStrom_MouseClick);
            DrawNode += new DrawTreeNodeEventHandler(RozpocetStrom_DrawNode);
            Resize += new EventHandler(RozpocetStrom_Resize);
            ikony = new Image[] { NakresliVlajku(Color.Red), NakresliVlajku(Color.Orange), NakresliVlajku(Color.Green) };
        }

        /// <summary>Malá vlajka dané barvy: značka druhu položky (PriradIkonu); prostředky modulu takový obrázek nenesou.</summary>
        private static Image NakresliVlajku(Color barva)
        {
            Bitmap bmp = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.FillRectangle(new SolidBrush(barva), 2, 1, 7, 5);
                g.DrawLine(Pens.Black, 1, 0, 1, 9);
            }
            return bmp;
        }

        /// <summary>Spojí strom s modulem, který ho nese (dotazy před uložením, seznam, harmonogram).</summary>
        public void SetmodulRozpocetControlRef(modulRozpocetControl mrcref)
        {
            _modulRozpocetControlRef = mrcref;
        }

        #region Stavba stromu
        /// <summary>
        /// Postaví strom aktuální varianty: kořen (varianta) s nenačtenou větví, kterou rozbalení načte.
        /// Řazení položek (podle pořadových čísel nebo značek) a zobrazení bez stavebních dílů bere z varianty.
        /// </summary>
        public void VytvorStrom()
        {
            IRstrom var = (IRstrom)AktualniV.Varianta.IVar;
            object setrideni = var.VratVlastnost("typ_setrideni_rozpocty");
            radit_podle_por_cisel = setrideni != null && setrideni != DBNull.Value && Convert.ToBoolean(setrideni);
            ZobrazeniBezSD = SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(var.KodVety);
            NactiPrava();

            BeginUpdate();
            try
            {
                Nodes.Clear();
                TreeNode koren = Nodes.Add(var.VratPopisUzlu());
                koren.NodeFont = new Font(Font, FontStyle.Bold);
                koren.Tag = new Uzel(var.KodVety, var.KodRStrom, var.KodPredchudceRStrom, TYP_UZLU.Zakazka);
                koren.Nodes.Add("×");
                koren.Expand();
                SelectedNode = koren;
            }
            finally
            {
                EndUpdate();
            }
            UpdateToolBarButtonStates();
        }

        /// <summary>Zastaví obnovu a vyprázdní strom.</summary>
        public void ZrusStrom()
        {
            UzavriRefreshThread();
            BeginUpdate();
            Nodes.Clear();
            EndUpdate();
        }

        /// <summary>
        /// Načte strom znovu ze serveru a vrátí ho do stavu před obnovou: rozbalené větve a vybraný uzel
        /// (StromKonfiguraceR), pak obnoví seznam a údaje.
        /// </summary>
        public void RefresniStrom()
        {
            StromKonfiguraceR konfigurace = new StromKonfiguraceR();
            if (Nodes.Count > 0)
                konfigurace.Sestav(this);
            bool blokovano = BlokovaniSelectu;
            BlokovaniSelectu = true;
            try
            {
                ZrusStrom();
                VytvorStrom();
                konfigurace.ExpandujStrom(this);
                konfigurace.NajdiAVyberNaposledyVybranouPolozku(this);
            }
            finally
            {
                BlokovaniSelectu = blokovano;
            }
            AktualizujGridAUdaje();
        }

        /// <summary>Práva aktuálního uživatele zakládat, měnit a mazat objekty a stavební díly s položkami.</summary>
        private void NactiPrava()
        {
            ISecurity sec = SdileneObjekty.ModulASPESpravce as ISecurity;
            string rezim = SdileneObjekty.GetAppConfigSettings("rezim");
            pravoObjNew = sec.RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_OBJ_new", rezim);
            pravoObjEdit = sec.RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_OBJ_edit", rezim);
            pravoObjDel = sec.RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_OBJ_del", rezim);
            pravoSDaPRNew = sec.RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_SD_PR_new", rezim);
            pravoSDaPREdit = sec.RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_SD_PR_edit", rezim);
            pravoSDaPRDel = sec.RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_SD_PR_del", rezim);
        }

        /// <summary>
        /// Index, na který patří uzel s textem text mezi uzly nodes (ten sám v nich ještě je), aby zůstaly seřazené:
        /// při řazení podle pořadových čísel rozhoduje číslo v závorce na začátku, jinak text. novy: uzel je nový
        /// (stojí na konci), jinak už mezi nodes stojí na svém starém místě; ani jeden se nepočítá.
        /// </summary>
        public static int PridejUzelSAbecednimPoradim(TreeNodeCollection nodes, string text, bool novy)
        {
            int index = 0;
            bool vlastniPreskocen = false;
            foreach (TreeNode tn in nodes)
            {
                if (!vlastniPreskocen && tn.Text == text)
                {
                    vlastniPreskocen = true;
                    continue;
                }
                if (PorovnejPopisy(tn.Text, text) <= 0)
                    index++;
            }
            return index;
        }

        /// <summary>Řazení bez příznaku nového uzlu: uzel už mezi nodes stojí.</summary>
        public static int PridejUzelSAbecednimPoradim(TreeNodeCollection nodes, string text)
        {
            return PridejUzelSAbecednimPoradim(nodes, text, false);
        }

        /// <summary>Řazení při zobrazení bez stavebních dílů (bezSD): položky stojí přímo pod objektem, řadí se stejně.</summary>
        public static int PridejUzelSAbecednimPoradim(TreeNodeCollection nodes, string text, bool novy, bool bezSD)
        {
            return PridejUzelSAbecednimPoradim(nodes, text, novy);
        }

        /// <summary>
        /// Značka druhu položky (ImageIndex 1 položka rozpočtu, 2 milník, 3 dodatek), kterou RozpocetStrom_DrawNode
        /// kreslí z ikony[ImageIndex - 1]; ostatní uzly (varianta, objekt, stavební díl) značku nemají a barví se podle typu.
        /// </summary>
        private void PriradIkonu(TreeNode tn, TYP_UZLU typ)
        {
            int index = 0;
            if (typ == TYP_UZLU.PolozkaRozpoctu)
                index = 1;
            else if (typ == TYP_UZLU.Milnik)
                index = 2;
            else if (typ == TYP_UZLU.Dodatek)
                index = 3;
            tn.ImageIndex = tn.SelectedImageIndex = index;
        }

        /// <summary>Porovná popisy uzlů: "(n)…" podle čísla n, jinak řetězcově bez ohledu na velikost písmen.</summary>
        public static int PorovnejPopisy(string a, string b)
        {
            int na, nb;
            if (radit_podle_por_cisel && CisloVZavorce(a, out na) && CisloVZavorce(b, out nb) && na != nb)
                return na.CompareTo(nb);
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool CisloVZavorce(string s, out int cislo)
        {
            cislo = 0;
            int konec = s == null ? -1 : s.IndexOf(')');
            return s != null && s.StartsWith("(") && konec > 1 && int.TryParse(s.Substring(1, konec - 1), out cislo);
        }

        /// <summary>Vybere načtený uzel s daným kódem věty (Uzel.Kod); vrací, zda ho našel.</summary>
        public bool NajdiAVyberPolozku(int kod)
        {
            TreeNode tn = NajdiUzel(Nodes, kod);
            if (tn == null)
                return false;
            tn.EnsureVisible();
            SelectedNode = tn;
            return true;
        }

        private static TreeNode NajdiUzel(TreeNodeCollection uzly, int kod)
        {
            foreach (TreeNode tn in uzly)
            {
                Uzel u = tn.Tag as Uzel;
                if (u != null && u.Kod == kod)
                    return tn;
                TreeNode nalezeny = NajdiUzel(tn.Nodes, kod);
                if (nalezeny != null)
                    return nalezeny;
            }
            return null;
        }
        #endregion

        #region Vybraný uzel
        /// <summary>Tag vybraného uzlu (null bez výběru).</summary>
        public Uzel VybranyUzel()
        {
            return SelectedNode == null ? null : SelectedNode.Tag as Uzel;
        }

        /// <summary>Popis vybraného uzlu pro hlášení (text uzlu bez mezer na konci).</summary>
        public string VratPopisVybranehoUzlu()
        {
            return SelectedNode == null ? string.Empty : SelectedNode.Text.Trim();
        }

        /// <summary>
        /// Prvek serveru za vybraným uzlem: kořen je varianta, uložený uzel se hledá podle kódu v r_strom a předchůdce;
        /// nový (neuložený) uzel prvek nemá.
        /// </summary>
        public IPrvek VybranyUzelJakoIPrvek()
        {
            Uzel u = VybranyUzel();
            if (u == null)
                return null;
            if (SelectedNode.Parent == null)
                return AktualniV.Varianta.IVar;
            if (u.KodRStrom == ConstDef.NOVAPOLOZKA)
                return null;
            return AktualniV.Varianta.IVar.VratIPrvek(u.KodRStrom, u.KodPredchudceRStrom);
        }
        #endregion

        #region Seznam a údaje
        /// <summary>Pošle seznamu (OnAktualizujGrid) uzly, které strom právě ukazuje, od horního.</summary>
        public void AktualizujGrid()
        {
            if (OnAktualizujGrid == null || TopNode == null)
                return;
            ArrayList viditelne = new ArrayList();
            TreeNode tn = TopNode;
            for (int i = 0; i <= VisibleCount && tn != null; i++)
            {
                viditelne.Add(tn);
                tn = tn.NextVisibleNode;
            }
            OnAktualizujGrid(this, viditelne);
        }

        /// <summary>Ohlásí změnu výběru (řádek vybraného uzlu mezi viditelnými) panelům údajů.</summary>
        public void AktualizujZmenuVybrane()
        {
            if (OnAktualizujZmenuVybrane != null && SelectedNode != null)
                OnAktualizujZmenuVybrane(this, SelectedRowIndexVisible());
        }

        public void AktualizujGridAUdaje()
        {
            AktualizujGrid();
            AktualizujZmenuVybrane();
        }
        #endregion

        #region Lišta a příkazy
        /// <summary>Uloží údaje vybraného uzlu (příkaz Uložit v menu a na liště).</summary>
        private void OnUlozitPolozkuStromu(object sender, EventArgs e)
        {
            UlozeniAktUzlu(DialogResult.Yes);
            UpdateToolBarButtonStates();
        }

        /// <summary>Smaže vybraný uzel (a vybrané v seznamu) přes modul (OnSmazPrvky).</summary>
        private void OnSmazatPolozkuStromu(object sender, EventArgs e)
        {
            if (SelectedNode == null || SelectedNode.Parent == null)
                return;
            if (OnSmazPrvky != null)
                OnSmazPrvky(this);
            UpdateToolBarButtonStates();
        }

        /// <summary>Povolí tlačítka lišty podle vybraného uzlu a práv: pohyb po stromu, uložení, mazání.</summary>
        public void UpdateToolBarButtonStates()
        {
            if (SdileneObjekty.AppToolBar == null)
                return;
            TreeNode tn = SelectedNode;
            Uzel u = tn == null ? null : tn.Tag as Uzel;
            bool zapis = modulAspe.GlobalObj.PravoZapisu && _modulRozpocetControlRef != null && _modulRozpocetControlRef.Var_pravo_zapisu;
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.NasledujiciUroven, tn != null && tn.NextVisibleNode != null);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.PredchoziUroven, tn != null && tn.PrevVisibleNode != null);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.StejnyParent, tn != null && tn.Parent != null && tn.Parent.FirstNode != tn);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.DalsiParent, tn != null && tn.Parent != null && tn.Parent.LastNode != tn);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Ulozit, u != null && zapis);
            bool mazat = false;
            if (u != null && tn.Parent != null && u.Kod != ConstDef.NOVAPOLOZKA)
                mazat = zapis && (u.TypUzlu == TYP_UZLU.Objekt ? pravoObjDel : pravoSDaPRDel);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Edit_Remove, mazat);
        }

        /// <summary>
        /// Klik na liště: pohyb po stromu, uložení, mazání; příkazy nabídek (Akce, Nástroje, …) nesou v Tag jméno akce
        /// (VolbaMenuGlobAkce), nabídka Nový nese TagMenu zakládaného uzlu.
        /// </summary>
        public void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            if (!Visible || Nodes.Count == 0)
                return;
            switch (tbbc.Button)
            {
                case ToolBarButton.NasledujiciUroven:
                case ToolBarButton.PredchoziUroven:
                case ToolBarButton.StejnyParent:
                case ToolBarButton.DalsiParent:
                    if (SelectedNode != null)
                        PohybPoStromu(tbbc.Button);
                    break;
                case ToolBarButton.Ulozit:
                    OnUlozitPolozkuStromu(sender, EventArgs.Empty);
                    break;
                case ToolBarButton.Edit_Remove:
                    OnSmazatPolozkuStromu(sender, EventArgs.Empty);
                    break;
                default:
                    if (tbbc.Tag is TagMenu)
                    {
                        TagMenu tm = (TagMenu)tbbc.Tag;
                        ZalozNovouSUdanimTypu(tm.zdrojovyNode, tm.dodatkem ? TYP_UZLU.Dodatek : tm.zakladanyTypUzlu);
                    }
                    else if (tbbc.Tag is string)
                        VolbaMenuGlobAkce(tbbc.Tag, sender);
                    break;
            }
        }

        /// <summary>
        /// Nastaví průměrné ceny položek varianty (modul rozpočtu serveru) ve vlákně s oknem průběhu;
        /// PrumerneCenyHotovo říká volajícímu, zda doběhlo.
        /// </summary>
        private void NastPrumCenPolozek()
        {
            if (MessageBox.Show(StringResource.GetString("strPrumerCenPol") + "?", "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                PrumerneCenyHotovo = false;
                return;
            }
            hlaska_progres = StringResource.GetString("strPrumerCenPol");
            hlaska_hotovo = StringResource.GetString("strPrumerCenPol");
            int kodVarRStrom = ((IRstrom)AktualniV.Varianta.IVar).KodRStrom;
            PrumerneCenyHotovo = false;
            ObecnyThread vypocet = new ObecnyThread(CallContext.GetData("ASPE"));
            vypocet.OnOperaceProved += delegate (object context, object status)
            {
                CallContext.SetData("ASPE", context);
                bool povedlo = false;
                try
                {
                    ImodulRozpocet imr = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
                    imr.NastaveniPrumCenyPolozek(kodVarRStrom);
                    SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
                    povedlo = true;
                }
                finally
                {
                    BeginInvoke(new Action<object, bool>(ts_OnOperaceHotova), null, povedlo);
                }
            };
            ProgressWindow progress = new ProgressWindow();
            progress.InfiniteMode = true;
            new Thread(new ThreadStart(vypocet.Starter)).Start();
            ThreadPool.QueueUserWorkItem(DoSomeWork, progress);
            progress.ShowDialog(this);
        }
        #endregion

        #region Přenosy dat (menu Přenos dat)
        /// <summary>Export rozpočtu do SAP (průvodce frmExportSap nad aktuální variantou).</summary>
        private void ExportDoSAPu()
        {
            using (sap.frmExportSap frm = new sap.frmExportSap())
            {
                frm.Init(AktualniV.Varianta.IVar);
                frm.ShowDialog();
            }
        }

        /// <summary>Export rozpočtu do AUER (Excel, ExportAuerExcel).</summary>
        private void ExportDoAUER()
        {
            using (in_ex.ExportAuerExcel frm = new in_ex.ExportAuerExcel(AktualniV.Varianta.IVar))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>Nákladové objekty varianty a jejich vazby na technologické objekty a položky (frmVazbyNO_SAP).</summary>
        private void nakladoveObjekty()
        {
            using (sap.frmVazbyNO_SAP frm = new sap.frmVazbyNO_SAP())
            {
                frm.MyInit(AktualniV.Varianta.IVar, ((IRstrom)AktualniV.Varianta.IVar).KodRStrom);
                frm.ShowDialog();
            }
            RefresniStrom();
        }

        /// <summary>Import ZBV z Excelu do aktuální varianty (univerzální import v režimu ZBV).</summary>
        private void ImportExcelZBV()
        {
            string[] zakazka = AktualniV.Varianta.IVar.znackaNazevZakazky(AktualniV.Varianta.IVar.KodVety);
            using (AspeClient.modulAspe.ImportRozpoctu.frmUniversalImportExcel frm = new AspeClient.modulAspe.ImportRozpoctu.frmUniversalImportExcel())
            {
                frm.ImportZBV = true;
                frm.KodVarianty = AktualniV.Varianta.IVar.KodVety;
                frm.ZnackaStavby = zakazka[0];
                frm.NazevStavby = zakazka[1];
                if (frm.ObecnyImportZrusen)
                    return;
                frm.ShowDialog();
            }
            RefresniStrom();
        }

        /// <summary>Import materiálů a subdodávek SAP (v_hmoty_sap, v_subdodavky_sap) z textového souboru (InsertData).</summary>
        private void ImportSAPMaterialu()
        {
            using (SAP.InsertData frm = new SAP.InsertData())
            {
                frm.ShowDialog();
            }
        }
        #endregion
    }
}
