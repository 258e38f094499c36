/*
 * A split panel that stacks a subcontracts control on top, a splitter, and a bottom panel holding
 * a hidden coefficient control. The two child controls are built in code at run time only. The
 * splitter position is saved to configuration whenever it moves and is restored as the top
 * control's height on Load. `InitRefresh` injects arrow keystrokes through user32.
 */
using QuareNia.SdileneCtrls.Harmonogramy;
namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele
{
    using AspeClient.SdileneCtrls.Harmonogramy;
    using AspeClient.Tools;
    using AspeClient.modulAspe.UzitecneTridy.Subdodavky;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class ucDodavateleSplit : AspeBaseControl
    {
        public TreeViewACasOsa ucRozpocetStrom;
        public UdajeZakazka_Subdodavky udajeZakazka_Subdodavky1;
        /// <summary>
        /// Passed as `dwFlags` to `keybd_event` to mark a key release rather than a press.
        /// </summary>
        private const int KEYEVENTF_KEYUP = 2;
        private mySplitter splitter1;
        public ucKoefProDod_KV ucKoefProDod_KV1;
        private Panel BottomPanel;
        private Container components = null;
        public IUdajeHlavni hlavni;

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        public ucDodavateleSplit()
        {
            this.InitializeComponent();
            // At design time the two child controls are not created, so those fields stay null.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.initCustomControls();
            }
            this.ucRozpocetStrom = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDodavateleSplit));
            this.splitter1 = new mySplitter();
            this.BottomPanel = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            base.SuspendLayout();
            this.splitter1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.helpProvider.SetShowHelp(this.splitter1, (bool)resources.GetObject("splitter1.ShowHelp"));
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            this.splitter1.SplitterMoved += new SplitterEventHandler(this.splitter1_SplitterMoved);
            resources.ApplyResources(this.BottomPanel, "BottomPanel");
            this.BottomPanel.Name = "BottomPanel";
            this.helpProvider.SetShowHelp(this.BottomPanel, (bool)resources.GetObject("BottomPanel.ShowHelp"));
            this.toolTip.SetToolTipTitle(this.BottomPanel, resources.GetString("BottomPanel.ToolTipTitle"));
            base.Controls.Add(this.BottomPanel);
            base.Controls.Add(this.splitter1);
            base.Name = "ucDodavateleSplit";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new EventHandler(this.ucDodavateleSplit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The keystrokes go to whichever window has keyboard focus, not just this control. Right,
        /// right, left leaves a net move of one step right.
        /// </summary>
        public void InitRefresh()
        {
            this.pressRightArrow();
            this.pressRightArrow();
            this.pressLeftArrow();
        }

        private void initCustomControls()
        {
            // It is added after the splitter and `BottomPanel`, so WinForms docks it first and it
            // takes the top edge.
            this.udajeZakazka_Subdodavky1 = new UdajeZakazka_Subdodavky();
            this.udajeZakazka_Subdodavky1.Dock = DockStyle.Top;
            this.udajeZakazka_Subdodavky1.Location = new Point(0, 0);
            this.udajeZakazka_Subdodavky1.Name = "udajeZakazka_Subdodavky1";
            // The hex values are a size of 645 by 189, which stays the height unless a saved value
            // is restored on Load.
            this.udajeZakazka_Subdodavky1.Size = new Size(0x285, 0xbd);
            this.udajeZakazka_Subdodavky1.TabIndex = 0;
            base.Controls.Add(this.udajeZakazka_Subdodavky1);
            this.ucKoefProDod_KV1 = new ucKoefProDod_KV();
            this.ucKoefProDod_KV1.Dock = DockStyle.Fill;
            // With `DockStyle.Fill`, the `BottomPanel` decides the real bounds; the location of y
            // 194 and size of 645 by 330 are only initial values.
            this.ucKoefProDod_KV1.Location = new Point(0, 0xc2);
            this.ucKoefProDod_KV1.Name = "ucKoefProDod_KV1";
            this.ucKoefProDod_KV1.Size = new Size(0x285, 330);
            this.ucKoefProDod_KV1.TabIndex = 2;
            // Nothing in this class makes it visible.
            this.ucKoefProDod_KV1.Visible = false;
            this.BottomPanel.Controls.Add(this.ucKoefProDod_KV1);
        }

        private void pressLeftArrow()
        {
            // 0x25 is the left-arrow virtual-key code, sent as a press followed by a release.
            keybd_event(0x25, 0, 0, 0);
            keybd_event(0x25, 0, KEYEVENTF_KEYUP, 0);
        }

        private void pressRightArrow()
        {
            // 0x27 is the right-arrow virtual-key code.
            keybd_event(0x27, 0, 0, 0);
            keybd_event(0x27, 0, KEYEVENTF_KEYUP, 0);
        }

        private void ucDodavateleSplit_Load(object sender, EventArgs e)
        {
            // This key must match the one written in `splitter1_SplitterMoved`. If nothing is
            // saved, the value is null and the designer height stays.
            object ulozenaHodnota = Konfigurace.VratKonfiguraci("splitter_" + ControlPath.GetComponentID(this.splitter1), false);
            if (ulozenaHodnota != null)
            {
                Point poziceSplitteru = (Point)ulozenaHodnota;
                // Only Y is used: a saved location of (0, 250) makes the top control 250 high.
                this.udajeZakazka_Subdodavky1.Height = poziceSplitteru.Y;
            }
        }

        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The splitter's full Location is saved on every move, and Load reads it back.
            Konfigurace.ZapisKonfiguraci("splitter_" + ControlPath.GetComponentID(this.splitter1), this.splitter1.Location, false);
        }
    }
}
