namespace AspeClient.zalozkaParametry
{
    partial class ucSdruzeniCelkoveCerpani
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSdruzeniCelkoveCerpani));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.gb_Obdobi_Do = new System.Windows.Forms.GroupBox();
            this.asPanelZhotVZahl = new SdileneCtrls.Expander.AspePanel();
            this.rBZestavby = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZKorene = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknout = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbDatumCasVZahlavi = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chBTiskJenCerpane = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.asPanelZhotVZahl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // gb_Obdobi_Do
            // 
            resources.ApplyResources(this.gb_Obdobi_Do, "gb_Obdobi_Do");
            this.gb_Obdobi_Do.Name = "gb_Obdobi_Do";
            this.gb_Obdobi_Do.TabStop = false;
            // 
            // asPanelZhotVZahl
            // 
            this.asPanelZhotVZahl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVZahl.Controls.Add(this.rBZestavby);
            this.asPanelZhotVZahl.Controls.Add(this.rbZKorene);
            this.asPanelZhotVZahl.Controls.Add(this.rbNetiknout);
            resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
            this.asPanelZhotVZahl.HeaderHeight = 24;
            this.asPanelZhotVZahl.HomeLocation = new System.Drawing.Point(3, 3);
            this.asPanelZhotVZahl.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZhotVZahl.Name = "asPanelZhotVZahl";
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
            // cbDatumCasVZahlavi
            // 
            resources.ApplyResources(this.cbDatumCasVZahlavi, "cbDatumCasVZahlavi");
            this.cbDatumCasVZahlavi.Name = "cbDatumCasVZahlavi";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.asPanelZhotVZahl);
            this.panel1.Controls.Add(this.cbDatumCasVZahlavi);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chBTiskJenCerpane
            // 
            resources.ApplyResources(this.chBTiskJenCerpane, "chBTiskJenCerpane");
            this.chBTiskJenCerpane.Checked = true;
            this.chBTiskJenCerpane.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBTiskJenCerpane.Name = "chBTiskJenCerpane";
            this.chBTiskJenCerpane.UseVisualStyleBackColor = true;
            // 
            // ucSdruzeniCelkoveCerpani
            // 
            this.Controls.Add(this.chBTiskJenCerpane);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gb_Obdobi_Do);
            this.Controls.Add(this.cislo_sestavy);
            this.Name = "ucSdruzeniCelkoveCerpani";
            resources.ApplyResources(this, "$this");
            this.asPanelZhotVZahl.ResumeLayout(false);
            this.asPanelZhotVZahl.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public System.Windows.Forms.Control GetOptionalTab()
        {
            ZalozkaVolitelne.Volitelne oVoluteln = new ZalozkaVolitelne.Volitelne();
            oVoluteln.pridejControl(panel1, new System.Drawing.Point(16, 80));
            return oVoluteln;
        }

        private System.Data.DataTable dtParametry;
        private int typTisku;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox cbDatumCasVZahlavi;
        private System.Windows.Forms.Label cislo_sestavy;
        private System.Windows.Forms.GroupBox gb_Obdobi_Do;
        private string Nazev_Sestavy = "";
        private AspeServer.Interface.IPrvek prvek;
        private System.Collections.ArrayList Kod_OBJ_OS = new System.Collections.ArrayList();
        private System.Data.DataSet DS_ZP_investori;
        private int x_cislo_sestavy;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknout;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbZKorene;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZestavby;
  private SdileneCtrls.Expander.AspePanel asPanelZhotVZahl;
        private System.Windows.Forms.Panel panel1;
        private QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox chBTiskJenCerpane;

    }
}
