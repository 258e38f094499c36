namespace AspeClient.zalozkaParametry.Modul_01_ASPE
{
    partial class ucTypovaUrovenStavby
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTypovaUrovenStavby));
            this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chB_zobraz_kategorii_0 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rb_ZBV_01 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelTypSestavy.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelTypSestavy
            // 
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.chB_zobraz_kategorii_0);
            this.asPanelTypSestavy.Controls.Add(this.rb_ZBV_01);
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.SystemDefault;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // chB_zobraz_kategorii_0
            // 
            resources.ApplyResources(this.chB_zobraz_kategorii_0, "chB_zobraz_kategorii_0");
            this.chB_zobraz_kategorii_0.Name = "chB_zobraz_kategorii_0";
            this.chB_zobraz_kategorii_0.UseVisualStyleBackColor = true;
            // 
            // rb_ZBV_01
            // 
            resources.ApplyResources(this.rb_ZBV_01, "rb_ZBV_01");
            this.rb_ZBV_01.Name = "rb_ZBV_01";
            this.rb_ZBV_01.TabStop = true;
            this.rb_ZBV_01.UseVisualStyleBackColor = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            //
            // ucTypovaUrovenStavby
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Name = "ucTypovaUrovenStavby";
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rb_ZBV_01;
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB_zobraz_kategorii_0;

    }
}
