namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    partial class UdajeZakazka_HGM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_HGM));
            this.chbStavbaVMene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbLockNow = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbObalKriv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.dropDownPanel2 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.aspeExpander1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.acbZobrazovatDatumyPouzeHGM = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.Windows.Forms.Control)(this.dropDownPanel1)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.dropDownPanel2)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.aspeExpander1)).SuspendLayout();
            this.SuspendLayout();
            // 
            // chbStavbaVMene
            // 
            resources.ApplyResources(this.chbStavbaVMene, "chbStavbaVMene");
            this.chbStavbaVMene.Name = "chbStavbaVMene";
            this.chbStavbaVMene.UseVisualStyleBackColor = true;
            this.chbStavbaVMene.CheckedChanged += new System.EventHandler(this.chbStavbaVMene_CheckedChanged);
            // 
            // chbLockNow
            // 
            resources.ApplyResources(this.chbLockNow, "chbLockNow");
            this.chbLockNow.Name = "chbLockNow";
            this.chbLockNow.UseVisualStyleBackColor = true;
            this.chbLockNow.CheckedChanged += new System.EventHandler(this.chbLockNow_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbObalKriv
            // 
            resources.ApplyResources(this.cbObalKriv, "cbObalKriv");
            this.cbObalKriv.Name = "cbObalKriv";
            this.cbObalKriv.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.chbLockNow);
            this.panel1.Controls.Add(this.cbObalKriv);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.aspeExpander1, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // dropDownPanel1
            // 
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.dropDownPanel1.Controls.Add(this.chbStavbaVMene);
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ExpandedHeight = 100;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.dropDownPanel1.Name = "dropDownPanel1";
            // 
            // dropDownPanel2
            // 
            this.dropDownPanel2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ActionIcon")));
            this.dropDownPanel2.Controls.Add(this.panel1);
            resources.ApplyResources(this.dropDownPanel2, "dropDownPanel2");
            this.dropDownPanel2.ExpandedHeight = 100;
            this.dropDownPanel2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel2.ExpandIcon")));
            this.dropDownPanel2.Name = "dropDownPanel2";
            // 
            // aspeExpander1
            // 
            this.aspeExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ActionIcon")));
            this.tableLayoutPanel1.SetColumnSpan(this.aspeExpander1, 2);
            this.aspeExpander1.Controls.Add(this.acbZobrazovatDatumyPouzeHGM);
            this.aspeExpander1.ExpandedHeight = 64;
            this.aspeExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ExpandIcon")));
            resources.ApplyResources(this.aspeExpander1, "aspeExpander1");
            this.aspeExpander1.Name = "aspeExpander1";
            // 
            // acbZobrazovatDatumyPouzeHGM
            // 
            resources.ApplyResources(this.acbZobrazovatDatumyPouzeHGM, "acbZobrazovatDatumyPouzeHGM");
            this.acbZobrazovatDatumyPouzeHGM.Name = "acbZobrazovatDatumyPouzeHGM";
            this.acbZobrazovatDatumyPouzeHGM.UseVisualStyleBackColor = true;
            this.acbZobrazovatDatumyPouzeHGM.CheckedChanged += new System.EventHandler(this.acbZobrazovatDatumyPouzeHGM_CheckedChanged);
            // 
            // UdajeZakazka_HGM
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "UdajeZakazka_HGM";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.dropDownPanel1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.dropDownPanel1)).PerformLayout();
            ((System.Windows.Forms.Control)(this.dropDownPanel2)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.aspeExpander1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.aspeExpander1)).PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbStavbaVMene;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbObalKriv;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbLockNow;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        public AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel2;
        private SdileneCtrls.Expander.AspeExpander aspeExpander1;
        private SdileneCtrls.TextBoxs.AspeCheckBox acbZobrazovatDatumyPouzeHGM;




    }
}
