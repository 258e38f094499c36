namespace AspeClient.zalozkaParametry.Modul_17_Technologicky_model
{
    partial class ucTMZatrideniPolozek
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTMZatrideniPolozek));
            this.asPanelZhotVZahl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton20 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton19 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton18 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.aspeCheckBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelZhotVZahl.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelZhotVZahl
            // 
            this.asPanelZhotVZahl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVZahl.Controls.Add(this.radioButton20);
            this.asPanelZhotVZahl.Controls.Add(this.radioButton19);
            this.asPanelZhotVZahl.Controls.Add(this.radioButton18);
            resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
            this.asPanelZhotVZahl.HeaderHeight = 24;
            this.asPanelZhotVZahl.HomeLocation = new System.Drawing.Point(1109, 45);
            this.asPanelZhotVZahl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanelZhotVZahl.Name = "asPanelZhotVZahl";
            // 
            // radioButton20
            // 
            resources.ApplyResources(this.radioButton20, "radioButton20");
            this.radioButton20.Name = "radioButton20";
            // 
            // radioButton19
            // 
            resources.ApplyResources(this.radioButton19, "radioButton19");
            this.radioButton19.Checked = true;
            this.radioButton19.Name = "radioButton19";
            this.radioButton19.TabStop = true;
            // 
            // radioButton18
            // 
            resources.ApplyResources(this.radioButton18, "radioButton18");
            this.radioButton18.Name = "radioButton18";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.Red;
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // aspeCheckBox1
            // 
            resources.ApplyResources(this.aspeCheckBox1, "aspeCheckBox1");
            this.aspeCheckBox1.Checked = true;
            this.aspeCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aspeCheckBox1.Name = "aspeCheckBox1";
            // 
            // ucTMZatrideniPolozek
            // 
            this.Controls.Add(this.aspeCheckBox1);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelZhotVZahl);
            this.Name = "ucTMZatrideniPolozek";
            resources.ApplyResources(this, "$this");
            this.asPanelZhotVZahl.ResumeLayout(false);
            this.asPanelZhotVZahl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotVZahl;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton18;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton19;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton20;
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox aspeCheckBox1;

    }
}
