/*
 * Shows a list of work groups as a page derived from pgsCisBs, with ucCisSkupinyZBV1 as its detail
 * panel. StartModul takes the list module from ModulASPESpravce into modulCiselnik, runs the base
 * start-up, adds the grid and then turns printing off. SetXGridDS builds the grid from that module
 * under the name "CiselnikSkupinyZBVXGrid" and then stops edits in it. StopModul hands the module
 * back, and pravoZobrazeniCis gives the caller the user's view right.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.modulCiselniky.ucCis;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
    public partial class pgsCisSkupinyZBV : pgsCisBs
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds a read-only page for a list of work groups.
        /// </summary>
        public pgsCisSkupinyZBV()
        {
            InitializeComponent();
            // Binds the detail control only at run time, not in the designer.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = this.ucCisSkupinyZBV1;
            }
        }

        //==========================================================================

        public override void StartModul()
        {
            // The list is opened before the base start-up and the grid set-up use it.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikSkupinyZBV();
            base.StartModul();
            PridejXGrid();
            // Printing is disabled after base.StartModul, so this setting is the one that stays.
            tlbTisk.Enabled = false;
        }

        public override void StopModul()
        {
            // The base shuts down before the shared list is released.
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikSkupinyZBV();
        }


        //==========================================================================

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikSkupinyZBVXGrid");
            // A caller filter replaces the grid's own filter outright and is not combined with it.
            if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;
            xGrid.NastavArgumenty(CisXGrid, "CiselnikSkupinyZBVXGrid");
            // Set after NastavArgumenty so that the grid stays read-only once its arguments are
            // applied.
            xGrid.grid.AllowUpdate = false;
        }        
        
        /// <summary>
        /// Reports whether the current user may view this list.
        /// </summary>
        public bool pravoZobrazeniCis()
        {
            // Reads Zobrazovat at each call, so a change in the user's rights shows at the next
            // call.
            return U_Práva.Zobrazovat;
        }

        #region Vytvořeno návrhářem

        private AspeClient.modulCiselniky.ucCis.ucCisSkupinyZBV ucCisSkupinyZBV1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Docks ucCisSkupinyZBV1 to fill tabPageUdaje and sizes the inherited toolbar, tabs and
        /// status bar for a 445 by 384 page, with layout suspended until all are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucCisSkupinyZBV1 = new AspeClient.modulCiselniky.ucCis.ucCisSkupinyZBV();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel11
            // 
            this.panel11.Location = new System.Drawing.Point(0, 362);
            this.panel11.Size = new System.Drawing.Size(445, 0);
            this.toolTip.SetToolTipTitle(this.panel11, "");
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(0, 35);
            this.helpProvider.SetShowHelp(this.tabControl1, false);
            this.tabControl1.Size = new System.Drawing.Size(445, 327);
            this.toolTip.SetToolTipTitle(this.tabControl1, "");
            // 
            // tabPageUdaje
            // 
            this.tabPageUdaje.Controls.Add(this.ucCisSkupinyZBV1);
            this.helpProvider.SetShowHelp(this.tabPageUdaje, false);
            this.tabPageUdaje.Size = new System.Drawing.Size(437, 286);
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, "");
            // 
            // tabPageSeznam
            // 
            this.helpProvider.SetShowHelp(this.tabPageSeznam, false);
            this.tabPageSeznam.Size = new System.Drawing.Size(544, 266);
            this.toolTip.SetToolTipTitle(this.tabPageSeznam, "");
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 362);
            this.helpProvider.SetShowHelp(this.statusBar1, false);
            this.statusBar1.Size = new System.Drawing.Size(445, 22);
            this.toolTip.SetToolTipTitle(this.statusBar1, "");
            // 
            // toolBarCisBs
            // 
            this.helpProvider.SetShowHelp(this.toolBarCisBs, false);
            this.toolBarCisBs.Size = new System.Drawing.Size(445, 35);
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, "");
            // 
            // ucCisSkupinyZBV1
            // 
            this.ucCisSkupinyZBV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCisSkupinyZBV1.Location = new System.Drawing.Point(2, 2);
            this.ucCisSkupinyZBV1.Name = "ucCisSkupinyZBV1";
            this.ucCisSkupinyZBV1.Size = new System.Drawing.Size(433, 282);
            this.ucCisSkupinyZBV1.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.ucCisSkupinyZBV1, "");
            // 
            // pgsCisSkupinyZBV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pgsCisSkupinyZBV";
            this.helpProvider.SetShowHelp(this, false);
            this.Size = new System.Drawing.Size(445, 384);
            this.toolTip.SetToolTipTitle(this, "");
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
