/*
 * Builds the same list-and-detail screen on pgsCisBs, with ucCisOdpady1 on the detail tab, handed
 * to the base only at run time. StartModul gets the module before the base starts, adds the grid
 * and turns printing off. StopModul releases the module after the base stops. SetXGridDS takes the
 * grid source from the module and passes any filter to it before binding.
 */
#region

using AspeClient.modulCiselniky.ucCis;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;

#endregion

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Summary description for pgsCisOdpady.
    /// </summary>
    public class pgsCisOdpady : pgsCisBs
    {
        private ucCisOdpady ucCisOdpady1;
        private System.ComponentModel.IContainer components;

        public pgsCisOdpady()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            if (GetService(typeof (System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = ucCisOdpady1;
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
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (pgsCisOdpady));
            ucCisOdpady1 = new ucCisOdpady();
            tabControl1.SuspendLayout();
            tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // panel11
            // 
            resources.ApplyResources(panel11, "panel11");
            helpProvider.SetShowHelp(panel11, ((bool) (resources.GetObject("panel11.ShowHelp"))));
            toolTip.SetToolTipTitle(panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            helpProvider.SetShowHelp(tabControl1, ((bool) (resources.GetObject("tabControl1.ShowHelp"))));
            toolTip.SetToolTipTitle(tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPageUdaje
            // 
            tabPageUdaje.Controls.Add(ucCisOdpady1);
            helpProvider.SetShowHelp(tabPageUdaje, ((bool) (resources.GetObject("tabPageUdaje.ShowHelp"))));
            resources.ApplyResources(tabPageUdaje, "tabPageUdaje");
            toolTip.SetToolTipTitle(tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            helpProvider.SetShowHelp(tabPageSeznam, ((bool) (resources.GetObject("tabPageSeznam.ShowHelp"))));
            resources.ApplyResources(tabPageSeznam, "tabPageSeznam");
            toolTip.SetToolTipTitle(tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            // 
            // statusBar1
            // 
            resources.ApplyResources(statusBar1, "statusBar1");
            helpProvider.SetShowHelp(statusBar1, ((bool) (resources.GetObject("statusBar1.ShowHelp"))));
            toolTip.SetToolTipTitle(statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            // 
            // toolBarCisBs
            // 
            helpProvider.SetShowHelp(toolBarCisBs, ((bool) (resources.GetObject("toolBarCisBs.ShowHelp"))));
            resources.ApplyResources(toolBarCisBs, "toolBarCisBs");
            toolTip.SetToolTipTitle(toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // ucCisOdpady1
            // 
            resources.ApplyResources(ucCisOdpady1, "ucCisOdpady1");
            ucCisOdpady1.Name = "ucCisOdpady1";
            ucCisOdpady1.ReadOnly = false;
            helpProvider.SetShowHelp(ucCisOdpady1, ((bool) (resources.GetObject("ucCisOdpady1.ShowHelp"))));
            toolTip.SetToolTipTitle(ucCisOdpady1, resources.GetString("ucCisOdpady1.ToolTipTitle"));
            // 
            // pgsCisOdpady
            // 
            BackColor = System.Drawing.Color.White;
            Name = "pgsCisOdpady";
            helpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            tabControl1.ResumeLayout(false);
            tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikOdpady();
            base.StartModul();
            PridejXGrid();
            // This runs after base.StartModul, so any state the base gives tlbTisk is overridden
            // here.
            tlbTisk.Enabled = false;
        }

        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikOdpady();
        }

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikOdpadyXGrid");
            // A null or empty GridWhere leaves the source's own filter unchanged. Otherwise it is
            // copied before NastavArgumenty binds the grid, so the binding uses it.
            if ((GridWhere != null) && (GridWhere != ""))
            {
                CisXGrid.GridWhere = GridWhere;
            }
            xGrid.NastavArgumenty(CisXGrid, "CiselnikOdpadyXGrid");
        }
    }
}
