/*
 * Shows a grid of records with a detail editor, backed by a server codebook module that StartModul
 * fetches and StopModul releases. StartModul must run first, because SetXGridDS reads
 * modulCiselnik to get the grid source. The grid filter is built from KodUtvaruDefault, which is
 * stored on the embedded control, or else from GridWhere. Changing KodUtvaruDefault rebuilds the
 * source. UpdateVety blocks a save whose unit code is not positive.
 */
#region

using System.Windows.Forms;
using AspeClient.modulCiselniky.ucCis;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;

#endregion

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Summary description for pgsCisPrac.
    /// </summary>
    public class pgsCisPrac : pgsCisBs
    {
        /// <summary>
        /// Embedded editor for the current record; it also holds KodUtvaruDefault, which the grid
        /// filter reads.
        /// </summary>
        protected ucCisPrac ucCisPrac1;
        private System.ComponentModel.IContainer components;

        public pgsCisPrac()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Only at run time, when no designer host is present, is the embedded control handed
            // to the base class as its editor.
            if (GetService(typeof (System.ComponentModel.Design.IDesignerHost)) == null)
            {
                _ucBase = ucCisPrac1;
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (pgsCisPrac));
            ucCisPrac1 = new ucCisPrac();
            tabControl1.SuspendLayout();
            tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // panel11
            // 
            resources.ApplyResources(panel11, "panel11");
            errorProvider.SetError(panel11, resources.GetString("panel11.Error"));
            helpProvider.SetHelpKeyword(panel11, resources.GetString("panel11.HelpKeyword"));
            helpProvider.SetHelpNavigator(panel11, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("panel11.HelpNavigator"))));
            helpProvider.SetHelpString(panel11, resources.GetString("panel11.HelpString"));
            errorProvider.SetIconAlignment(panel11, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("panel11.IconAlignment"))));
            errorProvider.SetIconPadding(panel11, ((int) (resources.GetObject("panel11.IconPadding"))));
            helpProvider.SetShowHelp(panel11, ((bool) (resources.GetObject("panel11.ShowHelp"))));
            toolTip.SetToolTip(panel11, resources.GetString("panel11.ToolTip"));
            toolTip.SetToolTipTitle(panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            errorProvider.SetError(tabControl1, resources.GetString("tabControl1.Error"));
            helpProvider.SetHelpKeyword(tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            helpProvider.SetHelpNavigator(tabControl1, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("tabControl1.HelpNavigator"))));
            helpProvider.SetHelpString(tabControl1, resources.GetString("tabControl1.HelpString"));
            errorProvider.SetIconAlignment(tabControl1, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("tabControl1.IconAlignment"))));
            errorProvider.SetIconPadding(tabControl1, ((int) (resources.GetObject("tabControl1.IconPadding"))));
            helpProvider.SetShowHelp(tabControl1, ((bool) (resources.GetObject("tabControl1.ShowHelp"))));
            toolTip.SetToolTip(tabControl1, resources.GetString("tabControl1.ToolTip"));
            toolTip.SetToolTipTitle(tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPageUdaje
            // 
            resources.ApplyResources(tabPageUdaje, "tabPageUdaje");
            tabPageUdaje.Controls.Add(ucCisPrac1);
            errorProvider.SetError(tabPageUdaje, resources.GetString("tabPageUdaje.Error"));
            helpProvider.SetHelpKeyword(tabPageUdaje, resources.GetString("tabPageUdaje.HelpKeyword"));
            helpProvider.SetHelpNavigator(tabPageUdaje, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("tabPageUdaje.HelpNavigator"))));
            helpProvider.SetHelpString(tabPageUdaje, resources.GetString("tabPageUdaje.HelpString"));
            errorProvider.SetIconAlignment(tabPageUdaje, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("tabPageUdaje.IconAlignment"))));
            errorProvider.SetIconPadding(tabPageUdaje, ((int) (resources.GetObject("tabPageUdaje.IconPadding"))));
            helpProvider.SetShowHelp(tabPageUdaje, ((bool) (resources.GetObject("tabPageUdaje.ShowHelp"))));
            toolTip.SetToolTip(tabPageUdaje, resources.GetString("tabPageUdaje.ToolTip"));
            toolTip.SetToolTipTitle(tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            resources.ApplyResources(tabPageSeznam, "tabPageSeznam");
            errorProvider.SetError(tabPageSeznam, resources.GetString("tabPageSeznam.Error"));
            helpProvider.SetHelpKeyword(tabPageSeznam, resources.GetString("tabPageSeznam.HelpKeyword"));
            helpProvider.SetHelpNavigator(tabPageSeznam, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("tabPageSeznam.HelpNavigator"))));
            helpProvider.SetHelpString(tabPageSeznam, resources.GetString("tabPageSeznam.HelpString"));
            errorProvider.SetIconAlignment(tabPageSeznam, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("tabPageSeznam.IconAlignment"))));
            errorProvider.SetIconPadding(tabPageSeznam, ((int) (resources.GetObject("tabPageSeznam.IconPadding"))));
            helpProvider.SetShowHelp(tabPageSeznam, ((bool) (resources.GetObject("tabPageSeznam.ShowHelp"))));
            toolTip.SetToolTip(tabPageSeznam, resources.GetString("tabPageSeznam.ToolTip"));
            toolTip.SetToolTipTitle(tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            // 
            // tlbFirst
            // 
            resources.ApplyResources(tlbFirst, "tlbFirst");
            // 
            // tlbPrev
            // 
            resources.ApplyResources(tlbPrev, "tlbPrev");
            // 
            // tlbNext
            // 
            resources.ApplyResources(tlbNext, "tlbNext");
            // 
            // tlbLast
            // 
            resources.ApplyResources(tlbLast, "tlbLast");
            // 
            // tlbNovy
            // 
            resources.ApplyResources(tlbNovy, "tlbNovy");
            // 
            // tlbUlozit
            // 
            resources.ApplyResources(tlbUlozit, "tlbUlozit");
            // 
            // tlbDelete
            // 
            resources.ApplyResources(tlbDelete, "tlbDelete");
            // 
            // tlbUndo
            // 
            resources.ApplyResources(tlbUndo, "tlbUndo");
            // 
            // tlbImport
            // 
            resources.ApplyResources(tlbImport, "tlbImport");
            // 
            // tlbExport
            // 
            resources.ApplyResources(tlbExport, "tlbExport");
            // 
            // tlbMinUI
            // 
            resources.ApplyResources(tlbMinUI, "tlbMinUI");
            // 
            // tlbARES
            // 
            resources.ApplyResources(tlbARES, "tlbARES");
            // 
            // tlbTisk
            // 
            resources.ApplyResources(tlbTisk, "tlbTisk");
            // 
            // tlbOK
            // 
            resources.ApplyResources(tlbOK, "tlbOK");
            // 
            // statusBar1
            // 
            resources.ApplyResources(statusBar1, "statusBar1");
            errorProvider.SetError(statusBar1, resources.GetString("statusBar1.Error"));
            helpProvider.SetHelpKeyword(statusBar1, resources.GetString("statusBar1.HelpKeyword"));
            helpProvider.SetHelpNavigator(statusBar1, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("statusBar1.HelpNavigator"))));
            helpProvider.SetHelpString(statusBar1, resources.GetString("statusBar1.HelpString"));
            errorProvider.SetIconAlignment(statusBar1, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("statusBar1.IconAlignment"))));
            errorProvider.SetIconPadding(statusBar1, ((int) (resources.GetObject("statusBar1.IconPadding"))));
            helpProvider.SetShowHelp(statusBar1, ((bool) (resources.GetObject("statusBar1.ShowHelp"))));
            toolTip.SetToolTip(statusBar1, resources.GetString("statusBar1.ToolTip"));
            toolTip.SetToolTipTitle(statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            // 
            // mnItemNovy
            // 
            resources.ApplyResources(mnItemNovy, "mnItemNovy");
            // 
            // mnItemNovyKopii
            // 
            resources.ApplyResources(mnItemNovyKopii, "mnItemNovyKopii");
            // 
            // contextMenuNovy
            // 
            resources.ApplyResources(contextMenuNovy, "contextMenuNovy");
            // 
            // toolBarCisBs
            // 
            resources.ApplyResources(toolBarCisBs, "toolBarCisBs");
            helpProvider.SetHelpKeyword(toolBarCisBs, resources.GetString("toolBarCisBs.HelpKeyword"));
            helpProvider.SetHelpNavigator(toolBarCisBs, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("toolBarCisBs.HelpNavigator"))));
            helpProvider.SetHelpString(toolBarCisBs, resources.GetString("toolBarCisBs.HelpString"));
            helpProvider.SetShowHelp(toolBarCisBs, ((bool) (resources.GetObject("toolBarCisBs.ShowHelp"))));
            toolTip.SetToolTip(toolBarCisBs, resources.GetString("toolBarCisBs.ToolTip"));
            toolTip.SetToolTipTitle(toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // errorProvider
            // 
            resources.ApplyResources(errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(helpProvider, "helpProvider");
            // 
            // ucCisPrac1
            // 
            resources.ApplyResources(ucCisPrac1, "ucCisPrac1");
            errorProvider.SetError(ucCisPrac1, resources.GetString("ucCisPrac1.Error"));
            helpProvider.SetHelpKeyword(ucCisPrac1, resources.GetString("ucCisPrac1.HelpKeyword"));
            helpProvider.SetHelpNavigator(ucCisPrac1, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("ucCisPrac1.HelpNavigator"))));
            helpProvider.SetHelpString(ucCisPrac1, resources.GetString("ucCisPrac1.HelpString"));
            errorProvider.SetIconAlignment(ucCisPrac1, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("ucCisPrac1.IconAlignment"))));
            errorProvider.SetIconPadding(ucCisPrac1, ((int) (resources.GetObject("ucCisPrac1.IconPadding"))));
            ucCisPrac1.Name = "ucCisPrac1";
            ucCisPrac1.ReadOnly = false;
            helpProvider.SetShowHelp(ucCisPrac1, ((bool) (resources.GetObject("ucCisPrac1.ShowHelp"))));
            toolTip.SetToolTip(ucCisPrac1, resources.GetString("ucCisPrac1.ToolTip"));
            toolTip.SetToolTipTitle(ucCisPrac1, resources.GetString("ucCisPrac1.ToolTipTitle"));
            // 
            // pgsCisPrac
            // 
            resources.ApplyResources(this, "$this");
            BackColor = System.Drawing.Color.White;
            errorProvider.SetError(this, resources.GetString("$this.Error"));
            helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator) (resources.GetObject("$this.HelpNavigator"))));
            helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment) (resources.GetObject("$this.IconAlignment"))));
            errorProvider.SetIconPadding(this, ((int) (resources.GetObject("$this.IconPadding"))));
            Name = "pgsCisPrac";
            helpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            tabControl1.ResumeLayout(false);
            tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        /// <summary>
        /// The module is assigned before base.StartModul, so the base starts with this screen's
        /// module; identifikaceVety then names the two columns used to identify the edited row.
        /// </summary>
        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikPracovnici();
            base.StartModul();
            PridejXGrid();
            // Potřebuju znát informace, které vedou k identifikaci zpracovannou vetu v databazi.
            identifikaceVety = new[] {"znacka", "prijmeni"};
        }

        /// <summary>
        /// The module is released only after the base has stopped, pairing with the fetch in
        /// StartModul.
        /// </summary>
        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikPracovnici();
        }

        /// <summary>
        /// Left empty on purpose so that the base class fills no table here.
        /// </summary>
        protected override void NaplnTabulku()
        {
        }

        /// <summary>
        /// The filter is built from scratch on each call, so a repeated call replaces the previous
        /// GridWhere instead of appending to it.
        /// </summary>
        protected override void SetXGridDS()
        {
            string where = "";

            // A fresh grid source is requested on every call, which requires modulCiselnik to be
            // set by StartModul.
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikPracovniciXGrid");

            // A positive default unit takes precedence and GridWhere is then ignored. For example,
            // KodUtvaruDefault 12 gives "k_utvar =  12 AND (k_uzivatel is null or ...)".
            if (KodUtvaruDefault > 0)
            {
                where = string.Format("k_utvar =  {0}", KodUtvaruDefault);
            }
            else if ((GridWhere != null) && (GridWhere != ""))
            {
                where = GridWhere;
            }

            // AND is added only when a filter exists. The user clause always applies, so the grid
            // lists employees with no linked user or with a user whose typ is not 1.
            if (!string.IsNullOrEmpty(where))
                where += " AND ";
            where += "(k_uzivatel is null or exists(select 1 from c_uzivatele where kod = c_pracovnici.k_uzivatel and typ <> 1))";

            // With KodUtvaruDefault 0 and an empty GridWhere, the filter is only the parenthesised
            // user clause.
            CisXGrid.GridWhere = where;

            // GridWhere is set before NastavArgumenty so that the grid is bound to the already
            // filtered source.
            xGrid.NastavArgumenty(CisXGrid, "CiselnikPracovniciXGrid");
        }

        /// <summary>
        /// The value lives on ucCisPrac1 rather than on this page, so the editor and the grid
        /// filter share it.
        /// </summary>
        public int KodUtvaruDefault
        {
            get
            {
                return ucCisPrac1.KodUtvaruDefault;
            }

            set
            {
                // Assigning the same value does nothing. A change rebuilds the grid source only
                // once xGrid exists.
                if (ucCisPrac1.KodUtvaruDefault != value)
                {
                    ucCisPrac1.KodUtvaruDefault = value;
                    if (xGrid != null)
                    {
                        SetXGridDS();
                    }
                }
            }
        }

        public void Hide_tlbTisk()
        {
            tlbTisk.Visible = false;
        }

        public void Hide_tlbOK()
        {
            tlbOK.Visible = false;
            // Hiding the OK button also hides the status bar.
            statusBar1.Hide();
        }

        protected override void UpdateVety()
        {
            // Without VetaDS the unit check is skipped and the base save runs directly.
            if (VetaDS != null)
            {
                // Every employee must have an organisational unit. A value of zero or less blocks
                // the save, shows the message and switches back to the first tab. Only the first
                // row of VetaDS is checked.
                if ((int) VetaDS.Tables[0].Rows[0]["k_utvar"] <= 0)
                {
                    MessageBox.Show(StringResource.GetString("strPleaseSelectSection"), StringResource.GetString("strNoSectionSelected"));
                    tabControl1.SelectedIndex = 0;
                    return;
                }
            }
            // Reached only when there is no VetaDS or the unit code is positive.
            base.UpdateVety();
        }
    }
}
