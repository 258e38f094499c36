/*
 * Builds a form with two linked grids and loads them from one report query. c1TrueDBGrid1 shows
 * table nazev1, whose columns come from the config1 XML. c1FlexGrid1 shows table nazev2, whose
 * columns come from the config2 XML. Both tables live in ds_grid1. The constructor runs MyInit,
 * which sets the window title from the chosen node's row and reads settings of the current
 * variant. It then builds the grids, caches the object tree in htObjekty and fetches the rows. For
 * each row, ZjistiData decides whether it is shown by comparing it with the current TrueDBGrid
 * row. Last, the empty tables that record changes are created.
 */
using System;
using System.Data;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Collections;

using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;

using StringResource = AspeSdilene.StringResource;

namespace AspeClient.Rozpocet.PS
{
    public partial class Limitky_HromadnaZmena : AspeClient.Tools.AspeBaseForm
    {
        private AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0 dropDownKV_T0;

        #region Designer
        /// <summary>
        /// Holds both grid tables: nazev1, bound to c1TrueDBGrid1, and nazev2, bound to
        /// c1FlexGrid1. VytvorGrid empties and rebuilds it, so any DataTable reference taken from
        /// it earlier is detached afterwards.
        /// </summary>
        private DataSet ds_grid1 = new DataSet();
        /// <summary>
        /// Column descriptions read from the config1 XML. VytvorANastavTrueDBGrid clears and
        /// refills this list on each call, and uses its order for the TrueDBGrid columns unless
        /// valid "poradi" values give another order.
        /// </summary>
        internal ArrayList sloupce1 = new ArrayList();
        internal XmlDocument xmlDocConfig1 = new XmlDocument();        


        /// <summary>
        /// Holds the most recently loaded config2 XML. VytvorANastavFlexGrid reloads it on each
        /// call.
        /// </summary>
        internal XmlDocument xmlDocConfig2 = new XmlDocument();
        /// <summary>
        /// Column descriptions for the FlexGrid, filled from config2 in XML order. Each entry
        /// becomes a column of table nazev2 after its three fixed leading columns.
        /// </summary>
        private ArrayList sloupce = new ArrayList();

        private System.ComponentModel.IContainer components;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport c1FlexGrid1;
        private System.Windows.Forms.Button bVse;
        private System.Windows.Forms.Button bNic;
        private System.Windows.Forms.Button bInverze;
        private System.Windows.Forms.Button bZavrit;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button bZapsat;

        /// <summary>
        /// Set in MyInit only when kodyPR has at least one item, so it stays null when kodyPR is
        /// null or empty.
        /// </summary>
        int[] kodySeznam;
        private System.Windows.Forms.Button bNahradaVybrPotreb;
        private System.Windows.Forms.Button bZmenaPKV;
        private System.Windows.Forms.Button bZmenaMJ;
        private System.Windows.Forms.Button bZmenaJC;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button bZmenaDod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bSmazatPotrebu;
        private System.Windows.Forms.Button buttonFilterRemove;
        private System.Windows.Forms.ImageList imageListButton;
        /// <summary>
        /// Set together with akt_var_kod and k_kv in MyInit from AktualniV.Varianta.IVar; later
        /// data queries of this form run against it.
        /// </summary>
        private AspeServer.Interface.IVarianta akt_var;
        private int akt_var_kod;
        /// <summary>
        /// Parsed with int.TryParse, so it is 0 when the "k_kv" property text is not a valid
        /// integer.
        /// </summary>
        private int k_kv;
        private System.Windows.Forms.Button bOznaceneFlex;
        private System.Windows.Forms.Button bOznaceneGrid;
        private System.Windows.Forms.Button bOceneniPodleDZ;

        private string pametMJNovy = "";
        private int pametKodMJNovy = -2;
        private string pametDodNovy = "";
        private int pametKodDodNovy = -2;
        private string pametPKVNovy = "";
        private int pametKodPKVNovy = -2;

        #endregion

        #region Deklarace
        private bool povolit = false;
        /// <summary>
        /// MyInit fixes the price precision at 2 and reads the quantity precision from the
        /// contract.
        /// </summary>
        private int pocetDesetinychMistCeny;
        private int pocetDesetinychMistMnozstvi;
        private int pametRadek = 0;
        System.Drawing.Image zmena;
        System.Drawing.Image bezZmena;
        private string pametZmenaPopis = "";

        private ArrayList kodyPRpamet = new ArrayList();
        /// <summary>
        /// ZjistiData adds the "kod" of each FlexGrid row it leaves visible and ticked. It only
        /// adds, so codes from earlier calls stay in the list.
        /// </summary>
        private ArrayList vybranePR = new ArrayList();
        private ArrayList vybranePKV = new ArrayList();        
        private ArrayList vybranePRHromadne = new ArrayList();

        private ArrayList hromadnaSmazPKV = new ArrayList();
        private ArrayList hromadnaPridejPKV = new ArrayList();

        private bool vytvoritNovyRadek = false;
        /// <summary>
        /// True for the whole run of MyInit, from the title lookup to the creation of the change
        /// tables, and false otherwise.
        /// </summary>
        private bool probihaInicializace = false;

        private bool stisknutaKlavesaDolu = false;
        private bool stisknutaKlavesaNahoru = false;

        /// <summary>
        /// ZjistiData resets this to 0 and counts the FlexGrid rows it leaves visible.
        /// </summary>
        int pocetZobrazenychRadku = 0;

        decimal pametZmenaJoc = 0;

        decimal pametZmenaProc = 0;

        bool slouceniNaRadkuGridu = false;

        int rozlisKod;
        int pametRozlisKod = 0;

        ArrayList maskujProcentoNaRadku = new ArrayList();

        /// <summary>
        /// Created empty by VytvorTabulkyZmen with the tables "limitky_kalk" and "limitky_pr".
        /// Their rows share the k_limitka column, but no DataRelation joins them.
        /// </summary>
        private System.Data.DataSet dsZmeny;
        private System.Data.DataTable dtNahrazenePKV;

        /// <summary>
        /// Has the same three columns as the "limitky_pr" table in dsZmeny; VytvorTabulkyStavuZmen
        /// creates it empty.
        /// </summary>
        private System.Data.DataTable tabSmazatVyskyt;

        private int kodUzlu;
        private AspeSdilene.Enums.TYP_UZLU typUzlu;

        private bool bylaProvedenaZmena = false;
        private DataRow pametRow;
        private bool hromadnaZmena = false;
        private bool slouceniNahrazenehoRadku = false;
        private bool prepniPoFiltrovani;
        private System.Windows.Forms.Button bZmenaPopis;
        private bool bylaVybranaPR = false;
        bool neprovadetUpdateGridu = false;
        /// <summary>
        /// Maps each object code (kodEtapy) to its Objektik. fillCacheObjektu rebuilds it from the
        /// variant's object tree.
        /// </summary>
        Hashtable htObjekty;

        /// <summary>
        /// Loaded once in MyInit: the codes from c_kv_typy whose typ_pkv is 3 or 4.
        /// </summary>
        private System.Data.DataSet dsKodySubd;
        private System.Data.DataRow drNahrazenePKV;
        private bool jeVybranoZmenaCeny = false;
        private bool zmenaCeny = false;
        private bool zmenaPopisu = false;
        private bool provedSelectPoSortu = false;
        private int colIndex = -1;

        #endregion

        /// <summary>
        /// InitializeComponent must run before MyInit, because MyInit and the grid builders it
        /// calls use the controls it creates. FlexGrid sorting is turned off before any data is
        /// bound.
        /// </summary>
        public Limitky_HromadnaZmena(System.Collections.ArrayList kodyPR, int kod, AspeSdilene.Enums.TYP_UZLU typ_uzlu)
        {
            InitializeComponent();
            c1FlexGrid1.AllowSorting =  AllowSortingEnum.None;


            zmena = Rozpocet.Properties.Resources.zmena;
            bezZmena = Rozpocet.Properties.Resources.bezZmena;

            MyInit(kodyPR, kod, typ_uzlu);            
        }

        /// <summary>
        /// Sets the title first, then stores the variant settings, then builds the grids, caches
        /// the object tree, fetches the data and creates the change tables. ZjistiData depends on
        /// VytvorGrid: it writes the "vybrano", "kod" and "rozlis" columns and reads table nazev1,
        /// all of which VytvorGrid creates.
        /// </summary>
        private void MyInit(System.Collections.ArrayList kodyPR, int kod, AspeSdilene.Enums.TYP_UZLU typ_uzlu)
        {
            probihaInicializace = true;
            kodUzlu = kod;
            typUzlu = typ_uzlu;

            // Each node type reads "znacka" and "nazev" of the row with this kod from its own
            // table and appends them to the title through a localized format string. A kod with no
            // row makes Rows[0] throw. Any other node type leaves the title unchanged.
            switch (typ_uzlu)
            {
                //varianta
                case AspeSdilene.Enums.TYP_UZLU.VARIANTA:                    
                    DataRow drVariant = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_zakazky_var", new String[] { "znacka, nazev" }, "kod = " + kod.ToString()).Tables[0].Rows[0];

                    this.Text += string.Format(StringResource.GetString("strLimitkyTextVarianta"), drVariant["znacka"].ToString().Trim(), drVariant["nazev"].ToString().Trim());
                    break;
                //objekt
                case AspeSdilene.Enums.TYP_UZLU.OBJEKT:
                    DataRow drObject = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_etapy_var", new String[] { "znacka, nazev" }, "kod = " + kod.ToString()).Tables[0].Rows[0];
                    this.Text += string.Format(StringResource.GetString("strLimitkyTextObjekt"), drObject["znacka"].ToString().Trim(), drObject["nazev"].ToString().Trim());
                    break;
                //stavda dil
                case AspeSdilene.Enums.TYP_UZLU.STAVDIL:
                    DataRow drStavdil = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_stav_dily", new String[] { "znacka, nazev" }, "kod = " + kod.ToString()).Tables[0].Rows[0];
                    this.Text += string.Format(StringResource.GetString("strLimitkyTextStavDil"), drStavdil["znacka"].ToString().Trim(), drStavdil["nazev"].ToString().Trim());
                    break;
                //polozka rozpoctu
                case AspeSdilene.Enums.TYP_UZLU.POLOZKARR:
                    DataRow drPolRr = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_polozky", new String[] { "znacka, nazev" }, "kod = " + kod.ToString()).Tables[0].Rows[0];
                    this.Text += string.Format(StringResource.GetString("strLimitkyTextPolozka"), drPolRr["znacka"].ToString().Trim(), drPolRr["nazev"].ToString().Trim());
                    break;
            }
            
            if (kodyPR != null && kodyPR.Count > 0)
            {        
                // ArrayList.ToArray(typeof(int)) needs every item to be a boxed int; any other
                // item makes the conversion throw InvalidCastException.
                this.kodySeznam = (int[])kodyPR.ToArray(typeof(int));              
            }

            this.akt_var = AktualniV.Varianta.IVar;
            // The variant's own record code. ZjistiData sends it as the node code when the node
            // type is none of POLOZKARR, STAVDIL and OBJEKT.
            this.akt_var_kod = ((AspeServer.Interface.IRstrom)this.akt_var).KodVety;
            int.TryParse(((AspeServer.Interface.IRstrom)this.akt_var).VratVlastnost("k_kv").ToString(), out this.k_kv);
            
            dsKodySubd = this.akt_var.ProvedPrikazVracejiciData("SELECT kod FROM c_kv_typy WHERE typ_pkv = 3 OR typ_pkv = 4");

            this.pocetDesetinychMistCeny = 2;
            // Price precision is fixed at 2 places, while the quantity precision comes from the
            // contract settings of the variant.
            this.pocetDesetinychMistMnozstvi = this.akt_var.VratPoctyDesMistMnozstviZeZakazky();

            // All five change buttons start disabled; nothing in MyInit enables them again.
            bZmenaPKV.Enabled = bZmenaMJ.Enabled = bZmenaDod.Enabled = bZmenaJC.Enabled = bOceneniPodleDZ.Enabled = false;


            // VytvorGrid must come before ZjistiData, which fills and reads the grid tables and
            // columns created here. The change tables are created only after the data load, so
            // they start empty.
            VytvorGrid();
            fillCacheObjektu();
            ZjistiData(kod, typ_uzlu);
            VytvorTabulkyZmen();
            VytvorTabulkyStavuZmen();

            probihaInicializace = false;
        }

        #region inicializace dat
        /// <summary>
        /// Replaces dsZmeny with a fresh DataSet, so changes recorded in the old one are dropped.
        /// "limitky_kalk" holds one row per limitka with its new values, and "limitky_pr" maps
        /// k_vety and k_polozka_kalk to a k_limitka.
        /// </summary>
        private void VytvorTabulkyZmen()
        {
            this.dsZmeny = new DataSet();

            System.Data.DataTable tabLimKalk = new DataTable();
            tabLimKalk.TableName = "limitky_kalk";
            tabLimKalk.Columns.Add("k_limitka", typeof(int));
            tabLimKalk.Columns.Add("stav", typeof(int));
            tabLimKalk.Columns.Add("dz", typeof(string));
            tabLimKalk.Columns.Add("k_typ_pkv", typeof(int));
            tabLimKalk.Columns.Add("znacka_potreby", typeof(string));
            tabLimKalk.Columns.Add("nazev_potreby", typeof(string));
            tabLimKalk.Columns.Add("k_dodavatel", typeof(int));
            tabLimKalk.Columns.Add("k_mj_potreby", typeof(int));
            tabLimKalk.Columns.Add("jc_potreby", typeof(decimal));
            tabLimKalk.Columns.Add("jhm1", typeof(decimal));
            tabLimKalk.Columns.Add("jhm2", typeof(decimal));

            System.Data.DataTable tabLimPR = new DataTable();
            tabLimPR.TableName = "limitky_pr";
            tabLimPR.Columns.Add("k_vety", typeof(int));
            tabLimPR.Columns.Add("k_polozka_kalk", typeof(int));
            tabLimPR.Columns.Add("k_limitka", typeof(int));


            dsZmeny.Tables.Add(tabLimKalk);
            dsZmeny.Tables.Add(tabLimPR);
        }

        /// <summary>
        /// Creates both tables empty. tabSmazatVyskyt mirrors the "limitky_pr" columns, and
        /// dtNahrazenePKV collects replacement rows with old and new prices, unit, supplier and the
        /// codes they apply to.
        /// </summary>
        private void VytvorTabulkyStavuZmen()
        {
            tabSmazatVyskyt = new System.Data.DataTable();
            tabSmazatVyskyt.Columns.Add("k_vety", typeof(int));
            tabSmazatVyskyt.Columns.Add("k_polozka_kalk", typeof(int));
            tabSmazatVyskyt.Columns.Add("k_limitka", typeof(int));

            dtNahrazenePKV = new System.Data.DataTable();
            dtNahrazenePKV.Columns.Add("kodPKV", typeof(int));
            dtNahrazenePKV.Columns.Add("text", typeof(string));
            dtNahrazenePKV.Columns.Add("znacka", typeof(string));
            dtNahrazenePKV.Columns.Add("znacka_pkv", typeof(string));
            dtNahrazenePKV.Columns.Add("nazev", typeof(string));
            dtNahrazenePKV.Columns.Add("joc_puv", typeof(decimal));
            dtNahrazenePKV.Columns.Add("joc", typeof(decimal));
            dtNahrazenePKV.Columns.Add("kalk_cena", typeof(decimal));
            dtNahrazenePKV.Columns.Add("mj", typeof(string));
            dtNahrazenePKV.Columns.Add("procento_ceny", typeof(decimal));
            dtNahrazenePKV.Columns.Add("dodavatel", typeof(string));
            dtNahrazenePKV.Columns.Add("k_dodavatel", typeof(int));            
            dtNahrazenePKV.Columns.Add("p_pkv", typeof(int));
            dtNahrazenePKV.Columns.Add("p_mj", typeof(int));
            dtNahrazenePKV.Columns.Add("p_nazev", typeof(string));
            dtNahrazenePKV.Columns.Add("kodPolozky", typeof(int));
            // A column of type ArrayList stores a reference to the list object, so later changes
            // to that list are seen through the row.
            dtNahrazenePKV.Columns.Add("kody_PR", typeof(ArrayList));
        }

        /// <summary>
        /// Reuses the hashtable by clearing it, so repeated calls rebuild the cache rather than add
        /// to it. Top-level objects of the variant get kodPredchudce -1, and each one is followed
        /// by a recursive walk of its sub-objects. Hashtable.Add throws ArgumentException if the
        /// same k_vety turns up twice.
        /// </summary>
        private void fillCacheObjektu()
        {
            if (this.htObjekty == null)
            {
                this.htObjekty = new Hashtable();
            }
            else
            {
                this.htObjekty.Clear();
            }

            DataSet etapy = ((AspeServer.Interface.IRstrom)(AktualniV.Varianta.IVar)).VratDSNasledniku(AspeSdilene.Enums.TYP_UZLU.OBJEKT);
            if (etapy != null && etapy.Tables.Count > 0 && etapy.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in etapy.Tables[0].Rows)
                {
                    // A row with k_typ_uzlu 26 is skipped together with its whole subtree, because
                    // the recursive call for it is never reached.
                    if ((int)dr["k_typ_uzlu"] == 26)
                    {
                        continue;
                    }
                    Objektik obj = new Objektik();
                    obj.kodEtapy = (int)dr["k_vety"];
                    obj.kodPredchudce = -1;
                    // Builds the label: znacka "SO01 " with nazev "Hala" gives "SO01 - Hala". A
                    // null znacka gives just "Hala", and a null nazev leaves the trailing "SO01 -
                    // ".
                    string text = dr["znacka"] == System.DBNull.Value ? string.Empty : dr["znacka"].ToString().Trim() + " - ";
                    text += dr["nazev"] == System.DBNull.Value ? string.Empty : dr["nazev"].ToString().Trim();
                    obj.text = text;
                    this.htObjekty.Add(obj.kodEtapy, obj);


                    // At the top level the object is looked up by k_vety alone, while the
                    // recursion looks sub-objects up by "kod" together with "k_predch".
                    AspeServer.Interface.IPrvek etapa = AktualniV.Varianta.IVar.VratEtapu(obj.kodEtapy);
                    this.fillChacheObjektuR(etapa);
                }
            }
        }

        /// <summary>
        /// Depth-first walk that adds each sub-object under the KodVety of the object passed in and
        /// then descends into it. It stops where VratDSNasledniku returns no rows.
        /// </summary>
        private void fillChacheObjektuR(AspeServer.Interface.IPrvek etapa)
        {
            DataSet etapy = ((AspeServer.Interface.IRstrom)(etapa as AspeServer.Interface.IEtapa)).VratDSNasledniku(AspeSdilene.Enums.TYP_UZLU.OBJEKT);
            if (etapy != null && etapy.Tables.Count > 0 && etapy.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in etapy.Tables[0].Rows)
                {
                    if ((int)dr["k_typ_uzlu"] == 26)
                    {
                        continue;
                    }
                    Objektik obj = new Objektik();
                    obj.kodEtapy = (int)dr["k_vety"];
                    obj.kodPredchudce = ((AspeServer.Interface.IRstrom)(etapa as AspeServer.Interface.IEtapa)).KodVety;

                    string text = dr["znacka"] == System.DBNull.Value ? string.Empty : dr["znacka"].ToString().Trim() + " - ";
                    text += dr["nazev"] == System.DBNull.Value ? string.Empty : dr["nazev"].ToString().Trim();
                    obj.text = text;
                    this.htObjekty.Add(obj.kodEtapy, obj);


                    // The sub-object is loaded by its own "kod" and its "k_predch", and becomes
                    // the parent for the next level of the walk.
                    AspeServer.Interface.IPrvek subetapa = AktualniV.Varianta.IVar.VratEtapu((int)dr["kod"], (int)dr["k_predch"]);
                    this.fillChacheObjektuR(subetapa);
                }
            }
        }



        #endregion

        #region Grid
        /// <summary>
        /// The TrueDBGrid must be built first: VytvorANastavTrueDBGrid clears ds_grid1.Tables again
        /// before adding nazev1. If the FlexGrid were built first, its table nazev2 would be
        /// removed.
        /// </summary>
        public void VytvorGrid()
        {
            ds_grid1.Clear();
            ds_grid1.Tables.Clear();
            this.c1TrueDBGrid1.DataBindings.Clear();
            VytvorANastavTrueDBGrid();
            VytvorANastavFlexGrid();
        }


        #region trueDBGrid
        /// <summary>
        /// Reads the first "grid" element of config1. Each child element gives a column's name,
        /// type, caption, width, alignment and optionally its position, and the method builds table
        /// nazev1 from them. Table nazev1 is "vybrano", then the configured columns, then
        /// "typ_zadani". It then binds the table and sets per-column display rules by column name.
        /// </summary>
        private void VytvorANastavTrueDBGrid()
        {
            XmlNodeList xmlNoSeznamGridu;
            XmlNode xmlNoGrid;
            string strConfig;
            bool bPorzice = false;
            ArrayList sloupce = new ArrayList();
            SloupecGridu pom_sl;

            this.sloupce1.Clear();
            strConfig = (string)AspeClient.Tools.Konfigurace.VratKonfiguraci(config1, true);
            this.xmlDocConfig1.LoadXml(strConfig);
            xmlNoSeznamGridu = this.xmlDocConfig1.DocumentElement.GetElementsByTagName("grid");


            if (xmlNoSeznamGridu != null && xmlNoSeznamGridu.Count > 0)
            {
                xmlNoGrid = xmlNoSeznamGridu.Item(0);
                // Only the first column element decides whether "poradi" positions are read for
                // all columns.
                foreach (XmlAttribute attr in xmlNoGrid.ChildNodes[0].Attributes)
                {
                    if (attr.Name.Equals("poradi"))
                    {
                        bPorzice = true;
                        break;
                    }
                }
                foreach (XmlElement xelem in xmlNoGrid.ChildNodes)
                {
                    pom_sl = new SloupecGridu();
                    pom_sl.id = xelem.Attributes["name"].Value;
                    // The name "varianta" is replaced by "variantax" in any letter case; the data
                    // column and display column then go by "variantax".
                    if (pom_sl.id.ToLower() == "varianta")
                        pom_sl.id = "variantax";
                    pom_sl.DataType = xelem.Attributes["typ"].Value;
                    // The caption is the element text after localization by
                    // XGrid.GetLocalizedColumnCaption.
                    pom_sl.nazev_sloupce = SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(xelem.InnerText);
                    pom_sl.iSirkaSloupce = System.Convert.ToInt32(xelem.Attributes["width"].Value);
                    pom_sl.csZarovnani = xelem.Attributes["align"].Value;
                    if (bPorzice)
                    {
                        pom_sl.poradi = System.Convert.ToInt32(xelem.Attributes["poradi"].Value);
                    }
                    this.sloupce1.Add(pom_sl);
                }
            }
            this.ds_grid1.Clear();
            this.ds_grid1.Tables.Clear();

            // "vybrano" is added first as a bool column and comes before the configured columns in
            // either order branch.
            this.ds_grid1.Tables.Add(nazev1);
            DataColumn col = new DataColumn();

            col.ColumnName = "vybrano";
            col.Caption = StringResource.GetString("strSelected"); //"Vybráno"
            col.DataType = typeof(bool);
            this.ds_grid1.Tables[nazev1].Columns.Add(col);
            if (bPorzice)
            {
                int maxPoradi = -1;
                foreach (SloupecGridu sl in this.sloupce1)
                {
                    if (sl.poradi > maxPoradi)
                    {
                        maxPoradi = sl.poradi;
                    }
                }
                // The saved order is used only if every position from 1 to the number of columns
                // occurs exactly once. Otherwise the loop at 412 could leave columns out, so the
                // columns are added in XML order instead. Example: with 5 columns and a highest
                // poradi of 4, the ordered path is skipped.
                if (maxPoradi < this.sloupce1.Count)
                {
                    bPorzice = false;
                }
                // Index 0 is unused, so positions 1 to the column count map directly to slots.
                // Example: three columns with poradi 2, 1, 3 pass, and the columns are added as
                // the second, first and third XML elements. Poradi 2, 2, 3 hits a duplicate, so
                // the XML order is used.
                bool[] obsazenoPoradi = new bool[this.sloupce1.Count + 1];
                foreach (SloupecGridu sl in this.sloupce1)
                {
                    if (sl.poradi < 1 || sl.poradi > this.sloupce1.Count || obsazenoPoradi[sl.poradi])
                    {
                        bPorzice = false;
                        break;
                    }
                    obsazenoPoradi[sl.poradi] = true;
                }
            }
            if (bPorzice)
            {
                // Positions run from 1 to the column count, and each one adds only the first
                // column with that "poradi". This path is taken only when each position occurs
                // exactly once, so every column is added.
                for (int poradi = 1; poradi <= this.sloupce1.Count; poradi++)
                {
                    foreach (SloupecGridu sl in this.sloupce1)
                    {
                        if (sl.poradi == poradi)
                        {
                            col = new DataColumn();
                            col.ColumnName = sl.id;
                            col.Caption = sl.nazev_sloupce;
                            col.DataType = System.Type.GetType(sl.DataType);
                            this.ds_grid1.Tables[nazev1].Columns.Add(col);
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (SloupecGridu sl in this.sloupce1)
                {
                    col = new DataColumn();
                    col.ColumnName = sl.id;
                    col.Caption = sl.nazev_sloupce;
                    col.DataType = System.Type.GetType(sl.DataType);
                    this.ds_grid1.Tables[nazev1].Columns.Add(col);
                }
            }

            // "typ_zadani" always comes last and is hidden further down.
            col = new DataColumn();
            col.ColumnName = "typ_zadani";
            col.Caption = "typ_zadani";
            col.DataType = typeof(int);
            this.ds_grid1.Tables[nazev1].Columns.Add(col);

            
            // Binding after all columns exist lets the loop below find each display column by its
            // id.
            this.c1TrueDBGrid1.DataSource = this.ds_grid1.Tables[nazev1];

            // Every configured column starts locked with a grey background and gets a new Style.
            // Text columns filter with "Like". The money and percent columns get two decimals, and
            // quantity gets six. Only "procento", "zmena_joc" and "nazev_novy" are unlocked. The
            // "_novy" columns and the two editable numeric columns are drawn blue on white.
            foreach (SloupecGridu sl in this.sloupce1)
            {
			    C1.Win.C1TrueDBGrid.C1DisplayColumn dc = c1TrueDBGrid1.Splits[0].DisplayColumns[sl.id];
                C1.Win.C1TrueDBGrid.C1DataColumn dca = dc.DataColumn;
                dca.Caption = sl.nazev_sloupce;
                dc.Width = sl.iSirkaSloupce;
                dc.Locked = true;
                // The listed text columns filter with "Like" instead of an exact match.
                if (sl.id == "znacka" || sl.id == "znacka_pkv" || sl.id == "znacka_pkv_novy" ||
                    sl.id == "nazev" ||  sl.id == "nazev_novy" || sl.id == "mj" || sl.id == "mj_novy" ||
                    sl.id == "dodavatel" || sl.id == "dodavatel_novy")
                {
                    dca.FilterOperator = "Like";
                }
                C1.Win.C1TrueDBGrid.Style sty = new C1.Win.C1TrueDBGrid.Style();
                sty.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);

                if (sl.id == "mnozstvi")
                {
                    dca.NumberFormat = "### ### ##0.000000";
                }
                if (sl.id == "joc_puv" || sl.id == "joc" || sl.id == "kalk_cena")
                {
                    dca.NumberFormat = "### ### ##0.00";
                }
                if (sl.id == "procento")
                {
                    dca.NumberFormat = "### ### ##0.00";
                    dc.Locked = false;
                    sty.BackColor = Color.White;
                    sty.ForeColor = System.Drawing.Color.Blue;

                }
                if (sl.id == "mj_novy" || sl.id == "dodavatel_novy" || sl.id == "znacka_pkv_novy" || sl.id == "nazev_novy")
                {
                    sty.BackColor = Color.White;
                    sty.ForeColor = System.Drawing.Color.Blue;
                }
                if (sl.id == "zmena_joc")
                {
                    dca.NumberFormat = "### ### ##0.00";
                    dc.Locked = false;
                    sty.BackColor = Color.White;
                    sty.ForeColor = System.Drawing.Color.Blue;
                }
                if (sl.id == "nazev_novy")
                {
                    dc.Locked = false;
                }

                // Helper columns that carry codes or flags for rows are kept in the table but
                // hidden.
                if (sl.id == "k_dodavatel" || sl.id == "dodavatel_zmena" || sl.id == "p_znacka" || sl.id == "p_pkv_novy" || sl.id == "p_nazev" ||
                    sl.id == "nazev_zmena" || sl.id == "p_pkv" || sl.id == "p_mj" || sl.id == "k_mj" || sl.id == "mj_zmena" || sl.id == "k_dod_novy")
                {                    
                    dc.Visible = false;
                }
                
                // The alignment below is set on dc.Style after this assignment, so it lands on the
                // Style object just created. An "align" value other than "Center" or "Right" gives
                // left alignment.
                dc.Style = sty;

                switch (sl.csZarovnani)
                {
                    case "Center":
                        dc.Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                        break;
                    case "Right":
                        dc.Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Right;
                        break;
                    default:
                        dc.Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Left;
                        break;
                }
            }



            // These lookups by name expect config1 to define "procento", "check", "mj_novy",
            // "dodavatel_novy", "znacka_pkv", "znacka_pkv_novy", "rozlis" and "kodPolozky".
            // FetchStyle makes the grid ask for the style of each cell in "procento" and "check".
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["procento"].FetchStyle = true;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["check"].FetchStyle = true;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["check"].Width = 14;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["check"].AllowSizing = false;
            c1TrueDBGrid1.Columns["check"].Caption = "";




            this.c1TrueDBGrid1.Splits[0].DisplayColumns["vybrano"].DataColumn.Caption = StringResource.GetString("strSelected");
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["vybrano"].Width = 50;
            c1TrueDBGrid1.Columns["vybrano"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
            // "mj_novy", "dodavatel_novy" and "znacka_pkv_novy" get an in-cell button but stay
            // locked from the loop above, so typing in them is blocked.
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["mj_novy"].Button = true; ;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["dodavatel_novy"].Button = true;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["znacka_pkv_novy"].Button = true;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["znacka_pkv"].FilterButton = true;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["znacka_pkv_novy"].FilterButton = true;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["check"].FilterButton = true;
            
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["rozlis"].Visible = false;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["kodPolozky"].Visible = false;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["typ_zadani"].Visible = false;
            
            // Replaces any existing context menu with one holding a single item handled by
            // c1TrueDBGrid1Zpet_Click.
            c1TrueDBGrid1.ContextMenu = new ContextMenu();            
            MenuItem mi1 = new MenuItem(StringResource.GetString("strLimitkyZpet"));

            mi1.Click += new System.EventHandler(c1TrueDBGrid1Zpet_Click);            

    
            c1TrueDBGrid1.ContextMenu.MenuItems.Add(mi1);
        }

        #endregion
        /// <summary>
        /// Reads the first "grid" element of config2 the same way, adding a "visible" flag per
        /// column. Table nazev2 begins with "rozlis", "kod" and "typ_zadani", followed by the
        /// configured columns in XML order. It is bound through SetDataBinding on ds_grid1, and
        /// then widths, visibility, editing and alignment are set per column.
        /// </summary>
        private void VytvorANastavFlexGrid()
        {
            ArrayList sloupce = new ArrayList();
            this.sloupce.Clear();
            string strConfig;
            SloupecFlexGridu pom_sl;
            strConfig = (string)AspeClient.Tools.Konfigurace.VratKonfiguraci(config2, true);
            this.xmlDocConfig2.LoadXml(strConfig);

            C1.Win.C1FlexGrid.Column c1c;
            XmlNodeList xmlNoSeznamGridu;
            xmlNoSeznamGridu = this.xmlDocConfig2.DocumentElement.GetElementsByTagName("grid");

            if (xmlNoSeznamGridu != null && xmlNoSeznamGridu.Count > 0)
            {
                foreach (System.Xml.XmlElement xelem in xmlNoSeznamGridu.Item(0).ChildNodes)
                {
                    pom_sl = new SloupecFlexGridu();
                    pom_sl.id = xelem.Attributes["name"].Value;
                    pom_sl.DataType = xelem.Attributes["typ"].Value;
                    pom_sl.nazev_sloupce = SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(xelem.InnerText);
                    pom_sl.iSirkaSloupce = System.Convert.ToInt32(xelem.Attributes["width"].Value);
                    pom_sl.csZarovnani = xelem.Attributes["align"].Value;
                    pom_sl.visible = System.Convert.ToBoolean(xelem.Attributes["visible"].Value);
                    // When povolVyssiAgregace returns true for the variant's KodVety, "znacka_sd"
                    // and "nazev_sd" are hidden whatever config2 says.
                    if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodVety))
                    {
                            if (pom_sl.id == "znacka_sd" || pom_sl.id == "nazev_sd")
                                pom_sl.visible = false;                      
                    }
                    
                    this.sloupce.Add(pom_sl);
                }
            }
            DataColumn col;

            this.ds_grid1.Tables.Add(nazev2);
            col = new DataColumn();
            col.ColumnName = "rozlis";
            col.Caption = "rozlis";
            col.DataType = typeof(int);
            this.ds_grid1.Tables[nazev2].Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "kod";
            col.Caption = "kod";
            col.DataType = typeof(int);
            this.ds_grid1.Tables[nazev2].Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "typ_zadani";
            col.Caption = "typ_zadani";
            col.DataType = typeof(int);
            ds_grid1.Tables[nazev2].Columns.Add(col);

            foreach (SloupecFlexGridu sl in this.sloupce)
            {
                col = new DataColumn();
                col.ColumnName = sl.id;
                col.Caption = sl.nazev_sloupce;
                col.DataType = System.Type.GetType(sl.DataType);
                this.ds_grid1.Tables[nazev2].Columns.Add(col);
            }
            c1FlexGrid1.SetDataBinding(this.ds_grid1, nazev2);
            foreach (SloupecFlexGridu sl in this.sloupce)
            {
                c1c = c1FlexGrid1.Cols[sl.id];
                    c1c.Caption = sl.nazev_sloupce;
                    c1c.Width = sl.iSirkaSloupce;
                    c1c.Visible = sl.visible;
                    // Among the configured columns, only "vybrano" is left out of the read-only
                    // grey setup, so it keeps the grid's editing setting for ticking rows.
                    if (sl.id != "vybrano")
                    {
                        c1c.AllowEditing = false;
                        c1c.Style.ForeColor = Color.Black;
                        c1c.Style.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
                    }
                    switch (sl.csZarovnani)
                    {
                        case "Center":
                            c1c.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                            break;
                        case "Right":
                            c1c.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                            break;
                        default:
                            c1c.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                            break;
                    }

            }

            this.c1FlexGrid1.Cols["typ_zadani"].Visible = false;
            // Runs after the column setup from config2, so any settings it applies for "Rozpocty"
            // are the last ones set on the columns.
            this.c1FlexGrid1.NactiNastaveni("Rozpocty", config2);
            this.c1FlexGrid1.Styles.Add("smazat");
            
            // Same pattern as the TrueDBGrid: a new context menu with a single item handled by
            // c1FlexGrid1Zpet_Click.
            c1FlexGrid1.ContextMenu = new ContextMenu();        
            MenuItem mi1 = new MenuItem(StringResource.GetString("strLimitkyZpet"));

            mi1.Click += new System.EventHandler(c1FlexGrid1Zpet_Click);

            
       
            c1FlexGrid1.ContextMenu.MenuItems.Add(mi1);
        }

        #endregion

        #region data do gridu

        /// <summary>
        /// Builds an eight-item argument array for the LIMITKY_HROMADNA_ZMENA report, fetches the
        /// dataset and passes it to UpravData. It then shows and ticks only the FlexGrid rows that
        /// match the TrueDBGrid's current row. POLOZKARR, STAVDIL and OBJEKT send the node's own
        /// kod in args[0]. Any other node type sends the variant code with the VARIANTA type.
        /// </summary>
        private void ZjistiData(int kod, AspeSdilene.Enums.TYP_UZLU typ_uzlu)
        {
            object[] args = new object[8];

            if (typ_uzlu == AspeSdilene.Enums.TYP_UZLU.POLOZKARR)
            {
                args[0] = kod;
                args[6] = (int)AspeSdilene.Enums.TYP_UZLU.POLOZKARR;
            }
            else if(typ_uzlu == AspeSdilene.Enums.TYP_UZLU.STAVDIL)
            {
                args[0] = kod;
                args[6] = (int)AspeSdilene.Enums.TYP_UZLU.STAVDIL;
            }
            else if(typ_uzlu == AspeSdilene.Enums.TYP_UZLU.OBJEKT)
            {
                args[0] = kod;
                args[6] = (int)AspeSdilene.Enums.TYP_UZLU.OBJEKT;
            }
            else
            {
                args[0] = akt_var_kod;
                args[6] = (int)AspeSdilene.Enums.TYP_UZLU.VARIANTA;
            }
                args[1] = 0;
                args[2] = 3;
                args[3] = 1;
                args[4] = 1;
                args[7] = true;
            ArrayList pom = new ArrayList();
            // args[5] receives the k_typ_pkv of every row from VratUdajeStromKV0(1), in row order.
            foreach (DataRow dr_row in akt_var.VratUdajeStromKV0(1).Rows)
            {
                pom.Add((int)dr_row["k_typ_pkv"]);
            }
            int[] k_typu_pkv = new int[pom.Count];
            // CopyTo into an int[] unboxes each item, which works because every item was added as
            // an int.
            pom.CopyTo(k_typu_pkv);
            args[5] = k_typu_pkv;
            
            DataSet dataset = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.LIMITKY_HROMADNA_ZMENA, args);

            UpravData(dataset);
            
            this.pocetZobrazenychRadku = 0;
            // Starts at 1 to skip the FlexGrid's fixed header row. Each data row is compared with
            // c1TrueDBGrid1.Row through JestliPakJsouStejne. A matching row is shown, ticked, has
            // its "kod" added to vybranePR and is counted, and any other row is hidden and
            // unticked.
            for (int i = 1; i < c1FlexGrid1.Rows.Count; i++)
            {
                if (JestliPakJsouStejne(this.c1TrueDBGrid1.Row, i))
                {
                    c1FlexGrid1.Rows[i].Visible = true;
                    this.c1FlexGrid1[i, "vybrano"] = true;
                    this.vybranePR.Add((int)c1FlexGrid1[i, "kod"]);
                    this.pocetZobrazenychRadku += 1;
                }
                else
                {
                    c1FlexGrid1.Rows[i].Visible = false;
                    this.c1FlexGrid1[i, "vybrano"] = false;
                }
            }

            // "rozlis" and "kod" are hidden only here, after the data load, even though they exist
            // from VytvorANastavFlexGrid on.
            c1FlexGrid1.Cols["rozlis"].Visible = false;
            c1FlexGrid1.Cols["kod"].Visible = false;

            // Every TrueDBGrid row starts unticked, even though the matching FlexGrid rows were
            // ticked above.
            foreach (DataRow drFg in this.ds_grid1.Tables[nazev1].Rows)
            {
                drFg["vybrano"] = false;
            }

            this.vytvoritNovyRadek = false;
            
            return;
        }
        #endregion
    }
}
