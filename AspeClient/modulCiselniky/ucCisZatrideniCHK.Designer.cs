using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using AspeClient.modulCiselniky.ucCis;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using QuareNia.Tools;
using AspeSdilene;
using AspeServer.Interface;

namespace AspeClient.modulCiselniky
{
	public class ucCisZatrideniCHK : QuareNia.Tools.AldemexBaseControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private modulCiselniky.TreeViewPouzite tVPouzite;
		private System.Windows.Forms.Panel panel3;
        private UrovneTreeView tVKategorie;
		private System.Windows.Forms.Label lblKatXVeta;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TrackBar trackBar1;
		private SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.IContainer components;
		private C1TrueDBGrid c1TrueDBGrid1;

		public class MyListViewItem : ListViewItem
		{
			private int m_kod;

			public MyListViewItem(string str, int kod)
			{
				this.Text = str;
				m_kod     = kod;
			}

			public int kod
			{
				get { return m_kod; }
				set { m_kod = value; }
			}

			public string ZnText
			{
				get { return string.Format("[{0}] {1}", Text.TrimEnd(' '), this.SubItems[1].Text); }
			}
			
		}
        public enum enumZpusobZatrideni
        {
            JedinaPolozka,Multivyber,Povinne
        }
		private Color cUzamcene = Color.Red;
		private Color cOdemcene = Color.Black;
		
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel asPanelTridit;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox tbTabulka;
		private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox tbVeta;
        private AspeClient.SdileneCtrls.Expander.AspePanel aldemexPanel1;
        private AspeClient.Tools.mySplitter splitter1;
        private System.Windows.Forms.Label label1;
		private Iza3dovac _Iza3dovac;
		protected int m_KodVety;
		private bool DoDataSetu = false;
		private DataSet dsZmenyZatrideni;
		private bool _blokujAfterSelect;
		private bool uncheck;
		private bool _blokuj_udalosti_AfterCheck;
		private TreeNodePouzite oldNode = null;
		private bool zakaz_zmeny_proc;
		private bool zmenaPROCENTA;
		private bool c1TrueDBGrid1_programcheck;
		private bool _editovatelne = true;

        public ucCisZatrideniCHK()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
		}

		#region Component Designer generated code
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

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisZatrideniCHK));
			C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Util.GridLines gridLines1 = new C1.Win.C1TrueDBGrid.Util.GridLines();
			C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
			C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tbVeta = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
			this.tbTabulka = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
			this.lblKatXVeta = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.asPanelTridit = new System.Windows.Forms.Panel();
			this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.splitter1 = new AspeClient.Tools.mySplitter();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.tVKategorie = new AspeClient.modulCiselniky.ucCis.UrovneTreeView();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.c1TextBox1 = new QuareNia.SdileneCtrls.C1Ex.C1ExTextBox();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.aldemexPanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.tVPouzite = new AspeClient.modulCiselniky.TreeViewPouzite();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.asPanelTridit.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.aldemexPanel1.SuspendLayout();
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
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.tbVeta);
			this.panel1.Controls.Add(this.tbTabulka);
			this.panel1.Controls.Add(this.lblKatXVeta);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.asPanelTridit);
			this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
			this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// tbVeta
			// 
			resources.ApplyResources(this.tbVeta, "tbVeta");
			this.tbVeta.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.tbVeta.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.tbVeta.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.tbVeta.EmptyORFull = true;
			this.errorProvider.SetError(this.tbVeta, resources.GetString("tbVeta.Error"));
			this.tbVeta.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider.SetHelpKeyword(this.tbVeta, resources.GetString("tbVeta.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbVeta, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbVeta.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbVeta, resources.GetString("tbVeta.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbVeta, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbVeta.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbVeta, ((int)(resources.GetObject("tbVeta.IconPadding"))));
			this.tbVeta.MaxLength = 32767;
			this.tbVeta.Multiline = false;
			this.tbVeta.Name = "tbVeta";
			this.tbVeta.PasswordChar = '\0';
			this.tbVeta.ReadOnly = true;
			this.tbVeta.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbVeta, ((bool)(resources.GetObject("tbVeta.ShowHelp"))));
			this.tbVeta.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbVeta.TextBoxColor = System.Drawing.SystemColors.Control;
			this.toolTip1.SetToolTip(this.tbVeta, resources.GetString("tbVeta.ToolTip"));
			this.toolTip.SetToolTip(this.tbVeta, resources.GetString("tbVeta.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.tbVeta, resources.GetString("tbVeta.ToolTipTitle"));
			// 
			// tbTabulka
			// 
			resources.ApplyResources(this.tbTabulka, "tbTabulka");
			this.tbTabulka.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.tbTabulka.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.tbTabulka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.tbTabulka.EmptyORFull = true;
			this.errorProvider.SetError(this.tbTabulka, resources.GetString("tbTabulka.Error"));
			this.tbTabulka.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider.SetHelpKeyword(this.tbTabulka, resources.GetString("tbTabulka.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbTabulka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbTabulka.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbTabulka, resources.GetString("tbTabulka.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbTabulka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbTabulka.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbTabulka, ((int)(resources.GetObject("tbTabulka.IconPadding"))));
			this.tbTabulka.MaxLength = 32767;
			this.tbTabulka.Multiline = false;
			this.tbTabulka.Name = "tbTabulka";
			this.tbTabulka.PasswordChar = '\0';
			this.tbTabulka.ReadOnly = true;
			this.tbTabulka.SelectionStart = 0;
			this.helpProvider.SetShowHelp(this.tbTabulka, ((bool)(resources.GetObject("tbTabulka.ShowHelp"))));
			this.tbTabulka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.tbTabulka.TextBoxColor = System.Drawing.SystemColors.Control;
			this.toolTip1.SetToolTip(this.tbTabulka, resources.GetString("tbTabulka.ToolTip"));
			this.toolTip.SetToolTip(this.tbTabulka, resources.GetString("tbTabulka.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.tbTabulka, resources.GetString("tbTabulka.ToolTipTitle"));
			// 
			// lblKatXVeta
			// 
			resources.ApplyResources(this.lblKatXVeta, "lblKatXVeta");
			this.errorProvider.SetError(this.lblKatXVeta, resources.GetString("lblKatXVeta.Error"));
			this.helpProvider.SetHelpKeyword(this.lblKatXVeta, resources.GetString("lblKatXVeta.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lblKatXVeta, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblKatXVeta.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lblKatXVeta, resources.GetString("lblKatXVeta.HelpString"));
			this.errorProvider.SetIconAlignment(this.lblKatXVeta, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblKatXVeta.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblKatXVeta, ((int)(resources.GetObject("lblKatXVeta.IconPadding"))));
			this.lblKatXVeta.Name = "lblKatXVeta";
			this.helpProvider.SetShowHelp(this.lblKatXVeta, ((bool)(resources.GetObject("lblKatXVeta.ShowHelp"))));
			this.toolTip.SetToolTip(this.lblKatXVeta, resources.GetString("lblKatXVeta.ToolTip"));
			this.toolTip1.SetToolTip(this.lblKatXVeta, resources.GetString("lblKatXVeta.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.lblKatXVeta, resources.GetString("lblKatXVeta.ToolTipTitle"));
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
			this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
			// 
			// asPanelTridit
			// 
			resources.ApplyResources(this.asPanelTridit, "asPanelTridit");
			this.asPanelTridit.BackColor = System.Drawing.SystemColors.Control;
			this.asPanelTridit.Controls.Add(this.radioButton1);
			this.asPanelTridit.Controls.Add(this.radioButton2);
			this.asPanelTridit.Controls.Add(this.label1);
			this.errorProvider.SetError(this.asPanelTridit, resources.GetString("asPanelTridit.Error"));
			this.helpProvider.SetHelpKeyword(this.asPanelTridit, resources.GetString("asPanelTridit.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.asPanelTridit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelTridit.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.asPanelTridit, resources.GetString("asPanelTridit.HelpString"));
			this.errorProvider.SetIconAlignment(this.asPanelTridit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelTridit.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.asPanelTridit, ((int)(resources.GetObject("asPanelTridit.IconPadding"))));
			this.asPanelTridit.Name = "asPanelTridit";
			this.helpProvider.SetShowHelp(this.asPanelTridit, ((bool)(resources.GetObject("asPanelTridit.ShowHelp"))));
			this.toolTip1.SetToolTip(this.asPanelTridit, resources.GetString("asPanelTridit.ToolTip"));
			this.toolTip.SetToolTip(this.asPanelTridit, resources.GetString("asPanelTridit.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.asPanelTridit, resources.GetString("asPanelTridit.ToolTipTitle"));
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
			this.toolTip1.SetToolTip(this.radioButton1, resources.GetString("radioButton1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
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
			this.toolTip1.SetToolTip(this.radioButton2, resources.GetString("radioButton2.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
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
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.splitter1);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.aldemexPanel1);
			this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
			this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
			this.panel2.Name = "panel2";
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.errorProvider.SetError(this.splitter1, resources.GetString("splitter1.Error"));
			this.splitter1.Gradient = true;
			this.helpProvider.SetHelpKeyword(this.splitter1, resources.GetString("splitter1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.splitter1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitter1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.splitter1, resources.GetString("splitter1.HelpString"));
			this.errorProvider.SetIconAlignment(this.splitter1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitter1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.splitter1, ((int)(resources.GetObject("splitter1.IconPadding"))));
			this.splitter1.Name = "splitter1";
			this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
			this.splitter1.TabStop = false;
			this.toolTip1.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
			this.toolTip.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Controls.Add(this.panel4);
			this.errorProvider.SetError(this.panel3, resources.GetString("panel3.Error"));
			this.helpProvider.SetHelpKeyword(this.panel3, resources.GetString("panel3.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel3.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel3, resources.GetString("panel3.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel3.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel3, ((int)(resources.GetObject("panel3.IconPadding"))));
			this.panel3.Name = "panel3";
			this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
			this.toolTip1.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
			this.toolTip.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
			// 
			// panel5
			// 
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.panel5.Controls.Add(this.c1TrueDBGrid1);
			this.panel5.Controls.Add(this.tVKategorie);
			this.errorProvider.SetError(this.panel5, resources.GetString("panel5.Error"));
			this.helpProvider.SetHelpKeyword(this.panel5, resources.GetString("panel5.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel5.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel5, resources.GetString("panel5.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel5.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel5, ((int)(resources.GetObject("panel5.IconPadding"))));
			this.panel5.Name = "panel5";
			this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
			this.toolTip1.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip"));
			this.toolTip.SetToolTip(this.panel5, resources.GetString("panel5.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
			// 
			// c1TrueDBGrid1
			// 
			resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
			this.c1TrueDBGrid1.AllowColMove = false;
			this.c1TrueDBGrid1.AllowFilter = true;
			this.c1TrueDBGrid1.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
			this.c1TrueDBGrid1.AllowSort = true;
			this.c1TrueDBGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.c1TrueDBGrid1.CaptionHeight = 17;
			this.c1TrueDBGrid1.CaptionStyle = style1;
			this.c1TrueDBGrid1.CollapseColor = System.Drawing.Color.Black;
			this.c1TrueDBGrid1.DataChanged = false;
			this.c1TrueDBGrid1.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.c1TrueDBGrid1.EditorStyle = style2;
			this.errorProvider.SetError(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.Error"));
			this.c1TrueDBGrid1.EvenRowStyle = style3;
			this.c1TrueDBGrid1.ExpandColor = System.Drawing.Color.Black;
			this.c1TrueDBGrid1.ExtendRightColumn = true;
			this.c1TrueDBGrid1.FetchRowStyles = true;
			this.c1TrueDBGrid1.FilterBar = true;
			this.c1TrueDBGrid1.FilterBarStyle = style4;
			this.c1TrueDBGrid1.FlatStyle = C1.Win.C1TrueDBGrid.FlatModeEnum.Flat;
			this.c1TrueDBGrid1.FooterStyle = style5;
			this.c1TrueDBGrid1.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid1.GroupStyle = style6;
			this.c1TrueDBGrid1.HeadingStyle = style7;
			this.helpProvider.SetHelpKeyword(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.c1TrueDBGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TrueDBGrid1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.HelpString"));
			this.c1TrueDBGrid1.HighLightRowStyle = style8;
			this.errorProvider.SetIconAlignment(this.c1TrueDBGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TrueDBGrid1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.c1TrueDBGrid1, ((int)(resources.GetObject("c1TrueDBGrid1.IconPadding"))));
			this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
			this.c1TrueDBGrid1.InactiveStyle = style9;
			this.c1TrueDBGrid1.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.DottedCellBorder;
			this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
			this.c1TrueDBGrid1.OddRowStyle = style10;
			this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
			this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
			this.c1TrueDBGrid1.PrintInfo.ShowOptionsDialog = false;
			this.c1TrueDBGrid1.RecordSelectorStyle = style11;
			this.c1TrueDBGrid1.RecordSelectorWidth = 16;
			gridLines1.Color = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			gridLines1.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
			this.c1TrueDBGrid1.RowDivider = gridLines1;
			this.c1TrueDBGrid1.RowHeight = 16;
			this.c1TrueDBGrid1.RowSubDividerColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.c1TrueDBGrid1.ScrollTips = false;
			this.c1TrueDBGrid1.SelectedStyle = style12;
			this.helpProvider.SetShowHelp(this.c1TrueDBGrid1, ((bool)(resources.GetObject("c1TrueDBGrid1.ShowHelp"))));
			this.c1TrueDBGrid1.Style = style13;
			this.toolTip.SetToolTip(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.ToolTip"));
			this.toolTip1.SetToolTip(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.c1TrueDBGrid1, resources.GetString("c1TrueDBGrid1.ToolTipTitle"));
			this.c1TrueDBGrid1.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGrid1_AfterColEdit);
			this.c1TrueDBGrid1.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.c1TrueDBGrid1_BeforeColEdit);
			this.c1TrueDBGrid1.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.c1TrueDBGrid1_FetchRowStyle);
			this.c1TrueDBGrid1.Paint += new System.Windows.Forms.PaintEventHandler(this.c1TrueDBGrid1_Paint);
			// 
			// tVKategorie
			// 
			resources.ApplyResources(this.tVKategorie, "tVKategorie");
			this.tVKategorie.CheckBoxes = true;
			this.errorProvider.SetError(this.tVKategorie, resources.GetString("tVKategorie.Error"));
			this.tVKategorie.FullRowSelect = true;
			this.helpProvider.SetHelpKeyword(this.tVKategorie, resources.GetString("tVKategorie.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tVKategorie, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tVKategorie.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tVKategorie, resources.GetString("tVKategorie.HelpString"));
			this.tVKategorie.HideSelection = false;
			this.errorProvider.SetIconAlignment(this.tVKategorie, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tVKategorie.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tVKategorie, ((int)(resources.GetObject("tVKategorie.IconPadding"))));
			this.tVKategorie.IgnoreSelectEventsFlag = false;
			this.tVKategorie.ImgIndexes = null;
			this.tVKategorie.ItemHeight = 16;
			this.tVKategorie.Name = "tVKategorie";
			this.tVKategorie.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				((System.Windows.Forms.TreeNode)(resources.GetObject("tVKategorie.Nodes"))),
																				((System.Windows.Forms.TreeNode)(resources.GetObject("tVKategorie.Nodes1"))),
																				((System.Windows.Forms.TreeNode)(resources.GetObject("tVKategorie.Nodes2")))});
			this.helpProvider.SetShowHelp(this.tVKategorie, ((bool)(resources.GetObject("tVKategorie.ShowHelp"))));
			this.tVKategorie.StableRoot = false;
			this.toolTip.SetToolTip(this.tVKategorie, resources.GetString("tVKategorie.ToolTip"));
			this.toolTip1.SetToolTip(this.tVKategorie, resources.GetString("tVKategorie.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.tVKategorie, resources.GetString("tVKategorie.ToolTipTitle"));
			this.tVKategorie.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tVKategorie_AfterCheck);
			// 
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Controls.Add(this.label3);
			this.panel4.Controls.Add(this.c1TextBox1);
			this.panel4.Controls.Add(this.trackBar1);
			this.errorProvider.SetError(this.panel4, resources.GetString("panel4.Error"));
			this.helpProvider.SetHelpKeyword(this.panel4, resources.GetString("panel4.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel4.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel4, resources.GetString("panel4.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel4.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel4, ((int)(resources.GetObject("panel4.IconPadding"))));
			this.panel4.Name = "panel4";
			this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
			this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
			this.toolTip.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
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
			this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
			// 
			// c1TextBox1
			// 
			this.c1TextBox1.AcceptsTab = false;
			resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
			this.c1TextBox1.AllowDbNull = true;
			this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(204)));
			this.c1TextBox1.CaseSensitive = false;
			this.c1TextBox1.CopyWithLiterals = true;
			this.c1TextBox1.Culture = 0;
			this.c1TextBox1.CurrentTimeZone = true;
			this.c1TextBox1.CustomFormat = "##0.00";
			this.c1TextBox1.DataSource = null;
			this.c1TextBox1.DataType = Type.GetType("System.Decimal");
			this.c1TextBox1.DateTimeInput = true;
			this.c1TextBox1.EditMask = null;
			this.c1TextBox1.EmptyAsNull = false;
			this.errorProvider.SetError(this.c1TextBox1, resources.GetString("c1TextBox1.Error"));
			this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
			this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.helpProvider.SetHelpKeyword(this.c1TextBox1, resources.GetString("c1TextBox1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.c1TextBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.c1TextBox1, resources.GetString("c1TextBox1.HelpString"));
			this.errorProvider.SetIconAlignment(this.c1TextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.c1TextBox1, ((int)(resources.GetObject("c1TextBox1.IconPadding"))));
			this.c1TextBox1.MaxLength = 32767;
			this.c1TextBox1.Multiline = false;
			this.c1TextBox1.Name = "c1TextBox1";
			this.c1TextBox1.NullText = "";
			this.c1TextBox1.PasswordChar = '\0';
			this.c1TextBox1.ReadOnly = false;
			this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
			this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTip"));
			this.toolTip1.SetToolTip(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
			this.c1TextBox1.TrimEnd = true;
			this.c1TextBox1.TrimStart = false;
			this.c1TextBox1.UserCultureOverride = true;
			this.c1TextBox1.Value = new decimal(new int[] {
																0,
																0,
																0,
																0});
			this.c1TextBox1.WordWrap = true;
			this.c1TextBox1.ValueChanged += new System.EventHandler(this.c1TextBox1_ValueChanged);
			// 
			// trackBar1
			// 
			resources.ApplyResources(this.trackBar1, "trackBar1");
			this.errorProvider.SetError(this.trackBar1, resources.GetString("trackBar1.Error"));
			this.helpProvider.SetHelpKeyword(this.trackBar1, resources.GetString("trackBar1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.trackBar1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("trackBar1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.trackBar1, resources.GetString("trackBar1.HelpString"));
			this.errorProvider.SetIconAlignment(this.trackBar1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("trackBar1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.trackBar1, ((int)(resources.GetObject("trackBar1.IconPadding"))));
			this.trackBar1.Maximum = 100;
			this.trackBar1.Name = "trackBar1";
			this.helpProvider.SetShowHelp(this.trackBar1, ((bool)(resources.GetObject("trackBar1.ShowHelp"))));
			this.trackBar1.TickFrequency = 10;
			this.toolTip.SetToolTip(this.trackBar1, resources.GetString("trackBar1.ToolTip"));
			this.toolTip1.SetToolTip(this.trackBar1, resources.GetString("trackBar1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.trackBar1, resources.GetString("trackBar1.ToolTipTitle"));
			this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
			this.trackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseUp);
			// 
			// aldemexPanel1
			// 
			resources.ApplyResources(this.aldemexPanel1, "aldemexPanel1");
			this.aldemexPanel1.BackColor = System.Drawing.Color.White;
			this.aldemexPanel1.Controls.Add(this.tVPouzite);
			this.errorProvider.SetError(this.aldemexPanel1, resources.GetString("aldemexPanel1.Error"));
			this.aldemexPanel1.HeaderHeight = 24;
			this.helpProvider.SetHelpKeyword(this.aldemexPanel1, resources.GetString("aldemexPanel1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.aldemexPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aldemexPanel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.aldemexPanel1, resources.GetString("aldemexPanel1.HelpString"));
			this.aldemexPanel1.HomeLocation = new System.Drawing.Point(12, 0);
			this.aldemexPanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
			this.errorProvider.SetIconAlignment(this.aldemexPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aldemexPanel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.aldemexPanel1, ((int)(resources.GetObject("aldemexPanel1.IconPadding"))));
			this.aldemexPanel1.Name = "aldemexPanel1";
			this.helpProvider.SetShowHelp(this.aldemexPanel1, ((bool)(resources.GetObject("aldemexPanel1.ShowHelp"))));
			this.toolTip.SetToolTip(this.aldemexPanel1, resources.GetString("aldemexPanel1.ToolTip"));
			this.toolTip1.SetToolTip(this.aldemexPanel1, resources.GetString("aldemexPanel1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.aldemexPanel1, resources.GetString("aldemexPanel1.ToolTipTitle"));
			// 
			// tVPouzite
			// 
			resources.ApplyResources(this.tVPouzite, "tVPouzite");
			this.tVPouzite.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.errorProvider.SetError(this.tVPouzite, resources.GetString("tVPouzite.Error"));
			this.helpProvider.SetHelpKeyword(this.tVPouzite, resources.GetString("tVPouzite.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tVPouzite, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tVPouzite.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tVPouzite, resources.GetString("tVPouzite.HelpString"));
			this.tVPouzite.HideSelection = false;
			this.errorProvider.SetIconAlignment(this.tVPouzite, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tVPouzite.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tVPouzite, ((int)(resources.GetObject("tVPouzite.IconPadding"))));
			this.tVPouzite.ItemHeight = 16;
			this.tVPouzite.Name = "tVPouzite";
			this.helpProvider.SetShowHelp(this.tVPouzite, ((bool)(resources.GetObject("tVPouzite.ShowHelp"))));
			this.toolTip1.SetToolTip(this.tVPouzite, resources.GetString("tVPouzite.ToolTip"));
			this.toolTip.SetToolTip(this.tVPouzite, resources.GetString("tVPouzite.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.tVPouzite, resources.GetString("tVPouzite.ToolTipTitle"));
			this.tVPouzite.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tVPouzite_BeforeSelect);
			this.tVPouzite.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tVPouzite_AfterSelect);
			this.tVPouzite.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tVPouzite_MouseDown);
			// 
			// ucCisZatrideniCHK
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "ucCisZatrideniCHK";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip1"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.ucCisZatrideniCHK_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.asPanelTridit.ResumeLayout(false);
			this.asPanelTridit.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.aldemexPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Properties

		public int KodVety
		{
			get { return m_KodVety; }
			set
			{
				if(m_KodVety != value)
				{
					m_KodVety = value;
				}
			}
		}

		public DataSet ZatrideniProHZObjektu
		{
			get { return dsZmenyZatrideni; }
			set { dsZmenyZatrideni = value; }
		}

		public bool Editovatelne
		{
			set 
			{
				_editovatelne = value;
			}
		}

		#endregion

		#region Public metody
		public void InitUI(Iza3dovac za3, int _KodVety, int _KodVarianty)
		{
			za3.KodVariantyPriZatrideniNaObjektu = _KodVarianty;
			InitUI(za3, _KodVety);

		}
		/// <summary>
		/// Metoda naplní control daty bez použití DB,toto se volá v HZObjektu u dosavadních 3.zatřídění
		/// </summary>
		/// <param name="za3"></param>
		/// <param name="_KodVety"></param>
		/// <param name="DoDs"></param>
		public void InitUI(Iza3dovac za3, int _KodVety, bool DoDs)
		{
			DoDataSetu = DoDs;
			tbVeta.Visible = false;
			label2.Visible = false;
			dsZmenyZatrideni = new DataSet();
			dsZmenyZatrideni.Tables.Add("c_zatrideni");
			dsZmenyZatrideni.Tables["c_zatrideni"].Columns.Add("k_veta1", System.Type.GetType("System.Int32"));
			dsZmenyZatrideni.Tables["c_zatrideni"].Columns.Add("k_veta2", System.Type.GetType("System.Int32"));
			dsZmenyZatrideni.Tables["c_zatrideni"].Columns.Add("k_typ_zatrideni", System.Type.GetType("System.Int32"));
			dsZmenyZatrideni.Tables["c_zatrideni"].Columns.Add("n1", System.Type.GetType("System.Decimal"));

			//Naplní dataset daty ze 3.zatřídění
			InitUI(za3, _KodVety);
			foreach (DataRow typZatr in za3.VratPouziteTypyZa3deni().Rows)
				foreach (DataRow row in za3.VratZa3deni(_KodVety, (int)typZatr["kod"]).Rows)
				{
					DataRow newRow = dsZmenyZatrideni.Tables["c_zatrideni"].NewRow();
					newRow["k_veta1"] = _KodVety;
					newRow["k_veta2"] = row["k_veta2"];
					newRow["k_typ_zatrideni"] = row["k_typ_zatrideni"];
					newRow["n1"] = row["n1"];
					dsZmenyZatrideni.Tables["c_zatrideni"].Rows.Add(newRow);
				}

		}
		
		public void InitUI(Iza3dovac za3, int _KodVety)
		{


			_Iza3dovac = za3;
			m_KodVety = _KodVety;

			String[] Sloupce = new String[] { "znacka", "nazev" };
			string Podminka="kod = "+m_KodVety.ToString();
			if (_Iza3dovac.VratVlastnosti(Sloupce, Podminka).Tables[0].Rows.Count > 0)
			{
				DataRow dr = _Iza3dovac.VratVlastnosti(Sloupce, Podminka).Tables[0].Rows[0];
				tbVeta.Text = string.Format("{0}-{1}", dr["znacka"].ToString().TrimEnd(' '), dr["nazev"]);
			}
			_blokujAfterSelect = true;
            try
            {
                Napln_tVPouzite();
			}
			catch (Exception)
			{
			}
			finally
			{
				_blokujAfterSelect = false;
			}
			if (tVPouzite.Nodes.Count > 0)
			{
				tVPouzite.SelectedNode = tVPouzite.Nodes[0];
			}

			c1TrueDBGrid1.Enabled   = _editovatelne;
			tVKategorie.Enabled = _editovatelne;

		}

        //Nastavi TreeVieu select aby se spusti Select a aplikovali se změny z 3.zatřídění
        public void NastavSelect()
        {
            if (tVPouzite.Nodes.Count > 0)
            {
                if (tVPouzite.Nodes.Count > 1)
                    tVPouzite.SelectedNode = tVPouzite.Nodes[1];
                tVPouzite.SelectedNode = tVPouzite.Nodes[0];
            }
        }
        
        /// <summary>
		/// Metoda naplní control daty bez použití DB
		/// </summary>
		/// <param name="za3"></param>
		public void InitUI(Iza3dovac za3)
		{
			_Iza3dovac = za3;
			DoDataSetu = true;
			tbVeta.Visible = false;
			label2.Visible = false;
			dsZmenyZatrideni = new DataSet();
			dsZmenyZatrideni.Tables.Add("c_zatrideni");
			dsZmenyZatrideni.Tables["c_zatrideni"].Columns.Add("k_veta1", System.Type.GetType("System.Int32"));
			dsZmenyZatrideni.Tables["c_zatrideni"].Columns.Add("k_veta2", System.Type.GetType("System.Int32"));
			dsZmenyZatrideni.Tables["c_zatrideni"].Columns.Add("k_typ_zatrideni", System.Type.GetType("System.Int32"));
			dsZmenyZatrideni.Tables["c_zatrideni"].Columns.Add("n1", System.Type.GetType("System.Decimal"));
			_blokujAfterSelect = true;
			try
			{
				Napln_tVPouziteHZ();
			}
			catch (Exception)
			{
			}
			finally
			{
				_blokujAfterSelect = false;
			}
			if (tVPouzite.Nodes.Count > 0)
			{
				tVPouzite.SelectedNode = tVPouzite.Nodes[0];
			}
			c1TrueDBGrid1.Enabled = _editovatelne;
			tVKategorie.Enabled = _editovatelne;
			tVKategorie.SelectedNode = tVKategorie.Nodes[0];
		}

		#endregion

		#region Private metody
		private void PridejPolozkySubKategorii(int kod,byte trideni)
		{
			DataSet tmpDataSet = null;
			try
			{
				tmpDataSet = _Iza3dovac.VratSubKategorieZa3deni(kod,trideni);
				tVKategorie.VytvorTreeView(tmpDataSet,kod);
				tVKategorie.ExpandAll();

			}
			catch (AspeSdilene.AspeException ae)
			{
				if (ae.ID == AspeSdilene.ErrorID.AllOkWithWarning)
				{
					MessageBox.Show(ae.Message);
				}
			}
		}

		private TreeNodePouzite VratPredchudceTypuZatrideni(TreeNodePouzite tn)
		{
			while (tn != null && !tn.c_typy_zatrideni)
			{
				if (tn.Parent == null)
					tn = null;
				else
					tn = (TreeNodePouzite)(tn.Parent);
			}
			return tn;
		}

		private void PridejDoZa3deni(int k_veta1, int k_veta2, int k_typ_zatrideni)
		{
			if (DoDataSetu)
			{
				if (dsZmenyZatrideni.Tables["c_zatrideni"].Select("k_veta1=" + k_veta1 +
					" and k_veta2=" + k_veta2 +
					" and k_typ_zatrideni=" + k_typ_zatrideni).Length==0)
				{
					DataRow newRow = dsZmenyZatrideni.Tables["c_zatrideni"].NewRow();

					newRow["k_veta1"] = k_veta1;
					newRow["k_veta2"] = k_veta2;
					newRow["k_typ_zatrideni"] = k_typ_zatrideni;
					dsZmenyZatrideni.Tables["c_zatrideni"].Rows.Add(newRow);
				}
					
			}
			else
				_Iza3dovac.PridejDoZa3deni(k_veta1,k_veta2,k_typ_zatrideni);
		}

		private void OdeberZeZa3deni(int k_veta1,int k_veta2, int k_typ_zatrideni)
		{
			if (DoDataSetu)
			{
				DataRow[] rows = dsZmenyZatrideni.Tables["c_zatrideni"].Select("k_veta1=" + k_veta1 +
					" and k_veta2=" + k_veta2 +
					" and k_typ_zatrideni="+k_typ_zatrideni);
				if (rows.Length!=0)
				{
					rows[0].Delete();
					dsZmenyZatrideni.AcceptChanges();
				}
			}
			else
				_Iza3dovac.OdeberZeZa3deni(k_veta1,k_veta2,k_typ_zatrideni);
		}



		private enumZpusobZatrideni VratZpusobZatrideni(bool multivyber, bool povinne)
		{
			if (povinne) 
                return (multivyber) ? enumZpusobZatrideni.Multivyber | enumZpusobZatrideni.Povinne : enumZpusobZatrideni.Povinne;
            return (multivyber) ? enumZpusobZatrideni.Multivyber : enumZpusobZatrideni.JedinaPolozka;
		}

		private void Napln_tVPouziteBezKodu()
		{
			tVPouzite.Nodes.Clear();
			Font underlinedFont = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Underline);
			foreach (DataRow tz in _Iza3dovac.VratPouziteTypyZa3deni().Rows)
			{
				TreeNodePouzite tn1 = new TreeNodePouzite(
					string.Format("[{0}] {1}", tz["znacka"], tz["nazev"]),
					(int)tz["kod"],
					(byte)tz["typ_vazby"],
					(tz["typ_zatrideni"] == DBNull.Value) ? (byte)0 : (byte)tz["typ_zatrideni"], 0,
					true
				);
				tn1.NodeFont = underlinedFont;
				tn1.Tag = tz;
				tVPouzite.Nodes.Add(tn1);
				foreach (DataRow vv in _Iza3dovac.VratVazbyZa3deni(m_KodVety, (int)tz["kod"]).Tables[0].Rows)
				{
					TreeNodePouzite tn = new TreeNodePouzite(
						vv["zn_nazev"].ToString(),
                        (int)vv["k_veta2"], (byte)tz["typ_vazby"],
						(vv["typ_zatrideni"] == DBNull.Value) ? (byte)0 : (byte)vv["typ_zatrideni"],
						(vv["n1"] == DBNull.Value) ? (decimal)0 : (decimal)vv["n1"],
						false
					);
					tn1.Nodes.Add(tn);
				}
			}
			tVPouzite.ExpandAll();
		}

		private void Napln_tVPouziteHZ()
		{
			tVPouzite.Nodes.Clear();
			Font underlinedFont = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Underline);
			foreach (DataRow tz in _Iza3dovac.VratPouziteTypyZa3deni().Rows)
			{
				TreeNodePouzite tn1 = new TreeNodePouzite(
					string.Format("[{0}] {1}", tz["znacka"], tz["nazev"]),
					(int)tz["kod"],
					(byte)tz["typ_vazby"],
					(tz["typ_zatrideni"] == DBNull.Value) ? (byte)0 : (byte)tz["typ_zatrideni"], 0,
					true
				);
				tn1.NodeFont = underlinedFont;
				tn1.Tag = tz;
				tVPouzite.Nodes.Add(tn1);
			}
			tVPouzite.ExpandAll();
		}

		private void Napln_tVPouzite()
		{
			tVPouzite.Nodes.Clear();
			Font underlinedFont = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Underline);
			foreach (DataRow tz in _Iza3dovac.VratPouziteTypyZa3deni().Rows)
			{
				TreeNodePouzite tn1 = new TreeNodePouzite(
					string.Format("[{0}] {1}",tz["znacka"],tz["nazev"]),
					(int)tz["kod"],
                    (byte)tz["typ_vazby"],
					(tz["typ_zatrideni"]==DBNull.Value) ? (byte) 0 : (byte) tz["typ_zatrideni"],0,
					true
				);
				tn1.NodeFont = underlinedFont;
				tn1.Tag = tz;
				tVPouzite.Nodes.Add(tn1);
				foreach (DataRow vv in _Iza3dovac.VratVazbyZa3deni(m_KodVety,(int)tz["kod"]).Tables[0].Rows)
				{
					TreeNodePouzite tn = new TreeNodePouzite(
						vv["zn_nazev"].ToString(), 
						 (int)vv["k_veta2"], (byte)tz["typ_vazby"],
						(vv["typ_zatrideni"]==DBNull.Value) ? (byte) 0 : (byte) vv["typ_zatrideni"],
						(vv["n1"]==DBNull.Value) ? (decimal) 0 : (decimal) vv["n1"],
						false
					);
					tn1.Nodes.Add(tn);
				}
			}
			tVPouzite.ExpandAll();
		}

		private void ClearChecked(MyTreeNode tn)
		{
			ArrayList arr = new ArrayList();
			for (TreeNode t = tn; t != null; t = t.Parent)
			{
				arr.Add(((MyTreeNode)t).kod);
			}
			CheckUncheckPolozkySubKategorie(arr);
		}

		
		

		#endregion

		#region EventHamdlers

		private void tVKategorie_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			bool zobrazitMsg      = true;
			bool zaskrtnuto       = e.Node.Checked;

			if (!(e.Node is MyTreeNode)) return;
			MyTreeNode x_tn = (MyTreeNode)e.Node;


			ucCisZatrideniCHK.enumZpusobZatrideni zp_z = (ucCisZatrideniCHK.enumZpusobZatrideni) tVKategorie.Tag;
			if (e.Action != TreeViewAction.Unknown && zp_z == ucCisZatrideniCHK.enumZpusobZatrideni.JedinaPolozka && zaskrtnuto)
			{
				ClearChecked(x_tn);
			}

			if (e.Action == TreeViewAction.Unknown)
				zobrazitMsg = false;

			TreeNodePouzite tNodeOfTypeZa3deni = VratPredchudceTypuZatrideni((TreeNodePouzite) tVPouzite.SelectedNode);
			if (tNodeOfTypeZa3deni != null)
			{
				if (zaskrtnuto)
				{
					AddAlsoParentNodes(x_tn);
					TreeNodePouzite tn = new TreeNodePouzite(e.Node.Text, x_tn.kod, 0, tNodeOfTypeZa3deni.typ_zatrideni, 0, false);
					try
					{
						PridejDoZa3deni(m_KodVety, x_tn.kod, ((TreeNodePouzite)tVPouzite.SelectedNode).kod);
						TreeNodePouzite rootNode = null;
						if (x_tn.k_predch != null)
							rootNode = tVPouzite.FindByKod((int)x_tn.k_predch);

						if (rootNode == null)
						{
							tNodeOfTypeZa3deni.Nodes.Add(tn);

							if (!tNodeOfTypeZa3deni.IsExpanded)
							{
								tNodeOfTypeZa3deni.Expand();
							}
						}
						else
						{
							rootNode.Nodes.Add(tn);
							rootNode.Expand();
						}
					}
					catch (AspeSdilene.AspeException ae)
					{
						if (ae.ID == AspeSdilene.ErrorID.AllOkWithWarning)
						{
							MessageBox.Show(ae.Message);
							throw;
						}
					}

				}
				else
				{
					TreeNodePouzite tnPouzite = null;
					foreach (TreeNode tn1 in tNodeOfTypeZa3deni.Nodes)
					{
						if (((TreeNodePouzite)tn1).kod == x_tn.kod)
						{
							tnPouzite = (TreeNodePouzite)tn1;
						}
					}

					if (tnPouzite != null)
					{
						StringBuilder tsa = new StringBuilder(StringResource.GetString("strReallyRemoveThisClassification_RNN")+tnPouzite.Text);
						if (x_tn.Nodes.Count > 0)
							tsa.Append(StringResource.GetString("strAndAllHierarchyBranches"));

						DialogResult result = DialogResult.None;
						if (zobrazitMsg)
							result = MessageBox.Show(tsa.ToString(), StringResource.GetString("strRemovingClassification"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

						if (!zobrazitMsg || result == DialogResult.Yes)
						{
							try
							{
								if (e.Action != TreeViewAction.Unknown)
								{
									if (x_tn.Nodes.Count > 0)
									{
										_UncheckPolozkySubKategorie(x_tn);
										AfterSelectVazbaTyp1();
									}
									else
									{
										OdeberZeZa3deni(m_KodVety, x_tn.kod, ((TreeNodePouzite) tVPouzite.SelectedNode).kod);
										tnPouzite.Remove();
									}
								}
								else
								{
									OdeberZeZa3deni(m_KodVety, x_tn.kod, ((TreeNodePouzite) tVPouzite.SelectedNode).kod);
									tnPouzite.Remove();
								}
							}
							catch (Exception ex)
							{
								MessageBox.Show(StringResource.GetString("strErrorDuringRemovingClassification") + ex.Message);
								return;
							}
						}
						else
						{
							tVKategorie.AfterCheck -= new TreeViewEventHandler(tVKategorie_AfterCheck);
							e.Node.Checked = true;
							tVKategorie.AfterCheck += new TreeViewEventHandler(tVKategorie_AfterCheck);
						}
					}
				}
			}
		}

		/// <summary>
		/// Odpřeckne všechny checknuté v nodu tNode
		/// </summary>
		/// <param name="tNode"></param>
		private void _UncheckPolozkySubKategorie(MyTreeNode tNode)
		{
            OdeberZeZa3deni(m_KodVety, tNode.kod, ((TreeNodePouzite)tVPouzite.SelectedNode).kod);
			foreach (MyTreeNode subTn in tNode.Nodes)
			{
				_UncheckPolozkySubKategorie(subTn);
			}
		}

		private void AddAlsoParentNodes(TreeNode tn)
		{
			TreeNode node = tn.Parent;
			if (node != null && !node.Checked)
				node.Checked = true;
		}

		private void tVPouzite_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (c1TrueDBGrid1.FilterActive)
			{
				//Aby se neproklikovalo.
				c1TrueDBGrid1_programcheck = true;
				c1TrueDBGrid1.FilterActive = false;
				c1TrueDBGrid1_programcheck = false;
			}

			TreeNodePouzite tn = (TreeNodePouzite) e.Node;
			if (!tn.c_typy_zatrideni && tn.typ_zatrideni != 14)
			{
				e.Cancel = true;
				tn        = VratPredchudceTypuZatrideni(tn);
				tVPouzite.SelectedNode = tn;
			}

		}

        private void tVPouzite_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (_blokujAfterSelect)
				return;

            TreeNodePouzite tn = (TreeNodePouzite)e.Node;
            TreeNodePouzite tNodeOfTypeZa3deni = VratPredchudceTypuZatrideni(tn);

            if (tn.c_typy_zatrideni)
				panel4.Height = 0;
			else
			{
				zakaz_zmeny_proc    = true;
				c1TextBox1.Value    = tn.procento;
				trackBar1.Value     = Convert.ToInt32(tn.procento);
				zakaz_zmeny_proc    = false;
				panel4.Height       = 80;
			}

			if (tNodeOfTypeZa3deni != null)
			{
				switch (tNodeOfTypeZa3deni.typ_vazby)
				{
					case 0:
                        ((Control)tVKategorie).BringToFront();
						asPanelTridit.Show();
						if (tNodeOfTypeZa3deni.Tag is DataRow && ((DataRow)tNodeOfTypeZa3deni.Tag)["k_kategorie"] is int)
						{
							lblKatXVeta.Text        = StringResource.GetString("strCategory");
							tbTabulka.Text          = _Iza3dovac.VratHodnotuPodleKodu((int)((DataRow)tNodeOfTypeZa3deni.Tag)["k_kategorie"], "c_kategorie", "nazev").ToString();
						}
						AfterSelectVazbaTyp1();
						break;
					case 1:
						if (oldNode != tNodeOfTypeZa3deni)
						{
							((Control)c1TrueDBGrid1).BringToFront();
							asPanelTridit.Hide();
							DataRow dr = (DataRow)tNodeOfTypeZa3deni.Tag;
							string tabulka2 = dr["tabulka2"].ToString();
							lblKatXVeta.Text = StringResource.GetString("strTable2");
							tbTabulka.Text   = tabulka2;
							((Control) c1TrueDBGrid1).Tag = (object) VratZpusobZatrideni((bool) dr["multivyber"],(bool) dr["povinne"]);

                            DataSet vazby = _Iza3dovac.VratVazbyZa3deni(m_KodVety, tNodeOfTypeZa3deni.kod);
							String[] Sloupce  = new String[] { "kod", "znacka", "nazev" };
							string Podminka = string.Format("kod > 0 order by znacka");
							DataSet ds        = null;
                            if (_Iza3dovac.KodVariantyPriZatrideniNaObjektu != null && (int)_Iza3dovac.TypZa3deni(tNodeOfTypeZa3deni.kod) == 14)
                            {
                                string vstup = String.Format("uf_PartneriDleZatrideniNaVariante({0})", (int)_Iza3dovac.KodVariantyPriZatrideniNaObjektu);
                                ds = _Iza3dovac.VratVlastnosti(vstup, Sloupce, Podminka);
                            }

							try
							{
								if (ds == null || ds.Tables[0].Rows.Count == 0)
									ds = _Iza3dovac.VratVlastnosti(tabulka2, Sloupce, Podminka);

								((Control)c1TrueDBGrid1).SuspendLayout();
								c1TrueDBGrid1.DataSource = null;

								if (ds != null)
								{

									ds.Tables[0].Columns.Add("checked", System.Type.GetType("System.Boolean"));
									foreach (DataRow drLocal in ds.Tables[0].Rows)
									{
										int kod = (int)drLocal["kod"];
										DataRow[] rows = vazby.Tables[0].Select("k_veta2=" + kod.ToString());
										drLocal["checked"] = (rows.Length > 0);
									}

									c1TrueDBGrid1.DataSource = ds.Tables[0];
									C1DisplayColumn dc0 = c1TrueDBGrid1.Splits[0].DisplayColumns["kod"];
									C1DisplayColumn dc1 = c1TrueDBGrid1.Splits[0].DisplayColumns["checked"];
									C1DisplayColumn dc2 = c1TrueDBGrid1.Splits[0].DisplayColumns["znacka"];
									C1DisplayColumn dc3 = c1TrueDBGrid1.Splits[0].DisplayColumns["nazev"];
									c1TrueDBGrid1.Splits[0].DisplayColumns.Clear();

									c1TrueDBGrid1.Splits[0].DisplayColumns.Insert(0, dc0);
									c1TrueDBGrid1.Splits[0].DisplayColumns.Insert(1, dc1);
									c1TrueDBGrid1.Splits[0].DisplayColumns.Insert(2, dc2);
									c1TrueDBGrid1.Splits[0].DisplayColumns.Insert(3, dc3);

									c1TrueDBGrid1.Splits[0].DisplayColumns["kod"].Visible = false;
									c1TrueDBGrid1.Splits[0].DisplayColumns["znacka"].Width = 100;
									c1TrueDBGrid1.Splits[0].DisplayColumns["nazev"].Width = 200;
									c1TrueDBGrid1.Splits[0].DisplayColumns["checked"].Width = 20;
									c1TrueDBGrid1.Columns["znacka"].Caption = StringResource.GetString("strSymbol");
									c1TrueDBGrid1.Columns["nazev"].Caption = StringResource.GetString("strName");
									c1TrueDBGrid1.Columns["checked"].Caption = "";
									c1TrueDBGrid1.Columns["checked"].ValueItems.Presentation = PresentationEnum.CheckBox;
								}
								((Control)c1TrueDBGrid1).ResumeLayout();
							}
							catch(AspeException)
							{
								MessageBox.Show(StringResource.GetString("strTable") + tabulka2 + StringResource.GetString("strDoesntContainColumns"));
							}
						}

						break;
				}
				
				if (!tn.c_typy_zatrideni)
				{
					//Naleznu v gridu 3. Pokud none - odfiltruji a zkusim naléznu zatřidění, které bylo provedeno.
					if (!VyhledejRadek(tn.kod))
					{
						bool refresh = false;
						for (int i = 0; i < c1TrueDBGrid1.Columns.Count; i++) 
						{
							if (c1TrueDBGrid1.Columns[i].FilterText != "")
							{
								c1TrueDBGrid1.Columns[i].FilterText = "";
								refresh = true;
							}
						}
						//Pokud jsem něco vymazal, zkus znova najít kod.
						if (refresh)
							VyhledejRadek(tn.kod);
					}
				}
				oldNode = tNodeOfTypeZa3deni;
			}
            
        }

		private bool VyhledejRadek(int kod)
		{
			for (int i = 0; i < c1TrueDBGrid1.Splits[0].Rows.Count; i++)
			{
				if ((int) c1TrueDBGrid1[i, "kod"] == kod)
				{
					c1TrueDBGrid1.Row = i;
					return true;
				}
			}
			return false;
		}

		private void AfterSelectVazbaTyp1()
		{
			tVPouzite.SelectedNode.Nodes.Clear();

			int subNodeCode, katNodeCode;
			DataRow dr = (DataRow)tVPouzite.SelectedNode.Tag;

			try
			{
				katNodeCode = (int) dr["k_kategorie"];
				subNodeCode = (int) dr["kod"];
			}
			catch (System.InvalidCastException)
			{
				return;
			}
			tVKategorie.Tag = (object) VratZpusobZatrideni((bool) dr["multivyber"],(bool) dr["povinne"]);
			byte trideni    = (radioButton1.Checked) ? (byte) 0 : (byte) 1;
			PridejPolozkySubKategorii(katNodeCode,trideni);
			CheckUncheckPolozkySubKategorie(subNodeCode);
		}

		private void CheckUncheckPolozkySubKategorie(int i)
		{
			DataSet ds          = _Iza3dovac.VratVazbyZa3deni(m_KodVety,i);
			ArrayList arr       = new ArrayList();
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				arr.Add((int) dr["k_veta2"]);
			}
			CheckUncheckPolozkySubKategorie(arr);
		}

		private void CheckUncheckPolozkySubKategorie(ArrayList ChkArray)
		{
			foreach (TreeNode tn in tVKategorie.Nodes)
			{
				_CheckUncheckPolozkySubKategorie(tn,ChkArray);
			}
		}

		private void _CheckUncheckPolozkySubKategorie(TreeNode treeNode, ArrayList ChkArray)
		{
			foreach (TreeNode subTn in treeNode.Nodes)
			{
				_CheckUncheckPolozkySubKategorie(subTn,ChkArray);
			}

			bool check          = ChkArray.Contains(((MyTreeNode)treeNode).kod);
			if (check != treeNode.Checked)
			{
				_blokuj_udalosti_AfterCheck = true;
				treeNode.Checked            = check;
				_blokuj_udalosti_AfterCheck = false;
			}
		}

		private void tVPouzite_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		
		private void PrepoctiProcenta()
		{
			TreeNodePouzite tn = (TreeNodePouzite) tVPouzite.SelectedNode;
			TreeNodePouzite parent = VratPredchudceTypuZatrideni(tn);
			if (tn.procento != ((decimal) c1TextBox1.Value) && parent != null)
			{
				tn.ForeColor = cOdemcene;
				int pocetNezamcenychNasledniku = -1; 
				decimal sumaProcent = - tn.procento;
				VratPocetNezamcenychNasledniku(parent, ref pocetNezamcenychNasledniku, ref sumaProcent);
				if (sumaProcent + ((decimal) c1TextBox1.Value) > 100)
				{
					c1TextBox1.Value = 100 - sumaProcent;
				}
				tn.procento         = (decimal) c1TextBox1.Value;
				zmenaPROCENTA       = true;
			}
		}

		private void VratPocetNezamcenychNasledniku(TreeNode tn, ref int pocet, ref decimal suma_procent)
		{
			foreach (TreeNode tn1 in tn.Nodes)
			{
				suma_procent    = suma_procent + ((TreeNodePouzite) tn1).procento;
				if (tn1.ForeColor == cOdemcene)
				{
					pocet++;
				}
				VratPocetNezamcenychNasledniku(tn1, ref pocet,ref suma_procent);
			}
		}

		private void UlozProcenta()
		{
			TreeNodePouzite tn = (TreeNodePouzite) tVPouzite.SelectedNode;
			TreeNodePouzite parent = VratPredchudceTypuZatrideni(tn);
			if (zmenaPROCENTA && parent != null)
			{
				if (DoDataSetu)
				{
					DataRow[] drows =dsZmenyZatrideni.Tables["c_zatrideni"].Select("k_typ_zatrideni = " + parent.kod + " and k_veta2=" + tn.kod);
					foreach (DataRow dr in drows)
					{
						dr["n1"] = tn.procento;
					}
		
				}
				else
				{
					DataTable tmpTable = new DataTable();
					tmpTable.Columns.Add("k_veta2", System.Type.GetType("System.Int32"));
					tmpTable.Columns.Add("n1", System.Type.GetType("System.Decimal"));
					DataRow dr         = tmpTable.NewRow();
					dr["k_veta2"]      = tn.kod;
					dr["n1"] = tn.procento;
					tmpTable.Rows.Add(dr);
					_Iza3dovac.UpdateN1(tmpTable, parent.kod, m_KodVety);
					zmenaPROCENTA      = false;
				}
			}
		}

		private void trackBar1_ValueChanged(object sender, System.EventArgs e)
		{
			if (!zakaz_zmeny_proc)
			{
				zakaz_zmeny_proc = true;
				c1TextBox1.Value = trackBar1.Value;
				PrepoctiProcenta();
				trackBar1.Value = Convert.ToInt32(c1TextBox1.Value);
				zakaz_zmeny_proc = false;
				zmenaPROCENTA    = true;
			}
		}

		private void c1TextBox1_ValueChanged(object sender, System.EventArgs e)
		{
			if (!zakaz_zmeny_proc)
			{
				zakaz_zmeny_proc = true;
				if ((decimal) c1TextBox1.Value > 100)
				{
					c1TextBox1.Value = 100;
				}

				if ((decimal) c1TextBox1.Value < 0)
				{
					c1TextBox1.Value = 0;
				}
				PrepoctiProcenta();
				zmenaPROCENTA = true;
				UlozProcenta();
				trackBar1.Value = Convert.ToInt32(c1TextBox1.Value);
				zakaz_zmeny_proc = false;
			}

		}

		private void trackBar1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UlozProcenta();
		}

		private void c1TrueDBGrid1_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
            if (c1TrueDBGrid1_programcheck)
                return;

			ucCisZatrideniCHK.enumZpusobZatrideni zp_z            = (ucCisZatrideniCHK.enumZpusobZatrideni) c1TrueDBGrid1.Tag;
			bool zaskrtnuto = (c1TrueDBGrid1[c1TrueDBGrid1.Row, "checked"] is bool) ? Convert.ToBoolean(c1TrueDBGrid1[c1TrueDBGrid1.Row, "checked"]) : false;
            if (!c1TrueDBGrid1_programcheck && zp_z == ucCisZatrideniCHK.enumZpusobZatrideni.JedinaPolozka)
            {
                if (zaskrtnuto)
                {
                    c1TrueDBGrid1_programcheck = true;
                    int kod_v_radku = (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "kod"];
                    foreach (DataRow dr in ((DataTable)c1TrueDBGrid1.DataSource).Rows)
                    {
                        if ((int)dr["kod"] != kod_v_radku)
                            dr["checked"] = false;
                    }
                    OdeberZeZa3deni(m_KodVety, -1, ((TreeNodePouzite)tVPouzite.SelectedNode).kod);
                    tVPouzite.SelectedNode.Nodes.Clear();
                    c1TrueDBGrid1_programcheck = false;
                }
            }

            TreeNodePouzite nodePartnInPhasesMasterZatrideni = VratPredchudceTypuZatrideni((TreeNodePouzite)tVPouzite.SelectedNode);
            if (nodePartnInPhasesMasterZatrideni != null)
            {
                if (zaskrtnuto)
                {
                    string n = c1TrueDBGrid1[c1TrueDBGrid1.Row, "znacka"].ToString().Trim();
                    string p = c1TrueDBGrid1[c1TrueDBGrid1.Row, "nazev"].ToString().Trim();
                    string t = string.Format("[{0}] {1}", n, p);
                    TreeNodePouzite tn1 = new TreeNodePouzite(
                        t,
                        (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "kod"],
                        1, nodePartnInPhasesMasterZatrideni.typ_zatrideni, 0,
                        false
                    );
                    PridejDoZa3deni(m_KodVety, tn1.kod, nodePartnInPhasesMasterZatrideni.kod);
                    nodePartnInPhasesMasterZatrideni.Nodes.Add(tn1);
                    if (!nodePartnInPhasesMasterZatrideni.IsExpanded)
                    {
                        tVPouzite.SelectedNode.Expand();
                    }
                    if (nodePartnInPhasesMasterZatrideni.typ_zatrideni == 14)
                    {
                        tVPouzite.SelectedNode = tn1;
                        c1TextBox1.Value = 100;
                        return;
                    }
                }
                else
                {
                    foreach (TreeNode item in nodePartnInPhasesMasterZatrideni.Nodes)
                    {
                        TreeNodePouzite tnx = (TreeNodePouzite)item;
                        if (_Iza3dovac.KodVariantyPriZatrideniNaObjektu != null)
                        {
                            int kV = (int)_Iza3dovac.KodVariantyPriZatrideniNaObjektu;

                            if (tnx.kod == (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "kod"] && (_Iza3dovac.JsouPartneriVRozpisuFa(tnx.kod, kV)))
                            {

                                c1TrueDBGrid1_programcheck = true;
                                c1TrueDBGrid1[c1TrueDBGrid1.Row, "checked"] = true;
                                MessageBox.Show(
                                "Toto zatřídění nelze odebrat, je použito na rozpisu faktur.", "Aldemex", MessageBoxButtons.OK
                                );
                                c1TrueDBGrid1_programcheck = false;
                                return;
                            }
                        }

                        if (tnx.kod == (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "kod"])
                        {
                            if (c1TrueDBGrid1_programcheck ||
                                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strReallyDeleteThisClassification") + tnx.Text, StringResource.GetString("strRemovingClassification"), System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                OdeberZeZa3deni(m_KodVety, (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "kod"], nodePartnInPhasesMasterZatrideni.kod);
                                tVPouzite.SelectedNode.Nodes.Remove(tnx);
                            }
                            else
                            {
                                c1TrueDBGrid1[c1TrueDBGrid1.Row, "checked"] = true;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
		/// Metoda slouži k uncheckovaní patřičných tabů v tabControl
		/// </summary>
		public void UncheckTab()
		{
			this.Visible = false;
			SmazVybrane();
			dsZmenyZatrideni.Tables["c_zatrideni"].Rows.Clear();
			tVKategorie.Visible = false;
			foreach (TreeNode tn in tVKategorie.Nodes)
				tn.Checked = false;
			tVKategorie.Visible = true;

			//uncheckni grid
			c1TrueDBGrid1.Visible = false;
            if (c1TrueDBGrid1.DataSource is DataTable)
            {
                foreach (DataRow dr in ((DataTable)c1TrueDBGrid1.DataSource).Rows)
                {
                    dr["checked"] = false;
                }
            }
			c1TrueDBGrid1.Visible = true;
			tVPouzite.SelectedNode = tVPouzite.Nodes[0];
			this.Visible = true;
		}

		/// <summary>
		/// Metoda pročistí data z volby tvPouzite
		/// </summary>
		private void SmazVybrane()
		{
			
			tVPouzite.Visible = false;
			foreach (TreeNode tn in tVPouzite.Nodes)
			{
				while (tn.Nodes.Count != 0)
					tn.Nodes[0].Remove();
			}
			tVPouzite.Visible = true;
		}

		private void c1TrueDBGrid1_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
		{
			if (((C1DisplayColumn)c1TrueDBGrid1.Splits[0].DisplayColumns[e.ColIndex]) != ((C1DisplayColumn)c1TrueDBGrid1.Splits[0].DisplayColumns["checked"]))
				e.Cancel = true;
		}

        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			AfterSelectVazbaTyp1();
		}

		private void c1TrueDBGrid1_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
		{
			if (e.Row % 2 == 0)
			{
				e.CellStyle.BackColor = Color.FromArgb(215, 215, 215);
			}
		}

		private void c1TrueDBGrid1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			c1TrueDBGrid1.FilterBarStyle.BackColor = Color.Yellow;
		}

		#endregion

		private void ucCisZatrideniCHK_Load(object sender, System.EventArgs e)
		{
			object o    = Konfigurace.VratKonfiguraci("splitter_" + AspeClient.Tools.ControlPath.GetComponentID(this.splitter1), false);
			if (o != null)
			{
				Point p = (Point)o;
				this.aldemexPanel1.Width = p.X;
			}
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			Konfigurace.ZapisKonfiguraci("splitter_" + AspeClient.Tools.ControlPath.GetComponentID(this.splitter1), this.splitter1.Location, false);
		}
	}
}
