using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using SOLTATRO.FieldWorks.Common.Controls;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Formulář pro práci s číselníky v datové základně
    /// </summary>
    public partial class CiselnikDZ : AspeBaseForm
    {
        #region Deklarace prom
        private AspeTabControl2 tabControl1;
        private TabPage tabPage2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private dzPrebirani dzPrebirani1;
        private System.Windows.Forms.TabPage tabPage1;
        private XGrid xGrid1;
        private AspePanel asPanelVybranaPol;
        private System.Windows.Forms.Label lblNahled;
        private System.ComponentModel.IContainer components;

        private bool filterPodleZnacky = false;
        private AspeServer.Interface.ImodulDatoveZakladny modulDZ;
        private TYP_UZLU dzTypCiselniku;
        private Splitter splitter2;
        private C1CommandLink c1CommandLink7;
        private TreeView treeView1;
        private DataSet dsDZ;
        private Panel panel2;
        private AspeTextBox textBox1;
        private Button button1;
        private Label label1;
        private C1CommandLink c1CommandLink11;
        private AspeCheckBox chbZAgregace;
        private C1CommandLink c1CommandLink10;
        private TabPage tpStruktura;
        private SplitContainer splitContainer1;
        private AspePanel asPanelZastoupeni;
        private AspePanel asPanelAtributy;
        private Panel panel3;
        private ComboBox cbStrom;
        private Panel panel4;
        private AspeCheckBox chbPouzeUzlySHodnotami;
        private string slovenskySD = null;
        private DataSet dsNazvy;
        private AspeTextBox tbZnacka;
        private Label label2;
        private Label label5;
        private Panel panel7;
        private Panel panel5;
        private Label label3;
        private TableLayoutPanel tableLayoutPanel1;
        private TriStateTreeView triStateTreeView1;
        private Panel panel6;
        private C1CommandLink c1CommandLink13;
        private C1CommandLink c1CommandLink14;
        private AspeCheckBox checkBoxArchiv;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonFirst;
        private ToolStripButton toolStripButtonPrevious;
        private ToolStripButton toolStripButtonNext;
        private ToolStripButton toolStripButtonLast;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonEdit;
        private ToolStripButton toolStripButtonOk;
        private ToolStripComboBox toolStripComboBoxDZ;
        private ToolStripButton toolStripButtonTreeMemory;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox toolStripComboBoxCiselnik;
        private Panel panelToolStripCheckBoxs;
        #endregion
        #region Vlastnosti
        private bool loading = false;
        private bool inicializace = true;
        private string dzFiltrZnacky = "";
        private string znackaAgregace = "";
        private string dzFiltrPKV = "";
        private object dzParent = DBNull.Value;
        public object DzParent
        {
            get
            {
                if (dsDZ == null || toolStripComboBoxDZ.ComboBox.SelectedIndex < 0)
                    return dzParent;
                return dsDZ.Tables[0].Rows[toolStripComboBoxDZ.ComboBox.SelectedIndex]["kod"];
            }
            set { dzParent = value; }
        }
        private object dzKodX = DBNull.Value;
        public object DzKodX
        {
            get { return dzKodX; }
            set { dzKodX = value; }
        }
        private int _cenovaUroven = -1;
        public bool _DotahnoutDZ
        {
            get { return dzPrebirani1._chbUdajeDZ.Checked; }
            set { dzPrebirani1._chbUdajeDZ.Checked = value; }
        }
        public bool _DotahnoutDZ_Enable
        {
            get { return dzPrebirani1._chbUdajeDZ.Enabled; }
            set { dzPrebirani1._chbUdajeDZ.Enabled = value; }
        }
        public bool _DotahnoutRozpad
        {
            get { return dzPrebirani1._chbRozpad.Checked; }
            set { dzPrebirani1._chbRozpad.Checked = value; }
        }
        public bool _DotahnoutRozpad_Enable
        {
            get { return dzPrebirani1._chbRozpad.Enabled; }
            set { dzPrebirani1._chbRozpad.Enabled = value; }
        }
        public int _CenovaUroven
        {
            get { return _cenovaUroven; }
            set { _cenovaUroven = value; }
        }
        public string ZnackaAgregace
        {
            get { return znackaAgregace; }
            set { znackaAgregace = value; }
        }
        public bool FilterPodleZnacky
        {
            get { return filterPodleZnacky; }
            set { filterPodleZnacky = value; }
        }

        public bool FilterAtributy
        {
            get
            {
                if (ch != null)
                    for (int i = 0; i < ch.Length; ++i)
                        if (ch[i] != null && ch[i] != null && ch[i].Checked)
                            return true;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Vlastnost definující, ze se zobrazuje archiv
        /// </summary>
        public bool JeArchiv
        {
            get { return checkBoxArchiv.Checked; }
            set
            {
                this.checkBoxArchiv.CheckedChanged -= this.checkBoxArchiv_CheckedChanged;
                this.checkBoxArchiv.Checked = value;
                this.checkBoxArchiv.CheckedChanged += checkBoxArchiv_CheckedChanged;
                checkBoxArchiv.Visible = !value;
            }
        }

        public CiselnikDZ()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.xGrid1.grid.MultiSelect = MultiSelectEnum.None;
            splitContainer1.Panel1.Padding = new Padding(0, 0, 6, 0);
            splitContainer1.Panel2.Padding = new Padding(6, 0, 0, 0);
            //jestli je GARROLIX, vezmu parametry z databaze archiv_CS. Jak neni zadane, nezobrazim CheckBox pro archiv, jinak to vezmu z databaze archiv_DB 
            DataSet param = SdileneObjekty.ModulASPESpravce.VratGParam();
            if (param.Tables[0].Rows[0]["archiv_db"] != DBNull.Value || (SdileneObjekty.ModulASPESpravce.GARROLIX && param.Tables[0].Rows[0]["archiv_CS"] != DBNull.Value))
                checkBoxArchiv.Visible = true;
            else
                checkBoxArchiv.Visible = false;
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CiselnikDZ));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.asPanelZastoupeni = new AspePanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cbStrom = new System.Windows.Forms.ComboBox();
            this.asPanelAtributy = new AspePanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chbZAgregace = new AspeCheckBox();
            this.checkBoxArchiv = new AspeCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.asPanelVybranaPol = new AspePanel();
            this.lblNahled = new System.Windows.Forms.Label();
            this.dzPrebirani1 = new dzPrebirani();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.c1CommandLink7 = new C1CommandLink();
            this.c1CommandLink11 = new C1CommandLink();
            this.c1CommandLink10 = new C1CommandLink();
            this.c1CommandLink13 = new C1CommandLink();
            this.c1CommandLink14 = new C1CommandLink();
            this.tabControl1 = new AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.xGrid1 = new XGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new AspeTextBox();
            this.tpStruktura = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chbPouzeUzlySHodnotami = new AspeCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbZnacka = new AspeTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonFirst = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLast = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOk = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxDZ = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonTreeMemory = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxCiselnik = new System.Windows.Forms.ToolStripComboBox();
            this.panelToolStripCheckBoxs = new System.Windows.Forms.Panel();
            this.triStateTreeView1 = new SOLTATRO.FieldWorks.Common.Controls.TriStateTreeView();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.asPanelZastoupeni.SuspendLayout();
            this.panel3.SuspendLayout();
            this.asPanelAtributy.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.asPanelVybranaPol.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tpStruktura.SuspendLayout();
            this.panel4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelToolStripCheckBoxs.SuspendLayout();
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
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.asPanelZastoupeni);
            this.helpProvider.SetShowHelp(this.splitContainer1.Panel1, ((bool)(resources.GetObject("splitContainer1.Panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.asPanelAtributy);
            this.helpProvider.SetShowHelp(this.splitContainer1.Panel2, ((bool)(resources.GetObject("splitContainer1.Panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.splitContainer1, ((bool)(resources.GetObject("splitContainer1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
            // 
            // asPanelZastoupeni
            // 
            this.asPanelZastoupeni.BackColor = System.Drawing.Color.White;
            this.asPanelZastoupeni.Controls.Add(this.triStateTreeView1);
            this.asPanelZastoupeni.Controls.Add(this.panel3);
            resources.ApplyResources(this.asPanelZastoupeni, "asPanelZastoupeni");
            this.asPanelZastoupeni.HeaderHeight = 24;
            this.asPanelZastoupeni.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelZastoupeni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZastoupeni.Name = "asPanelZastoupeni";
            this.helpProvider.SetShowHelp(this.asPanelZastoupeni, ((bool)(resources.GetObject("asPanelZastoupeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZastoupeni, resources.GetString("asPanelZastoupeni.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cbStrom);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // cbStrom
            // 
            resources.ApplyResources(this.cbStrom, "cbStrom");
            this.cbStrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStrom.FormattingEnabled = true;
            this.cbStrom.Name = "cbStrom";
            this.helpProvider.SetShowHelp(this.cbStrom, ((bool)(resources.GetObject("cbStrom.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbStrom, resources.GetString("cbStrom.ToolTipTitle"));
            this.cbStrom.SelectedIndexChanged += new System.EventHandler(this.cbStrom_SelectedIndexChanged);
            // 
            // asPanelAtributy
            // 
            this.asPanelAtributy.BackColor = System.Drawing.Color.White;
            this.asPanelAtributy.Controls.Add(this.panel6);
            this.asPanelAtributy.Controls.Add(this.panel7);
            this.asPanelAtributy.Controls.Add(this.panel5);
            resources.ApplyResources(this.asPanelAtributy, "asPanelAtributy");
            this.asPanelAtributy.HeaderHeight = 24;
            this.asPanelAtributy.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelAtributy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelAtributy.Name = "asPanelAtributy";
            this.helpProvider.SetShowHelp(this.asPanelAtributy, ((bool)(resources.GetObject("asPanelAtributy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelAtributy, resources.GetString("asPanelAtributy.ToolTipTitle"));
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.tableLayoutPanel1);
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.ForeColor = System.Drawing.SystemColors.Control;
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label5);
            this.panel5.Controls.Add(this.label3);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // chbZAgregace
            // 
            resources.ApplyResources(this.chbZAgregace, "chbZAgregace");
            this.chbZAgregace.Name = "chbZAgregace";
            this.helpProvider.SetShowHelp(this.chbZAgregace, ((bool)(resources.GetObject("chbZAgregace.ShowHelp"))));
            this.chbZAgregace.TabStop = false;
            this.toolTip.SetToolTipTitle(this.chbZAgregace, resources.GetString("chbZAgregace.ToolTipTitle"));
            this.chbZAgregace.UseVisualStyleBackColor = true;
            this.chbZAgregace.CheckedChanged += new System.EventHandler(this.chbZAgregace_CheckedChanged);
            // 
            // checkBoxArchiv
            // 
            resources.ApplyResources(this.checkBoxArchiv, "checkBoxArchiv");
            this.checkBoxArchiv.Name = "checkBoxArchiv";
            this.helpProvider.SetShowHelp(this.checkBoxArchiv, ((bool)(resources.GetObject("checkBoxArchiv.ShowHelp"))));
            this.checkBoxArchiv.TabStop = false;
            this.toolTip.SetToolTipTitle(this.checkBoxArchiv, resources.GetString("checkBoxArchiv.ToolTipTitle"));
            this.checkBoxArchiv.UseVisualStyleBackColor = true;
            this.checkBoxArchiv.CheckedChanged += new System.EventHandler(this.checkBoxArchiv_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.asPanelVybranaPol);
            this.panel1.Controls.Add(this.dzPrebirani1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
            this.splitter2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
            // 
            // asPanelVybranaPol
            // 
            this.asPanelVybranaPol.BackColor = System.Drawing.Color.White;
            this.asPanelVybranaPol.Controls.Add(this.lblNahled);
            resources.ApplyResources(this.asPanelVybranaPol, "asPanelVybranaPol");
            this.asPanelVybranaPol.HeaderHeight = 24;
            this.asPanelVybranaPol.HomeLocation = new System.Drawing.Point(547, 12);
            this.asPanelVybranaPol.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelVybranaPol.Name = "asPanelVybranaPol";
            this.helpProvider.SetShowHelp(this.asPanelVybranaPol, ((bool)(resources.GetObject("asPanelVybranaPol.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelVybranaPol, resources.GetString("asPanelVybranaPol.ToolTipTitle"));
            // 
            // lblNahled
            // 
            resources.ApplyResources(this.lblNahled, "lblNahled");
            this.lblNahled.Name = "lblNahled";
            this.helpProvider.SetShowHelp(this.lblNahled, ((bool)(resources.GetObject("lblNahled.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblNahled, resources.GetString("lblNahled.ToolTipTitle"));
            // 
            // dzPrebirani1
            // 
            resources.ApplyResources(this.dzPrebirani1, "dzPrebirani1");
            this.dzPrebirani1.DtCU = null;
            this.dzPrebirani1.Name = "dzPrebirani1";
            this.dzPrebirani1.SelectedRow = null;
            this.helpProvider.SetShowHelp(this.dzPrebirani1, ((bool)(resources.GetObject("dzPrebirani1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dzPrebirani1, resources.GetString("dzPrebirani1.ToolTipTitle"));
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            // 
            // c1CommandLink7
            // 
            resources.ApplyResources(this.c1CommandLink7, "c1CommandLink7");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tpStruktura);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.HotTrack = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectionChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.xGrid1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // xGrid1
            // 
            this.xGrid1.AllowDragDrop = false;
            this.xGrid1.AutoSearch = true;
            this.xGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.xGrid1.BackgroundColor = System.Drawing.Color.White;
            this.xGrid1.DataSet = null;
            resources.ApplyResources(this.xGrid1, "xGrid1");
            this.xGrid1.EnabledButtonEnabled = true;
            this.xGrid1.FilterButtonEnabled = false;
            this.xGrid1.FilterLine = true;
            this.xGrid1.IndexPredchoziho = 0;
            this.xGrid1.IndexVybranehoRadku = -1;
            this.xGrid1.KodVybranehoRadku = -1;
            this.xGrid1.Name = "xGrid1";
            this.xGrid1.NastaveniGridu = null;
            this.xGrid1.NastaveniVzhledu = null;
            this.xGrid1.PagingEnabled = true;
            this.xGrid1.PamatujOznacene = false;
            this.xGrid1.PocetMistZaTeckou = 2;
            this.xGrid1.PovolHledani = false;
            this.xGrid1.PrereadLines = 100;
            this.xGrid1.RozlisovatFirmu = true;
            this.xGrid1.SearchDelay = 1000;
            this.xGrid1.SettingEnabled = false;
            this.helpProvider.SetShowHelp(this.xGrid1, ((bool)(resources.GetObject("xGrid1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.xGrid1, resources.GetString("xGrid1.ToolTipTitle"));
            this.xGrid1.ZakazaneSchovat = ((System.Collections.ArrayList)(resources.GetObject("xGrid1.ZakazaneSchovat")));
            this.xGrid1.ZobrazitCheckboxy = false;
            this.xGrid1.Select += new AspeClient.SdileneCtrls.MR.XGrid.SelectHandler(this.xGrid1_Select);
            this.xGrid1.SelectionChanged += new AspeClient.SdileneCtrls.MR.XGrid.SelectionChangedHandler(this.xGrid1_SelectionChanged);
            this.xGrid1.RowColChanged += new AspeClient.SdileneCtrls.MR.XGrid.RowColChangedHandler(this.xGrid1_RowColChanged);
            this.xGrid1.AfterFilter += new AspeClient.SdileneCtrls.MR.XGrid.AfterFilterHandler(this.GridFilter);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.treeView1);
            this.tabPage2.Controls.Add(this.panel2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes")))});
            this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.textBox1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.PovinnePole = false;
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // tpStruktura
            // 
            this.tpStruktura.Controls.Add(this.splitContainer1);
            this.tpStruktura.Controls.Add(this.panel4);
            resources.ApplyResources(this.tpStruktura, "tpStruktura");
            this.tpStruktura.Name = "tpStruktura";
            this.helpProvider.SetShowHelp(this.tpStruktura, ((bool)(resources.GetObject("tpStruktura.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpStruktura, resources.GetString("tpStruktura.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chbPouzeUzlySHodnotami);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.tbZnacka);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // chbPouzeUzlySHodnotami
            // 
            resources.ApplyResources(this.chbPouzeUzlySHodnotami, "chbPouzeUzlySHodnotami");
            this.chbPouzeUzlySHodnotami.Checked = true;
            this.chbPouzeUzlySHodnotami.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbPouzeUzlySHodnotami.Name = "chbPouzeUzlySHodnotami";
            this.helpProvider.SetShowHelp(this.chbPouzeUzlySHodnotami, ((bool)(resources.GetObject("chbPouzeUzlySHodnotami.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPouzeUzlySHodnotami, resources.GetString("chbPouzeUzlySHodnotami.ToolTipTitle"));
            this.chbPouzeUzlySHodnotami.UseVisualStyleBackColor = true;
            this.chbPouzeUzlySHodnotami.CheckedChanged += new System.EventHandler(this.chbPouzeUzlySHodnotami_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // tbZnacka
            // 
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZnacka.EmptyORFull = true;
            resources.ApplyResources(this.tbZnacka, "tbZnacka");
            this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZnacka.MaxLength = 32767;
            this.tbZnacka.Multiline = false;
            this.tbZnacka.Name = "tbZnacka";
            this.tbZnacka.PasswordChar = '\0';
            this.tbZnacka.PovinnePole = false;
            this.tbZnacka.ReadOnly = false;
            this.tbZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
            this.tbZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
            this.tbZnacka.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbZnacka_KeyPress);
            this.tbZnacka.TextChanged += new System.EventHandler(this.tbZnacka_TextChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(23, 23);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFirst,
            this.toolStripButtonPrevious,
            this.toolStripButtonNext,
            this.toolStripButtonLast,
            this.toolStripSeparator1,
            this.toolStripButtonEdit,
            this.toolStripButtonOk,
            this.toolStripComboBoxDZ,
            this.toolStripButtonTreeMemory,
            this.toolStripLabel1,
            this.toolStripComboBoxCiselnik});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.helpProvider.SetShowHelp(this.toolStrip1, ((bool)(resources.GetObject("toolStrip1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.toolStrip1, resources.GetString("toolStrip1.ToolTipTitle"));
            // 
            // toolStripButtonFirst
            // 
            this.toolStripButtonFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFirst.Image = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_03;
            resources.ApplyResources(this.toolStripButtonFirst, "toolStripButtonFirst");
            this.toolStripButtonFirst.Name = "toolStripButtonFirst";
            this.toolStripButtonFirst.Click += new System.EventHandler(this.toolStripButtonFirst_Click);
            // 
            // toolStripButtonPrevious
            // 
            this.toolStripButtonPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrevious.Image = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_05;
            resources.ApplyResources(this.toolStripButtonPrevious, "toolStripButtonPrevious");
            this.toolStripButtonPrevious.Name = "toolStripButtonPrevious";
            this.toolStripButtonPrevious.Click += new System.EventHandler(this.toolStripButtonPrevious_Click);
            // 
            // toolStripButtonNext
            // 
            this.toolStripButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNext.Image = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_07;
            resources.ApplyResources(this.toolStripButtonNext, "toolStripButtonNext");
            this.toolStripButtonNext.Name = "toolStripButtonNext";
            this.toolStripButtonNext.Click += new System.EventHandler(this.toolStripButtonNext_Click);
            // 
            // toolStripButtonLast
            // 
            this.toolStripButtonLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLast.Image = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_ikony_09;
            resources.ApplyResources(this.toolStripButtonLast, "toolStripButtonLast");
            this.toolStripButtonLast.Name = "toolStripButtonLast";
            this.toolStripButtonLast.Click += new System.EventHandler(this.toolStripButtonLast_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonEdit
            // 
            this.toolStripButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEdit.Image = global::AspeClient.DatoveZakladny.Properties.Resources.parametry_souteze;
            resources.ApplyResources(this.toolStripButtonEdit, "toolStripButtonEdit");
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
            // 
            // toolStripButtonOk
            // 
            this.toolStripButtonOk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOk.Image = global::AspeClient.DatoveZakladny.Properties.Resources.Ok_Icon;
            resources.ApplyResources(this.toolStripButtonOk, "toolStripButtonOk");
            this.toolStripButtonOk.Name = "toolStripButtonOk";
            this.toolStripButtonOk.Click += new System.EventHandler(this.toolStripButtonOk_Click);
            // 
            // toolStripComboBoxDZ
            // 
            this.toolStripComboBoxDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxDZ.Name = "toolStripComboBoxDZ";
            resources.ApplyResources(this.toolStripComboBoxDZ, "toolStripComboBoxDZ");
            this.toolStripComboBoxDZ.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxDZ_SelectedIndexChanged);
            // 
            // toolStripButtonTreeMemory
            // 
            this.toolStripButtonTreeMemory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTreeMemory.Image = global::AspeClient.DatoveZakladny.Properties.Resources.souhrnny_rozpocet_ikony_09;
            resources.ApplyResources(this.toolStripButtonTreeMemory, "toolStripButtonTreeMemory");
            this.toolStripButtonTreeMemory.Name = "toolStripButtonTreeMemory";
            this.toolStripButtonTreeMemory.Click += new System.EventHandler(this.toolStripButtonTreeMemory_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripComboBoxCiselnik
            // 
            this.toolStripComboBoxCiselnik.Name = "toolStripComboBoxCiselnik";
            resources.ApplyResources(this.toolStripComboBoxCiselnik, "toolStripComboBoxCiselnik");
            this.toolStripComboBoxCiselnik.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxCiselnik_SelectedIndexChanged);
            // 
            // panelToolStripCheckBoxs
            // 
            resources.ApplyResources(this.panelToolStripCheckBoxs, "panelToolStripCheckBoxs");
            this.panelToolStripCheckBoxs.BackColor = System.Drawing.Color.White;
            this.panelToolStripCheckBoxs.Controls.Add(this.checkBoxArchiv);
            this.panelToolStripCheckBoxs.Controls.Add(this.chbZAgregace);
            this.panelToolStripCheckBoxs.Name = "panelToolStripCheckBoxs";
            this.helpProvider.SetShowHelp(this.panelToolStripCheckBoxs, ((bool)(resources.GetObject("panelToolStripCheckBoxs.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelToolStripCheckBoxs, resources.GetString("panelToolStripCheckBoxs.ToolTipTitle"));
            // 
            // triStateTreeView1
            // 
            this.triStateTreeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.triStateTreeView1, "triStateTreeView1");
            this.triStateTreeView1.Name = "triStateTreeView1";
            this.triStateTreeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("triStateTreeView1.Nodes")))});
            this.helpProvider.SetShowHelp(this.triStateTreeView1, ((bool)(resources.GetObject("triStateTreeView1.ShowHelp"))));
            this.triStateTreeView1.ShowRootLines = false;
            this.toolTip.SetToolTipTitle(this.triStateTreeView1, resources.GetString("triStateTreeView1.ToolTipTitle"));
            this.triStateTreeView1.ChangedChangeEnd += new SOLTATRO.FieldWorks.Common.Controls.CheckChangeEndEventHandler(this.triStateTreeView1_ChangedChangeEnd);
            this.triStateTreeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.triStateTreeView1_BeforeExpand);
            // 
            // CiselnikDZ
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelToolStripCheckBoxs);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "CiselnikDZ";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CiselnikDZ_Closing);
            this.Load += new System.EventHandler(this.CiselnikDZ_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CiselnikDZ_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.asPanelZastoupeni.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.asPanelAtributy.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.asPanelVybranaPol.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tpStruktura.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelToolStripCheckBoxs.ResumeLayout(false);
            this.panelToolStripCheckBoxs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
