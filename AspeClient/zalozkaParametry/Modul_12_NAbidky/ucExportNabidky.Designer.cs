namespace AspeClient.zalozkaParametry.Modul_12_NAbidky
{
    partial class ucExportNabidky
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucExportNabidky));
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelZhotovitelvZahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZhotovitelvZahlavi.SuspendLayout();
            this.SuspendLayout();
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.BackColor = System.Drawing.Color.Transparent;
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // asPanelZhotovitelvZahlavi
            // 
            this.asPanelZhotovitelvZahlavi.BackColor = System.Drawing.Color.White;
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanelZhotovitelvZahlavi.Controls.Add(this.rbNetiknoutZ);
            resources.ApplyResources(this.asPanelZhotovitelvZahlavi, "asPanelZhotovitelvZahlavi");
            this.asPanelZhotovitelvZahlavi.HeaderHeight = 24;
            this.asPanelZhotovitelvZahlavi.HomeLocation = new System.Drawing.Point(446, 49);
            this.asPanelZhotovitelvZahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelZhotovitelvZahlavi.Name = "asPanelZhotovitelvZahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            // 
            // rBZKoreneZ
            // 
            resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Checked = true;
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // ucExportNabidky
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelZhotovitelvZahlavi);
            this.Name = "ucExportNabidky";
            resources.ApplyResources(this, "$this");
            this.asPanelZhotovitelvZahlavi.ResumeLayout(false);
            this.asPanelZhotovitelvZahlavi.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label cislo_sestavy;
        private SdileneCtrls.Expander.AspePanel asPanelZhotovitelvZahlavi;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavbyZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rBZKoreneZ;
        private SdileneCtrls.TextBoxs.AspeRadioButton rbNetiknoutZ;
    }
}
