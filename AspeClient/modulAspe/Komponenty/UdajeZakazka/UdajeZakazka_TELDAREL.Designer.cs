namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    partial class UdajeZakazka_TELDAREL
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_TELDAREL));
            this.labelZahajeni = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelFinancovani = new System.Windows.Forms.Label();
            this.cBFinancovanie = new System.Windows.Forms.ComboBox();
            this.labelPPP = new System.Windows.Forms.Label();
            this.rdbPPPAno = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.dtpDatumSmlouvy = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.labelTah = new System.Windows.Forms.Label();
            this.rdbPPPNe = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.labelCisloRIS = new System.Windows.Forms.Label();
            this.labelUzavSmlouvy = new System.Windows.Forms.Label();
            this.labelKodKlasStav = new System.Windows.Forms.Label();
            this.labelDokonceni = new System.Windows.Forms.Label();
            this.tbKodKlasifikaceStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.labelPocetDni = new System.Windows.Forms.Label();
            this.tbDniVystavby = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbNatura2000 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.labelPoradiVTahu = new System.Windows.Forms.Label();
            this.tbPoradiVTahu = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.cmbTah = new System.Windows.Forms.ComboBox();
            this.labelPriorita = new System.Windows.Forms.Label();
            this.tbPriorita = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.dtpZahajeni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dtpDokonceni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tbRIS = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelValorRok = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelProcenta = new System.Windows.Forms.Label();
            this.labelValorProc = new System.Windows.Forms.Label();
            this.tbValorizaceProc = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.tbValorizaceRok = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.DDDPPopis = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPVyjKPlneFinHar = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPKomentar = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDPZodpovOsoby = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.ALUTB_ESD = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.tBMPV4 = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.tBMPV3 = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.tBMPV2 = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.labelMPV4 = new System.Windows.Forms.Label();
            this.labelMPV3 = new System.Windows.Forms.Label();
            this.labelMPV2 = new System.Windows.Forms.Label();
            this.labelHIS = new System.Windows.Forms.Label();
            this.tBHIS = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.tBHIP = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.labelESD = new System.Windows.Forms.Label();
            this.tBISP = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.labelHIP = new System.Windows.Forms.Label();
            this.labelMPV = new System.Windows.Forms.Label();
            this.labelISD = new System.Windows.Forms.Label();
            this.tBMPV = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.tabControl = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tpZakladni = new System.Windows.Forms.TabPage();
            this.tpStavPripravy = new System.Windows.Forms.TabPage();
            this.udajeZakazka_TELDAREL_StavPrip1 = new UdajeZakazka_TELDAREL_StavPrip();
            this.tpRizikaOpatreni = new System.Windows.Forms.TabPage();
            this.udajeZakazka_TELDAREL_RizikaOpatreni = new UdajeZakazka_TELDAREL_RizikaOpatreni();
            this.tableLayoutPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumSmlouvy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpZahajeni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokonceni)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.DDPZodpovOsoby.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpZakladni.SuspendLayout();
            this.tpStavPripravy.SuspendLayout();
            this.tpRizikaOpatreni.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelZahajeni
            // 
            resources.ApplyResources(this.labelZahajeni, "labelZahajeni");
            this.labelZahajeni.Name = "labelZahajeni";
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panel3, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.DDDPPopis, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.DDDPVyjKPlneFinHar, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.DDDPKomentar, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.DDPZodpovOsoby, 1, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Click += new System.EventHandler(this.tpZakladni_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.tableLayoutPanel.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.labelFinancovani);
            this.panel1.Controls.Add(this.cBFinancovanie);
            this.panel1.Controls.Add(this.labelPPP);
            this.panel1.Controls.Add(this.rdbPPPAno);
            this.panel1.Controls.Add(this.labelZahajeni);
            this.panel1.Controls.Add(this.dtpDatumSmlouvy);
            this.panel1.Controls.Add(this.labelTah);
            this.panel1.Controls.Add(this.rdbPPPNe);
            this.panel1.Controls.Add(this.labelCisloRIS);
            this.panel1.Controls.Add(this.labelUzavSmlouvy);
            this.panel1.Controls.Add(this.labelKodKlasStav);
            this.panel1.Controls.Add(this.labelDokonceni);
            this.panel1.Controls.Add(this.tbKodKlasifikaceStavby);
            this.panel1.Controls.Add(this.labelPocetDni);
            this.panel1.Controls.Add(this.tbDniVystavby);
            this.panel1.Controls.Add(this.cbNatura2000);
            this.panel1.Controls.Add(this.labelPoradiVTahu);
            this.panel1.Controls.Add(this.tbPoradiVTahu);
            this.panel1.Controls.Add(this.cmbTah);
            this.panel1.Controls.Add(this.labelPriorita);
            this.panel1.Controls.Add(this.tbPriorita);
            this.panel1.Controls.Add(this.dtpZahajeni);
            this.panel1.Controls.Add(this.dtpDokonceni);
            this.panel1.Controls.Add(this.tbRIS);
            this.panel1.Name = "panel1";
            // 
            // labelFinancovani
            // 
            resources.ApplyResources(this.labelFinancovani, "labelFinancovani");
            this.labelFinancovani.Name = "labelFinancovani";
            // 
            // cBFinancovanie
            // 
            resources.ApplyResources(this.cBFinancovanie, "cBFinancovanie");
            this.cBFinancovanie.FormattingEnabled = true;
            this.cBFinancovanie.Name = "cBFinancovanie";
            this.cBFinancovanie.SelectedIndexChanged += new System.EventHandler(this.cBFinancovanie_SelectedIndexChanged);
            // 
            // labelPPP
            // 
            resources.ApplyResources(this.labelPPP, "labelPPP");
            this.labelPPP.Name = "labelPPP";
            // 
            // rdbPPPAno
            // 
            resources.ApplyResources(this.rdbPPPAno, "rdbPPPAno");
            this.rdbPPPAno.Name = "rdbPPPAno";
            this.rdbPPPAno.TabStop = true;
            this.rdbPPPAno.UseVisualStyleBackColor = true;
            this.rdbPPPAno.CheckedChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // dtpDatumSmlouvy
            // 
            resources.ApplyResources(this.dtpDatumSmlouvy, "dtpDatumSmlouvy");
            this.dtpDatumSmlouvy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumSmlouvy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumSmlouvy.Checked = true;
            this.dtpDatumSmlouvy.CustomFormat = null;
            this.dtpDatumSmlouvy.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatumSmlouvy.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatumSmlouvy.Name = "dtpDatumSmlouvy";
            this.dtpDatumSmlouvy.NullValue = " ";
            this.dtpDatumSmlouvy.ReadOnly = false;
            this.dtpDatumSmlouvy.Value = new System.DateTime(2014, 11, 5, 12, 44, 2, 204);
            this.dtpDatumSmlouvy.TextChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // labelTah
            // 
            resources.ApplyResources(this.labelTah, "labelTah");
            this.labelTah.Name = "labelTah";
            // 
            // rdbPPPNe
            // 
            resources.ApplyResources(this.rdbPPPNe, "rdbPPPNe");
            this.rdbPPPNe.Name = "rdbPPPNe";
            this.rdbPPPNe.TabStop = true;
            this.rdbPPPNe.UseVisualStyleBackColor = true;
            this.rdbPPPNe.CheckedChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // labelCisloRIS
            // 
            resources.ApplyResources(this.labelCisloRIS, "labelCisloRIS");
            this.labelCisloRIS.Name = "labelCisloRIS";
            // 
            // labelUzavSmlouvy
            // 
            resources.ApplyResources(this.labelUzavSmlouvy, "labelUzavSmlouvy");
            this.labelUzavSmlouvy.Name = "labelUzavSmlouvy";
            // 
            // labelKodKlasStav
            // 
            resources.ApplyResources(this.labelKodKlasStav, "labelKodKlasStav");
            this.labelKodKlasStav.Name = "labelKodKlasStav";
            // 
            // labelDokonceni
            // 
            resources.ApplyResources(this.labelDokonceni, "labelDokonceni");
            this.labelDokonceni.Name = "labelDokonceni";
            // 
            // tbKodKlasifikaceStavby
            // 
            resources.ApplyResources(this.tbKodKlasifikaceStavby, "tbKodKlasifikaceStavby");
            this.tbKodKlasifikaceStavby.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbKodKlasifikaceStavby.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbKodKlasifikaceStavby.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbKodKlasifikaceStavby.EmptyORFull = true;
            this.tbKodKlasifikaceStavby.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbKodKlasifikaceStavby.MaxLength = 30;
            this.tbKodKlasifikaceStavby.Multiline = false;
            this.tbKodKlasifikaceStavby.Name = "tbKodKlasifikaceStavby";
            this.tbKodKlasifikaceStavby.PasswordChar = '\0';
            this.tbKodKlasifikaceStavby.ReadOnly = false;
            this.tbKodKlasifikaceStavby.SelectionStart = 0;
            this.tbKodKlasifikaceStavby.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbKodKlasifikaceStavby.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tbKodKlasifikaceStavby.TextChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // labelPocetDni
            // 
            resources.ApplyResources(this.labelPocetDni, "labelPocetDni");
            this.labelPocetDni.Name = "labelPocetDni";
            // 
            // tbDniVystavby
            // 
            resources.ApplyResources(this.tbDniVystavby, "tbDniVystavby");
            this.tbDniVystavby.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDniVystavby.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDniVystavby.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbDniVystavby.EmptyORFull = true;
            this.tbDniVystavby.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDniVystavby.MaxLength = 32767;
            this.tbDniVystavby.Multiline = false;
            this.tbDniVystavby.Name = "tbDniVystavby";
            this.tbDniVystavby.PasswordChar = '\0';
            this.tbDniVystavby.ReadOnly = false;
            this.tbDniVystavby.SelectionStart = 0;
            this.tbDniVystavby.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDniVystavby.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // cbNatura2000
            // 
            resources.ApplyResources(this.cbNatura2000, "cbNatura2000");
            this.cbNatura2000.Name = "cbNatura2000";
            this.cbNatura2000.UseVisualStyleBackColor = true;
            this.cbNatura2000.CheckedChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // labelPoradiVTahu
            // 
            resources.ApplyResources(this.labelPoradiVTahu, "labelPoradiVTahu");
            this.labelPoradiVTahu.Name = "labelPoradiVTahu";
            // 
            // tbPoradiVTahu
            // 
            resources.ApplyResources(this.tbPoradiVTahu, "tbPoradiVTahu");
            this.tbPoradiVTahu.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tbPoradiVTahu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPoradiVTahu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPoradiVTahu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbPoradiVTahu.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbPoradiVTahu.EmptyORFull = true;
            this.tbPoradiVTahu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbPoradiVTahu.IntValue = 0;
            this.tbPoradiVTahu.MaxLength = 10;
            this.tbPoradiVTahu.Multiline = false;
            this.tbPoradiVTahu.Name = "tbPoradiVTahu";
            this.tbPoradiVTahu.PasswordChar = '\0';
            this.tbPoradiVTahu.ReadOnly = false;
            this.tbPoradiVTahu.SelectionStart = 0;
            this.tbPoradiVTahu.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbPoradiVTahu.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tbPoradiVTahu.Value = 0;
            this.tbPoradiVTahu.TextChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // cmbTah
            // 
            resources.ApplyResources(this.cmbTah, "cmbTah");
            this.cmbTah.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTah.FormattingEnabled = true;
            this.cmbTah.Name = "cmbTah";
            this.cmbTah.TextChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // labelPriorita
            // 
            resources.ApplyResources(this.labelPriorita, "labelPriorita");
            this.labelPriorita.Name = "labelPriorita";
            // 
            // tbPriorita
            // 
            resources.ApplyResources(this.tbPriorita, "tbPriorita");
            this.tbPriorita.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tbPriorita.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPriorita.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPriorita.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbPriorita.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbPriorita.EmptyORFull = true;
            this.tbPriorita.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbPriorita.IntValue = 0;
            this.tbPriorita.MaxLength = 1;
            this.tbPriorita.Multiline = false;
            this.tbPriorita.Name = "tbPriorita";
            this.tbPriorita.PasswordChar = '\0';
            this.tbPriorita.ReadOnly = false;
            this.tbPriorita.SelectionStart = 0;
            this.tbPriorita.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbPriorita.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tbPriorita.Value = 0;
            this.tbPriorita.TextChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // dtpZahajeni
            // 
            resources.ApplyResources(this.dtpZahajeni, "dtpZahajeni");
            this.dtpZahajeni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpZahajeni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpZahajeni.Checked = true;
            this.dtpZahajeni.CustomFormat = "d.M.yyyy";
            this.dtpZahajeni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpZahajeni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpZahajeni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpZahajeni.Name = "dtpZahajeni";
            this.dtpZahajeni.NullValue = " ";
            this.dtpZahajeni.ReadOnly = false;
            this.dtpZahajeni.Value = new System.DateTime(2014, 11, 5, 12, 44, 2, 282);
            this.dtpZahajeni.Validated += new System.EventHandler(this.dtpZahajeni_Validated);
            // 
            // dtpDokonceni
            // 
            resources.ApplyResources(this.dtpDokonceni, "dtpDokonceni");
            this.dtpDokonceni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDokonceni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDokonceni.Checked = true;
            this.dtpDokonceni.CustomFormat = "d.M.yyyy";
            this.dtpDokonceni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDokonceni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDokonceni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDokonceni.Name = "dtpDokonceni";
            this.dtpDokonceni.NullValue = " ";
            this.dtpDokonceni.ReadOnly = false;
            this.dtpDokonceni.Value = new System.DateTime(2014, 11, 5, 12, 44, 2, 298);
            this.dtpDokonceni.Validated += new System.EventHandler(this.dtpDokonceni_Validated);
            // 
            // tbRIS
            // 
            resources.ApplyResources(this.tbRIS, "tbRIS");
            this.tbRIS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbRIS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbRIS.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbRIS.EmptyORFull = true;
            this.tbRIS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbRIS.MaxLength = 20;
            this.tbRIS.Multiline = false;
            this.tbRIS.Name = "tbRIS";
            this.tbRIS.PasswordChar = '\0';
            this.tbRIS.ReadOnly = false;
            this.tbRIS.SelectionStart = 0;
            this.tbRIS.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbRIS.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tbRIS.TextChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.labelValorRok);
            this.panel2.Name = "panel2";
            // 
            // labelValorRok
            // 
            resources.ApplyResources(this.labelValorRok, "labelValorRok");
            this.labelValorRok.Name = "labelValorRok";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.labelProcenta);
            this.panel3.Controls.Add(this.labelValorProc);
            this.panel3.Controls.Add(this.tbValorizaceProc);
            this.panel3.Controls.Add(this.tbValorizaceRok);
            this.panel3.Name = "panel3";
            // 
            // labelProcenta
            // 
            resources.ApplyResources(this.labelProcenta, "labelProcenta");
            this.labelProcenta.Name = "labelProcenta";
            // 
            // labelValorProc
            // 
            resources.ApplyResources(this.labelValorProc, "labelValorProc");
            this.labelValorProc.Name = "labelValorProc";
            // 
            // tbValorizaceProc
            // 
            resources.ApplyResources(this.tbValorizaceProc, "tbValorizaceProc");
            this.tbValorizaceProc.AllowDecimals = true;
            this.tbValorizaceProc.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tbValorizaceProc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbValorizaceProc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbValorizaceProc.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbValorizaceProc.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbValorizaceProc.EmptyORFull = true;
            this.tbValorizaceProc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbValorizaceProc.IntValue = 0;
            this.tbValorizaceProc.MaxLength = 10;
            this.tbValorizaceProc.Multiline = false;
            this.tbValorizaceProc.Name = "tbValorizaceProc";
            this.tbValorizaceProc.PasswordChar = '\0';
            this.tbValorizaceProc.ReadOnly = false;
            this.tbValorizaceProc.SelectionStart = 0;
            this.tbValorizaceProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbValorizaceProc.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tbValorizaceProc.Value = 0;
            this.tbValorizaceProc.TextChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // tbValorizaceRok
            // 
            resources.ApplyResources(this.tbValorizaceRok, "tbValorizaceRok");
            this.tbValorizaceRok.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tbValorizaceRok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbValorizaceRok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbValorizaceRok.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbValorizaceRok.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbValorizaceRok.EmptyORFull = true;
            this.tbValorizaceRok.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbValorizaceRok.IntValue = 0;
            this.tbValorizaceRok.MaxLength = 4;
            this.tbValorizaceRok.Multiline = false;
            this.tbValorizaceRok.Name = "tbValorizaceRok";
            this.tbValorizaceRok.PasswordChar = '\0';
            this.tbValorizaceRok.ReadOnly = false;
            this.tbValorizaceRok.SelectionStart = 0;
            this.tbValorizaceRok.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbValorizaceRok.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tbValorizaceRok.Value = 0;
            this.tbValorizaceRok.TextChanged += new System.EventHandler(this.Basic_Changed);
            // 
            // DDDPPopis
            // 
            resources.ApplyResources(this.DDDPPopis, "DDDPPopis");
            this.DDDPPopis.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPPopis.ActionIcon")));
            this.DDDPPopis.ExpandedHeight = 100;
            this.DDDPPopis.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPPopis.ExpandIcon")));
            this.DDDPPopis.Name = "DDDPPopis";
            this.DDDPPopis.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPPopis.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPPopis.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.Basic_Changed);
            // 
            // DDDPVyjKPlneFinHar
            // 
            resources.ApplyResources(this.DDDPVyjKPlneFinHar, "DDDPVyjKPlneFinHar");
            this.DDDPVyjKPlneFinHar.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPVyjKPlneFinHar.ActionIcon")));
            this.DDDPVyjKPlneFinHar.ExpandedHeight = 180;
            this.DDDPVyjKPlneFinHar.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPVyjKPlneFinHar.ExpandIcon")));
            this.DDDPVyjKPlneFinHar.Name = "DDDPVyjKPlneFinHar";
            this.DDDPVyjKPlneFinHar.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPVyjKPlneFinHar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPVyjKPlneFinHar.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.Basic_Changed);
            // 
            // DDDPKomentar
            // 
            resources.ApplyResources(this.DDDPKomentar, "DDDPKomentar");
            this.DDDPKomentar.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPKomentar.ActionIcon")));
            this.DDDPKomentar.ExpandedHeight = 180;
            this.DDDPKomentar.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPKomentar.ExpandIcon")));
            this.DDDPKomentar.Name = "DDDPKomentar";
            this.DDDPKomentar.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPKomentar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPKomentar.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.Basic_Changed);
            // 
            // DDPZodpovOsoby
            // 
            resources.ApplyResources(this.DDPZodpovOsoby, "DDPZodpovOsoby");
            this.DDPZodpovOsoby.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPZodpovOsoby.ActionIcon")));
            this.DDPZodpovOsoby.Controls.Add(this.ALUTB_ESD);
            this.DDPZodpovOsoby.Controls.Add(this.tBMPV4);
            this.DDPZodpovOsoby.Controls.Add(this.tBMPV3);
            this.DDPZodpovOsoby.Controls.Add(this.tBMPV2);
            this.DDPZodpovOsoby.Controls.Add(this.labelMPV4);
            this.DDPZodpovOsoby.Controls.Add(this.labelMPV3);
            this.DDPZodpovOsoby.Controls.Add(this.labelMPV2);
            this.DDPZodpovOsoby.Controls.Add(this.labelHIS);
            this.DDPZodpovOsoby.Controls.Add(this.tBHIS);
            this.DDPZodpovOsoby.Controls.Add(this.tBHIP);
            this.DDPZodpovOsoby.Controls.Add(this.labelESD);
            this.DDPZodpovOsoby.Controls.Add(this.tBISP);
            this.DDPZodpovOsoby.Controls.Add(this.labelHIP);
            this.DDPZodpovOsoby.Controls.Add(this.labelMPV);
            this.DDPZodpovOsoby.Controls.Add(this.labelISD);
            this.DDPZodpovOsoby.Controls.Add(this.tBMPV);
            this.DDPZodpovOsoby.ExpandedHeight = 152;
            this.DDPZodpovOsoby.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPZodpovOsoby.ExpandIcon")));
            this.DDPZodpovOsoby.Name = "DDPZodpovOsoby";
            // 
            // ALUTB_ESD
            // 
            resources.ApplyResources(this.ALUTB_ESD, "ALUTB_ESD");
            this.ALUTB_ESD.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ALUTB_ESD.ExpressionFilter = null;
            this.ALUTB_ESD.FirstBoxWidth = 100;
            this.ALUTB_ESD.Name = "ALUTB_ESD";
            this.ALUTB_ESD.ReadOnly = true;
            this.ALUTB_ESD.SecondTextBoxVisible = true;
            this.ALUTB_ESD.SecondTextExpression = "nazev";
            this.ALUTB_ESD.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partneri;
            this.ALUTB_ESD.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ALUTB_ESD_OnKodXChanged);
            // 
            // tBMPV4
            // 
            resources.ApplyResources(this.tBMPV4, "tBMPV4");
            this.tBMPV4.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tBMPV4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBMPV4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBMPV4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBMPV4.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tBMPV4.EmptyORFull = true;
            this.tBMPV4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBMPV4.IntValue = 0;
            this.tBMPV4.MaxLength = 8;
            this.tBMPV4.Multiline = false;
            this.tBMPV4.Name = "tBMPV4";
            this.tBMPV4.PasswordChar = '\0';
            this.tBMPV4.ReadOnly = false;
            this.tBMPV4.SelectionStart = 0;
            this.tBMPV4.Tag = "MPV4";
            this.tBMPV4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBMPV4.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tBMPV4.Value = 0;
            this.tBMPV4.TextChanged += new System.EventHandler(this.Basic_Changed);
            this.tBMPV4.Validating += new System.ComponentModel.CancelEventHandler(this.responsiblePersons_Validating);
            // 
            // tBMPV3
            // 
            resources.ApplyResources(this.tBMPV3, "tBMPV3");
            this.tBMPV3.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tBMPV3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBMPV3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBMPV3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBMPV3.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tBMPV3.EmptyORFull = true;
            this.tBMPV3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBMPV3.IntValue = 0;
            this.tBMPV3.MaxLength = 8;
            this.tBMPV3.Multiline = false;
            this.tBMPV3.Name = "tBMPV3";
            this.tBMPV3.PasswordChar = '\0';
            this.tBMPV3.ReadOnly = false;
            this.tBMPV3.SelectionStart = 0;
            this.tBMPV3.Tag = "MPV3";
            this.tBMPV3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBMPV3.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tBMPV3.Value = 0;
            this.tBMPV3.TextChanged += new System.EventHandler(this.Basic_Changed);
            this.tBMPV3.Validating += new System.ComponentModel.CancelEventHandler(this.responsiblePersons_Validating);
            // 
            // tBMPV2
            // 
            resources.ApplyResources(this.tBMPV2, "tBMPV2");
            this.tBMPV2.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tBMPV2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBMPV2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBMPV2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBMPV2.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tBMPV2.EmptyORFull = true;
            this.tBMPV2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBMPV2.IntValue = 0;
            this.tBMPV2.MaxLength = 8;
            this.tBMPV2.Multiline = false;
            this.tBMPV2.Name = "tBMPV2";
            this.tBMPV2.PasswordChar = '\0';
            this.tBMPV2.ReadOnly = false;
            this.tBMPV2.SelectionStart = 0;
            this.tBMPV2.Tag = "MPV2";
            this.tBMPV2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBMPV2.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tBMPV2.Value = 0;
            this.tBMPV2.TextChanged += new System.EventHandler(this.Basic_Changed);
            this.tBMPV2.Validating += new System.ComponentModel.CancelEventHandler(this.responsiblePersons_Validating);
            // 
            // labelMPV4
            // 
            resources.ApplyResources(this.labelMPV4, "labelMPV4");
            this.labelMPV4.Name = "labelMPV4";
            // 
            // labelMPV3
            // 
            resources.ApplyResources(this.labelMPV3, "labelMPV3");
            this.labelMPV3.Name = "labelMPV3";
            // 
            // labelMPV2
            // 
            resources.ApplyResources(this.labelMPV2, "labelMPV2");
            this.labelMPV2.Name = "labelMPV2";
            // 
            // labelHIS
            // 
            resources.ApplyResources(this.labelHIS, "labelHIS");
            this.labelHIS.Name = "labelHIS";
            // 
            // tBHIS
            // 
            resources.ApplyResources(this.tBHIS, "tBHIS");
            this.tBHIS.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tBHIS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBHIS.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBHIS.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBHIS.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tBHIS.EmptyORFull = true;
            this.tBHIS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBHIS.IntValue = 0;
            this.tBHIS.MaxLength = 8;
            this.tBHIS.Multiline = false;
            this.tBHIS.Name = "tBHIS";
            this.tBHIS.PasswordChar = '\0';
            this.tBHIS.ReadOnly = false;
            this.tBHIS.SelectionStart = 0;
            this.tBHIS.Tag = "HIS";
            this.tBHIS.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBHIS.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tBHIS.Value = 0;
            this.tBHIS.TextChanged += new System.EventHandler(this.Basic_Changed);
            this.tBHIS.Validating += new System.ComponentModel.CancelEventHandler(this.responsiblePersons_Validating);
            // 
            // tBHIP
            // 
            resources.ApplyResources(this.tBHIP, "tBHIP");
            this.tBHIP.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tBHIP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBHIP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBHIP.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBHIP.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tBHIP.EmptyORFull = true;
            this.tBHIP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBHIP.IntValue = 0;
            this.tBHIP.MaxLength = 8;
            this.tBHIP.Multiline = false;
            this.tBHIP.Name = "tBHIP";
            this.tBHIP.PasswordChar = '\0';
            this.tBHIP.ReadOnly = false;
            this.tBHIP.SelectionStart = 0;
            this.tBHIP.Tag = "HIP";
            this.tBHIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBHIP.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tBHIP.Value = 0;
            this.tBHIP.TextChanged += new System.EventHandler(this.Basic_Changed);
            this.tBHIP.Validating += new System.ComponentModel.CancelEventHandler(this.responsiblePersons_Validating);
            // 
            // labelESD
            // 
            resources.ApplyResources(this.labelESD, "labelESD");
            this.labelESD.Name = "labelESD";
            // 
            // tBISP
            // 
            resources.ApplyResources(this.tBISP, "tBISP");
            this.tBISP.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tBISP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBISP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBISP.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBISP.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tBISP.EmptyORFull = true;
            this.tBISP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBISP.IntValue = 0;
            this.tBISP.MaxLength = 8;
            this.tBISP.Multiline = false;
            this.tBISP.Name = "tBISP";
            this.tBISP.PasswordChar = '\0';
            this.tBISP.ReadOnly = false;
            this.tBISP.SelectionStart = 0;
            this.tBISP.Tag = "ISD";
            this.tBISP.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBISP.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tBISP.Value = 0;
            this.tBISP.TextChanged += new System.EventHandler(this.Basic_Changed);
            this.tBISP.Validating += new System.ComponentModel.CancelEventHandler(this.responsiblePersons_Validating);
            // 
            // labelHIP
            // 
            resources.ApplyResources(this.labelHIP, "labelHIP");
            this.labelHIP.Name = "labelHIP";
            // 
            // labelMPV
            // 
            resources.ApplyResources(this.labelMPV, "labelMPV");
            this.labelMPV.Name = "labelMPV";
            // 
            // labelISD
            // 
            resources.ApplyResources(this.labelISD, "labelISD");
            this.labelISD.Name = "labelISD";
            // 
            // tBMPV
            // 
            resources.ApplyResources(this.tBMPV, "tBMPV");
            this.tBMPV.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.tBMPV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBMPV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBMPV.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBMPV.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tBMPV.EmptyORFull = true;
            this.tBMPV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBMPV.IntValue = 0;
            this.tBMPV.MaxLength = 8;
            this.tBMPV.Multiline = false;
            this.tBMPV.Name = "tBMPV";
            this.tBMPV.PasswordChar = '\0';
            this.tBMPV.ReadOnly = false;
            this.tBMPV.SelectionStart = 0;
            this.tBMPV.Tag = "MPV";
            this.tBMPV.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBMPV.TextBoxColor = System.Drawing.SystemColors.Window;
            this.tBMPV.Value = 0;
            this.tBMPV.TextChanged += new System.EventHandler(this.Basic_Changed);
            this.tBMPV.Validating += new System.ComponentModel.CancelEventHandler(this.responsiblePersons_Validating);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tpZakladni);
            this.tabControl.Controls.Add(this.tpStavPripravy);
            this.tabControl.Controls.Add(this.tpRizikaOpatreni);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tpZakladni
            // 
            resources.ApplyResources(this.tpZakladni, "tpZakladni");
            this.tpZakladni.BackColor = System.Drawing.SystemColors.Control;
            this.tpZakladni.Controls.Add(this.tableLayoutPanel);
            this.tpZakladni.Name = "tpZakladni";
            this.tpZakladni.Click += new System.EventHandler(this.tpZakladni_Click);
            // 
            // tpStavPripravy
            // 
            resources.ApplyResources(this.tpStavPripravy, "tpStavPripravy");
            this.tpStavPripravy.BackColor = System.Drawing.SystemColors.Control;
            this.tpStavPripravy.Controls.Add(this.udajeZakazka_TELDAREL_StavPrip1);
            this.tpStavPripravy.Name = "tpStavPripravy";
            this.tpStavPripravy.Click += new System.EventHandler(this.tpStavPripravy_Click);
            this.tpStavPripravy.Enter += new System.EventHandler(this.tpStavPripravy_Enter);
            // 
            // udajeZakazka_TELDAREL_StavPrip1
            // 
            resources.ApplyResources(this.udajeZakazka_TELDAREL_StavPrip1, "udajeZakazka_TELDAREL_StavPrip1");
            this.udajeZakazka_TELDAREL_StavPrip1.Name = "udajeZakazka_TELDAREL_StavPrip1";
            // 
            // tpRizikaOpatreni
            // 
            resources.ApplyResources(this.tpRizikaOpatreni, "tpRizikaOpatreni");
            this.tpRizikaOpatreni.BackColor = System.Drawing.SystemColors.Control;
            this.tpRizikaOpatreni.Controls.Add(this.udajeZakazka_TELDAREL_RizikaOpatreni);
            this.tpRizikaOpatreni.Name = "tpRizikaOpatreni";
            this.tpRizikaOpatreni.Click += new System.EventHandler(this.tpRizikaOpatreni_Click);
            this.tpRizikaOpatreni.Enter += new System.EventHandler(this.tpRizikaOpatreni_Enter);
            // 
            // udajeZakazka_TELDAREL_RizikaOpatreni
            // 
            resources.ApplyResources(this.udajeZakazka_TELDAREL_RizikaOpatreni, "udajeZakazka_TELDAREL_RizikaOpatreni");
            this.udajeZakazka_TELDAREL_RizikaOpatreni.Name = "udajeZakazka_TELDAREL_RizikaOpatreni";
            // 
            // UdajeZakazka_TELDAREL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "UdajeZakazka_TELDAREL";
            this.tableLayoutPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumSmlouvy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpZahajeni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokonceni)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.DDPZodpovOsoby.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpZakladni.ResumeLayout(false);
            this.tpZakladni.PerformLayout();
            this.tpStavPripravy.ResumeLayout(false);
            this.tpStavPripravy.PerformLayout();
            this.tpRizikaOpatreni.ResumeLayout(false);
            this.tpRizikaOpatreni.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelZahajeni;
        private System.Windows.Forms.Label labelDokonceni;
        private System.Windows.Forms.Label labelPocetDni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbDniVystavby;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbNatura2000;
        private System.Windows.Forms.Label labelTah;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tbPoradiVTahu;
        private System.Windows.Forms.Label labelPoradiVTahu;
        private System.Windows.Forms.ComboBox cmbTah;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tbPriorita;
        private System.Windows.Forms.Label labelPriorita;
        public AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpZahajeni;
        public AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDokonceni;
        private System.Windows.Forms.Label labelCisloRIS;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbRIS;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl;
        private System.Windows.Forms.TabPage tpZakladni;
        private System.Windows.Forms.TabPage tpStavPripravy;
        private System.Windows.Forms.TabPage tpRizikaOpatreni;
        private System.Windows.Forms.Label labelValorRok;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbPPPNe;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rdbPPPAno;
        private System.Windows.Forms.Label labelPPP;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tbValorizaceProc;
        private System.Windows.Forms.Label labelValorProc;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tbValorizaceRok;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tBHIS;
        private System.Windows.Forms.Label labelHIS;
        private System.Windows.Forms.Label labelISD;
        private System.Windows.Forms.Label labelHIP;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tBISP;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tBHIP;
        private System.Windows.Forms.Label labelMPV;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tBMPV;
        private System.Windows.Forms.Label labelESD;
        public UdajeZakazka_TELDAREL_StavPrip udajeZakazka_TELDAREL_StavPrip1;
        public UdajeZakazka_TELDAREL_RizikaOpatreni udajeZakazka_TELDAREL_RizikaOpatreni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tBMPV3;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tBMPV2;
        private System.Windows.Forms.Label labelMPV4;
        private System.Windows.Forms.Label labelMPV3;
        private System.Windows.Forms.Label labelMPV2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox tBMPV4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDatumSmlouvy;
        private System.Windows.Forms.Label labelUzavSmlouvy;
        private System.Windows.Forms.Label labelKodKlasStav;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbKodKlasifikaceStavby;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPPopis;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPVyjKPlneFinHar;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPKomentar;
        private AspeClient.SdileneCtrls.Expander.AspeExpander DDPZodpovOsoby;
        public AspeClient.modulCiselniky.ucAutoLookUpTextBox ALUTB_ESD;
        private System.Windows.Forms.Label labelProcenta;
        private System.Windows.Forms.Label labelFinancovani;
        private System.Windows.Forms.ComboBox cBFinancovanie;
    }
}
