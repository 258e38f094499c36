namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImpExcel : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Wymaga zmiennej projektanta.
        /// </summary>

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpExcel));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.achbUlozitSouborDoDokumentu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookSR_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbJC = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNC = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rbImportujDoStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZalozVariantuStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZalozStavbu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cbZaloha = new System.Windows.Forms.CheckBox();
            this.wizardPage8 = new Crownwood.Magic.Controls.WizardPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tbSouborDok = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbTypDok = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dtpDatumDok = new SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tbNazevDok = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.aspeDescriptionDDPopisDok = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.atbVelikostDok = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.panelMonitoring = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox_Monitoring = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_montaz = new System.Windows.Forms.Label();
            this.label_dodavka = new System.Windows.Forms.Label();
            this.label_vzrorecSR = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.wizardPage7 = new Crownwood.Magic.Controls.WizardPage();
            this.tbNewZak = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.wizardPage4 = new Crownwood.Magic.Controls.WizardPage();
            this.aspeTabControl21 = new SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.c1FlexGrid3 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.c1FlexGrid4 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage5 = new Crownwood.Magic.Controls.WizardPage();
            this.label3 = new System.Windows.Forms.Label();
            this.wizardPage6 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.wizardPage8.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumDok)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.panelMonitoring.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.wizardPage7.SuspendLayout();
            this.wizardPage4.SuspendLayout();
            this.aspeTabControl21.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid4)).BeginInit();
            this.wizardPage5.SuspendLayout();
            this.wizardPage6.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage8,
            this.wizardPage2,
            this.wizardPage3,
            this.wizardPage7,
            this.wizardPage4,
            this.wizardPage5,
            this.wizardPage6});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            this.wizardControl1.Load += new System.EventHandler(this.wizardControl1_Load);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.achbUlozitSouborDoDokumentu);
            this.wizardPage1.Controls.Add(this.ucAutoLookSR_Dodavatel);
            this.wizardPage1.Controls.Add(this.panel2);
            this.wizardPage1.Controls.Add(this.comboBox1);
            this.wizardPage1.Controls.Add(this.label4);
            this.wizardPage1.Controls.Add(this.rbImportujDoStavby);
            this.wizardPage1.Controls.Add(this.rbZalozVariantuStavby);
            this.wizardPage1.Controls.Add(this.rbZalozStavbu);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.cbZaloha);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // achbUlozitSouborDoDokumentu
            // 
            resources.ApplyResources(this.achbUlozitSouborDoDokumentu, "achbUlozitSouborDoDokumentu");
            this.achbUlozitSouborDoDokumentu.Name = "achbUlozitSouborDoDokumentu";
            this.helpProvider.SetShowHelp(this.achbUlozitSouborDoDokumentu, ((bool)(resources.GetObject("achbUlozitSouborDoDokumentu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.achbUlozitSouborDoDokumentu, resources.GetString("achbUlozitSouborDoDokumentu.ToolTipTitle"));
            this.achbUlozitSouborDoDokumentu.UseVisualStyleBackColor = true;
            // 
            // ucAutoLookSR_Dodavatel
            // 
            this.ucAutoLookSR_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSR_Dodavatel.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookSR_Dodavatel.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookSR_Dodavatel, "ucAutoLookSR_Dodavatel");
            this.ucAutoLookSR_Dodavatel.Name = "ucAutoLookSR_Dodavatel";
            this.ucAutoLookSR_Dodavatel.ReadOnly = false;
            this.ucAutoLookSR_Dodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookSR_Dodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSR_Dodavatel, ((bool)(resources.GetObject("ucAutoLookSR_Dodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSR_Dodavatel, resources.GetString("ucAutoLookSR_Dodavatel.ToolTipTitle"));
            this.ucAutoLookSR_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.TypStavebnihoObjektu;
            this.ucAutoLookSR_Dodavatel.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_Dodavatel_OnThreeDotButtonClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbJC);
            this.panel2.Controls.Add(this.rbNC);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // rbJC
            // 
            resources.ApplyResources(this.rbJC, "rbJC");
            this.rbJC.Name = "rbJC";
            this.helpProvider.SetShowHelp(this.rbJC, ((bool)(resources.GetObject("rbJC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbJC, resources.GetString("rbJC.ToolTipTitle"));
            // 
            // rbNC
            // 
            this.rbNC.Checked = true;
            resources.ApplyResources(this.rbNC, "rbNC");
            this.rbNC.Name = "rbNC";
            this.helpProvider.SetShowHelp(this.rbNC, ((bool)(resources.GetObject("rbNC.ShowHelp"))));
            this.rbNC.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbNC, resources.GetString("rbNC.ToolTipTitle"));
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // rbImportujDoStavby
            // 
            resources.ApplyResources(this.rbImportujDoStavby, "rbImportujDoStavby");
            this.rbImportujDoStavby.Name = "rbImportujDoStavby";
            this.helpProvider.SetShowHelp(this.rbImportujDoStavby, ((bool)(resources.GetObject("rbImportujDoStavby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbImportujDoStavby, resources.GetString("rbImportujDoStavby.ToolTipTitle"));
            this.rbImportujDoStavby.CheckedChanged += new System.EventHandler(this.rbImportujDoStavby_CheckedChanged);
            // 
            // rbZalozVariantuStavby
            // 
            resources.ApplyResources(this.rbZalozVariantuStavby, "rbZalozVariantuStavby");
            this.rbZalozVariantuStavby.Name = "rbZalozVariantuStavby";
            this.helpProvider.SetShowHelp(this.rbZalozVariantuStavby, ((bool)(resources.GetObject("rbZalozVariantuStavby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbZalozVariantuStavby, resources.GetString("rbZalozVariantuStavby.ToolTipTitle"));
            // 
            // rbZalozStavbu
            // 
            this.rbZalozStavbu.BackColor = System.Drawing.SystemColors.Control;
            this.rbZalozStavbu.Checked = true;
            resources.ApplyResources(this.rbZalozStavbu, "rbZalozStavbu");
            this.rbZalozStavbu.Name = "rbZalozStavbu";
            this.helpProvider.SetShowHelp(this.rbZalozStavbu, ((bool)(resources.GetObject("rbZalozStavbu.ShowHelp"))));
            this.rbZalozStavbu.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbZalozStavbu, resources.GetString("rbZalozStavbu.ToolTipTitle"));
            this.rbZalozStavbu.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // cbZaloha
            // 
            this.cbZaloha.Checked = true;
            this.cbZaloha.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.cbZaloha, "cbZaloha");
            this.cbZaloha.Name = "cbZaloha";
            this.helpProvider.SetShowHelp(this.cbZaloha, ((bool)(resources.GetObject("cbZaloha.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbZaloha, resources.GetString("cbZaloha.ToolTipTitle"));
            // 
            // wizardPage8
            // 
            resources.ApplyResources(this.wizardPage8, "wizardPage8");
            this.wizardPage8.Controls.Add(this.tableLayoutPanel2);
            this.wizardPage8.FullPage = false;
            this.wizardPage8.Name = "wizardPage8";
            this.wizardPage8.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage8, ((bool)(resources.GetObject("wizardPage8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage8, resources.GetString("wizardPage8.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tbSouborDok, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbTypDok, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.label10, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.dtpDatumDok, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.tbNazevDok, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.aspeDescriptionDDPopisDok, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.atbVelikostDok, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // tbSouborDok
            // 
            this.tbSouborDok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSouborDok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSouborDok.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel2.SetColumnSpan(this.tbSouborDok, 3);
            resources.ApplyResources(this.tbSouborDok, "tbSouborDok");
            this.tbSouborDok.EmptyORFull = true;
            this.tbSouborDok.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSouborDok.MaxLength = 32767;
            this.tbSouborDok.Multiline = false;
            this.tbSouborDok.Name = "tbSouborDok";
            this.tbSouborDok.PasswordChar = '\0';
            this.tbSouborDok.PovinnePole = false;
            this.tbSouborDok.ReadOnly = true;
            this.tbSouborDok.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSouborDok, ((bool)(resources.GetObject("tbSouborDok.ShowHelp"))));
            this.tbSouborDok.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSouborDok.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbSouborDok, resources.GetString("tbSouborDok.ToolTipTitle"));
            // 
            // cbTypDok
            // 
            resources.ApplyResources(this.cbTypDok, "cbTypDok");
            this.cbTypDok.FormattingEnabled = true;
            this.cbTypDok.Items.AddRange(new object[] {
            resources.GetString("cbTypDok.Items"),
            resources.GetString("cbTypDok.Items1")});
            this.cbTypDok.Name = "cbTypDok";
            this.helpProvider.SetShowHelp(this.cbTypDok, ((bool)(resources.GetObject("cbTypDok.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbTypDok, resources.GetString("cbTypDok.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // dtpDatumDok
            // 
            this.dtpDatumDok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumDok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumDok.Checked = true;
            this.dtpDatumDok.CustomFormat = null;
            resources.ApplyResources(this.dtpDatumDok, "dtpDatumDok");
            this.dtpDatumDok.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatumDok.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatumDok.Name = "dtpDatumDok";
            this.dtpDatumDok.NullValue = " ";
            this.dtpDatumDok.PovinnePole = false;
            this.dtpDatumDok.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpDatumDok, ((bool)(resources.GetObject("dtpDatumDok.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtpDatumDok, resources.GetString("dtpDatumDok.ToolTipTitle"));
            this.dtpDatumDok.Value = new System.DateTime(2014, 8, 4, 0, 0, 0, 0);
            // 
            // tbNazevDok
            // 
            this.tbNazevDok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazevDok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazevDok.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel2.SetColumnSpan(this.tbNazevDok, 3);
            resources.ApplyResources(this.tbNazevDok, "tbNazevDok");
            this.tbNazevDok.EmptyORFull = true;
            this.tbNazevDok.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbNazevDok.MaxLength = 32767;
            this.tbNazevDok.Multiline = false;
            this.tbNazevDok.Name = "tbNazevDok";
            this.tbNazevDok.PasswordChar = '\0';
            this.tbNazevDok.PovinnePole = false;
            this.tbNazevDok.ReadOnly = false;
            this.tbNazevDok.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbNazevDok, ((bool)(resources.GetObject("tbNazevDok.ShowHelp"))));
            this.tbNazevDok.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbNazevDok.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbNazevDok, resources.GetString("tbNazevDok.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label11);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label12);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label13);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label14);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // aspeDescriptionDDPopisDok
            // 
            this.aspeDescriptionDDPopisDok.Akce = false;
            this.aspeDescriptionDDPopisDok.AutoCollapseDelay = -1;
            this.aspeDescriptionDDPopisDok.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.SetColumnSpan(this.aspeDescriptionDDPopisDok, 3);
            resources.ApplyResources(this.aspeDescriptionDDPopisDok, "aspeDescriptionDDPopisDok");
            this.aspeDescriptionDDPopisDok.EnableHeaderMenu = false;
            this.aspeDescriptionDDPopisDok.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.aspeDescriptionDDPopisDok.Expanded = true;
            this.aspeDescriptionDDPopisDok.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDescriptionDDPopisDok.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspeDescriptionDDPopisDok.HeaderHeight = 24;
            this.aspeDescriptionDDPopisDok.HeaderIconNormal = null;
            this.aspeDescriptionDDPopisDok.HeaderIconOver = null;
            this.aspeDescriptionDDPopisDok.HomeLocation = new System.Drawing.Point(70, 111);
            this.aspeDescriptionDDPopisDok.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspeDescriptionDDPopisDok.ManageControls = false;
            this.aspeDescriptionDDPopisDok.Moveable = false;
            this.aspeDescriptionDDPopisDok.Name = "aspeDescriptionDDPopisDok";
            this.aspeDescriptionDDPopisDok.ReadOnly = false;
            this.aspeDescriptionDDPopisDok.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionDDPopisDok, ((bool)(resources.GetObject("aspeDescriptionDDPopisDok.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDescriptionDDPopisDok, resources.GetString("aspeDescriptionDDPopisDok.ToolTipTitle"));
            // 
            // atbVelikostDok
            // 
            this.atbVelikostDok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbVelikostDok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbVelikostDok.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableLayoutPanel2.SetColumnSpan(this.atbVelikostDok, 3);
            resources.ApplyResources(this.atbVelikostDok, "atbVelikostDok");
            this.atbVelikostDok.EmptyORFull = true;
            this.atbVelikostDok.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbVelikostDok.MaxLength = 32767;
            this.atbVelikostDok.Multiline = false;
            this.atbVelikostDok.Name = "atbVelikostDok";
            this.atbVelikostDok.PasswordChar = '\0';
            this.atbVelikostDok.PovinnePole = false;
            this.atbVelikostDok.ReadOnly = true;
            this.atbVelikostDok.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.atbVelikostDok, ((bool)(resources.GetObject("atbVelikostDok.ShowHelp"))));
            this.atbVelikostDok.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.atbVelikostDok.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.atbVelikostDok, resources.GetString("atbVelikostDok.ToolTipTitle"));
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.panelMonitoring);
            this.wizardPage2.Controls.Add(this.panel1);
            this.wizardPage2.Controls.Add(this.checkBox1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // panelMonitoring
            // 
            this.panelMonitoring.Controls.Add(this.label15);
            this.panelMonitoring.Controls.Add(this.ucAutoLookUpTextBox_Monitoring);
            resources.ApplyResources(this.panelMonitoring, "panelMonitoring");
            this.panelMonitoring.Name = "panelMonitoring";
            this.helpProvider.SetShowHelp(this.panelMonitoring, ((bool)(resources.GetObject("panelMonitoring.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelMonitoring, resources.GetString("panelMonitoring.ToolTipTitle"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox_Monitoring
            // 
            this.ucAutoLookUpTextBox_Monitoring.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox_Monitoring.ExpressionFilter = "k_zakazka is null";
            this.ucAutoLookUpTextBox_Monitoring.FirstBoxWidth = 112;
            this.ucAutoLookUpTextBox_Monitoring.FirstTextBoxVisible = false;
            resources.ApplyResources(this.ucAutoLookUpTextBox_Monitoring, "ucAutoLookUpTextBox_Monitoring");
            this.ucAutoLookUpTextBox_Monitoring.Name = "ucAutoLookUpTextBox_Monitoring";
            this.ucAutoLookUpTextBox_Monitoring.ReadOnly = false;
            this.ucAutoLookUpTextBox_Monitoring.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox_Monitoring.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox_Monitoring, ((bool)(resources.GetObject("ucAutoLookUpTextBox_Monitoring.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox_Monitoring, resources.GetString("ucAutoLookUpTextBox_Monitoring.ToolTipTitle"));
            this.ucAutoLookUpTextBox_Monitoring.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.TypMonitoring;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_montaz);
            this.panel1.Controls.Add(this.label_dodavka);
            this.panel1.Controls.Add(this.label_vzrorecSR);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // label_montaz
            // 
            this.label_montaz.BackColor = System.Drawing.SystemColors.Info;
            this.label_montaz.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_montaz, "label_montaz");
            this.label_montaz.Name = "label_montaz";
            this.helpProvider.SetShowHelp(this.label_montaz, ((bool)(resources.GetObject("label_montaz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label_montaz, resources.GetString("label_montaz.ToolTipTitle"));
            this.label_montaz.TextChanged += new System.EventHandler(this.label_montaz_TextChanged);
            // 
            // label_dodavka
            // 
            this.label_dodavka.BackColor = System.Drawing.SystemColors.Info;
            this.label_dodavka.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_dodavka, "label_dodavka");
            this.label_dodavka.Name = "label_dodavka";
            this.helpProvider.SetShowHelp(this.label_dodavka, ((bool)(resources.GetObject("label_dodavka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label_dodavka, resources.GetString("label_dodavka.ToolTipTitle"));
            this.label_dodavka.TextChanged += new System.EventHandler(this.label_dodavka_TextChanged);
            // 
            // label_vzrorecSR
            // 
            this.label_vzrorecSR.BackColor = System.Drawing.SystemColors.Info;
            this.label_vzrorecSR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_vzrorecSR, "label_vzrorecSR");
            this.label_vzrorecSR.Name = "label_vzrorecSR";
            this.helpProvider.SetShowHelp(this.label_vzrorecSR, ((bool)(resources.GetObject("label_vzrorecSR.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label_vzrorecSR, resources.GetString("label_vzrorecSR.ToolTipTitle"));
            this.label_vzrorecSR.TextChanged += new System.EventHandler(this.label_vzrorecSR_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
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
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.Controls.Add(this.progressBar1);
            this.wizardPage3.Controls.Add(this.label2);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.helpProvider.SetShowHelp(this.progressBar1, ((bool)(resources.GetObject("progressBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.progressBar1, resources.GetString("progressBar1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // wizardPage7
            // 
            resources.ApplyResources(this.wizardPage7, "wizardPage7");
            this.wizardPage7.Controls.Add(this.tbNewZak);
            this.wizardPage7.Controls.Add(this.label9);
            this.wizardPage7.Controls.Add(this.label8);
            this.wizardPage7.FullPage = false;
            this.wizardPage7.Name = "wizardPage7";
            this.wizardPage7.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage7, ((bool)(resources.GetObject("wizardPage7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage7, resources.GetString("wizardPage7.ToolTipTitle"));
            // 
            // tbNewZak
            // 
            resources.ApplyResources(this.tbNewZak, "tbNewZak");
            this.tbNewZak.Name = "tbNewZak";
            this.helpProvider.SetShowHelp(this.tbNewZak, ((bool)(resources.GetObject("tbNewZak.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbNewZak, resources.GetString("tbNewZak.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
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
            this.aspeTabControl21.Controls.Add(this.tabPage1);
            this.aspeTabControl21.Controls.Add(this.tabPage2);
            this.aspeTabControl21.Controls.Add(this.tabPage3);
            this.aspeTabControl21.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.aspeTabControl21, "aspeTabControl21");
            this.aspeTabControl21.Name = "aspeTabControl21";
            this.aspeTabControl21.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.aspeTabControl21, ((bool)(resources.GetObject("aspeTabControl21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeTabControl21, resources.GetString("aspeTabControl21.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.c1FlexGrid1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            this.c1FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellButtonClick);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.c1FlexGrid2);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.ToolTipTitle"));
            this.c1FlexGrid2.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_CellButtonClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.c1FlexGrid3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // c1FlexGrid3
            // 
            this.c1FlexGrid3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid3, "c1FlexGrid3");
            this.c1FlexGrid3.Name = "c1FlexGrid3";
            this.c1FlexGrid3.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid3, ((bool)(resources.GetObject("c1FlexGrid3.ShowHelp"))));
            this.c1FlexGrid3.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid3.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid3, resources.GetString("c1FlexGrid3.ToolTipTitle"));
            this.c1FlexGrid3.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_SetupEditor);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.c1FlexGrid4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.helpProvider.SetShowHelp(this.tabPage4, ((bool)(resources.GetObject("tabPage4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage4, resources.GetString("tabPage4.ToolTipTitle"));
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // c1FlexGrid4
            // 
            this.c1FlexGrid4.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid4, "c1FlexGrid4");
            this.c1FlexGrid4.Name = "c1FlexGrid4";
            this.c1FlexGrid4.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid4, ((bool)(resources.GetObject("c1FlexGrid4.ShowHelp"))));
            this.c1FlexGrid4.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid4.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid4, resources.GetString("c1FlexGrid4.ToolTipTitle"));
            this.c1FlexGrid4.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid4_SetupEditor);
            // 
            // wizardPage5
            // 
            resources.ApplyResources(this.wizardPage5, "wizardPage5");
            this.wizardPage5.Controls.Add(this.label3);
            this.wizardPage5.FullPage = false;
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage5, ((bool)(resources.GetObject("wizardPage5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage5, resources.GetString("wizardPage5.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // wizardPage6
            // 
            resources.ApplyResources(this.wizardPage6, "wizardPage6");
            this.wizardPage6.Controls.Add(this.aspePanel1);
            this.wizardPage6.FullPage = false;
            this.wizardPage6.Name = "wizardPage6";
            this.wizardPage6.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage6, ((bool)(resources.GetObject("wizardPage6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage6, resources.GetString("wizardPage6.ToolTipTitle"));
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.richTextBox1);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 10);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            this.helpProvider.SetShowHelp(this.aspePanel1, ((bool)(resources.GetObject("aspePanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspePanel1, resources.GetString("aspePanel1.ToolTipTitle"));
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.richTextBox1, ((bool)(resources.GetObject("richTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.richTextBox1, resources.GetString("richTextBox1.ToolTipTitle"));
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmImpExcel
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImpExcel";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImpExcel_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.wizardPage8.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumDok)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.panelMonitoring.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage7.ResumeLayout(false);
            this.wizardPage7.PerformLayout();
            this.wizardPage4.ResumeLayout(false);
            this.aspeTabControl21.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid4)).EndInit();
            this.wizardPage5.ResumeLayout(false);
            this.wizardPage6.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
