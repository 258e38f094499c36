namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    partial class ucTypovaUroven
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTypovaUroven));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.rb_ZBV_01 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chB_zobraz_kategorii_0 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panelDole = new System.Windows.Forms.Panel();
            this.chBVzajemnyZApocet = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chVykazVymer = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rBtnSoupisPrace = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_ZBV_03 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_ZBV_02 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel_filtr_kategorie = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chB_pouze_kategorii_0 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB_pouze_kategorii_5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chB_pouze_kategorii_1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.gBFiltrZBV = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.cbZBV = new System.Windows.Forms.ComboBox();
            this.GBMnozViceMeneprace = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbMenePrace = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBVicePrace = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTypSestavy.SuspendLayout();
            this.panelDole.SuspendLayout();
            this.asPanel_filtr_kategorie.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gBFiltrZBV.SuspendLayout();
            this.GBMnozViceMeneprace.SuspendLayout();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // rb_ZBV_01
            // 
            resources.ApplyResources(this.rb_ZBV_01, "rb_ZBV_01");
            this.rb_ZBV_01.Name = "rb_ZBV_01";
            this.rb_ZBV_01.TabStop = true;
            this.rb_ZBV_01.Tag = "1";
            this.rb_ZBV_01.UseVisualStyleBackColor = true;
            this.rb_ZBV_01.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.chB_zobraz_kategorii_0);
            this.asPanelTypSestavy.Controls.Add(this.panelDole);
            this.asPanelTypSestavy.Controls.Add(this.rBtnSoupisPrace);
            this.asPanelTypSestavy.Controls.Add(this.rb_ZBV_03);
            this.asPanelTypSestavy.Controls.Add(this.rb_ZBV_02);
            this.asPanelTypSestavy.Controls.Add(this.rb_ZBV_01);
            this.asPanelTypSestavy.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelTypSestavy.HeaderHeight = 24;
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Disabled;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            this.asPanelTypSestavy.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // chB_zobraz_kategorii_0
            // 
            resources.ApplyResources(this.chB_zobraz_kategorii_0, "chB_zobraz_kategorii_0");
            this.chB_zobraz_kategorii_0.Name = "chB_zobraz_kategorii_0";
            this.chB_zobraz_kategorii_0.UseVisualStyleBackColor = true;
            // 
            // panelDole
            // 
            this.panelDole.BackColor = System.Drawing.Color.Transparent;
            this.panelDole.Controls.Add(this.chBVzajemnyZApocet);
            this.panelDole.Controls.Add(this.chVykazVymer);
            this.panelDole.Controls.Add(this.chPopis);
            this.panelDole.Controls.Add(this.checkBox2);
            this.panelDole.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.panelDole, "panelDole");
            this.panelDole.Name = "panelDole";
            // 
            // chBVzajemnyZApocet
            // 
            resources.ApplyResources(this.chBVzajemnyZApocet, "chBVzajemnyZApocet");
            this.chBVzajemnyZApocet.BackColor = System.Drawing.Color.White;
            this.chBVzajemnyZApocet.Name = "chBVzajemnyZApocet";
            this.chBVzajemnyZApocet.UseVisualStyleBackColor = false;
            this.chBVzajemnyZApocet.CheckedChanged += new System.EventHandler(this.chBVzajemnyZApocet_CheckedChanged);
            // 
            // chVykazVymer
            // 
            resources.ApplyResources(this.chVykazVymer, "chVykazVymer");
            this.chVykazVymer.BackColor = System.Drawing.Color.White;
            this.chVykazVymer.Name = "chVykazVymer";
            this.chVykazVymer.UseVisualStyleBackColor = false;
            // 
            // chPopis
            // 
            resources.ApplyResources(this.chPopis, "chPopis");
            this.chPopis.BackColor = System.Drawing.Color.White;
            this.chPopis.Name = "chPopis";
            this.chPopis.UseVisualStyleBackColor = false;
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.BackColor = System.Drawing.Color.White;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackColor = System.Drawing.Color.White;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // rBtnSoupisPrace
            // 
            resources.ApplyResources(this.rBtnSoupisPrace, "rBtnSoupisPrace");
            this.rBtnSoupisPrace.Name = "rBtnSoupisPrace";
            this.rBtnSoupisPrace.TabStop = true;
            this.rBtnSoupisPrace.Tag = "4";
            this.rBtnSoupisPrace.UseVisualStyleBackColor = true;
            this.rBtnSoupisPrace.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rb_ZBV_03
            // 
            resources.ApplyResources(this.rb_ZBV_03, "rb_ZBV_03");
            this.rb_ZBV_03.Name = "rb_ZBV_03";
            this.rb_ZBV_03.TabStop = true;
            this.rb_ZBV_03.Tag = "3";
            this.rb_ZBV_03.UseVisualStyleBackColor = true;
            this.rb_ZBV_03.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rb_ZBV_02
            // 
            resources.ApplyResources(this.rb_ZBV_02, "rb_ZBV_02");
            this.rb_ZBV_02.Name = "rb_ZBV_02";
            this.rb_ZBV_02.TabStop = true;
            this.rb_ZBV_02.Tag = "2";
            this.rb_ZBV_02.UseVisualStyleBackColor = true;
            this.rb_ZBV_02.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // asPanel_filtr_kategorie
            // 
            this.asPanel_filtr_kategorie.BackColor = System.Drawing.Color.White;
            this.asPanel_filtr_kategorie.Controls.Add(this.chB_pouze_kategorii_0);
            this.asPanel_filtr_kategorie.Controls.Add(this.chB_pouze_kategorii_5);
            this.asPanel_filtr_kategorie.Controls.Add(this.chB_pouze_kategorii_1);
            this.asPanel_filtr_kategorie.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanel_filtr_kategorie.HeaderHeight = 24;
            resources.ApplyResources(this.asPanel_filtr_kategorie, "asPanel_filtr_kategorie");
            this.asPanel_filtr_kategorie.HomeLocation = new System.Drawing.Point(371, 12);
            this.asPanel_filtr_kategorie.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Disabled;
            this.asPanel_filtr_kategorie.Name = "asPanel_filtr_kategorie";
            // 
            // chB_pouze_kategorii_0
            // 
            resources.ApplyResources(this.chB_pouze_kategorii_0, "chB_pouze_kategorii_0");
            this.chB_pouze_kategorii_0.Name = "chB_pouze_kategorii_0";
            this.chB_pouze_kategorii_0.UseVisualStyleBackColor = true;
            // 
            // chB_pouze_kategorii_5
            // 
            resources.ApplyResources(this.chB_pouze_kategorii_5, "chB_pouze_kategorii_5");
            this.chB_pouze_kategorii_5.Name = "chB_pouze_kategorii_5";
            this.chB_pouze_kategorii_5.UseVisualStyleBackColor = true;
            // 
            // chB_pouze_kategorii_1
            // 
            resources.ApplyResources(this.chB_pouze_kategorii_1, "chB_pouze_kategorii_1");
            this.chB_pouze_kategorii_1.Name = "chB_pouze_kategorii_1";
            this.chB_pouze_kategorii_1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.groupBox2.HeaderHeight = 24;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.HomeLocation = new System.Drawing.Point(371, 131);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Disabled;
            this.groupBox2.Name = "groupBox2";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // gBFiltrZBV
            // 
            this.gBFiltrZBV.BackColor = System.Drawing.Color.White;
            this.gBFiltrZBV.Controls.Add(this.cbZBV);
            this.gBFiltrZBV.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.gBFiltrZBV.HeaderHeight = 24;
            resources.ApplyResources(this.gBFiltrZBV, "gBFiltrZBV");
            this.gBFiltrZBV.HomeLocation = new System.Drawing.Point(371, 212);
            this.gBFiltrZBV.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Disabled;
            this.gBFiltrZBV.Name = "gBFiltrZBV";
            // 
            // cbZBV
            // 
            this.cbZBV.FormattingEnabled = true;
            resources.ApplyResources(this.cbZBV, "cbZBV");
            this.cbZBV.Name = "cbZBV";
            this.cbZBV.Tag = "X";
            // 
            // GBMnozViceMeneprace
            // 
            this.GBMnozViceMeneprace.BackColor = System.Drawing.Color.White;
            this.GBMnozViceMeneprace.Controls.Add(this.rbMenePrace);
            this.GBMnozViceMeneprace.Controls.Add(this.rBVicePrace);
            this.GBMnozViceMeneprace.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.GBMnozViceMeneprace.HeaderHeight = 24;
            resources.ApplyResources(this.GBMnozViceMeneprace, "GBMnozViceMeneprace");
            this.GBMnozViceMeneprace.HomeLocation = new System.Drawing.Point(371, 293);
            this.GBMnozViceMeneprace.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Disabled;
            this.GBMnozViceMeneprace.Name = "GBMnozViceMeneprace";
            // 
            // rbMenePrace
            // 
            resources.ApplyResources(this.rbMenePrace, "rbMenePrace");
            this.rbMenePrace.Name = "rbMenePrace";
            this.rbMenePrace.UseVisualStyleBackColor = true;
            // 
            // rBVicePrace
            // 
            resources.ApplyResources(this.rBVicePrace, "rBVicePrace");
            this.rBVicePrace.Checked = true;
            this.rBVicePrace.Name = "rBVicePrace";
            this.rBVicePrace.TabStop = true;
            this.rBVicePrace.UseVisualStyleBackColor = true;
            // 
            // ucTypovaUroven
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GBMnozViceMeneprace);
            this.Controls.Add(this.gBFiltrZBV);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.asPanel_filtr_kategorie);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Controls.Add(this.cislo_sestavy);
            this.Name = "ucTypovaUroven";
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.panelDole.ResumeLayout(false);
            this.panelDole.PerformLayout();
            this.asPanel_filtr_kategorie.ResumeLayout(false);
            this.asPanel_filtr_kategorie.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.gBFiltrZBV.ResumeLayout(false);
            this.GBMnozViceMeneprace.ResumeLayout(false);
            this.GBMnozViceMeneprace.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label cislo_sestavy;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_ZBV_01;
        private SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_ZBV_02;
        private SdileneCtrls.Expander.AspePanel asPanel_filtr_kategorie;
        private SdileneCtrls.TextBoxs.AspeCheckBox chB_pouze_kategorii_5;
        private SdileneCtrls.TextBoxs.AspeCheckBox chB_pouze_kategorii_1;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_ZBV_03;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBtnSoupisPrace;
        private SdileneCtrls.Expander.AspePanel groupBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private System.Windows.Forms.Panel panelDole;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
        private SdileneCtrls.TextBoxs.AspeCheckBox chB_pouze_kategorii_0;
        private SdileneCtrls.TextBoxs.AspeCheckBox chB_zobraz_kategorii_0;
        private SdileneCtrls.TextBoxs.AspeCheckBox chVykazVymer;
        private SdileneCtrls.TextBoxs.AspeCheckBox chPopis;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBVzajemnyZApocet;
        private SdileneCtrls.Expander.AspePanel gBFiltrZBV;
        private System.Windows.Forms.ComboBox cbZBV;
        private SdileneCtrls.Expander.AspePanel GBMnozViceMeneprace;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbMenePrace;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBVicePrace;
    }
}
