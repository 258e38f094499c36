/*
 * Builds a list-and-detail screen on pgsCisBs, with ucCisMarzeRabat1 placed on the detail tab.
 * StartModul gets a module from ModulASPESpravce, adds a grid and names the columns that identify
 * a row. SetXGridDS binds the grid to a source from that module, then UpravXGrid formats it. After
 * the base saves a row, UpdateVety asks the module for a bulk rabat update. Rabat and Popis read
 * the grid's current row.
 */
#region

using System;
using AspeClient.modulCiselniky.ucCis;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;

#endregion

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Summary description for pgsCisMarzeRabat.
    /// </summary>
    public class pgsCisMarzeRabat : pgsCisBs
    {
        protected ucCisMarzeRabat ucCisMarzeRabat1;
        private System.ComponentModel.IContainer components;

        public pgsCisMarzeRabat()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Only at run time, when there is no designer host, is the detail control given to the
            // base as _ucBase.
            if (GetService(typeof (System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = ucCisMarzeRabat1;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (pgsCisMarzeRabat));
            ucCisMarzeRabat1 = new ucCisMarzeRabat();
            tabControl1.SuspendLayout();
            tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // panel11
            // 
            resources.ApplyResources(panel11, "panel11");
            toolTip.SetToolTipTitle(panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            helpProvider.SetShowHelp(tabControl1, ((bool) (resources.GetObject("tabControl1.ShowHelp"))));
            toolTip.SetToolTipTitle(tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPageUdaje
            // 
            tabPageUdaje.Controls.Add(ucCisMarzeRabat1);
            helpProvider.SetShowHelp(tabPageUdaje, ((bool) (resources.GetObject("tabPageUdaje.ShowHelp"))));
            resources.ApplyResources(tabPageUdaje, "tabPageUdaje");
            toolTip.SetToolTipTitle(tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            helpProvider.SetShowHelp(tabPageSeznam, ((bool) (resources.GetObject("tabPageSeznam.ShowHelp"))));
            resources.ApplyResources(tabPageSeznam, "tabPageSeznam");
            toolTip.SetToolTipTitle(tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            // 
            // statusBar1
            // 
            resources.ApplyResources(statusBar1, "statusBar1");
            helpProvider.SetShowHelp(statusBar1, ((bool) (resources.GetObject("statusBar1.ShowHelp"))));
            toolTip.SetToolTipTitle(statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            // 
            // toolBarCisBs
            // 
            resources.ApplyResources(toolBarCisBs, "toolBarCisBs");
            helpProvider.SetShowHelp(toolBarCisBs, ((bool) (resources.GetObject("toolBarCisBs.ShowHelp"))));
            toolTip.SetToolTipTitle(toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // ucCisMarzeRabat1
            // 
            resources.ApplyResources(ucCisMarzeRabat1, "ucCisMarzeRabat1");
            ucCisMarzeRabat1.Name = "ucCisMarzeRabat1";
            ucCisMarzeRabat1.ReadOnly = false;
            helpProvider.SetShowHelp(ucCisMarzeRabat1, ((bool) (resources.GetObject("ucCisMarzeRabat1.ShowHelp"))));
            toolTip.SetToolTipTitle(ucCisMarzeRabat1, resources.GetString("ucCisMarzeRabat1.ToolTipTitle"));
            // 
            // pgsCisMarzeRabat
            // 
            BackColor = System.Drawing.Color.White;
            Name = "pgsCisMarzeRabat";
            resources.ApplyResources(this, "$this");
            helpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            tabControl1.ResumeLayout(false);
            tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        public override void StartModul()
        {
            // modulCiselnik is set before base.StartModul runs, and StopModul releases it with the
            // matching Uvolni call only after base.StopModul.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikRabatSkup();
            base.StartModul();
            PridejXGrid();
            // Potřebuju znát informace, které vedou k identifikaci zpracovannou vetu v databazi.
            identifikaceVety = new[] {"znacka", "nazev"};
        }

        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikRabatSkup();
        }

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikRabatSkupXGrid1");

            xGrid.NastavArgumenty(CisXGrid, "CiselnikRabatSkupXGrid1");
            UpravXGrid();
        }

        public override void UpravXGrid()
        {
            // Column 4 holds the rabat and is shown with four decimal places and digit grouping.
            xGrid.grid.Splits[0].DisplayColumns[4].DataColumn.NumberFormat = "###########,0.0000";
            xGrid.grid.Columns[4].Caption = StringResource.GetString("strRabat");
        }

        protected override void UpdateVety()
        {
            // The base save runs first, and then the module applies the rabat in bulk for the
            // record given by KodVety.
            base.UpdateVety();
            ((ImodulCiselnikRabatSkup) modulCiselnik).HromadnyUpdateRabat(KodVety);
        }

        public decimal Rabat
        {
            get
            {
                decimal pomRabat;

                try
                {
                    // A cell that Convert.ToDecimal rejects, such as text or DBNull, gives 0
                    // instead of an exception.
                    pomRabat = Convert.ToDecimal(xGrid.grid[xGrid.grid.Row, 4]);
                }
                catch
                {
                    pomRabat = 0;
                }

                return pomRabat;
            }
        }

        public string Popis
        {
            get
            {
                // Joins columns 2 and 3 of the current row as "A - B". A null cell becomes empty
                // text.
                return string.Format("{0} - {1}", xGrid.grid[xGrid.grid.Row, 2], xGrid.grid[xGrid.grid.Row, 3]);
            }
        }
    }
}
