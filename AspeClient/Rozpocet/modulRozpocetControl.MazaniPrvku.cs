/*
 * Deletes budget tree elements: the selected node alone, or every row ticked in the list grid.
 * OnSmazPrvky gathers the ticked codes and, for a variant in realization, checks first whether
 * deletion is allowed. It then asks for confirmation in the Mazani dialog and deletes code by code
 * according to the node type. Variants, stages and milestones go through SmazToVThreadu, which
 * runs a MazaniThread behind a progress window. Its OnOperace callback ProvedSmazani does the
 * server delete, and its OnOperaceHotova callback ts_OnOperaceHotova sets the shared hotovo flag
 * that DoSomeWork polls. Bulk deletes are sent to the server as one list, after which the tree is
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using System.Data.Sql;
using Excel = Microsoft.Office.Interop.Excel;
using Crownwood.Magic.Menus;
using AspeClient;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.DatoveZakladny;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Progress;

using AspeClient.SdileneCtrls.MR;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.MR.xgrid;
using AspeServer.Interface;
using AspeClient.modulRealizace;
using AspeClient.SdileneCtrls.Dokumenty;

namespace AspeClient.Rozpocet
{
    public partial class modulRozpocetControl
    {
        
        /// <summary>
        /// Entry point for deleting from the budget. Nothing is deleted unless the Mazani dialog
        /// returns smazat.
        /// </summary>
        [AspeSdilene.ModifyAttribute("PS", "25.2.2005", AspeSdilene.TypUpravy.zmena)]
        private void OnSmazPrvky(object sender)
        {
            // Taken before the tab switch below and passed to the dialog, so it reflects the tab
            // the user was on.
            bool je_phide_udaje = TabControlHlavni.SelectedTab == tpRozpocetUdaje;

            if (TabControlHlavni.SelectedTab == tpRozpocetSeznam)
                TabControlHlavni.SelectedTab = tpRozpocetUdaje;

            Uzel uzel = ((Uzel)(tvRozpocet.SelectedNode.Tag));
            
            tvRozpocet.Focus();  //problem nastavoval fokus pro zakladni platnost -> vraci sem
            // Set once a bulk server call has received the whole uzly list; the loop over codes
            // then stops after that first iteration.
            bool mazatVsechnySBack = false;
            // Holds the kod values of ticked rows. For a single deletion it is replaced by the
            // selected node's code only.
            ArrayList uzly = new ArrayList();
            string[] items = null;
            //nacteni vybranych polozek ze seznamu
            string jmenoTab = ZjistiJmenoTabulkyVSeznamu(uzel.TypUzlu);
            // Ticked rows are read only when the grid has the vybrano, _znacka and _nazev columns
            // for this node type's table. Otherwise items stays null and uzly stays empty, so bulk
            // deletion is not offered.
            if (jmenoTab != null && grid != null && grid.DataSet != null && grid.DataSet.Tables.Count > 0 && grid.DataSet.Tables[0].Columns.Contains("vybrano") && grid.DataSet.Tables[0].Columns.Contains(jmenoTab + "_znacka") && grid.DataSet.Tables[0].Columns.Contains(jmenoTab + "_nazev"))
            {
                grid.DataSet.AcceptChanges();
                // Ticked rows are sorted by znacka, so the dialog lists them in that order.
                DataRow[] vybrane_prvky = grid.DataSet.Tables[0].Select("vybrano = true", jmenoTab + "_znacka");
                ArrayList polozky_m = new ArrayList();
                foreach (DataRow rAktual in vybrane_prvky)
                {
                    string varianta = "";
                    if (grid.DataSet.Tables[0].Columns.Contains(jmenoTab + "_varianta"))
                        varianta = GlobalObj.VratJakoTextIDBnull(string.Concat(".", rAktual[jmenoTab + "_varianta"]));
                    polozky_m.Add(GlobalObj.VratJakoTextIDBnull(rAktual[jmenoTab + "_znacka"]) + varianta + " - " + GlobalObj.VratJakoTextIDBnull(rAktual[jmenoTab + "_nazev"]));
                    uzly.Add(GlobalObj.VratJakoIntIDBnull(rAktual["kod"]));
                }
                items = (string[])polozky_m.ToArray(typeof(string));
            }
            
            // Bulk deletion is offered only when at least one row is ticked.
            Boolean mazatVsechny = uzly.Count > 0;
            
            // In the realization state, bulk deletion is never offered for budget items. For
            // construction parts and stages, each ticked code's r_strom node is pre-tested, and
            // the first refusal turns the bulk option off.
            if (AktualniV.Varianta.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.Realizace)
            {
                if (mazatVsechny)
                {
                    if (uzel.TypUzlu == AspeSdilene.Enums.TYP_UZLU.Polozka_rozpoctu)
                    {
                        mazatVsechny = false;
                    }
                }

                if (uzly.Count > 0)
                {
                    foreach (int kodVety in uzly)
                    {
                        if (uzel.TypUzlu == AspeSdilene.Enums.TYP_UZLU.StavebniDil)
                        {
                            DataSet dt = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("SELECT kod, k_predch FROM r_strom WHERE k_typ_uzlu = 14"
                                    + " AND k_vety = " + kodVety);
                            // Rows[0] assumes the query finds the r_strom node for this code.
                            if (!(AktualniV.Varianta.IVar.PrvekSpecif((int)dt.Tables[0].Rows[0]["kod"], (int)dt.Tables[0].Rows[0]["k_predch"]) as AspeServer.Interface.IRstrom).PreTestSmazPrvek())
                            {
                                mazatVsechny = false;
                                break;
                            }
                        }
                        if (uzel.TypUzlu == AspeSdilene.Enums.TYP_UZLU.Etapa)
                        {
                            DataSet dt = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("SELECT kod, k_predch FROM r_strom WHERE k_typ_uzlu = 12"
                                    + " AND k_vety = " + kodVety);
                            if (!(AktualniV.Varianta.IVar.PrvekSpecif((int)dt.Tables[0].Rows[0]["kod"], (int)dt.Tables[0].Rows[0]["k_predch"]) as AspeServer.Interface.IRstrom).PreTestSmazPrvek())
                            {
                                mazatVsechny = false;
                                break;
                            }
                        }
                    }
                }

                // When the current element itself refuses the pre-test, an error is shown and the
                // method returns before the dialog opens.
                if (Aktualni_IPrvek() != null && !(Aktualni_IPrvek() as AspeServer.Interface.IRstrom).PreTestSmazPrvek())
                {
                    System.Windows.Forms.MessageBox.Show(AspeClient.StringResource.GetString("strThisTypeHasRestriction"), AspeClient.StringResource.GetString("strCannotDelete"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            Boolean doOko = false;

            Boolean smazatMnoho = false;

            // The dialog receives the node text, the ticked labels, whether bulk deletion is
            // allowed and the data-tab flag. It returns whether to delete and whether to delete
            // the whole list.
            using (Mazani m = new Mazani(tvRozpocet.SelectedNode.Text, items, mazatVsechny, je_phide_udaje))
            {
                m.ShowDialog(this);
                doOko = m.smazat;
                smazatMnoho = m.smazatMnoho;
            }

            // A confirmed single deletion replaces the list with the selected node's code.
            if (doOko && !smazatMnoho)
            {
                uzly.Clear();
                uzly.Add(uzel.Kod);
            }

            // Records whether the waiting cursor was actually turned on, so only then is it turned
            // off, in each finally block and again at the end.
            Boolean pouzitoKurzor = false;
            if (doOko)
            {
                pouzitoKurzor = WaitingCursor(this, true);
                foreach (int kod in uzly)
                {
                    // Finds the r_strom node (kod, k_predch) for this code and the selected node
                    // type.
                    string _sqlQuery = " k_vety = " + kod + " and k_typ_uzlu = " + (int)uzel.TypUzlu;
                    DataSet ds1 = AktualniV.Varianta.IVar.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" }, _sqlQuery);

                    // When no r_strom row exists, nothing is deleted on the server; in single mode
                    // only the tree node is removed.
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        switch (uzel.TypUzlu)
                        {
                            case AspeSdilene.Enums.TYP_UZLU.Varianta:
                                AspeServer.Interface.IVarianta iVar = AktualniV.Varianta.IVar;
                                // A node with KodRStrom -1 is skipped; continue moves on to the
                                // next code in uzly.
                                if (uzel.KodRStrom == -1)
                                    continue;
                                try
                                {
                                    // In single mode the tree node is passed, so the completion
                                    // handler can remove it; bulk mode passes null.
                                    SmazToVThreadu(smazatMnoho ? null : tvRozpocet.SelectedNode, iVar);
                                    if (!smazatMnoho)
                                    {
                                        tvRozpocet.BeginUpdate();
                                        // The root's children are removed from the last index
                                        // down, so removals do not shift the indexes still to be
                                        // visited.
                                        if (tvRozpocet.Nodes[0].Nodes.Count > 0)
                                            for (int y = tvRozpocet.Nodes[0].Nodes.Count - 1; y >= 0; y--)
                                                tvRozpocet.Nodes[0].Nodes.RemoveAt(y);
                                        tvRozpocet.EndUpdate();
                                    }
                                }
                                catch (AspeSdilene.AspeException ex)
                                {
                                    ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                                }
                                finally
                                {
                                    if (pouzitoKurzor)
                                        WaitingCursor(this, false);
                                }
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.Etapa:
                                // Bulk mode sends the whole list in one server call, and the flag
                                // ends the loop after this iteration.
                                if (smazatMnoho)
                                {
                                    AktualniV.Varianta.IVar.SmazPrvkyVSeznamu(uzly, uzel.TypUzlu);
                                    mazatVsechnySBack = true;
                                    break;
                                }
                                AspeServer.Interface.IEtapa etapa = (AspeServer.Interface.IEtapa)AktualniV.Varianta.IVar.VratEtapu((int)ds1.Tables[0].Rows[0]["kod"], (int)ds1.Tables[0].Rows[0]["k_predch"]);
                                if (uzel.KodRStrom == -1)
                                    continue;
                                try
                                {
                                    SmazToVThreadu(smazatMnoho ? null : tvRozpocet.SelectedNode, etapa);
                                }
                                catch (AspeSdilene.AspeException ex)
                                {
                                    ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                                }
                                catch (System.Exception ex)
                                {
                                    ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                                }
                                finally
                                {
                                    if (pouzitoKurzor)
                                        WaitingCursor(this, false);
                                }
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.Polozka_rozpoctu:
                                AspeServer.Interface.IPolozkaRozpoctu polozka = (AspeServer.Interface.IPolozkaRozpoctu)AktualniV.Varianta.IVar.VratPolozkuRozpoctu((int)ds1.Tables[0].Rows[0]["kod"], (int)ds1.Tables[0].Rows[0]["k_predch"]);

                                if (uzel.KodRStrom != -1)
                                {
                                    try
                                    {
                                        // In realization, an item is deleted only if pol_dod is
                                        // true and its addendum is not closed. Its addenda are
                                        // removed and the parent item updated before SmazPrvek;
                                        // otherwise an error is shown.
                                        if (AktualniV.Varianta.TypStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.Realizace)
                                        {
                                            if (Equals(polozka.VratVlastnost("pol_dod"), true) && !polozka.JePRsUzavrenymDodatkem((int)polozka.VratVlastnost("k_dodatek")))
                                            {
                                                polozka.SmazDodatkyPolozky(kod);
                                                polozka.AktualizaceDodNadpolozky((int)ds1.Tables[0].Rows[0]["kod"], (int)ds1.Tables[0].Rows[0]["k_predch"], false);
                                                polozka.SmazPrvek();
                                                if (!smazatMnoho)
                                                   tvRozpocet.SelectedNode.Remove();
                                            }
                                            else
                                                MessageBox.Show(StringResource.GetString("strPRNelzeSmazatKvuliReal"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        else
                                        {
                                            // The parent may be a budget item or a construction
                                            // part; automatic renumbering then runs under
                                            // whichever one it is.
                                            AspeServer.Interface.IPolozkaRozpoctu prvekPo = polozka.Parent as AspeServer.Interface.IPolozkaRozpoctu;
                                            AspeServer.Interface.IStavebniDil prvekSd = polozka.Parent as AspeServer.Interface.IStavebniDil;
                                            if (!smazatMnoho)
                                            {
                                                polozka.SmazPrvek();
                                                if (prvekPo != null)
                                                {
                                                    // The follow-up recalculation runs only when the
                                                    // variant's price type is IgnorovatScitani.
                                                    if(AktualniV.Varianta.IVar.TypCeny == AspeSdilene.Enums.TypCeny_Varianta.IgnorovatScitani )
                                                        prvekPo.PrepocetNavazujicichSlovensko();
                                                    polozka.ProvedAutomatickePrecislovani(prvekPo.KodRStrom, prvekPo.KodPredchudceRStrom);
                                                }
                                                else if (prvekSd != null)
                                                    polozka.ProvedAutomatickePrecislovani(prvekSd.KodRStrom, prvekSd.KodPredchudceRStrom);
                                                // SuspendBeforeSelect is true only while the deleted
                                                // item's node is removed.
                                                tvRozpocet.SuspendBeforeSelect = true;
                                                tvRozpocet.SelectedNode.Remove();
                                                tvRozpocet.SuspendBeforeSelect = false;
                                            }
                                            else
                                            {
                                                AktualniV.Varianta.IVar.SmazPrvkyVSeznamu(uzly, uzel.TypUzlu);
                                                mazatVsechnySBack = true;
                                            }
                                        }
                                    }
                                    catch (AspeSdilene.AspeException ex)
                                    {
                                        ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                                    }
                                    finally
                                    {
                                        if (pouzitoKurzor)
                                            WaitingCursor(this, false);
                                    }
                                }
                                else
                                {
                                    // A node without an r_strom code is only removed from the
                                    // tree.
                                    tvRozpocet.SelectedNode.Remove();
                                }
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.StavebniDil:

                                // Bulk deletion of construction parts also goes to the server as
                                // one list.
                                if (smazatMnoho)
                                {
                                    AktualniV.Varianta.IVar.SmazPrvkyVSeznamu(uzly, uzel.TypUzlu);
                                    mazatVsechnySBack = true;
                                    break;
                                }
                                AspeServer.Interface.IStavebniDil stavebniDil = (AspeServer.Interface.IStavebniDil)AktualniV.Varianta.IVar.VratStavebniDil((int)ds1.Tables[0].Rows[0]["kod"], (int)ds1.Tables[0].Rows[0]["k_predch"]);
                                try
                                {
                                    // Construction parts are deleted directly on this thread,
                                    // without the progress window.
                                    stavebniDil.SmazPrvek();
                                    if (!smazatMnoho)
                                        tvRozpocet.SelectedNode.Remove();
                                }
                                catch (AspeSdilene.AspeException ex)
                                {
                                    ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                                }
                                finally
                                {
                                    if (pouzitoKurzor)
                                        WaitingCursor(this, false);
                                }
                                break;
                            case AspeSdilene.Enums.TYP_UZLU.Prubezny_milnik:
                                // Milestones are deleted through the worker thread, like variants
                                // and stages.
                                AspeServer.Interface.IMilnik milnik = (AspeServer.Interface.IMilnik)AktualniV.Varianta.IVar.VratMilnik((int)ds1.Tables[0].Rows[0]["kod"], (int)ds1.Tables[0].Rows[0]["k_predch"]);
                                if (uzel.KodRStrom == -1)
                                    continue;
                                try
                                {
                                    SmazToVThreadu(smazatMnoho ? null : tvRozpocet.SelectedNode, milnik);
                                }
                                catch (AspeSdilene.AspeException ex)
                                {
                                    ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                                }
                                catch (System.Exception ex)
                                {
                                    ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                                }
                                finally
                                {
                                    if (pouzitoKurzor)
                                        WaitingCursor(this, false);
                                }
                                break;
                            // Any other node type only shows a message, and nothing is deleted.
                            default:
                                MessageBox.Show(StringResource.GetString("strNeumim"));
                                break;
                        }

                    }
                    else
                    {
                        if (!smazatMnoho)
                            tvRozpocet.SelectedNode.Remove();
                    }
                    
                    
                    if (mazatVsechnySBack)
                        break;
                }

                // After a bulk delete, the tree is rebuilt, the top node is selected and order
                // maintenance is run on the variant.
                if (smazatMnoho)
                {
                    tvRozpocet.ZrusStrom();
                    tvRozpocet.VytvorStrom();
                    tvRozpocet.SelectedNode = tvRozpocet.TopNode;

                    AktualniV.Varianta.IVar.UdrzbaPoradi(true);
                }

                // CtiData and BlokovaniSelectu are set only while the grid refreshes.
                if (TabControlHlavni.SelectedTab == tpSeleSeznam)
                {
                    tvRozpocet.CtiData = true;
                    tvRozpocet.BlokovaniSelectu = true;
                    GridRefresh();
                    tvRozpocet.BlokovaniSelectu = false;
                    tvRozpocet.CtiData = false;
                }
            }

            // The search state and refText are reset whether or not anything was deleted.
            Hled.doPuvodnihoStavu();
            refText = "";

            if (pouzitoKurzor)
                WaitingCursor(this, false);
        }
        
        /// <summary>
        /// Runs a delete on a separate thread and shows an endless progress window in the meantime.
        /// ShowDialog blocks this method until that window closes. The "ASPE" call-context value is
        /// read here because ProvedSmazani sets it again on the worker thread.
        /// </summary>
        private void SmazToVThreadu(TreeNode uzel, AspeServer.Interface.IPrvek prvek)
        {
            hotovo = false;
            object _context = CallContext.GetData("ASPE");

            hotovo = false;
            AspeClient.SdileneCtrls.PS.MazaniThread ms = new AspeClient.SdileneCtrls.PS.MazaniThread(_context, prvek, uzel); // mazání s obsluhou (kontext, stav, prvek, vcetneVzorcu) je 038; AspeClient.Rozpocet.MazaniThread má jinou
            ms.OnOperace += new AspeClient.SdileneCtrls.PS.MazaniThread.OperaceCallBack(ProvedSmazani);
            ms.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.MazaniThread.OperaceHotovaCallBack(ts_OnOperaceHotova);
            // The worker starts before the progress dialog opens. DoSomeWork, on a pool thread,
            // ends the progress once hotovo turns true or the user aborts.
            Thread aThread = new Thread(new ThreadStart(ms.Starter));
            aThread.Start();

            ProgressWindow aProgress = new ProgressWindow();
            aProgress.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), aProgress);
            aProgress.ShowDialog(this);
        }

        /// <summary>
        /// OnOperace callback of MazaniThread. It restores the "ASPE" call-context data on the
        /// calling thread and then deletes by element type. Variants use IRstrom.SmazPrvek(true);
        /// stages and milestones use IPrvek.SmazPrvek(). Any other type does nothing.
        /// </summary>
        private void ProvedSmazani(object _context, object status, AspeServer.Interface.IPrvek prvek, bool vcetneVzorcu)
        {
            hotovo = false;
            CallContext.SetData("ASPE", _context);
            switch (prvek.TypPrvku)
            {
                case AspeSdilene.Enums.TYP_UZLU.Varianta:
                    ((AspeServer.Interface.IRstrom)(prvek as AspeServer.Interface.IVarianta))
                        .SmazPrvek(true);
                    break;
                case AspeSdilene.Enums.TYP_UZLU.Etapa:
                    ((AspeServer.Interface.IPrvek)(prvek as AspeServer.Interface.IEtapa)).SmazPrvek();
                    break;
                case AspeSdilene.Enums.TYP_UZLU.Prubezny_milnik:
                    ((AspeServer.Interface.IPrvek)(prvek as AspeServer.Interface.IMilnik)).SmazPrvek();
                    break;
            }
        }

        /// <summary>
        /// Keeps the progress window running. It checks every 500 ms for an abort request or the
        /// hotovo flag, and End in finally runs on every exit path.
        /// </summary>
        private void DoSomeWork(object status)
        {
            IProgressCallback aProgress = status as IProgressCallback;

            try
            {
                aProgress.Begin();
                aProgress.SetText(StringResource.GetString("strDeletingInProgress"));

                while (true)
                {
                    if (aProgress.IsAborting)
                        return;

                    if (hotovo)
                        return;

                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            {
                return;
            }
            catch (ThreadInterruptedException)
            {
                return;
            }
            finally
            {
                if (aProgress != null)
                    aProgress.End();
            }
        }

        /// <summary>
        /// OnOperaceHotova callback. It first sets hotovo so the progress loop ends. A non-null
        /// status is cast to AspeException and shown only when its ID is OsetreniVeVybranemModulu.
        /// Without an error, the passed tree node is removed unless it is a variant node, whose
        /// children OnSmazPrvky clears itself.
        /// </summary>
        private void ts_OnOperaceHotova(object status, TreeNode tn)
        {
            hotovo = true;

            if (status != null)
            {
                AspeSdilene.AspeException ex = (AspeSdilene.AspeException)status;
                if (ex.ID == AspeSdilene.ErrorID.OsetreniVeVybranemModulu)
                {
                    ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                }

            }
            else
            {
                if(tn != null)
                { 
                    if (tn.Tag == null || ((Uzel)tn.Tag).TypUzlu != AspeSdilene.Enums.TYP_UZLU.Varianta)
                    {
                        tn.Remove();

                        // The grid and data are refreshed only when the list tab is active.
                        if (TabControlHlavni.SelectedTab == tpRozpocetSeznam)
                            tvRozpocet.AktualizujGridAUdaje();                        
                    }
                }
            }
        }
    }
}
