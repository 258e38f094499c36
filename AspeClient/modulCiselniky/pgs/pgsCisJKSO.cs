/*
 * Hosts the JKSO code list as a page on the shared pgsCisBs base. The designer puts a ucCisJKSO
 * detail control on the data tab, and the constructor hands it to the base as _ucBase. StartModul
 * borrows the module from ModulASPESpravce and adds the grid, StopModul gives the module back, and
 * SetXGridDS binds the grid to the CiselnikJKSOXGrid source.
 */
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Summary description for pgsCisJKSO.
	/// </summary>
	public class pgsCisJKSO : pgsCisBs
	{
		private AspeClient.modulCiselniky.ucCis.ucCisJKSO ucCisJKSO1;
		private System.ComponentModel.IContainer components;
		#region Kontruktory a Dispose
		public pgsCisJKSO()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			object c = this.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			_ucBase = ucCisJKSO1;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Kontruktory
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisJKSO));
			this.ucCisJKSO1 = new AspeClient.modulCiselniky.ucCis.ucCisJKSO();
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
			this.tabPageUdaje.Controls.Add(this.ucCisJKSO1);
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
			// ucCisJKSO1
			// 
			resources.ApplyResources(this.ucCisJKSO1, "ucCisJKSO1");
			this.ucCisJKSO1.Name = "ucCisJKSO1";
			this.ucCisJKSO1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisJKSO1, ((bool)(resources.GetObject("ucCisJKSO1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucCisJKSO1, resources.GetString("ucCisJKSO1.ToolTipTitle"));
			// 
			// pgsCisJKSO
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "pgsCisJKSO";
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
		#region implementace abstraktnich
		public override void StartModul()
		{
			// Fetched first so that modulCiselnik is already set when base.StartModul and
			// PridejXGrid run.
			modulCiselnik = ModulASPESpravce.VratModulCiselnikJKSO();
			base.StartModul();
			PridejXGrid();
			this.tlbTisk.Enabled = false;
		}
		public override void StopModul()
		{
			base.StopModul();
			ModulASPESpravce.UvolniModulCiselnikJKSO();
		}
		protected override void SetXGridDS()
		{
			CisXGrid = modulCiselnik.VratICisXGrid("CiselnikJKSOXGrid");
			// The filter is copied only when GridWhere holds text; a null or empty value skips the
			// assignment.
			if (GridWhere != null && GridWhere != "")
			{
				CisXGrid.GridWhere = GridWhere;
			}
			xGrid.NastavArgumenty(CisXGrid, "CiselnikJKSOXGrid");
		}
		#endregion implementace abstraktnich
	}
}
