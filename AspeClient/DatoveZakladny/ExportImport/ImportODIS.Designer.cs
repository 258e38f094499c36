namespace AspeClient.DatoveZakladny.ExportImport {
    public partial class ImportODIS {
        private System.ComponentModel.IContainer components;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wpVolbaDZ;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelDatZakl;
        private System.Windows.Forms.Panel gbVyberDZ;
        private System.Windows.Forms.Label label4;
        private AspeClient.SdileneCtrls.ASPEdbCombo cmbDZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbCU;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbAktualizuj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbNova;
        public System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.Label label1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpSoubor;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Panel panel1;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucKV;
        private System.Windows.Forms.Label label5;
        private Crownwood.Magic.Controls.WizardPage wpParovani;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox txtNazev;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox txtZnacka;
        private System.Windows.Forms.Panel panel3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbPouzeChybDvojice;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        public C1.Win.C1FlexGrid.C1FlexGrid fgMJ;

        protected override void Dispose(bool disposing)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportODIS));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wpVolbaDZ = new Crownwood.Magic.Controls.WizardPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ucAutoLookUpSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.asPanelDatZakl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.txtNazev = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.txtZnacka = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.gbVyberDZ = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.rdbCU = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rdbAktualizuj = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbNova = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.labInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.wpParovani = new Crownwood.Magic.Controls.WizardPage();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.fgMJ = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chbPouzeChybDvojice = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wpVolbaDZ.SuspendLayout();
            this.panel1.SuspendLayout();
            this.asPanelDatZakl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZnacka)).BeginInit();
            this.gbVyberDZ.SuspendLayout();
            this.wpParovani.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgMJ)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.ButtonBackText = "< Zpět";
            this.wizardControl1.ButtonCancelText = "Storno";
            this.wizardControl1.ButtonFinishText = "Import";
            this.wizardControl1.ButtonNextText = "Další >";
            this.wizardControl1.Location = new System.Drawing.Point(0, -78);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.DatoveZakladny.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, true);
            this.wizardControl1.Size = new System.Drawing.Size(551, 548);
            this.wizardControl1.TabIndex = 3;
            this.wizardControl1.Title = "Import cenových soustav";
            this.toolTip.SetToolTipTitle(this.wizardControl1, "");
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wpVolbaDZ,
            this.wpParovani});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            // 
            // wpVolbaDZ
            // 
            this.wpVolbaDZ.CaptionTitle = "(Page Title)";
            this.wpVolbaDZ.Controls.Add(this.panel1);
            this.wpVolbaDZ.Controls.Add(this.ucAutoLookUpSoubor);
            this.wpVolbaDZ.Controls.Add(this.asPanelDatZakl);
            this.wpVolbaDZ.Controls.Add(this.labInfo);
            this.wpVolbaDZ.Controls.Add(this.label1);
            this.wpVolbaDZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wpVolbaDZ.FullPage = false;
            this.wpVolbaDZ.Location = new System.Drawing.Point(0, 0);
            this.wpVolbaDZ.Name = "wpVolbaDZ";
            this.helpProvider.SetShowHelp(this.wpVolbaDZ, true);
            this.wpVolbaDZ.Size = new System.Drawing.Size(551, 419);
            this.wpVolbaDZ.SubTitle = "Vyberte prosím soubor pro import cenových soustav ve formátu *.xml nebo *.zip a tlačítkem OK zahajte import";
            this.wpVolbaDZ.TabIndex = 4;
            this.toolTip.SetToolTipTitle(this.wpVolbaDZ, "");
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.ucKV);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(16, 172);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, false);
            this.panel1.Size = new System.Drawing.Size(513, 48);
            this.panel1.TabIndex = 16;
            this.toolTip.SetToolTipTitle(this.panel1, "");
            // 
            // ucKV
            // 
            this.ucKV.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucKV.ExpressionFilter = null;
            this.ucKV.FirstBoxWidth = 150;
            this.ucKV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucKV.Location = new System.Drawing.Point(0, 21);
            this.ucKV.Name = "ucKV";
            this.ucKV.Padding = new System.Windows.Forms.Padding(1);
            this.ucKV.ReadOnly = false;
            this.ucKV.SecondTextBoxVisible = true;
            this.ucKV.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucKV, false);
            this.ucKV.Size = new System.Drawing.Size(513, 20);
            this.ucKV.TabIndex = 13;
            this.toolTip.SetToolTipTitle(this.ucKV, "");
            this.ucKV.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.KalkulacniVzorec;
            this.ucKV.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucKV_OnKodXChanged);
            // 
            // label5
            // 
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(-2, 2);
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, false);
            this.label5.Size = new System.Drawing.Size(440, 24);
            this.label5.TabIndex = 14;
            this.label5.Text = "Vyberte kalkulační vzorec";
            this.toolTip.SetToolTipTitle(this.label5, "");
            // 
            // ucAutoLookUpSoubor
            // 
            this.ucAutoLookUpSoubor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ucAutoLookUpSoubor.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ucAutoLookUpSoubor.ExpressionFilter = "";
            this.ucAutoLookUpSoubor.FirstBoxWidth = 112;
            this.ucAutoLookUpSoubor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUpSoubor.Location = new System.Drawing.Point(159, 9);
            this.ucAutoLookUpSoubor.Name = "ucAutoLookUpSoubor";
            this.ucAutoLookUpSoubor.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUpSoubor.ReadOnly = false;
            this.ucAutoLookUpSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookUpSoubor.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,'')) + ' ' + RTRIM(ISNULL(jmeno,'')) + ' '+ RTRIM(ISNULL(prijmeni,'')) + ' '+ RTRIM(ISNULL(titul_za,'')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpSoubor, false);
            this.ucAutoLookUpSoubor.Size = new System.Drawing.Size(370, 20);
            this.ucAutoLookUpSoubor.TabIndex = 15;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpSoubor, "");
            this.ucAutoLookUpSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Zadny;
            this.ucAutoLookUpSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpSoubor_OnThreeDotButtonClick);
            // 
            // asPanelDatZakl
            // 
            this.asPanelDatZakl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.asPanelDatZakl.BackColor = System.Drawing.Color.White;
            this.asPanelDatZakl.Controls.Add(this.txtNazev);
            this.asPanelDatZakl.Controls.Add(this.txtZnacka);
            this.asPanelDatZakl.Controls.Add(this.gbVyberDZ);
            this.asPanelDatZakl.Controls.Add(this.rdbCU);
            this.asPanelDatZakl.Controls.Add(this.rdbAktualizuj);
            this.asPanelDatZakl.Controls.Add(this.label3);
            this.asPanelDatZakl.Controls.Add(this.label2);
            this.asPanelDatZakl.Controls.Add(this.rdbNova);
            this.asPanelDatZakl.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelDatZakl.HeaderHeight = 24;
            this.asPanelDatZakl.HeaderText = "Cenové soustavy";
            this.asPanelDatZakl.HomeLocation = new System.Drawing.Point(16, 44);
            this.asPanelDatZakl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelDatZakl.Location = new System.Drawing.Point(16, 44);
            this.asPanelDatZakl.Name = "asPanelDatZakl";
            this.helpProvider.SetShowHelp(this.asPanelDatZakl, true);
            this.asPanelDatZakl.Size = new System.Drawing.Size(513, 122);
            this.asPanelDatZakl.TabIndex = 6;
            this.asPanelDatZakl.Text = "Datová základna";
            this.toolTip.SetToolTipTitle(this.asPanelDatZakl, "");
            // 
            // txtNazev
            // 
            this.txtNazev.AcceptsTab = false;
            this.txtNazev.AllowDbNull = true;
            this.txtNazev.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtNazev.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtNazev.CaseSensitive = false;
            this.txtNazev.CopyWithLiterals = true;
            this.txtNazev.Culture = 0;
            this.txtNazev.CurrentTimeZone = true;
            this.txtNazev.CustomFormat = "";
            this.txtNazev.DataSource = null;
            this.txtNazev.DataType = typeof(string);
            this.txtNazev.DateTimeInput = true;
            this.txtNazev.EditMask = null;
            this.txtNazev.EmptyAsNull = false;
            this.txtNazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazev.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.txtNazev.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.txtNazev.Location = new System.Drawing.Point(271, 54);
            this.txtNazev.MaxLength = 156;
            this.txtNazev.Multiline = false;
            this.txtNazev.Name = "txtNazev";
            this.txtNazev.NullText = "";
            this.txtNazev.Padding = new System.Windows.Forms.Padding(1);
            this.txtNazev.PasswordChar = '\0';
            this.txtNazev.PovinnePole = false;
            this.txtNazev.ReadOnly = false;
            this.txtNazev.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.txtNazev, false);
            this.txtNazev.Size = new System.Drawing.Size(224, 20);
            this.txtNazev.TabIndex = 15;
            this.txtNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.txtNazev, "");
            this.txtNazev.TrimEnd = true;
            this.txtNazev.TrimStart = false;
            this.txtNazev.UserCultureOverride = true;
            this.txtNazev.Value = resources.GetObject("txtNazev.Value");
            this.txtNazev.WordWrap = true;
            // 
            // txtZnacka
            // 
            this.txtZnacka.AcceptsTab = false;
            this.txtZnacka.AllowDbNull = true;
            this.txtZnacka.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtZnacka.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.txtZnacka.CaseSensitive = false;
            this.txtZnacka.CopyWithLiterals = true;
            this.txtZnacka.Culture = 0;
            this.txtZnacka.CurrentTimeZone = true;
            this.txtZnacka.CustomFormat = "";
            this.txtZnacka.DataSource = null;
            this.txtZnacka.DataType = typeof(string);
            this.txtZnacka.DateTimeInput = true;
            this.txtZnacka.EditMask = null;
            this.txtZnacka.EmptyAsNull = false;
            this.txtZnacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnacka.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.txtZnacka.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.txtZnacka.Location = new System.Drawing.Point(130, 54);
            this.txtZnacka.MaxLength = 20;
            this.txtZnacka.Multiline = false;
            this.txtZnacka.Name = "txtZnacka";
            this.txtZnacka.NullText = "";
            this.txtZnacka.Padding = new System.Windows.Forms.Padding(1);
            this.txtZnacka.PasswordChar = '\0';
            this.txtZnacka.PovinnePole = false;
            this.txtZnacka.ReadOnly = false;
            this.txtZnacka.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.txtZnacka, false);
            this.txtZnacka.Size = new System.Drawing.Size(135, 20);
            this.txtZnacka.TabIndex = 14;
            this.txtZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.txtZnacka, "");
            this.txtZnacka.TrimEnd = true;
            this.txtZnacka.TrimStart = false;
            this.txtZnacka.UserCultureOverride = true;
            this.txtZnacka.Value = resources.GetObject("txtZnacka.Value");
            this.txtZnacka.WordWrap = true;
            this.txtZnacka.TextChanged += new System.EventHandler(this.txtZnacka_TextChanged);
            // 
            // gbVyberDZ
            // 
            this.gbVyberDZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbVyberDZ.BackColor = System.Drawing.Color.Transparent;
            this.gbVyberDZ.Controls.Add(this.label4);
            this.gbVyberDZ.Controls.Add(this.cmbDZ);
            this.gbVyberDZ.Enabled = false;
            this.gbVyberDZ.Location = new System.Drawing.Point(130, 80);
            this.gbVyberDZ.Name = "gbVyberDZ";
            this.helpProvider.SetShowHelp(this.gbVyberDZ, true);
            this.gbVyberDZ.Size = new System.Drawing.Size(393, 28);
            this.gbVyberDZ.TabIndex = 8;
            this.gbVyberDZ.Text = "Výběr DZ";
            this.toolTip.SetToolTipTitle(this.gbVyberDZ, "");
            // 
            // label4
            // 
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(60, -10);
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, true);
            this.label4.Size = new System.Drawing.Size(77, 38);
            this.label4.TabIndex = 8;
            this.label4.Text = "Výběr CS";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label4, "");
            // 
            // cmbDZ
            // 
            this.cmbDZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDZ.FormattingEnabled = true;
            this.cmbDZ.Location = new System.Drawing.Point(141, 0);
            this.cmbDZ.Name = "cmbDZ";
            this.helpProvider.SetShowHelp(this.cmbDZ, true);
            this.cmbDZ.Size = new System.Drawing.Size(224, 21);
            this.cmbDZ.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.cmbDZ, "");
            // 
            // rdbCU
            // 
            this.rdbCU.AutoSize = true;
            this.rdbCU.Enabled = false;
            this.rdbCU.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbCU.Location = new System.Drawing.Point(12, 91);
            this.rdbCU.Name = "rdbCU";
            this.helpProvider.SetShowHelp(this.rdbCU, true);
            this.rdbCU.Size = new System.Drawing.Size(115, 17);
            this.rdbCU.TabIndex = 7;
            this.rdbCU.Text = "Cenová úroveň CS";
            this.toolTip.SetToolTipTitle(this.rdbCU, "");
            this.rdbCU.UseVisualStyleBackColor = true;
            // 
            // rdbAktualizuj
            // 
            this.rdbAktualizuj.AutoSize = true;
            this.rdbAktualizuj.Enabled = false;
            this.rdbAktualizuj.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbAktualizuj.Location = new System.Drawing.Point(12, 64);
            this.rdbAktualizuj.Name = "rdbAktualizuj";
            this.helpProvider.SetShowHelp(this.rdbAktualizuj, true);
            this.rdbAktualizuj.Size = new System.Drawing.Size(100, 17);
            this.rdbAktualizuj.TabIndex = 5;
            this.rdbAktualizuj.Text = "Aktualizovat CS";
            this.toolTip.SetToolTipTitle(this.rdbAktualizuj, "");
            this.rdbAktualizuj.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(269, 37);
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, true);
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Název";
            this.toolTip.SetToolTipTitle(this.label3, "");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(127, 37);
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, true);
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Značka";
            this.toolTip.SetToolTipTitle(this.label2, "");
            // 
            // rdbNova
            // 
            this.rdbNova.AutoSize = true;
            this.rdbNova.Checked = true;
            this.rdbNova.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdbNova.Location = new System.Drawing.Point(12, 37);
            this.rdbNova.Name = "rdbNova";
            this.helpProvider.SetShowHelp(this.rdbNova, true);
            this.rdbNova.Size = new System.Drawing.Size(106, 17);
            this.rdbNova.TabIndex = 0;
            this.rdbNova.TabStop = true;
            this.rdbNova.Text = "Založit novou CS";
            this.toolTip.SetToolTipTitle(this.rdbNova, "");
            this.rdbNova.UseVisualStyleBackColor = true;
            // 
            // labInfo
            // 
            this.labInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labInfo.Location = new System.Drawing.Point(0, 399);
            this.labInfo.Name = "labInfo";
            this.helpProvider.SetShowHelp(this.labInfo, true);
            this.labInfo.Size = new System.Drawing.Size(551, 20);
            this.labInfo.TabIndex = 4;
            this.labInfo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTipTitle(this.labInfo, "");
            this.labInfo.Visible = false;
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(18, 13);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, true);
            this.label1.Size = new System.Drawing.Size(135, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cesta k adresáři s daty";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // wpParovani
            // 
            this.wpParovani.CaptionTitle = "(Page Title)";
            this.wpParovani.Controls.Add(this.tabControl1);
            this.wpParovani.Controls.Add(this.panel3);
            this.wpParovani.FullPage = false;
            this.wpParovani.Location = new System.Drawing.Point(0, 0);
            this.wpParovani.Name = "wpParovani";
            this.wpParovani.Selected = false;
            this.wpParovani.Size = new System.Drawing.Size(551, 419);
            this.wpParovani.SubTitle = "(Page Description not defined)";
            this.wpParovani.TabIndex = 5;
            this.toolTip.SetToolTipTitle(this.wpParovani, "");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HotTrack = true;
            this.tabControl1.ItemSize = new System.Drawing.Size(42, 33);
            this.tabControl1.Location = new System.Drawing.Point(0, 28);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, true);
            this.tabControl1.Size = new System.Drawing.Size(551, 391);
            this.tabControl1.TabIndex = 7;
            this.toolTip.SetToolTipTitle(this.tabControl1, "");
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.fgMJ);
            this.tabPage1.Location = new System.Drawing.Point(4, 37);
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, true);
            this.tabPage1.Size = new System.Drawing.Size(543, 350);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "MJ";
            this.toolTip.SetToolTipTitle(this.tabPage1, "");
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // fgMJ
            // 
            this.fgMJ.BackColor = System.Drawing.SystemColors.Window;
            this.fgMJ.ColumnInfo = "10,0,0,0,0,100,Columns:";
            this.fgMJ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fgMJ.Location = new System.Drawing.Point(0, 0);
            this.fgMJ.Name = "fgMJ";
            this.fgMJ.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.fgMJ, true);
            this.fgMJ.Size = new System.Drawing.Size(543, 350);
            this.fgMJ.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgMJ.Styles"));
            this.fgMJ.TabIndex = 6;
            this.toolTip.SetToolTipTitle(this.fgMJ, "");
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chbPouzeChybDvojice);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, true);
            this.panel3.Size = new System.Drawing.Size(551, 28);
            this.panel3.TabIndex = 6;
            this.toolTip.SetToolTipTitle(this.panel3, "");
            // 
            // chbPouzeChybDvojice
            // 
            this.chbPouzeChybDvojice.AutoSize = true;
            this.chbPouzeChybDvojice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbPouzeChybDvojice.Location = new System.Drawing.Point(8, 6);
            this.chbPouzeChybDvojice.Name = "chbPouzeChybDvojice";
            this.helpProvider.SetShowHelp(this.chbPouzeChybDvojice, true);
            this.chbPouzeChybDvojice.Size = new System.Drawing.Size(149, 19);
            this.chbPouzeChybDvojice.TabIndex = 3;
            this.chbPouzeChybDvojice.Text = "pouze chybějící dvojice";
            this.toolTip.SetToolTipTitle(this.chbPouzeChybDvojice, "");
            this.chbPouzeChybDvojice.UseVisualStyleBackColor = true;
            this.chbPouzeChybDvojice.CheckedChanged += new System.EventHandler(this.chbPouzeChybDvojice_CheckedChanged);
            // 
            // ImportODIS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 470);
            this.Controls.Add(this.wizardControl1);
            this.Name = "ImportODIS";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Import cenové soustavy ODIS";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wpVolbaDZ.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.asPanelDatZakl.ResumeLayout(false);
            this.asPanelDatZakl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNazev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZnacka)).EndInit();
            this.gbVyberDZ.ResumeLayout(false);
            this.wpParovani.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fgMJ)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
