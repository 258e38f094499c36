/*
 * Handles the main window's menu and toolbar events. A hover panel lists toolbar buttons that no
 * longer fit, and button1 switches between connecting to the server and logging out, driven by the
 * odhlasit flag. Most handlers open a modal code-list dialog and dispose it when it closes. The
 * DMS and Workflow WPF windows are kept as single instances in the wpfWindowDMS and wpfWindowWF
 * fields. Those fields are set when a window is created and cleared by its Closed handler, and
 * logout closes both windows before disconnecting. A flags enum numbers the modules, and a nested
 * class wraps the user32 window-message calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient;
using AspeServer.Interface;
using C1.Win.C1Command;
using System.Linq;
using System.Runtime.InteropServices;
using AspeClient.Tools;
using WpfAspeControls;
using System.Xml.Serialization;
using AspeClient.SdileneCtrls.PS.Vzorce;
using AspeClient.modulDMS;
using AspeClient.modulWorkflow;


namespace AspeClient
{
    public partial class AppForm : AspeBaseForm
    {
        /// <summary>
        /// panel4 behaves as a hover button: it darkens while the mouse moves over it, and
        /// panel4_MouseLeave restores the lighter colour.
        /// </summary>
        private void panel4_MouseMove(object sender, MouseEventArgs e)
        {
            panel4.BackColor = SystemColors.ControlDark;
        }

        private void panel4_MouseLeave(object sender, EventArgs e)
        {
            panel4.BackColor = SystemColors.ControlLight;
        }

        /// <summary>
        /// Collects every visible toolbar button whose right edge lies past the usable width and
        /// offers it in a popup. For example, with a form width of 1000 and panel3 width of 200 the
        /// limit is 800; a button at bp.Left 600, b.Left 150, width 40 gives 600+150+40+14 = 804,
        /// so it is listed.
        /// </summary>
        private void panel4_MouseClick(object sender, MouseEventArgs e)
        {
            // pokud není možné zobrazit další tlačitka ve vlastním panelu, zobrazí se v "pop up" menu
            ContextMenuStrip cms = new ContextMenuStrip();
            // Holds the name of the ButtonPanel that supplied the last listed button, so
            // separators mark group boundaries only.
            string lastGroup = string.Empty;
            foreach (object obb in this.panel1.Controls)
            {
                // Controls in panel1 that are not ButtonPanel instances come back null from the
                // as-cast and are skipped.
                SdileneCtrls.MenuControl.ButtonPanel bp = obb as SdileneCtrls.MenuControl.ButtonPanel;
                if (bp != null)
                    if (bp.Visible)
                        foreach (SdileneCtrls.MenuControl.MenuButton b in bp.Buttons)
                            if (b.Visible && bp.Left + b.Left + b.Width + 14 > this.Width - this.panel3.Width)
                            {
                                // A separator is added only when the group changes after at least
                                // one item, so the menu never starts with a separator.
                                if (!string.IsNullOrEmpty(lastGroup) && lastGroup != bp.Name)
                                    cms.Items.Add(new ToolStripSeparator());
                                lastGroup = bp.Name;
                                // The item copies the button's text, image and checked state.
                                ToolStripMenuItem ti = new ToolStripMenuItem(b.Text, b.Image);
                                ti.Checked = b.Checked;
                                // The source button is kept in Tag so ti_Click can forward the
                                // click to it.
                                ti.Tag = b;
                                // The item is enabled when its bound C1Command is enabled, or else
                                // when the button's own MyEnabled flag is set.
                                ti.Enabled = (b.C1Command != null && b.C1Command.Enabled) || b.MyEnabled;
                                cms.Items.Add(ti);
                                // Buttons bound to a C1CommandMenu get a submenu instead of a
                                // click handler; a disabled one gets a single disabled "---"
                                // placeholder so the arrow still opens.
                                if (b.C1Command is C1CommandMenu)
                                {
                                    ContextMenuStrip popupMenu = ti.Enabled
                                        ? b.GenerujPopUpMenu((C1CommandMenu)b.C1Command)
                                        : new ContextMenuStrip
                                        {
                                            Items = { new ToolStripMenuItem("---") { Enabled = false } }
                                        };
                                    // A ToolStripItem belongs to one collection at a time, so
                                    // adding it to the dropdown removes it from popupMenu. The
                                    // count therefore drops each pass, and index 0 is always the
                                    // next item to move.
                                    while (popupMenu.Items.Count > 0)
                                        ti.DropDown.Items.Add(popupMenu.Items[0]);
                                }
                                else
                                    ti.Click += ti_Click;
                            }
            }
            // The popup opens left-aligned just below panel4, and only when at least one button
            // overflowed.
            if (cms.Items.Count > 0) cms.Show(this.panel4, 0, this.panel4.Height);
        }

        /// <summary>
        /// Forwards an overflow item's click to the MenuButton stored in its Tag; senders of any
        /// other type are ignored.
        /// </summary>
        private void ti_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ((sender as ToolStripMenuItem).Tag as SdileneCtrls.MenuControl.MenuButton).PerformClick();
            }
        }

        /// <summary>
        /// When odhlasit is false this connects; otherwise it asks the user and then logs out.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!this.odhlasit)
            {
                // The company role is changed before the module buttons are re-evaluated and the
                // server is connected.
                RoleFirmy.ZmenFirmu();

                // The DMS button is enabled here only when DMS is licensed.
                if (modulDMS.wpfModulDMSControl.Licensed())
                    this.but_DMS.Enabled = true;

                // Workflow needs both a licence and a user role other than Zadne.
                if (modulWorkflowControl.Licensed())
                    this.butWF.Enabled = modulWorkflowControl.PravaUzivatele != modulWorkflow.PomocneEnumy.Role.Zadne;
                else
                    butWF.Enabled = false;

                this.PripojitServer(false);
            }
            else
            {
                // Answering No leaves everything connected and unchanged.
                if (MessageBox.Show(StringResourceSA.LoadString("strOdhlas"), StringResourceSA.LoadString("strOdhlasCap"), MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

                // Open module windows are closed before disconnecting. Closing a WPF window fires
                // its Closed handler, which clears the matching field.
                if (this.dzForm1 != null && this.dzForm1.Visible)
                    this.dzForm1.Close();

                if (this.wpfWindowDMS != null)
                    zavriOknoWPF(this.wpfWindowDMS);

                if (this.wpfWindowWF != null)
                    zavriOknoWPF(this.wpfWindowWF);

                // Both module buttons are disabled so no module can be opened while disconnected.
                this.but_DMS.Enabled = false;
                this.butWF.Enabled = false;

                // All module licences are released before the server connection is dropped.
                AspeClient.Tools.HWKlice.OdhlasLicenciVsechModulu();

                this.OdpojitServer();
            }
        }

        /// <summary>
        /// Code-list handlers share one pattern. Each creates the dialog in a using block, so it is
        /// disposed once the modal ShowDialog returns. Where set, CloseOnClick false and
        /// SetCheckableGrid true are applied before showing.
        /// </summary>
        private void partnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisPartneri ff = new modulCiselniky.frmCisPartneri())
            {
                ff.CloseOnClick = false;
                ff.pgsCisPartneri1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void BUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisBU ff = new modulCiselniky.frmCisBU())
            {
                ff.CloseOnClick = false;
                ff.ShowDialog();
            }
        }

        private void typySubdodavekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisTypSubd ff = new modulCiselniky.frmCisTypSubd())
            {
                ff.pgsCisStavDily1.SetCheckableGrid = true;
                ff.CloseOnClick = false;
                ff.ShowDialog();
            }
        }

        private void typyUtvaruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisTypyUtvaru ff = new modulCiselniky.frmCisTypyUtvaru())
            {
                ff.CloseOnClick = false;
                ff.pgsCisTypyUtvaru1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void kodyBankToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisBanky ff = new modulCiselniky.frmCisBanky())
            {
                ff.CloseOnClick = false;
                ff.ShowDialog();
            }
        }

        private void menyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisMeny ff = new modulCiselniky.frmCisMeny())
            {
                ff.CloseOnClick = false;
                ff.pgsCisMeny1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void kurzyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisKurzy ff = new modulCiselniky.frmCisKurzy())
            {
                ff.CloseOnClick = false;
                ff.pgsCisKurzy1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void inflaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisInflace ff = new modulCiselniky.frmCisInflace())
            {
                ff.CloseOnClick = false;
                ff.pgsCisInflace1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void zemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisZeme ff = new modulCiselniky.frmCisZeme())
            {
                ff.CloseOnClick = false;
                ff.pgsCisZeme1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void ikonyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisIkony ff = new modulCiselniky.frmCisIkony())
            {
                ff.ShowDialog();
            }
        }

        private void stavebniDilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisStavDily ff = new modulCiselniky.frmCisStavDily())
            {
                ff.CloseOnClick = false;
                ff.pgsCisStavDily1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void MJToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisMJ ff = new modulCiselniky.frmCisMJ())
            {
                ff.CloseOnClick = false;
                ff.pgsCisMJ1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void cPVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisCPV ff = new modulCiselniky.frmCisCPV())
            {
                ff.CloseOnClick = false;
                ff.pgsCisCPV1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void cZCPAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisCZ_CPA ff = new modulCiselniky.frmCisCZ_CPA())
            {
                ff.CloseOnClick = false;
                ff.pgsCisCZ_CPA1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void jKSOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisJKSO ff = new modulCiselniky.frmCisJKSO())
            {
                ff.CloseOnClick = false;
                ff.pgsCisJKSO1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void specifikaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmSpecifikace ff = new modulCiselniky.frmSpecifikace())
            {
                ff.CloseOnClick = false;
                ff.pgsSpecifikace1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void katZBVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisKategDod ff = new modulCiselniky.frmCisKategDod())
            {
                ff.CloseOnClick = false;
                ff.ShowDialog();
            }
        }

        private void kategorieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisKategorie ff = new modulCiselniky.frmCisKategorie())
            {
                ff.CloseOnClick = false;
                ff.ShowDialog();
            }
        }

        private void typyZatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisTypyZatrideni ff = new modulCiselniky.frmCisTypyZatrideni())
            {
                ff.CloseOnClick = false;
                ff.pgsCisTypyZatrideni1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void seznamMatricToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisPKV ff = new modulCiselniky.frmCisPKV())
            {
                ff.CloseOnClick = false;
                ff.pgsCisPKV1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void seznamPolozekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisKVTypy ff = new modulCiselniky.frmCisKVTypy())
            {
                ff.CloseOnClick = false;
                ff.pgsCisKVTypy1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        /// <summary>
        /// When investorsky is true, the item list switches to the InvDodavka display mode; when
        /// false, the dialog's default mode is kept. It is called with false by
        /// seznamPoloToolStripMenuItem_Click and with true by seznamPoToolStripMenuItem_Click.
        /// </summary>
        private void SRpolozky(bool investorsky)
        {
            using (modulCiselniky.frmCisSRTypy ff = new modulCiselniky.frmCisSRTypy())
            {
                ff.CloseOnClick = false;
                ff.pgsCisSRTypy1.SetCheckableGrid = true;
                if (investorsky)
                    ff.pgsCisSRTypy1.ZobrazeniInvDod = modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.InvDodavka;
                ff.ShowDialog();
            }
        }

        private void seznamMatricToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SRmatrice(false);
        }

        /// <summary>
        /// Same as SRpolozky but for the matrix list; seznamMatricToolStripMenuItem1_Click passes
        /// false and seznamMatricToolStripMenuItem2_Click passes true.
        /// </summary>
        private void SRmatrice(bool investorsky)
        {
            using (modulCiselniky.frmCisSR ff = new modulCiselniky.frmCisSR())
            {
                ff.CloseOnClick = false;
                ff.pgsCisSR1.SetCheckableGrid = true;
                if (investorsky)
                    ff.pgsCisSR1.ZobrazeniInvDod = modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.InvDodavka;
                ff.ShowDialog();
            }
        }

        private void seznamPoloToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SRpolozky(false);
        }

        private void seznamMatricToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            SRmatrice(true);
        }

        private void seznamPoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SRpolozky(true);
        }

        /// <summary>
        /// Monitoring entries are restricted to rows whose k_zakazka is null; the filter is set
        /// before the dialog is shown.
        /// </summary>
        private void monitoringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisMonitoring ff = new modulCiselniky.frmCisMonitoring())
            {
                ff.CloseOnClick = false;
                ff.pgsCisMonitoring1.GridWhere = "k_zakazka is null";
                ff.pgsCisMonitoring1.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void dokumentyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.Dokumenty.frmDokumenty ff = new modulCiselniky.Dokumenty.frmDokumenty())
            {
                ff.ShowDialog();
            }
        }

        private void vzorceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmVzorce ff = new frmVzorce())
            {
                ff.ShowDialog();
            }
        }

        private void odpadyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisOdpady ff = new modulCiselniky.frmCisOdpady())
            {
                ff.CloseOnClick = false;
                ff.pgsCisOdpady2.SetCheckableGrid = true;
                ff.ShowDialog();
            }
        }

        private void InfoMenuItem1_Click(object sender, EventArgs e)
        {
            using (var aboutBox = new AboutForm())
            {
                aboutBox.ShowDialog();
            }
        }

        private void logyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AspeSdilene.Tools.OtevriAdresarSLogy();
        }

        /// <summary>
        /// The admin module opens only when the current user's role contains "SPR" for the mode
        /// read from the "rezim" app setting; otherwise a hand-icon message is shown and nothing
        /// opens.
        /// </summary>
        private void admToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Kontrola rolí
            var ss = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity;
            //kontrola jestli sprava uzivatelu je povolena userovi v dane roli
            if (!ss.RoleAktualnihoUzivateleObsahuje("SPR", SdileneObjekty.GetAppConfigSettings("rezim")))
            {
                MessageBox.Show(StringResourceSA.LoadString("strYouAreNotAllowedToEnterToModuleAdmin"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            using (Spravce.frmSpravce form11 = new Spravce.frmSpravce())
            {
                form11.ShowDialog();
            }
        }

        /// <summary>
        /// The language-change notice appears only after the dialog closes and only if the language
        /// was changed in it.
        /// </summary>
        private void parametryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmParametry ff = new frmParametry())
            {
                ff.ShowDialog();
                if (ff.JazykZmenen)
                    MessageBox.Show(null, Resource.VratString("resource_MF", "JazykZmenen"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The three help entries differ only in the HelpNavigator passed: table of contents, index
        /// or search.
        /// </summary>
        private void obsahToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHelp(HelpNavigator.TableOfContents);
        }

        private void rejstrikayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHelp(HelpNavigator.Index);
        }

        private void navodyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHelp(HelpNavigator.Find);
        }

        private void btDZ_Click(object sender, EventArgs e)
        {
            // Focus moves to panel6 before mcDZ_Click runs, with this form as the sender.
            panel6.Focus();
            mcDZ_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the about box only for clicks near the right end of the status bar. With Right at
        /// 1000, a click at X 930 opens it, while one at 910 does not (X must exceed 920).
        /// </summary>
        private void statusBar1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.X > statusBar1.Right - 80)
                using (var aboutBox = new AboutForm())
                {
                    aboutBox.ShowDialog();
                }
        }

        /// <summary>
        /// Each member is a distinct power of two, so members combine with bitwise OR and are
        /// tested with AND; for example modulAspe | modulDod is 5.
        /// </summary>
        [FlagsAttribute()]
        public enum VycetModulu
        {
            // A) POZOR!!!! To se týká jen tohoto kódu (AppForm.cs) !!!
            //    Souběžně se to netýká modulů. Výčty pro moduly jsou v jejich kodech.
            // B) Vždy musí být ruční přiřazovaní dekodických čísel modulům "1,2,4 .."
            // viz. http://msdn.microsoft.com/en-us/library/system.flagsattribute.aspx
            modulAspe = 1,
            modulRozp = 2,
            modulDod = 4,
            modulReal = 8,
            modulFak = 16,
            modulNab = 32,
            modulSR = 64,
            modulMon = 128,
            modulHgm = 256,
            modulVP = 512,
            modulCont = 1024,
            modulIZ = 2048,
            modulTechModel = 4096,
            modulHarmonogram = 8192,
            /// <summary>
            /// A further module would need the next power of two, 32768.
            /// </summary>
            modulDMS = 16384,
        }

        private void skupinyZBVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisSkupinyZBV ff = new modulCiselniky.frmCisSkupinyZBV())
            {
                ff.CloseOnClick = false;
                ff.ShowDialog();
            }
        }

        private void SPPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky.frmCisSPP ff = new modulCiselniky.frmCisSPP())
            {
                ff.CloseOnClick = false;
                ff.ShowDialog();
            }
        }

        /// <summary>
        /// Wraps the user32 calls. WM_SHOWME is registered once, when the class is first used.
        /// </summary>
        internal class NativeMethods
        {
            /// <summary>
            /// RegisterWindowMessage returns the same id to every process that registers the same
            /// name, so separate instances can share this message.
            /// </summary>
            public static readonly int WM_SHOWME = RegistrujZpravu("WM_SHOWME");

            /// <summary>
            /// Where user32 is not there (Mono on Linux) no message is registered and -1, which no
            /// window message has, is returned.
            /// </summary>
            private static int RegistrujZpravu(string zprava)
            {
                // Both missing-library exceptions arise on the first P/Invoke call. Catching them
                // here keeps the static initializer from failing and leaving the class unusable.
                try
                {
                    return RegisterWindowMessage(zprava);
                }
                catch (EntryPointNotFoundException)
                {
                    return -1;
                }
                catch (DllNotFoundException)
                {
                    return -1;
                }
            }

            /// <summary>
            /// 0xFFFF is the HWND_BROADCAST handle, which addresses a posted message to all
            /// top-level windows.
            /// </summary>
            public const int HWND_BROADCAST = 65535;

            [DllImport("user32")]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

            [DllImport("user32")]
            public static extern int RegisterWindowMessage(string message);
        }

        /// <summary>
        /// Zavře okno WPF modulu DMS nebo workflow; zvlášť, aby se WPF načetlo až tady (Mono je nemá).
        /// </summary>
        private static void zavriOknoWPF(object okno)
        {
            ((System.Windows.Window)okno).Close();
        }

        /// <summary>
        /// Checks the licence first. At most one DMS window exists at a time: the field is set as
        /// soon as the window is created and cleared by its Closed handler. Later clicks only
        /// activate the existing window.
        /// </summary>
        private void but_DMS_Click(object sender, EventArgs e)
        {
            if (!modulDMS.wpfModulDMSControl.Licensed())
            {
                MessageBox.Show("Nemáte licenci pro přístup do modulu DMS", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.wpfWindowDMS == null)
            {
                var oknoDMS = new AspeWindow();
                this.wpfWindowDMS = oknoDMS;
                oknoDMS.Closed += (ss, ee) =>
                {
                    this.wpfWindowDMS = null;
                };
                // Lets a modeless WPF window opened from a WinForms message loop receive keyboard
                // input correctly.
                System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(oknoDMS);
                var modulDMSControl = new modulDMS.wpfModulDMSControl(oknoDMS);
                // The module window is shown only if the module's licence login succeeds and the
                // control exposes a HlavniWindow.
                if (modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu())
                {
                    if (modulDMSControl.HlavniWindow != null)
                        modulDMSControl.HlavniWindow.Show();
                }
                else
                    MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                ((AspeWindow)this.wpfWindowDMS).Activate();
        }

        /// <summary>
        /// Works like the DMS handler, but the Workflow window is created only for users whose role
        /// is other than Zadne. Other users get a message and no window.
        /// </summary>
        private void butWF_Click(object sender, EventArgs e)
        {
            if (!modulWorkflowControl.Licensed())
            {
                MessageBox.Show("Nemáte licenci pro přístup do modulu Workflow", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.wpfWindowWF == null)
            {
                if (modulWorkflowControl.PravaUzivatele != modulWorkflow.PomocneEnumy.Role.Zadne)
                {
                    var oknoWF = new AspeWindow();
                    this.wpfWindowWF = oknoWF;
                    oknoWF.Closed += (ss, ee) =>
                    {
                        this.wpfWindowWF = null;
                    };
                    System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(oknoWF);
                    var modulWFControl = new modulWorkflow.modulWorkflowControl(oknoWF);
                    if (modulWorkflow.modulWorkflowControl.PrihlaseniLicenceModulu())
                    {
                        if (modulWFControl.HlavniWindow != null)
                            modulWFControl.HlavniWindow.Show();
                    }
                    else
                        MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu Workflow", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show("Nemáte oprávnění spravovat ani zpracovávat workflow.", "Aspe");
            }
            else
                ((AspeWindow)this.wpfWindowWF).Activate();
        }

        /// <summary>
        /// Opens the financial-sources list with the same modal, disposed-on-close pattern as the
        /// other code-list dialogs.
        /// </summary>
        private void financniZdrojeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (modulCiselniky._Midavo.FinZdroje.frmCisFinZdroje ff = new modulCiselniky._Midavo.FinZdroje.frmCisFinZdroje())
            {
                ff.CloseOnClick = false;
                ff.ShowDialog();
            }
        }
    }
}
