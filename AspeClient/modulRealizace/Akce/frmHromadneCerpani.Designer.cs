using System.Windows.Forms;

namespace AspeClient.modulRealizace.Akce
{
    partial class frmHromadneCerpani
    {
        /// <summary>
        /// Windows Form Designer generated code
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHromadneCerpani));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelNastaveni = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.c1TBProcPrecerpProv = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.chBPrecerpProv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBZapocit = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cBZPStorno = new System.Windows.Forms.ComboBox();
            this.rBStornoZP = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.lblChyba = new System.Windows.Forms.Label();
            this.chbSubd = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.c1TBProcPrecerpFakt = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbZP = new System.Windows.Forms.ComboBox();
            this.chBPrecerpFakt = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.lbTypCerpani = new System.Windows.Forms.Label();
            this.panelTlacitka = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            this.panelSeznam = new System.Windows.Forms.Panel();
            this.buttonFilterRemove = new System.Windows.Forms.Button();
            this.imageListButton = new System.Windows.Forms.ImageList(this.components);
            this.c1FlexGridFiltrace = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.btnInverze = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnVsechno = new System.Windows.Forms.Button();
            this.flex = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.panelNastaveni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcPrecerpProv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcPrecerpFakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.panelTlacitka.SuspendLayout();
            this.panelSeznam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGridFiltrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.panel1);
            this.panelHeader.Controls.Add(this.vyberObjektu1);
            this.panelHeader.Controls.Add(this.label3);
            this.panelHeader.Controls.Add(this.label1);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            this.helpProvider.SetShowHelp(this.panelHeader, ((bool)(resources.GetObject("panelHeader.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelHeader, resources.GetString("panelHeader.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // vyberObjektu1
            // 
            resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
            this.vyberObjektu1.KodObjektu = -1;
            this.vyberObjektu1.KodStavDilu = -1;
            this.vyberObjektu1.Name = "vyberObjektu1";
            this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool)(resources.GetObject("vyberObjektu1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
            this.vyberObjektu1.VyberJenPoslednichObjektu = false;
            this.vyberObjektu1.VyberObj = true;
            this.vyberObjektu1.VyberVar = false;
            this.vyberObjektu1.vyberZeSeznamu = false;
            this.vyberObjektu1.zmenenObjekt += new AspeClient.SdileneCtrls.VyberObjektu.ZmenaObjektu(this.vyberObjektu1_zmenenObjekt);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // panelNastaveni
            // 
            this.panelNastaveni.Controls.Add(this.label4);
            this.panelNastaveni.Controls.Add(this.c1TBProcPrecerpProv);
            this.panelNastaveni.Controls.Add(this.chBPrecerpProv);
            this.panelNastaveni.Controls.Add(this.chBZapocit);
            this.panelNastaveni.Controls.Add(this.cBZPStorno);
            this.panelNastaveni.Controls.Add(this.rBStornoZP);
            this.panelNastaveni.Controls.Add(this.checkBox3);
            this.panelNastaveni.Controls.Add(this.radioButton3);
            this.panelNastaveni.Controls.Add(this.lblChyba);
            this.panelNastaveni.Controls.Add(this.chbSubd);
            this.panelNastaveni.Controls.Add(this.label6);
            this.panelNastaveni.Controls.Add(this.label5);
            this.panelNastaveni.Controls.Add(this.c1TBProcPrecerpFakt);
            this.panelNastaveni.Controls.Add(this.c1TextBox2);
            this.panelNastaveni.Controls.Add(this.radioButton2);
            this.panelNastaveni.Controls.Add(this.radioButton1);
            this.panelNastaveni.Controls.Add(this.checkBox1);
            this.panelNastaveni.Controls.Add(this.c1TextBox1);
            this.panelNastaveni.Controls.Add(this.label2);
            this.panelNastaveni.Controls.Add(this.cbZP);
            this.panelNastaveni.Controls.Add(this.chBPrecerpFakt);
            this.panelNastaveni.Controls.Add(this.lbTypCerpani);
            resources.ApplyResources(this.panelNastaveni, "panelNastaveni");
            this.panelNastaveni.Name = "panelNastaveni";
            this.helpProvider.SetShowHelp(this.panelNastaveni, ((bool)(resources.GetObject("panelNastaveni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelNastaveni, resources.GetString("panelNastaveni.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // c1TBProcPrecerpProv
            // 
            this.c1TBProcPrecerpProv.AcceptsTab = false;
            this.c1TBProcPrecerpProv.AllowDbNull = true;
            this.c1TBProcPrecerpProv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcPrecerpProv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcPrecerpProv.CaseSensitive = false;
            this.c1TBProcPrecerpProv.CopyWithLiterals = true;
            this.c1TBProcPrecerpProv.Culture = 0;
            this.c1TBProcPrecerpProv.CurrentTimeZone = true;
            this.c1TBProcPrecerpProv.CustomFormat = "";
            this.c1TBProcPrecerpProv.DataSource = null;
            this.c1TBProcPrecerpProv.DataType = typeof(string);
            this.c1TBProcPrecerpProv.DateTimeInput = true;
            this.c1TBProcPrecerpProv.EditMask = null;
            this.c1TBProcPrecerpProv.EmptyAsNull = false;
            resources.ApplyResources(this.c1TBProcPrecerpProv, "c1TBProcPrecerpProv");
            this.c1TBProcPrecerpProv.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TBProcPrecerpProv.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TBProcPrecerpProv.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TBProcPrecerpProv.MaxLength = 32767;
            this.c1TBProcPrecerpProv.Multiline = false;
            this.c1TBProcPrecerpProv.Name = "c1TBProcPrecerpProv";
            this.c1TBProcPrecerpProv.NullText = "";
            this.c1TBProcPrecerpProv.PasswordChar = '\0';
            this.c1TBProcPrecerpProv.ReadOnly = false;
            this.c1TBProcPrecerpProv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TBProcPrecerpProv, ((bool)(resources.GetObject("c1TBProcPrecerpProv.ShowHelp"))));
            this.c1TBProcPrecerpProv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TBProcPrecerpProv, resources.GetString("c1TBProcPrecerpProv.ToolTipTitle"));
            this.c1TBProcPrecerpProv.TrimEnd = true;
            this.c1TBProcPrecerpProv.TrimStart = false;
            this.c1TBProcPrecerpProv.UserCultureOverride = true;
            this.c1TBProcPrecerpProv.Value = "0";
            this.c1TBProcPrecerpProv.WordWrap = true;
            // 
            // chBPrecerpProv
            // 
            resources.ApplyResources(this.chBPrecerpProv, "chBPrecerpProv");
            this.chBPrecerpProv.Name = "chBPrecerpProv";
            this.helpProvider.SetShowHelp(this.chBPrecerpProv, ((bool)(resources.GetObject("chBPrecerpProv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBPrecerpProv, resources.GetString("chBPrecerpProv.ToolTipTitle"));
            this.chBPrecerpProv.CheckedChanged += new System.EventHandler(this.chBPrecerpProv_CheckedChanged);
            // 
            // chBZapocit
            // 
            resources.ApplyResources(this.chBZapocit, "chBZapocit");
            this.chBZapocit.Name = "chBZapocit";
            this.helpProvider.SetShowHelp(this.chBZapocit, ((bool)(resources.GetObject("chBZapocit.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBZapocit, resources.GetString("chBZapocit.ToolTipTitle"));
            // 
            // cBZPStorno
            // 
            this.cBZPStorno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cBZPStorno, "cBZPStorno");
            this.cBZPStorno.Name = "cBZPStorno";
            this.helpProvider.SetShowHelp(this.cBZPStorno, ((bool)(resources.GetObject("cBZPStorno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBZPStorno, resources.GetString("cBZPStorno.ToolTipTitle"));
            this.cBZPStorno.SelectedIndexChanged += new System.EventHandler(this.cBZPStorno_SelectedIndexChanged);
            // 
            // rBStornoZP
            // 
            resources.ApplyResources(this.rBStornoZP, "rBStornoZP");
            this.rBStornoZP.Name = "rBStornoZP";
            this.helpProvider.SetShowHelp(this.rBStornoZP, ((bool)(resources.GetObject("rBStornoZP.ShowHelp"))));
            this.rBStornoZP.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBStornoZP, resources.GetString("rBStornoZP.ToolTipTitle"));
            this.rBStornoZP.UseVisualStyleBackColor = true;
            this.rBStornoZP.CheckedChanged += new System.EventHandler(this.rBStornoZP_CheckedChanged);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.helpProvider.SetShowHelp(this.checkBox3, ((bool)(resources.GetObject("checkBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox3, resources.GetString("checkBox3.ToolTipTitle"));
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.helpProvider.SetShowHelp(this.radioButton3, ((bool)(resources.GetObject("radioButton3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton3, resources.GetString("radioButton3.ToolTipTitle"));
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // lblChyba
            // 
            this.lblChyba.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.lblChyba, "lblChyba");
            this.lblChyba.Name = "lblChyba";
            this.helpProvider.SetShowHelp(this.lblChyba, ((bool)(resources.GetObject("lblChyba.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblChyba, resources.GetString("lblChyba.ToolTipTitle"));
            // 
            // chbSubd
            // 
            resources.ApplyResources(this.chbSubd, "chbSubd");
            this.chbSubd.Name = "chbSubd";
            this.helpProvider.SetShowHelp(this.chbSubd, ((bool)(resources.GetObject("chbSubd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbSubd, resources.GetString("chbSubd.ToolTipTitle"));
            this.chbSubd.CheckedChanged += new System.EventHandler(this.chbSubd_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // c1TBProcPrecerpFakt
            // 
            this.c1TBProcPrecerpFakt.AcceptsTab = false;
            this.c1TBProcPrecerpFakt.AllowDbNull = true;
            this.c1TBProcPrecerpFakt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcPrecerpFakt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBProcPrecerpFakt.CaseSensitive = false;
            this.c1TBProcPrecerpFakt.CopyWithLiterals = true;
            this.c1TBProcPrecerpFakt.Culture = 0;
            this.c1TBProcPrecerpFakt.CurrentTimeZone = true;
            this.c1TBProcPrecerpFakt.CustomFormat = "";
            this.c1TBProcPrecerpFakt.DataSource = null;
            this.c1TBProcPrecerpFakt.DataType = typeof(string);
            this.c1TBProcPrecerpFakt.DateTimeInput = true;
            this.c1TBProcPrecerpFakt.EditMask = null;
            this.c1TBProcPrecerpFakt.EmptyAsNull = false;
            resources.ApplyResources(this.c1TBProcPrecerpFakt, "c1TBProcPrecerpFakt");
            this.c1TBProcPrecerpFakt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TBProcPrecerpFakt.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TBProcPrecerpFakt.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TBProcPrecerpFakt.MaxLength = 32767;
            this.c1TBProcPrecerpFakt.Multiline = false;
            this.c1TBProcPrecerpFakt.Name = "c1TBProcPrecerpFakt";
            this.c1TBProcPrecerpFakt.NullText = "";
            this.c1TBProcPrecerpFakt.PasswordChar = '\0';
            this.c1TBProcPrecerpFakt.ReadOnly = false;
            this.c1TBProcPrecerpFakt.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TBProcPrecerpFakt, ((bool)(resources.GetObject("c1TBProcPrecerpFakt.ShowHelp"))));
            this.c1TBProcPrecerpFakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TBProcPrecerpFakt, resources.GetString("c1TBProcPrecerpFakt.ToolTipTitle"));
            this.c1TBProcPrecerpFakt.TrimEnd = true;
            this.c1TBProcPrecerpFakt.TrimStart = false;
            this.c1TBProcPrecerpFakt.UserCultureOverride = true;
            this.c1TBProcPrecerpFakt.Value = "0";
            this.c1TBProcPrecerpFakt.WordWrap = true;
            this.c1TBProcPrecerpFakt.TextChanged += new System.EventHandler(this.c1TextBox3_TextChanged);
            this.c1TBProcPrecerpFakt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1TextBox3_KeyPress);
            this.c1TBProcPrecerpFakt.Validated += new System.EventHandler(this.c1TextBox3_Validated);
            // 
            // c1TextBox2
            // 
            this.c1TextBox2.AcceptsTab = false;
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
            resources.ApplyResources(this.c1TextBox2, "c1TextBox2");
            this.c1TextBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox2.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox2.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox2.MaxLength = 32767;
            this.c1TextBox2.Multiline = false;
            this.c1TextBox2.Name = "c1TextBox2";
            this.c1TextBox2.NullText = "";
            this.c1TextBox2.PasswordChar = '\0';
            this.c1TextBox2.ReadOnly = false;
            this.c1TextBox2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox2, ((bool)(resources.GetObject("c1TextBox2.ShowHelp"))));
            this.c1TextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox2, resources.GetString("c1TextBox2.ToolTipTitle"));
            this.c1TextBox2.TrimEnd = true;
            this.c1TextBox2.TrimStart = false;
            this.c1TextBox2.UserCultureOverride = true;
            this.c1TextBox2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox2.WordWrap = true;
            this.c1TextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1TextBox2_KeyPress);
            this.c1TextBox2.Leave += new System.EventHandler(this.c1TextBox2_Leave);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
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
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = "0";
            this.c1TextBox1.WordWrap = true;
            this.c1TextBox1.TextChanged += new System.EventHandler(this.c1TextBox1_TextChanged);
            this.c1TextBox1.Enter += new System.EventHandler(this.c1TextBox1_Enter);
            this.c1TextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1TextBox1_KeyPress);
            this.c1TextBox1.Leave += new System.EventHandler(this.c1TextBox1_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // cbZP
            // 
            this.cbZP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbZP, "cbZP");
            this.cbZP.Name = "cbZP";
            this.helpProvider.SetShowHelp(this.cbZP, ((bool)(resources.GetObject("cbZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbZP, resources.GetString("cbZP.ToolTipTitle"));
            this.cbZP.SelectedIndexChanged += new System.EventHandler(this.cbZP_SelectedIndexChanged);
            // 
            // chBPrecerpFakt
            // 
            resources.ApplyResources(this.chBPrecerpFakt, "chBPrecerpFakt");
            this.chBPrecerpFakt.Name = "chBPrecerpFakt";
            this.helpProvider.SetShowHelp(this.chBPrecerpFakt, ((bool)(resources.GetObject("chBPrecerpFakt.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBPrecerpFakt, resources.GetString("chBPrecerpFakt.ToolTipTitle"));
            this.chBPrecerpFakt.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // lbTypCerpani
            // 
            resources.ApplyResources(this.lbTypCerpani, "lbTypCerpani");
            this.lbTypCerpani.Name = "lbTypCerpani";
            this.helpProvider.SetShowHelp(this.lbTypCerpani, ((bool)(resources.GetObject("lbTypCerpani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbTypCerpani, resources.GetString("lbTypCerpani.ToolTipTitle"));
            // 
            // panelTlacitka
            // 
            this.panelTlacitka.Controls.Add(this.btnOK);
            this.panelTlacitka.Controls.Add(this.btnStorno);
            resources.ApplyResources(this.panelTlacitka, "panelTlacitka");
            this.panelTlacitka.Name = "panelTlacitka";
            this.helpProvider.SetShowHelp(this.panelTlacitka, ((bool)(resources.GetObject("panelTlacitka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelTlacitka, resources.GetString("panelTlacitka.ToolTipTitle"));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStorno.Name = "btnStorno";
            this.helpProvider.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            // 
            // panelSeznam
            // 
            this.panelSeznam.Controls.Add(this.buttonFilterRemove);
            this.panelSeznam.Controls.Add(this.c1FlexGridFiltrace);
            this.panelSeznam.Controls.Add(this.btnInverze);
            this.panelSeznam.Controls.Add(this.btnNic);
            this.panelSeznam.Controls.Add(this.btnVsechno);
            this.panelSeznam.Controls.Add(this.flex);
            resources.ApplyResources(this.panelSeznam, "panelSeznam");
            this.panelSeznam.Name = "panelSeznam";
            this.helpProvider.SetShowHelp(this.panelSeznam, ((bool)(resources.GetObject("panelSeznam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelSeznam, resources.GetString("panelSeznam.ToolTipTitle"));
            // 
            // buttonFilterRemove
            // 
            this.buttonFilterRemove.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonFilterRemove, "buttonFilterRemove");
            this.buttonFilterRemove.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonFilterRemove.ImageList = this.imageListButton;
            this.buttonFilterRemove.Name = "buttonFilterRemove";
            this.helpProvider.SetShowHelp(this.buttonFilterRemove, ((bool)(resources.GetObject("buttonFilterRemove.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.buttonFilterRemove, resources.GetString("buttonFilterRemove.ToolTipTitle"));
            this.buttonFilterRemove.UseVisualStyleBackColor = false;
            this.buttonFilterRemove.Click += new System.EventHandler(this.buttonFilterRemove_Click);
            // 
            // imageListButton
            // 
            this.imageListButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButton.ImageStream")));
            this.imageListButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButton.Images.SetKeyName(0, "");
            this.imageListButton.Images.SetKeyName(1, "");
            this.imageListButton.Images.SetKeyName(2, "");
            // 
            // c1FlexGridFiltrace
            // 
            resources.ApplyResources(this.c1FlexGridFiltrace, "c1FlexGridFiltrace");
            this.c1FlexGridFiltrace.AutoResize = false;
            this.c1FlexGridFiltrace.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGridFiltrace.Name = "c1FlexGridFiltrace";
            this.c1FlexGridFiltrace.Rows.Count = 1;
            this.c1FlexGridFiltrace.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1FlexGridFiltrace, ((bool)(resources.GetObject("c1FlexGridFiltrace.ShowHelp"))));
            this.c1FlexGridFiltrace.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGridFiltrace.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FlexGridFiltrace, resources.GetString("c1FlexGridFiltrace.ToolTipTitle"));
            this.c1FlexGridFiltrace.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FlexGridFiltrace_AfterDragColumn);
            this.c1FlexGridFiltrace.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.c1FlexGridFiltrace_AfterSort);
            this.c1FlexGridFiltrace.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridFiltrace_AfterResizeColumn);
            this.c1FlexGridFiltrace.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridFiltrace_BeforeEdit);
            this.c1FlexGridFiltrace.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGridFiltrace_AfterEdit);
            this.c1FlexGridFiltrace.KeyUpEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.c1FlexGridFiltrace_KeyUpEdit);
            this.c1FlexGridFiltrace.Click += new System.EventHandler(this.c1FlexGridFiltrace_Click);
            this.c1FlexGridFiltrace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.c1FlexGridFiltrace_MouseClick);
            // 
            // btnInverze
            // 
            resources.ApplyResources(this.btnInverze, "btnInverze");
            this.btnInverze.Name = "btnInverze";
            this.helpProvider.SetShowHelp(this.btnInverze, ((bool)(resources.GetObject("btnInverze.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnInverze, resources.GetString("btnInverze.ToolTipTitle"));
            this.btnInverze.Click += new System.EventHandler(this.btnInverze_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.helpProvider.SetShowHelp(this.btnNic, ((bool)(resources.GetObject("btnNic.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnNic, resources.GetString("btnNic.ToolTipTitle"));
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnVsechno
            // 
            resources.ApplyResources(this.btnVsechno, "btnVsechno");
            this.btnVsechno.Name = "btnVsechno";
            this.helpProvider.SetShowHelp(this.btnVsechno, ((bool)(resources.GetObject("btnVsechno.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnVsechno, resources.GetString("btnVsechno.ToolTipTitle"));
            this.btnVsechno.Click += new System.EventHandler(this.btnVsechno_Click);
            // 
            // flex
            // 
            this.flex.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            resources.ApplyResources(this.flex, "flex");
            this.flex.AutoResize = false;
            this.flex.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.flex.BackColor = System.Drawing.SystemColors.Window;
            this.flex.Name = "flex";
            this.flex.Rows.Count = 1;
            this.flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.helpProvider.SetShowHelp(this.flex, ((bool)(resources.GetObject("flex.ShowHelp"))));
            this.flex.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex.Styles"));
            this.toolTip.SetToolTipTitle(this.flex, resources.GetString("flex.ToolTipTitle"));
            this.flex.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.flex_AfterDragColumn);
            this.flex.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flex_AfterSort);
            this.flex.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_AfterResizeColumn);
            this.flex.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.flex_AfterScroll);
            this.flex.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_BeforeEdit);
            this.flex.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex_AfterEdit);
            this.flex.KeyUp += new System.Windows.Forms.KeyEventHandler(this.flex_KeyUp);
            this.flex.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flex_MouseClick);
            this.flex.MouseMove += new System.Windows.Forms.MouseEventHandler(this.flex_MouseMove);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // frmHromadneCerpani
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelSeznam);
            this.Controls.Add(this.panelTlacitka);
            this.Controls.Add(this.panelNastaveni);
            this.Controls.Add(this.panelHeader);
            this.Name = "frmHromadneCerpani";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmHromadneCerpani_Load);
            this.Resize += new System.EventHandler(this.frmHromadneCerpani_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelNastaveni.ResumeLayout(false);
            this.panelNastaveni.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcPrecerpProv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBProcPrecerpFakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.panelTlacitka.ResumeLayout(false);
            this.panelSeznam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGridFiltrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flex)).EndInit();
            this.ResumeLayout(false);

            }
    }
}
