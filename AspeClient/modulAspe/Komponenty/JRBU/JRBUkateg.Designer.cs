namespace AspeClient.modulAspe.Komponenty.JRBU
{
    partial class JRBUkateg
    {
        /// <summary> 
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private C1.Win.C1Command.C1ToolBar c1ToolBar1;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkPrvni;
        private C1.Win.C1Command.C1Command c1CommandPrvni;
        private C1.Win.C1Command.C1Command c1CommandPredchazejici;
        private C1.Win.C1Command.C1Command c1CommandDalsi;
        private C1.Win.C1Command.C1Command c1CommandPosledni;
        private C1.Win.C1Command.C1Command c1CommandZalozit;
        private C1.Win.C1Command.C1Command c1CommandUlozit;
        private C1.Win.C1Command.C1Command c1CommandOdstranit;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkPredchazejici;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDalsi;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkPosledni;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkZalozit;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkUlozit;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkOdstranit;

        /// <summary> 
        /// Uvolní všechny používané prostředky.
        /// </summary>
        /// <param name="disposing">true, pokud mají být spravované prostředky uvolněny</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře komponent

        /// <summary> 
        /// Metoda vyžadovaná pro podporu Návrháře - neupravujte
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JRBUkateg));
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.c1ToolBar1 = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandPrvni = new C1.Win.C1Command.C1Command();
            this.c1CommandPredchazejici = new C1.Win.C1Command.C1Command();
            this.c1CommandDalsi = new C1.Win.C1Command.C1Command();
            this.c1CommandPosledni = new C1.Win.C1Command.C1Command();
            this.c1CommandZalozit = new C1.Win.C1Command.C1Command();
            this.c1CommandUlozit = new C1.Win.C1Command.C1Command();
            this.c1CommandOdstranit = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkPrvni = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkPredchazejici = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkDalsi = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkPosledni = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkZalozit = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkUlozit = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkOdstranit = new C1.Win.C1Command.C1CommandLink();
            this.panel1 = new System.Windows.Forms.Panel();
            this.jrbUkategTabs1 = new AspeClient.modulAspe.Komponenty.JRBU.JRBUkategTabs();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.BackColor = System.Drawing.Color.White;
            this.c1ToolBar1.CommandHolder = this.c1CommandHolder1;
            this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkPrvni,
            this.c1CommandLinkPredchazejici,
            this.c1CommandLinkDalsi,
            this.c1CommandLinkPosledni,
            this.c1CommandLinkZalozit,
            this.c1CommandLinkUlozit,
            this.c1CommandLinkOdstranit});
            resources.ApplyResources(this.c1ToolBar1, "c1ToolBar1");
            this.c1ToolBar1.Name = "c1ToolBar1";
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrvni);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrvni);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrvni);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrvni);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPredchazejici);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPredchazejici);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPredchazejici);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPredchazejici);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDalsi);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDalsi);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDalsi);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDalsi);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPosledni);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPosledni);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPosledni);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPosledni);
            this.c1CommandHolder1.Commands.Add(this.c1CommandZalozit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandZalozit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandZalozit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandZalozit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandUlozit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandUlozit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandUlozit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandUlozit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandOdstranit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandOdstranit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandOdstranit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandOdstranit);
            this.c1CommandHolder1.Owner = this;
            // 
            // c1CommandPrvni
            // 
            this.c1CommandPrvni.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_03;
            this.c1CommandPrvni.Name = "c1CommandPrvni";
            this.c1CommandPrvni.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandPrvni_Click);
            // 
            // c1CommandPredchazejici
            // 
            this.c1CommandPredchazejici.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_05;
            this.c1CommandPredchazejici.Name = "c1CommandPredchazejici";
            this.c1CommandPredchazejici.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandPredchazejici_Click);
            // 
            // c1CommandDalsi
            // 
            this.c1CommandDalsi.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_07;
            this.c1CommandDalsi.Name = "c1CommandDalsi";
            this.c1CommandDalsi.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandDalsi_Click);
            // 
            // c1CommandPosledni
            // 
            this.c1CommandPosledni.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_09;
            this.c1CommandPosledni.Name = "c1CommandPosledni";
            this.c1CommandPosledni.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandPosledni_Click);
            // 
            // c1CommandZalozit
            // 
            this.c1CommandZalozit.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_11;
            this.c1CommandZalozit.Name = "c1CommandZalozit";
            this.c1CommandZalozit.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandZalozit_Click);
            // 
            // c1CommandUlozit
            // 
            this.c1CommandUlozit.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_15_1;
            this.c1CommandUlozit.Name = "c1CommandUlozit";
            this.c1CommandUlozit.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandUlozit_Click);
            // 
            // c1CommandOdstranit
            // 
            this.c1CommandOdstranit.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_13;
            this.c1CommandOdstranit.Name = "c1CommandOdstranit";
            this.c1CommandOdstranit.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandOdstranit_Click);
            // 
            // c1CommandLinkPrvni
            // 
            this.c1CommandLinkPrvni.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkPrvni.Command = this.c1CommandPrvni;
            resources.ApplyResources(this.c1CommandLinkPrvni, "c1CommandLinkPrvni");
            // 
            // c1CommandLinkPredchazejici
            // 
            this.c1CommandLinkPredchazejici.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkPredchazejici.Command = this.c1CommandPredchazejici;
            resources.ApplyResources(this.c1CommandLinkPredchazejici, "c1CommandLinkPredchazejici");
            // 
            // c1CommandLinkDalsi
            // 
            this.c1CommandLinkDalsi.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkDalsi.Command = this.c1CommandDalsi;
            resources.ApplyResources(this.c1CommandLinkDalsi, "c1CommandLinkDalsi");
            // 
            // c1CommandLinkPosledni
            // 
            this.c1CommandLinkPosledni.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkPosledni.Command = this.c1CommandPosledni;
            resources.ApplyResources(this.c1CommandLinkPosledni, "c1CommandLinkPosledni");
            // 
            // c1CommandLinkZalozit
            // 
            this.c1CommandLinkZalozit.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkZalozit.Command = this.c1CommandZalozit;
            this.c1CommandLinkZalozit.Delimiter = true;
            resources.ApplyResources(this.c1CommandLinkZalozit, "c1CommandLinkZalozit");
            // 
            // c1CommandLinkUlozit
            // 
            this.c1CommandLinkUlozit.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkUlozit.Command = this.c1CommandUlozit;
            resources.ApplyResources(this.c1CommandLinkUlozit, "c1CommandLinkUlozit");
            // 
            // c1CommandLinkOdstranit
            // 
            this.c1CommandLinkOdstranit.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkOdstranit.Command = this.c1CommandOdstranit;
            resources.ApplyResources(this.c1CommandLinkOdstranit, "c1CommandLinkOdstranit");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // jrbUkategTabs1
            // 
            resources.ApplyResources(this.jrbUkategTabs1, "jrbUkategTabs1");
            this.jrbUkategTabs1.EnabledButtonAutoFiltrEnabled = false;
            this.jrbUkategTabs1.Name = "jrbUkategTabs1";
            // 
            // JRBUkateg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.jrbUkategTabs1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.c1ToolBar1);
            this.DoubleBuffered = true;
            this.Name = "JRBUkateg";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private JRBUkategTabs jrbUkategTabs1;
        private System.Windows.Forms.Panel panel1;
    }
}
