namespace AspeClient.SdileneCtrls {
    public class ucVykazKonstukcii : System.Windows.Forms.UserControl, IParametrySestavy
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Expander.AspePanel groupBox1;
        private Expander.AspePanel groupBox2;
        private TextBoxs.AspeRadioButton radioButton1;
        private TextBoxs.AspeRadioButton radioButton2;
        private TextBoxs.AspeRadioButton radioButton3;
        private TextBoxs.AspeRadioButton radioButton4;
        private TextBoxs.AspeRadioButton radioButton5;
        private TextBoxs.AspeCheckBox checkBox1;
        private TextBoxs.AspeCheckBox checkBox2;
        private TextBoxs.AspeCheckBox chbDatum;
        private TextBoxs.AspeCheckBox chbCas;
        private TextBoxs.AspeCheckBox chbFirma;
        private System.Windows.Forms.Label cislo_sestavy;

        private AspeServer.Interface.IPrvek prvek;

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
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVykazKonstukcii));
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbDatum = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbCas = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbFirma = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(12, 12);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.SystemDefault;
            this.groupBox1.Name = "groupBox1";
            // radioButton3
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // radioButton2
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // radioButton1
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // groupBox2
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.radioButton5);
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(12, 131);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.SystemDefault;
            this.groupBox2.Name = "groupBox2";
            // radioButton5
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // radioButton4
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // checkBox1
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // checkBox2
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            // chbDatum
            resources.ApplyResources(this.chbDatum, "chbDatum");
            this.chbDatum.Name = "chbDatum";
            // chbCas
            resources.ApplyResources(this.chbCas, "chbCas");
            this.chbCas.Name = "chbCas";
            // chbFirma
            resources.ApplyResources(this.chbFirma, "chbFirma");
            this.chbFirma.Name = "chbFirma";
            // cislo_sestavy
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // ucVykazKonstukcii
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chbFirma);
            this.Controls.Add(this.chbCas);
            this.Controls.Add(this.chbDatum);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucVykazKonstukcii";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public ucVykazKonstukcii() {
            InitializeComponent();
        }

        public System.Windows.Forms.Control GetOptionalTab() {
            ZalozkaVolitelne.Volitelne result = new ZalozkaVolitelne.Volitelne();
            result.pridejControl(this.chbDatum, new System.Drawing.Point(16, 16));
            result.pridejControl(this.chbCas, new System.Drawing.Point(16, 36));
            result.label1.Location = new System.Drawing.Point(180, 16);
            result.comboBox1.Location = new System.Drawing.Point(180, 33);
            return result;
        }

        public AspeServer.Interface.IPrvek VratPrvek {
            get { return prvek; }
        }

        public System.Data.DataTable DejParametry() {
            return NaplnTabulku();
        }

        private System.Data.DataTable NaplnTabulku() {
            System.Data.DataTable dtRet = new System.Data.DataTable { TableName = "Parametry" };
            dtRet.Columns.Add("ZaklBezVykazu", typeof(string));
            dtRet.Columns.Add("ZaklVykazZakl", typeof(string));
            dtRet.Columns.Add("ZaklVykazZaklNav", typeof(string));
            dtRet.Columns.Add("VseBezVykazu", typeof(string));
            dtRet.Columns.Add("VseVykazy", typeof(string));
            dtRet.Columns.Add("typ_sestavy", typeof(int));
            dtRet.Columns.Add("por_c_zakl", typeof(string));
            dtRet.Columns.Add("por_c_podp", typeof(string));
            dtRet.Columns.Add("datum", typeof(string));
            dtRet.Columns.Add("cas", typeof(string));
            dtRet.Columns.Add("firma", typeof(string));
            System.Data.DataRow dr = dtRet.NewRow();
            dr["ZaklBezVykazu"] = radioButton1.Checked ? "True" : "False";
            dr["ZaklVykazZakl"] = radioButton2.Checked ? "True" : "False";
            dr["ZaklVykazZaklNav"] = radioButton3.Checked ? "True" : "False";
            dr["VseBezVykazu"] = radioButton4.Checked ? "True" : "False";
            dr["VseVykazy"] = radioButton5.Checked ? "True" : "False";
            if (checkBox1.Checked || checkBox2.Checked)
                dr["typ_sestavy"] = 2;
            else
                dr["typ_sestavy"] = 1;
            dr["por_c_zakl"] = checkBox1.Checked.ToString();
            dr["por_c_podp"] = checkBox2.Checked.ToString();
            dr["datum"] = chbDatum.Checked.ToString();
            dr["cas"] = chbCas.Checked.ToString();
            dr["firma"] = chbFirma.Checked.ToString();
            dtRet.Rows.Add(dr);
            return dtRet;
        }

        public bool PovolTisk() {
            return true;
        }

        private void radioButton1_CheckedChanged(object sender, System.EventArgs e) {
            if (radioButton1.Checked || radioButton2.Checked || radioButton3.Checked) {
                radioButton4.Checked = radioButton5.Checked = false;
            }
        }

        private void radioButton2_CheckedChanged(object sender, System.EventArgs e) {
            if (radioButton1.Checked || radioButton2.Checked || radioButton3.Checked) {
                radioButton4.Checked = radioButton5.Checked = false;
            }
        }

        private void radioButton3_CheckedChanged(object sender, System.EventArgs e) {
            if (radioButton1.Checked || radioButton2.Checked || radioButton3.Checked) {
                radioButton4.Checked = radioButton5.Checked = false;
            }
        }

        private void radioButton4_CheckedChanged(object sender, System.EventArgs e) {
            if (radioButton4.Checked || radioButton5.Checked) {
                radioButton1.Checked = radioButton2.Checked = radioButton3.Checked = false;
            }
        }

        private void radioButton5_CheckedChanged(object sender, System.EventArgs e) {
            if (radioButton4.Checked || radioButton5.Checked) {
                radioButton1.Checked = radioButton2.Checked = radioButton3.Checked = false;
            }
        }

        #region IParametrySestavy Members
        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }
        #endregion
    }
}
