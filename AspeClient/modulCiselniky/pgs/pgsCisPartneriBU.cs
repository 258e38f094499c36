/*
 * Shows one catalogue page, built on pgsCisBs, that edits partner records through an embedded
 * ucCisBUPartneri control and lists them in a grid. StartModul takes the catalogue module from
 * ModulASPESpravce, runs base start-up, then adds the grid. SetXGridDS then builds the grid source
 * from that module and limits it to one partner when a partner code is set. StopModul runs base
 * clean-up before releasing the module. The partner code itself lives on the embedded control, and
 * KodPartneraDefault passes it through, rebuilding the grid source only once the grid exists.
 */
using System.Data;
using System.Resources;
using System.Windows.Forms;

using AspeServer.Interface;

using AspeClient.modulCiselniky.ucCis;
using static AspeClient.Tools.SdileneObjekty;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Popis pro pgsCisPartnety.
    /// </summary>
    public class pgsCisPartneriBU : pgsCisBs
    {
        /// <summary>
        /// The page's editing control; outside the designer it also becomes _ucBase, and it holds
        /// the partner code that filters the grid.
        /// </summary>
        private ucCisBUPartneri ucCisBUPartneri1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Konstruktor
        /// </summary>
        public pgsCisPartneriBU()
        {
            //
            // Požadavek pro podporu konstrukčního prostředí Windows Form
            //
            InitializeComponent();

            // pokud pouzivame designer ----_ucBase musi byt nastaveno

            if(GetService(typeof (System.ComponentModel.Design.IDesignerHost)) == null)
                _ucBase = ucCisBUPartneri1;
        }

        /// <summary>
        /// Uklid vsech pouzitych prostredku
        /// </summary>
        /// <param name="disposing">true v pripade, ze je treba dealokovat spravovane prostredky, jinak false</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the embedded control sits in
            // tabPageUdaje's Controls and is disposed with the page by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře formulářů Windows
        /// <summary>
        /// Metoda vyžadovaná pro podporu Návrháře - neprovádějte žádné změny obsahu
        /// této metody v editoru modulCiselniky.ucCis.ucCisPartneri.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisPartneriBU));
            this.ucCisBUPartneri1 = new AspeClient.modulCiselniky.ucCis.ucCisBUPartneri();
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
            this.tabPageUdaje.Controls.Add(this.ucCisBUPartneri1);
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
            // ucCisBUPartneri1
            // 
            resources.ApplyResources(this.ucCisBUPartneri1, "ucCisBUPartneri1");
            this.errorProvider.SetError(this.ucCisBUPartneri1, resources.GetString("ucCisBUPartneri1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucCisBUPartneri1, resources.GetString("ucCisBUPartneri1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucCisBUPartneri1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucCisBUPartneri1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucCisBUPartneri1, resources.GetString("ucCisBUPartneri1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucCisBUPartneri1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisBUPartneri1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucCisBUPartneri1, ((int)(resources.GetObject("ucCisBUPartneri1.IconPadding"))));
            this.ucCisBUPartneri1.Name = "ucCisBUPartneri1";
            this.ucCisBUPartneri1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisBUPartneri1, ((bool)(resources.GetObject("ucCisBUPartneri1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucCisBUPartneri1, resources.GetString("ucCisBUPartneri1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucCisBUPartneri1, resources.GetString("ucCisBUPartneri1.ToolTipTitle"));
            // 
            // pgsCisPartneriBU
            // 
            resources.ApplyResources(this, "$this");
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "pgsCisPartneriBU";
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

        /// <summary>
        /// modulCiselnik must be assigned before the grid is added, because SetXGridDS reads it to
        /// get the grid definition.
        /// </summary>
        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikPartneri_BU();

            base.StartModul();

            // The grid is added only after base start-up, so any partner filter set earlier is
            // applied when its source is built.
            PridejXGrid();
        }

        /// <summary>
        /// všechny třídy definovane v modulech po skonceni uvolnui nejake array list
        /// </summary>
        public override void StopModul()
        {
            base.StopModul();

            // The shared catalogue module is released only after base.StopModul has finished with
            // it.
            ModulASPESpravce.UvolniModulCiselnikPartneri_BU();

        }

	    /// <summary>
	    /// Left empty, so this page does no table filling of its own. The list comes from the grid.
	    /// </summary>
	    protected override void NaplnTabulku()
        {
        }

        /// <summary>
        /// Builds the grid source from modulCiselnik, so it must not run before StartModul has set
        /// that field; the KodPartneraDefault setter calls it again once the grid exists.
        /// </summary>
        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikPartneriBUXGrid05012016");
            // A partner code above zero overrides any GridWhere. For example, 42 gives "k_partner
            // =  42". Zero or a negative code falls back to GridWhere, and an empty or null
            // GridWhere leaves the grid's own filter unchanged.
            if (KodPartneraDefault > 0)
            {
                CisXGrid.GridWhere = string.Format("k_partner =  {0}", KodPartneraDefault);
            }
            else if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;

            // The same grid key is passed here as in the lookup above, so the two must be kept in
            // step.
            xGrid.NastavArgumenty(CisXGrid, "CiselnikPartneriBUXGrid05012016");
        }

        /// <summary>
        /// Has no backing field of its own, so the page and its control always report the same
        /// code.
        /// </summary>
        public int KodPartneraDefault
        {
            get { return ucCisBUPartneri1.KodPartneraDefault; }
            // Setting a new code while the grid is shown refilters the list at once; setting it
            // earlier only takes effect when StartModul adds the grid.
            set
            {
                // An unchanged code is ignored, so re-setting it does not rebuild the grid source.
                if (ucCisBUPartneri1.KodPartneraDefault != value)
                {
                    ucCisBUPartneri1.KodPartneraDefault = value;
                    // Before the grid exists, the value is only stored. SetXGridDS picks it up
                    // once the grid is added.
                    if (xGrid != null)
                    {
                        SetXGridDS();
                    }

                }
            }
        }

        /// <summary>
        /// The status bar is hidden along with OK.
        /// </summary>
        public void Hide_tlbOK()
        {
            tlbOK.Visible = false;
            statusBar1.Hide();
        }

    }


}
