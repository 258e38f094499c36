namespace AspeClient.modulRealizace.Akce
{
    partial class ucSpolecneFA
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSpolecneFA));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView2 = new AspeClient.modulAspe.Komponenty.TreeViewScroll();
            this.Menu = new System.Windows.Forms.Panel();
            this.menuButtonTisk = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonSmazat = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonNovy = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            this.menuButtonUlozit = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 38);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView2);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, "");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, "");
            this.splitContainer1.Panel2.Resize += new System.EventHandler(this.splitContainer1_Panel2_Resize);
            this.splitContainer1.Size = new System.Drawing.Size(525, 558);
            this.splitContainer1.SplitterDistance = 175;
            this.splitContainer1.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.splitContainer1, "");
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // treeView2
            // 
            this.treeView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView2.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView2.FullRowSelect = true;
            this.treeView2.ItemHeight = 24;
            this.treeView2.Location = new System.Drawing.Point(0, 0);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(175, 558);
            this.treeView2.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.treeView2, "");
            this.treeView2.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            this.treeView2.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeSelect);
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            // 
            // Menu
            // 
            this.Menu.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Menu.Controls.Add(this.menuButtonTisk);
            this.Menu.Controls.Add(this.menuButtonSmazat);
            this.Menu.Controls.Add(this.menuButtonNovy);
            this.Menu.Controls.Add(this.menuButtonUlozit);
            this.Menu.Dock = System.Windows.Forms.DockStyle.Top;
            this.Menu.Location = new System.Drawing.Point(0, 0);
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(525, 34);
            this.Menu.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.Menu, "");
            // 
            // menuButtonTisk
            // 
            this.menuButtonTisk.ButtonText = null;
            this.menuButtonTisk.C1Command = null;
            this.menuButtonTisk.Checked = false;
            this.menuButtonTisk.DropDown = true;
            this.menuButtonTisk.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonTisk.Image")));
            this.menuButtonTisk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.menuButtonTisk.IsSplited = false;
            this.menuButtonTisk.Location = new System.Drawing.Point(95, 3);
            this.menuButtonTisk.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonTisk.MyEnabled = true;
            this.menuButtonTisk.Name = "menuButtonTisk";
            this.helpProvider.SetShowHelp(this.menuButtonTisk, true);
            this.menuButtonTisk.Size = new System.Drawing.Size(43, 29);
            this.menuButtonTisk.TabIndex = 6;
            this.menuButtonTisk.Text = "Tisk";
            this.menuButtonTisk.ToolBarButton = AspeClient.Tools.ToolBarButton.Tisk;
            this.menuButtonTisk.ToolBarButtonAkce = null;
            this.menuButtonTisk.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTisk, "Umožňuje výběr tiskové sestavy \r\nv závislosti na aktuální pozici Aldemex");
            this.toolTip.SetToolTipTitle(this.menuButtonTisk, "");
            this.menuButtonTisk.UseVisualStyleBackColor = true;
            this.menuButtonTisk.Click += new System.EventHandler(this.menuButtonTisk_Click);
            // 
            // menuButtonSmazat
            // 
            this.menuButtonSmazat.ButtonText = null;
            this.menuButtonSmazat.C1Command = null;
            this.menuButtonSmazat.Checked = false;
            this.menuButtonSmazat.DropDown = false;
            this.menuButtonSmazat.Image = AspeClient.modulRealizace.Properties.Resources.aspe_ikony_13;
            this.menuButtonSmazat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.menuButtonSmazat.IsSplited = false;
            this.menuButtonSmazat.Location = new System.Drawing.Point(64, 2);
            this.menuButtonSmazat.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonSmazat.MyEnabled = true;
            this.menuButtonSmazat.Name = "menuButtonSmazat";
            this.helpProvider.SetShowHelp(this.menuButtonSmazat, true);
            this.menuButtonSmazat.Size = new System.Drawing.Size(29, 29);
            this.menuButtonSmazat.TabIndex = 5;
            this.menuButtonSmazat.Text = "Smazat";
            this.menuButtonSmazat.ToolBarButton = AspeClient.Tools.ToolBarButton.None;
            this.menuButtonSmazat.ToolBarButtonAkce = null;
            this.menuButtonSmazat.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonSmazat, "Slouží ke smazání vybrané společné\u00A0FA");
            this.toolTip.SetToolTipTitle(this.menuButtonSmazat, "");
            this.menuButtonSmazat.UseVisualStyleBackColor = true;
            this.menuButtonSmazat.Click += new System.EventHandler(this.menuButtonSmazat_Click);
            // 
            // menuButtonNovy
            // 
            this.menuButtonNovy.ButtonText = null;
            this.menuButtonNovy.C1Command = null;
            this.menuButtonNovy.Checked = false;
            this.menuButtonNovy.DropDown = false;
            this.menuButtonNovy.Image = AspeClient.modulRealizace.Properties.Resources.aspe_ikony_11;
            this.menuButtonNovy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.menuButtonNovy.IsSplited = false;
            this.menuButtonNovy.Location = new System.Drawing.Point(2, 2);
            this.menuButtonNovy.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonNovy.MyEnabled = true;
            this.menuButtonNovy.Name = "menuButtonNovy";
            this.helpProvider.SetShowHelp(this.menuButtonNovy, true);
            this.menuButtonNovy.Size = new System.Drawing.Size(29, 29);
            this.menuButtonNovy.TabIndex = 4;
            this.menuButtonNovy.Text = "Tvorba společné FA";
            this.menuButtonNovy.ToolBarButton = AspeClient.Tools.ToolBarButton.None;
            this.menuButtonNovy.ToolBarButtonAkce = null;
            this.menuButtonNovy.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonNovy, "Slouží k vytvoření společné FA");
            this.toolTip.SetToolTipTitle(this.menuButtonNovy, "Nový");
            this.menuButtonNovy.UseVisualStyleBackColor = true;
            this.menuButtonNovy.Click += new System.EventHandler(this.menuButton1_Click);
            // 
            // menuButtonUlozit
            // 
            this.menuButtonUlozit.ButtonText = null;
            this.menuButtonUlozit.C1Command = null;
            this.menuButtonUlozit.Checked = false;
            this.menuButtonUlozit.DropDown = false;
            this.menuButtonUlozit.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonUlozit.Image")));
            this.menuButtonUlozit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.menuButtonUlozit.IsSplited = false;
            this.menuButtonUlozit.Location = new System.Drawing.Point(33, 2);
            this.menuButtonUlozit.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonUlozit.MyEnabled = true;
            this.menuButtonUlozit.Name = "menuButtonUlozit";
            this.helpProvider.SetShowHelp(this.menuButtonUlozit, true);
            this.menuButtonUlozit.Size = new System.Drawing.Size(29, 29);
            this.menuButtonUlozit.TabIndex = 3;
            this.menuButtonUlozit.Text = "Uložit";
            this.menuButtonUlozit.ToolBarButton = AspeClient.Tools.ToolBarButton.None;
            this.menuButtonUlozit.ToolBarButtonAkce = null;
            this.menuButtonUlozit.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonUlozit, "Slouží k uložení provedených změn \r\nna aktuálním záznamu");
            this.toolTip.SetToolTipTitle(this.menuButtonUlozit, "");
            this.menuButtonUlozit.UseVisualStyleBackColor = true;
            this.menuButtonUlozit.Click += new System.EventHandler(this.menuButtonUlozit_Click);
            // 
            // ucSpolecneFA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.Menu);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ucSpolecneFA";
            this.helpProvider.SetShowHelp(this, false);
            this.Size = new System.Drawing.Size(525, 599);
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel Menu;
        private AspeClient.modulAspe.Komponenty.TreeViewScroll treeView2;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTisk;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonSmazat;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonNovy;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonUlozit;
    }
}
