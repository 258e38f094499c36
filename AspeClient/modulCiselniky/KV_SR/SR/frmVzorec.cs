/*
 * A two-page wizard that builds the calculation formula for one c_sr_pol item. On page 0 the user
 * chooses between writing a new formula and adding a part to the existing one. Next stores that
 * choice in radio, fills table with the kods the formula may not use, and greys their tree nodes.
 * On page 1 the user composes bracketed znacka terms by double-click or drag and may enter a
 * coefficient. Finish calls NovyVzorec or PridameVzorec, which add coefficient rows to the DATA
 * table and update Vzorec. DATA, and Vzorec when adding, must be set before Finish.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.Expander;
using System.Data;
using AspeClient.modulCiselniky.ucCis;
using AspeServer.Interface;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;



namespace AspeClient.modulCiselniky.KV_SR.SR
{
	/// <summary>
	/// Summary description for frmVzorec.
	/// </summary>
	public class frmVzorec : AspeBaseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Source of the c_sr_pol item rows used for the tree and of the c_sr_seznam settings row
		/// read by NextClick.
		/// </summary>
		private DataSet ds;
		private ImodulCiselnikSRSeznam SR_seznam;
      private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textVzorec;

        /// <summary>
        /// kod of the item whose formula is being built; cdr is looked up by it.
        /// </summary>
        private int cislovetve;
        /// <summary>
        /// Coefficient rows with k_psr, znacka and koef columns. It is assigned only through DATA,
        /// so NovyVzorec and PridameVzorec need it set first.
        /// </summary>
        private DataTable dt;

		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private Crownwood.Magic.Controls.WizardPage wizardPage2;

		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZpusPridVzor;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelVytvorenyVzorec;
		private System.Windows.Forms.Panel panel1;
		private SRStrom treeView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private ImodulCiselnik modulCiselnikSRTypy;      
		/// <summary>
		/// znacka of the last selected or dragged item that is not blocked, or null after a blocked
		/// item is selected. DoubleClick appends it.
		/// </summary>
		private object kod;
		/// <summary>
		/// 0 means a new formula and any other value means adding a part. It is set in NextClick
		/// and read in FinishClick.
		/// </summary>
		private int radio;
		  
		/// <summary>
		/// The c_sr_pol row for cislovetve. Its kod becomes k_psr in new coefficient rows and
		/// starts the blocking walk in NextClick.
		/// </summary>
		DataRow cdr;
		/// <summary>
		/// Blocked kods, filled from index 0 by NextClick and scanned in full by the drag and
		/// select handlers.
		/// </summary>
		int[] table;
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox koef1;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
		private int dodavatelska_pol;
		/// <summary>
		/// Formula text behind Vzorec. PridameVzorec appends to it and NovyVzorec replaces it.
		/// </summary>
		private string _Vzorec;

		/// <summary>
		/// Scratch flag shared by ItemDrag and AfterSelect. Each loop pass resets it to true, so it
		/// ends false only when a kod match breaks the loop.
		/// </summary>
		private bool pretahnut=true;

		/// <summary>
		/// ucCisSR_seznam1 and ds are kept for Load, which builds the tree. CisloVetve must be a
		/// kod present in c_sr_pol.
		/// </summary>
		public frmVzorec(ImodulCiselnikSRSeznam ucCisSR_seznam1,DataSet ds,int CisloVetve)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			
			// The wizard tab control and both pages are docked to fill the form so the tree and
			// formula panels resize with it.
			wizardControl1.TabControl.Dock = DockStyle.Fill;
			wizardControl1.TabControl.TabPages[0].Dock = DockStyle.Fill;
			wizardControl1.TabControl.TabPages[1].Dock = DockStyle.Fill;
			// Data setup is skipped in the designer, where no DataSet or list is passed in.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{
				this.ds = ds;
				SR_seznam = ucCisSR_seznam1;
				modulCiselnikSRTypy = SdileneObjekty.ModulASPESpravce.VratModulCiselnikSRTypy();
				// pozadano zda je vyzadovano pretazeni do textboxu
				textVzorec.AllowDrop = true;

				cislovetve =CisloVetve;
				// Select returns an empty array when no row has this kod, so indexing [0] throws;
				// the constructor requires cislovetve to exist in c_sr_pol.
				cdr = ds.Tables["c_sr_pol"].Select("kod="+cislovetve.ToString().Trim())[0];
				wizardControl1.Title = StringResource.GetString("strSestaveniKalkulacnihoVzorce") + cdr["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() +"]";

				// typ_pkv 0 gives dodavatelska_pol 0, and any other value gives 1; the typ_inv_dod
				// == 1 branch of NextClick uses this to grey out items of a different type.
				if (Convert.ToInt32(cdr["k_typ_psr-c_sr_typy-typ_pkv"])==0) // jedna se o mzdovy
				{
					dodavatelska_pol = 0;
				}
				else // jedna se o dodavatelsky nebo teziste
				{
					dodavatelska_pol = 1;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never created by InitializeComponent, so the null check keeps Dispose
			// from failing.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVzorec));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.asPanelZpusPridVzor = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.treeView1 = new AspeClient.modulCiselniky.ucCis.SRStrom();
            this.panel1 = new System.Windows.Forms.Panel();
            this.asPanelVytvorenyVzorec = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.koef1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textVzorec = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.asPanelZpusPridVzor.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.asPanelVytvorenyVzorec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.koef1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.errorProvider.SetError(this.wizardControl1, resources.GetString("wizardControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.wizardControl1, resources.GetString("wizardControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardControl1, resources.GetString("wizardControl1.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardControl1, ((int)(resources.GetObject("wizardControl1.IconPadding"))));
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = ((System.Drawing.Image)(resCis.aldemex_logo_66x66_1));
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTip(this.wizardControl1, resources.GetString("wizardControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.asPanelZpusPridVzor);
            this.errorProvider.SetError(this.wizardPage1, resources.GetString("wizardPage1.Error"));
            this.wizardPage1.FullPage = false;
            this.helpProvider.SetHelpKeyword(this.wizardPage1, resources.GetString("wizardPage1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardPage1, resources.GetString("wizardPage1.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardPage1, ((int)(resources.GetObject("wizardPage1.IconPadding"))));
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTip(this.wizardPage1, resources.GetString("wizardPage1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // asPanelZpusPridVzor
            // 
            resources.ApplyResources(this.asPanelZpusPridVzor, "asPanelZpusPridVzor");
            this.asPanelZpusPridVzor.BackColor = System.Drawing.Color.White;
            this.asPanelZpusPridVzor.Controls.Add(this.radioButton2);
            this.asPanelZpusPridVzor.Controls.Add(this.radioButton1);
            this.errorProvider.SetError(this.asPanelZpusPridVzor, resources.GetString("asPanelZpusPridVzor.Error"));
            this.asPanelZpusPridVzor.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZpusPridVzor.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelZpusPridVzor, resources.GetString("asPanelZpusPridVzor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelZpusPridVzor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelZpusPridVzor.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelZpusPridVzor, resources.GetString("asPanelZpusPridVzor.HelpString"));
            this.asPanelZpusPridVzor.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelZpusPridVzor.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelZpusPridVzor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelZpusPridVzor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelZpusPridVzor, ((int)(resources.GetObject("asPanelZpusPridVzor.IconPadding"))));
            this.asPanelZpusPridVzor.Name = "asPanelZpusPridVzor";
            this.helpProvider.SetShowHelp(this.asPanelZpusPridVzor, ((bool)(resources.GetObject("asPanelZpusPridVzor.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelZpusPridVzor, resources.GetString("asPanelZpusPridVzor.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelZpusPridVzor, resources.GetString("asPanelZpusPridVzor.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.errorProvider.SetError(this.radioButton2, resources.GetString("radioButton2.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton2, resources.GetString("radioButton2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton2, resources.GetString("radioButton2.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButton2, ((int)(resources.GetObject("radioButton2.IconPadding"))));
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTip(this.radioButton2, resources.GetString("radioButton2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.errorProvider.SetError(this.radioButton1, resources.GetString("radioButton1.Error"));
            this.helpProvider.SetHelpKeyword(this.radioButton1, resources.GetString("radioButton1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.radioButton1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButton1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.radioButton1, resources.GetString("radioButton1.HelpString"));
            this.errorProvider.SetIconAlignment(this.radioButton1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.radioButton1, ((int)(resources.GetObject("radioButton1.IconPadding"))));
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.aspePanel1);
            this.wizardPage2.Controls.Add(this.panel1);
            this.errorProvider.SetError(this.wizardPage2, resources.GetString("wizardPage2.Error"));
            this.wizardPage2.FullPage = false;
            this.helpProvider.SetHelpKeyword(this.wizardPage2, resources.GetString("wizardPage2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.wizardPage2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.wizardPage2, resources.GetString("wizardPage2.HelpString"));
            this.errorProvider.SetIconAlignment(this.wizardPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.wizardPage2, ((int)(resources.GetObject("wizardPage2.IconPadding"))));
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTip(this.wizardPage2, resources.GetString("wizardPage2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // aspePanel1
            // 
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.treeView1);
            this.errorProvider.SetError(this.aspePanel1, resources.GetString("aspePanel1.Error"));
            this.aspePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspePanel1.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.aspePanel1, resources.GetString("aspePanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.aspePanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aspePanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.aspePanel1, resources.GetString("aspePanel1.HelpString"));
            this.aspePanel1.HomeLocation = new System.Drawing.Point(16, 16);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.aspePanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aspePanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.aspePanel1, ((int)(resources.GetObject("aspePanel1.IconPadding"))));
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.aspePanel1, resources.GetString("aspePanel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.errorProvider.SetError(this.treeView1, resources.GetString("treeView1.Error"));
            this.treeView1.FullRowSelect = true;
            this.helpProvider.SetHelpKeyword(this.treeView1, resources.GetString("treeView1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.treeView1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("treeView1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.treeView1, resources.GetString("treeView1.HelpString"));
            this.treeView1.HideSelection = false;
            this.errorProvider.SetIconAlignment(this.treeView1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("treeView1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.treeView1, ((int)(resources.GetObject("treeView1.IconPadding"))));
            this.treeView1.IgnoreKeyDownEvents = false;
            this.treeView1.ImgIndexes = null;
            this.treeView1.ItemHeight = 17;
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.toolTip.SetToolTip(this.treeView1, resources.GetString("treeView1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.asPanelVytvorenyVzorec);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // asPanelVytvorenyVzorec
            // 
            resources.ApplyResources(this.asPanelVytvorenyVzorec, "asPanelVytvorenyVzorec");
            this.asPanelVytvorenyVzorec.BackColor = System.Drawing.Color.White;
            this.asPanelVytvorenyVzorec.Controls.Add(this.koef1);
            this.asPanelVytvorenyVzorec.Controls.Add(this.label4);
            this.asPanelVytvorenyVzorec.Controls.Add(this.label3);
            this.asPanelVytvorenyVzorec.Controls.Add(this.label1);
            this.asPanelVytvorenyVzorec.Controls.Add(this.textVzorec);
            this.errorProvider.SetError(this.asPanelVytvorenyVzorec, resources.GetString("asPanelVytvorenyVzorec.Error"));
            this.asPanelVytvorenyVzorec.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelVytvorenyVzorec.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelVytvorenyVzorec, resources.GetString("asPanelVytvorenyVzorec.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelVytvorenyVzorec, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelVytvorenyVzorec.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelVytvorenyVzorec, resources.GetString("asPanelVytvorenyVzorec.HelpString"));
            this.asPanelVytvorenyVzorec.HomeLocation = new System.Drawing.Point(0, 227);
            this.asPanelVytvorenyVzorec.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelVytvorenyVzorec, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelVytvorenyVzorec.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelVytvorenyVzorec, ((int)(resources.GetObject("asPanelVytvorenyVzorec.IconPadding"))));
            this.asPanelVytvorenyVzorec.Name = "asPanelVytvorenyVzorec";
            this.helpProvider.SetShowHelp(this.asPanelVytvorenyVzorec, ((bool)(resources.GetObject("asPanelVytvorenyVzorec.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelVytvorenyVzorec, resources.GetString("asPanelVytvorenyVzorec.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelVytvorenyVzorec, resources.GetString("asPanelVytvorenyVzorec.ToolTipTitle"));
            // 
            // koef1
            // 
            this.koef1.AcceptsTab = false;
            resources.ApplyResources(this.koef1, "koef1");
            this.koef1.AllowDbNull = true;
            this.koef1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.koef1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.koef1.CaseSensitive = false;
            this.koef1.CopyWithLiterals = true;
            this.koef1.Culture = 1029;
            this.koef1.CurrentTimeZone = true;
            this.koef1.CustomFormat = "";
            this.koef1.DataSource = null;
            this.koef1.DataType = typeof(decimal);
            this.koef1.DateTimeInput = true;
            this.koef1.EditMask = null;
            this.koef1.EmptyAsNull = false;
            this.errorProvider.SetError(this.koef1, resources.GetString("koef1.Error"));
            this.koef1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.koef1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.koef1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.koef1, resources.GetString("koef1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.koef1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("koef1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.koef1, resources.GetString("koef1.HelpString"));
            this.errorProvider.SetIconAlignment(this.koef1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("koef1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.koef1, ((int)(resources.GetObject("koef1.IconPadding"))));
            this.koef1.MaxLength = 32767;
            this.koef1.Multiline = false;
            this.koef1.Name = "koef1";
            this.koef1.NullText = "";
            this.koef1.PasswordChar = '\0';
            this.koef1.ReadOnly = false;
            this.koef1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.koef1, ((bool)(resources.GetObject("koef1.ShowHelp"))));
            this.koef1.Tag = "4";
            this.koef1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.koef1, resources.GetString("koef1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.koef1, resources.GetString("koef1.ToolTipTitle"));
            this.koef1.TrimEnd = true;
            this.koef1.TrimStart = false;
            this.koef1.UserCultureOverride = true;
            this.koef1.Value = resources.GetObject("koef1.Value");
            this.koef1.WordWrap = true;
            this.koef1.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.koef1_CultureInfoSetup);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.helpProvider.SetHelpKeyword(this.label4, resources.GetString("label4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // textVzorec
            // 
            resources.ApplyResources(this.textVzorec, "textVzorec");
            this.textVzorec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textVzorec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textVzorec.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textVzorec.EmptyORFull = true;
            this.errorProvider.SetError(this.textVzorec, resources.GetString("textVzorec.Error"));
            this.textVzorec.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.textVzorec, resources.GetString("textVzorec.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.textVzorec, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textVzorec.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.textVzorec, resources.GetString("textVzorec.HelpString"));
            this.errorProvider.SetIconAlignment(this.textVzorec, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textVzorec.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textVzorec, ((int)(resources.GetObject("textVzorec.IconPadding"))));
            this.textVzorec.MaxLength = 32767;
            this.textVzorec.Multiline = false;
            this.textVzorec.Name = "textVzorec";
            this.textVzorec.PasswordChar = '\0';
            this.textVzorec.ReadOnly = false;
            this.textVzorec.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textVzorec, ((bool)(resources.GetObject("textVzorec.ShowHelp"))));
            this.textVzorec.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textVzorec.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.textVzorec, resources.GetString("textVzorec.ToolTip"));
            this.toolTip.SetToolTipTitle(this.textVzorec, resources.GetString("textVzorec.ToolTipTitle"));
            this.textVzorec.DragDrop += new System.Windows.Forms.DragEventHandler(this.textVzorec_DragDrop);
            this.textVzorec.DragOver += new System.Windows.Forms.DragEventHandler(this.textVzorec_DragOver);
            // 
            // frmVzorec
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmVzorec";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmVzorec_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.asPanelZpusPridVzor.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.asPanelVytvorenyVzorec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.koef1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The formula string. Set it before Next when adding a part, because the page 1 header and
		/// PridameVzorec both read it. Read it after the form closes.
		/// </summary>
		public string Vzorec
		{
			set
			{
				_Vzorec = value;
			}
			get
			{
				return _Vzorec;
			}
		}


		/// <summary>
		/// The caller passes the coefficient table here and reads it back after Finish. Rows are
		/// added or deleted in place.
		/// </summary>
		public DataTable DATA
		{
			set
			{
				this.dt=value;
			}
			get
			{
				return dt;
			}
		}

		/// <summary>
		/// The tree is built from the stored list and c_sr_pol rows. Each node's Tag must hold its
		/// DataRow, because the drag, select and Next handlers cast Tag to DataRow.
		/// </summary>
		private void frmVzorec_Load(object sender, System.EventArgs e)
		{
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{
			
				treeView1.VytvorStrom2(SR_seznam,ds.Tables["c_sr_pol"]);
				treeView1.ExpandAll();
			}
		}

		private void treeView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
				
			DataRow cRow =(DataRow)((TreeNode)e.Item).Tag;


			// table is filled only by NextClick on page 0, and the tree sits on page 1, so it
			// exists before any drag can start. An item is draggable only if its kod is not in
			// table.
			for (int i=0; i<table.Length;i++)
			{
				pretahnut =true;
				if (cRow["kod"].ToString().Trim()==table[i].ToString().Trim())
				{
					this.pretahnut =false;
					break;
				}
			}
	
			// A blocked item starts no drag and leaves kod unchanged. Otherwise the item's znacka
			// becomes the drag payload that textVzorec_DragDrop wraps in brackets.
			if (pretahnut)
			{
				// nastavi se hodnota "anonymniho" stromu do kod
				kod = (string)cRow["k_typ_psr-c_sr_typy-znacka"];
				// zahaji se aktivita pretahnuti
				DoDragDrop(kod,DragDropEffects.Copy);
			}		
		}

		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			// AfterSelect sets kod to null for greyed items, so double-clicking one adds nothing.
			if ( kod != null )
			{
				if ( textVzorec.Text != "" )
				{
					// Each item is added as "[znacka]", joined with "+", for example "[A]" and
					// then "[A]+[B]".
					textVzorec.Text = textVzorec.Text + "+[" + kod.ToString().Trim() + "]";
				}
				else
				{
					textVzorec.Text = "[" + kod.ToString().Trim() + "]"; 
				}
			}
		}

		/// <summary>
		/// Any exception is swallowed and kod keeps its previous value. For example, selecting a
		/// node while table is still null throws before kod is set.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// nastavi se hodnota "anonymniho" stromu do kod
				DataRow dr1 =(DataRow)e.Node.Tag;


				for (int i=0; i<table.Length;i++)
				{
					pretahnut =true;
					if (dr1["kod"].ToString().Trim()==table[i].ToString().Trim())
					{
						this.pretahnut =false;
						break;
					}
				}
	
				// Blocked items set kod to null, so a following double-click appends nothing.
				if (pretahnut)
				{
					kod = (string)dr1["k_typ_psr-c_sr_typy-znacka"];
				}
				else
				{
					kod=null;
				}
			}
			catch (Exception)
			{
			}
		}
		
		private void textVzorec_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only string payloads are taken, which is what ItemDrag sends: the item's znacka.
			if (e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				if ( textVzorec.Text != "" )
				{
					textVzorec.Text = textVzorec.Text + "+[" + e.Data.GetData(DataFormats.StringFormat).ToString().Trim() + "]";
				}
				else
				{
					textVzorec.Text = "[" + e.Data.GetData(DataFormats.StringFormat).ToString().Trim() + "]"; 
				}
			}
		}

		private void textVzorec_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Any drop effect is accepted, so the copy offered by ItemDrag is allowed.
			e.Effect = DragDropEffects.All;
		}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The parse is used only for validation, and any failure shows the check-your-data
				// message.
				Convert.ToDouble(koef1.Text);
			}
			catch(Exception)
			{
				MessageBox.Show(StringResource.GetString("strZkontrolujteUdaje"));
			}
		}

		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			// Finish acts only on page 1. With both the coefficient and the formula empty, the
			// form closes without changing Vzorec or DATA.
			if (wizardControl1.SelectedIndex == 1)
			{
				if (koef1.Text != "" || textVzorec.Text != "")
				{
					// radio 0 replaces this item's coefficients and formula. Any other value
					// appends a new part to the current Vzorec.
					if (radio == 0)
					{
						NovyVzorec();
						this.Close();
					}
					else
					{
						PridameVzorec();
						this.Close();
					}
				}
				else
				{
					this.Close();
				}
			}
		}

		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int i;
			object kod_r;
            int pocitadlo;

			// Blocking and the page 1 header are computed only when leaving page 0. Moving Next
			// again from page 0 rebuilds table from scratch.
			if (wizardControl1.SelectedIndex == 0)
			{
				// radio ends up as the highest checked control index, or 0 if none is checked.
				// Finish treats radio 0 as a new formula and any other value as adding a
				// part.
				radio = 0;
				for (i = 0; i < asPanelZpusPridVzor.Controls.Count; i++)
				{
					// Every control in this panel is cast to RadioButton, so any other kind of
					// control added to it would throw here.
					if (((RadioButton)asPanelZpusPridVzor.Controls[i]).Checked)
					{
						radio = i;
					}
				}

				// The walk starts at the item's own kod, so the item itself is always the first
				// entry in table when a walk runs.
				kod_r = cdr["kod"];
				// Up to 1000 blocked kods can be stored; more throws IndexOutOfRange, which the
				// catch below reports.
				table = new int[1000];
				pocitadlo = 0;
				try
				{
					// The settings come from the first c_sr_seznam row only. DBNull counts as 0,
					// and a missing row throws into the catch.
					object typ_inv_dod_r = ds.Tables["c_sr_seznam"].Rows[0]["typ_inv_dod"];
					int typ_inv_dod = 0;
					if (typ_inv_dod_r != DBNull.Value)
					{
						typ_inv_dod = Convert.ToInt32(typ_inv_dod_r);
					}

					object typ_sr_r = ds.Tables["c_sr_seznam"].Rows[0]["typ_sr"];
					int typ_sr = 0;
					if (typ_sr_r != DBNull.Value)
					{
						typ_sr = Convert.ToInt32(typ_sr_r);
					}

					// This walks from the current item up its k_predch chain to the root, greying
					// and blocking each one, so the formula cannot refer to itself or its
					// ancestors. The walk ends when k_predch is DBNull. A kod missing from the
					// tree gives a null node and throws into the catch.
					if ( (typ_inv_dod == 0 && typ_sr == 0) || typ_inv_dod == 1 )
					{
						while (kod_r != DBNull.Value)
						{
							TreeNode t2 = treeView1.FindByColumnValue("kod",kod_r);
							t2.ForeColor = System.Drawing.Color.Gray;
							// The unboxing cast requires the kod column to hold int values.
							table[pocitadlo] = (int)kod_r;
							kod_r = ((DataRow)t2.Tag)["k_predch"];

							pocitadlo++;
						}
					}

					if (typ_inv_dod == 0 && typ_sr == 1)
					{
						// Here every item that has a parent is blocked, so only root items stay
						// selectable.
						foreach (DataRow drtmp in ds.Tables["c_sr_pol"].Rows)
						{
							if (drtmp["k_predch"] != DBNull.Value)
							{
								TreeNode t4 = treeView1.FindByColumnValue("kod",(int)drtmp["kod"]);
								t4.ForeColor = System.Drawing.Color.Gray;
								t4.ForeColor = System.Drawing.Color.Gray;
								table[pocitadlo] = (int)drtmp["kod"];
								pocitadlo++;
							}

						}

					} 

					if (typ_inv_dod == 1)
					{
						while (kod_r != DBNull.Value)
						{
							TreeNode t1 = null;
							t1 = treeView1.FindByColumnValue("kod",kod_r);

							DataRow rowd = (DataRow)t1.Tag;
							if (rowd["typ_vypoctu"].ToString().Trim()=="3")
							{
								t1.ForeColor = System.Drawing.Color.Gray;
								table[pocitadlo] = (int)kod_r;
							}
							kod_r = ((DataRow)t1.Tag)["k_predch"];
							pocitadlo++;
						}

						// typ_vypoctu "4" items are always blocked. For a wage item
						// (dodavatelska_pol 0), items of any other typ_pkv are blocked too.
						foreach (DataRow drtmp in ds.Tables["c_sr_pol"].Rows)
						{
							if (drtmp["typ_vypoctu"].ToString().Trim() == "4")
							{
								treeView1.FindByColumnValue("kod",drtmp["kod"]).ForeColor = System.Drawing.Color.Gray;
								table[pocitadlo]= (int)drtmp["kod"];
								pocitadlo++;
							}

							if(dodavatelska_pol == 0)
							{
								if (Convert.ToInt32(drtmp["k_typ_psr-c_sr_typy-typ_pkv"]) != dodavatelska_pol)
								{
									treeView1.FindByColumnValue("kod",drtmp["kod"]).ForeColor = System.Drawing.Color.Gray;
									table[pocitadlo]= (int)drtmp["kod"];
									pocitadlo++;
								}
							}

						}

					}

					if (radio == 1) 
					{ 
						// The text shown for adding a part includes the current Vzorec, so Vzorec
						// should be set before Next.
						asPanelVytvorenyVzorec.Text = StringResource.GetString("strPridavameCastDoVzorce") + 
							Vzorec + "'";
					}
					else
					{
						asPanelVytvorenyVzorec.Text = StringResource.GetString("strNovyVzorec");
					}
				}
				catch (Exception ex)
				{
					// The full exception text is shown. The page still advances because e.Cancel
					// stays false, and table then holds only the kods stored before the failure.
					MessageBox.Show(ex.ToString());
				}
			} 
		}

		// vytvoreni noveho vzorece
		private void NovyVzorec()
		{
			// This removes all existing coefficient rows of this item before K1 is written.
			// Deleting a row in Added state detaches it and shifts later rows down, so i is
			// stepped back. Rows that were already stored stay in place, marked Deleted.
			if (dt.Rows.Count != 0 )
			{
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					if ( dt.Rows[i].RowState != DataRowState.Deleted && dt.Rows[i]["k_psr"].ToString().Trim() == cdr["kod"].ToString().Trim() )
					{
						bool delete = false;
						if ( dt.Rows[i].RowState == DataRowState.Added ) delete = true;

						dt.Rows[i].Delete();

						if ( delete ) i--;
					}
				}
			}

			string vysledek = "";

			if (koef1.Text.Trim() != "")
			{
				// The result is one of three forms: coefficient "2" with text "[A]+[B]" gives
				// "{K1}*([A]+[B])", text only gives "([A]+[B])", and coefficient only gives
				// "{K1}". If the result is empty, Vzorec keeps its old value.
				vysledek = "{K1}";
				// The coefficient is always named K1 here, because the loop above has just removed
				// this item's earlier coefficient rows.
				DataRow drow = dt.NewRow();
				drow["k_psr"] = cdr["kod"];
				drow["znacka"] = "K1";
				drow["koef"] = koef1.Text;
				dt.Rows.Add(drow);
			}

			if ( textVzorec.Text.Trim() != "")
			{
				if ( vysledek != "" )
				{
					vysledek = vysledek + "*(" + textVzorec.Text.Trim() + ")";
				}
				else
				{
					vysledek = "(" + textVzorec.Text.Trim() + ")";
				}
			}


			// With both inputs empty, nothing is added and _Vzorec keeps its old value.
			// FinishClick never calls this with both empty.
			if (vysledek != "" )
			{
				_Vzorec = vysledek;
			}
		}

		// pridani vzorce
		private void PridameVzorec()
		{
			string vysledek = "";

			string znacka2;

			int cislo;

			// Coefficient names are "K" followed by a number. The scan below finds the next free
			// number for this item.
			znacka2="K";

			cislo = 1;

			DataRow dr2;
			// Without a coefficient no row is added, and the new part is only the bracketed text.
			if ( koef1.Text.Trim() != "" )
			{
				if (dt.Rows.Count != 0 )
				{
					foreach (DataRow dr in dt.Rows)
					{
						// Only the first character of znacka is checked. A bare "K" or a
						// non-numeric suffix makes ToInt32 or Substring throw, and nothing here
						// catches it.
						if ( dr.RowState != DataRowState.Deleted && dr["k_psr"].ToString().Trim() == cdr["kod"].ToString().Trim() && dr["znacka"].ToString().Substring(0,1) == "K" )
						{
							int kk = Convert.ToInt32(dr["znacka"].ToString().Trim().Substring(1));

							// The new suffix is one more than the highest existing suffix for this
							// item, so existing K1 and K3 give K4. With no rows, K1 is used.
							if ( cislo <= kk )
							{
								cislo = kk + 1;
							}
						}
					} //konec foreach
				}
				// The new row stores the coefficient text trimmed, under the computed name, for
				// example K4.
				dr2 = dt.NewRow();
				dr2["k_psr"] = cdr["kod"];
				dr2["znacka"] = znacka2.Trim() + cislo.ToString().Trim();
				dr2["koef"] = koef1.Text.Trim();
				dt.Rows.Add(dr2);
				// vycisleni vzorce
				vysledek = "{" + znacka2.Trim() + cislo.ToString().Trim() + "}";
			}
			// The text is wrapped in parentheses so it multiplies as one term, for example
			// "{K2}*([A]+[B])".
			if ( textVzorec.Text.Trim() != "")
			{
				if ( vysledek != "" )
				{
					vysledek = vysledek + "*(" + textVzorec.Text.Trim()+ ")";
				}
				else
				{
					vysledek = "(" + textVzorec.Text.Trim()+ ")";
				}
			}
			// _Vzorec must not be null here, or Trim throws. The new part is appended with "+":
			// "(A)" plus coefficient K2 and text "[B]" gives "(A)+{K2}*([B])". An empty new part
			// sets _Vzorec to "".
			if (vysledek != "" && _Vzorec.Trim() != "")
			{
				_Vzorec = _Vzorec + "+" + vysledek;
			}
			else
			{
				_Vzorec = vysledek;
			}

		}

		/// <summary>
		/// Leaving page 1 by Back disables Finish again, so Finish cannot run before NextClick has
		/// set radio and table.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			// Finish is enabled only on page 1, after NextClick has filled table and radio.
			switch (wizardControl1.SelectedIndex)
			{
				case 0:
					wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					break;
				case 1:
					wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					break;
			}
		}

		private void koef1_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
		{
			System.Globalization.CultureInfo ci = e.CultureInfo;
			try
			{
				if ((sender as C1ExTextBox).Tag != null)
				{
					// The Tag holds the number of decimal digits; koef1 has Tag "4", so it shows 4
					// decimals. A Tag that cannot convert to an int shows a message instead of
					// throwing.
					ci.NumberFormat.NumberDecimalDigits = Convert.ToInt32((sender as C1ExTextBox).Tag);
				}
			} 
			catch (System.InvalidCastException)
			{
				MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTagC1"));
			}
		}

		/// <summary>
		/// Works the same way as koef1_CultureInfoSetup, setting the decimal digit count from the
		/// sender's Tag.
		/// </summary>
		private void koef2_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
		{
			System.Globalization.CultureInfo ci = e.CultureInfo;
			try
			{
				if ((sender as C1ExTextBox).Tag != null)
				{
					ci.NumberFormat.NumberDecimalDigits = Convert.ToInt32((sender as C1ExTextBox).Tag);
				}
			} 
			catch (System.InvalidCastException)
			{
				MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTagC1"));
			}
		}


	}
}
