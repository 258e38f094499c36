using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulRealizace.Dodatky;
using AspeClient.SdileneCtrls.MR;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
using NodeType = AspeSdilene.Enums.TYP_UZLU;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.modulZBV
{
    /// <summary>
    /// Filtr stromu ZBV (akce FiltrVse, FiltrNove, FiltrZmena, FiltrZmenaANove nabídky Akce): všechny položky,
    /// jen nové (založené dodatkem), jen změněné dodatkem, nebo nové i změněné. Strom
    /// (stromZBV.treeView_BeforeExpand) podle něj připojuje větve.
    /// </summary>
    public class FiltrZBV
    {
        private int _vyber;

        /// <summary>0 vše, 1 nové, 2 změněné, 3 změněné a nové.</summary>
        public int Vyber
        {
            get { return _vyber; }
            set { _vyber = value < 0 || value > 3 ? 0 : value; }
        }

        public bool Vse { get { return _vyber == 0; } }

        public bool Nove { get { return _vyber == 1; } }

        public bool Zmena { get { return _vyber == 2; } }

        public bool ZmenaANove { get { return _vyber == 3; } }
    }

    /// <summary>
    /// Modul ZBV (záložka Dodatky): vlevo strom dodatků ZBV varianty (stromZBV), vpravo záložky údaje (panely
    /// stromu), seznam (XGrid se zdrojem dat modulu Realizace, jako u dodatků realizace), synchronizovaný seznam
    /// (řádky viditelné ve stromu) a dokumenty; nabídka Akce panelu nástrojů nese akce modulu (SeznamAkciZBV):
    /// filtr stromu, domeřku a export ZBV. Napsáno podle volání AppForm (vytvoření, StartModul s kódem varianty,
    /// licence rozpočtu ji přihlašuje AppForm), stromu stromZBV a SeznamAkciZBV (jinde ve stromu není).
    /// </summary>
    public class modulZBVControl : AspeControl, IAspeModul
    {
        public stromZBV stromZBV1;

        public TabPage tabPageVpravo_Udaje;
        public TabPage tabPageVpravo_Seznam;
        public TabPage tabPageSynchroSeznamGrid;
        public TabPage tabPageDokumenty;

        public XGrid xGrid1;
        public AspeClient.SdileneCtrls.Dokumenty.ctrlDokumenty ctrlDokumenty1;

        /// <summary>Synchronizovaný seznam (řádky viditelné ve stromu), vzniká při prvním přepnutí na jeho záložku.</summary>
        public SynchroSeznamZBV SynchroSeznam;

        /// <summary>Otevřená varianta (kód varianty z AppForm).</summary>
        public IVarianta Varianta;

        private ImodulRealizace modulRealizace;
        private Ixgrid igrid;
        private int kodVarianty;
        private AspeBaseTabControl tabControlModulu;

        public readonly FiltrZBV _FiltrZBV = new FiltrZBV();

        /// <summary>Dodatek byl změněn (uložen, smazán): seznam se načte znovu, i když je vybrán řádek ve stejném rodiči.</summary>
        public bool _ZmenaDod;

        /// <summary>Ve stromu se zobrazují stavební díly (položky pod nimi), ne jen objekty.</summary>
        public bool _ZobrazovatSD = true;

        /// <summary>Je zapnuto rozvazování dodatku (seznam dodatku podle zvoleného uzlu rozvázání).</summary>
        public bool isRozvazani;

        /// <summary>Zakládá se ze synchronizovaného seznamu (strom pak neukládá při přepnutí záložky).</summary>
        public bool priznakZakladaniZeSynchra;

        /// <summary>Data nově zakládaného dodatku (ImodulRozpocet.ZalozDodatek), než je panel dodatku převezme.</summary>
        public DataSet novyDod;

        public modulZBVControl()
        {
            stromZBV1 = new stromZBV();
            stromZBV1.Dock = DockStyle.Fill;
            stromZBV1.ParentControl = this;

            LevyPanel.Controls.Add(stromZBV1);

            xGrid1 = new XGrid();
            xGrid1.Dock = DockStyle.Fill;
            ctrlDokumenty1 = new AspeClient.SdileneCtrls.Dokumenty.ctrlDokumenty();
            ctrlDokumenty1.Dock = DockStyle.Fill;
            ctrlDokumenty1.Name = "ctrlDokumenty1";

            tabPageVpravo_Udaje = new TabPage("Údaje") { Name = "tabPageVpravo_Udaje" };
            tabPageVpravo_Seznam = new TabPage("Seznam") { Name = "tabPageVpravo_Seznam" };
            tabPageSynchroSeznamGrid = new TabPage("Synchronizovaný seznam") { Name = "tabPageSynchroSeznamGrid" };
            tabPageDokumenty = new TabPage("Dokumenty") { Name = "tabPageDokumenty" };
            tabPageVpravo_Seznam.Controls.Add(xGrid1);
            tabPageDokumenty.Controls.Add(ctrlDokumenty1);
            tcPravy.TabPages.AddRange(new[] { tabPageVpravo_Udaje, tabPageVpravo_Seznam, tabPageSynchroSeznamGrid, tabPageDokumenty });
            Name = "modulZBVControl";
        }

        public override TYP_MODULU TypModulu
        {
            get { return TYP_MODULU.ZBV; }
        }

        #region start a konec modulu

        /// <summary>Otevře variantu (kód varianty), nastaví práva zápisu a naplní strom.</summary>
        public bool StartModul(object param)
        {
            kodVarianty = (int)param;
            modulRealizace = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
            Varianta = modulRealizace.OtevriVariantu(kodVarianty);
            Rozpocet.AktualniV.Varianta = new Rozpocet.AktualniV(Varianta);

            string rezim = System.Configuration.ConfigurationSettings.AppSettings["rezim"];
            modulAspe.GlobalObj.PravoZapisu = Varianta.PravoAktualnihoUzivaka_Zapis
                && ((ISecurity)SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_edit", rezim);
            modulAspe.GlobalObj.PravoHlaska = StringResource.GetString("strLawWrite");

            _FiltrZBV.Vyber = 0;
            naplnStrom(true);
            stromZBV1.PrectiCfgStromu();

            tabControlModulu = TabControlHlavni ?? tcPravy;
            tabControlModulu.SelectedIndexChanged += TabControlHlavni_SelectedIndexChanged;
            SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent += OnToolBarButtonClicked;
            SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent += OnToolBarButtonMenuExpanding;
            AppToolBarButton_Update();
            return true;
        }

        /// <summary>Uloží rozpracované údaje a rozbalení stromu, uvolní variantu, modul Realizace a licenci rozpočtu.</summary>
        public void StopModul()
        {
            SdileneObjekty.AppToolBar.OnToolBarButtonClickedEvent -= OnToolBarButtonClicked;
            SdileneObjekty.AppToolBar.OnToolBarButtonMenuExpandingEvent -= OnToolBarButtonMenuExpanding;
            if (tabControlModulu != null)
                tabControlModulu.SelectedIndexChanged -= TabControlHlavni_SelectedIndexChanged;
            tabControlModulu = null;

            if (Varianta != null)
            {
                stromZBV1.SaveComponent(true);
                stromZBV1.UlozCfgStromu();
            }
            stromZBV1.Strom.Nodes.Clear();
            tabPageVpravo_Udaje.Controls.Clear();

            Varianta = null;
            igrid = null;
            novyDod = null;
            Rozpocet.AktualniV.Varianta = null;
            if (modulRealizace != null)
                SdileneObjekty.ModulASPESpravce.UvolniModulRealizace();
            modulRealizace = null;
            ((ILicence)SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(ModulyHWKlice.RozpocetBezKalkulace);
        }

        public override int VybranaZalozkaVpravo
        {
            get { return 0; }
        }

        public override IPrvek Aktualni_IPrvek()
        {
            return VybranyUzelJakoIPrvek();
        }

        #endregion

        #region strom

        /// <summary>
        /// Založí kořen stromu (varianta ZBV) s prázdným podřízeným uzlem, který se při rozbalení nahradí
        /// následníky (nasledniciStromZBV); rozbalit = rovnou rozbalit a vybrat kořen.
        /// </summary>
        public void naplnStrom(bool rozbalit)
        {
            TreeView strom = stromZBV1.Strom;
            strom.Nodes.Clear();
            stromZBV1.ZnackaStrom = Convert.ToString(Varianta.VratVlastnost("znacka")).Trim();
            stromZBV1.NazevStrom = Convert.ToString(Varianta.VratVlastnost("nazev")).Trim();

            TreeNode koren = new TreeNode(Varianta.VratPopisDoStromu());
            koren.Tag = new Znacka(Varianta.KodVety, Varianta.KodRStrom, Varianta.KodPredchudceRStrom, NodeType.ZAKAZZBV);
            koren.Nodes.Add("");
            strom.Nodes.Add(koren);
            if (rozbalit)
            {
                koren.Expand();
                strom.SelectedNode = koren;
            }
        }

        /// <summary>
        /// Rozbalí pod uzlem koren (a koren sám) uzly, které byly rozbalené před znovunačtením stromu (expandovane:
        /// uzly starého stromu); shodu dává kód r_strom a kód předchůdce.
        /// </summary>
        public void expandujRekurzivne(TreeNode koren, ArrayList expandovane)
        {
            if (koren == null || expandovane == null)
                return;
            if (!koren.IsExpanded && JeMezi(koren, expandovane))
                koren.Expand();
            if (!koren.IsExpanded)
                return;
            foreach (TreeNode s in koren.Nodes)
            {
                if (JeMezi(s, expandovane))
                {
                    s.Expand();
                    expandujRekurzivne(s, expandovane);
                }
            }
        }

        private static bool JeMezi(TreeNode uzel, ArrayList uzly)
        {
            int[] kody = KodyUzlu(uzel);
            if (kody == null)
                return false;
            foreach (TreeNode t in uzly)
            {
                int[] k = KodyUzlu(t);
                if (k != null && k[0] == kody[0] && k[1] == kody[1])
                    return true;
            }
            return false;
        }

        /// <summary>Kód r_strom a kód předchůdce uzlu (jmenovka Znacka nebo Uzel), jinak null.</summary>
        private static int[] KodyUzlu(TreeNode uzel)
        {
            if (uzel.Tag is Znacka)
                return new[] { (uzel.Tag as Znacka)._KodRStrom, (uzel.Tag as Znacka)._KodPredchRStrom };
            if (uzel.Tag is Rozpocet.Uzel)
                return new[] { (uzel.Tag as Rozpocet.Uzel).KodRStrom, (uzel.Tag as Rozpocet.Uzel).KodPredchudceRStrom };
            return null;
        }

        /// <summary>Znovu načte strom se stejně rozbalenými uzly a vybere uzel se stejným kódem r_strom (jinak kořen).</summary>
        public void Aktualizovat()
        {
            TreeView strom = stromZBV1.Strom;
            ArrayList expandovane = new ArrayList();
            foreach (TreeNode t in stromZBV1.VytvorSeznamVsechUzlu())
                if (t.IsExpanded)
                    expandovane.Add(t);
            int[] vybrany = strom.SelectedNode == null ? null : KodyUzlu(strom.SelectedNode);

            naplnStrom(false);
            TreeNode koren = strom.Nodes[0];
            expandujRekurzivne(koren, expandovane);
            strom.SelectedNode = NajdiUzel(koren, vybrany) ?? koren;
            _ZmenaDod = true;
        }

        private static TreeNode NajdiUzel(TreeNode uzel, int[] kody)
        {
            if (kody == null)
                return null;
            int[] k = KodyUzlu(uzel);
            if (k != null && k[0] == kody[0] && k[1] == kody[1])
                return uzel;
            foreach (TreeNode s in uzel.Nodes)
            {
                TreeNode n = NajdiUzel(s, kody);
                if (n != null)
                    return n;
            }
            return null;
        }

        /// <summary>Navazující položka: položka, jejímž rodičem je opět položka (založená k ní).</summary>
        public static bool JeToNavazujiciPolozka(TreeNode uzel)
        {
            return uzel != null && uzel.Parent != null && uzel.Tag is Znacka && uzel.Parent.Tag is Znacka
                && (uzel.Tag as Znacka)._Typ == NodeType.TYP_UZLU_POLOZKA
                && (uzel.Parent.Tag as Znacka)._Typ == NodeType.TYP_UZLU_POLOZKA;
        }

        /// <summary>Prvek serveru vybraného uzlu (pro kontrolu před mazáním), nebo null.</summary>
        public IPrvek VybranyUzelJakoIPrvek()
        {
            TreeNode uzel = stromZBV1.Strom.SelectedNode;
            if (uzel == null || Varianta == null)
                return null;
            int[] kody = KodyUzlu(uzel);
            if (kody == null || kody[0] <= 0)
                return null;
            return Varianta.PrvekSpecif(kody[0], kody[1]);
        }

        #endregion

        #region dodatky

        /// <summary>Dodatek lze zakládat pod uzlem s právem zápisu do varianty (uzel je už uložen).</summary>
        public bool ZkontrolujZakladaniDodatku(TreeNode uzel)
        {
            return modulAspe.GlobalObj.PravoZapisu && uzel != null && uzel.Tag is Znacka && (uzel.Tag as Znacka)._KodRStrom > 0;
        }

        /// <summary>
        /// Připraví nový dodatek typu typ pod vybraným uzlem (ImodulRozpocet.ZalozDodatek): ve stromu vznikne jeho
        /// neuložený uzel a vybere se na záložce údajů, panel dodatku převezme novyDod; uloží ho SaveComponent stromu.
        /// </summary>
        public void VytvorDodatek(TYP_DODATKU typ)
        {
            TreeNode uzel = stromZBV1.Strom.SelectedNode;
            if (uzel == null || !(uzel.Tag is Znacka))
                return;
            if (!modulAspe.GlobalObj.PravoZapisu)
            {
                MessageBox.Show(modulAspe.GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Znacka tg = uzel.Tag as Znacka;
            if (tg._Typ == NodeType.DODATEK && uzel.Parent != null)
            {
                uzel = uzel.Parent;
                tg = uzel.Tag as Znacka;
            }

            ImodulRozpocet mr = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
            try
            {
                novyDod = mr.ZalozDodatek((int)typ, tg._KodRStrom);
            }
            finally
            {
                SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
            }

            stromZBV1.zakladamNovyDod = true;
            try
            {
                uzel.Expand();
                TreeNode novy = new TreeNode(StringResource.GetString("strNovZBV"));
                novy.Tag = new Znacka(Rozpocet.ConstDef.NOVAPOLOZKA, Rozpocet.ConstDef.NOVAPOLOZKA, tg._KodRStrom, NodeType.DODATEK);
                uzel.Nodes.Insert(0, novy);
                TabControlHlavni.SelectedTab = tabPageVpravo_Udaje;
                stromZBV1.Strom.SelectedNode = novy;
            }
            finally
            {
                stromZBV1.zakladamNovyDod = false;
                novyDod = null;
            }
        }

        /// <summary>
        /// Smaže vybraný dodatek (neuložený jen odebere ze stromu); dodatek čerpaný zjišťovacími protokoly smazat
        /// nelze (VratPocetZPDodatku).
        /// </summary>
        public void SmazUzel()
        {
            TreeNode uzel = stromZBV1.Strom.SelectedNode;
            if (uzel == null || !(uzel.Tag is Znacka) || uzel.Parent == null)
                return;
            if (!modulAspe.GlobalObj.PravoZapisu)
            {
                MessageBox.Show(modulAspe.GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Znacka zn = uzel.Tag as Znacka;
            TreeNode rodic = uzel.Parent;
            if (zn._Kod > 0)
            {
                using (SdileneCtrls.Mazani mz = new SdileneCtrls.Mazani(uzel.Text, false, TabControlHlavni.SelectedTab == tabPageVpravo_Udaje))
                {
                    mz.ShowDialog(this);
                    if (!mz.smazat)
                        return;
                }
                if (Varianta.VratPocetZPDodatku(zn._Kod) != 0)
                {
                    MessageBox.Show(StringResource.GetString("strNejdeSmazatZBV"), StringResource.GetString("strASPE"));
                    return;
                }
                Varianta.VratDodatek(zn._KodRStrom, zn._KodPredchRStrom).SmazPrvek();
            }
            stromZBV1.Strom.SelectedNode = rodic;
            uzel.Remove();
            rodic.Collapse();
            rodic.Expand();
            _ZmenaDod = true;
        }

        /// <summary>Uzel rozvázání dodatku: nastaví rozvazování podle vybraného uzlu (dodatek).</summary>
        public void NastavRozvazaniDod()
        {
            TreeNode uzel = stromZBV1.Strom.SelectedNode;
            isRozvazani = uzel != null && uzel.Tag is Znacka && (uzel.Tag as Znacka)._Typ == NodeType.DODATEK;
        }

        /// <summary>Kód r_strom uzlu, pod nímž se seznam dodatku rozvazuje: rodič vybraného dodatku (jinak uzel sám).</summary>
        public int VratKodRozvazaniDod()
        {
            NastavRozvazaniDod();
            TreeNode uzel = stromZBV1.Strom.SelectedNode;
            if (uzel == null)
                return -1;
            TreeNode nad = uzel.Parent ?? uzel;
            int[] kody = KodyUzlu(nad);
            return kody == null ? -1 : kody[0];
        }

        #endregion

        #region seznam a záložky

        /// <summary>
        /// Připojí seznam (XGrid) ke zdroji dat modulu Realizace pro typ uzlu a filtrační hodnoty a vybere řádek
        /// iAktualniKod.
        /// </summary>
        public void ZajistiAlokaciDatovehoInterfaceProXGrid(NodeType typ_uzlu, object[] poleFiltracnichHodnot, int iAktualniKod)
        {
            igrid = modulRealizace.VratIModifiedXGridRealizace(typ_uzlu, poleFiltracnichHodnot);
            modulRealizace.NastavProFiltrovani(typ_uzlu, poleFiltracnichHodnot, igrid);
            xGrid1.NastavArgumenty(igrid, modulRealizace.VratJmenoKonfigurace(typ_uzlu, poleFiltracnichHodnot));
            xGrid1.KodVybranehoRadku = iAktualniKod;
            xGrid1.Visible = true;
            _ZmenaDod = false;
        }

        /// <summary>Vybere v synchronizovaném seznamu řádek s pořadím viditelného uzlu stromu.</summary>
        public void nastavSelectSynchro(int index)
        {
            if (SynchroSeznam != null)
                SynchroSeznam.VyberRadek(index);
        }

        /// <summary>Tlačítka panelu podle vybraného uzlu a práva zápisu.</summary>
        public void AppToolBarButton_Update()
        {
            TreeNode uzel = stromZBV1.Strom.SelectedNode;
            bool zapis = modulAspe.GlobalObj.PravoZapisu;
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.TLACITKO_ULOZIT, zapis && uzel != null);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.TLACITKO_ODSTRANIT,
                zapis && uzel != null && uzel.Tag is Znacka && (uzel.Tag as Znacka)._Typ == NodeType.DODATEK);
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.TLACITKO_PREKRESLIT_STROM, Varianta != null);
        }

        /// <summary>Nabídka Akce: filtr stromu (zaškrtnutý ten, který platí), domeřka a export ZBV.</summary>
        private void OnToolBarButtonMenuExpanding(object sender, ToolBarButtonMenuEventArgs tbbc)
        {
            if (tbbc.Button != ToolBarButton.TLACITKO_MENU_AKCE || Varianta == null)
                return;
            PridejAkci(tbbc, "strFiltrZBVVse", SeznamAkciZBV.FiltrVse, true, _FiltrZBV.Vse);
            PridejAkci(tbbc, "strFiltrZBVNove", SeznamAkciZBV.FiltrNove, true, _FiltrZBV.Nove);
            PridejAkci(tbbc, "strFiltrZBVZmena", SeznamAkciZBV.FiltrZmena, true, _FiltrZBV.Zmena);
            PridejAkci(tbbc, "strFiltrZBVZmenaANove", SeznamAkciZBV.FiltrZmenaANove, true, _FiltrZBV.ZmenaANove);
            PridejAkci(tbbc, "strDomerkaZBV", SeznamAkciZBV.DomerkaZBV, modulAspe.GlobalObj.PravoZapisu, false);
            PridejAkci(tbbc, "strExportZBV", SeznamAkciZBV.ExportZBV, true, false);
            PridejAkci(tbbc, "strXC4", SeznamAkciZBV.ExportZBVXC4, true, false);
            PridejAkci(tbbc, "strXDCExp", SeznamAkciZBV.ExportZBVXDC, true, false);
        }

        private static void PridejAkci(ToolBarButtonMenuEventArgs tbbc, string text, SeznamAkciZBV akce, bool povoleno, bool zaskrtnuto)
        {
            ToolBarButtonCommand prikaz = new ToolBarButtonCommand(StringResource.GetString(text) ?? text, akce);
            prikaz.Enabled = povoleno;
            prikaz.Checked = zaskrtnuto;
            tbbc.AddCommand(prikaz);
        }

        /// <summary>Akce modulu (SeznamAkciZBV v Tag příkazu nabídky).</summary>
        private void ProvedAkci(SeznamAkciZBV akce)
        {
            switch (akce)
            {
                case SeznamAkciZBV.FiltrVse:
                case SeznamAkciZBV.FiltrNove:
                case SeznamAkciZBV.FiltrZmena:
                case SeznamAkciZBV.FiltrZmenaANove:
                    int vyber = akce == SeznamAkciZBV.FiltrNove ? 1 : akce == SeznamAkciZBV.FiltrZmena ? 2 : akce == SeznamAkciZBV.FiltrZmenaANove ? 3 : 0;
                    if (vyber != _FiltrZBV.Vyber && !stromZBV1.SaveComponent(true))
                    {
                        _FiltrZBV.Vyber = vyber;
                        Aktualizovat();
                    }
                    break;
                case SeznamAkciZBV.DomerkaZBV:
                    using (Akce.frmDomerkaZBV frm = new Akce.frmDomerkaZBV(Varianta))
                    {
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            Aktualizovat();
                    }
                    break;
                case SeznamAkciZBV.ExportZBV:
                case SeznamAkciZBV.ExportZBVXC4:
                case SeznamAkciZBV.ExportZBVXDC:
                    using (frmExportZBV frm = new frmExportZBV(Varianta, akce == SeznamAkciZBV.ExportZBVXC4, false, false, akce == SeznamAkciZBV.ExportZBVXDC))
                        frm.ShowDialog(this);
                    break;
            }
        }

        private void OnToolBarButtonClicked(object sender, ToolBarButtonEventArgs tbbc)
        {
            if (tbbc.Tag is SeznamAkciZBV)
            {
                ProvedAkci((SeznamAkciZBV)tbbc.Tag);
                return;
            }
            if (tbbc.Tag != null)
                return;
            switch (tbbc.Button)
            {
                case ToolBarButton.TLACITKO_ULOZIT:
                    stromZBV1.SaveComponent(false);
                    break;
                case ToolBarButton.TLACITKO_ODSTRANIT:
                    SmazUzel();
                    break;
                case ToolBarButton.TLACITKO_PREKRESLIT_STROM:
                    if (!stromZBV1.SaveComponent(true))
                        Aktualizovat();
                    break;
            }
        }

        private void TabControlHlavni_SelectedIndexChanged(object sender, EventArgs e)
        {
            TreeNode uzel = stromZBV1.Strom.SelectedNode;
            if (uzel == null)
                return;
            TabPage zalozka = TabControlHlavni.SelectedTab;
            if (zalozka == tabPageVpravo_Udaje)
            {
                stromZBV1.BylProvedenEnterZalozky();
            }
            else if (zalozka == tabPageVpravo_Seznam)
            {
                stromZBV1.NastavXGrid();
            }
            else if (zalozka == tabPageSynchroSeznamGrid)
            {
                if (SynchroSeznam == null)
                {
                    SynchroSeznam = new SynchroSeznamZBV(this);
                    SynchroSeznam.Dock = DockStyle.Fill;
                    tabPageSynchroSeznamGrid.Controls.Add(SynchroSeznam);
                }
                SynchroSeznam.aktualizujGrid();
                nastavSelectSynchro(stromZBV1.getIndexOfNode(uzel));
            }
            else if (zalozka == tabPageDokumenty && uzel.Tag is Znacka)
            {
                ctrlDokumenty1.Editovatelne = modulAspe.GlobalObj.PravoZapisu;
                ctrlDokumenty1.RefreshDokumenty((uzel.Tag as Znacka)._Kod, (int)(uzel.Tag as Znacka)._Typ);
            }
        }

        #endregion
    }
}
