/*
 * Shows one selected root record and its nested objects as a tree, and keeps shared state in
 * GlobalObj in step with it. ZobrazStavbu is the entry point: it loads the dataset through a
 * VPThread, rolls each child's amounts up into its parent rows, and fills the image list. It then
 * rebuilds the tree from table 0 and finally refreshes GlobalObj.viditelneObjekty. Tree events
 * keep GlobalObj.selectedObjekt and the header labels current, and refresh the visible-object list
 * on expand, collapse, scroll and resize. Hosts can veto selection through BeforeNodeSelect and
 * react through NodeSelected, AfterTreeChanged and Aktualizace.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

// ----------- vlastní using ------------
using Crownwood.Magic.Menus;

using AspeClient.Tools;

using AspeClient.modulVyrobniPlan.Komponenty;



using AspeSdilene.Enums;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.modulVyrobniPlan.Stromy
{
    /// <summary>
    /// Tree control whose every node's Tag holds a GlobalObj.NodeDataObjekt, and that object points
    /// back to the node through its uzel field.
    /// </summary>
    public class ucStavba : AspeBaseControl
    {
        #region události
        /// <summary>
        /// Raised after every AfterSelect, including when the selection becomes empty.
        /// </summary>
        public delegate void OnNodeSelected();
        public event OnNodeSelected NodeSelected;

        /// <summary>
        /// Raised after an expand, collapse or scroll, once the visible-object list has been
        /// rebuilt.
        /// </summary>
        public delegate void OnTreeChanged(TreeViewEventArgs e);
        public event OnTreeChanged AfterTreeChanged;

        /// <summary>
        /// Raised from the context menu, with a null sender and the node type of
        /// GlobalObj.selectedObjekt.
        /// </summary>
        public delegate void OnAktualizace(object sender, GlobalObj.AktualizujEventArgs e);
        public event OnAktualizace Aktualizace;

        /// <summary>
        /// Lets a subscriber veto a selection change by setting Cancel, and is also asked before a
        /// collapse that would hide the selected object.
        /// </summary>
        public delegate void OnBeforeNodeSelect(System.ComponentModel.CancelEventArgs e);
        public event OnBeforeNodeSelect BeforeNodeSelect;
        #endregion

        #region private
        private ScrollTreeView tvStavba;
        private Panel panelTop;
        private Label labelNazev;
        private Label labelData;
        private Label labelCena;

        /// <summary>
        /// True test - pokud se zrovna načítají data, žebně se nenačítala znovu, event
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Icon positions for the two node kinds; the tree itself uses the literal image indexes 0
        /// and 1.
        /// </summary>
        private struct TreeIconIndexes
        {
            public int Varianta;
            public int Objekt;
        }

        private ImageList ilStavba;
        private TreeIconIndexes iconIndexes = new TreeIconIndexes();

        private System.ComponentModel.Container components = null;
        #endregion

        //***********************************************************************
        public ucStavba()
        {
            InitializeComponent();
        }

        //***********************************************************************
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        //***********************************************************************
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStavba));
            this.tvStavba = new AspeClient.modulVyrobniPlan.Komponenty.ScrollTreeView();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelCena = new System.Windows.Forms.Label();
            this.labelData = new System.Windows.Forms.Label();
            this.labelNazev = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvStavba
            // 
            resources.ApplyResources(this.tvStavba, "tvStavba");
            this.tvStavba.HideSelection = false;
            this.tvStavba.Name = "tvStavba";
            this.tvStavba.ShowNodeToolTips = true;
            this.tvStavba.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvStavba_AfterCollapse);
            this.tvStavba.Resize += new System.EventHandler(this.tvStavba_Resize);
            this.tvStavba.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvStavba_BeforeCollapse);
            this.tvStavba.AfterScroll += new AspeClient.modulVyrobniPlan.Komponenty.ScrollTreeView.OnScroll(this.tvStavba_AfterScroll);
            this.tvStavba.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvStavba_MouseDown);
            this.tvStavba.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvStavba_BeforeSelect);
            this.tvStavba.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvStavba_AfterExpand);
            this.tvStavba.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvStavba_AfterSelect);
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelTop.Controls.Add(this.labelCena);
            this.panelTop.Controls.Add(this.labelData);
            this.panelTop.Controls.Add(this.labelNazev);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // labelCena
            // 
            resources.ApplyResources(this.labelCena, "labelCena");
            this.labelCena.Name = "labelCena";
            // 
            // labelData
            // 
            resources.ApplyResources(this.labelData, "labelData");
            this.labelData.Name = "labelData";
            // 
            // labelNazev
            // 
            resources.ApplyResources(this.labelNazev, "labelNazev");
            this.labelNazev.Name = "labelNazev";
            // 
            // ucStavba
            // 
            this.Controls.Add(this.tvStavba);
            this.Controls.Add(this.panelTop);
            this.Name = "ucStavba";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        //***********************************************************************
        public void ZobrazStavbu()
        {
            // A reload already in progress makes a nested call return at once.
            if (loading) return;

            loading = true;
            try
            {
                NactiData();
                naplnImageList();
                nactiStrom();
            }
            finally
            {
                // The flag must be cleared before the list refresh, because
                // naplnSeznamViditelnychStaveb returns immediately while loading is true.
                loading = false;
                naplnSeznamViditelnychStaveb();
            }
        }

        //***********************************************************************
        public void Navigate(ToolBarButton btn)
        {
            // Without a current selection no move happens; only EnsureVisible below is skipped as
            // well.
            if (tvStavba.SelectedNode != null)
            {
                switch (btn)
                {
                    case ToolBarButton.First:
                        // First goes to the root node, which nactiStrom always adds as Nodes[0].
                        tvStavba.SelectedNode = tvStavba.Nodes[0];
                        break;

                    case ToolBarButton.Next:
                        if (tvStavba.SelectedNode.NextVisibleNode != null)
                            tvStavba.SelectedNode = tvStavba.SelectedNode.NextVisibleNode;
                        break;

                    case ToolBarButton.Previous:
                        if (tvStavba.SelectedNode.PrevVisibleNode != null)
                            tvStavba.SelectedNode = tvStavba.SelectedNode.PrevVisibleNode;
                        break;

                    case ToolBarButton.Last:
                        // Walks down through expanded nodes to the last one reachable, which is
                        // the bottom node as displayed.
                        TreeNode node = tvStavba.Nodes[0]; while (node.NextVisibleNode != null) node = node.NextVisibleNode;
                        tvStavba.SelectedNode = node;
                        break;
                }
            }
            if (tvStavba.SelectedNode != null)
                tvStavba.SelectedNode.EnsureVisible();
        }

        //***********************************************************************
        public void NactiData()
        {
            // The loading text is passed to the worker, and nactiData calls Hotovo on this global
            // object if it is still set when the load ends; the reference is cleared after Start
            // returns.
            GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(this.nactiData));
            GlobalObj.vpThread.Start(StringResource.GetString("strLoadingDataStavba"));
            GlobalObj.vpThread = null;
        }

        //***********************************************************************
        public bool VyberUzel(GlobalObj.NodeDataObjekt ndo)
        {
            bool ret = false;
            // An empty tree yields false without a search.
            if (tvStavba.Nodes.Count > 0)
            {
                ret = najdiUzel(tvStavba.Nodes[0], ndo);
            }
            return ret;
        }

        //***********************************************************************
        public void OznacNerozpDod(bool rozpisany)
        {
            // Requires a selected node; it colours only that node, black with no tooltip when
            // rozpisany is true, red with the explanatory tooltip otherwise.
            TreeNode node = tvStavba.SelectedNode;

            if (rozpisany)
            {
                node.ForeColor = System.Drawing.Color.Black;
                node.ToolTipText = string.Empty;
            }
            else
            {
                node.ForeColor = Color.Red;
                node.ToolTipText = StringResource.GetString("strRozpisDodTTobjekt");
            }
        }

        //***********************************************************************
        #region metody pro součty čerpání
        private void provedSouctyCerpani(int kRStrom)
        {
            DataRow[] precteneObjekty = GlobalObj.dsStavba.Tables[0].Select("k_predch = " + kRStrom);

            // A node with no children in table 0 ends the recursion and keeps its rows unchanged.
            if (precteneObjekty.Length > 0)
            {
                foreach (DataRow objekt in precteneObjekty)
                    provedSouctyCerpani((int)objekt["k_rstrom"]);

                provedSoucet(kRStrom, precteneObjekty);
            }
        }

        //***********************************************************************
        private void provedSoucet(int kRStrom, DataRow[] rows)
        {
            foreach (DataRow objekt in rows)
            {
                // Takes every amount row of this child; the filter string is built by
                // concatenating the key.
                DataRow[] pohledy = GlobalObj.dsStavba.Tables[1].Select("k_rstrom = " + objekt["k_rstrom"].ToString());

                foreach (DataRow pohled in pohledy)
                {
                    // Looks up the parent's row with the same curve type, month, year and typ_pkv;
                    // Rows.Find needs the five-column primary key set in nactiData.
                    DataRow nalezenyPohled = GlobalObj.dsStavba.Tables[1].Rows.Find(
                        new object[] { kRStrom, pohled["typ_krivky"], pohled["mesic"], pohled["rok"], pohled["typ_pkv"] });

                    if (nalezenyPohled != null)
                    {
                        // Example: the parent has 50 and the child has 100 for the same key, so
                        // the parent's row becomes 150.
                        nalezenyPohled["castka"] = (decimal)nalezenyPohled["castka"] + ((decimal)pohled["castka"]);
                    }
                    else
                    {
                        // Where the parent has no row for that key, a copy of the child's row
                        // re-keyed to the parent is added, so later siblings add into it.
                        DataRow nahradniPohled = GlobalObj.dsStavba.Tables[1].NewRow();
                        nahradniPohled["k_rstrom"] = kRStrom;
                        nahradniPohled["typ_krivky"] = pohled["typ_krivky"];
                        nahradniPohled["mesic"] = pohled["mesic"];
                        nahradniPohled["rok"] = pohled["rok"];
                        nahradniPohled["castka"] = pohled["castka"];
                        nahradniPohled["typ_pkv"] = pohled["typ_pkv"];

                        GlobalObj.dsStavba.Tables[1].Rows.Add(nahradniPohled);
                    }
                }
            }
        }
        #endregion

        //***********************************************************************
        private void nactiStrom()
        {
            // BeginUpdate and the wait cursor are undone in finally even if building the tree
            // throws.
            tvStavba.BeginUpdate();

            TreeNode uzelStavba = null;

            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                tvStavba.Nodes.Clear();

                // The root uses image 0 and passes -1 as its typ_pkv value.
                uzelStavba = new TreeNode(GlobalObj.selectedStavba.uzel.Text, 0, 0);
                GlobalObj.NodeDataObjekt odStavba = new GlobalObj.NodeDataObjekt(
                    TYP_UZLU.Stavba,
                    GlobalObj.selectedStavba.kodVarianty,
                    GlobalObj.selectedStavba.kodRStrom,
                    GlobalObj.selectedStavba.zahajeni,
                    GlobalObj.selectedStavba.dokonceni,
                    -1,
                    GlobalObj.selectedStavba.zapis);

                uzelStavba.Tag = odStavba;
                // The tag and the node reference each other, so code holding either one can reach
                // the other.
                odStavba.uzel = uzelStavba;
                tvStavba.Nodes.Add(uzelStavba);
                GlobalObj.VlozDetail(odStavba);

                // Builds the whole tree recursively from the data already loaded in
                // GlobalObj.dsStavba.
                nactiPodObjekty(odStavba);

                // Selecting the root raises BeforeSelect and AfterSelect, which sets
                // GlobalObj.selectedObjekt and the header labels.
                tvStavba.SelectedNode = uzelStavba;
                uzelStavba.ExpandAll();
                tvStavba.SelectedNode.EnsureVisible();
            }
            finally
            {
                tvStavba.EndUpdate();
                this.Cursor = oldCursor;
            }
        }

        //***********************************************************************
        private void nactiPodObjekty(GlobalObj.NodeDataObjekt infoUzel)
        {
            // Children are those rows of table 0 whose k_predch equals the parent's k_rstrom,
            // sorted by znacka.
            DataRow[] objekty = GlobalObj.dsStavba.Tables[0].Select("k_predch = " + infoUzel.kodRStrom, "znacka");

            if (objekty.Length > 0)
            {
                foreach (DataRow objekt in objekty)
                {
                    // Node text is "znacka - nazev" with both parts trimmed, and object nodes use
                    // image 1.
                    TreeNode objektNode = new TreeNode(objekt["znacka"].ToString().Trim() + " - " + objekt["nazev"].ToString().Trim(), 1, 1);

                    // A k_typ_pkv that is not an Int32, for example DBNull, is stored as -1; the
                    // zapis flag is inherited from the selected root for every object.
                    GlobalObj.NodeDataObjekt odObjekt = new GlobalObj.NodeDataObjekt(
                        TYP_UZLU.Objekt,
                        (int)objekt["kod"],
                        (int)objekt["k_rstrom"],
                        (DateTime)objekt["zahajeni"],
                        (DateTime)objekt["dokonceni"],
                        (objekt["k_typ_pkv"] is Int32) ? ((int)objekt["k_typ_pkv"]) : -1,
                        GlobalObj.selectedStavba.zapis);

                    objektNode.Tag = odObjekt;

                    odObjekt.uzel = objektNode;
                    infoUzel.uzel.Nodes.Add(objektNode);
                    GlobalObj.VlozDetail(odObjekt);

                    // Collision flags and NastavVzhled are applied only when table 2 has any rows;
                    // an object is marked when a row's k_etapa equals its kod.
                    if (GlobalObj.dsStavba.Tables[2].Rows.Count > 0)
                    {
                        DataRow[] arrKolize = GlobalObj.dsStavba.Tables[2].Select(string.Format("k_etapa = {0}", (int)objekt["kod"]));
                        odObjekt.kolizeKrivek = (arrKolize.Length > 0);
                        odObjekt.NastavVzhled();
                    }
                    // Any non-null rozp_dod marks the node red with a tooltip, assigned after
                    // NastavVzhled so these values are the last ones set here.
                    if (objekt["rozp_dod"] != DBNull.Value)
                    {
                        objektNode.ForeColor = System.Drawing.Color.Red;
                        objektNode.ToolTipText = StringResource.GetString("strRozpisDodTTobjekt");
                    }

                    // Recursing before moving to the next sibling adds each object's whole subtree
                    // right after it.
                    nactiPodObjekty(odObjekt);
                }
            }
        }

        //***********************************************************************
        private void naplnImageList()
        {
            // The image list is built only on the first load and reused on later reloads.
            if (ilStavba == null)
            {
                ilStavba = new ImageList();
                tvStavba.ImageList = ilStavba;

                Bitmap bmp = (Bitmap)SdileneObjekty.VratImage("var");
                ilStavba.Images.Add(bmp);
                this.iconIndexes.Varianta = ilStavba.Images.Count;

                bmp = (Bitmap)SdileneObjekty.VratImage("obj");
                ilStavba.Images.Add(bmp);
                this.iconIndexes.Objekt = ilStavba.Images.Count;
            }
        }

        //***********************************************************************
        private void naplnSeznamViditelnychStaveb()
        {
            if (this.loading)
                return;

            // VisibleCount is only the starting capacity of the list, since the loop may add more.
            GlobalObj.viditelneObjekty = new ArrayList(tvStavba.VisibleCount);
            
            // NextVisibleNode follows expanded nodes to the end of the tree, so the list holds
            // every expanded node from the top scroll position down, not just those on screen.
            for (TreeNode node = tvStavba.TopNode; node != null; node = node.NextVisibleNode)
            {
                GlobalObj.NodeDataObjekt odNode = null;
                // An untagged node falls back to its parent's data object.
                if (node.Tag != null)
                {
                    odNode = node.Tag as GlobalObj.NodeDataObjekt;
                }
                else if (node.Parent != null)
                {
                    odNode = node.Parent.Tag as GlobalObj.NodeDataObjekt;
                }

                // Contains keeps each data object in the list only once.
                if (odNode != null)
                    if (!GlobalObj.viditelneObjekty.Contains(odNode))
                        GlobalObj.viditelneObjekty.Add(odNode);
            }
        }

        //***********************************************************************
        private bool jeVybranyUzelPoduzlem(TreeNode node)
        {
            bool ret = false;
            // Searches the subtree depth-first without testing the node itself, comparing by
            // reference with GlobalObj.selectedObjekt, and stops at the first hit.
            foreach (TreeNode s in node.Nodes)
            {
                if ((s.Tag as GlobalObj.NodeDataObjekt) == GlobalObj.selectedObjekt)
                {
                    ret = true;
                }
                else
                {
                    ret = jeVybranyUzelPoduzlem(s);
                }

                if (ret)
                    break;
            }
            return ret;
        }

        //***********************************************************************
        private void nactiData(System.Object _context, System.Object status)
        {
            try
            {
                // Runs as the VPThread callback and replaces the shared dataset with the one
                // loaded for the selected root's k_rstrom.
                GlobalObj.dsStavba = GlobalObj.modulVyrobniPlanI.VratDataProStavbu(GlobalObj.selectedStavba.kodRStrom);

                DataColumn[] columns = new DataColumn[5];

                columns[0] = GlobalObj.dsStavba.Tables[1].Columns["k_rstrom"];
                columns[1] = GlobalObj.dsStavba.Tables[1].Columns["typ_krivky"];
                columns[2] = GlobalObj.dsStavba.Tables[1].Columns["mesic"];
                columns[3] = GlobalObj.dsStavba.Tables[1].Columns["rok"];
                columns[4] = GlobalObj.dsStavba.Tables[1].Columns["typ_pkv"];

                // The composite key on table 1 (k_rstrom, curve type, month, year, typ_pkv) is
                // what lets provedSoucet find a parent's matching row.
                GlobalObj.dsStavba.Tables[1].PrimaryKey = columns;

                // Rolls up from each top-level child; rows keyed to the root itself are not summed
                // into.
                foreach (DataRow objekt in GlobalObj.dsStavba.Tables[0].Select("k_predch = " + GlobalObj.selectedStavba.kodRStrom))
                    provedSouctyCerpani((int)objekt["k_rstrom"]);
            }
            finally
            {
                // Hotovo is called even when loading or summing throws.
                if (GlobalObj.vpThread != null)
                {
                    GlobalObj.vpThread.Hotovo();
                }
            }
        }

        //***********************************************************************
        private bool najdiUzel(TreeNode parNode, GlobalObj.NodeDataObjekt ndo)
        {
            bool ret = false;
            // A node without a tag is not matched and its children are not searched.
            if (parNode.Tag != null)
            {
                // Matches on node type and kodObjektu, selecting the first hit in pre-order; the
                // new selection fires the usual select events.
                if (((parNode.Tag as GlobalObj.NodeDataObjekt).typDatUzlu == ndo.typDatUzlu) &&
                    ((parNode.Tag as GlobalObj.NodeDataObjekt).kodObjektu == ndo.kodObjektu))
                {
                    tvStavba.SelectedNode = parNode;
                    ret = true;
                }
                else
                {
                    foreach (TreeNode node in parNode.Nodes)
                    {
                        ret = najdiUzel(node, ndo);
                        if (ret)
                            break;
                    }
                }
            }
            return ret;
        }

        //***********************************************************************
        #region Události a handlery
        private void tvStavba_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (tvStavba.SelectedNode != null)
            {
                // The Tag cast assumes every selectable node is tagged, which BeforeSelect
                // enforces.
                GlobalObj.selectedObjekt = (GlobalObj.NodeDataObjekt)tvStavba.SelectedNode.Tag;

                labelNazev.Text = tvStavba.SelectedNode.Text;
                // Fills the resource format with the start and end dates in short date form.
                labelData.Text = string.Format(StringResource.GetString("strZahajeniDokonceni"), 
                    GlobalObj.selectedObjekt.zahajeni.ToString("d"),
                    GlobalObj.selectedObjekt.dokonceni.ToString("d"));
            }
            else
            {
                GlobalObj.selectedObjekt = null;

                labelNazev.Text = string.Empty;
                labelData.Text = string.Empty;
            }

            if (NodeSelected != null)
                NodeSelected();
        }

        private void tvStavba_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Expanding shows new nodes, so the shared visible list is rebuilt before listeners
            // are told.
            naplnSeznamViditelnychStaveb();

            if (AfterTreeChanged != null)
                AfterTreeChanged(e);
        }

        private void tvStavba_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            naplnSeznamViditelnychStaveb();

            if (AfterTreeChanged != null)
                AfterTreeChanged(e);
        }

        private void tvStavba_AfterScroll(TreeViewEventArgs e)
        {
            naplnSeznamViditelnychStaveb();

            if (AfterTreeChanged != null)
                AfterTreeChanged(e);
        }

        private void tvStavba_Resize(object sender, EventArgs e)
        {
            // Resizing changes what is visible but raises no AfterTreeChanged.
            naplnSeznamViditelnychStaveb();
        }

        private void tvStavba_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Collapsing a node that hides the selected object moves the selection to that node,
            // so the host is asked first, as for a selection.
            if (this.jeVybranyUzelPoduzlem(e.Node))
            {
                System.ComponentModel.CancelEventArgs cea = new System.ComponentModel.CancelEventArgs(false);

                if (BeforeNodeSelect != null)
                    BeforeNodeSelect(cea);

                e.Cancel = cea.Cancel;

                if (e.Cancel)
                {
                    // When vetoed, the node is also expanded again so the selected object stays
                    // shown.
                    e.Node.Expand();
                }
            }
        }

        private void tvStavba_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Untagged nodes can never be selected; for tagged ones the change is allowed unless a
            // subscriber sets Cancel, which starts as false.
            if (e.Node.Tag != null)
            {
                System.ComponentModel.CancelEventArgs cea = new System.ComponentModel.CancelEventArgs(false);

                if (BeforeNodeSelect != null)
                    BeforeNodeSelect(cea);

                e.Cancel = cea.Cancel;
            }
            else
                e.Cancel = true;
        }

        #region MouseEvent
        private void tvStavba_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The menu appears only over a node, and the right click does not change the
                // selection.
                TreeNode selectedNode = tvStavba.GetNodeAt(e.X, e.Y);
                if (selectedNode != null)
                {
                    PopupMenu pmTree = new PopupMenu();
                    MenuCommand mcAktualizovat = new MenuCommand(StringResource.GetString("strAktualizovat1"), new EventHandler(this.mcAktualizovat_Click));
                    pmTree.MenuCommands.Add(mcAktualizovat);
                    // The single command is disabled in read-only mode.
                    mcAktualizovat.Enabled = !GlobalObj.readOnly;

                    if (pmTree != null)
                        pmTree.TrackPopup(tvStavba.PointToScreen(new Point(e.X, e.Y)));
                }
            }
        }

        private void mcAktualizovat_Click(object sender, System.EventArgs e)
        {
            // Acts on GlobalObj.selectedObjekt, the current selection, which may differ from the
            // node that was right-clicked.
            if (Aktualizace != null)
                Aktualizace(null, new GlobalObj.AktualizujEventArgs(GlobalObj.selectedObjekt.typDatUzlu));
        }
        #endregion
        #endregion
    }
}
