namespace AspeClient.modulVyrobniPlan.Controlling
{
    partial class ucStrukturaNakladu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStrukturaNakladu));
            this.splitStrukturaNakladu = new System.Windows.Forms.SplitContainer();
            this.ucStromNC1 = new AspeClient.modulVyrobniPlan.Controlling.ucStromNC();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnShow = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.cbDo = new System.Windows.Forms.ComboBox();
            this.cbOd = new System.Windows.Forms.ComboBox();
            this.lblDo = new System.Windows.Forms.Label();
            this.lblOd = new System.Windows.Forms.Label();
            this.crvStrukturaNakladu = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.splitStrukturaNakladu.Panel1.SuspendLayout();
            this.splitStrukturaNakladu.Panel2.SuspendLayout();
            this.splitStrukturaNakladu.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitStrukturaNakladu
            // 
            resources.ApplyResources(this.splitStrukturaNakladu, "splitStrukturaNakladu");
            this.splitStrukturaNakladu.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitStrukturaNakladu.Name = "splitStrukturaNakladu";
            // 
            // splitStrukturaNakladu.Panel1
            // 
            resources.ApplyResources(this.splitStrukturaNakladu.Panel1, "splitStrukturaNakladu.Panel1");
            this.splitStrukturaNakladu.Panel1.Controls.Add(this.ucStromNC1);
            this.splitStrukturaNakladu.Panel1.Controls.Add(this.panelBottom);
            this.splitStrukturaNakladu.Panel1.Controls.Add(this.panelTop);
            // 
            // splitStrukturaNakladu.Panel2
            // 
            resources.ApplyResources(this.splitStrukturaNakladu.Panel2, "splitStrukturaNakladu.Panel2");
            this.splitStrukturaNakladu.Panel2.Controls.Add(this.crvStrukturaNakladu);
            // 
            // ucStromNC1
            // 
            resources.ApplyResources(this.ucStromNC1, "ucStromNC1");
            this.ucStromNC1.Name = "ucStromNC1";
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Controls.Add(this.btnShow);
            this.panelBottom.Name = "panelBottom";
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // panelTop
            // 
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Controls.Add(this.cbDo);
            this.panelTop.Controls.Add(this.cbOd);
            this.panelTop.Controls.Add(this.lblDo);
            this.panelTop.Controls.Add(this.lblOd);
            this.panelTop.Name = "panelTop";
            // 
            // cbDo
            // 
            resources.ApplyResources(this.cbDo, "cbDo");
            this.cbDo.FormattingEnabled = true;
            this.cbDo.Name = "cbDo";
            this.cbDo.SelectedIndexChanged += new System.EventHandler(this.cbDo_SelectedIndexChanged);
            // 
            // cbOd
            // 
            resources.ApplyResources(this.cbOd, "cbOd");
            this.cbOd.FormattingEnabled = true;
            this.cbOd.Name = "cbOd";
            this.cbOd.SelectedIndexChanged += new System.EventHandler(this.cbOd_SelectedIndexChanged);
            // 
            // lblDo
            // 
            resources.ApplyResources(this.lblDo, "lblDo");
            this.lblDo.Name = "lblDo";
            // 
            // lblOd
            // 
            resources.ApplyResources(this.lblOd, "lblOd");
            this.lblOd.Name = "lblOd";
            // 
            // crvStrukturaNakladu
            // 
            resources.ApplyResources(this.crvStrukturaNakladu, "crvStrukturaNakladu");
            this.crvStrukturaNakladu.ActiveViewIndex = -1;
            this.crvStrukturaNakladu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crvStrukturaNakladu.Cursor = System.Windows.Forms.Cursors.Default;
            this.crvStrukturaNakladu.Name = "crvStrukturaNakladu";
            this.crvStrukturaNakladu.SelectionFormula = "";
            this.crvStrukturaNakladu.ViewTimeSelectionFormula = "";
            // 
            // ucStrukturaNakladu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitStrukturaNakladu);
            this.Name = "ucStrukturaNakladu";
            this.splitStrukturaNakladu.Panel1.ResumeLayout(false);
            this.splitStrukturaNakladu.Panel2.ResumeLayout(false);
            this.splitStrukturaNakladu.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitStrukturaNakladu;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelTop;
        private ucStromNC ucStromNC1;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crvStrukturaNakladu;
        private System.Windows.Forms.ComboBox cbDo;
        private System.Windows.Forms.ComboBox cbOd;
        private System.Windows.Forms.Label lblDo;
        private System.Windows.Forms.Label lblOd;
        private System.Windows.Forms.Button btnShow;
    }
}
