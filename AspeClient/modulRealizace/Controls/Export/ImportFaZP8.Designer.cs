namespace AspeClient.modulRealizace.Controls.Export
{
    partial class ImportFaZP8
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFaZP8));
            this.splitCCelyF = new System.Windows.Forms.SplitContainer();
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
            this.splitCPolozkyFA = new System.Windows.Forms.SplitContainer();
            this.asPanelPolozky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.fg_polozky = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.asPanelSubdodavky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.fg_sub = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.asPanelSplatky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.asPanelRozpisSplatky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.FGrozpisInv = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabControl2 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.c1FGZjistProt = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.chBSubdodavky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.Panel();
            this.splitCValorZP = new System.Windows.Forms.SplitContainer();
            this.c1FGValorZP = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.c1FGPolVaorZP = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbSeSpolecneFA = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOdClenuSdruzeni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBox3 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.ucAutoLookDodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
            this.chBOdpocitatDane = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
            this.rTBPrecerpani = new System.Windows.Forms.RichTextBox();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.aspeTabControl21 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.c1FlGUtvaru = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitCCelyF)).BeginInit();
            this.splitCCelyF.Panel1.SuspendLayout();
            this.splitCCelyF.Panel2.SuspendLayout();
            this.splitCCelyF.SuspendLayout();
            this.asPanelFaktZXML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCPolozkyFA)).BeginInit();
            this.splitCPolozkyFA.Panel1.SuspendLayout();
            this.splitCPolozkyFA.Panel2.SuspendLayout();
            this.splitCPolozkyFA.SuspendLayout();
            this.asPanelPolozky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg_polozky)).BeginInit();
            this.asPanelSubdodavky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg_sub)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.asPanelSplatky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.asPanelRozpisSplatky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FGrozpisInv)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGZjistProt)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCValorZP)).BeginInit();
            this.splitCValorZP.Panel1.SuspendLayout();
            this.splitCValorZP.Panel2.SuspendLayout();
            this.splitCValorZP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGValorZP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGPolVaorZP)).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.aspeTabControl21.SuspendLayout();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlGUtvaru)).BeginInit();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // splitCCelyF
            // 
            resources.ApplyResources(this.splitCCelyF, "splitCCelyF");
            this.splitCCelyF.Name = "splitCCelyF";
            // 
            // splitCCelyF.Panel1
            // 
            this.splitCCelyF.Panel1.Controls.Add(this.asPanelFaktZXML);
            this.helpProvider.SetShowHelp(this.splitCCelyF.Panel1, ((bool)(resources.GetObject("splitCCelyF.Panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCCelyF.Panel1, resources.GetString("splitCCelyF.Panel1.ToolTipTitle"));
            // 
            // splitCCelyF.Panel2
            // 
            this.splitCCelyF.Panel2.Controls.Add(this.tabControl1);
            this.helpProvider.SetShowHelp(this.splitCCelyF.Panel2, ((bool)(resources.GetObject("splitCCelyF.Panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCCelyF.Panel2, resources.GetString("splitCCelyF.Panel2.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.splitCCelyF, ((bool)(resources.GetObject("splitCCelyF.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCCelyF, resources.GetString("splitCCelyF.ToolTipTitle"));
            // 
            // asPanelFaktZXML
            // 
            this.asPanelFaktZXML.BackColor = System.Drawing.Color.White;
            this.asPanelFaktZXML.Controls.Add(this.doubleCalendarPanel1);
            this.asPanelFaktZXML.Controls.Add(this.label3);
            this.asPanelFaktZXML.Controls.Add(this.cbInterval);
            this.asPanelFaktZXML.Controls.Add(this.btnInv);
            this.asPanelFaktZXML.Controls.Add(this.btnNic);
            this.asPanelFaktZXML.Controls.Add(this.btnVse);
            this.asPanelFaktZXML.Controls.Add(this.fg);
            resources.ApplyResources(this.asPanelFaktZXML, "asPanelFaktZXML");
            this.asPanelFaktZXML.HeaderHeight = 24;
            this.asPanelFaktZXML.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelFaktZXML.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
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
            this.fg.Click += new System.EventHandler(this.fg_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.splitCPolozkyFA);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // splitCPolozkyFA
            // 
            resources.ApplyResources(this.splitCPolozkyFA, "splitCPolozkyFA");
            this.splitCPolozkyFA.Name = "splitCPolozkyFA";
            // 
            // splitCPolozkyFA.Panel1
            // 
            this.splitCPolozkyFA.Panel1.Controls.Add(this.asPanelPolozky);
            this.helpProvider.SetShowHelp(this.splitCPolozkyFA.Panel1, ((bool)(resources.GetObject("splitCPolozkyFA.Panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCPolozkyFA.Panel1, resources.GetString("splitCPolozkyFA.Panel1.ToolTipTitle"));
            // 
            // splitCPolozkyFA.Panel2
            // 
            this.splitCPolozkyFA.Panel2.Controls.Add(this.asPanelSubdodavky);
            this.helpProvider.SetShowHelp(this.splitCPolozkyFA.Panel2, ((bool)(resources.GetObject("splitCPolozkyFA.Panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCPolozkyFA.Panel2, resources.GetString("splitCPolozkyFA.Panel2.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.splitCPolozkyFA, ((bool)(resources.GetObject("splitCPolozkyFA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCPolozkyFA, resources.GetString("splitCPolozkyFA.ToolTipTitle"));
            // 
            // asPanelPolozky
            // 
            this.asPanelPolozky.BackColor = System.Drawing.Color.White;
            this.asPanelPolozky.Controls.Add(this.fg_polozky);
            resources.ApplyResources(this.asPanelPolozky, "asPanelPolozky");
            this.asPanelPolozky.HeaderHeight = 24;
            this.asPanelPolozky.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelPolozky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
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
            this.asPanelSubdodavky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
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
            this.tabPage2.Controls.Add(this.asPanelSplatky);
            this.tabPage2.Controls.Add(this.asPanelRozpisSplatky);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // asPanelSplatky
            // 
            this.asPanelSplatky.BackColor = System.Drawing.Color.White;
            this.asPanelSplatky.Controls.Add(this.c1FlexGrid1);
            resources.ApplyResources(this.asPanelSplatky, "asPanelSplatky");
            this.asPanelSplatky.HeaderHeight = 24;
            this.asPanelSplatky.HomeLocation = new System.Drawing.Point(16, 12);
            this.asPanelSplatky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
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
            this.asPanelRozpisSplatky.HomeLocation = new System.Drawing.Point(16, 115);
            this.asPanelRozpisSplatky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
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
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tabControl2);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.BackgroudColor = System.Drawing.SystemColors.Control;
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl2, ((bool)(resources.GetObject("tabControl2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl2, resources.GetString("tabControl2.ToolTipTitle"));
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.c1FGZjistProt);
            this.tabPage4.Controls.Add(this.chBSubdodavky);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.helpProvider.SetShowHelp(this.tabPage4, ((bool)(resources.GetObject("tabPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage4, resources.GetString("tabPage4.ToolTipTitle"));
            // 
            // c1FGZjistProt
            // 
            resources.ApplyResources(this.c1FGZjistProt, "c1FGZjistProt");
            this.c1FGZjistProt.BackColor = System.Drawing.SystemColors.Window;
            this.c1FGZjistProt.ExtendLastCol = true;
            this.c1FGZjistProt.Name = "c1FGZjistProt";
            this.c1FGZjistProt.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FGZjistProt, ((bool)(resources.GetObject("c1FGZjistProt.ShowHelp"))));
            this.c1FGZjistProt.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FGZjistProt.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FGZjistProt, resources.GetString("c1FGZjistProt.ToolTipTitle"));
            // 
            // chBSubdodavky
            // 
            resources.ApplyResources(this.chBSubdodavky, "chBSubdodavky");
            this.chBSubdodavky.Name = "chBSubdodavky";
            this.helpProvider.SetShowHelp(this.chBSubdodavky, ((bool)(resources.GetObject("chBSubdodavky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBSubdodavky, resources.GetString("chBSubdodavky.ToolTipTitle"));
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.helpProvider.SetShowHelp(this.tabPage5, ((bool)(resources.GetObject("tabPage5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage5, resources.GetString("tabPage5.ToolTipTitle"));
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.splitCValorZP);
            this.groupBox5.Name = "groupBox5";
            this.helpProvider.SetShowHelp(this.groupBox5, ((bool)(resources.GetObject("groupBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox5, resources.GetString("groupBox5.ToolTipTitle"));
            // 
            // splitCValorZP
            // 
            resources.ApplyResources(this.splitCValorZP, "splitCValorZP");
            this.splitCValorZP.Name = "splitCValorZP";
            // 
            // splitCValorZP.Panel1
            // 
            this.splitCValorZP.Panel1.Controls.Add(this.c1FGValorZP);
            this.splitCValorZP.Panel1.Controls.Add(this.button3);
            this.splitCValorZP.Panel1.Controls.Add(this.button2);
            this.helpProvider.SetShowHelp(this.splitCValorZP.Panel1, ((bool)(resources.GetObject("splitCValorZP.Panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCValorZP.Panel1, resources.GetString("splitCValorZP.Panel1.ToolTipTitle"));
            // 
            // splitCValorZP.Panel2
            // 
            this.splitCValorZP.Panel2.Controls.Add(this.c1FGPolVaorZP);
            this.helpProvider.SetShowHelp(this.splitCValorZP.Panel2, ((bool)(resources.GetObject("splitCValorZP.Panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCValorZP.Panel2, resources.GetString("splitCValorZP.Panel2.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.splitCValorZP, ((bool)(resources.GetObject("splitCValorZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitCValorZP, resources.GetString("splitCValorZP.ToolTipTitle"));
            // 
            // c1FGValorZP
            // 
            this.c1FGValorZP.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FGValorZP, "c1FGValorZP");
            this.c1FGValorZP.ExtendLastCol = true;
            this.c1FGValorZP.Name = "c1FGValorZP";
            this.c1FGValorZP.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FGValorZP, ((bool)(resources.GetObject("c1FGValorZP.ShowHelp"))));
            this.c1FGValorZP.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FGValorZP.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FGValorZP, resources.GetString("c1FGValorZP.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            // 
            // c1FGPolVaorZP
            // 
            this.c1FGPolVaorZP.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FGPolVaorZP, "c1FGPolVaorZP");
            this.c1FGPolVaorZP.ExtendLastCol = true;
            this.c1FGPolVaorZP.Name = "c1FGPolVaorZP";
            this.c1FGPolVaorZP.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FGPolVaorZP, ((bool)(resources.GetObject("c1FGPolVaorZP.ShowHelp"))));
            this.c1FGPolVaorZP.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FGPolVaorZP.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FGPolVaorZP, resources.GetString("c1FGPolVaorZP.ToolTipTitle"));
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
            this.wizardControl1.EnableHelpButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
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
            this.wizardPage5,
            this.wizardPage4,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.panel3);
            this.wizardPage3.Controls.Add(this.groupBox3);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbSeSpolecneFA);
            this.panel3.Controls.Add(this.rbOdClenuSdruzeni);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBox1);
            this.groupBox3.Controls.Add(this.ucAutoLookDodavatel);
            this.groupBox3.Controls.Add(this.radioButton7);
            this.groupBox3.Controls.Add(this.radioButton6);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            // 
            // ucAutoLookDodavatel
            // 
            this.ucAutoLookDodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookDodavatel.ExpressionFilter = null;
            this.ucAutoLookDodavatel.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucAutoLookDodavatel, "ucAutoLookDodavatel");
            this.ucAutoLookDodavatel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookDodavatel.Name = "ucAutoLookDodavatel";
            this.ucAutoLookDodavatel.ReadOnly = false;
            this.ucAutoLookDodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookDodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookDodavatel, ((bool)(resources.GetObject("ucAutoLookDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookDodavatel, resources.GetString("ucAutoLookDodavatel.ToolTipTitle"));
            this.ucAutoLookDodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.FirmaDodavatel;
            this.ucAutoLookDodavatel.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookDodavatel_OnThreeDotButtonClick);
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.Name = "radioButton7";
            this.helpProvider.SetShowHelp(this.radioButton7, ((bool)(resources.GetObject("radioButton7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton7, resources.GetString("radioButton7.ToolTipTitle"));
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // radioButton6
            // 
            this.radioButton6.Checked = true;
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            this.helpProvider.SetShowHelp(this.radioButton6, ((bool)(resources.GetObject("radioButton6.ShowHelp"))));
            this.radioButton6.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton6, resources.GetString("radioButton6.ToolTipTitle"));
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.splitCCelyF);
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.FullPage = false;
            this.errorProvider.SetIconAlignment(this.wizardPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("wizardPage1.IconAlignment"))));
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.ucAutoLookUpTextBox1);
            this.groupBox1.Controls.Add(this.chBOdpocitatDane);
            this.groupBox1.Controls.Add(this.ucAutoLookSoubor);
            this.groupBox1.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.errorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            this.helpProvider.SetShowHelp(this.comboBox2, ((bool)(resources.GetObject("comboBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox2, resources.GetString("comboBox2.ToolTipTitle"));
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox1
            // 
            this.ucAutoLookUpTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox1.ButtonIcon = ((System.Drawing.Image)(resources.GetObject("ucAutoLookUpTextBox1.ButtonIcon")));
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.ButtonClick += new System.EventHandler(this.button1_Click);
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
            // ucAutoLookSoubor
            // 
            this.ucAutoLookSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSoubor.ExpressionFilter = null;
            this.ucAutoLookSoubor.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucAutoLookSoubor, "ucAutoLookSoubor");
            this.ucAutoLookSoubor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookSoubor.Name = "ucAutoLookSoubor";
            this.ucAutoLookSoubor.ReadOnly = false;
            this.ucAutoLookSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookSoubor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSoubor, ((bool)(resources.GetObject("ucAutoLookSoubor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSoubor, resources.GetString("ucAutoLookSoubor.ToolTipTitle"));
            this.ucAutoLookSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.FirmaDodavatel;
            this.ucAutoLookSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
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
            // wizardPage5
            // 
            resources.ApplyResources(this.wizardPage5, "wizardPage5");
            this.wizardPage5.Controls.Add(this.rTBPrecerpani);
            this.wizardPage5.FullPage = false;
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
            // 
            // rTBPrecerpani
            // 
            resources.ApplyResources(this.rTBPrecerpani, "rTBPrecerpani");
            this.rTBPrecerpani.Name = "rTBPrecerpani";
            this.toolTip.SetToolTipTitle(this.rTBPrecerpani, resources.GetString("rTBPrecerpani.ToolTipTitle"));
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.aspeTabControl21);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // aspeTabControl21
            // 
            this.aspeTabControl21.Controls.Add(this.tabPage7);
            resources.ApplyResources(this.aspeTabControl21, "aspeTabControl21");
            this.aspeTabControl21.Name = "aspeTabControl21";
            this.aspeTabControl21.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.aspeTabControl21, ((bool)(resources.GetObject("aspeTabControl21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeTabControl21, resources.GetString("aspeTabControl21.ToolTipTitle"));
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage7.Controls.Add(this.c1FlGUtvaru);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.helpProvider.SetShowHelp(this.tabPage7, ((bool)(resources.GetObject("tabPage7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage7, resources.GetString("tabPage7.ToolTipTitle"));
            // 
            // c1FlGUtvaru
            // 
            resources.ApplyResources(this.c1FlGUtvaru, "c1FlGUtvaru");
            this.c1FlGUtvaru.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlGUtvaru.ExtendLastCol = true;
            this.c1FlGUtvaru.Name = "c1FlGUtvaru";
            this.c1FlGUtvaru.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlGUtvaru, ((bool)(resources.GetObject("c1FlGUtvaru.ShowHelp"))));
            this.c1FlGUtvaru.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlGUtvaru.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlGUtvaru, resources.GetString("c1FlGUtvaru.ToolTipTitle"));
            this.c1FlGUtvaru.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlGUtvaru_CellButtonClick);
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
            this.MinimizeBox = false;
            this.Name = "ImportFaZP8";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ImportF8_Closing);
            this.Load += new System.EventHandler(this.ImportFaZP8_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitCCelyF.Panel1.ResumeLayout(false);
            this.splitCCelyF.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCCelyF)).EndInit();
            this.splitCCelyF.ResumeLayout(false);
            this.asPanelFaktZXML.ResumeLayout(false);
            this.asPanelFaktZXML.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitCPolozkyFA.Panel1.ResumeLayout(false);
            this.splitCPolozkyFA.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCPolozkyFA)).EndInit();
            this.splitCPolozkyFA.ResumeLayout(false);
            this.asPanelPolozky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fg_polozky)).EndInit();
            this.asPanelSubdodavky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fg_sub)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.asPanelSplatky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.asPanelRozpisSplatky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FGrozpisInv)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FGZjistProt)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.splitCValorZP.Panel1.ResumeLayout(false);
            this.splitCValorZP.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitCValorZP)).EndInit();
            this.splitCValorZP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FGValorZP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGPolVaorZP)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.wizardPage5.ResumeLayout(false);
            this.wizardPage4.ResumeLayout(false);
            this.aspeTabControl21.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlGUtvaru)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
