namespace AspeClient.modulAspe.Komponenty.JRBU
{
    partial class JRBUkategTabsUdaje
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lZnacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxZnacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 textBoxNazev;
        private System.Windows.Forms.Label lPopis;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBoxPopis;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbUzavren;
        private System.Windows.Forms.Label lVypracoval;
        private System.Windows.Forms.Label lDatumVyst;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpVystaveni;
        private System.Windows.Forms.Label lCelkova;
        private System.Windows.Forms.Label lDPH;
        private System.Windows.Forms.Label lCelkSDPH;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox4;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox5;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox6;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label labelmena;
        private System.Windows.Forms.Label labelkc;
        private System.Windows.Forms.Label lDatumschvaleni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtPDatumSChvaleni;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookVypracoval;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownCenabezDPH;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JRBUkategTabsUdaje));
            this.lZnacka = new System.Windows.Forms.Label();
            this.textBoxZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.lPopis = new System.Windows.Forms.Label();
            this.textBoxPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.chbUzavren = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.lVypracoval = new System.Windows.Forms.Label();
            this.lDatumVyst = new System.Windows.Forms.Label();
            this.dtpVystaveni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox3 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox4 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox5 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox6 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.lCelkova = new System.Windows.Forms.Label();
            this.lDPH = new System.Windows.Forms.Label();
            this.lCelkSDPH = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ucAutoLookVypracoval = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dropDownCenabezDPH = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.labelkc = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelmena = new System.Windows.Forms.Label();
            this.lDatumschvaleni = new System.Windows.Forms.Label();
            this.dtPDatumSChvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVystaveni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox6)).BeginInit();
            this.dropDownCenabezDPH.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPDatumSChvaleni)).BeginInit();
            this.SuspendLayout();
            // 
            // lZnacka
            // 
            resources.ApplyResources(this.lZnacka, "lZnacka");
            this.errorProvider1.SetError(this.lZnacka, resources.GetString("lZnacka.Error"));
            this.helpProvider1.SetHelpKeyword(this.lZnacka, resources.GetString("lZnacka.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lZnacka.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lZnacka, resources.GetString("lZnacka.HelpString"));
            this.errorProvider1.SetIconAlignment(this.lZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lZnacka.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lZnacka, ((int)(resources.GetObject("lZnacka.IconPadding"))));
            this.lZnacka.Name = "lZnacka";
            this.toolTip1.SetToolTip(this.lZnacka, resources.GetString("lZnacka.ToolTip"));
            // 
            // textBoxZnacka
            // 
            resources.ApplyResources(this.textBoxZnacka, "textBoxZnacka");
            this.textBoxZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZnacka.EmptyORFull = true;
            this.errorProvider1.SetError(this.textBoxZnacka, resources.GetString("textBoxZnacka.Error"));
            this.textBoxZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider1.SetHelpKeyword(this.textBoxZnacka, resources.GetString("textBoxZnacka.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textBoxZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxZnacka.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textBoxZnacka, resources.GetString("textBoxZnacka.HelpString"));
            this.errorProvider1.SetIconAlignment(this.textBoxZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxZnacka.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxZnacka, ((int)(resources.GetObject("textBoxZnacka.IconPadding"))));
            this.textBoxZnacka.MaxLength = 10;
            this.textBoxZnacka.Multiline = false;
            this.textBoxZnacka.Name = "textBoxZnacka";
            this.textBoxZnacka.PasswordChar = '\0';
            this.textBoxZnacka.ReadOnly = false;
            this.textBoxZnacka.SelectionStart = 0;
            this.textBoxZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip1.SetToolTip(this.textBoxZnacka, resources.GetString("textBoxZnacka.ToolTip"));
            // 
            // textBoxNazev
            // 
            resources.ApplyResources(this.textBoxNazev, "textBoxNazev");
            this.textBoxNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxNazev.EmptyORFull = true;
            this.errorProvider1.SetError(this.textBoxNazev, resources.GetString("textBoxNazev.Error"));
            this.textBoxNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider1.SetHelpKeyword(this.textBoxNazev, resources.GetString("textBoxNazev.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textBoxNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxNazev.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textBoxNazev, resources.GetString("textBoxNazev.HelpString"));
            this.errorProvider1.SetIconAlignment(this.textBoxNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxNazev.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxNazev, ((int)(resources.GetObject("textBoxNazev.IconPadding"))));
            this.textBoxNazev.MaxLength = 60;
            this.textBoxNazev.Multiline = false;
            this.textBoxNazev.Name = "textBoxNazev";
            this.textBoxNazev.ReadOnly = false;
            this.textBoxNazev.SelectionStart = 0;
            this.textBoxNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip1.SetToolTip(this.textBoxNazev, resources.GetString("textBoxNazev.ToolTip"));
            // 
            // lPopis
            // 
            resources.ApplyResources(this.lPopis, "lPopis");
            this.errorProvider1.SetError(this.lPopis, resources.GetString("lPopis.Error"));
            this.helpProvider1.SetHelpKeyword(this.lPopis, resources.GetString("lPopis.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lPopis, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lPopis.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lPopis, resources.GetString("lPopis.HelpString"));
            this.errorProvider1.SetIconAlignment(this.lPopis, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lPopis.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lPopis, ((int)(resources.GetObject("lPopis.IconPadding"))));
            this.lPopis.Name = "lPopis";
            this.toolTip1.SetToolTip(this.lPopis, resources.GetString("lPopis.ToolTip"));
            // 
            // textBoxPopis
            // 
            resources.ApplyResources(this.textBoxPopis, "textBoxPopis");
            this.textBoxPopis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPopis.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPopis.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPopis.EmptyORFull = true;
            this.errorProvider1.SetError(this.textBoxPopis, resources.GetString("textBoxPopis.Error"));
            this.textBoxPopis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider1.SetHelpKeyword(this.textBoxPopis, resources.GetString("textBoxPopis.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textBoxPopis, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxPopis.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textBoxPopis, resources.GetString("textBoxPopis.HelpString"));
            this.errorProvider1.SetIconAlignment(this.textBoxPopis, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPopis.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.textBoxPopis, ((int)(resources.GetObject("textBoxPopis.IconPadding"))));
            this.textBoxPopis.MaxLength = 5000;
            this.textBoxPopis.Multiline = false;
            this.textBoxPopis.Name = "textBoxPopis";
            this.textBoxPopis.PasswordChar = '\0';
            this.textBoxPopis.ReadOnly = false;
            this.textBoxPopis.SelectionStart = 0;
            this.textBoxPopis.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPopis.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip1.SetToolTip(this.textBoxPopis, resources.GetString("textBoxPopis.ToolTip"));
            // 
            // chbUzavren
            // 
            resources.ApplyResources(this.chbUzavren, "chbUzavren");
            this.errorProvider1.SetError(this.chbUzavren, resources.GetString("chbUzavren.Error"));
            this.helpProvider1.SetHelpKeyword(this.chbUzavren, resources.GetString("chbUzavren.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.chbUzavren, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chbUzavren.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.chbUzavren, resources.GetString("chbUzavren.HelpString"));
            this.errorProvider1.SetIconAlignment(this.chbUzavren, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chbUzavren.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.chbUzavren, ((int)(resources.GetObject("chbUzavren.IconPadding"))));
            this.chbUzavren.Name = "chbUzavren";
            this.toolTip1.SetToolTip(this.chbUzavren, resources.GetString("chbUzavren.ToolTip"));
            this.chbUzavren.UseVisualStyleBackColor = true;
            this.chbUzavren.CheckedChanged += new System.EventHandler(this.chbUzavren_CheckedChanged);
            // 
            // lVypracoval
            // 
            resources.ApplyResources(this.lVypracoval, "lVypracoval");
            this.errorProvider1.SetError(this.lVypracoval, resources.GetString("lVypracoval.Error"));
            this.helpProvider1.SetHelpKeyword(this.lVypracoval, resources.GetString("lVypracoval.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lVypracoval, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lVypracoval.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lVypracoval, resources.GetString("lVypracoval.HelpString"));
            this.errorProvider1.SetIconAlignment(this.lVypracoval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lVypracoval.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lVypracoval, ((int)(resources.GetObject("lVypracoval.IconPadding"))));
            this.lVypracoval.Name = "lVypracoval";
            this.toolTip1.SetToolTip(this.lVypracoval, resources.GetString("lVypracoval.ToolTip"));
            // 
            // lDatumVyst
            // 
            resources.ApplyResources(this.lDatumVyst, "lDatumVyst");
            this.errorProvider1.SetError(this.lDatumVyst, resources.GetString("lDatumVyst.Error"));
            this.helpProvider1.SetHelpKeyword(this.lDatumVyst, resources.GetString("lDatumVyst.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lDatumVyst, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lDatumVyst.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lDatumVyst, resources.GetString("lDatumVyst.HelpString"));
            this.errorProvider1.SetIconAlignment(this.lDatumVyst, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lDatumVyst.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lDatumVyst, ((int)(resources.GetObject("lDatumVyst.IconPadding"))));
            this.lDatumVyst.Name = "lDatumVyst";
            this.toolTip1.SetToolTip(this.lDatumVyst, resources.GetString("lDatumVyst.ToolTip"));
            // 
            // dtpVystaveni
            // 
            resources.ApplyResources(this.dtpVystaveni, "dtpVystaveni");
            this.dtpVystaveni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpVystaveni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpVystaveni.Checked = true;
            this.dtpVystaveni.CustomFormat = null;
            this.errorProvider1.SetError(this.dtpVystaveni, resources.GetString("dtpVystaveni.Error"));
            this.helpProvider1.SetHelpKeyword(this.dtpVystaveni, resources.GetString("dtpVystaveni.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dtpVystaveni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtpVystaveni.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.dtpVystaveni, resources.GetString("dtpVystaveni.HelpString"));
            this.errorProvider1.SetIconAlignment(this.dtpVystaveni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtpVystaveni.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dtpVystaveni, ((int)(resources.GetObject("dtpVystaveni.IconPadding"))));
            this.dtpVystaveni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpVystaveni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpVystaveni.Name = "dtpVystaveni";
            this.dtpVystaveni.NullValue = " ";
            this.dtpVystaveni.ReadOnly = false;
            this.toolTip1.SetToolTip(this.dtpVystaveni, resources.GetString("dtpVystaveni.ToolTip"));
            this.dtpVystaveni.Value = new System.DateTime(2014, 10, 22, 7, 56, 7, 812);
            // 
            // c1TextBox1
            // 
            this.c1TextBox1.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
            this.c1TextBox1.AllowDbNull = true;
            this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.CaseSensitive = false;
            this.c1TextBox1.CopyWithLiterals = true;
            this.c1TextBox1.Culture = 0;
            this.c1TextBox1.CurrentTimeZone = true;
            this.c1TextBox1.CustomFormat = "";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(decimal);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            this.errorProvider1.SetError(this.c1TextBox1, resources.GetString("c1TextBox1.Error"));
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider1.SetHelpKeyword(this.c1TextBox1, resources.GetString("c1TextBox1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.c1TextBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.c1TextBox1, resources.GetString("c1TextBox1.HelpString"));
            this.errorProvider1.SetIconAlignment(this.c1TextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.c1TextBox1, ((int)(resources.GetObject("c1TextBox1.IconPadding"))));
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.ReadOnly = true;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTip"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox1.WordWrap = true;
            // 
            // c1TextBox2
            // 
            this.c1TextBox2.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox2, "c1TextBox2");
            this.c1TextBox2.AllowDbNull = true;
            this.c1TextBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox2.CaseSensitive = false;
            this.c1TextBox2.CopyWithLiterals = true;
            this.c1TextBox2.Culture = 0;
            this.c1TextBox2.CurrentTimeZone = true;
            this.c1TextBox2.CustomFormat = "";
            this.c1TextBox2.DataSource = null;
            this.c1TextBox2.DataType = typeof(decimal);
            this.c1TextBox2.DateTimeInput = true;
            this.c1TextBox2.EditMask = null;
            this.c1TextBox2.EmptyAsNull = false;
            this.errorProvider1.SetError(this.c1TextBox2, resources.GetString("c1TextBox2.Error"));
            this.c1TextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider1.SetHelpKeyword(this.c1TextBox2, resources.GetString("c1TextBox2.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.c1TextBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.c1TextBox2, resources.GetString("c1TextBox2.HelpString"));
            this.errorProvider1.SetIconAlignment(this.c1TextBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.c1TextBox2, ((int)(resources.GetObject("c1TextBox2.IconPadding"))));
            this.c1TextBox2.MaxLength = 32767;
            this.c1TextBox2.Multiline = false;
            this.c1TextBox2.Name = "c1TextBox2";
            this.c1TextBox2.NullText = "";
            this.c1TextBox2.PasswordChar = '\0';
            this.c1TextBox2.ReadOnly = true;
            this.c1TextBox2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.c1TextBox2, resources.GetString("c1TextBox2.ToolTip"));
            this.c1TextBox2.TrimEnd = true;
            this.c1TextBox2.TrimStart = false;
            this.c1TextBox2.UserCultureOverride = true;
            this.c1TextBox2.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox2.WordWrap = true;
            // 
            // c1TextBox3
            // 
            this.c1TextBox3.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox3, "c1TextBox3");
            this.c1TextBox3.AllowDbNull = true;
            this.c1TextBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox3.CaseSensitive = false;
            this.c1TextBox3.CopyWithLiterals = true;
            this.c1TextBox3.Culture = 0;
            this.c1TextBox3.CurrentTimeZone = true;
            this.c1TextBox3.CustomFormat = "";
            this.c1TextBox3.DataSource = null;
            this.c1TextBox3.DataType = typeof(decimal);
            this.c1TextBox3.DateTimeInput = true;
            this.c1TextBox3.EditMask = null;
            this.c1TextBox3.EmptyAsNull = false;
            this.errorProvider1.SetError(this.c1TextBox3, resources.GetString("c1TextBox3.Error"));
            this.c1TextBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox3.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider1.SetHelpKeyword(this.c1TextBox3, resources.GetString("c1TextBox3.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.c1TextBox3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox3.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.c1TextBox3, resources.GetString("c1TextBox3.HelpString"));
            this.errorProvider1.SetIconAlignment(this.c1TextBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.c1TextBox3, ((int)(resources.GetObject("c1TextBox3.IconPadding"))));
            this.c1TextBox3.MaxLength = 32767;
            this.c1TextBox3.Multiline = false;
            this.c1TextBox3.Name = "c1TextBox3";
            this.c1TextBox3.NullText = "";
            this.c1TextBox3.PasswordChar = '\0';
            this.c1TextBox3.ReadOnly = true;
            this.c1TextBox3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.c1TextBox3, resources.GetString("c1TextBox3.ToolTip"));
            this.c1TextBox3.TrimEnd = true;
            this.c1TextBox3.TrimStart = false;
            this.c1TextBox3.UserCultureOverride = true;
            this.c1TextBox3.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox3.WordWrap = true;
            // 
            // c1TextBox4
            // 
            this.c1TextBox4.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox4, "c1TextBox4");
            this.c1TextBox4.AllowDbNull = true;
            this.c1TextBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox4.CaseSensitive = false;
            this.c1TextBox4.CopyWithLiterals = true;
            this.c1TextBox4.Culture = 0;
            this.c1TextBox4.CurrentTimeZone = true;
            this.c1TextBox4.CustomFormat = "";
            this.c1TextBox4.DataSource = null;
            this.c1TextBox4.DataType = typeof(decimal);
            this.c1TextBox4.DateTimeInput = true;
            this.c1TextBox4.EditMask = null;
            this.c1TextBox4.EmptyAsNull = false;
            this.errorProvider1.SetError(this.c1TextBox4, resources.GetString("c1TextBox4.Error"));
            this.c1TextBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox4.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox4.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider1.SetHelpKeyword(this.c1TextBox4, resources.GetString("c1TextBox4.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.c1TextBox4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox4.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.c1TextBox4, resources.GetString("c1TextBox4.HelpString"));
            this.errorProvider1.SetIconAlignment(this.c1TextBox4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.c1TextBox4, ((int)(resources.GetObject("c1TextBox4.IconPadding"))));
            this.c1TextBox4.MaxLength = 32767;
            this.c1TextBox4.Multiline = false;
            this.c1TextBox4.Name = "c1TextBox4";
            this.c1TextBox4.NullText = "";
            this.c1TextBox4.PasswordChar = '\0';
            this.c1TextBox4.ReadOnly = true;
            this.c1TextBox4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.c1TextBox4, resources.GetString("c1TextBox4.ToolTip"));
            this.c1TextBox4.TrimEnd = true;
            this.c1TextBox4.TrimStart = false;
            this.c1TextBox4.UserCultureOverride = true;
            this.c1TextBox4.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox4.WordWrap = true;
            // 
            // c1TextBox5
            // 
            this.c1TextBox5.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox5, "c1TextBox5");
            this.c1TextBox5.AllowDbNull = true;
            this.c1TextBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox5.CaseSensitive = false;
            this.c1TextBox5.CopyWithLiterals = true;
            this.c1TextBox5.Culture = 0;
            this.c1TextBox5.CurrentTimeZone = true;
            this.c1TextBox5.CustomFormat = "";
            this.c1TextBox5.DataSource = null;
            this.c1TextBox5.DataType = typeof(decimal);
            this.c1TextBox5.DateTimeInput = true;
            this.c1TextBox5.EditMask = null;
            this.c1TextBox5.EmptyAsNull = false;
            this.errorProvider1.SetError(this.c1TextBox5, resources.GetString("c1TextBox5.Error"));
            this.c1TextBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox5.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox5.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider1.SetHelpKeyword(this.c1TextBox5, resources.GetString("c1TextBox5.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.c1TextBox5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox5.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.c1TextBox5, resources.GetString("c1TextBox5.HelpString"));
            this.errorProvider1.SetIconAlignment(this.c1TextBox5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.c1TextBox5, ((int)(resources.GetObject("c1TextBox5.IconPadding"))));
            this.c1TextBox5.MaxLength = 32767;
            this.c1TextBox5.Multiline = false;
            this.c1TextBox5.Name = "c1TextBox5";
            this.c1TextBox5.NullText = "";
            this.c1TextBox5.PasswordChar = '\0';
            this.c1TextBox5.ReadOnly = true;
            this.c1TextBox5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.c1TextBox5, resources.GetString("c1TextBox5.ToolTip"));
            this.c1TextBox5.TrimEnd = true;
            this.c1TextBox5.TrimStart = false;
            this.c1TextBox5.UserCultureOverride = true;
            this.c1TextBox5.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox5.WordWrap = true;
            // 
            // c1TextBox6
            // 
            this.c1TextBox6.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox6, "c1TextBox6");
            this.c1TextBox6.AllowDbNull = true;
            this.c1TextBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBox6.BorderWidth = 2;
            this.c1TextBox6.CaseSensitive = false;
            this.c1TextBox6.CopyWithLiterals = true;
            this.c1TextBox6.Culture = 0;
            this.c1TextBox6.CurrentTimeZone = true;
            this.c1TextBox6.CustomFormat = "";
            this.c1TextBox6.DataSource = null;
            this.c1TextBox6.DataType = typeof(decimal);
            this.c1TextBox6.DateTimeInput = true;
            this.c1TextBox6.EditMask = null;
            this.c1TextBox6.EmptyAsNull = false;
            this.errorProvider1.SetError(this.c1TextBox6, resources.GetString("c1TextBox6.Error"));
            this.c1TextBox6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox6.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox6.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider1.SetHelpKeyword(this.c1TextBox6, resources.GetString("c1TextBox6.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.c1TextBox6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox6.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.c1TextBox6, resources.GetString("c1TextBox6.HelpString"));
            this.errorProvider1.SetIconAlignment(this.c1TextBox6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.c1TextBox6, ((int)(resources.GetObject("c1TextBox6.IconPadding"))));
            this.c1TextBox6.MaxLength = 32767;
            this.c1TextBox6.Multiline = false;
            this.c1TextBox6.Name = "c1TextBox6";
            this.c1TextBox6.NullText = "";
            this.c1TextBox6.PasswordChar = '\0';
            this.c1TextBox6.ReadOnly = true;
            this.c1TextBox6.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.c1TextBox6, resources.GetString("c1TextBox6.ToolTip"));
            this.c1TextBox6.TrimEnd = true;
            this.c1TextBox6.TrimStart = false;
            this.c1TextBox6.UserCultureOverride = true;
            this.c1TextBox6.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox6.WordWrap = true;
            // 
            // lCelkova
            // 
            resources.ApplyResources(this.lCelkova, "lCelkova");
            this.errorProvider1.SetError(this.lCelkova, resources.GetString("lCelkova.Error"));
            this.helpProvider1.SetHelpKeyword(this.lCelkova, resources.GetString("lCelkova.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lCelkova, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lCelkova.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lCelkova, resources.GetString("lCelkova.HelpString"));
            this.errorProvider1.SetIconAlignment(this.lCelkova, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lCelkova.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lCelkova, ((int)(resources.GetObject("lCelkova.IconPadding"))));
            this.lCelkova.Name = "lCelkova";
            this.toolTip1.SetToolTip(this.lCelkova, resources.GetString("lCelkova.ToolTip"));
            // 
            // lDPH
            // 
            resources.ApplyResources(this.lDPH, "lDPH");
            this.errorProvider1.SetError(this.lDPH, resources.GetString("lDPH.Error"));
            this.helpProvider1.SetHelpKeyword(this.lDPH, resources.GetString("lDPH.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lDPH, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lDPH.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lDPH, resources.GetString("lDPH.HelpString"));
            this.errorProvider1.SetIconAlignment(this.lDPH, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lDPH.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lDPH, ((int)(resources.GetObject("lDPH.IconPadding"))));
            this.lDPH.Name = "lDPH";
            this.toolTip1.SetToolTip(this.lDPH, resources.GetString("lDPH.ToolTip"));
            this.lDPH.Click += new System.EventHandler(this.lDPH_Click);
            // 
            // lCelkSDPH
            // 
            resources.ApplyResources(this.lCelkSDPH, "lCelkSDPH");
            this.errorProvider1.SetError(this.lCelkSDPH, resources.GetString("lCelkSDPH.Error"));
            this.helpProvider1.SetHelpKeyword(this.lCelkSDPH, resources.GetString("lCelkSDPH.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lCelkSDPH, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lCelkSDPH.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lCelkSDPH, resources.GetString("lCelkSDPH.HelpString"));
            this.errorProvider1.SetIconAlignment(this.lCelkSDPH, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lCelkSDPH.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lCelkSDPH, ((int)(resources.GetObject("lCelkSDPH.IconPadding"))));
            this.lCelkSDPH.Name = "lCelkSDPH";
            this.toolTip1.SetToolTip(this.lCelkSDPH, resources.GetString("lCelkSDPH.ToolTip"));
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // ucAutoLookVypracoval
            // 
            resources.ApplyResources(this.ucAutoLookVypracoval, "ucAutoLookVypracoval");
            this.ucAutoLookVypracoval.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider1.SetError(this.ucAutoLookVypracoval, resources.GetString("ucAutoLookVypracoval.Error"));
            this.ucAutoLookVypracoval.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookVypracoval.FirstBoxWidth = 112;
            this.helpProvider1.SetHelpKeyword(this.ucAutoLookVypracoval, resources.GetString("ucAutoLookVypracoval.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.ucAutoLookVypracoval, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookVypracoval.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.ucAutoLookVypracoval, resources.GetString("ucAutoLookVypracoval.HelpString"));
            this.errorProvider1.SetIconAlignment(this.ucAutoLookVypracoval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookVypracoval.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.ucAutoLookVypracoval, ((int)(resources.GetObject("ucAutoLookVypracoval.IconPadding"))));
            this.ucAutoLookVypracoval.Name = "ucAutoLookVypracoval";
            this.ucAutoLookVypracoval.ReadOnly = false;
            this.ucAutoLookVypracoval.SecondTextBoxVisible = true;
            this.ucAutoLookVypracoval.SecondTextExpression = "nazev";
            this.helpProvider1.SetShowHelp(this.ucAutoLookVypracoval, ((bool)(resources.GetObject("ucAutoLookVypracoval.ShowHelp"))));
            this.toolTip1.SetToolTip(this.ucAutoLookVypracoval, resources.GetString("ucAutoLookVypracoval.ToolTip"));
            this.ucAutoLookVypracoval.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Pracovnici;
            this.ucAutoLookVypracoval.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookVypracoval_OnThreeDotButtonClick);
            // 
            // dropDownCenabezDPH
            // 
            resources.ApplyResources(this.dropDownCenabezDPH, "dropDownCenabezDPH");
            this.dropDownCenabezDPH.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCenabezDPH.ActionIcon")));
            this.dropDownCenabezDPH.Controls.Add(this.c1TextBox6);
            this.dropDownCenabezDPH.Controls.Add(this.c1TextBox5);
            this.dropDownCenabezDPH.Controls.Add(this.c1TextBox4);
            this.dropDownCenabezDPH.Controls.Add(this.lCelkova);
            this.dropDownCenabezDPH.Controls.Add(this.lDPH);
            this.dropDownCenabezDPH.Controls.Add(this.labelkc);
            this.dropDownCenabezDPH.Controls.Add(this.lCelkSDPH);
            this.errorProvider1.SetError(this.dropDownCenabezDPH, resources.GetString("dropDownCenabezDPH.Error"));
            this.dropDownCenabezDPH.ExpandedHeight = 136;
            this.dropDownCenabezDPH.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCenabezDPH.ExpandIcon")));
            this.helpProvider1.SetHelpKeyword(this.dropDownCenabezDPH, resources.GetString("dropDownCenabezDPH.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dropDownCenabezDPH, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownCenabezDPH.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.dropDownCenabezDPH, resources.GetString("dropDownCenabezDPH.HelpString"));
            this.errorProvider1.SetIconAlignment(this.dropDownCenabezDPH, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownCenabezDPH.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dropDownCenabezDPH, ((int)(resources.GetObject("dropDownCenabezDPH.IconPadding"))));
            this.dropDownCenabezDPH.Name = "dropDownCenabezDPH";
            this.helpProvider1.SetShowHelp(this.dropDownCenabezDPH, ((bool)(resources.GetObject("dropDownCenabezDPH.ShowHelp"))));
            this.toolTip1.SetToolTip(this.dropDownCenabezDPH, resources.GetString("dropDownCenabezDPH.ToolTip"));
            // 
            // labelkc
            // 
            resources.ApplyResources(this.labelkc, "labelkc");
            this.labelkc.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetError(this.labelkc, resources.GetString("labelkc.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelkc, resources.GetString("labelkc.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelkc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelkc.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelkc, resources.GetString("labelkc.HelpString"));
            this.errorProvider1.SetIconAlignment(this.labelkc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelkc.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelkc, ((int)(resources.GetObject("labelkc.IconPadding"))));
            this.labelkc.Name = "labelkc";
            this.toolTip1.SetToolTip(this.labelkc, resources.GetString("labelkc.ToolTip"));
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // labelmena
            // 
            resources.ApplyResources(this.labelmena, "labelmena");
            this.errorProvider1.SetError(this.labelmena, resources.GetString("labelmena.Error"));
            this.helpProvider1.SetHelpKeyword(this.labelmena, resources.GetString("labelmena.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.labelmena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelmena.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.labelmena, resources.GetString("labelmena.HelpString"));
            this.errorProvider1.SetIconAlignment(this.labelmena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelmena.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.labelmena, ((int)(resources.GetObject("labelmena.IconPadding"))));
            this.labelmena.Name = "labelmena";
            this.toolTip1.SetToolTip(this.labelmena, resources.GetString("labelmena.ToolTip"));
            // 
            // lDatumschvaleni
            // 
            resources.ApplyResources(this.lDatumschvaleni, "lDatumschvaleni");
            this.errorProvider1.SetError(this.lDatumschvaleni, resources.GetString("lDatumschvaleni.Error"));
            this.helpProvider1.SetHelpKeyword(this.lDatumschvaleni, resources.GetString("lDatumschvaleni.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lDatumschvaleni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lDatumschvaleni.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lDatumschvaleni, resources.GetString("lDatumschvaleni.HelpString"));
            this.errorProvider1.SetIconAlignment(this.lDatumschvaleni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lDatumschvaleni.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lDatumschvaleni, ((int)(resources.GetObject("lDatumschvaleni.IconPadding"))));
            this.lDatumschvaleni.Name = "lDatumschvaleni";
            this.toolTip1.SetToolTip(this.lDatumschvaleni, resources.GetString("lDatumschvaleni.ToolTip"));
            // 
            // dtPDatumSChvaleni
            // 
            resources.ApplyResources(this.dtPDatumSChvaleni, "dtPDatumSChvaleni");
            this.dtPDatumSChvaleni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtPDatumSChvaleni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtPDatumSChvaleni.Checked = true;
            this.dtPDatumSChvaleni.CustomFormat = null;
            this.errorProvider1.SetError(this.dtPDatumSChvaleni, resources.GetString("dtPDatumSChvaleni.Error"));
            this.helpProvider1.SetHelpKeyword(this.dtPDatumSChvaleni, resources.GetString("dtPDatumSChvaleni.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dtPDatumSChvaleni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtPDatumSChvaleni.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.dtPDatumSChvaleni, resources.GetString("dtPDatumSChvaleni.HelpString"));
            this.errorProvider1.SetIconAlignment(this.dtPDatumSChvaleni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtPDatumSChvaleni.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dtPDatumSChvaleni, ((int)(resources.GetObject("dtPDatumSChvaleni.IconPadding"))));
            this.dtPDatumSChvaleni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.Name = "dtPDatumSChvaleni";
            this.dtPDatumSChvaleni.NullValue = " ";
            this.dtPDatumSChvaleni.ReadOnly = false;
            this.toolTip1.SetToolTip(this.dtPDatumSChvaleni, resources.GetString("dtPDatumSChvaleni.ToolTip"));
            this.dtPDatumSChvaleni.Value = new System.DateTime(2014, 10, 22, 7, 56, 7, 929);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider1.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // JRBUkategTabsUdaje
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.dropDownCenabezDPH);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.c1TextBox3);
            this.Controls.Add(this.c1TextBox2);
            this.Controls.Add(this.c1TextBox1);
            this.Controls.Add(this.ucAutoLookVypracoval);
            this.Controls.Add(this.dtPDatumSChvaleni);
            this.Controls.Add(this.lDatumschvaleni);
            this.Controls.Add(this.labelmena);
            this.Controls.Add(this.dtpVystaveni);
            this.Controls.Add(this.lDatumVyst);
            this.Controls.Add(this.lVypracoval);
            this.Controls.Add(this.chbUzavren);
            this.Controls.Add(this.textBoxPopis);
            this.Controls.Add(this.lPopis);
            this.Controls.Add(this.textBoxNazev);
            this.Controls.Add(this.textBoxZnacka);
            this.Controls.Add(this.lZnacka);
            this.DoubleBuffered = true;
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "JRBUkategTabsUdaje";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.dtpVystaveni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox6)).EndInit();
            this.dropDownCenabezDPH.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPDatumSChvaleni)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
