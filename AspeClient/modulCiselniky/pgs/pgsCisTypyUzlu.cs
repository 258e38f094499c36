/*
 * Runs the code-list page for node types, which shows its list in an XGrid. StartModul gets the
 * shared module from ModulASPESpravce, starts the base and then adds the XGrid; StopModul stops
 * the base before handing the module back. SetXGridDS fetches the "CiselnikTypyUzluXGrid"
 * definition from the module, applies the page's GridWhere filter when one is set, and passes both
 * to xGrid.
 */
using System.Windows.Forms;
using AspeClient.Tools;
using System.ComponentModel;
using static AspeClient.Tools.SdileneObjekty;


namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// List-and-detail page for node types, shown in an XGrid rather than the plain grid.
	/// </summary>
	public class pgsCisTypyUzlu : pgsCisBs
    {
        private modulCiselniky.ucCis.ucCisTypyUzlu ucCisTypyUzlu1;
        private IContainer components;

        public pgsCisTypyUzlu()
		{
            InitializeComponent();
            // Same design-time guard as the unit-type page: inside the designer _ucBase stays
            // unassigned.
            if(GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = ucCisTypyUzlu1;
            }
		}

		#region Vygenerovaný kód
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(pgsCisTypyUzlu));
            this.ucCisTypyUzlu1 = new AspeClient.modulCiselniky.ucCis.ucCisTypyUzlu();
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
            this.tabPageUdaje.Controls.Add(this.ucCisTypyUzlu1);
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
            // ucCisTypyUzlu1
            // 
            resources.ApplyResources(this.ucCisTypyUzlu1, "ucCisTypyUzlu1");
            this.errorProvider.SetError(this.ucCisTypyUzlu1, resources.GetString("ucCisTypyUzlu1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucCisTypyUzlu1, resources.GetString("ucCisTypyUzlu1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucCisTypyUzlu1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucCisTypyUzlu1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucCisTypyUzlu1, resources.GetString("ucCisTypyUzlu1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucCisTypyUzlu1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisTypyUzlu1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucCisTypyUzlu1, ((int)(resources.GetObject("ucCisTypyUzlu1.IconPadding"))));
            this.ucCisTypyUzlu1.Name = "ucCisTypyUzlu1";
            this.ucCisTypyUzlu1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisTypyUzlu1, ((bool)(resources.GetObject("ucCisTypyUzlu1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucCisTypyUzlu1, resources.GetString("ucCisTypyUzlu1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucCisTypyUzlu1, resources.GetString("ucCisTypyUzlu1.ToolTipTitle"));
            // 
            // pgsCisTypyUzlu
            // 
            resources.ApplyResources(this, "$this");
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "pgsCisTypyUzlu";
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

        public override void StartModul()
        {
            // The module must be assigned before base.StartModul, and before PridejXGrid, which
            // needs it for its data source.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikTypyUzlu();
            base.StartModul();
            PridejXGrid();
        }

        public override void StopModul()
        {
            base.StopModul();
            // Released after the base stops, mirroring the order used at start.
            ModulASPESpravce.UvolniModulCiselnikTypyUzlu();
        }

        protected override void SetXGridDS()
        {
            // Reads modulCiselnik, so this only works after StartModul has assigned the module.
            CisXGrid = this.modulCiselnik.VratICisXGrid("CiselnikTypyUzluXGrid");
            // An empty or null GridWhere leaves the filter of the fetched grid definition
            // unchanged.
            if (GridWhere != null && GridWhere != "")
            {
                CisXGrid.GridWhere = GridWhere;
            }
            // Uses the same key that fetched the definition, so the grid and its definition match.
            xGrid.NastavArgumenty(CisXGrid, "CiselnikTypyUzluXGrid");
        }
    }
}
