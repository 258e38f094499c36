namespace AspeClient
{
    partial class frmLicensesFileDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLicensesFileDialog));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnVyber = new System.Windows.Forms.Button();
            this.btnAktualizuj = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.link_www = new System.Windows.Forms.LinkLabel();
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.pbStav = new System.Windows.Forms.ProgressBar();
            this.lblBytesTransf = new System.Windows.Forms.Label();
            this.asPanelManAktOnline = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.timer1 = new System.Timers.Timer();
            this.asPanelNastLicSoub = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.buttonZiskatNovouSW = new System.Windows.Forms.Button();
            this.buttonNainstalovatSW = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelManAktOnline.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.asPanelNastLicSoub.SuspendLayout();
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
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8});
            this.errorProvider.SetError(this.listView1, resources.GetString("listView1.Error"));
            this.helpProvider.SetHelpKeyword(this.listView1, resources.GetString("listView1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.listView1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("listView1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.listView1, resources.GetString("listView1.HelpString"));
            this.errorProvider.SetIconAlignment(this.listView1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listView1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.listView1, ((int)(resources.GetObject("listView1.IconPadding"))));
            this.listView1.Name = "listView1";
            this.helpProvider.SetShowHelp(this.listView1, ((bool)(resources.GetObject("listView1.ShowHelp"))));
            this.toolTip.SetToolTip(this.listView1, resources.GetString("listView1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.listView1, resources.GetString("listView1.ToolTipTitle"));
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // btnVyber
            // 
            resources.ApplyResources(this.btnVyber, "btnVyber");
            this.errorProvider.SetError(this.btnVyber, resources.GetString("btnVyber.Error"));
            this.helpProvider.SetHelpKeyword(this.btnVyber, resources.GetString("btnVyber.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnVyber, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnVyber.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnVyber, resources.GetString("btnVyber.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnVyber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnVyber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnVyber, ((int)(resources.GetObject("btnVyber.IconPadding"))));
            this.btnVyber.Name = "btnVyber";
            this.helpProvider.SetShowHelp(this.btnVyber, ((bool)(resources.GetObject("btnVyber.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnVyber, resources.GetString("btnVyber.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnVyber, resources.GetString("btnVyber.ToolTipTitle"));
            this.btnVyber.UseVisualStyleBackColor = true;
            this.btnVyber.Click += new System.EventHandler(this.btnVyber_Click);
            // 
            // btnAktualizuj
            // 
            resources.ApplyResources(this.btnAktualizuj, "btnAktualizuj");
            this.errorProvider.SetError(this.btnAktualizuj, resources.GetString("btnAktualizuj.Error"));
            this.helpProvider.SetHelpKeyword(this.btnAktualizuj, resources.GetString("btnAktualizuj.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnAktualizuj, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnAktualizuj.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnAktualizuj, resources.GetString("btnAktualizuj.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnAktualizuj, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnAktualizuj.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnAktualizuj, ((int)(resources.GetObject("btnAktualizuj.IconPadding"))));
            this.btnAktualizuj.Name = "btnAktualizuj";
            this.helpProvider.SetShowHelp(this.btnAktualizuj, ((bool)(resources.GetObject("btnAktualizuj.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnAktualizuj, resources.GetString("btnAktualizuj.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnAktualizuj, resources.GetString("btnAktualizuj.ToolTipTitle"));
            this.btnAktualizuj.UseVisualStyleBackColor = true;
            this.btnAktualizuj.Click += new System.EventHandler(this.btnAktualizuj_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // link_www
            // 
            resources.ApplyResources(this.link_www, "link_www");
            this.errorProvider.SetError(this.link_www, resources.GetString("link_www.Error"));
            this.link_www.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpProvider.SetHelpKeyword(this.link_www, resources.GetString("link_www.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.link_www, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("link_www.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.link_www, resources.GetString("link_www.HelpString"));
            this.errorProvider.SetIconAlignment(this.link_www, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("link_www.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.link_www, ((int)(resources.GetObject("link_www.IconPadding"))));
            this.link_www.Name = "link_www";
            this.helpProvider.SetShowHelp(this.link_www, ((bool)(resources.GetObject("link_www.ShowHelp"))));
            this.link_www.TabStop = true;
            this.toolTip.SetToolTip(this.link_www, resources.GetString("link_www.ToolTip"));
            this.toolTip.SetToolTipTitle(this.link_www, resources.GetString("link_www.ToolTipTitle"));
            this.link_www.UseCompatibleTextRendering = true;
            this.link_www.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_www_LinkClicked);
            // 
            // bw
            // 
            this.bw.WorkerReportsProgress = true;
            this.bw.WorkerSupportsCancellation = true;
            this.bw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_DoWork);
            this.bw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_ProgressChanged);
            this.bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_RunWorkerCompleted);
            // 
            // pbStav
            // 
            resources.ApplyResources(this.pbStav, "pbStav");
            this.errorProvider.SetError(this.pbStav, resources.GetString("pbStav.Error"));
            this.helpProvider.SetHelpKeyword(this.pbStav, resources.GetString("pbStav.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.pbStav, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbStav.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.pbStav, resources.GetString("pbStav.HelpString"));
            this.errorProvider.SetIconAlignment(this.pbStav, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pbStav.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.pbStav, ((int)(resources.GetObject("pbStav.IconPadding"))));
            this.pbStav.Name = "pbStav";
            this.helpProvider.SetShowHelp(this.pbStav, ((bool)(resources.GetObject("pbStav.ShowHelp"))));
            this.toolTip.SetToolTip(this.pbStav, resources.GetString("pbStav.ToolTip"));
            this.toolTip.SetToolTipTitle(this.pbStav, resources.GetString("pbStav.ToolTipTitle"));
            // 
            // lblBytesTransf
            // 
            resources.ApplyResources(this.lblBytesTransf, "lblBytesTransf");
            this.errorProvider.SetError(this.lblBytesTransf, resources.GetString("lblBytesTransf.Error"));
            this.helpProvider.SetHelpKeyword(this.lblBytesTransf, resources.GetString("lblBytesTransf.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblBytesTransf, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblBytesTransf.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.lblBytesTransf, resources.GetString("lblBytesTransf.HelpString"));
            this.errorProvider.SetIconAlignment(this.lblBytesTransf, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblBytesTransf.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblBytesTransf, ((int)(resources.GetObject("lblBytesTransf.IconPadding"))));
            this.lblBytesTransf.Name = "lblBytesTransf";
            this.helpProvider.SetShowHelp(this.lblBytesTransf, ((bool)(resources.GetObject("lblBytesTransf.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblBytesTransf, resources.GetString("lblBytesTransf.ToolTip"));
            this.toolTip.SetToolTipTitle(this.lblBytesTransf, resources.GetString("lblBytesTransf.ToolTipTitle"));
            // 
            // asPanelManAktOnline
            // 
            resources.ApplyResources(this.asPanelManAktOnline, "asPanelManAktOnline");
            this.asPanelManAktOnline.BackColor = System.Drawing.Color.White;
            this.asPanelManAktOnline.Controls.Add(this.link_www);
            this.asPanelManAktOnline.Controls.Add(this.btnVyber);
            this.errorProvider.SetError(this.asPanelManAktOnline, resources.GetString("asPanelManAktOnline.Error"));
            this.asPanelManAktOnline.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelManAktOnline.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelManAktOnline, resources.GetString("asPanelManAktOnline.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelManAktOnline, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelManAktOnline.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelManAktOnline, resources.GetString("asPanelManAktOnline.HelpString"));
            this.asPanelManAktOnline.HomeLocation = new System.Drawing.Point(257, 258);
            this.asPanelManAktOnline.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.errorProvider.SetIconAlignment(this.asPanelManAktOnline, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelManAktOnline.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelManAktOnline, ((int)(resources.GetObject("asPanelManAktOnline.IconPadding"))));
            this.asPanelManAktOnline.Name = "asPanelManAktOnline";
            this.helpProvider.SetShowHelp(this.asPanelManAktOnline, ((bool)(resources.GetObject("asPanelManAktOnline.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelManAktOnline, resources.GetString("asPanelManAktOnline.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelManAktOnline, resources.GetString("asPanelManAktOnline.ToolTipTitle"));
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3000D;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // asPanelNastLicSoub
            // 
            resources.ApplyResources(this.asPanelNastLicSoub, "asPanelNastLicSoub");
            this.asPanelNastLicSoub.BackColor = System.Drawing.Color.White;
            this.asPanelNastLicSoub.Controls.Add(this.buttonZiskatNovouSW);
            this.asPanelNastLicSoub.Controls.Add(this.buttonNainstalovatSW);
            this.errorProvider.SetError(this.asPanelNastLicSoub, resources.GetString("asPanelNastLicSoub.Error"));
            this.asPanelNastLicSoub.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelNastLicSoub.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelNastLicSoub, resources.GetString("asPanelNastLicSoub.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelNastLicSoub, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelNastLicSoub.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelNastLicSoub, resources.GetString("asPanelNastLicSoub.HelpString"));
            this.asPanelNastLicSoub.HomeLocation = new System.Drawing.Point(12, 258);
            this.asPanelNastLicSoub.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Color;
            this.errorProvider.SetIconAlignment(this.asPanelNastLicSoub, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelNastLicSoub.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelNastLicSoub, ((int)(resources.GetObject("asPanelNastLicSoub.IconPadding"))));
            this.asPanelNastLicSoub.Name = "asPanelNastLicSoub";
            this.helpProvider.SetShowHelp(this.asPanelNastLicSoub, ((bool)(resources.GetObject("asPanelNastLicSoub.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelNastLicSoub, resources.GetString("asPanelNastLicSoub.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelNastLicSoub, resources.GetString("asPanelNastLicSoub.ToolTipTitle"));
            // 
            // buttonZiskatNovouSW
            // 
            resources.ApplyResources(this.buttonZiskatNovouSW, "buttonZiskatNovouSW");
            this.errorProvider.SetError(this.buttonZiskatNovouSW, resources.GetString("buttonZiskatNovouSW.Error"));
            this.helpProvider.SetHelpKeyword(this.buttonZiskatNovouSW, resources.GetString("buttonZiskatNovouSW.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonZiskatNovouSW, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonZiskatNovouSW.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonZiskatNovouSW, resources.GetString("buttonZiskatNovouSW.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonZiskatNovouSW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonZiskatNovouSW.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonZiskatNovouSW, ((int)(resources.GetObject("buttonZiskatNovouSW.IconPadding"))));
            this.buttonZiskatNovouSW.Name = "buttonZiskatNovouSW";
            this.helpProvider.SetShowHelp(this.buttonZiskatNovouSW, ((bool)(resources.GetObject("buttonZiskatNovouSW.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonZiskatNovouSW, resources.GetString("buttonZiskatNovouSW.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonZiskatNovouSW, resources.GetString("buttonZiskatNovouSW.ToolTipTitle"));
            this.buttonZiskatNovouSW.UseVisualStyleBackColor = true;
            this.buttonZiskatNovouSW.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonNainstalovatSW
            // 
            resources.ApplyResources(this.buttonNainstalovatSW, "buttonNainstalovatSW");
            this.errorProvider.SetError(this.buttonNainstalovatSW, resources.GetString("buttonNainstalovatSW.Error"));
            this.helpProvider.SetHelpKeyword(this.buttonNainstalovatSW, resources.GetString("buttonNainstalovatSW.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonNainstalovatSW, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonNainstalovatSW.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonNainstalovatSW, resources.GetString("buttonNainstalovatSW.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonNainstalovatSW, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNainstalovatSW.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonNainstalovatSW, ((int)(resources.GetObject("buttonNainstalovatSW.IconPadding"))));
            this.buttonNainstalovatSW.Name = "buttonNainstalovatSW";
            this.helpProvider.SetShowHelp(this.buttonNainstalovatSW, ((bool)(resources.GetObject("buttonNainstalovatSW.ShowHelp"))));
            this.toolTip.SetToolTip(this.buttonNainstalovatSW, resources.GetString("buttonNainstalovatSW.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonNainstalovatSW, resources.GetString("buttonNainstalovatSW.ToolTipTitle"));
            this.buttonNainstalovatSW.UseVisualStyleBackColor = true;
            this.buttonNainstalovatSW.Click += new System.EventHandler(this.btnVyber_Click);
            // 
            // frmLicensesFileDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoSavePos = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.asPanelNastLicSoub);
            this.Controls.Add(this.asPanelManAktOnline);
            this.Controls.Add(this.lblBytesTransf);
            this.Controls.Add(this.pbStav);
            this.Controls.Add(this.btnAktualizuj);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmLicensesFileDialog";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmLicensesFileDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelManAktOnline.ResumeLayout(false);
            this.asPanelManAktOnline.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.asPanelNastLicSoub.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Button btnVyber;
        private System.Windows.Forms.Button btnAktualizuj;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.LinkLabel link_www;
        private System.ComponentModel.BackgroundWorker bw;
        private System.Windows.Forms.ProgressBar pbStav;
        private System.Windows.Forms.Label lblBytesTransf;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelManAktOnline;
        private System.Timers.Timer timer1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelNastLicSoub;
        private System.Windows.Forms.Button buttonNainstalovatSW;
        private System.Windows.Forms.Button buttonZiskatNovouSW;
    }
}
