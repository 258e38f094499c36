/*
 * Runs a two-page wizard that builds the calculation formula for one item of c_kv_pkv and keeps
 * that item's coefficient rows in the DATA table. The first page chooses whether to replace the
 * formula or add a part to it. Leaving that page records the choice in radio and collects the item
 * and its ancestors into table, so the tree refuses them. On the second page, nodes dragged or
 * double-clicked from the tree are appended to the text box as bracketed codes. Finish then calls
 * NovyVzorec or PridameVzorec, which rewrite Vzorec and add a coefficient row to DATA, so DATA
 * must be set before Finish.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.modulCiselniky.pgs
{
	/// <summary>
	/// class frmSestaveniVzorce
	/// </summary>
	public class frmSestaveniVzorce : AspeClient.modulCiselniky.frmCisBase
	{	
		private System.ComponentModel.Container components;
		private System.Data.DataSet ds;
		private System.Windows.Forms.Panel groupBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textVzorec;
		private System.Windows.Forms.Panel panel1;
		private AspeServer.Interface.ImodulCiselnikKVSeznam modulCiselnikKVSeznam;
		private AspeServer.Interface.ImodulCiselnik modulCiselnikKVPKV;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Znacka of the node last selected, or null when that node is blocked; the double-click
		/// handler inserts it.
		/// </summary>
		private object kod;
		/// <summary>
		/// Row of c_kv_pkv for the item being edited, found in the constructor; its kod keys every
		/// row this form adds to or deletes from dt.
		/// </summary>
		private System.Data.DataRow cdr;
		private int cislovetve;
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private Crownwood.Magic.Controls.WizardPage wizardPage2;
		private System.Windows.Forms.Panel panel2;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZpusobPridVz;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private System.Data.DataTable dt;
		/// <summary>
		/// Index of the checked radio button on the first page, set by NextClick and read by
		/// FinishClick.
		/// </summary>
		private int radio; 
		/// <summary>
		/// Kods of the edited item and its ancestors, filled by NextClick; slots past the end of
		/// the chain stay 0.
		/// </summary>
		private int[] table;	
		public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox koef;
		private System.Windows.Forms.Label label6;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel2;
		private AspeClient.modulCiselniky.ucCis.PKVStrom treeView1;
		/// <summary>
		/// Result of the last block check in ItemDrag or AfterSelect: true means the node may be
		/// used.
		/// </summary>
		private bool pretahnut = true;
		private string _Vzorec;

		/// <summary>
		/// konstruktor
		/// </summary>
		public frmSestaveniVzorce()
		{
			InitializeComponent();
		}		

		/// <summary>
		/// Run-time constructor: ds must hold c_kv_pkv, and CisloVetve is the kod of the item whose
		/// formula is built.
		/// </summary>
		public frmSestaveniVzorce(AspeServer.Interface.ImodulCiselnikKVSeznam modulCiselnikKVSeznam, DataSet ds, Int32 CisloVetve)
		{
			InitializeComponent();

			this.ds = ds;
			this.modulCiselnikKVSeznam = modulCiselnikKVSeznam;
			this.modulCiselnikKVPKV = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVPKV();
			
			this.textVzorec.AllowDrop = true;
			cislovetve = CisloVetve;
			// Expects a row in c_kv_pkv whose kod equals CisloVetve. Indexing [0] throws when
			// there is none.
			cdr = ds.Tables["c_kv_pkv"].Select("kod=" + cislovetve.ToString().Trim())[0];
			// The wizard title ends with the edited item's znacka in brackets.
			wizardControl1.Title = StringResource.GetString("strSestaveniKalkVzorceProPol") +
				" [" + cdr["k_typ_pkv-c_kv_typy-znacka"].ToString().Trim() + "]";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}	
		
		/// <summary>
		/// Holds the existing formula going in and the built one coming out; NovyVzorec replaces it
		/// and PridameVzorec appends to it.
		/// </summary>
		public string Vzorec
		{
			get
			{
				return _Vzorec;
			}
			set
			{
				_Vzorec = value;
			}
		}	
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSestaveniVzorce));
			this.treeView1 = new AspeClient.modulCiselniky.ucCis.PKVStrom();
			this.textVzorec = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.koef = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
			this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.asPanelZpusobPridVz = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.aspePanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.koef)).BeginInit();
			this.panel1.SuspendLayout();
			this.aspePanel1.SuspendLayout();
			this.wizardPage1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.asPanelZpusobPridVz.SuspendLayout();
			this.wizardPage2.SuspendLayout();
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
			// textVzorec
			// 
			resources.ApplyResources(this.textVzorec, "textVzorec");
			this.textVzorec.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.textVzorec.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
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
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.aspePanel2);
			this.groupBox1.Controls.Add(this.label2);
			this.errorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
			this.helpProvider.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
			this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// aspePanel2
			// 
			resources.ApplyResources(this.aspePanel2, "aspePanel2");
			this.aspePanel2.BackColor = System.Drawing.Color.White;
			this.aspePanel2.Controls.Add(this.label6);
			this.aspePanel2.Controls.Add(this.label3);
			this.aspePanel2.Controls.Add(this.koef);
			this.aspePanel2.Controls.Add(this.textVzorec);
			this.aspePanel2.Controls.Add(this.label5);
			this.errorProvider.SetError(this.aspePanel2, resources.GetString("aspePanel2.Error"));
			this.aspePanel2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.aspePanel2.HeaderHeight = 24;
			this.helpProvider.SetHelpKeyword(this.aspePanel2, resources.GetString("aspePanel2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.aspePanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aspePanel2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.aspePanel2, resources.GetString("aspePanel2.HelpString"));
			this.aspePanel2.HomeLocation = new System.Drawing.Point(16, 16);
			this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Native;
			this.errorProvider.SetIconAlignment(this.aspePanel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aspePanel2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.aspePanel2, ((int)(resources.GetObject("aspePanel2.IconPadding"))));
			this.aspePanel2.Name = "aspePanel2";
			this.toolTip.SetToolTip(this.aspePanel2, resources.GetString("aspePanel2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.aspePanel2, resources.GetString("aspePanel2.ToolTipTitle"));
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.errorProvider.SetError(this.label6, resources.GetString("label6.Error"));
			this.helpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
			this.errorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
			this.label6.Name = "label6";
			this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			this.toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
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
			// koef
			// 
			this.koef.AcceptsTab = false;
			resources.ApplyResources(this.koef, "koef");
			this.koef.AllowDbNull = true;
			this.koef.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.koef.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.koef.CaseSensitive = false;
			this.koef.CopyWithLiterals = true;
			this.koef.Culture = 1029;
			this.koef.CurrentTimeZone = true;
			this.koef.CustomFormat = "";
			this.koef.DataSource = null;
			this.koef.DataType = typeof(decimal);
			this.koef.DateTimeInput = true;
			this.koef.EditMask = null;
			this.koef.EmptyAsNull = false;
			this.errorProvider.SetError(this.koef, resources.GetString("koef.Error"));
			this.koef.ForeColor = System.Drawing.SystemColors.WindowText;
			this.koef.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
			this.koef.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.helpProvider.SetHelpKeyword(this.koef, resources.GetString("koef.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.koef, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("koef.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.koef, resources.GetString("koef.HelpString"));
			this.errorProvider.SetIconAlignment(this.koef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("koef.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.koef, ((int)(resources.GetObject("koef.IconPadding"))));
			this.koef.MaxLength = 32767;
			this.koef.Multiline = false;
			this.koef.Name = "koef";
			this.koef.NullText = "";
			this.koef.PasswordChar = '\0';
			this.koef.ReadOnly = false;
			this.koef.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.helpProvider.SetShowHelp(this.koef, ((bool)(resources.GetObject("koef.ShowHelp"))));
			this.koef.Tag = "4";
			this.koef.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.koef, resources.GetString("koef.ToolTip"));
			this.toolTip.SetToolTipTitle(this.koef, resources.GetString("koef.ToolTipTitle"));
			this.koef.TrimEnd = true;
			this.koef.TrimStart = false;
			this.koef.UserCultureOverride = true;
			this.koef.Value = resources.GetObject("koef.Value");
			this.koef.WordWrap = true;
			this.koef.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.koef_CultureInfoSetup);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.errorProvider.SetError(this.label5, resources.GetString("label5.Error"));
			this.helpProvider.SetHelpKeyword(this.label5, resources.GetString("label5.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
			this.errorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
			this.label5.Name = "label5";
			this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
			this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
			this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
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
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.aspePanel1);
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
			this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Native;
			this.errorProvider.SetIconAlignment(this.aspePanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aspePanel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.aspePanel1, ((int)(resources.GetObject("aspePanel1.IconPadding"))));
			this.aspePanel1.Name = "aspePanel1";
			this.toolTip.SetToolTip(this.aspePanel1, resources.GetString("aspePanel1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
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
			this.wizardControl1.SelectedIndex = 1;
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
			this.wizardPage1.Controls.Add(this.panel2);
			this.errorProvider.SetError(this.wizardPage1, resources.GetString("wizardPage1.Error"));
			this.wizardPage1.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage1, resources.GetString("wizardPage1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage1, resources.GetString("wizardPage1.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage1, ((int)(resources.GetObject("wizardPage1.IconPadding"))));
			this.wizardPage1.Name = "wizardPage1";
			this.wizardPage1.Selected = false;
			this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage1, resources.GetString("wizardPage1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.asPanelZpusobPridVz);
			this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
			this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// asPanelZpusobPridVz
			// 
			resources.ApplyResources(this.asPanelZpusobPridVz, "asPanelZpusobPridVz");
			this.asPanelZpusobPridVz.BackColor = System.Drawing.Color.White;
			this.asPanelZpusobPridVz.Controls.Add(this.radioButton2);
			this.asPanelZpusobPridVz.Controls.Add(this.radioButton1);
			this.errorProvider.SetError(this.asPanelZpusobPridVz, resources.GetString("asPanelZpusobPridVz.Error"));
			this.asPanelZpusobPridVz.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.asPanelZpusobPridVz.HeaderHeight = 24;
			this.helpProvider.SetHelpKeyword(this.asPanelZpusobPridVz, resources.GetString("asPanelZpusobPridVz.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.asPanelZpusobPridVz, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelZpusobPridVz.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.asPanelZpusobPridVz, resources.GetString("asPanelZpusobPridVz.HelpString"));
			this.asPanelZpusobPridVz.HomeLocation = new System.Drawing.Point(8, 8);
			this.asPanelZpusobPridVz.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Native;
			this.errorProvider.SetIconAlignment(this.asPanelZpusobPridVz, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelZpusobPridVz.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.asPanelZpusobPridVz, ((int)(resources.GetObject("asPanelZpusobPridVz.IconPadding"))));
			this.asPanelZpusobPridVz.Name = "asPanelZpusobPridVz";
			this.helpProvider.SetShowHelp(this.asPanelZpusobPridVz, ((bool)(resources.GetObject("asPanelZpusobPridVz.ShowHelp"))));
			this.toolTip.SetToolTip(this.asPanelZpusobPridVz, resources.GetString("asPanelZpusobPridVz.ToolTip"));
			this.toolTip.SetToolTipTitle(this.asPanelZpusobPridVz, resources.GetString("asPanelZpusobPridVz.ToolTipTitle"));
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
			this.wizardPage2.Controls.Add(this.panel1);
			this.wizardPage2.Controls.Add(this.groupBox1);
			this.errorProvider.SetError(this.wizardPage2, resources.GetString("wizardPage2.Error"));
			this.wizardPage2.FullPage = false;
			this.helpProvider.SetHelpKeyword(this.wizardPage2, resources.GetString("wizardPage2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.wizardPage2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("wizardPage2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.wizardPage2, resources.GetString("wizardPage2.HelpString"));
			this.errorProvider.SetIconAlignment(this.wizardPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.wizardPage2, ((int)(resources.GetObject("wizardPage2.IconPadding"))));
			this.wizardPage2.Name = "wizardPage2";
			this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
			this.toolTip.SetToolTip(this.wizardPage2, resources.GetString("wizardPage2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
			// 
			// frmSestaveniVzorce
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.wizardControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "frmSestaveniVzorce";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.frmSestaveniVzorce_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.aspePanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.koef)).EndInit();
			this.panel1.ResumeLayout(false);
			this.aspePanel1.ResumeLayout(false);
			this.wizardPage1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.asPanelZpusobPridVz.ResumeLayout(false);
			this.asPanelZpusobPridVz.PerformLayout();
			this.wizardPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSestaveniVzorce_Load(object sender, System.EventArgs e)
		{
			// Building the tree needs the server module and data, which exist only at run time,
			// not in the designer.
			if(this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				// ExpandAll shows every level, so any allowed node can be dragged without opening
				// branches first.
				treeView1.VytvorStrom2(modulCiselnikKVSeznam, this.ds.Tables["c_kv_pkv"]);
				treeView1.ExpandAll();
			}
		}

		/// <summary>
		/// Starts a copy drag of the node's znacka, which textVzorec_DragDrop reads back as string
		/// data; blocked nodes start no drag.
		/// </summary>
		private void treeView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			System.Data.DataRow odr = (System.Data.DataRow)((System.Windows.Forms.TreeNode)e.Item).Tag;
			// pretahnut is reset on every pass, so after the loop it is true only when no entry in
			// table matches the dragged row's kod.
			for (int i = 0; i < table.Length; i++)
			{
				pretahnut = true;
				if(odr["kod"].ToString().Trim() == table[i].ToString().Trim())
				{	
					pretahnut = false; 
					break;
				}
			}			
			if(pretahnut == true)
			{
				kod = odr["k_typ_pkv-c_kv_typy-znacka"];
				DoDragDrop(kod, DragDropEffects.Copy);
			}
		}

		/// <summary>
		/// Uses the code stored by the last AfterSelect. A null kod means the selected node is the
		/// edited item or one of its ancestors, and then nothing is inserted.
		/// </summary>
		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if(kod != null)
			{
				if(textVzorec.Text != "")
				{
					// Same joining rule as the drop handler: every item after the first gets a
					// leading "+".
					textVzorec.Text = textVzorec.Text + "+[" + kod.ToString().Trim() + "]";
				}
				else
				{
					textVzorec.Text = "[" + kod.ToString().Trim() + "]";
				}
			}			
		}

		/// <summary>
		/// Runs the same block check as ItemDrag and stores the outcome in kod for the double-click
		/// handler. Any exception is swallowed, leaving kod unchanged.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				System.Data.DataRow odr = (System.Data.DataRow)e.Node.Tag;
				for (int i = 0; i < table.Length; i++)
				{
					pretahnut = true;
					if(odr["kod"].ToString().Trim() == table[i].ToString().Trim())
					{	
						pretahnut = false; 
						break;
					}
				}			
				
				if(pretahnut == true)
				{
					kod = odr["k_typ_pkv-c_kv_typy-znacka"];
				}
				else
				{
					kod = null;
				}
			}
			catch(Exception)
			{}
		}

		/// <summary>
		/// Each dropped item is wrapped in brackets. The first one goes in bare and later ones get
		/// a leading "+", so dropping A and then B gives "[A]+[B]".
		/// </summary>
		private void textVzorec_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				if(textVzorec.Text != "")
				{
					textVzorec.Text = textVzorec.Text + "+[" + e.Data.GetData(DataFormats.StringFormat).ToString().Trim() + "]";
				}
				else
				{
					textVzorec.Text = "[" + e.Data.GetData(DataFormats.StringFormat).ToString().Trim() + "]";
				}
			}			
		}

		/// <summary>
		/// Accepts every drag over the box so DragDrop fires; the drop handler then takes only
		/// string data.
		/// </summary>
		private void textVzorec_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;
		}
		
		/// <summary>
		/// Replaces the item's formula: it deletes every dt row whose k_pkv equals the edited kod,
		/// then adds a single K1 row when a coefficient is given.
		/// </summary>
		private void NovyVzorec()
		{			
			if(dt.Rows.Count != 0)
			{
				// Deleting a row that was only Added removes it from Rows outright, so k is
				// stepped back to avoid skipping the next row. Rows in other states stay in the
				// collection marked Deleted.
				for(int k=0; k<dt.Rows.Count; k++)//smažeme stávající vzoreèek
				{
					if(dt.Rows[k].RowState != DataRowState.Deleted)
					{						
						if(dt.Rows[k]["k_pkv"].ToString().Trim() == cdr["kod"].ToString().Trim())
						{
							bool added = false;
							if(dt.Rows[k].RowState == DataRowState.Added)
								added = true;
		
							dt.Rows[k].Delete();	
												
							if (added == true)//záznam se smazal z tabulky protože nebyl uložen
								k--;//v cyklu for k se dekrementuje
						}
					}
				}
			}
			
			// With coefficient and text "[A]" the result is "{K1}*([A])", and with coefficient
			// only it is "{K1}". With text only it is "([A])". With neither, _Vzorec is left
			// unchanged.
			if(koef.Text.Trim() != "")
			{
				NewVzorec();
				if(textVzorec.Text.Trim() == "")
				{
					_Vzorec = "{K1}";
				}
				else
				{
					_Vzorec = "{K1}*(" + textVzorec.Text + ")";
				}
			}
			else
			{
				if(textVzorec.Text.Trim() != "")
				{
					_Vzorec = "(" + textVzorec.Text + ")";
				}
			} 
		}	
		
		/// <summary>
		/// Adds a part to the existing formula. When a coefficient is given, a new row with the
		/// next free K number is added to dt, and the part refers to it as a placeholder in braces.
		/// </summary>
		private void PridameVzorec()
		{	
			string str = "K";
			int poradi = 1;	
			try
			{			
				
				if(koef.Text.Trim() != "")
				{
					if(dt.Rows.Count != 0)
					{
						// poradi becomes one more than the highest K number among this item's
						// rows, so K1 and K3 give K4. With no K rows it stays 1.
						for(int i=0; i<dt.Rows.Count; i++)
						{
							DataRow dr = dt.Rows[i];
							
							if(dr.RowState != DataRowState.Deleted)
							{						
								if(dr["k_pkv"].ToString().Trim() == cdr["kod"].ToString().Trim())
								{
									// An empty znacka, or a K followed by non-digits, throws here;
									// the catch below then shows a message and closes the form.
									if(dr["znacka"].ToString().Substring(0,1) == "K")
									{
										int pom = Convert.ToInt32(dr["znacka"].ToString().Trim().Substring(1));
										if(poradi <= pom)
										{
											poradi = pom + 1;
										}
									}
								}
							}
						}		
					}
					{
						//vložíme další èástku ke stávající
						DataRow dr2;
						// The new row takes the computed K number and the coefficient's value,
						// tied to the edited item through k_pkv.
						dr2 = dt.NewRow();
						dr2["k_pkv"] = cdr["kod"];
						dr2["znacka"] = str.Trim()+poradi.ToString().Trim();
						dr2["koef"] = koef.Value;
						dt.Rows.Add(dr2);			
					}
				}	
				
				// The new part is joined to the existing formula with "+". Existing "{K1}*([A])"
				// plus coefficient and "[B]" gives "{K1}*([A])+{K2}*([B])".
				string value = "";
				if(textVzorec.Text.Trim() != "")
				{
					if(koef.Text.Trim() != "")
					{
						value = "{" + str.Trim()+poradi.ToString().Trim() + "}" + 
							"*(" + textVzorec.Text.Trim() + ")";
					}
					else if(koef.Text.Trim() == "")
					{
						value = "(" + textVzorec.Text.Trim() + ")";
					}					
				}
				else
				{
					// Reached with an empty text box, so the part is the placeholder alone, for
					// example "{K2}".
					value = "{"+ str.Trim()+poradi.ToString().Trim() +"}";
				}
				
				// When the existing formula is empty, the part stands alone with no leading "+".
				if(_Vzorec.Trim() != "" && value != "")
				{
					_Vzorec = _Vzorec + "+" + value;
				}
				else
				{
					_Vzorec = value; 
				}
			}
			catch(Exception)
			{
				// Any failure while adding shows this message and closes the form; rows added
				// before the failure stay in dt.
				System.Windows.Forms.MessageBox.Show(StringResource.GetString("strUlozteVzorec"));
				this.Close();
			}			
		}		

		/// <summary>
		/// Shows a warning when the coefficient text does not parse as a double in the current
		/// culture; the text itself is kept.
		/// </summary>
		private void koef_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				System.Convert.ToDouble(this.koef.Text);
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show(StringResource.GetString("strZkontrolujteUdaje"));
			}
		}

		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			Close();
		}

		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			// SelectionChanged enables Finish only on page 1, and the index is checked here again.
			if(wizardControl1.SelectedIndex == 1)
			{
				// If both inputs are empty, the form closes with Vzorec and DATA untouched.
				if(koef.Text != "" || textVzorec.Text != "")
				{
					// radio 1 adds a part to the existing formula; any other value replaces it.
					if(radio == 0)
					{
						NovyVzorec();
						Close();
					}
					else
					{
						PridameVzorec();
						Close();
					}
				}
				else
				{
					Close();
				}
			}
		}

		/// <summary>
		/// Runs when leaving the first page and prepares the state that the second page's handlers
		/// depend on.
		/// </summary>
		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(wizardControl1.SelectedIndex == 0)
			{		
				// The loop starts at control index 1, so radio becomes 1 only when that control is
				// checked. Otherwise it is 0.
				radio = 0;
				for(int i=1; i< asPanelZpusobPridVz.Controls.Count; i++)
				{
					AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton Pom = (AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton)asPanelZpusobPridVz.Controls[i];
					if(Pom.Checked == true)
					{
						radio = i;
					}
				}
				// Walks from the edited item up through k_predch until DBNull, greying each node
				// and recording its kod in table. ItemDrag and AfterSelect then refuse those
				// nodes. Only 20 levels fit.
				object odrp = cdr["kod"];
				table = new int[20];
				for(int i = 0; odrp != System.DBNull.Value; i++)
				{
					// Each kod on the chain must have a node in the tree, since tn is used without
					// a check.
					System.Windows.Forms.TreeNode tn = treeView1.FindByColumnValue("kod", odrp);
					tn.ForeColor = System.Drawing.Color.Gray;
					// Unboxing needs kod stored as Int32; another numeric type throws
					// InvalidCastException.
					table[i] = (int)odrp; 
					odrp = ((DataRow)tn.Tag)["k_predch"];
				}
				// When adding, the group heading shows the existing formula so the user sees what
				// the part is joined to.
				if(radio == 1) groupBox1.Text = StringResource.GetString("strPridavameCastDoVzorce") + Vzorec + "'";
				else groupBox1.Text = StringResource.GetString("strNovyVzorec");
			}
		}		

#region properties
		/// <summary>
		/// Table of coefficient rows with columns k_pkv, znacka and koef; Finish edits the caller's
		/// table object in place, not a copy.
		/// </summary>
		public DataTable DATA
		{
			get{return dt;}
			set{dt = value;}
		}
#endregion

		/// <summary>
		/// Adds the K1 coefficient row. NovyVzorec calls it only after removing the item's old
		/// rows, so K1 is free.
		/// </summary>
		private void NewVzorec()
		{			
			DataRow dr2;
			dr2 = dt.NewRow();
			dr2["k_pkv"] = cdr["kod"];
			dr2["znacka"] = "K1";
			dr2["koef"] = this.koef.Value;
			dt.Rows.Add(dr2);
		}

		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			// Finish is allowed only on the second page, where the formula is built.
			switch (wizardControl1.SelectedIndex)
			{
				case 0:
					this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					break;
				case 1:
					this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					break;
			}
		}

		/// <summary>
		/// Runs when the C1 control prepares its culture; the CultureInfo it receives is changed in
		/// place.
		/// </summary>
		private void koef_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
		{
			System.Globalization.CultureInfo ci = e.CultureInfo;
			try 
				{
					// Tag holds the number of decimal digits shown, "4" for koef.
					if((sender as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).Tag != null)
					{
						ci.NumberFormat.NumberDecimalDigits = Convert.ToInt32((sender as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).Tag);
					}
				}
				catch(System.InvalidCastException)
				{
					System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTagC1"));
				}
		}
	}
}
