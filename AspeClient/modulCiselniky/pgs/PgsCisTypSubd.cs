/*
 * Hosts the ucCisTypSubd editor on the data tab of the pgsCisBs code-list page and ties its grid
 * to a named grid definition from the module that ModulASPESpravce returns. Construction builds
 * the controls and passes the editor to the base. StartModul gets the module before running the
 * base start and adding the grid, then clears identifikaceVety. StopModul releases the module
 * after the base stop.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
    #region Deklarace třídy
    /// <summary>
    /// Spustitelná výkonná jednotka ciselnikTypySubd.
    /// </summary>
    public class pgsCisTypSubd : pgsCisBs
    {
        private ucCis.ucCisTypSubd ucCisTypSubd1;
        private System.ComponentModel.IContainer components;

        #endregion
        #region Konstruktory a destruktory

        public pgsCisTypSubd()
        {
            InitializeComponent();

            // Skipped when an IDesignerHost service answers, so _ucBase stays unset on a design
            // surface.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                _ucBase = ucCisTypSubd1;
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
        #endregion

        #region Start and stop

        /// <summary>
        /// Volá se při startu modulu pro jeho inicializaci.
        /// </summary>
        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikTypySubd();

            base.StartModul();
            PridejXGrid();
            // Reset to a zero-length array, not null, after the base start and the grid setup have
            // run.
            identifikaceVety = new String[0];
        }

        /// <summary>
        /// Volá se při ukončení modulu pro případné uklizení místa.
        /// </summary>
        public override void StopModul()
        {
            base.StopModul();
            // Released only after base.StopModul returns, so the base stop still runs while the
            // module is held.
            ModulASPESpravce.UvolniModulCiselnikTypySubd();
        }

        #endregion
        #region Další metody
        protected override void SetXGridDS()
        {
            this.CisXGrid = this.modulCiselnik.VratICisXGrid("CiselnikTypySubdXGrid14092017a");

            // omezeni dat
            if (GridWhere != null && GridWhere != "")
            {
                // Reached only when GridWhere is not empty; a null or "" value leaves the grid's
                // filter as returned.
                this.CisXGrid.GridWhere = this.GridWhere;
            }

            xGrid.NastavArgumenty(this.CisXGrid, "CiselnikTypySubdXGrid14092017a");
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisTypSubd));
            this.ucCisTypSubd1 = new AspeClient.modulCiselniky.ucCis.ucCisTypSubd();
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
            // 
            // tabPageUdaje
            // 
            this.tabPageUdaje.Controls.Add(this.ucCisTypSubd1);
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
            // ucCisTypSubd1
            // 
            resources.ApplyResources(this.ucCisTypSubd1, "ucCisTypSubd1");
            this.ucCisTypSubd1.Name = "ucCisTypSubd1";
            this.ucCisTypSubd1.ReadOnly = false;
            helpProvider.SetShowHelp(this.ucCisTypSubd1, ((bool)(resources.GetObject("ucCisTypSubd1.ShowHelp"))));
            toolTip.SetToolTipTitle(this.ucCisTypSubd1, resources.GetString("ucCisTypSubd1.ToolTipTitle"));
            // 
            // pgsCisTypSubd
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "pgsCisTypSubd";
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
    }
}
