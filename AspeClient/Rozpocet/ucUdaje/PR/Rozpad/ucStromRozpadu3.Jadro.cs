using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeShared.Vypocet_KVSR.KV;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    /// <summary>
    /// Stav stromu rozpadu (kalkulace položky), který žádný jiný díl třídy nenese: napsáno z volajících v dílech
    /// ucStromRozpadu3 a v ucPRUdaje. Tabulka rozpadu je r_polozky_kalk položky (dt_Rozpad), sloupce flexu popisují
    /// SloupecGridu (UserData sloupce; ZrusStrom ukládá jejich pořadí a šířky), tlačítka 1–4 lišty rozbalují úrovně (tbb_array).
    /// </summary>
    public partial class ucStromRozpadu3
    {
        /// <summary>Řádky rozpadu položky (r_polozky_kalk), nad nimiž stojí strom.</summary>
        public DataTable dt_Rozpad;
        /// <summary>Panel položky rozpočtu, jehož rozpad strom ukazuje (NastavUdajeHlavni).</summary>
        public ucPRUdaje ucPRUdaje_hlavni;
        /// <summary>Editor buňky flexu (flex1_SetupEditor), jemuž se hlídá počet desetinných míst.</summary>
        private TextBox tbEdit;
        /// <summary>Výběr kategorie nad buňkou (vytváří se při prvním použití).</summary>
        private C1.Win.C1Input.C1DropDownControl c1DropKategorie;
        /// <summary>Popis sloupců flexu (SloupecGridu) v pořadí konfigurace.</summary>
        private ArrayList sloupce = new ArrayList();
        private bool layoutReaded;
        /// <summary>Pořadí typů PKV kalkulačního vzorce (načte se při prvním řazení).</summary>
        private SortedList sl_setrid;
        /// <summary>Typy PKV, u nichž se zadává dodavatel (subdodávky).</summary>
        private SortedList sl_kodysubd = new SortedList();
        /// <summary>Kódy ikon (c_ikony) v pořadí obrázků imageListProFlexiGrid.</summary>
        protected ArrayList m_ImgIndexes = new ArrayList();
        private System.Windows.Forms.ToolBarButton[] tbb_array;
        private bool _prebiratNormuProVK;
        private Pen _bdrPen = new Pen(Color.DarkGray);
        /// <summary>Počet desetinných míst množství rozpadu.</summary>
        private int pocet_mist_mnozstvi = 6;
        /// <summary>Výpočetní dataset kalkulačního vzorce pro přepočet cen z rozpadu.</summary>
        public VypocetniDataset_KV _vypocetDataSetKV;
        private bool zmena;
        private object _k_typ_pkv_neurceno;

        public event CenyVRozpaduZmenenyEventHandler OnCenyVRozpaduZmeneny;
        public event HmotnostiVRozpaduZmenenyEventHandler OnHmotnostiVRozpaduZmeneny;

        public ucStromRozpadu3()
        {
            InitializeComponent();
            tbb_array = new System.Windows.Forms.ToolBarButton[] { toolBarButton1, toolBarButton2, toolBarButton3, toolBarButton4 };
        }

        /// <summary>Rozpad byl změněn (ukládá se s položkou).</summary>
        public bool Zmena
        {
            get { return zmena; }
            set { zmena = value; }
        }

        /// <summary>Rozpad jen ke čtení: úpravy buněk se nepřebírají.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Při příštím zobrazení se strom sestaví znovu (nová položka).</summary>
        public bool reInit { get; set; }

        /// <summary>Typ PKV „neurčeno“ kalkulačního vzorce varianty: dostávají ho nové řádky rozpadu.</summary>
        public object k_typ_pkv_neurceno
        {
            get
            {
                if (_k_typ_pkv_neurceno == null)
                    _k_typ_pkv_neurceno = AktualniV.Varianta.IVar.KalkVzorec.Vrat_k_typ_pkv_neurceno();
                return _k_typ_pkv_neurceno;
            }
        }

        /// <summary>Kód (kod) řádku rozpadu vybraného ve flexu, -1 bez výběru.</summary>
        public int VybranyKod
        {
            get
            {
                if (flex1.Row < flex1.Rows.Fixed || !flex1.Cols.Contains("kod") || flex1[flex1.Row, "kod"] == null || flex1[flex1.Row, "kod"] == DBNull.Value)
                    return -1;
                return Convert.ToInt32(flex1[flex1.Row, "kod"]);
            }
        }

        /// <summary>
        /// Uloží šířky a pořadí sloupců flexu (konfigurace config); prázdný flex uloženou konfiguraci nepřepíše.
        /// </summary>
        public void ZrusStrom()
        {
            ArrayList konfigurace = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            if (konfigurace.Count > 0)
                Konfigurace.ZapisKonfiguraci(config, konfigurace, true);
        }

        /// <summary>
        /// Popisy sloupců flexu (SloupecGridu z UserData sloupce) v jejich nynějším pořadí a s nynější šířkou.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList arr = new ArrayList();
            foreach (C1.Win.C1FlexGrid.Column sloupec in flex1.Cols)
            {
                if (!(sloupec.UserData is SloupecGridu))
                    continue;
                SloupecGridu sl = (SloupecGridu)sloupec.UserData;
                sl.width = sloupec.Width;
                arr.Add(sl);
            }
            return arr;
        }

        /// <summary>
        /// Tlačítko v buňce flexu: podle sloupce otevře výkaz výměr normy či faktoru, číselník MJ, výběr kategorie,
        /// seznam datových základen nebo výběr dodavatele (metody Vyvolani…). Rozpad jen ke čtení se nemění.
        /// </summary>
        private void _flex_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (ReadOnly || e.Row < flex1.Rows.Fixed || e.Col < 0)
                return;
            switch (flex1.Cols[e.Col].Name)
            {
                case "norma":
                    VyvolaniVykazuVymer(e);
                    break;
                case "faktor":
                    VyvolaniVykazuVymerNaFaktor(e);
                    break;
                case "k_mj-c_mj-znacka":
                    VyvolaniMJ(e);
                    break;
                case "k_kategorie-c_kategorie-znacka":
                    VyvolaniKategorii(e);
                    break;
                case "k_pol_dz":
                    VyvolaniSeznamuDZ(e);
                    break;
                case "k_dodavatel-c_utvary-znacka":
                    VyvolaniDod(e.Row, e);
                    break;
            }
        }

        /// <summary>
        /// Akce kalkulace (ucPRUdaje) jako klik na tlačítko buňky: vybere buňku sloupce sloupec v řádku radek
        /// a obslouží ji jako _flex_CellButtonClick. Sloupec, který flex nemá, se přejde.
        /// </summary>
        private void ClickNaButtonVeFlexu(object sender, AkceKalkulaciArg ak, int radek, string sloupec)
        {
            if (!flex1.Cols.Contains(sloupec))
                return;
            int col = flex1.Cols[sloupec].Index;
            flex1.Select(radek, col);
            _flex_CellButtonClick(sender, new C1.Win.C1FlexGrid.RowColEventArgs(radek, col));
        }

        /// <summary>
        /// Index obrázku ikony k_ikona v imageListProFlexiGrid; ikonu, která v něm ještě není, doplní
        /// (SdileneObjekty.VratImage) a zapíše do ImgIndexes.
        /// </summary>
        private int PridejAVratIndexIkonyVImagelistu(int k_ikona)
        {
            int index = m_ImgIndexes.IndexOf(k_ikona);
            if (index >= 0)
                return index;
            Image obr = SdileneObjekty.VratImage(k_ikona);
            if (obr == null)
                return 0;
            imageListProFlexiGrid.Images.Add(obr);
            m_ImgIndexes.Add(k_ikona);
            return imageListProFlexiGrid.Images.Count - 1;
        }
    }
}
