/*
 * Hosts a Windows Forms dialog for building a tree of items whose rows live in the "c_sr_pol"
 * table of a DataSet supplied by the caller. The left tree is filled with available types from a
 * catalogue module, filtered by the Dod or Inv mode. The right tree, an SRStrom, is built from the
 * table. Items are added with a button, a double-click or a drag from the left tree, and dragging
 * inside the right tree moves them. Each new row gets a negative temporary key. The caller must
 * set ZobrazeniInvDod and k_sr before the form loads, because Load and every added row read them.
 */
namespace AspeClient.modulCiselniky
{
    using AspeClient.modulCiselniky.KV_SR;
    using SR = AspeClient.modulCiselniky.KV_SR.SR;
    using AspeClient.modulCiselniky.ucCis;
    using AspeClient.SdileneCtrls.CombaPKVaSR;
    using static AspeClient.Tools.SdileneObjekty;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeServer.Interface;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the item tree with controls inherited from frmCisSkladani plus the SRStrom tree
    /// created in code. Changes are written straight into the caller's DataSet, and the Closing
    /// handler decides whether the dialog may close.
    /// </summary>
    public class frmCisSkladaniSR2 : frmCisSkladani
    {
        private IContainer components;
        /// <summary>
        /// Node last picked up in the available-types tree. DragOver uses it to refuse drops onto
        /// its own descendants, and the drop handler passes it to IsDropAllowed.
        /// </summary>
        private TreeNode dragNode;
        /// <summary>
        /// Node last hovered during DragOver, so the selection changes only when the pointer
        /// reaches a different node.
        /// </summary>
        private TreeNode tempDropNode;
        /// <summary>
        /// Mode that controls the rules. Dod allows one root and only types with typ_psr=0. Inv
        /// allows many roots and types with typ_psr 0, 1 or 2.
        /// </summary>
        private SR.enumZobrazeniInvDod m_ZobrazeniInvDod;
        /// <summary>
        /// Caller's DataSet. New rows are added to its "c_sr_pol" table directly, so the caller
        /// sees every edit.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Next temporary key for a new row. It stays negative and drops by one after each use, so
        /// new keys stay below every existing key.
        /// </summary>
        private int kod_min;
        /// <summary>
        /// Catalogue module obtained in StartModulPolozky. It is used to look up a type's
        /// attributes by its code whenever a row is created.
        /// </summary>
        private ImodulCiselnik modulCiselnikSRSeznam;
        private int m_k_sr;
        /// <summary>
        /// Set by btnOK_Click only when the root check passed. The Closing handler reads it to
        /// decide whether to cancel.
        /// </summary>
        private bool OKButtonClicked;
        /// <summary>
        /// Tells the Closing handler that OK already ran the checks, so it must not ask about
        /// saving. Closing resets it to false.
        /// </summary>
        private bool Kontrola_Probehla;
        /// <summary>
        /// Node being dragged inside the selected tree. The move branch of the drop handler reads
        /// it.
        /// </summary>
        private TreeNode m_tnSource;
        /// <summary>
        /// Set to true on every drop that is not a new type. The next drag inside the selected tree
        /// reads it together with dde.
        /// </summary>
        private bool tblTarget;
        /// <summary>
        /// Effect returned by the last DoDragDrop started in the selected tree.
        /// </summary>
        private DragDropEffects dde;
        /// <summary>
        /// Tree of the chosen items. It is created in PridejPolozkyVybrane rather than in
        /// InitializeComponent.
        /// </summary>
        public SRStrom tVPolozkyVybrane;
        /// <summary>
        /// Strikeout font made anew on each NastavStrikeOutPolozek call. PridaniPolozky compares
        /// node fonts to this instance by reference, so only fonts set by the latest call match.
        /// </summary>
        private Font StrikeOutFont;

        /// <summary>
        /// Builds the controls first, because PridejPolozkyVybrane adds the tree to panel7. Data
        /// work is skipped when the form is hosted in a designer.
        /// </summary>
        public frmCisSkladaniSR2(DataSet ds)
        {
            this.InitializeComponent();
            if (base.GetService(typeof(IDesignerHost)) == null)
            {
                this.ds = ds;
                this.PridejPolozkyVybrane();
                // Smallest key among rows that have one. The result is DBNull when no row has a
                // key.
                object nejmensiKod = ds.Tables["c_sr_pol"].Compute("Min(kod)", "kod is not null");
                if (nejmensiKod == DBNull.Value)
                {
                    this.kod_min = -1;
                }
                else
                {
                    this.kod_min = (int) nejmensiKod;
                }
                // Derives the first temporary key. No keys or a positive minimum gives -1. A
                // minimum of 0 gives -1, and a minimum of -3 gives -4, so the new key is always
                // below every existing one.
                if ((nejmensiKod == DBNull.Value) || (this.kod_min > 0))
                {
                    this.kod_min = -1;
                }
                else
                {
                    this.kod_min--;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Moving needs a non-empty tree, since an empty one has no selection to move.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.tVPolozkyVybrane.Nodes.Count > 0)
            {
                this.tVPolozkyVybrane.MoveSelectedDown();
            }
        }

        /// <summary>
        /// Fills a null nepocitat_skutecnost with "false" in every live row. Deleted rows are
        /// skipped because reading their current values throws.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in this.ds.Tables["c_sr_pol"].Rows)
            {
                if ((row.RowState != DataRowState.Deleted) && (row["nepocitat_skutecnost"] == DBNull.Value))
                {
                    row["nepocitat_skutecnost"] = "false";
                }
            }
            // Marked before the check so that Closing does not ask about saving again, whether or
            // not the check passes.
            this.Kontrola_Probehla = true;
            if (this.Kontrola_dod_typu())
            {
                this.OKButtonClicked = true;
                // The tree order is written back only after the root check passes. Otherwise
                // OKButtonClicked stays false and Closing keeps the form open.
                this.tVPolozkyVybrane.UpdatePoradiStrom();
            }
            else
            {
                this.OKButtonClicked = false;
            }
        }

        private void btnPridatPolozku_Click(object sender, EventArgs e)
        {
            this.PridaniPolozky();
        }

        /// <summary>
        /// The parent is captured before removal because the node is gone afterwards. If
        /// RemoveSelectedDotaz reports a removal, the parent has a non-empty znacka and it now has
        /// no children, its typ_vypoctu goes back to "1". The radio buttons are then refreshed for
        /// the new node count.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.tVPolozkyVybrane.Nodes.Count > 0)
            {
                TreeNode parent = this.tVPolozkyVybrane.SelectedNode.Parent;
                if (this.tVPolozkyVybrane.RemoveSelectedDotaz() && ((parent != null) && (((DataRow) parent.Tag)["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() != string.Empty)))
                {
                    if (parent.Nodes.Count == 0)
                    {
                        ((DataRow) parent.Tag)["typ_vypoctu"] = "1";
                    }
                }
                this.NastavRadioButton();
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (this.tVPolozkyVybrane.Nodes.Count > 0)
            {
                this.tVPolozkyVybrane.MoveSelectedUp();
            }
        }

        /// <summary>
        /// Returns whether the tree may be saved. In Dod mode it must have exactly one root, so
        /// zero or two roots show a message and return false. Inv and any other mode always pass.
        /// </summary>
        private bool Kontrola_dod_typu()
        {
            switch (this.m_ZobrazeniInvDod)
            {
                case SR.enumZobrazeniInvDod.Dod:
                    if (this.tVPolozkyVybrane.Nodes.Count != 1)
                    {
                        MessageBox.Show(StringResource.GetString("strSRMuzeMitJenJedenKoren"));
                        return false;
                    }
                    return true;

                case SR.enumZobrazeniInvDod.Inv:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Decides where the next item goes. In Dod an empty tree allows only a root, and a
        /// non-empty tree allows only a sub-item, which stops a second root. In Inv a root is
        /// always allowed, and a sub-item once the tree has nodes.
        /// </summary>
        private void NastavRadioButton()
        {
            if (this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Dod)
            {
                if (this.tVPolozkyVybrane.Nodes.Count == 0)
                {
                    this.rbKoren.Enabled = true;
                    this.rbKoren.Checked = true;
                    this.rbPodPolozku.Enabled = false;
                }
                else
                {
                    this.rbPodPolozku.Enabled = true;
                    this.rbPodPolozku.Checked = true;
                    this.rbKoren.Enabled = false;
                }
            }
            else
            {
                this.rbKoren.Enabled = true;
                if (this.tVPolozkyVybrane.Nodes.Count == 0)
                {
                    this.rbKoren.Checked = true;
                    this.rbPodPolozku.Enabled = false;
                }
                else
                {
                    this.rbPodPolozku.Enabled = true;
                    this.rbPodPolozku.Checked = true;
                }
            }
        }

        /// <summary>
        /// Marks each available type with a strikeout font when its code already appears in the
        /// selected tree. In Inv mode a used type stays plain if the text between its brackets is
        /// empty. In any other mode every used type is struck out.
        /// </summary>
        private void NastavStrikeOutPolozek()
        {
            ArrayList pouziteTypy = this.tVPolozkyVybrane.VratPolozkyStromuJakoArrayListSTypy();
            // A new font instance each call, which is why the reference comparison in
            // PridaniPolozky works only against fonts set here.
            this.StrikeOutFont = new Font(this.Font, FontStyle.Strikeout);
            foreach (TreeNode node in this.tVPolozkyMozne.Nodes)
            {
                int kod = ((MyTreeNode) node).kod;
                // Takes the text between the brackets. For "[AB] Name", '[' is at 0 and ']' is at
                // 3, so Substring(1, 2) gives "AB".
                string textVZavorkach = node.Text.Trim().Substring(node.Text.IndexOf("[", 0) + 1, node.Text.Trim().IndexOf("]", 0) - 1);
                if (this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Inv)
                {
                    if (pouziteTypy.Contains(kod))
                    {
                        if (textVZavorkach.ToString().Trim() == string.Empty)
                        {
                            node.NodeFont = this.Font;
                        }
                        else
                        {
                            node.NodeFont = this.StrikeOutFont;
                        }
                    }
                    else
                    {
                        node.NodeFont = this.Font;
                    }
                }
                else if (pouziteTypy.Contains(kod))
                {
                    node.NodeFont = this.StrikeOutFont;
                }
                else
                {
                    node.NodeFont = this.Font;
                }
            }
        }

        /// <summary>
        /// Returns where pridatNode sits among destNode's children, sorted by znacka. Children are
        /// read from Tables[1] by k_predch and copied into a two-column table that a view sorts.
        /// For example, children B(-2), A(7) and C(-3) sort to A, B, C, so kod -2 gives 1. If no
        /// child matches, the child count is returned.
        /// </summary>
        private int VratPOradiPridani(TreeNode destNode, TreeNode pridatNode)
        {
            DataRow[] podrizeneRadky = this.ds.Tables[1].Select("k_predch=" + ((DataRow) destNode.Tag)["kod"]);
            DataTable tabulkaPodrizenych = new DataTable();
            tabulkaPodrizenych.Columns.Add("kod", typeof(int));
            tabulkaPodrizenych.Columns.Add("znacka", typeof(string));
            foreach (DataRow row in podrizeneRadky)
            {
                DataRow novyRadek = tabulkaPodrizenych.NewRow();
                novyRadek["kod"] = row["kod"];
                novyRadek["znacka"] = row["k_typ_psr-c_sr_typy-znacka"];
                tabulkaPodrizenych.Rows.Add(novyRadek);
            }
            DataView view = new DataView(tabulkaPodrizenych) { Sort = "znacka" };
            int poradi = 0;
            object kodPridavaneho = ((DataRow) pridatNode.Tag)["kod"];
            foreach (object polozkaPohledu in view)
            {
                if (((DataRowView) polozkaPohledu)["kod"].ToString().Trim() == kodPridavaneho.ToString().Trim())
                {
                    return poradi;
                }
                poradi++;
            }
            return poradi;
        }

        /// <summary>
        /// Opens the type catalogue editor in the same mode. If the user confirms, the available
        /// list is reloaded, which also recomputes the strikeouts.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            using (frmCisSRTypy typy = new frmCisSRTypy())
            {
                typy.pgsCisSRTypy1.ZobrazeniInvDod = this.m_ZobrazeniInvDod;
                if (typy.ShowDialog() == DialogResult.OK)
                {
                    this.FilltVPolozkySRMozne();
                }
                typy.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reloads the available-types tree from the catalogue module. The module is released in
        /// finally, so it is freed even if the query or the node building throws.
        /// </summary>
        private void FilltVPolozkySRMozne()
        {
            ImodulCiselnik vratModulCiselnikSRTypy = ModulASPESpravce.VratModulCiselnikSRTypy();
            try
            {
                this.tVPolozkyMozne.NaplnImageListZDb(vratModulCiselnikSRTypy);
                // Only these columns are requested, and the loop below reads each of them.
                string[] propertyListNames = new string[] { "kod", "znacka", "nazev", "typ_psr", "k_ikona" };
                string podminka = string.Empty;
                switch (this.m_ZobrazeniInvDod)
                {
                    case SR.enumZobrazeniInvDod.Dod:
                        podminka = "(typ_psr=0)";
                        break;

                    case SR.enumZobrazeniInvDod.Inv:
                        podminka = "(typ_psr=0 OR typ_psr=1 OR typ_psr=2)";
                        break;
                }
                // Only types with pouzivat = 1 are listed, ordered by znacka, so the first node is
                // the lowest znacka.
                string strPodminka = podminka + " AND pouzivat = 1 order by znacka";
                DataSet dsTypy = vratModulCiselnikSRTypy.VratVlastnosti(propertyListNames, strPodminka);
                // The old nodes are cleared only after the query succeeds, so a failed query
                // leaves the previous list in place.
                this.tVPolozkyMozne.Nodes.Clear();
                foreach (DataRow row in dsTypy.Tables[0].Rows)
                {
                    MyTreeNode node = new MyTreeNode(row["nazev"].ToString(), row["znacka"].ToString(), (int) row["kod"], null, 0);
                    this.tVPolozkyMozne.Nodes.Add(node);
                    if (this.tVPolozkyMozne.ImgIndexes != null)
                    {
                        // Icon key 1 is the fallback. A null k_ikona uses key 1, and a key missing
                        // from ImgIndexes uses the index of key 1. With ImgIndexes [1,5,9],
                        // k_ikona 9 gives index 2 and k_ikona 4 gives index 0.
                        int klicIkony;
                        if (row["k_ikona"] != DBNull.Value)
                        {
                            klicIkony = (int) row["k_ikona"];
                        }
                        else
                        {
                            klicIkony = 1;
                        }
                        int indexVychoziIkony = this.tVPolozkyMozne.ImgIndexes.IndexOf(1);
                        int indexIkony = this.tVPolozkyMozne.ImgIndexes.IndexOf(klicIkony);
                        if (indexIkony >= 0)
                        {
                            node.ImageIndex = indexIkony;
                            node.SelectedImageIndex = indexIkony;
                        }
                        else
                        {
                            node.ImageIndex = indexVychoziIkony;
                            node.SelectedImageIndex = indexVychoziIkony;
                        }
                    }
                }
            }
            finally
            {
                ModulASPESpravce.UvolniModulCiselnikSRTypy();
            }
            // The first type is selected only when some types are returned.
            this.NastavStrikeOutPolozek();
            if (this.tVPolozkyMozne.Nodes.Count > 0)
            {
                this.tVPolozkyMozne.SelectedNode = this.tVPolozkyMozne.Nodes[0];
            }
        }

        /// <summary>
        /// Opens the list module, which stays in use until StopModulPolozky runs on Closed. The
        /// tree then shares the available tree's image mapping and is built from the table rows.
        /// </summary>
        private void StartModulPolozky()
        {
            this.modulCiselnikSRSeznam = ModulASPESpravce.VratModulCiselnikSrSeznam();
            this.tVPolozkyVybrane.ImageIndex = this.tVPolozkyMozne.ImageIndex;
            this.tVPolozkyVybrane.ImgIndexes = this.tVPolozkyMozne.ImgIndexes;
            this.tVPolozkyVybrane.VytvorStrom2(this.modulCiselnikSRSeznam, this.ds.Tables["c_sr_pol"]);
            // Recomputed here because the call from FilltVPolozkySRMozne during Load ran before
            // the selected tree was built.
            this.NastavStrikeOutPolozek();
            this.tVPolozkyVybrane.ExpandAll();
            // Selecting a node first lets NastavRadioButton and the add actions see a current
            // item.
            this.tVPolozkyVybrane.SelectFirstNode();
            this.NastavRadioButton();
        }

        /// <summary>
        /// Releases the module on Closed. The Closed handler is the only place this is called.
        /// </summary>
        private void StopModulPolozky()
        {
            ModulASPESpravce.UvolniModulCiselnikSrPol();
        }

        /// <summary>
        /// Creates the selected-items tree in code, filling panel7 and accepting drops. The tooltip
        /// shows the keyboard help text.
        /// </summary>
        private void PridejPolozkyVybrane()
        {
            this.tVPolozkyVybrane = new SRStrom();
            this.tVPolozkyVybrane.AllowDrop = true;
            this.tVPolozkyVybrane.Dock = DockStyle.Fill;
            this.tVPolozkyVybrane.FullRowSelect = true;
            this.tVPolozkyVybrane.HideSelection = false;
            this.tVPolozkyVybrane.ImageList = this.imageList1;
            this.tVPolozkyVybrane.Location = new Point(23, 21);
            this.tVPolozkyVybrane.Name = "tVPolozkyVybrane";
            this.tVPolozkyVybrane.Size = new Size(255, 327);
            this.tVPolozkyVybrane.TabIndex = 0;
            this.panel7.Controls.Add(this.tVPolozkyVybrane);
            this.toolTip1.SetToolTip(this.tVPolozkyVybrane, StringResource.GetString("strKeyboardControlsMessage"));
        }

        /// <summary>
        /// Runs only outside a designer. The title follows the mode. Both trees are filled before
        /// any drag handlers are attached, so no drag or removal event can reach an empty tree.
        /// </summary>
        private void frmCisSkladani_Load(object sender, EventArgs e)
        {
            if (base.GetService(typeof(IDesignerHost)) == null)
            {
                if (this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Dod)
                {
                    this.Text = StringResource.GetString("strGB_MatrixStructureBuild");
                }
                else
                {
                    this.Text = StringResource.GetString("strGB_MatrixStructureBuildInv");
                }
                this.FilltVPolozkySRMozne();
                this.StartModulPolozky();
                this.tVPolozkyVybrane.DragDrop += new DragEventHandler(this.tVPolozkySRVybrane_DragDrop);
                this.tVPolozkyVybrane.ItemDrag += new ItemDragEventHandler(this.tVPolozkySRVybrane_ItemDrag);
                this.tVPolozkyMozne.ItemDrag += new ItemDragEventHandler(this.tVPolozkySRMozne_ItemDrag);
                // Recomputes the strikeouts after any removal inside the tree, so a freed type can
                // be used again.
                this.tVPolozkyVybrane.OnAfterRemove += new KV_SRStrom.AfterRemoveCallBack(this.tVPolozkyVybrane_OnAfterRemove);
            }
        }

        private void frmCisSkladani_Closed(object sender, EventArgs e)
        {
            this.StopModulPolozky();
        }

        /// <summary>
        /// Runs only when the tree's table has changes. Without OK the user is asked. Yes validates
        /// and saves the order, or shows an error, but closes either way. No closes, and Cancel
        /// keeps the form open. After OK, a failed check cancels the close and the flag is reset
        /// for the next attempt. With no changes and OK, the check runs only to show its message.
        /// </summary>
        private void frmCisSkladaniSR2_Closing(object sender, CancelEventArgs e)
        {
            if (this.tVPolozkyVybrane.dt.GetChanges() != null)
            {
                if (!this.Kontrola_Probehla)
                {
                    switch (MessageBox.Show(this, StringResource.GetString("strRecordWasModified"), StringResource.GetString("strRecordSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        case DialogResult.Yes:
                            if (this.Kontrola_dod_typu())
                            {
                                this.tVPolozkyVybrane.UpdatePoradiStrom();
                                return;
                            }
                            MessageBox.Show(StringResource.GetString("strZmenyNejsouUlozenyChyba"));
                            return;

                        case DialogResult.No:
                            return;

                        default:
                            e.Cancel = true;
                            return;
                    }
                }
                this.Kontrola_Probehla = false;
                if (!this.OKButtonClicked)
                {
                    e.Cancel = true;
                }
            }
            else if (this.OKButtonClicked)
            {
                this.Kontrola_dod_typu();
            }
        }

        /// <summary>
        /// Applies the localized resources, help flags and tooltip titles to the inherited
        /// controls. It also wires the button and form events, with Closing, Closed and Load hooked
        /// last.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmCisSkladaniSR2));
            this.panel6.SuspendLayout();
            ((ISupportInitialize) this.errorProvider).BeginInit();
            base.SuspendLayout();
            this.imageList1.ImageStream = (ImageListStreamer) manager.GetObject("imageList1.ImageStream");
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            manager.ApplyResources(this.btnOK, "btnOK");
            this.helpProvider.SetShowHelp(this.btnOK, (bool) manager.GetObject("btnOK.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.btnOK, manager.GetString("btnOK.ToolTipTitle"));
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.helpProvider.SetShowHelp(this.label1, (bool) manager.GetObject("label1.ShowHelp"));
            manager.ApplyResources(this.label1, "label1");
            this.toolTip.SetToolTipTitle(this.label1, manager.GetString("label1.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.button1, (bool) manager.GetObject("button1.ShowHelp"));
            manager.ApplyResources(this.button1, "button1");
            this.toolTip.SetToolTipTitle(this.button1, manager.GetString("button1.ToolTipTitle"));
            this.button1.Click += new EventHandler(this.button1_Click);
            this.helpProvider.SetShowHelp(this.panel6, (bool) manager.GetObject("panel6.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.panel6, manager.GetString("panel6.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.btnRemove, (bool) manager.GetObject("btnRemove.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.btnRemove, manager.GetString("btnRemove.ToolTipTitle"));
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.helpProvider.SetShowHelp(this.btnUp, (bool) manager.GetObject("btnUp.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.btnUp, manager.GetString("btnUp.ToolTipTitle"));
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.helpProvider.SetShowHelp(this.btnDown, (bool) manager.GetObject("btnDown.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.btnDown, manager.GetString("btnDown.ToolTipTitle"));
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.helpProvider.SetShowHelp(this.label2, (bool) manager.GetObject("label2.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.label2, manager.GetString("label2.ToolTipTitle"));
            this.tVPolozkyMozne.LineColor = Color.Black;
            this.helpProvider.SetShowHelp(this.tVPolozkyMozne, (bool) manager.GetObject("tVPolozkyMozne.ShowHelp"));
            manager.ApplyResources(this.tVPolozkyMozne, "tVPolozkyMozne");
            this.toolTip.SetToolTip(this.tVPolozkyMozne, manager.GetString("tVPolozkyMozne.ToolTip"));
            this.toolTip1.SetToolTip(this.tVPolozkyMozne, manager.GetString("tVPolozkyMozne.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.tVPolozkyMozne, manager.GetString("tVPolozkyMozne.ToolTipTitle"));
            this.tVPolozkyMozne.DoubleClick += new EventHandler(this.tVPolozkyMozne_DoubleClick);
            this.helpProvider.SetShowHelp(this.panel7, (bool) manager.GetObject("panel7.ShowHelp"));
            manager.ApplyResources(this.panel7, "panel7");
            this.toolTip.SetToolTipTitle(this.panel7, manager.GetString("panel7.ToolTipTitle"));
            manager.ApplyResources(this.btnCancel, "btnCancel");
            this.helpProvider.SetShowHelp(this.btnCancel, (bool) manager.GetObject("btnCancel.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.btnCancel, manager.GetString("btnCancel.ToolTipTitle"));
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.helpProvider.SetShowHelp(this.rbKoren, (bool) manager.GetObject("rbKoren.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.rbKoren, manager.GetString("rbKoren.ToolTipTitle"));
            this.rbPodPolozku.Checked = true;
            this.helpProvider.SetShowHelp(this.rbPodPolozku, (bool) manager.GetObject("rbPodPolozku.ShowHelp"));
            this.rbPodPolozku.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPodPolozku, manager.GetString("rbPodPolozku.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.btnPridatPolozku, (bool) manager.GetObject("btnPridatPolozku.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.btnPridatPolozku, manager.GetString("btnPridatPolozku.ToolTipTitle"));
            this.btnPridatPolozku.Click += new EventHandler(this.btnPridatPolozku_Click);
            manager.ApplyResources(this, "$this");
            this.FormBorderStyle = FormBorderStyle.Sizable;
            base.Name = "frmCisSkladaniSR2";
            this.helpProvider.SetShowHelp(this, (bool) manager.GetObject("$this.ShowHelp"));
            this.toolTip.SetToolTipTitle(this, manager.GetString("$this.ToolTipTitle"));
            base.Closing += new CancelEventHandler(this.frmCisSkladaniSR2_Closing);
            base.Closed += new EventHandler(this.frmCisSkladani_Closed);
            base.Load += new EventHandler(this.frmCisSkladani_Load);
            this.panel6.ResumeLayout(false);
            ((ISupportInitialize) this.errorProvider).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Adds the selected available type as a new row and node. With the sub-item option it goes
        /// under the selected node. With the root option, or when nothing is selected, it becomes a
        /// root. Strikeouts and radio buttons are refreshed afterwards.
        /// </summary>
        private void PridaniPolozky()
        {
            if (this.tVPolozkyMozne.SelectedNode == null)
            {
                return;
            }
            TreeNode dest;
            TreeNode novyUzel = new TreeNode(this.tVPolozkyMozne.SelectedNode.Text, this.tVPolozkyMozne.SelectedNode.ImageIndex, this.tVPolozkyMozne.SelectedNode.SelectedImageIndex);
            DataRow row = this.ds.Tables["c_sr_pol"].NewRow();
            if (this.rbPodPolozku.Checked)
            {
                dest = this.tVPolozkyVybrane.SelectedNode;
            }
            else
            {
                dest = null;
            }
            if (dest != null)
            {
                // In Dod a type that is already used, so struck out, cannot be added again as a
                // child.
                if ((this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Dod) && (this.tVPolozkyMozne.SelectedNode.NodeFont == this.StrikeOutFont))
                {
                    return;
                }
                // Takes the next temporary key and lowers it at once, so the next row gets a
                // different key.
                row["kod"] = this.kod_min;
                this.kod_min--;
                row["k_predch"] = ((DataRow) dest.Tag)["kod"];
                row["k_typ_sr"] = ((MyTreeNode) this.tVPolozkyMozne.SelectedNode).kod;
                row["k_sr"] = this.k_sr;
                // The level is one deeper than the parent's. A parent at level 2 gives 3.
                row["Tree-Level"] = Convert.ToInt32(((DataRow) dest.Tag)["Tree-Level"]) + 1;
                // The catalogue attributes of the chosen type are copied into the row. They are
                // looked up by the type code in c_sr_typy.
                row["k_typ_psr-c_sr_typy-znacka"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "znacka");
                // In Inv a type with an empty znacka gets NedourcenoSubRazeni. Every other case
                // gets Zcasti.
                if ((row["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() == string.Empty) && (this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Inv))
                {
                    row["typ_vypoctu"] = TypVypoctuSR.NedourcenoSubRazeni;
                }
                else
                {
                    row["typ_vypoctu"] = TypVypoctuSR.Zcasti;
                }
                row["k_typ_psr-c_sr_typy-typ_pkv"] = (byte) this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "typ_psr");
                row["k_typ_psr-c_sr_typy-nazev"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "nazev");
                row["k_typ_psr-c_sr_typy-k_ikona"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "k_ikona");
                row["nepocitat_skutecnost"] = "false";
                // A parent that gains a child loses its formula, and in Dod its typ_vypoctu
                // becomes "3".
                if (((DataRow) dest.Tag)["vzorec"].ToString().Trim() != string.Empty)
                {
                    ((DataRow) dest.Tag)["vzorec"] = string.Empty;
                }
                if ((this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Dod) && (((DataRow) dest.Tag)["typ_vypoctu"].ToString().Trim() != "3"))
                {
                    ((DataRow) dest.Tag)["typ_vypoctu"] = "3";
                }
                novyUzel.Tag = row;
                // The row is added to the table before the node is added to the tree, so the
                // node's Tag always points to a row that is in the table.
                this.ds.Tables["c_sr_pol"].Rows.Add(row);
                dest.Nodes.Add(novyUzel);
                dest.Expand();
                this.tVPolozkyVybrane.SelectedNode = novyUzel;
            }
            else
            {
                switch (this.m_ZobrazeniInvDod)
                {
                    case SR.enumZobrazeniInvDod.Dod:
                        // In Dod a second root is refused while any current row has no parent.
                        if (this.ds.Tables["c_sr_pol"].Select("k_predch is null").Length > 0)
                        {
                            return;
                        }
                        row["kod"] = this.kod_min;
                        this.kod_min--;
                        row["k_predch"] = DBNull.Value;
                        row["k_typ_sr"] = ((MyTreeNode) this.tVPolozkyMozne.SelectedNode).kod;
                        row["k_sr"] = this.k_sr;
                        row["Tree-Level"] = 0;
                        row["k_typ_psr-c_sr_typy-znacka"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "znacka");
                        row["typ_vypoctu"] = TypVypoctuSR.Zcasti;
                        row["k_typ_psr-c_sr_typy-typ_pkv"] = (byte) this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "typ_psr");
                        row["k_typ_psr-c_sr_typy-nazev"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "nazev");
                        row["k_typ_psr-c_sr_typy-k_ikona"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "k_ikona");
                        // Any exception from adding the row is ignored, and the node is added to
                        // the tree either way.
                        try
                        {
                            this.ds.Tables["c_sr_pol"].Rows.Add(row);
                        }
                        catch (Exception)
                        {
                        }
                        novyUzel.Tag = row;
                        this.tVPolozkyVybrane.Nodes.Add(novyUzel);
                        break;

                    case SR.enumZobrazeniInvDod.Inv:
                        row["kod"] = this.kod_min;
                        this.kod_min--;
                        row["k_predch"] = DBNull.Value;
                        row["k_typ_sr"] = ((MyTreeNode) this.tVPolozkyMozne.SelectedNode).kod;
                        row["k_sr"] = this.k_sr;
                        row["Tree-Level"] = 0;
                        row["k_typ_psr-c_sr_typy-znacka"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "znacka");
                        if (row["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() == string.Empty)
                        {
                            row["typ_vypoctu"] = TypVypoctuSR.NedourcenoSubRazeni;
                        }
                        else
                        {
                            row["typ_vypoctu"] = TypVypoctuSR.Zcasti;
                        }
                        row["k_typ_psr-c_sr_typy-typ_pkv"] = (byte) this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "typ_psr");
                        row["k_typ_psr-c_sr_typy-nazev"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "nazev");
                        row["k_typ_psr-c_sr_typy-k_ikona"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "k_ikona");
                        try
                        {
                            this.ds.Tables["c_sr_pol"].Rows.Add(row);
                        }
                        catch (Exception)
                        {
                        }
                        novyUzel.Tag = row;
                        this.tVPolozkyVybrane.Nodes.Add(novyUzel);
                        break;
                }
                this.tVPolozkyVybrane.SelectedNode = novyUzel;
            }
            this.NastavStrikeOutPolozek();
            this.NastavRadioButton();
        }

        /// <summary>
        /// Double-clicking a type adds it the same way as the add button.
        /// </summary>
        private void tVPolozkyMozne_DoubleClick(object sender, EventArgs e)
        {
            this.PridaniPolozky();
        }

        /// <summary>
        /// Remembers the picked node and starts a drag only if it is not struck out. A node with no
        /// font of its own counts as not struck out. dragNode is updated even when the drag is
        /// refused.
        /// </summary>
        [Modify("XY", "21.01.2005", AspeSdilene.TypUpravy.PravaKod, Popis="sly pretahovat i strikly")]
        private void tVPolozkySRMozne_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.dragNode = (TreeNode) e.Item;
            if ((this.dragNode.NodeFont == null) || !this.dragNode.NodeFont.Strikeout)
            {
                base.DoDragDrop(e.Item, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Clones the dropped TreeNode under the node at the drop point and removes the original. A
        /// drop onto the dragged node itself does nothing.
        /// </summary>
        private void tVPolozkySRMozne_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode cilovyUzel = this.tVPolozkyVybrane.GetNodeAt(this.tVPolozkyMozne.PointToClient(new Point(e.X, e.Y)));
                TreeNode pretahovanyUzel = (TreeNode) e.Data.GetData("System.Windows.Forms.TreeNode");
                if (!cilovyUzel.Equals(pretahovanyUzel))
                {
                    cilovyUzel.Nodes.Add((TreeNode) pretahovanyUzel.Clone());
                    cilovyUzel.Expand();
                    pretahovanyUzel.Remove();
                }
            }
        }

        /// <summary>
        /// A MyTreeNode payload is a type dragged from the available list, and it creates a row by
        /// the same rules as PridaniPolozky. Any other payload moves m_tnSource inside the tree,
        /// either under the target or, in Inv only, to the root.
        /// </summary>
        private void tVPolozkySRVybrane_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("AspeClient.SdileneCtrls.CombaPKVaSR.MyTreeNode", false))
            {
                TreeNode destNode = this.tVPolozkyVybrane.GetNodeAt(this.tVPolozkyVybrane.PointToClient(new Point(e.X, e.Y)));
                TreeNode pretahovanyUzel = (TreeNode) e.Data.GetData("AspeClient.SdileneCtrls.CombaPKVaSR.MyTreeNode");
                // A drop onto nothing is allowed through here, and it becomes the root case below.
                if (this.tVPolozkyVybrane.IsDropAllowed(this.dragNode, destNode) && ((destNode == null) || !destNode.Equals(pretahovanyUzel)))
                {
                    TreeNode novyUzel = new TreeNode(pretahovanyUzel.Text, pretahovanyUzel.ImageIndex, pretahovanyUzel.SelectedImageIndex);
                    DataRow row = this.ds.Tables["c_sr_pol"].NewRow();
                    if (destNode != null)
                    {
                        row["kod"] = this.kod_min;
                        this.kod_min--;
                        row["k_predch"] = ((DataRow) destNode.Tag)["kod"];
                        row["k_typ_sr"] = ((MyTreeNode) pretahovanyUzel).kod;
                        row["k_sr"] = this.k_sr;
                        row["Tree-Level"] = Convert.ToInt32(((DataRow) destNode.Tag)["Tree-Level"]) + 1;
                        row["k_typ_psr-c_sr_typy-znacka"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "znacka");
                        if ((row["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() == string.Empty) && (this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Inv))
                        {
                            row["typ_vypoctu"] = TypVypoctuSR.NedourcenoSubRazeni;
                        }
                        else
                        {
                            row["typ_vypoctu"] = TypVypoctuSR.Zcasti;
                        }
                        row["k_typ_psr-c_sr_typy-typ_pkv"] = (byte) this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "typ_psr");
                        row["k_typ_psr-c_sr_typy-nazev"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "nazev");
                        row["k_typ_psr-c_sr_typy-k_ikona"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "k_ikona");
                        row["nepocitat_skutecnost"] = "false";
                        if (((DataRow) destNode.Tag)["vzorec"].ToString().Trim() != string.Empty)
                        {
                            ((DataRow) destNode.Tag)["vzorec"] = string.Empty;
                        }
                        if ((this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Dod) && (((DataRow) destNode.Tag)["typ_vypoctu"].ToString().Trim() != "3"))
                        {
                            ((DataRow) destNode.Tag)["typ_vypoctu"] = "3";
                        }
                        novyUzel.Tag = row;
                        this.ds.Tables["c_sr_pol"].Rows.Add(row);
                        destNode.Nodes.Add(novyUzel);
                        destNode.Expand();
                    }
                    else
                    {
                        switch (this.m_ZobrazeniInvDod)
                        {
                            case SR.enumZobrazeniInvDod.Dod:
                                // As in PridaniPolozky, Dod refuses a second root while any
                                // current row has no parent.
                                if (this.ds.Tables["c_sr_pol"].Select("k_predch is null").Length > 0)
                                {
                                    return;
                                }
                                row["kod"] = this.kod_min;
                                this.kod_min--;
                                row["k_predch"] = DBNull.Value;
                                row["k_typ_sr"] = ((MyTreeNode) pretahovanyUzel).kod;
                                row["k_sr"] = this.k_sr;
                                row["Tree-Level"] = 0;
                                row["k_typ_psr-c_sr_typy-znacka"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "znacka");
                                row["typ_vypoctu"] = TypVypoctuSR.Zcasti;
                                row["k_typ_psr-c_sr_typy-typ_pkv"] = (byte) this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "typ_psr");
                                row["k_typ_psr-c_sr_typy-nazev"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "nazev");
                                row["k_typ_psr-c_sr_typy-k_ikona"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "k_ikona");
                                try
                                {
                                    this.ds.Tables["c_sr_pol"].Rows.Add(row);
                                }
                                catch (Exception)
                                {
                                }
                                novyUzel.Tag = row;
                                this.tVPolozkyVybrane.Nodes.Add(novyUzel);
                                break;

                            case SR.enumZobrazeniInvDod.Inv:
                                row["kod"] = this.kod_min;
                                this.kod_min--;
                                row["k_predch"] = DBNull.Value;
                                row["k_typ_sr"] = ((MyTreeNode) pretahovanyUzel).kod;
                                row["k_sr"] = this.k_sr;
                                row["Tree-Level"] = 0;
                                row["k_typ_psr-c_sr_typy-znacka"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "znacka");
                                if (row["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() == string.Empty)
                                {
                                    row["typ_vypoctu"] = TypVypoctuSR.NedourcenoSubRazeni;
                                }
                                else
                                {
                                    row["typ_vypoctu"] = TypVypoctuSR.Zcasti;
                                }
                                row["k_typ_psr-c_sr_typy-typ_pkv"] = (byte) this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "typ_psr");
                                row["k_typ_psr-c_sr_typy-nazev"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "nazev");
                                row["k_typ_psr-c_sr_typy-k_ikona"] = this.modulCiselnikSRSeznam.VratHodnotuPodleKodu((int) row["k_typ_sr"], "c_sr_typy", "k_ikona");
                                try
                                {
                                    this.ds.Tables["c_sr_pol"].Rows.Add(row);
                                }
                                catch (Exception)
                                {
                                }
                                novyUzel.Tag = row;
                                this.tVPolozkyVybrane.Nodes.Add(novyUzel);
                                break;
                        }
                    }
                    // The dragged node is removed only when it came from this same tree. Types
                    // from the available list stay in that list.
                    if (pretahovanyUzel.TreeView == (sender as SRStrom))
                    {
                        pretahovanyUzel.Remove();
                    }
                    this.NastavStrikeOutPolozek();
                }
            }
            else
            {
                // Move branch. It updates the row's parent key and level so the table matches the
                // new position.
                this.tblTarget = true;
                TreeNode cilovyUzel = this.tVPolozkyVybrane.GetNodeAt(this.tVPolozkyVybrane.PointToClient(new Point(e.X, e.Y)));
                TreeNode zdrojovyUzel = this.m_tnSource;
                if (this.tVPolozkyVybrane.IsDropAllowed(this.m_tnSource, cilovyUzel))
                {
                    if ((cilovyUzel == null) || !cilovyUzel.Equals(zdrojovyUzel))
                    {
                        TreeNode presouvanyUzel = this.m_tnSource;
                        DataRow radekPresouvaneho = (DataRow) this.m_tnSource.Tag;
                        TreeNode puvodniRodic = this.m_tnSource.Parent;
                        DataRow radekPuvodnihoRodice = (puvodniRodic != null) ? ((DataRow) puvodniRodic.Tag) : null;
                        if (cilovyUzel != null)
                        {
                            // If the old parent is about to lose its only child and has a znacka,
                            // its typ_vypoctu goes back to "1". This matches the rule used when
                            // removing a node.
                            if (((puvodniRodic != null) && (puvodniRodic.Nodes.Count == 1)) && (radekPuvodnihoRodice["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() != string.Empty))
                            {
                                radekPuvodnihoRodice["typ_vypoctu"] = "1";
                            }
                            cilovyUzel.Nodes.Remove(this.m_tnSource);
                            DataRow radekCile = (DataRow) cilovyUzel.Tag;
                            radekPresouvaneho["k_predch"] = radekCile["kod"];
                            // Only the moved node's level is rewritten, to the target's level plus
                            // one.
                            radekPresouvaneho["Tree-Level"] = Convert.ToInt32(radekCile["Tree-Level"]) + 1;
                            if (((DataRow) cilovyUzel.Tag)["vzorec"].ToString().Trim() != string.Empty)
                            {
                                ((DataRow) cilovyUzel.Tag)["vzorec"] = string.Empty;
                            }
                            if ((this.m_ZobrazeniInvDod == SR.enumZobrazeniInvDod.Dod) && (((DataRow) cilovyUzel.Tag)["typ_vypoctu"].ToString().Trim() != "3"))
                            {
                                ((DataRow) cilovyUzel.Tag)["typ_vypoctu"] = "3";
                            }
                            presouvanyUzel.Tag = radekPresouvaneho;
                            cilovyUzel.Nodes.Add(presouvanyUzel);
                            cilovyUzel.Expand();
                        }
                        else
                        {
                            switch (this.m_ZobrazeniInvDod)
                            {
                                case SR.enumZobrazeniInvDod.Dod:
                                    // Dod does not allow moving a node to the root. Returning here
                                    // also skips the radio button refresh.
                                    return;

                                case SR.enumZobrazeniInvDod.Inv:
                                    if (((puvodniRodic != null) && (puvodniRodic.Nodes.Count == 1)) && (radekPuvodnihoRodice["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() != string.Empty))
                                    {
                                        radekPuvodnihoRodice["typ_vypoctu"] = "1";
                                    }
                                    this.tVPolozkyVybrane.Nodes.Remove(this.m_tnSource);
                                    radekPresouvaneho["k_predch"] = DBNull.Value;
                                    radekPresouvaneho["Tree-Level"] = 0;
                                    presouvanyUzel.Tag = radekPresouvaneho;
                                    this.tVPolozkyVybrane.Nodes.Add(presouvanyUzel);
                                    break;
                            }
                        }
                    }
                }
            }
            this.NastavRadioButton();
        }

        /// <summary>
        /// An empty spot allows any effect, because it means a new root. Over a node the effect is
        /// Move, and the hovered node is selected. The ancestor walk sets None when the picked node
        /// is above the hovered one. For example, hovering B under the dragged A gives None.
        /// </summary>
        private void tVPolozkyVybrane_DragOver(object sender, DragEventArgs e)
        {
            TreeNode nodeAt = this.tVPolozkyVybrane.GetNodeAt(this.tVPolozkyVybrane.PointToClient(new Point(e.X, e.Y)));
            if (nodeAt == null)
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
                if (this.tempDropNode != nodeAt)
                {
                    this.tVPolozkyVybrane.SelectedNode = nodeAt;
                    this.tempDropNode = nodeAt;
                }
                TreeNode parent = nodeAt;
                while (parent.Parent != null)
                {
                    if (parent.Parent == this.dragNode)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    parent = parent.Parent;
                }
            }
        }

        /// <summary>
        /// Records the dragged node for the drop handler. DoDragDrop blocks until the drop ends and
        /// returns the effect, which is kept in dde for the next drag.
        /// </summary>
        private void tVPolozkySRVybrane_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e != null)
            {
                if ((this.dde == DragDropEffects.Move) && !this.tblTarget)
                {
                    e = null;
                }
                this.m_tnSource = (TreeNode) e.Item;
                this.dde = base.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        private void tVPolozkyVybrane_OnAfterRemove(object Sender)
        {
            this.NastavStrikeOutPolozek();
        }

        /// <summary>
        /// Key written into the k_sr column of every new row, so it must be set before any item is
        /// added.
        /// </summary>
        public int k_sr
        {
            get
            {
                return this.m_k_sr;
            }
            set
            {
                if (this.m_k_sr != value)
                {
                    this.m_k_sr = value;
                }
            }
        }

        /// <summary>
        /// Write-only. It must be set before Load, which picks the title, the type filter and all
        /// the tree rules from it.
        /// </summary>
        public SR.enumZobrazeniInvDod ZobrazeniInvDod
        {
            set
            {
                this.m_ZobrazeniInvDod = value;
            }
        }
    }
}
