/*
 * Code-list page on the pgsCisBs base: a ucCisCZ_CPA control on the data tab, an XGrid list, and a
 * module fetched from ModulASPESpravce in StartModul and released in StopModul.
 */
namespace AspeClient.modulCiselniky.pgs
{
	using System.Windows.Forms;
	using static AspeClient.Tools.SdileneObjekty;
	using AspeClient.modulCiselniky.ucCis;
	using AspeServer.Interface;


	public class pgsCisCZ_CPA : AspeClient.modulCiselniky.pgs.pgsCisBs
	{

		private AspeClient.modulCiselniky.ucCis.ucCisCZ_CPA ucCisCZ_CPA1;
		private System.ComponentModel.IContainer components = null;

		public pgsCisCZ_CPA()
		{
			this.InitializeComponent();
			// Outside the designer no IDesignerHost service is found, so only at run time does the
			// base receive the control through _ucBase.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{   // V Designeru nenacitat pgsCis, spadne to
				_ucBase = ucCisCZ_CPA1;
			}
		} // end public


		protected override void Dispose( bool disposing)
		{
			if (disposing)
			{
				if (components != null)	components.Dispose();
			}
			base.Dispose( disposing);
		} // end protected

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisCZ_CPA));
			this.ucCisCZ_CPA1 = new AspeClient.modulCiselniky.ucCis.ucCisCZ_CPA();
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
			this.tabPageUdaje.Controls.Add(this.ucCisCZ_CPA1);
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
			// ucCisCZ_CPA1
			// 
			resources.ApplyResources(this.ucCisCZ_CPA1, "ucCisCZ_CPA1");
			this.errorProvider.SetIconAlignment(this.ucCisCZ_CPA1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisCZ_CPA1.IconAlignment"))));
			this.ucCisCZ_CPA1.Name = "ucCisCZ_CPA1";
			this.ucCisCZ_CPA1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisCZ_CPA1, ((bool)(resources.GetObject("ucCisCZ_CPA1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucCisCZ_CPA1, resources.GetString("ucCisCZ_CPA1.ToolTipTitle"));
			// 
			// pgsCisCZ_CPA
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "pgsCisCZ_CPA";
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

        #region override
		public override void StartModul()
		{
			// Set before base.StartModul, so this page's module is already in place when the base
			// start runs.
			modulCiselnik = ModulASPESpravce.VratModulCiselnikCZ_CPA();

			base.StartModul();

			this.PridejXGrid();
		} // end public void StartModul


		public override void StopModul()
		{
			base.StopModul();

			ModulASPESpravce.UvolniModulCiselnikCZ_CPA();
		} // end public

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikCZ_CPAXGrid");

            // The same grid name keys both the module lookup and the xGrid setup.
            xGrid.NastavArgumenty((Ixgrid)CisXGrid, "CiselnikCZ_CPAXGrid");
        } // end private void SetXGridDS

        #endregion override
	}
}
