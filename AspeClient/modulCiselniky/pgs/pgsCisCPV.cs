/*
 * Hosts the ucCisCPV1 editor control on the details tab of a pgsCisBs page and wires it to the CPV
 * module from ModulASPESpravce. The constructor hands the control to the base class through
 * _ucBase. StartModul fetches the module, runs the base start, then adds the grid. StopModul
 * reverses that order. SetXGridDS loads the CiselnikCPVXGrid grid from the module and passes it to
 * xGrid.
 */
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using AspeClient.modulCiselniky.ucCis;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
    public partial class pgsCisCPV : pgsCisBs
    {
        public pgsCisCPV()
        {
            InitializeComponent();

            // GetService returns a designer host only on a design surface, so _ucBase stays unset
            // in the designer and is assigned only at run time.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = this.ucCisCPV1;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisCPV));
            this.ucCisCPV1 = new AspeClient.modulCiselniky.ucCis.ucCisCPV();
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
            this.tabPageUdaje.Controls.Add(this.ucCisCPV1);
            this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
            resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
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
            this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
            resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // ucCisCPV1
            // 
            resources.ApplyResources(this.ucCisCPV1, "ucCisCPV1");
            this.ucCisCPV1.Name = "ucCisCPV1";
            this.ucCisCPV1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisCPV1, ((bool)(resources.GetObject("ucCisCPV1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucCisCPV1, resources.GetString("ucCisCPV1.ToolTipTitle"));
            // 
            // pgsCisCPV
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "pgsCisCPV";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        //==========================================================================

        public override void StartModul()
        {
            // The module is fetched before the base start and PridejXGrid run.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikCPV();
            base.StartModul();
            PridejXGrid();
        }

        public override void StopModul()
        {
            base.StopModul();
            // The module is released after the base stop, the reverse of StartModul.
            ModulASPESpravce.UvolniModulCiselnikCPV();
        }


        //==========================================================================

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikCPVXGrid");
            // A null or empty GridWhere leaves the filter that the module's grid already has.
            if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;
            xGrid.NastavArgumenty(CisXGrid, "CiselnikCPVXGrid");
        }

        AspeClient.modulCiselniky.ucCis.ucCisCPV ucCisCPV1;
        private IContainer components;
    }
}
