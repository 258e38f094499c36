/*
 * Shows one item list, filtered to the code passed to the constructor, in a pgsCisBs page with a
 * ucCisSKPSeznam editor on its details tab. The code is stored in k_skp, passed to the editor
 * control when it is built, and added to every grid filter. StartModul and StopModul get and
 * release the SKP list module around the base start and stop.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.modulCiselniky.ucCis;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
    public partial class pgsCisSKPSeznam : pgsCisBs
    {

        public pgsCisSKPSeznam(int kod)
        {
            // This must come before InitializeComponent, which passes k_skp to the ucCisSKPSeznam
            // constructor. If the order were swapped, the control would get the field's initial
            // -1.
            k_skp = kod;
            InitializeComponent();
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = this.ucCisSKPSeznam1;
            }

            }
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release its own parts.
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
            this.ucCisSKPSeznam1 = new AspeClient.modulCiselniky.ucCis.ucCisSKPSeznam(k_skp);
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
            this.tabPageUdaje.Controls.Add(this.ucCisSKPSeznam1);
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
            // ucCisSKPSeznam1
            // 
            this.ucCisSKPSeznam1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorProvider.SetIconAlignment(this.ucCisSKPSeznam1, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.ucCisSKPSeznam1.Location = new System.Drawing.Point(2, 2);
            this.ucCisSKPSeznam1.Name = "ucCisSKPSeznam1";
            this.ucCisSKPSeznam1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisSKPSeznam1, false);
            this.ucCisSKPSeznam1.Size = new System.Drawing.Size(540, 254);
            this.ucCisSKPSeznam1.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.ucCisSKPSeznam1, "");
            // 
            // pgsCisSKPSeznam
            // 
            this.BackColor = System.Drawing.Color.White;
            this.errorProvider.SetIconAlignment(this, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.Name = "pgsCisSKPSeznam";
            this.helpProvider.SetShowHelp(this, false);
            this.toolTip.SetToolTipTitle(this, "");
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
            modulCiselnik = ModulASPESpravce.VratModulCiselnikSKPSeznam();
            base.StartModul();
            PridejXGrid();
        }

        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikSKPSeznam();
        }


        //==========================================================================

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikIBRSKPSeznamXGrid");
            // The code filter is always applied. With GridWhere "x = 1" and k_skp 5, the filter
            // becomes "x = 1 and c_skp_casti.k_skp = 5". With an empty GridWhere, it is only
            // "c_skp_casti.k_skp = 5".
            if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere + " and c_skp_casti.k_skp = " + k_skp;
            else
                CisXGrid.GridWhere = "c_skp_casti.k_skp = " + k_skp;
            xGrid.NastavArgumenty(CisXGrid, "CiselnikIBRSKPSeznamXGrid");
        }
        public AspeClient.modulCiselniky.ucCis.ucCisSKPSeznam ucCisSKPSeznam1;

        /// <summary>
        /// The -1 default holds only until the constructor overwrites it.
        /// </summary>
        private int k_skp = -1;
        private System.ComponentModel.IContainer components;

    }
}
