namespace AspeClient.MR.dodatky
{
    partial class DodatkyTabsUdaje
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DodatkyTabsUdaje));
            this.labelTyp = new System.Windows.Forms.Label();
            this.comboBoxTyp = new System.Windows.Forms.ComboBox();
            this.labelDodatek = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.dropDownZmenaStav = new System.Windows.Forms.Panel();
            this.rbDodatek = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZmenovyList = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.textBoxPopis = new System.Windows.Forms.TextBox();
            this.chbCerpanoZRezervy = new System.Windows.Forms.CheckBox();
            this.btSmazatSchvaleni = new System.Windows.Forms.Button();
            this.labelPopis = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tbStavDatumD = new System.Windows.Forms.TextBox();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.dropDownPanel2 = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.c1TextBox2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.c1TextBox3 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelkc = new System.Windows.Forms.Label();
            this.butHistorieSchval = new System.Windows.Forms.Button();
            this.bZmenaStavuD = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.labelVypracoval = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.tbStavD = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.ucAutoLookUp_Vypracoval = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lDatumschvaleni = new System.Windows.Forms.Label();
            this.labelDatum = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.aspeExpander1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel21 = new System.Windows.Forms.Panel();
            this.c1FGRMS_Realizace = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.panelJazyk = new System.Windows.Forms.Panel();
            this.labelJazyk = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.panelZmeny = new System.Windows.Forms.Panel();
            this.dropDownDodatekZmena = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel24 = new System.Windows.Forms.Panel();
            this.radioButtonZmenList = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonDodatek = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbCisZmen = new System.Windows.Forms.ComboBox();
            this.panel20 = new System.Windows.Forms.Panel();
            this.btnSchvaleniPolozekSProzCenou = new System.Windows.Forms.Button();
            this.panel18 = new System.Windows.Forms.Panel();
            this.dropDownPanel4 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tbZhotovitelPriloha7 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbZhotovitelP7 = new System.Windows.Forms.Label();
            this.lDatumPredbeznehoSouhlasu = new System.Windows.Forms.Label();
            this.dtpPredbeznySouhlas = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.lIniciatorZmeny = new System.Windows.Forms.Label();
            this.atbIniciatorZmeny = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lPredbeznySouhlas = new System.Windows.Forms.Label();
            this.atbPredbeznySouhlas = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aTBFunkceZamest = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lZamZBV = new System.Windows.Forms.Label();
            this.tbZampar12 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbSupervize = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbInzenyr = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbYamestnanecTorlador = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbSpravce = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbDozor = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbProjektant = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbDodavatel = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.LZam12 = new System.Windows.Forms.Label();
            this.lSupervize = new System.Windows.Forms.Label();
            this.cbFunkceZamest = new System.Windows.Forms.Label();
            this.LzamTORLADOR = new System.Windows.Forms.Label();
            this.lSpravce = new System.Windows.Forms.Label();
            this.lDoZor = new System.Windows.Forms.Label();
            this.lProjektant = new System.Windows.Forms.Label();
            this.lDodavatel = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.chBZaverecneZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxUzavren = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.aspeDescriptionDDP2 = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.dropDownPanel3 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.c1ExTextBox5 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.c1ExTextBox3 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1ExTextBox4 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.labelMena = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.c1TextBox6 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.c1TextBox5 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1TextBox4 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.c1ExTextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.c1ExTextBox2 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panel13 = new System.Windows.Forms.Panel();
            this.textBoxNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.panel11 = new System.Windows.Forms.Panel();
            this.textBoxZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.dateTimePickerDatumVypracovani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dtPDatumSChvaleni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panelJazykText = new System.Windows.Forms.Panel();
            this.textJazyk = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.aEPopisSkupZBV = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.cBPopisSkupZBV = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel12.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.panel8.SuspendLayout();
            this.dropDownZmenaStav.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.dropDownPanel2.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox2)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox3)).BeginInit();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel19.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.aspeExpander1.SuspendLayout();
            this.panel21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FGRMS_Realizace)).BeginInit();
            this.panelJazyk.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panelZmeny.SuspendLayout();
            this.dropDownDodatekZmena.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel18.SuspendLayout();
            this.dropDownPanel4.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpPredbeznySouhlas)).BeginInit();
            this.panel16.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel14.SuspendLayout();
            this.dropDownPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox2)).BeginInit();
            this.panel13.SuspendLayout();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPDatumSChvaleni)).BeginInit();
            this.panel10.SuspendLayout();
            this.panelJazykText.SuspendLayout();
            this.aEPopisSkupZBV.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // labelTyp
            // 
            resources.ApplyResources(this.labelTyp, "labelTyp");
            this.labelTyp.Name = "labelTyp";
            this.helpProvider.SetShowHelp(this.labelTyp, ((bool)(resources.GetObject("labelTyp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelTyp, resources.GetString("labelTyp.ToolTipTitle"));
            // 
            // comboBoxTyp
            // 
            this.comboBoxTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxTyp, "comboBoxTyp");
            this.comboBoxTyp.Items.AddRange(new object[] {
            resources.GetString("comboBoxTyp.Items"),
            resources.GetString("comboBoxTyp.Items1"),
            resources.GetString("comboBoxTyp.Items2")});
            this.comboBoxTyp.Name = "comboBoxTyp";
            this.helpProvider.SetShowHelp(this.comboBoxTyp, ((bool)(resources.GetObject("comboBoxTyp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxTyp, resources.GetString("comboBoxTyp.ToolTipTitle"));
            this.comboBoxTyp.SelectedIndexChanged += new System.EventHandler(this.comboBoxTyp_SelectedIndexChanged);
            this.comboBoxTyp.SelectionChangeCommitted += new System.EventHandler(this.comboBoxTyp_SelectionChangeCommitted);
            // 
            // labelDodatek
            // 
            resources.ApplyResources(this.labelDodatek, "labelDodatek");
            this.labelDodatek.Name = "labelDodatek";
            this.helpProvider.SetShowHelp(this.labelDodatek, ((bool)(resources.GetObject("labelDodatek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDodatek, resources.GetString("labelDodatek.ToolTipTitle"));
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.dropDownPanel1);
            this.panel12.Controls.Add(this.dropDownPanel2);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            this.helpProvider.SetShowHelp(this.panel12, ((bool)(resources.GetObject("panel12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel12, resources.GetString("panel12.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.Akce = false;
            this.dropDownPanel1.AutoCollapseDelay = -1;
            this.dropDownPanel1.BackColor = System.Drawing.Color.White;
            this.dropDownPanel1.Controls.Add(this.panel8);
            this.dropDownPanel1.EnableHeaderMenu = true;
            this.dropDownPanel1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.SLOW;
            this.dropDownPanel1.Expanded = true;
            this.dropDownPanel1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel1.HeaderHeight = 24;
            this.dropDownPanel1.HeaderIconNormal = null;
            this.dropDownPanel1.HeaderIconOver = null;
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.HomeLocation = new System.Drawing.Point(100, 21);
            this.dropDownPanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownPanel1.ManageControls = false;
            this.dropDownPanel1.Moveable = false;
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.dropDownPanel1.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.Controls.Add(this.dropDownZmenaStav);
            this.panel8.Controls.Add(this.textBoxPopis);
            this.panel8.Controls.Add(this.chbCerpanoZRezervy);
            this.panel8.Controls.Add(this.btSmazatSchvaleni);
            this.panel8.Controls.Add(this.labelPopis);
            this.panel8.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.helpProvider.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // dropDownZmenaStav
            // 
            this.dropDownZmenaStav.Controls.Add(this.rbDodatek);
            this.dropDownZmenaStav.Controls.Add(this.rbZmenovyList);
            resources.ApplyResources(this.dropDownZmenaStav, "dropDownZmenaStav");
            this.dropDownZmenaStav.Name = "dropDownZmenaStav";
            this.helpProvider.SetShowHelp(this.dropDownZmenaStav, ((bool)(resources.GetObject("dropDownZmenaStav.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownZmenaStav, resources.GetString("dropDownZmenaStav.ToolTipTitle"));
            // 
            // rbDodatek
            // 
            resources.ApplyResources(this.rbDodatek, "rbDodatek");
            this.rbDodatek.BackColor = System.Drawing.Color.White;
            this.rbDodatek.Name = "rbDodatek";
            this.helpProvider.SetShowHelp(this.rbDodatek, ((bool)(resources.GetObject("rbDodatek.ShowHelp"))));
            this.rbDodatek.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbDodatek, resources.GetString("rbDodatek.ToolTipTitle"));
            this.rbDodatek.UseVisualStyleBackColor = false;
            this.rbDodatek.CheckedChanged += new System.EventHandler(this.rbDodatek_CheckedChanged);
            // 
            // rbZmenovyList
            // 
            resources.ApplyResources(this.rbZmenovyList, "rbZmenovyList");
            this.rbZmenovyList.BackColor = System.Drawing.Color.White;
            this.rbZmenovyList.Name = "rbZmenovyList";
            this.helpProvider.SetShowHelp(this.rbZmenovyList, ((bool)(resources.GetObject("rbZmenovyList.ShowHelp"))));
            this.rbZmenovyList.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbZmenovyList, resources.GetString("rbZmenovyList.ToolTipTitle"));
            this.rbZmenovyList.UseVisualStyleBackColor = false;
            // 
            // textBoxPopis
            // 
            resources.ApplyResources(this.textBoxPopis, "textBoxPopis");
            this.textBoxPopis.Name = "textBoxPopis";
            this.helpProvider.SetShowHelp(this.textBoxPopis, ((bool)(resources.GetObject("textBoxPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxPopis, resources.GetString("textBoxPopis.ToolTipTitle"));
            // 
            // chbCerpanoZRezervy
            // 
            resources.ApplyResources(this.chbCerpanoZRezervy, "chbCerpanoZRezervy");
            this.chbCerpanoZRezervy.Name = "chbCerpanoZRezervy";
            this.helpProvider.SetShowHelp(this.chbCerpanoZRezervy, ((bool)(resources.GetObject("chbCerpanoZRezervy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbCerpanoZRezervy, resources.GetString("chbCerpanoZRezervy.ToolTipTitle"));
            this.chbCerpanoZRezervy.UseVisualStyleBackColor = true;
            // 
            // btSmazatSchvaleni
            // 
            this.btSmazatSchvaleni.FlatAppearance.BorderSize = 0;
            this.btSmazatSchvaleni.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btSmazatSchvaleni.Image = global::AspeClient.Rozpocet.Properties.Resources.Delete1;
            resources.ApplyResources(this.btSmazatSchvaleni, "btSmazatSchvaleni");
            this.btSmazatSchvaleni.Name = "btSmazatSchvaleni";
            this.helpProvider.SetShowHelp(this.btSmazatSchvaleni, ((bool)(resources.GetObject("btSmazatSchvaleni.ShowHelp"))));
            this.toolTip.SetToolTip(this.btSmazatSchvaleni, resources.GetString("btSmazatSchvaleni.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btSmazatSchvaleni, resources.GetString("btSmazatSchvaleni.ToolTipTitle"));
            this.btSmazatSchvaleni.UseVisualStyleBackColor = false;
            this.btSmazatSchvaleni.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelPopis
            // 
            resources.ApplyResources(this.labelPopis, "labelPopis");
            this.labelPopis.Name = "labelPopis";
            this.helpProvider.SetShowHelp(this.labelPopis, ((bool)(resources.GetObject("labelPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelPopis, resources.GetString("labelPopis.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.tbStavDatumD);
            this.groupBox1.Controls.Add(this.radioButton2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.BackColor = System.Drawing.Color.White;
            this.radioButton1.Name = "radioButton1";
            this.helpProvider.SetShowHelp(this.radioButton1, ((bool)(resources.GetObject("radioButton1.ShowHelp"))));
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            this.radioButton1.UseVisualStyleBackColor = false;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // tbStavDatumD
            // 
            resources.ApplyResources(this.tbStavDatumD, "tbStavDatumD");
            this.tbStavDatumD.Name = "tbStavDatumD";
            this.tbStavDatumD.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.tbStavDatumD, ((bool)(resources.GetObject("tbStavDatumD.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tbStavDatumD, resources.GetString("tbStavDatumD.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.BackColor = System.Drawing.Color.White;
            this.radioButton2.Name = "radioButton2";
            this.helpProvider.SetShowHelp(this.radioButton2, ((bool)(resources.GetObject("radioButton2.ShowHelp"))));
            this.radioButton2.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            this.radioButton2.UseVisualStyleBackColor = false;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // dropDownPanel2
            // 
            this.dropDownPanel2.Akce = false;
            this.dropDownPanel2.AutoCollapseDelay = -1;
            this.dropDownPanel2.BackColor = System.Drawing.Color.White;
            this.dropDownPanel2.Controls.Add(this.panel9);
            this.dropDownPanel2.EnableHeaderMenu = true;
            this.dropDownPanel2.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.SLOW;
            this.dropDownPanel2.Expanded = true;
            this.dropDownPanel2.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPanel2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPanel2.HeaderHeight = 24;
            this.dropDownPanel2.HeaderIconNormal = null;
            this.dropDownPanel2.HeaderIconOver = null;
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.HomeLocation = new System.Drawing.Point(0, 0);
            this.dropDownPanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownPanel2.ManageControls = false;
            this.dropDownPanel2.Moveable = false;
            this.dropDownPanel2.Name = "dropDownPanel2";
            this.dropDownPanel2.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownPanel2, ((bool)(resources.GetObject("dropDownPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel2, resources.GetString("dropDownPanel2.ToolTipTitle"));
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.Controls.Add(this.panel1);
            this.panel9.Controls.Add(this.panel2);
            this.panel9.Controls.Add(this.panel3);
            this.panel9.Controls.Add(this.panel6);
            this.panel9.Controls.Add(this.labelkc);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.c1TextBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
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
            this.c1TextBox1.DataType = typeof(decimal);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.PovinnePole = false;
            this.c1TextBox1.ReadOnly = true;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox1.WordWrap = true;
            this.c1TextBox1.ValueChanged += new System.EventHandler(this.c1TextBox2_ValueChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.c1TextBox2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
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
            this.c1TextBox2.PovinnePole = false;
            this.c1TextBox2.ReadOnly = true;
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
            this.c1TextBox2.ValueChanged += new System.EventHandler(this.c1TextBox2_ValueChanged);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.c1TextBox3);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // c1TextBox3
            // 
            this.c1TextBox3.AcceptsTab = false;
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
            resources.ApplyResources(this.c1TextBox3, "c1TextBox3");
            this.c1TextBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox3.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox3.MaxLength = 32767;
            this.c1TextBox3.Multiline = false;
            this.c1TextBox3.Name = "c1TextBox3";
            this.c1TextBox3.NullText = "";
            this.c1TextBox3.PasswordChar = '\0';
            this.c1TextBox3.PovinnePole = false;
            this.c1TextBox3.ReadOnly = true;
            this.c1TextBox3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox3, ((bool)(resources.GetObject("c1TextBox3.ShowHelp"))));
            this.c1TextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox3, resources.GetString("c1TextBox3.ToolTipTitle"));
            this.c1TextBox3.TrimEnd = true;
            this.c1TextBox3.TrimStart = false;
            this.c1TextBox3.UserCultureOverride = true;
            this.c1TextBox3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox3.WordWrap = true;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // labelkc
            // 
            resources.ApplyResources(this.labelkc, "labelkc");
            this.labelkc.Name = "labelkc";
            this.helpProvider.SetShowHelp(this.labelkc, ((bool)(resources.GetObject("labelkc.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelkc, resources.GetString("labelkc.ToolTipTitle"));
            // 
            // butHistorieSchval
            // 
            resources.ApplyResources(this.butHistorieSchval, "butHistorieSchval");
            this.butHistorieSchval.Name = "butHistorieSchval";
            this.helpProvider.SetShowHelp(this.butHistorieSchval, ((bool)(resources.GetObject("butHistorieSchval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.butHistorieSchval, resources.GetString("butHistorieSchval.ToolTipTitle"));
            this.butHistorieSchval.UseVisualStyleBackColor = true;
            this.butHistorieSchval.Click += new System.EventHandler(this.butHistorieSchval_Click);
            // 
            // bZmenaStavuD
            // 
            resources.ApplyResources(this.bZmenaStavuD, "bZmenaStavuD");
            this.bZmenaStavuD.Name = "bZmenaStavuD";
            this.helpProvider.SetShowHelp(this.bZmenaStavuD, ((bool)(resources.GetObject("bZmenaStavuD.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.bZmenaStavuD, resources.GetString("bZmenaStavuD.ToolTipTitle"));
            this.bZmenaStavuD.UseVisualStyleBackColor = true;
            this.bZmenaStavuD.Click += new System.EventHandler(this.bZmenaStavuD_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // labelVypracoval
            // 
            resources.ApplyResources(this.labelVypracoval, "labelVypracoval");
            this.labelVypracoval.Name = "labelVypracoval";
            this.helpProvider.SetShowHelp(this.labelVypracoval, ((bool)(resources.GetObject("labelVypracoval.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelVypracoval, resources.GetString("labelVypracoval.ToolTipTitle"));
            // 
            // panel19
            // 
            resources.ApplyResources(this.panel19, "panel19");
            this.panel19.Controls.Add(this.tbStavD);
            this.panel19.Controls.Add(this.butHistorieSchval);
            this.panel19.Controls.Add(this.bZmenaStavuD);
            this.panel19.Name = "panel19";
            this.helpProvider.SetShowHelp(this.panel19, ((bool)(resources.GetObject("panel19.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel19, resources.GetString("panel19.ToolTipTitle"));
            // 
            // tbStavD
            // 
            this.tbStavD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbStavD.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbStavD.BorderWidth = 1;
            this.tbStavD.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbStavD.EmptyORFull = true;
            resources.ApplyResources(this.tbStavD, "tbStavD");
            this.tbStavD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbStavD.MaxLength = 32767;
            this.tbStavD.Multiline = false;
            this.tbStavD.Name = "tbStavD";
            this.tbStavD.PovinnePole = false;
            this.tbStavD.ReadOnly = true;
            this.tbStavD.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbStavD, ((bool)(resources.GetObject("tbStavD.ShowHelp"))));
            this.tbStavD.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbStavD, resources.GetString("tbStavD.ToolTipTitle"));
            // 
            // ucAutoLookUp_Vypracoval
            // 
            this.ucAutoLookUp_Vypracoval.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Vypracoval.ExpressionFilter = "";
            this.ucAutoLookUp_Vypracoval.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookUp_Vypracoval, "ucAutoLookUp_Vypracoval");
            this.ucAutoLookUp_Vypracoval.Name = "ucAutoLookUp_Vypracoval";
            this.ucAutoLookUp_Vypracoval.ReadOnly = false;
            this.ucAutoLookUp_Vypracoval.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Vypracoval.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Vypracoval, ((bool)(resources.GetObject("ucAutoLookUp_Vypracoval.ShowHelp"))));
            this.ucAutoLookUp_Vypracoval.Tag = "";
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Vypracoval, resources.GetString("ucAutoLookUp_Vypracoval.ToolTipTitle"));
            this.ucAutoLookUp_Vypracoval.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Zamestnanec;
            this.ucAutoLookUp_Vypracoval.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUp_Investor_OnThreeDotButtonClick);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // lDatumschvaleni
            // 
            resources.ApplyResources(this.lDatumschvaleni, "lDatumschvaleni");
            this.lDatumschvaleni.Name = "lDatumschvaleni";
            this.helpProvider.SetShowHelp(this.lDatumschvaleni, ((bool)(resources.GetObject("lDatumschvaleni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDatumschvaleni, resources.GetString("lDatumschvaleni.ToolTipTitle"));
            // 
            // labelDatum
            // 
            resources.ApplyResources(this.labelDatum, "labelDatum");
            this.labelDatum.Name = "labelDatum";
            this.helpProvider.SetShowHelp(this.labelDatum, ((bool)(resources.GetObject("labelDatum.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelDatum, resources.GetString("labelDatum.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.aspeExpander1, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.panelJazyk, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel17, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel18, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.panel12, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel4, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.panel19, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.panel16, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel15, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel14, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionDDP2, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel3, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.aspeDescriptionDDP1, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.panel13, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel11, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel10, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelJazykText, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.aEPopisSkupZBV, 1, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            this.tableLayoutPanel1.Click += new System.EventHandler(this.DodatkyTabsUdaje_Click);
            // 
            // aspeExpander1
            // 
            this.aspeExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ActionIcon")));
            this.aspeExpander1.Controls.Add(this.panel21);
            resources.ApplyResources(this.aspeExpander1, "aspeExpander1");
            this.aspeExpander1.ExpandedHeight = 180;
            this.aspeExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ExpandIcon")));
            this.aspeExpander1.Name = "aspeExpander1";
            this.helpProvider.SetShowHelp(this.aspeExpander1, ((bool)(resources.GetObject("aspeExpander1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeExpander1, resources.GetString("aspeExpander1.ToolTipTitle"));
            // 
            // panel21
            // 
            this.panel21.BackColor = System.Drawing.Color.Transparent;
            this.panel21.Controls.Add(this.c1FGRMS_Realizace);
            resources.ApplyResources(this.panel21, "panel21");
            this.panel21.Name = "panel21";
            this.helpProvider.SetShowHelp(this.panel21, ((bool)(resources.GetObject("panel21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel21, resources.GetString("panel21.ToolTipTitle"));
            // 
            // c1FGRMS_Realizace
            // 
            this.c1FGRMS_Realizace._boolPiicaSupportEnabled = false;
            this.c1FGRMS_Realizace.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FGRMS_Realizace, "c1FGRMS_Realizace");
            this.c1FGRMS_Realizace.Name = "c1FGRMS_Realizace";
            this.c1FGRMS_Realizace.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.helpProvider.SetShowHelp(this.c1FGRMS_Realizace, ((bool)(resources.GetObject("c1FGRMS_Realizace.ShowHelp"))));
            this.c1FGRMS_Realizace.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FGRMS_Realizace.Styles"));
            this.toolTip.SetToolTipTitle(this.c1FGRMS_Realizace, resources.GetString("c1FGRMS_Realizace.ToolTipTitle"));
            this.c1FGRMS_Realizace.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FGRMS_Realizace_AfterDragColumn);
            this.c1FGRMS_Realizace.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FGRMS_Realizace_AfterResizeColumn);
            this.c1FGRMS_Realizace.DoubleClick += new System.EventHandler(this.c1FGRMS_Realizace_DoubleClick);
            // 
            // panelJazyk
            // 
            this.panelJazyk.Controls.Add(this.labelJazyk);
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
            // panel17
            // 
            resources.ApplyResources(this.panel17, "panel17");
            this.panel17.Controls.Add(this.panelZmeny);
            this.panel17.Controls.Add(this.panel20);
            this.panel17.Name = "panel17";
            this.helpProvider.SetShowHelp(this.panel17, ((bool)(resources.GetObject("panel17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel17, resources.GetString("panel17.ToolTipTitle"));
            // 
            // panelZmeny
            // 
            resources.ApplyResources(this.panelZmeny, "panelZmeny");
            this.panelZmeny.Controls.Add(this.dropDownDodatekZmena);
            this.panelZmeny.Name = "panelZmeny";
            this.helpProvider.SetShowHelp(this.panelZmeny, ((bool)(resources.GetObject("panelZmeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelZmeny, resources.GetString("panelZmeny.ToolTipTitle"));
            // 
            // dropDownDodatekZmena
            // 
            this.dropDownDodatekZmena.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownDodatekZmena.ActionIcon")));
            this.dropDownDodatekZmena.Controls.Add(this.panel24);
            this.dropDownDodatekZmena.ExpandedHeight = 108;
            this.dropDownDodatekZmena.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownDodatekZmena.ExpandIcon")));
            resources.ApplyResources(this.dropDownDodatekZmena, "dropDownDodatekZmena");
            this.dropDownDodatekZmena.Name = "dropDownDodatekZmena";
            this.helpProvider.SetShowHelp(this.dropDownDodatekZmena, ((bool)(resources.GetObject("dropDownDodatekZmena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownDodatekZmena, resources.GetString("dropDownDodatekZmena.ToolTipTitle"));
            // 
            // panel24
            // 
            this.panel24.BackColor = System.Drawing.Color.White;
            this.panel24.Controls.Add(this.radioButtonZmenList);
            this.panel24.Controls.Add(this.radioButtonDodatek);
            this.panel24.Controls.Add(this.cbCisZmen);
            resources.ApplyResources(this.panel24, "panel24");
            this.panel24.Name = "panel24";
            this.helpProvider.SetShowHelp(this.panel24, ((bool)(resources.GetObject("panel24.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel24, resources.GetString("panel24.ToolTipTitle"));
            // 
            // radioButtonZmenList
            // 
            resources.ApplyResources(this.radioButtonZmenList, "radioButtonZmenList");
            this.radioButtonZmenList.Name = "radioButtonZmenList";
            this.helpProvider.SetShowHelp(this.radioButtonZmenList, ((bool)(resources.GetObject("radioButtonZmenList.ShowHelp"))));
            this.radioButtonZmenList.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonZmenList, resources.GetString("radioButtonZmenList.ToolTipTitle"));
            this.radioButtonZmenList.UseVisualStyleBackColor = true;
            this.radioButtonZmenList.CheckedChanged += new System.EventHandler(this.radioButtonTypZmenyStavby_CheckedChanged);
            // 
            // radioButtonDodatek
            // 
            resources.ApplyResources(this.radioButtonDodatek, "radioButtonDodatek");
            this.radioButtonDodatek.Name = "radioButtonDodatek";
            this.helpProvider.SetShowHelp(this.radioButtonDodatek, ((bool)(resources.GetObject("radioButtonDodatek.ShowHelp"))));
            this.radioButtonDodatek.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonDodatek, resources.GetString("radioButtonDodatek.ToolTipTitle"));
            this.radioButtonDodatek.UseVisualStyleBackColor = true;
            this.radioButtonDodatek.CheckedChanged += new System.EventHandler(this.radioButtonTypZmenyStavby_CheckedChanged);
            // 
            // cbCisZmen
            // 
            this.cbCisZmen.FormattingEnabled = true;
            resources.ApplyResources(this.cbCisZmen, "cbCisZmen");
            this.cbCisZmen.Name = "cbCisZmen";
            this.helpProvider.SetShowHelp(this.cbCisZmen, ((bool)(resources.GetObject("cbCisZmen.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbCisZmen, resources.GetString("cbCisZmen.ToolTipTitle"));
            this.cbCisZmen.SelectedIndexChanged += new System.EventHandler(this.cbCisZmen_SelectedIndexChanged);
            // 
            // panel20
            // 
            resources.ApplyResources(this.panel20, "panel20");
            this.panel20.Controls.Add(this.btnSchvaleniPolozekSProzCenou);
            this.panel20.Name = "panel20";
            this.helpProvider.SetShowHelp(this.panel20, ((bool)(resources.GetObject("panel20.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel20, resources.GetString("panel20.ToolTipTitle"));
            // 
            // btnSchvaleniPolozekSProzCenou
            // 
            resources.ApplyResources(this.btnSchvaleniPolozekSProzCenou, "btnSchvaleniPolozekSProzCenou");
            this.btnSchvaleniPolozekSProzCenou.Name = "btnSchvaleniPolozekSProzCenou";
            this.helpProvider.SetShowHelp(this.btnSchvaleniPolozekSProzCenou, ((bool)(resources.GetObject("btnSchvaleniPolozekSProzCenou.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnSchvaleniPolozekSProzCenou, resources.GetString("btnSchvaleniPolozekSProzCenou.ToolTipTitle"));
            this.btnSchvaleniPolozekSProzCenou.UseVisualStyleBackColor = true;
            this.btnSchvaleniPolozekSProzCenou.Click += new System.EventHandler(this.btnSchvaleniPolozekSProzCenou_Click);
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.label13);
            resources.ApplyResources(this.panel18, "panel18");
            this.panel18.Name = "panel18";
            this.helpProvider.SetShowHelp(this.panel18, ((bool)(resources.GetObject("panel18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel18, resources.GetString("panel18.ToolTipTitle"));
            // 
            // dropDownPanel4
            // 
            this.dropDownPanel4.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel4.ActionIcon")));
            this.dropDownPanel4.Controls.Add(this.panel7);
            resources.ApplyResources(this.dropDownPanel4, "dropDownPanel4");
            this.dropDownPanel4.ExpandedHeight = 228;
            this.dropDownPanel4.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel4.ExpandIcon")));
            this.dropDownPanel4.Name = "dropDownPanel4";
            this.helpProvider.SetShowHelp(this.dropDownPanel4, ((bool)(resources.GetObject("dropDownPanel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel4, resources.GetString("dropDownPanel4.ToolTipTitle"));
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            this.panel7.Controls.Add(this.tbZhotovitelPriloha7);
            this.panel7.Controls.Add(this.lbZhotovitelP7);
            this.panel7.Controls.Add(this.lDatumPredbeznehoSouhlasu);
            this.panel7.Controls.Add(this.dtpPredbeznySouhlas);
            this.panel7.Controls.Add(this.lIniciatorZmeny);
            this.panel7.Controls.Add(this.atbIniciatorZmeny);
            this.panel7.Controls.Add(this.lPredbeznySouhlas);
            this.panel7.Controls.Add(this.atbPredbeznySouhlas);
            this.panel7.Controls.Add(this.aTBFunkceZamest);
            this.panel7.Controls.Add(this.lZamZBV);
            this.panel7.Controls.Add(this.tbZampar12);
            this.panel7.Controls.Add(this.tbSupervize);
            this.panel7.Controls.Add(this.tbInzenyr);
            this.panel7.Controls.Add(this.tbYamestnanecTorlador);
            this.panel7.Controls.Add(this.tbSpravce);
            this.panel7.Controls.Add(this.tbDozor);
            this.panel7.Controls.Add(this.tbProjektant);
            this.panel7.Controls.Add(this.tbDodavatel);
            this.panel7.Controls.Add(this.LZam12);
            this.panel7.Controls.Add(this.lSupervize);
            this.panel7.Controls.Add(this.cbFunkceZamest);
            this.panel7.Controls.Add(this.LzamTORLADOR);
            this.panel7.Controls.Add(this.lSpravce);
            this.panel7.Controls.Add(this.lDoZor);
            this.panel7.Controls.Add(this.lProjektant);
            this.panel7.Controls.Add(this.lDodavatel);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // tbZhotovitelPriloha7
            // 
            this.tbZhotovitelPriloha7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZhotovitelPriloha7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZhotovitelPriloha7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZhotovitelPriloha7.EmptyORFull = true;
            resources.ApplyResources(this.tbZhotovitelPriloha7, "tbZhotovitelPriloha7");
            this.tbZhotovitelPriloha7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZhotovitelPriloha7.MaxLength = 60;
            this.tbZhotovitelPriloha7.Multiline = false;
            this.tbZhotovitelPriloha7.Name = "tbZhotovitelPriloha7";
            this.tbZhotovitelPriloha7.PasswordChar = '\0';
            this.tbZhotovitelPriloha7.PovinnePole = false;
            this.tbZhotovitelPriloha7.ReadOnly = false;
            this.tbZhotovitelPriloha7.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZhotovitelPriloha7, ((bool)(resources.GetObject("tbZhotovitelPriloha7.ShowHelp"))));
            this.tbZhotovitelPriloha7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZhotovitelPriloha7.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZhotovitelPriloha7, resources.GetString("tbZhotovitelPriloha7.ToolTipTitle"));
            // 
            // lbZhotovitelP7
            // 
            resources.ApplyResources(this.lbZhotovitelP7, "lbZhotovitelP7");
            this.lbZhotovitelP7.Name = "lbZhotovitelP7";
            this.helpProvider.SetShowHelp(this.lbZhotovitelP7, ((bool)(resources.GetObject("lbZhotovitelP7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbZhotovitelP7, resources.GetString("lbZhotovitelP7.ToolTipTitle"));
            // 
            // lDatumPredbeznehoSouhlasu
            // 
            resources.ApplyResources(this.lDatumPredbeznehoSouhlasu, "lDatumPredbeznehoSouhlasu");
            this.lDatumPredbeznehoSouhlasu.Name = "lDatumPredbeznehoSouhlasu";
            this.helpProvider.SetShowHelp(this.lDatumPredbeznehoSouhlasu, ((bool)(resources.GetObject("lDatumPredbeznehoSouhlasu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDatumPredbeznehoSouhlasu, resources.GetString("lDatumPredbeznehoSouhlasu.ToolTipTitle"));
            // 
            // dtpPredbeznySouhlas
            // 
            this.dtpPredbeznySouhlas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpPredbeznySouhlas.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpPredbeznySouhlas.Checked = true;
            this.dtpPredbeznySouhlas.CustomFormat = null;
            resources.ApplyResources(this.dtpPredbeznySouhlas, "dtpPredbeznySouhlas");
            this.dtpPredbeznySouhlas.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpPredbeznySouhlas.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpPredbeznySouhlas.Name = "dtpPredbeznySouhlas";
            this.dtpPredbeznySouhlas.NullValue = " ";
            this.dtpPredbeznySouhlas.PovinnePole = false;
            this.dtpPredbeznySouhlas.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpPredbeznySouhlas, ((bool)(resources.GetObject("dtpPredbeznySouhlas.ShowHelp"))));
            this.dtpPredbeznySouhlas.TabStop = true;
            this.toolTip.SetToolTipTitle(this.dtpPredbeznySouhlas, resources.GetString("dtpPredbeznySouhlas.ToolTipTitle"));
            this.dtpPredbeznySouhlas.Value = new System.DateTime(2014, 7, 24, 0, 0, 0, 0);
            // 
            // lIniciatorZmeny
            // 
            resources.ApplyResources(this.lIniciatorZmeny, "lIniciatorZmeny");
            this.lIniciatorZmeny.Name = "lIniciatorZmeny";
            this.helpProvider.SetShowHelp(this.lIniciatorZmeny, ((bool)(resources.GetObject("lIniciatorZmeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lIniciatorZmeny, resources.GetString("lIniciatorZmeny.ToolTipTitle"));
            // 
            // atbIniciatorZmeny
            // 
            this.atbIniciatorZmeny.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbIniciatorZmeny.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbIniciatorZmeny.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.atbIniciatorZmeny.EmptyORFull = true;
            resources.ApplyResources(this.atbIniciatorZmeny, "atbIniciatorZmeny");
            this.atbIniciatorZmeny.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbIniciatorZmeny.MaxLength = 32767;
            this.atbIniciatorZmeny.Multiline = false;
            this.atbIniciatorZmeny.Name = "atbIniciatorZmeny";
            this.atbIniciatorZmeny.PasswordChar = '\0';
            this.atbIniciatorZmeny.PovinnePole = false;
            this.atbIniciatorZmeny.ReadOnly = false;
            this.atbIniciatorZmeny.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.atbIniciatorZmeny, ((bool)(resources.GetObject("atbIniciatorZmeny.ShowHelp"))));
            this.atbIniciatorZmeny.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.atbIniciatorZmeny.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.atbIniciatorZmeny, resources.GetString("atbIniciatorZmeny.ToolTipTitle"));
            // 
            // lPredbeznySouhlas
            // 
            resources.ApplyResources(this.lPredbeznySouhlas, "lPredbeznySouhlas");
            this.lPredbeznySouhlas.Name = "lPredbeznySouhlas";
            this.helpProvider.SetShowHelp(this.lPredbeznySouhlas, ((bool)(resources.GetObject("lPredbeznySouhlas.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lPredbeznySouhlas, resources.GetString("lPredbeznySouhlas.ToolTipTitle"));
            // 
            // atbPredbeznySouhlas
            // 
            this.atbPredbeznySouhlas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbPredbeznySouhlas.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.atbPredbeznySouhlas.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.atbPredbeznySouhlas.EmptyORFull = true;
            resources.ApplyResources(this.atbPredbeznySouhlas, "atbPredbeznySouhlas");
            this.atbPredbeznySouhlas.ForeColor = System.Drawing.SystemColors.WindowText;
            this.atbPredbeznySouhlas.MaxLength = 32767;
            this.atbPredbeznySouhlas.Multiline = false;
            this.atbPredbeznySouhlas.Name = "atbPredbeznySouhlas";
            this.atbPredbeznySouhlas.PasswordChar = '\0';
            this.atbPredbeznySouhlas.PovinnePole = false;
            this.atbPredbeznySouhlas.ReadOnly = false;
            this.atbPredbeznySouhlas.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.atbPredbeznySouhlas, ((bool)(resources.GetObject("atbPredbeznySouhlas.ShowHelp"))));
            this.atbPredbeznySouhlas.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.atbPredbeznySouhlas.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.atbPredbeznySouhlas, resources.GetString("atbPredbeznySouhlas.ToolTipTitle"));
            // 
            // aTBFunkceZamest
            // 
            this.aTBFunkceZamest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aTBFunkceZamest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aTBFunkceZamest.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.aTBFunkceZamest.EmptyORFull = true;
            resources.ApplyResources(this.aTBFunkceZamest, "aTBFunkceZamest");
            this.aTBFunkceZamest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.aTBFunkceZamest.MaxLength = 60;
            this.aTBFunkceZamest.Multiline = false;
            this.aTBFunkceZamest.Name = "aTBFunkceZamest";
            this.aTBFunkceZamest.PasswordChar = '\0';
            this.aTBFunkceZamest.PovinnePole = false;
            this.aTBFunkceZamest.ReadOnly = false;
            this.aTBFunkceZamest.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.aTBFunkceZamest, ((bool)(resources.GetObject("aTBFunkceZamest.ShowHelp"))));
            this.aTBFunkceZamest.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.aTBFunkceZamest.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.aTBFunkceZamest, resources.GetString("aTBFunkceZamest.ToolTipTitle"));
            // 
            // lZamZBV
            // 
            resources.ApplyResources(this.lZamZBV, "lZamZBV");
            this.lZamZBV.Name = "lZamZBV";
            this.helpProvider.SetShowHelp(this.lZamZBV, ((bool)(resources.GetObject("lZamZBV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lZamZBV, resources.GetString("lZamZBV.ToolTipTitle"));
            // 
            // tbZampar12
            // 
            this.tbZampar12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZampar12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZampar12.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZampar12.EmptyORFull = true;
            resources.ApplyResources(this.tbZampar12, "tbZampar12");
            this.tbZampar12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZampar12.MaxLength = 32767;
            this.tbZampar12.Multiline = false;
            this.tbZampar12.Name = "tbZampar12";
            this.tbZampar12.PasswordChar = '\0';
            this.tbZampar12.PovinnePole = false;
            this.tbZampar12.ReadOnly = false;
            this.tbZampar12.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbZampar12, ((bool)(resources.GetObject("tbZampar12.ShowHelp"))));
            this.tbZampar12.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZampar12.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbZampar12, resources.GetString("tbZampar12.ToolTipTitle"));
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
            this.tbSupervize.ReadOnly = false;
            this.tbSupervize.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSupervize, ((bool)(resources.GetObject("tbSupervize.ShowHelp"))));
            this.tbSupervize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSupervize.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbSupervize, resources.GetString("tbSupervize.ToolTipTitle"));
            // 
            // tbInzenyr
            // 
            this.tbInzenyr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbInzenyr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbInzenyr.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbInzenyr.EmptyORFull = true;
            resources.ApplyResources(this.tbInzenyr, "tbInzenyr");
            this.tbInzenyr.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbInzenyr.MaxLength = 32767;
            this.tbInzenyr.Multiline = false;
            this.tbInzenyr.Name = "tbInzenyr";
            this.tbInzenyr.PasswordChar = '\0';
            this.tbInzenyr.PovinnePole = false;
            this.tbInzenyr.ReadOnly = false;
            this.tbInzenyr.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbInzenyr, ((bool)(resources.GetObject("tbInzenyr.ShowHelp"))));
            this.tbInzenyr.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbInzenyr.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbInzenyr, resources.GetString("tbInzenyr.ToolTipTitle"));
            // 
            // tbYamestnanecTorlador
            // 
            this.tbYamestnanecTorlador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbYamestnanecTorlador.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbYamestnanecTorlador.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbYamestnanecTorlador.EmptyORFull = true;
            resources.ApplyResources(this.tbYamestnanecTorlador, "tbYamestnanecTorlador");
            this.tbYamestnanecTorlador.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbYamestnanecTorlador.MaxLength = 32767;
            this.tbYamestnanecTorlador.Multiline = false;
            this.tbYamestnanecTorlador.Name = "tbYamestnanecTorlador";
            this.tbYamestnanecTorlador.PasswordChar = '\0';
            this.tbYamestnanecTorlador.PovinnePole = false;
            this.tbYamestnanecTorlador.ReadOnly = false;
            this.tbYamestnanecTorlador.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbYamestnanecTorlador, ((bool)(resources.GetObject("tbYamestnanecTorlador.ShowHelp"))));
            this.tbYamestnanecTorlador.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbYamestnanecTorlador.TextBoxColor = System.Drawing.SystemColors.Window;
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
            this.tbSpravce.ReadOnly = false;
            this.tbSpravce.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbSpravce, ((bool)(resources.GetObject("tbSpravce.ShowHelp"))));
            this.tbSpravce.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbSpravce.TextBoxColor = System.Drawing.SystemColors.Window;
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
            this.tbDozor.ReadOnly = false;
            this.tbDozor.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbDozor, ((bool)(resources.GetObject("tbDozor.ShowHelp"))));
            this.tbDozor.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDozor.TextBoxColor = System.Drawing.SystemColors.Window;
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
            this.tbProjektant.ReadOnly = false;
            this.tbProjektant.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbProjektant, ((bool)(resources.GetObject("tbProjektant.ShowHelp"))));
            this.tbProjektant.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbProjektant.TextBoxColor = System.Drawing.SystemColors.Window;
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
            this.tbDodavatel.ReadOnly = false;
            this.tbDodavatel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbDodavatel, ((bool)(resources.GetObject("tbDodavatel.ShowHelp"))));
            this.tbDodavatel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDodavatel.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbDodavatel, resources.GetString("tbDodavatel.ToolTipTitle"));
            // 
            // LZam12
            // 
            resources.ApplyResources(this.LZam12, "LZam12");
            this.LZam12.Name = "LZam12";
            this.helpProvider.SetShowHelp(this.LZam12, ((bool)(resources.GetObject("LZam12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.LZam12, resources.GetString("LZam12.ToolTipTitle"));
            // 
            // lSupervize
            // 
            resources.ApplyResources(this.lSupervize, "lSupervize");
            this.lSupervize.Name = "lSupervize";
            this.helpProvider.SetShowHelp(this.lSupervize, ((bool)(resources.GetObject("lSupervize.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lSupervize, resources.GetString("lSupervize.ToolTipTitle"));
            // 
            // cbFunkceZamest
            // 
            resources.ApplyResources(this.cbFunkceZamest, "cbFunkceZamest");
            this.cbFunkceZamest.Name = "cbFunkceZamest";
            this.helpProvider.SetShowHelp(this.cbFunkceZamest, ((bool)(resources.GetObject("cbFunkceZamest.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbFunkceZamest, resources.GetString("cbFunkceZamest.ToolTipTitle"));
            // 
            // LzamTORLADOR
            // 
            resources.ApplyResources(this.LzamTORLADOR, "LzamTORLADOR");
            this.LzamTORLADOR.Name = "LzamTORLADOR";
            this.helpProvider.SetShowHelp(this.LzamTORLADOR, ((bool)(resources.GetObject("LzamTORLADOR.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.LzamTORLADOR, resources.GetString("LzamTORLADOR.ToolTipTitle"));
            // 
            // lSpravce
            // 
            resources.ApplyResources(this.lSpravce, "lSpravce");
            this.lSpravce.Name = "lSpravce";
            this.helpProvider.SetShowHelp(this.lSpravce, ((bool)(resources.GetObject("lSpravce.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lSpravce, resources.GetString("lSpravce.ToolTipTitle"));
            // 
            // lDoZor
            // 
            resources.ApplyResources(this.lDoZor, "lDoZor");
            this.lDoZor.Name = "lDoZor";
            this.helpProvider.SetShowHelp(this.lDoZor, ((bool)(resources.GetObject("lDoZor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDoZor, resources.GetString("lDoZor.ToolTipTitle"));
            // 
            // lProjektant
            // 
            resources.ApplyResources(this.lProjektant, "lProjektant");
            this.lProjektant.Name = "lProjektant";
            this.helpProvider.SetShowHelp(this.lProjektant, ((bool)(resources.GetObject("lProjektant.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lProjektant, resources.GetString("lProjektant.ToolTipTitle"));
            // 
            // lDodavatel
            // 
            resources.ApplyResources(this.lDodavatel, "lDodavatel");
            this.lDodavatel.Name = "lDodavatel";
            this.helpProvider.SetShowHelp(this.lDodavatel, ((bool)(resources.GetObject("lDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lDodavatel, resources.GetString("lDodavatel.ToolTipTitle"));
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.chBZaverecneZBV);
            this.panel16.Controls.Add(this.comboBoxTyp);
            this.panel16.Controls.Add(this.checkBoxUzavren);
            this.panel16.Controls.Add(this.ucAutoLookUp_Vypracoval);
            this.panel16.Controls.Add(this.labelVypracoval);
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.Name = "panel16";
            this.helpProvider.SetShowHelp(this.panel16, ((bool)(resources.GetObject("panel16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel16, resources.GetString("panel16.ToolTipTitle"));
            // 
            // chBZaverecneZBV
            // 
            resources.ApplyResources(this.chBZaverecneZBV, "chBZaverecneZBV");
            this.chBZaverecneZBV.BackColor = System.Drawing.SystemColors.Control;
            this.chBZaverecneZBV.Name = "chBZaverecneZBV";
            this.helpProvider.SetShowHelp(this.chBZaverecneZBV, ((bool)(resources.GetObject("chBZaverecneZBV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBZaverecneZBV, resources.GetString("chBZaverecneZBV.ToolTipTitle"));
            this.chBZaverecneZBV.UseVisualStyleBackColor = false;
            this.chBZaverecneZBV.CheckedChanged += new System.EventHandler(this.chBZaverecneZBV_CheckedChanged);
            // 
            // checkBoxUzavren
            // 
            resources.ApplyResources(this.checkBoxUzavren, "checkBoxUzavren");
            this.checkBoxUzavren.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxUzavren.Name = "checkBoxUzavren";
            this.helpProvider.SetShowHelp(this.checkBoxUzavren, ((bool)(resources.GetObject("checkBoxUzavren.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxUzavren, resources.GetString("checkBoxUzavren.ToolTipTitle"));
            this.checkBoxUzavren.UseVisualStyleBackColor = false;
            this.checkBoxUzavren.CheckedChanged += new System.EventHandler(this.checkBoxUzavren_CheckedChanged);
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.labelTyp);
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            this.helpProvider.SetShowHelp(this.panel15, ((bool)(resources.GetObject("panel15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel15, resources.GetString("panel15.ToolTipTitle"));
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.labelDodatek);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            this.helpProvider.SetShowHelp(this.panel14, ((bool)(resources.GetObject("panel14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel14, resources.GetString("panel14.ToolTipTitle"));
            // 
            // aspeDescriptionDDP2
            // 
            this.aspeDescriptionDDP2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP2.ActionIcon")));
            this.aspeDescriptionDDP2.Container = false;
            resources.ApplyResources(this.aspeDescriptionDDP2, "aspeDescriptionDDP2");
            this.aspeDescriptionDDP2.ExpandedHeight = 116;
            this.aspeDescriptionDDP2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP2.ExpandIcon")));
            this.aspeDescriptionDDP2.Name = "aspeDescriptionDDP2";
            this.aspeDescriptionDDP2.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionDDP2, ((bool)(resources.GetObject("aspeDescriptionDDP2.ShowHelp"))));
            this.aspeDescriptionDDP2.TextColor = System.Drawing.SystemColors.WindowText;
            this.aspeDescriptionDDP2.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP2, resources.GetString("aspeDescriptionDDP2.ToolTipTitle"));
            // 
            // dropDownPanel3
            // 
            this.dropDownPanel3.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ActionIcon")));
            this.dropDownPanel3.Controls.Add(this.label17);
            this.dropDownPanel3.Controls.Add(this.label18);
            this.dropDownPanel3.Controls.Add(this.c1ExTextBox5);
            this.dropDownPanel3.Controls.Add(this.label16);
            this.dropDownPanel3.Controls.Add(this.label2);
            this.dropDownPanel3.Controls.Add(this.c1ExTextBox3);
            this.dropDownPanel3.Controls.Add(this.c1ExTextBox4);
            this.dropDownPanel3.Controls.Add(this.labelMena);
            this.dropDownPanel3.Controls.Add(this.label3);
            this.dropDownPanel3.Controls.Add(this.label4);
            this.dropDownPanel3.Controls.Add(this.c1TextBox6);
            this.dropDownPanel3.Controls.Add(this.label5);
            this.dropDownPanel3.Controls.Add(this.label15);
            this.dropDownPanel3.Controls.Add(this.c1TextBox5);
            this.dropDownPanel3.Controls.Add(this.c1TextBox4);
            this.dropDownPanel3.Controls.Add(this.label14);
            this.dropDownPanel3.Controls.Add(this.c1ExTextBox1);
            this.dropDownPanel3.Controls.Add(this.c1ExTextBox2);
            resources.ApplyResources(this.dropDownPanel3, "dropDownPanel3");
            this.dropDownPanel3.ExpandedHeight = 134;
            this.dropDownPanel3.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel3.ExpandIcon")));
            this.dropDownPanel3.Name = "dropDownPanel3";
            this.helpProvider.SetShowHelp(this.dropDownPanel3, ((bool)(resources.GetObject("dropDownPanel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel3, resources.GetString("dropDownPanel3.ToolTipTitle"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // c1ExTextBox5
            // 
            this.c1ExTextBox5.AcceptsTab = false;
            this.c1ExTextBox5.AllowDbNull = true;
            this.c1ExTextBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1ExTextBox5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1ExTextBox5.BorderWidth = 2;
            this.c1ExTextBox5.CaseSensitive = false;
            this.c1ExTextBox5.CopyWithLiterals = true;
            this.c1ExTextBox5.Culture = 0;
            this.c1ExTextBox5.CurrentTimeZone = true;
            this.c1ExTextBox5.CustomFormat = "";
            this.c1ExTextBox5.DataSource = null;
            this.c1ExTextBox5.DataType = typeof(decimal);
            this.c1ExTextBox5.DateTimeInput = true;
            this.c1ExTextBox5.EditMask = null;
            this.c1ExTextBox5.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBox5, "c1ExTextBox5");
            this.c1ExTextBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox5.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1ExTextBox5.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox5.MaxLength = 32767;
            this.c1ExTextBox5.Multiline = false;
            this.c1ExTextBox5.Name = "c1ExTextBox5";
            this.c1ExTextBox5.NullText = "";
            this.c1ExTextBox5.PasswordChar = '\0';
            this.c1ExTextBox5.PovinnePole = false;
            this.c1ExTextBox5.ReadOnly = true;
            this.c1ExTextBox5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBox5, ((bool)(resources.GetObject("c1ExTextBox5.ShowHelp"))));
            this.c1ExTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBox5, resources.GetString("c1ExTextBox5.ToolTipTitle"));
            this.c1ExTextBox5.TrimEnd = true;
            this.c1ExTextBox5.TrimStart = false;
            this.c1ExTextBox5.UserCultureOverride = true;
            this.c1ExTextBox5.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBox5.WordWrap = true;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // c1ExTextBox3
            // 
            this.c1ExTextBox3.AcceptsTab = false;
            this.c1ExTextBox3.AllowDbNull = true;
            this.c1ExTextBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox3.CaseSensitive = false;
            this.c1ExTextBox3.CopyWithLiterals = true;
            this.c1ExTextBox3.Culture = 0;
            this.c1ExTextBox3.CurrentTimeZone = true;
            this.c1ExTextBox3.CustomFormat = "";
            this.c1ExTextBox3.DataSource = null;
            this.c1ExTextBox3.DataType = typeof(decimal);
            this.c1ExTextBox3.DateTimeInput = true;
            this.c1ExTextBox3.EditMask = null;
            this.c1ExTextBox3.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBox3, "c1ExTextBox3");
            this.c1ExTextBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox3.FormatType = C1.Win.C1Input.FormatTypeEnum.NoFormat;
            this.c1ExTextBox3.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox3.MaxLength = 32767;
            this.c1ExTextBox3.Multiline = false;
            this.c1ExTextBox3.Name = "c1ExTextBox3";
            this.c1ExTextBox3.NullText = "";
            this.c1ExTextBox3.PasswordChar = '\0';
            this.c1ExTextBox3.PovinnePole = false;
            this.c1ExTextBox3.ReadOnly = true;
            this.c1ExTextBox3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBox3, ((bool)(resources.GetObject("c1ExTextBox3.ShowHelp"))));
            this.c1ExTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBox3, resources.GetString("c1ExTextBox3.ToolTipTitle"));
            this.c1ExTextBox3.TrimEnd = true;
            this.c1ExTextBox3.TrimStart = false;
            this.c1ExTextBox3.UserCultureOverride = true;
            this.c1ExTextBox3.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBox3.WordWrap = true;
            // 
            // c1ExTextBox4
            // 
            this.c1ExTextBox4.AcceptsTab = false;
            this.c1ExTextBox4.AllowDbNull = true;
            this.c1ExTextBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1ExTextBox4.CaseSensitive = false;
            this.c1ExTextBox4.CopyWithLiterals = true;
            this.c1ExTextBox4.Culture = 0;
            this.c1ExTextBox4.CurrentTimeZone = true;
            this.c1ExTextBox4.CustomFormat = "";
            this.c1ExTextBox4.DataSource = null;
            this.c1ExTextBox4.DataType = typeof(decimal);
            this.c1ExTextBox4.DateTimeInput = true;
            this.c1ExTextBox4.EditMask = null;
            this.c1ExTextBox4.EmptyAsNull = false;
            resources.ApplyResources(this.c1ExTextBox4, "c1ExTextBox4");
            this.c1ExTextBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1ExTextBox4.FormatType = C1.Win.C1Input.FormatTypeEnum.NoFormat;
            this.c1ExTextBox4.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1ExTextBox4.MaxLength = 32767;
            this.c1ExTextBox4.Multiline = false;
            this.c1ExTextBox4.Name = "c1ExTextBox4";
            this.c1ExTextBox4.NullText = "";
            this.c1ExTextBox4.PasswordChar = '\0';
            this.c1ExTextBox4.PovinnePole = false;
            this.c1ExTextBox4.ReadOnly = true;
            this.c1ExTextBox4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1ExTextBox4, ((bool)(resources.GetObject("c1ExTextBox4.ShowHelp"))));
            this.c1ExTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1ExTextBox4, resources.GetString("c1ExTextBox4.ToolTipTitle"));
            this.c1ExTextBox4.TrimEnd = true;
            this.c1ExTextBox4.TrimStart = false;
            this.c1ExTextBox4.UserCultureOverride = true;
            this.c1ExTextBox4.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBox4.WordWrap = true;
            // 
            // labelMena
            // 
            resources.ApplyResources(this.labelMena, "labelMena");
            this.labelMena.Name = "labelMena";
            this.helpProvider.SetShowHelp(this.labelMena, ((bool)(resources.GetObject("labelMena.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.labelMena, resources.GetString("labelMena.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // c1TextBox6
            // 
            this.c1TextBox6.AcceptsTab = false;
            this.c1TextBox6.AllowDbNull = true;
            this.c1TextBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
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
            resources.ApplyResources(this.c1TextBox6, "c1TextBox6");
            this.c1TextBox6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox6.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox6.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox6.MaxLength = 32767;
            this.c1TextBox6.Multiline = false;
            this.c1TextBox6.Name = "c1TextBox6";
            this.c1TextBox6.NullText = "";
            this.c1TextBox6.PasswordChar = '\0';
            this.c1TextBox6.PovinnePole = false;
            this.c1TextBox6.ReadOnly = true;
            this.c1TextBox6.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox6, ((bool)(resources.GetObject("c1TextBox6.ShowHelp"))));
            this.c1TextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox6, resources.GetString("c1TextBox6.ToolTipTitle"));
            this.c1TextBox6.TrimEnd = true;
            this.c1TextBox6.TrimStart = false;
            this.c1TextBox6.UserCultureOverride = true;
            this.c1TextBox6.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox6.WordWrap = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // c1TextBox5
            // 
            this.c1TextBox5.AcceptsTab = false;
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
            resources.ApplyResources(this.c1TextBox5, "c1TextBox5");
            this.c1TextBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox5.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox5.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox5.MaxLength = 32767;
            this.c1TextBox5.Multiline = false;
            this.c1TextBox5.Name = "c1TextBox5";
            this.c1TextBox5.NullText = "";
            this.c1TextBox5.PasswordChar = '\0';
            this.c1TextBox5.PovinnePole = false;
            this.c1TextBox5.ReadOnly = true;
            this.c1TextBox5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox5, ((bool)(resources.GetObject("c1TextBox5.ShowHelp"))));
            this.c1TextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox5, resources.GetString("c1TextBox5.ToolTipTitle"));
            this.c1TextBox5.TrimEnd = true;
            this.c1TextBox5.TrimStart = false;
            this.c1TextBox5.UserCultureOverride = true;
            this.c1TextBox5.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox5.WordWrap = true;
            this.c1TextBox5.ValueChanged += new System.EventHandler(this.c1TextBox2_ValueChanged);
            // 
            // c1TextBox4
            // 
            this.c1TextBox4.AcceptsTab = false;
            this.c1TextBox4.AllowDbNull = true;
            this.c1TextBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBox4.BorderWidth = 2;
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
            resources.ApplyResources(this.c1TextBox4, "c1TextBox4");
            this.c1TextBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox4.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox4.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox4.MaxLength = 32767;
            this.c1TextBox4.Multiline = false;
            this.c1TextBox4.Name = "c1TextBox4";
            this.c1TextBox4.NullText = "";
            this.c1TextBox4.PasswordChar = '\0';
            this.c1TextBox4.PovinnePole = false;
            this.c1TextBox4.ReadOnly = true;
            this.c1TextBox4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox4, ((bool)(resources.GetObject("c1TextBox4.ShowHelp"))));
            this.c1TextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBox4, resources.GetString("c1TextBox4.ToolTipTitle"));
            this.c1TextBox4.TrimEnd = true;
            this.c1TextBox4.TrimStart = false;
            this.c1TextBox4.UserCultureOverride = true;
            this.c1TextBox4.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1TextBox4.WordWrap = true;
            this.c1TextBox4.ValueChanged += new System.EventHandler(this.c1TextBox2_ValueChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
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
            this.c1ExTextBox1.DataType = typeof(decimal);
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
            this.c1ExTextBox1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBox1.WordWrap = true;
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
            this.c1ExTextBox2.DataType = typeof(decimal);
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
            this.c1ExTextBox2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.c1ExTextBox2.WordWrap = true;
            // 
            // aspeDescriptionDDP1
            // 
            this.aspeDescriptionDDP1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ActionIcon")));
            this.aspeDescriptionDDP1.Container = false;
            resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            this.aspeDescriptionDDP1.ExpandedHeight = 120;
            this.aspeDescriptionDDP1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ExpandIcon")));
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.aspeDescriptionDDP1, ((bool)(resources.GetObject("aspeDescriptionDDP1.ShowHelp"))));
            this.aspeDescriptionDDP1.TextColor = System.Drawing.SystemColors.WindowText;
            this.aspeDescriptionDDP1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.aspeDescriptionDDP1, resources.GetString("aspeDescriptionDDP1.ToolTipTitle"));
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.textBoxNazev);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            this.helpProvider.SetShowHelp(this.panel13, ((bool)(resources.GetObject("panel13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel13, resources.GetString("panel13.ToolTipTitle"));
            // 
            // textBoxNazev
            // 
            this.textBoxNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            resources.ApplyResources(this.textBoxNazev, "textBoxNazev");
            this.textBoxNazev.EmptyORFull = true;
            this.textBoxNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNazev.MaxLength = 60;
            this.textBoxNazev.Multiline = false;
            this.textBoxNazev.Name = "textBoxNazev";
            this.textBoxNazev.PovinnePole = false;
            this.textBoxNazev.ReadOnly = false;
            this.textBoxNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxNazev, ((bool)(resources.GetObject("textBoxNazev.ShowHelp"))));
            this.textBoxNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxNazev, resources.GetString("textBoxNazev.ToolTipTitle"));
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.textBoxZnacka);
            this.panel11.Controls.Add(this.dateTimePickerDatumVypracovani);
            this.panel11.Controls.Add(this.dtPDatumSChvaleni);
            this.panel11.Controls.Add(this.lDatumschvaleni);
            this.panel11.Controls.Add(this.labelDatum);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // textBoxZnacka
            // 
            this.textBoxZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZnacka.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZnacka, "textBoxZnacka");
            this.textBoxZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZnacka.MaxLength = 15;
            this.textBoxZnacka.Multiline = false;
            this.textBoxZnacka.Name = "textBoxZnacka";
            this.textBoxZnacka.PovinnePole = false;
            this.textBoxZnacka.ReadOnly = false;
            this.textBoxZnacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxZnacka, ((bool)(resources.GetObject("textBoxZnacka.ShowHelp"))));
            this.textBoxZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textBoxZnacka, resources.GetString("textBoxZnacka.ToolTipTitle"));
            // 
            // dateTimePickerDatumVypracovani
            // 
            this.dateTimePickerDatumVypracovani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerDatumVypracovani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerDatumVypracovani.Checked = true;
            this.dateTimePickerDatumVypracovani.CustomFormat = null;
            resources.ApplyResources(this.dateTimePickerDatumVypracovani, "dateTimePickerDatumVypracovani");
            this.dateTimePickerDatumVypracovani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.Name = "dateTimePickerDatumVypracovani";
            this.dateTimePickerDatumVypracovani.NullValue = " ";
            this.dateTimePickerDatumVypracovani.PovinnePole = false;
            this.dateTimePickerDatumVypracovani.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dateTimePickerDatumVypracovani, ((bool)(resources.GetObject("dateTimePickerDatumVypracovani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dateTimePickerDatumVypracovani, resources.GetString("dateTimePickerDatumVypracovani.ToolTipTitle"));
            this.dateTimePickerDatumVypracovani.Value = new System.DateTime(2014, 7, 24, 0, 0, 0, 0);
            // 
            // dtPDatumSChvaleni
            // 
            this.dtPDatumSChvaleni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtPDatumSChvaleni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtPDatumSChvaleni.Checked = true;
            this.dtPDatumSChvaleni.CustomFormat = null;
            resources.ApplyResources(this.dtPDatumSChvaleni, "dtPDatumSChvaleni");
            this.dtPDatumSChvaleni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.Name = "dtPDatumSChvaleni";
            this.dtPDatumSChvaleni.NullValue = " ";
            this.dtPDatumSChvaleni.PovinnePole = false;
            this.dtPDatumSChvaleni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtPDatumSChvaleni, ((bool)(resources.GetObject("dtPDatumSChvaleni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtPDatumSChvaleni, resources.GetString("dtPDatumSChvaleni.ToolTipTitle"));
            this.dtPDatumSChvaleni.Value = new System.DateTime(2011, 2, 17, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.ValueChanged += new System.EventHandler(this.dtPDatumSChvaleni_ValueChanged);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label10);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            this.helpProvider.SetShowHelp(this.panel10, ((bool)(resources.GetObject("panel10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // panelJazykText
            // 
            this.panelJazykText.Controls.Add(this.textJazyk);
            resources.ApplyResources(this.panelJazykText, "panelJazykText");
            this.panelJazykText.Name = "panelJazykText";
            this.helpProvider.SetShowHelp(this.panelJazykText, ((bool)(resources.GetObject("panelJazykText.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelJazykText, resources.GetString("panelJazykText.ToolTipTitle"));
            // 
            // textJazyk
            // 
            this.textJazyk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textJazyk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textJazyk.BorderWidth = 1;
            this.textJazyk.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textJazyk.EmptyORFull = true;
            resources.ApplyResources(this.textJazyk, "textJazyk");
            this.textJazyk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textJazyk.MaxLength = 150;
            this.textJazyk.Multiline = false;
            this.textJazyk.Name = "textJazyk";
            this.textJazyk.PovinnePole = false;
            this.textJazyk.ReadOnly = false;
            this.textJazyk.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textJazyk, ((bool)(resources.GetObject("textJazyk.ShowHelp"))));
            this.textJazyk.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.textJazyk, resources.GetString("textJazyk.ToolTipTitle"));
            // 
            // aEPopisSkupZBV
            // 
            this.aEPopisSkupZBV.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aEPopisSkupZBV.ActionIcon")));
            this.aEPopisSkupZBV.Container = true;
            this.aEPopisSkupZBV.Controls.Add(this.cBPopisSkupZBV);
            this.aEPopisSkupZBV.EnableAction = true;
            this.aEPopisSkupZBV.ExpandedHeight = 120;
            this.aEPopisSkupZBV.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aEPopisSkupZBV.ExpandIcon")));
            resources.ApplyResources(this.aEPopisSkupZBV, "aEPopisSkupZBV");
            this.aEPopisSkupZBV.Name = "aEPopisSkupZBV";
            this.aEPopisSkupZBV.PovinnePole = false;
            this.helpProvider.SetShowHelp(this.aEPopisSkupZBV, ((bool)(resources.GetObject("aEPopisSkupZBV.ShowHelp"))));
            this.aEPopisSkupZBV.TextColor = System.Drawing.SystemColors.WindowText;
            this.aEPopisSkupZBV.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.aEPopisSkupZBV, resources.GetString("aEPopisSkupZBV.ToolTipTitle"));
            this.aEPopisSkupZBV.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.aEPopisSkupZBV_TextChanged);
            this.aEPopisSkupZBV.ActionClick += new AspeClient.SdileneCtrls.Expander.AspeExpander.AspeExpanderEventHandler(this.aEPopisSkupZBV_ActionClick);
            // 
            // cBPopisSkupZBV
            // 
            this.cBPopisSkupZBV.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cBPopisSkupZBV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cBPopisSkupZBV, "cBPopisSkupZBV");
            this.cBPopisSkupZBV.Name = "cBPopisSkupZBV";
            this.helpProvider.SetShowHelp(this.cBPopisSkupZBV, ((bool)(resources.GetObject("cBPopisSkupZBV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBPopisSkupZBV, resources.GetString("cBPopisSkupZBV.ToolTipTitle"));
            this.cBPopisSkupZBV.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cBPopisSkupZBV_DrawItem);
            this.cBPopisSkupZBV.SelectedIndexChanged += new System.EventHandler(this.cBPopisSkupZBV_SelectedIndexChanged);
            // 
            // DodatkyTabsUdaje
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DodatkyTabsUdaje";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.DodatkyTabsUdaje_Load);
            this.Click += new System.EventHandler(this.DodatkyTabsUdaje_Click);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel12.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.dropDownZmenaStav.ResumeLayout(false);
            this.dropDownZmenaStav.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.dropDownPanel2.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox2)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox3)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.aspeExpander1.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FGRMS_Realizace)).EndInit();
            this.panelJazyk.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            this.panelZmeny.ResumeLayout(false);
            this.dropDownDodatekZmena.ResumeLayout(false);
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.dropDownPanel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpPredbeznySouhlas)).EndInit();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel15.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.dropDownPanel3.ResumeLayout(false);
            this.dropDownPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ExTextBox2)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPDatumSChvaleni)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panelJazykText.ResumeLayout(false);
            this.aEPopisSkupZBV.ResumeLayout(false);
            this.aEPopisSkupZBV.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
