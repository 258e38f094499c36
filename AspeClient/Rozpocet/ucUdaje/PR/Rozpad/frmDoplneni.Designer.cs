namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    partial class frmDoplneni
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDoplneni));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.chbArchiv = new System.Windows.Forms.CheckBox();
            this.lFiltrAgregaci = new System.Windows.Forms.Label();
            this.chbFiltrAgr = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.btnStorno = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ucSkeletDoplneni11 = new ucSkeletDoplneni1();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbStavba = new AspeClient.SdileneCtrls.GALVOTO.comboTreeView();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chbArchiv);
            this.panel1.Controls.Add(this.lFiltrAgregaci);
            this.panel1.Controls.Add(this.chbFiltrAgr);
            this.panel1.Controls.Add(this.btnStorno);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.ucSkeletDoplneni11);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbStavba);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // chbArchiv
            // 
            resources.ApplyResources(this.chbArchiv, "chbArchiv");
            this.chbArchiv.Name = "chbArchiv";
            this.helpProvider.SetShowHelp(this.chbArchiv, ((bool)(resources.GetObject("chbArchiv.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.chbArchiv, ((bool)(resources.GetObject("chbArchiv.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.chbArchiv, resources.GetString("chbArchiv.ToolTipTitle"));
            this.chbArchiv.UseVisualStyleBackColor = true;
            this.chbArchiv.CheckedChanged += new System.EventHandler(this.chbArchiv_CheckedChanged);
            // 
            // lFiltrAgregaci
            // 
            resources.ApplyResources(this.lFiltrAgregaci, "lFiltrAgregaci");
            this.lFiltrAgregaci.Name = "lFiltrAgregaci";
            this.helpProvider.SetShowHelp(this.lFiltrAgregaci, ((bool)(resources.GetObject("lFiltrAgregaci.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.lFiltrAgregaci, ((bool)(resources.GetObject("lFiltrAgregaci.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.lFiltrAgregaci, resources.GetString("lFiltrAgregaci.ToolTipTitle"));
            // 
            // chbFiltrAgr
            // 
            resources.ApplyResources(this.chbFiltrAgr, "chbFiltrAgr");
            this.chbFiltrAgr.Name = "chbFiltrAgr";
            this.helpProvider.SetShowHelp(this.chbFiltrAgr, ((bool)(resources.GetObject("chbFiltrAgr.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.chbFiltrAgr, ((bool)(resources.GetObject("chbFiltrAgr.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.chbFiltrAgr, resources.GetString("chbFiltrAgr.ToolTipTitle"));
            this.chbFiltrAgr.UseVisualStyleBackColor = true;
            this.chbFiltrAgr.CheckedChanged += new System.EventHandler(this.chbFiltrAgr_CheckedChanged);
            // 
            // btnStorno
            // 
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Name = "btnStorno";
            this.helpProvider.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.btnStorno, ((bool)(resources.GetObject("btnStorno.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.btnStorno, resources.GetString("btnStorno.ToolTipTitle"));
            this.btnStorno.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ucSkeletDoplneni11
            // 
            resources.ApplyResources(this.ucSkeletDoplneni11, "ucSkeletDoplneni11");
            this.ucSkeletDoplneni11.Name = "ucSkeletDoplneni11";
            this.helpProvider.SetShowHelp(this.ucSkeletDoplneni11, ((bool)(resources.GetObject("ucSkeletDoplneni11.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.ucSkeletDoplneni11, ((bool)(resources.GetObject("ucSkeletDoplneni11.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.ucSkeletDoplneni11, resources.GetString("ucSkeletDoplneni11.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // cmbStavba
            // 
            this.cmbStavba.DropDownHeight = 300;
            this.cmbStavba.DropDownWidth = 284;
            resources.ApplyResources(this.cmbStavba, "cmbStavba");
            this.cmbStavba.Name = "cmbStavba";
            this.cmbStavba.SelectedNode = null;
            this.helpProvider.SetShowHelp(this.cmbStavba, ((bool)(resources.GetObject("cmbStavba.ShowHelp"))));
            this.helpProvider1.SetShowHelp(this.cmbStavba, ((bool)(resources.GetObject("cmbStavba.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this.cmbStavba, resources.GetString("cmbStavba.ToolTipTitle"));
            this.cmbStavba.BeforeSelect += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeSelect(this.cmbStavba_BeforeSelect);
            this.cmbStavba.BeforeTreeExpand += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeTreeExpand(this.cmbStavba_BeforeTreeExpand);
            this.cmbStavba.SelectedIndexChanged += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(this.cmbStavba_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "agregace_16x16.ico");
            // 
            // frmDoplneni
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnStorno;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDoplneni";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp1"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDoplneni_FormClosing);
            this.Load += new System.EventHandler(this.frmDoplneni_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panel1;
        private AspeClient.SdileneCtrls.GALVOTO.comboTreeView cmbStavba;
        private System.Windows.Forms.Label label1;
        private ucSkeletDoplneni1 ucSkeletDoplneni11;
        private System.Windows.Forms.Button btnStorno;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ImageList imageList1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbFiltrAgr;
        private System.Windows.Forms.Label lFiltrAgregaci;
        private System.Windows.Forms.CheckBox chbArchiv;
    }
}
