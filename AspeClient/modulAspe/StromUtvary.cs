/*
 * Fills a TreeView with the unit hierarchy read through GlobalObj.modulAspeI. It starts from the
 * rows of the root unit, then recursively loads every sub-unit, registers each one in
 * GlobalObj.aspeTreeCache, and finally prunes the units the current user may not see.
 * NaplnImageList runs before the first build: it fills the context-menu image list, the tree image
 * list and the parallel colour list, and stores the start index of each group of order and variant
 * icons in static fields. After building, expansion and selection are restored from the
 * "stromAspe" configuration entry, which ZapisStromDoXML writes back through StromKonfigurace. The
 * remaining methods search loaded nodes by type and code, descend along a unit path taken from a
 * DataSet, reload a node's children, and fold start or finish dates over the stage leaves of a
 * subtree.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeServer.Interface;
using AspeSdilene.Enums;


namespace AspeClient.modulAspe
{
	/// <summary>
	/// Summary description for StromUtvary.
	/// </summary>
	public partial class StromUtvary : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
	{
        String cesta_soubor = "";
        public TreeViewScroll treeUtvary; //StromUtvary
        private ImageList imageListStromUtvary;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Static, so every instance shares the root unit; NactiStrom overwrites it on each load.
        /// </summary>
        private static IUtvar UtvarRoot;
		/// <summary>
		/// Start indexes into imageListStromUtvary of the four-image groups that NaplnImageList
		/// appends after the unit-type icons. They are static, so they are shared by all instances
		/// and valid only after NaplnImageList has run.
		/// </summary>
		public static int iImageIndexIkony_ZakVar_navrh;
		public static int iImageIndexIkony_ZakVar_realizace;
		public static int iImageIndexIkony_ZakVar_dokonceno;
		public static int iImageIndexIkony_ZakVar_neziskana;
        public static int iImageIndexIkony_ZakVar_ostatni;
        private ImageList imageListContext;
        /// <summary>
        /// Recreated at the start of every NactiStrom call.
        /// </summary>
        private CIndexyDoImageListuContextMenu IndexyDoImageListuContextMenu;
        private Panel panel1;


        bool _boolNacitaSeStrom = false;  //pomocna promenna aby se nezacalo omylem nacitat podstrom kdyz jeste cely strom neni nacten


        /// <summary>
        /// True only when the g_param flag pouzit_evid_cis and the local configuration value
        /// radit_dle_evid_cis are both true; recomputed on each load.
        /// </summary>
        bool useEvidCislo;

        private bool ke_kontrole;
        private string hlaska_progressu;
        private bool th_end;
        private bool error;
        private int kodZakazky;
        private int newKodXLS;
        private Label lbZakNazev;
        private Label lbZakZnacka;
        private IVarianta thVar;
        private bool ZobrazovatNerealizovaneStavby;
        private int kodRootUtvaru;
        public bool VELNEVIOStorno;
        private int kod_prev_var;
        private int kod_vynos_var;
        private int kod_naklad_var;
        private Zakazky_typ_stav _faze;
        private bool _TELDARELPredcasom;
        private IPrevadecVariantyNaProvadenou prevadec;
        private DataSet dsDodVar;
        private bool bPodleDod;
        private ITvoricDodVariant tvoricDodVar;
        private bool povedlo_se;
        private bool hotovo;
        private bool prevodDoArchivuOK;
        private DataSet dsNaklVar;
        private ITvoricNaklVariant tvoricNaklVariant;
        private IZakazka zakazkaTemp;
        private ArrayList SeznamXGrid;
        private string popisZakazky = string.Empty;

        /// <summary>
        /// Imported with the ANSI entry point and an int window handle; NactiStrom uses it once,
        /// after the selected node has been scrolled into view.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);


        /// <summary>
        /// vyvolava se kdyz se zmeni strom kvuli nascitani dalsiho poduzlu
        /// </summary>
        public event ObsluhaUdalostiZmenyStromu ObsluhaZmenyStromu;


        /// <summary>
        /// These stay null unless the constructor finds no designer host service, so code that uses
        /// them has to allow for null while the control is in a designer.
        /// </summary>
        private Image imgCervena = null;
        private Image imgCervenaH = null;
        private Image imgModra = null;
        private Image imgZelena = null;
        private Image imgCerna = null;
        private Image imgOranzova = null;

        /// <summary>
		/// konstruktor
		/// </summary>
		public StromUtvary()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            //oprava problemu s vertikalnim posunem 1.vetve
            this.treeUtvary.Padding = new Padding(0);
			// This setting is static and process-wide: it turns off the cross-thread access check
			// for every control in the application, not only for this one.
			Control.CheckForIllegalCrossThreadCalls = false;

            // Gives the scrolling tree a reference back to this control.
            treeUtvary.hlavni = this;

            this.treeUtvary.ItemHeight = 25;

            // The stage images are read from this class's own resources only when no IDesignerHost
            // service is found, which keeps designer-time construction from touching the resource
            // set.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                ResourceManager resources = new ResourceManager(typeof(StromUtvary));
                imgCervena = (Image)resources.GetObject("stavba_cervena");
                imgCervenaH = (Image)resources.GetObject("stavba_cervenaH1");
                imgModra = (Image)resources.GetObject("stavba_modra");
                imgZelena = (Image)resources.GetObject("stavba_zelena");
                imgCerna = (Image)resources.GetObject("stavba_cerna");
                imgOranzova = (Image)resources.GetObject("stavba_oranzova");
            }

            this.treeUtvary.AllowDrop = true;
        }


        /// <summary>
        /// The tree's vertical offset is the current height of panel1.
        /// </summary>
        public int PosunStromu {get { return panel1.Height; }}


		/// <summary>
		/// metoda ne nacte cely strom
		/// </summary>
        public void NactiStrom()
		{
			// Set for the whole build and cleared only after pruning and selection are done, so
			// sub-tree loading that checks this flag does not start on a half-built tree.
			_boolNacitaSeStrom = true;			
            IndexyDoImageListuContextMenu = new CIndexyDoImageListuContextMenu();    
			// NaplnImageList only appends to GlobalObj.BarvaUtvaruDleUrovne, so it is called just
			// once, while imageListContext is still null.
			if(imageListContext == null) 
            {
				NaplnImageList();
			}

			UtvarRoot = GlobalObj.modulAspeI.VratRootUtvar();
            kodRootUtvaru = UtvarRoot.KodVety;

            object zobrazNereal = GlobalObj.modulAspeI.VratHodnotu("zobraz_nereal_var","g_param","kod>0");

            // Any non-bool value, including DBNull, counts as false.
            ZobrazovatNerealizovaneStavby = zobrazNereal is bool ? Convert.ToBoolean(zobrazNereal): false;

            object pouzitEvidCis = GlobalObj.modulAspeI.VratHodnotu("pouzit_evid_cis", "g_param");


            object radit = Konfigurace.VratKonfiguraci("radit_dle_evid_cis");

            // All three conditions must hold; radit is only honoured when it is a real bool.
            this.useEvidCislo = pouzitEvidCis != DBNull.Value && ((bool)pouzitEvidCis) && (radit is bool ? (bool)radit : false);

            if (UtvarRoot == null)
            {
                UtvarRoot = GlobalObj.modulAspeI.VratRootUtvar();
                kodRootUtvaru = UtvarRoot.KodVety;
            }

            TreeNode uzel = null;
			TreeNode tnUtvaruSub;
			NODEDATA infoUzel = null;

            // The root unit's own properties; each row becomes a top-level node that carries the
            // root's code, not a code from the row.
            DataSet ds = UtvarRoot.VratVlastnosti("znacka", "nazev", "k_uroven");
            int pocet_vsech_utvaru = UtvarRoot.PocetVsechPodUtvaru();
            int iUroven = UtvarRoot.VratUroven();
            int iKodVety = UtvarRoot.KodVety;
            // BeginUpdate is matched by the EndUpdate near the end of the method, so nothing is
            // repainted while nodes are added and removed.
            treeUtvary.BeginUpdate();
            
            treeUtvary.Nodes.Clear();
            // The tree and the shared cache are cleared together, so the cache holds entries only
            // for the nodes about to be built.
            GlobalObj.aspeTreeCache.Clear();

            //Utvary bez variant
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Node text is "znacka - nazev" with trailing spaces trimmed from both parts, for
                // example "A1  " and "Main " give "A1 - Main".
                String text_uzlu = dr["znacka"].ToString().TrimEnd() + " - " + dr["nazev"].ToString().TrimEnd();
                uzel = new TreeNode(text_uzlu);
                uzel.BackColor = Color.FromArgb(255, 224, 224, 224);

                infoUzel = new NODEDATA(AspeSdilene.Enums.TYP_UZLU.UTVAR, iKodVety);

                uzel.Tag = infoUzel;
                infoUzel.uzel = uzel;

                uzel.ForeColor = Color.Black;
                this.treeUtvary.Nodes.Add(uzel);
                GlobalObj.aspeTreeCache.VlozitNovyDoTree_Utvar(-1,-1, iKodVety, iUroven);

                // An empty placeholder child of type PRAZDNY gives the node an expand sign before
                // its real children are loaded; nactiPodUtvary removes it once rows arrive.
                tnUtvaruSub = new TreeNode("");
                NODEDATA infoUzelSub = new NODEDATA(AspeSdilene.Enums.TYP_UZLU.PRAZDNY);
                tnUtvaruSub.Tag = infoUzelSub;
                infoUzelSub.uzel = tnUtvaruSub;
                uzel.Nodes.Add(tnUtvaruSub);
            } //konec foreach

            // Loads the whole unit hierarchy under the last top-level node, because infoUzel still
            // holds that node after the loop. If the DataSet had no rows, infoUzel is null and
            // nactiPodUtvary returns at once.
            nactiPodUtvary(infoUzel);

            //odstranit utvary, na kterych nic nelezi a nejsou me
            if (odstranNepovoleneUtvary(uzel))
            {
                this.treeUtvary.Nodes.Remove(uzel);
            }

            // Restores the saved expansion and selection first; the root node is selected only
            // when nothing was restored.
            OpenStromDleNastaveniXML(); 
            if(uzel != null && treeUtvary.SelectedNode == null)
            {
                treeUtvary.SelectedNode = uzel;
                uzel.Expand();
                // Same call that RefreshujUzel makes, here for the freshly expanded root.
                MyAfterExpand(uzel.Tag as NODEDATA);
            }

            // With no visible nodes, the main control shows a message label instead; it is added
            // to tabPageUdaje only if it has no parent yet, so repeated loads do not add it twice.
            if (this.treeUtvary.Nodes.Count == 0)
            {
                if (GlobalObj.hlavniAspeControl.label1.Parent == null)
                {
                    GlobalObj.hlavniAspeControl.tabPageUdaje.Controls.Add(GlobalObj.hlavniAspeControl.label1);
                }
                GlobalObj.hlavniAspeControl.label1.Text = StringResource.GetString("strNematePravaNaUtvary");
            }

            _boolNacitaSeStrom = false;            

			//spusti kreslení stromu
			if (treeUtvary != null)
				this.treeUtvary.EndUpdate();

            //srolovani ke zvolenemu uzlu
            if (this.treeUtvary.Nodes.Count > 0)
            {
                // Reached only with at least one node, and by then the block above has set a
                // selected node whenever the tree was not empty.
                this.treeUtvary.SelectedNode.EnsureVisible();
                // The message goes to the tree's window after EnsureVisible, so it acts on the
                // already-scrolled control.
                SendMessage(treeUtvary.Handle.ToInt32(), 276, 4, 0);
            }
        }
        /// <summary>
        /// Eagerly loads the complete sub-unit tree under the given node by recursion. Each level
        /// asks DataDoStromu for the children of the node's code and type, and each child is loaded
        /// in turn before its next sibling.
        /// </summary>
        private void nactiPodUtvary(NODEDATA infoUzel)
        {
            if (infoUzel == null)
            {
                return;
            }
            TreeNode uzel = infoUzel.uzel; // prvni uzel v datove strukture
            NODEDATA infoUzelSub = null; // datova polozka uzlu

            this.treeUtvary.BeginUpdate();
            try
            {
                string text;
                TreeNode tnUtvaruSub;

                // Returns the children of this node in the unit tree; a null result, no tables or
                // no rows leave the node and its placeholder untouched.
                DataSet dsUtvaru = GlobalObj.modulAspeI.DataDoStromu(infoUzel.kod, infoUzel.TypDatUzlu, KODY_STROMU.UTVARY);

                if (dsUtvaru != null && dsUtvaru.Tables.Count > 0 && dsUtvaru.Tables[0].Rows.Count > 0)
                {
                    // Marked loaded and cleared only when there are real rows, so the placeholder
                    // survives for a node whose query came back empty.
                    infoUzel.boolNacteno = true;

                    uzel.Nodes.Clear();

                    // An empty filter with sort "popis" gives every row ordered alphabetically by
                    // its display text.
                    foreach (DataRow dr in dsUtvaru.Tables[0].Select("", "popis"))
                    {
                        text = dr["popis"].ToString().Trim();
                        int iKodSub = System.Convert.ToInt32(dr["kod"]);
                        // The level is reduced by one here and increased by one again in the cache
                        // call, so for uroven 3 the cache receives 3.
                        int iUroven = System.Convert.ToInt32(dr["uroven"]) - 1;

                        tnUtvaruSub = new TreeNode(text);

                        tnUtvaruSub.ForeColor = Color.Black;
                        tnUtvaruSub.BackColor = Color.FromArgb(255, 224, 224, 224);

                        infoUzelSub = new NODEDATA(AspeSdilene.Enums.TYP_UZLU.UTVAR, iKodSub);
                        infoUzelSub.boolNacteno = false;
                        infoUzelSub.uzel = tnUtvaruSub;
                        tnUtvaruSub.Tag = infoUzelSub;

                        uzel.Nodes.Add(tnUtvaruSub);

                        // object.Equals compares both type and value, so only a boxed Int32 zero
                        // counts as "no children". A DBNull or any other numeric type gets a
                        // placeholder child.
                        if (!object.Equals(dr["pocet"], 0))
                        {
                            NODEDATA infoUzelSub2 = new NODEDATA(AspeSdilene.Enums.TYP_UZLU.PRAZDNY);
                            TreeNode tnUtvaruSub2 = new TreeNode("");
                            tnUtvaruSub2.Tag = infoUzelSub2;
                            infoUzelSub2.uzel = tnUtvaruSub2;
                            tnUtvaruSub.Nodes.Add(tnUtvaruSub2);
                        }

                        // Grey is inherited from a grey parent, except by the root unit.
                        if (uzel.ForeColor == Color.Gray && kodRootUtvaru != iKodSub)
                        {
                            tnUtvaruSub.ForeColor = Color.Gray;
                        }

                        GlobalObj.aspeTreeCache.VlozitNovyDoTree_Utvar(-1, -1, iKodSub, iUroven + 1);

                        // Recursion depth equals the depth of the unit hierarchy.
                        nactiPodUtvary(infoUzelSub);
                    }
                }
            }
            finally
            {
                // EndUpdate runs even if the data call or a nested level throws, so each
                // BeginUpdate above stays paired.
                this.treeUtvary.EndUpdate();
            }
        }

        
        /// <summary>
        /// metoda ne odstrani z celeho stromu (od uzlu) uzly (utvary), kde se nemam pravo na varianty
        /// </summary>
        /// <param name="uzel">uzel</param>
        /// <returns>bool</returns>
        private bool odstranNepovoleneUtvary(TreeNode uzel)
        {
            // Returns true when the caller should remove this node. Nothing is ever removed when
            // ModulASPESpravce.JeToSingl is true or the node is null.
            bool remove = false;

            if (!SdileneObjekty.ModulASPESpravce.JeToSingl
                && uzel != null
                )
            {
                // The first child decides the branch: a UTVAR child means this is an inner unit; a
                // placeholder or no children means a leaf unit.
                if (uzel.Nodes.Count > 0
                    && ((NODEDATA)uzel.Nodes[0].Tag).TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UTVAR
                    )
                {
                    //pokud uzel nema prava na varianty a je to muj utvar tak se uplne nevykreslit
                    if (!SdileneObjekty.ModulASPESpravce.PouzivatPravaNaUtvary
                        && ((NODEDATA)uzel.Tag).kod == SdileneObjekty.ModulASPESpravce.KodUtvaruAktualnihoUzivatele
                        )
                    {
                        // When unit rights are off and this is the user's own unit, the whole
                        // subtree is kept without pruning its children.
                        return remove;
                    }
                    //else jsem supervisor tak mi nic neudela

                    for (int a = (uzel.Nodes.Count - 1); a >= 0; --a)
                    {
                        if (odstranNepovoleneUtvary(uzel.Nodes[a]))
                        {
                            uzel.Nodes.RemoveAt(a);
                        }
                    }

                    // An inner unit survives only if at least one child unit survived.
                    remove = uzel.Nodes.Count == 0;
                }
                else
                {
                    //tady uz nejsame na urovni utvaru,
                    //a vrcholova cast stromu neobsahuje zadny utvar ktery by nasel...
                    //nastal pripad kdy mam prava jen na vyjmecne pracoviste na nejakem utvaru...
                    if (SdileneObjekty.ModulASPESpravce.PouzivatPravaNaUtvary)
                    {
                        // With unit rights on, a leaf unit is removed unless the rights list for
                        // the current user on this unit contains VIDET.
                        remove = true;
                        //s vyjimkou muj utvar ...

                        foreach (PRAVA_VARIANTY prava in SdileneObjekty.ModulASPESpravce.VratPravaPracovnika(
                            ((NODEDATA)uzel.Tag).kod, 
                            AspeSdilene.Enums.TYP_UZLU.UTVAR, 
                            SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele
                            , true))
                        {
                            if (prava == PRAVA_VARIANTY.VIDET)
                            {
                                remove = false;
                                break;                                
                            }
                        }                        
                    }
                    else
                    {
                        // Without unit rights, a leaf unit stays only if it is the current user's
                        // own unit.
                        remove = ! (((NODEDATA)uzel.Tag).kod == SdileneObjekty.ModulASPESpravce.KodUtvaruAktualnihoUzivatele);
                    }
                    
                }
            }

            return remove;            
        }

        /// <summary>
        /// Metoda pro naplneni ImageListu ikonama pro strom a do tooltipu jmeno ikony
        /// </summary>
        public void NaplnImageList()
        {
            // Context-menu images: indexes 0 to 9 all hold icNavrat, and 10 to 14 hold the
            // specific icons commented below. The index positions matter more than the images
            // themselves.
            imageListContext = new ImageList();

            for (int a = 0; a < 10; ++a)
            {
                imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNavrat"));//imageListContext.Images[0]
            }

            imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNavrat"));//imageListContext.Images[10]
            imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icNovy"));//imageListContext.Images[11]
            imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icOdstranit"));//imageListContext.Images[12]
            imageListContext.Images.Add(Resource.VratIkonu("modulAspe", "icAkce"));//icAkce //imageListContext.Images[13]
            imageListContext.Images.Add((Image)Resource.VratBitmapu("modulAspe", "Kopie"));//imageListContext.Images[14]


            XMLzaklad xmlzaklad = null;

            xmlzaklad = new XMLzaklad();
            // Colours for units, orders and variants are read from the AspeModulSettings XML.
            xmlzaklad.NactiXML("AspeModulSettings");
            
            imageListStromUtvary.Images.Clear();

            // The leading null shifts the colour list by one against the image list, so image i
            // pairs with colour i + 1.
            GlobalObj.BarvaUtvaruDleUrovne.Add(null);

            // nacti typy uzlu utvaru
            ITypUtvaru[] typyUtvaru = null;
            typyUtvaru = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();

            if (typyUtvaru != null)
            {

                ITypUtvaru tpUtvaru;
                Image img;
                Color barva;
                for (int iTU = 0; iTU < typyUtvaru.GetLength(0); ++iTU)
                {
                    tpUtvaru = typyUtvaru[iTU];

                    // Each unit type contributes one image, or the blank 16x16 bitmap if its icon
                    // is missing, plus the "cText" colour stored under the type's name.
                    img = SdileneObjekty.VratImage(tpUtvaru.KodIkony());
                    if (img == null)
                    {
                        img = GlobalObj.prazdnaBitmapa16x16;
                    }

                    imageListStromUtvary.Images.Add(img);

                    barva = xmlzaklad.CtiBarvuZXML(tpUtvaru.VratNazev(), "cText");
                    GlobalObj.BarvaUtvaruDleUrovne.Add(barva);
                }
            }


            Color barvaZ = xmlzaklad.CtiBarvuZXML("zakazka", "cText");
            Color barvaV = xmlzaklad.CtiBarvuZXML("varianta", "cText");

            // Each group takes the current image count as its start index and then adds four
            // images, the first and third with the order colour and the second and fourth with the
            // variant colour. With 3 unit types, navrh starts at 3, realizace at 7, ostatni at 11,
            // dokonceno at 15 and neziskana at 19; ostatni comes before dokonceno.
            iImageIndexIkony_ZakVar_navrh = imageListStromUtvary.Images.Count;
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "n_har_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "n_har_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "n_roz_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "n_roz_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            
            iImageIndexIkony_ZakVar_realizace = imageListStromUtvary.Images.Count;
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "r_har_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "r_har_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "r_roz_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "r_roz_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            
            iImageIndexIkony_ZakVar_ostatni = imageListStromUtvary.Images.Count;
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "o_har_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "o_har_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "o_roz_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "o_roz_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            
            iImageIndexIkony_ZakVar_dokonceno = imageListStromUtvary.Images.Count;
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "d_har_st")); GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "d_har_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "d_roz_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "d_roz_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            
            iImageIndexIkony_ZakVar_neziskana = imageListStromUtvary.Images.Count;
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "nz_har_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "nz_har_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "nz_roz_st"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZ);
            imageListStromUtvary.Images.Add((Image)Resource.VratBitmapu("modulAspe", "nz_roz_var"));GlobalObj.BarvaUtvaruDleUrovne.Add(barvaV);//19
            
        }

        /// <summary>
        /// metoda pro vraceni nejnizsiho data ze staveb
        /// </summary>
        /// <param name="uzel">uzel</param>
        /// <returns>DateTime</returns>
        public DateTime VratMinimalniDatumZeStaveb(TreeNode uzel, DateTime dateTempMinimum)
        {
            // Only leaf nodes are read; a node with children is only a route to its leaves, and
            // its own date is not considered.
            if (uzel.Nodes.Count == 0)
            {
                NODEDATA nodeData = uzel.Tag as NODEDATA;
                if (nodeData != null)
                {
                    // Both STAV and VAR_STAV leaves are looked up in the cache as STAV, and a leaf
                    // missing from the cache leaves the running value unchanged.
                    if (nodeData.TypDatUzlu == TYP_UZLU.STAV
                        || nodeData.TypDatUzlu == TYP_UZLU.VAR_STAV
                      )
                    {
                        DataRow dr = GlobalObj.aspeTreeCache.VratRowZCache(nodeData.kod, TYP_UZLU.STAV);
                        if (dr != null)
                        {
                            if (((DateTime)dr["zahajeni"]) < dateTempMinimum)
                            {
                                dateTempMinimum = ((DateTime)dr["zahajeni"]);
                            }
                        }
                    }
                }

                return dateTempMinimum;
            }
            else //rekurzivne pres podsktomy
            {                
                // Each child is seeded with the running minimum, so the result is the smaller of
                // the seed and every "zahajeni" date found; with no matching leaf the seed comes
                // back unchanged.
                foreach (TreeNode uzlic in uzel.Nodes)
                {
                    DateTime dateTempMinimumNode = VratMinimalniDatumZeStaveb(uzlic, dateTempMinimum);
                    if (dateTempMinimumNode < dateTempMinimum)
                    {
                        dateTempMinimum = dateTempMinimumNode;
                    }
                }
            }
            return dateTempMinimum;
        }
        /// <summary>
        /// metoda pro vraceni nejvyssiho data ze staveb
        /// </summary>
        /// <param name="uzel">uzel</param>
        /// <returns>DateTime</returns>
        public DateTime VratMaximalniDatumZeStaveb(TreeNode uzel, DateTime dateTempMaximum)
        {
            // Mirror of the minimum search, keeping the largest "dokonceni" among STAV and
            // VAR_STAV leaves, or the seed when none is larger.
            if (uzel.Nodes.Count == 0)
            {
                NODEDATA nodeData = uzel.Tag as NODEDATA;
                if (nodeData != null)
                {
                    if (nodeData.TypDatUzlu == TYP_UZLU.STAV
                        || nodeData.TypDatUzlu == TYP_UZLU.VAR_STAV
                      )
                    {
                        DataRow dr = GlobalObj.aspeTreeCache.VratRowZCache(nodeData.kod, TYP_UZLU.STAV);
                        if (dr != null)
                        {
                            if (((DateTime)dr["dokonceni"]) > dateTempMaximum)
                            {
                                dateTempMaximum = ((DateTime)dr["dokonceni"]);
                            }
                        }
                    }
                }

                return dateTempMaximum;
            }
            else //rekurzivne pres podsktomy
            {
                foreach (TreeNode uzlic in uzel.Nodes)
                {
                    // The variable carries the name "Minimum" but holds the maximum found in the
                    // child's subtree.
                    DateTime dateTempMinimumNode = VratMaximalniDatumZeStaveb(uzlic, dateTempMaximum);
                    if (dateTempMinimumNode > dateTempMaximum)
                    {
                        dateTempMaximum = dateTempMinimumNode;
                    }
                }
            }
            return dateTempMaximum;
        }

        /// <summary>
        /// metoda uloziuje stav stromu
        /// </summary>
        public void ZapisStromDoXML()
        {
            // An empty tree writes nothing, so the previously saved state stays in the
            // configuration.
            if (this.treeUtvary.Nodes.Count > 0)
            {
                // StromKonfigurace walks the tree and gathers the code lists and the last active
                // node that are serialised below.
                StromUtvary.StromKonfigurace stromConfig = new StromUtvary.StromKonfigurace(this);
                stromConfig.ZapisStrom(this.treeUtvary);

                StringWriter stringWriter = new StringWriter();
                XmlTextWriter w = new XmlTextWriter(stringWriter);

                // A single <strom> element carries everything as attributes;
                // OpenStromDleNastaveniXML and NaplnNaposledyVybraneStrom read the same
                // "stromAspe" key.
                w.WriteStartElement("strom");
                w.WriteAttributeString("utvary_kody", stromConfig.kodyUtvary);
                w.WriteAttributeString("zakazky_kody", stromConfig.kodyZakazky);
                w.WriteAttributeString("varianty_kody", stromConfig.kodyVarianty);
                w.WriteAttributeString("typ_uzlu_last_kod", stromConfig.typAktUzlu.ToString());
                w.WriteAttributeString("last_kod", stromConfig.iLastAktKod.ToString());
                w.WriteAttributeString("last_kod_vp", stromConfig.iLastAktKodVP.ToString());
                w.WriteEndElement();

				String strXML = stringWriter.ToString();

                Konfigurace.ZapisKonfiguraci("stromAspe", strXML, true);
            }
        }

        /// <summary>
        /// metoda obnovy strom kliknutim v gridu nastaveni (v konkretnim druhe zakazky)
        /// </summary>
        /// <returns>1 kdyz obnoveni proslo</returns>
        public int NaplnNaposledyVybraneStrom()
        {
            StromUtvary.StromKonfigurace stromConfig = new StromUtvary.StromKonfigurace(this);
            // Returns whatever StromKonfigurace reports.
            return stromConfig.NaplnNaposledyVybraneStrom(this.treeUtvary, "stromAspe");
        }

        /// <summary>
        /// Expands the saved branches and then selects the saved node, or the first top-level node
        /// when iLastAktKod is -1. If the saved node cannot be found, the selection is left
        /// unchanged.
        /// </summary>
        public void OpenStromDleNastaveniXML()
        {
            StromUtvary.StromKonfigurace configStrom = new StromUtvary.StromKonfigurace(this);

            configStrom.ExpandujStrom(this.treeUtvary, "stromAspe");

            if (this.treeUtvary.Nodes.Count > 0)
            {
                TreeNode tnLastNode;
                if (configStrom.iLastAktKod != -1)
                {
                    tnLastNode = NajdiUzel(configStrom.typAktUzlu, configStrom.iLastAktKod);                                        
                }
                else
                {
                    tnLastNode = this.treeUtvary.Nodes[0];
                }

                if (tnLastNode != null)
                {
                    //nasledujici radek je tu kvuli tomu pokud byl predtim selected stejny ale, ze databaze se cetla pro 
                    //konkretniho aktualniho uzivatele tak se nezavola event afterSelected
                    //a nezobrazi se hodnoty v tabulce parametru
                    //toto aspon nejak vyresi situaci
                    //ale take zameni-li se uzivatel...
                    this.treeUtvary.SelectedNode = null;
                    this.treeUtvary.SelectedNode = tnLastNode;
                }
            }
        }

        /// <summary>
        /// Depth-first search from the first top-level node only, matching both node type and code;
        /// returns null on an empty tree. Only nodes already loaded into the tree can be found.
        /// </summary>
        public TreeNode NajdiUzel(TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu)
        {
            TreeNode tn;

            if (this.treeUtvary.Nodes.Count > 0)
            {
                tn = NajdiPodUzel(treeUtvary.Nodes[0], typHledanehoUzlu, iKodPrvkuUzlu);
            }
            else
            {
                tn = null;
            }

            return tn;
        }

        /// <summary>
        /// Pre-order search: the parent is tested before its children, and the first match wins.
        /// Placeholder nodes never match because they carry no code.
        /// </summary>
        public TreeNode NajdiPodUzel(TreeNode parentNode, TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu)
        {
            NODEDATA objReferencedByParentTreeNode = (NODEDATA)parentNode.Tag;

            
            if (objReferencedByParentTreeNode != null 
                && objReferencedByParentTreeNode.kod == iKodPrvkuUzlu &&
                     typHledanehoUzlu == objReferencedByParentTreeNode.TypDatUzlu)
            {
                return parentNode;
            }

            TreeNode treeNode = null;
            foreach (TreeNode tn in parentNode.Nodes)
            {
                treeNode = NajdiPodUzel(tn, typHledanehoUzlu, iKodPrvkuUzlu);
                if (treeNode != null)
                {
                    return treeNode;
                }
            }
            return null;
        }

  

        /// <summary>
        /// metoda pro nalezeni uzlu v grafickem stromu - zakazky
        /// </summary>
        /// <param name="dsUtvaru">dsUtvaru</param>
        /// <param name="iKodPrvkuUzlu">iKodPrvkuUzlu</param>
        /// <returns>TreeNode</returns>
        public TreeNode NajdiUzelZakazky(DataSet dsUtvaru, int iKodPrvkuUzlu)
        {
            // Descends from the first top-level node along the unit path described by dsUtvaru,
            // expanding each unit on the way, then looks for the target code among the children of
            // the deepest unit reached.
            TreeNode tnUzel = treeUtvary.Nodes[0];

            // Rows whose predecessor is the top node start the path.
            DataRow[] row = dsUtvaru.Tables[0].Select("k_predch=" + ((NODEDATA)tnUzel.Tag).kod);

            if (row.Length == 0)
            {
                // When no row hangs directly under the top node, the level of the first row with
                // no predecessor is used. Direct children of the top node are expanded when their
                // code appears at that level or deeper, but the search stays at the top node.
                row = dsUtvaru.Tables[0].Select("k_predch is null");

                DataView dwEx = new DataView(dsUtvaru.Tables[0], "uroven>=" + row[0]["uroven"], "uroven Asc", DataViewRowState.CurrentRows);
                
                foreach (DataRowView drEx in dwEx)
                {                    
                    foreach (TreeNode uzel in tnUzel.Nodes)
                    {
                        if (((NODEDATA)uzel.Tag).kod == (int)drEx["kod"])
                        {
                            if (!uzel.IsExpanded)
                                uzel.Expand();
                        }
                    }
                }

                foreach (TreeNode uzel in tnUzel.Nodes)
                {
                    if (((NODEDATA)uzel.Tag).kod == iKodPrvkuUzlu)
                    {
                        return uzel;
                    }
                }
                return null;
            }


            // Rows are visited in ascending level; a row matching a child of the current node
            // expands that child and makes it current. With kod 5 at level 2 under the top node
            // and kod 9 at level 3 under 5, the walk moves top, then 5, then 9, and the target is
            // sought among 9's children.
            DataView dw = new DataView(dsUtvaru.Tables[0], "uroven>=" + row[0]["uroven"], "uroven Asc", DataViewRowState.CurrentRows);


            foreach (DataRowView dr in dw)
            {
                foreach (TreeNode uzel in tnUzel.Nodes)
                {
                    // The cast unboxes to int, so the "kod" column has to hold Int32 values.
                    if (((NODEDATA)uzel.Tag).kod == (int)dr["kod"])
                    {
                        if (!uzel.IsExpanded)
                            uzel.Expand();
                        tnUzel = uzel;
                    }
                }
            }

            foreach (TreeNode uzel in tnUzel.Nodes)
            {
                if (((NODEDATA)uzel.Tag).kod == iKodPrvkuUzlu)
                {
                    return uzel;
                }
            }
            return null;
        }
        /// <summary>
        /// metoda provede refresh vybraneho prvku stromu
        /// </summary>
        /// <param name="typHledanehoUzlu">typHledanehoUzlu</param>
        /// <param name="iKodPrvkuUzlu">iKodPrvkuUzlu</param>
		public bool RefreshujUzel(TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu)
        {
            // Returns false when no loaded node has this type and code.
            TreeNode uzlik = NajdiUzel(typHledanehoUzlu, iKodPrvkuUzlu);

            if (uzlik != null)
            {
                return RefreshujUzel(uzlik);
            }
			else
			{
				return false;
			}

        }

		public bool RefreshujUzel(TreeNode uzlik)
		{
			if (uzlik != null)
			{
				// Drops all children and resets boolNacteno before calling MyAfterExpand, the same
				// call NactiStrom makes for the root.
				uzlik.Nodes.Clear();

                NODEDATA ndata = uzlik.Tag as NODEDATA;
                ndata.boolNacteno = false;
                MyAfterExpand(ndata);
            }
			else
			{
				return false;
			}
			return true;
		}


        public void ZrusStrom()
        {
            // Only the visible nodes are removed; GlobalObj.aspeTreeCache and UtvarRoot keep their
            // contents until the next NactiStrom.
            this.treeUtvary.Nodes.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    }
}
