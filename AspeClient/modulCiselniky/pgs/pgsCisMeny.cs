/*
 * Shows the currency codebook page built on pgsCisBs, with a ucCisMeny panel placed on the data
 * tab by the designer code and localized through resources. StartModul fetches the currency module
 * from ModulASPESpravce, runs the base start and then adds the grid. StopModul runs the base stop
 * and then releases the module. SetXGridDS gets the "CiselnikMenyXGrid" grid source from the
 * module, replaces its filter with GridWhere when that is set, and hands it to xGrid.
 */
namespace AspeClient.modulCiselniky.pgs
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Resources;
  using System.Windows.Forms;
  using AspeClient.modulCiselniky.ucCis;
  using static AspeClient.Tools.SdileneObjekty;
  using AspeServer.Interface;
  using C1.Win.C1TrueDBGrid;

  /// <summary>
  /// Číselník měn
  /// </summary>
  public class pgsCisMeny : pgsCisBs
  {
    /// <summary>
    /// Created in InitializeComponent and added to tabPageUdaje before the constructor assigns it
    /// to _ucBase.
    /// </summary>
    private ucCisMeny ucCisMeny1;

    private IContainer components = null;

    public pgsCisMeny()
    {
      InitializeComponent();

      // Outside the designer, the currency panel becomes the edit panel the base class works with;
      // in design mode it is left unset.
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
      {
        _ucBase = ucCisMeny1;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The component container is released only on an explicit dispose, while the base Dispose
      // runs in both cases.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisMeny));
      this.ucCisMeny1 = new AspeClient.modulCiselniky.ucCis.ucCisMeny();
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
      this.tabPageUdaje.Controls.Add(this.ucCisMeny1);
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
      // ucCisMeny1
      // 
      resources.ApplyResources(this.ucCisMeny1, "ucCisMeny1");
      this.errorProvider.SetError(this.ucCisMeny1, resources.GetString("ucCisMeny1.Error"));
      this.helpProvider.SetHelpKeyword(this.ucCisMeny1, resources.GetString("ucCisMeny1.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this.ucCisMeny1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucCisMeny1.HelpNavigator"))));
      this.helpProvider.SetHelpString(this.ucCisMeny1, resources.GetString("ucCisMeny1.HelpString"));
      this.errorProvider.SetIconAlignment(this.ucCisMeny1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisMeny1.IconAlignment"))));
      this.errorProvider.SetIconPadding(this.ucCisMeny1, ((int)(resources.GetObject("ucCisMeny1.IconPadding"))));
      this.ucCisMeny1.Name = "ucCisMeny1";
      this.ucCisMeny1.ReadOnly = false;
      this.helpProvider.SetShowHelp(this.ucCisMeny1, ((bool)(resources.GetObject("ucCisMeny1.ShowHelp"))));
      this.toolTip.SetToolTip(this.ucCisMeny1, resources.GetString("ucCisMeny1.ToolTip"));
      this.toolTip.SetToolTipTitle(this.ucCisMeny1, resources.GetString("ucCisMeny1.ToolTipTitle"));
      // 
      // pgsCisMeny
      // 
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.Color.White;
      this.errorProvider.SetError(this, resources.GetString("$this.Error"));
      this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
      this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
      this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
      this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
      this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
      this.Name = "pgsCisMeny";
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
      // The module must be fetched before the base start runs, because the base start and the grid
      // setup both read modulCiselnik.
      modulCiselnik = ModulASPESpravce.VratModulCiselnikMeny();
      base.StartModul();
      PridejXGrid();
    }

    public override void StopModul()
    {
      base.StopModul();
      // Each fetch from the manager is matched by this release, after the base stop has finished
      // with the module.
      ModulASPESpravce.UvolniModulCiselnikMeny();
    }

    protected override void SetXGridDS()
    {
      this.CisXGrid = modulCiselnik.VratICisXGrid("CiselnikMenyXGrid");
      // A null or empty GridWhere leaves the grid's own filter in place.
      if (GridWhere != null && GridWhere != "")
        CisXGrid.GridWhere = GridWhere;

      // The key passed to xGrid is the same one used to fetch CisXGrid above.
      xGrid.NastavArgumenty(CisXGrid, "CiselnikMenyXGrid");
    }


  }
}
