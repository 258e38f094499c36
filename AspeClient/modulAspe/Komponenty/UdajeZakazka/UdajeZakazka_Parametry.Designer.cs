using AspeClient.SdileneCtrls.TabControls;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    partial class UdajeZakazka_Parametry
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public UdajeZakazka_Parametry()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_Parametry));
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPageRozpocet = new System.Windows.Forms.TabPage();
            this.udajeZakazka_Rozpocet1 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_Rozpocet();
            this.tabPageCerpani = new System.Windows.Forms.TabPage();
            this.udajeZakazka_Cerpani1 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_Cerpani();
            this.tabPageHGM = new System.Windows.Forms.TabPage();
            this.udajeZakazka_HGM1 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_HGM();
            this.tabPageVyrPlan = new System.Windows.Forms.TabPage();
            this.udajeZakazka_VyrobniPlan1 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_VyrobniPlan();
            this.tabPageFakturace = new System.Windows.Forms.TabPage();
            this.udajeZakazka_Fakturace1 = new AspeClient.modulAspe.Komponenty.UdajeZakazka.UdajeZakazka_Fakturace();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageRozpocet.SuspendLayout();
            this.tabPageCerpani.SuspendLayout();
            this.tabPageHGM.SuspendLayout();
            this.tabPageVyrPlan.SuspendLayout();
            this.tabPageFakturace.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageRozpocet);
            this.tabControl1.Controls.Add(this.tabPageCerpani);
            this.tabControl1.Controls.Add(this.tabPageHGM);
            this.tabControl1.Controls.Add(this.tabPageVyrPlan);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.HotTrack = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPageRozpocet
            // 
            resources.ApplyResources(this.tabPageRozpocet, "tabPageRozpocet");
            this.tabPageRozpocet.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageRozpocet.Controls.Add(this.udajeZakazka_Rozpocet1);
            this.tabPageRozpocet.Name = "tabPageRozpocet";
            this.helpProvider.SetShowHelp(this.tabPageRozpocet, ((bool)(resources.GetObject("tabPageRozpocet.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageRozpocet, resources.GetString("tabPageRozpocet.ToolTipTitle"));
            // 
            // udajeZakazka_Rozpocet1
            // 
            resources.ApplyResources(this.udajeZakazka_Rozpocet1, "udajeZakazka_Rozpocet1");
            this.udajeZakazka_Rozpocet1.JeZmenaKurzu = false;
            this.udajeZakazka_Rozpocet1.Name = "udajeZakazka_Rozpocet1";
            this.helpProvider.SetShowHelp(this.udajeZakazka_Rozpocet1, ((bool)(resources.GetObject("udajeZakazka_Rozpocet1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.udajeZakazka_Rozpocet1, resources.GetString("udajeZakazka_Rozpocet1.ToolTipTitle"));
            // 
            // tabPageCerpani
            // 
            this.tabPageCerpani.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCerpani.Controls.Add(this.udajeZakazka_Cerpani1);
            resources.ApplyResources(this.tabPageCerpani, "tabPageCerpani");
            this.tabPageCerpani.Name = "tabPageCerpani";
            this.helpProvider.SetShowHelp(this.tabPageCerpani, ((bool)(resources.GetObject("tabPageCerpani.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageCerpani, resources.GetString("tabPageCerpani.ToolTipTitle"));
            // 
            // udajeZakazka_Cerpani1
            // 
            resources.ApplyResources(this.udajeZakazka_Cerpani1, "udajeZakazka_Cerpani1");
            this.udajeZakazka_Cerpani1.Name = "udajeZakazka_Cerpani1";
            this.helpProvider.SetShowHelp(this.udajeZakazka_Cerpani1, ((bool)(resources.GetObject("udajeZakazka_Cerpani1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.udajeZakazka_Cerpani1, resources.GetString("udajeZakazka_Cerpani1.ToolTipTitle"));
            // 
            // tabPageHGM
            // 
            this.tabPageHGM.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHGM.Controls.Add(this.udajeZakazka_HGM1);
            resources.ApplyResources(this.tabPageHGM, "tabPageHGM");
            this.tabPageHGM.Name = "tabPageHGM";
            this.helpProvider.SetShowHelp(this.tabPageHGM, ((bool)(resources.GetObject("tabPageHGM.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageHGM, resources.GetString("tabPageHGM.ToolTipTitle"));
            // 
            // udajeZakazka_HGM1
            // 
            resources.ApplyResources(this.udajeZakazka_HGM1, "udajeZakazka_HGM1");
            this.udajeZakazka_HGM1.Name = "udajeZakazka_HGM1";
            this.helpProvider.SetShowHelp(this.udajeZakazka_HGM1, ((bool)(resources.GetObject("udajeZakazka_HGM1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.udajeZakazka_HGM1, resources.GetString("udajeZakazka_HGM1.ToolTipTitle"));
            // 
            // tabPageVyrPlan
            // 
            this.tabPageVyrPlan.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageVyrPlan.Controls.Add(this.udajeZakazka_VyrobniPlan1);
            resources.ApplyResources(this.tabPageVyrPlan, "tabPageVyrPlan");
            this.tabPageVyrPlan.Name = "tabPageVyrPlan";
            this.helpProvider.SetShowHelp(this.tabPageVyrPlan, ((bool)(resources.GetObject("tabPageVyrPlan.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageVyrPlan, resources.GetString("tabPageVyrPlan.ToolTipTitle"));
            // 
            // udajeZakazka_VyrobniPlan1
            // 
            resources.ApplyResources(this.udajeZakazka_VyrobniPlan1, "udajeZakazka_VyrobniPlan1");
            this.udajeZakazka_VyrobniPlan1.Name = "udajeZakazka_VyrobniPlan1";
            this.helpProvider.SetShowHelp(this.udajeZakazka_VyrobniPlan1, ((bool)(resources.GetObject("udajeZakazka_VyrobniPlan1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.udajeZakazka_VyrobniPlan1, resources.GetString("udajeZakazka_VyrobniPlan1.ToolTipTitle"));
            // 
            // tabPageFakturace
            // 
            this.tabPageFakturace.Controls.Add(this.udajeZakazka_Fakturace1);
            resources.ApplyResources(this.tabPageFakturace, "tabPageFakturace");
            this.tabPageFakturace.Name = "tabPageFakturace";
            this.helpProvider.SetShowHelp(this.tabPageFakturace, ((bool)(resources.GetObject("tabPageFakturace.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageFakturace, resources.GetString("tabPageFakturace.ToolTipTitle"));
            // 
            // udajeZakazka_Fakturace1
            // 
            resources.ApplyResources(this.udajeZakazka_Fakturace1, "udajeZakazka_Fakturace1");
            this.udajeZakazka_Fakturace1.Name = "udajeZakazka_Fakturace1";
            this.helpProvider.SetShowHelp(this.udajeZakazka_Fakturace1, ((bool)(resources.GetObject("udajeZakazka_Fakturace1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.udajeZakazka_Fakturace1, resources.GetString("udajeZakazka_Fakturace1.ToolTipTitle"));
            // 
            // UdajeZakazka_Parametry
            // 
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "UdajeZakazka_Parametry";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.UdajeZakazka_Parametry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageRozpocet.ResumeLayout(false);
            this.tabPageRozpocet.PerformLayout();
            this.tabPageCerpani.ResumeLayout(false);
            this.tabPageHGM.ResumeLayout(false);
            this.tabPageHGM.PerformLayout();
            this.tabPageVyrPlan.ResumeLayout(false);
            this.tabPageFakturace.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabPage tabPageRozpocet;
        private System.Windows.Forms.TabPage tabPageCerpani;
        private System.Windows.Forms.TabPage tabPageFakturace;
        public UdajeZakazka_Rozpocet udajeZakazka_Rozpocet1;
        public UdajeZakazka_Cerpani udajeZakazka_Cerpani1;
        public UdajeZakazka_Fakturace udajeZakazka_Fakturace1;
        private System.Windows.Forms.TabPage tabPageVyrPlan;
        public UdajeZakazka_VyrobniPlan udajeZakazka_VyrobniPlan1;
        private System.Windows.Forms.TabPage tabPageHGM;
        public UdajeZakazka_HGM udajeZakazka_HGM1;
    }
}
