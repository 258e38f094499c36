/*
 * Hosts the ucCisSPP1 editor control on a codebook page and ties it to the SPP codebook module
 * from the shared module manager. StartModul shares one module between page and control, then
 * loads groups and adds the detail grid. StopModul fetches the module again, runs the base stop,
 * and only then releases it.
 */
namespace AspeClient.modulCiselniky.pgs {
	/// <summary>
	///    PgsCisSPP - Popis p?edmětu šablony reprezentace řádku okna vizáže  modulu
	///    ciselnik
	/// </summary>
	public class pgsCisSPP : pgsCisBs {
		private System.ComponentModel.IContainer components = null;
		private AspeClient.modulCiselniky.ucCis.ucCisSPP ucCisSPP1;

		public pgsCisSPP() {
			InitializeComponent();
		}

		public override void StartModul() {
			_ucBase = ucCisSPP1;
			// Page and control get the same module instance before base.StartModul runs.
			modulCiselnik = ucCisSPP1.modulCiselnik = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSPP();
			base.StartModul();
			ucCisSPP1.NactiGRP();
			PridejXGrid();
			// Rows are identified by the single key "znacka".
			identifikaceVety = new string[] { "znacka" };
		}

		public override void StopModul() {
			modulCiselnik = ucCisSPP1.modulCiselnik = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSPP();
			base.StopModul();
			// Release comes after base.StopModul so the base still has a live module.
			AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSPP();
		}

		protected override void SetXGridDS() {
			//Called to set Detail Grid with right datasource or to cretae Detail Grid.
			CisXGrid = modulCiselnik.VratICisXGrid("CiselnikSPP2");
			// An empty or null filter leaves the grid's own GridWhere unchanged.
			if (this.GridWhere != null && this.GridWhere != "")
				CisXGrid.GridWhere = GridWhere;
			xGrid.NastavArgumenty(CisXGrid, "CiselnikSPP2");

		}
		/// <summary>
		///    Uvol?ní v?echny použité prost?edky.
		/// </summary>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Metoda vyžadovaná návrhá?em - nemodifikujte
		/// obsah této metody v editoru kódu.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisSPP));
			this.ucCisSPP1 = new AspeClient.modulCiselniky.ucCis.ucCisSPP();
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
			this.tabPageUdaje.Controls.Add(this.ucCisSPP1);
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
			resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
			this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
			// 
			// ucCisSPP1
			// 
			resources.ApplyResources(this.ucCisSPP1, "ucCisSPP1");
			this.ucCisSPP1.Name = "ucCisSPP1";
			this.ucCisSPP1.ReadOnly = false;
			this.toolTip.SetToolTipTitle(this.ucCisSPP1, resources.GetString("ucCisSPP1.ToolTipTitle"));
			// 
			// pgsCisSPP
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "pgsCisSPP";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.tabControl1.ResumeLayout(false);
			this.tabPageUdaje.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
