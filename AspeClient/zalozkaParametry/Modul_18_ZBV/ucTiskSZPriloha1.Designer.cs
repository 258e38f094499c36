namespace AspeClient.zalozkaParametry.Modul_18_ZBV
{
    partial class ucTiskSZPriloha1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucTiskSZPriloha1));
            this.asPanelProVyber = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.flexStrom = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.chBPriloha1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbPril3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBIKX1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBIKX2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPril31 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPril33 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPril32 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPril34 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPril35 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tbPril31 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbPril32 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbPril33 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbPril34 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbPril35 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbPrilCS31 = new AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            this.tbPrilCS32 = new AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            this.tbPrilCS33 = new AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            this.tbPrilCS34 = new AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            this.tbPrilCS35 = new AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.asPanelProVyber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexStrom)).BeginInit();
            this.SuspendLayout();
            // 
            // asPanelProVyber
            // 
            this.asPanelProVyber.BackColor = System.Drawing.Color.White;
            this.asPanelProVyber.Controls.Add(this.flexStrom);
            resources.ApplyResources(this.asPanelProVyber, "asPanelProVyber");
            this.asPanelProVyber.HeaderHeight = 24;
            this.asPanelProVyber.HomeLocation = new System.Drawing.Point(23, 23);
            this.asPanelProVyber.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelProVyber.Name = "asPanelProVyber";
            // 
            // flexStrom
            // 
            resources.ApplyResources(this.flexStrom, "flexStrom");
            this.flexStrom.BackColor = System.Drawing.SystemColors.Window;
            this.flexStrom.Name = "flexStrom";
            this.flexStrom.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flexStrom.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexStrom.Styles"));
            this.flexStrom.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexStrom_AfterEdit);
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // chBPriloha1
            // 
            resources.ApplyResources(this.chBPriloha1, "chBPriloha1");
            this.chBPriloha1.Name = "chBPriloha1";
            this.chBPriloha1.UseVisualStyleBackColor = true;
            this.chBPriloha1.CheckedChanged += new System.EventHandler(this.chBPriloha1_CheckedChanged);
            // 
            // chbPril3
            // 
            resources.ApplyResources(this.chbPril3, "chbPril3");
            this.chbPril3.Name = "chbPril3";
            this.chbPril3.UseVisualStyleBackColor = true;
            this.chbPril3.CheckedChanged += new System.EventHandler(this.chbPril3_CheckedChanged);
            // 
            // chBIKX1
            // 
            resources.ApplyResources(this.chBIKX1, "chBIKX1");
            this.chBIKX1.Name = "chBIKX1";
            this.chBIKX1.UseVisualStyleBackColor = true;
            // 
            // chBIKX2
            // 
            resources.ApplyResources(this.chBIKX2, "chBIKX2");
            this.chBIKX2.Name = "chBIKX2";
            this.chBIKX2.UseVisualStyleBackColor = true;
            // 
            // chBPril31
            // 
            resources.ApplyResources(this.chBPril31, "chBPril31");
            this.chBPril31.Name = "chBPril31";
            this.chBPril31.UseVisualStyleBackColor = true;
            this.chBPril31.CheckedChanged += new System.EventHandler(this.chBPril31_CheckedChanged);
            // 
            // chBPril33
            // 
            resources.ApplyResources(this.chBPril33, "chBPril33");
            this.chBPril33.Name = "chBPril33";
            this.chBPril33.UseVisualStyleBackColor = true;
            this.chBPril33.CheckedChanged += new System.EventHandler(this.chBPril33_CheckedChanged);
            // 
            // chBPril32
            // 
            resources.ApplyResources(this.chBPril32, "chBPril32");
            this.chBPril32.Name = "chBPril32";
            this.chBPril32.UseVisualStyleBackColor = true;
            this.chBPril32.CheckedChanged += new System.EventHandler(this.chBPril32_CheckedChanged);
            // 
            // chBPril34
            // 
            resources.ApplyResources(this.chBPril34, "chBPril34");
            this.chBPril34.Name = "chBPril34";
            this.chBPril34.UseVisualStyleBackColor = true;
            this.chBPril34.CheckedChanged += new System.EventHandler(this.chBPril34_CheckedChanged);
            // 
            // chBPril35
            // 
            resources.ApplyResources(this.chBPril35, "chBPril35");
            this.chBPril35.Name = "chBPril35";
            this.chBPril35.UseVisualStyleBackColor = true;
            this.chBPril35.CheckedChanged += new System.EventHandler(this.chBPril35_CheckedChanged);
            // 
            // tbPril31
            // 
            resources.ApplyResources(this.tbPril31, "tbPril31");
            this.tbPril31.Name = "tbPril31";
            // 
            // tbPril32
            // 
            resources.ApplyResources(this.tbPril32, "tbPril32");
            this.tbPril32.Name = "tbPril32";
            // 
            // tbPril33
            // 
            resources.ApplyResources(this.tbPril33, "tbPril33");
            this.tbPril33.Name = "tbPril33";
            // 
            // tbPril34
            // 
            resources.ApplyResources(this.tbPril34, "tbPril34");
            this.tbPril34.Name = "tbPril34";
            // 
            // tbPril35
            // 
            resources.ApplyResources(this.tbPril35, "tbPril35");
            this.tbPril35.Name = "tbPril35";
            // 
            // tbPrilCS31
            // 
            resources.ApplyResources(this.tbPrilCS31, "tbPrilCS31");
            this.tbPrilCS31.Name = "tbPrilCS31";
            // 
            // tbPrilCS32
            // 
            resources.ApplyResources(this.tbPrilCS32, "tbPrilCS32");
            this.tbPrilCS32.Name = "tbPrilCS32";
            // 
            // tbPrilCS33
            // 
            resources.ApplyResources(this.tbPrilCS33, "tbPrilCS33");
            this.tbPrilCS33.Name = "tbPrilCS33";
            // 
            // tbPrilCS34
            // 
            resources.ApplyResources(this.tbPrilCS34, "tbPrilCS34");
            this.tbPrilCS34.Name = "tbPrilCS34";
            // 
            // tbPrilCS35
            // 
            resources.ApplyResources(this.tbPrilCS35, "tbPrilCS35");
            this.tbPrilCS35.Name = "tbPrilCS35";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucTiskSZPriloha1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbPrilCS35);
            this.Controls.Add(this.tbPrilCS34);
            this.Controls.Add(this.tbPrilCS33);
            this.Controls.Add(this.tbPrilCS32);
            this.Controls.Add(this.tbPrilCS31);
            this.Controls.Add(this.tbPril35);
            this.Controls.Add(this.tbPril34);
            this.Controls.Add(this.tbPril33);
            this.Controls.Add(this.tbPril32);
            this.Controls.Add(this.tbPril31);
            this.Controls.Add(this.chBPril35);
            this.Controls.Add(this.chBPril34);
            this.Controls.Add(this.chBPril33);
            this.Controls.Add(this.chBPril32);
            this.Controls.Add(this.chBPril31);
            this.Controls.Add(this.chBIKX2);
            this.Controls.Add(this.chBIKX1);
            this.Controls.Add(this.chbPril3);
            this.Controls.Add(this.chBPriloha1);
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelProVyber);
            this.Name = "ucTiskSZPriloha1";
            this.asPanelProVyber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexStrom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelProVyber;
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPriloha1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbPril3;
        private C1.Win.C1FlexGrid.C1FlexGrid flexStrom;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBIKX1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBIKX2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPril31;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPril33;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPril32;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPril34;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPril35;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbPril31;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbPril32;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbPril33;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbPril34;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbPril35;
        private AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox tbPrilCS31;
        private AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox tbPrilCS32;
        private AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox tbPrilCS33;
        private AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox tbPrilCS34;
        private AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox tbPrilCS35;
        private System.Windows.Forms.Label label1;
    }
}
