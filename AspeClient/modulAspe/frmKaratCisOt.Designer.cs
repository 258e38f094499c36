namespace AspeClient.modulAspe
{
    partial class frmKaratCisOt
    {
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
        private System.ComponentModel.Container components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKaratCisOt));
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.chbKategorie = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbPartneri = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbMJ = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbBanky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbKurzy = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbKontaktniOsobyd = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbPartneriUcty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbKatUcty = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbPracovnici = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbUtvary = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbBU = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbMeny = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Name = "button4";
            this.helpProvider.SetShowHelp(this.button4, ((bool)(resources.GetObject("button4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button4, resources.GetString("button4.ToolTipTitle"));
            this.button4.Click += new System.EventHandler(this.button1_Click);
            // 
            // chbKategorie
            // 
            this.chbKategorie.BigSquare = false;
            this.chbKategorie.Checked = true;
            this.chbKategorie.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbKategorie, "chbKategorie");
            this.chbKategorie.Name = "chbKategorie";
            this.helpProvider.SetShowHelp(this.chbKategorie, ((bool)(resources.GetObject("chbKategorie.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbKategorie, resources.GetString("chbKategorie.ToolTipTitle"));
            // 
            // chbPartneri
            // 
            this.chbPartneri.BigSquare = false;
            this.chbPartneri.Checked = true;
            this.chbPartneri.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbPartneri, "chbPartneri");
            this.chbPartneri.Name = "chbPartneri";
            this.helpProvider.SetShowHelp(this.chbPartneri, ((bool)(resources.GetObject("chbPartneri.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPartneri, resources.GetString("chbPartneri.ToolTipTitle"));
            // 
            // chbMJ
            // 
            this.chbMJ.BigSquare = false;
            this.chbMJ.Checked = true;
            this.chbMJ.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbMJ, "chbMJ");
            this.chbMJ.Name = "chbMJ";
            this.helpProvider.SetShowHelp(this.chbMJ, ((bool)(resources.GetObject("chbMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbMJ, resources.GetString("chbMJ.ToolTipTitle"));
            // 
            // chbBanky
            // 
            this.chbBanky.BigSquare = false;
            this.chbBanky.Checked = true;
            this.chbBanky.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbBanky, "chbBanky");
            this.chbBanky.Name = "chbBanky";
            this.helpProvider.SetShowHelp(this.chbBanky, ((bool)(resources.GetObject("chbBanky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbBanky, resources.GetString("chbBanky.ToolTipTitle"));
            // 
            // chbKurzy
            // 
            this.chbKurzy.BigSquare = false;
            this.chbKurzy.Checked = true;
            this.chbKurzy.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbKurzy, "chbKurzy");
            this.chbKurzy.Name = "chbKurzy";
            this.helpProvider.SetShowHelp(this.chbKurzy, ((bool)(resources.GetObject("chbKurzy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbKurzy, resources.GetString("chbKurzy.ToolTipTitle"));
            // 
            // chbKontaktniOsobyd
            // 
            this.chbKontaktniOsobyd.BigSquare = false;
            this.chbKontaktniOsobyd.Checked = true;
            this.chbKontaktniOsobyd.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbKontaktniOsobyd, "chbKontaktniOsobyd");
            this.chbKontaktniOsobyd.Name = "chbKontaktniOsobyd";
            this.helpProvider.SetShowHelp(this.chbKontaktniOsobyd, ((bool)(resources.GetObject("chbKontaktniOsobyd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbKontaktniOsobyd, resources.GetString("chbKontaktniOsobyd.ToolTipTitle"));
            // 
            // chbPartneriUcty
            // 
            this.chbPartneriUcty.BigSquare = false;
            this.chbPartneriUcty.Checked = true;
            this.chbPartneriUcty.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbPartneriUcty, "chbPartneriUcty");
            this.chbPartneriUcty.Name = "chbPartneriUcty";
            this.helpProvider.SetShowHelp(this.chbPartneriUcty, ((bool)(resources.GetObject("chbPartneriUcty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPartneriUcty, resources.GetString("chbPartneriUcty.ToolTipTitle"));
            // 
            // chbKatUcty
            // 
            this.chbKatUcty.BigSquare = false;
            this.chbKatUcty.Checked = true;
            this.chbKatUcty.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbKatUcty, "chbKatUcty");
            this.chbKatUcty.Name = "chbKatUcty";
            this.helpProvider.SetShowHelp(this.chbKatUcty, ((bool)(resources.GetObject("chbKatUcty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbKatUcty, resources.GetString("chbKatUcty.ToolTipTitle"));
            // 
            // chbPracovnici
            // 
            this.chbPracovnici.BigSquare = false;
            this.chbPracovnici.Checked = true;
            this.chbPracovnici.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbPracovnici, "chbPracovnici");
            this.chbPracovnici.Name = "chbPracovnici";
            this.helpProvider.SetShowHelp(this.chbPracovnici, ((bool)(resources.GetObject("chbPracovnici.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbPracovnici, resources.GetString("chbPracovnici.ToolTipTitle"));
            // 
            // chbUtvary
            // 
            this.chbUtvary.BigSquare = false;
            this.chbUtvary.Checked = true;
            this.chbUtvary.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbUtvary, "chbUtvary");
            this.chbUtvary.Name = "chbUtvary";
            this.helpProvider.SetShowHelp(this.chbUtvary, ((bool)(resources.GetObject("chbUtvary.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbUtvary, resources.GetString("chbUtvary.ToolTipTitle"));
            // 
            // chbBU
            // 
            this.chbBU.BigSquare = false;
            this.chbBU.Checked = true;
            this.chbBU.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbBU, "chbBU");
            this.chbBU.Name = "chbBU";
            this.helpProvider.SetShowHelp(this.chbBU, ((bool)(resources.GetObject("chbBU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbBU, resources.GetString("chbBU.ToolTipTitle"));
            // 
            // chbMeny
            // 
            this.chbMeny.BigSquare = false;
            this.chbMeny.Checked = true;
            this.chbMeny.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbMeny, "chbMeny");
            this.chbMeny.Name = "chbMeny";
            this.helpProvider.SetShowHelp(this.chbMeny, ((bool)(resources.GetObject("chbMeny.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbMeny, resources.GetString("chbMeny.ToolTipTitle"));
            // 
            // frmKaratCisOt
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(chbMeny);
            this.Controls.Add(chbKatUcty);
            this.Controls.Add(chbPracovnici);
            this.Controls.Add(chbUtvary);
            this.Controls.Add(chbBU);
            this.Controls.Add(chbKurzy);
            this.Controls.Add(chbKontaktniOsobyd);
            this.Controls.Add(chbPartneriUcty);
            this.Controls.Add(chbMJ);
            this.Controls.Add(chbBanky);
            this.Controls.Add(chbPartneri);
            this.Controls.Add(chbKategorie);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button1);
            this.Name = "frmKaratCisOt";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public SdileneCtrls.TextBoxs.AspeCheckBox chbKategorie;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbPartneri;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbBanky;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbKontaktniOsobyd;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbPartneriUcty;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbKatUcty;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbPracovnici;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbUtvary;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbBU;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbKurzy;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbMJ;
        public SdileneCtrls.TextBoxs.AspeCheckBox chbMeny;
    }
}
