/*
 * Phase code-list page on the pgsCisBs base that shows its rows in an XGrid, optionally narrowed
 * by GridWhere. StartModul fetches the module, starts the base, adds the grid and clears
 * identifikaceVety; StopModul releases the module after the base stop. Saving goes through
 * UpdateVety, which rejects an empty or already listed mark before the base save runs.
 */
namespace AspeClient.modulCiselniky.pgs
{
    using AspeClient.modulCiselniky.ucCis;
    using static AspeClient.Tools.SdileneObjekty;
    using AspeServer.Interface;
    using System.Windows.Forms;
    using System;

	public class pgsCisFazovaniOPD : AspeClient.modulCiselniky.pgs.pgsCisBs
	{

		private AspeClient.modulCiselniky.ucCis.ucCisFazovaniOPD ucCisFazovaniOPD1;
		private System.ComponentModel.IContainer components = null;

		public pgsCisFazovaniOPD()
		{
			this.InitializeComponent();
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{   // V Designeru nenacitat pgsCis, spadne to
				_ucBase = ucCisFazovaniOPD1;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisFazovaniOPD));
			this.ucCisFazovaniOPD1 = new AspeClient.modulCiselniky.ucCis.ucCisFazovaniOPD();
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
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			this.tabControl1.Controls.SetChildIndex(this.tabPageSeznam, 0);
			this.tabControl1.Controls.SetChildIndex(this.tabPageUdaje, 0);
			// 
			// tabPageUdaje
			// 
			this.tabPageUdaje.Controls.Add(this.ucCisFazovaniOPD1);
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
			this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
			resources.ApplyResources(this.statusBar1, "statusBar1");
			this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
			// 
			// toolBarCisBs
			// 
			this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
			resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
			this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
			// 
			// ucCisFazovaniOPD1
			// 
			resources.ApplyResources(this.ucCisFazovaniOPD1, "ucCisFazovaniOPD1");
			this.ucCisFazovaniOPD1.Name = "ucCisFazovaniOPD1";
			this.ucCisFazovaniOPD1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisFazovaniOPD1, ((bool)(resources.GetObject("ucCisFazovaniOPD1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.ucCisFazovaniOPD1, resources.GetString("ucCisFazovaniOPD1.ToolTipTitle"));
			// 
			// pgsCisFazovaniOPD
			// 
			this.Name = "pgsCisFazovaniOPD";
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
			modulCiselnik = ModulASPESpravce.VratModulCiselnikFazovaniOPD();
			base.StartModul();
			PridejXGrid();			

			// Replaced with an empty array only after the base start and grid setup have run.
			identifikaceVety = new string[0];			
		} // end public void StartModul


		public override void StopModul()
		{
			base.StopModul();

			ModulASPESpravce.UvolniModulCiselnikFazeOPD();
		} // end public void StopModul

		/// <summary>
		/// Empty override: the base table fill is not run here, and rows come from the XGrid set up
		/// in SetXGridDS.
		/// </summary>
		protected override void NaplnTabulku()
		{
		}

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikFazeOPDXGrid");
            // A null or empty GridWhere leaves the grid's own filter unchanged.
            if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;

            xGrid.NastavArgumenty((Ixgrid)CisXGrid, "CiselnikFazeOPDXGrid");
        } // end private void SetXGridDS

        protected override void UpdateVety()
        {
            // The mark is trimmed, and single quotes are doubled so the DataTable.Select filter
            // stays valid. A duplicate is judged only against rows already loaded in the grid.
            // A record that keeps its loaded mark is not judged against its own grid row.
            bool puvodniZnacka = ucCisFazovaniOPD1.Row0.HasVersion(System.Data.DataRowVersion.Original) &&
                (ucCisFazovaniOPD1.Row0["znacka", System.Data.DataRowVersion.Original].ToString().Trim() == ucCisFazovaniOPD1.Row0["znacka"].ToString().Trim());
            // Example: a new record with mark " A1 " is checked as "A1"; if a loaded row already
            // has c_faze_opd_znacka "A1", the message is shown and base.UpdateVety is skipped, so
            // nothing is saved. An all-blank mark is refused the same way.
            if ((ucCisFazovaniOPD1.Row0["znacka"].ToString().Trim() == string.Empty) ||
                (!puvodniZnacka && xGrid.DataSet.Tables[0].Select("c_faze_opd_znacka = '" + ucCisFazovaniOPD1.Row0["znacka"].ToString().Trim().Replace("'", "''") + "'").Length > 0))
                MessageBox.Show(StringResource.GetString("strNeniMozneZalozitFraziSPrazZnackou"));
            else
                base.UpdateVety();
        } // end protected void UpdateVety
        #endregion override
	}
}
