
/*
 * Shows the KZP code list on pgsCisBs, with a ucCisKZP control on the data tab that serves as the
 * base's _ucBase outside the designer. StartModul takes the module from ModulASPESpravce before
 * the base start and the grid setup. StopModul stops the base and then releases the module.
 * SetXGridDS fills the grid from CiselnikKZPXGrid and applies GridWhere when it is set.
 */
namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Summary description for pgsCisKZP.
	/// </summary>
	public class pgsCisKZP : pgsCisBs
	{
		private AspeClient.modulCiselniky.ucCis.ucCisKZP ucCisKZP1;
		private System.ComponentModel.IContainer components;
		#region Konstruktory a Dispose
		public pgsCisKZP()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			object c = this.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			// GetService finds an IDesignerHost only while the page is sited in a designer, so the
			// control is linked only at run time.
			if(c == null)
			{
				_ucBase = ucCisKZP1;
			}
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
		#endregion Konstruktory

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisKZP));
            this.ucCisKZP1 = new AspeClient.modulCiselniky.ucCis.ucCisKZP();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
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
            this.tabPageUdaje.Controls.Add(this.ucCisKZP1);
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
            // ucCisKZP1
            // 
            resources.ApplyResources(this.ucCisKZP1, "ucCisKZP1");
            this.ucCisKZP1.Name = "ucCisKZP1";
            this.ucCisKZP1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisKZP1, ((bool)(resources.GetObject("ucCisKZP1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucCisKZP1, resources.GetString("ucCisKZP1.ToolTipTitle"));
            // 
            // pgsCisKZP
            // 
            this.Name = "pgsCisKZP";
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
			modulCiselnik = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikKZP();
			base.StartModul();
			PridejXGrid();
			this.tlbTisk.Enabled = false;
		}

		public override void StopModul()
		{
			base.StopModul();
			AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKZP();
		}
		
		protected override void SetXGridDS()
		{
			CisXGrid = modulCiselnik.VratICisXGrid("CiselnikKZPXGrid");
			if (GridWhere != null && GridWhere != "")
			{
				CisXGrid.GridWhere = GridWhere;
			}
			xGrid.NastavArgumenty(CisXGrid, "CiselnikKZPXGrid");
		}
		#endregion implementace abstraktnich    
	}
}
