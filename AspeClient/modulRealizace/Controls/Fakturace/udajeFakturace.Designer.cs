namespace AspeClient.modulRealizace.Controls.Fakturace
{
    partial class udajeFakturace
    {
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.modulRealizace.Controls.Fakturace.udajeFakturace));
            this.dt_vystaveni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tb_znacka = new C1.Win.C1Input.C1TextBox();
            this.tb_rok = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tb_fak_obd = new C1.Win.C1Input.C1TextBox();
            this.dt_odeslani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dt_zdan_obd = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dt_splatnost = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cb_mesic = new System.Windows.Forms.ComboBox();
            this.btnPoznamka = new AspeClient.Rozpocet.ucUdaje.PR.buttonSTeckou(this.components);
            this.checkBoxKonecnaFaktura = new System.Windows.Forms.CheckBox();
            this.tBCZCPA = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cBTypDph = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cBTypFa = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cb_typ_zadani = new System.Windows.Forms.ComboBox();
            this.link = new System.Windows.Forms.LinkLabel();
            this.lblDokument = new System.Windows.Forms.Label();
            this.tbID = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblID = new System.Windows.Forms.Label();
            this.cBsazbaDPH = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.chBZapocitatelna = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.c1DateDatumSmlouvyObj = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.c1DateDatumSmlouvy = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dt_zaplaceno = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label29 = new System.Windows.Forms.Label();
            this.tb_doklad = new C1.Win.C1Input.C1TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tb_isprofin = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblBU = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tb_smlouva = new C1.Win.C1Input.C1TextBox();
            this.tb_za_objednatele = new C1.Win.C1Input.C1TextBox();
            this.tb_k_zakazka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.button13 = new System.Windows.Forms.Button();
            this.label50 = new System.Windows.Forms.Label();
            this.ucLookUpSmlouvaVELNEVIO = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.dropDownPanel5 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel6 = new System.Windows.Forms.Panel();
            this.c1TBSpravceFa77 = new C1.Win.C1Input.C1TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.c1TextBox40 = new C1.Win.C1Input.C1TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.c1TextBox39 = new C1.Win.C1Input.C1TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.c1TextBox38 = new C1.Win.C1Input.C1TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.c1TextBox37 = new C1.Win.C1Input.C1TextBox();
            this.c1TextBox36 = new C1.Win.C1Input.C1TextBox();
            this.vypocetFakturace1 = new VypocetFakturace();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label56 = new System.Windows.Forms.Label();
            this.dt_zprava = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tbk_investorPravy = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.cBFaze = new System.Windows.Forms.ComboBox();
            this.chBNEzaokrouhlovatDPH = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.aspeDateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tb_k_investor1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.aspeTextBox15 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tBVarSymbol1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.ucAutoLookUpTextBox3 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.lblSS = new System.Windows.Forms.Label();
            this.lblIBAN = new System.Windows.Forms.Label();
            this.lblBICSWIFT = new System.Windows.Forms.Label();
            this.lblKS = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.aspeTextBox14 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox13 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox12 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox11 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.dropDownPanel8 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel8 = new System.Windows.Forms.Panel();
            this.aspeTextBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.aspeTextBox9 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox10 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox8 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspeTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.FazeTELDAREL = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelHorni = new System.Windows.Forms.Panel();
            this.chbVRN = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label48 = new System.Windows.Forms.Label();
            this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dropDownPolozky = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.button5 = new System.Windows.Forms.Button();
            this.vypocetFakturace2 = new VypocetFakturace();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel6 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel11 = new System.Windows.Forms.Panel();
            this.c1TextBox12 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.textBox4 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.button10 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.button9 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.panel10 = new System.Windows.Forms.Panel();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tbCDS = new System.Windows.Forms.TabPage();
            this.button2 = new AspeClient.modulRealizace.Controls.Fakturace.UdajeTORLADOR_CDS();
            this.tabRozpis = new System.Windows.Forms.TabPage();
            this.asPanelRozpisPodleZdroju = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.label55 = new System.Windows.Forms.Label();
            this.c1ExTextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tbZbyvaSmlouva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.tbCelkemZaSmlouvu = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.aspeTextBox16 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.l8 = new System.Windows.Forms.Label();
            this.rozpis_zd_lbl = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1FlexGrid3 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.data1 = new AspeClient.modulRealizace.HeliosWS.Data();
            this.label57 = new System.Windows.Forms.Label();
            this.c1ExTextBox2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_vystaveni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_znacka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_fak_obd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_odeslani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_zdan_obd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_splatnost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvyObj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_zaplaceno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_doklad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_smlouva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_za_objednatele)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.dropDownPanel5.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBSpravceFa77)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox40)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox39)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox38)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox37)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox36)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dt_zprava)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aspeDateTimePicker1)).BeginInit();
            this.dropDownPanel3.SuspendLayout();
            this.panel12.SuspendLayout();
            this.dropDownPanel8.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelHorni.SuspendLayout();
            this.dropDownPolozky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.dropDownPanel6.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox12)).BeginInit();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.tbCDS.SuspendLayout();
            this.tabRozpis.SuspendLayout();
            this.asPanelRozpisPodleZdroju.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZbyvaSmlouva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCelkemZaSmlouvu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aspeTextBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rozpis_zd_lbl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // dt_vystaveni
            // 
            this.dt_vystaveni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_vystaveni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_vystaveni.Checked = true;
            this.dt_vystaveni.CustomFormat = null;
            resources.ApplyResources(this.dt_vystaveni, "dt_vystaveni");
            this.dt_vystaveni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dt_vystaveni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dt_vystaveni.Name = "dt_vystaveni";
            this.dt_vystaveni.NullValue = " ";
            this.dt_vystaveni.PovinnePole = false;
            this.dt_vystaveni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dt_vystaveni, ((bool)(resources.GetObject("dt_vystaveni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dt_vystaveni, resources.GetString("dt_vystaveni.ToolTipTitle"));
            this.dt_vystaveni.Value = new System.DateTime(2018, 1, 24, 15, 13, 40, 546);
            this.dt_vystaveni.ValueChanged += new System.EventHandler(this.tbChanged);
            // 
            // tb_znacka
            // 
            resources.ApplyResources(this.tb_znacka, "tb_znacka");
            this.tb_znacka.Name = "tb_znacka";
            this.helpProvider.SetShowHelp(this.tb_znacka, ((bool)(resources.GetObject("tb_znacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tb_znacka, resources.GetString("tb_znacka.ToolTipTitle"));
            this.tb_znacka.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // tb_rok
            // 
            this.tb_rok.AcceptsTab = false;
            this.tb_rok.AllowDbNull = true;
            this.tb_rok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_rok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_rok.CaseSensitive = false;
            this.tb_rok.CopyWithLiterals = true;
            this.tb_rok.Culture = 0;
            this.tb_rok.CurrentTimeZone = true;
            this.tb_rok.CustomFormat = "";
            this.tb_rok.DataSource = null;
            this.tb_rok.DataType = typeof(string);
            this.tb_rok.DateTimeInput = false;
            this.tb_rok.EditMask = null;
            this.tb_rok.EmptyAsNull = false;
            resources.ApplyResources(this.tb_rok, "tb_rok");
            this.tb_rok.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tb_rok.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.tb_rok.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tb_rok.MaxLength = 4;
            this.tb_rok.Multiline = false;
            this.tb_rok.Name = "tb_rok";
            this.tb_rok.NullText = "";
            this.tb_rok.PasswordChar = '\0';
            this.tb_rok.PovinnePole = false;
            this.tb_rok.ReadOnly = false;
            this.tb_rok.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tb_rok, ((bool)(resources.GetObject("tb_rok.ShowHelp"))));
            this.tb_rok.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tb_rok, resources.GetString("tb_rok.ToolTipTitle"));
            this.tb_rok.TrimEnd = true;
            this.tb_rok.TrimStart = false;
            this.tb_rok.UserCultureOverride = true;
            this.tb_rok.Value = "";
            this.tb_rok.WordWrap = true;
            this.tb_rok.TextChanged += new System.EventHandler(this.tb_Obdobi_Changed);
            this.tb_rok.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_rok_KeyPress);
            this.tb_rok.Validating += new System.ComponentModel.CancelEventHandler(this.tb_rok_Validating);
            // 
            // c1TextBox1
            // 
            this.c1TextBox1.AcceptsTab = false;
            this.c1TextBox1.AllowDbNull = true;
            this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.CaseSensitive = false;
            this.c1TextBox1.CopyWithLiterals = true;
            this.c1TextBox1.Culture = 0;
            this.c1TextBox1.CurrentTimeZone = true;
            this.c1TextBox1.CustomFormat = "";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(string);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.PovinnePole = false;
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = "";
            this.c1TextBox1.WordWrap = true;
            this.c1TextBox1.ValueChanged += new System.EventHandler(this.tbChanged);
            this.c1TextBox1.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // tb_fak_obd
            // 
            resources.ApplyResources(this.tb_fak_obd, "tb_fak_obd");
            this.tb_fak_obd.Name = "tb_fak_obd";
            this.helpProvider.SetShowHelp(this.tb_fak_obd, ((bool)(resources.GetObject("tb_fak_obd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tb_fak_obd, resources.GetString("tb_fak_obd.ToolTipTitle"));
            this.tb_fak_obd.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // dt_odeslani
            // 
            this.dt_odeslani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_odeslani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_odeslani.Checked = true;
            this.dt_odeslani.CustomFormat = null;
            resources.ApplyResources(this.dt_odeslani, "dt_odeslani");
            this.dt_odeslani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dt_odeslani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dt_odeslani.Name = "dt_odeslani";
            this.dt_odeslani.NullValue = " ";
            this.dt_odeslani.PovinnePole = false;
            this.dt_odeslani.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dt_odeslani, ((bool)(resources.GetObject("dt_odeslani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dt_odeslani, resources.GetString("dt_odeslani.ToolTipTitle"));
            this.dt_odeslani.Value = new System.DateTime(2018, 1, 24, 15, 13, 40, 744);
            this.dt_odeslani.ValueChanged += new System.EventHandler(this.tbChanged);
            // 
            // dt_zdan_obd
            // 
            this.dt_zdan_obd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_zdan_obd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_zdan_obd.Checked = true;
            this.dt_zdan_obd.CustomFormat = null;
            resources.ApplyResources(this.dt_zdan_obd, "dt_zdan_obd");
            this.dt_zdan_obd.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dt_zdan_obd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dt_zdan_obd.Name = "dt_zdan_obd";
            this.dt_zdan_obd.NullValue = " ";
            this.dt_zdan_obd.PovinnePole = false;
            this.dt_zdan_obd.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dt_zdan_obd, ((bool)(resources.GetObject("dt_zdan_obd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dt_zdan_obd, resources.GetString("dt_zdan_obd.ToolTipTitle"));
            this.dt_zdan_obd.Value = new System.DateTime(2018, 1, 24, 15, 13, 40, 765);
            this.dt_zdan_obd.ValueChanged += new System.EventHandler(this.tbChanged);
            // 
            // dt_splatnost
            // 
            this.dt_splatnost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_splatnost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_splatnost.Checked = true;
            this.dt_splatnost.CustomFormat = null;
            resources.ApplyResources(this.dt_splatnost, "dt_splatnost");
            this.dt_splatnost.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dt_splatnost.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dt_splatnost.Name = "dt_splatnost";
            this.dt_splatnost.NullValue = " ";
            this.dt_splatnost.PovinnePole = false;
            this.dt_splatnost.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dt_splatnost, ((bool)(resources.GetObject("dt_splatnost.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dt_splatnost, resources.GetString("dt_splatnost.ToolTipTitle"));
            this.dt_splatnost.Value = new System.DateTime(2018, 1, 24, 15, 13, 40, 788);
            this.dt_splatnost.ValueChanged += new System.EventHandler(this.tbChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // cb_mesic
            // 
            this.cb_mesic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cb_mesic, "cb_mesic");
            this.cb_mesic.Items.AddRange(new object[] {
            resources.GetString("cb_mesic.Items"),
            resources.GetString("cb_mesic.Items1"),
            resources.GetString("cb_mesic.Items2"),
            resources.GetString("cb_mesic.Items3"),
            resources.GetString("cb_mesic.Items4"),
            resources.GetString("cb_mesic.Items5"),
            resources.GetString("cb_mesic.Items6"),
            resources.GetString("cb_mesic.Items7"),
            resources.GetString("cb_mesic.Items8"),
            resources.GetString("cb_mesic.Items9"),
            resources.GetString("cb_mesic.Items10"),
            resources.GetString("cb_mesic.Items11")});
            this.cb_mesic.Name = "cb_mesic";
            this.helpProvider.SetShowHelp(this.cb_mesic, ((bool)(resources.GetObject("cb_mesic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cb_mesic, resources.GetString("cb_mesic.ToolTipTitle"));
            this.cb_mesic.SelectedIndexChanged += new System.EventHandler(this.tb_Obdobi_Changed);
            // 
            // btnPoznamka
            // 
            this.btnPoznamka.EmptyORFull = true;
            resources.ApplyResources(this.btnPoznamka, "btnPoznamka");
            this.btnPoznamka.Name = "btnPoznamka";
            this.helpProvider.SetShowHelp(this.btnPoznamka, ((bool)(resources.GetObject("btnPoznamka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnPoznamka, resources.GetString("btnPoznamka.ToolTipTitle"));
            this.btnPoznamka.UseVisualStyleBackColor = true;
            this.btnPoznamka.Click += new System.EventHandler(this.btnPoznamka_Click);
            // 
            // checkBoxKonecnaFaktura
            // 
            resources.ApplyResources(this.checkBoxKonecnaFaktura, "checkBoxKonecnaFaktura");
            this.checkBoxKonecnaFaktura.Name = "checkBoxKonecnaFaktura";
            this.helpProvider.SetShowHelp(this.checkBoxKonecnaFaktura, ((bool)(resources.GetObject("checkBoxKonecnaFaktura.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxKonecnaFaktura, resources.GetString("checkBoxKonecnaFaktura.ToolTipTitle"));
            this.checkBoxKonecnaFaktura.UseVisualStyleBackColor = true;
            this.checkBoxKonecnaFaktura.CheckedChanged += new System.EventHandler(this.checkBoxKonecnaFaktura_CheckedChanged);
            // 
            // tBCZCPA
            // 
            this.tBCZCPA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBCZCPA.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBCZCPA.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBCZCPA.EmptyORFull = true;
            resources.ApplyResources(this.tBCZCPA, "tBCZCPA");
            this.tBCZCPA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBCZCPA.MaxLength = 32767;
            this.tBCZCPA.Multiline = false;
            this.tBCZCPA.Name = "tBCZCPA";
            this.tBCZCPA.PasswordChar = '\0';
            this.tBCZCPA.PovinnePole = false;
            this.tBCZCPA.ReadOnly = false;
            this.tBCZCPA.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tBCZCPA, ((bool)(resources.GetObject("tBCZCPA.ShowHelp"))));
            this.tBCZCPA.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBCZCPA.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tBCZCPA, resources.GetString("tBCZCPA.ToolTipTitle"));
            this.tBCZCPA.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this.helpProvider.SetShowHelp(this.label33, ((bool)(resources.GetObject("label33.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label33, resources.GetString("label33.ToolTipTitle"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // cBTypDph
            // 
            this.cBTypDph.FormattingEnabled = true;
            this.cBTypDph.Items.AddRange(new object[] {
            resources.GetString("cBTypDph.Items"),
            resources.GetString("cBTypDph.Items1"),
            resources.GetString("cBTypDph.Items2")});
            resources.ApplyResources(this.cBTypDph, "cBTypDph");
            this.cBTypDph.Name = "cBTypDph";
            this.helpProvider.SetShowHelp(this.cBTypDph, ((bool)(resources.GetObject("cBTypDph.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBTypDph, resources.GetString("cBTypDph.ToolTipTitle"));
            this.cBTypDph.SelectedIndexChanged += new System.EventHandler(this.cBTypDph_SelectedIndexChanged);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            this.helpProvider.SetShowHelp(this.label32, ((bool)(resources.GetObject("label32.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label32, resources.GetString("label32.ToolTipTitle"));
            // 
            // cBTypFa
            // 
            this.cBTypFa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBTypFa.FormattingEnabled = true;
            this.cBTypFa.Items.AddRange(new object[] {
            resources.GetString("cBTypFa.Items"),
            resources.GetString("cBTypFa.Items1"),
            resources.GetString("cBTypFa.Items2")});
            resources.ApplyResources(this.cBTypFa, "cBTypFa");
            this.cBTypFa.Name = "cBTypFa";
            this.helpProvider.SetShowHelp(this.cBTypFa, ((bool)(resources.GetObject("cBTypFa.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBTypFa, resources.GetString("cBTypFa.ToolTipTitle"));
            this.cBTypFa.SelectedIndexChanged += new System.EventHandler(this.cBTypFa_SelectedIndexChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // cb_typ_zadani
            // 
            this.cb_typ_zadani.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cb_typ_zadani, "cb_typ_zadani");
            this.cb_typ_zadani.Items.AddRange(new object[] {
            resources.GetString("cb_typ_zadani.Items"),
            resources.GetString("cb_typ_zadani.Items1")});
            this.cb_typ_zadani.Name = "cb_typ_zadani";
            this.helpProvider.SetShowHelp(this.cb_typ_zadani, ((bool)(resources.GetObject("cb_typ_zadani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cb_typ_zadani, resources.GetString("cb_typ_zadani.ToolTipTitle"));
            this.cb_typ_zadani.SelectedIndexChanged += new System.EventHandler(this.cb_typ_zadani_SelectedIndexChanged_1);
            // 
            // link
            // 
            resources.ApplyResources(this.link, "link");
            this.link.Name = "link";
            this.helpProvider.SetShowHelp(this.link, ((bool)(resources.GetObject("link.ShowHelp"))));
            this.link.TabStop = true;
            this.toolTip.SetToolTipTitle(this.link, resources.GetString("link.ToolTipTitle"));
            this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblDokument
            // 
            resources.ApplyResources(this.lblDokument, "lblDokument");
            this.lblDokument.Name = "lblDokument";
            this.helpProvider.SetShowHelp(this.lblDokument, ((bool)(resources.GetObject("lblDokument.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblDokument, resources.GetString("lblDokument.ToolTipTitle"));
            // 
            // tbID
            // 
            this.tbID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbID.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbID.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbID.EmptyORFull = true;
            resources.ApplyResources(this.tbID, "tbID");
            this.tbID.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbID.MaxLength = 20;
            this.tbID.Multiline = false;
            this.tbID.Name = "tbID";
            this.tbID.PasswordChar = '\0';
            this.tbID.PovinnePole = false;
            this.tbID.ReadOnly = false;
            this.tbID.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbID, ((bool)(resources.GetObject("tbID.ShowHelp"))));
            this.tbID.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbID.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbID, resources.GetString("tbID.ToolTipTitle"));
            this.tbID.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // lblID
            // 
            resources.ApplyResources(this.lblID, "lblID");
            this.lblID.Name = "lblID";
            this.helpProvider.SetShowHelp(this.lblID, ((bool)(resources.GetObject("lblID.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblID, resources.GetString("lblID.ToolTipTitle"));
            // 
            // cBsazbaDPH
            // 
            this.cBsazbaDPH.FormattingEnabled = true;
            resources.ApplyResources(this.cBsazbaDPH, "cBsazbaDPH");
            this.cBsazbaDPH.Name = "cBsazbaDPH";
            this.helpProvider.SetShowHelp(this.cBsazbaDPH, ((bool)(resources.GetObject("cBsazbaDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBsazbaDPH, resources.GetString("cBsazbaDPH.ToolTipTitle"));
            this.cBsazbaDPH.SelectedIndexChanged += new System.EventHandler(this.tb_Obdobi_Changed);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.helpProvider.SetShowHelp(this.label31, ((bool)(resources.GetObject("label31.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label31, resources.GetString("label31.ToolTipTitle"));
            // 
            // chBZapocitatelna
            // 
            this.chBZapocitatelna.BigSquare = true;
            resources.ApplyResources(this.chBZapocitatelna, "chBZapocitatelna");
            this.chBZapocitatelna.Name = "chBZapocitatelna";
            this.helpProvider.SetShowHelp(this.chBZapocitatelna, ((bool)(resources.GetObject("chBZapocitatelna.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBZapocitatelna, resources.GetString("chBZapocitatelna.ToolTipTitle"));
            this.chBZapocitatelna.CheckedChanged += new System.EventHandler(this.tbChanged);
            // 
            // c1DateDatumSmlouvyObj
            // 
            this.c1DateDatumSmlouvyObj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvyObj.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvyObj.Checked = true;
            this.c1DateDatumSmlouvyObj.CustomFormat = null;
            resources.ApplyResources(this.c1DateDatumSmlouvyObj, "c1DateDatumSmlouvyObj");
            this.c1DateDatumSmlouvyObj.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateDatumSmlouvyObj.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateDatumSmlouvyObj.Name = "c1DateDatumSmlouvyObj";
            this.c1DateDatumSmlouvyObj.NullValue = " ";
            this.c1DateDatumSmlouvyObj.PovinnePole = false;
            this.c1DateDatumSmlouvyObj.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateDatumSmlouvyObj, ((bool)(resources.GetObject("c1DateDatumSmlouvyObj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateDatumSmlouvyObj, resources.GetString("c1DateDatumSmlouvyObj.ToolTipTitle"));
            this.c1DateDatumSmlouvyObj.Value = new System.DateTime(2018, 1, 24, 15, 13, 41, 24);
            this.c1DateDatumSmlouvyObj.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // c1DateDatumSmlouvy
            // 
            this.c1DateDatumSmlouvy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateDatumSmlouvy.Checked = true;
            this.c1DateDatumSmlouvy.CustomFormat = null;
            resources.ApplyResources(this.c1DateDatumSmlouvy, "c1DateDatumSmlouvy");
            this.c1DateDatumSmlouvy.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateDatumSmlouvy.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateDatumSmlouvy.Name = "c1DateDatumSmlouvy";
            this.c1DateDatumSmlouvy.NullValue = " ";
            this.c1DateDatumSmlouvy.PovinnePole = false;
            this.c1DateDatumSmlouvy.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateDatumSmlouvy, ((bool)(resources.GetObject("c1DateDatumSmlouvy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateDatumSmlouvy, resources.GetString("c1DateDatumSmlouvy.ToolTipTitle"));
            this.c1DateDatumSmlouvy.Value = new System.DateTime(2018, 1, 24, 15, 13, 41, 82);
            this.c1DateDatumSmlouvy.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // dt_zaplaceno
            // 
            this.dt_zaplaceno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_zaplaceno.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_zaplaceno.Checked = true;
            this.dt_zaplaceno.CustomFormat = null;
            resources.ApplyResources(this.dt_zaplaceno, "dt_zaplaceno");
            this.dt_zaplaceno.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dt_zaplaceno.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dt_zaplaceno.Name = "dt_zaplaceno";
            this.dt_zaplaceno.NullValue = " ";
            this.dt_zaplaceno.PovinnePole = false;
            this.dt_zaplaceno.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dt_zaplaceno, ((bool)(resources.GetObject("dt_zaplaceno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dt_zaplaceno, resources.GetString("dt_zaplaceno.ToolTipTitle"));
            this.dt_zaplaceno.Value = new System.DateTime(2018, 1, 24, 15, 13, 41, 98);
            this.dt_zaplaceno.ValueChanged += new System.EventHandler(this.tbChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this.helpProvider.SetShowHelp(this.label29, ((bool)(resources.GetObject("label29.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label29, resources.GetString("label29.ToolTipTitle"));
            // 
            // tb_doklad
            // 
            resources.ApplyResources(this.tb_doklad, "tb_doklad");
            this.tb_doklad.Name = "tb_doklad";
            this.helpProvider.SetShowHelp(this.tb_doklad, ((bool)(resources.GetObject("tb_doklad.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tb_doklad, resources.GetString("tb_doklad.ToolTipTitle"));
            this.tb_doklad.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.helpProvider.SetShowHelp(this.label23, ((bool)(resources.GetObject("label23.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label23, resources.GetString("label23.ToolTipTitle"));
            // 
            // tb_isprofin
            // 
            this.tb_isprofin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_isprofin.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_isprofin.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tb_isprofin.EmptyORFull = true;
            resources.ApplyResources(this.tb_isprofin, "tb_isprofin");
            this.tb_isprofin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tb_isprofin.MaxLength = 10;
            this.tb_isprofin.Multiline = false;
            this.tb_isprofin.Name = "tb_isprofin";
            this.tb_isprofin.PasswordChar = '\0';
            this.tb_isprofin.PovinnePole = false;
            this.tb_isprofin.ReadOnly = false;
            this.tb_isprofin.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tb_isprofin, ((bool)(resources.GetObject("tb_isprofin.ShowHelp"))));
            this.tb_isprofin.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_isprofin.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tb_isprofin, resources.GetString("tb_isprofin.ToolTipTitle"));
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            this.helpProvider.SetShowHelp(this.label22, ((bool)(resources.GetObject("label22.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label22, resources.GetString("label22.ToolTipTitle"));
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // lblBU
            // 
            resources.ApplyResources(this.lblBU, "lblBU");
            this.lblBU.Name = "lblBU";
            this.helpProvider.SetShowHelp(this.lblBU, ((bool)(resources.GetObject("lblBU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblBU, resources.GetString("lblBU.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // textBox7
            // 
            this.textBox7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox7.EmptyORFull = true;
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox7.MaxLength = 32767;
            this.textBox7.Multiline = false;
            this.textBox7.Name = "textBox7";
            this.textBox7.PasswordChar = '\0';
            this.textBox7.PovinnePole = false;
            this.textBox7.ReadOnly = true;
            this.textBox7.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox7, ((bool)(resources.GetObject("textBox7.ShowHelp"))));
            this.textBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox7.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox7, resources.GetString("textBox7.ToolTipTitle"));
            this.textBox7.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // textBox6
            // 
            this.textBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox6.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox6.EmptyORFull = true;
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox6.MaxLength = 32767;
            this.textBox6.Multiline = false;
            this.textBox6.Name = "textBox6";
            this.textBox6.PasswordChar = '\0';
            this.textBox6.PovinnePole = false;
            this.textBox6.ReadOnly = true;
            this.textBox6.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox6, ((bool)(resources.GetObject("textBox6.ShowHelp"))));
            this.textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox6.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox6, resources.GetString("textBox6.ToolTipTitle"));
            this.textBox6.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            // 
            // textBox5
            // 
            this.textBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox5.EmptyORFull = true;
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox5.MaxLength = 32767;
            this.textBox5.Multiline = false;
            this.textBox5.Name = "textBox5";
            this.textBox5.PasswordChar = '\0';
            this.textBox5.PovinnePole = false;
            this.textBox5.ReadOnly = true;
            this.textBox5.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox5, ((bool)(resources.GetObject("textBox5.ShowHelp"))));
            this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox5.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox5, resources.GetString("textBox5.ToolTipTitle"));
            this.textBox5.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // tb_smlouva
            // 
            resources.ApplyResources(this.tb_smlouva, "tb_smlouva");
            this.tb_smlouva.Name = "tb_smlouva";
            this.helpProvider.SetShowHelp(this.tb_smlouva, ((bool)(resources.GetObject("tb_smlouva.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tb_smlouva, resources.GetString("tb_smlouva.ToolTipTitle"));
            this.tb_smlouva.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // tb_za_objednatele
            // 
            resources.ApplyResources(this.tb_za_objednatele, "tb_za_objednatele");
            this.tb_za_objednatele.Name = "tb_za_objednatele";
            this.helpProvider.SetShowHelp(this.tb_za_objednatele, ((bool)(resources.GetObject("tb_za_objednatele.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tb_za_objednatele, resources.GetString("tb_za_objednatele.ToolTipTitle"));
            this.tb_za_objednatele.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // tb_k_zakazka
            // 
            this.tb_k_zakazka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_k_zakazka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_k_zakazka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tb_k_zakazka.EmptyORFull = true;
            resources.ApplyResources(this.tb_k_zakazka, "tb_k_zakazka");
            this.tb_k_zakazka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tb_k_zakazka.MaxLength = 32767;
            this.tb_k_zakazka.Multiline = false;
            this.tb_k_zakazka.Name = "tb_k_zakazka";
            this.tb_k_zakazka.PasswordChar = '\0';
            this.tb_k_zakazka.PovinnePole = false;
            this.tb_k_zakazka.ReadOnly = true;
            this.tb_k_zakazka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tb_k_zakazka, ((bool)(resources.GetObject("tb_k_zakazka.ShowHelp"))));
            this.tb_k_zakazka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_k_zakazka.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tb_k_zakazka, resources.GetString("tb_k_zakazka.ToolTipTitle"));
            this.tb_k_zakazka.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tbCDS);
            this.tabControl1.Controls.Add(this.tabRozpis);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.HotTrack = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectionChanging);
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_SelectionChanging);
            this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.tableLayoutPanel4);
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            this.tabPage1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.dropDownPanel1, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.panel5, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.dropDownPanel5, 1, 5);
            this.tableLayoutPanel4.Controls.Add(this.vypocetFakturace1, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.aspeDescriptionDDP1, 2, 4);
            this.tableLayoutPanel4.Controls.Add(this.dropDownPanel3, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.dropDownPanel8, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel4, resources.GetString("tableLayoutPanel4.ToolTipTitle"));
            this.tableLayoutPanel4.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.tableLayoutPanel4.SetColumnSpan(this.dropDownPanel1, 2);
            this.dropDownPanel1.Controls.Add(this.button13);
            this.dropDownPanel1.Controls.Add(this.label50);
            this.dropDownPanel1.Controls.Add(this.ucLookUpSmlouvaVELNEVIO);
            this.dropDownPanel1.Controls.Add(this.c1DateDatumSmlouvy);
            this.dropDownPanel1.Controls.Add(this.tb_smlouva);
            this.dropDownPanel1.Controls.Add(this.label14);
            this.dropDownPanel1.Controls.Add(this.label13);
            this.dropDownPanel1.Controls.Add(this.tb_za_objednatele);
            this.dropDownPanel1.Controls.Add(this.c1DateDatumSmlouvyObj);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ExpandedHeight = 96;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // button13
            // 
            this.button13.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.button13, "button13");
            this.button13.Name = "button13";
            this.helpProvider.SetShowHelp(this.button13, ((bool)(resources.GetObject("button13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button13, resources.GetString("button13.ToolTipTitle"));
            this.button13.UseVisualStyleBackColor = false;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            this.helpProvider.SetShowHelp(this.label50, ((bool)(resources.GetObject("label50.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label50, resources.GetString("label50.ToolTipTitle"));
            // 
            // ucLookUpSmlouvaVELNEVIO
            // 
            this.ucLookUpSmlouvaVELNEVIO.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucLookUpSmlouvaVELNEVIO.ExpressionFilter = null;
            this.ucLookUpSmlouvaVELNEVIO.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucLookUpSmlouvaVELNEVIO, "ucLookUpSmlouvaVELNEVIO");
            this.ucLookUpSmlouvaVELNEVIO.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucLookUpSmlouvaVELNEVIO.Name = "ucLookUpSmlouvaVELNEVIO";
            this.ucLookUpSmlouvaVELNEVIO.ReadOnly = false;
            this.ucLookUpSmlouvaVELNEVIO.SecondTextBoxVisible = true;
            this.ucLookUpSmlouvaVELNEVIO.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucLookUpSmlouvaVELNEVIO, ((bool)(resources.GetObject("ucLookUpSmlouvaVELNEVIO.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucLookUpSmlouvaVELNEVIO, resources.GetString("ucLookUpSmlouvaVELNEVIO.ToolTipTitle"));
            this.ucLookUpSmlouvaVELNEVIO.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Smlouva;
            this.ucLookUpSmlouvaVELNEVIO.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucLookUpSmlouvaVELNEVIO_OnThreeDotButtonClick);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tb_k_zakazka);
            this.panel5.Controls.Add(this.button1);
            this.panel5.Controls.Add(this.btnPoznamka);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.label33);
            this.panel5.Controls.Add(this.link);
            this.panel5.Controls.Add(this.checkBoxKonecnaFaktura);
            this.panel5.Controls.Add(this.lblDokument);
            this.panel5.Controls.Add(this.cb_mesic);
            this.panel5.Controls.Add(this.label11);
            this.panel5.Controls.Add(this.label10);
            this.panel5.Controls.Add(this.tb_rok);
            this.panel5.Controls.Add(this.textBox7);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // dropDownPanel5
            // 
            this.dropDownPanel5.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ActionIcon")));
            this.tableLayoutPanel4.SetColumnSpan(this.dropDownPanel5, 2);
            this.dropDownPanel5.Controls.Add(this.panel6);
            resources.ApplyResources(this.dropDownPanel5, "dropDownPanel5");
            this.dropDownPanel5.ExpandedHeight = 97;
            this.dropDownPanel5.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ExpandIcon")));
            this.dropDownPanel5.Name = "dropDownPanel5";
            this.helpProvider.SetShowHelp(this.dropDownPanel5, ((bool)(resources.GetObject("dropDownPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel5, resources.GetString("dropDownPanel5.ToolTipTitle"));
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.c1TBSpravceFa77);
            this.panel6.Controls.Add(this.label28);
            this.panel6.Controls.Add(this.label34);
            this.panel6.Controls.Add(this.label24);
            this.panel6.Controls.Add(this.c1TextBox40);
            this.panel6.Controls.Add(this.label25);
            this.panel6.Controls.Add(this.c1TextBox39);
            this.panel6.Controls.Add(this.label26);
            this.panel6.Controls.Add(this.c1TextBox38);
            this.panel6.Controls.Add(this.label27);
            this.panel6.Controls.Add(this.c1TextBox37);
            this.panel6.Controls.Add(this.c1TextBox36);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // c1TBSpravceFa77
            // 
            resources.ApplyResources(this.c1TBSpravceFa77, "c1TBSpravceFa77");
            this.c1TBSpravceFa77.Name = "c1TBSpravceFa77";
            this.helpProvider.SetShowHelp(this.c1TBSpravceFa77, ((bool)(resources.GetObject("c1TBSpravceFa77.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1TBSpravceFa77, resources.GetString("c1TBSpravceFa77.ToolTipTitle"));
            this.c1TBSpravceFa77.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.helpProvider.SetShowHelp(this.label28, ((bool)(resources.GetObject("label28.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label28, resources.GetString("label28.ToolTipTitle"));
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            this.helpProvider.SetShowHelp(this.label34, ((bool)(resources.GetObject("label34.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label34, resources.GetString("label34.ToolTipTitle"));
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            this.helpProvider.SetShowHelp(this.label24, ((bool)(resources.GetObject("label24.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label24, resources.GetString("label24.ToolTipTitle"));
            // 
            // c1TextBox40
            // 
            resources.ApplyResources(this.c1TextBox40, "c1TextBox40");
            this.c1TextBox40.Name = "c1TextBox40";
            this.helpProvider.SetShowHelp(this.c1TextBox40, ((bool)(resources.GetObject("c1TextBox40.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1TextBox40, resources.GetString("c1TextBox40.ToolTipTitle"));
            this.c1TextBox40.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.helpProvider.SetShowHelp(this.label25, ((bool)(resources.GetObject("label25.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label25, resources.GetString("label25.ToolTipTitle"));
            // 
            // c1TextBox39
            // 
            resources.ApplyResources(this.c1TextBox39, "c1TextBox39");
            this.c1TextBox39.Name = "c1TextBox39";
            this.helpProvider.SetShowHelp(this.c1TextBox39, ((bool)(resources.GetObject("c1TextBox39.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1TextBox39, resources.GetString("c1TextBox39.ToolTipTitle"));
            this.c1TextBox39.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            this.helpProvider.SetShowHelp(this.label26, ((bool)(resources.GetObject("label26.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label26, resources.GetString("label26.ToolTipTitle"));
            // 
            // c1TextBox38
            // 
            resources.ApplyResources(this.c1TextBox38, "c1TextBox38");
            this.c1TextBox38.Name = "c1TextBox38";
            this.helpProvider.SetShowHelp(this.c1TextBox38, ((bool)(resources.GetObject("c1TextBox38.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1TextBox38, resources.GetString("c1TextBox38.ToolTipTitle"));
            this.c1TextBox38.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
            // 
            // c1TextBox37
            // 
            resources.ApplyResources(this.c1TextBox37, "c1TextBox37");
            this.c1TextBox37.Name = "c1TextBox37";
            this.helpProvider.SetShowHelp(this.c1TextBox37, ((bool)(resources.GetObject("c1TextBox37.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1TextBox37, resources.GetString("c1TextBox37.ToolTipTitle"));
            this.c1TextBox37.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // c1TextBox36
            // 
            resources.ApplyResources(this.c1TextBox36, "c1TextBox36");
            this.c1TextBox36.Name = "c1TextBox36";
            this.helpProvider.SetShowHelp(this.c1TextBox36, ((bool)(resources.GetObject("c1TextBox36.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1TextBox36, resources.GetString("c1TextBox36.ToolTipTitle"));
            this.c1TextBox36.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // vypocetFakturace1
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.vypocetFakturace1, 2);
            this.vypocetFakturace1.dcZaklad1 = new decimal(new int[] {
            0,
            0,
            0,
            0});
            resources.ApplyResources(this.vypocetFakturace1, "vypocetFakturace1");
            this.vypocetFakturace1.Name = "vypocetFakturace1";
            this.vypocetFakturace1.NastavVisibleNeprepocitavat = false;
            this.helpProvider.SetShowHelp(this.vypocetFakturace1, ((bool)(resources.GetObject("vypocetFakturace1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vypocetFakturace1, resources.GetString("vypocetFakturace1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.tb_isprofin);
            this.panel1.Controls.Add(this.label56);
            this.panel1.Controls.Add(this.dt_zprava);
            this.panel1.Controls.Add(this.tbk_investorPravy);
            this.panel1.Controls.Add(this.cBFaze);
            this.panel1.Controls.Add(this.chBNEzaokrouhlovatDPH);
            this.panel1.Controls.Add(this.label47);
            this.panel1.Controls.Add(this.label45);
            this.panel1.Controls.Add(this.aspeDateTimePicker1);
            this.panel1.Controls.Add(this.tBCZCPA);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cBsazbaDPH);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.tb_k_investor1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.dt_vystaveni);
            this.panel1.Controls.Add(this.tbID);
            this.panel1.Controls.Add(this.lblID);
            this.panel1.Controls.Add(this.chBZapocitatelna);
            this.panel1.Controls.Add(this.dt_splatnost);
            this.panel1.Controls.Add(this.cBTypDph);
            this.panel1.Controls.Add(this.dt_zdan_obd);
            this.panel1.Controls.Add(this.dt_odeslani);
            this.panel1.Controls.Add(this.c1TextBox1);
            this.panel1.Controls.Add(this.dt_zaplaceno);
            this.panel1.Controls.Add(this.cBTypFa);
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.tb_znacka);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.tb_doklad);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.cb_typ_zadani);
            this.panel1.Controls.Add(this.tb_fak_obd);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label8);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            this.panel1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            this.helpProvider.SetShowHelp(this.label56, ((bool)(resources.GetObject("label56.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label56, resources.GetString("label56.ToolTipTitle"));
            // 
            // dt_zprava
            // 
            this.dt_zprava.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_zprava.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dt_zprava.Checked = true;
            this.dt_zprava.CustomFormat = "MM.yyyy";
            resources.ApplyResources(this.dt_zprava, "dt_zprava");
            this.dt_zprava.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dt_zprava.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dt_zprava.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dt_zprava.Name = "dt_zprava";
            this.dt_zprava.NullValue = " ";
            this.dt_zprava.PovinnePole = false;
            this.dt_zprava.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dt_zprava, ((bool)(resources.GetObject("dt_zprava.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dt_zprava, resources.GetString("dt_zprava.ToolTipTitle"));
            this.dt_zprava.Value = new System.DateTime(2018, 1, 24, 15, 13, 42, 397);
            this.dt_zprava.ValueChanged += new System.EventHandler(this.tbChanged);
            // 
            // tbk_investorPravy
            // 
            this.tbk_investorPravy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbk_investorPravy.ExpressionFilter = null;
            this.tbk_investorPravy.FirstBoxWidth = 0;
            resources.ApplyResources(this.tbk_investorPravy, "tbk_investorPravy");
            this.tbk_investorPravy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbk_investorPravy.Name = "tbk_investorPravy";
            this.tbk_investorPravy.ReadOnly = false;
            this.tbk_investorPravy.SecondTextBoxVisible = true;
            this.tbk_investorPravy.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.tbk_investorPravy, ((bool)(resources.GetObject("tbk_investorPravy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbk_investorPravy, resources.GetString("tbk_investorPravy.ToolTipTitle"));
            this.tbk_investorPravy.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Smlouva;
            this.tbk_investorPravy.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.tbk_investorPravy_OnThreeDotButtonClick);
            // 
            // cBFaze
            // 
            resources.ApplyResources(this.cBFaze, "cBFaze");
            this.cBFaze.Name = "cBFaze";
            this.helpProvider.SetShowHelp(this.cBFaze, ((bool)(resources.GetObject("cBFaze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBFaze, resources.GetString("cBFaze.ToolTipTitle"));
            this.cBFaze.SelectedIndexChanged += new System.EventHandler(this.cBFaze_SelectedIndexChanged);
            // 
            // chBNEzaokrouhlovatDPH
            // 
            resources.ApplyResources(this.chBNEzaokrouhlovatDPH, "chBNEzaokrouhlovatDPH");
            this.chBNEzaokrouhlovatDPH.Name = "chBNEzaokrouhlovatDPH";
            this.helpProvider.SetShowHelp(this.chBNEzaokrouhlovatDPH, ((bool)(resources.GetObject("chBNEzaokrouhlovatDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBNEzaokrouhlovatDPH, resources.GetString("chBNEzaokrouhlovatDPH.ToolTipTitle"));
            this.chBNEzaokrouhlovatDPH.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            this.helpProvider.SetShowHelp(this.label47, ((bool)(resources.GetObject("label47.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label47, resources.GetString("label47.ToolTipTitle"));
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            this.helpProvider.SetShowHelp(this.label45, ((bool)(resources.GetObject("label45.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label45, resources.GetString("label45.ToolTipTitle"));
            // 
            // aspeDateTimePicker1
            // 
            this.aspeDateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDateTimePicker1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDateTimePicker1.Checked = true;
            this.aspeDateTimePicker1.CustomFormat = "MM/yyyy";
            resources.ApplyResources(this.aspeDateTimePicker1, "aspeDateTimePicker1");
            this.aspeDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aspeDateTimePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.aspeDateTimePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.aspeDateTimePicker1.Name = "aspeDateTimePicker1";
            this.aspeDateTimePicker1.NullValue = " ";
            this.aspeDateTimePicker1.PovinnePole = false;
            this.aspeDateTimePicker1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.aspeDateTimePicker1, ((bool)(resources.GetObject("aspeDateTimePicker1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDateTimePicker1, resources.GetString("aspeDateTimePicker1.ToolTipTitle"));
            this.aspeDateTimePicker1.Value = new System.DateTime(2018, 1, 24, 15, 13, 42, 463);
            this.aspeDateTimePicker1.ValueChanged += new System.EventHandler(this.aspeDateTimePicker1_ValueChanged);
            // 
            // tb_k_investor1
            // 
            this.tb_k_investor1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tb_k_investor1.ExpressionFilter = null;
            this.tb_k_investor1.FirstBoxWidth = 0;
            resources.ApplyResources(this.tb_k_investor1, "tb_k_investor1");
            this.tb_k_investor1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tb_k_investor1.Name = "tb_k_investor1";
            this.tb_k_investor1.ReadOnly = false;
            this.tb_k_investor1.SecondTextBoxVisible = true;
            this.tb_k_investor1.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.tb_k_investor1, ((bool)(resources.GetObject("tb_k_investor1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tb_k_investor1, resources.GetString("tb_k_investor1.ToolTipTitle"));
            this.tb_k_investor1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Smlouva;
            this.tb_k_investor1.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.tb_k_investor1_OnThreeDotButtonClick);
            this.tb_k_investor1.TextChanged += new System.EventHandler(this.tbChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // aspeDescriptionDDP1
            // 
            this.aspeDescriptionDDP1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ActionIcon")));
            this.aspeDescriptionDDP1.Container = false;
            resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            this.aspeDescriptionDDP1.ExpandedHeight = 152;
            this.aspeDescriptionDDP1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ExpandIcon")));
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionDDP1, ((bool)(resources.GetObject("aspeDescriptionDDP1.ShowHelp"))));
            this.aspeDescriptionDDP1.TextColor = System.Drawing.SystemColors.WindowText;
            this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTipTitle"));
            this.aspeDescriptionDDP1.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.aspeDescriptionDDP1_TextChanged);
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            this.dropDownPanel3.Controls.Add(this.panel12);
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.ExpandedHeight = 152;
            this.dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.helpProvider.SetShowHelp(this.dropDownPanel3, ((bool)(resources.GetObject("dropDownPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Transparent;
            this.panel12.Controls.Add(this.label30);
            this.panel12.Controls.Add(this.aspeTextBox15);
            this.panel12.Controls.Add(this.tBVarSymbol1);
            this.panel12.Controls.Add(this.ucAutoLookUpTextBox3);
            this.panel12.Controls.Add(this.lblSS);
            this.panel12.Controls.Add(this.lblIBAN);
            this.panel12.Controls.Add(this.lblBICSWIFT);
            this.panel12.Controls.Add(this.lblKS);
            this.panel12.Controls.Add(this.label46);
            this.panel12.Controls.Add(this.aspeTextBox14);
            this.panel12.Controls.Add(this.aspeTextBox13);
            this.panel12.Controls.Add(this.aspeTextBox12);
            this.panel12.Controls.Add(this.aspeTextBox11);
            this.panel12.Controls.Add(this.label44);
            this.panel12.Controls.Add(this.lblBU);
            this.panel12.Controls.Add(this.button4);
            this.panel12.Controls.Add(this.textBox6);
            this.panel12.Controls.Add(this.textBox5);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            this.helpProvider.SetShowHelp(this.panel12, ((bool)(resources.GetObject("panel12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel12, resources.GetString("panel12.ToolTipTitle"));
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            this.helpProvider.SetShowHelp(this.label30, ((bool)(resources.GetObject("label30.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label30, resources.GetString("label30.ToolTipTitle"));
            // 
            // aspeTextBox15
            // 
            this.aspeTextBox15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox15.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox15.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox15, "aspeTextBox15");
            this.aspeTextBox15.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox15.MaxLength = 32767;
            this.aspeTextBox15.Multiline = false;
            this.aspeTextBox15.Name = "aspeTextBox15";
            this.aspeTextBox15.PasswordChar = '\0';
            this.aspeTextBox15.PovinnePole = false;
            this.aspeTextBox15.ReadOnly = true;
            this.aspeTextBox15.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox15, ((bool)(resources.GetObject("aspeTextBox15.ShowHelp"))));
            this.aspeTextBox15.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox15.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.aspeTextBox15, resources.GetString("aspeTextBox15.ToolTipTitle"));
            // 
            // tBVarSymbol1
            // 
            this.tBVarSymbol1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBVarSymbol1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBVarSymbol1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBVarSymbol1.EmptyORFull = true;
            resources.ApplyResources(this.tBVarSymbol1, "tBVarSymbol1");
            this.tBVarSymbol1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBVarSymbol1.MaxLength = 10;
            this.tBVarSymbol1.Multiline = false;
            this.tBVarSymbol1.Name = "tBVarSymbol1";
            this.tBVarSymbol1.PasswordChar = '\0';
            this.tBVarSymbol1.PovinnePole = false;
            this.tBVarSymbol1.ReadOnly = false;
            this.tBVarSymbol1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tBVarSymbol1, ((bool)(resources.GetObject("tBVarSymbol1.ShowHelp"))));
            this.tBVarSymbol1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBVarSymbol1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tBVarSymbol1, resources.GetString("tBVarSymbol1.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox3
            // 
            this.ucAutoLookUpTextBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox3.ExpressionFilter = null;
            this.ucAutoLookUpTextBox3.FirstBoxWidth = 0;
            resources.ApplyResources(this.ucAutoLookUpTextBox3, "ucAutoLookUpTextBox3");
            this.ucAutoLookUpTextBox3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ucAutoLookUpTextBox3.Name = "ucAutoLookUpTextBox3";
            this.ucAutoLookUpTextBox3.ReadOnly = false;
            this.ucAutoLookUpTextBox3.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox3.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox3, ((bool)(resources.GetObject("ucAutoLookUpTextBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox3, resources.GetString("ucAutoLookUpTextBox3.ToolTipTitle"));
            this.ucAutoLookUpTextBox3.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Smlouva;
            this.ucAutoLookUpTextBox3.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox3_OnThreeDotButtonClick);
            // 
            // lblSS
            // 
            resources.ApplyResources(this.lblSS, "lblSS");
            this.lblSS.Name = "lblSS";
            this.helpProvider.SetShowHelp(this.lblSS, ((bool)(resources.GetObject("lblSS.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblSS, resources.GetString("lblSS.ToolTipTitle"));
            // 
            // lblIBAN
            // 
            resources.ApplyResources(this.lblIBAN, "lblIBAN");
            this.lblIBAN.Name = "lblIBAN";
            this.helpProvider.SetShowHelp(this.lblIBAN, ((bool)(resources.GetObject("lblIBAN.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblIBAN, resources.GetString("lblIBAN.ToolTipTitle"));
            // 
            // lblBICSWIFT
            // 
            resources.ApplyResources(this.lblBICSWIFT, "lblBICSWIFT");
            this.lblBICSWIFT.Name = "lblBICSWIFT";
            this.helpProvider.SetShowHelp(this.lblBICSWIFT, ((bool)(resources.GetObject("lblBICSWIFT.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblBICSWIFT, resources.GetString("lblBICSWIFT.ToolTipTitle"));
            // 
            // lblKS
            // 
            resources.ApplyResources(this.lblKS, "lblKS");
            this.lblKS.Name = "lblKS";
            this.helpProvider.SetShowHelp(this.lblKS, ((bool)(resources.GetObject("lblKS.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblKS, resources.GetString("lblKS.ToolTipTitle"));
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            this.helpProvider.SetShowHelp(this.label46, ((bool)(resources.GetObject("label46.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label46, resources.GetString("label46.ToolTipTitle"));
            // 
            // aspeTextBox14
            // 
            this.aspeTextBox14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox14.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox14.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox14, "aspeTextBox14");
            this.aspeTextBox14.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox14.MaxLength = 10;
            this.aspeTextBox14.Multiline = false;
            this.aspeTextBox14.Name = "aspeTextBox14";
            this.aspeTextBox14.PasswordChar = '\0';
            this.aspeTextBox14.PovinnePole = false;
            this.aspeTextBox14.ReadOnly = false;
            this.aspeTextBox14.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox14, ((bool)(resources.GetObject("aspeTextBox14.ShowHelp"))));
            this.aspeTextBox14.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox14.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox14, resources.GetString("aspeTextBox14.ToolTipTitle"));
            // 
            // aspeTextBox13
            // 
            this.aspeTextBox13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox13.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox13.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox13, "aspeTextBox13");
            this.aspeTextBox13.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox13.MaxLength = 32767;
            this.aspeTextBox13.Multiline = false;
            this.aspeTextBox13.Name = "aspeTextBox13";
            this.aspeTextBox13.PasswordChar = '\0';
            this.aspeTextBox13.PovinnePole = false;
            this.aspeTextBox13.ReadOnly = false;
            this.aspeTextBox13.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox13, ((bool)(resources.GetObject("aspeTextBox13.ShowHelp"))));
            this.aspeTextBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox13.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox13, resources.GetString("aspeTextBox13.ToolTipTitle"));
            // 
            // aspeTextBox12
            // 
            this.aspeTextBox12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox12.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox12.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox12, "aspeTextBox12");
            this.aspeTextBox12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox12.MaxLength = 32767;
            this.aspeTextBox12.Multiline = false;
            this.aspeTextBox12.Name = "aspeTextBox12";
            this.aspeTextBox12.PasswordChar = '\0';
            this.aspeTextBox12.PovinnePole = false;
            this.aspeTextBox12.ReadOnly = false;
            this.aspeTextBox12.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox12, ((bool)(resources.GetObject("aspeTextBox12.ShowHelp"))));
            this.aspeTextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox12.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox12, resources.GetString("aspeTextBox12.ToolTipTitle"));
            // 
            // aspeTextBox11
            // 
            this.aspeTextBox11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox11.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox11.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox11, "aspeTextBox11");
            this.aspeTextBox11.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox11.MaxLength = 10;
            this.aspeTextBox11.Multiline = false;
            this.aspeTextBox11.Name = "aspeTextBox11";
            this.aspeTextBox11.PasswordChar = '\0';
            this.aspeTextBox11.PovinnePole = false;
            this.aspeTextBox11.ReadOnly = false;
            this.aspeTextBox11.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox11, ((bool)(resources.GetObject("aspeTextBox11.ShowHelp"))));
            this.aspeTextBox11.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox11.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox11, resources.GetString("aspeTextBox11.ToolTipTitle"));
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            this.helpProvider.SetShowHelp(this.label44, ((bool)(resources.GetObject("label44.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label44, resources.GetString("label44.ToolTipTitle"));
            // 
            // dropDownPanel8
            // 
            this.dropDownPanel8.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel8.ActionIcon")));
            this.tableLayoutPanel4.SetColumnSpan(this.dropDownPanel8, 2);
            this.dropDownPanel8.Controls.Add(this.panel8);
            resources.ApplyResources(this.dropDownPanel8, "dropDownPanel8");
            this.dropDownPanel8.ExpandedHeight = 126;
            this.dropDownPanel8.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel8.ExpandIcon")));
            this.dropDownPanel8.Name = "dropDownPanel8";
            this.helpProvider.SetShowHelp(this.dropDownPanel8, ((bool)(resources.GetObject("dropDownPanel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel8, resources.GetString("dropDownPanel8.ToolTipTitle"));
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.Controls.Add(this.aspeTextBox3);
            this.panel8.Controls.Add(this.aspeTextBox4);
            this.panel8.Controls.Add(this.label43);
            this.panel8.Controls.Add(this.label42);
            this.panel8.Controls.Add(this.aspeTextBox9);
            this.panel8.Controls.Add(this.aspeTextBox7);
            this.panel8.Controls.Add(this.aspeTextBox10);
            this.panel8.Controls.Add(this.aspeTextBox8);
            this.panel8.Controls.Add(this.aspeTextBox5);
            this.panel8.Controls.Add(this.aspeTextBox6);
            this.panel8.Controls.Add(this.aspeTextBox2);
            this.panel8.Controls.Add(this.aspeTextBox1);
            this.panel8.Controls.Add(this.label41);
            this.panel8.Controls.Add(this.label40);
            this.panel8.Controls.Add(this.label39);
            this.panel8.Controls.Add(this.label38);
            this.panel8.Controls.Add(this.label37);
            this.panel8.Controls.Add(this.label36);
            this.panel8.Controls.Add(this.label35);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.helpProvider.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // aspeTextBox3
            // 
            this.aspeTextBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox3.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox3, "aspeTextBox3");
            this.aspeTextBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox3.MaxLength = 32767;
            this.aspeTextBox3.Multiline = false;
            this.aspeTextBox3.Name = "aspeTextBox3";
            this.aspeTextBox3.PasswordChar = '\0';
            this.aspeTextBox3.PovinnePole = false;
            this.aspeTextBox3.ReadOnly = false;
            this.aspeTextBox3.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox3, ((bool)(resources.GetObject("aspeTextBox3.ShowHelp"))));
            this.aspeTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox3.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox3, resources.GetString("aspeTextBox3.ToolTipTitle"));
            // 
            // aspeTextBox4
            // 
            this.aspeTextBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox4.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox4, "aspeTextBox4");
            this.aspeTextBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox4.MaxLength = 32767;
            this.aspeTextBox4.Multiline = false;
            this.aspeTextBox4.Name = "aspeTextBox4";
            this.aspeTextBox4.PasswordChar = '\0';
            this.aspeTextBox4.PovinnePole = false;
            this.aspeTextBox4.ReadOnly = false;
            this.aspeTextBox4.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox4, ((bool)(resources.GetObject("aspeTextBox4.ShowHelp"))));
            this.aspeTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox4.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox4, resources.GetString("aspeTextBox4.ToolTipTitle"));
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            this.helpProvider.SetShowHelp(this.label43, ((bool)(resources.GetObject("label43.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label43, resources.GetString("label43.ToolTipTitle"));
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            this.helpProvider.SetShowHelp(this.label42, ((bool)(resources.GetObject("label42.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label42, resources.GetString("label42.ToolTipTitle"));
            // 
            // aspeTextBox9
            // 
            this.aspeTextBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox9.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox9.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox9, "aspeTextBox9");
            this.aspeTextBox9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox9.MaxLength = 32767;
            this.aspeTextBox9.Multiline = false;
            this.aspeTextBox9.Name = "aspeTextBox9";
            this.aspeTextBox9.PasswordChar = '\0';
            this.aspeTextBox9.PovinnePole = false;
            this.aspeTextBox9.ReadOnly = false;
            this.aspeTextBox9.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox9, ((bool)(resources.GetObject("aspeTextBox9.ShowHelp"))));
            this.aspeTextBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox9.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox9, resources.GetString("aspeTextBox9.ToolTipTitle"));
            // 
            // aspeTextBox7
            // 
            this.aspeTextBox7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox7.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox7, "aspeTextBox7");
            this.aspeTextBox7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox7.MaxLength = 32767;
            this.aspeTextBox7.Multiline = false;
            this.aspeTextBox7.Name = "aspeTextBox7";
            this.aspeTextBox7.PasswordChar = '\0';
            this.aspeTextBox7.PovinnePole = false;
            this.aspeTextBox7.ReadOnly = false;
            this.aspeTextBox7.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox7, ((bool)(resources.GetObject("aspeTextBox7.ShowHelp"))));
            this.aspeTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox7.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox7, resources.GetString("aspeTextBox7.ToolTipTitle"));
            // 
            // aspeTextBox10
            // 
            this.aspeTextBox10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox10.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox10.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox10, "aspeTextBox10");
            this.aspeTextBox10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox10.MaxLength = 32767;
            this.aspeTextBox10.Multiline = false;
            this.aspeTextBox10.Name = "aspeTextBox10";
            this.aspeTextBox10.PasswordChar = '\0';
            this.aspeTextBox10.PovinnePole = false;
            this.aspeTextBox10.ReadOnly = false;
            this.aspeTextBox10.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox10, ((bool)(resources.GetObject("aspeTextBox10.ShowHelp"))));
            this.aspeTextBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox10.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox10, resources.GetString("aspeTextBox10.ToolTipTitle"));
            // 
            // aspeTextBox8
            // 
            this.aspeTextBox8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox8.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox8.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox8, "aspeTextBox8");
            this.aspeTextBox8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox8.MaxLength = 32767;
            this.aspeTextBox8.Multiline = false;
            this.aspeTextBox8.Name = "aspeTextBox8";
            this.aspeTextBox8.PasswordChar = '\0';
            this.aspeTextBox8.PovinnePole = false;
            this.aspeTextBox8.ReadOnly = false;
            this.aspeTextBox8.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox8, ((bool)(resources.GetObject("aspeTextBox8.ShowHelp"))));
            this.aspeTextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox8.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox8, resources.GetString("aspeTextBox8.ToolTipTitle"));
            // 
            // aspeTextBox5
            // 
            this.aspeTextBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox5.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox5, "aspeTextBox5");
            this.aspeTextBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox5.MaxLength = 32767;
            this.aspeTextBox5.Multiline = false;
            this.aspeTextBox5.Name = "aspeTextBox5";
            this.aspeTextBox5.PasswordChar = '\0';
            this.aspeTextBox5.PovinnePole = false;
            this.aspeTextBox5.ReadOnly = false;
            this.aspeTextBox5.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox5, ((bool)(resources.GetObject("aspeTextBox5.ShowHelp"))));
            this.aspeTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox5.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox5, resources.GetString("aspeTextBox5.ToolTipTitle"));
            // 
            // aspeTextBox6
            // 
            this.aspeTextBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox6.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox6.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox6, "aspeTextBox6");
            this.aspeTextBox6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox6.MaxLength = 32767;
            this.aspeTextBox6.Multiline = false;
            this.aspeTextBox6.Name = "aspeTextBox6";
            this.aspeTextBox6.PasswordChar = '\0';
            this.aspeTextBox6.PovinnePole = false;
            this.aspeTextBox6.ReadOnly = false;
            this.aspeTextBox6.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox6, ((bool)(resources.GetObject("aspeTextBox6.ShowHelp"))));
            this.aspeTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox6.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox6, resources.GetString("aspeTextBox6.ToolTipTitle"));
            // 
            // aspeTextBox2
            // 
            this.aspeTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox2.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox2, "aspeTextBox2");
            this.aspeTextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox2.MaxLength = 32767;
            this.aspeTextBox2.Multiline = false;
            this.aspeTextBox2.Name = "aspeTextBox2";
            this.aspeTextBox2.PasswordChar = '\0';
            this.aspeTextBox2.PovinnePole = false;
            this.aspeTextBox2.ReadOnly = false;
            this.aspeTextBox2.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox2, ((bool)(resources.GetObject("aspeTextBox2.ShowHelp"))));
            this.aspeTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox2.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox2, resources.GetString("aspeTextBox2.ToolTipTitle"));
            // 
            // aspeTextBox1
            // 
            this.aspeTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox1.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox1, "aspeTextBox1");
            this.aspeTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox1.MaxLength = 32767;
            this.aspeTextBox1.Multiline = false;
            this.aspeTextBox1.Name = "aspeTextBox1";
            this.aspeTextBox1.PasswordChar = '\0';
            this.aspeTextBox1.PovinnePole = false;
            this.aspeTextBox1.ReadOnly = false;
            this.aspeTextBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox1, ((bool)(resources.GetObject("aspeTextBox1.ShowHelp"))));
            this.aspeTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aspeTextBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox1, resources.GetString("aspeTextBox1.ToolTipTitle"));
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            this.helpProvider.SetShowHelp(this.label41, ((bool)(resources.GetObject("label41.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label41, resources.GetString("label41.ToolTipTitle"));
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            this.helpProvider.SetShowHelp(this.label40, ((bool)(resources.GetObject("label40.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label40, resources.GetString("label40.ToolTipTitle"));
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            this.helpProvider.SetShowHelp(this.label39, ((bool)(resources.GetObject("label39.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label39, resources.GetString("label39.ToolTipTitle"));
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            this.helpProvider.SetShowHelp(this.label38, ((bool)(resources.GetObject("label38.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label38, resources.GetString("label38.ToolTipTitle"));
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this.helpProvider.SetShowHelp(this.label37, ((bool)(resources.GetObject("label37.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label37, resources.GetString("label37.ToolTipTitle"));
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            this.helpProvider.SetShowHelp(this.label36, ((bool)(resources.GetObject("label36.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label36, resources.GetString("label36.ToolTipTitle"));
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this.helpProvider.SetShowHelp(this.label35, ((bool)(resources.GetObject("label35.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label35, resources.GetString("label35.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.FazeTELDAREL);
            this.panel4.Controls.Add(this.label31);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.label23);
            this.panel4.Controls.Add(this.label15);
            this.panel4.Controls.Add(this.label32);
            this.panel4.Controls.Add(this.label16);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // FazeTELDAREL
            // 
            resources.ApplyResources(this.FazeTELDAREL, "FazeTELDAREL");
            this.FazeTELDAREL.Name = "FazeTELDAREL";
            this.helpProvider.SetShowHelp(this.FazeTELDAREL, ((bool)(resources.GetObject("FazeTELDAREL.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.FazeTELDAREL, resources.GetString("FazeTELDAREL.ToolTipTitle"));
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
            this.tabPage2.Enter += new System.EventHandler(this.tabPage2_Enter);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelHorni, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPolozky, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.vypocetFakturace2, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panelHorni
            // 
            this.panelHorni.Controls.Add(this.chbVRN);
            this.panelHorni.Controls.Add(this.label48);
            this.panelHorni.Controls.Add(this.vyberObjektu1);
            this.panelHorni.Controls.Add(this.ucAutoLookUpTextBox2);
            resources.ApplyResources(this.panelHorni, "panelHorni");
            this.panelHorni.Name = "panelHorni";
            this.helpProvider.SetShowHelp(this.panelHorni, ((bool)(resources.GetObject("panelHorni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelHorni, resources.GetString("panelHorni.ToolTipTitle"));
            // 
            // chbVRN
            // 
            resources.ApplyResources(this.chbVRN, "chbVRN");
            this.chbVRN.Name = "chbVRN";
            this.helpProvider.SetShowHelp(this.chbVRN, ((bool)(resources.GetObject("chbVRN.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbVRN, resources.GetString("chbVRN.ToolTipTitle"));
            this.chbVRN.CheckedChanged += new System.EventHandler(this.chbVRN_CheckedChanged);
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            this.helpProvider.SetShowHelp(this.label48, ((bool)(resources.GetObject("label48.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label48, resources.GetString("label48.ToolTipTitle"));
            // 
            // vyberObjektu1
            // 
            this.vyberObjektu1.KodObjektu = -1;
            this.vyberObjektu1.KodStavDilu = -1;
            resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
            this.vyberObjektu1.Name = "vyberObjektu1";
            this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool)(resources.GetObject("vyberObjektu1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
            this.vyberObjektu1.VyberJenPoslednichObjektu = false;
            this.vyberObjektu1.VyberObj = true;
            this.vyberObjektu1.VyberVar = false;
            this.vyberObjektu1.vyberZeSeznamu = false;
            this.vyberObjektu1.zmenenObjekt += new AspeClient.SdileneCtrls.VyberObjektu.ZmenaObjektu(this.vyberObjektu1_zmenenObjekt);
            // 
            // ucAutoLookUpTextBox2
            // 
            this.ucAutoLookUpTextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox2.ExpressionFilter = null;
            this.ucAutoLookUpTextBox2.FirstBoxWidth = 125;
            resources.ApplyResources(this.ucAutoLookUpTextBox2, "ucAutoLookUpTextBox2");
            this.ucAutoLookUpTextBox2.Name = "ucAutoLookUpTextBox2";
            this.ucAutoLookUpTextBox2.ReadOnly = false;
            this.ucAutoLookUpTextBox2.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox2.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, ((bool)(resources.GetObject("ucAutoLookUpTextBox2.ShowHelp"))));
            this.ucAutoLookUpTextBox2.Tag = "OtevritCiselnikPouzeSOKTlacitkem";
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, resources.GetString("ucAutoLookUpTextBox2.ToolTipTitle"));
            this.ucAutoLookUpTextBox2.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Clenenifa;
            this.ucAutoLookUpTextBox2.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpTextBox2_OnKodXChanged);
            // 
            // dropDownPolozky
            // 
            this.dropDownPolozky.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPolozky.ActionIcon")));
            this.dropDownPolozky.Controls.Add(this.button7);
            this.dropDownPolozky.Controls.Add(this.button6);
            this.dropDownPolozky.Controls.Add(this.c1FlexGrid1);
            this.dropDownPolozky.Controls.Add(this.button5);
            resources.ApplyResources(this.dropDownPolozky, "dropDownPolozky");
            this.dropDownPolozky.ExpandedHeight = 202;
            this.dropDownPolozky.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPolozky.ExpandIcon")));
            this.dropDownPolozky.Name = "dropDownPolozky";
            this.helpProvider.SetShowHelp(this.dropDownPolozky, ((bool)(resources.GetObject("dropDownPolozky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPolozky, resources.GetString("dropDownPolozky.ToolTipTitle"));
            // 
            // button7
            // 
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.helpProvider.SetShowHelp(this.button7, ((bool)(resources.GetObject("button7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button7, resources.GetString("button7.ToolTipTitle"));
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.helpProvider.SetShowHelp(this.button6, ((bool)(resources.GetObject("button6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button6, resources.GetString("button6.ToolTipTitle"));
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid1.AllowEditing = false;
            this.c1FlexGrid1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid1_AfterRowColChange);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // vypocetFakturace2
            // 
            this.vypocetFakturace2.dcZaklad1 = new decimal(new int[] {
            0,
            0,
            0,
            0});
            resources.ApplyResources(this.vypocetFakturace2, "vypocetFakturace2");
            this.vypocetFakturace2.Name = "vypocetFakturace2";
            this.vypocetFakturace2.NastavVisibleNeprepocitavat = false;
            this.helpProvider.SetShowHelp(this.vypocetFakturace2, ((bool)(resources.GetObject("vypocetFakturace2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vypocetFakturace2, resources.GetString("vypocetFakturace2.ToolTipTitle"));
            this.vypocetFakturace2.Load += new System.EventHandler(this.vypocetFakturace2_Load);
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.tableLayoutPanel2);
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel9, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel10, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // dropDownPanel6
            // 
            this.dropDownPanel6.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel6.ActionIcon")));
            this.dropDownPanel6.Controls.Add(this.panel11);
            this.dropDownPanel6.ExpandedHeight = 105;
            this.dropDownPanel6.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel6.ExpandIcon")));
            resources.ApplyResources(this.dropDownPanel6, "dropDownPanel6");
            this.dropDownPanel6.Name = "dropDownPanel6";
            this.helpProvider.SetShowHelp(this.dropDownPanel6, ((bool)(resources.GetObject("dropDownPanel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel6, resources.GetString("dropDownPanel6.ToolTipTitle"));
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.c1TextBox12);
            this.panel11.Controls.Add(this.textBox4);
            this.panel11.Controls.Add(this.ucAutoLookUpTextBox1);
            this.panel11.Controls.Add(this.label17);
            this.panel11.Controls.Add(this.comboBox3);
            this.panel11.Controls.Add(this.button10);
            this.panel11.Controls.Add(this.label20);
            this.panel11.Controls.Add(this.label18);
            this.panel11.Controls.Add(this.label19);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // c1TextBox12
            // 
            this.c1TextBox12.AcceptsTab = false;
            this.c1TextBox12.AllowDbNull = true;
            this.c1TextBox12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox12.CaseSensitive = false;
            this.c1TextBox12.CopyWithLiterals = true;
            this.c1TextBox12.Culture = 0;
            this.c1TextBox12.CurrentTimeZone = true;
            this.c1TextBox12.CustomFormat = "";
            this.c1TextBox12.DataSource = null;
            this.c1TextBox12.DataType = typeof(decimal);
            this.c1TextBox12.DateTimeInput = true;
            this.c1TextBox12.EditMask = null;
            this.c1TextBox12.EmptyAsNull = true;
            resources.ApplyResources(this.c1TextBox12, "c1TextBox12");
            this.c1TextBox12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox12.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox12.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox12.MaxLength = 32767;
            this.c1TextBox12.Multiline = false;
            this.c1TextBox12.Name = "c1TextBox12";
            this.c1TextBox12.NullText = "0";
            this.c1TextBox12.PasswordChar = '\0';
            this.c1TextBox12.PovinnePole = false;
            this.c1TextBox12.ReadOnly = true;
            this.c1TextBox12.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox12, ((bool)(resources.GetObject("c1TextBox12.ShowHelp"))));
            this.c1TextBox12.Tag = "1";
            this.c1TextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox12, resources.GetString("c1TextBox12.ToolTipTitle"));
            this.c1TextBox12.TrimEnd = true;
            this.c1TextBox12.TrimStart = false;
            this.c1TextBox12.UserCultureOverride = false;
            this.c1TextBox12.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox12.WordWrap = true;
            // 
            // textBox4
            // 
            this.textBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.ExpressionFilter = "(typ_pkv=3)OR(typ_pkv=4)";
            this.textBox4.FirstBoxWidth = 150;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = false;
            this.textBox4.SecondTextBoxVisible = true;
            this.textBox4.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.textBox4, ((bool)(resources.GetObject("textBox4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBox4, resources.GetString("textBox4.ToolTipTitle"));
            this.textBox4.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.PohybKvalifikace;
            this.textBox4.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox4_OnThreeDotButtonClick);
            // 
            // ucAutoLookUpTextBox1
            // 
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox1.ExpressionFilter = "(typ_pkv=3)OR(typ_pkv=4)";
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 150;
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.PohybKvalifikace;
            this.ucAutoLookUpTextBox1.OnAfterSelectRow += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.AfterSelectRowDelg(this.ucAutoLookUpTextBox1_OnAfterSelectRow);
            this.ucAutoLookUpTextBox1.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpTextBox1_OnKodXChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.Name = "comboBox3";
            this.helpProvider.SetShowHelp(this.comboBox3, ((bool)(resources.GetObject("comboBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox3, resources.GetString("comboBox3.ToolTipTitle"));
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // button10
            // 
            resources.ApplyResources(this.button10, "button10");
            this.button10.Name = "button10";
            this.helpProvider.SetShowHelp(this.button10, ((bool)(resources.GetObject("button10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button10, resources.GetString("button10.ToolTipTitle"));
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.helpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.button9);
            this.panel9.Controls.Add(this.button12);
            this.panel9.Controls.Add(this.button11);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            // 
            // button9
            // 
            resources.ApplyResources(this.button9, "button9");
            this.button9.Name = "button9";
            this.helpProvider.SetShowHelp(this.button9, ((bool)(resources.GetObject("button9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button9, resources.GetString("button9.ToolTipTitle"));
            // 
            // button12
            // 
            resources.ApplyResources(this.button12, "button12");
            this.button12.Name = "button12";
            this.helpProvider.SetShowHelp(this.button12, ((bool)(resources.GetObject("button12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button12, resources.GetString("button12.ToolTipTitle"));
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button11
            // 
            resources.ApplyResources(this.button11, "button11");
            this.button11.Name = "button11";
            this.helpProvider.SetShowHelp(this.button11, ((bool)(resources.GetObject("button11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button11, resources.GetString("button11.ToolTipTitle"));
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.c1FlexGrid2);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.c1FlexGrid2.AllowEditing = false;
            this.c1FlexGrid2.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.c1FlexGrid2.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid2, resources.GetString("c1FlexGrid2.ToolTipTitle"));
            this.c1FlexGrid2.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid2_AfterRowColChange);
            // 
            // tbCDS
            // 
            this.tbCDS.Controls.Add(this.button2);
            resources.ApplyResources(this.tbCDS, "tbCDS");
            this.tbCDS.Name = "tbCDS";
            this.helpProvider.SetShowHelp(this.tbCDS, ((bool)(resources.GetObject("tbCDS.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbCDS, resources.GetString("tbCDS.ToolTipTitle"));
            this.tbCDS.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.dcCena = new decimal(new int[] {
            0,
            0,
            0,
            0});
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.button2.strMesic = null;
            this.button2.strRok = "";
            this.button2.strZnacka = "";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            // 
            // tabRozpis
            // 
            this.tabRozpis.Controls.Add(this.asPanelRozpisPodleZdroju);
            resources.ApplyResources(this.tabRozpis, "tabRozpis");
            this.tabRozpis.Name = "tabRozpis";
            this.helpProvider.SetShowHelp(this.tabRozpis, ((bool)(resources.GetObject("tabRozpis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabRozpis, resources.GetString("tabRozpis.ToolTipTitle"));
            this.tabRozpis.UseVisualStyleBackColor = true;
            // 
            // asPanelRozpisPodleZdroju
            // 
            this.asPanelRozpisPodleZdroju.BackColor = System.Drawing.Color.White;
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label57);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.c1ExTextBox2);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label55);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.c1ExTextBox1);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.tbZbyvaSmlouva);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label51);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label52);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.tbCelkemZaSmlouvu);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.aspeTextBox16);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.label49);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.button3);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.button8);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.l8);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.rozpis_zd_lbl);
            this.asPanelRozpisPodleZdroju.Controls.Add(this.c1FlexGrid3);
            resources.ApplyResources(this.asPanelRozpisPodleZdroju, "asPanelRozpisPodleZdroju");
            this.asPanelRozpisPodleZdroju.HeaderHeight = 24;
            this.asPanelRozpisPodleZdroju.HomeLocation = new System.Drawing.Point(13, 13);
            this.asPanelRozpisPodleZdroju.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.InactiveHotTrack;
            this.asPanelRozpisPodleZdroju.Name = "asPanelRozpisPodleZdroju";
            this.helpProvider.SetShowHelp(this.asPanelRozpisPodleZdroju, ((bool)(resources.GetObject("asPanelRozpisPodleZdroju.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelRozpisPodleZdroju, resources.GetString("asPanelRozpisPodleZdroju.ToolTipTitle"));
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            this.helpProvider.SetShowHelp(this.label55, ((bool)(resources.GetObject("label55.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label55, resources.GetString("label55.ToolTipTitle"));
            // 
            // c1ExTextBox1
            // 
            this.c1ExTextBox1.AcceptsTab = false;
            this.c1ExTextBox1.AllowDbNull = true;
            this.c1ExTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox1.CaseSensitive = false;
            this.c1ExTextBox1.CopyWithLiterals = true;
            this.c1ExTextBox1.Culture = 0;
            this.c1ExTextBox1.CurrentTimeZone = true;
            this.c1ExTextBox1.CustomFormat = "";
            this.c1ExTextBox1.DataSource = null;
            this.c1ExTextBox1.DataType = typeof(string);
            this.c1ExTextBox1.DateTimeInput = true;
            this.c1ExTextBox1.EditMask = null;
            this.c1ExTextBox1.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBox1, "c1ExTextBox1");
            this.c1ExTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox1.MaxLength = 32767;
            this.c1ExTextBox1.Multiline = false;
            this.c1ExTextBox1.Name = "c1ExTextBox1";
            this.c1ExTextBox1.NullText = "";
            this.c1ExTextBox1.PasswordChar = '\0';
            this.c1ExTextBox1.PovinnePole = false;
            this.c1ExTextBox1.ReadOnly = true;
            this.c1ExTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBox1, ((bool)(resources.GetObject("c1ExTextBox1.ShowHelp"))));
            this.c1ExTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBox1, resources.GetString("c1ExTextBox1.ToolTipTitle"));
            this.c1ExTextBox1.TrimEnd = true;
            this.c1ExTextBox1.TrimStart = false;
            this.c1ExTextBox1.UserCultureOverride = true;
            this.c1ExTextBox1.Value = resources.GetObject("c1ExTextBox1.Value");
            this.c1ExTextBox1.WordWrap = true;
            // 
            // tbZbyvaSmlouva
            // 
            this.tbZbyvaSmlouva.AcceptsTab = false;
            this.tbZbyvaSmlouva.AllowDbNull = true;
            this.tbZbyvaSmlouva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZbyvaSmlouva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZbyvaSmlouva.CaseSensitive = false;
            this.tbZbyvaSmlouva.CopyWithLiterals = true;
            this.tbZbyvaSmlouva.Culture = 0;
            this.tbZbyvaSmlouva.CurrentTimeZone = true;
            this.tbZbyvaSmlouva.CustomFormat = "";
            this.tbZbyvaSmlouva.DataSource = null;
            this.tbZbyvaSmlouva.DataType = typeof(string);
            this.tbZbyvaSmlouva.DateTimeInput = true;
            this.tbZbyvaSmlouva.EditMask = null;
            this.tbZbyvaSmlouva.EmptyAsNull = false;
            resources.ApplyResources(this.tbZbyvaSmlouva, "tbZbyvaSmlouva");
            this.tbZbyvaSmlouva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZbyvaSmlouva.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.tbZbyvaSmlouva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbZbyvaSmlouva.MaxLength = 32767;
            this.tbZbyvaSmlouva.Multiline = false;
            this.tbZbyvaSmlouva.Name = "tbZbyvaSmlouva";
            this.tbZbyvaSmlouva.NullText = "";
            this.tbZbyvaSmlouva.PasswordChar = '\0';
            this.tbZbyvaSmlouva.PovinnePole = false;
            this.tbZbyvaSmlouva.ReadOnly = true;
            this.tbZbyvaSmlouva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbZbyvaSmlouva, ((bool)(resources.GetObject("tbZbyvaSmlouva.ShowHelp"))));
            this.tbZbyvaSmlouva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.tbZbyvaSmlouva, resources.GetString("tbZbyvaSmlouva.ToolTipTitle"));
            this.tbZbyvaSmlouva.TrimEnd = true;
            this.tbZbyvaSmlouva.TrimStart = false;
            this.tbZbyvaSmlouva.UserCultureOverride = true;
            this.tbZbyvaSmlouva.Value = resources.GetObject("tbZbyvaSmlouva.Value");
            this.tbZbyvaSmlouva.WordWrap = true;
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            this.helpProvider.SetShowHelp(this.label51, ((bool)(resources.GetObject("label51.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label51, resources.GetString("label51.ToolTipTitle"));
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            this.helpProvider.SetShowHelp(this.label52, ((bool)(resources.GetObject("label52.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label52, resources.GetString("label52.ToolTipTitle"));
            // 
            // tbCelkemZaSmlouvu
            // 
            this.tbCelkemZaSmlouvu.AcceptsTab = false;
            this.tbCelkemZaSmlouvu.AllowDbNull = true;
            this.tbCelkemZaSmlouvu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCelkemZaSmlouvu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCelkemZaSmlouvu.CaseSensitive = false;
            this.tbCelkemZaSmlouvu.CopyWithLiterals = true;
            this.tbCelkemZaSmlouvu.Culture = 0;
            this.tbCelkemZaSmlouvu.CurrentTimeZone = true;
            this.tbCelkemZaSmlouvu.CustomFormat = "";
            this.tbCelkemZaSmlouvu.DataSource = null;
            this.tbCelkemZaSmlouvu.DataType = typeof(string);
            this.tbCelkemZaSmlouvu.DateTimeInput = true;
            this.tbCelkemZaSmlouvu.EditMask = null;
            this.tbCelkemZaSmlouvu.EmptyAsNull = false;
            resources.ApplyResources(this.tbCelkemZaSmlouvu, "tbCelkemZaSmlouvu");
            this.tbCelkemZaSmlouvu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCelkemZaSmlouvu.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.tbCelkemZaSmlouvu.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbCelkemZaSmlouvu.MaxLength = 32767;
            this.tbCelkemZaSmlouvu.Multiline = false;
            this.tbCelkemZaSmlouvu.Name = "tbCelkemZaSmlouvu";
            this.tbCelkemZaSmlouvu.NullText = "";
            this.tbCelkemZaSmlouvu.PasswordChar = '\0';
            this.tbCelkemZaSmlouvu.PovinnePole = false;
            this.tbCelkemZaSmlouvu.ReadOnly = true;
            this.tbCelkemZaSmlouvu.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbCelkemZaSmlouvu, ((bool)(resources.GetObject("tbCelkemZaSmlouvu.ShowHelp"))));
            this.tbCelkemZaSmlouvu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.tbCelkemZaSmlouvu, resources.GetString("tbCelkemZaSmlouvu.ToolTipTitle"));
            this.tbCelkemZaSmlouvu.TrimEnd = true;
            this.tbCelkemZaSmlouvu.TrimStart = false;
            this.tbCelkemZaSmlouvu.UserCultureOverride = true;
            this.tbCelkemZaSmlouvu.Value = resources.GetObject("tbCelkemZaSmlouvu.Value");
            this.tbCelkemZaSmlouvu.WordWrap = true;
            // 
            // aspeTextBox16
            // 
            this.aspeTextBox16.AcceptsTab = false;
            this.aspeTextBox16.AllowDbNull = true;
            this.aspeTextBox16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox16.CaseSensitive = false;
            this.aspeTextBox16.CopyWithLiterals = true;
            this.aspeTextBox16.Culture = 0;
            this.aspeTextBox16.CurrentTimeZone = true;
            this.aspeTextBox16.CustomFormat = "";
            this.aspeTextBox16.DataSource = null;
            this.aspeTextBox16.DataType = typeof(string);
            this.aspeTextBox16.DateTimeInput = true;
            this.aspeTextBox16.EditMask = null;
            this.aspeTextBox16.EmptyAsNull = false;
            resources.ApplyResources(this.aspeTextBox16, "aspeTextBox16");
            this.aspeTextBox16.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox16.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.aspeTextBox16.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.aspeTextBox16.MaxLength = 32767;
            this.aspeTextBox16.Multiline = false;
            this.aspeTextBox16.Name = "aspeTextBox16";
            this.aspeTextBox16.NullText = "";
            this.aspeTextBox16.PasswordChar = '\0';
            this.aspeTextBox16.PovinnePole = false;
            this.aspeTextBox16.ReadOnly = true;
            this.aspeTextBox16.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.aspeTextBox16, ((bool)(resources.GetObject("aspeTextBox16.ShowHelp"))));
            this.aspeTextBox16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.aspeTextBox16, resources.GetString("aspeTextBox16.ToolTipTitle"));
            this.aspeTextBox16.TrimEnd = true;
            this.aspeTextBox16.TrimStart = false;
            this.aspeTextBox16.UserCultureOverride = true;
            this.aspeTextBox16.Value = resources.GetObject("aspeTextBox16.Value");
            this.aspeTextBox16.WordWrap = true;
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            this.helpProvider.SetShowHelp(this.label49, ((bool)(resources.GetObject("label49.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label49, resources.GetString("label49.ToolTipTitle"));
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.button3.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11;
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.button8.Image = global::AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13;
            resources.ApplyResources(this.button8, "button8");
            this.button8.Name = "button8";
            this.helpProvider.SetShowHelp(this.button8, ((bool)(resources.GetObject("button8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button8, resources.GetString("button8.ToolTipTitle"));
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // l8
            // 
            resources.ApplyResources(this.l8, "l8");
            this.l8.Name = "l8";
            this.helpProvider.SetShowHelp(this.l8, ((bool)(resources.GetObject("l8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.l8, resources.GetString("l8.ToolTipTitle"));
            // 
            // rozpis_zd_lbl
            // 
            this.rozpis_zd_lbl.AcceptsTab = false;
            this.rozpis_zd_lbl.AllowDbNull = true;
            this.rozpis_zd_lbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozpis_zd_lbl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.rozpis_zd_lbl.CaseSensitive = false;
            this.rozpis_zd_lbl.CopyWithLiterals = true;
            this.rozpis_zd_lbl.Culture = 0;
            this.rozpis_zd_lbl.CurrentTimeZone = true;
            this.rozpis_zd_lbl.CustomFormat = "";
            this.rozpis_zd_lbl.DataSource = null;
            this.rozpis_zd_lbl.DataType = typeof(string);
            this.rozpis_zd_lbl.DateTimeInput = true;
            this.rozpis_zd_lbl.EditMask = null;
            this.rozpis_zd_lbl.EmptyAsNull = false;
            resources.ApplyResources(this.rozpis_zd_lbl, "rozpis_zd_lbl");
            this.rozpis_zd_lbl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rozpis_zd_lbl.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.rozpis_zd_lbl.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.rozpis_zd_lbl.MaxLength = 32767;
            this.rozpis_zd_lbl.Multiline = false;
            this.rozpis_zd_lbl.Name = "rozpis_zd_lbl";
            this.rozpis_zd_lbl.NullText = "";
            this.rozpis_zd_lbl.PasswordChar = '\0';
            this.rozpis_zd_lbl.PovinnePole = false;
            this.rozpis_zd_lbl.ReadOnly = true;
            this.rozpis_zd_lbl.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.rozpis_zd_lbl, ((bool)(resources.GetObject("rozpis_zd_lbl.ShowHelp"))));
            this.rozpis_zd_lbl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.rozpis_zd_lbl, resources.GetString("rozpis_zd_lbl.ToolTipTitle"));
            this.rozpis_zd_lbl.TrimEnd = true;
            this.rozpis_zd_lbl.TrimStart = false;
            this.rozpis_zd_lbl.UserCultureOverride = true;
            this.rozpis_zd_lbl.Value = resources.GetObject("rozpis_zd_lbl.Value");
            this.rozpis_zd_lbl.WordWrap = true;
            // 
            // c1FlexGrid3
            // 
            this.c1FlexGrid3.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexGrid3.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid3.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            resources.ApplyResources(this.c1FlexGrid3, "c1FlexGrid3");
            this.c1FlexGrid3.ExtendLastCol = true;
            this.c1FlexGrid3.Name = "c1FlexGrid3";
            this.c1FlexGrid3.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.helpProvider.SetShowHelp(this.c1FlexGrid3, ((bool)(resources.GetObject("c1FlexGrid3.ShowHelp"))));
            this.c1FlexGrid3.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid3.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid3, resources.GetString("c1FlexGrid3.ToolTipTitle"));
            this.c1FlexGrid3.RowColChange += new System.EventHandler(this.c1FlexGrid3_RowColChange);
            this.c1FlexGrid3.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_BeforeEdit);
            this.c1FlexGrid3.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_AfterEdit);
            this.c1FlexGrid3.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid3_SetupEditor);
            // 
            // data1
            // 
            this.data1.Credentials = null;
            this.data1.Url = "http://erp-gateway.example:7777/erpservice/data.asmx";
            this.data1.UseDefaultCredentials = false;
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            this.helpProvider.SetShowHelp(this.label57, ((bool)(resources.GetObject("label57.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label57, resources.GetString("label57.ToolTipTitle"));
            // 
            // c1ExTextBox2
            // 
            this.c1ExTextBox2.AcceptsTab = false;
            this.c1ExTextBox2.AllowDbNull = true;
            this.c1ExTextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox2.CaseSensitive = false;
            this.c1ExTextBox2.CopyWithLiterals = true;
            this.c1ExTextBox2.Culture = 0;
            this.c1ExTextBox2.CurrentTimeZone = true;
            this.c1ExTextBox2.CustomFormat = "";
            this.c1ExTextBox2.DataSource = null;
            this.c1ExTextBox2.DataType = typeof(string);
            this.c1ExTextBox2.DateTimeInput = true;
            this.c1ExTextBox2.EditMask = null;
            this.c1ExTextBox2.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBox2, "c1ExTextBox2");
            this.c1ExTextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBox2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox2.MaxLength = 32767;
            this.c1ExTextBox2.Multiline = false;
            this.c1ExTextBox2.Name = "c1ExTextBox2";
            this.c1ExTextBox2.NullText = "";
            this.c1ExTextBox2.PasswordChar = '\0';
            this.c1ExTextBox2.PovinnePole = false;
            this.c1ExTextBox2.ReadOnly = true;
            this.c1ExTextBox2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBox2, ((bool)(resources.GetObject("c1ExTextBox2.ShowHelp"))));
            this.c1ExTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBox2, resources.GetString("c1ExTextBox2.ToolTipTitle"));
            this.c1ExTextBox2.TrimEnd = true;
            this.c1ExTextBox2.TrimStart = false;
            this.c1ExTextBox2.UserCultureOverride = true;
            this.c1ExTextBox2.Value = resources.GetObject("c1ExTextBox2.Value");
            this.c1ExTextBox2.WordWrap = true;
            // 
            // udajeFakturace
            // 
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Name = "udajeFakturace";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_vystaveni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_znacka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_fak_obd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_odeslani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_zdan_obd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_splatnost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvyObj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateDatumSmlouvy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_zaplaceno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_doklad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_smlouva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_za_objednatele)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.dropDownPanel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TBSpravceFa77)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox38)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox36)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dt_zprava)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aspeDateTimePicker1)).EndInit();
            this.dropDownPanel3.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.dropDownPanel8.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelHorni.ResumeLayout(false);
            this.dropDownPolozky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.dropDownPanel6.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox12)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.tbCDS.ResumeLayout(false);
            this.tabRozpis.ResumeLayout(false);
            this.asPanelRozpisPodleZdroju.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbZbyvaSmlouva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCelkemZaSmlouvu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aspeTextBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rozpis_zd_lbl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
