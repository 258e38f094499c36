/*
 * Holds the budget module's schedule (time-axis) view, the taking-over of source data into the
 * budget tree, schedule printing and several toolbar and tree handlers of modulRozpocetControl.
 * The time unit chosen in the menu is passed to casovaOsa1 and mirrored on two sets of buttons.
 * For variants whose typ_hgm is byte 1, that unit and pso's first visible date are saved under the
 * variant code and read back. PrebiraniZDZ checks the target node, the variant state and the write
 * right, then creates price items one source at a time or passes the whole request to the data
 * panel, reporting refusal through e.Cancel and e.Chyba. Printing captures the tree and the time
 * axis into bitmaps, and only then does SpojeniObrazku merge them into imagePrint.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Drawing2D;
using C1.Win.C1Command;
using AspeShared;
using AspeSdilene;
using AspeServer.Interface;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using Aldemex.Dms.Shared;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.SdileneCtrls;
using AspeClient.Rozpocet.PS;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.PS.RuzneDefinice;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeClient.Harmonogram.Definice;
using AspeSdilene.Enums;
using AspeServer;
using AspeClient.SdileneCtrls.Dokumenty;

namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Summary description for modulRozpocetControl.
    /// </summary>
    public partial class modulRozpocetControl : AspeControl, IAspeModul
    {
        #region SettingsEventHandler a jeho metoda

        /// <summary>
        /// Runs when application settings are saved, and stores the splitter location of the ucPR
        /// field's data panel under the MODULROZPOCET section so it can be restored later.
        /// </summary>
        private void AspeAppSettings_OnSaveSettingsEvent(object sender, EventArgs args)
        {
            // Without a data panel there is no splitter to read, so nothing is stored.
            if ((ucPR) != null)
                AspeAppSettings.NastavHodnotu("MODULROZPOCET", "hlavniOkno.tcLevy.tpUdaje.ucUdaje.SplitterPos", ucPR.splitter2.Location);
        }
        #endregion

        #region Prepnuti Modulu STRIP
        /// <summary>
        /// Metoda pro prepnuti do modulu ASPE.
        /// </summary>
        public void PrepniDoModuluAspe()
        {
            // Raises the event only when a subscriber exists. It passes null as the object and
            // asks for the ASPE_ADP module type.
            if (OnPrepniModul != null)
                //Posilame jen prazdny objekt, protoze ho nemame kde jinde vzit
                OnPrepniModul(null, TYP_MODULU.ASPE_ADP);
        }
        #endregion

        #region Časové zobrazení

        /// <summary>
        /// Walks the five time-unit menu buttons in the order day, week, month, quarter, year and
        /// unchecks only the first one found checked. It relies on at most one of them being
        /// checked at a time. The c1Cmd counterparts are not touched here.
        /// </summary>
        private void ZrusZobrazeni()
        {
            if (menuButtonDen.Checked)
                menuButtonDen.Checked = false;
            else if (menuButtonTyden.Checked)
                menuButtonTyden.Checked = false;
            else if (menuButtonMesic.Checked)
                menuButtonMesic.Checked = false;
            else if (menuButtonCtvrtleti.Checked)
                menuButtonCtvrtleti.Checked = false;
            else if (menuButtonRok.Checked)
                menuButtonRok.Checked = false;
        }

        /// <summary>
        /// Handler for the time-unit menu buttons. The sender must be a MenuButton whose Tag holds
        /// a boxed CasovaJednotka. Unboxing a null Tag, or the null that "as" yields for any other
        /// sender, throws. After switching the unit it repaints both lower bars and the schedule so
        /// they show the new scale.
        /// </summary>
        [Modify("PS", "18.3.2005", TypUpravy.PridanoNove)]
        /// <summary>
        /// Metoda změna zobrazení
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ZmenaZobrazeni_Click(object sender, ClickEventArgs e)
        {
            // The old selection is cleared first so that NastavZobrazeni leaves exactly one menu
            // button checked.
            ZrusZobrazeni();
            NastavZobrazeni((CasovaJednotka)(sender as SdileneCtrls.MenuControl.MenuButton).Tag);
            ucDolniListaHGMCasovaOsa1.Refresh();
            ucDolniListaHGMStrom1.Refresh();
            pso.Refresh();
        }

        /// <summary>
        /// Metoda nastav zobrazení
        /// </summary>
        /// <param name="zobrazeni"></param>
        [Modify("PS", "18.3.2005", TypUpravy.PridanoNove)]
        private void NastavZobrazeni(CasovaJednotka zobrazeni)
        {
            // Sends the unit to the time axis. Its header height, read just below, depends on that
            // unit's layout.
            if (casovaOsa1 != null)
            {
                casovaOsa1.NastavZobrazeni(zobrazeni);
            }
            // panel3 is resized to header height plus the tab page's vertical offset. For example,
            // a 40 px header on a tab page at Y 22 gives a height of 62.
            int vyska = casovaOsa1.VyskaRadkuHlavicky + tpCasovaOsa.Location.Y;
            panel3.SetBounds(panel3.Location.X, panel3.Location.Y, panel3.Width, vyska);
            // Checks the matching item in both the c1 command set and the menu button set so the
            // two stay in step. A unit outside these five cases checks neither.
            switch (zobrazeni)
            {
                case CasovaJednotka.Den:
                    c1CmdDny.Checked = true;
                    menuButtonDen.Checked = true;
                    break;
                case CasovaJednotka.Tyden:
                    c1CmdTydny.Checked = true;
                    menuButtonTyden.Checked = true;
                    break;
                case CasovaJednotka.Mesic:
                    c1CmdMesice.Checked = true;
                    menuButtonMesic.Checked = true;
                    break;
                case CasovaJednotka.Ctvrtleti:
                    c1CmdCtvrtleti.Checked = true;
                    menuButtonCtvrtleti.Checked = true;
                    break;
                case CasovaJednotka.Rok:
                    c1CmdRok.Checked = true;
                    menuButtonRok.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Ulozit konfiguraci harmonogramu
        /// </summary>
        private void UlozKonfiguraciHarm()
        {
            // Saves only when a schedule exists and the variant's typ_hgm is a boxed byte 1.
            // Equals on objects compares type as well as value, so an int 1 would not match.
            if (pso != null && Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_hgm"), (byte)1))
            {
                // Holds the saved values: pso's first visible date and the time unit taken from
                // whichever c1 command is checked. If none is checked, CasJednotka keeps its
                // default value.
                ConfigHarm parametryHarm = new ConfigHarm();
                parametryHarm.PrvniViditelny = pso.PrvniViditelny;

                if (c1CmdDny.Checked)
                    parametryHarm.CasJednotka = CasovaJednotka.Den;
                else if (c1CmdTydny.Checked)
                    parametryHarm.CasJednotka = CasovaJednotka.Tyden;
                else if (c1CmdMesice.Checked)
                    parametryHarm.CasJednotka = CasovaJednotka.Mesic;
                else if (c1CmdCtvrtleti.Checked)
                    parametryHarm.CasJednotka = CasovaJednotka.Ctvrtleti;
                else if (c1CmdRok.Checked)
                    parametryHarm.CasJednotka = CasovaJednotka.Rok;
                // The key includes the variant's KodVety, so each variant keeps its own schedule
                // settings.
                Konfigurace.ZapisKonfiguraci("ParamHarm_" + AktualniV.Varianta.IVar.KodVety, parametryHarm, true);
            }
        }
        /// <summary>
        /// Nacist konfiguraci harmonogramu
        /// </summary>
        private void NactiKonfiguraciHarm()
        {
            // Loads with the same typ_hgm byte 1 rule as saving, and also needs casovaOsa1,
            // because NastavZobrazeni uses it.
            if (pso != null && casovaOsa1 != null && Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_hgm"), (byte)1))
            {
                // Reads from the key that UlozKonfiguraciHarm writes. Anything stored there that
                // is not a ConfigHarm is ignored and the current view is left as is.
                object konfig = Konfigurace.VratKonfiguraci("ParamHarm_" + AktualniV.Varianta.IVar.KodVety, false);
                if (konfig != null && konfig is ConfigHarm)
                {
                    ConfigHarm parametryHarm = (ConfigHarm)konfig;
                    // Goes through ZrusZobrazeni and NastavZobrazeni so the buttons and the time
                    // axis end up in the same state a menu click would leave them.
                    ZrusZobrazeni();
                    NastavZobrazeni(parametryHarm.CasJednotka);
                    // Both pso and the prvniZobrazeneDatum field take the saved first visible
                    // date, so they start from the same date.
                    pso.PrvniViditelny = prvniZobrazeneDatum = parametryHarm.PrvniViditelny;
                }
            }
        }
        #endregion

        #region Realizace dragu ze zdrojovych dat - metody

        /// <summary>
        /// Priznak, zda se prebira z drag and drop
        /// </summary>
        public bool ZDragDropu
        {
            // Backing field _zdragu decides in PrebiraniZDZ whether the target is the drag node or
            // the selected node.
            get { return _zdragu; }
            set { _zdragu = value; }
        }

        /// <summary>
        /// Na zacatku se zjisti zdrojovy a ciloovy prvek (oba musi existovat)
        /// Pokud se z PS do PS prebira z/do Rozpadu,do cheho se prebira
        /// je cile prvek tohou uzlu jeho oe nebo oe jejich
        /// Pokud se preber z PS do PR/PK cil je uzel do ktereho to chci vlozit
        /// PR - spapatelna pouze s PR
        /// PK - spapatelna s raskoceny PK a bargrafem
        ///      Zakladni stav v bargrafu je 0 !!
        /// </summary>
        /// <param name="e"></param>
        public void PrebiraniZDZ(PrebiraniArg e)
        {
            //ztmnim okno, deaktivuji dulezite sdilene objekty
            Enabled = false;
            // From here on, every path runs through the finally block, including the early
            // returns, so the control is always re-enabled and the cursor reset.
            Cursor = Cursors.WaitCursor;

            // Quantity of the current budget item before the take-over. It stays 0 when the
            // current element is not a RozpocetPolozka. NovaPrPol uses it when the dialog's
            // quantity was not entered directly.
            decimal puvMnozsti = 0;

            try
            {
                TreeNode cilovyUzel = null;
                // During a drag and drop the target is the node under the drop (UzelDragu).
                // Otherwise it is the tree's selected node.
                if (!_zdragu)
                {
                    cilovyUzel = tvRozpocet.SelectedNode;
                }
                else
                {
                    cilovyUzel = tvRozpocet.UzelDragu;
                }


                // A null argument or no target node falls through to the strNodeNoSelec error.
                if (e != null && cilovyUzel != null)
                {
                    if (Aktualni_IPrvek() != null && Aktualni_IPrvek().TypPrvku == TYP_UZLU.RozpocetPolozka)
                    {
                        puvMnozsti = (decimal)((IPolozkaRozpoctu)Aktualni_IPrvek()).VratVlastnost("mnozstvi");
                    }

                    // A realized variant (Realna) accepts only the DoplnitRozpad and NovaRozpad
                    // actions. Every other action is refused with strIsReal before anything is
                    // changed.
                    bool jeRealna = (AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.Realna);
                    // Without write permission on the variant, the request is cancelled with
                    // strYouHaventWriteAccess.
                    if (AktualniV.Varianta.IVar.PravoAktualnihoUzivaka_Zapis)
                    {
                        // U realne varianty lze prebirat jen do rozpadu
                        if (jeRealna && e.Akce != PrebiraniAkce.DoplnitRozpad && e.Akce != PrebiraniAkce.NovaRozpad)
                        {
                            e.Cancel = true;
                            e.Chyba = StringResource.GetString("strIsReal");
                            return;
                        }
                        else if (e.Akce == PrebiraniAkce.NovaObjektPrPol || e.Akce == PrebiraniAkce.NovaPrPol)
                        {
                            // A first call with true has to succeed before any source is
                            // processed. If it fails, the whole action is cancelled with
                            // strPRNoCreate.
                            if (tvRozpocet.PrebraniZDZaZalozeniPR(e, cilovyUzel, true))
                            {
                                // potrebuji dat rozepsat protoze musim malo tam foreach v kterem musim vzdy zavolat tuto metodu
                                // pokud ji chci zavolat jen jednou a potom jiz nemam vybirat dalsi data
                                bool potrebujeHromadnePrebirani = (e.Akce == PrebiraniAkce.NovaObjektPrPol || e.Akce == PrebiraniAkce.NovaPrPol);
                                bool potrebujuZalozitVlastniPR = false;
                                // Dialog helper built from the variant, the current element and
                                // the action. Its underscore fields carry the user's answers (for
                                // all, order number, quantity, SR type, area) into the loop below.
                                ZakladaniPRzDZ ZPR = new ZakladaniPRzDZ(AktualniV.Varianta.IVar, Aktualni_IPrvek(), e.Akce);

                                // A one-element array reused for every source code. ePomocne
                                // therefore always describes a single source item, while e keeps
                                // the full list.
                                int[] kodZdrojovehoPrvku = new int[1];
                                PrebiraniArg ePomocne = new PrebiraniArg(e.KodDZ, kodZdrojovehoPrvku, e.Typ, e.CenovaUroven, e.Akce);
                                // Order number offered by the dialog. While it stays at -1 or 0,
                                // por_cislo is not overwritten.
                                int poradiAktualnihoPrvku = -1;

                                // Before the batch, pairing on the data panel is turned off
                                // (ParovaniPKV null, proVsechny true) so it does not interrupt
                                // each item.
                                if (ucBaseStrongRef is ucPRUdaje)
                                {
                                    ucPRUdaje ucParovani = (ucPRUdaje)ucBaseStrongRef;
                                    // v pripade, ze pretahuji nove vsechny polozky do vlastni PR polozky nechci 
                                    // aby mne toto parovani zastavovalo uz si setrim cas
                                    ucParovani.ParovaniPKV = null;
                                    ucParovani.proVsechny = true;
                                }
                                // One pass per source code in e.Kod. For e.Kod = {5, 9}, the first
                                // pass shows the dialog for 5. If the user ticks "for all", 9
                                // reuses those answers without a dialog.
                                foreach (int kodZdrojovePolozky in e.Kod)
                                {
                                    kodZdrojovehoPrvku[0] = kodZdrojovePolozky;
                                    ePomocne.Kod = kodZdrojovehoPrvku;
                                    // Because the batch flag is always true here, this reduces to:
                                    // show the dialog until the user has chosen "for all".
                                    if (!potrebujuZalozitVlastniPR || !potrebujeHromadnePrebirani)
                                    {
                                        // Cancel in the dialog stops at once. Sources already
                                        // processed stay saved, and the finally block still
                                        // re-enables the control.
                                        if (ZPR.OtevriDialog(kodZdrojovePolozky, e.Typ, cilovyUzel.Text, tvRozpocet) == System.Windows.Forms.DialogResult.Cancel)
                                            return;
                                        potrebujuZalozitVlastniPR = ZPR._ProVsechny;
                                        poradiAktualnihoPrvku = ZPR._Por_cis;
                                    }
                                    // The call with false is made for every source before its data
                                    // are transferred. When it fails, that source is skipped and
                                    // the loop continues.
                                    if (tvRozpocet.PrebraniZDZaZalozeniPR(e, cilovyUzel, false))
                                    {
                                        // Transfer and save happen only when the data tab is shown
                                        // and holds a ucPRUdaje. On another tab the source
                                        // produces no item.
                                        if (TabControlHlavni.SelectedTab == tpRozpocetUdaje && ucBaseStrongRef is ucPRUdaje)
                                        {
                                            ucPRUdaje ucPrUd = (ucPRUdaje)ucBaseStrongRef;
                                            // Transfers just the one source code in ePomocne into
                                            // the data panel's record (VetaDT row 0), which the
                                            // following lines then adjust.
                                            ucPrUd.PretahovaniZDZ(ePomocne);
                                            //prohozeni hodnoty pokud nemam tento objekt na vybraneUseky 
                                            // tak by mi PK paroval chybne i kdyz to zpracovavam hromadne
                                            if (poradiAktualnihoPrvku > 0)
                                            {
                                                // Consecutive sources get consecutive order numbers.
                                                // For example, a dialog value of 10 gives 10, 11, 12
                                                // for three sources.
                                                ucPrUd.VetaDT.Rows[0]["por_cislo"] = poradiAktualnihoPrvku;
                                                poradiAktualnihoPrvku++;
                                            }
                                            if (potrebujeHromadnePrebirani)
                                            {
                                                // The quantity box gets focus before its value is
                                                // set. The later focus on c1BoxJOC moves focus off
                                                // it again before saving.
                                                ucPrUd.ucPRTabCen.c1BoxMnozstvi.Focus(); //editsearch vyvola textchanged u cenntrl
                                                if (e.Akce == PrebiraniAkce.NovaPrPol)
                                                {
                                                    // For NovaPrPol the dialog decides the quantity
                                                    // type. A directly entered quantity sets
                                                    // typ_mnozstvi 0 and copies ZPR._Mnozstvi into
                                                    // mnozstvi_puv, the box and, if present, the first
                                                    // r_polozky_subd row.
                                                    if (ZPR._PrimoZadane)
                                                    {
                                                        ucPrUd.VetaDT.Rows[0]["typ_mnozstvi"] = 0;
                                                        ucPrUd.VetaDT.Rows[0]["mnozstvi_puv"] = ZPR._Mnozstvi;
                                                        ucPrUd.ucPRTabCen.c1BoxMnozstvi.Value = ZPR._Mnozstvi;

                                                        // The subdivision table is optional. It is updated
                                                        // only when the data set exists, contains
                                                        // r_polozky_subd and that table has at least one
                                                        // row.
                                                        if (ucPrUd.VetaDS != null && ucPrUd.VetaDS.Tables.Contains("r_polozky_subd") && ucPrUd.VetaDS.Tables["r_polozky_subd"].Rows.Count > 0)
                                                        {
                                                            ucPrUd.VetaDS.Tables["r_polozky_subd"].Rows[0]["mnozstvi"] = ZPR._Mnozstvi;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Quantity type 1 takes the quantity of the item
                                                        // that was current before the take-over (puvMnozsti,
                                                        // or 0 when that was not a budget item).
                                                        ucPrUd.VetaDT.Rows[0]["typ_mnozstvi"] = 1;
                                                        ucPrUd.ucPRTabCen.c1BoxMnozstvi.Value = puvMnozsti;
                                                    }
                                                }
                                                else
                                                {
                                                    // For NovaObjektPrPol the dialog quantity is always
                                                    // used, with no quantity type set.
                                                    ucPrUd.ucPRTabCen.c1BoxMnozstvi.Focus();
                                                    ucPrUd.ucPRTabCen.c1BoxMnozstvi.Value = ZPR._Mnozstvi;
                                                }
                                                ucPrUd.ucPRTabCen.c1BoxJOC.Focus();
                                                // The SR type code and area from the dialog are
                                                // written for both actions, after the quantity.
                                                ucPrUd.VetaDT.Rows[0]["k_typ_sr"] = ZPR._KodSR;
                                                ucPrUd.VetaDT.Rows[0]["vymera"] = ZPR._Vymera;
                                            }
                                            // Saves the current node as if the user had answered
                                            // Yes. This runs once per source, so each source
                                            // becomes its own saved item.
                                            tvRozpocet.UlozeniAktUzlu(DialogResult.Yes);
                                        }
                                    }
                                }
                                // After the loop the same pairing settings as before the loop are
                                // applied again.
                                if (ucBaseStrongRef is ucPRUdaje)
                                {
                                    ucPRUdaje ucParovani = (ucPRUdaje)ucBaseStrongRef;
                                    ucParovani.ParovaniPKV = null;
                                    ucParovani.proVsechny = true;
                                }
                            }
                            else
                            {
                                // Reached when the first check call with true fails. No source has
                                // been touched at that point.
                                e.Cancel = true;
                                e.Chyba = StringResource.GetString("strPRNoCreate");
                                return;
                            }
                        }
                        else if (TabControlHlavni.SelectedTab == tpRozpocetUdaje && ucBaseStrongRef is ucPRUdaje)
                        {
                            // Any other action: the whole request, with all its codes, goes
                            // straight to the data panel that is on screen.
                            ucPRUdaje ucPR = (ucPRUdaje)ucBaseStrongRef;
                            TypCeny_PR typCenyPRpuvodni = ucPR.TypCenyPR_Aktualni;
                            // Completing a breakdown (DoplnitRozpad) needs the edited price item
                            // to already have the Rozpadova price type. Otherwise it is refused
                            // with strNeniRozpad.
                            if (e.Akce == PrebiraniAkce.DoplnitRozpad && typCenyPRpuvodni != TypCeny_PR.Rozpadova)
                            {
                                e.Cancel = true;
                                e.Chyba = StringResource.GetString("strNeniRozpad");
                                return;
                            }
                            else if (ChcetePrenasetZDZ())
                            {
                                ucPR.PretahovaniZDZ(e);
                            }
                        }
                        else
                        {
                            // Neither item creation nor the data tab with a ucPRUdaje is
                            // available, so the request is refused.
                            e.Cancel = true;
                            e.Chyba = StringResource.GetString("strPRNoCreate");
                            return;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Chyba = StringResource.GetString("strYouHaventWriteAccess");
                        return;
                    }
                }
                else
                {
                    // Only this refusal leaves the try block normally instead of returning. The
                    // finally block runs in both cases.
                    e.Cancel = true;
                    e.Chyba = StringResource.GetString("strNodeNoSelec");
                }
            }
            finally
            {
                // Undoes the disabling and wait cursor set before the try block, whatever path was
                // taken.
                Enabled = true;
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Dotaz, zda-li chce prenaset data z DZ
        /// </summary>
        /// <returns>True - pokud chce prenaset</returns>
        private bool ChcetePrenasetZDZ()
        {
            // A Yes/No box owned by the budget tree. Only Yes returns true.
            if (System.Windows.Forms.MessageBox.Show(tvRozpocet, StringResource.GetString("strDoYouWantTransferDataFromDB"), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Harmonogram

        /// <summary>
        /// Refresh jen harmonogramu
        /// </summary>
        public void RefreshHarmonogramu()
        {
            // The schedule is repainted only when its tab is visible. Focus then goes back to the
            // tree so keyboard navigation continues there.
            if (pso != null && TabControlHlavni.SelectedTab == tpCasovaOsa)
            {
                pso.Refresh();
                tvRozpocet.Focus();
            }
        }
        /// <summary>
        /// Kompletni refresh harmonogramu
        /// </summary>
        public void KompletniRefreshHGM()
        {
            // Same typ_hgm byte 1 condition as saving the configuration. Unlike
            // RefreshHarmonogramu, it does not depend on the selected tab.
            if (pso != null && Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_hgm"), (byte)1))
            {
                pso.Refresh();
            }
        }
        /// <summary>
        /// Zvyrazni prvkum kontrolu uzaverky
        /// </summary>
        public void NastavPrvkumKontroluUzaverky()
        {
            // Marks the elements for the period-closing check. c1CmdKontrolaUzaverky_Click calls
            // this when its button is checked.
            pso.ZvyrazniKontrolaUzaverky();
        }

        /// <summary>
        /// metoda na k nastaveni zvyrazneni zalohaHGM
        /// </summary>
        public void NastavPrvkumZalohaHGM()
        {
            // Marks the elements for the schedule backup display. Used when c1CmdZalohaHGM is
            // checked.
            pso.ZvyrazniZalohaHGM();
        }
        /// <summary>
        /// Meotoda na pozadani o refreshHGM
        /// </summary>
        /// <param name="ar">Pole kodu prvku</param>
        public void NastavKodyProRefreshHGM(System.Collections.ArrayList ar)
        {
            // The list of element codes is handed to pso first, so the repaint that follows covers
            // them.
            pso.NastavKodyProRefreshHGM(ar);
            pso.Refresh();
        }

        /// <summary>
        /// metoda na zviratsneni harmonogramu
        /// </summary>
        public void ZvyrazneniHarmonogramu()
        {
            // Highlighting happens only on the time-axis tab. A visible-row index of -1 means the
            // tree has no visible selected row, so nothing is highlighted.
            if (TabControlHlavni.SelectedTab == tpCasovaOsa)
            {
                int radek;
                if ((radek = tvRozpocet.SelectedRowIndexVisible()) != -1)
                {
                    pso.ZvyrazniVybrany(radek);
                }
            }
        }

        /// <summary>
        /// Meotda, ktera tiskne harm
        /// </summary>
        public void TiskHarm()
        {
            // The two captures have to be taken before merging, because SpojeniObrazku reads
            // imageTree, imageTime and firstRowY that this step fills.
            SnimnutiObrazovky();
            SpojeniObrazku();
            Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.RozpHarmEmf, new object[] { AktualniV.Varianta.IVar, imagePrint });
        }
        /// <summary>
        /// Snimnuti obrazovky, v pripade ze je aktivni harmonogram
        /// to nejak poskladani
        /// </summary>
        private void SnimnutiObrazovky()
        {
            Graphics grLevySloupec;
            Size sizeLevySloupec;
            int radkyLevySloupec;
            // The tree supplies its drawing surface, the size of the area to capture and its row
            // count. The row count is not used here.
            tvRozpocet.VratDataProTiskHarmonogramu(out grLevySloupec, out sizeLevySloupec, out radkyLevySloupec);
            // The bitmap takes the resolution of the tree's Graphics. Its pixels are filled by the
            // BitBlt copy below.
            imageTree = new Bitmap(sizeLevySloupec.Width, sizeLevySloupec.Height, grLevySloupec);
            Graphics memLevySloupec = Graphics.FromImage(imageTree);
            IntPtr hdcSrcLevySloupec = grLevySloupec.GetHdc();
            IntPtr hdcDestLevySloupec = memLevySloupec.GetHdc();

            // Copies the tree area from the screen device context into the bitmap (SRCCOPY raster
            // operation).
            BitBlt(hdcDestLevySloupec, 0, 0, sizeLevySloupec.Width, sizeLevySloupec.Height, hdcSrcLevySloupec, 0, 0, SRCCOPY);

            // Called with false before capturing and with true after it. It returns firstRowY, the
            // header offset used both for the capture height and when merging.
            casovaOsa1.SkrytScrollovatka(false, out firstRowY);
            int posledniRadek = pso.LastRow();

            Graphics grPravySloupec = casovaOsa1.CreateGraphics(); //context
            // Captured height is the header offset plus pso's last row. For example, firstRowY 30
            // and LastRow 570 give 600 px, over the axis' full client width.
            Size sizePravySloupec = new Size(casovaOsa1.ClientRectangle.Width, firstRowY + posledniRadek);
            imageTime = new Bitmap(sizePravySloupec.Width, sizePravySloupec.Height, grPravySloupec);
            Graphics memPravySloupec = Graphics.FromImage(imageTime);

            IntPtr hdcSrcPravySloupec = grPravySloupec.GetHdc();
            IntPtr hdcDestPravySloupec = memPravySloupec.GetHdc();

            BitBlt(hdcDestPravySloupec, 0, 0, sizePravySloupec.Width, sizePravySloupec.Height, hdcSrcPravySloupec, 0, 0, SRCCOPY);
            casovaOsa1.SkrytScrollovatka(true, out firstRowY);

            // Each device context obtained with GetHdc is released on its own Graphics, after both
            // copies are done.
            grLevySloupec.ReleaseHdc(hdcSrcLevySloupec);
            memLevySloupec.ReleaseHdc(hdcDestLevySloupec);
            grPravySloupec.ReleaseHdc(hdcSrcPravySloupec);
            memPravySloupec.ReleaseHdc(hdcDestPravySloupec);
        }

        /// <summary>
        /// Builds imagePrint, with the tree on the left and the time axis on the right. Width is
        /// the sum of the two widths, height is the time image's height. It goes pixel by pixel
        /// with GetPixel and SetPixel.
        /// </summary>
        private void SpojeniObrazku()
        {
            int vyska = imageTime.Height;
            int sirka = imageTime.Width + imageTree.Width;
            int levySloupecSirka = imageTree.Width;
            int levySloupecVyska = imageTree.Height;
            int pravySloupecSirka = imageTime.Width;
            int pravySloupecVyska = imageTime.Height;
            imagePrint = new Bitmap(sirka, vyska);
            // Shifts tree rows one pixel lower than the header offset, so the tree's first row
            // lines up under the axis header.
            firstRowY++;
            for (int y = 0; y < vyska; y++)
            {
                for (int x = 0; x < sirka; x++)
                {
                    // In the left strip, rows above the header stay white. Below it, tree pixels
                    // are copied until the tree image ends, then white. For example, with tree
                    // 200x500 and firstRowY 31, pixel (10,40) comes from tree (10,9) and (10,20)
                    // is white.
                    if (y >= firstRowY && x < levySloupecSirka)
                    {
                        if ((y - firstRowY) < levySloupecVyska)
                            imagePrint.SetPixel(x, y, imageTree.GetPixel(x, y - firstRowY));
                        else
                            imagePrint.SetPixel(x, y, Color.White);
                    }
                    else if (x >= levySloupecSirka && (x - levySloupecSirka) < pravySloupecSirka)
                    {
                        // The right strip copies the time image unshifted. With a 200 px tree,
                        // pixel (250,40) comes from time (50,40).
                        imagePrint.SetPixel(x, y, imageTime.GetPixel(x - levySloupecSirka, y));
                    }
                    else
                        imagePrint.SetPixel(x, y, Color.White);
                }
            }
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Merges again for each printed page and draws the result at the page's top-left
            // corner without scaling.
            SpojeniObrazku();
            e.Graphics.DrawImage(imagePrint, 0, 0);
        }

        /// <summary>
        /// The preview window is sized to this control's client area, shown at 29,29, named from a
        /// resource string and kept at least 375 by 250.
        /// </summary>
        private void InitializePrintPreviewDialog()
        {
            PrintPreviewDialog1 = new PrintPreviewDialog();

            PrintPreviewDialog1.ClientSize = this.ClientSize;
            PrintPreviewDialog1.Location = new System.Drawing.Point(29, 29);
            PrintPreviewDialog1.Name = StringResource.GetString("strHarmonogram");
            PrintPreviewDialog1.MinimumSize = new Size(375, 250);
            PrintPreviewDialog1.UseAntiAlias = true;
        }
        #endregion

        #region Eanabel Historie Vyskytu

        /// <summary>
        /// Prepina povolovani menuitemu pro zmenu vyskytu
        /// </summary>
        /// <param name="povol">True Povoleno</param>
        public void EnableHistoriiVyskytu(bool povol)
        {
            // Both time-history commands and both history menu buttons are switched together, so
            // forward and backward are always enabled as a pair.
            this.c1ComTimeF.Enabled = this.c1ComTimeB.Enabled = povol;
            this.menuButtonHistorieB.MyEnabled = povol;
            this.menuButtonHistorieF.MyEnabled = povol;
        }
        /// <summary>
        /// Prepina povoleni zalohyHGM tlacitka
        /// </summary>        
        public void EnableZalohaHGM()
        {
            // Enabled only for variants in realization, with the TELDAREL option on and a backup
            // variant code stored as an int.
            c1CmdZalohaHGM.Enabled = AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.NaRealizaci && ModulASPESpravce.TELDAREL && AktualniV.Varianta.IVar.VratVlastnost("k_varianta_zaloha") is int;
        }
        #endregion

        #region Ostatni eventy - TVROZPOCET, HARMONOGRAM, IMPEXP, UKLID :(

        private void panel1_Click(object sender, EventArgs e)
        {
            // A click on the panel clears the computed values in dgRozpocet.
            dgRozpocet.SmazDopocitane();
        }

        /// <summary>
        /// Metoda Zapne nebo vypne zobrazovani Nutnych Datumu v Harmonogramu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1CmdNutneDatumy_Click(object sender, ClickEventArgs e)
        {
            // Needed dates are recalculated on the variant only when the option is switched on.
            // Switching it off just hides them.
            if (c1CmdNutneDatumy.Checked)
            {
                // WaitingCursor returns whether it set the wait cursor, and only then is the
                // cursor restored.
                bool waitCursor = WaitingCursor(tvRozpocet, true);
                ((IPrvekHarmonogram)AktualniV.Varianta.IVar).PrepoctiNutneDatumy(true);
                RefreshHarmonogramu();
                if (waitCursor)
                    WaitingCursor(tvRozpocet, false);
            }
            // pso's display flag and the button's Pressed state both follow Checked, after any
            // recalculation has finished.
            pso.ZobrazujNutneDatumy = c1CmdNutneDatumy.Pressed = c1CmdNutneDatumy.Checked;
        }
        /// <summary>
        /// metoda unutí zobrazování Provedení Snímků při uzavírání období
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1CmdKontrolaUzaverky_Click(object sender, ClickEventArgs e)
        {
            // Closing-check highlighting is recalculated only when the option is switched on,
            // before pso starts showing it.
            if (c1CmdKontrolaUzaverky.Checked)
            {
                bool waitCursor = WaitingCursor(tvRozpocet, true);
                NastavPrvkumKontroluUzaverky();
                if (waitCursor)
                    WaitingCursor(tvRozpocet, false);
            }
            pso.ZobrazujKontrolaUzaverky = c1CmdKontrolaUzaverky.Pressed = c1CmdKontrolaUzaverky.Checked;
        }

        /// <summary>
        /// metoda volané proklik tlacitka zobrazování zalohaHGM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1CmdZalohaHGM_Click(object sender, ClickEventArgs e)
        {
            // Unlike the two handlers above, the display flag is set before the elements are
            // highlighted.
            pso.ZobrazujZalohaHGM = c1CmdZalohaHGM.Pressed = c1CmdZalohaHGM.Checked;
            if (c1CmdZalohaHGM.Checked)
            {
                bool b = WaitingCursor(tvRozpocet, true);
                NastavPrvkumZalohaHGM();
                if (b)
                    WaitingCursor(tvRozpocet, false);
            }
            // The graphics are repainted in both states, so switching off also removes the backup
            // markers.
            pso.RefreshGrafika();
        }
        /// <summary>
        /// Metoda na tisk harmonogramu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1CmdTiskHarm_Click(object sender, ClickEventArgs e)
        {
            // Opens the EMF print form for the current variant code, as a modal dialog.
            SdileneCtrls.Harmonogramy.Tisky.TiskDoEmf form = new SdileneCtrls.Harmonogramy.Tisky.TiskDoEmf();
            form.Init(kodVarianty);
            form.ShowDialog();
        }
        #endregion

        #region HGMStrom, HGMCasovaOsa
        /// <summary>
        /// Eventy Historie Vyskytu
        /// </summary>
        #region Historie Vyskytu

        private void c1ComTimeF_Click(object sender, ClickEventArgs e)
        {
            // Steps forward through the tree's occurrence history. c1ComTimeB_Click steps back.
            tvRozpocet.HistorieVyskytu();
        }

        private void c1ComTimeB_Click(object sender, ClickEventArgs e)
        {
            tvRozpocet.OpacnaHistorieVyskytu();
        }

        #endregion

        private void ucDolniListaHGMStrom1_Resize(object sender, EventArgs e)
        {
        }

        private void casovaOsa1_AfterHScroll()
        {
            // Repaints the lower time-axis bar so it follows the axis' horizontal scroll position.
            ucDolniListaHGMCasovaOsa1.RePaint();
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // Moves the tree vertically to the scrollbar value in one step (Jump), so the tree
            // follows the separate scrollbar.
            tvRozpocet.scrollControl(tvRozpocet.Handle, RozpocetStrom.eScrollDirection.Vertical, RozpocetStrom.eScrollAction.Jump, vScrollBar1.Value);
        }

        private void tvRozpocet_Resize(object sender, EventArgs e)
        {
        }

        private void ucOb_AfterSchvaleniPolozekSProzatimniCenou(object sender, EventArgs e)
        {
            // After items with a provisional price are approved, the tree is torn down and built
            // again so the nodes reflect the new state.
            tvRozpocet.ZrusStrom();
            tvRozpocet.VytvorStrom();
        }

        #endregion

        private void buttonPanel4_Load(object sender, EventArgs e)
        {
            // With SELDARO on, the import button gets the XDC image, text and tooltips and is
            // given the ImpA8_XDC action.
            if (ModulASPESpravce.SELDARO)
            {
                menuButtonImpXC4.Image = global::AspeClient.Rozpocet.Properties.Resources.XDC;
                menuButtonImpXC4.Text = StringResource.GetString("strXDCImp");
                toolTip.SetToolTipTitle(menuButtonImpXC4, StringResource.GetString("strXDCImp"));
                toolTip.SetToolTip(menuButtonImpXC4, StringResource.GetString("strXDCImpRozToolTip"));
                menuButtonImpXC4.ToolBarButtonAkce = "ImpA8_XDC";
            }
        }

        private void buttonPanel5_Load(object sender, EventArgs e)
        {
            // Same SELDARO switch for the budget export button, which gets the ExpRozpToXDC
            // action.
            if (ModulASPESpravce.SELDARO)
            {
                menuButtonExpXC4.Image = global::AspeClient.Rozpocet.Properties.Resources.XDC;
                menuButtonExpXC4.Text = StringResource.GetString("strXDCExp");
                toolTip.SetToolTipTitle(menuButtonExpXC4, StringResource.GetString("strXDCExp"));
                toolTip.SetToolTip(menuButtonExpXC4, StringResource.GetString("strXDCExpRozToolTip"));
                menuButtonExpXC4.ToolBarButtonAkce = "ExpRozpToXDC";
            }
        }

        private void buttonPanel6_Load(object sender, EventArgs e)
        {
            // Same SELDARO switch for the offer export button, which gets the ExpNab8XDC action.
            if (ModulASPESpravce.SELDARO)
            {
                menuButtonExpNabXC4.Image = global::AspeClient.Rozpocet.Properties.Resources.XDC;
                menuButtonExpNabXC4.Text = StringResource.GetString("strExpNabToolTipHead");
                toolTip.SetToolTipTitle(menuButtonExpNabXC4, StringResource.GetString("strXDCExpNabToolTipHead"));
                toolTip.SetToolTip(menuButtonExpNabXC4, StringResource.GetString("strXDCExpNabToolTip"));
                menuButtonExpNabXC4.ToolBarButtonAkce = "ExpNab8XDC";
            }
        }

        /// <summary>
        /// Owner-draw of tree nodes. It paints the background, a bottom separator, the expand glyph
        /// and the text itself.
        /// </summary>
        private void tvRozpocet_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // A selected node gets a background by the type of its Uzel tag. A node without an
            // Uzel tag, or of another type, keeps its own back color.
            if (e.Node.IsSelected)
            {
                Color backGround = e.Node.BackColor;
                Uzel uz = e.Node.Tag as Uzel;
                if (uz != null)
                {
                    switch (uz.TypUzlu)
                    {
                        case TYP_UZLU.RozpocetVarianta:
                            backGround = AspeColors.Varinata.SelectedBackColor;
                            e.Node.ForeColor = Color.Black;
                            break;
                        case TYP_UZLU.RozpocetObjekt:
                            backGround = AspeColors.Objekt.SelectedBackColor;
                            // Objects keep red text when selected, so that color is not
                            // overwritten. Budget items keep whatever fore color they already
                            // have.
                            if (e.Node.ForeColor != Color.Red)
                                e.Node.ForeColor = Color.Black;
                            break;
                        case TYP_UZLU.RozpocetSD:
                            backGround = AspeColors.StavebniDil.SelectedBackColor;
                            e.Node.ForeColor = Color.Black;
                            break;
                        case TYP_UZLU.RozpocetPolozka:
                            backGround = AspeColors.PolozkaRozpoctu.SelectedBackColor;
                            break;
                    }
                }
                e.Graphics.FillRectangle(new SolidBrush(backGround), e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(e.Node.BackColor), e.Bounds);
            }

            // A dark-gray line along the bottom pixel row separates each row from the next.
            e.Graphics.DrawLine(Pens.DarkGray, 0, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1);

            if (e.Node.Nodes.Count > 0)
            {
                // The plus or minus image is 9x9, drawn 12 px left of the node text and 8 px below
                // its top edge. It is drawn only for nodes with children.
                Rectangle r = new Rectangle(e.Node.Bounds.X - 12, e.Node.Bounds.Y + 8, 9, 9);
                if (e.Node.IsExpanded)
                {
                    e.Graphics.DrawImage(Properties.Resources.minus, r);
                }
                else
                {
                    e.Graphics.DrawImage(Properties.Resources.plus, r);
                }
            }

            // Text is drawn with the tree's font inside the node's bounds, in the fore color
            // possibly changed above.
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.TreeView.Font, e.Node.Bounds, e.Node.ForeColor);
        }

        private void InitDokumenty()
        {
            // The documents control is created once and reused on later entries to the tab.
            if (ctrlDokumenty1 == null)
                ctrlDokumenty1 = new ctrlDokumenty();
            tpDokumenty.Controls.Add(ctrlDokumenty1);
            ctrlDokumenty1.Editovatelne = true;
            ctrlDokumenty1.Name = "ctrlDokumenty1";
            // The earlier true is overwritten here. Editing ends up depending only on the write
            // right in GlobalObj.
            ctrlDokumenty1.Editovatelne = modulAspe.GlobalObj.PravoZapisu;
        }

        private void tpDokumenty_Enter(object sender, EventArgs e)
        {
            InitDokumenty();
            // Docking is set after InitDokumenty has added the control to the page.
            ctrlDokumenty1.Dock = DockStyle.Fill;
        }

        #region Specialni tridy
        /// <summary>
        /// Specialni trida obsahujici cache hodnoty z menu - volne lze rozsirit o dalsi netradicni props
        /// </summary>
        private partial class MenuCache
        {
            /// <summary>
            /// Each field is filled on first read. A nullable null means "not read yet".
            /// </summary>
            private DataSet _gParam;
            private bool? _MIROTRA;
            private Zakazky_VAR_typ_stav? _Typ_Stav;
            private bool? _OHL;
            private bool? _SAP;
            private bool? _GARROLIX;

            public MenuCache() { }

            public DataSet gParam
            {
                get
                {
                    // The parameter set is fetched on first use. If VratGParam returns null, it is
                    // requested again on the next read.
                    if (_gParam == null)
                    {
                        _gParam = ModulASPESpravce.VratGParam();
                    }
                    return _gParam;
                }
            }
            public bool MIROTRA
            {
                get
                {
                    // The value is read from ModulASPESpravce once and then served from the cache.
                    // The ?? false only covers a null that cannot arise after the assignment.
                    if (_MIROTRA == null)
                    {
                        _MIROTRA = ModulASPESpravce.MIROTRA;
                    }
                    return _MIROTRA ?? false;
                }
            }
        }
        #endregion

        #region IAspeModul Members

        /// <summary>
        /// These explicit interface members forward to the control's own members of the same names.
        /// </summary>
        Panel IAspeModul.ZalozkaVlevo
        {
            get { return this.ZalozkaVlevo; }
        }

        TabPage[] IAspeModul.ZalozkyVpravo
        {
            get { return this.ZalozkyVpravo; }
        }

        AspeBaseTabControl IAspeModul.PravyTabControl
        {
            get { return this.PravyTabControl; }
        }

        AspeBaseTabControl IAspeModul.TabControlHlavni
        {
            get
            {
                return this.TabControlHlavni;
            }
            set
            {
                this.TabControlHlavni = value;
            }
        }

        #endregion
    }
}
