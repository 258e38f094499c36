/*
 * Shows the exchange-rate list page, built on pgsCisBs, with a list grid and the ucCisKurzy1
 * detail tab. StartModul takes the shared list service from ModulASPESpravce, starts the base and
 * adds the grid. SetXGridDS builds that grid's source from the same service. StopModul stops the
 * base before releasing the service, so start and stop must be called in pairs.
 */
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Summary description for pgsCisKurzy.
	/// </summary>
	public class pgsCisKurzy : pgsCisBs
	{
		
		/// <summary>
		/// The detail control sits on tabPageUdaje and, at run time, also serves as _ucBase.
		/// </summary>
		private AspeClient.modulCiselniky.ucCis.ucCisKurzy ucCisKurzy1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region "Konstruktor a Dispose"
		public pgsCisKurzy()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			// A non-null IDesignerHost means the page is being hosted in a designer rather than
			// running.
			object c = this.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			// Outside the designer, the detail control becomes the base's edit control. In the
			// designer, it is left unset.
			if(c == null)
			{
				_ucBase = ucCisKurzy1;
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The page's own components are disposed first, then the base releases its resources.
			base.Dispose( disposing );
		}
		#endregion "Konstruktor a Dispose"
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisKurzy));
			this.ucCisKurzy1 = new AspeClient.modulCiselniky.ucCis.ucCisKurzy();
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
			this.tabPageUdaje.Controls.Add(this.ucCisKurzy1);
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
			// ucCisKurzy1
			// 
			resources.ApplyResources(this.ucCisKurzy1, "ucCisKurzy1");
			this.errorProvider.SetError(this.ucCisKurzy1, resources.GetString("ucCisKurzy1.Error"));
			this.helpProvider.SetHelpKeyword(this.ucCisKurzy1, resources.GetString("ucCisKurzy1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.ucCisKurzy1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucCisKurzy1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.ucCisKurzy1, resources.GetString("ucCisKurzy1.HelpString"));
			this.errorProvider.SetIconAlignment(this.ucCisKurzy1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucCisKurzy1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.ucCisKurzy1, ((int)(resources.GetObject("ucCisKurzy1.IconPadding"))));
			this.ucCisKurzy1.Name = "ucCisKurzy1";
			this.ucCisKurzy1.ReadOnly = false;
			this.helpProvider.SetShowHelp(this.ucCisKurzy1, ((bool)(resources.GetObject("ucCisKurzy1.ShowHelp"))));
			this.toolTip.SetToolTip(this.ucCisKurzy1, resources.GetString("ucCisKurzy1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.ucCisKurzy1, resources.GetString("ucCisKurzy1.ToolTipTitle"));
			// 
			// pgsCisKurzy
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "pgsCisKurzy";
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
		#region implementace abstraktnich

		/// <summary>
		/// Unlike the other lists, printing stays enabled here.
		/// </summary>
		public override void StartModul()
		{
			// SetXGridDS reads modulCiselnik, so it is assigned before the base starts and the
			// grid is added.
			modulCiselnik = ModulASPESpravce.VratModulCiselnikKurzy();
			base.StartModul();
			PridejXGrid();
			// This runs after the grid is added and leaves the record identification as an empty
			// array rather than null.
			identifikaceVety = new string[0];
		}
		
		/// <summary>
		/// Release the shared service only after the base has stopped using it.
		/// </summary>
		public override void StopModul()
		{
			base.StopModul();
			ModulASPESpravce.UvolniModulCiselnikKurzy();
		}
		
		protected override void SetXGridDS()
		{
			CisXGrid = modulCiselnik.VratICisXGrid("CiselnikKurzyXGrid");
			// A null or empty filter keeps the grid source's own GridWhere.
			if (GridWhere != null && GridWhere != "")
			{
				CisXGrid.GridWhere = GridWhere;
			}
			// Must name the same grid as the VratICisXGrid call.
			xGrid.NastavArgumenty(CisXGrid, "CiselnikKurzyXGrid");
		}
		#endregion implementace abstraktnich
	}
}
