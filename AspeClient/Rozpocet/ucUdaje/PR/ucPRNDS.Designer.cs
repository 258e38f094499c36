namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRNDS : AspeClient.Rozpocet.ucUdaje.ucUdajeBase
    {
        private System.ComponentModel.IContainer components = null;

        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        public System.Windows.Forms.Label lblNazev;
        public System.Windows.Forms.Button btnZmazSPP;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label9;
        public SdileneCtrls.TextBoxs.AspeTextBox2 tbCena;
        private System.Windows.Forms.Label label6;
        public SdileneCtrls.TextBoxs.AspeIntegerTextBox tbTrvani;
        private System.Windows.Forms.Label label5;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpDokonceni;
        private System.Windows.Forms.Label label4;
        public SdileneCtrls.TextBoxs.AspeDateTimePicker dtpZahajeni;
        private System.Windows.Forms.Label label3;
        public SdileneCtrls.TextBoxs.AspeTextBox2 tbNazev;
        public SdileneCtrls.TextBoxs.AspeTextBox tbCinnost;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TabPage tabPageChar;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxKategoria;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxDlzkaUseku;
        private System.Windows.Forms.Label label12;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxDlzkaTunelov;
        private System.Windows.Forms.Label label16;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetTunelov;
        private System.Windows.Forms.Label label17;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxDlzkaMostovMimo;
        private System.Windows.Forms.Label label14;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetMostovMimo;
        private System.Windows.Forms.Label label15;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxDlzkaMostovNa;
        private System.Windows.Forms.Label label13;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetMostovNa;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetKrizovatak;
        private System.Windows.Forms.Label label18;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetOdpocivadel;
        private System.Windows.Forms.Label label19;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetSSUD;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Panel panel3;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetCHVU;
        private System.Windows.Forms.Label label23;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetPlasicovZveri;
        private System.Windows.Forms.Label label24;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetEkoduktov;
        private System.Windows.Forms.Label label25;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxDlzkaOplotenia;
        private System.Windows.Forms.Label label26;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxDlzkaKanalizacie;
        private System.Windows.Forms.Label label27;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetOkien;
        private System.Windows.Forms.Label label28;
        public SdileneCtrls.TextBoxs.AspeTextBox DlzkaPHStien;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxPocetVariant;
        private System.Windows.Forms.Label label32;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxUPDPrispevok;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        public System.Windows.Forms.ComboBox comboBoxKlasifikace;
        public SdileneCtrls.TextBoxs.AspeTextBox textBoxVerPrerokPocet;
        private System.Windows.Forms.Label label37;
        public c1TextBoxMyExt c1TextBoxPredpokladanyInvesticnyNaklad;
        public c1TextBoxMyExt c1TextBoxPredpokladanyStavebnyNaklad;
        public System.Windows.Forms.Label label38;
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxDodavatelTELDAREL;
        private System.Windows.Forms.Label label39;
        public SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        public SdileneCtrls.Expander.AspeDescriptionExpander dropDownPopis;
        public modulCiselniky.ucAutoLookUpTextBox ucAutoLookSPP;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel8;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescLokalizacia;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescKu;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label10;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescCharTunel;
        private System.Windows.Forms.Panel panel11;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescCharKriz;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescCharOdpo;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescDruhOdpo;
        private System.Windows.Forms.Panel panel1;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescDruhSSUD;
        private System.Windows.Forms.Panel panel6;
        public System.Windows.Forms.Panel panel9;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescPodrSSUD;
        private System.Windows.Forms.Panel panel2;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescUpd;
        public SdileneCtrls.Expander.AspeDescriptionExpander DescVerPrerok;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        public System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label20;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPRNDS));
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.ucAutoLookSPP = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dropDownPopis = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.label38 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBoxDodavatelTELDAREL = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.btnZmazSPP = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbCena = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.tbTrvani = new AspeClient.SdileneCtrls.TextBoxs.AspeIntegerTextBox();
            this.lblNazev = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDokonceni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpZahajeni = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.tbNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCinnost = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tabPageChar = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.DescVerPrerok = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBoxVerPrerokPocet = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.DescUpd = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxUPDPrispevok = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.DescPodrSSUD = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DescDruhSSUD = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panel6 = new System.Windows.Forms.Panel();
            this.textBoxPocetSSUD = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.DescCharOdpo = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DescDruhOdpo = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panel3 = new System.Windows.Forms.Panel();
            this.c1TextBoxPredpokladanyStavebnyNaklad = new c1TextBoxMyExt();
            this.textBoxPocetCHVU = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.c1TextBoxPredpokladanyInvesticnyNaklad = new c1TextBoxMyExt();
            this.label23 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxPocetPlasicovZveri = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxPocetVariant = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBoxPocetEkoduktov = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxDlzkaOplotenia = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxDlzkaKanalizacie = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxPocetOkien = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.DlzkaPHStien = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxPocetOdpocivadel = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.DescCharKriz = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DescCharTunel = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DescKu = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DescLokalizacia = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxPocetMostovNa = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxDlzkaMostovNa = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxPocetTunelov = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxDlzkaTunelov = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxPocetMostovMimo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxDlzkaMostovMimo = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxPocetKrizovatak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBoxKlasifikace = new System.Windows.Forms.ComboBox();
            this.textBoxKategoria = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBoxDlzkaUseku = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label35 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokonceni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpZahajeni)).BeginInit();
            this.tabPageChar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPredpokladanyStavebnyNaklad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPredpokladanyInvesticnyNaklad)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPageChar);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.HotTrack = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.ucAutoLookSPP);
            this.tabPage1.Controls.Add(this.dropDownPopis);
            this.tabPage1.Controls.Add(this.label38);
            this.tabPage1.Controls.Add(this.ucAutoLookUpTextBoxDodavatelTELDAREL);
            this.tabPage1.Controls.Add(this.checkBox1);
            this.tabPage1.Controls.Add(this.btnZmazSPP);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.tbCena);
            this.tabPage1.Controls.Add(this.tbTrvani);
            this.tabPage1.Controls.Add(this.lblNazev);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.dtpDokonceni);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.dtpZahajeni);
            this.tabPage1.Controls.Add(this.tbNazev);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.tbCinnost);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            this.toolTip.SetToolTipTitle(this.label20, resources.GetString("label20.ToolTipTitle"));
            // 
            // ucAutoLookSPP
            // 
            this.ucAutoLookSPP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSPP.ExpressionFilter = null;
            this.ucAutoLookSPP.FirstBoxWidth = 80;
            resources.ApplyResources(this.ucAutoLookSPP, "ucAutoLookSPP");
            this.ucAutoLookSPP.Name = "ucAutoLookSPP";
            this.ucAutoLookSPP.ReadOnly = false;
            this.ucAutoLookSPP.SecondTextBoxVisible = true;
            this.ucAutoLookSPP.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSPP, ((bool)(resources.GetObject("ucAutoLookSPP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSPP, resources.GetString("ucAutoLookSPP.ToolTipTitle"));
            this.ucAutoLookSPP.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.ciselnikOrganizaceDodavatel;
            // 
            // dropDownPopis
            // 
            this.dropDownPopis.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopis.ActionIcon")));
            this.dropDownPopis.ExpandedHeight = 158;
            this.dropDownPopis.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPopis.ExpandIcon")));
            resources.ApplyResources(this.dropDownPopis, "dropDownPopis");
            this.dropDownPopis.Name = "dropDownPopis";
            this.dropDownPopis.TextColor = System.Drawing.SystemColors.WindowText;
            this.dropDownPopis.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.dropDownPopis, resources.GetString("dropDownPopis.ToolTipTitle"));
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            this.toolTip.SetToolTipTitle(this.label38, resources.GetString("label38.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBoxDodavatelTELDAREL
            // 
            this.ucAutoLookUpTextBoxDodavatelTELDAREL.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxDodavatelTELDAREL.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxDodavatelTELDAREL.FirstBoxWidth = 80;
            resources.ApplyResources(this.ucAutoLookUpTextBoxDodavatelTELDAREL, "ucAutoLookUpTextBoxDodavatelTELDAREL");
            this.ucAutoLookUpTextBoxDodavatelTELDAREL.Name = "ucAutoLookUpTextBoxDodavatelTELDAREL";
            this.ucAutoLookUpTextBoxDodavatelTELDAREL.ReadOnly = false;
            this.ucAutoLookUpTextBoxDodavatelTELDAREL.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxDodavatelTELDAREL.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxDodavatelTELDAREL, ((bool)(resources.GetObject("ucAutoLookUpTextBoxDodavatelTELDAREL.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxDodavatelTELDAREL, resources.GetString("ucAutoLookUpTextBoxDodavatelTELDAREL.ToolTipTitle"));
            this.ucAutoLookUpTextBoxDodavatelTELDAREL.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.ciselnikOrganizaceDodavatel;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // btnZmazSPP
            // 
            this.btnZmazSPP.BackgroundImage = global::AspeClient.Rozpocet.Properties.Resources.Delete;
            resources.ApplyResources(this.btnZmazSPP, "btnZmazSPP");
            this.btnZmazSPP.Name = "btnZmazSPP";
            this.helpProvider.SetShowHelp(this.btnZmazSPP, ((bool)(resources.GetObject("btnZmazSPP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.btnZmazSPP, resources.GetString("btnZmazSPP.ToolTipTitle"));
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
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // tbCena
            // 
            this.tbCena.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.tbCena.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbCena.EmptyORFull = true;
            resources.ApplyResources(this.tbCena, "tbCena");
            this.tbCena.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCena.MaxLength = 32767;
            this.tbCena.Multiline = false;
            this.tbCena.Name = "tbCena";
            this.tbCena.ReadOnly = false;
            this.tbCena.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbCena, ((bool)(resources.GetObject("tbCena.ShowHelp"))));
            this.tbCena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.tbCena, resources.GetString("tbCena.ToolTipTitle"));
            // 
            // tbTrvani
            // 
            this.tbTrvani.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.tbTrvani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbTrvani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbTrvani.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbTrvani.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbTrvani.EmptyORFull = true;
            resources.ApplyResources(this.tbTrvani, "tbTrvani");
            this.tbTrvani.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbTrvani.IntValue = 0;
            this.tbTrvani.MaxLength = 32767;
            this.tbTrvani.Multiline = false;
            this.tbTrvani.Name = "tbTrvani";
            this.tbTrvani.PasswordChar = '\0';
            this.tbTrvani.ReadOnly = false;
            this.tbTrvani.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbTrvani, ((bool)(resources.GetObject("tbTrvani.ShowHelp"))));
            this.tbTrvani.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbTrvani.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbTrvani, resources.GetString("tbTrvani.ToolTipTitle"));
            this.tbTrvani.Value = 0;
            // 
            // lblNazev
            // 
            resources.ApplyResources(this.lblNazev, "lblNazev");
            this.lblNazev.Name = "lblNazev";
            this.helpProvider.SetShowHelp(this.lblNazev, ((bool)(resources.GetObject("lblNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblNazev, resources.GetString("lblNazev.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // dtpDokonceni
            // 
            this.dtpDokonceni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDokonceni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpDokonceni.Checked = true;
            this.dtpDokonceni.CustomFormat = "d.M.yyyy";
            resources.ApplyResources(this.dtpDokonceni, "dtpDokonceni");
            this.dtpDokonceni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDokonceni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpDokonceni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpDokonceni.Name = "dtpDokonceni";
            this.dtpDokonceni.NullValue = " ";
            this.dtpDokonceni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpDokonceni, ((bool)(resources.GetObject("dtpDokonceni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtpDokonceni, resources.GetString("dtpDokonceni.ToolTipTitle"));
            this.dtpDokonceni.Value = new System.DateTime(2014, 11, 4, 15, 41, 32, 745);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // dtpZahajeni
            // 
            this.dtpZahajeni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpZahajeni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpZahajeni.Checked = true;
            this.dtpZahajeni.CustomFormat = "d.M.yyyy";
            resources.ApplyResources(this.dtpZahajeni, "dtpZahajeni");
            this.dtpZahajeni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpZahajeni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpZahajeni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpZahajeni.Name = "dtpZahajeni";
            this.dtpZahajeni.NullValue = " ";
            this.dtpZahajeni.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.dtpZahajeni, ((bool)(resources.GetObject("dtpZahajeni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dtpZahajeni, resources.GetString("dtpZahajeni.ToolTipTitle"));
            this.dtpZahajeni.Value = new System.DateTime(2014, 11, 4, 15, 41, 32, 771);
            // 
            // tbNazev
            // 
            this.tbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.tbNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbNazev.EmptyORFull = true;
            resources.ApplyResources(this.tbNazev, "tbNazev");
            this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbNazev.MaxLength = 32767;
            this.tbNazev.Multiline = false;
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.ReadOnly = false;
            this.tbNazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
            this.tbNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // tbCinnost
            // 
            this.tbCinnost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCinnost.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbCinnost.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbCinnost.EmptyORFull = true;
            resources.ApplyResources(this.tbCinnost, "tbCinnost");
            this.tbCinnost.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbCinnost.MaxLength = 32767;
            this.tbCinnost.Multiline = false;
            this.tbCinnost.Name = "tbCinnost";
            this.tbCinnost.PasswordChar = '\0';
            this.tbCinnost.ReadOnly = false;
            this.tbCinnost.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.tbCinnost, ((bool)(resources.GetObject("tbCinnost.ShowHelp"))));
            this.tbCinnost.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbCinnost.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.tbCinnost, resources.GetString("tbCinnost.ToolTipTitle"));
            // 
            // tabPageChar
            // 
            resources.ApplyResources(this.tabPageChar, "tabPageChar");
            this.tabPageChar.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageChar.Controls.Add(this.tableLayoutPanel1);
            this.tabPageChar.Controls.Add(this.panel9);
            this.tabPageChar.Controls.Add(this.panel8);
            this.tabPageChar.Controls.Add(this.panel5);
            this.tabPageChar.Name = "tabPageChar";
            this.helpProvider.SetShowHelp(this.tabPageChar, ((bool)(resources.GetObject("tabPageChar.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageChar, resources.GetString("tabPageChar.ToolTipTitle"));
            this.tabPageChar.Click += new System.EventHandler(this.tabPageChar_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.DescVerPrerok, 1, 18);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 17);
            this.tableLayoutPanel1.Controls.Add(this.DescUpd, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.DescPodrSSUD, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.DescDruhSSUD, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.DescCharOdpo, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.DescDruhOdpo, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.DescCharKriz, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.DescCharTunel, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.DescKu, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.DescLokalizacia, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel10, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel11, 1, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            this.tableLayoutPanel1.Click += new System.EventHandler(this.tabPageChar_Click);
            // 
            // DescVerPrerok
            // 
            this.DescVerPrerok.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescVerPrerok.ActionIcon")));
            resources.ApplyResources(this.DescVerPrerok, "DescVerPrerok");
            this.DescVerPrerok.ExpandedHeight = 120;
            this.DescVerPrerok.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescVerPrerok.ExpandIcon")));
            this.DescVerPrerok.Name = "DescVerPrerok";
            this.helpProvider.SetShowHelp(this.DescVerPrerok, ((bool)(resources.GetObject("DescVerPrerok.ShowHelp"))));
            this.DescVerPrerok.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescVerPrerok.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescVerPrerok, resources.GetString("DescVerPrerok.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.textBoxVerPrerokPocet);
            this.panel4.Controls.Add(this.label37);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // textBoxVerPrerokPocet
            // 
            this.textBoxVerPrerokPocet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxVerPrerokPocet.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxVerPrerokPocet.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxVerPrerokPocet.EmptyORFull = true;
            resources.ApplyResources(this.textBoxVerPrerokPocet, "textBoxVerPrerokPocet");
            this.textBoxVerPrerokPocet.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxVerPrerokPocet.MaxLength = 32767;
            this.textBoxVerPrerokPocet.Multiline = false;
            this.textBoxVerPrerokPocet.Name = "textBoxVerPrerokPocet";
            this.textBoxVerPrerokPocet.PasswordChar = '\0';
            this.textBoxVerPrerokPocet.ReadOnly = false;
            this.textBoxVerPrerokPocet.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxVerPrerokPocet, ((bool)(resources.GetObject("textBoxVerPrerokPocet.ShowHelp"))));
            this.textBoxVerPrerokPocet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxVerPrerokPocet.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxVerPrerokPocet, resources.GetString("textBoxVerPrerokPocet.ToolTipTitle"));
            this.textBoxVerPrerokPocet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            this.helpProvider.SetShowHelp(this.label37, ((bool)(resources.GetObject("label37.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label37, resources.GetString("label37.ToolTipTitle"));
            // 
            // DescUpd
            // 
            this.DescUpd.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescUpd.ActionIcon")));
            resources.ApplyResources(this.DescUpd, "DescUpd");
            this.DescUpd.ExpandedHeight = 120;
            this.DescUpd.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescUpd.ExpandIcon")));
            this.DescUpd.Name = "DescUpd";
            this.helpProvider.SetShowHelp(this.DescUpd, ((bool)(resources.GetObject("DescUpd.ShowHelp"))));
            this.DescUpd.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescUpd.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescUpd, resources.GetString("DescUpd.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBoxUPDPrispevok);
            this.panel2.Controls.Add(this.label34);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // textBoxUPDPrispevok
            // 
            this.textBoxUPDPrispevok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxUPDPrispevok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxUPDPrispevok.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxUPDPrispevok.EmptyORFull = true;
            resources.ApplyResources(this.textBoxUPDPrispevok, "textBoxUPDPrispevok");
            this.textBoxUPDPrispevok.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxUPDPrispevok.MaxLength = 32767;
            this.textBoxUPDPrispevok.Multiline = false;
            this.textBoxUPDPrispevok.Name = "textBoxUPDPrispevok";
            this.textBoxUPDPrispevok.PasswordChar = '\0';
            this.textBoxUPDPrispevok.ReadOnly = false;
            this.textBoxUPDPrispevok.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxUPDPrispevok, ((bool)(resources.GetObject("textBoxUPDPrispevok.ShowHelp"))));
            this.textBoxUPDPrispevok.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxUPDPrispevok.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxUPDPrispevok, resources.GetString("textBoxUPDPrispevok.ToolTipTitle"));
            this.textBoxUPDPrispevok.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            this.helpProvider.SetShowHelp(this.label34, ((bool)(resources.GetObject("label34.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label34, resources.GetString("label34.ToolTipTitle"));
            // 
            // DescPodrSSUD
            // 
            this.DescPodrSSUD.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescPodrSSUD.ActionIcon")));
            resources.ApplyResources(this.DescPodrSSUD, "DescPodrSSUD");
            this.DescPodrSSUD.ExpandedHeight = 120;
            this.DescPodrSSUD.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescPodrSSUD.ExpandIcon")));
            this.DescPodrSSUD.Name = "DescPodrSSUD";
            this.helpProvider.SetShowHelp(this.DescPodrSSUD, ((bool)(resources.GetObject("DescPodrSSUD.ShowHelp"))));
            this.DescPodrSSUD.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescPodrSSUD.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescPodrSSUD, resources.GetString("DescPodrSSUD.ToolTipTitle"));
            // 
            // DescDruhSSUD
            // 
            this.DescDruhSSUD.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescDruhSSUD.ActionIcon")));
            resources.ApplyResources(this.DescDruhSSUD, "DescDruhSSUD");
            this.DescDruhSSUD.ExpandedHeight = 120;
            this.DescDruhSSUD.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescDruhSSUD.ExpandIcon")));
            this.DescDruhSSUD.Name = "DescDruhSSUD";
            this.helpProvider.SetShowHelp(this.DescDruhSSUD, ((bool)(resources.GetObject("DescDruhSSUD.ShowHelp"))));
            this.DescDruhSSUD.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescDruhSSUD.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescDruhSSUD, resources.GetString("DescDruhSSUD.ToolTipTitle"));
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.textBoxPocetSSUD);
            this.panel6.Controls.Add(this.label21);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // textBoxPocetSSUD
            // 
            this.textBoxPocetSSUD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetSSUD.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetSSUD.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetSSUD.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetSSUD, "textBoxPocetSSUD");
            this.textBoxPocetSSUD.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetSSUD.MaxLength = 32767;
            this.textBoxPocetSSUD.Multiline = false;
            this.textBoxPocetSSUD.Name = "textBoxPocetSSUD";
            this.textBoxPocetSSUD.PasswordChar = '\0';
            this.textBoxPocetSSUD.ReadOnly = false;
            this.textBoxPocetSSUD.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetSSUD, ((bool)(resources.GetObject("textBoxPocetSSUD.ShowHelp"))));
            this.textBoxPocetSSUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetSSUD.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetSSUD, resources.GetString("textBoxPocetSSUD.ToolTipTitle"));
            this.textBoxPocetSSUD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.helpProvider.SetShowHelp(this.label21, ((bool)(resources.GetObject("label21.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label21, resources.GetString("label21.ToolTipTitle"));
            // 
            // DescCharOdpo
            // 
            this.DescCharOdpo.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescCharOdpo.ActionIcon")));
            resources.ApplyResources(this.DescCharOdpo, "DescCharOdpo");
            this.DescCharOdpo.ExpandedHeight = 120;
            this.DescCharOdpo.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescCharOdpo.ExpandIcon")));
            this.DescCharOdpo.Name = "DescCharOdpo";
            this.helpProvider.SetShowHelp(this.DescCharOdpo, ((bool)(resources.GetObject("DescCharOdpo.ShowHelp"))));
            this.DescCharOdpo.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescCharOdpo.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescCharOdpo, resources.GetString("DescCharOdpo.ToolTipTitle"));
            // 
            // DescDruhOdpo
            // 
            this.DescDruhOdpo.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescDruhOdpo.ActionIcon")));
            resources.ApplyResources(this.DescDruhOdpo, "DescDruhOdpo");
            this.DescDruhOdpo.ExpandedHeight = 120;
            this.DescDruhOdpo.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescDruhOdpo.ExpandIcon")));
            this.DescDruhOdpo.Name = "DescDruhOdpo";
            this.helpProvider.SetShowHelp(this.DescDruhOdpo, ((bool)(resources.GetObject("DescDruhOdpo.ShowHelp"))));
            this.DescDruhOdpo.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescDruhOdpo.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescDruhOdpo, resources.GetString("DescDruhOdpo.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.c1TextBoxPredpokladanyStavebnyNaklad);
            this.panel3.Controls.Add(this.textBoxPocetCHVU);
            this.panel3.Controls.Add(this.c1TextBoxPredpokladanyInvesticnyNaklad);
            this.panel3.Controls.Add(this.label23);
            this.panel3.Controls.Add(this.label30);
            this.panel3.Controls.Add(this.textBoxPocetPlasicovZveri);
            this.panel3.Controls.Add(this.label31);
            this.panel3.Controls.Add(this.label24);
            this.panel3.Controls.Add(this.textBoxPocetVariant);
            this.panel3.Controls.Add(this.label32);
            this.panel3.Controls.Add(this.textBoxPocetEkoduktov);
            this.panel3.Controls.Add(this.label25);
            this.panel3.Controls.Add(this.textBoxDlzkaOplotenia);
            this.panel3.Controls.Add(this.label26);
            this.panel3.Controls.Add(this.textBoxDlzkaKanalizacie);
            this.panel3.Controls.Add(this.label27);
            this.panel3.Controls.Add(this.textBoxPocetOkien);
            this.panel3.Controls.Add(this.label28);
            this.panel3.Controls.Add(this.DlzkaPHStien);
            this.panel3.Controls.Add(this.label29);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // c1TextBoxPredpokladanyStavebnyNaklad
            // 
            this.c1TextBoxPredpokladanyStavebnyNaklad.AcceptsTab = true;
            this.c1TextBoxPredpokladanyStavebnyNaklad.AllowDbNull = true;
            this.c1TextBoxPredpokladanyStavebnyNaklad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPredpokladanyStavebnyNaklad.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPredpokladanyStavebnyNaklad.CaseSensitive = false;
            this.c1TextBoxPredpokladanyStavebnyNaklad.CopyWithLiterals = true;
            this.c1TextBoxPredpokladanyStavebnyNaklad.Culture = 1029;
            this.c1TextBoxPredpokladanyStavebnyNaklad.CurrentTimeZone = true;
            this.c1TextBoxPredpokladanyStavebnyNaklad.CustomFormat = "";
            this.c1TextBoxPredpokladanyStavebnyNaklad.DataSource = null;
            this.c1TextBoxPredpokladanyStavebnyNaklad.DataType = typeof(decimal);
            this.c1TextBoxPredpokladanyStavebnyNaklad.DateTimeInput = true;
            this.c1TextBoxPredpokladanyStavebnyNaklad.EditMask = null;
            this.c1TextBoxPredpokladanyStavebnyNaklad.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxPredpokladanyStavebnyNaklad, "c1TextBoxPredpokladanyStavebnyNaklad");
            this.c1TextBoxPredpokladanyStavebnyNaklad.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxPredpokladanyStavebnyNaklad.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBoxPredpokladanyStavebnyNaklad.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxPredpokladanyStavebnyNaklad.JeZmenen = false;
            this.c1TextBoxPredpokladanyStavebnyNaklad.MaxLength = 32767;
            this.c1TextBoxPredpokladanyStavebnyNaklad.Multiline = false;
            this.c1TextBoxPredpokladanyStavebnyNaklad.Name = "c1TextBoxPredpokladanyStavebnyNaklad";
            this.c1TextBoxPredpokladanyStavebnyNaklad.NullText = "";
            this.c1TextBoxPredpokladanyStavebnyNaklad.PasswordChar = '\0';
            this.c1TextBoxPredpokladanyStavebnyNaklad.ReadOnly = false;
            this.c1TextBoxPredpokladanyStavebnyNaklad.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxPredpokladanyStavebnyNaklad, ((bool)(resources.GetObject("c1TextBoxPredpokladanyStavebnyNaklad.ShowHelp"))));
            this.c1TextBoxPredpokladanyStavebnyNaklad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxPredpokladanyStavebnyNaklad, resources.GetString("c1TextBoxPredpokladanyStavebnyNaklad.ToolTipTitle"));
            this.c1TextBoxPredpokladanyStavebnyNaklad.TrimEnd = true;
            this.c1TextBoxPredpokladanyStavebnyNaklad.TrimStart = false;
            this.c1TextBoxPredpokladanyStavebnyNaklad.UserCultureOverride = true;
            this.c1TextBoxPredpokladanyStavebnyNaklad.Value = resources.GetObject("c1TextBoxPredpokladanyStavebnyNaklad.Value");
            this.c1TextBoxPredpokladanyStavebnyNaklad.WordWrap = true;
            // 
            // textBoxPocetCHVU
            // 
            this.textBoxPocetCHVU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetCHVU.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetCHVU.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetCHVU.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetCHVU, "textBoxPocetCHVU");
            this.textBoxPocetCHVU.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetCHVU.MaxLength = 32767;
            this.textBoxPocetCHVU.Multiline = false;
            this.textBoxPocetCHVU.Name = "textBoxPocetCHVU";
            this.textBoxPocetCHVU.PasswordChar = '\0';
            this.textBoxPocetCHVU.ReadOnly = false;
            this.textBoxPocetCHVU.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetCHVU, ((bool)(resources.GetObject("textBoxPocetCHVU.ShowHelp"))));
            this.textBoxPocetCHVU.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetCHVU.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetCHVU, resources.GetString("textBoxPocetCHVU.ToolTipTitle"));
            this.textBoxPocetCHVU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // c1TextBoxPredpokladanyInvesticnyNaklad
            // 
            this.c1TextBoxPredpokladanyInvesticnyNaklad.AcceptsTab = false;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.AllowDbNull = true;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPredpokladanyInvesticnyNaklad.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBoxPredpokladanyInvesticnyNaklad.CaseSensitive = false;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.CopyWithLiterals = true;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.Culture = 1029;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.CurrentTimeZone = true;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.CustomFormat = "";
            this.c1TextBoxPredpokladanyInvesticnyNaklad.DataSource = null;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.DataType = typeof(decimal);
            this.c1TextBoxPredpokladanyInvesticnyNaklad.DateTimeInput = true;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.EditMask = null;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBoxPredpokladanyInvesticnyNaklad, "c1TextBoxPredpokladanyInvesticnyNaklad");
            this.c1TextBoxPredpokladanyInvesticnyNaklad.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBoxPredpokladanyInvesticnyNaklad.JeZmenen = false;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.MaxLength = 32767;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.Multiline = false;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.Name = "c1TextBoxPredpokladanyInvesticnyNaklad";
            this.c1TextBoxPredpokladanyInvesticnyNaklad.NullText = "";
            this.c1TextBoxPredpokladanyInvesticnyNaklad.PasswordChar = '\0';
            this.c1TextBoxPredpokladanyInvesticnyNaklad.ReadOnly = false;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBoxPredpokladanyInvesticnyNaklad, ((bool)(resources.GetObject("c1TextBoxPredpokladanyInvesticnyNaklad.ShowHelp"))));
            this.c1TextBoxPredpokladanyInvesticnyNaklad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.c1TextBoxPredpokladanyInvesticnyNaklad, resources.GetString("c1TextBoxPredpokladanyInvesticnyNaklad.ToolTipTitle"));
            this.c1TextBoxPredpokladanyInvesticnyNaklad.TrimEnd = true;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.TrimStart = false;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.UserCultureOverride = true;
            this.c1TextBoxPredpokladanyInvesticnyNaklad.Value = resources.GetObject("c1TextBoxPredpokladanyInvesticnyNaklad.Value");
            this.c1TextBoxPredpokladanyInvesticnyNaklad.WordWrap = true;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.helpProvider.SetShowHelp(this.label23, ((bool)(resources.GetObject("label23.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label23, resources.GetString("label23.ToolTipTitle"));
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            this.helpProvider.SetShowHelp(this.label30, ((bool)(resources.GetObject("label30.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label30, resources.GetString("label30.ToolTipTitle"));
            // 
            // textBoxPocetPlasicovZveri
            // 
            this.textBoxPocetPlasicovZveri.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetPlasicovZveri.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetPlasicovZveri.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetPlasicovZveri.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetPlasicovZveri, "textBoxPocetPlasicovZveri");
            this.textBoxPocetPlasicovZveri.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetPlasicovZveri.MaxLength = 32767;
            this.textBoxPocetPlasicovZveri.Multiline = false;
            this.textBoxPocetPlasicovZveri.Name = "textBoxPocetPlasicovZveri";
            this.textBoxPocetPlasicovZveri.PasswordChar = '\0';
            this.textBoxPocetPlasicovZveri.ReadOnly = false;
            this.textBoxPocetPlasicovZveri.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetPlasicovZveri, ((bool)(resources.GetObject("textBoxPocetPlasicovZveri.ShowHelp"))));
            this.textBoxPocetPlasicovZveri.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetPlasicovZveri.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetPlasicovZveri, resources.GetString("textBoxPocetPlasicovZveri.ToolTipTitle"));
            this.textBoxPocetPlasicovZveri.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            this.helpProvider.SetShowHelp(this.label31, ((bool)(resources.GetObject("label31.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label31, resources.GetString("label31.ToolTipTitle"));
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            this.helpProvider.SetShowHelp(this.label24, ((bool)(resources.GetObject("label24.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label24, resources.GetString("label24.ToolTipTitle"));
            // 
            // textBoxPocetVariant
            // 
            this.textBoxPocetVariant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetVariant.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetVariant.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetVariant.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetVariant, "textBoxPocetVariant");
            this.textBoxPocetVariant.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetVariant.MaxLength = 32767;
            this.textBoxPocetVariant.Multiline = false;
            this.textBoxPocetVariant.Name = "textBoxPocetVariant";
            this.textBoxPocetVariant.PasswordChar = '\0';
            this.textBoxPocetVariant.ReadOnly = false;
            this.textBoxPocetVariant.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetVariant, ((bool)(resources.GetObject("textBoxPocetVariant.ShowHelp"))));
            this.textBoxPocetVariant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetVariant.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetVariant, resources.GetString("textBoxPocetVariant.ToolTipTitle"));
            this.textBoxPocetVariant.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            this.helpProvider.SetShowHelp(this.label32, ((bool)(resources.GetObject("label32.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label32, resources.GetString("label32.ToolTipTitle"));
            // 
            // textBoxPocetEkoduktov
            // 
            this.textBoxPocetEkoduktov.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetEkoduktov.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetEkoduktov.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetEkoduktov.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetEkoduktov, "textBoxPocetEkoduktov");
            this.textBoxPocetEkoduktov.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetEkoduktov.MaxLength = 32767;
            this.textBoxPocetEkoduktov.Multiline = false;
            this.textBoxPocetEkoduktov.Name = "textBoxPocetEkoduktov";
            this.textBoxPocetEkoduktov.PasswordChar = '\0';
            this.textBoxPocetEkoduktov.ReadOnly = false;
            this.textBoxPocetEkoduktov.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetEkoduktov, ((bool)(resources.GetObject("textBoxPocetEkoduktov.ShowHelp"))));
            this.textBoxPocetEkoduktov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetEkoduktov.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetEkoduktov, resources.GetString("textBoxPocetEkoduktov.ToolTipTitle"));
            this.textBoxPocetEkoduktov.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            this.helpProvider.SetShowHelp(this.label25, ((bool)(resources.GetObject("label25.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label25, resources.GetString("label25.ToolTipTitle"));
            // 
            // textBoxDlzkaOplotenia
            // 
            this.textBoxDlzkaOplotenia.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaOplotenia.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaOplotenia.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxDlzkaOplotenia.EmptyORFull = true;
            resources.ApplyResources(this.textBoxDlzkaOplotenia, "textBoxDlzkaOplotenia");
            this.textBoxDlzkaOplotenia.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDlzkaOplotenia.MaxLength = 32767;
            this.textBoxDlzkaOplotenia.Multiline = false;
            this.textBoxDlzkaOplotenia.Name = "textBoxDlzkaOplotenia";
            this.textBoxDlzkaOplotenia.PasswordChar = '\0';
            this.textBoxDlzkaOplotenia.ReadOnly = false;
            this.textBoxDlzkaOplotenia.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxDlzkaOplotenia, ((bool)(resources.GetObject("textBoxDlzkaOplotenia.ShowHelp"))));
            this.textBoxDlzkaOplotenia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDlzkaOplotenia.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxDlzkaOplotenia, resources.GetString("textBoxDlzkaOplotenia.ToolTipTitle"));
            this.textBoxDlzkaOplotenia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            this.helpProvider.SetShowHelp(this.label26, ((bool)(resources.GetObject("label26.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label26, resources.GetString("label26.ToolTipTitle"));
            // 
            // textBoxDlzkaKanalizacie
            // 
            this.textBoxDlzkaKanalizacie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaKanalizacie.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaKanalizacie.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxDlzkaKanalizacie.EmptyORFull = true;
            resources.ApplyResources(this.textBoxDlzkaKanalizacie, "textBoxDlzkaKanalizacie");
            this.textBoxDlzkaKanalizacie.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDlzkaKanalizacie.MaxLength = 32767;
            this.textBoxDlzkaKanalizacie.Multiline = false;
            this.textBoxDlzkaKanalizacie.Name = "textBoxDlzkaKanalizacie";
            this.textBoxDlzkaKanalizacie.PasswordChar = '\0';
            this.textBoxDlzkaKanalizacie.ReadOnly = false;
            this.textBoxDlzkaKanalizacie.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxDlzkaKanalizacie, ((bool)(resources.GetObject("textBoxDlzkaKanalizacie.ShowHelp"))));
            this.textBoxDlzkaKanalizacie.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDlzkaKanalizacie.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxDlzkaKanalizacie, resources.GetString("textBoxDlzkaKanalizacie.ToolTipTitle"));
            this.textBoxDlzkaKanalizacie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            this.helpProvider.SetShowHelp(this.label27, ((bool)(resources.GetObject("label27.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label27, resources.GetString("label27.ToolTipTitle"));
            // 
            // textBoxPocetOkien
            // 
            this.textBoxPocetOkien.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetOkien.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetOkien.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetOkien.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetOkien, "textBoxPocetOkien");
            this.textBoxPocetOkien.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetOkien.MaxLength = 32767;
            this.textBoxPocetOkien.Multiline = false;
            this.textBoxPocetOkien.Name = "textBoxPocetOkien";
            this.textBoxPocetOkien.PasswordChar = '\0';
            this.textBoxPocetOkien.ReadOnly = false;
            this.textBoxPocetOkien.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetOkien, ((bool)(resources.GetObject("textBoxPocetOkien.ShowHelp"))));
            this.textBoxPocetOkien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetOkien.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetOkien, resources.GetString("textBoxPocetOkien.ToolTipTitle"));
            this.textBoxPocetOkien.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            this.helpProvider.SetShowHelp(this.label28, ((bool)(resources.GetObject("label28.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label28, resources.GetString("label28.ToolTipTitle"));
            // 
            // DlzkaPHStien
            // 
            this.DlzkaPHStien.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.DlzkaPHStien.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.DlzkaPHStien.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.DlzkaPHStien.EmptyORFull = true;
            resources.ApplyResources(this.DlzkaPHStien, "DlzkaPHStien");
            this.DlzkaPHStien.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DlzkaPHStien.MaxLength = 32767;
            this.DlzkaPHStien.Multiline = false;
            this.DlzkaPHStien.Name = "DlzkaPHStien";
            this.DlzkaPHStien.PasswordChar = '\0';
            this.DlzkaPHStien.ReadOnly = false;
            this.DlzkaPHStien.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.DlzkaPHStien, ((bool)(resources.GetObject("DlzkaPHStien.ShowHelp"))));
            this.DlzkaPHStien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DlzkaPHStien.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.DlzkaPHStien, resources.GetString("DlzkaPHStien.ToolTipTitle"));
            this.DlzkaPHStien.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            this.helpProvider.SetShowHelp(this.label29, ((bool)(resources.GetObject("label29.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label29, resources.GetString("label29.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxPocetOdpocivadel);
            this.panel1.Controls.Add(this.label19);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // textBoxPocetOdpocivadel
            // 
            this.textBoxPocetOdpocivadel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetOdpocivadel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetOdpocivadel.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetOdpocivadel.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetOdpocivadel, "textBoxPocetOdpocivadel");
            this.textBoxPocetOdpocivadel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetOdpocivadel.MaxLength = 32767;
            this.textBoxPocetOdpocivadel.Multiline = false;
            this.textBoxPocetOdpocivadel.Name = "textBoxPocetOdpocivadel";
            this.textBoxPocetOdpocivadel.PasswordChar = '\0';
            this.textBoxPocetOdpocivadel.ReadOnly = false;
            this.textBoxPocetOdpocivadel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetOdpocivadel, ((bool)(resources.GetObject("textBoxPocetOdpocivadel.ShowHelp"))));
            this.textBoxPocetOdpocivadel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetOdpocivadel.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetOdpocivadel, resources.GetString("textBoxPocetOdpocivadel.ToolTipTitle"));
            this.textBoxPocetOdpocivadel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            this.helpProvider.SetShowHelp(this.label19, ((bool)(resources.GetObject("label19.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label19, resources.GetString("label19.ToolTipTitle"));
            // 
            // DescCharKriz
            // 
            this.DescCharKriz.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescCharKriz.ActionIcon")));
            resources.ApplyResources(this.DescCharKriz, "DescCharKriz");
            this.DescCharKriz.ExpandedHeight = 120;
            this.DescCharKriz.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescCharKriz.ExpandIcon")));
            this.DescCharKriz.Name = "DescCharKriz";
            this.helpProvider.SetShowHelp(this.DescCharKriz, ((bool)(resources.GetObject("DescCharKriz.ShowHelp"))));
            this.DescCharKriz.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescCharKriz.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescCharKriz, resources.GetString("DescCharKriz.ToolTipTitle"));
            // 
            // DescCharTunel
            // 
            this.DescCharTunel.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescCharTunel.ActionIcon")));
            resources.ApplyResources(this.DescCharTunel, "DescCharTunel");
            this.DescCharTunel.ExpandedHeight = 120;
            this.DescCharTunel.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescCharTunel.ExpandIcon")));
            this.DescCharTunel.Name = "DescCharTunel";
            this.helpProvider.SetShowHelp(this.DescCharTunel, ((bool)(resources.GetObject("DescCharTunel.ShowHelp"))));
            this.DescCharTunel.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescCharTunel.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescCharTunel, resources.GetString("DescCharTunel.ToolTipTitle"));
            // 
            // DescKu
            // 
            this.DescKu.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescKu.ActionIcon")));
            resources.ApplyResources(this.DescKu, "DescKu");
            this.DescKu.ExpandedHeight = 120;
            this.DescKu.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescKu.ExpandIcon")));
            this.DescKu.Name = "DescKu";
            this.helpProvider.SetShowHelp(this.DescKu, ((bool)(resources.GetObject("DescKu.ShowHelp"))));
            this.DescKu.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescKu.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescKu, resources.GetString("DescKu.ToolTipTitle"));
            // 
            // DescLokalizacia
            // 
            this.DescLokalizacia.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescLokalizacia.ActionIcon")));
            resources.ApplyResources(this.DescLokalizacia, "DescLokalizacia");
            this.DescLokalizacia.ExpandedHeight = 120;
            this.DescLokalizacia.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DescLokalizacia.ExpandIcon")));
            this.DescLokalizacia.Name = "DescLokalizacia";
            this.DescLokalizacia.TextColor = System.Drawing.SystemColors.WindowText;
            this.DescLokalizacia.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.DescLokalizacia, resources.GetString("DescLokalizacia.ToolTipTitle"));
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label11);
            this.panel10.Controls.Add(this.label44);
            this.panel10.Controls.Add(this.label10);
            this.panel10.Controls.Add(this.textBoxPocetMostovNa);
            this.panel10.Controls.Add(this.label12);
            this.panel10.Controls.Add(this.label13);
            this.panel10.Controls.Add(this.textBoxDlzkaMostovNa);
            this.panel10.Controls.Add(this.label17);
            this.panel10.Controls.Add(this.textBoxPocetTunelov);
            this.panel10.Controls.Add(this.textBoxDlzkaTunelov);
            this.panel10.Controls.Add(this.label16);
            this.panel10.Controls.Add(this.textBoxPocetMostovMimo);
            this.panel10.Controls.Add(this.label15);
            this.panel10.Controls.Add(this.label14);
            this.panel10.Controls.Add(this.textBoxDlzkaMostovMimo);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            this.toolTip.SetToolTipTitle(this.panel10, resources.GetString("panel10.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            this.helpProvider.SetShowHelp(this.label44, ((bool)(resources.GetObject("label44.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label44, resources.GetString("label44.ToolTipTitle"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.helpProvider.SetShowHelp(this.label10, ((bool)(resources.GetObject("label10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label10, resources.GetString("label10.ToolTipTitle"));
            // 
            // textBoxPocetMostovNa
            // 
            this.textBoxPocetMostovNa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetMostovNa.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetMostovNa.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetMostovNa.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetMostovNa, "textBoxPocetMostovNa");
            this.textBoxPocetMostovNa.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetMostovNa.MaxLength = 32767;
            this.textBoxPocetMostovNa.Multiline = false;
            this.textBoxPocetMostovNa.Name = "textBoxPocetMostovNa";
            this.textBoxPocetMostovNa.PasswordChar = '\0';
            this.textBoxPocetMostovNa.ReadOnly = false;
            this.textBoxPocetMostovNa.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetMostovNa, ((bool)(resources.GetObject("textBoxPocetMostovNa.ShowHelp"))));
            this.textBoxPocetMostovNa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetMostovNa.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetMostovNa, resources.GetString("textBoxPocetMostovNa.ToolTipTitle"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.helpProvider.SetShowHelp(this.label12, ((bool)(resources.GetObject("label12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label12, resources.GetString("label12.ToolTipTitle"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.helpProvider.SetShowHelp(this.label13, ((bool)(resources.GetObject("label13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label13, resources.GetString("label13.ToolTipTitle"));
            // 
            // textBoxDlzkaMostovNa
            // 
            this.textBoxDlzkaMostovNa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaMostovNa.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaMostovNa.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxDlzkaMostovNa.EmptyORFull = true;
            resources.ApplyResources(this.textBoxDlzkaMostovNa, "textBoxDlzkaMostovNa");
            this.textBoxDlzkaMostovNa.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDlzkaMostovNa.MaxLength = 32767;
            this.textBoxDlzkaMostovNa.Multiline = false;
            this.textBoxDlzkaMostovNa.Name = "textBoxDlzkaMostovNa";
            this.textBoxDlzkaMostovNa.PasswordChar = '\0';
            this.textBoxDlzkaMostovNa.ReadOnly = false;
            this.textBoxDlzkaMostovNa.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxDlzkaMostovNa, ((bool)(resources.GetObject("textBoxDlzkaMostovNa.ShowHelp"))));
            this.textBoxDlzkaMostovNa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDlzkaMostovNa.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxDlzkaMostovNa, resources.GetString("textBoxDlzkaMostovNa.ToolTipTitle"));
            this.textBoxDlzkaMostovNa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.helpProvider.SetShowHelp(this.label17, ((bool)(resources.GetObject("label17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label17, resources.GetString("label17.ToolTipTitle"));
            // 
            // textBoxPocetTunelov
            // 
            this.textBoxPocetTunelov.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetTunelov.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetTunelov.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetTunelov.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetTunelov, "textBoxPocetTunelov");
            this.textBoxPocetTunelov.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetTunelov.MaxLength = 32767;
            this.textBoxPocetTunelov.Multiline = false;
            this.textBoxPocetTunelov.Name = "textBoxPocetTunelov";
            this.textBoxPocetTunelov.PasswordChar = '\0';
            this.textBoxPocetTunelov.ReadOnly = false;
            this.textBoxPocetTunelov.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetTunelov, ((bool)(resources.GetObject("textBoxPocetTunelov.ShowHelp"))));
            this.textBoxPocetTunelov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetTunelov.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetTunelov, resources.GetString("textBoxPocetTunelov.ToolTipTitle"));
            this.textBoxPocetTunelov.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // textBoxDlzkaTunelov
            // 
            this.textBoxDlzkaTunelov.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaTunelov.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaTunelov.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxDlzkaTunelov.EmptyORFull = true;
            resources.ApplyResources(this.textBoxDlzkaTunelov, "textBoxDlzkaTunelov");
            this.textBoxDlzkaTunelov.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDlzkaTunelov.MaxLength = 32767;
            this.textBoxDlzkaTunelov.Multiline = false;
            this.textBoxDlzkaTunelov.Name = "textBoxDlzkaTunelov";
            this.textBoxDlzkaTunelov.PasswordChar = '\0';
            this.textBoxDlzkaTunelov.ReadOnly = false;
            this.textBoxDlzkaTunelov.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxDlzkaTunelov, ((bool)(resources.GetObject("textBoxDlzkaTunelov.ShowHelp"))));
            this.textBoxDlzkaTunelov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDlzkaTunelov.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxDlzkaTunelov, resources.GetString("textBoxDlzkaTunelov.ToolTipTitle"));
            this.textBoxDlzkaTunelov.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.helpProvider.SetShowHelp(this.label16, ((bool)(resources.GetObject("label16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label16, resources.GetString("label16.ToolTipTitle"));
            // 
            // textBoxPocetMostovMimo
            // 
            this.textBoxPocetMostovMimo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetMostovMimo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetMostovMimo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetMostovMimo.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetMostovMimo, "textBoxPocetMostovMimo");
            this.textBoxPocetMostovMimo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetMostovMimo.MaxLength = 32767;
            this.textBoxPocetMostovMimo.Multiline = false;
            this.textBoxPocetMostovMimo.Name = "textBoxPocetMostovMimo";
            this.textBoxPocetMostovMimo.PasswordChar = '\0';
            this.textBoxPocetMostovMimo.ReadOnly = false;
            this.textBoxPocetMostovMimo.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetMostovMimo, ((bool)(resources.GetObject("textBoxPocetMostovMimo.ShowHelp"))));
            this.textBoxPocetMostovMimo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetMostovMimo.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetMostovMimo, resources.GetString("textBoxPocetMostovMimo.ToolTipTitle"));
            this.textBoxPocetMostovMimo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.helpProvider.SetShowHelp(this.label14, ((bool)(resources.GetObject("label14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label14, resources.GetString("label14.ToolTipTitle"));
            // 
            // textBoxDlzkaMostovMimo
            // 
            this.textBoxDlzkaMostovMimo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaMostovMimo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaMostovMimo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxDlzkaMostovMimo.EmptyORFull = true;
            resources.ApplyResources(this.textBoxDlzkaMostovMimo, "textBoxDlzkaMostovMimo");
            this.textBoxDlzkaMostovMimo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDlzkaMostovMimo.MaxLength = 32767;
            this.textBoxDlzkaMostovMimo.Multiline = false;
            this.textBoxDlzkaMostovMimo.Name = "textBoxDlzkaMostovMimo";
            this.textBoxDlzkaMostovMimo.PasswordChar = '\0';
            this.textBoxDlzkaMostovMimo.ReadOnly = false;
            this.textBoxDlzkaMostovMimo.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxDlzkaMostovMimo, ((bool)(resources.GetObject("textBoxDlzkaMostovMimo.ShowHelp"))));
            this.textBoxDlzkaMostovMimo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDlzkaMostovMimo.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxDlzkaMostovMimo, resources.GetString("textBoxDlzkaMostovMimo.ToolTipTitle"));
            this.textBoxDlzkaMostovMimo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label18);
            this.panel11.Controls.Add(this.textBoxPocetKrizovatak);
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            this.helpProvider.SetShowHelp(this.label18, ((bool)(resources.GetObject("label18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label18, resources.GetString("label18.ToolTipTitle"));
            // 
            // textBoxPocetKrizovatak
            // 
            this.textBoxPocetKrizovatak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetKrizovatak.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPocetKrizovatak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPocetKrizovatak.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPocetKrizovatak, "textBoxPocetKrizovatak");
            this.textBoxPocetKrizovatak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPocetKrizovatak.MaxLength = 32767;
            this.textBoxPocetKrizovatak.Multiline = false;
            this.textBoxPocetKrizovatak.Name = "textBoxPocetKrizovatak";
            this.textBoxPocetKrizovatak.PasswordChar = '\0';
            this.textBoxPocetKrizovatak.ReadOnly = false;
            this.textBoxPocetKrizovatak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxPocetKrizovatak, ((bool)(resources.GetObject("textBoxPocetKrizovatak.ShowHelp"))));
            this.textBoxPocetKrizovatak.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxPocetKrizovatak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxPocetKrizovatak, resources.GetString("textBoxPocetKrizovatak.ToolTipTitle"));
            this.textBoxPocetKrizovatak.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressOnlyNumm);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label39);
            this.panel9.Controls.Add(this.comboBoxKlasifikace);
            this.panel9.Controls.Add(this.textBoxKategoria);
            this.panel9.Controls.Add(this.textBoxDlzkaUseku);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            this.helpProvider.SetShowHelp(this.panel9, ((bool)(resources.GetObject("panel9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel9, resources.GetString("panel9.ToolTipTitle"));
            this.panel9.EnabledChanged += new System.EventHandler(this.panel1_EnabledChanged);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            this.toolTip.SetToolTipTitle(this.label39, resources.GetString("label39.ToolTipTitle"));
            // 
            // comboBoxKlasifikace
            // 
            this.comboBoxKlasifikace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxKlasifikace, "comboBoxKlasifikace");
            this.comboBoxKlasifikace.FormattingEnabled = true;
            this.comboBoxKlasifikace.Name = "comboBoxKlasifikace";
            this.helpProvider.SetShowHelp(this.comboBoxKlasifikace, ((bool)(resources.GetObject("comboBoxKlasifikace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.comboBoxKlasifikace, resources.GetString("comboBoxKlasifikace.ToolTipTitle"));
            // 
            // textBoxKategoria
            // 
            this.textBoxKategoria.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxKategoria.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxKategoria.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            resources.ApplyResources(this.textBoxKategoria, "textBoxKategoria");
            this.textBoxKategoria.EmptyORFull = true;
            this.textBoxKategoria.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxKategoria.MaxLength = 32767;
            this.textBoxKategoria.Multiline = false;
            this.textBoxKategoria.Name = "textBoxKategoria";
            this.textBoxKategoria.PasswordChar = '\0';
            this.textBoxKategoria.ReadOnly = false;
            this.textBoxKategoria.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxKategoria, ((bool)(resources.GetObject("textBoxKategoria.ShowHelp"))));
            this.textBoxKategoria.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxKategoria.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxKategoria, resources.GetString("textBoxKategoria.ToolTipTitle"));
            // 
            // textBoxDlzkaUseku
            // 
            this.textBoxDlzkaUseku.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaUseku.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxDlzkaUseku.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxDlzkaUseku.EmptyORFull = true;
            resources.ApplyResources(this.textBoxDlzkaUseku, "textBoxDlzkaUseku");
            this.textBoxDlzkaUseku.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxDlzkaUseku.MaxLength = 20;
            this.textBoxDlzkaUseku.Multiline = false;
            this.textBoxDlzkaUseku.Name = "textBoxDlzkaUseku";
            this.textBoxDlzkaUseku.PasswordChar = '\0';
            this.textBoxDlzkaUseku.ReadOnly = false;
            this.textBoxDlzkaUseku.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBoxDlzkaUseku, ((bool)(resources.GetObject("textBoxDlzkaUseku.ShowHelp"))));
            this.textBoxDlzkaUseku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDlzkaUseku.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBoxDlzkaUseku, resources.GetString("textBoxDlzkaUseku.ToolTipTitle"));
            this.textBoxDlzkaUseku.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumeric19_6);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label35);
            this.panel8.Controls.Add(this.label2);
            this.panel8.Controls.Add(this.label8);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            this.helpProvider.SetShowHelp(this.label35, ((bool)(resources.GetObject("label35.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label35, resources.GetString("label35.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.helpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label8, resources.GetString("label8.ToolTipTitle"));
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // ucPRNDS
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "ucPRNDS";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDokonceni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpZahajeni)).EndInit();
            this.tabPageChar.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPredpokladanyStavebnyNaklad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPredpokladanyInvesticnyNaklad)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
