using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty
{
    partial class frmFiltrStaveb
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFiltrStaveb));
            this.imageListFiltrStaveb = new System.Windows.Forms.ImageList(this.components);
            this.lAktUziv = new System.Windows.Forms.Label();
            this.imageListStromUtvary = new System.Windows.Forms.ImageList(this.components);
            this.lNastavProUziv = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonStorno = new System.Windows.Forms.Button();
            this.tVSfiltrStaveb = new TreeViewScroll();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListFiltrStaveb
            // 
            this.imageListFiltrStaveb.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFiltrStaveb.ImageStream")));
            this.imageListFiltrStaveb.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFiltrStaveb.Images.SetKeyName(0, "Ok_Icon.png");
            this.imageListFiltrStaveb.Images.SetKeyName(1, "aspe-ikony_17.png");
            this.imageListFiltrStaveb.Images.SetKeyName(2, "aspe-ikony_19.png");
            this.imageListFiltrStaveb.Images.SetKeyName(3, "aspe-ikony_15_1.png");
            // 
            // lAktUziv
            // 
            resources.ApplyResources(this.lAktUziv, "lAktUziv");
            this.lAktUziv.Name = "lAktUziv";
            this.toolTip.SetToolTipTitle(this.lAktUziv, resources.GetString("lAktUziv.ToolTipTitle"));
            // 
            // imageListStromUtvary
            // 
            this.imageListStromUtvary.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListStromUtvary, "imageListStromUtvary");
            this.imageListStromUtvary.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lNastavProUziv
            // 
            resources.ApplyResources(this.lNastavProUziv, "lNastavProUziv");
            this.lNastavProUziv.Name = "lNastavProUziv";
            this.toolTip.SetToolTipTitle(this.lNastavProUziv, resources.GetString("lNastavProUziv.ToolTipTitle"));
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.toolTip.SetToolTipTitle(this.buttonOk, resources.GetString("buttonOk.ToolTipTitle"));
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonStorno
            // 
            resources.ApplyResources(this.buttonStorno, "buttonStorno");
            this.buttonStorno.Name = "buttonStorno";
            this.toolTip.SetToolTipTitle(this.buttonStorno, resources.GetString("buttonStorno.ToolTipTitle"));
            this.buttonStorno.UseVisualStyleBackColor = true;
            this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
            // 
            // tVSfiltrStaveb
            // 
            resources.ApplyResources(this.tVSfiltrStaveb, "tVSfiltrStaveb");
            this.tVSfiltrStaveb.CheckBoxes = true;
            this.tVSfiltrStaveb.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tVSfiltrStaveb.ImageList = this.imageListStromUtvary;
            this.tVSfiltrStaveb.Name = "tVSfiltrStaveb";
            this.toolTip.SetToolTipTitle(this.tVSfiltrStaveb, resources.GetString("tVSfiltrStaveb.ToolTipTitle"));
            this.tVSfiltrStaveb.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tVSfiltrStaveb_AfterCheck_1);
            this.tVSfiltrStaveb.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tVSfiltrStaveb_DrawNode);
            // 
            // frmFiltrStaveb
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonStorno);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.lNastavProUziv);
            this.Controls.Add(this.lAktUziv);
            this.Controls.Add(this.tVSfiltrStaveb);
            this.Name = "frmFiltrStaveb";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFiltrStaveb_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TreeViewScroll tVSfiltrStaveb;
        protected System.Windows.Forms.ToolBarButton tbbUlozit;
        protected System.Windows.Forms.ToolBarButton tbbRefresh;
        protected System.Windows.Forms.ToolBarButton tbbTisk;
        private System.Windows.Forms.ImageList imageListFiltrStaveb;
        private System.Windows.Forms.Label lAktUziv;
        private System.Windows.Forms.ImageList imageListStromUtvary;
        private System.Windows.Forms.Label lNastavProUziv;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonStorno;
    }
}
