/*
 * Defines a text-based comparer for tree-list items and pgsCisBanky, a pgsCisBs page that shows a
 * ucCisBanky editor and a grid. At run time the constructor hands the editor to the base class
 * through _ucBase. StartModul takes a data module from ModulASPESpravce into modulCiselnik, lets
 * the base class start, and then adds the grid, while StopModul returns the module. The grid
 * source comes from SetXGridDS, which depends on modulCiselnik being set, and the base table fill
 * is replaced with a no-op.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QuareNia.Tools;
using static AspeClient.Tools.SdileneObjekty;
using System.Drawing;
using System.Drawing.Printing;
using AspeClient.modulCiselniky.ucCis;
using System.Text;
using static System.Windows.Forms.TreeListView;
using System.Data;



namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Orders tree-list items by their Text only, using culture-sensitive string comparison; Column
    /// and SortOrder are stored but never read by Compare.
    /// </summary>
    public class NodeSorter : System.Windows.Forms.ITreeListViewItemComparer
    {
        private int _Column = 0;

        /// <summary>
        /// Returns string.Compare of the two texts. For "Alfa" and "Beta" the result is negative,
        /// so "Alfa" comes first, and equal texts give 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            // Both arguments must be TreeListViewItem; anything else becomes null and the Text
            // access throws.
            TreeListViewItem tvi_X = x as TreeListViewItem, tvi_Y = y as TreeListViewItem;

            return string.Compare(tvi_X.Text, tvi_Y.Text);
        }

        public int Column
        {
            get { return this._Column; }
            set { this._Column = value; }
        }

        /// <summary>
        /// Starts as Ascending; like Column, it only holds a value for callers.
        /// </summary>
        private SortOrder _SortOrder = SortOrder.Ascending;

        public SortOrder SortOrder
        {
            get { return this._SortOrder; }
            set { this._SortOrder = value; }
        }
    }

    public class pgsCisBanky : pgsCisBs
    {
        #region nastaveni komponenet formulare

        /// <summary>
        /// Editor control added to tabPageUdaje in InitializeComponent and exposed to the base
        /// class as _ucBase at run time.
        /// </summary>
        private AspeClient.modulCiselniky.ucCis.ucCisBanky ucCisBanky1;
        private System.ComponentModel.IContainer components;

        public pgsCisBanky()
        {
            InitializeComponent();

            // The designer hosts the page through an IDesignerHost service, so the editor is wired
            // to the base class only at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = this.ucCisBanky1;
            }
        }

        /// <summary>
        /// The container is released only on an explicit Dispose, not from a finalizer;
        /// base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisBanky));
            this.ucCisBanky1 = new AspeClient.modulCiselniky.ucCis.ucCisBanky();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.errorProvider.SetError(this.panel11, resources.GetString("panel11.Error"));
            this.helpProvider.SetHelpKeyword(this.panel11, resources.GetString("panel11.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel11.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel11, resources.GetString("panel11.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel11.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel11, ((int)(resources.GetObject("panel11.IconPadding"))));
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel11, resources.GetString("panel11.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPageUdaje
            // 
            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
            this.tabPageUdaje.Controls.Add(this.ucCisBanky1);
            this.errorProvider.SetError(this.tabPageUdaje, resources.GetString("tabPageUdaje.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageUdaje, resources.GetString("tabPageUdaje.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageUdaje, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageUdaje.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageUdaje, resources.GetString("tabPageUdaje.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageUdaje, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageUdaje.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageUdaje, ((int)(resources.GetObject("tabPageUdaje.IconPadding"))));
            this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
            this.errorProvider.SetError(this.tabPageSeznam, resources.GetString("tabPageSeznam.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageSeznam, resources.GetString("tabPageSeznam.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageSeznam, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageSeznam.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageSeznam, resources.GetString("tabPageSeznam.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageSeznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageSeznam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageSeznam, ((int)(resources.GetObject("tabPageSeznam.IconPadding"))));
            this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            // 
            // tlbFirst
            // 
            resources.ApplyResources(this.tlbFirst, "tlbFirst");
            // 
            // tlbPrev
            // 
            resources.ApplyResources(this.tlbPrev, "tlbPrev");
            // 
            // tlbNext
            // 
            resources.ApplyResources(this.tlbNext, "tlbNext");
            // 
            // tlbLast
            // 
            resources.ApplyResources(this.tlbLast, "tlbLast");
            // 
            // tlbNovy
            // 
            resources.ApplyResources(this.tlbNovy, "tlbNovy");
            // 
            // tlbUlozit
            // 
            resources.ApplyResources(this.tlbUlozit, "tlbUlozit");
            // 
            // tlbDelete
            // 
            resources.ApplyResources(this.tlbDelete, "tlbDelete");
            // 
            // tlbUndo
            // 
            resources.ApplyResources(this.tlbUndo, "tlbUndo");
            // 
            // tlbImport
            // 
            resources.ApplyResources(this.tlbImport, "tlbImport");
            // 
            // tlbExport
            // 
            resources.ApplyResources(this.tlbExport, "tlbExport");
            // 
            // tlbMinUI
            // 
            resources.ApplyResources(this.tlbMinUI, "tlbMinUI");
            // 
            // tlbARES
            // 
            resources.ApplyResources(this.tlbARES, "tlbARES");
            // 
            // tlbTisk
            // 
            resources.ApplyResources(this.tlbTisk, "tlbTisk");
            // 
            // tlbOK
            // 
            resources.ApplyResources(this.tlbOK, "tlbOK");
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.errorProvider.SetError(this.statusBar1, resources.GetString("statusBar1.Error"));
            this.helpProvider.SetHelpKeyword(this.statusBar1, resources.GetString("statusBar1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.statusBar1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("statusBar1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.statusBar1, resources.GetString("statusBar1.HelpString"));
            this.errorProvider.SetIconAlignment(this.statusBar1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("statusBar1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.statusBar1, ((int)(resources.GetObject("statusBar1.IconPadding"))));
            this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
            this.toolTip.SetToolTip(this.statusBar1, resources.GetString("statusBar1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            // 
            // mnItemNovy
            // 
            resources.ApplyResources(this.mnItemNovy, "mnItemNovy");
            // 
            // mnItemNovyKopii
            // 
            resources.ApplyResources(this.mnItemNovyKopii, "mnItemNovyKopii");
            // 
            // contextMenuNovy
            // 
            resources.ApplyResources(this.contextMenuNovy, "contextMenuNovy");
            // 
            // toolBarCisBs
            // 
            resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
            this.helpProvider.SetHelpKeyword(this.toolBarCisBs, resources.GetString("toolBarCisBs.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.toolBarCisBs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBarCisBs.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.toolBarCisBs, resources.GetString("toolBarCisBs.HelpString"));
            this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
            this.toolTip.SetToolTip(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTip"));
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // ucCisBanky1
            // 
            resources.ApplyResources(this.ucCisBanky1, "ucCisBanky1");
            this.errorProvider.SetError(this.ucCisBanky1, resources.GetString("ucCisBanky1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucCisBanky1, resources.GetString("ucCisBanky1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucCisBanky1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucCisBanky1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucCisBanky1, resources.GetString("ucCisBanky1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucCisBanky1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisBanky1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucCisBanky1, ((int)(resources.GetObject("ucCisBanky1.IconPadding"))));
            this.ucCisBanky1.Name = "ucCisBanky1";
            this.ucCisBanky1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisBanky1, ((bool)(resources.GetObject("ucCisBanky1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucCisBanky1, resources.GetString("ucCisBanky1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucCisBanky1, resources.GetString("ucCisBanky1.ToolTipTitle"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "pgsCisBanky";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        #region nastaveni parametru modulu

        public override void StartModul()
        {
            // The data module must be assigned before base.StartModul, which works with
            // modulCiselnik.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikBanky();
            base.StartModul();

            // The grid is added last, after the base class has set up the module it reads from.
            this.PridejXGrid();
        }

        public override void StopModul()
        {
            // Releases the module obtained in StartModul; base.StopModul is not called here.
            ModulASPESpravce.UvolniModulCiselnikBanky();
        }

        #endregion

        #region XGrid - zdroj dat

        /// <summary>
        /// Intentionally empty so the base class does not fill a table for this list.
        /// </summary>
        protected override void NaplnTabulku()
        {
            //hack - neimplementovat funkci v ciselnicich kde neni
        }

        /// <summary>
        /// The grid source keeps its own GridWhere, because this page applies no filter of its own.
        /// </summary>
        protected override void SetXGridDS()
        {
            // The same grid key is used to fetch the grid source and to configure the grid, so
            // both must change together.
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikBankyXGrid");
            xGrid.NastavArgumenty(CisXGrid, "CiselnikBankyXGrid");
        }

        #endregion
    }
}
