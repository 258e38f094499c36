/*
 * Switches the main window to a requested module. StartModulu first gives a running MODUL_HGM
 * module a chance to cancel. It then checks the hardware-key licence through HWKlice and the
 * user's role through ISecurity for the requested TYP_MODULU, and refuses with a message if either
 * fails. It then finds the matching module in _moduly, stops the running one, rebuilds the
 * toolbar, panels, tabs, search controls and event wiring, and starts the new module, recording it
 * in _bezici_modul. Its finally block always shows aspeControl1 again, highlights the module tab
 * and sets a tooltip. The helpers below create or remove the WinForms and WPF search boxes and the
 * job-name fields, and give the search box focus on Ctrl+F.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Configuration;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using AspeSdilene;
using C1.Win.C1Command;
using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.Rozpocet;

namespace AspeClient
{
    public partial class AppForm : AspeBaseForm
    {
        #region Private Methods

        /// <summary>
        /// param is passed unchanged to the module's StartModul, except when POSTAVENI is
        /// re-entered without one (see below). Every early return still goes through the finally
        /// block, so the window is never left hidden and the tab highlight always matches whatever
        /// module is running afterwards.
        /// </summary>
        private void StartModulu(TYP_MODULU typ, object param)
        {
            // Starts true, so a TYP_MODULU with no case in the switch passes the licence gate
            // without any check.
            bool jeLicence = true;
            string textChyby = string.Empty;
            AspeClient.modulAspe.modulAspeControl ac = null;
            try
            {
                // Only a running MODUL_HGM module is asked about saving. Cancel aborts before
                // anything changes, and the finally block then re-highlights the module that is
                // still running.
                if (_bezici_modul != null)
                {
                    if (_bezici_modul.TypModulu == TYP_MODULU.MODUL_HGM)
                    {
                        modulHGM.modulHGMControl hgcSave = _bezici_modul as modulHGM.modulHGMControl;
                        if (hgcSave.DotazNaSave() == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }




                // Hidden while panels and tabs are rebuilt; the finally block makes it visible
                // again on every exit path.
                aspeControl1.Visible = false;
                switch (typ)
                {
                    case TYP_MODULU.POSTAVENI:
                        // POSTAVENI needs only the role "ASPE" under the "rezim" setting, with no
                        // hardware-key licence. textChyby is loaded either way but shown only when
                        // the check fails.
                        jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ASPE", ConfigurationSettings.AppSettings["rezim"]);
                        textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToAspe");
                        break;
                    case TYP_MODULU.ROZPOCET:
                        // Pattern shared by most cases: log in the hardware-key licence, then
                        // check the role. If the role is missing, the licence is logged out again,
                        // so a refused start leaves behind no licence acquired by this call. The
                        // error text tells which of the two checks failed.
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.RozpocetBezKalkulace);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ST", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.RozpocetBezKalkulace);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToBudget");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForBudgetModule");
                        }
                        break;
                    case TYP_MODULU.HGM:
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.HGMII);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("HARM", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.HGMII);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToHGMII");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForHGMII");
                        }
                        break;

                    case TYP_MODULU.ZBV:
                        // ZBV uses the same licence (RozpocetBezKalkulace) and the same role "ST"
                        // as ROZPOCET. This shared licence is why a switch between the two logs it
                        // in again further down.
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.RozpocetBezKalkulace);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ST", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.RozpocetBezKalkulace);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToBudget");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForBudgetModule");
                        }
                        break;

                    case TYP_MODULU.REALIZACE:
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.CerpaniRozpoctu);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("REAL", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.CerpaniRozpoctu);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToRealization");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForRealizationModule");
                        }
                        break;
                    case TYP_MODULU.FAKTURACE:
                        // FAKTURACE checks the licence only, with no role check, and loads its
                        // error text only on failure.
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.Fakturace);
                        if (!jeLicence)
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForInvoicingModule");
                        }
                           
                        break;
                    case TYP_MODULU.SOUHRNVPRop:
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.SouhrnyRozpocet);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("SR", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.SouhrnyRozpocet);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToGroupBudget");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForGroupBudget");
                        }
                        break;
                    case TYP_MODULU.NABIDKA:
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.VyhodnoceniNabidek);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("NAB", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.VyhodnoceniNabidek);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToOffers");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForOffers");
                        }
                       
                        break;
                    case TYP_MODULU.MONITORING:
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.Monitoring);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("MON", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.Monitoring);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToMonitoring");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForMonitoring");
                        }
                        
                        break;
                    case TYP_MODULU.IZ:
                        // IZ also checks the licence only; its licence error text is loaded
                        // whether or not the check passes.
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.InvesticniZamer);
                        textChyby = StringResourceSA.LoadString("strYouHaventLicenceForInvestmentPurpose");
                        break;
                    case TYP_MODULU.VPRoZ:
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.VyrobniPlan);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("VP", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.VyrobniPlan);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToVP");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForVP");
                        }
                        break;
                    case TYP_MODULU.MODUL_TM:
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.TechnologickyModel);
                        if (jeLicence)
                        {
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("TM", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.TechnologickyModel);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToTM");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForTM");
                        }
                        break;
                    case TYP_MODULU.MODUL_HGM:
                        jeLicence = HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.HarmonogramACyklogram);
                        if (jeLicence)
                        {
                            // MODUL_HGM checks role "HARM10", a different role from the "HARM"
                            // checked for HGM.
                            jeLicence = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("HARM10", ConfigurationSettings.AppSettings["rezim"]);
                            if (!jeLicence)
                            {
                                HWKlice.OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.HarmonogramACyklogram);
                            }
                            textChyby = StringResourceSA.LoadString("strYouAreNotAllowedToEnterToSchedule");
                        }
                        else
                        {
                            textChyby = StringResourceSA.LoadString("strYouHaventLicenceForScheduleModule");
                        }
                        break;

                }
                // Any refusal stops here; the previously running module stays active and nothing
                // has been rebuilt.
                if (jeLicence == false)
                {
                    MessageBox.Show(textChyby, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // A "Faktura" command-line value bypasses module switching entirely. It is
                // converted to an int (Convert.ToInt32 throws on non-numeric text), opened through
                // the realization module, and either printed or reported as missing. The
                // application is then ended through mcKonec_Click.
                if (this.cmdLine["Faktura"] != null)//parametry pri otevreni definovane uzivatelem ve full
                {
                    int fa = Convert.ToInt32(cmdLine["Faktura"]);
                    IPrvek faktura = SdileneObjekty.ModulASPESpravce.VratModulRealizace().OtevriExistujiciFakturaci(fa);
                    if (faktura != null)
                        MenuTisk.Tiskni(TISK_TYP_SESTAVY.FAKTURA, -1, faktura);
                    else
                        MessageBox.Show(String.Format(StringResourceSA.LoadString("strFaNeexistuje"), fa),StringResourceSA.LoadString("strWarning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    
                    this.mcKonec_Click(null, null);
                    return;
                }
                // The first module that matches the requested type is handled and the method
                // returns. HGM is served by the ROZPOCET module, ZBV by whichever module is a
                // modulZBVControl instance, and FAKTURACE by the REALIZACE module. If nothing
                // matches, the loop ends without starting anything.
                foreach (IAspeModul m in _moduly)
                {
                        
                    // The search controls are removed only when a module is restarted below, so a
                    // module that keeps running keeps its search box.

                    
                    if (m.TypModulu == typ ||
                        (typ == TYP_MODULU.HGM && m.TypModulu == TYP_MODULU.ROZPOCET)  ||
                        (typ == TYP_MODULU.ZBV && m is AspeClient.modulZBV.modulZBVControl) ||
                         (typ == TYP_MODULU.FAKTURACE && m.TypModulu == TYP_MODULU.REALIZACE)
                        )
                    {
                        // A restart happens when the matching module is not the running one, or
                        // when the running REALIZACE module serves a different role. Example:
                        // REALIZACE running with runAs REALIZACE and typ FAKTURACE restarts it.
                        // Asking for HGM while the ROZPOCET module runs matches the running
                        // module, so it is not restarted.
                        if (m != _bezici_modul || (_bezici_modul.TypModulu == TYP_MODULU.REALIZACE && (_bezici_modul as modulRealizace.Controls.modulRealizaceControl).runAs != typ))
                        {
                            
                            // Called with no argument, so it removes both search controls before the
                            // restart. Later calls with false rebuild the WinForms one for modules that use it.
                            pridejVyhledavac();
                            // Records the requested type, for example HGM, not the TypModulu of
                            // the module that actually serves it.
                            SdileneObjekty.BeziciModul = typ;
                            // Captured before StopModulu so the licence check below can compare
                            // against the type that was running.
                            IAspeModul   lastRunningModul = _bezici_modul;
                            // Re-entering POSTAVENI from another module without a param passes the
                            // marker "nenacitej_strom" to StartModul. This does not happen when
                            // RefreshStromAspe is set; that flag is consumed (reset to false) by
                            // one such switch.
                            if (typ == TYP_MODULU.POSTAVENI && _bezici_modul != null && param == null)
                            {
                                if (SdileneObjekty.RefreshStromAspe)
                                {
                                    SdileneObjekty.RefreshStromAspe = false;
                                }
                                else
                                {
                                    param = "nenacitej_strom";
                                }
                            }

                            StopModulu(_bezici_modul);
                            if (lastRunningModul != null)
                            {
                                // The && pairs bind before ||, so this matches exactly
                                // ZBV→ROZPOCET or ROZPOCET→ZBV. Both types rely on the
                                // RozpocetBezKalkulace licence, which is logged in again after the
                                // previous module is stopped.
                                if (lastRunningModul.TypModulu == TYP_MODULU.ZBV && typ == TYP_MODULU.ROZPOCET || lastRunningModul.TypModulu == TYP_MODULU.ROZPOCET && typ == TYP_MODULU.ZBV)
                                {
                                    HWKlice.PrihlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.RozpocetBezKalkulace);
                                }

                            }
                            // Toolbar, left panel and both tab areas are rebuilt for m before its
                            // StartModul runs.
                            ResetAppToolbar();
                            aspeControl1.PridejPanelLevy();
                            VytvorZalozkuVlevo(m);
                            VytvorZalozkyPrave(m);

                            if (m.TypModulu == TYP_MODULU.POSTAVENI)
                            {
                                ac = (AspeClient.modulAspe.modulAspeControl)m;
                                // Each handler is removed before it is added, so repeated starts
                                // of the same module instance do not invoke a handler several
                                // times.
                                ac.ObsluhaVyberuAspe -= ac_ObsluhaVyberuAspe;
                                ac.ObsluhaVyberuAspe += ac_ObsluhaVyberuAspe;
                                ac.OnPrebirat -= modulAspeControl_OnPrebirat;
                                ac.OnPrebirat += modulAspeControl_OnPrebirat;
                                // The parameterless call above removed the search box, so it must
                                // be created again here before it is handed to the module.
                                pridejVyhledavac(false);
                                ac.Hled = this.hled;


                                // Ctrl+F in the structure tree moves focus to the search box
                                // through stromUtvary1_KeyDown.
                                ac.stromUtvary1.treeUtvary.KeyDown += this.stromUtvary1_KeyDown;

                                // hled was created anew by pridejVyhledavac(false), so these
                                // subscriptions land on a control with no earlier handlers.
                                this.hled.ZmenenoPlus += ac.Vyhledano_AspeNahoru;
                                this.hled.ZmenenoMinus += ac.Vyhledano_AspeDolu;
                                this.odstranSynchoZalozku(); //skryjky záložku "synchronizace dat nacteni seznam firem dovednosti"
                            }

                            // The VPRoZ module reports its selections through the same handler as
                            // the POSTAVENI module.
                            if (m.TypModulu == TYP_MODULU.VPRoZ)
                            {
                                ((modulVyrobniPlan.modulVPControl)m).ObsluhaVyberuAspe += ac_ObsluhaVyberuAspe;
                            }

                            // _bezici_modul changes only when StartModul succeeds. On failure the
                            // POSTAVENI module is started instead, and the type-specific blocks
                            // below still run for m.
                            if (m.StartModul(param))
                            {
                                _bezici_modul = m;
                            }
                            else
                            {
                                StartModulu(TYP_MODULU.POSTAVENI);
                            }

                            // The TM module removes the left panel and the right and main tab
                            // controls from aspeControl1, leaving that area without them.
                            if (m.TypModulu == TYP_MODULU.MODUL_TM)
                            {
                                aspeControl1.OdeberPanelLevy();
                                modulTechnologickyModel.modulTechModelControl modTM = (modulTechnologickyModel.modulTechModelControl)m;

                                aspeControl1.OdeberPanelLevy();
                                aspeControl1.Controls.Remove(aspeControl1.PravyTabControl);
                                aspeControl1.Controls.Remove(aspeControl1.tcPravy);
                                aspeControl1.Controls.Remove(aspeControl1.TabControlHlavni);


                            }
                            // The offers module drops the left panel, selects its tab on the
                            // right, and adds the read-only job-name fields. The text box is
                            // handed to the module so it can fill in the name.
                            if (m.TypModulu == TYP_MODULU.NABIDKA)
                            {
                                aspeControl1.OdeberPanelLevy();
                                modulNabidky.modulNabidkyControl nm = (modulNabidky.modulNabidkyControl)m;
                                aspeControl1.OdeberPanelLevy();
                                aspeControl1.tcPravy.SelectedTab = nm.tabPageVpravo_Sehrani;
                                pridejZakazkaNazev();

                                nm.TextBoxNazevZakazky = this.textBoxNazevZakazky;

                            }
                            if (m.TypModulu == TYP_MODULU.ROZPOCET)
                            {

                                modulRozpocetControl rzpc = (modulRozpocetControl)m;
                                rzpc.OnPrepniModul -= mrc_OnPrepniModul;
                                rzpc.OnPrepniModul += mrc_OnPrepniModul;

                                // The stored value is unboxed as a Byte, so "typ_varianty" must be
                                // held as a byte or the cast throws. Only the value 1 switches the
                                // right tabs to tpCasovaOsa.
                                if ((Byte)((AspeServer.Interface.IRstrom)(SdileneObjekty.ModulASPESpravce.VratVariantu(this.kod_aktualni_vety))).VratVlastnost("typ_varianty") == 1)
                                {
                                    aspeControl1.tcPravy.SelectedTab = rzpc.tpCasovaOsa;
                                }
                                pridejVyhledavac(false);
                                rzpc.linkNaStromRozpocet.KeyDown += stromUtvary1_KeyDown;
                                
                                rzpc.Hled = this.hled;

                                this.hled.ZmenenoPlus += rzpc.Vyhledano_StavbaNahoru;
                                this.hled.ZmenenoMinus += rzpc.Vyhledano_StavbaDolu;
                            }


                            if (m.TypModulu == TYP_MODULU.REALIZACE)
                            {
                                modulRealizace.Controls.modulRealizaceControl mrc = (modulRealizace.Controls.modulRealizaceControl)m;
                                
                                // runAs stores REALIZACE or FAKTURACE. The restart test above and
                                // the tab highlight in the finally block both read it.
                                mrc.runAs = typ;

                                mrc.OnNastavButtonPanely -= new modulRealizace.Controls.modulRealizaceControl.NastavButtonPanelyEventHandler(OnNastavButtonPanely);
                                mrc.OnNastavButtonPanely += new modulRealizace.Controls.modulRealizaceControl.NastavButtonPanelyEventHandler(OnNastavButtonPanely);

                                if (typ == TYP_MODULU.FAKTURACE)
                                    this.odstranSynchoZalozku();
                            }
                            if (m.TypModulu == TYP_MODULU.MODUL_HGM)
                            {
                                //odstraníme vlevo moduly
                                aspeControl1.OdeberPanelLevy();
                            }
                            }
                            



                        C1ToolBar tbModulu = ((AspeControl)_bezici_modul).c1ToolBarModulu;
                        // This runs whether or not the module was restarted, so the running
                        // module's menu panel is refreshed on every successful call.
                        System.Windows.Forms.Panel panelModulu = ((AspeControl)_bezici_modul).MenuPanel;

                        // An empty MenuPanel is hidden. Otherwise the first control of panel1 is
                        // added to it, which in WinForms moves that control out of panel1, and the
                        // button panels are then laid out.
                        if (panelModulu.Controls.Count == 0)
                        {
                            panelModulu.Visible = false;
                        }
                        else
                        {
                            panelModulu.Controls.Add(panel1.Controls[0]);
                            NastavButtonPanely(panelModulu, true);
                        }

                        return;
                    }
                }
            }
            finally
            {
                // Runs on every exit, including a licence refusal, a save-dialog cancel and the
                // Faktura path.
                aspeControl1.Visible = true;
                if (_bezici_modul != null)
                {
                    // The highlighted tab follows the role a module plays: ROZPOCET running as HGM
                    // highlights HGM, and REALIZACE highlights its runAs type (REALIZACE or
                    // FAKTURACE).
                    if (_bezici_modul.TypModulu == TYP_MODULU.ROZPOCET && (_bezici_modul as modulRozpocetControl).RunningAsHGM)
                    {
                        ZvyrazniZalozkuModulu(TYP_MODULU.HGM);
                    }
                    else if (_bezici_modul.TypModulu == TYP_MODULU.REALIZACE)
                    {
                        modulRealizace.Controls.modulRealizaceControl mrc = (modulRealizace.Controls.modulRealizaceControl)_bezici_modul;
                        ZvyrazniZalozkuModulu(mrc.runAs);
                    }
                    else
                    {
                        ZvyrazniZalozkuModulu(_bezici_modul.TypModulu);
                    }

                }
                else
                {
                    // With no module running, POSTAVENI is highlighted and every button in
                    // modulBar1 is disabled. The cast assumes each button is a ModulBarButton.
                    ZvyrazniZalozkuModulu(TYP_MODULU.POSTAVENI);
                    foreach (Object b in this.modulBar1.Buttons)
                    {
                        ModulBarButton modBarBtn = (ModulBarButton)b;
                        modBarBtn.Enabled = false;
                    }
                       


                }

                // Skipped when the requested type was refused, so a refused request changes
                // neither the tooltip nor runAs.
                if (_bezici_modul != null && jeLicence)
                {
                    if (_bezici_modul.TypModulu == TYP_MODULU.POSTAVENI)
                    {
                        toolTip.SetToolTip(menuButtonRozvazani, "Umožňuje v seznamu zobrazit všechny stavby v rámci celé organizační struktury.");
                    }
                    else if (_bezici_modul.TypModulu == TYP_MODULU.ROZPOCET)
                    {
                        toolTip.SetToolTip(menuButtonRozvazani, "Umožňuje v seznamu zobrazit všechny záznamy v rámci celého rozpočtu");
                    }
                    else if (_bezici_modul.TypModulu == TYP_MODULU.ZBV)
                    {
                        toolTip.SetToolTip(menuButtonRozvazani, "Umožňuje v seznamu zobrazit všechny ZBV v rámci celé stavby");
                    }
                    else if (_bezici_modul.TypModulu == TYP_MODULU.REALIZACE)
                    {
                        modulRealizace.Controls.modulRealizaceControl mrc = (modulRealizace.Controls.modulRealizaceControl)_bezici_modul;
                        // runAs is set to the requested typ again, and the handler is rewired with
                        // the same remove-then-add pattern, so it stays subscribed once.
                        mrc.runAs = typ;

                        mrc.OnNastavButtonPanely -= new modulRealizace.Controls.modulRealizaceControl.NastavButtonPanelyEventHandler(OnNastavButtonPanely);
                        mrc.OnNastavButtonPanely += new modulRealizace.Controls.modulRealizaceControl.NastavButtonPanelyEventHandler(OnNastavButtonPanely);

                        toolTip.SetToolTip(menuButtonRozvazani, "Umožňuje v seznamu zobrazit všechny ZP v rámci celé stavby");
                    }
                }
            }
        }

        /// <summary>
        /// Three modes: true adds the WPF search box; false creates or reuses the WinForms Hledani
        /// control and places it; null (the default) disposes both. StartModulu calls it with null
        /// before a restart and with false for modules that use the WinForms box.
        /// </summary>
        private void pridejVyhledavac(bool? jeWPF = null)
        {

            if (jeWPF == true)
                pridejVyhledavacWPF();

            if (jeWPF == false)
            {
                //winform
                if(hled == null)
                {
                    //aby se aspirace nevykreslovala vickrat, tak se vytvori jednou a potom se znovu pouzije
                    this.hled = new AspeClient.SdileneCtrls.MR.xgrid.Hledani();
                }
                // Guarded so a reused control is not added to aspeControl1 twice.
                if (!aspeControl1.Controls.Contains(hled))
                {
                    aspeControl1.Controls.Add(hled);
                }
                // Right-aligned 8 px from aspeControl1's right edge and 104 px above its top.
                // Example: Right 1000 and Width 200 give x = 792.
                hled.Location = new System.Drawing.Point(aspeControl1.Right - 8 - hled.Width, aspeControl1.Top - 104);
                // Each call with false takes one more pixel off the height, so a control reused
                // across several calls keeps every earlier reduction.
                hled.Height = hled.Height - 1;
                hled.BringToFront();
                
            }
            if (jeWPF == null)
            {
                smazWinFormHledani();
                smazWPFHledani();
            }
            
        }

        /// <summary>
        /// Licence a práva modulů DMS a workflow (jejich ovládací prvky jsou WPF): ve vlastních metodách, aby se
        /// WPF načetlo až při volání, ne už s metodou, která je volá (Mono je nemá).
        /// </summary>
        private static bool licenceDMS() { return modulDMS.wpfModulDMSControl.Licensed(); }
        private static bool licenceWorkflow() { return modulWorkflow.modulWorkflowControl.Licensed(); }
        private static modulWorkflow.PomocneEnumy.Role pravaWorkflow() { return modulWorkflow.modulWorkflowControl.PravaUzivatele; }

        /// <summary>
        /// Hledání WPF (modulDMS.ucHledani) v ElementHost vpravo nahoře nad modulem; zvlášť, aby se WPF načetlo
        /// až tady (Mono je nemá).
        /// </summary>
        private void pridejVyhledavacWPF()
        {
            //hledání wpf
            var hostWPF = new System.Windows.Forms.Integration.ElementHost();
            // A new host and ucHledani are created on every call. The references are kept so that
            // smazWPFHledani can dispose them later.
            this.elementHost_hledaniWPF = hostWPF;
            var hledaniWPF = new modulDMS.ucHledani();
            this.hledWPF = hledaniWPF;
            // The WPF Width and Height are doubles; the int casts truncate them, so 250.7 becomes
            // 250.
            this.elementHost_hledaniWPF.Size = new System.Drawing.Size((int)hledaniWPF.Width, (int)hledaniWPF.Height);
            this.elementHost_hledaniWPF.Anchor = (AnchorStyles.Right | AnchorStyles.Top);

            hostWPF.Child = hledaniWPF;
            if (!aspeControl1.Controls.Contains(elementHost_hledaniWPF))
            {
                aspeControl1.Controls.Add(elementHost_hledaniWPF);
            }
            // Same vertical offset as the WinForms box, but 14 px from the right edge. Example:
            // Right 1000 and host width 200 give x = 786.
            elementHost_hledaniWPF.Location = new System.Drawing.Point(aspeControl1.Right -14 - this.elementHost_hledaniWPF.Width, aspeControl1.Top - 104);
            elementHost_hledaniWPF.BringToFront();

        }

        /// <summary>
        /// Disposing a WinForms control also detaches it from its parent. Setting the field to null
        /// makes the next pridejVyhledavac(false) build a fresh control, with no handlers carried
        /// over.
        /// </summary>
        private void smazWinFormHledani()
        {
            if (this.hled != null)
            {
                this.hled.Controls.Clear();
                this.hled.Dispose();
                this.hled = null;
                this.Controls.Remove(this.hled);
            }
        }
        /// <summary>
        /// The WPF counterpart: the host is disposed and the field cleared, so the next
        /// pridejVyhledavacWPF builds a new host and search control.
        /// </summary>
        private void smazWPFHledani()
        {
            if (this.elementHost_hledaniWPF != null)
            {
                this.elementHost_hledaniWPF.Controls.Clear();
                this.elementHost_hledaniWPF.Dispose();
                this.elementHost_hledaniWPF = null;
                this.Controls.Remove(this.elementHost_hledaniWPF);
            }
        }


        /// <summary>
        /// Creates the job-name label and read-only text box once, reuses them afterwards, and
        /// positions both in the strip above aspeControl1 for the offers module.
        /// </summary>
        private void pridejZakazkaNazev()
        {
            if (labelNazevZakazky == null)
            {
                labelNazevZakazky = new Label();
            }
            if (!aspeControl1.Controls.Contains(labelNazevZakazky))
            {
                aspeControl1.Controls.Add(labelNazevZakazky);
            }
            labelNazevZakazky.Location = new System.Drawing.Point(310, (aspeControl1.Top - 104));
            labelNazevZakazky.Text =  StringResourceSA.LoadString("strNabidkyStavba");
            labelNazevZakazky.Size = new System.Drawing.Size(94, 24);
            labelNazevZakazky.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            labelNazevZakazky.BringToFront();

            if (textBoxNazevZakazky == null)
            {
                textBoxNazevZakazky = new SdileneCtrls.TextBoxs.AspeTextBox2();
            }
            if (!aspeControl1.Controls.Contains(textBoxNazevZakazky))
            {
                aspeControl1.Controls.Add(textBoxNazevZakazky);
            }
            textBoxNazevZakazky.Location = new System.Drawing.Point(408, (aspeControl1.Top - 108));
            // The width is aspeControl1.Right minus 420, capped at 939. Example: Right 1200 gives
            // 780; Right 1500 gives 1080, capped to 939.
            textBoxNazevZakazky.Size = new System.Drawing.Size(((aspeControl1.Right - 420)>939)?939 : (aspeControl1.Right - 420), 32);
            textBoxNazevZakazky.ReadOnly = true;
            textBoxNazevZakazky.BringToFront();

        }


        /// <summary>
        /// Does nothing when no WinForms search box exists. Existing search text is selected in
        /// full so that typing replaces it; the box is focused either way.
        /// </summary>
        private void zvyrazniAFokus()
        {
            if (hled != null)
            {
                //focusovani na hledani
                if (hled.hledanyVyraz != "")
                {
                    hled.box.SelectionStart = 0;
                    hled.box.SelectionLength = hled.box.Text.Length;

                }

                hled.box.Focus();
            }
        }
        /// <summary>
        /// ModifierKeys reads the current modifier state, so this handler reacts to Ctrl+F and
        /// ignores F without Control.
        /// </summary>
        void stromUtvary1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F && (ModifierKeys & Keys.Control) != 0)
            {
                this.zvyrazniAFokus();
            }
        }

        #region handlery
        /// <summary>
        /// Raised by the realization module; lays out the button panels of the main panel1 rather
        /// than the module's own menu panel.
        /// </summary>
        private void OnNastavButtonPanely(object sender)
        {
            this.NastavButtonPanely(this.panel1, true);
        }
        #endregion
        #endregion
    }
}
