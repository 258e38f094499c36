/*
 * Routes the global-action menu of the budget tree to the code that carries each action out, keyed
 * by the string Tag of the chosen menu item. VolbaMenuGlobAkce is the single dispatcher. Each
 * recognised tag calls an export, import, pricing or bulk-change handler, opens a dialog, or runs
 * a tree action; a null or unknown tag does nothing. The dialogs and actions written out here work
 * on the current variant through AktualniV.Varianta.IVar or on the node selected in the tree, and
 * several finish with RefresniStrom so the tree shows the result. The remaining methods open DMS
 * reference documents for the selected node, run a progress loop that polls the th_end flag set by
 * PrepocetLimitkyHotovo, and open the LWC schedule in a browser.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.Rozpocet
{
    public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
    {
        /// <summary>
        /// Tag is the menu key. sender is used only by the Rozvazovani and HGMZobrazeni cases, to
        /// place the popup or to pass it on. Every other handler here is called with null sender
        /// and null event arguments.
        /// </summary>
        private void VolbaMenuGlobAkce(object Tag, object sender)
        {
            // A null tag falls through with no action taken.
            if (Tag != null)
            {
                // Matching is exact and case-sensitive, and a tag with no case here is ignored.
                // Several tags share one handler; for example, Imp and ImpC4 both call
                // _mnCmdImportRozp_Click.
                switch ((string)Tag)
                {
                    case "ExpExcel": _mnCmdExportExcel_Click(null, null); break;
                    case "ExpRizikovaKomise": _mnCmdExpRizikovaKomise_Click(null, null); break;
                    // OHL export is raised as an event rather than handled in this class, so with
                    // no subscriber the choice does nothing.
                    case "ExpOHL": if (OnExportOHL != null) OnExportOHL(null); break;
                    case "ExpRozp7": _mnCmdExportRozp7_Click(null, null); break;
                    // The boolean flags pick the export variant; the XC4, TELDAREL, MMR, XDC and
                    // SELDARO cases are all routed through this single export method with
                    // different flag combinations.
                    case "ExpRozp8": _mnCmdExportRozp8_Click(null, null, false, false); break;
                    case "ExpRozp8XC4": _mnCmdExportRozp8_Click(null, null, true, false); break;
                    case "ExpRozp8TELDAREL": _mnCmdExportRozp8_Click(null, null, false, true); break;
                    // Unlike the flag-only variants, MMR also passes a Transformace value,
                    // VobchodMMR, as the last argument.
                    case "ExpRozp8MMR": _mnCmdExportRozp8_Click(null, null, false, false, false, AspeSdilene.Enums.Transformace.VobchodMMR); break;
                    case "ExpRozpToXDC": _mnCmdExportRozp8_Click(null, null, true, false, true); break;
                    case "ExpRozpToXDCSZDC": _mnCmdExportRozp8_Click(null, null, false, true, true, true); break;
                    case "ExpNab": _mnCmdExportNab_Click(null, null); break;
                    // The ExpNab8 family mirrors the ExpRozp8 pattern: a single handler, with the
                    // variant chosen by flags and, for MMR, a Transformace value.
                    case "ExpNab8": _mnCmdExportNab8_Click(null, null, false); break;
                    case "ExpNab8TELDAREL": _mnCmdExportNab8_Click(null, null, true); break;
                    case "ExpNab8MMR": _mnCmdExportNab8_Click(null, null, false, false, AspeSdilene.Enums.Transformace.VobchodMMR); break;
                    case "ExpNab8XDC": _mnCmdExportNab8_Click(null, null, false, true); break;
                    // Uses the Kod and TypUzlu of the node held in selectedPreviously, not
                    // base.SelectedNode as the PreCen and Limitky cases do.
                    case "OcenMSExcel": _mnCmdOcenMSExcel_Click
                            (
                                ((Uzel)(selectedPreviously.Tag)).Kod,
                                ((Uzel)(selectedPreviously.Tag)).TypUzlu
                                );
                        break;
                    case "OcenUNIXML": OcenUNIXML(); break;
                    case "ExpNabMatXLS":
                        // The dialog is disposed when the using block ends, after ShowDialog has
                        // returned.
                        using (PS.Renvevo.ExportNabidekMaterialu xExportNabidekMaterialu = new PS.Renvevo.ExportNabidekMaterialu(AktualniV.Varianta.IVar))
                        {
                            xExportNabidekMaterialu.ShowDialog();
                        }
                        break;
                    case "SELDAROTvorbaPodkladu":
                        // The server-side duplicate check on items must be enabled before the
                        // SELDARO base is built; when it is off, break ends only this case and
                        // nothing is created.
                        if (
                            !Convert.ToBoolean(((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).VratVlastnost("kontrola_duplicit_PR_vSD"))
                            )
                        {
                            System.Windows.Forms.MessageBox.Show
                                (
                                StringResource.GetString("strSELDAROTvorbaPodkladuKontrolaDupl"),
                                "Aspe",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Hand
                                );
                            break;
                        }

                        // provedKontroluPodpolozekVar must also succeed. On false the method
                        // returns, which here has the same effect as break, because nothing
                        // follows the switch.
                        if (!provedKontroluPodpolozekVar())
                            return;

                        // The false argument selects the SELDARO mode of the shared dialog;
                        // compare the MIDELOR case below.
                        using (var xSELDAROTvorbaPodkladu = new AspeClient.Rozpocet.in_ex.SELDAROTvorbaPodkladu(AktualniV.Varianta.IVar, this.ImageList, false))
                        {
                            xSELDAROTvorbaPodkladu.ShowDialog();
                        }
                        break;
                    // Makes exactly the same call as ExpNab8XDC, with the flags false and true, so
                    // both tags lead to the same export.
                    case "SELDAROTvorbaPodkladuXDC": _mnCmdExportNab8_Click(null, null, false, true); break;
                    // Uses the same duplicate-check property and message string as the SELDARO
                    // case, so both outputs share that precondition.
                    case "MIDELORTvorbaPodkladu":
                        if (
                            !Convert.ToBoolean(((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).VratVlastnost("kontrola_duplicit_PR_vSD"))
                            )
                        {
                            System.Windows.Forms.MessageBox.Show
                                (
                                StringResource.GetString("strSELDAROTvorbaPodkladuKontrolaDupl"),
                                "Aspe",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Hand
                                );
                            break;
                        }

                        if (!provedKontroluPodpolozekVar())
                            return;

                        // The same dialog as the SELDARO case, switched into its MIDELOR mode by
                        // the final true argument.
                        using (var xMIDELORTvorbaPodkladu = new AspeClient.Rozpocet.in_ex.SELDAROTvorbaPodkladu(AktualniV.Varianta.IVar, this.ImageList, true))
                        {
                            xMIDELORTvorbaPodkladu.ShowDialog();
                        }

                        break;

                    case "Imp": _mnCmdImportRozp_Click(null, null); break;
                    // ImpC4 calls the same import handler as Imp, with no extra argument to tell
                    // them apart.
                    case "ImpC4": _mnCmdImportRozp_Click(null, null); break;
                    case "ImpA8": _mnCmdImportRozpA8_Click(null, null); break;
                    case "ImpA8_bezKalk": _mnCmdImportRozpA8_bezKalk_Click(null, null); break;
                    case "ImpA8_bezKalkXC4": _mnCmdImportRozpA8_bezKalkXC4_Click(null, null); break;
                    case "ImpA8_XDC": _mnCmdImportRozpA8_XDC_Click(null, null); break;
                    case "ImpExcel": _mnCmdImportExcel_Click(null, null); break;
                    case "ImpExcelSELDARO20": _mnCmdImportExcelSELDARO20_Click(null, null); break;
                    case "ImpXLSRozpad": _mnCmdImportXLSRozpad_Click(null, null); break;
                    case "Tender": _mnCmdTender_Click(null, null); break;
                    case "OC": _mnCmdPreceneniZmenouOC_Click(null, null); break;
                    case "PreCenKoef": _mnCmdPrepocetPodleKoef_Click(null, null); break;
                    case "PreRozpusteni": _mnCmdPrepocetRozpusteni_Click(null, null); break;
                    case "PDZ": _mnCmdOceneniPodleDZ_Click(null, null); break;
                    case "K-PR-DZ": _mnCmdKontrolaPRPodleDZ_Click(null, null); break;
                    case "PStavby": _mnCmdOceneniPodleStavby_Click(null, null); break;
                    case "OceneniPodleObjektoveSkladby": _mnCmdOceneniPodleObjektoveSkladby_Click(null, null); break;
                    case "OceneniPodleDodavatelskeVarianty": _mnCmdOceneniPodleDodavatelskeVarianty_Click(null, null); break;
                    case "OceneniPodleExcPeldaria": _mnCmdOceneniPodleExcPeldaria_Click(null, null); break;
                    case "OceneniPodleAUER": _mnCmdOceneniPodleAUER_Click(null, null); break;
                    case "LZC": _mnCmdLimitkyZmenaCeny_Click(null, null); break;
                    case "AktDZ": _mnCmdAktualizaceDZ(null, null); break;
                    case "HromadnaZmenaObjektu": _mnCmdHromadnaZmenaObjektu(null, null); break;
                    case "HromadnaZmenaDodatku": _mnCmdHromadnaZmenaDodatku(null, null); break;
                    case "HromadnaZmenaPR": _mnCmdHromadnaZmenaPR(null, null); break;
                    // Only this case forwards the tag itself, so the handler receives the string
                    // "DataFromDZ" as its first argument instead of null.
                    case "DataFromDZ": _mnCmdZmenaUdajuPRDleDZ_Click(Tag, null); break;
                    case "HistorieVyskytu": HistorieVyskytu();
                        break;
                    case "OpacnaHistorieVyskytu": OpacnaHistorieVyskytu();
                        break;
                    case "expSAP": ExportDoSAPu();
                        break;
                    case "expAUER": ExportDoAUER();
                        break;
                    case "NO": nakladoveObjekty();
                        break;
                    case "impExcelZBV": ImportExcelZBV();
                        break;
                    case "impSAP": ImportSAPMaterialu();
                        break;
                    case "PoradCislaPR": ZmenaPorCiselPolozek();
                        break;
                    case "PreCen":
                        // The recalculation is chosen by node type. A t_zakazky node goes to
                        // OnEventPrepocetCen, a ks_etapy node goes to OnEventPrepocetCenObj, and
                        // any other type, or a Tag that is not a Uzel, does nothing.
                        Uzel xUzel = base.SelectedNode.Tag as Uzel;
                        if (xUzel != null)
                        {
                            if (xUzel.TypUzlu == AspeSdilene.Enums.TYP_UZLU.t_zakazky)
                                OnEventPrepocetCen(null, null);
                            else if (xUzel.TypUzlu == AspeSdilene.Enums.TYP_UZLU.ks_etapy)
                                OnEventPrepocetCenObj(null, null);
                        }
                        break;
                    case "zmenaPolozekKalkulace":
                        _mnCmdZmenaPolozekKalkulace();
                        break;
                    case "opravyDatumu":
                        OpravyDatumu();
                        break;
                    case "NeOcenovatOdpady":
                        NeOcenovatOdpady();
                        break;
                    case "CritWay":
                        KritickaCestaVThreadu();
                        break;
                    case "Calendar":
                        OtevriKalendar();
                        break;
                    case "NelinearniRozp":
                        NelinearniRozp();
                        break;
                    case "ZamenaPKV":
                        ZamenaPKV();
                        break;
                    case "ObalKrivka":
                        ObalovaKrivkaVThreadu();
                        break;
                    case "TELDARELZalohaHGM":
                        TELDARELZalohaHGM();
                        break;
                    case "SPPKontrola":
                        SPPKontrola();
                        break;
                    case "ExpSPP2IP":
                        ExpSPP2IP();
                        break;
                    case "PrumCenPol":
                        NastPrumCenPolozek();
                        // The main tree is refreshed only when NastPrumCenPolozek has left
                        // PrumerneCenyHotovo true and the main control exists.
                        if (PrumerneCenyHotovo && AspeClient.modulAspe.GlobalObj.hlavniAspeControl != null)
                            AspeClient.modulAspe.GlobalObj.hlavniAspeControl.RefreshStromuAspe();
                        break;

                    case "ParovaniKategorieJedna":
                        ParovaniKategorieJedna();
                        break;
                    case "ParovaniKategoriePet":
                        ParovaniKategoriePet();
                        break;
                    case "KoefKVobjektuDleVar":
                        // Asks for Yes/No confirmation first. On Yes,
                        // AktualizaceKoefKVObjektuDleVar runs on the variant, then prices are
                        // recalculated and the tree is refreshed, so the refresh shows the
                        // recalculated values. No leaves everything unchanged.
                        if (System.Windows.Forms.MessageBox.Show(StringResource.VratString("strHZkoefKVobjektuDelVarHlaska"), "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            AktualniV.Varianta.IVar.AktualizaceKoefKVObjektuDleVar();
                            OnEventPrepocetCen(null, null);
                            RefresniStrom();
                        }
                        break;
                    case "ParovaniKategZatridAkce1":
                        // The tree is refreshed after each of these pairing actions, whatever they
                        // did.
                        ParovaniKategZatridAkce1();
                        RefresniStrom();
                        break;
                    case "ParovaniKategZatridAkce2":
                        ParovaniKategZatridAkce2();
                        RefresniStrom();
                        break;

                    case "showLwcHgm":
                        GotoLwcHarmonogram();
                        break;

                    case "Limitky":
                        // vybraneRadky stays null unless the selected node is a polozky node. In
                        // that case the rows selected in the budget control's grid are handed to
                        // the dialog.
                        System.Collections.ArrayList vybraneRadky = null;
                        if (base.SelectedNode != null && base.SelectedNode.Tag != null)
                        {
                            Uzel xUzel1 = base.SelectedNode.Tag as Uzel;
                            if (xUzel1 != null)
                            {
                                if (xUzel1.TypUzlu == AspeSdilene.Enums.TYP_UZLU.polozky)
                                    vybraneRadky = _modulRozpocetControlRef.VratVybraneZGridu();

                                PS.Limitky_HromadnaZmena xL_HZ = new PS.Limitky_HromadnaZmena(vybraneRadky, xUzel1.Kod, xUzel1.TypUzlu);
                                // Only an OK result triggers the recalc-save-refresh on the main
                                // control's order data, followed by a tree refresh; Cancel leaves
                                // both untouched.
                                if (xL_HZ.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    AspeClient.modulAspe.GlobalObj.hlavniAspeControl.udajeZakazka.AkcePrepocetSaveRefresh();
                                    RefresniStrom();
                                }
                            }
                        }
                        break;
                    case "Rozvazovani":
                        // Calls the C1 menu's popup handler first, then copies each of its command
                        // links into a Crownwood popup menu shown at the button.
                        _modulRozpocetControlRef.c1CmdMenu_Popup(null, null);
                        Crownwood.Magic.Menus.PopupMenu pMenu = new Crownwood.Magic.Menus.PopupMenu();
                        foreach (C1.Win.C1Command.C1CommandLink commLink in _modulRozpocetControlRef.c1CmdMenu.CommandLinks)
                        {
                            // Each copy keeps the link's text and Checked state and carries the C1
                            // command in Tag for the shared c1CmdRozvazovani_Click handler. It is
                            // enabled only when PravoZapisu grants write access.
                            Crownwood.Magic.Menus.MenuCommand cmd = new Crownwood.Magic.Menus.MenuCommand(commLink.Text, null, 4);
                            cmd.Click += new EventHandler(_modulRozpocetControlRef.c1CmdRozvazovani_Click);
                            cmd.Enabled = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                            cmd.Tag = commLink.Command;
                            cmd.Checked = commLink.Command.Checked;

                            pMenu.MenuCommands.Add(cmd);
                        }
                        // The popup opens just under the sender control, at (0, Height) in control
                        // coordinates converted to screen coordinates. For example, a
                        // 24-pixel-high button whose corner is at screen (100, 200) opens the menu
                        // at (100, 224).
                        pMenu.TrackPopup((sender as Control).PointToScreen(new System.Drawing.Point(0, (sender as Control).Height)));
                        break;
                    case "Rozvazovani2":
                        // Skips the popup and calls the same handler directly, with the C1 menu as
                        // sender.
                        _modulRozpocetControlRef.c1CmdRozvazovani_Click(_modulRozpocetControlRef.c1CmdMenu, EventArgs.Empty);
                        break;

                    case "HGMZobrazeni":
                        _modulRozpocetControlRef.ZmenaZobrazeni_Click(sender, C1.Win.C1Command.ClickEventArgs.Empty);
                        break;

                    case "OceneniPotrebPodleDZ":
                        _mnCmdOceneniPotrebPodleDZ_Click(null, null);
                        break;

                    case "KontrolaZpochybnenehoMnozstvi":
                        _mnCmdKontrolaZpochybneniMnozstvi_Click(null, null);
                        break;

                    case "FazovaniRozpoctu":
                        _mnCmdFazovaniOPD_Click(null, null);
                        break;
                    case "RefDok":
                        referencovaneDokumenty();
                        break;
                    case "PrevzetiOdpadu":
                        PrevzetiOdpadu();
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the dialog modally for the current variant, then refreshes the tree once it
        /// closes, whatever the dialog result.
        /// </summary>
        private void PrevzetiOdpadu()
        {
            AspeClient.Rozpocet.Akce.frmPrevzetiOdpadu xfrm = new Akce.frmPrevzetiOdpadu(AktualniV.Varianta.IVar);
            xfrm.ShowDialog();

            RefresniStrom();
        }

        /// <summary>
        /// Opens the DMS referenced-documents window for the selected node. Licensed() gates the
        /// whole action, and PrihlaseniLicenceModulu is then checked again in each node-type case
        /// before the window opens. The node type selects the string key passed to
        /// ReferencovaneDokumenty, together with the node's Kod and a display name.
        /// </summary>
        private void referencovaneDokumenty()
        {
            if (!AspeClient.modulDMS.wpfModulDMSControl.Licensed())
            {
                System.Windows.Forms.MessageBox.Show("Nemáte licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            // With no selection or a null Tag the method ends silently, and a Tag that is not a
            // Uzel is ignored by the check below.
            if (base.SelectedNode == null || base.SelectedNode.Tag == null)
            {
                return;
            }
            if (base.SelectedNode.Tag is Uzel)
            {
                Uzel selectUzel = base.SelectedNode.Tag as Uzel;
                AspeSdilene.Enums.TYP_UZLU typUzlu = selectUzel.TypUzlu;
                int typID = selectUzel.Kod;
                string nazev = base.SelectedNode.Text;

                switch (typUzlu)
                {
                    // r_koss nodes, and any type not listed, open nothing and show no message.
                    case AspeSdilene.Enums.TYP_UZLU.r_koss:
                        break;

                    case AspeSdilene.Enums.TYP_UZLU.t_zakazky:
                        // For t_zakazky the display name comes from the variant through
                        // VratZnackaNazevAktStavby, replacing the node text taken above.
                        nazev = AktualniV.Varianta.IVar.VratZnackaNazevAktStavby();

                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu())
                        {
                            var referencedForm = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_zakazky_var", typID, true, nazev);
                            referencedForm.showWindow();
                        }
                        else System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;

                    case AspeSdilene.Enums.TYP_UZLU.ks_etapy:
                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu())
                        {
                            var referencedForm = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_etapy_var", typID, true, nazev);
                            referencedForm.showWindow();
                        }
                        else System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;

                    case AspeSdilene.Enums.TYP_UZLU.stavby:
                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu())
                        {
                            var referencedForm = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_stav_dily", typID, true, nazev);
                            referencedForm.showWindow();
                        }
                        else System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;

                    case AspeSdilene.Enums.TYP_UZLU.polozky:
                        if (AspeClient.modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu())
                        {
                            var referencedForm = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_polozky", typID, true, nazev);
                            referencedForm.showWindow();
                        }
                        else System.Windows.Forms.MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Completion callback for the limitky recalculation: setting th_end lets
        /// DoSomeWorkProLimitky leave its polling loop on its next pass.
        /// </summary>
        private void PrepocetLimitkyHotovo(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Progress-worker body that does no computation itself: it shows a fixed message and polls
        /// until the user aborts or th_end becomes true. status is expected to be an
        /// IProgressCallback, and callback.End runs in the finally block whenever one was given.
        /// </summary>
        private void DoSomeWorkProLimitky(object status)
        {
            AspeClient.SdileneCtrls.Progress.IProgressCallback callback = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
            try
            {
                callback.Begin();

                // The text is set again on each pass. With a 500 ms sleep, a job that finishes
                // after 3 s is noticed within about half a second, after roughly six or seven
                // passes.
                while (true)
                {
                    callback.SetText(StringResource.GetString("strLimitkyPrepocetPoZmene"));

                    if (callback.IsAborting) return;
                    if (th_end)
                        return;

                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception)
            {
                // Any exception ends the loop without a message; End still runs in the finally
                // block.
                return;
            }
            finally
            {
                if (callback != null)
                    callback.End();
            }
        }

        /// <summary>
        /// Builds the URL of the LWC schedule page from the urllwc value in g_param, the company id
        /// and the variant's KodVety. Process.Start then hands it to the system's default handler.
        /// </summary>
        public void GotoLwcHarmonogram()
        {
            string xUrl = Convert.ToString(AspeClient.modulAspe.GlobalObj.modulAspeI.VratHodnotu("urllwc", "g_param"));
            // Ensures one slash before the fragment: a base ending in "lwc" becomes "lwc/", while
            // a base that already ends in "/" is kept as it is.
            if (!xUrl.EndsWith("/"))
                xUrl += "/";

            // The route is a hash fragment. For example, with company id 5 and variant code 120
            // the tail reads #/modulHarmonogram?fa=5&tu=Harmonogram&var=120&detail=False.
            string xUrlIndex = xUrl + string.Format("#/modulHarmonogram?fa={0}&tu=Harmonogram&var={1}&detail=False", AspeClient.Tools.SdileneObjekty.ModulASPESpravce.idFirmy, ((AspeServer.Interface.IRstrom)AktualniV.Varianta.IVar).KodVety);

            System.Diagnostics.Process.Start(xUrlIndex);
        }
    }
}
