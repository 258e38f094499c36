namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    partial class ucRekapitulace_Polozek
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRekapitulace_Polozek));
            this.chBox_datum = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBox_stranky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbRekapZmenPolozek = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_rekap_cerp_pol_ZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rb_rekap_pol_objektu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelObdobi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.NumUpDown_OD_rok = new System.Windows.Forms.NumericUpDown();
            this.ComBox_OD_mesic = new System.Windows.Forms.ComboBox();
            this.labelMesicOd = new System.Windows.Forms.Label();
            this.labelRokOd = new System.Windows.Forms.Label();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.monthPicker1 = new AspeClient.SdileneCtrls.TextBoxs.MonthPicker();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.asPanelTrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBTridPodleCisla = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbTridPodleZnacky = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBJenZmenene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTypSestavy.SuspendLayout();
            this.asPanelObdobi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumUpDown_OD_rok)).BeginInit();
            this.aspePanel1.SuspendLayout();
            this.asPanelTrideni.SuspendLayout();
            this.SuspendLayout();
            // 
            // chBox_datum
            // 
            resources.ApplyResources(this.chBox_datum, "chBox_datum");
            this.chBox_datum.Name = "chBox_datum";
            this.chBox_datum.UseVisualStyleBackColor = true;
            // 
            // chBox_stranky
            // 
            resources.ApplyResources(this.chBox_stranky, "chBox_stranky");
            this.chBox_stranky.Name = "chBox_stranky";
            this.chBox_stranky.UseVisualStyleBackColor = true;
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.rbRekapZmenPolozek);
            this.asPanelTypSestavy.Controls.Add(this.rb_rekap_cerp_pol_ZBV);
            this.asPanelTypSestavy.Controls.Add(this.rb_rekap_pol_objektu);
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // rbRekapZmenPolozek
            // 
            resources.ApplyResources(this.rbRekapZmenPolozek, "rbRekapZmenPolozek");
            this.rbRekapZmenPolozek.Checked = true;
            this.rbRekapZmenPolozek.Name = "rbRekapZmenPolozek";
            this.rbRekapZmenPolozek.TabStop = true;
            this.rbRekapZmenPolozek.Tag = "";
            this.rbRekapZmenPolozek.UseVisualStyleBackColor = true;
            this.rbRekapZmenPolozek.CheckedChanged += new System.EventHandler(this.radioButton_changed);
            // 
            // rb_rekap_cerp_pol_ZBV
            // 
            resources.ApplyResources(this.rb_rekap_cerp_pol_ZBV, "rb_rekap_cerp_pol_ZBV");
            this.rb_rekap_cerp_pol_ZBV.Name = "rb_rekap_cerp_pol_ZBV";
            this.rb_rekap_cerp_pol_ZBV.TabStop = true;
            this.rb_rekap_cerp_pol_ZBV.Tag = "X";
            this.rb_rekap_cerp_pol_ZBV.UseVisualStyleBackColor = true;
            this.rb_rekap_cerp_pol_ZBV.CheckedChanged += new System.EventHandler(this.radioButton_changed);
            // 
            // rb_rekap_pol_objektu
            // 
            resources.ApplyResources(this.rb_rekap_pol_objektu, "rb_rekap_pol_objektu");
            this.rb_rekap_pol_objektu.Name = "rb_rekap_pol_objektu";
            this.rb_rekap_pol_objektu.TabStop = true;
            this.rb_rekap_pol_objektu.Tag = "X";
            this.rb_rekap_pol_objektu.UseVisualStyleBackColor = true;
            this.rb_rekap_pol_objektu.CheckedChanged += new System.EventHandler(this.radioButton_changed);
            // 
            // asPanelObdobi
            // 
            this.asPanelObdobi.BackColor = System.Drawing.Color.White;
            this.asPanelObdobi.Controls.Add(this.NumUpDown_OD_rok);
            this.asPanelObdobi.Controls.Add(this.ComBox_OD_mesic);
            this.asPanelObdobi.Controls.Add(this.labelMesicOd);
            this.asPanelObdobi.Controls.Add(this.labelRokOd);
            resources.ApplyResources(this.asPanelObdobi, "asPanelObdobi");
            this.asPanelObdobi.HeaderHeight = 24;
            this.asPanelObdobi.HomeLocation = new System.Drawing.Point(90, 337);
            this.asPanelObdobi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelObdobi.Name = "asPanelObdobi";
            // 
            // NumUpDown_OD_rok
            // 
            resources.ApplyResources(this.NumUpDown_OD_rok, "NumUpDown_OD_rok");
            this.NumUpDown_OD_rok.Maximum = new decimal(new int[] {
            2079,
            0,
            0,
            0});
            this.NumUpDown_OD_rok.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.NumUpDown_OD_rok.Name = "NumUpDown_OD_rok";
            this.NumUpDown_OD_rok.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // ComBox_OD_mesic
            // 
            this.ComBox_OD_mesic.FormattingEnabled = true;
            resources.ApplyResources(this.ComBox_OD_mesic, "ComBox_OD_mesic");
            this.ComBox_OD_mesic.Name = "ComBox_OD_mesic";
            // 
            // labelMesicOd
            // 
            resources.ApplyResources(this.labelMesicOd, "labelMesicOd");
            this.labelMesicOd.Name = "labelMesicOd";
            // 
            // labelRokOd
            // 
            resources.ApplyResources(this.labelRokOd, "labelRokOd");
            this.labelRokOd.Name = "labelRokOd";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // monthPicker1
            // 
            resources.ApplyResources(this.monthPicker1, "monthPicker1");
            this.monthPicker1.Name = "monthPicker1";
            this.monthPicker1.Value = new System.DateTime(2014, 9, 17, 14, 49, 36, 890);
            // 
            // aspePanel1
            // 
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.monthPicker1);
            resources.ApplyResources(this.aspePanel1, "aspePanel1");
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HomeLocation = new System.Drawing.Point(175, 127);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.aspePanel1.Name = "aspePanel1";
            // 
            // asPanelTrideni
            // 
            this.asPanelTrideni.BackColor = System.Drawing.Color.White;
            this.asPanelTrideni.Controls.Add(this.rBTridPodleCisla);
            this.asPanelTrideni.Controls.Add(this.rbTridPodleZnacky);
            resources.ApplyResources(this.asPanelTrideni, "asPanelTrideni");
            this.asPanelTrideni.HeaderHeight = 24;
            this.asPanelTrideni.HomeLocation = new System.Drawing.Point(12, 127);
            this.asPanelTrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Text;
            this.asPanelTrideni.Name = "asPanelTrideni";
            // 
            // rBTridPodleCisla
            // 
            resources.ApplyResources(this.rBTridPodleCisla, "rBTridPodleCisla");
            this.rBTridPodleCisla.Name = "rBTridPodleCisla";
            this.rBTridPodleCisla.TabStop = true;
            this.rBTridPodleCisla.UseVisualStyleBackColor = true;
            // 
            // rbTridPodleZnacky
            // 
            resources.ApplyResources(this.rbTridPodleZnacky, "rbTridPodleZnacky");
            this.rbTridPodleZnacky.Checked = true;
            this.rbTridPodleZnacky.Name = "rbTridPodleZnacky";
            this.rbTridPodleZnacky.TabStop = true;
            this.rbTridPodleZnacky.UseVisualStyleBackColor = true;
            // 
            // chBJenZmenene
            // 
            resources.ApplyResources(this.chBJenZmenene, "chBJenZmenene");
            this.chBJenZmenene.Name = "chBJenZmenene";
            this.chBJenZmenene.UseMnemonic = false;
            this.chBJenZmenene.UseVisualStyleBackColor = true;
            // 
            // ucRekapitulace_Polozek
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chBJenZmenene);
            this.Controls.Add(this.asPanelTrideni);
            this.Controls.Add(this.aspePanel1);
            this.Controls.Add(this.chBox_stranky);
            this.Controls.Add(this.chBox_datum);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelObdobi);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Name = "ucRekapitulace_Polozek";
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ucRekapitulace_Polozek_MouseClick);
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.asPanelObdobi.ResumeLayout(false);
            this.asPanelObdobi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumUpDown_OD_rok)).EndInit();
            this.aspePanel1.ResumeLayout(false);
            this.asPanelTrideni.ResumeLayout(false);
            this.asPanelTrideni.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SdileneCtrls.TextBoxs.AspeCheckBox chBox_datum;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBox_stranky;

        private SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_rekap_cerp_pol_ZBV;
        private SdileneCtrls.TextBoxs.AspeRadioButton rb_rekap_pol_objektu;

        private SdileneCtrls.Expander.AspePanel asPanelObdobi;
        private System.Windows.Forms.Label cislo_sestavy;
        private System.Windows.Forms.NumericUpDown NumUpDown_OD_rok;
        private System.Windows.Forms.ComboBox ComBox_OD_mesic;
        private System.Windows.Forms.Label labelMesicOd;
        private System.Windows.Forms.Label labelRokOd;
        private SdileneCtrls.TextBoxs.MonthPicker monthPicker1;

        private string x_txt_mesic_01 = global::AspeClient.StringResource.GetString("strLeden");
        private string x_txt_mesic_02 = global::AspeClient.StringResource.GetString("strUnor");
        private string x_txt_mesic_03 = global::AspeClient.StringResource.GetString("strBrezen");
        private string x_txt_mesic_04 = global::AspeClient.StringResource.GetString("strDuben");
        private string x_txt_mesic_05 = global::AspeClient.StringResource.GetString("strKveten");
        private string x_txt_mesic_06 = global::AspeClient.StringResource.GetString("strCerven");
        private string x_txt_mesic_07 = global::AspeClient.StringResource.GetString("strCervenec");
        private string x_txt_mesic_08 = global::AspeClient.StringResource.GetString("strSrpen");
        private string x_txt_mesic_09 = global::AspeClient.StringResource.GetString("strZari");
        private string x_txt_mesic_10 = global::AspeClient.StringResource.GetString("strRijen");
        private string x_txt_mesic_11 = global::AspeClient.StringResource.GetString("strListopad");
        private string x_txt_mesic_12 = global::AspeClient.StringResource.GetString("strProsinec");

        private SdileneCtrls.Expander.AspePanel aspePanel1;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbRekapZmenPolozek;
        private SdileneCtrls.Expander.AspePanel asPanelTrideni;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBTridPodleCisla;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbTridPodleZnacky;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBJenZmenene;
    }
}
