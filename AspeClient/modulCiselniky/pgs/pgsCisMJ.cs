/*
 * A tab page that shows a ucCisMJ editor control beside a grid. StartModul takes the codebook
 * module from ModulASPESpravce before the base start, then sets the control's rights and adds the
 * grid. StopModul releases the module after the base stop. On load, the grid filter on "znacka" is
 * reset and applied.
 */
namespace AspeClient.modulCiselniky.pgs
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Resources;
  using System.Windows.Forms;
  using AspeClient.modulCiselniky.ucCis;
  using static AspeClient.Tools.SdileneObjekty;
  using AspeServer.Interface;
  using C1.Win.C1TrueDBGrid;

  /// <summary>
  /// ÄŚĂ­selnĂ­k mĂ­ry
  /// </summary>
  public class pgsCisMJ : pgsCisBs
  {
    private ucCisMJ ucCisMJ1;

    private IContainer components = null;

    public pgsCisMJ()
    {
      InitializeComponent();

      // The base control is wired in only when no designer host service is present, so it is
      // skipped while the form is being designed.
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
      {
        _ucBase = ucCisMJ1;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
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

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisMJ));
      this.ucCisMJ1 = new AspeClient.modulCiselniky.ucCis.ucCisMJ();
      this.tabControl1.SuspendLayout();
      this.tabPageUdaje.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // panel11
      // 
      resources.ApplyResources(this.panel11, "panel11");
      this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
      // 
      // tabControl1
      // 
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
      // 
      // tabPageUdaje
      // 
      resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
      this.tabPageUdaje.Controls.Add(this.ucCisMJ1);
      this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
      // 
      // tabPageSeznam
      // 
      resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
      this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
      // 
      // statusBar1
      // 
      resources.ApplyResources(this.statusBar1, "statusBar1");
      this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
      // 
      // toolBarCisBs
      // 
      resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
      this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
      // 
      // ucCisMJ1
      // 
      resources.ApplyResources(this.ucCisMJ1, "ucCisMJ1");
      this.ucCisMJ1.Name = "ucCisMJ1";
      this.ucCisMJ1.ReadOnly = false;
      this.helpProvider.SetShowHelp(this.ucCisMJ1, ((bool)(resources.GetObject("ucCisMJ1.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this.ucCisMJ1, resources.GetString("ucCisMJ1.ToolTipTitle"));
      // 
      // pgsCisMJ
      // 
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.Color.White;
      this.Name = "pgsCisMJ";
      this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
      this.Load += new System.EventHandler(this.pgsCisMJ_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabPageUdaje.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    public override void StartModul()
    {
      // The module is assigned before base.StartModul, so the base start runs with this module in
      // place.
      modulCiselnik = ModulASPESpravce.VratModulCiselnikMJ();
      base.StartModul();
      ucCisMJ1.SetPrava();
      PridejXGrid();
    }

    public override void StopModul()
    {
      base.StopModul();
      // The module is released only after the base stop, the reverse of the order in StartModul.
      ModulASPESpravce.UvolniModulCiselnikMJ();
    }

    protected override void SetXGridDS()
    {
      this.CisXGrid = modulCiselnik.VratICisXGrid("CiselnikMJXGrid");
      // A null or empty GridWhere leaves the grid's own condition unchanged.
      if (GridWhere != null && GridWhere != "")
        CisXGrid.GridWhere = GridWhere;

      xGrid.NastavArgumenty(CisXGrid, "CiselnikMJXGrid");
    }

    private void pgsCisMJ_Load(object sender, System.EventArgs e)
    {
      xGrid.NastavFiltr("znacka", "");
      xGrid.PouzijFiltry();
    }
  }
}
