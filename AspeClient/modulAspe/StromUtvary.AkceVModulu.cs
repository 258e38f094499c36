/*
 * Handles the actions started from the tree of units, orders and variants and from its right-hand
 * pane. The actions include moving an order between phases through dialogs and server calls,
 * opening referenced DMS documents, and backing up the control database. They also cover
 * imported-XLS recalculation, exports and data checks, creating new tree elements by node type,
 * reporting visible nodes to the grid, and tree navigation. Both background jobs share the fields
 * th_end, hlaska_progressu, error and cesta_soubor. A worker thread does the work and sets th_end
 * through its completion callback. Meanwhile a thread-pool loop keeps a modal progress window
 * alive until th_end turns true or the user aborts.
 */
using System;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

using AspeClient.modulAspe.Akce;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;

using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using System.Configuration;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulAspe
{
    public partial class StromUtvary : AspeBaseControl, modulAspe.Komponenty.IntefaceProAktualizaciPoSkonceniSkrolu
    {
        //Obsluha pohybu po Tree View a současně i jeho Pravě strany

        public event AktualizujGridCallBack OnAktualizujGridAspe;

        public event TypZobrazeniChanged OnTypZobrazeniChanged;

        #region NastavPrvek

        //Měnění fáze stavby
        private void ZmenaFazeZakazky(IZakazka zak, frmZmenaTypuStavby frmZm, IPrvek ipr, TreeNode uzel)
        {
            //Projekce vybraná tak i pro zakázu
            IVarianta varAct = zak.VratAktualniVariantu();

            //Prechod z Nabídky na Projekci
            if (frmZm.Typ_Stav == 1 && zak.TypStav == Zakazky_typ_stav.Nabidka)
            {
                //je-li zaskrtnut checkbox VELNEVIO, musi se zjistit termin skutecneho poradi staveb v ramci nove projekce
                DataSet gParams = ModulASPESpravce.VratGParam();
                // The "velnevio" flag is read from the first row of the first table of the global
                // parameters; a DBNull value counts as off, so the deadline prompt is skipped.
                if (gParams.Tables[0].Rows[0]["velnevio"] != DBNull.Value && (bool)gParams.Tables[0].Rows[0]["velnevio"])
                {
                    // The first row of this dataset supplies the current real start and end dates
                    // and the "kod" used later to save the edited dates.
                    DataSet velnevioPodklady = varAct.VratVELNEVIOSkTermin();
                    // A null result, a dataset with no tables or an empty first table skips the
                    // deadline prompt, and the phase change continues normally.
                    if (velnevioPodklady != null && velnevioPodklady.Tables.Count != 0 && velnevioPodklady.Tables[0].Rows.Count != 0)
                    {
                        //pokud a pouze pokud se vsude zadal "cerny puntik" nasledujici kod se skipne
                        if (!(velnevioPodklady.Tables[0].Rows[0]["termin_sk_real_od"] is DateTime))
                        {
                            // The dialog opens with the stored start and end values, which may be
                            // DBNull. The third argument is true here and false in the phase-2
                            // branch further down.
                            modulAspe.Akce.frmZmenaStavbySkTermin frm = new AspeClient.modulAspe.Akce.frmZmenaStavbySkTermin(velnevioPodklady.Tables[0].Rows[0]["termin_sk_real_od"],
                                                                                                       velnevioPodklady.Tables[0].Rows[0]["termin_sk_real_do"],
                                                                                                       true);
                            DialogResult vysl = frm.ShowDialog();
                            // Cancelling the dialog returns from the whole method, so the order
                            // stays in the offer phase and nothing else is changed.
                            if (vysl == DialogResult.OK)
                            {
                                // The edited dates are saved against the row's "kod" before the
                                // SPP check below, so they are kept even if that check later
                                // blocks the transition.
                                varAct.AktualizujVELNEVIOSkTermin((int)velnevioPodklady.Tables[0].Rows[0]["kod"], frm.Vrat_termin_sk_real_od, frm.Vrat_termin_sk_real_do);
                            }
                            else
                                return;
                        }
                    }
                }

                //Zakaz prechodu na typ staby Projekce, pokud uzel nemá hgm přiřazenu SPP pro varianty v přípravě
                if (ModulASPESpravce.TELDAREL)
                {
                    // The SPP check runs only when the selected tree element is a variant; for any
                    // other node type under TELDAREL nothing is set and the method falls through to its
                    // end without changing the phase.
                    if (ipr.TypPrvku == TYP_UZLU.Varianta)
                    {
                        // "typ_hgm" equal to 1 selects the HGM-specific SPP assignment check; any
                        // other value uses the plain SPP check.
                        if (Convert.ToByte(((IVarianta)ipr).VratVlastnost("typ_hgm")) == 1)
                        {
                            // Any row in the first table counts as an existing assignment. The
                            // variant is then set as executed with the revenue and cost variants
                            // chosen in the dialog, and the method ends.
                            if (((IVarianta)ipr).KontrolaPrirazeniSPPHGM().Tables[0].Rows.Count > 0)
                            {
                                this.NastavitVariantuJakoProvadenou(varAct, zak, frmZm.k_vynosova_var, frmZm.k_nakladova_var);
                                return;
                            }
                            else //Není přiřazen sml o HGM;
                            {
                                // With no assignment only an error is shown. The order keeps its
                                // offer phase, because the method then runs to its end without
                                // changing anything.
                                MessageBox.Show(StringResource.GetString("strSPPError"), StringResource.GetString("strError"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }
                        else
                        {
                            // Same rule as the HGM branch: at least one row returned means an SPP
                            // is assigned and the transition may proceed.
                            if (((IVarianta)ipr).KontrolaPrirazeniSPP().Tables[0].Rows.Count > 0)
                            {

                                this.NastavitVariantuJakoProvadenou(varAct, zak, frmZm.k_vynosova_var, frmZm.k_nakladova_var);
                                return;
                            }
                            else//Není přiřazen sml o SPP;
                            {
                                MessageBox.Show(StringResource.GetString("strSPPError"), StringResource.GetString("strError"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }



                        }

                    }
                }
                else
                {
                    //kontrola byla zameznena
                    this.NastavitVariantuJakoProvadenou(varAct, zak, frmZm.k_vynosova_var, frmZm.k_nakladova_var);
                    // Without TELDAREL the SPP check is skipped entirely and the variant is set as
                    // executed straight away.
                    return;
                }


            }

            //Prechod z Projekce na Nabídku
            else if (frmZm.Typ_Stav == 0 && zak.TypStav == Zakazky_typ_stav.Projekce)
            {
                // Returning from design to offer is handed over entirely to ZRealizovaneNabidku,
                // together with the active list chosen in the change dialog.
                ZRealizovaneNabidku(zak, frmZm.AktivSeznam);

                return;

            }

            //Prechod z Nabídky do rozpracovanosti
            else if (frmZm.Typ_Stav == 6 && zak.TypStav == Zakazky_typ_stav.Nabidka)
            {

                // Only the variant's "typ_stav" is switched to in-progress; the order itself is
                // not moved through NastavFaziStavby. The tree is refreshed only when the call
                // returns 0.
                if (varAct.ZmenVlastnost("typ_stav", (byte)Zakazky_VAR_typ_stav.Rozpracovana) == 0)
                {
                    refreshStrom();
                }

            }

            //Prechod z rozpracovanosti na Nabídku
            else if (zak.VratAktualniVariantu().TypStav == Zakazky_VAR_typ_stav.Rozpracovana
                && frmZm.Typ_Stav == 0)
            {

                // The variant state is written first. Only when that call returns 0 is the order
                // phase set back to offer, with the early-start flag fixed at false.
                if (varAct.ZmenVlastnost("typ_stav", (byte)Zakazky_VAR_typ_stav.Nabidka) == 0)
                {
                    NastavFaziStavby(Zakazky_typ_stav.Nabidka, false, zak);

                    return;
                }
            }
            else
            {
                // Phase 2 needs both deadline dates; the dialog opens when either of them is not
                // a DateTime yet, which is a stricter condition than the one used for design.
                if (frmZm.Typ_Stav == 2) //VELNEVIO -- administrativa
                {
                    DataSet gParams = ModulASPESpravce.VratGParam();
                    if (gParams.Tables[0].Rows[0]["velnevio"] != DBNull.Value && (bool)gParams.Tables[0].Rows[0]["velnevio"])
                    {
                        // The current variant is fetched again before its deadline data are read
                        // for the administrative phase.
                        varAct = zak.VratAktualniVariantu();

                        DataSet velnevioPodklady = varAct.VratVELNEVIOSkTermin();
                        if (velnevioPodklady != null && velnevioPodklady.Tables.Count != 0 && velnevioPodklady.Tables[0].Rows.Count != 0)
                        {
                            if (!(velnevioPodklady.Tables[0].Rows[0]["termin_sk_real_od"] is DateTime && velnevioPodklady.Tables[0].Rows[0]["termin_sk_real_do"] is DateTime))
                            {
                                modulAspe.Akce.frmZmenaStavbySkTermin frm = new AspeClient.modulAspe.Akce.frmZmenaStavbySkTermin(velnevioPodklady.Tables[0].Rows[0]["termin_sk_real_od"],
                                                                                                       velnevioPodklady.Tables[0].Rows[0]["termin_sk_real_do"],
                                                                                                       false);
                                DialogResult vysl = frm.ShowDialog();
                                // Cancelling leaves the method before NastavFaziStavby, so the
                                // administrative phase is not set without confirmed dates.
                                if (vysl == DialogResult.OK)
                                    varAct.AktualizujVELNEVIOSkTermin((int)velnevioPodklady.Tables[0].Rows[0]["kod"], frm.Vrat_termin_sk_real_od, frm.Vrat_termin_sk_real_do);
                                else
                                    return;
                            }
                        }
                    }
                }
                // Every other combination is passed on directly as the target phase, including the
                // TELDAREL early-start flag taken from the dialog.
                NastavFaziStavby((Zakazky_typ_stav)frmZm.Typ_Stav, frmZm.TELDAREL_Vpredcasom, zak);
            }
        }
        #endregion

        #region Akce nad prvky stromu
        /// <summary>
        /// Opens the DMS window listing documents referenced by the selected node. It uses the
        /// "r_zakazky_var" table name, the node's kod and the node text as the caption.
        /// </summary>
        private void referencovaneDokumenty()
        {
            // Two licence gates apply. Licensed() must hold before anything happens, and
            // PrihlaseniLicenceModulu() must then succeed before the window opens; each failure
            // shows its own warning.
            if (!modulDMS.wpfModulDMSControl.Licensed())
            {
                MessageBox.Show("Nemáte licenci pro přístup do modulu DMS", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Nothing happens when no node is selected or its Tag is not NODEDATA.
            if (this.treeUtvary.SelectedNode != null
                && this.treeUtvary.SelectedNode.Tag != null && this.treeUtvary.SelectedNode.Tag is NODEDATA)
            {
                if (modulDMS.wpfModulDMSControl.PrihlaseniLicenceModulu())
                {
                    new AspeClient.modulDMS.Akce.ReferencovaneDokumenty("r_zakazky_var", ((NODEDATA)this.treeUtvary.SelectedNode.Tag).kod, true, this.treeUtvary.SelectedNode.Text).showWindow();
                }
                else
                {
                    MessageBox.Show("Nemáte dostupnou licenci pro přístup do modulu DMS", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        #endregion

        #region Akce v modulu
        /// <summary>
        /// Zapne přepínač zaškrtávací pole zda se budou aktualizovat data termínů skutečnosti v srovnávací CR
        /// </summary>
        /// <param name="uzel">označený uzel v hlavním stromě modula ASPE</param>
        #region ZapniVELNEVIOZarazStaveb

        private void ZapniVELNEVIOZarazStaveb(TreeNode uzel)
        {
            // Opens the modal dialog for the VELNEVIO ordering setting; the result of ShowDialog
            // is not examined here.
            AspeClient.modulAspe.Komponenty.VELNEVIOZarazIsprofin frm = new AspeClient.modulAspe.Komponenty.VELNEVIOZarazIsprofin();
            frm.ShowDialog();
        }
        #endregion

        /// <summary>
        /// provede a zaloguje zálohu kontrolní databáze pro logování VELNEVIO termínů skutečnosti pro srovnávací řádovou časovku
        /// </summary>
        private void ProvedZalohuDBSFDI()
        {
            // th_end is cleared before the worker starts, so the progress loop does not see a
            // finished flag left over from an earlier run and close at once.
            th_end = false;
            hlaska_progressu = "Probíhá zálohování kontrolní databáze ..";
            // The "ASPE" call-context value is captured on the UI thread and handed to the worker.
            // ProvedZalohu puts it back on the worker's own call context before doing the backup.
            ObecnyThread th = new ObecnyThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
            th.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedZalohu);
            th.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(ZalohaHotovo);
            // The worker thread runs ProvedZalohu through Starter, and ZalohaHotovo then sets
            // th_end, which ends the progress loop.
            Thread worker = new Thread(th.Starter);
            worker.Start();
            ProgressWindow p = new ProgressWindow();
            p.InfiniteMode = true;
            // The progress loop runs on a pool thread with the window as its state. ShowDialog
            // blocks the UI thread until that loop ends the progress.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkZaloha), p);
            p.ShowDialog();

            // The outcome is judged only after the progress window closes. An exception in the
            // worker, or a missing "kontrolni_db" value that leaves the path empty, both end in
            // the failure message.
            if (error || cesta_soubor == "")
            {
                MessageBox.Show("Záloha firmy se nezdařila.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // On success the path of the created backup file is shown to the user in the MsgBackup
            // dialog.
            AspeClient.Spravce.MsgBackup frm = new AspeClient.Spravce.MsgBackup(cesta_soubor);
            frm.ShowDialog();
        }

        /// <summary>
        /// Runs on the worker thread. CallContext data belong to the calling thread, so the
        /// captured "ASPE" context must be set again here before server calls are made.
        /// </summary>
        private void ProvedZalohu(object context, object status)
        {
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            ProvedZalohuVELNEVIO();
        }

        private void ZalohaHotovo(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Refreshes the progress text every 250 ms and leaves when the user aborts or the worker
        /// has set th_end. Any exception also ends the loop quietly, and pCB.End() runs on every
        /// exit path.
        /// </summary>
        private void DoSomeWorkZaloha(object status)
        {
            IProgressCallback pCB = status as IProgressCallback;
            try
            {
                pCB.Begin();
                while (true)
                {
                    pCB.SetText(hlaska_progressu);
                    if (pCB.IsAborting)
                        return;
                    if (th_end)
                        return;
                    System.Threading.Thread.Sleep(250);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (pCB != null)
                    pCB.End();
            }
        }

        private void ProvedZalohuVELNEVIO()
        {
            // The path is cleared first, so an empty value afterwards always means no backup file
            // was produced in this run.
            cesta_soubor = "";

            try
            {
                //ziskani parametru z GPARAM a v nem nalezeni id kontrolni databaze (kod), aby se mohla provest jeji zaloha
                DataSet dsGParam = ModulASPESpravce.VratGParam();
                // When "kontrolni_db" is DBNull no backup is attempted and error stays false, yet
                // the caller still reports failure because the path remains empty.
                if (dsGParam.Tables[0].Rows[0]["kontrolni_db"] != DBNull.Value)
                    cesta_soubor = (ModulASPESpravce as ISecurity).BackupFirm((int)dsGParam.Tables[0].Rows[0]["kontrolni_db"], true);
                error = false;
            }
            catch (Exception)
            {
                // Any exception from reading parameters or from BackupFirm is turned into the
                // error flag, which the UI thread reads after the progress window closes.
                error = true;
            }
        }

        /// <summary>
        /// Passes the rows marked in the grid and the check flag to the archive-copy dialog.
        /// Afterwards it refreshes the tree, resets the search to its initial state and clears
        /// refText.
        /// </summary>
        private void formProKopieStavebDoArchivu(bool ke_kontrole)
        {
            AspeClient.modulAspe.Komponenty.frmKopieStavebDoArchivu frmKopStavbyArchiv = new AspeClient.modulAspe.Komponenty.frmKopieStavebDoArchivu(GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene(), ke_kontrole);
            frmKopStavbyArchiv.ShowDialog();
            GlobalObj.hlavniAspeControl.RefreshStromuAspe();
            GlobalObj.hlavniAspeControl.Hled.doPuvodnihoStavu();
            GlobalObj.hlavniAspeControl.refText = "";
        }

        private void formProFiltrStaveb()
        {
            AspeClient.modulAspe.Komponenty.frmFiltrStaveb frmFiltrStav = new AspeClient.modulAspe.Komponenty.frmFiltrStaveb();
            frmFiltrStav.ShowDialog();
        }

        private void formProIBRSKP()
        {
            AspeClient.modulAspe.Komponenty.frmIBRSKP frmIbrsKp = new AspeClient.modulAspe.Komponenty.frmIBRSKP();
            frmIbrsKp.ShowDialog();
            // The tree is reloaded only when the dialog reports that the coefficient price
            // recalculation was carried out.
            if (frmIbrsKp.ProvedenPrepocetCenKoef)
                GlobalObj.hlavniAspeControl.RefreshStromuAspe();
        }

        /// <summary>
        /// Each export method creates a fresh ExportExcel object and calls exactly one of its
        /// export routines; no state is kept between exports.
        /// </summary>
        private void exportExcelDlouhodobyPlan()
        {
            modulAspe.Akce.ExportyExcel.ExportExcel frmEL = new AspeClient.modulAspe.Akce.ExportyExcel.ExportExcel();
            frmEL.ExportExcelDlouhodobyPlan();
        }

        private void exportExcelVecnyInvesticnyPlan()
        {
            modulAspe.Akce.ExportyExcel.ExportExcel frmEL = new AspeClient.modulAspe.Akce.ExportyExcel.ExportExcel();
            frmEL.ExportExcelVecnyInvesticnyPlan();
        }

        private void exportExcelFakturacniPlneniPlanu()
        {
            modulAspe.Akce.ExportyExcel.ExportExcel frmEL = new AspeClient.modulAspe.Akce.ExportyExcel.ExportExcel();
            frmEL.ExportExcelFakturacniPlneniINVPlanu();
        }

        private void exportExcelFinancniPlan()
        {
            modulAspe.Akce.ExportyExcel.ExportExcel frmEL = new AspeClient.modulAspe.Akce.ExportyExcel.ExportExcel();
            frmEL.ExportExcelFinancniPlan();
        }

        private void exportExcelPrehledStaveb()
        {
            modulAspe.Akce.ExportyExcel.ExportExcel frmEL = new AspeClient.modulAspe.Akce.ExportyExcel.ExportExcel();
            frmEL.ExportExcelPrehledStaveb();
        }

        //Kontrola KV 
        private void kontrolaKV()
        {
            string strKonstanty = string.Empty;

            // The KV check is run on the server, and its result is shown in a log window titled
            // with the "strKontrolaKV" resource.
            frmLog frmLOG = new frmLog(GlobalObj.modulAspeI.KontrolaKV(), StringResource.GetString("strKontrolaKV"));

            frmLOG.ShowDialog();
        }

        //Kontrola typů zatřídění
        private void kontrolaTypuZatrideni()
        {
            // The dialog is opened only when at least one missing classification type comes back;
            // otherwise a confirmation message is shown.
            DataSet dsChybejici = GlobalObj.modulAspeI.VratChybejiciTypyZatrideni();
            if (dsChybejici != null && dsChybejici.Tables.Count > 0 && dsChybejici.Tables[0].Rows.Count > 0)
            {
                // The extra "k_kategorie" column gives the dialog a place to store the chosen root
                // category for each missing type in the same rows.
                dsChybejici.Tables[0].Columns.Add(new DataColumn("k_kategorie", typeof(int)));

                //získám seznam kategorií 1. úrovně
                DataSet dsKateg = GlobalObj.modulAspeI.VratRootKategorii();
                // Maps each root category's kod to a display text, for example znacka "A " and
                // nazev "Roads" become "A - Roads", with DBNull treated as empty. Hashtable.Add
                // throws on a repeated kod.
                Hashtable hKategorie = new Hashtable();
                foreach (DataRow drKateg in dsKateg.Tables[0].Rows)
                {
                    string znacka = drKateg["znacka"] == DBNull.Value ? string.Empty : drKateg["znacka"].ToString().Trim();
                    string nazev = drKateg["nazev"] == DBNull.Value ? string.Empty : drKateg["nazev"].ToString().Trim();
                    hKategorie.Add(drKateg["kod"], znacka + " - " + nazev);
                }

                //dotaz, kam doplnit ...
                AspeClient.modulAspe.Akce.frmDoplneniTypuZatrideni frm = new AspeClient.modulAspe.Akce.frmDoplneniTypuZatrideni();
                frm.Init(dsChybejici, hKategorie);
                // Only an OK result writes the dataset, now edited by the dialog, back to the
                // database; any other result discards the edits.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //potvrzeno uživatelem ...
                    //uložím změny do DB
                    GlobalObj.modulAspeI.ZapisChybejiciTypyZatrideni(dsChybejici);
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strTypyZatrideniOK"));
            }
        }

        private void kontrolaDuplZaznPartneri()
        {

            // The warning has only an OK button. The merge dialog for duplicate partners opens
            // once the user acknowledges it.
            if (MessageBox.Show(StringResource.GetString("strKontrolaDuplUpozorneni"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning)
                == DialogResult.OK)
            {

                AspeClient.modulAspe.Akce.frmSlouceniPartneri frm = new AspeClient.modulAspe.Akce.frmSlouceniPartneri();
                frm.Init();

                frm.ShowDialog();
            }

        }

        private void kontrolaDuplZaznMJ()
        {

            if (MessageBox.Show(StringResource.GetString("strKontrolaDuplUpozorneni"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Warning)
                == DialogResult.OK)
            {

                // Same sequence as for partners, here for merging duplicate units of measure.
                AspeClient.modulAspe.Akce.frmSlouceniMJ frm = new AspeClient.modulAspe.Akce.frmSlouceniMJ();
                frm.Init();

                frm.ShowDialog();


            }

        }
        #endregion

        #region Vytvoreni
        /// <summary>
        /// Vytvori nvy prvek podle kodu typu
        /// </summary>
        public void ZalozitNovyDleTypu(ParamZalozit pZalozit)
        {
            // Nothing is created without a selection. The Tag is cast straight to NODEDATA, so
            // every selectable node must carry one.
            TreeNode selNode = this.treeUtvary.SelectedNode;
            if (selNode == null)
                return;

            TreeNode parentUzel = selNode.Parent;

            //načtu si údaje o vybraném uzlu

            NODEDATA data = (NODEDATA)selNode.Tag;
            TYP_UZLU typ = data.TypDatUzlu;

            switch (typ)
            {
                //případ, že mám aktuální zakázkovou variantu
                case TYP_UZLU.Varianta:
                    // On a variant node only the same-type request does anything: a new variant in
                    // the parent order, with the requested price type.
                    if (pZalozit.enumZalozit == EnumZalozit.StejnyTyp)
                    {
                        //založit novou variantu do téže zakázky
                        if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_new", ConfigurationSettings.AppSettings["rezim"]))
                        {
                            ZalozitVariantuPodUzel(parentUzel, pZalozit.typ_ceny);
                        }
                    }
                    break;

                //případ, že mám aktuální zakázku
                case TYP_UZLU.Zakazka:
                    // On an order node, same-type creates a sibling order under the parent. Any
                    // other request creates a variant inside the selected order.
                    if (pZalozit.enumZalozit == EnumZalozit.StejnyTyp)
                    {
                        //založit sourozeneckou zakázku
                        if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
                        {
                            ZalozitZakazkuPodUzel(parentUzel, pZalozit.typ_ceny);
                        }
                    }
                    else
                    {
                        //indukované založení varianty do vybrané zakázky
                        if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_new", ConfigurationSettings.AppSettings["rezim"]))
                        {
                            ZalozitVariantuPodUzel(selNode, pZalozit.typ_ceny);
                        }
                    }
                    break;

                // případ, že mám aktuální výrobní útvar
                case TYP_UZLU.HlavickaUtvaru:

                    // The selection moves to the parent before the role check, so it changes even
                    // when the user lacks the right to create a unit.
                    if (pZalozit.enumZalozit == EnumZalozit.StejnyTyp)
                    {
                        //založit nový výrobní útvar
                        this.treeUtvary.SelectedNode = parentUzel;
                        if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("CIS_UTVARY_new", ConfigurationSettings.AppSettings["rezim"]))
                        {
                            ZalozitUtvarPodUzel(parentUzel);
                        }
                    }
                    else
                    {
                        // The level of the last entry in the type array is taken as the deepest
                        // unit level. For example, with levels 1, 2 and 3, a selected unit at
                        // level 3 gets a new order, and one at level 2 gets a subordinate unit.
                        AspeServer.Interface.ITypUtvaru[] PolTypy = null;
                        PolTypy = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();

                        int iUroven = (GlobalObj.modulAspeI.OtevriUtvar(data.kod).VratUroven());

                        int iLastUroven = PolTypy[PolTypy.GetUpperBound(0)].iUroven;

                        if (iUroven == iLastUroven)
                        {
                            //poslední uroven => indukce nižšího TYP_UZLU
                            //založit zakázku
                            if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
                            {
                                ZalozitZakazkuPodUzel(selNode, pZalozit.typ_ceny);
                            }
                        }
                        //neposlední uroven => založit nižší útvar
                        else
                        {
                            if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("CIS_UTVARY_new", ConfigurationSettings.AppSettings["rezim"]))
                            {
                                ZalozitUtvarPodUzel(selNode);
                            }
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Vytvori nvy prvek podle typu aktuálního
        /// </summary>
        public void ZalozitNovyStejnehoTypu()
        {
            // Unlike ZalozitNovyDleTypu, this returns for a root node without a parent. It also
            // takes the price type from the selected node's data rather than from a parameter.
            TreeNode selNode = this.treeUtvary.SelectedNode;
            if (selNode == null)
                return;
            TreeNode parentUzel = selNode.Parent;
            if (parentUzel == null)
                return;

            NODEDATA data = (NODEDATA)selNode.Tag;
            switch (data.TypDatUzlu)
            {
                case TYP_UZLU.Varianta:
                    //zalozit vedlejší variantu
                    if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_new", ConfigurationSettings.AppSettings["rezim"]))
                    {
                        ZalozitVariantuPodUzel(parentUzel, data.typCenyVar);
                    }
                    break;
                case TYP_UZLU.Zakazka:
                    //zalozit vedlejší rádek
                    if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
                    {
                        ZalozitZakazkuPodUzel(parentUzel, data.typCenyVar);
                    }
                    break;
                case TYP_UZLU.HlavickaUtvaru:
                    //zalozit hlavičku vedlejšího útvaru
                    this.treeUtvary.SelectedNode = parentUzel;
                    if (((ISecurity)ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("CIS_UTVARY_new", ConfigurationSettings.AppSettings["rezim"]))
                    {
                        ZalozitUtvarPodUzel(parentUzel);
                    }
                    break;
            }

        }
        #endregion

        /// <summary>
        /// When true, AktualizujGrid runs even if the grid tab is not active on the right.
        /// </summary>
        public bool AkceXGrid { get; set; }
        #region Viditelna cast stromu
        /// <summary>
        /// Naplnuje pole viditelnym klicum a typu uzlu
        /// </summary>        
        public void AktualizujGrid()
        {
            // aktualizuje se pouze, pokud je ve značce ASPE vybrán strom
            if (GlobalObj._AktivniZalozkaVpravo != EnumZalozkyVpravo.AspeGrid && !AkceXGrid)
                return;

            Cursor oldCurs = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            TreeNode node;
            int Hojnost;
            ArrayList aVisibleNode = new ArrayList();
            // Visible nodes are found by probing the tree at x = 0 every ItemHeight pixels. For
            // example, with Height 200 and ItemHeight 20, y runs over 0, 20 … 180, giving at most
            // 10 nodes, and the first empty probe stops the scan.
            for (Hojnost = 0; Hojnost < this.treeUtvary.Height; Hojnost += this.treeUtvary.ItemHeight)
            {
                node = this.treeUtvary.GetNodeAt(0, Hojnost);
                if (node == null)
                    break;
                TreeViewVisibleNodes tvn;
                tvn = new TreeViewVisibleNodes();
                // Only the node type and kod are passed to the grid, in top-to-bottom order; the
                // handler receives them through the OnAktualizujGridAspe event.
                NODEDATA data = (NODEDATA)node.Tag;
                tvn.typ_uzlu = data.TypDatUzlu;
                tvn.kod_vety = data.kod;
                aVisibleNode.Add(tvn);
            }
            //Call Delegate
            if (OnAktualizujGridAspe != null)
                OnAktualizujGridAspe(this, aVisibleNode);
            Cursor.Current = oldCurs;
        }

        #endregion

        private void treeUtvary_SizeChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Worker-thread entry for the imported-XLS recalculation. It follows the same pattern as
        /// ProvedZalohu, restoring the "ASPE" call context before the work.
        /// </summary>
        private void PrepocetImportovanehoXLS(object context, object status)
        {
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            PrepocetXLS();
        }

        /// <summary>
        /// Selects the newly created order in the tree and runs the recalculate-save-refresh
        /// action. It then runs order maintenance on the variant looked up with the same newKodXLS.
        /// </summary>
        private void PrepocetXLS()
        {
            //vyber nove zalozene
            NajdiAVyber(TYP_UZLU.Zakazka, newKodXLS);
            GlobalObj.hlavniAspeControl.udajeZakazka.AkcePrepocetSaveRefresh();


            //Udrzba poradi
            ModulASPESpravce.VratVariantu(newKodXLS).UdrzbaPoradi(true);
        }

        /// <summary>
        /// Same progress loop as DoSomeWorkZaloha but with a 500 ms interval; it ends when
        /// PrepocetXLSHotovo sets th_end.
        /// </summary>
        private void DoSomeWorkProXLS(object status)
        {
            IProgressCallback pCB = status as IProgressCallback;

            try
            {
                pCB.Begin();
                while (true)
                {
                    pCB.SetText(hlaska_progressu);
                    if (pCB.IsAborting)
                        return;
                    if (th_end)
                        return;
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (pCB != null)
                    pCB.End();
            }
        }

        private void PrepocetXLSHotovo(object status)
        {
            th_end = true;
        }


        /// <summary>
        /// Vrátí aktuální prvek ve stromě – buď variantu zakázky, nebo útvar, nebo null
        /// </summary>
        /// <returns>Prvek</returns>
        public AspeServer.Interface.IPrvek AktualniPrvekStromu()
        {
            // For order and variant nodes the variant already loaded in the order pane is
            // returned, unless it is fictive. For a unit node the unit is opened by its kod, and
            // any other node type gives null.
            IPrvek ipr = null;

            TreeNode myNode = this.treeUtvary.SelectedNode;
            if (myNode != null)
            {
                NODEDATA data = (NODEDATA)myNode.Tag;
                switch (data.TypDatUzlu)
                {
                    case TYP_UZLU.Varianta:
                    case TYP_UZLU.Zakazka:
                        //Zakázka, nebo zakázková varianta
                        if (GlobalObj.hlavniAspeControl.udajeZakazka != null
                            && !GlobalObj.hlavniAspeControl.udajeZakazka._boolJeFiktivniVar)
                        {
                            ipr = GlobalObj.hlavniAspeControl.udajeZakazka._var;
                        }
                        break;
                    case TYP_UZLU.HlavickaUtvaru:
                        //Výrobní útvar
                        if (GlobalObj.hlavniAspeControl.udajeUtvar != null
                            && !GlobalObj.hlavniAspeControl.udajeUtvar._boolJeFiktivni)
                        {
                            ipr = GlobalObj.modulAspeI.OtevriUtvar(data.kod);
                        }
                        break;

                }
            }
            return ipr;
        }

        //Posun po uzlech
        public void PohybPoStromu(AspeClient.Tools.ToolBarButton tbb)
        {
            // Dalsi and Predchozi step through visible nodes. The "level" buttons jump to the
            // first or last sibling of the current node, and a node without a parent stays
            // selected.
            this.treeUtvary.Focus();
            TreeNode currentNode = this.treeUtvary.SelectedNode;
            switch (tbb)
            {
                case AspeClient.Tools.ToolBarButton.Dalsi:
                    if (currentNode.NextVisibleNode != null)
                        this.treeUtvary.SelectedNode = currentNode.NextVisibleNode;

                    break;

                case AspeClient.Tools.ToolBarButton.Predchozi:
                    if (currentNode.PrevVisibleNode != null)
                        this.treeUtvary.SelectedNode = currentNode.PrevVisibleNode;
                    break;
                case AspeClient.Tools.ToolBarButton.Uroven_Vyse:
                    if (currentNode.Parent != null)
                        this.treeUtvary.SelectedNode = currentNode.Parent.FirstNode;
                    break;
                case AspeClient.Tools.ToolBarButton.Uroven_Hlouběji:
                    if (currentNode.Parent != null)
                        this.treeUtvary.SelectedNode = currentNode.Parent.LastNode;
                    break;
            }
        }

        /// <summary>
        /// Zjistí stav stavby podle kódu varianty
        /// </summary>
        /// <param name="kodVari">kód varianty</param>
        /// <returns>stav stavby</returns>
        private Zakazky_typ_stav vratStavStavby(int kodVari)
        {
            // Two lookups resolve the state: variant kod to "k_zakazka" in r_zakazky_var, then
            // that order's "typ_stav" in r_zakazky. If either value is not of the expected type,
            // offer is returned.
            Zakazky_typ_stav typSS = Zakazky_typ_stav.Nabidka;
            object oPom = GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", String.Format("kod = {0}", kodVari));
            if (oPom is int)
            {
                oPom = GlobalObj.modulAspeI.VratHodnotu("typ_stav", "r_zakazky", String.Format("kod = {0}", (int)oPom));
                if (oPom is byte)
                {
                    typSS = (Zakazky_typ_stav)((byte)oPom);
                }
            }
            return typSS;
        }

        public int VratIndexIkonyPodleStavuVarianty(TYP_UZLU typ, Zakazky_VAR_typ_stav typ_stavby, Typ_Varianty typ_varianty,
            Zakazky_typ_stav typ_stavby_zak)
        {
            // Default icon 4. For order nodes, allocated (2) and realized (3) take precedence over
            // the variant state. Otherwise offer and in-progress give 0 and design gives 1.
            int iIndexIkony = 4;

            if (typ == TYP_UZLU.Zakazka)
            {
                switch (typ_stavby_zak)
                {
                    case Zakazky_typ_stav.Alokovana:
                        iIndexIkony = 2;
                        break;
                    case Zakazky_typ_stav.Realizovana:
                        iIndexIkony = 3;
                        break;
                    default:
                        switch (typ_stavby)
                        {
                            case Zakazky_VAR_typ_stav.Nabidka:
                                iIndexIkony = 0;
                                break;
                            case Zakazky_VAR_typ_stav.Projekce:
                                iIndexIkony = 1;
                                break;
                            case Zakazky_VAR_typ_stav.Rozpracovana:
                                iIndexIkony = 0;
                                break;
                            default:
                                break;
                        }
                        break;
                }
            }
            else
            {
                switch (typ_stavby)
                {
                    case Zakazky_VAR_typ_stav.Nabidka:
                        iIndexIkony = 0;
                        break;
                    case Zakazky_VAR_typ_stav.Projekce:
                        iIndexIkony = 1;
                        break;
                    case Zakazky_VAR_typ_stav.Rozpracovana:
                        iIndexIkony = 0;
                        break;
                    default:
                        break;
                }
            }

            // A main variant always gets icon 5 and overrides every earlier choice, even for a
            // realized order.
            if (typ_varianty == Typ_Varianty.Hlavni)
                iIndexIkony = 5;

            return iIndexIkony;
        }

        public void AktualizujPoSkonceniSkrolu()
        {
            // Called after scrolling ends and runs only while the grid tab is active, so AkceXGrid
            // does not widen it.
            if (GlobalObj._AktivniZalozkaVpravo == EnumZalozkyVpravo.AspeGrid)
                AktualizujGrid();
        }

        /// <summary>
        /// Slouží pro archivaci a obnovu aktuálního a rozbaleného stromu zakázek apod
        /// </summary>
        public partial class StromKonfigurace
        {
            /// <summary>
            /// -1 in iLastAktKod and iLastAktKodVP, together with TYP_UZLU.Nedefinovano, means no
            /// selected node was recorded.
            /// </summary>
            public int iLastAktKod = -1;
            public int iLastAktKodVP = -1;
            public string kodyUtvary;
            public string kodyZakazky;
            public string kodyVarianty;
            public TYP_UZLU typAktUzlu;

            private bool boolBylaExpandZmena = false;
            /// <summary>
            /// The owning tree control, passed in through the constructor.
            /// </summary>
            private StromUtvary _fokju;

            public StromKonfigurace(StromUtvary fokju)
            {
                _fokju = fokju;
            }

            public void ZapisStrom(TreeView strom)
            {
                // Every call starts from a clean state. The code lists are reset to "," and the
                // selection fields to their "none" values before the tree is read.
                kodyUtvary = ",";
                kodyZakazky = ",";
                kodyVarianty = ",";
                iLastAktKod = -1;
                iLastAktKodVP = -1;
                typAktUzlu = TYP_UZLU.Nedefinovano;
                if (strom == null || strom.Nodes.Count == 0)
                    return;
                // Only the first root node and the nodes reached from it are recorded.
                TreeNode koren = strom.Nodes[0];
                ZapisUzly(koren);
                TreeNode akt = strom.SelectedNode;
                if(akt != null)
                {
                    NODEDATA data = (NODEDATA) akt.Tag;
                    if(data != null)
                    {
                        typAktUzlu = data.TypDatUzlu;
                        iLastAktKod = data.kod;
                        // For a variant whose parent is an order, iLastAktKodVP holds the order's
                        // kod; for example, variant 57 under order 12 stores 57 and 12. For any
                        // other node both fields hold the node's own kod.
                        if (akt.Parent != null && ((NODEDATA)akt.Parent.Tag).TypDatUzlu == TYP_UZLU.Zakazka)
                        {
                            iLastAktKodVP = ((NODEDATA)akt.Parent.Tag).kod;
                        }
                        else
                        {
                            iLastAktKodVP = iLastAktKod;
                        }
                    }
                }
            }
        }
    }
}
