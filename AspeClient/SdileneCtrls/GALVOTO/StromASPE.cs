/*
 * Shows a checkable tree of units from the c_utvary table of a DataSet returned by a variant,
 * loading child units lazily and, under units without sub-units, listing variants from r_zakazky
 * as the only nodes that keep a checkbox. Init loads the DataSet and builds the roots,
 * tvStrom_BeforeExpand fills each node when it is first opened, and the toolbar filters and the
 * start-date filter rebuild the tree through NaplnStrom. Checked variant codes live in vybraneVar,
 * kept in step by tvStrom_AfterCheck and the selection buttons. kody holds the unit codes that a
 * rebuild opens again.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeShared;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using AspeClient.SdileneCtrls.DoubleCalendar;


namespace AspeClient.SdileneCtrls.GALVOTO
{
	public class StromASPE : UserControl
	{
        /// <summary>
        /// Sequential layout matching the Win32 TVITEM structure, so HideCheckBox can marshal it to
        /// unmanaged memory for TVM_SETITEM; only mask, hItem, state and stateMask are filled
        /// there.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
        /// <summary>
        /// Signature for onSeznamVybranychChanged; the bool is the flag computed in
        /// jeOceneniNabidky.
        /// </summary>
        public delegate void EHandler(
        Object sender,
        bool prenesVseEnable
    );
        /// <summary>
        /// Raised only from jeOceneniNabidky, that is, when VratSeznamVybranychVariant is called
        /// with the start-date filter off.
        /// </summary>
        public event EHandler onSeznamVybranychChanged;
		/// <summary>
		/// Set by Init; most methods dereference it, so they need a prior Init with a non-null
		/// variant.
		/// </summary>
		private System.Data.DataSet dsStrom;
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Code of the variant passed to Init; it is not updated in archive mode, so there it keeps
        /// its earlier value (zero on a fresh control).
        /// </summary>
        private int kodVar;
        /// <summary>
        /// True only while Init runs, which lets tvStrom_BeforeExpand pre-check the node of kodVar.
        /// </summary>
        private bool init;
        /// <summary>
        /// Unit codes that tvStrom_BeforeExpand opens automatically when it meets them.
        /// OznacAktualniVar fills it with the current variant's unit and its ancestors, every child
        /// unit shown is added, collapsing removes one, and FiltrZahajeni rebuilds it from the open
        /// nodes.
        /// </summary>
        private List<int> kody = new List<int>();
		/// <summary>
		/// Win32 values: the state flag for TVITEM.mask, the state-image bits where the checkbox
		/// image lives, and the base of the tree-view messages; TVM_SETITEM is 0x1100 + 63 =
		/// 0x113F.
		/// </summary>
		public const int TVIF_STATE = 0x8;
		public const int TVIS_STATEIMAGEMASK = 0xF000;
		public const int TV_FIRST = 0x1100;
        private int iImageIndexIkony_ZakVar_navrh;
        private int iImageIndexIkony_ZakVar_realizace;
        private int iImageIndexIkony_ZakVar_ostatni;
        private int iImageIndexIkony_ZakVar_dokonceno;
        private int iImageIndexIkony_ZakVar_neziskana;
		public const int TVM_SETITEM = TV_FIRST + 63;
		[DllImport("user32.dll", EntryPoint = "SendMessage")] private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Checked variant codes as boxed ints; ArrayList.Contains compares them by value. Init
        /// replaces the list, and VratSeznamVybranychVariant returns it by reference when no date
        /// filter is on.
        /// </summary>
        private System.Collections.ArrayList vybraneVar;
        private bool dataZArchivu = false;

		/// <summary>
		/// Write-only. Setting it true fetches the archive manager into the shared SdileneObjekty
		/// once and reports failures in a message box, yet the flag stays true, so the next Init
		/// finds no variant and empties the tree. Init reads the flag, so set it before calling
		/// Init.
		/// </summary>
		public bool PouzivatDataZArchivu
		{
			set
            {
                dataZArchivu = value;
				if (dataZArchivu)
                {
                    try
                    {
                        if (SdileneObjekty.ModulASPESpravceArchiv == null)
                        {
                            SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                        }

                    }
                    catch (AspeException aEx)
                    {

                        // Each known server error ID gets its own message text; other IDs and any
                        // other exception fall back to the same default text.
                        switch (aEx.ID)
                        {
                            case ErrorID.NeznamyUzivatel:
                                {
                                    MessageBox.Show(StringResource.LoadString("strOceneniPodleStavbyNeznamyUziv"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            case ErrorID.NezadanArchiv:
                                {
                                    MessageBox.Show(StringResource.LoadString("strOceneniPodleStavbyNevyplnenArchivDB"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                            default:
                                {
                                    MessageBox.Show(StringResource.LoadString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                }
                        }

                    }
                    catch (Exception)
                    {
                        MessageBox.Show(StringResource.LoadString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
			}
		}

		private System.Collections.Hashtable htUtvaryImages; 
		private System.ComponentModel.IContainer components;		

		/// <summary>
		/// Shows or hides the start-date checkbox together with its date panel; hiding them does
		/// not uncheck a filter that is already on.
		/// </summary>
		[Category("Filter settings")]
		public bool ShowFilterZahajeni
		{
			set 
			{
                cbZahajeni.Visible = doubleCalendarPanel1.Visible = value;
			}
		}
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonInverze;
		private System.Windows.Forms.Button buttonNic;
		private System.Windows.Forms.Button buttonVse;
		private TextBoxs.AspeCheckBox cbZahajeni;
		private System.Windows.Forms.Button buttonAktualni;
        private TreeView tvStrom;
        private C1.Win.C1Command.C1ToolBar c1ToolBar1;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1Command c1Command1_mozne;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1Command c1Command1_provadene;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;
        private C1.Win.C1Command.C1Command c1Command1_dokoncene;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private C1.Win.C1Command.C1Command c1Command1_neziskane;
        private C1.Win.C1Command.C1CommandLink c1CommandLink5;
        private C1.Win.C1Command.C1Command c1Command1_FSvlastni;
        private DoubleCalendarPanel doubleCalendarPanel1;



		/// <summary>
		/// Localizes the texts, hooks only the Od date's Validated event so it re-applies the date
		/// filter, and starts with the four state filters on and the own-classification filter off.
		/// </summary>
		public StromASPE()
		{
            InitializeComponent();

            c1Command1_mozne.Text = StringResource.LoadString("strFazeStavbyMozna");
            c1Command1_provadene.Text = StringResource.LoadString("strFazeStavbyProvadena");
            c1Command1_dokoncene.Text = StringResource.LoadString("strFazeStavbyDokoncena");
            c1Command1_neziskane.Text = StringResource.LoadString("strFazeStavbyNeziskana");
            c1Command1_FSvlastni.Text = StringResource.LoadString("strFazeSVlastniFiltr");
			buttonAktualni.Text = StringResource.LoadString("strButtonAktualni");	
			buttonVse.Text = StringResource.LoadString("strButtonVse");
			buttonNic.Text = StringResource.LoadString("strButtonNic");
			buttonInverze.Text = StringResource.LoadString("strButtonInverze");
			cbZahajeni.Text = StringResource.LoadString("strCHBZahajeni");
            doubleCalendarPanel1.dateTimeOd.Validated += new EventHandler(dtpOd_Validated);
            c1Command1_dokoncene.Checked = true;
            c1Command1_mozne.Checked = true;
            c1Command1_neziskane.Checked = true;
            c1Command1_provadene.Checked = true;
            c1Command1_FSvlastni.Checked = false;
		}


		/// <summary>
		/// In archive mode ivar is ignored and replaced by the archive manager's existing variant,
		/// or by null when no manager was obtained. A null variant only clears the nodes and leaves
		/// dsStrom and vybraneVar as they were. Each successful call starts with an empty
		/// selection, and the init flag lets the rebuild pre-check kodVar.
		/// </summary>
		public void Init(AspeServer.Interface.IVarianta ivar)
		{
			init = true;
            if (dataZArchivu)
			{
				ivar = SdileneObjekty.ModulASPESpravceArchiv == null ? null : SdileneObjekty.ModulASPESpravceArchiv.VratExistujiciVariantu();
			}
            
            if (ivar != null)
			{
                dsStrom = ivar.VratStromASPE();

                if (!dataZArchivu)
                {
                    kodVar = ivar.KodVety;

                }
				vybraneVar = new System.Collections.ArrayList();
                if (!dataZArchivu)
				{
                    // Fills kody with the unit chain of the current variant, so NaplnStrom opens
                    // the tree down to it.
                    OznacAktualniVar();
				}
				NaplnStrom();
			}
			else
			{
				tvStrom.Nodes.Clear();
			}
			init = false;
		}


		/// <summary>
		/// Rebuilds from scratch: a new image list, then the root units (k_predch null) sorted by
		/// znacka, each filled by calling tvStrom_BeforeExpand directly and then expanded. Expand
		/// raises BeforeExpand again, but by then the expanded flag prevents a second load. Checked
		/// marks come back from vybraneVar and open branches from kody.
		/// </summary>
		private void NaplnStrom()
		{
			VytvorImageList();
			DataView dv = new DataView(dsStrom.Tables["c_utvary"]);
			dv.RowFilter = "k_predch is null";
			dv.Sort = "znacka";
			tvStrom.Nodes.Clear();
			foreach(DataRowView drv in dv)
			{
				TreeNode tn = new TreeNode(String.Format("{0} - {1}",drv["znacka"].ToString().Trim(),drv["nazev"].ToString().Trim()));
				tn.Tag = new Uzel(drv["kod"] , AspeSdilene.Enums.TYP_UZLU.UZEL);
				tvStrom.Nodes.Add(tn);
				tvStrom_BeforeExpand(this, new TreeViewCancelEventArgs(tn,false,TreeViewAction.Unknown));
				tn.Expand();
			}
		}

        /// <summary>
        /// Finds the first r_zakazky row of kodVar, then its executing unit (k_provadi), and
        /// collects that unit plus all its ancestors into a fresh kody. If either lookup finds
        /// nothing, kody keeps its previous content.
        /// </summary>
        private void OznacAktualniVar()
        {
            DataRow[] drr = dsStrom.Tables["r_zakazky"].Select(String.Format("k_varianta = {0}", kodVar));
			if (drr.Length > 0)
			{
				kody = new List<int>();
                drr = dsStrom.Tables["c_utvary"].Select(String.Format("kod = {0}",drr[0]["k_provadi"]));
				if (drr.Length > 0)
				{
					kody.Add((int)drr[0]["kod"]);
					HledejUtvar(drr[0]["k_predch"] , kody); 
				}
			}
        }

		/// <summary>
		/// Climbs the k_predch chain recursively and stops at DBNull (a root) or at a code missing
		/// from c_utvary. Example: called with parent code 3 whose own k_predch is null, it adds 3
		/// and stops.
		/// </summary>
		private void HledejUtvar(object kod , List<int> kody)
		{
			if (kod != DBNull.Value)
			{
				DataRow[] drr = dsStrom.Tables["c_utvary"].Select(String.Format("kod = {0}",kod));
				if (drr.Length > 0 )
				{
					kody.Add((int)drr[0]["kod"]);
					HledejUtvar(drr[0]["k_predch"] , kody);
				}
			}
		}

		/// <summary>
		/// The order of images matters: index 0 is the blank image of the empty child nodes, and 1
		/// to 6 are the icons chosen by VratIndexIkonyPodleStavuVarianty.
		/// </summary>
		private void VytvorImageList()
		{
            htUtvaryImages = new Hashtable();
			imageList = new ImageList();
            imageList.Images.Add(Properties.Resources.dotsForFiltr);
            imageList.Images.Add(Properties.Resources.stavba_cervenaFiltr);
            imageList.Images.Add(Properties.Resources.stavba_zelenaFiltr);
            imageList.Images.Add(Properties.Resources.stavba_oranzovaFiltr);
            imageList.Images.Add(Properties.Resources.stavba_modraFiltr);
            imageList.Images.Add(Properties.Resources.stavba_cernaFiltr);
            imageList.Images.Add(Properties.Resources.stavba_cervenaH1Filtr);
			tvStrom.ImageList = imageList;
		}

        /// <summary>
        /// The order state Dokoncena gives 4 and Neziskana gives 5. Otherwise the variant state
        /// decides: 1 for _navrhove or Nabidka, 2 for Realizace, 3 for anything else. Example: an
        /// order in state Provadena with a Realizace variant gives 2.
        /// </summary>
        private int VratIndexIkonyPodleStavuVarianty(Zakazky_VAR_typ_stav typ_stavby, 
            Typ_Varianty typ_varianty, AspeSdilene.Enums.Zakazky_typ_stav typ_stavby_zak)
        {
            // Ikona stavu

            int iImageIndex = 3;

            switch (typ_stavby_zak)
            {
                // dokončená
                case AspeSdilene.Enums.Zakazky_typ_stav.Dokoncena:
                    iImageIndex = 4;
                    break;
                // nezískaná
                case AspeSdilene.Enums.Zakazky_typ_stav.Neziskana:
                    iImageIndex = 5;
                    break;
                default:
                    switch (typ_stavby)
                    {
                        case Zakazky_VAR_typ_stav._navrhove:
                            iImageIndex = 1;
                            break;
                        case Zakazky_VAR_typ_stav.Realizace:
                            iImageIndex = 2;
                            break;
                        case Zakazky_VAR_typ_stav.Nabidka:
                            iImageIndex = 1;
                            break;
                    }
                    break;
            };
            // A main variant (Hlavni) overrides every state-based icon.
            if (typ_varianty == Typ_Varianty.Hlavni)
            {
                iImageIndex = 6;
            }
            return iImageIndex;
        }
        /// <summary>
        /// Clears the node's state image through TVM_SETITEM, which removes its checkbox. The
        /// struct is copied to unmanaged memory because SendMessage takes a pointer, and that
        /// memory is freed once the synchronous call returns.
        /// </summary>
        private void HideCheckBox(TreeNode node)
        {
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
            Marshal.StructureToPtr(tvi, lParam, false);
            SendMessage(tvStrom.Handle, TVM_SETITEM, IntPtr.Zero, lParam);
            Marshal.FreeHGlobal(lParam);
        }
        /// <summary>
        /// With the start-date filter on, returns a new list of the checked variants whose zahajeni
        /// falls between the panel's two dates (both ends inclusive, time of day dropped) and
        /// raises no event. Otherwise it raises onSeznamVybranychChanged and returns vybraneVar
        /// itself, so changes made by the caller alter the control's selection.
        /// </summary>
        public ArrayList VratSeznamVybranychVariant()
        {
            if (cbZahajeni.Checked)
            {
                System.Collections.ArrayList vybraneVarTemp = new ArrayList();
                DataTable dt = dsStrom.Tables["r_zakazky"];


                // Dates go into the filter as invariant ISO text between # signs, the literal form
                // that DataTable.Select expressions parse.
                DataRow[] drVar = dt.Select(String.Format("zahajeni >= #{0}# and zahajeni <= #{1}#", ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Date.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", System.Globalization.DateTimeFormatInfo.InvariantInfo)
                    , ((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Date.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", System.Globalization.DateTimeFormatInfo.InvariantInfo)));
                foreach (DataRow dr in drVar)
                {
                    if (vybraneVar.Contains((int)dr["k_varianta"]))
                    {
                        vybraneVarTemp.Add((int)dr["k_varianta"]);
                    }
                }
                return vybraneVarTemp;
            }
            else
            {
                jeOceneniNabidky();
                return vybraneVar;
            }

        }
        /// <summary>
        /// Recursively adds the codes of open descendants of root to kody; collapsed branches are
        /// not descended.
        /// </summary>
        private void UlozExpandedUzly(TreeNode root)
        {
            foreach (TreeNode n in root.Nodes)
            {
                if (n.IsExpanded)
                {
                    kody.Add(((Uzel)n.Tag).kod);
                    UlozExpandedUzly(n);
                }
            }
        }
        /// <summary>
        /// Records which units are open right now, then rebuilds, so the date filter applies while
        /// the same branches reopen.
        /// </summary>
        private void FiltrZahajeni()
        {
            kody.Clear();
            foreach (TreeNode n in tvStrom.Nodes)
            {
                if (n.IsExpanded)
                {
                    kody.Add(((Uzel)n.Tag).kod);
                    UlozExpandedUzly(n);
                }
            }
            NaplnStrom();
        }

        /// <summary>
        /// For a variant node, sets its checkbox from vybraneVar and returns true. For a unit it
        /// returns false, so the caller descends into it. Setting Checked raises
        /// tvStrom_AfterCheck, which leaves vybraneVar unchanged here because both already agree.
        /// </summary>
        private bool OznacVybrane(TreeNode node)
        {
            Uzel uzel = (Uzel)node.Tag;
            if (uzel.typ_uzlu == AspeSdilene.Enums.TYP_UZLU.VARIANTA)
            {
                if (vybraneVar.Contains(uzel.kod))
                {
                    node.Checked = true;
                }
                else
                {
                    node.Checked = false;
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// A null root means the walk starts at the top level. A node with a null Tag is the empty
        /// child under an unloaded unit, so returning there skips children never loaded; those take
        /// their marks from vybraneVar when first expanded.
        /// </summary>
        private void ProchazejOznacuj(TreeNode root)
        {
            TreeNodeCollection nodes;
            if (root == null)
            {
                nodes = tvStrom.Nodes;
            }
            else
            {
                nodes = root.Nodes;
            }
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == null)
                {
                    return;
                }
                if (!OznacVybrane(node))
                {
                    ProchazejOznacuj(node);
                }
            }
        }

        /// <summary>
        /// Loads children once per expansion; tvStrom_BeforeCollapse resets the expanded flag, so
        /// reopening a unit reloads it under the current filters. A unit with sub-units gets those,
        /// with an empty child under each so it shows an expand sign. A unit without sub-units gets
        /// its variants instead.
        /// </summary>
        private void tvStrom_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // rozbaleni uzlu.
            Uzel uzel = (Uzel)e.Node.Tag;
            if (!uzel.expanded)
            {
                AspeServer.Interface.ImodulSpravce modulASPESpravce = AspeClient.Tools.SdileneObjekty.ModulASPESpravce;
                DataView dv = new DataView(dsStrom.Tables["c_utvary"]);
                dv.RowFilter = string.Format("k_predch = {0}", uzel.kod);
                // Removes the empty child node or stale children before loading.
                e.Node.Nodes.Clear();
                if (dv.Count > 0)
                {
                    dv.Sort = "znacka";
                    foreach (DataRowView drv in dv)
                    {
                        TreeNode treeNode = new TreeNode(String.Format("{0} - {1}", drv["znacka"].ToString().Trim(), drv["nazev"].ToString().Trim()));
                        treeNode.Tag = new Uzel(drv["kod"], TYP_UZLU.UZEL);
                        e.Node.Nodes.Add(treeNode);
                        // Units listed in kody open at once through recursion; the others get an
                        // empty child node.
                        if (kody.Contains((int)drv["kod"]))
                        {
                            tvStrom_BeforeExpand(this, new TreeViewCancelEventArgs(treeNode, false, TreeViewAction.Unknown));
                            treeNode.Expand();
                        }
                        else
                        {
                            TreeNode nodeX = new TreeNode("", 0, 0);
                            nodeX.Tag = null;
                            treeNode.Nodes.Add(nodeX);
                        }
                        // Every child unit shown is added to kody, so a later NaplnStrom reopens
                        // it unless it was collapsed in the meantime.
                        if (!kody.Contains((int)drv["kod"]))
                        {
                            kody.Add((int)drv["kod"]);
                        }
                    }
                }
                else
                {
                    dv = new DataView(dsStrom.Tables["r_zakazky"]);
                    dv.RowFilter = string.Format("k_provadi = {0}", uzel.kod);
                    dv.Sort = "znacka_zak";
                    // The filter states are read once, before the loop.
                    bool dokonceneCheckedTemp = DokonceneChecked;
                    bool provadeneCheckedTemp = ProvadeneChecked;
                    bool mozneCheckedTemp = MozneChecked;
                    bool neziskaneCheckedTemp = NeziskaneChecked;
                    bool filterVlastniFSChecked = FSvlastniChecked;

                    foreach (DataRowView drv in dv)
                    {
                        // The own-classification filter asks the server, for each variant row, for
                        // classification rows of the order that belong to the current user, and
                        // skips the variant when there are none. In archive mode this check is not
                        // made.
                        if (filterVlastniFSChecked && !dataZArchivu && modulASPESpravce.VratVariantu((int)drv["k_varianta"]).
                          ProvedPrikazVracejiciData(string.Concat("select zat.kod from c_zatrideni zat join r_zakazky zak on zat.k_veta1 = zak.kod join c_typy_zatrideni typZ on typZ.kod = zat.k_typ_zatrideni where zak.kod = ", (int)drv["k_zakazka"], " and zat.k_veta2 = ", modulASPESpravce.KodAktualnihoUzivatele, " and typZ.typ_zatrideni = 21")).Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }
                        AspeSdilene.Enums.Zakazky_typ_stav zakTypEnum = (Zakazky_typ_stav)Convert.ToInt32(drv["typ_stav_zak"]);
                        // Order states other than these four pass the filter.
                        switch (zakTypEnum)
                        {
                            case Zakazky_typ_stav.Dokoncena:
                                {
                                    if (!dokonceneCheckedTemp)
                                        continue;
                                    break;
                                }
                            case Zakazky_typ_stav.Provadena:
                                {
                                    if (!provadeneCheckedTemp)
                                        continue;
                                    break;
                                }
                            case Zakazky_typ_stav.Mozna:
                                {
                                    if (!mozneCheckedTemp)
                                        continue;
                                    break;
                                }
                            case Zakazky_typ_stav.Neziskana:
                                {
                                    if (!neziskaneCheckedTemp)
                                        continue;
                                    break;
                                }
                                
                        }
                        // Keeps only variants whose start lies between the two dates. Example:
                        // with Od on 1 March, a zahajeni of 28 February gives -1 day and is
                        // skipped, while a zahajeni at midnight on the Do date gives 0 days and
                        // stays.
                        if (cbZahajeni.Checked)
                        {
                            DateTime casZahajeni = Convert.ToDateTime(drv["zahajeni"]);
                            TimeSpan datumZacZahajeni = (casZahajeni - ((DateTime)doubleCalendarPanel1.dateTimeOd.Value).Date);
                            TimeSpan datumDoZahajeni = (((DateTime)doubleCalendarPanel1.dateTimeDo.Value).Date - casZahajeni);
                            if (datumZacZahajeni.Days < 0 || datumDoZahajeni.Days < 0)
                            {
                                continue;
                            }
                        }
                        // typ_stav, typ_varianty and typ_stav_zak are unboxed as byte, so those
                        // columns must hold byte values or the cast throws.
                        int iindextemp = VratIndexIkonyPodleStavuVarianty(
                                               (Zakazky_VAR_typ_stav)((byte)drv["typ_stav"]),
                                               (AspeSdilene.Enums.Typ_Varianty)((byte)drv["typ_varianty"]), (Zakazky_typ_stav)((byte)drv["typ_stav_zak"]));
                        TreeNode node = new TreeNode(string.Format("[{0} - {1}] {2} - {3}", drv["znacka_zak"].ToString().Trim(), drv["nazev_zak"].ToString().Trim(), drv["znacka_var"].ToString().Trim(), drv["nazev_var"].ToString().Trim()), iindextemp, iindextemp);
                        node.Tag = new Uzel(drv["k_varianta"], TYP_UZLU.VARIANTA);
                        e.Node.Nodes.Add(node);
                        // Setting Checked raises tvStrom_AfterCheck, which adds the code to
                        // vybraneVar; this is how kodVar enters the selection during Init.
                        if ((init && kodVar == (int)drv["k_varianta"]) || vybraneVar.Contains((int)drv["k_varianta"])) node.Checked = true;
                    }
                }
                // Uzel is a struct, so the changed copy must be stored back into Tag or the flag
                // is lost.
                uzel.expanded = true;
                e.Node.Tag = uzel;
            }
        }

        /// <summary>
        /// OwnerDrawText makes this run for each visible node. Every non-variant node, empty child
        /// nodes included, loses its checkbox before default drawing.
        /// </summary>
        private void tvStrom_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            if (e.Node.Tag == null || ((Uzel)e.Node.Tag).typ_uzlu != TYP_UZLU.VARIANTA)
            {
                HideCheckBox(e.Node);
            }
            e.DrawDefault = true;
        }

        /// <summary>
        /// Mirrors a checkbox change into vybraneVar without duplicates. It runs for user clicks
        /// and for Checked changes made in code alike, and it expects every node that changes to
        /// carry a Uzel tag.
        /// </summary>
        private void tvStrom_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            Uzel uzel = (Uzel)e.Node.Tag;
            bool bContains = vybraneVar.Contains(uzel.kod);
            if (e.Node.Checked)
            {
                if (!bContains)
                {
                    vybraneVar.Add(uzel.kod);
                }
            }
            else
            {
                if (bContains)
                {
                    vybraneVar.Remove(uzel.kod);
                }
            }
        }

        private void cbZahajeni_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbZahajeni.Checked)
                FiltrZahajeni();
            else
                NaplnStrom();
        }

        private void dtpOd_Validated(object sender, System.EventArgs e)
        {
            if (cbZahajeni.Checked)
                FiltrZahajeni();
        }

		/// <summary>
		/// Selects only kodVar, and returns early when that is already the whole selection.
		/// </summary>
		private void buttonAktualni_Click(object sender, System.EventArgs e)
		{
            if (vybraneVar.Count == 1 && vybraneVar.Contains(kodVar)) return;
            vybraneVar.Clear();
            vybraneVar.Add(kodVar);
            ProchazejOznacuj(null);
		}

		/// <summary>
		/// Selects every variant row of r_zakazky, including variants hidden by filters or sitting
		/// in branches not yet loaded.
		/// </summary>
		private void buttonVse_Click(object sender, System.EventArgs e)
		{
			vybraneVar.Clear();
			DataRowCollection drc = dsStrom.Tables["r_zakazky"].Rows;
			foreach(DataRow dr in drc)
			{
				vybraneVar.Add((int)dr["k_varianta"]);
			}
            ProchazejOznacuj(null);
		}

		private void buttonNic_Click(object sender, System.EventArgs e)
		{
			vybraneVar.Clear();
            ProchazejOznacuj(null);
		}

		/// <summary>
		/// Copies the selection first because vybraneVar is cleared before the complement is built.
		/// Example: rows for variants 1, 2 and 3 with 2 selected leave 1 and 3 selected.
		/// </summary>
		private void buttonInverze_Click(object sender, System.EventArgs e)
		{
			ArrayList alVybraneVar  = new ArrayList();
			alVybraneVar.AddRange(vybraneVar);
			vybraneVar.Clear();
			DataRowCollection drc = dsStrom.Tables["r_zakazky"].Rows;
			foreach(DataRow dr in drc)
			{
				if (!alVybraneVar.Contains((int)dr["k_varianta"]))
				{
					vybraneVar.Add((int)dr["k_varianta"]);
				}
			}
            ProchazejOznacuj(null);
		}

        /// <summary>
        /// Removes the unit from kody and clears its loaded flag, writing the struct back, so the
        /// next expansion reloads its children.
        /// </summary>
        private void tvStrom_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            Uzel uzel = (Uzel)e.Node.Tag;
            if (kody.Contains(uzel.kod)) kody.Remove(uzel.kod);
            uzel.expanded = false;
            e.Node.Tag = uzel;
        }

        /// <summary>
        /// Each toolbar filter click toggles its own command and rebuilds the tree;
        /// tvStrom_BeforeExpand reads the new state through the matching property.
        /// </summary>
        private void c1Command1_mozne_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            c1Command1_mozne.Checked = !c1Command1_mozne.Checked;
            NaplnStrom();
        }

        private void c1Command1_provadene_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            c1Command1_provadene.Checked = !c1Command1_provadene.Checked;
            NaplnStrom();
        }

        private void c1Command1_dokoncene_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            c1Command1_dokoncene.Checked = !c1Command1_dokoncene.Checked;
            NaplnStrom();
        }

        private void c1Command1_neziskane_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            c1Command1_neziskane.Checked = !c1Command1_neziskane.Checked;
            NaplnStrom();
        }

        private void c1Command1_FSvlastni_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            c1Command1_FSvlastni.Checked = !c1Command1_FSvlastni.Checked;
            NaplnStrom();
        }

        /// <summary>
        /// These properties expose the filter commands' state; tvStrom_BeforeExpand reads them once
        /// per load.
        /// </summary>
        public bool DokonceneChecked
        {
            get
            {
                return c1Command1_dokoncene.Checked;
            }
        }

        public bool ProvadeneChecked
        {
            get
            {
                return c1Command1_provadene.Checked;
            }
        }

        public bool MozneChecked
        {
            get
            {
                return c1Command1_mozne.Checked;
            }
        }

        public bool NeziskaneChecked
        {
            get
            {
                return c1Command1_neziskane.Checked;
            }
        }

        public bool FSvlastniChecked
        {
            get
            {
                return c1Command1_FSvlastni.Checked;
            }
        }


        /// <summary>
        /// The flag is true when vybraneVar is empty or none of its variants has a row with
        /// typ_stav=6; the first match ends the search. Listeners receive it through
        /// onSeznamVybranychChanged.
        /// </summary>
        void jeOceneniNabidky()
        {
            bool jeNabidka = true;
            foreach (int kodVarTest in vybraneVar)
            {
                if (dsStrom.Tables["r_zakazky"].Select("typ_stav=6 and k_varianta=" + kodVarTest).Length > 0)
                {
                    jeNabidka = false;
                    break;

                }
            }
            if (onSeznamVybranychChanged != null) onSeznamVybranychChanged(this, jeNabidka);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: tvStrom uses checkboxes with OwnerDrawText so that tvStrom_DrawNode
        /// runs, and each toolbar command is bound through its own link to the click handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StromASPE));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvStrom = new System.Windows.Forms.TreeView();
            this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1Command1_mozne = new C1.Win.C1Command.C1Command();
            this.c1Command1_provadene = new C1.Win.C1Command.C1Command();
            this.c1Command1_dokoncene = new C1.Win.C1Command.C1Command();
            this.c1Command1_neziskane = new C1.Win.C1Command.C1Command();
            this.c1Command1_FSvlastni = new C1.Win.C1Command.C1Command();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonInverze = new System.Windows.Forms.Button();
            this.buttonNic = new System.Windows.Forms.Button();
            this.buttonVse = new System.Windows.Forms.Button();
            this.buttonAktualni = new System.Windows.Forms.Button();
            this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            this.cbZahajeni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvStrom);
            this.splitContainer1.Panel1.Controls.Add(this.c1ToolBar1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // tvStrom
            // 
            this.tvStrom.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvStrom.CheckBoxes = true;
            resources.ApplyResources(this.tvStrom, "tvStrom");
            this.tvStrom.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvStrom.Name = "tvStrom";
            this.tvStrom.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvStrom_AfterCheck);
            this.tvStrom.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvStrom_BeforeCollapse);
            this.tvStrom.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvStrom_BeforeExpand);
            this.tvStrom.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tvStrom_DrawNode);
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink1);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink2);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink3);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink4);
            this.c1ToolBar1.CommandLinks.Add(this.c1CommandLink5);
            resources.ApplyResources(this.c1ToolBar1, "c1ToolBar1");
            this.c1ToolBar1.Name = "c1ToolBar1";
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1Command1_mozne);
            this.c1CommandHolder1.Commands.Add(this.c1Command1_provadene);
            this.c1CommandHolder1.Commands.Add(this.c1Command1_dokoncene);
            this.c1CommandHolder1.Commands.Add(this.c1Command1_neziskane);
            this.c1CommandHolder1.Commands.Add(this.c1Command1_FSvlastni);
            this.c1CommandHolder1.Owner = this;
            // 
            // c1Command1_mozne
            // 
            this.c1Command1_mozne.Image = AspeClient.SdileneCtrls.Properties.Resources.stavba_cervenaFiltr;
            this.c1Command1_mozne.Name = "c1Command1_mozne";
            resources.ApplyResources(this.c1Command1_mozne, "c1Command1_mozne");
            this.c1Command1_mozne.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_mozne_Click);
            // 
            // c1Command1_provadene
            // 
            this.c1Command1_provadene.Image = AspeClient.SdileneCtrls.Properties.Resources.stavba_zelenaFiltr;
            this.c1Command1_provadene.Name = "c1Command1_provadene";
            resources.ApplyResources(this.c1Command1_provadene, "c1Command1_provadene");
            this.c1Command1_provadene.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_provadene_Click);
            // 
            // c1Command1_dokoncene
            // 
            this.c1Command1_dokoncene.Image = AspeClient.SdileneCtrls.Properties.Resources.stavba_modraFiltr;
            this.c1Command1_dokoncene.Name = "c1Command1_dokoncene";
            resources.ApplyResources(this.c1Command1_dokoncene, "c1Command1_dokoncene");
            this.c1Command1_dokoncene.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_dokoncene_Click);
            // 
            // c1Command1_neziskane
            // 
            this.c1Command1_neziskane.Image = AspeClient.SdileneCtrls.Properties.Resources.stavba_cernaFiltr;
            this.c1Command1_neziskane.Name = "c1Command1_neziskane";
            resources.ApplyResources(this.c1Command1_neziskane, "c1Command1_neziskane");
            this.c1Command1_neziskane.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_neziskane_Click);
            // 
            // c1Command1_FSvlastni
            // 
            this.c1Command1_FSvlastni.Image = AspeClient.SdileneCtrls.Properties.Resources.stavba_oranzovaFiltr;
            this.c1Command1_FSvlastni.Name = "c1Command1_FSvlastni";
            resources.ApplyResources(this.c1Command1_FSvlastni, "c1Command1_FSvlastni");
            this.c1Command1_FSvlastni.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command1_FSvlastni_Click);
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.c1Command1_mozne;
            resources.ApplyResources(this.c1CommandLink1, "c1CommandLink1");
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.Command = this.c1Command1_provadene;
            resources.ApplyResources(this.c1CommandLink2, "c1CommandLink2");
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.Command = this.c1Command1_dokoncene;
            resources.ApplyResources(this.c1CommandLink3, "c1CommandLink3");
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.Command = this.c1Command1_neziskane;
            resources.ApplyResources(this.c1CommandLink4, "c1CommandLink4");
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.Command = this.c1Command1_FSvlastni;
            resources.ApplyResources(this.c1CommandLink5, "c1CommandLink5");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.doubleCalendarPanel1);
            this.panel1.Controls.Add(this.buttonInverze);
            this.panel1.Controls.Add(this.buttonNic);
            this.panel1.Controls.Add(this.buttonVse);
            this.panel1.Controls.Add(this.cbZahajeni);
            this.panel1.Controls.Add(this.buttonAktualni);
            this.panel1.Name = "panel1";
            // 
            // buttonInverze
            // 
            resources.ApplyResources(this.buttonInverze, "buttonInverze");
            this.buttonInverze.Name = "buttonInverze";
            this.buttonInverze.UseVisualStyleBackColor = true;
            this.buttonInverze.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // buttonNic
            // 
            resources.ApplyResources(this.buttonNic, "buttonNic");
            this.buttonNic.Name = "buttonNic";
            this.buttonNic.UseVisualStyleBackColor = true;
            this.buttonNic.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // buttonVse
            // 
            resources.ApplyResources(this.buttonVse, "buttonVse");
            this.buttonVse.Name = "buttonVse";
            this.buttonVse.UseVisualStyleBackColor = true;
            this.buttonVse.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // buttonAktualni
            // 
            resources.ApplyResources(this.buttonAktualni, "buttonAktualni");
            this.buttonAktualni.Name = "buttonAktualni";
            this.buttonAktualni.UseVisualStyleBackColor = true;
            this.buttonAktualni.Click += new System.EventHandler(this.buttonAktualni_Click);
            // 
            // doubleCalendarPanel1
            // 
            this.doubleCalendarPanel1.JenMesice = false;
            resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.doubleCalendarPanel1.ShowText = true;
            // 
            // cbZahajeni
            // 
            resources.ApplyResources(this.cbZahajeni, "cbZahajeni");
            this.cbZahajeni.Name = "cbZahajeni";
            this.cbZahajeni.UseVisualStyleBackColor = true;
            this.cbZahajeni.CheckedChanged += new System.EventHandler(this.cbZahajeni_CheckedChanged);
            // 
            // StromASPE
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "StromASPE";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Tag of each node: the row code, whether the node is a unit or a variant, and whether its
        /// children are loaded. The constructor unboxes the code, so it must be a boxed int.
        /// </summary>
        private struct Uzel
        {
            public int kod;
            public AspeSdilene.Enums.TYP_UZLU typ_uzlu;
            public bool expanded;

            public Uzel(object kod, AspeSdilene.Enums.TYP_UZLU typ_uzlu)
            {
                this.kod = (int)kod;
                this.typ_uzlu = typ_uzlu;
                expanded = false;
            }
        }

	}
}
