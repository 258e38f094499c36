/*
 * Shows the KategDod code list on pgsCisBs. InitializeComponent puts a ucCisKategDod control on
 * the data tab, and the constructor links it as _ucBase outside the designer. StartModul borrows
 * the module from ModulASPESpravce, adds the grid and disables the print button, and StopModul
 * reverses this. SetXGridDS binds the grid to CiselnikKategDodXGrid2 and turns off grid updates.
 * pravoZobrazeniCis returns the Zobrazovat flag of U_Práva.
 */
using System.Windows.Forms;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Summary description for pgsCisKategDod.
	/// </summary>
	public class pgsCisKategDod : pgsCisBs
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private AspeClient.modulCiselniky.ucCis.ucCisKategDod ucCisKategDod;
		#region "Konstruktor a Dispose"
		public pgsCisKategDod()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			object c = this.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			if(c == null)
			{
				_ucBase = ucCisKategDod;
			}
		}
		#endregion "Konstruktor a Dispose"
		#region implementace abstraktnich
		public override void StartModul()
		{
			modulCiselnik = ModulASPESpravce.VratModulCiselnikKategDod();
			base.StartModul();
			PridejXGrid();
			this.tlbTisk.Enabled = false;
		}
		
		public override void StopModul()
		{
			// The base stops before the module is released, which is the reverse of the order used
			// in StartModul.
			base.StopModul();
			ModulASPESpravce.UvolniModulCiselnikKategDod();
		}
		
		protected override void SetXGridDS()
		{
			CisXGrid = modulCiselnik.VratICisXGrid("CiselnikKategDodXGrid2");
			if (GridWhere != null && GridWhere != "")
			{
				CisXGrid.GridWhere = GridWhere;
			}
			xGrid.NastavArgumenty(CisXGrid, "CiselnikKategDodXGrid2");
			// Set after NastavArgumenty, this switches off updates in the grid for this list,
			// unlike the JKSO and KZP pages.
			xGrid.grid.AllowUpdate = false;
		}
		#endregion

		#region "Metody"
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
		#endregion "Metody"
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisKategDod));
			this.ucCisKategDod = new AspeClient.modulCiselniky.ucCis.ucCisKategDod();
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
			this.tabPageUdaje.Controls.Add(this.ucCisKategDod);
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
			// ucCisKategDod
			// 
			resources.ApplyResources(this.ucCisKategDod, "ucCisKategDod");
			this.ucCisKategDod.Name = "ucCisKategDod";
			this.ucCisKategDod.ReadOnly = false;
			this.toolTip.SetToolTipTitle(this.ucCisKategDod, resources.GetString("ucCisKategDod.ToolTipTitle"));
			// 
			// pgsCisKategDod
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "pgsCisKategDod";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.tabControl1.ResumeLayout(false);
			this.tabPageUdaje.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Windows Form Designer generated code

        public bool pravoZobrazeniCis()
        {
            return this.U_Práva.Zobrazovat;
        }
        
    }
}
