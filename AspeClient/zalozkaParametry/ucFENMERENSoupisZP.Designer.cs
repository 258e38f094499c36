#pragma warning disable 1591

namespace AspeClient.zalozkaParametry
{
    partial class ucFENMERENSoupisZP
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelOd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cb_Pouze_Cerpane;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cb_tisk_podpisy_zapati;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cb_tisk_datum_cas;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_obj_skladba;
        private System.Windows.Forms.ComboBox CB_OBJ;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelDo;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label4;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZestavby;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZKorene;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknout;
        private System.Windows.Forms.Label lbCisloSestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbTiskPozastavky;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtZaZhotoviteleDne;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtZaObjednateleDne;
        private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel3;
        private AspeClient.SdileneCtrls.Expander.AspePanel pProstavenost;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbVMene;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbProcento;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbPoznamka;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.zalozkaParametry.ucFENMERENSoupisZP));
            this.asPanelOd = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_Pouze_Cerpane = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cb_tisk_podpisy_zapati = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cb_tisk_datum_cas = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanel_obj_skladba = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.CB_OBJ = new System.Windows.Forms.ComboBox();
            this.asPanelDo = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.asPanel_Zhotovitel_v_zahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZestavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZKorene = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknout = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.lbCisloSestavy = new System.Windows.Forms.Label();
            this.chbTiskPozastavky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.tbPoznamka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.aspePanel2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.dtZaZhotoviteleDne = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.dtZaObjednateleDne = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.aspePanel3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.pProstavenost = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbVMene = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbProcento = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelOd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.asPanel_obj_skladba.SuspendLayout();
            this.asPanelDo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.aspePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtZaZhotoviteleDne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtZaObjednateleDne)).BeginInit();
            this.aspePanel3.SuspendLayout();
            this.pProstavenost.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelOd
            // 
            this.asPanelOd.BackColor = System.Drawing.Color.White;
            this.asPanelOd.Controls.Add(this.comboBox1);
            this.asPanelOd.Controls.Add(this.label2);
            this.asPanelOd.Controls.Add(this.numericUpDown1);
            this.asPanelOd.Controls.Add(this.label1);
            resources.ApplyResources(this.asPanelOd, "asPanelOd");
            this.asPanelOd.HeaderHeight = 24;
            this.asPanelOd.HomeLocation = new System.Drawing.Point(22, 16);
            this.asPanelOd.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelOd.Name = "asPanelOd";
            this.asPanelOd.Tag = "X";
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
                                                                    2100,
                                                                    0,
                                                                    0,
                                                                    0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
                                                                    1900,
                                                                    0,
                                                                    0,
                                                                    0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
                                                                  1900,
                                                                  0,
                                                                  0,
                                                                  0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cb_Pouze_Cerpane
            // 
            resources.ApplyResources(this.cb_Pouze_Cerpane, "cb_Pouze_Cerpane");
            this.cb_Pouze_Cerpane.Name = "cb_Pouze_Cerpane";
            this.cb_Pouze_Cerpane.Tag = "X";
            // 
            // cb_tisk_podpisy_zapati
            // 
            resources.ApplyResources(this.cb_tisk_podpisy_zapati, "cb_tisk_podpisy_zapati");
            this.cb_tisk_podpisy_zapati.Name = "cb_tisk_podpisy_zapati";
            this.cb_tisk_podpisy_zapati.Tag = "";
            // 
            // cb_tisk_datum_cas
            // 
            resources.ApplyResources(this.cb_tisk_datum_cas, "cb_tisk_datum_cas");
            this.cb_tisk_datum_cas.Name = "cb_tisk_datum_cas";
            this.cb_tisk_datum_cas.Tag = "";
            // 
            // asPanel_obj_skladba
            // 
            this.asPanel_obj_skladba.BackColor = System.Drawing.Color.White;
            this.asPanel_obj_skladba.Controls.Add(this.CB_OBJ);
            resources.ApplyResources(this.asPanel_obj_skladba, "asPanel_obj_skladba");
            this.asPanel_obj_skladba.HeaderHeight = 24;
            this.asPanel_obj_skladba.HomeLocation = new System.Drawing.Point(22, 116);
            this.asPanel_obj_skladba.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_obj_skladba.Name = "asPanel_obj_skladba";
            // 
            // CB_OBJ
            // 
            this.CB_OBJ.FormattingEnabled = true;
            resources.ApplyResources(this.CB_OBJ, "CB_OBJ");
            this.CB_OBJ.Name = "CB_OBJ";
            // 
            // asPanelDo
            // 
            this.asPanelDo.BackColor = System.Drawing.Color.White;
            this.asPanelDo.Controls.Add(this.comboBox2);
            this.asPanelDo.Controls.Add(this.label3);
            this.asPanelDo.Controls.Add(this.numericUpDown2);
            this.asPanelDo.Controls.Add(this.label4);
            resources.ApplyResources(this.asPanelDo, "asPanelDo");
            this.asPanelDo.HeaderHeight = 24;
            this.asPanelDo.HomeLocation = new System.Drawing.Point(267, 16);
            this.asPanelDo.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelDo.Name = "asPanelDo";
            this.asPanelDo.Tag = "X";
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericUpDown2
            // 
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Maximum = new decimal(new int[] {
                                                                    2100,
                                                                    0,
                                                                    0,
                                                                    0});
            this.numericUpDown2.Minimum = new decimal(new int[] {
                                                                    1900,
                                                                    0,
                                                                    0,
                                                                    0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Value = new decimal(new int[] {
                                                                  1900,
                                                                  0,
                                                                  0,
                                                                  0});
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZestavby);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbZKorene);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknout);
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(551, 194);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            // 
            // rBZestavby
            // 
            resources.ApplyResources(this.rBZestavby, "rBZestavby");
            this.rBZestavby.Name = "rBZestavby";
            // 
            // rbZKorene
            // 
            resources.ApplyResources(this.rbZKorene, "rbZKorene");
            this.rbZKorene.Checked = true;
            this.rbZKorene.Name = "rbZKorene";
            this.rbZKorene.TabStop = true;
            // 
            // rbNetiknout
            // 
            resources.ApplyResources(this.rbNetiknout, "rbNetiknout");
            this.rbNetiknout.Name = "rbNetiknout";
            // 
            // lbCisloSestavy
            // 
            resources.ApplyResources(this.lbCisloSestavy, "lbCisloSestavy");
            this.lbCisloSestavy.ForeColor = System.Drawing.Color.Maroon;
            this.lbCisloSestavy.Name = "lbCisloSestavy";
            // 
            // chbTiskPozastavky
            // 
            resources.ApplyResources(this.chbTiskPozastavky, "chbTiskPozastavky");
            this.chbTiskPozastavky.Checked = true;
            this.chbTiskPozastavky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbTiskPozastavky.Name = "chbTiskPozastavky";
            this.chbTiskPozastavky.UseVisualStyleBackColor = true;
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.tbPoznamka);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(22, 218);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // tbPoznamka
            // 
            resources.ApplyResources(this.tbPoznamka, "tbPoznamka");
            this.tbPoznamka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPoznamka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPoznamka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbPoznamka.EmptyORFull = true;
            this.tbPoznamka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbPoznamka.MaxLength = 32767;
            this.tbPoznamka.Multiline = true;
            this.tbPoznamka.Name = "tbPoznamka";
            this.tbPoznamka.PasswordChar = '\0';
            this.tbPoznamka.PovinnePole = false;
            this.tbPoznamka.ReadOnly = false;
            this.tbPoznamka.SelectionStart = 0;
            this.tbPoznamka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbPoznamka.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // aspePanel2
            // 
            this.aspePanel2.BackColor = System.Drawing.Color.White;
            this.aspePanel2.Controls.Add(this.dtZaZhotoviteleDne);
            resources.ApplyResources(this.aspePanel2, "aspePanel2");
            this.aspePanel2.HeaderHeight = 24;
            this.aspePanel2.HomeLocation = new System.Drawing.Point(22, 323);
            this.aspePanel2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel2.Name = "aspePanel2";
            // 
            // dtZaZhotoviteleDne
            // 
            this.dtZaZhotoviteleDne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtZaZhotoviteleDne.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtZaZhotoviteleDne.Checked = true;
            this.dtZaZhotoviteleDne.CustomFormat = null;
            resources.ApplyResources(this.dtZaZhotoviteleDne, "dtZaZhotoviteleDne");
            this.dtZaZhotoviteleDne.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtZaZhotoviteleDne.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtZaZhotoviteleDne.Name = "dtZaZhotoviteleDne";
            this.dtZaZhotoviteleDne.NullValue = " ";
            this.dtZaZhotoviteleDne.ReadOnly = false;
            this.dtZaZhotoviteleDne.Value = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            // 
            // dtZaObjednateleDne
            // 
            this.dtZaObjednateleDne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtZaObjednateleDne.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtZaObjednateleDne.Checked = true;
            this.dtZaObjednateleDne.CustomFormat = null;
            resources.ApplyResources(this.dtZaObjednateleDne, "dtZaObjednateleDne");
            this.dtZaObjednateleDne.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtZaObjednateleDne.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtZaObjednateleDne.Name = "dtZaObjednateleDne";
            this.dtZaObjednateleDne.NullValue = " ";
            this.dtZaObjednateleDne.ReadOnly = false;
            this.dtZaObjednateleDne.Value = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            // 
            // aspePanel3
            // 
            this.aspePanel3.BackColor = System.Drawing.Color.White;
            this.aspePanel3.Controls.Add(this.dtZaObjednateleDne);
            resources.ApplyResources(this.aspePanel3, "aspePanel3");
            this.aspePanel3.HeaderHeight = 24;
            this.aspePanel3.HomeLocation = new System.Drawing.Point(267, 323);
            this.aspePanel3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel3.Name = "aspePanel3";
            // 
            // pProstavenost
            // 
            this.pProstavenost.BackColor = System.Drawing.Color.White;
            this.pProstavenost.Controls.Add(this.rbVMene);
            this.pProstavenost.Controls.Add(this.rbProcento);
            resources.ApplyResources(this.pProstavenost, "pProstavenost");
            this.pProstavenost.HeaderHeight = 24;
            this.pProstavenost.HomeLocation = new System.Drawing.Point(267, 116);
            this.pProstavenost.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.pProstavenost.Name = "pProstavenost";
            // 
            // rbVMene
            // 
            resources.ApplyResources(this.rbVMene, "rbVMene");
            this.rbVMene.Checked = true;
            this.rbVMene.Name = "rbVMene";
            this.rbVMene.TabStop = true;
            // 
            // rbProcento
            // 
            resources.ApplyResources(this.rbProcento, "rbProcento");
            this.rbProcento.Name = "rbProcento";
            // 
            // ucFENMERENSoupisZP
            // 
            this.Controls.Add(this.pProstavenost);
            this.Controls.Add(this.aspePanel3);
            this.Controls.Add(this.aspePanel2);
            this.Controls.Add(this.aspePanel1);
            this.Controls.Add(this.chbTiskPozastavky);
            this.Controls.Add(this.lbCisloSestavy);
            this.Controls.Add(this.asPanel_obj_skladba);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.asPanelDo);
            this.Controls.Add(this.cb_tisk_datum_cas);
            this.Controls.Add(this.cb_tisk_podpisy_zapati);
            this.Controls.Add(this.cb_Pouze_Cerpane);
            this.Controls.Add(this.asPanelOd);
            this.Name = "ucFENMERENSoupisZP";
            resources.ApplyResources(this, "$this");
            this.asPanelOd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.asPanel_obj_skladba.ResumeLayout(false);
            this.asPanelDo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.aspePanel1.ResumeLayout(false);
            this.aspePanel1.PerformLayout();
            this.aspePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtZaZhotoviteleDne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtZaObjednateleDne)).EndInit();
            this.aspePanel3.ResumeLayout(false);
            this.pProstavenost.ResumeLayout(false);
            this.pProstavenost.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

#pragma warning restore 1591
