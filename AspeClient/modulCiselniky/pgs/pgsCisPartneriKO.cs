/*
 * Shows a catalogue page, built on pgsCisBs, for contact persons, edited through an embedded
 * ucCisPartneriKO control and listed in a grid. StartModul gets the contact-person module, runs
 * base start-up and adds the grid, and SetXGridDS fills the grid from that module. A partner code
 * stored on the control can narrow the list to one partner. StopModul releases the module after
 * base clean-up, and SetPrava enables New from the user's write right.
 */
using System.ComponentModel;
using System.Data.SqlClient;

using System.Windows.Forms;
using System.Resources;

using AspeServer.Interface;

using AspeClient.modulCiselniky.ucCis;

using static AspeClient.Tools.SdileneObjekty;

using C1.Win.C1TrueDBGrid;
using System.Data;

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Summary description for pgsCisPartneri.
    /// </summary>
    public class pgsCisPartneriKO : pgsCisBs
    {
        /// <summary>
        /// Editing control for one contact person; it keeps the partner code that
        /// KodPartneraDefault reads and writes.
        /// </summary>
        private ucCisPartneriKO ucCisPartneriKO1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// _ucBase is set only when no designer host service is found, so at design time the page
        /// has no base control assigned.
        /// </summary>
        public pgsCisPartneriKO()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // pokud pouzivame designer ----_ucBase musi byt nastaveno

            if(GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                _ucBase = ucCisPartneriKO1;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the embedded control, held in
            // tabPageUdaje's Controls, goes with the page through base.Dispose.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisPartneriKO));
            this.ucCisPartneriKO1 = new AspeClient.modulCiselniky.ucCis.ucCisPartneriKO();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.errorProvider.SetError(this.panel11, resources.GetString("panel11.Error"));
            this.helpProvider.SetHelpKeyword(this.panel11, resources.GetString("panel11.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel11.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel11, resources.GetString("panel11.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel11.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel11, ((int)(resources.GetObject("panel11.IconPadding"))));
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel11, resources.GetString("panel11.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPageUdaje
            // 
            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
            this.tabPageUdaje.Controls.Add(this.ucCisPartneriKO1);
            this.errorProvider.SetError(this.tabPageUdaje, resources.GetString("tabPageUdaje.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageUdaje, resources.GetString("tabPageUdaje.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageUdaje, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageUdaje.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageUdaje, resources.GetString("tabPageUdaje.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageUdaje, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageUdaje.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageUdaje, ((int)(resources.GetObject("tabPageUdaje.IconPadding"))));
            this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
            this.errorProvider.SetError(this.tabPageSeznam, resources.GetString("tabPageSeznam.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageSeznam, resources.GetString("tabPageSeznam.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageSeznam, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageSeznam.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageSeznam, resources.GetString("tabPageSeznam.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageSeznam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageSeznam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageSeznam, ((int)(resources.GetObject("tabPageSeznam.IconPadding"))));
            this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            // 
            // tlbFirst
            // 
            resources.ApplyResources(this.tlbFirst, "tlbFirst");
            // 
            // tlbPrev
            // 
            resources.ApplyResources(this.tlbPrev, "tlbPrev");
            // 
            // tlbNext
            // 
            resources.ApplyResources(this.tlbNext, "tlbNext");
            // 
            // tlbLast
            // 
            resources.ApplyResources(this.tlbLast, "tlbLast");
            // 
            // tlbNovy
            // 
            resources.ApplyResources(this.tlbNovy, "tlbNovy");
            // 
            // tlbUlozit
            // 
            resources.ApplyResources(this.tlbUlozit, "tlbUlozit");
            // 
            // tlbDelete
            // 
            resources.ApplyResources(this.tlbDelete, "tlbDelete");
            // 
            // tlbUndo
            // 
            resources.ApplyResources(this.tlbUndo, "tlbUndo");
            // 
            // tlbImport
            // 
            resources.ApplyResources(this.tlbImport, "tlbImport");
            // 
            // tlbExport
            // 
            resources.ApplyResources(this.tlbExport, "tlbExport");
            // 
            // tlbMinUI
            // 
            resources.ApplyResources(this.tlbMinUI, "tlbMinUI");
            // 
            // tlbARES
            // 
            resources.ApplyResources(this.tlbARES, "tlbARES");
            // 
            // tlbTisk
            // 
            resources.ApplyResources(this.tlbTisk, "tlbTisk");
            // 
            // tlbOK
            // 
            resources.ApplyResources(this.tlbOK, "tlbOK");
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.errorProvider.SetError(this.statusBar1, resources.GetString("statusBar1.Error"));
            this.helpProvider.SetHelpKeyword(this.statusBar1, resources.GetString("statusBar1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.statusBar1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("statusBar1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.statusBar1, resources.GetString("statusBar1.HelpString"));
            this.errorProvider.SetIconAlignment(this.statusBar1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("statusBar1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.statusBar1, ((int)(resources.GetObject("statusBar1.IconPadding"))));
            this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
            this.toolTip.SetToolTip(this.statusBar1, resources.GetString("statusBar1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            // 
            // mnItemNovy
            // 
            resources.ApplyResources(this.mnItemNovy, "mnItemNovy");
            // 
            // mnItemNovyKopii
            // 
            resources.ApplyResources(this.mnItemNovyKopii, "mnItemNovyKopii");
            // 
            // contextMenuNovy
            // 
            resources.ApplyResources(this.contextMenuNovy, "contextMenuNovy");
            // 
            // toolBarCisBs
            // 
            resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
            this.helpProvider.SetHelpKeyword(this.toolBarCisBs, resources.GetString("toolBarCisBs.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.toolBarCisBs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBarCisBs.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.toolBarCisBs, resources.GetString("toolBarCisBs.HelpString"));
            this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
            this.toolTip.SetToolTip(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTip"));
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            
            // 
            // ucCisPartneriKO1
            // 
            resources.ApplyResources(this.ucCisPartneriKO1, "ucCisPartneriKO1");
            this.errorProvider.SetError(this.ucCisPartneriKO1, resources.GetString("ucCisPartneriKO1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucCisPartneriKO1, resources.GetString("ucCisPartneriKO1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucCisPartneriKO1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucCisPartneriKO1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucCisPartneriKO1, resources.GetString("ucCisPartneriKO1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucCisPartneriKO1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisPartneriKO1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucCisPartneriKO1, ((int)(resources.GetObject("ucCisPartneriKO1.IconPadding"))));
            this.ucCisPartneriKO1.Name = "ucCisPartneriKO1";
            this.ucCisPartneriKO1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisPartneriKO1, ((bool)(resources.GetObject("ucCisPartneriKO1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucCisPartneriKO1, resources.GetString("ucCisPartneriKO1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucCisPartneriKO1, resources.GetString("ucCisPartneriKO1.ToolTipTitle"));
            // 
            // pgsCisPartneriKO
            // 
            resources.ApplyResources(this, "$this");
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "pgsCisPartneriKO";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public override void StartModul()
        {
            // modulCiselnik must be set before base start-up and before SetXGridDS, which reads
            // it.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikKontOsoby();

            base.StartModul();

            // The grid comes after base start-up, so a partner code stored beforehand is used when
            // the grid source is first built.
            PridejXGrid();
        }

        public override void StopModul()
        {
            base.StopModul();
            // The contact-person module is released after base clean-up.
            ModulASPESpravce.UvolniModulCiselnikKontOsoby();
        }


        /// <summary>
        /// Rebuilds the grid source each time it is called; it needs modulCiselnik from StartModul
        /// and is called again by the KodPartneraDefault setter.
        /// </summary>
        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikKontOsobyXGrid2");

            // A code above zero replaces GridWhere with a single-partner filter. For example, 7
            // gives "k_partner =  7". Otherwise a non-empty GridWhere is used.
            if (KodPartneraDefault > 0)
            {
                CisXGrid.GridWhere = string.Format("k_partner =  {0}", KodPartneraDefault);
            }
            else if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;

            // This key must match the one passed to VratICisXGrid above.
            xGrid.NastavArgumenty(CisXGrid, "CiselnikKontOsobyXGrid2");
        }



        /// <summary>
        /// Kod partnera pro Detail, tabulka se zamkne
        /// </summary>
        public int KodPartneraDefault
        {
            get { return ucCisPartneriKO1.KodPartneraDefault; }
            set
            {
                // Unlike the bank-account page, this setter rebuilds the grid source even when the
                // value is unchanged.
                ucCisPartneriKO1.KodPartneraDefault = value;
                // Before PridejXGrid runs, xGrid is null, so the code is only stored.
                if (xGrid != null)
                {
                    SetXGridDS();
                }
            }
        }

        /// <summary>
        /// Hides the OK button and the status bar together; nothing in this class shows either of
        /// them again.
        /// </summary>
        public void Hide_tlbOK()
        {
            tlbOK.Visible = false;
            statusBar1.Hide();
        }

        /// <summary>
        /// New is enabled only when the user has write rights. The button's other states are not
        /// touched.
        /// </summary>
        public void SetPrava()
        {
            tlbNovy.Enabled = U_Práva.Zapis;
        }
    }
}
