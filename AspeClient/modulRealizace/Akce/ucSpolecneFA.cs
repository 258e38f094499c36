/*
 * Shows the shared invoices of the current variant as a two-level tree, with an editing panel
 * (ucUdajeSFA) for the selected row. Init loads the dataset from modulRealizace, builds the tree,
 * docks the panel beside it and selects the first node. Selecting a node runs BeforeSelect, which
 * offers to save unsaved edits, and then AfterSelect, which loads the row into the panel and
 * enables Delete and Print. Saving sends a one-row table to the server and rebuilds the tree when
 * the number changed. The Nacitam flag makes the event handlers return early while the tree or
 * layout is being built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using C1.Win.C1FlexGrid;
using System.Data;
using C1.Win.C1Command;
using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeClient.SdileneCtrls;
using AspeClient.modulRealizace.Controls;
using AspeClient.modulRealizace.Properties;
using AspeClient.SdileneCtrls.MenuControl;


namespace AspeClient.modulRealizace.Akce
{
    public partial class ucSpolecneFA : AspeBaseControl
    {
        /// <summary>
        /// Detail panel created in Init from the "Zakazka" and "DPH" tables. Its _BylaZmena and
        /// _BylaZmenaCisla flags decide when the user is asked to save.
        /// </summary>
        ucUdajeSFA ucUdaje;
        /// <summary>
        /// Set only by the constructor that takes the overview form. The splitter handlers read its
        /// ReadSizeForm.
        /// </summary>
        frmPrehledSpolecnychFA FRMSpol;
        /// <summary>
        /// Holds the tables "Strom", "Zakazka" and "DPH". Each NactiStrom call replaces it with a
        /// fresh copy from the server.
        /// </summary>
        DataSet dsStromSpolecnychFA;
        StromFakturace hlavni;
        /// <summary>
        /// True while the tree is rebuilt or the control is set up. The selection and splitter
        /// handlers check it and return early.
        /// </summary>
        bool Nacitam = false;
        /// <summary>
        /// Recreated on every NactiStrom call and set as NodeFont on rows whose sdruzena_FA is 1.
        /// </summary>
        Font _BoldFont;
        /// <summary>
        /// Node to select again after a rebuild. NactiStrom and NactiVetve set it when a row
        /// matches Selecti, and AfterSelect sets it to the newly selected node.
        /// </summary>
        TreeNode tnVyber;
        ImodulAspe _ImodulAspe;
        /// <summary>
        /// Key of the selected row, saved by ObnovStrom before a rebuild. A kod of 0 (the default
        /// struct) means no selection is pending.
        /// </summary>
        vybranyROW Selecti;
        /// <summary>
        /// True from BeforeSelect until AfterSelect. While it is set, a save made from the
        /// selection prompt leaves the rebuild to AfterSelect.
        /// </summary>
        bool BylSelect = false;
        /// <summary>
        /// Copied from the panel in Uloz. AfterSelect reads it to rebuild the tree after a number
        /// change was saved during a selection change.
        /// </summary>
        bool BylaZmenaCisla = false;

        /// <summary>
        /// Write-only, so a parent can suppress this control's handlers while it changes layout.
        /// </summary>
        public bool _Nacitam
        {
            set { Nacitam = value; }
        }

        /// <summary>
        /// Identifies a tree row by both kod and sdruzena_FA. Both must match when the selection is
        /// restored.
        /// </summary>
        struct vybranyROW
        {
            public int kod;
            public int sdruzena_FA;
        }

        /// <summary>
        /// Nacitam stays true during InitializeComponent, so events raised by the designer setup,
        /// such as SplitterMoved, are ignored.
        /// </summary>
        public ucSpolecneFA()
        {
            Nacitam = true;
            InitializeComponent();
            Nacitam = false;
        }

        public ucSpolecneFA(frmPrehledSpolecnychFA hlavni)
        {
            Nacitam = true;
            InitializeComponent();
            this.FRMSpol = hlavni;
            Nacitam = false;
        }

        /// <summary>
        /// NactiStrom must run before the panel is created, because the panel takes tables from the
        /// dataset it loads. On this first call ucUdaje is still null, so NactiStrom cannot make it
        /// visible. Nacitam stays true while the saved splitter width is applied, so SplitterMoved
        /// does not write it straight back. Only an int configuration value is used.
        /// </summary>
        public void Init(StromFakturace _hlavni)
        {
            Nacitam = true;
            hlavni = _hlavni;
            NactiStrom();
            ucUdaje = new ucUdajeSFA(dsStromSpolecnychFA.Tables["Zakazka"], dsStromSpolecnychFA.Tables["DPH"], _hlavni);
            ucUdaje.Dock = DockStyle.Fill;
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(ucUdaje);
            object pomS = Konfigurace.VratKonfiguraci("SirkaSplitSdruzeneFA", true);
            if (pomS is int)
                this.splitContainer1.SplitterDistance = System.Convert.ToInt32(pomS);
            Nacitam = false;
            // Nacitam is already false here, so selecting the first node raises AfterSelect and
            // loads that row into the panel. With an empty tree the panel is hidden instead.
            if (this.treeView2.Nodes.Count == 0)
            {
                this.ucUdaje.Visible = false;
            }
            else
                this.treeView2.SelectedNode = this.treeView2.Nodes[0];

        }

        /// <summary>
        /// Owner-draws every node. A row with sdruzena_FA 1 is drawn bold and one with 0 in italic,
        /// each using the selected or the normal colour set. Any other value keeps the node's back
        /// colour and the tree font.
        /// </summary>
        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            TreeNode nodo = e.Node;
            Color forecolor = e.Node.ForeColor;
            Font font = e.Node.TreeView.Font;
            Image img = null;
            if (e.Node.IsSelected)
            {
                Color cor = e.Node.BackColor;
                switch (System.Convert.ToInt32((e.Node.Tag as DataRow)["sdruzena_FA"]))
                {
                    case 0:
                        cor = AspeColors.Ostani.SelectedBackColor;
                        forecolor = AspeColors.Ostani.SelectedBackColorFont;
                        font = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, System.Drawing.FontStyle.Italic);
                        break;
                    case 1:
                        cor = AspeColors.Ostani.SelectedBackColor;
                        forecolor = AspeColors.Ostani.SelectedBackColorFont;
                        font = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, System.Drawing.FontStyle.Bold);
                        break;
                }
                e.Graphics.FillRectangle(new SolidBrush(cor), e.Bounds);
            }
            else
            {
                Color cor = e.Node.BackColor;
                if (e.Node != null && e.Node.Tag is DataRow)
                {

                    switch (System.Convert.ToInt32((e.Node.Tag as DataRow)["sdruzena_FA"]))
                    {
                        case 0:
                            cor = AspeColors.Ostani.BackColor;
                            forecolor = AspeColors.Ostani.BackColorFont;
                            font = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, System.Drawing.FontStyle.Italic);
                            break;
                        case 1:
                            cor = AspeColors.Ostani.BackColor;
                            forecolor = AspeColors.Ostani.BackColorFont;
                            font = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, System.Drawing.FontStyle.Bold);
                            break;
                    }
                }
                e.Graphics.FillRectangle(new SolidBrush(cor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }
            // Draws a light grey separator on the last pixel row of each item, which is 24 px
            // high.
            e.Graphics.DrawLine(new Pen(System.Drawing.Color.FromArgb(255, 204, 204, 204)), 0, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1);
            if (e.Node.Nodes.Count > 0)
            {
                // Draws a 9×9 plus or minus image 12 px left of the node text and 8 px down, but
                // only for nodes that have children.
                Rectangle rimg = new Rectangle(e.Node.Bounds.X - 12, e.Node.Bounds.Y + 8, 9, 9);
                if (e.Node.IsExpanded)
                    e.Graphics.DrawImage(Resources.minus, rimg);
                else
                    e.Graphics.DrawImage(Resources.plus, rimg);
            }
            // Bold text is drawn from a point 6 px below the node's top. Other text is drawn
            // within the node bounds.
            if (font.Bold)
            {
                TextRenderer.DrawText(e.Graphics, nodo.Text, font, new Point(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + 6), forecolor);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, nodo.Text, font, e.Node.Bounds, forecolor);
            }
            if (img != null)
                e.Graphics.DrawImage(img, e.Node.Bounds.X - 32, e.Node.Bounds.Y + 4, 16, 16);                                              
        }

        /// <summary>
        /// Fetches the dataset for the variant's KodVety, then clears and refills the tree between
        /// BeginUpdate and EndUpdate. With no "Strom" rows it returns with an empty tree and leaves
        /// the panel's visibility unchanged. Otherwise it adds top-level rows, attaches children
        /// under shared invoices and expands the whole tree.
        /// </summary>
        private void NactiStrom()
        {
            dsStromSpolecnychFA = hlavni.hlavni.modulRealizace.VratDSStromSpolecneFA(((IRstrom)hlavni.hlavni.varianta).KodVety);
            treeView2.BeginUpdate();
            this.treeView2.Nodes.Clear();
            _BoldFont = new Font(treeView2.Font, FontStyle.Bold);
            if (dsStromSpolecnychFA.Tables["Strom"].Rows.Count == 0)
            {
                treeView2.EndUpdate();
                return;
            }
            else
            {
                if (ucUdaje != null)
                {
                    ucUdaje.Visible = true;
                }
                // Top-level rows are those with k_fa_sdruzeni 0, sorted by znacka. This covers
                // shared invoices and invoices that do not belong to any shared invoice.
                DataRow[] drr = dsStromSpolecnychFA.Tables["Strom"].Select("k_fa_sdruzeni = 0", "znacka ASC");
                foreach (DataRow row in drr)
                {
                    TreeNode tn = new TreeNode(row["znacka"].ToString());
                    tn.Tag = row;
                    // A pending selection from ObnovStrom is matched against each row so that
                    // tnVyber points at the new node for that row.
                    if (Selecti.kod != 0)
                    {
                        if (System.Convert.ToInt32(row["kod"]) == Selecti.kod &&
                            System.Convert.ToInt32(row["sdruzena_FA"]) == Selecti.sdruzena_FA)
                        {
                            tnVyber = tn;
                        }
                    }
                    switch (System.Convert.ToInt32(row["sdruzena_FA"]))
                    {
                        case 1:
                            tn.NodeFont = _BoldFont;
                            break;
                        case 0:
                            break;
                    }
                    treeView2.Nodes.Add(tn);
                    // Only shared invoices (sdruzena_fa 1) get child nodes, so the tree is at most
                    // two levels deep.
                    if (System.Convert.ToInt32(row["sdruzena_fa"]) == 1)
                    {
                        NactiVetve(tn, row);
                    }
                }
                treeView2.EndUpdate();
                treeView2.ExpandAll();
            }
        }

        /// <summary>
        /// Adds the member invoices of one shared invoice, sorted by znacka. For a parent with kod
        /// 15 the filter becomes "sdruzena_fa = 0 and k_fa_sdruzeni = 15".
        /// </summary>
        private void NactiVetve(TreeNode tn1, DataRow dr1)
        {
            DataRow[] drr = dsStromSpolecnychFA.Tables["Strom"].Select("sdruzena_fa = 0 and k_fa_sdruzeni = " + dr1["kod"], "znacka ASC");
            foreach (DataRow row in drr)
            {
                TreeNode tn = new TreeNode(row["znacka"].ToString());
                tn.Tag = row;
                // Selecti is a struct, so Equals(null) is false and the match test always runs.
                if (!Selecti.Equals(null))
                {
                    if (System.Convert.ToInt32(row["kod"]) == Selecti.kod &&
                        System.Convert.ToInt32(row["sdruzena_fa"]) == Selecti.sdruzena_FA)
                    {
                        tnVyber = tn;
                    }
                }
                switch (System.Convert.ToInt32(row["sdruzena_FA"]))
                {
                    case 1:
                        tn.NodeFont = _BoldFont;
                        break;
                    case 0:
                        break;
                }
                tn1.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// Ignored during a rebuild. Clears BylSelect, which ends the selection change that
        /// BeforeSelect started. If the save in BeforeSelect changed a number, the tree is rebuilt
        /// first.
        /// </summary>
        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (Nacitam || e.Node == null)
                return;
            BylSelect = false;
            if (BylaZmenaCisla)
            {
                BylaZmenaCisla = false;
                ObnovStrom();
            }
            ucUdaje.Visible = true;
            ucUdaje.NactiData(e.Node.Tag as DataRow);
            tnVyber = e.Node;
            // Only a shared invoice can be deleted.
            if (System.Convert.ToInt32((e.Node.Tag as DataRow)["sdruzena_fa"]) == 1)
            {
                menuButtonSmazat.MyEnabled = true;
            }
            else
            {
                menuButtonSmazat.MyEnabled = false;
            }
            // Printing needs a shared invoice, or a member whose k_FA_sdruzeni is above 0.
            if (System.Convert.ToInt32((e.Node.Tag as DataRow)["sdruzena_fa"]) == 1 ||
                GlobalObj.VratJakoIntIDBnull((e.Node.Tag as DataRow)["k_FA_sdruzeni"]) > 0)
            {
                menuButtonTisk.MyEnabled = true;
            }
            else
            {
                menuButtonTisk.MyEnabled = false;
            }
        }

        /// <summary>
        /// Requires a selected node. It stores that node's key in Selecti, rebuilds with Nacitam
        /// set, selects the matching node again and then resets Selecti so later rebuilds do not
        /// match it.
        /// </summary>
        private void ObnovStrom()
        {
            Selecti = new vybranyROW();
            Selecti.kod = System.Convert.ToInt32((this.treeView2.SelectedNode.Tag as DataRow)["kod"]);
            Selecti.sdruzena_FA =
                System.Convert.ToInt32((this.treeView2.SelectedNode.Tag as DataRow)["sdruzena_FA"]);
            Nacitam = true;
            NactiStrom();
            Nacitam = false;
            if (this.treeView2.Nodes.Count == 0)
            {
                return;
            }
            else
            {
                this.treeView2.SelectedNode = tnVyber;
                Selecti = new vybranyROW();
            }
        }

        /// <summary>
        /// When the panel has unsaved edits, asks Yes/No/Cancel before the selection moves. Cancel
        /// keeps the current node. Yes saves the node that is still selected, which is the old one.
        /// No drops the panel's change flags. Without write permission only a message is shown and
        /// the selection proceeds. BylSelect is set first, so a save made here does not rebuild the
        /// tree in the middle of selecting.
        /// </summary>
        private void treeView2_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (Nacitam)
                return;
            this.BylSelect = true;
            if (ucUdaje._BylaZmena)
            {
                if (!GlobalObj.PravoZapisu)
                {
                    MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strALDEMEX"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                string text = "FA";
                string tlacitko = StringResource.GetString("strInvoice") + " " + StringResource.GetString("strZR");

                DialogResult tlacitkoAkce = MessageBox.Show(tlacitko, StringResource.GetString("strInvoice"),
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);

                if (tlacitkoAkce == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (tlacitkoAkce == DialogResult.Yes)
                {
                    Uloz(treeView2.SelectedNode);
                }
                else if (tlacitkoAkce == DialogResult.No)
                {
                    ucUdaje._BylaZmena = false;
                    ucUdaje._BylaZmenaCisla = false;
                    
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Public form of the same prompt for code outside the tree. It returns No when nothing
        /// changed or write permission is missing, otherwise the user's answer. It saves on Yes,
        /// into tn or, when tn is null, the selected node. Unlike BeforeSelect it leaves the change
        /// flags as they are on No.
        /// </summary>
        public DialogResult KontrolujAUloz(TreeNode tn)
        {
            if (ucUdaje._BylaZmena)
            {
                if (!GlobalObj.PravoZapisu)
                {
                    MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strALDEMEX"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return DialogResult.No;
                }
                Cursor aktKoureS = Cursor.Current;
                string text = "FA";
                string tlacitko = StringResource.GetString("strInvoice") + " " + StringResource.GetString("strZR");

                DialogResult tlacitkoAkce = MessageBox.Show(tlacitko, StringResource.GetString("strInvoice"), 
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
              
                if (tlacitkoAkce == DialogResult.Yes)
                {
                    if (tn != null)
                        Uloz(tn);
                    else
                        Uloz(treeView2.SelectedNode);
                }
                return tlacitkoAkce;
            }
            else
                return DialogResult.No;
        }

        /// <summary>
        /// Gets the edited row from the panel and imports it into an empty clone of "Strom". The
        /// server therefore receives a one-row table with the tree's columns.
        /// </summary>
        private void Uloz(TreeNode tn)
        {
                this.BylaZmenaCisla = ucUdaje._BylaZmenaCisla;
                DataRow newDR2 = ucUdaje.UpdateUdaje();
                DataTable dtnewDR2 = new DataTable();
                dtnewDR2 = dsStromSpolecnychFA.Tables["Strom"].Clone();
                dtnewDR2.ImportRow(newDR2);
                hlavni.hlavni.modulRealizace.UpdateUdajeFA(dtnewDR2);
                // A changed number can alter the label and sort order, so the tree is rebuilt.
                // During a selection change the rebuild is left to AfterSelect. Otherwise the
                // saved values are copied into the node's tag row, which keeps the tree in step
                // without reloading.
                if (BylaZmenaCisla && !BylSelect)
                {
                    ObnovStrom();
                }
                else
                {
                    DataRow tagZR = (tn.Tag as DataRow);
                    tagZR.ItemArray = newDR2.ItemArray;
                }
        }

        /// <summary>
        /// Does nothing on an empty tree, otherwise saves the selected node.
        /// </summary>
        private void menuButtonUlozit_Click(object sender, EventArgs e)
        {
            if (this.treeView2.Nodes.Count == 0)
            {
                return;
            }
            else
                Uloz(treeView2.SelectedNode);
        }

        /// <summary>
        /// Opens the creation dialog modally, and the using block disposes it. The tree is then
        /// reloaded and its first node selected, whatever the dialog returned.
        /// </summary>
        private void menuButton1_Click(object sender, EventArgs e)
        {
            using (TvorbaSpolecneFaktury frm = new TvorbaSpolecneFaktury(hlavni))
            {
                frm.ShowDialog();
            }
            NactiStrom();
            if (this.treeView2.Nodes.Count == 0)
            {
                return;
            }
            else
                this.treeView2.SelectedNode = this.treeView2.Nodes[0];
        }

        /// <summary>
        /// After an OK confirmation, deletes the selected row on the server by kod, reloads the
        /// tree and selects the first node if any remain.
        /// </summary>
        private void menuButtonSmazat_Click(object sender, EventArgs e)
        {
            if (this.treeView2.Nodes.Count == 0)
            {
                return;
            }
            else
            {
                if (MessageBox.Show("Smazat společnou FA?", "Aldemex",
                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    SmazSpolecnzFA();
                    NactiStrom();
                    if (this.treeView2.Nodes.Count == 0)
                    {
                        return;
                    }
                    else
                        this.treeView2.SelectedNode = this.treeView2.Nodes[0];
                }
            }
        }


        private void SmazSpolecnzFA()
        {
                hlavni.hlavni.modulRealizace.SmazSpolecnuFA(System.Convert.ToInt32((this.treeView2.SelectedNode.Tag as DataRow)["kod"]));
        }

        /// <summary>
        /// For a shared invoice it opens the invoicing of its first child, so the node needs at
        /// least one child. For a member it opens the member itself. The result is printed as
        /// report type FA_SDRUZENA.
        /// </summary>
        private void MenuCommand_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem MenItem = (ToolStripMenuItem)sender;
            int kpo;
            if (MenItem.Tag != null)
            {
                kpo = (int)MenItem.Tag;
            }
            IFakturace fa;
            if (System.Convert.ToInt32((this.treeView2.SelectedNode.Tag as DataRow)["sdruzena_fa"]) == 1)
            {
                fa = hlavni.hlavni.modulRealizace.OtevriFakturaci((int)(this.treeView2.SelectedNode.Nodes[0].Tag as DataRow)["kod"]);
            }
            else
            {
                fa = hlavni.hlavni.modulRealizace.OtevriFakturaci((int)(this.treeView2.SelectedNode.Tag as DataRow)["kod"]);
            }
            Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.FA_SDRUZENA, fa);
        }

        /// <summary>
        /// Same as MenuCommand_Click, but prints report type ZALOHOVA_FA_SDRUZENA.
        /// </summary>
        private void MenuCommand_Click1(object sender, EventArgs e)
        {
            ToolStripMenuItem MenItem = (ToolStripMenuItem)sender;
            int kpo;
            if (MenItem.Tag != null)
            {
                kpo = (int)MenItem.Tag;
            }
            IFakturace fa;
            if (System.Convert.ToInt32((this.treeView2.SelectedNode.Tag as DataRow)["sdruzena_FA"]) == 1)
            {
                fa = hlavni.hlavni.modulRealizace.OtevriFakturaci((int)(this.treeView2.SelectedNode.Nodes[0].Tag as DataRow)["kod"]);
            }
            else
            {
                fa = hlavni.hlavni.modulRealizace.OtevriFakturaci((int)(this.treeView2.SelectedNode.Tag as DataRow)["kod"]);
            }
            Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.ZALOHOVA_FA_SDRUZENA, fa);
        }

        /// <summary>
        /// Same as MenuCommand_Click, but prints report type DANOVY_DOKLAD_SDRUZENA.
        /// </summary>
        private void MenuCommand_Click2(object sender, EventArgs e)
        {
            ToolStripMenuItem MenItem = (ToolStripMenuItem)sender;
            int kpo;
            if (MenItem.Tag != null)
            {
                kpo = (int)MenItem.Tag;
            }
            IFakturace fa;
            if (System.Convert.ToInt32((this.treeView2.SelectedNode.Tag as DataRow)["sdruzena_fa"]) == 1)
            {
                fa = hlavni.hlavni.modulRealizace.OtevriFakturaci((int)(this.treeView2.SelectedNode.Nodes[0].Tag as DataRow)["kod"]);
            }
            else
            {
                fa = hlavni.hlavni.modulRealizace.OtevriFakturaci((int)(this.treeView2.SelectedNode.Tag as DataRow)["kod"]);
            }
            Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.DANOVY_DOKLAD_SDRUZENA, fa);
        }

        /// <summary>
        /// Reads zalohova_f and dat_platby from the shared invoice: from the selected row when its
        /// sdruzena_fa is the int 1, otherwise from its parent. A top-level row that is not shared
        /// gets null for both, so only the first report is enabled.
        /// </summary>
        private void menuButtonTisk_Click(object sender, EventArgs e)
        {
            if (this.treeView2.Nodes.Count == 0)
            {
                return;
            }
            else
            {
                DataRow nRadek = this.treeView2.SelectedNode.Tag as DataRow;
                object zalohova = nRadek["zalohova_f"];
                object dat_platby = nRadek["dat_platby"];
                // A sdruzena_fa value that is not boxed as int counts as not shared here, and the
                // parent is used instead.
                if (!(nRadek["sdruzena_fa"] is int && System.Convert.ToInt32(nRadek["sdruzena_fa"]) == 1))
                {
                    if (this.treeView2.SelectedNode.Parent != null)
                    {
                        nRadek = this.treeView2.SelectedNode.Parent.Tag as DataRow;
                        zalohova = nRadek["zalohova_f"];
                        dat_platby = nRadek["dat_platby"];
                    }
                    else
                    {
                        zalohova = null;
                        dat_platby = null;
                    }
                }

                // Builds a fresh menu on each click with three reports. The invoice report is
                // enabled unless the invoice is an advance. The advance report is enabled only for
                // an advance. The tax document needs an advance with a DateTime payment date. For
                // example, zalohova_f true with dat_platby DBNull enables only the second item.
                ContextMenuStrip cms = new ContextMenuStrip();
                ToolStripMenuItem cmi1 = new ToolStripMenuItem();
                cmi1.Text = "7.9.1 - Faktura - sdružení";
                cmi1.Tag = 1;
                if (zalohova is bool && System.Convert.ToBoolean(zalohova))
                {
                    cmi1.Enabled = false;
                }
                else
                {
                    cmi1.Enabled = true;
                }
                cmi1.Click += new EventHandler(MenuCommand_Click);
                cms.Items.Add(cmi1);


                ToolStripMenuItem cmi4 = new ToolStripMenuItem();
                cmi4.Text = "7.9.2 - Zálohová faktura - sdružení";
                cmi4.Tag = 1;
                if (zalohova is bool && System.Convert.ToBoolean(zalohova))
                {
                    cmi4.Enabled = true;
                }
                else
                {
                    cmi4.Enabled = false;
                }
                cmi4.Click += new EventHandler(MenuCommand_Click1);

                cms.Items.Add(cmi4);

                ToolStripMenuItem cmi1a = new ToolStripMenuItem();
                cmi1a.Text = "7.9.3 - Daňový doklad - sdružení";
                cmi1a.Tag = 1;
                if (zalohova is bool && System.Convert.ToBoolean(zalohova) &&
                    dat_platby is DateTime)
                {
                    cmi1a.Enabled = true;
                }
                else
                {
                    cmi1a.Enabled = false;
                }
                cmi1a.Click += new EventHandler(MenuCommand_Click2);

                cms.Items.Add(cmi1a);

                // The menu opens 2 px below the print button, in this control's coordinates.
                cms.Show(this, new Point(this.menuButtonTisk.Location.X, this.menuButtonTisk.Location.Y + this.menuButtonTisk.Height + 2));
            }
        }

        /// <summary>
        /// Stores the splitter width under "SirkaSplitSdruzeneFA", the key Init reads. Nothing is
        /// stored while loading or while the form is reading its size.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (Nacitam || FRMSpol.ReadSizeForm) return;
            Konfigurace.ZapisKonfiguraci("SirkaSplitSdruzeneFA", splitContainer1.SplitterDistance, true);
        }

        private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
        {
            if (Nacitam || FRMSpol.ReadSizeForm)
            {
                return;
            }

        }
    }
}
