namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    partial class ucSoupisKategoriiPraci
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSoupisKategoriiPraci));
            this.rbSoupisKatPrace = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbRekapitKategorii = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chVcRekapit = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.treeViewCheck1 = new AspeClient.SdileneCtrls.MT.TreeViewCheck();
            this.cisloSestavy = new System.Windows.Forms.Label();
            this.asPanelTypSestavy.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbSoupisKatPrace
            // 
            resources.ApplyResources(this.rbSoupisKatPrace, "rbSoupisKatPrace");
            this.rbSoupisKatPrace.Checked = true;
            this.rbSoupisKatPrace.Name = "rbSoupisKatPrace";
            this.rbSoupisKatPrace.TabStop = true;
            this.rbSoupisKatPrace.Tag = "";
            this.rbSoupisKatPrace.UseVisualStyleBackColor = true;
            this.rbSoupisKatPrace.CheckedChanged += new System.EventHandler(this.rb_JRBU_01_CheckedChanged);
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.rbRekapitKategorii);
            this.asPanelTypSestavy.Controls.Add(this.rbSoupisKatPrace);
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 18);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // rbRekapitKategorii
            // 
            resources.ApplyResources(this.rbRekapitKategorii, "rbRekapitKategorii");
            this.rbRekapitKategorii.Name = "rbRekapitKategorii";
            this.rbRekapitKategorii.Tag = "";
            this.rbRekapitKategorii.UseVisualStyleBackColor = true;
            this.rbRekapitKategorii.CheckedChanged += new System.EventHandler(this.rb_JRBU_02_CheckedChanged);
            // 
            // chVcRekapit
            // 
            resources.ApplyResources(this.chVcRekapit, "chVcRekapit");
            this.chVcRekapit.Name = "chVcRekapit";
            this.chVcRekapit.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.treeViewCheck1);
            this.groupBox3.HeaderHeight = 24;
            this.groupBox3.HomeLocation = new System.Drawing.Point(12, 123);
            this.groupBox3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Tag = "";
            // 
            // treeViewCheck1
            // 
            resources.ApplyResources(this.treeViewCheck1, "treeViewCheck1");
            this.treeViewCheck1.CheckBoxes = true;
            this.treeViewCheck1.Name = "treeViewCheck1";
            this.treeViewCheck1.Tag = "X";
            this.treeViewCheck1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCheck1_AfterCheck);
            // 
            // cisloSestavy
            // 
            resources.ApplyResources(this.cisloSestavy, "cisloSestavy");
            this.cisloSestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cisloSestavy.Name = "cisloSestavy";
            // 
            // ucSoupisKategoriiPraci
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cisloSestavy);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chVcRekapit);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Name = "ucSoupisKategoriiPraci";
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
