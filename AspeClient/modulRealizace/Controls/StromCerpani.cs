/*
 * Hosts a WinForms TreeViewScroll, treeView1, and keeps an in-memory DataSet cache of the rows
 * shown in it: Varianta, Objekty, StavebniDily, PolozkyRozpoctu and ZjistovaciProtokoly. At
 * runtime the constructor builds that cache, gives the tree a back-reference to this control,
 * derives a bold font from the tree's font and loads an icon, while in the designer it skips those
 * steps. Each cache table that carries a nactenoDetailne column starts every new row at false.
 * Both NactiDetail overloads read that flag and return early when it is true; otherwise they pass
 * control to a four-argument NactiDetail overload. The many public fields and properties hold
 * server interfaces, cache tables and option flags for the hosting code to read or assign.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using AspeSdilene.Enums;
using AspeShared;
using Aldemex.Dms.Shared;
using AspeClient;
using AspeClient.Tools;
using AspeClient.modulAspe.Komponenty;
using AspeClient.modulRealizace.Controls.ZjistovaciProtokoly;
using AspeClient.modulRealizace.Controls.PolozkaZP;
using AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani;

namespace AspeClient.modulRealizace.Controls  {
    
    /// <summary>
    /// Summary description for StromCerpani.
    /// </summary>
    public partial class StromCerpani : AspeClient.Tools.AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        bool expandingByKey = false;

		#region --- PRoměnné

        /// <summary>
        /// hlavní control
        /// </summary>
        public modulRealizaceControl _hlavni = null;
		/// <summary>
		/// Public so the hosting code can assign them; nothing in the constructor or in the cache
		/// setup sets these references.
		/// </summary>
		public AspeServer.Interface.ImodulAspe _ImodulAspe = null;
		public AspeServer.Interface.IZakazka _zak = null;
		public AspeServer.Interface.IVarianta _var = null;
        private AspeServer.Interface.IVarianta _LastEditVar = null;
        private bool isCancelingSave = false;

        /// <summary>
        /// Created by InicializujCacheStromu and null before that call. The dtCache fields below
        /// point at tables inside this DataSet, so replacing dsTreeCache on its own would leave
        /// them pointing at the old tables.
        /// </summary>
        public DataSet dsTreeCache = null;  // cachovac

        /// <summary>
        /// These fields are filled only by InicializujCacheStromu. The constructor calls it only at
        /// runtime, so at design time they stay null.
        /// </summary>
        public DataTable dtCacheZjistovaciProtokoly = null;
        public DataTable dtCacheStavebniDily = null;
        public DataTable dtCachePolozkyRozpoctu = null;
        public DataTable dtCacheObjekty = null;
        public DataTable dtCacheVarianta = null;

        //Valorizace
        public DataTable dtValorizacniZP = null; 

        private ImageList imgList = null;
        private ArrayList indexList = null;

        bool _boolBlokujSynchroGrid = false;
        public bool _boolZobrazovatPolozkyRozpoctuVeStromu = true;

        private Font _NormalFont = null;
        private Font _BoldFont = null;

        private AspeClient.modulAspe.Komponenty.TreeViewScroll treeView1;

        private System.ComponentModel.IContainer components;

        private System.Data.DataSet dsPOlozky;
        private bool _boolBlokujSeznam = false;
        private bool CerpatZDodatku;
        public int typ_Obdobi_Cerpani;

        /// <summary>
        /// Pokud je byl nastaven flag v parametrech spuštění, tak true
        /// Pro pokračování v procesu uzávěrky a přerušení jen v ojedinělích případech
        /// </summary>
        private bool _SavePermissionZP = true;
        /// <summary>
        /// tooltip u polozek rozpoctu
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private bool _SavePermisionPR = true;
        public int KodZakazky;

        public int kodZalozenehoValorZP;
        public string ZnackaZalozenehoValorizZP;

        /// <summary>
        /// Plain wrapper over toolTipZobrazovatPolRozp, which starts as an empty string. The setter
        /// stores the value and nothing else.
        /// </summary>
        public string ToolTipZobrazovatPolRozp
        {
            get { return toolTipZobrazovatPolRozp; }
            set { toolTipZobrazovatPolRozp = value; }
        }
        /// <summary>
        /// Synchro seznam proměnná
        /// </summary>
        SynchroSeznamProStromCerpani ucSynchroSeznam = null;

        /// <summary>
        /// Synchro seznam vlastnost
        /// </summary>
        public SynchroSeznamProStromCerpani Synchro
        {
            // Returns the stored reference, which is null until something assigns it.
            get
            {
                return ucSynchroSeznam;
            }
            // Stores the reference only. It raises no event, and the control is not added to any
            // Controls collection here.
            set
            {
                ucSynchroSeznam = value; 
            }
        }
        /// <summary>
        /// Zjišťovací protokol proměnná
        /// </summary>
        private Udaje_ZjistovaciProtokol ucZjistovaciProkol = null ;

        /// <summary>
        /// PolozkyZP proměnná
        /// </summary>
        private Udaje_PolozkaZP ucPolozkaZP = null;

        /// <summary>
        /// Valorizace proměnná
        /// </summary>
        private Udaje_Valorizace ucUdajeValorizace = null;

        /// <summary>
        /// Grid proměnná
        /// </summary>
        AspeClient.SdileneCtrls.MR.XGrid grid = null;

        public bool RozlisovatStornoZP = false;
        public bool PovolitPrecerpaniFakt = true;
        public bool PovolitPrecerpaniProv = true;

        /// <summary>
        /// Strom vlastnost
        /// </summary>
        public AspeClient.modulAspe.Komponenty.TreeViewScroll strom
        {
            // Exposes the tree control itself. Assigning a new tree here does not repeat the
            // constructor's setup, so the new tree's hlavni is not set by this code.
            get { return treeView1; }
            set { treeView1 = value; }
        }
        /// <summary>
        /// ArrayList s uzly
        /// </summary>
        ArrayList nodes;

        /// <summary>
        /// ArrayList která obsahuje expandované uzly
        /// </summary>
        private ArrayList expandovaneUzly = new ArrayList();

        private bool nepridavatDoExpand = false;

        /// <summary>
        /// pokud se roluje gridem == true
        /// Pak zákáže Synchro grid 
        /// </summary>
        private bool neprovadetNastaveniSynchroGrid = false;

        /// <summary>
        /// Pokud je blokován byť jen jedna metoda, která má něco na práci, tak tam bude v metodě aktualizace tato kontrola.
        /// Pokud už probíhá aktualizace, tak se opět nic nebude provádět, ketrou by stáhla výkonnost programu.
        /// </summary>
        private bool probihaAktualizace = false;

        private DataSet dsAktZPExpand;

        bool TUCNE;

        private System.Drawing.Image icoZBV = null;

        public int Typ_CErpaneho_Obdobi;

        private string toolTipZobrazovatPolRozp = "";
        bool _ZobrazeniBezSD = false;

        /// <summary>
        /// Hidden from designer serialization and from the property grid, so no designer-written
        /// code ever sets this value and it keeps its default of false until code assigns it.
        /// </summary>
        [DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]             
        public bool ZobrazeniBezSD
        {
            get
            {
                return _ZobrazeniBezSD;
            }
            set
            {
                _ZobrazeniBezSD = value;
            }
        }

        
        // WPF ListBox / ListBoxItem, held as object so the class loads under Mono (no WPF)
        private object lbDokumenty;
        private object lbiDokument;

        #endregion

        bool typ_cerpani_dod = false;//je to řadový == false
        bool Cerpani_Zapocitatelne = false;
        //==============================================================================

        public System.Windows.Forms.TreeNode LastCerpaniNode = new System.Windows.Forms.TreeNode();

        public bool bylProvedenImport = false;

        public int TypSdruzeni = 0;
        private int KodZPNadSD = -1;
        private int AktualizovatNadrizenuPolozku = 0;
        private bool MazuPolozkuBezSelect = false;
        private bool BylaZmenaZobrazeniPR = false;
        private ArrayList ArrExpand = new ArrayList();
        private bool PotrebujiNacistPolozkuZP = false;
        public bool JeVetevValorizace = false;
        private bool UzelManadSebouZP = false;
        private bool _blokujSelect = false;
        private bool ByloMazani = false;
        private bool ZPvUzavrenemObdobi = false;
        private TreeNode StaryUzel1 = null;
        private TreeNode staryParent = null;
        private TreeNode StaryUzel = null;
        public bool vyvolanoRozvazani = false;
        /// <summary>
        /// Private events declared with the toolbar delegate types. They start as null, so raising
        /// them with no handler attached would throw.
        /// </summary>
        private event AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked eventProToolBarButtonClicked = null;
        private event AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding eventToolBarButtonMenuExpandingEvent = null;
        private ArrayList ViditelneUzly = new ArrayList();
        private TreeNode tnSelect = null;
        private bool BylCancel = false;
        private bool proRef = false;
        private bool FiltrujObjekty = false;
        
		/// <summary>
		/// Konstruktor
		/// </summary>
		public StromCerpani()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        
            //  Pokud se nejedná o design
            // Nějaké vlastnosti nastavit jen runtime
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                treeView1.Padding = new Padding(0); //Když je false a pak true, tak dojde k rozbití Nodeů a nezobrazí se pak r_cislo
                // Builds the cache before the tree is linked, so the dtCache fields are valid for
                // anything that runs after construction.
                InicializujCacheStromu();
                // Gives the tree a back-reference to this control. This runs only at runtime, like
                // the other steps in this block.
                treeView1.hlavni = this;
                // Derived once from the tree's current font, so a later change to treeView1.Font
                // is not reflected in _BoldFont. _NormalFont is not set anywhere in this code.
                _BoldFont = new Font(treeView1.Font, FontStyle.Bold);

                // Keyed on the StromDodatky type, so the icon is read from that control's
                // resources, not from StromCerpani's.
                System.Resources.ResourceManager manAplikace = new System.Resources.ResourceManager(typeof(AspeClient.modulRealizace.Controls.StromDodatky));
                // GetObject returns null when no resource has this name, and the cast then yields
                // null. If the resource exists but is not an Image, the cast throws
                // InvalidCastException.
                icoZBV = ( System.Drawing.Image )manAplikace.GetObject("ikona-dodatky-strom");
            }

            // Sits outside the runtime check, so it runs in the designer as well as at runtime.
            initProDragAndDropDokumentu();
	    }

        /// <summary>
        /// převezme a vrací akutalní uzel
        /// </summary>
        public TreeNode _VratAktualniUzel
        {
            get
            {
                // Null when nothing in the tree is selected, so callers must check before
                // dereferencing.
                return treeView1.SelectedNode;
            }
        }

        /// <summary>
        /// Metoda naplní DataSet pro cachování dat
        /// </summary>
        public void InicializujCacheStromu()
        {
            // Every call replaces the whole cache with empty tables and re-points all five dtCache
            // fields. Rows cached earlier are dropped, including their nactenoDetailne flags.
            this.dsTreeCache = new DataSet("TreeCache");

            DataTable dtVarianta = new DataTable("Varianta");
            dtVarianta.Columns.Add("kod", typeof(int));
            dtVarianta.Columns.Add("znacka", typeof(string));
            dtVarianta.Columns.Add("nazev", typeof(string));
            // Defaults to false so a newly added row counts as not yet loaded. NactiDetail returns
            // early only when this flag holds a boolean true.
            DataColumn c = dtVarianta.Columns.Add("nactenoDetailne", typeof(bool));
            c.DefaultValue = false;
            dtVarianta.Columns.Add("cena_fakturovano_obdobi", typeof(decimal));
            dtVarianta.Columns.Add("oc", typeof(decimal)); //orientační cena (nebo jak se to dá česky?)
            dtVarianta.Columns.Add("cena_provedeno_celkem", typeof(decimal));
            dsTreeCache.Tables.Add(dtVarianta);

            dtCacheVarianta = dtVarianta;            
            // The key on kod lets Rows.Find look up a variant by code. Adding a second row with
            // the same kod throws ConstraintException.
            dtCacheVarianta.PrimaryKey = new DataColumn[] { dtCacheVarianta.Columns["kod"] };


            // Same layout as Varianta, plus investor and supplier codes, a prava flag and
            // k_teldarel_spp_v.
            DataTable dtObjekty = new DataTable("Objekty");
            dtObjekty.Columns.Add("kod", typeof(int));
            dtObjekty.Columns.Add("znacka", typeof(string));
            dtObjekty.Columns.Add("nazev", typeof(string));
            dtObjekty.Columns.Add("k_investor", typeof(int));
            dtObjekty.Columns.Add("k_dodavatel", typeof(int));
            dtObjekty.Columns.Add("prava", typeof(bool));
            c = dtObjekty.Columns.Add("nactenoDetailne", typeof(bool));
            c.DefaultValue = false;
            dtObjekty.Columns.Add("cena_fakturovano_obdobi", typeof(decimal));
            dtObjekty.Columns.Add("oc", typeof(decimal));
            dtObjekty.Columns.Add("cena_provedeno_celkem", typeof(decimal));
            dtObjekty.Columns.Add("k_teldarel_spp_v", typeof(int));
            dsTreeCache.Tables.Add(dtObjekty);

            dtObjekty.PrimaryKey = new DataColumn[] { dtObjekty.Columns["kod"] };
            dtCacheObjekty = dtObjekty;
            dtCacheObjekty.PrimaryKey = new DataColumn[] { dtCacheObjekty.Columns["kod"] };

            DataTable dtStavebniDily = new DataTable("StavebniDily");
            dtStavebniDily.Columns.Add("kod", typeof(int));
            dtStavebniDily.Columns.Add("k_objekt", typeof(int));
            dtStavebniDily.Columns.Add("znacka", typeof(string));
            dtStavebniDily.Columns.Add("nazev", typeof(string));
            dsTreeCache.Tables.Add(dtStavebniDily);

            // Keyed on kod. k_objekt refers to Objekty.kod, but no DataRelation is added, so that
            // link is not enforced by the DataSet.
            dtStavebniDily.PrimaryKey = new DataColumn[] { dtStavebniDily.Columns["kod"] };
            dtCacheStavebniDily = dtStavebniDily;


            // This table gets no primary key, so duplicate kod values are accepted. Calling
            // Rows.Find on it throws MissingPrimaryKeyException; lookups have to use Select or a
            // scan.
            DataTable dtPolozkyRozpoctu = new DataTable("PolozkyRozpoctu");
            dtPolozkyRozpoctu.Columns.Add("kod", typeof(int));
            dtPolozkyRozpoctu.Columns.Add("k_stav_dil", typeof(int));
            dtPolozkyRozpoctu.Columns.Add("k_zjist_protokol", typeof(int));
            dtPolozkyRozpoctu.Columns.Add("kod_polozkyZP", typeof(int));
            c = dtPolozkyRozpoctu.Columns.Add("k_polozka_parent", typeof(int));
            // A row added without a parent gets -1 here instead of DBNull. For example, a new row
            // with only kod = 5 set reads k_polozka_parent as -1.
            c.DefaultValue = -1;
            dtPolozkyRozpoctu.Columns.Add("znacka", typeof(string));
            dtPolozkyRozpoctu.Columns.Add("nazev", typeof(string));
            dtPolozkyRozpoctu.Columns.Add("varianta", typeof(string));
            dtPolozkyRozpoctu.Columns.Add("k_strom", typeof(int));
            dtPolozkyRozpoctu.Columns.Add("k_strom_predchudce", typeof(int));
            dtPolozkyRozpoctu.Columns.Add("patri_ZP", typeof(bool));
            // New rows count as belonging to the ZP unless patri_ZP is set to false explicitly.
            dtPolozkyRozpoctu.Columns["patri_ZP"].DefaultValue = true;
            dtPolozkyRozpoctu.Columns.Add("por_cislo", typeof(int));
            c = dtPolozkyRozpoctu.Columns.Add("mj", typeof(string));
            // The empty-string default keeps mj free of DBNull for rows that never set it.
            c.DefaultValue = "";
            dtPolozkyRozpoctu.Columns.Add("joc", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("mnozstvi", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("provedeno", typeof(decimal));  //jen provedeno - ze strananky faze
            dtPolozkyRozpoctu.Columns.Add("mnozstvi_akt", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("provedeno_polozka", typeof(decimal));  //celkem provedeno podle zjisťovacích protokolů
            dtPolozkyRozpoctu.Columns.Add("mnozstvi_polozka", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("zapocitatelne", typeof(bool));
            c = dtPolozkyRozpoctu.Columns.Add("nactenoDetailne", typeof(bool));
            c.DefaultValue = false;
            dtPolozkyRozpoctu.Columns.Add("mn_provedeno_celkem", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("mn_provedeno_zbyva", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("mn_fakturovano_celkem", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("mn_fakturovano_zbyva", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("mn_fakturovano_akt", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("oc", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("podil_procent_cerp_mn_na_celk", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("cena_provedeno_celkem", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("typ_skupina_nadr", typeof(int));
            dtPolozkyRozpoctu.Columns.Add("existNasledniky", typeof(bool));
            dtPolozkyRozpoctu.Columns.Add("mn_provedeno_obdobi", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("mn_fakturovano_obdobi", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("cena_fakturovano_obdobi", typeof(decimal));
            dtPolozkyRozpoctu.Columns.Add("JePolZP", typeof(bool));
            dtPolozkyRozpoctu.Columns.Add("PodrizenaPatri", typeof(bool));
            dtPolozkyRozpoctu.Columns.Add("PodrizenaCerpana", typeof(bool));
            dtPolozkyRozpoctu.Columns.Add("ma_vymer", typeof(bool));
            dtPolozkyRozpoctu.Columns.Add("k_faktura", typeof(int));
            dtPolozkyRozpoctu.Columns.Add("k_ZP_sdruzeni", typeof(int));
            dsTreeCache.Tables.Add(dtPolozkyRozpoctu);

            dtCachePolozkyRozpoctu = dtPolozkyRozpoctu;


            // Protocol cache. It carries the same nactenoDetailne flag as the other detail-loaded
            // tables, plus dodatek, fakturace and sdruzeni columns.
            DataTable dtZjistovaciProtokoly = new DataTable("ZjistovaciProtokoly");
            dtZjistovaciProtokoly.Columns.Add("kod", typeof(int));
            dtZjistovaciProtokoly.Columns.Add("znacka", typeof(string));
            dtZjistovaciProtokoly.Columns.Add("nazev", typeof(string));
            c = dtZjistovaciProtokoly.Columns.Add("nactenoDetailne", typeof(bool));
            c.DefaultValue = false;
            dtZjistovaciProtokoly.Columns.Add("cena_fakturovano_obdobi", typeof(decimal));
            dtZjistovaciProtokoly.Columns.Add("podil_procent_cerp_mn_na_celk", typeof(decimal));
            dtZjistovaciProtokoly.Columns.Add("cena_provedeno_celkem", typeof(decimal));
            dtZjistovaciProtokoly.Columns.Add("typ_cerpani", typeof(bool));
            // typ_cerpani and cerpat_dodatek both default to false, so a new protocol row holds
            // false, not DBNull, until it is filled.
            dtZjistovaciProtokoly.Columns["typ_cerpani"].DefaultValue = false;
            dtZjistovaciProtokoly.Columns.Add("cerpat_dodatek", typeof(bool));
            dtZjistovaciProtokoly.Columns["cerpat_dodatek"].DefaultValue = false;
            dtZjistovaciProtokoly.Columns.Add("k_dodatek", typeof(int));
            dtZjistovaciProtokoly.Columns.Add("zapocitatelne", typeof(bool));
            dtZjistovaciProtokoly.Columns.Add("typ_dodatku", typeof(int));
            // Typed bool despite the k_ prefix, with a default of false.
            c = dtZjistovaciProtokoly.Columns.Add("k_vyr_fak", typeof(bool));
            c.DefaultValue = false;
            // BylyNactenyPZ starts at false for every new protocol row.
            c = dtZjistovaciProtokoly.Columns.Add("BylyNactenyPZ", typeof(bool));
            c.DefaultValue = false;
            c = dtZjistovaciProtokoly.Columns.Add("teldarel_schvaleno", typeof(bool));
            c.DefaultValue = false;
            dtZjistovaciProtokoly.Columns.Add("vystaveni", typeof(DateTime));
            dtZjistovaciProtokoly.Columns.Add("k_faktura", typeof(int));
            dtZjistovaciProtokoly.Columns.Add("k_ZP_sdruzeni", typeof(int));
            // The key on kod makes Rows.Find work here and rejects a duplicate protocol code with
            // ConstraintException.
            dtZjistovaciProtokoly.PrimaryKey = new DataColumn[] { dtZjistovaciProtokoly.Columns["kod"] };

            dsTreeCache.Tables.Add(dtZjistovaciProtokoly);
            dtCacheZjistovaciProtokoly = dtZjistovaciProtokoly;
        }

        /// <summary>
        /// Naplni detailnejsi data pro uzel
        /// </summary>
        /// <param name="uzel"></param>
        /// <param name="rowCache"></param>
        public void NactiDetail(TreeNode uzel, DataRow rowCache)
        {
                     
            // The row must not be null here, because this overload has no null check. A DBNull or
            // non-bool value in the flag counts as not loaded, and only a boolean true stops the
            // load.
            if (rowCache["nactenoDetailne"] != DBNull.Value && rowCache["nactenoDetailne"] is bool)
            {
                if ((bool)rowCache["nactenoDetailne"] == true)
                {
                    return;
                }
            }

            // The node's Tag must hold a NODEDATA. Otherwise nd is null and the next line throws
            // NullReferenceException.
            NODEDATA nd = uzel.Tag as NODEDATA;
            // Hands the node on as well, so the four-argument overload gets the tree node along
            // with its code and type.
            NactiDetail(nd.kod, nd.TypDatUzlu, rowCache, uzel);
        }

        /// <summary>
        /// naplní detailnejsi data pro uzel dle jeho typu
        /// </summary>
        /// <param name="kod"></param>
        /// <param name="typ_uzlu"></param>
        /// <param name="rowCache"></param>
        public void NactiDetail(int kod, TYP_UZLU typ_uzlu, DataRow rowCache)
        {
            // With a null row this overload does nothing: no detail is loaded and no exception is
            // thrown.
            if (rowCache != null)
            {
                // Same flag check as the node-based overload. The load goes ahead when the flag is
                // DBNull, not a bool, or false.
                if (rowCache["nactenoDetailne"] != DBNull.Value && rowCache["nactenoDetailne"] is bool)
                {
                    if ((bool)rowCache["nactenoDetailne"] == true)
                    {
                        return;
                    }
                }

                // No tree node exists on this path, so null is passed. The cast picks the overload
                // whose fourth parameter is a TreeNode.
                NactiDetail(kod, typ_uzlu, rowCache, (TreeNode)null);
            }
        }
    }
}
