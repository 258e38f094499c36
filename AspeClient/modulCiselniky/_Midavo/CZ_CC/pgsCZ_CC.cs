/*
 * Windows Forms codelist page that places the ucCZ_CC editor control in its data tab and wires its
 * grid through the base page. At runtime the constructor builds the controls and hands the editor
 * to the base as _ucBase. StartModul fetches the module from ModulASPESpravce, then runs base
 * startup and adds the grid, and StopModul releases the module.
 */
using System.Windows.Forms;



using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky._Midavo.CZ_CC
{
    public class pgsCZ_CC : pgsCisBs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ucCZ_CC ucCzCc;

        public pgsCZ_CC(): base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Checks both the designer host service and the LicenseManager usage mode, so _ucBase
            // is assigned only outside the designer.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null &&
                System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
                _ucBase = ucCzCc;
        }

        public override void StartModul()
        {
            // Assigned before base.StartModul runs, and SetXGridDS reads it.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikCZCC(); 

            base.StartModul();
            PridejXGrid();
        }

        public override void StopModul()
        {
            // Only releases the module and does not call the base StopModul.
            ModulASPESpravce.UvolniModulCiselnikCZCC();
        }

        protected override void SetXGridDS()
        {
            // The same key string selects the grid on the module and is passed along with it to
            // xGrid.
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikCZCCXGrid16052017b");

            xGrid.NastavArgumenty(CisXGrid, "CiselnikCZCCXGrid16052017b");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.ucCzCc = new AspeClient.modulCiselniky._Midavo.CZ_CC.ucCZ_CC();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel11
            // 
            this.toolTip.SetToolTipTitle(this.panel11, "");
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(0, 35);
            this.helpProvider.SetShowHelp(this.tabControl1, false);
            this.tabControl1.Size = new System.Drawing.Size(552, 307);
            this.toolTip.SetToolTipTitle(this.tabControl1, "");
            // 
            // tabPageUdaje
            // 
            this.tabPageUdaje.Controls.Add(this.ucCzCc);
            this.helpProvider.SetShowHelp(this.tabPageUdaje, false);
            this.tabPageUdaje.Size = new System.Drawing.Size(544, 266);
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
            this.helpProvider.SetShowHelp(this.statusBar1, false);
            this.toolTip.SetToolTipTitle(this.statusBar1, "");
            // 
            // toolBarCisBs
            // 
            this.helpProvider.SetShowHelp(this.toolBarCisBs, false);
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, "");
            // 
            // ucCzCc
            // 
            this.ucCzCc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCzCc.Location = new System.Drawing.Point(2, 2);
            this.ucCzCc.Name = "ucCzCc";
            this.ucCzCc.ReadOnly = false;
            this.ucCzCc.Size = new System.Drawing.Size(540, 262);
            this.ucCzCc.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.ucCzCc, "");
            // 
            // pgsCZ_CC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "pgsCZ_CC";
            this.helpProvider.SetShowHelp(this, false);
            this.toolTip.SetToolTipTitle(this, "");
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
