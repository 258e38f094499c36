/*
 * A dialog that lets the user pick a contract, a variant and objects, then starts pricing from
 * that object breakdown through the estimate module. The constructor puts the root unit into
 * cbZakazky with a "*" placeholder child, and cbZakazky_BeforeTreeExpand loads each level only
 * when it is expanded, filtered by the current user's rights. Choosing a contract node loads its
 * variants and objects into vyberObjektu1, and choosing any other node reverts the selection.
 * button1_Click finds the r_strom row of the chosen variant. It passes that row, with either the
 * open estimate's row or each marked object's row, to OceneniPodleObjektoveSkladby, and closes the
 * dialog only if some pricing ran.
 */
using AspeClient.modulAspe;
using AspeClient.Rozpocet.Properties;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeSdilene.Enums;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.Oceneni
{
    /// <summary>
    /// errorProvider, helpProvider and toolTip are not declared in this class, so
    /// InitializeComponent takes them from AspeBaseForm.
    /// </summary>
    public class frmOceneniPodleObjektoveSkladby : AspeBaseForm
    {
        private SdileneCtrls.GALVOTO.comboTreeView cbZakazky;
        private VyberObjektu vyberObjektu1;
        private Button button1;
        private Button button2;
        private Panel groupBox1;
        private Panel panel1;
        private Label label1;
        private PictureBox pictureBox1;
        private Label label2;
        private AspeCheckBox checkBox1;
        /// <summary>
        /// Record keys of the objects marked when the dialog was opened, read only by
        /// button1_Click. It may be null.
        /// </summary>
        private ArrayList OznaceneList;
        /// <summary>
        /// The node type the dialog was opened for. Marked-only pricing runs only when this is
        /// OBJEKT.
        /// </summary>
        private TYP_UZLU typ_uzlu;
        private Container components;
        /// <summary>
        /// The last contract node that was accepted, restored when a non-contract node is chosen.
        /// It stays null until the first contract is picked.
        /// </summary>
        private TreeNode StaryNode;

        /// <summary>
        /// _Oznacene may be null, and it is used only for marked-only pricing of objects.
        /// </summary>
        public frmOceneniPodleObjektoveSkladby(TYP_UZLU _typ_uzlu, ArrayList _Oznacene)
        {
            // This must run first, because the image list and nodes below go into the cbZakazky
            // instance it creates.
            InitializeComponent();
            OznaceneList = _Oznacene;
            typ_uzlu = _typ_uzlu;
            // The order of these images sets the image indices. Indices 0 to 3 are used for unit
            // levels and 4 for contracts, and a null image shifts every later index.
            Image i = SdileneObjekty.VratImage("fi");
            if (i != null)
                cbZakazky.ImageList.Images.Add(i);
            i = SdileneObjekty.VratImage("za");
            if (i != null)
                cbZakazky.ImageList.Images.Add(i);
            i = SdileneObjekty.VratImage("pj");
            if (i != null)
                cbZakazky.ImageList.Images.Add(i);
            i = SdileneObjekty.VratImage("ok");
            if (i != null)
                cbZakazky.ImageList.Images.Add(i);
            i = SdileneObjekty.VratImage(12);
            if (i != null)
                cbZakazky.ImageList.Images.Add(i);

            // The tree always starts at the root unit, whatever the user's rights. Only the levels
            // loaded below it are filtered.
            var root = GlobalObj.modulAspeI.VratRootUtvar();
            TreeNode tnRoot = new TreeNode(root.VratPopisDoStromu());
            tnRoot.Tag = root;
            // The placeholder gives the root an expand glyph, so expanding it fires
            // cbZakazky_BeforeTreeExpand, which loads its units and contracts.
            tnRoot.Nodes.Add("*");
            tnRoot.ImageIndex = 0;
            cbZakazky.Nodes.Add(tnRoot);

            // Expanding fires cbZakazky_BeforeTreeExpand for the root, replacing its placeholder
            // with the first level.
            cbZakazky.TreeView.ExpandAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing &&
                components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each control takes its text, position, help and error settings from the
        /// form's resource file, and the tree-combo events and both button clicks are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOceneniPodleObjektoveSkladby));
            cbZakazky = new SdileneCtrls.GALVOTO.comboTreeView();
            vyberObjektu1 = new VyberObjektu();
            button1 = new Button();
            button2 = new Button();
            groupBox1 = new Panel();
            checkBox1 = new AspeCheckBox();
            label2 = new Label();
            panel1 = new Panel();
            label1 = new Label();
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)errorProvider).BeginInit();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            resources.ApplyResources(errorProvider, "errorProvider");
            resources.ApplyResources(helpProvider, "helpProvider");
            resources.ApplyResources(cbZakazky, "cbZakazky");
            cbZakazky.DropDownHeight = 300;
            cbZakazky.DropDownWidth = 400;
            errorProvider.SetError(cbZakazky, resources.GetString("cbZakazky.Error"));
            helpProvider.SetHelpKeyword(cbZakazky, resources.GetString("cbZakazky.HelpKeyword"));
            helpProvider.SetHelpNavigator(cbZakazky, (HelpNavigator)(resources.GetObject("cbZakazky.HelpNavigator")));
            helpProvider.SetHelpString(cbZakazky, resources.GetString("cbZakazky.HelpString"));
            errorProvider.SetIconAlignment(cbZakazky, (ErrorIconAlignment)(resources.GetObject("cbZakazky.IconAlignment")));
            errorProvider.SetIconPadding(cbZakazky, ((int)(resources.GetObject("cbZakazky.IconPadding"))));
            cbZakazky.Name = "cbZakazky";
            cbZakazky.SelectedNode = null;
            toolTip.SetToolTip(cbZakazky, resources.GetString("cbZakazky.ToolTip"));
            toolTip.SetToolTipTitle(cbZakazky, resources.GetString("cbZakazky.ToolTipTitle"));
            cbZakazky.BeforeTreeExpand += cbZakazky_BeforeTreeExpand;
            cbZakazky.SelectedIndexChanged += cbZakazky_SelectedIndexChanged;
            resources.ApplyResources(vyberObjektu1, "vyberObjektu1");
            errorProvider.SetError(vyberObjektu1, resources.GetString("vyberObjektu1.Error"));
            helpProvider.SetHelpKeyword(vyberObjektu1, resources.GetString("vyberObjektu1.HelpKeyword"));
            helpProvider.SetHelpNavigator(vyberObjektu1, (HelpNavigator)(resources.GetObject("vyberObjektu1.HelpNavigator")));
            helpProvider.SetHelpString(vyberObjektu1, resources.GetString("vyberObjektu1.HelpString"));
            errorProvider.SetIconAlignment(vyberObjektu1, (ErrorIconAlignment)(resources.GetObject("vyberObjektu1.IconAlignment")));
            errorProvider.SetIconPadding(vyberObjektu1, ((int)(resources.GetObject("vyberObjektu1.IconPadding"))));
            vyberObjektu1.KodObjektu = -1;
            vyberObjektu1.KodStavDilu = -1;
            vyberObjektu1.Name = "vyberObjektu1";
            toolTip.SetToolTip(vyberObjektu1, resources.GetString("vyberObjektu1.ToolTip"));
            toolTip.SetToolTipTitle(vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
            vyberObjektu1.VyberJenPoslednichObjektu = false;
            vyberObjektu1.VyberObj = true;
            vyberObjektu1.VyberVar = true;
            vyberObjektu1.vyberZeSeznamu = false;
            resources.ApplyResources(button1, "button1");
            errorProvider.SetError(button1, resources.GetString("button1.Error"));
            helpProvider.SetHelpKeyword(button1, resources.GetString("button1.HelpKeyword"));
            helpProvider.SetHelpNavigator(button1, (HelpNavigator)(resources.GetObject("button1.HelpNavigator")));
            helpProvider.SetHelpString(button1, resources.GetString("button1.HelpString"));
            errorProvider.SetIconAlignment(button1, (ErrorIconAlignment)(resources.GetObject("button1.IconAlignment")));
            errorProvider.SetIconPadding(button1, ((int)(resources.GetObject("button1.IconPadding"))));
            button1.Name = "button1";
            toolTip.SetToolTip(button1, resources.GetString("button1.ToolTip"));
            toolTip.SetToolTipTitle(button1, resources.GetString("button1.ToolTipTitle"));
            button1.Click += button1_Click;
            resources.ApplyResources(button2, "button2");
            errorProvider.SetError(button2, resources.GetString("button2.Error"));
            helpProvider.SetHelpKeyword(button2, resources.GetString("button2.HelpKeyword"));
            helpProvider.SetHelpNavigator(button2, (HelpNavigator)(resources.GetObject("button2.HelpNavigator")));
            helpProvider.SetHelpString(button2, resources.GetString("button2.HelpString"));
            errorProvider.SetIconAlignment(button2, (ErrorIconAlignment)(resources.GetObject("button2.IconAlignment")));
            errorProvider.SetIconPadding(button2, ((int)(resources.GetObject("button2.IconPadding"))));
            button2.Name = "button2";
            toolTip.SetToolTip(button2, resources.GetString("button2.ToolTip"));
            toolTip.SetToolTipTitle(button2, resources.GetString("button2.ToolTipTitle"));
            button2.Click += button2_Click;
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(checkBox1);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(panel1);
            groupBox1.Controls.Add(vyberObjektu1);
            groupBox1.Controls.Add(cbZakazky);
            errorProvider.SetError(groupBox1, resources.GetString("groupBox1.Error"));
            helpProvider.SetHelpKeyword(groupBox1, resources.GetString("groupBox1.HelpKeyword"));
            helpProvider.SetHelpNavigator(groupBox1, (HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator")));
            helpProvider.SetHelpString(groupBox1, resources.GetString("groupBox1.HelpString"));
            errorProvider.SetIconAlignment(groupBox1, (ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment")));
            errorProvider.SetIconPadding(groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
            groupBox1.Name = "groupBox1";
            toolTip.SetToolTip(groupBox1, resources.GetString("groupBox1.ToolTip"));
            toolTip.SetToolTipTitle(groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            resources.ApplyResources(checkBox1, "checkBox1");
            errorProvider.SetError(checkBox1, resources.GetString("checkBox1.Error"));
            helpProvider.SetHelpKeyword(checkBox1, resources.GetString("checkBox1.HelpKeyword"));
            helpProvider.SetHelpNavigator(checkBox1, (HelpNavigator)(resources.GetObject("checkBox1.HelpNavigator")));
            helpProvider.SetHelpString(checkBox1, resources.GetString("checkBox1.HelpString"));
            errorProvider.SetIconAlignment(checkBox1, (ErrorIconAlignment)(resources.GetObject("checkBox1.IconAlignment")));
            errorProvider.SetIconPadding(checkBox1, ((int)(resources.GetObject("checkBox1.IconPadding"))));
            checkBox1.Name = "checkBox1";
            toolTip.SetToolTip(checkBox1, resources.GetString("checkBox1.ToolTip"));
            toolTip.SetToolTipTitle(checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            resources.ApplyResources(label2, "label2");
            errorProvider.SetError(label2, resources.GetString("label2.Error"));
            helpProvider.SetHelpKeyword(label2, resources.GetString("label2.HelpKeyword"));
            helpProvider.SetHelpNavigator(label2, (HelpNavigator)(resources.GetObject("label2.HelpNavigator")));
            helpProvider.SetHelpString(label2, resources.GetString("label2.HelpString"));
            errorProvider.SetIconAlignment(label2, (ErrorIconAlignment)(resources.GetObject("label2.IconAlignment")));
            errorProvider.SetIconPadding(label2, ((int)(resources.GetObject("label2.IconPadding"))));
            label2.Name = "label2";
            toolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            toolTip.SetToolTipTitle(label2, resources.GetString("label2.ToolTipTitle"));
            resources.ApplyResources(panel1, "panel1");
            errorProvider.SetError(panel1, resources.GetString("panel1.Error"));
            helpProvider.SetHelpKeyword(panel1, resources.GetString("panel1.HelpKeyword"));
            helpProvider.SetHelpNavigator(panel1, (HelpNavigator)(resources.GetObject("panel1.HelpNavigator")));
            helpProvider.SetHelpString(panel1, resources.GetString("panel1.HelpString"));
            errorProvider.SetIconAlignment(panel1, (ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment")));
            errorProvider.SetIconPadding(panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            panel1.Name = "panel1";
            toolTip.SetToolTip(panel1, resources.GetString("panel1.ToolTip"));
            toolTip.SetToolTipTitle(panel1, resources.GetString("panel1.ToolTipTitle"));
            resources.ApplyResources(label1, "label1");
            label1.BackColor = Color.White;
            errorProvider.SetError(label1, resources.GetString("label1.Error"));
            helpProvider.SetHelpKeyword(label1, resources.GetString("label1.HelpKeyword"));
            helpProvider.SetHelpNavigator(label1, (HelpNavigator)(resources.GetObject("label1.HelpNavigator")));
            helpProvider.SetHelpString(label1, resources.GetString("label1.HelpString"));
            errorProvider.SetIconAlignment(label1, (ErrorIconAlignment)(resources.GetObject("label1.IconAlignment")));
            errorProvider.SetIconPadding(label1, ((int)(resources.GetObject("label1.IconPadding"))));
            label1.Name = "label1";
            toolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            toolTip.SetToolTipTitle(label1, resources.GetString("label1.ToolTipTitle"));
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.BackColor = Color.White;
            errorProvider.SetError(pictureBox1, resources.GetString("pictureBox1.Error"));
            helpProvider.SetHelpKeyword(pictureBox1, resources.GetString("pictureBox1.HelpKeyword"));
            helpProvider.SetHelpNavigator(pictureBox1, (HelpNavigator)(resources.GetObject("pictureBox1.HelpNavigator")));
            helpProvider.SetHelpString(pictureBox1, resources.GetString("pictureBox1.HelpString"));
            errorProvider.SetIconAlignment(pictureBox1, (ErrorIconAlignment)(resources.GetObject("pictureBox1.IconAlignment")));
            errorProvider.SetIconPadding(pictureBox1, ((int)(resources.GetObject("pictureBox1.IconPadding"))));
            pictureBox1.Image = Resources.aspe_logo_66x66_1;
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            toolTip.SetToolTip(pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            toolTip.SetToolTipTitle(pictureBox1, resources.GetString("pictureBox1.ToolTipTitle"));
            resources.ApplyResources(this, "$this");
            Controls.Add(pictureBox1);
            Controls.Add(label1);
            Controls.Add(groupBox1);
            Controls.Add(button2);
            Controls.Add(button1);
            helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            helpProvider.SetHelpNavigator(this, (HelpNavigator)(resources.GetObject("$this.HelpNavigator")));
            helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            Name = "frmOceneniPodleObjektoveSkladby";
            helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((ISupportInitialize)errorProvider).EndInit();
            groupBox1.ResumeLayout(false);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Fills a unit node on its first expansion. Sub-units come first, each with its own
        /// placeholder, then contracts as image-4 leaves. Contract nodes get no placeholder, so
        /// they have no expand glyph and are never filled.
        /// </summary>
        private void cbZakazky_BeforeTreeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A single child with the text "*" is the placeholder for a node whose children have
            // not been loaded yet. Any other child list means this node was already filled, so it
            // is left as is.
            if (e.Node == null
                || e.Node.Nodes.Count != 1
                || e.Node.Nodes[0].Text != "*")
                return;
            if (e.Node.Tag is AspeServer.Interface.IUtvar)
            {
                var utvar = e.Node.Tag as AspeServer.Interface.IUtvar;
                // A null result adds no sub-units, but the contracts below are still loaded.
                var utvary = utvar.VratVsechnyPodUtvary();
                // Clearing the placeholder means a later expansion of this node fails the guard
                // above and leaves the loaded children as they are.
                e.Node.Nodes.Clear();
                if (utvary != null)
                    foreach (var utvar1 in utvary)
                    {
                        bool bPovolit = false;
                        // In single-user mode, or when unit rights are off, every unit is shown.
                        // Otherwise a leaf unit needs CTENI_I_ZAPIS, and a unit with sub-units is
                        // always shown so the contracts below it stay reachable.
                        if (!SdileneObjekty.ModulASPESpravce.JeToSingl)
                            if (SdileneObjekty.ModulASPESpravce.PouzivatPravaNaUtvary)
                            {
                                if (utvar1.PocetVsechPodUtvaru() == 0)
                                {
                                    // These are the current user's rights on this unit. Any
                                    // CTENI_I_ZAPIS entry among them is enough to show it.
                                    var pp = SdileneObjekty.ModulASPESpravce.VratPravaPracovnika(utvar1.KodVety, TYP_UZLU.UTVAR, SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele, true);
                                    foreach (AspeServer.Interface.PRAVA_VARIANTY p in pp)
                                        if (p == AspeServer.Interface.PRAVA_VARIANTY.CTENI_I_ZAPIS)
                                            bPovolit = true;
                                }
                                else
                                    bPovolit = true;
                            }
                            else
                                bPovolit = true;
                        else
                            bPovolit = true;
                        if (bPovolit)
                        {
                            TreeNode nodeUtvar = new TreeNode(utvar1.VratPopisDoStromu());
                            nodeUtvar.Tag = utvar1;
                            // The icon goes one step deeper per level and stops at 3, e.g. root 0,
                            // then 1, 2, 3, 3.
                            int iImInd = e.Node.ImageIndex + 1;
                            if (iImInd > 3)
                                iImInd = 3;
                            nodeUtvar.ImageIndex = iImInd;
                            nodeUtvar.SelectedImageIndex = iImInd;
                            e.Node.Nodes.Add(nodeUtvar);
                            // Each shown sub-unit gets its own placeholder, so it is filled only
                            // when the user expands it.
                            nodeUtvar.Nodes.Add("*");
                        }
                    }

                AspeServer.Interface.IZakazka[] zak = utvar.VratVsechnyZakazky();
                if (zak != null)
                    foreach (var z in zak)
                    {
                        // In single-user mode every contract is listed. Otherwise an administrator
                        // of the contract needs CTENI_I_ZAPIS or URCENE_UPRAVA, and any other user
                        // needs CTENI_I_ZAPIS.
                        if (!SdileneObjekty.ModulASPESpravce.JeToSingl)
                        {
                            // Whether the current user administers this contract, which selects
                            // the wider or the narrower rights check below.
                            var jspr = z.JeSpravce(SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele);
                            // These rights are read at the VARIANTA node level, keyed by the
                            // contract's record key.
                            var pp = SdileneObjekty.ModulASPESpravce.VratPravaPracovnika(z.KodVety, TYP_UZLU.VARIANTA, SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele, true);
                            if (jspr)
                            {
                                foreach (AspeServer.Interface.PRAVA_VARIANTY p in pp)
                                    if (p == AspeServer.Interface.PRAVA_VARIANTY.CTENI_I_ZAPIS || p == AspeServer.Interface.PRAVA_VARIANTY.URCENE_UPRAVA)
                                    {
                                        TreeNode nodeZakazka = new TreeNode(z.VratPopisDoStromu());
                                        nodeZakazka.Tag = z;
                                        nodeZakazka.ImageIndex = 4;
                                        nodeZakazka.SelectedImageIndex = nodeZakazka.ImageIndex;
                                        e.Node.Nodes.Add(nodeZakazka);
                                    }
                            }
                            else
                                foreach (AspeServer.Interface.PRAVA_VARIANTY p in pp)
                                    if (p == AspeServer.Interface.PRAVA_VARIANTY.CTENI_I_ZAPIS)
                                    {
                                        TreeNode nodeZakazka = new TreeNode(z.VratPopisDoStromu());
                                        nodeZakazka.Tag = z;
                                        nodeZakazka.ImageIndex = 4;
                                        nodeZakazka.SelectedImageIndex = nodeZakazka.ImageIndex;
                                        e.Node.Nodes.Add(nodeZakazka);
                                    }
                        }
                        else
                        {
                            TreeNode nodeZakazka = new TreeNode(z.VratPopisDoStromu());
                            nodeZakazka.Tag = z;
                            nodeZakazka.ImageIndex = 4;
                            nodeZakazka.SelectedImageIndex = nodeZakazka.ImageIndex;
                            e.Node.Nodes.Add(nodeZakazka);
                        }
                    }
            }
        }

        private void cbZakazky_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only contract nodes may stay selected. Choosing a unit reverts to the previous
            // contract, or to null if none was chosen yet.
            if (cbZakazky.SelectedNode == null || !(cbZakazky.SelectedNode.Tag is AspeServer.Interface.IZakazka))
            {
                cbZakazky.SelectedNode = StaryNode;
                return;
            }
            // Enabling the picker marks that a contract was chosen. button1_Click checks Enabled
            // before it reads any variant.
            vyberObjektu1.Enabled = true;
            // Loads the variants and objects of the chosen contract into the picker.
            vyberObjektu1.InicializujZakazku((cbZakazky.SelectedNode.Tag as AspeServer.Interface.IZakazka).KodVety);
            // Only a contract node is stored, so a later revert always lands on a contract or on
            // null.
            StaryNode = cbZakazky.SelectedNode;
        }

        /// <summary>
        /// Closes the dialog without pricing anything.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Collects the source variant's tree row, then calls the estimate module once for the
        /// whole open estimate, or once per marked object. Warnings leave the dialog open, and
        /// success shows a message and closes it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool b = false;
            // A value above -1 means a variant was chosen in the picker. The checks below treat -1
            // as none.
            int KodVAriantyKeOceneni = vyberObjektu1.KodVarianty;
            int KodRStromuKeOceneni = -1;
            // This is the tree row of the estimate currently open. It is the target when all of it
            // is priced rather than only marked objects.
            int KodRadkyRStromuKeOceneni = ((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodRStrom;
            // This finds the r_strom row of the chosen variant. If there is no such row, the code
            // stays -1.
            DataSet dsRstrom = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select kod from r_strom where k_vety = " + KodVAriantyKeOceneni + "" +
                                                                                                          "and k_typ_uzlu = " + ((int)TYP_UZLU.VARIANTA) + "");
            // If several rows match, only the first one is used.
            if (dsRstrom.Tables[0].Rows.Count > 0)
                KodRStromuKeOceneni = Convert.ToInt32(dsRstrom.Tables[0].Rows[0]["kod"]);

            Cursor = Cursors.WaitCursor;
            // Without a chosen contract, the else branch only warns and b stays false.
            if (vyberObjektu1.Enabled)
            {
                // Marked-only pricing applies only when a variant was picked, the dialog was opened
                // on objects and the list is not empty. With the box checked otherwise, the user
                // gets a warning instead.
                if (checkBox1.Checked && OznaceneList != null && vyberObjektu1.KodVarianty > -1
                    && OznaceneList.Count > 0 && typ_uzlu == TYP_UZLU.OBJEKT)
                {
                    // Each entry is an object record key mapped to its r_strom row. Keys without a
                    // row are skipped, and b is still set even if none was priced.
                    foreach (int iko in OznaceneList)
                    {
                        int KodRadkyRStromu;
                        // This maps one marked object key to its r_strom row in the same way the
                        // variant was mapped above.
                        DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select kod from r_strom where k_vety = " + iko + "" +
                                                                                       "and k_typ_uzlu = " + (int)TYP_UZLU.OBJEKT);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            KodRadkyRStromu = Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]);
                            // Every call uses the same source variant row. Only the target row
                            // changes. For example, with marked keys {10, 11}, where 10 maps to
                            // row 500 and 11 has no row, there is one call with
                            // (KodRStromuKeOceneni, 500).
                            modulRozpocetControl.AktualniModulRozpocet.OceneniPodleObjektoveSkladby(KodRStromuKeOceneni, KodRadkyRStromu);
                        }
                    }
                    b = true;
                }
                else
                    if (checkBox1.Checked)
                    MessageBox.Show(StringResource.GetString(vyberObjektu1.KodVarianty > -1 ? "strNebylyVybranyObjekty" : "strNebylaVybranaVarianta"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The whole estimate is priced only when a variant was picked, meaning KodVarianty
                // is not -1.
                if (!checkBox1.Checked && vyberObjektu1.KodVarianty > -1)
                {
                    // The target is the tree row of the estimate currently open, read when the
                    // method started.
                    modulRozpocetControl.AktualniModulRozpocet.OceneniPodleObjektoveSkladby(KodRStromuKeOceneni, KodRadkyRStromuKeOceneni);
                    b = true;
                }
            }
            else
                MessageBox.Show(StringResource.GetString("strNebylaVybranaVarianta"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // The cursor is reset before any completion message is shown.
            Cursor = Cursors.Default;
            // The completion message and closing happen only if some pricing ran. Otherwise the
            // dialog stays open for another try.
            if (b)
            {
                // This runs after at least one of the pricing branches above has set b.
                MessageBox.Show(StringResource.GetString("strOceneniDokonceno"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}
