/*
 * Icon code-list page on the pgsCisBs base, using a ucCisIkony control on the data tab and a
 * normal grid filled by NaplnTabulku rather than an XGrid. StartModul fetches the module, starts
 * the base, adds the grid and disables printing; StopModul redisplays the current record and
 * releases the module.
 */
namespace AspeClient.modulCiselniky.pgs
{
	using System.Windows.Forms;
	using static AspeClient.Tools.SdileneObjekty;
	using AspeClient.modulCiselniky.ucCis;

	public class pgsCisIkony : AspeClient.modulCiselniky.pgs.pgsCisBs
	{
		public ucCisIkony ucCisIkony1;
		private System.ComponentModel.IContainer components = null;

		public pgsCisIkony()
		{
			this.InitializeComponent();
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{   // V Designeru nenacitat pgsCis, spadne to
				_ucBase = ucCisIkony1;
			}
		} // end public


		protected override void Dispose( bool disposing )
		{	// Clean up any resources being used.
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		} // end protected


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisIkony));
			this.ucCisIkony1 = new AspeClient.modulCiselniky.ucCis.ucCisIkony();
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
			this.tabPageUdaje.Controls.Add(this.ucCisIkony1);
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
			// ucCisIkony1
			// 
			resources.ApplyResources(this.ucCisIkony1, "ucCisIkony1");
			this.ucCisIkony1.Name = "ucCisIkony1";
			this.ucCisIkony1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisIkony1, ((bool)(resources.GetObject("ucCisIkony1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucCisIkony1, resources.GetString("ucCisIkony1.ToolTipTitle"));
			// 
			// pgsCisIkony
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "pgsCisIkony";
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
        /*  ***************************  
         * 
         * ###  override metody  ###*
         * 
         * ***************************  */
        public override void StartModul()
		{
			modulCiselnik = ModulASPESpravce.VratModulCiselnikIkony();

			base.StartModul();
			PridejNormGrid();

			// Set after the base start and grid setup, leaving the print button off for this page.
			tlbTisk.Enabled = false;		
		}// end public void StartModul()


		public override void StopModul()
		{
			this.ucCisIkony1.ZobrazVetu(this.ucCisIkony1.KodVety, false);

			ModulASPESpravce.UvolniModulCiselnikIkony();
		}// end public void StopModul()

		protected override void NaplnTabulku()
		{
			string strSymbol = StringResource.GetString("strSymbol");
			string strName = StringResource.GetString("strName");

			// Requests columns kod, bitmapa, znacka and nazev, the last two aliased with localized
			// captions; e.g. if strSymbol reads Symbol, the third entry becomes "znacka as
			// Symbol".
			base.NaplnTabulku(new string[]{"kod", "bitmapa", "znacka as " + strSymbol, "nazev as " + strName});
		}
        #endregion override
	}
}
