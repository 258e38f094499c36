/*
 * Shows the building classification code list on a page derived from pgsCisBs, with ucCisSKP1 as
 * its detail panel. StartModul takes the list module from ModulASPESpravce and stores it in
 * modulCiselnik, and StopModul hands it back. SetXGridDS builds the grid from modulCiselnik, so it
 * relies on StartModul having set that field first. On Load the page also makes the groups toolbar
 * button visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.modulCiselniky.ucCis;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
    public partial class pgsCisSKP : pgsCisBs
    {
        /// <summary>
        /// Builds the page for the building classification list. Its parts are opened through
        /// pgsCisSKPSeznam.
        /// </summary>
        public pgsCisSKP()
        {
            // Creates ucCisSKP1 and places it on tabPageUdaje, so the field is already set when
            // the check below binds it.
            InitializeComponent();
            // Binds the detail control only at run time, not in the designer.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = this.ucCisSKP1;
            }
        }
        /// <summary>
        /// Frees the designer container only when disposing, then always passes the call on to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucCisSKP1 = new AspeClient.modulCiselniky.ucCis.ucCisSKP();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel11
            // 
            this.errorProvider.SetIconAlignment(this.panel11, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.helpProvider.SetShowHelp(this.panel11, false);
            this.toolTip.SetToolTipTitle(this.panel11, "");
            // 
            // tabControl1
            // 
            this.errorProvider.SetIconAlignment(this.tabControl1, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.tabControl1.Location = new System.Drawing.Point(0, 43);
            this.helpProvider.SetShowHelp(this.tabControl1, false);
            this.tabControl1.Size = new System.Drawing.Size(552, 299);
            this.toolTip.SetToolTipTitle(this.tabControl1, "");
            // 
            // tabPageUdaje
            // 
            this.tabPageUdaje.Controls.Add(this.ucCisSKP1);
            this.errorProvider.SetIconAlignment(this.tabPageUdaje, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.helpProvider.SetShowHelp(this.tabPageUdaje, false);
            this.tabPageUdaje.Size = new System.Drawing.Size(544, 258);
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, "");
            // 
            // tabPageSeznam
            // 
            this.errorProvider.SetIconAlignment(this.tabPageSeznam, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.helpProvider.SetShowHelp(this.tabPageSeznam, false);
            this.toolTip.SetToolTipTitle(this.tabPageSeznam, "");
            // 
            // statusBar1
            // 
            this.errorProvider.SetIconAlignment(this.statusBar1, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.helpProvider.SetShowHelp(this.statusBar1, false);
            this.toolTip.SetToolTipTitle(this.statusBar1, "");
            // 
            // toolBarCisBs
            // 
            this.helpProvider.SetShowHelp(this.toolBarCisBs, false);
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, "");
            // 
            // ucCisSKP1
            // 
            this.ucCisSKP1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorProvider.SetIconAlignment(this.ucCisSKP1, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.ucCisSKP1.Location = new System.Drawing.Point(2, 2);
            this.ucCisSKP1.Name = "ucCisSKP1";
            this.ucCisSKP1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisSKP1, false);
            this.ucCisSKP1.Size = new System.Drawing.Size(540, 254);
            this.ucCisSKP1.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.ucCisSKP1, "");
            // 
            // pgsCisSKP
            // 
            this.BackColor = System.Drawing.Color.White;
            this.errorProvider.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.Name = "pgsCisSKP";
            this.helpProvider.SetShowHelp(this, false);
            this.toolTip.SetToolTipTitle(this, "");
            this.Load += new System.EventHandler(this.pgsCisSKP_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        //==========================================================================

        public override void StartModul()
        {
            // The list is opened before the base start-up and the grid set-up use it.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikSKP();
            base.StartModul();
            PridejXGrid();
        }

        public override void StopModul()
        {
            // The base shuts down before the shared list is released.
            base.StopModul();
            // Pairs with the VratModulCiselnikSKP call in StartModul.
            ModulASPESpravce.UvolniModulCiselnikSKP();
        }


        //==========================================================================

        protected override void SetXGridDS()
        {
            // Both calls here use the name "CiselnikIBRSKPXGrid"; keep them equal if either is
            // renamed.
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikIBRSKPXGrid");
            // A null or empty caller filter leaves the grid's own filter unchanged.
            if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;
            // Runs after the filter step, so the grid gets CisXGrid with any caller filter already
            // in place.
            xGrid.NastavArgumenty(CisXGrid, "CiselnikIBRSKPXGrid");
        }
        public AspeClient.modulCiselniky.ucCis.ucCisSKP ucCisSKP1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Shows the groups toolbar button on load. This page turns it on explicitly, so pages that
        /// do not may leave it hidden.
        /// </summary>
        private void pgsCisSKP_Load(object sender, EventArgs e)
        {
            tlbSkupiny.Visible = true;
        }

    }
}
