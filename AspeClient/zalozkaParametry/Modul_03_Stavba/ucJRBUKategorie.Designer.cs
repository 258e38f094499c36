namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    partial class ucJRBUKategorie
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_JRBU_01;
        private SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_JRBU_02;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_JRBU_03;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chchBTiskDatum;
        private SdileneCtrls.Expander.AspePanel groupBox2;
        private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
        private System.Windows.Forms.Button btnInverze;
        private System.Windows.Forms.Button btnNic;
        private System.Windows.Forms.Button btnVse;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbTriditPodleKateg;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBBezCen;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBViceMenePrace;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskZBV;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbSoupisNezkategorizovanych;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbSoupisZBVJRBU;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBExcel;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBSoupisUrovne;
        private SdileneCtrls.Ja.CheckedComboBox checkedComboBox1;
        private SdileneCtrls.Expander.AspePanel groupBox3;
        private System.Windows.Forms.Button bInverze;
        private System.Windows.Forms.Button bNic;
        private SdileneCtrls.MT.TreeViewCheck treeViewCheck1;
        private System.Windows.Forms.Button bVse;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.Ja.CheckedComboBox chBNezakategPOl;
        private SdileneCtrls.Expander.AspePanel gBRozdil;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbCena;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbMnozstvi;
        private SdileneCtrls.TextBoxs.AspeRadioButton RBZbyvakZatrideni;
        private System.Windows.Forms.Label cisloSestavy;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucJRBUKategorie));
            this.rb_JRBU_01 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTypSestavy = new SdileneCtrls.Expander.AspePanel();
            this.RBZbyvakZatrideni = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSoupisNezkategorizovanych = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbSoupisZBVJRBU = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_JRBU_03 = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_JRBU_02 = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chchBTiskDatum = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox2 = new SdileneCtrls.Expander.AspePanel();
            this.btnInverze = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnVse = new System.Windows.Forms.Button();
            this.dataGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox3 = new SdileneCtrls.Expander.AspePanel();
            this.bInverze = new System.Windows.Forms.Button();
            this.bNic = new System.Windows.Forms.Button();
            this.treeViewCheck1 = new SdileneCtrls.MT.TreeViewCheck();
            this.bVse = new System.Windows.Forms.Button();
            this.chbTriditPodleKateg = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBBezCen = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBViceMenePrace = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTiskZBV = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBExcel = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBSoupisUrovne = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkedComboBox1 = new SdileneCtrls.Ja.CheckedComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chBNezakategPOl = new SdileneCtrls.Ja.CheckedComboBox();
            this.gBRozdil = new SdileneCtrls.Expander.AspePanel();
            this.rbCena = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbMnozstvi = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cisloSestavy = new System.Windows.Forms.Label();
            this.asPanelTypSestavy.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.gBRozdil.SuspendLayout();
            this.SuspendLayout();
            // 
            // rb_JRBU_01
            // 
            resources.ApplyResources(this.rb_JRBU_01, "rb_JRBU_01");
            this.rb_JRBU_01.Checked = true;
            this.rb_JRBU_01.Name = "rb_JRBU_01";
            this.rb_JRBU_01.TabStop = true;
            this.rb_JRBU_01.Tag = "X";
            this.rb_JRBU_01.UseVisualStyleBackColor = true;
            this.rb_JRBU_01.CheckedChanged += new System.EventHandler(this.rb_JRBU_01_CheckedChanged);
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.RBZbyvakZatrideni);
            this.asPanelTypSestavy.Controls.Add(this.rbSoupisNezkategorizovanych);
            this.asPanelTypSestavy.Controls.Add(this.rbSoupisZBVJRBU);
            this.asPanelTypSestavy.Controls.Add(this.rb_JRBU_03);
            this.asPanelTypSestavy.Controls.Add(this.rb_JRBU_02);
            this.asPanelTypSestavy.Controls.Add(this.rb_JRBU_01);
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 18);
            this.asPanelTypSestavy.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            this.asPanelTypSestavy.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // RBZbyvakZatrideni
            // 
            resources.ApplyResources(this.RBZbyvakZatrideni, "RBZbyvakZatrideni");
            this.RBZbyvakZatrideni.Name = "RBZbyvakZatrideni";
            this.RBZbyvakZatrideni.TabStop = true;
            this.RBZbyvakZatrideni.Tag = "X";
            this.RBZbyvakZatrideni.UseVisualStyleBackColor = true;
            this.RBZbyvakZatrideni.CheckedChanged += new System.EventHandler(this.RBZbyvakZatrideni_CheckedChanged);
            // 
            // rbSoupisNezkategorizovanych
            // 
            resources.ApplyResources(this.rbSoupisNezkategorizovanych, "rbSoupisNezkategorizovanych");
            this.rbSoupisNezkategorizovanych.Name = "rbSoupisNezkategorizovanych";
            this.rbSoupisNezkategorizovanych.TabStop = true;
            this.rbSoupisNezkategorizovanych.Tag = "X";
            this.rbSoupisNezkategorizovanych.UseVisualStyleBackColor = true;
            this.rbSoupisNezkategorizovanych.CheckedChanged += new System.EventHandler(this.rbSoupisNezkategorizovanych_CheckedChanged);
            // 
            // rbSoupisZBVJRBU
            // 
            resources.ApplyResources(this.rbSoupisZBVJRBU, "rbSoupisZBVJRBU");
            this.rbSoupisZBVJRBU.Name = "rbSoupisZBVJRBU";
            this.rbSoupisZBVJRBU.TabStop = true;
            this.rbSoupisZBVJRBU.Tag = "X";
            this.rbSoupisZBVJRBU.UseVisualStyleBackColor = true;
            this.rbSoupisZBVJRBU.CheckedChanged += new System.EventHandler(this.rbSoupisZBVJRBU_CheckedChanged);
            // 
            // rb_JRBU_03
            // 
            resources.ApplyResources(this.rb_JRBU_03, "rb_JRBU_03");
            this.rb_JRBU_03.Name = "rb_JRBU_03";
            this.rb_JRBU_03.Tag = "X";
            this.rb_JRBU_03.UseVisualStyleBackColor = true;
            this.rb_JRBU_03.CheckedChanged += new System.EventHandler(this.rb_JRBU_03_CheckedChanged);
            // 
            // rb_JRBU_02
            // 
            resources.ApplyResources(this.rb_JRBU_02, "rb_JRBU_02");
            this.rb_JRBU_02.Name = "rb_JRBU_02";
            this.rb_JRBU_02.Tag = "X";
            this.rb_JRBU_02.UseVisualStyleBackColor = true;
            this.rb_JRBU_02.CheckedChanged += new System.EventHandler(this.rb_JRBU_02_CheckedChanged);
            // 
            // chchBTiskDatum
            // 
            resources.ApplyResources(this.chchBTiskDatum, "chchBTiskDatum");
            this.chchBTiskDatum.Name = "chchBTiskDatum";
            this.chchBTiskDatum.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.btnInverze);
            this.groupBox2.Controls.Add(this.btnNic);
            this.groupBox2.Controls.Add(this.btnVse);
            this.groupBox2.Controls.Add(this.dataGrid1);
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(14, 195);
            this.groupBox2.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.groupBox2.Name = "groupBox2";
            // 
            // btnInverze
            // 
            resources.ApplyResources(this.btnInverze, "btnInverze");
            this.btnInverze.Name = "btnInverze";
            this.btnInverze.UseVisualStyleBackColor = true;
            this.btnInverze.Click += new System.EventHandler(this.btnInverze_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(this.btnNic, "btnNic");
            this.btnNic.Name = "btnNic";
            this.btnNic.UseVisualStyleBackColor = true;
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnVse
            // 
            resources.ApplyResources(this.btnVse, "btnVse");
            this.btnVse.Name = "btnVse";
            this.btnVse.UseVisualStyleBackColor = true;
            this.btnVse.Click += new System.EventHandler(this.btnVse_Click);
            // 
            // dataGrid1
            // 
            resources.ApplyResources(this.dataGrid1, "dataGrid1");
            this.dataGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dataGrid1.Styles"));
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.bInverze);
            this.groupBox3.Controls.Add(this.bNic);
            this.groupBox3.Controls.Add(this.treeViewCheck1);
            this.groupBox3.Controls.Add(this.bVse);
            this.groupBox3.HeaderHeight = 24;
            this.groupBox3.HomeLocation = new System.Drawing.Point(12, 194);
            this.groupBox3.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Tag = "";
            // 
            // bInverze
            // 
            resources.ApplyResources(this.bInverze, "bInverze");
            this.bInverze.Name = "bInverze";
            this.bInverze.UseVisualStyleBackColor = true;
            this.bInverze.Click += new System.EventHandler(this.bInverze_Click);
            // 
            // bNic
            // 
            resources.ApplyResources(this.bNic, "bNic");
            this.bNic.Name = "bNic";
            this.bNic.UseVisualStyleBackColor = true;
            this.bNic.Click += new System.EventHandler(this.bNic_Click);
            // 
            // treeViewCheck1
            // 
            resources.ApplyResources(this.treeViewCheck1, "treeViewCheck1");
            this.treeViewCheck1.CheckBoxes = true;
            this.treeViewCheck1.Name = "treeViewCheck1";
            this.treeViewCheck1.Tag = "X";
            // 
            // bVse
            // 
            resources.ApplyResources(this.bVse, "bVse");
            this.bVse.Name = "bVse";
            this.bVse.UseVisualStyleBackColor = true;
            this.bVse.Click += new System.EventHandler(this.bVse_Click);
            // 
            // chbTriditPodleKateg
            // 
            resources.ApplyResources(this.chbTriditPodleKateg, "chbTriditPodleKateg");
            this.chbTriditPodleKateg.Name = "chbTriditPodleKateg";
            this.chbTriditPodleKateg.UseVisualStyleBackColor = true;
            this.chbTriditPodleKateg.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chBBezCen
            // 
            resources.ApplyResources(this.chBBezCen, "chBBezCen");
            this.chBBezCen.Name = "chBBezCen";
            this.chBBezCen.UseVisualStyleBackColor = true;
            // 
            // chBViceMenePrace
            // 
            resources.ApplyResources(this.chBViceMenePrace, "chBViceMenePrace");
            this.chBViceMenePrace.Name = "chBViceMenePrace";
            this.chBViceMenePrace.UseVisualStyleBackColor = true;
            this.chBViceMenePrace.CheckedChanged += new System.EventHandler(this.chBViceMenePrace_CheckedChanged);
            // 
            // chBTiskZBV
            // 
            resources.ApplyResources(this.chBTiskZBV, "chBTiskZBV");
            this.chBTiskZBV.Name = "chBTiskZBV";
            this.chBTiskZBV.UseVisualStyleBackColor = true;
            this.chBTiskZBV.CheckedChanged += new System.EventHandler(this.chBTiskZBV_CheckedChanged);
            // 
            // chBExcel
            // 
            resources.ApplyResources(this.chBExcel, "chBExcel");
            this.chBExcel.Checked = true;
            this.chBExcel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBExcel.Name = "chBExcel";
            this.chBExcel.UseVisualStyleBackColor = true;
            this.chBExcel.CheckedChanged += new System.EventHandler(this.chBExcel_CheckedChanged);
            // 
            // chBSoupisUrovne
            // 
            resources.ApplyResources(this.chBSoupisUrovne, "chBSoupisUrovne");
            this.chBSoupisUrovne.Name = "chBSoupisUrovne";
            this.chBSoupisUrovne.UseVisualStyleBackColor = true;
            this.chBSoupisUrovne.CheckedChanged += new System.EventHandler(this.chBSoupisUrovne_CheckedChanged);
            // 
            // checkedComboBox1
            // 
            resources.ApplyResources(this.checkedComboBox1, "checkedComboBox1");
            this.checkedComboBox1.CheckOnClick = true;
            this.checkedComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.checkedComboBox1.DropDownHeight = 1;
            this.checkedComboBox1.FormattingEnabled = true;
            this.checkedComboBox1.Name = "checkedComboBox1";
            this.checkedComboBox1.ValueSeparator = ", ";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chBNezakategPOl
            // 
            resources.ApplyResources(this.chBNezakategPOl, "chBNezakategPOl");
            this.chBNezakategPOl.CheckOnClick = true;
            this.chBNezakategPOl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.chBNezakategPOl.DropDownHeight = 1;
            this.chBNezakategPOl.FormattingEnabled = true;
            this.chBNezakategPOl.Name = "chBNezakategPOl";
            this.chBNezakategPOl.ValueSeparator = ", ";
            this.chBNezakategPOl.DropDownClosed += new System.EventHandler(this.chBNezakategPOl_DropDownClosed);
            // 
            // gBRozdil
            // 
            this.gBRozdil.BackColor = System.Drawing.Color.White;
            this.gBRozdil.Controls.Add(this.rbCena);
            this.gBRozdil.Controls.Add(this.rbMnozstvi);
            resources.ApplyResources(this.gBRozdil, "gBRozdil");
            this.gBRozdil.HeaderHeight = 24;
            this.gBRozdil.HomeLocation = new System.Drawing.Point(433, 60);
            this.gBRozdil.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.gBRozdil.Name = "gBRozdil";
            // 
            // rbCena
            // 
            resources.ApplyResources(this.rbCena, "rbCena");
            this.rbCena.Name = "rbCena";
            this.rbCena.TabStop = true;
            this.rbCena.UseVisualStyleBackColor = true;
            // 
            // rbMnozstvi
            // 
            resources.ApplyResources(this.rbMnozstvi, "rbMnozstvi");
            this.rbMnozstvi.Checked = true;
            this.rbMnozstvi.Name = "rbMnozstvi";
            this.rbMnozstvi.TabStop = true;
            this.rbMnozstvi.UseVisualStyleBackColor = true;
            // 
            // cisloSestavy
            // 
            resources.ApplyResources(this.cisloSestavy, "cisloSestavy");
            this.cisloSestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cisloSestavy.Name = "cisloSestavy";
            // 
            // ucJRBUKategorie
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cisloSestavy);
            this.Controls.Add(this.gBRozdil);
            this.Controls.Add(this.chBNezakategPOl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.checkedComboBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chBSoupisUrovne);
            this.Controls.Add(this.chBExcel);
            this.Controls.Add(this.chBTiskZBV);
            this.Controls.Add(this.chBViceMenePrace);
            this.Controls.Add(this.chBBezCen);
            this.Controls.Add(this.chbTriditPodleKateg);
            this.Controls.Add(this.chchBTiskDatum);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Name = "ucJRBUKategorie";
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.gBRozdil.ResumeLayout(false);
            this.gBRozdil.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
