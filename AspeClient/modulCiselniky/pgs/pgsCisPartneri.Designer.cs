namespace AspeClient.modulCiselniky.pgs
{
	partial class pgsCisPartneri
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgsCisPartneri));
            this.contextMenu2 = new System.Windows.Forms.ContextMenu();
            this.mnINovy = new System.Windows.Forms.MenuItem();
            this.mnISmazat = new System.Windows.Forms.MenuItem();
            this.mnIRefresh = new System.Windows.Forms.MenuItem();
            this.ucCisPartneri1 = new AspeClient.modulCiselniky.ucCis.ucCisPartneri();
            this.tabPageBU = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pgsCisPartneriBU1 = new AspeClient.modulCiselniky.pgs.pgsCisPartneriBU();
            this.lblBUCaption = new System.Windows.Forms.Label();
            this.tabPageKO = new System.Windows.Forms.TabPage();
            this.pgsCisPartneriKO1 = new AspeClient.modulCiselniky.pgs.pgsCisPartneriKO();
            this.lblKOCaption = new System.Windows.Forms.Label();
            this.tlvImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageUdaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabPageBU.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageKO.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.helpProvider.SetShowHelp(this.panel11, ((bool)(resources.GetObject("panel11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel11, resources.GetString("panel11.ToolTipTitle"));
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageBU);
            this.tabControl1.Controls.Add(this.tabPageKO);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.SelectedIndex = 1;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            this.tabControl1.Controls.SetChildIndex(this.tabPageKO, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageBU, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageSeznam, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageUdaje, 0);
            // 
            // tabPageUdaje
            // 
            this.tabPageUdaje.Controls.Add(this.ucCisPartneri1);
            resources.ApplyResources(this.tabPageUdaje, "tabPageUdaje");
            this.helpProvider.SetShowHelp(this.tabPageUdaje, ((bool)(resources.GetObject("tabPageUdaje.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageUdaje, resources.GetString("tabPageUdaje.ToolTipTitle"));
            // 
            // tabPageSeznam
            // 
            this.helpProvider.SetShowHelp(this.tabPageSeznam, ((bool)(resources.GetObject("tabPageSeznam.ShowHelp"))));
            resources.ApplyResources(this.tabPageSeznam, "tabPageSeznam");
            this.toolTip.SetToolTipTitle(this.tabPageSeznam, resources.GetString("tabPageSeznam.ToolTipTitle"));
            // 
            // tlbARES
            // 
            resources.ApplyResources(this.tlbARES, "tlbARES");
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.helpProvider.SetShowHelp(this.statusBar1, ((bool)(resources.GetObject("statusBar1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.statusBar1, resources.GetString("statusBar1.ToolTipTitle"));
            // 
            // toolBarCisBs
            // 
            this.helpProvider.SetShowHelp(this.toolBarCisBs, ((bool)(resources.GetObject("toolBarCisBs.ShowHelp"))));
            resources.ApplyResources(this.toolBarCisBs, "toolBarCisBs");
            this.toolTip.SetToolTipTitle(this.toolBarCisBs, resources.GetString("toolBarCisBs.ToolTipTitle"));
            // 
            // contextMenu2
            // 
            this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnINovy,
            this.mnISmazat,
            this.mnIRefresh});
            // 
            // mnINovy
            // 
            this.mnINovy.Index = 0;
            resources.ApplyResources(this.mnINovy, "mnINovy");
            // 
            // mnISmazat
            // 
            this.mnISmazat.Index = 1;
            resources.ApplyResources(this.mnISmazat, "mnISmazat");
            // 
            // mnIRefresh
            // 
            this.mnIRefresh.Index = 2;
            resources.ApplyResources(this.mnIRefresh, "mnIRefresh");
            // 
            // ucCisPartneri1
            // 
            resources.ApplyResources(this.ucCisPartneri1, "ucCisPartneri1");
            this.ucCisPartneri1.Name = "ucCisPartneri1";
            this.ucCisPartneri1.ReadOnly = false;
            this.helpProvider.SetShowHelp(this.ucCisPartneri1, ((bool)(resources.GetObject("ucCisPartneri1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucCisPartneri1, resources.GetString("ucCisPartneri1.ToolTipTitle"));
            // 
            // tabPageBU
            // 
            this.tabPageBU.Controls.Add(this.panel1);
            this.tabPageBU.Controls.Add(this.lblBUCaption);
            resources.ApplyResources(this.tabPageBU, "tabPageBU");
            this.tabPageBU.Name = "tabPageBU";
            this.helpProvider.SetShowHelp(this.tabPageBU, ((bool)(resources.GetObject("tabPageBU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageBU, resources.GetString("tabPageBU.ToolTipTitle"));
            this.tabPageBU.Enter += new System.EventHandler(this.tabPageBU_Enter);
            this.tabPageBU.Leave += new System.EventHandler(this.tabPageBU_Leave);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pgsCisPartneriBU1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // pgsCisPartneriBU1
            // 
            this.pgsCisPartneriBU1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pgsCisPartneriBU1, "pgsCisPartneriBU1");
            this.pgsCisPartneriBU1.KodPartneraDefault = 0;
            this.pgsCisPartneriBU1.MinimalUI = false;
            this.pgsCisPartneriBU1.Name = "pgsCisPartneriBU1";
            this.pgsCisPartneriBU1.ReadOnlyMode = false;
            this.helpProvider.SetShowHelp(this.pgsCisPartneriBU1, ((bool)(resources.GetObject("pgsCisPartneriBU1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.pgsCisPartneriBU1, resources.GetString("pgsCisPartneriBU1.ToolTipTitle"));
            // 
            // lblBUCaption
            // 
            this.lblBUCaption.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            resources.ApplyResources(this.lblBUCaption, "lblBUCaption");
            this.lblBUCaption.Name = "lblBUCaption";
            this.helpProvider.SetShowHelp(this.lblBUCaption, ((bool)(resources.GetObject("lblBUCaption.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblBUCaption, resources.GetString("lblBUCaption.ToolTipTitle"));
            // 
            // tabPageKO
            // 
            this.tabPageKO.Controls.Add(this.pgsCisPartneriKO1);
            this.tabPageKO.Controls.Add(this.lblKOCaption);
            resources.ApplyResources(this.tabPageKO, "tabPageKO");
            this.tabPageKO.Name = "tabPageKO";
            this.helpProvider.SetShowHelp(this.tabPageKO, ((bool)(resources.GetObject("tabPageKO.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPageKO, resources.GetString("tabPageKO.ToolTipTitle"));
            this.tabPageKO.Enter += new System.EventHandler(this.tabPageKO_Enter);
            this.tabPageKO.Leave += new System.EventHandler(this.tabPageKO_Leave);
            // 
            // pgsCisPartneriKO1
            // 
            this.pgsCisPartneriKO1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pgsCisPartneriKO1, "pgsCisPartneriKO1");
            this.pgsCisPartneriKO1.KodPartneraDefault = 0;
            this.pgsCisPartneriKO1.MinimalUI = false;
            this.pgsCisPartneriKO1.Name = "pgsCisPartneriKO1";
            this.pgsCisPartneriKO1.ReadOnlyMode = true;
            this.helpProvider.SetShowHelp(this.pgsCisPartneriKO1, ((bool)(resources.GetObject("pgsCisPartneriKO1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.pgsCisPartneriKO1, resources.GetString("pgsCisPartneriKO1.ToolTipTitle"));
            // 
            // lblKOCaption
            // 
            this.lblKOCaption.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.lblKOCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblKOCaption.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            resources.ApplyResources(this.lblKOCaption, "lblKOCaption");
            this.lblKOCaption.Name = "lblKOCaption";
            this.helpProvider.SetShowHelp(this.lblKOCaption, ((bool)(resources.GetObject("lblKOCaption.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblKOCaption, resources.GetString("lblKOCaption.ToolTipTitle"));
            // 
            // tlvImageList
            // 
            this.tlvImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tlvImageList.ImageStream")));
            this.tlvImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tlvImageList.Images.SetKeyName(0, "");
            this.tlvImageList.Images.SetKeyName(1, "");
            this.tlvImageList.Images.SetKeyName(2, "");
            // 
            // pgsCisPartneri
            // 
            this.Name = "pgsCisPartneri";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.pgsCisPartneri_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageUdaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabPageBU.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPageKO.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private ucCis.ucCisPartneri ucCisPartneri1;
        private System.Windows.Forms.TabPage tabPageBU;
        private System.Windows.Forms.TabPage tabPageKO;
        private System.Windows.Forms.ImageList tlvImageList;
        private pgsCisPartneriKO pgsCisPartneriKO1;
        private System.Windows.Forms.Panel panel1;
        private pgsCisPartneriBU pgsCisPartneriBU1;
        private System.Windows.Forms.Label lblBUCaption;
        private System.Windows.Forms.Label lblKOCaption;
        private System.Windows.Forms.ContextMenu contextMenu2;
        private System.Windows.Forms.MenuItem mnIRefresh;
        private System.Windows.Forms.MenuItem mnISmazat;
        private System.Windows.Forms.MenuItem mnINovy;
	}
}
