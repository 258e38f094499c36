namespace AspeClient.modulRealizace.Controls.Export
{
    partial class ImportZP8
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportZP8));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.c1FlexGrid3 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbSeSpolecneZP = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOdClenuSdruzeni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBox3 = new System.Windows.Forms.Panel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.ucAutoLookDodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.tabControl2 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.chkBLogPrecerpani = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.buttonAll = new System.Windows.Forms.Button();
            this.chBSubdodavky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.buttonNothing = new System.Windows.Forms.Button();
            this.buttonRevers = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.Panel();
            this.chBDanoveSazby = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelVyberZPDleObd = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.doubleCalendarPanel1 = new AspeClient.SdileneCtrls.DoubleCalendar.DoubleCalendarPanel();
            this.cbInterval = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBOdpocitatDane = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeButtonTextbox();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.btnTiskLogu = new System.Windows.Forms.Button();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.c1FGinvestori = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.c1FlGUtvaru = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.c1FGDodavatele = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.c1FGSdruzeni = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).BeginInit();
            this.wizardPage5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.asPanelVyberZPDleObd.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGinvestori)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlGUtvaru)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGDodavatele)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGSdruzeni)).BeginInit();
            this.wizardPage3.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.c1FlexGrid2);
            this.splitContainer1.Panel1.Controls.Add(this.button4);
            this.splitContainer1.Panel1.Controls.Add(this.button3);
            this.splitContainer1.Panel1.Controls.Add(this.button2);
            this.helpProvider.SetShowHelp(this.splitContainer1.Panel1, ((bool)(resources.GetObject("splitContainer1.Panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTipTitle"));
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.c1FlexGrid3);
            this.helpProvider.SetShowHelp(this.splitContainer1.Panel2, ((bool)(resources.GetObject("splitContainer1.Panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTipTitle"));
            this.helpProvider.SetShowHelp(this.splitContainer1, ((bool)(resources.GetObject("splitContainer1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitContainer1, resources.GetString("splitContainer1.ToolTipTitle"));
            // 
            // c1FlexGrid2
            // 
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid2.ExtendLastCol = true;
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.ToolTipTitle"));
            this.c1FlexGrid2.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid2_AfterRowColChange);
            this.c1FlexGrid2.RowColChange += new System.EventHandler(this.c1FlexGrid2_RowColChange);
            this.c1FlexGrid2.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_BeforeEdit);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button21_Click);
            // 
            // c1FlexGrid3
            // 
            this.c1FlexGrid3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid3, "c1FlexGrid3");
            this.c1FlexGrid3.ExtendLastCol = true;
            this.c1FlexGrid3.Name = "c1FlexGrid3";
            this.c1FlexGrid3.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid3, ((bool)(resources.GetObject("c1FlexGrid3.ShowHelp"))));
            this.c1FlexGrid3.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.c1FlexGrid3, resources.GetString("c1FlexGrid3.ToolTipTitle"));
            this.c1FlexGrid3.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_CellButtonClick);
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulRealizace.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage5,
            this.wizardPage1,
            this.wizardPage4,
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CloseClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.CloseClick += new System.EventHandler(this.wizardControl1_CloseClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage5
            // 
            resources.ApplyResources(this.wizardPage5, "wizardPage5");
            this.wizardPage5.Controls.Add(this.panel3);
            this.wizardPage5.Controls.Add(this.groupBox3);
            this.wizardPage5.FullPage = false;
            this.wizardPage5.Name = "wizardPage5";
            this.helpProvider.SetShowHelp(this.wizardPage5, ((bool)(resources.GetObject("wizardPage5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbSeSpolecneZP);
            this.panel3.Controls.Add(this.rbOdClenuSdruzeni);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // rbSeSpolecneZP
            // 
            resources.ApplyResources(this.rbSeSpolecneZP, "rbSeSpolecneZP");
            this.rbSeSpolecneZP.Name = "rbSeSpolecneZP";
            this.helpProvider.SetShowHelp(this.rbSeSpolecneZP, ((bool)(resources.GetObject("rbSeSpolecneZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbSeSpolecneZP, resources.GetString("rbSeSpolecneZP.ToolTipTitle"));
            // 
            // rbOdClenuSdruzeni
            // 
            this.rbOdClenuSdruzeni.Checked = true;
            resources.ApplyResources(this.rbOdClenuSdruzeni, "rbOdClenuSdruzeni");
            this.rbOdClenuSdruzeni.Name = "rbOdClenuSdruzeni";
            this.helpProvider.SetShowHelp(this.rbOdClenuSdruzeni, ((bool)(resources.GetObject("rbOdClenuSdruzeni.ShowHelp"))));
            this.rbOdClenuSdruzeni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbOdClenuSdruzeni, resources.GetString("rbOdClenuSdruzeni.ToolTipTitle"));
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
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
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
            this.ucAutoLookDodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Dodavatele;
            this.ucAutoLookDodavatel.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSoubor_OnThreeDotButtonClick);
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
            this.wizardPage1.Controls.Add(this.tabControl2);
            this.wizardPage1.Controls.Add(this.groupBox2);
            this.wizardPage1.Controls.Add(this.panel1);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.BackgroudColor = System.Drawing.SystemColors.Control;
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl2, ((bool)(resources.GetObject("tabControl2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl2, resources.GetString("tabControl2.ToolTipTitle"));
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.c1FlexGrid1);
            this.tabPage4.Controls.Add(this.chkBLogPrecerpani);
            this.tabPage4.Controls.Add(this.buttonAll);
            this.tabPage4.Controls.Add(this.chBSubdodavky);
            this.tabPage4.Controls.Add(this.buttonNothing);
            this.tabPage4.Controls.Add(this.buttonRevers);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.helpProvider.SetShowHelp(this.tabPage4, ((bool)(resources.GetObject("tabPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage4, resources.GetString("tabPage4.ToolTipTitle"));
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.ExtendLastCol = true;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FlexGrid1_AfterDragColumn);
            this.c1FlexGrid1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterResizeColumn);
            this.c1FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fg_CellButtonClick);
            // 
            // chkBLogPrecerpani
            // 
            resources.ApplyResources(this.chkBLogPrecerpani, "chkBLogPrecerpani");
            this.chkBLogPrecerpani.Name = "chkBLogPrecerpani";
            this.helpProvider.SetShowHelp(this.chkBLogPrecerpani, ((bool)(resources.GetObject("chkBLogPrecerpani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chkBLogPrecerpani, resources.GetString("chkBLogPrecerpani.ToolTipTitle"));
            this.chkBLogPrecerpani.CheckedChanged += new System.EventHandler(this.chkBLogPrecerpani_CheckedChanged);
            // 
            // buttonAll
            // 
            resources.ApplyResources(this.buttonAll, "buttonAll");
            this.buttonAll.Name = "buttonAll";
            this.helpProvider.SetShowHelp(this.buttonAll, ((bool)(resources.GetObject("buttonAll.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonAll, resources.GetString("buttonAll.ToolTipTitle"));
            this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
            // 
            // chBSubdodavky
            // 
            resources.ApplyResources(this.chBSubdodavky, "chBSubdodavky");
            this.chBSubdodavky.Name = "chBSubdodavky";
            this.helpProvider.SetShowHelp(this.chBSubdodavky, ((bool)(resources.GetObject("chBSubdodavky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBSubdodavky, resources.GetString("chBSubdodavky.ToolTipTitle"));
            this.chBSubdodavky.CheckedChanged += new System.EventHandler(this.chBSubdodavky_CheckedChanged);
            // 
            // buttonNothing
            // 
            resources.ApplyResources(this.buttonNothing, "buttonNothing");
            this.buttonNothing.Name = "buttonNothing";
            this.helpProvider.SetShowHelp(this.buttonNothing, ((bool)(resources.GetObject("buttonNothing.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonNothing, resources.GetString("buttonNothing.ToolTipTitle"));
            this.buttonNothing.Click += new System.EventHandler(this.buttonNothing_Click);
            // 
            // buttonRevers
            // 
            resources.ApplyResources(this.buttonRevers, "buttonRevers");
            this.buttonRevers.Name = "buttonRevers";
            this.helpProvider.SetShowHelp(this.buttonRevers, ((bool)(resources.GetObject("buttonRevers.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonRevers, resources.GetString("buttonRevers.ToolTipTitle"));
            this.buttonRevers.Click += new System.EventHandler(this.buttonRevers_Click);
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
            this.groupBox5.Controls.Add(this.splitContainer1);
            this.groupBox5.Name = "groupBox5";
            this.helpProvider.SetShowHelp(this.groupBox5, ((bool)(resources.GetObject("groupBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox5, resources.GetString("groupBox5.ToolTipTitle"));
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chBDanoveSazby);
            this.groupBox2.Controls.Add(this.asPanelVyberZPDleObd);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.chBOdpocitatDane);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // chBDanoveSazby
            // 
            resources.ApplyResources(this.chBDanoveSazby, "chBDanoveSazby");
            this.chBDanoveSazby.Name = "chBDanoveSazby";
            this.helpProvider.SetShowHelp(this.chBDanoveSazby, ((bool)(resources.GetObject("chBDanoveSazby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBDanoveSazby, resources.GetString("chBDanoveSazby.ToolTipTitle"));
            this.chBDanoveSazby.UseVisualStyleBackColor = true;
            this.chBDanoveSazby.CheckedChanged += new System.EventHandler(this.chBDanoveSazby_CheckedChanged);
            // 
            // asPanelVyberZPDleObd
            // 
            this.asPanelVyberZPDleObd.BackColor = System.Drawing.Color.White;
            this.asPanelVyberZPDleObd.Controls.Add(this.panel2);
            resources.ApplyResources(this.asPanelVyberZPDleObd, "asPanelVyberZPDleObd");
            this.asPanelVyberZPDleObd.HeaderHeight = 24;
            this.asPanelVyberZPDleObd.HomeLocation = new System.Drawing.Point(529, 9);
            this.asPanelVyberZPDleObd.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Native;
            this.asPanelVyberZPDleObd.Name = "asPanelVyberZPDleObd";
            this.helpProvider.SetShowHelp(this.asPanelVyberZPDleObd, ((bool)(resources.GetObject("asPanelVyberZPDleObd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelVyberZPDleObd, resources.GetString("asPanelVyberZPDleObd.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.doubleCalendarPanel1);
            this.panel2.Controls.Add(this.cbInterval);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // doubleCalendarPanel1
            // 
            this.doubleCalendarPanel1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.doubleCalendarPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.doubleCalendarPanel1, "doubleCalendarPanel1");
            this.doubleCalendarPanel1.JenMesice = true;
            this.doubleCalendarPanel1.Name = "doubleCalendarPanel1";
            this.helpProvider.SetShowHelp(this.doubleCalendarPanel1, ((bool)(resources.GetObject("doubleCalendarPanel1.ShowHelp"))));
            this.doubleCalendarPanel1.ShowText = true;
            this.toolTip.SetToolTipTitle(this.doubleCalendarPanel1, resources.GetString("doubleCalendarPanel1.ToolTipTitle"));
            // 
            // cbInterval
            // 
            resources.ApplyResources(this.cbInterval, "cbInterval");
            this.cbInterval.Name = "cbInterval";
            this.helpProvider.SetShowHelp(this.cbInterval, ((bool)(resources.GetObject("cbInterval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbInterval, resources.GetString("cbInterval.ToolTipTitle"));
            this.cbInterval.CheckedChanged += new System.EventHandler(this.cbInterval_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton5);
            this.groupBox1.Controls.Add(this.radioButton4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Name = "radioButton5";
            this.helpProvider.SetShowHelp(this.radioButton5, ((bool)(resources.GetObject("radioButton5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton5, resources.GetString("radioButton5.ToolTipTitle"));
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.helpProvider.SetShowHelp(this.radioButton4, ((bool)(resources.GetObject("radioButton4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton4, resources.GetString("radioButton4.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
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
            this.radioButton1.Checked = true;
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // chBOdpocitatDane
            // 
            resources.ApplyResources(this.chBOdpocitatDane, "chBOdpocitatDane");
            this.chBOdpocitatDane.Name = "chBOdpocitatDane";
            this.helpProvider.SetShowHelp(this.chBOdpocitatDane, ((bool)(resources.GetObject("chBOdpocitatDane.ShowHelp"))));
            this.toolTip.SetToolTip(this.chBOdpocitatDane, resources.GetString("chBOdpocitatDane.ToolTip"));
            this.toolTip.SetToolTipTitle(this.chBOdpocitatDane, resources.GetString("chBOdpocitatDane.ToolTipTitle"));
            this.chBOdpocitatDane.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.ucAutoLookUpTextBox1);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // wizardPage4
            // 
            resources.ApplyResources(this.wizardPage4, "wizardPage4");
            this.wizardPage4.Controls.Add(this.btnTiskLogu);
            this.wizardPage4.Controls.Add(this.richTextBox2);
            this.wizardPage4.FullPage = false;
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage4, ((bool)(resources.GetObject("wizardPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage4, resources.GetString("wizardPage4.ToolTipTitle"));
            // 
            // btnTiskLogu
            // 
            resources.ApplyResources(this.btnTiskLogu, "btnTiskLogu");
            this.btnTiskLogu.Name = "btnTiskLogu";
            this.helpProvider.SetShowHelp(this.btnTiskLogu, ((bool)(resources.GetObject("btnTiskLogu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnTiskLogu, resources.GetString("btnTiskLogu.ToolTipTitle"));
            this.btnTiskLogu.Click += new System.EventHandler(this.button2_Click);
            // 
            // richTextBox2
            // 
            resources.ApplyResources(this.richTextBox2, "richTextBox2");
            this.richTextBox2.Name = "richTextBox2";
            this.helpProvider.SetShowHelp(this.richTextBox2, ((bool)(resources.GetObject("richTextBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox2, resources.GetString("richTextBox2.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.tabControl1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage6);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.c1FGinvestori);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // c1FGinvestori
            // 
            this.c1FGinvestori.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FGinvestori, "c1FGinvestori");
            this.c1FGinvestori.ExtendLastCol = true;
            this.c1FGinvestori.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.c1FGinvestori.Name = "c1FGinvestori";
            this.c1FGinvestori.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FGinvestori, ((bool)(resources.GetObject("c1FGinvestori.ShowHelp"))));
            this.c1FGinvestori.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.c1FGinvestori.TabStop = false;
            this.toolTip.SetToolTipTitle(this.c1FGinvestori, resources.GetString("c1FGinvestori.ToolTipTitle"));
            this.c1FGinvestori.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGinvestori_AfterResizeColumn);
            this.c1FGinvestori.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGinvestori_CellButtonClick);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.c1FlGUtvaru);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            // 
            // c1FlGUtvaru
            // 
            this.c1FlGUtvaru.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlGUtvaru, "c1FlGUtvaru");
            this.c1FlGUtvaru.ExtendLastCol = true;
            this.c1FlGUtvaru.Name = "c1FlGUtvaru";
            this.c1FlGUtvaru.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlGUtvaru, ((bool)(resources.GetObject("c1FlGUtvaru.ShowHelp"))));
            this.c1FlGUtvaru.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.c1FlGUtvaru, resources.GetString("c1FlGUtvaru.ToolTipTitle"));
            this.c1FlGUtvaru.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlGUtvaru_AfterResizeColumn);
            this.c1FlGUtvaru.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlGUtvaru_CellButtonClick);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.c1FGDodavatele);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // c1FGDodavatele
            // 
            this.c1FGDodavatele.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FGDodavatele, "c1FGDodavatele");
            this.c1FGDodavatele.ExtendLastCol = true;
            this.c1FGDodavatele.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.c1FGDodavatele.Name = "c1FGDodavatele";
            this.c1FGDodavatele.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FGDodavatele, ((bool)(resources.GetObject("c1FGDodavatele.ShowHelp"))));
            this.c1FGDodavatele.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.c1FGDodavatele.TabStop = false;
            this.toolTip.SetToolTipTitle(this.c1FGDodavatele, resources.GetString("c1FGDodavatele.ToolTipTitle"));
            this.c1FGDodavatele.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGDodavatele_CellButtonClick);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.c1FGSdruzeni);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.toolTip.SetToolTipTitle(this.tabPage6, resources.GetString("tabPage6.ToolTipTitle"));
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // c1FGSdruzeni
            // 
            this.c1FGSdruzeni.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FGSdruzeni, "c1FGSdruzeni");
            this.c1FGSdruzeni.ExtendLastCol = true;
            this.c1FGSdruzeni.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.c1FGSdruzeni.Name = "c1FGSdruzeni";
            this.c1FGSdruzeni.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FGSdruzeni, ((bool)(resources.GetObject("c1FGSdruzeni.ShowHelp"))));
            this.c1FGSdruzeni.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.c1FGSdruzeni.TabStop = false;
            this.toolTip.SetToolTipTitle(this.c1FGSdruzeni, resources.GetString("c1FGSdruzeni.ToolTipTitle"));
            this.c1FGSdruzeni.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGSdruzeni_BeforeEdit);
            this.c1FGSdruzeni.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGSdruzeni_AfterEdit);
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.richTextBox1);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // ImportZP8
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MinimizeBox = false;
            this.Name = "ImportZP8";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.ImportZP8_Load);
            this.LocationChanged += new System.EventHandler(this.ImportZP8_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.ImportZP8_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).EndInit();
            this.wizardPage5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.asPanelVyberZPDleObd.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.wizardPage4.ResumeLayout(false);
            this.wizardPage4.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FGinvestori)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlGUtvaru)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FGDodavatele)).EndInit();
            this.tabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FGSdruzeni)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
