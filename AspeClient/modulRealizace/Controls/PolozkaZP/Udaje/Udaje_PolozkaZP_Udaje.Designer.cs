namespace AspeClient.modulRealizace.Controls.PolozkaZP.Udaje
{
	partial class Udaje_PolozkaZP_Udaje
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Udaje_PolozkaZP_Udaje));
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxPoradoveCisloPolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucRozpisDodavatele = new AspeClient.modulRealizace.Controls.PolozkaZP.ucDod.ucPRDodRezim();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.c1ExTBZbyvaCelkem = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.c1TBAktMnozstvi = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1ExTBCerpanoCelkem = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPopisJazyk = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.dropDownRozpoctovano = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.dropDown = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.c1ExTextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxPR_OC_Celkem = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxPR_jNC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxPR_jOC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxPR_NC_Celk = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dropDownPanel4 = new System.Windows.Forms.Panel();
            this.dropDownPanel5 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.dropDownPanel2 = new System.Windows.Forms.Panel();
            this.c1TextBoxProvedenoCenaZbyva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxProvedenoMnozstviNaPolozce = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxProvedenoCenaNaPolozce = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.c1TextBoxProvedenoMnozstviZbyva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxProvedenoCenaCelkem = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.c1TextBoxProvedenoMnozstviCelkem = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dropDownPopis = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.textBoxAnglPopis = new System.Windows.Forms.TextBox();
            this.textBoxCeskiPopis = new System.Windows.Forms.TextBox();
            this.dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.dropDownPanel1 = new System.Windows.Forms.Panel();
            this.c1TextBoxFakturovanoCenaCelkem = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxFakturovanoMnozstviZbyva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxFakturovanoMnozstviCelkem = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxFakturovanoCenaZbyva = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxFakturovanoCenaNaPolozce = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.c1TextBoxFakturovanoMnozstviNaPolozce = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.aspeDescriptionExpander1 = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.panelJazyk = new System.Windows.Forms.Panel();
            this.labelJazyk = new System.Windows.Forms.Label();
            this.textBoxNazev_Jazyk = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.HorniPanel = new System.Windows.Forms.Panel();
            this.splitter2 = new AspeClient.Tools.mySplitter();
            this.aspeTabControl2Ex1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2Ex();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panelProVykazVymer = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.aspeRichtTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTBZbyvaCelkem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBAktMnozstvi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTBCerpanoCelkem)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownPopisJazyk.SuspendLayout();
            this.panel2.SuspendLayout();
            this.dropDownRozpoctovano.SuspendLayout();
            this.dropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPR_OC_Celkem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPR_jNC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPR_jOC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPR_NC_Celk)).BeginInit();
            this.dropDownPanel4.SuspendLayout();
            this.dropDownPanel5.SuspendLayout();
            this.dropDownPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoCenaZbyva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoMnozstviNaPolozce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoCenaNaPolozce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoMnozstviZbyva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoCenaCelkem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoMnozstviCelkem)).BeginInit();
            this.dropDownPopis.SuspendLayout();
            this.dropDownPanel3.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoCenaCelkem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoMnozstviZbyva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoMnozstviCelkem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoCenaZbyva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoCenaNaPolozce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoMnozstviNaPolozce)).BeginInit();
            this.aspeDescriptionExpander1.SuspendLayout();
            this.panelJazyk.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.aspeTabControl2Ex1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // textBoxPoradoveCisloPolozky
            // 
            this.textBoxPoradoveCisloPolozky.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPoradoveCisloPolozky.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPoradoveCisloPolozky.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPoradoveCisloPolozky.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPoradoveCisloPolozky, "textBoxPoradoveCisloPolozky");
            this.textBoxPoradoveCisloPolozky.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPoradoveCisloPolozky.MaxLength = 15;
            this.textBoxPoradoveCisloPolozky.Multiline = false;
            this.textBoxPoradoveCisloPolozky.Name = "textBoxPoradoveCisloPolozky";
            this.textBoxPoradoveCisloPolozky.PasswordChar = '\0';
            this.textBoxPoradoveCisloPolozky.PovinnePole = false;
            this.textBoxPoradoveCisloPolozky.ReadOnly = true;
            this.textBoxPoradoveCisloPolozky.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPoradoveCisloPolozky, ((bool)(resources.GetObject("textBoxPoradoveCisloPolozky.ShowHelp"))));
            this.textBoxPoradoveCisloPolozky.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPoradoveCisloPolozky.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxPoradoveCisloPolozky, resources.GetString("textBoxPoradoveCisloPolozky.ToolTipTitle"));
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.MaxLength = 15;
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.PovinnePole = false;
            this.textBox2.ReadOnly = true;
            this.textBox2.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucRozpisDodavatele);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // ucRozpisDodavatele
            // 
            resources.ApplyResources(this.ucRozpisDodavatele, "ucRozpisDodavatele");
            this.ucRozpisDodavatele.Name = "ucRozpisDodavatele";
            this.helpProvider.SetShowHelp(this.ucRozpisDodavatele, ((bool)(resources.GetObject("ucRozpisDodavatele.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucRozpisDodavatele, resources.GetString("ucRozpisDodavatele.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // c1ExTBZbyvaCelkem
            // 
            this.c1ExTBZbyvaCelkem.AcceptsTab = false;
            this.c1ExTBZbyvaCelkem.AllowDbNull = true;
            this.c1ExTBZbyvaCelkem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTBZbyvaCelkem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTBZbyvaCelkem.CaseSensitive = false;
            this.c1ExTBZbyvaCelkem.CopyWithLiterals = true;
            this.c1ExTBZbyvaCelkem.Culture = 1029;
            this.c1ExTBZbyvaCelkem.CurrentTimeZone = true;
            this.c1ExTBZbyvaCelkem.CustomFormat = "";
            this.c1ExTBZbyvaCelkem.DataSource = null;
            this.c1ExTBZbyvaCelkem.DataType = typeof(decimal);
            this.c1ExTBZbyvaCelkem.DateTimeInput = false;
            this.c1ExTBZbyvaCelkem.EditMask = null;
            this.c1ExTBZbyvaCelkem.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTBZbyvaCelkem, "c1ExTBZbyvaCelkem");
            this.c1ExTBZbyvaCelkem.ForeColor = System.Drawing.Color.Black;
            this.c1ExTBZbyvaCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTBZbyvaCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTBZbyvaCelkem.MaxLength = 32767;
            this.c1ExTBZbyvaCelkem.Multiline = false;
            this.c1ExTBZbyvaCelkem.Name = "c1ExTBZbyvaCelkem";
            this.c1ExTBZbyvaCelkem.NullText = "";
            this.c1ExTBZbyvaCelkem.PasswordChar = '\0';
            this.c1ExTBZbyvaCelkem.PovinnePole = false;
            this.c1ExTBZbyvaCelkem.ReadOnly = true;
            this.c1ExTBZbyvaCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTBZbyvaCelkem, ((bool)(resources.GetObject("c1ExTBZbyvaCelkem.ShowHelp"))));
            this.c1ExTBZbyvaCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTBZbyvaCelkem, resources.GetString("c1ExTBZbyvaCelkem.ToolTipTitle"));
            this.c1ExTBZbyvaCelkem.TrimEnd = true;
            this.c1ExTBZbyvaCelkem.TrimStart = false;
            this.c1ExTBZbyvaCelkem.UserCultureOverride = true;
            this.c1ExTBZbyvaCelkem.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1ExTBZbyvaCelkem.WordWrap = true;
            this.c1ExTBZbyvaCelkem.ValueChanged += new System.EventHandler(this.c1ExTBZbyvaCelkem_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // c1TBAktMnozstvi
            // 
            this.c1TBAktMnozstvi.AcceptsTab = false;
            this.c1TBAktMnozstvi.AllowDbNull = true;
            this.c1TBAktMnozstvi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBAktMnozstvi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBAktMnozstvi.CaseSensitive = false;
            this.c1TBAktMnozstvi.CopyWithLiterals = true;
            this.c1TBAktMnozstvi.Culture = 1029;
            this.c1TBAktMnozstvi.CurrentTimeZone = true;
            this.c1TBAktMnozstvi.CustomFormat = "";
            this.c1TBAktMnozstvi.DataSource = null;
            this.c1TBAktMnozstvi.DataType = typeof(decimal);
            this.c1TBAktMnozstvi.DateTimeInput = false;
            this.c1TBAktMnozstvi.EditMask = null;
            this.c1TBAktMnozstvi.EmptyAsNull = false;
            resources.ApplyResources(this.c1TBAktMnozstvi, "c1TBAktMnozstvi");
            this.c1TBAktMnozstvi.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TBAktMnozstvi.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TBAktMnozstvi.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TBAktMnozstvi.MaxLength = 32767;
            this.c1TBAktMnozstvi.Multiline = false;
            this.c1TBAktMnozstvi.Name = "c1TBAktMnozstvi";
            this.c1TBAktMnozstvi.NullText = "";
            this.c1TBAktMnozstvi.PasswordChar = '\0';
            this.c1TBAktMnozstvi.PovinnePole = false;
            this.c1TBAktMnozstvi.ReadOnly = true;
            this.c1TBAktMnozstvi.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TBAktMnozstvi, ((bool)(resources.GetObject("c1TBAktMnozstvi.ShowHelp"))));
            this.c1TBAktMnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TBAktMnozstvi, resources.GetString("c1TBAktMnozstvi.ToolTipTitle"));
            this.c1TBAktMnozstvi.TrimEnd = true;
            this.c1TBAktMnozstvi.TrimStart = false;
            this.c1TBAktMnozstvi.UserCultureOverride = true;
            this.c1TBAktMnozstvi.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TBAktMnozstvi.WordWrap = true;
            // 
            // c1ExTBCerpanoCelkem
            // 
            this.c1ExTBCerpanoCelkem.AcceptsTab = false;
            this.c1ExTBCerpanoCelkem.AllowDbNull = true;
            this.c1ExTBCerpanoCelkem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTBCerpanoCelkem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTBCerpanoCelkem.CaseSensitive = false;
            this.c1ExTBCerpanoCelkem.CopyWithLiterals = true;
            this.c1ExTBCerpanoCelkem.Culture = 1029;
            this.c1ExTBCerpanoCelkem.CurrentTimeZone = true;
            this.c1ExTBCerpanoCelkem.CustomFormat = "";
            this.c1ExTBCerpanoCelkem.DataSource = null;
            this.c1ExTBCerpanoCelkem.DataType = typeof(decimal);
            this.c1ExTBCerpanoCelkem.DateTimeInput = false;
            this.c1ExTBCerpanoCelkem.EditMask = null;
            this.c1ExTBCerpanoCelkem.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTBCerpanoCelkem, "c1ExTBCerpanoCelkem");
            this.c1ExTBCerpanoCelkem.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTBCerpanoCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTBCerpanoCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTBCerpanoCelkem.MaxLength = 32767;
            this.c1ExTBCerpanoCelkem.Multiline = false;
            this.c1ExTBCerpanoCelkem.Name = "c1ExTBCerpanoCelkem";
            this.c1ExTBCerpanoCelkem.NullText = "";
            this.c1ExTBCerpanoCelkem.PasswordChar = '\0';
            this.c1ExTBCerpanoCelkem.PovinnePole = false;
            this.c1ExTBCerpanoCelkem.ReadOnly = true;
            this.c1ExTBCerpanoCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTBCerpanoCelkem, ((bool)(resources.GetObject("c1ExTBCerpanoCelkem.ShowHelp"))));
            this.c1ExTBCerpanoCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTBCerpanoCelkem, resources.GetString("c1ExTBCerpanoCelkem.ToolTipTitle"));
            this.c1ExTBCerpanoCelkem.TrimEnd = true;
            this.c1ExTBCerpanoCelkem.TrimStart = false;
            this.c1ExTBCerpanoCelkem.UserCultureOverride = true;
            this.c1ExTBCerpanoCelkem.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1ExTBCerpanoCelkem.WordWrap = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownPopisJazyk, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownRozpoctovano, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel5, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPopis, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel3, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionExpander1, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.panelJazyk, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            this.tableLayoutPanel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel1_MouseClick);
            // 
            // dropDownPopisJazyk
            // 
            this.dropDownPopisJazyk.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopisJazyk.ActionIcon")));
            this.dropDownPopisJazyk.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPopisJazyk, 2);
            this.dropDownPopisJazyk.Container = false;
            this.dropDownPopisJazyk.Controls.Add(this.textBox4);
            this.dropDownPopisJazyk.Controls.Add(this.textBox5);
            this.dropDownPopisJazyk.ExpandedHeight = 143;
            this.dropDownPopisJazyk.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopisJazyk.ExpandIcon")));
            resources.ApplyResources(this.dropDownPopisJazyk, "dropDownPopisJazyk");
            this.dropDownPopisJazyk.Name = "dropDownPopisJazyk";
            this.dropDownPopisJazyk.PovinnePole = false;
            this.dropDownPopisJazyk.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.dropDownPopisJazyk, ((bool)(resources.GetObject("dropDownPopisJazyk.ShowHelp"))));
            this.dropDownPopisJazyk.TextColor = System.Drawing.SystemColors.WindowText;
            this.dropDownPopisJazyk.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.dropDownPopisJazyk, resources.GetString("dropDownPopisJazyk.ToolTipTitle"));
            // 
            // textBox4
            // 
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            this.helpProvider.SetShowHelp(this.textBox4, ((bool)(resources.GetObject("textBox4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBox4, resources.GetString("textBox4.ToolTipTitle"));
            // 
            // textBox5
            // 
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.Name = "textBox5";
            this.helpProvider.SetShowHelp(this.textBox5, ((bool)(resources.GetObject("textBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBox5, resources.GetString("textBox5.ToolTipTitle"));
            // 
            // panel2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.aspeRichtTextBox1);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.ucAutoLookUpTextBox1);
            this.panel2.Controls.Add(this.ucAutoLookUpTextBox2);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.textBoxPoradoveCisloPolozky);
            this.panel2.Controls.Add(this.label32);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox1
            // 
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox1.ExpressionFilter = "";
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(" +
                    "ISNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Sesity;
            // 
            // ucAutoLookUpTextBox2
            // 
            this.ucAutoLookUpTextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox2.ExpressionFilter = "";
            this.ucAutoLookUpTextBox2.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUpTextBox2, "ucAutoLookUpTextBox2");
            this.ucAutoLookUpTextBox2.Name = "ucAutoLookUpTextBox2";
            this.ucAutoLookUpTextBox2.ReadOnly = false;
            this.ucAutoLookUpTextBox2.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox2.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(" +
                    "ISNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, ((bool)(resources.GetObject("ucAutoLookUpTextBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, resources.GetString("ucAutoLookUpTextBox2.ToolTipTitle"));
            this.ucAutoLookUpTextBox2.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Sesity;
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            this.helpProvider.SetShowHelp(this.label32, ((bool)(resources.GetObject("label32.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label32, resources.GetString("label32.ToolTipTitle"));
            // 
            // dropDownRozpoctovano
            // 
            this.dropDownRozpoctovano.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownRozpoctovano.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownRozpoctovano, 2);
            this.dropDownRozpoctovano.Controls.Add(this.dropDown);
            resources.ApplyResources(this.dropDownRozpoctovano, "dropDownRozpoctovano");
            this.dropDownRozpoctovano.ExpandedHeight = 96;
            this.dropDownRozpoctovano.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownRozpoctovano.ExpandIcon")));
            this.dropDownRozpoctovano.Name = "dropDownRozpoctovano";
            this.helpProvider.SetShowHelp(this.dropDownRozpoctovano, ((bool)(resources.GetObject("dropDownRozpoctovano.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownRozpoctovano, resources.GetString("dropDownRozpoctovano.ToolTipTitle"));
            // 
            // dropDown
            // 
            this.dropDown.BackColor = System.Drawing.Color.White;
            this.dropDown.Controls.Add(this.label22);
            this.dropDown.Controls.Add(this.label21);
            this.dropDown.Controls.Add(this.c1ExTextBox1);
            this.dropDown.Controls.Add(this.c1TextBoxPR_OC_Celkem);
            this.dropDown.Controls.Add(this.c1TextBoxPR_jNC);
            this.dropDown.Controls.Add(this.c1TextBoxPR_jOC);
            this.dropDown.Controls.Add(this.c1TextBoxPR_NC_Celk);
            this.dropDown.Controls.Add(this.label10);
            this.dropDown.Controls.Add(this.label8);
            this.dropDown.Controls.Add(this.label4);
            resources.ApplyResources(this.dropDown, "dropDown");
            this.dropDown.Name = "dropDown";
            this.helpProvider.SetShowHelp(this.dropDown, ((bool)(resources.GetObject("dropDown.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDown, resources.GetString("dropDown.ToolTipTitle"));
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
            // c1ExTextBox1
            // 
            this.c1ExTextBox1.AcceptsTab = false;
            this.c1ExTextBox1.AllowDbNull = true;
            this.c1ExTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox1.CaseSensitive = false;
            this.c1ExTextBox1.CopyWithLiterals = true;
            this.c1ExTextBox1.Culture = 1029;
            this.c1ExTextBox1.CurrentTimeZone = true;
            this.c1ExTextBox1.CustomFormat = "";
            this.c1ExTextBox1.DataSource = null;
            this.c1ExTextBox1.DataType = typeof(decimal);
            this.c1ExTextBox1.DateTimeInput = false;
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
            this.c1ExTextBox1.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1ExTextBox1.WordWrap = true;
            // 
            // c1TextBoxPR_OC_Celkem
            // 
            this.c1TextBoxPR_OC_Celkem.AcceptsTab = false;
            this.c1TextBoxPR_OC_Celkem.AllowDbNull = true;
            this.c1TextBoxPR_OC_Celkem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPR_OC_Celkem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPR_OC_Celkem.CaseSensitive = false;
            this.c1TextBoxPR_OC_Celkem.CopyWithLiterals = true;
            this.c1TextBoxPR_OC_Celkem.Culture = 1029;
            this.c1TextBoxPR_OC_Celkem.CurrentTimeZone = true;
            this.c1TextBoxPR_OC_Celkem.CustomFormat = "";
            this.c1TextBoxPR_OC_Celkem.DataSource = null;
            this.c1TextBoxPR_OC_Celkem.DataType = typeof(decimal);
            this.c1TextBoxPR_OC_Celkem.DateTimeInput = false;
            this.c1TextBoxPR_OC_Celkem.EditMask = null;
            this.c1TextBoxPR_OC_Celkem.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxPR_OC_Celkem, "c1TextBoxPR_OC_Celkem");
            this.c1TextBoxPR_OC_Celkem.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxPR_OC_Celkem.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxPR_OC_Celkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxPR_OC_Celkem.MaxLength = 32767;
            this.c1TextBoxPR_OC_Celkem.Multiline = false;
            this.c1TextBoxPR_OC_Celkem.Name = "c1TextBoxPR_OC_Celkem";
            this.c1TextBoxPR_OC_Celkem.NullText = "";
            this.c1TextBoxPR_OC_Celkem.PasswordChar = '\0';
            this.c1TextBoxPR_OC_Celkem.PovinnePole = false;
            this.c1TextBoxPR_OC_Celkem.ReadOnly = true;
            this.c1TextBoxPR_OC_Celkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxPR_OC_Celkem, ((bool)(resources.GetObject("c1TextBoxPR_OC_Celkem.ShowHelp"))));
            this.c1TextBoxPR_OC_Celkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxPR_OC_Celkem, resources.GetString("c1TextBoxPR_OC_Celkem.ToolTipTitle"));
            this.c1TextBoxPR_OC_Celkem.TrimEnd = true;
            this.c1TextBoxPR_OC_Celkem.TrimStart = false;
            this.c1TextBoxPR_OC_Celkem.UserCultureOverride = true;
            this.c1TextBoxPR_OC_Celkem.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxPR_OC_Celkem.WordWrap = true;
            // 
            // c1TextBoxPR_jNC
            // 
            this.c1TextBoxPR_jNC.AcceptsTab = false;
            this.c1TextBoxPR_jNC.AllowDbNull = true;
            this.c1TextBoxPR_jNC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPR_jNC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPR_jNC.CaseSensitive = false;
            this.c1TextBoxPR_jNC.CopyWithLiterals = true;
            this.c1TextBoxPR_jNC.Culture = 1029;
            this.c1TextBoxPR_jNC.CurrentTimeZone = true;
            this.c1TextBoxPR_jNC.CustomFormat = "";
            this.c1TextBoxPR_jNC.DataSource = null;
            this.c1TextBoxPR_jNC.DataType = typeof(decimal);
            this.c1TextBoxPR_jNC.DateTimeInput = false;
            this.c1TextBoxPR_jNC.EditMask = null;
            this.c1TextBoxPR_jNC.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxPR_jNC, "c1TextBoxPR_jNC");
            this.c1TextBoxPR_jNC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxPR_jNC.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxPR_jNC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxPR_jNC.MaxLength = 32767;
            this.c1TextBoxPR_jNC.Multiline = false;
            this.c1TextBoxPR_jNC.Name = "c1TextBoxPR_jNC";
            this.c1TextBoxPR_jNC.NullText = "";
            this.c1TextBoxPR_jNC.PasswordChar = '\0';
            this.c1TextBoxPR_jNC.PovinnePole = false;
            this.c1TextBoxPR_jNC.ReadOnly = true;
            this.c1TextBoxPR_jNC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxPR_jNC, ((bool)(resources.GetObject("c1TextBoxPR_jNC.ShowHelp"))));
            this.c1TextBoxPR_jNC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxPR_jNC, resources.GetString("c1TextBoxPR_jNC.ToolTipTitle"));
            this.c1TextBoxPR_jNC.TrimEnd = true;
            this.c1TextBoxPR_jNC.TrimStart = false;
            this.c1TextBoxPR_jNC.UserCultureOverride = true;
            this.c1TextBoxPR_jNC.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxPR_jNC.WordWrap = true;
            // 
            // c1TextBoxPR_jOC
            // 
            this.c1TextBoxPR_jOC.AcceptsTab = false;
            this.c1TextBoxPR_jOC.AllowDbNull = true;
            this.c1TextBoxPR_jOC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPR_jOC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPR_jOC.CaseSensitive = false;
            this.c1TextBoxPR_jOC.CopyWithLiterals = true;
            this.c1TextBoxPR_jOC.Culture = 1029;
            this.c1TextBoxPR_jOC.CurrentTimeZone = true;
            this.c1TextBoxPR_jOC.CustomFormat = "";
            this.c1TextBoxPR_jOC.DataSource = null;
            this.c1TextBoxPR_jOC.DataType = typeof(decimal);
            this.c1TextBoxPR_jOC.DateTimeInput = false;
            this.c1TextBoxPR_jOC.EditMask = null;
            this.c1TextBoxPR_jOC.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxPR_jOC, "c1TextBoxPR_jOC");
            this.c1TextBoxPR_jOC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxPR_jOC.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxPR_jOC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxPR_jOC.MaxLength = 32767;
            this.c1TextBoxPR_jOC.Multiline = false;
            this.c1TextBoxPR_jOC.Name = "c1TextBoxPR_jOC";
            this.c1TextBoxPR_jOC.NullText = "";
            this.c1TextBoxPR_jOC.PasswordChar = '\0';
            this.c1TextBoxPR_jOC.PovinnePole = false;
            this.c1TextBoxPR_jOC.ReadOnly = true;
            this.c1TextBoxPR_jOC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxPR_jOC, ((bool)(resources.GetObject("c1TextBoxPR_jOC.ShowHelp"))));
            this.c1TextBoxPR_jOC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxPR_jOC, resources.GetString("c1TextBoxPR_jOC.ToolTipTitle"));
            this.c1TextBoxPR_jOC.TrimEnd = true;
            this.c1TextBoxPR_jOC.TrimStart = false;
            this.c1TextBoxPR_jOC.UserCultureOverride = true;
            this.c1TextBoxPR_jOC.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxPR_jOC.WordWrap = true;
            // 
            // c1TextBoxPR_NC_Celk
            // 
            this.c1TextBoxPR_NC_Celk.AcceptsTab = false;
            this.c1TextBoxPR_NC_Celk.AllowDbNull = true;
            this.c1TextBoxPR_NC_Celk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPR_NC_Celk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPR_NC_Celk.CaseSensitive = false;
            this.c1TextBoxPR_NC_Celk.CopyWithLiterals = true;
            this.c1TextBoxPR_NC_Celk.Culture = 1029;
            this.c1TextBoxPR_NC_Celk.CurrentTimeZone = true;
            this.c1TextBoxPR_NC_Celk.CustomFormat = "";
            this.c1TextBoxPR_NC_Celk.DataSource = null;
            this.c1TextBoxPR_NC_Celk.DataType = typeof(decimal);
            this.c1TextBoxPR_NC_Celk.DateTimeInput = false;
            this.c1TextBoxPR_NC_Celk.EditMask = null;
            this.c1TextBoxPR_NC_Celk.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxPR_NC_Celk, "c1TextBoxPR_NC_Celk");
            this.c1TextBoxPR_NC_Celk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxPR_NC_Celk.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxPR_NC_Celk.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxPR_NC_Celk.MaxLength = 32767;
            this.c1TextBoxPR_NC_Celk.Multiline = false;
            this.c1TextBoxPR_NC_Celk.Name = "c1TextBoxPR_NC_Celk";
            this.c1TextBoxPR_NC_Celk.NullText = "";
            this.c1TextBoxPR_NC_Celk.PasswordChar = '\0';
            this.c1TextBoxPR_NC_Celk.PovinnePole = false;
            this.c1TextBoxPR_NC_Celk.ReadOnly = true;
            this.c1TextBoxPR_NC_Celk.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxPR_NC_Celk, ((bool)(resources.GetObject("c1TextBoxPR_NC_Celk.ShowHelp"))));
            this.c1TextBoxPR_NC_Celk.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxPR_NC_Celk, resources.GetString("c1TextBoxPR_NC_Celk.ToolTipTitle"));
            this.c1TextBoxPR_NC_Celk.TrimEnd = true;
            this.c1TextBoxPR_NC_Celk.TrimStart = false;
            this.c1TextBoxPR_NC_Celk.UserCultureOverride = true;
            this.c1TextBoxPR_NC_Celk.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxPR_NC_Celk.WordWrap = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // dropDownPanel4
            // 
            this.dropDownPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPanel4, 2);
            this.dropDownPanel4.Controls.Add(this.label11);
            this.dropDownPanel4.Controls.Add(this.label5);
            this.dropDownPanel4.Controls.Add(this.label2);
            this.dropDownPanel4.Controls.Add(this.c1ExTBZbyvaCelkem);
            this.dropDownPanel4.Controls.Add(this.c1ExTBCerpanoCelkem);
            this.dropDownPanel4.Controls.Add(this.c1TBAktMnozstvi);
            resources.ApplyResources(this.dropDownPanel4, "dropDownPanel4");
            this.dropDownPanel4.Name = "dropDownPanel4";
            this.helpProvider.SetShowHelp(this.dropDownPanel4, ((bool)(resources.GetObject("dropDownPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel4, resources.GetString("dropDownPanel4.ToolTipTitle"));
            // 
            // dropDownPanel5
            // 
            this.dropDownPanel5.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ActionIcon")));
            this.dropDownPanel5.Controls.Add(this.dropDownPanel2);
            resources.ApplyResources(this.dropDownPanel5, "dropDownPanel5");
            this.dropDownPanel5.ExpandedHeight = 156;
            this.dropDownPanel5.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel5.ExpandIcon")));
            this.dropDownPanel5.Name = "dropDownPanel5";
            this.helpProvider.SetShowHelp(this.dropDownPanel5, ((bool)(resources.GetObject("dropDownPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel5, resources.GetString("dropDownPanel5.ToolTipTitle"));
            // 
            // dropDownPanel2
            // 
            this.dropDownPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dropDownPanel2.Controls.Add(this.c1TextBoxProvedenoCenaZbyva);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxProvedenoMnozstviNaPolozce);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxProvedenoCenaNaPolozce);
            this.dropDownPanel2.Controls.Add(this.label15);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxProvedenoMnozstviZbyva);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxProvedenoCenaCelkem);
            this.dropDownPanel2.Controls.Add(this.label17);
            this.dropDownPanel2.Controls.Add(this.label13);
            this.dropDownPanel2.Controls.Add(this.label3);
            this.dropDownPanel2.Controls.Add(this.c1TextBoxProvedenoMnozstviCelkem);
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.Name = "dropDownPanel2";
            this.helpProvider.SetShowHelp(this.dropDownPanel2, ((bool)(resources.GetObject("dropDownPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
            // 
            // c1TextBoxProvedenoCenaZbyva
            // 
            this.c1TextBoxProvedenoCenaZbyva.AcceptsTab = false;
            this.c1TextBoxProvedenoCenaZbyva.AllowDbNull = true;
            this.c1TextBoxProvedenoCenaZbyva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProvedenoCenaZbyva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProvedenoCenaZbyva.CaseSensitive = false;
            this.c1TextBoxProvedenoCenaZbyva.CopyWithLiterals = true;
            this.c1TextBoxProvedenoCenaZbyva.Culture = 1029;
            this.c1TextBoxProvedenoCenaZbyva.CurrentTimeZone = true;
            this.c1TextBoxProvedenoCenaZbyva.CustomFormat = "";
            this.c1TextBoxProvedenoCenaZbyva.DataSource = null;
            this.c1TextBoxProvedenoCenaZbyva.DataType = typeof(decimal);
            this.c1TextBoxProvedenoCenaZbyva.DateTimeInput = false;
            this.c1TextBoxProvedenoCenaZbyva.EditMask = null;
            this.c1TextBoxProvedenoCenaZbyva.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxProvedenoCenaZbyva, "c1TextBoxProvedenoCenaZbyva");
            this.c1TextBoxProvedenoCenaZbyva.ForeColor = System.Drawing.Color.Black;
            this.c1TextBoxProvedenoCenaZbyva.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProvedenoCenaZbyva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxProvedenoCenaZbyva.MaxLength = 32767;
            this.c1TextBoxProvedenoCenaZbyva.Multiline = false;
            this.c1TextBoxProvedenoCenaZbyva.Name = "c1TextBoxProvedenoCenaZbyva";
            this.c1TextBoxProvedenoCenaZbyva.NullText = "";
            this.c1TextBoxProvedenoCenaZbyva.PasswordChar = '\0';
            this.c1TextBoxProvedenoCenaZbyva.PovinnePole = false;
            this.c1TextBoxProvedenoCenaZbyva.ReadOnly = true;
            this.c1TextBoxProvedenoCenaZbyva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProvedenoCenaZbyva, ((bool)(resources.GetObject("c1TextBoxProvedenoCenaZbyva.ShowHelp"))));
            this.c1TextBoxProvedenoCenaZbyva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxProvedenoCenaZbyva, resources.GetString("c1TextBoxProvedenoCenaZbyva.ToolTipTitle"));
            this.c1TextBoxProvedenoCenaZbyva.TrimEnd = true;
            this.c1TextBoxProvedenoCenaZbyva.TrimStart = false;
            this.c1TextBoxProvedenoCenaZbyva.UserCultureOverride = true;
            this.c1TextBoxProvedenoCenaZbyva.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxProvedenoCenaZbyva.WordWrap = true;
            // 
            // c1TextBoxProvedenoMnozstviNaPolozce
            // 
            this.c1TextBoxProvedenoMnozstviNaPolozce.AcceptsTab = false;
            this.c1TextBoxProvedenoMnozstviNaPolozce.AllowDbNull = true;
            this.c1TextBoxProvedenoMnozstviNaPolozce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxProvedenoMnozstviNaPolozce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxProvedenoMnozstviNaPolozce.CaseSensitive = false;
            this.c1TextBoxProvedenoMnozstviNaPolozce.CopyWithLiterals = true;
            this.c1TextBoxProvedenoMnozstviNaPolozce.Culture = 1029;
            this.c1TextBoxProvedenoMnozstviNaPolozce.CurrentTimeZone = true;
            this.c1TextBoxProvedenoMnozstviNaPolozce.CustomFormat = "";
            this.c1TextBoxProvedenoMnozstviNaPolozce.DataSource = null;
            this.c1TextBoxProvedenoMnozstviNaPolozce.DataType = typeof(decimal);
            this.c1TextBoxProvedenoMnozstviNaPolozce.DateTimeInput = false;
            this.c1TextBoxProvedenoMnozstviNaPolozce.EditMask = null;
            this.c1TextBoxProvedenoMnozstviNaPolozce.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxProvedenoMnozstviNaPolozce, "c1TextBoxProvedenoMnozstviNaPolozce");
            this.c1TextBoxProvedenoMnozstviNaPolozce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxProvedenoMnozstviNaPolozce.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProvedenoMnozstviNaPolozce.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxProvedenoMnozstviNaPolozce.MaxLength = 32767;
            this.c1TextBoxProvedenoMnozstviNaPolozce.Multiline = false;
            this.c1TextBoxProvedenoMnozstviNaPolozce.Name = "c1TextBoxProvedenoMnozstviNaPolozce";
            this.c1TextBoxProvedenoMnozstviNaPolozce.NullText = "";
            this.c1TextBoxProvedenoMnozstviNaPolozce.PasswordChar = '\0';
            this.c1TextBoxProvedenoMnozstviNaPolozce.PovinnePole = false;
            this.c1TextBoxProvedenoMnozstviNaPolozce.ReadOnly = false;
            this.c1TextBoxProvedenoMnozstviNaPolozce.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProvedenoMnozstviNaPolozce, ((bool)(resources.GetObject("c1TextBoxProvedenoMnozstviNaPolozce.ShowHelp"))));
            this.c1TextBoxProvedenoMnozstviNaPolozce.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxProvedenoMnozstviNaPolozce, resources.GetString("c1TextBoxProvedenoMnozstviNaPolozce.ToolTipTitle"));
            this.c1TextBoxProvedenoMnozstviNaPolozce.TrimEnd = true;
            this.c1TextBoxProvedenoMnozstviNaPolozce.TrimStart = false;
            this.c1TextBoxProvedenoMnozstviNaPolozce.UserCultureOverride = true;
            this.c1TextBoxProvedenoMnozstviNaPolozce.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxProvedenoMnozstviNaPolozce.WordWrap = true;
            this.c1TextBoxProvedenoMnozstviNaPolozce.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxProvedenoMnozstviNaPolozce_CultureInfoSetup);
            this.c1TextBoxProvedenoMnozstviNaPolozce.Leave += new System.EventHandler(this.c1TextBoxProvedenoMnozstviNaPolozce_Leave);
            this.c1TextBoxProvedenoMnozstviNaPolozce.Validating += new System.ComponentModel.CancelEventHandler(this.c1TextBoxProvedenoMnozstviNaPolozce_Validating);
            this.c1TextBoxProvedenoMnozstviNaPolozce.Validated += new System.EventHandler(this.c1TextBoxProvedenoMnozstviNaPolozce_Validated);
            // 
            // c1TextBoxProvedenoCenaNaPolozce
            // 
            this.c1TextBoxProvedenoCenaNaPolozce.AcceptsTab = false;
            this.c1TextBoxProvedenoCenaNaPolozce.AllowDbNull = true;
            this.c1TextBoxProvedenoCenaNaPolozce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxProvedenoCenaNaPolozce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxProvedenoCenaNaPolozce.CaseSensitive = false;
            this.c1TextBoxProvedenoCenaNaPolozce.CopyWithLiterals = true;
            this.c1TextBoxProvedenoCenaNaPolozce.Culture = 1029;
            this.c1TextBoxProvedenoCenaNaPolozce.CurrentTimeZone = true;
            this.c1TextBoxProvedenoCenaNaPolozce.CustomFormat = "";
            this.c1TextBoxProvedenoCenaNaPolozce.DataSource = null;
            this.c1TextBoxProvedenoCenaNaPolozce.DataType = typeof(decimal);
            this.c1TextBoxProvedenoCenaNaPolozce.DateTimeInput = false;
            this.c1TextBoxProvedenoCenaNaPolozce.EditMask = null;
            this.c1TextBoxProvedenoCenaNaPolozce.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxProvedenoCenaNaPolozce, "c1TextBoxProvedenoCenaNaPolozce");
            this.c1TextBoxProvedenoCenaNaPolozce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxProvedenoCenaNaPolozce.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProvedenoCenaNaPolozce.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxProvedenoCenaNaPolozce.MaxLength = 32767;
            this.c1TextBoxProvedenoCenaNaPolozce.Multiline = false;
            this.c1TextBoxProvedenoCenaNaPolozce.Name = "c1TextBoxProvedenoCenaNaPolozce";
            this.c1TextBoxProvedenoCenaNaPolozce.NullText = "";
            this.c1TextBoxProvedenoCenaNaPolozce.PasswordChar = '\0';
            this.c1TextBoxProvedenoCenaNaPolozce.PovinnePole = false;
            this.c1TextBoxProvedenoCenaNaPolozce.ReadOnly = true;
            this.c1TextBoxProvedenoCenaNaPolozce.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProvedenoCenaNaPolozce, ((bool)(resources.GetObject("c1TextBoxProvedenoCenaNaPolozce.ShowHelp"))));
            this.c1TextBoxProvedenoCenaNaPolozce.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxProvedenoCenaNaPolozce, resources.GetString("c1TextBoxProvedenoCenaNaPolozce.ToolTipTitle"));
            this.c1TextBoxProvedenoCenaNaPolozce.TrimEnd = true;
            this.c1TextBoxProvedenoCenaNaPolozce.TrimStart = false;
            this.c1TextBoxProvedenoCenaNaPolozce.UserCultureOverride = true;
            this.c1TextBoxProvedenoCenaNaPolozce.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxProvedenoCenaNaPolozce.WordWrap = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // c1TextBoxProvedenoMnozstviZbyva
            // 
            this.c1TextBoxProvedenoMnozstviZbyva.AcceptsTab = false;
            this.c1TextBoxProvedenoMnozstviZbyva.AllowDbNull = true;
            this.c1TextBoxProvedenoMnozstviZbyva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProvedenoMnozstviZbyva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProvedenoMnozstviZbyva.CaseSensitive = false;
            this.c1TextBoxProvedenoMnozstviZbyva.CopyWithLiterals = true;
            this.c1TextBoxProvedenoMnozstviZbyva.Culture = 1029;
            this.c1TextBoxProvedenoMnozstviZbyva.CurrentTimeZone = true;
            this.c1TextBoxProvedenoMnozstviZbyva.CustomFormat = "";
            this.c1TextBoxProvedenoMnozstviZbyva.DataSource = null;
            this.c1TextBoxProvedenoMnozstviZbyva.DataType = typeof(decimal);
            this.c1TextBoxProvedenoMnozstviZbyva.DateTimeInput = false;
            this.c1TextBoxProvedenoMnozstviZbyva.EditMask = null;
            this.c1TextBoxProvedenoMnozstviZbyva.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxProvedenoMnozstviZbyva, "c1TextBoxProvedenoMnozstviZbyva");
            this.c1TextBoxProvedenoMnozstviZbyva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxProvedenoMnozstviZbyva.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProvedenoMnozstviZbyva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxProvedenoMnozstviZbyva.MaxLength = 32767;
            this.c1TextBoxProvedenoMnozstviZbyva.Multiline = false;
            this.c1TextBoxProvedenoMnozstviZbyva.Name = "c1TextBoxProvedenoMnozstviZbyva";
            this.c1TextBoxProvedenoMnozstviZbyva.NullText = "";
            this.c1TextBoxProvedenoMnozstviZbyva.PasswordChar = '\0';
            this.c1TextBoxProvedenoMnozstviZbyva.PovinnePole = false;
            this.c1TextBoxProvedenoMnozstviZbyva.ReadOnly = true;
            this.c1TextBoxProvedenoMnozstviZbyva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProvedenoMnozstviZbyva, ((bool)(resources.GetObject("c1TextBoxProvedenoMnozstviZbyva.ShowHelp"))));
            this.c1TextBoxProvedenoMnozstviZbyva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxProvedenoMnozstviZbyva, resources.GetString("c1TextBoxProvedenoMnozstviZbyva.ToolTipTitle"));
            this.c1TextBoxProvedenoMnozstviZbyva.TrimEnd = true;
            this.c1TextBoxProvedenoMnozstviZbyva.TrimStart = false;
            this.c1TextBoxProvedenoMnozstviZbyva.UserCultureOverride = true;
            this.c1TextBoxProvedenoMnozstviZbyva.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxProvedenoMnozstviZbyva.WordWrap = true;
            this.c1TextBoxProvedenoMnozstviZbyva.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxProvedenoMnozstviNaPolozce_CultureInfoSetup);
            // 
            // c1TextBoxProvedenoCenaCelkem
            // 
            this.c1TextBoxProvedenoCenaCelkem.AcceptsTab = false;
            this.c1TextBoxProvedenoCenaCelkem.AllowDbNull = true;
            this.c1TextBoxProvedenoCenaCelkem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProvedenoCenaCelkem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProvedenoCenaCelkem.CaseSensitive = false;
            this.c1TextBoxProvedenoCenaCelkem.CopyWithLiterals = true;
            this.c1TextBoxProvedenoCenaCelkem.Culture = 1029;
            this.c1TextBoxProvedenoCenaCelkem.CurrentTimeZone = true;
            this.c1TextBoxProvedenoCenaCelkem.CustomFormat = "";
            this.c1TextBoxProvedenoCenaCelkem.DataSource = null;
            this.c1TextBoxProvedenoCenaCelkem.DataType = typeof(decimal);
            this.c1TextBoxProvedenoCenaCelkem.DateTimeInput = false;
            this.c1TextBoxProvedenoCenaCelkem.EditMask = null;
            this.c1TextBoxProvedenoCenaCelkem.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxProvedenoCenaCelkem, "c1TextBoxProvedenoCenaCelkem");
            this.c1TextBoxProvedenoCenaCelkem.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxProvedenoCenaCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProvedenoCenaCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxProvedenoCenaCelkem.MaxLength = 32767;
            this.c1TextBoxProvedenoCenaCelkem.Multiline = false;
            this.c1TextBoxProvedenoCenaCelkem.Name = "c1TextBoxProvedenoCenaCelkem";
            this.c1TextBoxProvedenoCenaCelkem.NullText = "";
            this.c1TextBoxProvedenoCenaCelkem.PasswordChar = '\0';
            this.c1TextBoxProvedenoCenaCelkem.PovinnePole = false;
            this.c1TextBoxProvedenoCenaCelkem.ReadOnly = true;
            this.c1TextBoxProvedenoCenaCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProvedenoCenaCelkem, ((bool)(resources.GetObject("c1TextBoxProvedenoCenaCelkem.ShowHelp"))));
            this.c1TextBoxProvedenoCenaCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxProvedenoCenaCelkem, resources.GetString("c1TextBoxProvedenoCenaCelkem.ToolTipTitle"));
            this.c1TextBoxProvedenoCenaCelkem.TrimEnd = true;
            this.c1TextBoxProvedenoCenaCelkem.TrimStart = false;
            this.c1TextBoxProvedenoCenaCelkem.UserCultureOverride = true;
            this.c1TextBoxProvedenoCenaCelkem.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxProvedenoCenaCelkem.WordWrap = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // c1TextBoxProvedenoMnozstviCelkem
            // 
            this.c1TextBoxProvedenoMnozstviCelkem.AcceptsTab = false;
            this.c1TextBoxProvedenoMnozstviCelkem.AllowDbNull = true;
            this.c1TextBoxProvedenoMnozstviCelkem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProvedenoMnozstviCelkem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxProvedenoMnozstviCelkem.CaseSensitive = false;
            this.c1TextBoxProvedenoMnozstviCelkem.CopyWithLiterals = true;
            this.c1TextBoxProvedenoMnozstviCelkem.Culture = 1029;
            this.c1TextBoxProvedenoMnozstviCelkem.CurrentTimeZone = true;
            this.c1TextBoxProvedenoMnozstviCelkem.CustomFormat = "";
            this.c1TextBoxProvedenoMnozstviCelkem.DataSource = null;
            this.c1TextBoxProvedenoMnozstviCelkem.DataType = typeof(decimal);
            this.c1TextBoxProvedenoMnozstviCelkem.DateTimeInput = false;
            this.c1TextBoxProvedenoMnozstviCelkem.EditMask = null;
            this.c1TextBoxProvedenoMnozstviCelkem.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxProvedenoMnozstviCelkem, "c1TextBoxProvedenoMnozstviCelkem");
            this.c1TextBoxProvedenoMnozstviCelkem.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxProvedenoMnozstviCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProvedenoMnozstviCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxProvedenoMnozstviCelkem.MaxLength = 32767;
            this.c1TextBoxProvedenoMnozstviCelkem.Multiline = false;
            this.c1TextBoxProvedenoMnozstviCelkem.Name = "c1TextBoxProvedenoMnozstviCelkem";
            this.c1TextBoxProvedenoMnozstviCelkem.NullText = "";
            this.c1TextBoxProvedenoMnozstviCelkem.PasswordChar = '\0';
            this.c1TextBoxProvedenoMnozstviCelkem.PovinnePole = false;
            this.c1TextBoxProvedenoMnozstviCelkem.ReadOnly = true;
            this.c1TextBoxProvedenoMnozstviCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProvedenoMnozstviCelkem, ((bool)(resources.GetObject("c1TextBoxProvedenoMnozstviCelkem.ShowHelp"))));
            this.c1TextBoxProvedenoMnozstviCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxProvedenoMnozstviCelkem, resources.GetString("c1TextBoxProvedenoMnozstviCelkem.ToolTipTitle"));
            this.c1TextBoxProvedenoMnozstviCelkem.TrimEnd = true;
            this.c1TextBoxProvedenoMnozstviCelkem.TrimStart = false;
            this.c1TextBoxProvedenoMnozstviCelkem.UserCultureOverride = true;
            this.c1TextBoxProvedenoMnozstviCelkem.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxProvedenoMnozstviCelkem.WordWrap = true;
            this.c1TextBoxProvedenoMnozstviCelkem.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxProvedenoMnozstviNaPolozce_CultureInfoSetup);
            // 
            // dropDownPopis
            // 
            this.dropDownPopis.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopis.ActionIcon")));
            this.dropDownPopis.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownPopis, 2);
            this.dropDownPopis.Container = false;
            this.dropDownPopis.Controls.Add(this.textBoxAnglPopis);
            this.dropDownPopis.Controls.Add(this.textBoxCeskiPopis);
            this.dropDownPopis.ExpandedHeight = 143;
            this.dropDownPopis.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopis.ExpandIcon")));
            resources.ApplyResources(this.dropDownPopis, "dropDownPopis");
            this.dropDownPopis.Name = "dropDownPopis";
            this.dropDownPopis.PovinnePole = false;
            this.dropDownPopis.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.dropDownPopis, ((bool)(resources.GetObject("dropDownPopis.ShowHelp"))));
            this.dropDownPopis.TextColor = System.Drawing.SystemColors.WindowText;
            this.dropDownPopis.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.dropDownPopis, resources.GetString("dropDownPopis.ToolTipTitle"));
            // 
            // textBoxAnglPopis
            // 
            this.textBoxAnglPopis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxAnglPopis, "textBoxAnglPopis");
            this.textBoxAnglPopis.Name = "textBoxAnglPopis";
            this.helpProvider.SetShowHelp(this.textBoxAnglPopis, ((bool)(resources.GetObject("textBoxAnglPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxAnglPopis, resources.GetString("textBoxAnglPopis.ToolTipTitle"));
            // 
            // textBoxCeskiPopis
            // 
            this.textBoxCeskiPopis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxCeskiPopis, "textBoxCeskiPopis");
            this.textBoxCeskiPopis.Name = "textBoxCeskiPopis";
            this.helpProvider.SetShowHelp(this.textBoxCeskiPopis, ((bool)(resources.GetObject("textBoxCeskiPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxCeskiPopis, resources.GetString("textBoxCeskiPopis.ToolTipTitle"));
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            this.dropDownPanel3.Controls.Add(this.dropDownPanel1);
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.ExpandedHeight = 156;
            this.dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.helpProvider.SetShowHelp(this.dropDownPanel3, ((bool)(resources.GetObject("dropDownPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dropDownPanel1.Controls.Add(this.c1TextBoxFakturovanoCenaCelkem);
            this.dropDownPanel1.Controls.Add(this.c1TextBoxFakturovanoMnozstviZbyva);
            this.dropDownPanel1.Controls.Add(this.c1TextBoxFakturovanoMnozstviCelkem);
            this.dropDownPanel1.Controls.Add(this.c1TextBoxFakturovanoCenaZbyva);
            this.dropDownPanel1.Controls.Add(this.c1TextBoxFakturovanoCenaNaPolozce);
            this.dropDownPanel1.Controls.Add(this.label12);
            this.dropDownPanel1.Controls.Add(this.c1TextBoxFakturovanoMnozstviNaPolozce);
            this.dropDownPanel1.Controls.Add(this.label16);
            this.dropDownPanel1.Controls.Add(this.label18);
            this.dropDownPanel1.Controls.Add(this.label25);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // c1TextBoxFakturovanoCenaCelkem
            // 
            this.c1TextBoxFakturovanoCenaCelkem.AcceptsTab = false;
            this.c1TextBoxFakturovanoCenaCelkem.AllowDbNull = true;
            this.c1TextBoxFakturovanoCenaCelkem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxFakturovanoCenaCelkem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxFakturovanoCenaCelkem.CaseSensitive = false;
            this.c1TextBoxFakturovanoCenaCelkem.CopyWithLiterals = true;
            this.c1TextBoxFakturovanoCenaCelkem.Culture = 1029;
            this.c1TextBoxFakturovanoCenaCelkem.CurrentTimeZone = true;
            this.c1TextBoxFakturovanoCenaCelkem.CustomFormat = "";
            this.c1TextBoxFakturovanoCenaCelkem.DataSource = null;
            this.c1TextBoxFakturovanoCenaCelkem.DataType = typeof(decimal);
            this.c1TextBoxFakturovanoCenaCelkem.DateTimeInput = false;
            this.c1TextBoxFakturovanoCenaCelkem.EditMask = null;
            this.c1TextBoxFakturovanoCenaCelkem.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxFakturovanoCenaCelkem, "c1TextBoxFakturovanoCenaCelkem");
            this.c1TextBoxFakturovanoCenaCelkem.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxFakturovanoCenaCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxFakturovanoCenaCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxFakturovanoCenaCelkem.MaxLength = 32767;
            this.c1TextBoxFakturovanoCenaCelkem.Multiline = false;
            this.c1TextBoxFakturovanoCenaCelkem.Name = "c1TextBoxFakturovanoCenaCelkem";
            this.c1TextBoxFakturovanoCenaCelkem.NullText = "";
            this.c1TextBoxFakturovanoCenaCelkem.PasswordChar = '\0';
            this.c1TextBoxFakturovanoCenaCelkem.PovinnePole = false;
            this.c1TextBoxFakturovanoCenaCelkem.ReadOnly = true;
            this.c1TextBoxFakturovanoCenaCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxFakturovanoCenaCelkem, ((bool)(resources.GetObject("c1TextBoxFakturovanoCenaCelkem.ShowHelp"))));
            this.c1TextBoxFakturovanoCenaCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxFakturovanoCenaCelkem, resources.GetString("c1TextBoxFakturovanoCenaCelkem.ToolTipTitle"));
            this.c1TextBoxFakturovanoCenaCelkem.TrimEnd = true;
            this.c1TextBoxFakturovanoCenaCelkem.TrimStart = false;
            this.c1TextBoxFakturovanoCenaCelkem.UserCultureOverride = true;
            this.c1TextBoxFakturovanoCenaCelkem.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxFakturovanoCenaCelkem.WordWrap = true;
            // 
            // c1TextBoxFakturovanoMnozstviZbyva
            // 
            this.c1TextBoxFakturovanoMnozstviZbyva.AcceptsTab = false;
            this.c1TextBoxFakturovanoMnozstviZbyva.AllowDbNull = true;
            this.c1TextBoxFakturovanoMnozstviZbyva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxFakturovanoMnozstviZbyva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxFakturovanoMnozstviZbyva.CaseSensitive = false;
            this.c1TextBoxFakturovanoMnozstviZbyva.CopyWithLiterals = true;
            this.c1TextBoxFakturovanoMnozstviZbyva.Culture = 1029;
            this.c1TextBoxFakturovanoMnozstviZbyva.CurrentTimeZone = true;
            this.c1TextBoxFakturovanoMnozstviZbyva.CustomFormat = "";
            this.c1TextBoxFakturovanoMnozstviZbyva.DataSource = null;
            this.c1TextBoxFakturovanoMnozstviZbyva.DataType = typeof(decimal);
            this.c1TextBoxFakturovanoMnozstviZbyva.DateTimeInput = false;
            this.c1TextBoxFakturovanoMnozstviZbyva.EditMask = null;
            this.c1TextBoxFakturovanoMnozstviZbyva.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxFakturovanoMnozstviZbyva, "c1TextBoxFakturovanoMnozstviZbyva");
            this.c1TextBoxFakturovanoMnozstviZbyva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxFakturovanoMnozstviZbyva.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxFakturovanoMnozstviZbyva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxFakturovanoMnozstviZbyva.MaxLength = 32767;
            this.c1TextBoxFakturovanoMnozstviZbyva.Multiline = false;
            this.c1TextBoxFakturovanoMnozstviZbyva.Name = "c1TextBoxFakturovanoMnozstviZbyva";
            this.c1TextBoxFakturovanoMnozstviZbyva.NullText = "";
            this.c1TextBoxFakturovanoMnozstviZbyva.PasswordChar = '\0';
            this.c1TextBoxFakturovanoMnozstviZbyva.PovinnePole = false;
            this.c1TextBoxFakturovanoMnozstviZbyva.ReadOnly = true;
            this.c1TextBoxFakturovanoMnozstviZbyva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxFakturovanoMnozstviZbyva, ((bool)(resources.GetObject("c1TextBoxFakturovanoMnozstviZbyva.ShowHelp"))));
            this.c1TextBoxFakturovanoMnozstviZbyva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxFakturovanoMnozstviZbyva, resources.GetString("c1TextBoxFakturovanoMnozstviZbyva.ToolTipTitle"));
            this.c1TextBoxFakturovanoMnozstviZbyva.TrimEnd = true;
            this.c1TextBoxFakturovanoMnozstviZbyva.TrimStart = false;
            this.c1TextBoxFakturovanoMnozstviZbyva.UserCultureOverride = true;
            this.c1TextBoxFakturovanoMnozstviZbyva.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxFakturovanoMnozstviZbyva.WordWrap = true;
            this.c1TextBoxFakturovanoMnozstviZbyva.ValueChanged += new System.EventHandler(this.c1TextBoxFakturovanoMnozstviZbyva_ValueChanged);
            // 
            // c1TextBoxFakturovanoMnozstviCelkem
            // 
            this.c1TextBoxFakturovanoMnozstviCelkem.AcceptsTab = false;
            this.c1TextBoxFakturovanoMnozstviCelkem.AllowDbNull = true;
            this.c1TextBoxFakturovanoMnozstviCelkem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxFakturovanoMnozstviCelkem.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxFakturovanoMnozstviCelkem.CaseSensitive = false;
            this.c1TextBoxFakturovanoMnozstviCelkem.CopyWithLiterals = true;
            this.c1TextBoxFakturovanoMnozstviCelkem.Culture = 1029;
            this.c1TextBoxFakturovanoMnozstviCelkem.CurrentTimeZone = true;
            this.c1TextBoxFakturovanoMnozstviCelkem.CustomFormat = "";
            this.c1TextBoxFakturovanoMnozstviCelkem.DataSource = null;
            this.c1TextBoxFakturovanoMnozstviCelkem.DataType = typeof(decimal);
            this.c1TextBoxFakturovanoMnozstviCelkem.DateTimeInput = false;
            this.c1TextBoxFakturovanoMnozstviCelkem.EditMask = null;
            this.c1TextBoxFakturovanoMnozstviCelkem.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxFakturovanoMnozstviCelkem, "c1TextBoxFakturovanoMnozstviCelkem");
            this.c1TextBoxFakturovanoMnozstviCelkem.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxFakturovanoMnozstviCelkem.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxFakturovanoMnozstviCelkem.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxFakturovanoMnozstviCelkem.MaxLength = 32767;
            this.c1TextBoxFakturovanoMnozstviCelkem.Multiline = false;
            this.c1TextBoxFakturovanoMnozstviCelkem.Name = "c1TextBoxFakturovanoMnozstviCelkem";
            this.c1TextBoxFakturovanoMnozstviCelkem.NullText = "";
            this.c1TextBoxFakturovanoMnozstviCelkem.PasswordChar = '\0';
            this.c1TextBoxFakturovanoMnozstviCelkem.PovinnePole = false;
            this.c1TextBoxFakturovanoMnozstviCelkem.ReadOnly = true;
            this.c1TextBoxFakturovanoMnozstviCelkem.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxFakturovanoMnozstviCelkem, ((bool)(resources.GetObject("c1TextBoxFakturovanoMnozstviCelkem.ShowHelp"))));
            this.c1TextBoxFakturovanoMnozstviCelkem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxFakturovanoMnozstviCelkem, resources.GetString("c1TextBoxFakturovanoMnozstviCelkem.ToolTipTitle"));
            this.c1TextBoxFakturovanoMnozstviCelkem.TrimEnd = true;
            this.c1TextBoxFakturovanoMnozstviCelkem.TrimStart = false;
            this.c1TextBoxFakturovanoMnozstviCelkem.UserCultureOverride = true;
            this.c1TextBoxFakturovanoMnozstviCelkem.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxFakturovanoMnozstviCelkem.WordWrap = true;
            // 
            // c1TextBoxFakturovanoCenaZbyva
            // 
            this.c1TextBoxFakturovanoCenaZbyva.AcceptsTab = false;
            this.c1TextBoxFakturovanoCenaZbyva.AllowDbNull = true;
            this.c1TextBoxFakturovanoCenaZbyva.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxFakturovanoCenaZbyva.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxFakturovanoCenaZbyva.CaseSensitive = false;
            this.c1TextBoxFakturovanoCenaZbyva.CopyWithLiterals = true;
            this.c1TextBoxFakturovanoCenaZbyva.Culture = 1029;
            this.c1TextBoxFakturovanoCenaZbyva.CurrentTimeZone = true;
            this.c1TextBoxFakturovanoCenaZbyva.CustomFormat = "";
            this.c1TextBoxFakturovanoCenaZbyva.DataSource = null;
            this.c1TextBoxFakturovanoCenaZbyva.DataType = typeof(decimal);
            this.c1TextBoxFakturovanoCenaZbyva.DateTimeInput = false;
            this.c1TextBoxFakturovanoCenaZbyva.EditMask = null;
            this.c1TextBoxFakturovanoCenaZbyva.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxFakturovanoCenaZbyva, "c1TextBoxFakturovanoCenaZbyva");
            this.c1TextBoxFakturovanoCenaZbyva.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxFakturovanoCenaZbyva.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxFakturovanoCenaZbyva.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxFakturovanoCenaZbyva.MaxLength = 32767;
            this.c1TextBoxFakturovanoCenaZbyva.Multiline = false;
            this.c1TextBoxFakturovanoCenaZbyva.Name = "c1TextBoxFakturovanoCenaZbyva";
            this.c1TextBoxFakturovanoCenaZbyva.NullText = "";
            this.c1TextBoxFakturovanoCenaZbyva.PasswordChar = '\0';
            this.c1TextBoxFakturovanoCenaZbyva.PovinnePole = false;
            this.c1TextBoxFakturovanoCenaZbyva.ReadOnly = true;
            this.c1TextBoxFakturovanoCenaZbyva.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxFakturovanoCenaZbyva, ((bool)(resources.GetObject("c1TextBoxFakturovanoCenaZbyva.ShowHelp"))));
            this.c1TextBoxFakturovanoCenaZbyva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxFakturovanoCenaZbyva, resources.GetString("c1TextBoxFakturovanoCenaZbyva.ToolTipTitle"));
            this.c1TextBoxFakturovanoCenaZbyva.TrimEnd = true;
            this.c1TextBoxFakturovanoCenaZbyva.TrimStart = false;
            this.c1TextBoxFakturovanoCenaZbyva.UserCultureOverride = true;
            this.c1TextBoxFakturovanoCenaZbyva.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxFakturovanoCenaZbyva.WordWrap = true;
            // 
            // c1TextBoxFakturovanoCenaNaPolozce
            // 
            this.c1TextBoxFakturovanoCenaNaPolozce.AcceptsTab = false;
            this.c1TextBoxFakturovanoCenaNaPolozce.AllowDbNull = true;
            this.c1TextBoxFakturovanoCenaNaPolozce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxFakturovanoCenaNaPolozce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxFakturovanoCenaNaPolozce.CaseSensitive = false;
            this.c1TextBoxFakturovanoCenaNaPolozce.CopyWithLiterals = true;
            this.c1TextBoxFakturovanoCenaNaPolozce.Culture = 1029;
            this.c1TextBoxFakturovanoCenaNaPolozce.CurrentTimeZone = true;
            this.c1TextBoxFakturovanoCenaNaPolozce.CustomFormat = "";
            this.c1TextBoxFakturovanoCenaNaPolozce.DataSource = null;
            this.c1TextBoxFakturovanoCenaNaPolozce.DataType = typeof(decimal);
            this.c1TextBoxFakturovanoCenaNaPolozce.DateTimeInput = false;
            this.c1TextBoxFakturovanoCenaNaPolozce.EditMask = null;
            this.c1TextBoxFakturovanoCenaNaPolozce.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxFakturovanoCenaNaPolozce, "c1TextBoxFakturovanoCenaNaPolozce");
            this.c1TextBoxFakturovanoCenaNaPolozce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxFakturovanoCenaNaPolozce.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxFakturovanoCenaNaPolozce.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxFakturovanoCenaNaPolozce.MaxLength = 32767;
            this.c1TextBoxFakturovanoCenaNaPolozce.Multiline = false;
            this.c1TextBoxFakturovanoCenaNaPolozce.Name = "c1TextBoxFakturovanoCenaNaPolozce";
            this.c1TextBoxFakturovanoCenaNaPolozce.NullText = "";
            this.c1TextBoxFakturovanoCenaNaPolozce.PasswordChar = '\0';
            this.c1TextBoxFakturovanoCenaNaPolozce.PovinnePole = false;
            this.c1TextBoxFakturovanoCenaNaPolozce.ReadOnly = true;
            this.c1TextBoxFakturovanoCenaNaPolozce.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxFakturovanoCenaNaPolozce, ((bool)(resources.GetObject("c1TextBoxFakturovanoCenaNaPolozce.ShowHelp"))));
            this.c1TextBoxFakturovanoCenaNaPolozce.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxFakturovanoCenaNaPolozce, resources.GetString("c1TextBoxFakturovanoCenaNaPolozce.ToolTipTitle"));
            this.c1TextBoxFakturovanoCenaNaPolozce.TrimEnd = true;
            this.c1TextBoxFakturovanoCenaNaPolozce.TrimStart = false;
            this.c1TextBoxFakturovanoCenaNaPolozce.UserCultureOverride = true;
            this.c1TextBoxFakturovanoCenaNaPolozce.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxFakturovanoCenaNaPolozce.WordWrap = true;
            this.c1TextBoxFakturovanoCenaNaPolozce.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxFakturovanoCenaNaPolozce_CultureInfoSetup);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // c1TextBoxFakturovanoMnozstviNaPolozce
            // 
            this.c1TextBoxFakturovanoMnozstviNaPolozce.AcceptsTab = false;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.AllowDbNull = true;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxFakturovanoMnozstviNaPolozce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxFakturovanoMnozstviNaPolozce.CaseSensitive = false;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.CopyWithLiterals = true;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.Culture = 1029;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.CurrentTimeZone = true;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.CustomFormat = "";
            this.c1TextBoxFakturovanoMnozstviNaPolozce.DataSource = null;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.DataType = typeof(decimal);
            this.c1TextBoxFakturovanoMnozstviNaPolozce.DateTimeInput = false;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.EditMask = null;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxFakturovanoMnozstviNaPolozce, "c1TextBoxFakturovanoMnozstviNaPolozce");
            this.c1TextBoxFakturovanoMnozstviNaPolozce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxFakturovanoMnozstviNaPolozce.MaxLength = 32767;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.Multiline = false;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.Name = "c1TextBoxFakturovanoMnozstviNaPolozce";
            this.c1TextBoxFakturovanoMnozstviNaPolozce.NullText = "";
            this.c1TextBoxFakturovanoMnozstviNaPolozce.PasswordChar = '\0';
            this.c1TextBoxFakturovanoMnozstviNaPolozce.PovinnePole = false;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxFakturovanoMnozstviNaPolozce, ((bool)(resources.GetObject("c1TextBoxFakturovanoMnozstviNaPolozce.ShowHelp"))));
            this.c1TextBoxFakturovanoMnozstviNaPolozce.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxFakturovanoMnozstviNaPolozce, resources.GetString("c1TextBoxFakturovanoMnozstviNaPolozce.ToolTipTitle"));
            this.c1TextBoxFakturovanoMnozstviNaPolozce.TrimEnd = true;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.TrimStart = false;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.UserCultureOverride = true;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBoxFakturovanoMnozstviNaPolozce.WordWrap = true;
            this.c1TextBoxFakturovanoMnozstviNaPolozce.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1TextBoxFakturovanoMnozstviNaPolozce_CultureInfoSetup);
            this.c1TextBoxFakturovanoMnozstviNaPolozce.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1TextBoxFakturovanoMnozstviNaPolozce_KeyDown);
            this.c1TextBoxFakturovanoMnozstviNaPolozce.Leave += new System.EventHandler(this.c1TextBoxFakturovanoMnozstviNaPolozce_Leave);
            this.c1TextBoxFakturovanoMnozstviNaPolozce.Validating += new System.ComponentModel.CancelEventHandler(this.c1TextBoxFakturovanoMnozstviNaPolozce_Validating);
            this.c1TextBoxFakturovanoMnozstviNaPolozce.Validated += new System.EventHandler(this.c1TextBoxFakturovanoMnozstviNaPolozce_Validated);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            this.label18.Click += new System.EventHandler(this.label18_Click);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.helpProvider.SetShowHelp(this.label25, ((bool)(resources.GetObject("label25.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label25, resources.GetString("label25.ToolTipTitle"));
            // 
            // aspeDescriptionExpander1
            // 
            this.aspeDescriptionExpander1.ActionIcon = global::AspeClient.modulRealizace.Properties.Resources.T_icona;
            this.tableLayoutPanel1.SetColumnSpan(this.aspeDescriptionExpander1, 2);
            this.aspeDescriptionExpander1.Container = false;
            this.aspeDescriptionExpander1.Controls.Add(this.textBox1);
            this.aspeDescriptionExpander1.Controls.Add(this.textBox3);
            this.aspeDescriptionExpander1.EnableAction = true;
            this.aspeDescriptionExpander1.ExpandedHeight = 126;
            this.aspeDescriptionExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionExpander1.ExpandIcon")));
            resources.ApplyResources(this.aspeDescriptionExpander1, "aspeDescriptionExpander1");
            this.aspeDescriptionExpander1.Name = "aspeDescriptionExpander1";
            this.aspeDescriptionExpander1.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionExpander1, ((bool)(resources.GetObject("aspeDescriptionExpander1.ShowHelp"))));
            this.aspeDescriptionExpander1.TextColor = System.Drawing.SystemColors.WindowText;
            this.aspeDescriptionExpander1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.aspeDescriptionExpander1, resources.GetString("aspeDescriptionExpander1.ToolTipTitle"));
            this.aspeDescriptionExpander1.ActionClick += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.aspeDescriptionExpander1_ActionClick);
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.helpProvider.SetShowHelp(this.textBox3, ((bool)(resources.GetObject("textBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBox3, resources.GetString("textBox3.ToolTipTitle"));
            // 
            // panelJazyk
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panelJazyk, 2);
            this.panelJazyk.Controls.Add(this.labelJazyk);
            this.panelJazyk.Controls.Add(this.textBoxNazev_Jazyk);
            resources.ApplyResources(this.panelJazyk, "panelJazyk");
            this.panelJazyk.Name = "panelJazyk";
            this.helpProvider.SetShowHelp(this.panelJazyk, ((bool)(resources.GetObject("panelJazyk.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelJazyk, resources.GetString("panelJazyk.ToolTipTitle"));
            // 
            // labelJazyk
            // 
            resources.ApplyResources(this.labelJazyk, "labelJazyk");
            this.labelJazyk.Name = "labelJazyk";
            this.helpProvider.SetShowHelp(this.labelJazyk, ((bool)(resources.GetObject("labelJazyk.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelJazyk, resources.GetString("labelJazyk.ToolTipTitle"));
            // 
            // textBoxNazev_Jazyk
            // 
            this.textBoxNazev_Jazyk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxNazev_Jazyk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxNazev_Jazyk.BorderWidth = 1;
            this.textBoxNazev_Jazyk.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxNazev_Jazyk.EmptyORFull = true;
            resources.ApplyResources(this.textBoxNazev_Jazyk, "textBoxNazev_Jazyk");
            this.textBoxNazev_Jazyk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNazev_Jazyk.MaxLength = 150;
            this.textBoxNazev_Jazyk.Multiline = false;
            this.textBoxNazev_Jazyk.Name = "textBoxNazev_Jazyk";
            this.textBoxNazev_Jazyk.PovinnePole = false;
            this.textBoxNazev_Jazyk.ReadOnly = true;
            this.textBoxNazev_Jazyk.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxNazev_Jazyk, ((bool)(resources.GetObject("textBoxNazev_Jazyk.ShowHelp"))));
            this.textBoxNazev_Jazyk.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxNazev_Jazyk, resources.GetString("textBoxNazev_Jazyk.ToolTipTitle"));
            // 
            // HorniPanel
            // 
            resources.ApplyResources(this.HorniPanel, "HorniPanel");
            this.HorniPanel.Controls.Add(this.tableLayoutPanel1);
            this.HorniPanel.Name = "HorniPanel";
            this.helpProvider.SetShowHelp(this.HorniPanel, ((bool)(resources.GetObject("HorniPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.HorniPanel, resources.GetString("HorniPanel.ToolTipTitle"));
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(144)))), ((int)(((byte)(144)))));
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Gradient = true;
            this.splitter2.Name = "splitter2";
            this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
            this.splitter2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter2, resources.GetString("splitter2.ToolTipTitle"));
            // 
            // aspeTabControl2Ex1
            // 
            this.aspeTabControl2Ex1.Controls.Add(this.tabPage1);
            this.aspeTabControl2Ex1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.aspeTabControl2Ex1, "aspeTabControl2Ex1");
            this.aspeTabControl2Ex1.Name = "aspeTabControl2Ex1";
            this.aspeTabControl2Ex1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.aspeTabControl2Ex1, ((bool)(resources.GetObject("aspeTabControl2Ex1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeTabControl2Ex1, resources.GetString("aspeTabControl2Ex1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelProVykazVymer);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panelProVykazVymer
            // 
            resources.ApplyResources(this.panelProVykazVymer, "panelProVykazVymer");
            this.panelProVykazVymer.Name = "panelProVykazVymer";
            this.helpProvider.SetShowHelp(this.panelProVykazVymer, ((bool)(resources.GetObject("panelProVykazVymer.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelProVykazVymer, resources.GetString("panelProVykazVymer.ToolTipTitle"));
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // aspeRichtTextBox1
            // 
            this.aspeRichtTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.aspeRichtTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.aspeRichtTextBox1.BorderWidth = 2;
            resources.ApplyResources(this.aspeRichtTextBox1, "aspeRichtTextBox1");
            this.aspeRichtTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeRichtTextBox1.MaxLength = 160;
            this.aspeRichtTextBox1.Name = "aspeRichtTextBox1";
            this.aspeRichtTextBox1.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.aspeRichtTextBox1, ((bool)(resources.GetObject("aspeRichtTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeRichtTextBox1, resources.GetString("aspeRichtTextBox1.ToolTipTitle"));
            this.aspeRichtTextBox1.TextChanged += new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox.OnTextChanged(this.aspeRichtTextBox1_TextChanged);
            this.aspeRichtTextBox1.KeyDown += new AspeClient.SdileneCtrls.TextBoxs.AspeRichtTextBox.OnKeyDown(this.aspeRichtTextBox1_KeyDown);
            // 
            // Udaje_PolozkaZP_Udaje
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.aspeTabControl2Ex1);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.HorniPanel);
            this.DoubleBuffered = true;
            this.Name = "Udaje_PolozkaZP_Udaje";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.Udaje_PolozkaZP_Udaje_Load);
            this.VisibleChanged += new System.EventHandler(this.ucZPUdaje_VisibleChanged);
            this.Leave += new System.EventHandler(this.Udaje_PolozkaZP_Udaje_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTBZbyvaCelkem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBAktMnozstvi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTBCerpanoCelkem)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownPopisJazyk.ResumeLayout(false);
            this.dropDownPopisJazyk.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.dropDownRozpoctovano.ResumeLayout(false);
            this.dropDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPR_OC_Celkem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPR_jNC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPR_jOC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPR_NC_Celk)).EndInit();
            this.dropDownPanel4.ResumeLayout(false);
            this.dropDownPanel5.ResumeLayout(false);
            this.dropDownPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoCenaZbyva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoMnozstviNaPolozce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoCenaNaPolozce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoMnozstviZbyva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoCenaCelkem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedenoMnozstviCelkem)).EndInit();
            this.dropDownPopis.ResumeLayout(false);
            this.dropDownPopis.PerformLayout();
            this.dropDownPanel3.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoCenaCelkem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoMnozstviZbyva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoMnozstviCelkem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoCenaZbyva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoCenaNaPolozce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxFakturovanoMnozstviNaPolozce)).EndInit();
            this.aspeDescriptionExpander1.ResumeLayout(false);
            this.aspeDescriptionExpander1.PerformLayout();
            this.panelJazyk.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.aspeTabControl2Ex1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
