/*
 * Hosts a module screen: a left panel and splitter sit beside the right tab control inside panel2,
 * with a C1 command dock for the module toolbar and a menu panel. Virtual members return neutral
 * defaults that derived controls can override. ContextHelpID builds a help key from the runtime
 * type name and a tab selected under the left panel. A size handler keeps that panel narrower than
 * the control, and OdeberPanelLevy and PridejPanelLevy detach and reattach it with its splitter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using UtilityLibrary;
using UtilityLibrary.CommandBars;
using AspeServer.Interface;
using C1.Win.C1Command;


namespace AspeClient.Tools
{
    /// <summary>
    /// Summary description for AspeControl.
    /// </summary>
    public class AspeControl : AspeBaseControl
    {
        public System.Windows.Forms.Panel LevyPanel;
        public AspeBaseTabControl tcPravy;
        public C1.Win.C1Command.C1CommandDock c1CommandDockAspe;
        public C1.Win.C1Command.C1CommandHolder c1CommandHolderAspe;
        public C1.Win.C1Command.C1ToolBar c1ToolBarModulu;
        public System.Windows.Forms.Panel MenuPanel;
        public mySplitter splitter1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Not created in InitializeComponent; stays null until something assigns it through
        /// TabControlHlavni.
        /// </summary>
        private AspeBaseTabControl tabControlHlavni;
        public AspeBaseTabControl TabControlHlavni
        {
            get { return tabControlHlavni; }
            set { tabControlHlavni = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Panel ZalozkaVlevo
        {
            get { return LevyPanel; }
        }

        /// <summary>
        /// Vrati sezname zalozek vpravo.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TabPage[] ZalozkyVpravo
        {
            get
            {
                int i = 0;
                // Copies the pages into a new array in collection order, sized from Count, so
                // changing the array does not add or remove tabs.
                TabPage[] pg = new TabPage[tcPravy.TabPages.Count];
                foreach (TabPage tp in tcPravy.TabPages)
                {
                    pg[i++] = tp;
                }
                return pg;                
            }
        }

        /// <summary>
        /// Vrati tab control modulu.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public AspeBaseTabControl PravyTabControl
        {
            get { return tcPravy; }
        }

        /// <summary>
        /// Vrati hodnotu aktivni zalozky v pravem tab controlu. V zakladu vraci 0.
        /// </summary>
        public virtual int VybranaZalozkaVpravo
        {
            get { return 0; }
        }

        /// <summary>
        /// Overrides ContextHelpID.
        /// </summary>
        public override string ContextHelpID
        {
            get
            {
                // Only the first child of LevyPanel is searched, and only its direct children; the
                // first TabControl found supplies the selected tab's name, e.g. type Ns.Modul with
                // selected tab tpA gives Ns.Modul#tpA.
                if (LevyPanel.Controls.Count > 0 && LevyPanel.Controls.Count > 0)
                {
                    foreach (Control ctrl in LevyPanel.Controls[0].Controls)
                    {
                        if (ctrl is TabControl)
                            return this.GetType().FullName + '#' + (ctrl as TabControl).SelectedTab.Name;
                    }
                }
                // Fallback when no TabControl is found: the type name followed by #0.
                return this.GetType().FullName + '#' + 0.ToString();
            }
        }

        /// <summary>
        /// Metoda vrati seznam vytvorenych toolbaru. 
        /// </summary>
        [Obsolete]
        public virtual ToolBarEx[] VratToolbary()
        { return null; }

        public virtual void Refresh()
        { }

        /// <summary>
        /// vraci referenci na aktualne vybrany prvek v detailnim poli zobrazeni, pokud neni prvek vybran, pak je vracen null
        /// </summary>
        public virtual IPrvek Aktualni_IPrvek()
        { return null; }

        /// <summary>
        /// vytvori nova okno pro zobrazeni klienta aspe
        /// </summary>
        public AspeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose(disposing);
        }

        public virtual TYP_MODULU TypModulu
        {
            get { return TYP_MODULU.ASPE; }
        }

        #region Code Vzniklý Pøi Tvorbì Windows Form Designeru

        /// <summary>
        /// Odebere panel levy ktery je pouzit pro zobrazeni stromu.
        /// </summary>
        public void OdeberPanelLevy()
        {
            // Removing a control that is not in the collection leaves the collection unchanged, so
            // a second call does nothing.
            this.panel2.Controls.Remove(this.LevyPanel);
            this.panel2.Controls.Remove(this.splitter1);
        }

        /// <summary>
        /// Prida panel levy ktery je pouzit pro zobrazeni stromu.
        /// </summary>
        public void PridejPanelLevy()
        {
            // The Contains checks keep each control from being added twice; adding splitter1
            // before LevyPanel repeats the order InitializeComponent uses after panel1.
            if (!this.panel2.Controls.Contains(this.splitter1))
                this.panel2.Controls.Add(this.splitter1);
            if (!this.panel2.Controls.Contains(this.LevyPanel))
                this.panel2.Controls.Add(this.LevyPanel);
        }

        /// <summary>
        /// Nests tcPravy in panel1, then panel1, splitter1 and LevyPanel in panel2; sizes, docking
        /// and texts come from resources through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeControl));
            this.splitter1 = new mySplitter();
            this.LevyPanel = new System.Windows.Forms.Panel();
            this.tcPravy = new AspeBaseTabControl();
            this.c1CommandDockAspe = new C1.Win.C1Command.C1CommandDock();
            this.c1ToolBarModulu = new C1.Win.C1Command.C1ToolBar();
            this.c1CommandHolderAspe = new C1.Win.C1Command.C1CommandHolder();
            this.MenuPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).BeginInit();
            this.c1CommandDockAspe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false; this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(243)));
            // 
            // LevyPanel
            // 
            this.LevyPanel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LevyPanel, "LevyPanel");
            this.LevyPanel.Name = "LevyPanel";
            this.helpProvider.SetShowHelp(this.LevyPanel, ((bool)(resources.GetObject("LevyPanel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.LevyPanel, resources.GetString("LevyPanel.ToolTipTitle"));
            // 
            // tcPravy
            // 
            resources.ApplyResources(this.tcPravy, "tcPravy");
            this.tcPravy.HotTrack = true;
            this.tcPravy.myBackColor = System.Drawing.SystemColors.Control;
            this.tcPravy.Name = "tcPravy";
            this.tcPravy.SelectedIndex = 0; this.helpProvider.SetShowHelp(this.tcPravy, ((bool)(resources.GetObject("tcPravy.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tcPravy, resources.GetString("tcPravy.ToolTipTitle"));
            // 
            // c1CommandDockAspe
            // 
            this.c1CommandDockAspe.Controls.Add(this.c1ToolBarModulu);
            resources.ApplyResources(this.c1CommandDockAspe, "c1CommandDockAspe");
            this.c1CommandDockAspe.Id = 0;
            this.c1CommandDockAspe.Name = "c1CommandDockAspe";
            this.helpProvider.SetShowHelp(this.c1CommandDockAspe, ((bool)(resources.GetObject("c1CommandDockAspe.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1CommandDockAspe, resources.GetString("c1CommandDockAspe.ToolTipTitle"));
            // 
            // c1ToolBarModulu
            // 
            this.c1ToolBarModulu.CommandHolder = this.c1CommandHolderAspe;
            resources.ApplyResources(this.c1ToolBarModulu, "c1ToolBarModulu");
            this.c1ToolBarModulu.Movable = false;
            this.c1ToolBarModulu.Name = "c1ToolBarModulu";
            this.helpProvider.SetShowHelp(this.c1ToolBarModulu, ((bool)(resources.GetObject("c1ToolBarModulu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.c1ToolBarModulu, resources.GetString("c1ToolBarModulu.ToolTipTitle"));
            // 
            // c1CommandHolderAspe
            // 
            this.c1CommandHolderAspe.Owner = this;
            // 
            // MenuPanel
            // 
            this.MenuPanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            resources.ApplyResources(this.MenuPanel, "MenuPanel");
            this.MenuPanel.Name = "MenuPanel";
            this.toolTip.SetToolTipTitle(this.MenuPanel, resources.GetString("MenuPanel.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Controls.Add(this.tcPravy);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(171)), ((System.Byte)(171)), ((System.Byte)(171)));
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.LevyPanel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // AspeControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.c1CommandDockAspe);
            this.Controls.Add(this.MenuPanel);
            this.Name = "AspeControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.SizeChanged += new System.EventHandler(this.AspeControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockAspe)).EndInit();
            this.c1CommandDockAspe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolderAspe)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void AspeControl_SizeChanged(object sender, EventArgs e)
        {
            // A zero dimension would otherwise cap the panel at a negative width.
            if (this.Width==0||this.Height==0)    
                return;
            // Caps the left panel at 10 pixels less than the control once it no longer fits, e.g.
            // Width 300 and LevyPanel.Width 320 give MaximumSize 290×0; otherwise the cap goes
            // back to 1000. A height of 0 in MaximumSize means no height limit.
            if (this.Width - 10 < LevyPanel.Width)
            {
                LevyPanel.MaximumSize = new System.Drawing.Size(this.Width - 10, 0);
            }
            else
            {
                LevyPanel.MaximumSize = new System.Drawing.Size(1000, 0);
            }
        }
    }
}
