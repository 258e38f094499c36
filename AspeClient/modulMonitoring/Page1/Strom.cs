/*
 * A user control that shows a variant as a checkable tree, with the stages (IEtapa) and building
 * parts (IStavebniDil) under the root loaded only when a node is expanded. Init must run first,
 * because building the tree reads the varianta field. A "*" placeholder child makes each unloaded
 * node expandable, and treeView_BeforeExpand swaps it for real nodes read through the variant.
 * Checking or unchecking a node adds or removes its items in the static datasets of
 * modulMonitoringControl. A filter made of a text box, a match-mode combo and a name/number radio
 * choice limits which first-level stages are listed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls;
using QuareNia.modulMonitoring.Page1;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulMonitoring.Page1
{
    /// <summary>
    /// Nested Zatrideni and Ridici instances are created and get resources, but they are never
    /// added to Controls.
    /// </summary>
    public class Strom : AspeBaseControl
    {
        private System.Windows.Forms.Label labelVariantaNazev;
        private System.Windows.Forms.Label labelVariantaZnacka;
        private System.Windows.Forms.ImageList imageList1;
        private Zatrideni zatrideni1;
        private Ridici ridici1;
        private System.Windows.Forms.GroupBox groupBox1;
        private TreeViewSCheck.TreeViewChk treeView;
        private System.Windows.Forms.RadioButton rbCislo;
        private System.Windows.Forms.RadioButton rbNazev;
        private System.Windows.Forms.TextBox tbFiltr;
        private System.Windows.Forms.CheckBox chkFiltr;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.ComponentModel.IContainer components;

        public Strom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Frees the designer container, which owns imageList1, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. All event wiring lives here, and rbCislo starts checked, so by
        /// default the filter compares the znacka column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Strom));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelVariantaNazev = new System.Windows.Forms.Label();
            this.labelVariantaZnacka = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.chkFiltr = new System.Windows.Forms.CheckBox();
            this.tbFiltr = new System.Windows.Forms.TextBox();
            this.rbNazev = new System.Windows.Forms.RadioButton();
            this.rbCislo = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.treeView = new TreeViewSCheck.TreeViewChk();
            this.zatrideni1 = new Zatrideni();
            this.ridici1 = new Ridici();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelVariantaNazev
            // 
            resources.ApplyResources(this.labelVariantaNazev, "labelVariantaNazev");
            this.labelVariantaNazev.Name = "labelVariantaNazev";
            // 
            // labelVariantaZnacka
            // 
            resources.ApplyResources(this.labelVariantaZnacka, "labelVariantaZnacka");
            this.labelVariantaZnacka.Name = "labelVariantaZnacka";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.chkFiltr);
            this.groupBox1.Controls.Add(this.tbFiltr);
            this.groupBox1.Controls.Add(this.rbNazev);
            this.groupBox1.Controls.Add(this.rbCislo);
            this.groupBox1.Controls.Add(this.labelVariantaNazev);
            this.groupBox1.Controls.Add(this.labelVariantaZnacka);
            this.groupBox1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Click += new System.EventHandler(this.comboBox1_Click);
            // 
            // chkFiltr
            // 
            resources.ApplyResources(this.chkFiltr, "chkFiltr");
            this.chkFiltr.Name = "chkFiltr";
            this.chkFiltr.CheckedChanged += new System.EventHandler(this.chkFiltr_CheckedChanged);
            // 
            // tbFiltr
            // 
            resources.ApplyResources(this.tbFiltr, "tbFiltr");
            this.tbFiltr.Name = "tbFiltr";
            this.tbFiltr.TextChanged += new System.EventHandler(this.tbFiltr_TextChanged);
            // 
            // rbNazev
            // 
            resources.ApplyResources(this.rbNazev, "rbNazev");
            this.rbNazev.Name = "rbNazev";
            this.rbNazev.CheckedChanged += new System.EventHandler(this.rbNazev_CheckedChanged);
            // 
            // rbCislo
            // 
            this.rbCislo.Checked = true;
            resources.ApplyResources(this.rbCislo, "rbCislo");
            this.rbCislo.Name = "rbCislo";
            this.rbCislo.TabStop = true;
            this.rbCislo.CheckedChanged += new System.EventHandler(this.rbCislo_CheckedChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // treeView
            // 
            this.treeView.CheckBoxes = true;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.HideSelection = false;
            this.treeView.ItemHeight = 16;
            this.treeView.Name = "treeView";
            this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
            this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // zatrideni1
            // 
            resources.ApplyResources(this.zatrideni1, "zatrideni1");
            this.zatrideni1.Name = "zatrideni1";
            // 
            // ridici1
            // 
            resources.ApplyResources(this.ridici1, "ridici1");
            this.ridici1.Name = "ridici1";
            // 
            // Strom
            // 
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.groupBox1);
            this.Name = "Strom";
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Variant given to Init. Every tree build and data load goes through it, so it must be set
        /// before vytvorStrom runs.
        /// </summary>
        IVarianta varianta;

        /// <summary>
        /// Text z nazvu etapy potrebny pro vystr tabulky
        /// </summary>
        public string sdText = "";
        /// <summary>
        /// Uplna cesta etapy potrebna pro vystr tabulky
        /// </summary>
        public string etText = "";

        /// <summary>
        /// Lets a host react to tree selection without subscribing to the inner TreeViewChk.
        /// </summary>
        public delegate void _treeView_AfterSelect(object sender, TreeViewEventArgs e);
        /// <summary>
        /// Kliknuti na uzel stromu
        /// </summary>
        public event _treeView_AfterSelect _OntreeView_AfterSelect;

        public void Init(IVarianta varianta)
        {
            this.varianta = varianta;
            // The header labels are filled only when dsZakazka has at least one row, and only that
            // first row is used.
            if (modulMonitoringControl.dsZakazka != null && modulMonitoringControl.dsZakazka.Tables.Count > 0 && modulMonitoringControl.dsZakazka.Tables[0].Rows.Count > 0)
            {
                labelVariantaZnacka.Text = modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["znacka"].ToString().TrimEnd();
                labelVariantaNazev.Text = modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["nazev"].ToString().TrimEnd();
            }
            // Built with zfiltru false, so the root is checked without triggering a data load.
            vytvorStrom(false);
            naplnCombo(comboBox1);
            // Index 1 is the second item added in naplnCombo, which testFiltr treats as a
            // contains-match.
            comboBox1.SelectedIndex = 1;
        }

        private void naplnCombo(ComboBox combo)
        {
            // The order of these items must match the case numbers in testFiltr: 0 exact, 1
            // contains, 2 starts with, 3 ends with.
            combo.Items.Clear();
            combo.Items.Add(StringResource.LoadString("strJePresne"));
            combo.Items.Add(StringResource.LoadString("strObsahuje"));
            combo.Items.Add(StringResource.LoadString("strZacina"));
            combo.Items.Add(StringResource.LoadString("strKonci"));
        }

        /// <summary>
        /// Changing any filter setting unchecks chkFiltr, which rebuilds the tree unfiltered, so
        /// the user must check the box again to apply the new criteria.
        /// </summary>
        private void rbCislo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFiltr.Checked)
            {
                chkFiltr.Checked = false;
            }
        }

        private void rbNazev_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFiltr.Checked)
            {
                chkFiltr.Checked = false;
            }
        }

        private void comboBox1_Click(object sender, EventArgs e)
        {
            if (chkFiltr.Checked)
            {
                chkFiltr.Checked = false;
            }
        }

        private void tbFiltr_TextChanged(object sender, EventArgs e)
        {
            if (chkFiltr.Checked)
            {
                chkFiltr.Checked = false;
            }
        }

        /// <summary>
        /// Every toggle rebuilds the whole tree from the root, so all loaded branches and their
        /// check states are discarded.
        /// </summary>
        private void chkFiltr_CheckedChanged(object sender, EventArgs e)
        {
            vytvorStrom(true);
        }

        /// <summary>
        /// Vyhodnoceni filtru
        /// </summary>
        /// <param name="retezec">text uzlu</param>
        /// <returns>true / false</returns>
        private bool testFiltr(string retezec)
        {
            // Matching ignores case because the caller upper-cases the node text and the filter is
            // upper-cased here. For example, filter "ab" with text "XABY" passes under index 1 but
            // fails under index 2.
            bool vysl = false;
            string filtr = tbFiltr.Text.Trim().ToUpper();
            // An empty filter matches nothing, so checking the filter box with blank text lists no
            // stages at all.
            if (filtr == "")
            {
                return vysl;
            }
            // A SelectedIndex outside 0 to 3, such as -1, leaves the result false.
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    if (retezec == filtr)
                    {
                        vysl = true;
                    }
                    break;
                case 1:
                    if (retezec.IndexOf(filtr) > -1)
                    {
                        vysl = true;
                    }
                    break;
                case 2:
                    vysl = retezec.StartsWith(filtr);
                    break;
                case 3:
                    vysl = retezec.EndsWith(filtr);
                    break;
            }
            return vysl;
        }

        private void vytvorStrom(bool zfiltru)
        {
            // BeginUpdate/EndUpdate keep the clear-and-refill from repainting node by node.
            treeView.BeginUpdate();
            treeView.Nodes.Clear();

            TreeNode vnode = treeView.Nodes.Add(varianta.VratPopisUzlu());
            vnode.NodeFont = new Font(this.Font, FontStyle.Bold);
            // The tag decides how the expand and check handlers treat a node: IVarianta, IEtapa,
            // IStavebniDil, or null for the placeholder.
            vnode.Tag = varianta;
            if (zfiltru)
            {
                // pokud se vytvari strom na zaklade filtru
                if (chkFiltr.Checked)
                {
                    // Unlike the initial build, AfterCheck stays subscribed here, so this check
                    // state is processed as if the user had set it. While filtered, the root
                    // starts unchecked, because treeView_AfterCheck refuses to check it.
                    vnode.Checked = false;
                }
                else
                {
                    vnode.Checked = true;
                }
            }
            else
            {
                // The handler is detached so that the initial check does not run
                // treeView_AfterCheck and load data.
                treeView.AfterCheck -= new TreeViewEventHandler(treeView_AfterCheck);
                vnode.Checked = true;
                treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);
            }
            // Placeholder with a null tag. treeView_BeforeExpand recognises it by the "*" text and
            // replaces it with the stage nodes.
            vnode.Nodes.Add("*");
            vnode.Nodes[0].Tag = null;
            vnode.Expand();
            treeView.EndUpdate();
            // prvni rozkliknuti je pres selected node
            if (treeView.SelectedNode == null)
            {
                treeView.SelectedNode = vnode;
            }
            return;
        }

        private void imageListInit()
        {
            // A type whose image comes back null is skipped, so the list can hold fewer images
            // than there are node types.
            imageList1.Images.Clear();
            foreach (int i in varianta.VratPoleTypuRStromu())
            {
                Bitmap bm = (Bitmap)SdileneObjekty.VratImage(varianta.KodIkonyPodleTypuUzlu(i));
                if (bm != null)
                {
                    imageList1.Images.Add(bm);
                }
            }
            return;
        }

        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A node tagged null is a placeholder, so it only has its children cleared and nothing
            // is loaded.
            if (e.Node.Tag == null)
            {
                e.Node.Nodes.Clear();
                return;
            }
            // The parent's check state as it is before loading. Children loaded outside the filter
            // copy it silently.
            bool stavrchod = e.Node.Checked; // aktualni stav zatrzeni 
            // Children are loaded only while the node is empty or still shows the placeholder, so
            // a second expand does not query again.
            if (e.Node.Nodes.Count < 1 || e.Node.Nodes[0].Text == "*")
            {
                e.Node.Nodes.Clear();
                if (e.Node.Tag is IVarianta)
                {
                    DataSet dsEtapy = varianta.VratDSNasledniku(TYP_UZLU.Etapa);
                    foreach (DataRow row in dsEtapy.Tables[0].Rows)
                    {
                        etText = "";
                        // filtr
                        bool filtrVyhod = true;
                        // The filter applies only to the stages directly under the variant. Deeper
                        // levels are always listed in full.
                        if (chkFiltr.Checked)
                        {
                            // vyhodnoceni filtru
                            string jmeno = "";
                            if (rbNazev.Checked) { jmeno = row["nazev"].ToString().TrimEnd().ToUpper(); }
                            else { jmeno = row["znacka"].ToString().TrimEnd().ToUpper(); }
                            filtrVyhod = testFiltr(jmeno);
                        }
                        if (filtrVyhod)
                        {
                            // The trailing spaces follow the existing comment and are removed
                            // again with TrimEnd wherever the text is reused.
                            TreeNode node = e.Node.Nodes.Add(string.Format("{0} - {1}          ", row["znacka"].ToString().TrimEnd(' '), row["nazev"])); // tolik mezer je tam aby byl posleden zaply vetch
                            node.NodeFont = new Font(this.Font, FontStyle.Bold); // odlisne zobrazeni pismo
                            IEtapa e1 = varianta.VratEtapu((int)row["kod"], (int)row["k_predch"]);
                            node.Tag = e1;
                            // With the filter on, each stage that passes is checked with
                            // AfterCheck still subscribed, so its descendants' data is added for
                            // it.
                            if (chkFiltr.Checked)
                            {
                                node.Checked = true;
                            }
                            else
                            {
                                treeView.AfterCheck -= new TreeViewEventHandler(treeView_AfterCheck);
                                node.Checked = stavrchod;
                                treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);
                            }
                            // A placeholder, so this stage can load its own children when it is
                            // expanded.
                            node.Nodes.Add("*");
                        }
                    }
                }
                if (e.Node.Tag is IEtapa)
                {
                    IEtapa pEtapa = e.Node.Tag as IEtapa;
                    // blok pro pridani sdileneho textu
                    DataSet dsSdilene = pEtapa.VratDSNasledniku(TYP_UZLU.Etapa);
                    etText = " [" + e.Node.Text.ToString().TrimEnd(' ') + "] ";
                    // A stage with no sub-stages shows its building parts instead. Those nodes get
                    // no placeholder, so they are leaves.
                    if (dsSdilene.Tables[0].Rows.Count == 0)
                    {
                        dsSdilene = pEtapa.VratDSNasledniku(TYP_UZLU.StavebniDil);
                        foreach (DataRow row in dsSdilene.Tables[0].Rows)
                        {
                            TreeNode node = e.Node.Nodes.Add(string.Format("{0} - {1}          ", row["znacka"].ToString().TrimEnd(' '), row["nazev"]));
                            etText = etText + " - [" + e.Node.Text.ToString().TrimEnd(' ') + "] ";
                            IStavebniDil sdKatalog = varianta.VratStavebniDil((int)row["kod"], (int)row["k_predch"]);
                            node.Tag = sdKatalog;
                            treeView.AfterCheck -= new TreeViewEventHandler(treeView_AfterCheck);
                            node.Checked = stavrchod;
                            treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);
                        }
                    }
                    else
                    {
                        foreach (DataRow row in dsSdilene.Tables[0].Rows)
                        {
                            TreeNode node = e.Node.Nodes.Add(string.Format("{0} - {1}          ", row["znacka"].ToString().TrimEnd(' '), row["nazev"]));
                            etText = etText + " - [" + e.Node.Text.ToString().TrimEnd(' ') + "] ";
                            pEtapa = varianta.VratEtapu((int)row["kod"], (int)row["k_predch"]);
                            node.Tag = pEtapa;
                            node.NodeFont = new Font(this.Font, FontStyle.Bold); // odlisne zobrazeni pismo
                            treeView.AfterCheck -= new TreeViewEventHandler(treeView_AfterCheck);
                            node.Checked = stavrchod;
                            treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);
                            node.Nodes.Add("*");
                        }
                    }
                }
            }
            return;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_OntreeView_AfterSelect != null)
            {
                _OntreeView_AfterSelect(sender, e);
            }
            return;
        }

        private void treeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// AfterCheck is detached around AfterCheckChk so that, if that call changes check states,
        /// this handler is not re-entered.
        /// </summary>
        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeView.AfterCheck -= new TreeViewEventHandler(treeView_AfterCheck);
            treeView.AfterCheckChk(sender, e);
            treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);

            int kod = -1;
            bool stavrchod = e.Node.Checked; // aktualni stav zatrzeni 
            if (e.Node.Tag == null)
            {
                return;
            }
            // pro filtr
            if (chkFiltr.Checked && e.Node.Parent == null && stavrchod)
            {
                treeView.AfterCheck -= new TreeViewEventHandler(treeView_AfterCheck);
                e.Node.Checked = !stavrchod;
                treeView.AfterCheck += new TreeViewEventHandler(treeView_AfterCheck);
                MessageBox.Show(StringResource.LoadString("strNelzeOznacitCelaVarianta"));
                return;
            }
            #region variantu
            if (e.Node.Tag is IVarianta)
            {
                // Checking the variant replaces the working table with all items from dsPolozky.
                // Unchecking leaves the table empty.
                modulMonitoringControl.dsPracovni.Tables[0].Clear();
                if (stavrchod)
                {
                    modulMonitoringControl.dsPracovni.Merge(modulMonitoringControl.dsPolozky.Tables[0]);
                }
                if (modulMonitoringPromene.FiltrPodleStromu)
                {
                    modulMonitoringControl.NactiRidici(modulMonitoringControl.dsPracovni, stavrchod);
                }
            }
            #endregion
            #region etapy
            if (e.Node.Tag is IEtapa)
            {
                // Stages and building parts are both handled through their IRstrom code. Check
                // adds the descendant rows and uncheck removes them.
                kod = ((e.Node.Tag as IEtapa) as IRstrom).KodRStrom;
                if (stavrchod)
                {
                    nactiNasledniky(kod, true);
                }
                else
                {
                    nactiNasledniky(kod, false);
                }
            }
            #endregion
            #region stavebnich dilu
            if (e.Node.Tag is IStavebniDil)
            {
                kod = ((e.Node.Tag as IStavebniDil) as IRstrom).KodRStrom;
                if (stavrchod)
                {
                    nactiNasledniky(kod, true);
                }
                else
                {
                    nactiNasledniky(kod, false);
                }
            }
            #endregion

            //Promena pro zjisteni zda se aktualizuje checkboxy pri zmene
            //stromu
            modulMonitoringPromene.AktCheckboxy = true;
            modulMonitoringControl.AktualizujCheckboxy(modulMonitoringControl.dsPracovni);
            modulMonitoringControl.AktualizujCheckboxy(modulMonitoringControl.dsPracovni1);
            modulMonitoringPromene.AktCheckboxy = false;
        }

        private void nactiNasledniky(int krs, bool pridat)
        {
            // krs is an int, so the query text holds only digits at that spot. The rows it returns
            // go to modulMonitoringControl.NactiNasledniky, with pridat deciding whether they are
            // added or removed.
            string sql = "select * from dbo.uf_Nasledniky( " + krs + ", 15)";
            modulMonitoringControl.NactiNasledniky(varianta.ProvedPrikazVracejiciData(sql), pridat);
        }
    }
}
