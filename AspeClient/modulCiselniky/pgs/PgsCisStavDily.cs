/*
 * Hosts the ucCisStavDily editor on the data tab of the shared pgsCisBs code-list page and binds
 * its grid to one named grid definition. The constructor hands the editor to the base as _ucBase.
 * StartModul gets the module from ModulASPESpravce, runs the base start and adds the grid.
 * StopModul reverses this and releases the module last.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Summary description for pgsCisStavDily.
	/// </summary>
	public class pgsCisStavDily : pgsCisBs
	{
        private ucCis.ucCisStavDily ucCisStavDily1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pgsCisStavDily()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The editor becomes _ucBase only when no IDesignerHost service is found, so on a
            // design surface it stays unset.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                _ucBase = ucCisStavDily1;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources

                = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisStavDily));

            this.ucCisStavDily1 = new AspeClient.modulCiselniky.ucCis.ucCisStavDily();

            this.tabControl1.SuspendLayout();

            this.tabPageUdaje.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();

            this.SuspendLayout();

            resources.ApplyResources(this.panel11, "panel11");

            helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));

            toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));

            resources.ApplyResources(this.tabControl1, "tabControl1");

            helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));

            toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));

            this.tabPageUdaje.Controls.Add(this.ucCisStavDily1);

            helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));

            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");

            toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));

            helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));

            resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");

            toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));

            resources.ApplyResources(this.statusBar1, "statusBar1");

            helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));

            toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));

            resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");

            helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));

            toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));

            resources.ApplyResources(this.ucCisStavDily1, "ucCisStavDily1");

            this.ucCisStavDily1.Name = "ucCisStavDily1";

            this.ucCisStavDily1.ReadOnly = false;

            helpProvider.SetShowHelp(this.ucCisStavDily1, ((bool)(resources.GetObject("ucCisStavDily1.ShowHelp"))));

            toolTip.SetToolTipTitle(this.ucCisStavDily1, resources.GetString("ucCisStavDily1.ToolTipTitle"));

            this.BackColor = System.Drawing.Color.White;

            this.Name = "pgsCisStavDily";

            resources.ApplyResources(this, "$this");

            helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));

            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));

            this.tabControl1.ResumeLayout(false);

            this.tabPageUdaje.ResumeLayout(false);

            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();

            this.ResumeLayout(false);

            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Volá se při startu modulu pro jeho inicializaci.
        /// </summary>
        public override void StartModul()
        {
            // Set first because SetXGridDS reads modulCiselnik to fetch the grid.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikStavDily();

            base.StartModul();
            PridejXGrid();
        }

        /// <summary>
        /// Volá se při ukončení modulu pro případné uklizení místa.
        /// </summary>
        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikStavDily();
        }


        protected override void SetXGridDS()
        {
            // The same key string goes to both VratICisXGrid and NastavArgumenty, so changing one
            // without the other leaves them mismatched.
            this.CisXGrid = this.modulCiselnik.VratICisXGrid("CiselnikStavDilyXGrid060307");

            // predani omezeni dotazu pro XGrid
            if (GridWhere != null && GridWhere != "")
            {
                this.CisXGrid.GridWhere = this.GridWhere;
            }

            xGrid.NastavArgumenty(this.CisXGrid, "CiselnikStavDilyXGrid060307");
        }
	}
}
