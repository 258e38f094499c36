namespace AspeClient.zalozkaParametry
{
    partial class ucVyporadaniProzCeny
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVyporadaniProzCeny));
            this.chbCas = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelNastaveniTisku = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbMena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.gbHromadnyTisk = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.monthPicker1 = new AspeClient.SdileneCtrls.TextBoxs.MonthPicker();
            this.cbObjednatel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbHlavicka_Dod = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbZP_hlavicka = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbStavba_hlavicka = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbKoren_hlavicka = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbNetisknout_hlavicka = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.gbZahlavi_Dod = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbZP_zahlavi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbStavba_zahlavi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbKoren_zahlavi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chbNetisknout_zahlavi = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelNastaveniTisku.SuspendLayout();
            this.gbHromadnyTisk.SuspendLayout();
            this.gbHlavicka_Dod.SuspendLayout();
            this.gbZahlavi_Dod.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chbCas
            // 
            resources.ApplyResources(this.chbCas, "chbCas");
            this.chbCas.Name = "chbCas";
            // 
            // chbDatum
            // 
            resources.ApplyResources(this.chbDatum, "chbDatum");
            this.chbDatum.Name = "chbDatum";
            // 
            // asPanelNastaveniTisku
            // 
            resources.ApplyResources(this.asPanelNastaveniTisku, "asPanelNastaveniTisku");
            this.asPanelNastaveniTisku.BackColor = System.Drawing.Color.White;
            this.asPanelNastaveniTisku.Controls.Add(this.chbMena);
            this.asPanelNastaveniTisku.Controls.Add(this.chbCas);
            this.asPanelNastaveniTisku.Controls.Add(this.chbDatum);
            this.asPanelNastaveniTisku.HeaderHeight = 24;
            this.asPanelNastaveniTisku.HomeLocation = new System.Drawing.Point(562, 221);
            this.asPanelNastaveniTisku.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelNastaveniTisku.Name = "asPanelNastaveniTisku";
            // 
            // chbMena
            // 
            resources.ApplyResources(this.chbMena, "chbMena");
            this.chbMena.Name = "chbMena";
            // 
            // gbHromadnyTisk
            // 
            resources.ApplyResources(this.gbHromadnyTisk, "gbHromadnyTisk");
            this.gbHromadnyTisk.BackColor = System.Drawing.Color.White;
            this.gbHromadnyTisk.Controls.Add(this.monthPicker1);
            this.gbHromadnyTisk.Controls.Add(this.cbObjednatel);
            this.gbHromadnyTisk.Controls.Add(this.label1);
            this.gbHromadnyTisk.HeaderHeight = 24;
            this.gbHromadnyTisk.HomeLocation = new System.Drawing.Point(16, 16);
            this.gbHromadnyTisk.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.gbHromadnyTisk.Name = "gbHromadnyTisk";
            // 
            // monthPicker1
            // 
            resources.ApplyResources(this.monthPicker1, "monthPicker1");
            this.monthPicker1.Name = "monthPicker1";
            this.monthPicker1.Value = new System.DateTime(2014, 9, 17, 14, 49, 36, 890);
            // 
            // cbObjednatel
            // 
            resources.ApplyResources(this.cbObjednatel, "cbObjednatel");
            this.cbObjednatel.FormattingEnabled = true;
            this.cbObjednatel.Name = "cbObjednatel";
            this.cbObjednatel.Tag = "X";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbHlavicka_Dod
            // 
            resources.ApplyResources(this.gbHlavicka_Dod, "gbHlavicka_Dod");
            this.gbHlavicka_Dod.BackColor = System.Drawing.Color.White;
            this.gbHlavicka_Dod.Controls.Add(this.chbZP_hlavicka);
            this.gbHlavicka_Dod.Controls.Add(this.chbStavba_hlavicka);
            this.gbHlavicka_Dod.Controls.Add(this.chbKoren_hlavicka);
            this.gbHlavicka_Dod.Controls.Add(this.chbNetisknout_hlavicka);
            this.gbHlavicka_Dod.HeaderHeight = 24;
            this.gbHlavicka_Dod.HomeLocation = new System.Drawing.Point(0, 0);
            this.gbHlavicka_Dod.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.gbHlavicka_Dod.Name = "gbHlavicka_Dod";
            // 
            // chbZP_hlavicka
            // 
            resources.ApplyResources(this.chbZP_hlavicka, "chbZP_hlavicka");
            this.chbZP_hlavicka.Name = "chbZP_hlavicka";
            this.chbZP_hlavicka.Tag = "3";
            // 
            // chbStavba_hlavicka
            // 
            resources.ApplyResources(this.chbStavba_hlavicka, "chbStavba_hlavicka");
            this.chbStavba_hlavicka.Name = "chbStavba_hlavicka";
            this.chbStavba_hlavicka.Tag = "2";
            // 
            // chbKoren_hlavicka
            // 
            resources.ApplyResources(this.chbKoren_hlavicka, "chbKoren_hlavicka");
            this.chbKoren_hlavicka.Checked = true;
            this.chbKoren_hlavicka.Name = "chbKoren_hlavicka";
            this.chbKoren_hlavicka.TabStop = true;
            this.chbKoren_hlavicka.Tag = "1";
            // 
            // chbNetisknout_hlavicka
            // 
            resources.ApplyResources(this.chbNetisknout_hlavicka, "chbNetisknout_hlavicka");
            this.chbNetisknout_hlavicka.Name = "chbNetisknout_hlavicka";
            this.chbNetisknout_hlavicka.Tag = "0";
            // 
            // gbZahlavi_Dod
            // 
            resources.ApplyResources(this.gbZahlavi_Dod, "gbZahlavi_Dod");
            this.gbZahlavi_Dod.BackColor = System.Drawing.Color.White;
            this.gbZahlavi_Dod.Controls.Add(this.chbZP_zahlavi);
            this.gbZahlavi_Dod.Controls.Add(this.chbStavba_zahlavi);
            this.gbZahlavi_Dod.Controls.Add(this.chbKoren_zahlavi);
            this.gbZahlavi_Dod.Controls.Add(this.chbNetisknout_zahlavi);
            this.gbZahlavi_Dod.HeaderHeight = 24;
            this.gbZahlavi_Dod.HomeLocation = new System.Drawing.Point(208, 0);
            this.gbZahlavi_Dod.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.gbZahlavi_Dod.Name = "gbZahlavi_Dod";
            // 
            // chbZP_zahlavi
            // 
            resources.ApplyResources(this.chbZP_zahlavi, "chbZP_zahlavi");
            this.chbZP_zahlavi.Name = "chbZP_zahlavi";
            this.chbZP_zahlavi.Tag = "3";
            // 
            // chbStavba_zahlavi
            // 
            resources.ApplyResources(this.chbStavba_zahlavi, "chbStavba_zahlavi");
            this.chbStavba_zahlavi.Name = "chbStavba_zahlavi";
            this.chbStavba_zahlavi.Tag = "2";
            // 
            // chbKoren_zahlavi
            // 
            resources.ApplyResources(this.chbKoren_zahlavi, "chbKoren_zahlavi");
            this.chbKoren_zahlavi.Checked = true;
            this.chbKoren_zahlavi.Name = "chbKoren_zahlavi";
            this.chbKoren_zahlavi.TabStop = true;
            this.chbKoren_zahlavi.Tag = "1";
            // 
            // chbNetisknout_zahlavi
            // 
            resources.ApplyResources(this.chbNetisknout_zahlavi, "chbNetisknout_zahlavi");
            this.chbNetisknout_zahlavi.Name = "chbNetisknout_zahlavi";
            this.chbNetisknout_zahlavi.Tag = "0";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.gbHlavicka_Dod);
            this.panel1.Controls.Add(this.gbZahlavi_Dod);
            this.panel1.Name = "panel1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucVyporadaniProzCeny
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbHromadnyTisk);
            this.Controls.Add(this.asPanelNastaveniTisku);
            this.Name = "ucVyporadaniProzCeny";
            this.asPanelNastaveniTisku.ResumeLayout(false);
            this.asPanelNastaveniTisku.PerformLayout();
            this.gbHromadnyTisk.ResumeLayout(false);
            this.gbHromadnyTisk.PerformLayout();
            this.gbHlavicka_Dod.ResumeLayout(false);
            this.gbHlavicka_Dod.PerformLayout();
            this.gbZahlavi_Dod.ResumeLayout(false);
            this.gbZahlavi_Dod.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbCas;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbDatum;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelNastaveniTisku;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbMena;
        private AspeClient.SdileneCtrls.Expander.AspePanel gbHromadnyTisk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbObjednatel;
        private AspeClient.SdileneCtrls.Expander.AspePanel gbHlavicka_Dod;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton chbZP_hlavicka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton chbStavba_hlavicka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton chbKoren_hlavicka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton chbNetisknout_hlavicka;
        private AspeClient.SdileneCtrls.Expander.AspePanel gbZahlavi_Dod;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton chbStavba_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton chbKoren_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton chbNetisknout_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton chbZP_zahlavi;
        private System.Windows.Forms.Panel panel1;
        private AspeClient.SdileneCtrls.TextBoxs.MonthPicker monthPicker1;
        private System.Windows.Forms.Label cislo_sestavy;
    }
}
