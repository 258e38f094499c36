namespace AspeClient.modulRealizace.Controls.Export
{
	public partial class ImportF8 : AspeClient.Tools.AspeBaseForm
	{
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.modulRealizace.Controls.Export.ImportF8));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.ucAutoLookSoubor = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
            this.label4 = new System.Windows.Forms.Label();
            this.asPanelCisla = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBOdpocitatDane = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelFaktZXML = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.cbInterval = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.btnInv = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnVse = new System.Windows.Forms.Button();
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.asPanelPolozky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.fg_polozky = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.asPanelSubdodavky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.fg_sub = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.asPanelSplatky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.asPanelRozpisSplatky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.FGrozpisInv = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox3 = new System.Windows.Forms.Panel();
            this.rbSeSpolecneFA = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOdClenuSdruzeni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.asPanelCisla.SuspendLayout();
            this.asPanelFaktZXML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.asPanelPolozky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg_polozky)).BeginInit();
            this.asPanelSubdodavky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg_sub)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.asPanelSplatky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.asPanelRozpisSplatky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FGrozpisInv)).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.asPanelFaktZXML);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.asPanelCisla, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucAutoLookSoubor);
            this.groupBox1.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("ucAutoLookSoubor.ButtonIcon")));
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.ButtonClick += new System.EventHandler(this.button1_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // asPanelCisla
            // 
            this.asPanelCisla.BackColor = System.Drawing.Color.White;
            this.asPanelCisla.Controls.Add(this.chBOdpocitatDane);
            this.asPanelCisla.Controls.Add(this.radioButton3);
            this.asPanelCisla.Controls.Add(this.radioButton2);
            this.asPanelCisla.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.asPanelCisla, "asPanelCisla");
            this.asPanelCisla.HeaderHeight = 24;
            this.asPanelCisla.HomeLocation = new System.Drawing.Point(3, 52);
            this.asPanelCisla.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Exact;
            this.asPanelCisla.Name = "asPanelCisla";
            this.helpProvider.SetShowHelp(this.asPanelCisla, ((bool)(resources.GetObject("asPanelCisla.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelCisla, resources.GetString("asPanelCisla.ToolTipTitle"));
            // 
            // chBOdpocitatDane
            // 
            resources.ApplyResources(this.chBOdpocitatDane, "chBOdpocitatDane");
            this.chBOdpocitatDane.Name = "chBOdpocitatDane";
            this.helpProvider.SetShowHelp(this.chBOdpocitatDane, ((bool)(resources.GetObject("chBOdpocitatDane.ShowHelp"))));
            this.toolTip.SetToolTip(this.chBOdpocitatDane, resources.GetString("chBOdpocitatDane.ToolTip"));
            this.toolTip.SetToolTipTitle(this.chBOdpocitatDane, resources.GetString("chBOdpocitatDane.ToolTipTitle"));
            this.chBOdpocitatDane.UseVisualStyleBackColor = true;
            this.chBOdpocitatDane.CheckedChanged += new System.EventHandler(this.chBOdpocitatDane_CheckedChanged_1);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            // 
            // asPanelFaktZXML
            // 
            resources.ApplyResources(this.asPanelFaktZXML, "asPanelFaktZXML");
            this.asPanelFaktZXML.BackColor = System.Drawing.Color.White;
            this.asPanelFaktZXML.Controls.Add(this.doubleCalendarPanel1);
            this.asPanelFaktZXML.Controls.Add(this.label3);
            this.asPanelFaktZXML.Controls.Add(this.cbInterval);
            this.asPanelFaktZXML.Controls.Add(this.btnInv);
            this.asPanelFaktZXML.Controls.Add(this.btnNic);
            this.asPanelFaktZXML.Controls.Add(this.btnVse);
            this.asPanelFaktZXML.Controls.Add(this.fg);
            this.asPanelFaktZXML.HeaderHeight = 24;
            this.asPanelFaktZXML.HomeLocation = new System.Drawing.Point(3, 151);
            this.asPanelFaktZXML.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Exact;
            this.asPanelFaktZXML.Name = "asPanelFaktZXML";
            this.helpProvider.SetShowHelp(this.asPanelFaktZXML, ((bool)(resources.GetObject("asPanelFaktZXML.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelFaktZXML, resources.GetString("asPanelFaktZXML.ToolTipTitle"));
            // 
            // doubleCalendarPanel1
            // 
            resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
            this.doubleCalendarPanel1.JenMesice = false;
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.helpProvider.SetShowHelp(this.doubleCalendarPanel1, ((bool)(resources.GetObject("doubleCalendarPanel1.ShowHelp"))));
            this.doubleCalendarPanel1.ShowText = true;
            this.toolTip.SetToolTipTitle(this.doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // cbInterval
            // 
            resources.ApplyResources(this.cbInterval, "cbInterval");
            this.cbInterval.Name = "cbInterval";
            this.helpProvider.SetShowHelp(this.cbInterval, ((bool)(resources.GetObject("cbInterval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbInterval, resources.GetString("cbInterval.ToolTipTitle"));
            this.cbInterval.CheckedChanged += new System.EventHandler(this.cbInterval_CheckedChanged);
            // 
            // btnInv
            // 
            resources.ApplyResources(this.btnInv, "btnInv");
            this.btnInv.Name = "btnInv";
            this.helpProvider.SetShowHelp(this.btnInv, ((bool)(resources.GetObject("btnInv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnInv, resources.GetString("btnInv.ToolTipTitle"));
            this.btnInv.Click += new System.EventHandler(this.btnInv_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.helpProvider.SetShowHelp(this.btnNic, ((bool)(resources.GetObject("btnNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnNic, resources.GetString("btnNic.ToolTipTitle"));
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnVse
            // 
            resources.ApplyResources(this.btnVse, "btnVse");
            this.btnVse.Name = "btnVse";
            this.helpProvider.SetShowHelp(this.btnVse, ((bool)(resources.GetObject("btnVse.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnVse, resources.GetString("btnVse.ToolTipTitle"));
            this.btnVse.Click += new System.EventHandler(this.btnVse_Click);
            // 
            // fg
            // 
            resources.ApplyResources(this.fg, "fg");
            this.fg.BackColor = System.Drawing.SystemColors.Window;
            this.fg.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.fg.ExtendLastCol = true;
            this.fg.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.errorProvider.SetIconAlignment(this.fg, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fg.IconAlignment"))));
            this.fg.Name = "fg";
            this.fg.Rows.Count = 1;
            this.fg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fg.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.fg, ((bool)(resources.GetObject("fg.ShowHelp"))));
            this.fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fg.Styles"));
            this.toolTip.SetToolTipTitle(this.fg, resources.GetString("fg.ToolTipTitle"));
            this.fg.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fg_AfterRowColChange);
            this.fg.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_BeforeEdit);
            this.fg.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_AfterEdit);
            this.fg.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_CellButtonClick);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.splitContainer2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.asPanelPolozky);
            this.toolTip.SetToolTipTitle(this.splitContainer2.Panel1, resources.GetString("splitContainer2.Panel1.ToolTipTitle"));
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.asPanelSubdodavky);
            this.toolTip.SetToolTipTitle(this.splitContainer2.Panel2, resources.GetString("splitContainer2.Panel2.ToolTipTitle"));
            this.toolTip.SetToolTipTitle(this.splitContainer2, resources.GetString("splitContainer2.ToolTipTitle"));
            // 
            // asPanelPolozky
            // 
            this.asPanelPolozky.BackColor = System.Drawing.Color.White;
            this.asPanelPolozky.Controls.Add(this.fg_polozky);
            resources.ApplyResources(this.asPanelPolozky, "asPanelPolozky");
            this.asPanelPolozky.HeaderHeight = 24;
            this.asPanelPolozky.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelPolozky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Exact;
            this.asPanelPolozky.Name = "asPanelPolozky";
            this.helpProvider.SetShowHelp(this.asPanelPolozky, ((bool)(resources.GetObject("asPanelPolozky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelPolozky, resources.GetString("asPanelPolozky.ToolTipTitle"));
            // 
            // fg_polozky
            // 
            this.fg_polozky.BackColor = System.Drawing.SystemColors.Window;
            this.fg_polozky.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            resources.ApplyResources(this.fg_polozky, "fg_polozky");
            this.fg_polozky.ExtendLastCol = true;
            this.fg_polozky.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.errorProvider.SetIconAlignment(this.fg_polozky, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fg_polozky.IconAlignment"))));
            this.fg_polozky.Name = "fg_polozky";
            this.fg_polozky.Rows.Count = 1;
            this.fg_polozky.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fg_polozky.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.fg_polozky, ((bool)(resources.GetObject("fg_polozky.ShowHelp"))));
            this.fg_polozky.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fg_polozky.Styles"));
            this.toolTip.SetToolTipTitle(this.fg_polozky, resources.GetString("fg_polozky.ToolTipTitle"));
            this.fg_polozky.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fg_polozky_AfterRowColChange);
            this.fg_polozky.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_polozky_CellButtonClick);
            this.fg_polozky.Click += new System.EventHandler(this.fg_polozky_Click);
            // 
            // asPanelSubdodavky
            // 
            this.asPanelSubdodavky.BackColor = System.Drawing.Color.White;
            this.asPanelSubdodavky.Controls.Add(this.fg_sub);
            resources.ApplyResources(this.asPanelSubdodavky, "asPanelSubdodavky");
            this.asPanelSubdodavky.HeaderHeight = 24;
            this.asPanelSubdodavky.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelSubdodavky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Exact;
            this.asPanelSubdodavky.Name = "asPanelSubdodavky";
            this.helpProvider.SetShowHelp(this.asPanelSubdodavky, ((bool)(resources.GetObject("asPanelSubdodavky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelSubdodavky, resources.GetString("asPanelSubdodavky.ToolTipTitle"));
            // 
            // fg_sub
            // 
            this.fg_sub.BackColor = System.Drawing.SystemColors.Window;
            this.fg_sub.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            resources.ApplyResources(this.fg_sub, "fg_sub");
            this.fg_sub.ExtendLastCol = true;
            this.fg_sub.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.errorProvider.SetIconAlignment(this.fg_sub, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("fg_sub.IconAlignment"))));
            this.fg_sub.Name = "fg_sub";
            this.fg_sub.Rows.Count = 1;
            this.fg_sub.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.fg_sub.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.fg_sub, ((bool)(resources.GetObject("fg_sub.ShowHelp"))));
            this.fg_sub.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fg_sub.Styles"));
            this.toolTip.SetToolTipTitle(this.fg_sub, resources.GetString("fg_sub.ToolTipTitle"));
            this.fg_sub.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_sub_CellButtonClick);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.splitContainer3);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.asPanelSplatky);
            this.toolTip.SetToolTipTitle(this.splitContainer3.Panel1, resources.GetString("splitContainer3.Panel1.ToolTipTitle"));
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.asPanelRozpisSplatky);
            this.toolTip.SetToolTipTitle(this.splitContainer3.Panel2, resources.GetString("splitContainer3.Panel2.ToolTipTitle"));
            this.toolTip.SetToolTipTitle(this.splitContainer3, resources.GetString("splitContainer3.ToolTipTitle"));
            // 
            // asPanelSplatky
            // 
            this.asPanelSplatky.BackColor = System.Drawing.Color.White;
            this.asPanelSplatky.Controls.Add(this.c1FlexGrid1);
            resources.ApplyResources(this.asPanelSplatky, "asPanelSplatky");
            this.asPanelSplatky.HeaderHeight = 24;
            this.asPanelSplatky.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelSplatky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Exact;
            this.asPanelSplatky.Name = "asPanelSplatky";
            this.helpProvider.SetShowHelp(this.asPanelSplatky, ((bool)(resources.GetObject("asPanelSplatky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelSplatky, resources.GetString("asPanelSplatky.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.ExtendLastCol = true;
            this.c1FlexGrid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.errorProvider.SetIconAlignment(this.c1FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid1.IconAlignment"))));
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexGrid1.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid1_AfterRowColChange);
            // 
            // asPanelRozpisSplatky
            // 
            this.asPanelRozpisSplatky.BackColor = System.Drawing.Color.White;
            this.asPanelRozpisSplatky.Controls.Add(this.FGrozpisInv);
            resources.ApplyResources(this.asPanelRozpisSplatky, "asPanelRozpisSplatky");
            this.asPanelRozpisSplatky.HeaderHeight = 24;
            this.asPanelRozpisSplatky.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelRozpisSplatky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Exact;
            this.asPanelRozpisSplatky.Name = "asPanelRozpisSplatky";
            this.helpProvider.SetShowHelp(this.asPanelRozpisSplatky, ((bool)(resources.GetObject("asPanelRozpisSplatky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelRozpisSplatky, resources.GetString("asPanelRozpisSplatky.ToolTipTitle"));
            // 
            // FGrozpisInv
            // 
            this.FGrozpisInv.BackColor = System.Drawing.SystemColors.Window;
            this.FGrozpisInv.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            resources.ApplyResources(this.FGrozpisInv, "FGrozpisInv");
            this.FGrozpisInv.ExtendLastCol = true;
            this.FGrozpisInv.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.errorProvider.SetIconAlignment(this.FGrozpisInv, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FGrozpisInv.IconAlignment"))));
            this.FGrozpisInv.Name = "FGrozpisInv";
            this.FGrozpisInv.Rows.Count = 1;
            this.FGrozpisInv.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.FGrozpisInv.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.FGrozpisInv, ((bool)(resources.GetObject("FGrozpisInv.ShowHelp"))));
            this.FGrozpisInv.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FGrozpisInv.Styles"));
            this.toolTip.SetToolTipTitle(this.FGrozpisInv, resources.GetString("FGrozpisInv.ToolTipTitle"));
            this.FGrozpisInv.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGrozpisInv_CellButtonClick);
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.errorProvider.SetIconAlignment(this.wizardControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardControl1.IconAlignment"))));
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.ShowCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage3,
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.groupBox3);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbSeSpolecneFA);
            this.groupBox3.Controls.Add(this.rbOdClenuSdruzeni);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // rbSeSpolecneFA
            // 
            resources.ApplyResources(this.rbSeSpolecneFA, "rbSeSpolecneFA");
            this.rbSeSpolecneFA.Name = "rbSeSpolecneFA";
            this.helpProvider.SetShowHelp(this.rbSeSpolecneFA, ((bool)(resources.GetObject("rbSeSpolecneFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbSeSpolecneFA, resources.GetString("rbSeSpolecneFA.ToolTipTitle"));
            // 
            // rbOdClenuSdruzeni
            // 
            this.rbOdClenuSdruzeni.Checked = true;
            resources.ApplyResources(this.rbOdClenuSdruzeni, "rbOdClenuSdruzeni");
            this.rbOdClenuSdruzeni.Name = "rbOdClenuSdruzeni";
            this.helpProvider.SetShowHelp(this.rbOdClenuSdruzeni, ((bool)(resources.GetObject("rbOdClenuSdruzeni.ShowHelp"))));
            this.rbOdClenuSdruzeni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbOdClenuSdruzeni, resources.GetString("rbOdClenuSdruzeni.ToolTipTitle"));
            this.rbOdClenuSdruzeni.CheckedChanged += new System.EventHandler(this.rbOdClenuSdruzeni_CheckedChanged);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.splitContainer1);
            this.wizardPage1.FullPage = false;
            this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.richTextBox1);
            this.wizardPage2.FullPage = false;
            this.errorProvider.SetIconAlignment(this.wizardPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage2.IconAlignment"))));
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.errorProvider.SetIconAlignment(this.richTextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("richTextBox1.IconAlignment"))));
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "ImportF8";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ImportF8_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.asPanelCisla.ResumeLayout(false);
            this.asPanelCisla.PerformLayout();
            this.asPanelFaktZXML.ResumeLayout(false);
            this.asPanelFaktZXML.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.asPanelPolozky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fg_polozky)).EndInit();
            this.asPanelSubdodavky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fg_sub)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.asPanelSplatky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.asPanelRozpisSplatky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FGrozpisInv)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
