namespace AspeClient.zalozkaParametry.Modul_18_ZBV
{
    partial class ucZaverecneZBVOBJEKTY
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed objects should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZaverecneZBVOBJEKTY));
            this.chBTiskDatumCas = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBZaverecneZBV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBsDPH = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.SuspendLayout();
            // 
            // chBTiskDatumCas
            // 
            this.chBTiskDatumCas.Checked = true;
            this.chBTiskDatumCas.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chBTiskDatumCas, "chBTiskDatumCas");
            this.chBTiskDatumCas.Name = "chBTiskDatumCas";
            // 
            // chBZaverecneZBV
            // 
            this.chBZaverecneZBV.Checked = true;
            this.chBZaverecneZBV.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chBZaverecneZBV, "chBZaverecneZBV");
            this.chBZaverecneZBV.Name = "chBZaverecneZBV";
            this.chBZaverecneZBV.UseVisualStyleBackColor = true;
            // 
            // chBsDPH
            // 
            this.chBsDPH.Checked = true;
            this.chBsDPH.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chBsDPH, "chBsDPH");
            this.chBsDPH.Name = "chBsDPH";
            this.chBsDPH.UseVisualStyleBackColor = true;
            // 
            // ucZaverecneZBVOBJEKTY
            // 
            this.Controls.Add(this.chBsDPH);
            this.Controls.Add(this.chBZaverecneZBV);
            this.Controls.Add(this.chBTiskDatumCas);
            this.Name = "ucZaverecneZBVOBJEKTY";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private SdileneCtrls.TextBoxs.AspeCheckBox chBTiskDatumCas;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBZaverecneZBV;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBsDPH;
    }
}
