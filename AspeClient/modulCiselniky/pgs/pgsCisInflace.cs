/*
 * Sets up the inflation-rate editor as the active record editor at run time and lists the rows
 * through an XGrid. StartModul sets modulCiselnik, runs the base start, attaches the grid and
 * resets identifikaceVety. StopModul stops the base before releasing the module. SetXGridDS
 * fetches the grid source by name and hands it to xGrid under that same name.
 */
namespace AspeClient.modulCiselniky.pgs
{
	using System.Windows.Forms;
	using static AspeClient.Tools.SdileneObjekty;
	using AspeClient.modulCiselniky.ucCis;
	using AspeServer.Interface;


	/// <summary>
	/// Edit screen for inflation rates, listed in an XGrid with an optional filter.
	/// </summary>
	public class pgsCisInflace : AspeClient.modulCiselniky.pgs.pgsCisBs
	{
		private AspeClient.modulCiselniky.ucCis.ucCisInflace ucCisInflace1;
		private System.ComponentModel.IContainer components = null;


		public pgsCisInflace()
		{
			this.InitializeComponent();
			// Outside a designer host GetService finds no IDesignerHost, so ucCisInflace1 becomes
			// _ucBase only on a running screen.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{   // V Designeru nenacitat pgsCis, spadne to
				_ucBase = ucCisInflace1;
			}
		} // end public


		protected override void Dispose( bool disposing )
		{	// Clean up any resources being used.
			// Owned components are released only on an explicit Dispose, not when the object is
			// finalized.
			if (disposing)
			{
				if (components != null)	components.Dispose();
			}
			base.Dispose( disposing );
		}// end protected


		#region  Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisInflace));
			this.ucCisInflace1 = new AspeClient.modulCiselniky.ucCis.ucCisInflace();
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
			this.tabPageUdaje.Controls.Add(this.ucCisInflace1);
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
			// ucCisInflace1
			// 
			resources.ApplyResources(this.ucCisInflace1, "ucCisInflace1");
			this.errorProvider.SetError(this.ucCisInflace1, resources.GetString("ucCisInflace1.Error"));
			this.helpProvider.SetHelpKeyword(this.ucCisInflace1, resources.GetString("ucCisInflace1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.ucCisInflace1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucCisInflace1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.ucCisInflace1, resources.GetString("ucCisInflace1.HelpString"));
			this.errorProvider.SetIconAlignment(this.ucCisInflace1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisInflace1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.ucCisInflace1, ((int)(resources.GetObject("ucCisInflace1.IconPadding"))));
			this.ucCisInflace1.Name = "ucCisInflace1";
			this.ucCisInflace1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisInflace1, ((bool)(resources.GetObject("ucCisInflace1.ShowHelp"))));
			this.toolTip.SetToolTip(this.ucCisInflace1, resources.GetString("ucCisInflace1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.ucCisInflace1, resources.GetString("ucCisInflace1.ToolTipTitle"));
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "pgsCisInflace";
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

        #region override
		/*  ***************************  
		 * 
		 * ###  override metody  ###*
		 * 
		 * ***************************  */

		public override void StartModul()
		{
			// modulCiselnik is set before base.StartModul, which depends on it.
			modulCiselnik = ModulASPESpravce.VratModulCiselnikInflace();

			base.StartModul();

			// The grid is attached only after base.StartModul has run with the module already set.
			this.PridejXGrid();
			// identifikaceVety is reset to an empty array after the grid has been attached.
			identifikaceVety = new string[0];
		} // end public void StartModul


		public override void StopModul()	
		{
			base.StopModul();

			// The module is released after base.StopModul, so the base class stops while the
			// module still exists.
			ModulASPESpravce.UvolniModulCiselnikInflace();
		} // end public void StopModul


		/// <summary>
		/// Left empty because the rows come from the XGrid, not from the base table fill.
		/// </summary>
		protected override void NaplnTabulku()
		{
		}

        protected override void SetXGridDS()
        {
            CisXGrid = this.modulCiselnik.VratICisXGrid("CiselnikInflaceXGrid");   // GridWhere se ustavuje

            // The filter is applied only when GridWhere is non-empty, so null or "" shows every
            // row.
            if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;

            // This name has to match the key used above to fetch CisXGrid.
            this.xGrid.NastavArgumenty((Ixgrid)CisXGrid, "CiselnikInflaceXGrid");
        } // end private void SetXGridDS
        #endregion override
	}
}
