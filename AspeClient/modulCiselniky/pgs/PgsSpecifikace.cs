/*
 * Hosts the ucSpecifikace editor on the data tab of the pgsCisBs code-list page and binds the list
 * grid to the CiselnikSpecifikaceXGrid definition. It also fills the editor with linked rows each
 * time the data tab is opened. StartModul gets the module from ModulASPESpravce, runs the base
 * start, adds the grid, clears identifikaceVety and disables the print button. StopModul releases
 * the module after the base stop. Switching tabs triggers tabControl1_SelectionChanged, which
 * queries by the current KodVety through the same module.
 */
using System;
using System.Drawing;
using System.Data;

using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
    #region Deklarace třídy
    /// <summary>
    /// Spustitelná výkonná jednotka ciselnikSpecifikace.
    /// </summary>
    public class pgsSpecifikace : pgsCisBs
    {
        private ucCis.ucSpecifikace ucSpecifikace1;
        private System.ComponentModel.Container components;

        #endregion
       
        #region Konstruktory a destruktory

        public pgsSpecifikace()
        {
            InitializeComponent();

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                _ucBase = ucSpecifikace1;
        }

        /// <summary>
        /// Uvolní použité prostředky./
        /// </summary>
        /// <param name="disposing">Hodnota true v případě, že jsou prostředky spravovány v kódu.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsSpecifikace));
            this.ucSpecifikace1 = new AspeClient.modulCiselniky.ucCis.ucSpecifikace();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
            // 
            // tabPageUdaje
            // 
            this.tabPageUdaje.Controls.Add(this.ucSpecifikace1);
            helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
            toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
            resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
            toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
            toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            // 
            // toolBarCisBs
            // 
            resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
            helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
            toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // ucSpecifikace1
            // 
            resources.ApplyResources(this.ucSpecifikace1, "ucSpecifikace1");
            this.ucSpecifikace1.Name = "ucSpecifikace1";
            this.ucSpecifikace1.ReadOnly = false;
            helpProvider.SetShowHelp(this.ucSpecifikace1, ((bool)(resources.GetObject("ucSpecifikace1.ShowHelp"))));
            toolTip.SetToolTipTitle(this.ucSpecifikace1, resources.GetString("ucSpecifikace1.ToolTipTitle"));
            // 
            // pgsSpecifikace
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "pgsSpecifikace";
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
		#endregion

		#region Start and stop

        /// <summary>
        /// Volá se při startu modulu pro jeho inicializaci.
        /// </summary>
        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikSpecifikace();

            base.StartModul();
            PridejXGrid();
            identifikaceVety = new String[0];

            // Disabled after the base start, so this setting overrides whatever state the base
            // start left on the button.
            this.tlbTisk.Enabled = false;
            
		}

        /// <summary>
        /// Volá se při ukončení modulu pro případné uklizení místa.
        /// </summary>
        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikSpecifikace();
        }
		 
		#endregion
        #region Další metody
        protected override void SetXGridDS()
        {
            this.CisXGrid = this.modulCiselnik.VratICisXGrid("CiselnikSpecifikaceXGrid");

            // omezeni dat
            if (GridWhere != null && GridWhere != "")
            {
                this.CisXGrid.GridWhere = this.GridWhere;
            }

            xGrid.NastavArgumenty(this.CisXGrid, "CiselnikSpecifikaceXGrid");
        }
        private void NactiData()
        {
            // Lists the rows of d_vazby_spec_predpis whose k_specifikace equals KodVety; the left
            // join keeps rows with no matching c_mj unit and gives them a null znacka.
            string cmd = " select p.kod,p.polozka,m.znacka,p.specifikace,p.koeficient,p.razitko " +
                         " from d_vazby_spec_predpis p " +
                         " left join c_mj m on m.kod = p.k_mj " +
                         " where p.k_specifikace = " + KodVety;

            DataSet ds = modulCiselnik.ProvedPrikazVracejiciData(cmd);
            // Only the first result table is passed to the editor.
            this.ucSpecifikace1.InitFlex(ds.Tables[0]);
        }
        #endregion

        private void tabControl1_SelectionChanged(object sender, EventArgs e)
        {
            // The data is reloaded on every switch to the data tab, so the editor shows the rows
            // of whichever record KodVety names at that moment.
            if (this.tabControl1.SelectedTab == this.tabPageUdaje)
            {
                NactiData();
            }
        }

	}
}
