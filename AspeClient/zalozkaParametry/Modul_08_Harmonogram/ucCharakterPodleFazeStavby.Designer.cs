namespace AspeClient.zalozkaParametry.Modul_08_Harmonogram
{
    partial class ucCharakterPodleFazeStavby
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCharakterPodleFazeStavby));
            this.asPanel_Typ_Sestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBoxCharakt = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanel_Typ_Sestavy.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanel_Typ_Sestavy
            // 
            resources.ApplyResources(this.asPanel_Typ_Sestavy, "asPanel_Typ_Sestavy");
            this.asPanel_Typ_Sestavy.BackColor = System.Drawing.Color.White;
            this.asPanel_Typ_Sestavy.Controls.Add(this.chBoxCharakt);
            this.asPanel_Typ_Sestavy.HeaderHeight = 24;
            this.asPanel_Typ_Sestavy.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanel_Typ_Sestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.asPanel_Typ_Sestavy.Name = "asPanel_Typ_Sestavy";
            // 
            // chBoxCharakt
            // 
            resources.ApplyResources(this.chBoxCharakt, "chBoxCharakt");
            this.chBoxCharakt.Checked = true;
            this.chBoxCharakt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxCharakt.Name = "chBoxCharakt";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucCharakterPodleFazeStavby
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanel_Typ_Sestavy);
            this.Name = "ucCharakterPodleFazeStavby";
            this.asPanel_Typ_Sestavy.ResumeLayout(false);
            this.asPanel_Typ_Sestavy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SdileneCtrls.Expander.AspePanel asPanel_Typ_Sestavy;
        private SdileneCtrls.TextBoxs.AspeCheckBox chBoxCharakt;
        private System.Windows.Forms.Label cislo_sestavy;
    }
}
