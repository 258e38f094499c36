/*
 * Runs actions on job variants chosen in the tree. It copies a job into a control database or an
 * archive and lists any errors the server returns. Context-menu handlers read the NODEDATA stored
 * in the menu item's Tag and pass the node and an action code to ProvedAkci. Long operations start
 * a worker thread with the "ASPE" call-context value captured on the UI thread, queue a polling
 * method on the thread pool, and block in a modal progress window until that method calls End. The
 * worker and the poller share fields such as hotovo, th_end, thVar, tvoricNaklVariant and
 * dsNaklVar. After the window closes, the tree is reloaded and the affected variant is found again
 * by its code and selected.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using Crownwood.Magic.Menus;
using System.Diagnostics;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulAspe.Akce;
using AspeClient.modulAspe.Komponenty;
using Aldemex.Dms.Shared;

namespace AspeClient.modulAspe
{
	public partial class StromUtvary : AspeClient.Tools.AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Looks up k_zakazka for the variant row whose kod equals kodZakazky, then copies that job
        /// either to the control database (ke_kontrole) or to the archive. The server reports
        /// problems as tables in the returned DataSet. prevodDoArchivuOK is set to true only on the
        /// two success paths, and every exception goes to the shared error handler.
        /// </summary>
        private void PrevodSdoA()
        {
            try
            {
                // The result is unboxed with (int) below, so a null or a non-int value throws
                // there and lands in the outer catch.
                object kod = GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", string.Format("kod = {0}", kodZakazky));
                ImodulRozpocet iModulR = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
                DataSet ds = null;

                // Control-database path: error tables are looked up by name ("Chyby",
                // "ChybyZaznam", "ChybyKopie") rather than by position.
                if (ke_kontrole)
                {
                    ds = iModulR.KopirujDoKontrolniDB((int)kod, null, false);

                    // The post-copy update runs only when the copy returned none of the three
                    // error tables.
                    if (!ds.Tables.Contains("Chyby")
                        && !ds.Tables.Contains("ChybyZaznam")
                        && !ds.Tables.Contains("ChybyKopie"))
                    {
                        ImodulSpravce iModS = null;
                        // If logging into the control database fails, the message is shown and
                        // iModS stays null, so the update is skipped but the error report below
                        // still runs.
                        try
                        {
                            iModS = SdileneObjekty.AspeServer.VratAspeServerSpravceKeKontrole();
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejdeSePrihlasitDoKontrolniDB") + ex.Message);
                        }
                        if (iModS != null)
                        {
                            // The update uses the DataSet returned by the copy, and it runs before
                            // the server manager is ended.
                            iModulR.ProvedAktualizaciVKontrolniDBPoKopirovani(ds);
                            SdileneObjekty.AspeServer.UkonciAspeServerSpravceArchiv();
                            iModS = null;
                        }
                    }

                    AspeClient.MsgTextBox mtb = new AspeClient.MsgTextBox();
                    List<string> hlasky = new List<string>();
                    // Any one of the named error tables, even with no rows, sends the flow to the
                    // error dialog instead of the success message.
                    if (ds != null && ds.Tables.Count > 0
                        && (ds.Tables.Contains("Chyby")
                           || ds.Tables.Contains("ChybyKopie")
                           || ds.Tables.Contains("ChybyZaznam")))
                    {
                        // The DataTableCollection name indexer returns null for a missing table,
                        // so this check is enough without Contains.
                        if (ds.Tables["Chyby"] != null)
                        {
                            hlasky.Add(StringResource.GetString("strKopieDoArchChyba1"));
                            foreach (System.Data.DataRow dr in ds.Tables["Chyby"].Rows)
                            {
                                Int32 id;
                                // When err_id does not parse, TryParse leaves id at 0, so the row
                                // falls to the default case and its err_txt is shown. For example,
                                // "x" becomes 0.
                                Int32.TryParse(dr["err_id"].ToString(), out id);
                                switch (id)
                                {
                                    case 1:
                                        hlasky.Add(StringResource.GetString("strExistCisBezID"));
                                        break;
                                    case 2:
                                        hlasky.Add(StringResource.GetString("strExistCisBezZaznam"));
                                        break;
                                    default:
                                        // Free-text errors get a trailing newline, which separates
                                        // them in the dialog.
                                        hlasky.Add(dr["err_txt"].ToString() + Environment.NewLine);
                                        break;
                                }
                            }
                        }
                        if (ds.Tables.Contains("ChybyZaznam") && ds.Tables["ChybyZaznam"] != null)
                        {
                            hlasky.Add(StringResource.GetString("strKopieDoArchChyba1"));
                            foreach (System.Data.DataRow dr in ds.Tables["ChybyZaznam"].Rows)
                            {
                                // The format string receives the table, the column and the value,
                                // each trimmed of padding.
                                hlasky.Add(string.Format(StringResource.GetString("strVypisCisNenalezen"), dr["tabulka"].ToString().Trim(), dr["sloupec"].ToString().Trim(), dr["hodnota"].ToString().Trim()));
                            }
                        }
                        if (ds.Tables.Contains("ChybyKopie") && ds.Tables["ChybyKopie"] != null)
                        {
                            hlasky.Add(StringResource.GetString("strKopieDoArchChyba1"));
                            foreach (System.Data.DataRow dr in ds.Tables["ChybyKopie"].Rows)
                            {
                                hlasky.Add(dr["err_txt"].ToString().Trim());
                            }
                        }
                        
                        // The whole list goes into one dialog with a fixed caption, and each group
                        // starts with its own heading line.
                        if (ds.Tables.Contains("Chyby") || ds.Tables.Contains("ChybyZaznam") || ds.Tables.Contains("ChybyKopie"))
                        { mtb.ShowDialog("Chyba", hlasky.ToArray()); }
                    }
                    else
                    {
                        // Reached when ds is null, has no tables, or has none of the three named
                        // error tables.
                        prevodDoArchivuOK = true;
                        MessageBox.Show(this, StringResource.GetString("strKopirovaniProbehloUspesne"),
                            StringResource.GetString("strASPE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Archive path: error tables are positional. Table 0 holds err_id/err_txt rows
                    // and table 1 holds missing code-list records with tabulka/sloupec/hodnota.
                    // Any returned table, even an empty one, counts as an error report. For
                    // example, one empty table shows a dialog that contains only the
                    // strKopieDoArchChyba heading.
                    ds = iModulR.KopirujDoArchivu((int)kod, null);
                    AspeClient.MsgTextBox mtb = new AspeClient.MsgTextBox();
                    List<string> hlasky = new List<string>();

                    if (ds != null && ds.Tables.Count > 0)
                    {

                        if (ds.Tables[0] != null)
                        {
                            hlasky.Add(StringResource.GetString("strKopieDoArchChyba"));
                            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                            {
                                Int32 id;
                                Int32.TryParse(dr["err_id"].ToString(), out id);
                                switch (id)
                                {
                                    case 1:
                                        hlasky.Add(StringResource.GetString("strExistCisBezID"));
                                        break;
                                    case 2:
                                        hlasky.Add(StringResource.GetString("strExistCisBezZaznam"));
                                        break;
                                    default:
                                        hlasky.Add(dr["err_txt"].ToString() + Environment.NewLine);
                                        break;
                                }
                            }
                        }
                        // The Count check keeps Tables[1] from throwing when only one table came
                        // back.
                        if (ds.Tables.Count > 1 && ds.Tables[1] != null)
                        {
                            hlasky.Add(StringResource.GetString("strZaznamCisNenalezen"));
                            foreach (System.Data.DataRow dr in ds.Tables[1].Rows)
                            {
                                hlasky.Add(string.Format(StringResource.GetString("strVypisCisNenalezen"), dr["tabulka"].ToString().Trim(), dr["sloupec"].ToString().Trim(), dr["hodnota"].ToString().Trim()));
                            }
                        }
                        // The dialog appears whenever at least one of the two positional tables
                        // exists.
                        if (ds.Tables[0] != null || (ds.Tables.Count > 1 ? ds.Tables[1] != null : false))
                        {
                            mtb.ShowDialog("Chyba", hlasky.ToArray());
                        }
                    }
                    else
                    {
                        // Success in the archive path means the server returned null or a DataSet
                        // with no tables.
                        prevodDoArchivuOK = true;
                        MessageBox.Show(this, StringResource.GetString("strKopirovaniProbehloUspesne"),
                            StringResource.GetString("strASPE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }

                }
            }
            catch (Exception ex)
            {
                // The shared handler receives a null sender. prevodDoArchivuOK is not set on this
                // path.
                AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(null, new ThreadExceptionEventArgs(ex));
            }
        }

        #region EventHandlery pro kontextová menu

        /// <summary>
        /// The menu item's Tag must hold a NODEDATA, or the cast throws. After the change the tree
        /// is reloaded, and the variant is located again by type and code instead of reusing the
        /// old node object.
        /// </summary>
        public void OnEventNastavitVariantuJakoHarmonogramovou(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            NastavitVariantuJakoHarmonogramovou(uz);
            NactiStrom();
            NajdiAVyber(TYP_UZLU.Varianta, nd.kod);

        }

        /// <summary>
        /// Passes the tree node stored in the menu item's NODEDATA to GotoLwcHarmonogram.
        /// </summary>
        public void OnEventGotoLwcHarmonogram(object sender, EventArgs e)
        {
            TreeNode uz = ((NODEDATA)(((ToolStripMenuItem)sender).Tag)).uzel;
            GotoLwcHarmonogram(uz);
        }
        
        /// <summary>
        /// When the list-by-selection tab is active, the rows marked in its grid are passed along.
        /// Otherwise only the clicked node is given and the third argument is null.
        /// </summary>
        public void OnEventZmenaFazeStavby(object sender, EventArgs e)
        {
            TreeNode uz = ((NODEDATA)(((ToolStripMenuItem)sender).Tag)).uzel;
            if (GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab == GlobalObj.hlavniAspeControl.tabPageSeznamDleVyberu)
            {
                ProvedAkci(uz, SeznamAkci.ZmenaFazeStavby, GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene());
            }
            else
            {
                ProvedAkci(uz, SeznamAkci.ZmenaFazeStavby, null);
            }
        }

        /// <summary>
        /// Passes the node to ProvedAkci with the price-type conversion action.
        /// </summary>
        public void OnEventZmenaTypuCenyStavby(object sender, EventArgs e)
        {
            TreeNode uz = ((NODEDATA)(((ToolStripMenuItem)sender).Tag)).uzel;
            ProvedAkci(uz, SeznamAkci.PrevodTypuCenyVar);
        }
        
        /// <summary>
        /// This handler and the ones that follow only map a menu item to a SeznamAkci value. The
        /// node taken from the Tag is the target of the action.
        /// </summary>
        public void OnEventHromAkceImpVar(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportVar8);
        }
        public void OnEventHromAkceImp8(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportV8);
        }
        public void OnEventHromAkceImp8_bezKalkProXC4(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4);
        }
        public void OnEventHromAkceImp8_bezKalk(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportV8_bezKalk);
        }
        public void OnEventHromAkceImp8_MMR(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportV8_bezKalk);
        }
        public void OnEventHromAkceImp8_XDC(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportXDC);
        }
        public void OnEventHromAkceImportUNIXML(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.ImportUNIXML);
        }
        public void OnEventHromAkceImp7(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportV7);
        }
        public void OnEventHromAkceXls(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportExcel);
        }
        public void OnEventHromAkceXlsRozpracovany(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportExcelRozpracovany);
        }

        public void OnEventHromAkceXLSRozpad(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.HromadneAkce_ImportXLSRozpad);
        }

        public void OnEventHromAkceImportSELDARO20(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);
            TreeNode uz = nd.uzel;
            ProvedAkci(uz, SeznamAkci.ImportSELDARO20);
        }

        /// <summary>
        /// Runs the recalculation synchronously on the UI thread under a wait cursor, then puts
        /// back the previous cursor.
        /// </summary>
        public void OnEventPrepocetCen(object sender, EventArgs e)
        {
            Cursor cp = Cursor;
            Cursor = Cursors.WaitCursor;
            GlobalObj.hlavniAspeControl.udajeZakazka.AkcePrepocetSaveRefresh();
            Cursor = cp;
        }

        /// <summary>
        /// Uses the tree's selected node, not the menu Tag. The dialog result is stored in
        /// dsNaklVar and tvoricNaklVariant, which the worker ProvedVytvoreniNaklVariant and the
        /// poller ProgressVytvoreniNaklVariant read. Both must be set before the thread starts.
        /// </summary>
        public void OnEventNaklVarianty(Object sender, EventArgs e)
        {
            TreeNode uz = treeUtvary.SelectedNode;
            NODEDATA nd = uz.Tag as NODEDATA;

            IVarianta var = GlobalObj.modulAspeI.OtevriVariantu(nd.kod);

            frmVytvoreniNaklVariant frm = new frmVytvoreniNaklVariant(var);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dsNaklVar = frm.ds;
                tvoricNaklVariant = var.VratTvoricNaklVariant;
                // The value is captured on the UI thread and handed to the worker, which installs
                // it on its own thread with SetData.
                object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                BackOperationThread bot = new BackOperationThread(context);
                bot.OnOperace += new BackOperationThread.OperaceCallBack(ProvedVytvoreniNaklVariant);
                bot.OnOperaceHotova += new BackOperationThread.OperaceHotovaCallBack(ts_OnOperaceHotova);

                Thread test = new Thread(new ThreadStart(bot.Starter));
                test.Start();
                AspeClient.SdileneCtrls.Progress.ProgressWindow frm2 = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
                frm2.Text = "";
                frm2.ShowInTaskbar = false;
                frm2.InfiniteMode = false;
                // The window is passed as the state object, and the poller casts it to
                // IProgressCallback.
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ProgressVytvoreniNaklVariant), frm2);
                // Blocks until the poller ends the window. The tree is reloaded only after that.
                frm2.ShowDialog();
                NactiStrom();
                // Reselects by the node's type and code, because the tree is reloaded just before.
                treeUtvary.SelectedNode= NajdiUzel(nd.TypDatUzlu, nd.kod);
            }
        }

        /// <summary>
        /// Worker body. hotovo is cleared at the start and set at the end, which tells the poller
        /// to leave its loop. The target is whatever AktualniPrvekStromu returns, cast to
        /// IVarianta, so it must be a variant.
        /// </summary>
        private void ProvedVytvoreniNaklVariant(object _context, object status)
        {
            hotovo = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", _context);
            IVarianta var = (IVarianta)AktualniPrvekStromu();
            IZakazka zak = (IZakazka)(var.Parent);
            tvoricNaklVariant.VytvorNakladovuVar(dsNaklVar, var);
            hotovo = true;

        }

        /// <summary>
        /// Poller on a pool thread. Every 250 ms it moves the bar to the creator's Percent (range 0
        /// to 100) and shows its State text. Aborting only sets hotovo to leave the loop and does
        /// not stop the worker.
        /// </summary>
        private void ProgressVytvoreniNaklVariant(object status)
        {
            AspeClient.SdileneCtrls.Progress.IProgressCallback ipc = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
            try
            {

                ipc.Begin(0, 100);
                do
                {
                    ipc.StepTo((int)(tvoricNaklVariant.Percent));
                    if (!ipc.IsAborting)
                    {
                        ipc.SetText(tvoricNaklVariant.State);
                    }
                    Thread.Sleep(250);

                    if (ipc.IsAborting)
                    {
                        hotovo = true;
                    }
                } while (!hotovo);
            }
            finally
            {
                // ipc is null if the state object is not an IProgressCallback. Begin would then
                // throw, and this guard keeps the finally block from throwing again.
                if (ipc != null)
                    ipc.End();
            }
        }

        /// <summary>
        /// Stores the node's variant code in g_param.k_varianta_teldarel_hgm. The result of the
        /// preceding select is discarded.
        /// </summary>
        public void OnEventNastavHGMproTELDAREL(object sender, EventArgs e)
        {
            NODEDATA nd = (NODEDATA)(((ToolStripMenuItem)sender).Tag);

            IVarianta var = GlobalObj.modulAspeI.OtevriVariantu(nd.kod);
            var.ProvedPrikazVracejiciData("select k_varianta_teldarel_hgm from g_param");
            // A null return from ProvedObecnyPrikaz is treated as success, and only then is the
            // confirmation shown.
            if (var.ProvedObecnyPrikaz("update g_param set k_varianta_teldarel_hgm=" + nd.kod.ToString(), "g_param") == null)
            { MessageBox.Show(StringResource.GetString("strZmenaHGMvar"),
                    StringResource.GetString("strInformace"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }
        #endregion
        #region Ostatní private a protected metody

        /// <summary>
        /// Walks up the Parent chain to the top-level control and sets the cursor there, so the
        /// whole window shows the wait state.
        /// </summary>
        private void WaitingCursor(Control c, bool Waiting)
        {
            for (; c.Parent != null; c = c.Parent) ;

            if (c != null)
                c.Cursor = Waiting ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Stores the phase, the TELDAREL flag and the job in fields that the worker OnZmenaFaze
        /// reads, then runs it under an indeterminate progress window.
        /// </summary>
        private void NastavFaziStavby(Zakazky_typ_stav typ_stav, bool TELDAREL_vpredcasom, IZakazka zak)
        {
            zakazkaTemp = zak;
            _faze = typ_stav;
            _TELDARELPredcasom = TELDAREL_vpredcasom;

            /*Novy thread*/
            object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
            zakazkaTemp = zak;
            popisZakazky = zak.VratPopisDoStromu();
            BackOperationThread bot = new BackOperationThread(context);
            bot.OnOperace += new BackOperationThread.OperaceCallBack(OnZmenaFaze);
            bot.OnOperaceHotova += new BackOperationThread.OperaceHotovaCallBack(ts_OnOperaceHotova);


            Thread test = new Thread(new ThreadStart(bot.Starter));
            test.Start();
            AspeClient.SdileneCtrls.Progress.ProgressWindow frm = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
            frm.sttext = popisZakazky;
            frm.InfiniteMode = true;
            frm.ShowInTaskbar = false;
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ProgressDoSomeWorkUsually), frm);
            frm.ShowDialog();
            /*Konec threadu*/
            NactiStrom();
            // Once the phase change is done, the job's current variant is located by its record
            // code. If it is not found, the tree selection is left as it is.
            int kodVarianty = ((IRstrom)zak.VratAktualniVariantu()).KodVety;
            NodeLocator locator = new NodeLocator(treeUtvary);
            TreeNode uzel = locator.Hledej2(TYP_UZLU.Varianta, kodVarianty);
            if (uzel != null) treeUtvary.SelectedNode = uzel;
        }

        /// <summary>
        /// Without bulk mode, one of eight warnings is shown and the user must answer Yes. With
        /// bulk mode there is no prompt and cont stays true. Existing activity-change records are
        /// deleted on the UI thread before the background conversion starts.
        /// </summary>
        private void ZRealizovaneNabidku(IZakazka zak, bool HromadnaZmena)
        {
            bool cont = true;
            bool mazat = zak.MaRealizovanaZaznamZmenAktivit();
            string sss = string.Empty;

            if (!HromadnaZmena)
            {
                // The warning depends on three things: whether a winning variant was realized,
                // whether activity-change records will be deleted, and whether the TORLADOR mode is on.
                // That gives eight texts.
                if (zak.MaRealizovanaViteznouVar())
                {
                    if (mazat)
                    {
                        if (SdileneObjekty.ModulASPESpravce.TORLADOR) sss = StringResource.GetString("strVarovaniZmenaRealNaMoznouTORLADORZmenyAktivit");
                        else sss = StringResource.GetString("strVarovaniZmenaRealNaMoznouZmenyAktivit");
                    }
                    else
                    {
                        if (SdileneObjekty.ModulASPESpravce.TORLADOR) sss = StringResource.GetString("strVarovaniZmenaRealNaMoznouTORLADOR");
                        else sss = StringResource.GetString("strVarovaniZmenaRealNaMoznou");
                    }
                }
                else
                {
                    if (mazat)
                    {
                        if (SdileneObjekty.ModulASPESpravce.TORLADOR) sss = StringResource.GetString("strVarovaniZmenaRealNaMoznouBezVitezneTorladorZmenyAktivit");
                        else sss = StringResource.GetString("strVarovaniZmenaRealNaMoznouBezVitezneZmenyAktivit");
                    }
                    else
                    {
                        if (SdileneObjekty.ModulASPESpravce.TORLADOR) sss = StringResource.GetString("strVarovaniZmenaRealNaMoznouBezVitezneTorlador");
                        else sss = StringResource.GetString("strVarovaniZmenaRealNaMoznouBezVitezne");
                    }
                }

                cont = (MessageBox.Show(sss, StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
            }

            if (cont || HromadnaZmena)
            {
                if (mazat) zak.SmazNaZakZmenyAktivit();

                // The job and its tree label go into zakazkaTemp and popisZakazky, which the
                // worker OnCBPrevedRaelNaMoznu and the progress window use.
                object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                zakazkaTemp = zak;
                popisZakazky = zak.VratPopisDoStromu();
                BackOperationThread bot = new BackOperationThread(context);
                bot.OnOperace += new BackOperationThread.OperaceCallBack(OnCBPrevedRaelNaMoznu);
                bot.OnOperaceHotova += new BackOperationThread.OperaceHotovaCallBack(ts_OnOperaceHotova);


                Thread test = new Thread(new ThreadStart(bot.Starter));
                test.Start();
                AspeClient.SdileneCtrls.Progress.ProgressWindow frm = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
                frm.sttext = popisZakazky;
                frm.InfiniteMode = true;
                frm.ShowInTaskbar = false;
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ProgressDoSomeWorkUsually), frm);
                frm.ShowDialog();
                NactiStrom();
                int kodVarianty = ((IRstrom)zak.VratAktualniVariantu()).KodVety;
                NodeLocator locator = new NodeLocator(treeUtvary);
                TreeNode uzel = locator.Hledej2(TYP_UZLU.Varianta, kodVarianty);
                if (uzel != null) treeUtvary.SelectedNode = uzel;
            }
        }

        #endregion

        #region Provedeni Akce nad variantou

        /// <summary>
        /// The yield and cost variant codes are stored in fields for the worker OnCBProvedPrevod
        /// before any check, so they are updated even when the method returns early.
        /// </summary>
        public void NastavitVariantuJakoProvadenou(IVarianta _var, IZakazka _zak, Int32 kod_vyn_var, Int32 kod_nak_var)
        {
            kod_vynos_var = kod_vyn_var;
            kod_naklad_var = kod_nak_var;
            // In Renvevo mode only jobs with an evid_cis value can be converted. _var.Parent is
            // read before the null check on _var, so a null _var throws here.
            if (SdileneObjekty.ModulASPESpravce.Renvevo)
            {
                object vEvCis = (_var.Parent as IZakazka).VratVlastnost("evid_cis");
                if (_var == null || vEvCis == DBNull.Value)
                {
                    MessageBox.Show(StringResource.GetString("strTatoZakazkaNeniZHelios"), StringResource.GetString("strTatoZakazkaNeniZHeliosZahlavi"));
                    return;
                }
            }

            // This reads _var before the null test below, so a null _var throws here rather than
            // showing the message.
            object vTyp_stav = _var.VratVlastnost("typ_stav");
            // Only a variant in the offer (Nabidka) or won-offer (ViteznaNabidka) state may become the executed
            // variant. typ_stav is compared as a boxed byte, so a value of any other type never
            // matches.
            if (_var == null || (!object.Equals(vTyp_stav, (byte)Zakazky_VAR_typ_stav.Nabidka) && !object.Equals(vTyp_stav, (byte)Zakazky_VAR_typ_stav.ViteznaNabidka)))
            {
                MessageBox.Show(StringResource.GetString("strSelectedOptionNotInOfferState"),
                    StringResource.GetString("strTrasformationOfPossibleOption"));
                return;
            }
            /*Novy thread*/
            object context =
                System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
            ImodulRozpocet iModulR = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
            // The converter is fetched once and kept in prevadec for later calls. The budget
            // module is released right after fetching it.
            if (prevadec == null) prevadec = iModulR.VratPrevadecVariantyNaProvadenou;
            SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
            BackOperationThread bot = new BackOperationThread(context);
            bot.OnOperace += new BackOperationThread.OperaceCallBack(OnCBProvedPrevod);
            bot.OnOperaceHotova += new BackOperationThread.OperaceHotovaCallBack(ts_OnOperaceHotova);


            Thread test = new Thread(new ThreadStart(bot.Starter));
            test.Start();
            AspeClient.SdileneCtrls.Progress.ProgressWindow frm = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
            frm.Text = _zak.VratPopisDoStromu();
            frm.ShowInTaskbar = false;
            frm.InfiniteMode = false;
            // Uses the determinate poller ProgressDoSomeWork, unlike the phase changes, which use
            // an indeterminate window.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ProgressDoSomeWork), frm);
            frm.ShowDialog();
            /*Konec threadu*/
            TreeNode uzel;
            // This is checked after the conversion. The (bool) unbox requires a boxed bool, so a
            // DBNull value throws.
            if ((bool)_var.VratVlastnost("cerp_zapocitatelne"))
            {
                object odpoved =
                    (_var.Parent as IZakazka).VratVlastnost("cerpani_dodatku");
                // If the job's cerpani_dodatku flag is DBNull or false, the user is told, and the
                // flag is set to 1 on that job row with a direct SQL update.
                if (odpoved == System.DBNull.Value || !(bool)odpoved)
                {
                    MessageBox.Show(StringResource.GetString("strUznatelnostCheckNaStavbe"),
                            StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _var.ProvedObecnyPrikaz("UPDATE r_zakazky SET cerpani_dodatku = 1 WHERE kod = " +
                        ((_var.Parent as IZakazka).KodVety).ToString(), "r_zakazky");
                }
            }
            NactiStrom();

            NodeLocator locator = new NodeLocator(treeUtvary);
            // Selects the job's current variant after the reload. This may differ from _var.
            uzel = locator.Hledej2(TYP_UZLU.Varianta, ((IRstrom)_zak.VratAktualniVariantu()).KodVety);
            if (uzel != null) treeUtvary.SelectedNode = uzel;
        }

        /// <summary>
        /// Acts only after the dialog returns OK and only for Kznv or Varianta nodes. Other node
        /// types do nothing. thVar must be set before ZmenTypVarinatyNaHarm, because the worker
        /// reads it. Tree-change listeners are notified after the conversion finishes.
        /// </summary>
        public void NastavitVariantuJakoHarmonogramovou(TreeNode uzel)
        {
            DialogPrevodNaHarmVariantu ckFrm = new DialogPrevodNaHarmVariantu();
            if (ckFrm.ShowDialog() == DialogResult.OK)
            {
                NODEDATA nd = uzel.Tag as NODEDATA;
                try
                {
                    switch (nd.TypDatUzlu)
                    {
                        case AspeSdilene.Enums.TYP_UZLU.Kznv:
                        case AspeSdilene.Enums.TYP_UZLU.Varianta:
                            IVarianta var = GlobalObj.modulAspeI.OtevriVariantu(nd.kod);
                            thVar = var;
                            ZmenTypVarinatyNaHarm();

                            ArgumentyEventuZmenyStromu arg = new ArgumentyEventuZmenyStromu(uzel);
                            if (ObsluhaZmenyStromu != null)
                            {
                                ObsluhaZmenyStromu(this, arg);
                            }
                            break;
                    }
                }
                finally
                {
                    // EndUpdate runs in finally, whatever the node type and even if the conversion
                    // throws.
                    treeUtvary.EndUpdate();
                }
            }
            else
            {
                ckFrm.Dispose();
            }
        }
        /// <summary>
        /// For a Kznv or Varianta node, opens a harmonogram route based on g_param.urllwc, with the
        /// firm id and the variant code as query values.
        /// </summary>
        public void GotoLwcHarmonogram(TreeNode uzel)
        {
            NODEDATA nd = uzel.Tag as NODEDATA;
            try
            {
                switch (nd.TypDatUzlu)
                {
                    case AspeSdilene.Enums.TYP_UZLU.Kznv:
                    case AspeSdilene.Enums.TYP_UZLU.Varianta:
                        // Convert.ToString turns a null value into an empty string, so the URL
                        // would then start with "/".
                        string url = Convert.ToString(GlobalObj.modulAspeI.VratHodnotu("urllwc", "g_param"));
                        if (!url.EndsWith(@"/"))
                        {
                            url += @"/";
                        }

                        // Process.Start hands the URL to the system's default handler.
                        Process.Start(url + string.Format(@"#/modulHarmonogram?fa={0}&tu=Harmonogram&var={1}&detail=False",
                                   SdileneObjekty.ModulASPESpravce.idFirmy, nd.kod));
                        break;
                }
            }
            finally
            {
                treeUtvary.EndUpdate();
            }
        }

        /// <summary>
        /// Runs the conversion under a wait cursor. On an exception the full text is shown and
        /// th_end is set so that any running poller can leave its loop. The cursor is restored on
        /// both paths.
        /// </summary>
        private void ZmenTypVarinatyNaHarm()
        {
            Cursor actCursor = this.Cursor;
            Cursor = Cursors.WaitCursor;
            try
            {
                ZmenVarVThreadu();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), StringResource.GetString("strASPE"));
                th_end = true;
            }
            Cursor = actCursor;
        }

        /// <summary>
        /// th_end is reset before the worker starts, so a flag left from an earlier run cannot end
        /// the new progress loop at once. PrevodHotov sets it again when the worker finishes.
        /// </summary>
        private void ZmenVarVThreadu()
        {
            object context =
                System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
            th_end = false;
            AspeClient.SdileneCtrls.PS.ObecnyThread bot = new AspeClient.SdileneCtrls.PS.ObecnyThread(context);
            bot.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedPrevod);
            bot.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(PrevodHotov);

            // Start the thread.
            Thread test = new Thread(new ThreadStart(bot.Starter));
            test.Start();

            // Zobrazeni progressu akce
            AspeClient.SdileneCtrls.Progress.ProgressWindow frm = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
            hlaska_progressu = StringResource.GetString("strChangeToHarmonogram");
            frm.InfiniteMode = true;
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkPrevNaHarm), frm);
            // The modal window, owned by this control, blocks until DoSomeWorkPrevNaHarm returns
            // and calls End.
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Worker callback. It installs the captured "ASPE" context on this thread before the
        /// conversion uses thVar.
        /// </summary>
        private void ProvedPrevod(object context, object status)
        {
            th_end = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            PrevodNaHarm();
        }


        /// <summary>
        /// Completion callback. Setting th_end ends the polling loop and so closes the progress
        /// window.
        /// </summary>
        private void PrevodHotov(object status)
        {
            th_end = true;
        }

        /// <summary>
        /// Refreshes the text every 500 ms until the user aborts or th_end becomes true. Aborting
        /// does not stop the worker. Any exception is swallowed, and End still runs in finally.
        /// </summary>
        private void DoSomeWorkPrevNaHarm(object status)
        {
            AspeClient.SdileneCtrls.Progress.IProgressCallback ipc = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;

            try
            {
                ipc.Begin();
                do
                {
                    ipc.SetText(hlaska_progressu);
                    if (ipc.IsAborting)
                    {
                        return;
                    }
                    if (th_end)
                    {
                        return;
                    }
                    Thread.Sleep(500);
                } while (true);
            }
            catch
            { return; }
            finally
            {
                if (ipc != null)
                    ipc.End();
            }
        }
        /// <summary>
        /// thVar is the variant opened in NastavitVariantuJakoHarmonogramovou, and it must be set
        /// before the worker runs.
        /// </summary>
        private void PrevodNaHarm()
        {
            thVar.ZmenTypVarianty(Typ_Varianty.HARMONOGRAMOVA);
        }
        #endregion
    }
}
