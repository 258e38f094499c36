/*
 * A user control that shows one order's monitoring structure as a tree and publishes the chosen
 * item to shared module state. InitStrom reads the order from modulMonitoringControl.dsZakazka,
 * loads its items through the monitoring service and resolves each item's unit code to a unit
 * mark. VytvorPodvetve then builds the node hierarchy recursively and copies every item into
 * modulMonitoringControl.dsMonitoring. On selection, treeView_AfterSelect looks the node up in
 * that table, fills modulMonitoringPromene and reloads the item or checkbox data for the current
 * page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


namespace AspeClient.modulMonitoring
{
	public class MonitoringStrom : AspeClient.Tools.AspeBaseControl
    {
		private System.Windows.Forms.ImageList imageList1;
		public System.Windows.Forms.TreeView treeView;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Service passed to the last InitStrom call; it is used to read the item and unit tables.
        /// </summary>
        private AspeServer.Interface.ImodulMonitoring monitoring = null;
        /// <summary>
        /// Read by imageListInit to get the node types and their icon codes.
        /// </summary>
        private AspeServer.Interface.IVarianta varianta = null;

        public MonitoringStrom()
        {
			InitializeComponent();
		}

		/// <summary>
		/// imageList1 is created with the components container, so disposing the container also
		/// releases the image list.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout and text come from the control's resource file; the AfterSelect handler is
		/// attached here.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MonitoringStrom));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // treeView
            // 
            this.treeView.AccessibleDescription = resources.GetString("treeView.AccessibleDescription");
            this.treeView.AccessibleName = resources.GetString("treeView.AccessibleName");
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeView.Anchor")));
            this.treeView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeView.BackgroundImage")));
            this.treeView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeView.Dock")));
            this.treeView.Enabled = ((bool)(resources.GetObject("treeView.Enabled")));
            this.treeView.Font = ((System.Drawing.Font)(resources.GetObject("treeView.Font")));
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = ((int)(resources.GetObject("treeView.ImageIndex")));
            this.treeView.ImageList = this.imageList1;
            this.treeView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeView.ImeMode")));
            this.treeView.Indent = ((int)(resources.GetObject("treeView.Indent")));
            this.treeView.ItemHeight = ((int)(resources.GetObject("treeView.ItemHeight")));
            this.treeView.Location = ((System.Drawing.Point)(resources.GetObject("treeView.Location")));
            this.treeView.Name = "treeView";
            this.treeView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeView.RightToLeft")));
            this.treeView.SelectedImageIndex = ((int)(resources.GetObject("treeView.SelectedImageIndex")));
            this.treeView.Size = ((System.Drawing.Size)(resources.GetObject("treeView.Size")));
            this.treeView.TabIndex = ((int)(resources.GetObject("treeView.TabIndex")));
            this.treeView.Text = resources.GetString("treeView.Text");
            this.treeView.Visible = ((bool)(resources.GetObject("treeView.Visible")));
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // MonitoringStrom
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.treeView);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MonitoringStrom";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }

        //naplneni TreeVievu monitorovaci strukturou kazde zakazky
        public void InitStrom(AspeServer.Interface.ImodulMonitoring monitoring, int kodVarianty)
        {
            // The tree and the shared item table are both cleared first, so repeated calls rebuild
            // them from scratch and do not duplicate rows.
            this.monitoring = monitoring;
            treeView.Nodes.Clear();
            //vyprazdneni dat. tabulky v kontejneru
            modulMonitoringControl.dsMonitoring.Tables[0].Rows.Clear();

            // With no order row loaded, the tree stays empty and nothing is selected.
            if (modulMonitoringControl.dsZakazka != null && modulMonitoringControl.dsZakazka.Tables.Count > 0 && modulMonitoringControl.dsZakazka.Tables[0].Rows.Count > 0)
            {
                // Root text joins the trimmed mark and name; for example, "Z01  " and "Most " give
                // "Z01 - Most".
                string znaZakazky = modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["m_znacka"].ToString().TrimEnd() + " - " + modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["m_nazev"].ToString().TrimEnd();
                int kodMonitoringu = Convert.ToInt32(modulMonitoringControl.dsZakazka.Tables[0].Rows[0]["k_monitoring"]);
                treeView.BeginUpdate();//zabraneni blikani
                //vytvoreni nulteho uzlu(koren)
                TreeNode rootNode = treeView.Nodes.Add(znaZakazky);
                rootNode.NodeFont = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
                // The root's tag holds the monitoring code, not an item code, so a childless root
                // is looked up in AfterSelect under that code.
                rootNode.Tag = kodMonitoringu;
                rootNode.ForeColor = System.Drawing.Color.Blue;
                //vytahne se dataset s podvetvemi
                string novyJmenoTab = "m_monitoring_polozky";
                string[] sloupce = new String[] { "kod", "k_predch", "znacka", "nazev", "k_mj" };
                // Only the items belonging to this order's monitoring are fetched.
                string rowFilter = string.Format("k_monitoring = {0}", kodMonitoringu);
                DataSet dsPomStrom = monitoring.VratDataZTabulky(novyJmenoTab, sloupce, rowFilter);
                //alespon jeden radek je
                if (dsPomStrom != null && dsPomStrom.Tables.Count > 0 && dsPomStrom.Tables[0].Rows.Count > 0)
                {
                    // Extra column holding the resolved unit mark, which is later shown in node
                    // text and copied into dsMonitoring.
                    dsPomStrom.Tables[0].Columns.Add("mj", Type.GetType("System.String"));//(defaultove ma prazdny retezec)
                    //prochazim tabulku a doplnuji merne jednotky
                    DataRow row = null;
                    for (int i = 0; i < dsPomStrom.Tables[0].Rows.Count; i++)
                    {
                        row = dsPomStrom.Tables[0].Rows[i];
                        // Rows without a unit code keep an empty "mj".
                        if (row["k_mj"].GetType().ToString() != "System.DBNull")
                        {
                            // One lookup per item: for k_mj 7 the filter is "kod = 7", and the
                            // first matching c_mj mark is stored trimmed.
                            string filtr = string.Format("kod = {0}", Convert.ToInt32(row["k_mj"]));
                            DataSet dsPom = monitoring.VratDataZTabulky("c_mj", new String[] { "znacka" }, filtr);
                            if (dsPom != null && dsPom.Tables.Count > 0 && dsPom.Tables[0].Rows.Count > 0)
                            {
                                row["mj"] = dsPom.Tables[0].Rows[0]["znacka"].ToString().Trim();
                            }
                        }
                    }
                    // Parent code 0 starts with the top-level items, those whose k_predch is null
                    // or 0.
                    VytvorPodvetve(0, rootNode, 0, dsPomStrom.Tables[0]);
                    rootNode.Expand();
                }
                treeView.EndUpdate();
                if (treeView.SelectedNode == null)
                {
                    treeView.SelectedNode = rootNode;
                }
            }

        }

        //pridani udaju do DT a fce (upravena z ModulAdresar)
        //rekurzivni fch stromu
        private void VytvorPodvetve(int iParent, TreeNode pNode, int level, DataTable dt)
        {
            DataView dv = new DataView(dt);
            // IsNull treats a missing parent like 0. For rows kod 5 (k_predch null) and kod 8
            // (k_predch 5), the first call takes 5 and the recursive call for 5 takes 8.
            dv.RowFilter = iParent == 0 ? "IsNull(k_predch, 0) = 0" : "[k_predch] = " + iParent;
            dv.Sort = "znacka";

            // přidání položek do dsMonitoring
            foreach (DataRowView dr in dv)
            {
                // Every visited item adds one row to dsMonitoring, and AfterSelect later searches
                // that table by kod; nulls become 0 or "".
                DataRow newRow = modulMonitoringControl.dsMonitoring.Tables[0].NewRow();
                modulMonitoringControl.dsMonitoring.Tables[0].Rows.Add(newRow);

                if (dr["kod"].GetType().ToString() != "System.DBNull")
                    newRow["kod"] = Convert.ToInt32(dr["kod"]);
                else
                    newRow["kod"] = 0;


                if (dr["k_predch"].GetType().ToString() != "System.DBNull")
                    newRow["k_predch"] = Convert.ToInt32(dr["k_predch"]);
                else
                    newRow["k_predch"] = 0;

                if (dr["k_mj"].GetType().ToString() != "System.DBNull")
                    newRow["k_mj"] = Convert.ToInt32(dr["k_mj"]);
                else
                    newRow["k_mj"] = 0;

                if (dr["znacka"].GetType().ToString() != "System.DBNull")
                    newRow["znacka"] = dr["znacka"].ToString();
                else
                    newRow["znacka"] = "";


                if (dr["nazev"].GetType().ToString() != "System.DBNull")
                    newRow["nazev"] = dr["nazev"].ToString();
                else
                    newRow["nazev"] = "";

                if (dr["mj"].GetType().ToString() != "System.DBNull")
                    newRow["mj"] = dr["mj"].ToString();
                else
                    newRow["mj"] = "";

                // For znacka "A1 ", mj "kg" and nazev "Cement", the text is "[A1] - kg - Cement";
                // the name is not trimmed.
                TreeNode tNode = new TreeNode(string.Format("[{0}] - {1} - {2}",
                        dr["znacka"].ToString().TrimEnd(new char[] { ' ' }),
                        dr["mj"].ToString().TrimEnd(new char[] { ' ' }),
                        dr["nazev"]));
                // The item code in the tag is what AfterSelect publishes as kodVybranZatrideni.
                tNode.Tag = (int)dr["kod"];
                tNode.NodeFont = new System.Drawing.Font(treeView.Font, System.Drawing.FontStyle.Bold);
                // From InitStrom, pNode is the root node, so items hang under the order node.
                if (pNode == null)
                {
                    treeView.Nodes.Add(tNode);
                }
                else
                {
                    pNode.Nodes.Add(tNode);
                }
                // Recursion goes as deep as the parent chain; each node is expanded after its
                // children are added.
                VytvorPodvetve((int)dr["kod"], tNode, level + 1, dt);
                tNode.Expand();
            }
        }
        
        //nacita ikony z DB (podle typu uzlu)
        void imageListInit()
        {
            // Images are added in the order of the node types returned, and types with no image
            // are skipped, so the positions shift by one for each skipped type.
            imageList1.Images.Clear();
            foreach (int pomTypUz in varianta.VratPoleTypuRStromu())
            {
                Bitmap bmp;
                if ((bmp = (Bitmap)AspeClient.Tools.SdileneObjekty.VratImage(varianta.KodIkonyPodleTypuUzlu(pomTypUz))) != null)
                {
                    imageList1.Images.Add(bmp);
                }
            }
        }



        /// <summary>
        /// Subscribers are called at the start of AfterSelect, before modulMonitoringPromene is
        /// updated, so they still see the previous selection's values.
        /// </summary>
        public delegate void _treeView_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e);
        public event _treeView_AfterSelect _OntreeView_AfterSelect;

        private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // událost pro MonitoringStromZdetail
            if (_OntreeView_AfterSelect != null)
                _OntreeView_AfterSelect(sender, e);
            // Označení vybraného zařízení
            if (e.Node.FirstNode == null) // Jen koncové položky
            {
                // Only leaf nodes are published; a childless root gives its monitoring code, which
                // finds no item row and so gets empty texts.
                modulMonitoringPromene.kodVybranZatrideni = Convert.ToInt32(e.Node.Tag);
                if (modulMonitoringControl.dsMonitoring != null && modulMonitoringControl.dsMonitoring.Tables.Count > 0 && modulMonitoringControl.dsMonitoring.Tables[0].Rows.Count > 0)
                {
                    // Only the first matching row is used.
                    DataRow[] rws = modulMonitoringControl.dsMonitoring.Tables[0].Select("kod=" + modulMonitoringPromene.kodVybranZatrideni);
                    if (rws.Length != 0)
                    {
                        modulMonitoringPromene.Zatrideni = rws[0]["znacka"].ToString();
                        modulMonitoringPromene.PopisZatrideni = rws[0]["nazev"].ToString();
                        modulMonitoringPromene.MjZatrideni = rws[0]["mj"].ToString();
                    }
                    else
                    {
                        modulMonitoringPromene.Zatrideni = "";
                        modulMonitoringPromene.PopisZatrideni = "";
                        modulMonitoringPromene.MjZatrideni = "";
                    }
                }
                else
                {
                    // An empty item table also resets the code to 0.
                    modulMonitoringPromene.Zatrideni = "";
                    modulMonitoringPromene.PopisZatrideni = "";
                    modulMonitoringPromene.MjZatrideni = "";
                    modulMonitoringPromene.kodVybranZatrideni = 0;
                }
            }
            else // Conrol neoznačit
            {
                // Nodes with children are treated as no selection.
                modulMonitoringPromene.kodVybranZatrideni = 0;
                modulMonitoringPromene.Zatrideni = "";
                modulMonitoringPromene.PopisZatrideni = "";
                modulMonitoringPromene.MjZatrideni = "";
            }
            // Načtení hodnot pro "Položky"
            if (modulMonitoringPromene.VybranaStranka == 1)
            {
                // On page 1, the items are reloaded from the working set when the tree filter is
                // on, and from the full item set otherwise.
                if (modulMonitoringPromene.FiltrPodleStromu)
                {
                    // Načtení hodnot pro "Položky"
                    modulMonitoringControl.NactiRidici(modulMonitoringControl.dsPracovni, true);
                }
                else
                {
                    // Načtení hodnot pro "Položky"
                    modulMonitoringControl.NactiRidici(modulMonitoringControl.dsPolozky, true);
                }
            }

            // Aktualizace checkboxů
            modulMonitoringPromene.AktCheckboxy = true;
            // Page 0 refreshes the checkboxes from dsPracovni, and any other page from
            // dsPracovni1; the AktCheckboxy flag is set only for the duration of this call.
            if (modulMonitoringPromene.VybranaStranka == 0)
            {
                modulMonitoringControl.AktualizujCheckboxy(modulMonitoringControl.dsPracovni);
            }
            else
            {
                modulMonitoringControl.AktualizujCheckboxy(modulMonitoringControl.dsPracovni1);
            }
            modulMonitoringPromene.AktCheckboxy = false;
        }

	}
}
