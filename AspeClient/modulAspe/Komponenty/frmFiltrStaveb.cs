/*
 * Shows the construction tree as a checkbox tree: organisational units, with their variants
 * beneath them. The current user ticks variants, and each tick is stored as a classification row
 * that links the variant's project to the user. The constructor calls NactiStrom, which fills the
 * image list, builds the unit hierarchy recursively, prunes units the user may not see, hangs
 * variant nodes under the remaining leaf units and ticks the variants already classified.
 * NaplnImageList sets the static image-group indices, and VratIndexIkonyPodleStavuVarianty reads
 * them when it picks variant icons. Check changes made after loading set a dirty flag, and OK or a
 * Yes on closing walks the tree with ulozitZatrideni to add or delete the classification rows.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;

using AspeClient;
using System.Runtime.InteropServices;
using System.Data.SqlClient;





namespace AspeClient.modulAspe.Komponenty
{
    public partial class frmFiltrStaveb : AspeClient.Tools.AspeBaseForm
    {
        #region Instančni proměnné

        /// <summary>
        /// Managed copy of the Win32 TVITEM record passed with TVM_SETITEM. A C# struct is laid out
        /// sequentially by default, so the fields must keep this native order. HideCheckBox fills
        /// only hItem, mask, stateMask and state.
        /// </summary>
        public struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        /// <summary>
        /// True only when the global parameter pouzit_evid_cis is true and the local setting
        /// radit_dle_evid_cis is a boolean true; NactiStrom sets it.
        /// </summary>
        bool useEvidCislo;

        /// <summary>
        /// Static, so the root unit fetched by the first form instance is reused by every later
        /// instance instead of being requested again.
        /// </summary>
        static IUtvar UtvarRoot = null;

        // kód kořenového útvaru při filtrování
        int kodRootUtvaru;

        // pomocná variabla pro získání vlastností fází a současně i vlastností fázi ve vazbě na variantu
        IVarianta var;


        /// <summary>
        /// Definice image v imageListStromUtvary. Konkrétní promìnné. pouze pro zakázku a variantu
        /// </summary>
        public static Int32 iImageIndexIkony_ZakVar_navrh = 0;
        /// <summary>
        /// Each of these holds the first index of a four-image group in imageListStromUtvary.
        /// NaplnImageList assigns them and VratIndexIkonyPodleStavuVarianty adds the slot offsets;
        /// they stay 0 until the list has been filled.
        /// </summary>
        public static Int32 iImageIndexIkony_ZakVar_realizace = 0;
        public static Int32 iImageIndexIkony_ZakVar_dokonceno = 0;
        public static Int32 iImageIndexIkony_ZakVar_neziskana = 0;
        public static Int32 iImageIndexIkony_ZakVar_ostatni = 0;


        /// <summary>
        /// WIN API.
        /// http://www.codeguru.com/cpp/controls/treeview/odds_ends/article.php/c4949/
        /// http://msdn2.microsoft.com/en-us/library/ms672874.aspx
        /// </summary>
        public const int TVIF_STATE = 8;
        /// <summary>
        /// With this mask, a state value of 0 clears the state-image bits, which is where a
        /// checkbox tree keeps each node's checkbox image.
        /// </summary>
        public const int TVIS_STATEIMAGEMASK = 0xF000;
        public const int TV_FIRST = 0x1100;
        /// <summary>
        /// TV_FIRST + 63 = 0x113F, the wide-character form of the tree view set-item message.
        /// </summary>
        public const int TVM_SETITEM = TV_FIRST + 63;

        /// <summary>
        /// Raw message send used by HideCheckBox; the returned result is ignored there.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// dotazník
        /// </summary>
        private bool kontrolaUlozeniCheck = false;

        /// <summary>
        /// Stays false while the constructor builds and pre-ticks the tree, so the checks set by
        /// inicializaceCheckboxu do not count as user changes in tVSfiltrStaveb_AfterCheck_1.
        /// </summary>
        private bool hlidacZaskrtnuti = false;





        #endregion

        #region Konstuktor
        public frmFiltrStaveb()
        {
            InitializeComponent();
            // Appends a fixed image from the shared application image list to this form's own
            // list.
            imageListFiltrStaveb.Images.Add(SdileneObjekty.AspeImageList.Images[14]);

            lNastavProUziv.Text = StringResource.GetString("strNastaveniProUzivatele");
            lAktUziv.Text = ModulASPESpravce.JmenoAktualnihoUzivatele;
            this.Text = StringResource.GetString("strFazeSVlastniFiltr");

            // fáze
            this.NactiStrom();
            // Only top-level nodes are expanded; deeper units stay collapsed.
            for (Int32 nPom = 0; nPom < tVSfiltrStaveb.Nodes.Count; nPom++)
            {
                tVSfiltrStaveb.Nodes[nPom].Expand();          
            }

            // Set last, so the AfterCheck events raised while NactiStrom ticked saved variants are
            // ignored; from here on any check change marks the form as unsaved.
            hlidacZaskrtnuti = true;
        }

        #endregion

        #region NactiStrom - inicializované načítání stromu
        /// <summary>
        /// Builds the tree in four passes whose order matters. Subunits are loaded and pruned while
        /// the tree holds only structure nodes, because odstranNepovoleneUtvary decides by the type
        /// of a node's first child. Variants are added afterwards under leaf units, and checkboxes
        /// are set last, once the variant leaves exist.
        /// </summary>
        public void NactiStrom()
        {
            NaplnImageList();

            // The root unit and its code are fetched only while the static root is still null.
            if (frmFiltrStaveb.UtvarRoot == null)
            {
                UtvarRoot = GlobalObj.modulAspeI.VratRootUtvar();
                kodRootUtvaru = UtvarRoot.KodVety;
            }

            object valObj = GlobalObj.modulAspeI.VratHodnotu("pouzit_evid_cis", "g_param");
            object radDleEvidCisObj = Konfigurace.VratKonfiguraci("radit_dle_evid_cis");

            // A DBNull parameter counts as false, and a configuration value that is not a bool
            // also counts as false.
            this.useEvidCislo = (valObj == DBNull.Value ? false : (bool)valObj)
                && (radDleEvidCisObj is bool ? (bool)radDleEvidCisObj : false);

     
            NODEDATA nodeData = null;            
            TreeNode treeNodeKoren = null;
            // The root's properties; one top-level node is created per returned row.
            DataSet dataVlastnosti = UtvarRoot.VratVlastnosti("znacka", "nazev", "k_uroven");
            Int32 pocetUtvaru = UtvarRoot.PocetVsechPodUtvaru();
            
            Int32 rootUroven = UtvarRoot.VratUroven();
            Int32 rootKod = UtvarRoot.KodVety;

            tVSfiltrStaveb.BeginUpdate();
            tVSfiltrStaveb.Nodes.Clear();

            // načtení stromu
            foreach (DataRow rowDataSet in dataVlastnosti.Tables[0].Rows)
            {                    
                // The caption is "znacka - nazev" with trailing spaces trimmed, and the image
                // index is the root level minus one.
                treeNodeKoren = new TreeNode(rowDataSet["znacka"].ToString().TrimEnd() + " - " + rowDataSet["nazev"].ToString().TrimEnd(),
                    rootUroven - 1, rootUroven - 1);
                nodeData = new NODEDATA(TYP_UZLU.Struktura_stavby, rootKod);
                treeNodeKoren.Tag = nodeData;
                nodeData.uzel = treeNodeKoren;
                // A root node is drawn grey when the static root's code differs from the value
                // held in kodRootUtvaru.
                if (UtvarRoot.KodVety != this.kodRootUtvaru)
                {
                    treeNodeKoren.ForeColor = Color.Gray;
                }                  
                tVSfiltrStaveb.Nodes.Add(treeNodeKoren); 
            }
            // nodeData is the last root node created, or null when the dataset had no rows, in
            // which case nactiPodUtvary returns at once.
            this.nactiPodUtvary(nodeData);
            
            // odstranit nepovolené útvary
            if (this.odstranNepovoleneUtvary(treeNodeKoren))
            {
                // The root is dropped when pruning left it with no permitted subunits, or when the
                // root itself is not permitted.
                tVSfiltrStaveb.Nodes.Remove(treeNodeKoren);           
            }

            //načítání ikon
            for (Int32 i = 0; i < tVSfiltrStaveb.Nodes.Count; i++)
            {
                // NactiUzel descends to the leaf units and adds their variants.
                NactiUzel(tVSfiltrStaveb.Nodes[i]);
            }

            // checknutí zatřídění
            for (Int32 i = 0; i < tVSfiltrStaveb.Nodes.Count; i++)
            {
                // Ticks the variant nodes that the current user already has classified.
                inicializaceCheckboxu(tVSfiltrStaveb.Nodes[i]);
            }

            tVSfiltrStaveb.EndUpdate();
        }
        #endregion

        #region NactiUzel - načte strom do nejnižšího patra a otestuje a odstraní nepovolené útvary
        /// <summary>
        /// Recurses to nodes with no children and adds, under each one, the variant rows that
        /// DataDoStromu returns for that unit. Nodes that already have children get no variants of
        /// their own. Each variant node gets an icon chosen from its own state, its type and its
        /// project's state, plus start and end dates when they are present.
        /// </summary>
        private void NactiUzel(TreeNode uzel)
        {
            Int32 i;
           
            if (uzel.Nodes.Count > 0)
            {
                for (i = 0; i < uzel.Nodes.Count; i++)
                {
                    NactiUzel(uzel.Nodes[i]);
                }
                return;
            }
            NODEDATA infoUzel = (NODEDATA)uzel.Tag;

            // The same server call nactiPodUtvary uses; here only Tables[1], the variant rows, is
            // read.
            var nactiVariantyAStavby = GlobalObj.modulAspeI.DataDoStromu(infoUzel.kod, infoUzel.TypDatUzlu, KODY_STROMU.ikony_op);

            for (Int32 iRadek = 0; iRadek < nactiVariantyAStavby.Tables[1].Rows.Count; iRadek++)
            {

                var odpovedVarianty = nactiVariantyAStavby.Tables[1].Rows[iRadek];

                // Equivalent to !(PVL && typ_stav == 7): with PVL on, rows of state 7 are skipped;
                // with PVL off, every row is shown.
                if ((ModulASPESpravce.PVL && Convert.ToInt32(odpovedVarianty["typ_stav"]) != 7) || !(ModulASPESpravce.PVL))
                {
                    String sPopis = odpovedVarianty["popis"].ToString().Trim();
                    Int32 typStavVariant = Convert.ToInt32(odpovedVarianty["typ_stav"]);
                    Int32 kodVari = Convert.ToInt32(odpovedVarianty["kod_var"]);
                    // Example with three unit types: a non-main variant in Realizace whose project
                    // is neither completed nor lost gets 8 + 2 + 1 = 11.
                    Int32 imageIndex = VratIndexIkonyPodleStavuVarianty(TYP_UZLU.Varianta, (Zakazky_VAR_typ_stav)Convert.ToInt32(odpovedVarianty["typ_stav"]), (Typ_Varianty)Convert.ToInt32(odpovedVarianty["typ_varianty"]), this.vratStavStavby(kodVari));

                    // načtení konkrétní položky variant
                    TreeNode childNode = new TreeNode(sPopis, imageIndex, imageIndex); //nelze načítat uzly typu 1, protože ty nemají barvu nadpisu
                    // infoUzel is reused for the new child, since the parent's data is no longer
                    // needed after the DataDoStromu call.
                    infoUzel = new NODEDATA(TYP_UZLU.Varianta, kodVari); 
                    
                    // A date stays at the NODEDATA default when its column is DBNull.
                    if (odpovedVarianty["zahajeni"] != DBNull.Value)
                    {
                        infoUzel.datePocatek = (DateTime)odpovedVarianty["zahajeni"];
                    }
                    if (odpovedVarianty["dokonceni"] != DBNull.Value)
                    {
                        infoUzel.dateKonec = (DateTime)odpovedVarianty["dokonceni"];
                    }

                    infoUzel.boolNacteno = true;
                    infoUzel.uzel = childNode;
                    childNode.Tag = infoUzel;
                    uzel.Nodes.Add(childNode);
                }
            }
        }
        #endregion

        #region Uìní složitých rozhodnutí o indexech faze, varianty, zakázky, ...
        /// <summary>
        /// Umí to složité rozhodnutí o indexech faze, varianty, zakázky, ...
        /// </summary>
        /// <param name="typ">Struktura stavby nebo varianta</param>
        /// <param name="typ_stavby">návrh, realizace, dokončena, ostatní</param>
        /// <param name="typ_varianty">varianta, nebo hlavní</param>
        /// <returns></returns>
        public Int32 VratIndexIkonyPodleStavuVarianty(TYP_UZLU typ, Zakazky_VAR_typ_stav typ_stavby, Typ_Varianty typ_varianty, Zakazky_typ_stav typ_stavby_zak)
        {
            // A node that matches no case keeps the ostatni group.
            Int32 ind = iImageIndexIkony_ZakVar_ostatni;

            if (typ == TYP_UZLU.Varianta)
            {
                // For variants the project state wins: a completed or lost project picks its own
                // group whatever the variant's state is.
                switch (typ_stavby_zak)
                {
                    case Zakazky_typ_stav.Ukončená_zakázka:
                        ind = iImageIndexIkony_ZakVar_dokonceno;
                        break;
                    case Zakazky_typ_stav.Neziskána:
                        ind = iImageIndexIkony_ZakVar_neziskana;
                        break;
                    default:
                        // Návrh and Implementace share the navrh group; any other variant state
                        // stays in ostatni.
                        switch (typ_stavby)
                        {
                            case Zakazky_VAR_typ_stav.Návrh:
                                ind = iImageIndexIkony_ZakVar_navrh;
                                break;
                            case Zakazky_VAR_typ_stav.Realizace:
                                ind = iImageIndexIkony_ZakVar_realizace;
                                break;
                            case Zakazky_VAR_typ_stav.Implementace:
                                ind = iImageIndexIkony_ZakVar_navrh;
                                break;
                        }
                        break;
                }
            }
            else
            {
                // Non-variant nodes ignore typ_stavby_zak and go by the variant state alone.
                switch (typ_stavby)
                {
                    case Zakazky_VAR_typ_stav.Návrh:
                        ind = iImageIndexIkony_ZakVar_navrh;
                        break;
                    case Zakazky_VAR_typ_stav.Realizace:
                        ind = iImageIndexIkony_ZakVar_realizace;
                        break;
                    case Zakazky_VAR_typ_stav.Implementace:
                        ind = iImageIndexIkony_ZakVar_navrh;
                        break;
                }
            }

            // Each group of four images is ordered: project main, project non-main, variant main,
            // variant non-main. With three unit types, navrh starts at 4 (dots image plus three
            // type icons), so a non-main variant in design gets 4 + 2 + 1 = 7 and a main one gets
            // 4 + 2 = 6.
            if (typ == TYP_UZLU.Varianta)
            {
                ind += 2;
            }
            if (typ_varianty != Typ_Varianty.Hlavni)
            {
                ind += 1;
            }

            // The index points at the matching slot of its group.
            return ind;
        }
        #endregion

        #region nactiPodUtvary - načte stukturu sous stromu
        /// <summary>
        /// Recursively builds the unit subtree under infoUzel.uzel from the first table of
        /// DataDoStromu, sorted by popis and filled depth-first. Children are cleared and replaced
        /// only when the server returns at least one row, so a unit with no subunits keeps its node
        /// unchanged and becomes a leaf for NactiUzel. A null argument is ignored.
        /// </summary>
        private void nactiPodUtvary(NODEDATA infoUzel)
        {
            if (infoUzel == null)
            {
                return;
            }
            TreeNode uzel = infoUzel.uzel;


            NODEDATA infoPodUzel = null;

            tVSfiltrStaveb.BeginUpdate();
            try
            {                                
                TreeNode podUzel;
                String sPopis;

                DataSet ds = GlobalObj.modulAspeI.DataDoStromu(infoUzel.kod, infoUzel.TypDatUzlu, KODY_STROMU.ikony_op);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    infoUzel.boolNacteno = true;
                    uzel.Nodes.Clear();

                    foreach (DataRow row in ds.Tables[0].Select("", "popis"))
                    {
                        sPopis = row["popis"].ToString().Trim();

                        Int32 iTmp0 = Convert.ToInt32(row["kod"]);
                        // Every subunit uses image 0, the dots image that NaplnImageList adds
                        // first.
                        Int32 nodeImageIndex = 0;

                        podUzel = new TreeNode(sPopis, nodeImageIndex, nodeImageIndex);
                        infoPodUzel = new NODEDATA(TYP_UZLU.Struktura_stavby, iTmp0);
                        // Stays marked unloaded unless its own recursive call finds subunit rows.
                        infoPodUzel.boolNacteno = false;
                        infoPodUzel.uzel = podUzel;
                        podUzel.Tag = infoPodUzel;

                        uzel.Nodes.Add(podUzel);

                        this.nactiPodUtvary(infoPodUzel);
                    }
                }
            }
            finally
            {
                // Inside the finally block, so BeginUpdate and EndUpdate stay paired even when a
                // server call throws during recursion.
                tVSfiltrStaveb.EndUpdate();
            }
        }
        #endregion

        #region podklady pro zobrazení stromu
        /// <summary>
        /// Načtení ImageListu
        /// </summary>
        public void NaplnImageList()
        {
            Color cBarvaText;
            XMLzaklad XMLcteniIkony;

            XMLcteniIkony = new XMLzaklad();
            XMLcteniIkony.NactiXML("AspeModulSettings");

            // Rebuilds the image list from scratch and appends a matching text colour to
            // GlobalObj.BarvaUtvaruDleUrovne for every image, in the same order. Index 0 is the
            // dots image, then one icon per unit type, then five groups of four: navrh, realizace,
            // ostatni, dokonceno, neziskana. With three unit types the groups start at 4, 8, 12,
            // 16 and 20.
            imageListStromUtvary.Images.Clear();

            imageListStromUtvary.Images.Add(Properties.Resources.dotsForFiltr);
            // A null colour is paired with the dots image.
            GlobalObj.BarvaUtvaruDleUrovne.Add(null);

            ITypUtvaru[] typy = null;
            typy = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
            if (typy != null)
            {
                for (int i = 0; i < typy.GetLength(0); i++)
                {
                    ITypUtvaru typ = typy[i];

                    Image img = SdileneObjekty.VratImage(typ.KodIkony());

                    if (img == null)
                    {
                        // A unit type without a known icon gets a blank 16x16 bitmap, so later
                        // indices do not shift.
                        img = GlobalObj.prazdnaBitmapa16x16;
                    }
                    imageListStromUtvary.Images.Add(img);

                    // The colour is read by the type's name from the cText attribute.
                    cBarvaText = XMLcteniIkony.CtiBarvuZXML(typ.VratNazev(), "cText");

                    GlobalObj.BarvaUtvaruDleUrovne.Add(cBarvaText);
                }
            }

            Color barvaZakazka = XMLcteniIkony.CtiBarvuZXML("zakazka", "cText");
            Color barvaVarianta = XMLcteniIkony.CtiBarvuZXML("varianta", "cText");


            // ikony zakázky a varinaty navrhu
            iImageIndexIkony_ZakVar_navrh = imageListStromUtvary.Images.Count;

            // Zakázka návrh hlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            // In every group, main slots take the zakazka colour and non-main slots take the
            // varianta colour, for project and variant images alike.
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Zakázka návrh nehlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);

            // Varinata návrhu hlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Varinata návrhu nehlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);


            // Ikony zakázky a varinaty realizace
            iImageIndexIkony_ZakVar_realizace = imageListStromUtvary.Images.Count;

            // Zakázka realizace hlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Zakázka realizace nehlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);

            // Varinata realizace hlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_zelenaFiltr);
            // Between groups only the variant images differ; both project slots of every group use
            // the same image.
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Varinata realizace nehlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_zelenaFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);

            // Ikony zakázky a varinaty varinaty ostatní
            iImageIndexIkony_ZakVar_ostatni = imageListStromUtvary.Images.Count;

            // Zakázka ostatní hlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Zakázka ostatní nehlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);

            // Varinata ostatní hlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_oranzovaFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Varinata ostatní nehlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_oranzovaFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);

            // Ikony zakázky a varinaty varinaty dokončena
            iImageIndexIkony_ZakVar_dokonceno = imageListStromUtvary.Images.Count;

            // Zakázka dokončena hlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Zakázka dokončena nehlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);

            // Varinata dokončena hlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_modraFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Varinata dokončena nehlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_modraFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);

            // Ikony zakázky a varinaty varinaty neziskana
            iImageIndexIkony_ZakVar_neziskana = imageListStromUtvary.Images.Count;

            // Zakázka neziskána hlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Zakázka neziskána nehlavní 
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);

            // Varinata neziskána hlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cernaFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaZakazka);

            // Varinata neziskána nehlavní
            imageListStromUtvary.Images.Add(Properties.Resources.stavba_cernaFiltr);
            GlobalObj.BarvaUtvaruDleUrovne.Add(barvaVarianta);
        }
        #endregion

        #region odstranNepovoleneUtvary - odstrání útvary k nimž neni oprávnění
        /// <summary>
        /// dostaví seznam útvarů a vrátí true, pokud je daný strom nepovolený.
        /// </summary>
        /// <param name="uzel"></param>
        private bool odstranNepovoleneUtvary(TreeNode uzel)
        {
            // Returns true when the caller should remove uzel. It runs only when JeToSingl is
            // false and uzel is not null; otherwise nothing is pruned.
            Boolean result = false;

            // Služební použivatelé nemají právo používat Útvary a práva na útvary
            if (!ModulASPESpravce.JeToSingl && uzel != null)
            {
                // This branch handles a unit whose children are units; a leaf unit, or one whose
                // first child is a variant, falls through to the permission checks below.
                if (uzel.Nodes.Count > 0 && ((NODEDATA)uzel.Nodes[0].Tag).TypDatUzlu == TYP_UZLU.Struktura_stavby)
                {
                    // Without unit rights, the user's own unit is kept together with its whole
                    // subtree.
                    if (!ModulASPESpravce.PouzivatPravaNaUtvary && ((NODEDATA)uzel.Tag).kod == ModulASPESpravce.KodUtvaruAktualnihoUzivatele)
                    {
                        return result;
                    }
                    // Walks backwards so that RemoveAt does not shift children that have not been
                    // visited yet.
                    for (Int32 i = uzel.Nodes.Count - 1; i >= 0; i--)
                    {
                        if (odstranNepovoleneUtvary(uzel.Nodes[i]))
                        {
                            uzel.Nodes.RemoveAt(i);
                        }
                    }

                    // A parent survives only if some child survived. Example with rights off and
                    // user unit 5: a parent with leaves 5 and 7 loses leaf 7 and stays, while a
                    // parent with only leaf 7 becomes empty and is removed.
                    result = uzel.Nodes.Count == 0;
                }
                else if (ModulASPESpravce.PouzivatPravaNaUtvary)
                {
                    // With rights on, the node is removed unless the returned rights include CTI.
                    result = true;

                    foreach (PRAVA_VARIANTY pravo in ModulASPESpravce.VratPravaPracovnika(
                        ((NODEDATA)uzel.Tag).kod, TYP_UZLU.Struktura_stavby, ModulASPESpravce.KodAktualnihoUzivatele, true))
                    {
                        if (pravo == PRAVA_VARIANTY.CTI)
                        {
                            result = false;
                            break;
                        }
                    }
                }
                else
                {
                    // With rights off, only the user's own unit is kept at this level.
                    result = ((NODEDATA)uzel.Tag).kod != ModulASPESpravce.KodUtvaruAktualnihoUzivatele;
                }
            }

            return result;
        }
        #endregion

        #region vratStavStavby - vrací typ stavu varianty
        /// <summary>
        /// vrací stav varinaty -> například hlavní návrh
        /// </summary>
        /// <param name="kodVari">kód varianty pro kterou se zjišťuje odpověď</param>
        /// <returns>stav varianty</returns>
        private Zakazky_typ_stav vratStavStavby(Int32 kodVari)
        {
            // Navrh is returned whenever a lookup yields no value of the expected type.
            Zakazky_typ_stav typStavby = Zakazky_typ_stav.Navrh;

            // Two steps: the variant's project code comes from r_zakazky_var, then that project's
            // typ_stav from r_zakazky, which must come back as a Byte to be used.
            object oTmp0 = GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", String.Format("kod = {0}", kodVari));
            if (oTmp0 is Int32)
            {
                oTmp0 = GlobalObj.modulAspeI.VratHodnotu("typ_stav", "r_zakazky", String.Format("kod = {0}", (Int32)oTmp0));

                if (oTmp0 is Byte)
                {
                    typStavby = (Zakazky_typ_stav)(Byte)oTmp0;
                }
            }

            return typStavby;
        }
        #endregion

        #region DrawNode - event který odstraní checkboxy z uzlù které nejsou typu Varianta

        /// <summary>
        /// The tree is set to OwnerDrawText with DrawDefault = true, so the system still paints
        /// each node. This handler only strips the checkbox from each non-variant node every time
        /// it is drawn, leaving the checkboxes on variants.
        /// </summary>
        private void tVSfiltrStaveb_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
 

            if (((NODEDATA)e.Node.Tag).TypDatUzlu != TYP_UZLU.Varianta)
            {
                HideCheckBox(e.Node);
            }

            e.DrawDefault = true;
        }
        #endregion

        /// <summary>
        /// Visits only leaf nodes and skips unit leaves. A variant leaf is ticked when its project
        /// (the r_zakazky row whose k_var_zakl is the variant code) has a c_zatrideni row for the
        /// current user and the classification type whose typ_zatrideni is 21. Setting Checked
        /// raises AfterCheck, which is ignored until the constructor sets hlidacZaskrtnuti.
        /// </summary>
        private void inicializaceCheckboxu(TreeNode uzel)
        {
            Int32 i;

            if (uzel.Nodes.Count > 0)
            {
                for (i = 0; i < uzel.Nodes.Count; i++)
                {
                    this.inicializaceCheckboxu(uzel.Nodes[i]);
                }
                return;
            }
            NODEDATA infoUzel = (NODEDATA)uzel.Tag;

            if (infoUzel.TypDatUzlu == TYP_UZLU.Varianta)
            {
                DataSet zakazkaZdrojVar;
                DataSet typyZatrideni;

                // Opens the variant and keeps it in the shared var field, through which the
                // queries below run.
                var = GlobalObj.modulAspeI.OtevriVariantu(infoUzel.kod);
                zakazkaZdrojVar = var.ProvedPrikazVracejiciData("select kod from r_zakazky where k_var_zakl = " + infoUzel.kod);
                if (zakazkaZdrojVar.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                typyZatrideni = var.ProvedPrikazVracejiciData("select kod from c_typy_zatrideni where typ_zatrideni = " + 21);

                // Reads Rows[0] of both earlier results; a variant with no project row is left
                // unticked above, and a missing classification type throws here.
                DataSet zakazkaZdrojVarNova = var.ProvedPrikazVracejiciData("select kod from c_zatrideni where k_veta1 = " + (Int32)zakazkaZdrojVar.Tables[0].Rows[0]["kod"] + "and k_veta2 = " + ModulASPESpravce.KodAktualnihoUzivatele + "and k_typ_zatrideni = " + (Int32)typyZatrideni.Tables[0].Rows[0]["kod"]);

                if (zakazkaZdrojVarNova.Tables[0].Rows.Count > 0)
                {
                    uzel.Checked = true;
                }
            }
        }
        //schová checkboxy
        private void HideCheckBox(TreeNode node)
        {
            // Clears the node's state image through TVM_SETITEM, which removes its checkbox. The
            // record is copied into unmanaged memory because the message takes a pointer, and the
            // buffer is freed in finally even if the send throws. Both the node handle and the
            // tree handle are needed, and both exist while the tree is drawing.
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            IntPtr lPar = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
            try
            {
                Marshal.StructureToPtr(tvi, lPar, false);
                SendMessage(tVSfiltrStaveb.Handle, TVM_SETITEM, IntPtr.Zero, lPar);
            }
            finally
            {
                Marshal.FreeHGlobal(lPar);
            }
        }

        /// <summary>
        /// Works over the same leaf variants as inicializaceCheckboxu, skipping variants without a
        /// project row. A ticked node adds a classification row for its project, the user and type
        /// 21 through PridatZatrideni. An unticked node deletes such a row if one exists.
        /// </summary>
        private void ulozitZatrideni(TreeNode uzel)
        {
            Int32 i;

            if (uzel.Nodes.Count > 0)
            {
                for (i = 0; i < uzel.Nodes.Count; i++)
                {
                    this.ulozitZatrideni(uzel.Nodes[i]);
                }
                return;
            }
            NODEDATA infoUzel = (NODEDATA)uzel.Tag;

            if (infoUzel.TypDatUzlu == TYP_UZLU.Varianta)
            {
                DataSet zakazkaZdrojVar;
                DataSet typyZatrideni;

                var = GlobalObj.modulAspeI.OtevriVariantu(infoUzel.kod);
                zakazkaZdrojVar = var.ProvedPrikazVracejiciData("select kod from r_zakazky where k_var_zakl = " + infoUzel.kod);
                if (zakazkaZdrojVar.Tables[0].Rows.Count == 0)
                {
                    return;
                }
                typyZatrideni = var.ProvedPrikazVracejiciData("select kod from c_typy_zatrideni where typ_zatrideni = " + 21);

                // Ticked nodes are added on every save, whether or not the row already existed.
                if (uzel.Checked)
                {
                    AspeClient.Tools.SdileneObjekty.AspeServer.PridatZatrideni((Int32)zakazkaZdrojVar.Tables[0].Rows[0]["kod"], ModulASPESpravce.KodAktualnihoUzivatele, (Int32)typyZatrideni.Tables[0].Rows[0]["kod"]);
                }
                else
                {
                    // The delete runs only after this lookup finds a row.
                    DataSet zakazkaZdrojVarNova = var.ProvedPrikazVracejiciData("select kod from c_zatrideni where k_veta1 = " + (Int32)zakazkaZdrojVar.Tables[0].Rows[0]["kod"] + "and k_veta2 = " + ModulASPESpravce.KodAktualnihoUzivatele + "and k_typ_zatrideni = " + (Int32)typyZatrideni.Tables[0].Rows[0]["kod"]);
                    if (zakazkaZdrojVarNova.Tables[0].Rows.Count > 0)
                    {
                        var.ProvedObecnyPrikaz("delete c_zatrideni where k_veta1 = " + (Int32)zakazkaZdrojVar.Tables[0].Rows[0]["kod"] + "and k_veta2 = " + ModulASPESpravce.KodAktualnihoUzivatele + "and k_typ_zatrideni = " + (Int32)typyZatrideni.Tables[0].Rows[0]["kod"], "c_zatrideni");
                    }
                }
            }

        }


        /// <summary>
        /// Asks only when a check changed since loading. Yes saves every top-level subtree and lets
        /// the form close, No closes without saving, and Cancel keeps the form open.
        /// </summary>
        private void frmFiltrStaveb_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (kontrolaUlozeniCheck)
            {
                DialogResult dialogResult = MessageBox.Show(StringResource.GetString("strPrejeteSiUlozitZmeny"),
                    StringResource.GetString("strASPE"),
                    MessageBoxButtons.YesNoCancel);

                if (dialogResult == DialogResult.Yes)
                {
                    for (int i = 0; i < tVSfiltrStaveb.Nodes.Count; i++)
                    {
                        ulozitZatrideni(tVSfiltrStaveb.Nodes[i]);
                    }
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Any check change after construction marks the form unsaved, even unticking and
        /// re-ticking the same node.
        /// </summary>
        private void tVSfiltrStaveb_AfterCheck_1(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (hlidacZaskrtnuti)
            {
                kontrolaUlozeniCheck = true;
            }
        }

        /// <summary>
        /// Saves, then clears the dirty flag before Close, so FormClosing does not ask a second
        /// time.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < tVSfiltrStaveb.Nodes.Count; i++)
            {
                ulozitZatrideni(tVSfiltrStaveb.Nodes[i]);
            }

            kontrolaUlozeniCheck = false;
            this.Close();
        }



        /// <summary>
        /// Close goes through FormClosing, so unsaved changes still prompt.
        /// </summary>
        private void buttonStorno_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
