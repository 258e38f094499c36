/*
 * Shows a tree of the competition's evaluators and coordinates the scoring and overview controls
 * placed on the main module's tab pages. Init stores the main control and calls
 * BylProvedenEnterZalozky, which creates both child controls once, docks them, rebuilds the tree
 * when the variant has changed and replays the current selection. Selecting an evaluator first
 * saves the scores of the evaluator shown before. If that save rejects a cell the selection moves
 * back; otherwise both child controls load the new evaluator. After the wizard closes with OK, the
 * tree and data are reloaded.
 */
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.modulNabidky;

using AspeClient.Tools;

using System.Data;

using System.Data.SqlClient;

using AspeClient.modulAspe.Komponenty;

namespace AspeClient.modulNabidky.Soutez
{
    /// <summary>
    /// Summary description for ucStromSoutez.
    /// </summary>
    public class ucStromSoutez : AspeClient.Tools.AspeBaseControl
    {
        public TreeViewScroll treeView1;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Main module control; Init must set it before BylProvedenEnterZalozky or NactiStrom run.
        /// </summary>
        public modulNabidkyControl _hlavni;
        public ucSoutezHodnoceni ucSoutezHodnoceni1;
        public ucSoutezPrehled ucSoutezPrehled1;
        /// <summary>
        /// Competition DataSet for the current variant, passed to both child controls.
        /// </summary>
        public System.Data.DataSet _complete;
        /// <summary>
        /// s_hodnotitele code of the evaluator whose scores are in the scoring grid; 0 before the
        /// first selection.
        /// </summary>
        private int _node;     
        /// <summary>
        /// Event args of the last accepted selection, used to move the selection back after a
        /// rejected save.
        /// </summary>
        private TreeViewEventArgs _prev;


        /// <summary>
        /// Variant the tree was built for; 0 forces NactiStrom to rebuild.
        /// </summary>
        public int strom_varianta = 0;
        /// <summary>
        /// Set just before the selection is reverted in code, so the AfterSelect that follows only
        /// clears it.
        /// </summary>
        private bool noAfterSelect = false;

        public ucStromSoutez()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStromSoutez));
            this.treeView1 = new AspeClient.modulAspe.Komponenty.TreeViewScroll();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 18;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // ucStromSoutez
            // 
            this.Controls.Add(this.treeView1);
            this.Name = "ucStromSoutez";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        public void Init(modulNabidkyControl hlavni)
        {
            _hlavni = hlavni;
            BylProvedenEnterZalozky();
        }

        /// <summary>
        /// Runs again each time the tab is entered: the child controls are kept and only docked
        /// again, and the tree is refreshed.
        /// </summary>
        public void BylProvedenEnterZalozky()
        {
            if (ucSoutezPrehled1 == null)
            {
                ucSoutezPrehled1 = new ucSoutezPrehled();
                ucSoutezPrehled1._hlavni = this._hlavni;
            }

            if (ucSoutezHodnoceni1 == null)
            {
                ucSoutezHodnoceni1 = new ucSoutezHodnoceni();
            }

            this._hlavni.tabPagePorovnani.Controls.Add(ucSoutezPrehled1);
            ucSoutezPrehled1.Dock = DockStyle.Fill;

            this._hlavni.tabPageHodnotitele.Controls.Add(ucSoutezHodnoceni1);
            ucSoutezHodnoceni1.Dock = DockStyle.Fill;

            NactiStrom();

            // Replaying the current selection saves any pending scores and reloads both child
            // controls for that evaluator.
            if (treeView1.SelectedNode != null) treeView1_AfterSelect(this, new TreeViewEventArgs(treeView1.SelectedNode, TreeViewAction.Unknown));

        }


        ImageList myImageList = new ImageList();

        public void NactiStrom()
        {
            // An image is added on each call, and the nodes use index 0.
            myImageList.Images.Add(SdileneObjekty.VratImage("mz"));
            treeView1.ImageList = myImageList;

            // Tree and data are rebuilt only when the main control's variant differs from the one
            // the tree was built for.
            if (_hlavni._kodVarianty != strom_varianta)
            {

                // Clearing the static table and DataSet makes the scoring control's next save skip
                // the old variant's grid.
                ucSoutezHodnoceni.table_udaje = null;
                ucSoutezHodnoceni.data = null;

                treeView1.Nodes.Clear();
                TreeNode node1 = new TreeNode(StringResource.GetString("strHodnotitele"));
                // Tag 0 marks the root, which AfterSelect treats as no evaluator.
                node1.Tag = 0;
                treeView1.Nodes.Add(node1);

                _complete = modulNabidkyControl.AktualniModulNabidky.VratDataSoutez(_hlavni._kodVarianty);
                if (_complete.Tables["s_hodnotitele"].Rows.Count > 0)
                {
                    for (int i = 0; i < _complete.Tables["s_hodnotitele"].Rows.Count; i++)
                    {

                        // Evaluators without a parent row over hodn_prac get no node.
                        DataRow parantRow = _complete.Tables["s_hodnotitele"].Rows[i].GetParentRow("hodn_prac");

                        if (parantRow != null)
                        {
                            TreeNode node1_1 = new TreeNode(string.Concat(parantRow["titul_pred"], parantRow["jmeno"], " ", parantRow["prijmeni"]));
                            // Each node's Tag holds the evaluator's s_hodnotitele kod, which the
                            // child controls receive as pracovnik.
                            node1_1.Tag = _complete.Tables["s_hodnotitele"].Rows[i]["kod"];
                            node1_1.ImageIndex = 0;
                            node1.Nodes.Add(node1_1);
                        }

                    }
                }

                strom_varianta = _hlavni._kodVarianty;
            }

        }


        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

            // The AfterSelect raised by the revert below lands in the else branch, which only
            // clears noAfterSelect.
            if ((null != e) && !noAfterSelect)
            {

                if ((int)e.Node.Tag != 0)
                {
                    ucSoutezHodnoceni1.c1FlexGrid1.Visible = true;
                    ucSoutezPrehled1.c1FlexGrid1.Visible = true;
                    ucSoutezPrehled1.c1FlexGrid2.Visible = true;
                    ucSoutezPrehled1.comboBox1.Visible = true;

                    // Saves the previous evaluator's grid first; true means a cell was rejected
                    // and the user stays on that evaluator.
                    if (ucSoutezHodnoceni1.UlozGridUdaje(_node, _complete, true))
                    {
                        noAfterSelect = true;
                        treeView1.SelectedNode = _prev.Node;

                    }
                    else
                    {
                        ucSoutezHodnoceni1.NactiGridUdaje((int)e.Node.Tag, _complete);
                        // Passing 0 makes the overview rebuild its variant list and show the first
                        // variant.
                        ucSoutezPrehled1.NactiGridPrehled((int)e.Node.Tag, _complete, 0);

                        _node = (int)e.Node.Tag;
                        _prev = e;
                    }
                }
                else
                {
                    // Selecting the root hides the scoring grid, and any exception from that is
                    // swallowed.
                    try
                    {
                        ucSoutezHodnoceni1.c1FlexGrid1.Visible = false;
                    }
                    catch { }

                }
            }
            else noAfterSelect = false;

        }



        /// <summary>
        /// Loads the competition data for k_varianta through a fresh VratDataSoutez call instead of
        /// reusing _complete.
        /// </summary>
        private System.Data.DataSet NactiData(int k_varianta)
        {
            System.Data.DataSet dataSet = new System.Data.DataSet("souteze");
            System.Data.DataSet _complete = modulNabidkyControl.AktualniModulNabidky.VratDataSoutez(k_varianta);

            return (_complete);
        }



        /// <summary>
        /// True when the scoring grid rejected a cell.
        /// </summary>
        public bool UlozGridUdaje(int pracovnik, System.Data.DataSet _complete, bool isMessage)
        {
            return ucSoutezHodnoceni1.UlozGridUdaje(pracovnik, _complete, isMessage);
        }

        private event AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked eventProToolBarButtonClicked;
        private event AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding eventToolBarButtonMenuExpandingEvent;

        public void SpustitWizarda()
        {
            // Without write permission the wizard does not open.
            if (!_hlavni.PravoZapisu)
                return;
            System.Data.DataSet complete = NactiData(_hlavni._kodVarianty); 

            SampleWizard wizard = new SampleWizard(_hlavni._kodVarianty, complete);
            if (wizard.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // After OK the grids stay hidden until an evaluator is selected again.
                ucSoutezPrehled1.c1FlexGrid1.Visible = false;
                ucSoutezPrehled1.c1FlexGrid2.Visible = false;
                ucSoutezPrehled1.comboBox1.Visible = false;
                ucSoutezHodnoceni1.c1FlexGrid1.Visible = false;

                // Resetting strom_varianta makes NactiStrom rebuild the tree and reload the data
                // even though the variant is unchanged.
                strom_varianta = 0;
                NactiStrom();
            }
        }

      
    }
}
