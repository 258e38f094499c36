/*
 * Hosts the ucCisSR_Typy editor inside the codebook page and binds it to the SR-types codebook
 * module. Set ZobrazeniInvDod before StartModul, because StartModul passes it to the editor, picks
 * the window caption from it, and SetXGridDS uses it for the grid's filter and layout name.
 * StartModul takes the module from the shared manager and StopModul releases it there. When
 * OtevritCiselnikPouzeSOKTlacitkem is set, ZakazTlacitka turns off New, Delete and Save again
 * after load, filtering, row changes and tab switches.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using AspeClient.modulCiselniky.ucCis;
using AspeClient.modulCiselniky.KV_SR.SR;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeShared;

namespace AspeClient.modulCiselniky.pgs {
    public class pgsCisSRTypy : pgsCisBs {
        private ucCisSR_Typy ucCisSR_Typy1;
        private IContainer components;
        private bool _otevritCiselnikPouzeSOKTlacitkem;
        private enumZobrazeniInvDod m_ZobrazeniInvDod;

        public pgsCisSRTypy() {
            InitializeComponent();

            // The editor is bound as _ucBase only outside the designer, so at design time the base
            // page has no editor bound.
            if (GetService(typeof(IDesignerHost)) == null && LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                _ucBase = this.ucCisSR_Typy1;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucCisSR_Typy1 = new AspeClient.modulCiselniky.ucCis.ucCisSR_Typy();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.SetToolTipTitle(this.panel11, "");
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(0, 35);
            this.helpProvider.SetShowHelp(this.tabControl1, false);
            this.tabControl1.Size = new System.Drawing.Size(552, 307);
            this.toolTip.SetToolTipTitle(this.tabControl1, "");
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageUdaje
            // 
            this.tabPageUdaje.Controls.Add(this.ucCisSR_Typy1);
            this.helpProvider.SetShowHelp(this.tabPageUdaje, false);
            this.tabPageUdaje.Size = new System.Drawing.Size(544, 266);
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, "");
            // 
            // tabPageSeznam
            // 
            this.helpProvider.SetShowHelp(this.tabPageSeznam, false);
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
            // ucCisSR_Typy1
            // 
            this.ucCisSR_Typy1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCisSR_Typy1.Location = new System.Drawing.Point(2, 2);
            this.ucCisSR_Typy1.Name = "ucCisSR_Typy1";
            this.ucCisSR_Typy1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisSR_Typy1, false);
            this.ucCisSR_Typy1.Size = new System.Drawing.Size(540, 262);
            this.ucCisSR_Typy1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.ucCisSR_Typy1, "");
            // 
            // pgsCisSRTypy
            // 
            this.Name = "pgsCisSRTypy";
            this.helpProvider.SetShowHelp(this, false);
            this.toolTip.SetToolTipTitle(this, "");
            this.Load += new System.EventHandler(this.pgsCisSRTypy_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public enumZobrazeniInvDod ZobrazeniInvDod {
            set { m_ZobrazeniInvDod = value; }
        }

        public override void StartModul() {
            // The module is assigned before base.StartModul and is the object SetXGridDS asks for
            // its grid.
            this.modulCiselnik = SdileneObjekty.ModulASPESpravce.VratModulCiselnikSRTypy();

            ((ucCisSR_Typy)this._ucBase).ZobrazeniInvDod = this.m_ZobrazeniInvDod;

            base.StartModul();

            // The page's Parent must be a Form, or this cast throws InvalidCastException.
            if (m_ZobrazeniInvDod == enumZobrazeniInvDod.Dod) {
                ((Form)this.Parent).Text = StringResource.GetString("strTypesOfGroupBudgetItemsCaption");
            } else {
                ((Form)this.Parent).Text = StringResource.GetString("strTypesOfGroupBudgetItemsInvCaption");
            }
            this.PridejXGrid();
            // Printing stays disabled for this codebook whichever view is shown.
            this.tlbTisk.Enabled = false;
        }

        public override void StopModul() {
            SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSRTypy();
            base.StopModul();
        }

        protected override void SetXGridDS() {
            string xgridname = String.Empty;
            string defaultWhere = String.Empty;

            // Any mode other than Dod or Inv leaves both the grid name and the base filter empty.
            switch (this.m_ZobrazeniInvDod) {
                case enumZobrazeniInvDod.Dod:
                    defaultWhere = "(typ_psr=0)";
                    xgridname = "CiselnikSRTypyXGridDOD";
                    break;
                case enumZobrazeniInvDod.Inv:
                    defaultWhere = string.Empty;
                    xgridname = "CiselnikSRTypyXGridINV";
                    break;
            }

            CisXGrid = modulCiselnik.VratICisXGrid(xgridname);

            // A caller filter is appended after the view's base filter. In the Inv view the base
            // filter is empty, so the caller filter is used alone.
            if (this.GridWhere != null && this.GridWhere != "") {
                // Example: in the Dod view with GridWhere "x=1", the grid gets "(typ_psr=0) AND
                // x=1".
                CisXGrid.GridWhere = defaultWhere == "" ? this.GridWhere : defaultWhere + " AND " + this.GridWhere;
            } else {
                CisXGrid.GridWhere = defaultWhere;
            }

            this.xGrid.NastavArgumenty(CisXGrid, xgridname);
        }

        /// <summary>
        /// Opens the icon picker with the editor's current icon code and writes the chosen code
        /// back only when the dialog returns OK. It returns true either way.
        /// </summary>
        private bool ucCisKV_Typy1_OnbtnIkonaClick(object zdroj) {
            using (frmCisIkony frmIkony = new frmCisIkony()) {
                frmIkony.pgsCisIkony1.KodVety = ucCisSR_Typy1.KodIkony;
                if (frmIkony.ShowDialog(this) == DialogResult.OK) {
                    ucCisSR_Typy1.KodIkony = frmIkony.pgsCisIkony1.KodVety;
                }
            }
            return true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public new Int32 KodVety {
            get {
                // Reading the code fails with ArgumentException when the current record's
                // "pouzivat" field is false. That field must be a boolean for the cast to succeed.
                if (!(Boolean)this.Veta["pouzivat"]) {
                    throw new ArgumentException();
                }
                return m_KodVety;
            }
            set {
                if (m_KodVety != value) {
                    m_KodVety = value;
                }

                // The value is passed to the editor only when it differs, so setting the same code
                // again does not reassign it.
                if (_ucBase.KodVety != value) {
                    _ucBase.KodVety = value;
                }
            }
        }

        public bool OtevritCiselnikPouzeSOKTlacitkem {
            get { return _otevritCiselnikPouzeSOKTlacitkem; }
            set { _otevritCiselnikPouzeSOKTlacitkem = value; }
        }

        private void ZakazTlacitka()
        {
            // The buttons are only ever switched off here, never back on.
            if (this.OtevritCiselnikPouzeSOKTlacitkem)
            {
                tlbNovy.Enabled = false;
                tlbDelete.Enabled = false;
                tlbUlozit.Enabled = false;
            }
        }

        private void pgsCisSRTypy_Load(object sender, EventArgs e)
        {
            ZakazTlacitka();
            // The handlers are attached in Load, not in the constructor, so the grid is wired only
            // once the page actually loads.
            xGrid.AfterFilter += XGridOnAfterFilter;
            xGrid.RowColChanged += XGridOnRowColChanged;
        }

        private void XGridOnRowColChanged(object sender, SdileneCtrls.MR.XGrid.SelectEventArgs selectEventArgs)
        {
            ZakazTlacitka();
        }

        private void XGridOnAfterFilter(object sender, EventArgs eventArgs)
        {
            ZakazTlacitka();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ZakazTlacitka();
        }
    }
}
