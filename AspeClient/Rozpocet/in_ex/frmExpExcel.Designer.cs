using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.MT;

namespace AspeClient.Rozpocet.in_ex
{
    partial class frmExpExcel
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExpExcel));
            this.ucAutoLookUpTextBox2 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.chBHmotnostSute = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cBZatridObj = new System.Windows.Forms.ComboBox();
            this.chBZatrObj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBezGrafEf = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBCenSoustava = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTechnSpecif = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBVykazVymer = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBVcSoupisuObj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxVMene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbTyp = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panelTree = new System.Windows.Forms.Panel();
            this.treeView1 = new AspeClient.SdileneCtrls.MT.TreeViewCheck();
            this.panelTalcitek = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.asPanel_Zhotovitel_v_zahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZestavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZKorene = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknout = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chbParametryObjektu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gbFormatovani = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBVodorovne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBSvisle = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.chBVsechnyUrovneObj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panelTree.SuspendLayout();
            this.panelTalcitek.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gbFormatovani.SuspendLayout();
            this.SuspendLayout();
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
            this.ucAutoLookUpTextBox2.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRI" +
    "M(ISNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox2, ((bool)(resources.GetObject("ucAutoLookUpTextBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox2, resources.GetString("ucAutoLookUpTextBox2.ToolTipTitle"));
            this.ucAutoLookUpTextBox2.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Zadne;
            this.ucAutoLookUpTextBox2.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox2_OnThreeDotButtonClick);
            // 
            // chBHmotnostSute
            // 
            resources.ApplyResources(this.chBHmotnostSute, "chBHmotnostSute");
            this.chBHmotnostSute.Name = "chBHmotnostSute";
            this.helpProvider.SetShowHelp(this.chBHmotnostSute, ((bool)(resources.GetObject("chBHmotnostSute.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBHmotnostSute, resources.GetString("chBHmotnostSute.ToolTipTitle"));
            this.chBHmotnostSute.UseVisualStyleBackColor = true;
            // 
            // cBZatridObj
            // 
            this.cBZatridObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBZatridObj.FormattingEnabled = true;
            this.cBZatridObj.Items.AddRange(new object[] {
            resources.GetString("cBZatridObj.Items"),
            resources.GetString("cBZatridObj.Items1"),
            resources.GetString("cBZatridObj.Items2")});
            resources.ApplyResources(this.cBZatridObj, "cBZatridObj");
            this.cBZatridObj.Name = "cBZatridObj";
            this.helpProvider.SetShowHelp(this.cBZatridObj, ((bool)(resources.GetObject("cBZatridObj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cBZatridObj, resources.GetString("cBZatridObj.ToolTipTitle"));
            // 
            // chBZatrObj
            // 
            resources.ApplyResources(this.chBZatrObj, "chBZatrObj");
            this.chBZatrObj.Name = "chBZatrObj";
            this.helpProvider.SetShowHelp(this.chBZatrObj, ((bool)(resources.GetObject("chBZatrObj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBZatrObj, resources.GetString("chBZatrObj.ToolTipTitle"));
            this.chBZatrObj.UseVisualStyleBackColor = true;
            this.chBZatrObj.CheckedChanged += new System.EventHandler(this.chBZatrObj_CheckedChanged);
            // 
            // chBezGrafEf
            // 
            resources.ApplyResources(this.chBezGrafEf, "chBezGrafEf");
            this.chBezGrafEf.Checked = true;
            this.chBezGrafEf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBezGrafEf.Name = "chBezGrafEf";
            this.helpProvider.SetShowHelp(this.chBezGrafEf, ((bool)(resources.GetObject("chBezGrafEf.ShowHelp"))));
            this.chBezGrafEf.Tag = "X";
            this.toolTip.SetToolTipTitle(this.chBezGrafEf, resources.GetString("chBezGrafEf.ToolTipTitle"));
            this.chBezGrafEf.UseVisualStyleBackColor = true;
            this.chBezGrafEf.CheckedChanged += new System.EventHandler(this.chBezGrafEf_CheckedChanged);
            // 
            // chBCenSoustava
            // 
            resources.ApplyResources(this.chBCenSoustava, "chBCenSoustava");
            this.chBCenSoustava.Name = "chBCenSoustava";
            this.helpProvider.SetShowHelp(this.chBCenSoustava, ((bool)(resources.GetObject("chBCenSoustava.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBCenSoustava, resources.GetString("chBCenSoustava.ToolTipTitle"));
            this.chBCenSoustava.UseVisualStyleBackColor = true;
            // 
            // chBTechnSpecif
            // 
            resources.ApplyResources(this.chBTechnSpecif, "chBTechnSpecif");
            this.chBTechnSpecif.Name = "chBTechnSpecif";
            this.helpProvider.SetShowHelp(this.chBTechnSpecif, ((bool)(resources.GetObject("chBTechnSpecif.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBTechnSpecif, resources.GetString("chBTechnSpecif.ToolTipTitle"));
            this.chBTechnSpecif.UseVisualStyleBackColor = true;
            // 
            // chBVykazVymer
            // 
            resources.ApplyResources(this.chBVykazVymer, "chBVykazVymer");
            this.chBVykazVymer.Name = "chBVykazVymer";
            this.helpProvider.SetShowHelp(this.chBVykazVymer, ((bool)(resources.GetObject("chBVykazVymer.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBVykazVymer, resources.GetString("chBVykazVymer.ToolTipTitle"));
            this.chBVykazVymer.UseVisualStyleBackColor = true;
            // 
            // chBVcSoupisuObj
            // 
            resources.ApplyResources(this.chBVcSoupisuObj, "chBVcSoupisuObj");
            this.chBVcSoupisuObj.Name = "chBVcSoupisuObj";
            this.helpProvider.SetShowHelp(this.chBVcSoupisuObj, ((bool)(resources.GetObject("chBVcSoupisuObj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBVcSoupisuObj, resources.GetString("chBVcSoupisuObj.ToolTipTitle"));
            this.chBVcSoupisuObj.UseVisualStyleBackColor = true;
            this.chBVcSoupisuObj.CheckedChanged += new System.EventHandler(this.chBVcSoupisuObj_CheckedChanged);
            // 
            // checkBoxVMene
            // 
            resources.ApplyResources(this.checkBoxVMene, "checkBoxVMene");
            this.checkBoxVMene.Name = "checkBoxVMene";
            this.helpProvider.SetShowHelp(this.checkBoxVMene, ((bool)(resources.GetObject("checkBoxVMene.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxVMene, resources.GetString("checkBoxVMene.ToolTipTitle"));
            this.checkBoxVMene.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.MaxLength = 32767;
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
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.helpProvider.SetShowHelp(this.checkBox6, ((bool)(resources.GetObject("checkBox6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox6, resources.GetString("checkBox6.ToolTipTitle"));
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            this.helpProvider.SetShowHelp(this.checkBox5, ((bool)(resources.GetObject("checkBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox5, resources.GetString("checkBox5.ToolTipTitle"));
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            this.helpProvider.SetShowHelp(this.checkBox4, ((bool)(resources.GetObject("checkBox4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox4, resources.GetString("checkBox4.ToolTipTitle"));
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3"),
            resources.GetString("comboBox1.Items4"),
            resources.GetString("comboBox1.Items5"),
            resources.GetString("comboBox1.Items6")});
            this.comboBox1.Name = "comboBox1";
            this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.helpProvider.SetShowHelp(this.checkBox2, ((bool)(resources.GetObject("checkBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
            // 
            // cbTyp
            // 
            this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbTyp, "cbTyp");
            this.cbTyp.Items.AddRange(new object[] {
            resources.GetString("cbTyp.Items"),
            resources.GetString("cbTyp.Items1"),
            resources.GetString("cbTyp.Items2"),
            resources.GetString("cbTyp.Items3")});
            this.cbTyp.Name = "cbTyp";
            this.helpProvider.SetShowHelp(this.cbTyp, ((bool)(resources.GetObject("cbTyp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbTyp, resources.GetString("cbTyp.ToolTipTitle"));
            this.cbTyp.SelectedIndexChanged += new System.EventHandler(this.cbTyp_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.helpProvider.SetShowHelp(this.checkBox3, ((bool)(resources.GetObject("checkBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox3, resources.GetString("checkBox3.ToolTipTitle"));
            // 
            // panelTree
            // 
            this.panelTree.Controls.Add(this.treeView1);
            resources.ApplyResources(this.panelTree, "panelTree");
            this.panelTree.Name = "panelTree";
            this.helpProvider.SetShowHelp(this.panelTree, ((bool)(resources.GetObject("panelTree.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelTree, resources.GetString("panelTree.ToolTipTitle"));
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.CheckBoxes = true;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, ((bool)(resources.GetObject("treeView1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // panelTalcitek
            // 
            this.panelTalcitek.Controls.Add(this.label5);
            this.panelTalcitek.Controls.Add(this.button2);
            this.panelTalcitek.Controls.Add(this.button1);
            this.panelTalcitek.Controls.Add(this.button6);
            this.panelTalcitek.Controls.Add(this.button5);
            this.panelTalcitek.Controls.Add(this.button4);
            resources.ApplyResources(this.panelTalcitek, "panelTalcitek");
            this.panelTalcitek.Name = "panelTalcitek";
            this.helpProvider.SetShowHelp(this.panelTalcitek, ((bool)(resources.GetObject("panelTalcitek.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panelTalcitek, resources.GetString("panelTalcitek.ToolTipTitle"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button2, "button2");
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
            // button6
            // 
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.helpProvider.SetShowHelp(this.button6, ((bool)(resources.GetObject("button6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button6, resources.GetString("button6.ToolTipTitle"));
            this.button6.Click += new System.EventHandler(this.buttonInverze_Click);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.helpProvider.SetShowHelp(this.button5, ((bool)(resources.GetObject("button5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button5, resources.GetString("button5.ToolTipTitle"));
            this.button5.Click += new System.EventHandler(this.buttonNic_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.buttonVse_Click);
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelTalcitek, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelTree, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZestavby);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbZKorene);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknout);
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(88, 357);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TextOnly;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            this.helpProvider.SetShowHelp(this.asPanel_Zhotovitel_v_zahlavi, ((bool)(resources.GetObject("asPanel_Zhotovitel_v_zahlavi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanel_Zhotovitel_v_zahlavi, resources.GetString("asPanel_Zhotovitel_v_zahlavi.ToolTipTitle"));
            // 
            // rBZestavby
            // 
            resources.ApplyResources(this.rBZestavby, "rBZestavby");
            this.rBZestavby.Name = "rBZestavby";
            this.helpProvider.SetShowHelp(this.rBZestavby, ((bool)(resources.GetObject("rBZestavby.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rBZestavby, resources.GetString("rBZestavby.ToolTipTitle"));
            // 
            // rbZKorene
            // 
            resources.ApplyResources(this.rbZKorene, "rbZKorene");
            this.rbZKorene.Checked = true;
            this.rbZKorene.Name = "rbZKorene";
            this.helpProvider.SetShowHelp(this.rbZKorene, ((bool)(resources.GetObject("rbZKorene.ShowHelp"))));
            this.rbZKorene.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbZKorene, resources.GetString("rbZKorene.ToolTipTitle"));
            // 
            // rbNetiknout
            // 
            resources.ApplyResources(this.rbNetiknout, "rbNetiknout");
            this.rbNetiknout.Name = "rbNetiknout";
            this.helpProvider.SetShowHelp(this.rbNetiknout, ((bool)(resources.GetObject("rbNetiknout.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbNetiknout, resources.GetString("rbNetiknout.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.ucAutoLookUpTextBox2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbTyp);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.chBVsechnyUrovneObj);
            this.panel2.Controls.Add(this.chbParametryObjektu);
            this.panel2.Controls.Add(this.chBHmotnostSute);
            this.panel2.Controls.Add(this.checkBox2);
            this.panel2.Controls.Add(this.checkBox3);
            this.panel2.Controls.Add(this.cBZatridObj);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.chBZatrObj);
            this.panel2.Controls.Add(this.checkBox4);
            this.panel2.Controls.Add(this.chBezGrafEf);
            this.panel2.Controls.Add(this.checkBox5);
            this.panel2.Controls.Add(this.chBCenSoustava);
            this.panel2.Controls.Add(this.checkBox6);
            this.panel2.Controls.Add(this.chBTechnSpecif);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.chBVykazVymer);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.chBVcSoupisuObj);
            this.panel2.Controls.Add(this.checkBoxVMene);
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // chbParametryObjektu
            // 
            resources.ApplyResources(this.chbParametryObjektu, "chbParametryObjektu");
            this.chbParametryObjektu.Name = "chbParametryObjektu";
            this.helpProvider.SetShowHelp(this.chbParametryObjektu, ((bool)(resources.GetObject("chbParametryObjektu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbParametryObjektu, resources.GetString("chbParametryObjektu.ToolTipTitle"));
            this.chbParametryObjektu.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.gbFormatovani);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // gbFormatovani
            // 
            this.gbFormatovani.BackColor = System.Drawing.Color.White;
            this.gbFormatovani.Controls.Add(this.rBVodorovne);
            this.gbFormatovani.Controls.Add(this.rBSvisle);
            resources.ApplyResources(this.gbFormatovani, "gbFormatovani");
            this.gbFormatovani.HeaderHeight = 24;
            this.gbFormatovani.HomeLocation = new System.Drawing.Point(85, 0);
            this.gbFormatovani.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.TextOnly;
            this.gbFormatovani.Name = "gbFormatovani";
            this.helpProvider.SetShowHelp(this.gbFormatovani, ((bool)(resources.GetObject("gbFormatovani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.gbFormatovani, resources.GetString("gbFormatovani.ToolTipTitle"));
            // 
            // rBVodorovne
            // 
            resources.ApplyResources(this.rBVodorovne, "rBVodorovne");
            this.rBVodorovne.Checked = true;
            this.rBVodorovne.Name = "rBVodorovne";
            this.helpProvider.SetShowHelp(this.rBVodorovne, ((bool)(resources.GetObject("rBVodorovne.ShowHelp"))));
            this.rBVodorovne.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rBVodorovne, resources.GetString("rBVodorovne.ToolTipTitle"));
            // 
            // rBSvisle
            // 
            resources.ApplyResources(this.rBSvisle, "rBSvisle");
            this.rBSvisle.Name = "rBSvisle";
            this.helpProvider.SetShowHelp(this.rBSvisle, ((bool)(resources.GetObject("rBSvisle.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rBSvisle, resources.GetString("rBSvisle.ToolTipTitle"));
            this.rBSvisle.CheckedChanged += new System.EventHandler(this.rBSvisle_CheckedChanged);
            // 
            // chBVsechnyUrovneObj
            // 
            resources.ApplyResources(this.chBVsechnyUrovneObj, "chBVsechnyUrovneObj");
            this.chBVsechnyUrovneObj.Name = "chBVsechnyUrovneObj";
            this.helpProvider.SetShowHelp(this.chBVsechnyUrovneObj, ((bool)(resources.GetObject("chBVsechnyUrovneObj.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBVsechnyUrovneObj, resources.GetString("chBVsechnyUrovneObj.ToolTipTitle"));
            this.chBVsechnyUrovneObj.UseVisualStyleBackColor = true;
            // 
            // frmExpExcel
            // 
            this.AutoSavePos = false;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExpExcel";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmExpExcel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panelTree.ResumeLayout(false);
            this.panelTalcitek.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.gbFormatovani.ResumeLayout(false);
            this.gbFormatovani.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
