namespace AspeClient.Rozpocet.Oceneni
{
    partial class HromadnaZmenaObjektu
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HromadnaZmenaObjektu));
            this.groupBox1 = new System.Windows.Forms.Panel();
            this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPageRozp = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownZatrideni = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.chBCZCC = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookUpTextBoxCZCC = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.chBCZCPA = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookUpTextBoxSKP = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBoxJKSO = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBoxCZCPA = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.chBJKSO = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBSKP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookUpTextBox5 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox6 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox7 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.asPanelPartner = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.ucAutoLookUpTextBox3 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.checkBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cisTypNaklad1 = new AspeClient.DatoveZakladny.cisTypNaklad();
            this.label2 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox4 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chkProvadi = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbTypCeny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chkFixCena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTvorbaPozastavek = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.labelPozMezProc = new System.Windows.Forms.Label();
            this.tbPozastMez = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.rbPozastMez = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbPozastProc = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbPozastavky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelCeny = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbCU = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.chbCU = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbSazbaDPH = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbDZ = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.asPanelNabidkaZadani = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.dateTimePicker2 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbPKV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tabPageCerp = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ExPanelMereni = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel10 = new System.Windows.Forms.Panel();
            this.chbMericiSpravce = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbMereniZhotovitel = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbMereniSpravce = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbMereniZhotovitel = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.asPanelZP = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.textBoxFunkceZaObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxFunkceZaZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxKde = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxZaObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxZaZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBoxZ5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxZ3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxZ1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxZ2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxZ4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelPolozkyCerp = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.checkBoxC3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxC1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxC2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxC4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.textBoxPolCerpFunkceZaObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxPolCerpFunkceZaZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxPolCerpZaObjednatele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxPolCerpZaZhotovitele = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.asPanelTretiPodpisy = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.ucAutoLookUpTextBox_Partneri = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.tbFunkce = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbJmeno = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbPopisFunkce = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBoxT4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxT1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxT2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxT3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.asPanelZBV = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.chbZhotovitel7 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbZhotovitelPriloha7 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbFunkceZamest = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbFunkceZamest = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBSuper = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbSupervize = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.chBZam = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBInzen = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBZames = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBSpravce = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBStavDoz = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBProj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBDod = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbZampar12 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbInzenyr = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbYamestnanecTorlador = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbSpravce = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbDozor = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbProjektant = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbDodavatel = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tpTELDAREL = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.asPanelStavebniPovoleni = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.dtpSPdatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tbSPcislo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbDatumSP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbCisloSP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelSpodni = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.ucAutoLookSpravca = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookPrvky = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.tbPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.chbPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspEdbCTypObjektu = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.aspeDbCKomponent = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.chBTypObjektu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBKomponent = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBSpravca = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbVyv_inv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbKomentar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbKomentar = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbSPP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbDatumKolaudace = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbVyvolanaInvestive = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dtpDatumKolaudace = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tPZatrideni = new System.Windows.Forms.TabPage();
            this.chBBoxZatrideni = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageRozp.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownZatrideni.SuspendLayout();
            this.asPanelPartner.SuspendLayout();
            this.asPanelTvorbaPozastavek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPozastMez)).BeginInit();
            this.asPanelCeny.SuspendLayout();
            this.asPanelNabidkaZadani.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).BeginInit();
            this.tabPageCerp.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ExPanelMereni.SuspendLayout();
            this.panel10.SuspendLayout();
            this.asPanelZP.SuspendLayout();
            this.asPanelPolozkyCerp.SuspendLayout();
            this.asPanelTretiPodpisy.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.asPanelZBV.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tpTELDAREL.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.asPanelStavebniPovoleni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSPdatum)).BeginInit();
            this.asPanelSpodni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumKolaudace)).BeginInit();
            this.tPZatrideni.SuspendLayout();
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.vyberObjektu1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // vyberObjektu1
            // 
            this.vyberObjektu1.KodObjektu = -1;
            this.vyberObjektu1.KodStavDilu = -1;
            resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
            ((System.Windows.Forms.Control)(this.vyberObjektu1)).Name = "vyberObjektu1";
            this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool)(resources.GetObject("vyberObjektu1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
            this.vyberObjektu1.VyberJenPoslednichObjektu = false;
            this.vyberObjektu1.VyberObj = true;
            this.vyberObjektu1.VyberVar = true;
            this.vyberObjektu1.vyberZeSeznamu = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.button2);
            this.groupBox5.Controls.Add(this.button1);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.helpProvider.SetShowHelp(this.groupBox5, ((bool)(resources.GetObject("groupBox5.ShowHelp"))));
            this.groupBox5.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox5, resources.GetString("groupBox5.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageRozp);
            this.tabControl1.Controls.Add(this.tabPageCerp);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tpTELDAREL);
            this.tabControl1.Controls.Add(this.tPZatrideni);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.HotTrack = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPageRozp
            // 
            this.tabPageRozp.BackColor = System.Drawing.Color.Transparent;
            this.tabPageRozp.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPageRozp, "tabPageRozp");
            this.tabPageRozp.Name = "tabPageRozp";
            this.helpProvider.SetShowHelp(this.tabPageRozp, ((bool)(resources.GetObject("tabPageRozp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageRozp, resources.GetString("tabPageRozp.ToolTipTitle"));
            this.tabPageRozp.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownZatrideni, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.asPanelPartner, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.asPanelTvorbaPozastavek, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.asPanelCeny, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.asPanelNabidkaZadani, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownZatrideni
            // 
            this.dropDownZatrideni.Akce = false;
            this.dropDownZatrideni.AutoCollapseDelay = -1;
            this.dropDownZatrideni.BackColor = System.Drawing.Color.White;
            this.dropDownZatrideni.Controls.Add(this.chBCZCC);
            this.dropDownZatrideni.Controls.Add(this.ucAutoLookUpTextBoxCZCC);
            this.dropDownZatrideni.Controls.Add(this.chBCZCPA);
            this.dropDownZatrideni.Controls.Add(this.ucAutoLookUpTextBoxSKP);
            this.dropDownZatrideni.Controls.Add(this.ucAutoLookUpTextBoxJKSO);
            this.dropDownZatrideni.Controls.Add(this.ucAutoLookUpTextBoxCZCPA);
            this.dropDownZatrideni.Controls.Add(this.chBJKSO);
            this.dropDownZatrideni.Controls.Add(this.chBSKP);
            this.dropDownZatrideni.Controls.Add(this.ucAutoLookUpTextBox5);
            this.dropDownZatrideni.Controls.Add(this.ucAutoLookUpTextBox6);
            this.dropDownZatrideni.Controls.Add(this.ucAutoLookUpTextBox7);
            resources.ApplyResources(this.dropDownZatrideni, "dropDownZatrideni");
            this.dropDownZatrideni.EnableHeaderMenu = false;
            this.dropDownZatrideni.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.dropDownZatrideni.Expanded = true;
            this.dropDownZatrideni.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownZatrideni.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownZatrideni.HeaderHeight = 24;
            this.dropDownZatrideni.HeaderIconNormal = null;
            this.dropDownZatrideni.HeaderIconOver = null;
            this.dropDownZatrideni.HomeLocation = new System.Drawing.Point(403, 237);
            this.dropDownZatrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.dropDownZatrideni.ManageControls = false;
            this.dropDownZatrideni.Moveable = false;
            this.dropDownZatrideni.Name = "dropDownZatrideni";
            this.dropDownZatrideni.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownZatrideni, ((bool)(resources.GetObject("dropDownZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownZatrideni, resources.GetString("dropDownZatrideni.ToolTipTitle"));
            // 
            // chBCZCC
            // 
            resources.ApplyResources(this.chBCZCC, "chBCZCC");
            this.chBCZCC.Name = "chBCZCC";
            this.helpProvider.SetShowHelp(this.chBCZCC, ((bool)(resources.GetObject("chBCZCC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBCZCC, resources.GetString("chBCZCC.ToolTipTitle"));
            this.chBCZCC.UseVisualStyleBackColor = true;
            this.chBCZCC.CheckedChanged += new System.EventHandler(this.chBCZCC_CheckedChanged);
            // 
            // ucAutoLookUpTextBoxCZCC
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBoxCZCC, "ucAutoLookUpTextBoxCZCC");
            this.ucAutoLookUpTextBoxCZCC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxCZCC.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxCZCC.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBoxCZCC.Name = "ucAutoLookUpTextBoxCZCC";
            this.ucAutoLookUpTextBoxCZCC.ReadOnly = false;
            this.ucAutoLookUpTextBoxCZCC.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxCZCC.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxCZCC, ((bool)(resources.GetObject("ucAutoLookUpTextBoxCZCC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxCZCC, resources.GetString("ucAutoLookUpTextBoxCZCC.ToolTipTitle"));
            this.ucAutoLookUpTextBoxCZCC.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CZC;
            // 
            // chBCZCPA
            // 
            resources.ApplyResources(this.chBCZCPA, "chBCZCPA");
            this.chBCZCPA.Name = "chBCZCPA";
            this.helpProvider.SetShowHelp(this.chBCZCPA, ((bool)(resources.GetObject("chBCZCPA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBCZCPA, resources.GetString("chBCZCPA.ToolTipTitle"));
            this.chBCZCPA.UseVisualStyleBackColor = true;
            this.chBCZCPA.CheckedChanged += new System.EventHandler(this.chBCZCPA_CheckedChanged);
            // 
            // ucAutoLookUpTextBoxSKP
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBoxSKP, "ucAutoLookUpTextBoxSKP");
            this.ucAutoLookUpTextBoxSKP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxSKP.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxSKP.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBoxSKP.Name = "ucAutoLookUpTextBoxSKP";
            this.ucAutoLookUpTextBoxSKP.ReadOnly = false;
            this.ucAutoLookUpTextBoxSKP.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxSKP.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxSKP, ((bool)(resources.GetObject("ucAutoLookUpTextBoxSKP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxSKP, resources.GetString("ucAutoLookUpTextBoxSKP.ToolTipTitle"));
            this.ucAutoLookUpTextBoxSKP.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.SKP;
            // 
            // ucAutoLookUpTextBoxJKSO
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBoxJKSO, "ucAutoLookUpTextBoxJKSO");
            this.ucAutoLookUpTextBoxJKSO.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxJKSO.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxJKSO.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBoxJKSO.Name = "ucAutoLookUpTextBoxJKSO";
            this.ucAutoLookUpTextBoxJKSO.ReadOnly = false;
            this.ucAutoLookUpTextBoxJKSO.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxJKSO.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxJKSO, ((bool)(resources.GetObject("ucAutoLookUpTextBoxJKSO.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxJKSO, resources.GetString("ucAutoLookUpTextBoxJKSO.ToolTipTitle"));
            this.ucAutoLookUpTextBoxJKSO.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.JKSO;
            // 
            // ucAutoLookUpTextBoxCZCPA
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBoxCZCPA, "ucAutoLookUpTextBoxCZCPA");
            this.ucAutoLookUpTextBoxCZCPA.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxCZCPA.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxCZCPA.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBoxCZCPA.Name = "ucAutoLookUpTextBoxCZCPA";
            this.ucAutoLookUpTextBoxCZCPA.ReadOnly = false;
            this.ucAutoLookUpTextBoxCZCPA.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxCZCPA.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxCZCPA, ((bool)(resources.GetObject("ucAutoLookUpTextBoxCZCPA.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxCZCPA, resources.GetString("ucAutoLookUpTextBoxCZCPA.ToolTipTitle"));
            this.ucAutoLookUpTextBoxCZCPA.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CZCPA;
            this.ucAutoLookUpTextBoxCZCPA.Load += new System.EventHandler(this.ucAutoLookUpTextBox6_Load);
            // 
            // chBJKSO
            // 
            resources.ApplyResources(this.chBJKSO, "chBJKSO");
            this.chBJKSO.Name = "chBJKSO";
            this.helpProvider.SetShowHelp(this.chBJKSO, ((bool)(resources.GetObject("chBJKSO.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBJKSO, resources.GetString("chBJKSO.ToolTipTitle"));
            this.chBJKSO.UseVisualStyleBackColor = true;
            this.chBJKSO.CheckedChanged += new System.EventHandler(this.chBJKSO_CheckedChanged);
            // 
            // chBSKP
            // 
            resources.ApplyResources(this.chBSKP, "chBSKP");
            this.chBSKP.Name = "chBSKP";
            this.helpProvider.SetShowHelp(this.chBSKP, ((bool)(resources.GetObject("chBSKP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBSKP, resources.GetString("chBSKP.ToolTipTitle"));
            this.chBSKP.UseVisualStyleBackColor = true;
            this.chBSKP.CheckedChanged += new System.EventHandler(this.chBSKP_CheckedChanged);
            // 
            // ucAutoLookUpTextBox5
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox5, "ucAutoLookUpTextBox5");
            this.ucAutoLookUpTextBox5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox5.ExpressionFilter = null;
            this.ucAutoLookUpTextBox5.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBox5.Name = "ucAutoLookUpTextBox5";
            this.ucAutoLookUpTextBox5.ReadOnly = false;
            this.ucAutoLookUpTextBox5.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox5.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox5, ((bool)(resources.GetObject("ucAutoLookUpTextBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox5, resources.GetString("ucAutoLookUpTextBox5.ToolTipTitle"));
            this.ucAutoLookUpTextBox5.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CZCPA;
            // 
            // ucAutoLookUpTextBox6
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox6, "ucAutoLookUpTextBox6");
            this.ucAutoLookUpTextBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox6.ExpressionFilter = null;
            this.ucAutoLookUpTextBox6.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBox6.Name = "ucAutoLookUpTextBox6";
            this.ucAutoLookUpTextBox6.ReadOnly = false;
            this.ucAutoLookUpTextBox6.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox6.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox6, ((bool)(resources.GetObject("ucAutoLookUpTextBox6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox6, resources.GetString("ucAutoLookUpTextBox6.ToolTipTitle"));
            this.ucAutoLookUpTextBox6.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.JKSO;
            // 
            // ucAutoLookUpTextBox7
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox7, "ucAutoLookUpTextBox7");
            this.ucAutoLookUpTextBox7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox7.ExpressionFilter = null;
            this.ucAutoLookUpTextBox7.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBox7.Name = "ucAutoLookUpTextBox7";
            this.ucAutoLookUpTextBox7.ReadOnly = false;
            this.ucAutoLookUpTextBox7.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox7.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox7, ((bool)(resources.GetObject("ucAutoLookUpTextBox7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox7, resources.GetString("ucAutoLookUpTextBox7.ToolTipTitle"));
            this.ucAutoLookUpTextBox7.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.SKP;
            // 
            // asPanelPartner
            // 
            this.asPanelPartner.Akce = false;
            this.asPanelPartner.AutoCollapseDelay = -1;
            this.asPanelPartner.BackColor = System.Drawing.Color.White;
            this.asPanelPartner.Controls.Add(this.ucAutoLookUpTextBox3);
            this.asPanelPartner.Controls.Add(this.checkBox7);
            this.asPanelPartner.Controls.Add(this.cisTypNaklad1);
            this.asPanelPartner.Controls.Add(this.label2);
            this.asPanelPartner.Controls.Add(this.ucAutoLookUpTextBox4);
            this.asPanelPartner.Controls.Add(this.ucAutoLookUpTextBox2);
            this.asPanelPartner.Controls.Add(this.ucAutoLookUpTextBox1);
            this.asPanelPartner.Controls.Add(this.checkBox1);
            this.asPanelPartner.Controls.Add(this.chkProvadi);
            this.asPanelPartner.Controls.Add(this.chbTypCeny);
            this.asPanelPartner.Controls.Add(this.chkFixCena);
            resources.ApplyResources(this.asPanelPartner, "asPanelPartner");
            this.asPanelPartner.EnableHeaderMenu = false;
            this.asPanelPartner.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelPartner.Expanded = true;
            this.asPanelPartner.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelPartner.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelPartner.HeaderHeight = 24;
            this.asPanelPartner.HeaderIconNormal = null;
            this.asPanelPartner.HeaderIconOver = null;
            this.asPanelPartner.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelPartner.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelPartner.ManageControls = false;
            this.asPanelPartner.Moveable = false;
            this.asPanelPartner.Name = "asPanelPartner";
            this.asPanelPartner.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelPartner, ((bool)(resources.GetObject("asPanelPartner.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelPartner, resources.GetString("asPanelPartner.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox3
            // 
            this.ucAutoLookUpTextBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.ucAutoLookUpTextBox3, "ucAutoLookUpTextBox3");
            this.ucAutoLookUpTextBox3.ExpressionFilter = null;
            this.ucAutoLookUpTextBox3.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBox3.Name = "ucAutoLookUpTextBox3";
            this.ucAutoLookUpTextBox3.ReadOnly = false;
            this.ucAutoLookUpTextBox3.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox3.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox3, ((bool)(resources.GetObject("ucAutoLookUpTextBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox3, resources.GetString("ucAutoLookUpTextBox3.ToolTipTitle"));
            this.ucAutoLookUpTextBox3.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            // 
            // checkBox7
            // 
            resources.ApplyResources(this.checkBox7, "checkBox7");
            this.checkBox7.Name = "checkBox7";
            this.helpProvider.SetShowHelp(this.checkBox7, ((bool)(resources.GetObject("checkBox7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox7, resources.GetString("checkBox7.ToolTipTitle"));
            this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged);
            // 
            // cisTypNaklad1
            // 
            this.cisTypNaklad1._KodX = null;
            this.cisTypNaklad1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.cisTypNaklad1, "cisTypNaklad1");
            this.cisTypNaklad1.Name = "cisTypNaklad1";
            this.helpProvider.SetShowHelp(this.cisTypNaklad1, ((bool)(resources.GetObject("cisTypNaklad1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cisTypNaklad1, resources.GetString("cisTypNaklad1.ToolTipTitle"));
            this.cisTypNaklad1.KodXChanged += new AspeClient.DatoveZakladny.cisTypNaklad.KodXChangedHandler(this.cisTypNaklad1_KodXChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox4
            // 
            this.ucAutoLookUpTextBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.ucAutoLookUpTextBox4, "ucAutoLookUpTextBox4");
            this.ucAutoLookUpTextBox4.ExpressionFilter = null;
            this.ucAutoLookUpTextBox4.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBox4.Name = "ucAutoLookUpTextBox4";
            this.ucAutoLookUpTextBox4.ReadOnly = false;
            this.ucAutoLookUpTextBox4.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox4.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox4, ((bool)(resources.GetObject("ucAutoLookUpTextBox4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox4, resources.GetString("ucAutoLookUpTextBox4.ToolTipTitle"));
            this.ucAutoLookUpTextBox4.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.TypRozpNaceneni;
            // 
            // ucAutoLookUpTextBox2
            // 
            this.ucAutoLookUpTextBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.ucAutoLookUpTextBox2, "ucAutoLookUpTextBox2");
            this.ucAutoLookUpTextBox2.ExpressionFilter = null;
            this.ucAutoLookUpTextBox2.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBox2.Name = "ucAutoLookUpTextBox2";
            this.ucAutoLookUpTextBox2.ReadOnly = false;
            this.ucAutoLookUpTextBox2.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox2.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, ((bool)(resources.GetObject("ucAutoLookUpTextBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, resources.GetString("ucAutoLookUpTextBox2.ToolTipTitle"));
            this.ucAutoLookUpTextBox2.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            // 
            // ucAutoLookUpTextBox1
            // 
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.ExpressionFilter = null;
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 150;
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.checkBox1.TextChanged += new System.EventHandler(this.checkBox1_TextChanged);
            // 
            // chkProvadi
            // 
            resources.ApplyResources(this.chkProvadi, "chkProvadi");
            this.chkProvadi.Name = "chkProvadi";
            this.helpProvider.SetShowHelp(this.chkProvadi, ((bool)(resources.GetObject("chkProvadi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chkProvadi, resources.GetString("chkProvadi.ToolTipTitle"));
            this.chkProvadi.CheckedChanged += new System.EventHandler(this.chbFixCena_CheckedChanged);
            // 
            // chbTypCeny
            // 
            resources.ApplyResources(this.chbTypCeny, "chbTypCeny");
            this.chbTypCeny.Name = "chbTypCeny";
            this.helpProvider.SetShowHelp(this.chbTypCeny, ((bool)(resources.GetObject("chbTypCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbTypCeny, resources.GetString("chbTypCeny.ToolTipTitle"));
            this.chbTypCeny.CheckedChanged += new System.EventHandler(this.chbTypCeny_CheckedChanged);
            // 
            // chkFixCena
            // 
            resources.ApplyResources(this.chkFixCena, "chkFixCena");
            this.chkFixCena.Name = "chkFixCena";
            this.helpProvider.SetShowHelp(this.chkFixCena, ((bool)(resources.GetObject("chkFixCena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chkFixCena, resources.GetString("chkFixCena.ToolTipTitle"));
            // 
            // asPanelTvorbaPozastavek
            // 
            this.asPanelTvorbaPozastavek.Akce = false;
            this.asPanelTvorbaPozastavek.AutoCollapseDelay = -1;
            this.asPanelTvorbaPozastavek.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.asPanelTvorbaPozastavek, 2);
            this.asPanelTvorbaPozastavek.Controls.Add(this.labelPozMezProc);
            this.asPanelTvorbaPozastavek.Controls.Add(this.tbPozastMez);
            this.asPanelTvorbaPozastavek.Controls.Add(this.rbPozastMez);
            this.asPanelTvorbaPozastavek.Controls.Add(this.rbPozastProc);
            this.asPanelTvorbaPozastavek.Controls.Add(this.chbPozastavky);
            resources.ApplyResources(this.asPanelTvorbaPozastavek, "asPanelTvorbaPozastavek");
            this.asPanelTvorbaPozastavek.EnableHeaderMenu = false;
            this.asPanelTvorbaPozastavek.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelTvorbaPozastavek.Expanded = true;
            this.asPanelTvorbaPozastavek.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelTvorbaPozastavek.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelTvorbaPozastavek.HeaderHeight = 24;
            this.asPanelTvorbaPozastavek.HeaderIconNormal = null;
            this.asPanelTvorbaPozastavek.HeaderIconOver = null;
            this.asPanelTvorbaPozastavek.HomeLocation = new System.Drawing.Point(16, 406);
            this.asPanelTvorbaPozastavek.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelTvorbaPozastavek.ManageControls = false;
            this.asPanelTvorbaPozastavek.Moveable = false;
            this.asPanelTvorbaPozastavek.Name = "asPanelTvorbaPozastavek";
            this.asPanelTvorbaPozastavek.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelTvorbaPozastavek, ((bool)(resources.GetObject("asPanelTvorbaPozastavek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelTvorbaPozastavek, resources.GetString("asPanelTvorbaPozastavek.ToolTipTitle"));
            // 
            // labelPozMezProc
            // 
            resources.ApplyResources(this.labelPozMezProc, "labelPozMezProc");
            this.labelPozMezProc.Name = "labelPozMezProc";
            this.helpProvider.SetShowHelp(this.labelPozMezProc, ((bool)(resources.GetObject("labelPozMezProc.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelPozMezProc, resources.GetString("labelPozMezProc.ToolTipTitle"));
            // 
            // tbPozastMez
            // 
            this.tbPozastMez.AcceptsTab = false;
            this.tbPozastMez.AllowDbNull = true;
            this.tbPozastMez.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPozastMez.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPozastMez.CaseSensitive = false;
            this.tbPozastMez.CopyWithLiterals = true;
            this.tbPozastMez.Culture = 1029;
            this.tbPozastMez.CurrentTimeZone = true;
            this.tbPozastMez.CustomFormat = "";
            this.tbPozastMez.DataSource = null;
            this.tbPozastMez.DataType = typeof(decimal);
            this.tbPozastMez.DateTimeInput = false;
            this.tbPozastMez.EditMask = null;
            this.tbPozastMez.EmptyAsNull = false;
            resources.ApplyResources(this.tbPozastMez, "tbPozastMez");
            this.tbPozastMez.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbPozastMez.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.tbPozastMez.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.tbPozastMez.MaxLength = 32767;
            this.tbPozastMez.Multiline = false;
            this.tbPozastMez.Name = "tbPozastMez";
            this.tbPozastMez.NullText = "";
            this.tbPozastMez.PasswordChar = '\0';
            this.tbPozastMez.PovinnePole = false;
            this.tbPozastMez.ReadOnly = false;
            this.tbPozastMez.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.tbPozastMez, ((bool)(resources.GetObject("tbPozastMez.ShowHelp"))));
            this.tbPozastMez.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbPozastMez, resources.GetString("tbPozastMez.ToolTipTitle"));
            this.tbPozastMez.TrimEnd = true;
            this.tbPozastMez.TrimStart = false;
            this.tbPozastMez.UserCultureOverride = true;
            this.tbPozastMez.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.tbPozastMez.WordWrap = true;
            // 
            // rbPozastMez
            // 
            resources.ApplyResources(this.rbPozastMez, "rbPozastMez");
            this.rbPozastMez.Name = "rbPozastMez";
            this.helpProvider.SetShowHelp(this.rbPozastMez, ((bool)(resources.GetObject("rbPozastMez.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbPozastMez, resources.GetString("rbPozastMez.ToolTipTitle"));
            this.rbPozastMez.CheckedChanged += new System.EventHandler(this.rbPozastMez_CheckedChanged);
            // 
            // rbPozastProc
            // 
            resources.ApplyResources(this.rbPozastProc, "rbPozastProc");
            this.rbPozastProc.Checked = true;
            this.rbPozastProc.Name = "rbPozastProc";
            this.helpProvider.SetShowHelp(this.rbPozastProc, ((bool)(resources.GetObject("rbPozastProc.ShowHelp"))));
            this.rbPozastProc.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPozastProc, resources.GetString("rbPozastProc.ToolTipTitle"));
            // 
            // chbPozastavky
            // 
            resources.ApplyResources(this.chbPozastavky, "chbPozastavky");
            this.chbPozastavky.Name = "chbPozastavky";
            this.helpProvider.SetShowHelp(this.chbPozastavky, ((bool)(resources.GetObject("chbPozastavky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPozastavky, resources.GetString("chbPozastavky.ToolTipTitle"));
            this.chbPozastavky.CheckedChanged += new System.EventHandler(this.chbPozastavky_CheckedChanged);
            // 
            // asPanelCeny
            // 
            this.asPanelCeny.Akce = false;
            this.asPanelCeny.AutoCollapseDelay = -1;
            this.asPanelCeny.BackColor = System.Drawing.Color.White;
            this.asPanelCeny.Controls.Add(this.label1);
            this.asPanelCeny.Controls.Add(this.cbCU);
            this.asPanelCeny.Controls.Add(this.chbCU);
            this.asPanelCeny.Controls.Add(this.cbSazbaDPH);
            this.asPanelCeny.Controls.Add(this.comboBox1);
            this.asPanelCeny.Controls.Add(this.checkBox5);
            this.asPanelCeny.Controls.Add(this.checkBox6);
            this.asPanelCeny.Controls.Add(this.chbDZ);
            this.asPanelCeny.Controls.Add(this.cbDZ);
            resources.ApplyResources(this.asPanelCeny, "asPanelCeny");
            this.asPanelCeny.EnableHeaderMenu = false;
            this.asPanelCeny.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelCeny.Expanded = true;
            this.asPanelCeny.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelCeny.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelCeny.HeaderHeight = 24;
            this.asPanelCeny.HeaderIconNormal = null;
            this.asPanelCeny.HeaderIconOver = null;
            this.asPanelCeny.HomeLocation = new System.Drawing.Point(16, 237);
            this.asPanelCeny.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelCeny.ManageControls = false;
            this.asPanelCeny.Moveable = false;
            this.asPanelCeny.Name = "asPanelCeny";
            this.asPanelCeny.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelCeny, ((bool)(resources.GetObject("asPanelCeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelCeny, resources.GetString("asPanelCeny.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // cbCU
            // 
            this.cbCU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbCU, "cbCU");
            this.cbCU.FormattingEnabled = true;
            this.cbCU.Name = "cbCU";
            this.helpProvider.SetShowHelp(this.cbCU, ((bool)(resources.GetObject("cbCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbCU, resources.GetString("cbCU.ToolTipTitle"));
            // 
            // chbCU
            // 
            resources.ApplyResources(this.chbCU, "chbCU");
            this.chbCU.Name = "chbCU";
            this.helpProvider.SetShowHelp(this.chbCU, ((bool)(resources.GetObject("chbCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbCU, resources.GetString("chbCU.ToolTipTitle"));
            this.chbCU.UseVisualStyleBackColor = true;
            this.chbCU.CheckedChanged += new System.EventHandler(this.chbCU_CheckedChanged);
            // 
            // cbSazbaDPH
            // 
            this.cbSazbaDPH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSazbaDPH, "cbSazbaDPH");
            this.cbSazbaDPH.FormatString = "### ### ### ###.##";
            this.cbSazbaDPH.FormattingEnabled = true;
            this.cbSazbaDPH.Name = "cbSazbaDPH";
            this.helpProvider.SetShowHelp(this.cbSazbaDPH, ((bool)(resources.GetObject("cbSazbaDPH.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbSazbaDPH, resources.GetString("cbSazbaDPH.ToolTipTitle"));
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2")});
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            this.helpProvider.SetShowHelp(this.checkBox5, ((bool)(resources.GetObject("checkBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox5, resources.GetString("checkBox5.ToolTipTitle"));
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.helpProvider.SetShowHelp(this.checkBox6, ((bool)(resources.GetObject("checkBox6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox6, resources.GetString("checkBox6.ToolTipTitle"));
            this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
            // 
            // chbDZ
            // 
            resources.ApplyResources(this.chbDZ, "chbDZ");
            this.chbDZ.Name = "chbDZ";
            this.helpProvider.SetShowHelp(this.chbDZ, ((bool)(resources.GetObject("chbDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbDZ, resources.GetString("chbDZ.ToolTipTitle"));
            this.chbDZ.CheckedChanged += new System.EventHandler(this.chbDZ_CheckedChanged);
            // 
            // cbDZ
            // 
            this.cbDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDZ, "cbDZ");
            this.cbDZ.Name = "cbDZ";
            this.helpProvider.SetShowHelp(this.cbDZ, ((bool)(resources.GetObject("cbDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbDZ, resources.GetString("cbDZ.ToolTipTitle"));
            this.cbDZ.SelectedIndexChanged += new System.EventHandler(this.cbDZ_SelectedIndexChanged);
            // 
            // asPanelNabidkaZadani
            // 
            this.asPanelNabidkaZadani.Akce = false;
            this.asPanelNabidkaZadani.AutoCollapseDelay = -1;
            this.asPanelNabidkaZadani.BackColor = System.Drawing.Color.White;
            this.asPanelNabidkaZadani.Controls.Add(this.dateTimePicker2);
            this.asPanelNabidkaZadani.Controls.Add(this.dateTimePicker1);
            this.asPanelNabidkaZadani.Controls.Add(this.textBox2);
            this.asPanelNabidkaZadani.Controls.Add(this.textBox1);
            this.asPanelNabidkaZadani.Controls.Add(this.checkBox2);
            this.asPanelNabidkaZadani.Controls.Add(this.checkBox3);
            this.asPanelNabidkaZadani.Controls.Add(this.checkBox4);
            this.asPanelNabidkaZadani.Controls.Add(this.chbPKV);
            resources.ApplyResources(this.asPanelNabidkaZadani, "asPanelNabidkaZadani");
            this.asPanelNabidkaZadani.EnableHeaderMenu = false;
            this.asPanelNabidkaZadani.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelNabidkaZadani.Expanded = true;
            this.asPanelNabidkaZadani.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelNabidkaZadani.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelNabidkaZadani.HeaderHeight = 24;
            this.asPanelNabidkaZadani.HeaderIconNormal = null;
            this.asPanelNabidkaZadani.HeaderIconOver = null;
            this.asPanelNabidkaZadani.HomeLocation = new System.Drawing.Point(401, 16);
            this.asPanelNabidkaZadani.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelNabidkaZadani.ManageControls = false;
            this.asPanelNabidkaZadani.Moveable = false;
            this.asPanelNabidkaZadani.Name = "asPanelNabidkaZadani";
            this.asPanelNabidkaZadani.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelNabidkaZadani, ((bool)(resources.GetObject("asPanelNabidkaZadani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelNabidkaZadani, resources.GetString("asPanelNabidkaZadani.ToolTipTitle"));
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker2.Checked = true;
            this.dateTimePicker2.CustomFormat = null;
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker2.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.NullValue = " ";
            this.dateTimePicker2.PovinnePole = false;
            this.dateTimePicker2.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePicker2, ((bool)(resources.GetObject("dateTimePicker2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dateTimePicker2, resources.GetString("dateTimePicker2.ToolTipTitle"));
            this.dateTimePicker2.Value = new System.DateTime(2014, 10, 6, 0, 0, 0, 0);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.Checked = true;
            this.dateTimePicker1.CustomFormat = null;
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.NullValue = " ";
            this.dateTimePicker1.PovinnePole = false;
            this.dateTimePicker1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePicker1, ((bool)(resources.GetObject("dateTimePicker1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dateTimePicker1, resources.GetString("dateTimePicker1.ToolTipTitle"));
            this.dateTimePicker1.Value = new System.DateTime(2014, 10, 6, 0, 0, 0, 0);
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.MaxLength = 60;
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.PovinnePole = false;
            this.textBox2.ReadOnly = false;
            this.textBox2.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 60;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.PovinnePole = false;
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.helpProvider.SetShowHelp(this.checkBox2, ((bool)(resources.GetObject("checkBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.helpProvider.SetShowHelp(this.checkBox3, ((bool)(resources.GetObject("checkBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox3, resources.GetString("checkBox3.ToolTipTitle"));
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            this.helpProvider.SetShowHelp(this.checkBox4, ((bool)(resources.GetObject("checkBox4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox4, resources.GetString("checkBox4.ToolTipTitle"));
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // chbPKV
            // 
            resources.ApplyResources(this.chbPKV, "chbPKV");
            this.chbPKV.Name = "chbPKV";
            this.helpProvider.SetShowHelp(this.chbPKV, ((bool)(resources.GetObject("chbPKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPKV, resources.GetString("chbPKV.ToolTipTitle"));
            this.chbPKV.CheckedChanged += new System.EventHandler(this.chbPKV_CheckedChanged);
            // 
            // tabPageCerp
            // 
            this.tabPageCerp.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCerp.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tabPageCerp, "tabPageCerp");
            this.tabPageCerp.Name = "tabPageCerp";
            this.helpProvider.SetShowHelp(this.tabPageCerp, ((bool)(resources.GetObject("tabPageCerp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageCerp, resources.GetString("tabPageCerp.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ExPanelMereni, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.asPanelZP, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.asPanelPolozkyCerp, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.asPanelTretiPodpisy, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // ExPanelMereni
            // 
            this.ExPanelMereni.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("ExPanelMereni.ActionIcon")));
            this.ExPanelMereni.Controls.Add(this.panel10);
            resources.ApplyResources(this.ExPanelMereni, "ExPanelMereni");
            this.ExPanelMereni.ExpandedHeight = 116;
            this.ExPanelMereni.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("ExPanelMereni.ExpandIcon")));
            this.ExPanelMereni.HeaderTextColor = System.Drawing.Color.Black;
            this.ExPanelMereni.Name = "ExPanelMereni";
            this.helpProvider.SetShowHelp(this.ExPanelMereni, ((bool)(resources.GetObject("ExPanelMereni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ExPanelMereni, resources.GetString("ExPanelMereni.ToolTipTitle"));
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this.chbMericiSpravce);
            this.panel10.Controls.Add(this.chbMereniZhotovitel);
            this.panel10.Controls.Add(this.tbMereniSpravce);
            this.panel10.Controls.Add(this.tbMereniZhotovitel);
            this.panel10.Name = "panel10";
            this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // chbMericiSpravce
            // 
            resources.ApplyResources(this.chbMericiSpravce, "chbMericiSpravce");
            this.chbMericiSpravce.Name = "chbMericiSpravce";
            this.helpProvider.SetShowHelp(this.chbMericiSpravce, ((bool)(resources.GetObject("chbMericiSpravce.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbMericiSpravce, resources.GetString("chbMericiSpravce.ToolTipTitle"));
            this.chbMericiSpravce.CheckedChanged += new System.EventHandler(this.chbMericiSpravce_CheckedChanged);
            // 
            // chbMereniZhotovitel
            // 
            resources.ApplyResources(this.chbMereniZhotovitel, "chbMereniZhotovitel");
            this.chbMereniZhotovitel.Name = "chbMereniZhotovitel";
            this.helpProvider.SetShowHelp(this.chbMereniZhotovitel, ((bool)(resources.GetObject("chbMereniZhotovitel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbMereniZhotovitel, resources.GetString("chbMereniZhotovitel.ToolTipTitle"));
            this.chbMereniZhotovitel.CheckedChanged += new System.EventHandler(this.chbMereniZhotovitel_CheckedChanged);
            // 
            // tbMereniSpravce
            // 
            this.tbMereniSpravce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMereniSpravce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMereniSpravce.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbMereniSpravce.EmptyORFull = true;
            resources.ApplyResources(this.tbMereniSpravce, "tbMereniSpravce");
            this.tbMereniSpravce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbMereniSpravce.MaxLength = 60;
            this.tbMereniSpravce.Multiline = false;
            this.tbMereniSpravce.Name = "tbMereniSpravce";
            this.tbMereniSpravce.PasswordChar = '\0';
            this.tbMereniSpravce.PovinnePole = false;
            this.tbMereniSpravce.ReadOnly = true;
            this.tbMereniSpravce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbMereniSpravce, ((bool)(resources.GetObject("tbMereniSpravce.ShowHelp"))));
            this.tbMereniSpravce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbMereniSpravce.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbMereniSpravce, resources.GetString("tbMereniSpravce.ToolTipTitle"));
            // 
            // tbMereniZhotovitel
            // 
            this.tbMereniZhotovitel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMereniZhotovitel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbMereniZhotovitel.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbMereniZhotovitel.EmptyORFull = true;
            resources.ApplyResources(this.tbMereniZhotovitel, "tbMereniZhotovitel");
            this.tbMereniZhotovitel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbMereniZhotovitel.MaxLength = 60;
            this.tbMereniZhotovitel.Multiline = false;
            this.tbMereniZhotovitel.Name = "tbMereniZhotovitel";
            this.tbMereniZhotovitel.PasswordChar = '\0';
            this.tbMereniZhotovitel.PovinnePole = false;
            this.tbMereniZhotovitel.ReadOnly = true;
            this.tbMereniZhotovitel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbMereniZhotovitel, ((bool)(resources.GetObject("tbMereniZhotovitel.ShowHelp"))));
            this.tbMereniZhotovitel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbMereniZhotovitel.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbMereniZhotovitel, resources.GetString("tbMereniZhotovitel.ToolTipTitle"));
            // 
            // asPanelZP
            // 
            this.asPanelZP.Akce = false;
            resources.ApplyResources(this.asPanelZP, "asPanelZP");
            this.asPanelZP.AutoCollapseDelay = -1;
            this.asPanelZP.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.SetColumnSpan(this.asPanelZP, 2);
            this.asPanelZP.Controls.Add(this.textBoxFunkceZaObjednatele);
            this.asPanelZP.Controls.Add(this.textBoxFunkceZaZhotovitele);
            this.asPanelZP.Controls.Add(this.textBoxKde);
            this.asPanelZP.Controls.Add(this.textBoxZaObjednatele);
            this.asPanelZP.Controls.Add(this.textBoxZaZhotovitele);
            this.asPanelZP.Controls.Add(this.checkBoxZ5);
            this.asPanelZP.Controls.Add(this.checkBoxZ3);
            this.asPanelZP.Controls.Add(this.checkBoxZ1);
            this.asPanelZP.Controls.Add(this.checkBoxZ2);
            this.asPanelZP.Controls.Add(this.checkBoxZ4);
            this.asPanelZP.EnableHeaderMenu = false;
            this.asPanelZP.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelZP.Expanded = true;
            this.asPanelZP.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelZP.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZP.HeaderHeight = 24;
            this.asPanelZP.HeaderIconNormal = null;
            this.asPanelZP.HeaderIconOver = null;
            this.asPanelZP.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelZP.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelZP.ManageControls = false;
            this.asPanelZP.Moveable = false;
            this.asPanelZP.Name = "asPanelZP";
            this.asPanelZP.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelZP, ((bool)(resources.GetObject("asPanelZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZP, resources.GetString("asPanelZP.ToolTipTitle"));
            // 
            // textBoxFunkceZaObjednatele
            // 
            resources.ApplyResources(this.textBoxFunkceZaObjednatele, "textBoxFunkceZaObjednatele");
            this.textBoxFunkceZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaObjednatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxFunkceZaObjednatele.EmptyORFull = true;
            this.textBoxFunkceZaObjednatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxFunkceZaObjednatele.MaxLength = 60;
            this.textBoxFunkceZaObjednatele.Multiline = false;
            this.textBoxFunkceZaObjednatele.Name = "textBoxFunkceZaObjednatele";
            this.textBoxFunkceZaObjednatele.PasswordChar = '\0';
            this.textBoxFunkceZaObjednatele.PovinnePole = false;
            this.textBoxFunkceZaObjednatele.ReadOnly = true;
            this.textBoxFunkceZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxFunkceZaObjednatele, ((bool)(resources.GetObject("textBoxFunkceZaObjednatele.ShowHelp"))));
            this.textBoxFunkceZaObjednatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxFunkceZaObjednatele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxFunkceZaObjednatele, resources.GetString("textBoxFunkceZaObjednatele.ToolTipTitle"));
            // 
            // textBoxFunkceZaZhotovitele
            // 
            resources.ApplyResources(this.textBoxFunkceZaZhotovitele, "textBoxFunkceZaZhotovitele");
            this.textBoxFunkceZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxFunkceZaZhotovitele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxFunkceZaZhotovitele.EmptyORFull = true;
            this.textBoxFunkceZaZhotovitele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxFunkceZaZhotovitele.MaxLength = 60;
            this.textBoxFunkceZaZhotovitele.Multiline = false;
            this.textBoxFunkceZaZhotovitele.Name = "textBoxFunkceZaZhotovitele";
            this.textBoxFunkceZaZhotovitele.PasswordChar = '\0';
            this.textBoxFunkceZaZhotovitele.PovinnePole = false;
            this.textBoxFunkceZaZhotovitele.ReadOnly = true;
            this.textBoxFunkceZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxFunkceZaZhotovitele, ((bool)(resources.GetObject("textBoxFunkceZaZhotovitele.ShowHelp"))));
            this.textBoxFunkceZaZhotovitele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxFunkceZaZhotovitele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxFunkceZaZhotovitele, resources.GetString("textBoxFunkceZaZhotovitele.ToolTipTitle"));
            // 
            // textBoxKde
            // 
            resources.ApplyResources(this.textBoxKde, "textBoxKde");
            this.textBoxKde.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxKde.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxKde.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxKde.EmptyORFull = true;
            this.textBoxKde.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxKde.MaxLength = 60;
            this.textBoxKde.Multiline = false;
            this.textBoxKde.Name = "textBoxKde";
            this.textBoxKde.PasswordChar = '\0';
            this.textBoxKde.PovinnePole = false;
            this.textBoxKde.ReadOnly = true;
            this.textBoxKde.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxKde, ((bool)(resources.GetObject("textBoxKde.ShowHelp"))));
            this.textBoxKde.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxKde.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxKde, resources.GetString("textBoxKde.ToolTipTitle"));
            // 
            // textBoxZaObjednatele
            // 
            resources.ApplyResources(this.textBoxZaObjednatele, "textBoxZaObjednatele");
            this.textBoxZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaObjednatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZaObjednatele.EmptyORFull = true;
            this.textBoxZaObjednatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZaObjednatele.MaxLength = 60;
            this.textBoxZaObjednatele.Multiline = false;
            this.textBoxZaObjednatele.Name = "textBoxZaObjednatele";
            this.textBoxZaObjednatele.PasswordChar = '\0';
            this.textBoxZaObjednatele.PovinnePole = false;
            this.textBoxZaObjednatele.ReadOnly = true;
            this.textBoxZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZaObjednatele, ((bool)(resources.GetObject("textBoxZaObjednatele.ShowHelp"))));
            this.textBoxZaObjednatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxZaObjednatele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxZaObjednatele, resources.GetString("textBoxZaObjednatele.ToolTipTitle"));
            // 
            // textBoxZaZhotovitele
            // 
            resources.ApplyResources(this.textBoxZaZhotovitele, "textBoxZaZhotovitele");
            this.textBoxZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZaZhotovitele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZaZhotovitele.EmptyORFull = true;
            this.textBoxZaZhotovitele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZaZhotovitele.MaxLength = 60;
            this.textBoxZaZhotovitele.Multiline = false;
            this.textBoxZaZhotovitele.Name = "textBoxZaZhotovitele";
            this.textBoxZaZhotovitele.PasswordChar = '\0';
            this.textBoxZaZhotovitele.PovinnePole = false;
            this.textBoxZaZhotovitele.ReadOnly = true;
            this.textBoxZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZaZhotovitele, ((bool)(resources.GetObject("textBoxZaZhotovitele.ShowHelp"))));
            this.textBoxZaZhotovitele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxZaZhotovitele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxZaZhotovitele, resources.GetString("textBoxZaZhotovitele.ToolTipTitle"));
            // 
            // checkBoxZ5
            // 
            resources.ApplyResources(this.checkBoxZ5, "checkBoxZ5");
            this.checkBoxZ5.Name = "checkBoxZ5";
            this.helpProvider.SetShowHelp(this.checkBoxZ5, ((bool)(resources.GetObject("checkBoxZ5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZ5, resources.GetString("checkBoxZ5.ToolTipTitle"));
            this.checkBoxZ5.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxZ3
            // 
            resources.ApplyResources(this.checkBoxZ3, "checkBoxZ3");
            this.checkBoxZ3.Name = "checkBoxZ3";
            this.helpProvider.SetShowHelp(this.checkBoxZ3, ((bool)(resources.GetObject("checkBoxZ3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZ3, resources.GetString("checkBoxZ3.ToolTipTitle"));
            this.checkBoxZ3.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxZ1
            // 
            resources.ApplyResources(this.checkBoxZ1, "checkBoxZ1");
            this.checkBoxZ1.Name = "checkBoxZ1";
            this.helpProvider.SetShowHelp(this.checkBoxZ1, ((bool)(resources.GetObject("checkBoxZ1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZ1, resources.GetString("checkBoxZ1.ToolTipTitle"));
            this.checkBoxZ1.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxZ2
            // 
            resources.ApplyResources(this.checkBoxZ2, "checkBoxZ2");
            this.checkBoxZ2.Name = "checkBoxZ2";
            this.helpProvider.SetShowHelp(this.checkBoxZ2, ((bool)(resources.GetObject("checkBoxZ2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZ2, resources.GetString("checkBoxZ2.ToolTipTitle"));
            this.checkBoxZ2.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxZ4
            // 
            resources.ApplyResources(this.checkBoxZ4, "checkBoxZ4");
            this.checkBoxZ4.Name = "checkBoxZ4";
            this.helpProvider.SetShowHelp(this.checkBoxZ4, ((bool)(resources.GetObject("checkBoxZ4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxZ4, resources.GetString("checkBoxZ4.ToolTipTitle"));
            this.checkBoxZ4.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // asPanelPolozkyCerp
            // 
            this.asPanelPolozkyCerp.Akce = false;
            this.asPanelPolozkyCerp.AutoCollapseDelay = -1;
            this.asPanelPolozkyCerp.BackColor = System.Drawing.Color.White;
            this.asPanelPolozkyCerp.Controls.Add(this.checkBoxC3);
            this.asPanelPolozkyCerp.Controls.Add(this.checkBoxC1);
            this.asPanelPolozkyCerp.Controls.Add(this.checkBoxC2);
            this.asPanelPolozkyCerp.Controls.Add(this.checkBoxC4);
            this.asPanelPolozkyCerp.Controls.Add(this.textBoxPolCerpFunkceZaObjednatele);
            this.asPanelPolozkyCerp.Controls.Add(this.textBoxPolCerpFunkceZaZhotovitele);
            this.asPanelPolozkyCerp.Controls.Add(this.textBoxPolCerpZaObjednatele);
            this.asPanelPolozkyCerp.Controls.Add(this.textBoxPolCerpZaZhotovitele);
            resources.ApplyResources(this.asPanelPolozkyCerp, "asPanelPolozkyCerp");
            this.asPanelPolozkyCerp.EnableHeaderMenu = false;
            this.asPanelPolozkyCerp.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelPolozkyCerp.Expanded = true;
            this.asPanelPolozkyCerp.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelPolozkyCerp.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelPolozkyCerp.HeaderHeight = 24;
            this.asPanelPolozkyCerp.HeaderIconNormal = null;
            this.asPanelPolozkyCerp.HeaderIconOver = null;
            this.asPanelPolozkyCerp.HomeLocation = new System.Drawing.Point(16, 208);
            this.asPanelPolozkyCerp.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelPolozkyCerp.ManageControls = false;
            this.asPanelPolozkyCerp.Moveable = false;
            this.asPanelPolozkyCerp.Name = "asPanelPolozkyCerp";
            this.asPanelPolozkyCerp.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelPolozkyCerp, ((bool)(resources.GetObject("asPanelPolozkyCerp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelPolozkyCerp, resources.GetString("asPanelPolozkyCerp.ToolTipTitle"));
            // 
            // checkBoxC3
            // 
            resources.ApplyResources(this.checkBoxC3, "checkBoxC3");
            this.checkBoxC3.Name = "checkBoxC3";
            this.helpProvider.SetShowHelp(this.checkBoxC3, ((bool)(resources.GetObject("checkBoxC3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxC3, resources.GetString("checkBoxC3.ToolTipTitle"));
            this.checkBoxC3.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxC1
            // 
            resources.ApplyResources(this.checkBoxC1, "checkBoxC1");
            this.checkBoxC1.Name = "checkBoxC1";
            this.helpProvider.SetShowHelp(this.checkBoxC1, ((bool)(resources.GetObject("checkBoxC1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxC1, resources.GetString("checkBoxC1.ToolTipTitle"));
            this.checkBoxC1.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxC2
            // 
            resources.ApplyResources(this.checkBoxC2, "checkBoxC2");
            this.checkBoxC2.Name = "checkBoxC2";
            this.helpProvider.SetShowHelp(this.checkBoxC2, ((bool)(resources.GetObject("checkBoxC2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxC2, resources.GetString("checkBoxC2.ToolTipTitle"));
            this.checkBoxC2.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxC4
            // 
            resources.ApplyResources(this.checkBoxC4, "checkBoxC4");
            this.checkBoxC4.Name = "checkBoxC4";
            this.helpProvider.SetShowHelp(this.checkBoxC4, ((bool)(resources.GetObject("checkBoxC4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxC4, resources.GetString("checkBoxC4.ToolTipTitle"));
            this.checkBoxC4.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // textBoxPolCerpFunkceZaObjednatele
            // 
            resources.ApplyResources(this.textBoxPolCerpFunkceZaObjednatele, "textBoxPolCerpFunkceZaObjednatele");
            this.textBoxPolCerpFunkceZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaObjednatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPolCerpFunkceZaObjednatele.EmptyORFull = true;
            this.textBoxPolCerpFunkceZaObjednatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPolCerpFunkceZaObjednatele.MaxLength = 60;
            this.textBoxPolCerpFunkceZaObjednatele.Multiline = false;
            this.textBoxPolCerpFunkceZaObjednatele.Name = "textBoxPolCerpFunkceZaObjednatele";
            this.textBoxPolCerpFunkceZaObjednatele.PasswordChar = '\0';
            this.textBoxPolCerpFunkceZaObjednatele.PovinnePole = false;
            this.textBoxPolCerpFunkceZaObjednatele.ReadOnly = true;
            this.textBoxPolCerpFunkceZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpFunkceZaObjednatele, ((bool)(resources.GetObject("textBoxPolCerpFunkceZaObjednatele.ShowHelp"))));
            this.textBoxPolCerpFunkceZaObjednatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPolCerpFunkceZaObjednatele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpFunkceZaObjednatele, resources.GetString("textBoxPolCerpFunkceZaObjednatele.ToolTipTitle"));
            // 
            // textBoxPolCerpFunkceZaZhotovitele
            // 
            resources.ApplyResources(this.textBoxPolCerpFunkceZaZhotovitele, "textBoxPolCerpFunkceZaZhotovitele");
            this.textBoxPolCerpFunkceZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpFunkceZaZhotovitele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPolCerpFunkceZaZhotovitele.EmptyORFull = true;
            this.textBoxPolCerpFunkceZaZhotovitele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPolCerpFunkceZaZhotovitele.MaxLength = 60;
            this.textBoxPolCerpFunkceZaZhotovitele.Multiline = false;
            this.textBoxPolCerpFunkceZaZhotovitele.Name = "textBoxPolCerpFunkceZaZhotovitele";
            this.textBoxPolCerpFunkceZaZhotovitele.PasswordChar = '\0';
            this.textBoxPolCerpFunkceZaZhotovitele.PovinnePole = false;
            this.textBoxPolCerpFunkceZaZhotovitele.ReadOnly = true;
            this.textBoxPolCerpFunkceZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpFunkceZaZhotovitele, ((bool)(resources.GetObject("textBoxPolCerpFunkceZaZhotovitele.ShowHelp"))));
            this.textBoxPolCerpFunkceZaZhotovitele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPolCerpFunkceZaZhotovitele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpFunkceZaZhotovitele, resources.GetString("textBoxPolCerpFunkceZaZhotovitele.ToolTipTitle"));
            // 
            // textBoxPolCerpZaObjednatele
            // 
            resources.ApplyResources(this.textBoxPolCerpZaObjednatele, "textBoxPolCerpZaObjednatele");
            this.textBoxPolCerpZaObjednatele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaObjednatele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaObjednatele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPolCerpZaObjednatele.EmptyORFull = true;
            this.textBoxPolCerpZaObjednatele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPolCerpZaObjednatele.MaxLength = 60;
            this.textBoxPolCerpZaObjednatele.Multiline = false;
            this.textBoxPolCerpZaObjednatele.Name = "textBoxPolCerpZaObjednatele";
            this.textBoxPolCerpZaObjednatele.PasswordChar = '\0';
            this.textBoxPolCerpZaObjednatele.PovinnePole = false;
            this.textBoxPolCerpZaObjednatele.ReadOnly = true;
            this.textBoxPolCerpZaObjednatele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpZaObjednatele, ((bool)(resources.GetObject("textBoxPolCerpZaObjednatele.ShowHelp"))));
            this.textBoxPolCerpZaObjednatele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPolCerpZaObjednatele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpZaObjednatele, resources.GetString("textBoxPolCerpZaObjednatele.ToolTipTitle"));
            // 
            // textBoxPolCerpZaZhotovitele
            // 
            resources.ApplyResources(this.textBoxPolCerpZaZhotovitele, "textBoxPolCerpZaZhotovitele");
            this.textBoxPolCerpZaZhotovitele.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaZhotovitele.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPolCerpZaZhotovitele.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPolCerpZaZhotovitele.EmptyORFull = true;
            this.textBoxPolCerpZaZhotovitele.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPolCerpZaZhotovitele.MaxLength = 60;
            this.textBoxPolCerpZaZhotovitele.Multiline = false;
            this.textBoxPolCerpZaZhotovitele.Name = "textBoxPolCerpZaZhotovitele";
            this.textBoxPolCerpZaZhotovitele.PasswordChar = '\0';
            this.textBoxPolCerpZaZhotovitele.PovinnePole = false;
            this.textBoxPolCerpZaZhotovitele.ReadOnly = true;
            this.textBoxPolCerpZaZhotovitele.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPolCerpZaZhotovitele, ((bool)(resources.GetObject("textBoxPolCerpZaZhotovitele.ShowHelp"))));
            this.textBoxPolCerpZaZhotovitele.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPolCerpZaZhotovitele.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBoxPolCerpZaZhotovitele, resources.GetString("textBoxPolCerpZaZhotovitele.ToolTipTitle"));
            // 
            // asPanelTretiPodpisy
            // 
            this.asPanelTretiPodpisy.Akce = false;
            this.asPanelTretiPodpisy.AutoCollapseDelay = -1;
            this.asPanelTretiPodpisy.BackColor = System.Drawing.Color.White;
            this.asPanelTretiPodpisy.Controls.Add(this.ucAutoLookUpTextBox_Partneri);
            this.asPanelTretiPodpisy.Controls.Add(this.tbFunkce);
            this.asPanelTretiPodpisy.Controls.Add(this.tbJmeno);
            this.asPanelTretiPodpisy.Controls.Add(this.tbPopisFunkce);
            this.asPanelTretiPodpisy.Controls.Add(this.checkBoxT4);
            this.asPanelTretiPodpisy.Controls.Add(this.checkBoxT1);
            this.asPanelTretiPodpisy.Controls.Add(this.checkBoxT2);
            this.asPanelTretiPodpisy.Controls.Add(this.checkBoxT3);
            resources.ApplyResources(this.asPanelTretiPodpisy, "asPanelTretiPodpisy");
            this.asPanelTretiPodpisy.EnableHeaderMenu = false;
            this.asPanelTretiPodpisy.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelTretiPodpisy.Expanded = true;
            this.asPanelTretiPodpisy.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelTretiPodpisy.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelTretiPodpisy.HeaderHeight = 24;
            this.asPanelTretiPodpisy.HeaderIconNormal = null;
            this.asPanelTretiPodpisy.HeaderIconOver = null;
            this.asPanelTretiPodpisy.HomeLocation = new System.Drawing.Point(401, 208);
            this.asPanelTretiPodpisy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelTretiPodpisy.ManageControls = false;
            this.asPanelTretiPodpisy.Moveable = false;
            this.asPanelTretiPodpisy.Name = "asPanelTretiPodpisy";
            this.asPanelTretiPodpisy.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelTretiPodpisy, ((bool)(resources.GetObject("asPanelTretiPodpisy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelTretiPodpisy, resources.GetString("asPanelTretiPodpisy.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox_Partneri
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox_Partneri, "ucAutoLookUpTextBox_Partneri");
            this.ucAutoLookUpTextBox_Partneri.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox_Partneri.ExpressionFilter = null;
            this.ucAutoLookUpTextBox_Partneri.FirstBoxWidth = 100;
            this.ucAutoLookUpTextBox_Partneri.Name = "ucAutoLookUpTextBox_Partneri";
            this.ucAutoLookUpTextBox_Partneri.ReadOnly = true;
            this.ucAutoLookUpTextBox_Partneri.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox_Partneri.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox_Partneri, ((bool)(resources.GetObject("ucAutoLookUpTextBox_Partneri.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox_Partneri, resources.GetString("ucAutoLookUpTextBox_Partneri.ToolTipTitle"));
            this.ucAutoLookUpTextBox_Partneri.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            // 
            // tbFunkce
            // 
            resources.ApplyResources(this.tbFunkce, "tbFunkce");
            this.tbFunkce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbFunkce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbFunkce.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbFunkce.EmptyORFull = true;
            this.tbFunkce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFunkce.MaxLength = 60;
            this.tbFunkce.Multiline = false;
            this.tbFunkce.Name = "tbFunkce";
            this.tbFunkce.PasswordChar = '\0';
            this.tbFunkce.PovinnePole = false;
            this.tbFunkce.ReadOnly = true;
            this.tbFunkce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbFunkce, ((bool)(resources.GetObject("tbFunkce.ShowHelp"))));
            this.tbFunkce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbFunkce.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbFunkce, resources.GetString("tbFunkce.ToolTipTitle"));
            // 
            // tbJmeno
            // 
            resources.ApplyResources(this.tbJmeno, "tbJmeno");
            this.tbJmeno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJmeno.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbJmeno.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbJmeno.EmptyORFull = true;
            this.tbJmeno.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbJmeno.MaxLength = 60;
            this.tbJmeno.Multiline = false;
            this.tbJmeno.Name = "tbJmeno";
            this.tbJmeno.PasswordChar = '\0';
            this.tbJmeno.PovinnePole = false;
            this.tbJmeno.ReadOnly = true;
            this.tbJmeno.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbJmeno, ((bool)(resources.GetObject("tbJmeno.ShowHelp"))));
            this.tbJmeno.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbJmeno.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbJmeno, resources.GetString("tbJmeno.ToolTipTitle"));
            // 
            // tbPopisFunkce
            // 
            resources.ApplyResources(this.tbPopisFunkce, "tbPopisFunkce");
            this.tbPopisFunkce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPopisFunkce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPopisFunkce.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbPopisFunkce.EmptyORFull = true;
            this.tbPopisFunkce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbPopisFunkce.MaxLength = 60;
            this.tbPopisFunkce.Multiline = false;
            this.tbPopisFunkce.Name = "tbPopisFunkce";
            this.tbPopisFunkce.PasswordChar = '\0';
            this.tbPopisFunkce.PovinnePole = false;
            this.tbPopisFunkce.ReadOnly = true;
            this.tbPopisFunkce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbPopisFunkce, ((bool)(resources.GetObject("tbPopisFunkce.ShowHelp"))));
            this.tbPopisFunkce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbPopisFunkce.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbPopisFunkce, resources.GetString("tbPopisFunkce.ToolTipTitle"));
            // 
            // checkBoxT4
            // 
            resources.ApplyResources(this.checkBoxT4, "checkBoxT4");
            this.checkBoxT4.Name = "checkBoxT4";
            this.helpProvider.SetShowHelp(this.checkBoxT4, ((bool)(resources.GetObject("checkBoxT4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxT4, resources.GetString("checkBoxT4.ToolTipTitle"));
            this.checkBoxT4.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxT1
            // 
            resources.ApplyResources(this.checkBoxT1, "checkBoxT1");
            this.checkBoxT1.Name = "checkBoxT1";
            this.helpProvider.SetShowHelp(this.checkBoxT1, ((bool)(resources.GetObject("checkBoxT1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxT1, resources.GetString("checkBoxT1.ToolTipTitle"));
            this.checkBoxT1.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxT2
            // 
            resources.ApplyResources(this.checkBoxT2, "checkBoxT2");
            this.checkBoxT2.Name = "checkBoxT2";
            this.helpProvider.SetShowHelp(this.checkBoxT2, ((bool)(resources.GetObject("checkBoxT2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxT2, resources.GetString("checkBoxT2.ToolTipTitle"));
            this.checkBoxT2.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // checkBoxT3
            // 
            resources.ApplyResources(this.checkBoxT3, "checkBoxT3");
            this.checkBoxT3.Name = "checkBoxT3";
            this.helpProvider.SetShowHelp(this.checkBoxT3, ((bool)(resources.GetObject("checkBoxT3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxT3, resources.GetString("checkBoxT3.ToolTipTitle"));
            this.checkBoxT3.CheckedChanged += new System.EventHandler(this.checkBoxZ1_CheckedChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.asPanelZBV);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // asPanelZBV
            // 
            this.asPanelZBV.Akce = false;
            this.asPanelZBV.AutoCollapseDelay = -1;
            this.asPanelZBV.BackColor = System.Drawing.SystemColors.Control;
            this.asPanelZBV.Controls.Add(this.panel7);
            resources.ApplyResources(this.asPanelZBV, "asPanelZBV");
            this.asPanelZBV.EnableHeaderMenu = false;
            this.asPanelZBV.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelZBV.Expanded = true;
            this.asPanelZBV.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelZBV.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelZBV.HeaderHeight = 24;
            this.asPanelZBV.HeaderIconNormal = null;
            this.asPanelZBV.HeaderIconOver = null;
            this.asPanelZBV.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelZBV.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelZBV.ManageControls = false;
            this.asPanelZBV.Moveable = false;
            this.asPanelZBV.Name = "asPanelZBV";
            this.asPanelZBV.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelZBV, ((bool)(resources.GetObject("asPanelZBV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelZBV, resources.GetString("asPanelZBV.ToolTipTitle"));
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.Controls.Add(this.chbZhotovitel7);
            this.panel7.Controls.Add(this.tbZhotovitelPriloha7);
            this.panel7.Controls.Add(this.tbFunkceZamest);
            this.panel7.Controls.Add(this.cbFunkceZamest);
            this.panel7.Controls.Add(this.chBSuper);
            this.panel7.Controls.Add(this.tbSupervize);
            this.panel7.Controls.Add(this.chBZam);
            this.panel7.Controls.Add(this.chBInzen);
            this.panel7.Controls.Add(this.chBZames);
            this.panel7.Controls.Add(this.chBSpravce);
            this.panel7.Controls.Add(this.chBStavDoz);
            this.panel7.Controls.Add(this.chBProj);
            this.panel7.Controls.Add(this.chBDod);
            this.panel7.Controls.Add(this.tbZampar12);
            this.panel7.Controls.Add(this.tbInzenyr);
            this.panel7.Controls.Add(this.tbYamestnanecTorlador);
            this.panel7.Controls.Add(this.tbSpravce);
            this.panel7.Controls.Add(this.tbDozor);
            this.panel7.Controls.Add(this.tbProjektant);
            this.panel7.Controls.Add(this.tbDodavatel);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // chbZhotovitel7
            // 
            resources.ApplyResources(this.chbZhotovitel7, "chbZhotovitel7");
            this.chbZhotovitel7.Name = "chbZhotovitel7";
            this.helpProvider.SetShowHelp(this.chbZhotovitel7, ((bool)(resources.GetObject("chbZhotovitel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbZhotovitel7, resources.GetString("chbZhotovitel7.ToolTipTitle"));
            this.chbZhotovitel7.UseVisualStyleBackColor = true;
            this.chbZhotovitel7.CheckedChanged += new System.EventHandler(this.aspeCheckBox1_CheckedChanged);
            // 
            // tbZhotovitelPriloha7
            // 
            resources.ApplyResources(this.tbZhotovitelPriloha7, "tbZhotovitelPriloha7");
            this.tbZhotovitelPriloha7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZhotovitelPriloha7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZhotovitelPriloha7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZhotovitelPriloha7.EmptyORFull = true;
            this.tbZhotovitelPriloha7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZhotovitelPriloha7.MaxLength = 60;
            this.tbZhotovitelPriloha7.Multiline = false;
            this.tbZhotovitelPriloha7.Name = "tbZhotovitelPriloha7";
            this.tbZhotovitelPriloha7.PasswordChar = '\0';
            this.tbZhotovitelPriloha7.PovinnePole = false;
            this.tbZhotovitelPriloha7.ReadOnly = true;
            this.tbZhotovitelPriloha7.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZhotovitelPriloha7, ((bool)(resources.GetObject("tbZhotovitelPriloha7.ShowHelp"))));
            this.tbZhotovitelPriloha7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZhotovitelPriloha7.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbZhotovitelPriloha7, resources.GetString("tbZhotovitelPriloha7.ToolTipTitle"));
            // 
            // tbFunkceZamest
            // 
            resources.ApplyResources(this.tbFunkceZamest, "tbFunkceZamest");
            this.tbFunkceZamest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbFunkceZamest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbFunkceZamest.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbFunkceZamest.EmptyORFull = true;
            this.tbFunkceZamest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbFunkceZamest.MaxLength = 32767;
            this.tbFunkceZamest.Multiline = false;
            this.tbFunkceZamest.Name = "tbFunkceZamest";
            this.tbFunkceZamest.PasswordChar = '\0';
            this.tbFunkceZamest.PovinnePole = false;
            this.tbFunkceZamest.ReadOnly = true;
            this.tbFunkceZamest.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbFunkceZamest, ((bool)(resources.GetObject("tbFunkceZamest.ShowHelp"))));
            this.tbFunkceZamest.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbFunkceZamest.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbFunkceZamest, resources.GetString("tbFunkceZamest.ToolTipTitle"));
            // 
            // cbFunkceZamest
            // 
            resources.ApplyResources(this.cbFunkceZamest, "cbFunkceZamest");
            this.cbFunkceZamest.Name = "cbFunkceZamest";
            this.helpProvider.SetShowHelp(this.cbFunkceZamest, ((bool)(resources.GetObject("cbFunkceZamest.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbFunkceZamest, resources.GetString("cbFunkceZamest.ToolTipTitle"));
            this.cbFunkceZamest.UseVisualStyleBackColor = true;
            this.cbFunkceZamest.CheckedChanged += new System.EventHandler(this.cbFunkceZamest_CheckedChanged);
            // 
            // chBSuper
            // 
            resources.ApplyResources(this.chBSuper, "chBSuper");
            this.chBSuper.Name = "chBSuper";
            this.helpProvider.SetShowHelp(this.chBSuper, ((bool)(resources.GetObject("chBSuper.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBSuper, resources.GetString("chBSuper.ToolTipTitle"));
            this.chBSuper.UseVisualStyleBackColor = true;
            this.chBSuper.CheckedChanged += new System.EventHandler(this.chBSuper_CheckedChanged_1);
            // 
            // tbSupervize
            // 
            this.tbSupervize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSupervize.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSupervize.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbSupervize.EmptyORFull = true;
            resources.ApplyResources(this.tbSupervize, "tbSupervize");
            this.tbSupervize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSupervize.MaxLength = 32767;
            this.tbSupervize.Multiline = false;
            this.tbSupervize.Name = "tbSupervize";
            this.tbSupervize.PasswordChar = '\0';
            this.tbSupervize.PovinnePole = false;
            this.tbSupervize.ReadOnly = true;
            this.tbSupervize.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSupervize, ((bool)(resources.GetObject("tbSupervize.ShowHelp"))));
            this.tbSupervize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSupervize.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbSupervize, resources.GetString("tbSupervize.ToolTipTitle"));
            // 
            // chBZam
            // 
            resources.ApplyResources(this.chBZam, "chBZam");
            this.chBZam.Name = "chBZam";
            this.helpProvider.SetShowHelp(this.chBZam, ((bool)(resources.GetObject("chBZam.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBZam, resources.GetString("chBZam.ToolTipTitle"));
            this.chBZam.UseVisualStyleBackColor = true;
            this.chBZam.CheckedChanged += new System.EventHandler(this.chBZam_CheckedChanged);
            // 
            // chBInzen
            // 
            resources.ApplyResources(this.chBInzen, "chBInzen");
            this.chBInzen.Name = "chBInzen";
            this.helpProvider.SetShowHelp(this.chBInzen, ((bool)(resources.GetObject("chBInzen.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBInzen, resources.GetString("chBInzen.ToolTipTitle"));
            this.chBInzen.UseVisualStyleBackColor = true;
            this.chBInzen.CheckedChanged += new System.EventHandler(this.chBInzen_CheckedChanged);
            // 
            // chBZames
            // 
            resources.ApplyResources(this.chBZames, "chBZames");
            this.chBZames.Name = "chBZames";
            this.helpProvider.SetShowHelp(this.chBZames, ((bool)(resources.GetObject("chBZames.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBZames, resources.GetString("chBZames.ToolTipTitle"));
            this.chBZames.UseVisualStyleBackColor = true;
            this.chBZames.CheckedChanged += new System.EventHandler(this.chBZames_CheckedChanged);
            // 
            // chBSpravce
            // 
            resources.ApplyResources(this.chBSpravce, "chBSpravce");
            this.chBSpravce.Name = "chBSpravce";
            this.helpProvider.SetShowHelp(this.chBSpravce, ((bool)(resources.GetObject("chBSpravce.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBSpravce, resources.GetString("chBSpravce.ToolTipTitle"));
            this.chBSpravce.UseVisualStyleBackColor = true;
            this.chBSpravce.CheckedChanged += new System.EventHandler(this.chBSpravce_CheckedChanged);
            // 
            // chBStavDoz
            // 
            resources.ApplyResources(this.chBStavDoz, "chBStavDoz");
            this.chBStavDoz.Name = "chBStavDoz";
            this.helpProvider.SetShowHelp(this.chBStavDoz, ((bool)(resources.GetObject("chBStavDoz.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBStavDoz, resources.GetString("chBStavDoz.ToolTipTitle"));
            this.chBStavDoz.UseVisualStyleBackColor = true;
            this.chBStavDoz.CheckedChanged += new System.EventHandler(this.chBStavDoz_CheckedChanged);
            // 
            // chBProj
            // 
            resources.ApplyResources(this.chBProj, "chBProj");
            this.chBProj.Name = "chBProj";
            this.helpProvider.SetShowHelp(this.chBProj, ((bool)(resources.GetObject("chBProj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBProj, resources.GetString("chBProj.ToolTipTitle"));
            this.chBProj.UseVisualStyleBackColor = true;
            this.chBProj.CheckedChanged += new System.EventHandler(this.chBProj_CheckedChanged);
            // 
            // chBDod
            // 
            resources.ApplyResources(this.chBDod, "chBDod");
            this.chBDod.Name = "chBDod";
            this.helpProvider.SetShowHelp(this.chBDod, ((bool)(resources.GetObject("chBDod.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBDod, resources.GetString("chBDod.ToolTipTitle"));
            this.chBDod.UseVisualStyleBackColor = true;
            this.chBDod.CheckedChanged += new System.EventHandler(this.chBDod_CheckedChanged);
            // 
            // tbZampar12
            // 
            resources.ApplyResources(this.tbZampar12, "tbZampar12");
            this.tbZampar12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZampar12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZampar12.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZampar12.EmptyORFull = true;
            this.tbZampar12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZampar12.MaxLength = 32767;
            this.tbZampar12.Multiline = false;
            this.tbZampar12.Name = "tbZampar12";
            this.tbZampar12.PasswordChar = '\0';
            this.tbZampar12.PovinnePole = false;
            this.tbZampar12.ReadOnly = true;
            this.tbZampar12.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZampar12, ((bool)(resources.GetObject("tbZampar12.ShowHelp"))));
            this.tbZampar12.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZampar12.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbZampar12, resources.GetString("tbZampar12.ToolTipTitle"));
            // 
            // tbInzenyr
            // 
            resources.ApplyResources(this.tbInzenyr, "tbInzenyr");
            this.tbInzenyr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbInzenyr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbInzenyr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbInzenyr.EmptyORFull = true;
            this.tbInzenyr.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbInzenyr.MaxLength = 32767;
            this.tbInzenyr.Multiline = false;
            this.tbInzenyr.Name = "tbInzenyr";
            this.tbInzenyr.PasswordChar = '\0';
            this.tbInzenyr.PovinnePole = false;
            this.tbInzenyr.ReadOnly = true;
            this.tbInzenyr.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbInzenyr, ((bool)(resources.GetObject("tbInzenyr.ShowHelp"))));
            this.tbInzenyr.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbInzenyr.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbInzenyr, resources.GetString("tbInzenyr.ToolTipTitle"));
            // 
            // tbYamestnanecTorlador
            // 
            resources.ApplyResources(this.tbYamestnanecTorlador, "tbYamestnanecTorlador");
            this.tbYamestnanecTorlador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbYamestnanecTorlador.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbYamestnanecTorlador.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbYamestnanecTorlador.EmptyORFull = true;
            this.tbYamestnanecTorlador.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbYamestnanecTorlador.MaxLength = 32767;
            this.tbYamestnanecTorlador.Multiline = false;
            this.tbYamestnanecTorlador.Name = "tbYamestnanecTorlador";
            this.tbYamestnanecTorlador.PasswordChar = '\0';
            this.tbYamestnanecTorlador.PovinnePole = false;
            this.tbYamestnanecTorlador.ReadOnly = true;
            this.tbYamestnanecTorlador.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbYamestnanecTorlador, ((bool)(resources.GetObject("tbYamestnanecTorlador.ShowHelp"))));
            this.tbYamestnanecTorlador.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbYamestnanecTorlador.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbYamestnanecTorlador, resources.GetString("tbYamestnanecTorlador.ToolTipTitle"));
            // 
            // tbSpravce
            // 
            this.tbSpravce.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSpravce.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSpravce.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbSpravce.EmptyORFull = true;
            resources.ApplyResources(this.tbSpravce, "tbSpravce");
            this.tbSpravce.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSpravce.MaxLength = 32767;
            this.tbSpravce.Multiline = false;
            this.tbSpravce.Name = "tbSpravce";
            this.tbSpravce.PasswordChar = '\0';
            this.tbSpravce.PovinnePole = false;
            this.tbSpravce.ReadOnly = true;
            this.tbSpravce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSpravce, ((bool)(resources.GetObject("tbSpravce.ShowHelp"))));
            this.tbSpravce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSpravce.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbSpravce, resources.GetString("tbSpravce.ToolTipTitle"));
            // 
            // tbDozor
            // 
            this.tbDozor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDozor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDozor.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbDozor.EmptyORFull = true;
            resources.ApplyResources(this.tbDozor, "tbDozor");
            this.tbDozor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDozor.MaxLength = 32767;
            this.tbDozor.Multiline = false;
            this.tbDozor.Name = "tbDozor";
            this.tbDozor.PasswordChar = '\0';
            this.tbDozor.PovinnePole = false;
            this.tbDozor.ReadOnly = true;
            this.tbDozor.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbDozor, ((bool)(resources.GetObject("tbDozor.ShowHelp"))));
            this.tbDozor.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDozor.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbDozor, resources.GetString("tbDozor.ToolTipTitle"));
            // 
            // tbProjektant
            // 
            this.tbProjektant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbProjektant.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbProjektant.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbProjektant.EmptyORFull = true;
            resources.ApplyResources(this.tbProjektant, "tbProjektant");
            this.tbProjektant.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbProjektant.MaxLength = 32767;
            this.tbProjektant.Multiline = false;
            this.tbProjektant.Name = "tbProjektant";
            this.tbProjektant.PasswordChar = '\0';
            this.tbProjektant.PovinnePole = false;
            this.tbProjektant.ReadOnly = true;
            this.tbProjektant.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbProjektant, ((bool)(resources.GetObject("tbProjektant.ShowHelp"))));
            this.tbProjektant.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbProjektant.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbProjektant, resources.GetString("tbProjektant.ToolTipTitle"));
            // 
            // tbDodavatel
            // 
            this.tbDodavatel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDodavatel.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbDodavatel.EmptyORFull = true;
            resources.ApplyResources(this.tbDodavatel, "tbDodavatel");
            this.tbDodavatel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDodavatel.MaxLength = 32767;
            this.tbDodavatel.Multiline = false;
            this.tbDodavatel.Name = "tbDodavatel";
            this.tbDodavatel.PasswordChar = '\0';
            this.tbDodavatel.PovinnePole = false;
            this.tbDodavatel.ReadOnly = true;
            this.tbDodavatel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbDodavatel, ((bool)(resources.GetObject("tbDodavatel.ShowHelp"))));
            this.tbDodavatel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDodavatel.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbDodavatel, resources.GetString("tbDodavatel.ToolTipTitle"));
            // 
            // tpTELDAREL
            // 
            this.tpTELDAREL.Controls.Add(this.panel1);
            resources.ApplyResources(this.tpTELDAREL, "tpTELDAREL");
            this.tpTELDAREL.Name = "tpTELDAREL";
            this.helpProvider.SetShowHelp(this.tpTELDAREL, ((bool)(resources.GetObject("tpTELDAREL.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tpTELDAREL, resources.GetString("tpTELDAREL.ToolTipTitle"));
            this.tpTELDAREL.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.asPanelStavebniPovoleni, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.asPanelSpodni, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.ToolTipTitle"));
            // 
            // asPanelStavebniPovoleni
            // 
            this.asPanelStavebniPovoleni.Akce = false;
            this.asPanelStavebniPovoleni.AutoCollapseDelay = -1;
            this.asPanelStavebniPovoleni.BackColor = System.Drawing.Color.White;
            this.asPanelStavebniPovoleni.Controls.Add(this.dtpSPdatum);
            this.asPanelStavebniPovoleni.Controls.Add(this.tbSPcislo);
            this.asPanelStavebniPovoleni.Controls.Add(this.cbDatumSP);
            this.asPanelStavebniPovoleni.Controls.Add(this.cbCisloSP);
            resources.ApplyResources(this.asPanelStavebniPovoleni, "asPanelStavebniPovoleni");
            this.asPanelStavebniPovoleni.EnableHeaderMenu = false;
            this.asPanelStavebniPovoleni.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelStavebniPovoleni.Expanded = true;
            this.asPanelStavebniPovoleni.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelStavebniPovoleni.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelStavebniPovoleni.HeaderHeight = 24;
            this.asPanelStavebniPovoleni.HeaderIconNormal = null;
            this.asPanelStavebniPovoleni.HeaderIconOver = null;
            this.asPanelStavebniPovoleni.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelStavebniPovoleni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelStavebniPovoleni.ManageControls = false;
            this.asPanelStavebniPovoleni.Moveable = false;
            this.asPanelStavebniPovoleni.Name = "asPanelStavebniPovoleni";
            this.asPanelStavebniPovoleni.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelStavebniPovoleni, ((bool)(resources.GetObject("asPanelStavebniPovoleni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelStavebniPovoleni, resources.GetString("asPanelStavebniPovoleni.ToolTipTitle"));
            // 
            // dtpSPdatum
            // 
            this.dtpSPdatum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpSPdatum.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpSPdatum.Checked = true;
            this.dtpSPdatum.CustomFormat = "d.M.yyyy";
            resources.ApplyResources(this.dtpSPdatum, "dtpSPdatum");
            this.dtpSPdatum.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSPdatum.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpSPdatum.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpSPdatum.Name = "dtpSPdatum";
            this.dtpSPdatum.NullValue = " ";
            this.dtpSPdatum.PovinnePole = false;
            this.dtpSPdatum.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpSPdatum, ((bool)(resources.GetObject("dtpSPdatum.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtpSPdatum, resources.GetString("dtpSPdatum.ToolTipTitle"));
            this.dtpSPdatum.Value = new System.DateTime(2014, 10, 10, 9, 12, 48, 928);
            // 
            // tbSPcislo
            // 
            this.tbSPcislo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSPcislo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbSPcislo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbSPcislo.EmptyORFull = true;
            resources.ApplyResources(this.tbSPcislo, "tbSPcislo");
            this.tbSPcislo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbSPcislo.MaxLength = 50;
            this.tbSPcislo.Multiline = false;
            this.tbSPcislo.Name = "tbSPcislo";
            this.tbSPcislo.PasswordChar = '\0';
            this.tbSPcislo.PovinnePole = false;
            this.tbSPcislo.ReadOnly = false;
            this.tbSPcislo.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSPcislo, ((bool)(resources.GetObject("tbSPcislo.ShowHelp"))));
            this.tbSPcislo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSPcislo.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbSPcislo, resources.GetString("tbSPcislo.ToolTipTitle"));
            // 
            // cbDatumSP
            // 
            resources.ApplyResources(this.cbDatumSP, "cbDatumSP");
            this.cbDatumSP.Name = "cbDatumSP";
            this.helpProvider.SetShowHelp(this.cbDatumSP, ((bool)(resources.GetObject("cbDatumSP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbDatumSP, resources.GetString("cbDatumSP.ToolTipTitle"));
            this.cbDatumSP.UseVisualStyleBackColor = true;
            this.cbDatumSP.CheckedChanged += new System.EventHandler(this.cbDatumSP_CheckedChanged);
            // 
            // cbCisloSP
            // 
            resources.ApplyResources(this.cbCisloSP, "cbCisloSP");
            this.cbCisloSP.Name = "cbCisloSP";
            this.helpProvider.SetShowHelp(this.cbCisloSP, ((bool)(resources.GetObject("cbCisloSP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbCisloSP, resources.GetString("cbCisloSP.ToolTipTitle"));
            this.cbCisloSP.UseVisualStyleBackColor = true;
            this.cbCisloSP.CheckedChanged += new System.EventHandler(this.cbCisloSP_CheckedChanged);
            // 
            // asPanelSpodni
            // 
            this.asPanelSpodni.Akce = false;
            this.asPanelSpodni.AutoCollapseDelay = -1;
            this.asPanelSpodni.BackColor = System.Drawing.Color.White;
            this.asPanelSpodni.Controls.Add(this.ucAutoLookSpravca);
            this.asPanelSpodni.Controls.Add(this.ucAutoLookPrvky);
            this.asPanelSpodni.Controls.Add(this.tbPopis);
            this.asPanelSpodni.Controls.Add(this.chbPopis);
            this.asPanelSpodni.Controls.Add(this.aspEdbCTypObjektu);
            this.asPanelSpodni.Controls.Add(this.aspeDbCKomponent);
            this.asPanelSpodni.Controls.Add(this.chBTypObjektu);
            this.asPanelSpodni.Controls.Add(this.chBKomponent);
            this.asPanelSpodni.Controls.Add(this.chBSpravca);
            this.asPanelSpodni.Controls.Add(this.cbVyv_inv);
            this.asPanelSpodni.Controls.Add(this.tbKomentar);
            this.asPanelSpodni.Controls.Add(this.cbKomentar);
            this.asPanelSpodni.Controls.Add(this.cbSPP);
            this.asPanelSpodni.Controls.Add(this.cbDatumKolaudace);
            this.asPanelSpodni.Controls.Add(this.cbVyvolanaInvestive);
            this.asPanelSpodni.Controls.Add(this.dtpDatumKolaudace);
            resources.ApplyResources(this.asPanelSpodni, "asPanelSpodni");
            this.asPanelSpodni.EnableHeaderMenu = false;
            this.asPanelSpodni.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Normal;
            this.asPanelSpodni.Expanded = true;
            this.asPanelSpodni.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.asPanelSpodni.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelSpodni.HeaderHeight = 24;
            this.asPanelSpodni.HeaderIconNormal = null;
            this.asPanelSpodni.HeaderIconOver = null;
            this.asPanelSpodni.HomeLocation = new System.Drawing.Point(16, 96);
            this.asPanelSpodni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Border;
            this.asPanelSpodni.ManageControls = false;
            this.asPanelSpodni.Moveable = false;
            this.asPanelSpodni.Name = "asPanelSpodni";
            this.asPanelSpodni.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.asPanelSpodni, ((bool)(resources.GetObject("asPanelSpodni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelSpodni, resources.GetString("asPanelSpodni.ToolTipTitle"));
            // 
            // ucAutoLookSpravca
            // 
            this.ucAutoLookSpravca.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSpravca.ExpressionFilter = null;
            this.ucAutoLookSpravca.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookSpravca, "ucAutoLookSpravca");
            this.ucAutoLookSpravca.Name = "ucAutoLookSpravca";
            this.ucAutoLookSpravca.ReadOnly = true;
            this.ucAutoLookSpravca.SecondTextBoxVisible = true;
            this.ucAutoLookSpravca.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSpravca, ((bool)(resources.GetObject("ucAutoLookSpravca.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSpravca, resources.GetString("ucAutoLookSpravca.ToolTipTitle"));
            this.ucAutoLookSpravca.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            this.ucAutoLookSpravca.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSpravca_OnThreeDotButtonClick);
            // 
            // ucAutoLookPrvky
            // 
            this.ucAutoLookPrvky.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookPrvky.ExpressionFilter = null;
            this.ucAutoLookPrvky.FirstBoxWidth = 100;
            resources.ApplyResources(this.ucAutoLookPrvky, "ucAutoLookPrvky");
            this.ucAutoLookPrvky.Name = "ucAutoLookPrvky";
            this.ucAutoLookPrvky.ReadOnly = true;
            this.ucAutoLookPrvky.SecondTextBoxVisible = true;
            this.ucAutoLookPrvky.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookPrvky, ((bool)(resources.GetObject("ucAutoLookPrvky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookPrvky, resources.GetString("ucAutoLookPrvky.ToolTipTitle"));
            this.ucAutoLookPrvky.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            this.ucAutoLookPrvky.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookPrvky_OnThreeDotButtonClick);
            // 
            // tbPopis
            // 
            this.tbPopis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPopis.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPopis.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbPopis.EmptyORFull = true;
            resources.ApplyResources(this.tbPopis, "tbPopis");
            this.tbPopis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbPopis.MaxLength = 32767;
            this.tbPopis.Multiline = true;
            this.tbPopis.Name = "tbPopis";
            this.tbPopis.PasswordChar = '\0';
            this.tbPopis.PovinnePole = false;
            this.tbPopis.ReadOnly = false;
            this.tbPopis.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbPopis, ((bool)(resources.GetObject("tbPopis.ShowHelp"))));
            this.tbPopis.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbPopis.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbPopis, resources.GetString("tbPopis.ToolTipTitle"));
            // 
            // chbPopis
            // 
            resources.ApplyResources(this.chbPopis, "chbPopis");
            this.chbPopis.Name = "chbPopis";
            this.helpProvider.SetShowHelp(this.chbPopis, ((bool)(resources.GetObject("chbPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPopis, resources.GetString("chbPopis.ToolTipTitle"));
            this.chbPopis.UseVisualStyleBackColor = true;
            this.chbPopis.CheckedChanged += new System.EventHandler(this.chbPopis_CheckedChanged);
            // 
            // aspEdbCTypObjektu
            // 
            this.aspEdbCTypObjektu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspEdbCTypObjektu, "aspEdbCTypObjektu");
            this.aspEdbCTypObjektu.Name = "aspEdbCTypObjektu";
            this.helpProvider.SetShowHelp(this.aspEdbCTypObjektu, ((bool)(resources.GetObject("aspEdbCTypObjektu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspEdbCTypObjektu, resources.GetString("aspEdbCTypObjektu.ToolTipTitle"));
            // 
            // aspeDbCKomponent
            // 
            this.aspeDbCKomponent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspeDbCKomponent, "aspeDbCKomponent");
            this.aspeDbCKomponent.Name = "aspeDbCKomponent";
            this.helpProvider.SetShowHelp(this.aspeDbCKomponent, ((bool)(resources.GetObject("aspeDbCKomponent.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDbCKomponent, resources.GetString("aspeDbCKomponent.ToolTipTitle"));
            // 
            // chBTypObjektu
            // 
            resources.ApplyResources(this.chBTypObjektu, "chBTypObjektu");
            this.chBTypObjektu.Name = "chBTypObjektu";
            this.helpProvider.SetShowHelp(this.chBTypObjektu, ((bool)(resources.GetObject("chBTypObjektu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBTypObjektu, resources.GetString("chBTypObjektu.ToolTipTitle"));
            this.chBTypObjektu.UseVisualStyleBackColor = true;
            this.chBTypObjektu.CheckedChanged += new System.EventHandler(this.chBTypObjektu_CheckedChanged);
            // 
            // chBKomponent
            // 
            resources.ApplyResources(this.chBKomponent, "chBKomponent");
            this.chBKomponent.Name = "chBKomponent";
            this.helpProvider.SetShowHelp(this.chBKomponent, ((bool)(resources.GetObject("chBKomponent.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBKomponent, resources.GetString("chBKomponent.ToolTipTitle"));
            this.chBKomponent.UseVisualStyleBackColor = true;
            this.chBKomponent.CheckedChanged += new System.EventHandler(this.chBKomponent_CheckedChanged);
            // 
            // chBSpravca
            // 
            resources.ApplyResources(this.chBSpravca, "chBSpravca");
            this.chBSpravca.Name = "chBSpravca";
            this.helpProvider.SetShowHelp(this.chBSpravca, ((bool)(resources.GetObject("chBSpravca.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBSpravca, resources.GetString("chBSpravca.ToolTipTitle"));
            this.chBSpravca.UseVisualStyleBackColor = true;
            this.chBSpravca.CheckedChanged += new System.EventHandler(this.chBSpravca_CheckedChanged);
            // 
            // cbVyv_inv
            // 
            resources.ApplyResources(this.cbVyv_inv, "cbVyv_inv");
            this.cbVyv_inv.Name = "cbVyv_inv";
            this.helpProvider.SetShowHelp(this.cbVyv_inv, ((bool)(resources.GetObject("cbVyv_inv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbVyv_inv, resources.GetString("cbVyv_inv.ToolTipTitle"));
            this.cbVyv_inv.UseVisualStyleBackColor = true;
            // 
            // tbKomentar
            // 
            this.tbKomentar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbKomentar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbKomentar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbKomentar.EmptyORFull = true;
            resources.ApplyResources(this.tbKomentar, "tbKomentar");
            this.tbKomentar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbKomentar.MaxLength = 32767;
            this.tbKomentar.Multiline = true;
            this.tbKomentar.Name = "tbKomentar";
            this.tbKomentar.PasswordChar = '\0';
            this.tbKomentar.PovinnePole = false;
            this.tbKomentar.ReadOnly = false;
            this.tbKomentar.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbKomentar, ((bool)(resources.GetObject("tbKomentar.ShowHelp"))));
            this.tbKomentar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbKomentar.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbKomentar, resources.GetString("tbKomentar.ToolTipTitle"));
            // 
            // cbKomentar
            // 
            resources.ApplyResources(this.cbKomentar, "cbKomentar");
            this.cbKomentar.Name = "cbKomentar";
            this.helpProvider.SetShowHelp(this.cbKomentar, ((bool)(resources.GetObject("cbKomentar.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbKomentar, resources.GetString("cbKomentar.ToolTipTitle"));
            this.cbKomentar.UseVisualStyleBackColor = true;
            this.cbKomentar.CheckedChanged += new System.EventHandler(this.cbKomentar_CheckedChanged);
            // 
            // cbSPP
            // 
            resources.ApplyResources(this.cbSPP, "cbSPP");
            this.cbSPP.Name = "cbSPP";
            this.helpProvider.SetShowHelp(this.cbSPP, ((bool)(resources.GetObject("cbSPP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbSPP, resources.GetString("cbSPP.ToolTipTitle"));
            this.cbSPP.UseVisualStyleBackColor = true;
            this.cbSPP.CheckedChanged += new System.EventHandler(this.cbSPP_CheckedChanged);
            // 
            // cbDatumKolaudace
            // 
            resources.ApplyResources(this.cbDatumKolaudace, "cbDatumKolaudace");
            this.cbDatumKolaudace.Name = "cbDatumKolaudace";
            this.helpProvider.SetShowHelp(this.cbDatumKolaudace, ((bool)(resources.GetObject("cbDatumKolaudace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbDatumKolaudace, resources.GetString("cbDatumKolaudace.ToolTipTitle"));
            this.cbDatumKolaudace.UseVisualStyleBackColor = true;
            this.cbDatumKolaudace.CheckedChanged += new System.EventHandler(this.cbDatumKolaudace_CheckedChanged);
            // 
            // cbVyvolanaInvestive
            // 
            resources.ApplyResources(this.cbVyvolanaInvestive, "cbVyvolanaInvestive");
            this.cbVyvolanaInvestive.Name = "cbVyvolanaInvestive";
            this.helpProvider.SetShowHelp(this.cbVyvolanaInvestive, ((bool)(resources.GetObject("cbVyvolanaInvestive.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbVyvolanaInvestive, resources.GetString("cbVyvolanaInvestive.ToolTipTitle"));
            this.cbVyvolanaInvestive.UseVisualStyleBackColor = true;
            this.cbVyvolanaInvestive.CheckedChanged += new System.EventHandler(this.cbVyvolanaInvestive_CheckedChanged);
            // 
            // dtpDatumKolaudace
            // 
            this.dtpDatumKolaudace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumKolaudace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDatumKolaudace.Checked = true;
            this.dtpDatumKolaudace.CustomFormat = "d.M.yyyy";
            resources.ApplyResources(this.dtpDatumKolaudace, "dtpDatumKolaudace");
            this.dtpDatumKolaudace.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDatumKolaudace.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDatumKolaudace.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDatumKolaudace.Name = "dtpDatumKolaudace";
            this.dtpDatumKolaudace.NullValue = " ";
            this.dtpDatumKolaudace.PovinnePole = false;
            this.dtpDatumKolaudace.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpDatumKolaudace, ((bool)(resources.GetObject("dtpDatumKolaudace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtpDatumKolaudace, resources.GetString("dtpDatumKolaudace.ToolTipTitle"));
            this.dtpDatumKolaudace.Value = new System.DateTime(2014, 10, 10, 9, 26, 5, 805);
            // 
            // tPZatrideni
            // 
            this.tPZatrideni.Controls.Add(this.chBBoxZatrideni);
            resources.ApplyResources(this.tPZatrideni, "tPZatrideni");
            this.tPZatrideni.Name = "tPZatrideni";
            this.helpProvider.SetShowHelp(this.tPZatrideni, ((bool)(resources.GetObject("tPZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tPZatrideni, resources.GetString("tPZatrideni.ToolTipTitle"));
            // 
            // chBBoxZatrideni
            // 
            resources.ApplyResources(this.chBBoxZatrideni, "chBBoxZatrideni");
            this.chBBoxZatrideni.Name = "chBBoxZatrideni";
            this.helpProvider.SetShowHelp(this.chBBoxZatrideni, ((bool)(resources.GetObject("chBBoxZatrideni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBBoxZatrideni, resources.GetString("chBBoxZatrideni.ToolTipTitle"));
            this.chBBoxZatrideni.UseVisualStyleBackColor = true;
            this.chBBoxZatrideni.CheckedChanged += new System.EventHandler(this.chBBoxZatrideni_CheckedChanged);
            // 
            // HromadnaZmenaObjektu
            // 
            this.CancelButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HromadnaZmenaObjektu";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageRozp.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownZatrideni.ResumeLayout(false);
            this.dropDownZatrideni.PerformLayout();
            this.asPanelPartner.ResumeLayout(false);
            this.asPanelPartner.PerformLayout();
            this.asPanelTvorbaPozastavek.ResumeLayout(false);
            this.asPanelTvorbaPozastavek.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPozastMez)).EndInit();
            this.asPanelCeny.ResumeLayout(false);
            this.asPanelCeny.PerformLayout();
            this.asPanelNabidkaZadani.ResumeLayout(false);
            this.asPanelNabidkaZadani.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).EndInit();
            this.tabPageCerp.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ExPanelMereni.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.asPanelZP.ResumeLayout(false);
            this.asPanelZP.PerformLayout();
            this.asPanelPolozkyCerp.ResumeLayout(false);
            this.asPanelPolozkyCerp.PerformLayout();
            this.asPanelTretiPodpisy.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.asPanelZBV.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tpTELDAREL.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.asPanelStavebniPovoleni.ResumeLayout(false);
            this.asPanelStavebniPovoleni.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSPdatum)).EndInit();
            this.asPanelSpodni.ResumeLayout(false);
            this.asPanelSpodni.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDatumKolaudace)).EndInit();
            this.tPZatrideni.ResumeLayout(false);
            this.tPZatrideni.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
