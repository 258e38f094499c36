/*
 * A list-and-detail editor for budget matrices that switches between two display modes: Dod shows
 * records with typ_inv_dod 0 and Inv shows records with typ_inv_dod 1 or 2. The mode is held in
 * m_ZobrazeniInvDod. StartModul gets the server module, restores the saved splitter heights and
 * initialises the detail control. SetXGridDS then filters the grid by mode and enables or shows
 * the matching "new" menu items. Before a save, KontrolaVzorce turns the c_sr_pol and c_sr_koef
 * rows into a calculation dataset and checks it with CVypocet_KVSR. It blocks the save on errors
 * and allows it on warnings only.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QuareNia;
using AspeSdilene;
using QuareNia.Tools;
using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.SR;
using AspeClient.modulCiselniky.KV_SR.SR;
using AspeShared;
using AspeClient.modulAspe.Komponenty.UdajeZakazka.TestVzorcu;
using AspeClient.modulCiselniky.ucCis;
namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// Summary description for pgsCisSR.
	/// </summary>
	public class pgsCisSR : pgsCisBs
	{
		private System.Windows.Forms.Panel panel10;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mnItemNovyRozv;
		private System.Windows.Forms.MenuItem mnItemNovyNerozv;

		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.LinkLabel linkLabel1;
		/// <summary>
		/// Detail control that receives the loaded record through UkazDetaily and owns the Edit
		/// button and the copy link that StartModul hooks up or hides.
		/// </summary>
		private ucFlexSeVzorcemSR ucFlexSeVzorcemSR1;
		private ucCis.ucCisSR_Seznam ucCisSR_Seznam1;
		/// <summary>
		/// Set in StartModul to the same module object as the inherited modulCiselnik, and used for
		/// record creation, copying and Init of the detail control.
		/// </summary>
		private AspeServer.Interface.ImodulCiselnikSRSeznam modulCiselnikSRSeznam;
		private AspeServer.Interface.ImodulCiselnik modulCiselnikSRPol;
		/// <summary>
		/// Defaults to Dod; set it through ZobrazeniInvDod before StartModul, because StartModul
		/// copies it into the list control and the detail control.
		/// </summary>
		private enumZobrazeniInvDod m_ZobrazeniInvDod = enumZobrazeniInvDod.Dod;

		public pgsCisSR()
		{
			InitializeComponent();
			ucCisSR_Seznam1 = new ucCis.ucCisSR_Seznam();
			// _ucBase is assigned only at run time, so the designer never sees the list control as
			// the base editor.
			if ( GetService( typeof( System.ComponentModel.Design.IDesignerHost) ) == null ) 
			{
				_ucBase = ucCisSR_Seznam1;				
			}
			this.ucCisSR_Seznam1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucCisSR_Seznam1.Location = new System.Drawing.Point(2, 2);
			this.ucCisSR_Seznam1.Name = "ucCisSR_Seznam1";
			this.ucCisSR_Seznam1.ReadOnly = false;
			this.ucCisSR_Seznam1.Size = new System.Drawing.Size(620, 74);
			this.ucCisSR_Seznam1.TabIndex = 0;
			tabPageUdaje.Controls.Add(ucCisSR_Seznam1);
			// The inherited "new" menu is emptied and rebuilt with four items; AddRange below
			// fixes the order in which they appear.
			this.contextMenuNovy.MenuItems.Clear();
			this.mnItemNovy = new System.Windows.Forms.MenuItem();
			this.mnItemNovyRozv = new System.Windows.Forms.MenuItem();
			this.mnItemNovyNerozv = new System.Windows.Forms.MenuItem();
			this.mnItemNovyKopii = new System.Windows.Forms.MenuItem();
			// 
			// mnItemNovyKopii
			// 
			this.mnItemNovyKopii.Index = 1;
			this.mnItemNovyKopii.Text = AspeClient.StringResource.GetString("strNewByCopy");
			
			this.mnItemNovyKopii.Click += new System.EventHandler(this.mnItemNovyKopii_Click);
			// 
			// mnItemNovyRozv
			// 
			this.mnItemNovyRozv.Index = 0;
			this.mnItemNovyRozv.Text = AspeClient.StringResource.GetString("strNewExtended");			
			this.mnItemNovyRozv.Click += new System.EventHandler(this.mnItemNovyRozv_Click);
			// 
			// mnItemNovyNerozv
			// 
			this.mnItemNovyNerozv.Index = 1;
			this.mnItemNovyNerozv.Text = AspeClient.StringResource.GetString("strNewNotExtended");			
			this.mnItemNovyNerozv.Click += new System.EventHandler(this.mnItemNovyNerozv_Click);
			// 
			// mnItemNovy
			// 
			this.mnItemNovy.Index = 2;
			this.mnItemNovy.Text = AspeClient.StringResource.GetString("strNovaVeta");			
			this.mnItemNovy.Click += new System.EventHandler(this.mnItemNovy_Click);
			this.contextMenuNovy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mnItemNovyKopii,
                                                                                              this.mnItemNovyRozv,
                                                                                              this.mnItemNovyNerozv,
																							  this.mnItemNovy});
			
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
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisSR));
			this.panel10 = new System.Windows.Forms.Panel();
			this.ucFlexSeVzorcemSR1 = new AspeClient.modulCiselniky.pgs.ucFlexSeVzorcemSR();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.tabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel10.SuspendLayout();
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
			this.tabControl1.SelectedIndex = 1;
			this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
			this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
			// 
			// tabPageUdaje
			// 
			resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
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
			// panel10
			// 
			resources.ApplyResources(this.panel10, "panel10");
			this.panel10.Controls.Add(this.ucFlexSeVzorcemSR1);
			this.errorProvider.SetError(this.panel10, resources.GetString("panel10.Error"));
			this.helpProvider.SetHelpKeyword(this.panel10, resources.GetString("panel10.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel10.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel10, resources.GetString("panel10.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel10.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel10, ((int)(resources.GetObject("panel10.IconPadding"))));
			this.panel10.Name = "panel10";
			this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel10, resources.GetString("panel10.ToolTip"));
			this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
			// 
			// ucFlexSeVzorcemSR1
			// 
			resources.ApplyResources(this.ucFlexSeVzorcemSR1, "ucFlexSeVzorcemSR1");
			this.errorProvider.SetError(this.ucFlexSeVzorcemSR1, resources.GetString("ucFlexSeVzorcemSR1.Error"));
			this.helpProvider.SetHelpKeyword(this.ucFlexSeVzorcemSR1, resources.GetString("ucFlexSeVzorcemSR1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.ucFlexSeVzorcemSR1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucFlexSeVzorcemSR1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.ucFlexSeVzorcemSR1, resources.GetString("ucFlexSeVzorcemSR1.HelpString"));
			this.errorProvider.SetIconAlignment(this.ucFlexSeVzorcemSR1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucFlexSeVzorcemSR1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.ucFlexSeVzorcemSR1, ((int)(resources.GetObject("ucFlexSeVzorcemSR1.IconPadding"))));
			this.ucFlexSeVzorcemSR1.ImgIndexes = null;
			this.ucFlexSeVzorcemSR1.Name = "ucFlexSeVzorcemSR1";
			this.helpProvider.SetShowHelp(this.ucFlexSeVzorcemSR1, ((bool)(resources.GetObject("ucFlexSeVzorcemSR1.ShowHelp"))));
			this.toolTip.SetToolTip(this.ucFlexSeVzorcemSR1, resources.GetString("ucFlexSeVzorcemSR1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.ucFlexSeVzorcemSR1, resources.GetString("ucFlexSeVzorcemSR1.ToolTipTitle"));
			this.ucFlexSeVzorcemSR1.Load += new System.EventHandler(this.ucFlexSeVzorcemSR1_Load);
			// 
			// linkLabel1
			// 
			resources.ApplyResources(this.linkLabel1, "linkLabel1");
			this.errorProvider.SetError(this.linkLabel1, resources.GetString("linkLabel1.Error"));
			this.helpProvider.SetHelpKeyword(this.linkLabel1, resources.GetString("linkLabel1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.linkLabel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("linkLabel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.linkLabel1, resources.GetString("linkLabel1.HelpString"));
			this.errorProvider.SetIconAlignment(this.linkLabel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("linkLabel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.linkLabel1, ((int)(resources.GetObject("linkLabel1.IconPadding"))));
			this.linkLabel1.Name = "linkLabel1";
			this.helpProvider.SetShowHelp(this.linkLabel1, ((bool)(resources.GetObject("linkLabel1.ShowHelp"))));
			this.toolTip.SetToolTip(this.linkLabel1, resources.GetString("linkLabel1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.linkLabel1, resources.GetString("linkLabel1.ToolTipTitle"));
			this.linkLabel1.Click += new System.EventHandler(this.button2_Click);
			// 
			// splitter2
			// 
			resources.ApplyResources(this.splitter2, "splitter2");
			this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.splitter2, resources.GetString("splitter2.Error"));
			this.helpProvider.SetHelpKeyword(this.splitter2, resources.GetString("splitter2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.splitter2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitter2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.splitter2, resources.GetString("splitter2.HelpString"));
			this.errorProvider.SetIconAlignment(this.splitter2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitter2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.splitter2, ((int)(resources.GetObject("splitter2.IconPadding"))));
			this.splitter2.Name = "splitter2";
			this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
			this.splitter2.TabStop = false;
			this.toolTip.SetToolTip(this.splitter2, resources.GetString("splitter2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
			// 
			// pgsCisSR
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.panel10);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "pgsCisSR";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Controls.SetChildIndex(this.panel11, 0);
			this.Controls.SetChildIndex(this.statusBar1, 0);
			this.Controls.SetChildIndex(this.toolBarCisBs, 0);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.Controls.SetChildIndex(this.panel10, 0);
			this.Controls.SetChildIndex(this.splitter2, 0);
			this.tabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel10.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Read by StartModul, SetXGridDS, NovaVeta and the formula check, so changing it after
		/// StartModul leaves the grid filter and the controls in the old mode.
		/// </summary>
		public enumZobrazeniInvDod ZobrazeniInvDod
		{
			set{m_ZobrazeniInvDod=value;}
			get{return m_ZobrazeniInvDod;}
		}

		public override void StartModul()
		{
			// Stored in both fields before base.StartModul runs, so the inherited code and
			// SetXGridDS both find the module through modulCiselnik.
			modulCiselnik=modulCiselnikSRSeznam=Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSrSeznam();
			base.StartModul();

			InicializujSplitter();
			((AspeClient.modulCiselniky.ucCis.ucCisSR_Seznam)(this._ucBase)).ZobrazeniInvDod=this.m_ZobrazeniInvDod;
			// Dod mode hides the copy link, while Inv mode shows it; both branches cast Parent to
			// Form to set its caption, so this control must sit directly on a Form.
			if(this.m_ZobrazeniInvDod==enumZobrazeniInvDod.Dod)
			{
                this.ucFlexSeVzorcemSR1.llKopirovatDoDR.Visible=false;
                
                    ((Form)this.Parent).Text = AspeClient.StringResource.GetString("strListOfGroupBudgetMatricesCaption");
                
			}
            else
            {
                this.ucFlexSeVzorcemSR1.llKopirovatDoDR.Visible = true;
                ((Form)this.Parent).Text = AspeClient.StringResource.GetString("strListOfGroupBudgetMatricesInvCaption");
            }
            PridejXGrid();
			// Init receives the access rights and the mode, so it must run after the mode has been
			// copied above.
			ucFlexSeVzorcemSR1.Init(modulCiselnikSRSeznam, U_Práva,this.m_ZobrazeniInvDod);
			ucFlexSeVzorcemSR1.btnEdit.Click +=new EventHandler( button1_Click);
			// With no record code yet, ZjistiKod picks one; otherwise the already known record is
			// reloaded into the list control.
			if (KodVety <= 0)
			{
				KodVety = ZjistiKod();					
			}
			else
			{
				_ucBase.PrectiDetail();
			}
			tlbTisk.Enabled=false;
		}
			 
		public override void StopModul()
		{
			// The module is released before the heights are saved; the heights come from the
			// controls, not from the module.
			Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSrSeznam();
			AspeClient.Tools.SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET", SpliterPosKey, tabControl1.Height);			
			AspeClient.Tools.SdileneObjekty.AspeAppSettings.NastavHodnotu("MODULROZPOCET", SpliterPosKey2, ucFlexSeVzorcemSR1.panel1.Height);						
			base.StopModul();
		}
		
		private void InicializujSplitter()
		{
			// A missing setting returns null and leaves the designer height in place; a stored
			// value is cast directly to int.
			object tmp = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("MODULROZPOCET", SpliterPosKey);
			if (tmp!=null)
			{
				tabControl1.Height = (int)tmp;
			}
			tmp = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu("MODULROZPOCET", SpliterPosKey2);
			if (tmp!=null)
			{
				ucFlexSeVzorcemSR1.panel1.Height = (int)tmp;
			}
		}
		
		/// <summary>
		/// Keys under the "MODULROZPOCET" section that StopModul writes and InicializujSplitter
		/// reads.
		/// </summary>
		const string SpliterPosKey = "pgsCisSR.tabControl1";
		const string SpliterPosKey2 = "pgsCisSR.ucFlexSeVzorcemSR1.panel1";

		bool _ZmenenaStruktura;
		public bool ZmenenaStruktura
		{
			get {return _ZmenenaStruktura;}
			set	{_ZmenenaStruktura = value;}
		}

		[AspeSdilene.Modify( "QX", "20.10.2004",  AspeSdilene.TypUpravy.Oprava,
		 Popis="vytvoreno nove uv_, uf_, pridany sloupce, zmenena konfigurace")]
		protected override void SetXGridDS()
		{
			string xGridName=string.Empty;
			// Each mode loads its own grid definition and then narrows any caller filter to its
			// typ_inv_dod values.
			switch(m_ZobrazeniInvDod)
			{
				case enumZobrazeniInvDod.Dod:
                    xGridName = "CiselnikSRSeznamXGrid_D2";
                    CisXGrid = modulCiselnik.VratICisXGrid(xGridName);
					// Example: GridWhere "typ_sr = 1" becomes "typ_sr = 1 AND typ_inv_dod = 0"; an
					// empty or null filter becomes just the type condition.
					if(GridWhere != null && GridWhere != "")
						CisXGrid.GridWhere = GridWhere + " AND typ_inv_dod = 0";
					else
						CisXGrid.GridWhere = "typ_inv_dod = 0";
					xGrid.NastavArgumenty(CisXGrid, xGridName);
					// Only an exact match on these two filter strings changes Enabled; any other
					// filter leaves both items as they were.
					if(this.GridWhere=="typ_sr = 1")
					{
						mnItemNovyNerozv.Enabled=true;
						mnItemNovyRozv.Enabled=false;
					}
					else if(this.GridWhere=="typ_sr = 0")
					{
						mnItemNovyNerozv.Enabled=false;
						mnItemNovyRozv.Enabled=true;
					}
						mnItemNovy.Visible=false;
					break;
				case enumZobrazeniInvDod.Inv:
                    xGridName = "CiselnikSRSeznamXGrid_I2";
					CisXGrid = modulCiselnik.VratICisXGrid(xGridName);
					// The OR is wrapped in parentheses so that an existing caller condition
					// applies to both values, not only to the first.
					if(GridWhere != null && GridWhere != "")
						CisXGrid.GridWhere = GridWhere + " AND (typ_inv_dod = 1 OR typ_inv_dod = 2)";
					else
						CisXGrid.GridWhere = "typ_inv_dod = 1 OR typ_inv_dod = 2" ;
					xGrid.NastavArgumenty(CisXGrid, xGridName);
						// In Inv mode only the generic item stays visible, and it goes through
						// NovaVeta to the Inv creation path.
						mnItemNovyNerozv.Visible=false;
						mnItemNovyRozv.Visible=false;
						mnItemNovy.Visible=true;
					break;
			}
		}

		protected override void UkazDetaily()
		{
			// Nothing is shown until a record has been loaded into VetaDS.
			if (VetaDS != null)
				this.ucFlexSeVzorcemSR1.UkazDetaily (KodVety, VetaDS);
		}

		DataView dv1;
		DataSet dod_sr_ds;
		int parent;
		/// <summary>
		/// Used as the coefficient loop counter inside kontrola_vzorcu.
		/// </summary>
		int i;

		DataRow selectedRow;
		/// <summary>
		/// Written by kontrola_vzorcu and read by KontrolaVzorce to show the detailed test result,
		/// so both calls must happen in that order on the same instance.
		/// </summary>
		ResultDatasetKontroly dsResulty;

		private void button1_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog edits VetaDS directly, so this copy is the only way back if the user
				// cancels.
				DataSet zalVetaDS = (DataSet)VetaDS.Copy();
				this.Cursor = Cursors.WaitCursor;
				using (frmCisSkladaniSR2 frm = new frmCisSkladaniSR2(VetaDS))
				{
					frm.k_sr = KodVety;
					frm.ZobrazeniInvDod=this.m_ZobrazeniInvDod;
					// The wait cursor covers only the construction of the dialog; it is reset
					// before the modal dialog appears.
					this.Cursor = Cursors.Default;

					if (frm.ShowDialog(this)==DialogResult.OK)
					{
						this.UkazDetaily();
					}
					else
					{
						// On cancel or any other result, the backup replaces the changes the
						// dialog made in VetaDS.
						ObnovZeZalohy(zalVetaDS);
						this.UkazDetaily();
					}
					frm.Dispose();
				}

			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
				
			}
		}

		private void ObnovZeZalohy(DataSet zalVetaDS)
		{
			// Clears and refills the existing VetaDS instance rather than replacing it, so
			// anything already holding that DataSet sees the restored rows.
			DataSet ds = VetaDS;
			ds.Clear();
			ds.Merge(zalVetaDS,true);
		}

		protected override bool JeTrebaUlozit()
		{
			// Always false, so the base class is never told that there are unsaved changes.
			return false;
		}

		protected override void NovaVeta()
		{
			// This check uses the write right, while the handlers it calls also check the add
			// right.
			if (!this.U_Práva.Zapis)
			{
				MessageBox.Show( AspeClient.StringResource.GetString("strYouAreNotAllowedToSave"));
				return;
			}
			// Dod mode creates an extended record with argument 0, and Inv mode uses the Inv
			// handler with argument -1.
			switch(this.m_ZobrazeniInvDod)
			{
				case enumZobrazeniInvDod.Dod:
					this.mnItemNovyRozv_Click(null,null);
					break;
				case enumZobrazeniInvDod.Inv:
					this.mnItemNovySRInv_Click(null,null);
					// The save and OK buttons are enabled only for the Inv path.
					tlbUlozit.Enabled = true;
					tlbOK.Enabled = true;

					break;
			}
		}

		private void mnItemNovySRInv_Click(object sender, EventArgs e)
		{
			if (!this.U_Práva.NovaVeta)
			{
				MessageBox.Show( AspeClient.StringResource.GetString("strYouAreNotAllowedToAdd"));
				return;
			}
			PrepniNaTabPageUdaje();
			try
			{
				// The server creates the record and returns its code, which becomes the current
				// KodVety before the detail is reread.
				int idd = modulCiselnikSRSeznam.VytvorDefaultniVetu(-1) ;


				MessageBox.Show( AspeClient.StringResource.GetString("strNewExtended_CF_WasCreatedSR"));
				KodVety = idd;
				_ucBase.PrectiDetail();
				this.UkazDetaily();
				// Resets the grid data holder to an empty DataSet after an Inv record has been
				// created.
				dsGrid = new DataSet();
				if (tabControl1.SelectedTab == tabPageSeznam)
				{
					// When the list tab is active, the grid selection moves to the new record.
					xGrid.IndexVybranehoRadku = this.m_KodVety;
				}
			}
			catch (AspeException upEx)
			{
				if (upEx.ID == ErrorID.Udaj_NIV)
				{
					MessageBox.Show(upEx.Message, AspeClient.StringResource.GetString( "strErrorCannotCreateRecord" ));
				}
				else if (upEx.ID == ErrorID.ExceptionNenalezenVzorDoSRINV_NedosazeneEOPataDodatku)
				{
					MessageBox.Show(upEx.Message, AspeClient.StringResource.GetString( "strErrorCannotCreateRecord" ));
				}
				
			}
		}

		private void mnItemNovy_Click(object sender, EventArgs e)
		{
			// Goes through NovaVeta so that the write-right check and the mode dispatch apply to
			// this menu item too.
			this.NovaVeta();
		}

		private void mnItemNovyRozv_Click(object sender, EventArgs e)
		{
			if (!this.U_Práva.NovaVeta)
			{
				MessageBox.Show( AspeClient.StringResource.GetString("strYouAreNotAllowedToAdd"));
				return;
			}
			PrepniNaTabPageUdaje();
			try
			{
				// Argument 0 is the extended variant; the non-extended handler passes 1 and the
				// Inv handler passes -1.
				int idd = modulCiselnikSRSeznam.VytvorDefaultniVetu(0) ;


				MessageBox.Show( AspeClient.StringResource.GetString("strNewExtended_CF_WasCreatedSR"));
				KodVety = idd;
				_ucBase.PrectiDetail();
				this.UkazDetaily();
			}
			catch (AspeException upEx)
			{
				if (upEx.ID == ErrorID.Udaj_NIV)
				{
					MessageBox.Show(upEx.Message, AspeClient.StringResource.GetString( "strErrorCannotCreateRecord" ));
				}
				else if (upEx.ID == ErrorID.ExceptionNenalezenVzorDoSRINV_NedosazeneEOPataDodatku)
				{
					MessageBox.Show(upEx.Message, AspeClient.StringResource.GetString( "strErrorCannotCreateRecord" ));
				}
				
			}
		}

		private void mnItemNovyNerozv_Click(object sender, EventArgs e)
		{
			if (!this.U_Práva.NovaVeta)
			{
				MessageBox.Show( AspeClient.StringResource.GetString("strYouAreNotAllowedToAdd"));
				return;
			}
			PrepniNaTabPageUdaje();
			try
			{
				// Same flow as the extended handler, but with argument 1 and its own confirmation
				// text.
				int idd = modulCiselnikSRSeznam.VytvorDefaultniVetu(1) ;

				MessageBox.Show( AspeClient.StringResource.GetString("strNewUnExtended_CF_WasCreatedSR"));
				KodVety = idd;
				_ucBase.PrectiDetail();
				this.UkazDetaily();
			}
			catch (AspeException upEx)
			{
				if (upEx.ID == ErrorID.Udaj_NIV)
				{
					MessageBox.Show(upEx.Message, AspeClient.StringResource.GetString( "strErrorCannotCreateRecord" ));
				}
				else if (upEx.ID == ErrorID.ExceptionNenalezenVzorDoSRINV_NedosazeneEOPataDodatku)
				{
					MessageBox.Show(upEx.Message, AspeClient.StringResource.GetString( "strErrorCannotCreateRecord" ));
				}
			}
		}

		private void mnItemNovyKopii_Click(object sender, EventArgs e)
		{
			if (!this.U_Práva.NovaVeta)
			{
				MessageBox.Show( AspeClient.StringResource.GetString("strYouAreNotAllowedToAdd"));
				return;
			}
			PrepniNaTabPageUdaje();
			try
			{
				// Copies the current record on the server; the copy's code then becomes the
				// current record.
				int idd = modulCiselnikSRSeznam.VytvorKopiiAktualniVety(this.KodVety) ;
				MessageBox.Show( AspeClient.StringResource.GetString("strCopyOfCurrentRecordWasCreated"));
				KodVety = idd;
				_ucBase.PrectiDetail();
				this.UkazDetaily();
				if (tabControl1.SelectedTab == tabPageSeznam)
				{
					xGrid.IndexVybranehoRadku = this.m_KodVety;
				}

			}
			catch (AspeException upEx)
			{
				AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(upEx));				
			}
		}

		private void dsMgr_PositionChanged(object sender, System.EventArgs e)
		{

		}
		private void pgsCisPKV2_RowChanging(object sender, System.Data.DataRowChangeEventArgs e)
		{
			DataRow row = e.Row;
			DataRowAction act = e.Action;
		}

		private void ucCisKV_Seznam1_OnBeforeEndEdit(object sender)
		{
			// Validate runs first so that the active control commits its value before
			// EndCurrentEdit pushes pending edits into VetaDS.
			this.Validate();
			this.BindingContext[VetaDS].EndCurrentEdit();
		}

		private void button1_Click_1(object sender, System.EventArgs e)
		{
			
		}
		private void button2_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Returns a new DataSet whose tables report the outcome: "polozky1" for a constraint error
		/// while building, "polozky" for calculation errors and "varovani" for warnings. A DataSet
		/// with no tables means the check passed.
		/// </summary>
		public DataSet kontrola_vzorcu(DataSet dsVeta)
		{
			DataSet polVzorce;
			// The dataset type follows the display mode, but the calculation method chosen later
			// follows the record's own typ_inv_dod.
			if(this.m_ZobrazeniInvDod==enumZobrazeniInvDod.Dod)
				polVzorce= new VypocetniDataset_SR();
			else
				polVzorce = new VypocetniDataset_SR_INV();
			DataSet ds = new DataSet();
			DataRow pol;
			DataRow vzorec;
			DataRow koef;

			CVypocet_KVSR vypocet;

			try
			{
				#region vytvoření tabulek ve tvaru pro výpočet
				// Deleted rows are skipped, so only the rows being kept are checked.
				foreach (DataRow rad_rad in dsVeta.Tables["c_sr_pol"].Rows)
				{
					if (rad_rad.RowState != DataRowState.Deleted)
					{
						vzorec = polVzorce.Tables["r_sr_vzorce"].NewRow();

						pol = polVzorce.Tables["POL"].NewRow();
						// Only typ_vypoctu "0" rows carry a formula: they get their coefficients,
						// a k_vzorec link and an added formula row. Other rows create a formula
						// row but never add it.
						if(rad_rad["typ_vypoctu"].ToString().Trim()=="0")
						{
							// Coefficients are matched to the item by k_psr equal to the item's
							// kod; for example, the rows with k_psr 5 go to the item with kod 5.
							for(i=0;i<dsVeta.Tables["c_sr_koef"].Rows.Count;i++)
							{
								if(dsVeta.Tables["c_sr_koef"].Rows[i].RowState!=DataRowState.Deleted)
								{
									DataRow radek1=dsVeta.Tables["c_sr_koef"].Rows[i];
							
								if((int)radek1["k_psr"]==(int)rad_rad["kod"])
								{
									koef=polVzorce.Tables["r_sr_koef"].NewRow();			

									koef["k_vzorec"] = radek1["k_psr"];
									koef["znacka"] = radek1["znacka"];
									koef["koef"] = radek1["koef"];

									polVzorce.Tables["r_sr_koef"].Rows.Add(koef);
								}
								}
							}
							// A null or blank formula is stored as an empty string in both the
							// formula table and the item table.
							pol["k_vzorec"] = rad_rad["kod"];
							vzorec["kod"] = rad_rad["kod"];
							if( (rad_rad["vzorec"] != DBNull.Value) && ( rad_rad["vzorec"].ToString().Trim() != "" ) )
							{
								vzorec["vzorec"] = rad_rad["vzorec"];
								pol["Vzorec"] = rad_rad["vzorec"];
							}
							else
							{
								vzorec["vzorec"] = String.Empty;
								pol["Vzorec"] = String.Empty;
							}

							polVzorce.Tables["r_sr_vzorce"].Rows.Add(vzorec);
								
						}
						else
							pol["k_vzorec"] = DBNull.Value;

						// Prices and bases are zeroed because only the formula structure is
						// checked here, not real amounts.
						pol["kod"] = rad_rad["kod"];
						pol["typ_vypoctu"] = rad_rad["typ_vypoctu"];
						pol["nc"] = 0;
						pol["oc"] = 0;
						pol["oc_mena"] = 0;
						pol["zaklad1"] = 0;
						pol["zaklad2"] = 0; 
						pol["zaklad3"] = 0; 

						pol["k_typ_sr"] = rad_rad["k_typ_sr"];
						pol["stavVypoctu"] = DBNull.Value;
						pol["znacka"] = rad_rad["k_typ_psr-c_sr_typy-znacka"];
						pol["k_predch"] = rad_rad["k_predch"];

						polVzorce.Tables["POL"].Rows.Add(pol);
					}
				}
				#endregion
			}
			catch (System.Data.ConstraintException e)
			{
				// A ConstraintException while filling the calculation tables ends the check at
				// once with one generic error row, which KontrolaVzorce reports as duplicate
				// marks.
				ds.Tables.Add("polozky1");
				ds.Tables["polozky1"].Columns.Add("znacka");
				ds.Tables["polozky1"].Columns.Add("Typ_chyby");
				DataRow rr = ds.Tables["polozky1"].NewRow();

				rr["znacka"] = AspeClient.StringResource.GetString( "strError");
				rr["Typ_chyby"] = AspeClient.StringResource.GetString( "strVzorecNemuzeObsahovatPolSeStejnouZnackou");
				ds.Tables["polozky1"].Rows.Add(rr);
				return ds;
			}

			vypocet = new CVypocet_KVSR();


			// Example: typ_inv_dod "0" with typ_sr "1" uses NEROZVADEJICI_SR; typ_inv_dod "0" with
			// any other typ_sr uses DODATEK_DO_SR; any other typ_inv_dod uses the investment check
			// plus dodKontrola.
			if(dsVeta.Tables["c_sr_seznam"].Rows[0]["typ_inv_dod"].ToString().Trim()=="0")
			{
				if(dsVeta.Tables["c_sr_seznam"].Rows[0]["typ_sr"].ToString().Trim()=="1")
				{
					dsResulty = vypocet.ProvedKontroluVzorce(polVzorce,ZpusobVypoctu.NEROZVADEJICI_SR);
				}
				else
				{
					dsResulty=	vypocet.ProvedKontroluVzorce(polVzorce,ZpusobVypoctu.DODATEK_DO_SR);
				}
			}
			else
			{
				dsResulty=vypocet.ProvedKontroluVzorce(polVzorce,ZpusobVypoctu.INVESTIME_CAST_SR);
				// Adds the check for formulas that refer to type 4 items on top of the
				// calculator's result.
				dsResulty=dodKontrola(dsResulty,dsVeta);
			}
			

			bool b_kontrola=false;

			// One failed status row is enough to collect the error details.
			foreach(System.Data.DataRow rr in dsResulty.Tables["dtStatus"].Rows)
			{
				if((bool)rr["kontrola_uspesna"] ==false)
				{
					b_kontrola=true;
					break;
				}
			}

			if (b_kontrola == true)
			{
				ds.Tables.Add("polozky");
				ds.Tables["polozky"].Columns.Add("znacka");
				ds.Tables["polozky"].Columns.Add("Typ_chyby");
				// Only details marked "CHYBA" are copied; the inner scan over the rows already
				// collected decides whether each one is added.
				foreach (DataRow rr in dsResulty.Tables["dtPodrobnosti"].Rows)
				{
					if (rr["dokonceni_vypoctu"].ToString().Trim() == "CHYBA")
					{
						bool odstran = true ;
						if (ds.Tables["polozky"].Rows.Count != 0)
						{
							for (int jj = 0; jj < ds.Tables["polozky"].Rows.Count; jj++)
							{
								if (ds.Tables["polozky"].Rows[jj]["znacka"] == rr["znacka"] )
								{
									odstran = false ;
									break;
								}
							}	
						}
						if (odstran)					
						{
							DataRow row = ds.Tables["polozky"].NewRow();
							row["znacka"] = rr["znacka"];
							row["Typ_chyby"] = rr["detail"];
							ds.Tables["polozky"].Rows.Add(row);
						}
					}
				}
			}
			// The warning table is created only when a "Varování" row exists, so the loop below
			// reaches it only in that case.
			bool b_varovani=false;
			for(int ii=0;ii<dsResulty.Tables["dtPodrobnosti"].Rows.Count;ii++)
			{
				if (dsResulty.Tables["dtPodrobnosti"].Rows[ii]["dokonceni_vypoctu"].ToString().Trim()=="Varování")
				{
					b_varovani=true;
					break;
				}
			}
			if (b_varovani == true)
			{
				ds.Tables.Add("varovani");
				ds.Tables["varovani"].Columns.Add("znacka");
				ds.Tables["varovani"].Columns.Add("Typ_chyby");
			}
			foreach (DataRow rr in dsResulty.Tables["dtPodrobnosti"].Rows)
			{
				if (rr["dokonceni_vypoctu"].ToString().Trim() == "Varování")
				{
					bool odstran = true ;
					if (ds.Tables["varovani"].Rows.Count != 0)
					{
						for (int jj = 0; jj < ds.Tables["varovani"].Rows.Count; jj++)
						{
							if (ds.Tables["varovani"].Rows[jj]["znacka"] == rr["znacka"] )
							{
								odstran = false ;
								break;
							}
						}	
					}
					if (odstran)					
					{
						DataRow row = ds.Tables["varovani"].NewRow();
						row["znacka"] = rr["znacka"];
						row["Typ_chyby"] = rr["detail"];
						ds.Tables["varovani"].Rows.Add(row);
					}
				}
			}
			// The ds returned here is never null.
			return ds;
		}

		
		/// <summary>
		/// Flags each typ_vypoctu "0" formula that refers to the mark of a non-deleted typ_vypoctu
		/// "4" item, writing into the calculator's own status and detail tables.
		/// </summary>
		private ResultDatasetKontroly dodKontrola(ResultDatasetKontroly dsRes, DataSet dsVet)
		{
			// Holds at most 1000 marks; c counts how many are filled.
			string[] x=new string[1000];
			int c=0;
			foreach (DataRow rad in dsVet.Tables["c_sr_pol"].Rows)
			{
				// Only type 4 items with a non-empty mark are collected, and the mark is trimmed.
				if(rad.RowState!=DataRowState.Deleted&& rad["typ_vypoctu"].ToString().Trim()=="4" && rad["k_typ_psr-c_sr_typy-znacka"].ToString().Trim()!="")
				{
					x[c]=rad["k_typ_psr-c_sr_typy-znacka"].ToString().Trim();
					c++;
				}
			}

			string str;
			string str2;
			foreach (DataRow rad in dsVet.Tables["c_sr_pol"].Rows)
			{
				if(rad.RowState!=DataRowState.Deleted &&rad["typ_vypoctu"].ToString().Trim()=="0" && rad["vzorec"]!=DBNull.Value && rad["vzorec"].ToString().Trim()!="")
				{
					str=rad["vzorec"].ToString().Trim();
					for(int j=0;j<c;j++)
					{
						// Marks appear in formulas in square brackets; for example, mark "A1"
						// matches the formula "[A1]*2".
						str2="["+x[j]+"]";
						if(str.IndexOf(str2)!=-1)
						{
							DataRow newRow1 = ((System.Data.DataTable)dsRes.dtStatus).NewRow();
							newRow1["kontrola_uspesna"] = "false";
							newRow1["poznamka"] = AspeClient.StringResource.GetString("strKalkulacniVzorecObsahujeChybu");
							dsRes.Tables["dtStatus"].Rows.Add(newRow1);
							DataRow newRow2 = dsRes.Tables["dtPodrobnosti"].NewRow();
							newRow2["znacka"] = rad["k_typ_psr-c_sr_typy-znacka"];
							newRow2["detail"] = AspeClient.StringResource.GetString("strKalkVzorecObsahujePolozkuTypText");
							newRow2["dokonceni_vypoctu"] = AspeClient.StringResource.GetString("strChyba");
							dsRes.Tables["dtPodrobnosti"].Rows.Add(newRow2);
							// Stops at the first match, so each formula row gets at most one
							// status row and one detail row.
							break;
						}
					}
				}
			}
			return dsRes;
		}

		protected override bool KontrolaVzorce()
		{
			// An empty c_sr_pol table fails with a message and the check is skipped.
			if(this.VetaDS.Tables["c_sr_pol"].Rows.Count!=0)
			{
				DataSet ds = this.kontrola_vzorcu(this.VetaDS);
				if (ds != null)
				{
					// The constraint failure is tested first because in that case dsResulty was
					// not refreshed by this run.
					if (ds.Tables["polozky1"] != null)
					{
						MessageBox.Show(AspeClient.StringResource.GetString( "strMatriceNemuzeObsahovatPolozkyStejneZnacky"));
						
						return false;
					}
					else if (ds.Tables["polozky"] != null)
					{
						// The full detail window reads the dsResulty field stored by
						// kontrola_vzorcu, not the reduced ds.
						frmTestResult frm = new frmTestResult();
						frm.ShowTestResultWindow(this.dsResulty);						
						return false;
					}
					// Warnings alone still allow the save.
					if (ds.Tables["varovani"] != null)
					{
						return true;
					}
				}
				return true;
			}
			MessageBox.Show(AspeClient.StringResource.GetString( "strPrazdnyRozpocet"));
			return false;
		}

		protected override void UpdateVety()
		{
			if (!this.U_Práva.Zapis)
			{
				MessageBox.Show( AspeClient.StringResource.GetString("strYouAreNotAllowedToSave"));
				return;
			}
			// The base save runs only when the formula check passes; otherwise a generic error
			// message is shown.
			if(this.KontrolaVzorce()==true)
			{
				base.UpdateVety ();
				this.UkazDetaily();
			}
			else
				MessageBox.Show(AspeClient.StringResource.GetString( "strChybaNew"));
		}

		protected override void JenUlozit()
		{
			if (!this.U_Práva.Zapis)
			{
				MessageBox.Show( AspeClient.StringResource.GetString("strYouAreNotAllowedToSave"));
				return;
			}
			// Saves without running KontrolaVzorce; only the write right is checked.
			base.UpdateVety();
			this.UkazDetaily();
		}


		private void ucFlexSeVzorcemSR1_Load(object sender, EventArgs e)
		{

		}
	}
}
