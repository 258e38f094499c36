namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    partial class UdajeZakazka_Udaje
    {
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_Udaje));
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.labelZahajeni = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelDokumenty = new System.Windows.Forms.Label();
            this.labelEvidCisloDorrivo = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.Panel();
            this.checkBoxKontrolovatCasy = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.c1DateEdit_dat_uzaverky = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.c1DateEdit_termin_cerpani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.panelSpravce = new System.Windows.Forms.Panel();
            this.chbKeKontrole = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbArchivovat = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxJmenoUzivatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.dropDownCena = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cBoxCenaSOdpadyBezDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cBoxOdpadyBezDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.cBoxSOD = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.cBoxCenaSDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cBoxAktCena = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.cBoxDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.dropDownVarianta = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label35 = new System.Windows.Forms.Label();
            this.textBoxZnackaVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxTypCeny = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label36 = new System.Windows.Forms.Label();
            this.textBoxPopisTypuVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.textBoxNazevVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.panelLblNazev = new System.Windows.Forms.Panel();
            this.labelNazev = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxZnackaZakazka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxEviCisloRenvevo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.dropDownZaruka = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.aspeTextBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.c1dateTimeDatumPredani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.c1dateTimeZarukaDo = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.panelLblZnacka = new System.Windows.Forms.Panel();
            this.dropDownKontakty = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.ucAutoLookUp_Investor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUp_ZastupceDodavatele = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookSR_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.ucAutoLookUp_GenProj = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.textBoxNazevZakazky = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.panel14 = new System.Windows.Forms.Panel();
            this.c1dateTimePickerZahajeniVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.c1dateTimePickerDokonceniVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.textBoxPopisTypuZakazky = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.textBoxAnglickyNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.panelDokumenty = new System.Windows.Forms.Panel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.dropDownFinRek = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.c1ExTextBoxOdpadyBezDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxCenaSOdpadyBezDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.c1TextBoxCenaSDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.dropDownCerpano = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label60 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.c1TextBoxZbyvaProv = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxProvedeno = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.c1TextBoxZbyva_KC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxCerpano_KC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.c1TextBoxOC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBoxNC = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.c1TextBoxSubd = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.c1TextBoxDPH = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.c1TextBoxVlVykony = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.c1TextBoxMarze = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.panelLblSpravce = new System.Windows.Forms.Panel();
            this.labelSpravce = new System.Windows.Forms.Label();
            this.DDPPoznamka = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.dropDownCenabezDPH = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.cBoxZBVProc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.cBoxFaktProc = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.cBoxZBV = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.cBoxZbyvFakt = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.cBoxFakt = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.panelLblDatUzaverky = new System.Windows.Forms.Panel();
            this.labelDatUzaverky = new System.Windows.Forms.Label();
            this.lblZnakJaz = new System.Windows.Forms.Label();
            this.aspeExpander1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label41 = new System.Windows.Forms.Label();
            this.btnHistorie = new System.Windows.Forms.Button();
            this.c1TBDatumOdeslanikeKontrole = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tBStavKontroly = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.panelOdkaz2 = new System.Windows.Forms.Panel();
            this.pictureBoxOdkaz = new System.Windows.Forms.PictureBox();
            this.linkLabelOdkaz = new System.Windows.Forms.LinkLabel();
            this.panelOdkaz1 = new System.Windows.Forms.Panel();
            this.labelOdkaz = new System.Windows.Forms.Label();
            this.c1NumericEditKoef = new C1.Win.C1Input.C1NumericEdit();
            this.c1NumericEditKurz = new C1.Win.C1Input.C1NumericEdit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEdit_dat_uzaverky)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEdit_termin_cerpani)).BeginInit();
            this.panelSpravce.SuspendLayout();
            this.dropDownCena.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxCenaSOdpadyBezDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxOdpadyBezDPH)).BeginInit();
            this.dropDownPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxSOD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxCenaSDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxAktCena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxDPH)).BeginInit();
            this.dropDownVarianta.SuspendLayout();
            this.panelLblNazev.SuspendLayout();
            this.panel1.SuspendLayout();
            this.dropDownZaruka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimeDatumPredani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimeZarukaDo)).BeginInit();
            this.panelLblZnacka.SuspendLayout();
            this.dropDownKontakty.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimePickerZahajeniVarianta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimePickerDokonceniVarianta)).BeginInit();
            this.panel15.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panelDokumenty.SuspendLayout();
            this.panel18.SuspendLayout();
            this.dropDownFinRek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxOdpadyBezDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaSOdpadyBezDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaSDPH)).BeginInit();
            this.dropDownCerpano.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyvaProv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedeno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_KC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCerpano_KC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxNC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxSubd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxDPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxVlVykony)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxMarze)).BeginInit();
            this.panelLblSpravce.SuspendLayout();
            this.dropDownCenabezDPH.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxZBVProc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxFaktProc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxZBV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxZbyvFakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxFakt)).BeginInit();
            this.panelLblDatUzaverky.SuspendLayout();
            this.aspeExpander1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TBDatumOdeslanikeKontrole)).BeginInit();
            this.panelOdkaz2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOdkaz)).BeginInit();
            this.panelOdkaz1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1NumericEditKoef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1NumericEditKurz)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.helpProvider.SetShowHelp(this.label31, ((bool)(resources.GetObject("label31.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label31, resources.GetString("label31.ToolTipTitle"));
            // 
            // labelZahajeni
            // 
            resources.ApplyResources(this.labelZahajeni, "labelZahajeni");
            this.labelZahajeni.Name = "labelZahajeni";
            this.helpProvider.SetShowHelp(this.labelZahajeni, ((bool)(resources.GetObject("labelZahajeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelZahajeni, resources.GetString("labelZahajeni.ToolTipTitle"));
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.helpProvider.SetShowHelp(this.linkLabel1, ((bool)(resources.GetObject("linkLabel1.ShowHelp"))));
            this.linkLabel1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.linkLabel1, resources.GetString("linkLabel1.ToolTipTitle"));
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelDokumenty
            // 
            resources.ApplyResources(this.labelDokumenty, "labelDokumenty");
            this.labelDokumenty.Name = "labelDokumenty";
            this.helpProvider.SetShowHelp(this.labelDokumenty, ((bool)(resources.GetObject("labelDokumenty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDokumenty, resources.GetString("labelDokumenty.ToolTipTitle"));
            // 
            // labelEvidCisloDorrivo
            // 
            resources.ApplyResources(this.labelEvidCisloDorrivo, "labelEvidCisloDorrivo");
            this.labelEvidCisloDorrivo.Name = "labelEvidCisloDorrivo";
            this.helpProvider.SetShowHelp(this.labelEvidCisloDorrivo, ((bool)(resources.GetObject("labelEvidCisloDorrivo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelEvidCisloDorrivo, resources.GetString("labelEvidCisloDorrivo.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.panelSpravce, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.dropDownCena, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.dropDownVarianta, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.panelLblNazev, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownZaruka, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.panelLblZnacka, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownKontakty, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.panel12, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel14, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel15, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel16, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelDokumenty, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.panel18, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.dropDownFinRek, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.panelLblSpravce, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.DDPPoznamka, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.dropDownCenabezDPH, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.panelLblDatUzaverky, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblZnakJaz, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.aspeExpander1, 1, 17);
            this.tableLayoutPanel1.Controls.Add(this.panelOdkaz2, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.panelOdkaz1, 0, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            this.tableLayoutPanel1.Click += new System.EventHandler(this.tableLayoutPanel1_Click);
            // 
            // groupBox2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox2, 2);
            this.groupBox2.Controls.Add(this.checkBoxKontrolovatCasy);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.c1DateEdit_dat_uzaverky);
            this.groupBox2.Controls.Add(this.c1DateEdit_termin_cerpani);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // checkBoxKontrolovatCasy
            // 
            resources.ApplyResources(this.checkBoxKontrolovatCasy, "checkBoxKontrolovatCasy");
            this.checkBoxKontrolovatCasy.Name = "checkBoxKontrolovatCasy";
            this.helpProvider.SetShowHelp(this.checkBoxKontrolovatCasy, ((bool)(resources.GetObject("checkBoxKontrolovatCasy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxKontrolovatCasy, resources.GetString("checkBoxKontrolovatCasy.ToolTipTitle"));
            this.checkBoxKontrolovatCasy.UseVisualStyleBackColor = true;
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this.helpProvider.SetShowHelp(this.label37, ((bool)(resources.GetObject("label37.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label37, resources.GetString("label37.ToolTipTitle"));
            // 
            // c1DateEdit_dat_uzaverky
            // 
            this.c1DateEdit_dat_uzaverky.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEdit_dat_uzaverky.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEdit_dat_uzaverky.Checked = true;
            this.c1DateEdit_dat_uzaverky.CustomFormat = null;
            resources.ApplyResources(this.c1DateEdit_dat_uzaverky, "c1DateEdit_dat_uzaverky");
            this.c1DateEdit_dat_uzaverky.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateEdit_dat_uzaverky.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateEdit_dat_uzaverky.Name = "c1DateEdit_dat_uzaverky";
            this.c1DateEdit_dat_uzaverky.NullValue = " ";
            this.c1DateEdit_dat_uzaverky.PovinnePole = false;
            this.c1DateEdit_dat_uzaverky.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateEdit_dat_uzaverky, ((bool)(resources.GetObject("c1DateEdit_dat_uzaverky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateEdit_dat_uzaverky, resources.GetString("c1DateEdit_dat_uzaverky.ToolTipTitle"));
            this.c1DateEdit_dat_uzaverky.Value = new System.DateTime(2015, 1, 23, 0, 0, 0, 0);
            this.c1DateEdit_dat_uzaverky.ValueChanged += new System.EventHandler(this.c1DateEditTA_ValueChanged);
            // 
            // c1DateEdit_termin_cerpani
            // 
            this.c1DateEdit_termin_cerpani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEdit_termin_cerpani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1DateEdit_termin_cerpani.Checked = true;
            this.c1DateEdit_termin_cerpani.CustomFormat = null;
            resources.ApplyResources(this.c1DateEdit_termin_cerpani, "c1DateEdit_termin_cerpani");
            this.c1DateEdit_termin_cerpani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1DateEdit_termin_cerpani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1DateEdit_termin_cerpani.Name = "c1DateEdit_termin_cerpani";
            this.c1DateEdit_termin_cerpani.NullValue = " ";
            this.c1DateEdit_termin_cerpani.PovinnePole = false;
            this.c1DateEdit_termin_cerpani.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1DateEdit_termin_cerpani, ((bool)(resources.GetObject("c1DateEdit_termin_cerpani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1DateEdit_termin_cerpani, resources.GetString("c1DateEdit_termin_cerpani.ToolTipTitle"));
            this.c1DateEdit_termin_cerpani.Value = new System.DateTime(2015, 2, 9, 0, 0, 0, 0);
            this.c1DateEdit_termin_cerpani.ValueChanged += new System.EventHandler(this.c1DateEditTA_ValueChanged);
            // 
            // panelSpravce
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panelSpravce, 2);
            this.panelSpravce.Controls.Add(this.chbKeKontrole);
            this.panelSpravce.Controls.Add(this.chbArchivovat);
            this.panelSpravce.Controls.Add(this.button1);
            this.panelSpravce.Controls.Add(this.textBoxJmenoUzivatele);
            resources.ApplyResources(this.panelSpravce, "panelSpravce");
            this.panelSpravce.Name = "panelSpravce";
            this.helpProvider.SetShowHelp(this.panelSpravce, ((bool)(resources.GetObject("panelSpravce.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelSpravce, resources.GetString("panelSpravce.ToolTipTitle"));
            // 
            // chbKeKontrole
            // 
            resources.ApplyResources(this.chbKeKontrole, "chbKeKontrole");
            this.chbKeKontrole.Name = "chbKeKontrole";
            this.helpProvider.SetShowHelp(this.chbKeKontrole, ((bool)(resources.GetObject("chbKeKontrole.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbKeKontrole, resources.GetString("chbKeKontrole.ToolTipTitle"));
            this.chbKeKontrole.UseVisualStyleBackColor = true;
            this.chbKeKontrole.CheckedChanged += new System.EventHandler(this.chbKeKontrole_CheckedChanged);
            // 
            // chbArchivovat
            // 
            resources.ApplyResources(this.chbArchivovat, "chbArchivovat");
            this.chbArchivovat.Name = "chbArchivovat";
            this.helpProvider.SetShowHelp(this.chbArchivovat, ((bool)(resources.GetObject("chbArchivovat.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbArchivovat, resources.GetString("chbArchivovat.ToolTipTitle"));
            this.chbArchivovat.UseVisualStyleBackColor = true;
            this.chbArchivovat.CheckedChanged += new System.EventHandler(this.chbArchivovat_CheckedChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxJmenoUzivatele
            // 
            this.textBoxJmenoUzivatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxJmenoUzivatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxJmenoUzivatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxJmenoUzivatele.EmptyORFull = true;
            resources.ApplyResources(this.textBoxJmenoUzivatele, "textBoxJmenoUzivatele");
            this.textBoxJmenoUzivatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxJmenoUzivatele.MaxLength = 32767;
            this.textBoxJmenoUzivatele.Multiline = false;
            this.textBoxJmenoUzivatele.Name = "textBoxJmenoUzivatele";
            this.textBoxJmenoUzivatele.PasswordChar = '\0';
            this.textBoxJmenoUzivatele.PovinnePole = false;
            this.textBoxJmenoUzivatele.ReadOnly = true;
            this.textBoxJmenoUzivatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxJmenoUzivatele, ((bool)(resources.GetObject("textBoxJmenoUzivatele.ShowHelp"))));
            this.textBoxJmenoUzivatele.TabStop = false;
            this.textBoxJmenoUzivatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxJmenoUzivatele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxJmenoUzivatele, resources.GetString("textBoxJmenoUzivatele.ToolTipTitle"));
            // 
            // dropDownCena
            // 
            this.dropDownCena.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCena.ActionIcon")));
            this.dropDownCena.Controls.Add(this.label18);
            this.dropDownCena.Controls.Add(this.label17);
            this.dropDownCena.Controls.Add(this.cBoxCenaSOdpadyBezDPH);
            this.dropDownCena.Controls.Add(this.cBoxOdpadyBezDPH);
            this.dropDownCena.Controls.Add(this.dropDownPanel3);
            this.dropDownCena.Controls.Add(this.label47);
            this.dropDownCena.Controls.Add(this.cBoxCenaSDPH);
            this.dropDownCena.Controls.Add(this.cBoxAktCena);
            this.dropDownCena.Controls.Add(this.label48);
            this.dropDownCena.Controls.Add(this.label49);
            this.dropDownCena.Controls.Add(this.cBoxDPH);
            this.dropDownCena.Controls.Add(this.label59);
            resources.ApplyResources(this.dropDownCena, "dropDownCena");
            this.dropDownCena.ExpandedHeight = 266;
            this.dropDownCena.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCena.ExpandIcon")));
            this.dropDownCena.Name = "dropDownCena";
            this.helpProvider.SetShowHelp(this.dropDownCena, ((bool)(resources.GetObject("dropDownCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownCena, resources.GetString("dropDownCena.ToolTipTitle"));
            this.dropDownCena.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownCena_StatusChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // cBoxCenaSOdpadyBezDPH
            // 
            this.cBoxCenaSOdpadyBezDPH.AcceptsTab = false;
            this.cBoxCenaSOdpadyBezDPH.AllowDbNull = true;
            this.cBoxCenaSOdpadyBezDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.cBoxCenaSOdpadyBezDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.cBoxCenaSOdpadyBezDPH.BorderWidth = 2;
            this.cBoxCenaSOdpadyBezDPH.CaseSensitive = false;
            this.cBoxCenaSOdpadyBezDPH.CopyWithLiterals = true;
            this.cBoxCenaSOdpadyBezDPH.Culture = ((short)(0));
            this.cBoxCenaSOdpadyBezDPH.CurrentTimeZone = true;
            this.cBoxCenaSOdpadyBezDPH.CustomFormat = "";
            this.cBoxCenaSOdpadyBezDPH.DataSource = null;
            this.cBoxCenaSOdpadyBezDPH.DataType = typeof(decimal);
            this.cBoxCenaSOdpadyBezDPH.DateTimeInput = false;
            this.cBoxCenaSOdpadyBezDPH.EditMask = null;
            this.cBoxCenaSOdpadyBezDPH.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxCenaSOdpadyBezDPH, "cBoxCenaSOdpadyBezDPH");
            this.cBoxCenaSOdpadyBezDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxCenaSOdpadyBezDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxCenaSOdpadyBezDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxCenaSOdpadyBezDPH.MaxLength = 32767;
            this.cBoxCenaSOdpadyBezDPH.Multiline = false;
            this.cBoxCenaSOdpadyBezDPH.Name = "cBoxCenaSOdpadyBezDPH";
            this.cBoxCenaSOdpadyBezDPH.NullText = "";
            this.cBoxCenaSOdpadyBezDPH.PasswordChar = '\0';
            this.cBoxCenaSOdpadyBezDPH.PovinnePole = false;
            this.cBoxCenaSOdpadyBezDPH.ReadOnly = true;
            this.cBoxCenaSOdpadyBezDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxCenaSOdpadyBezDPH, ((bool)(resources.GetObject("cBoxCenaSOdpadyBezDPH.ShowHelp"))));
            this.cBoxCenaSOdpadyBezDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxCenaSOdpadyBezDPH, resources.GetString("cBoxCenaSOdpadyBezDPH.ToolTipTitle"));
            this.cBoxCenaSOdpadyBezDPH.TrimEnd = true;
            this.cBoxCenaSOdpadyBezDPH.TrimStart = false;
            this.cBoxCenaSOdpadyBezDPH.UserCultureOverride = true;
            this.cBoxCenaSOdpadyBezDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxCenaSOdpadyBezDPH.WordWrap = true;
            // 
            // cBoxOdpadyBezDPH
            // 
            this.cBoxOdpadyBezDPH.AcceptsTab = false;
            this.cBoxOdpadyBezDPH.AllowDbNull = true;
            this.cBoxOdpadyBezDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.cBoxOdpadyBezDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.cBoxOdpadyBezDPH.BorderWidth = 2;
            this.cBoxOdpadyBezDPH.CaseSensitive = false;
            this.cBoxOdpadyBezDPH.CopyWithLiterals = true;
            this.cBoxOdpadyBezDPH.Culture = ((short)(0));
            this.cBoxOdpadyBezDPH.CurrentTimeZone = true;
            this.cBoxOdpadyBezDPH.CustomFormat = "";
            this.cBoxOdpadyBezDPH.DataSource = null;
            this.cBoxOdpadyBezDPH.DataType = typeof(decimal);
            this.cBoxOdpadyBezDPH.DateTimeInput = false;
            this.cBoxOdpadyBezDPH.EditMask = null;
            this.cBoxOdpadyBezDPH.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxOdpadyBezDPH, "cBoxOdpadyBezDPH");
            this.cBoxOdpadyBezDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxOdpadyBezDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxOdpadyBezDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxOdpadyBezDPH.MaxLength = 32767;
            this.cBoxOdpadyBezDPH.Multiline = false;
            this.cBoxOdpadyBezDPH.Name = "cBoxOdpadyBezDPH";
            this.cBoxOdpadyBezDPH.NullText = "";
            this.cBoxOdpadyBezDPH.PasswordChar = '\0';
            this.cBoxOdpadyBezDPH.PovinnePole = false;
            this.cBoxOdpadyBezDPH.ReadOnly = true;
            this.cBoxOdpadyBezDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxOdpadyBezDPH, ((bool)(resources.GetObject("cBoxOdpadyBezDPH.ShowHelp"))));
            this.cBoxOdpadyBezDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxOdpadyBezDPH, resources.GetString("cBoxOdpadyBezDPH.ToolTipTitle"));
            this.cBoxOdpadyBezDPH.TrimEnd = true;
            this.cBoxOdpadyBezDPH.TrimStart = false;
            this.cBoxOdpadyBezDPH.UserCultureOverride = true;
            this.cBoxOdpadyBezDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxOdpadyBezDPH.WordWrap = true;
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            this.dropDownPanel3.BackColor = System.Drawing.Color.Transparent;
            this.dropDownPanel3.ButtonMouseHoverColor = System.Drawing.Color.Transparent;
            this.dropDownPanel3.Controls.Add(this.cBoxSOD);
            this.dropDownPanel3.Controls.Add(this.label50);
            this.dropDownPanel3.ExpandedHeight = 50;
            this.dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            this.dropDownPanel3.HeaderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.HeaderHeight = 16;
            this.dropDownPanel3.InsideExpander = true;
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.helpProvider.SetShowHelp(this.dropDownPanel3, ((bool)(resources.GetObject("dropDownPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            this.dropDownPanel3.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownPanel3_StatusChanged);
            // 
            // cBoxSOD
            // 
            this.cBoxSOD.AcceptsTab = false;
            this.cBoxSOD.AllowDbNull = true;
            this.cBoxSOD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxSOD.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxSOD.CaseSensitive = false;
            this.cBoxSOD.CopyWithLiterals = true;
            this.cBoxSOD.Culture = ((short)(0));
            this.cBoxSOD.CurrentTimeZone = true;
            this.cBoxSOD.CustomFormat = "";
            this.cBoxSOD.DataSource = null;
            this.cBoxSOD.DataType = typeof(decimal);
            this.cBoxSOD.DateTimeInput = false;
            this.cBoxSOD.EditMask = null;
            this.cBoxSOD.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxSOD, "cBoxSOD");
            this.cBoxSOD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxSOD.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxSOD.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxSOD.MaxLength = 32767;
            this.cBoxSOD.Multiline = false;
            this.cBoxSOD.Name = "cBoxSOD";
            this.cBoxSOD.NullText = "";
            this.cBoxSOD.PasswordChar = '\0';
            this.cBoxSOD.PovinnePole = false;
            this.cBoxSOD.ReadOnly = true;
            this.cBoxSOD.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxSOD, ((bool)(resources.GetObject("cBoxSOD.ShowHelp"))));
            this.cBoxSOD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxSOD, resources.GetString("cBoxSOD.ToolTipTitle"));
            this.cBoxSOD.TrimEnd = true;
            this.cBoxSOD.TrimStart = false;
            this.cBoxSOD.UserCultureOverride = true;
            this.cBoxSOD.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxSOD.WordWrap = true;
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label50.Name = "label50";
            this.helpProvider.SetShowHelp(this.label50, ((bool)(resources.GetObject("label50.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label50, resources.GetString("label50.ToolTipTitle"));
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label47.Name = "label47";
            this.helpProvider.SetShowHelp(this.label47, ((bool)(resources.GetObject("label47.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label47, resources.GetString("label47.ToolTipTitle"));
            // 
            // cBoxCenaSDPH
            // 
            this.cBoxCenaSDPH.AcceptsTab = false;
            this.cBoxCenaSDPH.AllowDbNull = true;
            this.cBoxCenaSDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxCenaSDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxCenaSDPH.CaseSensitive = false;
            this.cBoxCenaSDPH.CopyWithLiterals = true;
            this.cBoxCenaSDPH.Culture = ((short)(0));
            this.cBoxCenaSDPH.CurrentTimeZone = true;
            this.cBoxCenaSDPH.CustomFormat = "";
            this.cBoxCenaSDPH.DataSource = null;
            this.cBoxCenaSDPH.DataType = typeof(decimal);
            this.cBoxCenaSDPH.DateTimeInput = false;
            this.cBoxCenaSDPH.EditMask = null;
            this.cBoxCenaSDPH.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxCenaSDPH, "cBoxCenaSDPH");
            this.cBoxCenaSDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxCenaSDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxCenaSDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxCenaSDPH.MaxLength = 32767;
            this.cBoxCenaSDPH.Multiline = false;
            this.cBoxCenaSDPH.Name = "cBoxCenaSDPH";
            this.cBoxCenaSDPH.NullText = "";
            this.cBoxCenaSDPH.PasswordChar = '\0';
            this.cBoxCenaSDPH.PovinnePole = false;
            this.cBoxCenaSDPH.ReadOnly = true;
            this.cBoxCenaSDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxCenaSDPH, ((bool)(resources.GetObject("cBoxCenaSDPH.ShowHelp"))));
            this.cBoxCenaSDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxCenaSDPH, resources.GetString("cBoxCenaSDPH.ToolTipTitle"));
            this.cBoxCenaSDPH.TrimEnd = true;
            this.cBoxCenaSDPH.TrimStart = false;
            this.cBoxCenaSDPH.UserCultureOverride = true;
            this.cBoxCenaSDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxCenaSDPH.WordWrap = true;
            // 
            // cBoxAktCena
            // 
            this.cBoxAktCena.AcceptsTab = false;
            this.cBoxAktCena.AllowDbNull = true;
            this.cBoxAktCena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.cBoxAktCena.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.cBoxAktCena.BorderWidth = 2;
            this.cBoxAktCena.CaseSensitive = false;
            this.cBoxAktCena.CopyWithLiterals = true;
            this.cBoxAktCena.Culture = ((short)(0));
            this.cBoxAktCena.CurrentTimeZone = true;
            this.cBoxAktCena.CustomFormat = "";
            this.cBoxAktCena.DataSource = null;
            this.cBoxAktCena.DataType = typeof(decimal);
            this.cBoxAktCena.DateTimeInput = false;
            this.cBoxAktCena.EditMask = null;
            this.cBoxAktCena.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxAktCena, "cBoxAktCena");
            this.cBoxAktCena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxAktCena.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxAktCena.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxAktCena.MaxLength = 32767;
            this.cBoxAktCena.Multiline = false;
            this.cBoxAktCena.Name = "cBoxAktCena";
            this.cBoxAktCena.NullText = "";
            this.cBoxAktCena.PasswordChar = '\0';
            this.cBoxAktCena.PovinnePole = false;
            this.cBoxAktCena.ReadOnly = true;
            this.cBoxAktCena.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxAktCena, ((bool)(resources.GetObject("cBoxAktCena.ShowHelp"))));
            this.cBoxAktCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxAktCena, resources.GetString("cBoxAktCena.ToolTipTitle"));
            this.cBoxAktCena.TrimEnd = true;
            this.cBoxAktCena.TrimStart = false;
            this.cBoxAktCena.UserCultureOverride = true;
            this.cBoxAktCena.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxAktCena.WordWrap = true;
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label48.Name = "label48";
            this.helpProvider.SetShowHelp(this.label48, ((bool)(resources.GetObject("label48.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label48, resources.GetString("label48.ToolTipTitle"));
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            this.helpProvider.SetShowHelp(this.label49, ((bool)(resources.GetObject("label49.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label49, resources.GetString("label49.ToolTipTitle"));
            // 
            // cBoxDPH
            // 
            this.cBoxDPH.AcceptsTab = false;
            this.cBoxDPH.AllowDbNull = true;
            this.cBoxDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxDPH.CaseSensitive = false;
            this.cBoxDPH.CopyWithLiterals = true;
            this.cBoxDPH.Culture = ((short)(0));
            this.cBoxDPH.CurrentTimeZone = true;
            this.cBoxDPH.CustomFormat = "";
            this.cBoxDPH.DataSource = null;
            this.cBoxDPH.DataType = typeof(decimal);
            this.cBoxDPH.DateTimeInput = false;
            this.cBoxDPH.EditMask = null;
            this.cBoxDPH.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxDPH, "cBoxDPH");
            this.cBoxDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxDPH.MaxLength = 32767;
            this.cBoxDPH.Multiline = false;
            this.cBoxDPH.Name = "cBoxDPH";
            this.cBoxDPH.NullText = "";
            this.cBoxDPH.PasswordChar = '\0';
            this.cBoxDPH.PovinnePole = false;
            this.cBoxDPH.ReadOnly = true;
            this.cBoxDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxDPH, ((bool)(resources.GetObject("cBoxDPH.ShowHelp"))));
            this.cBoxDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxDPH, resources.GetString("cBoxDPH.ToolTipTitle"));
            this.cBoxDPH.TrimEnd = true;
            this.cBoxDPH.TrimStart = false;
            this.cBoxDPH.UserCultureOverride = true;
            this.cBoxDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxDPH.WordWrap = true;
            // 
            // label59
            // 
            this.label59.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            this.helpProvider.SetShowHelp(this.label59, ((bool)(resources.GetObject("label59.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label59, resources.GetString("label59.ToolTipTitle"));
            // 
            // dropDownVarianta
            // 
            this.dropDownVarianta.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownVarianta.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownVarianta, 2);
            this.dropDownVarianta.Controls.Add(this.label35);
            this.dropDownVarianta.Controls.Add(this.textBoxZnackaVarianta);
            this.dropDownVarianta.Controls.Add(this.label15);
            this.dropDownVarianta.Controls.Add(this.comboBoxTypCeny);
            this.dropDownVarianta.Controls.Add(this.label36);
            this.dropDownVarianta.Controls.Add(this.textBoxPopisTypuVar);
            this.dropDownVarianta.Controls.Add(this.label33);
            this.dropDownVarianta.Controls.Add(this.textBoxNazevVarianta);
            resources.ApplyResources(this.dropDownVarianta, "dropDownVarianta");
            this.dropDownVarianta.ExpandedHeight = 99;
            this.dropDownVarianta.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownVarianta.ExpandIcon")));
            this.dropDownVarianta.Name = "dropDownVarianta";
            this.helpProvider.SetShowHelp(this.dropDownVarianta, ((bool)(resources.GetObject("dropDownVarianta.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownVarianta, resources.GetString("dropDownVarianta.ToolTipTitle"));
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this.helpProvider.SetShowHelp(this.label35, ((bool)(resources.GetObject("label35.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label35, resources.GetString("label35.ToolTipTitle"));
            // 
            // textBoxZnackaVarianta
            // 
            this.textBoxZnackaVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZnackaVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZnackaVarianta.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZnackaVarianta.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZnackaVarianta, "textBoxZnackaVarianta");
            this.textBoxZnackaVarianta.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZnackaVarianta.MaxLength = 0;
            this.textBoxZnackaVarianta.Multiline = false;
            this.textBoxZnackaVarianta.Name = "textBoxZnackaVarianta";
            this.textBoxZnackaVarianta.PasswordChar = '\0';
            this.textBoxZnackaVarianta.PovinnePole = false;
            this.textBoxZnackaVarianta.ReadOnly = false;
            this.textBoxZnackaVarianta.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZnackaVarianta, ((bool)(resources.GetObject("textBoxZnackaVarianta.ShowHelp"))));
            this.textBoxZnackaVarianta.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxZnackaVarianta.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxZnackaVarianta, resources.GetString("textBoxZnackaVarianta.ToolTipTitle"));
            this.textBoxZnackaVarianta.TextChanged += new System.EventHandler(this.textBoxZnackaVarianta_TextChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // comboBoxTypCeny
            // 
            this.comboBoxTypCeny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTypCeny, "comboBoxTypCeny");
            this.comboBoxTypCeny.Name = "comboBoxTypCeny";
            this.helpProvider.SetShowHelp(this.comboBoxTypCeny, ((bool)(resources.GetObject("comboBoxTypCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxTypCeny, resources.GetString("comboBoxTypCeny.ToolTipTitle"));
            this.comboBoxTypCeny.SelectedIndexChanged += new System.EventHandler(this.comboBoxTypCeny_SelectedIndexChanged);
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            this.helpProvider.SetShowHelp(this.label36, ((bool)(resources.GetObject("label36.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label36, resources.GetString("label36.ToolTipTitle"));
            // 
            // textBoxPopisTypuVar
            // 
            this.textBoxPopisTypuVar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPopisTypuVar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPopisTypuVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPopisTypuVar.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPopisTypuVar, "textBoxPopisTypuVar");
            this.textBoxPopisTypuVar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPopisTypuVar.MaxLength = 32767;
            this.textBoxPopisTypuVar.Multiline = false;
            this.textBoxPopisTypuVar.Name = "textBoxPopisTypuVar";
            this.textBoxPopisTypuVar.PasswordChar = '\0';
            this.textBoxPopisTypuVar.PovinnePole = false;
            this.textBoxPopisTypuVar.ReadOnly = true;
            this.textBoxPopisTypuVar.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPopisTypuVar, ((bool)(resources.GetObject("textBoxPopisTypuVar.ShowHelp"))));
            this.textBoxPopisTypuVar.TabStop = false;
            this.textBoxPopisTypuVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPopisTypuVar.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxPopisTypuVar, resources.GetString("textBoxPopisTypuVar.ToolTipTitle"));
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            this.helpProvider.SetShowHelp(this.label33, ((bool)(resources.GetObject("label33.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label33, resources.GetString("label33.ToolTipTitle"));
            // 
            // textBoxNazevVarianta
            // 
            this.textBoxNazevVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxNazevVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxNazevVarianta.BorderWidth = 1;
            this.textBoxNazevVarianta.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxNazevVarianta.EmptyORFull = true;
            resources.ApplyResources(this.textBoxNazevVarianta, "textBoxNazevVarianta");
            this.textBoxNazevVarianta.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNazevVarianta.MaxLength = 100;
            this.textBoxNazevVarianta.Multiline = false;
            this.textBoxNazevVarianta.Name = "textBoxNazevVarianta";
            this.textBoxNazevVarianta.PovinnePole = false;
            this.textBoxNazevVarianta.ReadOnly = false;
            this.textBoxNazevVarianta.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxNazevVarianta, ((bool)(resources.GetObject("textBoxNazevVarianta.ShowHelp"))));
            this.textBoxNazevVarianta.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxNazevVarianta, resources.GetString("textBoxNazevVarianta.ToolTipTitle"));
            this.textBoxNazevVarianta.TextChanged += new System.EventHandler(this.textBoxNazevVarianta_TextChanged);
            // 
            // panelLblNazev
            // 
            this.panelLblNazev.Controls.Add(this.labelNazev);
            resources.ApplyResources(this.panelLblNazev, "panelLblNazev");
            this.panelLblNazev.Name = "panelLblNazev";
            this.helpProvider.SetShowHelp(this.panelLblNazev, ((bool)(resources.GetObject("panelLblNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelLblNazev, resources.GetString("panelLblNazev.ToolTipTitle"));
            // 
            // labelNazev
            // 
            resources.ApplyResources(this.labelNazev, "labelNazev");
            this.labelNazev.Name = "labelNazev";
            this.helpProvider.SetShowHelp(this.labelNazev, ((bool)(resources.GetObject("labelNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelNazev, resources.GetString("labelNazev.ToolTipTitle"));
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.textBoxZnackaZakazka);
            this.panel1.Controls.Add(this.labelEvidCisloDorrivo);
            this.panel1.Controls.Add(this.textBoxEviCisloRenvevo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.panel1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // textBoxZnackaZakazka
            // 
            this.textBoxZnackaZakazka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZnackaZakazka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZnackaZakazka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZnackaZakazka.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZnackaZakazka, "textBoxZnackaZakazka");
            this.textBoxZnackaZakazka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZnackaZakazka.MaxLength = 15;
            this.textBoxZnackaZakazka.Multiline = false;
            this.textBoxZnackaZakazka.Name = "textBoxZnackaZakazka";
            this.textBoxZnackaZakazka.PasswordChar = '\0';
            this.textBoxZnackaZakazka.PovinnePole = false;
            this.textBoxZnackaZakazka.ReadOnly = false;
            this.textBoxZnackaZakazka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZnackaZakazka, ((bool)(resources.GetObject("textBoxZnackaZakazka.ShowHelp"))));
            this.textBoxZnackaZakazka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxZnackaZakazka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxZnackaZakazka, resources.GetString("textBoxZnackaZakazka.ToolTipTitle"));
            this.textBoxZnackaZakazka.TextChanged += new System.EventHandler(this.textBoxZnackaZakazka_TextChanged);
            // 
            // textBoxEviCisloRenvevo
            // 
            this.textBoxEviCisloRenvevo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxEviCisloRenvevo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxEviCisloRenvevo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxEviCisloRenvevo.EmptyORFull = true;
            resources.ApplyResources(this.textBoxEviCisloRenvevo, "textBoxEviCisloRenvevo");
            this.textBoxEviCisloRenvevo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxEviCisloRenvevo.MaxLength = 20;
            this.textBoxEviCisloRenvevo.Multiline = false;
            this.textBoxEviCisloRenvevo.Name = "textBoxEviCisloRenvevo";
            this.textBoxEviCisloRenvevo.PasswordChar = '\0';
            this.textBoxEviCisloRenvevo.PovinnePole = false;
            this.textBoxEviCisloRenvevo.ReadOnly = false;
            this.textBoxEviCisloRenvevo.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxEviCisloRenvevo, ((bool)(resources.GetObject("textBoxEviCisloRenvevo.ShowHelp"))));
            this.textBoxEviCisloRenvevo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxEviCisloRenvevo.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxEviCisloRenvevo, resources.GetString("textBoxEviCisloRenvevo.ToolTipTitle"));
            // 
            // dropDownZaruka
            // 
            this.dropDownZaruka.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownZaruka.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownZaruka, 2);
            this.dropDownZaruka.Controls.Add(this.aspeTextBox1);
            this.dropDownZaruka.Controls.Add(this.label9);
            this.dropDownZaruka.Controls.Add(this.label10);
            this.dropDownZaruka.Controls.Add(this.label11);
            this.dropDownZaruka.Controls.Add(this.c1dateTimeDatumPredani);
            this.dropDownZaruka.Controls.Add(this.c1dateTimeZarukaDo);
            resources.ApplyResources(this.dropDownZaruka, "dropDownZaruka");
            this.dropDownZaruka.ExpandedHeight = 68;
            this.dropDownZaruka.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownZaruka.ExpandIcon")));
            this.dropDownZaruka.Name = "dropDownZaruka";
            this.helpProvider.SetShowHelp(this.dropDownZaruka, ((bool)(resources.GetObject("dropDownZaruka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownZaruka, resources.GetString("dropDownZaruka.ToolTipTitle"));
            // 
            // aspeTextBox1
            // 
            this.aspeTextBox1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.aspeTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeTextBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aspeTextBox1.DecimalValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.aspeTextBox1.EmptyORFull = true;
            resources.ApplyResources(this.aspeTextBox1, "aspeTextBox1");
            this.aspeTextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aspeTextBox1.IntValue = 1;
            this.aspeTextBox1.MaxLength = 4;
            this.aspeTextBox1.Multiline = false;
            this.aspeTextBox1.Name = "aspeTextBox1";
            this.aspeTextBox1.PasswordChar = '\0';
            this.aspeTextBox1.PovinnePole = false;
            this.aspeTextBox1.ReadOnly = false;
            this.aspeTextBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aspeTextBox1, ((bool)(resources.GetObject("aspeTextBox1.ShowHelp"))));
            this.aspeTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.aspeTextBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aspeTextBox1, resources.GetString("aspeTextBox1.ToolTipTitle"));
            this.aspeTextBox1.Value = 1;
            this.aspeTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aspeTextBox1_KeyDown);
            this.aspeTextBox1.TextChanged += new System.EventHandler(this.aspeTextBox1_TextChanged);
            this.aspeTextBox1.Click += new System.EventHandler(this.aspeTextBox1_Click);
            this.aspeTextBox1.Enter += new System.EventHandler(this.aspeTextBox1_Enter);
            this.aspeTextBox1.Leave += new System.EventHandler(this.aspeTextBox1_Leave);
            this.aspeTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.aspeTextBox1_Validating);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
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
            // c1dateTimeDatumPredani
            // 
            this.c1dateTimeDatumPredani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateTimeDatumPredani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateTimeDatumPredani.Checked = true;
            this.c1dateTimeDatumPredani.CustomFormat = null;
            resources.ApplyResources(this.c1dateTimeDatumPredani, "c1dateTimeDatumPredani");
            this.c1dateTimeDatumPredani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1dateTimeDatumPredani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1dateTimeDatumPredani.Name = "c1dateTimeDatumPredani";
            this.c1dateTimeDatumPredani.NullValue = " ";
            this.c1dateTimeDatumPredani.PovinnePole = false;
            this.c1dateTimeDatumPredani.RaiseMaxDateExceeded = true;
            this.c1dateTimeDatumPredani.RaiseMinDateExceeded = true;
            this.c1dateTimeDatumPredani.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1dateTimeDatumPredani, ((bool)(resources.GetObject("c1dateTimeDatumPredani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1dateTimeDatumPredani, resources.GetString("c1dateTimeDatumPredani.ToolTipTitle"));
            this.c1dateTimeDatumPredani.Value = new System.DateTime(2014, 8, 7, 0, 0, 0, 0);
            this.c1dateTimeDatumPredani.ValueChanged += new System.EventHandler(this.c1dateTimeDatumPredani_ValueChanged);
            this.c1dateTimeDatumPredani.MinDateExceeded += new System.EventHandler<AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs>(this.dateTimeDatumPredaniZaruka_MinDateExceeded);
            this.c1dateTimeDatumPredani.MaxDateExceeded += new System.EventHandler<AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs>(this.dateTimeDatumPredaniZaruka_MaxDateExceeded);
            this.c1dateTimeDatumPredani.Enter += new System.EventHandler(this.c1dateTimeDatumPredani_Enter);
            this.c1dateTimeDatumPredani.Leave += new System.EventHandler(this.c1dateTimeDatumPredani_Leave);
            // 
            // c1dateTimeZarukaDo
            // 
            this.c1dateTimeZarukaDo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateTimeZarukaDo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateTimeZarukaDo.Checked = true;
            this.c1dateTimeZarukaDo.CustomFormat = null;
            resources.ApplyResources(this.c1dateTimeZarukaDo, "c1dateTimeZarukaDo");
            this.c1dateTimeZarukaDo.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1dateTimeZarukaDo.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1dateTimeZarukaDo.Name = "c1dateTimeZarukaDo";
            this.c1dateTimeZarukaDo.NullValue = " ";
            this.c1dateTimeZarukaDo.PovinnePole = false;
            this.c1dateTimeZarukaDo.RaiseMaxDateExceeded = true;
            this.c1dateTimeZarukaDo.RaiseMinDateExceeded = true;
            this.c1dateTimeZarukaDo.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1dateTimeZarukaDo, ((bool)(resources.GetObject("c1dateTimeZarukaDo.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1dateTimeZarukaDo, resources.GetString("c1dateTimeZarukaDo.ToolTipTitle"));
            this.c1dateTimeZarukaDo.Value = new System.DateTime(2014, 8, 7, 0, 0, 0, 0);
            this.c1dateTimeZarukaDo.ValueChanged += new System.EventHandler(this.c1dateTimeZarukaDo_ValueChanged);
            this.c1dateTimeZarukaDo.MinDateExceeded += new System.EventHandler<AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs>(this.dateTimeDatumPredaniZaruka_MinDateExceeded);
            this.c1dateTimeZarukaDo.MaxDateExceeded += new System.EventHandler<AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs>(this.dateTimeDatumPredaniZaruka_MaxDateExceeded);
            this.c1dateTimeZarukaDo.Enter += new System.EventHandler(this.c1dateTimeZarukaDo_Enter);
            this.c1dateTimeZarukaDo.Leave += new System.EventHandler(this.c1dateTimeZarukaDo_Leave);
            // 
            // panelLblZnacka
            // 
            this.panelLblZnacka.BackColor = System.Drawing.Color.Transparent;
            this.panelLblZnacka.Controls.Add(this.label1);
            resources.ApplyResources(this.panelLblZnacka, "panelLblZnacka");
            this.panelLblZnacka.Name = "panelLblZnacka";
            this.helpProvider.SetShowHelp(this.panelLblZnacka, ((bool)(resources.GetObject("panelLblZnacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelLblZnacka, resources.GetString("panelLblZnacka.ToolTipTitle"));
            // 
            // dropDownKontakty
            // 
            this.dropDownKontakty.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownKontakty.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownKontakty, 2);
            this.dropDownKontakty.Controls.Add(this.ucAutoLookUpTextBox2);
            this.dropDownKontakty.Controls.Add(this.ucAutoLookUpTextBox1);
            this.dropDownKontakty.Controls.Add(this.label42);
            this.dropDownKontakty.Controls.Add(this.ucAutoLookUp_Investor);
            this.dropDownKontakty.Controls.Add(this.ucAutoLookUp_ZastupceDodavatele);
            this.dropDownKontakty.Controls.Add(this.ucAutoLookSR_Dodavatel);
            this.dropDownKontakty.Controls.Add(this.label6);
            this.dropDownKontakty.Controls.Add(this.label5);
            this.dropDownKontakty.Controls.Add(this.label2);
            this.dropDownKontakty.Controls.Add(this.label38);
            this.dropDownKontakty.Controls.Add(this.ucAutoLookUp_GenProj);
            this.dropDownKontakty.Controls.Add(this.label39);
            resources.ApplyResources(this.dropDownKontakty, "dropDownKontakty");
            this.dropDownKontakty.ExpandedHeight = 123;
            this.dropDownKontakty.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownKontakty.ExpandIcon")));
            this.dropDownKontakty.Name = "dropDownKontakty";
            this.helpProvider.SetShowHelp(this.dropDownKontakty, ((bool)(resources.GetObject("dropDownKontakty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownKontakty, resources.GetString("dropDownKontakty.ToolTipTitle"));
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
            this.ucAutoLookUpTextBox2.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(ISN" +
    "ULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, ((bool)(resources.GetObject("ucAutoLookUpTextBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, resources.GetString("ucAutoLookUpTextBox2.ToolTipTitle"));
            this.ucAutoLookUpTextBox2.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Kontakty;
            this.ucAutoLookUpTextBox2.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox2_OnThreeDotButtonClick);
            this.ucAutoLookUpTextBox2.Leave += new System.EventHandler(this.ucAutoLookUP_Kontakty_Leave);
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
            this.ucAutoLookUpTextBox1.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(ISN" +
    "ULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Kontakty;
            this.ucAutoLookUpTextBox1.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
            this.ucAutoLookUpTextBox1.Leave += new System.EventHandler(this.ucAutoLookUP_Kontakty_Leave);
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            this.helpProvider.SetShowHelp(this.label42, ((bool)(resources.GetObject("label42.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label42, resources.GetString("label42.ToolTipTitle"));
            // 
            // ucAutoLookUp_Investor
            // 
            this.ucAutoLookUp_Investor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Investor.ExpressionFilter = "";
            this.ucAutoLookUp_Investor.FirstBoxWidth = 112;
            this.ucAutoLookUp_Investor.FirstTextBoxVisible = false;
            resources.ApplyResources(this.ucAutoLookUp_Investor, "ucAutoLookUp_Investor");
            this.ucAutoLookUp_Investor.Name = "ucAutoLookUp_Investor";
            this.ucAutoLookUp_Investor.ReadOnly = false;
            this.ucAutoLookUp_Investor.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Investor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Investor, ((bool)(resources.GetObject("ucAutoLookUp_Investor.ShowHelp"))));
            this.ucAutoLookUp_Investor.Tag = "";
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Investor, resources.GetString("ucAutoLookUp_Investor.ToolTipTitle"));
            this.ucAutoLookUp_Investor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvary;
            this.ucAutoLookUp_Investor.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_Investor_OnKodXChanged);
            this.ucAutoLookUp_Investor.Leave += new System.EventHandler(this.ucAutoLookUP_Kontakty_Leave);
            // 
            // ucAutoLookUp_ZastupceDodavatele
            // 
            this.ucAutoLookUp_ZastupceDodavatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_ZastupceDodavatele.ExpressionFilter = "";
            this.ucAutoLookUp_ZastupceDodavatele.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUp_ZastupceDodavatele, "ucAutoLookUp_ZastupceDodavatele");
            this.ucAutoLookUp_ZastupceDodavatele.Name = "ucAutoLookUp_ZastupceDodavatele";
            this.ucAutoLookUp_ZastupceDodavatele.ReadOnly = false;
            this.ucAutoLookUp_ZastupceDodavatele.SecondTextBoxVisible = true;
            this.ucAutoLookUp_ZastupceDodavatele.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(ISN" +
    "ULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_ZastupceDodavatele, ((bool)(resources.GetObject("ucAutoLookUp_ZastupceDodavatele.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_ZastupceDodavatele, resources.GetString("ucAutoLookUp_ZastupceDodavatele.ToolTipTitle"));
            this.ucAutoLookUp_ZastupceDodavatele.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Kontakty;
            this.ucAutoLookUp_ZastupceDodavatele.OnBeforeSelectRow += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.BeforeSelectRowDelg(this.ucAutoLookUp_ZastupceDodavatele_OnBeforeSelectRow);
            this.ucAutoLookUp_ZastupceDodavatele.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_ZastupceDodavatele_OnKodXChanged);
            this.ucAutoLookUp_ZastupceDodavatele.Leave += new System.EventHandler(this.ucAutoLookUP_Kontakty_Leave);
            // 
            // ucAutoLookSR_Dodavatel
            // 
            this.ucAutoLookSR_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSR_Dodavatel.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookSR_Dodavatel.FirstBoxWidth = 112;
            this.ucAutoLookSR_Dodavatel.FirstTextBoxVisible = false;
            resources.ApplyResources(this.ucAutoLookSR_Dodavatel, "ucAutoLookSR_Dodavatel");
            this.ucAutoLookSR_Dodavatel.Name = "ucAutoLookSR_Dodavatel";
            this.ucAutoLookSR_Dodavatel.ReadOnly = false;
            this.ucAutoLookSR_Dodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookSR_Dodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSR_Dodavatel, ((bool)(resources.GetObject("ucAutoLookSR_Dodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSR_Dodavatel, resources.GetString("ucAutoLookSR_Dodavatel.ToolTipTitle"));
            this.ucAutoLookSR_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Firmy;
            this.ucAutoLookSR_Dodavatel.OnBeforeSelectRow += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.BeforeSelectRowDelg(this.ucAutoLookSR_Dodavatel_OnBeforeSelectRow);
            this.ucAutoLookSR_Dodavatel.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookSR_Dodavatel_OnKodXChanged);
            this.ucAutoLookSR_Dodavatel.Leave += new System.EventHandler(this.ucAutoLookUP_Kontakty_Leave);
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            this.helpProvider.SetShowHelp(this.label38, ((bool)(resources.GetObject("label38.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label38, resources.GetString("label38.ToolTipTitle"));
            // 
            // ucAutoLookUp_GenProj
            // 
            this.ucAutoLookUp_GenProj.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_GenProj.ExpressionFilter = "";
            this.ucAutoLookUp_GenProj.FirstBoxWidth = 112;
            this.ucAutoLookUp_GenProj.FirstTextBoxVisible = false;
            resources.ApplyResources(this.ucAutoLookUp_GenProj, "ucAutoLookUp_GenProj");
            this.ucAutoLookUp_GenProj.Name = "ucAutoLookUp_GenProj";
            this.ucAutoLookUp_GenProj.ReadOnly = false;
            this.ucAutoLookUp_GenProj.SecondTextBoxVisible = true;
            this.ucAutoLookUp_GenProj.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_GenProj, ((bool)(resources.GetObject("ucAutoLookUp_GenProj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_GenProj, resources.GetString("ucAutoLookUp_GenProj.ToolTipTitle"));
            this.ucAutoLookUp_GenProj.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Utvary;
            this.ucAutoLookUp_GenProj.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_GenProj_OnKodXChanged);
            this.ucAutoLookUp_GenProj.Leave += new System.EventHandler(this.ucAutoLookUP_Kontakty_Leave);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            this.helpProvider.SetShowHelp(this.label39, ((bool)(resources.GetObject("label39.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label39, resources.GetString("label39.ToolTipTitle"));
            // 
            // panel12
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel12, 2);
            this.panel12.Controls.Add(this.textBoxNazevZakazky);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            this.helpProvider.SetShowHelp(this.panel12, ((bool)(resources.GetObject("panel12.ShowHelp"))));
            this.panel12.TabStop = true;
            this.toolTip.SetToolTipTitle(this.panel12, resources.GetString("panel12.ToolTipTitle"));
            // 
            // textBoxNazevZakazky
            // 
            this.textBoxNazevZakazky.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxNazevZakazky.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxNazevZakazky.EmptyORFull = true;
            resources.ApplyResources(this.textBoxNazevZakazky, "textBoxNazevZakazky");
            this.textBoxNazevZakazky.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNazevZakazky.MaxLength = 100;
            this.textBoxNazevZakazky.Multiline = false;
            this.textBoxNazevZakazky.Name = "textBoxNazevZakazky";
            this.textBoxNazevZakazky.PovinnePole = false;
            this.textBoxNazevZakazky.ReadOnly = false;
            this.textBoxNazevZakazky.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxNazevZakazky, ((bool)(resources.GetObject("textBoxNazevZakazky.ShowHelp"))));
            this.textBoxNazevZakazky.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxNazevZakazky, resources.GetString("textBoxNazevZakazky.ToolTipTitle"));
            this.textBoxNazevZakazky.TextChanged += new System.EventHandler(this.textBoxNazevZakazky_TextChanged);
            // 
            // panel14
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel14, 2);
            this.panel14.Controls.Add(this.labelZahajeni);
            this.panel14.Controls.Add(this.c1dateTimePickerZahajeniVarianta);
            this.panel14.Controls.Add(this.label31);
            this.panel14.Controls.Add(this.c1dateTimePickerDokonceniVarianta);
            this.panel14.Controls.Add(this.textBoxPopisTypuZakazky);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            this.helpProvider.SetShowHelp(this.panel14, ((bool)(resources.GetObject("panel14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel14, resources.GetString("panel14.ToolTipTitle"));
            // 
            // c1dateTimePickerZahajeniVarianta
            // 
            this.c1dateTimePickerZahajeniVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateTimePickerZahajeniVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateTimePickerZahajeniVarianta.Checked = true;
            this.c1dateTimePickerZahajeniVarianta.CustomFormat = "d.M.yyyy";
            resources.ApplyResources(this.c1dateTimePickerZahajeniVarianta, "c1dateTimePickerZahajeniVarianta");
            this.c1dateTimePickerZahajeniVarianta.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1dateTimePickerZahajeniVarianta.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1dateTimePickerZahajeniVarianta.Name = "c1dateTimePickerZahajeniVarianta";
            this.c1dateTimePickerZahajeniVarianta.NullValue = " ";
            this.c1dateTimePickerZahajeniVarianta.PovinnePole = false;
            this.c1dateTimePickerZahajeniVarianta.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1dateTimePickerZahajeniVarianta, ((bool)(resources.GetObject("c1dateTimePickerZahajeniVarianta.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1dateTimePickerZahajeniVarianta, resources.GetString("c1dateTimePickerZahajeniVarianta.ToolTipTitle"));
            this.c1dateTimePickerZahajeniVarianta.Value = null;
            this.c1dateTimePickerZahajeniVarianta.ValueChanged += new System.EventHandler(this.c1dateTimePickerZahajeniVarianta_ValueChanged);
            this.c1dateTimePickerZahajeniVarianta.Validated += new System.EventHandler(this.c1dateTimePickerZahajeniVarianta_Validated);
            // 
            // c1dateTimePickerDokonceniVarianta
            // 
            this.c1dateTimePickerDokonceniVarianta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateTimePickerDokonceniVarianta.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1dateTimePickerDokonceniVarianta.Checked = true;
            this.c1dateTimePickerDokonceniVarianta.CustomFormat = " ";
            resources.ApplyResources(this.c1dateTimePickerDokonceniVarianta, "c1dateTimePickerDokonceniVarianta");
            this.c1dateTimePickerDokonceniVarianta.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.c1dateTimePickerDokonceniVarianta.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.c1dateTimePickerDokonceniVarianta.Name = "c1dateTimePickerDokonceniVarianta";
            this.c1dateTimePickerDokonceniVarianta.NullValue = " ";
            this.c1dateTimePickerDokonceniVarianta.PovinnePole = false;
            this.c1dateTimePickerDokonceniVarianta.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.c1dateTimePickerDokonceniVarianta, ((bool)(resources.GetObject("c1dateTimePickerDokonceniVarianta.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1dateTimePickerDokonceniVarianta, resources.GetString("c1dateTimePickerDokonceniVarianta.ToolTipTitle"));
            this.c1dateTimePickerDokonceniVarianta.Value = null;
            this.c1dateTimePickerDokonceniVarianta.ValueChanged += new System.EventHandler(this.c1dateTimePickerDokonceniVarianta_ValueChanged);
            this.c1dateTimePickerDokonceniVarianta.Validated += new System.EventHandler(this.c1dateTimePickerDokonceniVarianta_Validated);
            // 
            // textBoxPopisTypuZakazky
            // 
            this.textBoxPopisTypuZakazky.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPopisTypuZakazky.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPopisTypuZakazky.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPopisTypuZakazky.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPopisTypuZakazky, "textBoxPopisTypuZakazky");
            this.textBoxPopisTypuZakazky.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPopisTypuZakazky.MaxLength = 32767;
            this.textBoxPopisTypuZakazky.Multiline = false;
            this.textBoxPopisTypuZakazky.Name = "textBoxPopisTypuZakazky";
            this.textBoxPopisTypuZakazky.PasswordChar = '\0';
            this.textBoxPopisTypuZakazky.PovinnePole = false;
            this.textBoxPopisTypuZakazky.ReadOnly = true;
            this.textBoxPopisTypuZakazky.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPopisTypuZakazky, ((bool)(resources.GetObject("textBoxPopisTypuZakazky.ShowHelp"))));
            this.textBoxPopisTypuZakazky.TabStop = false;
            this.textBoxPopisTypuZakazky.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPopisTypuZakazky.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxPopisTypuZakazky, resources.GetString("textBoxPopisTypuZakazky.ToolTipTitle"));
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.label8);
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            this.helpProvider.SetShowHelp(this.panel15, ((bool)(resources.GetObject("panel15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel15, resources.GetString("panel15.ToolTipTitle"));
            // 
            // panel16
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel16, 2);
            this.panel16.Controls.Add(this.textBoxAnglickyNazev);
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.Name = "panel16";
            this.helpProvider.SetShowHelp(this.panel16, ((bool)(resources.GetObject("panel16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel16, resources.GetString("panel16.ToolTipTitle"));
            // 
            // textBoxAnglickyNazev
            // 
            this.textBoxAnglickyNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxAnglickyNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxAnglickyNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxAnglickyNazev.EmptyORFull = true;
            resources.ApplyResources(this.textBoxAnglickyNazev, "textBoxAnglickyNazev");
            this.textBoxAnglickyNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxAnglickyNazev.MaxLength = 100;
            this.textBoxAnglickyNazev.Multiline = false;
            this.textBoxAnglickyNazev.Name = "textBoxAnglickyNazev";
            this.textBoxAnglickyNazev.PasswordChar = '\0';
            this.textBoxAnglickyNazev.PovinnePole = false;
            this.textBoxAnglickyNazev.ReadOnly = false;
            this.textBoxAnglickyNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxAnglickyNazev, ((bool)(resources.GetObject("textBoxAnglickyNazev.ShowHelp"))));
            this.textBoxAnglickyNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxAnglickyNazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxAnglickyNazev, resources.GetString("textBoxAnglickyNazev.ToolTipTitle"));
            this.textBoxAnglickyNazev.TextChanged += new System.EventHandler(this.textBoxAnglickyNazev_TextChanged);
            // 
            // panelDokumenty
            // 
            this.panelDokumenty.Controls.Add(this.labelDokumenty);
            resources.ApplyResources(this.panelDokumenty, "panelDokumenty");
            this.panelDokumenty.Name = "panelDokumenty";
            this.helpProvider.SetShowHelp(this.panelDokumenty, ((bool)(resources.GetObject("panelDokumenty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelDokumenty, resources.GetString("panelDokumenty.ToolTipTitle"));
            // 
            // panel18
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel18, 2);
            this.panel18.Controls.Add(this.linkLabel1);
            resources.ApplyResources(this.panel18, "panel18");
            this.panel18.Name = "panel18";
            this.helpProvider.SetShowHelp(this.panel18, ((bool)(resources.GetObject("panel18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel18, resources.GetString("panel18.ToolTipTitle"));
            // 
            // dropDownFinRek
            // 
            this.dropDownFinRek.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownFinRek.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.dropDownFinRek, 2);
            this.dropDownFinRek.Controls.Add(this.label14);
            this.dropDownFinRek.Controls.Add(this.label12);
            this.dropDownFinRek.Controls.Add(this.c1ExTextBoxOdpadyBezDPH);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxCenaSOdpadyBezDPH);
            this.dropDownFinRek.Controls.Add(this.label19);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxCenaSDPH);
            this.dropDownFinRek.Controls.Add(this.dropDownCerpano);
            this.dropDownFinRek.Controls.Add(this.label16);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxOC);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxNC);
            this.dropDownFinRek.Controls.Add(this.label61);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxSubd);
            this.dropDownFinRek.Controls.Add(this.label29);
            this.dropDownFinRek.Controls.Add(this.label13);
            this.dropDownFinRek.Controls.Add(this.label3);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxDPH);
            this.dropDownFinRek.Controls.Add(this.label7);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxVlVykony);
            this.dropDownFinRek.Controls.Add(this.label43);
            this.dropDownFinRek.Controls.Add(this.c1TextBoxMarze);
            this.dropDownFinRek.Controls.Add(this.label20);
            resources.ApplyResources(this.dropDownFinRek, "dropDownFinRek");
            this.dropDownFinRek.ExpandedHeight = 297;
            this.dropDownFinRek.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownFinRek.ExpandIcon")));
            this.dropDownFinRek.Name = "dropDownFinRek";
            this.helpProvider.SetShowHelp(this.dropDownFinRek, ((bool)(resources.GetObject("dropDownFinRek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownFinRek, resources.GetString("dropDownFinRek.ToolTipTitle"));
            this.dropDownFinRek.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownFinRek_StatusChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // c1ExTextBoxOdpadyBezDPH
            // 
            this.c1ExTextBoxOdpadyBezDPH.AcceptsTab = false;
            this.c1ExTextBoxOdpadyBezDPH.AllowDbNull = true;
            this.c1ExTextBoxOdpadyBezDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1ExTextBoxOdpadyBezDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1ExTextBoxOdpadyBezDPH.BorderWidth = 2;
            this.c1ExTextBoxOdpadyBezDPH.CaseSensitive = false;
            this.c1ExTextBoxOdpadyBezDPH.CopyWithLiterals = true;
            this.c1ExTextBoxOdpadyBezDPH.Culture = ((short)(0));
            this.c1ExTextBoxOdpadyBezDPH.CurrentTimeZone = true;
            this.c1ExTextBoxOdpadyBezDPH.CustomFormat = "";
            this.c1ExTextBoxOdpadyBezDPH.DataSource = null;
            this.c1ExTextBoxOdpadyBezDPH.DataType = typeof(decimal);
            this.c1ExTextBoxOdpadyBezDPH.DateTimeInput = false;
            this.c1ExTextBoxOdpadyBezDPH.EditMask = null;
            this.c1ExTextBoxOdpadyBezDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBoxOdpadyBezDPH, "c1ExTextBoxOdpadyBezDPH");
            this.c1ExTextBoxOdpadyBezDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBoxOdpadyBezDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBoxOdpadyBezDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBoxOdpadyBezDPH.MaxLength = 32767;
            this.c1ExTextBoxOdpadyBezDPH.Multiline = false;
            this.c1ExTextBoxOdpadyBezDPH.Name = "c1ExTextBoxOdpadyBezDPH";
            this.c1ExTextBoxOdpadyBezDPH.NullText = "";
            this.c1ExTextBoxOdpadyBezDPH.PasswordChar = '\0';
            this.c1ExTextBoxOdpadyBezDPH.PovinnePole = false;
            this.c1ExTextBoxOdpadyBezDPH.ReadOnly = true;
            this.c1ExTextBoxOdpadyBezDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBoxOdpadyBezDPH, ((bool)(resources.GetObject("c1ExTextBoxOdpadyBezDPH.ShowHelp"))));
            this.c1ExTextBoxOdpadyBezDPH.TabStop = false;
            this.c1ExTextBoxOdpadyBezDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBoxOdpadyBezDPH, resources.GetString("c1ExTextBoxOdpadyBezDPH.ToolTipTitle"));
            this.c1ExTextBoxOdpadyBezDPH.TrimEnd = true;
            this.c1ExTextBoxOdpadyBezDPH.TrimStart = false;
            this.c1ExTextBoxOdpadyBezDPH.UserCultureOverride = true;
            this.c1ExTextBoxOdpadyBezDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBoxOdpadyBezDPH.WordWrap = true;
            // 
            // c1TextBoxCenaSOdpadyBezDPH
            // 
            this.c1TextBoxCenaSOdpadyBezDPH.AcceptsTab = false;
            this.c1TextBoxCenaSOdpadyBezDPH.AllowDbNull = true;
            this.c1TextBoxCenaSOdpadyBezDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxCenaSOdpadyBezDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxCenaSOdpadyBezDPH.BorderWidth = 2;
            this.c1TextBoxCenaSOdpadyBezDPH.CaseSensitive = false;
            this.c1TextBoxCenaSOdpadyBezDPH.CopyWithLiterals = true;
            this.c1TextBoxCenaSOdpadyBezDPH.Culture = ((short)(0));
            this.c1TextBoxCenaSOdpadyBezDPH.CurrentTimeZone = true;
            this.c1TextBoxCenaSOdpadyBezDPH.CustomFormat = "";
            this.c1TextBoxCenaSOdpadyBezDPH.DataSource = null;
            this.c1TextBoxCenaSOdpadyBezDPH.DataType = typeof(decimal);
            this.c1TextBoxCenaSOdpadyBezDPH.DateTimeInput = false;
            this.c1TextBoxCenaSOdpadyBezDPH.EditMask = null;
            this.c1TextBoxCenaSOdpadyBezDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxCenaSOdpadyBezDPH, "c1TextBoxCenaSOdpadyBezDPH");
            this.c1TextBoxCenaSOdpadyBezDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaSOdpadyBezDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCenaSOdpadyBezDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxCenaSOdpadyBezDPH.MaxLength = 32767;
            this.c1TextBoxCenaSOdpadyBezDPH.Multiline = false;
            this.c1TextBoxCenaSOdpadyBezDPH.Name = "c1TextBoxCenaSOdpadyBezDPH";
            this.c1TextBoxCenaSOdpadyBezDPH.NullText = "";
            this.c1TextBoxCenaSOdpadyBezDPH.PasswordChar = '\0';
            this.c1TextBoxCenaSOdpadyBezDPH.PovinnePole = false;
            this.c1TextBoxCenaSOdpadyBezDPH.ReadOnly = true;
            this.c1TextBoxCenaSOdpadyBezDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaSOdpadyBezDPH, ((bool)(resources.GetObject("c1TextBoxCenaSOdpadyBezDPH.ShowHelp"))));
            this.c1TextBoxCenaSOdpadyBezDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaSOdpadyBezDPH, resources.GetString("c1TextBoxCenaSOdpadyBezDPH.ToolTipTitle"));
            this.c1TextBoxCenaSOdpadyBezDPH.TrimEnd = true;
            this.c1TextBoxCenaSOdpadyBezDPH.TrimStart = false;
            this.c1TextBoxCenaSOdpadyBezDPH.UserCultureOverride = true;
            this.c1TextBoxCenaSOdpadyBezDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCenaSOdpadyBezDPH.WordWrap = true;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // c1TextBoxCenaSDPH
            // 
            this.c1TextBoxCenaSDPH.AcceptsTab = false;
            this.c1TextBoxCenaSDPH.AllowDbNull = true;
            this.c1TextBoxCenaSDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaSDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxCenaSDPH.CaseSensitive = false;
            this.c1TextBoxCenaSDPH.CopyWithLiterals = true;
            this.c1TextBoxCenaSDPH.Culture = ((short)(0));
            this.c1TextBoxCenaSDPH.CurrentTimeZone = true;
            this.c1TextBoxCenaSDPH.CustomFormat = "";
            this.c1TextBoxCenaSDPH.DataSource = null;
            this.c1TextBoxCenaSDPH.DataType = typeof(decimal);
            this.c1TextBoxCenaSDPH.DateTimeInput = false;
            this.c1TextBoxCenaSDPH.EditMask = null;
            this.c1TextBoxCenaSDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxCenaSDPH, "c1TextBoxCenaSDPH");
            this.c1TextBoxCenaSDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCenaSDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCenaSDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxCenaSDPH.MaxLength = 32767;
            this.c1TextBoxCenaSDPH.Multiline = false;
            this.c1TextBoxCenaSDPH.Name = "c1TextBoxCenaSDPH";
            this.c1TextBoxCenaSDPH.NullText = "";
            this.c1TextBoxCenaSDPH.PasswordChar = '\0';
            this.c1TextBoxCenaSDPH.PovinnePole = false;
            this.c1TextBoxCenaSDPH.ReadOnly = true;
            this.c1TextBoxCenaSDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCenaSDPH, ((bool)(resources.GetObject("c1TextBoxCenaSDPH.ShowHelp"))));
            this.c1TextBoxCenaSDPH.TabStop = false;
            this.c1TextBoxCenaSDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxCenaSDPH, resources.GetString("c1TextBoxCenaSDPH.ToolTipTitle"));
            this.c1TextBoxCenaSDPH.TrimEnd = true;
            this.c1TextBoxCenaSDPH.TrimStart = false;
            this.c1TextBoxCenaSDPH.UserCultureOverride = true;
            this.c1TextBoxCenaSDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCenaSDPH.WordWrap = true;
            this.c1TextBoxCenaSDPH.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup);
            // 
            // dropDownCerpano
            // 
            this.dropDownCerpano.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCerpano.ActionIcon")));
            this.dropDownCerpano.BackColor = System.Drawing.Color.Transparent;
            this.dropDownCerpano.ButtonMouseHoverColor = System.Drawing.Color.Transparent;
            this.dropDownCerpano.Controls.Add(this.label60);
            this.dropDownCerpano.Controls.Add(this.label45);
            this.dropDownCerpano.Controls.Add(this.c1TextBoxZbyvaProv);
            this.dropDownCerpano.Controls.Add(this.c1TextBoxProvedeno);
            this.dropDownCerpano.Controls.Add(this.label46);
            this.dropDownCerpano.Controls.Add(this.label21);
            this.dropDownCerpano.Controls.Add(this.c1TextBoxZbyva_KC);
            this.dropDownCerpano.Controls.Add(this.c1TextBoxCerpano_KC);
            this.dropDownCerpano.Controls.Add(this.label27);
            this.dropDownCerpano.ExpandedHeight = 91;
            this.dropDownCerpano.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCerpano.ExpandIcon")));
            this.dropDownCerpano.HeaderColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dropDownCerpano, "dropDownCerpano");
            this.dropDownCerpano.HeaderHeight = 16;
            this.dropDownCerpano.InsideExpander = true;
            this.dropDownCerpano.Name = "dropDownCerpano";
            this.helpProvider.SetShowHelp(this.dropDownCerpano, ((bool)(resources.GetObject("dropDownCerpano.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownCerpano, resources.GetString("dropDownCerpano.ToolTipTitle"));
            this.dropDownCerpano.StatusChanged += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.dropDownPanel2_StatusChanged);
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            this.helpProvider.SetShowHelp(this.label60, ((bool)(resources.GetObject("label60.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label60, resources.GetString("label60.ToolTipTitle"));
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            this.helpProvider.SetShowHelp(this.label45, ((bool)(resources.GetObject("label45.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label45, resources.GetString("label45.ToolTipTitle"));
            // 
            // c1TextBoxZbyvaProv
            // 
            this.c1TextBoxZbyvaProv.AcceptsTab = false;
            this.c1TextBoxZbyvaProv.AllowDbNull = true;
            this.c1TextBoxZbyvaProv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyvaProv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyvaProv.CaseSensitive = false;
            this.c1TextBoxZbyvaProv.CopyWithLiterals = true;
            this.c1TextBoxZbyvaProv.Culture = ((short)(0));
            this.c1TextBoxZbyvaProv.CurrentTimeZone = true;
            this.c1TextBoxZbyvaProv.CustomFormat = "";
            this.c1TextBoxZbyvaProv.DataSource = null;
            this.c1TextBoxZbyvaProv.DataType = typeof(decimal);
            this.c1TextBoxZbyvaProv.DateTimeInput = false;
            this.c1TextBoxZbyvaProv.EditMask = null;
            this.c1TextBoxZbyvaProv.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxZbyvaProv, "c1TextBoxZbyvaProv");
            this.c1TextBoxZbyvaProv.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxZbyvaProv.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxZbyvaProv.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxZbyvaProv.MaxLength = 32767;
            this.c1TextBoxZbyvaProv.Multiline = false;
            this.c1TextBoxZbyvaProv.Name = "c1TextBoxZbyvaProv";
            this.c1TextBoxZbyvaProv.NullText = "";
            this.c1TextBoxZbyvaProv.PasswordChar = '\0';
            this.c1TextBoxZbyvaProv.PovinnePole = false;
            this.c1TextBoxZbyvaProv.ReadOnly = true;
            this.c1TextBoxZbyvaProv.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxZbyvaProv, ((bool)(resources.GetObject("c1TextBoxZbyvaProv.ShowHelp"))));
            this.c1TextBoxZbyvaProv.TabStop = false;
            this.c1TextBoxZbyvaProv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxZbyvaProv, resources.GetString("c1TextBoxZbyvaProv.ToolTipTitle"));
            this.c1TextBoxZbyvaProv.TrimEnd = true;
            this.c1TextBoxZbyvaProv.TrimStart = false;
            this.c1TextBoxZbyvaProv.UserCultureOverride = true;
            this.c1TextBoxZbyvaProv.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxZbyvaProv.WordWrap = true;
            // 
            // c1TextBoxProvedeno
            // 
            this.c1TextBoxProvedeno.AcceptsTab = false;
            this.c1TextBoxProvedeno.AllowDbNull = true;
            this.c1TextBoxProvedeno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxProvedeno.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxProvedeno.BorderWidth = 2;
            this.c1TextBoxProvedeno.CaseSensitive = false;
            this.c1TextBoxProvedeno.CopyWithLiterals = true;
            this.c1TextBoxProvedeno.Culture = ((short)(0));
            this.c1TextBoxProvedeno.CurrentTimeZone = true;
            this.c1TextBoxProvedeno.CustomFormat = "";
            this.c1TextBoxProvedeno.DataSource = null;
            this.c1TextBoxProvedeno.DataType = typeof(decimal);
            this.c1TextBoxProvedeno.DateTimeInput = false;
            this.c1TextBoxProvedeno.EditMask = null;
            this.c1TextBoxProvedeno.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxProvedeno, "c1TextBoxProvedeno");
            this.c1TextBoxProvedeno.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxProvedeno.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxProvedeno.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxProvedeno.MaxLength = 32767;
            this.c1TextBoxProvedeno.Multiline = false;
            this.c1TextBoxProvedeno.Name = "c1TextBoxProvedeno";
            this.c1TextBoxProvedeno.NullText = "";
            this.c1TextBoxProvedeno.PasswordChar = '\0';
            this.c1TextBoxProvedeno.PovinnePole = false;
            this.c1TextBoxProvedeno.ReadOnly = true;
            this.c1TextBoxProvedeno.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxProvedeno, ((bool)(resources.GetObject("c1TextBoxProvedeno.ShowHelp"))));
            this.c1TextBoxProvedeno.TabStop = false;
            this.c1TextBoxProvedeno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxProvedeno, resources.GetString("c1TextBoxProvedeno.ToolTipTitle"));
            this.c1TextBoxProvedeno.TrimEnd = true;
            this.c1TextBoxProvedeno.TrimStart = false;
            this.c1TextBoxProvedeno.UserCultureOverride = true;
            this.c1TextBoxProvedeno.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxProvedeno.WordWrap = true;
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            this.helpProvider.SetShowHelp(this.label46, ((bool)(resources.GetObject("label46.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label46, resources.GetString("label46.ToolTipTitle"));
            this.label46.Click += new System.EventHandler(this.label46_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // c1TextBoxZbyva_KC
            // 
            this.c1TextBoxZbyva_KC.AcceptsTab = false;
            this.c1TextBoxZbyva_KC.AllowDbNull = true;
            this.c1TextBoxZbyva_KC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_KC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxZbyva_KC.CaseSensitive = false;
            this.c1TextBoxZbyva_KC.CopyWithLiterals = true;
            this.c1TextBoxZbyva_KC.Culture = ((short)(0));
            this.c1TextBoxZbyva_KC.CurrentTimeZone = true;
            this.c1TextBoxZbyva_KC.CustomFormat = "";
            this.c1TextBoxZbyva_KC.DataSource = null;
            this.c1TextBoxZbyva_KC.DataType = typeof(decimal);
            this.c1TextBoxZbyva_KC.DateTimeInput = false;
            this.c1TextBoxZbyva_KC.EditMask = null;
            this.c1TextBoxZbyva_KC.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxZbyva_KC, "c1TextBoxZbyva_KC");
            this.c1TextBoxZbyva_KC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxZbyva_KC.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxZbyva_KC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxZbyva_KC.MaxLength = 32767;
            this.c1TextBoxZbyva_KC.Multiline = false;
            this.c1TextBoxZbyva_KC.Name = "c1TextBoxZbyva_KC";
            this.c1TextBoxZbyva_KC.NullText = "";
            this.c1TextBoxZbyva_KC.PasswordChar = '\0';
            this.c1TextBoxZbyva_KC.PovinnePole = false;
            this.c1TextBoxZbyva_KC.ReadOnly = true;
            this.c1TextBoxZbyva_KC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxZbyva_KC, ((bool)(resources.GetObject("c1TextBoxZbyva_KC.ShowHelp"))));
            this.c1TextBoxZbyva_KC.TabStop = false;
            this.c1TextBoxZbyva_KC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxZbyva_KC, resources.GetString("c1TextBoxZbyva_KC.ToolTipTitle"));
            this.c1TextBoxZbyva_KC.TrimEnd = true;
            this.c1TextBoxZbyva_KC.TrimStart = false;
            this.c1TextBoxZbyva_KC.UserCultureOverride = true;
            this.c1TextBoxZbyva_KC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxZbyva_KC.WordWrap = true;
            this.c1TextBoxZbyva_KC.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup);
            // 
            // c1TextBoxCerpano_KC
            // 
            this.c1TextBoxCerpano_KC.AcceptsTab = false;
            this.c1TextBoxCerpano_KC.AllowDbNull = true;
            this.c1TextBoxCerpano_KC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxCerpano_KC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxCerpano_KC.BorderWidth = 2;
            this.c1TextBoxCerpano_KC.CaseSensitive = false;
            this.c1TextBoxCerpano_KC.CopyWithLiterals = true;
            this.c1TextBoxCerpano_KC.Culture = ((short)(0));
            this.c1TextBoxCerpano_KC.CurrentTimeZone = true;
            this.c1TextBoxCerpano_KC.CustomFormat = "";
            this.c1TextBoxCerpano_KC.DataSource = null;
            this.c1TextBoxCerpano_KC.DataType = typeof(decimal);
            this.c1TextBoxCerpano_KC.DateTimeInput = false;
            this.c1TextBoxCerpano_KC.EditMask = null;
            this.c1TextBoxCerpano_KC.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxCerpano_KC, "c1TextBoxCerpano_KC");
            this.c1TextBoxCerpano_KC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxCerpano_KC.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxCerpano_KC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxCerpano_KC.MaxLength = 32767;
            this.c1TextBoxCerpano_KC.Multiline = false;
            this.c1TextBoxCerpano_KC.Name = "c1TextBoxCerpano_KC";
            this.c1TextBoxCerpano_KC.NullText = "";
            this.c1TextBoxCerpano_KC.PasswordChar = '\0';
            this.c1TextBoxCerpano_KC.PovinnePole = false;
            this.c1TextBoxCerpano_KC.ReadOnly = true;
            this.c1TextBoxCerpano_KC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxCerpano_KC, ((bool)(resources.GetObject("c1TextBoxCerpano_KC.ShowHelp"))));
            this.c1TextBoxCerpano_KC.TabStop = false;
            this.c1TextBoxCerpano_KC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxCerpano_KC, resources.GetString("c1TextBoxCerpano_KC.ToolTipTitle"));
            this.c1TextBoxCerpano_KC.TrimEnd = true;
            this.c1TextBoxCerpano_KC.TrimStart = false;
            this.c1TextBoxCerpano_KC.UserCultureOverride = true;
            this.c1TextBoxCerpano_KC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxCerpano_KC.WordWrap = true;
            this.c1TextBoxCerpano_KC.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // c1TextBoxOC
            // 
            this.c1TextBoxOC.AcceptsTab = false;
            this.c1TextBoxOC.AllowDbNull = true;
            this.c1TextBoxOC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxOC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxOC.BorderWidth = 2;
            this.c1TextBoxOC.CaseSensitive = false;
            this.c1TextBoxOC.CopyWithLiterals = true;
            this.c1TextBoxOC.Culture = ((short)(0));
            this.c1TextBoxOC.CurrentTimeZone = true;
            this.c1TextBoxOC.CustomFormat = "";
            this.c1TextBoxOC.DataSource = null;
            this.c1TextBoxOC.DataType = typeof(decimal);
            this.c1TextBoxOC.DateTimeInput = false;
            this.c1TextBoxOC.EditMask = null;
            this.c1TextBoxOC.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxOC, "c1TextBoxOC");
            this.c1TextBoxOC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxOC.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxOC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxOC.MaxLength = 32767;
            this.c1TextBoxOC.Multiline = false;
            this.c1TextBoxOC.Name = "c1TextBoxOC";
            this.c1TextBoxOC.NullText = "";
            this.c1TextBoxOC.PasswordChar = '\0';
            this.c1TextBoxOC.PovinnePole = false;
            this.c1TextBoxOC.ReadOnly = true;
            this.c1TextBoxOC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxOC, ((bool)(resources.GetObject("c1TextBoxOC.ShowHelp"))));
            this.c1TextBoxOC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxOC, resources.GetString("c1TextBoxOC.ToolTipTitle"));
            this.c1TextBoxOC.TrimEnd = true;
            this.c1TextBoxOC.TrimStart = false;
            this.c1TextBoxOC.UserCultureOverride = true;
            this.c1TextBoxOC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxOC.WordWrap = true;
            this.c1TextBoxOC.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup);
            // 
            // c1TextBoxNC
            // 
            this.c1TextBoxNC.AcceptsTab = false;
            this.c1TextBoxNC.AllowDbNull = true;
            this.c1TextBoxNC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBoxNC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBoxNC.BorderWidth = 2;
            this.c1TextBoxNC.CaseSensitive = false;
            this.c1TextBoxNC.CopyWithLiterals = true;
            this.c1TextBoxNC.Culture = ((short)(0));
            this.c1TextBoxNC.CurrentTimeZone = true;
            this.c1TextBoxNC.CustomFormat = "";
            this.c1TextBoxNC.DataSource = null;
            this.c1TextBoxNC.DataType = typeof(decimal);
            this.c1TextBoxNC.DateTimeInput = false;
            this.c1TextBoxNC.EditMask = null;
            this.c1TextBoxNC.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxNC, "c1TextBoxNC");
            this.c1TextBoxNC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxNC.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxNC.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxNC.MaxLength = 32767;
            this.c1TextBoxNC.Multiline = false;
            this.c1TextBoxNC.Name = "c1TextBoxNC";
            this.c1TextBoxNC.NullText = "";
            this.c1TextBoxNC.PasswordChar = '\0';
            this.c1TextBoxNC.PovinnePole = false;
            this.c1TextBoxNC.ReadOnly = true;
            this.c1TextBoxNC.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxNC, ((bool)(resources.GetObject("c1TextBoxNC.ShowHelp"))));
            this.c1TextBoxNC.TabStop = false;
            this.c1TextBoxNC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxNC, resources.GetString("c1TextBoxNC.ToolTipTitle"));
            this.c1TextBoxNC.TrimEnd = true;
            this.c1TextBoxNC.TrimStart = false;
            this.c1TextBoxNC.UserCultureOverride = true;
            this.c1TextBoxNC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxNC.WordWrap = true;
            this.c1TextBoxNC.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup);
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            this.helpProvider.SetShowHelp(this.label61, ((bool)(resources.GetObject("label61.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label61, resources.GetString("label61.ToolTipTitle"));
            // 
            // c1TextBoxSubd
            // 
            this.c1TextBoxSubd.AcceptsTab = false;
            this.c1TextBoxSubd.AllowDbNull = true;
            this.c1TextBoxSubd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxSubd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxSubd.CaseSensitive = false;
            this.c1TextBoxSubd.CopyWithLiterals = true;
            this.c1TextBoxSubd.Culture = ((short)(0));
            this.c1TextBoxSubd.CurrentTimeZone = true;
            this.c1TextBoxSubd.CustomFormat = "";
            this.c1TextBoxSubd.DataSource = null;
            this.c1TextBoxSubd.DataType = typeof(decimal);
            this.c1TextBoxSubd.DateTimeInput = false;
            this.c1TextBoxSubd.EditMask = null;
            this.c1TextBoxSubd.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxSubd, "c1TextBoxSubd");
            this.c1TextBoxSubd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxSubd.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxSubd.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxSubd.MaxLength = 32767;
            this.c1TextBoxSubd.Multiline = false;
            this.c1TextBoxSubd.Name = "c1TextBoxSubd";
            this.c1TextBoxSubd.NullText = "";
            this.c1TextBoxSubd.PasswordChar = '\0';
            this.c1TextBoxSubd.PovinnePole = false;
            this.c1TextBoxSubd.ReadOnly = true;
            this.c1TextBoxSubd.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxSubd, ((bool)(resources.GetObject("c1TextBoxSubd.ShowHelp"))));
            this.c1TextBoxSubd.TabStop = false;
            this.c1TextBoxSubd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxSubd, resources.GetString("c1TextBoxSubd.ToolTipTitle"));
            this.c1TextBoxSubd.TrimEnd = true;
            this.c1TextBoxSubd.TrimStart = false;
            this.c1TextBoxSubd.UserCultureOverride = true;
            this.c1TextBoxSubd.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxSubd.WordWrap = true;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this.helpProvider.SetShowHelp(this.label29, ((bool)(resources.GetObject("label29.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label29, resources.GetString("label29.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // c1TextBoxDPH
            // 
            this.c1TextBoxDPH.AcceptsTab = false;
            this.c1TextBoxDPH.AllowDbNull = true;
            this.c1TextBoxDPH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxDPH.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxDPH.CaseSensitive = false;
            this.c1TextBoxDPH.CopyWithLiterals = true;
            this.c1TextBoxDPH.Culture = ((short)(0));
            this.c1TextBoxDPH.CurrentTimeZone = true;
            this.c1TextBoxDPH.CustomFormat = "";
            this.c1TextBoxDPH.DataSource = null;
            this.c1TextBoxDPH.DataType = typeof(decimal);
            this.c1TextBoxDPH.DateTimeInput = false;
            this.c1TextBoxDPH.EditMask = null;
            this.c1TextBoxDPH.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxDPH, "c1TextBoxDPH");
            this.c1TextBoxDPH.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxDPH.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxDPH.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxDPH.MaxLength = 32767;
            this.c1TextBoxDPH.Multiline = false;
            this.c1TextBoxDPH.Name = "c1TextBoxDPH";
            this.c1TextBoxDPH.NullText = "";
            this.c1TextBoxDPH.PasswordChar = '\0';
            this.c1TextBoxDPH.PovinnePole = false;
            this.c1TextBoxDPH.ReadOnly = true;
            this.c1TextBoxDPH.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxDPH, ((bool)(resources.GetObject("c1TextBoxDPH.ShowHelp"))));
            this.c1TextBoxDPH.TabStop = false;
            this.c1TextBoxDPH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxDPH, resources.GetString("c1TextBoxDPH.ToolTipTitle"));
            this.c1TextBoxDPH.TrimEnd = true;
            this.c1TextBoxDPH.TrimStart = false;
            this.c1TextBoxDPH.UserCultureOverride = true;
            this.c1TextBoxDPH.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxDPH.WordWrap = true;
            this.c1TextBoxDPH.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.helpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label7, resources.GetString("label7.ToolTipTitle"));
            // 
            // c1TextBoxVlVykony
            // 
            this.c1TextBoxVlVykony.AcceptsTab = false;
            this.c1TextBoxVlVykony.AllowDbNull = true;
            this.c1TextBoxVlVykony.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxVlVykony.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxVlVykony.CaseSensitive = false;
            this.c1TextBoxVlVykony.CopyWithLiterals = true;
            this.c1TextBoxVlVykony.Culture = ((short)(0));
            this.c1TextBoxVlVykony.CurrentTimeZone = true;
            this.c1TextBoxVlVykony.CustomFormat = "";
            this.c1TextBoxVlVykony.DataSource = null;
            this.c1TextBoxVlVykony.DataType = typeof(decimal);
            this.c1TextBoxVlVykony.DateTimeInput = false;
            this.c1TextBoxVlVykony.EditMask = null;
            this.c1TextBoxVlVykony.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxVlVykony, "c1TextBoxVlVykony");
            this.c1TextBoxVlVykony.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxVlVykony.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxVlVykony.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxVlVykony.MaxLength = 32767;
            this.c1TextBoxVlVykony.Multiline = false;
            this.c1TextBoxVlVykony.Name = "c1TextBoxVlVykony";
            this.c1TextBoxVlVykony.NullText = "";
            this.c1TextBoxVlVykony.PasswordChar = '\0';
            this.c1TextBoxVlVykony.PovinnePole = false;
            this.c1TextBoxVlVykony.ReadOnly = true;
            this.c1TextBoxVlVykony.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxVlVykony, ((bool)(resources.GetObject("c1TextBoxVlVykony.ShowHelp"))));
            this.c1TextBoxVlVykony.TabStop = false;
            this.c1TextBoxVlVykony.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxVlVykony, resources.GetString("c1TextBoxVlVykony.ToolTipTitle"));
            this.c1TextBoxVlVykony.TrimEnd = true;
            this.c1TextBoxVlVykony.TrimStart = false;
            this.c1TextBoxVlVykony.UserCultureOverride = true;
            this.c1TextBoxVlVykony.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxVlVykony.WordWrap = true;
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            this.helpProvider.SetShowHelp(this.label43, ((bool)(resources.GetObject("label43.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label43, resources.GetString("label43.ToolTipTitle"));
            // 
            // c1TextBoxMarze
            // 
            this.c1TextBoxMarze.AcceptsTab = false;
            this.c1TextBoxMarze.AllowDbNull = true;
            this.c1TextBoxMarze.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxMarze.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxMarze.CaseSensitive = false;
            this.c1TextBoxMarze.CopyWithLiterals = true;
            this.c1TextBoxMarze.Culture = ((short)(0));
            this.c1TextBoxMarze.CurrentTimeZone = true;
            this.c1TextBoxMarze.CustomFormat = "";
            this.c1TextBoxMarze.DataSource = null;
            this.c1TextBoxMarze.DataType = typeof(decimal);
            this.c1TextBoxMarze.DateTimeInput = false;
            this.c1TextBoxMarze.EditMask = null;
            this.c1TextBoxMarze.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxMarze, "c1TextBoxMarze");
            this.c1TextBoxMarze.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxMarze.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBoxMarze.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxMarze.MaxLength = 32767;
            this.c1TextBoxMarze.Multiline = false;
            this.c1TextBoxMarze.Name = "c1TextBoxMarze";
            this.c1TextBoxMarze.NullText = "";
            this.c1TextBoxMarze.PasswordChar = '\0';
            this.c1TextBoxMarze.PovinnePole = false;
            this.c1TextBoxMarze.ReadOnly = true;
            this.c1TextBoxMarze.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxMarze, ((bool)(resources.GetObject("c1TextBoxMarze.ShowHelp"))));
            this.c1TextBoxMarze.TabStop = false;
            this.c1TextBoxMarze.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxMarze, resources.GetString("c1TextBoxMarze.ToolTipTitle"));
            this.c1TextBoxMarze.TrimEnd = true;
            this.c1TextBoxMarze.TrimStart = false;
            this.c1TextBoxMarze.UserCultureOverride = true;
            this.c1TextBoxMarze.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBoxMarze.WordWrap = true;
            this.c1TextBoxMarze.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1Box_Cena_CultureInfoSetup);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.helpProvider.SetShowHelp(this.label20, ((bool)(resources.GetObject("label20.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // panelLblSpravce
            // 
            this.panelLblSpravce.Controls.Add(this.labelSpravce);
            resources.ApplyResources(this.panelLblSpravce, "panelLblSpravce");
            this.panelLblSpravce.Name = "panelLblSpravce";
            this.helpProvider.SetShowHelp(this.panelLblSpravce, ((bool)(resources.GetObject("panelLblSpravce.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelLblSpravce, resources.GetString("panelLblSpravce.ToolTipTitle"));
            // 
            // labelSpravce
            // 
            resources.ApplyResources(this.labelSpravce, "labelSpravce");
            this.labelSpravce.Name = "labelSpravce";
            this.helpProvider.SetShowHelp(this.labelSpravce, ((bool)(resources.GetObject("labelSpravce.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelSpravce, resources.GetString("labelSpravce.ToolTipTitle"));
            // 
            // DDPPoznamka
            // 
            this.DDPPoznamka.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPPoznamka.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.DDPPoznamka, 2);
            this.DDPPoznamka.Container = false;
            resources.ApplyResources(this.DDPPoznamka, "DDPPoznamka");
            this.DDPPoznamka.ExpandedHeight = 80;
            this.DDPPoznamka.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDPPoznamka.ExpandIcon")));
            this.DDPPoznamka.Name = "DDPPoznamka";
            this.DDPPoznamka.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.DDPPoznamka, ((bool)(resources.GetObject("DDPPoznamka.ShowHelp"))));
            this.DDPPoznamka.TextColor = System.Drawing.SystemColors.WindowText;
            this.toolTip.SetToolTipTitle(this.DDPPoznamka, resources.GetString("DDPPoznamka.ToolTipTitle"));
            // 
            // dropDownCenabezDPH
            // 
            this.dropDownCenabezDPH.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCenabezDPH.ActionIcon")));
            this.dropDownCenabezDPH.Controls.Add(this.cBoxZBVProc);
            this.dropDownCenabezDPH.Controls.Add(this.label54);
            this.dropDownCenabezDPH.Controls.Add(this.cBoxFaktProc);
            this.dropDownCenabezDPH.Controls.Add(this.label55);
            this.dropDownCenabezDPH.Controls.Add(this.cBoxZBV);
            this.dropDownCenabezDPH.Controls.Add(this.label56);
            this.dropDownCenabezDPH.Controls.Add(this.label57);
            this.dropDownCenabezDPH.Controls.Add(this.cBoxZbyvFakt);
            this.dropDownCenabezDPH.Controls.Add(this.cBoxFakt);
            this.dropDownCenabezDPH.Controls.Add(this.label58);
            this.dropDownCenabezDPH.Controls.Add(this.label63);
            this.dropDownCenabezDPH.Controls.Add(this.label52);
            this.dropDownCenabezDPH.Controls.Add(this.label51);
            resources.ApplyResources(this.dropDownCenabezDPH, "dropDownCenabezDPH");
            this.dropDownCenabezDPH.ExpandedHeight = 216;
            this.dropDownCenabezDPH.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCenabezDPH.ExpandIcon")));
            this.dropDownCenabezDPH.Name = "dropDownCenabezDPH";
            this.helpProvider.SetShowHelp(this.dropDownCenabezDPH, ((bool)(resources.GetObject("dropDownCenabezDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownCenabezDPH, resources.GetString("dropDownCenabezDPH.ToolTipTitle"));
            // 
            // cBoxZBVProc
            // 
            this.cBoxZBVProc.AcceptsTab = false;
            this.cBoxZBVProc.AllowDbNull = true;
            this.cBoxZBVProc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxZBVProc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxZBVProc.CaseSensitive = false;
            this.cBoxZBVProc.CopyWithLiterals = true;
            this.cBoxZBVProc.Culture = ((short)(1029));
            this.cBoxZBVProc.CurrentTimeZone = true;
            this.cBoxZBVProc.CustomFormat = "";
            this.cBoxZBVProc.DataSource = null;
            this.cBoxZBVProc.DataType = typeof(decimal);
            this.cBoxZBVProc.DateTimeInput = false;
            this.cBoxZBVProc.EditMask = null;
            this.cBoxZBVProc.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxZBVProc, "cBoxZBVProc");
            this.cBoxZBVProc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxZBVProc.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxZBVProc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxZBVProc.MaxLength = 32767;
            this.cBoxZBVProc.Multiline = false;
            this.cBoxZBVProc.Name = "cBoxZBVProc";
            this.cBoxZBVProc.NullText = "";
            this.cBoxZBVProc.PasswordChar = '\0';
            this.cBoxZBVProc.PovinnePole = false;
            this.cBoxZBVProc.ReadOnly = true;
            this.cBoxZBVProc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxZBVProc, ((bool)(resources.GetObject("cBoxZBVProc.ShowHelp"))));
            this.cBoxZBVProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxZBVProc, resources.GetString("cBoxZBVProc.ToolTipTitle"));
            this.cBoxZBVProc.TrimEnd = true;
            this.cBoxZBVProc.TrimStart = false;
            this.cBoxZBVProc.UserCultureOverride = true;
            this.cBoxZBVProc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxZBVProc.WordWrap = true;
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            this.helpProvider.SetShowHelp(this.label54, ((bool)(resources.GetObject("label54.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label54, resources.GetString("label54.ToolTipTitle"));
            // 
            // cBoxFaktProc
            // 
            this.cBoxFaktProc.AcceptsTab = false;
            this.cBoxFaktProc.AllowDbNull = true;
            this.cBoxFaktProc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxFaktProc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxFaktProc.CaseSensitive = false;
            this.cBoxFaktProc.CopyWithLiterals = true;
            this.cBoxFaktProc.Culture = ((short)(1029));
            this.cBoxFaktProc.CurrentTimeZone = true;
            this.cBoxFaktProc.CustomFormat = "";
            this.cBoxFaktProc.DataSource = null;
            this.cBoxFaktProc.DataType = typeof(decimal);
            this.cBoxFaktProc.DateTimeInput = false;
            this.cBoxFaktProc.EditMask = null;
            this.cBoxFaktProc.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxFaktProc, "cBoxFaktProc");
            this.cBoxFaktProc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxFaktProc.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxFaktProc.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxFaktProc.MaxLength = 32767;
            this.cBoxFaktProc.Multiline = false;
            this.cBoxFaktProc.Name = "cBoxFaktProc";
            this.cBoxFaktProc.NullText = "";
            this.cBoxFaktProc.PasswordChar = '\0';
            this.cBoxFaktProc.PovinnePole = false;
            this.cBoxFaktProc.ReadOnly = true;
            this.cBoxFaktProc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxFaktProc, ((bool)(resources.GetObject("cBoxFaktProc.ShowHelp"))));
            this.cBoxFaktProc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxFaktProc, resources.GetString("cBoxFaktProc.ToolTipTitle"));
            this.cBoxFaktProc.TrimEnd = true;
            this.cBoxFaktProc.TrimStart = false;
            this.cBoxFaktProc.UserCultureOverride = true;
            this.cBoxFaktProc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxFaktProc.WordWrap = true;
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            this.helpProvider.SetShowHelp(this.label55, ((bool)(resources.GetObject("label55.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label55, resources.GetString("label55.ToolTipTitle"));
            // 
            // cBoxZBV
            // 
            this.cBoxZBV.AcceptsTab = false;
            this.cBoxZBV.AllowDbNull = true;
            this.cBoxZBV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxZBV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxZBV.CaseSensitive = false;
            this.cBoxZBV.CopyWithLiterals = true;
            this.cBoxZBV.Culture = ((short)(1029));
            this.cBoxZBV.CurrentTimeZone = true;
            this.cBoxZBV.CustomFormat = "";
            this.cBoxZBV.DataSource = null;
            this.cBoxZBV.DataType = typeof(decimal);
            this.cBoxZBV.DateTimeInput = false;
            this.cBoxZBV.EditMask = null;
            this.cBoxZBV.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxZBV, "cBoxZBV");
            this.cBoxZBV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxZBV.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxZBV.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxZBV.MaxLength = 32767;
            this.cBoxZBV.Multiline = false;
            this.cBoxZBV.Name = "cBoxZBV";
            this.cBoxZBV.NullText = "";
            this.cBoxZBV.PasswordChar = '\0';
            this.cBoxZBV.PovinnePole = false;
            this.cBoxZBV.ReadOnly = true;
            this.cBoxZBV.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxZBV, ((bool)(resources.GetObject("cBoxZBV.ShowHelp"))));
            this.cBoxZBV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxZBV, resources.GetString("cBoxZBV.ToolTipTitle"));
            this.cBoxZBV.TrimEnd = true;
            this.cBoxZBV.TrimStart = false;
            this.cBoxZBV.UserCultureOverride = true;
            this.cBoxZBV.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxZBV.WordWrap = true;
            // 
            // label56
            // 
            this.label56.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            this.helpProvider.SetShowHelp(this.label56, ((bool)(resources.GetObject("label56.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label56, resources.GetString("label56.ToolTipTitle"));
            // 
            // label57
            // 
            this.label57.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            this.helpProvider.SetShowHelp(this.label57, ((bool)(resources.GetObject("label57.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label57, resources.GetString("label57.ToolTipTitle"));
            // 
            // cBoxZbyvFakt
            // 
            this.cBoxZbyvFakt.AcceptsTab = false;
            this.cBoxZbyvFakt.AllowDbNull = true;
            this.cBoxZbyvFakt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxZbyvFakt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.cBoxZbyvFakt.CaseSensitive = false;
            this.cBoxZbyvFakt.CopyWithLiterals = true;
            this.cBoxZbyvFakt.Culture = ((short)(1029));
            this.cBoxZbyvFakt.CurrentTimeZone = true;
            this.cBoxZbyvFakt.CustomFormat = "";
            this.cBoxZbyvFakt.DataSource = null;
            this.cBoxZbyvFakt.DataType = typeof(decimal);
            this.cBoxZbyvFakt.DateTimeInput = false;
            this.cBoxZbyvFakt.EditMask = null;
            this.cBoxZbyvFakt.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxZbyvFakt, "cBoxZbyvFakt");
            this.cBoxZbyvFakt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxZbyvFakt.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxZbyvFakt.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxZbyvFakt.MaxLength = 32767;
            this.cBoxZbyvFakt.Multiline = false;
            this.cBoxZbyvFakt.Name = "cBoxZbyvFakt";
            this.cBoxZbyvFakt.NullText = "";
            this.cBoxZbyvFakt.PasswordChar = '\0';
            this.cBoxZbyvFakt.PovinnePole = false;
            this.cBoxZbyvFakt.ReadOnly = true;
            this.cBoxZbyvFakt.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxZbyvFakt, ((bool)(resources.GetObject("cBoxZbyvFakt.ShowHelp"))));
            this.cBoxZbyvFakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxZbyvFakt, resources.GetString("cBoxZbyvFakt.ToolTipTitle"));
            this.cBoxZbyvFakt.TrimEnd = true;
            this.cBoxZbyvFakt.TrimStart = false;
            this.cBoxZbyvFakt.UserCultureOverride = true;
            this.cBoxZbyvFakt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxZbyvFakt.WordWrap = true;
            // 
            // cBoxFakt
            // 
            this.cBoxFakt.AcceptsTab = false;
            this.cBoxFakt.AllowDbNull = true;
            this.cBoxFakt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.cBoxFakt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.cBoxFakt.BorderWidth = 2;
            this.cBoxFakt.CaseSensitive = false;
            this.cBoxFakt.CopyWithLiterals = true;
            this.cBoxFakt.Culture = ((short)(1029));
            this.cBoxFakt.CurrentTimeZone = true;
            this.cBoxFakt.CustomFormat = "";
            this.cBoxFakt.DataSource = null;
            this.cBoxFakt.DataType = typeof(decimal);
            this.cBoxFakt.DateTimeInput = false;
            this.cBoxFakt.EditMask = null;
            this.cBoxFakt.EmptyAsNull = false;
            resources.ApplyResources(this.cBoxFakt, "cBoxFakt");
            this.cBoxFakt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cBoxFakt.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.cBoxFakt.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.cBoxFakt.MaxLength = 32767;
            this.cBoxFakt.Multiline = false;
            this.cBoxFakt.Name = "cBoxFakt";
            this.cBoxFakt.NullText = "";
            this.cBoxFakt.PasswordChar = '\0';
            this.cBoxFakt.PovinnePole = false;
            this.cBoxFakt.ReadOnly = true;
            this.cBoxFakt.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cBoxFakt, ((bool)(resources.GetObject("cBoxFakt.ShowHelp"))));
            this.cBoxFakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.cBoxFakt, resources.GetString("cBoxFakt.ToolTipTitle"));
            this.cBoxFakt.TrimEnd = true;
            this.cBoxFakt.TrimStart = false;
            this.cBoxFakt.UserCultureOverride = true;
            this.cBoxFakt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cBoxFakt.WordWrap = true;
            // 
            // label58
            // 
            this.label58.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            this.helpProvider.SetShowHelp(this.label58, ((bool)(resources.GetObject("label58.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label58, resources.GetString("label58.ToolTipTitle"));
            // 
            // label63
            // 
            this.label63.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            this.helpProvider.SetShowHelp(this.label63, ((bool)(resources.GetObject("label63.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label63, resources.GetString("label63.ToolTipTitle"));
            // 
            // label52
            // 
            this.label52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            this.helpProvider.SetShowHelp(this.label52, ((bool)(resources.GetObject("label52.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label52, resources.GetString("label52.ToolTipTitle"));
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            this.helpProvider.SetShowHelp(this.label51, ((bool)(resources.GetObject("label51.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label51, resources.GetString("label51.ToolTipTitle"));
            // 
            // panelLblDatUzaverky
            // 
            this.panelLblDatUzaverky.Controls.Add(this.labelDatUzaverky);
            resources.ApplyResources(this.panelLblDatUzaverky, "panelLblDatUzaverky");
            this.panelLblDatUzaverky.Name = "panelLblDatUzaverky";
            this.helpProvider.SetShowHelp(this.panelLblDatUzaverky, ((bool)(resources.GetObject("panelLblDatUzaverky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelLblDatUzaverky, resources.GetString("panelLblDatUzaverky.ToolTipTitle"));
            // 
            // labelDatUzaverky
            // 
            resources.ApplyResources(this.labelDatUzaverky, "labelDatUzaverky");
            this.labelDatUzaverky.Name = "labelDatUzaverky";
            this.helpProvider.SetShowHelp(this.labelDatUzaverky, ((bool)(resources.GetObject("labelDatUzaverky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDatUzaverky, resources.GetString("labelDatUzaverky.ToolTipTitle"));
            // 
            // lblZnakJaz
            // 
            resources.ApplyResources(this.lblZnakJaz, "lblZnakJaz");
            this.lblZnakJaz.Name = "lblZnakJaz";
            this.helpProvider.SetShowHelp(this.lblZnakJaz, ((bool)(resources.GetObject("lblZnakJaz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblZnakJaz, resources.GetString("lblZnakJaz.ToolTipTitle"));
            // 
            // aspeExpander1
            // 
            this.aspeExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.aspeExpander1, 2);
            this.aspeExpander1.Controls.Add(this.label41);
            this.aspeExpander1.Controls.Add(this.btnHistorie);
            this.aspeExpander1.Controls.Add(this.c1TBDatumOdeslanikeKontrole);
            this.aspeExpander1.Controls.Add(this.label4);
            this.aspeExpander1.Controls.Add(this.tBStavKontroly);
            resources.ApplyResources(this.aspeExpander1, "aspeExpander1");
            this.aspeExpander1.ExpandedHeight = 73;
            this.aspeExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ExpandIcon")));
            this.aspeExpander1.Name = "aspeExpander1";
            this.helpProvider.SetShowHelp(this.aspeExpander1, ((bool)(resources.GetObject("aspeExpander1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeExpander1, resources.GetString("aspeExpander1.ToolTipTitle"));
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            this.helpProvider.SetShowHelp(this.label41, ((bool)(resources.GetObject("label41.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label41, resources.GetString("label41.ToolTipTitle"));
            // 
            // btnHistorie
            // 
            this.btnHistorie.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnHistorie, "btnHistorie");
            this.btnHistorie.Name = "btnHistorie";
            this.helpProvider.SetShowHelp(this.btnHistorie, ((bool)(resources.GetObject("btnHistorie.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnHistorie, resources.GetString("btnHistorie.ToolTipTitle"));
            this.btnHistorie.UseVisualStyleBackColor = true;
            this.btnHistorie.Click += new System.EventHandler(this.btnHistorie_Click);
            // 
            // c1TBDatumOdeslanikeKontrole
            // 
            this.c1TBDatumOdeslanikeKontrole.AcceptsTab = false;
            this.c1TBDatumOdeslanikeKontrole.AllowDbNull = true;
            this.c1TBDatumOdeslanikeKontrole.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBDatumOdeslanikeKontrole.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TBDatumOdeslanikeKontrole.CaseSensitive = false;
            this.c1TBDatumOdeslanikeKontrole.CopyWithLiterals = true;
            this.c1TBDatumOdeslanikeKontrole.Culture = ((short)(0));
            this.c1TBDatumOdeslanikeKontrole.CurrentTimeZone = true;
            this.c1TBDatumOdeslanikeKontrole.CustomFormat = "";
            this.c1TBDatumOdeslanikeKontrole.DataSource = null;
            this.c1TBDatumOdeslanikeKontrole.DataType = typeof(System.DateTime);
            this.c1TBDatumOdeslanikeKontrole.DateTimeInput = true;
            this.c1TBDatumOdeslanikeKontrole.EditMask = null;
            this.c1TBDatumOdeslanikeKontrole.EmptyAsNull = true;
            resources.ApplyResources(this.c1TBDatumOdeslanikeKontrole, "c1TBDatumOdeslanikeKontrole");
            this.c1TBDatumOdeslanikeKontrole.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TBDatumOdeslanikeKontrole.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.c1TBDatumOdeslanikeKontrole.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TBDatumOdeslanikeKontrole.MaxLength = 32767;
            this.c1TBDatumOdeslanikeKontrole.Multiline = false;
            this.c1TBDatumOdeslanikeKontrole.Name = "c1TBDatumOdeslanikeKontrole";
            this.c1TBDatumOdeslanikeKontrole.NullText = "";
            this.c1TBDatumOdeslanikeKontrole.PasswordChar = '\0';
            this.c1TBDatumOdeslanikeKontrole.PovinnePole = false;
            this.c1TBDatumOdeslanikeKontrole.ReadOnly = true;
            this.c1TBDatumOdeslanikeKontrole.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TBDatumOdeslanikeKontrole, ((bool)(resources.GetObject("c1TBDatumOdeslanikeKontrole.ShowHelp"))));
            this.c1TBDatumOdeslanikeKontrole.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.c1TBDatumOdeslanikeKontrole, resources.GetString("c1TBDatumOdeslanikeKontrole.ToolTipTitle"));
            this.c1TBDatumOdeslanikeKontrole.TrimEnd = true;
            this.c1TBDatumOdeslanikeKontrole.TrimStart = false;
            this.c1TBDatumOdeslanikeKontrole.UserCultureOverride = true;
            this.c1TBDatumOdeslanikeKontrole.Value = resources.GetObject("c1TBDatumOdeslanikeKontrole.Value");
            this.c1TBDatumOdeslanikeKontrole.WordWrap = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // tBStavKontroly
            // 
            this.tBStavKontroly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBStavKontroly.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tBStavKontroly.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tBStavKontroly.EmptyORFull = true;
            resources.ApplyResources(this.tBStavKontroly, "tBStavKontroly");
            this.tBStavKontroly.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tBStavKontroly.MaxLength = 32767;
            this.tBStavKontroly.Multiline = false;
            this.tBStavKontroly.Name = "tBStavKontroly";
            this.tBStavKontroly.PasswordChar = '\0';
            this.tBStavKontroly.PovinnePole = false;
            this.tBStavKontroly.ReadOnly = true;
            this.tBStavKontroly.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tBStavKontroly, ((bool)(resources.GetObject("tBStavKontroly.ShowHelp"))));
            this.tBStavKontroly.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tBStavKontroly.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tBStavKontroly, resources.GetString("tBStavKontroly.ToolTipTitle"));
            // 
            // panelOdkaz2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panelOdkaz2, 2);
            this.panelOdkaz2.Controls.Add(this.pictureBoxOdkaz);
            this.panelOdkaz2.Controls.Add(this.linkLabelOdkaz);
            resources.ApplyResources(this.panelOdkaz2, "panelOdkaz2");
            this.panelOdkaz2.Name = "panelOdkaz2";
            this.helpProvider.SetShowHelp(this.panelOdkaz2, ((bool)(resources.GetObject("panelOdkaz2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelOdkaz2, resources.GetString("panelOdkaz2.ToolTipTitle"));
            // 
            // pictureBoxOdkaz
            // 
            this.pictureBoxOdkaz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxOdkaz.Image = global::AspeClient.modulAspe.Properties.Resources.cog;
            resources.ApplyResources(this.pictureBoxOdkaz, "pictureBoxOdkaz");
            this.pictureBoxOdkaz.Name = "pictureBoxOdkaz";
            this.helpProvider.SetShowHelp(this.pictureBoxOdkaz, ((bool)(resources.GetObject("pictureBoxOdkaz.ShowHelp"))));
            this.pictureBoxOdkaz.TabStop = false;
            this.toolTip.SetToolTipTitle(this.pictureBoxOdkaz, resources.GetString("pictureBoxOdkaz.ToolTipTitle"));
            this.pictureBoxOdkaz.Click += new System.EventHandler(this.pictureBoxOdkaz_Click);
            // 
            // linkLabelOdkaz
            // 
            resources.ApplyResources(this.linkLabelOdkaz, "linkLabelOdkaz");
            this.linkLabelOdkaz.Name = "linkLabelOdkaz";
            this.helpProvider.SetShowHelp(this.linkLabelOdkaz, ((bool)(resources.GetObject("linkLabelOdkaz.ShowHelp"))));
            this.linkLabelOdkaz.TabStop = true;
            this.toolTip.SetToolTipTitle(this.linkLabelOdkaz, resources.GetString("linkLabelOdkaz.ToolTipTitle"));
            this.linkLabelOdkaz.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOdkaz_LinkClicked);
            // 
            // panelOdkaz1
            // 
            this.panelOdkaz1.Controls.Add(this.labelOdkaz);
            resources.ApplyResources(this.panelOdkaz1, "panelOdkaz1");
            this.panelOdkaz1.Name = "panelOdkaz1";
            this.helpProvider.SetShowHelp(this.panelOdkaz1, ((bool)(resources.GetObject("panelOdkaz1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelOdkaz1, resources.GetString("panelOdkaz1.ToolTipTitle"));
            // 
            // labelOdkaz
            // 
            resources.ApplyResources(this.labelOdkaz, "labelOdkaz");
            this.labelOdkaz.Name = "labelOdkaz";
            this.helpProvider.SetShowHelp(this.labelOdkaz, ((bool)(resources.GetObject("labelOdkaz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelOdkaz, resources.GetString("labelOdkaz.ToolTipTitle"));
            // 
            // c1NumericEditKoef
            // 
            resources.ApplyResources(this.c1NumericEditKoef, "c1NumericEditKoef");
            this.c1NumericEditKoef.Name = "c1NumericEditKoef";
            this.c1NumericEditKoef.PostValidation.Intervals.AddRange(new C1.Win.C1Input.ValueInterval[] {
            ((C1.Win.C1Input.ValueInterval)(resources.GetObject("c1NumericEditKoef.PostValidation.Intervals")))});
            this.helpProvider.SetShowHelp(this.c1NumericEditKoef, ((bool)(resources.GetObject("c1NumericEditKoef.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1NumericEditKoef, resources.GetString("c1NumericEditKoef.ToolTipTitle"));
            this.c1NumericEditKoef.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1NumericEditKoef_CultureInfoSetup);
            this.c1NumericEditKoef.ValueChanged += new System.EventHandler(this.c1NumericEditKoef_ValueChanged);
            // 
            // c1NumericEditKurz
            // 
            this.c1NumericEditKurz.Calculator.StoredFormat = resources.GetString("c1NumericEditKurz.Calculator.StoredFormat");
            resources.ApplyResources(this.c1NumericEditKurz, "c1NumericEditKurz");
            this.c1NumericEditKurz.Name = "c1NumericEditKurz";
            this.helpProvider.SetShowHelp(this.c1NumericEditKurz, ((bool)(resources.GetObject("c1NumericEditKurz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1NumericEditKurz, resources.GetString("c1NumericEditKurz.ToolTipTitle"));
            this.c1NumericEditKurz.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.c1NumericEditKurz_CultureInfoSetup);
            this.c1NumericEditKurz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.c1NumericEditKurz_KeyDown);
            this.c1NumericEditKurz.Leave += new System.EventHandler(this.c1NumericEditKurz_Leave);
            // 
            // UdajeZakazka_Udaje
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "UdajeZakazka_Udaje";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.UdajeZakazka_Udaje_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEdit_dat_uzaverky)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DateEdit_termin_cerpani)).EndInit();
            this.panelSpravce.ResumeLayout(false);
            this.panelSpravce.PerformLayout();
            this.dropDownCena.ResumeLayout(false);
            this.dropDownCena.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxCenaSOdpadyBezDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxOdpadyBezDPH)).EndInit();
            this.dropDownPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cBoxSOD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxCenaSDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxAktCena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxDPH)).EndInit();
            this.dropDownVarianta.ResumeLayout(false);
            this.panelLblNazev.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.dropDownZaruka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimeDatumPredani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimeZarukaDo)).EndInit();
            this.panelLblZnacka.ResumeLayout(false);
            this.dropDownKontakty.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimePickerZahajeniVarianta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimePickerDokonceniVarianta)).EndInit();
            this.panel15.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panelDokumenty.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.dropDownFinRek.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBoxOdpadyBezDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaSOdpadyBezDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCenaSDPH)).EndInit();
            this.dropDownCerpano.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyvaProv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxProvedeno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxZbyva_KC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxCerpano_KC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxOC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxNC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxSubd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxDPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxVlVykony)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxMarze)).EndInit();
            this.panelLblSpravce.ResumeLayout(false);
            this.dropDownCenabezDPH.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cBoxZBVProc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxFaktProc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxZBV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxZbyvFakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBoxFakt)).EndInit();
            this.panelLblDatUzaverky.ResumeLayout(false);
            this.aspeExpander1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TBDatumOdeslanikeKontrole)).EndInit();
            this.panelOdkaz2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOdkaz)).EndInit();
            this.panelOdkaz1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1NumericEditKoef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1NumericEditKurz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
