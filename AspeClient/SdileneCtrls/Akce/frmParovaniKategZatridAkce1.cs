/*
 * Shows the variant's objects as a checkable tree and sends the checked leaves, each tagged with a
 * group number, to the variant through ParovaniKategorieZatrideniObjekty. Init loads the default
 * category, the rows allowed to start checked and a flat table of tree rows, and vytvorStrom
 * builds the tree from that table by k_predch. treeView1_BeforeCheck decides which check changes
 * may happen, guided by the shared flags initFormu and neblokujCheck. treeView1_AfterCheck spreads
 * a change to ancestors and descendants under _afterCheckBloked and then rebuilds kodyObjektu,
 * which bOK_Click sends before closing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using AspeClient.Tools;
using AspeSdilene;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls.Akce
{
    /// <summary>
    /// form for paringAkceZatridObjekty
    /// </summary>
    public class frmParovaniKategZatridAkce1 : AspeBaseForm
    {
        private      IVarianta varianta;
#region  Controls

        private System.Windows.Forms.Panel groupBox1;
        private RTFLabel rtfLabel1;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelVybranaAkce;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelObjekty;
        private System.Windows.Forms.Button bInverze;
        private System.Windows.Forms.Button bNic;
        private System.Windows.Forms.Button bVse;
        private System.Windows.Forms.Button bStorno;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Label lVybranaKategorie;
#endregion
        /// <summary>
        /// Flat table of tree rows (kod, k_predch, k_vety, znacka, nazev). Each node's Tag holds
        /// one of its rows, and BeforeCheck and bInverze look up children here by k_predch rather
        /// than in the tree.
        /// </summary>
        private System.Data.DataSet ds_struk_obj; 
        /// <summary>
        /// One row (kodObjekt, prirazeni) per checked leaf, rebuilt from scratch after every check
        /// change. Its columns are added in Init, so Init must run once per form before any check
        /// happens.
        /// </summary>
        private System.Data.DataTable kodyObjektu = new DataTable();
        /// <summary>
        /// Count of checked level-0 and level-1 nodes from the last tree walk, sent alongside
        /// kodyObjektu.
        /// </summary>
        private int                   prirazeni;
        private AspeClient.SdileneCtrls.MT.TreeViewCheck treeView1;
        /// <summary>
        /// r_strom code of the object above the node given to Init; set only when that node is not
        /// the variant itself.
        /// </summary>
        private int kodRStromVybranehoObjektu; 

        /// <summary>
        /// init
        /// </summary>
        public frmParovaniKategZatridAkce1()
        {
            // Captions are set after the designer runs, so they replace the texts applied from
            // resources.
            InitializeComponent();

            this.Text = StringResource.LoadString("strParovaniZatrideniAkce1");

            bInverze.Text    = StringResource.LoadString("strParZatridJadnaInverze");
            bNic.Text        = StringResource.LoadString("strParZatridJadnaNic");
            bVse.Text        = StringResource.LoadString("strParZatridJadnaVse");
            rtfLabel1.AppendBold(StringResource.LoadString("strParZatridVzajemnyZapAkce1") + " ");
            rtfLabel1.AppendRegular(StringResource.LoadString("strParZatridJadnaSePolAkce1"));
            lVybranaKategorie.Text = StringResource.LoadString("strParZatridNeniVybranaKateg");
            asPanelVybranaAkce.Text = StringResource.LoadString("strParZatridVybranaKateg");

        }
       
        /// <summary>
        /// True only while Init runs; during that time BeforeCheck vetoes checking any row missing
        /// from initCheckObjekty.
        /// </summary>
        bool initFormu;
        private System.Data.DataTable initCheckObjekty;
        /// <summary>
        /// Raised while code changes many checks itself, so the nested AfterCheck events skip the
        /// cascade and only rebuild kodyObjektu.
        /// </summary>
        bool _afterCheckBloked;



        /// <summary>
        /// init
        /// </summary>
        /// <param name="varianta"></param>
        /// <param name="imgList"></param>
        /// <param name="kodVybraneRozpocetStrom">kRStrom </param>
        /// <param name="typUzlu"></param>
        public void Init(IVarianta varianta, ImageList imgList, int kodVybraneRozpocetStrom, TYP_UZLU typUzlu)
        {
            imageList = imgList;
            treeView1.ImageList = imageList;
            this.varianta = varianta;
            initFormu = true;
            kodyObjektu.Columns.Add("kodObjekt", typeof(int));
            kodyObjektu.Columns.Add("prirazeni", typeof(int));
            bOK.Enabled = false;
            DataSet dsVychKateg = varianta.ProvedPrikazVracejiciData("SELECT TOP 1 " +
                               "znacka, nazev " +
                               "FROM c_kateg_dod WHERE vychozi_akce1 = 1");
            if (typUzlu != TYP_UZLU.VARIANTA)
            { 
                // Picks the type-12 r_strom row whose k_vety is the ancestor returned by
                // uf_VratPredchudceStrom. Rows[0] requires such a row to exist, and an unparsable
                // kod leaves the field 0.
                int.TryParse( varianta.ProvedPrikazVracejiciData(
                                            "SELECT kod FROM r_strom WHERE k_typ_uzlu = 12 AND k_vety = dbo." +
                                            "uf_VratPredchudceStrom(" + kodVybraneRozpocetStrom +", 12, 'r_etapy_var', 2)")
                                            .Tables[0].Rows[0]["kod"].ToString(), out kodRStromVybranehoObjektu);
                // Only these rows may start checked; see the last rule in BeforeCheck.
                initCheckObjekty = varianta.ProvedPrikazVracejiciData("SELECT kod from dbo.uf__obj_naslednici("
                    + kodRStromVybranehoObjektu + ")").Tables[0];
            }
            else
            {
                initCheckObjekty = varianta.ProvedPrikazVracejiciData("SELECT kod from dbo.uf__obj_naslednici("
                    + varianta.KodRStrom + ") WHERE k_typ_uzlu = 12").Tables[0];
            }


            if (dsVychKateg.Tables[0].Rows.Count > 0)
            {
                lVybranaKategorie.Text = dsVychKateg.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + dsVychKateg.Tables[0].Rows[0]["nazev"].ToString().Trim();
            }
            else
            {
                // With no default category, the label keeps the text set in the constructor.
                bOK.Enabled = false;
            }

            // Every object node under the variant root, sorted by znacka, serves as the single
            // source for building and querying the tree.
            string stmt = String.Format("select st.*, r_etapy_var.znacka, r_etapy_var.nazev " +
                                                   "from r_etapy_var inner join dbo.uf_Nasledniky({0},12) st on (r_etapy_var.kod = st.k_vety) " +
                                                   "order by r_etapy_var.znacka", varianta.KodRStrom);
            ds_struk_obj = varianta.ProvedPrikazVracejiciData(stmt);
            
            if(typUzlu != TYP_UZLU.VARIANTA)
                nactiObjekty();
            else
            {
                // Lets vytvorStrom's Checked = true pass BeforeCheck below level 1; initFormu
                // still limits it to initCheckObjekty.
                neblokujCheck = true;
                //nacteme cely strom objektu
                vytvorStrom(null, ds_struk_obj, varianta.KodRStrom);
                neblokujCheck = false;
            }
            // From here on, the initCheckObjekty limit no longer applies.
            initFormu = false;
        }

        private void nactiObjekty()
        {
            int kodRObjKomplet = 0;
            // Select(...)[0] needs the selected object to be one of the loaded rows. If its parent
            // is not a tree row and the object has children, the field moves to its first child.
            // The whole tree is then rebuilt from the variant root.
            int.TryParse(ds_struk_obj.Tables[0].Select("kod = " + kodRStromVybranehoObjektu)[0]["k_predch"].ToString(), out kodRObjKomplet);
            if(ds_struk_obj.Tables[0].Select("kod = " + kodRObjKomplet ).Length == 0
                && ds_struk_obj.Tables[0].Select("k_predch = " + kodRStromVybranehoObjektu).Length != 0)
            {
                int.TryParse(ds_struk_obj.Tables[0].Select("k_predch = " + kodRStromVybranehoObjektu)[0]["kod"].ToString(), out kodRStromVybranehoObjektu);
            }

            treeView1.Nodes.Clear();
            neblokujCheck = true;
            vytvorStrom(null, ds_struk_obj, varianta.KodRStrom);
            neblokujCheck = false;
        }

        /// <summary>
        /// rekurzivně vytvori stromovou strukturu přiřazení objektu 
        /// </summary>
        /// <param name="nodeParent">rodičovský uzel</param>
        /// <param name="ds">dataset s daty ke zpracování</param>
        /// <param name="kPredch">kód řádku přiřazeného k danému uzlu jako otec</param>
        private void vytvorStrom(TreeNode nodeParent, DataSet ds, int kPredch)
        {
            //rekurzivní metoda, vkládá uzly z dataSetu do stromu objektu
            TreeNodeCollection nodeCollection = this.treeView1.Nodes;

            // jestli je specifikovaný rodičovský uzel, přebiram jeho kolekci uzlů
            if (nodeParent != null)
            {
                nodeCollection = nodeParent.Nodes;
            }

            // vyberu dáta dle předka a řadimm
            foreach (DataRow rowData in ds.Tables[0].Select("k_predch = " + kPredch, "znacka ASC"))
            {
                TreeNode nodeForm = nodeCollection.Add(String.Format("{0} - {1}",
                                                                            rowData["znacka"].ToString().Trim(),
                                                                            rowData["nazev"].ToString().Trim()));

                nodeForm.Tag = rowData;
                nodeForm.ImageIndex = 6;
                nodeForm.SelectedImageIndex = 6;
                // Goes through BeforeCheck, so roots with children and, during Init, rows outside
                // initCheckObjekty stay unchecked. A node that does get checked fires AfterCheck,
                // which checks its ancestors and rebuilds kodyObjektu. Children are added after
                // this line, so that cascade finds none yet.
                nodeForm.Checked = true;
                // vytvorim podstrom daného uzlu
                vytvorStrom(nodeForm, ds, (int)rowData["kod"]);
            }
            // Runs at every recursion level; the outermost call leaves the whole tree expanded.
            treeView1.ExpandAll();
        }

        private void bStorno_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// Checking a node expands it and checks all its ancestors and descendants. Unchecking
        /// clears only the descendants and leaves the ancestors checked. The rebuild below runs on
        /// every event, nested ones included, so the last event leaves kodyObjektu matching the
        /// tree.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!_afterCheckBloked)
            {
                if (e.Node.Checked)
                {
                    _afterCheckBloked = true;
                    e.Node.ExpandAll();
                    AddParentNodes(e.Node);
                    CheckUncheckSubNodes(e.Node.Nodes, true);

                    _afterCheckBloked = false;
                }
                else
                {
                    _afterCheckBloked = true;

                    CheckUncheckSubNodes(e.Node.Nodes, false);

                    _afterCheckBloked = false;
                }
            }
            VytvorArrayListObjektuStromu();
        }

        /// <summary>
        /// OK is enabled only when the depth-first walk over all roots finds at least one checked
        /// leaf.
        /// </summary>
        private void VytvorArrayListObjektuStromu()
        {
            kodyObjektu.Clear();
            prirazeni = 0;
            foreach (TreeNode tn in treeView1.Nodes)
            {
                NactiDoArrayPosledniUrovenObjektu(tn);
            }
            if (kodyObjektu.Rows.Count == 0)
            {
                bOK.Enabled = false;
                return;
            }
            bOK.Enabled = true;
        }

        /// <summary>
        /// prirazeni counts checked level-0 and level-1 nodes in visit order, and each checked leaf
        /// takes the count current when it is reached. Example: root R (unchecked, has children)
        /// with B checked (leaves b1, b2 checked) and C checked (leaf c1) gives b1=1, b2=1, c1=2,
        /// prirazeni=2. A checked childless root counts and is added itself.
        /// </summary>
        private void NactiDoArrayPosledniUrovenObjektu(TreeNode tn)
        {
            if (tn.Level == 0 || tn.Level == 1)
            {
                if (tn.Checked == true)
                {
                    //pocitadlo kolik slozek nam stavi plan prirazeni
                    prirazeni++;
                }
            }

            if (tn.Nodes.Count > 0)
            {
                foreach (TreeNode tnc in tn.Nodes)
                {
                    NactiDoArrayPosledniUrovenObjektu(tnc);
                }
            }
            else if (tn.Checked == true)
            {
                DataRow drv = kodyObjektu.NewRow();
                // The tagged row's k_vety is sent, not its r_strom kod.
                drv["kodObjekt"] = (int)((DataRow)tn.Tag)["k_vety"];
                drv["prirazeni"] = prirazeni;
                kodyObjektu.Rows.Add(drv);
            }
        }

        /// <summary>
        /// Roots are set without neblokujCheck, so BeforeCheck lets only childless roots change.
        /// Every lower node is checked through CheckUncheckSubNodes.
        /// </summary>
        private void bVse_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;
            foreach (TreeNode tn in treeView1.Nodes)
            {
                tn.Checked = true;
                CheckUncheckSubNodes(tn.Nodes, true);
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Clears every node. Roots with children are never checked, so their veto changes nothing
        /// here.
        /// </summary>
        private void bNic_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;
            foreach (TreeNode tn in treeView1.Nodes)
            {
                tn.Checked = false;
                CheckUncheckSubNodes(tn.Nodes, false);
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Inverts per group, not per leaf. Under a root with children, each level-1 node flips and
        /// its whole subtree takes the new value; a childless root flips itself. Example: B checked
        /// with b1 checked and b2 unchecked ends with B, b1 and b2 all unchecked.
        /// </summary>
        private void bInverze_Click(object sender, EventArgs e)
        {
            _afterCheckBloked = true;

            foreach (TreeNode tn in treeView1.Nodes)
            {
                DataRow dr = (DataRow)tn.Tag;
                if (ds_struk_obj.Tables[0].Select("k_predch = " + (int)dr["kod"]).Length != 0)
                {
                    foreach (TreeNode tnChild in tn.Nodes)
                    {
                        bool b = (tnChild.Checked == false);
                        neblokujCheck = true;
                        tnChild.Checked = b;
                        neblokujCheck = false;
                        CheckUncheckSubNodes(tnChild.Nodes, b);
                    }
                }
                else
                {
                    bool b = (tn.Checked == false);
                    neblokujCheck = true;
                    tn.Checked = b;
                    neblokujCheck = false;
                    CheckUncheckSubNodes(tn.Nodes, b);
                }
            }
            _afterCheckBloked = false;
        }

        /// <summary>
        /// Each assignment passes BeforeCheck, so a root that has children stays unchecked.
        /// </summary>
        private void AddParentNodes(TreeNode tn)
        {
            //tato smycka projde vsechny predky uzlu
            // a zaškrtne ty, ktere zaskrtnute nejsou
            for (TreeNode tnParent = tn.Parent; tnParent != null; tnParent = tnParent.Parent)
                if (tnParent.Checked == false)
                {
                    tnParent.Checked = true;
                }
        }
        
        bool neblokujCheck;
        /// <summary>
        /// Sets val on the whole subtree, parents before children. neblokujCheck is raised around
        /// each assignment so BeforeCheck admits levels below 1, and it is left false afterwards
        /// whatever it was before.
        /// </summary>
        private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
        {
            foreach (TreeNode tn in nodes)
            {
                // nastavi check u vsech potomku
                neblokujCheck = true;
                // Only nodes whose state differs are assigned, so unchanged nodes raise no check
                // events.
                if (tn.Checked != val)
                {
                    tn.Checked = val;
                }
                neblokujCheck = false;
                CheckUncheckSubNodes(tn.Nodes, val);
            }
        }

        /// <summary>
        /// Three rules apply in order, later ones overriding. A node off level 1 is vetoed unless
        /// neblokujCheck is set. A root is then vetoed exactly when it has child rows, whatever the
        /// flag. During Init, a row missing from initCheckObjekty is vetoed. So the user can toggle
        /// only level-1 nodes and childless roots.
        /// </summary>
        private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            DataRow dr = (DataRow)e.Node.Tag;


            if (e.Node.Level != 1 && !neblokujCheck)
            {
                e.Cancel = true;
            }

            if (e.Node.Level == 0)
            {
                if (ds_struk_obj.Tables[0].Select("k_predch = " + (int)dr["kod"]).Length != 0)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }

            // v parovace je nejde odcheckovat
            if (initFormu && initCheckObjekty.Select("kod = " + (int)dr["kod"]).Length == 0)
            {
                e.Cancel = true;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The form closes in finally whether the call succeeds or throws. On failure, the
            // inner exception's message is shown when one exists.
            try
            {
                varianta.ParovaniKategorieZatrideniObjekty(kodyObjektu, prirazeni);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, (ex.InnerException ?? ex).Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Close();
            }
        }

        #region IDisposable Members
        /// <summary>
        /// destroy
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; base.Dispose handles the form's
            // controls.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region  Desiger part

        /// <summary>
        /// Besides layout, wires the BeforeCheck and AfterCheck handlers and the five button
        /// clicks, and gives bStorno a Cancel dialog result.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParovaniKategZatridAkce1));
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.rtfLabel1 = new AspeClient.Tools.RTFLabel();
            this.asPanelVybranaAkce = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.lVybranaKategorie = new System.Windows.Forms.Label();
            this.asPanelObjekty = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.treeView1 = new AspeClient.SdileneCtrls.MT.TreeViewCheck();
            this.bInverze = new System.Windows.Forms.Button();
            this.bNic = new System.Windows.Forms.Button();
            this.bVse = new System.Windows.Forms.Button();
            this.bStorno = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.asPanelVybranaAkce.SuspendLayout();
            this.asPanelObjekty.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rtfLabel1);
            this.groupBox1.Name = "groupBox1";
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // rtfLabel1
            // 
            this.rtfLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.rtfLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtfLabel1, "rtfLabel1");
            this.rtfLabel1.Name = "rtfLabel1";
            this.rtfLabel1.ReadOnly = true;
            this.toolTip.SetToolTipTitle(this.rtfLabel1, resources.GetString("rtfLabel1.ToolTipTitle"));
            // 
            // asPanelVybranaAkce
            // 
            this.asPanelVybranaAkce.BackColor = System.Drawing.Color.White;
            this.asPanelVybranaAkce.Controls.Add(this.lVybranaKategorie);
            resources.ApplyResources(this.asPanelVybranaAkce, "asPanelVybranaAkce");
            this.asPanelVybranaAkce.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVybranaAkce.HeaderHeight = 24;
            this.asPanelVybranaAkce.HomeLocation = new System.Drawing.Point(12, 82);
            this.asPanelVybranaAkce.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelVybranaAkce.Name = "asPanelVybranaAkce";
            this.toolTip.SetToolTipTitle(this.asPanelVybranaAkce, resources.GetString("asPanelVybranaAkce.ToolTipTitle"));
            // 
            // lVybranaKategorie
            // 
            resources.ApplyResources(this.lVybranaKategorie, "lVybranaKategorie");
            this.lVybranaKategorie.Name = "lVybranaKategorie";
            this.helpProvider.SetShowHelp(this.lVybranaKategorie, ((bool)(resources.GetObject("lVybranaKategorie.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lVybranaKategorie, resources.GetString("lVybranaKategorie.ToolTipTitle"));
            // 
            // asPanelObjekty
            // 
            resources.ApplyResources(this.asPanelObjekty, "asPanelObjekty");
            this.asPanelObjekty.BackColor = System.Drawing.Color.White;
            this.asPanelObjekty.Controls.Add(this.treeView1);
            this.asPanelObjekty.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelObjekty.HeaderHeight = 24;
            this.asPanelObjekty.HomeLocation = new System.Drawing.Point(12, 181);
            this.asPanelObjekty.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelObjekty.Name = "asPanelObjekty";
            this.helpProvider.SetShowHelp(this.asPanelObjekty, ((bool)(resources.GetObject("asPanelObjekty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelObjekty, resources.GetString("asPanelObjekty.ToolTipTitle"));
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ItemHeight = 16;
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // bInverze
            // 
            resources.ApplyResources(this.bInverze, "bInverze");
            this.bInverze.Name = "bInverze";
            this.helpProvider.SetShowHelp(this.bInverze, ((bool)(resources.GetObject("bInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bInverze, resources.GetString("bInverze.ToolTipTitle"));
            this.bInverze.Click += new System.EventHandler(this.bInverze_Click);
            // 
            // bNic
            // 
            resources.ApplyResources(this.bNic, "bNic");
            this.bNic.Name = "bNic";
            this.helpProvider.SetShowHelp(this.bNic, ((bool)(resources.GetObject("bNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bNic, resources.GetString("bNic.ToolTipTitle"));
            this.bNic.Click += new System.EventHandler(this.bNic_Click);
            // 
            // bVse
            // 
            resources.ApplyResources(this.bVse, "bVse");
            this.bVse.Name = "bVse";
            this.helpProvider.SetShowHelp(this.bVse, ((bool)(resources.GetObject("bVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bVse, resources.GetString("bVse.ToolTipTitle"));
            this.bVse.Click += new System.EventHandler(this.bVse_Click);
            // 
            // bStorno
            // 
            resources.ApplyResources(this.bStorno, "bStorno");
            this.bStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bStorno.Name = "bStorno";
            this.helpProvider.SetShowHelp(this.bStorno, ((bool)(resources.GetObject("bStorno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.Name = "bOK";
            this.helpProvider.SetShowHelp(this.bOK, ((bool)(resources.GetObject("bOK.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bOK, resources.GetString("bOK.ToolTipTitle"));
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // frmParovaniKategZatridAkce1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bInverze);
            this.Controls.Add(this.bNic);
            this.Controls.Add(this.bVse);
            this.Controls.Add(this.asPanelObjekty);
            this.Controls.Add(this.asPanelVybranaAkce);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmParovaniKategZatridAkce1";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.asPanelVybranaAkce.ResumeLayout(false);
            this.asPanelObjekty.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
