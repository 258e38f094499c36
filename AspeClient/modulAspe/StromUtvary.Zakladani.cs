/*
 * Adds placeholder child nodes to the unit tree for new units, orders and variants, and handles
 * menu commands for copying, deleting, supplier-variant creation, schedule setting and a variant
 * state rewrite. Each creation method brings up the data tab and, if the parent's children are not
 * loaded, selects and expands it. It then appends a red node with code -1, marked as fictitious,
 * and selects it. Supplier variants are built on a worker thread while a thread-pool thread feeds
 * a modal progress window. The two threads share the hotovo flag and the tvoricDodVar, dsDodVar
 * and bPodleDod fields, which are set before either thread starts.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;

using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.modulAspe.Komponenty;
using Crownwood.Magic.Menus;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;
using AspeClient;
using System.Data.SqlClient;
using AspeClient.modulAspe.Akce;

namespace AspeClient.modulAspe
{
    public partial class StromUtvary : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        /// <summary>
        /// Adds an unsaved unit placeholder under the given node. The parent's Tag must be a
        /// NODEDATA; otherwise data is null and reading data.uzel throws NullReferenceException.
        /// </summary>
        public void ZalozitUtvarPodUzel(TreeNode uzelParentUtvaru)
        {
            if (GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab != GlobalObj.hlavniAspeControl.tabPageUdaje)
            {
                GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab = GlobalObj.hlavniAspeControl.tabPageUdaje;
            }

            NODEDATA node = null;
            TreeNode uzlikVlozeni;
            {
                TreeNode parentUzel = uzelParentUtvaru;

                NODEDATA data = parentUzel.Tag as NODEDATA;
                // The parent is selected only if it is not already selected, so selecting the same
                // node again is avoided.
                if (treeUtvary.SelectedNode != data.uzel)
                {
                    treeUtvary.SelectedNode = parentUzel;
                }


                // boolNacteno false marks a parent whose children are not yet in the tree. It is
                // selected and expanded before the placeholder is appended, with redraw suspended
                // between BeginUpdate and EndUpdate.
                if (data.boolNacteno == false)
                {
                    treeUtvary.BeginUpdate();
                    TreeViewEventArgs args = new TreeViewEventArgs(parentUzel);
                    treeUtvary.SelectedNode = parentUzel;
                    parentUzel.Expand();
                    treeUtvary.EndUpdate();
                }

                uzlikVlozeni = new TreeNode(StringResource.GetString("strNewDIVISION"));

                // kod -1 together with boolJeFiktivni true marks a node with no stored record, and
                // KopirujUzel and MazaniAktUzlu skip such nodes. boolNacteno true keeps the
                // placeholder from being treated as an unloaded parent by the check above.
                node = new NODEDATA(TYP_UZLU.TYP_TREE_UTVAR, -1);
                node.boolNacteno = true;
                node.uzel = uzlikVlozeni;
                node.kod = -1;
                node.boolJeFiktivni = true;
                uzlikVlozeni.Tag = node;

                parentUzel.Nodes.Add(uzlikVlozeni);

                // The red text sets the placeholder apart from stored nodes. Selecting it last
                // leaves it as the tree's current node.
                uzlikVlozeni.ForeColor = System.Drawing.Color.FromName("Red");
                treeUtvary.SelectedNode = uzlikVlozeni;
            }
        }

        /// <summary>
        /// This handler and the next two only show a localized text followed by the command's
        /// Description. The sender must be a MenuCommand, or the cast throws InvalidCastException.
        /// </summary>
        protected void OnEventZrusitVazbu(object sender, System.EventArgs e)
        {
            MenuCommand m = (MenuCommand)sender;
            MessageBox.Show(StringResource.GetString("strRemovingCoherence") + m.Description);
        }

        protected void OnEventPrebiratPolozky(object sender, System.EventArgs e)
        {
            MenuCommand m = (MenuCommand)sender;
            MessageBox.Show(StringResource.GetString("strRetakingItems") + m.Description);
        }

        protected void OnEventPrebiratCeny(object sender, System.EventArgs e)
        {
            MenuCommand m = (MenuCommand)sender;
            MessageBox.Show(StringResource.GetString("strRetakingPrices") + m.Description);
        }

        /// <summary>
        /// Stops when SaveVarianta returns false. Otherwise the menu item's Tag supplies both the
        /// unit node and the price type that is passed on to the new order.
        /// </summary>
        public void OnEventZalozitZakazku(object sender, System.EventArgs e)
        {
            if (!GlobalObj.hlavniAspeControl.SaveVarianta()) return;
            NODEDATA data = (NODEDATA)((ToolStripMenuItem)sender).Tag;
            TreeNode uzelUtvaru = data.uzel;
            ZalozitZakazkuPodUzel(uzelUtvaru, data.typCenyVar);
        }

        public void ZalozitZakazkuPodUzel(TreeNode uzelUtvaru, Zakladani_Typ_Varianta tc)
        {
            if (GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab != GlobalObj.hlavniAspeControl.tabPageUdaje)
            {
                GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab = GlobalObj.hlavniAspeControl.tabPageUdaje;
            }

            NODEDATA node = null;
            TreeNode uzlikVlozeni;
            TreeNode parentUzel = uzelUtvaru;

            NODEDATA data = parentUzel.Tag as NODEDATA;
            // The parent unit is opened by its code before its children are expanded and the
            // placeholder is added.
            GlobalObj.modulAspeI.OtevriUtvar(data.kod);

            if (data.boolNacteno == false)
            {
                treeUtvary.BeginUpdate();
                TreeViewEventArgs args = new TreeViewEventArgs(parentUzel);
                treeUtvary.SelectedNode = parentUzel;
                parentUzel.Expand();
                treeUtvary.EndUpdate();
            }

            // Both image indexes are 0, so the order icon stays the same when the node is
            // selected.
            uzlikVlozeni = new TreeNode(StringResource.GetString("strNewBUILDING3"), 0, 0);

            node = new NODEDATA(TYP_UZLU.TYP_TREE_ZAKAZKA, -1);
            node.boolNacteno = true;
            node.uzel = uzlikVlozeni;
            node.kod = -1;
            node.boolJeFiktivni = true;
            // The price type chosen in the menu travels with the placeholder so that later steps
            // can read it from the node.
            node.typCenyVar = tc;
            uzlikVlozeni.Tag = node;

            parentUzel.Nodes.Add(uzlikVlozeni);

            uzlikVlozeni.ForeColor = System.Drawing.Color.FromName("Red");
            treeUtvary.SelectedNode = uzlikVlozeni;


            // Reads the global parameter row; a DBNull velnevio flag counts as false. At least one row
            // is assumed to exist.
            DataSet dsGParam = SdileneObjekty.ModulASPESpravce.VratGParam();
            bool bFlagVELNEVIO = false;
            if (dsGParam.Tables[0].Rows[0]["velnevio"] != DBNull.Value)
                bFlagVELNEVIO = (bool)dsGParam.Tables[0].Rows[0]["velnevio"];

            // With the velnevio flag on, the new order's first data row gets a fixed mark and
            // name, and it is saved at once. The fill-check bypass flag is true only around
            // SaveAktual, so only this save skips that check; activeVELNEVIO runs afterwards.
            if (bFlagVELNEVIO)
            {
                GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeSave.Tables[0].Rows[0]["znacka"] = "Nová";
                GlobalObj.hlavniAspeControl.udajeZakazka._dsUdajeSave.Tables[0].Rows[0]["nazev"] = "STAVBA";
                GlobalObj.hlavniAspeControl.udajeZakazka._boolNekontrolovatVyplnenostPoleVELNEVIO = true;
                GlobalObj.hlavniAspeControl.SaveAktual();
                GlobalObj.hlavniAspeControl.udajeZakazka._boolNekontrolovatVyplnenostPoleVELNEVIO = false;
                GlobalObj.hlavniAspeControl.udajeZakazka.activeVELNEVIO();
            }

            // The data tab is checked again after the save and activation steps and is selected
            // again if another tab is now active.
            if (GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab != GlobalObj.hlavniAspeControl.tabPageUdaje)
            {
                GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab = GlobalObj.hlavniAspeControl.tabPageUdaje;
            }
        }

        /// <summary>
        /// Same flow as OnEventZalozitZakazku: the variant is saved first, then the menu item's Tag
        /// gives the order node and the price type.
        /// </summary>
        public void OnEventZalozitVariantu(object sender, System.EventArgs e)
        {
            if (!GlobalObj.hlavniAspeControl.SaveVarianta()) return;

            NODEDATA data = (NODEDATA)((ToolStripMenuItem)sender).Tag;
            TreeNode uzelZakazky = data.uzel;
            ZalozitVariantuPodUzel(uzelZakazky, data.typCenyVar);
        }

        /// <summary>
        /// Creates a variant placeholder under an order node. The schedule price type goes through
        /// a dialog instead of adding the placeholder to the tree directly.
        /// </summary>
        public void ZalozitVariantuPodUzel(TreeNode uzelZakazky, Zakladani_Typ_Varianta tc)
        {
            if (GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab != GlobalObj.hlavniAspeControl.tabPageUdaje)
            {
                GlobalObj.hlavniAspeControl.TabControlHlavni.SelectedTab = GlobalObj.hlavniAspeControl.tabPageUdaje;
            }

            NODEDATA node = null;

            NODEDATA data = uzelZakazky.Tag as NODEDATA;

            if (data.boolNacteno == false)
            {
                treeUtvary.BeginUpdate();
                TreeViewEventArgs args = new TreeViewEventArgs(uzelZakazky);
                treeUtvary.SelectedNode = uzelZakazky;
                uzelZakazky.Expand();
                treeUtvary.EndUpdate();
            }

            TreeNode uzlikVlozeni;
            TreeNode parentUzel = uzelZakazky;

            uzlikVlozeni = new TreeNode(StringResource.GetString("strNewOption"), 0, 0);


            node = new NODEDATA(TYP_UZLU.TYP_TREE_VARIANTA, -1);
            node.boolNacteno = true;
            node.uzel = uzlikVlozeni;
            node.kod = -1;
            node.boolJeFiktivni = true;
            node.typCenyVar = tc;
            uzlikVlozeni.Tag = node;

            // For RozpoctovaKalkulovaneCenySHgm the placeholder is never added here; it is handed
            // to frmNewHarmonogram. On OK the order node is refreshed, and the returned kodVar is
            // selected when it is 0 or more. If the parent is not an order, the method returns and
            // the placeholder is discarded.
            if (tc == Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCenySHgm)
            {
                if (data.TypDatUzlu == TYP_UZLU.TYP_TREE_ZAKAZKA)
                {
                    frmNewHarmonogram newHarmonogram = new frmNewHarmonogram(data.kod, parentUzel, uzlikVlozeni);
                    if (newHarmonogram.ShowDialog() == DialogResult.OK)
                    {
                        int kodVar = newHarmonogram.kodVar;
                        RefreshujUzel(uzelZakazky);

                        if (kodVar > -1)
                        {
                            treeUtvary.SelectedNode = NajdiPodUzel(uzelZakazky, TYP_UZLU.TYP_TREE_VARIANTA, kodVar);
                        }

                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // For every other price type the placeholder is appended and selected just as for
                // units and orders.
                parentUzel.Nodes.Add(uzlikVlozeni);
                uzlikVlozeni.ForeColor = System.Drawing.Color.FromName("Red");
                treeUtvary.SelectedNode = uzlikVlozeni;
            }

        }

        /// <summary>
        /// Deletes the node held in the command's NODEDATA Tag. Unlike MazaniAktUzlu, this handler
        /// checks neither the write right nor the fictitious flag.
        /// </summary>
        protected void OnEventSmazat(object sender, System.EventArgs e)
        {
            TreeNode uzel = ((NODEDATA)((MenuCommand)sender).Tag).uzel;
            SmazatUzel(uzel);
        }

        /// <summary>
        /// Copies only a stored order or variant. A null selection, a placeholder or any other node
        /// type does nothing; the copy is passed to OnEventKopirovat with this control as sender.
        /// </summary>
        public void KopirujUzel()
        {
            TreeNode uzel = treeUtvary.SelectedNode;
            if (uzel == null) return;
            NODEDATA d = uzel.Tag as NODEDATA;
            if (d.TypDatUzlu == TYP_UZLU.TYP_TREE_ZAKAZKA || d.TypDatUzlu == TYP_UZLU.TYP_TREE_VARIANTA)
            {
                if (d.boolJeFiktivni == false)
                {
                    OnEventKopirovat(this, EventArgs.Empty);
                }
            }
        }

        protected void OnEventKopirovat(object sender, System.EventArgs e)
        {
            // The user must hold the ZAK_new role for the mode read from the rezim app setting;
            // without it the method returns with no message.
            if (!(SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
            {
                return;
            }

            IPrvek prvekAktualni = AktualniPrvekStromu();



            // A selected node must exist here, since its Tag is cast directly. The NODEDATA is
            // kept so the same element can be found again after the tree is reloaded.
            NODEDATA nodedata = (NODEDATA)treeUtvary.SelectedNode.Tag;
            AspeClient.modulAspe.Komponenty.KopirovaniVarianty kopirovaniVarianty
                       = new AspeClient.modulAspe.Komponenty.KopirovaniVarianty(prvekAktualni, nodedata);
            kopirovaniVarianty.ShowDialog(this);
            // The whole tree is reloaded only when the dialog reports something to refresh. The
            // element is then found again by type and code, but only when its code is greater than
            // 0.
            if (kopirovaniVarianty.VratVeciProRefresh().Length > 0)
            {
                NactiStrom();
                if (nodedata.kod > 0)
                {
                    NajdiAVyber(prvekAktualni.TypPrvku, nodedata.kod);
                }
            }
        }

        /// <summary>
        /// Builds supplier variants for the current variant. Any other element type returns at
        /// once, before any dialog is shown.
        /// </summary>
        public void OnEventDodVarianty(object sender, System.EventArgs e)
        {
            // The type and code are taken before NactiStrom rebuilds the tree, because they are
            // used to reselect the node afterwards.
            NODEDATA nodeWhere = (treeUtvary.SelectedNode.Tag as NODEDATA);

            IPrvek prvek = AktualniPrvekStromu();

            if (prvek.TypPrvku != TYP_UZLU.TYP_TREE_VARIANTA) return;

            IVarianta varianta = (IVarianta)prvek;
            Akce.frmVytvoreniDodVariant frmDodVary = new Akce.frmVytvoreniDodVariant(varianta);
            if (frmDodVary.ShowDialog(this) == DialogResult.Yes)
            {
                // These fields are filled before the threads start because ProvedVytvoreniDodVar
                // and ProgressVytvoreniDodVar read them instead of taking parameters.
                dsDodVar = frmDodVary.VratVybraneVarianty();
                bPodleDod = frmDodVary.PodleDodavatelu();
                tvoricDodVar = varianta.VratTvoricDodVar;
                tvoricDodVar.OC = frmDodVary.PrebiraniOC;
                tvoricDodVar.JC = frmDodVary.BezCen;

                // The ASPE call-context value is captured on this thread and handed to the worker,
                // which stores it with SetData on its own thread before using the tree element.
                BackOperationThread backOp = new BackOperationThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
                backOp.OnOperace += new BackOperationThread.OperaceCallBack(ProvedVytvoreniDodVar);
                backOp.OnOperaceHotova += new BackOperationThread.OperaceHotovaCallBack(ts_OnOperaceHotova);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(backOp.Starter));
                thread.Start();

                SdileneCtrls.Progress.ProgressWindow progressWindow = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
                progressWindow.Text = "";
                progressWindow.ShowInTaskbar = false;
                progressWindow.InfiniteMode = false;

                // Progress polling runs on a pool thread with the window as its state. ShowDialog
                // blocks here, and the tree is reloaded only after the window closes.
                System.Threading.ThreadPool.QueueUserWorkItem(
                    new System.Threading.WaitCallback(ProgressVytvoreniDodVar),
                    progressWindow
                );
                progressWindow.ShowDialog();
                NactiStrom();

                treeUtvary.SelectedNode = NajdiUzel(nodeWhere.TypDatUzlu, nodeWhere.kod);
            }
        }

        /// <summary>
        /// Worker body. hotovo is false while ZalozDodavatelskeVarianty runs and true once it
        /// returns, and that ends the polling loop.
        /// </summary>
        private void ProvedVytvoreniDodVar(object _context, object status)
        {
            hotovo = false;
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", _context);
            IVarianta varianta = (IVarianta)AktualniPrvekStromu();

            tvoricDodVar.ZalozDodavatelskeVarianty(dsDodVar, bPodleDod, varianta.KodVety, varianta.KodRStrom);

            hotovo = true;

        }

        /// <summary>
        /// Every 250 ms the window is stepped to tvoricDodVar.Percent on a 0-100 scale, and the
        /// text shows State unless an abort is pending. An abort sets hotovo, which ends only this
        /// loop; nothing here stops the worker. End runs in finally, even when a call throws.
        /// </summary>
        private void ProgressVytvoreniDodVar(object status)
        {
            SdileneCtrls.Progress.IProgressCallback progress = status as SdileneCtrls.Progress.IProgressCallback;
            try
            {
                progress.Begin(0, 100);

                do
                {

                    progress.StepTo((int)tvoricDodVar.Percent);
                    if (!progress.IsAborting)
                        progress.SetText(tvoricDodVar.State);

                    System.Threading.Thread.Sleep(250);
                    if (progress.IsAborting)
                        hotovo = true;

                } while (!hotovo);


            }
            finally
            {
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Walks up from the current element to the nearest order. If there is none, nothing
        /// happens.
        /// </summary>
        public void OnEventNastaveniTU(object sender, System.EventArgs e)
        {
            IPrvek prvek = AktualniPrvekStromu();
            while (prvek != null && prvek.TypPrvku != TYP_UZLU.TYP_TREE_ZAKAZKA)
            {
                prvek = prvek.Parent;
            }

            if (prvek != null && prvek.TypPrvku == TYP_UZLU.TYP_TREE_ZAKAZKA)
            {
                IZakazka iZakazka = prvek as IZakazka;
                DataSet vstup = iZakazka.VratDataProNastaveniTU();

                if (vstup != null && vstup.Tables.Count > 0 && vstup.Tables[0].Rows.Count > 0)
                {
                    SdileneCtrls.frmNastaveniTU frm = new AspeClient.SdileneCtrls.frmNastaveniTU();
                    DataRow dr = vstup.Tables[0].Rows[0];
                    // The title is built as "znacka - nazev" with both parts trimmed. zahajeni and
                    // dokonceni are cast directly, so a DBNull in either throws
                    // InvalidCastException.
                    frm.Init(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim(), (DateTime)dr["zahajeni"], (DateTime)dr["dokonceni"]);


                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        vstup = iZakazka.NastavTU((int)vstup.Tables[0].Rows[0]["kod"], frm.TU);
                        // An empty first table means success. A null result, no tables, or any
                        // returned row shows the error. For example, two rows produce the heading
                        // followed by a blank line and each row's txt on its own line.
                        if (vstup == null || vstup.Tables.Count == 0 || (vstup != null && vstup.Tables.Count > 0 && vstup.Tables[0].Rows.Count > 0))
                        {
                            string s = StringResource.GetString("strNastaveniTUneprovedeno") + System.Environment.NewLine;
                            if (vstup != null && vstup.Tables.Count > 0)
                            {
                                foreach (DataRow r in vstup.Tables[0].Rows)
                                {
                                    s += System.Environment.NewLine + r["txt"].ToString();
                                }
                            }
                            MessageBox.Show(s, StringResource.GetString("strNastaveniTU"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Only in LANTABEX mode and only for a variant of a preliminary order. The variant's state
        /// is rewritten as 0 when editable or 2 when archived; other states are left alone.
        /// </summary>
        public void OnEventLantaBexSpecial(object sender, System.EventArgs e)
        {
            if (SdileneObjekty.ModulASPESpravce.LANTABEX)
            {
                IPrvek prvek = AktualniPrvekStromu();
                while (prvek != null && prvek.TypPrvku != TYP_UZLU.TYP_TREE_VARIANTA)
                {
                    prvek = prvek.Parent;
                }

                if (prvek != null && prvek.TypPrvku == TYP_UZLU.TYP_TREE_VARIANTA)
                {
                    IVarianta iVarianta = (IVarianta)prvek;
                    // The variant's Parent is cast to IZakazka, so a variant must sit directly
                    // under an order. The state is rewritten only while that order is preliminary.
                    if (((IZakazka)iVarianta.Parent).TypStav ==
                        Zakazky_typ_stav.PREDBEZNY)
                    {
                        if (iVarianta.TypStav == Zakazky_VAR_typ_stav.EDITOVATELNO
                            || iVarianta.TypStav == Zakazky_VAR_typ_stav.ARCHIVACE)
                        {
                            int VarTypStav = iVarianta.TypStav == Zakazky_VAR_typ_stav.EDITOVATELNO ? 0 : 2;
                            // The command is formatted from two integers, the state code and the
                            // variant's record key.
                            string sql = string.Format("update r_zakazky_var set typ_stav = {0} where kod = {1}",
                                    VarTypStav, iVarianta.KodVety);

                            iVarianta.ProvedPrikazVracejiciData(sql);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Without the write right a message is shown and nothing is deleted. A missing selection
        /// and placeholder nodes are ignored.
        /// </summary>
        public void MazaniAktUzlu()
        {
            if (!GlobalObj.PravoZapisu)
            {
                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            TreeNode tn = treeUtvary.SelectedNode;
            if (tn == null) return;
            NODEDATA nd = tn.Tag as NODEDATA;
            if (nd.boolJeFiktivni == false)
            {
                SmazatUzel(treeUtvary.SelectedNode);
                return;
            }
        }
    }
    
}
