/*
 * Runs a monitoring record editor on top of pgsCisBs with three tabs: a details page holding
 * ucCisMonitoring1, a list page showing the xGrid, and a structure page holding
 * ucCisMonitoringPolozky1. StartModul gets the module from SdileneObjekty.ModulASPESpravce, shares
 * it with both user controls, moves the list tab last and loads the grid, while StopModul releases
 * it. The overridden save, show, copy and delete hooks of the base class also save, refill or copy
 * the structure tree alongside the main record. SetAsSelector sets a flag that the Load handler
 * reads, so it has to be called before the page loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using AspeClient.modulCiselniky.ucCis;
using AspeSdilene;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeServer.Interface;
using System.Threading;

namespace AspeClient.modulCiselniky.pgs
{
    public class pgsCisMonitoring : pgsCisBs
    {
        private ucCis.ucCisMonitoring ucCisMonitoring1;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, so it stays null when the
        /// page is hosted by the designer, while the members below use it without a check.
        /// </summary>
        private ucCis.ucCisMonitoringPolozky ucCisMonitoringPolozky1;
        
        /// <summary>
        /// Typed view of the inherited modulCiselnik; the as-cast yields null when the module does
        /// not implement ImodulCiselnikMonitoring.
        /// </summary>
        ImodulCiselnikMonitoring modulCiselnikMonitoring
        {
            get { return modulCiselnik as ImodulCiselnikMonitoring; }
        }

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TabPage tabPageStruktura;
        /// <summary>
        /// Write-only switch read by StartModul: when true, tab index 1 is selected instead of
        /// stepping through to the last tab, so it must be set before StartModul runs.
        /// </summary>
        public bool SetSelectTabStruktura
        {
            set { setSelectTabStruktura = value; }
        }
        /// <summary>
        /// Set by SetAsSelector and read in pgsCisMonitoring_Load to decide whether the list tab is
        /// removed.
        /// </summary>
        private bool selector = false;
        private bool setSelectTabStruktura = false;
        
        public pgsCisMonitoring()
        {
            InitializeComponent();
            
            // grid automaticky filtruje podle parent_id, v designmode to nesmi byt
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // Runs only when no IDesignerHost service is found, so in the designer the
                // structure control, the Leave handlers and _ucBase are all left unset.
                ucCisMonitoring1.Init(this);
                
                // bez toho to pada na desingeru
                ucCisMonitoringPolozky1 = new ucCisMonitoringPolozky();
                this.tabPageStruktura.Controls.Add(ucCisMonitoringPolozky1);
                ucCisMonitoringPolozky1.Dock = System.Windows.Forms.DockStyle.Fill;
                ucCisMonitoringPolozky1.LoadGridConfig();

                // prepsani udalosti
                tabPageUdaje.Leave += tabPageUdaje_Leave;
                // These handlers offer to save pending changes when the user leaves the details or
                // structure tab; both return early while Ignore_tabControl1_SelectionChanged is
                // set.
                tabPageStruktura.Leave += tabPageStruktura_Leave;
                
                // Base-class operations such as SmazVetu and KopieVety act on _ucBase, which here
                // is the details control.
                _ucBase = ucCisMonitoring1;
            }

            tabControl1.TabPages[0].Text = AspeClient.StringResource.GetString("strUdaje");
            tabControl1.TabPages[1].Text = AspeClient.StringResource.GetString("strSeznam");
            tabControl1.TabPages[2].Text = AspeClient.StringResource.GetString("strTabPagePolozkyTitle");
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisMonitoring));
            this.ucCisMonitoring1 = new AspeClient.modulCiselniky.ucCis.ucCisMonitoring();
            this.tabPageStruktura = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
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
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageStruktura);
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.tabControl1.SelectedIndex = 1;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.Controls.SetChildIndex(this.tabPageSeznam, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageStruktura, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageUdaje, 0);
            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
            this.tabPageUdaje.Controls.Add(this.ucCisMonitoring1);
            this.errorProvider.SetError(this.tabPageUdaje, resources.GetString("tabPageUdaje.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageUdaje, resources.GetString("tabPageUdaje.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageUdaje, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageUdaje.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageUdaje, resources.GetString("tabPageUdaje.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageUdaje, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageUdaje.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageUdaje, ((int)(resources.GetObject("tabPageUdaje.IconPadding"))));
            this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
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
            resources.ApplyResources(this.tlbFirst, "tlbFirst");
            resources.ApplyResources(this.tlbPrev, "tlbPrev");
            resources.ApplyResources(this.tlbNext, "tlbNext");
            resources.ApplyResources(this.tlbLast, "tlbLast");
            resources.ApplyResources(this.tlbNovy, "tlbNovy");
            resources.ApplyResources(this.tlbUlozit, "tlbUlozit");
            resources.ApplyResources(this.tlbDelete, "tlbDelete");
            resources.ApplyResources(this.tlbUndo, "tlbUndo");
            resources.ApplyResources(this.tlbImport, "tlbImport");
            resources.ApplyResources(this.tlbExport, "tlbExport");
            resources.ApplyResources(this.tlbMinUI, "tlbMinUI");
            resources.ApplyResources(this.tlbARES, "tlbARES");
            resources.ApplyResources(this.tlbTisk, "tlbTisk");
            resources.ApplyResources(this.tlbOK, "tlbOK");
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
            resources.ApplyResources(this.mnItemNovy, "mnItemNovy");
            resources.ApplyResources(this.mnItemNovyKopii, "mnItemNovyKopii");
            resources.ApplyResources(this.contextMenuNovy, "contextMenuNovy");
            resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
            this.helpProvider.SetHelpKeyword(this.toolBarCisBs, resources.GetString("toolBarCisBs.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.toolBarCisBs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBarCisBs.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.toolBarCisBs, resources.GetString("toolBarCisBs.HelpString"));
            this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
            this.toolTip.SetToolTip(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTip"));
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            resources.ApplyResources(this.errorProvider, "errorProvider");
            resources.ApplyResources(this.helpProvider, "helpProvider");
            resources.ApplyResources(this.ucCisMonitoring1, "ucCisMonitoring1");
            this.errorProvider.SetError(this.ucCisMonitoring1, resources.GetString("ucCisMonitoring1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucCisMonitoring1, resources.GetString("ucCisMonitoring1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucCisMonitoring1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucCisMonitoring1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucCisMonitoring1, resources.GetString("ucCisMonitoring1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucCisMonitoring1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisMonitoring1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucCisMonitoring1, ((int)(resources.GetObject("ucCisMonitoring1.IconPadding"))));
            this.ucCisMonitoring1.Name = "ucCisMonitoring1";
            this.ucCisMonitoring1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisMonitoring1, ((bool)(resources.GetObject("ucCisMonitoring1.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucCisMonitoring1, resources.GetString("ucCisMonitoring1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucCisMonitoring1, resources.GetString("ucCisMonitoring1.ToolTipTitle"));
            resources.ApplyResources(this.tabPageStruktura, "tabPageStruktura");
            this.errorProvider.SetError(this.tabPageStruktura, resources.GetString("tabPageStruktura.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPageStruktura, resources.GetString("tabPageStruktura.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPageStruktura, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPageStruktura.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPageStruktura, resources.GetString("tabPageStruktura.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPageStruktura, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageStruktura.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPageStruktura, ((int)(resources.GetObject("tabPageStruktura.IconPadding"))));
            this.tabPageStruktura.Name = "tabPageStruktura";
            this.helpProvider.SetShowHelp(this.tabPageStruktura, ((bool)(resources.GetObject("tabPageStruktura.ShowHelp"))));
            this.toolTip.SetToolTip(this.tabPageStruktura, resources.GetString("tabPageStruktura.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPageStruktura, resources.GetString("tabPageStruktura.ToolTipTitle"));
            this.tabPageStruktura.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "pgsCisMonitoring";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.pgsCisMonitoring_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The same module instance is given to the page and the details control before
        /// base.StartModul, and later to the structure control, so all three work against one
        /// module.
        /// </summary>
        public override void StartModul()
        {
            // aktualni ciselnik
            this.modulCiselnik = ucCisMonitoring1.modulCiselnik = SdileneObjekty.ModulASPESpravce.VratModulCiselnikMonitoring();
            base.StartModul();
            // Called after base.StartModul so the list tab ends up last whatever order the base
            // left.
            MovetabSeznamLastMon();

            // default je seznam
            tabControl1.SuspendLayout();
            if (!setSelectTabStruktura)
            {
                // Selecting each index from 1 upward leaves the last tab, the list moved there
                // above, as the selection; with three tabs this selects 1, then 2, and each step
                // may raise the tab control's selection events.
                for (int i = 1; i < tabControl1.TabPages.Count; i++)
                {
                    tabControl1.SelectedIndex = i;
                }
            }
            else
            {
                tabControl1.SelectedIndex = 1;
            }
            tabControl1.ResumeLayout();
            PridejXGrid();

            //jestlize GridWhere je vyplneno, tzn jeli volano z poptavek, nastav prava false
            if (this.GridWhere.ToString() != "k_zakazka is null")
            {
                // Any GridWhere that is not exactly the default text turns off deleting and new
                // records, so a filter with the same meaning but different wording still counts as
                // custom.
                U_Práva.Mazani = false;
                U_Práva.NovaVeta = false;
            }

            //nová verze ciselníku  monitoring
            ucCisMonitoringPolozky1.modulCiselnik = modulCiselnik;

            //na monitoring nepoužíváme tisk
            tlbTisk.Enabled = false;
        }

        /// <summary>
        /// Fetches the module again and assigns it before base.StopModul so the base and the
        /// details control stop against it, then releases it.
        /// </summary>
        public override void StopModul()
        {
            this.modulCiselnik = ucCisMonitoring1.modulCiselnik = SdileneObjekty.ModulASPESpravce.VratModulCiselnikMonitoring();

            base.StopModul();
            SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikMonitoring();
        }

        protected override void SetXGridDS()
        {
            // The grid source is looked up by the name CiselnikMonitoringXGrid2, and the same name
            // is passed to NastavArgumenty below.
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikMonitoringXGrid2");

            // doplnime (aplikujeme) filtr
            if (this.GridWhere != null && this.GridWhere != "")
            {
                // A null or empty GridWhere leaves whatever filter CisXGrid already carries.
                this.CisXGrid.GridWhere = this.GridWhere;
            }

            this.xGrid.NastavArgumenty(CisXGrid, "CiselnikMonitoringXGrid2");
            this.xGrid.grid.AllowUpdate = false; // nesmi se zadnou ceste editovat primo v xGridu, zakazat cely grid
        }

        // ukaz detaily pro kod
        protected override void UkazDetaily()
        {
            // After the base shows the record, the structure tree is rebuilt for KodVety and made
            // editable only when the details control is not read-only.
            base.UkazDetaily();
            ucCisMonitoringPolozky1.FillTree(KodVety);
            ucCisMonitoringPolozky1.SetEnabled(!ucCisMonitoring1.ReadOnly);
        }

        protected override void UpdateVety()
        {
            // The base save runs first, then the structure changes are saved.
            base.UpdateVety();
            ucCisMonitoringPolozky1.SaveChanges();

            // Reloading the grid can move its selection, so the record code is kept here and
            // written back afterwards to the grid, m_KodVety and KodVety; for example, saving
            // record 42 reloads the grid and then selects 42 again.
            int tmpKod = m_KodVety;
            if(xGrid != null)
            {
                this.xGrid.Obnov();
            }
            this.xGrid.KodVybranehoRadku = m_KodVety = KodVety = tmpKod;

            ucCisMonitoringPolozky1.EnabledMenuItem(true);
        }

        /// <summary>
        /// Moves tabPageSeznam to the end of TabPages with the ignore flag set, so the remove and
        /// add do not trigger the Leave save prompts; with pages [Udaje, Seznam, Struktura],
        /// IndexOf returns 1 against a last index of 2, and the result is [Udaje, Struktura,
        /// Seznam].
        /// </summary>
        private void MovetabSeznamLastMon()
        {
            Ignore_tabControl1_SelectionChanged = true;
            if (tabControl1.TabPages.Count - 1 != tabControl1.TabPages.IndexOf(tabPageSeznam))
            {
                this.tabControl1.TabPages.Remove(tabPageSeznam);
                this.tabControl1.TabPages.Add(tabPageSeznam);
            }
            Ignore_tabControl1_SelectionChanged = false;
        }

        /// <summary>
        /// When the user confirms saving on leaving the details tab, the structure tree is reloaded
        /// so it matches the saved record.
        /// </summary>
        private void tabPageUdaje_Leave(object sender, System.EventArgs e)
        {
            if (Ignore_tabControl1_SelectionChanged) return;
            if (UlozitNeulozene(this.tabControl1.SelectedTab) == DialogResult.Yes)
            {
                // reload
                ucCisMonitoringPolozky1.FillTree(KodVety);
            }
        }

        /// <summary>
        /// Leaving the structure tab only offers the save and ignores the answer.
        /// </summary>
        private void tabPageStruktura_Leave(object sender, System.EventArgs e)
        {
            if (Ignore_tabControl1_SelectionChanged) return;
            this.UlozitNeulozene(this.tabControl1.SelectedTab);
        }

        /// <summary>
        /// Saves the base record, saves the structure only if it has changes, then selects the
        /// current record in the grid again.
        /// </summary>
        protected override void JenUlozit()
        {
            base.JenUlozit();
            if (ucCisMonitoringPolozky1.Modified)
            {
                ucCisMonitoringPolozky1.SaveChanges();
            }
            xGrid.KodVybranehoRadku = m_KodVety;
        }

        // aktualizeces grid polozek
        public void RefreshPolozek()
        {
            ucCisMonitoringPolozky1.FillTree(KodVety);
        }

        /// <summary>
        /// Only changes in the structure control count here; the base result is not consulted.
        /// </summary>
        protected override bool JeTrebaUlozit()
        {
            return ucCisMonitoringPolozky1.Modified;
        }

        // vypne toolbar a necha pouze funkci OK
        public void SetAsSelector()
        {
            // Buttons are removed from the highest index down, so each removal leaves the lower
            // indices unchanged; indices 6 and 8 are kept, and the result depends on the exact
            // button order of toolBarCisBs.
            this.toolBarCisBs.Buttons.RemoveAt(13);
            this.toolBarCisBs.Buttons.RemoveAt(12);
            this.toolBarCisBs.Buttons.RemoveAt(11);
            this.toolBarCisBs.Buttons.RemoveAt(10);
            this.toolBarCisBs.Buttons.RemoveAt(9);
            this.toolBarCisBs.Buttons.RemoveAt(7);
            this.toolBarCisBs.Buttons.RemoveAt(5);
            this.toolBarCisBs.Buttons.RemoveAt(4);
            this.toolBarCisBs.Buttons.RemoveAt(3);
            this.toolBarCisBs.Buttons.RemoveAt(2);
            this.toolBarCisBs.Buttons.RemoveAt(1);
            this.toolBarCisBs.Buttons.RemoveAt(0);

            ucCisMonitoring1.HideSablonaCheckBox();
            // nastavi, že tato se volá jako selector
            selector = true;
        }

        /// <summary>
        /// The list tab is removed only if SetAsSelector ran before the page loaded.
        /// </summary>
        private void pgsCisMonitoring_Load(object sender, EventArgs e)
        {
            //pri volani jako selector se rusi seznam
            if (selector && tabControl1.TabPages.Contains(tabPageSeznam))
            {
                tabControl1.TabPages.Remove(tabPageSeznam);
            }
        }

        protected override void SmazVetu()
        {
            // For an unsaved new record nothing is deleted; the toolbar is reset from the NovaVeta
            // right and the method returns.
            if (asNew)
            {
                tlbNovy.Enabled = U_Práva.NovaVeta;
                tlbUndo.Enabled = true;
                NavigationBtnEnabled = true;
                asNew = true;
                return;
            }

            if (!U_Práva.Mazani)
            {
                MessageBox.Show(AspeClient.StringResource.GetString("strYouAreNotAllowedToDelete"));
                return;
            }

            if (Veta == null) return;

            // A bulk delete applies only when checkboxes are shown, at least one row is checked
            // and the list tab is active; otherwise the current record Veta is deleted.
            bool hromadneMazani = xGrid != null && xGrid.ZobrazitCheckboxy && xGrid.vyberVratOznacene().Count > 0 && tabControl1.SelectedTab == tabPageSeznam;
            string zprava;
            if (hromadneMazani)
                zprava = AspeClient.StringResource.GetString("strReallyDeleteAllSelectedRecords_RN");
            else
                zprava = AspeClient.StringResource.GetString("strReallyDeleteRecord_RN") + VratPopisVety();

            if (MessageBox.Show(zprava, AspeClient.StringResource.GetString("strRemovingRecord_s"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    if (hromadneMazani)
                    {
                        ArrayList vyber = xGrid.vyberVratOznacene();
                        // nutne ozkouset jde li smazat a projit snad nekolik moznych sekvenci dotazu
                        ArrayList smazat = new ArrayList();
                        /*
                         * 1. testuju zda jsou matrici zatrizeny nejake polozky
                         * 2. Pokud ano ptam se zda se smazat i zatr. polozky (pokud NE last a trideni je volitelne)
                         * 3. mazu jen zarazene matrice
                         */
                        int i = 0;
                        // Each checked code goes through smazatPokudZatrideno, which may prompt
                        // once per code, and codes the user declines are left out of SmazVety;
                        // vyber[i] is the same element as the loop variable, so checked [5, 8, 9]
                        // with 8 assigned and declined gives SmazVety([5, 9]).
                        foreach (int vetaToSmazat in vyber)
                        {
                            if (smazatPokudZatrideno(vetaToSmazat.ToString()))
                                smazat.Add(vyber[i]);
                            i++;
                        }
                        modulCiselnik.SmazVety(smazat);
                    }
                    else
                    {
                        // Veta[0] is taken as the record code.
                        if (smazatPokudZatrideno(Veta[0].ToString()))
                        {
                            //mazani v BS
                            this._ucBase.SmazVetu();
                        }
                    }

                    if (this.xGrid != null)
                    {
                        this.xGrid.Obnov();
                        // After deletion the grid is reloaded and the page takes whichever row the
                        // grid now selects.
                        this.m_KodVety = xGrid.KodVybranehoRadku;
                    }

                    this.tabControl1.SelectedIndex = 0;
                    this.tabControl1.SelectedTab = this.tabPageSeznam;
                }
                catch (AspeException aex)
                {
                    if (aex.ID == ErrorID.KodTeYaVrstyNenalezen)
                    {
                        // When COLUMN REFERENCE appears in the message past its first character, a
                        // generic data-consistency text is shown; other not-found errors show the
                        // server message.
                        if (aex.Message.IndexOf("COLUMN REFERENCE") > 0)
                        {
                            MessageBox.Show(AspeClient.StringResource.GetString("strReason_DataConsistenceWouldBeBroken"), AspeClient.StringResource.GetString("strErrorCannotDeleteRecord"));
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(aex.Message, AspeClient.StringResource.GetString("strErrorCannotDeleteRecord"));
                        }
                    }
                    else if (aex.ID == ErrorID.TATObsahujeZaznamyKteryNelzeSmazat)
                    {
                        System.Windows.Forms.MessageBox.Show(aex.Message, AspeClient.StringResource.GetString("strErrorCannotDeleteRecord"));
                    }
                    else
                    {
                        // Any other AspeException goes to the shared error handler; other
                        // exception types are not caught here.
                        AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(aex));
                    }
                }

            }
        }


        /// Funce vraci - false = nesmazat, true = smazat
        /// <summary>
        /// Zjistí, zda se má zadaný kod matrice smazat. Nejprve se zkontroluje zda není zařazen do žádné zakázky. Pokud ano dá se rozhodnout, jestli se má smazat i zařazená položka, nebo jestli se má mazání zrušit.
        /// </summary>
        /// <param name="kod">Kod matrice, kterou se snažíme smazat.</param>
        /// <returns>True je vráceno v případě že se matrice má smazat nebo matrice nebyla zařazena. False znamená, že matrice zařazena je a nemá být smazána.</returns>
        private bool smazatPokudZatrideno(string kod)
        {
            if (modulCiselnikMonitoring.KontrolaZatridenychPolozek(kod))
            {
                if (opravduSmazatPokudZatrideno())
                    return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Vypíše upozornění, že jsou tyto matrice zařazeny, a zeptá se, jestli se mají smazat i se zařazenými položkami.
        /// </summary>
        /// <returns>True, pokud uživatel smazání potvrdil.</returns>
        private bool opravduSmazatPokudZatrideno()
        {
            if (MessageBox.Show(AspeClient.StringResource.GetString("strOpravduSmazatMatriciZatrPolozky"), "Monitoring", MessageBoxButtons.YesNo) == DialogResult.Yes)
                return true;
            return false;
        }

        protected override void KopieVety()
        {
            if (Veta == null) return;
            // KopieVety on the details control returns the new record's code; 0 or less means no
            // copy was made, and nothing else happens.
            int KodNoveVety = _ucBase.KopieVety();

            #region se zkopirovanou vetou se nastartuji polozky monitoring - struktura
            if (KodNoveVety > 0)
            {
                // The structure is copied from the current KodVety before KodVety is switched to
                // the new code; reversing these steps would copy from the new record instead.
                modulCiselnikMonitoring.KopirujStrukturu(KodVety, KodNoveVety);
                MessageBox.Show(AspeClient.StringResource.GetString("strCopyOfCurrentRecordWasCreated"));
                this.KodVety = KodNoveVety;
                NahrajVetu();

                if (this.xGrid != null)
                {
                    this.xGrid.Obnov();
                    // After the grid reloads, the copy is selected in it and stored in m_KodVety,
                    // and the details tab is then shown.
                    m_KodVety = xGrid.KodVybranehoRadku = KodNoveVety;
                }

                this.tabControl1.SelectedTab = this.tabPageUdaje;
            }
            #endregion
        }
    }
}
