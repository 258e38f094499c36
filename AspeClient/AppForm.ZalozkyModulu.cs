/*
 * Part of the main application form that manages the module bar and the modules started from it. A
 * selection event stores the selected record codes in kod_aktualni_vety and kod_aktualni_vety2 and
 * enables or disables module buttons from the selected variant's state. Clicking a module command
 * starts that module with one of those codes. Stopping a module unhooks its events, hands its tab
 * pages and button panels back to it, and clears _bezici_modul. The same part also saves window
 * layout, resizes header controls and sets menu visibility from global parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Threading;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeClient.Rozpocet;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using TypVarianty = AspeSdilene.Enums.Typ_Varianty; // jméno typu varianty z jiné verze (typ_varianty)
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.modulNabidky;

namespace AspeClient
{
    /// <summary>
    /// Hlavni okno aplikace
    /// </summary>
    public partial class AppForm : AspeBaseForm
    {
        /// <summary>
        /// Selection handler that also serves modules (see StopModulu). Later PovolZalozkuModulu
        /// calls overwrite earlier ones for the same module, so the order of the blocks below
        /// decides the final state. A selection without _utvarUzivatele, or of any node that is not
        /// a variant, disables every tab that PovolovaniZalozek covers.
        /// </summary>
        void ac_ObsluhaVyberuAspe(object zdroj, ArgumentyEventuVyberuAspe e)
        {
            if (e._utvarUzivatele)
            {
                kod_aktualni_vety = e._iKodVety;
                // Reset so that Nabidky, which is started with kod_aktualni_vety2, gets -1 unless
                // a readable variant below sets the parent order's code.
                kod_aktualni_vety2 = -1;
                switch (e._typ_uzlu)
                {
                    case TYP_UZLU.varianta:
                        IVarianta _var = SdileneObjekty.ModulASPESpravce.VratVariantu(kod_aktualni_vety);
                        // Without read rights the variant gets the same treatment as a non-variant
                        // node, and kod_aktualni_vety2 stays -1.
                        if (!_var.PravoAktualnihoUzivaka_Cteni)
                        {
                            PovolovaniZalozek(false);
                            break;
                        }
                        IZakazka _zak = _var.Parent as IZakazka;

                        kod_aktualni_vety2 = _zak.KodVety;

                        Zakazky_VAR_typ_stav i_var_state = _var.TypStav;
                        TypCeny_Varianta _typCeny = _var.TypCeny;

                        // Baseline: every module starts enabled, except the three reporting tabs,
                        // which start enabled only in state v_realizaci_3. The blocks below then
                        // switch modules off.
                        PovolZalozkuModulu(TYP_MODULU.Nabidky, true);
                        PovolZalozkuModulu(TYP_MODULU.VyrobniPlan, true);
                        PovolZalozkuModulu(TYP_MODULU.ZBV, true);

                        PovolZalozkuModulu(TYP_MODULU.MonitorovaciZprava, i_var_state == Zakazky_VAR_typ_stav.v_realizaci_3);
                        PovolZalozkuModulu(TYP_MODULU.ZaverecnaZprava, i_var_state == Zakazky_VAR_typ_stav.v_realizaci_3);
                        PovolZalozkuModulu(TYP_MODULU.RealizaceTest, i_var_state == Zakazky_VAR_typ_stav.v_realizaci_3);

                        PovolZalozkuModulu(TYP_MODULU.SouhrnRozpoctu, true);
                        PovolZalozkuModulu(TYP_MODULU.InvesticniZamer, true);
                        PovolZalozkuModulu(TYP_MODULU.TechnologickyModel, true);
                        PovolZalozkuModulu(TYP_MODULU.Historie, true);

                        // Example: state rozpracovana ends with only VyrobniPlan, InvesticniZamer,
                        // TechnologickyModel and Historie enabled. v_nabidkovem_rizeni_2 also
                        // loses InvesticniZamer. A Neocenena variant in v_realizaci_3 loses only
                        // Rozpocet and Kalkulace.
                        if (i_var_state == Zakazky_VAR_typ_stav.rozpracovana || i_var_state == Zakazky_VAR_typ_stav.v_nabidkovem_rizeni_2 || _typCeny == TypCeny_Varianta.Neocenena)
                        {
                            PovolZalozkuModulu(TYP_MODULU.Rozpocet, false);
                            PovolZalozkuModulu(TYP_MODULU.Kalkulace, false);

                            if (i_var_state == Zakazky_VAR_typ_stav.rozpracovana || i_var_state == Zakazky_VAR_typ_stav.v_nabidkovem_rizeni_2)
                            {
                                PovolZalozkuModulu(TYP_MODULU.MonitorovaciZprava, false);
                                PovolZalozkuModulu(TYP_MODULU.RealizaceTest, false);
                                PovolZalozkuModulu(TYP_MODULU.ZaverecnaZprava, false);
                                PovolZalozkuModulu(TYP_MODULU.SouhrnRozpoctu, false);
                                PovolZalozkuModulu(TYP_MODULU.ZBV, false);
                                PovolZalozkuModulu(TYP_MODULU.Nabidky, false);

                                if (i_var_state == Zakazky_VAR_typ_stav.v_nabidkovem_rizeni_2)
                                    PovolZalozkuModulu(TYP_MODULU.InvesticniZamer, false);
                            }
                        }
                        else if (i_var_state == Zakazky_VAR_typ_stav.varianta_ke_schvaleni_4)
                        {
                            PovolZalozkuModulu(TYP_MODULU.Rozpocet, false);
                            PovolZalozkuModulu(TYP_MODULU.Kalkulace, false);
                            PovolZalozkuModulu(TYP_MODULU.MonitorovaciZprava, false);
                            PovolZalozkuModulu(TYP_MODULU.ZaverecnaZprava, false);
                            PovolZalozkuModulu(TYP_MODULU.RealizaceTest, false);
                            PovolZalozkuModulu(TYP_MODULU.InvesticniZamer, false);
                            PovolZalozkuModulu(TYP_MODULU.ZBV, false);
                            PovolZalozkuModulu(TYP_MODULU.Nabidky, false);
                        }
                        else if ((byte)_var.VratVlastnost("typ_varianty") == ((byte)TypVarianty.Rozpoctova))
                        {
                            PovolZalozkuModulu(TYP_MODULU.Rozpocet, false);
                            PovolZalozkuModulu(TYP_MODULU.Kalkulace, true);
                        }
                        else
                        {
                            PovolZalozkuModulu(TYP_MODULU.Kalkulace, false);
                            PovolZalozkuModulu(TYP_MODULU.Rozpocet, true);
                        }

                        // Runs after all state checks, so when TELDAREL is on and the variant has a
                        // k_varianta_matrice value, the three reporting tabs are enabled even if a
                        // branch above has just disabled them. The "is bool" test guards the
                        // unboxing cast; any non-bool TELDAREL value skips this block.
                        if (SdileneObjekty.ModulASPESpravce.TELDAREL is bool && ((bool)SdileneObjekty.ModulASPESpravce.TELDAREL && _var.VratVlastnost("k_varianta_matrice") != DBNull.Value))
                        {
                            PovolZalozkuModulu(TYP_MODULU.MonitorovaciZprava, true);
                            PovolZalozkuModulu(TYP_MODULU.ZaverecnaZprava, true);
                            PovolZalozkuModulu(TYP_MODULU.RealizaceTest, true);
                        }

                        break;
                    default:
                        PovolovaniZalozek(false);
                        break;
                }
            }
            else
            {
                PovolovaniZalozek(false);
            }
        }

        /// <summary>
        /// Sets the same value on eleven module buttons. Informace and VyrobniPlan are not
        /// included, so they keep their current state, and VyrobniPlan stays as the last variant
        /// selection left it.
        /// </summary>
        private void PovolovaniZalozek(bool povol)
        {
            PovolZalozkuModulu(TYP_MODULU.Rozpocet, povol);
            PovolZalozkuModulu(TYP_MODULU.Nabidky, povol);
            PovolZalozkuModulu(TYP_MODULU.Kalkulace, povol);
            PovolZalozkuModulu(TYP_MODULU.MonitorovaciZprava, povol);
            PovolZalozkuModulu(TYP_MODULU.ZaverecnaZprava, povol);
            PovolZalozkuModulu(TYP_MODULU.RealizaceTest, povol);

            PovolZalozkuModulu(TYP_MODULU.ZBV, povol);
            PovolZalozkuModulu(TYP_MODULU.SouhrnRozpoctu, povol);
            PovolZalozkuModulu(TYP_MODULU.InvesticniZamer, povol);
            PovolZalozkuModulu(TYP_MODULU.Historie, povol);
            PovolZalozkuModulu(TYP_MODULU.TechnologickyModel, povol);
        }

        /// <summary>
        /// The sizing grip is hidden while maximized. The order-name text box is resized only while
        /// it is hosted, because ZrusZalozkyPrave removes and disposes it.
        /// </summary>
        void AppForm_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
                statusBar1.SizingGrip = false;
            else
                statusBar1.SizingGrip = true;

            //pokud je textbox nazev zakazky zaregistrovan v prvku aspecontrol
            if (aspeControl1.Controls.Contains(textBoxNazevZakazky))
                textBoxNazevZakazky.Size = new Size(((aspeControl1.Right - 420) > 939 ? 939 : (aspeControl1.Right - 420)), 32);

            NastavButtonPanelSize();
        }

        /// <summary>
        /// Finds the right edge of the furthest visible ButtonPanel in panel1 and shows panel3 only
        /// when that edge passes panel1's width minus its left padding. Hidden panels are ignored.
        /// </summary>
        private void NastavButtonPanelSize()
        {
            int leftMargin = panel1.Width - panel1.Padding.Left;
            int posledniTlacitko = 0;
            foreach (var item in panel1.Controls)
            {

                if (item is ButtonPanel)
                {
                    ButtonPanel buttPanel = item as ButtonPanel;
                    if (buttPanel.Visible)
                    {
                        if ((buttPanel.Left + buttPanel.Width) > posledniTlacitko)
                        {
                            posledniTlacitko = buttPanel.Left + buttPanel.Width;
                        }

                    }
                }
            }
            // Example: panel1 is 800 wide with left padding 10, giving 790. A visible panel at
            // Left 700, Width 120 ends at 820, which is greater than 790, so panel3 becomes
            // visible.
            if (posledniTlacitko > leftMargin)
            {
                panel3.Visible = true;
            }
            else
            {
                panel3.Visible = false;
            }
        }

        /// <summary>
        /// Stores window size, location, state and left panel width under the MODUL key.
        /// InicializujOknoAplikace reads back only the left panel width.
        /// </summary>
        private void AspeAppSettings_OnSaveSettingsEvent(object sender, EventArgs args)
        {
            SdileneObjekty.AspeAppSettings.NastavHodnotu(MODUL, "hlavniOkno.Size", this.Size);
            SdileneObjekty.AspeAppSettings.NastavHodnotu(MODUL, "hlavniOkno.Location", this.Location);
            SdileneObjekty.AspeAppSettings.NastavHodnotu(MODUL, "hlavniOkno.WindowState", this.WindowState);
            SdileneObjekty.AspeAppSettings.NastavHodnotu(MODUL, "hlavniOkno.LevyPanel.Width", aspeControl1.ZalozkaVlevo.Width);
        }

        private void InicializujOknoAplikace()
        {

            // When no value is stored, the left panel keeps its designer width. A stored value
            // must unbox to int.
            object ls_vlevo = SdileneObjekty.AspeAppSettings.VratHodnotu(MODUL, "hlavniOkno.LevyPanel.Width");
            if (ls_vlevo != null)
                aspeControl1.ZalozkaVlevo.Width = (int)ls_vlevo;
        }

        /// <summary>
        /// Chooses which stored code each module starts with. Rozpocet, Historie and the variant
        /// modules get kod_aktualni_vety. Nabidky gets the parent order code kod_aktualni_vety2.
        /// Informace and VyrobniPlan start with a null code through the one-argument overload.
        /// Unlisted types are ignored.
        /// </summary>
        private void SpustModul(TYP_MODULU typ)
        {
            switch (typ)
            {
                case TYP_MODULU.Informace:
                    StartModulu(typ);
                    break;
                case TYP_MODULU.Rozpocet:
                    StartModulu(typ, kod_aktualni_vety);        //kod rozpoctovy aspe
                    break;
                case TYP_MODULU.Kalkulace:
                case TYP_MODULU.MonitorovaciZprava:
                case TYP_MODULU.ZaverecnaZprava:
                case TYP_MODULU.RealizaceTest:
                case TYP_MODULU.InvesticniZamer:
                case TYP_MODULU.SouhrnRozpoctu:
                case TYP_MODULU.ZBV:
                case TYP_MODULU.TechnologickyModel:
                    StartModulu(typ, kod_aktualni_vety);        //kod var. aspe
                    break;
                case TYP_MODULU.Nabidky:
                    StartModulu(typ, kod_aktualni_vety2);        //kod zak. aspe
                    break;
                case TYP_MODULU.VyrobniPlan:
                    StartModulu(typ);
                    break;
                case TYP_MODULU.Historie:
                    StartModulu(typ, kod_aktualni_vety);        //kod var. aspe
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Module command click. Disabled commands do nothing. While _test_zalozek is false, during
        /// ZvyrazniZalozkuModulu, a click does not start a module.
        /// </summary>
        private void ZalozkaModuluClick(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            C1Command _cmd_zalozka = sender as C1Command;

            if (!_cmd_zalozka.Enabled)
                return;

            if (_test_zalozek)
            {
                // UserData holds the TYP_MODULU stored by PridejZalozkuModulu.
                TYP_MODULU _typ = (TYP_MODULU)_cmd_zalozka.UserData;

                SpustModul(_typ);
            }
        }

        /// <summary>
        /// Forwards a click on a C1Command to the shared toolbar's button event, using the
        /// ToolBarButton stored in its UserData. Commands with null UserData and senders of other
        /// types are ignored.
        /// </summary>
        void onTBClicked(object sender, ClickEventArgs e)
        {
            if (typeof(C1Command).IsInstanceOfType(sender))
            {
                C1Command cmd = (C1Command)sender;
                if (cmd.UserData != null)
                {
                    SdileneObjekty.AppToolBar.FireToolBarButtonClickEvent(
                        (AspeClient.Tools.ToolBarButton)cmd.UserData, null, sender);
                }
            }
        }

        private void ResetAppToolbar()
        {
            EnableAllToolBarButtons(true);
        }

        /// <summary>
        /// Removes the search control, the order-name label and the text box from aspeControl1 when
        /// they are hosted there, disposes them and nulls their fields. Code that uses them later
        /// must recreate them.
        /// </summary>
        private void ZrusZalozkyPrave(IAspeModul modul)
        {
            if (aspeControl1.Controls.Contains(hled))
            {
                aspeControl1.Controls.Remove(hled);
                hled.Dispose();
                hled = null;
            }

            if (aspeControl1.Controls.Contains(labelNazevZakazky))
            {
                aspeControl1.Controls.Remove(labelNazevZakazky);
                labelNazevZakazky.Dispose();
                labelNazevZakazky = null;
            }

            if (aspeControl1.Controls.Contains(textBoxNazevZakazky))
            {
                aspeControl1.Controls.Remove(textBoxNazevZakazky);
                textBoxNazevZakazky.Dispose();
                textBoxNazevZakazky = null;
            }

            // tcPravy is hidden while its pages move back into the module's own PravyTabControl.
            // After that tcPravy is cleared, so it holds no pages until a module supplies new
            // ones.
            aspeControl1.tcPravy.Visible = false;
            foreach (TabPage item in aspeControl1.tcPravy.TabPages)
            {
                modul.PravyTabControl.TabPages.Add(item);
            }
            aspeControl1.tcPravy.TabPages.Clear();
            aspeControl1.tcPravy.Visible = true;
        }

        private void ZrusZalozkuLevou()
        {
            // Only detaches the left panel's controls; nothing is disposed here.
            aspeControl1.LevyPanel.Controls.Clear();
        }

        private void ZrusZalozky(IAspeModul modul)
        {
            // Right-side tabs are handed back before the left panel is cleared.
            ZrusZalozkyPrave(modul);
            ZrusZalozkuLevou();
        }

        private void NastavMenu()
        {
            // Reads flags from the first row of the first table that VratGParam returns. That row
            // must exist.
            DataSet ds = SdileneObjekty.ModulASPESpravce.VratGParam();
            // A DBNull teldarel_parametry counts as false.
            bool teldarelParam = ((ds.Tables[0].Rows[0]["teldarel_parametry"] != DBNull.Value) && ((bool)ds.Tables[0].Rows[0]["teldarel_parametry"] == true));

            if (SdileneObjekty.ModulASPESpravce.GARROLIX)
            {
                navodyToolStripMenuItem.Visible = true;

            }
            else
            {
                navodyToolStripMenuItem.Visible = false;
            }

            // The SPP item and its separator are shown together when either TELDAREL or the
            // parameter flag is set.
            if (SdileneObjekty.ModulASPESpravce.TELDAREL || teldarelParam)
            {
                SPPToolStripMenuItem.Visible = true;
                toolStripSeparator5.Visible = true;

            }
            else
            {
                SPPToolStripMenuItem.Visible = false;
                toolStripSeparator5.Visible = false;
            }

            // Shown only when velnevio is non-null and true.
            financniZdrojeToolStripMenuItem.Visible = ds.Tables[0].Rows[0]["velnevio"] != DBNull.Value && (bool)ds.Tables[0].Rows[0]["velnevio"];


        }

        /// <summary>
        /// Changes only the Enabled state of matching ModulBarButtons, not the C1Command from
        /// PridejZalozkuModulu. An unknown type is a no-op.
        /// </summary>
        private void PovolZalozkuModulu(TYP_MODULU typ, bool povolena)
        {
            foreach (ModulBarButton item in modulBar1.Buttons)
            {
                if (item.Modul == typ)
                    item.Enabled = povolena;
            }
        }

        /// <summary>
        /// Assigns Ctrl+F2 to Ctrl+F9 by module type, or clears the key when enabled is false.
        /// Nabidky, ZaverecnaZprava, RealizaceTest, Historie and TechnologickyModel are left
        /// unchanged. UserData must unbox to TYP_MODULU.
        /// </summary>
        private void setModuleShortCut(C1Command command, bool enabled)
        {
            switch ((TYP_MODULU)command.UserData)
            {
                case TYP_MODULU.Informace:
                    command.Shortcut = enabled ? Shortcut.CtrlF2 : Shortcut.None;
                    break;
                case TYP_MODULU.Rozpocet:
                    command.Shortcut = enabled ? Shortcut.CtrlF3 : Shortcut.None;
                    break;
                case TYP_MODULU.Kalkulace:
                    command.Shortcut = enabled ? Shortcut.CtrlF8 : Shortcut.None;
                    break;
                case TYP_MODULU.MonitorovaciZprava:
                    command.Shortcut = enabled ? Shortcut.CtrlF4 : Shortcut.None;
                    break;
                case TYP_MODULU.InvesticniZamer:
                    command.Shortcut = enabled ? Shortcut.CtrlF6 : Shortcut.None;
                    break;
                case TYP_MODULU.SouhrnRozpoctu:
                    command.Shortcut = enabled ? Shortcut.CtrlF5 : Shortcut.None;
                    break;
                case TYP_MODULU.ZBV:
                    command.Shortcut = enabled ? Shortcut.CtrlF7 : Shortcut.None;
                    break;
                case TYP_MODULU.VyrobniPlan:
                    command.Shortcut = enabled ? Shortcut.CtrlF9 : Shortcut.None;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the Enabled state of the first button for the type, or false when the bar has no
        /// such button.
        /// </summary>
        private bool JePovolenaZalozkuModulu(TYP_MODULU typ)
        {
            foreach (ModulBarButton item in modulBar1.Buttons)
            {
                if (item.Modul == typ)
                    return item.Enabled;
            }
            return false;
        }

        /// <summary>
        /// Selects the first button of the given type while _test_zalozek is false, so
        /// ZalozkaModuluClick will not start a module during the change. If no button matches, the
        /// selection is unchanged.
        /// </summary>
        private void ZvyrazniZalozkuModulu(TYP_MODULU typ)
        {
            _test_zalozek = false;

            foreach (ModulBarButton item in modulBar1.Buttons)
            {
                if (item.Modul == typ)
                {
                    modulBar1.SelectedButton = item;
                    break;
                }
            }

            _test_zalozek = true;
        }

        /// <summary>
        /// Creates two separate objects for one module. The C1Command carries the click handler,
        /// the TYP_MODULU in UserData and the shortcut. The ModulBarButton carries only the type
        /// and the upper-case caption. Each call adds both, so calling twice for a type gives
        /// duplicates.
        /// </summary>
        private void PridejZalozkuModulu(string text, TYP_MODULU typ, int index_icony)
        {
            C1Command _cmd_zalozka = new C1Command();
            _cmd_zalozka.Text = text;
            _cmd_zalozka.CheckAutoToggle = true;
            _cmd_zalozka.Click += new C1.Win.C1Command.ClickEventHandler(ZalozkaModuluClick);
            _cmd_zalozka.UserData = typ;
            this.c1CommandHolder1.Commands.Add(_cmd_zalozka);
            setModuleShortCut(_cmd_zalozka, true);

            ModulBarButton _cmd_button = new ModulBarButton();
            _cmd_button.Modul = typ;
            _cmd_button.Text = text.ToUpper();

            modulBar1.Buttons.Add(_cmd_button);
        }

        /// <summary>
        /// Convenience overload passing -1 as index_icony.
        /// </summary>
        private void PridejZalozkuModulu(string text, TYP_MODULU typ)
        {
            PridejZalozkuModulu(text, typ, -1);
        }

        /// <summary>
        /// A null module is ignored. The event handlers are removed before StopModul runs, so the
        /// stopping module no longer reaches ac_ObsluhaVyberuAspe or mrc_OnPrepniModul.
        /// </summary>
        private void StopModulu(IAspeModul modul)
        {
            if (modul != null)
            {
                switch (modul.TypModulu)
                {
                    case TYP_MODULU.VyrobniPlan:
                        modulVyrobniPlan.modulVPControl vp = modul as modulVyrobniPlan.modulVPControl;
                        if (vp != null)
                            vp.ObsluhaVyberuAspe -= new AspeClient.modulVyrobniPlan.modulVPControl.ObsluhaUdalostiVyberAspe(ac_ObsluhaVyberuAspe);
                        break;
                    case TYP_MODULU.Rozpocet:
                        AspeClient.Rozpocet.modulRozpocetControl mrc = (AspeClient.Rozpocet.modulRozpocetControl)modul;
                        if (mrc != null)
                            mrc.OnPrepniModul -= new AspeClient.Rozpocet.modulRozpocetControl.PrepniModul(mrc_OnPrepniModul);
                        break;
                    default:
                        break;
                }

                // After the module stops, its tabs go back to it and panel1 is emptied. The loop
                // uses _bezici_modul, not the parameter, as the owner of the button panels, so
                // _bezici_modul must still be set and be an AspeControl here.
                modul.StopModul();
                this.ZrusZalozky(modul);
                // The loop runs backwards because moving or removing a control shifts the indexes
                // of later ones. Non-main ButtonPanels go back to the module's MenuPanel, the main
                // panel stays with its Index reset to 0, and other controls are removed.
                for (int indx = panel1.Controls.Count - 1; indx >= 0; indx--)
                {
                    if (panel1.Controls[indx] is ButtonPanel && !(panel1.Controls[indx] as ButtonPanel).Equals(buttonPanelHlavni))
                        ((AspeControl)_bezici_modul).MenuPanel.Controls.Add(panel1.Controls[indx]);
                    else if (panel1.Controls[indx] is ButtonPanel && (panel1.Controls[indx] as ButtonPanel).Equals(buttonPanelHlavni))
                        (panel1.Controls[indx] as ButtonPanel).Index = 0;
                    else if (!(panel1.Controls[indx] is ButtonPanel))
                        panel1.Controls.Remove(panel1.Controls[indx]);
                }
                // Cleared only after the loop above, which still needs it.
                _bezici_modul = null;
            }
        }

        private void StartModulu(TYP_MODULU typ)
        {
            StartModulu(typ, null);
        }

        /// <summary>
        /// Ctrl+F runs zvyrazniAFokus, and returning true marks the key as handled so no other
        /// control gets it. All other keys go to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.F))
            {
                zvyrazniAFokus();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// odstrani synchronizacni zalozku z praveho panelu
        /// </summary>
        private void odstranSynchoZalozku()
        {
            //musi se syncho vymazat jako prvni
            if (aspeControl1.tcPravy.TabPages.Count == 4)
            {
                aspeControl1.tcPravy.TabPages.RemoveAt(0);
            }
        }
    }
}
