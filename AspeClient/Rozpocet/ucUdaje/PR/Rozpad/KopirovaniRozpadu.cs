/*
 * Lets the user place a copy of a dt_rozpad row in a tree under the item row rowPol and edit the
 * copy's znacka, nazev, KV type and unit. The constructor copies the given row into a new detached
 * row and fills the inputs, then builds a tree whose root is the item. Nodes load their children
 * lazily through MyAfterExpand. Text box, KV dropdown and unit picker edits go straight into that
 * copy. The OK button sets the copy's k_predch and Tree-Level and closes with OK, leaving the
 * result in the public dr field.
 */
namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using AspeClient.modulAspe;
    using AspeClient.modulCiselniky;
    using AspeClient.modulCiselniky.pgs;
    using AspeClient.Rozpocet.Properties;
    using AspeClient.SdileneCtrls.CombaPKVaSR;
    using AspeClient.Tools;
    using AspeSdilene.Enums;

    public class KopirovaniRozpadu : AspeBaseForm {
        /// <summary>
        /// Rows that form the tree: k_predch holds a parent row's key, and rows with null k_predch
        /// hang directly under the item node.
        /// </summary>
        private System.Data.DataTable dt_rozpad;
        /// <summary>
        /// Created anew on each click of the KV lookup button and disposed after its modal display;
        /// the Closing handler reads its selected node.
        /// </summary>
        private DropDownKV_T0 dropDownKV_T0;
        /// <summary>
        /// Detached copy edited by this dialog; nothing here adds it to dt_rozpad, so the caller
        /// reads it after an OK result.
        /// </summary>
        public DataRow dr;
        /// <summary>
        /// True while the constructor fills the inputs, so the Validated handlers don't write into
        /// dr during setup.
        /// </summary>
        private bool inicializace;
        private IContainer components;
        private Panel panel1;
        private mySplitter splitter1;
        private PictureBox pictureBox1;
        private TreeView treeRozpad;
        private Panel panel2;
        private Label label1;
        private SdileneCtrls.TextBoxs.AspeTextBox tbZnacka;
        private Label label4;
        private Label label3;
        private Label label2;
        private SdileneCtrls.TextBoxs.AspeTextBox tbNazev;
        private Button btnOK;
        private Button btnStorno;
        private System.Windows.Forms.Panel groupBox1;
        private ImageList imageList1;
        private ucAutoLookUpTextBox autoLookPKV;
        private ucAutoLookUpTextBox autoLookMJ;

        public KopirovaniRozpadu(DataTable dt_rozpad, DataRow dr, DataRow rowPol) {
        InitializeComponent();
        inicializace = true;
        this.dt_rozpad = dt_rozpad;
        // NewRow gives a row with the table's columns but not in the table, and copying ItemArray
        // keeps edits away from the passed-in row.
        this.dr = dt_rozpad.NewRow();
        this.dr.ItemArray = dr.ItemArray;
        treeRozpad.Sorted = true;
        NactiStromRozpadu(rowPol);
        // NactiStromRozpadu selects the root to load it; the selection is cleared so the user must
        // pick a parent node.
        treeRozpad.SelectedNode = null;
        this.autoLookPKV.likeTextBox.Text = dr["k_typ_pkv-c_kv_typy-znacka"].ToString().Trim();
        this.tbZnacka.Text = dr["znacka"].ToString().Trim();
        this.tbNazev.Text = dr["nazev"].ToString().Trim();
        this.autoLookMJ.likeTextBox.Text = dr["k_mj-c_mj-znacka"].ToString().Trim();

        //pokud existuji podrizene rozpady, nelze editovat KV/MJ
        if (dt_rozpad.Select(string.Format("k_predch = {0}", dr[0])).Length != 0) {
            // Rows exist whose k_predch points to this row, so its KV type and unit lookups are
            // locked; otherwise both stay editable.
            this.autoLookPKV.buttonVyber.Enabled = false;
            this.autoLookMJ.buttonVyber.Enabled = false;
        }
        else {
            this.autoLookPKV.buttonVyber.Enabled = true;
            this.autoLookMJ.buttonVyber.Enabled = true;
        }

        inicializace = false;
        }

        /// <summary>
        /// Fills a node's children on its first expansion, then sets boolNacteno so later
        /// expansions keep the loaded nodes. The item node lists rows with null k_predch, and any
        /// other node lists the rows whose k_predch equals its kod. A row is offered only if it
        /// already has children or has neither k_typ_pkv nor k_mj, so a childless row with a KV
        /// type or unit is left out.
        /// </summary>
        public void MyAfterExpand(NODEDATA infoUzel) {
            TreeNode node = infoUzel.uzel;
            NODEDATA infoUzelPotomek = null;
            if (!infoUzel.boolNacteno) {
                infoUzel.boolNacteno = true;
                // Removes the blank placeholder child added when this node was built.
                node.Nodes.Clear();
                switch (infoUzel.TypDatUzlu) {
                    case TYP_UZLU.Polozka: {
                            foreach (DataRow rowRozpad in dt_rozpad.Select("k_predch is null")) {
                                //pokud existuje podrizeny rozpad, nebo nema KV ani MJ, ukazeme v menu rozpadu
                                if (dt_rozpad.Select(string.Format("k_predch = {0}", rowRozpad[0])).Length != 0 ||
                                    rowRozpad["k_typ_pkv"] == System.DBNull.Value && rowRozpad["k_mj"] == System.DBNull.Value) {
                                    // Image index 1 marks a row node; the item node uses index 0.
                                    TreeNode nodeRozpad = new TreeNode(rowRozpad["znacka"].ToString().TrimEnd() + " - " + rowRozpad["nazev"].ToString().TrimEnd(), 1, 1);
                                    infoUzelPotomek = new NODEDATA(TYP_UZLU.Rozpad, (int)rowRozpad["kod"]);
                                    infoUzelPotomek.boolNacteno = false;
                                    infoUzelPotomek.uzel = nodeRozpad;
                                    nodeRozpad.Tag = infoUzelPotomek;
                                    node.Nodes.Add(nodeRozpad);
                                    // Placeholder child with kod 0 makes the node show an expand
                                    // glyph; the Clear above removes it on first expansion.
                                    infoUzelPotomek = new NODEDATA(TYP_UZLU.Rozpad, 0);
                                    TreeNode pom = new TreeNode();
                                    pom.Tag = infoUzelPotomek;
                                    infoUzelPotomek.uzel = pom;
                                    nodeRozpad.Nodes.Add(pom);
                                }
                            }
                            break;
                        }

                    default:
                        // Same filter as the item case, but children are looked up by this node's
                        // kod instead of null k_predch.
                        foreach (DataRow rowRozpad in dt_rozpad.Select(string.Format("k_predch = {0}", infoUzel.kod))) {
                            //pokud existuje podrizeny rozpad, nebo nema KV ani MJ, ukazeme v menu rozpadu
                            if (dt_rozpad.Select(string.Format("k_predch = {0}", rowRozpad[0])).Length != 0 ||
                                rowRozpad["k_typ_pkv"] == System.DBNull.Value && rowRozpad["k_mj"] == System.DBNull.Value) {
                                TreeNode nodeRozpad = new TreeNode(rowRozpad["znacka"].ToString().TrimEnd() + " - " + rowRozpad["nazev"].ToString().TrimEnd(), 1, 1);
                                infoUzelPotomek = new NODEDATA(TYP_UZLU.Rozpad, (int)rowRozpad["kod"]);
                                infoUzelPotomek.boolNacteno = false;
                                infoUzelPotomek.uzel = nodeRozpad;
                                nodeRozpad.Tag = infoUzelPotomek;
                                node.Nodes.Add(nodeRozpad);
                                infoUzelPotomek = new NODEDATA(TYP_UZLU.Rozpad, 0);
                                TreeNode pom = new TreeNode();
                                pom.Tag = infoUzelPotomek;
                                infoUzelPotomek.uzel = pom;
                                nodeRozpad.Nodes.Add(pom);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the single root node for rowPol with one placeholder child, then expands and
        /// loads it so the top level is visible at once.
        /// </summary>
        private void NactiStromRozpadu(DataRow rowPol) {
            TreeNode nodePol = null;
            try {
                this.treeRozpad.ImageList = imageList1;

                NODEDATA infoUzelPotomek = null;
                TreeNode node = null;
                TreeNode nodeRozpad = null;
                this.treeRozpad.BeginUpdate();

                nodePol = new TreeNode(rowPol["znacka"].ToString().TrimEnd() + " - " + rowPol["nazev"].ToString().TrimEnd(), 0, 0);
                node = nodePol;
                // Root carries kod 0, which btnOK_Click turns into a null k_predch.
                infoUzelPotomek = new NODEDATA(TYP_UZLU.Polozka, 0);
                node.Tag = infoUzelPotomek;
                infoUzelPotomek.uzel = node;
                treeRozpad.Nodes.Add(nodePol);

                infoUzelPotomek = new NODEDATA(TYP_UZLU.Rozpad, 0);
                nodeRozpad = new TreeNode();
                nodeRozpad.Tag = infoUzelPotomek;
                infoUzelPotomek.uzel = nodeRozpad;
                node.Nodes.Add(nodeRozpad);

                // Expand may already raise AfterExpand. The direct call makes sure the top level
                // loads either way, and once boolNacteno is set a second call does nothing.
                if (nodePol != null && this.treeRozpad.SelectedNode == null) {
                    this.treeRozpad.SelectedNode = nodePol;
                    nodePol.Expand();
                    this.MyAfterExpand(nodePol.Tag as NODEDATA);
                }
            }
            finally {
                // EndUpdate sits in finally so the tree repaints even if a column lookup above
                // throws.
                if (this.treeRozpad != null) {
                    this.treeRozpad.EndUpdate();
                }
            }
        }

        private void treeRozpad_AfterExpand(object sender, TreeViewEventArgs e) {
            TreeNode node = e.Node;
            NODEDATA infoUzel = null;
            // Every node built in this class gets a NODEDATA tag, placeholders included, so the
            // cast holds.
            infoUzel = (NODEDATA)node.Tag;
            MyAfterExpand(infoUzel);
        }

        /// <summary>
        /// Runs when the KV dropdown closes. On OK with a row tagged on the selected node, it
        /// copies that row's KV type, znacka and icon code into dr.
        /// </summary>
        private void dropDownKV_T0_Closing(object sender, CancelEventArgs e) {
            if (dropDownKV_T0.DialogResult == DialogResult.OK) {
                DataRow row;
                if ((row = ((DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag)) != null) {
                    this.autoLookPKV.likeTextBox.Text = row["znacka"].ToString().Trim();
                    dr["k_typ_pkv"] = (int)row["k_typ_pkv"];

                    if (dr["k_typ_pkv"] != DBNull.Value) {
                        int poz = (int)dr["k_typ_pkv"];
                        // The icon code is derived from the chosen KV type, so the stored icon
                        // follows the type.
                        int kod_ikony = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu(poz);
                        dr["k_typ_pkv-c_kv_typy-k_ikona"] = kod_ikony;
                        dr["k_typ_pkv-c_kv_typy-znacka"] = row["znacka"];
                        // A new KV type clears the supplier key and its display text.
                        dr["k_dodavatel"] = System.DBNull.Value;
                        dr["k_dodavatel-c_utvary-znacka"] = System.DBNull.Value;
                    }
                }
            }
            // Runs on cancel too, detaching this handler from the dropdown instance that is about
            // to be disposed.
            dropDownKV_T0.Closing -= new CancelEventHandler(this.dropDownKV_T0_Closing);
        }

        private void btnMJ_Click(object sender, EventArgs e) {
            using (frmCisMJ frm = new frmCisMJ()) {
                try {
                    // Preselects the current unit; when k_mj is DBNull the cast throws and the
                    // empty catch opens the picker with no preselection.
                    frm.pgsCisMJ1.KodVety = (int)dr["k_mj"];
                }
                catch {
                }

                if (frm.ShowDialog() == DialogResult.OK) {
                    this.autoLookMJ.likeTextBox.Text = frm.pgsCisMJ1.Veta["znacka"].ToString().Trim();
                    // Stores both the unit key and its display znacka so dr stays consistent with
                    // the text box.
                    dr["k_mj"] = frm.pgsCisMJ1.KodVety;
                    dr["k_mj-c_mj-znacka"] = frm.pgsCisMJ1.Veta["znacka"];
                }
            }
        }

        /// <summary>
        /// Validated fires after focus leaves the box; the trimmed text replaces znacka in the
        /// copy.
        /// </summary>
        private void tbZnacka_Validated(object sender, EventArgs e) {
            if (!inicializace) {
                dr["znacka"] = this.tbZnacka.Text.Trim();
            }
        }

        private void tbNazev_Validated(object sender, EventArgs e) {
            if (!inicializace) {
                dr["nazev"] = this.tbNazev.Text.Trim();
            }
        }

        /// <summary>
        /// Without a selected node nothing happens and the dialog stays open. Example: a node at
        /// Level 1 with kod 57 gives Tree-Level 2 and k_predch 57, while the root item node (Level
        /// 0, kod 0) gives Tree-Level 1 and a null k_predch.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (treeRozpad.SelectedNode != null) {
                TreeNode nodeRozpad = treeRozpad.SelectedNode;
                int kodRozpadu = ((NODEDATA)nodeRozpad.Tag).kod;
                dr["Tree-Level"] = nodeRozpad.Level + 1;
                if (kodRozpadu == 0) {
                    dr["k_predch"] = System.DBNull.Value;
                }
                else {
                    dr["k_predch"] = kodRozpadu;
                }

                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void treeRozpad_AfterSelect(object sender, TreeViewEventArgs e) {
            if (treeRozpad.SelectedNode != null) {
                // OK stays disabled until a node is chosen; only Shown disables it.
                this.btnOK.Enabled = true;
            }
        }

        private void KopirovaniRozpadu_Shown(object sender, EventArgs e) {
            // Shown runs after the constructor, so this clears any selection left by tree setup
            // and forces an explicit choice.
            treeRozpad.SelectedNode = null;
            btnOK.Enabled = false;
        }

        private void tb_k_dodavatel_OnThreeDotButtonClick(object sender) {
            dropDownKV_T0 = new DropDownKV_T0(AktualniV.Varianta.IVar);
            dropDownKV_T0.Closing += new CancelEventHandler(this.dropDownKV_T0_Closing);
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.KV_Typy_seskupene_s_podrizenymi_KVTypy_P_SR_DLE_CISELNIKU;
            // Converts the lookup's position in groupBox1 to screen coordinates and moves it down
            // by the lookup's height, so the dropdown opens just below the KV field.
            Point point = this.groupBox1.PointToScreen(this.autoLookPKV.Location);
            point.Y += this.autoLookPKV.Size.Height;
            dropDownKV_T0.StartPosition = FormStartPosition.Manual;
            dropDownKV_T0.Location = point;
            dropDownKV_T0.ShowDialog(this);
            dropDownKV_T0.Dispose();
        }

        private void autoLookMJ_OnThreeDotButtonClick(object sender) {
            // Same flow as btnMJ_Click: preselect the current unit if dr holds one, and copy the
            // key and znacka back on OK.
            using(frmCisMJ frm = new frmCisMJ()) {
                try {
                    frm.pgsCisMJ1.KodVety = (int)dr["k_mj"];
                }
                catch {
                }

                if(frm.ShowDialog() == DialogResult.OK) {
                    this.autoLookMJ.likeTextBox.Text = frm.pgsCisMJ1.Veta["znacka"].ToString().Trim();
                    dr["k_mj"] = frm.pgsCisMJ1.KodVety;
                    dr["k_mj-c_mj-znacka"] = frm.pgsCisMJ1.Veta["znacka"];
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Enter triggers btnOK_Click through AcceptButton, while Esc or btnStorno
        /// closes with Cancel without setting k_predch or Tree-Level.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KopirovaniRozpadu));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.splitter1 = new AspeClient.Tools.mySplitter();
            this.treeRozpad = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.autoLookMJ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.autoLookPKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.helpProvider.SetShowHelp(this.pictureBox1, ((bool)(resources.GetObject("pictureBox1.ShowHelp"))));
            this.pictureBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.pictureBox1, resources.GetString("pictureBox1.ToolTipTitle"));
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            // 
            // treeRozpad
            // 
            resources.ApplyResources(this.treeRozpad, "treeRozpad");
            this.treeRozpad.Name = "treeRozpad";
            this.helpProvider.SetShowHelp(this.treeRozpad, ((bool)(resources.GetObject("treeRozpad.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.treeRozpad, resources.GetString("treeRozpad.ToolTipTitle"));
            this.treeRozpad.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeRozpad_AfterExpand);
            this.treeRozpad.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeRozpad_AfterSelect);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.autoLookMJ);
            this.groupBox1.Controls.Add(this.autoLookPKV);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbNazev);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbZnacka);
            this.groupBox1.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // autoLookMJ
            // 
            this.autoLookMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.autoLookMJ.ExpressionFilter = null;
            this.autoLookMJ.FirstBoxWidth = 0;
            resources.ApplyResources(this.autoLookMJ, "autoLookMJ");
            this.autoLookMJ.ForeColor = System.Drawing.SystemColors.ControlText;
            this.autoLookMJ.Name = "autoLookMJ";
            this.autoLookMJ.ReadOnly = false;
            this.autoLookMJ.SecondTextBoxVisible = true;
            this.autoLookMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.autoLookMJ, ((bool)(resources.GetObject("autoLookMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.autoLookMJ, resources.GetString("autoLookMJ.ToolTipTitle"));
            this.autoLookMJ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.MJ;
            this.autoLookMJ.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.autoLookMJ_OnThreeDotButtonClick);
            // 
            // autoLookPKV
            // 
            this.autoLookPKV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.autoLookPKV.ExpressionFilter = null;
            this.autoLookPKV.FirstBoxWidth = 0;
            resources.ApplyResources(this.autoLookPKV, "autoLookPKV");
            this.autoLookPKV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.autoLookPKV.Name = "autoLookPKV";
            this.autoLookPKV.ReadOnly = false;
            this.autoLookPKV.SecondTextBoxVisible = true;
            this.autoLookPKV.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.autoLookPKV, ((bool)(resources.GetObject("autoLookPKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.autoLookPKV, resources.GetString("autoLookPKV.ToolTipTitle"));
            this.autoLookPKV.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.MJ;
            this.autoLookPKV.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.tb_k_dodavatel_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // tbNazev
            // 
            this.tbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbNazev.EmptyORFull = true;
            resources.ApplyResources(this.tbNazev, "tbNazev");
            this.tbNazev.MaxLength = 32767;
            this.tbNazev.Multiline = false;
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.PasswordChar = '\0';
            this.tbNazev.ReadOnly = false;
            this.tbNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
            this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
            this.tbNazev.Validated += new System.EventHandler(this.tbNazev_Validated);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // tbZnacka
            // 
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZnacka.EmptyORFull = true;
            resources.ApplyResources(this.tbZnacka, "tbZnacka");
            this.tbZnacka.MaxLength = 32767;
            this.tbZnacka.Multiline = false;
            this.tbZnacka.Name = "tbZnacka";
            this.tbZnacka.PasswordChar = '\0';
            this.tbZnacka.ReadOnly = false;
            this.tbZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
            this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
            this.tbZnacka.Validated += new System.EventHandler(this.tbZnacka_Validated);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Name = "btnStorno";
            this.helpProvider.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            this.btnStorno.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "stavebni_dil_32x32_p1.bmp");
            this.imageList1.Images.SetKeyName(1, "agregace_16x16.ico");
            this.imageList1.Images.SetKeyName(2, "hmoty_16x16_1.bmp");
            this.imageList1.Images.SetKeyName(3, "mzdy_16x16.bmp");
            this.imageList1.Images.SetKeyName(4, "ostatni_16x16.ico");
            this.imageList1.Images.SetKeyName(5, "stavebni_dil_32x32_p1.bmp");
            this.imageList1.Images.SetKeyName(6, "stroje_16x16.bmp");
            this.imageList1.Images.SetKeyName(7, "subdodavky_exter_16x16.bmp");
            this.imageList1.Images.SetKeyName(8, "subdodavky_inter_16x16.bmp");
            // 
            // KopirovaniRozpadu
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnStorno;
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.treeRozpad);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "KopirovaniRozpadu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Shown += new System.EventHandler(this.KopirovaniRozpadu_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
